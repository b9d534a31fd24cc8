/*
 * These tests run a real ASP.NET request through a page host in a separate application domain, to
 * check that a form posts back to the raw URL with its query. They also check which table a report
 * document is loaded from and which exceptions it raises.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Common.CrystalReport;
using Xunit;

namespace Tests
{
	public class FormPage : Common.OLPage
	{
	}

	/// <summary>
	/// CreateApplicationHost builds this type inside the new application domain and returns a proxy
	/// to it, which is why the type derives from MarshalByRefObject.
	/// </summary>
	public class PageHost : MarshalByRefObject
	{
		public string Render(string page, string query)
		{
			var writer = new StringWriter();
			HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, writer));
			return writer.ToString();
		}
	}

	// Form action fix and report loading.
	public class CommonTests
	{
		[Fact]
		public void FormActionIsTheRawUrl()
		{
			string site = Path.Combine(Path.GetTempPath(), "olpage-" + Guid.NewGuid().ToString("N"));
			string bin = Path.Combine(site, "bin");
			Directory.CreateDirectory(bin);
			string here = AppDomain.CurrentDomain.BaseDirectory;
			// The hosted site loads its assemblies from its own bin folder, so every assembly
			// beside the tests is copied there before the host starts.
			foreach (string dll in Directory.GetFiles(here, "*.dll"))
				System.IO.File.Copy(dll, Path.Combine(bin, Path.GetFileName(dll)));
			System.IO.File.Copy(Path.Combine(here, "data", "form.aspx"), Path.Combine(site, "form.aspx"));

			var host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
			string html = host.Render("form.aspx", "a=1&b=2");
			// The query string has to be kept in the action, with & written as &amp; in the HTML.
			Assert.Contains("action=\"/form.aspx?a=1&amp;b=2\"", html);
		}

		[Fact]
		public void ReportLoading()
		{
			string file = Path.GetTempFileName();
			var ds = new DataSet();
			ds.Tables.Add("first");
			ds.Tables.Add("second");
			var op = new CrystalReportOp();
			Assert.Equal(file, op.getReportDocument(file).FileName);
			Assert.Equal(file, op.getReportDocument(file, ds, 1).FileName);
			// The DataSet has two tables, so index 2 is one past the end.
			Assert.Throws<IndexOutOfRangeException>(() => op.getReportDocument(file, ds, 2));
			Assert.Throws<FileNotFoundException>(() => op.getReportDocument(file + ".missing"));
		}
	}
}

/*
 * Makes pages derived from OLPage write every attribute named action that passes through
 * WriteAttribute, with the name compared case-insensitively, as the current request's raw URL.
 * Render swaps in one of two writer subclasses, matching the HTML 3.2 or standard writer ASP.NET
 * supplied. Both writers read the URL from HttpContext.Current when they are constructed, so they
 * need a live request.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Common
{
	public class OLPage : System.Web.UI.Page
	{
		public OLPage()
		{
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if (writer is Html32TextWriter)
			{
				// Wrapping InnerWriter keeps the output going to the same destination.
				writer = new FormFixerHtml32TextWriter(writer.InnerWriter);
			}
			else
			{
				writer = new FormFixerHtmlTextWriter(writer.InnerWriter);
			}

			base.Render(writer);
		}
	}

	public class FormFixerHtml32TextWriter : Html32TextWriter
	{
		private string _url;

		public FormFixerHtml32TextWriter(TextWriter writer)
			: base(writer)
		{
			_url = HttpContext.Current.Request.RawUrl;
		}

		public override void WriteAttribute(string name, string value, bool encode)
		{
			if (_url != null && string.Compare(name, "action", true) == 0)
			{
				value = _url;
			}

			base.WriteAttribute(name, value, encode);
		}
	}

	public class FormFixerHtmlTextWriter : HtmlTextWriter
	{
		private string _url;

		public FormFixerHtmlTextWriter(TextWriter writer)
			: base(writer)
		{
			_url = HttpContext.Current.Request.RawUrl;
		}

		public override void WriteAttribute(string name, string value, bool encode)
		{
			if (_url != null && string.Compare(name, "action", true) == 0)
			{
				value = _url;
			}

			base.WriteAttribute(name, value, encode);
		}
	}
}

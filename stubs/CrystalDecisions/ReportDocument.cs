// Stand-in for Crystal Reports' ReportDocument (CrystalDecisions.CrystalReports.Engine), which is
// not served here. It only reads the report file and keeps the data source it is given; it renders
// nothing.
using System.Data;
using System.IO;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument
	{
		private string fileName;
		private DataTable dataSource;

		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>Loads a report file; a file that cannot be read fails as a load would.</summary>
		public void Load(string filename)
		{
			File.ReadAllBytes(filename);
			fileName = filename;
		}

		public void SetDataSource(DataTable dataTable)
		{
			dataSource = dataTable;
		}
	}
}

/*
 * Loads a Crystal Reports file into a new ReportDocument and can bind one DataSet table, chosen by
 * zero-based index, as its data source; each call returns a separate document.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.Data;

namespace Common.CrystalReport
{
	/// <summary>
	/// CrystalReport 的摘要说明。
	/// </summary>
	public class CrystalReportOp
	{
		/*
		 *加载报表文件，并以dataset中指定下标（0开始）的table作为数据源，返回ReportDocument
		 */
		public ReportDocument getReportDocument(string fileurl,DataSet ds,short tablen) 
		{
			ReportDocument m_crReportDocument =new ReportDocument();
			m_crReportDocument.Load(fileurl);
			// An index past the last table throws before any document is returned.
			m_crReportDocument.SetDataSource(ds.Tables[tablen]);
			return m_crReportDocument;
		}

		/*
		 *加载报表文件，返回未绑定数据源的ReportDocument
		 */
		public ReportDocument getReportDocument(string fileurl) 
		{
			ReportDocument m_crReportDocument =new ReportDocument();
			m_crReportDocument.Load(fileurl);
			return m_crReportDocument;
		}
	}
}

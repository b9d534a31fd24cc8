/*
 * Reads an import configuration node: the SqlString child's text and the lists of Parameter,
 * OutParameter and Procedure children. Each value is read once through BaseElement's helpers and
 * kept in its private field, so later calls return that first result.
 */
using System;
using System.Collections;
namespace Common.xmlOp
{
	/// <summary>
	/// 导入配置文件：SQL 语句、参数、外部参数和存储过程
	/// </summary>
	public class File:BaseElement
	{
		private string sqlString;
		private IList parameters;
		private IList outParameters;
		private IList procedures;

		public string GetSqlString()
		{
			return GetChildText(sqlString, out sqlString,"SqlString");
		}

		public IList GetParameters()
		{
			return GetChildren(parameters, out parameters,typeof(Parameter),"Parameter");
		}

		public IList GetOutParameters()
		{
			return GetChildren(outParameters, out outParameters,typeof(OutParameter),"OutParameter");
		}

		public IList GetProcedures()
		{
			return GetChildren(procedures, out procedures,typeof(Procedure),"Procedure");
		}
	}
}

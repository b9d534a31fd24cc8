/*
 * Turns string data into typed SQL parameters and runs configured SQL or stored procedures against
 * the connection named by dataname. Each configured parameter gives a name, an integer SqlDbType
 * code, a field Index, a size and null rules. ImportLine, ExecProcedure and IntExecProcedure read
 * the matching input value by that Index, and VerifyValue trims, null-maps and converts it before
 * it is bound. The File configuration supplies the SQL text, the parameter lists and the procedure
 * list, and each execution gets its own connection through DbHelperSQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using DBUtility;

namespace Common.xmlOp.DataProcessing
{
	/// <summary>
	/// DataParse 的摘要说明。
	/// </summary>
	public class DataParse
	{
		private string dataname;
		private string  userName;
		private File	fileConf;

		public DataParse(string userName,File fileConf,string cdataname)
		{
			this.userName = userName;
			this.fileConf = fileConf;
			this.dataname = cdataname;
		}
		public DataParse(string userName,File fileConf)
		{
			this.userName = userName;
			this.fileConf = fileConf;
			// Without a data name, "1" is passed to DbHelperSQL.GetConnection.
			dataname="1";
		}
		

		/// <summary>
		/// 导入一行数据
		/// </summary>
		/// <param name="importData">import data</param>
		public int ImportLine(string[] importData,params string[] importPara)
		{
			if( importData == null )
				throw new Exception("要导入的数据为空！");

			// importData supplies the regular parameter values and importPara the output-parameter
			// values; both are looked up by each parameter's Index.
			int importDataLen = importData.Length;

			// 获取所配置的参数数
			IList pars = fileConf.GetParameters();

			// 比较数据的长度与配置文件中的参数数，
			// 当数据长度大于等于参数数时，认为数据有效；
			if( importDataLen < pars.Count )
				throw new Exception("数据格式错误！");

			int iPLen = ( importPara == null )? 0 : importPara.Length;

			IList outpars = fileConf.GetOutParameters();

			//建立到指定数据库的联接
			SqlConnection cn = DbHelperSQL.GetConnection(dataname);
			SqlCommand updateCommand = new SqlCommand();    
			try
			{
				updateCommand.Connection = cn;
				updateCommand.CommandText = fileConf.GetSqlString();
				updateCommand.CommandType = System.Data.CommandType.Text;

				foreach( OutParameter outpar in outpars)
				{
					// The DataType attribute is an integer cast to SqlDbType; for example, "8"
					// becomes SqlDbType.Int and "22" becomes VarChar.
					SqlParameter myParameter = new SqlParameter(outpar.GetName(),
						(System.Data.SqlDbType)int.Parse(outpar.GetDataType()));
				
					int fieldIndex = int.Parse(outpar.GetIndex());
				
					myParameter.Value =VerifyValue(outpar,importPara[fieldIndex]);
					myParameter.Size=int.Parse(outpar.GetSize());

					updateCommand.Parameters.Add(myParameter);
				}
			
				// Output parameters are added before the regular ones, so the command's parameter
				// collection follows that order.
				foreach( Parameter par in pars )
				{
					SqlParameter myParameter = new SqlParameter(par.GetName(),
						(System.Data.SqlDbType)int.Parse(par.GetDataType()));
				
					int fieldIndex = int.Parse(par.GetIndex());
				
					myParameter.Value = VerifyValue(par,importData[fieldIndex]);
					myParameter.Size=int.Parse(par.GetSize());

					updateCommand.Parameters.Add(myParameter);
				}

				// Any conversion or execution error propagates after the finally block disposes
				// the command and closes the connection; success always returns 0.
				updateCommand.ExecuteNonQuery();
			}
			finally
			{
				updateCommand.Dispose();
				cn.Close();
			}
			return 0;
		}

		public void ExecProcedure(params string[] importPara) 
		{
			IList procedures = fileConf.GetProcedures();
			// Every configured procedure runs in turn with the same importPara, each on a fresh
			// connection; a procedure with no parameters gets a null parameter array.
			foreach(Procedure pro in procedures) 
			{
				IList pars = pro.GetParameters();
				SqlParameter[] cmdParms = null;
				if(pars.Count > 0) {
					cmdParms = new SqlParameter[pars.Count];
					int i=0;
					foreach(Parameter par in pars) {
						cmdParms[i]=new SqlParameter(par.GetName(),(System.Data.SqlDbType)int.Parse(par.GetDataType()));
						int fieldIndex=int.Parse(par.GetIndex());
						cmdParms[i].Value=VerifyValue(par,importPara[fieldIndex]);
						cmdParms[i].Size=int.Parse(par.GetSize());
						i++;
					}
				}
				DbHelperSQL.RunProcedure( DbHelperSQL.GetConnection(dataname) ,pro.GetProName(),cmdParms);
			}
		}

		public int IntExecProcedure(String ProName,params string[] importPara) 
		{
			IList procedures = fileConf.GetProcedures();
			foreach(Procedure pro in procedures) 
			{
				// Matching uses the Name attribute, case-sensitively, but the stored procedure
				// actually called is ProName. Only the first match runs; its RunProcedure result
				// is returned and rowsAffected is discarded. No match returns 0.
				if( pro.GetName() == ProName)
				{
					IList pars = pro.GetParameters();
					SqlParameter[] cmdParms = null;
					if(pars.Count > 0) 
					{
						cmdParms = new SqlParameter[pars.Count];
						int i=0;
						foreach(Parameter par in pars) 
						{
							cmdParms[i]=new SqlParameter(par.GetName(),(System.Data.SqlDbType)int.Parse(par.GetDataType()));
							int fieldIndex=int.Parse(par.GetIndex());
							cmdParms[i].Value=VerifyValue(par,importPara[fieldIndex]);
							cmdParms[i].Size=int.Parse(par.GetSize());
							i++;
						}
					}
					int rowsAffected=0;
					return DbHelperSQL.RunProcedure( DbHelperSQL.GetConnection(dataname) ,pro.GetProName(),cmdParms,out rowsAffected);
				}
			}
			return 0;
		}
		private object VerifyValue(IParameter para,string strValue)
		{
			SqlDbType DataType = (SqlDbType)int.Parse(para.GetDataType());
			bool bIsNull=bool.Parse(para.GetIsnull());

			strValue = strValue.Trim();

			// Null markers are matched as a substring of the WhichIsNull text; for example,
			// WhichIsNull "NULL,N/A" with the value "N/A" gives DBNull when IsNull is true. When
			// IsNull is false, the value falls through to normal conversion.
			if( para.GetWhichIsNull().IndexOf(strValue) != -1) 
			{
				if(bIsNull) 
					return System.DBNull.Value;
			}

			object outvalue = null;
			switch(DataType)
			{
					//验证字符串
				case SqlDbType.Char:
				case SqlDbType.NChar:
				case SqlDbType.NText:
				case SqlDbType.NVarChar:
				case SqlDbType.Text:
				case SqlDbType.VarChar:
					// Length counts trimmed characters, so Size 4 rejects "abcde".
					if( strValue.Length > int.Parse(para.GetSize() ))
						throw new Exception(string.Format("index:{0} 值[{1}]的长度大于配置文件指定的长度[{2}]",
							para.GetIndex(),strValue,para.GetSize() ));
					outvalue = strValue;
					break;
				case SqlDbType.DateTime:
				case SqlDbType.SmallDateTime:
					try
					{
						// The configured date format must match exactly; a null provider means the
						// current culture is used.
						outvalue = DateTime.ParseExact(strValue,para.GetDateFormat(),null);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效的日期",
							para.GetIndex(),strValue ));
					}
					break;
				case SqlDbType.SmallInt:
					try
					{
						outvalue = short.Parse(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效Int16型",
							para.GetIndex(),strValue ));
					}
					break;

				case SqlDbType.Int:
					try
					{
						outvalue = int.Parse(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效Int32型",
							para.GetIndex(),strValue ));
					}
					break;

				case SqlDbType.BigInt:
					try
					{
						outvalue = long.Parse(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效Int64型",
							para.GetIndex(),strValue ));
					}
					break;

				case SqlDbType.Bit:
					// Maps 0/1 and true/false/T/F, case-insensitively, to bool text; anything else
					// fails bool.Parse and is reported as an invalid Boolean.
					if( strValue == "0"||strValue.ToUpper()=="FALSE"||strValue.ToUpper()=="F")
						strValue = "false";
					else if( strValue =="1"||strValue.ToUpper()=="TRUE"||strValue.ToUpper()=="T")
						strValue = "true";
					
					try
					{
						outvalue = bool.Parse(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效Boolean型",
							para.GetIndex(),strValue ));
					}
					break;
				case SqlDbType.Decimal:
				case SqlDbType.Money:
				case SqlDbType.SmallMoney:
					try
					{
						outvalue = decimal.Parse(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效decimal型",
							para.GetIndex(),strValue ));
					}
					break;

				case SqlDbType.Float:
					try
					{
						outvalue = double.Parse(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效decimal型",
							para.GetIndex(),strValue ));
					}
					break;
					
				case SqlDbType.Real:
					try
					{
						outvalue = Convert.ToSingle(strValue);
					}
					catch
					{
						throw new Exception(string.Format("index:{0} 值[{1}]不是有效Single型",
							para.GetIndex(),strValue ));
					}
					break;
			}

			// SqlDbType values not listed above, such as UniqueIdentifier, leave outvalue null.
			return outvalue;
		}
	}
}

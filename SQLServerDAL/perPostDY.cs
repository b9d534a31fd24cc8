/*
 * Reads and writes perPostDY rows over connection "1" through stored procedures: generic ones that
 * take the table name as an argument, plus table-specific ones for Add and Update. Exists and
 * GetModel build their own WHERE text from the key and send it with the table name. GetListCount
 * and both GetList overloads pass the caller's filter text along unchanged. GetModel copies the
 * first returned row onto a Model.perPostDY one field at a time. No state is kept between calls
 * beyond the constant procedure names, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBUtility;//Please add references
using Model;
namespace SQLServerDAL
{
    /// <summary>
	/// 数据访问类:perPostDY
	/// </summary>
	public class perPostDY:IperPostDY
	{
		/// <summary>
		/// pexists, pdel, plist, pListCount and pPageList take the table name as an argument, and
		/// perpostapply uses the same procedure names.
		/// </summary>
		private const string pexists = "pExists";
		private const string pdel = "pDeleteIdT";
		private const string pinsert = "perPostDY_ADD";
		private const string plist = "pReturnDSTn";
		/// <summary>
		/// This is the same procedure as plist, and GetModel sends it a filter that begins with "
		/// where ". So callers of GetList(string) pass their filter in that same " where ..." form.
		/// </summary>
		private const string pGetModel = "pReturnDSTn";
		private const string pupdate = "perPostDY_Update";
		private const string pPageList = "pGetRecordByPage";
		private const string pListCount = "pReturnRCount";
		/// <summary>
		/// Every call passes this name to GetConnection, both DbHelperSQL's and SQLHelper's.
		/// </summary>
		private const string dataname = "1";
		public perPostDY()
		{}
		#region  基本方法
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <returns>bool</returns>
		public bool Exists(int iPostDYID)
		{
			// Only the output parameter @cn carries the answer; RunProcedure's return value and
			// rowsAffected are ignored.
			int rowsAffected;
			//存储过程pexists 返回值
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,50),
				new SqlParameter("@tw",SqlDbType.VarChar,2000),
				new SqlParameter("@cn",SqlDbType.VarChar,500)};
			// The table name is padded with spaces here and in GetList(string); the other methods
			// send the bare name.
			para[0].Value = " perPostDY ";
            // The key is spliced into the filter text, so for iPostDYID 7 the procedure receives "
            // where iPostDYID=7".
            para[1].Value = " where iPostDYID=" + iPostDYID.ToString();
			para[2].Direction = ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, para, out rowsAffected);
			// @cn is a VarChar output, so its text is converted, and "1" becomes 1. Only exactly 1
			// counts as present, so 0 or 2 both give false. A DBNull output makes the conversion
			// throw InvalidCastException.
			int result = System.Convert.ToInt16(para[2].Value);
			if (result == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//获取记录数
		public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,30),
				new SqlParameter("@tw",SqlDbType.NVarChar,3900)
			};
			para[0].Value = "perPostDY";
			para[1].Value = strWhere;
			// The count is RunProcedure's return value, not rowsAffected, and strWhere is sent
			// exactly as the caller gave it.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, para, out rowsAffected);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.perPostDY model)
		{
			int rowsAffected = 0;
			SqlParameter[] para ={
                     new SqlParameter("@iPostDYID", SqlDbType.Int,4),
                        new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@iPostSearchName",SqlDbType.VarChar,50),
					new SqlParameter("@iPostDYTime",SqlDbType.Int,4),
					new SqlParameter("@iPostDYEmail",SqlDbType.VarChar,50),
					new SqlParameter("@vcPostClass",SqlDbType.VarChar,200),
					new SqlParameter("@vcPostHYClass",SqlDbType.VarChar,200),
					new SqlParameter("@vcPostAddress",SqlDbType.VarChar,200),
					new SqlParameter("@vcPostKey",SqlDbType.VarChar,100),
					new SqlParameter("@vcPostTime",SqlDbType.VarChar,50),
					new SqlParameter("@vcPostCheck",SqlDbType.Bit,1),
					new SqlParameter("@vcXZId",SqlDbType.VarChar,50),
					new SqlParameter("@vcComGM",SqlDbType.VarChar,20),
					new SqlParameter("@vcPostSalary",SqlDbType.VarChar,20),
					new SqlParameter("@vcPostXZ",SqlDbType.VarChar,50),
					new SqlParameter("@vcPostWorkHis",SqlDbType.VarChar,20),
					new SqlParameter("@vcXLId",SqlDbType.VarChar,50)
			
			};
			// @iPostDYID is output only and never given a value; the procedure fills in the new
			// key, which Add returns after the call.
			para[0].Direction = ParameterDirection.Output;
			para[1].Value = model.UserId;
			para[2].Value = model.iPostSearchName;
			para[3].Value = model.iPostDYTime;
			para[4].Value = model.iPostDYEmail;
			para[5].Value = model.vcPostClass;
			para[6].Value = model.vcPostHYClass;
			para[7].Value = model.vcPostAddress;
			para[8].Value = model.vcPostKey;
			para[9].Value = model.vcPostTime;
			para[10].Value = model.vcPostCheck;
			para[11].Value = model.vcXZId;
			para[12].Value = model.vcComGM;
			para[13].Value = model.vcPostSalary;
			para[14].Value = model.vcPostXZ;
			para[15].Value = model.vcPostWorkHis;
			para[16].Value = model.vcXLId;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, para, out rowsAffected);
			// If the procedure leaves the output as DBNull, this cast throws InvalidCastException.
			return (int)para[0].Value;
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.perPostDY model)
		{
			int rowsAffected;
			SqlParameter[] para ={
					new SqlParameter("@iPostDYID",SqlDbType.Int,4),
					new SqlParameter("@UserId",SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@iPostSearchName",SqlDbType.VarChar,50),
					new SqlParameter("@iPostDYTime",SqlDbType.Int,4),
					new SqlParameter("@iPostDYEmail",SqlDbType.VarChar,50),
					new SqlParameter("@vcPostClass",SqlDbType.VarChar,200),
					new SqlParameter("@vcPostHYClass",SqlDbType.VarChar,200),
					new SqlParameter("@vcPostAddress",SqlDbType.VarChar,200),
					new SqlParameter("@vcPostKey",SqlDbType.VarChar,100),
					new SqlParameter("@vcPostTime",SqlDbType.VarChar,50),
					new SqlParameter("@vcPostCheck",SqlDbType.Bit,1),
					new SqlParameter("@vcXZId",SqlDbType.VarChar,50),
					new SqlParameter("@vcComGM",SqlDbType.VarChar,20),
					new SqlParameter("@vcPostSalary",SqlDbType.VarChar,20),
					new SqlParameter("@vcPostXZ",SqlDbType.VarChar,50),
					new SqlParameter("@vcPostWorkHis",SqlDbType.VarChar,20),
					new SqlParameter("@vcXLId",SqlDbType.VarChar,50),
					new SqlParameter("@dateUpdateTime",SqlDbType.SmallDateTime)};
			// Update sends the key plus every column that Add sends, along with dateUpdateTime,
			// which Add leaves out.
			para[0].Value = model.iPostDYID;
			para[1].Value = model.UserId;
			para[2].Value = model.iPostSearchName;
			para[3].Value = model.iPostDYTime;
			para[4].Value = model.iPostDYEmail;
			para[5].Value = model.vcPostClass;
			para[6].Value = model.vcPostHYClass;
			para[7].Value = model.vcPostAddress;
			para[8].Value = model.vcPostKey;
			para[9].Value = model.vcPostTime;
			para[10].Value = model.vcPostCheck;
			para[11].Value = model.vcXZId;
			para[12].Value = model.vcComGM;
			para[13].Value = model.vcPostSalary;
			para[14].Value = model.vcPostXZ;
			para[15].Value = model.vcPostWorkHis;
			para[16].Value = model.vcXLId;
			para[17].Value = model.dateUpdateTime;
			// rowsAffected is discarded, so a key that matches no row goes unnoticed here.
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, para, out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iPostDYID)
		{
			int rowsAffected;
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,50),
				new SqlParameter("@td", SqlDbType.VarChar, 10),
				new SqlParameter("@id", SqlDbType.VarChar, 10)
				};
			// The generic delete takes the table name, the key column and the key value; the int
			// key travels in a VarChar(10) parameter.
			para[0].Value = "perPostDY";
			para[1].Value = "iPostDYID";
			para[2].Value = iPostDYID;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, para, out rowsAffected);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.perPostDY GetModel(int iPostDYID)
		{
			//存储过程plist 参数
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,50),
				new SqlParameter("@tw",SqlDbType.VarChar,1000)
				};
			para[0].Value = "perPostDY";
            para[1].Value = " where iPostDYID=" + iPostDYID.ToString();

			Model.perPostDY model = new Model.perPostDY();
			// The rows come back in the DataSet's first table, and only its first row is read,
			// even if several match.
			DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel, para, "ds");
			// The key is set before the result is checked, but the model is thrown away when no
			// row comes back.
			model.iPostDYID = iPostDYID;
			if (ds.Tables[0].Rows.Count > 0)
			{
     			// This is a direct cast, so a DBNull UserId throws InvalidCastException rather
     			// than being skipped like the other nullable columns.
     			model.UserId=(Guid)ds.Tables[0].Rows[0]["UserId"];
				model.iPostSearchName=ds.Tables[0].Rows[0]["iPostSearchName"].ToString();
				// DBNull.ToString() returns an empty string, so this test skips null values and
				// leaves the property at its default.
				if (ds.Tables[0].Rows[0]["iPostDYTime"].ToString() != "")
				{
					model.iPostDYTime = int.Parse(ds.Tables[0].Rows[0]["iPostDYTime"].ToString());
				}
				model.iPostDYEmail=ds.Tables[0].Rows[0]["iPostDYEmail"].ToString();
				model.vcPostClass=ds.Tables[0].Rows[0]["vcPostClass"].ToString();
				model.vcPostHYClass=ds.Tables[0].Rows[0]["vcPostHYClass"].ToString();
				model.vcPostAddress=ds.Tables[0].Rows[0]["vcPostAddress"].ToString();
				model.vcPostKey=ds.Tables[0].Rows[0]["vcPostKey"].ToString();
				model.vcPostTime=ds.Tables[0].Rows[0]["vcPostTime"].ToString();
				if(ds.Tables[0].Rows[0]["vcPostCheck"].ToString()!="")
				{
					// A bit column arrives as a bool whose text is "True", which the lower-case
					// test catches; "1" covers a numeric value. Any other non-empty text sets
					// false.
					if((ds.Tables[0].Rows[0]["vcPostCheck"].ToString()=="1")||(ds.Tables[0].Rows[0]["vcPostCheck"].ToString().ToLower()=="true"))
					{
						model.vcPostCheck=true;
					}
					else
					{
						model.vcPostCheck=false;
					}
				}
				model.vcXZId=ds.Tables[0].Rows[0]["vcXZId"].ToString();
				model.vcComGM=ds.Tables[0].Rows[0]["vcComGM"].ToString();
				model.vcPostSalary=ds.Tables[0].Rows[0]["vcPostSalary"].ToString();
				model.vcPostXZ=ds.Tables[0].Rows[0]["vcPostXZ"].ToString();
				model.vcPostWorkHis=ds.Tables[0].Rows[0]["vcPostWorkHis"].ToString();
				model.vcXLId=ds.Tables[0].Rows[0]["vcXLId"].ToString();
				if(ds.Tables[0].Rows[0]["dateUpdateTime"].ToString()!="")
				{
					// The date passes through its string form, so it is formatted and parsed under
					// the current culture.
					model.dateUpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateUpdateTime"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string w)
		{
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,1000),
				new SqlParameter("@tw",SqlDbType.VarChar,1000)
				};
			// The same procedure as GetModel, but here the table name is padded and the parameter
			// is 1000 characters wide instead of 50.
			para[0].Value = " perPostDY ";
			para[1].Value = w;
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), plist, para, "ds");
		}
		/// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页显示的记录</param>
        /// <param name="PageIndex">当前页码</param>
        /// <returns></returns>
        public DataSet GetList(int PageSize, int PageIndex,string strWhere,short siOrderType)
        {

            SqlParameter[] parameters = {
                    new SqlParameter("@tblName", SqlDbType.VarChar, 100),
                    new SqlParameter("@fldName", SqlDbType.VarChar, 255),
                    new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
                    new SqlParameter("@GroupStr", SqlDbType.VarChar, 255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@OrderType", SqlDbType.Bit),
                    new SqlParameter("@strWhere",SqlDbType.VarChar,1000),
                    };
            // The paging procedure gets the table, iPostDYID as its key column, "*" for all
            // columns and an empty grouping string; siOrderType goes into a Bit parameter.
            parameters[0].Value = "perPostDY";
            parameters[1].Value = "iPostDYID";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // The connection comes from SQLHelper here rather than DbHelperSQL, under the same
            // name "1".
            return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname),pPageList, parameters, "ds");
        }
		#endregion  基本方法
	}
}

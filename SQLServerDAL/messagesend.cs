/*
 * Wraps the messagesend table in calls to generic stored procedures that take a table name, a
 * column name or a where-clause string. Each method builds a fixed SqlParameter array, fills it by
 * position, opens a connection through GetConnection(dataname) and runs one procedure. Results
 * come back as an output parameter, the helper's integer return, or a DataSet whose first row
 * GetModel copies into a Model.messagesend. No state is kept between calls, so the methods can be
 * called in any order.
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
	/// 数据访问类:messagesend
	/// </summary>
	public class messagesend:Imessagesend
	{
		/// <summary>
		/// The procedure names below are table-independent; the table name goes in as a parameter
		/// instead. plist and pGetModel name the same procedure, so GetModel and GetList(string)
		/// differ only in the where text and how the result is read.
		/// </summary>
		private const string pexists = "pExists";
		private const string pdel = "pDeleteIdT";
		private const string pinsert = "messagesend_ADD";
		private const string plist = "pReturnDSTn";
		private const string pGetModel = "pReturnDSTn";
		private const string pupdate = "messagesend_Update";
		private const string pPageList = "pGetRecordByPage";
		private const string pListCount = "pReturnRCount";
		/// <summary>
		/// Every method passes this key to GetConnection, so all calls share the same connection
		/// setting.
		/// </summary>
		private const string dataname = "1";
		private const string pupdatet = "pUpdateTnTd";
		public messagesend()
		{}
		#region  基本方法
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <returns>bool</returns>
		public bool Exists(int imsid)
		{
			int rowsAffected;
			//存储过程pexists 返回值
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,50),
				new SqlParameter("@tw",SqlDbType.VarChar,2000),
				new SqlParameter("@cn",SqlDbType.VarChar,500)};
			// The table name and the where text are sent as plain strings; for imsid 7 the where
			// text is " where imsid=7".
			para[0].Value = " messagesend ";
            para[1].Value = " where imsid=" + imsid.ToString();
			para[2].Direction = ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, para, out rowsAffected);
			// Only an output value of exactly 1 counts as existing; 0 or any other number gives
			// false.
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
			para[0].Value = "messagesend";
			para[1].Value = strWhere;
			// The integer from RunProcedure is handed back as the count, and rowsAffected is
			// ignored; strWhere goes through unchanged, so it must carry its own "where" keyword
			// as Exists does.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, para, out rowsAffected);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.messagesend model)
		{
			int rowsAffected = 0;
			SqlParameter[] para ={
                    new SqlParameter("@imsid", SqlDbType.Int,4),
					new SqlParameter("@Suserid",SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Ruserid",SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcSmessageTitle",SqlDbType.VarChar,50),
					new SqlParameter("@textSmessageC",SqlDbType.Text)
			
			};
			// @imsid is filled in by the procedure; it is cast straight to int below, so the
			// procedure must set it.
			para[0].Direction = ParameterDirection.Output;
			para[1].Value = model.Suserid;
			para[2].Value = model.Ruserid;
			para[3].Value = model.vcSmessageTitle;
			para[4].Value = model.textSmessageC;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, para, out rowsAffected);
			return (int)para[0].Value;
		}
        public void Update(int imsid, short v)
        {
            int rowsAffected;
            SqlParameter[] para ={
                new SqlParameter("@td",SqlDbType.VarChar,50),
			    new SqlParameter("@tdw",SqlDbType.VarChar,200),
				new SqlParameter("@tw",SqlDbType.VarChar,1000),
				new SqlParameter("@tn",SqlDbType.VarChar,50)
			    };
            // Sets bitWasteMessage to v for a single imsid; Update(7, 1) sends column "
            // bitWasteMessage ", value 1 and " where imsid=7" for table " messagesend ".
            para[0].Value = " bitWasteMessage ";
            para[1].Value = v ;
            para[2].Value = " where imsid="+imsid.ToString() ;
            para[3].Value = " messagesend ";
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdatet, para, out rowsAffected);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int imsid)
		{
			int rowsAffected;
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,50),
				new SqlParameter("@td", SqlDbType.VarChar, 10),
				new SqlParameter("@id", SqlDbType.VarChar, 10)
				};
			para[0].Value = "messagesend";
			// The key column name and its value are sent as VarChar(10) strings, so imsid is
			// passed as text.
			para[1].Value = "imsid";
			para[2].Value = imsid;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, para, out rowsAffected);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.messagesend GetModel(int imsid)
		{
			//存储过程plist 参数
			SqlParameter[] para ={
				new SqlParameter("@tn",SqlDbType.VarChar,50),
				new SqlParameter("@tw",SqlDbType.VarChar,1000)
				};
			para[0].Value = "messagesend";
            para[1].Value = " where imsid=" + imsid.ToString();

			Model.messagesend model = new Model.messagesend();
			DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel, para, "ds");
			// imsid is set before the row check, but the method returns null when no row matches,
			// so callers must test for null.
			model.imsid = imsid;
			if (ds.Tables[0].Rows.Count > 0)
			{
				model.Suserid=(Guid)ds.Tables[0].Rows[0]["Suserid"];
				model.Ruserid=(Guid)ds.Tables[0].Rows[0]["Ruserid"];
				model.vcSmessageTitle=ds.Tables[0].Rows[0]["vcSmessageTitle"].ToString();
				model.textSmessageC=ds.Tables[0].Rows[0]["textSmessageC"].ToString();
				// An empty dateSMtime leaves the model's default value in place rather than
				// calling DateTime.Parse.
				if(ds.Tables[0].Rows[0]["dateSMtime"].ToString()!="")
				{
					model.dateSMtime=DateTime.Parse(ds.Tables[0].Rows[0]["dateSMtime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitWasteMessage"].ToString()!="")
				{
					// "1" or any casing of "true" gives true; any other non-empty text gives
					// false, and an empty value keeps the default.
					if((ds.Tables[0].Rows[0]["bitWasteMessage"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitWasteMessage"].ToString().ToLower()=="true"))
					{
						model.bitWasteMessage=true;
					}
					else
					{
						model.bitWasteMessage=false;
					}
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
			para[0].Value = " messagesend ";
			// The where text goes through as given; an empty string asks the procedure for rows
			// with no filter.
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
            // Pages over messagesend with imsid as fldName, "*" as fldCow and no GroupStr;
            // PageSize, PageIndex and siOrderType are passed on unchanged.
            parameters[0].Value = "messagesend";
            parameters[1].Value = "imsid";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // Unlike the other methods, this one takes its connection from SQLHelper.GetConnection
            // rather than DbHelperSQL.GetConnection, still with the same dataname.
            return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname),pPageList, parameters, "ds");
        }
		#endregion  基本方法
	}
}

/*
 * Stores and reads compostApplyH rows through stored procedures for the IcompostApplyH interface.
 * Each method builds a SqlParameter array from its arguments or from a Model.compostApplyH. It
 * then passes the array and a procedure name from the constants to DbHelperSQL.RunProcedure on the
 * connection returned for dataname. The generic procedures take a table name and a ready-made
 * where text, so filters are composed as strings here, while Add and Update use table-specific
 * procedures with one parameter per column. No state is shared beyond the constant names, so the
 * methods need no call order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBUtility;
using Model;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:compostApplyH
	/// </summary>
	public class compostApplyH:IcompostApplyH
	{
		/// <summary>
		/// Procedure names and the connection key; plist and pGetModel name the same procedure, so
		/// GetModel and the one-argument GetList read rows the same way.
		/// </summary>
		private const string pexists = "pExists";
		private const string pdel = "pDeleteIdT";
		private const string pinsert = "compostApplyH_ADD";
		private const string plist = "pReturnDSTn";
		private const string pGetModel = "pReturnDSTn";
		private const string pupdate = "compostApplyH_Update";
		private const string pPageList = "pGetRecordByPage";
		private const string pListCount = "pReturnRCount";
		/// <summary>
		/// Key handed to GetConnection by every method; all methods therefore run against the same
		/// connection source.
		/// </summary>
		private const string dataname = "1";
		private const string preturnid = "pReturnTnTTw";
        private const string pupdatet = "pUpdateTnTd";
		public compostApplyH()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iPostid, int iJLId)
		{
			int rowsAffected=0;
			// @cn is the only output parameter here; the procedure's answer comes back through it,
			// not through a returned row.
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			parameters[0].Value = " compostApplyH ";
			// Builds the filter text with its own leading where, e.g. iPostid 5 and iJLId 7 give "
			// where iZPId=5 and iJLId=7".
			parameters[1].Value = " where iZPId=" + iPostid + " and iJLId=" + iJLId;
			parameters[2].Direction = ParameterDirection.Output;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, parameters, out rowsAffected);
			// Only an output of 1 counts as existing; any other number gives false.
			int Col= Convert.ToInt16(parameters[2].Value);
			if(Col==1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
         /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iCApplyId,Guid UserId)
		{
			int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			parameters[0].Value = " compostApplyH ";
            // The Guid is formatted inside single quotes in its default hyphenated form, so the
            // filter compares UserId as text.
            parameters[1].Value = " where iCApplyId=" + iCApplyId + " and UserId='" + UserId + "'";
			parameters[2].Direction = ParameterDirection.Output;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, parameters, out rowsAffected);
			int Col= Convert.ToInt16(parameters[2].Value);
			if(Col==1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,30),
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)
                                            };
            parameters[0].Value = "compostApplyH";
			// strWhere is passed unchanged, so the caller must include any leading where keyword,
			// unlike Exists, which builds it here.
			parameters[1].Value = strWhere;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
		}
       
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.compostApplyH model)
		{
			int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@iCApplyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vczptitle", SqlDbType.VarChar,50),
					new SqlParameter("@iZPId", SqlDbType.Int,4),
					new SqlParameter("@vcjltitle", SqlDbType.VarChar,50),
					new SqlParameter("@iJLId", SqlDbType.Int,4),
					new SqlParameter("@textapply", SqlDbType.Text)};
			// The key is not sent in; the procedure writes the new iCApplyId into this output
			// parameter.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.vczptitle;
			parameters[3].Value = model.iZPId;
			parameters[4].Value = model.vcjltitle;
			parameters[5].Value = model.iJLId;
			parameters[6].Value = model.textapply;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
			// Reads back the key assigned during the insert; the cast requires the procedure to
			// have set an integer output.
			return (int)parameters[0].Value;
		}



		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.compostApplyH model)
		{
			int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@iCApplyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vczptitle", SqlDbType.VarChar,50),
					new SqlParameter("@iZPId", SqlDbType.Int,4),
					new SqlParameter("@bitzp", SqlDbType.Bit,1),
					new SqlParameter("@vcjltitle", SqlDbType.VarChar,50),
					new SqlParameter("@iJLId", SqlDbType.Int,4),
					new SqlParameter("@bitjl", SqlDbType.Bit,1),
					new SqlParameter("@dateApplyTime",SqlDbType.SmallDateTime),
					new SqlParameter("@textapply", SqlDbType.Text),
					new SqlParameter("@dateHfTime",SqlDbType.SmallDateTime)
                                            };
			// Every column, including the key, is sent, so fields left at their defaults in the
			// model are written as those defaults.
			parameters[0].Value = model.iCApplyId;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.vczptitle;
			parameters[3].Value = model.iZPId;
			parameters[4].Value = model.bitzp;
			parameters[5].Value = model.vcjltitle;
			parameters[6].Value = model.iJLId;
			parameters[7].Value = model.bitjl;
			parameters[8].Value = model.dateApplyTime;
			parameters[9].Value = model.textapply;
			parameters[10].Value = model.dateHfTime;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iCApplyId)
		{
			
			int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)
                                    };
			parameters[0].Value = "compostApplyH";
			// The key column name is passed as text alongside the table name, which lets one
			// generic procedure delete from any table.
			parameters[1].Value = "iCApplyId";
			// The integer key is carried in a VarChar parameter, so it is sent as its decimal
			// text.
			parameters[2].Value = iCApplyId;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, parameters, out rowsAffected);
			
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.compostApplyH GetModel(int iCApplyId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)
                                            };
			parameters[0].Value = "compostApplyH";
			parameters[1].Value = " where iCApplyId="+ iCApplyId + "";

			Model.compostApplyH model=new Model.compostApplyH();
            DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");
			// The key is copied before the row check, but the model is discarded when no row is
			// found.
			model.iCApplyId=iCApplyId;
			if(ds.Tables[0].Rows.Count>0)
			{
				model.UserId=(Guid)ds.Tables[0].Rows[0]["UserId"];
				model.vczptitle=ds.Tables[0].Rows[0]["vczptitle"].ToString();
				// A database NULL converts to an empty string, so this check leaves the field at
				// its default for NULL columns.
				if(ds.Tables[0].Rows[0]["iZPId"].ToString()!="")
				{
					model.iZPId=int.Parse(ds.Tables[0].Rows[0]["iZPId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitzp"].ToString()!="")
				{
					// Accepts both numeric and boolean text, e.g. a bit column read as a bool
					// gives "True", which lowercases to "true".
					if((ds.Tables[0].Rows[0]["bitzp"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitzp"].ToString().ToLower()=="true"))
					{
						model.bitzp=true;
					}
					else
					{
						model.bitzp=false;
					}
				}
				model.vcjltitle=ds.Tables[0].Rows[0]["vcjltitle"].ToString();
				if(ds.Tables[0].Rows[0]["iJLId"].ToString()!="")
				{
					model.iJLId=int.Parse(ds.Tables[0].Rows[0]["iJLId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitjl"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["bitjl"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitjl"].ToString().ToLower()=="true"))
					{
						model.bitjl=true;
					}
					else
					{
						model.bitjl=false;
					}
				}
				if(ds.Tables[0].Rows[0]["dateApplyTime"].ToString()!="")
				{
					model.dateApplyTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateApplyTime"].ToString());
				}
				model.textapply=ds.Tables[0].Rows[0]["textapply"].ToString();
				if(ds.Tables[0].Rows[0]["dateHfTime"].ToString()!="")
				{
					model.dateHfTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateHfTime"].ToString());
				}
				// Only the first row is used; further rows from the filter are ignored.
				return model;
			}
			else
			{
				// Callers get null rather than an empty model when no row matches.
				return null;
			}
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
	    public DataSet GetList(string w)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)
                                        };
			parameters[0].Value = " compostApplyH ";
			// w is used as the full filter text, so it must carry its own where keyword when it is
			// not empty.
			parameters[1].Value = w;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), plist, parameters, "ds");
		}

		/// <summary>
		/// 分页 调用pGetRecordByPage存储过程
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
		{
				SqlParameter[] parameters = {
				new SqlParameter("@tblName", SqlDbType.VarChar, 100),
				new SqlParameter("@fldName", SqlDbType.VarChar, 255),
				new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
				new SqlParameter("@GroupStr", SqlDbType.VarChar,255),
				new SqlParameter("@PageSize", SqlDbType.Int),
				new SqlParameter("@PageIndex", SqlDbType.Int),
				new SqlParameter("@OrderType", SqlDbType.Bit),
				new SqlParameter("@strWhere",	SqlDbType.VarChar,1000)};
            // Pages over the whole table keyed by iCApplyId, with "*" as the column list and no
            // grouping text.
            parameters[0].Value = "compostApplyH";
            parameters[1].Value = "iCApplyId";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // siOrderType is a short placed into a Bit parameter, so it is sent as a bit value.
            parameters[6].Value = siOrderType;
			parameters[7].Value = strWhere;	
			// Takes its connection from SQLHelper.GetConnection, not DbHelperSQL.GetConnection,
			// while keeping the same dataname key.
			return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname), pPageList,parameters,"ds");
		}
        /// <summary>
        /// Sets dateHfTime for one application to the current time via a generic single-column
        /// update procedure.
        /// </summary>
        public void updateFKDate(int id)
        {
            int rowsAffected=0;
            SqlParameter[] parameters = {
					new SqlParameter("@td", SqlDbType.VarChar,50),
					new SqlParameter("@tdw", SqlDbType.VarChar,200),
					new SqlParameter("@tw", SqlDbType.VarChar,1000),
					new SqlParameter("@tn", SqlDbType.VarChar,50)
                                            };
            parameters[0].Value = " dateHfTime ";
            // The timestamp is sent as text formatted by the current culture, so the server has to
            // convert that text into a date.
            parameters[1].Value =DateTime.Now.ToString();
            // Filter text for the one row, e.g. id 12 gives " where iCApplyId=12".
            parameters[2].Value =" where iCApplyId=" + id;
            parameters[3].Value = " compostApplyH ";

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdatet, parameters, out rowsAffected);

        }
		#endregion  BasicMethod

	}
}

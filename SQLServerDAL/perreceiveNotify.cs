/*
 * Stores and reads notifications in the perreceiveNotify table through SQL Server stored
 * procedures, and each method opens a connection via GetConnection with the key in dataname.
 * Generic procedures receive the table, column and where clause as text, while Add and Update use
 * procedures written for this table with typed parameters. Add leaves bitjl, dateNotify and bitNew
 * to the procedure, and GetModel and the list methods read rows back. UpdateOld clears bitNew for
 * one notification. No state is shared between calls, so the methods may be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using IDAL;

namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:perreceiveNotify 的摘要说明
	/// </summary>
	public class perreceiveNotify:IperreceiveNotify
	{
		/// <summary>
		/// plist and pGetModel are the same procedure, so GetModel is a list read filtered on
		/// inotifyid.
		/// </summary>
		const string pexists="pExists";
		const string pdel="pDeleteIdT";
		const string pinsert="perreceiveNotify_ADD";
		const string plist="pReturnDSTn";
		const string pGetModel="pReturnDSTn";
		const string pupdate="perreceiveNotify_Update";
		const string pPageList="pGetRecordByPage";
		const string pListCount="pReturnRCount";
		const string dataname="1";
		const string preturnid="pReturnTnTTw"; 
		/// <summary>
		/// This is the generic update procedure taking a column, a value, a where clause and a
		/// table, and UpdateOld uses it.
		/// </summary>
		const string pupdatet="pUpdateTnTd";
		  
		public perreceiveNotify()
		{}
		#region  成员方法
        /// true  or false
        /// 主键
        public bool Exists(int inotifyid)
		{		
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			
			parameters[0].Value = " perreceiveNotify ";
			// This overload checks the key alone, with the filter built as text such as where
			// inotifyid=7. The count comes back in the output parameter @cn.
			parameters[1].Value = " where inotifyid="+inotifyid;
			parameters[2].Direction = ParameterDirection.Output;

			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists,parameters, out rowsAffected);
			// Only a count of exactly 1 is true, so 0 or any larger count returns false.
			int count = System.Convert.ToInt16(parameters[2].Value);
			if(count==1)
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
        /// 主键
        /// </summary>
		/// <returns>1 is true  or 0 is false</returns>
		public bool Exists(int inotifyid,System.Guid userid )
		{	 				
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			
			parameters[0].Value = " perreceiveNotify ";
			// The user is added to the filter, so a notification that exists only for another user
			// returns false. The Guid is quoted as text inside the where clause.
			parameters[1].Value = " where inotifyid="+inotifyid+" and UserId='"+userid+"'";
			parameters[2].Direction = ParameterDirection.Output;

			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists,parameters, out rowsAffected);
			int count = System.Convert.ToInt16(parameters[2].Value);
			if(count==1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 获得记录数
		/// </summary>
        public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,30),
					new SqlParameter("@tw",SqlDbType.NVarChar,3900)};
			parameters[0].Value = "perreceiveNotify";
			parameters[1].Value = strWhere;
			// The count is the return value of this RunProcedure overload, not an output
			// parameter, and strWhere is forwarded unchanged.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pListCount,parameters,out rowsAffected);
		}
        /// 增加一条数据
        /// 实体类
		public int Add(Model.perreceiveNotify model)
		{
			int rowsAffected;
			// bitjl, dateNotify and bitNew are not sent, so the procedure decides their values for
			// a new notification.
			SqlParameter[] parameters = {					
					new SqlParameter("@inotifyid", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FromUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FromJLID", SqlDbType.Int,4),
					new SqlParameter("@textNotify", SqlDbType.Text)};
					
					
			// The new inotifyid returns through this output parameter and is unboxed after the
			// call, which throws if it comes back DBNull.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.FromUserId;
			parameters[3].Value = model.FromJLID;
			parameters[4].Value = model.textNotify;
						
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert,parameters, out rowsAffected);
			return (int)parameters[0].Value;
		}
        /// 更新一条数据
        /// 实体类
		public void Update(Model.perreceiveNotify model)
		{
			int rowsAffected;			
			SqlParameter[] parameters = {
					new SqlParameter("@inotifyid", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FromUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@FromJLID", SqlDbType.Int,4),
					new SqlParameter("@bitjl", SqlDbType.Bit,1),
					new SqlParameter("@textNotify", SqlDbType.Text),
					new SqlParameter("@dateNotify", SqlDbType.SmallDateTime),
					new SqlParameter("@bitNew", SqlDbType.Bit,1)};
					
					
			// Every column is written, including dateNotify and bitNew. To keep the other stored
			// values, the caller should start from a fully loaded model, such as one from
			// GetModel.
			parameters[0].Value = model.inotifyid;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.FromUserId;
			parameters[3].Value = model.FromJLID;
			parameters[4].Value = model.bitjl;
			parameters[5].Value = model.textNotify;
			parameters[6].Value = model.dateNotify;
			parameters[7].Value = model.bitNew;
						
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate,parameters, out rowsAffected);
		}
        /// 删除一条数据
        /// 主键
		public void Delete(int inotifyid)
		{
			
			int rowsAffected;
						
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
			
			// The generic delete receives the table, the key column name and the key value as
			// text.
			parameters[0].Value = "perreceiveNotify";
			parameters[1].Value = "inotifyid";
			parameters[2].Value = inotifyid;
						
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pdel,parameters, out rowsAffected);
		}
		/// <summary>
		/// 得到一个对象实体
        /// //主键
        /// </summary>
        public Model.perreceiveNotify GetModel(int inotifyid)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			parameters[0].Value = "perreceiveNotify";
			parameters[1].Value = " where inotifyid="+inotifyid;
	
			Model.perreceiveNotify model=new Model.perreceiveNotify();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			// The key is set before the lookup, yet null is returned when no row matches.
			model.inotifyid=inotifyid;
			if(ds.Tables[0].Rows.Count>0)
			{
				
				// Both user ids are cast without a DBNull test, so a null in either column throws.
				model.UserId=(System.Guid)ds.Tables[0].Rows[0]["UserId"];
				model.FromUserId=(System.Guid)ds.Tables[0].Rows[0]["FromUserId"];
				// Nullable columns are checked through ToString, where DBNull gives an empty
				// string and leaves the model default in place.
				if(ds.Tables[0].Rows[0]["FromJLID"].ToString()!="")
				{
					model.FromJLID=int.Parse(ds.Tables[0].Rows[0]["FromJLID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitjl"].ToString()!="")
				{
					// A bit may read back as True or 1. True lowers to true, so both set the flag,
					// and any other non-empty text clears it.
					if((ds.Tables[0].Rows[0]["bitjl"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitjl"].ToString().ToLower()=="true"))
					{
						model.bitjl=true;
					}
					else
					{
						model.bitjl=false;
					}
				}
				model.textNotify=ds.Tables[0].Rows[0]["textNotify"].ToString();
				if(ds.Tables[0].Rows[0]["dateNotify"].ToString()!="")
				{
					model.dateNotify=DateTime.Parse(ds.Tables[0].Rows[0]["dateNotify"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitNew"].ToString()!="")
				{
					// bitNew follows the same conversion rule as bitjl.
					if((ds.Tables[0].Rows[0]["bitNew"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitNew"].ToString().ToLower()=="true"))
					{
						model.bitNew=true;
					}
					else
					{
						model.bitNew=false;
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
        /// 返回对象--根据条件
        /// </summary>
		public DataSet GetList(string w)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			// w goes unchanged to the procedure GetModel uses, which there receives a filter
			// beginning with where.
			parameters[0].Value =" perreceiveNotify ";
			parameters[1].Value = w;
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
		}
		/// <summary>
		/// 获取分页的数据列表
		/// </summary>
        /// 多个条件--返回当前页的对象
		/// <param name="PageSize">页码大小（每页行数）</param>
        /// <param name="PageIndex">当前页码（指定返回第几页数据集）</param>
        /// <param name="strWhere">查询条件（WHERE 子句，不必包含 WHERE 关键字）</param>
        /// <returns></returns>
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
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000)
					};
			// Pages over all columns of the table ordered by inotifyid with no grouping string,
			// and siOrderType is sent as the @OrderType bit.
			parameters[0].Value = "perreceiveNotify";
			parameters[1].Value = "inotifyid";
			parameters[2].Value = "*";
			parameters[3].Value = "" ;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			parameters[6].Value = siOrderType;
			parameters[7].Value = strWhere;	
			// This connection comes from SQLHelper.GetConnection with the same key, rather than
			// from DbHelperSQL.
			return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname),pPageList,parameters,"ds");
		}
        /// <summary>
        /// Marks one notification as no longer new by setting bitNew to 0 through the generic
        /// update procedure.
        /// </summary>
        public void UpdateOld(int inotifyid)
        {
            int rowsAffected;

            SqlParameter[] parameters = {
					new SqlParameter("@td", SqlDbType.VarChar,50),
					new SqlParameter("@tdw", SqlDbType.VarChar,200),
					new SqlParameter("@tw", SqlDbType.VarChar,1000),
                    new SqlParameter("@tn", SqlDbType.VarChar,50)};

            // Column, filter and table are passed as text padded with spaces, as in Exists, and
            // the 0 is passed as the value for @tdw.
            parameters[0].Value = " bitNew ";
            parameters[1].Value = 0;
            parameters[2].Value = " where inotifyid=" + inotifyid;
            parameters[3].Value = " perreceiveNotify ";

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdatet, parameters, out rowsAffected);
        }
		#endregion  成员方法
	}
}

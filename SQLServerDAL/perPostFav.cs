/*
 * Reads and writes rows of the perPostFav table through SQL Server stored procedures, one
 * procedure call per method, and each call opens its connection through GetConnection with the
 * shared key in dataname. Most methods reuse generic procedures that take the table name, a key
 * column or a where clause as text. Add and Update instead call procedures written for this table,
 * with one typed parameter per column. No state is kept between calls, so the methods may be
 * called in any order. GetModel and the plain GetList share one list procedure and differ only in
 * the filter they pass.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using IDAL;

namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:perPostFav 的摘要说明
	/// </summary>
	public class perPostFav:IperPostFav
	{
		/// <summary>
		/// These are procedure names. plist and pGetModel name the same procedure, so a single-row
		/// read is a list read filtered on the key.
		/// </summary>
		const string pexists="pExists";
		const string pdel="pDeleteIdT";
		const string pinsert="perPostFav_ADD";
		const string plist="pReturnDSTn";
		const string pGetModel="pReturnDSTn";
		const string pupdate="perPostFav_Update";
		const string pPageList="pGetRecordByPage";
		const string pListCount="pReturnRCount";
		/// <summary>
		/// Every method hands this key to GetConnection to choose the database.
		/// </summary>
		const string dataname="1";
		public perPostFav()
		{}
		#region  成员方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <returns>1 is true  or 0 is false</returns>
		public bool Exists(int postId,System.Guid UserId )
		{	 				
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			
			parameters[0].Value = " perPostFav ";
			// The filter is built as text with the key values inlined, so post 5 gives where
			// postId=5 and UserId='<guid>'. The procedure reports its count through the output
			// parameter @cn.
			parameters[1].Value = " where postId="+postId+" and UserId='"+UserId+"'";
			parameters[2].Direction = ParameterDirection.Output;

			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists,parameters, out rowsAffected);
			// Only a count of exactly 1 means the pair exists, so 0, or 2 if the pair were stored
			// twice, both return false.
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
			parameters[0].Value = "perPostFav";
			parameters[1].Value = strWhere;
			// Unlike Exists, the count here is the return value of this RunProcedure overload, not
			// an output parameter. strWhere is passed through unchanged.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pListCount,parameters,out rowsAffected);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.perPostFav model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@iPostFavId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@postId", SqlDbType.Int,4),
					new SqlParameter("@vcpostName", SqlDbType.VarChar,50),
					new SqlParameter("@vcpostComName", SqlDbType.VarChar,50)};

			// The new key comes back in this output parameter. bitPostCheck and datePostFavTime
			// are not sent, so the procedure decides their values on insert.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.postId;
			parameters[3].Value = model.vcpostName;
			parameters[4].Value = model.vcpostComName;
						
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert,parameters, out rowsAffected);
			// This is read only after the procedure has run, and a DBNull here makes the unboxing
			// cast throw InvalidCastException.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.perPostFav model)
		{
			int rowsAffected;			
			SqlParameter[] parameters = {
					new SqlParameter("@iPostFavId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@postId", SqlDbType.Int,4),
					new SqlParameter("@vcpostName", SqlDbType.VarChar,50),
					new SqlParameter("@vcpostComName", SqlDbType.VarChar,50),
					new SqlParameter("@bitPostCheck", SqlDbType.Bit,1)};		
			// Every column except datePostFavTime is overwritten, so the caller should pass a
			// fully filled model, such as one loaded by GetModel.
			parameters[0].Value = model.iPostFavId;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.postId;
			parameters[3].Value = model.vcpostName;
			parameters[4].Value = model.vcpostComName;
			parameters[5].Value = model.bitPostCheck;
						
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate,parameters, out rowsAffected);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iPostFavId)
		{
			
			int rowsAffected;
						
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
			
			// The generic delete takes the table, the key column name and the key value, all as
			// text.
			parameters[0].Value = "perPostFav";
			parameters[1].Value = "iPostFavId";
			parameters[2].Value = iPostFavId;
						
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pdel,parameters, out rowsAffected);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.perPostFav GetModel(int iPostFavId)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			parameters[0].Value = "perPostFav";
			parameters[1].Value = " where iPostFavId="+iPostFavId;
	
			Model.perPostFav model=new Model.perPostFav();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			// The key is copied before the lookup, but the model is discarded and null is returned
			// when no row matches.
			model.iPostFavId=iPostFavId;
			if(ds.Tables[0].Rows.Count>0)
			{
				
				// UserId is cast without a DBNull test, so a null in that column throws.
				model.UserId=(System.Guid)ds.Tables[0].Rows[0]["UserId"];
				// Nullable columns are tested through ToString, since DBNull renders as an empty
				// string, and an empty value leaves the model's default in place.
				if(ds.Tables[0].Rows[0]["postId"].ToString()!="")
				{
					model.postId=int.Parse(ds.Tables[0].Rows[0]["postId"].ToString());
				}
				model.vcpostName=ds.Tables[0].Rows[0]["vcpostName"].ToString();
				model.vcpostComName=ds.Tables[0].Rows[0]["vcpostComName"].ToString();
				if(ds.Tables[0].Rows[0]["datePostFavTime"].ToString()!="")
				{
					model.datePostFavTime=DateTime.Parse(ds.Tables[0].Rows[0]["datePostFavTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitPostCheck"].ToString()!="")
				{
					// A bit column may read back as True or 1, and both count as true here because
					// True lowers to true. Any other non-empty text gives false.
					if((ds.Tables[0].Rows[0]["bitPostCheck"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitPostCheck"].ToString().ToLower()=="true"))
					{
						model.bitPostCheck=true;
					}
					else
					{
						model.bitPostCheck=false;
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
			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			// w goes unchanged to the same procedure GetModel uses, which there receives a filter
			// that begins with where.
			parameters[0].Value =" perPostFav ";
			parameters[1].Value = w;
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
		}
		/// <summary>
		/// 获取分页的数据列表
		/// </summary>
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
			// Pages over all columns ordered by iPostFavId with no grouping string, and
			// siOrderType is sent as the @OrderType bit.
			parameters[0].Value = "perPostFav";
			parameters[1].Value = "iPostFavId";
			parameters[2].Value = "*";
			parameters[3].Value = "" ;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			parameters[6].Value = siOrderType;
			parameters[7].Value = strWhere;	
			// The connection here is taken from SQLHelper.GetConnection with the same key, rather
			// than from DbHelperSQL.
			return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname),pPageList,parameters,"ds");
		}

		#endregion  成员方法
    }


}

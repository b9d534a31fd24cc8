/*
 * Reads and writes favourite records in the comJlFav table by calling stored procedures through
 * DbHelperSQL. Every method builds a SqlParameter array, fills it in declaration order, and runs a
 * procedure named by the constants below. Some of those procedures take the table name and a
 * ready-made where clause and build the query themselves. Add and Exists return their result
 * through an output parameter that the procedure fills. No state is kept between calls apart from
 * the constants.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using System.Data.SqlClient;
using IDAL;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:comJlFav
	/// </summary>
	public class comJlFav:IcomJlFav
	{
		#region  BasicMethod
		/// <summary>
		/// The list and single-record methods both run the same procedure name; the count, paging
		/// and delete methods each use their own.
		/// </summary>
		private const string pexists = "pExists";
		private const string pdel = "pDeleteIdT";
		private const string pinsert = "comJlFav_ADD";
		private const string plist = "pReturnDSTn";
		private const string pGetModel = "pReturnDSTn";
		private const string pupdate = "comJlFav_Update";
		private const string pPageList = "pGetRecordByPage";
		private const string pListCount = "pReturnRCount";
		/// <summary>
		/// Every method except the paged GetList passes this value to DbHelperSQL.GetConnection.
		/// </summary>
		private const string dataname = "1";
		#endregion

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int jlid,Guid UserId)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn",SqlDbType.VarChar,500)};
				// The where text is built in C# with the numeric id and the Guid's string form in
				// quotes. For jlid 5 it reads " where jlid=5 and UserId='<guid>'".
				parameters[0].Value = " comJlFav ";
				parameters[1].Value =" where jlid="+jlid+" and UserId='"+UserId.ToString()+"'";
				// The procedure writes its answer into @cn, which is read only after RunProcedure
				// returns.
				parameters[2].Direction = ParameterDirection.Output ;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
			// Only a converted value of exactly 1 counts as present. Any other number, such as 0
			// or 2, makes Exists return false.
			int result=System.Convert.ToInt16(parameters[2].Value);
			if(result==1)
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}


		/// <summary>
		/// 获得数据总行数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,30),
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)};
				parameters[0].Value = "comJlFav";
				parameters[1].Value =strWhere;
			// The count is the integer that this RunProcedure overload returns, not the
			// rowsAffected output.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pListCount,parameters,out rowsAffected);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.comJlFav model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@iPostFavId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@jlid", SqlDbType.Int,4),
					new SqlParameter("@vcJltitle", SqlDbType.VarChar,50),
					new SqlParameter("@vcAddJlPerName", SqlDbType.VarChar,50)};
				parameters[0].Direction = ParameterDirection.Output ;
				parameters[1].Value = model.UserId;
				parameters[2].Value = model.jlid;
				parameters[3].Value = model.vcJltitle;
				parameters[4].Value = model.vcAddJlPerName;
				DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pinsert,parameters,out rowsAffected);
				// The unboxing cast needs the procedure to have set an int. A null or DBNull
				// output would throw here.
				return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.comJlFav model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@iPostFavId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@jlid", SqlDbType.Int,4),
					new SqlParameter("@vcJltitle", SqlDbType.VarChar,50),
					new SqlParameter("@vcAddJlPerName", SqlDbType.VarChar,50),
					new SqlParameter("@datePostFavTime", SqlDbType.SmallDateTime),
					new SqlParameter("@bitPostCheck", SqlDbType.Bit,1)};
				// Unlike Add, all seven columns are sent, including the id that picks the row, the
				// time and the check flag.
				parameters[0].Value = model.iPostFavId;
				parameters[1].Value = model.UserId;
				parameters[2].Value = model.jlid;
				parameters[3].Value = model.vcJltitle;
				parameters[4].Value = model.vcAddJlPerName;
				parameters[5].Value = model.datePostFavTime;
				parameters[6].Value = model.bitPostCheck;
				DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pupdate,parameters,out rowsAffected);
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
				parameters[0].Value = "comJlFav";
				// The procedure gets the table and key column names as text and the id as a
				// VarChar value, so the row is matched by iPostFavId.
				parameters[1].Value = "iPostFavId";
				parameters[2].Value =iPostFavId;
				DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pdel,parameters,out rowsAffected);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.comJlFav GetModel(int iPostFavId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			parameters[0].Value = "comJlFav";
			parameters[1].Value =" where iPostFavId="+iPostFavId;

			Model.comJlFav model=new Model.comJlFav();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			// The id is set before the row check, but it is lost whenever no row comes back,
			// because null is returned then.
			model.iPostFavId = iPostFavId;
			if(ds.Tables[0].Rows.Count>0)
			{
				// UserId is cast directly with no empty check, so a DBNull in this column would
				// throw.
				model.UserId=(Guid)ds.Tables[0].Rows[0]["UserId"];
				// A DBNull column gives an empty string from ToString, so jlid keeps its default
				// in that case instead of failing in int.Parse.
				if(ds.Tables[0].Rows[0]["jlid"].ToString()!="")
				{
					model.jlid=int.Parse(ds.Tables[0].Rows[0]["jlid"].ToString());
				}
				model.vcJltitle=ds.Tables[0].Rows[0]["vcJltitle"].ToString();
				model.vcAddJlPerName=ds.Tables[0].Rows[0]["vcAddJlPerName"].ToString();
				if(ds.Tables[0].Rows[0]["datePostFavTime"].ToString()!="")
				{
					model.datePostFavTime=DateTime.Parse(ds.Tables[0].Rows[0]["datePostFavTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitPostCheck"].ToString()!="")
				{
					// Both "1" and any casing of "true" map to true. For example "True" lowers to
					// "true" and sets the flag.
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
				parameters[0].Value = " comJlFav ";
				parameters[1].Value = w;
			// The caller's string is passed unchanged as @tw, so it must already be in the form
			// the procedure expects.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@tblName", SqlDbType.VarChar, 100),
					new SqlParameter("@fldName", SqlDbType.VarChar, 255),
       				new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
        			new SqlParameter("@GroupStr", SqlDbType.VarChar, 255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@OrderType", SqlDbType.Bit),
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
					};
			// Pages are ordered by iPostFavId and return all columns ("*") with no grouping. The
			// caller gives the page size, the page index, the filter and the order type.
			parameters[0].Value = "comJlFav";
			parameters[1].Value = "iPostFavId";
			parameters[2].Value = "*";
			parameters[3].Value = "";
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			parameters[6].Value = siOrderType;
			parameters[7].Value = strWhere;	
			return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname),pPageList,parameters,"ds");
		}

		#endregion  BasicMethod
	}
}

/*
 * Gives data access to the tzx table through named stored procedures, with one
 * DbHelperSQL.RunProcedure call per method. Each method builds a SqlParameter array, fills its
 * values by position, and passes it with a connection from GetConnection(dataname). Several of the
 * procedures are generic: they take the table name and a WHERE fragment as text, so callers'
 * filter strings go straight into them. The methods share no state beyond the constant procedure
 * names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBUtility;//Please add references
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:tzx
	/// </summary>
    public class tzx : Itzx
	{
       #region  BasicMethod
        #region 常量定义
        /// <summary>
        /// These procedure names are shared by every method; plist and pGetModel name the same
        /// procedure, which is used once for a filtered list and once for a single row.
        /// </summary>
        private const string pexists = "pExists";       //判断是否存在 
        private const string pdel = "pDeleteIdT";         //删除存储过程名称
        private const string pinsert = "pAddZx";     //插入新记录
        private const string plist = "pReturnDSTn";        //查询多条记录存储过程名称
        private const string pGetModel = "pReturnDSTn"; //获取一个实体存储的名称
        private const string pupdate = "tzx_Update";  //更新一条记录
        private const string pPageList = "pGetRecordByPage";//分页查询一条记录的存储过程
        private const string pListCount = "pReturnRCount";//统计记录的存储过程
        private const string preturnid = "pReturnTnTTw";       //返回最大编号的存储过程
        /// <summary>
        /// Passed to DbHelperSQL.GetConnection in every method except the paged GetList, which
        /// passes it to DBUtility.SQLHelper.GetConnection.
        /// </summary>
        private const string dataname = "1";             //连接的基本数据库名
        #endregion
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int AddZx(Model.tzx mymodelzx)
		{
            int rowsAffected = 0;
			// Only four fields are sent; tzid and tzStartTime are not, so pAddZx or the table
			// supplies them. Values are set by array position, so the order here must match the
			// assignments below.
			SqlParameter[] parameters = {
					new SqlParameter("@tuid", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@tzTitle", SqlDbType.VarChar,50),
					new SqlParameter("@tzclassid", SqlDbType.Int,4),
					new SqlParameter("@tzContent", SqlDbType.Text)};
			parameters[0].Value = mymodelzx.tuid;
			parameters[1].Value = mymodelzx.tzTitle;
			parameters[2].Value = mymodelzx.tzclassid;
			parameters[3].Value = mymodelzx.tzContent;
            // Returns the integer that RunProcedure yields; rowsAffected is discarded.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
		}
    
       
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int tzid)
		{
            int rowsAffected=0;
            SqlParameter[] parameters = {
 					new SqlParameter("@tn", SqlDbType.VarChar, 50),
					new SqlParameter("@tw", SqlDbType.VarChar, 2000),
                     new SqlParameter("@cn",SqlDbType.VarChar,500)};  
       
            // The table name and a WHERE fragment go in as text; for tzid 7 the fragment is "
            // where tzid=7".
            parameters[0].Value = " tzx ";      
            parameters[1].Value = " where tzid="+tzid;
            // The procedure reports its answer through @cn, which is read back after the call.
            parameters[2].Direction=ParameterDirection.Output;
             DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
                // Only an output of exactly 1 counts as existing; 0 or any other number gives
                // false.
                int returnValue=Convert.ToInt16(parameters[2].Value);
                if(returnValue==1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.tzx model)
		{
           int rowsAffected = 0;
			// Unlike AddZx, this sends the key tzid and tzStartTime as well, six values set by
			// position below.
			SqlParameter[] parameters = {
					new SqlParameter("@tzid", SqlDbType.Int,4),
					new SqlParameter("@tuid", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@tzTitle", SqlDbType.VarChar,50),
					new SqlParameter("@tzContent", SqlDbType.Text),
					new SqlParameter("@tzclassid", SqlDbType.Int,4),
					new SqlParameter("@tzStartTime", SqlDbType.SmallDateTime)};
			parameters[0].Value = model.tzid;
			parameters[1].Value = model.tuid;
			parameters[2].Value = model.tzTitle;
			parameters[3].Value = model.tzContent;
			parameters[4].Value = model.tzclassid;
			parameters[5].Value = model.tzStartTime;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int tzid)
		{
			int rowsAffected = 0;
            
			// pDeleteIdT takes the table name, key column and key value as separate strings; the
			// int tzid is sent through a VarChar(10) parameter.
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
                    new SqlParameter("@td", SqlDbType.VarChar,10),
                    new SqlParameter("@id", SqlDbType.VarChar,10),
                                        };
            parameters[0].Value="tzx";
            parameters[1].Value="tzid";       
            parameters[2].Value=tzid;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, parameters,out rowsAffected);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.tzx GetModel(int tzid)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)
                                        };
            parameters[0].Value = "tzx";
            // Builds the same kind of text filter as Exists, on the procedure that GetList(string)
            // also uses.
            parameters[1].Value = " where tzid=" + tzid + "";
			Model.tzx model=new Model.tzx();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			// tzid is set before the row check, but the model is dropped and null returned when no
			// row comes back.
			model.tzid=tzid;
			if(ds.Tables[0].Rows.Count>0)
			{
				// tuid is unboxed straight to Guid, while the two columns below are parsed only
				// when their text is not empty; a DBNull renders as an empty string, so a null
				// column leaves the model's default.
				model.tuid=(Guid)ds.Tables[0].Rows[0]["tuid"];
				model.tzTitle=ds.Tables[0].Rows[0]["tzTitle"].ToString();
				model.tzContent=ds.Tables[0].Rows[0]["tzContent"].ToString();
				if(ds.Tables[0].Rows[0]["tzclassid"].ToString()!="")
				{
					model.tzclassid=int.Parse(ds.Tables[0].Rows[0]["tzclassid"].ToString());
				}
				if(ds.Tables[0].Rows[0]["tzStartTime"].ToString()!="")
				{
					model.tzStartTime=DateTime.Parse(ds.Tables[0].Rows[0]["tzStartTime"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 可传人任意的查询条件,不提供分页,w为查询条件
		/// </summary>
		public DataSet GetList(string w)
		{			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			parameters[0].Value = " tzx ";
			// w is passed as is, so a filter must carry its own "where" keyword, as the fragments
			// in Exists and GetModel do.
			parameters[1].Value = w;
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
		}

		#endregion  BasicMethod
        #region 扩展方法
        /// <summary>
        /// 获取列表页数据
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType)
        {
            SqlParameter[] parameters = {
							new SqlParameter("@tblName", SqlDbType.VarChar, 100),
							new SqlParameter("@fldName", SqlDbType.VarChar, 255),
							new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
							new SqlParameter("@GroupStr", SqlDbType.VarChar,255),
							new SqlParameter("@PageSize", SqlDbType.Int),
							new SqlParameter("@PageIndex", SqlDbType.Int),
							new SqlParameter("@OrderType", SqlDbType.Bit),
							new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
                                        };
            // The table tzx, key column tzid, all columns and no grouping are fixed; only page
            // size, page number, order flag and filter come from the caller.
            parameters[0].Value = "tzx";
            parameters[1].Value = "tzid";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // siOrderType is sent through a Bit parameter.
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
        }
        /// <summary>
        /// 获取列表页数量
        /// </summary>
        /// <param name="StrWhere">查询条件</param>
        /// <returns></returns>
        public int GetListCount(string strWhere)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {        
					new SqlParameter("@tn", SqlDbType.VarChar, 30),            
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)};
            parameters[0].Value = "tzx";
            parameters[1].Value = strWhere;
            // The caller gets the integer RunProcedure yields from pReturnRCount; strWhere goes
            // through an NVarChar(3900) parameter.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        #endregion
	}
}

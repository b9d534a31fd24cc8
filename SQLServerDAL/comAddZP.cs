/*
 * Data access for job postings in the comAddZP table, made entirely of stored-procedure calls
 * through the DBUtility helpers. Most methods reuse generic procedures that take a table name, a
 * column name or a where-clause text, so the filter text is built here or by the caller. Add and
 * Update use procedures specific to this table, with one parameter per column. Exists and
 * getclickCount read their answer from an output parameter, Add reads the new id from one, and the
 * list and count methods return what the procedure returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBUtility;//Please add references
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:comAddZP
	/// </summary>
	public class comAddZP:IcomAddZP
	{
      #region  BasicMethod
        #region 常量定义
        private const string pexists = "pExists";      //判断是否存在 
        private const string pdel="pDeleteIdT";         //删除存储过程名称
        private const string pinsert="comAddZP_ADD";     //插入新记录
        private const string plist="pReturnDSTn";        //查询多条记录存储过程名称
        private const string pGetModel = "pReturnDSTn"; //获取一个实体存储的名称
        private const string pupdate="comAddZP_Update";  //更新一条记录
        private const string pPageList="pGetRecordByPage";//分页查询一条记录的存储过程
        private const string pListCount = "pReturnRCount";//统计记录的存储过程
        /// <summary>
        /// Key handed to GetConnection on every call.
        /// </summary>
        private const string dataname="1";             //连接的基本数据库名
        private const string preturnid="pReturnTnTTw";       //返回最大编号的存储过程
        private const string pupdatet = "pUpdateTnTd";//更新记录的存储过程名称
        #endregion
        /// <summary>
        /// 增加,判断是否存在
        /// </summary>
        public bool Exists(int iZPId)
        {
            int rowsAffected=0;
            SqlParameter[] parameters = {
 					new SqlParameter("@tn", SqlDbType.VarChar, 50),
					new SqlParameter("@tw", SqlDbType.VarChar, 2000),
                     new SqlParameter("@cn",SqlDbType.VarChar,500)};  
       
            parameters[0].Value = " comAddZP ";      
            // The id goes into the filter as plain digits; the where keyword is part of the text
            // itself, as in every filter in this class.
            parameters[1].Value = " where iZPId="+iZPId;
            // The procedure reports its result through @cn, which is read after the call.
            parameters[2].Direction=ParameterDirection.Output;
             DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
                // Only an output of 1 means found; 0 or any other value gives false.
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
        /// 增加,判断是否存在
        /// </summary>
        public bool Exists(int iZPId,Guid UserId)
        {
            int rowsAffected=0;
            SqlParameter[] parameters = {
 					new SqlParameter("@tn", SqlDbType.VarChar, 50),
					new SqlParameter("@tw", SqlDbType.VarChar, 2000),
                     new SqlParameter("@cn",SqlDbType.VarChar,500)};  
       
            parameters[0].Value = " comAddZP ";      
            // Matches both the posting id and its owner, so true means this user owns the posting;
            // the Guid's text form is quoted for the comparison.
            parameters[1].Value = " where iZPId="+iZPId+" and UserId='"+UserId+"'";
            parameters[2].Direction=ParameterDirection.Output;
             DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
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
        /// 浏览次数增加
        /// </summary>
        /// <param name="strwhere">更新条件</param>
        public void addclickCount(string strwhere)
        {
            int rowsAffected=0;
            SqlParameter[] parameters = {
					new SqlParameter("@td", SqlDbType.VarChar, 50),
					new SqlParameter("@tdw", SqlDbType.VarChar, 200),
					new SqlParameter("@tw", SqlDbType.VarChar, 1000),
					new SqlParameter("@tn", SqlDbType.VarChar,50)};
            parameters[0].Value = " iclickCount ";
            // The value is text holding quote marks and the expression iclickcount+1, not a
            // number; how it becomes the new count depends on how the procedure splices it into
            // its statement, so these characters must stay as they are.
            parameters[1].Value = " '+iclickcount+1+' ";
            // strwhere must include the where keyword; the BLL builds it from a parsed id, so
            // input that does not parse updates iZPId 0.
            parameters[2].Value = strwhere;
            parameters[3].Value = " comAddZP ";
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pupdatet,parameters,out rowsAffected);
        }
        /// <summary>
        /// 获取浏览次数
        /// </summary>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public int getclickCount(string strwhere)
        {
            int rowsAffected=0;
            SqlParameter[] parameters = {
					new SqlParameter("@td", SqlDbType.VarChar, 50),
					new SqlParameter("@tn", SqlDbType.VarChar, 50),
					new SqlParameter("@tw", SqlDbType.VarChar, 2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
            // The column whose value the procedure returns through @cn; Convert.ToInt32 turns that
            // output into the count.
            parameters[0].Value = "iclickCount";
            parameters[1].Value = " comAddZP ";
            parameters[2].Value = strwhere;
            parameters[3].Direction=ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),preturnid,parameters,out rowsAffected);
            return Convert.ToInt32(parameters[3].Value);
        }
        #region 列表统计
        /// <summary>
		/// 列表统计
		/// </summary>
        public int GetListCount(string strWhere)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {        
					new SqlParameter("@tn", SqlDbType.VarChar, 30),            
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)};
            parameters[0].Value = "comAddZP";
            parameters[1].Value = strWhere;
            // The count is RunProcedure's int result, not an output parameter.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount,parameters, out rowsAffected);
        }
		#endregion
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.comAddZP model)
		{
            int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@iZPId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcPostName", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostClass", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostXZ", SqlDbType.VarChar,50),
					new SqlParameter("@iPostZPCount", SqlDbType.Int,4),
					new SqlParameter("@vcCityId", SqlDbType.VarChar,50),
					new SqlParameter("@textPostContent", SqlDbType.Text),
					new SqlParameter("@vcPostSalary", SqlDbType.VarChar,20),
					new SqlParameter("@vcPostSalaryOt", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostWorkHis", SqlDbType.VarChar,20),
					new SqlParameter("@vcXLId", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostYY1", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostYY1class", SqlDbType.VarChar,10),
					new SqlParameter("@vcPostYY2", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostYY2class", SqlDbType.VarChar,10),
                    new SqlParameter("@siPostType",SqlDbType.SmallInt,2)};
			// @iZPId is output only and is given no value, so the procedure sets the new id; the
			// other values follow in declared order.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.vcPostName;
			parameters[3].Value = model.vcPostClass;
			parameters[4].Value = model.vcPostXZ;
			parameters[5].Value = model.iPostZPCount;
			parameters[6].Value = model.vcCityId;
			parameters[7].Value = model.textPostContent;
			parameters[8].Value = model.vcPostSalary;
			parameters[9].Value = model.vcPostSalaryOt;
			parameters[10].Value = model.vcPostWorkHis;
			parameters[11].Value = model.vcXLId;
			parameters[12].Value = model.vcPostYY1;
			parameters[13].Value = model.vcPostYY1class;
			parameters[14].Value = model.vcPostYY2;
			parameters[15].Value = model.vcPostYY2class;
            // Each index must match the declaration order above; a shift would send a value into
            // the wrong column.
            parameters[16].Value = model.siPostType;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
            // The new id is read from the output parameter after the call has run.
            return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.comAddZP model)
		{
            int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@iZPId", SqlDbType.Int,4),
					new SqlParameter("@vcPostName", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostClass", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostXZ", SqlDbType.VarChar,50),
					new SqlParameter("@iPostZPCount", SqlDbType.Int,4),
					new SqlParameter("@vcCityId", SqlDbType.VarChar,50),
					new SqlParameter("@textPostContent", SqlDbType.Text),
					new SqlParameter("@vcPostSalary", SqlDbType.VarChar,20),
					new SqlParameter("@vcPostSalaryOt", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostWorkHis", SqlDbType.VarChar,20),
					new SqlParameter("@vcXLId", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostYY1", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostYY1class", SqlDbType.VarChar,10),
					new SqlParameter("@vcPostYY2", SqlDbType.VarChar,50),
					new SqlParameter("@vcPostYY2class", SqlDbType.VarChar,10),
                    new SqlParameter("@siPostType",SqlDbType.SmallInt,2),
                    new SqlParameter("@datepostupdate",SqlDbType.SmallDateTime)};
			// Update finds the record by the model's iZPId and also sends datepostupdate, which
			// Add does not set.
			parameters[0].Value = model.iZPId;
			parameters[1].Value = model.vcPostName;
			parameters[2].Value = model.vcPostClass;
			parameters[3].Value = model.vcPostXZ;
			parameters[4].Value = model.iPostZPCount;
			parameters[5].Value = model.vcCityId;
			parameters[6].Value = model.textPostContent;
			parameters[7].Value = model.vcPostSalary;
			parameters[8].Value = model.vcPostSalaryOt;
			parameters[9].Value = model.vcPostWorkHis;
			parameters[10].Value = model.vcXLId;
			parameters[11].Value = model.vcPostYY1;
			parameters[12].Value = model.vcPostYY1class;
			parameters[13].Value = model.vcPostYY2;
			parameters[14].Value = model.vcPostYY2class;
            parameters[15].Value = model.siPostType;
            parameters[16].Value = model.datepostupdate;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iZPId)
		{
            int rowsAffected = 0;
            
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
                    new SqlParameter("@td", SqlDbType.VarChar,10),
                    new SqlParameter("@id", SqlDbType.VarChar,10),
                                        };
            parameters[0].Value="comAddZP";
            parameters[1].Value="iZPId";       
            // @id is VarChar, so the int id is sent as text; @td names the key column the
            // procedure matches it against.
            parameters[2].Value=iZPId;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, parameters,out rowsAffected);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.comAddZP GetModel(int iZPId)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)
                                        };
			parameters[0].Value = "comAddZP";
			parameters[1].Value = " where iZPId="+ iZPId+"";

			Model.comAddZP model=new Model.comAddZP();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			// The id is copied from the argument because the columns read below do not include it.
			model.iZPId=iZPId;
			// When no row matches, the method returns null rather than an empty model; only the
			// first row is read.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A direct cast, so UserId must be a non-null uniqueidentifier in the row.
				model.UserId=(Guid)ds.Tables[0].Rows[0]["UserId"];
				model.vcPostName=ds.Tables[0].Rows[0]["vcPostName"].ToString();
				model.vcPostClass=ds.Tables[0].Rows[0]["vcPostClass"].ToString();
				model.vcPostXZ=ds.Tables[0].Rows[0]["vcPostXZ"].ToString();
				// A DBNull value prints as an empty string, so these checks leave nullable numeric
				// and date fields at their defaults when the column is null.
				if(ds.Tables[0].Rows[0]["iPostZPCount"].ToString()!="")
				{
					model.iPostZPCount=int.Parse(ds.Tables[0].Rows[0]["iPostZPCount"].ToString());
				}
				model.vcCityId=ds.Tables[0].Rows[0]["vcCityId"].ToString();
				model.textPostContent=ds.Tables[0].Rows[0]["textPostContent"].ToString();
				model.vcPostSalary=ds.Tables[0].Rows[0]["vcPostSalary"].ToString();
				model.vcPostSalaryOt=ds.Tables[0].Rows[0]["vcPostSalaryOt"].ToString();
				model.vcPostWorkHis=ds.Tables[0].Rows[0]["vcPostWorkHis"].ToString();
				model.vcXLId=ds.Tables[0].Rows[0]["vcXLId"].ToString();
				model.vcPostYY1=ds.Tables[0].Rows[0]["vcPostYY1"].ToString();
				model.vcPostYY1class=ds.Tables[0].Rows[0]["vcPostYY1class"].ToString();
				model.vcPostYY2=ds.Tables[0].Rows[0]["vcPostYY2"].ToString();
				model.vcPostYY2class=ds.Tables[0].Rows[0]["vcPostYY2class"].ToString();
				if(ds.Tables[0].Rows[0]["vcPostTime"].ToString()!="")
				{
					// DateTime.Parse reads the text the row value printed as, using the current
					// culture for both steps.
					model.vcPostTime=DateTime.Parse(ds.Tables[0].Rows[0]["vcPostTime"].ToString());
				}
                if (ds.Tables[0].Rows[0]["siPostType"].ToString() != "")
                {
                    // siPostType is read as an int, though Add and Update send it as smallint.
                    model.siPostType = int.Parse(ds.Tables[0].Rows[0]["siPostType"].ToString());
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
			// The table name is padded with spaces here; w must carry its own where keyword, or be
			// empty to return all rows.
			parameters[0].Value = " comAddZP ";
			parameters[1].Value = w;
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
		}

		#endregion  BasicMethod
        #region  ExtensionMethod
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
            // Table, key field and column list are fixed: rows come from comAddZP, keyed by iZPId,
            // with all columns and no grouping.
            parameters[0].Value = "comAddZP";
            parameters[1].Value = "iZPId";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            // PageSize, PageIndex and siOrderType pass straight through, and the procedure does
            // the paging; siOrderType goes into the @OrderType bit parameter.
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // This connection comes from DBUtility.SQLHelper rather than DbHelperSQL, using the
            // same key.
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
        }
        #endregion  ExtensionMethod
	}
}

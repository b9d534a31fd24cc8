/*
 * Reads and writes education-history rows in the perEdu table by running named stored procedures
 * through DbHelperSQL. Each method builds a parameter array, opens a connection from the constant
 * dataname key and returns either an output parameter, the procedure's integer result or a
 * DataSet. Add and Update map every model field to a typed parameter. GetModel turns the first
 * returned row back into a Model.perEdu. Existence checks, counts, deletes and lists share the
 * generic table-name and filter procedures. No state lives between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using DBUtility;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:perEdu
	/// </summary>
	public class perEdu:IDAL.IperEdu
	{
		#region  BasicMethod
        /// <summary>
        /// Procedure names and the connection key used by every method; perEdu_GetModel is the only
        /// single-record lookup that takes a typed key.
        /// </summary>
        private const string pexists = "pExists";
        private const string pdel = "pDeleteIdT";
        private const string pinsert = "perEdu_ADD";
        private const string plist = "pReturnDSTn";
        private const string pGetModel = "perEdu_GetModel";
        private const string pupdate = "perEdu_Update";
        private const string pPageList ="pGetRecordByPage";
        private const string pListCount = "pReturnRCount";
        private const string dataname = "1";
        public perEdu()
        {}
        #region  ExtensionMethod
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iEduID)
		{
            // The result is taken from the @cn output parameter, not from rowsAffected.
            int rowsAffected = 0; 
            SqlParameter[] param =
                     {
				        new SqlParameter("@tn", SqlDbType.VarChar, 50),
				        new SqlParameter("@tw", SqlDbType.VarChar, 2000),
				        new SqlParameter("@cn", SqlDbType.VarChar, 500)};
				param[0].Value = " perEdu ";
				// iEduID is turned into text in the clause, e.g. 7 gives " where iEduID=7".
				param[1].Value = " where iEduID="+iEduID;
				param[2].Direction = ParameterDirection.Output;
				DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pexists, param, out rowsAffected);
			
			// Only an output of exactly 1 means the record exists; any other count returns false.
			short coun = Convert.ToInt16(param[2].Value);
			if(coun==1)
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
			// Returns the integer RunProcedure gives back for the count procedure over perEdu
			// filtered by strWhere.
			int rowsAffected = 0; 
			SqlParameter[] param =
					{ 
						new SqlParameter("@tn", SqlDbType.VarChar,30),
				        new SqlParameter("@tw", SqlDbType.NVarChar,3900)
					};
			param[0].Value = "perEdu";
			param[1].Value = strWhere;
			return DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pListCount, param, out rowsAffected);
		}
        #endregion  ExtensionMethod
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.perEdu model)
		{
            // Inserts one education record and returns the new key from the @iEduID output
            // parameter.
            int rowsAffected = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@iEduID", SqlDbType.Int,4),
					new SqlParameter("@vcEduSchool", SqlDbType.VarChar,50),
					new SqlParameter("@VCXLId", SqlDbType.VarChar,50),
					new SqlParameter("@dateStartTime", SqlDbType.SmallDateTime),
					new SqlParameter("@dateEndTime", SqlDbType.SmallDateTime),
					new SqlParameter("@vcZYType", SqlDbType.VarChar,50),
					new SqlParameter("@vcZYName", SqlDbType.VarChar,50),
					new SqlParameter("@vcCity", SqlDbType.VarChar,20),
					new SqlParameter("@textZYContent", SqlDbType.Text),
					new SqlParameter("@iJLId", SqlDbType.Int,4)};
            // Output direction is set before the call; the value is read only after RunProcedure
            // returns.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.vcEduSchool;
            parameters[2].Value = model.VCXLId;
            parameters[3].Value = model.dateStartTime;
            parameters[4].Value = model.dateEndTime;
            parameters[5].Value = model.vcZYType;
            parameters[6].Value = model.vcZYName;
            parameters[7].Value = model.vcCity;
            // Long free text is sent as the Text type, with no length limit on the parameter.
            parameters[8].Value = model.textZYContent;
            parameters[9].Value = model.iJLId;
            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
            // The unboxing cast needs the procedure to return an int in @iEduID.
            return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.perEdu model)
		{
            // Unlike Add, @iEduID is an input here and picks which record is changed, so
            // model.iEduID must hold an existing key.
            int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@iEduID", SqlDbType.Int,4),
					new SqlParameter("@vcEduSchool", SqlDbType.VarChar,50),
					new SqlParameter("@VCXLId", SqlDbType.VarChar,50),
					new SqlParameter("@dateStartTime", SqlDbType.SmallDateTime),
					new SqlParameter("@dateEndTime", SqlDbType.SmallDateTime),
					new SqlParameter("@vcZYType", SqlDbType.VarChar,50),
					new SqlParameter("@vcZYName", SqlDbType.VarChar,50),
					new SqlParameter("@vcCity", SqlDbType.VarChar,20),
					new SqlParameter("@textZYContent", SqlDbType.Text),
					new SqlParameter("@iJLId", SqlDbType.Int,4)};
			parameters[0].Value = model.iEduID;
			parameters[1].Value = model.vcEduSchool;
			parameters[2].Value = model.VCXLId;
			parameters[3].Value = model.dateStartTime;
			parameters[4].Value = model.dateEndTime;
			parameters[5].Value = model.vcZYType;
			parameters[6].Value = model.vcZYName;
			parameters[7].Value = model.vcCity;
			parameters[8].Value = model.textZYContent;
			parameters[9].Value = model.iJLId;

            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iJLId)
		{
            int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
			parameters[0].Value = "perEdu";
			parameters[1].Value = "iJLId";
			parameters[2].Value = iJLId;

            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pdel, parameters, out rowsAffected);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.perEdu GetModel(int iEduID)
		{
			
			// Single typed key parameter for the dedicated lookup procedure; no filter clause is
			// built here.
			SqlParameter[] parameters = {
					new SqlParameter("@iEduID", SqlDbType.Int,4)			};
			parameters[0].Value = iEduID;
			

			Model.perEdu model=new Model.perEdu();
			DataSet ds= DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pGetModel, parameters,"ds");
			// The key is copied before the row check, but the model is dropped and null returned
			// when no row exists.
			model.iEduID =iEduID;
			if(ds.Tables[0].Rows.Count>0)
			{
				model.vcEduSchool=ds.Tables[0].Rows[0]["vcEduSchool"].ToString();
				model.VCXLId=ds.Tables[0].Rows[0]["VCXLId"].ToString();
				// Null database values become empty strings through ToString, so empty means the
				// date stays at its default.
				if(ds.Tables[0].Rows[0]["dateStartTime"].ToString()!="")
				{
					model.dateStartTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateStartTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["dateEndTime"].ToString()!="")
				{
					model.dateEndTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateEndTime"].ToString());
				}
				model.vcZYType=ds.Tables[0].Rows[0]["vcZYType"].ToString();
				model.vcZYName=ds.Tables[0].Rows[0]["vcZYName"].ToString();
				model.vcCity=ds.Tables[0].Rows[0]["vcCity"].ToString();
				model.textZYContent=ds.Tables[0].Rows[0]["textZYContent"].ToString();
				// iJLId is parsed only when present; otherwise the model keeps its default value.
				if(ds.Tables[0].Rows[0]["iJLId"].ToString()!="")
				{
					model.iJLId=int.Parse(ds.Tables[0].Rows[0]["iJLId"].ToString());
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
            // w is passed as @tw to the generic list procedure, so it must be a full clause with
            // the where keyword, or blank for all rows.
            SqlParameter[] param =
            {
				new SqlParameter("@tn", SqlDbType.VarChar,1000),
				new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            param[0].Value = " perEdu ";
            param[1].Value = w;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), plist, param, "ds");
		}

		/// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType)
        {
            // Pages perEdu by the iEduID key through the shared paging procedure, returning all
            // columns with no grouping.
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
            parameters[0].Value = "perEdu";
            parameters[1].Value = "iEduID";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Sent as a Bit, so 0 gives false and any nonzero short gives true.
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // Connection for paging comes from SQLHelper.GetConnection with the same dataname.
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters,"ds");
        }

		#endregion  BasicMethod
	}
}

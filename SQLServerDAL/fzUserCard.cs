/*
 * Reads and writes fzUserCard rows through stored procedures. It fills SqlParameter arrays by
 * index and runs them with DbHelperSQL.RunProcedure on the dataname connection key. Existence is
 * checked by iCardId or UserId, and GetModel looks up by UserId. Delete and paging key on iUCFZId,
 * and Update changes dateCarddate for a UserId. Shared procedures take the table name and a where
 * text as string parameters, while insert and update call table-specific procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;//Please add references
using Model;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:fzUserCard
	/// </summary>
	public class fzUserCard:IDAL.IfzUserCard
	{
		
		private const string pexists="pExists";
		private const string pdel="pDeleteIdT";
		private const string pinsert="fzUserCard_ADD";
		private const string plist="pReturnDSTn";
		private const string pGetModel="pReturnDSTn";
		private const string pupdate="fzUserCard_Update";
		private const string pPageList="pGetRecordByPage";
		private const string pListCount="pReturnRCount";
        /// <summary>
        /// Connection key passed by each method; the paged GetList gives it to
        /// SQLHelper.GetConnection rather than DbHelperSQL.GetConnection.
        /// </summary>
        private const string dataname = "1";
		public fzUserCard()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iCardId)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@tw",SqlDbType.VarChar,2000),
										new SqlParameter("@cn",SqlDbType.VarChar,500)};
			
			parameters[0].Value=" fzUserCard ";
			// For iCardId 42 the clause is " where iCardId=42", with no quotes because the id is
			// an int; the Guid overload below wraps its value in quotes.
			parameters[1].Value=" where iCardId="+iCardId;
			parameters[2].Direction=ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters, out rowsAffected);
			// An output that converts to 1 means the row exists; any other number returns false,
			// and non-numeric text throws FormatException.
			int isr=Convert.ToInt16(parameters[2].Value);
			if(isr==1)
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
        public bool Exists(Guid userid)
        {
            int rowsAffected;
            SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@tw",SqlDbType.VarChar,2000),
										new SqlParameter("@cn",SqlDbType.VarChar,500)};

            parameters[0].Value = " fzUserCard ";
            parameters[1].Value = " where UserId='" + userid.ToString() + "'";
            parameters[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, parameters, out rowsAffected);
            int isr = Convert.ToInt16(parameters[2].Value);
            if (isr == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// 根据条件返回记录总数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,30),
										new SqlParameter("@tw",SqlDbType.NVarChar,3900)};

            // The bare table name is sent here, and strWhere passes unchanged into the
            // NVarChar(3900) @tw, so the caller writes the full condition.
            parameters[0].Value = "fzUserCard";
            parameters[1].Value = strWhere;

            // The count is RunProcedure's int result; rowsAffected is not used.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.fzUserCard model)
        {
            int rowsAffected;
            SqlParameter[] parameters = {
										new SqlParameter("@iUCFZId", SqlDbType.Int,4),
										new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
										new SqlParameter("@iCardId", SqlDbType.Int,4),
										new SqlParameter("@dateCarddate", SqlDbType.SmallDateTime)};

            // @iUCFZId is output only and carries the procedure's value back; the cast on return
            // needs an int there, since a DBNull value throws InvalidCastException.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.UserId;
            parameters[2].Value = model.iCardId;
            // dateCarddate goes into a SmallDateTime, which holds only 1900-01-01 to 2079-06-06,
            // so a DateTime.MinValue left unset is rejected when the command runs.
            parameters[3].Value = model.dateCarddate;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
            return (int)parameters[0].Value;

        }



        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.fzUserCard model)
        {
            int rowsAffected;
            SqlParameter[] parameters = {
										new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
										new SqlParameter("@dateCarddate", SqlDbType.SmallDateTime)};
            // Only UserId and dateCarddate are sent, so this call cannot change iCardId; UserId is
            // the only identifying value passed.
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.dateCarddate;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int iUCFZId)
        {
            int rowsAffected;
            SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@td",SqlDbType.VarChar,10),
										new SqlParameter("@id",SqlDbType.VarChar,10)};

            // Deletes by iUCFZId, which GetModel does not fill in, so the id has to come from
            // Add's return value or from a list DataSet.
            parameters[0].Value = "fzUserCard";
            parameters[1].Value = "iUCFZId";
            parameters[2].Value = iUCFZId;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, parameters, out rowsAffected);

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.fzUserCard GetModel(Guid userid)
        {
            SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@tw",SqlDbType.VarChar,1000)
										};

            parameters[0].Value = "fzUserCard";
            parameters[1].Value = " where UserId='" + userid.ToString() + "'";

            Model.fzUserCard model = new Model.fzUserCard();
            DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");
            // UserId is set before the lookup, but with no rows null is returned instead of the
            // model.
            model.UserId = userid;
            if (ds.Tables[0].Rows.Count > 0)
            {


                // An empty string is what a DBNull column gives from ToString, so a NULL iCardId
                // keeps the model's default.
                if (ds.Tables[0].Rows[0]["iCardId"].ToString() != "")
                {
                    model.iCardId = int.Parse(ds.Tables[0].Rows[0]["iCardId"].ToString());
                }
               // There is no empty check here: a NULL dateCarddate becomes an empty string, and
               // Convert.ToDateTime throws FormatException on it.
               model.dateCarddate=Convert.ToDateTime(ds.Tables[0].Rows[0]["dateCarddate"].ToString());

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
										new SqlParameter("@tn",SqlDbType.VarChar,1000),
										new SqlParameter("@tw",SqlDbType.VarChar,1000)
										};

            parameters[0].Value = " fzUserCard ";
            parameters[1].Value = w;

            // pGetModel holds the same procedure name as plist, so this is the call GetModel
            // makes, only with the caller's where text and a DataSet result.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType)
        {
            SqlParameter[] parameters = {
										new SqlParameter("@tblName", SqlDbType.VarChar, 100),
										new SqlParameter("@fldName", SqlDbType.VarChar, 255),
										new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
										new SqlParameter("@GroupStr", SqlDbType.VarChar, 255),
										new SqlParameter("@PageSize", SqlDbType.Int),
										new SqlParameter("@PageIndex", SqlDbType.Int),
										new SqlParameter("@OrderType", SqlDbType.Bit),
										new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};

            // Paged by iUCFZId with "*" for @fldCow and an empty @GroupStr; siOrderType, a short,
            // goes into the Bit parameter.
            parameters[0].Value = "fzUserCard";
            parameters[1].Value = "iUCFZId";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;

            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
        }


        #endregion

    }
    
}

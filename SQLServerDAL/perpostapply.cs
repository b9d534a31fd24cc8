/*
 * Reads and writes perpostapply rows, each carrying a UserId, an iZPId and an iJLId, through the
 * same generic stored procedures as perPostDY over connection "1"; only Add and Update use
 * table-specific procedures. The two existence checks and both GetModel overloads splice ids and
 * the user Guid into a WHERE string and send it with the table name. Both GetModel overloads copy
 * the first returned row onto a Model.perpostapply, turning bit columns into bools and skipping
 * null numbers and dates. GetListCount and both GetList overloads pass the caller's filter along
 * unchanged. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using DBUtility;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:perpostapply
	/// </summary>
	public class perpostapply:IDAL.Iperpostapply
	{
		#region  BasicMethod
        private const string pexists = "pExists";
        private const string pdel = "pDeleteIdT";
        private const string pinsert = "perpostapply_ADD";
        private const string plist = "pReturnDSTn";
        /// <summary>
        /// plist and pGetModel name the same procedure, and GetModel sends it " where ..." text. So
        /// GetList(string) takes its filter in that same form.
        /// </summary>
        private const string pGetModel = "pReturnDSTn";
        private const string pupdate = "perpostapply_Update";
        private const string pPageList ="pGetRecordByPage";
        private const string pListCount = "pReturnRCount";
        /// <summary>
        /// The name handed to GetConnection on every call, including the SQLHelper call in the
        /// paged GetList.
        /// </summary>
        private const string dataname = "1";
        private const string preturnid = "pReturnTnTTw";
        private const string pupdatet = "pUpdateTnTd";

        public perpostapply()
        {}
        #region  ExtensionMethod
        /// <summary>
        /// /// 检查用户是否已经申请职位
        /// /// </summary>
        /// <param name="iPostid">职位ID</param>
        /// <param name="UserId">会员ID</param>
        /// <returns></returns>
        public bool Exists(int iPostid, System.Guid UserId)
        {
            // Asks pExists, through its output @cn, whether a row links this iZPId to this user.
            int rowsAffected = 0; 
            SqlParameter[] param =
                     {
				        new SqlParameter("@tn", SqlDbType.VarChar, 50),
				        new SqlParameter("@tw", SqlDbType.VarChar, 2000),
				        new SqlParameter("@cn", SqlDbType.VarChar, 500)};
				param[0].Value = " perpostapply ";
				// For iPostid 12, the filter reads " where iZPId=12 and UserId='...'", with the
				// Guid in its default hyphenated text form between the quotes.
				param[1].Value = " where iZPId=" + iPostid + " and UserId='" + UserId + "'";
				param[2].Direction = ParameterDirection.Output;
				DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pexists, param, out rowsAffected);
			
			// @cn comes back as text and is converted. Only exactly 1 gives true, so 0 or any
			// larger count gives false, and a DBNull output throws InvalidCastException.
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
        /// /// 检查用户是否已经关注
        /// /// </summary>
        /// <param name="iapplyid">申请ID</param>
        /// <param name="UserId">会员ID</param>
        /// <returns></returns>
        public bool Exists2(int iapplyid, System.Guid UserId)
        {
            int rowsAffected = 0;
            SqlParameter[] param =
                     {
				        new SqlParameter("@tn", SqlDbType.VarChar, 50),
				        new SqlParameter("@tw", SqlDbType.VarChar, 2000),
				        new SqlParameter("@cn", SqlDbType.VarChar, 500)};
            param[0].Value = " perpostapply ";
            // The same check as Exists, but matched on iApplyId instead of iZPId.
            param[1].Value = " where iApplyId=" + iapplyid + " and UserId='" + UserId + "'";
            param[2].Direction = ParameterDirection.Output;
            DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pexists, param, out rowsAffected);

            short coun = Convert.ToInt16(param[2].Value);
            if (coun == 1)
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
            int rowsAffected = 0; 
            SqlParameter[] param =
					{ 
						new SqlParameter("@tn", SqlDbType.VarChar,30),
				        new SqlParameter("@tw", SqlDbType.NVarChar,3900)
					};
            param[0].Value = "perpostapply";
            param[1].Value = strWhere;
            // The count is RunProcedure's return value, not rowsAffected, and strWhere goes to the
            // procedure untouched.
            return DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pListCount, param, out rowsAffected);
        }
        #endregion  ExtensionMethod
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.perpostapply model)
		{
            int rowsAffected = 0;

            // bitzp, bitjl, dateApplyTime, dateHfTime and textapply are not sent, so whatever
            // values they get on insert come from the procedure or the table.
            SqlParameter[] parameters = {
					new SqlParameter("@iApplyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@iZPId", SqlDbType.Int,4),
					new SqlParameter("@iJLId", SqlDbType.Int,4),
					new SqlParameter("@vcjltitle", SqlDbType.VarChar,50),
					new SqlParameter("@vczptitle", SqlDbType.VarChar,50)};
            // @iApplyId is output only; the procedure supplies the new key, which is read back
            // after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.iZPId;
            parameters[3].Value = model.iJLId;
            parameters[4].Value = model.vcjltitle;
            parameters[5].Value = model.vczptitle;
            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
            // If the procedure leaves the output as DBNull, this cast throws InvalidCastException.
            return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.perpostapply model)
		{
            int rowsAffected=0;
			// Neither iApplyId nor UserId is passed, so iZPId and iJLId are the only identifiers
			// the procedure receives along with the new textapply and dateHfTime.
			SqlParameter[] parameters = {
					new SqlParameter("@iZPId", SqlDbType.Int,4),
					new SqlParameter("@iJLId", SqlDbType.Int,4),
					new SqlParameter("@textapply", SqlDbType.Text),
					new SqlParameter("@dateHfTime", SqlDbType.SmallDateTime)};
			parameters[0].Value = model.iZPId;
			parameters[1].Value = model.iJLId;
			parameters[2].Value = model.textapply;
			parameters[3].Value = model.dateHfTime;

            // rowsAffected is discarded, so an update that matches no row raises nothing here.
            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iApplyId)
		{
            int rowsAffected=0;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
			// A generic delete by table name, key column and key value; the int key is sent in a
			// VarChar(10) parameter.
			parameters[0].Value = "perpostapply";
			parameters[1].Value = "iApplyId";
			parameters[2].Value = iApplyId;

            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pdel, parameters, out rowsAffected);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.perpostapply GetModel(int iApplyId)
		{
			
			SqlParameter[] parameters = {					
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			parameters[0].Value = "perpostapply";
			// For iApplyId 30, the filter reads " where iApplyId=30".
			parameters[1].Value = " where iApplyId=" + iApplyId;
			

			Model.perpostapply model=new Model.perpostapply();
			DataSet ds= DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pGetModel, parameters,"ds");
			// iApplyId is set before the result is checked, but the model is discarded when no row
			// matches.
			model.iApplyId =iApplyId;
			if(ds.Tables[0].Rows.Count>0)
			{
				// This is a direct cast, so a DBNull UserId throws InvalidCastException instead of
				// being skipped.
				model.UserId=(Guid)ds.Tables[0].Rows[0]["UserId"];
				// DBNull turns into an empty string through ToString, so null ids, flags and dates
				// leave the model's defaults in place.
				if(ds.Tables[0].Rows[0]["iZPId"].ToString()!="")
				{
					model.iZPId=int.Parse(ds.Tables[0].Rows[0]["iZPId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["bitzp"].ToString()!="")
				{
					// A bit column reads as a bool whose text is "True", which the lower-case test
					// catches; "1" covers a numeric value. Any other non-empty text sets false.
					if((ds.Tables[0].Rows[0]["bitzp"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitzp"].ToString().ToLower()=="true"))
					{
					model.bitzp=true;
					}
					else
					{
						model.bitzp=false;
					}
				}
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
					// Both dates travel through their string form, so they are formatted and
					// parsed under the current culture.
					model.dateApplyTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateApplyTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["dateHfTime"].ToString()!="")
				{
					model.dateHfTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateHfTime"].ToString());
				}
				// Null text columns come through as empty strings, not null.
				model.vcjltitle=ds.Tables[0].Rows[0]["vcjltitle"].ToString();
				model.vczptitle=ds.Tables[0].Rows[0]["vczptitle"].ToString();
         		model.textapply=ds.Tables[0].Rows[0]["textapply"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.perpostapply GetModel(int ijlid,int izpid)
        {

            SqlParameter[] parameters = {					
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = "perpostapply";
            // ijlid comes first in the signature but second in the filter: ijlid 5 and izpid 9
            // give " where iZPId=9 and iJLId=5".
            parameters[1].Value = " where iZPId=" + izpid + " and iJLId="+ijlid;


            Model.perpostapply model = new Model.perpostapply();
            DataSet ds = DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");
            // Both ids are preset from the arguments and then overwritten from the row. If several
            // rows match, only the first one is read.
            model.iZPId = izpid;
            model.iJLId =ijlid;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // iApplyId is parsed without the empty check the other numbers get, so a null
                // value makes int.Parse throw FormatException.
                model.iApplyId=int.Parse(ds.Tables[0].Rows[0]["iApplyId"].ToString());
                model.UserId = (Guid)ds.Tables[0].Rows[0]["UserId"];
                if (ds.Tables[0].Rows[0]["iZPId"].ToString() != "")
                {
                    model.iZPId = int.Parse(ds.Tables[0].Rows[0]["iZPId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bitzp"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["bitzp"].ToString() == "1") || (ds.Tables[0].Rows[0]["bitzp"].ToString().ToLower() == "true"))
                    {
                        model.bitzp = true;
                    }
                    else
                    {
                        model.bitzp = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["iJLId"].ToString() != "")
                {
                    model.iJLId = int.Parse(ds.Tables[0].Rows[0]["iJLId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bitjl"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["bitjl"].ToString() == "1") || (ds.Tables[0].Rows[0]["bitjl"].ToString().ToLower() == "true"))
                    {
                        model.bitjl = true;
                    }
                    else
                    {
                        model.bitjl = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["dateApplyTime"].ToString() != "")
                {
                    model.dateApplyTime = DateTime.Parse(ds.Tables[0].Rows[0]["dateApplyTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dateHfTime"].ToString() != "")
                {
                    model.dateHfTime = DateTime.Parse(ds.Tables[0].Rows[0]["dateHfTime"].ToString());
                }
                model.vcjltitle = ds.Tables[0].Rows[0]["vcjltitle"].ToString();
                model.vczptitle = ds.Tables[0].Rows[0]["vczptitle"].ToString();
                model.textapply = ds.Tables[0].Rows[0]["textapply"].ToString();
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
            SqlParameter[] param =
            {
				new SqlParameter("@tn", SqlDbType.VarChar,1000),
				new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            // The table name is padded as in the Exists methods, and w goes through unchanged.
            param[0].Value = " perpostapply ";
            param[1].Value = w;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), plist, param, "ds");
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
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
					};
            // The paging procedure gets the table, iApplyId as its key column, "*" for all columns
            // and an empty grouping string; siOrderType goes into a Bit parameter.
            parameters[0].Value = "perpostapply";
            parameters[1].Value = "iApplyId";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // The connection comes from SQLHelper here rather than DbHelperSQL, under the same
            // name "1".
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters,"ds");
        }
		#endregion  BasicMethod
	}
}

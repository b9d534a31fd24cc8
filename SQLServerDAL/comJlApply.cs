/*
 * Maps comJlApply records between Model.comJlApply objects and SQL Server, doing every read and
 * write through named stored procedures run by DbHelperSQL. Each method builds a fresh
 * SqlParameter array, fills it from its arguments or the model, and passes it with a connection
 * fetched for the dataname key. Generic procedures receive the table name plus a key column or
 * ready-made WHERE text, while insert and update use procedures with one parameter per column.
 * Results come back as an output parameter, a return value or a DataSet whose first table GetModel
 * unpacks field by field. Calls share no state beyond the constants.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using IDAL;
using Model;

namespace SQLServerDAL
{

    public class comJlApply : IcomJlApply
    {

        /// <summary>
        /// Connection key handed to GetConnection on every call; the constants after it are stored
        /// procedure names.
        /// </summary>
        private const string dataname = "1";
        private const string pexists = "pExists";
        private const string pdel = "pDeleteIdT";
        private const string pinsert = "comJlApply_ADD";
        private const string preturnid = "pReturnTnTTw";
        /// <summary>
        /// plist and pGetModel hold the same procedure name, so GetList(string) and GetModel differ
        /// only in the WHERE text they send and in how they read the result.
        /// </summary>
        private const string plist = "pReturnDSTn";
        private const string pGetModel = "pReturnDSTn";
        private const string pupdate = "comJlApply_Update";
        private const string pupdatet = "pUpdateTnTd";
        private const string pPageList = "pGetRecordByPage";
        private const string pListCount = "pReturnRCount";

        #region IcomJlApply 成员

        /// <summary>
        /// 判断是否存在该记录
        /// </summary>
        public bool Exists(int iApplyId)
        {
            int rowsAffected;
            // @tn carries the table name padded with spaces, @tw the full WHERE clause text, and
            // @cn is an output the procedure fills with the existence flag.
            SqlParameter[] parameters = {
                    new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
                    new SqlParameter("@cn", SqlDbType.VarChar,500)};
            parameters[0].Value = " comJlApply ";
            // For iApplyId 7 this sends " where iApplyId=7", keeping the leading space so the text
            // can follow the table name.
            parameters[1].Value = " where iApplyId=" + iApplyId;
            parameters[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.pexists, parameters, out rowsAffected);
            // Only a flag of exactly 1 means the record exists; 0 or any other value returns
            // false.
            int flag = Convert.ToInt16(parameters[2].Value);
            if (flag == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool Exists(int iApplyId, Guid userid)
        {
            int rowsAffected;
            SqlParameter[] parameters = {
                    new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
                    new SqlParameter("@cn", SqlDbType.VarChar,500)};
            parameters[0].Value = " comJlApply ";
            // The Guid is written in its default hyphenated form inside single quotes, so iApplyId
            // 7 gives " where iApplyId=7 and UserId='…'", restricting the match to rows with that
            // UserId.
            parameters[1].Value = " where iApplyId=" + iApplyId + " and UserId='" + userid + "'";
            parameters[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.pexists, parameters, out rowsAffected);
            int flag = Convert.ToInt16(parameters[2].Value);
            if (flag == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public int GetListCount(string strWhere)
        {
            int rowsAffected;
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,30),
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)};
            parameters[0].Value = "comJlApply";
            parameters[1].Value = strWhere;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.comJlApply model)
        {

            int rowsAffected;
            SqlParameter[] parameters = {
					new SqlParameter("@iApplyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vctjlTitle", SqlDbType.VarChar,50),
					new SqlParameter("@ijlid", SqlDbType.Int,4),
					new SqlParameter("@AddUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@textPJ", SqlDbType.Text)};
            // iApplyId is output only: the procedure supplies the new key, which is unboxed to int
            // and returned after the call. bitjl and dateApplyTime are not sent on insert.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.vctjlTitle;
            parameters[3].Value = model.ijlid;
            parameters[4].Value = model.AddUserId;
            parameters[5].Value = model.textPJ;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.pinsert, parameters, out rowsAffected);

            // The output value is read only after RunProcedure returns, since it is not set before
            // the call.
            return ((int)parameters[0].Value);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.comJlApply model)
        {

            int rowsAffected;
            // Unlike Add, every column including the key, bitjl and dateApplyTime is sent, so the
            // model should carry every current value, as each field is passed as it stands.
            SqlParameter[] parameters = {
					new SqlParameter("@iApplyId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vctjlTitle", SqlDbType.VarChar,50),
					new SqlParameter("@ijlid", SqlDbType.Int,4),
					new SqlParameter("@AddUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@bitjl", SqlDbType.Bit,1),
					new SqlParameter("@dateApplyTime", SqlDbType.SmallDateTime),
					new SqlParameter("@textPJ", SqlDbType.Text)};
            parameters[0].Value = model.iApplyId;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.vctjlTitle;
            parameters[3].Value = model.ijlid;
            parameters[4].Value = model.AddUserId;
            parameters[5].Value = model.bitjl;
            parameters[6].Value = model.dateApplyTime;
            parameters[7].Value = model.textPJ;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.pupdate, parameters, out rowsAffected);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int iApplyId)
        {

            int rowsAffected;
            // The generic delete receives the table name, the key column name and the id; @id is
            // VarChar(10), so the int travels as its decimal text.
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
            parameters[0].Value = "comJlApply";
            parameters[1].Value = "iApplyId";
            parameters[2].Value = iApplyId;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.pdel, parameters, out rowsAffected);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.comJlApply GetModel(int iApplyId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = "comJlApply";
            parameters[1].Value = " where iApplyId=" + iApplyId;
            Model.comJlApply model = new Model.comJlApply();
            // Only the first table and its first row of this DataSet are read.
            DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.pGetModel, parameters, "ds");

            // iApplyId is copied from the argument before the row check, yet a missing row still
            // returns null rather than this partly filled model.
            model.iApplyId = iApplyId;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // UserId and AddUserId are cast straight to Guid, so a NULL in either column
                // cannot be unboxed and the cast throws.
                model.UserId = (Guid)ds.Tables[0].Rows[0]["UserId"];
                model.vctjlTitle = ds.Tables[0].Rows[0]["vctjlTitle"].ToString();
                // A NULL column's ToString is empty, so an empty string leaves ijlid at its model
                // default instead of parsing.
                if (ds.Tables[0].Rows[0]["ijlid"].ToString() != "")
                {
                    model.ijlid = int.Parse(ds.Tables[0].Rows[0]["ijlid"].ToString());
                }
                model.AddUserId = (Guid)ds.Tables[0].Rows[0]["AddUserId"];
                if (ds.Tables[0].Rows[0]["bitjl"].ToString() != "")
                {
                    // A bit column reads back as "True" or "False", so lower-casing lets "true"
                    // match and "1" covers a numeric form; any other non-empty text gives false.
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
                    // DateTime.Parse reads the text produced by ToString using the current
                    // culture, so the value round-trips through that culture's format.
                    model.dateApplyTime = DateTime.Parse(ds.Tables[0].Rows[0]["dateApplyTime"].ToString());
                }
                model.textPJ = ds.Tables[0].Rows[0]["textPJ"].ToString();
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
            // w goes straight into @tw, so pass a full " where ..." clause, or an empty string for
            // every row.
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = " comJlApply ";
            parameters[1].Value = w;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), comJlApply.plist, parameters, "ds");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType)
        {
            // The paging procedure gets the table, iApplyId as the key field, "*" for all columns
            // and an empty group string.
            SqlParameter[] parameters = {
                    new SqlParameter("@tblName", SqlDbType.VarChar, 100),
                    new SqlParameter("@fldName", SqlDbType.VarChar, 255),
                    new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
                    new SqlParameter("@GroupStr", SqlDbType.VarChar,255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@OrderType", SqlDbType.Bit),
                    new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};
            parameters[0].Value = "comJlApply";
            parameters[1].Value = "iApplyId";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // siOrderType fills the Bit @OrderType parameter as given, without any range check
            // here.
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // This call takes its connection from DBUtility.SQLHelper rather than DbHelperSQL,
            // with the same dataname key.
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), comJlApply.pPageList, parameters, "ds");
        }

        #endregion
    }
}

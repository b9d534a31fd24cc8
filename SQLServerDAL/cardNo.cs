/*
 * Implements IcardNo against SQL Server by filling SqlParameter arrays and running stored
 * procedures through DbHelperSQL, and through SQLHelper for the reader-based GetListF, always on
 * the connection looked up with the dataname key. Card-specific procedures handle existence, the
 * password check, insert, update and single-row fetch, while generic procedures receive a table
 * name, a column name and a literal WHERE text for id lookup, column update, delete, list, count
 * and paging. No method keeps state between calls, so any call order works. Condition strings are
 * spliced into SQL text by the procedures, and the WHERE texts built here include the where
 * keyword themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBUtility;
namespace SQLServerDAL
{
    /// <summary>
    /// 数据访问类:cardNo
    /// </summary>
    public class cardNo : IcardNo
    {

        #region  BasicMethod
        /// <summary>
        /// Names of the stored procedures this class calls; the cardNo_ ones belong to this table,
        /// the others are generic and take the table name as an argument.
        /// </summary>
        private const string pexists = "cardNo_Exists";

        private const string preturnid = "pReturnTnTTw";

        /// <summary>
        /// Procedure behind the two-argument Exists, whose integer result goes back to the caller
        /// unchanged.
        /// </summary>
        private const string pexistspwd = "cardNo_ExistsPwd";

        private const string pdel = "pDeleteIdT";

        private const string pinsert = "cardNo_ADD";

        private const string plist = "pReturnDSTn";

        private const string pGetModel = "cardNo_GetModel";

        private const string pupdate = "cardNo_Update";

        private const string pupdatet = "pUpdateTnTd";

        private const string pPageList = "pGetRecordByPage";

        private const string pListCount = "pReturnRCount";

        /// <summary>
        /// Key passed to GetConnection by every method, so all calls here share one connection
        /// setting.
        /// </summary>
        private const string dataname = "1";

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string vcCardNo)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@vcCardNo",System.Data.SqlDbType.VarChar,20),
           };
            arr[0].Value = vcCardNo;

            // The card counts as present only when the integer RunProcedure returns is exactly 1;
            // 0, 2 or any other value gives false.
            int c = DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pexists, arr, out rowsAffected);
            if (c == 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Checks a card number together with a password and returns the procedure's integer as is,
        /// so the caller decides what each value means; no mapping to bool happens here.
        /// </summary>
        public int Exists(string vcCardNo, string vcCardPwd)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@vcCardNo",System.Data.SqlDbType.VarChar,20),
                    new SqlParameter("@vcCardPwd",System.Data.SqlDbType.NVarChar,128),
           };
            arr[0].Value = vcCardNo;
            arr[1].Value = vcCardPwd;
            return DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pexistspwd, arr, out rowsAffected);
        }

        //更新期限时间
        public void updateCardDate(DateTime shortDate, string vcCardNo)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@td",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@tdw",System.Data.SqlDbType.VarChar,200),
                    new SqlParameter("@tw",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,50),

           };

            // The generic update procedure takes the column name, its new value, a WHERE text and
            // the table name; the spaces around the names are passed through as written.
            arr[0].Value = " dateCardPeriod ";
            // The DateTime is bound to a VarChar parameter, so it is converted to text before it
            // reaches the procedure.
            arr[1].Value = shortDate;
            // Doubling each single quote keeps the card number inside its quoted literal, e.g. A'1
            // becomes 'A''1'; a null vcCardNo throws NullReferenceException here because Replace
            // is called on it directly.
            arr[2].Value = " where vcCardNo='" + vcCardNo.Replace("'", "''") + "'";
            arr[3].Value = " cardNo ";

            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pupdatet, arr, out rowsAffected);

        }
        //根据卡号获取CARDID
        public string GetCardId(string vcCardNo)
        {
            int rowsAffected;

            SqlParameter[] arr1 = new SqlParameter[] 
            {
                    new SqlParameter("@td",System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@tn",System.Data.SqlDbType.VarChar,50),
					new SqlParameter("@tw",System.Data.SqlDbType.VarChar,2000),
					new SqlParameter("@cn",System.Data.SqlDbType.VarChar,500),
            };
            // Asks the generic procedure for the iCardId column of the matching card row; the
            // answer comes back through the @cn output parameter.
            arr1[0].Value = "iCardId";
            arr1[1].Value = " cardNo ";
            // Unlike updateCardDate, a null card number is replaced by an empty string before the
            // quotes are doubled, so this call does not throw on null.
            arr1[2].Value = " where vcCardNo='" + (vcCardNo ?? "").Replace("'", "''") + "'";
            arr1[3].Direction = ParameterDirection.Output;

            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.preturnid, arr1, out rowsAffected);

            // The id is returned as text; if @cn comes back as DBNull, ToString gives an empty
            // string rather than throwing.
            return arr1[3].Value.ToString();
        }

        //数据总记录数
        public int GetListCount(string strWhere)
        {
            int rowsAffected;

            SqlParameter[] arr = { 
                   new SqlParameter("@tn",System.Data.SqlDbType.VarChar,30),
                   new SqlParameter("@tw",System.Data.SqlDbType.NVarChar,3900),
               };
            arr[0].Value = "cardNo";
            // strWhere goes to the count procedure unchanged, in an NVarChar parameter of up to
            // 3900 characters.
            arr[1].Value = strWhere;

            // The count is the integer RunProcedure returns, not the rowsAffected value.
            return DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pListCount, arr, out rowsAffected);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.cardNo model)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@iCardId",System.Data.SqlDbType.Int,4),
                    new SqlParameter("@vcCardNo",System.Data.SqlDbType.VarChar,20),
                    new SqlParameter("@vcCardPwd",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@vcCardCommerce",System.Data.SqlDbType.Int,4)};
            // @iCardId is output-only: cardNo_ADD fills it and it is read back after the call as
            // the result.
            arr[0].Direction = ParameterDirection.Output;
            arr[1].Value = model.vcCardNo;
            arr[2].Value = model.vcCardPwd;
            arr[3].Value = model.vcCardCommerce;
            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pinsert, arr, out rowsAffected);
            // Unboxing with (int) throws InvalidCastException if the procedure leaves the output
            // as DBNull.
            return (int)arr[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.cardNo model)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@iCardId",System.Data.SqlDbType.Int,4),
                    new SqlParameter("@vcCardPwd",System.Data.SqlDbType.VarChar,50)
            };
            // Only the id and the password reach cardNo_Update; every other field of the model is
            // ignored by this method.
            arr[0].Value = model.iCardId;
            arr[1].Value = model.vcCardPwd;
            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pupdate, arr, out rowsAffected);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int iCardId)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@td",System.Data.SqlDbType.VarChar,10),
                    new SqlParameter("@id",System.Data.SqlDbType.VarChar,10),
            };
            // The generic delete procedure gets table name, id column and id value; the int id
            // travels as text in a VarChar(10) parameter.
            arr[0].Value = "cardNo";
            arr[1].Value = "iCardId";
            arr[2].Value = iCardId;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), cardNo.pdel, arr, out rowsAffected);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.cardNo GetModel(int iCardId)
        {
            SqlParameter[] arr = new SqlParameter[] 
             {
                    new SqlParameter("@iCardId",System.Data.SqlDbType.Int,4),
             };
            arr[0].Value = iCardId;

            Model.cardNo model = new Model.cardNo();
            // cardNo_GetModel returns the row as a DataSet, and only the first row of its first
            // table is read.
            DataSet ds = DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), cardNo.pGetModel, arr, "ds");
            // The id is set before the row check, but the model is dropped and null returned when
            // no row matches.
            model.iCardId = iCardId;
            if (ds.Tables[0].Rows.Count > 0)
            {

                model.vcCardNo = ds.Tables[0].Rows[0]["vcCardNo"].ToString();
                model.vcCardPwd = ds.Tables[0].Rows[0]["vcCardPwd"].ToString();
                // Optional columns are parsed only when their text is non-empty, so DBNull, whose
                // ToString is empty, leaves the model default; non-numeric text makes int.Parse
                // throw FormatException.
                if (ds.Tables[0].Rows[0]["vcCardCommerce"].ToString() != "")
                {
                    model.vcCardCommerce = int.Parse(ds.Tables[0].Rows[0]["vcCardCommerce"].ToString());
                }
                if (ds.Tables[0].Rows[0]["vcCardCorrect"].ToString() != "")
                {
                    model.vcCardCorrect = int.Parse(ds.Tables[0].Rows[0]["vcCardCorrect"].ToString());
                }
                if (ds.Tables[0].Rows[0]["vcCardAddDate"].ToString() != "")
                {
                    // The date text comes from ToString and goes back through DateTime.Parse, both
                    // using the current culture, and the default format drops fractions of a
                    // second.
                    model.vcCardAddDate = DateTime.Parse(ds.Tables[0].Rows[0]["vcCardAddDate"].ToString());
                }
                if (ds.Tables[0].Rows[0]["iCardPeriod"].ToString() != "")
                {
                    model.iCardPeriod = int.Parse(ds.Tables[0].Rows[0]["iCardPeriod"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dateCardPeriod"].ToString() != "")
                {
                    model.dateCardPeriod = DateTime.Parse(ds.Tables[0].Rows[0]["dateCardPeriod"].ToString());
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
            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@tw",System.Data.SqlDbType.VarChar,1000),
            };
            // Lists rows through the generic list procedure; w is the whole condition text, and
            // the WHERE strings built for this procedure elsewhere in this project include the
            // where keyword.
            arr[0].Value = " cardNo ";
            arr[1].Value = w;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), cardNo.plist, arr, "ds");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Model.cardNo> GetListF(string w)
        {
            // Builds typed cardNo objects instead of a DataSet; an empty result gives an empty
            // list, never null.
            IList<Model.cardNo> list = new List<Model.cardNo>();
            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@tw",System.Data.SqlDbType.VarChar,1000),
            };
            arr[0].Value = " cardNo ";
            arr[1].Value = w;
            // Uses SQLHelper's reader with the same list procedure as GetList; the using block
            // closes the reader after the loop, before the list is returned.
            using (SqlDataReader sdr = SQLHelper.ExecuteReader(SQLHelper.GetConnection(dataname), CommandType.StoredProcedure, cardNo.plist, arr))
            {
                while (sdr.Read())
                {
                    // Only id, number and password are mapped; Convert.ToInt32 throws if iCardId
                    // is DBNull.
                    Model.cardNo card = new Model.cardNo(Convert.ToInt32(sdr["iCardId"]), sdr["vcCardNo"].ToString(), sdr["vcCardPwd"].ToString());
                    list.Add(card);
                }
            }
            return list;

        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType)
        {
            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@tblName",System.Data.SqlDbType.VarChar,100),
					new SqlParameter("@fldName",System.Data.SqlDbType.VarChar,255),
					new SqlParameter("@fldCow",System.Data.SqlDbType.VarChar,100),
					new SqlParameter("@GroupStr", System.Data.SqlDbType.VarChar,255),
					new SqlParameter("@PageSize",System.Data.SqlDbType.Int),
					new SqlParameter("@PageIndex",System.Data.SqlDbType.Int),
					new SqlParameter("@OrderType",System.Data.SqlDbType.Bit),
					new SqlParameter("@strWhere",System.Data.SqlDbType.VarChar,1000),
            };
            // Paging arguments: the table, the field name iCardId, all columns (*), no grouping,
            // page size and index, order flag and condition.
            arr[0].Value = "cardNo";
            arr[1].Value = "iCardId";
            arr[2].Value = "*";
            arr[3].Value = "";
            arr[4].Value = PageSize;
            arr[5].Value = PageIndex;
            // siOrderType is bound to a Bit parameter, so only the difference between zero and
            // non-zero reaches the procedure.
            arr[6].Value = siOrderType;
            arr[7].Value = strWhere;
            // The connection comes from SQLHelper.GetConnection rather than
            // DbHelperSQL.GetConnection, with the same dataname key.
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), cardNo.pPageList, arr, "ds");

        }
        #endregion  BasicMethod
    }
}

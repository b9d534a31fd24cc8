/*
 * Reads and writes perJobJY rows through stored procedures. Each method fills a SqlParameter array
 * by index and runs it through DbHelperSQL.RunProcedure with the dataname connection key. Exists,
 * GetModel, Update and paging identify rows by iJobId, while Delete matches on iJLId. GetModel
 * calls a table-specific procedure with a typed @iJobId instead of sending a where text. Add
 * returns the new iJobId from an output parameter, and GetModel skips NULL number and date
 * columns, leaving those at the model defaults.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL;
using DBUtility;
namespace SQLServerDAL
{
    /// <summary>
    /// 数据访问类:perJobJY
    /// </summary>
    public class perJobJY : IperJobJY
    {
        #region  BasicMethod
        private const string pexists = "pExists";

        private const string pdel = "pDeleteIdT";

        private const string pinsert = "perJobJY_ADD";

        private const string plist = "pReturnDSTn";

        private const string pGetModel = "perJobJY_GetModel";

        private const string pupdate = "perJobJY_Update";

        private const string pPageList = "pGetRecordByPage";

        private const string pListCount = "pReturnRCount";

        /// <summary>
        /// Connection key for every call; the paged GetList passes it to SQLHelper.GetConnection
        /// instead.
        /// </summary>
        private const string dataname = "1";

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int iJobId)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@tw",System.Data.SqlDbType.VarChar,2000),
                    new SqlParameter("@cn",System.Data.SqlDbType.VarChar,500),
            };
            arr[0].Value = " perJobJY ";
            // For iJobId 7 the clause is " where iJobId=7"; the table name is padded with spaces,
            // as in the other shared-procedure calls.
            arr[1].Value = " where iJobId=" + iJobId.ToString();
            arr[2].Direction = ParameterDirection.Output;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), perJobJY.pexists, arr, out rowsAffected);
            // An output converting to 1 means the row exists; any other number returns false, and
            // non-numeric text throws FormatException.
            int cn = Convert.ToInt16(arr[2].Value);
            if (cn == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //数据总记录数
        public int GetListCount(string strWhere)
        {
            int rowsAffected;

            SqlParameter[] arr = { 
                   new SqlParameter("@tn",System.Data.SqlDbType.VarChar,30),
                   new SqlParameter("@tw",System.Data.SqlDbType.NVarChar,3900),
               };
            // The bare table name is sent, and strWhere goes unchanged into the NVarChar(3900)
            // @tw.
            arr[0].Value = "perJobJY";
            arr[1].Value = strWhere;

            // The count is RunProcedure's int result; rowsAffected is not used.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), perJobJY.pListCount, arr, out rowsAffected);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.perJobJY model)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@iJobId",System.Data.SqlDbType.Int,4),
                    new SqlParameter("@vcCommpanyN",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@dateJobTimeS",System.Data.SqlDbType.SmallDateTime),
                    new SqlParameter("@dateJobTimeE",System.Data.SqlDbType.SmallDateTime),
                    new SqlParameter("@vcJobZW",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@vcCityId",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@textJobZZ",System.Data.SqlDbType.Text),
                    new SqlParameter("@iJLId",System.Data.SqlDbType.Int,4)};
            // @iJobId is output only; the procedure must set it to an int, because the unboxing
            // cast on return throws InvalidCastException for DBNull.
            arr[0].Direction = ParameterDirection.Output;
            arr[1].Value = model.vcCommpanyN;
            // Both dates go into SmallDateTime parameters, valid only from 1900-01-01 to
            // 2079-06-06, so an unset DateTime.MinValue falls outside that range.
            arr[2].Value = model.dateJobTimeS;
            arr[3].Value = model.dateJobTimeE;
            arr[4].Value = model.vcJobZW;
            arr[5].Value = model.vcCityId;
            arr[6].Value = model.textJobZZ;
            arr[7].Value = model.iJLId;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), perJobJY.pinsert, arr, out rowsAffected);
            return (int)arr[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.perJobJY model)
        {
            int rowsAffected;

            SqlParameter[] arr = new SqlParameter[] 
            {
                    new SqlParameter("@iJobId",System.Data.SqlDbType.Int,4),
                    new SqlParameter("@vcCommpanyN",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@dateJobTimeS",System.Data.SqlDbType.SmallDateTime),
                    new SqlParameter("@dateJobTimeE",System.Data.SqlDbType.SmallDateTime),
                    new SqlParameter("@vcJobZW",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@vcCityId",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@textJobZZ",System.Data.SqlDbType.Text),
                    new SqlParameter("@iJLId",System.Data.SqlDbType.Int,4)};
            // Same eight parameters as Add, but @iJobId is an input here carrying the model's
            // existing id, so the model needs it from Add or GetModel.
            arr[0].Value = model.iJobId;
            arr[1].Value = model.vcCommpanyN;
            arr[2].Value = model.dateJobTimeS;
            arr[3].Value = model.dateJobTimeE;
            arr[4].Value = model.vcJobZW;
            arr[5].Value = model.vcCityId;
            arr[6].Value = model.textJobZZ;
            arr[7].Value = model.iJLId;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), perJobJY.pupdate, arr, out rowsAffected);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int iJLId)
        {
            int rowsAffected;

            SqlParameter[] arr1 = new SqlParameter[] 
            {
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,50),
                    new SqlParameter("@td",System.Data.SqlDbType.VarChar,10),
                    new SqlParameter("@id",System.Data.SqlDbType.VarChar,10),
            };
            // The argument is matched against column iJLId, not iJobId; the int travels in a
            // VarChar(10), and every positive int up to 2147483647 fits.
            arr1[0].Value = "perJobJY";
            arr1[1].Value = "iJLId";
            arr1[2].Value = iJLId;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), perJobJY.pdel, arr1, out rowsAffected);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.perJobJY GetModel(int iJobId)
        {
            SqlParameter[] arr = new SqlParameter[] 
             {
                    new SqlParameter("@iJobId",System.Data.SqlDbType.Int,4),
             };
            // A typed int parameter read by perJobJY_GetModel, rather than a where string.
            arr[0].Value = iJobId;

            Model.perJobJY model = new Model.perJobJY();
            DataSet ds = DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), perJobJY.pGetModel, arr, "ds");
            // iJobId comes from the argument, not from the row; null is returned when the
            // procedure yields no rows.
            model.iJobId = iJobId;
            if (ds.Tables[0].Rows.Count > 0)
            {

                model.vcCommpanyN = ds.Tables[0].Rows[0]["vcCommpanyN"].ToString();
                // Dates are parsed from their ToString text only when non-empty, so a NULL keeps
                // the model default; ToString and Parse both use the current culture, so the round
                // trip stays consistent.
                if (ds.Tables[0].Rows[0]["dateJobTimeS"].ToString() != "")
                {
                    model.dateJobTimeS = DateTime.Parse(ds.Tables[0].Rows[0]["dateJobTimeS"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dateJobTimeE"].ToString() != "")
                {
                    model.dateJobTimeE = DateTime.Parse(ds.Tables[0].Rows[0]["dateJobTimeE"].ToString());
                }
                model.vcJobZW = ds.Tables[0].Rows[0]["vcJobZW"].ToString();
                model.vcCityId = ds.Tables[0].Rows[0]["vcCityId"].ToString();
                model.textJobZZ = ds.Tables[0].Rows[0]["textJobZZ"].ToString();
                // iJLId is parsed the same way, while the string columns simply become empty
                // strings when NULL.
                if (ds.Tables[0].Rows[0]["iJLId"].ToString() != "")
                {
                    model.iJLId = int.Parse(ds.Tables[0].Rows[0]["iJLId"].ToString());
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
                    new SqlParameter("@tn",System.Data.SqlDbType.VarChar,1000),
                    new SqlParameter("@tw",System.Data.SqlDbType.VarChar,1000),
            };
            arr[0].Value = " perJobJY ";
            arr[1].Value = w;
            // plist is the shared pReturnDSTn, so unlike GetModel this takes a where text in w and
            // returns a DataSet.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), perJobJY.plist, arr, "ds");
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
            arr[0].Value = "perJobJY";
            // Paged by iJobId with "*" for @fldCow and an empty @GroupStr; siOrderType, a short,
            // goes into the Bit parameter.
            arr[1].Value = "iJobId";
            arr[2].Value = "*";
            arr[3].Value = "";
            arr[4].Value = PageSize;
            arr[5].Value = PageIndex;
            arr[6].Value = siOrderType;
            arr[7].Value = strWhere;
            // The connection comes from SQLHelper.GetConnection with the same key, unlike the
            // other methods in this class.
            return DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), perJobJY.pPageList, arr, "ds");

        }
        #endregion  BasicMethod
    }
}

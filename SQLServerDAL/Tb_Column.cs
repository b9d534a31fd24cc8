/*
 * Maps the column tree onto SQL Server stored procedures. Each method fills a SqlParameter array
 * and runs a procedure through DbHelperSQL on the connection picked by dataname. It then turns the
 * procedure's int return code, output parameter or result set into a message string or DataSet.
 * Insert, update and delete call dedicated sp_Column_* procedures and map their return codes to
 * messages. Reads call generic procedures that take a field, a table name and a condition string.
 * No state is kept between calls beyond the constants.
 */
namespace SQLServerDAL
{
    using IDAL;
    using System.Data;
    using DBUtility;//Please add references
    using System.Data.SqlClient;
    /// <summary>
    /// Tb_Column
    /// </summary>
    public class Tb_Column : IDAL.ITb_Column
    {
        #region  Method
        /// <summary>
        /// Stored procedure names; pGetModel and preturnid are the ones the read methods below
        /// call.
        /// </summary>
        private const string pexists = "pExists";
        private const string pdel = "pDeleteIdT";
        private const string pinsert = "comJlFav_ADD";
        private const string plist = "pReturnDSTn";
        private const string pGetModel = "pReturnDSTn";
        private const string pupdate = "comJlFav_Update";

        private const string pPageList = "pGetRecordByPage";
        private const string pListCount = "pReturnRCount";

        private const string preturnid = "pReturnTnTTw";
        /// <summary>
        /// Key passed to DbHelperSQL.GetConnection in every method, so all calls go to the same
        /// connection target.
        /// </summary>
        private const string dataname = "1";

        #region 添加栏目
        /// <summary>
        /// Sends parent id, name and intro to sp_Column_Insert. A return value of 0 gives the error
        /// message and any other value the success message, unlike update and delete, where 0 means
        /// success.
        /// </summary>
        public string AddtClass(Model.Tb_Column mymodeltb)
        {
            int rowsAffected;
            SqlParameter[] tparameter ={ 
                                            new SqlParameter("@Parent_Id",SqlDbType.Int), 
                                            new SqlParameter("@Column_Name",SqlDbType.NVarChar,50),
                                            new SqlParameter("@Column_Intro",SqlDbType.NVarChar,50) 
                                        };
            tparameter[0].Value = mymodeltb.Parent_ID;
            tparameter[1].Value = mymodeltb.Column_Name;
            tparameter[2].Value = mymodeltb.Column_Intro;
            int result = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), "sp_Column_Insert", tparameter, out rowsAffected);
            if (result == 0) {
                return "发生意外，请稍后再试！";
            }
            else
            {
                return "操作成功！";
            }
        }
   
        #endregion

        #region 返回tb_column表中数据
        /// <summary>
        /// Reads tb_column through pGetModel, sending the table name and tw as plain strings. tw is
        /// forwarded unchanged, so the caller writes the whole condition text, up to 1000
        /// characters.
        /// </summary>
        public DataSet returnDStclass(string tw)
        {
            SqlParameter[] iparameter ={ 
                                           new SqlParameter("@tn",SqlDbType.VarChar,1000), //表名
                                           new SqlParameter("@tw",SqlDbType.VarChar,1000) //条件
                                       };
            iparameter[0].Value = " tb_column ";
            iparameter[1].Value = tw;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, iparameter, "ds");
        }
        #endregion

        #region 修改栏目
        /// <summary>
        /// Runs sp_Column_Update and maps its return code: 0 gives the success message, 8 the
        /// parent-not-found message, any other value the generic error message.
        /// </summary>
        public string updateUpro(Model.Tb_Column mymodeltb)
        {
            int rowsAffected;
            SqlParameter[] tparameter ={ 
                                           new SqlParameter("@Column_id",SqlDbType.Int), //字段
                                           new SqlParameter("@Column_Name",SqlDbType.NVarChar,50),//名称
                                           new SqlParameter("@Parent_Id",SqlDbType.NVarChar,50),//父节点
                                           new SqlParameter("@Column_Intro",SqlDbType.NVarChar,50) //说明
                                        };
            tparameter[0].Value = mymodeltb.Column_ID;
            tparameter[1].Value = mymodeltb.Column_Name;
            tparameter[2].Value = mymodeltb.Parent_ID;
            tparameter[3].Value = mymodeltb.Column_Intro;
            int Result = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), "sp_Column_Update", tparameter, out rowsAffected);
            if(Result==0)
            {
                return "操作成功！";
            }
            else
            {
                if (Result == 8)
                {
                    return "没有找到您要操作的父节点！";
                }
                else 
                {
                    return "发生意外，请稍后再试！";
                }
            }
        }              
        #endregion

        #region 删除栏目

        /// <summary>
        /// Runs sp_Column_Delete and maps its return code: 0 gives the success message, 1 the
        /// message that the node still has children, any other value the generic error.
        /// </summary>
        public string delTclass(string id)
        {
            int rowsAffected;
            SqlParameter[] tparameter ={ 
                                           new SqlParameter("@Column_id",SqlDbType.Int) //字段
                                        };
            // The string id is assigned to an Int parameter, so it is converted only when the
            // command runs.
            tparameter[0].Value = id;
            int Result = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), "sp_Column_Delete", tparameter, out rowsAffected);
            if(Result==0)
            {
                return "操作成功！";
            }
            else
            {
                if (Result == 1)
                {
                    return "该节点下有子节点，请先删除或转移子节点后再操作！";
                }
                else 
                {
                    return "发生意外，请稍后再试！";
                }
            }
        }

        #endregion

        #region 查看该ID是否存在子节点

        public string checkIDclass(string Column_id)
        {
            int rowsAffected;
            SqlParameter[] iparameter ={ 
                                          new SqlParameter("@td",SqlDbType.VarChar,50), //字段
                                          new SqlParameter("@tn",SqlDbType.VarChar,50), //表名
                                          new SqlParameter("@tw",SqlDbType.VarChar,2000),//条件
                                          new SqlParameter("@cn",SqlDbType.VarChar,500) //输出参数
                                      };
            int columnId;
            // A failed parse leaves columnId at 0. For example, "abc" builds " where Column_id=0"
            // and "12" builds " where Column_id=12". Because only the int is concatenated, the
            // condition is always a numeric equality.
            int.TryParse(Column_id, out columnId);
            iparameter[0].Value = "Column_Path";
            iparameter[1].Value = " tb_column ";
            iparameter[2].Value = " where Column_id=" + columnId;
            // Marking @cn as Output makes the procedure's value come back in iparameter[3].Value
            // after the call. If that value is DBNull, ToString returns an empty string.
            iparameter[3].Direction = ParameterDirection.Output;
            int result = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), preturnid, iparameter, out rowsAffected);
            return iparameter[3].Value.ToString();        
        }  
        #endregion

        #region 获取该ID的栏目名称
        /// <summary>
        /// Same lookup as checkIDclass, but it reads Column_Name, so it returns the column's
        /// display name for the parsed id.
        /// </summary>
        public string checkIDName(string Column_id)
        {
            int rowsAffected;
            SqlParameter[] iparameter ={ 
                                          new SqlParameter("@td",SqlDbType.VarChar,50), //字段
                                          new SqlParameter("@tn",SqlDbType.VarChar,50), //表名
                                          new SqlParameter("@tw",SqlDbType.VarChar,2000),//条件
                                          new SqlParameter("@cn",SqlDbType.VarChar,500) //输出参数
                                      };
            int columnId;
            int.TryParse(Column_id, out columnId);
            iparameter[0].Value = "Column_Name";
            iparameter[1].Value = " tb_column ";
            iparameter[2].Value = " where Column_id=" + columnId;
            iparameter[3].Direction = ParameterDirection.Output;
            int result = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), preturnid, iparameter, out rowsAffected);
            return iparameter[3].Value.ToString();        
        }
        #endregion 
        #endregion  BasicMethod
    }
}

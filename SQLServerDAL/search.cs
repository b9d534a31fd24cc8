/*
 * Runs two search stored procedures, one over person records and one over posts, and returns each
 * result as a DataSet. Each method copies the fields of its model object into a fixed array of
 * typed SqlParameter objects, one by one. It then passes the array, the procedure name and a
 * connection picked by the dataname key to DbHelperSQL.RunProcedure. The two methods share only
 * the constants and keep no state between calls.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.SqlTypes;
using DBUtility;

namespace SQLServerDAL
{
    /// <summary>
    /// 人才搜索
    /// </summary>
    public class search
    {

        /// <summary>
        /// Name of the stored procedure that GetPerList calls.
        /// </summary>
        private const string plist = "pSearchDSper";
        /// <summary>
        /// Name of the stored procedure that GetPostList calls.
        /// </summary>
        private const string plistPost = "pSearchDSpost";
        /// <summary>
        /// Key handed to DbHelperSQL.GetConnection, so both searches use the same connection.
        /// </summary>
        private const string dataname = "1";


        /// <summary>
        /// 人才库搜索
        /// </summary>
        public DataSet GetPerList(Model.searchper myser)
        {
            // The parameters are filled by index below, so the order here must match those
            // assignments. Reordering or inserting an entry shifts every later value onto the
            // wrong parameter. For string values longer than the declared size, such as over 20
            // characters for @keyvalues, SqlClient sends only the first 20.
            SqlParameter[] parameters =
					{
						new SqlParameter("@jlupdate", SqlDbType.VarChar, 50),
                        new SqlParameter("@jlzw", SqlDbType.VarChar, 100),
                        new SqlParameter("@xl", SqlDbType.VarChar, 50),
                        new SqlParameter("@checkGXL", SqlDbType.Bit),
                        new SqlParameter("@jlarea", SqlDbType.VarChar, 100),
                        new SqlParameter("@keyvalues", SqlDbType.VarChar, 20),
                        new SqlParameter("@workjy", SqlDbType.VarChar, 50),
                        new SqlParameter("@checkMoreJy", SqlDbType.Bit),
                        new SqlParameter("@peryear1", SqlDbType.VarChar, 50),
                        new SqlParameter("@peryear2", SqlDbType.VarChar, 50),
                        new SqlParameter("@yynl", SqlDbType.VarChar, 20),
                        new SqlParameter("@zwcd", SqlDbType.VarChar, 20),
                        new SqlParameter("@vcPostXZ", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostSalary", SqlDbType.VarChar, 20)
                    };
            // A model field left as C# null is sent as an unsupplied parameter, not as SQL NULL,
            // so the procedure's default or its error applies.
            parameters[0].Value = myser.jlupdate;
            parameters[1].Value = myser.jlzw;
            parameters[2].Value = myser.xl;
            parameters[3].Value = myser.checkGXL;
            parameters[4].Value = myser.jlarea;
            parameters[5].Value = myser.keyvalues;
            parameters[6].Value = myser.workjy;
            parameters[7].Value = myser.checkMoreJy;
            // The model's peryear field feeds @peryear1 and peryear2 feeds @peryear2.
            parameters[8].Value = myser.peryear;
            parameters[9].Value = myser.peryear2;
            parameters[10].Value = myser.yynl;
            parameters[11].Value = myser.zwcd;
            parameters[12].Value = myser.vcPostXZ;
            parameters[13].Value = myser.vcPostSalary;
            
            // The result of RunProcedure is returned unchanged, with "ds" given as the table name.
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), plist, parameters, "ds");


        }
        /// <summary>
        /// 职位搜索
        /// </summary>
        public DataSet GetPostList(Model.searchpost myser)
        {
            // Built the same way as GetPerList, with the same rule that position decides which
            // value each parameter receives. @vcRoles is the widest of these, at 200 characters.
            SqlParameter[] parameters =
					{
						new SqlParameter("@vcPostClass", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostHYClass", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostAddress", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostKey", SqlDbType.VarChar, 100),
                        new SqlParameter("@vcPostTime", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcComGM", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostSalary", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostXZ", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcPostWorkHis", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcXLId", SqlDbType.VarChar, 50),
                        new SqlParameter("@vcRoles", SqlDbType.VarChar, 200)
                    };
            // These indexes follow the array order above, from @vcPostClass at 0 to @vcRoles at
            // 10.
            parameters[0].Value = myser.vcPostClass;
            parameters[1].Value = myser.vcPostHYClass;
            parameters[2].Value = myser.vcPostAddress;
            parameters[3].Value = myser.vcPostKey;
            parameters[4].Value = myser.vcPostTime;
            parameters[5].Value = myser.vcComGM;
            parameters[6].Value = myser.vcPostSalary;
            parameters[7].Value = myser.vcPostXZ;
            parameters[8].Value = myser.vcPostWorkHis;
            parameters[9].Value = myser.vcXLId;
            parameters[10].Value = myser.vcRoles;

            // Same call as the person search, except that it names the plistPost procedure.
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), plistPost, parameters, "ds");


        }
    }
}

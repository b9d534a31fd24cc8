/*
 * Counts for the admin statistics pages. Each count picks a table name and a where-clause text and
 * hands both to one counting stored procedure, using the connection for the key in dataname.
 * Day-based counts bound a date column between the start of the given date and 23:59:59 on it;
 * membership dates are first shifted by eight hours, card dates are not. Role counts look up a
 * role id by name inside the filter, and two DataSet methods run parameterless reporting
 * procedures.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
namespace SQLServerDAL
{
    public class analyzeData : IDAL.IanalyzeData
    {
        #region 变量
        const string pexists = "pExists";
        const string pdel = "pDeleteIdT";
        const string pinsert = "perPostFav_ADD";
        const string plist = "pReturnDSTn";
        const string pGetModel = "pReturnDSTn";
        const string pupdate = "perPostFav_Update";
        const string pPageList = "pGetRecordByPage";
        const string pListCount = "pReturnRCount";
        /// <summary>
        /// Connection key passed to DbHelperSQL.GetConnection on each call.
        /// </summary>
        const string dataname = "1";
        #endregion
        
         //查询某天新增用户数
        public int getRegUCurDate(DateTime dt)
        {
            string tn = " aspnet_Membership ";
            // Rows whose CreateDate plus eight hours falls between midnight and 23:59:59 of dt's
            // day are counted, so times later than 23:59:59 fall outside. The date text follows
            // the current culture's short date format.
            string sql = " where DATEADD(Hour,8,CreateDate)>='" + dt.ToShortDateString() + "' and DATEADD(Hour,8,CreateDate)<='" + dt.ToShortDateString() + " 23:59:59'";
          
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = tn;
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        /// <summary>
        /// 查询今天某个时段有几个登录用户
        /// </summary>
        /// <returns></returns>
         public int getLoginUCurDate(string tm)
        {
            string tn = " aspnet_Membership ";
            int hour;
            // A non-numeric tm parses to 0, so the filter asks for logins in the first hour of the
            // day; "14" asks for logins from 14:00 to 14:59.
            int.TryParse(tm, out hour);
            // The day bounds use today's date from the web server's clock. The substring takes the
            // first two characters of the converted time text, which are the hour, and compares
            // them with the parsed number.
            string sql = " where dateadd(Hour,8,LastLoginDate)>='" + DateTime.Now.ToShortDateString() + "' and dateadd(Hour,8,LastLoginDate)<='" + DateTime.Now.ToShortDateString() + " 23:59:59' and substring(convert(char(10),dateadd(Hour,8,LastLoginDate),024),1,2)=" + hour;
          
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = tn;
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        /// <summary>
        /// 某天的登录用户数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int getLoginUDate(DateTime dt)
        {
            string tn = " aspnet_Membership ";
            // Same day window as getRegUCurDate, applied to LastLoginDate, so each user is counted
            // only by the latest login stored on their row.
            string sql = " where DATEADD(Hour,8,LastLoginDate)>='" + dt.ToShortDateString() + "' and DATEADD(Hour,8,LastLoginDate)<='" + dt.ToShortDateString() + " 23:59:59'"; 
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = tn;
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }

         /// <summary>
        /// 针对几号统计企业通过认证数
        /// </summary>
        /// <returns></returns>
         public int getMemCom(DateTime dt)
        {
            // Counts cardNo rows whose dateCardPeriod falls on dt's day, with no eight-hour shift,
            // unlike the membership counts.
            string tn = " cardNo ";
            string sql = " where dateCardPeriod>='" + dt.ToShortDateString() + "' and dateCardPeriod<='" + dt.ToShortDateString() + " 23:59:59'";
          
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = tn;
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        /// <summary>
        /// 某天有几人提交过认证卡。
        /// </summary>
        /// <returns></returns>
         public int getCardPried(DateTime dt)
        {
            // Reads fzUserCard by dateCarddate over the same unshifted day window.
            string tn = " fzUserCard ";
            string sql = " where dateCarddate>='" + dt.ToShortDateString() + "' and dateCarddate<='" + dt.ToShortDateString() + " 23:59:59'";
            
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = tn;
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
         /// <summary>
         ///  查询已验证和未验证会员
         /// </summary>
         public int getCardYesToNo(bool b)
        {
            string sql = "";
            // True counts cardNo rows that have a dateCardPeriod, false counts those without one;
            // both clauses are fixed text, so no input reaches the filter.
            if (b)
            {
                sql = " where dateCardPeriod is not null"; 
            }
            else
            {
                sql = " where dateCardPeriod is null";             
            }
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = " cardNo ";
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }


        /// <summary>
        /// 单位会员和个人会员总数
        /// </summary>
        /// <returns></returns>
        public int getNOmemcomcount(bool b)
        {
            string sql = "";
            if (b)
            {
                // Each branch matches RoleId against the id selected by a fixed role name. The
                // subquery must yield at most one row or the comparison fails; a missing role name
                // gives a count of 0.
                sql = " where  RoleId =( select RoleId from aspnet_Roles where RoleName='企业会员')";
            }
            else
            {
                sql = " where  RoleId =( select RoleId from aspnet_Roles where RoleName='个人' ) ";
            }
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            // Counts role-membership rows, so a user holding both roles is counted once for each
            // role.
            parameters[0].Value = " aspnet_UsersInRoles ";
            parameters[1].Value = sql;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        public int getNOmemcomcount()
        {
            int rowsAffected;
            SqlParameter[] parameters = 
			{
                    new SqlParameter("@tn", SqlDbType.VarChar, 30),
					new SqlParameter("@tw", SqlDbType.VarChar, 3900)
            };
            parameters[0].Value = " aspnet_Users ";
            // An empty where text counts every row of aspnet_Users; the BLL subtracts the role
            // counts from this total.
            parameters[1].Value = "";
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
       /// <summary>
       /// 求得个简历各自数量
       /// </summary>
       public DataSet getPerAddJlcount()
        {
            // The procedure takes no parameters, so an empty array is passed; its result comes
            // back as a DataSet under the name "ds".
            SqlParameter[] parameters=new SqlParameter[]{};
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), "pReturnperjlalany", parameters, "ds");
        }

        public DataSet getComAddPostCount()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            // Same pattern as getPerAddJlcount, with a different reporting procedure.
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), "pReturnpostjlalany", parameters, "ds");
        }

        public int getPerToPost()
        {
            return 0;
        }
        public int getPerToPostTime()
        {
            return 0;
        }
        public int getComToJl()
        { return 0; }
        public int getComToJltime()
        {
            return 0;
        }


    }
}

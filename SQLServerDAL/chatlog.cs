/*
 * Implements Ichatlog for chat rows that link a comuserid to a peruserid, building SqlParameter
 * arrays and running stored procedures through DbHelperSQL on the connection chosen by dataname.
 * Existence checks, single-row fetches, counts, deletes and lists go through generic procedures
 * that receive the table name and a WHERE text assembled here from ints and Guids. Insert and the
 * two update variants use chatlog-specific procedures. Exists overloads read a text result from
 * the @cn output parameter and treat only 1 as found, while GetModel overloads map the first
 * returned row or return null. No state is kept between calls.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using IDAL;
using DBUtility;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:chatlog
	/// </summary>
	public class chatlog:Ichatlog
	{
        private const string pexists = "pExists";
        private const string preturnid = "pReturnTnTTw";
        private const string pdel = "pDeleteIdT";
        private const string pinsert = "chatlog_ADD";
        private const string plist = "pReturnDSTn";
        /// <summary>
        /// Same procedure as plist, so GetModel is a list query whose first row is mapped into a
        /// model.
        /// </summary>
        private const string pGetModel = "pReturnDSTn";

        private const string pupdate = "chatlog_Update";
        private const string pupdate2 = "chatlog_Update2";
        private const string pupdatet = "pUpdateTnTd";
        private const string pPageList = "pGetRecordByPage";
        private const string pListCount = "pReturnRCount";

        /// <summary>
        /// Connection key passed to GetConnection by every method in this class.
        /// </summary>
        private const string dataname = "1";

		public chatlog()
		{}
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int intchatlog)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,50),
					                        new SqlParameter("@tw", SqlDbType.VarChar,2000),
                                            new SqlParameter("@cn", SqlDbType.VarChar,500)};
            parameters[0].Value = " chatlog ";
            // The int id is appended straight into the WHERE text, e.g. 42 gives " where
            // intchatlog=42".
            parameters[1].Value = " where intchatlog=" + intchatlog;
            parameters[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, parameters, out rowsAffected);

            // @cn is VarChar, so its text is converted: "1" gives 1 and true, "0" or "2" give
            // false; DBNull makes Convert.ToInt16 throw InvalidCastException and non-numeric text
            // throws FormatException.
            int result = Convert.ToInt16(parameters[2].Value);
            if (result == 1)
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
        public bool Exists(int intchatlog, Guid userid)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,50),
					                        new SqlParameter("@tw", SqlDbType.VarChar,2000),
                                            new SqlParameter("@cn", SqlDbType.VarChar,500)};
            parameters[0].Value = " chatlog ";
            // Also requires the row to belong to the given comuserid; the Guid is written in its
            // default hyphenated 36-character form inside quotes.
            parameters[1].Value = " where intchatlog=" + intchatlog + " and comuserid='"+userid.ToString()+"'";
            parameters[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, parameters, out rowsAffected);

            int result = Convert.ToInt16(parameters[2].Value);
            if (result == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Checks whether any chat row links the two users; argument order matters, because userid
        /// is matched against comuserid and tuserid against peruserid, so swapping them tests the
        /// reverse pair.
        /// </summary>
        public bool Exists(Guid userid,Guid tuserid)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,50),
					                        new SqlParameter("@tw", SqlDbType.VarChar,2000),
                                            new SqlParameter("@cn", SqlDbType.VarChar,500)};
            parameters[0].Value = " chatlog ";
            parameters[1].Value = " where peruserid='"+tuserid.ToString()+"' and comuserid='" + userid.ToString() + "'";
            parameters[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, parameters, out rowsAffected);

            int result = Convert.ToInt16(parameters[2].Value);
            if (result == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #region 记录条数
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetListCount(string strWhere)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,30),
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)};
            parameters[0].Value = "chatlog";
            // strWhere goes to the generic count procedure unchanged, in an NVarChar parameter of
            // up to 3900 characters.
            parameters[1].Value = strWhere;
                        
            // The total is the integer RunProcedure returns, not rowsAffected.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
        }
        #endregion
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.chatlog model)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {
					                        new SqlParameter("@intchatlog", SqlDbType.Int,4),
					                        new SqlParameter("@comuserid", SqlDbType.UniqueIdentifier,16),
					                        new SqlParameter("@peruserid", SqlDbType.UniqueIdentifier,16),
					                        new SqlParameter("@chatcontent", SqlDbType.Text)};
            // The new intchatlog comes back through this output parameter; addlogtime is not among
            // the values sent on insert.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.comuserid;
            parameters[2].Value = model.peruserid;
            parameters[3].Value = model.chatcontent;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
            // The (int) unboxing throws InvalidCastException if chatlog_ADD leaves the output as
            // DBNull.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.chatlog model)
        {
            int rowsAffected = 0;
            // No intchatlog is passed: chatlog_Update receives only the two user ids, the content
            // and the time, so which rows change depends on how that procedure matches them.
            SqlParameter[] parameters = {
                                            new SqlParameter("@comuserid", SqlDbType.UniqueIdentifier,16),
					                        new SqlParameter("@peruserid", SqlDbType.UniqueIdentifier,16),
					                        new SqlParameter("@chatcontent", SqlDbType.Text),
					                        new SqlParameter("@addlogtime", SqlDbType.DateTime)};
            parameters[0].Value = model.comuserid;
            parameters[1].Value = model.peruserid;
            parameters[2].Value = model.chatcontent;
            parameters[3].Value = model.addlogtime;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, parameters, out rowsAffected);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update2(Model.chatlog model)
        {
            int rowsAffected = 0;
            // Sends exactly the same four values as Update, but to chatlog_Update2, so any
            // difference between the two methods lies in the procedures themselves.
            SqlParameter[] parameters = {
                                            new SqlParameter("@comuserid", SqlDbType.UniqueIdentifier,16),
					                        new SqlParameter("@peruserid", SqlDbType.UniqueIdentifier,16),
					                        new SqlParameter("@chatcontent", SqlDbType.Text),
					                        new SqlParameter("@addlogtime", SqlDbType.DateTime)};
            parameters[0].Value = model.comuserid;
            parameters[1].Value = model.peruserid;
            parameters[2].Value = model.chatcontent;
            parameters[3].Value = model.addlogtime;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate2, parameters, out rowsAffected);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int intchatlog)
        {

            int rowsAffected = 0;
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,50),
					                        new SqlParameter("@td", SqlDbType.VarChar,10),
					                        new SqlParameter("@id", SqlDbType.VarChar,10)};
            // Generic delete with table, id column and id; the int id travels as text in a
            // VarChar(10) parameter.
            parameters[0].Value = "chatlog";
            parameters[1].Value = "intchatlog";
            parameters[2].Value = intchatlog;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, parameters, out rowsAffected);

        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.chatlog GetModel(int intchatlog)
        {
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,50),
					                        new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = "chatlog";
            // The WHERE text selects the row through the generic list procedure, and only the
            // first result row is used.
            parameters[1].Value = " where intchatlog=" + intchatlog;

            Model.chatlog model = new Model.chatlog();
            DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");
            model.intchatlog = intchatlog;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Guid columns are unboxed directly, so a DBNull in comuserid or peruserid throws
                // InvalidCastException, whereas addlogtime is parsed only when its text is
                // non-empty.
                model.comuserid = (System.Guid)ds.Tables[0].Rows[0]["comuserid"];
                model.peruserid = (System.Guid)ds.Tables[0].Rows[0]["peruserid"];
                model.chatcontent = ds.Tables[0].Rows[0]["chatcontent"].ToString();
                if (ds.Tables[0].Rows[0]["addlogtime"].ToString() != "")
                {
                    model.addlogtime = DateTime.Parse(ds.Tables[0].Rows[0]["addlogtime"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches the chat row for a pair of users; if several rows match, only the first row the
        /// procedure returns is used.
        /// </summary>
        public Model.chatlog GetModel(Guid comuserid,Guid peruserid)
        {
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,50),
					                        new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = "chatlog";
            // Guids are concatenated through ToString, which puts their hyphenated form inside the
            // quotes.
            parameters[1].Value = " where comuserid='" + comuserid + "' and peruserid='"+peruserid+"'";

            Model.chatlog model = new Model.chatlog();
            DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");
            // Both user ids are copied from the arguments rather than read back from the row.
            model.comuserid = comuserid;
            model.peruserid = peruserid;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Convert.ToInt32 throws InvalidCastException if intchatlog is DBNull.
                model.intchatlog = Convert.ToInt32(ds.Tables[0].Rows[0]["intchatlog"]);
                model.chatcontent = ds.Tables[0].Rows[0]["chatcontent"].ToString();
                if (ds.Tables[0].Rows[0]["addlogtime"].ToString() != "")
                {
                    model.addlogtime = DateTime.Parse(ds.Tables[0].Rows[0]["addlogtime"].ToString());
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
            SqlParameter[] parameters = {
					                        new SqlParameter("@tn", SqlDbType.VarChar,1000),
					                        new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = " chatlog ";
            // w is the whole condition text, in the same " where ..." form that GetModel builds
            // for this procedure.
            parameters[1].Value = w;

            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), plist, parameters, "ds");
        }

        #endregion  BasicMethod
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
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000)
					};
            // Paging arguments: the table, the field name intchatlog, all columns, no grouping,
            // page size and index, order flag and condition.
            parameters[0].Value = "chatlog";
            parameters[1].Value = "intchatlog";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // siOrderType is bound as Bit, so only the difference between zero and non-zero
            // reaches the procedure.
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // The connection comes from SQLHelper.GetConnection while the procedure runs through
            // DbHelperSQL, both keyed by dataname.
            return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");


        }
	}
}

/*
 * Reads and writes the perjl table for the Iperjl contract. Each method fills a SqlParameter array
 * and hands it to DbHelperSQL.RunProcedure on the connection named by dataname. Most methods use
 * shared stored procedures that take the table name and a where text as plain strings, and get
 * back a count, a single value or a DataSet. Add and Update instead call the table's own
 * procedures, with one typed parameter per column. The class holds no state beyond its constant
 * procedure names, so calls can come in any order. Add yields the new iJLId that GetModel, Exists,
 * Update and Delete then take.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using IDAL;
using System.Data.SqlTypes;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:perjl
	/// </summary>
	public class perjl:Iperjl
	{
		#region info
		/// <summary>
		/// Each constant names the stored procedure a method runs. plist and pGetModel name the
		/// same procedure, so GetList(string) and GetModel differ only in the where text they send.
		/// </summary>
		private const string pexists="pExists";
		private const string pdel="pDeleteIdT";
		private const string pinsert="perjl_ADD";
		private const string plist="pReturnDSTn";
		private const string pGetModel="pReturnDSTn";
		private const string pupdate="perjl_Update";
        private const string pPageList = "pGetRecordByPage";
		private const string pListCount = "pReturnRCount";
		/// <summary>
		/// Connection key passed to DbHelperSQL.GetConnection on every call in this class.
		/// </summary>
		private const string dataname="1";
		private const string preturnid="pReturnTnTTw";
		private const string pupdatet="pUpdateTnTd";		
		#endregion

		public perjl()
		{}
		#region BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int iJLId)
		{
			int rowsAffected;
			// The generic existence procedure receives the table name and a full where clause that
			// carries its own "where" keyword, and it writes its answer into the output @cn.
			SqlParameter[] parameters = {
                    new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			parameters[0].Value = " perjl ";
			// iJLId is an int, so the condition text is plain digits; for 42 it becomes " where
			// iJLId=42".
			parameters[1].Value = " where iJLId="+iJLId;
			parameters[2].Direction = ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
			// @cn is a VarChar output, read back as text and converted. Only the value 1 yields
			// true, so 0 or any larger number returns false.
			int c=Convert.ToInt16(parameters[2].Value);
			if(c==1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Overload that also requires the record to belong to UserId, using the same procedure and
		/// the same output handling as the single-key check.
		/// </summary>
		public bool Exists(int iJLId,Guid UserId)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
                    new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)};
			parameters[0].Value = " perjl ";
			// The Guid is written in its default hyphenated form inside single quotes, so a row
			// must match both the id and the user.
			parameters[1].Value=" where iJLId="+iJLId+" and UserId='"+UserId+"'";
			parameters[2].Direction = ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
			int c=Convert.ToInt16(parameters[2].Value);
			if(c==1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Runs the generic single-column update procedure on perjl with a where text chosen by the
		/// caller.
		/// </summary>
		public void addJLclickCount(string strwhere)
		{
			int rowsAffected;
			// Parameters of the generic single-column update: the column (@td), the new-value text
			// (@tdw), the where text (@tw) and the table (@tn).
			SqlParameter[] parameters = {
					new SqlParameter("@td", SqlDbType.VarChar,50),
					new SqlParameter("@tdw", SqlDbType.VarChar,200),
					new SqlParameter("@tw", SqlDbType.VarChar,1000),
					new SqlParameter("@tn", SqlDbType.VarChar,50)
                                        };
			parameters[0].Value = " iclickcount ";
			// The new value is expression text referring to iclickcount plus 1, passed verbatim
			// with its single quotes. It is not a number, so changing the update means changing
			// this text.
			parameters[1].Value = " '+iclickcount+1+' ";
			// strwhere is passed unaltered, so callers supply the whole condition in the same form
			// as the " where ..." strings built in Exists.
			parameters[2].Value = strwhere;
			parameters[3].Value = " perjl ";
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pupdatet,parameters,out rowsAffected);
		}

		/// <summary>
		/// Reads a single iclickcount value through the generic single-value procedure, with the
		/// condition given by the caller.
		/// </summary>
		public int getJLclickCount(string strwhere)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
                    new SqlParameter("@td", SqlDbType.VarChar,50),
					new SqlParameter("@tn", SqlDbType.VarChar,50),				
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					                                       
					new SqlParameter("@cn", SqlDbType.VarChar,500)
                                        };
            // Column whose value the procedure returns through @cn.
            parameters[0].Value = "iclickcount";
			parameters[1].Value = " perjl ";
			parameters[2].Value =strwhere;		
			parameters[3].Direction = ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),preturnid,parameters,out rowsAffected);
			// The output comes back as text and is converted to int. When strwhere selects one
			// record, this is that record's current iclickcount.
			return Convert.ToInt32(parameters[3].Value);
		}

		/// <summary>
		/// 获取列表记录数
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>记录数</returns>
		public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] parameters ={
					 new SqlParameter("@tn", SqlDbType.VarChar ,30),
					 new SqlParameter("@tw", SqlDbType.NVarChar ,3900)                                       
			};
			// Unlike the other generic calls, the table name here has no padding spaces. The where
			// text is sent as NVarChar of up to 3900 characters.
			parameters[0].Value = "perjl";
			parameters[1].Value = strWhere;
					
			// The count is the int that RunProcedure returns for this call; the rowsAffected
			// output is not used.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, parameters, out rowsAffected);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.perjl model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@iJLId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcJLTitle", SqlDbType.VarChar,50),
					new SqlParameter("@textJLPJ", SqlDbType.Text),
					new SqlParameter("@vcHYId", SqlDbType.VarChar,50),
					new SqlParameter("@vcZYSId", SqlDbType.VarChar,50),
					new SqlParameter("@vcZWClassId", SqlDbType.VarChar,50),
					new SqlParameter("@iJLJobYear", SqlDbType.Int,4),
					new SqlParameter("@vcJLJobXZ", SqlDbType.VarChar,50),
					new SqlParameter("@vcJLJobHY", SqlDbType.VarChar,50),
					new SqlParameter("@vcJLJobZY", SqlDbType.VarChar,50),
					new SqlParameter("@vcCityId", SqlDbType.VarChar,50),
					new SqlParameter("@dateJLJobSTime", SqlDbType.SmallDateTime),
					new SqlParameter("@vcJLNowXST", SqlDbType.Char,10),
					new SqlParameter("@mJLNowXS", SqlDbType.Money,8),
					new SqlParameter("@vcJLHopeXST", SqlDbType.Char,10),
					new SqlParameter("@mJLHopeXS", SqlDbType.Money,8),
					new SqlParameter("@vcYY1", SqlDbType.VarChar,50),
					new SqlParameter("@vcyyClass1", SqlDbType.VarChar,50),
					new SqlParameter("@vcYY2", SqlDbType.VarChar,50),
					new SqlParameter("@vcyyClass2", SqlDbType.VarChar,50),
										
					new SqlParameter("@vcenclass", SqlDbType.VarChar,50),
					new SqlParameter("@vcenky", SqlDbType.VarChar,50)                                        
                                        };
			// iJLId is output only. The model's own iJLId is never sent, and the procedure writes
			// the new key into this parameter.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.vcJLTitle;
			parameters[3].Value = model.textJLPJ;
			parameters[4].Value = model.vcHYId;
			parameters[5].Value = model.vcZYSId;
			parameters[6].Value = model.vcZWClassId;
			parameters[7].Value = model.iJLJobYear;
			parameters[8].Value = model.vcJLJobXZ;
			parameters[9].Value = model.vcJLJobHY;
			parameters[10].Value = model.vcJLJobZY;
			parameters[11].Value = model.vcCityId;
			parameters[12].Value = model.dateJLJobSTime;
			parameters[13].Value = model.vcJLNowXST;
			parameters[14].Value = model.mJLNowXS;
			parameters[15].Value = model.vcJLHopeXST;
			parameters[16].Value = model.mJLHopeXS;
			parameters[17].Value = model.vcYY1;
			parameters[18].Value = model.vcyyClass1;
			parameters[19].Value = model.vcYY2;
			parameters[20].Value = model.vcyyClass2;			
			parameters[21].Value = model.vcenclass;
			parameters[22].Value = model.vcenky;
			
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pinsert,parameters,out rowsAffected);
			// The unboxing cast requires the output to hold an int, so the result is the key that
			// perjl_ADD assigned.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void  Update(Model.perjl model)
		{
			int rowsAffected;
			// Holds the same column parameters in the same order as Add, plus @dateJLupdate. Here
			// @iJLId is an input that selects the row, so the index positions below must stay in
			// step with this array.
			SqlParameter[] parameters = {
					new SqlParameter("@iJLId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcJLTitle", SqlDbType.VarChar,50),
					new SqlParameter("@textJLPJ", SqlDbType.Text),
					new SqlParameter("@vcHYId", SqlDbType.VarChar,50),
					new SqlParameter("@vcZYSId", SqlDbType.VarChar,50),
					new SqlParameter("@vcZWClassId", SqlDbType.VarChar,50),
					new SqlParameter("@iJLJobYear", SqlDbType.Int,4),
					new SqlParameter("@vcJLJobXZ", SqlDbType.VarChar,50),
					new SqlParameter("@vcJLJobHY", SqlDbType.VarChar,50),
					new SqlParameter("@vcJLJobZY", SqlDbType.VarChar,50),
					new SqlParameter("@vcCityId", SqlDbType.VarChar,50),
					new SqlParameter("@dateJLJobSTime", SqlDbType.SmallDateTime),
					new SqlParameter("@vcJLNowXST", SqlDbType.Char,10),
					new SqlParameter("@mJLNowXS", SqlDbType.Money,8),
					new SqlParameter("@vcJLHopeXST", SqlDbType.Char,10),
					new SqlParameter("@mJLHopeXS", SqlDbType.Money,8),
					new SqlParameter("@vcYY1", SqlDbType.VarChar,50),
					new SqlParameter("@vcyyClass1", SqlDbType.VarChar,50),
					new SqlParameter("@vcYY2", SqlDbType.VarChar,50),
					new SqlParameter("@vcyyClass2", SqlDbType.VarChar,50),
					new SqlParameter("@vcenclass", SqlDbType.VarChar,50),
					new SqlParameter("@vcenky", SqlDbType.VarChar,50),
					new SqlParameter("@dateJLupdate", SqlDbType.SmallDateTime)                                        
                                        };
			parameters[0].Value = model.iJLId;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.vcJLTitle;
			parameters[3].Value = model.textJLPJ;
			parameters[4].Value = model.vcHYId;
			parameters[5].Value = model.vcZYSId;
			parameters[6].Value = model.vcZWClassId;
			parameters[7].Value = model.iJLJobYear;
			parameters[8].Value = model.vcJLJobXZ;
			parameters[9].Value = model.vcJLJobHY;
			parameters[10].Value = model.vcJLJobZY;
			parameters[11].Value = model.vcCityId;
			parameters[12].Value = model.dateJLJobSTime;
			parameters[13].Value = model.vcJLNowXST;
			parameters[14].Value = model.mJLNowXS;
			parameters[15].Value = model.vcJLHopeXST;
			parameters[16].Value = model.mJLHopeXS;
			parameters[17].Value = model.vcYY1;
			parameters[18].Value = model.vcyyClass1;
			parameters[19].Value = model.vcYY2;
			parameters[20].Value = model.vcyyClass2;			
			parameters[21].Value = model.vcenclass;
			parameters[22].Value = model.vcenky;
			// The update time comes from the model, so the caller must set it; nothing in this
			// method fills it in.
			parameters[23].Value = model.dateJLupdate;
			
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pupdate,parameters,out rowsAffected);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iJLId)
		{
			int rowsAffected;
			// The generic delete procedure takes the table name, the key column name and the key
			// value.
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
					
			parameters[0].Value = "perjl";
			parameters[1].Value = "iJLId";
			// The int key is sent as text in a VarChar(10) parameter.
			parameters[2].Value = iJLId;
					
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pdel,parameters,out rowsAffected);		
			
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.perjl GetModel(int iJLId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)							
										};
			parameters[0].Value = "perjl";
			parameters[1].Value = " where iJLId="+iJLId;
		
			// iJLId is copied from the argument before the row check. If no row is found, the
			// model is dropped.
			Model.perjl model=new Model.perjl();
			// Same procedure as GetList(string). Only the first row of the first table is read.
			DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			model.iJLId=iJLId;
			// When nothing matches, the method returns null rather than an empty model, so callers
			// must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// UserId is cast directly, with no empty check, unlike the parsed columns below.
				model.UserId=(Guid)ds.Tables[0].Rows[0]["UserId"];
				model.vcJLTitle=ds.Tables[0].Rows[0]["vcJLTitle"].ToString();
				model.textJLPJ=ds.Tables[0].Rows[0]["textJLPJ"].ToString();
				model.vcHYId=ds.Tables[0].Rows[0]["vcHYId"].ToString();
				model.vcZYSId=ds.Tables[0].Rows[0]["vcZYSId"].ToString();
				model.vcZWClassId=ds.Tables[0].Rows[0]["vcZWClassId"].ToString();
				// A database NULL becomes an empty string through ToString, so this test skips
				// parsing and leaves the model's default value. The same pattern guards the date
				// and money fields below.
				if(ds.Tables[0].Rows[0]["iJLJobYear"].ToString()!="")
				{
					model.iJLJobYear=int.Parse(ds.Tables[0].Rows[0]["iJLJobYear"].ToString());
				}
				model.vcJLJobXZ=ds.Tables[0].Rows[0]["vcJLJobXZ"].ToString();
				model.vcJLJobHY=ds.Tables[0].Rows[0]["vcJLJobHY"].ToString();
				model.vcJLJobZY=ds.Tables[0].Rows[0]["vcJLJobZY"].ToString();
				model.vcCityId=ds.Tables[0].Rows[0]["vcCityId"].ToString();
				if(ds.Tables[0].Rows[0]["dateJLJobSTime"].ToString()!="")
				{
					// Dates round-trip through text, using the current culture for both ToString
					// and Parse.
					model.dateJLJobSTime=DateTime.Parse(ds.Tables[0].Rows[0]["dateJLJobSTime"].ToString());
				}
				model.vcJLNowXST=ds.Tables[0].Rows[0]["vcJLNowXST"].ToString();
				if(ds.Tables[0].Rows[0]["mJLNowXS"].ToString()!="")
				{
					model.mJLNowXS=decimal.Parse(ds.Tables[0].Rows[0]["mJLNowXS"].ToString());
				}
				model.vcJLHopeXST=ds.Tables[0].Rows[0]["vcJLHopeXST"].ToString();
				if(ds.Tables[0].Rows[0]["mJLHopeXS"].ToString()!="")
				{
					model.mJLHopeXS=decimal.Parse(ds.Tables[0].Rows[0]["mJLHopeXS"].ToString());
				}
				if(ds.Tables[0].Rows[0]["dateJLAdd"].ToString()!="")
				{
					model.dateJLAdd=DateTime.Parse(ds.Tables[0].Rows[0]["dateJLAdd"].ToString());
				}
				model.vcYY1=ds.Tables[0].Rows[0]["vcYY1"].ToString();
				model.vcyyClass1=ds.Tables[0].Rows[0]["vcyyClass1"].ToString();
				model.vcYY2=ds.Tables[0].Rows[0]["vcYY2"].ToString();
				model.vcyyClass2=ds.Tables[0].Rows[0]["vcyyClass2"].ToString();
				
				
				model.vcenclass=ds.Tables[0].Rows[0]["vcenclass"].ToString();
				model.vcenky=ds.Tables[0].Rows[0]["vcenky"].ToString();
				// iclickcount is converted directly, without the empty check that guards the other
				// numeric columns.
				model.iclickcount=Convert.ToInt32(ds.Tables[0].Rows[0]["iclickcount"]);
				if(ds.Tables[0].Rows[0]["dateJLupdate"].ToString()!="")
				{
					model.dateJLupdate=DateTime.Parse(ds.Tables[0].Rows[0]["dateJLupdate"].ToString());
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
					new SqlParameter("@tw", SqlDbType.VarChar,1000)										
										};
			parameters[0].Value = " perjl ";
			// The order clause is appended to w, so w must be a where clause, or empty, with no
			// ordering of its own. For w=" where iJLId>10" the procedure receives " where iJLId>10
			// order by iJLId desc".
			parameters[1].Value = w+" order by iJLId desc";
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhere"></param>
        /// <param name="siOrderType">0为降序 1为升序</param>
        /// <returns></returns>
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
            // Paging procedure inputs: the table, the key column iJLId, "*" for all columns, and
            // an empty group text.
            parameters[0].Value = "perjl";
            parameters[1].Value = "iJLId";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // siOrderType goes into a Bit parameter; according to the summary, 0 means descending
            // and 1 ascending.
            parameters[6].Value = siOrderType;
            // strWhere is sent as given, up to the parameter's 1000 characters.
            parameters[7].Value = strWhere;
            // This call gets its connection from SQLHelper rather than DbHelperSQL, keyed by the
            // same dataname.
            return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
        }
		#endregion  BasicMethod
	}
}

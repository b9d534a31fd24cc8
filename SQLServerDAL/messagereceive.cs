/*
 * Stores and reads messagereceive rows, each linking a sender and a receiver Guid to a title, a
 * body, a send time and the bitWasteMessage and bitNew flags. Each method fills a SqlParameter
 * array and calls a stored procedure through DbHelperSQL on the connection chosen by dataname.
 * Generic procedures receive the table name and WHERE text, while insert and update use
 * messagereceive-specific procedures. Add sends only the sender, receiver, title and body, and
 * Update sends only the key and the two flags. clearwaste runs pclearwaste with no parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;//Please add references
using Model;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:messagereceive
	/// </summary>
	public class messagereceive:IDAL.Imessagereceive
	{
		
		private const string pexists="pExists";
		private const string pdel="pDeleteIdT";
		private const string pinsert="messagereceive_ADD";
		private const string plist="pReturnDSTn";
		/// <summary>
		/// plist and pGetModel name the same procedure; GetModel and the single-argument GetList
		/// both call it through pGetModel.
		/// </summary>
		private const string pGetModel="pReturnDSTn";
		private const string pupdate="messagereceive_Update";
		private const string pPageList="pGetRecordByPage";
		private const string pListCount="pReturnRCount";
        /// <summary>
        /// Key passed to every GetConnection call here, so all methods use the same connection.
        /// </summary>
        private const string dataname = "1";
		public messagereceive()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int imrid)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@tw",SqlDbType.VarChar,2000),
										new SqlParameter("@cn",SqlDbType.VarChar,500)};
			
			parameters[0].Value=" messagereceive ";
			// The WHERE clause is plain text with the id appended, so imrid 5 gives " where
			// imrid=5".
			parameters[1].Value=" where imrid="+imrid;
			parameters[2].Direction=ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters, out rowsAffected);
			// @cn is read back after the call, and only a value of exactly 1 makes Exists return
			// true.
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
		/// 根据条件返回记录总数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,30),
										new SqlParameter("@tw",SqlDbType.NVarChar,3900)};
			
			parameters[0].Value="messagereceive";
			parameters[1].Value=strWhere;
			
			// The count comes from the int that RunProcedure returns, with strWhere sent as
			// NVarChar of up to 3900 characters.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pListCount,parameters,out rowsAffected);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.messagereceive model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@imrid", SqlDbType.Int,4),
										new SqlParameter("@Suserid", SqlDbType.UniqueIdentifier,16),
										new SqlParameter("@Ruserid", SqlDbType.UniqueIdentifier,16),
										new SqlParameter("@vcSmessageTitle", SqlDbType.VarChar,50),
										new SqlParameter("@textSmessageC", SqlDbType.Text)};
			
			// @imrid is output only, and its value becomes the return value; dateSMtime,
			// bitWasteMessage and bitNew are not sent by Add.
			parameters[0].Direction = ParameterDirection.Output;
			
			parameters[1].Value=model.Suserid;
			parameters[2].Value=model.Ruserid;
			parameters[3].Value=model.vcSmessageTitle;
			// The body uses the Text type with no size given, while the title is a VarChar limited
			// to 50.
			parameters[4].Value=model.textSmessageC;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pinsert,parameters,out rowsAffected);
			return (int) parameters[0].Value;
			
		}



		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.messagereceive model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@imrid", SqlDbType.Int,4),
										new SqlParameter("@bitWasteMessage", SqlDbType.Bit,1),
										new SqlParameter("@bitNew", SqlDbType.Bit,1)};
			
			// Only the key and the two flags are sent, so title, body, users and time are never
			// changed by this method.
			parameters[0].Value=model.imrid;
			parameters[1].Value=model.bitWasteMessage;
			parameters[2].Value=model.bitNew;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pupdate,parameters, out rowsAffected);
			
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int imrid)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@td",SqlDbType.VarChar,10),
										new SqlParameter("@id",SqlDbType.VarChar,10)};
			
			// pDeleteIdT receives the table name, the key column imrid and the id as VarChar text,
			// for example "5".
			parameters[0].Value="messagereceive";
			parameters[1].Value="imrid";
			parameters[2].Value=imrid;
			
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pdel,parameters, out rowsAffected);
			
		}

        /// <summary>
        /// 删除被作废的消息
        /// </summary>
        public void clearwaste()
        {
            // pclearwaste takes no parameters, so an empty array is passed, and this RunProcedure
            // overload has no out count, so nothing is read back.
            SqlParameter[] parameters ={};


            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), "pclearwaste", parameters);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.messagereceive GetModel(int imrid)
		{
			SqlParameter[] parameters = {
										new SqlParameter("@tn",SqlDbType.VarChar,50),
										new SqlParameter("@tw",SqlDbType.VarChar,1000)
										};
			
			parameters[0].Value="messagereceive";
			parameters[1].Value=" where imrid="+imrid;
			
			Model.messagereceive model=new Model.messagereceive();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
            // imrid is taken from the argument, because the row's own imrid column is never read.
            model.imrid = imrid;
			if(ds.Tables[0].Rows.Count>0)
			{
				// The Guid casts have no empty check, so a null Suserid or Ruserid column makes
				// the cast throw, unlike the guarded date and flag columns below.
				model.Suserid=(Guid)ds.Tables[0].Rows[0]["Suserid"];
				model.Ruserid=(Guid)ds.Tables[0].Rows[0]["Ruserid"];
				model.vcSmessageTitle=ds.Tables[0].Rows[0]["vcSmessageTitle"].ToString();
				model.textSmessageC=ds.Tables[0].Rows[0]["textSmessageC"].ToString();
								// Empty text means a null column, so dateSMtime keeps its default;
								// otherwise it is parsed using the current culture.
								if(ds.Tables[0].Rows[0]["dateSMtime"].ToString()!="")
				{
					model.dateSMtime=DateTime.Parse(ds.Tables[0].Rows[0]["dateSMtime"].ToString());
				}
									if(ds.Tables[0].Rows[0]["bitWasteMessage"].ToString()!="")
					{
					// A flag is true when its text is "1" or "true" in any case; a Bit column read
					// into a DataSet prints as "True" and matches the second test. Any other
					// non-empty text sets false.
					if((ds.Tables[0].Rows[0]["bitWasteMessage"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitWasteMessage"].ToString().ToLower()=="true"))
					{
					model.bitWasteMessage=true;
					}
					else
					{
						model.bitWasteMessage=false;
					}
				}
									// bitNew is read the same way as bitWasteMessage, and a null
									// column leaves the model's default.
									if(ds.Tables[0].Rows[0]["bitNew"].ToString()!="")
					{
					if((ds.Tables[0].Rows[0]["bitNew"].ToString()=="1")||(ds.Tables[0].Rows[0]["bitNew"].ToString().ToLower()=="true"))
					{
					model.bitNew=true;
					}
					else
					{
						model.bitNew=false;
					}
				}
				
				return model;
			}
			else
			{
				// With no matching row the method returns null, not the model holding only imrid.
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
			
			parameters[0].Value=" messagereceive ";
			// w is the complete WHERE text, passed unchanged, so callers supply the "where"
			// keyword.
			parameters[1].Value=w;
			
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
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
			
			// pGetRecordByPage gets the table name, imrid as the key field, "*" for all columns,
			// an empty grouping string, the page size and index, siOrderType as a Bit, and the
			// filter.
			parameters[0].Value="messagereceive";
			parameters[1].Value="imrid";
			parameters[2].Value="*";
			parameters[3].Value="";
			parameters[4].Value=PageSize;
			parameters[5].Value=PageIndex;
			parameters[6].Value=siOrderType;
			parameters[7].Value=strWhere;
			
			// The connection here comes from SQLHelper.GetConnection with the same dataname,
			// unlike the DbHelperSQL.GetConnection calls elsewhere in the class.
			return DBUtility.DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname),pPageList,parameters,"ds");
		}

     
        #endregion

    }

}

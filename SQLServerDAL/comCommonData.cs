/*
 * Reads and writes comCommonData rows through stored procedures. Each method builds an
 * SqlParameter array, fills it by index and passes it to DbHelperSQL.RunProcedure. It then reads
 * back an output parameter, the helper's int result or a DataSet. Lookups go through UserId, while
 * Delete and paging key on iComCDID, so a caller deleting after GetModel takes iComCDID from the
 * returned model. The shared procedures receive the table name and a where text as plain string
 * parameters.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using System.Data.SqlClient;
using IDAL;
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:comCommonData
	/// </summary>
	public class comCommonData:IcomCommonData
	{
		#region  BasicMethod
		/// <summary>
		/// pexists, pdel, plist, pPageList and pListCount are shared procedures that take the table
		/// name as a parameter; pinsert and pupdate carry this table's own name.
		/// </summary>
		private const string pexists = "pExists";
		private const string pdel = "pDeleteIdT";
		private const string pinsert = "comCommonData_ADD";
		private const string plist = "pReturnDSTn";
		/// <summary>
		/// Same procedure as plist, so GetModel and GetList(string) differ only in the where text
		/// they send and in whether the rows come back as a model or as a DataSet.
		/// </summary>
		private const string pGetModel = "pReturnDSTn";
		private const string pupdate = "comCommonData_Update";
		private const string pPageList = "pGetRecordByPage";
		private const string pListCount = "pReturnRCount";
		/// <summary>
		/// Every method passes this one key to GetConnection; the paged GetList hands it to
		/// SQLHelper.GetConnection instead of DbHelperSQL.GetConnection.
		/// </summary>
		private const string dataname = "1";
		#endregion

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(Guid UserId)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn",SqlDbType.VarChar,500)};
				// The table name is padded with spaces and @tw starts with " where ", so the
				// procedure receives text fragments; for a Guid the clause is 15 + 36 + 1 = 52
				// characters, well under the 2000 of @tw.
				parameters[0].Value = " comCommonData ";
				parameters[1].Value =" where UserId='" + UserId.ToString() + "'";
				// @cn is only written by the procedure and is read back after RunProcedure
				// returns.
				parameters[2].Direction = ParameterDirection.Output ;
			DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
			// Convert.ToInt16 turns the output into a number: "1" gives true, while 0 or any other
			// number gives false, and a non-numeric string would throw FormatException.
			int result=System.Convert.ToInt16(parameters[2].Value);
			if(result==1)
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}


		/// <summary>
		/// 获得数据总行数
		/// </summary>
		public int GetListCount(string strWhere)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,30),
					new SqlParameter("@tw", SqlDbType.NVarChar,3900)};
				// Here the bare table name is sent and strWhere passes through unchanged into the
				// NVarChar(3900) @tw, so the caller supplies the whole condition text.
				parameters[0].Value = "comCommonData";
				parameters[1].Value =strWhere;
			// The count is the int that RunProcedure returns; the rowsAffected out value is not
			// used.
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pListCount,parameters,out rowsAffected);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Model.comCommonData model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@iComCDID", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcComName", SqlDbType.VarChar,50),
					new SqlParameter("@vcComNo", SqlDbType.VarChar,50),
					new SqlParameter("@vcComAddressArea", SqlDbType.VarChar,50),
					new SqlParameter("@vcCityId", SqlDbType.VarChar,50),
					new SqlParameter("@chComCode", SqlDbType.Char,10),
					new SqlParameter("@vcComTel", SqlDbType.VarChar,15),
					new SqlParameter("@vcComContactP", SqlDbType.VarChar,20),
					new SqlParameter("@vcComContactSex", SqlDbType.Char,5),
					new SqlParameter("@vcComContactPPost", SqlDbType.VarChar,20),
					new SqlParameter("@textComContent", SqlDbType.Text),
					new SqlParameter("@vcXZId", SqlDbType.VarChar,50),
					new SqlParameter("@vcComGM", SqlDbType.VarChar,20),
					new SqlParameter("@vcComUrl", SqlDbType.VarChar,100),
					new SqlParameter("@vcComFax", SqlDbType.VarChar,10),
					new SqlParameter("@vcHYId", SqlDbType.VarChar,50),
					new SqlParameter("@siComType", SqlDbType.SmallInt,2)};
				// @iComCDID is output only: nothing from the model is sent for it, and the value
				// the procedure puts in it is what Add returns.
				parameters[0].Direction = ParameterDirection.Output ;
				// Values are tied to parameters by array index, so adding or reordering a
				// parameter above means shifting every later index; Update repeats this list one
				// position lower because it has no @iComCDID.
				parameters[1].Value = model.UserId;
				parameters[2].Value = model.vcComName;
				parameters[3].Value = model.vcComNo;
				parameters[4].Value = model.vcComAddressArea;
				parameters[5].Value = model.vcCityId;
				parameters[6].Value = model.chComCode;
				parameters[7].Value = model.vcComTel;
				parameters[8].Value = model.vcComContactP;
				parameters[9].Value = model.vcComContactSex;
				parameters[10].Value = model.vcComContactPPost;
				parameters[11].Value = model.textComContent;
				parameters[12].Value = model.vcXZId;
				parameters[13].Value = model.vcComGM;
				parameters[14].Value = model.vcComUrl;
				parameters[15].Value = model.vcComFax;
				parameters[16].Value = model.vcHYId;
				parameters[17].Value = model.siComType;
				DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pinsert,parameters,out rowsAffected);
				// The unboxing cast needs the procedure to set @iComCDID to an int; a DBNull
				// output makes it throw InvalidCastException.
				return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.comCommonData model)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcComName", SqlDbType.VarChar,50),
					new SqlParameter("@vcComNo", SqlDbType.VarChar,50),
					new SqlParameter("@vcComAddressArea", SqlDbType.VarChar,50),
					new SqlParameter("@vcCityId", SqlDbType.VarChar,50),
					new SqlParameter("@chComCode", SqlDbType.Char,10),
					new SqlParameter("@vcComTel", SqlDbType.VarChar,15),
					new SqlParameter("@vcComContactP", SqlDbType.VarChar,20),
					new SqlParameter("@vcComContactSex", SqlDbType.Char,5),
					new SqlParameter("@vcComContactPPost", SqlDbType.VarChar,20),
					new SqlParameter("@textComContent", SqlDbType.Text),
					new SqlParameter("@vcXZId", SqlDbType.VarChar,50),
					new SqlParameter("@vcComGM", SqlDbType.VarChar,20),
					new SqlParameter("@vcComUrl", SqlDbType.VarChar,100),
					new SqlParameter("@vcComFax", SqlDbType.VarChar,10),
					new SqlParameter("@vcHYId", SqlDbType.VarChar,50),
					new SqlParameter("@siComType", SqlDbType.SmallInt,2)};
				// The only identifying value sent is @UserId, since Update has no @iComCDID
				// parameter; the other sixteen parameters carry every remaining model field.
				parameters[0].Value = model.UserId;
				parameters[1].Value = model.vcComName;
				parameters[2].Value = model.vcComNo;
				parameters[3].Value = model.vcComAddressArea;
				parameters[4].Value = model.vcCityId;
				parameters[5].Value = model.chComCode;
				parameters[6].Value = model.vcComTel;
				parameters[7].Value = model.vcComContactP;
				parameters[8].Value = model.vcComContactSex;
				parameters[9].Value = model.vcComContactPPost;
				parameters[10].Value = model.textComContent;
				parameters[11].Value = model.vcXZId;
				parameters[12].Value = model.vcComGM;
				parameters[13].Value = model.vcComUrl;
				parameters[14].Value = model.vcComFax;
				parameters[15].Value = model.vcHYId;
				parameters[16].Value = model.siComType;
				DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pupdate,parameters,out rowsAffected);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iComCDID)
		{
			int rowsAffected;
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
				// Table name, key column name and key value go to the shared delete procedure; the
				// int id travels in a VarChar(10), and 2147483647, the largest int, fits in its
				// ten characters.
				parameters[0].Value = "comCommonData";
				parameters[1].Value = "iComCDID";
				parameters[2].Value =iComCDID;
				DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pdel,parameters,out rowsAffected);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.comCommonData GetModel(Guid UserId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
			parameters[0].Value = "comCommonData";
			parameters[1].Value =" where UserId='"+UserId+"'";

			// The model gets UserId before the query, but it is returned only if a row comes back;
			// with no rows the method returns null.
			Model.comCommonData model=new Model.comCommonData();
			DataSet ds=DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
			model.UserId = UserId;
			if(ds.Tables[0].Rows.Count>0)
			{
				// Only the first row is read; Convert.ToInt32 throws on a DBNull iComCDID, while
				// ToString on a DBNull string column yields an empty string.
				model.iComCDID = Convert.ToInt32(ds.Tables[0].Rows[0]["iComCDID"]);
				model.vcComName=ds.Tables[0].Rows[0]["vcComName"].ToString();
				model.vcComNo=ds.Tables[0].Rows[0]["vcComNo"].ToString();
				model.vcComAddressArea=ds.Tables[0].Rows[0]["vcComAddressArea"].ToString();
				model.vcCityId=ds.Tables[0].Rows[0]["vcCityId"].ToString();
				model.chComCode=ds.Tables[0].Rows[0]["chComCode"].ToString();
				model.vcComTel=ds.Tables[0].Rows[0]["vcComTel"].ToString();
				model.vcComContactP=ds.Tables[0].Rows[0]["vcComContactP"].ToString();
				model.vcComContactSex=ds.Tables[0].Rows[0]["vcComContactSex"].ToString();
				model.vcComContactPPost=ds.Tables[0].Rows[0]["vcComContactPPost"].ToString();
				model.textComContent=ds.Tables[0].Rows[0]["textComContent"].ToString();
				model.vcXZId=ds.Tables[0].Rows[0]["vcXZId"].ToString();
				model.vcComGM=ds.Tables[0].Rows[0]["vcComGM"].ToString();
				model.vcComUrl=ds.Tables[0].Rows[0]["vcComUrl"].ToString();
				model.vcComFax=ds.Tables[0].Rows[0]["vcComFax"].ToString();
				model.vcHYId=ds.Tables[0].Rows[0]["vcHYId"].ToString();
				// siComType is parsed only when its text is non-empty, so a NULL column leaves the
				// model's default in place.
				if(ds.Tables[0].Rows[0]["siComType"].ToString()!="")
				{
					model.siComType=int.Parse(ds.Tables[0].Rows[0]["siComType"].ToString());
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
				parameters[0].Value = " comCommonData ";
				// w goes as given into the same @tw that Exists and GetModel fill with a text
				// starting " where ".
				parameters[1].Value = w;
			return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname),plist,parameters,"ds");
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
					new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
					};
			// Arguments for pGetRecordByPage: the table, iComCDID for @fldName, "*" for @fldCow,
			// an empty @GroupStr, then size, index, order flag and condition.
			parameters[0].Value = "comCommonData";
			parameters[1].Value = "iComCDID";
			parameters[2].Value = "*";
			parameters[3].Value = "";
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			// siOrderType is a short placed into a Bit parameter.
			parameters[6].Value = siOrderType;
			parameters[7].Value = strWhere;	
			return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname),pPageList,parameters,"ds");
		}

		#endregion  BasicMethod
	}
}

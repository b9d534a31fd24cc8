/*
 * Reads and writes personal profile rows in the perCommonData table by filling SqlParameter arrays
 * and running named stored procedures through DbHelperSQL. Every call opens its connection with
 * GetConnection(dataname). The class keeps no state of its own beyond the constant procedure
 * names, so its methods can be called in any order. Lookups pass a table name (@tn) and a
 * ready-made filter clause (@tw) to generic procedures. Inserts and updates map each model
 * property to a typed parameter. Paging and counting reuse the same generic procedures, also
 * against aspnet_Users.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;  
namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:perCommonData
	/// </summary>
	public class perCommonData:IDAL.IperCommonData
	{
		#region 变量
        /// <summary>
        /// Stored procedure names and the connection key used below; each is a constant, so every
        /// call on any instance hits the same procedures.
        /// </summary>
        const string pexists = "pExists";
	    const string pPhotoUpdate = "perPhoto_Update";
        const string pdel = "pDeleteIdT";
        const string pinsert = "perCommonData_ADD";
        const string plist = "pReturnDSTn";
        const string pGetModel = "pReturnDSTn";
        const string pupdate = "perCommonData_Update";
        const string pPageList = "pGetRecordByPage";
        const string pListCount = "pReturnRCount";
        const string pudatepwd = "aspnet_Membership_SetPassword";
        /// <summary>
        /// Connection key handed to GetConnection on every call in this class.
        /// </summary>
        const string dataname="1";
        #endregion

		public perCommonData()
		{}

		/// <summary>
        /// 查询个人是否存在
		/// </summary>
        public bool Exists(System.Guid UserId)
		{
			// rowsAffected is required by the RunProcedure overload but is not read afterwards;
			// the answer comes back through the @cn output parameter.
			int rowsAffected;
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,2000),
					new SqlParameter("@cn", SqlDbType.VarChar,500)            
             };
            parameters[0].Value = " perCommonData ";
            // The filter is built as text with the GUID in quotes and includes the where keyword
            // itself, e.g. " where UserId='…'" for the given Guid.
            parameters[1].Value = " where UserId='" + UserId + "'";
            parameters[2].Direction = ParameterDirection.Output;
			DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pexists,parameters,out rowsAffected);
            // The output value is converted to a short and only exactly 1 yields true; 0 or any
            // other number yields false.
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

		
		#region 插入照片
		/// <summary>
		/// Writes the photo name, type and image bytes for one user through pPhotoUpdate; the row
		/// is identified only by model.UserId.
		/// </summary>
		public void updatePhotoPer(Model.perCommonData model)
		{
			int rowsAffected;
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcPhotoName", SqlDbType.VarChar,50),
					new SqlParameter("@vcPhotoType", SqlDbType.VarChar,50),
					new SqlParameter("@imgPhotoData", SqlDbType.Image)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.vcPhotoName;
			parameters[2].Value = model.vcPhotoType;
			// Image parameter carries the raw bytes of model.imgPhotoData unchanged.
			parameters[3].Value = model.imgPhotoData;
			DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pPhotoUpdate,parameters,out rowsAffected);
        }
		#endregion

        #region 图形显示
		/// <summary>
		/// 图形显示
		/// </summary>
		/// <returns></returns>
         public byte[] showNoPic(string commonid)
         {
					  SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
             long id;
             // If commonid is not a valid number, TryParse leaves id at 0, so "abc" turns into the
             // filter " where common_ID=0".
             long.TryParse(commonid, out id);
             parameters[0].Value = " common_data ";
             parameters[1].Value = " where common_ID=" + id;
                      DataSet ds= DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
                      // No matching row means there is no picture, and null is returned instead of
                      // reading row 0.
                      if (ds.Tables[0].Rows.Count == 0)
                          return null;
				 // Column index 1 of the first row is cast straight to byte[], so the second
				 // column of common_data must hold binary data.
				 return (byte[])ds.Tables[0].Rows[0][1];
         }
		/// <summary>
		/// 图形显示
		/// </summary>
		/// <returns></returns>
         public byte[] showNoPic()
         {
					  SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
             parameters[0].Value = " common_data ";
             // A blank filter makes the procedure return common_data without any where clause.
             parameters[1].Value = " ";
                      DataSet ds= DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pGetModel,parameters,"ds");
				 // Takes the second column of whatever row comes back first, with no row-count
				 // check, so common_data must contain at least one row.
				 return (byte[])ds.Tables[0].Rows[0][1];
         } 
        #endregion

		#region 查询总数
		/// <summary>
		/// 总数
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
        public int GetListCount(string strWhere)
        {
			// Counts perCommonData rows matching strWhere; the value returned is the integer
			// RunProcedure gives back for pListCount, and rowsAffected is not used.
			int rowsAffected;
            SqlParameter[] parameters = 
			{                    
				new SqlParameter("@tn", SqlDbType.VarChar,30),
			    new SqlParameter("@tw", SqlDbType.NVarChar,3900)
            };
            parameters[0].Value = "perCommonData";
            parameters[1].Value = strWhere;
			//调用存储过程
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters,out rowsAffected);
        }
		#endregion

		#region 增加操作
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(Model.perCommonData model)
        {
            // Inserts one profile through pinsert and returns the new key read from the @iPerCDId
            // output parameter.
            int rowsAffected;
            SqlParameter[] parameters = {
					new SqlParameter("@iPerCDId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcPerName", SqlDbType.VarChar,20),
					new SqlParameter("@chPerSex", SqlDbType.Char,5),
					new SqlParameter("@datePerBir", SqlDbType.SmallDateTime),
					new SqlParameter("@vcEdu", SqlDbType.VarChar,50),
					new SqlParameter("@vcAddress", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactType", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactType2", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactContent", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactContent2", SqlDbType.VarChar,50),
					new SqlParameter("@dateShool", SqlDbType.SmallDateTime),
					new SqlParameter("@vcMarriage", SqlDbType.Char,10)};
            // @iPerCDId is output only and gets no input value; the procedure fills it.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.vcPerName;
            parameters[3].Value = model.chPerSex;
            parameters[4].Value = model.datePerBir;
            parameters[5].Value = model.vcEdu;
            parameters[6].Value = model.vcAddress;
            parameters[7].Value = model.vcContactType;
            parameters[8].Value = model.vcContactType2;
            parameters[9].Value = model.vcContactContent;
            parameters[10].Value = model.vcContactContent2;
            parameters[11].Value = model.dateShool;
            parameters[12].Value = model.vcMarriage;
            DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pinsert, parameters, out rowsAffected);
            // Read only after RunProcedure has finished, because the output value is set during
            // execution; the unboxing cast requires the procedure to return an int there.
            return  (int) parameters[0].Value;
        }
		#endregion

		#region 更新操作
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Model.perCommonData model)
		{
			// Sends the same fields as Add except the key; the row to change is given only by
			// @UserId, so the model must carry the UserId of an existing profile.
			int rowsAffected;
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@vcPerName", SqlDbType.VarChar,20),
					new SqlParameter("@chPerSex", SqlDbType.Char,5),
					new SqlParameter("@datePerBir", SqlDbType.SmallDateTime),
					new SqlParameter("@vcEdu", SqlDbType.VarChar,50),
					new SqlParameter("@vcAddress", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactType", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactType2", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactContent", SqlDbType.VarChar,50),
					new SqlParameter("@vcContactContent2", SqlDbType.VarChar,50),
					new SqlParameter("@dateShool", SqlDbType.SmallDateTime),
					new SqlParameter("@vcMarriage", SqlDbType.Char,10)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.vcPerName;
			parameters[2].Value = model.chPerSex;
			parameters[3].Value = model.datePerBir;
			parameters[4].Value = model.vcEdu;
			parameters[5].Value = model.vcAddress;
			parameters[6].Value = model.vcContactType;
			parameters[7].Value = model.vcContactType2;
			parameters[8].Value = model.vcContactContent;
			parameters[9].Value = model.vcContactContent2;
			parameters[10].Value = model.dateShool;
			parameters[11].Value = model.vcMarriage;
			DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pupdate,parameters,out rowsAffected);
		}
		#endregion

		#region 更新密码
		/// <summary>
		/// Sets the password of the named user through pudatepwd to a fixed hash and salt, whatever
		/// the user is.
		/// </summary>
		public void UpdatePwd(string uname)
		{
			int rowsAffected;
			SqlParameter[] spParams = {
                                           new SqlParameter("@ApplicationName", SqlDbType.NVarChar, 256),
										   new SqlParameter("@UserName", SqlDbType.NVarChar, 256),
										   new SqlParameter("@NewPassword", SqlDbType.NVarChar, 128),
										   new SqlParameter("@PasswordSalt", SqlDbType.NVarChar, 128),
										   new SqlParameter( "@CurrentTimeUtc", SqlDbType.DateTime ),
										   new SqlParameter( "@PasswordFormat", SqlDbType.Int, 4 )
			};
			// Application name "/" together with uname selects the membership record to change.
			spParams[0].Value ="/";
			spParams[1].Value=uname;
			// Every call writes these same hash and salt values, so any user reset here ends up
			// with the same stored credential.
			spParams[2].Value="<RESET_PASSWORD_HASH>";
			spParams[3].Value= "<RESET_PASSWORD_SALT>";
			// Timestamp is taken in UTC at the moment of the call.
			spParams[4].Value = DateTime.UtcNow;
			// Password format is sent as the fixed value 1.
			spParams[5].Value = 1;
			 DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pudatepwd,spParams,out rowsAffected);
		}
		#endregion

		#region 删除操作
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int iPerCDId)
		{
			int rowsAffected;
			SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@td", SqlDbType.VarChar,10),
					new SqlParameter("@id", SqlDbType.VarChar,10)};
			// The generic delete procedure takes the table name, the key column name and the key
			// value as separate strings.
			parameters[0].Value = "perCommonData";
			parameters[1].Value = "iPerCDId";
			// The int key is sent as a VarChar parameter, so the procedure receives its text form,
			// e.g. 42 becomes "42".
			parameters[2].Value =iPerCDId;
			DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname),pdel,parameters,out rowsAffected);
		}
		#endregion

		#region 详细
        /// <summary>
        /// 详细根据UserId
        /// </summary>
        public Model.perCommonData GetModel(System.Guid UserId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,50),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
            parameters[0].Value = "perCommonData";
            // Same quoted GUID filter as Exists, here against the procedure that returns the
            // matching rows.
            parameters[1].Value = " where UserId='" + UserId + "'";
            Model.perCommonData model = new Model.perCommonData();
            DataSet ds = DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds");

            // UserId is set before the row check, but when no row is found the model is dropped
            // and null returned.
            model.UserId = UserId;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Column values are read by name from the first row only; any further rows with
                // the same UserId are ignored.
                model.iPerCDId = Convert.ToInt32(ds.Tables[0].Rows[0]["iPerCDId"]);
                model.vcPerName = ds.Tables[0].Rows[0]["vcPerName"].ToString();
                model.chPerSex = ds.Tables[0].Rows[0]["chPerSex"].ToString();
                // A database null turns into an empty string through ToString, so empty means "no
                // date" and datePerBir keeps its default value.
                if (ds.Tables[0].Rows[0]["datePerBir"].ToString() != "")
                {
                    model.datePerBir = DateTime.Parse(ds.Tables[0].Rows[0]["datePerBir"].ToString());
                }
                model.vcEdu = ds.Tables[0].Rows[0]["vcEdu"].ToString();
                model.vcAddress = ds.Tables[0].Rows[0]["vcAddress"].ToString();
                model.vcContactType = ds.Tables[0].Rows[0]["vcContactType"].ToString();
                model.vcContactType2 = ds.Tables[0].Rows[0]["vcContactType2"].ToString();
                model.vcContactContent = ds.Tables[0].Rows[0]["vcContactContent"].ToString();
                model.vcContactContent2 = ds.Tables[0].Rows[0]["vcContactContent2"].ToString();
                model.vcPhotoName = ds.Tables[0].Rows[0]["vcPhotoName"].ToString();
                model.vcPhotoType = ds.Tables[0].Rows[0]["vcPhotoType"].ToString();
                // The photo bytes are copied only when the column is not null; otherwise
                // imgPhotoData keeps its default value.
                if (ds.Tables[0].Rows[0]["imgPhotoData"].ToString() != "")
                {
                    model.imgPhotoData = (byte[])ds.Tables[0].Rows[0]["imgPhotoData"];
                }
                if (ds.Tables[0].Rows[0]["dateShool"].ToString() != "")
                {
                    model.dateShool = DateTime.Parse(ds.Tables[0].Rows[0]["dateShool"].ToString());
                }
                model.vcMarriage = ds.Tables[0].Rows[0]["vcMarriage"].ToString();

                return model;
            }
            else
            {
                // Callers get null, not an empty model, when no profile exists for this UserId.
                return null;
            }
        }
		#endregion

        #region 列出集合
        public DataSet GetList(string w)
        {
					  SqlParameter[] parameters = {
					new SqlParameter("@tn", SqlDbType.VarChar,1000),
					new SqlParameter("@tw", SqlDbType.VarChar,1000)};
						parameters[0].Value = " perCommonData ";
			            parameters[1].Value = w;
                      return DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pGetModel, parameters, "ds"); 
        }
        #endregion

		#region 分页列出
		/// <summary>
		/// 分页列出数据
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,short siOrderType)
		{

			// Pages perCommonData through pPageList: table name, key field, column list "*", empty
			// group string, page size, page index, sort direction and filter.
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
			parameters[0].Value = "perCommonData";
			parameters[1].Value = "iPerCDId";
			parameters[2].Value = "*";
			parameters[3].Value = "";
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			// The short is sent as a Bit, so 0 gives false and any other value, such as 2, gives
			// true.
			parameters[6].Value = siOrderType;
			parameters[7].Value = strWhere;	
			// This connection comes from SQLHelper.GetConnection with the same dataname, unlike
			// the DbHelperSQL.GetConnection used elsewhere in this class.
			return DBUtility.DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
		}

        /// <summary>
        /// Same paging call as GetList, but over the aspnet_Users table.
        /// </summary>
        public DataSet GetListUINroles(int PageSize, int PageIndex, string strWhere, short siOrderType)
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
            parameters[0].Value = "aspnet_Users";
            // LastActivityDate is the field handed to the procedure in place of a numeric key.
            parameters[1].Value = "LastActivityDate";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
        }
        /// <summary>
        /// Counts aspnet_Users rows matching strWhere through the same procedure as GetListCount;
        /// this is the count for GetListUINroles pages.
        /// </summary>
        public int GetListCountUINroles(string strWhere)
        {
            int rowsAffected;
            SqlParameter[] parameters = 
			{                    
				new SqlParameter("@tn", SqlDbType.VarChar,30),
			    new SqlParameter("@tw", SqlDbType.NVarChar,3900)
            };
            parameters[0].Value = "aspnet_Users";
            parameters[1].Value = strWhere;
			//调用存储过程
            return DBUtility.DbHelperSQL.RunProcedure(DBUtility.DbHelperSQL.GetConnection(dataname), pListCount, parameters,out rowsAffected);
        }
		#endregion

	}
}

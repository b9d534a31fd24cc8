/*
 * Implements IcomPerDY for comPerDY records, each keyed by an int iPerDYID and holding a UserId
 * plus many text, int and bit columns. Insert and update run table-specific procedures whose long
 * parameter arrays are filled by index, so each array and its assignments must stay in the same
 * order. Existence, count, delete, fetch and lists go through generic procedures that take the
 * table name and a WHERE text built here. GetModel maps the first returned row and turns bit-like
 * text into bool values. Every method makes its own call on the connection picked by dataname, so
 * there is no shared state and no required call order.
 */
namespace SQLServerDAL {
    using System;
    using IDAL;
    using System.Data;
    using DBUtility;//Please add references
    using System.Data.SqlClient;
	/// <summary>
	/// comPerDY
	/// </summary>
	public class comPerDY:IDAL.IcomPerDY
	{
		#region  Method
		/// <summary>
		/// Procedure names: the comPerDY_ ones belong to this table, the rest are generic and take
		/// the table name as an argument; plist and pGetModel name the same procedure.
		/// </summary>
		private const string pexists="pExists";
		private const string pdel="pDeleteIdT";
		private const string pinsert="comPerDY_ADD";
		private const string plist="pReturnDSTn";
		private const string pGetModel="pReturnDSTn";
		private const string pupdate="comPerDY_Update";
		private const string pPageList="pGetRecordByPage";
		private const string pListCount="pReturnRCount";

		/// <summary>
		/// Connection key passed to GetConnection by every method.
		/// </summary>
		private const string dataname="1";
        
		#region  ExistsComPerDY
        public bool Exists(int iPerDYID) {
            int rowsAffected;
            SqlParameter[] tparameter ={ 
                                            new SqlParameter("@tn",SqlDbType.VarChar,50), //表名
                                            new SqlParameter("@tw",SqlDbType.VarChar,2000),//条件
                                           new SqlParameter("@cn",SqlDbType.VarChar,500) //输出参数
                                        };
            tparameter[0].Value = " comPerDY ";
            // The id is appended as a number, e.g. 7 gives " where iPerDYID=7".
            tparameter[1].Value = " where iPerDYID=" + iPerDYID;
            tparameter[2].Direction = ParameterDirection.Output;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pexists, tparameter, out rowsAffected);

            // @cn arrives as text; only a value that converts to 1 returns true, DBNull throws
            // InvalidCastException and non-numeric text throws FormatException.
            int result = Convert.ToInt16(tparameter[2].Value);
            if (result == 1) {
                return true;
            }
            else {
                return false;
            }
        }
        #endregion


        #region 记录数量

        public int GetListCount(string strWhere) {
            int rowsAffected;
            SqlParameter[] iparameter ={ 
                                           new SqlParameter("@tn",SqlDbType.VarChar,30), //表名
                                           new SqlParameter("@tw",SqlDbType.NVarChar,3900) //条件
                                        };
            iparameter[0].Value = "comPerDY";
            iparameter[1].Value = strWhere;
            // strWhere is passed untouched, and the count is the integer RunProcedure returns.
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pListCount, iparameter, out rowsAffected);
        }
        #endregion


		#region  AddComPerDY
        public int Add(Model.comPerDY model) {
            int rowsAffected;
            // The index assignments below rely on this order: inserting or removing an entry
            // shifts every later index and binds values to the wrong parameter names.
            SqlParameter[] parameter ={ 
                                          new SqlParameter("@iPerDYID",SqlDbType.Int,4),
                                          new SqlParameter("@UserId",SqlDbType.UniqueIdentifier,16),
                                          new SqlParameter("@iPerSearchName",SqlDbType.VarChar,50),
                                          new SqlParameter("@datePerJLTime",SqlDbType.VarChar,50),
                                          new SqlParameter("@iPerDYTime",SqlDbType.Int,4),
                                          new SqlParameter("@iPerDYEmail",SqlDbType.VarChar,100),
                                          new SqlParameter("@vcPerAddress",SqlDbType.VarChar,100),
                                          new SqlParameter("@vcPerKey",SqlDbType.VarChar,100),
                                          new SqlParameter("@vcPerXL",SqlDbType.VarChar,30),
                                          new SqlParameter("@iPerYear",SqlDbType.VarChar,30),
                                          new SqlParameter("@vcPerPost",SqlDbType.VarChar,200),
                                          new SqlParameter("@vcworkyear",SqlDbType.VarChar,50),
                                          new SqlParameter("@bitContainZGXL",SqlDbType.Bit,1),
                                          new SqlParameter("@bitContainGZJY",SqlDbType.Bit,1),
                                          new SqlParameter("@vcPostYY1",SqlDbType.VarChar,50),
                                          new SqlParameter("@vcPostYY1class",SqlDbType.VarChar,20),
                                          new SqlParameter("@vcPostXZ",SqlDbType.VarChar,50),
                                          new SqlParameter("@vcPostSalary",SqlDbType.VarChar,20)
                                      };
            // @iPerDYID is filled by comPerDY_ADD and read back as the new id; datecPerTime and
            // vcPerCheck are not sent on insert.
            parameter[0].Direction = ParameterDirection.Output;
            parameter[1].Value = model.UserId;
            parameter[2].Value = model.iPerSearchName;
            // datePerJLTime and iPerYear are bound as VarChar, matching the string fields GetModel
            // fills from the same columns.
            parameter[3].Value = model.datePerJLTime;
            parameter[4].Value = model.iPerDYTime;
            parameter[5].Value = model.iPerDYEmail;
            parameter[6].Value = model.vcPerAddress;
            parameter[7].Value = model.vcPerKey;
            parameter[8].Value = model.vcPerXL;
            parameter[9].Value = model.iPerYear;
            parameter[10].Value = model.vcPerPost;
            parameter[11].Value = model.vcworkyear;
            // The two flags go to Bit parameters, and GetModel later unboxes the same columns as
            // bool.
            parameter[12].Value = model.bitContainZGXL;
            parameter[13].Value = model.bitContainGZJY;
            parameter[14].Value = model.vcPostYY1;
            parameter[15].Value = model.vcPostYY1class;
            parameter[16].Value = model.vcPostXZ;
            parameter[17].Value = model.vcPostSalary;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pinsert, parameter, out rowsAffected);
            // The (int) unboxing throws InvalidCastException if the procedure leaves the output as
            // DBNull.
            return (int)parameter[0].Value;
        }
        #endregion

		#region  UpdateComPerDY
        public void Update(Model.comPerDY model) {
            int rowsAffected;
            // Same fields as Add but in a different order: iPerDYID is an input here, UserId is
            // not sent, so this method cannot change the owner, and datecPerTime sits at index 13.
            SqlParameter[] parameter ={ 
                                          new SqlParameter("@iPerDYID",SqlDbType.Int,4),
                                          new SqlParameter("@iPerSearchName",SqlDbType.VarChar,50),
                                          new SqlParameter("@datePerJLTime",SqlDbType.VarChar,50),
                                          new SqlParameter("@iPerDYTime",SqlDbType.Int,4),
                                          new SqlParameter("@iPerDYEmail",SqlDbType.VarChar,100),
                                          new SqlParameter("@vcPerAddress",SqlDbType.VarChar,100),
                                          new SqlParameter("@vcPerKey",SqlDbType.VarChar,100),
                                          new SqlParameter("@vcPerXL",SqlDbType.VarChar,30),
                                          new SqlParameter("@iPerYear",SqlDbType.VarChar,30),
                                          new SqlParameter("@vcPerPost",SqlDbType.VarChar,200),
                                          new SqlParameter("@vcworkyear",SqlDbType.VarChar,50),
                                          new SqlParameter("@bitContainZGXL",SqlDbType.Bit,1),
                                          new SqlParameter("@bitContainGZJY",SqlDbType.Bit,1),
                                          new SqlParameter("@datecPerTime",SqlDbType.SmallDateTime),
                                          new SqlParameter("@vcPostYY1",SqlDbType.VarChar,50),
                                          new SqlParameter("@vcPostYY1class",SqlDbType.VarChar,20),
                                          new SqlParameter("@vcPostXZ",SqlDbType.VarChar,50),
                                          new SqlParameter("@vcPostSalary",SqlDbType.VarChar,20)
                                      };
            parameter[0].Value = model.iPerDYID;
            parameter[1].Value = model.iPerSearchName;
            parameter[2].Value = model.datePerJLTime;
            parameter[3].Value = model.iPerDYTime;
            parameter[4].Value = model.iPerDYEmail;
            parameter[5].Value = model.vcPerAddress;
            parameter[6].Value = model.vcPerKey;
            parameter[7].Value = model.vcPerXL;
            parameter[8].Value = model.iPerYear;
            parameter[9].Value = model.vcPerPost;
            parameter[10].Value = model.vcworkyear;
            parameter[11].Value = model.bitContainZGXL;
            parameter[12].Value = model.bitContainGZJY;
            // SmallDateTime stores minute precision and a narrower range than .NET DateTime, so
            // seconds are rounded and a value outside that range fails when the command runs.
            parameter[13].Value = model.datecPerTime;
            parameter[14].Value = model.vcPostYY1;
            parameter[15].Value = model.vcPostYY1class;
            parameter[16].Value = model.vcPostXZ;
            parameter[17].Value = model.vcPostSalary;

            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pupdate, parameter, out rowsAffected);
        }
        #endregion

		#region  DeleteComPerDY
        public void Delete(int iPerDYID) {
            int rowsAffected;
            SqlParameter[] parameter ={ 
                                          new SqlParameter("@tn",SqlDbType.VarChar,50), //表名
                                          new SqlParameter("@td",SqlDbType.VarChar,10), //字段
                                          new SqlParameter("@id",SqlDbType.VarChar,10) //编号
                                      };
            // Generic delete with table, id column and id; the int id travels as text in a
            // VarChar(10) parameter.
            parameter[0].Value = "comPerDY";
            parameter[1].Value = "iPerDYID";
            parameter[2].Value = iPerDYID;
            DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pdel, parameter, out rowsAffected);
        }
        #endregion
        #endregion  BasicMethod

        #region  ExtensionMethod

        #region  GetModel 获取简历信息

        /// <summary>
        /// Loads one record by id through the generic list procedure, returning null when the WHERE
        /// text matches no row and otherwise mapping the first row column by column.
        /// </summary>
        public Model.comPerDY GetModel(int iPerDYID) {

            SqlParameter[] paramter ={ 
                                       new SqlParameter("@tn",SqlDbType.VarChar,50), //表名
                                       new SqlParameter("@tw",SqlDbType.VarChar,1000) //条件
                                      };
            paramter[0].Value = "comPerDY";
            paramter[1].Value = " where iPerDYID=" + iPerDYID;
            Model.comPerDY model = new Model.comPerDY();
            DataSet ds = DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, paramter, "ds");
            model.iPerDYID = iPerDYID;
            if (ds.Tables[0].Rows.Count > 0) {
                // UserId is unboxed directly, so a DBNull UserId throws InvalidCastException.
                model.UserId = (Guid)(ds.Tables[0].Rows[0]["UserId"]);
                model.iPerSearchName = ds.Tables[0].Rows[0]["iPerSearchName"].ToString();
                model.datePerJLTime = ds.Tables[0].Rows[0]["datePerJLTime"].ToString();
                // Numeric and date columns are parsed only when their text is non-empty, which
                // leaves the model default for DBNull; DateTime.Parse reads the current-culture
                // text that ToString produced.
                if (ds.Tables[0].Rows[0]["iPerDYTime"].ToString() != "") {
                    model.iPerDYTime = int.Parse(ds.Tables[0].Rows[0]["iPerDYTime"].ToString());
                }
                model.iPerDYEmail = ds.Tables[0].Rows[0]["iPerDYEmail"].ToString();
                model.vcPerAddress = ds.Tables[0].Rows[0]["vcPerAddress"].ToString();
                model.vcPerKey = ds.Tables[0].Rows[0]["vcPerKey"].ToString();
                model.vcPerXL = ds.Tables[0].Rows[0]["vcPerXL"].ToString();
                model.iPerYear = ds.Tables[0].Rows[0]["iPerYear"].ToString();
                model.vcPerPost = ds.Tables[0].Rows[0]["vcPerPost"].ToString();
                if (ds.Tables[0].Rows[0]["datecPerTime"].ToString() != "") {
                    model.datecPerTime = DateTime.Parse(ds.Tables[0].Rows[0]["datecPerTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["vcPerCheck"].ToString() != "") {
                    // Accepts "1" or any casing of "true": a bit column arrives as a bool whose
                    // ToString is "True", which lowercases to "true" and sets true, while "0" or
                    // "False" set false; an empty value leaves the field unchanged.
                    if ((ds.Tables[0].Rows[0]["vcPerCheck"].ToString() == "1") || (ds.Tables[0].Rows[0]["vcPerCheck"].ToString().ToLower() == "true")) {
                        model.vcPerCheck = true;
                    }
                    else {
                        model.vcPerCheck = false;
                    }
                }
                model.vcworkyear = ds.Tables[0].Rows[0]["vcworkyear"].ToString();
                // Unlike vcPerCheck, the two flags are unboxed with no empty check, so DBNull in
                // either column throws InvalidCastException.
                model.bitContainZGXL = (bool)(ds.Tables[0].Rows[0]["bitContainZGXL"]);
                model.bitContainGZJY = (bool)(ds.Tables[0].Rows[0]["bitContainGZJY"]);
                model.vcPostYY1 = ds.Tables[0].Rows[0]["vcPostYY1"].ToString();
                model.vcPostYY1class = ds.Tables[0].Rows[0]["vcPostYY1class"].ToString();
                model.vcPostSalary = ds.Tables[0].Rows[0]["vcPostSalary"].ToString();
                model.vcPostXZ = ds.Tables[0].Rows[0]["vcPostXZ"].ToString();

                return model;
            }
            else {
                return null;
            }
        }
        #endregion

        #region  GetList 获取简历列表
        public DataSet GetList(string w) {
            SqlParameter[] iparameter ={ 
                                          new SqlParameter("@tn",SqlDbType.VarChar,1000), //表名
                                          new SqlParameter("@tw",SqlDbType.VarChar,1000) //条件
                                          
                                      };
            // Runs the pGetModel procedure, which is the same as plist, so this is the generic
            // list query; w carries the whole condition, where keyword included, as the WHERE
            // strings built in this class do.
            iparameter[0].Value = " comPerDY ";
            iparameter[1].Value = w;
            return DbHelperSQL.RunProcedure(DbHelperSQL.GetConnection(dataname), pGetModel, iparameter, "ds");
        }
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType) {
            SqlParameter[] parameters ={
									new SqlParameter("@tblName", SqlDbType.VarChar, 100),
									new SqlParameter("@fldName", SqlDbType.VarChar, 255),
									new SqlParameter("@fldCow", SqlDbType.VarChar, 100),
									new SqlParameter("@GroupStr", SqlDbType.VarChar, 255),
									new SqlParameter("@PageSize", SqlDbType.Int),
									new SqlParameter("@PageIndex", SqlDbType.Int),
									new SqlParameter("@OrderType", SqlDbType.Bit),
									new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
									};
            // Paging arguments: the table, the field name iPerDYID, all columns, no grouping, page
            // size and index, order flag and condition.
            parameters[0].Value = "comPerDY";
            parameters[1].Value = "iPerDYID";
            parameters[2].Value = "*";
            parameters[3].Value = "";
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // siOrderType is bound as Bit, so only the difference between zero and non-zero
            // reaches the procedure.
            parameters[6].Value = siOrderType;
            parameters[7].Value = strWhere;
            // The connection comes from SQLHelper.GetConnection while DbHelperSQL.RunProcedure
            // runs the procedure, both keyed by dataname.
            return DbHelperSQL.RunProcedure(SQLHelper.GetConnection(dataname), pPageList, parameters, "ds");
        }
        #endregion

        #endregion  ExtensionMethod
    }
}

/*
 * Reads category rows from SQL Server into CategoryInfo objects through SQLHelper. One method runs
 * the list stored procedure and builds an object for every row. The other runs a parameterised
 * select by Column_ID and returns a single object. Both map columns 0 to 6 by position on the
 * connection chosen by dataname.
 */
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using IDAL;
using System.Collections.Generic;
using Model;

namespace SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Category 类别信息
	/// </summary>
	public class Category : ICategory
	{
		#region 属性
		private const string pdel="sp_Column_Delete";
		private const string pinsert="sp_Column_Insert";
		private const string plist="sp_Column_List";
		private const string pupdate="sp_Column_Update";
		private const string sql_list_id="select * from Tb_Column where Column_ID=@Column_ID";
		private const string sql_list_id_param="@Column_ID";

		/// <summary>
		/// Both methods pass this key to SQLHelper.GetConnection.
		/// </summary>
		private const string dataname="1";
		#endregion 属性

		#region 方法
		/// <summary>
		/// 获取普通类别信息
		/// </summary>
		/// <returns></returns>
		public IList<CategoryInfo> getCategoryInfos()
		{
			IList<CategoryInfo> categoryInfos = new List<CategoryInfo>();
			using(SqlDataReader reader=  SQLHelper.ExecuteReader(SQLHelper.GetConnection(dataname),CommandType.StoredProcedure,plist))
			{
				while (reader.Read())
				{
					// Columns are read by index, so the result set's column order must match the
					// constructor's argument order.
					CategoryInfo categoryInfo = 
							new CategoryInfo(reader[0].ToString(),
							reader[1].ToString(),reader[2].ToString(), reader[3].ToString(),
							reader[4].ToString(),reader[5].ToString(), reader[6].ToString());
					categoryInfos.Add(categoryInfo);
				}
			}
			return categoryInfos;
		}


		/// <summary>
		/// 获取类别实体信息
		/// </summary>
		/// <param name="categoryId"></param>
		/// <returns></returns>
		public Model.CategoryInfo getCategoryInfo(string categoryId)
		{

			CategoryInfo categoryInfo = null;
			// The string categoryId is bound to an Int parameter, so it must hold an integer.
			SqlParameter param = new SqlParameter(	sql_list_id_param, SqlDbType.Int,4);
			param.Value = categoryId;
			using(SqlDataReader reader =  SQLHelper.ExecuteReader(SQLHelper.GetConnection(dataname), CommandType.Text, sql_list_id, param))
			{
				// Only the first matching row is read. With no match, an empty CategoryInfo is
				// returned, so callers never receive null.
				if (reader.Read())
					categoryInfo = new CategoryInfo(reader[0].ToString(),
					reader[1].ToString(),reader[2].ToString(), reader[3].ToString(),
					reader[4].ToString(),reader[5].ToString(), reader[6].ToString());
				else
					categoryInfo = new CategoryInfo();
			}
			return categoryInfo;
		}
		#endregion
	}
}

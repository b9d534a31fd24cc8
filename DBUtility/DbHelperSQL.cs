/*
 * Opens SQL Server connections by configured name and runs stored procedures on them. Every
 * RunProcedure overload disposes the connection it is given when it finishes, so a connection from
 * GetConnection serves one call. BuildQueryCommand prepares the command for all of them. It opens
 * the connection if needed and turns null input values into database NULL.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
	/// <summary>
	/// 数据访问基础类：打开连接，执行存储过程
	/// </summary>
	public abstract class DbHelperSQL
	{
		/// <summary>
		/// 按数据名（配置文件 connectionStrings 中的 name）打开一个连接
		/// </summary>
		public static SqlConnection GetConnection(string dataname)
		{
			// A missing entry stops here with a configuration exception, before any connection is
			// attempted.
			ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[dataname];
			if (setting == null)
			{
				throw new ConfigurationErrorsException(string.Format("配置文件中没有名为[{0}]的连接字符串", dataname));
			}
			SqlConnection connection = new SqlConnection(setting.ConnectionString);
			// The connection comes back already open; the caller holds it until a RunProcedure
			// call disposes it.
			connection.Open();
			return connection;
		}

		/// <summary>
		/// 执行存储过程，返回存储过程的返回值
		/// </summary>
		public static int RunProcedure(SqlConnection connection, string storedProcName, SqlParameter[] parameters, out int rowsAffected)
		{
			// The using block closes and disposes the caller's connection, even when the procedure
			// throws.
			using (connection)
			{
				SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
				SqlParameter returnValue = command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4));
				returnValue.Direction = ParameterDirection.ReturnValue;
				rowsAffected = command.ExecuteNonQuery();
				// A null or DBNull value in the return-value parameter is reported as 0.
				return returnValue.Value == null || returnValue.Value == DBNull.Value ? 0 : (int)returnValue.Value;
			}
		}

		/// <summary>
		/// 执行存储过程，不关心受影响的行数
		/// </summary>
		public static int RunProcedure(SqlConnection connection, string storedProcName, SqlParameter[] parameters)
		{
			int rowsAffected;
			return RunProcedure(connection, storedProcName, parameters, out rowsAffected);
		}

		/// <summary>
		/// 执行存储过程，结果集放入 DataSet 中名为 tableName 的表
		/// </summary>
		public static DataSet RunProcedure(SqlConnection connection, string storedProcName, SqlParameter[] parameters, string tableName)
		{
			using (connection)
			{
				DataSet dataSet = new DataSet();
				SqlDataAdapter adapter = new SqlDataAdapter(BuildQueryCommand(connection, storedProcName, parameters));
				// Fill puts the first result set into tableName; any further result sets go to
				// tables named tableName1, tableName2 and so on.
				adapter.Fill(dataSet, tableName);
				return dataSet;
			}
		}

		private static SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, SqlParameter[] parameters)
		{
			if (connection.State != ConnectionState.Open)
			{
				connection.Open();
			}
			SqlCommand command = new SqlCommand(storedProcName, connection);
			command.CommandType = CommandType.StoredProcedure;
			if (parameters != null)
			{
				foreach (SqlParameter parameter in parameters)
				{
					// 未赋值的输入参数按 NULL 传给数据库
					if (parameter.Value == null && (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput))
					{
						// A null Value makes SqlClient send nothing for the parameter, so the
						// procedure would use its default or report the parameter as missing.
						parameter.Value = DBNull.Value;
					}
					command.Parameters.Add(parameter);
				}
			}
			return command;
		}
	}
}

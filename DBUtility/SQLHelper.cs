/*
 * Runs a command and hands back a SqlDataReader that owns the connection. Closing the reader
 * closes the connection, so the caller has to close or dispose the reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
	/// <summary>
	/// 以 DataReader 读数据的帮助类
	/// </summary>
	public abstract class SQLHelper
	{
		/// <summary>
		/// 按数据名打开一个连接
		/// </summary>
		public static SqlConnection GetConnection(string dataname)
		{
			return DbHelperSQL.GetConnection(dataname);
		}

		/// <summary>
		/// 执行命令，返回的 DataReader 关闭时一并关闭连接
		/// </summary>
		public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			SqlCommand command = new SqlCommand(cmdText, connection);
			command.CommandType = cmdType;
			// commandParameters must not be null; an empty array adds nothing.
			foreach (SqlParameter parameter in commandParameters)
			{
				command.Parameters.Add(parameter);
			}
			try
			{
				if (connection.State != ConnectionState.Open)
				{
					connection.Open();
				}
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				// If opening or executing fails, no reader exists to close the connection, so it
				// is closed here before the exception is rethrown.
				connection.Close();
				throw;
			}
		}
	}
}

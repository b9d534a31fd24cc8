using System.Data.SqlClient;
using Xunit;

// The tests share one stand-in database: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Plain SQL for rows that a test makes itself (users and roles of the sign-in tables).
	static class Sql
	{
		public static object Run(string sql, params object[] nameValues)
		{
			using (SqlConnection connection = DBUtility.DbHelperSQL.GetConnection("1"))
			{
				var command = new SqlCommand(sql, connection);
				for (int i = 0; i < nameValues.Length; i += 2) command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
				return command.ExecuteScalar();
			}
		}
	}
}

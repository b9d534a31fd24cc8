// Stand-in for ASP.NET's sign-in service (SqlMembershipProvider and SqlRoleProvider), which is not
// rebuilt here. It keeps users and roles in the four aspnet_ tables of the database (aspnet.sql)
// through SqlClient, and implements only what the back end reaches: Membership.GetUser(Guid),
// Membership.UpdateUser, Roles.AddUserToRole and Roles.GetRolesForUser. Every other member throws
// NotSupportedException. Users and roles are made with plain INSERTs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.Security;

namespace StandIn.Membership
{
	static class Db
	{
		/// <summary>Takes the connection string name out of a provider's settings (the base class refuses unknown ones).</summary>
		public static string TakeName(NameValueCollection config)
		{
			// Without connectionStringName this falls back to "1", whereas SqlMembershipProvider
			// and SqlRoleProvider throw ProviderException when that attribute is missing.
			string name = config["connectionStringName"] ?? "1";
			config.Remove("connectionStringName");
			return name;
		}

		public static SqlConnection Open(string name)
		{
			var connection = new SqlConnection(ConfigurationManager.ConnectionStrings[name].ConnectionString);
			connection.Open();
			return connection;
		}

		public static SqlCommand Command(SqlConnection connection, string sql, params object[] nameValues)
		{
			var command = new SqlCommand(sql, connection);
			for (int i = 0; i < nameValues.Length; i += 2) command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
			return command;
		}
	}

	public class SqlMembershipStandIn : MembershipProvider
	{
		string connectionStringName;

		public override void Initialize(string name, NameValueCollection config)
		{
			connectionStringName = Db.TakeName(config);
			base.Initialize(name, config);
		}

		public override string ApplicationName { get; set; }

		public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
		{
			using (var connection = Db.Open(connectionStringName))
			using (var reader = Db.Command(connection,
				"SELECT u.UserName, m.Email, m.CreateDate, m.LastLoginDate, u.LastActivityDate, m.LastPasswordChangedDate " +
				"FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId WHERE u.UserId = @UserId",
				"@UserId", (Guid)providerUserKey).ExecuteReader())
			{
				if (!reader.Read()) return null;
				// userIsOnline is ignored, so unlike SqlMembershipProvider no activity date is
				// written, and ApplicationName filters nothing. The user is always reported as
				// approved and not locked out, with no password question or comment.
				Func<int, DateTime> date = i => reader.IsDBNull(i) ? DateTime.MinValue : reader.GetDateTime(i);
				return new MembershipUser(Name, reader.GetString(0), providerUserKey, reader.IsDBNull(1) ? null : reader.GetString(1), null, null,
					true, false, date(2), date(3), date(4), date(5), DateTime.MinValue);
			}
		}

		public override void UpdateUser(MembershipUser user)
		{
			// Only Email is written here, whereas SqlMembershipProvider also saves Comment,
			// IsApproved, LastLoginDate and LastActivityDate.
			using (var connection = Db.Open(connectionStringName))
				Db.Command(connection, "UPDATE aspnet_Membership SET Email = @Email WHERE UserId = @UserId",
					"@Email", user.Email, "@UserId", (Guid)user.ProviderUserKey).ExecuteNonQuery();
		}

		public override bool EnablePasswordRetrieval { get { throw new NotSupportedException(); } }
		public override bool EnablePasswordReset { get { throw new NotSupportedException(); } }
		public override bool RequiresQuestionAndAnswer { get { throw new NotSupportedException(); } }
		public override int MaxInvalidPasswordAttempts { get { throw new NotSupportedException(); } }
		public override int PasswordAttemptWindow { get { throw new NotSupportedException(); } }
		public override bool RequiresUniqueEmail { get { throw new NotSupportedException(); } }
		public override MembershipPasswordFormat PasswordFormat { get { throw new NotSupportedException(); } }
		public override int MinRequiredPasswordLength { get { throw new NotSupportedException(); } }
		public override int MinRequiredNonAlphanumericCharacters { get { throw new NotSupportedException(); } }
		public override string PasswordStrengthRegularExpression { get { throw new NotSupportedException(); } }
		public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
		public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
		public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
		public override bool ChangePassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
		public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
		public override bool ValidateUser(string username, string password) { throw new NotSupportedException(); }
		public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
		public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
		public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
		public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
		public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
		public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
		public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
		public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
	}

	public class SqlRoleStandIn : RoleProvider
	{
		string connectionStringName;

		public override void Initialize(string name, NameValueCollection config)
		{
			connectionStringName = Db.TakeName(config);
			base.Initialize(name, config);
		}

		public override string ApplicationName { get; set; }

		public override void AddUsersToRoles(string[] usernames, string[] roleNames)
		{
			// Unknown users, unknown roles and existing memberships are skipped silently here,
			// where SqlRoleProvider throws ProviderException for each.
			using (var connection = Db.Open(connectionStringName))
				foreach (string user in usernames)
					foreach (string role in roleNames)
						Db.Command(connection,
							"INSERT INTO aspnet_UsersInRoles (UserId, RoleId) SELECT u.UserId, r.RoleId FROM aspnet_Users u, aspnet_Roles r " +
							"WHERE u.LoweredUserName = LOWER(@UserName) AND r.LoweredRoleName = LOWER(@RoleName) " +
							"AND NOT EXISTS (SELECT 1 FROM aspnet_UsersInRoles x WHERE x.UserId = u.UserId AND x.RoleId = r.RoleId)",
							"@UserName", user, "@RoleName", role).ExecuteNonQuery();
		}

		public override string[] GetRolesForUser(string username)
		{
			var roles = new List<string>();
			using (var connection = Db.Open(connectionStringName))
			using (var reader = Db.Command(connection,
				"SELECT r.RoleName FROM aspnet_Roles r JOIN aspnet_UsersInRoles ur ON ur.RoleId = r.RoleId " +
				"JOIN aspnet_Users u ON u.UserId = ur.UserId WHERE u.LoweredUserName = LOWER(@UserName) ORDER BY r.RoleName",
				"@UserName", username).ExecuteReader())
				while (reader.Read()) roles.Add(reader.GetString(0));
			return roles.ToArray();
		}

		public override bool IsUserInRole(string username, string roleName) { throw new NotSupportedException(); }
		public override void CreateRole(string roleName) { throw new NotSupportedException(); }
		public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) { throw new NotSupportedException(); }
		public override bool RoleExists(string roleName) { throw new NotSupportedException(); }
		public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) { throw new NotSupportedException(); }
		public override string[] GetUsersInRole(string roleName) { throw new NotSupportedException(); }
		public override string[] GetAllRoles() { throw new NotSupportedException(); }
		public override string[] FindUsersInRole(string roleName, string usernameToMatch) { throw new NotSupportedException(); }
	}
}

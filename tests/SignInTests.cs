/*
 * Covers card binding, role names, users by role with paging, e-mail change, password reset and
 * site statistics. The helpers write the membership tables directly with Sql.Run to make users
 * with a chosen role, creation time and last login. The assertions then go through the business
 * classes and the ASP.NET Membership and Roles APIs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.Security;
using Xunit;

namespace Tests
{
	// Binding a card, roles, users by role, password reset and statistics, through BLL against the
	// SQL Server stand-in and the sign-in stand-in.
	public class SignInTests
	{
		/// <summary>
		/// The insert is guarded by IF NOT EXISTS, so calling it again for the same role adds
		/// nothing.
		/// </summary>
		static void Role(string name)
		{
			Sql.Run("IF NOT EXISTS (SELECT 1 FROM aspnet_Roles WHERE RoleName = @n) INSERT INTO aspnet_Roles (RoleId, RoleName, LoweredRoleName) VALUES (NEWID(), @n, LOWER(@n))", "@n", name);
		}

		/// <summary>
		/// The user name comes from the Guid so it is unique. lastLogin goes into both
		/// LastActivityDate and LastLoginDate, and a null role skips role setup.
		/// </summary>
		static Guid User(string role, DateTime created, DateTime lastLogin)
		{
			Guid id = Guid.NewGuid();
			string name = "u" + id.ToString("N").Substring(0, 10);
			Sql.Run("INSERT INTO aspnet_Users (UserId, UserName, LoweredUserName, LastActivityDate) VALUES (@id, @name, LOWER(@name), @login)", "@id", id, "@name", name, "@login", lastLogin);
			Sql.Run("INSERT INTO aspnet_Membership (UserId, Email, CreateDate, LastLoginDate) VALUES (@id, 'old@example.org', @created, @login)", "@id", id, "@created", created, "@login", lastLogin);
			if (role != null)
			{
				Role(role);
				Sql.Run("INSERT INTO aspnet_UsersInRoles (UserId, RoleId) SELECT @id, RoleId FROM aspnet_Roles WHERE RoleName = @role", "@id", id, "@role", role);
			}
			return id;
		}

		static string Name(Guid user) { return (string)Sql.Run("SELECT UserName FROM aspnet_Users WHERE UserId = @id", "@id", user); }

		[Fact]
		public void BindCard()
		{
			// The role must exist before binding, since a successful bind places the user in it.
			Role("企业会员");
			Guid user = User("企业", DateTime.UtcNow, DateTime.UtcNow);
			var cards = new BLL.cardNo();
			string no = "K" + Guid.NewGuid().ToString("N").Substring(0, 12);
			// The card password is stored as a SHA1 hash from FormsAuthentication, while Exists is
			// given the plain text.
			int cardId = cards.Add(new Model.cardNo { vcCardNo = no, vcCardPwd = FormsAuthentication.HashPasswordForStoringInConfigFile("秘密", "SHA1"), vcCardCommerce = 1 });

			// A wrong password returns false and creates no binding, as the null GetModel on the
			// next line shows.
			Assert.False(cards.Exists(no, "wrong", user));
			Assert.Null(new BLL.fzUserCard().GetModel(user));
			Assert.True(cards.Exists(no, "秘密", user));
			Model.fzUserCard bound = new BLL.fzUserCard().GetModel(user);
			Assert.Equal(cardId, bound.iCardId);
			// A two-minute margin allows for time passing between the bind and the check: the
			// binding expires twelve months from now and the card period is set to now.
			Assert.InRange(bound.dateCarddate, DateTime.Now.AddMonths(12).AddMinutes(-2), DateTime.Now.AddMonths(12).AddMinutes(2));
			Assert.InRange(cards.GetModel(cardId).dateCardPeriod, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(2));
			Assert.Contains("企业会员", Roles.GetRolesForUser(Name(user)));
			Assert.Equal("会员", new BLL.userHelp().comRoleN(Name(user)));

			Guid other = User("企业", DateTime.UtcNow, DateTime.UtcNow);
			// A card already bound cannot bind a second user, who keeps the plain "企业" role name.
			Assert.False(cards.Exists(no, "秘密", other));
			Assert.Equal("企业", new BLL.userHelp().comRoleN(Name(other)));
		}

		[Fact]
		public void EmailUsersByRoleAndPasswordReset()
		{
			var help = new BLL.userHelp();
			Guid user = User("个人", DateTime.UtcNow, DateTime.UtcNow);
			// The new e-mail is seen both in the table and through Membership.GetUser.
			Assert.True(help.updateUserEmail(Membership.GetUser(user), "new@example.org"));
			Assert.Equal("new@example.org", Sql.Run("SELECT Email FROM aspnet_Membership WHERE UserId = @id", "@id", user));
			Assert.Equal("new@example.org", Membership.GetUser(user).Email);

			string role = "r" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Three users in a fresh role get last logins one day apart, so ids[2] is the most
			// recent.
			var ids = Enumerable.Range(0, 3).Select(i => User(role, DateTime.UtcNow, new DateTime(2026, 1, 1).AddDays(i))).ToArray();
			Assert.Equal(3, help.GetListCountUINroles(role));
			Assert.Equal(3, new BLL.perCommonData().GetListCountRole(" where UserId in (select UserId from aspnet_UsersInRoles where RoleId = (select RoleId from aspnet_Roles where RoleName = '" + role + "'))"));
			DataTable first = help.getDSUserName(role, 2, 1).Tables[0];
			// With page size 2, page 1 holds the newest two logins first, and page 2 holds only
			// ids[0].
			Assert.Equal(new[] { ids[2], ids[1] }, first.Rows.Cast<DataRow>().Select(r => (Guid)r["UserId"]).ToArray());
			Assert.Equal(ids[0], (Guid)help.getDSUserName(role, 2, 2).Tables[0].Rows.Cast<DataRow>().Single()["UserId"]);
			Assert.Equal(0, help.GetListCountUINroles("no such role"));

			// updatepwd, keyed by user name, overwrites Password and PasswordSalt with fixed
			// values that are compared exactly.
			new BLL.perCommonData().updatepwd(Name(user));
			Assert.Equal("<RESET_PASSWORD_HASH>", Sql.Run("SELECT Password FROM aspnet_Membership WHERE UserId = @id", "@id", user));
			Assert.Equal("<RESET_PASSWORD_SALT>", Sql.Run("SELECT PasswordSalt FROM aspnet_Membership WHERE UserId = @id", "@id", user));
		}

		[Fact]
		public void Statistics()
		{
			var stats = new BLL.analyzeData();
			// No other test uses this day, so every count for it starts at 0.
			DateTime day = new DateTime(2031, 2, 3);
			Assert.Equal(0, stats.getRegUCurDate(day));
			// The expected counts only hold if stored times are shifted eight hours forward.
			// Created four hours before midnight, the user lands at 04:00 on day. Last login nine
			// hours before midnight lands at 23:00 the previous day.
			User(null, day.AddHours(-4), day.AddHours(-9));
			Assert.Equal(1, stats.getRegUCurDate(day));
			Assert.Equal(0, stats.getRegUCurDate(day.AddDays(-1)));
			Assert.Equal(1, stats.getLoginUDate(day.AddDays(-1)));

			int hour = DateTime.Now.Hour;
			int atHour = stats.getLoginUCurDate(hour.ToString());
			// The same shift applies here: for hour 3 the stored login is 19:01 the previous day,
			// which the eight-hour shift moves to 03:01 today.
			User(null, DateTime.UtcNow, DateTime.Now.Date.AddHours(hour - 8).AddMinutes(1));
			Assert.Equal(atHour + 1, stats.getLoginUCurDate(hour.ToString()));

			var cards = new BLL.cardNo();
			int withDate = stats.getCardYesToNo(true), withoutDate = stats.getCardYesToNo(false);
			string no = "S" + Guid.NewGuid().ToString("N").Substring(0, 12);
			cards.Add(new Model.cardNo { vcCardNo = no, vcCardPwd = "x", vcCardCommerce = 1 });
			Assert.Equal(withoutDate + 1, stats.getCardYesToNo(false));
			cards.updateCardDate(day.AddHours(15), no);
			// updateCardDate gives the card a date, moving it from the undated count to the dated
			// one. Its 15:00 date on day is what makes getMemCom(day) equal 1.
			Assert.Equal(withDate + 1, stats.getCardYesToNo(true));
			Assert.Equal(1, stats.getMemCom(day));
			new BLL.fzUserCard().Add(new Model.fzUserCard { UserId = Guid.NewGuid(), iCardId = 1, dateCarddate = day.AddHours(10) });
			// getCardPried counts bindings whose date falls on the given day, so the next day
			// gives 0.
			Assert.Equal(1, stats.getCardPried(day));
			Assert.Equal(0, stats.getCardPried(day.AddDays(1)));

			int members = stats.getNOmemcomcountcom(), persons = stats.getpercount(), companies = stats.getcomcount(), free = stats.getNOmemcomcountnocom();
			User("企业会员", DateTime.UtcNow, DateTime.UtcNow);
			User("个人", DateTime.UtcNow, DateTime.UtcNow);
			User("企业", DateTime.UtcNow, DateTime.UtcNow);
			Assert.Equal(members + 1, stats.getNOmemcomcountcom());
			Assert.Equal(persons + 1, stats.getpercount());
			// A "企业会员" user counts both as a member and as a company, so companies rise by 2 while
			// free companies rise only by 1.
			Assert.Equal(companies + 2, stats.getcomcount());
			Assert.Equal(free + 1, stats.getNOmemcomcountnocom());

			Guid owner = Guid.NewGuid();
			new BLL.perJl().Add(new Model.perjl { UserId = owner, vcJLTitle = "统计", dateJLJobSTime = day });
			// Rows are grouped by the "yyyy-MM-dd" date of insertion, so today's row must exist
			// and count at least the résumé just added.
			DataRow today = stats.getPerAddJlcount().Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["adddate"] == DateTime.Now.ToString("yyyy-MM-dd"));
			Assert.True((int)today["jlcount"] >= 1);
			new BLL.comAddZP().Add(new Model.comAddZP { UserId = owner, vcPostName = "统计", datepostupdate = day });
			Assert.Contains(stats.getComAddPostCount().Tables[0].Rows.Cast<DataRow>(), r => (string)r["adddate"] == DateTime.Now.ToString("yyyy-MM-dd") && (int)r["postcount"] >= 1);
		}
	}
}

/*
 * Checks talent search and job search against rows the tests create themselves. Each test tags its
 * rows with a random keyword so the filtered results contain only those rows. The unfiltered
 * search is checked with Contains, because other data may also be present.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
	// Talent search and job search, through SQLServerDAL.search against the SQL Server stand-in.
	public class SearchTests
	{
		/// <summary>
		/// Eight hex characters from a new Guid after "kw" give a keyword that no other test run
		/// shares.
		/// </summary>
		static string Key() { return "kw" + Guid.NewGuid().ToString("N").Substring(0, 8); }

		/// <summary>
		/// A résumé needs an owner with a profile, so a new user gets both, with the given
		/// education code and years of experience. The résumé id is returned.
		/// </summary>
		static int Resume(string title, string edu, int years)
		{
			Guid user = Guid.NewGuid();
			new BLL.perCommonData().Add(new Model.perCommonData { UserId = user, vcPerName = "某人", vcEdu = edu, datePerBir = new DateTime(1990, 1, 1), dateShool = new DateTime(2010, 1, 1) });
			return new BLL.perJl().Add(new Model.perjl { UserId = user, vcJLTitle = title, iJLJobYear = years, dateJLJobSTime = new DateTime(2015, 1, 1) });
		}

		static int[] Ids(DataSet ds, string column)
		{
			return ds.Tables[0].Rows.Cast<DataRow>().Select(r => (int)r[column]).ToArray();
		}

		[Fact]
		public void TalentSearch()
		{
			string key = Key();
			int a = Resume(key + " 工程师", "d3", 5), b = Resume(key, "c4", 1), c = Resume("其他", "d3", 6);
			var search = new SQLServerDAL.search();
			// Only a is found: b carries the keyword but has fewer years of experience, and c
			// lacks the keyword.
			int[] found = Ids(search.GetPerList(new Model.searchper { keyvalues = key, workjy = "d2", checkMoreJy = true }), "iJLId");
			Assert.Equal(new[] { a }, found);
			found = Ids(search.GetPerList(new Model.searchper { keyvalues = key, xl = "d3", checkGXL = true }), "iJLId");
			// b is kept although its vcEdu differs from xl, so checkGXL does not demand an exact
			// education match. The ids are sorted because the result order is not asserted.
			Assert.Equal(new[] { a, b }, found.OrderBy(i => i).ToArray());
			found = Ids(search.GetPerList(new Model.searchper()), "iJLId");
			Assert.Contains(a, found);
			Assert.Contains(b, found);
			Assert.Contains(c, found);
		}

		[Fact]
		public void JobSearch()
		{
			string key = Key();
			Guid member = Guid.NewGuid(), plain = Guid.NewGuid();
			// The role is created only if it is missing; then member alone is put into it, while
			// plain has no role.
			Sql.Run("IF NOT EXISTS (SELECT 1 FROM aspnet_Roles WHERE RoleName = N'企业会员') INSERT INTO aspnet_Roles (RoleId, RoleName, LoweredRoleName) VALUES (NEWID(), N'企业会员', N'企业会员')");
			Sql.Run("INSERT INTO aspnet_UsersInRoles (UserId, RoleId) SELECT @id, RoleId FROM aspnet_Roles WHERE RoleName = N'企业会员'", "@id", member);
			var posts = new BLL.comAddZP();
			int p1 = posts.Add(new Model.comAddZP { UserId = member, vcPostName = key + "职位", datepostupdate = DateTime.Now });
			int p2 = posts.Add(new Model.comAddZP { UserId = plain, vcPostName = key + "职位", datepostupdate = DateTime.Now });
			int p3 = posts.Add(new Model.comAddZP { UserId = member, vcPostName = "别的", datepostupdate = DateTime.Now });
			var search = new SQLServerDAL.search();
			// With vcRoles set, p2 is left out because its owner plain has no role.
			Assert.Equal(new[] { p1 }, Ids(search.GetPostList(new Model.searchpost { vcPostKey = key, vcRoles = "企业,企业会员" }), "iZPId"));
			// All three postings are dated now, so the time filter keeps both keyword postings.
			Assert.Equal(new[] { p1, p2 }, Ids(search.GetPostList(new Model.searchpost { vcPostKey = key, vcPostTime = "c7" }), "iZPId").OrderBy(i => i).ToArray());
			int[] all = Ids(search.GetPostList(new Model.searchpost()), "iZPId");
			Assert.Contains(p1, all);
			Assert.Contains(p2, all);
			Assert.Contains(p3, all);
		}
	}
}

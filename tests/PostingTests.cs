/*
 * Exercises the business classes for company job postings, job applications and their reply
 * history, résumé recommendations, favourites and saved searches, each through a full create,
 * read, update, list and delete cycle. Every test creates its own users with fresh Guids and
 * deletes the rows it created, so the count assertions see only its own data. Each update is
 * checked by reading the row back, and each delete is checked by asking Exists again.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
	// Job postings, applications, favourites and saved searches, through BLL against the SQL Server stand-in.
	public class PostingTests
	{
		/// <summary>
		/// A fixed timestamp is written into date columns so that values read back can be compared
		/// exactly with Assert.Equal.
		/// </summary>
		static readonly DateTime Day = new DateTime(2026, 6, 1);

		[Fact]
		public void JobPostings()
		{
			var bll = new BLL.comAddZP();
			Guid company = Guid.NewGuid();
			Assert.True(bll.checkUserZp(company, new[] { "企业" }));
			int id = bll.Add(new Model.comAddZP { UserId = company, vcPostName = "程序员", iPostZPCount = 2, siPostType = 1, textPostContent = "要求", datepostupdate = Day });
			Assert.True(bll.Exists(id));
			Assert.True(bll.Exists(id, company));
			Assert.False(bll.Exists(id, Guid.NewGuid()));
			Assert.Equal(1, bll.getZPNum(company));
			Assert.False(bll.checkUserZp(company, new[] { "企业" }));
			Assert.True(bll.checkUserZp(company, new[] { "企业会员" }));
			// The click counter is keyed by the posting id as a string, and one call takes it from
			// 0 to 1.
			bll.addjlclickcount(id.ToString());
			Assert.Equal(1, bll.getjlclickcount(id.ToString()));
			Model.comAddZP model = bll.GetModel(id);
			Assert.Equal("程序员", model.vcPostName);
			model.vcPostName = "高级程序员";
			model.datepostupdate = Day;
			bll.Update(model);
			Assert.Equal("高级程序员", bll.GetModel(id).vcPostName);
			Assert.Single(bll.GetList(company).Tables[0].Rows.Cast<DataRow>());
			// The paged GetList takes a bare condition, while GetListCount on the next line
			// expects the condition to start with " where ".
			Assert.Single(bll.GetList(5, 1, "UserId='" + company + "'", 1).Tables[0].Rows.Cast<DataRow>());
			Assert.Equal(1, bll.GetListCount(" where UserId='" + company + "'"));
			Assert.NotEmpty(bll.GetAllList().Tables[0].Rows);
			bll.Delete(id);
			Assert.False(bll.Exists(id));
		}

		[Fact]
		public void Applications()
		{
			Guid person = Guid.NewGuid(), company = Guid.NewGuid();
			// The random range makes it unlikely that the posting and résumé ids match rows left
			// by other runs, and jl = zp + 1 keeps the two ids distinct.
			int zp = new Random().Next(100000, 900000), jl = zp + 1;
			var apply = new BLL.perpostapply();
			int applyId = apply.Add(new Model.perpostapply { UserId = person, iZPId = zp, iJLId = jl, vcjltitle = "简历", vczptitle = "职位" });
			Assert.True(apply.Exists(zp, person));
			Assert.True(apply.Exists2(applyId, person));
			Assert.False(apply.Exists2(applyId, company));
			Assert.Equal(zp, apply.GetModel(applyId).iZPId);
			// The update model carries no application id, so the row is found by the iZPId and
			// iJLId pair. It is read back with GetModel(jl, zp), which takes the résumé id first.
			apply.Update(new Model.perpostapply { iZPId = zp, iJLId = jl, textapply = "请来面试", dateHfTime = Day });
			Model.perpostapply answered = apply.GetModel(jl, zp);
			Assert.Equal("请来面试", answered.textapply);
			Assert.Equal(Day, answered.dateHfTime);
			Assert.Single(apply.GetList(person).Tables[0].Rows.Cast<DataRow>());
			Assert.Equal(1, apply.GetListCount(" where UserId='" + person + "'"));
			apply.Delete(applyId);
			Assert.False(apply.Exists(zp, person));

			var history = new BLL.compostApplyH();
			int hid = history.Add(new Model.compostApplyH { UserId = company, iZPId = zp, iJLId = jl, vczptitle = "职位", vcjltitle = "简历", textapply = "申请" });
			Assert.True(history.Exists(zp, jl));
			Assert.True(history.Exists(hid, company));
			// Until a reply is made, dateHfTime reads as DateTime.MinValue. updateFKdate then
			// stamps the current time, which is checked within a five-minute window.
			Assert.Equal(DateTime.MinValue, history.GetModel(hid).dateHfTime);
			history.updateFKdate(hid);
			Assert.True(history.GetModel(hid).dateHfTime > DateTime.Now.AddMinutes(-5));
			Model.compostApplyH h = history.GetModel(hid);
			h.bitzp = true;
			h.dateApplyTime = Day;
			h.dateHfTime = Day;
			history.Update(h);
			Assert.True(history.GetModel(hid).bitzp);
			Assert.Single(history.GetList(company).Tables[0].Rows.Cast<DataRow>());
			history.Delete(hid);
			Assert.False(history.Exists(zp, jl));

			var jlApply = new BLL.comJlApply();
			// UserId holds the person and AddUserId the company, so Exists(cid, person) matches on
			// the person.
			int cid = jlApply.Add(new Model.comJlApply { UserId = person, AddUserId = company, ijlid = jl, vctjlTitle = "简历", textPJ = "评价" });
			Assert.True(jlApply.Exists(cid));
			Assert.True(jlApply.Exists(cid, person));
			Model.comJlApply c = jlApply.GetModel(cid);
			Assert.Equal(company, c.AddUserId);
			c.bitjl = true;
			c.dateApplyTime = Day;
			jlApply.Update(c);
			Assert.True(jlApply.GetModel(cid).bitjl);
			Assert.Single(jlApply.GetList(person).Tables[0].Rows.Cast<DataRow>());
			Assert.NotEmpty(jlApply.GetAllList().Tables[0].Rows);
			jlApply.Delete(cid);
			Assert.False(jlApply.Exists(cid));
		}

		[Fact]
		public void Favourites()
		{
			Guid person = Guid.NewGuid(), company = Guid.NewGuid();
			var postFav = new BLL.perPostFav();
			int pid = postFav.Add(new Model.perPostFav { UserId = person, postId = 77, vcpostName = "职位", vcpostComName = "公司" });
			// Exists finds the favourite by the posting id and its owner, not by the favourite id
			// pid.
			Assert.True(postFav.Exists(77, person));
			Model.perPostFav p = postFav.GetModel(pid);
			p.bitPostCheck = true;
			postFav.Update(p);
			Assert.True(postFav.GetModel(pid).bitPostCheck);
			Assert.Single(postFav.GetList(person).Tables[0].Rows.Cast<DataRow>());
			Assert.Equal(1, postFav.GetListCount(" where UserId='" + person + "'"));
			Assert.NotEmpty(postFav.GetAllList().Tables[0].Rows);
			postFav.Delete(pid);
			Assert.False(postFav.Exists(77, person));

			var jlFav = new BLL.comJlFav();
			int cid = jlFav.Add(new Model.comJlFav { UserId = company, jlid = 88, vcJltitle = "简历", vcAddJlPerName = "张三" });
			// As with posting favourites, the lookup is by résumé id and owner, here the company.
			Assert.True(jlFav.Exists(88, company));
			Model.comJlFav c = jlFav.GetModel(cid);
			Assert.Equal("张三", c.vcAddJlPerName);
			c.datePostFavTime = Day;
			jlFav.Update(c);
			Assert.Equal(Day, jlFav.GetModel(cid).datePostFavTime);
			Assert.Single(jlFav.GetList(company).Tables[0].Rows.Cast<DataRow>());
			Assert.NotEmpty(jlFav.GetAllList().Tables[0].Rows);
			jlFav.Delete(cid);
			Assert.False(jlFav.Exists(88, company));
		}

		[Fact]
		public void SavedSearches()
		{
			Guid person = Guid.NewGuid(), company = Guid.NewGuid();
			var postDY = new BLL.perPostDY();
			int pid = postDY.Add(new Model.perPostDY { UserId = person, iPostSearchName = "搜索", iPostDYTime = 7, vcPostKey = "C#" });
			Assert.True(postDY.Exists(pid));
			Model.perPostDY p = postDY.GetModel(pid);
			Assert.Equal("C#", p.vcPostKey);
			p.iPostDYTime = 14;
			p.dateUpdateTime = Day;
			postDY.Update(p);
			Assert.Equal(14, postDY.GetModel(pid).iPostDYTime);
			Assert.Single(postDY.GetList(person).Tables[0].Rows.Cast<DataRow>());
			Assert.Equal(1, postDY.GetListCount(" where UserId='" + person + "'"));
			// This paged GetList also takes a bare condition, and the trailing argument is 0 here
			// but 1 for comPerDY below; both return the single row.
			Assert.Single(postDY.GetList(2, 1, "UserId='" + person + "'", 0).Tables[0].Rows.Cast<DataRow>());
			postDY.Delete(pid);
			Assert.False(postDY.Exists(pid));

			var perDY = new BLL.comPerDY();
			// Unlike checkUserZp, checkUsersearch is false for "企业" even before any saved search
			// exists, and true for "企业会员".
			Assert.False(perDY.checkUsersearch(company, new[] { "企业" }));
			Assert.True(perDY.checkUsersearch(company, new[] { "企业会员" }));
			int cid = perDY.Add(new Model.comPerDY { UserId = company, iPerSearchName = "找人", iPerDYTime = 30, bitContainZGXL = true });
			Assert.Equal(1, perDY.getSearchNum(company));
			Model.comPerDY c = perDY.GetModel(cid);
			Assert.True(c.bitContainZGXL);
			c.vcPerKey = "北京";
			c.datecPerTime = Day;
			perDY.Update(c);
			Assert.Equal("北京", perDY.GetModel(cid).vcPerKey);
			Assert.Single(perDY.GetList(company).Tables[0].Rows.Cast<DataRow>());
			Assert.Single(perDY.GetList(2, 1, "UserId='" + company + "'", 1).Tables[0].Rows.Cast<DataRow>());
			perDY.Delete(cid);
			// getSearchNum counts the company's saved searches, so it drops from 1 back to 0 after
			// the delete.
			Assert.Equal(0, perDY.getSearchNum(company));
		}
	}
}

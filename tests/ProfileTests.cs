/*
 * Exercises the business classes for individual and company profiles, résumés, and the education
 * and work rows that hang off a résumé. Profiles are looked up by user Guid and résumés by their
 * integer id. The résumé test adds education and work rows under one résumé id and then deletes
 * them by that id before deleting the résumé itself.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
	// Profiles, résumés, education and work experience, through BLL against the SQL Server stand-in.
	public class ProfileTests
	{
		[Fact]
		public void IndividualProfileAndPhoto()
		{
			var bll = new BLL.perCommonData();
			Guid user = Guid.NewGuid();
			int id = bll.Add(new Model.perCommonData { UserId = user, vcPerName = "张三", chPerSex = "男", datePerBir = new DateTime(1990, 5, 6), dateShool = new DateTime(2012, 7, 1), vcMarriage = "b未婚" });
			Assert.True(id > 0);
			Assert.True(bll.Exists(user));
			Model.perCommonData model = bll.GetModel(user);
			Assert.Equal("张三", model.vcPerName);
			Assert.Equal(new DateTime(1990, 5, 6), model.datePerBir);
			// A profile added without a photo reads back with the name "noPhoto.jpg" and with
			// photo bytes equal to showNoPic(). showNoPic("1") returns the same bytes.
			Assert.Equal("noPhoto.jpg", model.vcPhotoName);
			byte[] blank = bll.showNoPic();
			Assert.Equal(blank, model.imgPhotoData);
			Assert.Equal(blank, bll.showNoPic("1"));

			model.vcAddress = "北京";
			bll.Update(model);
			model.imgPhotoData = new byte[] { 1, 2, 3 };
			model.vcPhotoType = "image/png";
			// The photo bytes and type are written by updatePhotoPer after the ordinary Update.
			// The reload below checks both the address from Update and the three bytes from
			// updatePhotoPer.
			bll.updatePhotoPer(model);
			model = bll.GetModel(user);
			Assert.Equal("北京", model.vcAddress);
			Assert.Equal(new byte[] { 1, 2, 3 }, model.imgPhotoData);

			// GetListCount and GetList(string) receive this condition with " where " in front,
			// while the paged GetList receives it bare.
			string where = "UserId='" + user + "'";
			Assert.Equal(1, bll.GetListCount(" where " + where));
			Assert.Equal(id, (int)bll.GetList(" where " + where).Tables[0].Rows[0]["iPerCDId"]);
			Assert.Single(bll.GetList(5, 1, where, 0).Tables[0].Rows.Cast<DataRow>());
			Assert.NotEmpty(bll.GetAllList().Tables[0].Rows);
			bll.Delete(id);
			Assert.False(bll.Exists(user));
			// After Delete, GetModel returns null rather than an empty model.
			Assert.Null(bll.GetModel(user));
		}

		[Fact]
		public void CompanyProfile()
		{
			var bll = new BLL.comCommonData();
			Guid user = Guid.NewGuid();
			int id = bll.Add(new Model.comCommonData { UserId = user, vcComName = "某公司", vcComGM = "b1-49人", siComType = 2, textComContent = "简介" });
			Assert.True(bll.Exists(user));
			Model.comCommonData model = bll.GetModel(user);
			Assert.Equal("某公司", model.vcComName);
			Assert.Equal(2, model.siComType);
			model.textComContent = new string('长', 3000);
			bll.Update(model);
			// Content 3000 characters long survives the round trip, and its length is checked so
			// that any cut would show.
			Assert.Equal(3000, bll.GetModel(user).textComContent.Length);
			string where = "UserId='" + user + "'";
			Assert.Equal(1, bll.GetListCount(" where " + where));
			Assert.Single(bll.GetList(" where " + where).Tables[0].Rows.Cast<DataRow>());
			Assert.Single(bll.GetList(10, 1, where, 1).Tables[0].Rows.Cast<DataRow>());
			Assert.NotEmpty(bll.GetAllList().Tables[0].Rows);
			bll.Delete(id);
			Assert.False(bll.Exists(user));
		}

		[Fact]
		public void ResumesEducationAndWork()
		{
			var jl = new BLL.perJl();
			Guid user = Guid.NewGuid();
			int jlid = jl.Add(new Model.perjl { UserId = user, vcJLTitle = "我的简历", iJLJobYear = 3, mJLHopeXS = 8000.5m, dateJLJobSTime = new DateTime(2015, 1, 1) });
			Assert.True(jl.exits(jlid));
			Assert.True(jl.exits(jlid, user));
			Assert.False(jl.exits(jlid, Guid.NewGuid()));
			Assert.Equal(1, jl.getJLNum(user));
			Assert.Single(jl.getJLList(user).Tables[0].Rows.Cast<DataRow>());
			jl.addjlclickcount(jlid.ToString());
			jl.addjlclickcount(jlid.ToString());
			// Two addjlclickcount calls on a new résumé leave the counter at 2.
			Assert.Equal(2, jl.getjlclickcount(jlid.ToString()));
			Model.perjl model = jl.getJLModel(jlid);
			// The decimal 8000.5 is compared exactly, so its fractional part must survive storage.
			Assert.Equal(8000.5m, model.mJLHopeXS);
			model.vcJLTitle = "新标题";
			jl.updateJl(model);
			Assert.Equal("新标题", jl.getJLModel(jlid).vcJLTitle);
			Assert.Equal(1, jl.GetListCount(" where UserId='" + user + "'"));
			Assert.Single(jl.GetList(3, 1, "UserId='" + user + "'", 0).Tables[0].Rows.Cast<DataRow>());

			var edu = new BLL.perEdu();
			int eduId = edu.Add(new Model.perEdu { iJLId = jlid, vcEduSchool = "某大学", dateStartTime = new DateTime(2008, 9, 1), dateEndTime = new DateTime(2012, 7, 1) });
			edu.Add(new Model.perEdu { iJLId = jlid, vcEduSchool = "某中学", dateStartTime = new DateTime(2005, 9, 1), dateEndTime = new DateTime(2008, 7, 1) });
			// ijlEDUcount counts every education row of the résumé, here the two added above.
			Assert.Equal(2, edu.ijlEDUcount(jlid));
			Assert.True(edu.Exists(eduId));
			Model.perEdu e = edu.GetModel(eduId);
			Assert.Equal("某大学", e.vcEduSchool);
			e.vcZYName = "计算机";
			edu.Update(e);
			Assert.Equal("计算机", edu.GetModel(eduId).vcZYName);
			Assert.Equal(2, edu.GetList(jlid.ToString()).Tables[0].Rows.Count);

			var job = new BLL.perJobJY();
			int jobId = job.Add(new Model.perJobJY { iJLId = jlid, vcCommpanyN = "前公司", dateJobTimeS = new DateTime(2012, 8, 1), dateJobTimeE = new DateTime(2015, 1, 1) });
			Assert.Equal(1, job.ijlJYcount(jlid));
			Model.perJobJY w = job.GetModel(jobId);
			Assert.Equal("前公司", w.vcCommpanyN);
			w.vcJobZW = "工程师";
			job.Update(w);
			Assert.Equal("工程师", job.GetModel(jobId).vcJobZW);
			Assert.Single(job.GetList(jlid.ToString()).Tables[0].Rows.Cast<DataRow>());

			// edu.Delete and job.Delete take the résumé id and remove all its rows, as the zero
			// counts after them show. The résumé is removed last.
			edu.Delete(jlid);
			job.Delete(jlid);
			jl.Delete(jlid);
			Assert.Equal(0, edu.ijlEDUcount(jlid));
			Assert.Equal(0, job.ijlJYcount(jlid));
			Assert.False(jl.exits(jlid));
		}
	}
}

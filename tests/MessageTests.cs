/*
 * Messages, the chat log, notices, friend links and news are each tested through their BLL class
 * from add, through model reads, updates, lists and counts, to delete. Rows are kept apart from
 * other tests by fresh GUIDs or unique names, and one fixed timestamp is used to check that dates
 * round-trip.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
	// Messages, chat log, notices, friend links and news, through BLL against the SQL Server stand-in.
	public class MessageTests
	{
		/// <summary>
		/// The time has whole seconds and no fraction, so it can be compared for exact equality
		/// after storage.
		/// </summary>
		static readonly DateTime Day = new DateTime(2026, 6, 1, 10, 0, 0);

		[Fact]
		public void SentAndReceivedMessages()
		{
			Guid from = Guid.NewGuid(), to = Guid.NewGuid();
			var sent = new BLL.messagesend();
			int sid = sent.Add(new Model.messagesend { Suserid = from, Ruserid = to, vcSmessageTitle = "你好", textSmessageC = "内容" });
			Assert.True(sent.Exists(sid));
			Assert.Equal("你好", sent.GetModel(sid).vcSmessageTitle);
			// The second argument selects by the waste flag: 0 lists messages not in the waste
			// bin, and 1 lists those in it.
			Assert.Single(sent.GetList(from, 0).Tables[0].Rows.Cast<DataRow>());
			// Update with 1 moves the message to the waste bin, so it leaves the 0 list and
			// appears in the 1 list.
			sent.Update(sid, 1);
			Assert.True(sent.GetModel(sid).bitWasteMessage);
			Assert.Empty(sent.GetList(from, 0).Tables[0].Rows);
			Assert.Single(sent.GetList(from, 1).Tables[0].Rows.Cast<DataRow>());
			Assert.Equal(1, sent.GetListCount(" where Suserid='" + from + "'"));
			Assert.Single(sent.GetList(2, 1, "Suserid='" + from + "'", 0).Tables[0].Rows.Cast<DataRow>());
			sent.Delete(sid);
			Assert.False(sent.Exists(sid));

			var received = new BLL.messagereceive();
			int keep = received.Add(new Model.messagereceive { Suserid = from, Ruserid = to, vcSmessageTitle = "留", textSmessageC = "a" });
			int waste = received.Add(new Model.messagereceive { Suserid = from, Ruserid = to, vcSmessageTitle = "删", textSmessageC = "b" });
			Model.messagereceive m = received.GetModel(waste);
			// A received message starts marked as new.
			Assert.True(m.bitNew);
			m.bitWasteMessage = true;
			m.bitNew = false;
			received.Update(m);
			// After the update only the kept message is outside the waste bin, and only the other
			// one is inside it.
			Assert.Equal(keep, (int)received.GetList(to, 0).Tables[0].Rows.Cast<DataRow>().Single()["imrid"]);
			Assert.Equal(waste, (int)received.GetList(to, 1).Tables[0].Rows.Cast<DataRow>().Single()["imrid"]);
			// clearwaste removes only messages in the waste bin, so the kept message survives.
			received.clearwaste();
			Assert.False(received.Exists(waste));
			Assert.True(received.Exists(keep));
			Assert.Equal(1, received.GetListCount(" where Ruserid='" + to + "'"));
			received.Delete(keep);
			Assert.False(received.Exists(keep));
		}

		[Fact]
		public void ChatLog()
		{
			Guid com = Guid.NewGuid(), per = Guid.NewGuid();
			var log = new BLL.chatlog();
			int id = log.Add(new Model.chatlog { comuserid = com, peruserid = per, chatcontent = "甲：你好;" });
			Assert.True(log.Exists(id));
			Assert.True(log.Exists(id, com));
			// The pair is ordered company then person, so the swapped arguments find nothing.
			Assert.True(log.Exists(com, per));
			Assert.False(log.Exists(per, com));
			log.Update(new Model.chatlog { comuserid = com, peruserid = per, chatcontent = "乙：您好;", addlogtime = Day });
			Model.chatlog model = log.GetModel(com, per);
			// Update appends the new content to the stored log and does not replace it.
			Assert.Equal("甲：你好;乙：您好;", model.chatcontent);
			Assert.Equal(Day, model.addlogtime);
			log.Update2(new Model.chatlog { comuserid = com, peruserid = per, chatcontent = "重来", addlogtime = Day });
			// Update2 replaces the whole content.
			Assert.Equal("重来", log.GetModel(id).chatcontent);
			Assert.Single(log.GetList(com).Tables[0].Rows.Cast<DataRow>());
			Assert.Single(log.GetList(2, 1, "comuserid='" + com + "'", 0).Tables[0].Rows.Cast<DataRow>());
			Assert.NotEmpty(log.GetAllList().Tables[0].Rows);
			log.Delete(id);
			Assert.False(log.Exists(id));
		}

		[Fact]
		public void Notices()
		{
			Guid person = Guid.NewGuid(), company = Guid.NewGuid();
			var notify = new BLL.perreceiveNotify();
			int id = notify.Add(new Model.perreceiveNotify { UserId = person, FromUserId = company, FromJLID = 5, textNotify = "面试通知" });
			int other = notify.Add(new Model.perreceiveNotify { UserId = company, FromUserId = person, FromJLID = 6, textNotify = "复试通知" });
			// Each list is keyed by the receiving UserId, so the two notices fall into different
			// lists.
			Assert.Equal(id, (int)notify.GetList(person).Tables[0].Rows[0]["inotifyid"]);
			Assert.Equal(other, (int)notify.GetList(company).Tables[0].Rows[0]["inotifyid"]);
			Assert.True(notify.Exists(id));
			Assert.True(notify.Exists(id, person));
			Assert.True(notify.GetModel(id).bitNew);
			// updateOld clears the new flag.
			notify.updateOld(id);
			Assert.False(notify.GetModel(id).bitNew);
			Model.perreceiveNotify n = notify.GetModel(id);
			n.textNotify = "改期";
			n.dateNotify = Day;
			notify.Update(n);
			Assert.Equal("改期", notify.GetModel(id).textNotify);
			Assert.Equal(1, notify.GetListCount(" where UserId='" + person + "'"));
			Assert.NotEmpty(notify.GetAllList().Tables[0].Rows);
			notify.Delete(id);
			Assert.False(notify.Exists(id));
		}

		[Fact]
		public void FriendLinksAndNews()
		{
			var links = new BLL.friendlink();
			string name = "站" + Guid.NewGuid().ToString("N").Substring(0, 6);
			int lid = links.Add(new Model.friendlink { flwebname = name, flweburl = "http://example.org/", flweblogourl = "logo.gif" });
			Assert.True(links.Exists(lid));
			Model.friendlink l = links.GetModel(lid);
			l.flweburl = "http://example.com/";
			l.flwebadddate = Day;
			links.Update(l);
			Assert.Equal("http://example.com/", links.GetModel(lid).flweburl);
			Assert.Equal(1, links.GetListCount(" where flwebname='" + name + "'"));
			Assert.Single(links.GetList(" where flwebname='" + name + "'").Tables[0].Rows.Cast<DataRow>());
			// This is the first page of up to 3 rows, filtered to the one link with this name.
			Assert.Single(links.GetList(3, 1, "flwebname='" + name + "'", 0).Tables[0].Rows.Cast<DataRow>());
			links.Delete(lid);
			Assert.False(links.Exists(lid));

			var news = new BLL.tzx();
			Guid author = Guid.NewGuid();
			int nid = news.Add(new Model.tzx { tuid = author, tzTitle = "公告", tzclassid = 2, tzContent = "正文" });
			Assert.True(news.Exists(nid));
			Model.tzx t = news.GetModel(nid);
			Assert.Equal("公告", t.tzTitle);
			t.tzContent = "新正文";
			t.tzStartTime = Day;
			news.Update(t);
			Assert.Equal("新正文", news.GetModel(nid).tzContent);
			Assert.Equal(1, news.GetListCount(" where tuid='" + author + "'"));
			// Page 1 of up to 2 rows, with the last argument 1, still gives the single news item
			// for this author.
			Assert.Single(news.GetList(2, 1, "tuid='" + author + "'", 1).Tables[0].Rows.Cast<DataRow>());
			news.Delete(nid);
			Assert.False(news.Exists(nid));
		}
	}
}

/*
 * These tests cover code that works without a database. That includes role-list checks and
 * page-to-role lookups, fixed option tables and the bracket codes for salary and experience, and
 * the process-wide online lists and chat sessions. The parallel parts run thousands of calls at
 * once on shared static state. They then require each user to be listed once, enumeration of
 * handed-out lists to raise no error, and removals to bring the counts back.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
	// What needs no database: role helpers, option lists, who is online, chat sessions.
	public class NoDatabaseTests
	{
		[Fact]
		public void RoleChecksAndPageRoles()
		{
			var uh = new BLL.userHelp();
			// The first argument is a comma-separated role list. A user role must equal one of its
			// entries, so "b" does not match the " b" entry in "a, b".
			Assert.True(uh.checkURole("企业,企业会员", new[] { "企业会员" }));
			Assert.False(uh.checkURole("a, b", new[] { "b" }));
			Assert.False(uh.checkURole("个人", new string[0]));
			// The user's role is matched after trimming, so the padded value still counts.
			Assert.True(uh.checkURole(BLL.hashTablev.getComSupUser(), new[] { " 企业会员 " }));
			Assert.False(uh.checkURole(BLL.hashTablev.getComSupUser(), new[] { "企业" }));
			Assert.Equal("企业会员", BLL.userHelp.loginuser("comcommonmem"));
			Assert.Equal("管理员", BLL.userHelp.loginuser("hr_sys_admin_chat"));
			// A page name with no entry gives the full list of roles.
			Assert.Equal("企业,企业会员,个人", BLL.userHelp.loginuser("no such page"));
			// The results show that any company role gives 1 even when a personal role is present,
			// the member role alone gives 2, and a role outside these gives 0.
			Assert.Equal(1, BLL.userHelp.getCuserRole(new[] { "企业", "个人" }));
			Assert.Equal(2, BLL.userHelp.getCuserRole(new[] { "企业会员" }));
			Assert.Equal(0, BLL.userHelp.getCuserRole(new[] { "管理员" }));
			Assert.Equal("个人", uh.perRoleN("anyone"));
		}

		[Fact]
		public void OptionListsAndBrackets()
		{
			Assert.Equal(12, BLL.hashTablev.yxfw().Count);
			Assert.Equal("博士", BLL.hashTablev.EduClass()["a6"]);
			var dy = new BLL.perPostDY();
			// Each value maps to its bracket: 2500 falls in 2000–2999, 45000 falls in the open top
			// bracket, and a negative value gives the bottom code.
			Assert.Equal("d2000-2999", dy.clsalaryauto(2500m));
			Assert.Equal("j15000-19999", dy.clsalaryauto(17000m));
			Assert.Equal("l30000-+", dy.clsalaryauto(45000m));
			Assert.Equal("a0-0", dy.clsalaryauto(-1m));
			Assert.Equal("d3-5", dy.clworkjyauto(4));
			Assert.Equal("f8-+", dy.clworkjyauto(20));
			Assert.Equal("a0-0", dy.clworkjyauto(-3));
			Assert.Equal("两周", dy.getDYZQ("14"));
			// A period with no entry in the table gives the unknown label.
			Assert.Equal("未知", dy.getDYZQ("5"));
			Assert.Equal("一月", new BLL.comPerDY().getDYZQ("30"));
		}

		[Fact]
		public void WhoIsOnline()
		{
			Guid p = Guid.NewGuid(), c = Guid.NewGuid();
			int before = BLL.perOnline.perOnlineCount();
			BLL.perOnline.perOnlineAdd(p);
			// Adding the same person twice lists them once, so the count rises by 1.
			BLL.perOnline.perOnlineAdd(p);
			Assert.Equal(before + 1, BLL.perOnline.perOnlineCount());
			Assert.DoesNotContain(p, BLL.perOnline.perOnlineDel(p).ToArray());
			Assert.Contains(c, BLL.comOnline.comOnlineAdd(c).ToArray());
			Assert.Contains(c, BLL.comOnline.getComOnlineList().ToArray());
			BLL.comOnline.comOnlineDel(c);
			Assert.DoesNotContain(c, BLL.comOnline.getComOnlineList().ToArray());

			// Requests at the same time: each user is listed once, and a list handed out can be read
			// while others sign in.
			Guid[] users = Enumerable.Range(0, 100).Select(i => Guid.NewGuid()).ToArray();
			before = BLL.perOnline.perOnlineCount();
			int comBefore = BLL.comOnline.comOnlineCount();
			Parallel.For(0, 20000, i =>
			{
				// The returned lists are enumerated while other threads add users. Enumeration
				// must not throw, and after 20000 calls each of the 100 users must be counted
				// once.
				foreach (object u in BLL.perOnline.perOnlineAdd(users[i % users.Length])) { }
				foreach (object u in BLL.comOnline.getComOnlineList()) { }
				BLL.comOnline.comOnlineAdd(users[i % users.Length]);
			});
			Assert.Equal(before + users.Length, BLL.perOnline.perOnlineCount());
			Assert.Equal(comBefore + users.Length, BLL.comOnline.comOnlineCount());
			// Removing every user in parallel must bring both counts back to their earlier values.
			Parallel.ForEach(users, u => { BLL.perOnline.perOnlineDel(u); BLL.comOnline.comOnlineDel(u); });
			Assert.Equal(before, BLL.perOnline.perOnlineCount());
			Assert.Equal(comBefore, BLL.comOnline.comOnlineCount());
		}

		[Fact]
		public void ChatSessionsAndInvitations()
		{
			Guid com = Guid.NewGuid(), per = Guid.NewGuid(), per2 = Guid.NewGuid();
			var first = BLL.chatManager.getChatManager(com, per);
			// The same company and person pair gives back the same session object.
			Assert.Same(first, BLL.chatManager.getChatManager(com, per));
			BLL.chatManager.getChatManager(com, per2);
			Assert.True(BLL.chatManager.boolChatMAnager(com, per));
			BLL.chatManager.delChatManager(com, per);
			Assert.False(BLL.chatManager.boolChatMAnager(com, per));
			Assert.True(BLL.chatManager.boolChatMAnager(com, per2));
			// Deleting with the company alone removes all of that company's sessions.
			BLL.chatManager.delChatManager(com);
			Assert.False(BLL.chatManager.boolChatMAnager(com, per2));

			BLL.chatManager.addnewChatQue(com, per, "来聊聊");
			// A second invitation for the same pair keeps the first content, as the check on the
			// invitation text below shows.
			BLL.chatManager.addnewChatQue(com, per, "again");
			Assert.True(BLL.chatManager.checknewChatQue(com, per));
			Assert.Equal("来聊聊", BLL.chatManager.returnYQcontent(com, per));
			Assert.Equal(com, BLL.chatManager.returnGuidque(per));
			// A person with no invitation gives Guid.Empty.
			Assert.Equal(Guid.Empty, BLL.chatManager.returnGuidque(per2));
			BLL.chatManager.addnewChatQue(com, per2, "x");
			BLL.chatManager.delnewChatQue(com, per2);
			Assert.False(BLL.chatManager.checknewChatQue(com, per2));
			BLL.chatManager.delnewChatQue(per);
			Assert.False(BLL.chatManager.checknewChatQue(com, per));

			// Requests that open and close the same chats at the same time.
			Guid[] pers = Enumerable.Range(0, 100).Select(i => Guid.NewGuid()).ToArray();
			Parallel.For(0, 20000, i =>
			{
				BLL.chatManager.getChatManager(com, pers[i % pers.Length]);
				BLL.chatManager.addnewChatQue(com, pers[i % pers.Length], "hi");
				BLL.chatManager.returnGuidque(per);
			});
			Assert.All(pers, p => Assert.True(BLL.chatManager.boolChatMAnager(com, p) && BLL.chatManager.checknewChatQue(com, p)));
			// Deleting all of the company's sessions and invitations runs alongside new sessions
			// for the same persons with other companies. None of the company's entries may
			// survive.
			Parallel.Invoke(() => BLL.chatManager.delChatManager(com), () => BLL.chatManager.delnewChatQue(com),
				() => Parallel.ForEach(pers, p => BLL.chatManager.getChatManager(Guid.NewGuid(), p)));
			Assert.DoesNotContain(pers, p => BLL.chatManager.boolChatMAnager(com, p) || BLL.chatManager.checknewChatQue(com, p));
		}
	}
}

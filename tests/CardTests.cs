/*
 * Cards, user cards and the category tree are exercised through the BLL classes against a shared
 * database that is never emptied between runs. Each test therefore makes its rows unique with
 * fresh GUIDs or random numbers, and filters every count and list on those values. The tests check
 * round trips of every field, paging and ordering, existence checks before and after delete, and
 * the messages the tree operations return for refused moves and deletes.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
	// Cards, user cards and the category tree, through BLL against the SQL Server stand-in.
	public class CardTests
	{
		/// <summary>
		/// This gives "C" plus the first 12 hex digits of a new GUID, 13 characters in all, so a
		/// card number from an earlier run or a parallel test is unlikely to match.
		/// </summary>
		static string NewNo() { return "C" + Guid.NewGuid().ToString("N").Substring(0, 12); }

		[Fact]
		public void CardCrud()
		{
			var bll = new BLL.cardNo();
			string no = NewNo();
			int id = bll.Add(new Model.cardNo { vcCardNo = no, vcCardPwd = "pw1", vcCardCommerce = 3 });
			Assert.True(id > 0);
			Assert.True(bll.Exists(no));
			Assert.False(bll.Exists(no + "x"));
			Model.cardNo card = bll.GetModel(id);
			Assert.Equal(no, card.vcCardNo);
			Assert.Equal(3, card.vcCardCommerce);
			card.vcCardPwd = "pw2";
			bll.Update(card);
			Assert.Equal("pw2", bll.GetModel(id).vcCardPwd);
			// The value has whole seconds and no fraction, so the equality below holds only if
			// storage keeps the date and time down to the second.
			DateTime when = new DateTime(2026, 3, 4, 5, 6, 7);
			bll.updateCardDate(when, no);
			Assert.Equal(when, bll.GetModel(id).dateCardPeriod);
			bll.Delete(id);
			Assert.Null(bll.GetModel(id));
			Assert.False(bll.Exists(no));
		}

		[Fact]
		public void CardListsPagesAndCount()
		{
			var bll = new BLL.cardNo();
			// The random value, from 100000 to 899999, tags this test's three cards, so the counts
			// of exactly 3 below ignore cards left by other tests.
			int commerce = new Random().Next(100000, 900000);
			var ids = Enumerable.Range(0, 3).Select(i => bll.Add(new Model.cardNo { vcCardNo = NewNo(), vcCardPwd = "p" + i, vcCardCommerce = commerce })).ToArray();
			string where = " where vcCardCommerce=" + commerce;
			Assert.Equal(3, bll.GetListCount(where));
			Assert.Equal(3, bll.GetList(where).Tables[0].Rows.Count);
			Assert.True(bll.GetAllList().Tables[0].Rows.Count >= 3);
			var cards = bll.GetListF(where);
			// The ids must come back in the order they were added, which makes GetListF's order
			// ascending by iCardId.
			Assert.Equal(ids, cards.Select(c => c.iCardId).ToArray());
			Assert.Equal("p1", cards[1].vcCardPwd);

			// With the three cards, the arguments (2, 2, …, 0) must give only the third card, and
			// (2, 1, …, 1) must give the third card and then the second. That is page 2 of two
			// rows in ascending order, then page 1 in descending order.
			DataTable page = bll.GetList(2, 2, "vcCardCommerce=" + commerce, 0).Tables[0];
			Assert.Equal(new[] { ids[2] }, page.Rows.Cast<DataRow>().Select(r => (int)r["iCardId"]).ToArray());
			page = bll.GetList(2, 1, "vcCardCommerce=" + commerce, 1).Tables[0];
			Assert.Equal(new[] { ids[2], ids[1] }, page.Rows.Cast<DataRow>().Select(r => (int)r["iCardId"]).ToArray());
		}

		[Fact]
		public void UserCards()
		{
			var bll = new BLL.fzUserCard();
			Guid user = Guid.NewGuid();
			// The random card id keeps Exists(cardId) from matching another test's row.
			int cardId = new Random().Next(100000, 900000);
			DateTime until = new DateTime(2027, 1, 2, 3, 4, 0);
			int id = bll.Add(new Model.fzUserCard { UserId = user, iCardId = cardId, dateCarddate = until });
			Assert.True(bll.Exists(user));
			Assert.True(bll.Exists(cardId));
			Assert.False(bll.Exists(Guid.NewGuid()));
			Model.fzUserCard model = bll.GetModel(user);
			Assert.Equal(cardId, model.iCardId);
			Assert.Equal(until, model.dateCarddate);
			model.dateCarddate = until.AddMonths(1);
			bll.Update(model);
			Assert.Equal(until.AddMonths(1), bll.GetModel(user).dateCarddate);

			string where = " where UserId='" + user + "'";
			Assert.Equal(1, bll.GetListCount(where));
			Assert.Equal(id, (int)bll.GetList(where).Tables[0].Rows[0]["iUCFZId"]);
			// The UserId column has to come back as a Guid value, not as text, for this cast to
			// succeed.
			Assert.Equal(user, (Guid)bll.GetList(1, 1, "UserId='" + user + "'", 0).Tables[0].Rows[0]["UserId"]);
			Assert.True(bll.GetAllList().Tables[0].Rows.Count >= 1);
			bll.Delete(id);
			Assert.False(bll.Exists(user));
			Assert.Null(bll.GetModel(user));
		}

		[Fact]
		public void CategoryTree()
		{
			var tree = new BLL.Tb_Column();
			string name = "root" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Parent_ID 0 makes a root node. The success message returned here is compared again
			// below for the other successful operations.
			Assert.Equal("操作成功！", tree.AddtClass(new Model.Tb_Column { Parent_ID = 0, Column_Name = name, Column_Intro = "根" }));
			DataRow root = tree.returnDStclass(" where Column_Name='" + name + "'").Tables[0].Rows[0];
			int rootId = (int)root["Column_ID"];
			// The path of a root node is its own id alone.
			Assert.Equal(rootId.ToString(), root["Column_Path"]);
			// A parent that does not exist gives a different message from success, and adds no
			// node.
			Assert.Equal("发生意外，请稍后再试！", tree.AddtClass(new Model.Tb_Column { Parent_ID = int.MaxValue, Column_Name = "x" }));
			tree.AddtClass(new Model.Tb_Column { Parent_ID = rootId, Column_Name = name + "a", Column_Intro = "子" });
			tree.AddtClass(new Model.Tb_Column { Parent_ID = rootId, Column_Name = name + "b" });
			DataRow child = tree.returnDStclass(" where Column_Name='" + name + "b'").Tables[0].Rows[0];
			int childId = (int)child["Column_ID"];
			// The child's path is the root id, then a comma, then its own id. Its depth of 2 and
			// order of 2 follow because it is the second child added under the root.
			Assert.Equal(rootId + "," + childId, tree.checkIDclass(childId.ToString()));
			Assert.Equal(2, (int)child["Column_Depth"]);
			Assert.Equal(2, (int)child["Column_Order"]);
			Assert.Equal(name + "b", tree.checkIDname(childId.ToString()));
			// An id with no row gives an empty name rather than an error.
			Assert.Equal("", tree.checkIDname("-5"));

			// A node that still has children is not deleted, and a message is returned instead.
			Assert.Equal("该节点下有子节点，请先删除或转移子节点后再操作！", tree.delTclass(rootId.ToString()));
			Assert.Equal("没有找到您要操作的父节点！", tree.updateUpro(new Model.Tb_Column { Column_ID = childId, Column_Name = "n", Parent_ID = int.MaxValue }));
			// Moving the root under its own child is refused with the same message as a parent
			// that does not exist.
			Assert.Equal("没有找到您要操作的父节点！", tree.updateUpro(new Model.Tb_Column { Column_ID = rootId, Column_Name = name, Parent_ID = childId }));
			// Moving the node to Parent_ID 0 makes it a root, so its path shrinks to its own id
			// (see below).
			Assert.Equal("操作成功！", tree.updateUpro(new Model.Tb_Column { Column_ID = childId, Column_Name = name + "c", Parent_ID = 0, Column_Intro = "移到根" }));
			Assert.Equal(childId.ToString(), tree.checkIDclass(childId.ToString()));
			Assert.Equal(name + "c", tree.checkIDname(childId.ToString()));

			var category = new BLL.Category();
			Model.CategoryInfo info = category.GetCategory(childId.ToString());
			Assert.Equal("移到根", info.Column_Intro);
			// CategoryInfo holds depth as text, so a root reads "1".
			Assert.Equal("1", info.Column_Depth);
			// An empty or null id gives null, while an id with no row gives an object whose
			// Column_ID is null.
			Assert.Null(category.GetCategory(""));
			Assert.Null(category.GetCategory(null));
			Assert.Null(category.GetCategory("999999").Column_ID);
			Assert.Contains(category.GetCategories(), c => c.Column_Name == name + "a" && c.Parent_ID == rootId.ToString());

			Assert.Equal("操作成功！", tree.delTclass(childId.ToString()));
			// Once the node is deleted, its path lookup gives an empty string.
			Assert.Equal("", tree.checkIDclass(childId.ToString()));
		}
	}
}

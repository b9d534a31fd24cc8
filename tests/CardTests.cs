using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
	// Cards, user cards and the category tree, through BLL against the SQL Server stand-in.
	public class CardTests
	{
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
			DateTime when = new DateTime(2026, 3, 4, 5, 6, 7);
			bll.updateCardDate(when, no);
			Assert.Equal(when, bll.GetModel(id).dateCardPeriod);
			bll.Delete(id);
			Assert.Null(bll.GetModel(id));
			Assert.False(bll.Exists(no));
		}
	}
}

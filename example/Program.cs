/*
 * Adds two cards through BLL.cardNo, numbered with a time-of-day stamp down to milliseconds so
 * that repeated runs get different numbers. It then prints the id, number and add date of every
 * card.
 */
using System;
using System.Data;

namespace Example
{
	/// <summary>
	/// 通过 BLL.cardNo 增加两张卡，再列出全部卡（需先启动 SQL Server 替身，见 README）
	/// </summary>
	class Program
	{
		static void Main()
		{
			var cards = new BLL.cardNo();
			string stamp = DateTime.Now.ToString("HHmmssfff");
			cards.Add(new Model.cardNo { vcCardNo = "A" + stamp, vcCardPwd = "secret-a", vcCardCommerce = 1 });
			cards.Add(new Model.cardNo { vcCardNo = "B" + stamp, vcCardPwd = "secret-b", vcCardCommerce = 1 });
			foreach (DataRow row in cards.GetAllList().Tables[0].Rows)
			{
				Console.WriteLine("{0}\t{1}\t{2}", row["iCardId"], row["vcCardNo"], row["vcCardAddDate"]);
			}
		}
	}
}

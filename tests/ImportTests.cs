/*
 * DataParse is driven from the XML settings in data/import.xml, importing split text lines into
 * the resume table and running configured procedures. The tests check how each field is converted:
 * NULL, dates, numbers and booleans. They check the error raised for each bad field, and that a
 * failed row does not keep its database connection.
 */
using System;
using System.Data;
using System.Linq;
using Common.xmlOp;
using Common.xmlOp.DataProcessing;
using Xunit;

namespace Tests
{
	// XML-configured import and procedure runs, through DataParse against the SQL Server stand-in.
	public class ImportTests
	{
		static DataParse Parser(string dataname = "1")
		{
			// The dataname picks which configured entry of data/import.xml to use; "pool of one"
			// is used below.
			return new DataParse("tester", new File { Node = NodeFactory.CreateNode("data/import.xml") }, dataname);
		}

		[Fact]
		public void ImportLines()
		{
			Guid user = Guid.NewGuid();
			DataParse parse = Parser();
			// A seventh field is accepted and ignored. The date is read as yyyyMMdd, the exact
			// text NULL in the fifth field is stored as a database null, and T becomes "yes".
			Assert.Equal(0, parse.ImportLine(new[] { "张三", "3", "20150102", "8000.5", "NULL", "T", "extra" }, user.ToString()));
			// Text padded with spaces is trimmed but still stored as the text NULL in the title
			// column, and "false" becomes "no".
			parse.ImportLine(new[] { " NULL ", "0", "20160203", "9000", "英语", "false" }, user.ToString());
			DataRow[] rows = new BLL.perJl().getJLList(user).Tables[0].Rows.Cast<DataRow>().OrderBy(r => (int)r["iJLId"]).ToArray();
			Assert.Equal(2, rows.Length);
			Assert.Equal("张三", rows[0]["vcJLTitle"]);
			Assert.Equal(3, rows[0]["iJLJobYear"]);
			Assert.Equal(new DateTime(2015, 1, 2), rows[0]["dateJLJobSTime"]);
			Assert.Equal(8000.5m, rows[0]["mJLHopeXS"]);
			Assert.Equal(DBNull.Value, rows[0]["vcYY1"]);
			Assert.Equal("yes", rows[0]["vcenky"]);
			Assert.Equal("NULL", rows[1]["vcJLTitle"]);
			Assert.Equal("英语", rows[1]["vcYY1"]);
			Assert.Equal("no", rows[1]["vcenky"]);
		}

		[Fact]
		public void ImportChecks()
		{
			DataParse parse = Parser();
			string user = Guid.NewGuid().ToString();
			Func<string[], string> error = line => Assert.Throws<Exception>(() => parse.ImportLine(line, user)).Message;
			// A line of five fields, one short, gives the format error.
			Assert.Equal("数据格式错误！", error(new[] { "a", "1", "20150102", "1", "x" }));
			Assert.Throws<Exception>(() => parse.ImportLine(null, user));
			// The 11-character title is over the length limit.
			Assert.Contains("长度大于", error(new[] { "12345678901", "1", "20150102", "1", "x", "1" }));
			// A dashed date is rejected, because only the undelimited form is read as a date.
			Assert.Contains("不是有效的日期", error(new[] { "a", "1", "2015-01-02", "1", "x", "1" }));
			Assert.Contains("不是有效Int32型", error(new[] { "a", "x", "20150102", "1", "x", "1" }));
			Assert.Contains("不是有效decimal型", error(new[] { "a", "1", "20150102", "abc", "x", "1" }));
			// The word "yes" is not accepted as a boolean, while T, false, 0 and 1 are.
			Assert.Contains("不是有效Boolean型", error(new[] { "a", "1", "20150102", "1", "x", "yes" }));
			parse.ImportLine(new[] { "a", "1", "20150102", "1", "x", "0" }, user);
			Assert.Equal("no", new BLL.perJl().getJLList(new Guid(user)).Tables[0].Rows[0]["vcenky"]);

			// A row that fails gives its connection back: with a pool of one, the next row gets it.
			DataParse pooled = Parser("pool of one");
			// The failing row must free the single pooled connection, or the next import on this
			// parser could not run.
			Assert.Contains("不是有效Int32型", Assert.Throws<Exception>(() => pooled.ImportLine(new[] { "a", "x", "20150102", "1", "x", "1" }, user)).Message);
			pooled.ImportLine(new[] { "b", "2", "20150102", "1", "x", "1" }, user);
			Assert.Equal(2, new BLL.perJl().getJLList(new Guid(user)).Tables[0].Rows.Count);
		}

		[Fact]
		public void ProcedureRuns()
		{
			var cards = new BLL.cardNo();
			string no = "P" + Guid.NewGuid().ToString("N").Substring(0, 12);
			int id = cards.Add(new Model.cardNo { vcCardNo = no, vcCardPwd = "start", vcCardCommerce = 1 });
			DataParse parse = Parser();
			// The card is created with the password "start", and after the procedure it holds
			// "second".
			parse.ExecProcedure(id.ToString(), "first", "second", no);
			Assert.Equal("second", cards.GetModel(id).vcCardPwd);
			// The "check" procedure gives 1 only when its arguments match the card, while "none"
			// and a wrong card number both give 0.
			Assert.Equal(1, parse.IntExecProcedure("check", id.ToString(), "x", "second", no));
			Assert.Equal(0, parse.IntExecProcedure("none", id.ToString(), "x", "second", no));
			Assert.Equal(0, parse.IntExecProcedure("check", id.ToString(), "x", "second", no + "z"));
		}
	}
}

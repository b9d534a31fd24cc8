// Stand-in for SQL Server: turns one T-SQL statement or expression into SQLite's SQL.
// "+" becomes tplus (numbers add, strings join), comparisons go through tcmp (SQL Server's
// conversions), T-SQL functions map to the functions in Functions.cs, TOP becomes LIMIT,
// variables become parameters, and literals that read as dates or GUIDs take the stored form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>
	/// No overview: this file's first line of code carries no number.
	/// </summary>
	public class Translator
	{
		static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
			"SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS",
			"GROUP", "BY", "ORDER", "HAVING", "AS", "ASC", "DESC", "UNION", "ALL", "DISTINCT", "SET", "VALUES", "INTO",
			"INSERT", "UPDATE", "DELETE", "IN", "IS", "LIKE", "BETWEEN", "EXISTS", "ESCAPE", "TOP", "PERCENT", "WHEN", "THEN",
			"ELSE", "END" };
		static readonly HashSet<string> Comparisons = new HashSet<string> { "=", "<>", "!=", "<", ">", "<=", ">=", "!<", "!>" };

		readonly List<Token> t;
		int p;
		readonly int end;
		readonly Scope scope;
		readonly Engine engine;
		public readonly List<object> Binds = new List<object>();
		string table;            // target of INSERT/UPDATE
		bool assigning;          // inside UPDATE ... SET

		public Translator(List<Token> tokens, int start, int end, Scope scope, Engine engine)
		{
			t = tokens; p = start; this.end = end; this.scope = scope; this.engine = engine;
		}

		Token Cur { get { return p < end ? t[p] : null; } }
		Token Next { get { return p + 1 < end ? t[p + 1] : null; } }
		bool AtWord(string w) { return Cur != null && Cur.Is(w); }
		bool AtOp(string o) { return Cur != null && Cur.IsOp(o); }

		void Expect(string op)
		{
			if (!AtOp(op)) throw new SqlError(102, "Incorrect syntax near '" + (Cur == null ? "end of statement" : Cur.ToString()) + "'.");
			p++;
		}

		public string Statement()
		{
			string sql = Seq(null, false);
			if (p < end) throw new SqlError(102, "Incorrect syntax near '" + Cur + "'.");
			return sql;
		}

		/// <summary>Tokens up to a closing parenthesis, a stop word, or (with commas) a comma.</summary>
		string Seq(HashSet<string> stops, bool stopAtComma)
		{
			var sb = new StringBuilder();
			string limit = null;
			while (Cur != null && !AtOp(")"))
			{
				Token c = Cur;
				if (stopAtComma && c.IsOp(",")) break;
				if (c.Kind == Kind.Word && stops != null && stops.Contains(c.Text)) break;
				if (c.IsOp(";")) { p++; continue; }
				if (c.IsOp(",")) { sb.Append(", "); p++; continue; }
				if (c.Kind == Kind.Word && Keywords.Contains(c.Text))
				{
					string kw = c.Upper;
					p++;
					switch (kw)
					{
						case "SELECT":
							sb.Append(" SELECT ");
							if (AtWord("DISTINCT")) { sb.Append("DISTINCT "); p++; }
							if (AtWord("TOP"))
							{
								p++;
								limit = AtOp("(") ? Primary() : Unary();
								// TOP with PERCENT raises an error in this stub, unlike SQL
								// Server, which returns that percentage of the result rows.
								if (AtWord("PERCENT")) throw new SqlError(102, "TOP PERCENT is not supported by the stand-in.");
							}
							continue;
						case "INSERT": sb.Append(Insert()); continue;
						case "UPDATE":
							table = TableName();
							sb.Append(" UPDATE \"" + table + "\" ");
							continue;
						case "DELETE":
							sb.Append(" DELETE FROM ");
							if (AtWord("FROM")) p++;
							continue;
						case "SET": assigning = table != null; sb.Append(" SET "); continue;
						case "FROM": case "WHERE": assigning = false; sb.Append(" " + kw + " "); continue;
						case "END": case "WHEN": case "THEN": case "ELSE": p--; throw new SqlError(156, "Incorrect syntax near the keyword '" + kw + "'.");
						default: sb.Append(" " + kw + " "); continue;
					}
				}
				if (assigning && (c.Kind == Kind.Word || c.Kind == Kind.Quoted) && Next != null && Next.IsOp("="))
				{
					string column = c.Text;
					p += 2;
					sb.Append("\"" + column + "\" = " + Store(table, column, Compare()));
					continue;
				}
				sb.Append(" " + Compare());
			}
			if (limit != null) sb.Append(" LIMIT " + limit);
			return sb.ToString();
		}

		string Insert()
		{
			if (AtWord("INTO")) p++;
			table = TableName();
			var columns = new List<string>();
			if (AtOp("("))
			{
				p++;
				while (!AtOp(")")) { columns.Add(Cur.Text); p++; if (AtOp(",")) p++; }
				p++;
			}
			else columns = engine.Columns(table).Where(col => !col.Identity).Select(col => col.Name).ToList();
			var sb = new StringBuilder(" INSERT INTO \"" + table + "\" (" + string.Join(", ", columns.Select(col => "\"" + col + "\"")) + ") ");
			if (AtWord("VALUES"))
			{
				p++;
				sb.Append("VALUES ");
				bool first = true;
				while (AtOp("("))
				{
					p++;
					var values = new List<string>();
					while (!AtOp(")"))
					{
						values.Add(Store(table, values.Count < columns.Count ? columns[values.Count] : null, Seq(null, true)));
						if (AtOp(",")) p++;
					}
					p++;
					sb.Append((first ? "" : ", ") + "(" + string.Join(", ", values) + ")");
					first = false;
					if (AtOp(",")) p++;
				}
			}
			table = null;
			return sb.ToString();
		}

		string TableName()
		{
			string name = Cur.Text;
			p++;
			while (AtOp(".")) { p++; name = Cur.Text; p++; }
			return name;
		}

		string Store(string tableName, string column, string expr)
		{
			SqlType type = tableName == null || column == null ? null : engine.ColumnType(tableName, column);
			return type == null || type.IsString ? expr : "tstore('" + type + "', " + expr + ")";
		}

		string Compare()
		{
			string left = Arith();
			if (Cur != null && Cur.Kind == Kind.Op && Comparisons.Contains(Cur.Text))
			{
				string op = Cur.Text == "!=" ? "<>" : Cur.Text == "!<" ? ">=" : Cur.Text == "!>" ? "<=" : Cur.Text;
				p++;
				string right = Arith();
				return "(tcmp(" + left + ", " + right + ") " + op + " 0)";
			}
			return left;
		}

		string Arith()
		{
			string left = Term();
			while (AtOp("+") || AtOp("-"))
			{
				string op = Cur.Text;
				p++;
				string right = Term();
				left = op == "+" ? "tplus(" + left + ", " + right + ")" : "(" + left + " - " + right + ")";
			}
			return left;
		}

		string Term()
		{
			string left = Unary();
			while (AtOp("*") || AtOp("/") || AtOp("%"))
			{
				string op = Cur.Text;
				p++;
				left = "(" + left + " " + op + " " + Unary() + ")";
			}
			return left;
		}

		string Unary()
		{
			if (AtOp("-")) { p++; return "(-" + Unary() + ")"; }
			if (AtOp("+")) { p++; return Unary(); }
			if (AtOp("~")) { p++; return "(~" + Unary() + ")"; }
			return Primary();
		}

		string Bind(object value)
		{
			Binds.Add(value);
			return "@p" + (Binds.Count - 1);
		}

		string Primary()
		{
			Token c = Cur;
			if (c == null) throw new SqlError(102, "Incorrect syntax near the end of the statement.");
			p++;
			switch (c.Kind)
			{
				case Kind.Op:
					if (c.Text == "(")
					{
						string inner = Seq(null, false);
						Expect(")");
						return "(" + inner + ")";
					}
					if (c.Text == "*") return "*";
					throw new SqlError(102, "Incorrect syntax near '" + c.Text + "'.");
				case Kind.String: return Literal(c.Text);
				case Kind.Number: return c.Text.StartsWith(".") ? "0" + c.Text : c.Text;
				case Kind.Binary: return "X'" + (c.Text.Length % 2 == 1 ? "0" : "") + c.Text + "'";
				case Kind.Var:
					switch (c.Text.ToUpperInvariant())
					{
						// @@IDENTITY and SCOPE_IDENTITY() give the same value in this stub, while
						// in SQL Server @@IDENTITY also counts rows inserted by triggers in other
						// scopes.
						case "@@IDENTITY": return "last_insert_rowid()";
						case "@@ROWCOUNT": return scope.RowCount.ToString(CultureInfo.InvariantCulture);
						// @@ERROR and @@TRANCOUNT always read as 0 in this stub, unlike SQL
						// Server, which gives the number of the last error and the count of open
						// transactions.
						case "@@ERROR": case "@@TRANCOUNT": return "0";
					}
					return Bind(scope.Get(c.Text).Value);
			}
			if (c.Kind == Kind.Word)
			{
				if (c.Is("NULL")) return "NULL";
				if (c.Is("CASE")) return Case();
				if (AtOp("(")) return Function(c.Text);
			}
			// identifier chain; a schema name such as dbo is dropped
			var parts = new List<string> { c.Kind == Kind.Word || c.Kind == Kind.Quoted ? c.Text : c.ToString() };
			while (AtOp(".") && Next != null)
			{
				p++;
				parts.Add(Cur.IsOp("*") ? "*" : Cur.Text);
				p++;
			}
			// A name with three or more parts keeps only its last two in this stub, so a database
			// or server part is ignored, unlike SQL Server, which uses it to reach that database.
			if (parts.Count > 2) parts.RemoveRange(0, parts.Count - 2);
			if (parts.Count == 2 && parts[0].Equals("dbo", StringComparison.OrdinalIgnoreCase)) parts.RemoveAt(0);
			return string.Join(".", parts.Select(x => x == "*" ? x : "\"" + x + "\""));
		}

		static string Literal(string s)
		{
			if (SqlType.LooksLikeGuid(s)) s = new Guid(s).ToString();
			else if (SqlType.LooksLikeDate(s)) s = SqlType.DateText(s);
			return "'" + s.Replace("'", "''") + "'";
		}

		string Case()
		{
			var sb = new StringBuilder("CASE");
			var whenStop = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "WHEN", "ELSE", "END", "THEN" };
			if (!AtWord("WHEN")) sb.Append(" " + Compare());
			while (AtWord("WHEN"))
			{
				p++;
				sb.Append(" WHEN " + Seq(whenStop, false));
				if (!AtWord("THEN")) throw new SqlError(156, "Incorrect syntax near CASE.");
				p++;
				sb.Append(" THEN " + Seq(whenStop, false));
			}
			if (AtWord("ELSE")) { p++; sb.Append(" ELSE " + Seq(whenStop, false)); }
			if (!AtWord("END")) throw new SqlError(156, "Incorrect syntax near CASE.");
			p++;
			return sb.Append(" END").ToString();
		}

		List<string> Args()
		{
			Expect("(");
			return Rest();
		}

		/// <summary>The arguments after the first, up to and with the closing parenthesis.</summary>
		List<string> Rest()
		{
			var args = new List<string>();
			while (!AtOp(")"))
			{
				args.Add(Seq(null, true));
				if (AtOp(",")) p++;
				else if (!AtOp(")")) throw new SqlError(102, "Incorrect syntax near '" + Cur + "'.");
			}
			p++;
			return args;
		}

		string TypeText(bool untilComma)
		{
			var sb = new StringBuilder();
			int depth = 0;
			while (Cur != null && !(depth == 0 && (AtOp(")") || (untilComma && AtOp(",")))))
			{
				if (AtOp("(")) depth++;
				if (AtOp(")")) depth--;
				sb.Append(Cur.Text);
				p++;
			}
			return "'" + sb + "'";
		}

		string Function(string name)
		{
			string upper = name.ToUpperInvariant();
			switch (upper)
			{
				case "GETDATE": Args(); return "tnow()";
				case "GETUTCDATE": Args(); return "tutcnow()";
				case "NEWID": Args(); return "tnewid()";
				case "SCOPE_IDENTITY": Args(); return "last_insert_rowid()";
				case "DATEADD": case "DATEDIFF":
					{
						Expect("(");
						string part = "'" + Cur.Text.ToLowerInvariant() + "'";
						p++;
						Expect(",");
						var rest = Rest();
						return "t" + upper.ToLowerInvariant() + "(" + part + ", " + string.Join(", ", rest) + ")";
					}
				case "CONVERT":
					{
						Expect("(");
						string type = TypeText(true);
						Expect(",");
						var rest = Rest();
						return "tconvert(" + type + ", " + rest[0] + ", " + (rest.Count > 1 ? rest[1] : "NULL") + ")";
					}
				case "CAST":
					{
						Expect("(");
						string value = Seq(new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "AS" }, false);
						if (!AtWord("AS")) throw new SqlError(156, "Incorrect syntax near CAST.");
						p++;
						string type = TypeText(false);
						Expect(")");
						return "tconvert(" + type + ", " + value + ", NULL)";
					}
			}
			var args = Args();
			switch (upper)
			{
				case "ISNULL": return "ifnull(" + string.Join(", ", args) + ")";
				case "LEN": return "tlen(" + args[0] + ")";
				case "SUBSTRING": return "substr(" + string.Join(", ", args) + ")";
				// The optional third argument of CHARINDEX, the start position, is dropped in this
				// stub, unlike SQL Server, which begins the search there.
				case "CHARINDEX": return "instr(" + args[1] + ", " + args[0] + ")";
			}
			return name + "(" + string.Join(", ", args) + ")";
		}
	}
}

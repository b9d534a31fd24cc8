// Stand-in for SQL Server: splits a batch into statements (the procedural part of T-SQL), and
// creates the tables and procedures that a script declares.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>
	/// Splits a token list into Stmt records, and turns CREATE TABLE into an SQLite table and
	/// CREATE PROCEDURE into a stored Procedure. Unlike SQL Server, it knows only the statement
	/// keywords handled in Statement, so WHILE, BEGIN TRY and the like end in error 102.
	/// </summary>
	public class Declare
	{
		public string Name;
		public SqlType Type;
		public int Start = -1, End = -1;
	}

	public class Stmt
	{
		public string Kind;
		public int Start, End;          // the tokens of its expression or SQL
		public string Name, Op;
		public List<Stmt> Body;
		public Stmt Then, Else;
		public List<Declare> Declares;
	}

	public class Code
	{
		public List<Token> T;
		public List<Stmt> Stmts = new List<Stmt>();

		static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
			"SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "RETURN", "EXEC", "EXECUTE", "CREATE" };

		public static Code Parse(string sql)
		{
			var code = new Code { T = Lexer.Tokens(sql) };
			int i = 0;
			while (i < code.T.Count) code.Stmts.Add(code.Statement(ref i));
			return code;
		}

		Token At(int i) { return i < T.Count ? T[i] : null; }
		bool IsWord(int i, string w) { return i < T.Count && T[i].Is(w); }

		SqlError Syntax(int i)
		{
			return new SqlError(102, "Incorrect syntax near '" + (i < T.Count ? T[i].ToString() : "end of batch") + "'.");
		}

		/// <summary>The end of an expression: a statement keyword or ';' at depth 0 (or a comma).</summary>
		int ExprEnd(int i, bool comma)
		{
			int depth = 0, cases = 0;
			for (; i < T.Count; i++)
			{
				Token t = T[i];
				if (t.IsOp("(")) depth++;
				else if (t.IsOp(")")) { if (depth == 0) return i; depth--; }
				if (depth > 0) continue;
				if (t.IsOp(";") || (comma && t.IsOp(","))) return i;
				if (t.Is("CASE")) cases++;
				else if (t.Is("END") && cases > 0) cases--;
				else if (t.Is("ELSE") && cases > 0) { }
				else if (t.Kind == Kind.Word && Starts.Contains(t.Text)) return i;
			}
			return i;
		}

		int SqlEnd(int i)
		{
			Token first = T[i];
			bool body = false, set = false;
			int depth = 0, cases = 0;
			for (i++; i < T.Count; i++)
			{
				Token t = T[i];
				if (t.IsOp("(")) depth++;
				else if (t.IsOp(")")) depth--;
				if (depth > 0) continue;
				if (t.IsOp(";")) return i;
				if (t.Kind != Kind.Word) continue;
				if (t.Is("CASE")) cases++;
				else if (t.Is("END") && cases > 0) cases--;
				else if (t.Is("ELSE") && cases > 0) { }
				else if (t.Is("VALUES")) body = true;
				else if (t.Is("SELECT") && ((first.Is("INSERT") && !body) || T[i - 1].Is("UNION") || T[i - 1].Is("ALL") || T[i - 1].Is("EXCEPT") || T[i - 1].Is("INTERSECT"))) body = true;
				else if (t.Is("SET") && first.Is("UPDATE") && !set) set = true;
				else if (Starts.Contains(t.Text)) return i;
			}
			return i;
		}

		public Stmt Statement(ref int i)
		{
			Token t = T[i];
			if (t.IsOp(";")) { i++; return new Stmt { Kind = "noop" }; }
			if (t.Kind != Kind.Word) throw Syntax(i);
			switch (t.Upper)
			{
				case "BEGIN":
					{
						i++;
						var block = new Stmt { Kind = "block", Body = new List<Stmt>() };
						while (i < T.Count && !T[i].Is("END")) block.Body.Add(Statement(ref i));
						if (i >= T.Count) throw Syntax(i);
						i++;
						return block;
					}
				case "IF":
					{
						var s = new Stmt { Kind = "if", Start = i + 1 };
						i = s.End = ExprEnd(i + 1, false);
						s.Then = Statement(ref i);
						while (i < T.Count && T[i].IsOp(";")) i++;
						if (IsWord(i, "ELSE")) { i++; s.Else = Statement(ref i); }
						return s;
					}
				case "DECLARE":
					{
						var s = new Stmt { Kind = "declare", Declares = new List<Declare>() };
						i++;
						while (true)
						{
							var d = new Declare { Name = T[i++].Text };
							if (IsWord(i, "AS")) i++;
							var type = new StringBuilder(T[i++].Text);
							if (At(i) != null && T[i].IsOp("(")) { while (!T[i].IsOp(")")) type.Append(T[i++].Text); type.Append(T[i++].Text); }
							d.Type = SqlType.Parse(type.ToString());
							if (At(i) != null && T[i].IsOp("=")) { d.Start = i + 1; i = d.End = ExprEnd(i + 1, true); }
							s.Declares.Add(d);
							if (At(i) == null || !T[i].IsOp(",")) break;
							i++;
						}
						return s;
					}
				case "SET":
					{
						if (At(i + 1) != null && T[i + 1].Kind == Kind.Var)
						{
							var s = new Stmt { Kind = "set", Name = T[i + 1].Text, Op = T[i + 2].Text, Start = i + 3 };
							i = s.End = ExprEnd(i + 3, false);
							return s;
						}
						// Every option other than NOCOUNT is read as exactly one value token and
						// then dropped, where SQL Server applies it.
						var option = new Stmt { Kind = T[i + 1].Is("NOCOUNT") ? "nocount" : "noop", Name = T[i + 2].Text.ToUpperInvariant() };
						i += 3;
						return option;
					}
				case "RETURN":
					{
						var s = new Stmt { Kind = "return", Start = i + 1 };
						Token next = At(i + 1);
						bool value = next != null && !next.IsOp(";") && !(next.Kind == Kind.Word && (Starts.Contains(next.Text) || next.Is("END")));
						i = s.End = value ? ExprEnd(i + 1, false) : i + 1;
						return s;
					}
				case "EXEC":
				case "EXECUTE":
					{
						var s = new Stmt { Kind = "exec", Start = i + 1 };
						i = s.End = ExprEnd(i + 1, false);
						return s;
					}
				case "CREATE":
					{
						i++;
						if (IsWord(i, "PROCEDURE") || IsWord(i, "PROC"))
						{
							var s = new Stmt { Kind = "createproc", Start = i + 1, End = T.Count };
							i = T.Count;
							return s;
						}
						if (IsWord(i, "TABLE"))
						{
							var s = new Stmt { Kind = "createtable", Start = i + 1 };
							int depth = 0;
							for (i++; i < T.Count; i++)
							{
								if (T[i].IsOp("(")) depth++;
								else if (T[i].IsOp(")") && --depth == 0) break;
							}
							s.End = ++i;
							return s;
						}
						throw Syntax(i);
					}
				case "SELECT":
				case "INSERT":
				case "UPDATE":
				case "DELETE":
					{
						var s = new Stmt { Kind = "sql", Start = i };
						i = s.End = SqlEnd(i);
						return s;
					}
			}
			throw Syntax(i);
		}
	}

	public partial class Engine
	{
		void CreateProcedure(Code code, Stmt s)
		{
			List<Token> t = code.T;
			int i = s.Start;
			var proc = new Procedure { Name = t[i++].Text };
			// Only the last part of a dotted name is kept, here and for tables, so two schemas'
			// objects of one name collide, unlike SQL Server.
			while (i < t.Count && t[i].IsOp(".")) { proc.Name = t[i + 1].Text; i += 2; }
			bool paren = i < t.Count && t[i].IsOp("(");
			if (paren) i++;
			while (i < t.Count && t[i].Kind == Kind.Var)
			{
				var p = new Param { Name = t[i++].Text };
				if (t[i].Is("AS")) i++;
				var type = new StringBuilder(t[i++].Text);
				if (t[i].IsOp("(")) { while (!t[i].IsOp(")")) type.Append(t[i++].Text); type.Append(t[i++].Text); }
				p.Type = SqlType.Parse(type.ToString());
				int[] def = null;
				if (t[i].IsOp("="))
				{
					def = new[] { i + 1, i + 2 };
					if (t[i + 1].IsOp("-")) def[1]++;
					i = def[1];
				}
				if (t[i].Is("OUTPUT") || t[i].Is("OUT")) { p.Output = true; i++; }
				proc.Params.Add(p);
				proc.Defaults.Add(def);
				if (t[i].IsOp(",")) i++;
			}
			if (paren && t[i].IsOp(")")) i++;
			while (!t[i].Is("AS")) i++;
			i++;
			var body = new Code { T = t };
			while (i < t.Count) body.Stmts.Add(body.Statement(ref i));
			proc.Body = body;
			procedures[proc.Name] = proc;
		}

		void CreateTable(Code code, Stmt s)
		{
			List<Token> t = code.T;
			int i = s.Start;
			string name = t[i++].Text;
			while (t[i].IsOp(".")) { name = t[i + 1].Text; i += 2; }
			i++; // (
			var columns = new List<Column>();
			var defs = new List<string>();
			string primary = null;
			while (i < s.End - 1)
			{
				int start = i, depth = 0;
				while (i < s.End - 1 && !(depth == 0 && t[i].IsOp(",")))
				{
					if (t[i].IsOp("(")) depth++;
					if (t[i].IsOp(")")) depth--;
					i++;
				}
				int end = i++;
				Token first = t[start];
				// Of the table constraints only PRIMARY KEY is kept. UNIQUE, FOREIGN KEY, CHECK
				// and INDEX are skipped, so rows SQL Server would refuse are accepted.
				if (first.Is("CONSTRAINT") || first.Is("PRIMARY") || first.Is("UNIQUE") || first.Is("FOREIGN") || first.Is("CHECK") || first.Is("INDEX"))
				{
					int k = start;
					while (k < end && !t[k].Is("PRIMARY")) k++;
					if (k < end)
					{
						while (!t[k].IsOp("(")) k++;
						var cols = new List<string>();
						for (k++; !t[k].IsOp(")"); k++) if (t[k].Kind == Kind.Word || t[k].Kind == Kind.Quoted) cols.Add("\"" + t[k].Text + "\"");
						primary = "PRIMARY KEY (" + string.Join(", ", cols) + ")";
					}
					continue;
				}
				var col = new Column { Name = first.Text };
				int j = start + 1;
				var type = new StringBuilder(t[j++].Text);
				if (j < end && t[j].IsOp("(")) { while (!t[j].IsOp(")")) type.Append(t[j++].Text); type.Append(t[j++].Text); }
				col.Type = SqlType.Parse(type.ToString());
				var def = new StringBuilder("\"" + col.Name + "\" ");
				bool notNull = false, pk = false;
				string dflt = null;
				for (; j < end; j++)
				{
					if (t[j].Is("IDENTITY")) { col.Identity = true; if (j + 1 < end && t[j + 1].IsOp("(")) while (!t[j].IsOp(")")) j++; }
					else if (t[j].Is("NOT")) { notNull = true; j++; }
					else if (t[j].Is("PRIMARY")) { pk = true; j++; }
					else if (t[j].Is("CONSTRAINT") || t[j].Is("COLLATE")) j++;
					else if (t[j].Is("DEFAULT"))
					{
						int ds = ++j, dd = 0;
						do { if (t[j].IsOp("(")) dd++; if (t[j].IsOp(")")) dd--; j++; } while (dd > 0 && j < end);
						var tr = new Translator(t, ds, j, new Scope(), this);
						dflt = tr.Statement();
						j--;
					}
				}
				// An IDENTITY column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT, so it is
				// always the key and its seed and increment are ignored, unlike SQL Server.
				if (col.Identity) def.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
				else
				{
					def.Append(col.Type.ToString());
					if (notNull) def.Append(" NOT NULL");
					if (pk) def.Append(" PRIMARY KEY");
					if (col.Type.IsString) def.Append(" COLLATE NOCASE");
				}
				if (dflt != null) def.Append(" DEFAULT (" + dflt + ")");
				columns.Add(col);
				defs.Add(def.ToString());
			}
			// A table-level primary key is dropped when any column is IDENTITY, as SQLite allows
			// only one key; SQL Server keeps it.
			if (primary != null && !columns.Any(c => c.Identity)) defs.Add(primary);
			Execute("CREATE TABLE \"" + name + "\" (" + string.Join(", ", defs) + ")", new List<object>());
			tables[name] = columns;
		}
	}
}

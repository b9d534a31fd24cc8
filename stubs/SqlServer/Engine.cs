// Stand-in for SQL Server: runs T-SQL batches and stored procedures over SQLite
// (Mono.Data.Sqlite). It keeps the tables, the procedures created by the scripts it loads,
// variables, IF/BEGIN...END, RETURN, EXEC of procedures, EXEC(@sql) and sp_executesql.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public class Param
	{
		public string Name;
		public SqlType Type;
		public object Value;
		public bool Output;
	}

	public class ResultSet
	{
		public List<string> Names = new List<string>();
		public List<SqlType> Types = new List<SqlType>();
		public List<object[]> Rows = new List<object[]>();
	}

	public class Result
	{
		public List<object> Items = new List<object>();  // ResultSet, or the long row count of a statement
		public int ReturnStatus;
	}

	public class Column
	{
		public string Name;
		public SqlType Type;
		public bool Identity;
	}

	public class Variable
	{
		public SqlType Type;
		public object Value;
	}

	public class Scope
	{
		public readonly Dictionary<string, Variable> Vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
		public long RowCount;
		public bool NoCount;
		public int? Return;
		public Result Result;

		public Variable Get(string name)
		{
			Variable v;
			if (!Vars.TryGetValue(name, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
			return v;
		}

		public void Declare(string name, SqlType type, object value)
		{
			Vars[name] = new Variable { Type = type, Value = type.ToStore(value) };
		}
	}

	class Procedure
	{
		public string Name;
		public List<Param> Params = new List<Param>();
		public List<int[]> Defaults = new List<int[]>();
		public Code Body;
	}

	public partial class Engine
	{
		readonly SqliteConnection db;
		readonly Dictionary<string, List<Column>> tables = new Dictionary<string, List<Column>>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Procedure> procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);

		public Engine()
		{
			foreach (Type type in typeof(Engine).Assembly.GetTypes())
				if (type.IsSubclassOf(typeof(SqliteFunction)) && !type.IsAbstract) SqliteFunction.RegisterFunction(type);
			// Every Engine opens its own in-memory SQLite database, so tables and procedures last
			// only as long as this object, whereas a SQL Server database keeps them.
			db = new SqliteConnection("Data Source=:memory:");
			db.Open();
		}

		public IEnumerable<Column> Columns(string table)
		{
			List<Column> list;
			if (!tables.TryGetValue(table, out list)) throw new SqlError(208, "Invalid object name '" + table + "'.");
			return list;
		}

		public SqlType ColumnType(string table, string column)
		{
			List<Column> list;
			if (!tables.TryGetValue(table, out list)) return null;
			var col = list.FirstOrDefault(c => c.Name.Equals(column, StringComparison.OrdinalIgnoreCase));
			return col == null ? null : col.Type;
		}

		public void RunScript(string script)
		{
			foreach (string batch in Lexer.Batches(script))
				if (batch.Trim().Length > 0) RunBatch(batch);
		}

		public Result RunBatch(string sql)
		{
			var scope = new Scope { Result = new Result() };
			Run(Code.Parse(sql), scope);
			return scope.Result;
		}

		/// <summary>An RPC: a stored procedure by name, or sp_executesql.</summary>
		public Result RunProcedure(string name, List<Param> ps)
		{
			var result = new Result();
			var args = ps.Select(p => new Arg { Name = p.Name, Value = p.Value, Type = p.Type, Output = p.Output }).ToList();
			result.ReturnStatus = Call(name, args, result);
			for (int i = 0; i < ps.Count; i++)
				if (ps[i].Output) ps[i].Value = ps[i].Type.ToStore(args[i].Value);
			return result;
		}

		class Arg
		{
			public string Name;     // "@name", or empty when given by position
			public object Value;
			public SqlType Type;
			public bool Output;
		}

		int Call(string name, List<Arg> args, Result result)
		{
			// Only the last dotted part of the name is kept, so schema and database prefixes are
			// dropped and dbo.P and x.P reach the same procedure, where SQL Server resolves each
			// schema separately.
			name = name.Split('.').Last().Trim('[', ']');
			if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) return ExecuteSql(args, result);
			Procedure proc;
			if (!procedures.TryGetValue(name, out proc)) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
			var scope = new Scope { Result = result };
			var mapped = new string[args.Count];
			for (int i = 0; i < proc.Params.Count; i++)
			{
				Param p = proc.Params[i];
				int index = args.FindIndex(a => string.Equals(a.Name, p.Name, StringComparison.OrdinalIgnoreCase));
				// An unnamed argument falls back to its position even after named ones have been
				// given, while SQL Server rejects a positional argument once the @name = value
				// form has been used.
				if (index < 0 && i < args.Count && string.IsNullOrEmpty(args[i].Name)) index = i;
				if (index >= 0) { scope.Declare(p.Name, p.Type, args[index].Value); mapped[index] = p.Name; }
				else if (proc.Defaults[i] != null) scope.Declare(p.Name, p.Type, Eval(proc.Body, proc.Defaults[i][0], proc.Defaults[i][1], new Scope()));
				else throw new SqlError(201, "Procedure or function '" + proc.Name + "' expects parameter '" + p.Name + "', which was not supplied.");
			}
			for (int i = 0; i < args.Count; i++)
				if (mapped[i] == null) throw new SqlError(8145, args[i].Name + " is not a parameter for procedure " + proc.Name + ".");
			Run(proc.Body, scope);
			for (int i = 0; i < args.Count; i++)
				if (args[i].Output) args[i].Value = scope.Vars[mapped[i]].Value;
			return scope.Return ?? 0;
		}

		int ExecuteSql(List<Arg> args, Result result)
		{
			if (args.Count == 0) throw new SqlError(201, "Procedure expects parameter '@statement', which was not supplied.");
			var scope = new Scope { Result = result };
			var mapped = new Dictionary<Arg, string>();
			if (args.Count > 1)
			{
				var decl = Lexer.Tokens(SqlType.Text(args[1].Value));
				int position = 2;
				for (int i = 0; i < decl.Count; )
				{
					string name = decl[i++].Text;
					int start = i;
					while (i < decl.Count && !decl[i].IsOp(",") && !decl[i].Is("OUTPUT") && !decl[i].Is("OUT")) i++;
					SqlType type = SqlType.Parse(string.Concat(decl.GetRange(start, i - start).Select(t => t.Text)));
					while (i < decl.Count && !decl[i].IsOp(",")) i++;
					i++;
					Arg arg = args.Skip(2).FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase))
						?? (position < args.Count && string.IsNullOrEmpty(args[position].Name) ? args[position] : null);
					position++;
					// A parameter in the declaration list that is not passed becomes NULL here,
					// and a passed argument missing from the list is silently ignored, whereas SQL
					// Server's sp_executesql raises an error for both.
					scope.Declare(name, type, arg == null ? null : arg.Value);
					if (arg != null) mapped[arg] = name;
				}
			}
			Run(Code.Parse(SqlType.Text(args[0].Value)), scope);
			foreach (var pair in mapped)
				if (pair.Key.Output) pair.Key.Value = scope.Vars[pair.Value].Value;
			return scope.Return ?? 0;
		}

		void Run(Code code, Scope scope)
		{
			foreach (Stmt s in code.Stmts)
				if (Run(code, s, scope)) return;
		}

		/// <summary>Runs one statement; true once RETURN has run.</summary>
		bool Run(Code code, Stmt s, Scope scope)
		{
			List<Token> t = code.T;
			switch (s.Kind)
			{
				case "block":
					foreach (Stmt inner in s.Body)
						if (Run(code, inner, scope)) return true;
					return false;
				case "if":
					if (Condition(code, s, scope)) return Run(code, s.Then, scope);
					return s.Else != null && Run(code, s.Else, scope);
				case "declare":
					foreach (var d in s.Declares)
						scope.Declare(d.Name, d.Type, d.Start < 0 ? null : Eval(code, d.Start, d.End, scope));
					return false;
				case "set":
					{
						Variable v = scope.Get(s.Name);
						v.Value = v.Type.ToStore(Eval(code, s.Start, s.End, scope));
						return false;
					}
				case "nocount": scope.NoCount = s.Name == "ON"; return false;
				case "return":
					scope.Return = s.Start < s.End ? Convert.ToInt32(Eval(code, s.Start, s.End, scope) ?? 0L) : 0;
					return true;
				case "exec": Exec(code, s, scope); return false;
				case "createproc": CreateProcedure(code, s); return false;
				case "createtable": CreateTable(code, s); return false;
				case "sql": Sql(code, s, scope); return false;
			}
			return false;
		}

		bool Condition(Code code, Stmt s, Scope scope)
		{
			var tr = new Translator(code.T, s.Start, s.End, scope, this);
			string sql = "SELECT CASE WHEN " + tr.Statement() + " THEN 1 ELSE 0 END";
			return Convert.ToInt64(Scalar(sql, tr.Binds)) == 1;
		}

		object Eval(Code code, int start, int end, Scope scope)
		{
			var tr = new Translator(code.T, start, end, scope, this);
			return Scalar("SELECT " + tr.Statement(), tr.Binds);
		}

		SqliteCommand Command(string sql, List<object> binds)
		{
			var cmd = db.CreateCommand();
			cmd.CommandText = sql;
			for (int i = 0; i < binds.Count; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, binds[i] ?? DBNull.Value));
			return cmd;
		}

		object Scalar(string sql, List<object> binds)
		{
			object value = null;
			try
			{
				using (var cmd = Command(sql, binds))
				using (var reader = cmd.ExecuteReader())
					if (reader.Read()) value = Raw(reader, 0);
			}
			catch (SqliteException e) { throw Translate(e, sql); }
			RaisePending();
			return value;
		}

		static void RaisePending()
		{
			Exception e = TFunction.Pending;
			TFunction.Pending = null;
			if (e != null) throw e;
		}

		static object Raw(SqliteDataReader reader, int i)
		{
			if (reader.IsDBNull(i)) return null;
			object v;
			try { v = reader.GetValue(i); }
			catch (FormatException) { return reader.GetString(i); }
			if (v is DateTime) return SqlType.DateText(v);
			if (v is Guid) return v.ToString();
			if (v is bool) return (bool)v ? 1L : 0L;
			if (v is int || v is short || v is byte) return Convert.ToInt64(v);
			if (v is decimal || v is float) return Convert.ToDouble(v);
			return v;
		}

		int Execute(string sql, List<object> binds)
		{
			int count;
			Run("SAVEPOINT stmt");
			try
			{
				using (var cmd = Command(sql, binds)) count = cmd.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				Run("ROLLBACK TO stmt; RELEASE stmt");
				throw Translate(e, sql);
			}
			if (TFunction.Pending != null) Run("ROLLBACK TO stmt");
			Run("RELEASE stmt");
			RaisePending();
			return count;
		}

		void Run(string sql)
		{
			using (var cmd = db.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
			}
		}

		static SqlError Translate(SqliteException e, string sql)
		{
			string m = e.Message;
			// Duplicate keys in unique indexes and in primary key constraints both become 2627
			// here, while SQL Server reports 2601 for a unique index.
			if (m.Contains("UNIQUE") || m.Contains("PRIMARY KEY")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE constraint. " + m);
			if (m.Contains("NOT NULL")) return new SqlError(515, "Cannot insert the value NULL into a column that does not allow nulls. " + m);
			if (m.Contains("no such table")) return new SqlError(208, "Invalid object name. " + m);
			if (m.Contains("no such column")) return new SqlError(207, "Invalid column name. " + m);
			// Any other SQLite failure is reported as error 102, the number SQL Server uses for a
			// syntax error, whatever its real cause, with the failing SQL appended to the message.
			return new SqlError(102, m + " [" + sql + "]");
		}

		void Sql(Code code, Stmt s, Scope scope)
		{
			List<Token> t = code.T;
			if (t[s.Start].Is("SELECT") && AssignsVariables(code, s))
			{
				AssignSelect(code, s, scope);
				return;
			}
			var tr = new Translator(t, s.Start, s.End, scope, this);
			string sql = tr.Statement();
			if (t[s.Start].Is("SELECT"))
			{
				ResultSet set = Query(sql, tr.Binds);
				scope.RowCount = set.Rows.Count;
				scope.Result.Items.Add(set);
			}
			else
			{
				scope.RowCount = Execute(sql, tr.Binds);
				if (!scope.NoCount) scope.Result.Items.Add(scope.RowCount);
			}
		}

		ResultSet Query(string sql, List<object> binds)
		{
			var set = new ResultSet();
			try
			{
				using (var cmd = Command(sql, binds))
				using (var reader = cmd.ExecuteReader())
				{
					var declared = new SqlType[reader.FieldCount];
					for (int i = 0; i < reader.FieldCount; i++)
					{
						set.Names.Add(reader.GetName(i));
						string decl = reader.GetDataTypeName(i);
						declared[i] = string.IsNullOrEmpty(decl) ? null : SqlType.Parse(decl);
					}
					while (reader.Read())
					{
						var row = new object[reader.FieldCount];
						for (int i = 0; i < row.Length; i++) row[i] = Raw(reader, i);
						set.Rows.Add(row);
					}
					for (int i = 0; i < declared.Length; i++)
					{
						SqlType type = declared[i];
						if (type == null || !Known(type.Name))
						{
							object first = set.Rows.Select(r => r[i]).FirstOrDefault(v => v != null);
							// A result column without a recognized declared type takes the type of
							// its first non-null value, or int when every value is null, and text
							// that all looks like canonical dates becomes datetime, while SQL
							// Server reports the column's real type.
							type = first == null ? SqlType.Parse("int") : SqlType.Of(first);
							if (first is string && set.Rows.All(r => r[i] == null || Values.IsDate(r[i]))) type = SqlType.Parse("datetime");
						}
						set.Types.Add(type);
					}
				}
			}
			catch (SqliteException e) { throw Translate(e, sql); }
			RaisePending();
			return set;
		}

		static bool Known(string name)
		{
			return new[] { "int", "smallint", "tinyint", "bigint", "bit", "float", "real", "decimal", "money", "smallmoney", "datetime", "smalldatetime", "date", "datetime2",
				"uniqueidentifier", "char", "varchar", "nchar", "nvarchar", "text", "ntext", "binary", "varbinary", "image" }.Contains(name);
		}

		bool AssignsVariables(Code code, Stmt s)
		{
			int i = s.Start + 1;
			List<Token> t = code.T;
			if (i < s.End && t[i].Is("TOP")) i += 2;
			return i + 1 < s.End && t[i].Kind == Kind.Var && t[i + 1].IsOp("=");
		}

		/// <summary>SELECT @a = x, @b = y FROM ...: the last row's values go to the variables.</summary>
		void AssignSelect(Code code, Stmt s, Scope scope)
		{
			var t = code.T.GetRange(s.Start, s.End - s.Start);
			var names = new List<string>();
			int depth = 0;
			bool itemStart = true;
			for (int i = 1; i < t.Count; i++)
			{
				if (t[i].IsOp("(")) depth++;
				else if (t[i].IsOp(")")) depth--;
				else if (depth == 0 && t[i].Is("FROM")) break;
				if (depth == 0 && t[i].Is("TOP")) { i++; continue; }
				if (itemStart && depth == 0 && t[i].Kind == Kind.Var && i + 1 < t.Count && t[i + 1].IsOp("="))
				{
					names.Add(t[i].Text);
					t.RemoveRange(i, 2);
					i--;
					itemStart = false;
					continue;
				}
				itemStart = depth == 0 && t[i].IsOp(",");
			}
			var tr = new Translator(t, 0, t.Count, scope, this);
			ResultSet set = Query(tr.Statement(), tr.Binds);
			scope.RowCount = set.Rows.Count;
			if (set.Rows.Count == 0) return;
			object[] last = set.Rows[set.Rows.Count - 1];
			for (int i = 0; i < names.Count; i++)
			{
				Variable v = scope.Get(names[i]);
				v.Value = v.Type.ToStore(last[i]);
			}
		}

		void Exec(Code code, Stmt s, Scope scope)
		{
			List<Token> t = code.T;
			int i = s.Start;
			if (t[i].IsOp("("))
			{
				string sql = SqlType.Text(Eval(code, i, s.End, scope));
				var inner = new Scope { Result = scope.Result };
				Run(Code.Parse(sql), inner);
				scope.RowCount = inner.RowCount;
				return;
			}
			string name = t[i++].Text;
			while (i < s.End && t[i].IsOp(".")) { name = t[i + 1].Text; i += 2; }
			var args = new List<Arg>();
			var outputs = new Dictionary<Arg, string>();
			while (i < s.End)
			{
				var arg = new Arg { Name = "" };
				if (t[i].Kind == Kind.Var && i + 1 < s.End && t[i + 1].IsOp("=")) { arg.Name = t[i].Text; i += 2; }
				int start = i, depth = 0;
				while (i < s.End && !(depth == 0 && (t[i].IsOp(",") || t[i].Is("OUTPUT") || t[i].Is("OUT"))))
				{
					if (t[i].IsOp("(")) depth++;
					if (t[i].IsOp(")")) depth--;
					i++;
				}
				arg.Value = Eval(code, start, i, scope);
				if (i < s.End && (t[i].Is("OUTPUT") || t[i].Is("OUT")))
				{
					arg.Output = true;
					outputs[arg] = t[start].Text;
					i++;
				}
				if (i < s.End && t[i].IsOp(",")) i++;
				args.Add(arg);
			}
			Call(name, args, scope.Result);
			foreach (var pair in outputs)
			{
				Variable v = scope.Get(pair.Value);
				v.Value = v.Type.ToStore(pair.Key.Value);
			}
		}
	}
}

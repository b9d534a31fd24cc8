// Stand-in for SQL Server: splits T-SQL text into tokens.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
	public enum Kind { Word, Quoted, String, Number, Var, Op, Binary }

	public class Token
	{
		public Kind Kind;
		public string Text;     // the identifier, the string's value, the number, the operator, "@name"
		public bool Unicode;    // N'...'
		public string Upper { get { return Kind == Kind.Word ? Text.ToUpperInvariant() : null; } }
		public bool Is(string word) { return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
		public bool IsOp(string op) { return Kind == Kind.Op && Text == op; }
		public override string ToString() { return Kind == Kind.String ? "'" + Text.Replace("'", "''") + "'" : Kind == Kind.Quoted ? "[" + Text + "]" : Text; }
	}

	public static class Lexer
	{
		public static List<Token> Tokens(string s)
		{
			var list = new List<Token>();
			int i = 0, n = s.Length;
			while (i < n)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
				if (c == '/' && i + 1 < n && s[i + 1] == '*')
				{
					int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = end < 0 ? n : end + 2;
					continue;
				}
				if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
				{
					bool unicode = c != '\'';
					if (unicode) i++;
					var sb = new StringBuilder();
					i++;
					while (true)
					{
						if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
						if (s[i] == '\'')
						{
							if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
							i++;
							break;
						}
						sb.Append(s[i++]);
					}
					list.Add(new Token { Kind = Kind.String, Text = sb.ToString(), Unicode = unicode });
					continue;
				}
				if (c == '[' || c == '"')
				{
					char close = c == '[' ? ']' : '"';
					// A doubled ]] inside brackets is not read as an escaped ], unlike SQL Server,
					// so such a name ends at the first ].
					int end = s.IndexOf(close, i + 1);
					if (end < 0) end = n;
					list.Add(new Token { Kind = Kind.Quoted, Text = s.Substring(i + 1, end - i - 1) });
					i = end + 1;
					continue;
				}
				if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
				{
					int start = i += 2;
					while (i < n && Uri.IsHexDigit(s[i])) i++;
					list.Add(new Token { Kind = Kind.Binary, Text = s.Substring(start, i - start) });
					continue;
				}
				if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
				{
					int start = i;
					while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
					{
						i += 2;
						while (i < n && char.IsDigit(s[i])) i++;
					}
					list.Add(new Token { Kind = Kind.Number, Text = s.Substring(start, i - start) });
					continue;
				}
				if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
				{
					int start = i++;
					while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
					string word = s.Substring(start, i - start);
					list.Add(new Token { Kind = c == '@' ? Kind.Var : Kind.Word, Text = word });
					continue;
				}
				string op = c.ToString();
				if (i + 1 < n)
				{
					string two = s.Substring(i, 2);
					// Compound operators such as *= and /= are not joined and come out as two
					// tokens, unlike SQL Server.
					if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "+=" || two == "-=") op = two;
				}
				list.Add(new Token { Kind = Kind.Op, Text = op });
				i += op.Length;
			}
			return list;
		}

		/// <summary>Splits a script into batches at lines that hold only GO.</summary>
		public static List<string> Batches(string script)
		{
			var batches = new List<string>();
			var sb = new StringBuilder();
			foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
			{
				if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
				{
					batches.Add(sb.ToString());
					sb.Length = 0;
				}
				else sb.Append(line).Append('\n');
			}
			batches.Add(sb.ToString());
			return batches;
		}
	}
}

// Stand-in for SQL Server: the declared SQL types, and the values kept for them in SQLite
// (integers and reals, text, blobs; datetimes as "yyyy-MM-dd HH:mm:ss.fff", GUIDs as lower-case text).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
	/// <summary>
	/// Parses type names, maps CLR values to the form kept in SQLite and back, and formats dates.
	/// Exact numerics are kept as double here, so decimal and money lose digits a double cannot
	/// hold, unlike SQL Server.
	/// </summary>
	public class SqlType
	{
		public string Name;     // lower case base name: int, varchar, datetime...
		public int Length;      // characters or bytes; -1 for max
		public int Precision = 18;
		public int Scale;

		public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

		public static SqlType Parse(string text)
		{
			var m = Regex.Match(text.Trim().Trim('[', ']'), @"^\[?(\w+)\]?\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
			var t = new SqlType { Name = m.Groups[1].Value.ToLowerInvariant() };
			if (t.Name == "integer") t.Name = "int";
			if (t.Name == "numeric") t.Name = "decimal";
			if (t.Name == "sysname") { t.Name = "nvarchar"; t.Length = 128; }
			if (m.Groups[2].Success)
			{
				if (m.Groups[2].Value.ToLowerInvariant() == "max") t.Length = -1;
				else if (t.Name == "decimal") { t.Precision = int.Parse(m.Groups[2].Value); t.Scale = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0; }
				else t.Length = int.Parse(m.Groups[2].Value);
			}
			else if (t.IsString || t.IsBinary) t.Length = t.Name == "text" || t.Name == "ntext" || t.Name == "image" ? -1 : (t.Name == "varchar" || t.Name == "nvarchar" ? 8000 : 1);
			return t;
		}

		public bool IsString { get { return Name == "char" || Name == "varchar" || Name == "nchar" || Name == "nvarchar" || Name == "text" || Name == "ntext"; } }
		public bool IsUnicode { get { return Name == "nchar" || Name == "nvarchar" || Name == "ntext"; } }
		public bool IsBinary { get { return Name == "binary" || Name == "varbinary" || Name == "image"; } }
		public bool IsDate { get { return Name == "datetime" || Name == "smalldatetime" || Name == "date" || Name == "datetime2"; } }
		public bool IsInteger { get { return Name == "int" || Name == "smallint" || Name == "tinyint" || Name == "bigint" || Name == "bit"; } }

		public override string ToString()
		{
			if (Name == "decimal") return "decimal(" + Precision + "," + Scale + ")";
			if (IsString || IsBinary) return Length == -1 ? (Name == "text" || Name == "ntext" || Name == "image" ? Name : Name + "(max)") : Name + "(" + Length + ")";
			return Name;
		}

		/// <summary>The value SQLite keeps for a value of this type (SQL Server's implicit conversion).</summary>
		public object ToStore(object v)
		{
			if (v == null || v is DBNull) return null;
			if (IsInteger)
			{
				// A string with a fraction is truncated, so '1.9' stored as int gives 1, where SQL
				// Server raises a conversion error.
				if (v is string) { var s = ((string)v).Trim(); if (Name == "bit" && (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("false", StringComparison.OrdinalIgnoreCase))) return s.Length == 4 ? 1L : 0L; return (long)decimal.Parse(s, NumberStyles.Float, Inv); }
				if (v is bool) return (bool)v ? 1L : 0L;
				// Binary becomes 0 here, where SQL Server reads the bytes as the integer.
				if (v is byte[]) return 0L;
				long l = (long)Convert.ToDecimal(v, Inv);
				return Name == "bit" ? (l != 0 ? 1L : 0L) : l;
			}
			if (Name == "float" || Name == "real" || Name == "decimal" || Name == "money" || Name == "smallmoney")
			{
				if (v is string) return double.Parse(((string)v).Trim(), NumberStyles.Float, Inv);
				if (v is bool) return (bool)v ? 1.0 : 0.0;
				return Convert.ToDouble(v, Inv);
			}
			if (IsDate) return DateText(v);
			if (Name == "uniqueidentifier") return v is Guid ? v.ToString() : new Guid(v.ToString()).ToString();
			if (IsBinary) return v is byte[] ? v : (object)System.Text.Encoding.UTF8.GetBytes(v.ToString());
			string str = Text(v);
			// Too long text is cut without error; SQL Server raises a truncation error when such a
			// value is inserted.
			if (Length > 0 && str.Length > Length) str = str.Substring(0, Length);
			return str;
		}

		/// <summary>The CLR value that goes back to the client for a stored value.</summary>
		public object ToClient(object v)
		{
			if (v == null || v is DBNull) return null;
			switch (Name)
			{
				case "int": return Convert.ToInt32(ToStore(v), Inv);
				case "smallint": return Convert.ToInt16(ToStore(v), Inv);
				case "tinyint": return Convert.ToByte(ToStore(v), Inv);
				case "bigint": return Convert.ToInt64(ToStore(v), Inv);
				case "bit": return Convert.ToInt64(ToStore(v), Inv) != 0;
				case "float": return Convert.ToDouble(ToStore(v), Inv);
				case "real": return Convert.ToSingle(ToStore(v), Inv);
				case "decimal":
				case "money":
				case "smallmoney": return Math.Round(v is decimal ? (decimal)v : Convert.ToDecimal(ToStore(v), Inv), Name == "decimal" ? Scale : 4);
				case "uniqueidentifier": return v is Guid ? (Guid)v : new Guid(v.ToString());
			}
			if (IsDate) return v is DateTime ? (DateTime)v : ParseDate(v.ToString());
			if (IsBinary) return v is byte[] ? v : ToStore(v);
			return Text(v);
		}

		public static string Text(object v)
		{
			if (v is DateTime) return ((DateTime)v).ToString(DateFormat, Inv);
			if (v is double) return ((double)v).ToString("0.##########", Inv);
			if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
			if (v is bool) return (bool)v ? "1" : "0";
			return Convert.ToString(v, Inv);
		}

		public static string DateText(object v)
		{
			if (v is DateTime) return ((DateTime)v).ToString(DateFormat, Inv);
			if (v is long || v is double || v is int) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv)).ToString(DateFormat, Inv);
			return ParseDate(v.ToString()).ToString(DateFormat, Inv);
		}

		static readonly string[] formats = { "yyyy-M-d H:m:s.FFFFFFF", "yyyy-M-d H:m:s", "yyyy-M-d H:m", "yyyy-M-d", "yyyy/M/d H:m:s", "yyyy/M/d H:m", "yyyy/M/d", "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "M/d/yyyy H:m", "M/d/yyyy", "yyyyMMdd", "yyyy-M-dTH:m:s.FFFFFFF", "yyyy-M-dTH:m:s" };

		public static DateTime ParseDate(string s)
		{
			DateTime d;
			s = s.Trim();
			if (DateTime.TryParseExact(s, formats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
			if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
			throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
		}

		public static bool LooksLikeDate(string s)
		{
			return Regex.IsMatch(s.Trim(), @"^(\d{4}[-/]\d{1,2}[-/]\d{1,2}|\d{1,2}/\d{1,2}/\d{4})([ T]\d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?(\s?[AP]M)?)?$", RegexOptions.IgnoreCase);
		}

		public static bool LooksLikeGuid(string s)
		{
			return Regex.IsMatch(s, @"^\{?[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}\}?$");
		}

		/// <summary>The type of a stored value that has no declared type.</summary>
		public static SqlType Of(object v)
		{
			if (v is long || v is int) { long l = Convert.ToInt64(v); return Parse(l >= int.MinValue && l <= int.MaxValue ? "int" : "bigint"); }
			if (v is double || v is decimal) return Parse("float");
			if (v is byte[]) return Parse("varbinary(max)");
			if (v is DateTime) return Parse("datetime");
			if (v is Guid) return Parse("uniqueidentifier");
			if (v is bool) return Parse("bit");
			return Parse("nvarchar(4000)");
		}
	}

	/// <summary>An error that reaches the client as an ERROR token (SqlException).</summary>
	public class SqlError : Exception
	{
		public int Number;
		public SqlError(int number, string message) : base(message) { Number = number; }
	}
}

// Stand-in for SQL Server: the T-SQL semantics that SQLite lacks, as SQLite functions
// (the Translator calls them): + on strings and numbers, comparisons with SQL Server's
// conversions, GETDATE, DATEADD, DATEDIFF, CONVERT and CAST with date styles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	static class Values
	{
		static readonly Regex Canonical = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");
		public static readonly Dictionary<string, SqlType> Types = new Dictionary<string, SqlType>();

		public static SqlType Type(object name)
		{
			string s = name.ToString();
			SqlType t;
			if (!Types.TryGetValue(s, out t)) Types[s] = t = SqlType.Parse(s);
			return t;
		}

		public static bool IsNull(object v) { return v == null || v is DBNull; }
		public static bool IsNumber(object v) { return v is long || v is double || v is int || v is decimal; }
		public static bool IsDate(object v) { return v is string && Canonical.IsMatch((string)v); }

		public static double Number(object v)
		{
			if (IsNumber(v)) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
			double d;
			string s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
			if (s.Length == 0) return 0;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			// The message always names int as the target type, even when the value feeds a float
			// sum or comparison.
			throw new SqlError(245, "Conversion failed when converting the varchar value '" + v + "' to data type int.");
		}

		public static DateTime Date(object v)
		{
			if (IsNumber(v)) return new DateTime(1900, 1, 1).AddDays(Number(v));
			return SqlType.ParseDate(v.ToString());
		}

		public static string Part(object part)
		{
			switch (part.ToString().ToLowerInvariant())
			{
				case "yy": case "yyyy": case "year": return "year";
				case "qq": case "q": case "quarter": return "quarter";
				case "mm": case "m": case "month": return "month";
				case "dd": case "d": case "day": return "day";
				case "wk": case "ww": case "week": return "week";
				case "hh": case "hour": return "hour";
				case "mi": case "n": case "minute": return "minute";
				case "ss": case "s": case "second": return "second";
				case "ms": case "millisecond": return "millisecond";
			}
			// Dateparts such as dayofyear and weekday are missing, so they raise 155 here although
			// SQL Server accepts them.
			throw new SqlError(155, "'" + part + "' is not a recognized datepart option.");
		}
	}

	/// <summary>
	/// A function whose error must not unwind through SQLite: it is kept, the function gives NULL,
	/// and the Engine raises it once SQLite is done with the statement (and undoes its changes).
	/// </summary>
	abstract class TFunction : SqliteFunction
	{
		[ThreadStatic] public static Exception Pending;

		public sealed override object Invoke(object[] a)
		{
			if (Pending != null) return null;
			try { return Call(a); }
			catch (Exception e) { Pending = e; return null; }
		}

		protected abstract object Call(object[] a);
	}

	[SqliteFunction(Name = "tplus", Arguments = 2, FuncType = FunctionType.Scalar)]
	class PlusFunction : TFunction
	{
		protected override object Call(object[] a)
		{
			if (Values.IsNull(a[0]) || Values.IsNull(a[1])) return null;
			if (Values.IsDate(a[0]) && Values.IsNumber(a[1])) return SqlType.DateText(Values.Date(a[0]).AddDays(Values.Number(a[1])));
			if (Values.IsNumber(a[0]) || Values.IsNumber(a[1]))
			{
				if (a[0] is double || a[1] is double || a[0] is decimal || a[1] is decimal) return Values.Number(a[0]) + Values.Number(a[1]);
				// Integer sums are 64-bit, so two int values whose sum leaves the int range give a
				// result here where SQL Server raises an arithmetic overflow.
				return (long)Values.Number(a[0]) + (long)Values.Number(a[1]);
			}
			return SqlType.Text(a[0]) + SqlType.Text(a[1]);
		}
	}

	[SqliteFunction(Name = "tcmp", Arguments = 2, FuncType = FunctionType.Scalar)]
	class CompareFunction : TFunction
	{
		protected override object Call(object[] a)
		{
			object x = a[0], y = a[1];
			if (Values.IsNull(x) || Values.IsNull(y)) return null;
			if (Values.IsNumber(x) || Values.IsNumber(y)) return (long)Math.Sign(Values.Number(x).CompareTo(Values.Number(y)));
			string s = SqlType.Text(x), t = SqlType.Text(y);
			if ((Values.IsDate(s) && SqlType.LooksLikeDate(t)) || (Values.IsDate(t) && SqlType.LooksLikeDate(s)))
				return (long)Values.Date(s).CompareTo(Values.Date(t));
			// Text is compared ordinally without case, ignoring trailing spaces, not by a
			// collation, so accented letters and culture ordering differ from SQL Server.
			return (long)Math.Sign(string.Compare(s.TrimEnd(' '), t.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
		}
	}

	[SqliteFunction(Name = "tnow", Arguments = 0, FuncType = FunctionType.Scalar)]
	class NowFunction : TFunction
	{
		/// <summary>
		/// The clock is read on every call, so one query over many rows can see several times,
		/// while SQL Server fixes GETDATE for the whole query.
		/// </summary>
		protected override object Call(object[] a) { return SqlType.DateText(DateTime.Now); }
	}

	[SqliteFunction(Name = "tutcnow", Arguments = 0, FuncType = FunctionType.Scalar)]
	class UtcNowFunction : TFunction
	{
		protected override object Call(object[] a) { return SqlType.DateText(DateTime.UtcNow); }
	}

	[SqliteFunction(Name = "tnewid", Arguments = 0, FuncType = FunctionType.Scalar)]
	class NewIdFunction : TFunction
	{
		protected override object Call(object[] a) { return Guid.NewGuid().ToString(); }
	}

	[SqliteFunction(Name = "tdateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
	class DateAddFunction : TFunction
	{
		protected override object Call(object[] a)
		{
			if (Values.IsNull(a[1]) || Values.IsNull(a[2])) return null;
			DateTime d = Values.Date(a[2]);
			int n = (int)Values.Number(a[1]);
			switch (Values.Part(a[0]))
			{
				case "year": d = d.AddYears(n); break;
				case "quarter": d = d.AddMonths(3 * n); break;
				case "month": d = d.AddMonths(n); break;
				case "week": d = d.AddDays(7 * n); break;
				case "hour": d = d.AddHours(n); break;
				case "minute": d = d.AddMinutes(n); break;
				case "second": d = d.AddSeconds(n); break;
				case "millisecond": d = d.AddMilliseconds(n); break;
				default: d = d.AddDays(n); break;
			}
			return SqlType.DateText(d);
		}
	}

	[SqliteFunction(Name = "tdatediff", Arguments = 3, FuncType = FunctionType.Scalar)]
	class DateDiffFunction : TFunction
	{
		protected override object Call(object[] a)
		{
			if (Values.IsNull(a[1]) || Values.IsNull(a[2])) return null;
			DateTime x = Values.Date(a[1]), y = Values.Date(a[2]);
			switch (Values.Part(a[0]))
			{
				case "year": return (long)(y.Year - x.Year);
				case "quarter": return (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3);
				case "month": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
				case "week": return (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).Days / 7);
				case "hour": return (long)Math.Floor((y - y.Date).TotalHours) - (long)Math.Floor((x - x.Date).TotalHours) + (long)(y.Date - x.Date).TotalHours;
				case "minute": return (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
				case "second": return (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
				case "millisecond": return (long)(y - x).TotalMilliseconds;
				default: return (long)(y.Date - x.Date).Days;
			}
		}

		static long Trunc(DateTime d, long unit) { return d.Ticks - d.Ticks % unit; }
	}

	[SqliteFunction(Name = "tconvert", Arguments = 3, FuncType = FunctionType.Scalar)]
	class ConvertFunction : TFunction
	{
		protected override object Call(object[] a)
		{
			if (Values.IsNull(a[1])) return null;
			SqlType t = Values.Type(a[0]);
			if (!t.IsString) return t.ToStore(a[1]);
			string s;
			if (!Values.IsNull(a[2]) && (Values.IsDate(a[1]) || a[1] is DateTime)) s = Format(Values.Date(a[1]), (int)Values.Number(a[2]));
			else s = SqlType.Text(a[1]);
			if (t.Length > 0 && s.Length > t.Length) s = s.Substring(0, t.Length);
			if ((t.Name == "char" || t.Name == "nchar") && s.Length < t.Length) s = s.PadRight(t.Length);
			return s;
		}

		static string Format(DateTime d, int style)
		{
			string f;
			switch (style)
			{
				case 1: f = "MM/dd/yy"; break;
				case 101: f = "MM/dd/yyyy"; break;
				case 2: f = "yy.MM.dd"; break;
				case 102: f = "yyyy.MM.dd"; break;
				case 3: f = "dd/MM/yy"; break;
				case 103: f = "dd/MM/yyyy"; break;
				case 8: case 24: case 108: f = "HH:mm:ss"; break;
				case 10: f = "MM-dd-yy"; break;
				case 110: f = "MM-dd-yyyy"; break;
				case 11: f = "yy/MM/dd"; break;
				case 111: f = "yyyy/MM/dd"; break;
				case 12: f = "yyMMdd"; break;
				case 112: f = "yyyyMMdd"; break;
				case 20: case 120: f = "yyyy-MM-dd HH:mm:ss"; break;
				case 21: case 25: case 121: f = "yyyy-MM-dd HH:mm:ss.fff"; break;
				case 23: f = "yyyy-MM-dd"; break;
				case 126: f = "yyyy-MM-ddTHH:mm:ss.fff"; break;
				// The default style pads neither day nor hour, so 1 Jan 2020 00:00 gives "Jan 1
				// 2020 12:00AM", while SQL Server's style 0 pads the day to two characters with a
				// space.
				default: f = "MMM d yyyy h:mmtt"; break;
			}
			return d.ToString(f, CultureInfo.InvariantCulture);
		}
	}

	[SqliteFunction(Name = "tstore", Arguments = 2, FuncType = FunctionType.Scalar)]
	class StoreFunction : TFunction
	{
		protected override object Call(object[] a) { return Values.Type(a[0]).ToStore(a[1]); }
	}

	[SqliteFunction(Name = "tlen", Arguments = 1, FuncType = FunctionType.Scalar)]
	class LenFunction : TFunction
	{
		protected override object Call(object[] a) { return Values.IsNull(a[0]) ? null : (object)(long)SqlType.Text(a[0]).TrimEnd(' ').Length; }
	}
}

// Stand-in for Microsoft SQL Server (not Microsoft's code): SQL types, value conversions and the SQLite store with T-SQL helper functions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using SQLitePCL;

namespace SqlServerStandIn
{
	enum K { DateTime2, DateTime, SmallDateTime, Date, Time, Float, Real, Decimal, Money, SmallMoney, BigInt, Int, SmallInt, TinyInt, Bit, NText, Text, Image, Guid, NVarChar, NChar, VarChar, Char, VarBinary, Binary }

	sealed class SqlType
	{
		public K K; public int Len; public byte P, S;
		public SqlType(K k, int len = 0, int p = 0, int s = 0) { K = k; Len = len; P = (byte)p; S = (byte)s; }
		public static readonly SqlType Int = new SqlType(K.Int), BigInt = new SqlType(K.BigInt), Bit = new SqlType(K.Bit), Float = new SqlType(K.Float),
			DateTime = new SqlType(K.DateTime), NVarChar = new SqlType(K.NVarChar, 4000), VarChar = new SqlType(K.VarChar, 8000), Ident = new SqlType(K.Decimal, 0, 38, 0),
			Money = new SqlType(K.Money), Guid = new SqlType(K.Guid), VarBinary = new SqlType(K.VarBinary, 8000);
		public bool IsInt => K >= K.BigInt && K <= K.TinyInt;
		public bool IsNum => K >= K.Float && K <= K.Bit;
		public bool IsDate => K <= K.Time;
		public bool IsStr => K == K.NText || K == K.Text || (K >= K.NVarChar && K <= K.Char);
		public bool IsBin => K == K.Image || K == K.VarBinary || K == K.Binary;
		public bool IsUni => K == K.NText || K == K.NVarChar || K == K.NChar;
		public char Cat => IsInt ? 'i' : K == K.Bit ? 'b' : (K == K.Float || K == K.Real) ? 'f' : IsNum ? 'n' : IsDate ? 'd' : IsStr ? 's' : IsBin ? 'x' : 'g';
		public int Scale => K == K.Money || K == K.SmallMoney ? 4 : S;

		public static SqlType Parse(string n, int a = -2, int b = -2)
		{
			if (a == int.MaxValue) a = -1;
			switch (n.ToLowerInvariant())
			{
				case "int": case "integer": return new SqlType(K.Int);
				case "bigint": return new SqlType(K.BigInt);
				case "smallint": return new SqlType(K.SmallInt);
				case "tinyint": return new SqlType(K.TinyInt);
				case "bit": return new SqlType(K.Bit);
				case "decimal": case "numeric": case "dec": return new SqlType(K.Decimal, 0, a > 0 ? a : 18, b >= 0 ? b : 0);
				case "money": return new SqlType(K.Money, 0, 19, 4);
				case "smallmoney": return new SqlType(K.SmallMoney, 0, 10, 4);
				case "float": case "double": return new SqlType(a > 0 && a <= 24 ? K.Real : K.Float);
				case "real": return new SqlType(K.Real);
				// When no length is given, Len is 0, and ToString prints that as 8000 or 4000. SQL
				// Server instead uses a length of 1 in a declaration and 30 in CAST or CONVERT.
				case "char": case "character": return new SqlType(K.Char, a == -2 ? 0 : a);
				case "varchar": return new SqlType(K.VarChar, a == -2 ? 0 : a);
				case "nchar": return new SqlType(K.NChar, a == -2 ? 0 : a);
				// In this stub sql_variant becomes a plain nvarchar, so values lose the base type
				// that SQL Server stores with every sql_variant value.
				case "nvarchar": case "sql_variant": return new SqlType(K.NVarChar, a == -2 ? 0 : a);
				case "sysname": return new SqlType(K.NVarChar, 128);
				case "text": return new SqlType(K.Text, -1);
				// xml is kept as ntext here, with none of SQL Server's XML validation or XML
				// methods.
				case "ntext": case "xml": return new SqlType(K.NText, -1);
				case "datetime": return new SqlType(K.DateTime);
				case "smalldatetime": return new SqlType(K.SmallDateTime);
				case "date": return new SqlType(K.Date);
				case "time": return new SqlType(K.Time);
				// datetimeoffset is treated as datetime2, so the time-zone offset that SQL Server
				// keeps is dropped.
				case "datetime2": case "datetimeoffset": return new SqlType(K.DateTime2);
				case "binary": return new SqlType(K.Binary, a == -2 ? 0 : a);
				case "varbinary": return new SqlType(K.VarBinary, a == -2 ? 0 : a);
				case "image": return new SqlType(K.Image, -1);
				case "timestamp": case "rowversion": return new SqlType(K.Binary, 8);
				case "uniqueidentifier": return new SqlType(K.Guid);
			}
			return null;
		}

		public string Decl => ToString().Replace("(max)", "(2147483647)");
		public override string ToString()
		{
			string n = K.ToString().ToLowerInvariant();
			if (K == K.Decimal) return "decimal(" + P + "," + S + ")";
			if ((IsStr || IsBin) && K != K.Text && K != K.NText && K != K.Image) return n + "(" + (Len < 0 ? "max" : Len == 0 ? (IsUni ? "4000" : "8000") : Len.ToString()) + ")";
			return K == K.Guid ? "uniqueidentifier" : n;
		}

		public static SqlType Of(object v)
		{
			switch (v)
			{
				case null: return null;
				case long l: return l >= int.MinValue && l <= int.MaxValue ? Int : BigInt;
				case int _: return Int;
				case bool _: return Bit;
				case double _: return Float;
				case decimal d: { var bits = decimal.GetBits(d); int sc = (bits[3] >> 16) & 0xFF; int dig = Math.Max(decimal.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length, 1); return new SqlType(K.Decimal, 0, Math.Min(38, dig + sc), sc); }
				case byte[] b: return new SqlType(K.VarBinary, Math.Max(b.Length, 1));
				case string s: return new SqlType(K.VarChar, Math.Max(s.Length, 1));
			}
			return NVarChar;
		}

		// the type of an expression mixing a and b (T-SQL data type precedence)
		public static SqlType Merge(SqlType a, SqlType b)
		{
			if (a == null) return b; if (b == null) return a;
			if (a.K == K.Decimal && b.K == K.Decimal) { int s = Math.Max(a.S, b.S), ip = Math.Max(a.P - a.S, b.P - b.S); return new SqlType(K.Decimal, 0, Math.Min(38, ip + s), s); }
			if (a.IsStr && b.IsStr) { bool u = a.IsUni || b.IsUni; return new SqlType(u ? K.NVarChar : K.VarChar, a.Len < 0 || b.Len < 0 ? -1 : Math.Max(a.Len, b.Len)); }
			var r = a.K <= b.K ? a : b;
			if (r.K == K.Decimal && (a.IsInt || b.IsInt)) return new SqlType(K.Decimal, 0, Math.Min(38, Math.Max(r.P, r.S + 10)), r.S);
			return r;
		}
	}

	static class Conv
	{
		public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		/// <summary>
		/// The format has no fractional seconds, so every date that is stored, bound or returned
		/// through Iso loses its milliseconds. SQL Server datetime keeps them to about 3 ms.
		/// </summary>
		public static string Iso(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);

		static readonly Regex RxTime = new Regex(@"^\s*(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.,](\d+))?)?\s*([aApP]\.?\s?[mM]\.?)?\s*$");
		static readonly Regex RxYmd = new Regex(@"^(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})(?:[ T](.*))?$");
		static readonly Regex RxDmy = new Regex(@"^(\d{1,2})[-/.](\d{1,2})[-/.](\d{2,4})(?:\s+(.*))?$");
		static readonly Regex RxCompact = new Regex(@"^(\d{4})(\d{2})(\d{2})(?:\s+(.*))?$");
		static readonly string[] Mon = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };
		static readonly Regex RxMon = new Regex(@"^([A-Za-z]{3})[a-z]*\s+(\d{1,2}),?\s+(\d{4})(?:\s+(.*))?$");

		public static DateTime? ParseDate(string s, int style = 0)
		{
			if (s == null) return null;
			s = s.Trim();
			if (s.Length == 0) return new DateTime(1900, 1, 1);
			int y, m, d; string rest; Match x;
			if ((x = RxYmd.Match(s)).Success) { y = int.Parse(x.Groups[1].Value); m = int.Parse(x.Groups[2].Value); d = int.Parse(x.Groups[3].Value); rest = x.Groups[4].Value; }
			else if ((x = RxCompact.Match(s)).Success) { y = int.Parse(x.Groups[1].Value); m = int.Parse(x.Groups[2].Value); d = int.Parse(x.Groups[3].Value); rest = x.Groups[4].Value; }
			else if ((x = RxDmy.Match(s)).Success)
			{
				int a = int.Parse(x.Groups[1].Value), b = int.Parse(x.Groups[2].Value); y = int.Parse(x.Groups[3].Value); rest = x.Groups[4].Value;
				if (y < 100) y += y < 50 ? 2000 : 1900;
				// Without style 1, 101, 10 or 110, a numeric date is read day first. SQL Server
				// instead follows the session's DATEFORMAT setting, which is month first under
				// us_english.
				bool mdy = style == 1 || style == 101 || style == 10 || style == 110;
				if (mdy) { m = a; d = b; } else { d = a; m = b; }
			}
			else if ((x = RxMon.Match(s)).Success)
			{
				m = Array.IndexOf(Mon, x.Groups[1].Value.ToLowerInvariant()) + 1; d = int.Parse(x.Groups[2].Value); y = int.Parse(x.Groups[3].Value); rest = x.Groups[4].Value;
				if (m == 0) return null;
			}
			else if ((x = RxTime.Match(s)).Success) { y = 1900; m = 1; d = 1; rest = s; }
			else return null;
			if (m < 1 || m > 12 || d < 1 || d > DateTime.DaysInMonth(Math.Max(1, Math.Min(9999, y)), m) || y < 1 || y > 9999) return null;
			var dt = new DateTime(y, m, d);
			if (!string.IsNullOrWhiteSpace(rest))
			{
				var t = RxTime.Match(rest.Replace("a. m.", "AM").Replace("p. m.", "PM"));
				if (!t.Success) return null;
				int h = int.Parse(t.Groups[1].Value), mi = int.Parse(t.Groups[2].Value), se = t.Groups[3].Success ? int.Parse(t.Groups[3].Value) : 0;
				if (t.Groups[5].Success) { bool pm = char.ToLowerInvariant(t.Groups[5].Value[0]) == 'p'; if (h == 12) h = 0; if (pm) h += 12; }
				if (h > 23 || mi > 59 || se > 59) return null;
				dt = dt.AddHours(h).AddMinutes(mi).AddSeconds(se);
			}
			return dt;
		}

		public static DateTime? AsDate(object v)
		{
			switch (v)
			{
				case null: return null;
				case DateTime d: return d;
				case string s: return ParseDate(s);
				case long l: return l >= 19000101 && l <= 99991231 ? ParseDate(l.ToString(Inv)) : new DateTime(1900, 1, 1).AddDays(l);
				case double f: return new DateTime(1900, 1, 1).AddDays(f);
				case decimal m: return new DateTime(1900, 1, 1).AddDays((double)m);
			}
			return null;
		}

		static SqlError Fail(object v, SqlType t)
		{
			if (t.IsDate) return new SqlError(241, "Conversion failed when converting date and/or time from character string.");
			if (t.Cat == 'n') return new SqlError(8114, "Error converting data type varchar to numeric.");
			return new SqlError(245, "Conversion failed when converting the varchar value '" + v + "' to data type " + t.K.ToString().ToLowerInvariant() + ".");
		}

		public static decimal? AsDec(object v, SqlType t = null)
		{
			switch (v)
			{
				case null: return null;
				case long l: return l;
				case int i: return i;
				case bool b: return b ? 1 : 0;
				case double f: if (double.IsNaN(f) || double.IsInfinity(f) || Math.Abs(f) > 7.9e28) throw new SqlError(8115, "Arithmetic overflow error converting float to data type numeric."); return (decimal)f;
				case decimal m: return m;
				case string s:
					s = s.Trim(); if (s.Length == 0) return 0;
					if (t != null && t.K == K.Bit) { if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1; if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0; }
					if (s.StartsWith("$")) s = s.Substring(1);
					if (decimal.TryParse(s, NumberStyles.Float, Inv, out var r)) return r;
					if (double.TryParse(s, NumberStyles.Float, Inv, out var dd) && Math.Abs(dd) < 7.9e28) return (decimal)dd;
					throw Fail(v, t ?? SqlType.Int);
				case byte[] bb: { long x = 0; foreach (var c in bb.Take(8)) x = (x << 8) | c; return x; }
			}
			return Convert.ToDecimal(v, Inv);
		}

		// converts a value into the form kept in SQLite and in variables for type t
		public static object To(object v, SqlType t)
		{
			if (v == null || t == null) return v;
			if (v is bool bo) v = bo ? 1L : 0L;
			if (v is int iv) v = (long)iv;
			if (v is DateTime dtv) v = Iso(dtv);
			switch (t.Cat)
			{
				case 'i':
					{
						if (v is long l0) return Range(l0, t);
						if (v is string s0 && t.IsInt && s0.Trim().Length > 0 && !long.TryParse(s0.Trim(), NumberStyles.AllowLeadingSign, Inv, out _) && !decimal.TryParse(s0.Trim(), NumberStyles.Float, Inv, out _)) throw Fail(v, t);
						var d = AsDec(v, t).Value; return Range((long)decimal.Truncate(d), t);
					}
				case 'b': return AsDec(v, t).Value != 0 ? 1L : 0L;
				case 'n':
					{
						var d = decimal.Round(AsDec(v, t).Value, t.Scale, MidpointRounding.AwayFromZero);
						// A decimal type with precision 29 or more is never checked for overflow
						// here, while SQL Server checks every precision up to 38.
						if (t.K == K.Decimal && t.P < 29 && Math.Abs(d) >= Pow10(t.P - t.S)) throw new SqlError(8115, "Arithmetic overflow error converting " + Name(v) + " to data type numeric.");
						return d;
					}
				case 'f':
					if (v is double) return v;
					if (v is string fs && fs.Trim().Length > 0 && !double.TryParse(fs.Trim(), NumberStyles.Float, Inv, out _)) throw new SqlError(8114, "Error converting data type varchar to float.");
					return (double)AsDec(v, t).Value;
				case 'd':
					{
						var d = AsDate(v) ?? throw Fail(v, t);
						if (t.K == K.Date) d = d.Date;
						if (t.K == K.SmallDateTime) d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
						return Iso(d);
					}
				case 's': return v is string ? v : Str(v, null, 0);
				case 'x': return v is byte[] ? v : v is string xs ? (t.IsUni ? Encoding.Unicode.GetBytes(xs) : Encoding.Latin1.GetBytes(xs)) : v is long xl ? BitConverter.GetBytes(xl).Reverse().ToArray() : Encoding.Latin1.GetBytes(Str(v, null, 0));
				default:
					if (v is byte[] gb && gb.Length == 16) return new Guid(gb).ToString().ToUpperInvariant();
					if (!System.Guid.TryParse(v.ToString(), out var g)) throw new SqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
					return g.ToString().ToUpperInvariant();
			}
		}

		static string Name(object v) => v is string ? "varchar" : v is double ? "float" : v is long ? "int" : "numeric";

		static long Range(long v, SqlType t)
		{
			bool ok = t.K == K.BigInt || (t.K == K.Int && v >= int.MinValue && v <= int.MaxValue) || (t.K == K.SmallInt && v >= short.MinValue && v <= short.MaxValue) || (t.K == K.TinyInt && v >= 0 && v <= 255);
			if (!ok) throw new SqlError(8115, "Arithmetic overflow error converting expression to data type " + t.K.ToString().ToLowerInvariant() + ".");
			return v;
		}

		public static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n && i < 28; i++) r *= 10; return r; }

		// T-SQL style conversion of a value to text; src is the static type of the value when known
		public static string Str(object v, SqlType src, int style)
		{
			switch (v)
			{
				case null: return null;
				case string s:
					if ((src != null && src.IsDate) || (style > 0 && RxYmd.IsMatch(s)))
					{ var d = ParseDate(s); if (d != null) return FormatDate(d.Value, style, src); }
					return s;
				case long l:
					if (src != null && src.Cat == 'n') return ((decimal)l).ToString("F" + src.Scale, Inv);
					return l.ToString(Inv);
				case double f:
					if (src != null && src.Cat == 'n') return ((decimal)f).ToString("F" + src.Scale, Inv);
					// Keeps up to 14 decimal places. SQL Server's default float-to-text conversion
					// keeps at most six significant digits, so 1.0e0/3 gives 0.333333 there.
					return f.ToString(Math.Abs(f) >= 1e15 || (f != 0 && Math.Abs(f) < 1e-4) ? "0.#####e+0" : "0.##############", Inv);
				case decimal m: return src != null && src.Cat == 'n' ? m.ToString("F" + src.Scale, Inv) : m.ToString(Inv);
				case byte[] b: return src != null && src.IsUni ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
				case bool bo: return bo ? "1" : "0";
				case DateTime dt: return FormatDate(dt, style, src);
			}
			return Convert.ToString(v, Inv);
		}

		public static string FormatDate(DateTime d, int style, SqlType src)
		{
			string f;
			switch (style)
			{
				case 1: f = "MM/dd/yy"; break; case 101: f = "MM/dd/yyyy"; break;
				case 2: f = "yy.MM.dd"; break; case 102: f = "yyyy.MM.dd"; break;
				case 3: f = "dd/MM/yy"; break; case 103: f = "dd/MM/yyyy"; break;
				case 4: f = "dd.MM.yy"; break; case 104: f = "dd.MM.yyyy"; break;
				case 5: f = "dd-MM-yy"; break; case 105: f = "dd-MM-yyyy"; break;
				case 6: f = "dd MMM yy"; break; case 106: f = "dd MMM yyyy"; break;
				case 8: case 108: case 24: f = "HH:mm:ss"; break;
				case 10: f = "MM-dd-yy"; break; case 110: f = "MM-dd-yyyy"; break;
				case 11: f = "yy/MM/dd"; break; case 111: f = "yyyy/MM/dd"; break;
				case 12: f = "yyMMdd"; break; case 112: f = "yyyyMMdd"; break;
				case 20: case 120: f = "yyyy-MM-dd HH:mm:ss"; break;
				case 21: case 121: f = "yyyy-MM-dd HH:mm:ss.fff"; break;
				case 23: f = "yyyy-MM-dd"; break;
				// Never prints milliseconds, while SQL Server's style 126 adds them whenever they
				// are not zero.
				case 126: case 127: f = "yyyy-MM-ddTHH:mm:ss"; break;
				default:
					if (src != null && src.K == K.Date) return d.ToString("yyyy-MM-dd", Inv);
					return d.ToString("MMM", Inv) + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.ToString("yyyy h:mmtt", Inv);
			}
			return d.ToString(f, Inv);
		}

		// value with T-SQL semantics from SQLite storage, typed for sending
		public static object Typed(object v, SqlType t)
		{
			if (v == null) return null;
			try
			{
				switch (t.Cat)
				{
					case 'i': case 'b': return To(v, t.K == K.Bit ? t : SqlType.BigInt);
					case 'n': return decimal.Round(AsDec(v, t).Value, t.Scale, MidpointRounding.AwayFromZero);
					case 'f': return v is double ? v : (double)AsDec(v, t).Value;
					case 'd': return AsDate(v);
					case 's': return v is string ? v : Str(v, null, 0);
					case 'x': return To(v, t);
					default: return System.Guid.TryParse(Str(v, null, 0), out var g) ? (object)g : v is byte[] b && b.Length == 16 ? new Guid(b) : null;
				}
			}
			catch (SqlError) { return null; }
		}

		public static bool Truth(object v) => v switch { null => false, long l => l != 0, double d => d != 0, decimal m => m != 0, string s => s.Length > 0 && s != "0", _ => true };
	}

	sealed class ColumnInfo { public string Name; public SqlType T; public bool NotNull, Pk, Identity; public long Seed = 1, Inc = 1; }
	sealed class TableInfo
	{
		public string Name; public List<ColumnInfo> Cols = new List<ColumnInfo>(); public bool IsView; public long? Cur;
		public ColumnInfo Ident => Cols.FirstOrDefault(c => c.Identity);
		public ColumnInfo Find(string n) => Cols.FirstOrDefault(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase));
	}

	sealed class QResult { public List<object[]> Rows = new List<object[]>(); public string[] Names, Decl, OTable, OCol; public int Changes; }

	// SQLite connection with the functions and collation the rewritten statements use
	sealed class Db
	{
		public sqlite3 H;
		[ThreadStatic] public static SqlError Pending;

		public Db(string file)
		{
			Batteries_V2.Init();
			if (raw.sqlite3_open(file, out H) != raw.SQLITE_OK) throw new Exception("cannot open " + file);
			raw.sqlite3_db_config(H, 1013, 0, out int _); raw.sqlite3_db_config(H, 1014, 0, out int _);
			raw.sqlite3_create_collation(H, "TSQL", null, (o, a, b) => Cmp(a, b));
			Funcs.Register(this);
			Exec("PRAGMA journal_mode=" + (file == ":memory:" ? "MEMORY" : "WAL") + "; PRAGMA synchronous=OFF; PRAGMA foreign_keys=OFF; PRAGMA case_sensitive_like=OFF;");
		}

		public static int Cmp(string a, string b) => string.Compare(a?.TrimEnd(' '), b?.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);

		public void Fn(string name, int n, Func<object[], object> f, bool det = true)
		{
			raw.sqlite3_create_function(H, name, n, det ? raw.SQLITE_UTF8 | raw.SQLITE_DETERMINISTIC : raw.SQLITE_UTF8, null, (ctx, ud, args) =>
			{
				try
				{
					var a = new object[args.Length];
					for (int i = 0; i < a.Length; i++) a[i] = Val(args[i]);
					Result(ctx, f(a));
				}
				catch (SqlError e) { Pending = e; raw.sqlite3_result_error(ctx, e.Message); }
				catch (Exception e) { Pending = new SqlError(50000, e.Message); raw.sqlite3_result_error(ctx, e.Message); }
			});
		}

		static object Val(sqlite3_value v)
		{
			switch (raw.sqlite3_value_type(v))
			{
				case raw.SQLITE_INTEGER: return raw.sqlite3_value_int64(v);
				case raw.SQLITE_FLOAT: return raw.sqlite3_value_double(v);
				case raw.SQLITE_TEXT: return raw.sqlite3_value_text(v).utf8_to_string();
				case raw.SQLITE_BLOB: return raw.sqlite3_value_blob(v).ToArray();
			}
			return null;
		}

		static void Result(sqlite3_context c, object r)
		{
			switch (r)
			{
				case null: raw.sqlite3_result_null(c); break;
				case long l: raw.sqlite3_result_int64(c, l); break;
				case int i: raw.sqlite3_result_int64(c, i); break;
				case bool b: raw.sqlite3_result_int64(c, b ? 1 : 0); break;
				case double d: raw.sqlite3_result_double(c, d); break;
				case decimal m: if (m == decimal.Truncate(m) && Math.Abs(m) < long.MaxValue) raw.sqlite3_result_int64(c, (long)m); else raw.sqlite3_result_double(c, (double)m); break;
				case byte[] b: raw.sqlite3_result_blob(c, b); break;
				default: raw.sqlite3_result_text(c, Convert.ToString(r, Conv.Inv)); break;
			}
		}

		public void Exec(string sql)
		{
			Pending = null;
			if (raw.sqlite3_exec(H, sql, out string err) != raw.SQLITE_OK) throw Map(err);
		}

		public QResult Run(string sql, List<object> binds)
		{
			Pending = null;
			var r = new QResult();
			if (raw.sqlite3_prepare_v2(H, sql, out sqlite3_stmt st) != raw.SQLITE_OK) { var e = Map(raw.sqlite3_errmsg(H).utf8_to_string()); st?.Dispose(); throw e; }
			using (st)
			{
				for (int i = 0; binds != null && i < binds.Count; i++)
				{
					switch (binds[i])
					{
						case null: raw.sqlite3_bind_null(st, i + 1); break;
						case long l: raw.sqlite3_bind_int64(st, i + 1, l); break;
						case int n: raw.sqlite3_bind_int64(st, i + 1, n); break;
						case bool b: raw.sqlite3_bind_int64(st, i + 1, b ? 1 : 0); break;
						case double d: raw.sqlite3_bind_double(st, i + 1, d); break;
						case decimal m: if (m == decimal.Truncate(m) && Math.Abs(m) < long.MaxValue) raw.sqlite3_bind_int64(st, i + 1, (long)m); else raw.sqlite3_bind_double(st, i + 1, (double)m); break;
						case byte[] bb: raw.sqlite3_bind_blob(st, i + 1, bb); break;
						case DateTime dt: raw.sqlite3_bind_text(st, i + 1, Conv.Iso(dt)); break;
						default: raw.sqlite3_bind_text(st, i + 1, Convert.ToString(binds[i], Conv.Inv)); break;
					}
				}
				int n0 = raw.sqlite3_column_count(st);
				r.Names = new string[n0]; r.Decl = new string[n0]; r.OTable = new string[n0]; r.OCol = new string[n0];
				for (int i = 0; i < n0; i++)
				{
					r.Names[i] = raw.sqlite3_column_name(st, i).utf8_to_string();
					r.Decl[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
					r.OTable[i] = raw.sqlite3_column_table_name(st, i).utf8_to_string();
					r.OCol[i] = raw.sqlite3_column_origin_name(st, i).utf8_to_string();
				}
				while (true)
				{
					int rc = raw.sqlite3_step(st);
					if (rc == raw.SQLITE_DONE) break;
					if (rc != raw.SQLITE_ROW) throw Map(raw.sqlite3_errmsg(H).utf8_to_string());
					var row = new object[n0];
					for (int i = 0; i < n0; i++)
					{
						switch (raw.sqlite3_column_type(st, i))
						{
							case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(st, i); break;
							case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(st, i); break;
							case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(st, i).utf8_to_string(); break;
							case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(st, i).ToArray(); break;
						}
					}
					r.Rows.Add(row);
				}
				r.Changes = n0 == 0 ? raw.sqlite3_changes(H) : 0;
			}
			return r;
		}

		SqlError Map(string m)
		{
			if (Pending != null) { var p = Pending; Pending = null; return p; }
			m ??= "";
			Match x;
			if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?(.+)")).Success) return new SqlError(208, "Invalid object name '" + x.Groups[1].Value + "'.", true);
			if ((x = Regex.Match(m, @"no such column: (.+)")).Success) return new SqlError(207, "Invalid column name '" + x.Groups[1].Value.Split('.').Last() + "'.", true);
			if ((x = Regex.Match(m, @"ambiguous column name: (.+)")).Success) return new SqlError(209, "Ambiguous column name '" + x.Groups[1].Value.Split('.').Last() + "'.", true);
			// Every SQLite UNIQUE failure becomes error 2627 on a constraint named PK_ plus the
			// table. SQL Server names the actual constraint, and for a unique index it raises
			// 2601.
			if ((x = Regex.Match(m, @"UNIQUE constraint failed: (\w+)\.")).Success) return new SqlError(2627, "Violation of PRIMARY KEY constraint 'PK_" + x.Groups[1].Value + "'. Cannot insert duplicate key in object 'dbo." + x.Groups[1].Value + "'.");
			if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)")).Success) return new SqlError(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table 'dbo." + x.Groups[1].Value + "'; column does not allow nulls. INSERT fails.");
			if (m.Contains("constraint failed")) return new SqlError(547, "The statement conflicted with a constraint. " + m);
			if ((x = Regex.Match(m, @"no such function: (\w+)")).Success) return new SqlError(195, "'" + x.Groups[1].Value + "' is not a recognized built-in function name.", true);
			if ((x = Regex.Match(m, "near \"(.*)\": syntax error")).Success) return new SqlError(102, "Incorrect syntax near '" + x.Groups[1].Value + "'.", true);
			if (m.Contains("values were supplied") || m.Contains("has no column named")) return new SqlError(213, "Column name or number of supplied values does not match table definition. (" + m + ")", true);
			if ((x = Regex.Match(m, @"(?:table|view|index) (\S+) already exists")).Success) return new SqlError(2714, "There is already an object named '" + x.Groups[1].Value.Trim('"', '[', ']') + "' in the database.", true);
			if (m.Contains("aggregate") || m.Contains("GROUP BY")) return new SqlError(8120, m, true);
			return new SqlError(50000, m);
		}
	}

	static class Funcs
	{
		static object S(object v) => v == null ? null : v is string s ? s : Conv.Str(v, null, 0);
		static long? L(object v) => v == null ? (long?)null : (long)Conv.To(v, SqlType.BigInt);
		static double? D(object v) => v == null ? (double?)null : (double)Conv.To(v, SqlType.Float);
		static DateTime? Dt(object v) => v == null ? null : (Conv.AsDate(v) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string."));
		static readonly Dictionary<string, SqlType> TypeCache = new Dictionary<string, SqlType>();
		static readonly Dictionary<string, Regex> LikeCache = new Dictionary<string, Regex>();
		
		public static SqlType TypeOf(string s)
		{
			if (s == null) return null;
			lock (TypeCache)
			{
				if (TypeCache.TryGetValue(s, out var t)) return t;
				return TypeCache[s] = new Parser(s).Type();
			}
		}

		static string Part(object p)
		{
			switch (((string)p).ToLowerInvariant())
			{
				case "year": case "yy": case "yyyy": return "y";
				case "quarter": case "qq": case "q": return "q";
				case "month": case "mm": case "m": return "m";
				case "dayofyear": case "dy": case "y": return "dy";
				case "day": case "dd": case "d": return "d";
				case "week": case "wk": case "ww": return "wk";
				case "weekday": case "dw": case "w": return "dw";
				case "hour": case "hh": return "h";
				case "minute": case "mi": case "n": return "n";
				case "second": case "ss": case "s": return "s";
				case "millisecond": case "ms": return "ms";
			}
			throw new SqlError(155, "'" + p + "' is not a recognized datepart option.");
		}

		static long DatePart(string p, DateTime d) => p switch
		{
			"y" => d.Year, "q" => (d.Month + 2) / 3, "m" => d.Month, "dy" => d.DayOfYear, "d" => d.Day,
			"wk" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "dw" => (int)d.DayOfWeek + 1,
			"h" => d.Hour, "n" => d.Minute, "s" => d.Second, _ => d.Millisecond
		};

		static DateTime Add(string p, long n, DateTime d) => p switch
		{
			"y" => d.AddYears((int)n), "q" => d.AddMonths((int)n * 3), "m" => d.AddMonths((int)n), "wk" => d.AddDays(7 * n),
			"h" => d.AddHours(n), "n" => d.AddMinutes(n), "s" => d.AddSeconds(n), "ms" => d.AddMilliseconds(n), _ => d.AddDays(n)
		};

		static long Diff(string p, DateTime a, DateTime b) => p switch
		{
			"y" => b.Year - a.Year, "q" => (b.Year - a.Year) * 4 + (b.Month + 2) / 3 - (a.Month + 2) / 3, "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
			"wk" => (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7),
			"h" => (long)Math.Floor((new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours),
			"n" => (long)Math.Floor((b.AddSeconds(-b.Second) - a.AddSeconds(-a.Second)).TotalMinutes),
			"s" => (long)Math.Floor((b - a).TotalSeconds), "ms" => (long)(b - a).TotalMilliseconds, _ => (long)(b.Date - a.Date).TotalDays
		};

		public static bool Like(string s, string pat, string esc)
		{
			if (s == null || pat == null) return false;
			string key = pat + "\u0001" + esc;
			Regex rx;
			lock (LikeCache)
			{
				if (!LikeCache.TryGetValue(key, out rx))
				{
					var sb = new StringBuilder("^");
					for (int i = 0; i < pat.Length; i++)
					{
						char c = pat[i];
						if (esc != null && esc.Length > 0 && c == esc[0] && i + 1 < pat.Length) { sb.Append(Regex.Escape(pat[++i].ToString())); continue; }
						if (c == '%') sb.Append(".*");
						else if (c == '_') sb.Append('.');
						else if (c == '[')
						{
							int j = pat.IndexOf(']', i + 1);
							if (j < 0) { sb.Append("\\["); continue; }
							string cls = pat.Substring(i + 1, j - i - 1); i = j;
							sb.Append('[').Append(cls.StartsWith("^") ? "^" + Regex.Escape(cls.Substring(1)).Replace("\\-", "-") : Regex.Escape(cls).Replace("\\-", "-")).Append(']');
						}
						else sb.Append(Regex.Escape(c.ToString()));
					}
					sb.Append(" *$");
					LikeCache[key] = rx = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
				}
			}
			return rx.IsMatch(s);
		}

		public static void Register(Db db)
		{
			db.Fn("tconv", -1, a =>
			{
				var t = TypeOf((string)a[1]); int style = a.Length > 2 && a[2] != null ? (int)L(a[2]) : 0; var src = a.Length > 3 ? TypeOf((string)a[3]) : null;
				if (a[0] == null) return null;
				if (t.IsStr) return Conv.Str(a[0], src, style);
				if (t.IsDate && a[0] is string ds) { var d = Conv.ParseDate(ds, style) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string."); return Conv.To(d, t); }
				if (t.IsInt && (a[0] is double || (src != null && src.Cat == 'n'))) return (long)Math.Truncate(D(a[0]).Value);
				return Conv.To(a[0], t);
			});
			db.Fn("tplus", 2, a =>
			{
				if (a[0] == null || a[1] == null) return null;
				bool sa = a[0] is string, sb = a[1] is string;
				if (sa && sb) return (string)a[0] + (string)a[1];
				if (a[0] is byte[] || a[1] is byte[]) return ((byte[])Conv.To(a[0], SqlType.VarBinary)).Concat((byte[])Conv.To(a[1], SqlType.VarBinary)).ToArray();
				if (sa || sb)
				{
					string s = (string)(sa ? a[0] : a[1]);
					// A string that does not parse as a number is concatenated with the number, so
					// 'abc' + 1 gives 'abc1'. SQL Server instead raises conversion error 245.
					if (!decimal.TryParse(s.Trim(), NumberStyles.Float, Conv.Inv, out _)) return (string)S(a[0]) + (string)S(a[1]);
				}
				if (a[0] is long x && a[1] is long y) return x + y;
				if (a[0] is double || a[1] is double) return D(a[0]) + D(a[1]);
				return Conv.AsDec(a[0]) + Conv.AsDec(a[1]);
			});
			db.Fn("tdiv", 2, a =>
			{
				if (a[0] == null || a[1] == null) return null;
				if (Convert.ToDouble(a[1] is string ? Conv.AsDec(a[1]) : a[1]) == 0) throw new SqlError(8134, "Divide by zero error encountered.");
				if (a[0] is long x && a[1] is long y) return x / y;
				// Any pair that is not two integers is divided as double. SQL Server divides
				// decimal operands as decimal, with a computed precision and scale.
				return D(a[0]) / D(a[1]);
			});
			db.Fn("tnow", -1, a => Conv.Iso(a.Length > 0 ? DateTime.UtcNow : DateTime.Now), false);
			db.Fn("tdatepart", 2, a => a[1] == null ? null : (object)DatePart(Part(a[0]), Dt(a[1]).Value));
			db.Fn("tdateadd", 3, a => a[1] == null || a[2] == null ? null : Conv.Iso(Add(Part(a[0]), L(a[1]).Value, Dt(a[2]).Value)));
			db.Fn("tdatediff", 3, a => a[1] == null || a[2] == null ? null : (object)Diff(Part(a[0]), Dt(a[1]).Value, Dt(a[2]).Value));
			db.Fn("teomonth", -1, a =>
			{
				if (a[0] == null) return null; var d = Dt(a[0]).Value.Date.AddMonths(a.Length > 1 ? (int)L(a[1]) : 0);
				return Conv.Iso(new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month)));
			});
			db.Fn("tlen", 1, a => a[0] == null ? null : (object)(long)((string)S(a[0])).TrimEnd(' ').Length);
			// Counts characters rather than bytes. This matches SQL Server's DATALENGTH only for
			// single-byte text, since SQL Server counts two bytes per nvarchar character.
			db.Fn("tdatalength", 1, a => a[0] == null ? null : (object)(long)(a[0] is byte[] b ? b.Length : ((string)S(a[0])).Length));
			// A negative length is clamped to 0 here and in tright, giving an empty string. SQL
			// Server raises an "invalid length parameter" error for LEFT and RIGHT.
			db.Fn("tleft", 2, a => { if (a[0] == null || a[1] == null) return null; var s = (string)S(a[0]); int n = (int)Math.Max(0, L(a[1]).Value); return s.Substring(0, Math.Min(n, s.Length)); });
			db.Fn("tright", 2, a => { if (a[0] == null || a[1] == null) return null; var s = (string)S(a[0]); int n = (int)Math.Max(0, L(a[1]).Value); return s.Substring(s.Length - Math.Min(n, s.Length)); });
			db.Fn("tsubstring", 3, a =>
			{
				if (a[0] == null || a[1] == null || a[2] == null) return null;
				var s = (string)S(a[0]); long st = L(a[1]).Value, n = L(a[2]).Value, end = st + n;
				st = Math.Max(st, 1); end = Math.Min(end, s.Length + 1);
				// A negative length yields an empty string here, while SQL Server's SUBSTRING
				// raises an "invalid length parameter" error.
				return end <= st ? "" : s.Substring((int)st - 1, (int)(end - st));
			});
			db.Fn("tupper", 1, a => ((string)S(a[0]))?.ToUpperInvariant());
			db.Fn("tlower", 1, a => ((string)S(a[0]))?.ToLowerInvariant());
			db.Fn("ttrim", 1, a => ((string)S(a[0]))?.Trim(' '));
			db.Fn("tltrim", 1, a => ((string)S(a[0]))?.TrimStart(' '));
			db.Fn("trtrim", 1, a => ((string)S(a[0]))?.TrimEnd(' '));
			db.Fn("treplace", 3, a => a[0] == null || a[1] == null || a[2] == null ? null : ((string)a[1]).Length == 0 ? S(a[0]) : ((string)S(a[0])).Replace((string)S(a[1]), (string)S(a[2]), StringComparison.OrdinalIgnoreCase));
			db.Fn("tcharindex", -1, a =>
			{
				if (a[0] == null || a[1] == null) return null;
				string f = (string)S(a[0]), s = (string)S(a[1]); int st = a.Length > 2 && a[2] != null ? (int)Math.Max(1, L(a[2]).Value) : 1;
				if (f.Length == 0 || st > s.Length) return 0L;
				return (long)(s.IndexOf(f, st - 1, StringComparison.OrdinalIgnoreCase) + 1);
			});
			// A negative count gives an empty string here and in treplicate, whereas SQL Server's
			// SPACE and REPLICATE return NULL.
			db.Fn("tspace", 1, a => a[0] == null ? null : new string(' ', (int)Math.Max(0, L(a[0]).Value)));
			db.Fn("treplicate", 2, a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat((string)S(a[0]), (int)Math.Max(0, L(a[1]).Value))));
			db.Fn("tconcat", -1, a => string.Concat(a.Select(x => (string)S(x) ?? "")));
			db.Fn("tstrf", -1, a =>
			{
				if (a[0] == null) return null; int len = a.Length > 1 ? (int)L(a[1]) : 10, dec = a.Length > 2 ? (int)L(a[2]) : 0;
				var s = Math.Round(D(a[0]).Value, dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Conv.Inv);
				return s.Length > len ? new string('*', len) : s.PadLeft(len);
			});
			db.Fn("tround", -1, a =>
			{
				if (a[0] == null || a[1] == null) return null; int n = (int)L(a[1]).Value; bool trunc = a.Length > 2 && a[2] != null && L(a[2]) != 0;
				if (a[0] is long l) { if (n >= 0) return l; long m = (long)Math.Pow(10, -n); return trunc ? l / m * m : (long)Math.Round((decimal)l / m, MidpointRounding.AwayFromZero) * m; }
				if (a[0] is double f && (Math.Abs(f) > 7e28)) return f;
				var d = Conv.AsDec(a[0]).Value;
				if (n >= 0) return trunc ? Math.Truncate(d * Conv.Pow10(n)) / Conv.Pow10(n) : decimal.Round(d, Math.Min(n, 28), MidpointRounding.AwayFromZero);
				var p = Conv.Pow10(-n); return (trunc ? decimal.Truncate(d / p) : decimal.Round(d / p, MidpointRounding.AwayFromZero)) * p;
			});
			db.Fn("tfloor", 1, a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Floor(Conv.AsDec(a[0]).Value));
			db.Fn("tceiling", 1, a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Ceiling(Conv.AsDec(a[0]).Value));
			db.Fn("tpower", 2, a => a[0] == null || a[1] == null ? null : (object)Math.Pow(D(a[0]).Value, D(a[1]).Value));
			db.Fn("tisnumeric", 1, a => a[0] is string s ? (decimal.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowCurrencySymbol, Conv.Inv, out _) ? 1L : 0L) : a[0] == null ? 0L : 1L);
			db.Fn("tnewid", 0, a => Guid.NewGuid().ToString().ToUpperInvariant(), false);
			db.Fn("like", 2, a => Like((string)S(a[1]), (string)S(a[0]), null) ? 1L : 0L);
			db.Fn("like", 3, a => Like((string)S(a[1]), (string)S(a[0]), (string)S(a[2])) ? 1L : 0L);
			db.Fn("tident", 1, a => Engine.NextIdentity((string)a[0]), false);
			db.Fn("tudf", -1, a => Engine.CallFunction((string)a[0], a.Skip(1).ToArray()), false);
			db.Fn("tobjectid", 1, a => Engine.ObjectId((string)S(a[0])), false);
			db.Fn("tbytes", 1, a => a[0] == null ? null : a[0] is byte[] ? a[0] : Encoding.Latin1.GetBytes((string)S(a[0])));
		}
	}
}

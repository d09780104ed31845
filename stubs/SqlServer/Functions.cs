// Stands in for SQL Server's built-in functions (GETDATE, NEWID, LEN, DATEADD, DB_NAME, SERVERPROPERTY ...)
// as SQLite functions; dates travel as "yyyy-MM-dd HH:mm:ss.fff" text.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using SQLitePCL;

namespace SqlServerStandIn
{
    sealed partial class Session
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        void RegisterFunctions()
        {
            var c = _conn;
            c.CreateFunction("getdate", () => DateTime.Now.ToString(Fmt, Inv), false);
            c.CreateFunction("sysdatetime", () => DateTime.Now.ToString(Fmt, Inv), false);
            c.CreateFunction("getutcdate", () => DateTime.UtcNow.ToString(Fmt, Inv), false);
            c.CreateFunction("newid", () => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
            c.CreateFunction("db_name", () => Database, false);
            // Ids here are the 1-based position of the name in the catalog's list, whereas SQL
            // Server gives system databases fixed ids, with master as 1.
            c.CreateFunction("db_id", (string n) => { var i = _cat.Names().FindIndex(x => x.Equals(n, StringComparison.OrdinalIgnoreCase)); return i < 0 ? (long?)null : i + 1; }, false);
            c.CreateFunction("serverproperty", (string n) => ServerProperty(n), false);
            // Reads the connection's last inserted rowid, so unlike SQL Server's SCOPE_IDENTITY it
            // is not limited to the current scope, and a rowid of 0 gives NULL.
            c.CreateFunction("scope_identity", () => { var id = raw.sqlite3_last_insert_rowid(_db); return id == 0 ? (long?)null : id; }, false);
            c.CreateFunction("__rowcount", () => LastRowCount, false);
            c.CreateFunction("__trancount", () => (long)TranCount, false);
            c.CreateFunction("len", (string s) => s == null ? (long?)null : s.TrimEnd(' ').Length, true);
            // A negative length is clamped to 0 here, giving an empty string, where SQL Server's
            // LEFT and RIGHT raise an invalid length error.
            c.CreateFunction("__left", (string s, long n) => s == null ? null : s.Substring(0, (int)Math.Min(Math.Max(n, 0), s.Length)), true);
            c.CreateFunction("__right", (string s, long n) => s == null ? null : s.Substring(s.Length - (int)Math.Min(Math.Max(n, 0), s.Length)), true);
            c.CreateFunction("charindex", (object[] a) =>
            {
                if (a.Length < 2 || a[0] == null || a[1] == null) return (long?)null;
                string find = Convert.ToString(a[0], Inv), s = Convert.ToString(a[1], Inv);
                int start = a.Length > 2 && a[2] != null ? Math.Max(0, Convert.ToInt32(a[2]) - 1) : 0;
                return start > s.Length ? 0 : s.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1;
            }, true);
            // FLOOR, CEILING and POWER work in double here, so decimal input comes back as float
            // and POWER(2, 0.5) gives about 1.414, where SQL Server keeps the first argument's
            // type and gives 1.
            c.CreateFunction("floor", (double? d) => d == null ? (double?)null : Math.Floor(d.Value), true);
            c.CreateFunction("ceiling", (double? d) => d == null ? (double?)null : Math.Ceiling(d.Value), true);
            c.CreateFunction("power", (double? a, double? b) => a == null || b == null ? (double?)null : Math.Pow(a.Value, b.Value), true);
            c.CreateFunction("__dt", (object v) => ToDate(v)?.ToString(Fmt, Inv), true);
            c.CreateFunction("__date", (object v) => ToDate(v)?.Date.ToString(Fmt, Inv), true);
            c.CreateFunction("__fmt", (object v, long style) => Format(v, style), true);
            c.CreateFunction("replicate", (string s, long n) => s == null ? null : string.Concat(Enumerable.Repeat(s, (int)Math.Max(n, 0))), true);
            c.CreateFunction("__split", (string s, string sep) => JsonSerializer.Serialize(s == null ? new string[0] : s.Split(sep)), true);
            c.CreateFunction("__try", (object v, string type) => TryConvert(v, type), true);
            c.CreateFunction("year", (object v) => (long?)ToDate(v)?.Year, true);
            c.CreateFunction("month", (object v) => (long?)ToDate(v)?.Month, true);
            c.CreateFunction("day", (object v) => (long?)ToDate(v)?.Day, true);
            c.CreateFunction("datepart", (string part, object v) => { var d = ToDate(v); return d == null ? (long?)null : DatePart(part, d.Value); }, true);
            c.CreateFunction("dateadd", (string part, double n, object v) => { var d = ToDate(v); return d == null ? null : DateAdd(part, n, d.Value).ToString(Fmt, Inv); }, true);
            c.CreateFunction("datediff", (string part, object a, object b) =>
            {
                var x = ToDate(a); var y = ToDate(b);
                return x == null || y == null ? (long?)null : DateDiff(part, x.Value, y.Value);
            }, true);
            // Only the name is used, and only tables and views are found, whereas SQL Server's
            // OBJECT_ID also takes an object type and finds procedures and functions.
            c.CreateFunction("object_id", (object[] a) => ObjectId(Convert.ToString(a[0], Inv)), false);
            c.CreateFunction("col_length", (string table, string col) =>
            {
                var id = ObjectId(table);
                if (id == null) return (long?)null;
                var rows = Run("SELECT type FROM pragma_table_info('" + Bare(table).Replace("'", "''") + "') WHERE name = '" + (col ?? "").Replace("'", "''") + "' COLLATE NOCASE", out _, out _);
                // Any existing column gives 8, where SQL Server gives the column's defined length
                // in bytes.
                return rows.Count == 0 ? (long?)null : 8;
            }, false);
        }

        static string Bare(string name)
        {
            var parts = (name ?? "").Split('.').Select(p => p.Trim().Trim('[', ']', '"')).Where(p => p.Length > 0).ToArray();
            return parts.Length == 0 ? "" : parts[parts.Length - 1];
        }

        long? ObjectId(string name)
        {
            var n = Bare(name);
            var master = n.StartsWith("#") ? "temp.sqlite_master" : "main.sqlite_master";
            var rows = Run("SELECT rowid FROM " + master + " WHERE type IN ('table','view') AND name = '" + n.Replace("'", "''") + "' COLLATE NOCASE", out _, out _);
            return rows.Count == 0 ? null : (long?)rows[0][0];
        }

        object ServerProperty(string n)
        {
            switch ((n ?? "").ToLowerInvariant())
            {
                case "engineedition": return 3L;
                case "edition": return "Developer Edition (64-bit)";
                case "productversion": return Tds.ServerVersion.ToString();
                case "version": return "Microsoft SQL Server stand-in " + Tds.ServerVersion + " (SQLite " + raw.sqlite3_libversion().utf8_to_string() + ")";
                case "servername": case "machinename": return Environment.MachineName;
                case "collation": return "SQL_Latin1_General_CP1_CI_AS";
                default: return null;
            }
        }

        public static DateTime? ToDate(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s:
                    string[] formats = { Fmt, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fffffff", "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyy.MM.dd", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "yyyy-MM-dd HH:mm" };
                    if (DateTime.TryParseExact(s.Trim(), formats, Inv, DateTimeStyles.None, out var d)) return d;
                    if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
                    // A string in none of these forms gives null, so CAST and the date functions
                    // give NULL here where SQL Server raises a conversion error.
                    return null;
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case double x: return new DateTime(1900, 1, 1).AddDays(x);
                default: return null;
            }
        }

        // TRY_CONVERT: the value as the type, NULL where it does not convert.
        static object TryConvert(object v, string type)
        {
            var s = Convert.ToString(v, Inv);
            if (s == null) return null;
            switch (Sql.SqliteType(type))
            {
                case "INTEGER": return long.TryParse(s, NumberStyles.Integer, Inv, out var l) ? l : null;
                case "REAL": return double.TryParse(s, NumberStyles.Float, Inv, out var d) ? d : null;
            }
            return Sql.IsDateType(type) ? ToDate(v)?.ToString(Fmt, Inv) : s;
        }

        static string Format(object v, long style)
        {
            var d = ToDate(v);
            if (d == null) return v == null ? null : Convert.ToString(v, Inv);
            switch (style)
            {
                case 102: return d.Value.ToString("yyyy.MM.dd", Inv);
                case 104: return d.Value.ToString("dd.MM.yyyy", Inv);
                case 112: return d.Value.ToString("yyyyMMdd", Inv);
                case 108: return d.Value.ToString("HH:mm:ss", Inv);
                case 120: return d.Value.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 23: return d.Value.ToString("yyyy-MM-dd", Inv);
                default: return d.Value.ToString(Fmt, Inv);
            }
        }

        static string Part(string p)
        {
            switch ((p ?? "").ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new SqlError("'" + p + "' is not a recognized datepart option.", 155, 15);
            }
        }

        static long DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": return Inv.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                default: return d.Millisecond;
            }
        }

        static DateTime DateAdd(string part, double n, DateTime d)
        {
            int i = (int)n;
            switch (Part(part))
            {
                case "year": return d.AddYears(i);
                case "quarter": return d.AddMonths(3 * i);
                case "month": return d.AddMonths(i);
                case "week": return d.AddDays(7 * i);
                case "hour": return d.AddHours(i);
                case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i);
                case "millisecond": return d.AddMilliseconds(i);
                default: return d.AddDays(i);
            }
        }

        // Counts the boundaries crossed between a and b, as DATEDIFF does.
        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;
    }
}

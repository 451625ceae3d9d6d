/*
 * Fn turns DBNull arguments into null and records any SqlError, conversion error or cancellation
 * in Pending before rethrowing it. Each catalog read builds a new temp table and fills it with
 * that call's rows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    // SQLite functions behind the translated SQL (T-SQL semantics), and the catalog views.
    partial class Session
    {
        static object N(object o) => o is DBNull ? null : o;
        static readonly ConcurrentDictionary<string, Regex> likeCache = new();
        static readonly Random rnd = new();

        void Fn(string name, Func<object[], object> f, bool det = true) =>
            C.CreateFunction<object>(name, (Func<object[], object>)(a =>
            {
                for (int i = 0; i < a.Length; i++) a[i] = N(a[i]);
                if (Cancelled) { var ce = new SqlError(0, "Operation cancelled by user."); Pending = ce; throw ce; }
                try { return f(a); }
                catch (SqlError e) { Pending = e; throw; }
                catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
                { var se = new SqlError(8114, "Error converting data type: " + e.Message); Pending = se; throw se; }
            }), det);

        void RegisterFunctions()
        {
            Fn("dtn", a => Conv.To(a[0], Ty.DateTime));
            Fn("bitn", a => Conv.To(a[0], Ty.Bit));
            Fn("toint", a => a[0] is double d ? (long)Math.Truncate(d) : Conv.To(a[0], Ty.BigInt));
            // Decimal values are carried as double, so digits beyond double precision are lost,
            // unlike SQL Server's decimal, which keeps up to 38 digits.
            Fn("todec", a => a[0] == null ? null : Conv.ToLong(a[1]) < 0 ? Conv.ToDouble(a[0]) : Math.Round(Conv.ToDouble(a[0]), (int)Conv.ToLong(a[1]), MidpointRounding.AwayFromZero));
            Fn("num", a => a[0] is string s ? (long.TryParse(s.Trim(), out var l) ? l : double.TryParse(s.Trim(), NumberStyles.Float, Conv.Inv, out var d) ? d
                : throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type int.")) : a[0]);
            Fn("conv", a => Cast(a[0], (string)a[1], a[2] == null ? -1 : (int)Conv.ToLong(a[2]), (string)a[3], Conv.ToLong(a[4]) == 1));
            Fn("getdate", a => Conv.DtStr(DateTime.Now), false);
            Fn("getutcdate", a => Conv.DtStr(DateTime.UtcNow), false);
            Fn("dtadd", a => a[0] == null || a[1] == null ? null : Conv.DtStr(Conv.ParseDt(a[0]).Value.AddDays(Conv.ToDouble(a[1]))));
            Fn("dtsub", a => a[0] == null || a[1] == null ? null : Conv.DtStr(new DateTime(1900, 1, 1) + (Conv.ParseDt(a[0]).Value - (Conv.ParseDt(a[1]) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string.")))));
            Fn("sdiv", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                if (Conv.ToDouble(a[1]) == 0) throw new SqlError(8134, "Divide by zero error encountered.");
                if (Conv.ToLong(a[2]) == 1 && a[0] is long x && a[1] is long y) return x / y;
                return Conv.ToDouble(a[0]) / Conv.ToDouble(a[1]);
            });
            Fn("smod", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                if (Conv.ToDouble(a[1]) == 0) throw new SqlError(8134, "Divide by zero error encountered.");
                if (a[0] is long x && a[1] is long y) return x % y;
                return Conv.ToDouble(a[0]) % Conv.ToDouble(a[1]);
            });
            Fn("sround", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int n = (int)Conv.ToLong(a[1]); bool trunc = a[2] != null && Conv.ToLong(a[2]) != 0;
                decimal v = Conv.ToDecimal(a[0]), p = (decimal)Math.Pow(10, Math.Abs(n));
                decimal r = n >= 0 ? (trunc ? Math.Truncate(v * p) / p : Math.Round(v, Math.Min(n, 28), MidpointRounding.AwayFromZero))
                    : (trunc ? Math.Truncate(v / p) * p : Math.Round(v / p, MidpointRounding.AwayFromZero) * p);
                return a[0] is long ? (object)(long)r : (double)r;
            });
            Fn("sfloor", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Floor(Conv.ToDouble(a[0])));
            Fn("sceiling", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Ceiling(Conv.ToDouble(a[0])));
            Fn("spower", a => a[0] == null || a[1] == null ? null : Math.Pow(Conv.ToDouble(a[0]), Conv.ToDouble(a[1])));
            Fn("ssign", a => a[0] == null ? null : (long)Math.Sign(Conv.ToDouble(a[0])));
            Fn("slen", a => a[0] == null ? null : (long)Conv.ToStr(a[0]).TrimEnd(' ').Length);
            // Values other than binary and string always count as 8 bytes, and every string counts
            // 2 bytes per character, unlike SQL Server, which gives 4 for an int, 1 for a bit and
            // 1 per character for varchar.
            Fn("sdatalength", a => a[0] == null ? null : (long)(a[0] is byte[] b ? b.Length : a[0] is string s ? s.Length * 2 : 8));
            Fn("tupper", a => Conv.Upper(Conv.ToStr(a[0])));
            Fn("tlower", a => Conv.Lower(Conv.ToStr(a[0])));
            Fn("ssubstring", a =>
            {
                if (a[0] == null || a[1] == null || a[2] == null) return null;
                long start = Conv.ToLong(a[1]), len = Conv.ToLong(a[2]);
                if (len < 0) throw new SqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
                long end = start + len; start = Math.Max(start, 1);
                if (a[0] is byte[] b) { int s0 = (int)Math.Min(start - 1, b.Length), e0 = (int)Math.Clamp(end - 1, s0, b.Length); return b[s0..e0]; }
                var str = Conv.ToStr(a[0]); int s1 = (int)Math.Min(start - 1, str.Length), e1 = (int)Math.Clamp(end - 1, s1, str.Length);
                return str.Substring(s1, e1 - s1);
            });
            Fn("sright", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var s = Conv.ToStr(a[0]); long n = Conv.ToLong(a[1]);
                if (n < 0) throw new SqlError(536, "Invalid length parameter passed to the RIGHT function.");
                return n >= s.Length ? s : s.Substring(s.Length - (int)n);
            });
            Fn("sreplace", a =>
            {
                if (a[0] == null || a[1] == null || a[2] == null) return null;
                var s = Conv.ToStr(a[0]); var find = Conv.ToStr(a[1]); var rep = Conv.ToStr(a[2]);
                if (find.Length == 0) return s;
                var sb = new StringBuilder(); int i = 0;
                while (true)
                {
                    int j = Conv.Tr.IndexOf(s, find, i, Conv.CI);
                    if (j < 0) { sb.Append(s, i, s.Length - i); break; }
                    sb.Append(s, i, j - i).Append(rep); i = j + find.Length;
                    if (i >= s.Length) break;
                }
                return sb.ToString();
            });
            Fn("scharindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var find = Conv.ToStr(a[0]); var s = Conv.ToStr(a[1]); int start = (int)Math.Max(1, Conv.ToLong(a[2] ?? 1L));
                if (find.Length == 0 || start > s.Length) return 0L;
                return (long)(Conv.Tr.IndexOf(s, find, start - 1, Conv.CI) + 1);
            });
            Fn("spatindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                // Leading and trailing % are stripped and the match is not anchored, so 'abc%'
                // finds 'abc' anywhere: position 2 in 'xabc', where SQL Server returns 0 because
                // the pattern must start the string.
                var m = LikeRegex(Conv.ToStr(a[0]).Trim('%') == Conv.ToStr(a[0]) ? Conv.ToStr(a[0]) : Conv.ToStr(a[0]).Trim('%'), null, false).Match(Conv.Upper(Conv.ToStr(a[1])));
                return m.Success ? (long)m.Index + 1 : 0L;
            });
            Fn("sreplicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(Conv.ToStr(a[0]), (int)Math.Max(0, Conv.ToLong(a[1])))));
            Fn("sreverse", a => a[0] == null ? null : new string(Conv.ToStr(a[0]).Reverse().ToArray()));
            Fn("sstr", a =>
            {
                if (a[0] == null) return null;
                int len = a.Length > 1 ? (int)Conv.ToLong(a[1]) : 10, dec = a.Length > 2 ? (int)Conv.ToLong(a[2]) : 0;
                var s = Math.Round(Conv.ToDecimal(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Conv.Inv);
                return s.Length > len ? new string('*', len) : s.PadLeft(len);
            });
            Fn("sdatepart", a => a[1] == null ? null : (object)DatePart(Conv.ToStr(a[0]), Conv.ParseDt(a[1]).Value));
            Fn("sdatename", a =>
            {
                if (a[1] == null) return null; var d = Conv.ParseDt(a[1]).Value; var p = Part(Conv.ToStr(a[0]));
                return p == "month" ? d.ToString("MMMM", Conv.Inv) : p == "weekday" ? d.ToString("dddd", Conv.Inv) : DatePart(p, d).ToString();
            });
            Fn("sdateadd", a =>
            {
                if (a[1] == null || a[2] == null) return null;
                var d = Conv.ParseDt(a[2]).Value; var n = Conv.ToDouble(a[1]); int i = (int)Math.Truncate(n);
                d = Part(Conv.ToStr(a[0])) switch
                {
                    "year" => d.AddYears(i), "quarter" => d.AddMonths(3 * i), "month" => d.AddMonths(i), "week" => d.AddDays(7 * i),
                    "day" or "dayofyear" or "weekday" => d.AddDays(i), "hour" => d.AddHours(i), "minute" => d.AddMinutes(i),
                    "second" => d.AddSeconds(i), "millisecond" => d.AddMilliseconds(i), var p => throw new SqlError(155, $"'{p}' is not a recognized dateadd option.")
                };
                return Conv.DtStr(d);
            });
            Fn("sdatediff", a =>
            {
                if (a[1] == null || a[2] == null) return null;
                var x = Conv.ParseDt(a[1]).Value; var y = Conv.ParseDt(a[2]).Value;
                return Part(Conv.ToStr(a[0])) switch
                {
                    "year" => (long)(y.Year - x.Year), "quarter" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
                    "month" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month), "day" or "dayofyear" or "weekday" => (long)(y.Date - x.Date).TotalDays,
                    "week" => (long)(((y.Date - x.Date).TotalDays + (int)x.DayOfWeek - (int)y.DayOfWeek) / 7),
                    "hour" => (long)((y - x).TotalHours + (x.Minute * 60 + x.Second) / 3600.0 - (y.Minute * 60 + y.Second) / 3600.0),
                    "minute" => (long)Math.Round((new DateTime(y.Year, y.Month, y.Day, y.Hour, y.Minute, 0) - new DateTime(x.Year, x.Month, x.Day, x.Hour, x.Minute, 0)).TotalMinutes),
                    "second" => (long)Math.Round((y.AddMilliseconds(-y.Millisecond) - x.AddMilliseconds(-x.Millisecond)).TotalSeconds),
                    "millisecond" => (long)(y - x).TotalMilliseconds,
                    var p => throw new SqlError(155, $"'{p}' is not a recognized datediff option.")
                };
            });
            Fn("seomonth", a => a[0] == null ? null : Conv.DtStr(new DateTime(Conv.ParseDt(a[0]).Value.Year, Conv.ParseDt(a[0]).Value.Month, 1).AddMonths(1).AddDays(-1)));
            Fn("sdatefromparts", a => a.Any(x => x == null) ? null : Conv.DtStr(new DateTime((int)Conv.ToLong(a[0]), (int)Conv.ToLong(a[1]), (int)Conv.ToLong(a[2]))));
            Fn("sisdate", a => a[0] is string s && Conv.ParseDt(s) != null ? 1L : 0L);
            Fn("sisnumeric", a => a[0] is long || a[0] is double || a[0] is string s && double.TryParse(s.Trim(), NumberStyles.Float, Conv.Inv, out _) ? 1L : 0L);
            Fn("snewid", a => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            Fn("srand", a => rnd.NextDouble(), false);
            // The hash is .NET's string hash, which changes from one process to the next, so
            // results differ between runs and from SQL Server's CHECKSUM.
            Fn("schecksum", a => (long)string.Join("\u0001", a.Select(x => Conv.Upper(Conv.ToStr(x)))).GetHashCode());
            Fn("sident_current", a =>
            {
                var ti = a[0] == null ? null : Table(Bare(Conv.ToStr(a[0])));
                if (ti?.Identity == null) return null;
                // A table created with seed 10 holds 9 in sqlite_sequence until its first insert,
                // so this returns 9, where SQL Server returns the seed 10; with seed 1 there is no
                // row and 1 is returned.
                return ScalarSql($"SELECT seq FROM {(ti.Temp ? "temp" : "main")}.sqlite_sequence WHERE name = @n", new() { ["@n"] = ti.Name }) ?? 1L;
            }, false);
            Fn("sobject_id", a =>
            {
                if (a[0] == null) return null;
                var o = Objects().FirstOrDefault(x => x.Name.Equals(Bare(Conv.ToStr(a[0])), StringComparison.OrdinalIgnoreCase));
                if (o.Name == null) return null;
                if (a.Length > 1 && a[1] != null && !o.Type.Trim().Equals(Conv.ToStr(a[1]).Trim(), StringComparison.OrdinalIgnoreCase)) return null;
                return (long)o.Id;
            }, false);
            Fn("sobject_name", a => a[0] == null ? null : Objects().FirstOrDefault(x => x.Id == Conv.ToLong(a[0])).Name, false);
            Fn("sobjectproperty", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var o = Objects().FirstOrDefault(x => x.Id == Conv.ToLong(a[0]));
                if (o.Name == null) return null;
                string t = o.Type.Trim();
                return Conv.ToStr(a[1]).ToLowerInvariant() switch
                {
                    "isprocedure" => t == "P" ? 1L : 0L, "isusertable" or "istable" => t == "U" ? 1L : 0L, "isview" => t == "V" ? 1L : 0L,
                    "istrigger" => t == "TR" ? 1L : 0L, "isscalarfunction" => t == "FN" ? 1L : 0L, "isexecuted" => t is "P" or "FN" or "TR" ? 1L : 0L,
                    _ => null
                };
            }, false);
            Fn("scol_length", a =>
            {
                var ti = a[0] == null ? null : Table(Bare(Conv.ToStr(a[0])));
                var c = ti?.Cols.FirstOrDefault(x => x.Name.Equals(Conv.ToStr(a[1]), StringComparison.OrdinalIgnoreCase));
                return c == null ? null : (long)ColLength(c.Decl);
            }, false);
            Fn("squotename", a => a[0] == null ? null : (a.Length > 1 && Conv.ToStr(a[1]) == "'" ? "'" + Conv.ToStr(a[0]).Replace("'", "''") + "'" : "[" + Conv.ToStr(a[0]).Replace("]", "]]") + "]"));
            Fn("sdb_name", a => a[0] == null ? Db : SqlServer.Db.Names().FirstOrDefault(n => SqlServer.Db.DbId(n) == Conv.ToLong(a[0])), false);
            Fn("sdb_id", a => a[0] == null ? null : SqlServer.Db.File(Conv.ToStr(a[0])) == null ? null : (object)(long)SqlServer.Db.DbId(Conv.ToStr(a[0])), false);
            // Apart from the machine name, these answers are fixed and do not depend on the host;
            // any other property name gives NULL.
            Fn("sserverproperty", a => Conv.ToStr(a[0])?.ToLowerInvariant() switch
            {
                "productversion" => "15.0.2000.5", "edition" => "Express Edition (64-bit)", "servername" or "machinename" => Environment.MachineName,
                "collation" => "SQL_Latin1_General_CP1_CI_AS", "productlevel" => "RTM", "engineedition" => "4", _ => null
            });
            C.CreateAggregate<object, (long, object), object>("sone", (0L, null), (acc, x) => (acc.Item1 + 1, acc.Item1 == 0 ? N(x) : acc.Item2), acc =>
            {
                if (acc.Item1 <= 1) return acc.Item2;
                Pending = new SqlError(512, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression.");
                throw Pending;
            }, false);
            Fn("like", a => Like(a[0], a[1], a.Length > 2 ? Conv.ToStr(a[2]) : null));
        }

        static string Part(string p) => p.ToLowerInvariant() switch
        {
            "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
            "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
            "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
            "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond", var x => x
        };

        static long DatePart(string p, DateTime d) => Part(p) switch
        {
            "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
            "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "weekday" => (int)d.DayOfWeek + 1, "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond,
            var x => throw new SqlError(155, $"'{x}' is not a recognized datepart option.")
        };

        static int ColLength(string decl)
        {
            var m = Regex.Match(decl, @"^(\w+)\s*(?:\((-?\w+))?");
            string n = m.Groups[1].Value.ToLowerInvariant(), a = m.Groups[2].Value;
            if (a == "max" || decl.Contains("(-1)")) return -1;
            int len = int.TryParse(a, out var l) ? l : 1;
            return n switch
            {
                "nvarchar" or "nchar" => len * 2, "varchar" or "char" or "varbinary" or "binary" => len,
                "int" or "integer" => 4, "bigint" => 8, "smallint" => 2, "tinyint" or "bit" => 1, "datetime" => 8, "float" => 8, "money" => 8,
                "decimal" or "numeric" => 9, _ => 16
            };
        }

        static object Like(object pattern, object value, string esc)
        {
            if (pattern == null || value == null) return null;
            return LikeRegex(Conv.ToStr(pattern), esc, true).IsMatch(Conv.Upper(Conv.ToStr(value))) ? 1L : 0L;
        }

        static Regex LikeRegex(string pattern, string esc, bool anchored)
        {
            var key = (anchored ? "A" : "F") + (esc ?? "") + "\u0001" + pattern;
            return likeCache.GetOrAdd(key, _ =>
            {
                var p = Conv.Upper(pattern); var sb = new StringBuilder(anchored ? "^" : "");
                for (int i = 0; i < p.Length; i++)
                {
                    char c = p[i];
                    if (esc != null && esc.Length > 0 && c == esc[0] && i + 1 < p.Length) { sb.Append(Regex.Escape(p[++i].ToString())); continue; }
                    if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[')
                    {
                        int j = p.IndexOf(']', i + 1);
                        if (j < 0) { sb.Append(@"\["); continue; }
                        var body = p.Substring(i + 1, j - i - 1);
                        sb.Append('[').Append(body.StartsWith("^") ? "^" + body.Substring(1).Replace("\\", "\\\\") : body.Replace("\\", "\\\\")).Append(']');
                        i = j;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                if (anchored) sb.Append(" *$");
                return new Regex(sb.ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant);
            });
        }

        static string Bare(string name)
        {
            var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).Where(p => p != "").ToArray();
            return parts.Length == 0 ? "" : parts[^1];
        }

        // CAST / CONVERT of a SQLite value to a declared type, with the CONVERT style.
        static object Cast(object v, string decl, int style, string src, bool tryMode)
        {
            if (v == null) return null;
            try
            {
                var t = Ty.Parse(decl);
                var m = Regex.Match(decl, @"^(\w+)(?:\((\w+))?");
                string baseName = m.Groups[1].Value; string lenText = m.Groups[2].Value;
                switch (t.K)
                {
                    case K.Str:
                        {
                            string s;
                            var st = Ty.Parse(src);
                            if (baseName == "time") { var d = Conv.ParseDt(v) ?? throw Bad(v, decl); return d.ToString("HH:mm:ss"); }
                            if (st.K == K.DateTime) s = FormatDt(Conv.ParseDt(v) ?? throw Bad(v, decl), style < 0 ? 0 : style);
                            else if (st.K == K.Dec) s = Conv.ToDecimal(v).ToString("F" + st.S, Conv.Inv);
                            else if (st.K == K.Float) s = Conv.ToDouble(v).ToString("G6", Conv.Inv);
                            else if (v is byte[] b) s = baseName.StartsWith("n") ? Encoding.Unicode.GetString(b) : Conv.Ansi.GetString(b);
                            else s = Conv.ToStr(v);
                            int len = lenText == "max" ? int.MaxValue : int.TryParse(lenText, out var l) ? l : baseName is "nvarchar" or "varchar" or "nchar" or "char" ? 30 : int.MaxValue;
                            if (s.Length > len) s = s.Substring(0, len);
                            if (baseName is "char" or "nchar" && len != int.MaxValue) s = s.PadRight(len);
                            return s;
                        }
                    case K.DateTime:
                        {
                            DateTime? d = null;
                            if (v is string s && style > 0) d = ParseStyled(s, style);
                            d ??= Conv.ParseDt(v);
                            if (d == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                            var r = d.Value;
                            if (baseName == "date") r = r.Date;
                            if (baseName == "smalldatetime") r = new DateTime(r.Year, r.Month, r.Day, r.Hour, r.Minute, 0).AddMinutes(r.Second >= 30 ? 1 : 0);
                            return Conv.DtStr(r);
                        }
                    case K.Int: case K.BigInt:
                        {
                            if (v is string s)
                            {
                                if (!long.TryParse(s.Trim(), NumberStyles.Integer, Conv.Inv, out var l))
                                    throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type {baseName}.");
                                return l;
                            }
                            // Days since 1900-01-01 are truncated, so 2020-01-01 18:00 gives the
                            // same number as midnight, while SQL Server rounds to the nearest day.
                            if (Ty.Parse(src).K == K.DateTime) return (long)(Conv.ParseDt(v).Value - new DateTime(1900, 1, 1)).TotalDays;
                            return v is double d ? (long)Math.Truncate(d) : Conv.ToLong(v);
                        }
                    case K.Dec:
                        {
                            var d = Math.Round(Conv.ToDecimal(v), t.S, MidpointRounding.AwayFromZero);
                            if (Math.Abs(d) >= (decimal)Math.Pow(10, t.P - t.S)) throw new SqlError(8115, $"Arithmetic overflow error converting {src} to data type numeric.");
                            return (double)d;
                        }
                }
                return Conv.To(v, t);
            }
            catch (SqlError) when (tryMode) { return null; }
        }

        static SqlError Bad(object v, string decl) => new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {decl}.");

        static DateTime? ParseStyled(string s, int style)
        {
            // Only styles 1, 3, 4, 5 and 12 (and their 100-series forms) get a fixed pattern; for
            // any other style this returns null and Cast falls back to Conv.ParseDt, while SQL
            // Server reads each style by its own format.
            string[] f = (style % 100) switch
            {
                1 => new[] { "MM/dd/yyyy", "M/d/yyyy", "MM/dd/yy" }, 3 => new[] { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yy" },
                4 => new[] { "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yy" }, 5 => new[] { "dd-MM-yyyy", "d-M-yyyy" },
                12 => new[] { "yyyyMMdd" }, _ => null
            };
            if (f == null) return null;
            var s1 = s.Trim(); var sp = s1.IndexOf(' ');
            var datePart = sp > 0 ? s1.Substring(0, sp) : s1;
            if (!DateTime.TryParseExact(datePart, f, Conv.Inv, DateTimeStyles.None, out var d)) return null;
            if (sp > 0 && TimeSpan.TryParse(s1.Substring(sp + 1), Conv.Inv, out var ts)) d = d.Add(ts);
            return d;
        }

        static string FormatDt(DateTime d, int style)
        {
            string h12() => (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2) + ":" + d.ToString("mm") + (d.Hour < 12 ? "AM" : "PM");
            return style switch
            {
                0 or 100 => d.ToString("MMM", Conv.Inv) + " " + d.Day.ToString().PadLeft(2) + " " + d.Year + " " + h12(),
                1 => d.ToString("MM/dd/yy", Conv.Inv), 101 => d.ToString("MM/dd/yyyy", Conv.Inv),
                2 => d.ToString("yy.MM.dd", Conv.Inv), 102 => d.ToString("yyyy.MM.dd", Conv.Inv),
                3 => d.ToString("dd/MM/yy", Conv.Inv), 103 => d.ToString("dd/MM/yyyy", Conv.Inv),
                4 => d.ToString("dd.MM.yy", Conv.Inv), 104 => d.ToString("dd.MM.yyyy", Conv.Inv),
                5 => d.ToString("dd-MM-yy", Conv.Inv), 105 => d.ToString("dd-MM-yyyy", Conv.Inv),
                6 => d.ToString("dd MMM yy", Conv.Inv), 106 => d.ToString("dd MMM yyyy", Conv.Inv),
                8 or 108 => d.ToString("HH:mm:ss", Conv.Inv), 10 => d.ToString("MM-dd-yy", Conv.Inv), 110 => d.ToString("MM-dd-yyyy", Conv.Inv),
                11 => d.ToString("yy/MM/dd", Conv.Inv), 111 => d.ToString("yyyy/MM/dd", Conv.Inv),
                12 => d.ToString("yyMMdd", Conv.Inv), 112 => d.ToString("yyyyMMdd", Conv.Inv),
                14 or 114 => d.ToString("HH:mm:ss:fff", Conv.Inv), 20 or 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Conv.Inv),
                21 or 121 or 25 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Conv.Inv), 23 => d.ToString("yyyy-MM-dd", Conv.Inv),
                126 or 127 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Conv.Inv),
                _ => throw new SqlError(281, $"{style} is not a valid style number when converting from datetime to a character string.")
            };
        }

        // ---------------- catalog ----------------

        List<(string Name, int Id, string Type, string Desc, string Parent, bool Disabled)> Objects()
        {
            var list = new List<(string, int, string, string, string, bool)>();
            foreach (var r in Rows("SELECT name, type FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\'", null))
            {
                var n = (string)r[0]; bool t = (string)r[1] == "table";
                list.Add((n, SqlServer.Db.ObjectId(n), t ? "U " : "V ", t ? "USER_TABLE" : "VIEW", null, false));
            }
            foreach (var r in Rows("SELECT name, type FROM temp.sqlite_master WHERE type = 'table' AND name LIKE '#%'", null))
                list.Add(((string)r[0], SqlServer.Db.ObjectId("tempdb." + (string)r[0]), "U ", "USER_TABLE", null, false));
            foreach (var r in Rows("SELECT name, type, parent, enabled FROM main.__obj WHERE type <> 'V'", null))
            {
                var t = (string)r[1];
                list.Add(((string)r[0], SqlServer.Db.ObjectId((string)r[0]), t.PadRight(2), t == "P" ? "SQL_STORED_PROCEDURE" : t == "FN" ? "SQL_SCALAR_FUNCTION" : "SQL_TRIGGER",
                    (string)r[2], Conv.ToLong(r[3]) == 0));
            }
            return list;
        }

        public (string Sql, List<Col> Cols) SysView(string schema, string name)
        {
            string key = (schema + "." + name).ToLowerInvariant();
            var cols = new List<(string, Ty)>(); var rows = new List<object[]>();
            (string, Ty) S(string n) => (n, Ty.Str); (string, Ty) I(string n) => (n, Ty.Int);
            var objs = key.StartsWith("sys.") && key != "sys.databases" && key != "sys.sysdatabases" && key != "sys.schemas" || key.StartsWith("information_schema.") ? Objects() : null;
            long? Par(string p) => p == null ? null : SqlServer.Db.ObjectId(p);
            // Every create_date and modify_date is the time of this query, unlike SQL Server,
            // which records when each object was created and last altered.
            var now = Conv.DtStr(DateTime.Now);
            switch (key)
            {
                case "sys.databases":
                    cols.AddRange(new[] { S("name"), I("database_id"), ("create_date", Ty.DateTime), I("state"), S("state_desc"), I("compatibility_level"), S("collation_name") });
                    // Compatibility level 150 and state ONLINE are the same for every database.
                    foreach (var n in SqlServer.Db.Names()) rows.Add(new object[] { n, (long)SqlServer.Db.DbId(n), now, 0L, "ONLINE", 150L, "SQL_Latin1_General_CP1_CI_AS" });
                    break;
                case "sys.sysdatabases":
                    cols.AddRange(new[] { S("name"), I("dbid"), ("crdate", Ty.DateTime) });
                    foreach (var n in SqlServer.Db.Names()) rows.Add(new object[] { n, (long)SqlServer.Db.DbId(n), now });
                    break;
                case "sys.schemas":
                    cols.AddRange(new[] { S("name"), I("schema_id"), I("principal_id") }); rows.Add(new object[] { "dbo", 1L, 1L }); break;
                case "sys.objects": case "sys.tables": case "sys.views": case "sys.procedures": case "sys.all_objects":
                    {
                        cols.AddRange(new[] { S("name"), I("object_id"), I("schema_id"), I("parent_object_id"), S("type"), S("type_desc"), ("create_date", Ty.DateTime), ("modify_date", Ty.DateTime), ("is_ms_shipped", Ty.Bit) });
                        string only = key == "sys.tables" ? "U" : key == "sys.views" ? "V" : key == "sys.procedures" ? "P" : null;
                        foreach (var o in objs.Where(o => only == null || o.Type.Trim() == only))
                            rows.Add(new object[] { o.Name, (long)o.Id, 1L, Par(o.Parent) ?? 0L, o.Type, o.Desc, now, now, 0L });
                        break;
                    }
                case "sys.triggers":
                    cols.AddRange(new[] { S("name"), I("object_id"), I("parent_id"), S("type"), S("type_desc"), ("is_disabled", Ty.Bit), ("is_instead_of_trigger", Ty.Bit) });
                    foreach (var o in objs.Where(o => o.Type.Trim() == "TR")) rows.Add(new object[] { o.Name, (long)o.Id, Par(o.Parent), "TR", "SQL_TRIGGER", o.Disabled ? 1L : 0L, 0L });
                    break;
                case "sys.sysobjects":
                    cols.AddRange(new[] { S("name"), I("id"), S("xtype"), S("type"), I("parent_obj"), I("uid") });
                    foreach (var o in objs) rows.Add(new object[] { o.Name, (long)o.Id, o.Type, o.Type, Par(o.Parent) ?? 0L, 1L });
                    break;
                case "sys.columns": case "sys.all_columns": case "sys.syscolumns": case "information_schema.columns":
                    {
                        bool info = key.StartsWith("information");
                        if (info) cols.AddRange(new[] { S("TABLE_CATALOG"), S("TABLE_SCHEMA"), S("TABLE_NAME"), S("COLUMN_NAME"), I("ORDINAL_POSITION"), S("COLUMN_DEFAULT"), S("IS_NULLABLE"), S("DATA_TYPE"), I("CHARACTER_MAXIMUM_LENGTH"), I("NUMERIC_PRECISION"), I("NUMERIC_SCALE") });
                        else cols.AddRange(new[] { I(key == "sys.syscolumns" ? "id" : "object_id"), S("name"), I(key == "sys.syscolumns" ? "colid" : "column_id"), ("is_nullable", Ty.Bit), ("is_identity", Ty.Bit), I("max_length"), I("precision"), I("scale") });
                        foreach (var o in objs.Where(o => o.Type.Trim() is "U" or "V" && !o.Name.StartsWith("#")))
                        {
                            var ti = Table(o.Name); if (ti == null) continue; int i = 1;
                            foreach (var c in ti.Cols)
                            {
                                // An identity column is reported as int whatever its declared
                                // type, because its declaration was replaced by SQLite's INTEGER
                                // key.
                                var dt = Regex.Match(c.Decl, @"^\w+").Value.ToLowerInvariant(); if (c.Identity) dt = "int";
                                var len = ColLength(c.Decl);
                                if (info) rows.Add(new object[] { Db, "dbo", ti.Name, c.Name, (long)i++, c.Default, c.NotNull ? "NO" : "YES", dt,
                                    dt.Contains("char") ? (object)(long)(len < 0 ? -1 : dt.StartsWith("n") ? len / 2 : len) : null, c.Type.K == K.Dec ? (long)c.Type.P : (object)null, c.Type.K == K.Dec ? (long)c.Type.S : (object)null });
                                else rows.Add(new object[] { (long)o.Id, c.Name, (long)i++, c.NotNull ? 0L : 1L, c.Identity ? 1L : 0L, (long)len, (long)c.Type.P, (long)c.Type.S });
                            }
                        }
                        break;
                    }
                case "sys.indexes":
                    cols.AddRange(new[] { I("object_id"), S("name"), I("index_id"), ("is_unique", Ty.Bit), ("is_primary_key", Ty.Bit) });
                    foreach (var r in Rows("SELECT tbl_name, name FROM main.sqlite_master WHERE type = 'index' AND name NOT LIKE 'sqlite%'", null))
                    {
                        var n = (string)r[1]; var dot = n.IndexOf('.');
                        // Each index is listed with index_id 2 and with is_unique and
                        // is_primary_key 0, even unique ones, and SQLite's own key indexes are
                        // left out, so no table shows the heap or clustered row SQL Server lists
                        // for it.
                        rows.Add(new object[] { (long)SqlServer.Db.ObjectId((string)r[0]), dot >= 0 ? n.Substring(dot + 1) : n, 2L, 0L, 0L });
                    }
                    break;
                case "sys.foreign_keys": case "sys.key_constraints": case "sys.check_constraints":
                    // These views always come back empty, whatever constraints the tables declare.
                    cols.AddRange(new[] { S("name"), I("object_id"), I("parent_object_id"), S("type") }); break;
                case "sys.default_constraints":
                    cols.AddRange(new[] { S("name"), I("object_id"), I("parent_object_id"), I("parent_column_id"), S("definition") });
                    foreach (var r in Rows("SELECT tbl, col, expr FROM main.__def", null))
                    {
                        var ti = Table((string)r[0]); if (ti == null) continue;
                        int ci = ti.Cols.FindIndex(c => c.Name.Equals((string)r[1], StringComparison.OrdinalIgnoreCase));
                        // Names are built as DF_table_column rather than taken from any name given
                        // in the DDL, and temp-table defaults are not listed.
                        rows.Add(new object[] { $"DF_{ti.Name}_{r[1]}", (long)SqlServer.Db.ObjectId($"DF_{ti.Name}_{r[1]}"), (long)SqlServer.Db.ObjectId(ti.Name), (long)ci + 1, r[2] });
                    }
                    break;
                case "information_schema.tables": case "information_schema.views":
                    cols.AddRange(new[] { S("TABLE_CATALOG"), S("TABLE_SCHEMA"), S("TABLE_NAME"), S("TABLE_TYPE") });
                    foreach (var o in objs.Where(o => (o.Type.Trim() == "U" && key.EndsWith("tables") || o.Type.Trim() == "V") && !o.Name.StartsWith("#")))
                        rows.Add(new object[] { Db, "dbo", o.Name, o.Type.Trim() == "U" ? "BASE TABLE" : "VIEW" });
                    break;
                case "information_schema.routines":
                    cols.AddRange(new[] { S("ROUTINE_CATALOG"), S("ROUTINE_SCHEMA"), S("ROUTINE_NAME"), S("ROUTINE_TYPE") });
                    foreach (var o in objs.Where(o => o.Type.Trim() is "P" or "FN")) rows.Add(new object[] { Db, "dbo", o.Name, o.Type.Trim() == "P" ? "PROCEDURE" : "FUNCTION" });
                    break;
                default: throw new SqlError(208, $"Invalid object name '{schema}.{name}'.");
            }
            var tname = "__sys_" + key.Replace('.', '_');
            Exec("DROP TABLE IF EXISTS temp." + Db_Q(tname));
            Exec($"CREATE TEMP TABLE {Db_Q(tname)} ({string.Join(", ", cols.Select(c => Db_Q(c.Item1) + " " + c.Item2 + (c.Item2.K == K.Str ? " COLLATE TRCI" : "")))})");
            foreach (var r in rows)
            {
                var args = new Dictionary<string, object>();
                for (int i = 0; i < r.Length; i++) args["@a" + i] = r[i];
                NonQuery($"INSERT INTO temp.{Db_Q(tname)} VALUES ({string.Join(", ", r.Select((_, i) => "@a" + i))})", args);
            }
            return ("temp." + Db_Q(tname), cols.Select(c => new Col(c.Item1, c.Item2)).ToList());
        }

        static string Db_Q(string s) => SqlServer.Db.Q(s);
    }
}

/*
 * Models SQL Server column types over values kept in SQLite form. Ty reads declared type names and
 * derives the result types of arithmetic and of merged branches. Conv casts values into the form a
 * Ty asks for and raises SqlError with SQL Server's error numbers when a conversion fails.
 */
using System;
using System.Globalization;
using System.Text;

namespace SqlServer
{
    enum K : byte { Unknown, Int, BigInt, Bit, Dec, Float, DateTime, Str, Bin }

    // A SQL Server type as far as the wire and the conversions need it. Values are kept in their SQLite form:
    // integers (int, bigint, bit) as long, decimal/float as double, datetime as 'yyyy-MM-dd HH:mm:ss.fff' text.
    readonly record struct Ty(K K, byte P = 0, byte S = 0)
    {
        public static readonly Ty Unknown = new(K.Unknown), Int = new(K.Int), BigInt = new(K.BigInt), Bit = new(K.Bit),
            Float = new(K.Float), DateTime = new(K.DateTime), Str = new(K.Str), Bin = new(K.Bin);
        public static Ty Dec(int p, int s) => new(K.Dec, (byte)Math.Clamp(p, 1, 38), (byte)Math.Clamp(s, 0, Math.Clamp(p, 1, 38)));
        public bool IsNum => K is K.Int or K.BigInt or K.Bit or K.Dec or K.Float;
        public bool IsExact => K is K.Int or K.BigInt or K.Bit;

        public override string ToString() => K switch
        {
            K.Int => "int", K.BigInt => "bigint", K.Bit => "bit", K.Dec => $"decimal({P},{S})", K.Float => "float",
            K.DateTime => "datetime", K.Str => "nvarchar", K.Bin => "varbinary", _ => ""
        };

        // From a declared type name such as "decimal(18,2)", "nvarchar(50)", "INTEGER".
        public static Ty Parse(string decl)
        {
            if (string.IsNullOrWhiteSpace(decl)) return Unknown;
            var d = decl.Trim().ToLowerInvariant().Replace("[", "").Replace("]", "");
            int par = d.IndexOf('('); string name = (par < 0 ? d : d.Substring(0, par)).Trim(); int p = 18, s = 0;
            if (par >= 0)
            {
                var a = d.Substring(par + 1).TrimEnd(')', ' ').Split(',');
                int.TryParse(a[0], out p); if (a.Length > 1) int.TryParse(a[1], out s);
            }
            int sp = name.IndexOf(' '); if (sp > 0) name = name.Substring(0, sp);
            switch (name)
            {
                case "int": case "integer": case "smallint": case "tinyint": return Int;
                case "bigint": return BigInt;
                case "bit": return Bit;
                case "decimal": case "numeric": return par < 0 ? Dec(18, 0) : Dec(p, s);
                case "money": return Dec(19, 4);
                case "smallmoney": return Dec(10, 4);
                case "float": case "real": case "double": return Float;
                // date, datetime2 and datetimeoffset all become DateTime, kept as millisecond
                // text. In SQL Server, date carries no time, datetime2 keeps up to 100-nanosecond
                // precision and datetimeoffset keeps an offset.
                case "datetime": case "smalldatetime": case "date": case "datetime2": case "datetimeoffset": return DateTime;
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": case "blob": return Bin;
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "uniqueidentifier":
                case "xml": case "sysname": case "time": case "sql_variant": return Str;
            }
            return Unknown;
        }

        // Result type of arithmetic between two operands (data type precedence).
        public static Ty Arith(Ty a, Ty b, string op)
        {
            if (a.K == K.Unknown) return b.K == K.Unknown ? Unknown : b;
            if (b.K == K.Unknown) return a;
            if (a.K == K.DateTime || b.K == K.DateTime) return DateTime;
            if (a.K == K.Float || b.K == K.Float) return Float;
            if (a.K == K.Dec || b.K == K.Dec)
            {
                int s1 = a.K == K.Dec ? a.S : 0, s2 = b.K == K.Dec ? b.S : 0;
                // Every decimal result here has precision 38 and a scale capped at 12, and
                // division keeps max(6, s1). SQL Server instead derives the precision from both
                // operands and gives division the scale max(6, s1 + p2 + 1).
                int s = op == "*" ? s1 + s2 : op == "/" ? Math.Max(6, s1) : Math.Max(s1, s2);
                return Dec(38, Math.Min(s, 12));
            }
            if (a.K == K.BigInt || b.K == K.BigInt) return BigInt;
            if (a.IsNum || b.IsNum) return Int;
            if (a.K == K.Str && b.K == K.Str) return Str;
            return a;
        }

        // The higher of two types, as CASE / UNION / ISNULL results take it.
        public static Ty Max(Ty a, Ty b)
        {
            if (a.K == K.Unknown) return b; if (b.K == K.Unknown) return a;
            if (a.K == b.K) return a.K == K.Dec ? Dec(Math.Max(a.P, b.P), Math.Max(a.S, b.S)) : a;
            int Rank(K k) => k switch { K.DateTime => 7, K.Float => 6, K.Dec => 5, K.BigInt => 4, K.Int => 3, K.Bit => 2, K.Str => 1, _ => 0 };
            var m = Rank(a.K) >= Rank(b.K) ? a : b;
            if (m.K == K.Dec) { var o = m.Equals(a) ? b : a; if (o.K is K.Int or K.BigInt) return Dec(38, m.S); }
            return m;
        }
    }

    record Col(string Name, Ty Type);

    static class Conv
    {
        public static readonly Encoding Ansi;
        static Conv() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); Ansi = Encoding.GetEncoding(1254); }
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static readonly CompareInfo Tr = CultureInfo.GetCultureInfo("tr-TR").CompareInfo;
        public const CompareOptions CI = CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;

        public static int Compare(string a, string b) => Tr.Compare(a?.TrimEnd(' '), b?.TrimEnd(' '), CI);
        public static string Upper(string s) => s?.ToUpper(CultureInfo.GetCultureInfo("tr-TR"));
        public static string Lower(string s) => s?.ToLower(CultureInfo.GetCultureInfo("tr-TR"));

        public static string DtStr(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        static readonly string[] DtFormats = {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF", "d.M.yyyy HH:mm:ss", "d.M.yyyy H:mm:ss", "d.M.yyyy HH:mm",
            "d.M.yyyy", "M/d/yyyy h:mm:ss tt", "M/d/yyyy HH:mm:ss", "M/d/yyyy", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyy.MM.dd", "HH:mm:ss", "HH:mm" };

        public static DateTime? ParseDt(object v)
        {
            switch (v)
            {
                case null: return null;
                case DateTime d: return d;
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case double x: return new DateTime(1900, 1, 1).AddDays(x);
                case string s:
                    s = s.Trim();
                    if (DateTime.TryParseExact(s, DtFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out var r))
                        return r.Year == 1 ? new DateTime(1900, 1, 1).Add(r.TimeOfDay) : r;
                    return null;
            }
            return null;
        }

        public static long ToLong(object v) => v switch
        {
            long l => l, int i => i, double d => (long)d, bool b => b ? 1 : 0, decimal m => (long)m,
            string s => ParseLong(s), _ => Convert.ToInt64(v, Inv)
        };
        static long ParseLong(string s)
        {
            s = s.Trim();
            if (long.TryParse(s, NumberStyles.Integer, Inv, out var l)) return l;
            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1;
            if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0;
            if (double.TryParse(s, NumberStyles.Float, Inv, out var d)) return (long)d;
            throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type int.");
        }
        public static double ToDouble(object v) => v switch
        {
            double d => d, long l => l, int i => i, decimal m => (double)m, bool b => b ? 1 : 0,
            string s => double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d
                : throw new SqlError(8114, $"Error converting data type nvarchar to numeric."),
            _ => Convert.ToDouble(v, Inv)
        };
        public static decimal ToDecimal(object v) => v switch
        {
            double d => (decimal)d, long l => l, decimal m => m, _ => (decimal)ToDouble(v)
        };
        public static string ToStr(object v) => v switch
        {
            null => null, string s => s, double d => d.ToString("0.############", Inv), long l => l.ToString(Inv),
            byte[] b => Encoding.Unicode.GetString(b), _ => Convert.ToString(v, Inv)
        };

        // A value into the SQLite form of type t (assignment / CAST semantics).
        public static object To(object v, Ty t)
        {
            if (v == null || v is DBNull) return null;
            switch (t.K)
            {
                case K.Int: case K.BigInt:
                    if (v is string s0 && !long.TryParse(s0.Trim(), NumberStyles.Integer, Inv, out _))
                    {
                        if (double.TryParse(s0.Trim(), NumberStyles.Float, Inv, out _)) throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s0}' to data type int.");
                    }
                    return ToLong(v);
                case K.Bit:
                    return ToLong(v) != 0 ? 1L : 0L;
                case K.Dec:
                    return Math.Round(ToDouble(v), t.S, MidpointRounding.AwayFromZero);
                case K.Float: return ToDouble(v);
                case K.DateTime:
                    var d = ParseDt(v);
                    if (d == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                    return DtStr(d.Value);
                case K.Str: return v is byte[] b ? Encoding.Unicode.GetString(b) : ToStr(v);
                case K.Bin: return v is byte[] ? v : v is string s ? Encoding.Unicode.GetBytes(s) : BitConverter.GetBytes(ToLong(v));
            }
            return v;
        }

        // The type a bare value suggests (for expressions whose type is not known beforehand).
        public static Ty TypeOf(object v) => v switch
        {
            long l => l is > int.MaxValue or < int.MinValue ? Ty.BigInt : Ty.Int,
            double => Ty.Dec(38, 6), byte[] => Ty.Bin, string => Ty.Str, _ => Ty.Unknown
        };
    }
}

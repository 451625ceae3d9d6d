/*
 * Keeps each database as a .sqlite file in Program.DataDir, matched by name without regard to
 * case. EnsureFile adds the __obj and __def tables to a file, and Open registers the TRCI
 * collation that string columns use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class ColInfo { public string Name; public Ty Type; public string Decl; public bool NotNull, Identity; public string Default; }
    class TableInfo { public string Name, Sql; public List<ColInfo> Cols = new(); public bool IsView, Temp; public ColInfo Identity => Cols.FirstOrDefault(c => c.Identity); }

    // The database files and what each keeps beside its tables: procedures, functions, triggers (with their
    // enabled flag), views' column types and column defaults.
    static class Db
    {
        public static readonly object Lock = new();
        public static int Version;

        public static string File(string name)
        {
            foreach (var f in Directory.GetFiles(Program.DataDir, "*.sqlite"))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        public static List<string> Names() =>
            Directory.GetFiles(Program.DataDir, "*.sqlite").Select(Path.GetFileNameWithoutExtension)
                .OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : n, StringComparer.OrdinalIgnoreCase).ToList();

        public static int DbId(string name)
        {
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return 1;
            int i = Names().FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            return i < 0 ? 0 : i + 4;
        }

        public static void EnsureFile(string name)
        {
            lock (Lock)
            {
                var path = File(name) ?? Path.Combine(Program.DataDir, name + ".sqlite");
                using var c = Open(path);
                Exec(c, "PRAGMA journal_mode = WAL");
                Exec(c, "CREATE TABLE IF NOT EXISTS __obj(name TEXT NOT NULL COLLATE NOCASE PRIMARY KEY, type TEXT NOT NULL, parent TEXT COLLATE NOCASE, enabled INTEGER NOT NULL DEFAULT 1, def TEXT, info TEXT)");
                Exec(c, "CREATE TABLE IF NOT EXISTS __def(tbl TEXT NOT NULL COLLATE NOCASE, col TEXT NOT NULL COLLATE NOCASE, expr TEXT, PRIMARY KEY(tbl, col))");
            }
        }

        public static SqliteConnection Open(string path)
        {
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 60 }.ToString());
            c.Open();
            c.CreateCollation("TRCI", (a, b) => Conv.Compare(a, b));
            Exec(c, "PRAGMA busy_timeout = 60000");
            return c;
        }

        public static void Exec(SqliteConnection c, string sql)
        {
            using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery();
        }

        public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
        public static string Lit(string s) => s == null ? "NULL" : "'" + s.Replace("'", "''") + "'";

        // Object ids as sys.objects / OBJECT_ID give them: a stable number per name.
        public static int ObjectId(string name)
        {
            // Ids come from a hash of the lowercased name, so an object that is dropped and
            // created again keeps its id, unlike SQL Server, which assigns a new one.
            uint h = 2166136261;
            foreach (char ch in name.ToLowerInvariant()) { h ^= ch; h *= 16777619; }
            return (int)(h & 0x3FFFFFFF) + 1000;
        }
    }
}

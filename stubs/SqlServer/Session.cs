/*
 * Session state and SQLite access for one client connection. Each database is a separate SQLite
 * connection. Schema and functions are read back from sqlite_master and the __obj and __def tables
 * and cached until the shared version counter moves. SQLite failures are turned into SQL Server
 * error numbers by matching their message text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    class Var { public Ty T; public object V; }

    // One scope of execution: a batch, a procedure, a function or a trigger body.
    class Frame
    {
        public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, Src> Pseudo = new(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> TableVars = new(StringComparer.OrdinalIgnoreCase);
        public object ScopeIdentity, Return;
        public string Proc;
        public bool InProc, InTrigger, Returned, Broke, Continued;
        public int Depth;
        public HashSet<string> UpdatedCols;
        public SqlError Caught;
        public bool Stop => Returned || Broke || Continued;
    }

    partial class Session : IDisposable
    {
        static int spids = 50;
        static readonly ConcurrentDictionary<string, TSqlFragment> parsed = new();

        public SqliteConnection C;
        public string Db, LoginDb, User = "sa", App = "";
        public TdsWriter Out;
        public object Identity;
        public long RowCount;
        public int LastError, TranCount, Spid = Interlocked.Increment(ref spids);
        public bool NoCount, InRpc;
        public volatile bool Cancelled;
        readonly HashSet<string> identityInsert = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, TableInfo> tables = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, (Ty Ret, string Def)> udfs = new(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> udfRegistered = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> tempDefaults = new(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> runningTriggers = new(StringComparer.OrdinalIgnoreCase);
        int seenVersion = -1, trigDepth;
        public SqlError Pending;

        // ---------------- connection ----------------

        public ErrInfo Open(string db)
        {
            var file = SqlServer.Db.File(db);
            if (file == null) return ErrInfo.Make(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11);
            Connect(file);
            return null;
        }

        void Connect(string file)
        {
            C?.Dispose();
            C = SqlServer.Db.Open(file);
            Db = Path.GetFileNameWithoutExtension(file);
            udfRegistered.Clear(); tables.Clear(); seenVersion = -1; tempDefaults.Clear();
            RegisterFunctions();
        }

        public void Use(string name)
        {
            var file = SqlServer.Db.File(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
            if (Path.GetFileNameWithoutExtension(file).Equals(Db, StringComparison.OrdinalIgnoreCase)) return;
            // Switching database here rolls back any open transaction, because each database has
            // its own SQLite connection; in SQL Server the transaction stays open across USE.
            if (TranCount > 0) { TryExec("ROLLBACK"); TranCount = 0; }
            var old = Db;
            Connect(file);
            Out?.EnvChange(1, Db, old);
            Out?.Info(5701, $"Changed database context to '{Db}'.");
        }

        public void Reset()
        {
            if (TranCount > 0) { TryExec("ROLLBACK"); TranCount = 0; }
            if (!Db.Equals(LoginDb, StringComparison.OrdinalIgnoreCase) && SqlServer.Db.File(LoginDb) != null) Connect(SqlServer.Db.File(LoginDb));
            else
            {
                foreach (var r in Rows("SELECT name FROM temp.sqlite_master WHERE type = 'table'", null)) TryExec("DROP TABLE temp." + Q((string)r[0]));
                tempDefaults.Clear(); tables.Clear();
            }
            NoCount = false; identityInsert.Clear(); Identity = null; RowCount = 0; LastError = 0;
        }

        public void Dispose() { C?.Dispose(); C = null; }

        static string Q(string id) => SqlServer.Db.Q(id);

        // ---------------- SQLite helpers ----------------

        SqliteCommand Cmd(string sql, Dictionary<string, object> args)
        {
            var cmd = C.CreateCommand(); cmd.CommandText = sql; cmd.CommandTimeout = 60;
            if (args != null) foreach (var kv in args) cmd.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
            return cmd;
        }

        public List<object[]> Rows(string sql, Dictionary<string, object> args)
        {
            return Wrap(() =>
            {
                using var cmd = Cmd(sql, args); using var r = cmd.ExecuteReader();
                var list = new List<object[]>();
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                    list.Add(row);
                }
                return list;
            });
        }

        public long NonQuery(string sql, Dictionary<string, object> args) => Wrap(() => { using var cmd = Cmd(sql, args); return (long)cmd.ExecuteNonQuery(); });
        public object ScalarSql(string sql, Dictionary<string, object> args = null) { var r = Rows(sql, args); return r.Count == 0 ? null : r[0][0]; }
        public void Exec(string sql) => NonQuery(sql, null);
        void TryExec(string sql) { try { Exec(sql); } catch (SqlError) { } }

        T Wrap<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw Map(e); }
        }

        SqlError Map(SqliteException e)
        {
            if (Pending != null) { var p = Pending; Pending = null; return p; }
            var m = e.Message; int i = m.IndexOf("constraint failed: ");
            if (m.Contains("NOT NULL constraint failed"))
            {
                var tc = m.Substring(i + 19).Split('.');
                return new SqlError(515, $"Cannot insert the value NULL into column '{tc.Last()}', table '{Db}.dbo.{tc[0]}'; column does not allow nulls. INSERT fails.");
            }
            // Every UNIQUE failure, including one from a unique index, is reported as error 2627
            // on a constraint named PK_ plus the table. SQL Server gives 2601 for unique indexes
            // and names the real constraint.
            if (m.Contains("UNIQUE constraint failed"))
            {
                var tc = m.Substring(i + 19).Split('.');
                return new SqlError(2627, $"Violation of PRIMARY KEY constraint 'PK_{tc[0]}'. Cannot insert duplicate key in object 'dbo.{tc[0]}'.");
            }
            if (m.Contains("no such table")) return new SqlError(208, $"Invalid object name '{m.Substring(m.LastIndexOf(':') + 1).Trim()}'.");
            if (m.Contains("no such column")) return new SqlError(207, $"Invalid column name '{m.Substring(m.LastIndexOf(':') + 1).Trim()}'.");
            if (m.Contains("database is locked")) return new SqlError(1222, "Lock request time out period exceeded.");
            return new SqlError(50000, "SQLite: " + m);
        }

        // ---------------- schema ----------------

        void CheckVersion()
        {
            if (seenVersion == SqlServer.Db.Version) return;
            seenVersion = SqlServer.Db.Version;
            tables.Clear(); udfs.Clear();
            foreach (var r in Rows("SELECT name, info, def FROM main.__obj WHERE type = 'FN'", null))
                udfs[(string)r[0]] = (Ty.Parse((string)r[1]), (string)r[2]);
        }

        public void Changed() { Interlocked.Increment(ref SqlServer.Db.Version); CheckVersion(); }

        public TableInfo Table(string name)
        {
            CheckVersion();
            if (tables.TryGetValue(name, out var ti)) return ti;
            // Names starting with ## also go to this connection's SQLite temp schema, so they stay
            // private to the session, unlike SQL Server global temporary tables.
            bool temp = name.StartsWith("#");
            if (name.StartsWith("__") || name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase)) return null;
            string schema = temp ? "temp" : "main";
            var row = Rows($"SELECT name, type, sql FROM {schema}.sqlite_master WHERE type IN ('table','view') AND name = @n COLLATE NOCASE", new() { ["@n"] = name }).FirstOrDefault();
            if (row == null) return null;
            ti = new TableInfo { Name = (string)row[0], IsView = (string)row[1] == "view", Sql = (string)row[2], Temp = temp };
            string[] viewTypes = null;
            if (ti.IsView) viewTypes = ((string)ScalarSql("SELECT info FROM main.__obj WHERE name = @n", new() { ["@n"] = ti.Name }) ?? "").Split('|');
            var defs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (temp) { foreach (var kv in tempDefaults) if (kv.Key.StartsWith(ti.Name + ".", StringComparison.OrdinalIgnoreCase)) defs[kv.Key.Substring(ti.Name.Length + 1)] = kv.Value; }
            else foreach (var r in Rows("SELECT col, expr FROM main.__def WHERE tbl = @t", new() { ["@t"] = ti.Name })) defs[(string)r[0]] = (string)r[1];
            int i = 0;
            foreach (var r in Rows($"PRAGMA {schema}.table_info({Q(ti.Name)})", null))
            {
                var decl = r[2] as string ?? "";
                var c = new ColInfo { Name = (string)r[1], Decl = decl, Type = Ty.Parse(decl), NotNull = Conv.ToLong(r[3]) != 0 };
                c.Identity = Conv.ToLong(r[5]) == 1 && decl.Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && (ti.Sql ?? "").Contains("AUTOINCREMENT");
                if (viewTypes != null && i < viewTypes.Length && viewTypes[i] != "") c.Type = Ty.Parse(viewTypes[i]);
                defs.TryGetValue(c.Name, out c.Default);
                ti.Cols.Add(c); i++;
            }
            tables[name] = ti;
            return ti;
        }

        public bool IsUdf(string name) { CheckVersion(); return udfs.ContainsKey(name); }
        public Ty? UdfType(string name) { CheckVersion(); return udfs.TryGetValue(name, out var u) ? u.Ret : null; }

        public string UdfSqlName(string name)
        {
            var sqlName = "udf_" + new string(name.Select(ch => char.IsLetterOrDigit(ch) && ch < 128 ? ch : '_').ToArray());
            if (udfRegistered.Add(name))
                C.CreateFunction<object>(sqlName, (Func<object[], object>)(a => Guard(() => CallUdf(name, a))), false);
            return sqlName;
        }

        object Guard(Func<object> f)
        {
            try { return f(); }
            catch (SqlError e) { Pending = e; throw; }
        }

        // ---------------- entry points ----------------

        public void RunBatch(string sql)
        {
            InRpc = false;
            var f = new Frame();
            // Any error ends the whole batch here, while SQL Server ends only the failing
            // statement for many errors and runs the rest of the batch.
            try { RunText(sql, f); End(); }
            catch (SqlError e) { Fail(e); Out.Done(0xFD, 2, 0, 0); }
            finally { DropTableVars(f); }
        }

        void Fail(SqlError e)
        {
            LastError = e.Number;
            Out.Error(new ErrInfo { Number = e.Number, Message = e.Message, Class = e.Class == 0 ? (byte)16 : e.Class, Proc = e.Proc });
        }

        void End()
        {
            if (Out.EndsWithDone && Out.LastDoneToken == 0xFD) Out.ClearLastMore();
            else Out.Done(0xFD, 0, 0, 0);
        }

        public void RunRpc(string proc, List<Param> ps)
        {
            InRpc = true;
            var f = new Frame { InProc = true };
            try
            {
                int ret = 0; Dictionary<string, object> outs = null;
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    if (ps.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    foreach (var p in ps.Skip(ps.Count > 1 && (ps[1].Name == "" || ps[1].Name.Equals("@params", StringComparison.OrdinalIgnoreCase)) ? 2 : 1))
                        f.Vars[p.Name] = new Var { T = p.Type, V = p.Value };
                    RunText(Conv.ToStr(ps[0].Value), f);
                }
                else
                {
                    var args = ps.Select(p => new Arg { Name = p.Name, Value = p.Value, Type = p.Type, Out = p.Output }).ToList();
                    ret = CallProc(proc, args, f, out outs);
                }
                Out.ReturnStatus(ret);
                if (outs != null)
                    for (int i = 0; i < ps.Count; i++)
                        if (ps[i].Output && outs.TryGetValue(ps[i].Name, out var ov)) Out.ReturnValue(i, ps[i].Name, ps[i].Type, Conv.To(ov, ps[i].Type));
                Out.Done(0xFE, 0, 0, 0);
            }
            catch (SqlError e) { Fail(e); Out.Done(0xFE, 2, 0, 0); }
            finally { DropTableVars(f); }
        }

        public void DropTableVars(Frame f)
        {
            foreach (var t in f.TableVars.Values) TryExec("DROP TABLE IF EXISTS temp." + Q(t));
            if (f.TableVars.Count > 0) Changed();
        }

        public void RunText(string sql, Frame f)
        {
            var script = Parse(sql);
            foreach (var b in script.Batches)
                foreach (var st in b.Statements)
                {
                    ExecStmt(st, f);
                    if (f.Returned) return;
                }
        }

        public static TSqlScript Parse(string sql)
        {
            if (parsed.TryGetValue(sql, out var frag)) return (TSqlScript)frag;
            var parser = new TSql160Parser(true);
            var script = (TSqlScript)parser.Parse(new StringReader(sql), out var errors);
            if (errors.Count > 0)
            {
                var e = errors[0];
                // Every syntax error becomes number 102 and only the first one is reported,
                // whereas SQL Server can return several errors for one batch.
                throw new SqlError(102, e.Message.StartsWith("Incorrect syntax") ? e.Message : $"Incorrect syntax near line {e.Line}: {e.Message}");
            }
            if (sql.Length < 200000) parsed[sql] = script;
            return script;
        }

        static ScalarExpression ParseExpr(string text)
        {
            var key = "\u0001" + text;
            if (parsed.TryGetValue(key, out var frag)) return (ScalarExpression)frag;
            var e = new TSql160Parser(true).ParseExpression(new StringReader(text), out var errors);
            if (errors.Count > 0) throw new SqlError(102, errors[0].Message);
            parsed[key] = e; return e;
        }

        void ExecStmt(TSqlStatement st, Frame f)
        {
            if (Cancelled) throw new SqlError(0, "Operation cancelled by user.");
            try { Statement(st, f); }
            catch (SqlError e) { if (e.Proc == null && f.Proc != null) e.Proc = f.Proc; throw; }
        }

        public void ExecList(IEnumerable<TSqlStatement> list, Frame f)
        {
            foreach (var st in list) { ExecStmt(st, f); if (f.Stop) return; }
        }

        // ---------------- results ----------------

        public void DoneStmt(Frame f, int cmd, long count)
        {
            Out.DoneMore(f.InProc || InRpc ? 0xFF : 0xFD, NoCount ? 0 : 0x10, cmd, count);
        }

        public void Send(List<Col> cols, List<object[]> rows, Frame f)
        {
            if (capture != null) { capture.AddRange(rows); return; }
            var types = cols.Select(c => c.Type).ToArray(); var max = new bool[cols.Count];
            for (int i = 0; i < types.Length; i++)
            {
                // A column type the translator could not fix is taken from the first non-null
                // value, or int when all values are null. An int column whose values overflow is
                // widened to bigint. SQL Server fixes all result types from the query itself.
                if (types[i].K == K.Unknown)
                {
                    var v = rows.Select(r => r[i]).FirstOrDefault(x => x != null);
                    types[i] = v == null ? Ty.Int : Conv.TypeOf(v);
                }
                foreach (var r in rows)
                {
                    r[i] = Conv.To(r[i], types[i]);
                    if (r[i] is long l && types[i].K == K.Int && (l > int.MaxValue || l < int.MinValue)) types[i] = Ty.BigInt;
                    // Whether a column goes out as a max type depends on the data in this result
                    // (over 4000 characters or 8000 bytes), not on the declared type as in SQL
                    // Server.
                    if (r[i] is string s && s.Length > 4000 || r[i] is byte[] b && b.Length > 8000) max[i] = true;
                }
            }
            var tc = cols.Select((c, i) => new Col(c.Name, types[i])).ToList();
            Out.ColMetadata(tc, max);
            foreach (var r in rows) Out.Row(tc, max, r);
            DoneStmt(f, 0xC1, rows.Count);
        }

        // ---------------- evaluation ----------------

        public object Eval(ScalarExpression x, Frame f, out Ty t)
        {
            var tr = new Tr(this, f); var e = tr.Scalar(x, null);
            t = e.Null ? Ty.Unknown : e.T;
            var v = ScalarSql("SELECT " + e.Sql, tr.Args);
            if (t.K == K.Unknown && v != null) t = Conv.TypeOf(v);
            return v;
        }

        public bool EvalBool(BooleanExpression b, Frame f)
        {
            var tr = new Tr(this, f);
            return Conv.ToLong(ScalarSql("SELECT CASE WHEN " + tr.Bool(b, null) + " THEN 1 ELSE 0 END", tr.Args)) == 1;
        }
    }
}

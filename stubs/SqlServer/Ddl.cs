/*
 * Runs T-SQL DDL against the session's SQLite files. Tables, columns, indexes and views become
 * SQLite objects, while procedures, functions, triggers and column defaults are kept as rows of
 * __obj and __def. Temp-table defaults are kept only in tempDefaults, and schema-changing
 * statements end with Changed().
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    partial class Session
    {
        bool Exists(string name) =>
            Table(name) != null || ScalarSql("SELECT 1 FROM main.__obj WHERE name = @n", new() { ["@n"] = name }) != null;

        string ColumnSql(ColumnDefinition cd, bool identityPk, List<string> pk, out Ty ty, out string def)
        {
            string name = cd.ColumnIdentifier.Value;
            if (cd.ComputedColumnExpression != null) throw new SqlError(50000, $"Computed column '{name}' is not supported by this SQL Server stand-in.");
            var decl = Tr.Decl(cd.DataType); ty = Ty.Parse(decl);
            if (ty.K == K.Unknown) throw new SqlError(2715, $"Column, parameter, or variable #1: Cannot find data type {decl}.");
            def = cd.DefaultConstraint == null ? null : Tr.Text(cd.DefaultConstraint.Expression);
            bool notNull = pk.Contains(name, StringComparer.OrdinalIgnoreCase);
            string extra = "";
            foreach (var c in cd.Constraints)
                switch (c)
                {
                    case NullableConstraintDefinition n: notNull |= !n.Nullable; break;
                    case UniqueConstraintDefinition u: if (u.IsPrimaryKey) notNull = true; else extra += " UNIQUE"; break;
                    case DefaultConstraintDefinition d: def = Tr.Text(d.Expression); break;
                    // Foreign keys are accepted but never passed to SQLite, so references are
                    // never checked, unlike SQL Server, which enforces them.
                    case ForeignKeyConstraintDefinition: break;
                    default: throw new SqlError(50000, $"'{Tr.Text(c)}' is not supported by this SQL Server stand-in.");
                }
            if (cd.IdentityOptions != null)
            {
                if (!ty.IsExact && ty.K != K.Dec) throw new SqlError(2749, $"Identity column '{name}' must be of data type int, bigint, smallint, tinyint, or decimal or numeric with a scale of 0, and constrained to be nonnullable.");
                if (cd.IdentityOptions.IdentityIncrement != null && Tr.Text(cd.IdentityOptions.IdentityIncrement).Trim('(', ')', ' ') != "1")
                    throw new SqlError(50000, "IDENTITY increments other than 1 are not supported by this SQL Server stand-in.");
                // Any identity column becomes SQLite's INTEGER PRIMARY KEY, which drops its
                // declared type and makes it unique and the table's key, unlike SQL Server, where
                // an identity column is neither unique nor the key unless declared so.
                return Q(name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            return Q(name) + " " + decl.Replace("(max)", "(-1)") + (ty.K == K.Str ? " COLLATE TRCI" : "") + (notNull ? " NOT NULL" : "") + extra;
        }

        void CreateTable(string name, TableDefinition def)
        {
            bool temp = name.StartsWith("#");
            if (Exists(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            var pk = new List<string>(); var uniques = new List<List<string>>();
            var defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var c in def.TableConstraints)
                switch (c)
                {
                    case UniqueConstraintDefinition u:
                        var cols = u.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                        if (u.IsPrimaryKey) pk = cols; else uniques.Add(cols);
                        break;
                    case DefaultConstraintDefinition d: defaults[d.Column.Value] = Tr.Text(d.Expression); break;
                    case ForeignKeyConstraintDefinition: break;
                    default: throw new SqlError(50000, $"'{Tr.Text(c)}' is not supported by this SQL Server stand-in.");
                }
            foreach (var cd in def.ColumnDefinitions)
                foreach (var u in cd.Constraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey)) pk = new List<string> { cd.ColumnIdentifier.Value };
            var ident = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
            var parts = new List<string>();
            foreach (var cd in def.ColumnDefinitions)
            {
                parts.Add(ColumnSql(cd, cd == ident, pk, out _, out var d));
                if (d != null) defaults[cd.ColumnIdentifier.Value] = d;
            }
            if (ident != null && pk.Count == 1 && pk[0].Equals(ident.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)) pk.Clear();
            // Because the identity column takes the SQLite key, a declared primary key on other
            // columns is kept only as a UNIQUE constraint and not as a primary key, as it would be
            // in SQL Server.
            if (ident != null && pk.Count > 0) { uniques.Add(pk); pk = new List<string>(); }
            if (pk.Count > 0) parts.Add("PRIMARY KEY (" + string.Join(", ", pk.Select(Q)) + ")");
            foreach (var u in uniques) parts.Add("UNIQUE (" + string.Join(", ", u.Select(Q)) + ")");
            Exec($"CREATE {(temp ? "TEMP " : "")}TABLE {Q(name)} ({string.Join(", ", parts)})");
            string sch = temp ? "temp" : "main";
            if (ident?.IdentityOptions.IdentitySeed != null)
            {
                long seed = Conv.ToLong(Tr.Text(ident.IdentityOptions.IdentitySeed).Trim('(', ')', ' '));
                if (seed != 1) NonQuery($"INSERT INTO {sch}.sqlite_sequence(name, seq) VALUES (@n, @s)", new() { ["@n"] = name, ["@s"] = seed - 1 });
            }
            foreach (var kv in defaults) SetDefault(name, kv.Key, kv.Value, temp);
            foreach (var ix in def.Indexes) IndexSql(name, ix.Name.Value, ix.Columns, ix.Unique);
            Changed();
        }

        void SetDefault(string table, string col, string expr, bool temp)
        {
            if (temp) { tempDefaults[table + "." + col] = expr; return; }
            NonQuery("INSERT OR REPLACE INTO main.__def(tbl, col, expr) VALUES (@t, @c, @e)", new() { ["@t"] = table, ["@c"] = col, ["@e"] = expr });
        }

        void AlterAdd(AlterTableAddTableElementStatement s)
        {
            var ti = Table(s.SchemaObjectName.BaseIdentifier.Value) ?? throw new SqlError(4902, $"Cannot find the object \"{s.SchemaObjectName.BaseIdentifier.Value}\" because it does not exist or you do not have permissions.");
            string sch = ti.Temp ? "temp" : "main";
            foreach (var cd in s.Definition.ColumnDefinitions)
            {
                var cn = cd.ColumnIdentifier.Value;
                if (ti.Cols.Any(c => c.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(2705, $"Column names in each table must be unique. Column name '{cn}' in table '{ti.Name}' is specified more than once.");
                if (cd.IdentityOptions != null) throw new SqlError(50000, "Adding an IDENTITY column is not supported by this SQL Server stand-in.");
                var sql = ColumnSql(cd, false, new List<string>(), out var ty, out var def);
                bool notNull = sql.EndsWith(" NOT NULL");
                bool hasRows = ScalarSql($"SELECT 1 FROM {sch}.{Q(ti.Name)} LIMIT 1") != null;
                if (def != null && (notNull || cd.DefaultConstraint?.WithValues == true))
                {
                    // The default is evaluated once and written into the SQLite column as a
                    // constant, so a default such as NEWID() gives every existing row the same
                    // value, unlike SQL Server.
                    var f = new Frame(); var v = Conv.To(Eval(ParseExpr(def), f, out _), ty);
                    sql = sql.Replace(" NOT NULL", "") + " DEFAULT " + (v == null ? "NULL" : v is string str ? SqlServer.Db.Lit(str) : Conv.ToStr(v)) + (notNull ? " NOT NULL" : "");
                }
                else if (notNull)
                {
                    if (hasRows) throw new SqlError(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{cn}' cannot be added to non-empty table '{ti.Name}' because it does not satisfy these conditions.");
                    // On an empty table the column is added without NOT NULL, because SQLite's ADD
                    // COLUMN needs a default for it, so later NULLs are accepted, unlike SQL
                    // Server, which keeps the column non-nullable.
                    sql = sql.Replace(" NOT NULL", "");
                }
                if (sql.Contains(" UNIQUE")) throw new SqlError(50000, "Adding a UNIQUE column is not supported by this SQL Server stand-in.");
                Exec($"ALTER TABLE {sch}.{Q(ti.Name)} ADD COLUMN {sql}");
                if (def != null) SetDefault(ti.Name, cn, def, ti.Temp);
            }
            foreach (var c in s.Definition.TableConstraints)
                switch (c)
                {
                    case DefaultConstraintDefinition d:
                        if (!ti.Cols.Any(x => x.Name.Equals(d.Column.Value, StringComparison.OrdinalIgnoreCase))) throw new SqlError(1752, $"Column '{d.Column.Value}' in table '{ti.Name}' is invalid for creating a default constraint.");
                        SetDefault(ti.Name, d.Column.Value, Tr.Text(d.Expression), ti.Temp); break;
                    case UniqueConstraintDefinition u:
                        // A UNIQUE constraint added this way becomes a unique index, so it appears
                        // among indexes and not among key constraints.
                        IndexSql(ti.Name, c.ConstraintIdentifier?.Value ?? "UQ_" + Guid.NewGuid().ToString("N"), u.Columns, true); break;
                    case ForeignKeyConstraintDefinition: break;
                    default: throw new SqlError(50000, $"'{Tr.Text(c)}' is not supported by this SQL Server stand-in.");
                }
            Changed();
        }

        void AlterDrop(AlterTableDropTableElementStatement s)
        {
            var ti = Table(s.SchemaObjectName.BaseIdentifier.Value) ?? throw new SqlError(4902, $"Cannot find the object \"{s.SchemaObjectName.BaseIdentifier.Value}\" because it does not exist or you do not have permissions.");
            foreach (var e in s.AlterTableDropTableElements)
            {
                if (e.TableElementType != TableElementType.Column) throw Tr.Unsupported(s);
                if (!ti.Cols.Any(c => c.Name.Equals(e.Name.Value, StringComparison.OrdinalIgnoreCase)))
                { if (e.IsIfExists) continue; throw new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{e.Name.Value}' does not exist in table '{ti.Name}'."); }
                Exec($"ALTER TABLE {(ti.Temp ? "temp" : "main")}.{Q(ti.Name)} DROP COLUMN {Q(e.Name.Value)}");
                if (!ti.Temp) NonQuery("DELETE FROM main.__def WHERE tbl = @t AND col = @c", new() { ["@t"] = ti.Name, ["@c"] = e.Name.Value });
            }
            Changed();
        }

        void CreateIndex(CreateIndexStatement s)
        {
            var ti = Table(s.OnName.BaseIdentifier.Value) ?? throw new SqlError(1088, $"Cannot find the object \"{s.OnName.BaseIdentifier.Value}\" because it does not exist or you do not have permissions.");
            IndexSql(ti.Name, s.Name.Value, s.Columns, s.Unique);
            Changed();
        }

        void IndexSql(string table, string index, IList<ColumnWithSortOrder> cols, bool unique)
        {
            bool temp = table.StartsWith("#");
            var name = table + "." + index;
            if (ScalarSql($"SELECT 1 FROM {(temp ? "temp" : "main")}.sqlite_master WHERE type = 'index' AND name = @n COLLATE NOCASE", new() { ["@n"] = name }) != null)
                throw new SqlError(1913, $"The operation failed because an index or statistics with name '{index}' already exists on table '{table}'.");
            Exec($"CREATE {(unique ? "UNIQUE " : "")}INDEX {(temp ? "temp." : "main.")}{Q(name)} ON {Q(table)} ({string.Join(", ", cols.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")))})");
        }

        void ToggleTriggers(string table, bool all, List<string> names, bool enable, bool alterTable)
        {
            var ti = Table(table) ?? throw new SqlError(alterTable ? 4902 : 1088, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
            if (all) { NonQuery("UPDATE main.__obj SET enabled = @e WHERE type = 'TR' AND parent = @t", new() { ["@e"] = enable ? 1 : 0, ["@t"] = ti.Name }); Changed(); return; }
            foreach (var n in names)
            {
                long c = NonQuery("UPDATE main.__obj SET enabled = @e WHERE type = 'TR' AND parent = @t AND name = @n", new() { ["@e"] = enable ? 1 : 0, ["@t"] = ti.Name, ["@n"] = n });
                if (c == 0)
                    throw alterTable ? new SqlError(4920, $"ALTER TABLE failed because trigger '{n}' does not exist on table '{ti.Name}'.")
                        : new SqlError(1088, $"Cannot find the object \"{n}\" because it does not exist or you do not have permissions.");
            }
            Changed();
        }

        void CreateView(ViewStatementBody s, bool alter)
        {
            string name = s.SchemaObjectName.BaseIdentifier.Value;
            bool exists = Table(name)?.IsView == true;
            if (alter && !exists && s is AlterViewStatement) throw new SqlError(208, $"Invalid object name '{name}'.");
            if (!alter && Exists(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            var tr = new Tr(this, new Frame());
            var q = tr.Query(s.SelectStatement.QueryExpression, null, s.Columns.Count > 0);
            if (tr.Args.Count > 0) throw new SqlError(50000, "This view definition cannot be stored by this SQL Server stand-in.");
            var names = s.Columns.Count > 0 ? s.Columns.Select(c => c.Value).ToList() : q.Cols.Select(c => c.Name).ToList();
            if (names.Count != q.Cols.Count) throw new SqlError(8159, $"'{name}' has fewer columns than were specified in the column list.");
            int empty = names.FindIndex(n => n == "");
            if (empty >= 0) throw new SqlError(4511, $"Create View or Function failed because no column name was specified for column {empty + 1}.");
            var dup = names.GroupBy(n => n, StringComparer.OrdinalIgnoreCase).FirstOrDefault(g => g.Count() > 1);
            if (dup != null) throw new SqlError(4506, $"Column names in each view or function must be unique. Column name '{dup.Key}' in view or function '{name}' is specified more than once.");
            string sql = s.Columns.Count > 0 ? "SELECT " + string.Join(", ", names.Select((n, i) => Q("c" + i) + " AS " + Q(n))) + " FROM (" + q.Sql + ")" : q.Sql;
            if (exists) Exec("DROP VIEW main." + Q(name));
            Exec($"CREATE VIEW main.{Q(name)} AS {sql}");
            NonQuery("INSERT OR REPLACE INTO main.__obj(name, type, info, def) VALUES (@n, 'V', @i, @d)",
                new() { ["@n"] = name, ["@i"] = string.Join("|", q.Cols.Select(c => c.Type.ToString())), ["@d"] = Tr.Text(s) });
            Changed();
        }

        void Store(string name, string type, string parent, string info, string def, bool alter, bool createOrAlter)
        {
            var cur = (string)ScalarSql("SELECT type FROM main.__obj WHERE name = @n", new() { ["@n"] = name });
            if (alter && cur != type) throw new SqlError(208, $"Invalid object name '{name}'.");
            if (!alter && !createOrAlter && (cur != null || Table(name) != null)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            if (createOrAlter && cur != null && cur != type) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            Parse(def);
            if (cur != null)
                NonQuery("UPDATE main.__obj SET def = @d, info = @i, parent = @p WHERE name = @n", new() { ["@n"] = name, ["@d"] = def, ["@i"] = info, ["@p"] = parent });
            else
                NonQuery("INSERT INTO main.__obj(name, type, parent, info, def) VALUES (@n, @t, @p, @i, @d)", new() { ["@n"] = name, ["@t"] = type, ["@p"] = parent, ["@i"] = info, ["@d"] = def });
            Changed();
        }

        void Drop(DropObjectsStatement s)
        {
            foreach (var o in s.Objects)
            {
                string name = o.BaseIdentifier.Value;
                switch (s)
                {
                    case DropTableStatement:
                        {
                            var ti = Table(name);
                            if (ti == null || ti.IsView) { if (s.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the table '{name}', because it does not exist or you do not have permission."); }
                            Exec($"DROP TABLE {(ti.Temp ? "temp" : "main")}.{Q(ti.Name)}");
                            if (!ti.Temp)
                            {
                                NonQuery("DELETE FROM main.__def WHERE tbl = @t", new() { ["@t"] = ti.Name });
                                NonQuery("DELETE FROM main.__obj WHERE type = 'TR' AND parent = @t", new() { ["@t"] = ti.Name });
                            }
                            break;
                        }
                    case DropViewStatement:
                        {
                            var ti = Table(name);
                            if (ti == null || !ti.IsView) { if (s.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the view '{name}', because it does not exist or you do not have permission."); }
                            Exec("DROP VIEW main." + Q(ti.Name));
                            NonQuery("DELETE FROM main.__obj WHERE name = @n", new() { ["@n"] = ti.Name });
                            break;
                        }
                    case DropProcedureStatement: case DropFunctionStatement: case DropTriggerStatement:
                        {
                            string type = s is DropProcedureStatement ? "P" : s is DropFunctionStatement ? "FN" : "TR";
                            string what = s is DropProcedureStatement ? "procedure" : s is DropFunctionStatement ? "function" : "trigger";
                            if (NonQuery("DELETE FROM main.__obj WHERE name = @n AND type = @t", new() { ["@n"] = name, ["@t"] = type }) == 0 && !s.IsIfExists)
                                throw new SqlError(3701, $"Cannot drop the {what} '{name}', because it does not exist or you do not have permission.");
                            break;
                        }
                    default: throw Tr.Unsupported(s);
                }
            }
            Changed();
        }

        void Backup(BackupDatabaseStatement s, Frame f)
        {
            if (s.Devices.Count != 1 || s.Devices[0].DeviceType != DeviceType.Disk && s.Devices[0].DeviceType != DeviceType.None || s.Devices[0].PhysicalDevice == null) throw Tr.Unsupported(s);
            string db = s.DatabaseName.Identifier?.Value ?? Conv.ToStr(Eval(s.DatabaseName.ValueExpression, f, out _));
            string path = Conv.ToStr(Eval(s.Devices[0].PhysicalDevice, f, out _));
            var file = SqlServer.Db.File(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            // Any path containing a backslash is reported as not found, so Windows-style paths
            // that SQL Server would accept always fail here.
            if (path.Contains('\\') || !Directory.Exists(dir))
            {
                var e = new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 3(The system cannot find the path specified.).");
                Out.Error(new ErrInfo { Number = 3201, Message = e.Message, Class = 16 });
                throw new SqlError(3013, "BACKUP DATABASE is terminating abnormally.");
            }
            // An existing file is replaced, unlike SQL Server, whose default appends a new backup
            // set to the media; WITH options are not read.
            if (File.Exists(path)) File.Delete(path);
            using (var c = SqlServer.Db.Open(file))
            {
                // The backup is a plain SQLite copy made by VACUUM INTO, not the SQL Server backup
                // format.
                using var cmd = c.CreateCommand(); cmd.CommandText = "VACUUM INTO @p"; cmd.Parameters.AddWithValue("@p", path); cmd.ExecuteNonQuery();
            }
            long pages = Math.Max(1, new FileInfo(path).Length / 8192);
            Out.Info(4035, $"Processed {pages} pages for database '{db}', file '{db}' on file 1.");
            // The page count is the file size divided by 8 KB, with a minimum of 1, and the
            // elapsed time printed is always the same.
            Out.Info(3014, $"BACKUP DATABASE successfully processed {pages} pages in 0.010 seconds.");
        }
    }
}

/*
 * Runs each parsed T-SQL statement against SQLite. Variables, control flow and transaction
 * counting are interpreted here, while queries and DML are translated and run as SQLite SQL. AFTER
 * triggers, procedures and scalar functions are parsed again from their stored text each time they
 * run, and statement kinds with no case below raise an unsupported error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    class Arg { public string Name; public object Value; public Ty Type; public bool Out, Default; }

    partial class Session
    {
        static int tableVarSeq;

        void Statement(TSqlStatement st, Frame f)
        {
            switch (st)
            {
                case SelectStatement s: Select(s, f); return;
                case InsertStatement s: Insert(s.InsertSpecification, f); return;
                case UpdateStatement s: Update(s.UpdateSpecification, f); return;
                case DeleteStatement s: Delete(s.DeleteSpecification, f); return;
                case TruncateTableStatement s:
                    {
                        var ti = Table(s.TableName.BaseIdentifier.Value);
                        if (ti == null || ti.IsView) throw new SqlError(4701, $"Cannot find the object \"{s.TableName.BaseIdentifier.Value}\" because it does not exist or you do not have permissions.");
                        var sch = ti.Temp ? "temp" : "main";
                        Exec($"DELETE FROM {sch}.{Q(ti.Name)}");
                        if (ti.Identity != null) NonQuery($"DELETE FROM {sch}.sqlite_sequence WHERE name = @n", new() { ["@n"] = ti.Name });
                        return;
                    }
                case DeclareVariableStatement s:
                    foreach (var d in s.Declarations)
                    {
                        var t = Tr.TypeOf(d.DataType);
                        if (t.K == K.Unknown) throw new SqlError(2715, $"Column, parameter, or variable #1: Cannot find data type {Tr.Decl(d.DataType)}.");
                        f.Vars[d.VariableName.Value] = new Var { T = t, V = d.Value == null ? null : Conv.To(Eval(d.Value, f, out _), t) };
                    }
                    return;
                case SetVariableStatement s:
                    {
                        if (!f.Vars.TryGetValue(s.Variable.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{s.Variable.Name}\".");
                        if (s.Expression == null) throw Tr.Unsupported(s);
                        v.V = Assign(v, Eval(s.Expression, f, out _), s.AssignmentKind);
                        return;
                    }
                case IfStatement s:
                    if (EvalBool(s.Predicate, f)) ExecStmt(s.ThenStatement, f);
                    else if (s.ElseStatement != null) ExecStmt(s.ElseStatement, f);
                    return;
                case WhileStatement s:
                    while (EvalBool(s.Predicate, f))
                    {
                        if (Cancelled) throw new SqlError(0, "Operation cancelled by user.");
                        ExecStmt(s.Statement, f);
                        if (f.Returned) return;
                        if (f.Broke) { f.Broke = false; break; }
                        f.Continued = false;
                    }
                    return;
                case BeginEndBlockStatement s: ExecList(s.StatementList.Statements, f); return;
                case BreakStatement: f.Broke = true; return;
                case ContinueStatement: f.Continued = true; return;
                case ReturnStatement s:
                    f.Return = s.Expression == null ? null : Eval(s.Expression, f, out _); f.Returned = true; return;
                case PrintStatement s: Out.Info(0, Conv.ToStr(Eval(s.Expression, f, out _)) ?? ""); return;
                case RaiseErrorStatement s: RaiseError(s, f); return;
                case ThrowStatement s:
                    if (s.ErrorNumber == null) throw f.Caught ?? new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new SqlError((int)Conv.ToLong(Eval(s.ErrorNumber, f, out _)), Conv.ToStr(Eval(s.Message, f, out _)));
                case TryCatchStatement s:
                    try { ExecList(s.TryStatements.Statements, f); }
                    catch (SqlError e) { f.Caught = e; LastError = e.Number; ExecList(s.CatchStatements.Statements, f); }
                    return;
                case ExecuteStatement s: Execute(s.ExecuteSpecification, f); return;
                // Starting the outermost transaction takes SQLite's write lock on the whole
                // database file at once. This blocks other sessions' writes to that database until
                // commit or rollback, unlike SQL Server's locks taken row by row as data is used.
                case BeginTransactionStatement: if (TranCount++ == 0) Exec("BEGIN IMMEDIATE"); return;
                case CommitTransactionStatement:
                    if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (--TranCount == 0) Exec("COMMIT");
                    return;
                case RollbackTransactionStatement:
                    if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    // Any ROLLBACK, even one naming a savepoint, undoes the whole transaction and
                    // zeroes the count. SQL Server rolls back only to the named savepoint.
                    TranCount = 0; Exec("ROLLBACK");
                    if (f.InTrigger) throw new SqlError(3609, "The transaction ended in the trigger. The batch has been aborted.");
                    return;
                // Only SET NOCOUNT takes effect; other SET options, isolation levels and SET
                // commands are accepted and ignored.
                case PredicateSetStatement s:
                    if ((s.Options & SetOptions.NoCount) != 0) NoCount = s.IsOn;
                    return;
                case SetIdentityInsertStatement s:
                    {
                        var ti = Table(s.Table.BaseIdentifier.Value) ?? throw new SqlError(208, $"Invalid object name '{s.Table.BaseIdentifier.Value}'.");
                        if (ti.Identity == null) throw new SqlError(8106, $"Table '{ti.Name}' does not have the identity property. Cannot perform SET operation.");
                        if (s.IsOn) identityInsert.Add(ti.Name); else identityInsert.Remove(ti.Name);
                        return;
                    }
                case SetTransactionIsolationLevelStatement: case SetCommandStatement: return;
                case UseStatement s: Use(s.DatabaseName.Value); return;
                case CreateDatabaseStatement s:
                    {
                        var name = s.DatabaseName.Value;
                        if (SqlServer.Db.File(name) != null) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
                        if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new SqlError(1801, $"Invalid database name '{name}'.");
                        SqlServer.Db.EnsureFile(name);
                        return;
                    }
                case DropDatabaseStatement s:
                    foreach (var d in s.Databases)
                    {
                        var file = SqlServer.Db.File(d.Value);
                        if (file == null) { if (s.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the database '{d.Value}', because it does not exist or you do not have permission."); }
                        // Only this session's current database and master are refused. A database
                        // open in another session can still have its files deleted, while SQL
                        // Server refuses to drop a database any session is using.
                        if (d.Value.Equals(Db, StringComparison.OrdinalIgnoreCase) || d.Value.Equals("master", StringComparison.OrdinalIgnoreCase))
                            throw new SqlError(3702, $"Cannot drop database \"{d.Value}\" because it is currently in use.");
                        foreach (var x in new[] { "", "-wal", "-shm", "-journal" }) File.Delete(file + x);
                    }
                    return;
                // ALTER DATABASE is accepted and has no effect.
                case AlterDatabaseStatement: return;
                case BackupDatabaseStatement s: Backup(s, f); return;
                case DbccStatement s:
                    switch (s.Command)
                    {
                        case DbccCommand.ShrinkDatabase: case DbccCommand.ShrinkFile:
                            if (TranCount > 0) throw new SqlError(50000, "DBCC SHRINK cannot run inside a transaction here.");
                            Exec("VACUUM"); Out.Info(0, "DBCC execution completed. If DBCC printed error messages, contact your system administrator.");
                            return;
                        case DbccCommand.CheckIdent:
                            {
                                var tname = Conv.ToStr(Eval(s.Literals[0].Value, f, out _));
                                var ti = Table(tname.Trim('[', ']').Replace("dbo.", "")) ?? throw new SqlError(2501, $"Cannot find a table or object with the name \"{tname}\".");
                                // Without a new reseed value, CHECKIDENT does nothing here and
                                // prints no identity report, unlike SQL Server.
                                if (s.Literals.Count >= 3)
                                {
                                    var seed = Conv.ToLong(Eval(s.Literals[2].Value, f, out _));
                                    NonQuery("DELETE FROM main.sqlite_sequence WHERE name = @n", new() { ["@n"] = ti.Name });
                                    NonQuery("INSERT INTO main.sqlite_sequence(name, seq) VALUES (@n, @s)", new() { ["@n"] = ti.Name, ["@s"] = seed });
                                }
                                return;
                            }
                    }
                    throw Tr.Unsupported(s);
                case CreateTableStatement s: CreateTable(s.SchemaObjectName.BaseIdentifier.Value, s.Definition); return;
                case DeclareTableVariableStatement s:
                    {
                        // Table variables are SQLite temporary tables, so unlike SQL Server table
                        // variables they are undone by a rollback of the enclosing transaction.
                        var tn = "#" + s.Body.VariableName.Value + "_" + System.Threading.Interlocked.Increment(ref tableVarSeq);
                        CreateTable(tn, s.Body.Definition);
                        f.TableVars[s.Body.VariableName.Value] = tn;
                        return;
                    }
                case AlterTableAddTableElementStatement s: AlterAdd(s); return;
                case AlterTableDropTableElementStatement s: AlterDrop(s); return;
                case AlterTableTriggerModificationStatement s:
                    ToggleTriggers(s.SchemaObjectName.BaseIdentifier.Value, s.All, s.TriggerNames.Select(n => n.Value).ToList(), s.TriggerEnforcement == TriggerEnforcement.Enable, true);
                    return;
                case EnableDisableTriggerStatement s:
                    {
                        if (s.TriggerObject?.TriggerScope != TriggerScope.Normal) throw Tr.Unsupported(s);
                        ToggleTriggers(s.TriggerObject.Name.BaseIdentifier.Value, s.All, s.TriggerNames.Select(n => n.BaseIdentifier.Value).ToList(), s.TriggerEnforcement == TriggerEnforcement.Enable, false);
                        return;
                    }
                case CreateIndexStatement s: CreateIndex(s); return;
                case DropIndexStatement s:
                    foreach (var c in s.DropIndexClauses)
                    {
                        if (c is not DropIndexClause dc) throw Tr.Unsupported(s);
                        var ti = Table(dc.Object.BaseIdentifier.Value);
                        var idx = (ti?.Name ?? dc.Object.BaseIdentifier.Value) + "." + dc.Index.Value;
                        if (ScalarSql("SELECT 1 FROM main.sqlite_master WHERE type = 'index' AND name = @n COLLATE NOCASE", new() { ["@n"] = idx }) == null)
                        { if (s.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the index '{dc.Object.BaseIdentifier.Value}.{dc.Index.Value}', because it does not exist or you do not have permission."); }
                        Exec("DROP INDEX main." + Q(idx));
                    }
                    Changed(); return;
                case ViewStatementBody s: CreateView(s, st is AlterViewStatement || st is CreateOrAlterViewStatement); return;
                case ProcedureStatementBody s:
                    if (s.ProcedureReference.Number != null) throw Tr.Unsupported(s);
                    Store(s.ProcedureReference.Name.BaseIdentifier.Value, "P", null, null, Tr.Text(st), st is AlterProcedureStatement, st is CreateOrAlterProcedureStatement);
                    return;
                case FunctionStatementBody s:
                    {
                        if (s.ReturnType is not ScalarFunctionReturnType rt) throw new SqlError(50000, "Only scalar functions are supported by this SQL Server stand-in.");
                        var ty = Tr.TypeOf(rt.DataType);
                        Store(s.Name.BaseIdentifier.Value, "FN", null, ty.ToString() == "" ? Tr.Decl(rt.DataType) : ty.ToString(), Tr.Text(st), st is AlterFunctionStatement, st is CreateOrAlterFunctionStatement);
                        return;
                    }
                case TriggerStatementBody s:
                    {
                        if (s.TriggerType == TriggerType.InsteadOf) throw new SqlError(50000, "INSTEAD OF triggers are not supported by this SQL Server stand-in.");
                        if (s.TriggerObject.TriggerScope != TriggerScope.Normal) throw Tr.Unsupported(s);
                        var ti = Table(s.TriggerObject.Name.BaseIdentifier.Value);
                        if (ti == null || ti.IsView || ti.Temp) throw new SqlError(8197, $"The object '{s.TriggerObject.Name.BaseIdentifier.Value}' does not exist or is invalid for this operation.");
                        var ev = string.Concat(s.TriggerActions.Select(a => a.TriggerActionType switch
                        {
                            TriggerActionType.Insert => "I", TriggerActionType.Update => "U", TriggerActionType.Delete => "D", _ => throw Tr.Unsupported(s)
                        }));
                        Store(s.Name.BaseIdentifier.Value, "TR", ti.Name, ev, Tr.Text(st), st is AlterTriggerStatement, st is CreateOrAlterTriggerStatement);
                        return;
                    }
                case DropObjectsStatement s: Drop(s); return;
            }
            throw Tr.Unsupported(st);
        }

        static object Assign(Var v, object val, AssignmentKind k)
        {
            // Compound assignments other than +=, -=, *= and /= (such as %= or &=) fail here,
            // though SQL Server supports them. The arithmetic runs in double, so large bigint or
            // decimal values can lose precision.
            if (k != AssignmentKind.Equals)
            {
                if (v.T.K == K.Str && k == AssignmentKind.AddEquals) val = v.V == null || val == null ? null : Conv.ToStr(v.V) + Conv.ToStr(val);
                else
                {
                    if (v.V == null || val == null) return null;
                    double a = Conv.ToDouble(v.V), b = Conv.ToDouble(val);
                    val = k switch
                    {
                        AssignmentKind.AddEquals => a + b, AssignmentKind.SubtractEquals => a - b, AssignmentKind.MultiplyEquals => a * b,
                        AssignmentKind.DivideEquals => b == 0 ? throw new SqlError(8134, "Divide by zero error encountered.") : v.T.IsExact ? Math.Truncate(a / b) : a / b,
                        _ => throw new SqlError(50000, "Compound assignment is not supported here.")
                    };
                }
            }
            return Conv.To(val, v.T);
        }

        void RaiseError(RaiseErrorStatement s, Frame f)
        {
            var first = Eval(s.FirstParameter, f, out var ft);
            // A numeric first argument is not looked up as a message id. The text becomes "Error
            // N" and the number sent is always 50000.
            string msg = ft.K == K.Str ? Conv.ToStr(first) : $"Error {first}";
            int sev = (int)Conv.ToLong(Eval(s.SecondParameter, f, out _));
            var args = s.OptionalParameters.Select(p => Eval(p, f, out _)).ToList(); int ai = 0;
            // Each format specifier is replaced by the plain string form of the next argument;
            // width, precision and flags are ignored.
            msg = Regex.Replace(msg, @"%[-+ 0#]*\d*(?:\.\d+)?[hl]?[dDisSuUxXo]", m => ai < args.Count ? Conv.ToStr(args[ai++]) ?? "(null)" : m.Value);
            // Severity 11 or more throws, so outside TRY it ends the batch, whereas SQL Server
            // RAISERROR lets the batch go on. Severity is capped at 18, and WITH options are
            // ignored.
            if (sev >= 11) throw new SqlError(50000, msg, (byte)Math.Min(sev, 18));
            Out.Info(50000, msg);
        }

        // ---------------- SELECT ----------------

        void Select(SelectStatement s, Frame f)
        {
            if (s.QueryExpression is QuerySpecification spec && spec.SelectElements.Any(e => e is SelectSetVariable))
            {
                if (!spec.SelectElements.All(e => e is SelectSetVariable))
                    throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                var sets = spec.SelectElements.Cast<SelectSetVariable>().ToList();
                var copy = new QuerySpecification
                {
                    FromClause = spec.FromClause, WhereClause = spec.WhereClause, GroupByClause = spec.GroupByClause, HavingClause = spec.HavingClause,
                    OrderByClause = spec.OrderByClause, TopRowFilter = spec.TopRowFilter, UniqueRowFilter = spec.UniqueRowFilter
                };
                foreach (var sv in sets) copy.SelectElements.Add(new SelectScalarExpression { Expression = sv.Expression });
                var trv = new Tr(this, f); var with = trv.With(s.WithCtesAndXmlNamespaces); var qv = trv.Query(copy, null, true);
                var rows = Rows(with + qv.Sql, trv.Args);
                foreach (var r in rows)
                    for (int i = 0; i < sets.Count; i++)
                    {
                        if (!f.Vars.TryGetValue(sets[i].Variable.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{sets[i].Variable.Name}\".");
                        v.V = Assign(v, r[i], sets[i].AssignmentKind);
                    }
                RowCount = rows.Count;
                return;
            }
            var tr = new Tr(this, f); var cteSql = tr.With(s.WithCtesAndXmlNamespaces); var q = tr.Query(s.QueryExpression, null);
            if (s.Into != null)
            {
                var name = s.Into.BaseIdentifier.Value;
                if (Table(name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
                if (q.Cols.Any(c => c.Name == "")) throw new SqlError(1038, "An object or column name is missing or empty.");
                bool temp = name.StartsWith("#");
                var colsSql = q.Cols.Select(c => Q(c.Name) + " " + (c.Type.K == K.Unknown ? "" : c.Type.ToString()) + (c.Type.K == K.Str ? " COLLATE TRCI" : ""));
                Exec($"CREATE {(temp ? "TEMP " : "")}TABLE {Q(name)} ({string.Join(", ", colsSql)})");
                Changed();
                var tr2 = new Tr(this, f); var with2 = tr2.With(s.WithCtesAndXmlNamespaces); var q2 = tr2.Query(s.QueryExpression, null, true);
                long n = NonQuery($"INSERT INTO {(temp ? "temp" : "main")}.{Q(name)} {with2}SELECT * FROM ({q2.Sql})", tr2.Args);
                RowCount = n; DoneStmt(f, 0xC3, n);
                return;
            }
            var data = Rows(cteSql + q.Sql, tr.Args);
            RowCount = data.Count;
            Send(q.Cols, data, f);
        }

        // ---------------- INSERT / UPDATE / DELETE ----------------

        TableInfo Target(TableReference t, Frame f, out string alias)
        {
            alias = null;
            if (t is VariableTableReference vt)
                return Table(f.TableVars.TryGetValue(vt.Variable.Name, out var tv) ? tv : throw new SqlError(1087, $"Must declare the table variable \"{vt.Variable.Name}\"."));
            if (t is not NamedTableReference nt) throw Tr.Unsupported(t);
            alias = nt.Alias?.Value;
            var name = nt.SchemaObject.BaseIdentifier.Value;
            var ti = Table(name) ?? throw new SqlError(208, $"Invalid object name '{string.Join(".", nt.SchemaObject.Identifiers.Select(i => i.Value))}'.");
            if (ti.IsView) throw new SqlError(50000, $"Updating the view '{ti.Name}' is not supported by this SQL Server stand-in.");
            return ti;
        }

        void Insert(InsertSpecification sp, Frame f)
        {
            // OUTPUT clauses and INSERT TOP are not supported here.
            if (sp.OutputClause != null || sp.OutputIntoClause != null || sp.TopRowFilter != null) throw Tr.Unsupported(sp);
            var ti = Target(sp.Target, f, out _);
            var tr = new Tr(this, f);
            var cols = new List<ColInfo>();
            foreach (var c in sp.Columns)
            {
                var cn = c.MultiPartIdentifier.Identifiers.Last().Value;
                cols.Add(ti.Cols.FirstOrDefault(x => x.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(207, $"Invalid column name '{cn}'."));
            }
            bool idIns = identityInsert.Contains(ti.Name);
            if (sp.Columns.Count == 0)
            {
                if (idIns) throw new SqlError(8101, $"An explicit value for the identity column in table '{ti.Name}' can only be specified when a column list is used and IDENTITY_INSERT is ON.");
                cols = ti.Cols.Where(c => !c.Identity).ToList();
            }
            else if (!idIns && cols.Any(c => c.Identity))
                throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{ti.Name}' when IDENTITY_INSERT is set to OFF.");
            var defs = ti.Cols.Where(c => !cols.Contains(c) && !c.Identity && c.Default != null).ToList();
            var defSql = defs.Select(c => tr.Coerce(tr.Scalar(ParseExpr(c.Default), null), c.Type).Sql).ToList();
            string tn = (ti.Temp ? "temp." : "main.") + Q(ti.Name);
            string colList = string.Join(", ", cols.Concat(defs).Select(c => Q(c.Name)));
            string sql;
            switch (sp.InsertSource)
            {
                case ValuesInsertSource v when v.IsDefaultValues:
                    sql = defs.Count == 0 ? $"INSERT INTO {tn} DEFAULT VALUES" : $"INSERT INTO {tn} ({string.Join(", ", defs.Select(c => Q(c.Name)))}) VALUES ({string.Join(", ", defSql)})";
                    break;
                case ValuesInsertSource v:
                    {
                        var rows = new List<string>();
                        foreach (var rv in v.RowValues)
                        {
                            if (rv.ColumnValues.Count != cols.Count)
                                throw rv.ColumnValues.Count > cols.Count
                                    ? new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.")
                                    : new SqlError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                            var vals = rv.ColumnValues.Select((x, i) => x is DefaultLiteral
                                ? (cols[i].Default != null ? tr.Coerce(tr.Scalar(ParseExpr(cols[i].Default), null), cols[i].Type).Sql : "NULL")
                                : tr.Coerce(tr.Scalar(x, null), cols[i].Type).Sql);
                            rows.Add("(" + string.Join(", ", vals.Concat(defSql)) + ")");
                        }
                        sql = $"INSERT INTO {tn} ({colList}) VALUES {string.Join(", ", rows)}";
                        break;
                    }
                case SelectInsertSource s:
                    {
                        var q = tr.Query(s.Select, null, true);
                        if (q.Cols.Count != cols.Count) throw new SqlError(120, "The select list for the INSERT statement contains fewer items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                        var items = cols.Select((c, i) => tr.Coerce(new E(Q("__s") + "." + Q("c" + i), q.Cols[i].Type), c.Type).Sql).Concat(defSql);
                        sql = $"INSERT INTO {tn} ({colList}) SELECT {string.Join(", ", items)} FROM ({q.Sql}) AS \"__s\"";
                        break;
                    }
                case ExecuteInsertSource e:
                    {
                        var captured = Capture(() => Execute(e.Execute, new Frame { InProc = true, Depth = f.Depth }));
                        if (captured.Count == 0) { DoneStmt(f, 0xC3, 0); RowCount = 0; return; }
                        var rows = new List<string>();
                        foreach (var r in captured)
                        {
                            if (r.Length != cols.Count) throw new SqlError(213, "Column name or number of supplied values does not match table definition.");
                            rows.Add("(" + string.Join(", ", r.Select((x, i) => tr.Coerce(new E(tr.Bind(x), Conv.TypeOf(x)), cols[i].Type).Sql).Concat(defSql)) + ")");
                        }
                        sql = $"INSERT INTO {tn} ({colList}) VALUES {string.Join(", ", rows)}";
                        break;
                    }
                default: throw Tr.Unsupported(sp.InsertSource);
            }
            long n = Dml(ti, 'I', sql, tr.Args, null, f, null);
            RowCount = n; DoneStmt(f, 0xC3, n);
        }

        List<object[]> capture;
        List<object[]> Capture(Action a)
        {
            var saved = capture; var list = capture = new List<object[]>();
            var savedOut = Out; Out = new TdsWriter();
            try { a(); } finally { capture = saved; Out = savedOut; }
            return list;
        }

        // FROM clause of an UPDATE / DELETE: the target's alias in it, and the rowid query of the rows hit.
        (QS qs, Src target, string from) DmlScope(Tr tr, TableInfo ti, string targetName, FromClause fromClause)
        {
            var qs = new QS();
            if (fromClause == null)
            {
                var src = new Src { Alias = ti.Name, Sql = (ti.Temp ? "temp." : "main.") + Q(ti.Name), Cols = ti.Cols.Select(c => new Col(c.Name, c.Type)).ToList() };
                qs.Srcs.Add(src);
                return (qs, src, src.Sql + " AS " + Q(src.Alias));
            }
            var from = string.Join(", ", fromClause.TableReferences.Select(t => tr.TableRef(t, qs)));
            var full = (ti.Temp ? "temp." : "main.") + Q(ti.Name);
            var target = qs.Srcs.FirstOrDefault(s => s.Alias.Equals(targetName, StringComparison.OrdinalIgnoreCase) && s.Sql == full)
                ?? qs.Srcs.FirstOrDefault(s => s.Sql.Equals(full, StringComparison.OrdinalIgnoreCase));
            if (target == null)
            {
                var src = new Src { Alias = ti.Name, Sql = full, Cols = ti.Cols.Select(c => new Col(c.Name, c.Type)).ToList() };
                qs.Srcs.Add(src); from = from + ", " + full + " AS " + Q(ti.Name); target = src;
            }
            return (qs, target, from);
        }

        TableInfo TargetByName(TableReference t, FromClause from, Frame f, out string name)
        {
            name = null;
            if (t is VariableTableReference) return Target(t, f, out _);
            if (t is not NamedTableReference nt) throw Tr.Unsupported(t);
            name = nt.SchemaObject.BaseIdentifier.Value;
            if (from != null && nt.SchemaObject.SchemaIdentifier == null)
            {
                var n = name;
                foreach (var tr in AllNamed(from))
                    if (tr.Alias != null && tr.Alias.Value.Equals(n, StringComparison.OrdinalIgnoreCase))
                    {
                        var ti2 = Table(tr.SchemaObject.BaseIdentifier.Value) ?? throw new SqlError(208, $"Invalid object name '{tr.SchemaObject.BaseIdentifier.Value}'.");
                        if (ti2.IsView) throw new SqlError(50000, $"Updating the view '{ti2.Name}' is not supported by this SQL Server stand-in.");
                        return ti2;
                    }
            }
            return Target(t, f, out _);
        }

        static IEnumerable<NamedTableReference> AllNamed(FromClause f)
        {
            IEnumerable<NamedTableReference> Walk(TableReference t) => t switch
            {
                NamedTableReference n => new[] { n },
                JoinTableReference j => Walk(j.FirstTableReference).Concat(Walk(j.SecondTableReference)),
                JoinParenthesisTableReference p => Walk(p.Join),
                _ => Enumerable.Empty<NamedTableReference>()
            };
            return f.TableReferences.SelectMany(Walk);
        }

        void Update(UpdateSpecification sp, Frame f)
        {
            if (sp.OutputClause != null || sp.OutputIntoClause != null) throw Tr.Unsupported(sp);
            var ti = TargetByName(sp.Target, sp.FromClause, f, out var tname);
            var tr = new Tr(this, f);
            var (qs, target, from) = DmlScope(tr, ti, tname, sp.FromClause);
            string where = sp.WhereClause == null ? null : sp.WhereClause.SearchCondition == null ? throw Tr.Unsupported(sp.WhereClause) : tr.Bool(sp.WhereClause.SearchCondition, qs);
            string tn = (ti.Temp ? "temp." : "main.") + Q(ti.Name);
            string rid = $"SELECT {Q(target.Alias)}.rowid AS r FROM {from}{(where == null ? "" : " WHERE " + where)}";
            if (sp.TopRowFilter != null) rid += " LIMIT " + tr.Scalar(sp.TopRowFilter.Expression, null).Sql;
            bool simple = sp.FromClause == null && sp.TopRowFilter == null;
            var sets = new List<string>(); var upd = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var sc in sp.SetClauses)
            {
                // SET @variable forms and compound assignments other than +=, -= and *= are
                // rejected in UPDATE.
                if (sc is not AssignmentSetClause a || a.Column == null || a.Variable != null) throw Tr.Unsupported(sc);
                var cn = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
                var col = ti.Cols.FirstOrDefault(c => c.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(207, $"Invalid column name '{cn}'.");
                if (col.Identity) throw new SqlError(8102, $"Cannot update identity column '{col.Name}'.");
                E v;
                if (a.NewValue is DefaultLiteral) v = col.Default != null ? tr.Scalar(ParseExpr(col.Default), null) : new E("NULL", Ty.Unknown, null, true);
                else v = tr.Scalar(a.NewValue, qs);
                if (a.AssignmentKind != AssignmentKind.Equals)
                {
                    var cur = new E(Q(target.Alias) + "." + Q(col.Name), col.Type);
                    string op = a.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", _ => throw Tr.Unsupported(sc) };
                    v = new E(col.Type.K == K.Str && op == "+" ? $"({cur.Sql} || {v.Sql})" : $"({cur.Sql} {op} {v.Sql})", col.Type);
                }
                v = tr.Coerce(v, col.Type);
                sets.Add(Q(col.Name) + " = " + (simple ? v.Sql : $"(SELECT {v.Sql} FROM {from} WHERE {Q(target.Alias)}.rowid = \"__u\".rowid{(where == null ? "" : " AND " + where)})"));
                upd.Add(col.Name);
            }
            string sql = simple
                ? $"UPDATE {tn} AS {Q(target.Alias)} SET {string.Join(", ", sets)}{(where == null ? "" : " WHERE " + where)}"
                : $"UPDATE {tn} AS \"__u\" SET {string.Join(", ", sets)} WHERE rowid IN ({rid})";
            long n = Dml(ti, 'U', sql, tr.Args, rid, f, upd);
            RowCount = n; DoneStmt(f, 0xC5, n);
        }

        void Delete(DeleteSpecification sp, Frame f)
        {
            if (sp.OutputClause != null || sp.OutputIntoClause != null) throw Tr.Unsupported(sp);
            var ti = TargetByName(sp.Target, sp.FromClause, f, out var tname);
            var tr = new Tr(this, f);
            var (qs, target, from) = DmlScope(tr, ti, tname, sp.FromClause);
            string where = sp.WhereClause == null ? null : sp.WhereClause.SearchCondition == null ? throw Tr.Unsupported(sp.WhereClause) : tr.Bool(sp.WhereClause.SearchCondition, qs);
            string tn = (ti.Temp ? "temp." : "main.") + Q(ti.Name);
            string rid = $"SELECT {Q(target.Alias)}.rowid AS r FROM {from}{(where == null ? "" : " WHERE " + where)}";
            if (sp.TopRowFilter != null) rid += " LIMIT " + tr.Scalar(sp.TopRowFilter.Expression, null).Sql;
            string sql = sp.FromClause == null && sp.TopRowFilter == null
                ? $"DELETE FROM {tn} AS {Q(target.Alias)}{(where == null ? "" : " WHERE " + where)}"
                : $"DELETE FROM {tn} WHERE rowid IN ({rid})";
            long n = Dml(ti, 'D', sql, tr.Args, rid, f, null);
            RowCount = n; DoneStmt(f, 0xC4, n);
        }

        // Runs one INSERT/UPDATE/DELETE and then the table's enabled AFTER triggers with inserted/deleted.
        long Dml(TableInfo t, char ev, string sql, Dictionary<string, object> args, string ridSql, Frame f, HashSet<string> upd)
        {
            // A trigger already running anywhere in the current trigger chain is skipped. This
            // blocks the indirect recursion that SQL Server allows up to nesting level 32.
            var trigs = t.Temp ? new List<object[]>() : Rows("SELECT name, def FROM main.__obj WHERE type = 'TR' AND parent = @t AND enabled = 1 AND info LIKE @e ORDER BY rowid",
                new() { ["@t"] = t.Name, ["@e"] = "%" + ev + "%" }).Where(r => !runningTriggers.Contains((string)r[0])).ToList();
            if (trigs.Count == 0)
            {
                long n0 = NonQuery(sql, args);
                if (ev == 'I') SetIdentity(t, n0, f);
                return n0;
            }
            int d = ++trigDepth;
            if (d > 32) { trigDepth--; throw new SqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32)."); }
            string tn = "main." + Q(t.Name), rid = "__rid" + d, ins = "__ins" + d, del = "__del" + d, sp = "tsp" + d;
            bool own = TranCount == 0 && d == 1;
            Exec(own ? "BEGIN IMMEDIATE" : "SAVEPOINT " + sp);
            try
            {
                long max = 0;
                if (ev == 'I') { max = Conv.ToLong(ScalarSql($"SELECT ifnull(max(rowid), 0) FROM {tn}") ?? 0L); Exec($"CREATE TEMP TABLE {del} AS SELECT * FROM {tn} WHERE 0"); }
                else
                {
                    NonQuery($"CREATE TEMP TABLE {rid} AS {ridSql}", args);
                    Exec($"CREATE TEMP TABLE {del} AS SELECT * FROM {tn} WHERE rowid IN (SELECT r FROM temp.{rid})");
                }
                long n = NonQuery(sql, args);
                if (ev == 'I') SetIdentity(t, n, f);
                string insWhere = ev == 'I' ? $"rowid > {max}" : ev == 'U' ? $"rowid IN (SELECT r FROM temp.{rid})" : "0";
                Exec($"CREATE TEMP TABLE {ins} AS SELECT * FROM {tn} WHERE {insWhere}");
                var cols = t.Cols.Select(c => new Col(c.Name, c.Type)).ToList();
                foreach (var tg in trigs)
                {
                    var body = (TriggerStatementBody)Parse((string)tg[1]).Batches[0].Statements[0];
                    var tf = new Frame { InProc = true, InTrigger = true, Proc = (string)tg[0], Depth = f.Depth + 1, UpdatedCols = ev == 'U' ? upd : null };
                    tf.Pseudo["inserted"] = new Src { Sql = "temp." + ins, Cols = cols };
                    tf.Pseudo["deleted"] = new Src { Sql = "temp." + del, Cols = cols };
                    var savedCount = RowCount; var savedNoCount = NoCount; RowCount = n;
                    runningTriggers.Add((string)tg[0]);
                    try { ExecList(body.StatementList.Statements, tf); }
                    finally { runningTriggers.Remove((string)tg[0]); NoCount = savedNoCount; }
                    RowCount = savedCount;
                }
                Exec(own ? "COMMIT" : "RELEASE " + sp);
                return n;
            }
            catch
            {
                if (own) TryExec("ROLLBACK"); else { TryExec("ROLLBACK TO " + sp); TryExec("RELEASE " + sp); }
                throw;
            }
            finally
            {
                foreach (var x in new[] { rid, ins, del }) TryExec("DROP TABLE IF EXISTS temp." + x);
                trigDepth--;
            }
        }

        void SetIdentity(TableInfo t, long n, Frame f)
        {
            if (n <= 0 || t.Identity == null) return;
            var id = ScalarSql("SELECT last_insert_rowid()");
            f.ScopeIdentity = id; Identity = id;
        }

        // ---------------- EXEC ----------------

        void Execute(ExecuteSpecification spec, Frame f)
        {
            if (spec.LinkedServer != null || spec.ExecuteContext != null) throw Tr.Unsupported(spec);
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList sl:
                    {
                        var text = string.Concat(sl.Strings.Select(x => Conv.ToStr(Eval(x, f, out _))));
                        var df = new Frame { InProc = f.InProc, Depth = f.Depth + 1 };
                        try { RunText(text, df); } finally { DropTableVars(df); }
                        return;
                    }
                case ExecutableProcedureReference pr:
                    {
                        string name;
                        if (pr.ProcedureReference.ProcedureReference != null) name = pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
                        else name = Conv.ToStr(Eval(pr.ProcedureReference.ProcedureVariable, f, out _));
                        var args = new List<Arg>();
                        foreach (var p in pr.Parameters)
                        {
                            var a = new Arg { Name = p.Variable?.Name, Out = p.IsOutput };
                            if (p.ParameterValue is DefaultLiteral) a.Default = true;
                            else if (p.ParameterValue is ColumnReferenceExpression cr && cr.MultiPartIdentifier?.Identifiers.Count == 1)
                            { a.Value = cr.MultiPartIdentifier.Identifiers[0].Value; a.Type = Ty.Str; }
                            else a.Value = Eval(p.ParameterValue, f, out a.Type);
                            args.Add(a);
                        }
                        int ret;
                        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                        {
                            if (args.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                            var df = new Frame { InProc = true, Depth = f.Depth + 1 };
                            var decls = ParseDecls(args.Count > 1 ? Conv.ToStr(args[1].Value) : "");
                            foreach (var (dn, dt) in decls) df.Vars[dn] = new Var { T = dt };
                            for (int i = 2; i < args.Count; i++)
                            {
                                var dn = args[i].Name ?? (i - 2 < decls.Count ? decls[i - 2].Item1 : throw new SqlError(8144, "Procedure or function sp_executesql has too many arguments specified."));
                                if (!df.Vars.TryGetValue(dn, out var dv)) throw new SqlError(8145, $"{dn} is not a parameter for procedure sp_executesql.");
                                dv.V = Conv.To(args[i].Value, dv.T);
                            }
                            try { RunText(Conv.ToStr(args[0].Value), df); } finally { DropTableVars(df); }
                            for (int i = 2; i < args.Count; i++)
                                if (args[i].Out && pr.Parameters[i].ParameterValue is VariableReference ov && f.Vars.TryGetValue(ov.Name, out var ovar))
                                    ovar.V = Conv.To(df.Vars[args[i].Name ?? decls[i - 2].Item1].V, ovar.T);
                            ret = 0;
                        }
                        else
                        {
                            ret = CallProc(name, args, f, out var outs);
                            for (int i = 0; i < args.Count; i++)
                                if (args[i].Out && pr.Parameters[i].ParameterValue is VariableReference ov && f.Vars.TryGetValue(ov.Name, out var ovar) && outs.TryGetValue(args[i].Name ?? "#" + i, out var val))
                                    ovar.V = Conv.To(val, ovar.T);
                        }
                        if (spec.Variable != null)
                        {
                            if (!f.Vars.TryGetValue(spec.Variable.Name, out var rv)) throw new SqlError(137, $"Must declare the scalar variable \"{spec.Variable.Name}\".");
                            rv.V = Conv.To((long)ret, rv.T);
                        }
                        if (!f.InProc && !InRpc) { Out.ReturnStatus(ret); Out.DoneMore(0xFE, 0, 0xE0, 0); }
                        return;
                    }
            }
            throw Tr.Unsupported(spec);
        }

        static List<(string, Ty)> ParseDecls(string decl)
        {
            var list = new List<(string, Ty)>();
            if (string.IsNullOrWhiteSpace(decl)) return list;
            var script = Parse("DECLARE " + Regex.Replace(decl, @"\b(OUTPUT|OUT)\b", "", RegexOptions.IgnoreCase));
            foreach (var d in ((DeclareVariableStatement)script.Batches[0].Statements[0]).Declarations) list.Add((d.VariableName.Value, Tr.TypeOf(d.DataType)));
            return list;
        }

        public int CallProc(string name, List<Arg> args, Frame caller, out Dictionary<string, object> outs)
        {
            var def = (string)ScalarSql("SELECT def FROM main.__obj WHERE type = 'P' AND name = @n", new() { ["@n"] = name })
                ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            if (caller.Depth >= 32) throw new SqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            var body = (ProcedureStatementBody)Parse(def).Batches[0].Statements[0];
            string pname = body.ProcedureReference.Name.BaseIdentifier.Value;
            var pf = new Frame { InProc = true, Proc = pname, Depth = caller.Depth + 1 };
            var given = new Dictionary<string, Arg>(StringComparer.OrdinalIgnoreCase);
            int pos = 0; bool named = false;
            foreach (var a in args)
            {
                if (string.IsNullOrEmpty(a.Name))
                {
                    if (named) throw new SqlError(119, "Must pass parameter number 2 and subsequent parameters as '@name = value'. After the form '@name = value' has been used, all subsequent parameters must be passed in the form '@name = value'.");
                    if (pos >= body.Parameters.Count) throw new SqlError(8144, $"Procedure or function {pname} has too many arguments specified.");
                    given[body.Parameters[pos++].VariableName.Value] = a;
                }
                else
                {
                    named = true;
                    var n = a.Name.StartsWith("@") ? a.Name : "@" + a.Name;
                    if (!body.Parameters.Any(p => p.VariableName.Value.Equals(n, StringComparison.OrdinalIgnoreCase)))
                        throw new SqlError(8145, $"{n} is not a parameter for procedure {pname}.");
                    given[n] = a;
                }
            }
            // An OUTPUT parameter with no default that is not passed is set to NULL here. SQL
            // Server reports error 201 for it, as for any other missing parameter.
            foreach (var p in body.Parameters)
            {
                var t = Tr.TypeOf(p.DataType);
                object v;
                if (given.TryGetValue(p.VariableName.Value, out var a) && !a.Default)
                {
                    try { v = Conv.To(a.Value, t); }
                    catch (SqlError) { throw new SqlError(8114, $"Error converting data type {(a.Type.K == K.Unknown ? "nvarchar" : a.Type.ToString())} to {Tr.Decl(p.DataType)}."); }
                }
                else if (p.Value != null) v = Conv.To(Eval(p.Value, pf, out _), t);
                else if (a == null && p.Modifier != ParameterModifier.Output || a != null && a.Default && p.Value == null)
                    throw new SqlError(201, $"Procedure or function '{pname}' expects parameter '{p.VariableName.Value}', which was not supplied.");
                else v = null;
                pf.Vars[p.VariableName.Value] = new Var { T = t, V = v };
            }
            bool savedNoCount = NoCount;
            try { ExecList(body.StatementList?.Statements ?? new List<TSqlStatement>(), pf); }
            finally { NoCount = savedNoCount; DropTableVars(pf); }
            outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Count; i++)
            {
                if (!args[i].Out) continue;
                var pn = string.IsNullOrEmpty(args[i].Name) ? body.Parameters[i].VariableName.Value : (args[i].Name.StartsWith("@") ? args[i].Name : "@" + args[i].Name);
                outs[string.IsNullOrEmpty(args[i].Name) ? "#" + i : args[i].Name] = pf.Vars[pn].V;
            }
            return pf.Return == null ? 0 : (int)Conv.ToLong(pf.Return);
        }

        object CallUdf(string name, object[] args)
        {
            var (ret, def) = udfs[name];
            var body = (FunctionStatementBody)Parse(def).Batches[0].Statements[0];
            // Too many arguments also give error 313 here, while SQL Server reports 8144 for that
            // case.
            if (args.Length != body.Parameters.Count)
                throw new SqlError(313, $"An insufficient number of arguments were supplied for the procedure or function dbo.{name}.");
            var ff = new Frame { InProc = true, Proc = name, Depth = 1 };
            for (int i = 0; i < args.Length; i++)
            {
                var p = body.Parameters[i]; var t = Tr.TypeOf(p.DataType);
                ff.Vars[p.VariableName.Value] = new Var { T = t, V = Conv.To(args[i] is DBNull ? null : args[i], t) };
            }
            var savedOut = Out; Out = new TdsWriter();
            try { ExecList(body.StatementList.Statements, ff); }
            finally { Out = savedOut; DropTableVars(ff); }
            return Conv.To(ff.Return, ret);
        }
    }
}

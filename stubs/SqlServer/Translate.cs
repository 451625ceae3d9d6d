/*
 * Translates parsed T-SQL queries, scalar expressions and search conditions into SQLite text. It
 * tracks each expression's SQL Server type so that coercions, collation and result types can be
 * chosen. Query and Spec build SELECTs, while TableRef and NamedSource register each FROM source
 * in a QS scope. The scope's Outer link lets Resolve bind correlated columns, and Scalar and Bool
 * recurse through nested expressions. Variables, globals and session values are bound as @p
 * parameters collected in Args rather than written into the text. With must run before Query for
 * CTE names to resolve, and constructs that have no mapping raise errors instead of running as SQL
 * Server would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    // An expression in SQLite text with its SQL Server type; Str holds the value of a string literal.
    record E(string Sql, Ty T, string Str = null, bool Null = false);
    record Q(string Sql, List<Col> Cols);
    class Src { public string Alias, Sql; public List<Col> Cols; }
    class QS { public List<Src> Srcs = new(); public QS Outer; public List<(string Name, string Sql, Ty T)> Aliases; }

    // Translates one statement's T-SQL expressions and queries into SQLite, binding variables as parameters.
    class Tr
    {
        readonly Session S; readonly Frame F;
        public readonly Dictionary<string, object> Args = new();
        int n;
        public Tr(Session s, Frame f) { S = s; F = f; }

        readonly Dictionary<string, Src> ctes = new(StringComparer.OrdinalIgnoreCase);

        // WITH name (cols) AS (query), ... : non-recursive common table expressions, as a prefix for the statement.
        public string With(WithCtesAndXmlNamespaces w)
        {
            if (w == null) return "";
            // SQL Server accepts WITH XMLNAMESPACES, but this stub rejects any WITH clause that
            // carries one.
            if (w.XmlNamespaces != null) throw Unsupported(w);
            var parts = new List<string>();
            foreach (var c in w.CommonTableExpressions)
            {
                var q = Query(c.QueryExpression, null, true);
                var names = c.Columns.Count > 0 ? c.Columns.Select(x => x.Value).ToList() : q.Cols.Select(x => x.Name).ToList();
                if (names.Count != q.Cols.Count || names.Any(n => n == "")) throw new SqlError(8155, $"No column name was specified for a column of '{c.ExpressionName.Value}'.");
                parts.Add(Q(c.ExpressionName.Value) + "(" + string.Join(", ", names.Select(Q)) + ") AS (" + q.Sql + ")");
                ctes[c.ExpressionName.Value] = new Src { Sql = Q(c.ExpressionName.Value), Cols = q.Cols.Select((x, i) => new Col(names[i], x.Type)).ToList() };
            }
            return "WITH " + string.Join(", ", parts) + " ";
        }

        public string Bind(object v) { var name = "@p" + n++; Args[name] = v ?? DBNull.Value; return name; }
        static string Q(string id) => Db.Q(id);
        public static SqlError Unsupported(TSqlFragment f) => new SqlError(50000, $"'{Text(f)}' is not supported by this SQL Server stand-in.");
        public static string Text(TSqlFragment f)
        {
            if (f?.ScriptTokenStream == null || f.FirstTokenIndex < 0) return f?.GetType().Name;
            return string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));
        }

        // ---------------- queries ----------------

        public Q Query(QueryExpression q, QS outer, bool forceAlias = false)
        {
            switch (q)
            {
                case QuerySpecification spec: return Spec(spec, outer, forceAlias);
                case QueryParenthesisExpression p:
                    {
                        var inner = Query(p.QueryExpression, outer, forceAlias);
                        return new Q(OrderLimit("SELECT * FROM (" + inner.Sql + ")", p, inner.Cols, null), inner.Cols);
                    }
                case BinaryQueryExpression b:
                    {
                        var l = Query(b.FirstQueryExpression, outer, forceAlias); var r = Query(b.SecondQueryExpression, outer, forceAlias);
                        if (l.Cols.Count != r.Cols.Count)
                            throw new SqlError(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
                        string op = b.BinaryQueryExpressionType switch
                        {
                            BinaryQueryExpressionType.Union => b.All ? "UNION ALL" : "UNION",
                            BinaryQueryExpressionType.Except => "EXCEPT", _ => "INTERSECT"
                        };
                        var cols = l.Cols.Select((c, i) => new Col(c.Name, Ty.Max(c.Type, r.Cols[i].Type))).ToList();
                        return new Q(OrderLimit(Member(l.Sql) + " " + op + " " + Member(r.Sql), b, cols, null), cols);
                    }
            }
            throw Unsupported(q);
        }

        static string Member(string sql) => sql.Contains(" ORDER BY ") || sql.Contains(" LIMIT ") ? "SELECT * FROM (" + sql + ")" : sql;

        // ORDER BY / OFFSET for a compound or parenthesised query: by output column position.
        string OrderLimit(string sql, QueryExpression q, List<Col> cols, QS qs)
        {
            if (q.OrderByClause != null)
            {
                var items = new List<string>();
                foreach (var o in q.OrderByClause.OrderByElements)
                {
                    int idx = -1;
                    if (o.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null)
                        idx = cols.FindIndex(c => string.Equals(c.Name, cr.MultiPartIdentifier.Identifiers.Last().Value, StringComparison.OrdinalIgnoreCase));
                    else if (o.Expression is IntegerLiteral il) idx = int.Parse(il.Value) - 1;
                    if (idx < 0) throw new SqlError(104, "ORDER BY items must appear in the select list if the statement contains a UNION, INTERSECT or EXCEPT operator.");
                    items.Add((idx + 1) + (cols[idx].Type.K == K.Str ? " COLLATE TRCI" : "") + (o.SortOrder == SortOrder.Descending ? " DESC" : ""));
                }
                sql += " ORDER BY " + string.Join(", ", items);
            }
            // SQL Server allows OFFSET without FETCH. Here a missing FetchExpression reaches
            // Scalar with null and is rejected, because null matches no case.
            if (q.OffsetClause != null)
                sql += " LIMIT " + Scalar(q.OffsetClause.FetchExpression, null).Sql + " OFFSET " + Scalar(q.OffsetClause.OffsetExpression, null).Sql;
            return sql;
        }

        Q Spec(QuerySpecification spec, QS outer, bool forceAlias)
        {
            var qs = new QS { Outer = outer };
            string from = spec.FromClause == null ? null : string.Join(", ", spec.FromClause.TableReferences.Select(t => TableRef(t, qs)));
            var items = new List<string>(); var cols = new List<Col>();
            foreach (var el in spec.SelectElements)
            {
                switch (el)
                {
                    case SelectStarExpression st:
                        {
                            IEnumerable<Src> srcs = qs.Srcs;
                            if (st.Qualifier != null)
                            {
                                var a = st.Qualifier.Identifiers.Last().Value;
                                var s = qs.Srcs.FirstOrDefault(x => x.Alias.Equals(a, StringComparison.OrdinalIgnoreCase))
                                    ?? throw new SqlError(4104, $"The multi-part identifier \"{Text(st.Qualifier)}\" could not be bound.");
                                srcs = new[] { s };
                            }
                            else if (qs.Srcs.Count == 0) throw new SqlError(263, "Must specify table to select from.");
                            foreach (var s in srcs) foreach (var c in s.Cols) { items.Add(Q(s.Alias) + "." + Q(c.Name)); cols.Add(c); }
                            break;
                        }
                    case SelectScalarExpression ss:
                        {
                            var e = Scalar(ss.Expression, qs);
                            string name = ss.ColumnName?.Value ?? (ss.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                            if (ss.Expression is ColumnReferenceExpression cr2 && cr2.MultiPartIdentifier != null && ss.ColumnName == null)
                                name = ResolvedName(cr2, qs) ?? name;
                            items.Add(e.Sql); cols.Add(new Col(name, e.Null ? Ty.Unknown : e.T));
                            break;
                        }
                    case SelectSetVariable: throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                    default: throw Unsupported(el);
                }
            }
            var sb = new System.Text.StringBuilder("SELECT ");
            if (spec.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append(items[i]).Append(" AS ").Append(Q(forceAlias ? "c" + i : cols[i].Name == "" ? "c" + i : cols[i].Name));
            }
            if (from != null) sb.Append(" FROM ").Append(from);
            if (spec.WhereClause != null)
            {
                if (spec.WhereClause.SearchCondition == null) throw Unsupported(spec.WhereClause);
                sb.Append(" WHERE ").Append(Bool(spec.WhereClause.SearchCondition, qs));
            }
            if (spec.GroupByClause != null)
            {
                var g = spec.GroupByClause.GroupingSpecifications.Select(x => x is ExpressionGroupingSpecification eg ? Scalar(eg.Expression, qs) : throw Unsupported(x))
                    .Select(e => e.Sql + (e.T.K == K.Str ? " COLLATE TRCI" : ""));
                sb.Append(" GROUP BY ").Append(string.Join(", ", g));
            }
            if (spec.HavingClause != null) sb.Append(" HAVING ").Append(Bool(spec.HavingClause.SearchCondition, qs));
            if (spec.OrderByClause != null)
            {
                qs.Aliases = cols.Select((c, i) => (c.Name, items[i], c.Type)).ToList();
                sb.Append(" ORDER BY ").Append(string.Join(", ", spec.OrderByClause.OrderByElements.Select(o =>
                {
                    string s;
                    if (o.Expression is IntegerLiteral il) s = il.Value;
                    else
                    {
                        var e = Scalar(o.Expression, qs);
                        s = e.Sql + (e.T.K == K.Str ? " COLLATE TRCI" : "");
                    }
                    return s + (o.SortOrder == SortOrder.Descending ? " DESC" : "");
                })));
                qs.Aliases = null;
            }
            if (spec.TopRowFilter != null)
            {
                var t = spec.TopRowFilter;
                // SQL Server supports TOP ... WITH TIES and TOP n PERCENT for any n. This stub
                // rejects WITH TIES and accepts PERCENT only for a literal 100, which then adds no
                // LIMIT at all.
                if (t.WithTies) throw Unsupported(t);
                if (!t.Percent) sb.Append(" LIMIT ").Append(Scalar(t.Expression, null).Sql);
                else if (!(t.Expression is IntegerLiteral { Value: "100" }) && !(t.Expression is ParenthesisExpression { Expression: IntegerLiteral { Value: "100" } })) throw Unsupported(t);
            }
            // As in OrderLimit, OFFSET without a FETCH clause is rejected here, although SQL
            // Server accepts it.
            if (spec.OffsetClause != null)
                sb.Append(" LIMIT ").Append(Scalar(spec.OffsetClause.FetchExpression, null).Sql).Append(" OFFSET ").Append(Scalar(spec.OffsetClause.OffsetExpression, null).Sql);
            // FOR clauses such as FOR XML or FOR JSON, which SQL Server turns into XML or JSON
            // output, are rejected.
            if (spec.ForClause != null) throw Unsupported(spec.ForClause);
            return new Q(sb.ToString(), cols);
        }

        string ResolvedName(ColumnReferenceExpression c, QS qs)
        {
            try { var (_, col) = Resolve(c, qs); return col?.Name; } catch (SqlError) { return null; }
        }

        public string TableRef(TableReference t, QS qs)
        {
            switch (t)
            {
                case NamedTableReference nt:
                    {
                        var src = NamedSource(nt.SchemaObject, nt.Alias?.Value);
                        qs.Srcs.Add(src); return src.Sql + " AS " + Q(src.Alias);
                    }
                case QueryDerivedTable d:
                    {
                        Q q; string sql;
                        if (d.Columns.Count > 0)
                        {
                            q = Query(d.QueryExpression, qs.Outer, true);
                            if (q.Cols.Count != d.Columns.Count) throw new SqlError(8158, $"'{d.Alias.Value}' has more columns than were specified in the column list.");
                            q = new Q(q.Sql, q.Cols.Select((c, i) => new Col(d.Columns[i].Value, c.Type)).ToList());
                            sql = "SELECT " + string.Join(", ", q.Cols.Select((c, i) => Q("c" + i) + " AS " + Q(c.Name))) + " FROM (" + q.Sql + ")";
                        }
                        else { q = Query(d.QueryExpression, qs.Outer); sql = q.Sql; }
                        var src = new Src { Alias = d.Alias.Value, Cols = q.Cols };
                        qs.Srcs.Add(src); return "(" + sql + ") AS " + Q(src.Alias);
                    }
                case QualifiedJoin j:
                    {
                        var l = TableRef(j.FirstTableReference, qs); var r = TableRef(j.SecondTableReference, qs);
                        string kind = j.QualifiedJoinType switch
                        {
                            QualifiedJoinType.Inner => "INNER JOIN", QualifiedJoinType.LeftOuter => "LEFT JOIN",
                            QualifiedJoinType.RightOuter => "RIGHT JOIN", _ => "FULL JOIN"
                        };
                        return l + " " + kind + " " + r + " ON " + Bool(j.SearchCondition, qs);
                    }
                // Only CROSS JOIN is mapped among unqualified joins. CROSS APPLY and OUTER APPLY,
                // which SQL Server supports, fall through to the unsupported error.
                case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return TableRef(u.FirstTableReference, qs) + " CROSS JOIN " + TableRef(u.SecondTableReference, qs);
                case JoinParenthesisTableReference jp: return "(" + TableRef(jp.Join, qs) + ")";
                case VariableTableReference vt:
                    {
                        var ti = F.TableVars.TryGetValue(vt.Variable.Name, out var tn) ? S.Table(tn) : throw new SqlError(1087, $"Must declare the table variable \"{vt.Variable.Name}\".");
                        var src = new Src { Alias = vt.Alias?.Value ?? ti.Name, Sql = "temp." + Q(ti.Name), Cols = ti.Cols.Select(c => new Col(c.Name, c.Type)).ToList() };
                        qs.Srcs.Add(src); return src.Sql + " AS " + Q(src.Alias);
                    }
                // In SQL Server, OPENROWSET(BULK ...) reads the file on the server and accepts
                // format files. This stub reads the path from the local file system while
                // translating, honours only the first option (SINGLE_BLOB, SINGLE_CLOB or
                // SINGLE_NCLOB), and binds the whole content as one parameter.
                case BulkOpenRowset b:
                    {
                        var path = b.DataFiles.FirstOrDefault()?.Value;
                        var opt = b.Options.FirstOrDefault()?.OptionKind.ToString() ?? "";
                        if (path == null || !File.Exists(path))
                            throw new SqlError(4860, $"Cannot bulk load. The file \"{path}\" does not exist or you don't have file access rights.");
                        object v; Ty ty;
                        if (opt.Equals("SingleBlob", StringComparison.OrdinalIgnoreCase)) { v = File.ReadAllBytes(path); ty = Ty.Bin; }
                        else if (opt.Equals("SingleClob", StringComparison.OrdinalIgnoreCase) || opt.Equals("SingleNClob", StringComparison.OrdinalIgnoreCase)) { v = File.ReadAllText(path); ty = Ty.Str; }
                        else throw Unsupported(b);
                        var src = new Src { Alias = b.Alias?.Value ?? "BulkColumn", Cols = new List<Col> { new Col("BulkColumn", ty) } };
                        qs.Srcs.Add(src); return "(SELECT " + Bind(v) + " AS \"BulkColumn\") AS " + Q(src.Alias);
                    }
            }
            throw Unsupported(t);
        }

        public Src NamedSource(SchemaObjectName so, string alias)
        {
            string name = so.BaseIdentifier.Value, schema = so.SchemaIdentifier?.Value;
            // SQL Server resolves three-part names in other databases. This stub accepts a
            // database part only when it names the session's database, or tempdb for a name
            // starting with #.
            if (so.DatabaseIdentifier != null && !so.DatabaseIdentifier.Value.Equals(S.Db, StringComparison.OrdinalIgnoreCase)
                && !(name.StartsWith("#") && so.DatabaseIdentifier.Value.Equals("tempdb", StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(50000, $"References to another database ('{Text(so)}') are not supported by this SQL Server stand-in.");
            // Four-part names through a linked server, which SQL Server supports, are always
            // rejected.
            if (so.ServerIdentifier != null) throw Unsupported(so);
            if (schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
                || (schema == null || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase)) && (name.Equals("sysobjects", StringComparison.OrdinalIgnoreCase) || name.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase) || name.Equals("syscolumns", StringComparison.OrdinalIgnoreCase)))
            {
                var (sql, cols) = S.SysView(schema == null || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? "sys" : schema, name);
                return new Src { Alias = alias ?? name, Sql = sql, Cols = cols };
            }
            if (schema == null && ctes.TryGetValue(name, out var cte)) return new Src { Alias = alias ?? name, Sql = cte.Sql, Cols = cte.Cols };
            if (schema == null && F.Pseudo.TryGetValue(name, out var ps)) return new Src { Alias = alias ?? name, Sql = ps.Sql, Cols = ps.Cols };
            var ti = S.Table(name) ?? throw new SqlError(208, $"Invalid object name '{string.Join(".", so.Identifiers.Select(i => i.Value))}'.");
            return new Src { Alias = alias ?? ti.Name, Sql = (ti.Temp ? "temp." : "main.") + Q(ti.Name), Cols = ti.Cols.Select(c => new Col(c.Name, c.Type)).ToList() };
        }

        // ---------------- column resolution ----------------

        (Src, Col) Resolve(ColumnReferenceExpression c, QS qs)
        {
            var ids = c.MultiPartIdentifier.Identifiers;
            string col = ids.Last().Value;
            string qual = ids.Count >= 2 ? ids[ids.Count - 2].Value : null;
            for (var s = qs; s != null; s = s.Outer)
            {
                if (qual != null)
                {
                    var src = s.Srcs.FirstOrDefault(x => x.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase));
                    if (src == null) continue;
                    var cc = src.Cols.FirstOrDefault(x => x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                    if (cc == null) throw new SqlError(207, $"Invalid column name '{col}'.");
                    return (src, cc);
                }
                var hits = s.Srcs.Select(x => (x, x.Cols.FirstOrDefault(y => y.Name.Equals(col, StringComparison.OrdinalIgnoreCase)))).Where(h => h.Item2 != null).ToList();
                if (hits.Count > 1 && hits.Select(h => h.x).Distinct().Count() > 1) throw new SqlError(209, $"Ambiguous column name '{col}'.");
                if (hits.Count >= 1) return hits[0];
            }
            if (qual != null) throw new SqlError(4104, $"The multi-part identifier \"{Text(c.MultiPartIdentifier)}\" could not be bound.");
            throw new SqlError(207, $"Invalid column name '{col}'.");
        }

        // ---------------- scalar expressions ----------------

        public E Scalar(ScalarExpression x, QS qs)
        {
            switch (x)
            {
                case IntegerLiteral il:
                    return long.TryParse(il.Value, out var lv) && lv <= int.MaxValue ? new E(il.Value, Ty.Int) : new E(il.Value, Ty.Dec(38, 0));
                case NumericLiteral nl:
                    {
                        var v = nl.Value; int dot = v.IndexOf('.'); int s = dot < 0 ? 0 : v.Length - dot - 1;
                        return new E(v.StartsWith(".") ? "0" + v : v.EndsWith(".") ? v + "0" : v, Ty.Dec(Math.Max(v.Length - 1, s + 1), s));
                    }
                case RealLiteral rl: return new E(rl.Value, Ty.Float);
                // SQL Server types a money literal as money. This stub strips the currency sign
                // and types the literal as decimal(19,4), so results derived from it carry decimal
                // typing.
                case MoneyLiteral ml: return new E(ml.Value.TrimStart('$', '€', '£'), Ty.Dec(19, 4));
                case StringLiteral sl: return new E(Db.Lit(sl.Value), Ty.Str, sl.Value);
                case NullLiteral: return new E("NULL", Ty.Unknown, null, true);
                case BinaryLiteral bl: return new E("X'" + (bl.Value.Length > 2 ? bl.Value.Substring(2) : "") + (bl.Value.Length % 2 == 1 ? "0" : "") + "'", Ty.Bin);
                case VariableReference vr:
                    {
                        if (!F.Vars.TryGetValue(vr.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{vr.Name}\".");
                        return new E(Bind(v.V), v.T);
                    }
                case GlobalVariableExpression g: return Global(g);
                case ColumnReferenceExpression cr:
                    {
                        if (cr.ColumnType != ColumnType.Regular || cr.MultiPartIdentifier == null) throw Unsupported(cr);
                        if (qs?.Aliases != null && cr.MultiPartIdentifier.Identifiers.Count == 1)
                        {
                            var a = qs.Aliases.FindIndex(al => al.Name.Equals(cr.MultiPartIdentifier.Identifiers[0].Value, StringComparison.OrdinalIgnoreCase));
                            if (a >= 0)
                            {
                                bool isSrcCol = false;
                                try { Resolve(cr, new QS { Srcs = qs.Srcs }); isSrcCol = true; } catch (SqlError) { }
                                if (!isSrcCol) return new E(qs.Aliases[a].Sql, qs.Aliases[a].T);
                            }
                        }
                        if (qs == null) throw new SqlError(207, $"Invalid column name '{cr.MultiPartIdentifier.Identifiers.Last().Value}'.");
                        var (src, col) = Resolve(cr, qs);
                        return new E(Q(src.Alias) + "." + Q(col.Name), col.Type);
                    }
                case ParenthesisExpression p: { var e = Scalar(p.Expression, qs); return e with { Sql = "(" + e.Sql + ")" }; }
                case UnaryExpression u:
                    {
                        var e = Scalar(u.Expression, qs);
                        return u.UnaryExpressionType switch
                        {
                            UnaryExpressionType.Negative => new E("(-" + e.Sql + ")", e.T),
                            UnaryExpressionType.Positive => e,
                            _ => new E("(~" + e.Sql + ")", e.T)
                        };
                    }
                case BinaryExpression b: return Binary(b, qs);
                case FunctionCall fc: return Func(fc, qs);
                case LeftFunctionCall lf:
                    { var a = lf.Parameters.Select(p => Scalar(p, qs)).ToList(); return new E($"substr({StrOf(a[0])}, 1, {a[1].Sql})", Ty.Str); }
                case RightFunctionCall rf:
                    { var a = rf.Parameters.Select(p => Scalar(p, qs)).ToList(); return new E($"sright({StrOf(a[0])}, {a[1].Sql})", Ty.Str); }
                case CastCall cc: return Convert(cc.DataType, Scalar(cc.Parameter, qs), null, false);
                case TryCastCall tc: return Convert(tc.DataType, Scalar(tc.Parameter, qs), null, true);
                case ConvertCall cv: return Convert(cv.DataType, Scalar(cv.Parameter, qs), cv.Style == null ? null : Scalar(cv.Style, qs), false);
                case TryConvertCall tv: return Convert(tv.DataType, Scalar(tv.Parameter, qs), tv.Style == null ? null : Scalar(tv.Style, qs), true);
                case SearchedCaseExpression sc:
                    {
                        var whens = sc.WhenClauses.Select(w => (Bool(w.WhenExpression, qs), Scalar(w.ThenExpression, qs))).ToList();
                        var els = sc.ElseExpression == null ? null : Scalar(sc.ElseExpression, qs);
                        return Case(whens, els);
                    }
                case SimpleCaseExpression sc:
                    {
                        var input = Scalar(sc.InputExpression, qs);
                        var whens = sc.WhenClauses.Select(w => (Cmp(input, Scalar(w.WhenExpression, qs), "="), Scalar(w.ThenExpression, qs))).ToList();
                        var els = sc.ElseExpression == null ? null : Scalar(sc.ElseExpression, qs);
                        return Case(whens, els);
                    }
                case IIfCall ii: return Case(new List<(string, E)> { (Bool(ii.Predicate, qs), Scalar(ii.ThenExpression, qs)) }, Scalar(ii.ElseExpression, qs));
                case CoalesceExpression ce:
                    {
                        var a = ce.Expressions.Select(e => Scalar(e, qs)).ToList();
                        var t = a.Select(e => e.Null ? Ty.Unknown : e.T).Aggregate(Ty.Max);
                        return new E("coalesce(" + string.Join(", ", a.Select(e => Coerce(e, t).Sql)) + ")", t);
                    }
                case NullIfExpression ni:
                    { var a = Scalar(ni.FirstExpression, qs); var b = Scalar(ni.SecondExpression, qs); return new E($"nullif({a.Sql}, {CoerceCmp(b, a.T).Sql})", a.T); }
                case ScalarSubquery sq:
                    {
                        var q = Query(sq.QueryExpression, qs, true);
                        if (q.Cols.Count != 1) throw new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                        return new E(SingleRow(sq.QueryExpression) ? "(" + q.Sql + ")" : "(SELECT sone(\"c0\") FROM (" + q.Sql + "))", q.Cols[0].Type);
                    }
                case ParameterlessCall pc:
                    // Only CURRENT_TIMESTAMP maps to the clock. Every other parameterless call,
                    // such as SYSTEM_USER or SESSION_USER, yields the constant 'dbo', whereas SQL
                    // Server returns the caller's login or user name.
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? new E("getdate()", Ty.DateTime) : new E("'dbo'", Ty.Str, "dbo");
            }
            throw Unsupported(x);
        }

        // A subquery that cannot return more than one row: TOP (1), or an aggregate without GROUP BY.
        static bool SingleRow(QueryExpression q)
        {
            if (q is not QuerySpecification spec || spec.GroupByClause != null) return false;
            if (spec.TopRowFilter?.Expression is IntegerLiteral { Value: "1" } or ParenthesisExpression { Expression: IntegerLiteral { Value: "1" } }) return true;
            var v = new AggFinder();
            foreach (var el in spec.SelectElements) el.Accept(v);
            return v.Found || spec.FromClause == null;
        }

        class AggFinder : TSqlFragmentVisitor
        {
            public bool Found;
            public override void ExplicitVisit(ScalarSubquery node) { }
            public override void Visit(FunctionCall node)
            {
                if (node.FunctionName.Value.ToLowerInvariant() is "count" or "sum" or "min" or "max" or "avg" or "count_big") Found = true;
            }
        }

        static string StrOf(E e) => e.T.K == K.Str || e.T.K == K.Unknown ? e.Sql : $"conv({e.Sql}, 'nvarchar', NULL, '{e.T}', 0)";

        E Global(GlobalVariableExpression g)
        {
            switch (g.Name.ToUpperInvariant())
            {
                case "@@IDENTITY": return new E(Bind(S.Identity), Ty.Dec(38, 0));
                case "@@ROWCOUNT": return new E(Bind((long)S.RowCount), Ty.Int);
                case "@@ERROR": return new E(Bind((long)S.LastError), Ty.Int);
                case "@@TRANCOUNT": return new E(Bind((long)S.TranCount), Ty.Int);
                case "@@SPID": return new E(Bind((long)S.Spid), Ty.Int);
                // @@VERSION always returns this fixed text, unlike SQL Server, which reports the
                // real build.
                case "@@VERSION": return new E(Bind("Microsoft SQL Server 2019 (stand-in over SQLite)"), Ty.Str);
                case "@@SERVERNAME": return new E(Bind(Environment.MachineName), Ty.Str);
                case "@@SERVICENAME": return new E(Bind("MSSQLSERVER"), Ty.Str);
                // @@LANGUAGE and @@DATEFIRST are constants here, so SET LANGUAGE and SET DATEFIRST
                // do not change them as they do in SQL Server.
                case "@@LANGUAGE": return new E(Bind("us_english"), Ty.Str);
                case "@@DATEFIRST": return new E("7", Ty.Int);
                case "@@NESTLEVEL": return new E(Bind((long)F.Depth), Ty.Int);
            }
            // Any other global, such as @@FETCH_STATUS or @@MAX_CONNECTIONS, is rejected, though
            // SQL Server defines it.
            throw Unsupported(g);
        }

        E Case(List<(string When, E Then)> whens, E els)
        {
            var t = whens.Select(w => w.Then.Null ? Ty.Unknown : w.Then.T).Aggregate(els == null || els.Null ? Ty.Unknown : els.T, Ty.Max);
            var sb = new System.Text.StringBuilder("CASE");
            foreach (var (w, th) in whens) sb.Append(" WHEN ").Append(w).Append(" THEN ").Append(Coerce(th, t).Sql);
            if (els != null) sb.Append(" ELSE ").Append(Coerce(els, t).Sql);
            return new E(sb.Append(" END").ToString(), t);
        }

        E Binary(BinaryExpression b, QS qs)
        {
            var l = Scalar(b.FirstExpression, qs); var r = Scalar(b.SecondExpression, qs);
            switch (b.BinaryExpressionType)
            {
                case BinaryExpressionType.Add:
                    if ((l.T.K == K.Str || l.Null) && (r.T.K == K.Str || r.Null) && !(l.Null && r.Null)) return new E($"({l.Sql} || {r.Sql})", Ty.Str);
                    if (l.T.K == K.DateTime || r.T.K == K.DateTime)
                        return l.T.K == K.DateTime ? new E($"dtadd({l.Sql}, {r.Sql})", Ty.DateTime) : new E($"dtadd({r.Sql}, {l.Sql})", Ty.DateTime);
                    return Arith(l, r, "+");
                case BinaryExpressionType.Subtract:
                    if (l.T.K == K.DateTime && r.T.K != K.DateTime && r.T.K != K.Str) return new E($"dtadd({l.Sql}, -({r.Sql}))", Ty.DateTime);
                    if (l.T.K == K.DateTime || r.T.K == K.DateTime) return new E($"dtsub({l.Sql}, {r.Sql})", Ty.DateTime);
                    return Arith(l, r, "-");
                case BinaryExpressionType.Multiply: return Arith(l, r, "*");
                case BinaryExpressionType.Divide:
                    {
                        var t = Ty.Arith(NumT(l), NumT(r), "/");
                        return new E($"sdiv({l.Sql}, {r.Sql}, {(t.IsExact ? 1 : 0)})", t);
                    }
                case BinaryExpressionType.Modulo: return new E($"smod({l.Sql}, {r.Sql})", Ty.Arith(NumT(l), NumT(r), "%"));
                case BinaryExpressionType.BitwiseAnd: return new E($"({l.Sql} & {r.Sql})", Ty.Arith(NumT(l), NumT(r), "&"));
                case BinaryExpressionType.BitwiseOr: return new E($"({l.Sql} | {r.Sql})", Ty.Arith(NumT(l), NumT(r), "|"));
            }
            throw Unsupported(b);
        }

        static Ty NumT(E e) => e.T.K == K.Str ? (e.Str != null && !e.Str.Contains('.') ? Ty.Int : Ty.Dec(38, 6)) : e.T;

        E Arith(E l, E r, string op)
        {
            var t = Ty.Arith(NumT(l), NumT(r), op);
            string ls = l.T.K == K.Str ? $"num({l.Sql})" : l.Sql, rs = r.T.K == K.Str ? $"num({r.Sql})" : r.Sql;
            return new E($"({ls} {op} {rs})", t);
        }

        // A value converted for storing into / comparing with type t.
        public E Coerce(E e, Ty t)
        {
            if (e.Null || t.K == K.Unknown || e.T == t) return e;
            switch (t.K)
            {
                case K.DateTime:
                    if (e.T.K == K.DateTime) return e;
                    if (e.Str != null) { var d = Conv.ParseDt(e.Str); if (d != null) return new E(Db.Lit(Conv.DtStr(d.Value)), t); }
                    return new E($"dtn({e.Sql})", t);
                case K.Bit:
                    if (e.Str != null) return new E(Conv.ToLong(e.Str) != 0 ? "1" : "0", t);
                    return new E($"bitn({e.Sql})", t);
                case K.Int: case K.BigInt:
                    if (e.T.K is K.Int or K.BigInt or K.Bit) return e;
                    return new E($"toint({e.Sql})", t);
                case K.Dec:
                    if (e.T.K is K.Int or K.BigInt or K.Bit) return e;
                    return new E($"todec({e.Sql}, {t.S})", t);
                case K.Float:
                    return e.T.IsNum ? e : new E($"todec({e.Sql}, -1)", t);
                case K.Str:
                    if (e.T.K == K.Str || e.T.K == K.Unknown) return e;
                    return new E(StrOf(e), t);
            }
            return e;
        }

        // For comparisons: only the conversions SQL Server makes implicitly when comparing.
        E CoerceCmp(E e, Ty other)
        {
            if (e.Null) return e;
            if (other.K == K.DateTime && e.T.K != K.DateTime) return Coerce(e, other);
            if (other.K == K.Bit && e.T.K == K.Str) return Coerce(e, other);
            if (other.IsNum && e.T.K == K.Str)
            {
                if (e.Str != null && double.TryParse(e.Str.Trim(), System.Globalization.NumberStyles.Float, Conv.Inv, out var dv))
                    return new E(e.Str.Trim().Contains('.') || e.Str.Contains('e') || e.Str.Contains('E') ? dv.ToString("R", Conv.Inv) : ((long)dv).ToString(), other);
                if (e.Str != null && other.K == K.Bit) return Coerce(e, other);
                return new E($"num({e.Sql})", other);
            }
            return e;
        }

        public string Cmp(E a, E b, string op)
        {
            a = CoerceCmp(a, b.T); b = CoerceCmp(b, a.T);
            bool str = (a.T.K == K.Str || a.T.K == K.Unknown) && (b.T.K == K.Str || b.T.K == K.Unknown) && !(a.Null || b.Null);
            return $"({a.Sql} {op} {b.Sql}{(str ? " COLLATE TRCI" : "")})";
        }

        E Convert(DataTypeReference dt, E v, E style, bool tryMode)
        {
            var decl = Decl(dt);
            var t = Ty.Parse(decl);
            if (t.K == K.Unknown) throw new SqlError(243, $"Type {decl} is not a defined system type.");
            return new E($"conv({v.Sql}, {Db.Lit(decl)}, {style?.Sql ?? "NULL"}, '{(v.Null ? "" : v.T.ToString())}', {(tryMode ? 1 : 0)})", t);
        }

        public static string Decl(DataTypeReference dt)
        {
            string name = dt is SqlDataTypeReference sd ? sd.SqlDataTypeOption.ToString().ToLowerInvariant() : dt.Name.BaseIdentifier.Value.ToLowerInvariant();
            if (dt is ParameterizedDataTypeReference p && p.Parameters.Count > 0)
                name += "(" + string.Join(",", p.Parameters.Select(x => x is MaxLiteral ? "max" : x.Value)) + ")";
            return name;
        }

        public static Ty TypeOf(DataTypeReference dt) => Ty.Parse(Decl(dt));

        E Func(FunctionCall fc, QS qs)
        {
            string name = fc.FunctionName.Value.ToLowerInvariant();
            if (fc.OverClause != null) return Window(fc, name, qs);
            if (fc.CallTarget != null || S.IsUdf(name))
            {
                if (fc.CallTarget is MultiPartIdentifierCallTarget mt && mt.MultiPartIdentifier.Identifiers.Count == 1 || fc.CallTarget == null)
                {
                    var rt = S.UdfType(name) ?? throw new SqlError(4121, $"Cannot find either column \"{Text(fc.CallTarget)}\" or the user-defined function or aggregate \"{Text(fc.CallTarget)}.{fc.FunctionName.Value}\", or the name is ambiguous.");
                    var ua = fc.Parameters.Select(p => Scalar(p, qs).Sql);
                    return new E($"{S.UdfSqlName(name)}({string.Join(", ", ua)})", rt);
                }
                throw Unsupported(fc);
            }
            var a = new List<E>();
            bool datePart = name is "dateadd" or "datediff" or "datepart" or "datename";
            for (int i = 0; i < fc.Parameters.Count; i++)
            {
                if (i == 0 && datePart && fc.Parameters[0] is ColumnReferenceExpression dp) a.Add(new E(Db.Lit(dp.MultiPartIdentifier.Identifiers[0].Value.ToLowerInvariant()), Ty.Str));
                else if (i == 0 && datePart && fc.Parameters[0] is IdentifierLiteral il) a.Add(new E(Db.Lit(il.Value.ToLowerInvariant()), Ty.Str));
                else if (name == "count" && fc.Parameters[i] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard }) a.Add(new E("*", Ty.Int));
                else a.Add(Scalar(fc.Parameters[i], qs));
            }
            string distinct = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            string Args() => string.Join(", ", a.Select(x => x.Sql));
            void Need(int min, int max) { if (a.Count < min || a.Count > max) throw new SqlError(174, $"The {name} function requires {min} argument(s)."); }
            switch (name)
            {
                case "isnull":
                    {
                        Need(2, 2); var t = a[0].Null ? a[1].T : a[0].T;
                        return new E($"ifnull({a[0].Sql}, {Coerce(a[1], t).Sql})", t);
                    }
                case "getdate": case "sysdatetime": case "current_timestamp": Need(0, 0); return new E("getdate()", Ty.DateTime);
                case "getutcdate": case "sysutcdatetime": Need(0, 0); return new E("getutcdate()", Ty.DateTime);
                case "count": Need(1, 1); return new E($"count({distinct}{a[0].Sql})", Ty.Int);
                case "count_big": Need(1, 1); return new E($"count({distinct}{a[0].Sql})", Ty.BigInt);
                case "sum":
                    {
                        Need(1, 1); var t = a[0].T.K == K.Dec ? Ty.Dec(38, a[0].T.S) : a[0].T.K == K.Bit ? throw new SqlError(8117, "Operand data type bit is invalid for sum operator.") : a[0].T;
                        return new E($"sum({distinct}{a[0].Sql})", t);
                    }
                case "avg":
                    {
                        Need(1, 1); var t = a[0].T.K == K.Dec ? Ty.Dec(38, Math.Max(6, (int)a[0].T.S)) : a[0].T;
                        return new E(t.IsExact ? $"CAST(avg({distinct}{a[0].Sql}) AS INTEGER)" : $"avg({distinct}{a[0].Sql})", t);
                    }
                case "min": case "max": Need(1, 1); return new E($"{name}({a[0].Sql}{(a[0].T.K == K.Str ? " COLLATE TRCI" : "")})", a[0].T);
                case "round": Need(2, 3); return new E($"sround({a[0].Sql}, {a[1].Sql}, {(a.Count > 2 ? a[2].Sql : "0")})", a[0].T.K == K.Str ? Ty.Float : a[0].T);
                case "abs": Need(1, 1); return new E($"abs({a[0].Sql})", a[0].T);
                case "floor": case "ceiling": Need(1, 1); return new E($"s{name}({a[0].Sql})", a[0].T.K == K.Dec ? Ty.Dec(a[0].T.P, 0) : a[0].T);
                case "power": Need(2, 2); return new E($"spower({a[0].Sql}, {a[1].Sql})", a[0].T.K == K.Dec ? Ty.Dec(38, a[0].T.S) : a[0].T.IsExact ? a[0].T : Ty.Float);
                case "sqrt": Need(1, 1); return new E($"spower({a[0].Sql}, 0.5)", Ty.Float);
                case "sign": Need(1, 1); return new E($"ssign({a[0].Sql})", a[0].T);
                case "len": Need(1, 1); return new E($"slen({a[0].Sql})", Ty.Int);
                case "datalength": Need(1, 1); return new E($"sdatalength({a[0].Sql})", Ty.Int);
                case "upper": Need(1, 1); return new E($"tupper({a[0].Sql})", Ty.Str);
                case "lower": Need(1, 1); return new E($"tlower({a[0].Sql})", Ty.Str);
                case "ltrim": Need(1, 1); return new E($"ltrim({StrOf(a[0])}, ' ')", Ty.Str);
                case "rtrim": Need(1, 1); return new E($"rtrim({StrOf(a[0])}, ' ')", Ty.Str);
                case "trim": Need(1, 1); return new E($"trim({StrOf(a[0])}, ' ')", Ty.Str);
                case "substring": Need(3, 3); return new E($"ssubstring({StrOf(a[0])}, {a[1].Sql}, {a[2].Sql})", a[0].T.K == K.Bin ? Ty.Bin : Ty.Str);
                case "replace": Need(3, 3); return new E($"sreplace({StrOf(a[0])}, {StrOf(a[1])}, {StrOf(a[2])})", Ty.Str);
                case "charindex": Need(2, 3); return new E($"scharindex({StrOf(a[0])}, {StrOf(a[1])}, {(a.Count > 2 ? a[2].Sql : "1")})", Ty.Int);
                case "patindex": Need(2, 2); return new E($"spatindex({StrOf(a[0])}, {StrOf(a[1])})", Ty.Int);
                case "replicate": Need(2, 2); return new E($"sreplicate({StrOf(a[0])}, {a[1].Sql})", Ty.Str);
                case "space": Need(1, 1); return new E($"sreplicate(' ', {a[0].Sql})", Ty.Str);
                case "reverse": Need(1, 1); return new E($"sreverse({StrOf(a[0])})", Ty.Str);
                case "char": case "nchar": Need(1, 1); return new E($"char({a[0].Sql})", Ty.Str);
                case "ascii": case "unicode": Need(1, 1); return new E($"unicode({a[0].Sql})", Ty.Int);
                case "concat": return new E("(" + string.Join(" || ", a.Select(x => $"ifnull({StrOf(x)}, '')")) + ")", Ty.Str);
                case "str": Need(1, 3); return new E($"sstr({Args()})", Ty.Str);
                case "year": case "month": case "day": Need(1, 1); return new E($"sdatepart('{name}', {Coerce(a[0], Ty.DateTime).Sql})", Ty.Int);
                case "datepart": Need(2, 2); return new E($"sdatepart({a[0].Sql}, {Coerce(a[1], Ty.DateTime).Sql})", Ty.Int);
                case "datename": Need(2, 2); return new E($"sdatename({a[0].Sql}, {Coerce(a[1], Ty.DateTime).Sql})", Ty.Str);
                case "dateadd": Need(3, 3); return new E($"sdateadd({a[0].Sql}, {a[1].Sql}, {Coerce(a[2], Ty.DateTime).Sql})", Ty.DateTime);
                case "datediff": Need(3, 3); return new E($"sdatediff({a[0].Sql}, {Coerce(a[1], Ty.DateTime).Sql}, {Coerce(a[2], Ty.DateTime).Sql})", Ty.Int);
                case "eomonth": Need(1, 1); return new E($"seomonth({Coerce(a[0], Ty.DateTime).Sql})", Ty.DateTime);
                case "datefromparts": Need(3, 3); return new E($"sdatefromparts({Args()})", Ty.DateTime);
                case "isdate": Need(1, 1); return new E($"sisdate({a[0].Sql})", Ty.Int);
                case "isnumeric": Need(1, 1); return new E($"sisnumeric({a[0].Sql})", Ty.Int);
                case "newid": Need(0, 0); return new E("snewid()", Ty.Str);
                case "scope_identity": Need(0, 0); return new E(Bind(F.ScopeIdentity), Ty.Dec(38, 0));
                case "ident_current": Need(1, 1); return new E($"sident_current({a[0].Sql})", Ty.Dec(38, 0));
                // The optional database argument is passed on for object_id, but object_name and
                // object_schema_name use only the first argument and ignore the database id that
                // SQL Server honours.
                case "object_id": Need(1, 2); return new E($"sobject_id({Args()})", Ty.Int);
                case "object_name": Need(1, 2); return new E($"sobject_name({a[0].Sql})", Ty.Str);
                // SQL Server looks up the object's actual schema. This stub yields 'dbo' for any
                // object that sobject_name finds.
                case "object_schema_name": Need(1, 2); return new E($"CASE WHEN sobject_name({a[0].Sql}) IS NULL THEN NULL ELSE 'dbo' END", Ty.Str);
                case "objectproperty": Need(2, 2); return new E($"sobjectproperty({Args()})", Ty.Int);
                case "col_length": Need(2, 2); return new E($"scol_length({Args()})", Ty.Int);
                case "quotename": Need(1, 2); return new E($"squotename({Args()})", Ty.Str);
                case "db_name": Need(0, 1); return new E(a.Count == 0 ? Bind(S.Db) : $"sdb_name({a[0].Sql})", Ty.Str);
                case "db_id": Need(0, 1); return new E(a.Count == 0 ? Bind((long)Db.DbId(S.Db)) : $"sdb_id({a[0].Sql})", Ty.Int);
                // SCHEMA_NAME(id) and USER_NAME(id) ignore their argument and always give 'dbo'.
                // SQL Server returns the name for the given id.
                case "schema_name": case "user_name": case "current_user": return new E("'dbo'", Ty.Str, "dbo");
                case "suser_sname": case "suser_name": case "system_user": return new E(Bind(S.User), Ty.Str);
                case "host_name": return new E(Bind(Environment.MachineName), Ty.Str);
                case "app_name": return new E(Bind(S.App), Ty.Str);
                case "serverproperty": Need(1, 1); return new E($"sserverproperty({a[0].Sql})", Ty.Str);
                case "error_message": return new E(Bind(F.Caught?.Message), Ty.Str);
                case "error_number": return new E(Bind(F.Caught == null ? null : (object)(long)F.Caught.Number), Ty.Int);
                case "error_severity": return new E(Bind(F.Caught == null ? null : (object)(long)F.Caught.Class), Ty.Int);
                // ERROR_STATE and ERROR_LINE return 1 inside any CATCH, whatever the raised state
                // or failing line. SQL Server reports the actual values.
                case "error_state": return new E(Bind(F.Caught == null ? null : (object)1L), Ty.Int);
                case "error_line": return new E(Bind(F.Caught == null ? null : (object)1L), Ty.Int);
                case "error_procedure": return new E(Bind(F.Caught == null ? null : F.Proc), Ty.Str);
                case "nullif": Need(2, 2); return new E($"nullif({a[0].Sql}, {a[1].Sql})", a[0].T);
                // RAND(seed) ignores its seed, so the same seed does not repeat a sequence as it
                // does in SQL Server.
                case "rand": return new E("srand()", Ty.Float);
                case "checksum": case "binary_checksum": return new E($"schecksum({Args()})", Ty.Int);
            }
            throw new SqlError(195, $"'{fc.FunctionName.Value}' is not a recognized built-in function name.");
        }

        // ROW_NUMBER / RANK / DENSE_RANK and the aggregates with OVER (PARTITION BY ... ORDER BY ...).
        E Window(FunctionCall fc, string name, QS qs)
        {
            var o = fc.OverClause;
            // SQL Server supports ROWS/RANGE frames, named windows and DISTINCT in windowed
            // aggregates, but this stub rejects all three.
            if (o.WindowFrameClause != null || o.WindowName != null || fc.UniqueRowFilter == UniqueRowFilter.Distinct) throw Unsupported(fc);
            var over = new List<string>();
            if (o.Partitions.Count > 0) over.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(p => { var e = Scalar(p, qs); return e.Sql + (e.T.K == K.Str ? " COLLATE TRCI" : ""); })));
            if (o.OrderByClause != null) over.Add("ORDER BY " + string.Join(", ", o.OrderByClause.OrderByElements.Select(x =>
                { var e = Scalar(x.Expression, qs); return e.Sql + (e.T.K == K.Str ? " COLLATE TRCI" : "") + (x.SortOrder == SortOrder.Descending ? " DESC" : ""); })));
            string w = " OVER (" + string.Join(" ", over) + ")";
            if (name is "row_number" or "rank" or "dense_rank") return new E(name + "()" + w, Ty.BigInt);
            // Window functions other than the three ranking functions and these five aggregates
            // are rejected, among them LAG, LEAD, NTILE and FIRST_VALUE, which SQL Server
            // supports. The aggregates must also take exactly one argument.
            if (name is not ("sum" or "count" or "min" or "max" or "avg") || fc.Parameters.Count != 1) throw Unsupported(fc);
            var a = fc.Parameters[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? new E("*", Ty.Int) : Scalar(fc.Parameters[0], qs);
            var t = name == "count" ? Ty.Int : name == "sum" && a.T.K == K.Dec ? Ty.Dec(38, a.T.S) : name == "avg" && a.T.K == K.Dec ? Ty.Dec(38, Math.Max(6, (int)a.T.S)) : a.T;
            return new E($"{name}({a.Sql}){w}", t);
        }

        // ---------------- search conditions ----------------

        public string Bool(BooleanExpression b, QS qs)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string op = c.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                            BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=",
                            BooleanComparisonType.NotEqualToBrackets => "<>", BooleanComparisonType.NotEqualToExclamation => "<>",
                            BooleanComparisonType.NotLessThan => ">=", BooleanComparisonType.NotGreaterThan => "<=", _ => throw Unsupported(c)
                        };
                        return Cmp(Scalar(c.FirstExpression, qs), Scalar(c.SecondExpression, qs), op);
                    }
                case BooleanBinaryExpression bb:
                    return "(" + Bool(bb.FirstExpression, qs) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression, qs) + ")";
                case BooleanNotExpression nb: return "(NOT " + Bool(nb.Expression, qs) + ")";
                case BooleanParenthesisExpression pb: return "(" + Bool(pb.Expression, qs) + ")";
                case BooleanIsNullExpression isn: return "(" + Scalar(isn.Expression, qs).Sql + (isn.IsNot ? " IS NOT NULL)" : " IS NULL)");
                case LikePredicate lp:
                    {
                        var l = Scalar(lp.FirstExpression, qs); var r = Scalar(lp.SecondExpression, qs);
                        var esc = lp.EscapeExpression == null ? "" : " ESCAPE " + Scalar(lp.EscapeExpression, qs).Sql;
                        return $"({StrOf(l)}{(lp.NotDefined ? " NOT" : "")} LIKE {StrOf(r)}{esc})";
                    }
                case InPredicate ip:
                    {
                        var l = Scalar(ip.Expression, qs);
                        string not = ip.NotDefined ? " NOT" : "";
                        if (ip.Subquery != null)
                        {
                            var q = Query(ip.Subquery.QueryExpression, qs);
                            if (q.Cols.Count != 1) throw new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                            var lt = CoerceCmp(l, q.Cols[0].Type);
                            return $"({lt.Sql}{(lt.T.K == K.Str ? " COLLATE TRCI" : "")}{not} IN ({q.Sql}))";
                        }
                        var vals = ip.Values.Select(v => Scalar(v, qs)).ToList();
                        var vt = vals.Select(v => v.T).Aggregate(Ty.Unknown, Ty.Max);
                        var le = CoerceCmp(l, vt);
                        return $"({le.Sql}{(le.T.K == K.Str && vt.K == K.Str ? " COLLATE TRCI" : "")}{not} IN ({string.Join(", ", vals.Select(v => CoerceCmp(v, le.T).Sql))}))";
                    }
                case ExistsPredicate ep: return "(EXISTS (" + Query(ep.Subquery.QueryExpression, qs).Sql + "))";
                case BooleanTernaryExpression bt:
                    {
                        var a = Scalar(bt.FirstExpression, qs); var lo = CoerceCmp(Scalar(bt.SecondExpression, qs), a.T); var hi = CoerceCmp(Scalar(bt.ThirdExpression, qs), a.T);
                        a = CoerceCmp(a, lo.T);
                        string coll = a.T.K == K.Str && lo.T.K == K.Str ? " COLLATE TRCI" : "";
                        return $"({a.Sql}{coll}{(bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT" : "")} BETWEEN {lo.Sql} AND {hi.Sql})";
                    }
                case UpdateCall uc:
                    return F.UpdatedCols == null || F.UpdatedCols.Contains(uc.Identifier.Value) ? "1" : "0";
            }
            // Predicates not matched above, such as full-text CONTAINS or FREETEXT, are rejected
            // rather than evaluated.
            throw Unsupported(b);
        }
    }
}

// Stand-in for SQL Server's query engine: keeps the database in SQLite (Microsoft.Data.Sqlite),
// loads the T-SQL schema file into it (tables translated to SQLite, procedures kept as their
// statement lists) and runs procedures and ad-hoc batches with the caller's parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>An error as SQL Server reports it (number and message).</summary>
    public class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    public class Var
    {
        public string Name;
        public TdsType Type;
        public object Value;
    }

    /// <summary>One caller argument of an RPC.</summary>
    public class Arg
    {
        public string Name;
        public TdsType Type;
        public object Value;
        public bool Output;
        public bool Default;
    }

    public class Column
    {
        public string Name;
        public TdsType Type;
    }

    /// <summary>A statement's outcome: a row set (Columns set) or a row count for curCmd.</summary>
    public class Result
    {
        public List<Column> Columns;
        public List<object[]> Rows = new List<object[]>();
        public ushort CurCmd;
        public long Count;
    }

    public class Output
    {
        public int Ordinal;
        public string Name;
        public TdsType Type;
        public object Value;
    }

    class Param
    {
        public string Name, TypeName, DefaultExpr;
        public bool Output;
    }

    class Proc
    {
        public string Name;
        public List<Param> Params = new List<Param>();
        public List<string> Body;
    }

    public class Engine
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        readonly SqliteConnection db;
        readonly Dictionary<string, Proc> procs = new Dictionary<string, Proc>(StringComparer.OrdinalIgnoreCase);

        public Engine(string dbPath, string schemaPath)
        {
            SQLitePCL.Batteries_V2.Init();
            bool fresh = !File.Exists(dbPath) || new FileInfo(dbPath).Length == 0;
            db = new SqliteConnection("Data Source=" + dbPath);
            db.Open();
            Exec("PRAGMA foreign_keys = ON");
            using (var tx = fresh ? db.BeginTransaction() : null)
            {
                foreach (var batch in Regex.Split(File.ReadAllText(schemaPath), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    var text = StripComments(batch).Trim();
                    if (IsCreateProc(text) || fresh)
                        RunBatch(text, new List<Result>());
                }
                tx?.Commit();
            }
        }

        void Exec(string sql)
        {
            using (var cmd = db.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        static bool IsCreateProc(string text) => Regex.IsMatch(text, @"^CREATE\s+PROCEDURE\b", I);

        /// <summary>Runs a T-SQL batch (SQL_BATCH or one batch of the schema file).</summary>
        public void RunBatch(string text, List<Result> results)
        {
            text = StripComments(text).Trim();
            if (IsCreateProc(text)) { Define(text); return; }
            RunStatements(SplitStatements(text), new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), results);
        }

        /// <summary>Runs a procedure (or sp_executesql) called by RPC; returns its output parameters.</summary>
        public List<Output> Call(string name, List<Arg> args, List<Result> results)
        {
            var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            var outs = new List<Output>();
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // sp_executesql here reads only the statement and the values from the third
                // argument on. The parameter declaration list in the second argument is skipped,
                // so values are not checked against it as SQL Server does. Output parameters of
                // sp_executesql never reach the caller, because the list returned is always empty,
                // unlike SQL Server.
                if (args.Count == 0 || !(args[0].Value is string))
                    throw new SqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
                for (int i = 2; i < args.Count; i++)
                    vars[args[i].Name] = new Var { Name = args[i].Name, Type = args[i].Type, Value = args[i].Value };
                RunStatements(SplitStatements(StripComments((string)args[0].Value)), vars, results);
                return outs;
            }
            if (!procs.TryGetValue(name, out var proc))
                throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            var given = new Dictionary<Param, Arg>();
            foreach (var a in args)
            {
                var p = proc.Params.FirstOrDefault(x => x.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase));
                if (p == null)
                    throw new SqlError(8145, $"{a.Name} is not a parameter for procedure {proc.Name}.");
                if (a.Output && !p.Output)
                    throw new SqlError(8162, $"The formal parameter \"{p.Name}\" was not declared as an OUTPUT parameter, but the actual parameter passed in requested output.");
                given[p] = a;
            }
            foreach (var p in proc.Params)
            {
                var v = new Var { Name = p.Name, Type = TdsType.Parse(p.TypeName) };
                if (given.TryGetValue(p, out var a) && !a.Default)
                    v.Value = v.Type.Coerce(a.Value);
                else if (p.DefaultExpr != null)
                    v.Value = v.Type.Coerce(Scalar("SELECT " + Translate(p.DefaultExpr), vars));
                else
                    throw new SqlError(201, $"Procedure or function '{proc.Name}' expects parameter '{p.Name}', which was not supplied.");
                vars[p.Name] = v;
            }
            RunStatements(proc.Body, vars, results);
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output)
                {
                    var p = given.First(g => g.Value == args[i]).Key;
                    outs.Add(new Output { Ordinal = i, Name = p.Name, Type = vars[p.Name].Type, Value = vars[p.Name].Value });
                }
            return outs;
        }

        void Define(string text)
        {
            // Only a bare word is taken as the procedure name, so a schema-qualified name such as
            // dbo.Name or [dbo].[Name] fails with error 102 here, while SQL Server accepts it.
            var m = Regex.Match(text, @"^CREATE\s+PROCEDURE\s+(\w+)(.*?)\bAS\b(.*)$", I);
            if (!m.Success) throw new SqlError(102, "Incorrect syntax near 'PROCEDURE'.");
            var proc = new Proc { Name = m.Groups[1].Value };
            foreach (var part in SplitTop(m.Groups[2].Value, ','))
            {
                if (part.Trim().Length == 0) continue;
                var pm = Regex.Match(part.Trim(), @"^(@\w+)\s+(\w+(?:\s*\([^)]*\))?)(?:\s*=\s*(.+?))?(\s+OUTPUT)?$", I);
                if (!pm.Success) throw new SqlError(102, $"Incorrect syntax near '{part.Trim()}'.");
                proc.Params.Add(new Param { Name = pm.Groups[1].Value, TypeName = pm.Groups[2].Value,
                    DefaultExpr = pm.Groups[3].Success ? pm.Groups[3].Value : null, Output = pm.Groups[4].Success });
            }
            var body = m.Groups[3].Value.Trim();
            var be = Regex.Match(body, @"^BEGIN\b(.*)\bEND;?$", I);
            if (be.Success) body = be.Groups[1].Value;
            proc.Body = SplitStatements(body);
            procs[proc.Name] = proc;
        }

        void RunStatements(List<string> statements, Dictionary<string, Var> vars, List<Result> results)
        {
            long rowcount = 0;
            foreach (var s in statements)
            {
                vars["@@ROWCOUNT"] = new Var { Name = "@__rowcount", Value = rowcount };
                var m = Regex.Match(s, @"^SET\s+(@\w+)\s*=\s*(.+)$", I);
                if (m.Success)
                {
                    if (!vars.TryGetValue(m.Groups[1].Value, out var v) || v.Type == null)
                        throw new SqlError(137, $"Must declare the scalar variable \"{m.Groups[1].Value}\".");
                    v.Value = v.Type.Coerce(Scalar("SELECT " + Translate(m.Groups[2].Value), vars));
                    rowcount = 1;
                }
                else
                {
                    var r = Query(Translate(s), vars);
                    var kw = Regex.Match(s, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                    r.CurCmd = kw == "SELECT" ? (ushort)0xC1 : kw == "INSERT" ? (ushort)0xC3
                        : kw == "DELETE" ? (ushort)0xC4 : kw == "UPDATE" ? (ushort)0xC5 : (ushort)0;
                    results.Add(r);
                    rowcount = r.Count;
                }
            }
        }

        object Scalar(string sql, Dictionary<string, Var> vars)
        {
            var r = Query(sql, vars);
            return r.Rows.Count > 0 ? r.Rows[0][0] : null;
        }

        Result Query(string sql, Dictionary<string, Var> vars)
        {
            var r = new Result();
            try
            {
                using (var cmd = db.CreateCommand())
                {
                    cmd.CommandText = sql;
                    foreach (Match pm in Regex.Matches(CodeOnly(sql), @"@\w+"))
                    {
                        if (cmd.Parameters.Contains(pm.Value)) continue;
                        if (!vars.TryGetValue(pm.Value == "@__rowcount" ? "@@ROWCOUNT" : pm.Value, out var v))
                            throw new SqlError(137, $"Must declare the scalar variable \"{pm.Value}\".");
                        cmd.Parameters.AddWithValue(pm.Value, ToDb(v.Value));
                    }
                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.FieldCount == 0) { r.Count = rd.RecordsAffected; return r; }
                        while (rd.Read())
                        {
                            var row = new object[rd.FieldCount];
                            rd.GetValues(row);
                            r.Rows.Add(row.Select(x => x is DBNull ? null : x).ToArray());
                            if (r.Columns == null) r.Columns = Columns(rd);
                        }
                        if (r.Columns == null) r.Columns = Columns(rd);
                        for (int c = 0; c < r.Columns.Count; c++)
                            r.Columns[c].Type = r.Columns[c].Type.Fit(r.Rows.Select(x => x[c]));
                        r.Count = r.Rows.Count;
                    }
                }
                return r;
            }
            catch (SqliteException e) { Console.Error.WriteLine(e.Message + " in: " + sql); throw Map(e); }
        }

        static List<Column> Columns(SqliteDataReader rd)
        {
            var cols = new List<Column>();
            for (int i = 0; i < rd.FieldCount; i++)
            {
                string t;
                try { t = rd.GetDataTypeName(i); } catch { t = ""; }
                // "TEXT" is SQLite's storage class of an expression column (the schema declares nvarchar).
                cols.Add(new Column { Name = rd.GetName(i), Type = TdsType.Parse(t == "TEXT" ? "" : t) });
            }
            return cols;
        }

        static readonly (string pattern, int number, string format)[] errors =
        {
            ("UNIQUE constraint failed: ([^']*)", 2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({0})."),
            ("NOT NULL constraint failed: ([^']*)", 515, "Cannot insert the value NULL into column '{0}'; column does not allow nulls."),
            ("FOREIGN KEY constraint failed()", 547, "The statement conflicted with a FOREIGN KEY constraint."),
            ("no such table: ([^']*)", 208, "Invalid object name '{0}'."),
            ("no such column: ([^']*)", 207, "Invalid column name '{0}'."),
            ("near \"(.*?)\": syntax error", 102, "Incorrect syntax near '{0}'."),
        };

        static SqlError Map(SqliteException e)
        {
            foreach (var (pattern, number, format) in errors)
            {
                var m = Regex.Match(e.Message, pattern);
                if (m.Success) return new SqlError(number, string.Format(format, m.Groups[1].Value));
            }
            // Any SQLite error not matched above comes back as number 50000 with SQLite's own
            // message, where SQL Server would give its own number and text for that error.
            return new SqlError(50000, e.Message);
        }

        static object ToDb(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DateTime t: return t.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case string _: case double _: return v;
                default: return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            }
        }

        // ---- T-SQL text handling -------------------------------------------------------------

        /// <summary>Splits T-SQL into pieces: code (true) or quoted text, bracketed names, -- comments (false).</summary>
        static List<(bool code, string text)> Segments(string sql)
        {
            var list = new List<(bool, string)>();
            int i = 0, start = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
                char close = c == '\'' ? '\'' : c == '[' ? ']' : '\0';
                if (close == '\0' && two != "--") { i++; continue; }
                if (i > start) list.Add((true, sql.Substring(start, i - start)));
                int j = i + 1;
                if (two == "--") j = sql.IndexOf('\n', i) < 0 ? sql.Length - 1 : sql.IndexOf('\n', i);
                else
                    while (j < sql.Length && !(sql[j] == close && !(close != ']' && j + 1 < sql.Length && sql[j + 1] == close))) j += sql[j] == close ? 2 : 1;
                j = Math.Min(j + 1, sql.Length);
                list.Add((false, sql.Substring(i, j - i)));
                i = start = j;
            }
            if (start < sql.Length) list.Add((true, sql.Substring(start)));
            return list;
        }

        static string CodeOnly(string sql) => string.Concat(Segments(sql).Select(s => s.code ? s.text : " "));

        static string StripComments(string sql)
        {
            var sb = new StringBuilder();
            foreach (var s in Segments(sql))
                sb.Append(!s.code && s.text.StartsWith("--") ? " " : s.text);
            return sb.ToString();
        }

        static List<string> SplitTop(string sql, char sep)
        {
            var parts = new List<string>();
            var cur = new StringBuilder();
            int depth = 0;
            foreach (var s in Segments(sql))
            {
                if (!s.code) { cur.Append(s.text); continue; }
                foreach (char c in s.text)
                {
                    if (c == '(') depth++;
                    if (c == ')') depth--;
                    if (c == sep && depth == 0) { parts.Add(cur.ToString()); cur.Clear(); }
                    else cur.Append(c);
                }
            }
            parts.Add(cur.ToString());
            return parts;
        }

        static List<string> SplitStatements(string sql) =>
            SplitTop(sql, ';').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();

        static readonly (string pattern, string replacement)[] rewrites =
        {
            (@"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')"),
            (@"@@ROWCOUNT\b", "@__rowcount"),
            (@"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER"),
            (@"\(\s*max\s*\)", "(-1)"),
        };

        /// <summary>Rewrites one T-SQL statement of the supported subset into SQLite's dialect.</summary>
        public static string Translate(string tsql)
        {
            var segs = Segments(tsql.Trim().TrimEnd(';'));
            var sb = new StringBuilder();
            for (int k = 0; k < segs.Count; k++)
            {
                var text = segs[k].text;
                if (text.Equals("[dbo]", StringComparison.OrdinalIgnoreCase) && k + 1 < segs.Count && segs[k + 1].text.StartsWith("."))
                {
                    segs[k + 1] = (true, segs[k + 1].text.Substring(1));
                    continue;
                }
                if (segs[k].code)
                    foreach (var (p, rep) in rewrites) text = Regex.Replace(text, p, rep, RegexOptions.IgnoreCase);
                sb.Append(text);
            }
            var sql = sb.ToString();
            // TOP becomes LIMIT only when it directly follows the statement's first SELECT and is
            // a plain number. TOP with a variable or inside a subquery goes to SQLite unchanged,
            // though SQL Server accepts both.
            var top = Regex.Match(sql, @"^(\s*SELECT\s+)TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + top.Groups[2].Value + top.Groups[3].Value;
            return sql;
        }
    }
}

// Stands in for Microsoft SQL Server's T-SQL: splits a batch into statements and writes each as
// PostgreSQL. Names: every name, bracketed or not, is the lower-case PostgreSQL name, so [T] and t are
// one table as in SQL Server; result columns get back the case the statement or the table's DDL gave.
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

/// <summary>
/// Lex turns a batch into tokens, Split cuts them into statements, and Statement rewrites each one,
/// calling Render and Function for its clauses and expressions. Command, Quiet and Definition hold
/// what the last Statement call found, while _local keeps gathering names across calls. Statement
/// copies those names into the shared Session.Names under its lock, so that ColumnName and Error
/// can give later results and errors the case the SQL gave.
/// </summary>
enum K { Word, Quoted, Str, Num, Hex, Var, Sys, Op, Raw }

record Tok(K K, string T, int P = -1)
{
    public string U => K is K.Word or K.Op or K.Var or K.Sys ? T.ToUpperInvariant() : "";
}

class Translator
{
    readonly Session _s;
    readonly Dictionary<string, string> _local = new();
    /// <summary>Parameters and variables the statement uses, lower-case with '@'.</summary>
    public readonly HashSet<string> Variables = new();
    /// <summary>INSERT, UPDATE, DELETE or SELECT; "" for a statement that counts no rows.</summary>
    public string Command = "";
    /// <summary>A statement whose PostgreSQL form returns a row that SQL Server's does not.</summary>
    public bool Quiet;
    /// <summary>DDL, whose names are kept in the catalog's tds_names for later result columns.</summary>
    public bool Definition;

    /// <summary>The names the statement wrote, as "lower=Original" lines.</summary>
    public string Names => string.Join("\n", _local.Select(x => x.Key + "=" + x.Value));

    public Translator(Session s) { _s = s; }

    static char At(string s, int i) => i < s.Length ? s[i] : '\0';
    static bool IsId(char c) => char.IsLetterOrDigit(c) || c is '_' or '$' or '#' or '@';

    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i];
            int start = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && At(s, i + 1) == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; continue; }
            if (c is 'N' or 'n' && At(s, i + 1) == '\'') c = s[++i];
            if (c is '\'' or '[' or '"')
            {
                char close = c == '[' ? ']' : c;
                var sb = new StringBuilder();
                for (i++; i < s.Length; sb.Append(s[i++]))
                    if (s[i] == close) { if (At(s, i + 1) != close) break; i++; }
                i++;
                r.Add(new Tok(c == '\'' ? K.Str : K.Quoted, sb.ToString(), start));
            }
            else if (c == '0' && At(s, i + 1) is 'x' or 'X')
            {
                for (i += 2; Uri.IsHexDigit(At(s, i)); i++) { }
                r.Add(new Tok(K.Hex, s[(start + 2)..i], start));
            }
            else if (char.IsDigit(c) || c == '.' && char.IsDigit(At(s, i + 1)))
            {
                while (char.IsDigit(At(s, i)) || At(s, i) == '.') i++;
                if (At(s, i) is 'e' or 'E' && (char.IsDigit(At(s, i + 1)) || At(s, i + 1) is '+' or '-')) for (i += 2; char.IsDigit(At(s, i)); i++) { }
                r.Add(new Tok(K.Num, s[start..i], start));
            }
            else if (IsId(c))
            {
                while (IsId(At(s, i))) i++;
                var t = s[start..i];
                r.Add(new Tok(t.StartsWith("@@") ? K.Sys : t[0] == '@' ? K.Var : K.Word, t, start));
            }
            else
            {
                var two = s.Substring(i, Math.Min(2, s.Length - i));
                i += two is "<>" or "<=" or ">=" or "!=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=" or "::" or "||" ? 2 : 1;
                r.Add(new Tok(K.Op, s[start..i], start));
            }
        }
        return r;
    }

    public static readonly HashSet<string> Starters = new() { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "CREATE", "ALTER", "DROP", "EXEC", "EXECUTE", "TRUNCATE", "PRINT", "RETURN", "USE", "COMMIT", "ROLLBACK", "SAVE", "WITH", "MERGE", "GO", "WHILE", "RAISERROR", "THROW", "GRANT", "DENY", "REVOKE", "DBCC", "WAITFOR" };
    static readonly HashSet<string> Objects = new() { "TABLE", "VIEW", "INDEX", "COLUMN", "CONSTRAINT", "PROCEDURE", "PROC", "FUNCTION", "SCHEMA", "DATABASE", "SEQUENCE", "TRIGGER", "TYPE" };

    /// <summary>T-SQL needs no ';' between statements: a statement starts at its first keyword.</summary>
    public static List<List<Tok>> Split(List<Tok> ts)
    {
        var r = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, cases = 0, dml = 0;
        bool set = false;
        void Flush() { if (cur.Count > 0) r.Add(cur); cur = new List<Tok>(); dml = 0; set = false; }
        for (int i = 0; i < ts.Count; i++)
        {
            var t = ts[i];
            var u = t.K == K.Word ? t.U : "";
            if (t.T == ";" && depth == 0 && !Routine(cur)) { Flush(); continue; }
            if (t.K == K.Op && t.T == "(") depth++;
            if (t.K == K.Op && t.T == ")") depth--;
            if (depth == 0 && u.Length > 0)
            {
                if (u == "CASE") cases++;
                if (cases > 0 && u is "END" or "ELSE")
                {
                    if (u == "END") cases--;
                    cur.Add(t);
                    continue;
                }
                if (Starters.Contains(u) && cur.Count > 0 && !Routine(cur))
                {
                    var first = cur[0].U;
                    var prev = cur[^1].U;
                    bool part = u switch
                    {
                        "SELECT" => prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" || first == "INSERT" && dml == 1 && !cur.Any(x => x.U == "VALUES") || first == "WITH" && dml == 0 || first == "CREATE" && cur.Any(x => x.U == "VIEW"),
                        "INSERT" or "UPDATE" or "DELETE" or "MERGE" => prev is "ON" or "FOR" or "INSTEAD" or "," || first == "WITH" && dml == 0 || first == "MERGE",
                        "SET" => first == "UPDATE" && !set || first is "ALTER" or "MERGE" || prev is "DELETE" or "UPDATE",
                        "ALTER" => first == "ALTER" && i + 1 < ts.Count && ts[i + 1].U == "COLUMN",
                        "DROP" => first == "ALTER" && (i + 1 >= ts.Count || !Objects.Contains(ts[i + 1].U) || ts[i + 1].U is "COLUMN" or "CONSTRAINT"),
                        "IF" => Objects.Contains(prev),
                        "WITH" => true,
                        "EXEC" or "EXECUTE" => first == "INSERT" && dml == 1,
                        _ => false
                    };
                    if (!part) Flush();
                }
                if (u is "SELECT" or "INSERT" or "UPDATE" or "DELETE" or "MERGE") dml++;
                if (u == "SET") set = true;
            }
            cur.Add(t);
            if (cur.Count == 1 && (u is "ELSE" or "END" || u == "BEGIN" && (i + 1 >= ts.Count || ts[i + 1].U is not ("TRAN" or "TRANSACTION" or "DISTRIBUTED")))) Flush();
        }
        Flush();
        return r;
    }

    /// <summary>CREATE/ALTER PROCEDURE (or FUNCTION, VIEW, TRIGGER) takes the rest of its batch.</summary>
    public static bool Routine(List<Tok> st) =>
        st.Count > 1 && st[0].U is "CREATE" or "ALTER" && st.Skip(1).Take(3).Any(x => x.U is "PROC" or "PROCEDURE" or "FUNCTION" or "TRIGGER");

    public static string Identifier(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
    static string Literal(string s) => "'" + s.Replace("'", "''") + "'";

    string Name(string original)
    {
        _local[original.ToLowerInvariant()] = original;
        return Identifier(original);
    }

    /// <summary>The name a result column takes: as the statement wrote it, else as a table's DDL did.</summary>
    public string ColumnName(string pg)
    {
        if (pg == "?column?") return "";
        if (_local.TryGetValue(pg, out var n)) return n;
        lock (Session.Names) return Session.Names.TryGetValue(pg, out n) ? n : pg;
    }

    static int Close(List<Tok> ts, int open)
    {
        for (int i = open, depth = 0; i < ts.Count; i++)
        {
            if (ts[i].K != K.Op) continue;
            if (ts[i].T == "(") depth++;
            if (ts[i].T == ")" && --depth == 0) return i;
        }
        return ts.Count - 1;
    }

    static List<List<Tok>> Split(List<Tok> ts, Func<Tok, bool> at)
    {
        var r = new List<List<Tok>> { new() };
        int depth = 0;
        foreach (var t in ts)
        {
            if (t.K == K.Op && t.T == "(") depth++;
            if (t.K == K.Op && t.T == ")") depth--;
            if (depth == 0 && at(t)) r.Add(new List<Tok>());
            else r[^1].Add(t);
        }
        return r;
    }

    public static List<List<Tok>> SplitList(List<Tok> ts) => Split(ts, x => x.T == ",");

    static List<Tok> Range(List<Tok> ts, int from, int to) => ts.GetRange(from, Math.Max(0, to - from));

    /// <summary>A statement as PostgreSQL takes it, or null for one that has nothing to do there.</summary>
    public string Statement(List<Tok> st)
    {
        var ts = new List<Tok>(st);
        var first = ts[0].U;
        var second = ts.Count > 1 ? ts[1].U : "";
        Command = first is "INSERT" or "UPDATE" or "DELETE" or "MERGE" ? first : first is "SELECT" or "WITH" ? "SELECT" : "";
        string sql = null;
        if (first == "INSERT" && second != "INTO") ts.Insert(1, new Tok(K.Word, "INTO"));
        if (first == "DELETE" && second is not ("FROM" or "TOP")) ts.Insert(1, new Tok(K.Word, "FROM"));
        if (first == "UPDATE" && ts.Count > 2 && ts[2].U == "SET") UpdateFrom(ts);
        if (first == "MERGE" && second != "INTO") ts.Insert(1, new Tok(K.Word, "INTO"));
        if (first is "UPDATE" or "MERGE")
            // SET T.Col = ...: PostgreSQL names the target column alone.
            for (int i = 1, depth = 0, set = 0; i + 3 < ts.Count; i++)
            {
                depth += ts[i].T == "(" ? 1 : ts[i].T == ")" ? -1 : 0;
                if (depth == 0 && ts[i].U is "SET" or "WHERE" or "FROM" or "WHEN" or "OUTPUT") set = ts[i].U == "SET" ? 1 : 0;
                if (set == 1 && depth == 0 && (ts[i].U == "SET" || ts[i].T == ",") && ts[i + 2].T == "." && ts[i + 4 < ts.Count ? i + 4 : i].T == "=") ts.RemoveRange(i + 1, 2);
            }
        if (first == "CREATE" && ts.FindIndex(x => x.U == "INDEX") is var ix and > 0 and < 5)
        {
            int on = ts.FindIndex(x => x.U == "ON");
            int end = Parts(ts, on + 1, out var table);
            sql = (ts.Any(x => x.U == "UNIQUE") ? "CREATE UNIQUE INDEX " : "CREATE INDEX ") + Identifier(table[^1] + "." + ts[ix + 1].T) + " ON " + Render(Range(ts, on + 1, end)) + " " + Render(ts.Skip(end).ToList());
        }
        else if (first == "CREATE" && second == "TABLE")
        {
            int open = ts.FindIndex(x => x.T == "(");
            int close = Close(ts, open);
            sql = (ts[2].T.StartsWith('#') ? "CREATE TEMP TABLE " : "CREATE TABLE ") + Render(Range(ts, 2, open)) + " (" + string.Join(", ", Split(Range(ts, open + 1, close), x => x.T == ",").Select(Column)) + ") " + Render(ts.Skip(close + 1).ToList());
        }
        else if (first == "ALTER" && second == "TABLE")
        {
            int end = Parts(ts, 2, out _);
            var table = Render(Range(ts, 2, end));
            var action = end < ts.Count ? ts[end].U : "";
            if (action == "WITH") { ts.RemoveRange(end, 2); action = ts[end].U; }
            // The whole statement then does nothing. A constraint switched to NOCHECK stays
            // enforced, unlike SQL Server, which stops checking it.
            if (action is "CHECK" or "NOCHECK") return null;
            var rest = ts.Skip(end + 1).ToList();
            if (action == "ADD" && rest.Count > 3 && rest[0].U == "CONSTRAINT" && rest[2].U == "DEFAULT" && rest.FindIndex(x => x.U == "FOR") is var f and > 0)
                sql = $"ALTER TABLE {table} ALTER COLUMN {Render(rest.Skip(f + 1).ToList())} SET DEFAULT {Render(Range(rest, 3, f))}";
            else if (action == "ADD" && rest[0].U is not ("CONSTRAINT" or "PRIMARY" or "UNIQUE" or "FOREIGN" or "CHECK"))
                sql = $"ALTER TABLE {table} ADD " + string.Join(", ADD ", Split(rest, x => x.T == ",").Select(Column));
            else if (action == "ALTER" && rest[0].U == "COLUMN")
            {
                var column = Render(Range(rest, 1, 2));
                int typeEnd = rest.Count > 3 && rest[3].T == "(" ? Close(rest, 3) + 1 : 3;
                var type = Type(Range(rest, 2, typeEnd));
                sql = $"ALTER TABLE {table} ALTER COLUMN {column} TYPE {type} USING {column}::{type}";
                if (rest.Skip(typeEnd).Any(x => x.U == "NULL"))
                    sql += $", ALTER COLUMN {column} " + (rest.Skip(typeEnd).Any(x => x.U == "NOT") ? "SET NOT NULL" : "DROP NOT NULL");
            }
        }
        else if (first == "ALTER" && second == "DATABASE") return null;
        else if (first == "ALTER" && second == "SCHEMA" && ts.FindIndex(x => x.U == "TRANSFER") is var tr and > 0)
            sql = "ALTER TABLE " + Render(ts.Skip(tr + 1).ToList()) + " SET SCHEMA " + Render(Range(ts, 2, tr));
        else if (first == "DROP" && second == "INDEX")
        {
            int on = ts.FindIndex(x => x.U == "ON");
            Parts(ts, on > 0 ? on + 1 : 2, out var table);
            var index = on > 0 ? ts[2].T : table[^1];
            if (on < 0) table.RemoveAt(table.Count - 1);
            sql = "DROP INDEX " + (table.Count > 1 ? Identifier(table[0]) + "." : "") + Identifier(table[^1] + "." + index);
        }
        else if (first is "EXEC" or "EXECUTE" && second == "SP_RENAME")
        {
            // sp_rename is a function of the stand-in's catalog setup (Program.cs).
            var args = ts.Where(x => x.K == K.Str).Select(x => x.T).ToList();
            Name(args[1]);
            Quiet = true;
            sql = "SELECT sp_rename(" + string.Join(", ", args.Select(Literal)) + ")";
        }
        sql ??= Render(ts);
        Definition = first is "CREATE" or "ALTER" or "EXEC" or "EXECUTE";
        lock (Session.Names)
            foreach (var (l, n) in _local)
                if (Definition) Session.Names[l] = n;
                else Session.Names.TryAdd(l, n);
        return sql;
    }

    /// <summary>UPDATE a SET ... FROM t a [JOIN u b ON c] WHERE w, as PostgreSQL writes it:
    /// UPDATE t AS a SET ... [FROM u b] WHERE c AND w.</summary>
    static void UpdateFrom(List<Tok> ts)
    {
        int from = -1;
        for (int i = 3, depth = 0; i < ts.Count && from < 0; i++)
        {
            depth += ts[i].T == "(" ? 1 : ts[i].T == ")" ? -1 : 0;
            if (depth == 0 && ts[i].U == "FROM") from = i;
        }
        if (from < 0) return;
        int end = Parts(ts, from + 1, out _);
        int alias = end < ts.Count && ts[end].U == "AS" ? end + 1 : end;
        if (alias >= ts.Count || !ts[alias].T.Equals(ts[1].T, StringComparison.OrdinalIgnoreCase)) return;
        var target = Range(ts, from + 1, end);
        var rest = ts.Skip(alias + 1).ToList();
        int where = rest.FindIndex(x => x.U == "WHERE");
        var joins = where < 0 ? rest : Range(rest, 0, where);
        var condition = where < 0 ? new List<Tok>() : rest.Skip(where + 1).ToList();
        var r = new List<Tok> { ts[0] };
        r.AddRange(target);
        r.Add(new Tok(K.Word, "AS"));
        r.Add(ts[1]);
        r.AddRange(Range(ts, 2, from));
        int join = joins.FindIndex(x => x.U == "JOIN");
        int on = joins.FindIndex(x => x.U == "ON");
        if (joins.Count > 0 && joins[0].T == ",") { r.Add(new Tok(K.Word, "FROM")); r.AddRange(joins.Skip(1)); }
        else if (join >= 0 && on > join)
        {
            int next = joins.FindIndex(on, x => x.U is "JOIN" or "INNER" or "LEFT" or "RIGHT" or "CROSS" or "FULL");
            if (next < 0) next = joins.Count;
            r.Add(new Tok(K.Word, "FROM"));
            r.AddRange(Range(joins, join + 1, on));
            r.AddRange(joins.Skip(next));
            condition = Range(joins, on + 1, next).Append(new Tok(K.Raw, condition.Count > 0 ? "AND (" : "")).Concat(condition).Append(new Tok(K.Raw, condition.Count > 0 ? ")" : "")).ToList();
        }
        if (condition.Count > 0) { r.Add(new Tok(K.Word, "WHERE")); r.AddRange(condition); }
        ts.Clear();
        ts.AddRange(r);
    }

    /// <summary>Reads a dotted name from position i; returns the position after it.</summary>
    static int Parts(List<Tok> ts, int i, out List<string> parts)
    {
        parts = new List<string>();
        for (; i < ts.Count && ts[i].K is K.Word or K.Quoted; i += 2)
        {
            parts.Add(ts[i].T.ToLowerInvariant());
            if (i + 1 >= ts.Count || ts[i + 1].T != ".") return i + 1;
        }
        return i;
    }

    /// <summary>A column definition: its name, its type as PostgreSQL writes it, then the rest.</summary>
    string Column(List<Tok> d)
    {
        if (d[0].U is "CONSTRAINT" or "PRIMARY" or "UNIQUE" or "FOREIGN" or "CHECK" || d.Count < 2) return Render(d);
        int typeEnd = d.Count > 2 && d[2].T == "(" ? Close(d, 2) + 1 : 2;
        return Render(d.GetRange(0, 1)) + " " + Type(Range(d, 1, typeEnd)) + " " + Render(d.Skip(typeEnd).ToList());
    }

    /// <summary>A SQL Server type name as PostgreSQL's.</summary>
    static string Type(List<Tok> t)
    {
        var name = t[0].T.ToLowerInvariant();
        var args = t.Count > 2 ? string.Join("", t.Skip(2).Take(t.Count - 3).Select(x => x.T)) : "";
        // A varchar or nvarchar without a length becomes unbounded text here, whereas SQL Server
        // gives it length 1 in a declaration and 30 in CAST or CONVERT.
        bool max = args.Equals("max", StringComparison.OrdinalIgnoreCase) || args == "";
        // datetime2 without a precision gets PostgreSQL's default of 6 fractional digits, and
        // datetime2(7) is cut to 6, where SQL Server defaults to 7 and keeps it. datetime becomes
        // timestamp(3), which keeps every millisecond, unlike SQL Server's datetime, which rounds
        // to .000, .003 or .007 seconds.
        return name switch
        {
            "nvarchar" or "varchar" => max ? "text" : $"varchar({args})",
            "nchar" or "char" => max ? "char(1)" : $"char({args})",
            "sysname" => "varchar(128)",
            "ntext" or "text" or "xml" or "sql_variant" or "hierarchyid" => "text",
            "varbinary" or "binary" or "image" or "rowversion" or "timestamp" => "bytea",
            "bit" => "boolean",
            "tinyint" => "public.tinyint", // the catalog's domain (Program.Setup)
            "datetime" or "smalldatetime" => "timestamp(3)",
            "datetime2" => max ? "timestamp" : $"timestamp({Math.Min(6, int.Parse(args))})",
            "datetimeoffset" => "timestamptz",
            "uniqueidentifier" => "uuid",
            "money" or "smallmoney" => "numeric(19,4)",
            "float" => "double precision",
            _ => args == "" ? name : $"{name}({args})"
        };
    }

    static readonly Dictionary<string, string> Styles = new()
    {
        ["101"] = "MM/DD/YYYY", ["103"] = "DD/MM/YYYY", ["104"] = "DD.MM.YYYY", ["105"] = "DD-MM-YYYY", ["110"] = "MM-DD-YYYY",
        ["111"] = "YYYY/MM/DD", ["112"] = "YYYYMMDD", ["120"] = "YYYY-MM-DD HH24:MI:SS", ["20"] = "YYYY-MM-DD HH24:MI:SS",
        ["121"] = "YYYY-MM-DD HH24:MI:SS.MS", ["23"] = "YYYY-MM-DD", ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS", ["108"] = "HH24:MI:SS"
    };

    static string Part(List<Tok> p) => p[0].T.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "wk" or "ww" or "week" => "week", "dw" or "w" or "weekday" => "weekday",
        "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute", "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
        _ => "day"
    };

    static readonly HashSet<string> Hints = new() { "NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "TABLOCK", "TABLOCKX", "XLOCK", "READPAST", "NOWAIT", "INDEX", "PAGLOCK", "SERIALIZABLE", "READCOMMITTED", "REPEATABLEREAD", "PAD_INDEX", "STATISTICS_NORECOMPUTE", "IGNORE_DUP_KEY", "ALLOW_ROW_LOCKS", "ALLOW_PAGE_LOCKS", "FILLFACTOR", "ONLINE", "DATA_COMPRESSION", "SORT_IN_TEMPDB", "DROP_EXISTING" };

    /// <summary>An expression, a clause list or a whole statement in PostgreSQL's words.</summary>
    public string Render(List<Tok> ts)
    {
        var o = new List<string>();
        string limit = null;
        for (int i = 0; i < ts.Count; i++)
        {
            var t = ts[i];
            Tok Next(int k = 1) => i + k < ts.Count ? ts[i + k] : new Tok(K.Raw, "");
            if (t.T.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase) && Next().T == "." && i + 2 < ts.Count)
            {
                // SQL Server's INFORMATION_SCHEMA views, with names in the case the DDL gave them.
                o.Add("sys.information_schema_" + ts[i + 2].T.ToLowerInvariant());
                i += 2;
                continue;
            }
            switch (t.K)
            {
                case K.Quoted: o.Add(Name(t.T)); continue;
                case K.Str: o.Add(Literal(t.T)); continue;
                case K.Hex: o.Add($"'\\x{t.T}'::bytea"); continue;
                case K.Num: case K.Raw: o.Add(t.T); continue;
                case K.Var: Variables.Add(t.T.ToLowerInvariant()); o.Add(t.T.ToLowerInvariant()); continue;
                case K.Sys:
                    // @@ERROR is always 0 here, while in SQL Server it holds the error number of
                    // the previous statement. Any @@ name not listed gives 'localhost', whatever
                    // SQL Server would return for it.
                    o.Add(t.U switch
                    {
                        "@@ROWCOUNT" => _s.RowCount.ToString(), "@@IDENTITY" => "scope_identity()",
                        "@@TRANCOUNT" => _s.InTransaction ? "1" : "0", "@@SPID" => "pg_backend_pid()", "@@ERROR" => "0",
                        "@@VERSION" => "'Microsoft SQL Server stand-in on PostgreSQL'", _ => "'localhost'"
                    });
                    continue;
                case K.Op when t.T == "(":
                    int close = Close(ts, i);
                    o.Add("(" + Render(Range(ts, i + 1, close)) + ")");
                    i = close;
                    continue;
                case K.Op: o.Add(t.T); continue;
            }
            var u = t.U;
            // A table named like a function (Log, Year...) is no call after INTO, FROM and the like.
            bool table = i > 0 && (ts[i - 1].T == "." || ts[i - 1].U is "INTO" or "FROM" or "JOIN" or "TABLE" or "UPDATE" or "REFERENCES");
            if (Next().T == "(" && !table && Function(ts, ref i, o)) continue;
            switch (u)
            {
                case "SELECT":
                    o.Add(u);
                    if (Next().U is "DISTINCT" or "ALL") o.Add(ts[++i].U);
                    if (Next().U != "TOP") continue;
                    i += 2;
                    if (ts[i].T == "(") { int e = Close(ts, i); limit = Render(Range(ts, i + 1, e)); i = e; }
                    else limit = Render(Range(ts, i, i + 1));
                    // TOP n PERCENT drops the limit entirely, so every row comes back, where SQL
                    // Server returns n percent of them; only TOP 100 PERCENT gives the same rows.
                    if (Next().U == "PERCENT") { i++; limit = null; } // TOP 100 PERCENT, as views write it
                    // WITH TIES is dropped, so rows tied with the last one in ORDER BY are not
                    // added as SQL Server adds them.
                    if (Next().U == "WITH" && Next(2).U == "TIES") i += 2;
                    continue;
                // TOP in UPDATE, DELETE or INSERT is dropped with its count, so every matching row
                // is affected, unlike SQL Server, which stops at that count.
                case "TOP": i += Next().T == "(" ? Close(ts, i + 1) - i : 1; continue;
                case "CLUSTERED" or "NONCLUSTERED" or "ROWGUIDCOL": continue;
                case "TEXTIMAGE_ON" or "COLLATE": i++; continue;
                case "ON" when Next().T.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) && Next(2).U != "KEY": i++; continue;
                case "WITH" when Next().T == "(" && (Hints.Contains(Next(2).U) || Next(3).T == "="): i = Close(ts, i + 1); continue;
                case "IDENTITY":
                    if (Next().T == "(") i = Close(ts, i + 1);
                    o.Add("GENERATED BY DEFAULT AS IDENTITY");
                    continue;
                case "CROSS" when Next().U == "APPLY": o.Add("CROSS JOIN LATERAL"); i++; continue;
                case "OUTER" when Next().U == "APPLY" && Next(2).T == "(":
                    int end = Close(ts, i + 2);
                    o.Add("LEFT JOIN LATERAL (" + Render(Range(ts, i + 3, end)) + ")");
                    i = end;
                    if (Next().U == "AS") { o.Add("AS"); i++; }
                    if (Next().K is K.Word or K.Quoted) o.Add(Render(Range(ts, ++i, i + 1)));
                    o.Add("ON TRUE");
                    continue;
                case "AS" when Next().K == K.Str: o.Add("AS " + Name(ts[++i].T)); continue;
                case "CURRENT_TIMESTAMP": o.Add("LOCALTIMESTAMP"); continue;
            }
            if (Next().T != "(") _local.TryAdd(t.T.ToLowerInvariant(), t.T);
            o.Add(t.T[0] == '#' ? Identifier(t.T) : t.T);
        }
        if (limit != null) o.Add("LIMIT " + limit);
        var sb = new StringBuilder();
        for (int i = 0; i < o.Count; i++)
        {
            if (i > 0 && o[i] != "." && o[i - 1] != "." && o[i].Length > 0) sb.Append(' ');
            sb.Append(o[i]);
        }
        return sb.ToString();
    }

    /// <summary>T-SQL functions that PostgreSQL writes otherwise; false leaves the call as it is.</summary>
    bool Function(List<Tok> ts, ref int i, List<string> o)
    {
        var name = ts[i].U;
        int close = Close(ts, i + 1);
        var args = Split(Range(ts, i + 2, close), x => x.T == ",");
        if (args.Count == 1 && args[0].Count == 0) args.Clear();
        string A(int k) => Render(args[k]);
        string r;
        switch (name)
        {
            case "GETDATE" or "SYSDATETIME": r = "LOCALTIMESTAMP"; break;
            case "GETUTCDATE" or "SYSUTCDATETIME": r = "(now() AT TIME ZONE 'utc')"; break;
            // NEWSEQUENTIALID gives a random uuid, so its values do not ascend as SQL Server's do.
            case "NEWID" or "NEWSEQUENTIALID": r = "gen_random_uuid()"; break;
            // The table argument of IDENT_CURRENT is ignored, while SQL Server reports the last
            // identity value of the named table from any session.
            case "IDENT_CURRENT": r = "scope_identity()"; break;
            case "LEN": r = $"length(rtrim(CAST({A(0)} AS text)))"; break;
            case "DATALENGTH": r = $"octet_length({A(0)})"; break;
            // COALESCE takes its type from all its arguments, while SQL Server's ISNULL takes the
            // first argument's type. ISNULL on a varchar(2) column with 'long' is therefore not
            // cut to two characters here.
            case "ISNULL": r = $"COALESCE({A(0)}, {A(1)})"; break;
            case "IIF": r = $"(CASE WHEN {A(0)} THEN {A(1)} ELSE {A(2)} END)"; break;
            case "CHARINDEX":
                r = args.Count < 3 ? $"strpos({A(1)}, {A(0)})" : $"(CASE WHEN strpos(substr({A(1)}, {A(2)}), {A(0)}) = 0 THEN 0 ELSE strpos(substr({A(1)}, {A(2)}), {A(0)}) + {A(2)} - 1 END)";
                break;
            case "DATEADD":
                var p = Part(args[0]);
                var unit = p switch { "quarter" => "3 month", "week" => "7 day", "dayofyear" or "weekday" => "1 day", _ => "1 " + p };
                r = $"(CAST({A(2)} AS timestamp) + CAST({A(1)} AS int) * INTERVAL '{unit}')";
                break;
            case "DATEDIFF": r = $"datediff('{Part(args[0])}', CAST({A(1)} AS timestamp), CAST({A(2)} AS timestamp))"; break;
            case "DATEPART" or "YEAR" or "MONTH" or "DAY":
                var part = name == "DATEPART" ? Part(args[0]) : name.ToLowerInvariant();
                var date = $"CAST({A(args.Count - 1)} AS timestamp)";
                r = part == "weekday" ? $"(CAST(extract(dow FROM {date}) AS int) + 1)" : $"CAST(extract({(part == "dayofyear" ? "doy" : part)} FROM {date}) AS int)";
                break;
            // TRY_CONVERT and TRY_CAST become plain CAST, so a value that cannot convert raises an
            // error instead of giving NULL as SQL Server does.
            case "CONVERT" or "TRY_CONVERT":
                var type = Type(args[0]);
                var style = args.Count > 2 && Styles.TryGetValue(args[2][0].T, out var f) ? f : null;
                r = style == null ? $"CAST({A(1)} AS {type})"
                    : type is "text" || type.StartsWith("varchar") || type.StartsWith("char") ? $"CAST(to_char({A(1)}, '{style}') AS {type})"
                    : $"CAST(to_timestamp({A(1)}, '{style}') AS {type})";
                break;
            case "CAST" or "TRY_CAST":
                var parts = Split(Range(ts, i + 2, close), x => x.U == "AS");
                r = $"CAST({Render(parts.Take(parts.Count - 1).SelectMany(x => x).ToList())} AS {Type(parts[^1])})";
                break;
            case "COUNT" when close + 1 >= ts.Count || ts[close + 1].U != "OVER":
                r = $"CAST(count({Render(Range(ts, i + 2, close))}) AS int)";
                break;
            case "COUNT_BIG": r = $"count({Render(Range(ts, i + 2, close))})"; break;
            // SQL Server's SUM is of its argument's type (an int for ints): the catalog's public.sum.
            case "SUM": r = $"public.sum({Render(Range(ts, i + 2, close))})"; break;
            case "DB_NAME" when args.Count == 0: r = "current_database()"; break;
            // Any property but EngineEdition gives the same version string, whatever SQL Server
            // would return for that property.
            case "SERVERPROPERTY": r = args[0][0].T.Equals("EngineEdition", StringComparison.OrdinalIgnoreCase) ? "3" : "'13.0.4001.0'"; break;
            case "SUSER_SNAME" or "SUSER_NAME" or "USER_NAME": r = "current_user"; break;
            case "HOST_NAME": r = "'localhost'"; break;
            case "LOG" when args.Count == 1: r = $"ln({A(0)})"; break;
            case "LOG10": r = $"log({A(0)})"; break;
            case "ATN2": r = $"atan2({A(0)}, {A(1)})"; break;
            case "SPACE": r = $"repeat(' ', {A(0)})"; break;
            case "REPLICATE": r = $"repeat({A(0)}, {A(1)})"; break;
            case "SQUARE": r = $"power({A(0)}, 2)"; break;
            // A seed argument to RAND is dropped, so RAND(n) does not restart a repeatable
            // sequence as SQL Server's does.
            case "RAND": r = "random()"; break;
            default: return false;
        }
        o.Add(r);
        i = close;
        return true;
    }

    /// <summary>SQL Server's error number and text for a PostgreSQL error, so that callers' catches work.</summary>
    public static (int, string) Error(PostgresException e)
    {
        var m = Regex.Match(e.MessageText, "\"([^\"]+)\"");
        var name = m.Success ? m.Groups[1].Value : "";
        lock (Session.Names) name = string.Join(".", name.Split('.').Select(x => Session.Names.GetValueOrDefault(x, x)));
        var constraint = e.ConstraintName ?? "";
        return e.SqlState switch
        {
            "42P01" => (208, $"Invalid object name '{name}'."),
            "42703" => (207, $"Invalid column name '{name}'."),
            "23505" => (constraint.StartsWith(e.TableName + ".") ? 2601 : 2627,
                $"Violation of PRIMARY KEY or UNIQUE KEY constraint '{constraint}'. Cannot insert duplicate key in object '{e.TableName}'. {e.Detail}"),
            "23503" => (547, $"The statement conflicted with the FOREIGN KEY constraint \"{constraint}\". {e.Detail}"),
            "23502" => (515, $"Cannot insert the value NULL into column '{e.ColumnName}', table '{e.TableName}'; column does not allow nulls."),
            "23514" when e.DataTypeName == "tinyint" => (220, "Arithmetic overflow error for data type tinyint."),
            "23514" => (547, $"The statement conflicted with the CHECK constraint \"{constraint}\"."),
            "42P07" => (2714, $"There is already an object named '{name}' in the database."),
            "42701" => (2705, $"Column names in each table must be unique. Column name '{name}' is specified more than once."),
            "42P04" => (1801, $"Database '{name}' already exists."),
            "3D000" => (911, $"Database '{name}' does not exist."),
            "42601" => (102, "Incorrect syntax: " + e.MessageText),
            "22012" => (8134, "Divide by zero error encountered."),
            "22P02" or "22007" or "22008" => (245, "Conversion failed: " + e.MessageText),
            "22001" => (8152, "String or binary data would be truncated."),
            "22003" => (8115, "Arithmetic overflow error: " + e.MessageText),
            "40P01" => (1205, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction."),
            "42883" => (195, e.MessageText),
            "42704" => (3701, $"Cannot drop '{name}', because it does not exist or you do not have permission."),
            "55006" => (3702, $"Cannot drop database '{name}' because it is currently in use."),
            _ => (50000, e.MessageText)
        };
    }
}

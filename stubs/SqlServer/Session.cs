// Stands in for Microsoft SQL Server: one client connection, its TDS messages (PRELOGIN, LOGIN7, SQL
// batch, RPC sp_executesql, transaction manager, attention) and the T-SQL control flow of a batch
// (IF/ELSE, BEGIN/END, DECLARE/SET/SELECT @v, EXEC(...), transactions), run on PostgreSQL.
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

class Session
{
    readonly TcpClient _client;
    readonly Stream _s;
    NpgsqlConnection _pg;
    string _loginDb = "master", _db = "master";
    bool _inTran, _rpc, _formatOnly;
    string _bulkTable;
    bool _keepIdentity;
    long _tranId = 0x1000;
    byte _packetId;
    TdsWriter _w;
    string _text;
    readonly HashSet<string> _savepoints = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>Parameters of the running RPC and variables of the batch, by lower-case name with '@'.</summary>
    public readonly Dictionary<string, object> Values = new();
    public long RowCount;
    public bool InTransaction => _inTran;
    public static readonly Dictionary<string, string> Names = new();

    public Session(TcpClient client) { _client = client; _s = client.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = Read(out var type, out var status);
                if (msg == null) break;
                _w = new TdsWriter();
                // A reset here only rolls back, clears the variables, turns FMTONLY off and goes
                // back to the login catalog. SQL Server's reset also restores SET options and
                // drops temporary tables.
                if ((status & 0x08) != 0) Reset();
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(msg); break;
                        case 0x01: _rpc = false; Batch(Encoding.Unicode.GetString(msg, Headers(msg), msg.Length - Headers(msg))); break;
                        case 0x03: _rpc = true; Rpc(msg); break;
                        case 0x0E: Transaction(msg); break;
                        case 0x07: BulkLoad(msg); break;
                        // A message is read only after the previous one is answered, so an
                        // attention arrives when nothing is running. It gets a DONE at once and
                        // nothing is cancelled, where SQL Server stops the running batch.
                        case 0x06: _w.Done(0xFD, 0x20, 0, 0); break;
                        default: Fail(new SqlError(50000, $"TDS message type {type} is not handled by the stand-in.")); break;
                    }
                }
                catch (Exception e) when (e is not IOException) { Fail(e); }
                Send(_w.S.ToArray());
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally { _pg?.Dispose(); _client.Dispose(); }
    }

    byte[] Read(out byte type, out byte status)
    {
        var all = new MemoryStream();
        var header = new byte[8];
        type = status = 0;
        bool first = true;
        do
        {
            if (!ReadFull(header)) return null;
            if (first) { type = header[0]; status = header[1]; first = false; }
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFull(body)) return null;
            all.Write(body);
        } while ((header[1] & 1) == 0);
        return all.ToArray();
    }

    bool ReadFull(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r)
            if ((r = _s.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    void Send(byte[] data)
    {
        const int size = 4096 - 8;
        for (int off = 0; off < data.Length || off == 0; off += size)
        {
            int n = Math.Min(size, data.Length - off);
            bool last = off + n >= data.Length;
            var p = new byte[n + 8];
            // Bytes 4 and 5, the SPID, stay 0, where SQL Server puts the session's id there.
            p[0] = 4; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = ++_packetId;
            Array.Copy(data, off, p, 8, n);
            _s.Write(p);
            if (last) break;
        }
    }

    static int Headers(byte[] msg) => BitConverter.ToInt32(msg, 0);

    void PreLogin()
    {
        // VERSION, ENCRYPTION (2: not supported, so no TLS), INSTOPT, THREADID, MARS (off).
        byte[] data = { 13, 0, 0x0F, 0xA1, 0, 0, 2, 0, 0, 0, 0, 0, 0 };
        int[] lengths = { 6, 1, 1, 4, 1 };
        int off = 5 * 5 + 1;
        for (int i = 0; i < 5; i++)
        {
            _w.Byte(i); _w.Byte(off >> 8); _w.Byte(off); _w.Byte(0); _w.Byte(lengths[i]);
            off += lengths[i];
        }
        _w.Byte(0xFF);
        _w.Bytes(data);
    }

    void Login(byte[] m)
    {
        string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        // Only the database name is read from LOGIN7. No user name or password is checked, so
        // every login succeeds, unlike SQL Server.
        var db = Field(68);
        _loginDb = db.Length == 0 ? "master" : db;
        try { Connect(_loginDb); }
        catch (Exception e)
        {
            _w.Message(true, 4060, $"Cannot open database \"{_loginDb}\" requested by the login. The login failed. ({e.Message})", 11);
            _w.Done(0xFD, 2, 0, 0);
            return;
        }
        _w.EnvChange(1, _db, "master");
        _w.EnvChange(7, TdsWriter.Collation, Array.Empty<byte>());
        _w.Token(0xAD, b =>
        {
            b.Byte(1); b.Byte(0x74); b.Byte(0); b.Byte(0); b.Byte(4);
            b.BVarchar("Microsoft SQL Server"); b.Byte(13); b.Byte(0); b.Byte(0x0F); b.Byte(0xA1);
        });
        // The packet size is always reported as 4096 and Send always cuts at that size, whatever
        // the login asked for. SQL Server grants the requested size.
        _w.EnvChange(4, "4096", "4096");
        _w.Done(0xFD, 0, 0, 0);
    }

    /// <summary>A catalog is the PostgreSQL database of the lower-case name; master and the other system
    /// catalogs are "postgres".</summary>
    public static string PgDatabase(string db)
    {
        var l = db.ToLowerInvariant();
        // tempdb, model and msdb all share PostgreSQL's postgres database with master, where SQL
        // Server keeps each one apart.
        return l is "master" or "tempdb" or "model" or "msdb" ? "postgres" : l;
    }

    void Connect(string db)
    {
        var pg = new NpgsqlConnection(Program.PgConnection(PgDatabase(db)));
        pg.Open();
        _pg?.Dispose();
        _pg = pg;
        _db = db;
        // A USE inside a transaction leaves that transaction on the old connection, which is
        // disposed, and resets _inTran. SQL Server keeps the transaction open across USE.
        _inTran = false;
    }

    void Reset()
    {
        if (_inTran) { Sql("ROLLBACK"); _inTran = false; }
        Values.Clear();
        _formatOnly = false;
        if (!string.Equals(_db, _loginDb, StringComparison.OrdinalIgnoreCase)) Connect(_loginDb);
    }

    void Fail(Exception e)
    {
        var (number, text) = e switch
        {
            SqlError s => (s.Number, s.Message),
            PostgresException p => Translator.Error(p),
            _ => (50000, e.Message)
        };
        Program.Log($"  !! {number} {text}");
        _w.Message(true, number, text);
        if (_rpc) { _w.Byte(0x79); _w.Int(0); _w.Done(0xFE, 2, 0, 0); }
        else _w.Done(0xFD, 2, 0, 0);
    }

    void Batch(string tsql)
    {
        Program.Log($"[{_db}] {tsql}");
        Execute(tsql);
        if (_rpc) { _w.Byte(0x79); _w.Int(0); _w.Done(0xFE, 0, 0, 0); }
        else _w.Done(0xFD, 0, 0, 0);
    }

    void Rpc(byte[] m)
    {
        int p = Headers(m);
        int nameLength = BitConverter.ToUInt16(m, p); p += 2;
        string proc;
        // Of the numbered system procedures only 10 is known. Any other number becomes a name
        // looked up among the kept procedures, where SQL Server runs its own system procedure.
        if (nameLength == 0xFFFF) { int id = BitConverter.ToUInt16(m, p); p += 2; proc = id == 10 ? "sp_executesql" : "procedure " + id; }
        else { proc = Encoding.Unicode.GetString(m, p, nameLength * 2); p += nameLength * 2; }
        p += 2;
        var values = new List<(string, object)>();
        while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
        {
            var name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2); p += 1 + m[p] * 2;
            // The status flags are skipped, so output parameters are never sent back to the
            // client, unlike SQL Server.
            p++; // status flags
            values.Add((name, Tds.ReadValue(m, ref p)));
        }
        Values.Clear();
        if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            // The first two values are the statement and its parameter declarations. The
            // declarations are not read, so each parameter keeps the CLR type it arrived as, where
            // SQL Server converts it to its declared type.
            foreach (var (name, value) in values.Skip(2)) Values[name.ToLowerInvariant()] = value;
            Batch((string)values[0].Item2);
        }
        else
        {
            Program.Log($"[{_db}] EXEC {proc}");
            Call(proc, values);
            _w.Byte(0x79); _w.Int(0); _w.Done(0xFE, 0, 0, 0);
        }
    }

    void Transaction(byte[] m)
    {
        int p = Headers(m);
        int request = BitConverter.ToUInt16(m, p); p += 2;
        Program.Log($"[{_db}] transaction request {request}");
        string Name(int at) => Encoding.Unicode.GetString(m, at + 1, m[at] * 2);
        switch (request)
        {
            case 5:
                Begin(m[p] switch { 1 => " ISOLATION LEVEL READ UNCOMMITTED", 3 => " ISOLATION LEVEL REPEATABLE READ", 4 => " ISOLATION LEVEL SERIALIZABLE", 5 => " ISOLATION LEVEL REPEATABLE READ", _ => "" });
                break;
            case 7: End(true); break;
            case 8: Rollback(Name(p)); break;
            case 9: Save(Name(p)); break;
            default: throw new SqlError(50000, "Distributed transactions are not handled by the stand-in.");
        }
        _w.Done(0xFD, 0, 0, 0);
    }

    /// <summary>ROLLBACK to a name saved by SAVE TRANSACTION goes back to it; any other name (the
    /// transaction's own) or none rolls back the whole transaction.</summary>
    void Rollback(string name)
    {
        if (_savepoints.Contains(name)) Sql($"ROLLBACK TO SAVEPOINT {Translator.Identifier(name)}");
        else End(false);
    }

    void Save(string name)
    {
        Sql($"SAVEPOINT {Translator.Identifier(name)}");
        _savepoints.Add(name);
    }

    void Begin(string isolation = "")
    {
        // A BEGIN inside a transaction does nothing, and the first COMMIT ends the whole
        // transaction. SQL Server instead counts nested BEGINs in @@TRANCOUNT and commits only at
        // the outermost COMMIT.
        if (_inTran) return;
        Sql("BEGIN" + isolation);
        _inTran = true;
        _w.EnvChange(8, BitConverter.GetBytes(++_tranId), Array.Empty<byte>());
    }

    void End(bool commit)
    {
        if (!_inTran) throw new SqlError(3902, $"The {(commit ? "COMMIT" : "ROLLBACK")} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        _inTran = false;
        _savepoints.Clear();
        Sql(commit ? "COMMIT" : "ROLLBACK");
        _w.EnvChange(commit ? 9 : 10, Array.Empty<byte>(), BitConverter.GetBytes(_tranId));
    }

    void Sql(string sql) { using var c = new NpgsqlCommand(sql, _pg); c.ExecuteNonQuery(); }

    /// <summary>Runs a T-SQL batch, statement by statement; an error stops the batch and rolls back only
    /// its own statement, as SQL Server leaves a transaction open.</summary>
    void Execute(string tsql)
    {
        var outer = _text;
        _text = tsql;
        try { Run(Translator.Split(Translator.Lex(tsql))); }
        finally { _text = outer; }
    }

    void Run(List<List<Tok>> statements)
    {
        for (int i = 0; i < statements.Count;)
            if (!Run(statements, ref i, true)) break;
    }

    bool Run(List<List<Tok>> sts, ref int i, bool run)
    {
        var st = sts[i++];
        var k = st[0].U;
        if (k == "IF")
        {
            bool c = run && Condition(st.Skip(1).ToList());
            if (!Run(sts, ref i, run && c)) return false;
            if (i < sts.Count && sts[i].Count == 1 && sts[i][0].U == "ELSE") { i++; return Run(sts, ref i, run && !c); }
            return true;
        }
        if (k == "BEGIN" && (st.Count == 1 || st[1].U is not ("TRAN" or "TRANSACTION")))
        {
            while (i < sts.Count && !(sts[i].Count == 1 && sts[i][0].U == "END"))
                if (!Run(sts, ref i, run)) return false;
            i++;
            return true;
        }
        if (!run) return true;
        if (k == "RETURN") return false;
        Statement(st);
        return true;
    }

    bool Condition(List<Tok> cond)
    {
        var t = new Translator(this);
        var sql = "SELECT CASE WHEN " + t.Render(cond) + " THEN 1 ELSE 0 END";
        return Convert.ToInt32(Scalar(sql, t)) == 1;
    }

    object Scalar(string sql, Translator t)
    {
        object result = null;
        Query(sql, t, r => { if (r.FieldCount > 0 && r.Read()) result = r.IsDBNull(0) ? null : r.GetValue(0); });
        return result;
    }

    void Statement(List<Tok> st)
    {
        var k = st[0].U;
        string Second() => st.Count > 1 ? st[1].U : "";
        switch (k)
        {
            case "BEGIN": Begin(); Done(0, -1); return;
            case "COMMIT": End(true); Done(0, -1); return;
            case "ROLLBACK": Rollback(st.Count > 2 ? st[2].T : ""); Done(0, -1); return;
            case "SAVE": Save(st[2].T); return;
            // PRINT sends no message, where SQL Server returns its text as an informational
            // message. GRANT, DENY and REVOKE change no permissions, and DBCC runs nothing.
            case "GO" or "PRINT" or "END" or "ELSE" or "GRANT" or "DENY" or "REVOKE" or "DBCC": return;
            case "USE":
                Connect(st[1].T);
                _w.EnvChange(1, _db, _db);
                return;
            case "DECLARE":
                // Declared types are not kept: a variable holds whatever value its expression
                // yields, or null. SQL Server converts the value to the declared type.
                foreach (var d in Translator.SplitList(st.Skip(1).ToList()).Where(d => d.Count > 0 && d[0].K == K.Var))
                {
                    var init = d.FindIndex(x => x.T == "=");
                    if (init > 0) Assign(d[0].T, d.Skip(init + 1).ToList());
                    else Values[d[0].T.ToLowerInvariant()] = null;
                }
                return;
            case "SET" when st.Count > 2 && st[1].K == K.Var:
                Assign(st[1].T, st.Skip(3).ToList());
                return;
            case "SET" when Second() == "IDENTITY_INSERT":
                if (st[^1].U == "OFF") Reseed(new Translator(this).Render(st.Skip(2).Take(st.Count - 3).ToList()));
                return;
            case "WAITFOR" when Second() == "DELAY":
                Query($"SELECT pg_sleep({TimeSpan.Parse(st[2].T).TotalSeconds})", new Translator(this) { Quiet = true }, null);
                return;
            // With FMTONLY on, statements still run and change data, and only their rows are
            // dropped from the results. SQL Server returns the metadata without running them.
            case "SET" when Second() == "FMTONLY": _formatOnly = st[2].U == "ON"; return;
            // Every other SET option is ignored. For example, SET NOCOUNT ON does not stop the row
            // counts sent with each DONE.
            case "SET": return;
            case "INSERT" when Second() == "BULK":
                // SqlBulkCopy: the rows follow in a bulk load message.
                _bulkTable = new Translator(this).Render(st.Skip(2).TakeWhile(x => x.T != "(").ToList());
                _keepIdentity = st.Any(x => x.U == "KEEP_IDENTITY");
                Done(0, -1);
                return;
            case "EXEC" or "EXECUTE" when st.Any(x => x.U == "SP_TABLECOLLATIONS_100"):
                Values["@tds_name"] = st[^1].T;
                Query("SELECT attnum::int AS colid, attname::text AS name, NULL::bytea AS tds_collation_100, NULL::text AS collation_name " +
                      "FROM pg_attribute WHERE attrelid = object_id(@tds_name)::oid AND attnum > 0 AND NOT attisdropped ORDER BY attnum", new Translator(this) { Variables = { "@tds_name" } }, null);
                return;
            case "EXEC" or "EXECUTE" when Second() == "(":
                var tx = new Translator(this);
                Execute(Scalar("SELECT " + tx.Render(st.Skip(1).ToList()), tx) as string ?? "");
                return;
            case "EXEC" or "EXECUTE" when Second() == "SP_EXECUTESQL":
                Execute(st[2].T);
                return;
            case "SELECT" when st.Count > 2 && st[1].K == K.Var && st[2].T == "=":
                SelectAssign(st);
                return;
            case "CREATE" or "ALTER" when Translator.Routine(st) && st.Skip(1).Take(3).Any(x => x.U is "PROC" or "PROCEDURE"):
                // A procedure is kept as its T-SQL and run by the stand-in on EXEC.
                int at = st.FindIndex(x => x.U is "PROC" or "PROCEDURE") + 1;
                Values["@tds_name"] = Procedure(st, ref at);
                // Procedures are kept by lower-case name with the schema left out. A procedure of
                // the same name in another schema therefore replaces this one, unlike SQL Server.
                Values["@tds_definition"] = _text.Substring(st[0].P);
                Query("INSERT INTO public.tds_procedures VALUES (@tds_name, @tds_definition) ON CONFLICT (name) DO UPDATE SET definition = excluded.definition",
                    new Translator(this) { Variables = { "@tds_name", "@tds_definition" } }, null);
                Done(0, -1);
                return;
            case "DROP" when Second() is "PROC" or "PROCEDURE":
                int from = st.Count > 3 && st[2].U == "IF" ? 4 : 2;
                Values["@tds_name"] = Procedure(st, ref from);
                Query("DELETE FROM public.tds_procedures WHERE name = @tds_name", new Translator(this) { Variables = { "@tds_name" } }, null);
                Done(0, -1);
                return;
            case "EXEC" or "EXECUTE" when Second() != "SP_RENAME":
                int proc = 1;
                if (st.Count > 3 && st[1].K == K.Var && st[2].T == "=") proc = 3;
                Call(Procedure(st, ref proc), Arguments(st.Skip(proc).ToList()));
                return;
        }
        // Any statement that starts with a word that is not a known starter is taken as a
        // procedure call. SQL Server allows EXEC to be left out only on a batch's first statement.
        if (st[0].K is K.Word or K.Quoted && !Translator.Starters.Contains(k))
        {
            int proc = 0;
            Call(Procedure(st, ref proc), Arguments(st.Skip(proc).ToList()));
            return;
        }
        if (k is "CREATE" or "DROP" && Second() == "DATABASE")
        {
            NpgsqlConnection.ClearAllPools();
            var name = Translator.Identifier(Session.PgDatabase(st[2].T));
            Query(k == "CREATE" ? "CREATE DATABASE " + name : "DROP DATABASE " + name + " WITH (FORCE)", new Translator(this), null);
            Done(0, -1);
            return;
        }
        var tr = new Translator(this);
        var text = tr.Statement(st);
        if (text == null) return;
        Query(text, tr, null);
        if (tr.Definition)
        {
            // The case the DDL gave each name, for result columns after a restart.
            Values["@tds_names"] = tr.Names;
            Query("INSERT INTO public.tds_names SELECT split_part(x, '=', 1), split_part(x, '=', 2) FROM unnest(string_to_array(@tds_names, E'\\n')) x ON CONFLICT (l) DO UPDATE SET n = excluded.n",
                new Translator(this) { Variables = { "@tds_names" } }, r => { });
        }
    }

    /// <summary>The procedure's name at position i (schema left out); i moves past it.</summary>
    static string Procedure(List<Tok> st, ref int i)
    {
        while (i + 2 < st.Count && st[i + 1].T == ".") i += 2;
        return st[i++].T.ToLowerInvariant();
    }

    /// <summary>EXEC's arguments, each with its parameter name when given as @p = value.</summary>
    List<(string, object)> Arguments(List<Tok> ts) => Translator.SplitList(ts).Where(a => a.Count > 0).Select(a =>
    {
        string name = null;
        if (a.Count > 2 && a[0].K == K.Var && a[1].T == "=") { name = a[0].T; a = a.Skip(2).ToList(); }
        if (a[^1].U is "OUT" or "OUTPUT") a = a.Take(a.Count - 1).ToList();
        return (name, a.Count == 1 && a[0].K == K.Var ? Values.GetValueOrDefault(a[0].T.ToLowerInvariant()) : Evaluate(a));
    }).ToList();

    object Evaluate(List<Tok> expression)
    {
        var t = new Translator(this);
        return Scalar("SELECT " + t.Render(expression), t);
    }

    /// <summary>Runs a procedure kept by CREATE PROCEDURE: its parameters take the arguments (by
    /// position or by name) or their defaults, and its body runs as a batch of its own.</summary>
    void Call(string name, List<(string, object)> args)
    {
        var t = new Translator(this);
        var definition = Scalar($"SELECT definition FROM public.tds_procedures WHERE name = '{name.Replace("'", "''")}'", t) as string
            ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        var ts = Translator.Lex(definition);
        int i = ts.FindIndex(x => x.U is "PROC" or "PROCEDURE") + 1;
        Procedure(ts, ref i);
        int body = i;
        for (int depth = 0; body < ts.Count && !(depth == 0 && ts[body].U == "AS"); body++)
            depth += ts[body].T == "(" ? 1 : ts[body].T == ")" ? -1 : 0;
        var list = ts.GetRange(i, body - i);
        if (list.Count > 1 && list[0].T == "(" && list[^1].T == ")") list = list.GetRange(1, list.Count - 2);
        var parameters = Translator.SplitList(list).Where(p => p.Count > 0 && p[0].K == K.Var).ToList();
        var values = new Dictionary<string, object>();
        for (int p = 0; p < parameters.Count; p++)
        {
            var key = parameters[p][0].T.ToLowerInvariant();
            var given = args.FirstOrDefault(a => a.Item1 != null && a.Item1.ToLowerInvariant() == key);
            int eq = parameters[p].FindIndex(x => x.T == "=");
            values[key] = given.Item1 != null ? given.Item2
                : p < args.Count && args[p].Item1 == null ? args[p].Item2
                : eq > 0 ? Evaluate(parameters[p].Skip(eq + 1).TakeWhile(x => x.U is not ("OUT" or "OUTPUT" or "READONLY")).ToList()) : null;
        }
        var outer = new Dictionary<string, object>(Values);
        Values.Clear();
        foreach (var (k, v) in values) Values[k] = v;
        // The body sees only its parameters as variables. On return the caller's variables are put
        // back unchanged, so OUTPUT values never reach the caller and RETURN's value is dropped,
        // unlike SQL Server.
        try { Run(Translator.Split(ts.Skip(body + 1).ToList())); }
        finally
        {
            Values.Clear();
            foreach (var (k, v) in outer) Values[k] = v;
        }
    }

    string IdentityColumn(string table) =>
        Scalar($"SELECT attname::text FROM pg_attribute WHERE attrelid = '{table.Replace("'", "''")}'::regclass AND attidentity <> ''", new Translator(this)) as string;

    /// <summary>After rows written with their own identity values, the identity goes on after the highest.</summary>
    void Reseed(string table)
    {
        var column = IdentityColumn(table);
        if (column != null)
            Scalar($"SELECT setval(pg_get_serial_sequence('{table.Replace("'", "''")}', '{column}'), coalesce(max({Translator.Identifier(column)}), 0) + 1, false) FROM {table}", new Translator(this));
    }

    /// <summary>SqlBulkCopy's rows: COLMETADATA then ROW tokens, written to the table of INSERT BULK.</summary>
    void BulkLoad(byte[] m)
    {
        int p = 1;
        int count = BitConverter.ToUInt16(m, p); p += 2;
        var columns = new List<(string Name, (byte, int, int) Type)>();
        for (int c = 0; c < count; c++)
        {
            p += 6;
            var type = Tds.ReadType(m, ref p);
            if (type.Type is 0x63 or 0x23 or 0x22) for (int parts = m[p++]; parts > 0; parts--) p += 2 + BitConverter.ToUInt16(m, p) * 2;
            columns.Add((Encoding.Unicode.GetString(m, p + 1, m[p] * 2), type));
            p += 1 + m[p] * 2;
        }
        // Without KeepIdentity the identity column takes its own values, as in SQL Server.
        var identity = IdentityColumn(_bulkTable);
        var kept = columns.Select(x => _keepIdentity || !x.Name.Equals(identity, StringComparison.OrdinalIgnoreCase)).ToList();
        var names = columns.Where((x, i) => kept[i]).Select(x => Translator.Identifier(x.Name)).ToList();
        var sql = $"INSERT INTO {_bulkTable} ({string.Join(", ", names)}) VALUES ({string.Join(", ", names.Select((x, i) => "$" + (i + 1)))})";
        Program.Log($"[{_db}] bulk load -> {sql}");
        using var batch = new NpgsqlBatch(_pg);
        while (p < m.Length && m[p] == 0xD1)
        {
            p++;
            var command = new NpgsqlBatchCommand(sql);
            for (int c = 0; c < columns.Count; c++)
            {
                var value = Tds.ReadData(m, ref p, columns[c].Type);
                if (kept[c]) command.Parameters.Add(Tds.Parameter("", value, false));
            }
            batch.BatchCommands.Add(command);
        }
        if (_inTran) Sql("SAVEPOINT tds_statement");
        try
        {
            if (batch.BatchCommands.Count > 0) batch.ExecuteNonQuery();
            if (_keepIdentity) Reseed(_bulkTable);
            if (_inTran) Sql("RELEASE SAVEPOINT tds_statement");
        }
        catch (PostgresException) when (_inTran)
        {
            Sql("ROLLBACK TO SAVEPOINT tds_statement");
            throw;
        }
        _w.Done(0xFD, 0x10, 0xC3, batch.BatchCommands.Count);
    }

    void Assign(string variable, List<Tok> expression)
    {
        var t = new Translator(this);
        Values[variable.ToLowerInvariant()] = Scalar("SELECT " + t.Render(expression), t);
    }

    /// <summary>SELECT @a = x, @b = y FROM ...: the last row's values go to the variables.</summary>
    void SelectAssign(List<Tok> st)
    {
        var vars = new List<string>();
        var rest = new List<Tok> { st[0] };
        int depth = 0;
        for (int j = 1; j < st.Count; j++)
        {
            if (st[j].T == "(") depth++;
            if (st[j].T == ")") depth--;
            if (depth == 0 && st[j].K == K.Var && j + 1 < st.Count && st[j + 1].T == "=" && (st[j - 1].T == "," || j == 1))
            {
                vars.Add(st[j].T.ToLowerInvariant());
                j++;
                continue;
            }
            rest.Add(st[j]);
        }
        var t = new Translator(this);
        Query(t.Statement(rest), t, r =>
        {
            while (r.Read())
                for (int c = 0; c < vars.Count; c++) Values[vars[c]] = r.IsDBNull(c) ? null : r.GetValue(c);
        });
    }

    void Done(int command, long count) =>
        _w.Done(_rpc ? 0xFF : 0xFD, 0x01 | (count >= 0 ? 0x10 : 0), command, Math.Max(count, 0));

    /// <summary>Runs one PostgreSQL statement; inside a transaction a savepoint keeps the transaction
    /// alive on error, as SQL Server does. Results go to the client unless a reader is given.</summary>
    void Query(string sql, Translator t, Action<NpgsqlDataReader> reader)
    {
        Program.Log("  -> " + sql);
        if (_inTran) Sql("SAVEPOINT tds_statement");
        bool typed = false;
        while (true)
        {
            try
            {
                using (var cmd = new NpgsqlCommand(sql, _pg))
                {
                    foreach (var v in t.Variables)
                        if (Values.TryGetValue(v, out var value)) cmd.Parameters.Add(Tds.Parameter(v, value, typed));
                    using var r = cmd.ExecuteReader();
                    if (reader != null) reader(r);
                    else Results(r, t);
                }
                if (_inTran) Sql("RELEASE SAVEPOINT tds_statement");
                return;
            }
            catch (PostgresException e)
            {
                if (_inTran) Sql("ROLLBACK TO SAVEPOINT tds_statement");
                if (e.SqlState is not ("42P18" or "42P08") || typed) throw;
                typed = true;
            }
        }
    }

    void Results(NpgsqlDataReader r, Translator t)
    {
        var command = t.Command;
        do
        {
            if (r.FieldCount == 0) continue;
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int c = 0; c < row.Length; c++) row[c] = r.IsDBNull(c) ? null : Tds.Value(r, c);
                rows.Add(row);
            }
            if (t.Quiet) continue;
            if (_formatOnly) rows.Clear();
            Tds.WriteResult(_w, r, rows, t, _pg.ConnectionString);
            RowCount = rows.Count;
            Done(0xC1, rows.Count);
            command = null;
        } while (r.NextResult());
        if (command == null) return;
        RowCount = Math.Max(r.RecordsAffected, 0);
        Done(command == "INSERT" ? 0xC3 : command == "DELETE" ? 0xC4 : command == "UPDATE" ? 0xC5 : 0, command == "" ? -1 : RowCount);
    }
}

/// <summary>TDS values: parameters read from RPC, result columns and rows written.</summary>
static class Tds
{
    public static object ReadValue(byte[] m, ref int p) => ReadData(m, ref p, ReadType(m, ref p));

    /// <summary>TYPE_INFO: the type, its length (fixed, 1-byte, 2-byte or 4-byte, 0xFFFF for PLP) and scale.</summary>
    public static (byte Type, int Length, int Scale) ReadType(byte[] m, ref int p)
    {
        byte type = m[p++];
        int fixedLength = type switch { 0x1F => 0, 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4, 0x7F or 0x3E or 0x3D or 0x3C => 8, _ => -1 };
        if (fixedLength >= 0) return (type, fixedLength, 0);
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: return (type, m[p++], 0);
            case 0x6A: case 0x6C: p += 3; return (type, m[p - 3], m[p - 1]);
            case 0x28: return (type, 0, 0);
            case 0x29: case 0x2A: case 0x2B: return (type, 0, m[p++]);
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                int max = BitConverter.ToUInt16(m, p);
                p += type is 0xA5 or 0xAD ? 2 : 7;
                return (type, max, 0);
            case 0xF1:
                if (m[p++] != 0) throw new SqlError(50000, "XML schema collections are not handled.");
                return (type, 0xFFFF, 0);
            case 0x63: case 0x23: case 0x22:
                p += type == 0x22 ? 4 : 9;
                return (type, -1, 0);
        }
        throw new SqlError(50000, $"TDS type 0x{type:X2} is not handled by the stand-in.");
    }

    public static object ReadData(byte[] m, ref int p, (byte Type, int Length, int Scale) t)
    {
        var (type, length, scale) = t;
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                int n = m[p++];
                var v = n == 0 ? null : Fixed(type switch { 0x26 => n switch { 1 => 0x30, 2 => 0x34, 4 => 0x38, _ => 0x7F }, 0x68 => 0x32, 0x6D => n == 4 ? 0x3B : 0x3E, 0x6E => n == 4 ? 0x7A : 0x3C, 0x6F => n == 4 ? 0x3A : 0x3D, _ => 0x24 }, m, p, n);
                p += n;
                return v;
            }
            case 0x6A: case 0x6C:
            {
                int n = m[p++];
                if (n == 0) return null;
                var mantissa = new BigInteger(m.AsSpan(p + 1, n - 1), isUnsigned: true);
                var v = (decimal)mantissa / (decimal)BigInteger.Pow(10, scale);
                p += n;
                return m[p - n] == 1 ? v : -v;
            }
            case 0x28: case 0x29: case 0x2A: case 0x2B:
            {
                int n = m[p++];
                if (n == 0) return null;
                int timeLength = type == 0x28 ? 0 : n - (type == 0x29 ? 0 : 3) - (type == 0x2B ? 2 : 0);
                long units = 0;
                for (int i = timeLength - 1; i >= 0; i--) units = units << 8 | m[p + i];
                var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                p += n;
                if (type == 0x29) return time;
                int d = p - n + timeLength;
                var date = new DateTime(1, 1, 1).AddDays(m[d] | m[d + 1] << 8 | m[d + 2] << 16) + time;
                return type == 0x2B ? (object)new DateTimeOffset(date, TimeSpan.Zero) : date;
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: case 0xF1: case 0x63: case 0x23: case 0x22:
            {
                byte[] data;
                if (length == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(m, p); p += 8;
                    if (total == ulong.MaxValue) return null;
                    var all = new MemoryStream();
                    for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += n) { p += 4; all.Write(m, p, n); }
                    p += 4;
                    data = all.ToArray();
                }
                else
                {
                    int n = length == -1 ? BitConverter.ToInt32(m, p) : BitConverter.ToUInt16(m, p);
                    p += length == -1 ? 4 : 2;
                    if (n == -1 || length != -1 && n == 0xFFFF) return null;
                    data = m.AsSpan(p, n).ToArray(); p += n;
                }
                // Single-byte text is always decoded with code page 1252, whatever collation came
                // with it. SQL Server uses the collation's own code page.
                return type is 0xA5 or 0xAD or 0x22 ? data : type is 0xA7 or 0xAF or 0x23 ? Encoding.GetEncoding(1252).GetString(data) : Encoding.Unicode.GetString(data);
            }
        }
        var value = Fixed(type, m, p, length);
        p += length;
        return value;
    }

    static object Fixed(int type, byte[] m, int p, int n) => type switch
    {
        0x1F => null,
        0x30 => (short)m[p],
        0x32 => m[p] != 0,
        0x34 => BitConverter.ToInt16(m, p),
        0x38 => BitConverter.ToInt32(m, p),
        0x7F => BitConverter.ToInt64(m, p),
        0x3B => BitConverter.ToSingle(m, p),
        0x3E => BitConverter.ToDouble(m, p),
        0x7A => BitConverter.ToInt32(m, p) / 10000m,
        0x3C => ((long)BitConverter.ToInt32(m, p) << 32 | BitConverter.ToUInt32(m, p + 4)) / 10000m,
        0x3A => new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, p)).AddMinutes(BitConverter.ToUInt16(m, p + 2)),
        0x3D => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddTicks((long)Math.Round(BitConverter.ToUInt32(m, p + 4) * 100000L / 3.0)),
        _ => new Guid(m.AsSpan(p, 16))
    };

    /// <summary>Strings and nulls go untyped so that PostgreSQL infers their type from where they stand,
    /// as SQL Server converts them; typed as text where nothing tells the type.</summary>
    public static NpgsqlParameter Parameter(string name, object value, bool typed)
    {
        if (value is string or null)
            return new NpgsqlParameter(name, typed ? NpgsqlDbType.Text : NpgsqlDbType.Unknown) { Value = value ?? DBNull.Value };
        // A DateTimeOffset is sent as its UTC DateTime, so its offset is lost, where SQL Server's
        // datetimeoffset keeps the offset.
        return new NpgsqlParameter(name, value is DateTimeOffset o ? o.UtcDateTime : value);
    }

    /// <summary>A PostgreSQL value in the CLR form that its TDS column takes.</summary>
    public static object Value(NpgsqlDataReader r, int c)
    {
        var type = r.GetDataTypeName(c);
        if (type is "interval") return r.GetValue(c).ToString();
        try { return r.GetValue(c) switch { char ch => ch.ToString(), sbyte b => (short)b, byte b => (short)b, DateTimeOffset o => o.UtcDateTime, var v => v }; }
        catch (InvalidCastException) { return r.GetString(c); }
    }

    public static void WriteResult(TdsWriter w, NpgsqlDataReader r, List<object[]> rows, Translator t, string pg)
    {
        int n = r.FieldCount;
        var types = new object[n];
        var small = Enumerable.Range(0, n).Where(c => r.GetDataTypeName(c) == "smallint").ToList();
        var schema = rows.Count == 0 || small.Count > 0 ? r.GetColumnSchema() : null;
        var tinyint = Tinyints(small, schema, rows, pg);
        w.Byte(0x81); w.UShort(n);
        for (int c = 0; c < n; c++)
        {
            object clr = r.GetFieldType(c);
            var pgType = r.GetDataTypeName(c);
            var sample = rows.Select(x => x[c]).FirstOrDefault(x => x != null);
            if (sample != null) clr = sample.GetType();
            if (tinyint.Contains(c)) { clr = typeof(byte); foreach (var row in rows) if (row[c] is short v) row[c] = (byte)v; }
            w.Int(0); w.UShort(schema?[c].IsIdentity == true ? 0x11 : 1);
            // Column types come from the values, not the declarations. The first non-null value
            // picks the TDS type, decimals are always precision 38, times are date or
            // datetime2(7), and other text is nvarchar(max). SQL Server instead reports each
            // column's declared type and length.
            if ((Type)clr == typeof(bool)) { w.Byte(0x68); w.Byte(1); }
            else if ((Type)clr == typeof(byte) || (Type)clr == typeof(short) || (Type)clr == typeof(int) || (Type)clr == typeof(long)) { w.Byte(0x26); w.Byte((Type)clr == typeof(byte) ? 1 : (Type)clr == typeof(short) ? 2 : (Type)clr == typeof(int) ? 4 : 8); }
            else if ((Type)clr == typeof(float) || (Type)clr == typeof(double)) { w.Byte(0x6D); w.Byte((Type)clr == typeof(float) ? 4 : 8); }
            else if ((Type)clr == typeof(decimal))
            {
                int scale = rows.Where(x => x[c] != null).Select(x => (int)((decimal)x[c]).Scale).DefaultIfEmpty(schema?[c].NumericScale ?? 0).Max();
                w.Byte(0x6A); w.Byte(17); w.Byte(38); w.Byte(scale);
                clr = scale;
            }
            else if ((Type)clr == typeof(Guid)) { w.Byte(0x24); w.Byte(16); }
            else if ((Type)clr == typeof(DateTime)) { w.Byte(pgType == "date" ? 0x28 : 0x2A); if (pgType != "date") w.Byte(7); clr = pgType == "date" ? "date" : "datetime2"; }
            else if ((Type)clr == typeof(TimeSpan)) { w.Byte(0x29); w.Byte(7); }
            else if ((Type)clr == typeof(byte[])) { w.Byte(0xA5); w.UShort(0xFFFF); }
            else { w.Byte(0xE7); w.UShort(0xFFFF); w.Bytes(TdsWriter.Collation); clr = typeof(string); }
            types[c] = clr;
            w.BVarchar(t.ColumnName(r.GetName(c)));
        }
        foreach (var row in rows)
        {
            w.Byte(0xD1);
            for (int c = 0; c < n; c++) WriteValue(w, types[c], row[c]);
        }
    }

    /// <summary>The smallint columns that are SQL Server's tinyint (the catalog's domain, which PostgreSQL answers
    /// as its base type): all but a table's column declared smallint (read on a connection of its own, the reader
    /// being open) and a computed one (a cast, a union: PostgreSQL does not tell its type) holding a value out of
    /// 0 to 255.</summary>
    static HashSet<int> Tinyints(List<int> small, IReadOnlyList<Npgsql.Schema.NpgsqlDbColumn> schema, List<object[]> rows, string pg)
    {
        var tables = small.Select(c => (long)schema[c].TableOID).Where(x => x != 0).Distinct().ToArray();
        var smallints = new HashSet<(long, int)>();
        if (tables.Length > 0)
        {
            using var connection = new NpgsqlConnection(pg);
            connection.Open();
            using var command = new NpgsqlCommand("SELECT attrelid::int8, attnum FROM pg_attribute WHERE attrelid::int8 = ANY($1) AND atttypid = 'smallint'::regtype", connection) { Parameters = { new() { Value = tables } } };
            using var r = command.ExecuteReader();
            while (r.Read()) smallints.Add((r.GetInt64(0), r.GetInt16(1)));
        }
        return small.Where(c => !smallints.Contains((schema[c].TableOID, schema[c].ColumnAttributeNumber ?? 0)) && rows.All(x => x[c] is not short v || v is >= 0 and <= 255)).ToHashSet();
    }

    static void WriteValue(TdsWriter w, object type, object v)
    {
        bool plp = type is Type x && (x == typeof(string) || x == typeof(byte[]));
        if (v == null)
        {
            if (plp) w.Long(-1); else w.Byte(0);
            return;
        }
        switch (type)
        {
            case int scale:
                var d = (decimal)v;
                var bits = decimal.GetBits(d);
                var mantissa = ((BigInteger)(uint)bits[2] << 64 | (BigInteger)(uint)bits[1] << 32 | (uint)bits[0]) * BigInteger.Pow(10, scale - d.Scale);
                var bytes = new byte[16];
                mantissa.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.Byte(17); w.Byte(d < 0 ? 0 : 1); w.Bytes(bytes);
                return;
            case "date":
                w.Byte(3); w.Bytes(BitConverter.GetBytes((int)((DateTime)v - DateTime.MinValue).TotalDays)[..3]);
                return;
            case "datetime2":
                var dt = (DateTime)v;
                w.Byte(8); w.Bytes(BitConverter.GetBytes(dt.TimeOfDay.Ticks)[..5]); w.Bytes(BitConverter.GetBytes((int)(dt.Date - DateTime.MinValue).TotalDays)[..3]);
                return;
        }
        byte[] b = v switch
        {
            bool o => new[] { (byte)(o ? 1 : 0) },
            byte o => new[] { o },
            short o => BitConverter.GetBytes(o),
            int o => BitConverter.GetBytes(o),
            long o => BitConverter.GetBytes(o),
            float o => BitConverter.GetBytes(o),
            double o => BitConverter.GetBytes(o),
            Guid o => o.ToByteArray(),
            TimeSpan o => BitConverter.GetBytes(o.Ticks)[..5],
            byte[] o => o,
            _ => Encoding.Unicode.GetBytes(v.ToString())
        };
        if (!plp) { w.Byte(b.Length); w.Bytes(b); return; }
        w.Long(b.Length);
        if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
        w.Int(0);
    }
}

// Stands in for Microsoft SQL Server. Listens on 127.0.0.1 at the port of SqlServer.json, speaks TDS 7.4
// as System.Data.SqlClient (Mono's, EF6's SqlServer provider) uses it, and hands each statement on to
// PostgreSQL, translated from T-SQL (Translator.cs). A catalog is a PostgreSQL database (master is
// "postgres"); every statement received is logged in <Folder>/statements.log with its translation.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Npgsql;

static class Program
{
    public static int PgPort;
    static StreamWriter _log;

    static void Main(string[] args)
    {
        var settings = JsonDocument.Parse(File.ReadAllText(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "SqlServer.json"))).RootElement;
        int port = settings.GetProperty("Port").GetInt32();
        PgPort = settings.GetProperty("PostgreSqlPort").GetInt32();
        var folder = settings.GetProperty("Folder").GetString();
        Directory.CreateDirectory(folder);
        _log = new StreamWriter(Path.Combine(folder, "statements.log"), true) { AutoFlush = true };
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var databases = new List<string>();
        using (var c = new NpgsqlConnection(PgConnection("postgres") + ";Pooling=false"))
        {
            c.Open();
            using var r = new NpgsqlCommand("SELECT datname FROM pg_database WHERE datallowconn", c).ExecuteReader();
            while (r.Read()) databases.Add(r.GetString(0));
        }
        foreach (var db in databases)
            using (var c = new NpgsqlConnection(PgConnection(db) + ";Pooling=false"))
            {
                c.Open();
                // Setup runs on every catalog that accepts connections at each start, and it
                // rebuilds schema sys from scratch. It differs from SQL Server in several ways.
                // sys.default_constraints is always empty. sys.objects also lists indexes and
                // sequences. object_id of a procedure is a hash of its name. datediff knows only
                // the full datepart names, so an abbreviation such as dd falls to the last branch
                // and gives milliseconds.
                new NpgsqlCommand(Setup, c).ExecuteNonQuery();
                using var r = new NpgsqlCommand("SELECT l, n FROM public.tds_names", c).ExecuteReader();
                while (r.Read()) Session.Names[r.GetString(0)] = r.GetString(1);
            }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Log($"listening on 127.0.0.1,{port}, PostgreSQL on 127.0.0.1:{PgPort}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    public static string PgConnection(string db) =>
        $"Host=127.0.0.1;Port={PgPort};Username=postgres;Database={db};Search Path=dbo,public;Include Error Detail=true;Max Auto Prepare=0";

    public static void Log(string line) { lock (_log) _log.WriteLine(line); }

    /// <summary>What every catalog holds so that T-SQL finds its own: schema dbo, SQL Server's catalog
    /// views and functions, tinyint (a smallint of 0 to 255, answered as a tinyint), string '+', bit compared with 1/0 (int to boolean made implicit), bit + int
    /// (an int, as SQL Server turns a bit flag into a count) and SUM keeping its argument's type
    /// (PostgreSQL's sums an int as a bigint, which SqlClient's GetInt32 refuses).</summary>
    const string Setup = """
        CREATE EXTENSION IF NOT EXISTS citext;
        CREATE SCHEMA IF NOT EXISTS dbo;
        CREATE TABLE IF NOT EXISTS public.tds_names (l text PRIMARY KEY, n text NOT NULL);
        CREATE TABLE IF NOT EXISTS public.tds_procedures (name text PRIMARY KEY, definition text NOT NULL);
        DROP SCHEMA IF EXISTS sys CASCADE;
        CREATE SCHEMA sys;
        DO $$ BEGIN
          IF to_regtype('public.tinyint') IS NULL THEN CREATE DOMAIN public.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255); END IF;
        END $$;
        UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
        DO $$ BEGIN
          IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
            CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
          END IF;
        END $$;
        CREATE OR REPLACE FUNCTION public.tds_bit_add(a boolean, b int) RETURNS int LANGUAGE sql IMMUTABLE AS $f$ SELECT a::int + b $f$;
        DO $$ BEGIN
          IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'bool'::regtype AND oprright = 'int4'::regtype) THEN
            CREATE OPERATOR public.+ (LEFTARG = boolean, RIGHTARG = int, FUNCTION = public.tds_bit_add);
          END IF;
        END $$;
        CREATE OR REPLACE FUNCTION public.tds_add(a anyelement, b anyelement) RETURNS anyelement LANGUAGE sql IMMUTABLE STRICT AS $f$ SELECT a + b $f$;
        CREATE OR REPLACE AGGREGATE public.sum(anyelement) (SFUNC = public.tds_add, STYPE = anyelement);
        CREATE OR REPLACE FUNCTION public.tds_parts(n text) RETURNS text[] LANGUAGE sql IMMUTABLE AS
          $f$ SELECT ARRAY(SELECT coalesce(m[1], m[2]) FROM regexp_matches(lower(n), '\[([^\]]*)\]|([^.\[\]]+)', 'g') m) $f$;
        CREATE OR REPLACE FUNCTION public.object_id(n text, t text DEFAULT NULL) RETURNS int LANGUAGE plpgsql STABLE AS $f$
        DECLARE s name := btrim(lower(n), '[]'); p text[] := public.tds_parts(n); r oid; -- name: cut to 63 bytes, as PostgreSQL cuts the names it stores
        BEGIN
          SELECT c.oid INTO r FROM pg_class c WHERE c.relname = s AND pg_table_is_visible(c.oid);
          IF r IS NULL THEN SELECT c.oid INTO r FROM pg_constraint c JOIN pg_namespace ns ON ns.oid = c.connamespace WHERE c.conname = s AND ns.nspname = ANY(current_schemas(false)) LIMIT 1; END IF;
          IF r IS NULL AND array_length(p, 1) > 1 THEN
            SELECT c.oid INTO r FROM pg_class c JOIN pg_namespace ns ON ns.oid = c.relnamespace WHERE ns.nspname = p[1] AND c.relname = array_to_string(p[2:], '.')::name;
            IF r IS NULL THEN SELECT c.oid INTO r FROM pg_constraint c JOIN pg_namespace ns ON ns.oid = c.connamespace WHERE ns.nspname = p[1] AND c.conname = array_to_string(p[2:], '.')::name LIMIT 1; END IF;
          END IF;
          IF r IS NULL THEN RETURN (SELECT abs(hashtext(name)) FROM public.tds_procedures WHERE name = p[array_length(p, 1)]); END IF;
          RETURN r::int;
        END $f$;
        CREATE OR REPLACE FUNCTION public.sp_rename(n text, newname text, kind text DEFAULT 'OBJECT') RETURNS void LANGUAGE plpgsql AS $f$
        DECLARE p text[] := public.tds_parts(n); l int := array_length(public.tds_parts(n), 1); o oid; t oid; k char; old text; x record; new text := lower(newname);
        BEGIN
          IF upper(kind) IN ('COLUMN', 'INDEX') THEN
            t := public.object_id(array_to_string(ARRAY(SELECT '[' || e || ']' FROM unnest(p[1:l - 1]) e), '.'));
            IF t IS NULL THEN RAISE EXCEPTION USING ERRCODE = '42P01', MESSAGE = format('relation "%s" does not exist', n); END IF;
            IF upper(kind) = 'COLUMN' THEN EXECUTE format('ALTER TABLE %s RENAME COLUMN %I TO %I', t::regclass, p[l], new); RETURN; END IF;
            SELECT relname INTO old FROM pg_class WHERE oid = t;
            SELECT c.oid, c.relname INTO x FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid WHERE i.indrelid = t AND c.relname IN (old || '.' || p[l], p[l]);
            EXECUTE format('ALTER INDEX %s RENAME TO %I', x.oid::regclass, CASE WHEN x.relname = p[l] THEN new ELSE old || '.' || new END);
            RETURN;
          END IF;
          o := public.object_id(n);
          SELECT relkind, relname INTO k, old FROM pg_class WHERE oid = o;
          IF k IN ('r', 'v', 'p', 'm', 'f') THEN
            EXECUTE format('ALTER TABLE %s RENAME TO %I', o::regclass, new);
            FOR x IN SELECT c.oid, c.relname FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid WHERE i.indrelid = o AND starts_with(c.relname, old || '.') LOOP
              EXECUTE format('ALTER INDEX %s RENAME TO %I', x.oid::regclass, new || substr(x.relname, length(old) + 1));
            END LOOP;
          ELSIF k = 'i' THEN EXECUTE format('ALTER INDEX %s RENAME TO %I', o::regclass, new);
          ELSIF k = 'S' THEN EXECUTE format('ALTER SEQUENCE %s RENAME TO %I', o::regclass, new);
          ELSIF EXISTS (SELECT 1 FROM pg_constraint WHERE oid = o) THEN
            SELECT conrelid::regclass::text, conname INTO x FROM pg_constraint WHERE oid = o;
            EXECUTE format('ALTER TABLE %s RENAME CONSTRAINT %I TO %I', x.conrelid, x.conname, new);
          ELSE RAISE EXCEPTION USING ERRCODE = '42P01', MESSAGE = format('relation "%s" does not exist', n);
          END IF;
        END $f$;
        CREATE OR REPLACE FUNCTION public.scope_identity() RETURNS numeric(38,0) LANGUAGE plpgsql STABLE AS
          $f$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $f$;
        CREATE OR REPLACE FUNCTION public.db_id(n text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS
          $f$ SELECT oid::int FROM pg_database WHERE datname = lower(coalesce(n, current_database())) $f$;
        CREATE OR REPLACE FUNCTION public.schema_id(n text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS
          $f$ SELECT oid::int FROM pg_namespace WHERE nspname = lower(coalesce(n, 'dbo')) $f$;
        CREATE OR REPLACE FUNCTION public.col_name(t int, c int) RETURNS text LANGUAGE sql STABLE AS
          $f$ SELECT attname::text FROM pg_attribute WHERE attrelid = t AND attnum = c $f$;
        CREATE OR REPLACE FUNCTION public.datediff(p text, a timestamp, b timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
          SELECT CASE lower(p)
            WHEN 'year' THEN extract(year FROM b) - extract(year FROM a)
            WHEN 'quarter' THEN (extract(year FROM b) - extract(year FROM a)) * 4 + extract(quarter FROM b) - extract(quarter FROM a)
            WHEN 'month' THEN (extract(year FROM b) - extract(year FROM a)) * 12 + extract(month FROM b) - extract(month FROM a)
            WHEN 'week' THEN (date_trunc('day', b)::date - extract(dow FROM b)::int - (date_trunc('day', a)::date - extract(dow FROM a)::int)) / 7
            WHEN 'day' THEN date_trunc('day', b)::date - date_trunc('day', a)::date
            WHEN 'hour' THEN extract(epoch FROM date_trunc('hour', b) - date_trunc('hour', a)) / 3600
            WHEN 'minute' THEN extract(epoch FROM date_trunc('minute', b) - date_trunc('minute', a)) / 60
            WHEN 'second' THEN extract(epoch FROM date_trunc('second', b) - date_trunc('second', a))
            ELSE extract(epoch FROM b - a) * 1000 END::int $f$;
        CREATE OR REPLACE FUNCTION public.tds_name(l name) RETURNS citext LANGUAGE sql STABLE AS
          $f$ SELECT coalesce((SELECT n FROM public.tds_names WHERE tds_names.l = $1), $1)::citext $f$;
        CREATE OR REPLACE VIEW sys.databases AS SELECT datname::citext AS name, oid::int AS database_id FROM pg_database;
        CREATE OR REPLACE VIEW sys.schemas AS SELECT tds_name(nspname) AS name, oid::int AS schema_id FROM pg_namespace;
        CREATE OR REPLACE VIEW sys.objects AS SELECT tds_name(relname) AS name, oid::int AS object_id, relnamespace::int AS schema_id,
          CASE relkind WHEN 'r' THEN 'U' WHEN 'v' THEN 'V' ELSE 'IX' END::citext AS type FROM pg_class;
        CREATE OR REPLACE VIEW sys.tables AS SELECT tds_name(relname) AS name, oid::int AS object_id, relnamespace::int AS schema_id FROM pg_class WHERE relkind IN ('r', 'p');
        CREATE OR REPLACE VIEW sys.columns AS SELECT tds_name(attname) AS name, attrelid::int AS object_id, attnum::int AS column_id FROM pg_attribute WHERE attnum > 0 AND NOT attisdropped;
        CREATE OR REPLACE VIEW sys.indexes AS SELECT tds_name(CASE WHEN starts_with(c.relname, t.relname || '.') THEN substr(c.relname, length(t.relname) + 2) ELSE c.relname END) AS name,
          i.indrelid::int AS object_id, i.indisunique AS is_unique, i.indisprimary AS is_primary_key FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid JOIN pg_class t ON t.oid = i.indrelid;
        CREATE OR REPLACE VIEW sys.default_constraints AS SELECT ''::citext AS name, 0 AS parent_object_id, 0 AS parent_column_id, 0 AS object_id WHERE false;
        CREATE OR REPLACE VIEW sys.foreign_keys AS SELECT tds_name(conname) AS name, oid::int AS object_id, conrelid::int AS parent_object_id FROM pg_constraint WHERE contype = 'f';
        CREATE OR REPLACE VIEW sys.tables_information AS SELECT current_database()::citext AS table_catalog, tds_name(n.nspname) AS table_schema, tds_name(c.relname) AS table_name,
          (CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'BASE TABLE' END)::citext AS table_type, c.oid FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
          WHERE c.relkind IN ('r', 'v', 'p') AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'sys') AND c.relname NOT IN ('tds_names', 'tds_procedures');
        CREATE OR REPLACE VIEW sys.information_schema_tables AS SELECT table_catalog, table_schema, table_name, table_type FROM sys.tables_information;
        CREATE OR REPLACE VIEW sys.information_schema_columns AS SELECT t.table_catalog, t.table_schema, t.table_name, tds_name(a.attname) AS column_name, a.attnum::int AS ordinal_position,
          (CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END)::citext AS is_nullable, format_type(a.atttypid, NULL)::citext AS data_type,
          (CASE WHEN a.atttypmod > 4 AND a.atttypid IN (1042, 1043) THEN a.atttypmod - 4 END) AS character_maximum_length
          FROM sys.tables_information t JOIN pg_attribute a ON a.attrelid = t.oid WHERE a.attnum > 0 AND NOT a.attisdropped;
        CREATE OR REPLACE VIEW sys.information_schema_schemata AS SELECT current_database()::citext AS catalog_name, tds_name(nspname) AS schema_name FROM pg_namespace;
        """;
}

/// <summary>Builds a TDS message: tokens in little-endian order.</summary>
class TdsWriter
{
    public readonly MemoryStream S = new();
    public void Byte(int b) => S.WriteByte((byte)b);
    public void Bytes(byte[] b) => S.Write(b);
    public void UShort(int v) { Byte(v); Byte(v >> 8); }
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public void Long(long v) => Bytes(BitConverter.GetBytes(v));
    public void BVarchar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    /// <summary>A token whose body is preceded by its 2-byte length.</summary>
    public void Token(int type, Action<TdsWriter> body)
    {
        var b = new TdsWriter();
        body(b);
        Byte(type);
        UShort((int)b.S.Length);
        Bytes(b.S.ToArray());
    }

    public void EnvChange(int type, byte[] newValue, byte[] oldValue) => Token(0xE3, b =>
    {
        b.Byte(type);
        b.Byte(newValue.Length); b.Bytes(newValue);
        b.Byte(oldValue.Length); b.Bytes(oldValue);
    });

    public void EnvChange(int type, string newValue, string oldValue) => Token(0xE3, b => { b.Byte(type); b.BVarchar(newValue); b.BVarchar(oldValue); });

    public void Message(bool error, int number, string text, int severity = 16) => Token(error ? 0xAA : 0xAB, b =>
    {
        // The state is always 1, the server name is fixed, the procedure name is empty and the
        // line number is 1, where SQL Server reports the real state, procedure and line. Text over
        // 4000 characters is cut.
        b.Int(number); b.Byte(1); b.Byte(severity);
        b.UsVarchar(text.Length > 4000 ? text.Substring(0, 4000) : text);
        b.BVarchar("SQLSERVER-STANDIN"); b.BVarchar(""); b.Int(1);
    });

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Done(int token, int status, int command, long count)
    {
        Byte(token); UShort(status); UShort(command); Long(count);
    }
}

/// <summary>Error raised to the client as an ERROR token with SQL Server's number.</summary>
class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

// Stands in for SQL Server's query engine: one session runs T-SQL batches on the SQLite file of its
// database (master lives in memory), keeps transactions, variables, @@ROWCOUNT and scope_identity().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    sealed class SqlError : Exception
    {
        public int Number;
        public byte Class;
        public SqlError(string message, int number = 50000, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }

    sealed class Column { public string Name; public string Type; }

    interface IResultSink
    {
        void ResultSet(Column[] cols, List<object[]> rows);
        void Done(long count, bool hasCount, bool select);
        void DatabaseChanged(string oldDb, string newDb);
    }

    sealed class Catalog
    {
        public readonly string Folder;
        public Catalog(string folder) { Folder = Path.GetFullPath(folder); Directory.CreateDirectory(Folder); }

        public List<string> Names()
        {
            var list = new List<string> { "master" };
            list.AddRange(Directory.GetFiles(Folder, "*.sqlite").Select(Path.GetFileNameWithoutExtension).OrderBy(x => x, StringComparer.OrdinalIgnoreCase));
            return list;
        }

        public string Find(string name) => Names().FirstOrDefault(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
        public string PathOf(string name) => Path.Combine(Folder, name + ".sqlite");
    }

    sealed partial class Session : IDisposable
    {
        public const string Fmt = "yyyy-MM-dd HH:mm:ss.fff";
        readonly Catalog _cat;
        SqliteConnection _conn;
        sqlite3 _db;
        public string Database { get; private set; }
        public long LastRowCount;
        public int TranCount;
        Dictionary<string, object> _vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        IResultSink _sink;

        public Session(Catalog cat, string database)
        {
            _cat = cat;
            Open(string.IsNullOrEmpty(database) ? "master" : database);
        }

        void Open(string name)
        {
            var found = _cat.Find(name);
            if (found == null)
                throw new SqlError("Cannot open database \"" + name + "\" requested by the login. The login failed.", 4060, 11);
            // Master opens as a new in-memory database on every Open. Unlike SQL Server's master,
            // tables created there are neither kept nor seen by another session.
            var path = found.Equals("master", StringComparison.OrdinalIgnoreCase) ? ":memory:" : _cat.PathOf(found);
            var conn = new SqliteConnection("Data Source=" + path + ";Pooling=False");
            conn.Open();
            _conn?.Dispose();
            _conn = conn;
            _db = conn.Handle;
            Database = found;
            TranCount = 0;
            raw.sqlite3_busy_timeout(_db, 30000);
            if (path != ":memory:") Plain("PRAGMA journal_mode=WAL");
            Plain("CREATE TABLE IF NOT EXISTS __identity_columns(tbl TEXT, col TEXT, type TEXT)");
            Plain("CREATE TEMP TABLE \"sys.databases\"(name nvarchar(128), database_id int, state int)");
            Plain("CREATE TEMP VIEW \"information_schema.tables\" AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, " +
                  "CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') " +
                  "AND name NOT LIKE 'sqlite%' AND name <> '__identity_columns'");
            Plain("CREATE TEMP VIEW \"information_schema.columns\" AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, " +
                  "p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.type AS DATA_TYPE, CASE p.\"notnull\" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE " +
                  "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name <> '__identity_columns'");
            Plain("CREATE TEMP VIEW \"sys.tables\" AS SELECT name, rowid AS object_id FROM main.sqlite_master WHERE type = 'table' AND name <> '__identity_columns'");
            RegisterFunctions();
        }

        public void Dispose()
        {
            lock (AppLocks) foreach (var k in AppLocks.Where(x => x.Value == this).Select(x => x.Key).ToList()) AppLocks.Remove(k);
            try { _conn?.Dispose(); } catch { }
        }

        // sp_getapplock / sp_releaseapplock: application locks by resource name, owned by the session that took them
        // (@LockOwner='Session'), and given up when it ends. A lock another session holds is not waited for.
        static readonly Dictionary<string, Session> AppLocks = new Dictionary<string, Session>(StringComparer.OrdinalIgnoreCase);

        int AppLock(bool take, List<List<Tok>> args)
        {
            var resource = args.Where(a => a.Count >= 3 && a[0].Text.Equals("@Resource", StringComparison.OrdinalIgnoreCase))
                .Select(a => Convert.ToString(Scalar(Sql.Join(Sql.Rewrite(a.GetRange(2, a.Count - 2))), false))).FirstOrDefault() ?? "";
            lock (AppLocks)
            {
                AppLocks.TryGetValue(resource, out var owner);
                if (take)
                {
                    if (owner != null && owner != this) return -1;
                    AppLocks[resource] = this;
                    return owner == this ? 1 : 0;
                }
                if (owner != this)
                    throw new SqlError("Cannot release the application lock (Database Principal: 'public', Resource: '" + resource + "') because it is not currently held.", 1223);
                // One release frees the lock however many times this session took it, whereas SQL
                // Server needs as many releases as there were grants.
                AppLocks.Remove(resource);
                return 0;
            }
        }

        void Plain(string sql)
        {
            if (raw.sqlite3_exec(_db, sql) != raw.SQLITE_OK) throw new SqlError(raw.sqlite3_errmsg(_db).utf8_to_string());
        }

        // ---------- entry points ----------

        public void ExecuteBatch(string sql, Dictionary<string, object> parameters, IResultSink sink)
        {
            _sink = sink;
            _vars = new Dictionary<string, object>(parameters ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
            foreach (var st in Sql.Parse(Sql.Tokenize(sql))) Exec(st);
        }

        // SQL Server's default READ COMMITTED locks only the rows a transaction writes; SQLite locks the whole file. So
        // the SQLite transaction starts at the transaction's first write, and its reads before that see what others
        // committed, as on SQL Server: another connection can still write (e.g. a number counter) in between.
        bool _begun;
        public void Begin() { if (TranCount++ == 0) _begun = false; }
        void BeginOnWrite() { if (TranCount > 0 && !_begun) { Plain("BEGIN IMMEDIATE"); _begun = true; } }
        public void Commit() { if (TranCount > 0 && --TranCount == 0 && _begun) { _begun = false; Plain("COMMIT"); } }
        public void Rollback() { if (TranCount > 0) { TranCount = 0; if (_begun && raw.sqlite3_get_autocommit(_db) == 0) Plain("ROLLBACK"); _begun = false; } }

        // A pooled connection's reset (sp_reset_connection / the RESETCONNECTION status): its transaction is rolled back,
        // its #temp tables are dropped and the application locks it holds are released, as SQL Server does.
        public void ResetConnection()
        {
            Rollback();
            foreach (var r in Run("SELECT name FROM temp.sqlite_master WHERE type = 'table' AND name LIKE '#%'", out _, out _))
                Plain("DROP TABLE temp.\"" + ((string)r[0]).Replace("\"", "\"\"") + "\"");
            lock (AppLocks) foreach (var k in AppLocks.Where(x => x.Value == this).Select(x => x.Key).ToList()) AppLocks.Remove(k);
        }

        // ---------- statements ----------

        void Exec(Stmt s)
        {
            switch (s)
            {
                case BlockStmt b: foreach (var x in b.Body) Exec(x); break;
                case IfStmt f:
                    var v = Scalar(Sql.Join(Sql.Rewrite(f.Cond)), true);
                    if (Convert.ToInt64(v) != 0) { if (f.Then != null) Exec(f.Then); }
                    else if (f.Else != null) Exec(f.Else);
                    break;
                case SimpleStmt p: ExecSimple(p.T); break;
            }
        }

        void ExecSimple(List<Tok> t)
        {
            string w0 = t[0].Upper, w1 = t.Count > 1 ? t[1].Upper : "";
            if (w0 is "INSERT" or "UPDATE" or "DELETE" or "CREATE" or "DROP" or "ALTER" or "TRUNCATE"
                || (w0 == "WITH" && t.Any(x => x.Upper is "INSERT" or "UPDATE" or "DELETE")))
                BeginOnWrite();
            switch (w0)
            {
                case "USE":
                    {
                        var old = Database;
                        if (TranCount > 0) throw new SqlError("USE is not allowed in a transaction.");
                        Open(t[1].Text);
                        _sink.DatabaseChanged(old, Database);
                        return;
                    }
                case "SET":
                    if (w1 == "FMTONLY") { _fmtOnly = t[2].Is("ON"); if (t.Count > 3) ExecSimple(t.GetRange(3, t.Count - 3)); return; } // "ON select" stays one statement
                    if (t.Count > 2 && t[1].Kind == K.Var && t[2].IsOp("="))
                        _vars[t[1].Text] = Scalar(Sql.Join(Sql.Rewrite(t.GetRange(3, t.Count - 3))), false);
                    // Any other SET option, such as NOCOUNT or XACT_ABORT, is ignored here, so
                    // DONE counts still go out, unlike SQL Server.
                    return;
                case "SELECT" when t.Count > 2 && t[1].Kind == K.Var && t[2].IsOp("="):
                    {
                        // SELECT @a = expr, @b = expr FROM ..: the variables take the last row's values, and no rows go out
                        var names = new List<string>();
                        var q = new List<Tok>();
                        for (int j = 0, d = 0; j < t.Count; j++)
                        {
                            if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
                            if (d == 0 && t[j].Kind == K.Var && (t[j - 1].Is("SELECT") || t[j - 1].IsOp(",")) && j + 1 < t.Count && t[j + 1].IsOp("="))
                            { names.Add(t[j++].Text); continue; }
                            q.Add(t[j]);
                        }
                        var rows = Run(Sql.Join(Sql.Rewrite(q)), out _, out _);
                        for (int c = 0; c < names.Count && rows.Count > 0; c++) _vars[names[c]] = rows[rows.Count - 1][c];
                        LastRowCount = rows.Count;
                        return;
                    }
                case "DECLARE": Declare(t); return;
                // PRINT sends no message and RETURN does not end the batch here; on SQL Server,
                // RETURN stops the batch and PRINT sends an informational message.
                case "PRINT": case "RETURN": return;
                case "BEGIN": Begin(); return;
                case "COMMIT": Commit(); return;
                case "ROLLBACK": Rollback(); return;
                // SAVE TRANSACTION keeps no savepoint, so a later ROLLBACK, named or not, undoes
                // the whole transaction, whereas SQL Server rolls back only to the savepoint.
                case "SAVE": return;
                case "MERGE": Merge(t); return;
                case "INSERT" when w1 == "BULK":
                    {
                        int o = t.FindIndex(x => x.IsOp("("));
                        _bulkTable = t.Take(o < 0 ? t.Count : o).Last(x => x.IsName).Text;
                        _sink.Done(0, false, false);
                        return;
                    }
                case "EXEC": case "EXECUTE": Execute(t); return;
                case "TRUNCATE":
                    // TRUNCATE runs as DELETE, so an IDENTITY (AUTOINCREMENT) column continues
                    // from its last value instead of restarting at its seed as on SQL Server.
                    RunDml(new List<Tok> { new Tok(K.Word, "DELETE"), new Tok(K.Word, "FROM") }.Concat(Sql.Rewrite(t.Skip(2).ToList())).ToList(), t);
                    return;
                case "CREATE":
                    if (w1 == "DATABASE") { CreateDatabase(t[2].Text); return; }
                    if (w1 == "TABLE") { CreateTable(t); return; }
                    if (t.Take(4).Any(x => x.Is("INDEX"))) { CreateIndex(t); return; }
                    if (w1 == "PROCEDURE" || w1 == "PROC" || w1 == "TRIGGER" || w1 == "FUNCTION" || w1 == "TYPE" || w1 == "SCHEMA")
                        throw new SqlError("CREATE " + w1 + " is not supported by the SQL Server stand-in.");
                    break;
                case "DROP":
                    if (w1 == "DATABASE") { DropDatabase(t[2].Text); return; }
                    if (w1 == "INDEX") { DropIndex(t); return; }
                    if (w1 == "TABLE")
                    {
                        RunDml(Sql.Rewrite(t), t);
                        var name = t.Last(x => x.IsName).Text;
                        if (!name.StartsWith("#")) Plain("DELETE FROM __identity_columns WHERE tbl = '" + name.Replace("'", "''") + "' COLLATE NOCASE");
                        return;
                    }
                    break;
                case "ALTER":
                    if (w1 == "DATABASE") return;
                    if (w1 == "TABLE") { AlterTable(t); return; }
                    break;
            }
            RunDml(Sql.Rewrite(t), t);
        }

        // ---------- bulk load and MERGE ----------

        bool _fmtOnly;
        string _bulkTable;

        // The rows of a bulk load go into the table the preceding "insert bulk" named.
        public long BulkInsert(List<string> cols, List<object[]> rows)
        {
            if (_bulkTable == null) throw new SqlError("A bulk load needs an INSERT BULK statement before it.", 4804);
            BeginOnWrite();
            var sql = "INSERT INTO \"" + _bulkTable + "\" (" + string.Join(", ", cols.Select(c => "\"" + c.Replace("\"", "\"\"") + "\""))
                + ") VALUES (" + string.Join(", ", cols.Select((c, i) => "@__b" + i)) + ")";
            var saved = _vars;
            try
            {
                foreach (var r in rows)
                {
                    _vars = Enumerable.Range(0, cols.Count).ToDictionary(i => "@__b" + i, i => r[i]);
                    Run(sql, out _, out _);
                }
            }
            finally { _vars = saved; _bulkTable = null; }
            LastRowCount = rows.Count;
            return rows.Count;
        }

        // MERGE target [AS t] USING source [AS s] ON cond WHEN [NOT] MATCHED [BY TARGET|SOURCE] [AND pred] THEN UPDATE SET/DELETE/INSERT ..
        // runs as SQLite statements: the rows to insert are picked first (against the target as it was), then come the matched
        // updates/deletes, those of target rows no source row matches, and the inserts; one DONE carries their total.
        void Merge(List<Tok> t)
        {
            int i = t[1].Is("INTO") ? 2 : 1;
            if (t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".")) i += 2;
            var target = new Tok(K.Quoted, t[i++].Text);
            if (t[i].Is("WITH")) i = Sql.Close(t, i + 1) + 1;
            if (t[i].Is("AS")) i++;
            var ta = t[i].Is("USING") ? target : t[i++];
            int s0 = ++i;
            i = t[i].IsOp("(") ? Sql.Close(t, i) + 1 : t[i + 1].IsOp(".") ? i + 3 : i + 1;
            var src = t.GetRange(s0, i - s0);
            if (t[i].Is("AS")) i++;
            var sa = t[i].Is("ON") ? src[src.Count - 1] : t[i++];
            var cond = new List<Tok>();
            var parts = new List<List<Tok>>();
            var cur = cond;
            for (int d = 0, cases = 0, j = i + 1; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
                else if (t[j].Is("CASE")) cases++; else if (t[j].Is("END")) cases--;
                else if (d == 0 && cases == 0 && t[j].Is("WHEN")) { parts.Add(cur = new List<Tok>()); continue; }
                cur.Add(t[j]);
            }
            List<Tok> L(params object[] xs) => xs.SelectMany(x => x is string str ? Sql.Tokenize(str) : x is Tok k ? new List<Tok> { k } : (List<Tok>)x ?? new List<Tok>()).ToList();
            var from = L(src, "AS", sa);
            var matched = L("SELECT 1 FROM", from, "WHERE (", cond, ")");
            var first = new List<List<Tok>>();
            var rest = new List<List<Tok>>();
            List<Tok> insert = null;
            foreach (var p in parts)
            {
                bool not = p[0].Is("NOT");
                int j = not ? 2 : 1;
                bool bySource = j < p.Count && p[j].Is("BY") && p[j + 1].Is("SOURCE");
                if (j < p.Count && p[j].Is("BY")) j += 2;
                int then = p.FindIndex(x => x.Is("THEN"));
                var pred = then > j + 1 ? L("AND (", p.GetRange(j + 1, then - j - 1), ")") : null;
                var act = p.GetRange(then + 1, p.Count - then - 1);
                var set = act[0].Is("UPDATE") ? act.GetRange(2, act.Count - 2) : null;
                if (!not)
                    rest.Add(set != null ? L("UPDATE", target, "AS", ta, "SET", set, "FROM", from, "WHERE (", cond, ")", pred)
                        : L("DELETE FROM", target, "AS", ta, "WHERE EXISTS (", matched, pred, ")"));
                else if (bySource)
                    rest.Add(L(set != null ? L("UPDATE", target, "AS", ta, "SET", set) : L("DELETE FROM", target, "AS", ta), "WHERE NOT EXISTS (", matched, ")", pred));
                else
                {
                    int o = act.FindIndex(x => x.IsOp("(")), c = Sql.Close(act, o), v = act.FindIndex(x => x.Is("VALUES"));
                    var vals = Sql.SplitArgs(act.GetRange(v + 2, Sql.Close(act, v + 1) - v - 2));
                    var sel = L("SELECT", vals.SelectMany((x, n) => L(n > 0 ? "," : "", x, "AS c" + n)).ToList(),
                        "FROM", from, "WHERE NOT EXISTS ( SELECT 1 FROM", target, "AS", ta, "WHERE (", cond, ") )", pred);
                    first.Add(Sql.Tokenize("DROP TABLE IF EXISTS temp.__merge"));
                    first.Add(L("CREATE TEMP TABLE __merge AS", Sql.Rewrite(sel)));
                    insert = L("INSERT INTO", target, act.GetRange(o, c - o + 1), "SELECT * FROM temp.__merge");
                }
            }
            long total = 0;
            foreach (var st in first) Run(Sql.Join(st), out _, out _);
            foreach (var st in rest) { Run(Sql.Join(Sql.Rewrite(st)), out _, out _); total += raw_changes(); }
            if (insert != null) { Run(Sql.Join(Sql.Rewrite(insert)), out _, out _); total += raw_changes(); Plain("DROP TABLE temp.__merge"); }
            LastRowCount = total;
            _sink.Done(total, true, false);
        }

        void Declare(List<Tok> t)
        {
            foreach (var part in Sql.SplitArgs(t.GetRange(1, t.Count - 1)))
            {
                if (part.Count < 2 || part[0].Kind != K.Var) throw new SqlError("Unsupported DECLARE.");
                if (part[1].Is("TABLE")) throw new SqlError("Table variables are not supported by the SQL Server stand-in.");
                int eq = part.FindIndex(x => x.IsOp("="));
                // The declared type is not applied, so DECLARE @x int = 1.5 stores the double 1.5,
                // where SQL Server would store 1.
                _vars[part[0].Text] = eq < 0 ? null : Scalar(Sql.Join(Sql.Rewrite(part.GetRange(eq + 1, part.Count - eq - 1))), false);
            }
        }

        // EXEC sp_executesql N'stmt', N'@a int', @a = 1  /  EXEC ('stmt')
        void Execute(List<Tok> t)
        {
            int i = 1;
            if (t.Count > 1 && t[1].IsOp("("))
            {
                ExecText(Sql.Join(t.GetRange(2, Sql.Close(t, 1) - 2)).Trim('\'').Replace("''", "'"), null);
                return;
            }
            if (t.Count > 3 && t[1].Kind == K.Var && t[2].IsOp("=")) i = 3; // EXEC @result = proc ...
            string proc = t[i].Text;
            if (t.Count > i + 2 && t[i + 1].IsOp(".")) proc = t[t.FindLastIndex(x => x.IsName && t.IndexOf(x) < 6)].Text;
            var args = Sql.SplitArgs(t.GetRange(i + 1, t.Count - i - 1));
            if (proc.Equals("sp_getapplock", StringComparison.OrdinalIgnoreCase) || proc.Equals("sp_releaseapplock", StringComparison.OrdinalIgnoreCase))
            {
                int result = AppLock(proc.Equals("sp_getapplock", StringComparison.OrdinalIgnoreCase), args);
                if (i == 3) _vars[t[1].Text] = (long)result;
                return;
            }
            if (proc.Equals("sp_tablecollations_100", StringComparison.OrdinalIgnoreCase))
            {
                // SqlBulkCopy asks for the collation of each column of its target (N'dbo.[T]' / N'.[#T]')
                var name = t.Last(x => x.Kind == K.Str).Text;
                name = name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']');
                var rows = Run("SELECT cid + 1, name, type FROM pragma_table_info('" + name.Replace("'", "''") + "')", out _, out _);
                // tds_collation_100 is always null and every character column reports
                // SQL_Latin1_General_CP1_CI_AS, whatever collation it was declared with.
                _sink.ResultSet(new[] { new Column { Name = "colid", Type = "int" }, new Column { Name = "name", Type = "nvarchar(128)" },
                    new Column { Name = "tds_collation_100", Type = "varbinary" }, new Column { Name = "collation_name", Type = "nvarchar(128)" } },
                    rows.Select(r => new object[] { r[0], r[1], null, Sql.IsCharType(r[2] as string) ? "SQL_Latin1_General_CP1_CI_AS" : null }).ToList());
                _sink.Done(rows.Count, true, true);
                return;
            }
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new SqlError("Could not find stored procedure '" + proc + "'.", 2812);
            var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // The parameter declaration string in args[1] is not read, and ExecText restores the
            // caller's variables afterwards. OUTPUT parameters therefore come back unchanged,
            // unlike on SQL Server.
            for (int a = 2; a < args.Count; a++)
            {
                var arg = args[a];
                if (arg.Count >= 3 && arg[0].Kind == K.Var && arg[1].IsOp("="))
                    p[arg[0].Text] = Scalar(Sql.Join(Sql.Rewrite(arg.GetRange(2, arg.Count - 2))), false);
            }
            var text = Scalar(Sql.Join(Sql.Rewrite(args[0])), false) as string;
            ExecText(text, p);
        }

        void ExecText(string text, Dictionary<string, object> p)
        {
            var saved = _vars;
            _vars = new Dictionary<string, object>(p ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
            try { foreach (var st in Sql.Parse(Sql.Tokenize(text ?? ""))) Exec(st); }
            finally { _vars = saved; }
        }

        // ---------- databases ----------

        void CreateDatabase(string name)
        {
            if (_cat.Find(name) != null) throw new SqlError("Database '" + name + "' already exists. Choose a different database name.", 1801);
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new SqlError("Invalid database name '" + name + "'.");
            using (var c = new SqliteConnection("Data Source=" + _cat.PathOf(name) + ";Pooling=False"))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __identity_columns(tbl TEXT, col TEXT, type TEXT);";
                    cmd.ExecuteNonQuery();
                }
            }
            _sink.Done(0, false, false);
        }

        void DropDatabase(string name)
        {
            var found = _cat.Find(name);
            if (found == null || found == "master") throw new SqlError("Cannot drop the database '" + name + "', because it does not exist or you do not have permission.", 3701);
            if (string.Equals(found, Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError("Cannot drop database \"" + name + "\" because it is currently in use.", 3702);
            SqliteConnection.ClearAllPools();
            foreach (var suffix in new[] { "", "-wal", "-shm" }) File.Delete(_cat.PathOf(found) + suffix);
            _sink.Done(0, false, false);
        }

        void RefreshDatabases()
        {
            Plain("DELETE FROM temp.\"sys.databases\"");
            int id = 1;
            foreach (var n in _cat.Names())
                Plain("INSERT INTO temp.\"sys.databases\" VALUES ('" + n.Replace("'", "''") + "', " + (id++) + ", 0)");
        }

        // ---------- DDL ----------

        static readonly HashSet<string> ConstraintStart = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK", "INDEX" };

        void CreateTable(List<Tok> t)
        {
            int i = 2;
            if (t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".")) i += 2;
            string table = t[i].Text;
            bool temp = table.StartsWith("#");
            int open = i + 1, close = Sql.Close(t, open);
            var items = Sql.SplitArgs(t.GetRange(open + 1, close - open - 1));
            string identity = null, identityType = null;
            var defs = new List<string>();
            foreach (var item in items)
            {
                if (item.Count == 0) continue;
                if (ConstraintStart.Contains(item[0].Text) && item[0].Kind == K.Word) continue;
                defs.Add(ColumnDef(item, out bool isIdentity, out string type));
                if (isIdentity) { identity = item[0].Text; identityType = type; }
            }
            foreach (var item in items)
            {
                if (item.Count == 0 || !(ConstraintStart.Contains(item[0].Text) && item[0].Kind == K.Word)) continue;
                var c = item.Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList();
                int pk = c.FindIndex(x => x.Is("PRIMARY"));
                if (c.Any(x => x.Is("INDEX"))) continue;
                if (pk >= 0 && identity != null)
                {
                    var cols = c.Skip(pk + 2).Where(x => x.IsName && !x.Is("ASC") && !x.Is("DESC")).ToList();
                    if (cols.Count == 1 && cols[0].Text.Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
                }
                int with = c.FindIndex(x => x.Is("WITH"));
                if (with > 0) c = c.Take(with).ToList();
                int on = c.FindLastIndex(x => x.Is("ON"));
                if (on > 0 && !c[on - 1].Is("DELETE") && c.Skip(on).All(x => !x.Is("DELETE") && !x.Is("UPDATE"))) c = c.Take(on).ToList();
                defs.Add(Sql.Join(Sql.Rewrite(c)));
            }
            var sql = "CREATE " + (temp ? "TEMP " : "") + "TABLE \"" + table + "\" (" + string.Join(", ", defs) + ")";
            RunDml(Sql.Tokenize(sql), t, raw: sql);
            if (identity != null && !temp)
                Plain("INSERT INTO __identity_columns VALUES ('" + table.Replace("'", "''") + "', '" + identity.Replace("'", "''") + "', '" + identityType + "')");
        }

        // [Name] [nvarchar](50) NOT NULL IDENTITY(1,1) DEFAULT (..) -> SQLite column definition keeping the T-SQL type name
        string ColumnDef(List<Tok> item, out bool identity, out string type)
        {
            identity = false;
            int j = 1;
            type = j < item.Count && item[j].IsName && !item[j].Is("NOT") && !item[j].Is("NULL") ? Sql.ReadType(item, ref j) : "nvarchar";
            var rest = new List<Tok>();
            for (; j < item.Count; j++)
            {
                var k = item[j];
                // The seed and increment of IDENTITY(seed, increment) are skipped; the
                // AUTOINCREMENT column starts at 1 and steps by 1 whatever they say.
                if (k.Is("IDENTITY")) { identity = true; if (j + 1 < item.Count && item[j + 1].IsOp("(")) j = Sql.Close(item, j + 1); continue; }
                if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED") || k.Is("ROWGUIDCOL") || k.Is("SPARSE")) continue;
                if (k.Is("COLLATE")) { j++; continue; }
                if (k.Is("ON") && j + 1 < item.Count && item[j + 1].IsName && !item[j + 1].Is("DELETE") && !item[j + 1].Is("UPDATE")) { j++; continue; }
                rest.Add(k);
            }
            var tail = Sql.Join(Sql.Rewrite(rest));
            if (identity)
                return "\"" + item[0].Text + "\" INTEGER PRIMARY KEY AUTOINCREMENT " + tail.Replace("PRIMARY KEY", "");
            // decimals keep REAL affinity so that 3 / 2 on them stays 1.5, as on SQL Server
            string decl = type;
            var b = Sql.BaseType(type);
            // For example, decimal(18,2) becomes "decimal real(18,2)", which SQLite gives REAL
            // affinity. Values are then stored as doubles, so they are not exact as SQL Server
            // decimals are, and neither precision nor scale is enforced.
            if (b == "decimal" || b == "numeric" || b == "money" || b == "smallmoney") decl = b + " real" + type.Substring(b.Length);
            return "\"" + item[0].Text + "\" " + decl + (Sql.IsCharType(type) ? " COLLATE NOCASE " : " ") + tail;
        }

        void CreateIndex(List<Tok> t)
        {
            bool unique = t.Take(4).Any(x => x.Is("UNIQUE"));
            int ix = t.FindIndex(x => x.Is("INDEX"));
            string name = t[ix + 1].Text;
            int on = ix + 2;
            int tbl = on + 1;
            if (t[tbl].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[tbl + 1].IsOp(".")) tbl += 2;
            string table = t[tbl].Text;
            int close = Sql.Close(t, tbl + 1);
            var cols = Sql.Join(t.GetRange(tbl + 1, close - tbl));
            string where = "";
            int w = t.FindIndex(close, x => x.Is("WHERE"));
            if (w > 0)
            {
                int end = t.FindIndex(w, x => x.Is("WITH") || x.Is("ON"));
                where = " WHERE " + Sql.Join(Sql.Rewrite(t.GetRange(w + 1, (end < 0 ? t.Count : end) - w - 1)));
            }
            // The index is named table_name and created IF NOT EXISTS, so creating one that
            // already exists does nothing instead of raising SQL Server's error. An INCLUDE list
            // after the column list is dropped.
            var sql = "CREATE " + (unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS \"" + table + "_" + name + "\" ON \"" + table + "\" " + cols + where;
            RunDml(Sql.Tokenize(sql), t, raw: sql);
        }

        void DropIndex(List<Tok> t)
        {
            var names = t.Skip(2).Where(x => x.IsName && !x.Is("ON") && !x.Is("IF") && !x.Is("EXISTS") && !x.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)).ToList();
            if (names.Count < 2) throw new SqlError("DROP INDEX needs the table name.");
            bool onForm = t.Any(x => x.Is("ON"));
            string index = onForm ? names[0].Text : names[1].Text, table = onForm ? names[1].Text : names[0].Text;
            Plain("DROP INDEX IF EXISTS \"" + table + "_" + index + "\"");
            _sink.Done(0, false, false);
        }

        void AlterTable(List<Tok> t)
        {
            int i = 2;
            if (t[i].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".")) i += 2;
            string table = t[i].Text;
            int verb = i + 1;
            if (verb < t.Count && t[verb].Is("ADD"))
            {
                foreach (var item in Sql.SplitArgs(t.GetRange(verb + 1, t.Count - verb - 1)))
                {
                    if (item.Count == 0 || ConstraintStart.Contains(item[0].Text) && item[0].Kind == K.Word) continue;
                    var sql = "ALTER TABLE \"" + table + "\" ADD COLUMN " + ColumnDef(item, out _, out _);
                    RunDml(Sql.Tokenize(sql), t, raw: sql);
                }
                return;
            }
            if (verb + 1 < t.Count && t[verb].Is("DROP") && t[verb + 1].Is("COLUMN"))
            {
                foreach (var c in t.Skip(verb + 2).Where(x => x.IsName))
                    Plain("ALTER TABLE \"" + table + "\" DROP COLUMN \"" + c.Text + "\"");
                _sink.Done(0, false, false);
                return;
            }
            // constraints (WITH CHECK ADD CONSTRAINT, DROP CONSTRAINT, NOCHECK) and ALTER COLUMN: SQLite keeps no such state
            _sink.Done(0, false, false);
        }

        // ---------- running SQLite ----------

        object Scalar(string expr, bool asCondition)
        {
            var sql = asCondition ? "SELECT CASE WHEN (" + expr + ") THEN 1 ELSE 0 END" : "SELECT " + expr;
            var rows = Run(sql, out var cols, out _);
            return rows.Count > 0 && rows[0].Length > 0 ? rows[0][0] : null;
        }

        void RunDml(List<Tok> rewritten, List<Tok> original, string raw = null)
        {
            var sql = raw ?? Sql.Join(rewritten);
            if (rewritten.Any(x => x.Kind == K.Quoted && x.Text == "sys.databases")) RefreshDatabases();
            var rows = Run(sql, out var names, out var decls);
            if (names == null)
            {
                LastRowCount = raw == null && IsDml(original) ? raw_changes() : 0;
                _sink.Done(LastRowCount, IsDml(original), false);
                return;
            }
            // Under SET FMTONLY ON the statement still runs and only its rows are dropped, so
            // writes still take effect; SQL Server returns metadata without running it.
            if (_fmtOnly) rows.Clear();
            var cols = new Column[names.Length];
            var aliases = Sql.SelectAliases(original, out var firstItems, out var firstNames);
            var tables = Sql.TablesOf(rewritten);
            var colTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            bool loaded = false;
            Func<string, string> colType = n =>
            {
                if (n.StartsWith("@")) return _vars.TryGetValue(n, out var pv) ? TypeOfValue(pv) : null;
                if (!loaded) { loaded = true; LoadColumnTypes(tables, colTypes); }
                return colTypes.TryGetValue(n, out var ty) ? ty : null;
            };
            for (int c = 0; c < names.Length; c++)
            {
                string type = decls[c];
                if (type == "INTEGER") type = colType("\u0001" + names[c]) ?? "int";
                if (type == null)
                {
                    List<Tok> e = null;
                    if (firstItems != null && firstItems.Count == names.Length) e = firstItems[c];
                    else if (aliases.TryGetValue(names[c], out var a)) e = a;
                    type = Sql.InferType(e, aliases, colType);
                }
                bool unnamed = firstItems != null && firstItems.Count == names.Length && firstNames[c] == "";
                cols[c] = new Column { Name = unnamed ? "" : names[c], Type = type ?? TypeFromValues(rows, c) };
            }
            LastRowCount = rows.Count;
            _sink.ResultSet(cols, rows);
            _sink.Done(rows.Count, true, true);
        }

        long raw_changes() => raw.sqlite3_changes(_db);

        static bool IsDml(List<Tok> t) => t.Count > 0 && (t[0].Is("INSERT") || t[0].Is("UPDATE") || t[0].Is("DELETE") || t[0].Is("TRUNCATE")
            || t[0].Is("WITH") && t.Any(x => x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE")));

        void LoadColumnTypes(List<string> tables, Dictionary<string, string> map)
        {
            foreach (var tb in tables.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var rows = Run("SELECT name, type FROM pragma_table_info('" + tb.Replace("'", "''") + "')", out _, out _);
                foreach (var r in rows)
                    if (!map.ContainsKey((string)r[0]) && !string.IsNullOrEmpty(r[1] as string) && (string)r[1] != "INTEGER") map[(string)r[0]] = (string)r[1];
                foreach (var r in Run("SELECT col, type FROM main.__identity_columns WHERE tbl = '" + tb.Replace("'", "''") + "' COLLATE NOCASE", out _, out _))
                { map[(string)r[0]] = (string)r[1]; map["\u0001" + r[0]] = (string)r[1]; }
            }
        }

        static string TypeOfValue(object v)
        {
            switch (v)
            {
                case Guid _: return "uniqueidentifier";
                case DateTime _: return "datetime";
                case bool _: return "bit";
                case decimal m: return "decimal(38," + ((decimal.GetBits(m)[3] >> 16) & 0xFF) + ")";
                case double _: return "float";
                case long l: return l >= int.MinValue && l <= int.MaxValue ? "int" : "bigint";
                case byte[] _: return "varbinary";
                case TimeSpan _: return "time";
                default: return v == null ? null : "nvarchar(4000)";
            }
        }

        static string TypeFromValues(List<object[]> rows, int c)
        {
            foreach (var r in rows)
            {
                switch (r[c])
                {
                    case long l: return rows.All(x => !(x[c] is long v) || v >= int.MinValue && v <= int.MaxValue) ? "int" : "bigint";
                    case double _: return "float";
                    case byte[] _: return "varbinary";
                    case string _: return "nvarchar(4000)";
                }
            }
            // A column holding only nulls, or only values of no type listed above, is reported as
            // int.
            return "int";
        }

        // Prepares and steps one SQLite statement, binding @names from the session's variables.
        List<object[]> Run(string sql, out string[] names, out string[] decls)
        {
            names = null; decls = null;
            int rc = raw.sqlite3_prepare_v2(_db, sql, out sqlite3_stmt stmt, out string tail);
            if (rc != raw.SQLITE_OK) throw new SqlError(raw.sqlite3_errmsg(_db).utf8_to_string());
            var rows = new List<object[]>();
            using (stmt)
            {
                if (stmt == null) return rows;
                int np = raw.sqlite3_bind_parameter_count(stmt);
                for (int p = 1; p <= np; p++)
                {
                    var pn = raw.sqlite3_bind_parameter_name(stmt, p).utf8_to_string();
                    if (pn == null || !_vars.TryGetValue(pn, out var val))
                        throw new SqlError("Must declare the scalar variable \"" + pn + "\".", 137, 15);
                    Bind(stmt, p, val);
                }
                int n = raw.sqlite3_column_count(stmt);
                while (true)
                {
                    rc = raw.sqlite3_step(stmt);
                    if (rc == raw.SQLITE_DONE) break;
                    if (rc != raw.SQLITE_ROW) throw new SqlError(raw.sqlite3_errmsg(_db).utf8_to_string());
                    var row = new object[n];
                    for (int c = 0; c < n; c++)
                    {
                        switch (raw.sqlite3_column_type(stmt, c))
                        {
                            case raw.SQLITE_INTEGER: row[c] = raw.sqlite3_column_int64(stmt, c); break;
                            case raw.SQLITE_FLOAT: row[c] = raw.sqlite3_column_double(stmt, c); break;
                            case raw.SQLITE_TEXT: row[c] = raw.sqlite3_column_text(stmt, c).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: row[c] = raw.sqlite3_column_blob(stmt, c).ToArray(); break;
                            default: row[c] = null; break;
                        }
                    }
                    rows.Add(row);
                }
                if (n > 0)
                {
                    names = new string[n]; decls = new string[n];
                    for (int c = 0; c < n; c++)
                    {
                        names[c] = raw.sqlite3_column_name(stmt, c).utf8_to_string();
                        decls[c] = raw.sqlite3_column_decltype(stmt, c).utf8_to_string();
                    }
                }
            }
            return rows;
        }

        static void Bind(sqlite3_stmt s, int i, object v)
        {
            switch (v)
            {
                case null: case DBNull _: raw.sqlite3_bind_null(s, i); break;
                case bool b: raw.sqlite3_bind_int64(s, i, b ? 1 : 0); break;
                case long l: raw.sqlite3_bind_int64(s, i, l); break;
                case int n: raw.sqlite3_bind_int64(s, i, n); break;
                case double d: raw.sqlite3_bind_double(s, i, d); break;
                case decimal m:
                    if (m == decimal.Truncate(m) && Math.Abs(m) < long.MaxValue) raw.sqlite3_bind_int64(s, i, (long)m);
                    else raw.sqlite3_bind_double(s, i, (double)m);
                    break;
                case DateTime dt: raw.sqlite3_bind_text(s, i, dt.ToString(Fmt, CultureInfo.InvariantCulture)); break;
                case Guid g: raw.sqlite3_bind_text(s, i, g.ToString("D").ToUpperInvariant()); break;
                case byte[] bytes: raw.sqlite3_bind_blob(s, i, bytes); break;
                case TimeSpan ts: raw.sqlite3_bind_text(s, i, ts.ToString("c", CultureInfo.InvariantCulture)); break;
                default: raw.sqlite3_bind_text(s, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
            }
        }
    }
}

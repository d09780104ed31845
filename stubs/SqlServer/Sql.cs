// Stands in for SQL Server's T-SQL parser: splits a batch into statements (IF/ELSE, BEGIN..END blocks)
// and rewrites the T-SQL forms that EF6's SQL Server provider and the suite's own SQL use into SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum K { Word, Quoted, Str, Num, Var, Op, Blob }

    sealed class Tok
    {
        public K Kind;
        public string Text;
        public Tok(K kind, string text) { Kind = kind; Text = text; }
        public bool Is(string word) => Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == K.Op && Text == op;
        public bool IsName => Kind == K.Word || Kind == K.Quoted;
        public string Upper => Text.ToUpperInvariant();

        public string Render()
        {
            switch (Kind)
            {
                case K.Quoted: return "\"" + Text.Replace("\"", "\"\"") + "\"";
                case K.Str: return "'" + Text.Replace("'", "''") + "'";
                case K.Blob: return "X'" + Text + "'";
                case K.Word: return Text.StartsWith("#") ? "\"" + Text + "\"" : Text;
                default: return Text;
            }
        }
        public override string ToString() => Render();
    }

    abstract class Stmt { }
    sealed class SimpleStmt : Stmt { public List<Tok> T; }
    sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }

    static class Sql
    {
        public static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(c == '\'' ? K.Str : K.Quoted, sb.ToString()));
                    continue;
                }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    int st = i + 2; i = st;
                    while (i < n && Uri.IsHexDigit(s[i])) i++;
                    var hex = s.Substring(st, i - st);
                    list.Add(new Tok(K.Blob, hex.Length % 2 == 1 ? "0" + hex : hex));
                    continue;
                }
                if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))
                {
                    int st = i;
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    list.Add(new Tok(K.Num, s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@' || c == '#' || c == '_' || char.IsLetter(c))
                {
                    int st = i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    list.Add(new Tok(c == '@' ? K.Var : K.Word, s.Substring(st, i - st)));
                    continue;
                }
                if (i + 1 < n)
                {
                    var two = s.Substring(i, 2);
                    if (two == "<>" || two == ">=" || two == "<=" || two == "!=" || two == "||" || two == "!<" || two == "!>")
                    { list.Add(new Tok(K.Op, two)); i += 2; continue; }
                }
                list.Add(new Tok(K.Op, c.ToString()));
                i++;
            }
            return list;
        }

        // ---------- statement structure ----------

        static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "DECLARE", "SET", "IF", "BEGIN", "COMMIT",
          "ROLLBACK", "EXEC", "EXECUTE", "MERGE", "WITH", "USE", "PRINT", "TRUNCATE", "RETURN", "WHILE", "SAVE" };

        public static List<Stmt> Parse(List<Tok> t)
        {
            int i = 0;
            var list = new List<Stmt>();
            while (i < t.Count)
            {
                var s = ParseStatement(t, ref i);
                if (s != null) list.Add(s);
            }
            return list;
        }

        static Stmt ParseStatement(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return null;
            if (t[i].Is("IF"))
            {
                i++;
                var cond = new List<Tok>();
                int depth = 0;
                while (i < t.Count && !(depth == 0 && cond.Count > 0 && t[i].Kind == K.Word && StartWords.Contains(t[i].Text)))
                {
                    if (t[i].IsOp("(")) depth++;
                    if (t[i].IsOp(")")) depth--;
                    cond.Add(t[i++]);
                }
                var st = new IfStmt { Cond = cond, Then = ParseStatement(t, ref i) };
                while (i < t.Count && t[i].IsOp(";")) i++;
                if (i < t.Count && t[i].Is("ELSE")) { i++; st.Else = ParseStatement(t, ref i); }
                return st;
            }
            if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION") || t[i + 1].Is("TRY") || t[i + 1].Is("CATCH"))))
            {
                i++;
                var block = new BlockStmt();
                while (i < t.Count)
                {
                    while (i < t.Count && t[i].IsOp(";")) i++;
                    if (i < t.Count && t[i].Is("END")) { i++; break; }
                    var s = ParseStatement(t, ref i);
                    if (s != null) block.Body.Add(s);
                }
                return block;
            }
            var toks = new List<Tok> { t[i++] };
            string first = toks[0].Upper;
            int d = 0, cases = 0;
            bool values = false, mainSeen = first != "WITH";
            while (i < t.Count)
            {
                var k = t[i];
                if (k.IsOp("(")) d++;
                else if (k.IsOp(")")) d--;
                else if (d == 0 && k.IsOp(";")) break;
                else if (k.Is("CASE")) cases++;
                else if (k.Is("END")) { if (cases == 0) break; cases--; }
                else if (d == 0 && cases == 0 && k.Is("ELSE")) break;
                else if (d == 0 && cases == 0 && k.Kind == K.Word)
                {
                    string w = k.Upper;
                    if (w == "VALUES") values = true;
                    if (StartWords.Contains(w) && IsNewStatement(w, first, toks[toks.Count - 1], i + 1 < t.Count ? t[i + 1] : null, values, ref mainSeen))
                        break;
                }
                toks.Add(k);
                i++;
            }
            return new SimpleStmt { T = toks };
        }

        static bool IsNewStatement(string w, string first, Tok prev, Tok next, bool values, ref bool mainSeen)
        {
            string p = prev.Kind == K.Word ? prev.Upper : prev.Text;
            if (p == "UNION" || p == "ALL" || p == "EXCEPT" || p == "INTERSECT" || p == "(" || p == "AS" || p == "ON" || p == "FOR" || p == "THEN" || p == "NOT")
                return false;
            if (first == "ALTER" || first == "MERGE") return false;
            switch (w)
            {
                case "WITH": return next != null && !next.IsOp("(");
                case "SET": return first != "UPDATE" && p != "DELETE" && p != "UPDATE";
                case "IF": return p != "TABLE" && p != "INDEX" && p != "VIEW" && p != "DROP";
                case "SELECT":
                    if (first == "INSERT" && !values) return false;
                    if (first == "WITH" && !mainSeen) { mainSeen = true; return false; }
                    if (first == "CREATE" && p == "AS") return false;
                    return true;
                case "INSERT": case "UPDATE": case "DELETE":
                    if (first == "WITH" && !mainSeen) { mainSeen = true; return false; }
                    return true;
                default: return true;
            }
        }

        public static string Join(IEnumerable<Tok> toks) => string.Join(" ", toks.Select(x => x.Render()));

        // ---------- rewriting ----------

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "NOLOCK", "HOLDLOCK", "UPDLOCK", "ROWLOCK", "READPAST", "TABLOCK", "TABLOCKX", "XLOCK", "READUNCOMMITTED",
          "PAGLOCK", "NOWAIT", "SERIALIZABLE", "READCOMMITTED", "REPEATABLEREAD" };

        public static string SqliteType(string tsqlType)
        {
            string b = BaseType(tsqlType);
            switch (b)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "INTEGER";
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real": return "REAL";
                case "varbinary": case "binary": case "image": return "BLOB";
                default: return "TEXT";
            }
        }

        public static string BaseType(string t)
        {
            t = (t ?? "").Trim().ToLowerInvariant();
            int p = t.IndexOfAny(new[] { '(', ' ' });
            return (p < 0 ? t : t.Substring(0, p)).Trim();
        }

        public static bool IsDateType(string t) { var b = BaseType(t); return b == "datetime" || b == "datetime2" || b == "date" || b == "smalldatetime" || b == "datetimeoffset"; }
        public static bool IsCharType(string t) { var b = BaseType(t); return b.EndsWith("char") || b == "text" || b == "ntext" || b == "sysname" || b == "xml"; }

        // Reads a type name at t[i] ("[decimal](18, 2)", "nvarchar(max)", "int") and returns it as text.
        public static string ReadType(List<Tok> t, ref int i)
        {
            var sb = new StringBuilder(t[i++].Text.ToLowerInvariant());
            if (i < t.Count && t[i].IsOp("("))
            {
                var args = new List<string>();
                i++;
                while (i < t.Count && !t[i].IsOp(")")) { if (!t[i].IsOp(",")) args.Add(t[i].Text); i++; }
                i++;
                if (!args.Any(a => a.Equals("max", StringComparison.OrdinalIgnoreCase)))
                    sb.Append("(").Append(string.Join(",", args)).Append(")");
            }
            return sb.ToString();
        }

        // The general rewrite of one DML statement (SELECT/INSERT/UPDATE/DELETE) or of an expression.
        public static List<Tok> Rewrite(List<Tok> src)
        {
            var t = new List<Tok>(src.Count + 8);
            for (int i = 0; i < src.Count; i++)
            {
                var k = src[i];
                // [dbo].[T], dbo.T, master.dbo.T
                if (k.IsName && (k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) || k.Text.Equals("master", StringComparison.OrdinalIgnoreCase) && i + 2 < src.Count && src[i + 2].IsName && src[i + 2].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase))
                    && i + 1 < src.Count && src[i + 1].IsOp(".") && (t.Count == 0 || !t[t.Count - 1].IsOp(".")))
                { i++; continue; }
                if (k.IsName && i + 2 < src.Count && src[i + 1].IsOp(".") && src[i + 2].IsName)
                {
                    string qn = (k.Text + "." + src[i + 2].Text).ToLowerInvariant();
                    if (qn == "sys.databases" || qn == "information_schema.tables" || qn == "information_schema.columns" || qn == "sys.tables")
                    { t.Add(new Tok(K.Quoted, qn)); i += 2; continue; }
                }
                if (k.Kind == K.Var && k.Text.StartsWith("@@"))
                {
                    string v = k.Upper;
                    t.Add(new Tok(K.Word, v == "@@ROWCOUNT" ? "__rowcount()" : v == "@@IDENTITY" ? "last_insert_rowid()" : v == "@@TRANCOUNT" ? "__trancount()"
                        : v == "@@SERVERNAME" ? "serverproperty('ServerName')" : v == "@@VERSION" ? "serverproperty('Version')" : v == "@@SPID" ? "55" : "NULL"));
                    continue;
                }
                // table hints: WITH (NOLOCK), (NOLOCK)
                if ((k.Is("WITH") && i + 2 < src.Count && src[i + 1].IsOp("(") && Hints.Contains(src[i + 2].Text))
                    || (k.IsOp("(") && i + 1 < src.Count && src[i + 1].Kind == K.Word && Hints.Contains(src[i + 1].Text)))
                {
                    int j = i; while (j < src.Count && !src[j].IsOp(")")) j++;
                    i = j; continue;
                }
                if (k.Is("CURRENT_TIMESTAMP")) { t.Add(new Tok(K.Word, "getdate()")); continue; }
                if (k.Kind == K.Word && i + 1 < src.Count && src[i + 1].IsOp("("))
                {
                    string f = k.Upper;
                    if (f == "ISNULL") { t.Add(new Tok(K.Word, "ifnull")); continue; }
                    if (f == "LEFT" || f == "RIGHT") { t.Add(new Tok(K.Word, "__" + f.ToLowerInvariant())); continue; }
                    if ((f == "DATEADD" || f == "DATEDIFF" || f == "DATEPART" || f == "DATENAME") && i + 2 < src.Count && src[i + 2].IsName)
                    { t.Add(k); t.Add(src[i + 1]); t.Add(new Tok(K.Str, src[i + 2].Text.ToLowerInvariant())); i += 2; continue; }
                    if (f == "CONVERT")
                    {
                        // CONVERT(type, expr [, style]) -> CAST(expr AS type) or __fmt(expr, style)
                        int j = i + 2;
                        string type = ReadType(src, ref j);
                        int end = Close(src, i + 1);
                        var inner = src.GetRange(j + 1, end - j - 1);
                        var parts = SplitArgs(inner);
                        var expr = Rewrite(parts[0]);
                        if (parts.Count > 1 && IsCharType(type)) { t.Add(new Tok(K.Word, "__fmt(" + Join(expr) + "," + Join(parts[1]) + ")")); }
                        else t.AddRange(CastTo(expr, type));
                        i = end; continue;
                    }
                    if (f == "CAST")
                    {
                        int end = Close(src, i + 1);
                        int asAt = -1, dd = 0;
                        for (int j = i + 2; j < end; j++)
                        {
                            if (src[j].IsOp("(")) dd++; else if (src[j].IsOp(")")) dd--;
                            else if (dd == 0 && src[j].Is("AS")) asAt = j;
                        }
                        if (asAt > 0)
                        {
                            int j = asAt + 1;
                            string type = ReadType(src, ref j);
                            t.AddRange(CastTo(Rewrite(src.GetRange(i + 2, asAt - i - 2)), type));
                            i = end; continue;
                        }
                    }
                }
                t.Add(k);
            }
            // + next to a string literal is concatenation
            for (int i = 0; i < t.Count; i++)
                if (t[i].IsOp("+") && (i > 0 && t[i - 1].Kind == K.Str || i + 1 < t.Count && t[i + 1].Kind == K.Str))
                    t[i] = new Tok(K.Op, "||");
            // DELETE a FROM T a JOIN .. WHERE .. -> DELETE FROM T WHERE rowid IN (SELECT a.rowid FROM T a JOIN .. WHERE ..)
            int del = t.FindIndex(x => x.Is("DELETE"));
            if (del >= 0 && del + 3 < t.Count && t[del + 1].IsName && !t[del + 1].Is("FROM") && t[del + 2].Is("FROM"))
            {
                var alias = t[del + 1];
                bool Alias(int k) => k < t.Count && t[k].IsName && t[k].Text.Equals(alias.Text, StringComparison.OrdinalIgnoreCase);
                int at = t.FindIndex(del + 3, x => x.IsName);
                for (int k = del + 3; k + 1 < t.Count; k++)
                    if (t[k].IsName && (Alias(k + 1) || t[k + 1].Is("AS") && Alias(k + 2))) { at = k; break; }
                var sel = new List<Tok> { new Tok(K.Word, "SELECT"), alias, new Tok(K.Op, "."), new Tok(K.Word, "rowid") };
                sel.AddRange(t.GetRange(del + 2, t.Count - del - 2));
                var table = new Tok(K.Quoted, t[at].Text);
                t.RemoveRange(del, t.Count - del);
                t.AddRange(Tokenize("DELETE FROM")); t.Add(table); t.AddRange(Tokenize("WHERE rowid IN (")); t.AddRange(sel); t.Add(new Tok(K.Op, ")"));
            }
            // INSERT [T] -> INSERT INTO [T]; DELETE [T] WHERE -> DELETE FROM [T]
            if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Tok(K.Word, "INTO"));
            if (t.Count > 1 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(K.Word, "FROM"));
            if (t.Count > 0 && t[0].Is("UPDATE")) RewriteUpdateFrom(t);
            RewriteTop(t);
            RewriteOffsetFetch(t);
            RewriteSelectAssignAlias(t);
            return t;
        }

        static List<Tok> CastTo(List<Tok> expr, string type)
        {
            var r = new List<Tok>();
            if (IsDateType(type))
            {
                r.Add(new Tok(K.Word, BaseType(type) == "date" ? "__date" : "__dt"));
                r.Add(new Tok(K.Op, "(")); r.AddRange(expr); r.Add(new Tok(K.Op, ")"));
                return r;
            }
            r.Add(new Tok(K.Word, "CAST")); r.Add(new Tok(K.Op, "(")); r.AddRange(expr);
            r.Add(new Tok(K.Word, "AS")); r.Add(new Tok(K.Word, SqliteType(type))); r.Add(new Tok(K.Op, ")"));
            return r;
        }

        public static int Close(List<Tok> t, int open)
        {
            int d = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++;
                else if (t[j].IsOp(")") && --d == 0) return j;
            }
            return t.Count - 1;
        }

        public static List<List<Tok>> SplitArgs(List<Tok> t)
        {
            var res = new List<List<Tok>> { new List<Tok>() };
            int d = 0;
            foreach (var k in t)
            {
                if (k.IsOp("(")) d++;
                if (k.IsOp(")")) d--;
                if (d == 0 && k.IsOp(",")) { res.Add(new List<Tok>()); continue; }
                res[res.Count - 1].Add(k);
            }
            return res;
        }

        // SELECT [DISTINCT] TOP (n) ... -> SELECT ... LIMIT n, placed at the end of that SELECT.
        static void RewriteTop(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("TOP") || i == 0) continue;
                if (!(t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT"))) continue;
                List<Tok> n;
                int len;
                if (t[i + 1].IsOp("(")) { int e = Close(t, i + 1); n = t.GetRange(i + 2, e - i - 2); len = e - i + 1; }
                else { n = new List<Tok> { t[i + 1] }; len = 2; }
                t.RemoveRange(i, len);
                // the SELECT ends at the ")" closing its own level, or at the end
                int d = 0, j = i;
                for (; j < t.Count; j++)
                {
                    if (t[j].IsOp("(")) d++;
                    else if (t[j].IsOp(")")) { if (d == 0) break; d--; }
                    else if (d == 0 && (t[j].Is("UNION") || t[j].Is("EXCEPT") || t[j].Is("INTERSECT"))) break;
                }
                var ins = new List<Tok> { new Tok(K.Word, "LIMIT") };
                ins.AddRange(n);
                t.InsertRange(j, ins);
            }
        }

        // OFFSET x ROWS FETCH NEXT y ROWS ONLY -> LIMIT y OFFSET x
        static void RewriteOffsetFetch(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("OFFSET")) continue;
                int j = i + 1;
                while (j < t.Count && !t[j].Is("ROWS") && !t[j].Is("ROW")) j++;
                if (j >= t.Count) continue;
                var off = t.GetRange(i + 1, j - i - 1);
                int end = j + 1;
                List<Tok> lim = new List<Tok> { new Tok(K.Num, "-1") };
                if (end < t.Count && t[end].Is("FETCH"))
                {
                    int k = end + 2;
                    int r = k; while (r < t.Count && !t[r].Is("ROWS") && !t[r].Is("ROW")) r++;
                    lim = t.GetRange(k, r - k);
                    end = r + 2;
                }
                t.RemoveRange(i, end - i);
                var ins = new List<Tok> { new Tok(K.Word, "LIMIT") };
                ins.AddRange(lim); ins.Add(new Tok(K.Word, "OFFSET")); ins.AddRange(off);
                t.InsertRange(i, ins);
            }
        }

        // SELECT Alias = expr, ... -> SELECT expr AS Alias
        static void RewriteSelectAssignAlias(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("SELECT")) continue;
                int d = 0, start = i + 1;
                for (int j = i + 1; j <= t.Count; j++)
                {
                    bool end = j == t.Count || d == 0 && (t[j].Is("FROM") || t[j].Is("WHERE") || t[j].Is("UNION") || t[j].Is("ORDER") || t[j].Is("GROUP") || t[j].IsOp(")"));
                    if (end || d == 0 && t[j].IsOp(","))
                    {
                        if (j - start > 2 && t[start].IsName && t[start + 1].IsOp("="))
                        {
                            var alias = t[start];
                            t.RemoveRange(start, 2);
                            j -= 2;
                            t.Insert(j, new Tok(K.Word, "AS")); t.Insert(j + 1, alias);
                            j += 2;
                        }
                        if (end) break;
                        start = j + 1;
                        continue;
                    }
                    if (t[j].IsOp("(")) d++;
                    else if (t[j].IsOp(")")) d--;
                }
            }
        }

        // UPDATE a SET a.x = .. FROM T a WHERE .. -> UPDATE T AS a SET x = .. WHERE ..
        static void RewriteUpdateFrom(List<Tok> t)
        {
            int set = t.FindIndex(x => x.Is("SET"));
            if (set < 0) return;
            int from = -1, d = 0;
            for (int j = set; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
                else if (d == 0 && t[j].Is("FROM")) { from = j; break; }
            }
            // SET a.x = -> SET x =
            for (int j = set + 1; j + 3 < t.Count && (from < 0 || j < from); j++)
                if ((j == set + 1 || t[j - 1].IsOp(",")) && t[j].IsName && t[j + 1].IsOp(".") && t[j + 2].IsName && t[j + 3].IsOp("="))
                { t.RemoveRange(j, 2); if (from > 0) from -= 2; }
            if (from < 0 || set != 2) return;
            string alias = t[1].Text;
            int w = from + 1;
            if (w + 1 < t.Count && t[w].IsName && (t[w + 1].IsName && t[w + 1].Text.Equals(alias, StringComparison.OrdinalIgnoreCase) && !t[w + 1].Is("WHERE")
                || t[w + 1].Is("AS") && w + 2 < t.Count && t[w + 2].Text.Equals(alias, StringComparison.OrdinalIgnoreCase)))
            {
                int aliasLen = t[w + 1].Is("AS") ? 3 : 2;
                var table = t[w];
                int after = w + aliasLen;
                bool more = after < t.Count && (t[after].IsOp(",") || t[after].Is("JOIN") || t[after].Is("INNER") || t[after].Is("LEFT"));
                if (more) return;
                t.RemoveRange(from, aliasLen + 1);
                t[1] = table;
                t.Insert(2, new Tok(K.Word, "AS"));
                t.Insert(3, new Tok(K.Quoted, alias));
            }
        }

        // ---------- result column types ----------

        // The T-SQL type of each "expr AS alias" select item in the statement, by alias, for columns
        // that SQLite gives no declared type (expressions, CASTs, aggregates).
        public static Dictionary<string, List<Tok>> SelectAliases(List<Tok> t, out List<List<Tok>> firstItems, out List<string> firstNames)
        {
            var map = new Dictionary<string, List<Tok>>(StringComparer.OrdinalIgnoreCase);
            firstItems = null; firstNames = null;
            var names = new List<string>();
            for (int i = 0; i < t.Count; i++)
            {
                var items = i == 0 ? new List<List<Tok>>() : null;
                if (!t[i].Is("SELECT")) continue;
                int d = 0, start = i + 1;
                if (start < t.Count && t[start].Is("DISTINCT")) start++;
                if (start < t.Count && t[start].Is("TOP")) start += t[start + 1].IsOp("(") ? Close(t, start + 1) - start + 1 : 2;
                for (int j = start; j <= t.Count; j++)
                {
                    bool end = j == t.Count || d == 0 && (t[j].Is("FROM") || t[j].Is("WHERE") || t[j].Is("UNION") || t[j].Is("ORDER") || t[j].Is("GROUP") || t[j].IsOp(")") || t[j].IsOp(";"));
                    if (end || d == 0 && t[j].IsOp(","))
                    {
                        var item = t.GetRange(start, j - start);
                        var expr = item;
                        if (item.Count >= 3 && item[item.Count - 2].Is("AS")) expr = item.GetRange(0, item.Count - 2);
                        else if (item.Count >= 3 && item[0].IsName && item[1].IsOp("=")) expr = item.GetRange(2, item.Count - 2);
                        string alias = expr == item ? null : item[1].IsOp("=") ? item[0].Text : item[item.Count - 1].Text;
                        // An outer query that only passes a derived table's column on ([Project1].[C1] AS [C1]) takes the
                        // inner query's expression for it, so its type can be inferred.
                        if (alias != null && (!map.TryGetValue(alias, out var had) || had.Count > 0 && had[had.Count - 1].IsName
                            && string.Equals(had[had.Count - 1].Text, alias, StringComparison.OrdinalIgnoreCase) && (had.Count == 1 || had.Count == 3 && had[1].IsOp("."))))
                            map[alias] = expr;
                        if (items != null)
                        {
                            items.Add(expr);
                            var last = expr.Count > 0 ? expr[expr.Count - 1] : null;
                            names.Add(alias ?? (last != null && last.IsName && (expr.Count == 1 || expr.Count == 3 && expr[1].IsOp(".")) ? last.Text : ""));
                        }
                        if (end) { if (items != null) { firstItems = items; firstNames = names; } break; }
                        start = j + 1;
                        continue;
                    }
                    if (t[j].IsOp("(")) d++;
                    else if (t[j].IsOp(")")) d--;
                }
            }
            return map;
        }

        public static List<string> TablesOf(List<Tok> t)
        {
            var res = new List<string>();
            for (int i = 1; i < t.Count; i++)
            {
                if (!(t[i - 1].Is("FROM") || t[i - 1].Is("JOIN") || t[i - 1].Is("UPDATE") || t[i - 1].Is("INTO"))) continue;
                int j = i;
                if (t[j].IsName && (t[j].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) && j + 2 < t.Count && t[j + 1].IsOp(".")) j += 2;
                if (t[j].IsName) res.Add(t[j].Text);
            }
            return res;
        }

        // Infers the T-SQL type of an expression; colType looks a column name up in the statement's tables.
        public static string InferType(List<Tok> e, Dictionary<string, List<Tok>> aliases, Func<string, string> colType, int depth = 0)
        {
            if (e == null || e.Count == 0 || depth > 8) return null;
            while (e.Count > 2 && e[0].IsOp("(") && Close(e, 0) == e.Count - 1) e = e.GetRange(1, e.Count - 2);
            var f = e[0];
            if (f.Kind == K.Word && e.Count > 1 && e[1].IsOp("("))
            {
                int end = Close(e, 1);
                var args = SplitArgs(e.GetRange(2, end - 2));
                switch (f.Upper)
                {
                    case "CAST":
                        {
                            int asAt = -1, dd = 0;
                            for (int j = 2; j < end; j++) { if (e[j].IsOp("(")) dd++; else if (e[j].IsOp(")")) dd--; else if (dd == 0 && e[j].Is("AS")) asAt = j; }
                            if (asAt > 0) { int j = asAt + 1; return ReadType(e, ref j); }
                            break;
                        }
                    case "CONVERT": { int j = 2; return ReadType(e, ref j); }
                    case "COUNT": return "int";
                    case "COUNT_BIG": return "bigint";
                    case "SUM": case "MIN": case "MAX": case "AVG": case "ABS": case "ROUND": case "ISNULL": case "COALESCE":
                    case "FLOOR": case "CEILING": case "NULLIF": case "IFNULL":
                        foreach (var a in args) { var r = InferType(a, aliases, colType, depth + 1); if (r != null) return r; }
                        return null;
                    case "LEN": case "CHARINDEX": case "DATEPART": case "DATEDIFF": case "YEAR": case "MONTH": case "DAY": case "DB_ID": case "OBJECT_ID": case "COL_LENGTH":
                        return "int";
                    case "GETDATE": case "SYSDATETIME": case "GETUTCDATE": return "datetime";
                    case "NEWID": return "uniqueidentifier";
                    case "DATEADD": return args.Count > 2 ? InferType(args[2], aliases, colType, depth + 1) : "datetime";
                    case "SERVERPROPERTY": return "nvarchar(128)";
                    default: return "nvarchar(4000)";
                }
            }
            if (f.Is("CASE"))
            {
                // As SQL Server does, the type of highest precedence among the branches: a number over text, the
                // widest number (THEN 0 ELSE 1.5 is decimal).
                var branches = new List<string>();
                int d = 0, cases = 0;
                for (int j = 1; j < e.Count; j++)
                {
                    if (e[j].IsOp("(")) d++; else if (e[j].IsOp(")")) d--;
                    else if (e[j].Is("CASE")) cases++; else if (e[j].Is("END") && cases > 0) cases--;
                    else if (d == 0 && cases == 0 && (e[j].Is("THEN") || e[j].Is("ELSE")))
                    {
                        int k = j + 1, dk = 0, ck = 0;
                        var part = new List<Tok>();
                        for (; k < e.Count; k++)
                        {
                            if (e[k].IsOp("(")) dk++; else if (e[k].IsOp(")")) dk--;
                            else if (e[k].Is("CASE")) ck++;
                            else if (dk == 0 && ck == 0 && (e[k].Is("WHEN") || e[k].Is("ELSE") || e[k].Is("END"))) break;
                            else if (e[k].Is("END")) ck--;
                            part.Add(e[k]);
                        }
                        var r = InferType(part, aliases, colType, depth + 1);
                        if (r != null) branches.Add(r);
                    }
                }
                return Widest(branches.Where(x => !IsCharType(x)).ToList()) ?? branches.FirstOrDefault();
            }
            // arithmetic: the widest operand type
            int depth0 = 0;
            var operands = new List<List<Tok>> { new List<Tok>() };
            foreach (var k in e)
            {
                if (k.IsOp("(")) depth0++; if (k.IsOp(")")) depth0--;
                if (depth0 == 0 && k.Kind == K.Op && (k.Text == "+" || k.Text == "-" || k.Text == "*" || k.Text == "/" || k.Text == "%" || k.Text == "||") && operands[operands.Count - 1].Count > 0)
                { operands.Add(new List<Tok>()); continue; }
                operands[operands.Count - 1].Add(k);
            }
            if (operands.Count > 1)
            {
                return Widest(operands.Select(o => InferType(o, aliases, colType, depth + 1)).Where(x => x != null).ToList());
            }
            if (e.Count == 1 && f.Kind == K.Num)
                return f.Text.Contains('.') ? "decimal(18," + (f.Text.Length - f.Text.IndexOf('.') - 1) + ")" : long.Parse(f.Text, CultureInfo.InvariantCulture) > int.MaxValue ? "bigint" : "int";
            if (e.Count == 2 && f.IsOp("-")) return InferType(e.GetRange(1, 1), aliases, colType, depth + 1);
            if (e.Count == 1 && f.Kind == K.Str) return "nvarchar(4000)";
            if (e.Count == 1 && f.Kind == K.Blob) return "varbinary";
            if (e.Count == 1 && f.Kind == K.Var) return colType(f.Text);
            var last = e[e.Count - 1];
            if (last.IsName && (e.Count == 1 || e.Count == 3 && e[1].IsOp(".")))
            {
                var ct = colType(last.Text);
                if (ct != null) return ct;
                if (aliases.TryGetValue(last.Text, out var inner) && inner != e)
                    return InferType(inner, aliases, colType, depth + 1);
            }
            return null;
        }

        static string Widest(List<string> types)
            => types.FirstOrDefault(x => IsCharType(x)) ?? types.FirstOrDefault(x => BaseType(x) == "decimal" || BaseType(x) == "numeric" || BaseType(x) == "money")
               ?? types.FirstOrDefault(x => BaseType(x) == "float") ?? types.FirstOrDefault(x => BaseType(x) == "bigint") ?? types.FirstOrDefault();
    }
}

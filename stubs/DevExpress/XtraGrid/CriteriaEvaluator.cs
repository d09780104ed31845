// Stand-in for the DevExpress criteria language (DevExpress.Data.Filtering) as the grid uses it: the
// expressions of unbound columns and the view's ActiveFilterString. Operands are [Field] references,
// numbers, 'strings', True/False/Null; operators + - * / % = <> != < > <= >= And Or Not, Is [Not] Null;
// functions Iif, IsNull, IsNullOrEmpty, Contains, StartsWith, EndsWith, Upper, Lower, Len, Trim, ToStr, Concat.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraGrid
{
    internal static class CriteriaEvaluator
    {
        static readonly Dictionary<string, Func<Func<string, object>, object>> cache = new Dictionary<string, Func<Func<string, object>, object>>();

        public static object Evaluate(string expression, Func<string, object> field)
        {
            if (string.IsNullOrWhiteSpace(expression)) return null;
            Func<Func<string, object>, object> f;
            lock (cache)
            {
                if (!cache.TryGetValue(expression, out f))
                    cache[expression] = f = new Parser(expression).ParseAll();
            }
            return f(field);
        }

        public static bool IsTrue(object v) => v is bool b && b;

        static bool IsNull(object v) => v == null || v is DBNull;

        static bool IsNumber(object v) => v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long || v is ulong || v is float || v is double || v is decimal;

        static object Arith(char op, object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return null;
            if (op == '+' && (a is string || b is string)) return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
            if (a is double || b is double || a is float || b is float)
            {
                double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
                switch (op) { case '+': return x + y; case '-': return x - y; case '*': return x * y; case '/': return x / y; default: return x % y; }
            }
            decimal p = Convert.ToDecimal(a), q = Convert.ToDecimal(b);
            switch (op) { case '+': return p + q; case '-': return p - q; case '*': return p * q; case '/': return q == 0 ? (object)null : p / q; default: return q == 0 ? (object)null : p % q; }
        }

        static int? Compare(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b) ? 0 : (int?)null;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
            if (a is bool ba && b is bool bb) return ba.CompareTo(bb);
            if (IsNumber(a) && b is string sb && decimal.TryParse(sb, NumberStyles.Any, CultureInfo.InvariantCulture, out var nb)) return Convert.ToDecimal(a).CompareTo(nb);
            if (IsNumber(b) && a is string sa && decimal.TryParse(sa, NumberStyles.Any, CultureInfo.InvariantCulture, out var na)) return na.CompareTo(Convert.ToDecimal(b));
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.CurrentCulture);
        }

        static string Str(object v) => IsNull(v) ? null : Convert.ToString(v, CultureInfo.CurrentCulture);

        static object Call(string name, object[] a)
        {
            switch (name.ToLowerInvariant())
            {
                case "isnull": return a.Length == 1 ? (object)IsNull(a[0]) : IsNull(a[0]) ? a[1] : a[0];
                case "isnullorempty": return IsNull(a[0]) || Str(a[0]).Length == 0;
                case "contains": return !IsNull(a[0]) && !IsNull(a[1]) && Str(a[0]).IndexOf(Str(a[1]), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case "startswith": return !IsNull(a[0]) && !IsNull(a[1]) && Str(a[0]).StartsWith(Str(a[1]), StringComparison.CurrentCultureIgnoreCase);
                case "endswith": return !IsNull(a[0]) && !IsNull(a[1]) && Str(a[0]).EndsWith(Str(a[1]), StringComparison.CurrentCultureIgnoreCase);
                case "upper": return Str(a[0])?.ToUpper();
                case "lower": return Str(a[0])?.ToLower();
                case "len": return IsNull(a[0]) ? (object)null : Str(a[0]).Length;
                case "trim": return Str(a[0])?.Trim();
                case "tostr": return Str(a[0]);
                case "concat": var sb = new StringBuilder(); foreach (var x in a) sb.Append(Str(x)); return sb.ToString();
            }
            // Only the functions listed above are known here. Other DevExpress criteria functions,
            // such as Substring, Abs or Now, parse as calls but reach this throw when they are
            // evaluated, and Iif is handled by the parser.
            throw new FormatException("Unknown function in criteria: " + name);
        }

        sealed class Parser
        {
            readonly string s; int p;
            public Parser(string s) { this.s = s; }

            public Func<Func<string, object>, object> ParseAll()
            {
                var e = Or();
                Ws();
                // Like, In and Between, which the DevExpress criteria language supports, are not
                // parsed here. With "[A] In (1, 2)", Or returns after [A], the text from In
                // onwards is left over, and this throws a FormatException.
                if (p < s.Length) throw new FormatException("Unexpected text in criteria at " + p + ": " + s);
                return e;
            }

            void Ws() { while (p < s.Length && char.IsWhiteSpace(s[p])) p++; }

            bool Sym(string t)
            {
                Ws();
                if (string.CompareOrdinal(s, p, t, 0, t.Length) != 0) return false;
                p += t.Length; return true;
            }

            bool Word(string w)
            {
                Ws();
                if (p + w.Length > s.Length || string.Compare(s, p, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
                if (p + w.Length < s.Length && (char.IsLetterOrDigit(s[p + w.Length]) || s[p + w.Length] == '_')) return false;
                p += w.Length; return true;
            }

            Func<Func<string, object>, object> Or()
            {
                var l = And();
                while (Word("Or") || Sym("||")) { var a = l; var b = And(); l = f => IsTrue(a(f)) || IsTrue(b(f)); }
                return l;
            }

            Func<Func<string, object>, object> And()
            {
                var l = Not();
                while (Word("And") || Sym("&&")) { var a = l; var b = Not(); l = f => IsTrue(a(f)) && IsTrue(b(f)); }
                return l;
            }

            Func<Func<string, object>, object> Not()
            {
                if (Word("Not") || Sym("!")) { var a = Not(); return f => !IsTrue(a(f)); }
                return Cmp();
            }

            Func<Func<string, object>, object> Cmp()
            {
                var l = Add();
                if (Word("Is"))
                {
                    bool not = Word("Not");
                    if (!Word("Null")) throw new FormatException("Expected Null in criteria: " + s);
                    return f => IsNull(l(f)) != not;
                }
                string[] ops = { "<>", "!=", "<=", ">=", "==", "=", "<", ">" };
                foreach (var op in ops)
                {
                    if (!Sym(op)) continue;
                    var r = Add();
                    switch (op)
                    {
                        case "<>": case "!=": return f => Compare(l(f), r(f)) != 0;
                        case "<=": return f => Compare(l(f), r(f)) <= 0;
                        case ">=": return f => Compare(l(f), r(f)) >= 0;
                        case "<": return f => Compare(l(f), r(f)) < 0;
                        case ">": return f => Compare(l(f), r(f)) > 0;
                        default: return f => Compare(l(f), r(f)) == 0;
                    }
                }
                return l;
            }

            Func<Func<string, object>, object> Add()
            {
                var l = Mul();
                for (;;)
                {
                    Ws();
                    if (p >= s.Length || (s[p] != '+' && s[p] != '-')) return l;
                    char op = s[p++]; var a = l; var b = Mul();
                    l = f => Arith(op, a(f), b(f));
                }
            }

            Func<Func<string, object>, object> Mul()
            {
                var l = Unary();
                for (;;)
                {
                    Ws();
                    if (p >= s.Length || (s[p] != '*' && s[p] != '/' && s[p] != '%')) return l;
                    char op = s[p++]; var a = l; var b = Unary();
                    l = f => Arith(op, a(f), b(f));
                }
            }

            Func<Func<string, object>, object> Unary()
            {
                if (Sym("-")) { var a = Unary(); return f => Arith('-', 0m, a(f)); }
                return Primary();
            }

            Func<Func<string, object>, object> Primary()
            {
                Ws();
                if (p >= s.Length) throw new FormatException("Unexpected end of criteria: " + s);
                char c = s[p];
                if (c == '(') { p++; var e = Or(); if (!Sym(")")) throw new FormatException("Expected ) in criteria: " + s); return e; }
                if (c == '[')
                {
                    int end = s.IndexOf(']', p);
                    if (end < 0) throw new FormatException("Expected ] in criteria: " + s);
                    string name = s.Substring(p + 1, end - p - 1); p = end + 1;
                    return f => f(name);
                }
                if (c == '\'')
                {
                    var sb = new StringBuilder(); p++;
                    for (;;)
                    {
                        if (p >= s.Length) throw new FormatException("Unclosed string in criteria: " + s);
                        if (s[p] == '\'') { if (p + 1 < s.Length && s[p + 1] == '\'') { sb.Append('\''); p += 2; continue; } p++; break; }
                        sb.Append(s[p++]);
                    }
                    string v = sb.ToString(); return f => v;
                }
                if (c == '#')
                {
                    int end = s.IndexOf('#', p + 1);
                    DateTime d = DateTime.Parse(s.Substring(p + 1, end - p - 1), CultureInfo.InvariantCulture); p = end + 1;
                    return f => d;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int st = p;
                    while (p < s.Length && (char.IsDigit(s[p]) || s[p] == '.')) p++;
                    string num = s.Substring(st, p - st);
                    if (p < s.Length && "mMdDfF".IndexOf(s[p]) >= 0) p++;
                    // Here a literal with a point always becomes decimal, and an m, d or f suffix
                    // is skipped without changing that type. In the DevExpress criteria language,
                    // a suffix picks the type, such as f for single and m for decimal.
                    object v = num.Contains(".") ? (object)decimal.Parse(num, CultureInfo.InvariantCulture) : int.TryParse(num, out int i) ? (object)i : long.Parse(num, CultureInfo.InvariantCulture);
                    return f => v;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int st = p;
                    while (p < s.Length && (char.IsLetterOrDigit(s[p]) || s[p] == '_')) p++;
                    string id = s.Substring(st, p - st);
                    if (id.Equals("True", StringComparison.OrdinalIgnoreCase)) return f => true;
                    if (id.Equals("False", StringComparison.OrdinalIgnoreCase)) return f => false;
                    if (id.Equals("Null", StringComparison.OrdinalIgnoreCase)) return f => null;
                    if (!Sym("(")) return f => f(id);
                    var args = new List<Func<Func<string, object>, object>>();
                    if (!Sym(")"))
                    {
                        do args.Add(Or()); while (Sym(","));
                        if (!Sym(")")) throw new FormatException("Expected ) in criteria: " + s);
                    }
                    var arr = args.ToArray();
                    if (id.Equals("Iif", StringComparison.OrdinalIgnoreCase))
                        return f =>
                        {
                            for (int i = 0; i + 1 < arr.Length; i += 2)
                                if (IsTrue(arr[i](f))) return arr[i + 1](f);
                            return arr.Length % 2 == 1 ? arr[arr.Length - 1](f) : null;
                        };
                    return f => { var v = new object[arr.Length]; for (int i = 0; i < arr.Length; i++) v[i] = arr[i](f); return Call(id, v); };
                }
                throw new FormatException("Unexpected character in criteria at " + p + ": " + s);
            }
        }
    }
}

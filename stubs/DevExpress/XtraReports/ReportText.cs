// Stand-in for the DevExpress report document builder: renders an XtraReport as plain text. Bands print in layout
// order, the detail band once per bound row (one line per row), cross tabs as a table of their row/column fields
// with summed data fields. Text comes from the control's Text, its expression binding ([Field], ?param,
// 'literal' + ..., sumSum([Field]), FormatString('{0:n2}', [Field])) or old-style data binding. A report without
// any control (no layout) prints every bound row with all its fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraReports.UI.CrossTab;

namespace DevExpress.XtraReports.UI
{
    internal static class ReportText
    {
        public static string Render(XtraReport report, string action, string note, string layoutPath)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Report: " + (string.IsNullOrEmpty(report.Name) ? "" : report.Name + " ") + "(" + report.GetType().FullName + ")");
            sb.AppendLine("Action: " + action + (note == null ? "" : " (" + note + ")"));
            sb.AppendLine("Time: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            sb.AppendLine("Layout: " + (layoutPath ?? "(none)"));
            sb.AppendLine("Data source: " + (report.DataSource == null ? "(none)" : report.DataSource.GetType().Name)
                + (string.IsNullOrEmpty(report.DataMember) ? "" : ", data member: " + report.DataMember));
            foreach (var p in report.Parameters)
                sb.AppendLine("Parameter " + p.Name + " = " + Format(p.Value, null));
            sb.AppendLine(new string('-', 60));

            var ctx = new Context { Report = report };
            // Design writes the band and control tree as indented text, where DevExpress would
            // open the report designer.
            if (action == "Design")
                WriteTree(sb, report, 0);
            else if (!AnyControl(report))
                Dump(sb, report.DataSource, report.DataMember);
            else
                WriteBands(sb, report, ctx);
            return sb.ToString();
        }

        class Context
        {
            public XtraReport Report;
            public IList<object> Rows = new object[0];
            public object Row;
            public int Index;
        }

        static bool AnyControl(XtraReportBase owner) =>
            owner.Bands.Any(b => b.Controls.Count > 0 || (b is XtraReportBase sub && AnyControl(sub)));

        static void WriteBands(StringBuilder sb, XtraReportBase owner, Context outer)
        {
            object source = owner.DataSource ?? outer.Report.DataSource;
            var ctx = new Context { Report = outer.Report, Rows = Rows(source, owner.DataMember) };
            ctx.Row = ctx.Rows.FirstOrDefault() ?? outer.Row;
            foreach (Band band in owner.Bands)
            {
                if (band is DetailReportBand sub)
                {
                    WriteBands(sb, sub, ctx);
                    continue;
                }
                if (band.Controls.Count == 0) continue;
                sb.AppendLine("[" + (band.Name ?? band.ControlType ?? band.GetType().Name) + "]");
                if (band is DetailBand)
                {
                    for (int i = 0; i < ctx.Rows.Count; i++)
                    {
                        var rowCtx = new Context { Report = ctx.Report, Rows = ctx.Rows, Row = ctx.Rows[i], Index = i };
                        var parts = new List<string>();
                        // A cross tab shows its whole table once, not once per row.
                        foreach (XRControl c in band.Controls) Values(c, rowCtx, parts, i == 0 ? sb : null);
                        // A row's control texts are joined with " | " in collection order,
                        // whatever their location or size. DevExpress places each control at its
                        // position on the page.
                        if (parts.Count > 0) sb.AppendLine(string.Join(" | ", parts));
                    }
                    if (ctx.Rows.Count == 0) sb.AppendLine("(no rows)");
                }
                else
                {
                    // Every band other than the detail band prints once, with the first bound row
                    // as its current row. Page header and footer bands therefore appear once in
                    // the output, not on every page as in a DevExpress document.
                    foreach (XRControl c in band.Controls)
                    {
                        var parts = new List<string>();
                        Values(c, ctx, parts, sb);
                        if (parts.Count > 0) sb.AppendLine(string.Join(" | ", parts));
                    }
                }
            }
        }

        /// <summary>Adds the texts of a control and its children; a cross tab is written as its own table.</summary>
        static void Values(XRControl c, Context ctx, List<string> parts, StringBuilder sb)
        {
            if (c is XRCrossTab ct)
            {
                if (sb != null) WriteCrossTab(sb, ct, ctx);
                return;
            }
            string text = ControlText(c, ctx);
            if (!string.IsNullOrEmpty(text)) parts.Add(text);
            foreach (XRControl child in c.Controls) Values(child, ctx, parts, sb);
        }

        static string ControlText(XRControl c, Context ctx)
        {
            string format = ReportLayout.Attr(c.Source, "TextFormatString");
            XElement expr = c.Source?.Element("ExpressionBindings")?.Elements()
                .FirstOrDefault(x => ReportLayout.Attr(x, "PropertyName") == "Text");
            if (expr != null)
                return Evaluate(ReportLayout.Attr(expr, "Expression") ?? "", ctx, format);
            XElement binding = c.Source?.Element("DataBindings")?.Elements()
                .FirstOrDefault(x => ReportLayout.Attr(x, "PropertyName") == "Text");
            if (binding != null)
                return Format(Lookup(ReportLayout.Attr(binding, "DataMember"), ctx), ReportLayout.Attr(binding, "FormatString") ?? format);
            return c.Text;
        }

        // ---- expressions -------------------------------------------------------------------------------------

        static readonly Regex FieldRef = new Regex(@"\[([^\]]+)\]");
        static readonly Regex Term = new Regex(
            @"^\s*(?:'(?<lit>(?:[^']|'')*)'|\[(?<field>[^\]]+)\]|\?(?<param>\w+)|sum(?<agg>\w+)\(\s*(?:\[(?<aggfield>[^\]]+)\])?\s*\)|(?<num>-?\d+(?:\.\d+)?))\s*$",
            RegexOptions.IgnoreCase);
        static readonly Regex FormatCall = new Regex(@"^\s*FormatString\(\s*'(?<fmt>(?:[^']|'')*)'\s*,(?<arg>.*)\)\s*$", RegexOptions.IgnoreCase);

        static string Evaluate(string expression, Context ctx, string format)
        {
            // [Member].[Field] is the same path as [Member.Field].
            expression = expression.Replace("].[", ".");
            var result = new StringBuilder();
            // Only + joins terms, and each term's text is appended, so "1 + 2" gives "12".
            // Arithmetic, comparisons and functions such as Iif are not computed here, where
            // DevExpress would evaluate 1 + 2 to 3.
            foreach (string part in SplitTopLevel(expression, '+'))
            {
                string text = EvaluateTerm(part, ctx, format);
                // An expression the stand-in does not evaluate prints with its fields filled in.
                if (text == null)
                    return FieldRef.Replace(expression, m => Format(Lookup(m.Groups[1].Value, ctx), null));
                result.Append(text);
            }
            return result.ToString();
        }

        static string EvaluateTerm(string term, Context ctx, string format)
        {
            Match f = FormatCall.Match(term);
            if (f.Success)
            {
                Match inner = Term.Match(f.Groups["arg"].Value);
                return inner.Success ? Format(TermValue(inner, ctx), f.Groups["fmt"].Value.Replace("''", "'")) : null;
            }
            Match m = Term.Match(term);
            if (!m.Success) return null;
            if (m.Groups["lit"].Success) return m.Groups["lit"].Value.Replace("''", "'");
            return Format(TermValue(m, ctx), format);
        }

        static object TermValue(Match m, Context ctx)
        {
            if (m.Groups["field"].Success) return Lookup(m.Groups["field"].Value, ctx);
            if (m.Groups["param"].Success) return ctx.Report.Parameters[m.Groups["param"].Value]?.Value;
            if (m.Groups["num"].Success) return m.Groups["num"].Value;
            if (m.Groups["lit"].Success) return m.Groups["lit"].Value.Replace("''", "'");
            string agg = m.Groups["agg"].Value.ToLowerInvariant();
            if (agg == "recordnumber") return ctx.Index + 1;
            if (agg == "count") return ctx.Rows.Count;
            string field = m.Groups["aggfield"].Value;
            return Aggregate(agg, ctx.Rows.Select(r => Lookup(field, new Context { Report = ctx.Report, Row = r })));
        }

        /// <summary>
        /// Any kind other than count, avg, min and max is summed, so sumMedian gives a plain sum
        /// here, unlike DevExpress, which computes the median. The summary always runs over the
        /// current row list, never per group or page.
        /// </summary>
        static object Aggregate(string kind, IEnumerable<object> values)
        {
            var nums = values.Where(v => v != null && v != DBNull.Value).Select(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture)).ToList();
            switch (kind)
            {
                case "count": return nums.Count;
                case "avg": return nums.Count == 0 ? 0m : nums.Average();
                case "min": return nums.Count == 0 ? (object)null : nums.Min();
                case "max": return nums.Count == 0 ? (object)null : nums.Max();
                default: return nums.Sum();
            }
        }

        /// <summary>Splits at <paramref name="sep"/> outside quotes, brackets and parentheses.</summary>
        static IEnumerable<string> SplitTopLevel(string s, char sep)
        {
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '\'') quoted = !quoted;
                else if (quoted) continue;
                else if (ch == '[' || ch == '(') depth++;
                else if (ch == ']' || ch == ')') depth--;
                else if (ch == sep && depth == 0)
                {
                    yield return s.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return s.Substring(start);
        }

        // ---- data ----------------------------------------------------------------------------------------------

        /// <summary>Value of a field path for the current row, else for the report's data source.</summary>
        static object Lookup(string path, Context ctx)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (path.StartsWith("Parameters.", StringComparison.Ordinal))
                return ctx.Report.Parameters[path.Substring(11)]?.Value;
            string[] segs = path.Split('.');
            foreach (object scope in new[] { ctx.Row, ctx.Report.DataSource })
            {
                if (scope == null) continue;
                // "Member.Field" is also tried as "Field" on a row of Member.
                for (int skip = 0; skip < segs.Length; skip++)
                    if (TryPath(scope, segs, skip, out object v)) return v;
            }
            return null;
        }

        static bool TryPath(object obj, string[] segs, int from, out object value)
        {
            value = obj;
            for (int i = from; i < segs.Length; i++)
                if (!TryGet(value, segs[i], out value)) return false;
            return true;
        }

        static bool TryGet(object obj, string name, out object value)
        {
            value = null;
            if (obj is DataSet ds)
            {
                if (!ds.Tables.Contains(name)) return false;
                value = ds.Tables[name];
                return true;
            }
            if (obj is IListSource ls) obj = ls.GetList();
            if (obj is IList list && !(obj is Array a && a.Rank != 1))
            {
                if (list.Count == 0) return false;
                obj = list[0];
            }
            if (obj is DataRow row)
            {
                if (!row.Table.Columns.Contains(name)) return false;
                value = row[name];
                return true;
            }
            if (obj == null) return false;
            PropertyDescriptor prop = TypeDescriptor.GetProperties(obj).Find(name, true);
            if (prop == null) return false;
            value = prop.GetValue(obj);
            return true;
        }

        /// <summary>The rows a data member of a data source gives: table rows, list items, or the object itself.</summary>
        static IList<object> Rows(object source, string member)
        {
            object list = source;
            if (!string.IsNullOrEmpty(member))
                foreach (string seg in member.Split('.'))
                {
                    if (list is DataTable t && t.TableName == seg) continue;
                    if (!TryGet(list, seg, out list)) return new object[0];
                }
            if (list is DataSet set) list = set.Tables.Count > 0 ? set.Tables[0] : null;
            if (list is IListSource ls) list = ls.GetList();
            if (list == null) return new object[0];
            if (list is IEnumerable e && !(list is string)) return e.Cast<object>().ToList();
            return new[] { list };
        }

        static string Format(object value, string format)
        {
            if (value == null || value == DBNull.Value) return "";
            if (!string.IsNullOrEmpty(format))
            {
                try { return string.Format(format.Contains("{") ? format : "{0:" + format + "}", value); }
                catch (FormatException) { }
            }
            return Convert.ToString(value);
        }

        // ---- cross tab -----------------------------------------------------------------------------------------

        static void WriteCrossTab(StringBuilder sb, XRCrossTab ct, Context ctx)
        {
            // The rows always come from the report's DataSource, narrowed by the cross tab's
            // DataMember. A DevExpress cross tab can also take its data from a data source set on
            // the cross tab itself.
            var rows = Rows(ctx.Report.DataSource, ct.DataMember);
            Func<object, IEnumerable<CrossTabGroupField>, object[]> key = (r, fields) =>
                fields.Select(f => Lookup(f.FieldName, new Context { Report = ctx.Report, Row = r })).ToArray();
            var rowKeys = Keys(rows.Select(r => key(r, ct.RowFields)), ct.RowFields);
            var colKeys = Keys(rows.Select(r => key(r, ct.ColumnFields)), ct.ColumnFields);
            var comparer = new KeyComparer(null);

            sb.AppendLine("CrossTab " + ct.Name + " (" + ct.DataMember + ", " + rows.Count + " rows)");
            var header = new List<string> { string.Join(" / ", ct.RowFields.Select(f => f.FieldName)) };
            foreach (var ck in colKeys)
                foreach (var df in ct.DataFields)
                    header.Add(string.Join(" / ", ck.Select(v => Format(v, null)).Concat(new[] { df.FieldName }).Where(s => s != "")));
            sb.AppendLine(string.Join(" | ", header));
            // Only a closing Grand Total row is added. There is no Grand Total column and no
            // subtotal rows or columns for outer group fields, which a DevExpress cross tab shows
            // by default.
            foreach (var rk in rowKeys.Concat(new[] { (object[])null }))
            {
                var line = new List<string> { rk == null ? "Grand Total" : string.Join(" / ", rk.Select(v => Format(v, null))) };
                foreach (var ck in colKeys)
                    foreach (var df in ct.DataFields)
                    {
                        var cell = rows.Where(r => (rk == null || comparer.Compare(key(r, ct.RowFields), rk) == 0)
                            && comparer.Compare(key(r, ct.ColumnFields), ck) == 0);
                        line.Add(Format(Aggregate((df.SummaryType ?? "Sum").ToLowerInvariant(),
                            cell.Select(r => Lookup(df.FieldName, new Context { Report = ctx.Report, Row = r }))), null));
                    }
                sb.AppendLine(string.Join(" | ", line));
            }
        }

        /// <summary>Distinct group keys, in first-seen order when the fields are unsorted, else sorted.</summary>
        static List<object[]> Keys(IEnumerable<object[]> keys, IReadOnlyList<CrossTabGroupField> fields)
        {
            var cmp = new KeyComparer(null);
            var list = new List<object[]>();
            foreach (var k in keys)
                if (!list.Any(x => cmp.Compare(x, k) == 0)) list.Add(k);
            if (fields.Any(f => f.SortOrder != XRColumnSortOrder.None))
            {
                var sorted = list.OrderBy(k => k, new KeyComparer(fields)).ToList();
                list = sorted;
            }
            return list;
        }

        class KeyComparer : IComparer<object[]>
        {
            readonly IReadOnlyList<CrossTabGroupField> fields;
            public KeyComparer(IReadOnlyList<CrossTabGroupField> fields) { this.fields = fields; }
            public int Compare(object[] x, object[] y)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    object a = x[i] == DBNull.Value ? null : x[i], b = y[i] == DBNull.Value ? null : y[i];
                    int c = a is IComparable ca && b != null && a.GetType() == b.GetType() ? ca.CompareTo(b)
                        : string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
                    if (fields != null)
                    {
                        if (fields[i].SortOrder == XRColumnSortOrder.None) c = 0;
                        if (fields[i].SortOrder == XRColumnSortOrder.Descending) c = -c;
                    }
                    if (c != 0) return c;
                }
                return 0;
            }
        }

        // ---- design view and plain data --------------------------------------------------------------------------

        static void WriteTree(StringBuilder sb, XRControl c, int depth)
        {
            string pad = new string(' ', depth * 2);
            string binding = c.Source?.Element("ExpressionBindings")?.Elements().Select(x => ReportLayout.Attr(x, "Expression")).FirstOrDefault()
                ?? c.Source?.Element("DataBindings")?.Elements().Select(x => "[" + ReportLayout.Attr(x, "DataMember") + "]").FirstOrDefault();
            sb.AppendLine(pad + (c.ControlType ?? c.GetType().Name) + " " + c.Name
                + (c is XtraReportBase rb && !string.IsNullOrEmpty(rb.DataMember) ? " data member: " + rb.DataMember : "")
                + (string.IsNullOrEmpty(c.Text) ? "" : " text: " + c.Text)
                + (binding == null ? "" : " expression: " + binding));
            if (c is XRCrossTab ct)
                sb.AppendLine(pad + "  data member: " + ct.DataMember + "; rows: " + string.Join(", ", ct.RowFields.Select(f => f.FieldName))
                    + "; columns: " + string.Join(", ", ct.ColumnFields.Select(f => f.FieldName))
                    + "; data: " + string.Join(", ", ct.DataFields.Select(f => f.FieldName)));
            if (c is XtraReportBase owner)
                foreach (Band b in owner.Bands) WriteTree(sb, b, depth + 1);
            foreach (XRControl child in c.Controls) WriteTree(sb, child, depth + 1);
        }

        /// <summary>Without a layout: the data source's own fields, then every row of the data member (or of each
        /// table of a DataSet) with all its fields.</summary>
        static void Dump(StringBuilder sb, object source, string member)
        {
            if (source == null) { sb.AppendLine("(no data source)"); return; }
            if (source is DataSet ds && string.IsNullOrEmpty(member))
            {
                foreach (DataTable t in ds.Tables) DumpRows(sb, t.TableName, Rows(t, null));
                return;
            }
            if (!(source is IEnumerable) && !(source is IListSource) && !string.IsNullOrEmpty(member))
            {
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(source))
                    if (!IsList(p.PropertyType)) sb.AppendLine(p.Name + ": " + Format(p.GetValue(source), null));
                sb.AppendLine();
            }
            DumpRows(sb, string.IsNullOrEmpty(member) ? source.GetType().Name : member, Rows(source, member));
        }

        static void DumpRows(StringBuilder sb, string title, IList<object> rows)
        {
            sb.AppendLine("[" + title + "] " + rows.Count + " rows");
            if (rows.Count == 0) return;
            var props = TypeDescriptor.GetProperties(rows[0]).Cast<PropertyDescriptor>().Where(p => !IsList(p.PropertyType)).ToList();
            sb.AppendLine(string.Join(" | ", props.Select(p => p.Name)));
            foreach (object r in rows)
                sb.AppendLine(string.Join(" | ", props.Select(p => Format(p.GetValue(r), null))));
            sb.AppendLine();
        }

        static bool IsList(Type t) => t != typeof(string) && typeof(IEnumerable).IsAssignableFrom(t);
    }
}

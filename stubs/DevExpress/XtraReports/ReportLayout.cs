// Stand-in for the DevExpress report layout serializer: reads and writes the XML form of a .repx file
// (<XtraReportsLayoutSerializer> with Bands/Controls/Rows/Cells items and ControlType attributes). What the stand-in
// does not model (sizes, fonts, bindings, data sources...) is kept from the file and written back unchanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI.CrossTab;

namespace DevExpress.XtraReports.UI
{
    internal static class ReportLayout
    {
        const string RootName = "XtraReportsLayoutSerializer";
        static readonly string[] ChildLists = { "Controls", "Rows", "Cells" };
        static readonly string[] Modelled = { "Bands", "Controls", "Rows", "Cells", "RowFields", "ColumnFields", "DataFields" };

        public static void Read(XtraReport report, XElement root)
        {
            // Only the XML layout is accepted. Any other .repx content, such as the older
            // code-based layout that DevExpress can also load, throws InvalidDataException here.
            if (root == null || root.Name.LocalName != RootName)
                throw new InvalidDataException("The file is not a report layout (XML .repx).");
            report.Bands.Clear();
            report.Controls.Clear();
            report.Parameters.Clear();
            report.Source = root;
            report.Name = Attr(root, "Name") ?? report.Name;
            report.Text = Attr(root, "DisplayName") ?? report.Text;
            report.DataMember = Attr(root, "DataMember") ?? report.DataMember;
            ReadBands(report, root);
            // Parameter values stay the raw ValueInfo string from the file. DevExpress converts
            // them to the parameter's declared type.
            foreach (XElement p in Items(root, "Parameters"))
                report.Parameters.Add(new Parameter { Name = Attr(p, "Name"), Description = Attr(p, "Description"), Value = Attr(p, "ValueInfo") });
        }

        static void ReadBands(XtraReportBase owner, XElement e)
        {
            foreach (XElement b in Items(e, "Bands"))
                if (ReadControl(b) is Band band) owner.Bands.Add(band);
        }

        static XRControl ReadControl(XElement e)
        {
            string type = ShortType(Attr(e, "ControlType")) ?? "XRControl";
            XRControl c;
            switch (type)
            {
                case "DetailReportBand": c = new DetailReportBand(); break;
                case "DetailBand": c = new DetailBand(); break;
                case "TopMarginBand": c = new TopMarginBand(); break;
                case "BottomMarginBand": c = new BottomMarginBand(); break;
                case "XRCrossTab": c = new XRCrossTab(); break;
                // Any other control type, such as XRLabel or XRTable, becomes a plain Band or
                // XRControl that keeps only its name, its text, its ControlType string and its
                // children. DevExpress creates the named class with all its properties.
                default: c = type.EndsWith("Band", StringComparison.Ordinal) ? new Band() : new XRControl(); break;
            }
            c.ControlType = type;
            c.Source = e;
            c.Name = Attr(e, "Name");
            c.Text = Attr(e, "Text");
            if (c is XtraReportBase sub)
            {
                sub.DataMember = Attr(e, "DataMember");
                ReadBands(sub, e);
            }
            if (c is XRCrossTab ct)
            {
                ct.DataMember = Attr(e, "DataMember");
                foreach (XElement f in Items(e, "RowFields")) ct.RowFields.Add(ReadGroupField(new CrossTabRowField(), f));
                foreach (XElement f in Items(e, "ColumnFields")) ct.ColumnFields.Add(ReadGroupField(new CrossTabColumnField(), f));
                foreach (XElement f in Items(e, "DataFields"))
                    ct.DataFields.Add(new CrossTabDataField { Source = f, FieldName = Attr(f, "FieldName"), SummaryType = Attr(f, "SummaryType") ?? "Sum" });
            }
            foreach (string list in ChildLists)
            {
                if (e.Element(list) == null) continue;
                c.ChildCollection = list;
                foreach (XElement child in Items(e, list)) c.Controls.Add(ReadControl(child));
            }
            return c;
        }

        static T ReadGroupField<T>(T field, XElement f) where T : CrossTabGroupField
        {
            field.Source = f;
            field.FieldName = Attr(f, "FieldName");
            if (Enum.TryParse(Attr(f, "SortOrder"), out XRColumnSortOrder order)) field.SortOrder = order;
            return field;
        }

        public static XDocument Write(XtraReport report)
        {
            XElement root = WriteControl(report, RootName);
            if (report.Source == null)
            {
                Type t = report.GetType();
                root.SetAttributeValue("ControlType", t.FullName + ", " + t.Assembly.GetName().Name);
            }
            return new XDocument(new XDeclaration("1.0", "utf-8", null), root);
        }

        static XElement WriteControl(XRControl c, string elementName)
        {
            XElement e = Kept(c.Source, elementName);
            if (c.Source == null) e.SetAttributeValue("ControlType", c.ControlType ?? c.GetType().Name);
            e.SetAttributeValue("Name", c.Name);
            if (!(c is XtraReport)) e.SetAttributeValue("Text", c.Text);
            if (c is XtraReportBase rb)
            {
                e.SetAttributeValue("DataMember", rb.DataMember);
                AddList(e, "Bands", rb.Bands.Select(b => WriteControl(b, "Item")));
            }
            if (c is XRCrossTab ct)
            {
                e.SetAttributeValue("DataMember", ct.DataMember);
                AddList(e, "RowFields", ct.RowFields.Select(WriteGroupField));
                AddList(e, "ColumnFields", ct.ColumnFields.Select(WriteGroupField));
                AddList(e, "DataFields", ct.DataFields.Select(f =>
                {
                    XElement x = Kept(f.Source, "Item");
                    x.SetAttributeValue("FieldName", f.FieldName);
                    x.SetAttributeValue("SummaryType", f.SummaryType == "Sum" ? null : f.SummaryType);
                    return x;
                }));
            }
            AddList(e, c.ChildCollection, c.Controls.Select(x => WriteControl(x, "Item")));
            return e;
        }

        static XElement WriteGroupField(CrossTabGroupField f)
        {
            XElement x = Kept(f.Source, "Item");
            x.SetAttributeValue("FieldName", f.FieldName);
            x.SetAttributeValue("SortOrder", f.SortOrder == XRColumnSortOrder.Ascending ? null : f.SortOrder.ToString());
            return x;
        }

        /// <summary>A new element with the attributes and unmodelled children of the element it was read from.</summary>
        static XElement Kept(XElement source, string name)
        {
            XElement e = new XElement(name);
            if (source != null)
            {
                e.Add(source.Attributes());
                e.Add(source.Elements().Where(x => !Modelled.Contains(x.Name.LocalName)));
            }
            return e;
        }

        /// <summary>Adds a list element whose items are named Item1, Item2... as in a .repx file.</summary>
        static void AddList(XElement parent, string listName, IEnumerable<XElement> items)
        {
            XElement list = new XElement(listName);
            int i = 0;
            foreach (XElement item in items)
            {
                item.Name = "Item" + (++i);
                list.Add(item);
            }
            if (i > 0) parent.Add(list);
        }

        static IEnumerable<XElement> Items(XElement e, string listName) =>
            e.Element(listName)?.Elements() ?? Enumerable.Empty<XElement>();

        internal static string Attr(XElement e, string name) => e?.Attribute(name)?.Value;

        /// <summary>"DevExpress.XtraReports.UI.XRLabel, DevExpress.XtraReports.v21.1" gives "XRLabel".</summary>
        static string ShortType(string controlType)
        {
            if (string.IsNullOrEmpty(controlType)) return null;
            string t = controlType.Split(',')[0].Trim();
            return t.Substring(t.LastIndexOf('.') + 1);
        }
    }
}

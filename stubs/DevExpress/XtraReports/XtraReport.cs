// Stand-in for DevExpress reporting (DevExpress.XtraReports.UI: XtraReport, Band, XRControl, XRCrossTab and the
// cross-tab fields), written from 004's callers (ModulEdevlet/EDonusum, Report/FormRestaurantGunSonuRaporu).
// A report keeps what the code gives it: the layout read from a .repx (XML) file or stream, the data source and
// member, and the parameters. Printing, previewing, designing and exporting render the bound rows and fields as plain
// text through DevExpress.XtraPrinting.TextPrintOutput (one file per call in <program folder>/Prints).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum XRColumnSortOrder { None, Ascending, Descending }

    public class XRControl : Component
    {
        public XRControl() { Controls = new XRControlCollection(); }
        public string Name { get; set; }
        public string Text { get; set; }
        public XRControlCollection Controls { get; }

        /// <summary>Type name as the layout file gives it (XRLabel, XRTableCell, DetailBand...).</summary>
        internal string ControlType { get; set; }
        /// <summary>The element the control was read from: attributes and child elements the stand-in does not model.</summary>
        internal XElement Source { get; set; }
        /// <summary>Element name of the child collection in the layout (Controls, Rows or Cells).</summary>
        internal string ChildCollection { get; set; } = "Controls";
    }

    public class XRControlCollection : List<XRControl> { }

    public class Band : XRControl { }
    public class TopMarginBand : Band { }
    public class DetailBand : Band { }
    public class BottomMarginBand : Band { }
    public class BandCollection : List<Band> { }

    public class XtraReportBase : Band
    {
        public BandCollection Bands { get; } = new BandCollection();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    public class DetailReportBand : XtraReportBase { }

    public class XRCrossTab : XRControl
    {
        public string DataMember { get; set; }
        public List<CrossTab.CrossTabRowField> RowFields { get; } = new List<CrossTab.CrossTabRowField>();
        public List<CrossTab.CrossTabColumnField> ColumnFields { get; } = new List<CrossTab.CrossTabColumnField>();
        public List<CrossTab.CrossTabDataField> DataFields { get; } = new List<CrossTab.CrossTabDataField>();
    }

    public class XtraReport : XtraReportBase
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();

        /// <summary>Path of the last layout file read, shown in the printouts.</summary>
        string layoutPath;
        /// <summary>Text of the last rendered document (CreateDocument or any output).</summary>
        string document;

        public void LoadLayout(string fileName)
        {
            string path = fileName;
            // Layout paths are written with backslashes; on a system with '/' separators look for the same file.
            if (!File.Exists(path) && Path.DirectorySeparatorChar == '/' && path != null)
                path = path.Replace('\\', '/');
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + fileName + "'.", fileName);
            using (FileStream fs = File.OpenRead(path))
                LoadLayout(fs);
            layoutPath = path;
        }

        public void LoadLayout(Stream stream)
        {
            ReportLayout.Read(this, XDocument.Load(stream).Root);
            layoutPath = "(stream)";
        }

        public void SaveLayout(string fileName)
        {
            using (FileStream fs = File.Create(fileName))
                SaveLayout(fs);
        }

        public void SaveLayout(Stream stream) => ReportLayout.Write(this).Save(stream);

        public void CreateDocument() => document = ReportText.Render(this, "Document", null, layoutPath);

        public void Print() => Output("Print", "printer: (default)");
        public void Print(string printerName) => Output("Print", "printer: " + (string.IsNullOrEmpty(printerName) ? "(default)" : printerName));
        public void ShowPreview() => Output("Preview", null);
        public void ShowPreviewDialog() => Output("Preview", null);
        public void ShowRibbonPreview() => Output("Preview", null);
        public void ShowRibbonPreviewDialog() => Output("Preview", null);
        public void ShowDesigner() => Design();
        public void ShowDesignerDialog() => Design();
        public void ShowRibbonDesigner() => Design();
        public void ShowRibbonDesignerDialog() => Design();

        /// <summary>The designer's "Save": the layout goes to a .repx beside the text file, for the programs' "load design".</summary>
        void Design() => SaveLayout(Path.ChangeExtension(Output("Design", null), ".repx"));
        public void ExportToPdf(string path) => Output("ExportToPdf", "export file asked for: " + path);
        public void ExportToXlsx(string path) => Output("ExportToXlsx", "export file asked for: " + path);

        /// <summary>Renders the report and writes it to a new file; returns that file's path.</summary>
        string Output(string action, string note)
        {
            document = ReportText.Render(this, action, note, layoutPath);
            return TextPrintOutput.Write(string.IsNullOrEmpty(Name) ? GetType().Name : Name, action, document);
        }
    }
}

namespace DevExpress.XtraReports.UI.CrossTab
{
    public class CrossTabGroupField
    {
        internal System.Xml.Linq.XElement Source { get; set; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
    }

    public class CrossTabRowField : CrossTabGroupField { }
    public class CrossTabColumnField : CrossTabGroupField { }

    public class CrossTabDataField
    {
        internal System.Xml.Linq.XElement Source { get; set; }
        public string FieldName { get; set; }
        /// <summary>Sum, Count, Avg, Min or Max, as the layout gives it.</summary>
        public string SummaryType { get; set; } = "Sum";
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.Ordinal));
    }
}

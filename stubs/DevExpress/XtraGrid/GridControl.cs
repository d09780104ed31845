// Stand-in for DevExpress.XtraGrid.GridControl: a UserControl that shows its MainView (GridView or
// WinExplorerView) and hands it the DataSource. Also the view collection, the repository items, the
// embedded navigator (first/prev/next/last buttons that move the focused row) and the exports
// (xlsx/xls/pdf files of the shown rows and columns, a print preview written as text).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControlViewCollection : System.Collections.ObjectModel.Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }

    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        BaseView mainView;
        object dataSource;
        readonly ControlNavigator navigator;

        public GridControl()
        {
            navigator = new ControlNavigator(this) { Dock = DockStyle.Bottom, Visible = false };
            Controls.Add(navigator);
        }

        public GridControlViewCollection ViewCollection { get; } = new GridControlViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator => navigator;

        public bool UseEmbeddedNavigator { get => navigator.Visible; set => navigator.Visible = value; }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value) return;
                if (mainView != null) Controls.Remove(mainView.Ui);
                mainView = value;
                if (mainView == null) return;
                if (!ViewCollection.Contains(mainView)) ViewCollection.Add(mainView);
                mainView.GridControl = this;
                Controls.Add(mainView.Ui);
                mainView.Ui.BringToFront();
                mainView.LayoutChanged();
                if (dataSource != null) mainView.SetDataSource(dataSource, null, false);
            }
        }

        [DefaultValue(null)]
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                mainView?.SetDataSource(value, null, false);
            }
        }

        public void RefreshDataSource() => mainView?.SetDataSource(dataSource, null, true);

        public void BeginUpdate() => mainView?.BeginUpdate();
        public void EndUpdate() => mainView?.EndUpdate();
        public void BeginInit() => mainView?.BeginUpdate();
        public void EndInit() => mainView?.EndUpdate();
        public void ForceInitialize() => mainView?.LayoutChanged();

        ColumnView DataView => mainView as ColumnView;

        // The shown table: visible columns' captions, then each row's display texts.
        List<string[]> Table()
        {
            var v = DataView;
            var t = new List<string[]>();
            if (v == null) return t;
            var cols = v.VisibleColumns();
            t.Add(cols.Select(c => c.DisplayCaption).ToArray());
            for (int h = 0; h < v.DataRowCount; h++)
                t.Add(cols.Select(c => v.GetDisplayText(c, v.GetRowCellValue(h, c))).ToArray());
            return t;
        }

        /// <summary>
        /// Every cell is written as an inline string of the column's display text, so numbers and
        /// dates reach Excel as text, whereas DevExpress's own xlsx export keeps typed cell values.
        /// </summary>
        public void ExportToXlsx(string filePath)
        {
            var t = Table();
            var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < t.Count; r++)
            {
                sheet.Append("<row r=\"").Append(r + 1).Append("\">");
                foreach (var cell in t[r])
                    sheet.Append("<c t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(cell)).Append("</t></is></c>");
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            WriteZip(filePath, new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = sheet.ToString(),
            });
        }

        // A zip file of stored (uncompressed) entries, which is all an xlsx package needs.
        static void WriteZip(string filePath, Dictionary<string, string> entries)
        {
            using (var fs = File.Create(filePath))
            using (var w = new BinaryWriter(fs))
            {
                var central = new MemoryStream();
                var cw = new BinaryWriter(central);
                foreach (var entry in entries)
                {
                    byte[] name = Encoding.UTF8.GetBytes(entry.Key), data = new UTF8Encoding(false).GetBytes(entry.Value);
                    uint crc = Crc32(data);
                    uint offset = (uint)fs.Position;
                    w.Write(0x04034b50u); w.Write((ushort)20); w.Write((ushort)0x0800); w.Write((ushort)0); w.Write(0u);
                    w.Write(crc); w.Write((uint)data.Length); w.Write((uint)data.Length); w.Write((ushort)name.Length); w.Write((ushort)0);
                    w.Write(name); w.Write(data);
                    cw.Write(0x02014b50u); cw.Write((ushort)20); cw.Write((ushort)20); cw.Write((ushort)0x0800); cw.Write((ushort)0); cw.Write(0u);
                    cw.Write(crc); cw.Write((uint)data.Length); cw.Write((uint)data.Length); cw.Write((ushort)name.Length);
                    cw.Write((ushort)0); cw.Write((ushort)0); cw.Write((ushort)0); cw.Write((ushort)0); cw.Write(0u); cw.Write(offset); cw.Write(name);
                }
                uint start = (uint)fs.Position;
                w.Write(central.ToArray());
                w.Write(0x06054b50u); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)entries.Count); w.Write((ushort)entries.Count);
                w.Write((uint)central.Length); w.Write(start); w.Write((ushort)0);
            }
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        // Excel 2003 XML spreadsheet, which Excel opens as an .xls file.
        public void ExportToXls(string filePath)
        {
            var sb = new StringBuilder("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>");
            foreach (var row in Table())
            {
                sb.Append("<Row>");
                foreach (var cell in row) sb.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(cell)).Append("</Data></Cell>");
                sb.Append("</Row>");
            }
            sb.Append("</Table></Worksheet></Workbook>");
            File.WriteAllText(filePath, sb.ToString(), new UTF8Encoding(false));
        }

        // A plain PDF: one text line per row, columns separated by " | ", 60 lines a page.
        public void ExportToPdf(string filePath)
        {
            var lines = Table().Select(r => string.Join(" | ", r)).ToList();
            var pages = new List<List<string>>();
            for (int i = 0; i < Math.Max(1, lines.Count); i += 60) pages.Add(lines.Skip(i).Take(60).ToList());
            var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 8 Tf 30 810 Td 11 TL\n");
                foreach (var l in page) content.Append('(').Append(PdfText(l)).Append(") Tj T*\n");
                content.Append("ET");
                objs.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objs.Count) + " 0 R >>");
                kids.Add(objs.Count + " 0 R");
            }
            objs[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            var enc = Encoding.GetEncoding(1252);
            using (var fs = File.Create(filePath))
            {
                var offsets = new List<long>();
                void W(string s) { var b = enc.GetBytes(s); fs.Write(b, 0, b.Length); }
                W("%PDF-1.4\n");
                for (int i = 0; i < objs.Count; i++) { offsets.Add(fs.Position); W((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n"); }
                long xref = fs.Position;
                W("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var o in offsets) W(o.ToString("0000000000") + " 00000 n \n");
                W("trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF");
            }
        }

        static string PdfText(string s)
        {
            var map = new Dictionary<char, char> { ['ı'] = 'i', ['İ'] = 'I', ['ş'] = 's', ['Ş'] = 'S', ['ğ'] = 'g', ['Ğ'] = 'G' };
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                char ch = map.TryGetValue(c, out var m) ? m : c;
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\');
                sb.Append(ch > 255 ? '?' : ch);
            }
            return sb.ToString();
        }

        // No printer or preview window exists here: the preview is written as the report stand-in prints, the shown
        // columns and rows as text to <program folder>/Prints/<time>_<form>_<grid>_Preview.txt.
        public void ShowRibbonPrintPreview()
        {
            var text = new StringBuilder();
            foreach (var row in Table()) text.AppendLine(string.Join(" | ", row));
            XtraPrinting.TextPrintOutput.Write((FindForm()?.Name + "_" + Name).Trim('_'), "Preview", text.ToString());
        }
    }

    // The grid's embedded navigator: record buttons under the grid that move the focused row.
    public class ControlNavigator : FlowLayoutPanel
    {
        public ControlNavigator(GridControl grid)
        {
            Height = 26;
            Buttons = new NavigatorButtons(this, grid);
        }

        public NavigatorButtons Buttons { get; }
        /// <summary>
        /// Only stored: no record-position text is drawn here, whereas DevExpress uses this to
        /// place that text beside the buttons.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public event NavigatorButtonClickEventHandler ButtonClick;

        internal bool Raise(NavigatorButton button)
        {
            var e = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons(ControlNavigator nav, GridControl grid)
        {
            NavigatorButton Make(NavigatorButtonType type, string text, Action<ColumnView> act)
            {
                var b = new NavigatorButton(type, text);
                b.Button.Click += (s, e) =>
                {
                    if (!nav.Raise(b) && grid.MainView is ColumnView v) act(v);
                };
                nav.Controls.Add(b.Button);
                return b;
            }
            First = Make(NavigatorButtonType.First, "|<", v => v.MoveFirst());
            // PrevPage and NextPage jump a fixed 10 rows here, while DevExpress moves by the
            // number of rows that fit in the view.
            PrevPage = Make(NavigatorButtonType.PrevPage, "<<", v => v.FocusedRowHandle = Math.Max(0, v.FocusedRowHandle - 10));
            Prev = Make(NavigatorButtonType.Prev, "<", v => v.MovePrev());
            Next = Make(NavigatorButtonType.Next, ">", v => v.MoveNext());
            NextPage = Make(NavigatorButtonType.NextPage, ">>", v => v.FocusedRowHandle = v.FocusedRowHandle + 10);
            Last = Make(NavigatorButtonType.Last, ">|", v => v.MoveLast());
            Append = Make(NavigatorButtonType.Append, "+", v => v.AddNewRow());
            Remove = Make(NavigatorButtonType.Remove, "-", v => v.DeleteRow(v.FocusedRowHandle));
            // Edit does nothing in this stub unless a ButtonClick handler acts, while in
            // DevExpress it opens the editor on the focused cell.
            Edit = Make(NavigatorButtonType.Edit, "Edit", v => { });
            EndEdit = Make(NavigatorButtonType.EndEdit, "OK", v => (v as Views.Grid.GridView)?.UpdateCurrentRow());
            // CancelEdit calls RefreshData here, whereas DevExpress discards the pending changes
            // of the focused row.
            CancelEdit = Make(NavigatorButtonType.CancelEdit, "X", v => v.RefreshData());
        }

        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit, Custom }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    public class NavigatorButton
    {
        internal NavigatorButton(NavigatorButtonType type, string text)
        {
            ButtonType = type;
            Button = new Button { Text = text, Width = 34, Height = 22, Margin = new Padding(1) };
        }
        internal Button Button { get; }
        public NavigatorButtonType ButtonType { get; }
        bool visible = true;
        public bool Visible { get => visible; set => Button.Visible = visible = value; }
        public bool Enabled { get => Button.Enabled; set => Button.Enabled = value; }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }
}

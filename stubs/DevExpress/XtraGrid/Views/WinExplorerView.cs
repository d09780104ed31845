// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView: the rows shown as tiles. A tile's
// text is the Medium HtmlTemplate with each ${Field} replaced by the row's value and the markup taken out
// (without a template: the row's text column, else its first text value). Clicking a tile focuses that
// row and raises Click and ItemClick; a double click raises ItemDoubleClick.
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public delegate void WinExplorerViewItemClickEventHandler(object sender, WinExplorerViewItemClickEventArgs e);
    public delegate void WinExplorerViewItemDoubleClickEventHandler(object sender, WinExplorerViewItemDoubleClickEventArgs e);

    public class WinExplorerItemRow
    {
        internal WinExplorerItemRow(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class WinExplorerItemViewInfo
    {
        internal WinExplorerItemViewInfo(int rowHandle, string description) { Row = new WinExplorerItemRow(rowHandle); Description = description; }
        public WinExplorerItemRow Row { get; }
        public string Description { get; }
    }

    public class WinExplorerViewItemClickEventArgs : EventArgs
    {
        public WinExplorerViewItemClickEventArgs(WinExplorerItemViewInfo itemInfo) { ItemInfo = itemInfo; }
        public WinExplorerItemViewInfo ItemInfo { get; }
    }

    public class WinExplorerViewItemDoubleClickEventArgs : WinExplorerViewItemClickEventArgs
    {
        public WinExplorerViewItemDoubleClickEventArgs(WinExplorerItemViewInfo itemInfo) : base(itemInfo) { }
    }

    public class WinExplorerView : ColumnView
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.Window };

        public WinExplorerView()
        {
            OptionsView.Changed += (s, e) => LayoutChanged();
            OptionsViewStyles.Medium.HtmlTemplate.Changed += (s, e) => LayoutChanged();
        }

        internal override Control Ui => panel;

        public WinExplorerViewOptionsView OptionsView { get; } = new WinExplorerViewOptionsView();
        public WinExplorerViewOptionsViewStyles OptionsViewStyles { get; } = new WinExplorerViewOptionsViewStyles();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();

        public event EventHandler Click;
        public event WinExplorerViewItemClickEventHandler ItemClick;
        public event WinExplorerViewItemDoubleClickEventHandler ItemDoubleClick;

        public override void LayoutChanged() => RefreshUi();

        internal override void RefreshUi()
        {
            if (IsUpdating) return;
            panel.SuspendLayout();
            try
            {
                foreach (Control c in panel.Controls.Cast<Control>().ToList()) c.Dispose();
                panel.Controls.Clear();
                string template = OptionsViewStyles.Medium.HtmlTemplate.Template;
                for (int h = 0; h < DataRowCount; h++)
                {
                    int handle = h;
                    string text = TileText(handle, template);
                    // Each tile is a fixed 150 by 96 button showing plain text, whatever
                    // OptionsView holds. The real view sizes and arranges items by its view style
                    // options and draws the HTML template itself.
                    var tile = new Button { Text = text, Width = 150, Height = 96, Margin = new Padding(4), FlatStyle = FlatStyle.Flat, BackColor = Color.White, TextAlign = ContentAlignment.MiddleCenter, Tag = handle };
                    // The tile's second line (after the name) serves as the item's description.
                    var info = new WinExplorerItemViewInfo(handle, text.Contains("\n") ? text.Substring(text.IndexOf('\n') + 1) : "");
                    tile.MouseClick += (s, e) =>
                    {
                        FocusedRowHandle = handle;
                        Click?.Invoke(this, e);
                        ItemClick?.Invoke(this, new WinExplorerViewItemClickEventArgs(info));
                    };
                    tile.MouseDoubleClick += (s, e) => ItemDoubleClick?.Invoke(this, new WinExplorerViewItemDoubleClickEventArgs(info));
                    panel.Controls.Add(tile);
                }
            }
            finally { panel.ResumeLayout(); }
            ShowFocused();
        }

        string TileText(int rowHandle, string template)
        {
            if (!string.IsNullOrWhiteSpace(template))
            {
                // This stub only fills the template and reduces it to plain text lines. The real
                // view renders the HTML and CSS markup instead of dropping the tags.
                string filled = Regex.Replace(template, @"\$\{(\w+)\}", m =>
                {
                    var col = Columns.ColumnByFieldName(m.Groups[1].Value);
                    object v = GetRowCellValue(rowHandle, m.Groups[1].Value);
                    return col != null ? GetDisplayText(col, v) : v is decimal d ? d.ToString("n2") : Convert.ToString(v);
                });
                filled = Regex.Replace(filled, @"<(style|script)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                filled = Regex.Replace(filled, @"<\s*(br|/div|/p|/td|/tr|/li)[^>]*>", "\n", RegexOptions.IgnoreCase);
                filled = Regex.Replace(filled, "<[^>]*>", "");
                filled = System.Net.WebUtility.HtmlDecode(filled);
                return string.Join("\n", filled.Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0));
            }
            // With no template, this stub shows the first non-empty string column. The real view
            // takes its text from the column named in ColumnSet.TextColumn.
            foreach (var c in Columns)
                if (GetRowCellValue(rowHandle, c) is string s && s.Length > 0) return s;
            return "";
        }

        internal override void ShowFocused()
        {
            foreach (Control c in panel.Controls)
                c.BackColor = (int)c.Tag == FocusedRowHandle ? Color.LightSteelBlue : Color.White;
        }
    }
}

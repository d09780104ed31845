// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView: the row/column view, shown by a virtual-mode
// DataGridView inside the GridControl. Clicks, keys and edits on it become the view's events
// (FocusedRowChanged, RowClick, RowCellClick, DoubleClick, MouseUp, KeyDown, PopupMenuShowing, ShowingEditor,
// CellValueChanged); RowStyle/RowCellStyle colour the rows; a find box (OptionsFind.AlwaysVisible), a
// footer of column summaries (OptionsView.ShowFooter) and, while the view is editable, a new-item row
// (OptionsView.NewItemRowPosition) are shown; the layout (column order, width,
// visibility) is saved to and restored from XML files, streams and the registry.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public enum GridMenuType { User, Column, Row, Group, Summary, AutoFilter }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public class RowCellStyleEventArgs : RowStyleEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle, appearance) { Column = column; }
        public GridColumn Column { get; }
    }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo) { MenuType = menuType; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; }
        public GridHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }

    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : System.Collections.ObjectModel.Collection<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType type, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            var item = new GridGroupSummaryItem { SummaryType = type, FieldName = fieldName, ShowInGroupColumnFooter = showInGroupColumnFooter, DisplayFormat = displayFormat ?? "" };
            Add(item);
            return item;
        }
    }

    public class GridView : ColumnView
    {
        // Creating or showing the grid moves its current cell to the first row; the view puts its own
        // focused row back instead of taking that as the user's choice.
        sealed class Grid : DataGridView
        {
            public Grid() { DoubleBuffered = true; }
            public int Quiet;
            public Action Restore;
            void Keep(Action a) { Quiet++; try { a(); } finally { Quiet--; } Restore?.Invoke(); }
            protected override void OnHandleCreated(EventArgs e) => Keep(() => base.OnHandleCreated(e));
            protected override void OnVisibleChanged(EventArgs e) => Keep(() => base.OnVisibleChanged(e));
            protected override void OnBindingContextChanged(EventArgs e) => Keep(() => base.OnBindingContextChanged(e));
            protected override void OnParentChanged(EventArgs e) => Keep(() => base.OnParentChanged(e));

            // Enter outside an editor stays on the focused row (it goes to the view's KeyDown only).
            protected override bool ProcessDialogKey(Keys keyData)
            {
                if ((keyData & Keys.KeyCode) != Keys.Enter || IsCurrentCellInEditMode) return base.ProcessDialogKey(keyData);
                OnKeyDown(new KeyEventArgs(keyData));
                return true;
            }

            protected override bool ProcessDataGridViewKey(KeyEventArgs e)
                => e.KeyCode == Keys.Enter && !IsCurrentCellInEditMode || base.ProcessDataGridViewKey(e);
        }

        readonly Panel host = new Panel { Dock = DockStyle.Fill };
        readonly Grid grid = new Grid();
        readonly TextBox findBox = new TextBox { Dock = DockStyle.Top, Visible = false };
        readonly Panel filterRow = new Panel { Dock = DockStyle.Top, Height = 22, Visible = false };
        bool composingFilter;
        // Shown rows: a row handle, -1 - i for the header of group i (rows grouped by the first group column), or
        // NewItemRow for the empty row shown at NewItemRowPosition while the view can be edited.
        const int NewItemRow = GridControl.InvalidRowHandle + 1;
        readonly System.Collections.Generic.List<int> display = new System.Collections.Generic.List<int>();
        readonly System.Collections.Generic.List<(object key, int first, int count)> groups = new System.Collections.Generic.List<(object, int, int)>();
        readonly Label footer = new Label { Dock = DockStyle.Bottom, Visible = false, AutoSize = false, Height = 22, TextAlign = ContentAlignment.MiddleRight, BorderStyle = BorderStyle.FixedSingle };
        bool syncing;

        public GridView()
        {
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.AllowUserToResizeRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            grid.RowTemplate.Height = 22;
            host.Controls.Add(grid);
            host.Controls.Add(filterRow);
            host.Controls.Add(findBox);
            host.Controls.Add(footer);

            grid.CellValueNeeded += (s, e) => { if (e.ColumnIndex >= 0 && e.RowIndex >= 0) e.Value = CellValue(e.RowIndex, e.ColumnIndex); };
            grid.CellValuePushed += (s, e) =>
            {
                int h = HandleAt(e.RowIndex);
                // A value typed into the new-item row adds a row to the list and goes into it.
                if (h == NewItemRow) { AddNewRow(); h = FocusedRowHandle; }
                SetRowCellValue(h, ColumnAt(e.ColumnIndex), e.Value);
            };
            grid.CellFormatting += OnCellFormatting;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CurrentCellChanged += (s, e) => { if (!syncing && grid.Quiet == 0 && grid.CurrentCell != null) { int h = HandleAt(grid.CurrentCell.RowIndex); if (h >= 0) SetFocused(h, false); } };
            grid.Restore = ShowFocused;
            grid.CellMouseClick += OnCellMouseClick;
            // When a button ends the grid's edit (PostEditor), Mono leaves no control focused while the form still
            // counts the grid as its active control, and a click on a cell does not focus it again: what was typed
            // next was lost. The click takes the focus back.
            grid.CellMouseDown += (s, e) => { if (!grid.Focused && !grid.IsCurrentCellInEditMode) grid.Focus(); };
            grid.ColumnHeaderMouseClick += OnHeaderClick;
            grid.ColumnWidthChanged += (s, e) => { if (!syncing) ColumnAt(e.Column.Index).WidthSilent = e.Column.Width; };
            grid.ColumnDisplayIndexChanged += (s, e) => { if (!syncing) BeginInvokeSafe(StoreDisplayOrder); };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.DoubleClick += (s, e) => { if (!grid.IsCurrentCellInEditMode) DoubleClick?.Invoke(this, e); };
            grid.MouseUp += OnMouseUp;
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            findBox.TextChanged += (s, e) => FindFilterText = findBox.Text;
            grid.ColumnWidthChanged += (s, e) => PlaceFilterBoxes();
            grid.Scroll += (s, e) => PlaceFilterBoxes();
            grid.Resize += (s, e) => PlaceFilterBoxes();
            OptionsView.Changed += (s, e) => LayoutChanged();
            OptionsBehavior.Changed += (s, e) => LayoutChanged();
            OptionsSelection.Changed += (s, e) => LayoutChanged();
            OptionsFind.Changed += (s, e) => LayoutChanged();
            foreach (var a in new[] { Appearance.Row, Appearance.HeaderPanel, Appearance.FocusedRow, Appearance.EvenRow })
                a.Changed += (s, e) => { if (!IsUpdating) ApplyAppearance(); };
        }

        public GridView(GridControl gridControl) : this() { GridControl = gridControl; }

        internal override Control Ui => host;

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        /// <summary>
        /// This stub only stores HorzScrollVisibility and never applies it to the shown grid,
        /// whereas DevExpress uses it to show or hide the horizontal scroll bar.
        /// </summary>
        public ScrollVisibility HorzScrollVisibility { get; set; }
        int rowHeight = -1;
        public int RowHeight { get => rowHeight; set { rowHeight = value; LayoutChanged(); } }
        public int DetailHeight { get; set; }
        public string GroupFormat { get; set; }
        public string PreviewFieldName { get; set; }
        public int PreviewLineCount { get; set; }

        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseUp;
        public event KeyEventHandler KeyDown;
        public event RowClickEventHandler RowClick;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CancelEventHandler ShowingEditor;
        /// <summary>
        /// This stub never raises MeasurePreviewHeight or CustomDrawRowPreview, and
        /// PreviewFieldName and PreviewLineCount draw nothing, whereas DevExpress shows a preview
        /// section under each row when OptionsView.ShowPreview is on.
        /// </summary>
        public event RowHeightEventHandler MeasurePreviewHeight;
        public event RowObjectCustomDrawEventHandler CustomDrawRowPreview;

        GridColumn ColumnAt(int index) => (GridColumn)grid.Columns[index].Tag;

        int HandleAt(int displayIndex) => displayIndex >= 0 && displayIndex < display.Count ? display[displayIndex] : GridControl.InvalidRowHandle;

        object CellValue(int displayIndex, int columnIndex)
        {
            var column = ColumnAt(columnIndex);
            int rowHandle = HandleAt(displayIndex);
            if (rowHandle == NewItemRow) return null;
            if (rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle) return GroupCellText(groups[-1 - rowHandle], column, columnIndex);
            object v = GetRowCellValue(rowHandle, column);
            if (IsCheckColumn(column)) return v is bool ? v : false;
            return v;
        }

        bool IsCheckColumn(GridColumn column)
        {
            if (column.ColumnEdit is RepositoryItemCheckEdit) return true;
            Type t = column.IsUnbound ? column.UnboundValueType : ItemProperties?.Find(column.FieldName, true)?.PropertyType;
            return t == typeof(bool) || t == typeof(bool?);
        }

        bool CanEdit(GridColumn column)
            => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
               && column.UnboundExpression.Length == 0
               && (column.IsUnbound || ItemProperties?.Find(column.FieldName, true)?.IsReadOnly == false);

        MouseEventArgs ToGrid(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + host.Left + grid.Left, e.Y + host.Top + grid.Top, e.Delta);

        void BeginInvokeSafe(Action a)
        {
            if (grid.IsHandleCreated) grid.BeginInvoke(a); else a();
        }

        public override void LayoutChanged()
        {
            if (IsUpdating) return;
            syncing = true;
            try
            {
                // As in DevExpress, a grouped column is shown in the group rows, not as a column.
                var cols = VisibleColumns().Where(c => c.GroupIndex < 0).ToList();
                grid.Columns.Clear();
                foreach (var c in cols)
                {
                    DataGridViewColumn dc = IsCheckColumn(c) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    dc.Tag = c;
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.HeaderText = c.DisplayCaption;
                    dc.MinimumWidth = Math.Max(2, c.MinWidth);
                    dc.Width = Math.Max(dc.MinimumWidth, c.Width);
                    dc.FillWeight = Math.Max(1, c.Width);
                    // Check boxes are toggled by the view itself on a click (see OnCellMouseClick).
                    dc.ReadOnly = dc is DataGridViewCheckBoxColumn || !CanEdit(c);
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.HeaderCell.SortGlyphDirection = c.SortDirection > 0 ? SortOrder.Ascending : c.SortDirection < 0 ? SortOrder.Descending : SortOrder.None;
                    if (IsNumeric(c)) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    grid.Columns.Add(dc);
                }
                grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                grid.RowHeadersWidth = 30;
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                if (rowHeight > 0) grid.RowTemplate.Height = rowHeight;
                ApplyAppearance();
                findBox.Visible = OptionsFind.AlwaysVisible;
                footer.Visible = OptionsView.ShowFooter;
            }
            finally { syncing = false; }
            BuildFilterRow();
            RefreshUi();
        }

        bool IsNumeric(GridColumn c)
        {
            if (c.DisplayFormat.FormatType == FormatType.Numeric) return true;
            Type t = c.IsUnbound ? c.UnboundValueType : ItemProperties?.Find(c.FieldName, true)?.PropertyType;
            t = t == null ? null : Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short);
        }

        // A font or colour set on an appearance is used (as DevExpress turns its Use* option on when it is set).
        void ApplyAppearance()
        {
            void Style(DataGridViewCellStyle st, AppearanceObject a, bool selection)
            {
                if (a.Font != null) st.Font = a.Font;
                if (!a.BackColor.IsEmpty) { if (selection) st.SelectionBackColor = a.BackColor; else st.BackColor = a.BackColor; }
                if (!a.ForeColor.IsEmpty) { if (selection) st.SelectionForeColor = a.ForeColor; else st.ForeColor = a.ForeColor; }
            }
            Style(grid.DefaultCellStyle, Appearance.Row, false);
            Style(grid.ColumnHeadersDefaultCellStyle, Appearance.HeaderPanel, false);
            if (OptionsSelection.EnableAppearanceFocusedRow) Style(grid.DefaultCellStyle, Appearance.FocusedRow, true);
            if (OptionsView.EnableAppearanceEvenRow && !Appearance.EvenRow.BackColor.IsEmpty) grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
        }

        internal override void RefreshUi()
        {
            if (IsUpdating) return;
            syncing = true;
            try
            {
                if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
                BuildDisplay();
                if (grid.RowCount != display.Count) grid.RowCount = display.Count;
                grid.Invalidate();
                ShowFocusedCore();
            }
            finally { syncing = false; }
            UpdateFooter();
        }

        internal override void ShowFocused()
        {
            if (IsUpdating) return;
            syncing = true;
            try { ShowFocusedCore(); }
            finally { syncing = false; }
        }

        void ShowFocusedCore()
        {
            int h = groups.Count == 0 && display.FirstOrDefault() != NewItemRow ? (FocusedRowHandle < display.Count ? FocusedRowHandle : -1) : display.IndexOf(FocusedRowHandle);
            if (FocusedRowHandle < 0 || h < 0 || grid.Columns.Count == 0)
            {
                if (grid.RowCount == 0) grid.CurrentCell = null;
                return;
            }
            int col = grid.CurrentCell?.ColumnIndex ?? 0;
            if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != h)
            {
                try { grid.CurrentCell = grid[Math.Max(0, Math.Min(col, grid.Columns.Count - 1)), h]; } catch (InvalidOperationException) { }
            }
            if (!OptionsSelection.MultiSelect || grid.SelectedRows.Count == 0) { grid.ClearSelection(); grid.Rows[h].Selected = true; }
        }

        void BuildDisplay()
        {
            display.Clear();
            groups.Clear();
            // Only the first group column forms group rows in this stub, and group rows cannot be
            // collapsed, whereas DevExpress nests one group level for each grouped column.
            var by = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).FirstOrDefault();
            for (int h = 0; h < DataRowCount; h++)
            {
                if (by != null)
                {
                    object key = GetRowCellValue(h, by);
                    if (groups.Count == 0 || !Equals(groups[groups.Count - 1].key, key))
                    {
                        groups.Add((key, h, 0));
                        display.Add(-groups.Count);
                    }
                    var g = groups[groups.Count - 1];
                    groups[groups.Count - 1] = (g.key, g.first, g.count + 1);
                }
                display.Add(h);
            }
            if (OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly)
                display.Insert(OptionsView.NewItemRowPosition == NewItemRowPosition.Top ? 0 : display.Count, NewItemRow);
        }

        // A group row shows GroupFormat ({0} caption, {1} value) in its first cell and each group
        // summary under the column it is shown in.
        object GroupCellText((object key, int first, int count) g, GridColumn column, int columnIndex)
        {
            var by = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).First();
            var parts = new System.Collections.Generic.List<string>();
            foreach (var item in GroupSummary.Where(i => i.SummaryType != SummaryItemType.None))
            {
                bool here = item.ShowInGroupColumnFooter != null ? item.ShowInGroupColumnFooter == column : columnIndex == 0;
                if (!here) continue;
                object v = Summarize(item.SummaryType, item.FieldName, Enumerable.Range(g.first, g.count));
                parts.Add(string.Format(FormatOf(item.DisplayFormat), v));
            }
            if (columnIndex == 0)
                parts.Insert(0, string.Format(string.IsNullOrEmpty(GroupFormat) ? "{0}: {1}" : GroupFormat, by.DisplayCaption, GetDisplayText(by, g.key), ""));
            return string.Join("  ", parts);
        }

        static string FormatOf(string displayFormat)
            => string.IsNullOrEmpty(displayFormat) ? "{0}" : displayFormat.Contains("{") ? displayFormat : "{0:" + displayFormat + "}";

        /// <summary>
        /// This stub joins every footer summary into one right-aligned text line of "caption:
        /// value" parts, whereas DevExpress draws each summary in the footer cell under its own
        /// column.
        /// </summary>
        void UpdateFooter()
        {
            if (!OptionsView.ShowFooter) return;
            var parts = new StringBuilder();
            foreach (var c in VisibleColumns())
                foreach (var s in c.Summary)
                {
                    if (s.SummaryType == SummaryItemType.None) continue;
                    object v = Summarize(s.SummaryType, string.IsNullOrEmpty(s.FieldName) ? c.FieldName : s.FieldName, Enumerable.Range(0, DataRowCount));
                    if (parts.Length > 0) parts.Append("    ");
                    parts.Append(c.DisplayCaption).Append(": ").Append(string.Format(FormatOf(s.DisplayFormat), v));
                }
            footer.Text = parts.ToString();
        }

        object Summarize(SummaryItemType type, string field, System.Collections.Generic.IEnumerable<int> handles)
        {
            var values = handles.Select(h => GetRowCellValue(h, field)).Where(v => v != null && !(v is DBNull)).ToList();
            if (type == SummaryItemType.Count) return values.Count;
            var nums = values.Select(v => { try { return (decimal?)Convert.ToDecimal(v); } catch (Exception) { return null; } }).Where(v => v.HasValue).Select(v => v.Value).ToList();
            switch (type)
            {
                case SummaryItemType.Sum: return nums.Sum();
                case SummaryItemType.Min: return nums.Count == 0 ? (object)null : nums.Min();
                case SummaryItemType.Max: return nums.Count == 0 ? (object)null : nums.Max();
                case SummaryItemType.Average: return nums.Count == 0 ? (object)null : nums.Average();
                default: return null;
            }
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int handle = HandleAt(e.RowIndex);
            if (handle == NewItemRow) return;
            if (handle < 0)
            {
                e.CellStyle.BackColor = SystemColors.Control;
                e.CellStyle.Font = new Font(e.CellStyle.Font ?? grid.Font, FontStyle.Bold);
                if (e.ColumnIndex == 0) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                return;
            }
            var col = ColumnAt(e.ColumnIndex);
            if (!(e.Value is bool)) { e.Value = GetDisplayText(col, e.Value); e.FormattingApplied = true; }
            if (RowStyle == null && RowCellStyle == null) return;
            var app = new AppearanceObject();
            RowStyle?.Invoke(this, new RowStyleEventArgs(handle, app));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(handle, col, app));
            if (!app.BackColor.IsEmpty) { e.CellStyle.BackColor = app.BackColor; }
            if (!app.ForeColor.IsEmpty) { e.CellStyle.ForeColor = app.ForeColor; }
            if (app.Font != null) e.CellStyle.Font = app.Font;
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (HandleAt(e.RowIndex) < 0 && HandleAt(e.RowIndex) != NewItemRow || !CanEdit(ColumnAt(e.ColumnIndex))) { e.Cancel = true; return; }
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            e.Cancel = ce.Cancel;
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int handle = HandleAt(e.RowIndex);
            if (handle < 0) return;
            if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0 && grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && CanEdit(ColumnAt(e.ColumnIndex)))
            {
                var col = ColumnAt(e.ColumnIndex);
                var ce = new CancelEventArgs();
                ShowingEditor?.Invoke(this, ce);
                if (!ce.Cancel) SetRowCellValue(handle, col, !(GetRowCellValue(handle, col) is bool b && b));
            }
            var me = ToGrid(new MouseEventArgs(e.Button, e.Clicks, e.Location.X + grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X, e.Location.Y + grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y, 0));
            RowClick?.Invoke(this, new RowClickEventArgs(me, handle));
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            var col = ColumnAt(e.ColumnIndex);
            if (col.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            object focusedRow = GetFocusedRow();
            int dir = col.SortDirection > 0 ? -1 : 1;
            foreach (var c in Columns) c.SortDirection = 0;
            col.SortDirection = dir;
            grid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = dir > 0 ? SortOrder.Ascending : SortOrder.Descending;
            RefreshData();
            for (int h = 0; h < DataRowCount; h++)
                if (ReferenceEquals(GetRow(h), focusedRow)) { FocusedRowHandle = h; break; }
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            var ge = ToGrid(e);
            if (e.Button == MouseButtons.Right && PopupMenuShowing != null)
            {
                var hit = CalcHitInfo(ge.Location);
                if (hit.InRow) FocusedRowHandle = hit.RowHandle;
                var type = hit.InRow ? GridMenuType.Row : hit.InColumn ? GridMenuType.Column : GridMenuType.User;
                PopupMenuShowing(this, new PopupMenuShowingEventArgs(type, hit));
            }
            MouseUp?.Invoke(this, ge);
        }

        void StoreDisplayOrder()
        {
            foreach (DataGridViewColumn dc in grid.Columns)
                ((GridColumn)dc.Tag).VisibleIndexSilent = dc.DisplayIndex;
        }

        // The auto filter row: a box over each column; what is typed becomes that column's condition,
        // and the conditions together make ActiveFilterString.
        void BuildFilterRow()
        {
            var kept = filterRow.Controls.Cast<TextBox>().Where(b => b.Text.Length > 0).ToDictionary(b => (GridColumn)b.Tag, b => b.Text);
            foreach (Control c in filterRow.Controls.Cast<Control>().ToList()) c.Dispose();
            filterRow.Visible = OptionsView.ShowAutoFilterRow;
            if (!OptionsView.ShowAutoFilterRow) return;
            foreach (DataGridViewColumn dc in grid.Columns)
            {
                var col = (GridColumn)dc.Tag;
                if (!col.OptionsFilter.AllowFilter || !col.OptionsFilter.AllowAutoFilter) continue;
                var box = new TextBox { Tag = col, Text = kept.TryGetValue(col, out var t) ? t : "" };
                box.TextChanged += (s, e) => ComposeFilter();
                filterRow.Controls.Add(box);
            }
            PlaceFilterBoxes();
        }

        void PlaceFilterBoxes()
        {
            if (!OptionsView.ShowAutoFilterRow || syncing) return;
            foreach (TextBox box in filterRow.Controls)
            {
                var dc = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == box.Tag);
                var r = dc == null ? Rectangle.Empty : grid.GetColumnDisplayRectangle(dc.Index, false);
                box.Visible = r.Width > 0;
                box.SetBounds(grid.Left + r.X, 0, r.Width, filterRow.Height);
            }
        }

        void ComposeFilter()
        {
            if (composingFilter) return;
            var parts = new System.Collections.Generic.List<string>();
            foreach (TextBox box in filterRow.Controls)
            {
                string text = box.Text.Trim();
                if (text.Length == 0) continue;
                var col = (GridColumn)box.Tag;
                parts.Add(IsNumeric(col) && decimal.TryParse(text, out var n)
                    ? "[" + col.FieldName + "] = " + n.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    : "Contains(ToStr([" + col.FieldName + "]), '" + text.Replace("'", "''") + "')");
            }
            composingFilter = true;
            try { ActiveFilterString = string.Join(" And ", parts); }
            finally { composingFilter = false; }
        }

        internal override void OnActiveFilterSet()
        {
            if (composingFilter) return;
            composingFilter = true;
            try { foreach (TextBox box in filterRow.Controls) box.Text = ""; }
            finally { composingFilter = false; }
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var p = new Point(pt.X - host.Left - grid.Left, pt.Y - host.Top - grid.Top);
            var hit = new GridHitInfo();
            var t = grid.HitTest(p.X, p.Y);
            int handle = HandleAt(t.RowIndex);
            if (t.Type == DataGridViewHitTestType.Cell && handle >= 0)
            {
                hit.InRowCell = hit.InRow = true;
                hit.RowHandle = handle;
                hit.Column = ColumnAt(t.ColumnIndex);
            }
            else if (t.Type == DataGridViewHitTestType.RowHeader && handle >= 0)
            {
                hit.InRow = true;
                hit.RowHandle = handle;
            }
            else if (t.Type == DataGridViewHitTestType.ColumnHeader)
            {
                hit.InColumn = true;
                hit.Column = t.ColumnIndex >= 0 ? ColumnAt(t.ColumnIndex) : null;
            }
            return hit;
        }

        public int[] GetSelectedRows()
        {
            if (OptionsSelection.MultiSelect)
            {
                var sel = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => HandleAt(r.Index)).Where(h => h >= 0).OrderBy(i => i).ToArray();
                if (sel.Length > 0) return sel;
            }
            return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
        }

        public void PostEditor()
        {
            if (grid.IsCurrentCellInEditMode) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public bool UpdateCurrentRow()
        {
            PostEditor();
            return grid.EndEdit();
        }

        public void BestFitColumns()
        {
            if (OptionsView.ColumnAutoWidth) return;
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            foreach (DataGridViewColumn dc in grid.Columns) ((GridColumn)dc.Tag).WidthSilent = dc.Width;
        }

        /// <summary>
        /// This method does nothing in this stub, because every group is always shown expanded; in
        /// DevExpress it expands every collapsed group row.
        /// </summary>
        public void ExpandAllGroups() { }

        // Layout: one element per column with its order, width and visibility.
        public void SaveLayoutToXml(string xmlFile) => SaveLayout().Save(xmlFile);
        public void RestoreLayoutFromXml(string xmlFile) => RestoreLayout(XDocument.Load(xmlFile));
        /// <summary>
        /// Both stream methods ignore the options argument and always save or restore the same
        /// fields, whereas DevExpress uses OptionsLayoutGrid to choose what the layout stores.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutGrid options = null) => SaveLayout().Save(stream);
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutGrid options = null) => RestoreLayout(XDocument.Load(stream));

        /// <summary>
        /// The options argument is ignored here as well.
        /// </summary>
        public void SaveLayoutToRegistry(string path, OptionsLayoutGrid options = null)
            => Microsoft.Win32.Registry.SetValue(RegistryKeyName(path), "Layout", SaveLayout().ToString(SaveOptions.DisableFormatting));

        public void RestoreLayoutFromRegistry(string path, OptionsLayoutGrid options = null)
        {
            if (Microsoft.Win32.Registry.GetValue(RegistryKeyName(path), "Layout", null) is string xml && xml.Length > 0)
                RestoreLayout(XDocument.Parse(xml));
        }

        static string RegistryKeyName(string path)
            => path.StartsWith("HKEY_", StringComparison.OrdinalIgnoreCase) ? path : "HKEY_CURRENT_USER\\" + path.TrimStart('\\');

        /// <summary>
        /// The saved layout keeps only each column's name, field, visible index and width;
        /// DevExpress layouts also store sorting, grouping, filtering and view options in their own
        /// XML shape.
        /// </summary>
        XDocument SaveLayout()
        {
            StoreDisplayOrder();
            return new XDocument(new XElement("GridLayout",
                Columns.Select(c => new XElement("Column",
                    new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName),
                    new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)))));
        }

        void RestoreLayout(XDocument doc)
        {
            BeginUpdate();
            try
            {
                foreach (var e in doc.Root.Elements("Column"))
                {
                    string name = (string)e.Attribute("Name"), field = (string)e.Attribute("FieldName");
                    var c = (!string.IsNullOrEmpty(name) ? Columns.ColumnByName(name) : null) ?? Columns.ColumnByFieldName(field);
                    if (c == null) continue;
                    c.VisibleIndex = (int?)e.Attribute("VisibleIndex") ?? c.VisibleIndex;
                    c.Width = (int?)e.Attribute("Width") ?? c.Width;
                }
            }
            finally { EndUpdate(); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Views.Base.ViewInfo;

    public class GridHitInfo : BaseHitInfo
    {
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InColumn { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
    }
}

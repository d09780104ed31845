// Stand-in for DevExpress.XtraGrid.Views.Base: BaseView (a view shown inside a GridControl) and ColumnView,
// which holds the data side shared by GridView and WinExplorerView: the bound list (DataTable/DataView,
// List<T>, BindingList, BindingSource, any IEnumerable), the rows left after ActiveFilterString and the find
// text, in group/sort order, addressed by row handle (= index among those rows), the focused row, cell
// values of bound and unbound columns (UnboundExpression or CustomUnboundColumnData) and their events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData, object value)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; IsGetData = isGetData; Value = value; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public object Value { get; set; }
    }

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }

    public class ViewFilter
    {
        readonly ColumnView view;
        internal ViewFilter(ColumnView view) { this.view = view; }
        public void Clear() => view.ActiveFilterString = "";
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        int updateCount;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => grid;
            set
            {
                if (grid == value) return;
                grid = value;
                if (grid != null && grid.MainView == null) grid.MainView = this;
            }
        }

        internal bool IsUpdating => updateCount > 0;

        public void BeginInit() => updateCount++;
        public void EndInit() => EndUpdate();
        public void BeginUpdate() => updateCount++;
        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) LayoutChanged();
        }

        public void BeginDataUpdate() => BeginUpdate();
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }

        // The control that shows this view inside its GridControl.
        internal abstract Control Ui { get; }

        internal virtual void SetDataSource(object dataSource, string dataMember, bool keepFocus) { }

        public abstract void RefreshData();

        // Re-applies columns, options and appearance to the shown control.
        public abstract void LayoutChanged();
    }

    public abstract class ColumnView : BaseView
    {
        IList list;
        IBindingList notifying;
        PropertyDescriptorCollection props;
        readonly List<int> rows = new List<int>();
        int focused = GridControl.InvalidRowHandle;
        string filter = "", findText = "";
        bool writing;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        public GridColumnCollection Columns { get; }
        public ViewFilter ActiveFilter { get; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public string ActiveFilterString
        {
            get => filter;
            set { filter = value ?? ""; OnActiveFilterSet(); RefreshData(); }
        }

        internal virtual void OnActiveFilterSet() { }

        public string FindFilterText
        {
            get => findText;
            set { findText = value ?? ""; RefreshData(); }
        }

        public void ClearColumnsFilter() => ActiveFilterString = "";

        public int DataRowCount => rows.Count;
        /// <summary>
        /// This stub makes RowCount equal DataRowCount and counts only data rows, whereas in
        /// DevExpress RowCount also counts group rows.
        /// </summary>
        public int RowCount => rows.Count;

        internal PropertyDescriptorCollection ItemProperties => props;

        public int FocusedRowHandle
        {
            get => focused;
            set
            {
                // With rows shown, InvalidRowHandle does not unfocus the focused row (DevExpress: it has no effect).
                if (rows.Count > 0 && value == GridControl.InvalidRowHandle) return;
                int h = rows.Count == 0 ? GridControl.InvalidRowHandle : value < 0 ? 0 : Math.Min(value, rows.Count - 1);
                SetFocused(h, true);
            }
        }

        int announced = GridControl.InvalidRowHandle;
        object announcedRow;

        internal void SetFocused(int handle, bool moveUi)
        {
            int prev = announced;
            object prevRow = announcedRow;
            focused = handle;
            if (moveUi) ShowFocused();
            announced = handle;
            announcedRow = GetRow(handle) is DataRowView view ? view.Row : GetRow(handle);
            if (prev != handle || !ReferenceEquals(prevRow, announcedRow)) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
        }

        // Moves the shown control's current row to FocusedRowHandle.
        internal abstract void ShowFocused();

        internal override void SetDataSource(object dataSource, string dataMember, bool keepFocus)
        {
            if (notifying != null) notifying.ListChanged -= OnListChanged;
            string schema = Schema(props);
            notifying = null;
            list = null;
            props = null;
            if (dataSource != null)
            {
                object resolved = ListBindingHelper.GetList(dataSource, dataMember);
                list = resolved as IList;
                if (list == null && resolved is IEnumerable e && !(resolved is string))
                    list = e.Cast<object>().ToList();
                if (list == null && resolved != null) list = new List<object> { resolved };
                props = list is ITypedList || list.Count == 0 || IsTypedGenericList(list)
                    ? ListBindingHelper.GetListItemProperties(list)
                    : TypeDescriptor.GetProperties(list[0]);
                notifying = list as IBindingList;
                if (notifying != null) notifying.ListChanged += OnListChanged;
            }
            if (Columns.Count == 0 && props != null) PopulateColumns();
            // Columns made before the list was bound learn their field types (editable, check box, numeric) now.
            else if (Schema(props) != schema) LayoutChanged();
            if (!keepFocus) focused = announced = GridControl.InvalidRowHandle;
            RefreshData();
        }

        static string Schema(PropertyDescriptorCollection p)
            => p == null ? "" : string.Join(";", p.Cast<PropertyDescriptor>().Select(d => d.Name + ":" + d.PropertyType + ":" + d.IsReadOnly));

        static bool IsTypedGenericList(IList l)
        {
            var t = ListBindingHelper.GetListItemType(l);
            return t != null && t != typeof(object);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (writing) { RefreshUi(); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                props = ListBindingHelper.GetListItemProperties(list);
            if (e.ListChangedType == ListChangedType.ItemChanged) RefreshUi();
            else RefreshData();
        }

        public void PopulateColumns()
        {
            if (props == null) return;
            BeginUpdate();
            try
            {
                Columns.Clear();
                foreach (PropertyDescriptor p in props)
                {
                    if (!p.IsBrowsable || (p.PropertyType != typeof(string) && typeof(IList).IsAssignableFrom(p.PropertyType))) continue;
                    var c = Columns.AddField(p.Name);
                    c.Caption = p.DisplayName;
                    c.Visible = true;
                }
            }
            finally { EndUpdate(); }
        }

        internal int NextVisibleIndex()
        {
            int max = -1;
            foreach (var c in Columns) if (c.VisibleIndex > max) max = c.VisibleIndex;
            return max + 1;
        }

        internal List<GridColumn> VisibleColumns()
        {
            var all = Columns.ToList();
            return all.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => all.IndexOf(c)).ToList();
        }

        // DevExpress order: a column given VisibleIndex n moves to place n and the shown columns are renumbered.
        internal void MoveColumn(GridColumn column, int index)
        {
            var shown = VisibleColumns();
            shown.Remove(column);
            if (index >= 0) shown.Insert(Math.Min(index, shown.Count), column);
            for (int i = 0; i < shown.Count; i++) shown[i].VisibleIndexSilent = i;
            if (index < 0) column.VisibleIndexSilent = -1;
        }

        internal void OnColumnChanged(GridColumn column)
        {
            if (!IsUpdating) LayoutChanged();
        }

        public override void RefreshData()
        {
            int focusedSource = focused >= 0 && focused < rows.Count ? rows[focused] : -1;
            rows.Clear();
            if (list != null)
            {
                var visible = VisibleColumns();
                string find = findText.Trim();
                for (int i = 0; i < list.Count; i++)
                {
                    if (filter.Length > 0 && !CriteriaEvaluator.IsTrue(CriteriaEvaluator.Evaluate(filter, f => GetListSourceRowCellValue(i, f))))
                        continue;
                    if (find.Length > 0 && !visible.Any(c => GetDisplayText(c, GetListSourceRowCellValue(i, c)).IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0))
                        continue;
                    rows.Add(i);
                }
                var keys = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).Select(c => Tuple.Create(c, 1))
                    .Concat(Columns.Where(c => c.SortDirection != 0 && c.GroupIndex < 0).Select(c => Tuple.Create(c, c.SortDirection))).ToList();
                if (keys.Count > 0)
                {
                    var sorted = rows.OrderBy(r => 0);
                    foreach (var k in keys)
                    {
                        var key = k;
                        sorted = sorted.ThenBy(r => GetListSourceRowCellValue(r, key.Item1), Comparer<object>.Create((a, b) => key.Item2 * CompareValues(a, b)));
                    }
                    var copy = sorted.ToList();
                    rows.Clear();
                    rows.AddRange(copy);
                }
            }
            // The focused data row keeps the focus when it is still shown.
            int want = rows.Count == 0 ? GridControl.InvalidRowHandle : focused < 0 ? 0 : rows.IndexOf(focusedSource);
            if (want == -1) want = Math.Min(focused, rows.Count - 1);
            focused = want;
            if (!IsUpdating) RefreshUi();
            SetFocused(want, true);
        }

        static int CompareValues(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na == nb ? 0 : na ? -1 : 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        // Shows the current rows in the view's control.
        internal abstract void RefreshUi();

        internal string GetDisplayText(GridColumn column, object value)
        {
            if (value == null || value is DBNull) return "";
            if (column.DisplayFormat.FormatType != Utils.FormatType.None && !string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                return column.DisplayFormat.GetDisplayText(value);
            if (column.ColumnEdit != null && column.ColumnEdit.DisplayFormat.FormatType != Utils.FormatType.None)
                return column.ColumnEdit.DisplayFormat.GetDisplayText(value);
            return Convert.ToString(value);
        }

        internal bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;

        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? list[rows[rowHandle]] : null;
        public object GetFocusedRow() => GetRow(focused);
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public DataRow GetFocusedDataRow() => GetDataRow(focused);

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            return GetListSourceRowCellValue(rows[rowHandle], fieldName);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
            => IsValidRowHandle(rowHandle) && column != null ? GetListSourceRowCellValue(rows[rowHandle], column) : null;

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            if (list == null || listSourceRowIndex < 0 || listSourceRowIndex >= list.Count) return null;
            var col = Columns.ColumnByFieldName(fieldName);
            if (col != null && col.IsUnbound) return GetListSourceRowCellValue(listSourceRowIndex, col);
            var p = props?.Find(fieldName, true);
            return p?.GetValue(list[listSourceRowIndex]);
        }

        internal object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
        {
            if (list == null || listSourceRowIndex < 0 || listSourceRowIndex >= list.Count) return null;
            if (!column.IsUnbound)
                return props?.Find(column.FieldName, true)?.GetValue(list[listSourceRowIndex]);
            object value;
            if (column.UnboundExpression.Length > 0)
                value = CriteriaEvaluator.Evaluate(column.UnboundExpression, f => string.Equals(f, column.FieldName, StringComparison.OrdinalIgnoreCase) ? null : GetListSourceRowCellValue(listSourceRowIndex, f));
            else
            {
                var e = new CustomColumnDataEventArgs(column, listSourceRowIndex, list[listSourceRowIndex], true, null);
                CustomUnboundColumnData?.Invoke(this, e);
                value = e.Value;
            }
            var t = column.UnboundValueType;
            if (value != null && !(value is DBNull) && t != null && t != typeof(object) && !t.IsInstanceOfType(value))
            {
                try { value = Convert.ChangeType(value, Nullable.GetUnderlyingType(t) ?? t); } catch (Exception) { }
            }
            return value;
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var col = Columns.ColumnByFieldName(fieldName);
            if (col != null) { SetRowCellValue(rowHandle, col, value); return; }
            if (!IsValidRowHandle(rowHandle)) return;
            var p = props?.Find(fieldName, true);
            if (p == null || p.IsReadOnly) return;
            WriteValue(p, rowHandle, value);
            RefreshUi();
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            int src = rows[rowHandle];
            if (column.IsUnbound)
            {
                if (column.UnboundExpression.Length > 0) return;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, src, list[src], false, value));
            }
            else
            {
                var p = props?.Find(column.FieldName, true);
                if (p == null || p.IsReadOnly) return;
                WriteValue(p, rowHandle, value);
            }
            RefreshUi();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));
        }

        void WriteValue(PropertyDescriptor p, int rowHandle, object value)
        {
            object item = list[rows[rowHandle]];
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (value == null || value is DBNull)
                value = item is DataRowView ? DBNull.Value : null;
            else if (!t.IsInstanceOfType(value))
                value = Convert.ChangeType(value, t);
            writing = true;
            try
            {
                p.SetValue(item, value);
                (item as IEditableObject)?.EndEdit();
            }
            finally { writing = false; }
        }

        public void AddNewRow()
        {
            if (list == null || list.IsFixedSize || list.IsReadOnly) return;
            if (list is IBindingList bl && bl.AllowNew)
            {
                object added = bl.AddNew();
                (added as IEditableObject)?.EndEdit();
            }
            else
            {
                Type t = ListBindingHelper.GetListItemType(list);
                list.Add(t == null || t == typeof(object) ? new object() : Activator.CreateInstance(t));
                RefreshData();
            }
            FocusedRowHandle = rows.Count - 1;
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || list.IsFixedSize || list.IsReadOnly) return;
            list.RemoveAt(rows[rowHandle]);
            if (!(list is IBindingList)) RefreshData();
        }

        public void MoveFirst() => FocusedRowHandle = 0;
        public void MoveLast() => FocusedRowHandle = rows.Count - 1;
        /// <summary>
        /// MoveNext and MovePrev are internal in this stub, whereas DevExpress exposes them as
        /// public ColumnView methods.
        /// </summary>
        internal void MoveNext() { if (focused + 1 < rows.Count) FocusedRowHandle = focused + 1; }
        internal void MovePrev() { if (focused > 0) FocusedRowHandle = focused - 1; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseHitInfo { }
}

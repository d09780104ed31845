// Stand-in for DevExpress.XtraGrid.Columns: GridColumn (field, caption, visibility and order, width, format,
// editor, unbound expression, summaries) and the view's column collection. A change the view shows
// (visibility, order, caption, width, format) tells the owning view to re-lay itself out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; } = "";
    }

    public class GridColumnSummaryItem : GridSummaryItem { }

    public class GridColumnSummaryItemCollection : System.Collections.ObjectModel.Collection<GridColumnSummaryItem>
    {
        public GridColumnSummaryItem Add(SummaryItemType type, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem { SummaryType = type, FieldName = fieldName, DisplayFormat = displayFormat ?? "" };
            Add(item);
            return item;
        }
    }

    public class GridColumn : Component
    {
        string caption = "", fieldName = "", unboundExpression = "";
        int visibleIndex = -1, width = 75, groupIndex = -1;
        UnboundColumnType unboundType;

        public GridColumn()
        {
            DisplayFormat = new FormatInfo();
        }

        internal ColumnView View { get; set; }
        internal int SortDirection { get; set; }

        void Changed() => View?.OnColumnChanged(this);

        public string Name { get; set; } = "";
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int GroupIndex { get => groupIndex; set { groupIndex = value; View?.RefreshData(); Changed(); } }
        public FormatInfo DisplayFormat { get; }
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (Summary.Count == 0) Summary.Add(new GridColumnSummaryItem { FieldName = FieldName });
                return Summary[0];
            }
        }

        public UnboundColumnType UnboundType { get => unboundType; set { unboundType = value; View?.RefreshData(); } }
        public Type UnboundDataType { get; set; }
        public string UnboundExpression { get => unboundExpression; set { unboundExpression = value ?? ""; View?.RefreshData(); } }

        internal bool IsUnbound => unboundType != UnboundColumnType.Bound || UnboundDataType != null || unboundExpression.Length > 0;

        internal Type UnboundValueType
        {
            get
            {
                if (UnboundDataType != null) return UnboundDataType;
                switch (unboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    default: return null;
                }
            }
        }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? (View?.NextVisibleIndex() ?? 0) : -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                if (View == null) visibleIndex = value < 0 ? -1 : value;
                else View.MoveColumn(this, value);
                Changed();
            }
        }

        internal int VisibleIndexSilent { set => visibleIndex = value; }
        internal int WidthSilent { set => width = value; }

        internal string DisplayCaption => caption.Length > 0 ? caption : fieldName;

        public override string ToString() => DisplayCaption;
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly List<GridColumn> items = new List<GridColumn>();
        readonly ColumnView view;

        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public int Count => items.Count;
        public GridColumn this[int index] => items[index];

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (var c in items)
                if (string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) return c;
            foreach (var c in items)
                if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        internal GridColumn ColumnByName(string name)
        {
            foreach (var c in items)
                if (c.Name == name) return c;
            return null;
        }

        public void Add(GridColumn column)
        {
            if (column == null || items.Contains(column)) return;
            column.View?.Columns.Remove(column);
            column.View = view;
            items.Add(column);
            view.OnColumnChanged(column);
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns) Add(c);
        }

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(c);
            return c;
        }

        public void Remove(GridColumn column)
        {
            if (!items.Remove(column)) return;
            column.View = null;
            view.OnColumnChanged(column);
        }

        public void Clear()
        {
            foreach (var c in items) c.View = null;
            items.Clear();
            view.OnColumnChanged(null);
        }

        public IEnumerator<GridColumn> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}

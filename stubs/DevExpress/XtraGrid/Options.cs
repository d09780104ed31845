// Stand-in for the DevExpress grid's option objects and enums (DevExpress.Data summary/unbound kinds,
// DevExpress.Utils.OptionsLayoutGrid, the GridView/WinExplorerView Options* classes). Behaviour that the
// views act on (Editable, ReadOnly, MultiSelect, ColumnAutoWidth, ShowIndicator, ShowFooter, OptionsFind)
// raises Changed so the view re-applies it; the rest is stored.
using System;
using DevExpress.Utils;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Utils
{
    public class OptionsColumnLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreLayout { get; set; } = true;
    }

    public class OptionsLayoutGrid
    {
        public OptionsColumnLayout Columns { get; private set; } = new OptionsColumnLayout();
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreDataSettings { get; set; } = true;
        public bool StoreVisualOptions { get; set; } = true;
        public bool StoreFormatRules { get; set; }

        public void Reset()
        {
            Columns = new OptionsColumnLayout();
            StoreAllOptions = StoreAppearance = StoreFormatRules = false;
            StoreDataSettings = StoreVisualOptions = true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public abstract class ViewOptions
    {
        public event EventHandler Changed;
        protected void Set<T>(ref T field, T value)
        {
            if (Equals(field, value)) return;
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ColumnViewOptionsFind : ViewOptions
    {
        bool alwaysVisible, allowFindPanel = true;
        public bool AlwaysVisible { get => alwaysVisible; set => Set(ref alwaysVisible, value); }
        public bool AllowFindPanel { get => allowFindPanel; set => Set(ref allowFindPanel, value); }
        public string FindNullPrompt { get; set; } = "";
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView : ViewOptions
    {
        bool columnAutoWidth = true, showIndicator = true, showFooter, showAutoFilterRow;
        public bool ColumnAutoWidth { get => columnAutoWidth; set => Set(ref columnAutoWidth, value); }
        public bool ShowIndicator { get => showIndicator; set => Set(ref showIndicator, value); }
        public bool ShowFooter { get => showFooter; set => Set(ref showFooter, value); }
        /// <summary>
        /// Only stored: no group panel is drawn here, while in DevExpress true, which is also its
        /// default, shows the panel for dragging column headers to group by.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get => showAutoFilterRow; set => Set(ref showAutoFilterRow, value); }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowPreview { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        bool editable = true, readOnly;
        public bool Editable { get => editable; set => Set(ref editable, value); }
        public bool ReadOnly { get => readOnly; set => Set(ref readOnly, value); }
        public bool AllowIncrementalSearch { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multiSelect;
        public bool MultiSelect { get => multiSelect; set => Set(ref multiSelect, value); }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsEditForm { public int PopupEditFormWidth { get; set; } }

    public class GridOptionsMenu { public bool ShowConditionalFormattingItem { get; set; } }

    public class GridOptionsFind : ColumnViewOptionsFind { }
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    using DevExpress.XtraGrid.Views.Base;

    public enum WinExplorerViewStyle { Default, ExtraLarge, Large, Medium, Small, Tiles, List, Content }

    public class WinExplorerViewOptionsView : ViewOptions
    {
        WinExplorerViewStyle style;
        public WinExplorerViewStyle Style { get => style; set => Set(ref style, value); }
    }

    public class HtmlTemplate : ViewOptions
    {
        string template = "", styles = "";
        public string Template { get => template; set => Set(ref template, value ?? ""); }
        public string Styles { get => styles; set => Set(ref styles, value ?? ""); }
    }

    public class WinExplorerViewStyleOptions { public HtmlTemplate HtmlTemplate { get; } = new HtmlTemplate(); }

    public class WinExplorerViewOptionsViewStyles
    {
        public WinExplorerViewStyleOptions Medium { get; } = new WinExplorerViewStyleOptions();
    }
}

// Stand-in for DevExpress.XtraEditors.Repository: the Properties objects of the editors. Each raises Changed
// when a setting that the owning control shows (read-only, password char, items, ranges...) changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        public RepositoryItem() { Appearance.Changed += (s, e) => OnChanged(); }
        public event EventHandler Changed;
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public string Name { get; set; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public void BeginInit() { }
        public void EndInit() => OnChanged();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar; int maxLength;
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public string EditMask => !string.IsNullOrEmpty(Mask.EditMask) ? Mask.EditMask : MaskSettings.MaskExpression;
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        ScrollBars scrollBars = ScrollBars.Vertical; bool wordWrap = true;
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; OnChanged(); } }
        public bool WordWrap { get => wordWrap; set { wordWrap = value; OnChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => style; set { style = value; OnChanged(); } }
        public string NullText { get; set; } = "";
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public string SelectAllItemCaption { get; set; } = "(Select All)";
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DefaultBoolean CalendarTimeEditing { get; set; } = DefaultBoolean.Default;
    }

    public class RepositoryItemTimeEdit : RepositoryItemDateEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal min, max, increment = 1; bool isFloat = true;
        public decimal MinValue { get => min; set { min = value; OnChanged(); } }
        public decimal MaxValue { get => max; set { max = value; OnChanged(); } }
        public decimal Increment { get => increment; set { increment = value; OnChanged(); } }
        public bool IsFloatValue { get => isFloat; set { isFloat = value; OnChanged(); } }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemColorEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemImageEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        /// <summary>
        /// AutoWidth is only stored; CheckEdit here keeps its set width, while DevExpress sizes it
        /// to fit the caption.
        /// </summary>
        public bool AutoWidth { get; set; }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        object dataSource; string valueMember = "", displayMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; OnChanged(); } }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>
        /// Columns, SearchMode and PopupFilterMode are only stored; the stub list shows
        /// DisplayMember alone, while DevExpress shows the listed columns.
        /// </summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public SearchMode SearchMode { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }
}

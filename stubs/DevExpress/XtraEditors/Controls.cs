// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, item collections, event args and enums
// used by 004_ObdaRia's editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Combo, Glyph, Close, Delete, OK, Plus, Minus, Search, Clear, Overlay }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ImageListBoxItemImageOptions
    {
        public int ImageIndex { get; set; } = -1;
        public System.Drawing.Image Image { get; set; }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value, int imageIndex = -1) { Value = value; ImageOptions.ImageIndex = imageIndex; }
        public object Value { get; set; }
        public ImageListBoxItemImageOptions ImageOptions { get; } = new ImageListBoxItemImageOptions();
        public string Description { get; set; }
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description = null, CheckState checkState = CheckState.Unchecked)
        { Value = value; Description = description; CheckState = checkState; }
        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked) { }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        /// <summary>
        /// The enabled argument is dropped in this stub, so the added item keeps no enabled state;
        /// DevExpress's CheckedListBoxItem stores it in its Enabled property.
        /// </summary>
        public void Add(object value, string description, CheckState state, bool enabled) => Add(new CheckedListBoxItem(value, description, state));
        public void Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
        public void Add(object value, bool isChecked) => Add(new CheckedListBoxItem(value, isChecked));
        public void AddRange(CheckedListBoxItem[] items) { foreach (var i in items) Add(i); }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption = null) { FieldName = fieldName; Caption = caption ?? fieldName; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraEditors
{
    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
}

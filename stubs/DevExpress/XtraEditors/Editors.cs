// Stand-in for DevExpress.XtraEditors CheckEdit, ComboBoxEdit, CheckedComboBoxEdit, ColorEdit, PictureEdit,
// ListBoxControl, ImageListBoxControl, ProgressBarControl and MarqueeProgressBarControl: the nearest WinForms
// control with EditValue/Properties as the callers in 004_ObdaRia use them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox, ISupportInitialize
    {
        public CheckEdit()
        {
            Properties.Changed += (s, e) => ApplyProperties();
            AutoSize = false;
        }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object StyleController { get; set; }
        public string ToolTip { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue { get => Checked; set => Checked = value != null && !(value is DBNull) && Convert.ToBoolean(value); }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        void ApplyProperties()
        {
            Text = Properties.Caption;
            Properties.Appearance.ApplyTo(this);
            if (Properties.ReadOnly) AutoCheck = false; else AutoCheck = true;
        }

        public void BeginInit() { }
        public void EndInit() => ApplyProperties();
    }

    public class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        object lastValue, unmatched;
        bool reverting;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        protected ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            properties.Changed += (s, e) => ApplyProperties();
            properties.Items.Changed += (s, e) => SyncItems();
        }

        public RepositoryItemComboBox Properties { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object StyleController { get; set; }
        public string ToolTip { get; set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : string.IsNullOrEmpty(Text) ? null : Text;
            set
            {
                int i = value == null ? -1 : Items.IndexOf(value);
                if (i < 0 && value != null) i = FindStringExact(value.ToString());
                // A value no item matches yet (a designer sets EditValue before it adds the Items) is selected
                // once the items come.
                unmatched = i < 0 ? value : null;
                if (i >= 0 || value == null || DropDownStyle == ComboBoxStyle.DropDownList) SelectedIndex = i;
                else Text = value.ToString();
            }
        }

        void SyncItems()
        {
            object sel = SelectedItem ?? unmatched;
            BeginUpdate();
            base.Items.Clear();
            base.Items.AddRange(Properties.Items.ToArray());
            EndUpdate();
            if (sel != null && base.Items.Contains(sel)) { unmatched = null; SelectedItem = sel; }
        }

        void ApplyProperties()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Properties.Appearance.ApplyTo(this);
            if (Properties.ContextMenuStrip != null) ContextMenuStrip = Properties.ContextMenuStrip;
        }

        protected override void OnSelectedIndexChanged(EventArgs e) { if (ValueChanging()) base.OnSelectedIndexChanged(e); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (SelectedIndex < 0) ValueChanging(); }

        bool ValueChanging()
        {
            if (reverting) return false;
            object value = EditValue;
            if (Equals(value, lastValue)) return true;
            var args = new ChangingEventArgs(lastValue, value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                reverting = true;
                try { EditValue = lastValue; } finally { reverting = false; }
                return false;
            }
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public void BeginInit() { }
        public void EndInit() { ApplyProperties(); SyncItems(); }
    }

    public class CheckedComboBoxEdit : ButtonEdit
    {
        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit()) { ReadOnly = true; BackColor = SystemColors.Window; }
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override void ApplyProperties() { base.ApplyProperties(); ReadOnly = true; }

        protected override void OnButtonClick(EditorButton button) { ShowPopup(); base.OnButtonClick(button); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); ShowPopup(); }

        public void ShowPopup()
        {
            var list = new CheckedListBox { CheckOnClick = true, Width = Math.Max(Width, 160), BorderStyle = System.Windows.Forms.BorderStyle.None };
            list.Items.Add(Properties.SelectAllItemCaption, Properties.Items.All(i => i.CheckState == CheckState.Checked));
            foreach (var item in Properties.Items) list.Items.Add(item, item.CheckState == CheckState.Checked);
            list.Height = Math.Min(300, list.ItemHeight * (list.Items.Count + 1) + 4);
            bool syncing = false;
            list.ItemCheck += (s, e) =>
            {
                if (syncing) return;
                syncing = true;
                if (e.Index == 0)
                    for (int i = 1; i < list.Items.Count; i++) list.SetItemChecked(i, e.NewValue == CheckState.Checked);
                syncing = false;
            };
            var host = new ToolStripControlHost(list) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = list.Size };
            var drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(host);
            drop.Closed += (s, e) =>
            {
                for (int i = 1; i < list.Items.Count; i++)
                    ((CheckedListBoxItem)list.Items[i]).CheckState = list.GetItemChecked(i) ? CheckState.Checked : CheckState.Unchecked;
                RefreshEditValue();
            };
            drop.Show(this, new Point(0, Height));
        }

        public void RefreshEditValue()
        {
            var checkedItems = Properties.Items.Where(i => i.CheckState == CheckState.Checked).ToList();
            EditValue = checkedItems.Count == 0 ? null : string.Join(", ", checkedItems.Select(i => i.Value));
            if (checkedItems.Count == 0) Text = Properties.NullText;
        }
    }

    public class ColorEdit : ButtonEdit
    {
        Color color;
        public ColorEdit() : base(new RepositoryItemColorEdit()) { ReadOnly = true; }
        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;
        protected override void ApplyProperties() { base.ApplyProperties(); ReadOnly = true; }

        public Color Color
        {
            get => color;
            set { color = value; BackColor = value.IsEmpty ? SystemColors.Window : value; ForeColor = value.GetBrightness() < 0.5f ? Color.White : Color.Black; EditValue = value; }
        }

        protected override string FormatEditValue(object value) => value is Color c ? (c.IsNamedColor ? c.Name : $"{c.R}, {c.G}, {c.B}") : base.FormatEditValue(value);
        protected override void OnButtonClick(EditorButton button) { PickColor(); base.OnButtonClick(button); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); PickColor(); }

        void PickColor()
        {
            using (var dlg = new ColorDialog { Color = color, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) Color = dlg.Color;
        }
    }

    public class PictureEdit : PictureBox, ISupportInitialize
    {
        public PictureEdit() { SizeMode = PictureBoxSizeMode.Zoom; }
        public RepositoryItemImageEdit Properties { get; } = new RepositoryItemImageEdit();
        /// <summary>
        /// A byte array or any other value that is not an Image clears the picture in this stub,
        /// while the DevExpress PictureEdit also accepts image bytes as its EditValue.
        /// </summary>
        public object EditValue { get => Image; set => Image = value as Image; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public ImageListBoxControl() { DrawMode = DrawMode.OwnerDrawFixed; ItemHeight = 20; }
        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            object item = Items[e.Index];
            int x = e.Bounds.X + 2;
            if (item is ImageListBoxItem li)
            {
                var img = li.ImageOptions.Image ?? (ImageList != null && li.ImageOptions.ImageIndex >= 0 && li.ImageOptions.ImageIndex < ImageList.Images.Count ? ImageList.Images[li.ImageOptions.ImageIndex] : null);
                if (img != null) { e.Graphics.DrawImage(img, x, e.Bounds.Y + 2, e.Bounds.Height - 4, e.Bounds.Height - 4); x += e.Bounds.Height; }
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ProgressBarControl : ProgressBar, ISupportInitialize
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public object EditValue
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value == null || value is DBNull ? Minimum : Convert.ToInt32(value)));
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MarqueeProgressBarControl : ProgressBar, ISupportInitialize
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 30; }
        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
        public object EditValue { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

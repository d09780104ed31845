// Stand-in for DevExpress.XtraEditors.TextEdit, ButtonEdit, MemoEdit and CalcEdit: TextBox-based editors whose
// EditValue round-trips with Text and whose Properties (read-only, password, mask, appearance) are applied.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox, ISupportInitialize
    {
        readonly RepositoryItemTextEdit properties;
        object editValue;
        bool settingText;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            properties.Changed += (s, e) => ApplyProperties();
        }

        public RepositoryItemTextEdit Properties => properties;
        /// <summary>
        /// LookAndFeel, StyleController and ToolTip are only stored in this stub. In DevExpress
        /// they set the skin, apply the controller's appearance and show a hover hint.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object StyleController { get; set; }
        public string ToolTip { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                settingText = true;
                try { Text = FormatEditValue(value); } finally { settingText = false; }
                OnEditValueChanged();
            }
        }

        protected virtual string FormatEditValue(object value) =>
            value == null || value is DBNull ? "" : properties.DisplayFormat.GetDisplayText(value);

        protected virtual object ParseText(string text) => text;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (settingText) return;
            var parsed = ParseText(Text);
            if (Equals(parsed, editValue)) return;
            editValue = parsed;
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        protected virtual void ApplyProperties()
        {
            ReadOnly = properties.ReadOnly;
            PasswordChar = properties.PasswordChar;
            // A MaxLength of 0 becomes 32767, the TextBox default, whereas in DevExpress 0 means
            // no limit.
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            properties.Appearance.ApplyTo(this);
            var h = properties.Appearance.TextOptions.HAlignment;
            if (h != Utils.HorzAlignment.Default)
                TextAlign = h == Utils.HorzAlignment.Far ? HorizontalAlignment.Right : h == Utils.HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }

        protected virtual bool IsNumericMask
        {
            get
            {
                if (properties.Mask.MaskType == MaskType.Numeric) return true;
                string m = properties.EditMask;
                return !string.IsNullOrEmpty(m) && "nNdDcCfF".IndexOf(m[0]) >= 0 && m.Length <= 3 && (m.Length == 1 || char.IsDigit(m[1]));
            }
        }

        /// <summary>
        /// Masks are not enforced in this stub beyond this key filter for numeric masks. It lets
        /// through digits, '-' and the decimal separator at any position, while DevExpress applies
        /// the mask itself, including date-time and regular-expression masks.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (IsNumericMask && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '-' && e.KeyChar.ToString() != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        public void BeginInit() { }
        public void EndInit() => ApplyProperties();
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        protected ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
            Controls.Clear();
            foreach (var b in Properties.Buttons)
            {
                if (!b.Visible || !ShowsButton(b)) continue;
                var btn = new Button { Dock = DockStyle.Right, Width = 20, Text = ButtonText(b), Cursor = Cursors.Default, TabStop = false };
                var eb = b;
                btn.MouseDown += (s, e) => ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(eb));
                btn.Click += (s, e) => { if (Enabled) OnButtonClick(eb); };
                Controls.Add(btn);
            }
        }

        protected virtual bool ShowsButton(EditorButton b) => true;

        static string ButtonText(EditorButton b) =>
            !string.IsNullOrEmpty(b.Caption) ? b.Caption :
            b.Kind == ButtonPredefines.Combo ? "▼" : b.Kind == ButtonPredefines.Plus ? "+" : b.Kind == ButtonPredefines.Minus ? "-" :
            b.Kind == ButtonPredefines.Close || b.Kind == ButtonPredefines.Delete || b.Kind == ButtonPredefines.Clear ? "×" : "…";

        protected virtual void OnButtonClick(EditorButton button) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));

        public void PerformClick(EditorButton button) => OnButtonClick(button);
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Multiline = true; AcceptsReturn = true; ScrollBars = ScrollBars.Vertical; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ScrollBars = Properties.ScrollBars;
            WordWrap = Properties.WordWrap;
        }
    }

    public class CalcEdit : ButtonEdit
    {
        public CalcEdit() : base(new RepositoryItemCalcEdit()) { TextAlign = HorizontalAlignment.Right; }
        public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)base.Properties;

        public decimal Value
        {
            get => EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue);
            set => EditValue = value;
        }

        /// <summary>
        /// No buttons are shown, so this CalcEdit has no calculator dropdown, unlike DevExpress.
        /// </summary>
        protected override bool ShowsButton(EditorButton b) => false;
        protected override bool IsNumericMask => true;

        protected override object ParseText(string text) =>
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? (object)d : null;
    }
}

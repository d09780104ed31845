// Stand-in for DevExpress.XtraEditors.DateEdit, TimeEdit and SpinEdit: DateTimePicker/NumericUpDown with
// EditValue (null allowed for dates), the edit mask used as display format, and EditValueChanging/Changed.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker, ISupportInitialize
    {
        object editValue;
        bool setting;

        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        protected DateEdit(RepositoryItemDateEdit properties)
        {
            Properties = properties;
            properties.Changed += (s, e) => ApplyFormat();
            Format = DateTimePickerFormat.Custom;
            ApplyFormat();
        }

        public RepositoryItemDateEdit Properties { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object StyleController { get; set; }
        public string ToolTip { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (value is DBNull || (value is DateTime d0 && d0 < MinDate)) value = null;
                if (value != null && !(value is DateTime)) value = Convert.ToDateTime(value);
                if (Equals(editValue, value)) return;
                editValue = value;
                setting = true;
                try { if (value is DateTime d) Value = d > MaxDate ? MaxDate : d; } finally { setting = false; }
                ApplyFormat();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public DateTime DateTime { get => editValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        protected virtual string DefaultFormat => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

        protected string DisplayPattern
        {
            get
            {
                string m = Properties.EditMask;
                if (string.IsNullOrEmpty(m)) m = Properties.DisplayFormat.FormatString;
                if (string.IsNullOrEmpty(m)) return DefaultFormat;
                var f = CultureInfo.CurrentCulture.DateTimeFormat;
                switch (m)
                {
                    case "d": return f.ShortDatePattern;
                    case "D": return f.LongDatePattern;
                    case "t": return f.ShortTimePattern;
                    case "T": return f.LongTimePattern;
                    case "g": return f.ShortDatePattern + " " + f.ShortTimePattern;
                    case "G": return f.ShortDatePattern + " " + f.LongTimePattern;
                    default: return m;
                }
            }
        }

        void ApplyFormat() => CustomFormat = editValue == null ? " " : DisplayPattern;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (setting) return;
            editValue = Value;
            ApplyFormat();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCloseUp(EventArgs e)
        {
            base.OnCloseUp(e);
            if (editValue == null) { editValue = Value; ApplyFormat(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        public void BeginInit() { }
        public void EndInit() => ApplyFormat();
    }

    public class TimeEdit : DateEdit
    {
        public TimeEdit() : base(new RepositoryItemTimeEdit()) { ShowUpDown = true; EditValue = DateTime.Today; }
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        protected override string DefaultFormat => CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        public DateTime Time { get => DateTime; set => DateTime = value; }
    }

    public class SpinEdit : NumericUpDown, ISupportInitialize
    {
        const decimal Unlimited = 999999999999m;
        decimal lastValue;
        bool reverting;

        public SpinEdit()
        {
            Properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public new decimal Value { get => base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }

        public object EditValue
        {
            get => Value;
            set => Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
        }

        void ApplyProperties()
        {
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            // When MinValue and MaxValue are both zero, the DevExpress SpinEdit leaves the value
            // unbounded, while this stub bounds it to plus or minus 999999999999.
            Minimum = limited ? Properties.MinValue : -Unlimited;
            Maximum = limited ? Properties.MaxValue : Unlimited;
            Increment = Properties.Increment;
            string mask = Properties.EditMask ?? "";
            int places = 2;
            if (mask.Length > 1 && char.IsDigit(mask[1])) int.TryParse(mask.Substring(1), out places);
            else if (mask == "d" || mask == "D") places = 0;
            DecimalPlaces = Properties.IsFloatValue ? places : 0;
            ReadOnly = Properties.ReadOnly;
            Properties.Appearance.ApplyTo(this);
            // Left unless centred: Mono draws a right-aligned number past the box's right edge, where it can't be seen.
            TextAlign = Properties.Appearance.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }

        public void SelectAll() => Select(0, Text.Length);

        // Mono leaves ChangingText set when a property change rewrites the same text (no TextChanged clears it), so the
        // next typed key counted as the program's own and the typed number was never read; as on .NET, the write ends it.
        protected override void UpdateEditText() { base.UpdateEditText(); ChangingText = false; }

        protected override void OnValueChanged(EventArgs e)
        {
            if (reverting) return;
            var args = new ChangingEventArgs(lastValue, base.Value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                reverting = true;
                try { base.Value = lastValue; } finally { reverting = false; }
                return;
            }
            lastValue = base.Value;
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public new void BeginInit() => base.BeginInit();
        public new void EndInit() { base.EndInit(); ApplyProperties(); }
    }
}

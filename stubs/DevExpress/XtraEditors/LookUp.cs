// Stand-in for DevExpress.XtraEditors.LookUpEdit: a drop-down list bound to Properties.DataSource that maps
// EditValue (the ValueMember) to the shown DisplayMember. LookUpEditBase is the base for other lookups.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : ComboBox, ISupportInitialize
    {
        readonly RepositoryItemLookUpEditBase properties;
        object pendingValue, boundSource;
        bool hasPending, binding;

        protected LookUpEditBase(RepositoryItemLookUpEditBase properties)
        {
            this.properties = properties;
            DropDownStyle = ComboBoxStyle.DropDownList;
            properties.Changed += (s, e) => Bind();
        }

        public RepositoryItemLookUpEditBase Properties => properties;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object StyleController { get; set; }
        public string ToolTip { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => hasPending ? pendingValue : SelectedIndex < 0 ? null : string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            set
            {
                pendingValue = value;
                hasPending = true;
                ApplyPending();
            }
        }

        void Bind()
        {
            properties.Appearance.ApplyTo(this);
            if (ReferenceEquals(boundSource, properties.DataSource) && DisplayMember == properties.DisplayMember && ValueMember == properties.ValueMember) return;
            object keep = hasPending ? pendingValue : EditValue;
            binding = true;
            try
            {
                DataSource = null;
                DisplayMember = properties.DisplayMember;
                ValueMember = properties.ValueMember;
                DataSource = properties.DataSource;
                boundSource = properties.DataSource;
            }
            catch (ArgumentException) { }
            finally { binding = false; }
            pendingValue = keep;
            hasPending = true;
            ApplyPending();
        }

        void ApplyPending()
        {
            if (!hasPending) return;
            bool empty = pendingValue == null || pendingValue is DBNull;
            if (!empty && (DataSource == null ? Items.Count == 0 : BindingContext == null || Items.Count == 0)) return;
            object old = SelectedIndex < 0 ? null : EditValueOfSelection();
            binding = true;
            try
            {
                // If no row holds the value, nothing is selected and EditValue then reads null in
                // this stub, while a DevExpress LookUpEdit keeps the value it was given.
                if (empty) SelectedIndex = -1;
                else if (string.IsNullOrEmpty(ValueMember)) SelectedItem = pendingValue;
                else SelectedValue = pendingValue;
            }
            catch (Exception) { }
            finally { binding = false; }
            hasPending = false;
            if (!Equals(old, EditValue)) EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        object EditValueOfSelection() => string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;

        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); ApplyPending(); }
        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); ApplyPending(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyPending(); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (binding) return;
            if (hasPending) { ApplyPending(); return; }
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() => Bind();
    }

    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit() : base(new RepositoryItemLookUpEdit()) { }
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }
}

// Stand-in for DevExpress.XtraEditors.GridLookUpEdit: a lookup whose EditValue is the ValueMember of the
// chosen row of Properties.DataSource, shown by its DisplayMember (the drop-down list of part 1's
// LookUpEditBase takes the place of the popup grid).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        // The designer's popup grid (the drop-down list shows the rows instead).
        public XtraGrid.Views.Grid.GridView PopupView { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit() : base(new RepositoryItemGridLookUpEdit()) { }
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }
}

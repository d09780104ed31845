/*
 * Handles a click on a tile in the WinExplorer view by reading the clicked row's MalzemeId and
 * passing it, with fixed arguments, to UrunEkle.
 */
namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        private void winExplorerView1_ItemClick(object sender, DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView;
            if (view == null) return;

            int urunId = (int)view.GetRowCellValue(e.ItemInfo.Row.RowHandle, "MalzemeId");

            // Ids of zero or less add nothing.
            if (urunId > 0)
            {
                UrunEkle(urunId, 1, true, false, decimal.Zero);
            }
        }
    }
}

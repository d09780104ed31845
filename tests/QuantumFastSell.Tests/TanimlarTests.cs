/*
 * Drives two definition forms as a user would and then reads the database to check what was saved.
 * Each test clears its table, presses the form's buttons and types cells through Yaz, which finds
 * the grid inside the DevExpress GridControl and edits one cell at a time.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ErpEntityLibrary;
using ObdaRia;
using ObdaRia.Ayarlar;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's definition screens, typed into as the user does: a POS defined in Pos Tanımları (the till pays through it)
    // and a payment type added in the new-item row of Restaurant Ödeme Tipleri.
    public class TanimlarTests
    {
        [Fact]
        public void Pos_TypedIntoANewRow_IsSavedWhole()
        {
            Database.Clear("YazarKasaPoslar");
            // The saved row's SirketNo is expected to be this value, because no company cell is
            // typed.
            FormMenu.SirketNo = "001";
            using (var form = new FormPosTanimlari())
            {
                form.Show();
                Private.Get<SimpleButton>(form, "simpleButtonYeni").PerformClick();
                var grid = Private.Get<GridControl>(form, "gridControl");
                Yaz(grid, 0, "KasaKodu", "1");
                Yaz(grid, 0, "Port", "7500");
                // This first save stores the row with only the till code and port filled in.
                Private.Get<SimpleButton>(form, "simpleButtonKaydet").PerformClick();
                Yaz(grid, 0, "OkcSeriNo", "AB0000000001");
                Yaz(grid, 0, "CihazId", "DEV001");
                // The second save has to update the row stored by the first one, because Single()
                // below fails if two rows exist.
                Private.Get<SimpleButton>(form, "simpleButtonKaydet").PerformClick();
            }
            using (var db = new Erp_EntitiyEntities())
            {
                var pos = db.YazarKasaPoslar.Single();
                Assert.Equal(new object[] { 1, "AB0000000001", "DEV001", "127.0.0.1", "7500", "001" }, new object[] { pos.KasaKodu, pos.OkcSeriNo, pos.CihazId, pos.Ip, pos.Port, pos.SirketNo });
            }
        }

        [Fact]
        public void PaymentType_TypedIntoTheNewItemRow_IsAdded()
        {
            Database.Clear("RestaurantOdemeTipleri");
            using (var form = new FormRestaurantOdemeTipleriTanimlari())
            {
                form.Show();
                // Düzenle is clicked before any cell is typed.
                Private.Get<SimpleButton>(form, "simpleButtonDuzenle").PerformClick();
                var grid = Private.Get<GridControl>(form, "gridControl");
                Yaz(grid, 0, "OdemeTipi", "2");
                Yaz(grid, 0, "Aciklama", "Kredi Kartı");
                Yaz(grid, 0, "OkcSeriNo", "AB0000000001");
                Private.Get<SimpleButton>(form, "simpleButtonKaydet").PerformClick();
            }
            using (var db = new Erp_EntitiyEntities())
            {
                var tip = db.RestaurantOdemeTipleri.Single();
                Assert.Equal(new object[] { 2, "Kredi Kartı", "AB0000000001" }, new object[] { tip.OdemeTipi, tip.Aciklama, tip.OkcSeriNo });
            }
        }

        // Types into the grid's shown row and column as the user does: the cell is made current, its editor opened
        // and filled, and the edit ended.
        private static void Yaz(GridControl gridControl, int satir, string alan, string metin)
        {
            var grid = Tablo(gridControl);
            // Each grid column carries its DevExpress GridColumn in Tag, and the field name is
            // looked up there. If no column or more than one column matches, Single throws.
            var kolon = grid.Columns.Cast<DataGridViewColumn>().Single(c => ((GridColumn)c.Tag).FieldName == alan);
            grid.CurrentCell = grid[kolon.Index, satir];
            // BeginEdit(true) returns false when the cell can't be edited, for example if it is
            // read-only, so the test stops here.
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = metin;
            grid.EndEdit();
        }

        /// <summary>
        /// Searches depth-first for the first DataGridView among the control and its children, and
        /// returns null if there is none.
        /// </summary>
        private static DataGridView Tablo(Control c)
            => c as DataGridView ?? c.Controls.Cast<Control>().Select(Tablo).FirstOrDefault(g => g != null);
    }
}

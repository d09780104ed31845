/*
 * Empties the company's quick-sale button table, opens the Pos Menü for company "001", presses
 * "Yeni" and checks that the new selected record gets button number 1 and that company code.
 */
using System;
using DevExpress.XtraEditors;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // Pos Menü (FormPosMenu, admin menu): the quick sale buttons of the company (MarketHizliSatisButonlari).
    public class PosMenuTests
    {
        [Fact]
        public void OpensOnAnEmptyTable_AndYeniGivesButtonOne()
        {
            Database.Clear("MarketHizliSatisButonlari");
            FormMenu.SirketNo = "001";
            using (var form = new FormPosMenu())
            {
                form.Show();
                Private.Get<SimpleButton>(form, "simpleButtonYeni").PerformClick();
                // The table was just emptied, so no button number is taken yet and the first one
                // is 1.
                Assert.Equal(1, form.SeciliKayit.ButonNo);
                Assert.Equal("001", form.SeciliKayit.SirlketNo);
            }
        }
    }
}

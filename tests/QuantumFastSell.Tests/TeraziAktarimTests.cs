/*
 * Fills the database with one weighed product and one ordinary product, then runs the scale export
 * form into a new temp folder. The test checks that the export's single message arrived and that
 * the written file holds the weighed product only.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's scale export (FormTeraziAktarim, ribbon "Terazi Aktar") as the till runs it: the folder and scale type are
    // chosen, "Aktar" writes the active weighed products with their VAT-inclusive price into that type's file.
    public class TeraziAktarimTests
    {
        /// <summary>
        /// Each case pairs the scale-type index chosen in the combo box with the file name that the
        /// export writes for that type.
        /// </summary>
        [Theory]
        [InlineData(0, "PLU.DAT")]
        [InlineData(3, "CASLP.PLU")]
        [InlineData(4, "PLUData1.xls")]
        public void WeighedProducts_AreWrittenToTheScaleFile(int teraziTuru, string dosya)
        {
            Database.Clear("Fiyatlar", "MalzemeBarkodlari", "Malzemeler");
            FormMenu.SirketNo = "001";
            // Domates starts with a zero price. It becomes a weighed product with a price of 39.90
            // only below.
            int domates = TouchSaleTests.Urun("M004", "Domates", "2700004", 0m);
            TouchSaleTests.Urun("M001", "Ekmek", "8690000000011", 12.50m);
            using (var db = new Erp_EntitiyEntities())
            {
                db.Malzemeler.Find(domates).TaritiliUrun = true;
                db.Fiyatlar.Add(new Fiyatlar { SirketKodu = "001", MalzemeId = domates, Fiyat = 39.90m, DovizTuru = 1, Aktif = true, BaslangicTarihi = DateTime.Today.AddDays(-1), BitisTarihi = DateTime.Today.AddDays(1) });
                db.SaveChanges();
            }
            // A new folder name for each run, so a file left by another case is never read. The
            // export has to create this folder.
            string klasor = Path.Combine(Path.GetTempPath(), "terazi" + Guid.NewGuid().ToString("N"));

            using (var form = new FormTeraziAktarim())
            {
                form.Show();
                Private.Get<Control>(form, "textEditDosyaYol").Text = klasor;
                Private.Get<ComboBox>(form, "comboBoxEdit1").SelectedIndex = teraziTuru;
                var mesajlar = Private.AnswerMessages();
                Private.Call(form, "simpleButton1_Click", form, EventArgs.Empty);
                // The click may return before the export ends, so the message queue is pumped
                // until its one message arrives.
                Assert.True(Private.Pump(() => mesajlar.Count > 0));
                Assert.Equal("Aktarım tamamlandı.", mesajlar.Single());
            }

            string yazilan = File.ReadAllText(Path.Combine(klasor, dosya));
            Assert.Contains("Domates", yazilan);
            // 39.90 plus 10 % VAT, in hundredths.
            Assert.Contains("4389", yazilan);
            // Ekmek has a price but isn't flagged as weighed, so it must be left out.
            Assert.DoesNotContain("Ekmek", yazilan);
        }
    }
}

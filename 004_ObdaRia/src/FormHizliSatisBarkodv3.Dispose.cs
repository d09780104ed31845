/*
 * Handles the invoice popup for a quick sale. Opening the popup ticks the invoice option and, when
 * a customer is already chosen, fills the tax number and address boxes from it. Saving creates a
 * customer from the typed fields only when no customer id is held yet, then closes the popup and
 * refreshes the document-type label. The form's own disposal is also here.
 */
#pragma warning disable
namespace ObdaRia
{
    using System;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraSplashScreen;
    using DevExpress.XtraTreeList.Columns;
    using ErpEntityLibrary;
    using Kutuphanem;
    using Microsoft.CSharp;
    using System.Management;
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
private void simpleButtonFAturaKaydet_Click(object sender, EventArgs e)
        {
            // kaydetmeyecek cari seçildiğiginde kaydınıda kaydett olmasın

            if (gelencariid <= 0)
            {
                // Runs only when no customer is selected, so a chosen customer is never saved
                // again.
                using (Erp_EntitiyEntities erpcontex = new Erp_EntitiyEntities())
                {
                    aktifcari = new Cari();
                    aktifcari.SirketKodu = FormMenu.SirketNo;
                    aktifcari.Adi = textEditAdiUnvan.Text;
                    aktifcari.Turu = 0;

                    string adisoyadi = textEditVkNoTck.Text.Replace(" ", "");
                    // The number is stored as a tax number when it has exactly 10 characters once
                    // spaces are removed, and as an identity number otherwise. For example, "123
                    // 456 7890" becomes 10 characters, so SirketTuru is 1.
                    aktifcari.SirketTuru = adisoyadi.Length == 10 ? 1 : 0; if (aktifcari.SirketTuru == 0) { aktifcari.TckNo = adisoyadi; aktifcari.VergiNo = ""; } else { aktifcari.TckNo = ""; aktifcari.VergiNo = adisoyadi; }

                    // This code is temporary; it is replaced once the record has an id.
                    aktifcari.Kodu = adisoyadi;
                    aktifcari.VergiDaire = textEditVergiDairesi.Text;
                    aktifcari.Risklimit = 0;
                    aktifcari.RutGunu = 0;
                    aktifcari.TicariTuru = "";

                    aktifcari.Adres = textEditAdres.Text;
                    aktifcari.Il = textEditIl.Text;
                    aktifcari.Ilce = textEditIlce.Text;

                    aktifcari.Ozelkod1 = "Mağaza " + FormMenu.OndegerAmbarKodu;
                    erpcontex.Cariler.Add(aktifcari);
                    // The first save gives the record its CariId, which the final code is built
                    // from.
                    erpcontex.SaveChanges();
                    // The id gets zeros in front before Sagdan takes 5 characters of it. For
                    // example, id 42 gives "000000042".
                    aktifcari.Kodu = "Mağaza" + FormMenu.OndegerAmbarKodu + "_" + (Kutuphanem.stringislem.Sagdan(("0000000" + aktifcari.CariId.ToString()), 5));

                    erpcontex.SaveChanges();
                    // Keeping the new id means later clicks skip the creation branch.
                    gelencariid = aktifcari.CariId;
                }
            }
            popupContainerControl1.Hide();
            BelgeTuruEtiketiniGuncelle();
        }

private void simpleButtonFAtura_Click(object sender, EventArgs e)
        {
            popupContainerControl1.Show();
            checkEditFatura.Checked = true;
            BelgeTuruEtiketiniGuncelle();

            if (gelencariid > 0 && aktifcari != null)
            {
                // If reading the chosen number fails, the tax number is used.
                try { textEditVkNoTck.Text = (aktifcari.SirketTuru == 1 ? aktifcari.VergiNo : aktifcari.TckNo); } catch { textEditVkNoTck.Text = aktifcari.VergiNo; }
                try { textEditIl.Text = aktifcari.Il; } catch { }
                try { textEditIlce.Text = aktifcari.Ilce; } catch { }
                try { textEditAdres.Text = aktifcari.Adres; } catch { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's container is released here, and only when disposing explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

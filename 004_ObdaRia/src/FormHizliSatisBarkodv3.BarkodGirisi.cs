/*
 * Handles the barcode-entry side of a quick retail sale form: it turns scanned barcodes into rows
 * of the TabloSiparis sale table, adjusts quantities and discount, and routes keyboard shortcuts
 * to the form's buttons. A scan flows from textBoxMiktar_KeyDown to MalzemeBarkodBul, then to
 * UrunBarkodAl, which writes the row and calls SatirHesapla and siparislistele. Printing a
 * finished document goes through TamamlananBelgeyiOtoYazdir and FisYazAsync, which share the
 * form-level gelenfisid and GelenTur fields with FisYaz. Unfinished sales are parked as held
 * documents (PerakendeDurumu set to 2), either on demand or when the form closes, and a timer
 * keeps pulling focus back to the barcode field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Kutuphanem;
using ErpEntityLibrary;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Linq.Expressions;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using Newtonsoft.Json;
using DevExpress.XtraNavBar;
using System.Data.Entity;
using System.Management;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Decides whether a completed document is printed without asking. For a return (GelenTur
        /// 3, or a document opened from the return service, _iadeServisiKaynakBelgeId &gt; 0) any
        /// one of three switches is enough: the form's IadeSonrasiFisYazdir flag, the
        /// return-service setting, or the auto-print checkbox. Every other sale prints only when
        /// the checkbox exists and is ticked.
        /// </summary>
        private bool TamamlananBelgeOtoFisYazilsinMi()
        {
            if (GelenTur == 3 || _iadeServisiKaynakBelgeId > 0)
            {
                return IadeSonrasiFisYazdir
                    || FormIadeServisi.IadeSonrasiFisYazdirAktifMi()
                    || (checkEditOtoFisYaz != null && checkEditOtoFisYaz.Checked);
            }

            return checkEditOtoFisYaz != null && checkEditOtoFisYaz.Checked;
        }

        /// <summary>
        /// Entry point for printing right after a document is saved. The document check comes
        /// before the print preference, so a missing or unsaved document (null or BelgeId &lt;= 0)
        /// shows an error even when auto-print is off.
        /// </summary>
        private void TamamlananBelgeyiOtoYazdir(ErpEntityLibrary.Belgeler belge)
        {
            if (belge == null || belge.BelgeId <= 0)
            {
                Kutuphanem.messageboxlarım.hata_mesaj("Fiş Tamamlanmadan Çıktı Alınamaz!", "Lütfen Tamamlayınız.");
                return;
            }

            if (!TamamlananBelgeOtoFisYazilsinMi())
            {
                return;
            }

            // Return-type documents (form mode 3, or document type 3 or 10) go through
            // IadeFisiniYazdir. Both branches end the same way: they store the id in gelenfisid
            // and call FisYazAsync(true).
            if ((GelenTur == 3 || belge.Turu == 3 || belge.Turu == 10))
            {
                IadeFisiniYazdir(belge.BelgeId);
                return;
            }

            // FisYazAsync reads the id from gelenfisid rather than from a parameter, so this
            // assignment must come before the call.
            gelenfisid = belge.BelgeId;
            FisYazAsync(true);
        }

        /// <summary>
        /// Prints a return receipt by id. A non-positive id is ignored silently rather than
        /// reported.
        /// </summary>
        private void IadeFisiniYazdir(int belgeId)
        {
            if (belgeId <= 0)
            {
                return;
            }

            gelenfisid = belgeId;
            FisYazAsync(true);
        }

        /// <summary>
        /// Prints the document whose id is in gelenfisid. With hizliyaz false, FisYaz runs at once
        /// on the calling thread. With true, the work moves to a background thread and the caller
        /// returns immediately.
        /// </summary>
        private void FisYazAsync(bool hizliyaz)
        {
            if (!hizliyaz)
            {
                FisYaz(false);
                return;
            }

            // The id and the form mode are copied on the calling thread before the worker starts.
            // The fallback printer then uses the values from the moment of the click, even if the
            // fields change while the thread waits.
            int belgeId = gelenfisid;
            int gelenTurSnapshot = GelenTur;
            if (belgeId <= 0)
            {
                return;
            }

            // The worker stores whatever gelenfisid and GelenTur hold when it starts and restores
            // them in finally. A print of one document therefore leaves the fields as it found
            // them, even though FisYaz reads them.
            System.Threading.Thread printThread = new System.Threading.Thread(delegate()
            {
                int oncekiFisId = gelenfisid;
                int oncekiGelenTur = GelenTur;
                try
                {
                    gelenfisid = belgeId;
                    // Invoke runs FisYaz on the UI thread and blocks this worker until it
                    // finishes. Any exception from the marshalling or from FisYaz lands in the
                    // catch below.
                    Invoke(new Action(delegate() { FisYaz(false); }));
                }
                catch
                {
                    try
                    {
                        // Fallback path: BelgePerakendeTxtYazdir is called on the worker thread
                        // with the snapshot values. A failure here is swallowed, so a print that
                        // fails both ways gives no message.
                        BelgePerakendeTxtYazdir(belgeId, gelenTurSnapshot);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    gelenfisid = oncekiFisId;
                    GelenTur = (short)oncekiGelenTur;
                }
            });
            // Because the thread is a background thread, it does not keep the process alive if the
            // application exits mid-print. The STA apartment is set before Start, which is the
            // only point where it can still be changed.
            printThread.IsBackground = true;
            printThread.Name = "PerakendeFisYazdirma";
            printThread.SetApartmentState(System.Threading.ApartmentState.STA);
            printThread.Start();
        }


        /// <summary>
        /// Reprints the document whose id is already in gelenfisid. If no document has been stored
        /// yet (id &lt;= 0), FisYazAsync returns without doing anything.
        /// </summary>
        private void simpleButtonYazdir_Click(object sender, EventArgs e)
        {
            FisYazAsync(true);

        }
       
        private void simpleButtonBaskiOnizleme_Click(object sender, EventArgs e)
        {
            // The preview opens only if the current company (FormMenu.SirketNo) has at least one
            // document of Turu 7. Otherwise the user is told that a retail sale receipt must exist
            // before a design can be made.
            using (ErpEntityLibrary.Erp_EntitiyEntities erpdb = new Erp_EntitiyEntities())
            {
                ErpEntityLibrary.Belgeler fisno = erpdb.Belgeler.Where(x => x.SirketKodu == ObdaRia.FormMenu.SirketNo
                 && x.Turu == 7).FirstOrDefault();
                if (fisno != null)
                {
                    FisYaz(false);
                }
                else
                {
                    Kutuphanem.messageboxlarım.hata_mesaj("Dizayn İçin Sistemde Kayıtlı Bir Perakende Satış Fişi Olmalı!", "Lütfen Tamamlayınız.");
                }
            }

        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void simpleButtonBarkodGirisi_Click(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Adds a product to TabloSiparis or raises its quantity. Columns used: 0 = product id, 1 =
        /// name, 2 = quantity, 10 = currency code, 11 = running order number from Sira. A product
        /// id not found in Malzemeler does nothing at all: no row, no focus change. brmsirano is
        /// not read.
        /// </summary>
        public void UrunBarkodAl(int Malzemeid, int brmsirano, bool Urunbirlestir, bool tartili, double miktargram)
        {
            using (ErpEntityLibrary.Erp_EntitiyEntities erpdb = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                ErpEntityLibrary.Malzeme malzeme = erpdb.Malzemeler.Where(mal => mal.MalzemeId == Malzemeid).FirstOrDefault();

                if (malzeme != null)
                {
                    var malzemekodu = malzeme.Kodu;
                    double miktarb = 1;
                    try
                    {
                        // The typed quantity is used when it parses. Otherwise the default of 1
                        // stays, so an empty or invalid quantity box adds one unit.
                        miktarb = Convert.ToDouble(textBoxMiktar.Text);
                    }
                    catch
                    {

                    }
                    // The box is reset to "1" straight after it is read, so a quantity typed for
                    // one scan never carries over to the next.
                    textBoxMiktar.Text = "1";
                    if (tartili)
                    {
                        // Weighed items ignore the typed quantity; the grams from the barcode
                        // become kilograms. Example: 1250 grams gives 1.25.
                        miktarb = miktargram / 1000;
                    }
                    // Merge mode adds the quantity to the first row whose column 0 matches this
                    // product, and only to that row. Every caller shown in this file passes false
                    // here, so these calls always take the new-row branch.
                    if (Urunbirlestir)//ürünü aynı irsaliyedeyse ekleme miktarını birleştir
                    {
                        bool birlestirildi = false;
                        for (int i = 0; i < TabloSiparis.Rows.Count; i++)
                        {
                            if (birlestirildi == false)
                            {
                                int urunid = 0;

                                try
                                {
                                    // A row whose id cell does not parse counts as id 0, so it
                                    // never matches a real product.
                                    urunid = Convert.ToInt32(TabloSiparis.Rows[i][0].ToString());
                                }
                                catch
                                {

                                }
                                if (urunid == malzeme.MalzemeId)
                                {
                                    double miktar = 0;
                                    try
                                    {
                                        miktar = Convert.ToDouble(TabloSiparis.Rows[i][2].ToString());
                                    }
                                    catch
                                    {

                                    }
                                    miktar = miktar + miktarb;
                                    TabloSiparis.Rows[i][2] = miktar;
                                    SatirHesapla(i);
                                    birlestirildi = true;
                                }
                            }
                        }
                        if (birlestirildi == false)//yoksa ürünü ekle
                        {
                            // New rows are inserted at position 0, so the newest item sits at the
                            // top and SatirHesapla is given index 0. Sira is incremented after
                            // each insert, giving every added row a distinct column 11 value.
                            TabloSiparis.Rows.InsertAt(TabloSiparis.NewRow(), 0);
                            TabloSiparis.Rows[0][0] = malzeme.MalzemeId;
                            TabloSiparis.Rows[0][1] = malzeme.Adi;
                            if (tartili)
                            {
                                TabloSiparis.Rows[0][2] = miktarb;
                            }
                            else
                            {
                                TabloSiparis.Rows[0][2] = miktarb;
                            }
                            TabloSiparis.Rows[0][10] = "TRY";
                            TabloSiparis.Rows[0][11] = Sira;
                            Sira++;
                            SatirHesapla(0);
                        }
                    }
                    else//ürünü aynı irsaliyedeyse ekleme yeni ürünü ekle
                    {
                        TabloSiparis.Rows.InsertAt(TabloSiparis.NewRow(), 0);
                        TabloSiparis.Rows[0][0] = malzeme.MalzemeId;
                        TabloSiparis.Rows[0][1] = malzeme.Adi;
                        if (tartili)
                        {
                            TabloSiparis.Rows[0][2] = miktarb;
                        }
                        else
                        {
                            TabloSiparis.Rows[0][2] = miktarb;
                        }
                        TabloSiparis.Rows[0][10] = "TRY";
                        TabloSiparis.Rows[0][11] = Sira;
                        Sira++;

                        SatirHesapla(0);
                    }
                    // After the row is added, the list is refreshed and focus returns to the
                    // barcode field, so the next scan can follow at once.
                    siparislistele();
                    BarkodAlaninaDon(true);
                }
            }

        }

        /// <summary>
        /// Adds at most one comma as the decimal separator. On an empty box it writes "0," so the
        /// value never starts with the separator.
        /// </summary>
        private void simpleButtonVirgul_Click(object sender, EventArgs e)
        {
            if (textBoxMiktar.Text.IndexOf(",") < 0)
            {
                if (textBoxMiktar.Text == "")
                {
                    textBoxMiktar.Text = textBoxMiktar.Text + "0,";
                }
                else
                {
                    textBoxMiktar.Text = textBoxMiktar.Text + ",";
                }
            }
        }

        /// <summary>
        /// Form-level shortcuts work only while the barcode field is not focused.
        /// textEditBarkod_Enter and textEditBarkod_Leave keep barkodaktif in step, so keys typed
        /// into the barcode field are never taken as commands.
        /// </summary>
        private void FormHizliSatis2_KeyDown(object sender, KeyEventArgs e)
        {
            if (barkodaktif == false)
            {
                // Key value 191 is checked before the text-field lookup, so it triggers payment
                // even while a text box has focus.
                if (e.KeyValue == 191)
                {
                    simpleButtonOdemeAl.PerformClick();
                    return;
                }
                // A letter or Delete typed into a text box (the note, the quantity, the customer
                // fields) is text, not a shortcut. The focused control is looked up through the
                // split containers that hold it.
                Control odak = ActiveControl;
                while (odak is ContainerControl icKap && icKap.ActiveControl != null) odak = icKap.ActiveControl;
                // Only Delete and Y check this flag. The function keys, Escape and Return still
                // act while a text box has focus.
                bool yaziAlani = odak is TextBoxBase;
                if (e.KeyCode == Keys.Escape)
                {
                    simpleButtonKapat.PerformClick();
                    return;
                }

                if (e.KeyCode == Keys.F6)
                {
                    simpleButtonFiyatGor.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F2)
                {
                    // F2 normally means cash, but when InposMusteriOdemeModuAktif reports the
                    // customer-payment mode it presses the card button instead, the same action as
                    // F3.
                    if (InposMusteriOdemeModuAktif())
                    {
                        simpleButtonKart.PerformClick();
                        return;
                    }

                    simpleButtonNakit.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.F3)
                {
                    simpleButtonKart.PerformClick();
                    return;
                }
                // F4, F7 and F8 are caught and end the handler without any action.
                if (e.KeyCode == Keys.F4)
                {
                    return;
                }
                if (e.KeyCode == Keys.F7)
                {
                    return;
                }
                if (e.KeyCode == Keys.F8)
                {
                    return;
                }
                if (e.KeyCode == Keys.Delete && !yaziAlani)
                {
                    simpleButtonSilme.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.Y && !yaziAlani)
                {
                    simpleButtonYazdir.PerformClick();
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {

                    BarkodAlaninaDon(true);
                }
            }
        }

        private void textEditBarkod_KeyUp(object sender, KeyEventArgs e)
        {
            
        }
        /// <summary>
        /// Looks up the text in textEditBarkod and adds the matching product. On most outcomes the
        /// field is cleared: after an addition, and after a not-found or ambiguous-barcode error.
        /// It is left as is when the weight cannot be read or the user cancels the several-products
        /// question. An empty field does nothing.
        /// </summary>
        void MalzemeBarkodBul()
        {
            using (ErpEntityLibrary.Erp_EntitiyEntities erpdb = new ErpEntityLibrary.Erp_EntitiyEntities())
            {

                if (textEditBarkod.Text != "")
                {
                    // A barcode is treated as a weighed-item label only if it has exactly 13
                    // characters, a prefix is configured (TartiliUrunBaslangicBarkodu non-empty),
                    // and the text starts with that prefix. Anything else takes the normal lookup.
                    if (textEditBarkod.Text.Length == 13 && ObdaRia.FormMenu.TartiliUrunBaslangicBarkodu.Length > 0 &&
                        textEditBarkod.Text.Substring(0, ObdaRia.FormMenu.TartiliUrunBaslangicBarkodu.Length) == ObdaRia.FormMenu.TartiliUrunBaslangicBarkodu)
                    {//Tartılı ürünse
                        // For weighed labels, the first 7 characters are the product's stored
                        // barcode and characters 7 to 11 carry the weight. Example: if those five
                        // characters are "01250", the weight is 1250, which UrunBarkodAl turns
                        // into 1.25.
                        string tartilianabarkod = textEditBarkod.Text.Substring(0, 7);
                        ErpEntityLibrary.MalzemeBarkodlari barkod = erpdb.MalzemeBarkodlari.Where(malz => malz.Barkod == tartilianabarkod
                            && malz.SirketKodu == ObdaRia.FormMenu.SirketNo).FirstOrDefault();
                        if (barkod == null)
                        {//ürün bulunamadı

                            System.Media.SystemSounds.Asterisk.Play();
                            FormMesaj.ShowBox(tartilianabarkod + "\nBu Barkodlu Ürün Bulunamadı!", "Ürün Bulunamadı!", 100, FormMesaj.MesajTuru.Hata);
                            textEditBarkod.Text = "";
                        }
                        else
                        {
                            // The product must belong to the current company, be active, have a
                            // Turu other than 5, and be flagged TaritiliUrun. A barcode that
                            // points at a product without the weighed flag therefore ends up in
                            // the not-found branch.
                            var malzemelistesi = erpdb.Malzemeler.Where(malz => malz.SirketKodu == ObdaRia.FormMenu.SirketNo
                                   && malz.Aktif == true && malz.Turu != 5 && malz.TaritiliUrun == true && malz.MalzemeId == barkod.MalzemeId);
                            if (malzemelistesi.Count() == 1)//tek ürün varsa
                            {
                                double miktarb = 0;
                                try
                                {
                                    // If the five weight characters are not numeric, the scan is
                                    // rejected and the field keeps its text.
                                    miktarb = Convert.ToDouble(textEditBarkod.Text.Substring(7, 5));
                                }
                                catch
                                {
                                    System.Media.SystemSounds.Asterisk.Play();
                                    FormMesaj.ShowBox("Hata Oluştu!", "Gelen Barkod Tartılı Ürün Barkodu Değil!", FormMesaj.MesajTuru.Hata);
                                    return;
                                }
                                UrunBarkodAl(malzemelistesi.First().MalzemeId, 1, false, true, miktarb);
                                textEditBarkod.Text = "";
                            }
                            else
                            {
                                if (malzemelistesi.Count() == 0)
                                {
                                    System.Media.SystemSounds.Asterisk.Play();
                                    FormMesaj.ShowBox("Bu Barkodlu Ürün Bulunamadı!", "Ürün Bulunamadı!", 100, FormMesaj.MesajTuru.Hata);
                                    textEditBarkod.Text = "";
                                }
                                else
                                {
                                    if (malzemelistesi.Count() > 1)
                                    {//birden fazla ürün varsa                                
                                        // The product is added only when the dialog returns "1";
                                        // any other answer drops the scan and leaves the text in
                                        // place.
                                        if (FormMesaj.ShowBox("Bu Barkodlu Birden Fazla Ürün Kayıtlı! İlk Bulunan Ürün Eklensinmi?",
                                             "İlk Bulunan Ürün Eklensinmi?", 1000, Color.Red, "Ekle", "İptal", FormMesaj.MesajTuru.Soru) == "1")
                                        {
                                            double miktarb = 0;
                                            try
                                            {
                                                miktarb = Convert.ToDouble(textEditBarkod.Text.Substring(7, 5));
                                            }
                                            catch
                                            {
                                                System.Media.SystemSounds.Asterisk.Play();
                                                FormMesaj.ShowBox("Hata Oluştu!", "Gelen Barkod Tartılı Ürün Barkodu Değil!", FormMesaj.MesajTuru.Hata);
                                                return;
                                            }
                                            UrunBarkodAl(malzemelistesi.First().MalzemeId, 1, false, true, miktarb);
                                            textEditBarkod.Text = "";
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {//normal ürünse
                        // All barcode rows for this company with the exact text are loaded, so
                        // duplicates can be detected before anything is added.
                        List<ErpEntityLibrary.MalzemeBarkodlari> barkodlar = erpdb.MalzemeBarkodlari
                            .Where(malz => malz.Barkod == textEditBarkod.Text
                        && malz.SirketKodu == ObdaRia.FormMenu.SirketNo).ToList();
                        if (barkodlar.Count == 0)
                        {//ürün bulunamadı
                            System.Media.SystemSounds.Asterisk.Play();
                            FormMesaj.ShowBox(textEditBarkod.Text + "\nBu Barkodlu Ürün Bulunamadı!", "Ürün Bulunamadı!", 100, FormMesaj.MesajTuru.Hata);
                            textEditBarkod.Text = "";
                        }
                        else
                        {
                            // Rows with no product id are ignored in this count. Example: two rows
                            // for product 5 and one row for product 9 give 2, and the scan is
                            // refused. Two rows both for product 5 give 1, and the scan goes
                            // ahead.
                            int farkliMalzemeSayisi = barkodlar.Where(x => x.MalzemeId != null).Select(x => x.MalzemeId.Value).Distinct().Count();
                            if (farkliMalzemeSayisi > 1)
                            {
                                System.Media.SystemSounds.Asterisk.Play();
                                FormMesaj.ShowBox("Bu barkod birden fazla urune bagli!\nBarkod: " + textEditBarkod.Text,
                                    "Barkod Hatasi", 100, FormMesaj.MesajTuru.Hata);
                                textEditBarkod.Text = "";
                                return;
                            }

                            // A row that carries a product id is preferred. If none does, the
                            // first row is used; its null id then matches no product and leads to
                            // the not-found message.
                            ErpEntityLibrary.MalzemeBarkodlari barkod = barkodlar.FirstOrDefault(x => x.MalzemeId != null) ?? barkodlar.First();
                            var malzemelistesi = erpdb.Malzemeler.Where(malz => malz.SirketKodu == ObdaRia.FormMenu.SirketNo
                                    && malz.Aktif == true && malz.Turu != 5 && malz.MalzemeId == barkod.MalzemeId);
                            if (malzemelistesi.Count() == 1)//tek ürün varsa
                            {
                                UrunBarkodAl(malzemelistesi.First().MalzemeId, 1, false, false, 0);
                                textEditBarkod.Text = "";
                            }
                            else
                            {
                                if (malzemelistesi.Count() == 0)
                                {
                                    System.Media.SystemSounds.Asterisk.Play();
                                    FormMesaj.ShowBox("Bu Barkodlu Ürün Bulunamadı!", "Ürün Bulunamadı!", 100, FormMesaj.MesajTuru.Hata);
                                    textEditBarkod.Text = "";
                                }
                                else
                                {
                                    if (malzemelistesi.Count() > 1)
                                    {//birden fazla ürün varsa                                
                                        System.Media.SystemSounds.Asterisk.Play();

                                        if (FormMesaj.ShowBox("Bu Barkodlu Birden Fazla Ürün Kayıtlı! İlk Bulunan Ürün Eklensinmi?",
                                             "İlk Bulunan Ürün Eklensinmi?", 1000, Color.Red, "Ekle", "İptal", FormMesaj.MesajTuru.Soru) == "1")
                                        {
                                            UrunBarkodAl(malzemelistesi.First().MalzemeId, 1, false, false, 0);
                                            textEditBarkod.Text = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        private void textEditBarkod_Enter(object sender, EventArgs e)
        {
            barkodaktif = true;
        }

        private void textEditBarkod_Leave(object sender, EventArgs e)
        {
            barkodaktif = false;
        }


        /// <summary>
        /// Copies the focused row's quantity into textBoxMiktar. The grid's focused row handle is
        /// used directly as an index into TabloSiparis.Rows, so this depends on the grid showing
        /// the table's rows in the table's own order. An unreadable cell shows as 0.
        /// </summary>
        private void dataGridSiparis_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int i = gridViewliste.FocusedRowHandle;
                double miktar = 0;

                try
                {
                    miktar = Convert.ToDouble(TabloSiparis.Rows[i][2].ToString());
                }
                catch
                {

                }
                textBoxMiktar.Text = miktar.ToString();
            }
        }

        /// <summary>
        /// Adds one to the focused row's quantity. An unreadable quantity is taken as 0 and becomes
        /// 1. The list is refreshed even when no row is focused.
        /// </summary>
        private void simpleButtonMiktarArtir_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int i = gridViewliste.FocusedRowHandle;
                double miktar = 0;

                try
                {
                    miktar = Convert.ToDouble(TabloSiparis.Rows[i][2].ToString());
                }
                catch
                {

                }
                miktar++;
                TabloSiparis.Rows[i][2] = miktar;
                SatirHesapla(i);
            }
            siparislistele();
        }

        /// <summary>
        /// Takes one off the focused row's quantity, but only while it is above 1. The quantity
        /// never drops below 1 here, so removing a line has to go through the delete button.
        /// </summary>
        private void simpleButtonMiktarAzalt_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int i = gridViewliste.FocusedRowHandle;
                double miktar = 0;

                try
                {
                    miktar = Convert.ToDouble(TabloSiparis.Rows[i][2].ToString());
                }
                catch
                {

                }
                if (miktar > 1)
                {
                    miktar--;
                    TabloSiparis.Rows[i][2] = miktar;
                    SatirHesapla(i);
                }
            }
            siparislistele();

        }

        /// <summary>
        /// Asks for a new quantity for the focused row and applies it only if it is positive. A
        /// zero or negative entry, or an exception from the dialog, leaves the row unchanged.
        /// </summary>
        private void simpleButtonDuzenle_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int i = gridViewliste.FocusedRowHandle;
                double miktar = 0;

                try
                {
                    miktar = FormMiktarDegistir.ShowBox("Eski Adet :" + TabloSiparis.Rows[i][2].ToString(), true);
                    if (miktar > 0)
                    {
                        TabloSiparis.Rows[i][2] = miktar;

                        SatirHesapla(i);
                        siparislistele();
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Enter in the quantity box starts the lookup of whatever is in the barcode field.
        /// UrunBarkodAl then reads the quantity just typed.
        /// </summary>
        private void textBoxMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                MalzemeBarkodBul();
            }
        }


        private void simpleButton11_Click(object sender, EventArgs e)
        {
            int id = 0;
            if (id > 0)
            {
                UrunBarkodAl(id, 1, false, false, 0);
            }
        }

        /// <summary>
        /// Column 3 of TabloSiparis is summed and used as the upper limit for the discount. If the
        /// dialog throws, the previous discount stays in place.
        /// </summary>
        private void simpleButtonIndirim_Click(object sender, EventArgs e)
        {
            decimal tutar = (decimal)Kutuphanem.Datatable_islem.datatable_sutun_alttopla(TabloSiparis, 3);
            try
            {
                indirim = (decimal)FormMiktarDegistir.ShowBox("Önceki İndirim : " + indirim.ToString(), true);
            }
            catch
            {

            }

            // A discount above the total is set back to 0, and the method returns without
            // refreshing the list. Example: a total of 100 with 120 entered leaves indirim at 0.
            if (indirim > tutar)
            {

                FormMesaj.ShowBox("Belge Tutarından Daha Fazla İndirim Girilmiş.!", "Dikkat!", 999, Color.Red, FormMesaj.MesajTuru.Hata);
                indirim = 0;
                return;
            }
            siparislistele();
        }

        /// <summary>
        /// Saves the auto-print choice in the registry, under a value named after this form, as the
        /// text "True" or "False". The handler also runs when code changes Checked, as
        /// simpleButtonBekletYeni_Click does.
        /// </summary>
        private void checkEditOtoFisYaz_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditOtoFisYaz.Checked == true)
            {
                Kutuphanem.regeditislem.reg_yaz(@"Software\EvroRel\ErpEntity\HizliYazdir", this.Name, "True");
            }
            else
            {
                Kutuphanem.regeditislem.reg_yaz(@"Software\EvroRel\ErpEntity\HizliYazdir", this.Name, "False");
            }
            
        }

        private void textEditBarkod_EditValueChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Adds the product behind the clicked picture tile, reading the MalzemeId column of that
        /// item's row.
        /// </summary>
        private void winExplorerView1_ItemClick(object sender, DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventArgs e)
        {
            DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView view = sender as DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView;
            if (view == null) return;
            int id = (int)view.GetRowCellValue(e.ItemInfo.Row.RowHandle, "MalzemeId");
            
            if (id > 0)
            {
                UrunBarkodAl(id, 1, false, false, 0);
            }
        }

        private void winExplorerView1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Reloads the product pictures for the clicked category caption, then returns focus to the
        /// barcode field.
        /// </summary>
        private void tileNavPane1_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            ResimleriDoldur(e.Element.Caption);

            BarkodAlaninaDon(true);
        }

        private void FormHizliSatisBarkod_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            
        }
        /// <summary>
        /// Closing with an unfinished sale never throws the items away. The sale is parked first,
        /// and the close is cancelled if parking fails. _kapanisOnayiAtla skips every check.
        /// </summary>
        void FormHizliSatisBarkod_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_kapanisOnayiAtla)
            {
                return;
            }

            if (TabloSiparis != null && TabloSiparis.Rows.Count > 0)
            {
                string hataAciklamasi = "";
                int bekletildi = AktifSatisiBekleyenlereAl("Program kapanırken saklandı", out hataAciklamasi);
                if (bekletildi <= 0)
                {
                    e.Cancel = true;
                    FormMesaj.ShowBox("Aktif satış bekleyenlere alınamadı.\n\n" + hataAciklamasi,
                        "Kapanış Durduruldu", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // The confirmation message appears only for a close started by the user or by the
                // parent MDI form. Other close reasons park the sale silently.
                if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing)
                {
                    FormMesaj.ShowBox("Aktif satış bekleyenlere alındı.\n\nFiş No: " + textBoxSiparisNo.Text + "\nAçıklama: Program kapanırken saklandı",
                        "Satış Beklemeye Alındı", 3, FormMesaj.MesajTuru.Ok);
                }
                return;
            }

            // With an empty sale, closes that were not started by the user or the MDI parent go
            // ahead without a question. A user close needs a "1" from the yes/no dialog, and any
            // other answer cancels it.
            if (e.CloseReason != CloseReason.UserClosing && e.CloseReason != CloseReason.MdiFormClosing)
            {
                return;
            }

            string secim = FormMesaj.ShowBox("Hızlı satış ekranı kapatılacak.\nOnaylıyor musunuz?", "Kapanış Onayı", 9999, Color.Red, "Evet", "Hayır", FormMesaj.MesajTuru.Soru);
            if (secim != "1")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs periodically to pull focus back to the barcode field. It does nothing unless
        /// BarkodOdakTakibiAktif allows it, and it moves focus only while this form is the active
        /// window.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!BarkodOdakTakibiAktif())
            {
                return;
            }

            // The flag starts true and is cleared when the quantity box, the note, or one of the
            // listed buttons or containers holds focus, so the user's current control is not taken
            // away from them.
            bool klaviyeacilsin = true;
            if (textBoxMiktar.Focused == true)
            {
                klaviyeacilsin = false;
            }
            if (memoEditAciklama.Focused == true)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == memoEditAciklama)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonUrunArama)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonBedelsiz)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonCari)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonDuzenle)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonIndirim)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == splitContainer1)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonKapat)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonMiktarArtir)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonMiktarAzalt)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonOdemeAl)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonKapat)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == comboBoxEditOdemekodu)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonSilme)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonsimgedurumunaindir)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonBekletYeni)
            {
                klaviyeacilsin = false;
            }
            if (ActiveControl == simpleButtonTemizle)
            {
                klaviyeacilsin = false;
            }
            // These later checks override the exclusions above: if the barcode field itself has
            // focus, BarkodAlaninaDon(false) is still called.
            if (ActiveControl == textEditBarkod)
            {
                klaviyeacilsin = true;
            }
            if (this.IsActive)
            {
                if (textEditBarkod.Focused == true)
                {
                    klaviyeacilsin = true;
                }
                if (klaviyeacilsin)
                {
                    BarkodAlaninaDon(false);
                }
            }
        }

        /// <summary>
        /// One button with two roles. With items in the sale, the sale is saved and parked; with no
        /// items, the user picks a held receipt and it is loaded back.
        /// </summary>
        private void simpleButtonBekletYeni_Click(object sender, EventArgs e)
        {
            if (TabloSiparis.Rows.Count > 0)
            {
                // Auto-print is switched off during the save so that the print decision made while
                // saving sees it off, and finally puts the old state back even if saving throws.
                // Each change also rewrites the registry value, which ends up restored.
                bool prevAutoPrint = checkEditOtoFisYaz.Checked;
                checkEditOtoFisYaz.Checked = false;
                try
                {
                    int bekletilenId = BelgeKaydet(false);
                    if (bekletilenId > 0)
                    {
                        using (ErpEntityLibrary.Erp_EntitiyEntities erpdb = new ErpEntityLibrary.Erp_EntitiyEntities())
                        {
                            ErpEntityLibrary.Belgeler bekletilen = erpdb.Belgeler.FirstOrDefault(x => x.BelgeId == bekletilenId);
                            if (bekletilen != null)
                            {
                                // A status of 2 marks the saved document as held. The same value
                                // is set by AktifSatisiBekleyenlereAl.
                                bekletilen.PerakendeDurumu = 2;
                                erpdb.SaveChanges();
                            }
                        }

                        // The screen is cleared for a new sale only when the document was saved
                        // (id > 0).
                        YeniSatisaHazirla();
                    }
                }
                finally
                {
                    checkEditOtoFisYaz.Checked = prevAutoPrint;
                }
            }
            else
            {
                int secilenId = BekleyenFisleriListeleVeSec();
                if (secilenId > 0)
                {
                    FisDetaylariniYukle(secilenId);
                }
            }
        }


        /// <summary>
        /// Saves the current sale as a held document and returns its id. It returns 0 when there is
        /// nothing to hold, when saving fails or the saved document cannot be found again, or when
        /// any exception occurs. In every failure case except the empty table, hataMesaji explains
        /// why. The empty table returns 0 with an empty message.
        /// </summary>
        private int AktifSatisiBekleyenlereAl(string neden, out string hataMesaji)
        {
            hataMesaji = "";
            try
            {
                if (TabloSiparis == null || TabloSiparis.Rows.Count == 0)
                {
                    return 0;
                }

                string aciklama = memoEditAciklama.Text == null ? "" : memoEditAciklama.Text.Trim();
                // A null reason falls back to the close-time text. The tag is the reason plus a
                // timestamp in dd.MM.yyyy HH:mm form.
                string eklenecekNeden = (neden ?? "Program kapanırken saklandı").Trim();
                string zamanEtiket = eklenecekNeden + " - " + DateTime.Now.ToString("dd.MM.yyyy HH:mm");
                if (string.IsNullOrWhiteSpace(aciklama))
                {
                    memoEditAciklama.Text = zamanEtiket;
                }
                else if (aciklama.IndexOf(eklenecekNeden, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    memoEditAciklama.Text = aciklama + " | " + zamanEtiket;
                }

                // The note is edited before BelgeKaydet and written again to Aciklama below, so
                // the saved document carries the tag either way.
                int belgeId = BelgeKaydet(false);
                if (belgeId <= 0)
                {
                    hataMesaji = "Belge kaydı oluşturulamadı.";
                    return 0;
                }

                using (ErpEntityLibrary.Erp_EntitiyEntities erpdb = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    ErpEntityLibrary.Belgeler belge = erpdb.Belgeler.FirstOrDefault(x => x.BelgeId == belgeId);
                    if (belge == null)
                    {
                        hataMesaji = "Beklemeye alınacak belge bulunamadı. BelgeId=" + belgeId.ToString();
                        return 0;
                    }

                    belge.PerakendeDurumu = 2;
                    // Along with the held status, SirketAktarildi is cleared and the trimmed note
                    // is saved in the same SaveChanges call.
                    belge.SirketAktarildi = false;
                    belge.Aciklama = memoEditAciklama.Text == null ? "" : memoEditAciklama.Text.Trim();
                    erpdb.SaveChanges();
                }

                return belgeId;
            }
            catch (Exception ex)
            {
                hataMesaji = ex.Message;
                return 0;
            }
        }

        

    }



    
}

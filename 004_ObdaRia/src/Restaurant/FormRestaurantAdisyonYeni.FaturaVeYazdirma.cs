/*
 * Handles the invoice, printing and complimentary/return actions of the restaurant order form. The
 * invoice popup either fills its fields from the current customer (aktifcari) or, on save, creates
 * a new Cari row and stores its id in gelencariid. The print buttons read an app setting to choose
 * between printing in place and a combined "print then leave" flow. AdisyonYazdir marks the order
 * as printed in the database, mirrors that on AktifAdisyon, and then calls the print task. The
 * complimentary button loads the chosen order line(s) into the ikram popup, so that the popup's
 * later handlers work on aktifIkramIadeId and aktifIkramIadeIdleri.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using Kutuphanem;
using System.Runtime.InteropServices;
using ErpEntityLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Deletes a document (belge) along with its detail lines and its customer movements with
        /// HareketModul 3. All removals go in one SaveChanges, so they are committed together or
        /// not at all.
        /// </summary>
        private void RollbackBelgeOnIptal(int belgeId)
        {
            // Any exception is swallowed, so callers cannot tell whether the rollback happened.
            // When it fails, gelenfisid keeps its old value.
            try
            {
             
                // Uses its own context, so the deletions do not depend on the state of any other
                // context the form holds.
                using (Erp_EntitiyEntities erp2 = new Erp_EntitiyEntities())
                {
                    // Fiş detaylarını sil
                    foreach (var det in erp2.BelgeDetaylari.Where(d => d.BelgeId == belgeId))
                    {
                        erp2.BelgeDetaylari.Remove(det);
                    }
                    // Cari hareketleri sil
                    foreach (var ch in erp2.CariHareketleri.Where(ch => ch.HareketBelgeId == belgeId && ch.HareketModul == 3))
                    {
                        erp2.CariHareketleri.Remove(ch);
                    }
                    // Fiş başlığını sil
                    var fis = erp2.Belgeler.Where(b => b.BelgeId == belgeId).FirstOrDefault();
                    if (fis != null)
                    {
                        erp2.Belgeler.Remove(fis);
                    }
                    erp2.SaveChanges();
                     // Cleared only after the save succeeds, so a failed rollback leaves the
                     // document id in place.
                     gelenfisid = 0;
                    
                }
            }
            catch (Exception)
            {
                // Rollback hatası olsa bile devam et
            }
        }

        /// <summary>
        /// Opens the invoice popup with the invoice option ticked. Fields are filled in only when a
        /// customer is already linked and loaded.
        /// </summary>
        private void simpleButtonFAtura_Click(object sender, EventArgs e)
        {
            ShowPopupFront(popupContainerControl1);
            checkEditFatura.Checked = true;
            if (gelencariid>0 && aktifcari!=null)
            {
                try
                {
                    // SirketTuru 1 takes the tax number; any other value takes the national id
                    // number. If reading it throws, the catch falls back to the tax number.
                    textEditVkNoTck.Text = aktifcari.SirketTuru == 1 ? aktifcari.VergiNo : aktifcari.TckNo;
                }
                catch
                {
                    textEditVkNoTck.Text = aktifcari.VergiNo;
                }
                // Each field is assigned inside its own try, so a failure on one field does not
                // stop the others from being filled.
                try
                {
                    textEditIl.Text = aktifcari.Il;
                }
                catch
                {
                    
                }
                try
                {
                    textEditIlce.Text = aktifcari.Ilce;
                }
                catch
                {
                    
                }
                try
                {
                    textEditAdres.Text = aktifcari.Adres;
                }
                catch
                {
                    
                }
            }
        }

        /// <summary>
        /// A new customer is created only when no customer is linked (gelencariid zero or
        /// negative). With a linked customer the popup just closes, and edits made in it are not
        /// written back to that Cari.
        /// </summary>
        private void simpleButtonFAturaKaydet_Click(object sender, EventArgs e)
        {
            if (gelencariid<=0)
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    aktifcari = new Cari();
                    aktifcari.SirketKodu = FormMenu.SirketNo;
                    aktifcari.Adi = textEditAdiUnvan.Text;
                    aktifcari.Turu = 0;
                    // Spaces are stripped first. For example, "123 456 7890" becomes 10 digits and
                    // is saved as a company tax number, while an 11-digit input is saved as a
                    // national id.
                    string vknotck = textEditVkNoTck.Text.Replace(" ", "");
                    aktifcari.SirketTuru = vknotck.Length == 10 ? 1 : 0;
                    if (aktifcari.SirketTuru == 0)
                    {
                        aktifcari.TckNo = vknotck;
                        aktifcari.VergiNo = "";
                    }
                    else
                    {
                        aktifcari.TckNo = "";
                        aktifcari.VergiNo = vknotck;
                    }
                    // Kodu is set to the raw number for now because the real code needs CariId,
                    // which only exists after the first save.
                    aktifcari.Kodu = vknotck;
                    aktifcari.VergiDaire = textEditVergiDairesi.Text;
                    aktifcari.Risklimit = 0;
                    aktifcari.RutGunu = 0;
                    aktifcari.TicariTuru = "";
                    aktifcari.Adres = textEditAdres.Text;
                    aktifcari.Il = textEditIl.Text;
                    aktifcari.Ilce = textEditIlce.Text;
                    aktifcari.Ozelkod1 = "Mağaza " + FormMenu.OndegerAmbarKodu;


                    erp.Cariler.Add(aktifcari);
                    // The first save inserts the row so that the database assigns CariId.
                    erp.SaveChanges();
                    // Builds the final code from the default warehouse code and the CariId padded
                    // with leading zeros. For example, CariId 42 gives "000000042", which is
                    // passed to Sagdan with 5. A second SaveChanges then stores the new code.
                    aktifcari.Kodu = "Mağaza" + FormMenu.OndegerAmbarKodu + '_' + Kutuphanem.stringislem.Sagdan("0000000" + aktifcari.CariId, 5); 

                    erp.SaveChanges();
                    // Linking the new id means a second save click will not create a duplicate
                    // customer.
                    gelencariid = aktifcari.CariId;
                    
                }
            }
            popupContainerControl1.Hide();
        }

        private void simpleButtonFAturaKapat_Click(object sender, EventArgs e)
        {
            popupContainerControl1.Hide();
        }

        /// <summary>
        /// When the setting RestaurantMutfagaYazdirSonraMasalaraDon is "1", the kitchen button
        /// hands off to simpleButtonTumu_Click_1 instead of calling MutfakYazdir(true) directly.
        /// </summary>
        private void simpleButtonMutfagaYaz_Click(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["RestaurantMutfagaYazdirSonraMasalaraDon"] == "1")
            {
                simpleButtonTumu_Click_1(sender, e);
                return;
            }
            MutfakYazdir(true);
        }

        

        /// <summary>
        /// With the same setting at "1", the order is printed without the button being disabled,
        /// because the form closes right afterwards.
        /// </summary>
        private void simpleButtonAdisyonYaz_Click(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["RestaurantMutfagaYazdirSonraMasalaraDon"] == "1")
            {
                AdisyonYazdir(false);
                Close();
                return;
            }
            AdisyonYazdir();
        }

        /// <summary>
        /// Prints the current order. butonuYonet controls whether the print button is disabled
        /// while the print runs and re-enabled afterwards.
        /// </summary>
        private void AdisyonYazdir(bool butonuYonet = true)
        {
            // Re-entry guard: a second call made while a print is still running (for example
            // through DoEvents below) returns at once.
            if (_adisyonYazdirmaCalisiyor) return;
            if (AktifAdisyon == null)
            {
                return;
            }

            _adisyonYazdirmaCalisiyor = true;

            // The ids and the user name are captured up front so that the whole run uses the same
            // order, even if AktifAdisyon changes during DoEvents.
            int masaId = GelenMasaId;
            int adisyonId = AktifAdisyon.Id;
            string personelAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
            try
            {
                if (butonuYonet && !IsDisposed)
                {
                    simpleButtonAdisyonYaz.Enabled = false;
                }
                // One timestamp is shared by the database row and the in-memory object so that the
                // two match.
                DateTime adisyonYazmaZamani = DateTime.Now;
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    var adisyon = erp.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == adisyonId);
                    if (adisyon != null)
                    {
                        adisyon.AdisyonYazildi = true;
                        adisyon.AdisyonYazdiran = personelAdi;
                        adisyon.AdisyonYazmaZamani = adisyonYazmaZamani;
                        erp.SaveChanges();
                    }
                }

                // The in-memory copy is updated only if the form is still alive and the same order
                // is still active, so a different order that was loaded meanwhile is left
                // untouched.
                if (!IsDisposed && AktifAdisyon != null && AktifAdisyon.Id == adisyonId)
                {
                    AktifAdisyon.AdisyonYazildi = true;
                    AktifAdisyon.AdisyonYazdiran = personelAdi;
                    AktifAdisyon.AdisyonYazmaZamani = adisyonYazmaZamani;
                }

               
                    // The print call comes after the printed flag is saved, so the order is marked
                    // as printed even if printing then fails.
                    FormRestaurantYazidrmaGorevleri.AdisyonYazdir(0, masaId, adisyonId, false, false);
               

                // Pauses briefly and then pumps pending window messages before the flag and the
                // button are released.
                System.Threading.Thread.Sleep(300);
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception eMasaPersonelYaz)
            {
                FormMesaj.ShowBox("Adisyon yazdırılırken hata: " + eMasaPersonelYaz.Message, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                // Runs in finally so that an exception does not leave the guard set, which would
                // block every later print.
                _adisyonYazdirmaCalisiyor = false;
                if (butonuYonet && !IsDisposed)
                {
                    simpleButtonAdisyonYaz.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs a print job on a thread-pool thread and does not wait for it. Exceptions are
        /// swallowed, so the caller never learns whether the job failed or finished. A null job
        /// does nothing.
        /// </summary>
        private void YazdirmaIsiniArkaPlandaBaslat(Action yazdirmaIsi, string isAdi)
        {
            if (yazdirmaIsi == null) return;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    yazdirmaIsi();
                }
                catch (Exception)
                {
                    // Yazdırma hatası satış/adisyon işlemini bloklamasın.
                }
            });
        }

        /// <summary>
        /// Sets the SQL Server session-context key RestaurantMobilRevizeKuyruguPasif to 1 on the
        /// given context's connection, so database code running in that session can read it. Any
        /// error is ignored.
        /// </summary>
        private void MobilRevizeKuyruguTriggeriniAtla(Erp_EntitiyEntities erp)
        {
            try
            {
                erp.Database.ExecuteSqlCommand(
                    "EXEC sys.sp_set_session_context @key=N'RestaurantMobilRevizeKuyruguPasif', @value=1");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prepares the complimentary/return popup. The user needs admin rights or the
        /// FastSellRestaurantIkramIade permission.
        /// </summary>
        private void simpleButtonBedelsiz_Click(object sender, EventArgs e)
        {
            if (FormMenu.AktifKullanici.AdminYetki != true)
            {
                if(FormMenu.AktifKullanici.FastSellRestaurantIkramIade != true)
                {
                    FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                    return;
                }

            }
            aktifIkramIadeId = 0;
            // Rows ticked in the grid take priority. If none are ticked, the focused row alone is
            // used.
            aktifIkramIadeIdleri = GetSelectedAdisyonDetayIds();
            try
            {
                if (aktifIkramIadeIdleri.Count==0)
                {
                if (gridViewliste.FocusedRowHandle < 0)
                {
                    FormMesaj.ShowBox("Lütfen bir satır seçiniz!", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // If the focused row's Id is zero or less it is not added, and the check below
                // then stops with a message.
                aktifIkramIadeId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());
                if (aktifIkramIadeId > 0) aktifIkramIadeIdleri.Add(aktifIkramIadeId);
                }

                // The first selected line decides the values shown in the popup, even when several
                // lines are selected.
                aktifIkramIadeId = aktifIkramIadeIdleri.FirstOrDefault();
                if (aktifIkramIadeId <= 0)
                {
                    FormMesaj.ShowBox("Lütfen bir satır seçiniz!", FormMesaj.MesajTuru.Hata);
                    return;
                }

                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    var detay = erp.RestaurantAdisyonDetay.FirstOrDefault(d => d.Id == aktifIkramIadeId);
                    bool mevcutMutfakYazildi = false;
                    if (detay != null)
                    {
                        decimal maxMiktar = GetDetayTamMiktari(detay);
                        // For a single line, the quantity can be at most the line's full quantity.
                        // With several lines, or when that quantity is 0, the limit becomes 999999
                        // because the amount is applied per line.
                        spinEditIkramMiktar.Properties.MaxValue = maxMiktar > 0 && aktifIkramIadeIdleri.Count <= 1 ? maxMiktar : 999999;

                        if (aktifIkramIadeIdleri.Count > 1)
                        {
                            // In bulk mode the quantity shows 0 because it is ignored (see the
                            // tooltip set below).
                            spinEditIkramMiktar.Value = 0;
                        }
                        else if (detay.Miktar.HasValue && detay.Miktar.Value > 0)
                        {
                            spinEditIkramMiktar.Value = detay.Miktar.Value;
                        }
                        else if (detay.IadeMiktari.HasValue && detay.IadeMiktari.Value > 0)
                        {
                            spinEditIkramMiktar.Value = detay.IadeMiktari.Value;
                        }
                        else
                        {
                            spinEditIkramMiktar.Value = 1;
                        }

                        mevcutMutfakYazildi = detay.MutfakYazildi == true;

                        // If the line was already complimentary, the note "Ödenmez" selects the
                        // non-payable option and any other note selects complimentary.
                        if (detay.IkramEdildi == true)
                        {
                            // İkramNotu'dan radio button'ları belirle
                            if (detay.IkramNotu == "Ödenmez")
                            {
                                radioButtonOdenmez.Checked = true;
                                radioButtonIkram.Checked = false;
                            }
                            else
                            {
                                radioButtonIkram.Checked = true;
                                radioButtonOdenmez.Checked = false;
                            }
                            radioButtonIade.Checked = false;
                            radioButtonZayi.Checked = false;

                            // Notu göster
                            if (!string.IsNullOrEmpty(detay.IkramNotu))
                            {
                                memoEditIkramNotu.Text = detay.IkramNotu;
                            }
                            else if (!string.IsNullOrEmpty(detay.OzellikAciklama))
                            {
                                // Takes the note from the description text. For example, "2 Adet
                                // İkram - misafir" gives "misafir", while a description holding
                                // only "Adet İkram" with no note gives an empty text.
                                string notZahiri = detay.OzellikAciklama;
                                if (notZahiri.Contains("Adet İkram - "))
                                {
                                    notZahiri = notZahiri.Substring(notZahiri.IndexOf("Adet İkram - ") + "Adet İkram - ".Length);
                                }
                                else if (notZahiri.Contains("Adet İkram"))
                                {
                                    notZahiri = "";
                                }
                                memoEditIkramNotu.Text = notZahiri;
                            }
                        }
                        else if (detay.IadeEdildi == true)
                        {
                            // A returned line counts as waste (zayi) when its return note contains
                            // "ZAYİ", ignoring case. Otherwise the plain return option is
                            // selected.
                            bool iadeZayiMi = !string.IsNullOrWhiteSpace(detay.IadeNotu) &&
                                              detay.IadeNotu.IndexOf("ZAYİ", StringComparison.OrdinalIgnoreCase) >= 0;
                            radioButtonZayi.Checked = iadeZayiMi;
                            radioButtonIade.Checked = !iadeZayiMi;
                            radioButtonIkram.Checked = false;

                            // Notu göster
                            if (!string.IsNullOrEmpty(detay.IadeNotu))
                            {
                                string notZahiri = detay.IadeNotu;
                                if (notZahiri.Contains("Adet İade "))
                                {
                                    // Removes the leading quantity text. For example, "2 Adet İade
                                    // müşteri istemedi" becomes "müşteri istemedi".
                                    notZahiri = notZahiri.Substring(notZahiri.IndexOf("Adet İade ") + "Adet İade ".Length);
                                }
                                memoEditIkramNotu.Text = notZahiri;
                            }
                            else if (!string.IsNullOrEmpty(detay.OzellikAciklama))
                            {
                                string notZahiri = detay.OzellikAciklama;
                                if (notZahiri.Contains("Adet İade - "))
                                {
                                    notZahiri = notZahiri.Substring(notZahiri.IndexOf("Adet İade - ") + "Adet İade - ".Length);
                                }
                                else if (notZahiri.Contains("Adet İade"))
                                {
                                    notZahiri = "";
                                }
                                memoEditIkramNotu.Text = notZahiri;
                            }
                        }
                        else
                        {
                            // Henüz ne ikram ne iadeyse varsayılan ikram seçili
                            radioButtonIkram.Checked = true;
                            radioButtonIade.Checked = false;
                            radioButtonZayi.Checked = false;
                            memoEditIkramNotu.Text = "";
                        }

                        // Writes back the MutfakYazildi value read earlier before saving.
                        detay.MutfakYazildi = mevcutMutfakYazildi;
                        erp.SaveChanges();
                    }
                    else
                    {
                        // If the line no longer exists in the database, the popup opens with
                        // neutral defaults: quantity 1, complimentary, and no note.
                        spinEditIkramMiktar.Value = 1;
                        radioButtonIkram.Checked = true;
                        radioButtonIade.Checked = false;
                        radioButtonZayi.Checked = false;
                        memoEditIkramNotu.Text = "";
                    }
                }

                if (aktifIkramIadeIdleri.Count > 1)
                {
                    memoEditIkramNotu.ToolTip = aktifIkramIadeIdleri.Count.ToString() + " satır seçili. Toplu işlemde miktar alanı yok sayılır ve her satırın tamamına uygulanır.";
                }
                else
                {
                    memoEditIkramNotu.ToolTip = string.Empty;
                }

                // Popup'ın boyutlarını al
                int popupWidth = popupContainerControlIkram.Width;
                int popupHeight = popupContainerControlIkram.Height;

                // Panel'in boyutlarını al
                int panelWidth = splitContainer4.Panel1.Width;
                int panelHeight = splitContainer4.Panel1.Height;

                // Panel'in ortasına konumlandır
                int x = (panelWidth - popupWidth) / 2;
                int y = (panelHeight - popupHeight) / 2;

                // Popup'ın konumunu ayarla
                popupContainerControlIkram.Location = new System.Drawing.Point(x, y);

                // Opening the popup is the last step, so it shows the values already set above.
                ShowPopupFront(popupContainerControlIkram);
            }
            catch (Exception ex)
            {
                // Any error, including a grid Id that cannot be converted, is shown to the user
                // and the popup is not opened.
                FormMesaj.ShowBox("Hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }
    }
}

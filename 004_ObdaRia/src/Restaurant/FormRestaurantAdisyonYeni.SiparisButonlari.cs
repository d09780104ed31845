/*
 * Handles the order-line buttons of the restaurant check form: changing a line's price, changing
 * its quantity, deleting it, opening a separate check, closing an empty check and starting
 * payment. The line handlers share a pattern. They read the Id of the focused row in gridViewliste
 * and reload that RestaurantAdisyonDetay in a fresh context. They check the permission flags of
 * FormMenu.AktifKullanici and ask for confirmation when the line is already printed. They then
 * save, pass the check id to NotifyOrderHookForAdisyonChanges, and refresh the grids with
 * siparislistele and MevcutAdisyonlariListele. HizliLogEkle writes the audit entries.
 * Kitchen-printed lines also get revise or cancel slips.
 */
using ObdaRia.DbFunctions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Hides the OzellikSecenek column and shows its value instead as a one-line preview under
        /// each row, so long option texts do not take up a grid column.
        /// </summary>
        public static void SiparisCustomDrawRowPreview(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {


            gridView.Columns["OzellikSecenek"].Visible = false;

            gridView.PreviewFieldName = "OzellikSecenek";
            gridView.PreviewLineCount = 1;
            gridView.OptionsView.ShowPreview = true;
        }


        /// <summary>
        /// Changes the unit price of the focused line. The user types a VAT-inclusive price, and it
        /// is stored back as a net price with Net, KdvTutar and Genel recomputed. Any exception
        /// inside the outer try ends the handler without a message and skips the refresh, and so
        /// does a missing row.
        /// </summary>
        private void simpleButtonFiyat_Click(object sender, EventArgs e)
        {
            decimal frm;
            // onOran and payda turn the VAT rate into a multiplier (1 + rate / 100); payda is also
            // reused for the VAT amount below.
            var onOran = 1;
            var payda = 100;

            using (var db = new Erp_EntitiyEntities())
            {
                int recId = 0;
                try
                {
                    // Takes the Id from the grid row, then reloads the entity, so every change is
                    // made on this context's tracked copy and not on the grid data.
                    recId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());

                    // Null when the row no longer exists in the database; the dereferences below
                    // then throw into the outer catch.
                    var resmal = db.RestaurantAdisyonDetay.Where(a => a.Id == recId).FirstOrDefault();




                    // A user who is neither admin nor has FastSellRestaurantFiyat is stopped
                    // before any prompt; when no user is logged in (null), the check lets the
                    // change through.
                    if (FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki != true && FormMenu.AktifKullanici.FastSellRestaurantFiyat != true)
                    {
                        FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                        return;
                    }
                    if (resmal.MutfakYazildi == true)
                    {
                        if (FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki != true && FormMenu.AktifKullanici.FastSellRestaurantFiyat != true)
                        {
                            FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                            return;
                        }
                        // The dialog returns "2" for the second button (Vazgeç), which cancels the
                        // change.
                        if (FormMesaj.ShowBox("⚠ Dikkat!\n\nBu ürün mutfağa yazılmış.\nFiyat değiştirilecek.\n\nDevam edilsin mi?", "Mutfak Yazdırılmış", 999999, Color.Red, "Evet", "Vazgeç", FormMesaj.MesajTuru.Soru) == "2")
                        {
                            return;
                        }
                    }
                    else if (resmal.AdisyonYazildi == true)
                    {
                        // Checked only when the line is not kitchen-printed, so the kitchen
                        // warning takes precedence and the user sees at most one confirmation.
                        if (FormMesaj.ShowBox("⚠ Dikkat!\n\nBu ürün adisyona yazılmış.\nFiyat değiştirilecek.\n\nDevam edilsin mi?", "Adisyon Yazdırılmış", 999999, Color.Red, "Evet", "Vazgeç", FormMesaj.MesajTuru.Soru) == "2")
                        {
                            return;
                        }
                    }

                    // Shows the current price including VAT, because the input the user types is
                    // also VAT-inclusive.
                    decimal eskifiyat = (decimal)(resmal.Fiyat * ((1 + (resmal.KdvOran / 100))));

                    // A zero or negative entry (including a cancelled prompt, if it returns 0)
                    // leaves the line unchanged, but the lists are still refreshed below.
                    frm = FormMiktarDegistir.ShowBoxDecimal("Eski : " + eskifiyat.ToString("N2") + " Yeni Fiyat :", true);

                    if (frm > 0)
                    {
                        var logtxt = $"Restaurant Ürünün Fiyatını Değiştirdi.Eski Fiyat: {eskifiyat.ToString("N2")} Yeni: {frm.ToString("N2")}";
                        // The log entry is written through its own context before this save, so it
                        // exists even if SaveChanges later fails; MalzemeId.Value throws when
                        // MalzemeId is null.
                        HizliLogEkle(logtxt, resmal.Id, resmal.MalzemeId.Value);

                        // Discounts are cleared because the totals below are rebuilt from the new
                        // price alone, with no discount subtracted.
                        resmal.IndirimOran = 0;
                        resmal.IndirimTutar = 0;

                        // Each empty catch leaves its field at its old value when the computation
                        // throws, for example when a null value meets the (decimal) cast.
                        try
                        {
                            // Divides the entered gross price by (1 + KdvOran / 100) to get the
                            // net unit price, the inverse of how eskifiyat was built above.
                            resmal.Fiyat = (decimal)((((decimal)frm) / (onOran + (resmal.KdvOran / payda))));
                        }
                        catch
                        {
                        }


                        // Fiyat dahil tutar: net = fiyat * miktar
                        try
                        {
                            // Example: Fiyat 100 and Miktar 2 give Net 200; with a null Fiyat or
                            // Miktar the lifted operator yields a null Net instead of throwing.
                            resmal.Net = resmal.Fiyat * resmal.Miktar;
                        }
                        catch { }

                        // KDV tutarı
                        try
                        {
                            // Continuing the example with KdvOran 10: 200 / 100 * 10 = 20, so
                            // Genel becomes 220.
                            resmal.KdvTutar = (resmal.Net / payda) * resmal.KdvOran;
                        }
                        catch { }

                        // Genel
                        resmal.Genel = resmal.Net + resmal.KdvTutar;








                        db.SaveChanges();
                        // A null AdisyonId is passed on as 0.
                        NotifyOrderHookForAdisyonChanges(new int[]
                        {
                            resmal.AdisyonId ?? 0
                        });



                    }

                    // Both lists are refreshed whether or not a new price was saved.
                    siparislistele();
                    MevcutAdisyonlariListele();


                    return;
                }
                catch
                {

                }
            }
        }



        /// <summary>
        /// Writes an audit entry whose text is the message followed by the table label, the check
        /// number (only while a check is active) and the product name, if found. RestDetid is
        /// stored as the record id. The method opens its own context, so the entry is saved
        /// independently of the caller's pending changes.
        /// </summary>
        void HizliLogEkle(string Log, int RestDetid, int MalzemeId)
        {
            using (var db = new Erp_EntitiyEntities())
            {

                // A missing product just leaves its name out of the text.
                var urun = db.Malzemeler.Where(m => m.MalzemeId == MalzemeId).FirstOrDefault();
                string acik = labelMasa.Text + " ";
                if (AktifAdisyon != null)
                {
                    acik = acik + ",Adisyon No : " + labelAktifAdisyon.Text;
                }
                if (urun != null)
                {
                    acik = acik + ",Ürün : " + urun.Adi;
                }
                // Logged with source RestaurantAdisyon and record type Ekle, whatever the change
                // was.
                Erp.LogEkle(Log + " "+ acik, "", (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, RestDetid, false, true, false);

            }
        }


        /// <summary>
        /// Sets a new quantity for the focused line and rescales its amounts in proportion. For
        /// kitchen-printed lines it also logs the change and prints a revise slip for an increase
        /// or a cancel slip for a decrease. Nothing happens without a focused row.
        /// </summary>
        private void simpleButtonDuzenle_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                using (var db = new Erp_EntitiyEntities())
                {



                    int recId = 0;
                    try
                    {
                        recId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());

                        RestaurantAdisyonDetay detay = db.RestaurantAdisyonDetay.Where(d => d.Id == recId).FirstOrDefault();

                        // The warning comes before the quantity prompt, so the user can back out
                        // before typing anything.
                        if (detay != null && detay.MutfakYazildi == true)
                        {
                            if (FormMesaj.ShowBox("Dikkat Bu Ürün Mutfak Yazılmış! Miktar değiştirilince revize/iptal fişi yazdırılacak. Devam edilsin mi?", "Mutfak Yazdırılmış!", 999999, Color.Red, "Evet", "Vazgeç", FormMesaj.MesajTuru.Soru) == "2")
                            {
                                return;
                            }
                        }

                        // The prompt is prefilled with the current quantity; a null detay or
                        // Miktar throws here into the outer catch.
                        decimal cmd = FormMiktarDegistir.ShowBoxDecimal(detay.Miktar.Value.ToString("N1"), true);
                        if (cmd > 0)
                        {
                            // Any positive new quantity, up or down, needs admin or
                            // FastSellRestaurantIkramIade; a null user passes this check.
                            if (FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki != true && FormMenu.AktifKullanici.FastSellRestaurantIkramIade != true)
                            {
                                FormMesaj.ShowBox("Yeni miktar " + cmd.ToString("N1") + " - ye gidiyor yetkiniz yok", FormMesaj.MesajTuru.Hata);
                                return;
                            }

                            // A decrease on a kitchen-printed line also needs admin or
                            // FastSellRestaurantAdisyonSil. Unlike the check above, this condition
                            // is true when no user is logged in, so a null user is blocked here.
                            if (cmd < detay.Miktar)
                            {
                                if (detay.MutfakYazildi == true)
                                {
                                    if (!(FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki == true) &&
                                        !(FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.FastSellRestaurantAdisyonSil == true))
                                    {
                                        FormMesaj.ShowBox("Yetkiniz yok! Mutfağa yazılan ürünlerin miktarını azaltmak için adisyonsil yetkisi gereklidir.", FormMesaj.MesajTuru.Hata);
                                        return;
                                    }
                                }
                            }

                            // Only kitchen-printed lines get a log entry and a slip; for others
                            // only the amounts and quantity change.
                            if (detay.MutfakYazildi == true)
                            {
                                var logtxt = $"Restaurant Yazdırılmış Ürünün Miktarını Değiştirdi. Eski:{detay.Miktar.Value.ToString("N2")} Yeni:{cmd.ToString("N2")}";
                                HizliLogEkle(logtxt, detay.Id, detay.MalzemeId.Value);

                                // Miktar değişikliğini basitçe işaretle
                                if (cmd > detay.Miktar)
                                {
                                    // Miktar artışında revize olduğunu göster
                                    decimal artirilanMiktar = cmd - detay.Miktar.Value;
                                    // Appends the increase marker to any existing text with " - ",
                                    // or uses it alone when the text is empty, so later prints
                                    // show the line was revised.
                                    string ozellikAciklamasi = detay.OzellikAciklama ?? "";
                                    if (!string.IsNullOrEmpty(ozellikAciklamasi))
                                        ozellikAciklamasi += " - ÜRÜN MİKTARI ARTTIRILDI";
                                    else
                                        ozellikAciklamasi = "ÜRÜN MİKTARI ARTTIRILDI";
                                    detay.OzellikAciklama = ozellikAciklamasi;

                                    // Miktar artış revize fişi (sadece artırılan miktar için) - Arka plan thread'inde
                                    try
                                    {
                                        // The revise slip covers only the added amount (2 to 5
                                        // prints 3). It runs through
                                        // YazdirmaIsiniArkaPlandaBaslat, so the save below does
                                        // not wait for the printer.
                                        YazdirmaIsiniArkaPlandaBaslat(() => {
                                            FormRestaurantYazidrmaGorevleri.UrunYazdirRevize(detay.Id, GelenMasaId, artirilanMiktar, false, false, true);
                                        }, "Revize fişi");
                                    }
                                    catch (Exception ex)
                                    {
                                        // Only exceptions thrown while starting the job land here;
                                        // the quantity change still goes on and is saved.
                                        FormMesaj.ShowBox("Revize fişi yazdırılırken hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
                                    }
                                }
                                else if (cmd < detay.Miktar)
                                {
                                    // Example: 5 changed to 3 gives 2, the amount to cancel.
                                    decimal azaltilanMiktar = detay.Miktar.Value - cmd;

                                    // Özellik açıklamasını kontrol et
                                    string ozellikAciklamasi = detay.OzellikAciklama ?? "";
                                    // This marked text is passed only to KalemSilmeLogEkle below;
                                    // the line's own OzellikAciklama is not changed in this
                                    // branch.
                                    if (!string.IsNullOrEmpty(ozellikAciklamasi))
                                        ozellikAciklamasi += " - ÜRÜN MİKTARI DÜŞÜRÜLDÜ";
                                    else
                                        ozellikAciklamasi = "ÜRÜN MİKTARI DÜŞÜRÜLDÜ";
                                    
                                    // Miktar azalış iptal fişi (sadece azaltılan miktar için) - Arka plan thread'inde
                                    try
                                    {
                                        // Önce log kaydını ekle
                                        decimal azaltilanMiktarTL = azaltilanMiktar;
                                        // Records the removed amount at the line's unit Fiyat as a
                                        // deletion with the kitchen flag set. The returned id is
                                        // what the cancel slip prints from, so the log must exist
                                        // before the print job starts.
                                        var silmeid = ObdaRia.Erp.KalemSilmeLogEkle(azaltilanMiktarTL, detay.Fiyat.Value, true, detay.AdisyonId.Value, (detay.AdisyonYazildi ?? false), detay.MalzemeId.Value, detay.Secenek, ozellikAciklamasi);
                                        
                                        // Sonra arka planda log ID'si ile yazdır
                                        YazdirmaIsiniArkaPlandaBaslat(() => {
                                            // The lambda captures silmeid and GelenMasaId, so the
                                            // slip uses these values even though it runs later on
                                            // another thread.
                                            FormRestaurantYazidrmaGorevleri.UrunYazdirIptalEdilen(silmeid, GelenMasaId, false, false, true);
                                        }, "İptal fişi");
                                    }
                                    catch (Exception ex)
                                    {
                                        FormMesaj.ShowBox("İptal fişi yazdırılırken hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
                                    }
                                }
                            }
                            // MutfakYazildi false ise sadece miktarı güncelle, mutfağa yazdırma yok

                            try
                            {
                                // Scales in proportion using the old Miktar: Net 200 for quantity
                                // 2, new quantity 3 gives 200 / 2 * 3 = 300. These four lines must
                                // run before Miktar is assigned. A zero Miktar throws
                                // DivideByZeroException, which leaves the field unchanged.
                                detay.Net = detay.Net / detay.Miktar * cmd;
                            }
                            catch
                            {
                            }

                            try
                            {
                                // VAT is scaled with the same factor, which keeps KdvTutar
                                // consistent with Net.
                                detay.KdvTutar = detay.KdvTutar / detay.Miktar * cmd;
                            }
                            catch
                            {
                            }


                            try
                            {
                                // Genel is scaled the same way instead of being rebuilt from Net
                                // and KdvTutar.
                                detay.Genel = detay.Genel / detay.Miktar * cmd;
                            }
                            catch
                            {
                            }


                            try
                            {
                                // Discount amount is scaled the same way; IndirimOran is left as
                                // is.
                                detay.IndirimTutar = detay.IndirimTutar / detay.Miktar * cmd;
                            }
                            catch { }


                            // Assigned only after all four amounts have been scaled from the old
                            // quantity.
                            detay.Miktar = cmd;
                            // Runs on this same context just before SaveChanges, so it applies to
                            // this save of the changed line.
                            MobilRevizeKuyruguTriggeriniAtla(db);
                            db.SaveChanges();
                            NotifyOrderHookForAdisyonChanges(new int[]
                            {
                                detay.AdisyonId ?? 0
                            });

                        }
                        // Reached also when the prompt returned zero or less, so the grid is
                        // refreshed even when nothing was changed.
                        siparislistele();
                        MevcutAdisyonlariListele();


                        return;
                    }
                    catch
                    {

                    }
                }
            }

        }

        /// <summary>
        /// Adds a fixed step of 1 through MiktarArtir.
        /// </summary>
        private void simpleButtonMiktarArtir_Click(object sender, EventArgs e)
        {
            MiktarArtir(1);

        }

        private void simpleButtonMiktarAzalt_Click(object sender, EventArgs e)
        {
            // Takes away a fixed step of 1 through MiktarAzalt.
            MiktarAzalt(1);
        }

        private void tileNavPane1_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {

        }

        /// <summary>
        /// Deletes the focused line after permission checks and logging. For kitchen-printed lines,
        /// the cancel slip is printed before the row is removed. Nothing happens without a focused
        /// row.
        /// </summary>
        private void simpleButtonSilme_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                using (var db = new Erp_EntitiyEntities())
                {


                    int recId = 0;
                    try
                    {
                        recId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());

                        var resmal = db.RestaurantAdisyonDetay.Where(d => d.Id == recId).FirstOrDefault();

                        // A kitchen-printed line needs both IkramIade and AdisyonSil rights (or
                        // admin); a null user passes both checks.
                        if (resmal.MutfakYazildi == true)
                        {
                            if (FormMenu.AktifKullanici != null &&
                                FormMenu.AktifKullanici.AdminYetki != true &&
                                FormMenu.AktifKullanici.FastSellRestaurantIkramIade != true)
                            {
                                FormMesaj.ShowBox("Yetkiniz yok! Mutfağa yazılan ürünleri silmek için iptal/iade yetkisi gereklidir.", FormMesaj.MesajTuru.Hata);
                                return;
                            }

                            if (FormMenu.AktifKullanici != null &&
                                FormMenu.AktifKullanici.AdminYetki != true &&
                                FormMenu.AktifKullanici.FastSellRestaurantAdisyonSil != true)
                            {
                                FormMesaj.ShowBox("Yetkiniz yok! Mutfağa yazılan ürünleri silmek için adisyon silme yetkisi gereklidir.", FormMesaj.MesajTuru.Hata);
                                return;
                            }

                            // Returning "2" (Vazgeç) leaves the line untouched and writes no log
                            // entry.
                            if (FormMesaj.ShowBox("Dikkat Bu Ürün Mutfak Yazılmış  Yinede Silinsin mi !", "Mutfak Yazdırılmış!", 999999, Color.Red, "Evet", "Vazgeç", FormMesaj.MesajTuru.Soru) == "2")
                            {
                                return;
                            }

                            // The log text tells a deletion after printing apart from an unprinted
                            // one in the else branch.
                            HizliLogEkle("Restaurant Yazdırılmış Ürünün Sildi.Öncemli!!! ", resmal.Id, resmal.MalzemeId.Value);
                        }
                        else
                        {

                            HizliLogEkle("Restaurant Yazdırılmadan Hatalı Ürünü Sildi. ", resmal.Id, resmal.MalzemeId.Value);
                        }




                        // Every deletion, printed or not, gets a deletion log for the full
                        // quantity. The returned id is used by the cancel slip.
                        int silmeid = ObdaRia.Erp.KalemSilmeLogEkle(resmal.Miktar.Value, resmal.Fiyat.Value, resmal.MutfakYazildi ?? false, resmal.AdisyonId.Value, resmal.AdisyonYazildi ?? false, resmal.MalzemeId.Value, resmal.Secenek, resmal.OzellikAciklama);

                        // İptal baskıları
                        if (resmal.MutfakYazildi == true)
                        {
                            try
                            {
                                // Printed on this thread, not in the background. If it throws, the
                                // handler returns before Remove: the line stays while the log
                                // entries written above remain.
                                FormRestaurantYazidrmaGorevleri.UrunYazdirIptalEdilen(silmeid, GelenMasaId, false, false, true);
                            }
                            catch (Exception ex)
                            {
                                FormMesaj.ShowBox("İptal fişi yazdırılırken hata oluştu: " + ex.Message, FormMesaj.MesajTuru.Hata);
                                return;
                            }
                        }

                        // Adisyon ürün silme
                        int adisyonId = resmal.AdisyonId ?? 0;
                        // adisyonId was read beforehand so the notification still has the check id
                        // after the entity is removed.
                        db.RestaurantAdisyonDetay.Remove(resmal);
                        db.SaveChanges();
                        NotifyOrderHookForAdisyonChanges(new int[]
                        {
                            adisyonId
                        });

                        siparislistele();
                        MevcutAdisyonlariListele();

                        return;
                    }
                    catch
                    {

                    }
                }
            }


        }

        /// <summary>
        /// Opens a new, empty check on the current table and makes it the active one. If the table
        /// already shows check cards, the user must first confirm that a separate check is meant.
        /// </summary>
        private void simpleButtonAdisyonAc_Click(object sender, EventArgs e)
        {
            using (var db = new Erp_EntitiyEntities())
            {
                if (flowLayoutPanelAdisyonlar.Controls.Count > 0)
                {
                    var dr = FormMesaj.ShowBox("Bu masa için yeni ayrı adisyon açılacak.\n\nBu işlem bölme veya ayrı ödeme almak içindir.\n\nDevam etmek istiyor musunuz?", "Ayrı Adisyon Aç", 9999, Color.OrangeRed, "Ayrı Aç", "Vazgeç", FormMesaj.MesajTuru.Soru);
                    if (dr == "2")
                    {
                        return;
                    }
                }

                // Replaces the active check immediately; if the user cancelled above, this line is
                // never reached.
                AktifAdisyon = new RestaurantAdisyonlar();
                AktifAdisyon.KisiSayisi = 1;
                AktifAdisyon.Kapatildi = false;
                AktifAdisyon.AcilisZaman = DateTime.Now;
                // With waiter and guest selection on and a waiter chosen, the opener id comes from
                // the logged-in user, or else from the waiter when GarsonId is positive. The name
                // is the waiter's whenever it is not empty, and the guest count is used only when
                // positive; otherwise KisiSayisi stays 1.
                if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && AktifGarson != null)
                {
                    if (FormMenu.AktifKullanici != null)
                        AktifAdisyon.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
                    else if (AktifGarson.GarsonId > 0)
                        AktifAdisyon.AdisyonAcanKullaniciId = AktifGarson.GarsonId;

                    if (!string.IsNullOrEmpty(AktifGarson.GarsonAdi))
                        AktifAdisyon.AdisyonAcanKullaniciAdi = AktifGarson.GarsonAdi;

                    if (AktifGarson.KisiSayisi > 0)
                        AktifAdisyon.KisiSayisi = AktifGarson.KisiSayisi;
                }
                else if (FormMenu.AktifKullanici != null)
                {
                    AktifAdisyon.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
                    AktifAdisyon.AdisyonAcanKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;
                }
                AktifAdisyon.MasaId = GelenMasaId;
                db.RestaurantAdisyonlar.Add(AktifAdisyon);
                // Saved before the lists refresh so the new check appears among the table's
                // checks.
                db.SaveChanges();
                if (AktifAdisyon != null)
                {
                    siparislistele();
                }
                MevcutAdisyonlariListele();
            }
        }

        /// <summary>
        /// Cancels the active check only when every line on it is a treat or a return. Such a check
        /// is marked closed, and one with no lines at all is deleted. Any other line blocks this
        /// and shows an error.
        /// </summary>
        private void simpleButtonAciklar_Click(object sender, EventArgs e)
        {
            if (!HasRestaurantClosePermission())
            {
                FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                return;
            }

            using (var db = new Erp_EntitiyEntities())
            {
                if (AktifAdisyon != null)
                {

                    // Counts lines that are neither treat nor return; zero means there is nothing
                    // billable left.
                    if (db.RestaurantAdisyonDetay.Where(d => d.AdisyonId == AktifAdisyon.Id && d.IkramEdildi != true && d.IadeEdildi != true).Count() == 0)
                    {

                        if (AktifAdisyon != null)
                        {
                            var ares = db.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();

                            // Treat or return lines must stay traceable, so the check is kept and
                            // marked closed; only a check with no lines is removed.
                            if (db.RestaurantAdisyonDetay.Where(d => d.AdisyonId == AktifAdisyon.Id && (d.IkramEdildi == true || d.IadeEdildi == true)).ToList().Count > 0)
                            {
                                ares.Kapatildi = true;
                                ares.KapanisZaman = DateTime.Now;
                                // With no logged-in user, the closer is stored as an empty name
                                // and id 0.
                                ares.AdisyonKapatanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                                ares.AdisyonKapatanKullaniciIId = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID : 0;
                            }
                            else
                            {
                                db.RestaurantAdisyonlar.Remove(ares);

                            }







                            db.SaveChanges();

                            MevcutAdisyonlariListele();

                            try
                            {
                                // After saving, the table's latest open check becomes active; if
                                // the lookup throws, AktifAdisyon keeps the check just closed.
                                AktifAdisyon = SonAcikAdisyonGetir(db, GelenMasaId);
                            }
                            catch
                            {
                            }

                            siparislistele();
                        }
                    }
                    else
                    {
                        // Shown when billable lines remain, so the check is neither cancelled nor
                        // closed.
                        FormMesaj.ShowBox("Masada Ürünler Var İptal Edilemez! Adisyon Kapatılamaz! ", FormMesaj.MesajTuru.Hata);
                    }

                }
            }
        }

        /// <summary>
        /// Starts payment of the active check through the payment selection dialog and Kaydet.
        /// </summary>
        private void simpleButtonHesabiKapat_Click(object sender, EventArgs e)
        {
            // When InPOS payment is enforced and package payment is off, closing is allowed only
            // through the TSM button.
            if (IsInposPaymentEnforced() && !IsPackagePaymentEnabled())
            {
                FormMesaj.ShowBox("Bu sistemde kapanış sadece 'Ökc İle Kapat (Tsm)' üzerinden yapılır.", FormMesaj.MesajTuru.Bilinmeyen);
                return;
            }

            if (!HasRestaurantClosePermission())
            {
                FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                return;
            }

            // A result of 0 or less means no payment was chosen. 6 sends the user to the TSM
            // button, and 5 first removes the package cards.
            int clm = FormRestaurantOdemeSecimi.ShowBox();
            if (clm == 6)
            {
                FormMesaj.ShowBox("ÖKC/TSM işlemleri için 'Ökc İle Kapat (Tsm)' butonunu kullanınız.", FormMesaj.MesajTuru.Bilinmeyen);
                return;
            }
            if (clm > 0)
            {
                if (clm == 5)
                {
                    // Paket kartlarını bul
                    var paketKartlar = flowLayoutPanelAdisyonlar.Controls.OfType<UserControl>()
                        .Where(p => p.Tag != null && p.Tag.ToString() == "PaketKarti")
                        .ToList();

                    // Paket kartlarını temizle
                    foreach (UserControl paketKart in paketKartlar)
                    {
                        // Cards tagged "PaketKarti" are taken off the panel and disposed so they
                        // are not included in this payment.
                        flowLayoutPanelAdisyonlar.Controls.Remove(paketKart);
                        paketKart.Dispose();
                    }
                }

                // Normal kaydetme işlemi - paket bilgilerini dahil etmeden
                Kaydet(clm, null);
            }
        }
    }
}

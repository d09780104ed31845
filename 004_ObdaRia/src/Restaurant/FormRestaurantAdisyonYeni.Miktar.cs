/*
 * Handles quantity changes and several button actions on the restaurant bill form. The decrease
 * and increase routines read the focused row's Id from the order grid and load that detail line in
 * a fresh context. They scale its money fields to the new quantity and save. Only after that do
 * they start a cancel or revision kitchen receipt in the background, if the line had already gone
 * to the kitchen. Each save is followed by a notification to the order hook for the bill and a
 * reload of the order and open-bill lists. The other handlers drive these routines with half
 * steps, guard the settings menu and the cash-register close with permission checks, and add a
 * product from the explorer view.
 */
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using ErpEntityLibrary;
using FirmaBilgileri.Kutuphanem;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.Linq;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// Closing through the cash register runs two gates in order, API settings first and then
        /// user rights. Only when both pass does it hand off to HandleInposPaymentFlow; each
        /// failure shows an error and returns with nothing changed.
        /// </summary>
        private void simpleButtonOkcİleKapat_Click(object sender, EventArgs e)
        {
            if (!HasInposApiCredentials())
            {
                FormMesaj.ShowBox("Inpos API ayarları eksik. Lütfen Ayarlar > InposWebhookApiBaseUrl/InposWebhookUsername/InposWebhookPassword alanlarını doldurun.", FormMesaj.MesajTuru.Hata);
                return;
            }

            // Admins pass; other users need the bill-close right. Without a logged-in user, no one
            // may close the bill.
            if (!HasRestaurantClosePermission())
            {
                FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                return;
            }
            HandleInposPaymentFlow();
        }



        /// <summary>
        /// Lowers the focused line's quantity by Miktar, or deletes the line when the result is
        /// zero or less. Any exception inside, including a failed save, is reported as "Miktar
        /// azaltılamadı" and skips the list reload.
        /// </summary>
        private void MiktarAzalt(decimal Miktar)
        {
            // A negative handle means no data row is focused, so nothing happens.
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    int id = 0;
                    try
                    {

                        // The grid's Id cell is converted through its string form, and the detail
                        // row is reloaded from the database so the edits are tracked by this
                        // context.
                        id = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());
                        RestaurantAdisyonDetay Detay = db.RestaurantAdisyonDetay.Where(d => d.Id == id).FirstOrDefault();


                        // Holds the deferred cancel receipt; it stays null for lines not yet
                        // printed to the kitchen, so both branches below skip printing for them.
                        Action iptalFisiYazdir = null;
                        #region Yazdırılmış Ürün Check
                        if (Detay.MutfakYazildi == true)
                        {
                            // Reducing a printed line needs admin rights or the bill-delete right;
                            // with no logged-in user both checks fail.
                            if (FormMenu.AktifKullanici == null || FormMenu.AktifKullanici.AdminYetki != true)
                            {
                                if (FormMenu.AktifKullanici == null || FormMenu.AktifKullanici.FastSellRestaurantAdisyonSil != true)
                                {
                                    FormMesaj.ShowBox("Yetkiniz yok! Mutfağa yazılan ürünlerin miktarını azaltmak için adisyonsil yetkisi gereklidir.", FormMesaj.MesajTuru.Hata);
                                    return;
                                }
                            }

                            var yesOrNo = FormMesaj.ShowBox("Dikkat Bu Ürün Mutfak Yazılmış! Miktar azaltılınca iptal fişi yazdırılacak. Devam edilsin mi?", "Mutfak Yazdırılmış!", 999999, Color.Red, "Evet", "Vazgeç", FormMesaj.MesajTuru.Soru);

                            // "2" is the answer for the second button, "Vazgeç", so choosing it
                            // leaves the line untouched.
                            if (yesOrNo == "2")
                            {
                                return;
                            }

                            // İptal kaydını ekle; fiş, miktar kaydedildikten sonra yazdırılır
                            HizliLogEkle("Restaurant Yazdırılmış Ürünün Miktarını Azalttı.", Detay.Id, (int)Detay.MalzemeId);

                            decimal NewKalanMiktar = Miktar;
                            decimal EskiMiktar = Detay.Miktar.Value;

                            string GenCinsi = Detay.OzellikAciklama + " (İADE)";
                            // The deletion log records the removed step (Miktar), not the
                            // remaining quantity, at the line's unit price, with "(İADE)" appended
                            // to the description; its returned id feeds the cancel receipt.
                            var silmeid = Erp.KalemSilmeLogEkle(NewKalanMiktar, (decimal)Detay.Fiyat.Value, true, (int)Detay.AdisyonId, Detay.AdisyonYazildi ?? false, (int)Detay.MalzemeId, Detay.Secenek, GenCinsi: GenCinsi);

                            // İptal fişi, miktar kaydedildikten sonra arka planda başlatılır
                            iptalFisiYazdir = () => YazdirmaIsiniArkaPlandaBaslat(
                                () => FormRestaurantYazidrmaGorevleri.UrunYazdirIptalEdilen(silmeid, GelenMasaId, false, false, true),
                                "İptal fişi");
                        }
                        #endregion

                        // Example: a line of 2 reduced by 0.5 leaves 1.5 and is updated; a line of
                        // 0.5 reduced by 0.5 leaves 0 and is removed.
                        decimal KalanMiktar = (decimal)Detay.Miktar.Value - Miktar;

                        if (KalanMiktar > 0)
                        {
                            // The old quantity is kept as the divisor for per-unit amounts before
                            // the quantity field is overwritten.
                            decimal TekrenLIstesi = (decimal)Detay.Miktar.Value;

                            #region Update Prices And Tax
                            try
                            {
                                // Each money field is rescaled as old amount / old quantity × new
                                // quantity: Net 100 over 2 units becomes 50 × 1.5 = 75. A null
                                // field or a zero stored quantity throws, and the empty catch then
                                // leaves that field as it was; the same holds for the three blocks
                                // below.
                                decimal? BirlikTutar1 = (decimal)Detay.Net / TekrenLIstesi;
                                decimal razi1 = KalanMiktar;
                                Detay.Net = BirlikTutar1 * razi1;
                            }
                            catch (Exception) { }


                            try
                            {
                                decimal? BirlikTutar2 = (decimal)Detay.KdvTutar / TekrenLIstesi;
                                decimal razi2 = KalanMiktar;
                                Detay.KdvTutar = BirlikTutar2 * razi2;
                            }
                            catch (Exception) { }





                            try
                            {
                                decimal? BirlikTutar5 = (decimal)Detay.Genel / TekrenLIstesi;
                                decimal razi5 = KalanMiktar;
                                Detay.Genel = BirlikTutar5 * razi5;
                            }
                            catch (Exception) { }
                            try
                            {
                                decimal? BirlikTutar6 = (decimal)Detay.IndirimTutar / TekrenLIstesi;
                                decimal razi6 = KalanMiktar;
                                Detay.IndirimTutar = BirlikTutar6 * razi6;
                            }
                            catch (Exception) { }

                            Detay.Miktar = KalanMiktar;
                            // Given the same context just before saving, so whatever it sets
                            // applies to this SaveChanges.
                            MobilRevizeKuyruguTriggeriniAtla(db);
                            db.SaveChanges();
                            // Printing starts only after a successful save; if SaveChanges throws,
                            // control goes to the catch and no cancel receipt is printed.
                            if (iptalFisiYazdir != null) iptalFisiYazdir();
                            NotifyOrderHookForAdisyonChanges(Detay.AdisyonId.GetValueOrDefault());
                            #endregion

                        }
                        else
                        {
                            HizliLogEkle("Restaurant Ürün Miktarı 0 Olduğu İçin Silindi.", Detay.Id, (int)Detay.MalzemeId);
                            // The bill id is read before the row is removed so the notification
                            // after the delete still has it; a null bill id becomes 0.
                            int adisyonIdForRemove = (int)(Detay.AdisyonId ?? 0);
                            db.RestaurantAdisyonDetay.Remove(Detay);
                            db.SaveChanges();
                            if (iptalFisiYazdir != null) iptalFisiYazdir();
                            NotifyOrderHookForAdisyonChanges(adisyonIdForRemove);

                        }





                        // Both lists are reloaded after either branch so the grid shows the new
                        // quantity or the missing row.
                        siparislistele();
                        MevcutAdisyonlariListele();



                    }
                    catch (Exception ex)
                    {
                        FormMesaj.ShowBox("Miktar azaltılamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the focused line's quantity by Miktar and scales its amounts the same way as
        /// MiktarAzalt. A printed line gets a revision receipt instead of a cancel one, and there
        /// is no delete branch.
        /// </summary>
        private void MiktarArtir(decimal Miktar)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {

                    int id = 0;
                    try
                    {
                        decimal artirilanMiktar = Miktar;
                        id = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());
                        RestaurantAdisyonDetay Detay = db.RestaurantAdisyonDetay.Where(d => d.Id == id).FirstOrDefault();

                        // Garson değiştirilmiş mi kontrol et
                        string AktifGarsonAdi = "";
                        // The acting waiter is the selected waiter when waiter selection is on and
                        // one is chosen. Otherwise it is the logged-in user's full name, and
                        // otherwise it is empty.
                        if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && AktifGarson != null && !string.IsNullOrEmpty(AktifGarson.GarsonAdi))
                        {
                            AktifGarsonAdi = AktifGarson.GarsonAdi;
                        }
                        else if (FormMenu.AktifKullanici != null)
                        {
                            AktifGarsonAdi = FormMenu.AktifKullanici.AdiSoyadi;
                        }

                        // Eğer ürünün kendi garsonu varsa ve şu anki işlemi yapan garson farklıysa, yeniden ekle
                        if (Detay != null && Detay.EkleyenKullaniciAdi != AktifGarsonAdi && !string.IsNullOrEmpty(Detay.EkleyenKullaniciAdi))
                        {
                            // Farklı bir garson miktarı artırıyor, yeni satır oluştur
                            if (Detay.MalzemeId != null)
                            {
                                UrunEkle((int)Detay.MalzemeId, 0, true, true, (Miktar * 1000));
                                return;
                            }
                        }

                        Action revizeFisiYazdir = null;
                        // For printed lines the user must confirm; "2" (Vazgeç) cancels before
                        // anything is logged or changed.
                        if (Detay.MutfakYazildi == true)
                        {
                            #region Yazdırılmış Ürün Check

                            var yesOrNo = FormMesaj.ShowBox("Dikkat Bu Ürün Mutfak Yazılmış! Miktar artırılınca revize fişi yazdırılacak. Devam edilsin mi?", "Mutfak Yazdırılmış!", 999999, Color.Red, "Evet", "Vazgeç", FormMesaj.MesajTuru.Soru);

                            if (yesOrNo == "2")
                            {
                                return;
                            }

                            HizliLogEkle("Restaurant Yazdırılmış Ürünün Miktarını Artırdı.", Detay.Id, (int)Detay.MalzemeId);

                            // Revize fişi için notu ürüncinsi üzerinde güncelle
                            string notSonu = Detay.OzellikAciklama ?? "";
                            // The note is appended to the existing description with a separator,
                            // or set alone when there is none, and it is saved together with the
                            // new quantity.
                            if (!string.IsNullOrEmpty(notSonu))
                            {
                                notSonu += " - ÜRÜN MİKTARI ARTTIRILDI";
                            }
                            else
                            {
                                notSonu = "ÜRÜN MİKTARI ARTTIRILDI";
                            }
                            Detay.OzellikAciklama = notSonu;

                            // Revize fişi, kayıttan sonra arka planda başlatılır
                            revizeFisiYazdir = () => YazdirmaIsiniArkaPlandaBaslat(
                                () => FormRestaurantYazidrmaGorevleri.UrunYazdirRevize(Detay.Id, GelenMasaId, artirilanMiktar, false, false, true),
                                "Revize fişi");
                            #endregion
                        }

                        // Example: 2 + 0.5 = 2.5, so Net 100 becomes 50 × 2.5 = 125.
                        decimal NewKalanMiktar = (decimal)Detay.Miktar.Value + Miktar;

                        // This test fails only when the stored quantity is at or below minus the
                        // step; then nothing is saved and the lists are just reloaded.
                        if (NewKalanMiktar > 0)
                        {
                            decimal TekrenLIstesi = (decimal)Detay.Miktar.Value;

                            #region Update Prices And Tax
                            try
                            {
                                // Same scaling as in MiktarAzalt: a null field, or a zero stored
                                // quantity as divisor, throws into the empty catch and keeps the
                                // old value.
                                decimal? BirlikTutar1 = (decimal)Detay.Net / TekrenLIstesi;
                                decimal razi1 = NewKalanMiktar;
                                Detay.Net = BirlikTutar1 * razi1;
                            }
                            catch (Exception) { }


                            try
                            {
                                decimal? BirlikTutar2 = (decimal)Detay.KdvTutar / TekrenLIstesi;
                                decimal razi2 = NewKalanMiktar;
                                Detay.KdvTutar = BirlikTutar2 * razi2;
                            }
                            catch (Exception) { }





                            try
                            {
                                decimal? BirlikTutar5 = (decimal)Detay.Genel / TekrenLIstesi;
                                decimal razi5 = NewKalanMiktar;
                                Detay.Genel = BirlikTutar5 * razi5;
                            }
                            catch (Exception) { }
                            try
                            {
                                decimal? BirlikTutar6 = (decimal)Detay.IndirimTutar / TekrenLIstesi;
                                decimal razi6 = NewKalanMiktar;
                                Detay.IndirimTutar = BirlikTutar6 * razi6;
                            }
                            catch (Exception) { }

                            Detay.Miktar = NewKalanMiktar;
                            MobilRevizeKuyruguTriggeriniAtla(db);
                            db.SaveChanges();
                            // Revision printing follows the save, so a failed save prints nothing.
                            if (revizeFisiYazdir != null) revizeFisiYazdir();
                            NotifyOrderHookForAdisyonChanges(Detay.AdisyonId.GetValueOrDefault());
                            #endregion

                        }


                        siparislistele();
                        MevcutAdisyonlariListele();



                    }
                    catch (Exception ex)
                    {
                        FormMesaj.ShowBox("Miktar artırılamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
                    }
                }
            }
        }



        /// <summary>
        /// Half-portion buttons reuse the shared routines with a step of 0.5.
        /// </summary>
        private void simpleButtonMiktarArtirYarim_Click(object sender, EventArgs e)
        {
            MiktarArtir(0.5m);
        }

        private void simpleButtonMiktarAzaltYarim_Click(object sender, EventArgs e)
        {
            MiktarAzalt(0.5m);
        }



        /// <summary>
        /// Opening the settings menu needs admin rights or the bill-close right; the menu is shown
        /// as a modal dialog.
        /// </summary>
        private void simpleButtonAyar_Click_1(object sender, EventArgs e)
        {
            if (FormMenu.AktifKullanici.AdminYetki != true)
            {
                if (FormMenu.AktifKullanici.FastSellRestaurantAdisyonKapat != true)
                {
                    FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);

                    return;
                }
            }
            FormAyarMenu fr = new FormAyarMenu();
            fr.ShowDialog();
        }
        /// <summary>
        /// Clicking an explorer tile adds its product to the bill with quantity 1 through UrunEkle,
        /// and tiles whose MalzemeId is not positive are ignored. The cast requires the cell to
        /// hold an int.
        /// </summary>
        private void winExplorerView2_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            WinExplorerView view = sender as WinExplorerView;
            if (view == null) return;

            // Get description
            string description = e.ItemInfo.Description;

            // Get Id
            var Id = (int)view.GetRowCellValue(e.ItemInfo.Row.RowHandle, "MalzemeId");
            if (Id > 0)
            {
                UrunEkle(Id, 1, true, false, 0);


            }
        }







        /// <summary>
        /// Builds a number from "EFT", the current four-digit year and a fixed nine-digit suffix,
        /// so every call in the same year returns the same string.
        /// </summary>
        string EfaturaNoOlustur()
        {


            string efaturaNo = "EFT" + DateTime.Now.Year.ToString() + "000000001";
            return efaturaNo;
        }


    }
}

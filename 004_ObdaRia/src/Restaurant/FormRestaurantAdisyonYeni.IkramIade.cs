/*
 * Applies complimentary, unpaid, returned or wasted status to the selected bill detail rows when
 * the popup's save button is pressed. The click handler gathers the chosen row IDs and picks one
 * quantity per row. It then calls ApplyIkramIadeToDetay for each row, which either splits the row
 * or updates an already-closed one and saves it. For wasted items, it also writes a stock document
 * through ZayiMalzemeFisiOlustur, after first deleting earlier ones with ZayiMalzemeFisiniSil.
 * Afterwards the affected bills are reported to NotifyOrderHookForAdisyonChanges and both lists
 * are reloaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        private void simpleButtonIkramKaydet_Click(object sender, EventArgs e)
        {
            // Kept outside the try so the catch block can still notify hooks for rows that were
            // already saved before an exception.
            List<int> etkilenenAdisyonIdleri = new List<int>();
            try
            {
                using (ErpEntityLibrary.Erp_EntitiyEntities erp = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    // Uses the multi-selection when present, keeping only distinct positive IDs;
                    // otherwise it falls back to the single active row ID below.
                    List<int> detayIdleri = aktifIkramIadeIdleri != null && aktifIkramIadeIdleri.Count > 0
                        ? aktifIkramIadeIdleri.Where(x => x > 0).Distinct().ToList()
                        : new List<int>();

                    if (detayIdleri.Count == 0 && aktifIkramIadeId > 0)
                        detayIdleri.Add(aktifIkramIadeId);

                    if (detayIdleri.Count == 0)
                    {
                        FormMesaj.ShowBox("Lütfen bir satır seçiniz!", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // In bulk mode each row is processed at its full quantity and the spin edit
                    // value is ignored, so the quantity check below only applies to a single row.
                    bool topluIslem = detayIdleri.Count > 1;
                    decimal islemMiktari = spinEditIkramMiktar.Value;
                    string aciklama = memoEditIkramNotu.Text;

                    int basariSayisi = 0;

                    if (!topluIslem && islemMiktari <= 0)
                    {
                        FormMesaj.ShowBox("Lütfen geçerli bir miktar giriniz.", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    foreach (int detayId in detayIdleri)
                    {
                        ErpEntityLibrary.RestaurantAdisyonDetay kaynakDetay = erp.RestaurantAdisyonDetay
                            .Where(x => x.Id == detayId)
                            .FirstOrDefault();

                        if (kaynakDetay == null)
                            continue;

                        // For example, selecting three rows uses each row's own full quantity,
                        // while one selected row uses the typed amount.
                        decimal miktar = topluIslem
                            ? GetDetayTamMiktari(kaynakDetay)
                            : islemMiktari;

                        if (miktar <= 0)
                            continue;

                        // Stops the whole operation when the typed amount is larger than the row,
                        // e.g. 4 on a row of 3; in bulk mode the two values are equal, so this
                        // cannot trigger there.
                        decimal mevcutTamMiktar = GetDetayTamMiktari(kaynakDetay);
                        if (mevcutTamMiktar > 0 && miktar > mevcutTamMiktar)
                        {
                            FormMesaj.ShowBox("Girilen miktar satır miktarından büyük olamaz. Mevcut miktar: " + mevcutTamMiktar.ToString("N2"), FormMesaj.MesajTuru.Hata);
                            return;
                        }

                        // ApplyIkramIadeToDetay saves each row on its own, so earlier rows stay
                        // committed even if a later row fails.
                        if (ApplyIkramIadeToDetay(erp, kaynakDetay, miktar, aciklama))
                        {
                            basariSayisi++;

                            // Collects each affected bill only once, so the hook is called with
                            // distinct IDs after the loop.
                            if (kaynakDetay.AdisyonId.HasValue
                                && kaynakDetay.AdisyonId.Value > 0
                                && !etkilenenAdisyonIdleri.Contains(kaynakDetay.AdisyonId.Value))
                                etkilenenAdisyonIdleri.Add(kaynakDetay.AdisyonId.Value);
                        }
                    }

                    if (etkilenenAdisyonIdleri.Count > 0)
                        NotifyOrderHookForAdisyonChanges(etkilenenAdisyonIdleri.ToArray());

                    siparislistele();
                    MevcutAdisyonlariListele();

                    // Bulk mode always reports the success count, even when it is zero. A single
                    // successful row shows no message and falls through to hide the popup.
                    if (topluIslem)
                        FormMesaj.ShowBox(basariSayisi.ToString() + " satıra toplu işlem uygulandı.", FormMesaj.MesajTuru.Ok);
                    else if (basariSayisi == 0)
                    {
                        FormMesaj.ShowBox("İşlem uygulanamadı. Miktarı ve seçili satırı kontrol edin.", FormMesaj.MesajTuru.Hata);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an error the lists are still refreshed to show rows saved before the
                // failure, and the popup stays open because the method returns before Hide.
                FormMesaj.ShowBox(ex.Message, FormMesaj.MesajTuru.Hata);
                if (etkilenenAdisyonIdleri.Count > 0)
                    NotifyOrderHookForAdisyonChanges(etkilenenAdisyonIdleri.ToArray());
                siparislistele();
                MevcutAdisyonlariListele();
                return;
            }

            popupContainerControlIkram.Hide();
        }

        /// <summary>
        /// Returns the row's full quantity: Miktar when it is positive, otherwise IadeMiktari when
        /// it is positive, otherwise 0. Returned rows have Miktar set to 0 and keep their amount in
        /// IadeMiktari, so the second check gives their quantity.
        /// </summary>
        private decimal GetDetayTamMiktari(ErpEntityLibrary.RestaurantAdisyonDetay detay)
        {
            if (detay == null) return 0;
            if (detay.Miktar.HasValue && detay.Miktar.Value > 0) return detay.Miktar.Value;
            if (detay.IadeMiktari.HasValue && detay.IadeMiktari.Value > 0) return detay.IadeMiktari.Value;
            return 0;
        }

        /// <summary>
        /// Moves yeniMiktar from kaynakDetay into a row marked as complimentary or returned,
        /// depending on the radio buttons, and saves the change. An open row is split: the source
        /// keeps the remainder with recomputed totals, and a copy receives the processed amount. A
        /// row that is already closed is updated in place. Returns true when a mode was applied,
        /// and false when the inputs are null, the amount exceeds an open row, or no mode button is
        /// checked.
        /// </summary>
        private bool ApplyIkramIadeToDetay(ErpEntityLibrary.Erp_EntitiyEntities erp, ErpEntityLibrary.RestaurantAdisyonDetay kaynakDetay, decimal yeniMiktar, string aciklama)
        {
            // Written as IndirimOran on the processed row in both branches, alongside totals
            // zeroed and the full gross amount stored as IndirimTutar.
            int IskontoYuzde = 100;
            if (erp == null || kaynakDetay == null)
                return false;

            // A row already marked as complimentary or returned is not split again; it becomes the
            // processed row itself.
            bool zatenKapali = kaynakDetay.IkramEdildi == true || kaynakDetay.IadeEdildi == true;

            ErpEntityLibrary.RestaurantAdisyonDetay islemDetay;
            if (zatenKapali)
            {
                // A zero or negative amount on a closed row deletes that row outright.
                if (yeniMiktar <= 0)
                {
                    erp.RestaurantAdisyonDetay.Remove(kaynakDetay);
                    erp.SaveChanges();
                    return true;
                }

                islemDetay = kaynakDetay;
            }
            else
            {
                decimal kaynakMevcutMiktar = kaynakDetay.Miktar.HasValue ? kaynakDetay.Miktar.Value : 0;
                if (yeniMiktar > kaynakMevcutMiktar)
                    return false;

                // The remainder is computed from the source's current quantity; when nothing is
                // left, the source row is removed instead of being kept with zero quantity.
                decimal kaynakKalanMiktar = kaynakMevcutMiktar - yeniMiktar;
                if (kaynakKalanMiktar <= 0)
                {
                    erp.RestaurantAdisyonDetay.Remove(kaynakDetay);
                }
                else
                {
                    kaynakDetay.Miktar = kaynakKalanMiktar;

                    if (kaynakDetay.Fiyat.HasValue)
                    {
                        // Recomputes totals for the remainder. For example, Fiyat 50, KdvOran 10
                        // and 3 units left give Net 150, KdvTutar 15 and Genel 165. Without a
                        // price, the old totals are left unchanged.
                        decimal kaynakNetYeni = kaynakDetay.Fiyat.Value * kaynakKalanMiktar;
                        decimal kaynakKdvOranYeni = kaynakDetay.KdvOran.HasValue ? kaynakDetay.KdvOran.Value : 0;
                        decimal kaynakKdvTutarYeni = kaynakNetYeni * kaynakKdvOranYeni / 100;
                        decimal kaynakGenelYeni = kaynakNetYeni + kaynakKdvTutarYeni;

                        kaynakDetay.Net = kaynakNetYeni;
                        kaynakDetay.KdvTutar = kaynakKdvTutarYeni;
                        kaynakDetay.Genel = kaynakGenelYeni;
                    }
                }

                // The new row copies the source's product, price, print flags, notes and totals,
                // then clears both status flags so that the chosen branch sets them.
                islemDetay = new ErpEntityLibrary.RestaurantAdisyonDetay();
                islemDetay.AdisyonId = kaynakDetay.AdisyonId;
                islemDetay.MalzemeId = kaynakDetay.MalzemeId;
                islemDetay.Secenek = kaynakDetay.Secenek;
                islemDetay.Fiyat = kaynakDetay.Fiyat;
                islemDetay.KdvOran = kaynakDetay.KdvOran;
                islemDetay.EklemeZamani = DateTime.Now;
                islemDetay.MutfakYazildi = kaynakDetay.MutfakYazildi;
                islemDetay.AdisyonYazildi = kaynakDetay.AdisyonYazildi;
                islemDetay.AdisyonYazdiran = kaynakDetay.AdisyonYazdiran;
                islemDetay.MutfakYazdiran = kaynakDetay.MutfakYazdiran;
                islemDetay.OzellikAciklama = kaynakDetay.OzellikAciklama;

                islemDetay.EkleyenKullaniciAdi = kaynakDetay.EkleyenKullaniciAdi;
                islemDetay.IkramIadeEdenKullaniciAdi = kaynakDetay.IkramIadeEdenKullaniciAdi;
                islemDetay.IkramIadeEdenKullaniciId = kaynakDetay.IkramIadeEdenKullaniciId;

                islemDetay.IkramNotu = kaynakDetay.IkramNotu;
                islemDetay.IadeNotu = kaynakDetay.IadeNotu;
                islemDetay.IadeMiktari = kaynakDetay.IadeMiktari;
                islemDetay.Genel = kaynakDetay.Genel;
                islemDetay.Net = kaynakDetay.Net;
                islemDetay.KdvTutar = kaynakDetay.KdvTutar;

                islemDetay.IndirimOran = kaynakDetay.IndirimOran;
                islemDetay.IndirimTutar = kaynakDetay.IndirimTutar;
                islemDetay.IkramEdildi = false;
                islemDetay.IadeEdildi = false;

                // The row is credited to the active waiter when waiter selection is enabled,
                // otherwise to the logged-in user's full name.
                if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && AktifGarson != null)
                {
                    islemDetay.EkleyenKullaniciAdi = AktifGarson.GarsonAdi;
                }
                else if (FormMenu.AktifKullanici != null)
                {
                    islemDetay.EkleyenKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;
                }
            }

            // Complimentary and unpaid share one path and differ only in the note and label text.
            if (radioButtonIkram.Checked || radioButtonOdenmez.Checked)
            {
                islemDetay.Miktar = yeniMiktar;

                decimal brut = 0;
                decimal kdvTutar = 0;

                if (kaynakDetay.Fiyat.HasValue)
                {
                    decimal fiyat = kaynakDetay.Fiyat.Value;
                    decimal kdvOran = kaynakDetay.KdvOran.HasValue ? kaynakDetay.KdvOran.Value : 0;

                    // The gross including VAT becomes the discount amount. For example, Fiyat 50,
                    // KdvOran 10 and 2 units give 100 + 10 = 110 in IndirimTutar, while Genel, Net
                    // and KdvTutar are all 0.
                    brut = fiyat * yeniMiktar;
                    kdvTutar = brut * kdvOran / 100;
                    brut = brut + kdvTutar;
                }

                islemDetay.IndirimOran = IskontoYuzde;
                islemDetay.IndirimTutar = brut;
                islemDetay.Genel = 0;
                islemDetay.Net = 0;
                islemDetay.KdvTutar = 0;
                islemDetay.IkramEdildi = true;

                string finalAciklama = aciklama;
                // An unpaid line with no typed note gets "Ödenmez" as its note, so the description
                // below always uses the note form for it.
                if (radioButtonOdenmez.Checked && string.IsNullOrEmpty(finalAciklama))
                    finalAciklama = "Ödenmez";

                islemDetay.IkramNotu = finalAciklama;

                string eskiAciklama = "";
                if (!string.IsNullOrEmpty(kaynakDetay.OzellikAciklama))
                    eskiAciklama = kaynakDetay.OzellikAciklama;

                string tur = radioButtonOdenmez.Checked ? "Ödenmez" : "İkram";

                // With a note the description reads like "old - İkram (note)"; without one it uses
                // the N2 quantity, as in "old - 2.00 Adet İkram". The old part is dropped when the
                // source had no description.
                if (!string.IsNullOrEmpty(finalAciklama))
                {
                    islemDetay.OzellikAciklama =
                        !string.IsNullOrEmpty(eskiAciklama)
                        ? eskiAciklama + " - " + tur + " (" + finalAciklama + ")"
                        : tur + " (" + finalAciklama + ")";
                }
                else
                {
                    islemDetay.OzellikAciklama =
                        !string.IsNullOrEmpty(eskiAciklama)
                        ? eskiAciklama + " - " + yeniMiktar.ToString("N2") + " Adet " + tur
                        : yeniMiktar.ToString("N2") + " Adet " + tur;
                }

                // The person performing the action is recorded here as a waiter name and ID, or as
                // a user login name and ID, which is separate from the adding user set earlier.
                if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && AktifGarson != null)
                {
                    islemDetay.IkramIadeEdenKullaniciAdi = AktifGarson.GarsonAdi;
                    islemDetay.IkramIadeEdenKullaniciId = AktifGarson.GarsonId;
                }
                else if (FormMenu.AktifKullanici != null)
                {
                    islemDetay.IkramIadeEdenKullaniciAdi = FormMenu.AktifKullanici.KullaniciAdi;
                    islemDetay.IkramIadeEdenKullaniciId = FormMenu.AktifKullanici.ID;
                }

                // Only a newly split row needs adding; a closed row is already tracked by the
                // context, so SaveChanges updates it.
                if (!zatenKapali)
                    erp.RestaurantAdisyonDetay.Add(islemDetay);

                erp.SaveChanges();

                // The log call runs after SaveChanges so that it receives the processed row's Id.
                HizliLogEkle("Restaurant Ürünü İkram Etti Fiyatı: " + (kaynakDetay.Fiyat.HasValue ? kaynakDetay.Fiyat.Value.ToString("N2") : "0") + " ," + yeniMiktar.ToString("N2") + " Adet İkram \nİkram Notu :" + finalAciklama, islemDetay.Id, (kaynakDetay.MalzemeId.HasValue ? kaynakDetay.MalzemeId.Value : 0));

                return true;
            }

            if (radioButtonIade.Checked || radioButtonZayi.Checked)
            {
                bool isZayi = radioButtonZayi.Checked;

                // Miktar is set here but reset to 0 further down; the returned amount survives
                // only in IadeMiktari.
                islemDetay.Miktar = yeniMiktar;
                islemDetay.IadeMiktari = yeniMiktar;

                // The totals are computed only to derive IndirimTutar and are zeroed right after.
                // Without a price, IndirimTutar takes whatever Genel the row already held.
                if (kaynakDetay.Fiyat.HasValue)
                {
                    decimal fiyat = kaynakDetay.Fiyat.Value;
                    decimal kdvOran = kaynakDetay.KdvOran.HasValue ? kaynakDetay.KdvOran.Value : 0;
                    decimal net = fiyat * yeniMiktar;
                    decimal kdvTutar = net * kdvOran / 100;
                    decimal genel = net + kdvTutar;

                    islemDetay.Net = net;
                    islemDetay.KdvTutar = kdvTutar;
                    islemDetay.Genel = genel;
                }

                islemDetay.IndirimOran = IskontoYuzde;
                islemDetay.IndirimTutar = islemDetay.Genel.HasValue ? islemDetay.Genel.Value : 0;

                islemDetay.Genel = 0;
                islemDetay.Net = 0;
                islemDetay.KdvTutar = 0;

                islemDetay.IadeEdildi = true;
                // The note always starts with the N2 quantity and a return or waste label,
                // followed by the typed text.
                islemDetay.IadeNotu = yeniMiktar.ToString("N2") + (isZayi ? " Adet ZAYİ " : " Adet İade ") + aciklama;
                islemDetay.Miktar = 0;

                // The returned row's kitchen state is cleared. For an already-closed row,
                // islemDetay is kaynakDetay, so this also makes the kitchen cancellation check
                // below false for that row.
                islemDetay.MutfakYazildi = false;
                islemDetay.MutfakYazdiran = "";

                // The typed text is appended to the source description with " - ", or replaces it
                // when the source description is empty; an empty text leaves it unchanged.
                string eskiAciklama = kaynakDetay.OzellikAciklama ?? "";
                islemDetay.OzellikAciklama = !string.IsNullOrEmpty(aciklama)
                    ? (string.IsNullOrEmpty(eskiAciklama) ? aciklama : eskiAciklama + " - " + aciklama)
                    : eskiAciklama;

                if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && AktifGarson != null)
                {
                    islemDetay.IkramIadeEdenKullaniciAdi = AktifGarson.GarsonAdi;
                    islemDetay.IkramIadeEdenKullaniciId = AktifGarson.GarsonId;
                }
                else if (FormMenu.AktifKullanici != null)
                {
                    islemDetay.IkramIadeEdenKullaniciAdi = FormMenu.AktifKullanici.KullaniciAdi;
                    islemDetay.IkramIadeEdenKullaniciId = FormMenu.AktifKullanici.ID;
                }

                if (!zatenKapali)
                    erp.RestaurantAdisyonDetay.Add(islemDetay);

                erp.SaveChanges();

                // Re-processing an already-closed row first removes its earlier waste stock
                // documents and saves, so only one stock exit exists per row.
                if (isZayi)
                {
                    if (zatenKapali)
                    {
                        ZayiMalzemeFisiniSil(erp, islemDetay.Id);
                        erp.SaveChanges();
                    }
                    ZayiMalzemeFisiOlustur(erp, islemDetay, kaynakDetay, yeniMiktar, aciklama);
                }

                // A cancellation is printed only for items already sent to the kitchen on a table
                // bill. Any failure here is swallowed, so the saved return stays in place.
                if (kaynakDetay.MutfakYazildi == true && GelenMasaId > 0)
                {
                    try
                    {
                        string ad2 = yeniMiktar.ToString("N2") + (isZayi ? " Adet ZAYİ EDİLDİ" : " Adet İADE EDİLDİ");
                        if (!string.IsNullOrEmpty(aciklama))
                            ad2 = ad2 + " - " + aciklama;

                        decimal birimFiyat = kaynakDetay.Fiyat.HasValue ? kaynakDetay.Fiyat.Value : 0;
                        // The returned log ID is what the background print job uses to find the
                        // cancelled item.
                        int silmeid = Erp.KalemSilmeLogEkle(
                            yeniMiktar,
                            birimFiyat,
                            true,
                            kaynakDetay.AdisyonId.HasValue ? kaynakDetay.AdisyonId.Value : 0,
                            kaynakDetay.AdisyonYazildi == true ? true : false,
                            kaynakDetay.MalzemeId.HasValue ? kaynakDetay.MalzemeId.Value : 0,
                            kaynakDetay.Secenek ?? "",
                            ad2
                        );

                        YazdirmaIsiniArkaPlandaBaslat(() =>
                            FormRestaurantYazidrmaGorevleri.UrunYazdirIptalEdilen(silmeid, GelenMasaId, false, false, true),
                            "İptal fişi"
                        );

                    }
                    catch { }
                }

                string isv = isZayi ? " Adet Zayi " : " Adet İade ";
                string zayiv = isZayi ? "Zayi Etti" : "İade Etti";
                HizliLogEkle("Restaurant Ürünü " + zayiv + " Fiyatı: " + (kaynakDetay.Fiyat.HasValue ? kaynakDetay.Fiyat.Value.ToString("N2") : "0") + "\n" + yeniMiktar.ToString("N2") + isv + aciklama, islemDetay.Id, (kaynakDetay.MalzemeId.HasValue ? kaynakDetay.MalzemeId.Value : 0));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes a stock exit document with one detail line for a wasted amount, priced at the
        /// source row's unit price without VAT. It is called only after the waste row is saved, so
        /// that row's Id goes into both descriptions as the "AdisyonDetayId=" marker that
        /// ZayiMalzemeFisiniSil searches for. It silently does nothing when inputs are missing, the
        /// amount is not positive, or the product is not found.
        /// </summary>
        private void ZayiMalzemeFisiOlustur(ErpEntityLibrary.Erp_EntitiyEntities erp, ErpEntityLibrary.RestaurantAdisyonDetay zayiDetay, ErpEntityLibrary.RestaurantAdisyonDetay kaynakDetay, decimal miktar, string aciklama)
        {
            // A factor of 1 is used both as the exchange rate and as the unit multiplier, so
            // foreign-currency totals equal the local ones.
            int birimCarpan = 1;
            if (erp == null || zayiDetay == null || kaynakDetay == null)
                return;

            if (miktar <= 0 || !kaynakDetay.MalzemeId.HasValue || kaynakDetay.MalzemeId.Value <= 0)
                return;

            ErpEntityLibrary.Malzeme malzeme = erp.Malzemeler
                .FirstOrDefault(m => m.MalzemeId == kaynakDetay.MalzemeId.Value);

            if (malzeme == null)
                return;

            // The warehouse is chosen in order: the default warehouse code for the current
            // company, then the company warehouse with RehberSira 1, then any warehouse of that
            // company. If none is found, AmbarId stays unset and the detail line gets the code
            // "0".
            string ambarKodu = FormMenu.OndegerAmbarKodu ?? "";
            ErpEntityLibrary.MalzemeAmbarlari ambar = null;

            if (!string.IsNullOrWhiteSpace(ambarKodu))
            {
                ambar = erp.MalzemeAmbarlari
                    .FirstOrDefault(a => a.AmbarKodu == ambarKodu && a.SirketKodu == FormMenu.SirketNo);
            }

            if (ambar == null)
            {
                ambar = erp.MalzemeAmbarlari
                    .FirstOrDefault(a => a.RehberSira == 1 && a.SirketKodu == FormMenu.SirketNo);
            }

            if (ambar == null)
            {
                ambar = erp.MalzemeAmbarlari
                    .FirstOrDefault(a => a.SirketKodu == FormMenu.SirketNo);
            }

            string personelAdi = "";
            int ekleyenKullaniciId = 0;
            try
            {
                // Prefers the full name, then the login name, then an empty string; errors are
                // ignored so that a missing user does not stop the document.
                personelAdi = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.AdiSoyadi ?? FormMenu.AktifKullanici.KullaniciAdi ?? "");
                ekleyenKullaniciId = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID : 0;
            }
            catch { }

            decimal fiyat = kaynakDetay.Fiyat.HasValue ? kaynakDetay.Fiyat.Value : 0;
            decimal brut = miktar * fiyat;

            // The number is read first and only advanced after the header is saved; a failure to
            // advance is ignored.
            string no = Erp.YeniKayitNumarasiGetir(Erp.Modul.Malzeme, 25);

            ErpEntityLibrary.MalzemeFisleri fis = new ErpEntityLibrary.MalzemeFisleri();
            fis.Muhasebelesti = false;
            fis.EklemeZamani = DateTime.Now;
            fis.EkleyenKullaniciAdiSoyadi = personelAdi;
            fis.EkleyenKullaniciId = ekleyenKullaniciId;
            fis.EkKdv = 0;
            // The trailing space after the Id is part of the marker that the deletion search
            // matches on.
            fis.Aciklama = "Restaurant zayi çıkışı. AdisyonDetayId=" + zayiDetay.Id.ToString() + " " + aciklama;
            fis.Eirsaliye = false;
            fis.GenelIskTutar1 = 0;
            fis.GenelIsk1 = 0;
            fis.GizliBelge = false;
            fis.TevfikatTutar = 0;
            fis.Masraf = 0;
            fis.No = no;
            // This type code and the Ozelkod value must match the filter in ZayiMalzemeFisiniSil,
            // or old waste documents will not be found again.
            fis.Turu = 25;
            fis.Ozelkod = "RESTAURANT-ZAYI";
            fis.SirketKodu = FormMenu.SirketNo;
            fis.Tarih = DateTime.Today;
            fis.MiktarBrutKg = 0;
            fis.MiktarNetKg = 0;
            fis.MiktarHacimDs = 0;
            fis.FaturaId = 0;
            fis.CariId = 0;
            fis.Vade = DateTime.Today;
            fis.BolumKodu = FormMenu.BolumNo;
            fis.Durumu = 0;
            fis.Brut = brut;
            fis.Net = brut;
            fis.GenelToplam = brut;
            fis.DovizTuru = 1;
            fis.DovizKuru = birimCarpan;
            fis.DovizGenelToplam = brut;
            if (ambar != null)
                fis.AmbarId = ambar.ID;

            // Saved before the detail line is built, because fis.Id is needed for the line's
            // BelgeId and IrsaliyeId.
            erp.MalzemeFisleri.Add(fis);
            erp.SaveChanges();

            try
            {
                Erp.YeniKayitNumaraArtir(Erp.Modul.Malzeme, 25);
            }
            catch { }

            ErpEntityLibrary.BelgeDetaylari fis2 = new ErpEntityLibrary.BelgeDetaylari();
            fis2.MalzemeId = malzeme.MalzemeId;
            fis2.Tarih = fis.Tarih;
            fis2.No = fis.No;
            fis2.GizliBelge = fis.GizliBelge;
            fis2.AnaMiktari = miktar;
            fis2.BelgeId = fis.Id;
            fis2.IrsaliyeId = fis.Id;
            fis2.BolumKodu = fis.BolumKodu;
            // Uses the product's first unit name, or "Adet" when that unit is empty.
            fis2.Brm = string.IsNullOrWhiteSpace(malzeme.Brm1) ? "Adet" : malzeme.Brm1;
            fis2.BrmCarpani = birimCarpan;
            fis2.BrmFiyati = fiyat;
            fis2.KdvOran = kaynakDetay.KdvOran.HasValue ? kaynakDetay.KdvOran.Value : 0;
            fis2.BrmSira = 1;
            fis2.Aciklama = "Restaurant zayi. AdisyonDetayId=" + zayiDetay.Id.ToString() + " " + aciklama;
            fis2.Brut = brut;
            fis2.EkKdv = 0;
            fis2.PlasiyerId = 0;
            fis2.PersonelId = 0;
            fis2.CariHesapId = 0;
            fis2.CariHesapSubeId = 0;
            fis2.GirisCikisKodu = -1;
            fis2.Isk1 = 0;
            fis2.Isk2 = 0;
            fis2.Isk3 = 0;
            fis2.Isk4 = 0;
            fis2.Isk5 = 0;
            fis2.Isk6 = 0;
            fis2.IskTutari = 0;
            fis2.Net = brut;
            fis2.Masraf = 0;
            fis2.Miktar = miktar;
            fis2.Kdv = 0;
            fis2.GenelIsk1 = 0;
            fis2.GenelIskTutar1 = 0;
            fis2.GenelTutar = brut;
            fis2.SirketKodu = FormMenu.SirketNo;
            fis2.Turu = fis.Turu;
            fis2.TevfikatPay = 0;
            fis2.TevfikatPayda = 0;
            fis2.TevfikatTutar = 0;
            fis2.DovizTuru = 1;
            fis2.DovizKuru = birimCarpan;
            fis2.DovizGenelTutar = brut;
            fis2.DovizBirimFiyat = fiyat;
            fis2.TeknikServisMalzemeId = 0;
            fis2.AmbarFisAltSatiri = false;
            fis2.AmbarKodu = ambar != null ? ambar.AmbarKodu : "0";
            fis2.EkleyenKullaniciAdiSoyadi = personelAdi;
            fis2.EkleyenKullaniciId = ekleyenKullaniciId;
            fis2.EklemeZamani = DateTime.Now;

            // After the line is saved, MalzemeFisiGuncelle is run on the header, and any error
            // from it is swallowed.
            erp.BelgeDetaylari.Add(fis2);
            erp.SaveChanges();

            try
            {
                Erp.MalzemeFisiGuncelle(fis.Id);
            }
            catch { }
        }

        /// <summary>
        /// Marks for deletion the waste stock documents whose description contains this row's
        /// marker, along with their detail lines of the same type. It does not call SaveChanges;
        /// the caller saves.
        /// </summary>
        private void ZayiMalzemeFisiniSil(ErpEntityLibrary.Erp_EntitiyEntities erp, int adisyonDetayId)
        {
            if (erp == null || adisyonDetayId <= 0)
                return;

            // The trailing space keeps IDs apart: the marker for 12 is "AdisyonDetayId=12 ", which
            // does not match a description containing "AdisyonDetayId=123 ".
            string marker = "AdisyonDetayId=" + adisyonDetayId.ToString() + " ";

            // The query is materialised with ToList so that entities can be removed while looping.
            foreach (var fis in erp.MalzemeFisleri
                .Where(f => f.Turu == 25 && f.SirketKodu == FormMenu.SirketNo && f.Ozelkod == "RESTAURANT-ZAYI" && f.Aciklama.Contains(marker))
                .ToList())
            {
                foreach (var det in erp.BelgeDetaylari.Where(d => d.BelgeId == fis.Id && d.Turu == 25).ToList())
                    erp.BelgeDetaylari.Remove(det);

                erp.MalzemeFisleri.Remove(fis);
            }
        }


        /// <summary>
        /// Closes the popup without applying anything.
        /// </summary>
        private void simpleButtonIkramKapat_Click(object sender, EventArgs e)
        {
            popupContainerControlIkram.Hide();
        }
    }
}

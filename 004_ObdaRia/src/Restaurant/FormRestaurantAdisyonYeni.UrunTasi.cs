/*
 * Moves ordered items from one bill to the open bill of a target table, and can handle a single
 * line or a batch. A batch is handed one item at a time to the same single-line path through
 * shared static fields: UrunTasiMalzemeId, UrunTasiMiktar and UrunTasiDetayId. The single-line
 * path finds or creates the target bill and splits the source line's amounts in proportion to the
 * moved quantity. It then merges them into a matching target line or adds a new one, reduces or
 * removes the source line, saves, writes logs, and refreshes and notifies the affected screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// A list of two or more valid entries in UrunTasiKalemleri goes through the batch branch,
        /// which calls this method once per entry. With one entry or none, the move is driven by
        /// the static fields alone.
        /// </summary>
        public static void UrunTasiMasayaAktar(int hedefMasaId)
        {
            // Entries that are null, have no detail id or have a quantity of zero or less are
            // dropped before counting, so they never reach the move.
            var aktarList = UrunTasiKalemleri != null ? UrunTasiKalemleri.Where(x => x != null && x.DetayId > 0 && x.Miktar > 0m).ToList() : new List<UrunTasiKalemi>();
            if (aktarList.Count > 1)
            {
                // Collects the distinct bill ids touched by the batch, so that each screen is
                // refreshed once at the end.
                var refreshAdisyonIds = new int[0];
                int success = 0;
                // The list is cleared before the recursive calls, so each inner call sees an empty
                // list and takes the single-line path instead of re-entering this branch.
                UrunTasiKalemleri = new List<UrunTasiKalemi>();
                // Silences the success message of each single move, so that only the summary at
                // the end is shown.
                UrunTasiTopluMesajlariBastir = true;
                try
                {
                    foreach (var kalem in aktarList)
                    {
                        using (var db = new Erp_EntitiyEntities())
                        {
                            // A fresh context per item reads the line's current state, because
                            // earlier moves in the same batch may already have changed or removed
                            // it.
                            var row = db.RestaurantAdisyonDetay.Where(d => d.Id == kalem.DetayId).Select(d => new { d.Id, MalzemeId = d.MalzemeId, AdisyonId = d.AdisyonId, d.Miktar }).FirstOrDefault();
                            // Lines that are gone or have no product or quantity left are skipped
                            // without counting as a success.
                            if (row == null || row.MalzemeId == null || row.Miktar == null || row.Miktar <= 0m) continue;
                            UrunTasiMalzemeId = row.MalzemeId.Value;
                            // Caps the requested quantity at what the line still holds. For
                            // example, a request for 5 against a line of 3 moves 3.
                            UrunTasiMiktar = kalem.Miktar > row.Miktar ? row.Miktar.Value : kalem.Miktar;
                            UrunTasiDetayId = row.Id;
                            var rowAdisyonId = row.AdisyonId ?? 0;
                            // Runs the single-line move with the static fields just set; that call
                            // shows its own error message instead of throwing.
                            UrunTasiMasayaAktar(hedefMasaId);
                            success++;
                            if (rowAdisyonId > 0) refreshAdisyonIds = refreshAdisyonIds.Concat(new[] { rowAdisyonId }).Distinct().ToArray();
                        }
                    }
                }
                finally
                {
                    // Resets all shared move state even if an item throws, so that a later move
                    // starts clean.
                    UrunTasiTopluMesajlariBastir = false;
                    UrunTasiMalzemeId = null;
                    UrunTasiMiktar = null;
                    UrunTasiDetayId = null;
                    UrunTasiAktif = false;
                }
                // success counts the items handed to the single move; the summary refresh covers
                // the source bills collected above.
                if (success > 0)
                { RefreshRestaurantScreensForAdisyonIds(refreshAdisyonIds); FormMesaj.ShowBox(success + " ürün seçilen masaya aktarıldı.", FormMesaj.MesajTuru.Ok); }
                else FormMesaj.ShowBox("Seçili ürünler aktarılamadı.", FormMesaj.MesajTuru.Hata);
                return;
            }
            // The single path needs all three static fields; if any is missing, move mode is
            // turned off and nothing is written.
            if (!UrunTasiMalzemeId.HasValue || !UrunTasiMiktar.HasValue || !UrunTasiDetayId.HasValue) { FormMesaj.ShowBox("Ürün taşıma Okleri eksik!", FormMesaj.MesajTuru.Hata); UrunTasiAktif = false; return; }
            if (UrunTasiMiktar.Value <= 0m) { FormMesaj.ShowBox("Taşınacak miktar geçersiz!", FormMesaj.MesajTuru.Hata); UrunTasiAktif = false; return; }
            var hedefMasaAdi = "";
            try
            {
                using (var db = new Erp_EntitiyEntities())
                {
                    // A bill whose Kapatildi is null also counts as open.
                    var hedefAdisyon = db.RestaurantAdisyonlar.FirstOrDefault(a => a.MasaId == hedefMasaId && a.Kapatildi != true);
                    // A new bill is saved immediately so that its database-assigned Id exists for
                    // the merge lookup and for the new line's AdisyonId.
                    if (hedefAdisyon == null) { hedefAdisyon = new RestaurantAdisyonlar { KisiSayisi = 1, Kapatildi = false, AcilisZaman = DateTime.Now, MasaId = hedefMasaId }; if (FormMenu.AktifKullanici != null) { hedefAdisyon.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID; hedefAdisyon.AdisyonAcanKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi; } db.RestaurantAdisyonlar.Add(hedefAdisyon); db.SaveChanges(); }
                    var kaynakDetay = db.RestaurantAdisyonDetay.FirstOrDefault(d => d.Id == UrunTasiDetayId.Value);
                    if (kaynakDetay == null) { FormMesaj.ShowBox("Kaynak ürün bulunamadı!", FormMesaj.MesajTuru.Hata); UrunTasiAktif = false; return; }
                    var malzeme = db.Malzemeler.FirstOrDefault(m => m.MalzemeId == UrunTasiMalzemeId.Value);
                    if (malzeme == null) { FormMesaj.ShowBox("Ürün bulunamadı!", FormMesaj.MesajTuru.Hata); UrunTasiAktif = false; return; }
                    // Null flags are read as false, so a null and a false line are treated alike
                    // when looking for a line to merge into.
                    var kaynakMutfakYazildi = kaynakDetay.MutfakYazildi ?? false;
                    var kaynakAdisyonYazildi = kaynakDetay.AdisyonYazildi ?? false;
                    var kaynakIkram = kaynakDetay.IkramEdildi ?? false; var kaynakIade = kaynakDetay.IadeEdildi ?? false; var kaynakTamIndirim = kaynakDetay.IndirimOran == 100;
                    // A line merges only with a line of the same product on the target bill whose
                    // printed, treat, return and full-discount states all match. The option must
                    // also be equal, and two null options count as equal. This keeps priced and
                    // free or printed and unprinted quantities apart.
                    var mevcutDetay = db.RestaurantAdisyonDetay.FirstOrDefault(d => d.MalzemeId == UrunTasiMalzemeId.Value && d.AdisyonId == hedefAdisyon.Id && (kaynakMutfakYazildi ? d.MutfakYazildi == true : d.MutfakYazildi != true) && (kaynakAdisyonYazildi ? d.AdisyonYazildi == true : d.AdisyonYazildi != true) && (kaynakIkram ? d.IkramEdildi == true : d.IkramEdildi != true) && (kaynakIade ? d.IadeEdildi == true : d.IadeEdildi != true) && (kaynakTamIndirim ? d.IndirimOran == 100 : d.IndirimOran != 100) && (d.Secenek == kaynakDetay.Secenek || (d.Secenek == null && kaynakDetay.Secenek == null)));
                    // The unit price prefers Fiyat and falls back to Net / Miktar. With Net 30 and
                    // Miktar 3 the unit price is 10. If neither is usable the price is 0. The moved
                    // net is the source's own net share, so a treat or discounted item keeps its
                    // free or reduced amount; a line without Net moves at the unit price.
                    decimal birimFiyat = 0; if (kaynakDetay.Fiyat.HasValue && kaynakDetay.Fiyat.Value > 0) birimFiyat = kaynakDetay.Fiyat.Value; else if (kaynakDetay.Miktar.HasValue && kaynakDetay.Miktar.Value > 0 && kaynakDetay.Net!=null && kaynakDetay.Net.Value > 0) { birimFiyat=kaynakDetay.Net.Value / kaynakDetay.Miktar.Value; }
                    // The net moves in proportion to quantity. With Net 30, Miktar 3 and 1 moved,
                    // 10 moves; without a Net or a positive source quantity it is unit price times
                    // quantity.
                    decimal taşınanNetTutar = kaynakDetay.Net != null && kaynakDetay.Miktar > 0 ? kaynakDetay.Net.Value * UrunTasiMiktar.Value / kaynakDetay.Miktar.Value : birimFiyat * UrunTasiMiktar.Value;
                    // The discount amount moves in the same proportion and stays null when the
                    // source has no positive quantity or no discount amount.
                    decimal? taşınanIndirimTutar = kaynakDetay.Miktar > 0 ? kaynakDetay.IndirimTutar * UrunTasiMiktar.Value / kaynakDetay.Miktar.Value : null;
                    // VAT keeps the source's own tax-to-net ratio when it has one. With Net 30 and
                    // KdvTutar 3 the ratio is 0.1, so a moved net of 10 carries VAT 1; otherwise
                    // KdvOran is applied as a percentage.
                    decimal taşınanKdvTutar = 0; if (kaynakDetay.Net != null && kaynakDetay.Net.Value > 0 && kaynakDetay.KdvTutar != null) { var kdvBirim = kaynakDetay.KdvTutar.Value / kaynakDetay.Net.Value; taşınanKdvTutar = taşınanNetTutar * kdvBirim; } else if (kaynakDetay.KdvOran != null) { taşınanKdvTutar = taşınanNetTutar * (kaynakDetay.KdvOran.Value / 100m); }
                    decimal taşınanGenelTutar = taşınanNetTutar + taşınanKdvTutar;
                    // Merging adds each moved amount to the existing line; a null total there
                    // stays null under lifted arithmetic. Printed flags are raised from the
                    // source, but a printer name already on the target line is kept.
                    if (mevcutDetay != null) { mevcutDetay.Miktar = mevcutDetay.Miktar.Value + UrunTasiMiktar.Value; mevcutDetay.Net = mevcutDetay.Net + taşınanNetTutar; mevcutDetay.KdvTutar = mevcutDetay.KdvTutar + taşınanKdvTutar; mevcutDetay.Genel = mevcutDetay.Genel + taşınanGenelTutar; if (taşınanIndirimTutar != null) mevcutDetay.IndirimTutar = (mevcutDetay.IndirimTutar ?? 0) + taşınanIndirimTutar; mevcutDetay.EklemeZamani = DateTime.Now; if (mevcutDetay.KdvOran == null && kaynakDetay.KdvOran != null) mevcutDetay.KdvOran = kaynakDetay.KdvOran; if (kaynakDetay.MutfakYazildi == true) { mevcutDetay.MutfakYazildi = true; if (string.IsNullOrEmpty(mevcutDetay.MutfakYazdiran)) mevcutDetay.MutfakYazdiran = kaynakDetay.MutfakYazdiran; } if (kaynakDetay.AdisyonYazildi == true) { mevcutDetay.AdisyonYazildi = true; if (string.IsNullOrEmpty(mevcutDetay.AdisyonYazdiran)) mevcutDetay.AdisyonYazdiran = kaynakDetay.AdisyonYazdiran; } }
                    else { var detay = new RestaurantAdisyonDetay(); detay.Miktar = UrunTasiMiktar.Value; detay.MutfakYazildi = kaynakDetay.MutfakYazildi; detay.MutfakYazdiran = kaynakDetay.MutfakYazdiran; detay.AdisyonYazildi = kaynakDetay.AdisyonYazildi; detay.AdisyonYazdiran = kaynakDetay.AdisyonYazdiran; detay.MalzemeId = UrunTasiMalzemeId.Value; detay.AdisyonId = hedefAdisyon.Id; detay.Secenek = kaynakDetay.Secenek; detay.Fiyat = birimFiyat; detay.Net = taşınanNetTutar; detay.KdvTutar = taşınanKdvTutar; detay.Genel = taşınanGenelTutar; detay.KdvOran = kaynakDetay.KdvOran; detay.IkramEdildi = kaynakDetay.IkramEdildi; detay.IkramNotu = kaynakDetay.IkramNotu; detay.IadeEdildi = kaynakDetay.IadeEdildi; detay.IndirimOran = kaynakDetay.IndirimOran; detay.IndirimTutar = taşınanIndirimTutar; detay.EklemeZamani = DateTime.Now; detay.OzellikAciklama = kaynakDetay.OzellikAciklama; detay.OzellikAciklama2 = kaynakDetay.OzellikAciklama2; detay.OzellikAciklama3 = kaynakDetay.OzellikAciklama3; detay.OzellikAciklama4 = kaynakDetay.OzellikAciklama4; if (FormMenu.AktifKullanici != null) detay.EkleyenKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi; db.RestaurantAdisyonDetay.Add(detay); }
                    // The bill id is read before the line may be removed. A line left with zero or
                    // less is deleted rather than kept empty.
                    var kaynakAdisyonId = kaynakDetay.AdisyonId.Value; kaynakDetay.Miktar = kaynakDetay.Miktar.Value - UrunTasiMiktar.Value; kaynakDetay.Net = kaynakDetay.Net - taşınanNetTutar; kaynakDetay.KdvTutar = kaynakDetay.KdvTutar - taşınanKdvTutar; kaynakDetay.Genel = kaynakDetay.Genel - taşınanGenelTutar; kaynakDetay.IndirimTutar = kaynakDetay.IndirimTutar - taşınanIndirimTutar; kaynakDetay.EklemeZamani = DateTime.Now; if (kaynakDetay.Miktar <= 0) { db.RestaurantAdisyonDetay.Remove(kaynakDetay); }
                    // One save writes both the target change and the source reduction or removal
                    // together.
                    db.SaveChanges();
                    try {
                        // Table names are looked up only for the log text; an unknown table leaves
                        // its name empty.
                        var kaynakAdisyon2 = db.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == kaynakAdisyonId);
                        string kaynakMasaAdi = "";
                        if (kaynakAdisyon2 != null && kaynakAdisyon2.MasaId != null)
                        {
                            var kaynakMasa = db.RestaurantMasalar.FirstOrDefault(m => m.Id == kaynakAdisyon2.MasaId.Value);
                            if (kaynakMasa != null) kaynakMasaAdi = kaynakMasa.Adi;
                        }
                        if (hedefAdisyon.MasaId != null)
                        {
                            var hedefMasa = db.RestaurantMasalar.FirstOrDefault(m => m.Id == hedefAdisyon.MasaId.Value);
                            if (hedefMasa != null) hedefMasaAdi = hedefMasa.Adi;
                        }
                        string lb = "Restaurant Ürün Masalar Arası Taşındı";
                        string le = string.Format("Ürün: {0}, Miktar: {1}, Kaynak Masa: {2} (Adisyon No: {3}) → Hedef Masa: {4} (Adisyon No: {5})",
                            malzeme.Adi, UrunTasiMiktar.Value,
                            kaynakMasaAdi, kaynakAdisyonId, hedefMasaAdi, hedefAdisyon.Id);
                        // ÜRÜN TAŞIMA LOG KAYITLARI
                        // Sadece Kaynak ve Hedef Adisyonlarına log kaydı geçiyor
                        Erp.LogEkle(lb, le, (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, kaynakAdisyonId, false, true, false);
                        // When source and target are the same bill, only one log entry is written.
                        if (hedefAdisyon.Id != kaynakAdisyonId)
                            Erp.LogEkle(lb, le, (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, hedefAdisyon.Id, false, true, false);
                    } catch { /* Log kritik değil - taşıma zaten başarılı oldu */ }
                    // Both bills are refreshed and announced, since both changed.
                    RefreshRestaurantScreensForAdisyonIds(new[] { kaynakAdisyonId, hedefAdisyon.Id });
                    NotifyOrderHookForAdisyonChanges(new[] { kaynakAdisyonId, hedefAdisyon.Id });
                    // The success message uses the target table name, which stays empty if the
                    // lookup above did not set it, and is skipped during a batch.
                    UrunTasiAktif = false; if (!UrunTasiTopluMesajlariBastir) FormMesaj.ShowBox(string.Format("Başarıyla tamamlandı!\n\nÜrün '{0}' masasına aktarıldı.", hedefMasaAdi), FormMesaj.MesajTuru.Ok);
                }
            }
            catch (Exception ex) { FormMesaj.ShowBox("Hata: " + ex.Message, FormMesaj.MesajTuru.Hata); UrunTasiAktif = false; }
        }
    }
}

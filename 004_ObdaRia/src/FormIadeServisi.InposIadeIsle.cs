/*
 * Handles product returns through a POS/ÖKC device. ProcessInposIadeSatisModu1 first gets a return
 * document id and number from ManuelInposIadeBelgesiOlustur and tags the document with its source.
 * It then queues a RestaurantOdemeGorevleri payment task, starts the Hugin payment service and
 * blocks on a wait dialog. If the device does not finish the return, RollbackIadeBelgesi deletes
 * the document and its dependent rows in one transaction. Other helpers add a current-account
 * movement, append return notes without repeating them, and draw unique retail receipt numbers
 * from a numbering template that is saved after every attempt.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaRia.Entegrasyonlar.CashbackServisi;
using ObdaRia.Entegrasyonlar.Ortak;
using ObdaRia.Entegrasyonlar.Trendyol;
using ObdaRia.SORALI_INDIRIMLER;
using ObdaRia.Yardimcilar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;

using System.Management;
using System.Net.Http;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Form = System.Windows.Forms.Form;

namespace ObdaRia
{
    public partial class FormIadeServisi : DevExpress.XtraEditors.XtraForm
    {
        #region Yardımcı Metodlar

        /// <summary>
        /// Manuel/Ones POS/ÖKC işlemlerinde dış sistem çağrısını atlayıp
        /// CariHareketleri'ne doğrudan kayıt atar.
        /// </summary>
        private void ManuelIadeCariHareketiOlustur(Erp_EntitiyEntities erp, Belgeler belge)
        {
            if (belge.CariId == null) return; // Cari seçilmemişse (perakende) hareket atmaya gerek yok

            // The movement copies its values from the return document and is only added to the
            // context, so it is stored when the caller calls SaveChanges.
            CariHareketleri ch = new CariHareketleri();
            ch.Aciklama = belge.Aciklama;
            ch.BolumKodu = belge.BolumKodu;
            ch.CariId = belge.CariId;
            ch.PlasiyerId = belge.PlasiyerId;
            ch.HareketBelgeId = belge.BelgeId;
            ch.HareketModul = 3; // Modül: Faturalar
            ch.SirketKodu = FormMenu.SirketNo;
            // The movement type is 20 plus the document type, so document type 3 gives 23; a null
            // Turu makes .Value throw.
            ch.Turu = (short)(20 + belge.Turu.Value);
            ch.Tutar = belge.GenelToplam;
            ch.Tarih = belge.Tarih;
            ch.KayitTarihi = System.DateTime.Now;
            ch.No = belge.No;
            ch.GirisCikisKodu = 1;
            // The full document total is posted as credit with zero debit, and the open amount is
            // set to zero.
            ch.Alacak = belge.GenelToplam;
            ch.Borc = 0;

            ch.DovizTuru = belge.DovizTuru;
            ch.DovizKuru = belge.DovizKuru;
            ch.DovizTutar = belge.DovizGenelToplam;

            ch.AcikTutar = 0;
            ch.GizliBelge = false;
            erp.CariHareketleri.Add(ch);
        }

        /// <summary>
        /// Manuel/Ones POS/ÖKC işlemlerinde kaynak satışın açıklamasına iade bilgisi ekler.
        /// </summary>
        private void ManuelIadeKaynakBelgeyiIsaretle(
            Erp_EntitiyEntities erp,
            Belgeler kaynakBelge,
            Belgeler iadeBelgesi,
            Dictionary<int, decimal> iadeKalemleri,
            bool fisIadesi,
            decimal iadeTutar)
        {
            // One timestamp, to the minute, is shared by the source note, every line note and the
            // return note of a single call.
            string tarih = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm");
            string satirNotu = fisIadesi
                ? "Tam iade edildi - " + tarih + " | İadeFiş:" + iadeBelgesi.No
                : "Kısmi iade - " + tarih + " | Tutar:" + iadeTutar.ToString("N2") + " | İadeFiş:" + iadeBelgesi.No;

            // Because the note holds the time and the receipt number, running the same return
            // twice in the same minute adds nothing, while a later run adds a second note.
            kaynakBelge.Aciklama = AciklamayaNotEkle(kaynakBelge.Aciklama, satirNotu);
            kaynakBelge.DuzeltmeZamani = System.DateTime.Now;

            if (FormMenu.AktifKullanici != null)
            {
                kaynakBelge.DuzeltenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                kaynakBelge.DuzeltenKullaniciId = FormMenu.AktifKullanici.ID;
            }

            // Keys are source line IDs and values are returned quantities; a key that belongs to
            // another document matches nothing and is skipped.
            foreach (var kalem in iadeKalemleri)
            {
                var detay = erp.BelgeDetaylari.FirstOrDefault(d => d.ID == kalem.Key && d.BelgeId == kaynakBelge.BelgeId);
                if (detay != null)
                {
                    string satirDetay = (fisIadesi ? "Tam iade edildi " : "Kısmi iade ") + kalem.Value.ToString("N2") + " adet - " + tarih + " | İadeFiş:" + iadeBelgesi.No;
                    detay.Aciklama = AciklamayaNotEkle(detay.Aciklama, satirDetay);
                }
            }

            // A null source total counts as 0; the total is rounded to 2 decimals with midpoints
            // away from zero. Nothing here is saved, so the caller must call SaveChanges.
            string belgeNotu = "IadeKapsam:" + (fisIadesi ? "Tam" : "Kısmi")
                + " | KaynakToplam:" + Math.Round(kaynakBelge.GenelToplam ?? 0, 2, MidpointRounding.AwayFromZero).ToString("N2")
                + " | IadeTutar:" + iadeTutar.ToString("N2")
                + " | ÖKC/Inpos iade işlemi manuel tamamlandı";

            iadeBelgesi.Aciklama = AciklamayaNotEkle(iadeBelgesi.Aciklama, belgeNotu);
        }

        /// <summary>
        /// Takes the first template for the current company, the invoice module and operation type
        /// 7 whose department is unset, "-1", empty or the current one, and returns the next free
        /// number under it.
        /// </summary>
        private string SiradakiBenzersizPerakendeNoAl(Erp_EntitiyEntities erp, int belgeId, short belgeTuru)
        {
            if (erp == null)
                throw new InvalidOperationException("Numara üretimi için veritabanı bağlantısı bulunamadı.");

            // ToString("D") turns the enum into its numeric text, which is then parsed back to the
            // module number.
            int faturaModul = Convert.ToInt32(Erp.Modul.FaturaIrsaliye.ToString("D"));
            var numarasablonlari = erp.NumaraSablonu.FirstOrDefault(sab => sab.SirketKodu == FormMenu.SirketNo
                && sab.ModulNo == faturaModul
                && sab.Islemtipi == 7
                && (sab.BolumKodu == null || sab.BolumKodu == "-1" || sab.BolumKodu == "" || sab.BolumKodu == FormMenu.BolumNo));

            if (numarasablonlari == null)
                throw new InvalidOperationException("Perakende fiş numara şablonu bulunamadı.");

            string onek = numarasablonlari.Onek ?? string.Empty;
            int uzunluk = numarasablonlari.Uzunluk ?? 0;
            // The length must be longer than the prefix so that at least one digit fits after it.
            if (uzunluk <= onek.Length)
                throw new InvalidOperationException("Perakende fiş numara şablonu uzunluğu hatalı.");

            // Each attempt advances the template counter and saves it straight away, even when the
            // candidate is taken, so a taken number is passed over for good. For example, with No
            // 41 the first candidate is 42; if 42 is in use, No is stored as 42 and the next
            // attempt tries 43. The loop stops after 100 attempts.
            for (int denemeSayisi = 0; denemeSayisi < 100; denemeSayisi++)
            {
                int siradakiNo = (numarasablonlari.No ?? 0) + 1;
                string adayNo = PerakendeNoFormatla(onek, uzunluk, siradakiNo);

                // The document being numbered is left out so that it does not clash with its own
                // current number.
                bool numaraKullanimda = erp.Belgeler.Any(b =>
                    b.SirketKodu == FormMenu.SirketNo
                    && b.Turu == belgeTuru
                    && b.No == adayNo
                    && b.BelgeId != belgeId);

                numarasablonlari.No = siradakiNo;
                erp.SaveChanges();

                if (!numaraKullanimda)
                    return adayNo;
            }

            throw new InvalidOperationException("Benzersiz perakende fiş numarası üretilemedi.");
        }

        private string PerakendeNoFormatla(string onek, int uzunluk, int no)
        {
            // Zeros fill the width left after the prefix: prefix "PF", length 8 and number 42 give
            // "PF000042". PadLeft does not cut, so a number wider than the space makes the result
            // longer than the length.
            string bas = no.ToString().PadLeft(uzunluk - onek.Length, '0');
            return onek + bas;
        }

        /// <summary>
        /// A blank note returns the existing text, with null turned into empty. Text that already
        /// contains the note, ignoring case, is returned unchanged. Blank existing text gives the
        /// note alone; otherwise the two are joined with " | ".
        /// </summary>
        private string AciklamayaNotEkle(string mevcut, string not)
        {
            if (string.IsNullOrWhiteSpace(not)) return mevcut ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(mevcut) && mevcut.IndexOf(not, StringComparison.OrdinalIgnoreCase) >= 0)
                return mevcut;
            if (string.IsNullOrWhiteSpace(mevcut)) return not;
            return mevcut + " | " + not;
        }

        /// <summary>
        /// Frees the designer components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Inpos İade Satış Modu 1 (Kısmi/Tam Ürün İadesi - Gerçek İade)

        /// <summary>
        /// Every failure path shows a message and returns. Once a return document exists, it is
        /// rolled back unless the device reported the return as complete.
        /// </summary>
        private void ProcessInposIadeSatisModu1(int kaynakBelgeId, string iadeTipi, decimal nakitIadeTutar, decimal kartIadeTutar, Dictionary<int, decimal> seciliKalemler)
        {
            // Temel iade belgesi (mevcut InposIadeServis akisiyla uyumlu)
            int iadeBelgeId = 0;
            if (!InposFeatureGate.IsPaymentServiceEnabled())
            {
                FormMesaj.ShowBox("Ödeme servisi aktif değil.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                return;
            }
            string iadeBelgeNo = string.Empty;

            try
            {
                // The document id and number come back through out parameters; an exception here
                // stops the flow before any payment task is made.
                ManuelInposIadeBelgesiOlustur(kaynakBelgeId, seciliKalemler, out iadeBelgeId, out iadeBelgeNo);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("İade belgesi oluşturulamadı:\n" + ex.Message, "İade Servisi", FormMesaj.MesajTuru.Hata);
                return;
            }

            if (iadeBelgeId <= 0)
            {
                FormMesaj.ShowBox("İade belgesi oluşturulamadı.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                return;
            }

            bool iadeCihazdaTamamlandi = false;
            // Ödeme görevi oluştur
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    // The bridge's default POS is used first, and the first POS defined is the
                    // fallback.
                    var pos = InposFastSellPaymentBridge.ResolveDefaultPos(erp) ?? erp.YazarKasaPoslar.FirstOrDefault();
                    if (pos == null)
                    {
                        throw new InvalidOperationException("İade için POS/ÖKC tanımı bulunamadı.");
                    }

                    var iadeBelge = erp.Belgeler.FirstOrDefault(x => x.BelgeId == iadeBelgeId);
                    if (iadeBelge != null)
                    {
                        // Counts selected lines, not quantities, against source lines with a
                        // positive quantity. With three such lines, selecting three marks a full
                        // receipt return and selecting two marks a per-product return.
                        bool fisIadesi = seciliKalemler.Count >= erp.BelgeDetaylari.Count(x => x.BelgeId == kaynakBelgeId && (x.Miktar ?? 0) > 0);
                        // This assignment replaces any description the document already had.
                        iadeBelge.Aciklama = "İade Servisi | " +
                            "KaynakBelgeId:" + kaynakBelgeId.ToString() +
                            " | KaynakFiş:" + iadeBelge.No +
                            " | İadeTipi:Inpos " + iadeTipi +
                            (fisIadesi ? " | Fişİadesi" : " | ÜrünBazlıİade");
                        erp.SaveChanges();
                    }

                    // AdisyonId and BelgeId both point to the return document, and
                    // RollbackIadeBelgesi matches tasks on either one. Nakit is true only when the
                    // return type is "Nakit", ignoring case.
                    var odemeGorev = new RestaurantOdemeGorevleri
                    {
                        AdisyonId = iadeBelgeId,
                        PosId = pos.Id,
                        BasariliTutar = (decimal?)0m,
                        Tarih = DateTime.Now,
                        FaturaTipi = 1,
                        Efatura = false,
                        Basarili = false,
                        BelgeId = (int?)iadeBelgeId,
                        FaturaNo = "",
                        Hatali = false,
                        Islemde = false,
                        TckVkno = "",
                        Nakit = string.Equals(iadeTipi, "Nakit", StringComparison.OrdinalIgnoreCase)
                    };
                    erp.RestaurantOdemeGorevleri.Add(odemeGorev);
                    // Saving here gives the task its Id before the Id is handed to the wait
                    // dialog.
                    erp.SaveChanges();

                    // The payment service is started with its errors shown, then started again
                    // silently after a short pause, before the wait dialog opens.
                    FormMenu.TryStartHuginOdemeService("OndeAc", true);
                    System.Threading.Thread.Sleep(500);
                    FormMenu.TryStartHuginOdemeService("OndeAc", false);

                    // Blocks with this form as owner and returns true only when the device
                    // completed the task.
                    bool tamamlandi = ObdaRia.HuginEntegrasyon.FormOdemeBekleme.Showbox(odemeGorev.Id, this);
                    if (tamamlandi)
                    {
                        // The flag is set before the reload, the trigger and the message, so an
                        // exception thrown by any of them does not delete a return the device
                        // already made.
                        iadeCihazdaTamamlandi = true;
                        SatislariYukle();
                        FormMenu.MerkezeIadeBelgesiGonderiminiTetikle();
                        FormMesaj.ShowBox(
                            "İade cihaz üzerinden başarıyla tamamlandı.\n\n" +
                            "İade fişi: " + iadeBelgeNo +
                            "\nBelgeId: " + iadeBelgeId.ToString(),
                            "Inpos İade",
                            5,
                            FormMesaj.MesajTuru.Ok);
                    }
                    else
                    {
                        string rollbackError;
                        // A failed rollback does not stop the flow; its error is added to the
                        // message shown to the user.
                        bool rolled = RollbackIadeBelgesi(iadeBelgeId, out rollbackError);

                        string mesaj = "İade işlemi cihaz tarafından iptal edildi veya başarısız oldu.";
                        if (!rolled)
                        {
                            mesaj += "\n\nDİKKAT: Geçici iade belgesi veri tabanından silinemedi: " + rollbackError;
                        }
                        else
                        {
                            mesaj += "\n\nOluşturulan geçici iade belgesi iptal edildi.";
                        }
                        FormMesaj.ShowBox(mesaj, "İade İptal/Hata", FormMesaj.MesajTuru.Hata);
                        SatislariYukle();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception after the document exists also removes it, unless the device has
                // already completed the return. The rollback result is not shown here, only the
                // original error.
                string rollbackError;
                if (!iadeCihazdaTamamlandi)
                    RollbackIadeBelgesi(iadeBelgeId, out rollbackError);

                FormMesaj.ShowBox("İade işlemi sırasında hata oluştu:\n" + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
                SatislariYukle();
            }
        }

        /// <summary>
        /// Deletes the payment tasks, partial collections, lines, module-3 account movements and
        /// finally the document, in that order and inside one transaction. Returns false with a
        /// message for a non-positive id or on any exception; in that case Commit is not reached,
        /// so the transaction is discarded.
        /// </summary>
        private bool RollbackIadeBelgesi(int belgeId, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (belgeId <= 0) { errorMessage = "Geri alma için belge id geçersiz."; return false; }

            try
            {
                using (var erp = new Erp_EntitiyEntities())
                using (var transaction = erp.Database.BeginTransaction())
                {
                    // Önce ödeme göreviyle ilişkili kayıtları temizle
                    var gorevler = erp.RestaurantOdemeGorevleri.Where(g => g.BelgeId == belgeId || g.AdisyonId == belgeId).ToList();
                    foreach (var g in gorevler) erp.RestaurantOdemeGorevleri.Remove(g);

                    // Tahsilatları sil
                    var tahsilatlar = erp.BelgeParcaliTahsilatlari.Where(t => t.BelgeId == belgeId).ToList();
                    foreach (var t in tahsilatlar) erp.BelgeParcaliTahsilatlari.Remove(t);

                    // Belge detaylarını sil
                    var detaylar = erp.BelgeDetaylari.Where(d => d.BelgeId == belgeId).ToList();
                    foreach (var d in detaylar) erp.BelgeDetaylari.Remove(d);

                    // Cari hareketlerini sil
                    var chlar = erp.CariHareketleri.Where(ch => ch.HareketBelgeId == belgeId && ch.HareketModul == 3).ToList();
                    foreach (var ch in chlar) erp.CariHareketleri.Remove(ch);

                    // Ana belgeyi sil
                    var ommebelge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == belgeId);
                    if (ommebelge != null) erp.Belgeler.Remove(ommebelge);

                    // All removals go to the database in a single SaveChanges call before the
                    // commit.
                    erp.SaveChanges();
                    transaction.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Geri alma hatası: " + ex.Message;
                // Only the first inner exception is added; deeper causes are not shown.
                if (ex.InnerException != null) errorMessage += "\nDetay: " + ex.InnerException.Message;
                return false;
            }
        }

        #endregion
    }
}

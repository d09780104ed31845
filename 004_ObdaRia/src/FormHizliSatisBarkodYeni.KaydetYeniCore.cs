/*
 * Records a quick sale (document type 7) as a header, an optional customer account movement, line
 * items and partial payment rows, all inside one database transaction, and can then hand the saved
 * document to a payment device service. KaydetYeniCore first settles a document number that no
 * type 7 document uses yet. It then checks the customer and the item cards, writes the header and
 * saves once to get its generated BelgeId, adds every child row, saves again and commits.
 * TryProcessPaymentServiceForSavedSaleAsync takes a document id, queues a payment task, waits on a
 * dialog and reads back the cash flag the task row ends up with. The two currency description
 * overloads forward to a three-argument version.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Microsoft.CSharp;
using ObdaRia.HuginEntegrasyon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
#nullable disable
namespace ObdaRia;

public partial class FormHizliSatisBarkodYeni : XtraForm
{
    #region Kaydet

    /// <summary>
    /// Returns a failure result instead of throwing. Every exception inside the try is rolled back
    /// and turned into a message, so the caller only needs to check the result.
    /// </summary>
    private KaydetYeniResult KaydetYeniCore(KaydetYeniRequest request)
    {
        // Used as the unit multiplier written on every detail row, so each line is stored with
        // BrmCarpani 1.
        const int Fv = 1;

        using Erp_EntitiyEntities db = new Erp_EntitiyEntities();
        using System.Data.Entity.DbContextTransaction transaction = db.Database.BeginTransaction();
        try
        {
            // The 20 second limit applies to every command sent through this context, including
            // both SaveChanges calls below.
            db.Database.CommandTimeout = 20;
            Belgeler belgeler = new Belgeler();
            string FvFisNo = request.FisNo;
            request.Progress?.Report("Fiş numarası kontrol ediliyor...");
            int digerHataSayisi = 0;
            bool numaraSablonuOnarildi = false;
            // Retries until no type 7 document has the number. For example, on the third collision
            // the number template is repaired once; if that succeeds, the loop re-checks the
            // repaired number. A failed repair is only logged, and the loop goes on asking the
            // template for numbers. The 26th collision gives up.
            while (db.Belgeler.Any(x => x.No == FvFisNo && x.Turu == 7))
            {
                digerHataSayisi++;
                if (digerHataSayisi >= 3 && !numaraSablonuOnarildi)
                {
                    request.Progress?.Report("Numara şablonu düzeltiliyor...");
                    if (TryFastSellNumaraSablonunuOnar(db, out string otomatikNumara, out string onarmaMesaji))
                    {
                        numaraSablonuOnarildi = true;
                        FvFisNo = otomatikNumara;
                        request.Progress?.Report(onarmaMesaji);
                        continue;
                    }

                    LogSessizHata("Hızlı Satış - Numara şablonu otomatik düzeltilemedi", new Exception(onarmaMesaji));
                }
                // The check comes after the repair attempt, so a repair is tried before the hard
                // limit of 25 retries is reached.
                if (digerHataSayisi > 25)
                {
                    return KaydetYeniResult.Fail(
                        "Fiş numarası üretilemedi. Numara şablonu otomatik düzeltilemedi. Son denenen fiş no: " + FvFisNo);
                }
                string yeniFvFisNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7);
                if (string.IsNullOrWhiteSpace(yeniFvFisNo))
                    return KaydetYeniResult.Fail("Fiş numarası üretilemedi. Fatura/İrsaliye hızlı satış numara şablonunu kontrol edin.");
                request.Progress?.Report("Fiş no çakıştı, yeni numara deneniyor: " + yeniFvFisNo);
                // The template handed back the number that just collided, so the counter is
                // advanced and read again. Without this the loop would test the same number until
                // the retry limit.
                if (FvFisNo == yeniFvFisNo)
                {
                    Erp.YeniKayitNumaraArtir(Erp.Modul.FaturaIrsaliye, 7);
                    FvFisNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7);
                }
                else
                    FvFisNo = yeniFvFisNo;
            }
            request.Progress?.Report("Numara şablonu güncelleniyor...");
            // Advances the template only when the chosen number is still its next value, so the
            // next sale does not start on a number that is already used.
            if (FvFisNo == Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7))
                Erp.YeniKayitNumaraArtir(Erp.Modul.FaturaIrsaliye, 7);

            // ---- Cari & Malzeme validasyonu ----
            request.Progress?.Report("Cari ve ürünler kontrol ediliyor...");
            // A credit sale may not be booked to the company's default retail customer. Errors
            // while looking that customer up are logged and ignored, so the sale still goes on.
            if (request.Veresiye)
            {
                try
                {
                    string varsayilanCariKodu = FormMenu.OnTanimliCari;
                    if (!string.IsNullOrWhiteSpace(varsayilanCariKodu))
                    {
                        varsayilanCariKodu = varsayilanCariKodu.Trim();
                        var varsayilanCari = db.Cariler
                            .Where(c => c.Kodu == varsayilanCariKodu && c.SirketKodu == FormMenu.SirketNo)
                            .FirstOrDefault();
                        if (varsayilanCari != null && request.CariId == varsayilanCari.CariId)
                            return KaydetYeniResult.Fail("Veresiye Satışlar Perakende Satışlar Carisine Olamaz! Cari Hesap Seçiniz!");
                    }
                }
                catch (Exception ex)
                {
                    LogSessizHata("Hızlı Satış - Async veresiye varsayılan cari kontrolü", ex);
                }
            }
            // Loads all distinct item cards in one query. The dictionary keyed by MalzemeId is
            // reused later by the line loop.
            var malzemeIdler = request.Kalemler.Select(k => k.MalzemeId).Distinct().ToList();
            var malzemeMap = db.Malzemeler
                .Where(p => malzemeIdler.Contains(p.MalzemeId))
                .ToDictionary(p => p.MalzemeId, p => p);

            List<BelgeKalemi> kalemler = CloneBelgeKalemleri(request.Kalemler);
            // Service lines are exempt from the card check. These are lines whose MalzemeId is
            // zero or less and whose code is "HIZMET" in any letter case. Every other line must
            // have a card in malzemeMap. A line with no code is reported by its id.
            List<string> eksikMalzemeler = kalemler
                .Where(k => k != null)
                .Where(k => k.MalzemeId > 0 || !string.Equals(k.MalzemeKodu, "HIZMET", StringComparison.OrdinalIgnoreCase))
                .Where(k => !malzemeMap.ContainsKey(k.MalzemeId))
                .Select(k => string.IsNullOrWhiteSpace(k.MalzemeKodu) ? k.MalzemeId.ToString() : k.MalzemeKodu)
                .Distinct()
                .ToList();
            if (eksikMalzemeler.Count > 0)
                return KaydetYeniResult.Fail("Kayıt iptal edildi. Satırdaki malzeme kartı bulunamadı: " + string.Join(", ", eksikMalzemeler));

            // The totals stay in the sale currency. Brut2 adds discount back onto net: for
            // example, net 90 plus discount 10 gives 100.
            decimal ToplamBrutDoviz = kalemler.Sum(s => s.DovGenelTutar);
            decimal ToplamBrutDoviz2 = kalemler.Sum(s => s.DovNetTutar + s.DovIskTutari);
            decimal ToplamIskontoDoviz = kalemler.Sum(s => s.DovIskTutari);
            decimal ToplamNetDoviz = kalemler.Sum(s => s.DovNetTutar);
            decimal ToplamKdvdiDoviz = kalemler.Sum(s => s.DovKdvTutar);

            // Payment shortfalls are checked before anything is written, so a rejected sale leaves
            // no rows behind.
            string eksikTahsilatMesaji = TryGetEksikTahsilatMesaji(request);
            if (!string.IsNullOrWhiteSpace(eksikTahsilatMesaji))
                return KaydetYeniResult.Fail(eksikTahsilatMesaji);

            // ---- Belge Başlık ----
            request.Progress?.Report("Belge başlığı kaydediliyor...");
            string VeresiyeUnvanı = string.Empty;
            // A missing customer leaves the name empty. The name is joined to "Veresiye Satış"
            // without a separator.
            Cari cari = db.Cariler.Where(c => c.CariId == request.CariId).FirstOrDefault();
            if (cari != null)
                VeresiyeUnvanı = cari.Adi;

            belgeler.EklemeZamani = DateTime.Now;
            belgeler.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
            belgeler.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
            belgeler.PlasiyerId = request.TemsilciId;
            belgeler.TemsilciId = request.SatisTemsilciId;
            belgeler.No = FvFisNo;
            belgeler.Tarih = request.Tarih;
            belgeler.Turu = 7;
            belgeler.Vade = request.Tarih;
            belgeler.SirketKodu = FormMenu.SirketNo;
            belgeler.BolumKodu = FormMenu.BolumNo;
            belgeler.Masraf = 0;
            belgeler.CariId = request.CariId;
            belgeler.Durumu = 0;
            belgeler.Ozelkod = "";

            if (request.Veresiye)
            {
                // Credit sales are marked in BelgeNo and Ozelkod as well as in the description.
                belgeler.BelgeNo = "Veresiye";
                belgeler.Ozelkod = "Veresiye";
                belgeler.Aciklama = "Veresiye Satış" + VeresiyeUnvanı;
            }

            if (request.YuksekIndirimOnayli)
            {
                // Formatted with Turkish culture. For example, max 10 and applied 12.5 read as
                // "Max %10,00, Uygulanan %12,50". The note is appended after " | " when a
                // description already exists.
                string indirimNotu = string.Format(
                    CultureInfo.GetCultureInfo("tr-TR"),
                    "Yüksek indirim onayı: Max %{0:N2}, Uygulanan %{1:N2}, Kod {2}",
                    request.YuksekIndirimMaxOran,
                    request.YuksekIndirimOran,
                    request.YuksekIndirimKodu ?? string.Empty);
                belgeler.Aciklama = string.IsNullOrWhiteSpace(belgeler.Aciklama)
                    ? indirimNotu
                    : belgeler.Aciklama + " | " + indirimNotu;
            }

            // TL karşılıklar
            belgeler.GenelToplam = ToplamBrutDoviz * request.AktifKur;
            // Header amounts are the currency totals times the active rate, with no rounding. For
            // example, 100 at rate 30 stores 3000, while DovizGenelToplam keeps 100.
            belgeler.Brut = ToplamBrutDoviz2 * request.AktifKur;
            belgeler.Isk = ToplamIskontoDoviz * request.AktifKur;
            belgeler.GenelIskTutar1 = 0;
            belgeler.Net = ToplamNetDoviz * request.AktifKur;
            belgeler.Kdv = ToplamKdvdiDoviz * request.AktifKur;
            belgeler.AmbarId = GetAktifSatisAmbarId(db);
            belgeler.EkKdv = 0;
            belgeler.MiktarBrutKg = 0;
            belgeler.MiktarHacimDs = 0;
            belgeler.MiktarNetKg = 0;

            // Döviz alanları
            belgeler.DovizTuru = request.AktifDovizTuru;
            belgeler.DovizGenelToplam = ToplamBrutDoviz;
            belgeler.DovizKuru = request.AktifKur;
            // Sales to be collected on the device are saved with PerakendeDurumu 99 and
            // SirketAktarildi true. All other sales are saved with 1 and false.
            if (request.OdemeServisiCihazdanTahsilEdecek)
            {
                belgeler.SirketAktarildi = true;
                belgeler.PerakendeDurumu = 99;
            }
            else
            {
                belgeler.SirketAktarildi = false;
                belgeler.PerakendeDurumu = 1;
            }


            db.Belgeler.Add(belgeler);
            // This first save is needed for the generated BelgeId, which the account movement,
            // detail and payment rows all reference. It is still inside the transaction, so a
            // later failure rolls the header back too.
            db.SaveChanges();

            // Cari Hareketleri
            request.Progress?.Report("Cari hareket ve satış kalemleri hazırlanıyor...");
            // Only written when the document has a customer. The full GenelToplam is booked as
            // debit and as the open amount, with no credit.
            if (belgeler.CariId.HasValue)
            {
                db.CariHareketleri.Add(new CariHareketleri()
                {
                    Aciklama = belgeler.Aciklama,
                    BolumKodu = belgeler.BolumKodu,
                    CariId = belgeler.CariId,
                    PlasiyerId = belgeler.PlasiyerId,
                    HareketBelgeId = belgeler.BelgeId,
                    HareketModul = 3,
                    SirketKodu = FormMenu.SirketNo,
                    Turu = 27,
                    Tutar = belgeler.GenelToplam,

                    Tarih = belgeler.Tarih,
                    KayitTarihi = DateTime.Now,
                    No = belgeler.No,
                    Alacak = 0,
                    Borc = belgeler.GenelToplam,
                    GirisCikisKodu = -1,
                    DovizTuru = request.AktifDovizTuru,
                    DovizKuru = belgeler.DovizKuru,
                    DovizTutar = belgeler.DovizGenelToplam,
                    AcikTutar = belgeler.GenelToplam,
                    GizliBelge = false,
                });
            }

            // Satırları ekle (TL karşılıkları ile)

            // Performans: değişiklik takibi satır döngüsü içinde kapatılır
            bool autoDetectWasEnabled = db.Configuration.AutoDetectChangesEnabled;
            bool validateWasEnabled = db.Configuration.ValidateOnSaveEnabled;
            // Adding many rows with automatic change detection on is slow. Rows added through
            // DbSet.Add are still tracked while it is off.
            db.Configuration.AutoDetectChangesEnabled = false;
            db.Configuration.ValidateOnSaveEnabled = false;

            foreach (var s in kalemler)
            {
                Malzeme inFo = null;
                // Uses the same service-line rule as the missing-card check above, so the two
                // filters agree on which lines need a card.
                bool hizmetDetay = s.MalzemeId <= 0 && string.Equals(s.MalzemeKodu, "HIZMET", StringComparison.OrdinalIgnoreCase);

                if (!hizmetDetay &&
                    (!malzemeMap.TryGetValue(s.MalzemeId, out inFo) || inFo == null))
                {
                    // Returning here without committing disposes the transaction, which rolls back
                    // the header already saved.
                    return KaydetYeniResult.Fail(
                        "Kayıt iptal edildi. Satırdaki malzeme kartı bulunamadı: " +
                        (!string.IsNullOrWhiteSpace(s.MalzemeKodu) ? s.MalzemeKodu : s.MalzemeId.ToString()));
                }
                // For a cigarette card with zero VAT, the converted and rounded unit price is
                // compared with CigaretteBasePriceTl. If it is within 0.05, the constant is used
                // exactly and the line total is rebuilt from it. This stops rate rounding from
                // drifting the fixed price.
                bool cigaraTlDirektKdv = !hizmetDetay && IsCigaretteProduct(inFo) && s.KdvOran == 0 && Math.Abs(Math.Round(s.DovBirimFiyat * request.AktifKur, 2, MidpointRounding.AwayFromZero) - CigaretteBasePriceTl) <= 0.05m;
                decimal tlBirimFiyat = cigaraTlDirektKdv ? CigaretteBasePriceTl : Math.Round(s.DovBirimFiyat * request.AktifKur, 2, MidpointRounding.AwayFromZero);
                decimal genelTutar = cigaraTlDirektKdv ? Math.Round(CigaretteBasePriceTl * s.Miktar, 2, MidpointRounding.AwayFromZero) : Math.Round(s.DovGenelTutar * request.AktifKur, 2, MidpointRounding.AwayFromZero);
                decimal iskontoTutar = Math.Round(s.DovIskTutari * request.AktifKur, 2, MidpointRounding.AwayFromZero);
                // Service lines always carry a 20 percent VAT rate, whatever rate the line had.
                decimal kdvOrani = hizmetDetay ? 20 : s.KdvOran;
                decimal kdvTutari = 0, netTutar = 0;
                if (kdvOrani > 0)
                {
                    // VAT is taken out of the VAT-inclusive total. For example, 10.00 at 20% gives
                    // net 10.00 / 1.20 = 8.33 and VAT 1.67, so net plus VAT always equals
                    // genelTutar after rounding.
                    netTutar = Math.Round(genelTutar / (1 + kdvOrani / 100), 2, MidpointRounding.AwayFromZero);
                    kdvTutari = Math.Round(genelTutar - netTutar, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    netTutar = genelTutar;
                    kdvTutari = 0;
                }

                // Service lines get no MalzemeId and the unit "ADET". AnaMiktari is quantity times
                // the line's multiplier. Brut is the TL unit price times quantity, rounded to 2
                // places away from zero.
                db.BelgeDetaylari.Add(new BelgeDetaylari
                {
                    MalzemeId = hizmetDetay ? default(int?) : inFo.MalzemeId,
                    Isk1 = s.Isk1,
                    Isk2 = 0,
                    Isk3 = 0,
                    Isk4 = 0,
                    Isk5 = 0,
                    Isk6 = 0,
                    Isk7 = 0,
                    Isk8 = 0,
                    Isk1Tutar = iskontoTutar,
                    Isk2Tutar = 0,
                    Isk3Tutar = 0,
                    Isk4Tutar = 0,
                    Isk5Tutar = 0,
                    Isk6Tutar = 0,
                    Isk7Tutar = 0,
                    Isk8Tutar = 0,
                    PlasiyerId = belgeler.PlasiyerId,
                    AmbarFisAltSatiri = false,
                    AmbarKodu = "0",
                    AnaMiktari = s.Miktar * s.Carpan,
                    Miktar = s.Miktar,
                    BelgeId = belgeler.BelgeId,
                    BolumKodu = belgeler.BolumKodu,
                    Brm = hizmetDetay ? "ADET" : inFo.Brm1,
                    BrmCarpani = Fv,
                    BrmFiyati = tlBirimFiyat,
                    BrmSira = 1,
                    GenelTutar = genelTutar,
                    GirisCikisKodu = -1,
                    IskTutari = iskontoTutar,
                    KayitTarihi = DateTime.Now,
                    Kdv = kdvTutari,
                    KdvOran = kdvOrani,
                    Net = netTutar,
                    No = belgeler.No,
                    SirketKodu = belgeler.SirketKodu,
                    Tarih = belgeler.Tarih,
                    Turu = belgeler.Turu,
                    CariHesapId = belgeler.CariId ?? 0,
                    CariHesapSubeId = 0,
                    DovizBirimFiyat = s.DovBirimFiyat,
                    DovizKuru = request.AktifKur,
                    DovizTuru = request.AktifDovizTuru,
                    DovizGenelTutar = s.DovGenelTutar,
                    Masraf = 0,
                    Aciklama = hizmetDetay ? "HIZMET" : s.Aciklama,
                    DetayAciklama = BuildFastSellCurrencyDescription(s, request.AktifDovizTuru),
                    Brut = Math.Round(tlBirimFiyat * s.Miktar, 2, MidpointRounding.AwayFromZero),
                });
            }

            foreach (var od2 in request.Odemeler)
            {
                // Payments with a zero or negative currency amount are not recorded as partial
                // payment rows.
                if (od2.DovTutar > 0)
                    db.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari
                    {
                        OdemeTipi = od2.OdemeTipi,
                        OdemeTipiYazi = od2.OdemeTipiAdi,
                        SirketKodu = FormMenu.SirketNo,
                        BelgeId = belgeler.BelgeId,
                        DovizKuru = od2.DovKur,
                        DovizTuru = od2.DovizTipi,
                        DovizTuruYazi = od2.DovizTipiYazi,
                        DovizTutar = od2.DovTutar,
                    });
            }

            // Both settings are restored before the final save, so SaveChanges runs its usual
            // change detection and validation on the added rows.
            db.Configuration.AutoDetectChangesEnabled = autoDetectWasEnabled;
            db.Configuration.ValidateOnSaveEnabled = validateWasEnabled;

            // Tüm satırları tek seferde kaydet (performans için kritik)
            request.Progress?.Report("Satış detayları veritabanına yazılıyor...");
            // A single save writes the account movement, all lines and all payment rows. A failure
            // here still reaches the rollback in the catch.
            db.SaveChanges();

            request.Progress?.Report("Satış kaydı tamamlanıyor...");
            transaction.Commit();
            return KaydetYeniResult.Ok(FvFisNo, belgeler.BelgeId);
        }
        catch (Exception ex)
        {
            transaction.Rollback();
            // Only the first inner exception's message is added, on a new line.
            string hataDetay = "Kayıt sırasında bir hata oluştu: " + ex.Message;
            if (ex.InnerException != null)
                hataDetay += "\nDetay: " + ex.InnerException.Message;
            return KaydetYeniResult.Fail(hataDetay);
        }
    }

    /// <summary>
    /// Runs synchronously and returns tasks that are already completed, blocking while the waiting
    /// dialog is open. The credit-sale check reads the form's checkbox, not the saved document.
    /// </summary>
    private Task<PaymentServiceResult> TryProcessPaymentServiceForSavedSaleAsync(int belgeId, List<OdemeKalemi> odemeler)
    {
        // A missing document id and a credit sale both count as success, with no device
        // interaction.
        if (belgeId <= 0 || this.checkEditVeresiye.Checked)
            return Task.FromResult(PaymentServiceResult.Ok());

        if (!InposFeatureGate.IsPaymentServiceEnabled())
        {
            KaydetDurumYaz("Satış kaydedildi. Ödeme servisi kapalı.");
            return Task.FromResult(PaymentServiceResult.Ok());
        }

        KaydetDurumYaz("Ödeme servisi hazırlanıyor...");
        if (!FormMenu.TryStartHuginOdemeService("OndeAc", true))
            return Task.FromResult(PaymentServiceResult.Fail("Ödeme servisi başlatılamadı."));

        KaydetDurumYaz("Ödeme tipi hazırlanıyor...");
        // A null list counts as empty. Only cash (type 1) or card (type 2) payments with a
        // positive amount are kept. If none are left, a single null is added, so odeme below is
        // null and the task's Nakit stays null.
        var aktifOdemeler = (odemeler ?? new List<OdemeKalemi>())
            .Where(o => o != null && o.DovTutar.GetValueOrDefault() > 0 && IsCashOrCardPayment(o))
            .ToList();
        if (aktifOdemeler.Count == 0)
            aktifOdemeler.Add(null);

        bool cashFound = aktifOdemeler.Any(IsCashPayment);
        bool cardFound = aktifOdemeler.Any(IsCardPayment);
        // The device takes one payment type per receipt, so a mix of cash and card is rejected
        // before any task row is written.
        if (cashFound && cardFound)
            return Task.FromResult(PaymentServiceResult.Fail("Aynı fişte nakit ve kart birlikte girilmiş. Mevcut ödeme servisi tek cihaz ödeme tipiyle çalışıyor; bu fişi tek ödeme tipiyle kapatın."));

        var odeme = aktifOdemeler.FirstOrDefault();
        using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
        {
            KaydetDurumYaz("ÖKC/POS tanımı aranıyor...");
            // The first kept payment, or null, decides which POS definition is used.
            var pos = ResolvePaymentServicePos(db, odeme);
            if (pos == null)
                return Task.FromResult(PaymentServiceResult.Fail("Ödeme için POS/ÖKC tanımı bulunamadı."));

            // The document id goes into both AdisyonId and BelgeId. The task starts with no flags
            // set and a zero paid amount.
            var odemeGorevi = new RestaurantOdemeGorevleri
            {
                AdisyonId = belgeId,
                PosId = pos.Id,
                BasariliTutar = 0,
                Tarih = DateTime.Now,
                FaturaTipi = 1,
                Efatura = false,
                Basarili = false,
                BelgeId = belgeId,
                FaturaNo = string.Empty,
                Hatali = false,
                Islemde = false,
                TckVkno = string.Empty,
                Nakit = odeme == null ? default(bool?) : cashFound
            };
            db.RestaurantOdemeGorevleri.Add(odemeGorevi);
            // Saving gives the task its Id, which the waiting dialog uses to follow the task.
            db.SaveChanges();

            KaydetDurumYaz("Ödeme cihazı bekleniyor. Açılan pencereden takip edin...");
            // Failures while bringing the form to the front are ignored, so they cannot stop the
            // payment.
            try
            {
                this.BringToFront();
                this.Activate();
            }
            catch
            {
            }
            // A false result means the task failed or was cancelled. The task Id is included in
            // the message for tracing.
            if (!FormOdemeBekleme.Showbox(odemeGorevi.Id, this))
                return Task.FromResult(PaymentServiceResult.Fail("Ödeme servisi görevi başarısız veya iptal edildi. GörevId=" + odemeGorevi.Id));

            bool? odemeNakit = null;
            // A new context reads the row as it is stored now, rather than the entity already
            // tracked by db. The device side may have updated it.
            using (Erp_EntitiyEntities db2 = new Erp_EntitiyEntities())
            {
                var gorev = db2.RestaurantOdemeGorevleri
                    .Where(o => o.Id == odemeGorevi.Id)
                    .FirstOrDefault();
                if (gorev != null)
                    odemeNakit = gorev.Nakit;
            }

            KaydetDurumYaz("Ödeme onayı alındı. Yeni satış hazırlanıyor...");
            // Nakit stays null when the task row can no longer be found.
            return Task.FromResult(new PaymentServiceResult { Success = true, ErrorMessage = string.Empty, Nakit = odemeNakit });
        }
    }

    private static bool IsCashOrCardPayment(OdemeKalemi odeme)
    {
        return IsCashPayment(odeme) || IsCardPayment(odeme);
    }

    private static bool IsCashPayment(OdemeKalemi odeme)
    {
        // A null payment is neither cash nor card.
        return odeme != null && odeme.OdemeTipi == 1;
    }

    private static bool IsCardPayment(OdemeKalemi odeme)
    {
        return odeme != null && odeme.OdemeTipi == 2;
    }

    #endregion

    #region Döviz Açıklaması

    private string BuildFastSellCurrencyDescription(BelgeKalemi kalem)
    {
        // Takes the currency type and label text from the form's current state.
        return BuildFastSellCurrencyDescription(kalem, (int)this.AktifDovizTuru, this.labelControlDovizTipi.Text);
    }

    private static string BuildFastSellCurrencyDescription(BelgeKalemi kalem, int aktifDovizTuru)
    {
        // The currency text is derived from the type, so this overload needs no form state and can
        // be static.
        return BuildFastSellCurrencyDescription(kalem, aktifDovizTuru, GetDovizYaziFromTuru(aktifDovizTuru));
    }

    #endregion
}

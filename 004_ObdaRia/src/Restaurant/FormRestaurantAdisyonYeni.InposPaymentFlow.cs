/*
 * Closes the active restaurant bill through a fiscal payment device and writes the matching ledger
 * records. HandleInposPaymentFlow loads the payment types whose device check passes. When the
 * invoice checkbox is ticked, it hands off to HandleInposInvoiceCreditCloseFlow. Otherwise it
 * looks for a record already open for the bill, first across all devices and then on the chosen
 * device. The _pendingManualInposClose* fields carry state between button presses: the first press
 * warns and stores the bill, a repeated press for the same bill runs the manual fallback close,
 * and a clean check clears them before Kaydet(2, target). CreateRestaurantCardCollection and
 * CreateRestaurantCashCollection post card and cash collections in a context the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using DevExpress.XtraTab.Buttons;
using System.Data.OleDb;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using System.Net.Http;
using DevExpress.XtraEditors;
using System.Text.Json;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using static System.Net.Mime.MediaTypeNames;
using System.Data.Entity;
using Newtonsoft.Json;
using System.Management;



namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm

    {

        /// <summary>
        /// Builds a compact uppercase key for comparing labels. It trims, uppercases invariantly,
        /// folds the listed Turkish and circumflex letters to plain ASCII, and strips spaces,
        /// hyphens, underscores, dots and commas. Example: " Kart-Ödeme. 2" becomes "KARTODEME2".
        /// </summary>
        private string NormalizeBankMatcherText(string text)
        {
            // Null or blank input gives an empty string, never null, so results can be compared
            // directly.
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;

            // Uppercasing runs before the letter replacements, so lowercase letters such as ş or ç
            // are first turned into their uppercase forms and then folded.
            return text
                .Trim()
                .ToUpperInvariant()
                .Replace("İ", "I")
                .Replace("İ", "I")
                .Replace("Ş", "S")
                .Replace("Ğ", "G")
                .Replace("Ü", "U")
                .Replace("Ö", "O")
                .Replace("Ç", "C")
                .Replace("Â", "A")
                .Replace("Ê", "E")
                .Replace("Î", "I")
                .Replace("Û", "U")
                .Replace(" ", string.Empty)
                .Replace("-", string.Empty)
                .Replace("_", string.Empty)
                .Replace(".", string.Empty)
                .Replace(",", string.Empty);
        }
        /// <summary>
        /// Posts a card payment of tutar for a bill in three steps. It creates a current-account
        /// voucher, then one movement crediting the customer, and, when a POS row matches, a bank
        /// movement on that POS's bank account. Null arguments or a non-positive amount return
        /// without writing anything.
        /// </summary>
        private void CreateRestaurantCardCollection(Erp_EntitiyEntities erp, Belgeler belge, RestaurantAdisyonlar adisyon, decimal tutar, RestaurantOdemeTipleri restaurantOdemeTipi)
        {
            // The exchange rate is fixed at 1, so the currency amount written below equals tutar.
            int dovizKuru = 1;
            // Divisor that turns KomisyonOrani into a percentage in the commission line below.
            int komisyonCarpan = 100;
            if (erp == null || belge == null || adisyon == null || tutar <= 0)
                return;

            // Takes the next Cari voucher number; the counter is only advanced after the voucher
            // save succeeds, so a failing save leaves it unchanged.
            string CariFishNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);

            CariHareketFisleri fis = new CariHareketFisleri
            {
                Aciklama = "Restaurant Kredi Kartı Pos " + belge.No + " Nolu Restaurant Fişi",
                Durumu = 0,
                No = CariFishNo,
                SirketKodu = FormMenu.SirketNo,
                Tarih = belge.Tarih ?? DateTime.Now,
                Turu = 2,
                Tutar = tutar,
                BelgeNo = "Restaurant",
                BolumKodu = FormMenu.BolumNo,
                EklemeZamani = DateTime.Now,
                EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi,
                EkleyenKullaniciId = FormMenu.AktifKullanici.ID
            };
            // This save assigns fis.ID, which the account and bank movements below use as
            // HareketBelgeId.
            erp.CariHareketFisleri.Add(fis);
            erp.SaveChanges();

            Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);
            // CariId is set on the already tracked voucher after its first save; the final
            // SaveChanges writes it.
            fis.CariId = belge.CariId;

            CariHareketleri haret = new CariHareketleri();
            // The movement description is the text label of the voucher's type.
            haret.Aciklama = Erp.CariFisi_Turu_SozelGetir((short)fis.Turu);
            haret.BolumKodu = fis.BolumKodu;
            haret.CariId = fis.CariId;
            haret.HareketBelgeId = fis.ID;
            haret.HareketModul = 2;
            haret.SirketKodu = FormMenu.SirketNo;
            haret.BelgeNo = "Adisyon-" + adisyon.Id.ToString();
            haret.No = fis.No;
            haret.KayitTarihi = DateTime.Now;
            haret.Tarih = fis.Tarih;
            haret.PlasiyerId = fis.PlasiyerId;
            haret.DovizKuru = dovizKuru;
            haret.Turu = fis.Turu;
            haret.GirisCikisKodu = 1;
            // The customer account is credited with the full amount, and the open amount starts
            // equal to it.
            haret.Borc = 0;
            haret.Alacak = tutar;
            haret.Tutar = haret.Alacak;
            haret.DovizTuru = 1;
            haret.DovizTutar = tutar;
            haret.AcikTutar = haret.Alacak;
            VisaPoslar Kasa;
            // Uses the payment type's PosKodu when it is non-blank, otherwise the default TL POS
            // code from FormMenu.
            string posKodu = !string.IsNullOrWhiteSpace(restaurantOdemeTipi?.PosKodu)
                ? restaurantOdemeTipi.PosKodu
                : FormMenu.OnTanimliTLPos;

            // If no POS row has this code, the account movement is still saved, but without PosId
            // and without any bank movement.
            Kasa = erp.VisaPoslar.Where(kasam => kasam.Kodu == posKodu).FirstOrDefault();

            if (Kasa != null)
            {
                haret.PosId = Kasa.PosId;

                BankaHareketleri Bhareketi = new BankaHareketleri();

                Bhareketi.Aciklama = Kasa.Kodu + " Pos Tahsilatı ";
                Bhareketi.Alacak = 0;
                // The bank side mirrors the account credit as a debit of the same amount.
                Bhareketi.Borc = haret.Tutar;
                Bhareketi.BankaId = Kasa.BankaHesapId;
                Bhareketi.BolumKodu = fis.BolumKodu;
                Bhareketi.CariHesapNo = "";
                Bhareketi.CariIban = "";
                Bhareketi.CariId = fis.CariId;
                Bhareketi.DovizKuru = haret.DovizKuru;
                Bhareketi.DovizTuru = haret.DovizTuru;
                Bhareketi.DovizTutar = 0;
                Bhareketi.GirisCikisKodu = 1;
                Bhareketi.HareketBelgeId = fis.ID;
                Bhareketi.HareketModul = 2;
                Bhareketi.KasaId = 0;
                Bhareketi.KayitTarihi = DateTime.Now;
                // Commission is amount / 100 * rate; for example, 250 with KomisyonOrani 2 gives
                // 5.
                Bhareketi.Komisyon = haret.Tutar / komisyonCarpan * Kasa.KomisyonOrani;
                Bhareketi.No = fis.No;
                Bhareketi.PlasiyerId = fis.PlasiyerId;
                Bhareketi.SirketKodu = fis.SirketKodu;
                Bhareketi.Tarih = fis.Tarih;
                Bhareketi.Turu = 22;

                Bhareketi.Tutar = haret.Tutar;
                Bhareketi.VisaPosId = Kasa.PosId;
                // The bank movement is only added to the context here; the final SaveChanges
                // writes it together with the account movement.
                erp.BankaHareketleri.Add(Bhareketi);
            }
            haret.PerakendeFisId = belge.BelgeId;
            erp.CariHareketleri.Add(haret);
            erp.SaveChanges();
        }



        /// <summary>
        /// Posts a cash payment of tutar. It writes a cash voucher on the default TL cash box and,
        /// when the document has a customer, a matching current-account movement. Without a
        /// customer, the voucher is instead rewritten as an uncredited cash entry. The guard
        /// clauses are the same as for card payments.
        /// </summary>
        private void CreateRestaurantCashCollection(Erp_EntitiyEntities erp, Belgeler belge, RestaurantAdisyonlar adisyon, decimal tutar)
        {
            int dovizKuru = 1;
            if (erp == null || belge == null || adisyon == null || tutar <= 0)
                return;

            // Takes the next Kasa voucher number; it is advanced only after the voucher has been
            // saved.
            string KasaFishNo = Erp.YeniKayitNumarasiGetir(Erp.Modul.Kasa, 1);

            KasaFisi kasafis = new KasaFisi();
            kasafis.Aciklama = "Restaurant Nakit " + belge.No + " Nolu Restaurant Satış Fişi";
            kasafis.Alacak = 0;
            kasafis.BankaHesapId = 0;
            kasafis.BelgeNo = "Restaurant";
            kasafis.BolumKodu = FormMenu.BolumNo;
            // Borc and Toplam both carry tutar, so the cash box is debited by the full amount.
            kasafis.Borc = tutar;
            kasafis.CariFisId = 0;
            kasafis.CekSenId = 0;
            kasafis.DovizToplami = tutar;
            kasafis.DovizTuru = 1;
            kasafis.DovizKuru = dovizKuru;

            kasafis.Durumu = 0;

            // Restoran satışında varsayılan kasa TL Kasası kullanılır.
            KasaKarti kasafihc = erp.KasaKartlari.Where<KasaKarti>(kasam => kasam.KasaKodu == FormMenu.OnTanimliTLKasa && kasam.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
            // If no cash card matches the default code and company, KasaId is left unset.
            if (kasafihc != null)
                kasafis.KasaId = kasafihc.ID;

            // Kasa fişi ve idsini tablolaya yaz
            kasafis.No = KasaFishNo;
            kasafis.Ozelkod = "Restaurant Satış";
            kasafis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
            kasafis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
            kasafis.EkAciklama = "";
            kasafis.EklemeZamani = DateTime.Now;
            kasafis.PerakendeFisId = belge.BelgeId;
            kasafis.PlasiyerId = 0;
            kasafis.SirketKodu = FormMenu.SirketNo;
            kasafis.Tarih = belge.Tarih ?? DateTime.Now;
            kasafis.Toplam = tutar;

            // Nakit tahsilat Kasa Giriş Fişidir.
            kasafis.Turu = 1;

            // Kasa fişindeki cari alanı için geçerli cari bilgisi aktarılıyor.
            kasafis.CariId = belge.CariId ?? 0;

            erp.KasaFisleri.Add(kasafis);
            // Saving first gives kasafis.ID, which the account movement needs as HareketBelgeId.
            erp.SaveChanges();
            Erp.YeniKayitNumaraArtir(Erp.Modul.Kasa, 1);

            // Kasa fişi ve kasa hareketini cari ile ilişkilendir
            if (belge.CariId.HasValue && belge.CariId.Value > 0)
            {
                CariHareketleri haret = new CariHareketleri();
                haret.Aciklama = Erp.KasaFisi_Turu_SozelGetir((short)kasafis.Turu);
                haret.BolumKodu = kasafis.BolumKodu;
                haret.CariId = kasafis.CariId;
                haret.Tarih = kasafis.Tarih;
                haret.No = kasafis.No;
                haret.HareketBelgeId = kasafis.ID;
                haret.HareketModul = 4;
                haret.SirketKodu = FormMenu.SirketNo;
                haret.KayitTarihi = DateTime.Now;
                haret.PlasiyerId = kasafis.PlasiyerId;
                haret.BelgeNo = "Adisyon-" + adisyon.Id.ToString();
                haret.Turu = kasafis.Turu;
                haret.GirisCikisKodu = 1;
                haret.Borc = 0;
                // Alacak and Tutar are tutar times the voucher rate, which is 1 here, so both
                // equal tutar; DovizTutar keeps the unconverted amount.
                haret.Alacak = tutar * kasafis.DovizKuru;
                haret.Tutar = tutar * kasafis.DovizKuru;
                haret.DovizTuru = 1;
                haret.DovizKuru = kasafis.DovizKuru;
                haret.DovizTutar = tutar;
                haret.AcikTutar = haret.Alacak;
                haret.PerakendeFisId = belge.BelgeId; //perakende için
                erp.CariHareketleri.Add(haret);
                erp.SaveChanges();
                return;
            }

            // Cari seçilmeden kaydedilen perakende restoran satışları da muhasebeye nakit olarak düşer.
            kasafis.CariId = 0;
            kasafis.Turu = 20;
            erp.SaveChanges();
        }
        private void HandleInposPaymentFlow()
        {
            // Any exception from the database or device service calls ends the flow with an error
            // message rather than propagating.
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // OKC listesini Inpos ile uyumlu filtreyle çek
                    var okcList = erp.RestaurantOdemeTipleri
                        .Where(o => !string.IsNullOrEmpty(o.OkcSeriNo) || !string.IsNullOrEmpty(o.PosKodu))
                        .ToList() // Burasına geldiğimizde SQL sorusu bitmiş olur, kalanını C# (Linq to Objects) yapar
                        .Where(o => IsInposDevice(o.OkcSeriNo, o.PosKodu))
                        .ToList();

                    // With no device left after filtering, the flow stops before any bill or
                    // pending state is touched.
                    if (okcList.Count == 0)
                    {
                        FormMesaj.ShowBox("Sistemde aktif Inpos ÖKC (TSM) cihazı bulunamadı!", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // With the invoice checkbox ticked, the whole flow is delegated; neither the
                    // open-record checks nor the pending state below run.
                    if (checkEditFatura != null && checkEditFatura.Checked)
                    {
                        HandleInposInvoiceCreditCloseFlow(okcList);
                        return;
                    }

                    string inposBaseUrl = GetInposApiBaseUrl();
                    // Zero means no active bill; every status check below needs a positive id, so
                    // such a bill goes straight to device selection.
                    int adisyonId = AktifAdisyon != null ? AktifAdisyon.Id : 0;

                    // Önce aktif adisyonun TSM tarafında zaten açık bir kaydı var mı kontrol et.
                    string openStatus;
                    string openCsn;
                    // Any record for this bill found open on any device blocks a new payment.
                    if (adisyonId > 0 && TryFindInposOpenOrderStatus(inposBaseUrl, adisyonId, out openStatus, out openCsn))
                    {
                        // A stored pending id equal to this bill means the warning was already
                        // shown on an earlier press, so this press runs the manual close with the
                        // found serial and status.
                        if (_pendingManualInposCloseAdisyonId == adisyonId)
                        {
                            HandleManualInposFallbackClose(openCsn, openStatus);
                            return;
                        }

                        _pendingManualInposCloseAdisyonId = adisyonId;
                        // Zero here never equals a selected device id, which is always positive,
                        // so pending state from this branch cannot trigger the per-device manual
                        // close below.
                        _pendingManualInposCloseOdemeTipiId = 0;
                        _pendingManualInposCloseCsn = openCsn;
                        _pendingManualInposCloseStatus = openStatus;

                        FormMesaj.ShowBox(
                            "Bu adisyon TSM tarafında zaten açık görünüyor.\n\n" +
                            "Adisyon No: " + adisyonId + "\n" +
                            "Cihaz/CSN: " + (string.IsNullOrWhiteSpace(openCsn) ? "(bilinmiyor)" : openCsn) + "\n" +
                            "Durum: " + openStatus + "\n\n" +
                            "Önce cihaz ekranındaki mevcut kaydı kapatın.\n\n" +
                            "Cihazda ödeme kapandı ama Fast Sell'e bilgi gelmediyse aynı TSM kapatma butonuna tekrar basın. " +
                            "İkinci basışta onay alıp ödeme şeklini ve ÖKC'yi seçtirerek manuel kapatır.",
                            FormMesaj.MesajTuru.Bilinmeyen);
                        return;
                    }

                    // A result of zero or less means the picker was cancelled.
                    int selectedId = FormRestOdemeKapat.ShowOkcSec();
                    if (selectedId <= 0)
                        return;

                    // The chosen id must belong to one of the filtered devices; otherwise the flow
                    // ends silently.
                    var target = okcList.FirstOrDefault(x => x.Id == selectedId);
                    if (target == null)
                        return;

                    string selectedCurrentStatus;
                    // This per-device check needs a retrieved status that IsInposOpenLikeStatus
                    // treats as open.
                    if (adisyonId > 0 && !string.IsNullOrWhiteSpace(target.OkcSeriNo) && TryGetInposOrderStatus(inposBaseUrl, target.OkcSeriNo, adisyonId, out selectedCurrentStatus) && IsInposOpenLikeStatus(selectedCurrentStatus))
                    {
                        string selectedLabel = string.IsNullOrWhiteSpace(target.Aciklama) ? target.OkcSeriNo : target.Aciklama;
                        // The manual close runs on a repeated press only if both the bill and the
                        // chosen device match the stored pending values.
                        if (_pendingManualInposCloseAdisyonId == adisyonId && _pendingManualInposCloseOdemeTipiId == target.Id)
                        {
                            HandleManualInposFallbackClose(target.OkcSeriNo, selectedCurrentStatus);
                            return;
                        }

                        _pendingManualInposCloseAdisyonId = adisyonId;
                        _pendingManualInposCloseOdemeTipiId = target.Id;
                        _pendingManualInposCloseCsn = target.OkcSeriNo;
                        _pendingManualInposCloseStatus = selectedCurrentStatus;

                        FormMesaj.ShowBox(
                            "Secilen OKC cihazinda bu adisyona ait mevcut kayit var.\n\n" +
                            "Cihaz: " + selectedLabel + "\n" +
                            "Durum: " + selectedCurrentStatus + "\n\n" +
                            "OKC ekranindan var olan kaydi kapatabilirsiniz.\n\n" +
                            "Cihazda ödeme kapandı ama Fast Sell'e bilgi gelmediyse aynı TSM kapatma butonuna tekrar basın. " +
                            "İkinci basışta ödeme şeklini seçtirip hem adisyonu hem TSM izleme kaydını manuel kapatır.",
                            FormMesaj.MesajTuru.Bilinmeyen);
                        return;
                    }

                    // No open record was found, so the pending state is cleared and a later
                    // conflict starts again with a warning.
                    _pendingManualInposCloseAdisyonId = 0;
                    _pendingManualInposCloseOdemeTipiId = 0;
                    _pendingManualInposCloseCsn = null;
                    _pendingManualInposCloseStatus = null;

                    // Previous payment results are cleared before Kaydet runs in mode 2 with the
                    // chosen device.
                    _lastInposPayments.Clear();
                    Kaydet(2, target);
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Inpos Ödeme Akışında Hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }
        /// <summary>
        /// Returns null unless the document is marked e-invoice, or the document or bill closing
        /// payment type is 7. EFaturaTipi 2 maps to "EArchiveInvoice", 1 maps to "EInvoice", and
        /// anything else, including null, maps to "Invoice". A blank taxNo or document number
        /// becomes null, and SlipCount is always null.
        /// </summary>
        private InternalOrderDocumentRequest BuildInposOrderDocumentPayload(Belgeler belge, RestaurantAdisyonlar adisyon, string taxNo)
        {
            if (belge == null || !((belge.Efatura == true) || (belge.OdemeTipi ?? 0) == 7 || (adisyon?.KapanisOdemeTipi ?? 0) == 7))
                return null;

            var documentType = (belge.EFaturaTipi ?? 0) == 2
                ? "EArchiveInvoice"
                : ((belge.EFaturaTipi ?? 0) == 1 ? "EInvoice" : "Invoice");

            return new InternalOrderDocumentRequest
            {
                Type = documentType,
                Date = belge.Tarih,
                TaxNo = string.IsNullOrWhiteSpace(taxNo) ? null : taxNo,
                No = string.IsNullOrWhiteSpace(belge.No) ? null : belge.No,
                SlipCount = null
            };
        }

        /// <summary>
        /// Closes the bill as an invoice or credit sale on a device without waiting for a card or
        /// cash payment. It checks the bill, its rows and the tax number, picks the device, asks
        /// for confirmation, and then calls CloseAdisyonAsInvoiceCredit.
        /// </summary>
        private void HandleInposInvoiceCreditCloseFlow(List<RestaurantOdemeTipleri> okcList)
        {
            if (AktifAdisyon == null)
            {
                FormMesaj.ShowBox("Aktif adisyon bulunamadı.", FormMesaj.MesajTuru.Hata);
                return;
            }

            if (gridViewliste.DataRowCount == 0)
            {
                FormMesaj.ShowBox("Hiç ürün yok!", FormMesaj.MesajTuru.Hata);
                return;
            }

            // After non-digits are removed, only a 10- or 11-digit number is accepted.
            string vknTckn = OnlyDigits(textEditVkNoTck?.Text ?? "");
            if (vknTckn.Length != 10 && vknTckn.Length != 11)
            {
                FormMesaj.ShowBox("Faturalı/veresiye kapanış için geçerli VKN/TCKN giriniz.", FormMesaj.MesajTuru.Hata);
                return;
            }

            RestaurantOdemeTipleri target = null;
            string currentStatus = null;
            string lockedCsn = null;
            string inposBaseUrl = GetInposApiBaseUrl();
            int adisyonId = AktifAdisyon.Id;

            // If a record for this bill is already open with a known serial, that device is reused
            // without prompting; serials are matched case-insensitively.
            if (TryFindInposOpenOrderStatus(inposBaseUrl, adisyonId, out currentStatus, out lockedCsn) && !string.IsNullOrWhiteSpace(lockedCsn))
            {
                target = okcList.FirstOrDefault(x => string.Equals(x.OkcSeriNo, lockedCsn, StringComparison.OrdinalIgnoreCase));
            }

            // The picker is shown when no open record was found, its serial is blank, or that
            // serial is not among the filtered devices.
            if (target == null)
            {
                int selectedId = FormRestOdemeKapat.ShowOkcSec();
                if (selectedId <= 0)
                    return;

                target = okcList.FirstOrDefault(x => x.Id == selectedId);
            }

            // The picked id did not match any filtered device.
            if (target == null)
            {
                FormMesaj.ShowBox("Seçilen Inpos ÖKC cihazı bulunamadı.", FormMesaj.MesajTuru.Hata);
                return;
            }

            string selectedLabel = string.IsNullOrWhiteSpace(target.Aciklama) ? target.OkcSeriNo : target.Aciklama;
            // Only a result of "1" continues; any other result ends the flow without closing.
            if (FormMesaj.ShowBox(
                    "Bu adisyon faturalı/veresiye olarak kapatılacak.\n\n" +
                    "Adisyon No: " + adisyonId + "\n" +
                    "Cihaz: " + selectedLabel + "\n" +
                    "VKN/TCKN: " + vknTckn + "\n\n" +
                    "TSM üzerinde kart/nakit tahsilat beklenmeyecek; cari borç açık kalacak.\n\n" +
                    "Devam edilsin mi?",
                    "Faturalı / Veresiye TSM Kapatma",
                    999999,
                    Color.Orange,
                    "Evet, kapat",
                    "Vazgeç",
                    FormMesaj.MesajTuru.Soru) != "1")
            {
                return;
            }

            // Passes the chosen device together with the status returned by the open-record
            // lookup.
            CloseAdisyonAsInvoiceCredit(target, currentStatus);
        }
    }
}

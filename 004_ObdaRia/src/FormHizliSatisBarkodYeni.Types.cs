/*
 * Holds the data shapes the quick-sale barcode form passes around, and a process-wide cache of
 * active materials and accounts. The data shapes are a save request and its result, a payment
 * service result, and grid models for payments, currency totals and document lines. The cache
 * keeps two DataTables tagged with the company code they were loaded for. YukleAsync runs at most
 * one background load at a time, and YukleSync queries both tables before swapping them in
 * together under one lock. Invalidate clears them, so Hazir fails until the next load.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using ErpEntityLibrary;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Threading.Tasks;
using Kutuphanem;
using ObdaRia.Services;
using ObdaRia.SessionHelpers;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : XtraForm
    {
        /// <summary>
        /// Static, so this lock and the flag below are shared by every instance of the form in the
        /// process rather than per window.
        /// </summary>
        private static readonly object AnyDeskBakimLock = new object();
        private static bool _anyDeskBakimiBuOturumdaBaslatildi = false;
        private const decimal TahsilatKarsilastirmaEpsilon = 0.01m;
        private const decimal CigaretteBasePriceTl = 115m;

        /// <summary>
        /// Property bag for one price row: the price, its optional currency and validity window,
        /// and the payment and account codes it is matched against.
        /// </summary>
        internal sealed class FiyatDebugRow
        {
            public int ID { get; set; }
            public decimal Fiyat { get; set; }
            public int? DovizTuru { get; set; }
            public DateTime? BaslangicTarihi { get; set; }
            public DateTime? BitisTarihi { get; set; }
            public string OdemeKodu { get; set; }
            public string CariKodu { get; set; }
            public string CariGrupKodu { get; set; }
            public string CariAltGrupKodu { get; set; }
            public string CariOzelKod1 { get; set; }
            public string CariOzelKod2 { get; set; }
            public string CariOzelKod3 { get; set; }
            public string CariOzelKod4 { get; set; }
            public string CariOzelKod5 { get; set; }
        }

        /// <summary>
        /// Per-collection limit details; BlokEsikFazla combines the two candidate margins.
        /// </summary>
        private sealed class TahsilatBlokDetay
        {
            public decimal YuzdeOnTaban;
            public decimal BirimSlackAktifDoviz;
            public int BirimSlackDovizTipi;

            /// <summary>
            /// Takes the larger margin, e.g. YuzdeOnTaban 12.5 and BirimSlackAktifDoviz 20 give 20.
            /// </summary>
            public decimal BlokEsikFazla => Math.Max(YuzdeOnTaban, BirimSlackAktifDoviz);
        }
    }

    /// <summary>
    /// Input bundle for a save; Kalemler and Odemeler carry the document lines and payments, and
    /// Progress receives text status updates.
    /// </summary>
    internal class KaydetYeniRequest
    {
        public int TemsilciId { get; set; }
        public string FisNo { get; set; }
        public bool Veresiye { get; set; }
        public int CariId { get; set; }
        public DateTime Tarih { get; set; }
        public short AktifDovizTuru { get; set; }
        public decimal AktifKur { get; set; }
        public int SatisTemsilciId { get; set; }
        public bool OdemeServisiCihazdanTahsilEdecek { get; set; }
        public System.Collections.Generic.List<BelgeKalemi> Kalemler { get; set; }
        public System.Collections.Generic.List<OdemeKalemi> Odemeler { get; set; }
        public bool YuksekIndirimOnayli { get; set; }
        public string YuksekIndirimKodu { get; set; }
        public decimal YuksekIndirimMaxOran { get; set; }
        public decimal YuksekIndirimOran { get; set; }
        public IProgress<string> Progress { get; set; }
    }

    internal class KaydetYeniResult
    {
        public bool Success { get; set; }
        public string FisNo { get; set; }
        public int BelgeId { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Fail below leaves FisNo null and BelgeId 0, so callers should check Success before
        /// reading them.
        /// </summary>
        public static KaydetYeniResult Ok(string fisNo, int belgeId)
        {
            return new KaydetYeniResult { Success = true, FisNo = fisNo, BelgeId = belgeId };
        }

        public static KaydetYeniResult Fail(string errorMessage)
        {
            return new KaydetYeniResult { Success = false, ErrorMessage = errorMessage };
        }
    }
    /// <summary>
    /// Ok sets ErrorMessage to an empty string rather than null; neither factory sets Nakit, so it
    /// stays null unless assigned afterwards.
    /// </summary>
    internal class PaymentServiceResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public bool? Nakit { get; set; }

        public static PaymentServiceResult Ok()
        {
            return new PaymentServiceResult { Success = true, ErrorMessage = string.Empty };
        }

        public static PaymentServiceResult Fail(string errorMessage)
        {
            return new PaymentServiceResult { Success = false, ErrorMessage = errorMessage };
        }
    }
    /// <summary>
    /// Ödemelerin grid'a taşınan sade modeli (UI DTO).
    /// </summary>
    public class OdemeKalemi
    {
        /// <summary>Ödeme yönteminin kodu (ör: "101")</summary>
        public int OdemeTipi { get; set; }

        /// <summary>Ödeme tutarı (döviz bazında)</summary>
        public decimal? DovTutar { get; set; }

        /// <summary>Kullanılan döviz kuru</summary>
        public decimal DovKur { get; set; }

        /// <summary>Ödemenin göstererek adı (ör: "Nakit")</summary>
        public string OdemeTipiAdi { get; set; }

        public string KasaKodu { get; set; }
        public string PosKodu { get; set; }

        /// <summary>Ödeme yapılan dövizin cinsi (ör: "USD")</summary>
        public string DovizTipiYazi { get; set; }

        /// <summary>Ödemenin Dövizin Sayısal Değeri (1=TL, 2=USD, 3=EURO, vb.)</summary>
        public int DovizTipi { get; set; }
    }

    /// <summary>
    /// Belge altına taşınan sade ödeme modeli.
    /// </summary>
    public class DovizliToplam
    {
        /// <summary>Ödeme yapılan dövizin sayısal değeri (ör: 2 = USD)</summary>
        public int DovizTuru { get; set; }

        /// <summary>Ödeme yapılan dövizin cinsi (ör: "USD")</summary>
        public string DovizTuruYazi { get; set; }

        /// <summary>Ödenen tutar (döviz bazında)</summary>
        public decimal DovizTutar { get; set; }

        /// <summary>Kalan tutar</summary>
        public decimal Kalan { get; set; }

        /// <summary>Tarih bazlı pariteden alınan kur</summary>
        public decimal DovKur { get; set; }

        /// <summary>O anki pariteden gelen Çapraz Kur</summary>
        public decimal CaprazKur { get; set; }
    }

    /// <summary>
    /// Belge Kalemleri içi
    /// </summary>
    public class BelgeKalemi
    {
        public decimal Miktar { get; set; }
        public int MalzemeId { get; set; }
        public decimal Carpan { get; set; }
        public decimal Kur { get; set; }
        public decimal Isk1 { get; set; }
        public decimal DovBirimFiyat { get; set; }
        /// <summary>
        /// Derived on each read as DovGenelTutar / Miktar, e.g. 118 / 2 gives 59. Decimal division
        /// throws DivideByZeroException when Miktar is 0.
        /// </summary>
        public decimal DovKdvliBirimFiyat => DovGenelTutar / Miktar;
        public decimal DovIskTutari { get; set; }
        public decimal DovNetTutar { get; set; }
        public decimal DovKdvTutar { get; set; }
        public decimal DovGenelTutar { get; set; }
        public decimal KdvOran { get; set; }
        public string MalzemeKodu { get; set; }
        public string MalzemeAdi { get; set; }
        public string Barkodu { get; set; }
        public string Brm { get; set; }
        public string Aciklama { get; set; }
    }
    /// <summary>
    /// Lazily filled cache of active materials and accounts for one company code at a time, shared
    /// by every caller in the process.
    /// </summary>
    internal static class HizliSatisVeriOnbellek
    {
        /// <summary>
        /// Guards all five fields. Monitor locks are reentrant, so YukleAsync can call Hazir while
        /// already holding it.
        /// </summary>
        private static readonly object _lock = new object();
        private static DataTable _malzemeler;
        private static DataTable _cariler;
        private static DateTime _yuklenmeTarihi = DateTime.MinValue;
        private static string _yuklenmisSirketKodu;
        private static Task _yuklemeTask;

        /// <summary>
        /// True only when both tables are loaded and were loaded for this company code. The
        /// comparison is ordinal and treats null as empty, so a load for null also satisfies a
        /// request for "".
        /// </summary>
        public static bool Hazir(string sirketKodu)
        {
            lock (_lock)
            {
                return _malzemeler != null && _cariler != null && string.Equals(_yuklenmisSirketKodu ?? string.Empty, sirketKodu ?? string.Empty, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Returns the cached table instance itself, or null before the first load or after
        /// Invalidate.
        /// </summary>
        public static DataTable MalzemelerGetir()
        {
            lock (_lock)
            {
                return _malzemeler;
            }
        }

        public static DataTable CarilerGetir()
        {
            lock (_lock)
            {
                return _cariler;
            }
        }

        /// <summary>
        /// DateTime.MinValue until a load finishes and again after Invalidate.
        /// </summary>
        public static DateTime YuklenmeTarihi
        {
            get { lock (_lock) { return _yuklenmeTarihi; } }
        }

        /// <summary>
        /// Leaves _yuklemeTask alone, so a load already running still publishes its tables when it
        /// finishes.
        /// </summary>
        public static void Invalidate()
        {
            lock (_lock)
            {
                _malzemeler = null;
                _cariler = null;
                _yuklenmisSirketKodu = null;
                _yuklenmeTarihi = DateTime.MinValue;
            }
        }

        /// <summary>
        /// A load already in progress is returned as is, whatever company code it was started for.
        /// Only when none is running does a new background load start.
        /// </summary>
        public static Task YukleAsync(string sirketKodu)
        {
            lock (_lock)
            {
                if (Hazir(sirketKodu))
                    return Task.CompletedTask;
                if (_yuklemeTask != null && !_yuklemeTask.IsCompleted)
                    return _yuklemeTask;

                _yuklemeTask = Task.Run(() =>
                {
                    // The empty catch makes the task complete normally even when loading fails.
                    // The fields keep their previous values, so callers should check Hazir after
                    // awaiting.
                    try { YukleSync(sirketKodu); }
                    catch { }
                });
                return _yuklemeTask;
            }
        }

        /// <summary>
        /// Runs both queries on the calling thread without holding the lock, then publishes the
        /// results together.
        /// </summary>
        public static void YukleSync(string sirketKodu)
        {
            // Doubles single quotes so the code fits inside the SQL string literal, e.g. O'K
            // becomes O''K.
            string sirketKoduSql = (sirketKodu ?? string.Empty).Replace("'", "''");
            // Takes the barcode marked BirimSira=1 for the material in the same company, and falls
            // back to any barcode of that material when there is none. Only active materials of
            // types 0 to 3 are read.
            string malzemeSql = "SELECT Kodu,Adi,Brm1,MalzemeId,Barkod=ISNULL((select top 1 Barkod from MalzemeBarkodlari where MalzemeId=Malzemeler.MalzemeId and SirketKodu=Malzemeler.SirketKodu and BirimSira=1),(select top 1 Barkod from MalzemeBarkodlari where MalzemeId=Malzemeler.MalzemeId and SirketKodu=Malzemeler.SirketKodu)) FROM Malzemeler WHERE Turu in (0,1,2,3) and Aktif=1 AND SirketKodu='" + sirketKoduSql + "'";
            var malzemeler = new DataTable();
            Datatable_islem.data_tablo_doldur_sql_d_source_met(malzemeler, malzemeSql);

            // Only active accounts of types 0 to 2 for the same company are read.
            string cariSql = "SELECT Kodu,Adi,TckNo,VergiNo,CariId FROM Cariler WHERE Turu in (0,1,2) and Aktif=1 AND SirketKodu='" + sirketKoduSql + "'";
            var cariler = new DataTable();
            Datatable_islem.data_tablo_doldur_sql_d_source_met(cariler, cariSql);

            // The tables, company code and load time are replaced in one locked step, so Hazir
            // never sees tables paired with a different company code.
            lock (_lock)
            {
                _malzemeler = malzemeler;
                _cariler = cariler;
                _yuklenmisSirketKodu = sirketKodu;
                _yuklenmeTarihi = DateTime.Now;
            }
        }
    }
}

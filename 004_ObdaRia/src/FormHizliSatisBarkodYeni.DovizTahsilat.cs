/*
 * Handles the quick-sale form's timer work, automatic salesperson logout after idle time, saving
 * and restoring payment row order, and checks that the payments cover the sale total across
 * currencies. On each timer tick the form refreshes the date and header, runs the idle-logout
 * check and may schedule a pending central update on the main menu form. Payment row order is
 * written to a per-company, per-warehouse text file as semicolon-joined composite keys. When it is
 * applied back, the list is read either as composite keys or as plain integer payment types.
 * Collection checks convert payment rows into the active currency, round them to two decimals,
 * compare within an epsilon, and apply whole-unit rules when a TRY sale is paid in foreign cash.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using static ObdaRia.FormMenu;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each tick sets the date editor to the current time, refreshes the sales header and runs
        /// the idle-logout check. The pending-update scheduling is wrapped separately, so a failure
        /// there is logged silently instead of escaping the tick handler.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            dateEditTarih.DateTime = DateTime.Now;
            SatisBilgileriBasliginiYenile();
            HizliSatisOtoKartLogoutKontrolEt();
            try
            {
                // frmana is checked for null and disposal before its pending-update flag is read,
                // because the menu form can be gone while this form still ticks.
                if (frmana != null && !frmana.IsDisposed && frmana.BekleyenMerkezGuncellemeTetigiVar)
                {
                    frmana.TryScheduleBekleyenMerkezGuncelleme(this);
                }
            }
            catch (Exception exBekleyen)
            {
                LogSessizHata("Hızlı Satış - Bekleyen merkez güncelleme zamanlayıcı", exBekleyen);
            }
        }

        /// <summary>
        /// The flag _hizliSatisOtoKartLogoutCalisiyor stops a new logout from starting while the
        /// card prompt of a previous one is still running. When the form is busy or has content,
        /// the last-activity time is reset, so idle time only starts counting once the form is
        /// empty and free.
        /// </summary>
        private void HizliSatisOtoKartLogoutKontrolEt()
        {
            try
            {
                if (!IsHizliSatisOtoKartLogoutAktif() || _hizliSatisOtoKartLogoutCalisiyor)
                {
                    return;
                }

                // A duration of zero or less switches the idle logout off, even when the feature
                // is enabled.
                int sureSn = GetHizliSatisOtoKartLogoutSuresi();
                if (sureSn <= 0)
                {
                    return;
                }

                if (!HizliSatisOtoKartLogoutIcinUygunMu())
                {
                    HizliSatisKullaniciAktivitesiKaydet();
                    return;
                }

                // The elapsed time is measured with UtcNow, so the stored last-activity time must
                // also be in UTC. For example, with a 120 s limit and the last activity 130 s ago,
                // the elapsed value is 130, which is not below 120, so the logout runs.
                double bosteGecenSn = (DateTime.UtcNow - _hizliSatisSonKullaniciAktivitesiUtc).TotalSeconds;
                if (bosteGecenSn < sureSn)
                {
                    return;
                }

                HizliSatisOtoKartLogoutCalistir();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Otomatik satıcı kartı zamanlayıcı", ex);
            }
        }

        /// <summary>
        /// The form counts as idle-eligible only when no save is running, no payment warning is
        /// shown, no card-wait overlay or card-read form is visible, the cart is empty and no
        /// payment row holds a positive amount.
        /// </summary>
        private bool HizliSatisOtoKartLogoutIcinUygunMu()
        {
            if (_kaydetIslemiDevamEdiyor || _odemeTutariUyarisiGosteriliyor)
            {
                return false;
            }

            // Ekranda başka bir modal/işlem varsa arka planda satıcı kartı okutma ekranı açılmasın.
            if (_kartBeklemeOverlayPanel != null && !_kartBeklemeOverlayPanel.IsDisposed && _kartBeklemeOverlayPanel.Visible)
            {
                return false;
            }

            FormPerakendeSaticiKartOkut acikKartFormu = FormPerakendeSaticiKartOkut.AktifKartOkutForm;
            if (acikKartFormu != null && !acikKartFormu.IsDisposed && acikKartFormu.Visible)
            {
                return false;
            }

            // Sepet doluysa boş hareket beklemesinde otomatik çıkış yapılmaz.
            if (BelgeKalemiList != null && BelgeKalemiList.Count > 0)
            {
                return false;
            }

            // Null rows are skipped and a null DovTutar counts as 0, so only a real positive
            // amount blocks the logout.
            if (odemekalemleri != null && odemekalemleri.Any(o => o != null && o.DovTutar.GetValueOrDefault() > 0m))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The salesperson is cleared and the header updated before the card prompt, so the screen
        /// shows no salesperson while it waits. Only a positive id from the card read is written to
        /// both the form and FormMenu.AktifTemsilciId; otherwise the salesperson stays 0. The
        /// finally block always releases the guard flag, restarts the idle window and returns focus
        /// to the barcode field, ignoring focus errors.
        /// </summary>
        private void HizliSatisOtoKartLogoutCalistir()
        {
            _hizliSatisOtoKartLogoutCalisiyor = true;
            try
            {
                SatisTemsilciId = 0;
                SatisTemsilciBasliginiGuncelle();

                int oturumAcanTemsilciId = SaticiKartOkuDurumGostererek("Satıcı Kartı Okutunuz", "Kart okutma bekleniyor...", true, false, false, false);
                if (oturumAcanTemsilciId > 0)
                {
                    SatisTemsilciId = oturumAcanTemsilciId;
                    FormMenu.AktifTemsilciId = oturumAcanTemsilciId;
                    SatisTemsilciBasliginiGuncelle();
                }
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Otomatik satıcı kartı okutma", ex);
            }
            finally
            {
                _hizliSatisOtoKartLogoutCalisiyor = false;
                HizliSatisKullaniciAktivitesiKaydet();
                try { ForceBarkodFocus(); } catch { }
            }
        }
        /// <summary>
        /// Builds a path such as Config\OdemeSiralama_Sirket5_AmbarA_1.txt for company 5 and
        /// warehouse code " A-1 ". The code is trimmed to "A-1" and every non-letter, non-digit
        /// character becomes '_'. A blank code becomes "DEFAULT". If the Config folder cannot be
        /// created, the file goes directly into the application's startup folder.
        /// </summary>
        private string GetOdemeSiralamaDosyaYolu(string odemeAmbarKodu)
        {
            string sirketNo = FormMenu.SirketNo.ToString();
            string ambarSafe = new string((string.IsNullOrWhiteSpace(odemeAmbarKodu) ? "DEFAULT" : odemeAmbarKodu.Trim())
                .Select(ch => char.IsLetterOrDigit(ch) ? ch : '_').ToArray());
            string configDir = Path.Combine(Application.StartupPath, "Config");
            try
            {
                if (!Directory.Exists(configDir))
                {
                    Directory.CreateDirectory(configDir);
                }
            }
            catch
            {
                configDir = Application.StartupPath;
            }

            return Path.Combine(configDir, "OdemeSiralama_Sirket" + sirketNo + "_Ambar" + ambarSafe + ".txt");
        }

        /// <summary>
        /// Splits on ';', trims each token and drops blank ones, keeping order and duplicates. For
        /// example, "a; ;b" gives [a, b], and null or blank input gives an empty list.
        /// </summary>
        private static List<string> ParseOdemeSiraListesi(string hamSira)
        {
            var siraList = new List<string>();
            if (string.IsNullOrWhiteSpace(hamSira))
            {
                return siraList;
            }

            var tokens = hamSira.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var token in tokens)
            {
                var t = (token ?? string.Empty).Trim();
                if (!string.IsNullOrWhiteSpace(t))
                {
                    siraList.Add(t);
                }
            }
            return siraList;
        }

        /// <summary>
        /// Keeps only tokens that parse as integers, in their original order. Other tokens are
        /// dropped silently, so "3;x;1" gives [3, 1].
        /// </summary>
        private static List<int> ParseLegacyOdemeTipiSirasi(List<string> tokens)
        {
            var siraList = new List<int>();
            if (tokens == null)
            {
                return siraList;
            }

            foreach (var token in tokens)
            {
                int odemeTipi;
                if (int.TryParse((token ?? string.Empty).Trim(), out odemeTipi))
                {
                    siraList.Add(odemeTipi);
                }
            }
            return siraList;
        }

        /// <summary>
        /// The key has the form OdemeTipi|DovizTipi|KASA|POS|NAME, with the text parts trimmed and
        /// upper-cased invariantly. For example, type 1, currency 2, kasa "k1", null POS and name
        /// "Nakit" give "1|2|K1||NAKIT". SaveOdemeSirasi and ApplySavedOdemeSirasi both use this
        /// key, so any change to the format breaks matching of saved files. A null row gives an
        /// empty key.
        /// </summary>
        private static string BuildOdemeSiraKey(OdemeKalemi odeme)
        {
            if (odeme == null)
            {
                return string.Empty;
            }

            string kasa = (odeme.KasaKodu ?? string.Empty).Trim().ToUpperInvariant();
            string pos = (odeme.PosKodu ?? string.Empty).Trim().ToUpperInvariant();
            string odemeAdi = (odeme.OdemeTipiAdi ?? string.Empty).Trim().ToUpperInvariant();
            return string.Join("|", odeme.OdemeTipi, odeme.DovizTipi, kasa, pos, odemeAdi);
        }

        /// <summary>
        /// A list in which no token contains '|' is treated as the older integer-type format.
        /// Otherwise each key maps to the index of its first occurrence, case-insensitively. Rows
        /// are sorted by that index, rows without a saved key go last, and ties are broken by
        /// OdemeTipi and then DovizTipi. For example, with saved "1|1|K1||NAKIT;2|1||P1|KART", the
        /// order becomes NAKIT, KART, then any unknown row.
        /// </summary>
        private static void ApplySavedOdemeSirasi(List<OdemeKalemi> liste, List<string> sira)
        {
            if (liste == null || liste.Count == 0 || sira == null || sira.Count == 0)
            {
                return;
            }

            if (sira.All(x => x != null && !x.Contains("|")))
            {
                ApplyLegacyOdemeTipiSirasi(liste, ParseLegacyOdemeTipiSirasi(sira));
                return;
            }

            var siraMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < sira.Count; i++)
            {
                string key = (sira[i] ?? string.Empty).Trim();
                if (!string.IsNullOrWhiteSpace(key) && !siraMap.ContainsKey(key))
                {
                    siraMap.Add(key, i);
                }
            }

            // List.Sort is not stable, so rows that are equal on position, OdemeTipi and DovizTipi
            // may swap places from one run to the next.
            liste.Sort((a, b) =>
            {
                string aKey = BuildOdemeSiraKey(a);
                string bKey = BuildOdemeSiraKey(b);
                int aOrder = siraMap.ContainsKey(aKey) ? siraMap[aKey] : int.MaxValue;
                int bOrder = siraMap.ContainsKey(bKey) ? siraMap[bKey] : int.MaxValue;
                int result = aOrder.CompareTo(bOrder);
                if (result != 0)
                {
                    return result;
                }
                result = a.OdemeTipi.CompareTo(b.OdemeTipi);
                if (result != 0)
                {
                    return result;
                }
                return a.DovizTipi.CompareTo(b.DovizTipi);
            });
        }

        /// <summary>
        /// Sorts by the position of each row's OdemeTipi in the saved list; if a type appears more
        /// than once, its first position is used. With sira [3, 1], rows of types 1, 2 and 3 come
        /// out as 3, 1, 2, because type 2 is unlisted and goes last.
        /// </summary>
        private static void ApplyLegacyOdemeTipiSirasi(List<OdemeKalemi> liste, List<int> sira)
        {
            if (liste == null || liste.Count == 0 || sira == null || sira.Count == 0)
            {
                return;
            }

            var siraMap = new Dictionary<int, int>();
            for (int i = 0; i < sira.Count; i++)
            {
                if (!siraMap.ContainsKey(sira[i]))
                {
                    siraMap.Add(sira[i], i);
                }
            }

            liste.Sort((a, b) =>
            {
                int aOrder = siraMap.ContainsKey(a.OdemeTipi) ? siraMap[a.OdemeTipi] : int.MaxValue;
                int bOrder = siraMap.ContainsKey(b.OdemeTipi) ? siraMap[b.OdemeTipi] : int.MaxValue;
                int result = aOrder.CompareTo(bOrder);
                if (result != 0)
                {
                    return result;
                }
                result = a.OdemeTipi.CompareTo(b.OdemeTipi);
                if (result != 0)
                {
                    return result;
                }
                return a.DovizTipi.CompareTo(b.DovizTipi);
            });
        }

        /// <summary>
        /// Writes the current order of odemekalemleri as keys joined by ';', overwriting the file.
        /// Any failure is swallowed, so a failed save never interrupts the caller. A null row adds
        /// an empty token, which ParseOdemeSiraListesi later drops.
        /// </summary>
        private void SaveOdemeSirasi(string odemeAmbarKodu)
        {
            try
            {
                string serializedOrder = string.Join(";", odemekalemleri.Select(BuildOdemeSiraKey));
                File.WriteAllText(GetOdemeSiralamaDosyaYolu(odemeAmbarKodu), serializedOrder);
            }
            catch
            {
            }
        }

                private async void simpleButtonKaydetYeni_Click(object sender, EventArgs e)
        {
            await KaydetYeniAsync();
        }

        /// <summary>
        /// AktifDovizTuru values 2 to 5 map to USD, EUR, SAR and GBP. Any other value, including 1,
        /// is reported as TRY. DovizTipiKisaYazi uses the same mapping for any given type.
        /// </summary>
        private string GetAktifDovizYazi()
        {
            if (AktifDovizTuru == 2)
            {
                return "USD";
            }
            if (AktifDovizTuru == 3)
            {
                return "EUR";
            }
            if (AktifDovizTuru == 4)
            {
                return "SAR";
            }
            if (AktifDovizTuru == 5)
            {
                return "GBP";
            }
            return "TRY";
        }

        /// <summary>
        /// Trims the code, upper-cases it and folds the aliases TL to TRY and EURO to EUR. Null
        /// becomes an empty string.
        /// </summary>
        private static string NormalizeDovizKodu(string kod)
        {
            string k = (kod ?? string.Empty).Trim().ToUpperInvariant();
            if (k == "TL") return "TRY";
            if (k == "EURO") return "EUR";
            return k;
        }

        /// <summary>
        /// Codes are compared after normalization, so "tl" matches "TRY" and "Euro" matches "eur".
        /// </summary>
        private static bool DovizKodlariEslesiyor(string sol, string sag)
        {
            return string.Equals(
                NormalizeDovizKodu(sol),
                NormalizeDovizKodu(sag),
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A row is compatible when its currency text, falling back on DovizTipi when the text is
        /// blank, matches the sale currency. It also matches when the sale is in a foreign currency
        /// and the row's DovizTipi equals AktifDovizTuru. That second check never applies to TRY
        /// sales, where AktifDovizTuru is 1 or less.
        /// </summary>
        private bool OdemeSatiriSatisDoviziIleUyumlu(OdemeKalemi odeme, string satisDovizi)
        {
            if (odeme == null)
            {
                return false;
            }

            if (DovizKodlariEslesiyor(OdemeSatirininDovizYazi(odeme), satisDovizi))
            {
                return true;
            }

            // Bazı yerel grid satırlarında DovizTipiYazi boş/yanlış kalabiliyor.
            // Gerçek ödeme alanı tipi faturadaki para birimi ile aynıysa uyumlu kabul et.
            if (AktifDovizTuru > 1 && odeme.DovizTipi == AktifDovizTuru)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only rows with a positive amount are checked. The method returns false as soon as one
        /// checked row is incompatible, and also when there are no such rows at all, so an empty or
        /// all-zero list is never reported as compatible.
        /// </summary>
        private bool TumTahsilatlarSatisDoviziIleUyumlu(IEnumerable<OdemeKalemi> odemeler, string satisDovizi)
        {
            if (odemeler == null)
            {
                return false;
            }

            bool adet = false;
            foreach (var o in odemeler)
            {
                if (o == null || !o.DovTutar.HasValue || o.DovTutar.Value <= 0)
                {
                    continue;
                }
                adet = true;
                if (!OdemeSatiriSatisDoviziIleUyumlu(o, satisDovizi))
                {
                    return false;
                }
            }

            return adet;
        }

        /// <summary>
        /// The maximum change allowed comes from TahsilatParaUstuMaxBirim, which defaults to 2, and
        /// values below 1 fall back to 2. For TRY the limit is the largest of 0.50, 10% of the
        /// total and that unit value: a 150 TRY sale allows max(0.50, 15, 2) = 15. For other
        /// currencies it is the unit value or 25% of the total rounded up, whichever is larger:
        /// 7.20 USD gives max(2, ceil(1.8)) = 2, and 40 USD gives 10.
        /// </summary>
        private decimal HesaplaParaUstuLimiti(decimal satisToplami, string satisDovizi)
        {
            int paraUstuMaxBirim = RuntimeConfigDefaults.GetInt("TahsilatParaUstuMaxBirim", 2);
            if (paraUstuMaxBirim < 1)
            {
                paraUstuMaxBirim = 2;
            }

            if (string.Equals(satisDovizi, "TRY", StringComparison.OrdinalIgnoreCase))
            {
                return Math.Max(0.50m, Math.Max(satisToplami * 0.10m, paraUstuMaxBirim));
            }

            return Math.Max(paraUstuMaxBirim, Math.Ceiling(satisToplami * 0.25m));
        }

        /// <summary>
        /// Adds each row as converted by ConvertOdemeTutariToAktifDoviz, using the form's own rate
        /// fields. Unlike the static overload it does not skip zero or negative amounts, so a
        /// negative row lowers the total. Null rows add 0.
        /// </summary>
        private decimal HesaplaOdemeToplamiAktifDoviz(IEnumerable<OdemeKalemi> odemeler)
        {
            decimal toplamAktifDoviz = 0m;
            if (odemeler == null)
            {
                return toplamAktifDoviz;
            }

            foreach (var o in odemeler)
            {
                toplamAktifDoviz += ConvertOdemeTutariToAktifDoviz(o);
            }

            return toplamAktifDoviz;
        }

        /// <summary>Tahsilat ve para üstü karşılaştırması için 2 ondalık (kuruş).</summary>
        private static decimal IkiHaneTahsilat(decimal tutar)
        {
            return TahsilatYuvarla(tutar);
        }

        /// <summary>
        /// Works without form state: each row uses its own DovKur, the result is divided by the
        /// given active rate, and a rate of 0 or less counts as 1. Rows with null or non-positive
        /// amounts are skipped. For example, 10 USD at DovKur 32 gives 320 with aktifKur 1, or
        /// about 9.14 with aktifKur 35.
        /// </summary>
        private static decimal HesaplaOdemeToplamiAktifDoviz(IEnumerable<OdemeKalemi> odemeler, decimal aktifKur)
        {
            decimal toplam = 0m;
            if (odemeler == null)
            {
                return toplam;
            }

            if (aktifKur <= 0m)
            {
                aktifKur = 1m;
            }

            foreach (var o in odemeler)
            {
                if (o == null || !o.DovTutar.HasValue || o.DovTutar.Value <= 0m)
                {
                    continue;
                }

                decimal odemeKuru = o.DovKur <= 0m ? 1m : o.DovKur;
                toplam += (o.DovTutar.Value * odemeKuru) / aktifKur;
            }

            return toplam;
        }

        /// <summary>
        /// Returns true only when every positive row is in one currency that differs from the
        /// active one and their raw sum covers the sale total converted into that currency, within
        /// TahsilatKarsilastirmaEpsilon. A DovizTipi of 0 or less counts as 1. The first row's
        /// DovKur is used for the whole conversion.
        /// </summary>
        private static bool SagOzetTamBirimTutariKarsiliyor(
            decimal satisToplamHamAktifDoviz,
            IEnumerable<OdemeKalemi> odemeler,
            int aktifDovizTuru,
            decimal aktifKur)
        {
            if (satisToplamHamAktifDoviz <= 0m || odemeler == null)
            {
                return false;
            }

            if (aktifKur <= 0m)
            {
                aktifKur = 1m;
            }

            var dolu = odemeler.Where(o => o != null && o.DovTutar.HasValue && o.DovTutar.Value > 0m).ToList();
            if (dolu.Count == 0)
            {
                return false;
            }

            int odemeDovizTipi = dolu[0].DovizTipi <= 0 ? 1 : dolu[0].DovizTipi;
            if (odemeDovizTipi == aktifDovizTuru)
            {
                return false;
            }

            if (dolu.Any(o => (o.DovizTipi <= 0 ? 1 : o.DovizTipi) != odemeDovizTipi))
            {
                return false;
            }

            decimal odemeKuru = dolu[0].DovKur <= 0m ? 1m : dolu[0].DovKur;
            // Worked example: a 1000 TRY sale with aktifKur 1 and DovKur 32 needs 31.25 after
            // rounding. Payments of 31 USD fail this check, while 32 USD pass.
            decimal gerekenHamAktif = TahsilatYuvarla(satisToplamHamAktifDoviz * aktifKur / odemeKuru);
            decimal odemeAktifDovizdeHam = dolu.Sum(o => o.DovTutar.Value);

            return odemeAktifDovizdeHam + TahsilatKarsilastirmaEpsilon >= gerekenHamAktif;
        }

        /// <summary>
        /// Numbers are formatted with the tr-TR culture, so N2 prints a comma as the decimal
        /// separator. The same unit code is placed after all three amounts.
        /// </summary>
        private static string BuildEksikTahsilatMesaji(decimal satisToplam, decimal odemeToplam, decimal eksikTutar, int aktifDovizTuru)
        {
            string birim = GetDovizYaziFromTuru(aktifDovizTuru);

            return string.Format(
                CultureInfo.GetCultureInfo("tr-TR"),
                "Ödeme eksik. Satış kapatılamaz!\n\n" +
                "Satış toplamı: {0:N2} {3}\n" +
                "Girilen tahsilat: {1:N2} {3}\n" +
                "Eksik: {2:N2} {3}\n\n" +
                "Sağdaki ödeme kalemlerini satış toplamına tamamlayın.",
                satisToplam,
                odemeToplam,
                eksikTutar,
                birim);
        }

        /// <summary>
        /// Returns false with an empty message for credit sales, when the payment device collects
        /// the money, when the shortfall is within the epsilon, or when a single foreign currency
        /// covers the total. For example, a 250.00 TRY sale with 200.00 TRY entered gives a
        /// shortfall of 50.00 and a message. Payment rows are converted with the form's rates here,
        /// but the coverage check uses each row's own DovKur.
        /// </summary>
        private bool TryGetEksikTahsilatMesaji(bool veresiye, bool odemeServisiCihazdanTahsilEdecek, out string mesaj)
        {
            mesaj = string.Empty;
            if (veresiye || odemeServisiCihazdanTahsilEdecek)
            {
                return false;
            }

            decimal satisToplam = SatisToplamiTahsilatIcin();
            decimal odemeToplam = IkiHaneTahsilat(HesaplaOdemeToplamiAktifDoviz(odemekalemleri));
            decimal eksikTutar = satisToplam - odemeToplam;

            if (eksikTutar <= TahsilatKarsilastirmaEpsilon)
            {
                return false;
            }

            // The coverage check receives the unrounded sum of DovGenelTutar over the items, not
            // the rounded satisSolamTahsilatIcin value used for the shortfall.
            if (SagOzetTamBirimTutariKarsiliyor(
                    BelgeKalemiList == null ? 0m : BelgeKalemiList.Sum(s => s.DovGenelTutar),
                    odemekalemleri,
                    AktifDovizTuru,
                    AktifKur))
            {
                return false;
            }

            mesaj = BuildEksikTahsilatMesaji(satisToplam, odemeToplam, eksikTutar, AktifDovizTuru);
            return true;
        }

        /// <summary>
        /// Runs the same steps as the instance version, but only on a KaydetYeniRequest snapshot:
        /// the total is the rounded sum of item DovGenelTutar and payments are converted with
        /// request.AktifKur. It returns an empty string instead of false, including when the
        /// request is null.
        /// </summary>
        private static string TryGetEksikTahsilatMesaji(KaydetYeniRequest request)
        {
            if (request == null || request.Veresiye || request.OdemeServisiCihazdanTahsilEdecek)
            {
                return string.Empty;
            }

            decimal satisToplam = IkiHaneTahsilat(request.Kalemler == null ? 0m : request.Kalemler.Sum(s => s.DovGenelTutar));
            decimal odemeToplam = IkiHaneTahsilat(HesaplaOdemeToplamiAktifDoviz(request.Odemeler, request.AktifKur));
            decimal eksikTutar = satisToplam - odemeToplam;

            if (eksikTutar <= TahsilatKarsilastirmaEpsilon)
            {
                return string.Empty;
            }

            if (SagOzetTamBirimTutariKarsiliyor(
                    request.Kalemler == null ? 0m : request.Kalemler.Sum(s => s.DovGenelTutar),
                    request.Odemeler,
                    request.AktifDovizTuru,
                    request.AktifKur))
            {
                return string.Empty;
            }

            return BuildEksikTahsilatMesaji(satisToplam, odemeToplam, eksikTutar, request.AktifDovizTuru);
        }

        /// <summary>
        /// The grid is set as the ActiveControl before Focus is called, so focus lands on the
        /// payment grid even if Focus alone does not take. Errors are only logged.
        /// </summary>
        private void FocusOdemeKalemleri()
        {
            try
            {
                base.ActiveControl = gridControlOdemeToplami;
                gridControlOdemeToplami?.Focus();
            }
            catch (Exception exOdakOdeme)
            {
                LogSessizHata("Hızlı Satış - Ödeme kalemlerine odaklanma", exOdakOdeme);
            }
        }

        /// <summary>
        /// Returns without doing anything if the label is missing or disposed. BringToFront keeps
        /// the label from being hidden behind overlapping controls.
        /// </summary>
        private void GosterKayitBasariliSatirIciBilgi()
        {
            try
            {
                if (labelControlKayitDurum == null || labelControlKayitDurum.IsDisposed)
                {
                    return;
                }

                labelControlKayitDurum.Text = KayitBasariliEtiketMetni;
                labelControlKayitDurum.Visible = true;
                labelControlKayitDurum.BringToFront();
            }
            catch (Exception exKayitBilgi)
            {
                LogSessizHata("Hızlı Satış - Kayıt başarılı satır içi bilgi", exKayitBilgi);
            }
        }

        /// <summary>
        /// Hides the label and puts its default text back, so the next display starts from the
        /// standard text.
        /// </summary>
        private void GizleKayitBasariliSatirIciBilgi()
        {
            try
            {
                if (labelControlKayitDurum == null || labelControlKayitDurum.IsDisposed)
                {
                    return;
                }

                labelControlKayitDurum.Visible = false;
                labelControlKayitDurum.Text = KayitBasariliEtiketMetni;
            }
            catch (Exception exGizle)
            {
                LogSessizHata("Hızlı Satış - Kayıt başarılı bilgi gizleme", exGizle);
            }
        }

        /// <summary>
        /// These overloads pass this form as the owner and return the string that FormMesaj.ShowBox
        /// returns.
        /// </summary>
        private string ShowFormMesaj(string txtMessage, FormMesaj.MesajTuru turu)
        {
            return FormMesaj.ShowBox(this, txtMessage, turu);
        }

        private string ShowFormMesaj(string txtMessage, string txtTitle, FormMesaj.MesajTuru turu)
        {
            // Passes 0 for the time and Color.Empty for the text colour when only a title is
            // given.
            return FormMesaj.ShowBox(this, txtMessage, txtTitle, 0, Color.Empty, turu);
        }

        private string ShowFormMesaj(string txtMessage, string txtTitle, int zaman, FormMesaj.MesajTuru turu)
        {
            return FormMesaj.ShowBox(this, txtMessage, txtTitle, zaman, turu);
        }

        private string ShowFormMesaj(string txtMessage, string txtTitle, int zaman, Color yazirengi, FormMesaj.MesajTuru turu)
        {
            return FormMesaj.ShowBox(this, txtMessage, txtTitle, zaman, yazirengi, turu);
        }

        private string ShowFormMesaj(string txtMessage, string txtTitle, int zaman, Color yazirengi, string buton1adi, string buton2adi, FormMesaj.MesajTuru turu)
        {
            return FormMesaj.ShowBox(this, txtMessage, txtTitle, zaman, yazirengi, buton1adi, buton2adi, turu);
        }

        private string ShowFormMesaj(string txtMessage, string txtTitle, Color yazirengi, string buton1adi, string buton2adi, FormMesaj.MesajTuru turu)
        {
            return FormMesaj.ShowBox(this, txtMessage, txtTitle, yazirengi, buton1adi, buton2adi, turu);
        }

        private string ShowFormMesaj(IWin32Window owner, string txtMessage, FormMesaj.MesajTuru turu)
        {
            // A null owner falls back to this form, so the message box always has a parent.
            return FormMesaj.ShowBox(owner ?? (IWin32Window)this, txtMessage, turu);
        }

        private string ShowFormMesaj(IWin32Window owner, string txtMessage, string txtTitle, int zaman, FormMesaj.MesajTuru turu)
        {
            return FormMesaj.ShowBox(owner ?? (IWin32Window)this, txtMessage, txtTitle, zaman, turu);
        }

        /// <summary>
        /// Works in two steps: the amount is first brought to TRY using the form's UsdKur, EurKur,
        /// SarKur or GbpKur by DovizTipi, with other types taken as TRY, and then divided by the
        /// active currency's rate. For example, 100 EUR with EurKur 35 and an active USD rate of 32
        /// gives 3500 / 32 = 109.375 USD. If the active rate is 0 or less, the TRY amount is
        /// returned unconverted.
        /// </summary>
        private decimal ConvertOdemeTutariToAktifDoviz(OdemeKalemi odeme)
        {
            if (odeme == null || !odeme.DovTutar.HasValue)
            {
                return 0m;
            }

            decimal tutar = odeme.DovTutar.Value;
            decimal trySeviyesi = tutar;

            if (odeme.DovizTipi == 2)
            {
                trySeviyesi = tutar * UsdKur;
            }
            else if (odeme.DovizTipi == 3)
            {
                trySeviyesi = tutar * EurKur;
            }
            else if (odeme.DovizTipi == 4)
            {
                trySeviyesi = tutar * SarKur;
            }
            else if (odeme.DovizTipi == 5)
            {
                trySeviyesi = tutar * GbpKur;
            }

            if (AktifDovizTuru == 2 && UsdKur > 0)
            {
                return trySeviyesi / UsdKur;
            }
            if (AktifDovizTuru == 3 && EurKur > 0)
            {
                return trySeviyesi / EurKur;
            }
            if (AktifDovizTuru == 4 && SarKur > 0)
            {
                return trySeviyesi / SarKur;
            }
            if (AktifDovizTuru == 5 && GbpKur > 0)
            {
                return trySeviyesi / GbpKur;
            }

            return trySeviyesi;
        }

        /// <summary>1 birim USD/EUR/SAR/GBP değerini aktif para birimine çevirir.</summary>
        private decimal BirYabanciParaBirimiAktifDovizde(int dovizTipi)
        {
            // Types outside 2 to 5 return 0. With active EUR, UsdKur 32 and EurKur 35, one USD
            // gives 32 / 35 ≈ 0.914 EUR. If the active rate is not positive, the TRY value is
            // returned instead.
            if (dovizTipi < 2 || dovizTipi > 5)
            {
                return 0m;
            }

            decimal birim = 1m;
            decimal trySeviyesi = birim;
            if (dovizTipi == 2)
            {
                trySeviyesi = birim * UsdKur;
            }
            else if (dovizTipi == 3)
            {
                trySeviyesi = birim * EurKur;
            }
            else if (dovizTipi == 4)
            {
                trySeviyesi = birim * SarKur;
            }
            else if (dovizTipi == 5)
            {
                trySeviyesi = birim * GbpKur;
            }

            if (AktifDovizTuru == 2 && UsdKur > 0)
            {
                return trySeviyesi / UsdKur;
            }
            if (AktifDovizTuru == 3 && EurKur > 0)
            {
                return trySeviyesi / EurKur;
            }
            if (AktifDovizTuru == 4 && SarKur > 0)
            {
                return trySeviyesi / SarKur;
            }
            if (AktifDovizTuru == 5 && GbpKur > 0)
            {
                return trySeviyesi / GbpKur;
            }

            return trySeviyesi;
        }

        private static string DovizTipiKisaYazi(int dovizTipi)
        {
            if (dovizTipi == 2)
            {
                return "USD";
            }
            if (dovizTipi == 3)
            {
                return "EUR";
            }
            if (dovizTipi == 4)
            {
                return "SAR";
            }
            if (dovizTipi == 5)
            {
                return "GBP";
            }
            return "TRY";
        }

        /// <summary>
        /// The row's own text wins over DovizTipi; only blank text falls back to the type. Only TL
        /// is folded to TRY here, so a value like "EURO" is returned as is and
        /// DovizKodlariEslesiyor normalizes it later. A null row counts as TRY.
        /// </summary>
        private static string OdemeSatirininDovizYazi(OdemeKalemi odeme)
        {
            if (odeme == null)
            {
                return "TRY";
            }

            string y = (odeme.DovizTipiYazi ?? "").Trim().ToUpperInvariant();
            if (y == "TL")
            {
                y = "TRY";
            }
            if (string.IsNullOrWhiteSpace(y))
            {
                y = odeme.DovizTipi == 2 ? "USD" :
                    odeme.DovizTipi == 3 ? "EUR" :
                    odeme.DovizTipi == 4 ? "SAR" :
                    odeme.DovizTipi == 5 ? "GBP" : "TRY";
            }

            return y;
        }

        /// <summary>
        /// Applies only to TRY sales paid entirely in one foreign currency of type 2 to 5 with a
        /// positive rate; in every other case it returns false, meaning the rule does not apply.
        /// The sale divided by the rate is rounded up to whole units. A payment at or below that
        /// amount returns true and sets tumTahsilatKontrolleriniAtla. A larger payment returns true
        /// with a message, and the save is blocked once the paid total reaches 10 units.
        /// </summary>
        private bool TryDegerleDovizBanknotKatmaniTahsilat(
            decimal satisToplami,
            string satisDovizi,
            decimal toplamOdemeAktifDoviz,
            decimal fazlaTutar,
            IEnumerable<OdemeKalemi> odemeler,
            out string mesaj,
            out string uyariKey,
            out bool kayitEngellensin,
            out bool tumTahsilatKontrolleriniAtla)
        {
            mesaj = "";
            uyariKey = "";
            kayitEngellensin = false;
            tumTahsilatKontrolleriniAtla = false;

            if (odemeler == null || !string.Equals(satisDovizi, "TRY", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var dolu = odemeler.Where(o => o != null && o.DovTutar.HasValue && o.DovTutar.Value > 0m).ToList();
            if (dolu.Count == 0)
            {
                return false;
            }

            // Any positive row whose currency text is TRY turns the rule off, so mixed TRY and
            // foreign payments go through the normal checks.
            if (dolu.Any(o => string.Equals(OdemeSatirininDovizYazi(o), "TRY", StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            // Type equality is checked on DovizTipi, not on the text, so a row with the right text
            // but a different type also turns the rule off.
            int tip = dolu[0].DovizTipi;
            if (tip < 2 || tip > 5)
            {
                return false;
            }

            if (dolu.Any(o => o.DovizTipi != tip))
            {
                return false;
            }

            decimal kur = KasaKuruTry1Birim(tip);
            if (kur <= 0m)
            {
                return false;
            }

            // For example, a 1000 TRY sale at 32 TRY per USD gives 31.25 technical and 32
            // suggested. A 200 TRY sale gives 6.25 technical and 7 suggested.
            decimal tamTeknik = satisToplami / kur;
            decimal toplamYabanci = Math.Ceiling(tamTeknik);

            decimal toplamOdenenYabanci = dolu.Sum(o => o.DovTutar.Value);

            string birimKod = DovizTipiKisaYazi(tip);

            if (toplamOdenenYabanci <= toplamYabanci)
            {
                tumTahsilatKontrolleriniAtla = true;
                return true;
            }

            // For 35 USD paid against 32 suggested the key is "BKNOT|2|35.00|32". It is formatted
            // with the invariant culture, so it does not change with the culture settings.
            uyariKey = "BKNOT|" + tip + "|" + toplamOdenenYabanci.ToString("N2", CultureInfo.InvariantCulture) + "|" + toplamYabanci.ToString("N0", CultureInfo.InvariantCulture);

            var sb = new StringBuilder();
            sb.AppendLine("Döviz tahsilat kontrolü");
            sb.AppendLine();
            // The lines shown to the user use the current culture for their numbers, unlike the
            // invariant-culture key above.
            sb.Append("Satış toplamı: ").Append(satisToplami.ToString("N2")).Append(" ").AppendLine(satisDovizi);
            sb.Append("Kur (").Append(birimKod).Append("): ").Append(kur.ToString("N4")).Append(" ").Append(satisDovizi).Append("/").Append(birimKod).AppendLine();
            sb.Append("Teknik karşılık: ").Append(tamTeknik.ToString("N2")).Append(" ").Append(birimKod).AppendLine();
            sb.Append("Sağ özetle uyumlu önerilen tam tutar (yukarı tam birim): ").Append(toplamYabanci.ToString("N0")).Append(" ").AppendLine(birimKod);
            sb.Append("Kasaya yazdığınız toplam: ").Append(toplamOdenenYabanci.ToString("N2")).Append(" ").Append(birimKod);
            sb.Append(" (≈ ").Append(toplamOdemeAktifDoviz.ToString("N2")).Append(" ").Append(satisDovizi).AppendLine(")");
            sb.Append("Tahsilat fazlası: ").Append(fazlaTutar.ToString("N2")).Append(" ").AppendLine(satisDovizi);
            sb.AppendLine();
            sb.AppendLine("Kural: Önerilen tam birim ve altı sessiz; önerinin üstü ile " + 10m.ToString("N0") + " " + birimKod + " arası yumuşak uyarı; " + 10m.ToString("N0") + " " + birimKod + " ve üzeri kayıt engeli.");
            sb.AppendLine();

            // Üst tahsilatta (önerinin üstü): 10 altı uyarı, 10+ kayıt engeli
            if (toplamOdenenYabanci < 10m)
            {
                kayitEngellensin = false;
                sb.Append("Önerilen ").Append(toplamYabanci.ToString("N0")).Append(" ").Append(birimKod).Append(" üzerinde yazdınız (").Append(toplamOdenenYabanci.ToString("N2")).Append(" ").Append(birimKod).AppendLine(").");
                // The soft band runs from the suggested amount plus 1 up to 9 when that fits, so 7
                // suggested shows "8–9". Otherwise the generic short-margin line is used.
                decimal finBandTavan = 9m;
                if (toplamYabanci + 1m <= finBandTavan)
                {
                    sb.Append("Yumuşak uyarı bölgesi: ").Append((toplamYabanci + 1m).ToString("N0")).Append("–").Append(finBandTavan.ToString("N0")).Append(" ").Append(birimKod).AppendLine(".");
                }
                else
                {
                    sb.AppendLine("Yumuşak uyarı: önerilen tutarın üzerinde kısa bir marj.");
                }
                sb.AppendLine("Kasayı kontrol edin; kayıt için onay sorulabilir.");
                mesaj = sb.ToString();
                return true;
            }

            kayitEngellensin = true;
            sb.Append(10m.ToString("N0")).Append(" ").Append(birimKod).Append(" ve üzeri tutarlar doğrudan kabul edilmez. Önerilen ").Append(toplamYabanci.ToString("N0")).Append(" ").Append(birimKod).Append(" veya altına düşürün.");
            mesaj = sb.ToString();
            return true;
        }

        /// <summary>
        /// Returns the TRY price of one unit of the given type. Types outside 2 to 5 return 0,
        /// which makes TryDegerleDovizBanknotKatmaniTahsilat skip the rule.
        /// </summary>
        private decimal KasaKuruTry1Birim(int dovizTipi)
        {
            if (dovizTipi == 2)
            {
                return UsdKur;
            }
            if (dovizTipi == 3)
            {
                return EurKur;
            }
            if (dovizTipi == 4)
            {
                return SarKur;
            }
            if (dovizTipi == 5)
            {
                return GbpKur;
            }
            return 0m;
        }
    }
}

/*
 * Checks whether the payments entered on the quick-sale form overshoot the sale total, and wraps
 * the sales-rep card read and the closing step in temporary screen overlays.
 * TryBuildSupheliOdemeUyari decides whether a payment warning is needed and whether it blocks
 * saving, and builds its text. It uses HesaplaTahsilatBlokDetay for tolerance figures and
 * OlusturTekDovizOdemeOzeti and TahsilatToleransParagrafi for message sections. Two callers use
 * that verdict: SupheliOdemeTutariOnayiAl gates saving behind a confirmation and a card read, and
 * SupheliOdemeTutariGiristeUyar shows the warning while payments are being typed. The card-wait
 * and closing overlays each keep a panel, a label and a timer in form fields that their show and
 * hide methods create and dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;
using System.Collections;
using Kutuphanem;
using ErpEntityLibrary;
using System.Data.Entity;
using DevExpress.XtraEditors.Repository;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>Hangi döviz tipi 1 birimde daha yüksek aktif döviz karşılığı üretiyorsa onu seçer.</summary>
        private TahsilatBlokDetay HesaplaTahsilatBlokDetay(decimal satisToplami, IEnumerable<OdemeKalemi> odemeler)
        {
            // The ten-percent floor is fixed here, and the unit fields start at zero and type 0.
            // That way a call with no qualifying foreign-currency line still returns a usable
            // result whose unit part TahsilatToleransParagrafi skips. Example: a sale total of
            // 1000 gives YuzdeOnTaban 100.
            TahsilatBlokDetay d = new TahsilatBlokDetay
            {
                YuzdeOnTaban = satisToplami * 0.10m,
                BirimSlackAktifDoviz = 0m,
                BirimSlackDovizTipi = 0
            };
            // A null payment list returns only the ten-percent floor and adds no unit tolerance.
            if (odemeler == null)
            {
                return d;
            }
            foreach (OdemeKalemi od in odemeler)
            {
                // Only lines with a positive amount in currency types 2 to 5 count. Anything else,
                // including type 0 or 1, cannot add a per-unit tolerance.
                if (od == null || !od.DovTutar.HasValue || od.DovTutar.Value <= 0m || od.DovizTipi < 2 || od.DovizTipi > 5)
                {
                    continue;
                }
                decimal birim = BirYabanciParaBirimiAktifDovizde(od.DovizTipi);
                // Strict greater-than keeps the first line on a tie. Example: lines of type 2 and
                // type 3 whose single unit is worth 30 and 35 in the active currency leave type 3
                // with 35.
                if (birim > d.BirimSlackAktifDoviz)
                {
                    d.BirimSlackAktifDoviz = birim;
                    d.BirimSlackDovizTipi = od.DovizTipi;
                }
            }
            return d;
        }

        /// <summary>Satış dövizi TRY ve tek bir döviz kasası satırı varsa kurla uyumlu ödeme özetini üretir.</summary>
        private string OlusturTekDovizOdemeOzeti(
            decimal satisToplami,
            string satisDovizi,
            decimal fazlaTutarTry,
            IEnumerable<OdemeKalemi> odemeler)
        {
            // The summary is only meaningful when the sale is priced in TRY. An empty return tells
            // the caller to print its generic total lines instead.
            if (odemeler == null || !string.Equals(satisDovizi, "TRY", StringComparison.OrdinalIgnoreCase))
            {
                return "";
            }

            // This uses the same qualifying filter as HesaplaTahsilatBlokDetay: a positive amount
            // in currency types 2 to 5.
            List<OdemeKalemi> kasaSatir = odemeler
                .Where(od => od != null && od.DovTutar.HasValue && od.DovTutar.Value > 0m && od.DovizTipi >= 2 && od.DovizTipi <= 5)
                .ToList();
            // With zero or several foreign-currency lines, a single conversion cannot describe the
            // payment, so no summary is produced.
            if (kasaSatir.Count != 1)
            {
                return "";
            }

            OdemeKalemi od0 = kasaSatir[0];
            decimal kur = KasaKuruTry1Birim(od0.DovizTipi);
            // A missing or zero rate would make the division below meaningless, so the summary is
            // dropped.
            if (kur <= 0m)
            {
                return "";
            }

            string df = DovizTipiKisaYazi(od0.DovizTipi);
            // Dividing the TRY sale total by the TRY price of one unit gives the sale's value in
            // the payment currency. Example: 1000 TRY at a rate of 32.5 gives about 30.77 units.
            decimal karsilikTry = satisToplami / kur;
            // Rounding up to a whole unit gives the amount a customer would hand over. In the
            // example above, 30.77 becomes 31.
            decimal oneri = Math.Ceiling(karsilikTry);
            decimal kasadaYazilan = od0.DovTutar.Value;
            // The amount typed into the cash line minus the exact equivalent. In the example,
            // entering 40 leaves 9.23 units, which the message pairs with the overpayment in TRY
            // passed in by the caller.
            decimal kullanicininFazlasi = kasadaYazilan - karsilikTry;

            return
                "Ödeme özeti (döviz kasasına girdiğiniz tutar üzerinden):\n" +
                "• Satış toplamı: " + satisToplami.ToString("N2") + " " + satisDovizi + "\n" +
                "• Bu satışın " + df + " karşılığı (kur " + kur.ToString("N4") + " " + satisDovizi + "/" + df + "): yaklaşık " +
                karsilikTry.ToString("N2") + " " + df + "\n" +
                "• Sağ özetle uyumlu önerilen tam tutar (yukarı tam birim): " + oneri.ToString("N0") + " " + df + "\n" +
                "• Kasaya yazdığınız tahsilat: " + kasadaYazilan.ToString("N2") + " " + df + "\n" +
                "• Bu tutarın üzerindeki fark: " + kullanicininFazlasi.ToString("N2") + " " + df +
                " (= tahsilat fazlası " + fazlaTutarTry.ToString("N2") + " " + satisDovizi + ")\n\n";
        }

        /// <summary>
        /// Builds the tolerance section of the warning. The caller already chose the applied limit
        /// and the highest allowed payment; this method only prints them next to the figures from
        /// blokDetay.
        /// </summary>
        private string TahsilatToleransParagrafi(string satisDovizi, TahsilatBlokDetay blokDetay, decimal blokEsikFazla, decimal izinVerilenMaksimum, string yuzdeOnAciklama)
        {
            var s = new StringBuilder();
            s.AppendLine("Tolerans (girdiğiniz tahsilatın üzerinde kabul edilen fazlalık üst sınırı):");
            s.Append("• ").Append(yuzdeOnAciklama).Append(": ")
                .Append(blokDetay.YuzdeOnTaban.ToString("N2")).Append(" ").AppendLine(satisDovizi);
            // The per-unit line appears only when HesaplaTahsilatBlokDetay found a qualifying
            // foreign line. Its defaults of 0 and type 0 fail this test.
            if (blokDetay.BirimSlackAktifDoviz > 0m && blokDetay.BirimSlackDovizTipi >= 2)
            {
                string bpd = DovizTipiKisaYazi(blokDetay.BirimSlackDovizTipi);
                decimal bpKur = KasaKuruTry1Birim(blokDetay.BirimSlackDovizTipi);
                s.Append("• 1 ").Append(bpd).Append(" banknot/birim toleransı");
                // The rate is printed only for TRY sales with a known positive rate, matching the
                // condition used by OlusturTekDovizOdemeOzeti.
                if (bpKur > 0m && string.Equals(satisDovizi, "TRY", StringComparison.OrdinalIgnoreCase))
                {
                    s.Append(" (kur ").Append(bpKur.ToString("N4")).Append(" ").Append(satisDovizi)
                        .Append("/").Append(bpd).Append(")");
                }

                s.Append(": ").Append(blokDetay.BirimSlackAktifDoviz.ToString("N2")).Append(" ")
                    .AppendLine(satisDovizi);
            }

            s.Append("→ Uygulanan üst sınır (yukarıdakilerden büyük olan): ").Append(blokEsikFazla.ToString("N2"))
                .Append(" ").AppendLine(satisDovizi);
            s.Append("İzin verilen en yüksek tahsilat (satış + üst sınır): ")
                .Append(izinVerilenMaksimum.ToString("N2")).Append(" ").AppendLine(satisDovizi);
            // The trailing blank line separates this section from the closing sentence the caller
            // appends.
            s.AppendLine();
            return s.ToString();
        }

        /// <summary>
        /// Returns true only when a warning should be shown, and fills the text, a key for repeat
        /// suppression, and whether saving must be blocked. The checks run in order: an early exit
        /// for ordinary change within the change limit, then the banknote-layer check, then a check
        /// on the total, then a check on each foreign line. The first check that fires decides the
        /// result.
        /// </summary>
        private bool TryBuildSupheliOdemeUyari(out string mesaj, out string uyariKey, out bool kayitEngellensin)
        {
            // The out values start empty so that every false return, including one after a caught
            // exception, hands callers blank outputs.
            mesaj = "";
            uyariKey = "";
            kayitEngellensin = false;
            try
            {
                decimal satisToplami = SatisToplamiTahsilatIcin();
                // With a zero or negative sale total there is no base for percentages, so no
                // warning is raised.
                if (satisToplami <= 0m || odemekalemleri == null)
                {
                    return false;
                }

                string aktifDuzey = GetAktifDovizYazi();
                decimal odemeToplami = HesaplaOdemeToplamiAktifDoviz(odemekalemleri);
                // A positive result is overpayment in the active currency. A negative result
                // (underpayment) never triggers the total check, although a single foreign line
                // can still trigger the per-line check below.
                decimal fazlaTolerans = odemeToplami - satisToplami;
                // Fazla para üstü limiti içindeyse detaylı kontrolü atla, normal kayıt akışına dön.
                if (fazlaTolerans > 0.01m &&
                    TumTahsilatlarSatisDoviziIleUyumlu(odemekalemleri, aktifDuzey) &&
                    fazlaTolerans <= HesaplaParaUstuLimiti(satisToplami, aktifDuzey) + 0.01m)
                {
                    return false;
                }

                string dovKatMsg;
                string dovKatKey;
                bool dovKatEngel;
                bool dovKatSessiz;
                // When the banknote-layer check handles the case, its result is final. In silent
                // mode it suppresses any warning; otherwise its message, key and block flag are
                // passed through and the later checks are skipped.
                if (TryDegerleDovizBanknotKatmaniTahsilat(satisToplami, aktifDuzey, odemeToplami, fazlaTolerans, odemekalemleri, out dovKatMsg, out dovKatKey, out dovKatEngel, out dovKatSessiz))
                {
                    if (dovKatSessiz)
                    {
                        return false;
                    }

                    mesaj = dovKatMsg;
                    uyariKey = dovKatKey;
                    kayitEngellensin = dovKatEngel;
                    return true;
                }

                // A warning needs more than five percent overpayment. Example: a 1000 sale warns
                // only when the excess exceeds 50, plus the 0.01 rounding margin.
                decimal toplamUyariEsigi = satisToplami * 0.05m;
                TahsilatBlokDetay toplamBlok = HesaplaTahsilatBlokDetay(satisToplami, odemekalemleri);
                decimal toplamIzinVerilenFazla = toplamBlok.BlokEsikFazla;
                if (TumTahsilatlarSatisDoviziIleUyumlu(odemekalemleri, aktifDuzey))
                {
                    // When every line matches the sale currency, the allowed excess is at least
                    // the normal change limit, so ordinary change cannot be blocked.
                    toplamIzinVerilenFazla = Math.Max(toplamIzinVerilenFazla, HesaplaParaUstuLimiti(satisToplami, aktifDuzey));
                }

                if (fazlaTolerans > 0.01m && fazlaTolerans > toplamUyariEsigi + 0.01m)
                {
                    // Exceeding the warning threshold only warns; exceeding the allowed excess
                    // also blocks saving. Example: for a 1000 sale with an allowed excess of 100,
                    // paying 1080 warns and paying 1120 blocks.
                    kayitEngellensin = fazlaTolerans > toplamIzinVerilenFazla + 0.01m;
                    decimal toplamBlokEsik = satisToplami + toplamIzinVerilenFazla;
                    // The key combines both totals and the outcome, so any change to the amounts,
                    // or a switch between warning and blocking, produces a new key that
                    // SupheliOdemeTutariGiristeUyar will show again.
                    uyariKey = string.Join("|", new string[] { "TOPLAM", odemeToplami.ToString("N2"), satisToplami.ToString("N2"), kayitEngellensin ? "BLOCK" : "WARN" });
                    // A non-empty single-currency summary replaces the plain total lines in the
                    // message below.
                    string dokOzet = OlusturTekDovizOdemeOzeti(satisToplami, aktifDuzey, fazlaTolerans, odemekalemleri);
                    string toleransOzet = TahsilatToleransParagrafi(aktifDuzey, toplamBlok, toplamIzinVerilenFazla, toplamBlokEsik, "Tahsilat toplamının %" + 10m.ToString("N0") + "u");
                    var sb = new System.Text.StringBuilder();
                    sb.AppendLine("Tahsilatı kontrol ediniz!");
                    sb.AppendLine();
                    sb.Append("Satış dövizi: ").AppendLine(aktifDuzey);
                    if (!string.IsNullOrEmpty(dokOzet))
                    {
                        sb.Append(dokOzet);
                        sb.Append("Tüm satırların ").Append(aktifDuzey).Append(" karşılığı toplamı: ")
                            .AppendLine(odemeToplami.ToString("N2"));
                        sb.Append("Tahsilat fazlası (satışa göre): ").Append(fazlaTolerans.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                    }
                    else
                    {
                        sb.Append("Satış toplamı: ").Append(satisToplami.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                        sb.Append("Girilen tahsilat toplamı: ").Append(odemeToplami.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                        sb.Append("Fazla tutar: ").Append(fazlaTolerans.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                    }
                    sb.Append("Uyarı eşiği: tahsilat toplamının %").Append(5m.ToString("N0")).Append(" fazlası (")
                        .Append(toplamUyariEsigi.ToString("N2")).Append(" ").Append(aktifDuzey).AppendLine(")");
                    sb.Append(toleransOzet);
                    mesaj = sb.ToString();
                    mesaj += kayitEngellensin
                        ? "Bu fark maksimum toleransı aşıyor. Kayıt yapılmayacak; ödeme tutarını veya kasayı düzeltiniz."
                        : "Bu fark tolerans aralığında ama kontrol edilmesi gerekiyor.";
                    return true;
                }

                // Reached only when the total is within five percent. Each foreign-currency line
                // is then tested on its own against the whole sale total, which catches one line
                // that by itself is worth far more than the sale.
                foreach (OdemeKalemi od in odemekalemleri)
                {
                    if (od == null || !od.DovTutar.HasValue || od.DovTutar.Value <= 0m)
                    {
                        continue;
                    }

                    string dovizAdi = OdemeSatirininDovizYazi(od);
                    // Lines in the sale currency are already covered by the total check and are
                    // skipped here.
                    if (OdemeSatiriSatisDoviziIleUyumlu(od, aktifDuzey))
                    {
                        continue;
                    }
                    decimal tekAktifKarsilik = ConvertOdemeTutariToAktifDoviz(od);
                    // Example: a sale of 1000 TRY with a line of 1000 in a currency whose unit is
                    // worth 30 TRY gives 30000 minus 1000, so the excess is 29000.
                    decimal tekFazla = tekAktifKarsilik - satisToplami;
                    decimal tekUyariEsigi = satisToplami * 0.05m;
                    // The tolerance is computed from this line alone, so its per-unit allowance
                    // reflects only this line's currency.
                    TahsilatBlokDetay tekBlok = HesaplaTahsilatBlokDetay(satisToplami, new[] { od });
                    decimal tekIzinVerilenFazla = tekBlok.BlokEsikFazla;
                    if (OdemeSatiriSatisDoviziIleUyumlu(od, aktifDuzey))
                    {
                        tekIzinVerilenFazla = Math.Max(tekIzinVerilenFazla, HesaplaParaUstuLimiti(satisToplami, aktifDuzey));
                    }

                    if (tekFazla > tekUyariEsigi + 0.01m)
                    {
                        kayitEngellensin = tekFazla > tekIzinVerilenFazla + 0.01m;
                        // The key identifies the line by payment type, currency, amount and sale
                        // total, plus the outcome. The first offending line ends the loop with its
                        // own warning.
                        uyariKey = string.Join("|", new object[] { od.OdemeTipi, od.DovizTipi, od.DovTutar.Value.ToString("N2"), satisToplami.ToString("N2"), kayitEngellensin ? "BLOCK" : "WARN" });
                        decimal tekBlokEsik = satisToplami + tekIzinVerilenFazla;
                        string odemeSatiriToplamDipnot = "";
                        decimal odemeSatiriKuru = KasaKuruTry1Birim(od.DovizTipi);
                        // The conversion footnote is only built for TRY sales with a known rate.
                        // Otherwise the plain figures below are printed instead.
                        if (odemeSatiriKuru > 0m && string.Equals(aktifDuzey, "TRY", StringComparison.OrdinalIgnoreCase))
                        {
                            decimal satisnKarsilikSatirdaDoviz = satisToplami / odemeSatiriKuru;
                            // The entered amount minus the sale's value in this currency. This is
                            // the surplus expressed in the line's own currency.
                            decimal kullanicininFazlasiSatirdaDoviz = od.DovTutar.Value - satisnKarsilikSatirdaDoviz;
                            odemeSatiriToplamDipnot =
                                "Ödeme satırı özeti:\n" +
                                "• Satış toplamının " + dovizAdi + " karşılığı (kur " + odemeSatiriKuru.ToString("N4") + " " + aktifDuzey + "/" + dovizAdi + "): yaklaşık " +
                                satisnKarsilikSatirdaDoviz.ToString("N2") + " " + dovizAdi + "\n" +
                                "• Kasaya yazdığınız tutar: " + od.DovTutar.Value.ToString("N2") + " " + dovizAdi + "\n" +
                                "• Bu tutarın üzerindeki fark: " + kullanicininFazlasiSatirdaDoviz.ToString("N2") + " " + dovizAdi +
                                " (= fazla " + tekFazla.ToString("N2") + " " + aktifDuzey + ")\n\n";
                        }

                        string tekToleransOzet = TahsilatToleransParagrafi(aktifDuzey, tekBlok, tekIzinVerilenFazla, tekBlokEsik, "Bu satırın aktif döviz tutarının %" + 10m.ToString("N0") + "u");
                        var sb = new System.Text.StringBuilder();
                        sb.AppendLine("Tahsilatı kontrol ediniz!");
                        sb.AppendLine();
                        sb.Append("Satış dövizi: ").AppendLine(aktifDuzey);
                        sb.Append("Seçilen kasa / ödeme dövizi: ").AppendLine(dovizAdi);
                        sb.Append(odemeSatiriToplamDipnot);
                        if (string.IsNullOrEmpty(odemeSatiriToplamDipnot))
                        {
                            sb.Append("Girilen tutar: ").Append(od.DovTutar.Value.ToString("N2")).Append(" ").AppendLine(dovizAdi);
                            sb.Append("Aktif döviz karşılığı: ").Append(tekAktifKarsilik.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                            sb.Append("Satış toplamı: ").Append(satisToplami.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                            sb.Append("Fazla (aktif döviz): ").Append(tekFazla.ToString("N2")).Append(" ").AppendLine(aktifDuzey);
                        }

                        sb.Append("Uyarı eşiği: bu satırın aktif döviz tutarının %").Append(5m.ToString("N0")).Append(" fazlası (")
                            .Append(tekUyariEsigi.ToString("N2")).Append(" ").Append(aktifDuzey).AppendLine(")");
                        sb.Append(tekToleransOzet);
                        sb.Append(kayitEngellensin
                            ? "Bu fark maksimum toleransı aşıyor. Kayıt yapılmayacak; ödeme tutarını veya kasayı düzeltiniz."
                            : "Bu tutar satış toplamına göre yüksek görünüyor. TL tutarı yanlışlıkla " + dovizAdi + " kasaya yazılmış olabilir.");
                        mesaj = sb.ToString();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as no warning, so callers continue as if
                // the payments were acceptable.
                LogSessizHata("Hızlı Satış - Ödeme sırası kaydetme", ex);
            }

            return false;
        }

        /// <summary>
        /// Returns true when saving may continue. That happens when there is no warning, or when
        /// the user confirms a non-blocking warning and then passes the sales-rep card check. A
        /// blocking warning always returns false after showing the error.
        /// </summary>
        private bool SupheliOdemeTutariOnayiAl()
        {
            string mesaj;
            string uyariKey;
            bool kayitEngellensin;
            if (!TryBuildSupheliOdemeUyari(out mesaj, out uyariKey, out kayitEngellensin))
            {
                return true;
            }

            // The form is raised and activated before the dialog so the message is not hidden
            // behind other windows.
            this.BringToFront();
            this.Activate();
            string cevap = kayitEngellensin
                ? ShowFormMesaj(this, mesaj, "Tahsilat Kontrolü", 0, FormMesaj.MesajTuru.Hata)
                : TahsilatKontrolOnayiGoster(mesaj + "\n\nYine de kaydetmek istiyor musunuz?");
            // With a blocking warning the dialog's answer is ignored. Otherwise only the answer
            // "1" from the confirmation counts as continue. Either refusal returns focus to the
            // payment grid so the amount can be corrected.
            if (kayitEngellensin || cevap != "1")
            {
                this.ActiveControl = gridControlOdemeToplami;
                gridControlOdemeToplami.Focus();
                return false;
            }

            // A confirmed tolerance also needs a rep card read. The prompt repeats the warning
            // text so the approver sees what is being accepted.
            if (!SatisIptalKartOnayiAl("Tahsilat tolerans onayı için Satış Temsilci Kartı okutunuz" + Environment.NewLine + Environment.NewLine + mesaj))
            {
                this.ActiveControl = gridControlOdemeToplami;
                gridControlOdemeToplami.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Redraws the card-wait text with zero to three trailing dots. The dots are derived from
        /// the system tick count, so the animation does not depend on how many ticks have fired.
        /// </summary>
        private void KartBeklemeAnimZamanlayici_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer can fire after the overlay was hidden, so a missing or disposed label
                // just ends the tick.
                if (_kartBeklemeAnimLabel == null || _kartBeklemeAnimLabel.IsDisposed)
                {
                    return;
                }
                // Example: a TickCount of 1050 gives 1050/350 = 3, which adds three dots. Dividing
                // by 350 matches the timer interval, so each tick moves one step.
                int nokta = (Environment.TickCount / 350) % 4;
                string suffix = nokta == 0 ? "" : new string('.', nokta);
                _kartBeklemeAnimLabel.Text =
                    "Satış ekranı geçici olarak kilitlendi" + suffix + Environment.NewLine + Environment.NewLine +
                    (string.IsNullOrWhiteSpace(_kartBeklemeAnimDurumTemeli) ? "Kart okutma bekleniyor." : _kartBeklemeAnimDurumTemeli) + Environment.NewLine + Environment.NewLine +
                    "Kart penceresini tamamladığınızda kilidi açınız.";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Covers the whole form with an animated lock panel while a card read is pending.
        /// KartBeklemeOverlayGizle must be called afterwards to remove it.
        /// </summary>
        private void KartBeklemeOverlayGoster(string durumTemeli)
        {
            try
            {
                // Removing any previous overlay first keeps one panel and one timer at a time, so
                // repeated calls do not stack panels or leave timers running.
                KartBeklemeOverlayGizle();
                // Adding controls needs a live window handle, so nothing is shown on a form that
                // is not yet created or is already disposed.
                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                // The text given here stays in the label under the animated first line until the
                // overlay is hidden.
                _kartBeklemeAnimDurumTemeli = durumTemeli ?? string.Empty;
                // A fill-docked, nearly opaque panel brought to the front hides and covers the
                // sale controls underneath.
                _kartBeklemeOverlayPanel = new Panel
                {
                    Dock = DockStyle.Fill,
                    BackColor = Color.FromArgb(252, 210, 218, 228),
                    Cursor = Cursors.WaitCursor
                };

                _kartBeklemeAnimLabel = new Label
                {
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(this.Font.FontFamily, 11.5f, FontStyle.Bold),
                    ForeColor = Color.FromArgb(38, 48, 62),
                    Padding = new Padding(24),
                    UseMnemonic = false
                };

                _kartBeklemeOverlayPanel.Controls.Add(_kartBeklemeAnimLabel);
                this.Controls.Add(_kartBeklemeOverlayPanel);
                _kartBeklemeOverlayPanel.BringToFront();

                _kartBeklemeAnimZamanlayici = new System.Windows.Forms.Timer
                {
                    Interval = 350
                };
                _kartBeklemeAnimZamanlayici.Tick += KartBeklemeAnimZamanlayici_Tick;
                _kartBeklemeAnimZamanlayici.Start();
                // Calling the tick handler directly fills the label at once instead of after the
                // first 350 ms interval.
                KartBeklemeAnimZamanlayici_Tick(null, EventArgs.Empty);

                // Refresh and DoEvents paint the overlay immediately, before the caller moves on
                // to the card-read call.
                this.Refresh();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Kart bekleme overlay göster", ex);
            }
        }

        /// <summary>
        /// Tears down what KartBeklemeOverlayGoster built. When nothing is shown it only clears the
        /// label and text fields. Errors are swallowed so it can run inside finally blocks.
        /// </summary>
        private void KartBeklemeOverlayGizle()
        {
            try
            {
                if (_kartBeklemeAnimZamanlayici != null)
                {
                    _kartBeklemeAnimZamanlayici.Stop();
                    // The handler is unhooked before disposal so a queued tick cannot run after
                    // the timer is gone.
                    _kartBeklemeAnimZamanlayici.Tick -= KartBeklemeAnimZamanlayici_Tick;
                    _kartBeklemeAnimZamanlayici.Dispose();
                    _kartBeklemeAnimZamanlayici = null;
                }

                if (_kartBeklemeOverlayPanel != null && !_kartBeklemeOverlayPanel.IsDisposed)
                {
                    if (this.Controls.Contains(_kartBeklemeOverlayPanel))
                    {
                        this.Controls.Remove(_kartBeklemeOverlayPanel);
                    }
                    // Disposing the panel also disposes its child label, which is why the label
                    // field is only cleared below.
                    _kartBeklemeOverlayPanel.Dispose();
                    _kartBeklemeOverlayPanel = null;
                }
                _kartBeklemeAnimLabel = null;
                _kartBeklemeAnimDurumTemeli = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same dot animation as the card-wait overlay, with fixed closing text.
        /// </summary>
        private void KapanisBeklemeAnimZamanlayici_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_kapanisAnimLabel == null || _kapanisAnimLabel.IsDisposed)
                {
                    return;
                }

                int nokta = (Environment.TickCount / 350) % 4;
                string suffix = nokta == 0 ? "" : new string('.', nokta);
                _kapanisAnimLabel.Text =
                    "Satış ekranı kapatılıyor" + suffix + Environment.NewLine + Environment.NewLine +
                    "Lütfen bekleyiniz.";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows a full-form overlay and wait cursor while the form is closing. The checks also
        /// cover a form in the middle of disposal, because closing may already have begun.
        /// </summary>
        private void KapanisBeklemeGoster()
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || Disposing)
                {
                    return;
                }

                // Clearing any earlier closing overlay keeps one panel and one timer at a time.
                KapanisBeklemeGizle();
                this.UseWaitCursor = true;
                this.Cursor = Cursors.WaitCursor;

                _kapanisOverlayPanel = new Panel
                {
                    Dock = DockStyle.Fill,
                    BackColor = Color.FromArgb(245, 235, 241, 248),
                    Cursor = Cursors.WaitCursor
                };

                _kapanisAnimLabel = new Label
                {
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(this.Font.FontFamily, 12f, FontStyle.Bold),
                    ForeColor = Color.FromArgb(38, 48, 62),
                    Padding = new Padding(24),
                    UseMnemonic = false
                };

                _kapanisOverlayPanel.Controls.Add(_kapanisAnimLabel);
                this.Controls.Add(_kapanisOverlayPanel);
                _kapanisOverlayPanel.BringToFront();

                _kapanisAnimZamanlayici = new System.Windows.Forms.Timer
                {
                    Interval = 350
                };
                _kapanisAnimZamanlayici.Tick += KapanisBeklemeAnimZamanlayici_Tick;
                _kapanisAnimZamanlayici.Start();
                // The immediate call shows the text before the first timer interval.
                KapanisBeklemeAnimZamanlayici_Tick(null, EventArgs.Empty);

                this.Refresh();
                // The overlay is painted now, since the closing work that follows may hold up the
                // UI thread.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Kapanış bekleme göster", ex);
            }
        }

        /// <summary>
        /// Removes the closing overlay and resets the cursor to the default rather than to any
        /// earlier value. Errors are swallowed.
        /// </summary>
        private void KapanisBeklemeGizle()
        {
            try
            {
                if (_kapanisAnimZamanlayici != null)
                {
                    _kapanisAnimZamanlayici.Stop();
                    _kapanisAnimZamanlayici.Tick -= KapanisBeklemeAnimZamanlayici_Tick;
                    _kapanisAnimZamanlayici.Dispose();
                    _kapanisAnimZamanlayici = null;
                }

                if (_kapanisOverlayPanel != null && !_kapanisOverlayPanel.IsDisposed)
                {
                    if (this.Controls.Contains(_kapanisOverlayPanel))
                    {
                        this.Controls.Remove(_kapanisOverlayPanel);
                    }

                    _kapanisOverlayPanel.Dispose();
                    _kapanisOverlayPanel = null;
                }

                _kapanisAnimLabel = null;
                this.UseWaitCursor = false;
                this.Cursor = Cursors.Default;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a sales-rep card through FormPerakendeSaticiKartOkut.Sec and returns its result.
        /// Optionally it first changes the title, cursor, enabled state and overlay. Everything
        /// changed here is put back in finally, even when the read throws.
        /// </summary>
        private int SaticiKartOkuDurumGostererek(string kartMesaji, string durumMesaji, bool basligaDurumYaz = false, bool beklemeGorunumuAktif = false, bool arkaPlaniPasifYap = false, bool kilitOverlayGoster = false)
        {
            // The starting values are captured before any change so the finally block can restore
            // them exactly.
            string onceBaslik = this.Text;
            string groupBasligiOnce = groupControlSataisBilgileri != null ? groupControlSataisBilgileri.Text : string.Empty;
            bool onceWait = this.UseWaitCursor;
            Cursor onceCursor = this.Cursor;
            bool onceForm = this.Enabled;
            try
            {
                if (beklemeGorunumuAktif)
                {
                    this.UseWaitCursor = true;
                    this.Cursor = Cursors.WaitCursor;
                }
                // The form is disabled only if it was enabled, so restoring onceForm never enables
                // a form that was already disabled.
                if (arkaPlaniPasifYap && onceForm)
                {
                    this.Enabled = false;
                }
                if (basligaDurumYaz && !string.IsNullOrWhiteSpace(durumMesaji))
                {
                    // The status is appended to the group caption only when that caption had text
                    // to start with.
                    if (!string.IsNullOrWhiteSpace(groupBasligiOnce) && groupControlSataisBilgileri != null && !groupControlSataisBilgileri.IsDisposed)
                    {
                        groupControlSataisBilgileri.Text = groupBasligiOnce + " - " + durumMesaji;
                    }
                    this.Text = "Hızlı Satış - " + durumMesaji;
                }
                // Painting and pumping messages here make the wait cursor and new titles visible
                // before the card dialog opens.
                if (beklemeGorunumuAktif)
                {
                    this.Refresh();
                    Application.DoEvents();
                }
                if (kilitOverlayGoster)
                {
                    KartBeklemeOverlayGoster(durumMesaji);
                }
                return FormPerakendeSaticiKartOkut.Sec(kartMesaji, this);
            }
            finally
            {
                // The overlay is hidden on every path, even when it was not requested. The hide
                // call is harmless when nothing is shown.
                KartBeklemeOverlayGizle();
                if (beklemeGorunumuAktif)
                {
                    this.UseWaitCursor = onceWait;
                    this.Cursor = onceCursor;
                }
                if (arkaPlaniPasifYap)
                {
                    this.Enabled = onceForm;
                }
                // The form title is always restored, while the group caption is only restored when
                // it may have been changed.
                this.Text = onceBaslik;
                if (basligaDurumYaz && groupControlSataisBilgileri != null && !groupControlSataisBilgileri.IsDisposed)
                {
                    groupControlSataisBilgileri.Text = groupBasligiOnce;
                }
                if (beklemeGorunumuAktif)
                {
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows the red confirmation with Continue and Cancel buttons and returns the dialog's
        /// answer string. SupheliOdemeTutariOnayiAl treats "1" as continue.
        /// </summary>
        private string TahsilatKontrolOnayiGoster(string mesaj)
        {
            return ShowFormMesaj(
                mesaj,
                "Tahsilat Kontrolü",
                Color.Red,
                "Devam Et",
                "Vazgeç",
                FormMesaj.MesajTuru.Soru);
        }

        /// <summary>Ödeme girişinde şüpheli tahsilat uyarısını aynı uyarı anahtarı için bir kez gösterir.</summary>
        private void SupheliOdemeTutariGiristeUyar()
        {
            // This flag stops a second warning from opening while one is already on screen.
            if (_odemeTutariUyarisiGosteriliyor)
            {
                return;
            }
            string mesaj;
            string uyariKey;
            bool kayitEngellensin;
            if (!TryBuildSupheliOdemeUyari(out mesaj, out uyariKey, out kayitEngellensin))
            {
                return;
            }
            // The same situation produces the same key, so repeated edits do not show the warning
            // again. The key is not reset when no warning is built, so an identical warning that
            // comes back later stays silent.
            if (_sonSupheliOdemeUyariKey == uyariKey)
            {
                return;
            }
            // The key is recorded before the dialog opens, so it counts as shown even if the
            // dialog fails.
            _sonSupheliOdemeUyariKey = uyariKey;

            _odemeTutariUyarisiGosteriliyor = true;
            try
            {
                this.BringToFront();
                this.Activate();
                // This entry-time dialog only informs the user; blocking happens when saving goes
                // through SupheliOdemeTutariOnayiAl.
                ShowFormMesaj(this, mesaj, "Tahsilat Kontrolü", 0, FormMesaj.MesajTuru.Hata);
                this.ActiveControl = gridControlOdemeToplami;
                gridControlOdemeToplami.Focus();
            }
            finally
            {
                // The flag is cleared in finally so one failed dialog cannot turn warnings off for
                // good.
                _odemeTutariUyarisiGosteriliyor = false;
            }
        }

        /// <summary>
        /// When closing a sale, runs the central update check through the MDI parent and then
        /// refreshes the sales-rep heading. This only happens in card-reading mode 3. Each step has
        /// its own try block, so a failure is logged and the rest still runs.
        /// </summary>
        private void SatisaKapanistaTemsilciKartiVeMerkezGuncelle()
        {
            if (FormMenu.HerSatisdaKartOkumaTipi != 3)
            {
                return;
            }

            bool kapanisWaitMesajiGosterildi = false;
            try
            {
                try
                {
                    if (labelControlBilgi != null && !labelControlBilgi.IsDisposed)
                    {
                        labelControlBilgi.Text = "Merkez güncelleme kontrolü yapılıyor, lütfen bekleyiniz...";
                        // This records that the label text was set, so the finally block clears
                        // only a message this method placed.
                        kapanisWaitMesajiGosterildi = true;
                    }
                }
                catch (Exception lblEx)
                {
                    LogSessizHata("Hızlı Satış - Satış kapanışı bekleyiniz metni", lblEx);
                }

                try
                {
                    this.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                }
                catch
                {
                }

                try
                {
                    // The blocking update check is only reached when the MDI parent is a FormMenu;
                    // otherwise the null-conditional call skips it.
                    EnsureMdiMaximized();
                    (this.MdiParent as FormMenu)?.RunMerkezGuncellemeKontroluBlockingBeforeIlkKartOkut(this);
                    SatisTemsilciBasliginiGuncelle();
                }
                catch (Exception mgEx)
                {
                    LogSessizHata("Hızlı Satış - Satış kapanışı merkez güncelleme", mgEx);
                }
            }
            finally
            {
                try
                {
                    this.UseWaitCursor = false;
                    Cursor.Current = Cursors.Default;
                }
                catch
                {
                }
                if (kapanisWaitMesajiGosterildi && labelControlBilgi != null && !labelControlBilgi.IsDisposed)
                {
                    try
                    {
                        // The label is cleared only if it still shows the waiting text, so any
                        // message set during the update is kept.
                        if (labelControlBilgi.Text == "Merkez güncelleme kontrolü yapılıyor, lütfen bekleyiniz...")
                        {
                            labelControlBilgi.Text = string.Empty;
                        }
                    }
                    catch (Exception clrEx)
                    {
                        LogSessizHata("Hızlı Satış - Satış kapanışı bekleyiniz temizleme", clrEx);
                    }
                }
                // Focus goes back to barcode entry whatever happened above, so the next sale can
                // start.
                ForceBarkodFocus();
            }
        }
    }
}

/*
 * Covers the fast-sale form's general discount popup, approval of discounts above the allowed
 * ratio through a central service, payment-code switching, customer lookup syncing, item entry by
 * keyboard, and database helpers for an already saved sale. Discount and approval code read and
 * rewrite the shared BelgeKalemiList basket, then call ToplamlariHesapla to refresh totals. A
 * high-discount approval sets _yuksekIndirimOnayli, after which the ratio check always passes. A
 * payment-code change is vetted in EditValueChanging, where the basket may be cleared, and the
 * follow-up currency and price sync runs in SelectedIndexChanged once _formYuklemeTamamlandi is
 * set.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraDialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting.Control;
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Basket of sale lines shared by the discount, approval and payment-code handlers. The
        /// payment-code change path clears it in place, so any other holder of this reference sees
        /// the emptied list.
        /// </summary>
        List<BelgeKalemi> BelgeKalemiList = new List<BelgeKalemi>();
        /// <summary>
        /// Once set, YuksekIndirimOnayiAl returns true for any ratio without asking again. Only a
        /// successful central code check sets it.
        /// </summary>
        private bool _yuksekIndirimOnayli = false;
        /// <summary>
        /// Written together with _yuksekIndirimMaxOran when central approval succeeds, recording
        /// the ratio that was requested at that moment.
        /// </summary>
        private decimal _yuksekIndirimOnayOrani = 0;
        private decimal _yuksekIndirimMaxOran = 0;
        /// <summary>
        /// Returns an empty string for a null line or a currency type of 1 or less. Otherwise it
        /// builds "unit x qty = total" with the currency name repeated. For example, price 12.5,
        /// USD, quantity 3 and total 37.5 gives "12.50 USD x 3.00 = 37.50 USD", with separators
        /// following the current culture's N2 format.
        /// </summary>
        private static string BuildFastSellCurrencyDescription(BelgeKalemi kalem, int aktifDovizTuru, string dovizYazi)
        {
            if (kalem == null || aktifDovizTuru <= 1)
                return string.Empty;

            // A null name becomes empty. A blank name falls back to the name derived from the type
            // code.
            dovizYazi = (dovizYazi ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(dovizYazi))
                dovizYazi = GetDovizYaziFromTuru(aktifDovizTuru);

            return string.Format(
                "{0:N2} {1} x {2:N2} = {3:N2} {1}",
                kalem.DovBirimFiyat,
                dovizYazi,
                kalem.Miktar,
                kalem.DovGenelTutar);
        }
        /// <summary>
        /// Only codes 2 to 5 have their own names. Every other value, including 1, 0 and negatives,
        /// maps to "TRY".
        /// </summary>
        private static string GetDovizYaziFromTuru(int dovizTuru)
        {
            if (dovizTuru == 2) return "USD";
            if (dovizTuru == 3) return "EURO";
            if (dovizTuru == 4) return "SAR";
            if (dovizTuru == 5) return "GBP";
            return "TRY";
        }
        /// <summary>
        /// Raised only while the payment-code handler forces the currency to index 0 for payment
        /// code 2. It sits inside try/finally, so it is lowered again even if a triggered handler
        /// throws.
        /// </summary>
        private bool _odemeKodundanDovizZorlaniyor = false;
        /// <summary>
        /// While true, EditValueChanging cancels a payment-code change if the basket has items, and
        /// lets it through silently when the basket is empty.
        /// </summary>
        private bool _odemeKoduProgramatikDegisiyor = false;
        /// <summary>
        /// Until this is true, comboBoxEditOdemekodu_SelectedIndexChanged returns immediately, so
        /// the currency and basket sync does not run during form loading.
        /// </summary>
        private bool _formYuklemeTamamlandi = false;
        /// <summary>
        /// Tries the payment's own cash-register and POS codes first. It falls back to the default
        /// POS when the payment is null or that lookup yields null.
        /// </summary>
        private static ErpEntityLibrary.YazarKasaPoslar ResolvePaymentServicePos(Erp_EntitiyEntities erp, OdemeKalemi odeme)
        {
            ErpEntityLibrary.YazarKasaPoslar resolvedPos = null;
            if (odeme != null)
                resolvedPos = InposFastSellPaymentBridge.ResolvePos(erp, odeme.KasaKodu, odeme.PosKodu);

            return resolvedPos ?? InposFastSellPaymentBridge.ResolveDefaultPos(erp);
        }

        /// <summary>
        /// Deletes a saved sale and its dependent rows inside one transaction, with a single
        /// SaveChanges before Commit. If anything throws, the transaction is disposed uncommitted,
        /// which under EF6 rolls the work back. The error text then carries the exception message
        /// plus one level of inner exception.
        /// </summary>
        private bool RollbackSavedFastSale(int belgeId, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (belgeId <= 0)
            {
                errorMessage = "Geri alma için belge id geçersiz.";
                return false;
            }

            try
            {
                using (var erptr = new Erp_EntitiyEntities())
                {
                    using (DbContextTransaction transaction = erptr.Database.BeginTransaction())
                    {
                        // Restaurant payment tasks are matched when either BelgeId or AdisyonId
                        // equals the same id.
                        var restRows = erptr.RestaurantOdemeGorevleri
                            .Where(g => g.BelgeId == belgeId || g.AdisyonId == belgeId)
                            .ToList();
                        foreach (var r in restRows)
                            erptr.RestaurantOdemeGorevleri.Remove(r);

                        // Child rows (tasks, split payments, details, account movements) are
                        // removed before the header row, so all removals go out in one
                        // SaveChanges.
                        var odemeler = erptr.BelgeParcaliTahsilatlari
                            .Where(t => t.BelgeId == belgeId)
                            .ToList();
                        foreach (var o in odemeler)
                            erptr.BelgeParcaliTahsilatlari.Remove(o);

                        var detaylar = erptr.BelgeDetaylari
                            .Where(d => d.BelgeId == belgeId)
                            .ToList();
                        foreach (var d in detaylar)
                            erptr.BelgeDetaylari.Remove(d);

                        // Only account movements tagged with module 3 are removed. Movements under
                        // other module values that share this id are kept.
                        var cariHareketleri = erptr.CariHareketleri
                            .Where(ch => ch.HareketBelgeId == belgeId && ch.HareketModul == 3)
                            .ToList();
                        foreach (var cs in cariHareketleri)
                            erptr.CariHareketleri.Remove(cs);

                        var belge = erptr.Belgeler.Where(b => b.BelgeId == belgeId).FirstOrDefault();
                        if (belge != null)
                            erptr.Belgeler.Remove(belge);

                        erptr.SaveChanges();
                        transaction.Commit();
                        // Returns true even when no rows matched, including when no header row
                        // exists.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Geri alma hatası: " + ex.Message;
                if (ex.InnerException != null)
                    errorMessage += "\nDetay: " + ex.InnerException.Message;
                return false;
            }
        }

        /// <summary>
        /// Replaces all split-payment rows of a saved sale. Existing rows are removed, and new rows
        /// are added only for non-null entries with a positive DovTutar; null, zero or negative
        /// amounts are dropped. For example, cash 100 plus card 0 stores one row. There is no
        /// explicit transaction, but removals and additions go through one SaveChanges. Failures
        /// are logged and return false with the message.
        /// </summary>
        private bool UpdateSavedSalePayments(int belgeId, List<OdemeKalemi> odemeler, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (belgeId <= 0)
            {
                errorMessage = "Belge ID geçersiz.";
                return false;
            }

            try
            {
                using (var erptr = new Erp_EntitiyEntities())
                {
                    var mevcutOdemeler = erptr.BelgeParcaliTahsilatlari
                        .Where(t => t.BelgeId == belgeId)
                        .ToList();
                    foreach (var o in mevcutOdemeler)
                        erptr.BelgeParcaliTahsilatlari.Remove(o);

                    foreach (OdemeKalemi od in odemeler)
                    {
                        // GetValueOrDefault treats a missing amount as 0, so such a payment is
                        // skipped rather than stored.
                        if (od != null && od.DovTutar.GetValueOrDefault() > 0)
                        {
                            BelgeParcaliTahsilatlari pt = new BelgeParcaliTahsilatlari
                            {
                                OdemeTipi = od.OdemeTipi,
                                OdemeTipiYazi = od.OdemeTipiAdi,
                                SirketKodu = FormMenu.SirketNo,
                                BelgeId = belgeId,
                                DovizKuru = od.DovKur,
                                DovizTuru = od.DovizTipi,
                                DovizTuruYazi = od.DovizTipiYazi,
                                DovizTutar = od.DovTutar
                            };
                            erptr.BelgeParcaliTahsilatlari.Add(pt);
                        }
                    }

                    erptr.SaveChanges();
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                LogSessizHata("UpdateSavedSalePayments - Hata", ex);
                return false;
            }
        }
        /// <summary>
        /// Marks a saved sale as not yet transferred and sets PerakendeDurumu to 1. An id of 0 or
        /// less, or a missing header, does nothing. Errors are only logged, so callers get no
        /// signal of failure.
        /// </summary>
        private void FinalizeBelgeAfterPayment(int belgeId)
        {
            if (belgeId <= 0) return;

            try
            {
                using (var erptr = new Erp_EntitiyEntities())
                {
                    var belge = erptr.Belgeler.FirstOrDefault(b => b.BelgeId == belgeId);
                    if (belge != null)
                    {
                        belge.SirketAktarildi = false;
                        belge.PerakendeDurumu = 1;
                        erptr.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LogSessizHata("FinalizeBelgeAfterPayment - Hata", ex);
            }
        }

        /// <summary>
        /// Only the editor the user last entered copies its value to the other one. When the
        /// mirrored editor then raises its own EditValueChanged, carikoduaktif blocks the copy
        /// back, which prevents a loop. Both handlers still resolve the active customer from the
        /// value.
        /// </summary>
        private void gridLookUpEditCariKodu_EditValueChanged(object sender, EventArgs e)
        {
            if (carikoduaktif)
                gridLookUpEditCariAdi.EditValue = gridLookUpEditCariKodu.EditValue;
            EnsureAktifCariFromEditValue(gridLookUpEditCariKodu.EditValue);
        }

        private void gridLookUpEditCariKodu_Enter(object sender, EventArgs e)
        {
            carikoduaktif = true;
        }

        private void gridLookUpEditCariAdi_Enter(object sender, EventArgs e)
        {
            carikoduaktif = false;
        }

        /// <summary>
        /// Counterpart of the code-editor handler. It copies to the code editor only when the name
        /// editor was entered last.
        /// </summary>
        private void gridLookUpEditCariAdi_EditValueChanged(object sender, EventArgs e)
        {
            if (!carikoduaktif)
                gridLookUpEditCariKodu.EditValue = gridLookUpEditCariAdi.EditValue;
            EnsureAktifCariFromEditValue(gridLookUpEditCariAdi.EditValue);
        }

        /// <summary>
        /// Starts true, so before any editor is entered, changes flow from the code editor to the
        /// name editor.
        /// </summary>
        bool carikoduaktif = true;

        private void calcEditMiktar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                KalemEkle();
            }
        }

        /// <summary>
        /// Reads the product id, quantity and price separately, so one bad value does not block the
        /// others. A failed conversion leaves that value at 0 and is logged, and the line is still
        /// passed to SatirEkle. When the barcode box is blank, the barcode is looked up from the
        /// product id.
        /// </summary>
        private void KalemEkle()
        {
            int malzemeid = 0;
            // Convert.ToInt32 returns 0 for a null EditValue without throwing, so an empty
            // selection reaches SatirEkle as product 0.
            try { malzemeid = Convert.ToInt32(gridLookUpEditMalzemeAdi.EditValue); } catch (Exception ex) { LogSessizHata("Hızlı Satış - Ürün adı seçiminden malzeme getirme", ex); }
            decimal miktar = 0;
            try { miktar = Convert.ToDecimal(calcEditMiktar.EditValue); } catch (Exception ex) { LogSessizHata("Hızlı Satış - Yeni fiş formu açma", ex); }
            decimal fiyat = 0;
            try { fiyat = Convert.ToDecimal(calcEditFiyatDovizli.EditValue); } catch (Exception ex) { LogSessizHata("Hızlı Satış - Yeni fiş formu açma", ex); }
            string barkod = (buttonEditMalzemeBarkod.Text ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(barkod))
                barkod = ResolveMalzemeBarkodu(malzemeid);
            SatirEkle(malzemeid, 1, fiyat, miktar, barkod);
        }

        private void calcEditFiyatDovizli_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                KalemEkle();
            }
        }

        private void textEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                KalemEkle();
            }
        }

        private void gridLookUpEditMalzemeAdi_Enter(object sender, EventArgs e)
        {
        }

        private void gridLookUpEditMalzemeAdi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                KalemEkle();
            }
        }

        /// <summary>
        /// Any price edit recalculates the line being entered, without waiting for Enter.
        /// </summary>
        private void calcEditFiyatDovizli_EditValueChanged(object sender, EventArgs e)
        {
            KalemHesapla();
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxEditDovizTuru_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        /// <summary>
        /// Only the DovTutar column is handled. Positive amounts are passed through
        /// TahsilatYuvarla, and a changed result is written back into the cell, which raises this
        /// handler again for the new value. Totals and the suspicious-amount warning run even when
        /// the rounding step throws, because that catch sits inside the branch.
        /// </summary>
        private void gridViewOdemeToplemlari_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "DovTutar")
            {
                try
                {
                    var raw = SafeDecimal(e.Value, 0m);
                    if (raw > 0m)
                    {
                        var normalized = TahsilatYuvarla(raw);
                        if (normalized != raw)
                            gridViewOdemeToplemlari.SetRowCellValue(e.RowHandle, "DovTutar", normalized);
                    }
                }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - Ödeme tutarı yukarı tam birim yuvarlama", ex); }
                ToplamlariHesapla();
                SupheliOdemeTutariGiristeUyar();
            }
        }

        /// <summary>
        /// Resetting the two texts to "0" raises their EditValueChanged handlers, which recompute
        /// each other according to indoranaktif. Basket lines already discounted keep their values.
        /// </summary>
        private void simpleButtonGenelIndKapat_Click(object sender, EventArgs e)
        {
            popupContainerControl1.Hide();
            textEditGenelIndtutari.Text = "0";
            textEditGenelIndOrani.Text = "0";
            ResetGenelIndOranGorunumu();
        }

        /// <summary>
        /// Holds the central code that passed verification. It is written only on success.
        /// </summary>
        private string _yuksekIndirimOnayKodu = string.Empty;

        /// <summary>
        /// Checks run in this order: a ratio within the maximum passes, an earlier approval passes,
        /// and otherwise the config flag (default on) decides. With the flag off the ratio is
        /// rejected. With it on, the user must answer "1" on the prompt and then pass central code
        /// verification. For example, with a maximum of 10 and a request of 15, the prompt appears,
        /// and after a verified code every later ratio passes.
        /// </summary>
        private bool YuksekIndirimOnayiAl(decimal oran, decimal maxOran)
        {
            if (oran <= maxOran) return true;
            if (_yuksekIndirimOnayli) return true;

            bool masterCode = RuntimeConfigDefaults.GetBool("YuksekIndirimMerkezKoduAktif", true);
            if (!masterCode)
            {
                ShowFormMesaj("İskonto oranı izin verilen maksimumu aşamaz. Maksimum: %" + maxOran.ToString("N2") + ".", FormMesaj.MesajTuru.Hata);
                return false;
            }

            var cevap = ShowFormMesaj(
                "Girdiğiniz indirim oranı yetkili sınırını aşmaktadır.\n\n" +
                "Bu indirimi uygulayabilmek için merkezden onay kodu almanız gerekmektedir.\n\n" +
                "Devam etmek istiyor musunuz?",
                "İndirim Yetki Kontrolü",
                Color.Red,
                "Devam Et",
                "Vazgeç",
                FormMesaj.MesajTuru.Soru);

            if (cevap != "1") return false;
            if (!MerkezIndirimOnayTalebiyleKodDogrula(oran, maxOran)) return false;

            _yuksekIndirimOnayli = true;
            _yuksekIndirimOnayOrani = oran;
            _yuksekIndirimMaxOran = maxOran;

            ShowFormMesaj(
                "İndirim yetki kodu doğrulandı. Bu satış tamamlanana kadar yüksek indirim uygulanabilir.",
                FormMesaj.MesajTuru.Ok);

            return true;
        }

        /// <summary>
        /// Sends an approval request with the user, machine, receipt number, allowed and requested
        /// ratios, discount amount and sale total. It then asks for the code and verifies it
        /// against the returned request id. Creation fails when the result is null, not successful,
        /// or has a request id of 0 or less. Any exception is logged, shown and returns false.
        /// </summary>
        private bool MerkezIndirimOnayTalebiyleKodDogrula(decimal oran, decimal maxOran)
        {
            try
            {
                // Both the market code and the cashier code are taken from the active user's
                // KullaniciAdi. Without an active user both are empty.
                string marketKodu = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.KullaniciAdi ?? "");
                string adminMarketAmbarKodu = FormMenu.GetAdminMarketAmbarKodu();
                string adminMarketCariKodu = FormMenu.GetAdminMarketCariKodu();
                string kasiyerKodu = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.KullaniciAdi ?? "");
                string kasiyerAdi = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.AdiSoyadi ?? "");
                // The sale total is the sum of DovGenelTutar, which already includes VAT and any
                // earlier line discount. The requested amount is computed on the pre-VAT gross
                // instead.
                decimal satisTutari = BelgeKalemiList == null ? 0m : BelgeKalemiList.Sum(x => x == null ? 0m : x.DovGenelTutar);
                decimal istenenIndirimTutari = HesaplaGenelIndirimTalepTutari(oran);

                var olusturResult = AdminYonetimiServiceClient.MarketIndirimOnayTalebiOlustur(
                    marketKodu,
                    adminMarketAmbarKodu,
                    adminMarketCariKodu,
                    Environment.MachineName,
                    kasiyerKodu,
                    kasiyerAdi,
                    textEditFisNo.Text,
                    maxOran,
                    oran,
                    istenenIndirimTutari,
                    satisTutari);

                if (olusturResult == null || !olusturResult.Basarili || olusturResult.TalepId <= 0)
                {
                    ShowFormMesaj("Merkeze indirim onay talebi gönderilemedi.\n" + (olusturResult == null ? "" : olusturResult.Mesaj), FormMesaj.MesajTuru.Hata);
                    return false;
                }

                ShowFormMesaj("İndirim onay talebi merkeze gönderildi.\n\nAdmin panelinde oluşan 8 haneli kodu merkezden alınız.", "İndirim Onay Talebi", 0, FormMesaj.MesajTuru.Bilinmeyen);
                string kod = DevExpress.XtraEditors.XtraInputBox.Show(
                    "Merkezden alınan 8 haneli indirim yetki kodunu giriniz.",
                    "İndirim Yetki Kodu",
                    string.Empty);
                // The typed text passes through SadeceRakam before it is sent for verification.
                kod = SadeceRakam(kod);

                var verifyResult = AdminYonetimiServiceClient.MarketIndirimOnayKoduDogrula(
                    marketKodu,
                    adminMarketAmbarKodu,
                    adminMarketCariKodu,
                    olusturResult.TalepId,
                    kod);

                if (verifyResult == null || !verifyResult.Basarili)
                {
                    ShowFormMesaj(verifyResult == null ? "İndirim yetki kodu doğrulanamadı." : verifyResult.Mesaj, FormMesaj.MesajTuru.Hata);
                    return false;
                }

                _yuksekIndirimOnayKodu = kod;
                return true;
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Merkez indirim onay talebi", ex);
                ShowFormMesaj("Merkez indirim onay talebi sırasında hata oluştu: " + ex.Message, FormMesaj.MesajTuru.Hata);
                return false;
            }
        }

        /// <summary>
        /// Sums quantity × unit price × ratio / 100 over all lines, ignoring VAT and existing
        /// discounts. For example, 2 × 50 at 15 gives 15. Null lines count as 0. An empty basket or
        /// a ratio of 0 or less returns 0, and errors are logged and return 0.
        /// </summary>
        private decimal HesaplaGenelIndirimTalepTutari(decimal oran)
        {
            try
            {
                if (BelgeKalemiList == null || BelgeKalemiList.Count == 0 || oran <= 0)
                    return 0m;

                return BelgeKalemiList.Sum(kalem => kalem == null ? 0m : ((kalem.Miktar * kalem.DovBirimFiyat) / 100m) * oran);
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - İndirim talep tutarı hesaplama", ex);
                return 0m;
            }
        }

        /// <summary>
        /// Only the ratio box is applied, never the amount box. The VAT-included checkbox therefore
        /// affects only the ratio/amount conversion shown in the popup, and the ratio is always
        /// taken on the pre-VAT gross. Each line is recomputed from quantity × price, so a new
        /// ratio replaces the earlier Isk1 instead of compounding on it.
        /// </summary>
        private void simpleButtonGenelIndOk_Click(object sender, EventArgs e)
        {
            decimal oran = SafeDecimal(textEditGenelIndOrani.Text, 0);
            decimal maxOran = GenelIndirimEfektifMaxOran();
            if (!YuksekIndirimOnayiAl(oran, maxOran))
            {
                RefreshGenelIndOranRenk();
                return;
            }
            // Each line triggers its own product query. Lines whose product is not found are
            // skipped and keep their previous discount and totals.
            using (var erp = new Erp_EntitiyEntities())
            {
                foreach (var kalem in BelgeKalemiList)
                {
                    var malz = erp.Malzemeler.FirstOrDefault(m => m.MalzemeId == kalem.MalzemeId);
                    if (malz == null) continue;
                    kalem.Isk1 = oran;
                    // Worked example: quantity 2 at price 50 with ratio 10 and VAT 20 gives a
                    // gross of 100, a discount of 10 and a net of 90. VAT is then 18 and the total
                    // is 108.00, rounded to 2 places away from zero.
                    kalem.DovNetTutar = kalem.Miktar * kalem.DovBirimFiyat;
                    kalem.DovIskTutari = (kalem.DovNetTutar / 100) * oran;
                    kalem.DovNetTutar = kalem.DovNetTutar - kalem.DovIskTutari;
                    kalem.DovKdvTutar = 0;
                    // The VAT rate is refreshed from the product record, and a missing rate counts
                    // as 0.
                    kalem.KdvOran = malz.Kdv.GetValueOrDefault();
                    kalem.DovKdvTutar = kalem.DovNetTutar / 100 * kalem.KdvOran;
                    kalem.DovGenelTutar = Math.Round(kalem.DovNetTutar + kalem.DovKdvTutar, 2, MidpointRounding.AwayFromZero);
                }
                ToplamlariHesapla();
                popupContainerControl1.Hide();
                ResetGenelIndOranGorunumu();
            }
        }

        /// <summary>
        /// When the ratio box was entered last, the amount is derived from the ratio. For example,
        /// a gross of 200 at ratio 10 gives "20". With VAT included, the base is the sum of
        /// DovGenelTutar. The amount is written unrounded with the default ToString.
        /// </summary>
        private void textEditGenelIndOrani_EditValueChanged(object sender, EventArgs e)
        {
            if (indoranaktif)
            {
                decimal geneltutar = BelgeKalemiList.Sum(s => s.Miktar * s.DovBirimFiyat);
                decimal geneltutarkdvli = BelgeKalemiList.Sum(s => s.DovGenelTutar);
                decimal oran = SafeDecimal(textEditGenelIndOrani.Text, 0);

                if (checkEditGenelIndKdvDahil.Checked)
                {
                    var hesaplanankdvsiztutar = geneltutarkdvli / 100 * oran;
                    // Writing the amount raises its handler, but indoranaktif is true, so that
                    // handler only refreshes the color and does not rewrite the ratio.
                    textEditGenelIndtutari.Text = hesaplanankdvsiztutar.ToString();
                }
                else
                {
                    var hesaplanantutar = geneltutar / 100 * oran;
                    textEditGenelIndtutari.Text = hesaplanantutar.ToString();
                }
            }
            RefreshGenelIndOranRenk();
        }

        /// <summary>
        /// Inverse of the ratio handler, run when the amount box was entered last. For example, an
        /// amount of 30 on a gross of 200 gives ratio 15. A zero base yields ratio 0 instead of
        /// dividing by zero. The color refresh then flags ratios above the maximum.
        /// </summary>
        private void textEditGenelIndtutari_EditValueChanged(object sender, EventArgs e)
        {
            if (!indoranaktif)
            {
                decimal geneltutar = BelgeKalemiList.Sum(s => s.Miktar * s.DovBirimFiyat);
                decimal geneltutarkdvli = BelgeKalemiList.Sum(s => s.DovGenelTutar);
                decimal tutar = SafeDecimal(textEditGenelIndtutari.Text, 0);

                if (checkEditGenelIndKdvDahil.Checked)
                {
                    decimal oransizkdvtutari;

                    if (geneltutarkdvli == 0)
                        oransizkdvtutari = 0;
                    else
                        oransizkdvtutari = tutar / geneltutarkdvli * 100;

                    textEditGenelIndOrani.Text = oransizkdvtutari.ToString();
                }
                else
                {
                    decimal hesaplananindoran;

                    if (geneltutar == 0)
                        hesaplananindoran = 0;
                    else
                        hesaplananindoran = tutar / geneltutar * 100;

                    textEditGenelIndOrani.Text = hesaplananindoran.ToString();
                }
            }
            RefreshGenelIndOranRenk();
        }

        /// <summary>
        /// Recomputes only while the popup is shown. The direction follows whichever box was
        /// entered last.
        /// </summary>
        private void checkEditGenelIndKdvDahil_CheckedChanged(object sender, EventArgs e)
        {
            if (!popupContainerControl1.Visible)
                return;

            if (indoranaktif)
                textEditGenelIndOrani_EditValueChanged(sender, e);
            else
                textEditGenelIndtutari_EditValueChanged(sender, e);
        }

        /// <summary>
        /// Caps the configured maximum at 100. A configured value below 100, including a negative
        /// one, is used as is.
        /// </summary>
        private static decimal GenelIndirimEfektifMaxOran()
        {
            return Math.Min(100m, FormMenu.MaxIndirimOrani);
        }

        private void GuncelleGenelIndMaxOranEtiketi()
        {
            if (labelControlGenelIndMaxOran == null)
                return;

            var maxOran = GenelIndirimEfektifMaxOran();
            labelControlGenelIndMaxOran.Text = "En Fazla Oran: %" + maxOran.ToString("N2");
        }

        /// <summary>
        /// Turns the ratio text dark red while it exceeds the effective maximum. Otherwise it drops
        /// the custom color. Text that cannot be parsed counts as 0, so it is not flagged.
        /// </summary>
        private void RefreshGenelIndOranRenk()
        {
            if (textEditGenelIndOrani == null)
                return;

            var maxOran = GenelIndirimEfektifMaxOran();
            var oran = SafeDecimal(textEditGenelIndOrani.Text, 0m);
            if (oran > maxOran)
            {
                textEditGenelIndOrani.Properties.Appearance.ForeColor = Color.DarkRed;
                textEditGenelIndOrani.Properties.Appearance.Options.UseForeColor = true;
            }
            else
            {
                textEditGenelIndOrani.Properties.Appearance.Options.UseForeColor = false;
            }
        }

        /// <summary>
        /// Called after the popup is applied or closed, so a red ratio does not carry over to the
        /// next opening.
        /// </summary>
        private void ResetGenelIndOranGorunumu()
        {
            if (textEditGenelIndOrani == null)
                return;

            textEditGenelIndOrani.Properties.Appearance.Options.UseForeColor = false;
        }

        /// <summary>
        /// Starts true, so before either popup box is entered, the ratio drives the amount.
        /// </summary>
        bool indoranaktif = true;


        private void textEditGenelIndOrani_Enter(object sender, EventArgs e)
        {
            indoranaktif = true;
        }

        private void textEditGenelIndtutari_Enter(object sender, EventArgs e)
        {
            indoranaktif = false;
        }
        /// <summary>
        /// Runs after EditValueChanging has approved the switch. It maps the payment-code index to
        /// a currency index (0 to 1, 1 to 0, 2 to 0, 3 to 2, others unchanged). It then rebuilds
        /// basket lines for the current currency, recomputes totals and reprices the product being
        /// entered. The two try blocks are separate, so totals are still computed when the basket
        /// refresh fails.
        /// </summary>
        private void comboBoxEditOdemekodu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_formYuklemeTamamlandi)
                return;

            if (comboBoxEditOdemekodu.SelectedIndex == 0)
            {
                comboBoxEditDovizTuru.SelectedIndex = 1;
            }
            else if (comboBoxEditOdemekodu.SelectedIndex == 1)
            {
                comboBoxEditDovizTuru.SelectedIndex = 0;
            }
            else if (comboBoxEditOdemekodu.SelectedIndex == 2)
            {
                try
                {
                    // Only index 2 sets the flag around the currency change, so handlers triggered
                    // by that change can tell it came from the payment code.
                    _odemeKodundanDovizZorlaniyor = true;
                    comboBoxEditDovizTuru.SelectedIndex = 0;
                }
                finally
                {
                    _odemeKodundanDovizZorlaniyor = false;
                }
            }
            else if (comboBoxEditOdemekodu.SelectedIndex == 3)
            {
                comboBoxEditDovizTuru.SelectedIndex = 2;
            }

            try
            {
                BelgeKalemleriniMevcutDovizeGoreYenile();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Ödeme kodu değişiminde sepet yenileme", ex);
            }

            ToplamlariHesapla();

            try
            {
                AktifUrunFiyatYenidenHesapla();
                KalemHesapla();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Ödeme kodu değişiminde fiyat senkron", ex);
            }
        }

        /// <summary>
        /// Mentions the number of lines to be deleted when the basket is not empty. Any exception
        /// from the dialog counts as a refusal, and only the answer "1" continues.
        /// </summary>
        private bool OdemeKoduDegisimOnayiAl(bool urunVar, int kalemSayisi)
        {
            string mesaj = urunVar
                ? "Ödeme kodu değişince mevcut ürünler silinecek. Devam edilsin mi?" + Environment.NewLine + Environment.NewLine + "Silinecek kalem sayısı: " + kalemSayisi.ToString()
                : "Ödeme kodu değiştirilsin mi?";
            try
            {
                var secenek = ShowFormMesaj(mesaj, "Dikkat!", Color.Red, "Evet", "Hayır", FormMesaj.MesajTuru.Soru);
                return secenek == "1";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Passes at once when card permission is off or the basket is empty. Otherwise it asks for
        /// one card scan per line, in order, over a copied list. For example, 3 lines give prompts
        /// 1/3, 2/3 and 3/3. The first failed scan stops and returns false.
        /// </summary>
        private bool OdemeKoduDegisimUrunSilmeKartOnaylariAl()
        {
            if (!FormMenu.SatisSilmeKartIzniAktif || BelgeKalemiList == null || BelgeKalemiList.Count == 0)
                return true;

            var silinecekUrunler = BelgeKalemiList.ToList();
            for (int i = 0; i < silinecekUrunler.Count; i++)
            {
                var kalem = silinecekUrunler[i];
                // The product name falls back to the product code. When both are missing, a
                // generic card prompt is shown.
                string urunAdi = kalem == null ? "" : (kalem.MalzemeAdi ?? kalem.MalzemeKodu ?? "");
                string mesaj = "Ödeme kodu değişimi ürünleri silecek." + Environment.NewLine +
                               "Kart onayı: " + (i + 1).ToString() + "/" + silinecekUrunler.Count.ToString() + Environment.NewLine +
                               (string.IsNullOrWhiteSpace(urunAdi) ? "Satış temsilci kartı okutunuz" : urunAdi + " için Satış Temsilci Kartı okutunuz");

                if (!SatisIptalKartOnayiAl(mesaj))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A change that differs only by case or surrounding spaces is ignored. Programmatic
        /// changes are cancelled only when the basket has items, and are otherwise allowed without
        /// prompts. User changes need confirmation, then card scans when items exist, and finally
        /// the basket and totals are cleared. Each path writes a reason tag to the change log.
        /// </summary>
        private void comboBoxEditOdemekodu_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string oldValue = (e.OldValue ?? "").ToString().Trim();
            string newValue = (e.NewValue ?? "").ToString().Trim();
            if (string.Equals(oldValue, newValue, StringComparison.OrdinalIgnoreCase))
                return;

            bool urunVar = BelgeKalemiList != null && BelgeKalemiList.Count > 0;
            int kalemSayisi = urunVar ? BelgeKalemiList.Count : 0;

            // The programmatic check comes before any prompt, so code-driven changes never show a
            // dialog.
            if (_odemeKoduProgramatikDegisiyor)
            {
                if (urunVar)
                {
                    TryAppendOdemeKoduDegisimLog(oldValue, newValue, "ProgramatikDegisimEngellendi_UrunVar");
                    e.Cancel = true;
                }
                return;
            }

            if (!OdemeKoduDegisimOnayiAl(urunVar, kalemSayisi))
            {
                TryAppendOdemeKoduDegisimLog(oldValue, newValue, "KullaniciVazgecti");
                e.Cancel = true;
                return;
            }

            // Cancelling here keeps the payment code and the basket unchanged, even though the
            // user already confirmed the switch.
            if (urunVar && !OdemeKoduDegisimUrunSilmeKartOnaylariAl())
            {
                TryAppendOdemeKoduDegisimLog(oldValue, newValue, "KartOnayiEksik_UrunlerKorundu");
                e.Cancel = true;
                return;
            }

            // Hedef ödeme koduna geçerken sepeti ve toplamları temizle.
            if (urunVar)
            {
                try
                {
                    BelgeKalemiList.Clear();
                    ToplamlariHesapla();
                    TryAppendOdemeKoduDegisimLog(oldValue, newValue, "Onaylandi_UrunlerSilindi");
                }
                catch
                {
                    TryAppendOdemeKoduDegisimLog(oldValue, newValue, "Onaylandi_SilmeSirasindaHata");
                    // Temizleme hatasında da değişimi sürdür.
                }
            }
            else
            {
                TryAppendOdemeKoduDegisimLog(oldValue, newValue, "Onaylandi_UrunYok");
            }
        }
    }
}

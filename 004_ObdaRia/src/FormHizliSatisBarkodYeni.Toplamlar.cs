/*
 * Keeps the quick-sale form's material and customer lookups filled from a shared cache, and
 * recomputes basket, payment and multi-currency totals. When the cache is ready, the lookups are
 * bound to it at once; otherwise it is loaded on a pool thread and bound back on the UI thread
 * through BeginInvoke. A forced refresh, and a static hook that walks every open quick-sale form,
 * both invalidate the cache first. The price, basket-line and total methods each set
 * AktifDovizTuru and AktifKur from the currency combo and its sale rate before using them. Line
 * amounts are summed, rounded up for display and converted into TRY/USD/EUR/GBP summary rows, and
 * a failure during totals shows an error, opens the info-fetch dialog and retries once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : XtraForm
    {
        #region F5 zorla cache tazeleme (Faz 2.5)

        /// <summary>
        /// Invalidates the shared cache and reloads it on a pool thread, even when it was already
        /// ready, then rebinds this form's lookups on the UI thread and shows a status message for
        /// two seconds.
        /// </summary>
        private void CariMalzemeListeleriniZorlaYenile()
        {
            HizliSatisVeriOnbellek.Invalidate();
            try { labelControlBilgi.Text = "Listeler yenileniyor..."; } catch { }
            // The company code is read here, before Task.Run, so the worker loads the company that
            // was active when the refresh was requested.
            string sirketKodu = FormMenu.SirketNo;
            System.Threading.Tasks.Task.Run(() =>
            {
                // A load failure is only logged. The continuation still runs and binds whatever
                // the cache then returns, and the binder skips a null table.
                try { HizliSatisVeriOnbellek.YukleSync(sirketKodu); }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - F5 cache yükleme (worker)", ex); }
            }).ContinueWith(prev =>
            {
                // Checked here on the pool thread and again inside the action, because the form
                // can close between scheduling BeginInvoke and the action running on the UI
                // thread.
                if (IsDisposed || Disposing) return;
                Action act = () =>
                {
                    if (IsDisposed || Disposing) return;
                    try
                    {
                        HizliSatisListeleriUiyeBagla(HizliSatisVeriOnbellek.MalzemelerGetir(), HizliSatisVeriOnbellek.CarilerGetir());
                        try { labelControlBilgi.Text = "Listeler güncellendi."; } catch { }
                        try
                        {
                            // A one-shot timer. Its Tick stops and disposes it on the first fire,
                            // and clears the label only if it still shows this success text, so a
                            // newer message written within the two seconds is kept.
                            System.Windows.Forms.Timer clearTimer = new System.Windows.Forms.Timer { Interval = 2000 };
                            clearTimer.Tick += (s, e) =>
                            {
                                clearTimer.Stop();
                                clearTimer.Dispose();
                                try { if (!IsDisposed && labelControlBilgi != null && labelControlBilgi.Text == "Listeler güncellendi.") labelControlBilgi.Text = string.Empty; } catch { }
                            };
                            clearTimer.Start();
                        } catch { }
                    }
                    catch (Exception ex) { LogSessizHata("Hızlı Satış - F5 sonrası bind", ex); }
                };
                try
                {
                    // BeginInvoke needs a window handle; without one, the action runs directly on
                    // this pool thread.
                    if (IsHandleCreated) BeginInvoke(act);
                    else act();
                }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - F5 BeginInvoke", ex); }
            }, System.Threading.Tasks.TaskScheduler.Default);
        }

        #endregion

        #region Bilgi Al sonrası cache (Faz 3)

        /// <summary>
        /// Başarıyla Bilgi Al (cari + tüm malzemeler) yapılınca çağrılır; önbellek invalid + açık hızlı satış ekranları yenilenir.
        /// </summary>
        public static void BilgiAlSonrasiOnbellekGuncelle()
        {
            // Each form's own refresh invalidates the cache again when it starts, so this call
            // only covers the case where no quick-sale form is open.
            HizliSatisVeriOnbellek.Invalidate();

            Action invokeAll = () =>
            {
                try
                {
                    // ToList takes a snapshot, so forms opening or closing during the loop cannot
                    // break the enumeration. Each open form starts its own background load, so two
                    // open forms mean two loads.
                    foreach (FormHizliSatisBarkodYeni f in Application.OpenForms.OfType<FormHizliSatisBarkodYeni>().ToList())
                    {
                        if (f == null || f.IsDisposed || f.Disposing)
                            continue;
                        f.CariMalzemeListeleriniZorlaYenile();
                    }
                }
                catch (Exception ex)
                {
                    LogSessizHata("Hızlı Satış - Bilgi Al sonrası cache yenileme", ex);
                }
            };

            try
            {
                // Any live form with a handle is used to marshal onto the UI thread. When the
                // caller is already on that thread, or no such form exists, the refresh runs
                // directly.
                Form first = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != null && f.IsHandleCreated && !f.IsDisposed);
                if (first != null && first.InvokeRequired)
                    first.BeginInvoke(invokeAll);
                else
                    invokeAll();
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Bilgi Al sonrası cache invoke", ex);
            }
        }

        #endregion

        #region Önbellek & Arka Plan Yükleme

        /// <summary>
        /// Önbellek hazırsa listeleri hemen bağlar; değilse önbelleği arka planda yükler.
        /// </summary>
        private void HizliSatisListeleriBaglaCacheLi()
        {
            string sirketKodu = FormMenu.SirketNo;
            try
            {
                // The fast path binds synchronously and returns. A cache that is not ready, or a
                // read error, falls through to the background load.
                if (HizliSatisVeriOnbellek.Hazir(sirketKodu))
                {
                    HizliSatisListeleriUiyeBagla(
                        HizliSatisVeriOnbellek.MalzemelerGetir(),
                        HizliSatisVeriOnbellek.CarilerGetir());
                    return;
                }
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Cache okuma", ex); }

            HizliSatisListeleriCacheArkaplanaYukle(sirketKodu);
        }

        private void HizliSatisListeleriCacheArkaplanaYukle(string sirketKodu)
        {
            try
            {
                // ContinueWith without options runs after both success and fault, so a bind is
                // attempted either way. The outer catch only covers a synchronous throw while the
                // load is being started.
                HizliSatisVeriOnbellek.YukleAsync(sirketKodu)
                    .ContinueWith(prev =>
                    {
                        if (IsDisposed || Disposing) return;

                        // Uses the same disposal double-check and handle-dependent marshalling as
                        // the forced refresh.
                        Action ishtirik = () =>
                        {
                            if (IsDisposed || Disposing) return;
                            try
                            {
                                HizliSatisListeleriUiyeBagla(
                                    HizliSatisVeriOnbellek.MalzemelerGetir(),
                                    HizliSatisVeriOnbellek.CarilerGetir());
                            }
                            catch (Exception ex) { LogSessizHata("Hızlı Satış - Cache bind UI", ex); }
                        };

                        try
                        {
                            if (IsHandleCreated) BeginInvoke(ishtirik);
                            else ishtirik();
                        }
                        catch (Exception ex) { LogSessizHata("Hızlı Satış - Cache bind invoke", ex); }
                    }, System.Threading.Tasks.TaskScheduler.Default);
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Cache arkaplan yükleme", ex); }
        }

        private void HizliSatisListeleriUiyeBagla(DataTable tabloMalz, DataTable tabloCari)
        {
            // A null table leaves the lookup's current data source and members unchanged.
            if (tabloMalz != null)
            {
                gridLookUpEditMalzemeAdi.Properties.DataSource = tabloMalz;
                gridLookUpEditMalzemeAdi.Properties.DisplayMember = "Adi";
                gridLookUpEditMalzemeAdi.Properties.ValueMember = "MalzemeId";
            }

            if (tabloCari != null)
            {
                gridLookUpEditCariKodu.Properties.DataSource = tabloCari;
                gridLookUpEditCariKodu.Properties.DisplayMember = "Kodu";
                gridLookUpEditCariKodu.Properties.ValueMember = "CariId";

                // Both customer lookups share one DataTable and the CariId value member; one
                // displays Kodu and the other Adi.
                gridLookUpEditCariAdi.Properties.DataSource = tabloCari;
                gridLookUpEditCariAdi.Properties.DisplayMember = "Adi";
                gridLookUpEditCariAdi.Properties.ValueMember = "CariId";

                try
                {
                    // The default customer is applied only after the customer tables are bound. A
                    // failure here is logged and does not undo the binding.
                    TryApplyVarsayilanCari(tabloCari, false);
                }
                catch (Exception ex)
                {
                    LogSessizHata("Hızlı Satış - Varsayılan cari atama", ex);
                }
            }
        }

        #endregion

        #region Sync Helpers

        /// <summary>
        /// Re-reads the selected product's price in the currency now chosen in the combo. It does
        /// nothing unless the lookup holds a positive id and aktifMalz is loaded with a positive
        /// MalzemeId.
        /// </summary>
        private void AktifUrunFiyatYenidenHesapla()
        {
            try
            {
                bool urunSeciliYeni = false;
                try
                {
                    // A non-numeric EditValue throws in Convert.ToInt32 and is treated as no
                    // selection.
                    urunSeciliYeni = gridLookUpEditMalzemeAdi.EditValue != null &&
                                     Convert.ToInt32(gridLookUpEditMalzemeAdi.EditValue) > 0;
                }
                catch { urunSeciliYeni = false; }

                if (!urunSeciliYeni) return;
                if (aktifMalz == null || aktifMalz.MalzemeId <= 0) return;

                try
                {
                    // Each currency code is one above its combo index; for example, index 1 gives
                    // 2 (USD). Unlike SyncAktifDovizFromUi, this does not update the currency
                    // label.
                    int sec = comboBoxEditDovizTuru.SelectedIndex;
                    if (sec == 1) AktifDovizTuru = 2;      // USD
                    else if (sec == 2) AktifDovizTuru = 3; // EUR
                    else if (sec == 3) AktifDovizTuru = 4; // SAR
                    else if (sec == 4) AktifDovizTuru = 5; // GBP
                    else AktifDovizTuru = 1;               // TRY
                }
                catch { }

                try
                {
                    // TRY (code 1) always uses rate 1. If the lookup throws, the previous AktifKur
                    // is kept.
                    AktifKur = AktifDovizTuru > 1
                        ? Erp.KurSatisGetir(GetKurHesapTarihi(), AktifDovizTuru, 10)
                        : 1;
                }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - Aktif kur güncelleme", ex); }

                decimal yeniFiyat = 0m;
                try
                {
                    // FiyatGetir is called only after the currency code and rate have been
                    // updated.
                    yeniFiyat = FiyatGetir(aktifMalz.MalzemeId);
                }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - Aktif ürün fiyat yeniden getirme", ex); }

                // A positive price clears the info label only when it holds the missing-price
                // warning, so other messages stay. A zero or failed lookup sets the price to 0 and
                // writes a warning naming the currency and product code.
                if (yeniFiyat > 0m)
                {
                    calcEditFiyatDovizli.EditValue = yeniFiyat;
                    try
                    {
                        if (labelControlBilgi != null && labelControlBilgi.Text != null
                            && labelControlBilgi.Text.IndexOf("fiyatı tanımlı değil", StringComparison.OrdinalIgnoreCase) >= 0)
                            labelControlBilgi.Text = string.Empty;
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        calcEditFiyatDovizli.EditValue = 0m;
                    }
                    catch { }
                    try
                    {
                        string dovYazi = GetAktifDovizYazi();
                        string kod = string.Empty;
                        try
                        {
                            kod = aktifMalz != null && !string.IsNullOrEmpty(aktifMalz.Kodu) ? " (" + aktifMalz.Kodu + ")" : string.Empty;
                        }
                        catch { }
                        labelControlBilgi.Text = "Bu ürünün " + dovYazi + " fiyatı tanımlı değil!" + kod;
                    }
                    catch { }
                }
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Aktif ürün fiyat senkronizasyon", ex); }
        }

        /// <summary>
        /// Returns the VAT rate from aktifMalz.Kdv when set, otherwise looks the selected material
        /// up in the database, and returns 0 when neither gives a value.
        /// </summary>
        private decimal GetSeciliMalzemeKdvOrani()
        {
            try
            {
                if (aktifMalz != null)
                {
                    if (aktifMalz.Kdv != null)
                        return aktifMalz.Kdv.Value;
                }
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Seçili malzeme KDV okuma", ex); }

            try
            {
                int malzemeId = SafeInt(gridLookUpEditMalzemeAdi.EditValue, 0);
                // With no positive selection, it returns 0 without opening a context.
                if (malzemeId <= 0) return 0;

                using (var db = new Erp_EntitiyEntities())
                {
                    // A null Kdv in the row becomes 0 through the coalesce, and any database
                    // exception also yields 0 through the catch.
                    return db.Malzemeler
                        .Where(m => m.MalzemeId == malzemeId)
                        .Select(m => m.Kdv)
                        .FirstOrDefault() ?? 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region Toplam Hesapla

        /// <summary>
        /// Set only around the single recursive retry and reset in finally, so a later ordinary
        /// call can show the error dialogs again.
        /// </summary>
        private bool toplamlarYenidenDeneniyor;

        private void ToplamlariHesapla()
        {
            try
            {
                // Refreshes the rates first, so that UsdKur, EurKur, SarKur, GbpKur and the
                // payment rows are current. A failure here is logged and the computation goes on
                // with the previous values.
                KurlariGüncelle();
                OdemeKalemleriKurlariniYenile();
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Toplamlar öncesi kur güncelleme", ex); }

            gridControlListe.DataSource = BelgeKalemiList;
            gridControlListe.RefreshDataSource();

            // AktifKur is reset to 1 before the lookup, and a non-positive rate is forced back to
            // 1, because the payment and remaining amounts below divide by AktifKur.
            AktifKur = 1;
            try
            {
                SyncAktifDovizFromUi();

                if (AktifDovizTuru > 1)
                    AktifKur = Erp.KurSatisGetir(GetKurHesapTarihi(), AktifDovizTuru, 10);
                else
                    AktifKur = 1;

                if (AktifKur <= 0m) AktifKur = 1;
            }
            catch (Exception ex)
            {
                // Kur getirilemediğinde TRY'ye düş
                AktifDovizTuru = 1;
                AktifKur = 1;
                labelControlDovizTipi.Text = "TRY";
                LogSessizHata("Hızlı Satış - Döviz kuru hesaplama", ex);
            }

            try
            {
                // Gross is quantity times unit price before discount. For example, 2×50 plus
                // 1×30.4 is 130.4, shown as 131 because TahsilatYuvarla rounds up.
                decimal temizTutar = BelgeKalemiList.Sum(s => s.Miktar * s.DovBirimFiyat);
                textEditBrutToplam.Text = TahsilatYuvarla(temizTutar).ToString("N0");

                decimal iskontoTutar = BelgeKalemiList.Sum(s => s.DovIskTutari);
                textEditIndirimToplam.Text = TahsilatYuvarla(iskontoTutar).ToString("N0");

                decimal kdvTutar = BelgeKalemiList.Sum(s => s.DovKdvTutar);
                textEditKdvToplam.Text = TahsilatYuvarla(kdvTutar).ToString("N0");

                // The raw total is kept for the remaining amount and the currency rows. Only the
                // displayed value and the customer-screen value pass through IkiHaneTahsilat.
                decimal genelToplamham = BelgeKalemiList.Sum(s => s.DovGenelTutar);
                decimal genelToplamhamYuvarlanmis = IkiHaneTahsilat(genelToplamham);
                string nFormat = "N0";
                textEditGenelToplam.Text = genelToplamhamYuvarlanmis.ToString(nFormat);

                decimal odemeToplami = 0;
                // Payments are summed in TRY. Types 2 to 5 are multiplied by their matching rate,
                // and any other value, including a missing DovizTipi that defaults to 1, is taken
                // as TRY.
                for (int i = 0; i < gridViewOdemeToplemlari.DataRowCount; i++)
                {
                    decimal odemeDovTutar = SafeDecimal(gridViewOdemeToplemlari.GetRowCellValue(i, "DovTutar"), 0);
                    int odemeDovTuru = SafeInt(gridViewOdemeToplemlari.GetRowCellValue(i, "DovizTipi"), 1);
                    if (odemeDovTuru == 2) odemeToplami += (odemeDovTutar * UsdKur);
                    else if (odemeDovTuru == 3) odemeToplami += (odemeDovTutar * EurKur);
                    else if (odemeDovTuru == 4) odemeToplami += (odemeDovTutar * SarKur);
                    else if (odemeDovTuru == 5) odemeToplami += (odemeDovTutar * GbpKur);
                    else odemeToplami += odemeDovTutar;
                }

                // Converts the TRY payment sum into the active currency; for example, 2000 TRY
                // paid with USD active at rate 40 shows 50.
                decimal odemeToplamiAktifDoviz = IkiHaneTahsilat(odemeToplami / AktifKur);
                textEditOdeme.Text = odemeToplamiAktifDoviz.ToString(nFormat);

                // Clipped at zero, so an overpayment shows 0 rather than a negative amount; for
                // example, a total of 100 with 50 paid leaves 50.
                decimal kalanTutar = genelToplamham - (odemeToplami / AktifKur);
                if (kalanTutar < 0) kalanTutar = 0;
                decimal kalanTutarYuvarlanmis = IkiHaneTahsilat(kalanTutar);
                textEditKalan.Text = kalanTutarYuvarlanmis.ToString(nFormat);

                // Each row converts through TRY, multiplying by AktifKur to get TRY and dividing
                // by the target rate. For example, 100 USD with AktifKur 40 and EurKur 44 gives a
                // TRY row of 4000 and an EUR row of 90.91…, shown as 91. A zero target rate throws
                // DivideByZeroException and lands in the catch below.
                dovizliToplamlar = new List<DovizliToplam>();

                dovizliToplamlar.Add(new DovizliToplam()
                {
                    CaprazKur = 1 / AktifKur,
                    DovizTuru = 1,
                    DovizTuruYazi = "TRY",
                    // Çapraz kur satırları her zaman yukarı yuvarlanır.
                    DovizTutar = DovizOzetiYukariYuvarla(genelToplamham * AktifKur),
                    Kalan = DovizOzetiYukariYuvarla(kalanTutar * AktifKur)
                });

                // CaprazKur is the target rate over the active rate; for example, UsdKur 40 with
                // active rate 40 gives 1.
                dovizliToplamlar.Add(new DovizliToplam()
                {
                    CaprazKur = UsdKur / AktifKur,
                    DovizTuru = 2,
                    DovizTuruYazi = "USD",
                    DovizTutar = DovizOzetiYukariYuvarla(genelToplamham * AktifKur / UsdKur),
                    Kalan = DovizOzetiYukariYuvarla(kalanTutar * AktifKur / UsdKur)
                });

                dovizliToplamlar.Add(new DovizliToplam()
                {
                    CaprazKur = EurKur / AktifKur,
                    DovizTuru = 3,
                    DovizTuruYazi = "EUR",
                    DovizTutar = DovizOzetiYukariYuvarla(genelToplamham * AktifKur / EurKur),
                    Kalan = DovizOzetiYukariYuvarla(kalanTutar * AktifKur / EurKur)
                });

                dovizliToplamlar.Add(new DovizliToplam()
                {
                    CaprazKur = GbpKur / AktifKur,
                    DovizTuru = 5,
                    DovizTuruYazi = "GBP",
                    DovizTutar = DovizOzetiYukariYuvarla(genelToplamham * AktifKur / GbpKur),
                    Kalan = DovizOzetiYukariYuvarla(kalanTutar * AktifKur / GbpKur)
                });

                gridControlDovizTuruneGoreToplamlar.DataSource = dovizliToplamlar;
                gridControlDovizTuruneGoreToplamlar.RefreshDataSource();

                // The customer screen receives the rounded grand total converted to TRY, USD, EUR
                // and GBP, each rounded up.
                if (FormMenu.Ekran2Aktif)
                {
                    FormPerakendeMusteriEkrani.ListeleYeni(BelgeKalemiList, YuvarlamaAyarlaDovizOzeti(genelToplamhamYuvarlanmis * AktifKur, 1), YuvarlamaAyarlaDovizOzeti(genelToplamhamYuvarlanmis * AktifKur / UsdKur, 2), YuvarlamaAyarlaDovizOzeti(genelToplamhamYuvarlanmis * AktifKur / EurKur, 3), YuvarlamaAyarlaDovizOzeti(genelToplamhamYuvarlanmis * AktifKur / GbpKur, 5), 0m, labelControlDovizTipi.Text, 0);
                }
            }
            catch (Exception ex)
            {
                // Inside the retry, a second failure is only logged and no dialog is shown.
                if (toplamlarYenidenDeneniyor)
                {
                    LogSessizHata("Hızlı Satış - Toplam hesaplama tekrar", ex);
                    return;
                }

                // The message includes the full exception text and, when present, the inner
                // exception text.
                string hataMesaji = "Döviz Kuru Bulunamadı!\nLütfen Bilgi Alma İşlemi Yapınız!\n\n";

                // Hata mesajını detaylı şekilde göster
                hataMesaji += "Hata Detayı:\n";
                hataMesaji += ex.ToString();

                // Inner exception varsa onu da göster
                if (ex.InnerException != null)
                {
                    hataMesaji += "\n\nİç Hata:\n";
                    hataMesaji += ex.InnerException.ToString();
                }

                ShowFormMesaj(hataMesaji, "Hata", FormMesaj.MesajTuru.Hata);
                // The settings dialog opens only when ShowWithPassword returns true, and is marked
                // as authenticated before it is shown.
                if (FormAyarlar.ShowWithPassword())
                {
                    using (FormAyarlar frm = new FormAyarlar())
                    {
                        frm.isAuthenticated = true;
                        frm.ShowDialog();
                    }
                }

                // The info-fetch dialog is shown modally in every first failure, then rates are
                // reloaded before the retry.
                FormBilgiAl fb = new FormBilgiAl();
                fb.ShowDialog();

                // This is a recursive call, made once. If the failure continues, it is logged
                // and the dialogs are not shown again.
                KurlariGüncelle();
                toplamlarYenidenDeneniyor = true;
                try { ToplamlariHesapla(); }
                finally { toplamlarYenidenDeneniyor = false; }
            }
        }

        /// <summary>
        /// Rounds by FormMenu.YuvarlamaTipi. With 12.34, types 0 and 1 give 13, type 2 gives 12.3,
        /// type 3 gives 12, and any other value leaves 12.34. Math.Round's default midpoint rule
        /// rounds 12.25 to 12.2.
        /// </summary>
        private decimal YuvarlamaAyarla(decimal Giren)
        {
            decimal YuvarlanmisFiyat = Giren;
            if (FormMenu.YuvarlamaTipi == 0)
            {
                YuvarlanmisFiyat = Math.Ceiling(Giren);
            }
            else if (FormMenu.YuvarlamaTipi == 1)
            {
                YuvarlanmisFiyat = Math.Ceiling(Giren);
            }
            else if (FormMenu.YuvarlamaTipi == 2)
            {
                YuvarlanmisFiyat = Math.Round(Giren, 1);
            }
            else if (FormMenu.YuvarlamaTipi == 3)
            {
                YuvarlanmisFiyat = Math.Floor(Giren);
            }
            return YuvarlanmisFiyat;
        }

        /// <summary>
        /// Kur hesabı için fiş tarihini döndürür.
        /// UI'daki tarih 2000 yılından önce veya hatalı ise bugün kullanılır.
        /// </summary>
        private DateTime GetKurHesapTarihi()
        {
            try
            {
                // A year below 2000, such as DateTime.MinValue, or a read exception, falls back to
                // today's date.
                DateTime t = dateEditTarih.DateTime.Date;
                if (t.Year >= 2000) return t;
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Kur hesap tarihi", ex); }
            return DateTime.Today.Date;
        }

        /// <summary>
        /// Writes both AktifDovizTuru, whose code is one above the combo index, and the currency
        /// label, so the two stay consistent.
        /// </summary>
        private void SyncAktifDovizFromUi()
        {
            // ComboBox: 0=TRY, 1=USD, 2=EUR, 3=SAR, 4=GBP
            if (comboBoxEditDovizTuru.SelectedIndex == 1)
            {
                AktifDovizTuru = 2;
                labelControlDovizTipi.Text = "USD";
            }
            else if (comboBoxEditDovizTuru.SelectedIndex == 2)
            {
                AktifDovizTuru = 3;
                labelControlDovizTipi.Text = "EUR";
            }
            else if (comboBoxEditDovizTuru.SelectedIndex == 3)
            {
                AktifDovizTuru = 4;
                labelControlDovizTipi.Text = "SAR";
            }
            else if (comboBoxEditDovizTuru.SelectedIndex == 4)
            {
                AktifDovizTuru = 5;
                labelControlDovizTipi.Text = "GBP";
            }
            else
            {
                AktifDovizTuru = 1;
                labelControlDovizTipi.Text = "TRY";
            }
        }

        /// <summary>
        /// Hızlı satış / kalem tutarları / tahsilat hesaplarında küsurları yukarı tam birime alır; sıfır veya negatif tutar için 0 döner.
        /// </summary>
        private static decimal TahsilatYuvarla(decimal tutar)
        {
            // For example, 12.01 gives 13, 12.00 stays 12 and -5 gives 0.
            if (tutar <= 0m) return 0m;
            return Math.Ceiling(tutar);
        }

        private decimal YukariTamBirim(decimal tutar)
        {
            // Delegates to the same round-up, so 0.2 gives 1.
            return TahsilatYuvarla(tutar);
        }

        private decimal SatisToplamiTahsilatIcin()
        {
            // A null list gives 0. Otherwise this matches the grand total that ToplamlariHesapla
            // shows for the same list.
            return IkiHaneTahsilat(BelgeKalemiList == null ? 0m : BelgeKalemiList.Sum(s => s.DovGenelTutar));
        }

        /// <summary>
        /// Üstteki satış genel toplamı + alttaki "dövize göre toplam" özeti hep aynı kuralla yukarı yuvarlanır.
        /// </summary>
        private decimal YuvarlamaAyarlaDovizOzeti(decimal giren, int dovizTuru)
        {
            // Delegates to the round-up shared with the totals, so 90.91 gives 91.
            return DovizOzetiYukariYuvarla(giren);
        }

        private static decimal DovizOzetiYukariYuvarla(decimal tutar)
        {
            return TahsilatYuvarla(tutar);
        }

        /// <summary>
        /// Shows the three collection columns with no decimals; a column that is null is skipped.
        /// </summary>
        private void TahsilatGorunumFormatlariniAyarla()
        {
            try
            {
                if (gridColumn13 != null)
                {
                    gridColumn13.DisplayFormat.FormatString = "N0";
                    gridColumn13.DisplayFormat.FormatType = FormatType.Numeric;
                }
                if (gridColumn21 != null)
                {
                    gridColumn21.DisplayFormat.FormatString = "N0";
                    gridColumn21.DisplayFormat.FormatType = FormatType.Numeric;
                }
                if (gridColumn14 != null)
                {
                    gridColumn14.DisplayFormat.FormatString = "N0";
                    gridColumn14.DisplayFormat.FormatType = FormatType.Numeric;
                }
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Tahsilat grid format", ex); }
        }

        private static void BelgeKalemTutarlariniYenidenHesapla(BelgeKalemi kalem)
        {
            // A null line or a quantity of zero or less returns at once, leaving the previous
            // amounts in place.
            if (kalem == null || kalem.Miktar <= 0m) return;

            // ComboBox'a bağlı olmadan da işler; tüm ondalık kısım baz alınarak hesaplanır.
            kalem.DovNetTutar = kalem.Miktar * kalem.DovBirimFiyat;

            // The discount is taken from the pre-discount net and VAT from the discounted net. For
            // example, 2×50 with Isk1 10 and KdvOran 20 gives net 90, VAT 18 and a total of
            // 108.00.
            if (kalem.Isk1 > 0m)
            {
                kalem.DovIskTutari = kalem.DovNetTutar / 100m * kalem.Isk1;
                kalem.DovNetTutar -= kalem.DovIskTutari;
            }
            else
            {
                kalem.DovIskTutari = 0m;
            }

            kalem.DovKdvTutar = kalem.DovNetTutar / 100m * kalem.KdvOran;
            // Only the total is rounded, to two places with midpoints away from zero, so 10.005
            // becomes 10.01.
            kalem.DovGenelTutar = Math.Round(kalem.DovNetTutar + kalem.DovKdvTutar, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Reprices every basket line in the current currency. This method neither rebinds the grid
        /// nor updates the totals; ToplamlariHesapla does both.
        /// </summary>
        private void BelgeKalemleriniMevcutDovizeGoreYenile()
        {
            if (BelgeKalemiList == null || BelgeKalemiList.Count == 0) return;

            try
            {
                KurlariGüncelle();
                SyncAktifDovizFromUi();

                AktifKur = AktifDovizTuru > 1
                    ? Erp.KurSatisGetir(GetKurHesapTarihi(), AktifDovizTuru, 10)
                    : 1;
                // A non-positive rate falls back to 1, as in the totals.
                if (AktifKur <= 0m) AktifKur = 1;

                foreach (BelgeKalemi belgeKalemi in BelgeKalemiList)
                {
                    if (belgeKalemi == null || belgeKalemi.MalzemeId <= 0) continue;

                    decimal yeniFiyat = FiyatGetir(belgeKalemi.MalzemeId);
                    // A line with no positive price keeps its old unit price, Kur and amounts.
                    if (yeniFiyat <= 0m) continue;

                    belgeKalemi.DovBirimFiyat = yeniFiyat;
                    // The line's Kur is stored before its amounts are recomputed from Miktar,
                    // DovBirimFiyat, Isk1 and KdvOran.
                    belgeKalemi.Kur = AktifKur;
                    BelgeKalemTutarlariniYenidenHesapla(belgeKalemi);
                }
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Sepet kalemlerini dövize göre yenileme", ex); }
        }

        #endregion
    }
}

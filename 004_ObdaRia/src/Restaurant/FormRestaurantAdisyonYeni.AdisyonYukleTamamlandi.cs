/*
 * Finishes loading the ticket (adisyon) form once the background load returns, by copying the
 * dynamic result (parameters, active ticket, table, package customer, exchange rates, sub-category
 * cache) into form fields and rebuilding the screen from them. While grids and panels are rebuilt,
 * their updates are suspended in a try block and resumed in finally, so an exception shown to the
 * user still leaves the controls working. With an open ticket it may save the guest count and
 * opener to the database, build the package card at most once, and fill the header labels. With no
 * open ticket it only collects a count and waiter selection for later. Afterwards it restores the
 * splitter, sets button visibility from user rights, resolves the current account, hides open
 * tickets on complimentary tables, builds the category buttons, and refreshes products, exchange
 * rates, ticket lists and orders.
 */
#region Using Directives
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ErpEntityLibrary;
using ObdaRia.Connection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Data;
using System.Runtime.Serialization.Json;
using DevExpress.XtraPrinting.Shape;
using System.Security.Cryptography.X509Certificates;
#endregion

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        /// <summary>
        /// e.Result must expose Param, AktifAdisyon, Masa, Paket, UsdKur, EurKur and
        /// AltKategoriCache; they are read through dynamic, so a missing member or an unconvertible
        /// type only fails at runtime and lands in the catch below.
        /// </summary>
        private void backgroundWorkerAdisyonYukle_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The || short-circuits, so e.Result is only read when Error is null. A failed or
            // empty load returns before anything is assigned or suspended, so none of the later
            // steps (categories, lists, buttons) run either.
            if (e.Error != null || e.Result == null)
            {
                return;
            }
            try
            {
                dynamic data = e.Result;
                this.param = data.Param;
                this.AktifAdisyon = data.AktifAdisyon;
                ErpEntityLibrary.RestaurantMasalar masa = data.Masa;
                ErpEntityLibrary.RestaurantPaketMusterileri aciltimePaketMusteri = data.Paket;
                this.UsdKur = data.UsdKur;
                this.EurKur = data.EurKur;
                // The shared cache is replaced, not merged: it is cleared, then each incoming key
                // is copied, with a null list stored as an empty list so readers never get null
                // for a present key.
                Dictionary<string, List<AltKategoriMenuItem>> gelenAltKategoriCache = data.AltKategoriCache;
                altKategoriCache.Clear();
                if (gelenAltKategoriCache != null)
                {
                    foreach (var kayit in gelenAltKategoriCache)
                    {
                        altKategoriCache[kayit.Key] = kayit.Value ?? new List<AltKategoriMenuItem>();
                    }
                }
                // Set even when the incoming dictionary was null and the cache stayed empty, so an
                // empty cache still counts as prepared.
                altKategoriCacheHazirlandi = true;

                // Every control suspended here is resumed in the finally block in reverse order,
                // so an exception in the setup below cannot leave a grid frozen in BeginUpdate.
                this.SuspendLayout();
                gridControlListe.BeginUpdate();
                gridControlMenuler.BeginUpdate();
                gridControlMenulerTemplate.BeginUpdate();
                stackPanelKategori.SuspendLayout();

                // ===== URUN-MENU GÖRÜNÜMÜ =====
                if (param != null)
                {
                    // TemplateKullanMenu is compared with true, so a null value takes the
                    // non-template branch; a null param skips both UrunMenuGorunumunuAyarla calls.
                    if (param.TemplateKullanMenu == true)
                    {
                        // HTML counts as missing when MenuTemplateGecerliMi rejects it and CSS
                        // when it is null or empty; either one triggers the repair below.
                        bool htmlEksik = !MenuTemplateGecerliMi(param.MenuHtml);
                        bool cssEksik = string.IsNullOrEmpty(param.MenuCss);
                        if (htmlEksik | cssEksik)
                        {
                            // The view's current template and styles are read before any
                            // assignment, so they still hold what the view had before this load.
                            string eskiMenuHtmlGuard = winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Template;
                            string eskiMenuCssGuard = winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Styles;
                            using (var erpKurucu = new Erp_EntitiyEntities())
                            {
                                // Only the first RestaurantParametreleri row is repaired; with no
                                // row nothing is saved and only the fallback below adjusts param.
                                var paramKurucu = erpKurucu.RestaurantParametreleri.Select(p => p).FirstOrDefault();
                                if (paramKurucu != null)
                                {
                                    // HTML: DB'de boş/yok ise eski (designer) HTML'i koru, DB'ye de yaz.
                                    if (htmlEksik && !string.IsNullOrEmpty(eskiMenuHtmlGuard))
                                    {
                                        paramKurucu.MenuHtml = eskiMenuHtmlGuard;
                                        param.MenuHtml = eskiMenuHtmlGuard;
                                    }
                                    // CSS: aynı mantık.
                                    if (cssEksik && !string.IsNullOrEmpty(eskiMenuCssGuard))
                                    {
                                        paramKurucu.MenuCss = eskiMenuCssGuard;
                                        param.MenuCss = eskiMenuCssGuard;
                                    }
                                    // Saves even when neither field changed, e.g. HTML missing but
                                    // the view template was also empty.
                                    erpKurucu.SaveChanges();
                                }
                            }
                        }
                        // Second check for when no row existed or the repair was skipped:
                        // param.MenuHtml then takes the view's template outright, which may itself
                        // be empty.
                        if (!MenuTemplateGecerliMi(param.MenuHtml))
                        {
                            param.MenuHtml = winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Template;
                        }
                        // Only non-empty values are pushed to the view, so an empty CSS keeps the
                        // styles the view already had.
                        if (!string.IsNullOrEmpty(param.MenuHtml))
                        {
                            winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Template = param.MenuHtml;
                        }
                        if (!string.IsNullOrEmpty(param.MenuCss))
                        {
                            winExplorerView1.OptionsViewStyles.Medium.HtmlTemplate.Styles = param.MenuCss;
                        }
                        UrunMenuGorunumunuAyarla(true);
                    }
                    else
                    {
                        UrunMenuGorunumunuAyarla(false);
                    }
                }
                // ===== /URUN-MENU GÖRÜNÜMÜ =====

                UpdateEAdisyonCheckboxState(null);

                // Branch for a ticket that is already open on this table.
                if (AktifAdisyon != null)
                {
                    // The guest/waiter step runs only when both FormMenu flags are on; otherwise
                    // the ticket is shown as loaded.
                    if (FormMenu.HerMasadaGarsonSecilsin && FormMenu.RestaurantKisiVeGarsonSecimiAktif)
                    {
                        // Masadan girdikten sonra (adisyon var).
                        if (GelenKisiSayisi.HasValue)
                        {
                            // Values handed in by the caller (GelenKisiSayisi set) are saved
                            // directly without showing the selection dialog.
                            using (var erpUpd = new Erp_EntitiyEntities())
                            {
                                // The ticket is read again in a new context so only that row is
                                // changed and saved.
                                var adisyonUpd = erpUpd.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == AktifAdisyon.Id);
                                if (adisyonUpd != null)
                                {
                                    // AdisyonAcan = her zaman aktif kullanıcı olmalı
                                    if (FormMenu.AktifKullanici != null)
                                    {
                                        // The opener ID comes from the active user when there is
                                        // one, else from GelenGarsonId; the opener name is set
                                        // separately from GelenGarsonAdi and only when non-empty.
                                        adisyonUpd.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
                                    }
                                    else if (GelenGarsonId.HasValue)
                                    {
                                        adisyonUpd.AdisyonAcanKullaniciId = GelenGarsonId.Value;
                                    }
                                    if (!String.IsNullOrEmpty(GelenGarsonAdi))
                                        adisyonUpd.AdisyonAcanKullaniciAdi = GelenGarsonAdi;
                                    adisyonUpd.KisiSayisi = GelenKisiSayisi.Value;
                                    erpUpd.SaveChanges();

                                    // UI'daki adisyonu da güncelle (label güncellemesi için)
                                    AktifAdisyon.AdisyonAcanKullaniciId = adisyonUpd.AdisyonAcanKullaniciId;
                                    AktifAdisyon.AdisyonAcanKullaniciAdi = adisyonUpd.AdisyonAcanKullaniciAdi;
                                    AktifAdisyon.KisiSayisi = adisyonUpd.KisiSayisi;
                                }
                            }
                            // Set even when the ticket row was not found; GarsonId becomes 0 when
                            // no waiter was passed in.
                            AktifGarson = new FormKisiVeGarsonSecimi.KisiSecimSonuc
                            {
                                KisiSayisi = GelenKisiSayisi.Value,
                                GarsonId = GelenGarsonId ?? 0,
                                GarsonAdi = GelenGarsonAdi
                            };
                        }
                        else
                        {
                            // A ticket with no stored count offers 1 as the default guest count in
                            // the dialog.
                            int kisi = AktifAdisyon.KisiSayisi ?? 1;
                            int? garson = AktifAdisyon.AdisyonAcanKullaniciId;
                            // A null selection leaves the database, AktifAdisyon and AktifGarson
                            // unchanged.
                            var secim = FormKisiVeGarsonSecimi.KisiSec(kisi, garson, AktifAdisyon.Id, this);
                            if (secim != null)
                            {
                                using (var erpUpd = new Erp_EntitiyEntities())
                                {
                                    var adisyonGarson = erpUpd.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == AktifAdisyon.Id);
                                    if (adisyonGarson != null)
                                    {
                                        // Paket bilgisini tamamen koru: exe kapatılıp açıldığında da
                                        // adisyondaki müşteri ataması bozulmasın.
                                        var korunanPaketMusteriId = adisyonGarson.PaketMusteriId;
                                        var korunanPaketMusterisi = adisyonGarson.PaketMusterisi;

                                        // AdisyonAcan = her zaman aktif kullanıcı olmalı
                                        if (FormMenu.AktifKullanici != null)
                                        {
                                            adisyonGarson.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
                                        }
                                        else if (secim.GarsonId > 0)
                                        {
                                            // A GarsonId of 0 or less never replaces the stored
                                            // opener, and a count of 0 or less keeps the stored
                                            // guest count.
                                            adisyonGarson.AdisyonAcanKullaniciId = secim.GarsonId;
                                        }
                                        if (!String.IsNullOrEmpty(secim.GarsonAdi))
                                            adisyonGarson.AdisyonAcanKullaniciAdi = secim.GarsonAdi;
                                        if (secim.KisiSayisi > 0)
                                            adisyonGarson.KisiSayisi = secim.KisiSayisi;

                                        adisyonGarson.PaketMusteriId = korunanPaketMusteriId;
                                        adisyonGarson.PaketMusterisi = korunanPaketMusterisi;
                                        erpUpd.SaveChanges();

                                        // UI'daki adisyonu da güncelle
                                        AktifAdisyon.AdisyonAcanKullaniciId = adisyonGarson.AdisyonAcanKullaniciId;
                                        AktifAdisyon.AdisyonAcanKullaniciAdi = adisyonGarson.AdisyonAcanKullaniciAdi;
                                        AktifAdisyon.KisiSayisi = adisyonGarson.KisiSayisi;
                                        AktifAdisyon.PaketMusteriId = adisyonGarson.PaketMusteriId;
                                        AktifAdisyon.PaketMusterisi = adisyonGarson.PaketMusterisi;
                                        // AktifGarson is only replaced when the ticket row was
                                        // found and saved.
                                        AktifGarson = secim;

                                        // Paket adisyonuysa PaketKarti otomatik hazırlanır UI'a eklenir.
                                        if (adisyonGarson.PaketMusteriId is int paketMusteriIdFromUpdate
                                            && paketMusteriIdFromUpdate > 0)
                                        {
                                            // A card built here is also seen by the PaketKarti
                                            // lookup further down, which decides whether to build
                                            // another.
                                            var paketGarson = erpUpd.RestaurantPaketMusterileri.FirstOrDefault(p => p.Id == paketMusteriIdFromUpdate);
                                            if (paketGarson != null)
                                                PaketKartiOlustur(paketGarson);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Header text on three lines, e.g. ticket 42 opened at 14:30 gives "42
                    // Numaralı Adisyon," then "Açılış:14:30" then "Garson :" plus the opener name;
                    // the time format follows the current culture.
                    flowLayoutPanelAdisyonlar.Text = AktifAdisyon.Id.ToString() + " Numaralı Adisyon,\n" +
                        "Açılış:" + AktifAdisyon.AcilisZaman.Value.ToShortTimeString() + "\n" +
                        "Garson :" + AktifAdisyon.AdisyonAcanKullaniciAdi;

                    // PaketKarti zaten varsa tekrar EKLEME
                    var mevcutAyraciC = flowLayoutPanelAdisyonlar.Controls.OfType<UserControl>()
                        .FirstOrDefault(p => p.Tag != null && p.Tag.ToString() == "PaketKarti");
                    // A card is only built when no UserControl tagged PaketKarti is already in the
                    // panel.
                    if (mevcutAyraciC == null)
                    {
                        // Paket müşterisi için kart oluştur: aktif adisyonun PaketMusteriId'ını oku.
                        if (AktifAdisyon.PaketMusteriId is int paketMusteriIdSync && paketMusteriIdSync > 0)
                        {
                            ErpEntityLibrary.RestaurantPaketMusterileri seciliPaketMusteri = null;
                            // The package customer loaded in the background is reused when its Id
                            // matches, avoiding a query; otherwise it is read fresh by Id.
                            if (aciltimePaketMusteri != null && aciltimePaketMusteri.Id == paketMusteriIdSync)
                            {
                                seciliPaketMusteri = aciltimePaketMusteri;
                            }
                            else
                            {
                                using (var erpPaket = new Erp_EntitiyEntities())
                                {
                                    seciliPaketMusteri = erpPaket.RestaurantPaketMusterileri
                                        .FirstOrDefault(p => p.Id == paketMusteriIdSync);
                                }
                            }
                            if (seciliPaketMusteri != null)
                                PaketKartiOlustur(seciliPaketMusteri);
                        }
                        else if (aciltimePaketMusteri != null)
                        {
                            // A ticket without a positive PaketMusteriId still gets a card from
                            // the package customer passed in with the load.
                            PaketKartiOlustur(aciltimePaketMusteri);
                        }
                    }

                    // Runs for every open ticket, after any guest count change above has been
                    // copied into AktifAdisyon.
                    UpdateMasaSureVeKisiSayisi();
                }
                else
                {
                    // No open ticket: the header and labels show the closed state with zero time
                    // and zero guests.
                    flowLayoutPanelAdisyonlar.Text = "Adisyon Kapalı";
                    labelMasaSüresi.Text = "0 dk";
                    labelKisiSayisi.Text = "0 Kişi";
                    // Gösterilen masa üzerinden adisyon açılıyorsa, garson + kişi sayısı
                    // seçim panelini aç. Adisyon açıldıktan sonra seçim bir daha açılmaz.
                    if (FormMenu.RestaurantKisiVeGarsonSecimiAktif)
                    {
                        // The selection is only kept in AktifGarson here; nothing is written
                        // because no ticket exists yet.
                        if (GelenKisiSayisi.HasValue)
                        {
                            AktifGarson = new FormKisiVeGarsonSecimi.KisiSecimSonuc
                            {
                                KisiSayisi = GelenKisiSayisi.Value,
                                GarsonId = GelenGarsonId ?? 0,
                                GarsonAdi = GelenGarsonAdi
                            };
                        }
                        else
                        {
                            // AktifGarson takes whatever KisiSec returns, including null.
                            var garsonSecim = FormKisiVeGarsonSecimi.KisiSec(this);
                            AktifGarson = garsonSecim;
                        }
                    }
                }

                // The table label is only set when a table came with the result; otherwise the
                // previous text stays.
                if (masa != null)
                {
                    labelMasa.Text = masa.Adi;
                }
            }
            catch (Exception ex)
            {
                // The error is only shown; finally still resumes layout and every step after it
                // still runs.
                FormMesaj.ShowBox("Hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                // ResumeLayout(false) resumes without forcing an immediate layout pass.
                stackPanelKategori.ResumeLayout(false);
                gridControlMenulerTemplate.EndUpdate();
                gridControlMenuler.EndUpdate();
                gridControlListe.EndUpdate();
                this.ResumeLayout(false);
            }

            // gridlayoutduzenle(false) runs only when GridKolonlarınıYenidenAyarla is off.
            if (!FormMenu.GridKolonlarınıYenidenAyarla)
            {
                gridlayoutduzenle(false);
            }
            try
            {
                // Any failure reading or converting the registry value is ignored and the splitter
                // keeps its distance; a stored value under 10, e.g. 3, is raised to 10.
                splitContainerUrunler.SplitterDistance = Convert.ToInt32(Kutuphanem.regeditislem.reg_oku(@"Software\Evrorel\ErpEntity", "AdisyonYeniDistanceMenu"));
                if (splitContainerUrunler.SplitterDistance < 10)
                {
                    splitContainerUrunler.SplitterDistance = 10;
                }
            }
            catch { }

            // The discount is reset on every load.
            indirim = 0;
            simpleButtonDigerGarson.Enabled = true;

            // admin yetki VEYA FastSellRestaurantIkramIade kullanim izni varsa ikram butonu gorunsun
            if ((bool)((FormMenu.AktifKullanici?.AdminYetki == true) ||
                      (FormMenu.AktifKullanici?.FastSellRestaurantIkramIade == true)))
            {
                // A null AktifKullanici makes both comparisons false, so the button is hidden when
                // no user is logged in.
                simpleButtonIndirim.Visible = true;
            }
            else
            {
                simpleButtonIndirim.Visible = false;
            }

            // Only admins see this button; a null user hides it.
            if ((bool)(FormMenu.AktifKullanici?.AdminYetki == true))
            {
                simpleButtonAciklar.Visible = true;
            }

            else
            {
                simpleButtonAciklar.Visible = false;
            }

            // One context serves the account lookup, the complimentary table check and all
            // category queries below.
            using (var paketMusteriQuery2 = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // An account passed in (gelencariid > 0) wins; otherwise the default account is
                // found by FormMenu.OnTanimliCari code and company number.
                if (gelencariid > 0)
                {
                    aktifcari = paketMusteriQuery2.Cariler.FirstOrDefault(det => det.CariId == gelencariid);
                }
                else
                {
                    aktifcari = paketMusteriQuery2.Cariler.FirstOrDefault(det => det.Kodu == FormMenu.OnTanimliCari && det.SirketKodu == FormMenu.SirketNo);
                }

                // ===== İKRAM (KOMPLİMANTALI) MASA: otomatik kapali adisyonlar =====
                // Bu masa ikram (complimentary) masasi ise kendi cari'si zorunlu.
                try
                {
                    // The table is matched on GelenMasaId; with no match null is passed to
                    // IsComplimentaryTable.
                    var ikramMasaCheck = paketMusteriQuery2.RestaurantMasalar
                        .FirstOrDefault(m => m.Id == GelenMasaId);
                    if (IsComplimentaryTable(ikramMasaCheck))
                    {
                        // Cari zorunlu
                        var ikramCari = EnsureComplimentaryTableCari(paketMusteriQuery2, ikramMasaCheck);
                        // The table's own account replaces aktifcari only when
                        // EnsureComplimentaryTableCari returns one.
                        if (ikramCari != null) aktifcari = ikramCari;

                        // Mevcut acik (kapalı degil) adisyonlari GizliBelge=true yap
                        var acikAdisyonlar = paketMusteriQuery2.RestaurantAdisyonlar
                            .Where(a => a.MasaId == GelenMasaId
                                     && a.Kapatildi != true
                                     && a.IptalEdildi != true
                                     && a.KapanisZaman == null)
                            .ToList();
                        // A ticket counts as open when Kapatildi and IptalEdildi are not true
                        // (null included) and KapanisZaman is null; only those not already hidden
                        // are changed.
                        foreach (var acik in acikAdisyonlar)
                        {
                            if (acik.GizliBelge != true)
                                acik.GizliBelge = true;
                        }
                        // One save for all changed tickets; any exception in this block is
                        // swallowed so the account and category steps still run.
                        paketMusteriQuery2.SaveChanges();
                    }
                }
                catch { }
                // ===== /IKRAM MASA OTOMATİK KAPALI ADISYON ATAMASI =====

                SimpleButton tumubutonu = new SimpleButton();
                // Tümü is always the first button because the panel is cleared just before it is
                // added; its Tag is what the highlight loop below matches.
                tumubutonu.Name = "BtnTumu";
                tumubutonu.Text = "Tümü";
                tumubutonu.Tag = "Tümü";
                tumubutonu.Size = new Size(stackPanelKategori.Width - 4, 40);
                tumubutonu.Appearance.BackColor = Color.CadetBlue;
                tumubutonu.Click += simpleButtonTest_Click;
                tumubutonu.Appearance.Font = new Font(tumubutonu.Font.FontFamily, 12);
                tumubutonu.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                tumubutonu.MouseDown += KategoriButton_MouseDown;
                tumubutonu.MouseMove += KategoriButton_MouseMove;
                tumubutonu.MouseUp += KategoriButton_MouseUp;
                tumubutonu.AllowDrop = true;
                stackPanelKategori.Controls.Clear();
                stackPanelKategori.Controls.Add(tumubutonu);

                string defaultKategori = "";
                // RestaurantKategoriTuru picks the grouping field: 1 Kategorikodu, 2
                // AltKategorikodu, 3 GrupKodu, 4 RestaurantKategorisi; any other value leaves only
                // the Tümü button.
                if (FormMenu.RestaurantKategoriTuru == 1)
                {
                    // Active restaurant products are grouped by code, and each group's name is the
                    // first MalzemeKategorileri row with that code for the current company.
                    var kategoriNew1 = paketMusteriQuery2.Malzemeler
                        .Where(malz => malz.Aktif == true && malz.RestaurantUrunu == true)
                        .GroupBy(malz => malz.Kategorikodu)
                        .Select(y => new
                        {
                            Key = y.Key,
                            KategoriAdi = paketMusteriQuery2.MalzemeKategorileri.Where(k => k.Kategorikodu == y.Key && k.SirketKodu == FormMenu.SirketNo).Select(k => k.Adi).FirstOrDefault()
                        })
                        .ToList();

                    // Kategorileri ekle
                    foreach (var kategoriNew in kategoriNew1)
                    {
                        // Records the first key, but defaultKategori is reset to Tümü after the
                        // buttons are built.
                        if (defaultKategori == "")
                        {
                            defaultKategori = kategoriNew.Key;
                        }
                        SimpleButton kategoributonu = new SimpleButton();
                        kategoributonu.Click += simpleButtonTest_Click;
                        kategoributonu.Name = "Btn" + kategoriNew.Key;
                        // A null or empty name falls back to the code, e.g. code K01 with no name
                        // row shows K01.
                        kategoributonu.Text = (kategoriNew.KategoriAdi == null ? kategoriNew.Key : kategoriNew.KategoriAdi == "" ? kategoriNew.Key : kategoriNew.KategoriAdi);
                        kategoributonu.Tag = kategoriNew.Key;
                        kategoributonu.Size = new Size(stackPanelKategori.Width - 4, 40);
                        kategoributonu.Appearance.Font = new Font(tumubutonu.Font.FontFamily, 12);
                        kategoributonu.Appearance.BackColor = Color.CadetBlue;
                        kategoributonu.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                        kategoributonu.MouseDown += KategoriButton_MouseDown;
                        kategoributonu.MouseMove += KategoriButton_MouseMove;
                        kategoributonu.MouseUp += KategoriButton_MouseUp;
                        kategoributonu.AllowDrop = true;
                        stackPanelKategori.Controls.Add(kategoributonu);
                    }
                }
                // Same button build, grouped by sub-category code, with names from
                // MalzemeAltKategoriler for the current company.
                if (FormMenu.RestaurantKategoriTuru == 2)
                {
                    var kategoriNew1 = paketMusteriQuery2.Malzemeler
                        .Where(malz => malz.Aktif == true && malz.RestaurantUrunu == true)
                        .GroupBy(malz => malz.AltKategorikodu)
                        .Select(y => new
                        {
                            Key = y.Key,
                            KategoriAdi = paketMusteriQuery2.MalzemeAltKategoriler.Where(k => k.AltKategorikodu == y.Key && k.SirketKodu == FormMenu.SirketNo).Select(k => k.Adi).FirstOrDefault()
                        })
                        .ToList();

                    // Kategorileri ekle
                    foreach (var kategoriNew in kategoriNew1)
                    {
                        if (defaultKategori == "")
                        {
                            defaultKategori = kategoriNew.Key;
                        }
                        SimpleButton kategoributonu = new SimpleButton();
                        kategoributonu.Click += simpleButtonTest_Click;
                        kategoributonu.Name = "Btn" + kategoriNew.Key;
                        kategoributonu.Text = (kategoriNew.KategoriAdi == null ? kategoriNew.Key : kategoriNew.KategoriAdi == "" ? kategoriNew.Key : kategoriNew.KategoriAdi);
                        kategoributonu.Tag = kategoriNew.Key;
                        kategoributonu.Size = new Size(stackPanelKategori.Width - 4, 40);
                        kategoributonu.Appearance.Font = new Font(tumubutonu.Font.FontFamily, 12);
                        kategoributonu.Appearance.BackColor = Color.CadetBlue;
                        kategoributonu.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                        kategoributonu.MouseDown += KategoriButton_MouseDown;
                        kategoributonu.MouseMove += KategoriButton_MouseMove;
                        kategoributonu.MouseUp += KategoriButton_MouseUp;
                        kategoributonu.AllowDrop = true;
                        stackPanelKategori.Controls.Add(kategoributonu);
                    }
                }

                // Same button build, grouped by group code, with names from MalzemeGruplari for
                // the current company.
                if (FormMenu.RestaurantKategoriTuru == 3)
                {
                    var kategoriNew1 = paketMusteriQuery2.Malzemeler
                        .Where(malz => malz.Aktif == true && malz.RestaurantUrunu == true)
                        .GroupBy(malz => malz.GrupKodu)
                        .Select(y => new
                        {
                            Key = y.Key,
                            KategoriAdi = paketMusteriQuery2.MalzemeGruplari.Where(k => k.GrupKodu == y.Key && k.SirketKodu == FormMenu.SirketNo).Select(k => k.Adi).FirstOrDefault()
                        })
                        .ToList();

                    // Kategorileri ekle
                    foreach (var kategoriNew in kategoriNew1)
                    {
                        if (defaultKategori == "")
                        {
                            defaultKategori = kategoriNew.Key;
                        }
                        SimpleButton kategoributonu = new SimpleButton();
                        kategoributonu.Click += simpleButtonTest_Click;
                        kategoributonu.Name = "Btn" + kategoriNew.Key;
                        kategoributonu.Text = (kategoriNew.KategoriAdi == null ? kategoriNew.Key : kategoriNew.KategoriAdi == "" ? kategoriNew.Key : kategoriNew.KategoriAdi);
                        kategoributonu.Tag = kategoriNew.Key;
                        kategoributonu.Size = new Size(stackPanelKategori.Width - 4, 40);
                        kategoributonu.Appearance.Font = new Font(tumubutonu.Font.FontFamily, 12);
                        kategoributonu.Appearance.BackColor = Color.CadetBlue;
                        kategoributonu.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                        kategoributonu.MouseDown += KategoriButton_MouseDown;
                        kategoributonu.MouseMove += KategoriButton_MouseMove;
                        kategoributonu.MouseUp += KategoriButton_MouseUp;
                        kategoributonu.AllowDrop = true;
                        stackPanelKategori.Controls.Add(kategoributonu);
                    }
                }

                // Same build grouped by RestaurantKategorisi; no name table is used, so the key is
                // also the label.
                if (FormMenu.RestaurantKategoriTuru == 4)
                {
                    var kategoriNew1 = paketMusteriQuery2.Malzemeler
                        .Where(malz => malz.Aktif == true && malz.RestaurantUrunu == true)
                        .GroupBy(malz => malz.RestaurantKategorisi)
                        .Select(y => new
                        {
                            Key = y.Key,
                            KategoriAdi = y.Key
                        })
                        .ToList();

                    // Kategorileri ekle
                    foreach (var kategoriNew in kategoriNew1)
                    {
                        if (defaultKategori == "")
                        {
                            defaultKategori = kategoriNew.Key;
                        }
                        SimpleButton kategoributonu = new SimpleButton();
                        kategoributonu.Click += simpleButtonTest_Click;
                        kategoributonu.Name = "Btn" + kategoriNew.Key;
                        kategoributonu.Text = (kategoriNew.KategoriAdi == null ? kategoriNew.Key : kategoriNew.KategoriAdi == "" ? kategoriNew.Key : kategoriNew.KategoriAdi);
                        kategoributonu.Tag = kategoriNew.Key;
                        kategoributonu.Size = new Size(stackPanelKategori.Width - 4, 40);
                        kategoributonu.Appearance.Font = new Font(tumubutonu.Font.FontFamily, 12);
                        kategoributonu.Appearance.BackColor = Color.CadetBlue;
                        kategoributonu.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                        kategoributonu.MouseDown += KategoriButton_MouseDown;
                        kategoributonu.MouseMove += KategoriButton_MouseMove;
                        kategoributonu.MouseUp += KategoriButton_MouseUp;
                        kategoributonu.AllowDrop = true;
                        stackPanelKategori.Controls.Add(kategoributonu);
                    }
                }

                // Kategori sıralamasını uygula
                var sekliHali = KategoriSiralamaYukle();
                // A saved order is applied only when it has entries; otherwise the buttons keep
                // the query's order.
                if (sekliHali != null && sekliHali.Count > 0)
                {
                    KategorileriSirala(sekliHali);
                }

                // Every load resets the selection to Tümü, whatever was selected before.
                seciliKategoriKodu = "Tümü"; // Default "Tümü" seçili
                defaultKategori = "Tümü";
                for (int i = 0; i < stackPanelKategori.Controls.Count; i++)
                {
                    // Exactly the button whose Text or Tag is Tümü turns green; all others get the
                    // default colour.
                    if (stackPanelKategori.Controls[i].Text == "Tümü" || (stackPanelKategori.Controls[i] as SimpleButton)?.Tag?.ToString() == "Tümü")
                    {
                        (stackPanelKategori.Controls[i] as SimpleButton).Appearance.BackColor = Color.Green;
                    }
                    else
                    {
                        (stackPanelKategori.Controls[i] as SimpleButton).Appearance.BackColor = Color.CadetBlue;
                    }
                }

                KategoriBasliklariniGuncelle();

                // Products are loaded for Tümü to match the selection just made.
                ResimleriDoldur("Tümü");
            }

            // The second customer screen is cleared only when it is active.
            if (FormMenu.Ekran2Aktif)
            {
                FormPerakendeMusteriEkrani.EkranTemizle();
            }

            // Dovizler
            try { Erp.KurSatisGetir(DateTime.Today, 2, 5); } catch { }
            // Each rate request has its own try, so one failing call does not stop the others or
            // the list refresh that follows.
            try { Erp.KurSatisGetir(DateTime.Today, 3, 5); } catch { }
            try { Erp.KurSatisGetir(DateTime.Today, 5, 5); } catch { }
            // The ticket list and orders are refreshed last, after the categories and products are
            // in place.
            MevcutAdisyonlariListele();
            siparislistele();
        }
    }
}

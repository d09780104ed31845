using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// The members the other pieces of the quick-sale screen call and no piece declares: barcode
    /// focus, exchange rates, prices, the seller card approvals, the screen's caption, the
    /// head-office update hooks that FormMenu calls, and the form's Load.
    /// </summary>
    public partial class FormHizliSatisBarkodYeni
    {
        private const string MerkezGuncellemeOtomatikBilgiMetni = "5 dk işlem yapılmadığı için merkez güncellemesi uygulanıyor...";

        /// <summary>The seller who confirmed the last head-office notice (0 when none).</summary>
        public int SonAdminBildirimOkuyanId { get; private set; }
        public string SonAdminBildirimOkuyanKodu { get; private set; } = string.Empty;
        public string SonAdminBildirimOkuyanAdi { get; private set; } = string.Empty;

        #region Yükleme

        private void FormHizliSatisBarkodYeni_Load(object sender, EventArgs e)
        {
            if (IsDesignTime) return;

            dateEditTarih.DateTime = DateTime.Now;
            calcEditMiktar.EditValue = 1;
            calcEditFiyatDovizli.EditValue = 0;
            SatisTemsilciId = FormMenu.AktifTemsilciId;

            try { textEditFisNo.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye, 7); }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Açılış fiş no", ex); }

            // Without exchange rates (a fresh database) the totals open Bilgi Al, so that pull comes
            // before the payment types and lists below are read.
            ToplamlariHesapla();

            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    comboBoxEditOdemekodu.Properties.Items.Clear();
                    foreach (string kod in erp.OdemeTipleri.Where(o => o.SirketKodu == FormMenu.SirketNo).OrderBy(o => o.Id).Select(o => o.OdemeKodu).ToList())
                        comboBoxEditOdemekodu.Properties.Items.Add(kod);

                    odemekalemleri = OdemeKalemleriniYukle(erp);
                }
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Ödeme tipleri yükleme", ex);
                if (odemekalemleri == null) odemekalemleri = new List<OdemeKalemi>();
            }

            gridControlListe.DataSource = BelgeKalemiList;
            gridControlOdemeToplami.DataSource = odemekalemleri;
            simpleButtonYeni.Visible = IsHizliSatisYeniButonuAktif();
            TahsilatGorunumFormatlariniAyarla();
            GuncelleGenelIndMaxOranEtiketi();
            HizliSatisListeleriBaglaCacheLi();

            try
            {
                KurlariGüncelle();
                OdemeKalemleriKurlariniYenile();
                ApplyOnTanimliDovizVeOdemeKoduFromMenu();
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Açılış kur ve varsayılanlar", ex); }

            ApplyPaymentServiceButtonText();
            SatisTemsilciBasliginiGuncelle();
            EkranAcikSureBaslat();
            _formYuklemeTamamlandi = true;
            ToplamlariHesapla();
            KalemHesapla();
            timer1.Start();
        }

        /// <summary>
        /// The payment rows of the active payment warehouse (rows tied to no warehouse when it has
        /// none), in the order the cashier saved for that warehouse.
        /// </summary>
        private List<OdemeKalemi> OdemeKalemleriniYukle(Erp_EntitiyEntities erp)
        {
            string ambarKodu = FormMenu.GetAktifOdemeAmbarKodu();
            List<PerakendeOdemeTipleri> tipler = erp.PerakendeOdemeTipleri.OrderBy(p => p.Id).ToList();
            List<PerakendeOdemeTipleri> ambarin = tipler.Where(p => string.Equals((p.AmbarKodu ?? string.Empty).Trim(), ambarKodu, StringComparison.OrdinalIgnoreCase)).ToList();
            if (ambarin.Count == 0)
                ambarin = tipler.Where(p => string.IsNullOrWhiteSpace(p.AmbarKodu)).ToList();

            List<OdemeKalemi> liste = ambarin.Select(p => new OdemeKalemi
            {
                OdemeTipi = p.OdemeTipi ?? 1,
                OdemeTipiAdi = p.Aciklama,
                KasaKodu = p.KasaKodu,
                PosKodu = p.PosKodu,
                DovizTipi = p.DovizTipi ?? 1,
                DovizTipiYazi = DovizTipiKisaYazi(p.DovizTipi ?? 1),
                DovKur = 1
            }).ToList();

            try
            {
                string dosya = GetOdemeSiralamaDosyaYolu(ambarKodu);
                if (File.Exists(dosya))
                    ApplySavedOdemeSirasi(liste, ParseOdemeSiraListesi(File.ReadAllText(dosya)));
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Ödeme sıralaması okuma", ex); }
            return liste;
        }

        #endregion

        #region Ekran olayları

        /// <summary>Enter in the barcode box adds the scanned product.</summary>
        private void buttonEditMalzemeBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            e.Handled = true;
            string barkod = (buttonEditMalzemeBarkod.Text ?? string.Empty).Trim();
            if (barkod.Length == 0)
            {
                FocusBarkodInput(true);
                return;
            }
            HizliSatisKullaniciAktivitesiKaydet();
            MalzemeGetir(0, barkod, true);
        }

        /// <summary>
        /// A product picked by name fills its unit and price; Enter or "Ekle" then adds it. Only a
        /// pick made in the box counts, not the value the barcode path sets.
        /// </summary>
        private void gridLookUpEditMalzemeAdi_EditValueChanged(object sender, EventArgs e)
        {
            if (!gridLookUpEditMalzemeAdi.Focused)
                return;
            int malzemeId = SafeInt(gridLookUpEditMalzemeAdi.EditValue, 0);
            if (malzemeId > 0)
                MalzemeGetir(malzemeId, string.Empty, false);
        }

        private void calcEditMiktar_EditValueChanged(object sender, EventArgs e)
        {
            KalemHesapla();
        }

        private void simpleButtonMalzemeEkle_Click(object sender, EventArgs e)
        {
            if (SafeInt(gridLookUpEditMalzemeAdi.EditValue, 0) > 0)
                KalemEkle();
            else
                FocusBarkodInput(true);
        }

        /// <summary>Opens the customer picker; the chosen customer becomes the sale's customer.</summary>
        private void simpleButtonCariler_Click(object sender, EventArgs e)
        {
            int cariId = FormCariler.ShowBox("Cari Seç", true);
            if (cariId > 0)
            {
                gridLookUpEditCariKodu.EditValue = cariId;
                gridLookUpEditCariAdi.EditValue = cariId;
                EnsureAktifCariFromEditValue(cariId);
            }
            ForceBarkodFocus();
        }

        /// <summary>
        /// Removes the selected basket line; with the card permission on, a seller card approves
        /// the removal.
        /// </summary>
        private void simpleButtonKalemSil_Click(object sender, EventArgs e)
        {
            BelgeKalemi kalem = gridViewliste.GetFocusedRow() as BelgeKalemi;
            if (kalem == null || _posOdemeAlindi)
                return;
            if (ShowFormMesaj(kalem.MalzemeAdi + " satırı silinsin mi?", "Kalem Sil", Color.Red, "Evet", "Hayır", FormMesaj.MesajTuru.Soru) != "1")
                return;
            if (FormMenu.SatisSilmeKartIzniAktif && !SatisIptalKartOnayiAl(kalem.MalzemeAdi + " için Satış Temsilci Kartı okutunuz"))
            {
                FocusBarkodInput(true);
                return;
            }
            BelgeKalemiList.Remove(kalem);
            TouchMerkezGuncellemeSatisAktivitesi();
            ToplamlariHesapla();
            FocusBarkodInput(true);
        }

        /// <summary>Opens the general-discount panel over the basket.</summary>
        private void simpleButtonIndirim_Click(object sender, EventArgs e)
        {
            if (BelgeKalemiList == null || BelgeKalemiList.Count == 0)
                return;
            GuncelleGenelIndMaxOranEtiketi();
            textEditGenelIndOrani.Text = "0";
            textEditGenelIndtutari.Text = "0";
            popupContainerControl1.Show();
            textEditGenelIndOrani.Focus();
        }

        /// <summary>Takes every line discount off and drops the discount approval.</summary>
        private void simpleButtonIndirimKaldir_Click(object sender, EventArgs e)
        {
            foreach (BelgeKalemi kalem in BelgeKalemiList)
            {
                kalem.Isk1 = 0m;
                BelgeKalemTutarlariniYenidenHesapla(kalem);
            }
            IndirimYetkiOnayiniSifirla();
            ToplamlariHesapla();
            FocusBarkodInput(true);
        }

        /// <summary>Clears the entered payment amounts.</summary>
        private void simpleButtonOdemesil_Click(object sender, EventArgs e)
        {
            if (_posOdemeAlindi || odemekalemleri == null)
                return;
            foreach (OdemeKalemi odeme in odemekalemleri)
                odeme.DovTutar = null;
            _sonSupheliOdemeUyariKey = string.Empty;
            gridControlOdemeToplami.RefreshDataSource();
            ToplamlariHesapla();
        }

        /// <summary>Opens one more quick-sale screen beside this one.</summary>
        private void simpleButtonYeni_Click(object sender, EventArgs e)
        {
            FormHizliSatisBarkodYeni frm = new FormHizliSatisBarkodYeni();
            frm.MdiParent = MdiParent;
            frm.Show();
        }

        #endregion

        #region Barkod odağı

        /// <summary>
        /// Puts the caret in the barcode box now and once more after pending layout and focus
        /// changes have run, so a scanner's next read always lands there.
        /// </summary>
        private void ForceBarkodFocus()
        {
            if (IsDisposed || buttonEditMalzemeBarkod == null || buttonEditMalzemeBarkod.IsDisposed)
                return;
            FocusBarkodInput(true);
            try
            {
                if (IsHandleCreated)
                    BeginInvoke(new Action(() => { if (!IsDisposed) FocusBarkodInput(false); }));
            }
            catch { }
        }

        /// <summary>
        /// Focuses the barcode box unless a card dialog is waiting; tumunuSec selects its text so
        /// the next scan replaces it.
        /// </summary>
        private void FocusBarkodInput(bool tumunuSec)
        {
            try
            {
                if (IsDisposed || buttonEditMalzemeBarkod == null || buttonEditMalzemeBarkod.IsDisposed)
                    return;
                FormPerakendeSaticiKartOkut kartFormu = FormPerakendeSaticiKartOkut.AktifKartOkutForm;
                if (kartFormu != null && !kartFormu.IsDisposed && kartFormu.Visible)
                    return;
                ActiveControl = buttonEditMalzemeBarkod;
                buttonEditMalzemeBarkod.Focus();
                if (tumunuSec)
                    buttonEditMalzemeBarkod.SelectAll();
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Barkod odak", ex); }
        }

        private void TryFocusBarkodIfSepetBos()
        {
            if (BelgeKalemiList == null || BelgeKalemiList.Count == 0)
                ForceBarkodFocus();
        }

        private void EnsureMdiMaximized()
        {
            try
            {
                if (MdiParent != null && !IsDisposed && WindowState != FormWindowState.Maximized)
                    WindowState = FormWindowState.Maximized;
            }
            catch { }
        }

        #endregion

        #region Kur ve fiyat

        /// <summary>
        /// Reads the selling rates of the slip date (up to 10 days back) that the totals and the
        /// payment conversion use.
        /// </summary>
        private void KurlariGüncelle()
        {
            DateTime tarih = GetKurHesapTarihi();
            UsdKur = Erp.KurSatisGetir(tarih, 2, 10);
            EurKur = Erp.KurSatisGetir(tarih, 3, 10);
            SarKur = Erp.KurSatisGetir(tarih, 4, 10);
            GbpKur = Erp.KurSatisGetir(tarih, 5, 10);
        }

        /// <summary>Gives every payment row the current rate of its currency (TRY 1).</summary>
        private void OdemeKalemleriKurlariniYenile()
        {
            if (odemekalemleri == null) return;
            foreach (OdemeKalemi odeme in odemekalemleri)
            {
                if (odeme == null) continue;
                odeme.DovKur = odeme.DovizTipi == 2 ? UsdKur
                    : odeme.DovizTipi == 3 ? EurKur
                    : odeme.DovizTipi == 4 ? SarKur
                    : odeme.DovizTipi == 5 ? GbpKur
                    : 1m;
            }
            try { gridControlOdemeToplami.RefreshDataSource(); } catch { }
        }

        /// <summary>
        /// The sale price of a material in the active currency for the slip date, the selected
        /// payment code and the active customer; 0 when no price row applies.
        /// </summary>
        private decimal FiyatGetir(int malzemeId)
        {
            if (malzemeId <= 0) return 0m;
            int doviz = AktifDovizTuru > 0 ? AktifDovizTuru : 1;
            return Erp.SatisFiyatGetirOdemeKoduDovizFiyat(
                malzemeId,
                GetKurHesapTarihi(),
                doviz,
                aktifcari?.Kodu ?? string.Empty,
                aktifcari?.GrupKodu ?? string.Empty,
                aktifcari?.AltGrupKodu ?? string.Empty,
                aktifcari?.Ozelkod1 ?? string.Empty,
                aktifcari?.Ozelkod2 ?? string.Empty,
                aktifcari?.Ozelkod3 ?? string.Empty,
                aktifcari?.Ozelkod4 ?? string.Empty,
                aktifcari?.Ozelkod5 ?? string.Empty,
                (comboBoxEditOdemekodu.Text ?? string.Empty).Trim());
        }

        /// <summary>
        /// The same price rule read through EF (the last chance before a line is refused, and the
        /// "EF Top1" line of the price log): the rows of the material valid on the date in the
        /// currency, filtered by warehouse, customer code/group/sub-group and payment code ('*' or
        /// empty in a row matches anything; the customer's special codes are not used), the most
        /// specific row first. 0 when none applies.
        /// </summary>
        private decimal TryGetFiyatFromFiyatlarEf(int malzemeId, DateTime tarih, int dovizTuru, string odemeKodu, string cariKodu, string cariGrupKodu, string cariAltGrupKodu)
        {
            string sirketKodu = FormMenu.SirketNo ?? string.Empty;
            string ambarKodu = FormMenu.GetFiyatAmbarKodu();
            short doviz = (short)dovizTuru;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                List<Fiyatlar> adaylar = erp.Fiyatlar
                    .Where(f => f.Turu == 0 && f.SirketKodu == sirketKodu && f.MalzemeId == malzemeId && f.Aktif == true
                             && (f.VaryantTablosuId == null || f.VaryantTablosuId == 0)
                             && f.BaslangicTarihi <= tarih && f.BitisTarihi >= tarih && f.DovizTuru == doviz)
                    .ToList();

                Fiyatlar secilen = adaylar
                    .Where(f => string.IsNullOrEmpty((f.AmbarKodu ?? string.Empty).Trim()) || string.Equals((f.AmbarKodu ?? string.Empty).Trim(), ambarKodu, StringComparison.OrdinalIgnoreCase))
                    .Where(f => JokerEslesir(cariKodu, f.CariKodu) && JokerEslesir(cariGrupKodu, f.CariGrupKodu) && JokerEslesir(cariAltGrupKodu, f.CariAltGrupKodu)
                             && JokerEslesir(string.Empty, f.CariOzelKod1) && JokerEslesir(string.Empty, f.CariOzelKod2) && JokerEslesir(string.Empty, f.CariOzelKod3)
                             && JokerEslesir(string.Empty, f.CariOzelKod4) && JokerEslesir(string.Empty, f.CariOzelKod5) && JokerEslesir(odemeKodu, f.OdemeKodu))
                    .OrderByDescending(f => f.AmbarKodu ?? string.Empty, StringComparer.Ordinal)
                    .ThenByDescending(f => f.CariKodu, StringComparer.Ordinal)
                    .ThenByDescending(f => f.CariAltGrupKodu, StringComparer.Ordinal)
                    .ThenByDescending(f => f.CariGrupKodu, StringComparer.Ordinal)
                    .ThenByDescending(f => f.BaslangicTarihi)
                    .FirstOrDefault();
                return secilen?.Fiyat ?? 0m;
            }
        }

        /// <summary>
        /// The SQL rule "value LIKE REPLACE(ISNULL(desen,'*'),'*','%')" in memory: a null pattern
        /// matches anything, '*' and '%' stand for any text and '_' for one character, case
        /// ignored.
        /// </summary>
        private static bool JokerEslesir(string deger, string desen)
        {
            if (desen == null) return true;
            string regex = "^" + Regex.Escape(desen).Replace(@"\*", ".*").Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch((deger ?? string.Empty).TrimEnd(), regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>
        /// True when the price warehouse holds a valid sale-price row of 0 for the material: such a
        /// row closes the material to sale in that warehouse.
        /// </summary>
        private bool AktifAmbardaSifirFiyatVar(int malzemeId)
        {
            string ambarKodu = FormMenu.GetFiyatAmbarKodu();
            if (malzemeId <= 0 || string.IsNullOrWhiteSpace(ambarKodu))
                return false;
            try
            {
                string sirketKodu = FormMenu.SirketNo ?? string.Empty;
                DateTime tarih = GetKurHesapTarihi();
                DateTime gunSonu = tarih.AddDays(1);
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    return erp.Fiyatlar.Any(f => f.Turu == 0 && f.SirketKodu == sirketKodu && f.MalzemeId == malzemeId && f.Aktif == true
                                              && f.AmbarKodu == ambarKodu
                                              && f.BaslangicTarihi < gunSonu && f.BitisTarihi >= tarih
                                              && (f.Fiyat == null || f.Fiyat == 0));
                }
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Aktif ambar 0 fiyat kontrolü", ex);
                return false;
            }
        }

        #endregion

        #region Varsayılanlar ve başlık

        /// <summary>
        /// Applies the menu's default currency and the payment code that goes with it (the code
        /// list drives the currency: TRY, USD and EUR each have their code), as a programmatic
        /// change that is refused while the basket has items.
        /// </summary>
        private void ApplyOnTanimliDovizVeOdemeKoduFromMenu()
        {
            int doviz = FormMenu.OnTanimliDovizTuru > 0 ? FormMenu.OnTanimliDovizTuru : 1;
            int dovizIndex = doviz == 2 ? 1 : doviz == 3 ? 2 : doviz == 4 ? 3 : doviz == 5 ? 4 : 0;
            int odemeIndex = doviz == 1 ? 1 : doviz == 2 ? 0 : doviz == 3 ? 3 : -1;

            _odemeKoduProgramatikDegisiyor = true;
            try
            {
                if (odemeIndex >= 0 && odemeIndex < comboBoxEditOdemekodu.Properties.Items.Count)
                    comboBoxEditOdemekodu.SelectedIndex = odemeIndex;
                else if (comboBoxEditOdemekodu.SelectedIndex < 0 && comboBoxEditOdemekodu.Properties.Items.Count > 0)
                    comboBoxEditOdemekodu.SelectedIndex = 0;
            }
            finally
            {
                _odemeKoduProgramatikDegisiyor = false;
            }

            if (dovizIndex < comboBoxEditDovizTuru.Properties.Items.Count)
                comboBoxEditDovizTuru.SelectedIndex = dovizIndex;
            SyncAktifDovizFromUi();
        }

        /// <summary>
        /// The save button tells whether pressing it also takes the money on the payment device
        /// (service on, not on credit).
        /// </summary>
        private void ApplyPaymentServiceButtonText()
        {
            try
            {
                bool cihazdan = InposFeatureGate.IsPaymentServiceEnabled() && !checkEditVeresiye.Checked;
                simpleButtonKaydetYeni.Text = cihazdan ? "Ödeme Al / Kaydet" : "Kaydet";
            }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Kaydet buton metni", ex); }
        }

        /// <summary>Starts the "screen open" clock shown in the sale caption.</summary>
        private void EkranAcikSureBaslat()
        {
            _ekranAcilisZamani = DateTime.Now;
            SatisBilgileriBasliginiYenile();
        }

        /// <summary>Reads the name of the sale's seller for the caption.</summary>
        private void SatisTemsilciBasliginiGuncelle()
        {
            string yazi = "Seçilmedi";
            if (SatisTemsilciId > 0)
            {
                try
                {
                    using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                    {
                        Plasiyer plasiyer = erp.Plasiyer.FirstOrDefault(p => p.PlasiyerId == SatisTemsilciId);
                        yazi = plasiyer == null ? SatisTemsilciId.ToString() : (plasiyer.Kodu + " - " + plasiyer.Adi);
                    }
                }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - Satış temsilcisi başlığı", ex); }
            }
            _satisBilgileriSaticiYazi = yazi;
            SatisBilgileriBasliginiYenile();
        }

        /// <summary>
        /// The sale group's caption: seller and how long this sale screen has been open. Left
        /// alone while a card dialog shows its own status there.
        /// </summary>
        private void SatisBilgileriBasliginiYenile()
        {
            try
            {
                if (groupControlSataisBilgileri == null || groupControlSataisBilgileri.IsDisposed)
                    return;
                FormPerakendeSaticiKartOkut kartFormu = FormPerakendeSaticiKartOkut.AktifKartOkutForm;
                if (kartFormu != null && !kartFormu.IsDisposed && kartFormu.Visible)
                    return;
                string baslik = "Satış Bilgileri  |  Satıcı: " + _satisBilgileriSaticiYazi;
                if (_ekranAcilisZamani > DateTime.MinValue)
                {
                    TimeSpan sure = DateTime.Now - _ekranAcilisZamani;
                    baslik += "  |  Süre: " + ((int)sure.TotalMinutes).ToString("00") + ":" + sure.Seconds.ToString("00");
                }
                groupControlSataisBilgileri.Text = baslik;
            }
            catch { }
        }

        #endregion

        #region Kart onayları

        /// <summary>
        /// Asks for a seller card to approve a cancellation (closing a sale with items, removing
        /// the basket, a tolerance override); true only when a card of an active seller was read.
        /// </summary>
        private bool SatisIptalKartOnayiAl(string mesaj)
        {
            int okunanId = SaticiKartOkuDurumGostererek(mesaj, "Satış temsilci kartı bekleniyor...", true, false, false, true);
            if (okunanId <= 0)
                return false;
            try { Erp.LogEkle("Hızlı Satış - Kart onayı", mesaj, okunanId, 0, 0, false, false, false); }
            catch (Exception ex) { LogSessizHata("Hızlı Satış - Kart onayı logu", ex); }
            return true;
        }

        /// <summary>
        /// The card read with the options the approval callers name: durumEtiketiniGuncelle writes
        /// the wait status into the caption, sepetiKilitle locks basket and payment entry while the
        /// card is awaited, onPanelKapat closes the discount panel first. The reader accepts only
        /// cards of active sellers (Plasiyer), so with personelKartOlabilir false no other card can
        /// pass either; the flag is kept for the callers that state it.
        /// </summary>
        private int SaticiKartOkuDurumGostererek(string kartMesaji, string durumMesaji, bool durumEtiketiniGuncelle, bool sepetiKilitle, bool onPanelKapat, bool personelKartOlabilir, bool kilitOverlayGoster = false)
        {
            if (onPanelKapat)
            {
                try { popupContainerControl1.Hide(); } catch { }
            }
            if (sepetiKilitle)
                SetSepetVeOdemeKilitDurumu(true);
            try
            {
                return SaticiKartOkuDurumGostererek(kartMesaji, durumMesaji, durumEtiketiniGuncelle, false, false, kilitOverlayGoster);
            }
            finally
            {
                if (sepetiKilitle)
                    SetSepetVeOdemeKilitDurumu(_posOdemeAlindi);
            }
        }

        #endregion

        #region Merkez güncelleme (FormMenu)

        /// <summary>A sale step happened: the head-office update waits 5 minutes from now.</summary>
        private void TouchMerkezGuncellemeSatisAktivitesi()
        {
            _merkezGuncellemeSonSatisAktivitesiUtc = DateTime.UtcNow;
            HizliSatisKullaniciAktivitesiKaydet();
        }

        /// <summary>True while a sale is under way (lines, payments, a save or a taken payment).</summary>
        internal bool MerkezGuncellemeIcinSatisEngeliVar()
        {
            if (_kaydetIslemiDevamEdiyor || _posOdemeAlindi)
                return true;
            if (BelgeKalemiList != null && BelgeKalemiList.Count > 0)
                return true;
            return odemekalemleri != null && odemekalemleri.Any(o => o != null && o.DovTutar.GetValueOrDefault() > 0m);
        }

        /// <summary>True when no sale step happened for at least the given time.</summary>
        internal bool MerkezGuncellemeIcinBostaBeklemeSuresiAsildi(TimeSpan sure)
        {
            return DateTime.UtcNow - _merkezGuncellemeSonSatisAktivitesiUtc >= sure;
        }

        /// <summary>Shows or clears the "update waiting" notice in the info line.</summary>
        internal void MerkezGuncellemeBeklerBilgiAyarla(bool bekliyor)
        {
            _bekleyenMerkezGuncellemeBilgiGosteriliyor = bekliyor;
            try
            {
                if (labelControlBilgi == null || labelControlBilgi.IsDisposed)
                    return;
                if (bekliyor)
                    labelControlBilgi.Text = MerkezGuncellemeBekleBilgiMetni;
                else if (labelControlBilgi.Text == MerkezGuncellemeBekleBilgiMetni || labelControlBilgi.Text == MerkezGuncellemeOtomatikBilgiMetni)
                    labelControlBilgi.Text = string.Empty;
            }
            catch { }
        }

        /// <summary>Tells the cashier the update starts now because the screen stood idle.</summary>
        internal void MerkezGuncellemeBostanOtomatikBilgiGoster()
        {
            _bekleyenMerkezGuncellemeBilgiGosteriliyor = false;
            try
            {
                if (labelControlBilgi != null && !labelControlBilgi.IsDisposed)
                    labelControlBilgi.Text = MerkezGuncellemeOtomatikBilgiMetni;
            }
            catch { }
        }

        /// <summary>
        /// Shows a head-office notice over the sale screen (priority 3 and up in red). When a card
        /// is required the reader confirms it with a seller card; otherwise the sale's seller is
        /// recorded as the reader. False when the notice could not be shown or the card was not
        /// read.
        /// </summary>
        internal bool ShowAdminMarketBildirim(string mesaj, FormMesaj.MesajTuru tur, int oncelik, bool kartOnayiGerekli)
        {
            SonAdminBildirimOkuyanId = 0;
            SonAdminBildirimOkuyanKodu = string.Empty;
            SonAdminBildirimOkuyanAdi = string.Empty;
            try
            {
                Color renk = oncelik >= 3 ? Color.Red : Color.Empty;
                FormMesaj.ShowBox(this, mesaj ?? string.Empty, "Merkez Bildirimi", 0, renk, tur);

                int okuyanId = SatisTemsilciId > 0 ? SatisTemsilciId : FormMenu.AktifTemsilciId;
                if (kartOnayiGerekli)
                {
                    okuyanId = SaticiKartOkuDurumGostererek("Bildirimi okuduğunuzu onaylamak için kartınızı okutunuz.", "Bildirim kart onayı bekleniyor...", true, false, false, true);
                    ForceBarkodFocus();
                    if (okuyanId <= 0)
                        return false;
                }

                SonAdminBildirimOkuyanId = okuyanId;
                if (okuyanId > 0)
                {
                    using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                    {
                        Plasiyer plasiyer = erp.Plasiyer.FirstOrDefault(p => p.PlasiyerId == okuyanId);
                        if (plasiyer != null)
                        {
                            SonAdminBildirimOkuyanKodu = plasiyer.Kodu ?? string.Empty;
                            SonAdminBildirimOkuyanAdi = plasiyer.Adi ?? string.Empty;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogSessizHata("Hızlı Satış - Merkez bildirimi", ex);
                return false;
            }
        }

        #endregion

        #region AnyDesk

        /// <summary>
        /// Once per program run, at the first sale screen: reads this till's AnyDesk id in the
        /// background and reports it with the market status, so head office can reach the till.
        /// Nothing happens where AnyDesk is not installed.
        /// </summary>
        private void AnyDeskBakiminiArkaPlandaBaslat()
        {
            if (_ilkAcilisAnyDeskBakimiYapildi) return;
            _ilkAcilisAnyDeskBakimiYapildi = true;
            lock (AnyDeskBakimLock)
            {
                if (_anyDeskBakimiBuOturumdaBaslatildi) return;
                _anyDeskBakimiBuOturumdaBaslatildi = true;
            }

            string plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? string.Empty;
            string ambarKodu = FormMenu.GetAdminMarketAmbarKodu();
            string cariKodu = FormMenu.GetAdminMarketCariKodu();
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    string exe = new[]
                    {
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "AnyDesk", "AnyDesk.exe"),
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "AnyDesk", "AnyDesk.exe")
                    }.FirstOrDefault(File.Exists);
                    if (exe == null) return;

                    ProcessStartInfo psi = new ProcessStartInfo(exe, "--get-id") { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                    using (Process p = Process.Start(psi))
                    {
                        string id = p.StandardOutput.ReadToEnd().Trim();
                        p.WaitForExit(10000);
                        if (string.IsNullOrWhiteSpace(id)) return;
                        AdminYonetimiServiceClient.MarketDurumBildir(plasiyerKodu, ambarKodu, FormMenu.ProgramVersiyonu, "AnyDesk hazır", cariKodu, id);
                    }
                }
                catch (Exception ex) { LogSessizHata("Hızlı Satış - AnyDesk bakımı", ex); }
            });
        }

        #endregion
    }
}

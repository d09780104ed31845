/*
 * Shows one day's restaurant reservations in a grid, edits the focused one in a side panel, and
 * sends saves, status changes and call confirmations to RestaurantRezervasyonServisi. Two fields
 * hold the shared state: seciliRezervasyonId (0 means a new, unsaved entry) and aktifFiltre, the
 * list filter chosen with the top buttons. On Load the tables are read once into masalar, the list
 * is built, and the panel is reset to a blank entry. Focusing a grid row loads that record into
 * the panel. Every save or action calls the service first, then rebuilds the list, the summary
 * labels and the follow-up tabs from fresh data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
    public sealed partial class FormRestaurantRezervasyonlar : XtraForm
    {
        /// <summary>
        /// 0 means a new entry. Kaydet sends a positive value as the Id and then leaves Durum null.
        /// IslemYap and TeyitKaydet refuse any value of 0 or less. SeciliKaydiYukle skips the
        /// reload when the focused row has this same Id.
        /// </summary>
        private int seciliRezervasyonId;
        /// <summary>
        /// Filled by MasalariYukle. YeniKayitHazirla uses it to pick the default table, and Kaydet
        /// uses it to find the table name for the chosen Id.
        /// </summary>
        private readonly List<RestaurantMasalar> masalar = new List<RestaurantMasalar>();

        /// <summary>
        /// Holds one of "Tum", "Onay", "Yaklasan", "Teyit" or "Cakisma", as set by the filter
        /// buttons. Listele passes it to OperasyonListele, and OperasyonOzetiniYaz uses it to tint
        /// the matching button.
        /// </summary>
        private string aktifFiltre = "Tum";

        public FormRestaurantRezervasyonlar()
        {
            InitializeComponent();
            // InitializeComponent has already attached the EditValueChanged handler, so changing
            // the value from null to today runs Listele once before Load.
            dateGun.DateTime = DateTime.Today;
            dateRezervasyon.DateTime = DateTime.Today;
            // Tables load first so YeniKayitHazirla can default comboMasa to the first one.
            // YeniKayitHazirla runs last, so the form opens as a blank new entry even if binding
            // the grid focused and loaded a row.
            Load += (s, e) => { MasalariYukle(); Listele(); YeniKayitHazirla(); };
        }

        private void dateGun_EditValueChanged(object sender, EventArgs e) { Listele(); }

        private void gridViewRezervasyonlar_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SeciliKaydiYukle();
        }

        private void buttonYenile_Click(object sender, EventArgs e) { Listele(); }
        private void buttonYeni_Click(object sender, EventArgs e) { YeniKayitHazirla(); }
        private void buttonTum_Click(object sender, EventArgs e) { FiltreDegistir("Tum"); }
        private void buttonOnayBekleyen_Click(object sender, EventArgs e) { FiltreDegistir("Onay"); }
        private void buttonYaklasan_Click(object sender, EventArgs e) { FiltreDegistir("Yaklasan"); }
        private void buttonTeyitBekleyen_Click(object sender, EventArgs e) { FiltreDegistir("Teyit"); }
        private void buttonCakisma_Click(object sender, EventArgs e) { FiltreDegistir("Cakisma"); }
        private void buttonKaydet_Click(object sender, EventArgs e) { Kaydet(); }
        /// <summary>
        /// Each lambda reads seciliRezervasyonId and textPersonelNotu.Text when IslemYap invokes
        /// it, which is after IslemYap has checked the Id.
        /// </summary>
        private void buttonOnayla_Click(object sender, EventArgs e) { IslemYap(() => RestaurantRezervasyonServisi.Onayla(seciliRezervasyonId)); }
        private void buttonReddet_Click(object sender, EventArgs e) { IslemYap(() => RestaurantRezervasyonServisi.Reddet(seciliRezervasyonId, textPersonelNotu.Text)); }
        private void buttonGeldi_Click(object sender, EventArgs e) { IslemYap(() => RestaurantRezervasyonServisi.GeldiIsaretle(seciliRezervasyonId, textPersonelNotu.Text)); }
        private void buttonNoShow_Click(object sender, EventArgs e) { IslemYap(() => RestaurantRezervasyonServisi.NoShowIsaretle(seciliRezervasyonId)); }
        private void buttonIptal_Click(object sender, EventArgs e) { IslemYap(() => RestaurantRezervasyonServisi.IptalEt(seciliRezervasyonId, textPersonelNotu.Text)); }
        private void buttonTeyit_Click(object sender, EventArgs e) { TeyitKaydet(); }

        private void MasalariYukle()
        {
            masalar.Clear();
            using (var ctx = new Erp_EntitiyEntities())
            {
                // Reads only tables matching FormMenu's company and default warehouse, sorted by
                // group code and then number. The query uses no tracking and the context is
                // disposed here.
                masalar.AddRange(ctx.RestaurantMasalar.AsNoTracking()
                    .Where(m => m.SirketKodu == FormMenu.SirketNo && m.AmbarKodu == FormMenu.OndegerAmbarKodu)
                    .OrderBy(m => m.GrupKodu).ThenBy(m => m.No)
                    .ToList());
            }

            // The lookup's value is the table Id and its display text is the name plus the group,
            // e.g. Adi "Masa 4" and GrupKodu "B" show as "Masa 4 (B)". Kaydet converts this Id
            // back with Convert.ToInt32.
            comboMasa.Properties.DataSource = masalar.Select(m => new { m.Id, Ad = m.Adi + " (" + m.GrupKodu + ")" }).ToList();
            comboMasa.Properties.DisplayMember = "Ad";
            comboMasa.Properties.ValueMember = "Id";
        }

        private void Listele()
        {
            // The time part is dropped, so the service always receives midnight of the chosen day.
            DateTime tarih = dateGun.DateTime.Date;
            grid.DataSource = RestaurantRezervasyonServisi.OperasyonListele(tarih, aktifFiltre);
            // Columns are found by field name; the null checks make these lines do nothing when no
            // column has that field.
            if (gridViewRezervasyonlar.Columns["Id"] != null) gridViewRezervasyonlar.Columns["Id"].Width = 55;
            if (gridViewRezervasyonlar.Columns["Not"] != null) gridViewRezervasyonlar.Columns["Not"].Visible = false;
            // After the grid is rebound, the summary, the customer tab and the follow-up tabs for
            // the current seciliRezervasyonId are refreshed in that order.
            OperasyonOzetiniYaz();
            MusterileriYukle();
            TakipleriYukle();
        }

        private void FiltreDegistir(string filtre)
        {
            // A null or blank filter falls back to "Tum".
            aktifFiltre = string.IsNullOrWhiteSpace(filtre) ? "Tum" : filtre;
            Listele();
        }

        private void OperasyonOzetiniYaz()
        {
            // The summary covers the whole day whatever aktifFiltre is; only the button tint below
            // depends on the filter.
            RestaurantRezervasyonOperasyonOzeti ozet = RestaurantRezervasyonServisi.OperasyonOzetiGetir(dateGun.DateTime.Date);
            labelOzetToplam.Text = "Toplam: " + ozet.Toplam;
            labelOzetOnay.Text = "Onay: " + ozet.OnayBekleyen;
            labelOzetYaklasan.Text = "Yaklaşan: " + ozet.Yaklasan;
            labelOzetTeyit.Text = "Teyit: " + ozet.GecikenTeyit;
            labelOzetCakisma.Text = "Çakışma: " + ozet.AktifCakisma;
            labelOzetKuyruk.Text = "Görev: " + ozet.BekleyenGorev + " | Bildirim: " + ozet.BekleyenBildirim + " | Kapasite: " + ozet.KapasiteUyarisi;
            labelOzetSaat.Text = "Son kontrol: " + ozet.SonKontrolZamani.ToString("HH:mm:ss");

            // Only the button matching aktifFiltre is tinted. Color.Empty clears the other
            // buttons, so the previous highlight is removed.
            buttonTum.Appearance.BackColor = aktifFiltre == "Tum" ? Color.FromArgb(225, 238, 255) : Color.Empty;
            buttonOnayBekleyen.Appearance.BackColor = aktifFiltre == "Onay" ? Color.FromArgb(255, 245, 210) : Color.Empty;
            buttonYaklasan.Appearance.BackColor = aktifFiltre == "Yaklasan" ? Color.FromArgb(224, 248, 232) : Color.Empty;
            buttonTeyitBekleyen.Appearance.BackColor = aktifFiltre == "Teyit" ? Color.FromArgb(255, 238, 218) : Color.Empty;
            buttonCakisma.Appearance.BackColor = aktifFiltre == "Cakisma" ? Color.FromArgb(255, 226, 226) : Color.Empty;
        }

        private void gridViewRezervasyonlar_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles, such as the auto-filter row, have no data row and are left
            // unstyled.
            if (e.RowHandle < 0) return;
            var row = gridViewRezervasyonlar.GetRow(e.RowHandle) as RestaurantRezervasyonListeItem;
            if (row == null) return;
            // The first rule that matches wins. Closed statuses get grey text, OnayBekliyor gets
            // pale yellow, and a start at or before now plus 30 minutes gets pink unless the
            // status is MasayaAlindi. Only after these does a "Gelecek" confirmation get green.
            // Example: at 19:00 a start of 19:20 is at or before 19:30, so the row is pink even if
            // confirmed.
            if (row.Durum == "Iptal" || row.Durum == "NoShow" || row.Durum == "Reddedildi") { e.Appearance.ForeColor = Color.Gray; return; }
            if (row.Durum == "OnayBekliyor") { e.Appearance.BackColor = Color.FromArgb(255, 248, 220); return; }
            if (row.Baslangic.HasValue && row.Baslangic.Value <= DateTime.Now.AddMinutes(30) && row.Durum != "MasayaAlindi") { e.Appearance.BackColor = Color.FromArgb(255, 232, 232); return; }
            if (row.Teyit == "Gelecek") e.Appearance.BackColor = Color.FromArgb(226, 248, 232);
        }

        private void YeniKayitHazirla()
        {
            seciliRezervasyonId = 0;
            textAdi.Text = "";
            textSoyadi.Text = "";
            textTelefon.Text = "";
            textMusteriNotu.Text = "";
            textPersonelNotu.Text = "";
            dateRezervasyon.DateTime = dateGun.DateTime.Date;
            // Defaults to the next full hour, e.g. 14:37 gives 15:00. At 23:xx this gives tomorrow
            // 00:00, but Kaydet uses only TimeOfDay, so the result is 00:00 on the dateRezervasyon
            // date.
            timeBaslangic.Time = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            numYetiskin.Value = 2;
            numCocuk.Value = 0;
            numSure.Value = 120;
            // With no tables loaded, comboMasa keeps whatever value it already had.
            if (masalar.Count > 0) comboMasa.EditValue = masalar[0].Id;
            // A new entry has no Id, so the follow-up tabs are emptied instead of queried.
            TakipleriTemizle();
        }

        private void SeciliKaydiYukle()
        {
            var item = gridViewRezervasyonlar.GetFocusedRow() as RestaurantRezervasyonListeItem;
            // Skipping the same Id keeps a rebind or re-focus of the current record from
            // overwriting unsaved edits in the panel.
            if (item == null || item.Id == seciliRezervasyonId) return;
            var kayit = RestaurantRezervasyonServisi.Getir(item.Id);
            if (kayit == null) return;

            seciliRezervasyonId = kayit.Id;
            textAdi.Text = kayit.MusteriAdi ?? "";
            textSoyadi.Text = kayit.MusteriSoyadi ?? "";
            textTelefon.Text = kayit.MusteriTelefon ?? "";
            textMusteriNotu.Text = kayit.MusteriNotu ?? "";
            textPersonelNotu.Text = kayit.PersonelNotu ?? "";
            // If MasaId or BaslangicZamani is missing, the table, date and time editors keep their
            // previous values.
            if (kayit.MasaId.HasValue) comboMasa.EditValue = kayit.MasaId.Value;
            if (kayit.BaslangicZamani.HasValue)
            {
                dateRezervasyon.DateTime = kayit.BaslangicZamani.Value.Date;
                timeBaslangic.Time = DateTime.Today.Add(kayit.BaslangicZamani.Value.TimeOfDay);
            }
            // Stored counts are clamped into the editor ranges: 0..200 for people, and 15..600
            // minutes for duration with 120 when null. For example, a stored 700 shows as 600.
            numYetiskin.Value = Math.Max(0, Math.Min(numYetiskin.Properties.MaxValue, kayit.YetiskinSayisi ?? 0));
            numCocuk.Value = Math.Max(0, Math.Min(numCocuk.Properties.MaxValue, kayit.CocukSayisi ?? 0));
            numSure.Value = Math.Max(numSure.Properties.MinValue, Math.Min(numSure.Properties.MaxValue, kayit.TahminiSureDakika ?? 120));
            TakipleriYukle();
        }

        private void Kaydet()
        {
            try
            {
                if (comboMasa.EditValue == null)
                {
                    FormMesaj.ShowBox(this, "Masa seçiniz.", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // The date comes from dateRezervasyon and the time of day from timeBaslangic, e.g.
                // 13.05 plus 18:00 gives 13.05 18:00.
                DateTime baslangic = dateRezervasyon.DateTime.Date.Add(timeBaslangic.Time.TimeOfDay);
                int sure = Convert.ToInt32(numSure.Value);
                int yetiskin = Convert.ToInt32(numYetiskin.Value);
                int cocuk = Convert.ToInt32(numCocuk.Value);
                int masaId = Convert.ToInt32(comboMasa.EditValue);
                var masa = masalar.FirstOrDefault(m => m.Id == masaId);

                // Derived values, for a start of 19:00 and a duration of 120: BitisZamani is 21:00
                // and the block runs 18:45–21:00. KisiSayisi is adults plus children. Durum is
                // null for an existing record and "OnayBekliyor" for a new one. MasaAdi falls back
                // to the combo text when the Id is not in masalar.
                var kayit = new RestaurantRezervasyonlari
                {
                    Id = seciliRezervasyonId,
                    Kaynak = "FastSell",
                    Durum = seciliRezervasyonId > 0 ? null : "OnayBekliyor",
                    MusteriAdi = textAdi.Text.Trim(),
                    MusteriSoyadi = textSoyadi.Text.Trim(),
                    MusteriTelefon = textTelefon.Text.Trim(),
                    MasaId = masaId,
                    MasaAdi = masa != null ? masa.Adi : comboMasa.Text,
                    YetiskinSayisi = yetiskin,
                    CocukSayisi = cocuk,
                    KisiSayisi = yetiskin + cocuk,
                    RezervasyonTarihi = baslangic.Date,
                    BaslangicZamani = baslangic,
                    BitisZamani = baslangic.AddMinutes(sure),
                    TahminiSureDakika = sure,
                    BlokajBaslangicZamani = baslangic.AddMinutes(-15),
                    BlokajBitisZamani = baslangic.AddMinutes(sure),
                    MasaKullanimUyariDakika = 90,
                    MusteriNotu = textMusteriNotu.Text.Trim(),
                    PersonelNotu = textPersonelNotu.Text.Trim()
                };

                bool uyariOnayliKaydet = false;
                // The conflict check runs on the built record before saving. Any dialog result
                // other than "1" logs the warning with false and the given reason, refreshes the
                // follow-ups, and returns without saving. Otherwise the save is flagged as
                // warning-accepted.
                RestaurantRezervasyonCakismaSonucu cakisma = RestaurantRezervasyonServisi.CakismaKontrolEt(kayit);
                if (cakisma.Var)
                {
                    string sonuc = FormMesaj.ShowBox(this, cakisma.Mesaj + "\n\nYine de rezervasyon kaydedilsin mi?", "Rezervasyon Çakışması", 0, Color.Red, "Yine de Kaydet", "Vazgeç", FormMesaj.MesajTuru.Soru);
                    if (sonuc != "1")
                    {
                        RestaurantRezervasyonServisi.CakismaUyarisiKaydet(kayit, cakisma, false, "Kullanıcı çakışma uyarısından sonra kayıttan vazgeçti.");
                        TakipleriYukle();
                        return;
                    }
                    uyariOnayliKaydet = true;
                }

                // The returned Id becomes the selection, so the follow-up tabs and later actions
                // target the saved record.
                seciliRezervasyonId = RestaurantRezervasyonServisi.Kaydet(kayit, uyariOnayliKaydet);
                FormMesaj.ShowBox(this, "Rezervasyon kaydedildi.", FormMesaj.MesajTuru.Ok);
                Listele();
                TakipleriYukle();
            }
            catch (Exception ex)
            {
                // Any failure in validation, conflict checking or saving is reported with its
                // message; nothing is refreshed.
                FormMesaj.ShowBox(this, ex.Message, "Rezervasyon", 30, FormMesaj.MesajTuru.Hata);
            }
        }

        private void IslemYap(Action action)
        {
            if (seciliRezervasyonId <= 0)
            {
                FormMesaj.ShowBox(this, "Önce rezervasyon seçiniz.", FormMesaj.MesajTuru.Hata);
                return;
            }

            try
            {
                // The list and follow-ups refresh only after the action returns; if it throws, the
                // catch shows the message and skips the refresh.
                action();
                Listele();
                TakipleriYukle();
                FormMesaj.ShowBox(this, "İşlem tamamlandı.", FormMesaj.MesajTuru.Ok);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, ex.Message, "Rezervasyon", 30, FormMesaj.MesajTuru.Hata);
            }
        }

        private void TeyitKaydet()
        {
            if (seciliRezervasyonId <= 0)
            {
                FormMesaj.ShowBox(this, "Önce rezervasyon seçiniz.", FormMesaj.MesajTuru.Hata);
                return;
            }

            // A null combo value becomes "Bekliyor". The same text is passed as both the second
            // and third arguments, and the last argument is the current time plus 30 minutes.
            string sonuc = comboTeyit.EditValue == null ? "Bekliyor" : comboTeyit.EditValue.ToString();
            RestaurantRezervasyonServisi.TeyitEkle(seciliRezervasyonId, sonuc, sonuc, textTeyitAciklama.Text.Trim(), DateTime.Now.AddMinutes(30));
            Listele();
            TakipleriYukle();
            FormMesaj.ShowBox(this, "Arama teyidi kaydedildi.", FormMesaj.MesajTuru.Ok);
        }

        private void TakipleriYukle()
        {
            // With no saved selection there is nothing to query, so the tabs are cleared.
            if (seciliRezervasyonId <= 0)
            {
                TakipleriTemizle();
                return;
            }

            gridGorevler.DataSource = RestaurantRezervasyonServisi.GorevleriGetir(seciliRezervasyonId);
            gridBildirimler.DataSource = RestaurantRezervasyonServisi.BildirimleriGetir(seciliRezervasyonId);
            gridTeyitler.DataSource = RestaurantRezervasyonServisi.TeyitleriGetir(seciliRezervasyonId);
            gridDurumGecmisi.DataSource = RestaurantRezervasyonServisi.DurumGecmisiGetir(seciliRezervasyonId);
            gridCakismalar.DataSource = RestaurantRezervasyonServisi.CakismalariGetir(seciliRezervasyonId);
        }

        private void TakipleriTemizle()
        {
            gridGorevler.DataSource = null;
            gridBildirimler.DataSource = null;
            gridTeyitler.DataSource = null;
            gridDurumGecmisi.DataSource = null;
            gridCakismalar.DataSource = null;
        }

        private void MusterileriYukle()
        {
            // The customer list depends on neither the chosen day nor the selection; Listele
            // reloads it every time.
            gridMusteriler.DataSource = RestaurantRezervasyonServisi.MusterileriGetir();
        }
    }
}

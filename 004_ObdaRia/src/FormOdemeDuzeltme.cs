/*
 * Divides a bill's total over restaurant payment types in a modal dialog and later writes the
 * result. Load reads the payment types and active accounts, picks a starting type and binds the
 * satirlar list to the grid. Ekle and Sil change that list, and KalanYaz refreshes the remaining
 * amount and pre-fills the amount box with it. Tamam closes with OK only when the lines cover the
 * total. OdemeleriKaydet, called afterwards while the form is still alive, saves from satirlar and
 * odemeTipleri through its own database context.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    /// <summary>
    /// Free-form payment of a restaurant bill: the bill's total (GelenToplamTutar) is divided over
    /// restaurant payment types (RestaurantOdemeTipleri), and optionally an account (SecilenCariId)
    /// is chosen for the document. OK is allowed when the lines add up to the total. The caller
    /// then creates the document and calls OdemeleriKaydet, which writes the payment lines of the
    /// document (GelenBelgeId; -1 while it does not exist yet) and the bill's cash, card and other
    /// amounts. In a manual terminal close the device's payment type (PreselectedOkcSeriNo /
    /// PreselectedPosKodu) is offered first.
    /// </summary>
    public class FormOdemeDuzeltme : XtraForm
    {
        /// <summary>
        /// When no bill has this id, OdemeleriKaydet saves only the payment lines.
        /// </summary>
        public int GelenAdisyonId { get; set; }
        public int GelenBelgeId { get; set; }
        public decimal GelenToplamTutar { get; set; }
        public string PreselectedOkcSeriNo { get; set; }
        public string PreselectedPosKodu { get; set; }
        /// <summary>
        /// 0 when no account was picked; it is set only when Tamam succeeds.
        /// </summary>
        public int SecilenCariId { get; private set; }

        /// <summary>
        /// One entered payment. OdemeTipiId points into odemeTipleri, and OdemeTipi keeps the
        /// type's text for the grid.
        /// </summary>
        private class OdemeSatiri
        {
            public int OdemeTipiId { get; set; }
            public string OdemeTipi { get; set; }
            public decimal Tutar { get; set; }
        }

        /// <summary>
        /// A BindingList, so the grid shows additions and removals without being rebound.
        /// </summary>
        private readonly BindingList<OdemeSatiri> satirlar = new BindingList<OdemeSatiri>();
        /// <summary>
        /// Filled once on Load. Ekle and OdemeleriKaydet resolve type ids against this list.
        /// </summary>
        private List<RestaurantOdemeTipleri> odemeTipleri = new List<RestaurantOdemeTipleri>();

        private LabelControl labelControlToplam;
        private LabelControl labelControlKalan;
        private LookUpEdit lookUpEditOdemeTipi;
        private TextEdit textEditTutar;
        private SimpleButton simpleButtonEkle;
        private SimpleButton simpleButtonSil;
        private GridControl gridControlOdemeler;
        private GridView gridViewOdemeler;
        private LabelControl labelControlCari;
        private LookUpEdit lookUpEditCari;
        private SimpleButton simpleButtonTamam;
        private SimpleButton simpleButtonIptal;

        public FormOdemeDuzeltme()
        {
            InitializeComponent();
        }

        private void FormOdemeDuzeltme_Load(object sender, EventArgs e)
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // Ordered by OdemeTipi and then Id, so the fallback first entry is the one with
                // the lowest type code.
                odemeTipleri = erp.RestaurantOdemeTipleri.OrderBy(o => o.OdemeTipi).ThenBy(o => o.Id).ToList();
                // Only active accounts, projected to CariId, Kodu and Adi, so the lookup's
                // EditValue holds a CariId.
                lookUpEditCari.Properties.DataSource = erp.Cariler.Where(c => c.Aktif).OrderBy(c => c.Adi).Select(c => new { c.CariId, c.Kodu, c.Adi }).ToList();
            }
            lookUpEditCari.Properties.ValueMember = "CariId";
            lookUpEditCari.Properties.DisplayMember = "Adi";
            lookUpEditOdemeTipi.Properties.DataSource = odemeTipleri.Select(o => new { o.Id, o.Aciklama }).ToList();
            lookUpEditOdemeTipi.Properties.ValueMember = "Id";
            lookUpEditOdemeTipi.Properties.DisplayMember = "Aciklama";

            // Takes the first type whose ÖKC serial or POS code equals a non-empty preselection.
            // An empty preselection never matches, so types with blank codes are not chosen by
            // this test.
            RestaurantOdemeTipleri onSecili = odemeTipleri.FirstOrDefault(o =>
                (!string.IsNullOrWhiteSpace(PreselectedOkcSeriNo) && o.OkcSeriNo == PreselectedOkcSeriNo) ||
                (!string.IsNullOrWhiteSpace(PreselectedPosKodu) && o.PosKodu == PreselectedPosKodu));
            // With no match, the first type is used. An empty type table leaves the lookup empty,
            // and Ekle then refuses.
            if (onSecili == null && odemeTipleri.Count > 0)
                onSecili = odemeTipleri[0];
            if (onSecili != null)
                lookUpEditOdemeTipi.EditValue = onSecili.Id;

            // The grid creates its columns from OdemeSatiri's properties when bound, so the column
            // lookups that follow depend on this line running first.
            gridControlOdemeler.DataSource = satirlar;
            gridViewOdemeler.Columns["OdemeTipiId"].Visible = false;
            gridViewOdemeler.Columns["OdemeTipi"].Caption = "Ödeme Tipi";
            labelControlToplam.Text = "Toplam: " + GelenToplamTutar.ToString("N2");
            KalanYaz();
        }

        private decimal Kalan()
        {
            // Example: a total of 100 with lines of 60 and 25 leaves 15; a result of 0 means the
            // total is covered.
            return GelenToplamTutar - satirlar.Sum(s => s.Tutar);
        }

        private void KalanYaz()
        {
            labelControlKalan.Text = "Kalan: " + Kalan().ToString("N2");
            // Pre-fills the box with what is left, formatted N2 in the current culture (for
            // example "1.250,50" in Turkish), so pressing Ekle without typing pays the rest.
            textEditTutar.Text = Kalan() > 0 ? Kalan().ToString("N2") : "";
        }

        private void simpleButtonEkle_Click(object sender, EventArgs e)
        {
            // Equals compares the boxed values, so a null EditValue or an unknown Id gives null.
            RestaurantOdemeTipleri tip = odemeTipleri.FirstOrDefault(o => Equals(o.Id, lookUpEditOdemeTipi.EditValue));
            if (tip == null)
            {
                FormMesaj.ShowBox("Ödeme tipi seçiniz!", FormMesaj.MesajTuru.Hata);
                return;
            }
            decimal tutar;
            string ayirici = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string metin = textEditTutar.Text.Trim();
            // "1.250,50" (Turkish grouping) and "1250.50" are both read as 1250.50.
            if (metin.Contains(",") && metin.Contains("."))
                metin = metin.Replace(".", "");
            // Turkish example: "1.250,50" first loses its ".", giving "1250,50", which parses as
            // 1250.50. "1250.50" has no ",", so its "." becomes "," and it parses the same.
            metin = metin.Replace(",", ayirici).Replace(".", ayirici);
            if (!decimal.TryParse(metin, NumberStyles.Number, CultureInfo.CurrentCulture, out tutar) || tutar <= 0)
            {
                FormMesaj.ShowBox("Geçerli bir tutar giriniz!", FormMesaj.MesajTuru.Hata);
                return;
            }
            // Rejecting amounts above the remainder keeps the lines from ever summing past the
            // total, so Kalan stays at 0 or above.
            if (tutar > Kalan())
            {
                FormMesaj.ShowBox("Tutar kalan tutardan fazla olamaz!", FormMesaj.MesajTuru.Hata);
                return;
            }
            satirlar.Add(new OdemeSatiri { OdemeTipiId = tip.Id, OdemeTipi = tip.Aciklama, Tutar = tutar });
            KalanYaz();
        }

        private void simpleButtonSil_Click(object sender, EventArgs e)
        {
            // The focused row is the bound OdemeSatiri object itself; with no focused row nothing
            // happens.
            OdemeSatiri satir = gridViewOdemeler.GetFocusedRow() as OdemeSatiri;
            if (satir == null)
                return;
            satirlar.Remove(satir);
            KalanYaz();
        }

        private void simpleButtonTamam_Click(object sender, EventArgs e)
        {
            // Needs at least one line and a remainder within 0.009 of zero, which allows for
            // sub-cent differences in the entered amounts.
            if (satirlar.Count == 0 || Math.Abs(Kalan()) > 0.009m)
            {
                FormMesaj.ShowBox("Ödemeler toplam tutara eşit olmalı! Kalan: " + Kalan().ToString("N2"), FormMesaj.MesajTuru.Hata);
                return;
            }
            // A null EditValue means no account was chosen and gives 0.
            SecilenCariId = lookUpEditCari.EditValue == null ? 0 : Convert.ToInt32(lookUpEditCari.EditValue);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Replaces the payment lines of document GelenBelgeId with the entered ones and sets the
        /// bill's cash (type 1), card (type 2) and other amounts and its paid total.
        /// </summary>
        public void OdemeleriKaydet()
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                decimal nakit = 0, kart = 0, diger = 0;
                // Old lines are removed only for an existing document, so saving again replaces
                // its lines instead of adding to them.
                if (GelenBelgeId > 0)
                {
                    foreach (BelgeParcaliTahsilatlari eski in erp.BelgeParcaliTahsilatlari.Where(t => t.BelgeId == GelenBelgeId).ToList())
                        erp.BelgeParcaliTahsilatlari.Remove(eski);
                }
                foreach (OdemeSatiri satir in satirlar)
                {
                    // Every line's type came from odemeTipleri in Ekle, so First finds a match for
                    // each line.
                    RestaurantOdemeTipleri tip = odemeTipleri.First(o => o.Id == satir.OdemeTipiId);
                    // Type code 1 counts as cash, 2 as card and any other code as other; these
                    // totals are built even when no lines are written.
                    if (tip.OdemeTipi == 1)
                        nakit += satir.Tutar;
                    else if (tip.OdemeTipi == 2)
                        kart += satir.Tutar;
                    else
                        diger += satir.Tutar;
                    // Without a document, only the bill's totals are updated.
                    if (GelenBelgeId <= 0)
                        continue;
                    // DovizTipi 2, 3 and 5 are written as USD, EUR and GBP, and anything else as
                    // TRY, with rate 1. Cash lines carry the type's KasaKodu, card lines its
                    // PosKodu, and other lines neither.
                    erp.BelgeParcaliTahsilatlari.Add(new BelgeParcaliTahsilatlari
                    {
                        BelgeId = GelenBelgeId,
                        SirketKodu = FormMenu.SirketNo,
                        OdemeTipi = tip.OdemeTipi,
                        OdemeTipiYazi = tip.Aciklama,
                        DovizTuru = tip.DovizTipi,
                        DovizTuruYazi = tip.DovizTipi == 2 ? "USD" : tip.DovizTipi == 3 ? "EUR" : tip.DovizTipi == 5 ? "GBP" : "TRY",
                        DovizKuru = 1,
                        DovizTutar = satir.Tutar,
                        CariKasaKodu = tip.OdemeTipi == 1 ? (tip.KasaKodu ?? "") : "",
                        CariPosKodu = tip.OdemeTipi == 2 ? (tip.PosKodu ?? "") : ""
                    });
                }
                RestaurantAdisyonlar adisyon = erp.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == GelenAdisyonId);
                if (adisyon != null)
                {
                    adisyon.OdemeTutariNakit = nakit;
                    adisyon.OdemeTutariKart = kart;
                    adisyon.OdemeTutariDiger = diger;
                    // Example: cash 60, card 40 and other 0 give a paid total of 100.
                    adisyon.OdemeTutari = nakit + kart + diger;
                }
                // The removals, additions and bill update are committed together in this one
                // SaveChanges.
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// The grid is read-only, so payment lines change only through Ekle and Sil.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlToplam = new LabelControl();
            this.labelControlKalan = new LabelControl();
            this.lookUpEditOdemeTipi = new LookUpEdit();
            this.textEditTutar = new TextEdit();
            this.simpleButtonEkle = new SimpleButton();
            this.simpleButtonSil = new SimpleButton();
            this.gridControlOdemeler = new GridControl();
            this.gridViewOdemeler = new GridView();
            this.labelControlCari = new LabelControl();
            this.lookUpEditCari = new LookUpEdit();
            this.simpleButtonTamam = new SimpleButton();
            this.simpleButtonIptal = new SimpleButton();
            ((ISupportInitialize)(this.gridControlOdemeler)).BeginInit();
            ((ISupportInitialize)(this.gridViewOdemeler)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlToplam / labelControlKalan
            // 
            this.labelControlToplam.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControlToplam.Appearance.Options.UseFont = true;
            this.labelControlToplam.Location = new Point(12, 12);
            this.labelControlToplam.Name = "labelControlToplam";
            this.labelControlKalan.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControlKalan.Appearance.ForeColor = Color.DarkRed;
            this.labelControlKalan.Appearance.Options.UseFont = true;
            this.labelControlKalan.Appearance.Options.UseForeColor = true;
            this.labelControlKalan.Location = new Point(260, 12);
            this.labelControlKalan.Name = "labelControlKalan";
            // 
            // lookUpEditOdemeTipi / textEditTutar / simpleButtonEkle / simpleButtonSil
            // 
            this.lookUpEditOdemeTipi.Location = new Point(12, 48);
            this.lookUpEditOdemeTipi.Name = "lookUpEditOdemeTipi";
            this.lookUpEditOdemeTipi.Size = new Size(200, 22);
            this.textEditTutar.Location = new Point(218, 48);
            this.textEditTutar.Name = "textEditTutar";
            this.textEditTutar.Size = new Size(110, 22);
            this.simpleButtonEkle.Location = new Point(334, 46);
            this.simpleButtonEkle.Name = "simpleButtonEkle";
            this.simpleButtonEkle.Size = new Size(80, 26);
            this.simpleButtonEkle.Text = "Ekle";
            this.simpleButtonEkle.Click += new EventHandler(this.simpleButtonEkle_Click);
            this.simpleButtonSil.Location = new Point(420, 46);
            this.simpleButtonSil.Name = "simpleButtonSil";
            this.simpleButtonSil.Size = new Size(80, 26);
            this.simpleButtonSil.Text = "Sil";
            this.simpleButtonSil.Click += new EventHandler(this.simpleButtonSil_Click);
            // 
            // gridControlOdemeler
            // 
            this.gridControlOdemeler.Location = new Point(12, 80);
            this.gridControlOdemeler.MainView = this.gridViewOdemeler;
            this.gridControlOdemeler.Name = "gridControlOdemeler";
            this.gridControlOdemeler.Size = new Size(488, 180);
            this.gridControlOdemeler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewOdemeler });
            this.gridViewOdemeler.GridControl = this.gridControlOdemeler;
            this.gridViewOdemeler.Name = "gridViewOdemeler";
            this.gridViewOdemeler.OptionsBehavior.Editable = false;
            this.gridViewOdemeler.OptionsView.ShowGroupPanel = false;
            // 
            // labelControlCari / lookUpEditCari
            // 
            this.labelControlCari.Location = new Point(12, 272);
            this.labelControlCari.Name = "labelControlCari";
            this.labelControlCari.Text = "Cari (boş: varsayılan):";
            this.lookUpEditCari.Location = new Point(140, 268);
            this.lookUpEditCari.Name = "lookUpEditCari";
            this.lookUpEditCari.Size = new Size(360, 22);
            // 
            // simpleButtonIptal / simpleButtonTamam
            // 
            this.simpleButtonIptal.Location = new Point(12, 304);
            this.simpleButtonIptal.Name = "simpleButtonIptal";
            this.simpleButtonIptal.Size = new Size(160, 46);
            this.simpleButtonIptal.Text = "Vazgeç";
            this.simpleButtonIptal.Click += new EventHandler(this.simpleButtonIptal_Click);
            this.simpleButtonTamam.Location = new Point(340, 304);
            this.simpleButtonTamam.Name = "simpleButtonTamam";
            this.simpleButtonTamam.Size = new Size(160, 46);
            this.simpleButtonTamam.Text = "Tamam";
            this.simpleButtonTamam.Click += new EventHandler(this.simpleButtonTamam_Click);
            // 
            // FormOdemeDuzeltme
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(512, 362);
            this.Controls.Add(this.labelControlToplam);
            this.Controls.Add(this.labelControlKalan);
            this.Controls.Add(this.lookUpEditOdemeTipi);
            this.Controls.Add(this.textEditTutar);
            this.Controls.Add(this.simpleButtonEkle);
            this.Controls.Add(this.simpleButtonSil);
            this.Controls.Add(this.gridControlOdemeler);
            this.Controls.Add(this.labelControlCari);
            this.Controls.Add(this.lookUpEditCari);
            this.Controls.Add(this.simpleButtonIptal);
            this.Controls.Add(this.simpleButtonTamam);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOdemeDuzeltme";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Serbest Ödeme";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormOdemeDuzeltme_Load);
            ((ISupportInitialize)(this.gridControlOdemeler)).EndInit();
            ((ISupportInitialize)(this.gridViewOdemeler)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows the lines of one restaurant bill that have not been returned, and lets the user move them
 * to a second bill on the same table. The second bill is created on the first move and kept in
 * yeniAdisyonId, so every later move while the form is open goes to that same bill. Several
 * selected lines always move whole. A single line with more than one unit can move in part: the
 * copy takes its rounded share of the amounts and the original keeps the difference. Each move is
 * saved, logged and followed by a reload of the grid.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    /// <summary>
    /// Splits a bill (GelenAdisyon): the chosen lines, or a part of a line's quantity, move to a
    /// new bill on the same table, so the guests can pay separately. Amounts are moved in
    /// proportion to the quantity, so the two bills together keep the original total.
    /// </summary>
    public class FormAdisyonBol : XtraForm
    {
        /// <summary>
        /// Must be set before the form is shown, because Load reads it to list the lines.
        /// </summary>
        public int GelenAdisyon { get; set; }

        private LabelControl labelControlBaslik;
        private GridControl gridControlSatirlar;
        private GridView gridViewSatirlar;
        private SimpleButton simpleButtonTasi;
        private SimpleButton simpleButtonKapat;
        /// <summary>The bill the lines go to; created with the first move.</summary>
        private int yeniAdisyonId;

        public FormAdisyonBol()
        {
            InitializeComponent();
        }

        private void FormAdisyonBol_Load(object sender, EventArgs e)
        {
            Listele();
        }

        private void Listele()
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // The left join keeps lines whose product is missing and shows them with an empty
                // name; returned lines are left out.
                gridControlSatirlar.DataSource = (from d in erp.RestaurantAdisyonDetay
                                                  where d.AdisyonId == GelenAdisyon && d.IadeEdildi != true
                                                  join m in erp.Malzemeler on d.MalzemeId equals (int?)m.MalzemeId into mj
                                                  from m in mj.DefaultIfEmpty()
                                                  orderby d.Id
                                                  select new { d.Id, Urun = m != null ? m.Adi : "", d.Miktar, d.Genel, d.Secenek }).ToList();
            }
            // Column names come from the anonymous type above; Id is hidden but is still read back
            // per row when moving.
            gridViewSatirlar.Columns["Id"].Visible = false;
            gridViewSatirlar.Columns["Urun"].Caption = "Ürün";
            gridViewSatirlar.Columns["Genel"].Caption = "Tutar";
            // The new bill number appears only after the first move has created it.
            labelControlBaslik.Text = "Adisyon No: " + GelenAdisyon + (yeniAdisyonId > 0 ? "   →   Yeni Adisyon No: " + yeniAdisyonId : "");
        }

        /// <summary>
        /// Moves the selected lines. With one line of more than one unit, the quantity to move is
        /// asked; several selected lines move whole.
        /// </summary>
        private void simpleButtonTasi_Click(object sender, EventArgs e)
        {
            // Negative handles are not data rows, so they are dropped before their Id is read.
            int[] secili = gridViewSatirlar.GetSelectedRows().Where(h => h >= 0).ToArray();
            // With no selection, the focused row is taken so a single tap on a row is enough.
            if (secili.Length == 0 && gridViewSatirlar.FocusedRowHandle >= 0)
                secili = new[] { gridViewSatirlar.FocusedRowHandle };
            if (secili.Length == 0)
            {
                FormMesaj.ShowBox("Taşınacak ürünü seçiniz!", FormMesaj.MesajTuru.Hata);
                return;
            }
            int[] idler = secili.Select(h => Convert.ToInt32(gridViewSatirlar.GetRowCellValue(h, "Id"))).ToArray();
            decimal? tekMiktar = null;
            if (idler.Length == 1)
            {
                // A null quantity counts as 0, so such a line skips the prompt and moves whole.
                decimal mevcut = Convert.ToDecimal(gridViewSatirlar.GetRowCellValue(secili[0], "Miktar") ?? 0m);
                if (mevcut > 1)
                {
                    decimal girilen = FormMiktarDegistir.ShowBoxDecimal("Mevcut: " + mevcut.ToString("N2") + "  Ayrılacak miktar:", true);
                    // Zero or less ends the move with no change; a value equal to the whole
                    // quantity moves the line whole further down.
                    if (girilen <= 0)
                        return;
                    if (girilen > mevcut)
                    {
                        FormMesaj.ShowBox("Ayrılacak miktar mevcut miktardan fazla olamaz!", FormMesaj.MesajTuru.Hata);
                        return;
                    }
                    tekMiktar = girilen;
                }
            }

            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                RestaurantAdisyonlar kaynak = erp.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == GelenAdisyon);
                if (kaynak == null)
                    return;
                // Zero means no move yet; the bill is saved at once so its generated Id exists
                // before any line points to it.
                if (yeniAdisyonId == 0)
                {
                    RestaurantAdisyonlar yeni = new RestaurantAdisyonlar
                    {
                        MasaId = kaynak.MasaId,
                        KisiSayisi = 1,
                        Kapatildi = false,
                        AcilisZaman = DateTime.Now,
                        PaketMusteriId = kaynak.PaketMusteriId,
                        PaketMusterisi = kaynak.PaketMusterisi,
                        AdisyonAcanKullaniciId = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID : kaynak.AdisyonAcanKullaniciId,
                        AdisyonAcanKullaniciAdi = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : kaynak.AdisyonAcanKullaniciAdi
                    };
                    erp.RestaurantAdisyonlar.Add(yeni);
                    erp.SaveChanges();
                    yeniAdisyonId = yeni.Id;
                }

                foreach (RestaurantAdisyonDetay d in erp.RestaurantAdisyonDetay.Where(x => idler.Contains(x.Id)).ToList())
                {
                    decimal miktar = d.Miktar ?? 0m;
                    decimal tasinan = tekMiktar ?? miktar;
                    // When the whole quantity moves, the line is re-pointed rather than copied; a
                    // quantity of zero or less also goes this way, which keeps the division below
                    // from running on zero.
                    if (tasinan >= miktar || miktar <= 0)
                    {
                        d.AdisyonId = yeniAdisyonId;
                        continue;
                    }
                    // Part of the line: a copy with the moved quantity and its share of the
                    // amounts, the rest stays on the original line.
                    decimal oran = tasinan / miktar;
                    // Example: Miktar 3, Genel 100, moving 1 gives oran 0.3333…, so the copy gets
                    // Genel 33.33.
                    RestaurantAdisyonDetay parca = new RestaurantAdisyonDetay
                    {
                        AdisyonId = yeniAdisyonId,
                        MalzemeId = d.MalzemeId,
                        Miktar = tasinan,
                        Fiyat = d.Fiyat,
                        KdvOran = d.KdvOran,
                        Net = Math.Round((d.Net ?? 0m) * oran, 2),
                        KdvTutar = Math.Round((d.KdvTutar ?? 0m) * oran, 2),
                        Genel = Math.Round((d.Genel ?? 0m) * oran, 2),
                        IndirimOran = d.IndirimOran,
                        IndirimTutar = d.IndirimTutar.HasValue ? Math.Round(d.IndirimTutar.Value * oran, 2) : (decimal?)null,
                        Secenek = d.Secenek,
                        OzellikAciklama = d.OzellikAciklama,
                        OzellikAciklama2 = d.OzellikAciklama2,
                        OzellikAciklama3 = d.OzellikAciklama3,
                        OzellikAciklama4 = d.OzellikAciklama4,
                        IkramEdildi = d.IkramEdildi,
                        MutfakYazildi = d.MutfakYazildi,
                        MutfakYazdiran = d.MutfakYazdiran,
                        AdisyonYazildi = d.AdisyonYazildi,
                        AdisyonYazdiran = d.AdisyonYazdiran,
                        EklemeZamani = DateTime.Now,
                        EkleyenKullaniciAdi = d.EkleyenKullaniciAdi
                    };
                    erp.RestaurantAdisyonDetay.Add(parca);
                    // The remainder is found by subtraction, not by its own rounding, so the
                    // source keeps 66.67 in the example above and the two lines still add up to
                    // 100.
                    d.Miktar = miktar - tasinan;
                    d.Net = (d.Net ?? 0m) - parca.Net;
                    d.KdvTutar = (d.KdvTutar ?? 0m) - parca.KdvTutar;
                    d.Genel = (d.Genel ?? 0m) - parca.Genel;
                    if (d.IndirimTutar.HasValue)
                        d.IndirimTutar = d.IndirimTutar - parca.IndirimTutar;
                }
                // All line changes of this move are written in this one save.
                erp.SaveChanges();
                // A failure while logging is ignored, so it cannot undo or block a move that is
                // already saved.
                try
                {
                    Erp.LogEkle("Restaurant Adisyon Bölündü", "Adisyon " + GelenAdisyon + " → " + yeniAdisyonId + " satırlar: " + string.Join(",", idler),
                        (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, GelenAdisyon, false, false, true);
                }
                catch
                {
                }
            }
            // Reloading drops the moved lines from the list and shows the new bill number in the
            // title.
            Listele();
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelControlBaslik = new LabelControl();
            this.gridControlSatirlar = new GridControl();
            this.gridViewSatirlar = new GridView();
            this.simpleButtonTasi = new SimpleButton();
            this.simpleButtonKapat = new SimpleButton();
            ((ISupportInitialize)(this.gridControlSatirlar)).BeginInit();
            ((ISupportInitialize)(this.gridViewSatirlar)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlBaslik
            // 
            this.labelControlBaslik.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelControlBaslik.Appearance.Options.UseFont = true;
            this.labelControlBaslik.Location = new Point(12, 12);
            this.labelControlBaslik.Name = "labelControlBaslik";
            // 
            // gridControlSatirlar
            // 
            this.gridControlSatirlar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlSatirlar.Location = new Point(12, 42);
            this.gridControlSatirlar.MainView = this.gridViewSatirlar;
            this.gridControlSatirlar.Name = "gridControlSatirlar";
            this.gridControlSatirlar.Size = new Size(576, 320);
            this.gridControlSatirlar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewSatirlar });
            this.gridViewSatirlar.GridControl = this.gridControlSatirlar;
            this.gridViewSatirlar.Name = "gridViewSatirlar";
            this.gridViewSatirlar.OptionsBehavior.Editable = false;
            this.gridViewSatirlar.OptionsSelection.MultiSelect = true;
            this.gridViewSatirlar.OptionsView.ShowGroupPanel = false;
            this.gridViewSatirlar.RowHeight = 30;
            // 
            // simpleButtonKapat
            // 
            this.simpleButtonKapat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.simpleButtonKapat.Location = new Point(12, 370);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new Size(180, 50);
            this.simpleButtonKapat.Text = "Kapat";
            this.simpleButtonKapat.Click += new EventHandler(this.simpleButtonKapat_Click);
            // 
            // simpleButtonTasi
            // 
            this.simpleButtonTasi.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonTasi.Location = new Point(408, 370);
            this.simpleButtonTasi.Name = "simpleButtonTasi";
            this.simpleButtonTasi.Size = new Size(180, 50);
            this.simpleButtonTasi.Text = "Yeni Adisyona Ayır";
            this.simpleButtonTasi.Click += new EventHandler(this.simpleButtonTasi_Click);
            // 
            // FormAdisyonBol
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 432);
            this.Controls.Add(this.labelControlBaslik);
            this.Controls.Add(this.gridControlSatirlar);
            this.Controls.Add(this.simpleButtonKapat);
            this.Controls.Add(this.simpleButtonTasi);
            this.MinimizeBox = false;
            this.Name = "FormAdisyonBol";
            this.Text = "Adisyon Böl";
            this.Load += new EventHandler(this.FormAdisyonBol_Load);
            ((ISupportInitialize)(this.gridControlSatirlar)).EndInit();
            ((ISupportInitialize)(this.gridViewSatirlar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lists restaurant bills opened in a date range with their payment totals, and shows the focused
 * bill's lines in the lower grid. Load puts both pickers on today and runs Listele, which binds
 * the bills and then calls DetayListele; the Listele button and each focus change in the upper
 * grid refresh the same way. Each query opens and disposes its own database context.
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
    /// The list of restaurant bills (RestaurantAdisyonlar) opened between two dates, with the
    /// lines (RestaurantAdisyonDetay) of the focused bill below.
    /// </summary>
    public class FormRestaurantAdisyonlar : XtraForm
    {
        private DateEdit dateEditBaslangic;
        private DateEdit dateEditBitis;
        private SimpleButton simpleButtonListele;
        private GridControl gridControlAdisyonlar;
        private GridView gridViewAdisyonlar;
        private GridControl gridControlDetay;
        private GridView gridViewDetay;

        public FormRestaurantAdisyonlar()
        {
            InitializeComponent();
        }

        private void FormRestaurantAdisyonlar_Load(object sender, EventArgs e)
        {
            dateEditBaslangic.DateTime = DateTime.Today;
            dateEditBitis.DateTime = DateTime.Today;
            Listele();
        }

        private void Listele()
        {
            DateTime baslangic = dateEditBaslangic.DateTime.Date;
            // The end is midnight after the end day and is excluded, so the whole end day is
            // included.
            DateTime bitis = dateEditBitis.DateTime.Date.AddDays(1);
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // All table names are read into memory once, so each bill is given its table name
                // by a dictionary lookup instead of a join.
                var masalar = erp.RestaurantMasalar.ToDictionary(m => m.Id, m => m.Adi);
                // ToList runs the filtered query before Select, so the dictionary lookup and
                // status text are computed in memory. A bill with no table, or whose table is not
                // found, gets an empty name; Durum checks cancellation first, so a bill both
                // cancelled and closed shows İptal, and a null Kapatildi counts as open.
                gridControlAdisyonlar.DataSource = erp.RestaurantAdisyonlar
                    .Where(a => a.AcilisZaman >= baslangic && a.AcilisZaman < bitis)
                    .OrderByDescending(a => a.Id)
                    .ToList()
                    .Select(a => new
                    {
                        a.Id,
                        Masa = a.MasaId.HasValue && masalar.ContainsKey(a.MasaId.Value) ? masalar[a.MasaId.Value] : "",
                        Acilis = a.AcilisZaman,
                        Kapanis = a.KapanisZaman,
                        Garson = a.AdisyonAcanKullaniciAdi,
                        a.KisiSayisi,
                        Durum = a.IptalEdildi ? "İptal" : a.Kapatildi == true ? "Kapalı" : "Açık",
                        OdemeTipi = a.KapanisOdemeTipiAdi,
                        a.Indirim,
                        Nakit = a.OdemeTutariNakit,
                        Kart = a.OdemeTutariKart,
                        Diger = a.OdemeTutariDiger,
                        Toplam = a.OdemeTutari
                    })
                    .ToList();
            }
            DetayListele();
        }

        private void DetayListele()
        {
            // A negative handle means no bill is focused, as with an empty list; the id is then 0
            // and the line query filters on AdisyonId 0.
            int adisyonId = gridViewAdisyonlar.FocusedRowHandle >= 0 ? Convert.ToInt32(gridViewAdisyonlar.GetRowCellValue(gridViewAdisyonlar.FocusedRowHandle, "Id")) : 0;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // MalzemeId is nullable here, so the product key is cast to int? to join; the left
                // join keeps lines with no product and shows them with an empty name. Null gift or
                // return flags read as false.
                gridControlDetay.DataSource = (from d in erp.RestaurantAdisyonDetay
                                               where d.AdisyonId == adisyonId
                                               join m in erp.Malzemeler on d.MalzemeId equals (int?)m.MalzemeId into mj
                                               from m in mj.DefaultIfEmpty()
                                               orderby d.Id
                                               select new
                                               {
                                                   Urun = m != null ? m.Adi : "",
                                                   d.Miktar,
                                                   d.Fiyat,
                                                   d.Genel,
                                                   d.Secenek,
                                                   Ikram = d.IkramEdildi == true,
                                                   Iade = d.IadeEdildi == true,
                                                   Ekleyen = d.EkleyenKullaniciAdi,
                                                   d.EklemeZamani
                                               }).ToList();
            }
        }

        private void simpleButtonListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void gridViewAdisyonlar_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DetayListele();
        }

        /// <summary>
        /// Both grids are read-only with no group panel; the line grid is anchored on all sides, so
        /// it takes any height added when the window grows.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateEditBaslangic = new DateEdit();
            this.dateEditBitis = new DateEdit();
            this.simpleButtonListele = new SimpleButton();
            this.gridControlAdisyonlar = new GridControl();
            this.gridViewAdisyonlar = new GridView();
            this.gridControlDetay = new GridControl();
            this.gridViewDetay = new GridView();
            ((ISupportInitialize)(this.gridControlAdisyonlar)).BeginInit();
            ((ISupportInitialize)(this.gridViewAdisyonlar)).BeginInit();
            ((ISupportInitialize)(this.gridControlDetay)).BeginInit();
            ((ISupportInitialize)(this.gridViewDetay)).BeginInit();
            this.SuspendLayout();
            // 
            // dateEditBaslangic / dateEditBitis / simpleButtonListele
            // 
            this.dateEditBaslangic.Location = new Point(12, 12);
            this.dateEditBaslangic.Name = "dateEditBaslangic";
            this.dateEditBaslangic.Size = new Size(120, 22);
            this.dateEditBitis.Location = new Point(138, 12);
            this.dateEditBitis.Name = "dateEditBitis";
            this.dateEditBitis.Size = new Size(120, 22);
            this.simpleButtonListele.Location = new Point(264, 10);
            this.simpleButtonListele.Name = "simpleButtonListele";
            this.simpleButtonListele.Size = new Size(100, 26);
            this.simpleButtonListele.Text = "Listele";
            this.simpleButtonListele.Click += new EventHandler(this.simpleButtonListele_Click);
            // 
            // gridControlAdisyonlar
            // 
            this.gridControlAdisyonlar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlAdisyonlar.Location = new Point(12, 42);
            this.gridControlAdisyonlar.MainView = this.gridViewAdisyonlar;
            this.gridControlAdisyonlar.Name = "gridControlAdisyonlar";
            this.gridControlAdisyonlar.Size = new Size(876, 300);
            this.gridControlAdisyonlar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewAdisyonlar });
            this.gridViewAdisyonlar.GridControl = this.gridControlAdisyonlar;
            this.gridViewAdisyonlar.Name = "gridViewAdisyonlar";
            this.gridViewAdisyonlar.OptionsBehavior.Editable = false;
            this.gridViewAdisyonlar.OptionsView.ShowGroupPanel = false;
            this.gridViewAdisyonlar.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewAdisyonlar_FocusedRowChanged);
            // 
            // gridControlDetay
            // 
            this.gridControlDetay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlDetay.Location = new Point(12, 348);
            this.gridControlDetay.MainView = this.gridViewDetay;
            this.gridControlDetay.Name = "gridControlDetay";
            this.gridControlDetay.Size = new Size(876, 200);
            this.gridControlDetay.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewDetay });
            this.gridViewDetay.GridControl = this.gridControlDetay;
            this.gridViewDetay.Name = "gridViewDetay";
            this.gridViewDetay.OptionsBehavior.Editable = false;
            this.gridViewDetay.OptionsView.ShowGroupPanel = false;
            // 
            // FormRestaurantAdisyonlar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.dateEditBaslangic);
            this.Controls.Add(this.dateEditBitis);
            this.Controls.Add(this.simpleButtonListele);
            this.Controls.Add(this.gridControlAdisyonlar);
            this.Controls.Add(this.gridControlDetay);
            this.Name = "FormRestaurantAdisyonlar";
            this.Text = "Adisyonlar";
            this.Load += new EventHandler(this.FormRestaurantAdisyonlar_Load);
            ((ISupportInitialize)(this.gridControlAdisyonlar)).EndInit();
            ((ISupportInitialize)(this.gridViewAdisyonlar)).EndInit();
            ((ISupportInitialize)(this.gridControlDetay)).EndInit();
            ((ISupportInitialize)(this.gridViewDetay)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

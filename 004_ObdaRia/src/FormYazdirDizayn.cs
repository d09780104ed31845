/*
 * Prints a DataTable through report layouts stored as bytes in ReportsLayout, filtered by
 * Gelenmodul and GelenTur. The caller sets these together with GelenSerbestTablo and hizliyazdir
 * before the form loads. Load either takes the fast path or fills the grid through Listele, which
 * marks the default design and focuses it. The buttons read the focused design through
 * SeciliDizaynId and build a fresh report through RaporOlustur, so printing, preview and designer
 * all bind the same table. Each database step opens and disposes its own context, and adding,
 * deleting or setting a default reloads the list.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    /// <summary>
    /// Prints a table (GelenSerbestTablo) with one of the report designs stored in ReportsLayout
    /// for a module and type (Gelenmodul 1: product labels, 3: sales documents; GelenTur the
    /// document kind). The user's default design per module and type is kept in
    /// KullaniciDizaynOndegerleri. Designs can be added from a .repx file, opened in the designer,
    /// previewed and deleted. With hizliyazdir the form prints at once with the default design
    /// (the first one when no default is set, the plain table when there is no design) and closes.
    /// </summary>
    public class FormYazdirDizayn : XtraForm
    {
        /// <summary>
        /// Filters both ReportsLayout and KullaniciDizaynOndegerleri; it must be set before Load,
        /// since Listele and the fast path both read it there.
        /// </summary>
        public int Gelenmodul { get; set; }
        public int GelenTur { get; set; }
        /// <summary>
        /// Becomes the DataSource of every report RaporOlustur builds, the designer's included.
        /// </summary>
        public DataTable GelenSerbestTablo { get; set; }
        public bool hizliyazdir { get; set; }

        private GridControl gridControlDizaynlar;
        private GridView gridViewDizaynlar;
        private SpinEdit spinEditKopya;
        private LabelControl labelControlKopya;
        private SimpleButton simpleButtonYazdir;
        private SimpleButton simpleButtonOnizle;
        private SimpleButton simpleButtonDizayn;
        private SimpleButton simpleButtonEkle;
        private SimpleButton simpleButtonSil;
        private SimpleButton simpleButtonOndeger;

        public FormYazdirDizayn()
        {
            InitializeComponent();
        }

        private void FormYazdirDizayn_Load(object sender, EventArgs e)
        {
            if (hizliyazdir)
            {
                try
                {
                    // Copy count 0 means the design's own count is used; when OndegerDizaynId
                    // returns 0, an empty report bound to the table is printed once.
                    Yazdir(OndegerDizaynId(), 0);
                }
                catch (Exception ex)
                {
                    // Fast-print errors are only logged, and a failure to log is swallowed so the
                    // form still closes.
                    try { Erp.HataLoguEkle("Hızlı yazdırma", ex.ToString()); } catch { }
                }
                // Closed after Load returns, so a form run with Application.Run ends its loop.
                BeginInvoke(new Action(Close));
                return;
            }
            Listele();
        }

        private void Listele()
        {
            // Worked out once, then used both to fill the Ondeger column and to choose the focused
            // row.
            int ondeger = OndegerDizaynId();
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // The first ToList brings ID, Adi and KopyaSayisi into memory; the second Select
                // adds Ondeger there by comparing each ID with the local default.
                gridControlDizaynlar.DataSource = erp.ReportsLayout
                    .Where(r => r.Modul == Gelenmodul && r.Tur == GelenTur)
                    .OrderBy(r => r.ID)
                    .Select(r => new { r.ID, r.Adi, r.KopyaSayisi })
                    .ToList()
                    .Select(r => new { r.ID, r.Adi, r.KopyaSayisi, Ondeger = r.ID == ondeger })
                    .ToList();
            }
            gridViewDizaynlar.Columns["Adi"].Caption = "Dizayn";
            gridViewDizaynlar.Columns["KopyaSayisi"].Caption = "Kopya";
            gridViewDizaynlar.Columns["Ondeger"].Caption = "Ön Tanımlı";
            // Rows follow ID order, so with designs 4, 7 and 9 and default 7, row handle 1 gets
            // focus; with no match the grid's own focus is kept.
            for (int i = 0; i < gridViewDizaynlar.RowCount; i++)
            {
                if (Convert.ToInt32(gridViewDizaynlar.GetRowCellValue(i, "ID")) == ondeger)
                    gridViewDizaynlar.FocusedRowHandle = i;
            }
        }

        /// <summary>The user's default design for this module and type; else the first; 0 when none.</summary>
        private int OndegerDizaynId()
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // With no logged-in user, kullId 0 is used, so only defaults stored under user 0
                // can match.
                int kullId = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.ID : 0;
                KullaniciDizaynOndegerleri ondeger = erp.KullaniciDizaynOndegerleri.FirstOrDefault(h => h.KullId == kullId && h.Modul == Gelenmodul && h.Tur == GelenTur);
                // A stored default whose design no longer exists is skipped, and the method falls
                // through to the first design.
                if (ondeger != null && erp.ReportsLayout.Any(r => r.ID == ondeger.DizaynId))
                    return ondeger.DizaynId;
                // FirstOrDefault on an int gives 0 when the module and type have no design, and
                // RaporOlustur treats 0 as the empty report.
                return erp.ReportsLayout.Where(r => r.Modul == Gelenmodul && r.Tur == GelenTur).OrderBy(r => r.ID).Select(r => r.ID).FirstOrDefault();
            }
        }

        private int SeciliDizaynId()
        {
            // With no focused row the result is 0: print, preview and designer use the empty
            // report, while Sil and Ön Tanımlı do nothing.
            if (gridViewDizaynlar.FocusedRowHandle < 0)
                return 0;
            return Convert.ToInt32(gridViewDizaynlar.GetRowCellValue(gridViewDizaynlar.FocusedRowHandle, "ID"));
        }

        /// <summary>The report for a design (an empty report for 0) bound to the given table.</summary>
        private XtraReportBosSerbestRapor RaporOlustur(int dizaynId, out int kopyaSayisi)
        {
            XtraReportBosSerbestRapor rapor = new XtraReportBosSerbestRapor();
            // Starts at 1, so a missing design, or a stored count of 0 or less such as -2, still
            // prints once.
            kopyaSayisi = 1;
            if (dizaynId > 0)
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    ReportsLayout dizayn = erp.ReportsLayout.FirstOrDefault(r => r.ID == dizaynId);
                    if (dizayn != null)
                    {
                        rapor.Name = dizayn.Adi;
                        kopyaSayisi = dizayn.KopyaSayisi > 0 ? dizayn.KopyaSayisi : 1;
                        // A design without stored bytes keeps its name and copy count but stays an
                        // empty layout.
                        if (dizayn.Report != null && dizayn.Report.Length > 0)
                        {
                            using (MemoryStream ms = new MemoryStream(dizayn.Report))
                                rapor.LoadLayout(ms);
                        }
                    }
                }
            }
            rapor.DataSource = GelenSerbestTablo;
            return rapor;
        }

        /// <summary>Prints the copies of the design; kopya 0 uses the design's own copy count.</summary>
        private void Yazdir(int dizaynId, int kopya)
        {
            int kopyaSayisi;
            XtraReportBosSerbestRapor rapor = RaporOlustur(dizaynId, out kopyaSayisi);
            // A positive spin value wins: spin 2 with a design count of 3 prints 2 copies, while
            // spin 0 prints 3.
            if (kopya > 0)
                kopyaSayisi = kopya;
            // Each copy is a separate Print call on the same report.
            for (int i = 0; i < kopyaSayisi; i++)
                rapor.Print();
        }

        private void simpleButtonYazdir_Click(object sender, EventArgs e)
        {
            Yazdir(SeciliDizaynId(), Convert.ToInt32(spinEditKopya.Value));
            Close();
        }

        private void simpleButtonOnizle_Click(object sender, EventArgs e)
        {
            int kopya;
            RaporOlustur(SeciliDizaynId(), out kopya).ShowRibbonPreview();
        }

        /// <summary>Opens the selected design in the designer with the table bound to it.</summary>
        private void simpleButtonDizayn_Click(object sender, EventArgs e)
        {
            int kopya;
            RaporOlustur(SeciliDizaynId(), out kopya).ShowRibbonDesigner();
        }

        /// <summary>
        /// Adds a design from a .repx file under a name. The file is loaded first, so a file that
        /// is not a layout is refused.
        /// </summary>
        private void simpleButtonEkle_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Rapor Dizaynı (*.repx)|*.repx|Tüm Dosyalar (*.*)|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The file name without its extension is offered as the design name; a blank
                // answer stops here.
                string adi = XtraInputBox.Show("Dizayn adı:", "Dizayn Ekle", Path.GetFileNameWithoutExtension(dialog.FileName));
                if (string.IsNullOrWhiteSpace(adi))
                    return;
                XtraReportBosSerbestRapor rapor = new XtraReportBosSerbestRapor();
                try
                {
                    // The file is loaded into a report first, so an unreadable layout only shows
                    // an error and nothing is stored.
                    rapor.LoadLayout(dialog.FileName);
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox(ex.Message, "Dosya Hatalı", 9999, Color.Red, FormMesaj.MesajTuru.Hata);
                    return;
                }
                using (MemoryStream ms = new MemoryStream())
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // The stored bytes are the layout saved back from the loaded report rather
                    // than the raw file; the new design starts with a copy count of 1, and
                    // SirketNo comes from FormMenu.
                    rapor.SaveLayout(ms);
                    erp.ReportsLayout.Add(new ReportsLayout
                    {
                        Adi = adi.Trim(),
                        Modul = Gelenmodul,
                        Tur = GelenTur,
                        KopyaSayisi = 1,
                        SirketNo = FormMenu.SirketNo,
                        Report = ms.ToArray()
                    });
                    erp.SaveChanges();
                }
            }
            Listele();
        }

        private void simpleButtonSil_Click(object sender, EventArgs e)
        {
            int id = SeciliDizaynId();
            if (id <= 0)
                return;
            if (FormMesaj.ShowBox("Seçili dizayn silinsin mi?", "Dikkat ?", 100, Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru) != "1")
                return;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                ReportsLayout dizayn = erp.ReportsLayout.FirstOrDefault(r => r.ID == id);
                if (dizayn != null)
                    erp.ReportsLayout.Remove(dizayn);
                // Every user's default that points at this design is removed in the same
                // SaveChanges.
                foreach (KullaniciDizaynOndegerleri o in erp.KullaniciDizaynOndegerleri.Where(o => o.DizaynId == id).ToList())
                    erp.KullaniciDizaynOndegerleri.Remove(o);
                erp.SaveChanges();
            }
            Listele();
        }

        /// <summary>Makes the selected design the user's default for this module and type.</summary>
        private void simpleButtonOndeger_Click(object sender, EventArgs e)
        {
            int id = SeciliDizaynId();
            if (id <= 0 || FormMenu.AktifKullanici == null)
                return;
            int kullId = FormMenu.AktifKullanici.ID;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // Each user keeps one default per module and type; an existing row is updated,
                // otherwise a new one is added.
                KullaniciDizaynOndegerleri ondeger = erp.KullaniciDizaynOndegerleri.FirstOrDefault(h => h.KullId == kullId && h.Modul == Gelenmodul && h.Tur == GelenTur);
                if (ondeger == null)
                {
                    ondeger = new KullaniciDizaynOndegerleri { KullId = kullId, Modul = Gelenmodul, Tur = GelenTur };
                    erp.KullaniciDizaynOndegerleri.Add(ondeger);
                }
                ondeger.DizaynId = id;
                erp.SaveChanges();
            }
            Listele();
        }

        /// <summary>
        /// Called from InitializeComponent; each button is anchored to the bottom-left at y 316,
        /// and the callers place them at x steps of 96 (12, 108, 204 ...).
        /// </summary>
        private SimpleButton Buton(string metin, int x, EventHandler tiklama)
        {
            SimpleButton buton = new SimpleButton();
            buton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buton.Location = new Point(x, 316);
            buton.Size = new Size(92, 40);
            buton.Text = metin;
            buton.Click += tiklama;
            return buton;
        }

        private void InitializeComponent()
        {
            this.gridControlDizaynlar = new GridControl();
            this.gridViewDizaynlar = new GridView();
            this.spinEditKopya = new SpinEdit();
            this.labelControlKopya = new LabelControl();
            this.simpleButtonYazdir = Buton("Yazdır", 12, this.simpleButtonYazdir_Click);
            this.simpleButtonOnizle = Buton("Önizle", 108, this.simpleButtonOnizle_Click);
            this.simpleButtonDizayn = Buton("Dizayn", 204, this.simpleButtonDizayn_Click);
            this.simpleButtonEkle = Buton("Ekle", 300, this.simpleButtonEkle_Click);
            this.simpleButtonSil = Buton("Sil", 396, this.simpleButtonSil_Click);
            this.simpleButtonOndeger = Buton("Ön Tanımlı", 492, this.simpleButtonOndeger_Click);
            ((ISupportInitialize)(this.gridControlDizaynlar)).BeginInit();
            ((ISupportInitialize)(this.gridViewDizaynlar)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlDizaynlar
            // 
            this.gridControlDizaynlar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlDizaynlar.Location = new Point(12, 12);
            this.gridControlDizaynlar.MainView = this.gridViewDizaynlar;
            this.gridControlDizaynlar.Name = "gridControlDizaynlar";
            this.gridControlDizaynlar.Size = new Size(572, 266);
            this.gridControlDizaynlar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewDizaynlar });
            // 
            // gridViewDizaynlar
            // 
            this.gridViewDizaynlar.GridControl = this.gridControlDizaynlar;
            this.gridViewDizaynlar.Name = "gridViewDizaynlar";
            this.gridViewDizaynlar.OptionsBehavior.Editable = false;
            this.gridViewDizaynlar.OptionsView.ShowGroupPanel = false;
            // 
            // labelControlKopya
            // 
            this.labelControlKopya.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelControlKopya.Location = new Point(12, 288);
            this.labelControlKopya.Name = "labelControlKopya";
            this.labelControlKopya.Text = "Kopya (0: dizayndaki):";
            // 
            // spinEditKopya
            // 
            this.spinEditKopya.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.spinEditKopya.Location = new Point(140, 285);
            this.spinEditKopya.Name = "spinEditKopya";
            this.spinEditKopya.Size = new Size(60, 22);
            // 
            // FormYazdirDizayn
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(596, 368);
            this.Controls.Add(this.gridControlDizaynlar);
            this.Controls.Add(this.labelControlKopya);
            this.Controls.Add(this.spinEditKopya);
            this.Controls.Add(this.simpleButtonYazdir);
            this.Controls.Add(this.simpleButtonOnizle);
            this.Controls.Add(this.simpleButtonDizayn);
            this.Controls.Add(this.simpleButtonEkle);
            this.Controls.Add(this.simpleButtonSil);
            this.Controls.Add(this.simpleButtonOndeger);
            this.Name = "FormYazdirDizayn";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Yazdır / Dizayn";
            this.Load += new EventHandler(this.FormYazdirDizayn_Load);
            ((ISupportInitialize)(this.gridControlDizaynlar)).EndInit();
            ((ISupportInitialize)(this.gridViewDizaynlar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

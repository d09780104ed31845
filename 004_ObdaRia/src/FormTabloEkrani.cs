using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// A screen over one table of the ERP database: its rows are listed in a grid and edited in
    /// place, "Yeni" adds a row, "Sil" deletes the focused row after asking and "Kaydet" writes
    /// the changes. The definition screens (users, POS devices, tables, printers, payment types,
    /// package customers ...) are this screen with their own table, columns and defaults.
    /// </summary>
    public class FormTabloEkrani<T> : XtraForm where T : class
    {
        protected Erp_EntitiyEntities erp;
        protected BindingList<T> liste;

        protected readonly GridControl gridControl = new GridControl();
        protected readonly GridView gridView1 = new GridView();
        protected readonly PanelControl panelAlt = new PanelControl();
        protected readonly SimpleButton simpleButtonYeni = new SimpleButton();
        protected readonly SimpleButton simpleButtonSil = new SimpleButton();
        protected readonly SimpleButton simpleButtonKaydet = new SimpleButton();
        protected readonly SimpleButton simpleButtonKapat = new SimpleButton();

        /// <summary>
        /// name is the form's Name (the callers find an open one with Application.OpenForms[name]);
        /// kolonlar are "Alan:Başlık" pairs, a leading '#' makes the column read-only.
        /// </summary>
        public FormTabloEkrani(string name, string text, params string[] kolonlar)
        {
            InitializeComponent();
            Name = name;
            Text = text;
            int sira = 0;
            foreach (string kolon in kolonlar)
            {
                string[] parca = kolon.Split(new[] { ':' }, 2);
                bool saltOkunur = parca[0].StartsWith("#");
                GridColumn c = gridView1.Columns.AddField(parca[0].TrimStart('#'));
                c.Caption = parca.Length > 1 ? parca[1] : c.FieldName;
                c.Visible = true;
                c.VisibleIndex = sira++;
                c.OptionsColumn.AllowEdit = !saltOkunur;
            }
        }

        /// <summary>The rows shown; by default the whole table.</summary>
        protected virtual IQueryable<T> Sorgu(Erp_EntitiyEntities db)
        {
            return db.Set<T>();
        }

        /// <summary>Sets the defaults of a row added with "Yeni" (company code and the like).</summary>
        protected virtual void YeniKayit(T kayit) { }

        /// <summary>The question asked before the row is deleted.</summary>
        protected virtual string SilmeSorusu(T kayit)
        {
            return "Seçili kayıt silinsin mi?";
        }

        /// <summary>Checked before saving; a non-empty answer is shown and nothing is saved.</summary>
        protected virtual string Dogrula(T kayit)
        {
            return "";
        }

        public T SeciliKayit
        {
            get { return gridView1.GetFocusedRow() as T; }
        }

        protected void Listele()
        {
            try
            {
                if (erp != null)
                    erp.Dispose();
                // The context lives as long as the screen, so rows added to or removed from the
                // grid's list are the context's own added and deleted entities.
                erp = new Erp_EntitiyEntities();
                Sorgu(erp).Load();
                liste = erp.Set<T>().Local.ToBindingList();
                gridControl.DataSource = liste;
                gridView1.BestFitColumns();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Kayıtlar okunamadı :" + ex.Message, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }

        protected bool Kaydet()
        {
            if (erp == null)
                return false;
            gridView1.PostEditor();
            gridView1.UpdateCurrentRow();
            foreach (T kayit in liste)
            {
                string hata = Dogrula(kayit);
                if (!string.IsNullOrEmpty(hata))
                {
                    FormMesaj.ShowBox(hata, "Dikkat", FormMesaj.MesajTuru.Hata);
                    return false;
                }
            }
            try
            {
                erp.SaveChanges();
                gridControl.RefreshDataSource();
                return true;
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Hata Oluştu :" + (ex.InnerException?.InnerException ?? ex.InnerException ?? ex).Message, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
                return false;
            }
        }

        private void simpleButtonYeni_Click(object sender, EventArgs e)
        {
            if (liste == null)
                return;
            gridView1.AddNewRow();
            T kayit = SeciliKayit;
            if (kayit != null)
            {
                // The new row joins the context (as an added entity) only once it is committed.
                liste.EndNew(liste.IndexOf(kayit));
                YeniKayit(kayit);
                gridControl.RefreshDataSource();
            }
        }

        private void simpleButtonSil_Click(object sender, EventArgs e)
        {
            T kayit = SeciliKayit;
            if (kayit == null)
                return;
            if (FormMesaj.ShowBox(SilmeSorusu(kayit), "Dikkat ?", 100, Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru) != "1")
                return;
            liste.Remove(kayit);
            // A row that was never saved is only dropped; a stored one is deleted at once.
            Kaydet();
        }

        private void simpleButtonKaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
        }

        protected virtual void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormTabloEkrani_Load(object sender, EventArgs e)
        {
            Listele();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (erp != null)
            {
                erp.Dispose();
                erp = null;
            }
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)(gridControl)).BeginInit();
            ((ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = gridView1;
            gridControl.Name = "gridControl";
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridView1.GridControl = gridControl;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = true;
            gridView1.OptionsCustomization.AllowGroup = false;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            panelAlt.Dock = DockStyle.Bottom;
            panelAlt.Size = new Size(900, 48);
            panelAlt.Name = "panelAlt";
            SimpleButton[] butonlar = { simpleButtonYeni, simpleButtonSil, simpleButtonKaydet };
            string[] yazilar = { "Yeni", "Sil", "Kaydet" };
            for (int i = 0; i < butonlar.Length; i++)
            {
                butonlar[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                butonlar[i].Location = new Point(4 + i * 105, 5);
                butonlar[i].Size = new Size(99, 39);
                butonlar[i].Text = yazilar[i];
                butonlar[i].Name = "simpleButton" + yazilar[i];
                panelAlt.Controls.Add(butonlar[i]);
            }
            simpleButtonYeni.Click += simpleButtonYeni_Click;
            simpleButtonSil.Click += simpleButtonSil_Click;
            simpleButtonKaydet.Click += simpleButtonKaydet_Click;
            simpleButtonKapat.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonKapat.Location = new Point(795, 5);
            simpleButtonKapat.Size = new Size(99, 39);
            simpleButtonKapat.Text = "Kapat";
            simpleButtonKapat.Name = "simpleButtonKapat";
            simpleButtonKapat.Click += simpleButtonKapat_Click;
            panelAlt.Controls.Add(simpleButtonKapat);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 480);
            Controls.Add(gridControl);
            Controls.Add(panelAlt);
            StartPosition = FormStartPosition.CenterScreen;
            Load += FormTabloEkrani_Load;
            ((ISupportInitialize)(gridControl)).EndInit();
            ((ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);
        }
    }
}

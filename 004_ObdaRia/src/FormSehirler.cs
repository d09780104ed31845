/*
 * A modal dialog that lists the cities from the ERP database, sorted by name, in a read-only grid,
 * adds one from the two text boxes, deletes the focused one after a question and, when opened for
 * choosing, hands back the focused city's name. ShowBox builds the form and shows it modally, then
 * reads secilenSehir once the dialog returns. Load fills the grid through Listele, and each add or
 * delete calls Listele again. Each database step opens and disposes its own short-lived context.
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
    /// The cities (Sehirler): list, add and delete. Opened for choosing (Secmekicinac), the
    /// chosen city's name (SehirAdi) is returned; otherwise, or when nothing is chosen, "".
    /// </summary>
    public class FormSehirler : XtraForm
    {
        private GridControl gridControlSehirler;
        private GridView gridViewSehirler;
        private TextEdit textEditSehirAdi;
        private TextEdit textEditUlkeKodu;
        private SimpleButton simpleButtonEkle;
        private SimpleButton simpleButtonSil;
        private SimpleButton simpleButtonSec;
        private SimpleButton simpleButtonKapat;
        /// <summary>
        /// ShowBox's result; only simpleButtonSec_Click sets it, so closing any other way returns
        /// "".
        /// </summary>
        private string secilenSehir = "";

        public FormSehirler()
        {
            InitializeComponent();
        }

        public static string ShowBox(string text, bool Secmekicinac)
        {
            using (FormSehirler frm = new FormSehirler())
            {
                if (!string.IsNullOrEmpty(text))
                    frm.Text = text;
                // Hiding Seç also blocks choosing by double-click, because the grid's DoubleClick
                // runs the same handler and that handler checks Visible first.
                frm.simpleButtonSec.Visible = Secmekicinac;
                // When no form of the application is active, the dialog is shown without an owner.
                IWin32Window sahip = Form.ActiveForm;
                if (sahip != null)
                    frm.ShowDialog(sahip);
                else
                    frm.ShowDialog();
                // Read after ShowDialog returns but before the using block disposes the form.
                return frm.secilenSehir;
            }
        }

        private void FormSehirler_Load(object sender, EventArgs e)
        {
            Listele();
        }

        private void Listele()
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // The projection is materialised with ToList before the context is disposed,
                    // so the grid holds plain objects whose field names Id, SehirAdi and UlkeKodu
                    // are what the column lookups below and the GetRowCellValue calls in delete
                    // and choose depend on.
                    gridControlSehirler.DataSource = erp.Sehirler
                        .OrderBy(s => s.SehirAdi)
                        .Select(s => new { s.Id, s.SehirAdi, s.UlkeKodu })
                        .ToList();
                }
                gridViewSehirler.Columns["Id"].Visible = false;
                gridViewSehirler.Columns["SehirAdi"].Caption = "Şehir (İl)";
                gridViewSehirler.Columns["UlkeKodu"].Caption = "Ülke Kodu";
            }
            catch (Exception ex)
            {
                // Any failure while reading or setting up the columns only shows a message, and
                // the grid keeps its previous data.
                FormMesaj.ShowBox("Şehirler okunamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }

        private void simpleButtonEkle_Click(object sender, EventArgs e)
        {
            string adi = textEditSehirAdi.Text.Trim();
            // Because the name is trimmed, input made only of spaces counts as empty, and "  X "
            // is both checked and stored as "X".
            if (adi == "")
            {
                FormMesaj.ShowBox("Şehir adı giriniz.", FormMesaj.MesajTuru.Hata);
                return;
            }
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // A city name is kept once; adding an existing name changes nothing.
                if (erp.Sehirler.Any(s => s.SehirAdi == adi))
                {
                    FormMesaj.ShowBox("Bu şehir zaten kayıtlı.", FormMesaj.MesajTuru.Hata);
                    return;
                }
                // The country code is stored trimmed and may be empty; the designer pre-fills its
                // box.
                erp.Sehirler.Add(new Sehirler { SehirAdi = adi, UlkeKodu = textEditUlkeKodu.Text.Trim() });
                erp.SaveChanges();
            }
            // Only the name box is cleared, so the country code carries over to the next entry.
            textEditSehirAdi.Text = "";
            Listele();
        }

        private void simpleButtonSil_Click(object sender, EventArgs e)
        {
            // A negative handle means no data row is focused, so nothing is deleted.
            if (gridViewSehirler.FocusedRowHandle < 0)
                return;
            int id = Convert.ToInt32(gridViewSehirler.GetRowCellValue(gridViewSehirler.FocusedRowHandle, "Id"));
            string adi = Convert.ToString(gridViewSehirler.GetRowCellValue(gridViewSehirler.FocusedRowHandle, "SehirAdi"));
            // Any answer other than "1" leaves the city in place.
            if (FormMesaj.ShowBox(adi + " silinsin mi?", "Dikkat ?", 100, Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru) != "1")
                return;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // The row is looked up again by Id because the grid rows are detached projections;
                // if it is already gone, the list is simply reloaded.
                Sehirler sehir = erp.Sehirler.FirstOrDefault(s => s.Id == id);
                if (sehir != null)
                {
                    erp.Sehirler.Remove(sehir);
                    erp.SaveChanges();
                }
            }
            Listele();
        }

        private void simpleButtonSec_Click(object sender, EventArgs e)
        {
            if (!simpleButtonSec.Visible || gridViewSehirler.FocusedRowHandle < 0)
                return;
            secilenSehir = Convert.ToString(gridViewSehirler.GetRowCellValue(gridViewSehirler.FocusedRowHandle, "SehirAdi")) ?? "";
            // ShowBox ignores this result and uses secilenSehir.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            secilenSehir = "";
            Close();
        }

        private void InitializeComponent()
        {
            this.gridControlSehirler = new GridControl();
            this.gridViewSehirler = new GridView();
            this.textEditSehirAdi = new TextEdit();
            this.textEditUlkeKodu = new TextEdit();
            this.simpleButtonEkle = new SimpleButton();
            this.simpleButtonSil = new SimpleButton();
            this.simpleButtonSec = new SimpleButton();
            this.simpleButtonKapat = new SimpleButton();
            ((ISupportInitialize)(this.gridControlSehirler)).BeginInit();
            ((ISupportInitialize)(this.gridViewSehirler)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditSehirAdi
            // 
            this.textEditSehirAdi.Location = new Point(12, 12);
            this.textEditSehirAdi.Name = "textEditSehirAdi";
            this.textEditSehirAdi.Size = new Size(190, 22);
            // 
            // textEditUlkeKodu
            // 
            this.textEditUlkeKodu.Location = new Point(208, 12);
            this.textEditUlkeKodu.Name = "textEditUlkeKodu";
            this.textEditUlkeKodu.Size = new Size(60, 22);
            this.textEditUlkeKodu.Text = "TR";
            // 
            // simpleButtonEkle
            // 
            this.simpleButtonEkle.Location = new Point(274, 10);
            this.simpleButtonEkle.Name = "simpleButtonEkle";
            this.simpleButtonEkle.Size = new Size(64, 26);
            this.simpleButtonEkle.Text = "Ekle";
            this.simpleButtonEkle.Click += new EventHandler(this.simpleButtonEkle_Click);
            // 
            // simpleButtonSil
            // 
            this.simpleButtonSil.Location = new Point(344, 10);
            this.simpleButtonSil.Name = "simpleButtonSil";
            this.simpleButtonSil.Size = new Size(64, 26);
            this.simpleButtonSil.Text = "Sil";
            this.simpleButtonSil.Click += new EventHandler(this.simpleButtonSil_Click);
            // 
            // gridControlSehirler
            // 
            this.gridControlSehirler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlSehirler.Location = new Point(12, 42);
            this.gridControlSehirler.MainView = this.gridViewSehirler;
            this.gridControlSehirler.Name = "gridControlSehirler";
            this.gridControlSehirler.Size = new Size(396, 300);
            this.gridControlSehirler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewSehirler });
            // 
            // gridViewSehirler
            // 
            this.gridViewSehirler.GridControl = this.gridControlSehirler;
            this.gridViewSehirler.Name = "gridViewSehirler";
            this.gridViewSehirler.OptionsBehavior.Editable = false;
            this.gridViewSehirler.OptionsView.ShowGroupPanel = false;
            this.gridViewSehirler.OptionsFind.AlwaysVisible = true;
            this.gridViewSehirler.DoubleClick += new EventHandler(this.simpleButtonSec_Click);
            // 
            // simpleButtonKapat
            // 
            this.simpleButtonKapat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.simpleButtonKapat.Location = new Point(12, 350);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new Size(150, 44);
            this.simpleButtonKapat.Text = "Kapat";
            this.simpleButtonKapat.Click += new EventHandler(this.simpleButtonKapat_Click);
            // 
            // simpleButtonSec
            // 
            this.simpleButtonSec.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonSec.Location = new Point(258, 350);
            this.simpleButtonSec.Name = "simpleButtonSec";
            this.simpleButtonSec.Size = new Size(150, 44);
            this.simpleButtonSec.Text = "Seç";
            this.simpleButtonSec.Click += new EventHandler(this.simpleButtonSec_Click);
            // 
            // FormSehirler
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 406);
            this.Controls.Add(this.textEditSehirAdi);
            this.Controls.Add(this.textEditUlkeKodu);
            this.Controls.Add(this.simpleButtonEkle);
            this.Controls.Add(this.simpleButtonSil);
            this.Controls.Add(this.gridControlSehirler);
            this.Controls.Add(this.simpleButtonKapat);
            this.Controls.Add(this.simpleButtonSec);
            this.MinimizeBox = false;
            this.Name = "FormSehirler";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Şehirler";
            this.Load += new EventHandler(this.FormSehirler_Load);
            ((ISupportInitialize)(this.gridControlSehirler)).EndInit();
            ((ISupportInitialize)(this.gridViewSehirler)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a modal grid of users, sorted by full name, and hands back the KullaniciAdi of the chosen
 * row through the static ShowBox. ShowBox builds the form, retitles it when given a title, shows
 * or hides the Seç button, and runs it as a dialog. It then reads secilenKullanici after the
 * dialog closes. The Load handler fills the grid from the entity context. Seç and a grid
 * double-click both store the focused row's name, and Vazgeç clears it.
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
    /// Lists the users (Kullanicilar) and returns the user name (KullaniciAdi) of the chosen one;
    /// an empty string when nothing is chosen. The password is never shown.
    /// </summary>
    public class FormKullaniciSecimi : XtraForm
    {
        private GridControl gridControlKullanicilar;
        private GridView gridViewKullanicilar;
        private SimpleButton simpleButtonSec;
        private SimpleButton simpleButtonIptal;
        /// <summary>
        /// Starts empty, so closing the window any other way also returns "".
        /// </summary>
        private string secilenKullanici = "";

        public FormKullaniciSecimi()
        {
            InitializeComponent();
        }

        public static string ShowBox(string text, bool Secmekicinac)
        {
            using (FormKullaniciSecimi frm = new FormKullaniciSecimi())
            {
                if (!string.IsNullOrEmpty(text))
                    frm.Text = text;
                // Hiding Seç leaves the grid's double-click wired to the same handler.
                frm.simpleButtonSec.Visible = Secmekicinac;
                // ActiveForm is null when no form of this application is active, so the dialog
                // then opens without an owner.
                IWin32Window sahip = Form.ActiveForm;
                if (sahip != null)
                    frm.ShowDialog(sahip);
                else
                    frm.ShowDialog();
                // This is read after ShowDialog returns but before the using block disposes the
                // form.
                return frm.secilenKullanici;
            }
        }

        private void FormKullaniciSecimi_Load(object sender, EventArgs e)
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // ToList runs the query while the context is still open. The projection leaves
                    // out every other column, including the password.
                    gridControlKullanicilar.DataSource = erp.Kullanicilar
                        .OrderBy(k => k.AdiSoyadi)
                        .Select(k => new { k.ID, k.KullaniciAdi, k.AdiSoyadi })
                        .ToList();
                }
                // These names must match the anonymous type's property names above.
                gridViewKullanicilar.Columns["ID"].Visible = false;
                gridViewKullanicilar.Columns["KullaniciAdi"].Caption = "Kullanıcı Adı";
                gridViewKullanicilar.Columns["AdiSoyadi"].Caption = "Adı Soyadı";
            }
            catch (Exception ex)
            {
                // On failure the grid stays empty, so Seç has no row to return.
                FormMesaj.ShowBox("Kullanıcılar okunamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }

        private void simpleButtonSec_Click(object sender, EventArgs e)
        {
            // A negative handle means no data row is focused, for example when the grid is empty.
            // The dialog then stays open.
            if (gridViewKullanicilar.FocusedRowHandle < 0)
                return;
            secilenKullanici = Convert.ToString(gridViewKullanicilar.GetRowCellValue(gridViewKullanicilar.FocusedRowHandle, "KullaniciAdi")) ?? "";
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            // This clears any earlier choice, so a cancel returns "".
            secilenKullanici = "";
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.gridControlKullanicilar = new GridControl();
            this.gridViewKullanicilar = new GridView();
            this.simpleButtonSec = new SimpleButton();
            this.simpleButtonIptal = new SimpleButton();
            ((ISupportInitialize)(this.gridControlKullanicilar)).BeginInit();
            ((ISupportInitialize)(this.gridViewKullanicilar)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlKullanicilar
            // 
            this.gridControlKullanicilar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlKullanicilar.Location = new Point(12, 12);
            this.gridControlKullanicilar.MainView = this.gridViewKullanicilar;
            this.gridControlKullanicilar.Name = "gridControlKullanicilar";
            this.gridControlKullanicilar.Size = new Size(396, 300);
            this.gridControlKullanicilar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewKullanicilar });
            // 
            // gridViewKullanicilar
            // 
            this.gridViewKullanicilar.GridControl = this.gridControlKullanicilar;
            this.gridViewKullanicilar.Name = "gridViewKullanicilar";
            this.gridViewKullanicilar.OptionsBehavior.Editable = false;
            this.gridViewKullanicilar.OptionsView.ShowGroupPanel = false;
            this.gridViewKullanicilar.DoubleClick += new EventHandler(this.simpleButtonSec_Click);
            // 
            // simpleButtonIptal
            // 
            this.simpleButtonIptal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.simpleButtonIptal.Location = new Point(12, 320);
            this.simpleButtonIptal.Name = "simpleButtonIptal";
            this.simpleButtonIptal.Size = new Size(150, 44);
            this.simpleButtonIptal.Text = "Vazgeç";
            this.simpleButtonIptal.Click += new EventHandler(this.simpleButtonIptal_Click);
            // 
            // simpleButtonSec
            // 
            this.simpleButtonSec.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonSec.Location = new Point(258, 320);
            this.simpleButtonSec.Name = "simpleButtonSec";
            this.simpleButtonSec.Size = new Size(150, 44);
            this.simpleButtonSec.Text = "Seç";
            this.simpleButtonSec.Click += new EventHandler(this.simpleButtonSec_Click);
            // 
            // FormKullaniciSecimi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 376);
            this.Controls.Add(this.gridControlKullanicilar);
            this.Controls.Add(this.simpleButtonIptal);
            this.Controls.Add(this.simpleButtonSec);
            this.MinimizeBox = false;
            this.Name = "FormKullaniciSecimi";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Kullanıcı Seçimi";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormKullaniciSecimi_Load);
            ((ISupportInitialize)(this.gridControlKullanicilar)).EndInit();
            ((ISupportInitialize)(this.gridViewKullanicilar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

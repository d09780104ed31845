/*
 * Shows a modal picker of restaurant payment types and returns the chosen row's Id. Each public
 * entry point loads its rows in a short-lived context and passes them to Sec, which adds one
 * button per row and shows the dialog. A click stores the button's Tag in secilenId and closes
 * with OK, and Sec reads that field only then. Cancel, closing the window or an empty list all
 * yield 0.
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// Chooses the restaurant payment type (RestaurantOdemeTipleri) a bill is closed with: one
    /// button per defined type. Both pickers return the chosen row's Id, 0 on cancel.
    /// </summary>
    public class FormRestOdemeKapat : XtraForm
    {
        private LabelControl labelControlBaslik;
        private FlowLayoutPanel flowLayoutPanelSecenekler;
        private SimpleButton simpleButtonIptal;
        /// <summary>
        /// Id of the clicked type; Sec reads it only when the dialog ends with OK.
        /// </summary>
        private int secilenId;

        public FormRestOdemeKapat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The types whose OdemeTipi equals odemeTipi (1 cash, 2 card, 5 package...).
        /// </summary>
        public static int ShowOdemeTipiSec(int odemeTipi)
        {
            List<RestaurantOdemeTipleri> tipler;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // ToList runs the query while the context is still open, so the list stays usable
                // after the using block.
                tipler = erp.RestaurantOdemeTipleri.Where(o => o.OdemeTipi == odemeTipi).OrderBy(o => o.Id).ToList();
            }
            return Sec("Ödeme Tipi Seçiniz", tipler);
        }

        /// <summary>
        /// The types tied to a fiscal device (ÖKC): those with a device serial or a POS code.
        /// </summary>
        public static int ShowOkcSec()
        {
            List<RestaurantOdemeTipleri> tipler;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                // Null and empty both count as missing, so a type shows up only if it has a serial
                // or a POS code with text.
                tipler = erp.RestaurantOdemeTipleri
                    .Where(o => (o.OkcSeriNo != null && o.OkcSeriNo != "") || (o.PosKodu != null && o.PosKodu != ""))
                    .OrderBy(o => o.Id)
                    .ToList();
            }
            return Sec("ÖKC Seçiniz", tipler);
        }

        private static int Sec(string baslik, List<RestaurantOdemeTipleri> tipler)
        {
            if (tipler.Count == 0)
            {
                FormMesaj.ShowBox("Tanımlı ödeme tipi bulunamadı!", FormMesaj.MesajTuru.Hata);
                return 0;
            }
            using (FormRestOdemeKapat frm = new FormRestOdemeKapat())
            {
                frm.labelControlBaslik.Text = baslik;
                foreach (RestaurantOdemeTipleri tip in tipler)
                {
                    // Caption is Aciklama if it has text, else the serial, then the POS code, then
                    // the Id. A serial not already shown goes on a second line, e.g. Aciklama
                    // "Kart" with serial "X1" shows Kart above X1.
                    string yazi = string.IsNullOrWhiteSpace(tip.Aciklama) ? (tip.OkcSeriNo ?? tip.PosKodu ?? tip.Id.ToString()) : tip.Aciklama;
                    if (!string.IsNullOrWhiteSpace(tip.OkcSeriNo) && yazi != tip.OkcSeriNo)
                        yazi += Environment.NewLine + tip.OkcSeriNo;
                    SimpleButton buton = new SimpleButton();
                    buton.Text = yazi;
                    // The Id rides in Tag, and Secenek_Click unboxes it as an int.
                    buton.Tag = tip.Id;
                    buton.Size = new Size(180, 80);
                    buton.Font = new Font("Tahoma", 11F, FontStyle.Bold);
                    buton.Click += frm.Secenek_Click;
                    frm.flowLayoutPanelSecenekler.Controls.Add(buton);
                }
                // When a form is active it becomes the dialog's owner, so the picker stays in
                // front of that window.
                IWin32Window sahip = Form.ActiveForm;
                DialogResult sonuc = sahip != null ? frm.ShowDialog(sahip) : frm.ShowDialog();
                return sonuc == DialogResult.OK ? frm.secilenId : 0;
            }
        }

        private void Secenek_Click(object sender, EventArgs e)
        {
            secilenId = (int)((SimpleButton)sender).Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            secilenId = 0;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelControlBaslik = new LabelControl();
            this.flowLayoutPanelSecenekler = new FlowLayoutPanel();
            this.simpleButtonIptal = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlBaslik
            // 
            this.labelControlBaslik.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControlBaslik.Appearance.Options.UseFont = true;
            this.labelControlBaslik.Location = new Point(12, 12);
            this.labelControlBaslik.Name = "labelControlBaslik";
            // 
            // flowLayoutPanelSecenekler
            // 
            this.flowLayoutPanelSecenekler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanelSecenekler.AutoScroll = true;
            this.flowLayoutPanelSecenekler.Location = new Point(12, 48);
            this.flowLayoutPanelSecenekler.Name = "flowLayoutPanelSecenekler";
            this.flowLayoutPanelSecenekler.Size = new Size(576, 272);
            // 
            // simpleButtonIptal
            // 
            this.simpleButtonIptal.Anchor = AnchorStyles.Bottom;
            this.simpleButtonIptal.Location = new Point(210, 330);
            this.simpleButtonIptal.Name = "simpleButtonIptal";
            this.simpleButtonIptal.Size = new Size(180, 50);
            this.simpleButtonIptal.Text = "İptal";
            this.simpleButtonIptal.Click += new EventHandler(this.simpleButtonIptal_Click);
            // 
            // FormRestOdemeKapat
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 392);
            this.Controls.Add(this.labelControlBaslik);
            this.Controls.Add(this.flowLayoutPanelSecenekler);
            this.Controls.Add(this.simpleButtonIptal);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRestOdemeKapat";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ödeme";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}

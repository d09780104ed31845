/*
 * Shows one button per option defined on a product and returns the option text the user picks.
 * ShowBox reads the product and returns "" without showing anything when the product is missing or
 * has no options; otherwise it fills the flow panel with buttons and shows the dialog modally. A
 * button click stores its text and closes, while Seçeneksiz or closing the window returns "".
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.FormRestaurant.Urunyonetimi.Ekranlar
{
    /// <summary>
    /// Asks which option of a menu item the guest wants (the item's RestaurantSecenek1..6, e.g.
    /// "Az Pişmiş"). The chosen option's text goes onto the bill line; "" when none is chosen.
    /// </summary>
    public class FormMenuUrunSecenekSecimi : XtraForm
    {
        private LabelControl labelControlUrun;
        private FlowLayoutPanel flowLayoutPanelSecenekler;
        private SimpleButton simpleButtonSecenekYok;
        /// <summary>
        /// Starts empty, so closing the window without a choice also yields "".
        /// </summary>
        private string secilenSecenek = "";

        public FormMenuUrunSecenekSecimi()
        {
            InitializeComponent();
        }

        public static string ShowBox(int malzemeId)
        {
            Malzeme malzeme;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                malzeme = erp.Malzemeler.FirstOrDefault(m => m.MalzemeId == malzemeId);
            }
            if (malzeme == null)
                return "";
            // Blank options are dropped and the rest trimmed, keeping their 1 to 6 order: "A",
            // null, " B " gives two buttons, "A" and "B".
            string[] secenekler = new[] { malzeme.RestaurantSecenek1, malzeme.RestaurantSecenek2, malzeme.RestaurantSecenek3,
                malzeme.RestaurantSecenek4, malzeme.RestaurantSecenek5, malzeme.RestaurantSecenek6 }
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s.Trim())
                .ToArray();
            if (secenekler.Length == 0)
                return "";

            using (FormMenuUrunSecenekSecimi frm = new FormMenuUrunSecenekSecimi())
            {
                frm.labelControlUrun.Text = malzeme.Adi;
                foreach (string secenek in secenekler)
                {
                    SimpleButton buton = new SimpleButton();
                    buton.Text = secenek;
                    buton.Size = new Size(170, 80);
                    buton.Font = new Font("Tahoma", 12F, FontStyle.Bold);
                    buton.Click += frm.Secenek_Click;
                    frm.flowLayoutPanelSecenekler.Controls.Add(buton);
                }
                // The form active at call time becomes the owner, so the dialog stays over the
                // calling screen; with none active it opens unowned.
                IWin32Window sahip = Form.ActiveForm;
                if (sahip != null)
                    frm.ShowDialog(sahip);
                else
                    frm.ShowDialog();
                return frm.secilenSecenek;
            }
        }

        private void Secenek_Click(object sender, EventArgs e)
        {
            // The button text is the trimmed option, so it is returned exactly as shown.
            secilenSecenek = ((SimpleButton)sender).Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonSecenekYok_Click(object sender, EventArgs e)
        {
            secilenSecenek = "";
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelControlUrun = new LabelControl();
            this.flowLayoutPanelSecenekler = new FlowLayoutPanel();
            this.simpleButtonSecenekYok = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlUrun
            // 
            this.labelControlUrun.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelControlUrun.Appearance.Options.UseFont = true;
            this.labelControlUrun.Location = new Point(12, 12);
            this.labelControlUrun.Name = "labelControlUrun";
            // 
            // flowLayoutPanelSecenekler
            // 
            this.flowLayoutPanelSecenekler.AutoScroll = true;
            this.flowLayoutPanelSecenekler.Location = new Point(12, 48);
            this.flowLayoutPanelSecenekler.Name = "flowLayoutPanelSecenekler";
            this.flowLayoutPanelSecenekler.Size = new Size(540, 180);
            // 
            // simpleButtonSecenekYok
            // 
            this.simpleButtonSecenekYok.Location = new Point(192, 236);
            this.simpleButtonSecenekYok.Name = "simpleButtonSecenekYok";
            this.simpleButtonSecenekYok.Size = new Size(180, 50);
            this.simpleButtonSecenekYok.Text = "Seçeneksiz";
            this.simpleButtonSecenekYok.Click += new EventHandler(this.simpleButtonSecenekYok_Click);
            // 
            // FormMenuUrunSecenekSecimi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(564, 298);
            this.Controls.Add(this.labelControlUrun);
            this.Controls.Add(this.flowLayoutPanelSecenekler);
            this.Controls.Add(this.simpleButtonSecenekYok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMenuUrunSecenekSecimi";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ürün Seçeneği";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}

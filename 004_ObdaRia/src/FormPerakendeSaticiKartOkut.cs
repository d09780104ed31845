using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// Reads a seller's card. The card reader types the card like a keyboard and ends it with
    /// Enter; the card holds the seller's code (Plasiyer.Kodu, as "Bilgi Al" brings the sellers
    /// from head office), looked up among the active sellers of the company. Used for the card
    /// sign-in (LoginTipi 0) and by the quick-sale screen whenever it asks for a seller card.
    /// </summary>
    public class FormPerakendeSaticiKartOkut : XtraForm
    {
        private LabelControl labelControlMesaj;
        private TextEdit textEditKart;
        private SimpleButton simpleButtonTamam;
        private SimpleButton simpleButtonVazgec;

        /// <summary>The seller whose card was read; 0 until a card is accepted.</summary>
        private int okunanPlasiyerId;
        private Plasiyer okunanPlasiyer;

        /// <summary>
        /// The card dialog on screen, null when none is open; the quick-sale screen checks it
        /// before asking for another card.
        /// </summary>
        public static FormPerakendeSaticiKartOkut AktifKartOkutForm { get; private set; }

        public FormPerakendeSaticiKartOkut(string kartMesaji)
        {
            InitializeComponent();
            labelControlMesaj.Text = string.IsNullOrWhiteSpace(kartMesaji) ? "Satıcı Kartı Okutunuz" : kartMesaji;
            Shown += (s, e) => { AktifKartOkutForm = this; textEditKart.Focus(); };
            FormClosed += (s, e) => { if (AktifKartOkutForm == this) AktifKartOkutForm = null; };
        }

        private void InitializeComponent()
        {
            labelControlMesaj = new LabelControl();
            textEditKart = new TextEdit();
            simpleButtonTamam = new SimpleButton();
            simpleButtonVazgec = new SimpleButton();
            SuspendLayout();

            labelControlMesaj.AutoSizeMode = LabelAutoSizeMode.None;
            labelControlMesaj.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            labelControlMesaj.Location = new Point(20, 18);
            labelControlMesaj.Size = new Size(400, 52);
            labelControlMesaj.Name = "labelControlMesaj";

            textEditKart.Location = new Point(20, 80);
            textEditKart.Size = new Size(400, 30);
            textEditKart.Name = "textEditKart";
            textEditKart.Properties.Appearance.Font = new Font("Tahoma", 14F);
            textEditKart.Properties.PasswordChar = '*';
            textEditKart.TabIndex = 0;

            simpleButtonTamam.Location = new Point(170, 126);
            simpleButtonTamam.Size = new Size(120, 40);
            simpleButtonTamam.Name = "simpleButtonTamam";
            simpleButtonTamam.Text = "Tamam";
            simpleButtonTamam.TabIndex = 1;
            simpleButtonTamam.Click += simpleButtonTamam_Click;

            simpleButtonVazgec.Location = new Point(300, 126);
            simpleButtonVazgec.Size = new Size(120, 40);
            simpleButtonVazgec.Name = "simpleButtonVazgec";
            simpleButtonVazgec.Text = "Vazgeç";
            simpleButtonVazgec.TabIndex = 2;
            simpleButtonVazgec.DialogResult = DialogResult.Cancel;

            AcceptButton = simpleButtonTamam;
            CancelButton = simpleButtonVazgec;
            ClientSize = new Size(440, 184);
            Controls.Add(labelControlMesaj);
            Controls.Add(textEditKart);
            Controls.Add(simpleButtonTamam);
            Controls.Add(simpleButtonVazgec);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Name = "FormPerakendeSaticiKartOkut";
            Text = "Satıcı Kartı";
            ResumeLayout(false);
        }

        private void simpleButtonTamam_Click(object sender, EventArgs e)
        {
            string kart = (textEditKart.Text ?? string.Empty).Trim();
            textEditKart.Text = string.Empty;
            if (kart.Length == 0)
            {
                textEditKart.Focus();
                return;
            }

            Plasiyer plasiyer;
            try
            {
                string sirketKodu = FormMenu.SirketNo;
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    plasiyer = erp.Plasiyer.Where(p => p.Kodu == kart && p.SirketKodu == sirketKodu && p.Aktif).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Veritabanına bağlanılamadı!\n\nHata Detayı:\n" + ex.Message, "Satıcı Kartı", FormMesaj.MesajTuru.Hata);
                return;
            }

            // An unknown card leaves the dialog open for the next card.
            if (plasiyer == null)
            {
                FormMesaj.ShowBox(this, "Okutulan kart tanımlı bir satıcıya ait değil!", "Satıcı Kartı", FormMesaj.MesajTuru.Hata);
                textEditKart.Focus();
                return;
            }

            okunanPlasiyer = plasiyer;
            okunanPlasiyerId = plasiyer.PlasiyerId;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Asks for a seller card over the given screen. Returns the seller's PlasiyerId, or 0
        /// when the dialog is left without a card.
        /// </summary>
        public static int Sec(string kartMesaji, FormHizliSatisBarkodYeni sahip)
        {
            using (FormPerakendeSaticiKartOkut frm = new FormPerakendeSaticiKartOkut(kartMesaji))
            {
                DialogResult sonuc = sahip != null && !sahip.IsDisposed ? frm.ShowDialog(sahip) : frm.ShowDialog();
                return sonuc == DialogResult.OK ? frm.okunanPlasiyerId : 0;
            }
        }

        /// <summary>
        /// The card sign-in of LoginTipi 0: asks for a seller card until one is read. The seller
        /// becomes FormMenu.AktifTemsilciId, and the active user is the user whose name is the
        /// seller's code (the code the menu sends to head office as PlasiyerKodu); a seller with
        /// no user record signs in as a plain user of that code, without admin rights. Leaving
        /// the dialog without a card ends the program, as the user-name sign-in does.
        /// </summary>
        public static bool OturumuAc()
        {
            Plasiyer plasiyer;
            using (FormPerakendeSaticiKartOkut frm = new FormPerakendeSaticiKartOkut("Satıcı Kartı Okutunuz"))
            {
                if (frm.ShowDialog() != DialogResult.OK || frm.okunanPlasiyer == null)
                {
                    Application.Exit();
                    return false;
                }
                plasiyer = frm.okunanPlasiyer;
            }

            Kullanicilar kullanici = null;
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    kullanici = erp.Kullanicilar.Where(k => k.KullaniciAdi == plasiyer.Kodu).FirstOrDefault();
                }
            }
            catch
            {
                // The seller was just read from the same database; a failure here only leaves the
                // user record out.
            }

            FormMenu.AktifTemsilciId = plasiyer.PlasiyerId;
            FormMenu.AktifKullanici = kullanici ?? new Kullanicilar
            {
                KullaniciAdi = plasiyer.Kodu,
                AdiSoyadi = plasiyer.Adi,
                AdminYetki = false
            };
            return true;
        }

        /// <summary>
        /// Called after the quick-sale screen is shown inside the menu: a modal card dialog over an
        /// MDI child can leave the child restored and the MDI area unpainted, so the child is
        /// maximized again and the MDI area laid out anew.
        /// </summary>
        public static void ApplyMdiClientLayoutFix(FormHizliSatisBarkodYeni form)
        {
            if (form == null || form.IsDisposed || form.MdiParent == null)
            {
                return;
            }

            MdiClient mdiClient = form.MdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (mdiClient == null)
            {
                return;
            }

            if (form.WindowState != FormWindowState.Maximized)
            {
                form.WindowState = FormWindowState.Maximized;
            }
            mdiClient.PerformLayout();
            mdiClient.Invalidate(true);
        }
    }
}

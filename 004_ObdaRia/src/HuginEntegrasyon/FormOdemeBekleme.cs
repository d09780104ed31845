using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.HuginEntegrasyon
{
    /// <summary>
    /// Waits for a payment task (RestaurantOdemeGorevleri row) that the payment helper (Quantum
    /// Fast Sell Odeme) runs on the terminal. The helper marks the row Islemde while the device
    /// works on it, then sets Basarili or Hatali. Showbox returns true only for Basarili.
    /// </summary>
    public class FormOdemeBekleme : XtraForm
    {
        private IContainer components;
        private Timer timer1;
        private LabelControl labelControlTitle;
        private LabelControl labelControlStatus;
        private SimpleButton simpleButtonIptal;
        private bool _sorgulaniyor;
        private DateTime _baslangic;
        public int GorevId { get; set; }
        public bool Basarili { get; private set; }

        public FormOdemeBekleme()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the wait dialog modally for task gorevId and returns true when the task was
        /// completed successfully. A failed task, a cancel or closing the window returns false.
        /// </summary>
        public static bool Showbox(int gorevId)
        {
            return Showbox(gorevId, null);
        }

        public static bool Showbox(int gorevId, IWin32Window owner)
        {
            using (FormOdemeBekleme frm = new FormOdemeBekleme())
            {
                frm.GorevId = gorevId;
                Control sahip = owner as Control;
                if (sahip != null && !sahip.IsDisposed && sahip.Visible)
                {
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog(owner);
                }
                else
                {
                    frm.ShowDialog();
                }
                return frm.Basarili;
            }
        }

        private void FormOdemeBekleme_Load(object sender, EventArgs e)
        {
            Basarili = false;
            _baslangic = DateTime.Now;
            labelControlStatus.Text = "Görev No: " + GorevId + "\nÖdeme servisinin görevi alması bekleniyor...";
            timer1.Start();
        }

        /// <summary>
        /// Reads the task row with a fresh context on every tick, so the values the payment helper
        /// wrote are seen. A missing row (removed by a rollback) ends the wait as a failure.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_sorgulaniyor)
                return;
            _sorgulaniyor = true;
            try
            {
                RestaurantOdemeGorevleri gorev;
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    gorev = erp.RestaurantOdemeGorevleri.AsNoTracking().FirstOrDefault(o => o.Id == GorevId);
                }
                string sure = ((int)(DateTime.Now - _baslangic).TotalSeconds).ToString() + " sn";
                if (gorev == null)
                {
                    Bitir(false, "Ödeme görevi bulunamadı. Görev No: " + GorevId);
                    return;
                }
                if (gorev.Basarili)
                {
                    Bitir(true, "Ödeme başarılı. Tutar: " + (gorev.BasariliTutar ?? 0m).ToString("N2"));
                    return;
                }
                if (gorev.Hatali)
                {
                    Bitir(false, "Ödeme cihazdan başarısız döndü. Görev No: " + GorevId);
                    return;
                }
                // While the terminal works on the task it cannot be cancelled from here.
                simpleButtonIptal.Enabled = !gorev.Islemde;
                labelControlStatus.Text = "Görev No: " + GorevId + "\n" +
                    (gorev.Islemde ? "Ödeme cihazda işleniyor, lütfen bekleyiniz..." : "Ödeme servisinin görevi alması bekleniyor...") +
                    "\nGeçen süre: " + sure;
            }
            catch (Exception ex)
            {
                // A database error only shows on the label; the next tick tries again.
                labelControlStatus.Text = "Görev No: " + GorevId + "\nDurum okunamadı: " + ex.Message;
            }
            finally
            {
                _sorgulaniyor = false;
            }
        }

        private void Bitir(bool basarili, string mesaj)
        {
            timer1.Stop();
            Basarili = basarili;
            labelControlStatus.Text = mesaj;
            DialogResult = basarili ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// A task the helper has not taken yet is marked Hatali, so it will not be run after the
        /// wait is abandoned. A task already in progress is left to finish.
        /// </summary>
        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    RestaurantOdemeGorevleri gorev = erp.RestaurantOdemeGorevleri.FirstOrDefault(o => o.Id == GorevId);
                    if (gorev != null)
                    {
                        if (gorev.Islemde || gorev.Basarili)
                        {
                            labelControlStatus.Text = "Görev No: " + GorevId + "\nÖdeme cihazda işleniyor, iptal edilemez.";
                            return;
                        }
                        gorev.Hatali = true;
                        erp.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                labelControlStatus.Text = "İptal kaydedilemedi: " + ex.Message;
                return;
            }
            Bitir(false, "Ödeme iptal edildi.");
        }

        private void FormOdemeBekleme_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window box cannot leave a task that the terminal is running; the cancel button
            // decides for a task not yet taken.
            if (e.CloseReason == CloseReason.UserClosing && timer1.Enabled)
            {
                e.Cancel = true;
                if (simpleButtonIptal.Enabled)
                    simpleButtonIptal_Click(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer1 = new Timer(this.components);
            this.labelControlTitle = new LabelControl();
            this.labelControlStatus = new LabelControl();
            this.simpleButtonIptal = new SimpleButton();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelControlTitle.Appearance.Options.UseFont = true;
            this.labelControlTitle.Location = new Point(18, 12);
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.Size = new Size(300, 19);
            this.labelControlTitle.Text = "Ödeme Bekleniyor";
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Appearance.Font = new Font("Tahoma", 10F);
            this.labelControlStatus.Appearance.Options.UseFont = true;
            this.labelControlStatus.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlStatus.Location = new Point(18, 44);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new Size(384, 80);
            this.labelControlStatus.Text = "";
            // 
            // simpleButtonIptal
            // 
            this.simpleButtonIptal.Location = new Point(232, 132);
            this.simpleButtonIptal.Name = "simpleButtonIptal";
            this.simpleButtonIptal.Size = new Size(170, 40);
            this.simpleButtonIptal.Text = "İptal Et";
            this.simpleButtonIptal.Click += new EventHandler(this.simpleButtonIptal_Click);
            // 
            // FormOdemeBekleme
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 186);
            this.Controls.Add(this.simpleButtonIptal);
            this.Controls.Add(this.labelControlStatus);
            this.Controls.Add(this.labelControlTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOdemeBekleme";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ödeme";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormOdemeBekleme_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormOdemeBekleme_FormClosing);
            this.ResumeLayout(false);
        }
    }
}

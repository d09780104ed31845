using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// The print service of the restaurant PC that holds the printers (FormMenu starts it when
    /// RestaurantYazdirmaServisiAktif is set): every few seconds it takes the queued print jobs
    /// (RestaurantYazdirmalari not yet Basarili) and prints them through
    /// FormRestaurantYazidrmaGorevleri, which marks each done. A kitchen job prints the table's
    /// unsent lines, a bill job the table's open bill.
    /// </summary>
    public class FormYazdirmaServisi : XtraForm
    {
        private IContainer components;
        private Timer timer1;
        private LabelControl labelControlDurum;
        private ListBoxControl listBoxControlLog;
        private bool calisiyor;

        public FormYazdirmaServisi()
        {
            InitializeComponent();
        }

        private void FormYazdirmaServisi_Load(object sender, EventArgs e)
        {
            labelControlDurum.Text = "Yazdırma servisi çalışıyor.";
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (calisiyor)
                return;
            calisiyor = true;
            try
            {
                List<RestaurantYazdirmalari> bekleyenler;
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    bekleyenler = erp.RestaurantYazdirmalari.AsNoTracking()
                        .Where(y => y.Basarili != true)
                        .OrderBy(y => y.Id)
                        .Take(20)
                        .ToList();
                }
                foreach (RestaurantYazdirmalari gorev in bekleyenler)
                    GorevYazdir(gorev);
                labelControlDurum.Text = "Son kontrol: " + DateTime.Now.ToString("HH:mm:ss") + (bekleyenler.Count > 0 ? "  (" + bekleyenler.Count + " görev)" : "");
            }
            catch (Exception ex)
            {
                labelControlDurum.Text = "Hata: " + ex.Message;
            }
            finally
            {
                calisiyor = false;
            }
        }

        private void GorevYazdir(RestaurantYazdirmalari gorev)
        {
            int masaId = gorev.YazdirilacakBelgeId;
            if (gorev.YazdirilacakBelgeTuru == FormRestaurantYazidrmaGorevleri.BelgeTuruMutfak)
            {
                bool sonuc = FormRestaurantYazidrmaGorevleri.UrunYazdir(gorev.Id, masaId, false, false, gorev.Yazdiran);
                Log("Mutfak görevi " + gorev.Id + " masa " + masaId + (sonuc ? " yazdırıldı." : ": yazdırılacak ürün yok."));
                return;
            }
            int adisyonId;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                adisyonId = erp.RestaurantAdisyonlar.Where(a => a.MasaId == masaId && a.Kapatildi != true).OrderByDescending(a => a.Id).Select(a => a.Id).FirstOrDefault();
            }
            FormRestaurantYazidrmaGorevleri.AdisyonYazdir(gorev.Id, masaId, adisyonId, false, false);
            Log("Adisyon görevi " + gorev.Id + " masa " + masaId + (adisyonId > 0 ? " yazdırıldı." : ": açık adisyon yok."));
        }

        private void Log(string satir)
        {
            listBoxControlLog.Items.Insert(0, DateTime.Now.ToString("HH:mm:ss") + "  " + satir);
            while (listBoxControlLog.Items.Count > 200)
                listBoxControlLog.Items.RemoveAt(listBoxControlLog.Items.Count - 1);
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
            this.labelControlDurum = new LabelControl();
            this.listBoxControlLog = new ListBoxControl();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // labelControlDurum
            // 
            this.labelControlDurum.Location = new Point(12, 12);
            this.labelControlDurum.Name = "labelControlDurum";
            // 
            // listBoxControlLog
            // 
            this.listBoxControlLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBoxControlLog.Location = new Point(12, 36);
            this.listBoxControlLog.Name = "listBoxControlLog";
            this.listBoxControlLog.Size = new Size(496, 300);
            // 
            // FormYazdirmaServisi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 348);
            this.Controls.Add(this.labelControlDurum);
            this.Controls.Add(this.listBoxControlLog);
            this.Name = "FormYazdirmaServisi";
            this.Text = "Yazdırma Servisi";
            this.Load += new EventHandler(this.FormYazdirmaServisi_Load);
            this.ResumeLayout(false);
        }
    }
}

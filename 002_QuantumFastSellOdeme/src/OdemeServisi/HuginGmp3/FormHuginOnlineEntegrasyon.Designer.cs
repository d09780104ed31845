using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.HuginGmp3
{
    public partial class FormHuginOnlineEntegrasyon
    {
        private IContainer components;
        private Label labelMod;
        private GroupBox groupBoxCihaz;
        private Label labelPos;
        private TextBox textBoxPos;
        private Label labelCsn;
        private TextBox textBoxCsn;
        private Label labelIp;
        private TextBox textBoxIp;
        private Label labelPort;
        private TextBox textBoxPort;
        private Button buttonBaglan;
        private GroupBox groupBoxTest;
        private Label labelTutar;
        private NumericUpDown numericUpDownTutar;
        private CheckBox checkBoxKrediKarti;
        private Button buttonTestBaslat;
        private Button buttonTestKalem;
        private Button buttonTestOdeme;
        private Button buttonTestTamamla;
        private Button buttonTestIptal;
        private GroupBox groupBoxRapor;
        private Button buttonXRaporu;
        private Button buttonZRaporu;
        private Label labelDurum;
        private ListBox listBoxLog;
        private Timer timerServis;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            labelMod = new Label();
            groupBoxCihaz = new GroupBox();
            labelPos = new Label();
            textBoxPos = new TextBox();
            labelCsn = new Label();
            textBoxCsn = new TextBox();
            labelIp = new Label();
            textBoxIp = new TextBox();
            labelPort = new Label();
            textBoxPort = new TextBox();
            buttonBaglan = new Button();
            groupBoxTest = new GroupBox();
            labelTutar = new Label();
            numericUpDownTutar = new NumericUpDown();
            checkBoxKrediKarti = new CheckBox();
            buttonTestBaslat = new Button();
            buttonTestKalem = new Button();
            buttonTestOdeme = new Button();
            buttonTestTamamla = new Button();
            buttonTestIptal = new Button();
            groupBoxRapor = new GroupBox();
            buttonXRaporu = new Button();
            buttonZRaporu = new Button();
            labelDurum = new Label();
            listBoxLog = new ListBox();
            timerServis = new Timer(components);
            groupBoxCihaz.SuspendLayout();
            groupBoxTest.SuspendLayout();
            ((ISupportInitialize)numericUpDownTutar).BeginInit();
            groupBoxRapor.SuspendLayout();
            SuspendLayout();
            //
            // labelMod
            //
            labelMod.Location = new Point(12, 9);
            labelMod.Size = new Size(690, 18);
            labelMod.Name = "labelMod";
            //
            // groupBoxCihaz
            //
            groupBoxCihaz.Controls.Add(labelPos);
            groupBoxCihaz.Controls.Add(textBoxPos);
            groupBoxCihaz.Controls.Add(labelCsn);
            groupBoxCihaz.Controls.Add(textBoxCsn);
            groupBoxCihaz.Controls.Add(labelIp);
            groupBoxCihaz.Controls.Add(textBoxIp);
            groupBoxCihaz.Controls.Add(labelPort);
            groupBoxCihaz.Controls.Add(textBoxPort);
            groupBoxCihaz.Controls.Add(buttonBaglan);
            groupBoxCihaz.Location = new Point(12, 30);
            groupBoxCihaz.Size = new Size(690, 80);
            groupBoxCihaz.Name = "groupBoxCihaz";
            groupBoxCihaz.Text = "Aktif POS / ÖKC";
            labelPos.Location = new Point(10, 22);
            labelPos.Size = new Size(40, 18);
            labelPos.Text = "POS";
            textBoxPos.Location = new Point(50, 19);
            textBoxPos.Size = new Size(130, 20);
            textBoxPos.ReadOnly = true;
            textBoxPos.TabStop = false;
            labelCsn.Location = new Point(190, 22);
            labelCsn.Size = new Size(40, 18);
            labelCsn.Text = "CSN";
            textBoxCsn.Location = new Point(230, 19);
            textBoxCsn.Size = new Size(130, 20);
            textBoxCsn.ReadOnly = true;
            textBoxCsn.TabStop = false;
            labelIp.Location = new Point(10, 50);
            labelIp.Size = new Size(40, 18);
            labelIp.Text = "IP";
            textBoxIp.Location = new Point(50, 47);
            textBoxIp.Size = new Size(130, 20);
            textBoxIp.ReadOnly = true;
            textBoxIp.TabStop = false;
            labelPort.Location = new Point(190, 50);
            labelPort.Size = new Size(40, 18);
            labelPort.Text = "Port";
            textBoxPort.Location = new Point(230, 47);
            textBoxPort.Size = new Size(130, 20);
            textBoxPort.ReadOnly = true;
            textBoxPort.TabStop = false;
            buttonBaglan.Location = new Point(380, 19);
            buttonBaglan.Size = new Size(160, 48);
            buttonBaglan.Name = "buttonBaglan";
            buttonBaglan.Text = "Bağlantıyı Test Et";
            buttonBaglan.UseVisualStyleBackColor = false;
            buttonBaglan.Click += buttonBaglan_Click;
            //
            // groupBoxTest
            //
            groupBoxTest.Controls.Add(labelTutar);
            groupBoxTest.Controls.Add(numericUpDownTutar);
            groupBoxTest.Controls.Add(checkBoxKrediKarti);
            groupBoxTest.Controls.Add(buttonTestBaslat);
            groupBoxTest.Controls.Add(buttonTestKalem);
            groupBoxTest.Controls.Add(buttonTestOdeme);
            groupBoxTest.Controls.Add(buttonTestTamamla);
            groupBoxTest.Controls.Add(buttonTestIptal);
            groupBoxTest.Location = new Point(12, 116);
            groupBoxTest.Size = new Size(690, 85);
            groupBoxTest.Name = "groupBoxTest";
            groupBoxTest.Text = "Test Belgesi";
            labelTutar.Location = new Point(10, 23);
            labelTutar.Size = new Size(70, 18);
            labelTutar.Text = "Tutar (TL)";
            numericUpDownTutar.Location = new Point(80, 20);
            numericUpDownTutar.Size = new Size(100, 20);
            numericUpDownTutar.DecimalPlaces = 2;
            numericUpDownTutar.Minimum = 0.01M;
            numericUpDownTutar.Maximum = 100000M;
            numericUpDownTutar.Value = 1M;
            checkBoxKrediKarti.Location = new Point(200, 20);
            checkBoxKrediKarti.Size = new Size(120, 20);
            checkBoxKrediKarti.Text = "Kredi kartı";
            buttonTestBaslat.Location = new Point(10, 48);
            buttonTestBaslat.Size = new Size(125, 28);
            buttonTestBaslat.Text = "Belge Başlat";
            buttonTestBaslat.Click += buttonTestBaslat_Click;
            buttonTestKalem.Location = new Point(145, 48);
            buttonTestKalem.Size = new Size(125, 28);
            buttonTestKalem.Text = "Kalem Ekle";
            buttonTestKalem.Click += buttonTestKalem_Click;
            buttonTestOdeme.Location = new Point(280, 48);
            buttonTestOdeme.Size = new Size(125, 28);
            buttonTestOdeme.Text = "Ödeme Al";
            buttonTestOdeme.Click += buttonTestOdeme_Click;
            buttonTestTamamla.Location = new Point(415, 48);
            buttonTestTamamla.Size = new Size(125, 28);
            buttonTestTamamla.Text = "Belge Tamamla";
            buttonTestTamamla.Click += buttonTestTamamla_Click;
            buttonTestIptal.Location = new Point(550, 48);
            buttonTestIptal.Size = new Size(125, 28);
            buttonTestIptal.Text = "Belge İptal";
            buttonTestIptal.Click += buttonTestIptal_Click;
            //
            // groupBoxRapor
            //
            groupBoxRapor.Controls.Add(buttonXRaporu);
            groupBoxRapor.Controls.Add(buttonZRaporu);
            groupBoxRapor.Location = new Point(12, 207);
            groupBoxRapor.Size = new Size(690, 55);
            groupBoxRapor.Name = "groupBoxRapor";
            groupBoxRapor.Text = "Raporlar";
            buttonXRaporu.Location = new Point(10, 18);
            buttonXRaporu.Size = new Size(125, 28);
            buttonXRaporu.Text = "X Raporu";
            buttonXRaporu.Click += buttonXRaporu_Click;
            buttonZRaporu.Location = new Point(145, 18);
            buttonZRaporu.Size = new Size(125, 28);
            buttonZRaporu.Text = "Z Raporu";
            buttonZRaporu.Click += buttonZRaporu_Click;
            //
            // labelDurum
            //
            labelDurum.Location = new Point(12, 268);
            labelDurum.Size = new Size(690, 20);
            labelDurum.Name = "labelDurum";
            labelDurum.Text = "Görev bekleniyor.";
            //
            // listBoxLog
            //
            listBoxLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxLog.Location = new Point(12, 292);
            listBoxLog.Size = new Size(690, 210);
            listBoxLog.HorizontalScrollbar = true;
            listBoxLog.Name = "listBoxLog";
            //
            // timerServis
            //
            timerServis.Interval = 1000;
            timerServis.Tick += timerServis_Tick;
            //
            // FormHuginOnlineEntegrasyon
            //
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(714, 514);
            Controls.Add(labelMod);
            Controls.Add(groupBoxCihaz);
            Controls.Add(groupBoxTest);
            Controls.Add(groupBoxRapor);
            Controls.Add(labelDurum);
            Controls.Add(listBoxLog);
            MinimumSize = new Size(730, 400);
            Name = "FormHuginOnlineEntegrasyon";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Quantum Fast Sell Ödeme Servisi";
            Load += FormHuginOnlineEntegrasyon_Load;
            Shown += FormHuginOnlineEntegrasyon_Shown;
            FormClosing += FormHuginOnlineEntegrasyon_FormClosing;
            groupBoxCihaz.ResumeLayout(false);
            groupBoxCihaz.PerformLayout();
            groupBoxTest.ResumeLayout(false);
            ((ISupportInitialize)numericUpDownTutar).EndInit();
            groupBoxRapor.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

/*
 * A dialog that sends one SQL statement through AdminYonetimiServiceClient to every eligible
 * market in the list it is given, then collects each market's result by polling. The constructor
 * shows the markets and wires the buttons and the timer. Gonder checks the text with
 * SqlGuvenlikHatasi, asks for confirmation, queues one command per market and records each
 * returned command id in _komutMarketMap. SonuclariYenile, run by the timer, by the button and
 * once right after sending, prints finished results and drops their ids until none remain. SsmsAc
 * saves the markets, the SQL and the output as a .sql file and opens it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObdaRia
{
    internal class FormMarketSqlKomut : XtraForm
    {
        /// <summary>
        /// Never null after the constructor, which swaps a null argument for an empty list.
        /// </summary>
        private readonly List<AdminYonetimiServiceClient.MarketDurumItem> _marketler;
        /// <summary>
        /// Maps each queued command id to its market's display label. Gonder fills it,
        /// SonuclariYenile removes ids as they finish, and an empty map makes polling do nothing.
        /// </summary>
        private readonly Dictionary<int, string> _komutMarketMap = new Dictionary<int, string>();
        /// <summary>
        /// Timer ticks and button clicks can arrive while an earlier poll is still awaiting the
        /// service, so this flag makes an overlapping call return at once.
        /// </summary>
        private bool _pollDevamEdiyor;

        private System.ComponentModel.IContainer components;
        private PanelControl panelControlTop;
        private LabelControl labelControlAciklama;
        private LabelControl labelControlBaslik;
        private SplitContainerControl splitContainerControlMain;
        private LabelControl labelControlSecili;
        private MemoEdit _memoSeciliMarketler;
        private LabelControl labelControlSql;
        private MemoEdit _memoSql;
        private PanelControl panelControlButtons;
        private SimpleButton _btnGonder;
        private SimpleButton _btnSonucYenile;
        private SimpleButton _btnSsmsAc;
        private SimpleButton _btnKapat;
        private LabelControl labelControlSonuc;
        private MemoEdit _memoSonuc;
        private System.Windows.Forms.Timer _pollTimer;

        /// <summary>
        /// Each market line uses TakipAmbarKodu, falls back to AmbarKodu, then to an empty string.
        /// The handlers are async lambdas, so the UI stays live while service calls run.
        /// </summary>
        public FormMarketSqlKomut(List<AdminYonetimiServiceClient.MarketDurumItem> marketler)
        {
            InitializeComponent();
            _marketler = marketler ?? new List<AdminYonetimiServiceClient.MarketDurumItem>();
            _memoSql.Text = "SELECT TOP 50 * FROM Belgeler";
            _memoSeciliMarketler.Text = string.Join(Environment.NewLine, _marketler.Select(x => (x.TakipAmbarKodu ?? x.AmbarKodu ?? "") + " - " + x.AmbarAdi + " | Cari: " + x.MarketCariKodu));
            _btnGonder.Click += async (s, e) => await Gonder();
            _btnSonucYenile.Click += async (s, e) => await SonuclariYenile();
            _btnSsmsAc.Click += (s, e) => SsmsAc();
            _btnKapat.Click += (s, e) => Close();
            _pollTimer.Tick += async (s, e) => await SonuclariYenile();
        }

        /// <summary>
        /// Validation and the confirmation both come before any state changes, so a refused or
        /// rejected command leaves the previous output and pending ids untouched.
        /// </summary>
        private async Task Gonder()
        {
            var sql = (_memoSql.Text ?? "").Trim();
            var hata = SqlGuvenlikHatasi(sql);
            if (!string.IsNullOrWhiteSpace(hata))
            {
                FormMesaj.ShowBox(this, hata, "SQL Güvenlik", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // Any reply other than "1" from the dialog cancels the send.
            if (FormMesaj.ShowBox(this, "Bu komut seçili marketlerin kendi SQL veritabanında çalışacak.\nDevam edilsin mi?", "Onay", 0, Color.Red, "Çalıştır", "Vazgeç", FormMesaj.MesajTuru.Soru) != "1")
                return;

            SetBusy(true);
            // Clearing here stops tracking commands from an earlier send, so their results are
            // never fetched.
            _komutMarketMap.Clear();
            _memoSonuc.Text = "";
            var plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";
            try
            {
                foreach (var market in _marketler)
                {
                    // Markets that are null, effectively closed or lack a TakipAmbarKodu are
                    // skipped silently, with no output line.
                    if (market == null || market.KapaliMiEfektif || string.IsNullOrWhiteSpace(market.TakipAmbarKodu))
                        continue;

                    // Calls run on the thread pool but are awaited one at a time, so the markets
                    // are contacted in list order.
                    var sonuc = await Task.Run(() => AdminYonetimiServiceClient.MarketSqlKomutGonder(plasiyerKodu, market.TakipAmbarKodu, market.MarketCariKodu, sql));
                    var marketLabel = (market.TakipAmbarKodu ?? "") + " - " + (market.AmbarAdi ?? "");
                    // A command counts as queued only when all three hold: a non-null reply,
                    // KomutId above zero and Basarili equal to 1.
                    if (sonuc != null && sonuc.KomutId > 0 && sonuc.Basarili == 1)
                    {
                        _komutMarketMap[sonuc.KomutId] = marketLabel;
                        AppendLine(marketLabel + " | Komut kuyruğa alındı. ID=" + sonuc.KomutId);
                    }
                    else
                    {
                        AppendLine(marketLabel + " | Gönderilemedi: " + (sonuc != null ? sonuc.Mesaj : "Servis cevabı yok"));
                    }
                }

                // Polling starts only if at least one command was queued. The immediate refresh
                // shows quick results without waiting for the first 5000 ms tick.
                if (_komutMarketMap.Count > 0)
                {
                    _pollTimer.Start();
                    await SonuclariYenile();
                }
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Returns at once when a poll is already running or nothing is pending.
        /// </summary>
        private async Task SonuclariYenile()
        {
            if (_pollDevamEdiyor || _komutMarketMap.Count == 0) return;
            _pollDevamEdiyor = true;
            try
            {
                var plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";
                var bekleyenVar = false;
                // Iterates over a copy because finished entries are removed from the dictionary
                // inside the loop.
                foreach (var item in _komutMarketMap.ToList())
                {
                    var sonuc = await Task.Run(() => AdminYonetimiServiceClient.MarketSqlKomutSonucGetir(plasiyerKodu, item.Key));
                    // A null reply is treated as still pending and writes nothing.
                    if (sonuc == null)
                    {
                        bekleyenVar = true;
                        continue;
                    }

                    // Unfinished commands print a "Bekliyor" line on every pass, so a slow market
                    // adds a line every five seconds.
                    if (!sonuc.Tamamlandi)
                    {
                        bekleyenVar = true;
                        AppendLine(item.Value + " | Bekliyor: " + sonuc.Durum);
                        continue;
                    }

                    AppendLine("");
                    AppendLine("==== " + item.Value + " | " + sonuc.Durum + " | Komut " + item.Key + " ====");
                    if (!string.IsNullOrWhiteSpace(sonuc.HataMesaji))
                        AppendLine("HATA: " + sonuc.HataMesaji);
                    if (!string.IsNullOrWhiteSpace(sonuc.SonucMetni))
                        AppendLine(sonuc.SonucMetni);
                    _komutMarketMap.Remove(item.Key);
                }

                // The timer stops only after a pass in which every remaining command finished.
                if (!bekleyenVar)
                    _pollTimer.Stop();
            }
            finally
            {
                // Reset in finally so an exception from the service does not block all later
                // polls.
                _pollDevamEdiyor = false;
            }
        }

        /// <summary>
        /// The timer is not affected, so polls can still append output while a send is busy.
        /// </summary>
        private void SetBusy(bool busy)
        {
            _btnGonder.Enabled = !busy;
            _btnSonucYenile.Enabled = !busy;
            _btnSsmsAc.Enabled = !busy;
            _btnKapat.Enabled = !busy;
            _memoSql.Enabled = !busy;
            UseWaitCursor = busy;
        }

        /// <summary>
        /// A null text adds an empty line. Moving the caret to the end keeps the newest output in
        /// view.
        /// </summary>
        private void AppendLine(string text)
        {
            _memoSonuc.Text += (text ?? "") + Environment.NewLine;
            _memoSonuc.SelectionStart = _memoSonuc.Text.Length;
        }

        /// <summary>
        /// The report is written before looking for SSMS, so the file exists either way. Any
        /// failure, in writing or in starting a process, ends in the error box.
        /// </summary>
        private void SsmsAc()
        {
            try
            {
                var filePath = SqlRaporDosyasiOlustur();
                var ssmsPath = SsmsExeBul();
                if (!string.IsNullOrWhiteSpace(ssmsPath) && File.Exists(ssmsPath))
                {
                    Process.Start(new ProcessStartInfo { FileName = ssmsPath, Arguments = "\"" + filePath + "\"", UseShellExecute = false });
                    return;
                }

                // With no SSMS found, the shell opens the file with whatever program is registered
                // for .sql.
                Process.Start(new ProcessStartInfo { FileName = filePath, UseShellExecute = true });
                FormMesaj.ShowBox(this, "SSMS bulunamadı, SQL rapor dosyası varsayılan programla açıldı.", "SSMS", 0, FormMesaj.MesajTuru.Bilinmeyen);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "SSMS açılırken hata oluştu:\n" + ex.Message, "SSMS", 0, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// The file name includes the time down to the second, and WriteAllText overwrites, so two
        /// reports made in the same second share one file.
        /// </summary>
        private string SqlRaporDosyasiOlustur()
        {
            var dir = Path.Combine(Path.GetTempPath(), "QuantumFastSell", "MarketSql");
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "MarketSql_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".sql");
            var sb = new StringBuilder();
            sb.AppendLine("/*");
            sb.AppendLine(" Quantum Fast Sell - Market SQL Komutu");
            sb.AppendLine(" Olusturma: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            sb.AppendLine();
            sb.AppendLine(" DIKKAT:");
            sb.AppendLine(" Bu komut merkez SQL'de degil, secili marketlerin kendi veritabaninda servis uzerinden calistirilir.");
            sb.AppendLine(" SSMS dosyasi inceleme/kayit icindir; yanlis veritabaninda calistirmayin.");
            sb.AppendLine();
            sb.AppendLine(" SECILI MARKETLER:");
            sb.AppendLine(_memoSeciliMarketler.Text ?? "");
            sb.AppendLine("*/");
            sb.AppendLine();
            sb.AppendLine("-- MARKETTE CALISTIRILAN KOMUT");
            sb.AppendLine(_memoSql.Text ?? "");
            sb.AppendLine();
            sb.AppendLine("/*");
            sb.AppendLine(" KOMUT SONUCU");
            sb.AppendLine(_memoSonuc.Text ?? "");
            sb.AppendLine("*/");
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
            return file;
        }

        /// <summary>
        /// Checks the folders numbered 20, 19 and 18 under Program Files (x86) first, then under
        /// Program Files, and returns the first path that exists, or an empty string.
        /// </summary>
        private static string SsmsExeBul()
        {
            var candidates = new[]
            {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft SQL Server Management Studio 20", "Common7", "IDE", "Ssms.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft SQL Server Management Studio 19", "Common7", "IDE", "Ssms.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft SQL Server Management Studio 18", "Common7", "IDE", "Ssms.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft SQL Server Management Studio 20", "Common7", "IDE", "Ssms.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft SQL Server Management Studio 19", "Common7", "IDE", "Ssms.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft SQL Server Management Studio 18", "Common7", "IDE", "Ssms.exe"),
            };
            foreach (var path in candidates)
            {
                if (File.Exists(path))
                    return path;
            }
            return string.Empty;
        }

        /// <summary>
        /// The check is a case-insensitive prefix test after leading whitespace is removed, so "
        /// select 1" yields "SELECT". Any other start yields an empty string.
        /// </summary>
        private static string SqlKomutTipi(string sql)
        {
            var text = (sql ?? "").TrimStart();
            if (text.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                return "SELECT";
            if (text.StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase))
                return "UPDATE";
            return "";
        }

        /// <summary>
        /// Returns an empty string when the SQL passes and a message naming the first rule it
        /// breaks otherwise.
        /// </summary>
        private static string SqlGuvenlikHatasi(string sql)
        {
            var text = (sql ?? "").Trim();
            if (string.IsNullOrWhiteSpace(text))
                return "SQL komutu boş olamaz";

            var tip = SqlKomutTipi(text);
            if (tip != "SELECT" && tip != "UPDATE")
                return "Sadece SELECT ve UPDATE komutları izinli";

            // Uppercases the text, turns whitespace and parentheses into spaces and pads both
            // ends, so keywords wrapped in spaces match at the edges too. "UPDATE T SET A=1
            // WHERE(ID=2)" becomes " UPDATE T SET A=1 WHERE ID=2  ", which contains " WHERE ".
            var normalized = " " + System.Text.RegularExpressions.Regex.Replace(text.ToUpperInvariant(), @"[\s\(\)]", " ") + " ";
            // The first match in list order decides the message. "SELECT * FROM T; DROP TABLE T"
            // reports ";" because ";" is checked before " DROP ".
            foreach (var blocked in new[]
            {
                ";", "--", "/*", "*/", " DELETE ", " DROP ", " TRUNCATE ", " ALTER ", " CREATE ", " INSERT ", " MERGE ", " EXEC ", " EXECUTE ",
                " XP_", " SP_", " BACKUP ", " RESTORE ", " GRANT ", " REVOKE ", " DENY ", " DBCC ", " USE ", " OPENROWSET ", " OPENDATASOURCE ", " BULK "
            })
            {
                if (normalized.IndexOf(blocked, StringComparison.OrdinalIgnoreCase) >= 0)
                    return "Güvenlik filtresi engelledi: " + blocked.Trim();
            }

            if (tip == "SELECT" && normalized.IndexOf(" INTO ", StringComparison.OrdinalIgnoreCase) >= 0)
                return "SELECT INTO izinli değil";

            if (tip == "UPDATE" && normalized.IndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase) < 0)
                return "UPDATE komutunda WHERE zorunlu";

            return "";
        }

        /// <summary>
        /// The polling timer was created inside components, so disposing the container also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The timer interval of 5000 ms set here is the poll period used by
        /// SonuclariYenile.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelControlTop = new PanelControl();
            labelControlAciklama = new LabelControl();
            labelControlBaslik = new LabelControl();
            splitContainerControlMain = new SplitContainerControl();
            labelControlSecili = new LabelControl();
            _memoSeciliMarketler = new MemoEdit();
            labelControlSql = new LabelControl();
            _memoSql = new MemoEdit();
            panelControlButtons = new PanelControl();
            _btnGonder = new SimpleButton();
            _btnSonucYenile = new SimpleButton();
            _btnSsmsAc = new SimpleButton();
            _btnKapat = new SimpleButton();
            labelControlSonuc = new LabelControl();
            _memoSonuc = new MemoEdit();
            _pollTimer = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)panelControlTop).BeginInit();
            panelControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControlMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControlMain.Panel1).BeginInit();
            splitContainerControlMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControlMain.Panel2).BeginInit();
            splitContainerControlMain.Panel2.SuspendLayout();
            splitContainerControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_memoSeciliMarketler.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_memoSql.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).BeginInit();
            panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_memoSonuc.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControlTop
            // 
            panelControlTop.Appearance.BackColor = Color.FromArgb(16, 35, 64);
            panelControlTop.Appearance.Options.UseBackColor = true;
            panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlTop.Controls.Add(labelControlAciklama);
            panelControlTop.Controls.Add(labelControlBaslik);
            panelControlTop.Dock = DockStyle.Top;
            panelControlTop.Location = new Point(0, 0);
            panelControlTop.Name = "panelControlTop";
            panelControlTop.Size = new Size(980, 70);
            panelControlTop.TabIndex = 0;
            // 
            // labelControlAciklama
            // 
            labelControlAciklama.Appearance.ForeColor = Color.FromArgb(214, 226, 244);
            labelControlAciklama.Appearance.Options.UseForeColor = true;
            labelControlAciklama.Location = new Point(20, 40);
            labelControlAciklama.Name = "labelControlAciklama";
            labelControlAciklama.Size = new Size(416, 16);
            labelControlAciklama.TabIndex = 1;
            labelControlAciklama.Text = "Sadece SELECT ve WHERE içeren UPDATE komutları markette çalıştırılır.";
            // 
            // labelControlBaslik
            // 
            labelControlBaslik.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            labelControlBaslik.Appearance.ForeColor = Color.White;
            labelControlBaslik.Appearance.Options.UseFont = true;
            labelControlBaslik.Appearance.Options.UseForeColor = true;
            labelControlBaslik.Location = new Point(20, 10);
            labelControlBaslik.Name = "labelControlBaslik";
            labelControlBaslik.Size = new Size(196, 25);
            labelControlBaslik.TabIndex = 0;
            labelControlBaslik.Text = "Market SQL Komutu";
            // 
            // splitContainerControlMain
            // 
            splitContainerControlMain.Dock = DockStyle.Fill;
            splitContainerControlMain.Location = new Point(0, 70);
            splitContainerControlMain.Name = "splitContainerControlMain";
            splitContainerControlMain.Panel1.Controls.Add(labelControlSecili);
            splitContainerControlMain.Panel1.Controls.Add(_memoSeciliMarketler);
            splitContainerControlMain.Panel1.Controls.Add(labelControlSql);
            splitContainerControlMain.Panel1.Controls.Add(_memoSql);
            splitContainerControlMain.Panel1.Controls.Add(panelControlButtons);
            splitContainerControlMain.Panel1.Text = "Panel1";
            splitContainerControlMain.Panel2.Controls.Add(labelControlSonuc);
            splitContainerControlMain.Panel2.Controls.Add(_memoSonuc);
            splitContainerControlMain.Panel2.Text = "Panel2";
            splitContainerControlMain.Size = new Size(980, 590);
            splitContainerControlMain.SplitterPosition = 405;
            splitContainerControlMain.TabIndex = 1;
            // 
            // labelControlSecili
            // 
            labelControlSecili.Location = new Point(14, 14);
            labelControlSecili.Name = "labelControlSecili";
            labelControlSecili.Size = new Size(85, 16);
            labelControlSecili.TabIndex = 0;
            labelControlSecili.Text = "Seçili Marketler";
            // 
            // _memoSeciliMarketler
            // 
            _memoSeciliMarketler.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _memoSeciliMarketler.Location = new Point(14, 36);
            _memoSeciliMarketler.Name = "_memoSeciliMarketler";
            _memoSeciliMarketler.Properties.ReadOnly = true;
            _memoSeciliMarketler.Size = new Size(376, 118);
            _memoSeciliMarketler.TabIndex = 1;
            // 
            // labelControlSql
            // 
            labelControlSql.Location = new Point(14, 170);
            labelControlSql.Name = "labelControlSql";
            labelControlSql.Size = new Size(60, 16);
            labelControlSql.TabIndex = 2;
            labelControlSql.Text = "SQL Komut";
            // 
            // _memoSql
            // 
            _memoSql.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _memoSql.Location = new Point(14, 192);
            _memoSql.Name = "_memoSql";
            _memoSql.Properties.Appearance.Font = new Font("Consolas", 10F);
            _memoSql.Properties.Appearance.Options.UseFont = true;
            _memoSql.Size = new Size(376, 328);
            _memoSql.TabIndex = 3;
            // 
            // panelControlButtons
            // 
            panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlButtons.Controls.Add(_btnGonder);
            panelControlButtons.Controls.Add(_btnSonucYenile);
            panelControlButtons.Controls.Add(_btnSsmsAc);
            panelControlButtons.Controls.Add(_btnKapat);
            panelControlButtons.Dock = DockStyle.Bottom;
            panelControlButtons.Location = new Point(0, 531);
            panelControlButtons.Name = "panelControlButtons";
            panelControlButtons.Size = new Size(405, 59);
            panelControlButtons.TabIndex = 4;
            // 
            // _btnGonder
            // 
            _btnGonder.Appearance.BackColor = Color.FromArgb(34, 139, 88);
            _btnGonder.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            _btnGonder.Appearance.ForeColor = Color.White;
            _btnGonder.Appearance.Options.UseBackColor = true;
            _btnGonder.Appearance.Options.UseFont = true;
            _btnGonder.Appearance.Options.UseForeColor = true;
            _btnGonder.Location = new Point(14, 12);
            _btnGonder.Name = "_btnGonder";
            _btnGonder.Size = new Size(132, 34);
            _btnGonder.TabIndex = 0;
            _btnGonder.Text = "Gönder";
            // 
            // _btnSonucYenile
            // 
            _btnSonucYenile.Location = new Point(152, 12);
            _btnSonucYenile.Name = "_btnSonucYenile";
            _btnSonucYenile.Size = new Size(96, 34);
            _btnSonucYenile.TabIndex = 1;
            _btnSonucYenile.Text = "Sonuç Yenile";
            // 
            // _btnSsmsAc
            // 
            _btnSsmsAc.Location = new Point(254, 12);
            _btnSsmsAc.Name = "_btnSsmsAc";
            _btnSsmsAc.Size = new Size(78, 34);
            _btnSsmsAc.TabIndex = 2;
            _btnSsmsAc.Text = "SSMS Aç";
            // 
            // _btnKapat
            // 
            _btnKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnKapat.Location = new Point(338, 12);
            _btnKapat.Name = "_btnKapat";
            _btnKapat.Size = new Size(52, 34);
            _btnKapat.TabIndex = 3;
            _btnKapat.Text = "Kapat";
            // 
            // labelControlSonuc
            // 
            labelControlSonuc.Location = new Point(14, 14);
            labelControlSonuc.Name = "labelControlSonuc";
            labelControlSonuc.Size = new Size(67, 16);
            labelControlSonuc.TabIndex = 0;
            labelControlSonuc.Text = "Komut Sonuç";
            // 
            // _memoSonuc
            // 
            _memoSonuc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _memoSonuc.Location = new Point(14, 36);
            _memoSonuc.Name = "_memoSonuc";
            _memoSonuc.Properties.Appearance.Font = new Font("Consolas", 9F);
            _memoSonuc.Properties.Appearance.Options.UseFont = true;
            _memoSonuc.Properties.ReadOnly = true;
            _memoSonuc.Size = new Size(540, 538);
            _memoSonuc.TabIndex = 1;
            // 
            // _pollTimer
            // 
            _pollTimer.Interval = 5000;
            // 
            // FormMarketSqlKomut
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(980, 660);
            Controls.Add(splitContainerControlMain);
            Controls.Add(panelControlTop);
            MinimumSize = new Size(860, 600);
            Name = "FormMarketSqlKomut";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Market SQL Komutu";
            ((System.ComponentModel.ISupportInitialize)panelControlTop).EndInit();
            panelControlTop.ResumeLayout(false);
            panelControlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControlMain.Panel1).EndInit();
            splitContainerControlMain.Panel1.ResumeLayout(false);
            splitContainerControlMain.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControlMain.Panel2).EndInit();
            splitContainerControlMain.Panel2.ResumeLayout(false);
            splitContainerControlMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControlMain).EndInit();
            splitContainerControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_memoSeciliMarketler.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_memoSql.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControlButtons).EndInit();
            panelControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_memoSonuc.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

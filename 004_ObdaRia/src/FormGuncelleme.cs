/*
 * Checks the update server with an HTTP HEAD request and compares the package's Last-Modified time
 * with the later of the executable's write time and a saved update stamp. In checking mode the
 * check runs on a background task and its result is marshalled back to the UI thread. A newer
 * package starts an external updater, and then the application exits. In completed mode there is
 * no check, and the form closes itself after a short delay. IsUpdateAvailable is a blocking
 * version of the same check for use at startup, and status messages go to an admin service whose
 * failures are ignored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObdaRia
{
    public partial class FormGuncelleme : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The updater receives this same URL on its command line, so the package checked and the
        /// package installed are always the same file. The setting GuncellemeAdresi points it at
        /// another server; without it, the update server's address is used.
        /// </summary>
        private static readonly string UpdateUrl = RuntimeConfigDefaults.GetString("GuncellemeAdresi", "https://updates.example/Fast%20Sell/FastSell%20Update.zip");
        /// <summary>
        /// The same file name is used at both locations returned by GetStampPaths.
        /// </summary>
        private const string UpdateStampFileName = "update.lastmodified.txt";
        /// <summary>
        /// 15000 ms is 15 seconds, used for both the connect and the read timeout; it is the
        /// default for IsUpdateAvailable and is fixed for CheckForUpdate.
        /// </summary>
        private const int OpeningUpdateCheckTimeoutMs = 15000;
        /// <summary>
        /// Set once in the constructor and read in FormGuncelleme_Load; true skips the check and
        /// shows the completed message instead.
        /// </summary>
        private readonly bool _completedMode;
        private string LogDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
        private string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "UpdateLog.txt");

        /// <summary>
        /// The parameterless constructor opens the form in checking mode.
        /// </summary>
        public FormGuncelleme() : this(false)
        {
        }

        public FormGuncelleme(bool completedMode)
        {
            _completedMode = completedMode;
            InitializeComponent();
        }

        /// <summary>
        /// Shows the form modally in completed mode; its timer closes it with OK, so the result is
        /// true unless the dialog is closed some other way.
        /// </summary>
        public static bool ShowUpdateCompleted()
        {
            using (FormGuncelleme frm = new FormGuncelleme(true))
            {
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Runs on the calling thread and can block it for up to timeoutMs; any failure, timeout
        /// included, returns false, so a failed check lets the program carry on.
        /// </summary>
        public static bool IsUpdateAvailable(int timeoutMs = OpeningUpdateCheckTimeoutMs)
        {
            try
            {
                ReportAdminUpdateStatus("Açılışta güncelleme kontrolü başladı", false);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(UpdateUrl);
                // HEAD returns only the headers, so the package itself is not downloaded.
                request.Method = "HEAD";
                request.Timeout = timeoutMs;
                request.ReadWriteTimeout = timeoutMs;

                using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
                {
                    DateTime serverDate = resp.LastModified;
                    DateTime localAppDate = File.GetLastWriteTime(Application.ExecutablePath);
                    DateTime localUpdateStampUtc = ReadLocalUpdateStampDateUtc();
                    // The stamp is DateTime.MinValue when no stamp file is valid, so the
                    // executable's time wins. Example: server 10:00 UTC, executable 09:00 UTC,
                    // stamp 10:00 UTC gives an effective time of 10:00, and 10:00 > 10:00 is
                    // false, so a stamp holding the package's own time makes that package count as
                    // already installed.
                    DateTime effectiveLocalDate = localAppDate.ToUniversalTime() > localUpdateStampUtc
                        ? localAppDate.ToUniversalTime()
                        : localUpdateStampUtc;

                    bool updateAvailable = serverDate.ToUniversalTime() > effectiveLocalDate;
                    ReportAdminUpdateStatus(updateAvailable ? "Açılışta yeni güncelleme bulundu" : "Açılışta güncelleme kontrol edildi, program güncel", false);
                    return updateAvailable;
                }
            }
            catch (Exception ex)
            {
                if (IsTimeoutException(ex))
                {
                    ReportAdminUpdateStatus("Açılışta güncelleme kontrolü zaman aşımına uğradı, satış devam ediyor", false);
                }
                else
                {
                    ReportAdminUpdateStatus("Açılış güncelleme kontrol uyarısı: " + ex.Message, false);
                }
                return false;
            }
        }


        /// <summary>
        /// Appends one line stamped with local time; any I/O error is swallowed, so logging can
        /// never interrupt the update flow.
        /// </summary>
        private void Log(string message)
        {
            try
            {
                if (!Directory.Exists(this.LogDir))
                {
                    Directory.CreateDirectory(this.LogDir);
                }
                string logEntry = "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + message + Environment.NewLine;
                File.AppendAllText(this.LogFile, logEntry);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forces a fixed, centred, topmost window, then either shows the completed state or
        /// deletes the old temp files and starts the check.
        /// </summary>
        private void FormGuncelleme_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.TopMost = true;

            if (_completedMode)
            {
                ConfigureCompletedUI();
                return;
            }

            Log("--------------------------------------------------");
            Log("Güncelleme kontrolü başlatıldı.");

            try
            {
                // Package files left in the temp folder under these names are deleted; a failure
                // is only logged and does not stop the check.
                string[] legacyTempNames = new string[]
                {
                    "FastSell_Update.zip",
                    "QuantumFastSell_Update.zip"
                };

                foreach (string name in legacyTempNames)
                {
                    string legacyTempPath = Path.Combine(Path.GetTempPath(), name);
                    if (File.Exists(legacyTempPath))
                    {
                        File.Delete(legacyTempPath);
                        Log("Eski güncelleme dosyası temizlendi: " + legacyTempPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Log("Temizlik hatası: " + ex.Message);
            }

            this.CheckForUpdate();
        }

        private void CheckForUpdate()
        {
            // The HEAD request runs off the UI thread so the form stays responsive; every UI
            // action is sent back through BeginInvoke.
            System.Threading.Tasks.Task.Run(delegate {
                try
                {
                    ReportAdminUpdateStatus("Güncelleme kontrolü başladı", false);
                    Log("Sunucuya bağlanılıyor: " + UpdateUrl);
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(UpdateUrl);
                    request.Method = "HEAD";
                    request.Timeout = OpeningUpdateCheckTimeoutMs;
                    request.ReadWriteTimeout = OpeningUpdateCheckTimeoutMs;

                    using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
                    {
                        DateTime serverDate = resp.LastModified;
                        Log($"Sunucu Dosya Tarihi: {serverDate}");
                        DateTime localAppDate = File.GetLastWriteTime(Application.ExecutablePath);
                        Log($"Yerel Dosya Tarihi: {localAppDate}");
                        DateTime localUpdateStampUtc = ReadLocalUpdateStampDateUtc();
                        Log($"Yerel Update Stamp UTC: {localUpdateStampUtc:yyyy-MM-dd HH:mm:ss}");
                        DateTime effectiveLocalDate = localAppDate.ToUniversalTime() > localUpdateStampUtc
                            ? localAppDate.ToUniversalTime()
                            : localUpdateStampUtc;

                        bool updateAvailable = serverDate.ToUniversalTime() > effectiveLocalDate;

                        // BeginInvoke needs a live window handle; when the form is gone or has no
                        // handle, the result is dropped and this path does not close the form.
                        if (!(this.IsDisposed || !this.IsHandleCreated))
                        {
                            base.BeginInvoke(new MethodInvoker(delegate
                            {
                                if (updateAvailable)
                                {
                                    Log("YENİ GÜNCELLEME BULUNDU.");
                                    ReportAdminUpdateStatus("Yeni güncelleme bulundu, updater başlatılıyor", true);
                                    // The server time is passed as UTC ticks, so the updater
                                    // receives the same timestamp that the comparison used.
                                    StartDownload(serverDate.ToUniversalTime().Ticks);
                                }
                                else
                                {
                                    Log("Güncelleme yok. Program güncel.");
                                    ReportAdminUpdateStatus("Güncelleme kontrol edildi, program güncel", false);
                                    this.CloseFormCombined();
                                }
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log("HATA (Update Check): " + ex.Message);
                    if (IsTimeoutException(ex))
                    {
                        ReportAdminUpdateStatus("Güncelleme kontrolü zaman aşımına uğradı, satış devam ediyor", false);
                    }
                    else
                    {
                        ReportAdminUpdateStatus("Güncelleme kontrol uyarısı: " + ex.Message, false);
                    }
                    // This is the same handle check as above; without it, BeginInvoke on a closed
                    // form would throw from the background task.
                    if (!(this.IsDisposed || !this.IsHandleCreated))
                    {
                        base.BeginInvoke(new MethodInvoker(delegate
                        {
                            this.CloseFormCombined();
                        }));
                    }
                }
            });
        }

        /// <summary>
        /// Treats a WebException with Timeout status, a TimeoutException, or a message containing
        /// the Turkish timeout phrase as a timeout; null gives false.
        /// </summary>
        private static bool IsTimeoutException(Exception ex)
        {
            if (ex == null)
            {
                return false;
            }

            WebException webEx = ex as WebException;
            if (webEx != null && webEx.Status == WebExceptionStatus.Timeout)
            {
                return true;
            }

            if (ex is TimeoutException)
            {
                return true;
            }

            return ex.Message != null && ex.Message.IndexOf("zaman aş", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// When called from another thread, it runs itself on the UI thread through a blocking
        /// Invoke; it always sets DialogResult.OK, so callers get OK whether or not an update was
        /// found.
        /// </summary>
        private void CloseFormCombined()
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(delegate
                {
                    this.CloseFormCombined();
                }));
            }
            else
            {
                Log("Güncelleme formu kapatılıyor.");
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Looks for the updater executable in the application directory; if it is missing, the
        /// user is told and the form closes. Otherwise the updater is started with this process's
        /// id and the package details, and the application exits.
        /// </summary>
        private void StartDownload(long packageLastModifiedTicksUtc)
        {
            try
            {
                string updaterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Quantum Fast Sell Updater.exe");
                if (!File.Exists(updaterPath))
                {
                    Log("Updater bulunamadi. Manuel guncelleme gerekli.");
                    ReportAdminUpdateStatus("Yeni sürüm bulundu ama updater dosyası yok", false);
                    progressBar1.Visible = false;
                    labelDurum.Text = "Yeni sürüm bulundu. Updater bulunamadı.";
                    FormMesaj.ShowBox(this, "Yeni sürüm bulundu ancak updater dosyası bulunamadı.\n\nLütfen güncel paketi manuel olarak kurun.", "Updater Bulunamadı", 0, FormMesaj.MesajTuru.Hata);
                    CloseFormCombined();
                    return;
                }

                // A trailing backslash before the closing quote would escape that quote when the
                // command line is parsed, so "C:\App\" is passed as "C:\App".
                string appDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
                string exeName = AppDomain.CurrentDomain.FriendlyName;
                int currentPid = Process.GetCurrentProcess().Id;
                Log("Updater baslatiliyor: " + updaterPath);
                ReportAdminUpdateStatus("Updater başlatıldı", true);

                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = updaterPath;
                // Example: --parent-pid=1234 --source-url="<url>" --app-dir="C:\App"
                // --exe-name="App.exe" --package-last-modified-ticks=<ticks>, where the URL is the
                // same one that was checked.
                psi.Arguments = $"--parent-pid={currentPid} --source-url=\"{UpdateUrl}\" --app-dir=\"{appDir}\" --exe-name=\"{exeName}\" --package-last-modified-ticks={packageLastModifiedTicksUtc}";
                psi.UseShellExecute = true;
                psi.WorkingDirectory = Path.GetDirectoryName(updaterPath);
                Process.Start(psi);
                this.Hide();
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                // Ends all message loops, so the application closes after the updater has started.
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception ex)
            {
                Log("Updater baslatma hatasi: " + ex.Message);
                ReportAdminUpdateStatus("Updater başlatma hatası: " + ex.Message, false);
                FormMesaj.ShowBox(this, "Updater başlatılamadı:\n" + ex.Message, "Updater Hatası", 0, FormMesaj.MesajTuru.Hata);
                CloseFormCombined();
            }
        }

        /// <summary>
        /// Sends the logged-in user name (empty if there is none), the market code and the status
        /// text; the flag is passed through unchanged. The method is static so it can run from the
        /// background task, and exceptions are swallowed so reporting never affects the update.
        /// </summary>
        private static void ReportAdminUpdateStatus(string durum, bool calismaZamaniYaz)
        {
            try
            {
                string kullanici = FormMenu.AktifKullanici != null ? (FormMenu.AktifKullanici.KullaniciAdi ?? "") : "";
                AdminYonetimiServiceClient.MarketGuncellemeDurumBildir(kullanici, FormMenu.GetAdminMarketAmbarKodu(), durum ?? "", calismaZamaniYaz, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zero or negative ticks are replaced with the current UTC time; each location is written
        /// in its own try, so a failure at one path still leaves the other stamp in place.
        /// </summary>
        public static void PersistUpdateStampFromTicks(long ticksUtc)
        {
            try
            {
                if (ticksUtc <= 0L)
                {
                    ticksUtc = DateTime.UtcNow.Ticks;
                }

                string ticksText = ticksUtc.ToString();
                foreach (string stampPath in GetStampPaths())
                {
                    try
                    {
                        string directory = Path.GetDirectoryName(stampPath);
                        if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }

                        File.WriteAllText(stampPath, ticksText);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the progress bar and removes the window buttons, then closes with OK after 1200
        /// ms.
        /// </summary>
        private void ConfigureCompletedUI()
        {
            labelDurum.Text = "Güncelleme tamamlandı. Program yeniden başlatılıyor...";
            progressBar1.Visible = false;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.TopMost = true;

            // A Windows Forms timer ticks on the UI thread, so the handler can close the form
            // directly; stopping it first makes the close run only once.
            Timer autoClose = new Timer();
            autoClose.Interval = 1200;
            autoClose.Tick += delegate(object s, EventArgs e)
            {
                autoClose.Stop();
                this.DialogResult = DialogResult.OK;
                this.Close();
            };
            autoClose.Start();
        }

        /// <summary>
        /// Reads both stamp files and returns the latest valid UTC time; a file that is missing,
        /// can't be parsed or holds ticks of zero or less is skipped. If no file is valid, the
        /// result is DateTime.MinValue, which any real executable time beats.
        /// </summary>
        private static DateTime ReadLocalUpdateStampDateUtc()
        {
            DateTime latest = DateTime.MinValue;
            try
            {
                foreach (string stampPath in GetStampPaths())
                {
                    if (!File.Exists(stampPath))
                    {
                        continue;
                    }

                    long ticksUtc;
                    if (long.TryParse(File.ReadAllText(stampPath).Trim(), out ticksUtc) && ticksUtc > 0L)
                    {
                        DateTime current = new DateTime(ticksUtc, DateTimeKind.Utc);
                        if (current > latest)
                        {
                            latest = current;
                        }
                    }
                }
            }
            catch
            {
            }

            return latest;
        }

        /// <summary>
        /// The first path sits next to the executable; the second is under the user's local
        /// application data folder, which gives a second copy in a separate location.
        /// </summary>
        private static string[] GetStampPaths()
        {
            string primaryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpdateStampFileName);
            string fallbackDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "EvroRel",
                "QuantumFastSell");
            string fallbackPath = Path.Combine(fallbackDir, UpdateStampFileName);
            return new string[] { primaryPath, fallbackPath };
        }
    }

}

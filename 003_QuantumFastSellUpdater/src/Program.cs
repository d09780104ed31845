/*
 * Runs a self-update for a desktop application. It reads `key=value` command-line options, shows a
 * small progress dialog and, once the dialog is visible, works through a fixed sequence: take a
 * lock file in the temp folder, clear leftovers from earlier runs, and wait for (or kill) the
 * calling process. It then downloads the package zip, extracts it, copies its files over the
 * application directory, writes a timestamp file and relaunches the application. Every step
 * reports through a status label and progress bar and appends to a log file. Any exception stops
 * the sequence, shows a message box and closes the dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Quantum_Fast_Sell_Updater
{
    internal static class Program
    {
        /// <summary>
        /// WinForms controls and MessageBox require a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Parse returns null when a required option is missing or invalid, so the updater
            // shows the expected option names and exits without opening the dialog.
            var options = UpdateOptions.Parse(args);
            if (options == null)
            {
                MessageBox.Show("Updater parametreleri eksik.\n\nBeklenen: --parent-pid --source-url --app-dir --exe-name", "Updater Hatası", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.Run(new UpdateForm(options));
        }
    }

    /// <summary>
    /// Holds the values passed on the command line as `--name=value` arguments.
    /// </summary>
    internal sealed class UpdateOptions
    {
        public int ParentProcessId { get; set; }
        public string SourceUrl { get; set; }
        public string AppDirectory { get; set; }
        public string ExeName { get; set; }
        /// <summary>
        /// Zero means no package timestamp was supplied; the stamp and relaunch code then use the
        /// current UTC time instead.
        /// </summary>
        public long PackageLastModifiedTicksUtc { get; set; }

        /// <summary>
        /// Returns null when args is null or empty, when `--parent-pid` is absent or not an
        /// integer, or when source URL, app directory or exe name is blank. The package timestamp
        /// is optional.
        /// </summary>
        public static UpdateOptions Parse(string[] args)
        {
            if (args == null || args.Length == 0) return null;

            int parentPid;
            if (!int.TryParse(Get("--parent-pid"), out parentPid)) return null;

            var sourceUrl = Get("--source-url");
            var appDir = Get("--app-dir");
            var exeName = Get("--exe-name");
            long packageStampTicksUtc = 0;
            // TryParse sets the out value to 0 on failure, so a missing or malformed timestamp
            // becomes 0 and is not treated as an error.
            long.TryParse(Get("--package-last-modified-ticks"), out packageStampTicksUtc);

            if (string.IsNullOrWhiteSpace(sourceUrl) || string.IsNullOrWhiteSpace(appDir) || string.IsNullOrWhiteSpace(exeName)) return null;

            return new UpdateOptions
            {
                ParentProcessId = parentPid,
                SourceUrl = sourceUrl,
                AppDirectory = appDir,
                ExeName = exeName,
                PackageLastModifiedTicksUtc = packageStampTicksUtc
            };

            // Finds the first argument that starts with `key=`, ignoring case, and returns the
            // text after the `=` with surrounding quotes removed. For example,
            // `--app-dir="C:\App"` yields `C:\App`. If an option is repeated, only the first
            // occurrence counts; an absent option yields an empty string.
            string Get(string key)
            {
                var prefix = key + "=";
                var item = args.FirstOrDefault(x => x.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
                return item == null ? string.Empty : item.Substring(prefix.Length).Trim('"');
            }
        }
    }

    /// <summary>
    /// Progress dialog that owns the whole update run; all of its work starts from the Shown event.
    /// </summary>
    internal sealed class UpdateForm : Form
    {
        private readonly UpdateOptions _options;
        private readonly Label _titleLabel;
        private readonly Label _statusLabel;
        private readonly ProgressBar _progressBar;
        private readonly string _logDirectory;
        private readonly string _logFile;
        private readonly string _fallbackLogDirectory;
        private readonly string _fallbackLogFile;
        /// <summary>
        /// The lock path is fixed in the user's temp folder, so concurrent updater instances of the
        /// same user see the same file.
        /// </summary>
        private readonly string _lockFile;
        private const string UpdaterExeName = "Quantum Fast Sell Updater.exe";
        private const string UpdaterConfigName = "Quantum Fast Sell Updater.exe.config";
        private const string UpdateStampFileName = "update.lastmodified.txt";
        /// <summary>
        /// Set by ExtractArchive; it stays null until extraction succeeds, which is why
        /// RunUpdateAsync falls back to the raw extract path.
        /// </summary>
        private string _extractedRoot;

        public UpdateForm(UpdateOptions options)
        {
            _options = options;
            _logDirectory = Path.Combine(_options.AppDirectory, "Log");
            _logFile = Path.Combine(_logDirectory, "UpdaterLog.txt");
            // Used only when the log under the application directory cannot be written.
            _fallbackLogDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EvroRel", "QuantumFastSell", "Log");
            _fallbackLogFile = Path.Combine(_fallbackLogDirectory, "UpdaterLog.txt");
            _lockFile = Path.Combine(Path.GetTempPath(), "QuantumFastSell.update.lock");

            Text = "Quantum Fast Sell Güncelleme";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(560, 155);
            BackColor = System.Drawing.Color.White;
            TopMost = true;

            _titleLabel = new Label
            {
                Left = 20,
                Top = 18,
                Width = 520,
                Height = 28,
                Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold),
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Quantum Fast Sell Güncelleniyor"
            };

            _statusLabel = new Label
            {
                Left = 20,
                Top = 58,
                Width = 520,
                Height = 24,
                Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular),
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Güncelleme hazırlanıyor..."
            };

            _progressBar = new ProgressBar
            {
                Left = 20,
                Top = 100,
                Width = 520,
                Height = 24,
                Style = ProgressBarStyle.Continuous
            };

            Controls.Add(_titleLabel);
            Controls.Add(_statusLabel);
            Controls.Add(_progressBar);

            // Starting on Shown makes the dialog visible before the work begins. RunUpdateAsync
            // catches its own exceptions, so nothing escapes this async event handler.
            Shown += async (s, e) => await RunUpdateAsync();
        }

        private async Task RunUpdateAsync()
        {
            // The zip name is fixed, while the extract folder gets a fresh GUID suffix on each
            // run, so a folder left by an earlier run never collides with this one.
            var zipPath = Path.Combine(Path.GetTempPath(), "QuantumFastSell_Update.zip");
            var extractPath = Path.Combine(Path.GetTempPath(), "QuantumFastSell_Extract_" + Guid.NewGuid().ToString("N"));
            var lockAcquired = false;

            try
            {
                Log("Updater basladi.");
                AcquireLock();
                // The flag is set only after AcquireLock returns. A run that fails to get the lock
                // therefore skips the finally cleanup and leaves the other run's lock and temp
                // files alone.
                lockAcquired = true;
                Log("Update lock alindi.");
                // This runs only while the lock is held, so deleting every matching extract folder
                // cannot disturb another updater that is still active.
                CleanupStaleTempArtifacts();
                Log("Stale temp artefakt kontrolu tamamlandi.");
                // Files are replaced only after the caller has exited or been killed, so its
                // executable and libraries are no longer open.
                await WaitForParentExitAsync();
                Log("Parent process kapanis kontrolu tamamlandi.");

                await DownloadAsync(zipPath);
                Log("Paket indirildi: " + zipPath);
                ExtractArchive(zipPath, extractPath);
                Log("Paket acildi: " + (_extractedRoot ?? extractPath));
                // When the zip had a single top-level folder, _extractedRoot points at that folder
                // and its contents are copied to the application root.
                CopyFiles(_extractedRoot ?? extractPath, _options.AppDirectory);
                Log("Dosya kopyalama tamamlandi.");
                WriteUpdateStamp();
                Log("Update stamp yazimi tamamlandi.");
                StartMainApplication();
                Log("Ana uygulama baslatildi.");
                Log("Guncelleme tamamlandi.");
                Close();
            }
            catch (Exception ex)
            {
                Log("HATA: " + ex);
                MessageBox.Show("Güncelleme sırasında hata oluştu:\n\n" + ex.Message, "Updater Hatası", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            finally
            {
                // Temp files and the lock are removed on both success and failure, but only by the
                // run that created the lock.
                if (lockAcquired)
                {
                    CleanupTemp(zipPath, extractPath);
                    Log("Temp dosya temizligi tamamlandi.");
                    ReleaseLock();
                    Log("Update lock birakildi.");
                }
            }
        }

        /// <summary>
        /// Waits up to 20 seconds for the caller to exit, then kills it and waits up to 5 more
        /// seconds. The waits run on the thread pool so the dialog keeps repainting. The empty
        /// outer catch treats any failure, such as GetProcessById throwing because the process has
        /// already gone, as the process having exited.
        /// </summary>
        private async Task WaitForParentExitAsync()
        {
            SetStatus("Uygulamanın kapanması bekleniyor...", 5);

            try
            {
                var process = Process.GetProcessById(_options.ParentProcessId);
                var exited = await Task.Run(() => process.WaitForExit(20000));

                if (!exited)
                {
                    try
                    {
                        Log("Parent process kapanmadi, kill deneniyor. PID=" + _options.ParentProcessId);
                        process.Kill();
                        await Task.Run(() => process.WaitForExit(5000));
                    }
                    catch (Exception exKill)
                    {
                        Log("Parent process kill hatasi: " + exKill.Message);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Streams the response to disk and maps the download onto progress 10 to 55.
        /// </summary>
        private async Task DownloadAsync(string zipPath)
        {
            SetStatus("Güncelleme indiriliyor...", 10);

            if (File.Exists(zipPath)) File.Delete(zipPath);

            // ResponseHeadersRead returns as soon as headers arrive, so the body is copied chunk
            // by chunk instead of being buffered in memory first.
            using (var http = new HttpClient())
            using (var response = await http.GetAsync(_options.SourceUrl, HttpCompletionOption.ResponseHeadersRead))
            {
                // A non-success status throws, and RunUpdateAsync reports it as an update failure.
                response.EnsureSuccessStatusCode();

                var total = response.Content.Headers.ContentLength;
                using (var source = await response.Content.ReadAsStreamAsync())
                using (var target = new FileStream(zipPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var buffer = new byte[81920];
                    long readTotal = 0;
                    int read;

                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await target.WriteAsync(buffer, 0, read);
                        readTotal += read;

                        if (total.HasValue && total.Value > 0)
                        {
                            // Example: with a Content-Length of 1,000,000 and 500,000 bytes read,
                            // progress is 10 + 22 = 32. Math.Min caps the download share at 45 if
                            // more bytes arrive than announced. Without a length header, the bar
                            // stays at 10.
                            var progress = 10 + (int)Math.Min(45, (readTotal * 45) / total.Value);
                            SetStatus("Güncelleme indiriliyor...", progress);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extracts into a clean folder. If the archive contains exactly one entry and it is a
        /// directory, that directory becomes the copy root; for example, a zip holding only
        /// `App\...` makes the root `extractPath\App`.
        /// </summary>
        private void ExtractArchive(string zipPath, string extractPath)
        {
            SetStatus("Paket açılıyor...", 60);

            // ZipFile.ExtractToDirectory throws when a file it writes already exists, so any
            // earlier contents are removed first.
            if (Directory.Exists(extractPath)) Directory.Delete(extractPath, true);
            ZipFile.ExtractToDirectory(zipPath, extractPath);

            var children = Directory.GetFileSystemEntries(extractPath);
            if (children.Length == 1 && Directory.Exists(children[0]))
            {
                extractPath = children[0];
            }

            _extractedRoot = extractPath;
        }

        /// <summary>
        /// Copies every file under the extracted root into the same relative path below the
        /// destination, creating folders as needed and overwriting existing files.
        /// </summary>
        private void CopyFiles(string extractPath, string destinationRoot)
        {
            SetStatus("Dosyalar kopyalanıyor...", 75);

            var files = Directory.GetFiles(extractPath, "*", SearchOption.AllDirectories);
            foreach (var sourceFile in files)
            {
                // Cuts the root prefix off the full path. For example, root `C:\T\X` and file
                // `C:\T\X\lib\a.dll` give `lib\a.dll`.
                var relative = sourceFile.Substring(extractPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var fileName = Path.GetFileName(relative);

                // The updater's own executable is skipped because it is the running process. All
                // `.config` files are skipped as well, so the installed configuration files stay
                // in place.
                if (string.Equals(fileName, UpdaterExeName, StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(fileName, UpdaterConfigName, StringComparison.OrdinalIgnoreCase)) continue;
                if (fileName.EndsWith(".config", StringComparison.OrdinalIgnoreCase)) continue;

                var targetFile = Path.Combine(destinationRoot, relative);
                var targetDir = Path.GetDirectoryName(targetFile);
                if (!Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);

                File.Copy(sourceFile, targetFile, true);
            }
        }

        private void StartMainApplication()
        {
            SetStatus("Uygulama başlatılıyor...", 95);

            // The same fallback as WriteUpdateStamp, but UtcNow is read again here, so without a
            // package timestamp the two values can differ slightly.
            var completionTicksUtc = _options.PackageLastModifiedTicksUtc > 0
                ? _options.PackageLastModifiedTicksUtc
                : DateTime.UtcNow.Ticks;
            var psi = new ProcessStartInfo
            {
                FileName = Path.Combine(_options.AppDirectory, _options.ExeName),
                Arguments = "--update-complete --package-last-modified-ticks=" + completionTicksUtc,
                UseShellExecute = true,
                WorkingDirectory = _options.AppDirectory
            };

            Process.Start(psi);
            SetStatus("Tamamlandı.", 100);
        }

        /// <summary>
        /// A lock file created more than an hour ago counts as stale and is deleted. A newer one
        /// means another update is running. The catch turns every failure, including a failed
        /// delete, into the same "already running" exception, which ends the run before
        /// lockAcquired is set.
        /// </summary>
        private void AcquireLock()
        {
            if (File.Exists(_lockFile))
            {
                try
                {
                    var created = File.GetCreationTimeUtc(_lockFile);
                    if (created < DateTime.UtcNow.AddHours(-1))
                    {
                        File.Delete(_lockFile);
                        Log("Stale update lock temizlendi.");
                    }
                    else
                    {
                        throw new InvalidOperationException("Baska bir guncelleme islemi zaten calisiyor.");
                    }
                }
                catch
                {
                    throw new InvalidOperationException("Baska bir guncelleme islemi zaten calisiyor.");
                }
            }

            // The lock's content is only informational; staleness is judged from the file's
            // creation time.
            File.WriteAllText(_lockFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Errors are swallowed so a failed delete cannot replace the run's original outcome.
        /// </summary>
        private void ReleaseLock()
        {
            try
            {
                if (File.Exists(_lockFile)) File.Delete(_lockFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each deletion has its own try, so one locked file does not stop the others. The
        /// older-named zip is removed as well.
        /// </summary>
        private void CleanupTemp(string zipPath, string extractPath)
        {
            try { if (File.Exists(zipPath)) File.Delete(zipPath); } catch { }
            try
            {
                var oldZip = Path.Combine(Path.GetTempPath(), "FastSell_Update.zip");
                if (File.Exists(oldZip)) File.Delete(oldZip);
            }
            catch { }
            try { if (Directory.Exists(extractPath)) Directory.Delete(extractPath, true); } catch { }
        }

        /// <summary>
        /// Removes leftovers from earlier runs: both known zip names, every top-level temp folder
        /// matching the extract pattern, and staged updater files in the application directory.
        /// Each failure is logged and skipped, and the nested catches keep this method from
        /// throwing into the update sequence.
        /// </summary>
        private void CleanupStaleTempArtifacts()
        {
            try
            {
                var tempPath = Path.GetTempPath();
                var staleZipPaths = new[]
                {
                    Path.Combine(tempPath, "QuantumFastSell_Update.zip"),
                    Path.Combine(tempPath, "FastSell_Update.zip")
                };

                foreach (var zipPath in staleZipPaths)
                {
                    try
                    {
                        if (File.Exists(zipPath))
                        {
                            File.Delete(zipPath);
                            Log("Stale temp zip silindi: " + zipPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log("Stale temp zip silinemedi: " + zipPath + " => " + ex.Message);
                    }
                }

                var staleExtractDirs = Directory.GetDirectories(tempPath, "QuantumFastSell_Extract_*", SearchOption.TopDirectoryOnly);
                foreach (var dir in staleExtractDirs)
                {
                    try
                    {
                        Directory.Delete(dir, true);
                        Log("Stale temp extract klasoru silindi: " + dir);
                    }
                    catch (Exception ex)
                    {
                        Log("Stale temp extract klasoru silinemedi: " + dir + " => " + ex.Message);
                    }
                }

                try
                {
                    var staleUpdaterArtifacts = new[]
                    {
                        Path.Combine(_options.AppDirectory, "Quantum Fast Sell Updater.new.exe"),
                        Path.Combine(_options.AppDirectory, "Quantum Fast Sell Updater.new.exe.config"),
                        Path.Combine(_options.AppDirectory, "Quantum Fast Sell Updater.pending"),
                        Path.Combine(_options.AppDirectory, "Quantum Fast Sell Updater.pending.config")
                    };

                    foreach (var artifact in staleUpdaterArtifacts)
                    {
                        try
                        {
                            if (File.Exists(artifact))
                            {
                                File.Delete(artifact);
                                Log("Stale updater artefakti silindi: " + artifact);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log("Stale updater artefakti silinemedi: " + artifact + " => " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log("Updater artefakt temizleme hatasi: " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                Log("Stale temp cleanup hatasi: " + ex.Message);
            }
        }

        /// <summary>
        /// Calls from a non-UI thread are queued onto the UI thread with BeginInvoke. The value is
        /// clamped to the bar's range, so an out-of-range progress cannot throw.
        /// </summary>
        private void SetStatus(string text, int progress)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() => SetStatus(text, progress)));
                return;
            }

            _statusLabel.Text = text;
            _progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, progress));
        }

        /// <summary>
        /// Writes the package timestamp as decimal ticks to every stamp path. A failure on one path
        /// still lets the others be written, and the method never throws, so a stamp problem does
        /// not stop the application from being relaunched.
        /// </summary>
        private void WriteUpdateStamp()
        {
            try
            {
                var lastWriteTicks = _options.PackageLastModifiedTicksUtc > 0
                    ? _options.PackageLastModifiedTicksUtc
                    : DateTime.UtcNow.Ticks;
                var ticksText = lastWriteTicks.ToString();
                var wroteAnyStamp = false;

                foreach (var stampPath in GetStampPaths())
                {
                    try
                    {
                        var stampDir = Path.GetDirectoryName(stampPath);
                        if (!string.IsNullOrWhiteSpace(stampDir) && !Directory.Exists(stampDir))
                        {
                            Directory.CreateDirectory(stampDir);
                        }

                        File.WriteAllText(stampPath, ticksText);
                        wroteAnyStamp = true;
                        Log("Update stamp yazildi: " + stampPath + " => " + ticksText);
                    }
                    catch (Exception ex)
                    {
                        Log("Update stamp write failed for path " + stampPath + ": " + ex.Message);
                    }
                }

                if (!wroteAnyStamp)
                {
                    Log("Update stamp hicbir hedefe yazilamadi.");
                }
            }
            catch (Exception ex)
            {
                Log("Update stamp write failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the stamp path in the application directory first, then the one under local
        /// application data.
        /// </summary>
        private string[] GetStampPaths()
        {
            var appDirStamp = Path.Combine(_options.AppDirectory, UpdateStampFileName);
            var localAppDataStampDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "EvroRel",
                "QuantumFastSell");
            var localAppDataStamp = Path.Combine(localAppDataStampDir, UpdateStampFileName);

            return new[] { appDirStamp, localAppDataStamp };
        }

        /// <summary>
        /// Appends a line stamped with local time to the primary log. Only if that fails is the
        /// fallback file tried, so each message lands in at most one file. Failures in both are
        /// swallowed so logging can never interrupt the update.
        /// </summary>
        private void Log(string message)
        {
            var line = string.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}{2}", DateTime.Now, message, Environment.NewLine);

            var wroteToPrimary = false;
            try
            {
                if (!Directory.Exists(_logDirectory)) Directory.CreateDirectory(_logDirectory);
                File.AppendAllText(_logFile, line);
                wroteToPrimary = true;
            }
            catch
            {
            }

            if (wroteToPrimary) return;

            try
            {
                if (!Directory.Exists(_fallbackLogDirectory)) Directory.CreateDirectory(_fallbackLogDirectory);
                File.AppendAllText(_fallbackLogFile, line);
            }
            catch
            {
            }
        }
    }
}

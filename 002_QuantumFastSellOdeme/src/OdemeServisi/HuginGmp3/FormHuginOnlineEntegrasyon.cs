using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ErpEntityLibrary;
using Quantum_Fast_Sell_Odeme.OdemeServisi.InposGmp3;
using Quantum_Fast_Sell_Odeme.OdemeServisi.Ortak;

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.HuginGmp3
{
    /// <summary>
    /// The payment helper's window. It takes the open RestaurantOdemeGorevleri rows that 004 writes, runs each once on
    /// the terminal of its POS and writes the result back to the row; it also offers the operator's device checks and
    /// X/Z reports, and closes itself when the Quantum Fast Sell process that started it is gone.
    /// </summary>
    public partial class FormHuginOnlineEntegrasyon : Form
    {
        /// <summary>Set by Program when 004 starts the helper with "OndeAc": the window opens in front instead of minimized.</summary>
        public static bool ondeac;

        private const int MaxLogLines = 500;

        // Every device session the form starts (task, connection test, operator command) runs under this lock, so
        // no two Initialize..Close sessions interleave.
        private readonly object _deviceSync = new object();
        private readonly HashSet<int> _handedTaskIds = new HashSet<int>();
        private readonly PaymentProviderMode _mode;
        private InposServiceConnectionCoordinator _coordinator;
        private volatile YazarKasaPoslar _aktifPos;
        private int _taskProcessing;
        private int _commandRunning;
        private string _lastLoopError;

        public FormHuginOnlineEntegrasyon()
        {
            InitializeComponent();
            _mode = PaymentServiceRuntimeSettings.GetProviderMode();
            if (!ondeac)
                WindowState = FormWindowState.Minimized;
        }

        private void FormHuginOnlineEntegrasyon_Load(object sender, EventArgs e)
        {
            labelMod.Text = "Ödeme servisi türü: " + _mode;
            Log("Ödeme servisi açıldı. Tür=" + _mode + ", FastSellPid=" + Program.FastSellParentPid);

            if (_mode != PaymentProviderMode.InposGmp3)
            {
                // Only the Inpos GMP3 terminal is driven here; tasks are left for a helper that drives the chosen device.
                labelDurum.Text = "Bu servis yalnızca Inpos (GMP3) ile çalışır. Görevler işlenmiyor.";
                groupBoxCihaz.Enabled = false;
                groupBoxTest.Enabled = false;
                groupBoxRapor.Enabled = false;
                timerServis.Start();
                return;
            }

            ReloadActivePos();
            _coordinator = new InposServiceConnectionCoordinator(
                () => _aktifPos,
                PaymentServiceRuntimeSettings.GetInposWakePingIntervalSeconds,
                () => Volatile.Read(ref _taskProcessing) != 0 || Volatile.Read(ref _commandRunning) != 0,
                Log,
                SetConnectButtonState,
                ReloadActivePos,
                TestConnectionLocked);
            _coordinator.OnServiceStarted();
            timerServis.Start();
        }

        private void FormHuginOnlineEntegrasyon_Shown(object sender, EventArgs e)
        {
            if (!ondeac)
                return;

            WindowState = FormWindowState.Normal;
            TopMost = true;
            BringToFront();
            Activate();
            TopMost = false;
        }

        private void FormHuginOnlineEntegrasyon_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The operator is not allowed to close the window while a payment is on the terminal.
            if (e.CloseReason == CloseReason.UserClosing && Volatile.Read(ref _taskProcessing) != 0 && Program.IsFastSellParentAlive())
            {
                e.Cancel = true;
                MessageBox.Show("Ödeme işlemi sürüyor. İşlem bitince kapatabilirsiniz.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            timerServis.Stop();
        }

        private void timerServis_Tick(object sender, EventArgs e)
        {
            if (!Program.IsFastSellParentAlive())
            {
                timerServis.Stop();
                Log("Quantum Fast Sell kapandı. Ödeme servisi kapatılıyor.");
                Close();
                return;
            }

            if (_mode != PaymentProviderMode.InposGmp3)
                return;

            _coordinator.Tick();

            // One task at a time; a tick that finds the loop busy leaves the table for a later tick.
            if (Interlocked.CompareExchange(ref _taskProcessing, 1, 0) != 0)
                return;

            Task.Run(delegate
            {
                try
                {
                    ProcessNextTask();
                    _lastLoopError = null;
                }
                catch (Exception ex)
                {
                    // The same error on every tick (e.g. the database is down) is logged once.
                    string error = ex.GetBaseException().Message;
                    if (error != _lastLoopError)
                        Log("Görev döngüsü hatası: " + error);
                    _lastLoopError = error;
                }
                finally
                {
                    Interlocked.Exchange(ref _taskProcessing, 0);
                }
            });
        }

        /// <summary>
        /// Takes the oldest open task (not Islemde, Basarili or Hatali) that this process has not handed out yet, marks it
        /// Islemde, runs it on the terminal and writes Basarili/Hatali, the paid amount and, for a task whose payment
        /// type was left to the device, the type the device took.
        /// </summary>
        private void ProcessNextTask()
        {
            RestaurantOdemeGorevleri task;
            YazarKasaPoslar pos;
            using (var erp = new Erp_EntitiyEntities())
            {
                List<int> handed;
                lock (_handedTaskIds)
                    handed = _handedTaskIds.ToList();

                task = erp.RestaurantOdemeGorevleri
                    .Where(o => o.Islemde != true && o.Basarili != true && o.Hatali != true && !handed.Contains(o.Id))
                    .OrderBy(o => o.Id)
                    .FirstOrDefault();
                if (task == null)
                    return;

                // The mark is one conditional UPDATE, so when two helper processes see the same open task only the one
                // whose update still finds it open runs it.
                if (erp.Database.ExecuteSqlCommand(
                        "UPDATE RestaurantOdemeGorevleri SET Islemde = 1 WHERE Id = @p0 AND (Islemde IS NULL OR Islemde = 0)",
                        task.Id) == 0)
                    return;
                task.Islemde = true;

                // Once marked, a task is handed to the terminal once, even if writing its result fails later.
                lock (_handedTaskIds)
                    _handedTaskIds.Add(task.Id);

                int posId = task.PosId;
                pos = erp.YazarKasaPoslar.FirstOrDefault(p => p.Id == posId) ?? _aktifPos;
            }

            SetStatus("Görev işleniyor. GörevId=" + task.Id + ", BelgeId=" + task.BelgeId +
                      (task.SadeceIptal == true ? " (iptal)" : string.Empty));
            Log("Görev alındı. GörevId=" + task.Id + ", BelgeId=" + task.BelgeId + ", PosId=" + task.PosId +
                ", Nakit=" + (task.Nakit.HasValue ? task.Nakit.ToString() : "cihazda seçilecek"));

            bool ok;
            string errorMessage;
            try
            {
                lock (_deviceSync)
                    ok = InposOnlineEntegrasyonu.ProcessPaymentTask(task, pos, out errorMessage);
            }
            catch (Exception ex)
            {
                ok = false;
                errorMessage = ex.Message;
            }

            using (var erp = new Erp_EntitiyEntities())
            {
                var row = erp.RestaurantOdemeGorevleri.FirstOrDefault(o => o.Id == task.Id);
                if (row == null)
                {
                    // 004 removes the tasks of a sale it rolled back; there is nothing left to mark.
                    Log("Görev kaydı artık yok, sonuç yazılamadı. GörevId=" + task.Id + ", Sonuç=" + (ok ? "Başarılı" : "Hatalı"));
                    return;
                }

                row.Islemde = false;
                row.Basarili = ok;
                row.Hatali = !ok;
                if (ok)
                {
                    row.BasariliTutar = task.BasariliTutar;
                    if (!row.Nakit.HasValue && row.SadeceIptal != true)
                        row.Nakit = ResolvePaidAsCash(erp, row.BelgeId);
                }
                erp.SaveChanges();
            }

            string result = ok
                ? "Görev başarılı. GörevId=" + task.Id + ", Tutar=" + (task.BasariliTutar ?? 0m).ToString("N2")
                : "Görev hatalı. GörevId=" + task.Id + ", " + errorMessage;
            Log(result);
            SetStatus(result);
        }

        /// <summary>
        /// The payment type the device took, read from the payment rows it wrote for the document: cash only gives true,
        /// card only gives false, and a mix or nothing leaves it unknown.
        /// </summary>
        private static bool? ResolvePaidAsCash(Erp_EntitiyEntities erp, int? belgeId)
        {
            if (!belgeId.HasValue)
                return null;

            var tipler = erp.BelgeParcaliTahsilatlari.Where(t => t.BelgeId == belgeId.Value).Select(t => t.OdemeTipi).Distinct().ToList();
            if (tipler.Count != 1)
                return null;
            if (tipler[0] == 1)
                return true;
            if (tipler[0] == 2)
                return false;
            return null;
        }

        /// <summary>
        /// The active POS is the YazarKasaPoslar row whose KasaKodu is YazarKasaPosKoduOndeger (the till's setting,
        /// copied into this program's config by 004), otherwise the first row. It also refreshes the connection fields.
        /// </summary>
        private void ReloadActivePos()
        {
            YazarKasaPoslar pos = null;
            try
            {
                int kasaKodu;
                int.TryParse((ConfigurationManager.AppSettings["YazarKasaPosKoduOndeger"] ?? string.Empty).Trim(), out kasaKodu);
                using (var erp = new Erp_EntitiyEntities())
                {
                    pos = erp.YazarKasaPoslar.FirstOrDefault(p => p.KasaKodu == kasaKodu)
                          ?? erp.YazarKasaPoslar.OrderBy(p => p.Id).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log("Aktif POS okunamadı: " + ex.Message);
                return;
            }

            _aktifPos = pos;
            RunOnUi(delegate
            {
                textBoxPos.Text = pos == null ? "(tanımlı POS yok)" : pos.Id + " / Kasa " + pos.KasaKodu;
                textBoxCsn.Text = pos == null ? string.Empty : (!string.IsNullOrWhiteSpace(pos.OkcSeriNo) ? pos.OkcSeriNo : pos.CihazId);
                textBoxIp.Text = pos == null ? string.Empty : pos.Ip;
                textBoxPort.Text = pos == null ? string.Empty : pos.Port;
            });
        }

        private bool TestConnectionLocked(YazarKasaPoslar pos, out string reason)
        {
            lock (_deviceSync)
                return InposOnlineEntegrasyonu.TestConnection(pos, out reason);
        }

        private void SetConnectButtonState(bool connected)
        {
            RunOnUi(delegate
            {
                buttonBaglan.Text = connected ? "Bağlantı: AKTİF" : "Bağlantı: PASİF";
                buttonBaglan.BackColor = connected ? Color.LightGreen : Color.LightSalmon;
            });
        }

        private void buttonBaglan_Click(object sender, EventArgs e)
        {
            RunDeviceCommand("Bağlantı testi", delegate(YazarKasaPoslar pos, out string error)
            {
                bool ok = InposOnlineEntegrasyonu.TestConnection(pos, out error);
                SetConnectButtonState(ok);
                _coordinator.NotifyManualConnectionResult(ok);
                return ok;
            });
        }

        private void buttonTestBaslat_Click(object sender, EventArgs e)
        {
            RunDeviceCommand("Test belge başlat", InposOnlineEntegrasyonu.StartTestSale);
        }

        private void buttonTestKalem_Click(object sender, EventArgs e)
        {
            decimal tutar = numericUpDownTutar.Value;
            RunDeviceCommand("Test satış kalemi", delegate(YazarKasaPoslar pos, out string error)
            {
                return InposOnlineEntegrasyonu.AddTestSaleItem(pos, tutar, out error);
            });
        }

        private void buttonTestOdeme_Click(object sender, EventArgs e)
        {
            decimal tutar = numericUpDownTutar.Value;
            bool kart = checkBoxKrediKarti.Checked;
            RunDeviceCommand("Test ödeme al", delegate(YazarKasaPoslar pos, out string error)
            {
                return InposOnlineEntegrasyonu.AddTestPayment(pos, tutar, kart, out error);
            });
        }

        private void buttonTestTamamla_Click(object sender, EventArgs e)
        {
            bool kart = checkBoxKrediKarti.Checked;
            RunDeviceCommand("Test belge tamamla", delegate(YazarKasaPoslar pos, out string error)
            {
                return InposOnlineEntegrasyonu.CompleteTestSale(pos, kart, out error);
            });
        }

        private void buttonTestIptal_Click(object sender, EventArgs e)
        {
            RunDeviceCommand("Test belge iptal", InposOnlineEntegrasyonu.CancelTestSale);
        }

        private void buttonXRaporu_Click(object sender, EventArgs e)
        {
            RunDeviceCommand("X raporu", delegate(YazarKasaPoslar pos, out string error)
            {
                return InposOnlineEntegrasyonu.RunReport(pos, "X", out error);
            });
        }

        private void buttonZRaporu_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Z raporu alınsın mı? Gün sonu kapanacak.", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            RunDeviceCommand("Z raporu", delegate(YazarKasaPoslar pos, out string error)
            {
                return InposOnlineEntegrasyonu.RunReport(pos, "Z", out error);
            });
        }

        /// <summary>
        /// Runs an operator command on a pool thread, since a device session can take several seconds. Commands wait
        /// while a payment task runs and are refused while another command is still running.
        /// </summary>
        private void RunDeviceCommand(string name, InposTestConnectionDelegate command)
        {
            if (Interlocked.CompareExchange(ref _commandRunning, 1, 0) != 0)
            {
                SetStatus("Önceki cihaz komutu sürüyor.");
                return;
            }

            SetCommandsEnabled(false);
            SetStatus(name + " çalışıyor...");
            Task.Run(delegate
            {
                bool ok = false;
                string error;
                try
                {
                    // The POS is read again for every command, so one defined or changed since the window opened is used.
                    ReloadActivePos();
                    lock (_deviceSync)
                        ok = command(_aktifPos, out error);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                finally
                {
                    Interlocked.Exchange(ref _commandRunning, 0);
                    RunOnUi(delegate { SetCommandsEnabled(true); });
                }

                string result = name + ": " + (ok ? "BAŞARILI" : "HATA") + (string.IsNullOrWhiteSpace(error) ? string.Empty : " - " + error);
                Log(result);
                SetStatus(result);
            });
        }

        private void SetCommandsEnabled(bool enabled)
        {
            groupBoxCihaz.Enabled = enabled;
            groupBoxTest.Enabled = enabled;
            groupBoxRapor.Enabled = enabled;
        }

        private void SetStatus(string message)
        {
            RunOnUi(delegate { labelDurum.Text = message; });
        }

        /// <summary>
        /// Shows the line in the window (newest first) and appends it to the day's InposGmp3Log file beside the exe,
        /// which InposOnlineEntegrasyonu writes as well. A failing write is ignored.
        /// </summary>
        private void Log(string message)
        {
            var now = DateTime.Now;
            try
            {
                string logFile = Path.Combine(Application.StartupPath, "InposGmp3Log_" + now.Year + "_" + now.Month + "_" + now.Day + ".log");
                File.AppendAllText(logFile, now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " | " + (message ?? string.Empty) + Environment.NewLine, System.Text.Encoding.UTF8);
            }
            catch { }

            RunOnUi(delegate
            {
                listBoxLog.Items.Insert(0, now.ToString("HH:mm:ss") + "  " + message);
                while (listBoxLog.Items.Count > MaxLogLines)
                    listBoxLog.Items.RemoveAt(listBoxLog.Items.Count - 1);
            });
        }

        private void RunOnUi(Action action)
        {
            try
            {
                if (IsDisposed || !IsHandleCreated)
                    return;
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }
    }
}

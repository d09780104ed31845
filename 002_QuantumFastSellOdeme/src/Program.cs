/*
 * Entry point of the payment service, a Windows Forms app that refuses to start unless its command
 * line names the PID of a running process called "Quantum Fast Sell". Main writes a start marker
 * to a daily log and hooks the UI-thread and AppDomain exception events to a startup error log. It
 * then validates the parent and keeps its PID in FastSellParentPid, so IsFastSellParentAlive can
 * check the parent later. If "OndeAc" is passed it sets a static flag on the form, then runs the
 * main form until it closes. Both logging helpers swallow their own errors, so a failed write
 * never throws.
 */
using Quantum_Fast_Sell_Odeme.OdemeServisi.HuginGmp3;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quantum_Fast_Sell_Odeme
{
    internal static class Program
    {
        /// <summary>
        /// Written to the log at startup so a log shows which build was running.
        /// </summary>
        private const string BuildMarker = "QFS_ODEME_BUILD_2026-05-01_11-05";
        /// <summary>
        /// Stays 0 until Main has validated the parent; it is set once, before the form runs.
        /// </summary>
        internal static int FastSellParentPid { get; private set; }

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                LogRuntimeMarker("Program basladi. Marker=" + BuildMarker);

                // These handlers only log the exception; they show nothing to the user.
                Application.ThreadException += (sender, e) => LogStartupException(e.Exception);
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => LogStartupException(e.ExceptionObject as Exception);

                int parentPid;
                // Without a valid parent PID, a warning is shown and the process exits before any
                // form is created.
                if (!TryResolveFastSellParentPid(args, out parentPid))
                {
                    MessageBox.Show(
                        "Ödeme servisi yalnızca Quantum Fast Sell üzerinden başlatılabilir.",
                        "Quantum Fast Sell Ödeme",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                FastSellParentPid = parentPid;

                // The argument must match "OndeAc" exactly, ignoring case. The static flag is set
                // before the form is constructed.
                if (args != null && args.Any(x => string.Equals(x, "OndeAc", StringComparison.OrdinalIgnoreCase)))
                {
                    FormHuginOnlineEntegrasyon.ondeac = true;
                }

                Application.Run(new FormHuginOnlineEntegrasyon());
            }
            catch (Exception ex)
            {
                // Catches failures during setup, plus any exception that propagates out of
                // Application.Run.
                LogStartupException(ex);
                MessageBox.Show(
                    "Ödeme servisi başlatılırken hata oluştu.\n" + ex.Message,
                    "Quantum Fast Sell Ödeme",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private static void LogStartupException(Exception ex)
        {
            try
            {
                // Each entry is a timestamp line, the exception text and a blank line; a null
                // exception is written as fixed text. The empty catch keeps a logging failure
                // inside an exception handler from raising again.
                var logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OdemeStartupError.log");
                File.AppendAllText(
                    logPath,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine +
                    (ex == null ? "Bilinmeyen hata" : ex.ToString()) + Environment.NewLine + Environment.NewLine);
            }
            catch
            {
            }
        }

        private static void LogRuntimeMarker(string message)
        {
            try
            {
                var now = DateTime.Now;
                // Date parts are not zero-padded, so month 3 and day 5 give "_3_5" rather than
                // "_03_05".
                var logPath = Path.Combine(
                    AppDomain.CurrentDomain.BaseDirectory,
                    "InposGmp3Log_" + now.Year + "_" + now.Month + "_" + now.Day + ".log");
                File.AppendAllText(logPath, now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " | " + message + Environment.NewLine);
            }
            catch
            {
            }
        }

        internal static bool IsFastSellParentAlive()
        {
            try
            {
                // An unset PID returns false without looking up any process.
                if (FastSellParentPid <= 0)
                {
                    return false;
                }

                // GetProcessById throws when no process has that id; the catch turns that into
                // false. The name check rejects a PID that now belongs to a different program.
                var parentProcess = Process.GetProcessById(FastSellParentPid);
                return parentProcess != null &&
                       !parentProcess.HasExited &&
                       string.Equals(parentProcess.ProcessName, "Quantum Fast Sell", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        private static bool TryResolveFastSellParentPid(string[] args, out int parentPid)
        {
            parentPid = 0;

            try
            {
                // Takes the first argument starting with the prefix, ignoring case. For example
                // "--fast-sell-parent-pid=4120" yields 4120. A non-numeric value, or a number of 0
                // or less, is rejected.
                var rawValue = args == null
                    ? null
                    : args.FirstOrDefault(x => x.StartsWith("--fast-sell-parent-pid=", StringComparison.OrdinalIgnoreCase));
                if (string.IsNullOrWhiteSpace(rawValue))
                {
                    return false;
                }

                if (!int.TryParse(rawValue.Substring("--fast-sell-parent-pid=".Length), out parentPid) || parentPid <= 0)
                {
                    return false;
                }

                // Only the process name is checked here; HasExited is not.
                var parentProcess = Process.GetProcessById(parentPid);
                return parentProcess != null &&
                       string.Equals(parentProcess.ProcessName, "Quantum Fast Sell", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Reset so that a parsed PID is never left in the out parameter when validation
                // fails.
                parentPid = 0;
                return false;
            }
        }

    }
}

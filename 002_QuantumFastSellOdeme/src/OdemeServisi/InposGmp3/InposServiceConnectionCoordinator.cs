/*
 * Keeps a terminal connection alive in the background by repeatedly running the supplied
 * connection test. Starting the service runs a one-off health check and an immediate auto-connect
 * attempt. After that, each Tick call drives two separate jobs: auto-connect retries while the
 * known state is not connected, and wake pings at the configured interval. Both jobs and manual
 * connection results share _lastWakePingOk as the known connection state. Each job runs on a
 * thread-pool task behind an interlocked flag, so at most one of each kind is in flight.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ErpEntityLibrary;

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.InposGmp3
{
    internal sealed class InposServiceConnectionCoordinator
    {
        private readonly Func<YazarKasaPoslar> _getActivePos;
        private readonly Func<int> _getWakeIntervalSeconds;
        private readonly Func<bool> _isTaskProcessing;
        private readonly Action<string> _log;
        private readonly Action<bool> _setConnectButtonState;
        private readonly Action _applyConnectionFields;
        private readonly InposTestConnectionDelegate _testConnection;

        /// <summary>
        /// 0 or 1 flags claimed with Interlocked.CompareExchange; while 1, new runs of that job are
        /// skipped, and the task's finally block resets it to 0.
        /// </summary>
        private int _wakePingRunning;
        private int _autoConnectRunning;
        private DateTime _nextWakePingAt = DateTime.MinValue;
        /// <summary>
        /// Null means no result yet; true stops auto-connect attempts, and wake pings log only when
        /// the new result differs from this value.
        /// </summary>
        private bool? _lastWakePingOk;
        private DateTime _nextAutoConnectAt = DateTime.MinValue;
        private int _autoConnectFailCount;
        /// <summary>
        /// Until this time, auto-connect retries use a 2-second delay instead of 5 or 10.
        /// </summary>
        private DateTime _warmupUntil = DateTime.MinValue;

        public InposServiceConnectionCoordinator(
            Func<YazarKasaPoslar> getActivePos,
            Func<int> getWakeIntervalSeconds,
            Func<bool> isTaskProcessing,
            Action<string> log,
            Action<bool> setConnectButtonState,
            Action applyConnectionFields,
            InposTestConnectionDelegate testConnection)
        {
            _getActivePos = getActivePos;
            _getWakeIntervalSeconds = getWakeIntervalSeconds;
            _isTaskProcessing = isTaskProcessing;
            _log = log;
            _setConnectButtonState = setConnectButtonState;
            _applyConnectionFields = applyConnectionFields;
            _testConnection = testConnection;
        }

        public void OnServiceStarted()
        {
            _warmupUntil = DateTime.Now.AddSeconds(90);
            RunStartupHealthCheck();
            // Setting this to now lets the first auto-connect attempt pass the time check. The
            // background health check above does not delay it, so both tests may run at once.
            _nextAutoConnectAt = DateTime.Now;
            RunAutoConnectIfNeeded();
            // The first wake ping waits at least 5 seconds; for example, a configured interval of
            // 3 gives 5.
            _nextWakePingAt = DateTime.Now.AddSeconds(Math.Max(5, _getWakeIntervalSeconds()));
        }

        public void Tick()
        {
            RunAutoConnectIfNeeded();
            RunWakePingIfNeeded();
        }

        public void NotifyManualConnectionResult(bool connected)
        {
            // A successful manual connect resets the fail count, so later retry delays drop back
            // to 5 seconds; a failed one makes the next Tick attempt auto-connect at once.
            _lastWakePingOk = connected;
            if (connected)
                _autoConnectFailCount = 0;
            else
                _nextAutoConnectAt = DateTime.Now;
        }

        private void RunStartupHealthCheck()
        {
            var pos = _getActivePos();
            if (pos == null)
                return;

            Task.Run(delegate
            {
                try
                {
                    _log("Inpos acilis cihaz kontrolu basladi.");
                    string reason;
                    bool ok = _testConnection(pos, out reason);
                    _log("Inpos acilis cihaz kontrolu: " + (ok ? "AKTIF" : "PASIF") + " - " + reason);
                    _lastWakePingOk = ok;
                }
                catch (Exception ex)
                {
                    _log("Inpos acilis cihaz kontrolu hatasi: " + ex.Message);
                }
            });
        }

        private void RunAutoConnectIfNeeded()
        {
            var pos = _getActivePos();
            // Skips when there is no terminal, when the last known state is connected, before the
            // scheduled time, or while the host reports a task in progress.
            if (pos == null || _lastWakePingOk == true || DateTime.Now < _nextAutoConnectAt || _isTaskProcessing())
                return;

            if (Interlocked.CompareExchange(ref _autoConnectRunning, 1, 0) != 0)
                return;

            // Pushes the schedule forward before the task starts; the task overwrites it when it
            // finishes.
            _nextAutoConnectAt = DateTime.Now.AddSeconds(GetAutoRetryDelaySeconds());
            Task.Run(delegate
            {
                try
                {
                    _applyConnectionFields();
                    string reason = string.Empty;
                    bool ok = false;
                    // Makes up to three tries with a 700 ms sleep after each failure, so three
                    // failures spend 2.1 s sleeping in addition to the test time.
                    for (var attempt = 1; attempt <= 3; attempt++)
                    {
                        ok = _testConnection(pos, out reason);
                        _log("Inpos otomatik baglanti deneme " + attempt + "/3: " + (ok ? "AKTIF" : "PASIF") + " - " + reason);
                        if (ok)
                            break;
                        Thread.Sleep(700);
                    }
                    _lastWakePingOk = ok;
                    if (ok)
                    {
                        _autoConnectFailCount = 0;
                        _nextAutoConnectAt = DateTime.Now.AddSeconds(Math.Max(5, _getWakeIntervalSeconds()));
                        _setConnectButtonState(true);
                    }
                    else
                    {
                        // Failures counted here switch the retry delay from 5 to 10 seconds once
                        // they reach 3. The exception path below does not increment this count.
                        _autoConnectFailCount = _autoConnectFailCount + 1;
                        _nextAutoConnectAt = DateTime.Now.AddSeconds(GetAutoRetryDelaySeconds());
                        _setConnectButtonState(false);
                    }
                }
                catch (Exception ex)
                {
                    _lastWakePingOk = false;
                    _nextAutoConnectAt = DateTime.Now.AddSeconds(GetAutoRetryDelaySeconds());
                    _setConnectButtonState(false);
                    _log("Inpos otomatik baglanti hatasi: " + ex.Message);
                }
                finally
                {
                    Interlocked.Exchange(ref _autoConnectRunning, 0);
                }
            });
        }

        private void RunWakePingIfNeeded()
        {
            var pos = _getActivePos();
            if (pos == null)
                return;

            var interval = Math.Max(5, _getWakeIntervalSeconds());
            if (interval <= 0 || DateTime.Now < _nextWakePingAt)
                return;

            if (Interlocked.CompareExchange(ref _wakePingRunning, 1, 0) != 0)
                return;

            // Releases the flag it just took and tries again in 5 seconds instead of waiting a
            // full interval.
            if (_isTaskProcessing())
            {
                Interlocked.Exchange(ref _wakePingRunning, 0);
                _nextWakePingAt = DateTime.Now.AddSeconds(5);
                return;
            }

            _nextWakePingAt = DateTime.Now.AddSeconds(interval);
            Task.Run(delegate
            {
                try
                {
                    string reason;
                    bool ok = _testConnection(pos, out reason);
                    // Logs only the first result or a change from the previous state, so repeated
                    // identical pings stay silent.
                    if (!_lastWakePingOk.HasValue || _lastWakePingOk.Value != ok)
                        _log("Inpos wake ping durumu: " + (ok ? "AKTIF" : "PASIF") + " - " + reason);

                    _lastWakePingOk = ok;
                }
                catch (Exception ex)
                {
                    // Logs an error only when the previous state was unknown or connected.
                    if (!_lastWakePingOk.HasValue || _lastWakePingOk.Value)
                        _log("Inpos wake ping hatasi: " + ex.Message);

                    _lastWakePingOk = false;
                }
                finally
                {
                    Interlocked.Exchange(ref _wakePingRunning, 0);
                }
            });
        }

        /// <summary>
        /// For example, 30 seconds after start this returns 2. Past the warmup window it returns 5
        /// with two counted failures and 10 with three or more.
        /// </summary>
        private int GetAutoRetryDelaySeconds()
        {
            if (DateTime.Now < _warmupUntil)
                return 2;

            return _autoConnectFailCount >= 3 ? 10 : 5;
        }
    }
}

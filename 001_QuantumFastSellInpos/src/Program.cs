/*
 * Runs a single-instance Windows Forms window that reads settings from a mapped exe config, reads
 * POS rows from SQL Server, and posts them with a bearer token to a web API. It also shows order
 * status counts returned by the same API. On Load the settings are read, the first sync runs, and
 * then a 60-second timer repeats the sync, with _isBusy keeping runs from overlapping. Separately,
 * a button-driven TCP listener accepts one device socket at a time, logs the bytes it receives as
 * hex, and sends hex bytes typed by the user. _m530Client is shared by the accept loop, the
 * receive loop and the send button.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Quantum_Fast_Sell_Inpos
{
    internal static class Program
    {
        /// <summary>
        /// Kept in a static field so the named mutex stays owned while the form runs. A second
        /// launch gets createdNew false and exits before any window is shown.
        /// </summary>
        private static Mutex _mutex;

        [STAThread]
        private static void Main(string[] args)
        {
            bool createdNew;
            _mutex = new Mutex(true, "EvroRel_QuantumFastSell_InposCompanion", out createdNew);
            if (!createdNew)
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A null args array is replaced by an empty one, so the form can query the arguments
            // without null checks.
            Application.Run(new InposCompanionForm(args ?? Array.Empty<string>()));
        }
    }

    public sealed class InposCompanionForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used only for the login call. Other requests build their own client in CreateHttpClient
        /// with the same 15-second timeout.
        /// </summary>
        private static readonly System.Net.Http.HttpClient _httpClient = new System.Net.Http.HttpClient
        {
            Timeout = TimeSpan.FromSeconds(15)
        };

        private readonly string[] _args;
        private readonly System.Web.Script.Serialization.JavaScriptSerializer _serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        private readonly System.Windows.Forms.Timer _timer;
        private readonly System.Windows.Forms.TextBox _txtLog;
        private readonly System.Windows.Forms.Label _lblStatus;
        private readonly System.Windows.Forms.Button _btnSync;
        private readonly System.Windows.Forms.Button _btnSummary;
        private readonly System.Windows.Forms.TextBox _txtApplicationName;
        private readonly System.Windows.Forms.TextBox _txtM530Port;
        private readonly System.Windows.Forms.Button _btnStartM530Server;
        private readonly System.Windows.Forms.Button _btnSendM530Raw;
        private readonly System.Windows.Forms.TextBox _txtM530RawHex;

        private string _configPath;
        private string _apiBaseUrl;
        private string _username;
        private string _password;
        private string _integratorAppId;
        private string _sqlServer;
        private string _sqlDatabase;
        private string _sqlUser;
        private string _sqlPass;
        private bool _huginPaymentEnabled;
        private string _cachedToken;
        private DateTime _cachedTokenExpiresAtUtc;
        /// <summary>
        /// Set and cleared by RunSyncAsync. Click and Tick handlers run on the UI thread, so this
        /// check-and-set needs no lock, and it stops a second sync from starting while the first is
        /// awaiting.
        /// </summary>
        private bool _isBusy;
        private string _m530ApplicationName;
        private int _m530Port;
        private TcpListener _m530Listener;
        /// <summary>
        /// The most recently accepted socket. ReplaceM530Client disposes the previous one, so sends
        /// always go to the newest connection.
        /// </summary>
        private Socket _m530Client;
        /// <summary>
        /// Created on each server start. StopM530Server cancels it, disposes it and sets it to
        /// null.
        /// </summary>
        private CancellationTokenSource _m530ServerCts;

        public InposCompanionForm(string[] args)
        {
            _args = args ?? Array.Empty<string>();
            Text = "Quantum Fast Sell Inpos";
            StartPosition = FormStartPosition.CenterScreen;
            Width = 860;
            Height = 520;

            _lblStatus = new System.Windows.Forms.Label
            {
                Left = 12,
                Top = 14,
                Width = 520,
                Height = 22,
                Text = "Hazirlaniyor..."
            };

            _btnSync = new System.Windows.Forms.Button
            {
                Left = 550,
                Top = 10,
                Width = 120,
                Height = 28,
                Text = "Eslesme Sync"
            };
            // Async lambda event handler; RunSyncAsync catches its own exceptions, so none escape
            // to the UI loop.
            _btnSync.Click += async (_, __) => await RunSyncAsync(manual: true);

            _btnSummary = new System.Windows.Forms.Button
            {
                Left = 680,
                Top = 10,
                Width = 150,
                Height = 28,
                Text = "Siparis Ozeti"
            };
            _btnSummary.Click += async (_, __) => await RefreshSummaryAsync(manual: true);

            _txtApplicationName = new System.Windows.Forms.TextBox
            {
                Left = 12,
                Top = 48,
                Width = 150,
                ReadOnly = true
            };

            _txtM530Port = new System.Windows.Forms.TextBox
            {
                Left = 170,
                Top = 48,
                Width = 70
            };

            _btnStartM530Server = new System.Windows.Forms.Button
            {
                Left = 248,
                Top = 46,
                Width = 120,
                Height = 26,
                Text = "M530 Server Baslat"
            };
            _btnStartM530Server.Click += async (_, __) => await ToggleM530ServerAsync();

            _txtM530RawHex = new System.Windows.Forms.TextBox
            {
                Left = 378,
                Top = 48,
                Width = 320
            };

            _btnSendM530Raw = new System.Windows.Forms.Button
            {
                Left = 708,
                Top = 46,
                Width = 122,
                Height = 26,
                Text = "M530 Raw Gonder"
            };
            _btnSendM530Raw.Click += async (_, __) => await SendM530RawAsync();

            _txtLog = new System.Windows.Forms.TextBox
            {
                Left = 12,
                Top = 82,
                Width = 818,
                Height = 386,
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                ReadOnly = true,
                Font = new Font("Consolas", 10.0f),
                BackColor = System.Drawing.Color.Black,
                ForeColor = System.Drawing.Color.White
            };

            Controls.Add(_lblStatus);
            Controls.Add(_btnSync);
            Controls.Add(_btnSummary);
            Controls.Add(_txtApplicationName);
            Controls.Add(_txtM530Port);
            Controls.Add(_btnStartM530Server);
            Controls.Add(_txtM530RawHex);
            Controls.Add(_btnSendM530Raw);
            Controls.Add(_txtLog);

            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 60000;
            // Ticks keep firing while a sync is still running; RunSyncAsync returns at once when
            // _isBusy is set.
            _timer.Tick += async (_, __) => await RunSyncAsync(manual: false);

            // Settings must be loaded before the first sync, and the timer starts only after that
            // sync finishes. RunSyncAsync traps its own errors, so this catch sees failures from
            // LoadSettings, such as an unreadable config. In that case the timer is never started.
            Load += async (_, __) =>
            {
                try
                {
                    LoadSettings();
                    ApplyWindowMode();
                    await RunSyncAsync(manual: false);
                    _timer.Start();
                }
                catch (Exception ex)
                {
                    Log("BASLANGIC HATASI: " + ex.Message);
                    _lblStatus.Text = "Baslangic hatasi";
                }
            };

            // Cancels the listener token, disposes the client socket and stops the listener before
            // the form goes away.
            FormClosing += (_, __) => StopM530Server();
        }

        private void ApplyWindowMode()
        {
            // Matches only the whole argument, ignoring case: "--MINIMIZED" minimizes the window,
            // while "--minimized=1" does not.
            if (_args.Any(x => string.Equals(x, "--minimized", StringComparison.OrdinalIgnoreCase)))
            {
                WindowState = FormWindowState.Minimized;
            }
        }

        private void LoadSettings()
        {
            // Expects the form --config-path=value; null is returned when the argument is absent.
            _configPath = GetArgValue("--config-path");
            if (string.IsNullOrWhiteSpace(_configPath))
            {
                _configPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Quantum Fast Sell.exe.config");
            }

            var map = new System.Configuration.ExeConfigurationFileMap
            {
                ExeConfigFilename = _configPath
            };

            // With ConfigurationUserLevel.None only the mapped file is read. Keys missing from its
            // appSettings come back as empty strings through ReadValue.
            var cfg = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, System.Configuration.ConfigurationUserLevel.None);
            var mode = ReadPaymentServiceMode(cfg);
            // Enabled when the mode is 2 or the flag reads "1"/"true". For example, mode 0 with
            // flag "TRUE" enables it, and mode 2 with no flag also enables it.
            _huginPaymentEnabled = mode == 2 || ReadBool(cfg, "InposM530OdemeAlAktif");

            _apiBaseUrl = ReadValue(cfg, "InposWebhookApiBaseUrl");
            _username = ReadValue(cfg, "InposWebhookUsername");
            _password = ReadValue(cfg, "InposWebhookPassword");
            _integratorAppId = ReadValue(cfg, "InposWebhookIntegratorAppId");
            _sqlServer = ReadValue(cfg, "SqlAdi");
            _sqlDatabase = ReadValue(cfg, "SqlDatabase");
            _sqlUser = ReadValue(cfg, "SqlUser");
            _sqlPass = ReadValue(cfg, "SqlUserPass");
            _m530ApplicationName = ReadValue(cfg, "InposM530ApplicationName");
            if (string.IsNullOrWhiteSpace(_m530ApplicationName))
            {
                _m530ApplicationName = "QuantumFastSell";
            }

            var m530PortValue = ReadValue(cfg, "InposM530Port");
            // Port precedence is config value, then database, then 9100. A value such as "abc" or
            // "0" falls through to the database lookup. That lookup returns 0 on no row or on
            // error, which then gives 9100.
            if (!int.TryParse(m530PortValue, out _m530Port) || _m530Port <= 0)
            {
                _m530Port = TryReadM530PortFromDatabase();
                if (_m530Port <= 0) _m530Port = 9100;
            }

            _txtApplicationName.Text = _m530ApplicationName;
            _txtM530Port.Text = _m530Port.ToString();
            _txtM530RawHex.Text = "02";

            Log("Config: " + _configPath);
            Log("ApiBaseUrl: " + _apiBaseUrl);
            Log("IntegratorAppId: " + _integratorAppId);
            Log("HuginAktif: " + (_huginPaymentEnabled ? "1" : "0"));
            Log("M530 AppName: " + _m530ApplicationName);
            Log("M530 Port: " + _m530Port);
        }

        private async Task RunSyncAsync(bool manual)
        {
            if (_isBusy) return;
            _isBusy = true;

            try
            {
                // While disabled, every tick only resets the label; a log line is written only for
                // a manual click.
                if (!_huginPaymentEnabled)
                {
                    _lblStatus.Text = "Inpos GMP3 odeme servisi kapali";
                    if (manual) Log("Inpos GMP3 odeme servisi kapali. Sync calismadi.");
                    return;
                }

                var maps = LoadPosMaps();
                Log("Lokal cihaz sayisi: " + maps.Count);
                // An empty list posts nothing, and the summary is not refreshed either.
                if (maps.Count == 0)
                {
                    _lblStatus.Text = "Cihaz tanimi bulunamadi";
                    return;
                }

                await SyncPosDeviceMapsAsync(maps);
                // Reached only when the post succeeded, because SyncPosDeviceMapsAsync throws on a
                // non-success status.
                await RefreshSummaryAsync(manual: false);
            }
            catch (Exception ex)
            {
                _lblStatus.Text = "Sync hatasi";
                Log("SYNC HATA: " + ex.Message);
            }
            finally
            {
                _isBusy = false;
            }
        }

        private List<PosDeviceMapSyncItem> LoadPosMaps()
        {
            var list = new List<PosDeviceMapSyncItem>();
            var cs = BuildSqlConnectionString();

            using (var cn = new SqlConnection(cs))
            using (var cmd = cn.CreateCommand())
            {
                // ISNULL turns missing serial and device values into empty strings. A NULL
                // KasaKodu still arrives as DBNull, which the "as string ?? empty" reads below
                // turn into an empty string.
                cmd.CommandText = @"
SELECT 
    CAST(KasaKodu AS nvarchar(50)) AS PosKodu,
    ISNULL(OkcSeriNo, '') AS OkcSeriNo,
    ISNULL(CihazId, '') AS DeviceCsn
FROM YazarKasaPoslar";
                cn.Open();

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var posKodu = (dr["PosKodu"] as string ?? string.Empty).Trim();
                        var okcSeriNo = (dr["OkcSeriNo"] as string ?? string.Empty).Trim();
                        var deviceCsn = (dr["DeviceCsn"] as string ?? string.Empty).Trim();
                        // Fallback order is CihazId, then OkcSeriNo, then KasaKodu. For example,
                        // CihazId "", OkcSeriNo "AB1" and KasaKodu "3" give DeviceCsn "AB1".
                        if (string.IsNullOrWhiteSpace(deviceCsn))
                        {
                            deviceCsn = !string.IsNullOrWhiteSpace(okcSeriNo) ? okcSeriNo : posKodu;
                        }
                        // After the fallback, deviceCsn can only be empty when all three columns
                        // are empty, so only fully blank rows are skipped.
                        if (string.IsNullOrWhiteSpace(deviceCsn) && string.IsNullOrWhiteSpace(okcSeriNo) && string.IsNullOrWhiteSpace(posKodu))
                        {
                            continue;
                        }

                        list.Add(new PosDeviceMapSyncItem
                        {
                            DeviceCsn = deviceCsn,
                            OkcSeriNo = okcSeriNo,
                            PosKodu = posKodu,
                            IsActive = true
                        });
                    }
                }
            }

            // Removes duplicates by DeviceCsn, ignoring case, so "abc1" and "ABC1" become one
            // item. The first row read wins, and the query has no ORDER BY to fix which row that
            // is.
            return list
                .GroupBy(x => (x.DeviceCsn ?? string.Empty).Trim(), StringComparer.OrdinalIgnoreCase)
                .Select(x => x.First())
                .ToList();
        }

        /// <summary>
        /// Returns 0 when there is no usable row or the query fails; LoadSettings treats 0 as
        /// missing.
        /// </summary>
        private int TryReadM530PortFromDatabase()
        {
            try
            {
                var cs = BuildSqlConnectionString();
                using (var cn = new SqlConnection(cs))
                using (var cmd = cn.CreateCommand())
                {
                    // Takes the lowest-Id row whose PosTuru is 1 or 2 (NULL counts as 0), whose Ip
                    // is blank, and whose Port is not blank.
                    cmd.CommandText = @"
SELECT TOP 1 Port
FROM YazarKasaPoslar
WHERE ISNULL(PosTuru, 0) IN (1, 2)
  AND ISNULL(LTRIM(RTRIM(Ip)), '') = ''
  AND ISNULL(LTRIM(RTRIM(Port)), '') <> ''
ORDER BY Id";
                    cn.Open();
                    var value = cmd.ExecuteScalar();
                    int port;
                    // ExecuteScalar returns null when there are no rows. Convert.ToString accepts
                    // a numeric or text column. A port of 0 or below, or non-numeric text, gives
                    // the 0 fallback.
                    if (value != null && int.TryParse(Convert.ToString(value), out port) && port > 0)
                    {
                        Log("M530 port DB'den okundu: " + port);
                        return port;
                    }
                }
            }
            catch (Exception ex)
            {
                Log("M530 port DB okuma hatasi: " + ex.Message);
            }
            return 0;
        }

        private async Task SyncPosDeviceMapsAsync(List<PosDeviceMapSyncItem> items)
        {
            var token = await GetAccessTokenAsync();
            // An empty token means the login body had neither AccessToken nor Token.
            if (string.IsNullOrWhiteSpace(token)) throw new InvalidOperationException("Bearer token alinamadi.");

            using (var client = CreateHttpClient(token))
            {
                // JavaScriptSerializer writes the property names as declared, giving
                // integratorAppId plus an items array of objects with OkcSeriNo, PosKodu,
                // DeviceCsn and IsActive.
                var payload = new
                {
                    integratorAppId = _integratorAppId,
                    items = items
                };

                var json = _serializer.Serialize(payload);
                var response = await client.PostAsync(NormalizeBaseUrl(_apiBaseUrl) + "/api/internal/syncPosDeviceMaps", new StringContent(json, Encoding.UTF8, "application/json"));
                var body = await response.Content.ReadAsStringAsync();
                Log("syncPosDeviceMaps => " + (int)response.StatusCode + " " + response.ReasonPhrase);
                Log(body);

                // Throwing here sends control to RunSyncAsync's catch, which sets the error label
                // and skips the summary refresh.
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException("Cihaz eslesme sync basarisiz: " + body);
                }

                _lblStatus.Text = "Eslesme sync tamam";
            }
        }

        private async Task RefreshSummaryAsync(bool manual)
        {
            try
            {
                // No token is passed, so this request carries no Authorization header.
                using (var client = CreateHttpClient(null))
                {
                    // A null app id is sent as an empty, URL-escaped query value.
                    var url = NormalizeBaseUrl(_apiBaseUrl) + "/api/getOrderStatusCounts?integratorAppId=" + Uri.EscapeDataString(_integratorAppId ?? string.Empty);
                    var response = await client.GetAsync(url);
                    var body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        if (manual) Log("getOrderStatusCounts => " + (int)response.StatusCode + " " + body);
                        return;
                    }

                    // A body of "null" deserializes to null and is replaced by a default object.
                    // Counts missing from the JSON stay 0.
                    var summary = _serializer.Deserialize<OrderStatusSummaryResponse>(body) ?? new OrderStatusSummaryResponse();
                    _lblStatus.Text = string.Format("Open={0} Locked={1} Closed={2}", summary.Open, summary.Locked, summary.Closed);
                    if (manual) Log("Siparis Ozet => " + _lblStatus.Text);
                }
            }
            catch (Exception ex)
            {
                if (manual) Log("OZET HATA: " + ex.Message);
            }
        }

        private async Task<string> GetAccessTokenAsync()
        {
            // The cached token is reused while its expiry is more than one minute away. A token
            // obtained at 08:00 expires at 20:00 and is reused until 19:59.
            if (!string.IsNullOrWhiteSpace(_cachedToken) && _cachedTokenExpiresAtUtc > DateTime.UtcNow.AddMinutes(1))
            {
                return _cachedToken;
            }

            var requestJson = _serializer.Serialize(new
            {
                username = _username,
                password = _password
            });

            var response = await _httpClient.PostAsync(NormalizeBaseUrl(_apiBaseUrl) + "/api/login", new StringContent(requestJson, Encoding.UTF8, "application/json"));
            var body = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new InvalidOperationException("Login basarisiz: " + body);
            }

            var login = _serializer.Deserialize<LoginResponse>(body);
            // AccessToken is preferred over Token. If both are missing, an empty string is cached,
            // the cache check above fails, and the next call logs in again.
            _cachedToken = login?.AccessToken ?? login?.Token ?? string.Empty;
            // The lifetime is fixed at 12 hours from now; nothing in the response is read for it.
            _cachedTokenExpiresAtUtc = DateTime.UtcNow.AddHours(12);
            Log("Bearer token alindi.");
            return _cachedToken;
        }

        private HttpClient CreateHttpClient(string token)
        {
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(15);
            if (!string.IsNullOrWhiteSpace(token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            return client;
        }

        private async Task ToggleM530ServerAsync()
        {
            // A non-null listener means the server is running, so a click on the same button stops
            // it.
            if (_m530Listener != null)
            {
                StopM530Server();
                Log("M530 server durduruldu.");
                return;
            }

            int port;
            // The port is read from the text box on every start, so an edited value overrides the
            // one loaded from settings.
            if (!int.TryParse((_txtM530Port.Text ?? string.Empty).Trim(), out port) || port <= 0)
            {
                Log("M530 port gecersiz.");
                return;
            }

            _m530Port = port;
            _m530ServerCts = new CancellationTokenSource();
            // Listens on all local interfaces.
            _m530Listener = new TcpListener(IPAddress.Any, _m530Port);
            try
            {
                _m530Listener.Start();
            }
            catch (SocketException ex)
            {
                Log("M530 server baslatilamadi: " + ex.Message);
                // Clears the half-built state, so the next click can try again.
                StopM530Server();
                return;
            }
            _btnStartM530Server.Text = "M530 Server Durdur";
            Log(string.Format("M530 server basladi. AppName={0}, Port={1}", _m530ApplicationName, _m530Port));

            // The click handler's task stays pending for as long as the server runs. Each await
            // yields, so the UI keeps responding.
            await AcceptM530ClientAsync(_m530ServerCts.Token);
        }

        private async Task AcceptM530ClientAsync(CancellationToken token)
        {
            try
            {
                while (!token.IsCancellationRequested && _m530Listener != null)
                {
                    // Stopping the listener ends this pending accept with an exception, which the
                    // catch blocks below handle. An ObjectDisposedException is dropped without a
                    // log line.
                    var socket = await _m530Listener.AcceptSocketAsync();
                    // A new connection disposes the previous socket. The older receive loop then
                    // ends, and its finally block leaves this newer client in place.
                    ReplaceM530Client(socket);
                    Log("M530 CONNECTED: " + SafeRemoteEndPoint(socket));
                    // The receive loop runs on the thread pool without being awaited; Log marshals
                    // its output back to the UI thread.
                    _ = Task.Run(() => ReceiveM530LoopAsync(socket, token), token);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                Log("M530 ACCEPT ERROR: " + ex.Message);
            }
        }

        private async Task ReceiveM530LoopAsync(Socket socket, CancellationToken token)
        {
            // One buffer is reused for every read, so the received slice is copied with Take
            // before it is logged.
            var buffer = new byte[4096];
            try
            {
                while (!token.IsCancellationRequested && socket != null && socket.Connected)
                {
                    var len = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), SocketFlags.None);
                    // A zero-length read means the peer closed the connection.
                    if (len <= 0) break;
                    var data = buffer.Take(len).ToArray();
                    Log("M530 RX: " + ToHex(data));
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                Log("M530 RECEIVE ERROR: " + ex.Message);
            }
            finally
            {
                // The field is cleared only if this socket is still current, so a loop that ends
                // after being replaced cannot drop the newer connection.
                if (ReferenceEquals(_m530Client, socket))
                {
                    ReplaceM530Client(null);
                }
                try { socket?.Dispose(); } catch { }
                Log("M530 DISCONNECTED");
            }
        }

        private async Task SendM530RawAsync()
        {
            if (_m530Client == null || !_m530Client.Connected)
            {
                Log("M530 bagli cihaz yok.");
                return;
            }

            try
            {
                // ParseHex turns text such as "02 1A,ff" into bytes 02 1A FF. A bad token throws
                // an exception, which the catch below logs.
                var data = ParseHex((_txtM530RawHex.Text ?? string.Empty).Trim());
                if (data.Length == 0)
                {
                    Log("M530 RAW bos.");
                    return;
                }

                await _m530Client.SendAsync(new ArraySegment<byte>(data), SocketFlags.None);
                Log("M530 TX: " + ToHex(data));
            }
            catch (Exception ex)
            {
                Log("M530 SEND ERROR: " + ex.Message);
            }
        }

        private void StopM530Server()
        {
            // Cancel comes first so the loops see cancellation. Then the client socket is closed
            // and the listener stopped. Setting the listener to null is what makes
            // ToggleM530ServerAsync see the server as stopped.
            try { _m530ServerCts?.Cancel(); } catch { }
            ReplaceM530Client(null);
            try { _m530Listener?.Stop(); } catch { }
            _m530Listener = null;
            _m530ServerCts?.Dispose();
            _m530ServerCts = null;
            // Also called from FormClosing, so the button is only touched while the form is not
            // disposed.
            if (!IsDisposed)
            {
                _btnStartM530Server.Text = "M530 Server Baslat";
            }
        }

        private void ReplaceM530Client(Socket socket)
        {
            var old = _m530Client;
            _m530Client = socket;
            try
            {
                // Skips a null old socket and never disposes the socket that is being installed.
                // Errors from Dispose are ignored.
                if (old != null && !ReferenceEquals(old, socket))
                {
                    old.Dispose();
                }
            }
            catch
            {
            }
        }

        private byte[] ParseHex(string hex)
        {
            if (string.IsNullOrWhiteSpace(hex)) return Array.Empty<byte>();
            // Tokens may be separated by spaces, commas, semicolons, dashes, tabs or newlines.
            // Each token is parsed as base 16 into one byte, so a value above FF throws.
            var parts = hex.Split(new[] { ' ', ',', ';', '-', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Select(x => Convert.ToByte(x, 16)).ToArray();
        }

        private string ToHex(byte[] data)
        {
            if (data == null || data.Length == 0) return string.Empty;
            // BitConverter produces "02-1A-FF", and this returns "02 1A FF" in upper case.
            return BitConverter.ToString(data).Replace("-", " ");
        }

        private string SafeRemoteEndPoint(Socket socket)
        {
            try
            {
                // RemoteEndPoint can throw on a disposed or closed socket; that case returns
                // "unknown" instead.
                return socket != null && socket.RemoteEndPoint != null ? socket.RemoteEndPoint.ToString() : "unknown";
            }
            catch
            {
                return "unknown";
            }
        }

        private string BuildSqlConnectionString()
        {
            // Uses SQL Server authentication with the config values. Blank settings surface only
            // when Open is called, inside the callers' error handling.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = _sqlServer,
                InitialCatalog = _sqlDatabase,
                UserID = _sqlUser,
                Password = _sqlPass,
                PersistSecurityInfo = true,
                MultipleActiveResultSets = true
            };

            return builder.ToString();
        }

        private string GetArgValue(string prefix)
        {
            // The first argument that starts with "prefix=", ignoring case, is used. For example,
            // --config-path="app.config" yields app.config once the quotes are trimmed.
            var arg = _args.FirstOrDefault(x => x.StartsWith(prefix + "=", StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrWhiteSpace(arg)) return null;
            return arg.Substring(prefix.Length + 1).Trim('\"');
        }

        private string ReadValue(System.Configuration.Configuration cfg, string key)
        {
            // Returns an empty string, never null, for a missing key; present values are trimmed.
            if (cfg.AppSettings.Settings[key] == null) return string.Empty;
            return (cfg.AppSettings.Settings[key].Value ?? string.Empty).Trim();
        }

        private bool ReadBool(System.Configuration.Configuration cfg, string key)
        {
            var raw = ReadValue(cfg, key);
            // Only "1" or "true" in any case count as true; "yes" and "0" both give false.
            return raw == "1" || raw.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        private int ReadPaymentServiceMode(System.Configuration.Configuration cfg)
        {
            int mode;
            // A missing or non-numeric value gives mode 0.
            if (int.TryParse(ReadValue(cfg, "OdemeServisiTuru"), out mode))
            {
                return mode;
            }
            return 0;
        }

        private string NormalizeBaseUrl(string value)
        {
            return (value ?? string.Empty).Trim().TrimEnd('/');
        }

        private void Log(string message)
        {
            var line = string.Format("[{0:HH:mm:ss}] {1}", DateTime.Now, message);
            if (_txtLog.InvokeRequired)
            {
                // Invoke blocks the background thread until the UI thread appends the line. The
                // re-entered call computes its own timestamp.
                _txtLog.Invoke(new Action<string>(Log), message);
                return;
            }

            // The caret is moved to the end and scrolled so the newest line stays visible.
            _txtLog.AppendText(line + Environment.NewLine);
            _txtLog.SelectionStart = _txtLog.TextLength;
            _txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Login replies may use either field name; GetAccessTokenAsync tries AccessToken first.
        /// </summary>
        private sealed class LoginResponse
        {
            public string AccessToken { get; set; }
            public string Token { get; set; }
        }

        /// <summary>
        /// Filled from getOrderStatusCounts; each count stays 0 when the JSON omits it.
        /// </summary>
        private sealed class OrderStatusSummaryResponse
        {
            public int Open { get; set; }
            public int Closed { get; set; }
            public int Locked { get; set; }
        }

        /// <summary>
        /// One entry per distinct DeviceCsn, as posted to syncPosDeviceMaps. IsActive is set to
        /// true for every item.
        /// </summary>
        private sealed class PosDeviceMapSyncItem
        {
            public string OkcSeriNo { get; set; }
            public string PosKodu { get; set; }
            public string DeviceCsn { get; set; }
            public bool IsActive { get; set; }
        }
    }
}

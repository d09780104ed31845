/*
 * Tests the Inpos companion form through its private members. It covers settings read from a
 * config file named on the command line, a raw TCP server for the M530 terminal that logs received
 * and sent bytes as hex, and the device map and M530 port read from YazarKasaPoslar. The form
 * reports its steps in the _txtLog text box, which several checks read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quantum_Fast_Sell_Inpos;
using Xunit;

namespace QuantumFastSell.Tests
{
    public class InposCompanionTests
    {
        /// <summary>
        /// Takes alternating keys and values: ("A","1","B","2") writes two add elements. With an
        /// odd count the last key is dropped, because Length / 2 rounds down. Each file gets a new
        /// GUID name, so tests never share one.
        /// </summary>
        private static string WriteConfig(params string[] keyValues)
        {
            var path = Path.Combine(Path.GetTempPath(), "qfs-inpos-" + Guid.NewGuid().ToString("N") + ".config");
            var adds = string.Concat(Enumerable.Range(0, keyValues.Length / 2).Select(i => $"<add key=\"{keyValues[2 * i]}\" value=\"{keyValues[2 * i + 1]}\" />"));
            File.WriteAllText(path, $"<?xml version=\"1.0\"?><configuration><appSettings>{adds}</appSettings></configuration>");
            return path;
        }

        private static string LogOf(InposCompanionForm form) => Private.Get<TextBox>(form, "_txtLog").Text;

        [Fact]
        public async Task Settings_AreReadFromConfigPath_AndSyncStaysOffWhenPaymentServiceIsOff()
        {
            var config = WriteConfig("OdemeServisiTuru", "1", "InposM530Port", "9555", "InposWebhookApiBaseUrl", "http://127.0.0.1:1/");
            // The path is passed wrapped in quotes. The log shows it without them, so the form
            // removes them when it reads the argument.
            using (var form = new InposCompanionForm(new[] { "--config-path=\"" + config + "\"" }))
            {
                Private.Call(form, "LoadSettings");
                var log = LogOf(form);
                Assert.Contains("Config: " + config, log);
                // The file holds no HuginAktif or M530 AppName key, so these log lines show the
                // form's own values.
                Assert.Contains("HuginAktif: 0", log);
                Assert.Contains("M530 AppName: QuantumFastSell", log);
                Assert.Contains("M530 Port: 9555", log);

                // With the payment service off, the sync leaves the status label with the "kapali"
                // message.
                await Private.CallAsync(form, "RunSyncAsync", true);
                Assert.Equal("Inpos GMP3 odeme servisi kapali", Private.Get<Label>(form, "_lblStatus").Text);
            }
        }

        [Fact]
        public void M530Server_ReceivesAndSendsRawBytes()
        {
            // FreePort comes from UpdaterTests; the server listens on it so the test cannot
            // collide with a port already in use.
            var port = UpdaterTests.FreePort();
            using (var form = new InposCompanionForm(new string[0]))
            {
                Private.Get<TextBox>(form, "_txtM530Port").Text = port.ToString();
                // Not awaited: the toggle keeps listening while the test connects as the terminal.
                var server = Private.CallAsync(form, "ToggleM530ServerAsync");
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    var stream = client.GetStream();
                    stream.Write(new byte[] { 0x02, 0x1A }, 0, 2);
                    // Pump waits until the two bytes are logged as spaced upper-case hex.
                    Assert.True(Private.Pump(() => LogOf(form).Contains("M530 RX: 02 1A")), LogOf(form));

                    // Spaces, a dash and lower case are mixed on purpose; the sender must still
                    // parse them to 02 1A FF.
                    Private.Get<TextBox>(form, "_txtM530RawHex").Text = "02 1A-ff";
                    var send = Private.CallAsync(form, "SendM530RawAsync");
                    Assert.True(Private.Pump(() => send.IsCompleted), LogOf(form));
                    var buffer = new byte[3];
                    var read = 0;
                    while (read < 3) read += stream.Read(buffer, read, 3 - read);
                    Assert.Equal(new byte[] { 0x02, 0x1A, 0xFF }, buffer);
                    Assert.Contains("M530 TX: 02 1A FF", LogOf(form));
                }

                // A second toggle stops the server and sets the listener field back to null.
                Private.CallAsync(form, "ToggleM530ServerAsync");
                Assert.Contains("M530 server durduruldu.", LogOf(form));
                Assert.Null(Private.Get<TcpListener>(form, "_m530Listener"));
            }
        }

        [Fact]
        public void DeviceMaps_AndM530Port_AreReadFromTheDatabase()
        {
            Database.Clear("YazarKasaPoslar");
            using (var cn = new System.Data.SqlClient.SqlConnection(Database.Connection.ConnectionString))
            using (var cmd = cn.CreateCommand())
            {
                // Row 1 has a blank CihazId, and row 2's device is row 3's once trimmed and
                // compared without case. Row 4 holds only NULLs beside its port. Rows 3 and 4 both
                // have a port and no IP, and row 3 comes first.
                cmd.CommandText = @"INSERT INTO YazarKasaPoslar (KasaKodu, OkcSeriNo, CihazId, Ip, Port, PosTuru, BaglantiDurumu) VALUES
(1, 'X9', '', '', '', 1, 0), (2, 'ab1 ', 'ab1 ', '10.0.0.5', '9300', 2, 0), (3, '', 'AB1', '', '9400', 2, 0), (4, NULL, NULL, NULL, '9500', 1, 0)";
                cn.Open();
                cmd.ExecuteNonQuery();
            }

            var sql = Database.Connection;
            using (var form = new InposCompanionForm(new string[0]))
            {
                // The SQL settings are set straight into the form's private fields rather than
                // read from a config file.
                Private.Set(form, "_sqlServer", sql.DataSource);
                Private.Set(form, "_sqlDatabase", sql.InitialCatalog);
                Private.Set(form, "_sqlUser", sql.UserID);
                Private.Set(form, "_sqlPass", sql.Password);

                // Each map is read by reflection as DeviceCsn|PosKodu. Row 3 repeats row 2's
                // device, so only row 2 is kept.
                var maps = ((System.Collections.IEnumerable)Private.Call(form, "LoadPosMaps")).Cast<object>()
                    .Select(m => (string)m.GetType().GetProperty("DeviceCsn").GetValue(m) + "|" + m.GetType().GetProperty("PosKodu").GetValue(m)).ToList();
                // A blank CihazId falls back to OkcSeriNo, then KasaKodu; "ab1 " and "AB1" are one device.
                Assert.Equal(new[] { "X9|1", "ab1|2", "4|4" }, maps);

                // The first till of type 1 or 2 with no IP and a port is the terminal that connects in.
                Assert.Equal(9400, Private.Call(form, "TryReadM530PortFromDatabase"));
            }
        }
    }
}

/*
 * Tests the updater end to end without its window, in two parts. The first checks which argument
 * sets UpdateOptions.Parse refuses and how it reads each value. The second builds a temporary app
 * folder and a zip package, serves the zip once from a local HttpListener, and then drives the
 * form's private DownloadAsync, ExtractArchive and CopyFiles in that order. The final asserts
 * check which files were replaced, added or left alone.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using Quantum_Fast_Sell_Updater;
using Xunit;

namespace QuantumFastSell.Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void Parse_RefusesMissingArguments_AndReadsAllOfThem()
        {
            // With no arguments, a non-numeric parent id, or no exe name, Parse gives null instead
            // of a partial options object.
            Assert.Null(UpdateOptions.Parse(new string[0]));
            Assert.Null(UpdateOptions.Parse(new[] { "--parent-pid=abc", "--source-url=u", "--app-dir=d", "--exe-name=e" }));
            Assert.Null(UpdateOptions.Parse(new[] { "--parent-pid=12", "--source-url=u", "--app-dir=d" }));

            // Parse must strip the quotes around the source URL, keep the spaces in the exe name,
            // and read the optional ticks value as a long.
            var o = UpdateOptions.Parse(new[] { "--parent-pid=12", "--source-url=\"http://127.0.0.1/p.zip\"", "--app-dir=/opt/app", "--exe-name=Quantum Fast Sell.exe", "--package-last-modified-ticks=99" });
            Assert.Equal(12, o.ParentProcessId);
            Assert.Equal("http://127.0.0.1/p.zip", o.SourceUrl);
            Assert.Equal("/opt/app", o.AppDirectory);
            Assert.Equal("Quantum Fast Sell.exe", o.ExeName);
            Assert.Equal(99L, o.PackageLastModifiedTicksUtc);
        }

        [Fact]
        public void Package_IsDownloadedUnpackedAndCopied_KeepingConfigAndUpdater()
        {
            // A GUID in the folder name gives each run its own temp root.
            var root = Path.Combine(Path.GetTempPath(), "qfs-upd-" + Guid.NewGuid().ToString("N"));
            var appDir = Path.Combine(root, "app");
            Directory.CreateDirectory(appDir);
            // The local config text differs from the packaged one, so the asserts can tell which
            // copy survived.
            File.WriteAllText(Path.Combine(appDir, "Quantum Fast Sell.exe.config"), "local settings");
            File.WriteAllText(Path.Combine(appDir, "Quantum Fast Sell.exe"), "old");

            var zipPath = Path.Combine(root, "package.zip");
            using (var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                // Every entry sits under release/, yet files end up directly in appDir, so
                // _extractedRoot must resolve to that inner folder.
                Add(zip, "release/Quantum Fast Sell.exe", "new");
                Add(zip, "release/Quantum Fast Sell.exe.config", "package settings");
                Add(zip, "release/Quantum Fast Sell Updater.exe", "updater");
                Add(zip, "release/Dizaynlar/Eadisyon.repx", "layout");
            }

            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // The server task answers exactly one request and then closes the response.
                var serve = Task.Run(async () =>
                {
                    var ctx = await listener.GetContextAsync();
                    var bytes = File.ReadAllBytes(zipPath);
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                });

                var options = UpdateOptions.Parse(new[] { "--parent-pid=1", "--source-url=http://127.0.0.1:" + port + "/package.zip", "--app-dir=" + appDir, "--exe-name=Quantum Fast Sell.exe" });
                using (var form = new UpdateForm(options))
                {
                    var downloaded = Path.Combine(root, "download.zip");
                    var extract = Path.Combine(root, "extract");
                    var download = Private.CallAsync(form, "DownloadAsync", downloaded);
                    // Both tasks must finish, so the server has handed over the whole body.
                    Assert.True(Private.Pump(() => download.IsCompleted && serve.IsCompleted));
                    // GetResult rethrows any failure from the download.
                    download.GetAwaiter().GetResult();
                    Private.Call(form, "ExtractArchive", downloaded, extract);
                    Private.Call(form, "CopyFiles", Private.Get<string>(form, "_extractedRoot"), appDir);
                }
            }

            Assert.Equal("new", File.ReadAllText(Path.Combine(appDir, "Quantum Fast Sell.exe")));
            Assert.Equal("layout", File.ReadAllText(Path.Combine(appDir, "Dizaynlar", "Eadisyon.repx")));
            Assert.Equal("local settings", File.ReadAllText(Path.Combine(appDir, "Quantum Fast Sell.exe.config")));
            // The updater's own exe is not copied from the package.
            Assert.False(File.Exists(Path.Combine(appDir, "Quantum Fast Sell Updater.exe")));
            Directory.Delete(root, true);
        }

        private static void Add(ZipArchive zip, string name, string text)
        {
            // Disposing the writer flushes and closes the entry stream before the next entry is
            // created.
            using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(text);
        }

        internal static int FreePort()
        {
            // Port 0 lets the OS pick a free port; stopping the listener frees it for HttpListener
            // to bind.
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}

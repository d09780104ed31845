// Web service stand-ins for the suite: the head office's RetailServiceSoap (SOAP 1.1), the Inpos web API and the
// update server, each on its own 127.0.0.1 port, answering from the files in the data folder and keeping what they
// are sent there.
//   Services [headOfficePort=12255] [updatePort=12256] [inposPort=12257] [dataFolder=stubs/Services/data]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ServicesStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int headOfficePort = args.Length > 0 ? int.Parse(args[0]) : 12255;
            int updatePort = args.Length > 1 ? int.Parse(args[1]) : 12256;
            int inposPort = args.Length > 2 ? int.Parse(args[2]) : 12257;
            string data = Path.GetFullPath(args.Length > 3 ? args[3] : Path.Combine("stubs", "Services", "data"));
            if (!File.Exists(Path.Combine(data, "headoffice.json")))
            {
                Console.Error.WriteLine("No headoffice.json in " + data);
                return 1;
            }

            var headOffice = new HeadOffice(data);
            var inpos = new InposApi(data);
            var updates = Path.Combine(data, "updates");
            Directory.CreateDirectory(updates);

            Serve(headOfficePort, headOffice.Handle, "head office (RetailServiceSoap) at /RetailService.asmx");
            Serve(updatePort, ctx => ServeFile(ctx, updates), "update server over " + updates);
            Serve(inposPort, inpos.Handle, "Inpos web API");
            Console.WriteLine("data folder " + data);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }

        static void Serve(int port, Action<HttpListenerContext> handler, string what)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port + ": " + what);
            Task.Run(async () =>
            {
                while (true)
                {
                    var ctx = await listener.GetContextAsync();
                    _ = Task.Run(() =>
                    {
                        try { handler(ctx); }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + ": " + e);
                            try { Reply(ctx, 500, "text/plain", e.Message); } catch { }
                        }
                        finally { try { ctx.Response.Close(); } catch { } }
                    });
                }
            });
        }

        /// <summary>GET and HEAD of a file under the folder, with its Last-Modified; nothing else.</summary>
        static void ServeFile(HttpListenerContext ctx, string folder)
        {
            var req = ctx.Request;
            string rel = Uri.UnescapeDataString(req.Url.AbsolutePath).TrimStart('/');
            string path = Path.GetFullPath(Path.Combine(folder, rel));
            Console.WriteLine("update: " + req.HttpMethod + " " + req.RawUrl);
            if (req.HttpMethod != "GET" && req.HttpMethod != "HEAD") { Reply(ctx, 405, "text/plain", "method not allowed"); return; }
            if (!path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path)) { Reply(ctx, 404, "text/plain", "not found"); return; }
            var info = new FileInfo(path);
            var res = ctx.Response;
            res.StatusCode = 200;
            res.ContentType = path.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) ? "application/zip" : "application/octet-stream";
            res.Headers["Last-Modified"] = info.LastWriteTimeUtc.ToString("R");
            res.ContentLength64 = info.Length;
            if (req.HttpMethod == "GET")
                using (var f = File.OpenRead(path)) f.CopyTo(res.OutputStream);
        }

        public static void Reply(HttpListenerContext ctx, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body ?? "");
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public static string ReadBody(HttpListenerRequest req)
        {
            using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) return r.ReadToEnd();
        }

        public static JsonObject LoadJson(string path)
        {
            return File.Exists(path) ? (JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject()) : new JsonObject();
        }

        /// <summary>Writes through a temporary file, so a stand-in stopped mid-write leaves the old state.</summary>
        public static void SaveJson(string path, JsonObject value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path + ".tmp", value.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            File.Move(path + ".tmp", path, true);
        }

        public static JsonArray Array(JsonObject o, string name)
        {
            if (o[name] is JsonArray a) return a;
            a = new JsonArray();
            o[name] = a;
            return a;
        }

        public static JsonObject Object(JsonObject o, string name)
        {
            if (o[name] is JsonObject x) return x;
            x = new JsonObject();
            o[name] = x;
            return x;
        }

        public static string Str(JsonNode n, string name)
        {
            var v = n?[name];
            if (v == null) return null;
            return v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString();
        }
    }
}

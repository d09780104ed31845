// Stand-in for the Inpos web API (webhook/integrator API): login with the users of data/inpos.json, bearer tokens,
// POS device maps and orders kept in data/state/inpos.json. /api/internal/* need a token; the other calls take
// one when it is sent (a wrong or expired token gets 401, so callers log in again).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace ServicesStandIn
{
    sealed class InposApi
    {
        static readonly string[] Durumlar = { "OPEN", "LOCKED", "CLOSED", "CANCELLED", "ERROR" };

        readonly string usersPath, statePath;
        readonly object gate = new object();
        readonly JsonObject state;

        public InposApi(string dataFolder)
        {
            usersPath = Path.Combine(dataFolder, "inpos.json");
            statePath = Path.Combine(dataFolder, "state", "inpos.json");
            state = Program.LoadJson(statePath);
        }

        public void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string path = req.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            Console.WriteLine("inpos: " + req.HttpMethod + " " + req.RawUrl);
            JsonObject body = null;
            if (req.HttpMethod == "POST")
            {
                try { body = JsonNode.Parse(Program.ReadBody(req)) as JsonObject; }
                catch (Exception e) { Json(ctx, 400, Hata("Geçersiz JSON: " + e.Message)); return; }
                if (body == null) { Json(ctx, 400, Hata("JSON nesnesi bekleniyor.")); return; }
            }
            lock (gate)
            {
                if (path == "/api/login" && body != null) { Login(ctx, body); return; }
                var kullanici = Yetki(ctx, path.StartsWith("/api/internal/"));
                if (kullanici == null) return;
                var q = req.QueryString;
                switch (req.HttpMethod + " " + path)
                {
                    case "POST /api/internal/syncposdevicemaps": Json(ctx, 200, CihazSync(body, kullanici)); break;
                    case "POST /api/internal/upsertorder": Cevap(ctx, Upsert(body, kullanici)); break;
                    case "POST /api/updateorderstatus": Cevap(ctx, DurumGuncelle(body)); break;
                    case "GET /api/getorderstatuscounts": Json(ctx, 200, Sayilar(q["integratorAppId"])); break;
                    case "GET /api/getorders": Json(ctx, 200, Siparisler(q)); break;
                    case "GET /api/getorderbyid":
                        var s = Siparis(q["id"]);
                        if (s == null) Json(ctx, 404, Hata("Sipariş bulunamadı."));
                        else Json(ctx, 200, s);
                        break;
                    default: Json(ctx, 404, Hata("Bilinmeyen adres: " + req.HttpMethod + " " + req.Url.AbsolutePath)); return;
                }
                Program.SaveJson(statePath, state);
            }
        }

        static JsonObject Hata(string mesaj) { return new JsonObject { ["error"] = mesaj }; }

        static void Json(HttpListenerContext ctx, int status, JsonNode body)
        {
            Program.Reply(ctx, status, "application/json", body.ToJsonString(new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        /// <summary>An answer of the form (status, body); a body with "error" goes out with its status.</summary>
        static void Cevap(HttpListenerContext ctx, (int, JsonObject) sonuc) { Json(ctx, sonuc.Item1, sonuc.Item2); }

        /// <summary>The value of a member, whatever the case of its name (the callers send camelCase and PascalCase).</summary>
        static JsonNode Al(JsonObject o, string ad)
        {
            return o?.FirstOrDefault(p => string.Equals(p.Key, ad, StringComparison.OrdinalIgnoreCase)).Value;
        }

        static string Metin(JsonObject o, string ad)
        {
            var v = Program.Str(new JsonObject { ["v"] = Al(o, ad)?.DeepClone() }, "v");
            return v == null || v == "null" ? null : v.Trim();
        }

        static string Simdi() { return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); }

        // ---- login and tokens ----

        void Login(HttpListenerContext ctx, JsonObject body)
        {
            string ad = Metin(body, "username"), parola = Metin(body, "password");
            var kullanici = (Program.LoadJson(usersPath)["kullanicilar"] as JsonArray ?? new JsonArray()).OfType<JsonObject>()
                .FirstOrDefault(k => string.Equals(Program.Str(k, "username"), ad, StringComparison.OrdinalIgnoreCase) && Program.Str(k, "password") == parola);
            if (kullanici == null) { Json(ctx, 401, Hata("Kullanıcı adı veya şifre hatalı.")); return; }
            string token = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
            var bitis = DateTime.UtcNow.AddHours(12);
            var tokenlar = Program.Object(state, "tokenlar");
            foreach (var eski in tokenlar.Where(t => DateTime.Parse(Program.Str(t.Value, "expiresAt"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal) < DateTime.UtcNow).Select(t => t.Key).ToList())
                tokenlar.Remove(eski);
            tokenlar[token] = new JsonObject { ["username"] = Program.Str(kullanici, "username"), ["integratorAppId"] = AppId(kullanici), ["expiresAt"] = bitis.ToString("o") };
            Program.SaveJson(statePath, state);
            Json(ctx, 200, new JsonObject { ["accessToken"] = token, ["token"] = token, ["tokenType"] = "Bearer", ["expiresAt"] = bitis.ToString("o"), ["integratorAppId"] = AppId(kullanici) });
        }

        static string AppId(JsonObject kullanici)
        {
            return Program.Str(kullanici, "integratorAppId") ?? Program.Str(kullanici, "username").ToLowerInvariant();
        }

        /// <summary>The token's user; null after a 401 has been sent. Without a token an open call gets an empty user.</summary>
        JsonObject Yetki(HttpListenerContext ctx, bool gerekli)
        {
            string baslik = ctx.Request.Headers["Authorization"];
            if (string.IsNullOrWhiteSpace(baslik))
            {
                if (!gerekli) return new JsonObject();
                Json(ctx, 401, Hata("Yetkilendirme gerekli (Bearer token)."));
                return null;
            }
            string token = baslik.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? baslik.Substring(7).Trim() : "";
            var t = Program.Object(state, "tokenlar")[token] as JsonObject;
            if (t == null || DateTime.Parse(Program.Str(t, "expiresAt"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal) < DateTime.UtcNow)
            {
                Json(ctx, 401, Hata("Token geçersiz veya süresi dolmuş."));
                return null;
            }
            return t;
        }

        // ---- device maps ----

        /// <summary>
        /// The batch becomes the integrator's device list: new devices are added, known ones updated (matched by
        /// device id, case-insensitively) and those left out of the batch marked inactive.
        /// </summary>
        JsonObject CihazSync(JsonObject body, JsonObject kullanici)
        {
            string appId = Metin(body, "integratorAppId");
            if (string.IsNullOrEmpty(appId)) appId = Program.Str(kullanici, "integratorAppId");
            var liste = Program.Array(Program.Object(state, "cihazlar"), appId);
            var gelen = (Al(body, "items") ?? Al(body, "devices")) as JsonArray ?? new JsonArray();
            int eklenen = 0, guncellenen = 0, atlanan = 0;
            var gorulen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var c in gelen.OfType<JsonObject>())
            {
                string okc = Metin(c, "okcSeriNo") ?? "", pos = Metin(c, "posKodu") ?? "";
                string csn = new[] { Metin(c, "deviceCsn"), Metin(c, "deviceId"), okc, pos }.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x));
                if (csn == null || !gorulen.Add(csn)) { atlanan++; continue; }
                var kayit = liste.OfType<JsonObject>().FirstOrDefault(x => string.Equals(Program.Str(x, "deviceCsn"), csn, StringComparison.OrdinalIgnoreCase));
                if (kayit == null) { liste.Add(kayit = new JsonObject { ["deviceCsn"] = csn, ["createdAt"] = Simdi() }); eklenen++; }
                else guncellenen++;
                kayit["okcSeriNo"] = okc;
                kayit["posKodu"] = pos;
                kayit["isActive"] = Metin(c, "isActive") != "false";
                if (Al(c, "voidModeratorApproval") != null) kayit["voidModeratorApproval"] = Metin(c, "voidModeratorApproval") == "true";
                kayit["updatedAt"] = Simdi();
            }
            int pasif = 0;
            foreach (var x in liste.OfType<JsonObject>().Where(x => !gorulen.Contains(Program.Str(x, "deviceCsn")) && Program.Str(x, "isActive") == "true"))
            {
                x["isActive"] = false;
                x["updatedAt"] = Simdi();
                pasif++;
            }
            return new JsonObject
            {
                ["integratorAppId"] = appId, ["received"] = gelen.Count, ["inserted"] = eklenen, ["updated"] = guncellenen,
                ["deactivated"] = pasif, ["skipped"] = atlanan, ["activeCount"] = liste.OfType<JsonObject>().Count(x => Program.Str(x, "isActive") == "true"),
            };
        }

        bool CihazAktif(string appId, string csn)
        {
            return (Program.Object(state, "cihazlar")[appId] as JsonArray ?? new JsonArray()).OfType<JsonObject>().Any(x => Program.Str(x, "isActive") == "true"
                && (string.Equals(Program.Str(x, "deviceCsn"), csn, StringComparison.OrdinalIgnoreCase) || string.Equals(Program.Str(x, "okcSeriNo"), csn, StringComparison.OrdinalIgnoreCase)));
        }

        // ---- orders ----

        IEnumerable<JsonObject> Tum() { return Program.Array(state, "siparisler").OfType<JsonObject>(); }

        JsonObject Siparis(string id) { return Tum().FirstOrDefault(s => string.Equals(Program.Str(s, "id"), id, StringComparison.OrdinalIgnoreCase)); }

        /// <summary>Dates as JavaScriptSerializer writes them ("\/Date(ms)\/") become ISO local times.</summary>
        static JsonNode Normalize(JsonNode n)
        {
            if (n is JsonObject o)
            {
                var y = new JsonObject();
                foreach (var p in o) y[char.ToLowerInvariant(p.Key[0]) + p.Key.Substring(1)] = Normalize(p.Value);
                return y;
            }
            if (n is JsonArray a) return new JsonArray(a.Select(Normalize).ToArray());
            if (n is JsonValue v && v.TryGetValue(out string s))
            {
                var m = Regex.Match(s, @"^/Date\((-?\d+)\)/$");
                if (m.Success) return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(m.Groups[1].Value)).LocalDateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            }
            return n?.DeepClone();
        }

        /// <summary>
        /// Creates or updates an order: matched by id, then match id, then the local document (integrator, source
        /// document, ticket). The device must be an active device map of the integrator; a finished order stays as it is.
        /// </summary>
        (int, JsonObject) Upsert(JsonObject body, JsonObject kullanici)
        {
            var gelen = (JsonObject)Normalize(body);
            string appId = Metin(gelen, "integratorAppId");
            if (string.IsNullOrEmpty(appId)) gelen["integratorAppId"] = appId = Program.Str(kullanici, "integratorAppId");
            string csn = Metin(gelen, "csn");
            if (string.IsNullOrEmpty(csn)) return (400, Hata("csn gerekli."));
            if (!CihazAktif(appId, csn)) return (400, Hata("Cihaz eşleşmesi bulunamadı: " + csn + " (syncPosDeviceMaps ile gönderin)."));
            string durum = (Metin(gelen, "status") ?? "OPEN").ToUpperInvariant();
            if (!Durumlar.Contains(durum)) return (400, Hata("Geçersiz durum: " + durum));

            string id = Metin(gelen, "id"), matchId = Metin(gelen, "matchId"), belge = Metin(gelen, "sourceBelgeId"), adisyon = Metin(gelen, "sourceAdisyonId");
            var s = (id != null ? Siparis(id) : null)
                ?? (matchId != null ? Tum().FirstOrDefault(x => Program.Str(x, "matchId") == matchId) : null)
                ?? (belge != null && belge != "0" ? Tum().FirstOrDefault(x => Program.Str(x, "integratorAppId") == appId && Program.Str(x, "sourceBelgeId") == belge && Program.Str(x, "sourceAdisyonId") == adisyon) : null);
            if (s != null && (Program.Str(s, "status") == "CLOSED" || Program.Str(s, "status") == "CANCELLED"))
                return (409, Hata("Sipariş " + Program.Str(s, "status") + " durumunda, değiştirilemez."));
            if (s == null)
            {
                s = new JsonObject { ["id"] = id ?? Guid.NewGuid().ToString(), ["createdAt"] = Simdi(), ["payments"] = new JsonArray() };
                Program.Array(state, "siparisler").Add(s);
            }
            foreach (var p in gelen.ToList())
                if (p.Key != "id" && p.Key != "payments" && p.Value != null) s[p.Key] = p.Value.DeepClone();
            s["status"] = durum;
            s["updatedAt"] = Simdi();
            return (200, s);
        }

        /// <summary>Sets the status of an order named by id (or orderId), else by device and number; payments sent along are added.</summary>
        (int, JsonObject) DurumGuncelle(JsonObject body)
        {
            string id = Metin(body, "id") ?? Metin(body, "orderId"), csn = Metin(body, "csn"), no = Metin(body, "no");
            string durum = (Metin(body, "status") ?? "").ToUpperInvariant();
            if (!Durumlar.Contains(durum)) return (400, Hata("Geçersiz durum: " + durum));
            var s = id != null ? Siparis(id)
                : Tum().LastOrDefault(x => string.Equals(Program.Str(x, "csn"), csn, StringComparison.OrdinalIgnoreCase) && Program.Str(x, "no") == no);
            if (s == null) return (404, Hata("Sipariş bulunamadı."));
            string eski = Program.Str(s, "status");
            if ((eski == "CLOSED" || eski == "CANCELLED") && eski != durum) return (409, Hata("Sipariş " + eski + " durumunda, değiştirilemez."));
            s["status"] = durum;
            s["updatedAt"] = Simdi();
            if (Normalize(Al(body, "payments")) is JsonArray odemeler)
                foreach (var o in odemeler.OfType<JsonObject>())
                {
                    if (o["createdAt"] == null) o["createdAt"] = Simdi();
                    Program.Array(s, "payments").Add(o.DeepClone());
                }
            return (200, s);
        }

        JsonObject Sayilar(string appId)
        {
            var liste = Tum().Where(s => string.IsNullOrEmpty(appId) || string.Equals(Program.Str(s, "integratorAppId"), appId, StringComparison.OrdinalIgnoreCase)).ToList();
            var sonuc = new JsonObject();
            foreach (string d in Durumlar) sonuc[d.ToLowerInvariant()] = liste.Count(s => Program.Str(s, "status") == d);
            sonuc["total"] = liste.Count;
            return sonuc;
        }

        JsonObject Siparisler(System.Collections.Specialized.NameValueCollection q)
        {
            IEnumerable<JsonObject> liste = Tum();
            if (!string.IsNullOrEmpty(q["csn"])) liste = liste.Where(s => string.Equals(Program.Str(s, "csn"), q["csn"], StringComparison.OrdinalIgnoreCase));
            if (!string.IsNullOrEmpty(q["no"])) liste = liste.Where(s => Program.Str(s, "no") == q["no"]);
            if (!string.IsNullOrEmpty(q["status"])) liste = liste.Where(s => string.Equals(Program.Str(s, "status"), q["status"], StringComparison.OrdinalIgnoreCase));
            if (!string.IsNullOrEmpty(q["integratorAppId"])) liste = liste.Where(s => string.Equals(Program.Str(s, "integratorAppId"), q["integratorAppId"], StringComparison.OrdinalIgnoreCase));
            var tum = liste.Reverse().ToList();
            int sayfa = Math.Max(1, int.TryParse(q["pageNumber"], out int p) ? p : 1), boyut = Math.Clamp(int.TryParse(q["pageSize"], out int b) ? b : 25, 1, 500);
            return new JsonObject
            {
                ["items"] = new JsonArray(tum.Skip((sayfa - 1) * boyut).Take(boyut).Select(s => s.DeepClone()).ToArray()),
                ["pageNumber"] = sayfa, ["pageSize"] = boyut, ["totalCount"] = tum.Count, ["totalPages"] = (tum.Count + boyut - 1) / boyut,
            };
        }
    }
}

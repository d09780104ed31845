// Stand-in for the head office's RetailServiceSoap web service (SOAP 1.1, namespace http://tempuri.org/): master data
// from data/headoffice.json, sales and day-end reports recorded under data/received/, the market administration
// state (status, triggers, notifications, SQL commands, discount approvals, location) kept in data/state/headoffice.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;
using System.Xml.Linq;

namespace ServicesStandIn
{
    sealed class HeadOffice
    {
        const string Ns = "http://tempuri.org/";

        // Element order and kinds of the data contracts the till deserializes (s string, omitted when empty;
        // i int, d number, b bool, t dateTime: always sent). Members without an Order come first, as the
        // DataContractSerializer writes them.
        static readonly Dictionary<string, string> Kontratlar = new Dictionary<string, string>
        {
            ["Cari"] = "Kodu Adi Adres Il Ilce Vdaire Vno TckNo Grupkodu AltGrupkodu OzelKod1 OzelKod2 OzelKod3 OzelKod4 OzelKod5 SqlZaman:t",
            ["Temsilciler"] = "Kodu Adi",
            ["Barkodlar"] = "MalzemeKodu Barkodu BirimSira:i",
            ["DovizKurBilgisi"] = "DovizTuru:i DovizTuruAdi Tarih:t Kur:d",
            ["PerakendeOdemeTipleriDto"] = "OdemeTipi:i Aciklama DovizTuru:i KasaKodu PosKodu",
            ["Urun"] = "PerakendeButonNo:i TaritiliUrun:b Kodu Adi Kategori Kategori1 Kategori2 Kategori3 Anabrm Brm1 Brm2 StokAnaBrm:d Fiyat1:d Fiyat2:d Carpan1:d Carpan2:d KdvOran:d SqlZaman:t Barkod Barkod2 Grupkod Kod1 Kod2 Kod3 Kod4 Kod5 VadeGun:i TurKategorisi Maliyet:d Kull1s Kull2s Kull3s Barkod1Fiyat:d Barkod2Fiyat:d Barkod3Fiyat:d MalFazlasi:d MalFazlasi2:d MalFazlasi3:d MalFazlasiHediyesi:d MalFazlasiHediyesi2:d MalFazlasiHediyesi3:d FiyatS1:d FiyatS2:d FiyatS3:d FiyatS4:d FiyatS5:d RestaurantSecenek1 RestaurantSecenek2 RestaurantSecenek3 RestaurantSecenek4 RestaurantSecenek5 RestaurantSecenek6",
            ["FiyatBilgi"] = "CariKodu CariGrupKodu CariAltGrupKodu OdemeKodu StokKodu BasTarih:t BitTarih:t Fiyat:d DovizliFiyat:d DovizTuru:i Kod1 Kod2 Kod3 Kod4 Kod5 Oncelik:i FiyatGrubu BasTarihStr BitTarihStr",
            ["MalzemeAmbarlari"] = "Id:i Kodu Adi",
            ["MalzemeResimDto"] = "MalzemeKodu Img1 Img2",
            ["MarketDurumItem"] = "AmbarKodu AmbarAdi AmbarOzelKod KapaliMi:b TakipAmbarKodu MarketCariKodu OdemeAmbarKodu Cevrimici:b GecikmeDakika:i SonGorulmeZamani IlkAcilisZamani SonKapanisZamani SonBilgiAlmaZamani SonBilgiGondermeZamani SonConfigGuncellemeZamani MarketVersiyon SonBilgiAlTetikZamani SonBilgiAlTetikIslendiZamani SonBilgiAlTetikDurum Son5DkBilgiAlindi:b SonHataMesaji BasarisizBildirimAdedi:i Son24SaatHataAdedi:i BekleyenBildirimVar:b SonGuncellemeKontrolZamani SonGuncellemeCalismaZamani SonGuncellemeTetikZamani SonGuncellemeTetikIslendiZamani SonGuncellemeDurum AdminBildirimZamani AdminBildirimOkunduZamani AdminBildirimOkuyanKodu AdminBildirimOkuyanAdi AnyDeskId AnyDeskHazir:b AnyDeskDurum AnyDeskSonKontrolZamani AnyDeskSonBasariliZamani Enlem Boylam KonumAdres KonumGuncellemeZamani SonSenkronIslem SonSenkronDurum SonSenkronZamani SonBilgiAlSureSaniye:i SonBilgiAlOzet SonBilgiGonderSureSaniye:i SonBilgiGonderOzet OdemeExeVersiyon OrderHookVersiyon SqlServerAdi SqlDatabaseAdi SonPerformansOzeti SonBasariliBilgiAlTarihi SonDenemeTarihi SonBasariDurumu SonUrunSayisi:i SonFiyatSayisi:i SonBarkodSayisi:i SonHataMesajiSenkron",
            ["BildirimGecmisiItem"] = "GonderimZamani GonderenKullanici Mesaj OkunduZamani OkuyanKullaniciKodu OkuyanKullaniciAdi",
            ["MarketIndirimOnayTalepItem"] = "Id:i MarketCariKodu AmbarKodu KasaKodu PlasiyerKodu KullaniciKodu KullaniciAdi FisNo MaxIndirimOrani:d UygulananIndirimOrani:d IndirimTutari:d ToplamTutar:d Durum OnayKodu TalepZamani KullanildiZamani OnayZamani HataMesaji",
        };

        readonly string masterPath, statePath, receivedDir, folder;
        readonly object gate = new object();
        readonly JsonObject state;

        public HeadOffice(string dataFolder)
        {
            folder = dataFolder;
            masterPath = Path.Combine(dataFolder, "headoffice.json");
            statePath = Path.Combine(dataFolder, "state", "headoffice.json");
            receivedDir = Path.Combine(dataFolder, "received");
            state = Program.LoadJson(statePath);
        }

        sealed class Fault : Exception { public Fault(string m) : base(m) { } }

        public void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod != "POST")
            {
                Program.Reply(ctx, 200, "text/plain", "RetailService: SOAP 1.1 POST, namespace " + Ns);
                return;
            }
            XElement op;
            try { op = XDocument.Parse(Program.ReadBody(ctx.Request)).Descendants().First(e => e.Name.LocalName == "Body").Elements().First(); }
            catch (Exception e) { Program.Reply(ctx, 400, "text/plain", "Geçersiz SOAP isteği: " + e.Message); return; }
            string ad = op.Name.LocalName;
            Console.WriteLine("head office: " + ad);
            string sonuc;
            try
            {
                lock (gate)
                {
                    sonuc = Calistir(ad, op);
                    Program.SaveJson(statePath, state);
                }
            }
            catch (Fault f)
            {
                Program.Reply(ctx, 500, "text/xml", Zarf("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(f.Message) + "</faultstring></soap:Fault>"));
                return;
            }
            Program.Reply(ctx, 200, "text/xml", Zarf("<" + ad + "Response xmlns=\"" + Ns + "\">" + sonuc + "</" + ad + "Response>"));
        }

        static string Zarf(string govde)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + govde + "</soap:Body></soap:Envelope>";
        }

        static string P(XElement op, string ad)
        {
            return op.Elements().FirstOrDefault(e => e.Name.LocalName == ad)?.Value;
        }

        static bool B(XElement op, string ad) { return (P(op, ad) ?? "").Trim().ToLowerInvariant() is "true" or "1"; }
        static int I(XElement op, string ad) { int.TryParse(P(op, ad), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v); return v; }
        static decimal D(XElement op, string ad) { decimal.TryParse(P(op, ad), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v); return v; }
        static string Simdi() { return Zaman(DateTime.Now); }
        static string Zaman(DateTime t) { return t.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); }

        static DateTime? Tarih(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t) ? t : (DateTime?)null;
        }

        string Calistir(string ad, XElement op)
        {
            if (ad == "HelloWorld") return Sonuc(ad, "Hello World");
            var master = Program.LoadJson(masterPath);
            var servis = master["servis"];
            if (P(op, "UserName") != Program.Str(servis, "UserName") || P(op, "Parola") != Program.Str(servis, "Parola"))
                throw new Fault("Kullanıcı adı veya parola hatalı.");
            string plasiyer = (P(op, "PlasiyerKodu") ?? "").Trim();
            bool plasiyerTanimli = (servis?["PlasiyerKodlari"] as JsonArray ?? new JsonArray()).Any(k => (string)k == plasiyer);
            var varsayilanZaman = File.GetLastWriteTime(masterPath);

            switch (ad)
            {
                case "CarileriGetir":
                    return Liste(ad, "Cari", plasiyerTanimli ? Kayitlar(master, "cariler") : null, varsayilanZaman);
                case "TemsilcileriGetir":
                    return Liste(ad, "Temsilciler", plasiyerTanimli ? Kayitlar(master, "temsilciler") : null, varsayilanZaman);
                case "DovizKurBilgisiGetir":
                    return Liste(ad, "DovizKurBilgisi", plasiyerTanimli ? Kayitlar(master, "dovizKurlari").Select(k => Varsayilan(k, "Tarih", Zaman(DateTime.Today))) : null, varsayilanZaman);
                case "OdemeTipiGetir":
                    return Liste(ad, "PerakendeOdemeTipleriDto", plasiyerTanimli ? AmbaraGore(Kayitlar(master, "odemeTipleri"), P(op, "AmbarKodu")) : null, varsayilanZaman);
                case "AmbarlariGetir":
                    return Liste(ad, "MalzemeAmbarlari", plasiyerTanimli ? Kayitlar(master, "ambarlar") : null, varsayilanZaman);
                case "MalzemeleriGetir":
                case "MalzemeleriGetirRestaurant":
                    {
                        var urunler = Degisenler(ad, plasiyer, B(op, "SadeceDegisenler"), Urunler(master, varsayilanZaman), varsayilanZaman);
                        if (ad == "MalzemeleriGetirRestaurant") urunler = urunler.Where(u => Program.Str(u, "Restaurant") != "false");
                        return Liste(ad, "Urun", plasiyerTanimli ? urunler : null, varsayilanZaman);
                    }
                case "BarkodBilgiGetir":
                    return Liste(ad, "Barkodlar", plasiyerTanimli ? Degisenler(ad, plasiyer, B(op, "SadeceDegisenler"), Urunler(master, varsayilanZaman), varsayilanZaman).SelectMany(Barkodlar) : null, varsayilanZaman);
                case "FiyatBilgiGetir":
                    return Liste(ad, "FiyatBilgi", plasiyerTanimli ? Fiyatlar(master, ad, plasiyer, P(op, "AmbarKodu"), B(op, "SadeceDegisenler"), varsayilanZaman) : null, varsayilanZaman);
                case "MalzemeResimleriGetir":
                    return Liste(ad, "MalzemeResimDto", plasiyerTanimli ? Resimler(Degisenler(ad, plasiyer, B(op, "SadeceDegisenler"), Urunler(master, varsayilanZaman), varsayilanZaman)) : null, varsayilanZaman);
                case "SatisKaydet":
                case "SatisKaydetV2":
                case "SatisKaydetV3":
                    return Sonuc(ad, SatisKaydet(ad, op, master, plasiyerTanimli));
                case "GunSonuBildirim":
                    return Sonuc(ad, GunSonu(op, plasiyerTanimli));
            }
            string admin = Yonetim(ad, op, master);
            if (admin == null) throw new Fault("Bilinmeyen işlem: " + ad);
            return admin;
        }

        static IEnumerable<JsonObject> Kayitlar(JsonObject master, string ad)
        {
            return (master[ad] as JsonArray ?? new JsonArray()).OfType<JsonObject>();
        }

        static JsonObject Varsayilan(JsonObject o, string ad, string deger)
        {
            if (o[ad] == null) o[ad] = deger;
            return o;
        }

        static IEnumerable<JsonObject> AmbaraGore(IEnumerable<JsonObject> kayitlar, string ambarKodu)
        {
            return kayitlar.Where(k => string.IsNullOrEmpty(Program.Str(k, "AmbarKodu")) || string.Equals(Program.Str(k, "AmbarKodu"), ambarKodu, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Products with their derived fields: first two barcodes, sale prices, change time.</summary>
        static IEnumerable<JsonObject> Urunler(JsonObject master, DateTime varsayilanZaman)
        {
            foreach (var u in Kayitlar(master, "malzemeler"))
            {
                var barkodlar = Barkodlar(u).Select(b => Program.Str(b, "Barkodu")).ToList();
                if (barkodlar.Count > 0) Varsayilan(u, "Barkod", barkodlar[0]);
                if (barkodlar.Count > 1) Varsayilan(u, "Barkod2", barkodlar[1]);
                if (u["Fiyat1"] != null) Varsayilan(u, "FiyatS1", Program.Str(u, "Fiyat1"));
                Varsayilan(u, "SqlZaman", Zaman(varsayilanZaman));
                yield return u;
            }
        }

        static IEnumerable<JsonObject> Barkodlar(JsonObject urun)
        {
            foreach (var b in urun["Barkodlar"] as JsonArray ?? new JsonArray())
            {
                var kayit = b is JsonObject o ? (JsonObject)o.DeepClone() : new JsonObject { ["Barkodu"] = (string)b };
                kayit["MalzemeKodu"] = Program.Str(urun, "Kodu");
                Varsayilan(kayit, "BirimSira", "1");
                yield return kayit;
            }
        }

        /// <summary>The list price of every product, then the price rules of the data file (campaigns, customer prices) of the warehouse.</summary>
        IEnumerable<JsonObject> Fiyatlar(JsonObject master, string ad, string plasiyer, string ambarKodu, bool sadeceDegisenler, DateTime varsayilanZaman)
        {
            var liste = new List<JsonObject>();
            foreach (var u in Urunler(master, varsayilanZaman).Where(u => u["Fiyat1"] != null))
                liste.Add(new JsonObject
                {
                    ["StokKodu"] = Program.Str(u, "Kodu"), ["Fiyat"] = Program.Str(u, "Fiyat1"), ["DovizliFiyat"] = Program.Str(u, "Fiyat1"),
                    ["DovizTuru"] = Program.Str(u, "DovizTuru") ?? "1", ["BasTarih"] = Program.Str(u, "SqlZaman").Substring(0, 10) + "T00:00:00",
                    ["BitTarih"] = "2099-12-31T00:00:00", ["Oncelik"] = "0", ["FiyatGrubu"] = "PERAKENDE", ["SqlZaman"] = Program.Str(u, "SqlZaman"),
                });
            foreach (var f in AmbaraGore(Kayitlar(master, "fiyatlar"), ambarKodu))
            {
                var k = (JsonObject)f.DeepClone();
                Varsayilan(k, "DovizliFiyat", Program.Str(k, "Fiyat"));
                Varsayilan(k, "DovizTuru", "1");
                Varsayilan(k, "SqlZaman", Zaman(varsayilanZaman));
                liste.Add(k);
            }
            foreach (var k in liste)
            {
                // A filter the data file leaves open goes out as '*', the wildcard the till's price query matches.
                foreach (var alan in new[] { "CariKodu", "CariGrupKodu", "CariAltGrupKodu", "OdemeKodu" }) Varsayilan(k, alan, "*");
                if (Tarih(Program.Str(k, "BasTarih")) is DateTime bas) Varsayilan(k, "BasTarihStr", bas.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture));
                if (Tarih(Program.Str(k, "BitTarih")) is DateTime bit) Varsayilan(k, "BitTarihStr", bit.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture));
            }
            return Degisenler(ad + "/" + ambarKodu, plasiyer, sadeceDegisenler, liste, varsayilanZaman);
        }

        IEnumerable<JsonObject> Resimler(IEnumerable<JsonObject> urunler)
        {
            foreach (var u in urunler)
            {
                string r1 = Program.Str(u, "Resim1"), r2 = Program.Str(u, "Resim2");
                if (r1 == null && r2 == null) continue;
                yield return new JsonObject { ["MalzemeKodu"] = Program.Str(u, "Kodu"), ["Img1"] = Resim(r1), ["Img2"] = Resim(r2) };
            }
        }

        string Resim(string dosya)
        {
            string yol = dosya == null ? null : Path.Combine(folder, dosya);
            return yol != null && File.Exists(yol) ? Convert.ToBase64String(File.ReadAllBytes(yol)) : null;
        }

        /// <summary>
        /// With "only changed" the records changed since this plasiyer's last pull of the same list; every pull
        /// is remembered.
        /// </summary>
        IEnumerable<JsonObject> Degisenler(string liste, string plasiyer, bool sadeceDegisenler, IEnumerable<JsonObject> kayitlar, DateTime varsayilanZaman)
        {
            var cekimler = Program.Object(state, "sonCekimler");
            string anahtar = liste + "|" + plasiyer;
            DateTime? son = Tarih(Program.Str(cekimler, anahtar));
            cekimler[anahtar] = Simdi();
            var hepsi = kayitlar.ToList();
            if (!sadeceDegisenler || son == null) return hepsi;
            return hepsi.Where(k => (Tarih(Program.Str(k, "SqlZaman")) ?? varsayilanZaman) > son.Value).ToList();
        }

        // ---- sales and day end ----

        string SatisKaydet(string ad, XElement op, JsonObject master, bool plasiyerTanimli)
        {
            if (!plasiyerTanimli) return "Hata: Plasiyer kodu tanımlı değil: " + P(op, "PlasiyerKodu");
            var detaylar = op.Elements().FirstOrDefault(e => e.Name.LocalName == "belgeDetays")?.Elements().ToList() ?? new List<XElement>();
            if (detaylar.Count == 0) return "Hata: Belgede satır yok.";
            var kodlar = new HashSet<string>(Kayitlar(master, "malzemeler").Select(u => Program.Str(u, "Kodu")), StringComparer.OrdinalIgnoreCase) { "HIZMET" };
            foreach (var d in detaylar)
                if (!kodlar.Contains(P(d, "MalzemeKodu") ?? "")) return "Hata: Malzeme bulunamadı: " + P(d, "MalzemeKodu");
            string ambar = (P(op, "AmbarKodu") ?? "").Trim();
            if (!Kayitlar(master, "ambarlar").Any(a => string.Equals(Program.Str(a, "Kodu"), ambar, StringComparison.OrdinalIgnoreCase)))
                return "Hata: Ambar bulunamadı: " + ambar;
            string belgeId = P(op, "BelgeId"), turu = P(op, "BelgeTuru");

            var satislar = Program.Array(state, "satislar");
            var onceki = satislar.OfType<JsonObject>().FirstOrDefault(s => Program.Str(s, "AmbarKodu") == ambar && Program.Str(s, "BelgeId") == belgeId && Program.Str(s, "BelgeTuru") == turu);
            if (onceki != null) return "OK Daha önce kaydedildi, merkez belge no " + Program.Str(onceki, "MerkezNo");

            decimal toplam = detaylar.Sum(d => D(d, "GenelTutar"));
            string merkezNo = ambar + "-" + (satislar.Count + 1).ToString("D6", CultureInfo.InvariantCulture);
            Directory.CreateDirectory(receivedDir);
            string dosya = "Satis_" + Dosya(ambar) + "_" + merkezNo + ".xml";
            File.WriteAllText(Path.Combine(receivedDir, dosya), op.ToString());
            satislar.Add(new JsonObject
            {
                ["MerkezNo"] = merkezNo, ["Islem"] = ad, ["AmbarKodu"] = ambar, ["BelgeId"] = belgeId, ["BelgeTuru"] = turu, ["No"] = P(op, "No"),
                ["Tarih"] = P(op, "tarih"), ["CariKodu"] = P(op, "CariKodu"), ["Satir"] = detaylar.Count, ["GenelTutar"] = toplam,
                ["Veresiye"] = B(op, "Veresiye"), ["AlinmaZamani"] = Simdi(), ["Dosya"] = dosya,
            });
            return "OK Kaydedildi, merkez belge no " + merkezNo;
        }

        string GunSonu(XElement op, bool plasiyerTanimli)
        {
            if (!plasiyerTanimli) return "Hata: Plasiyer kodu tanımlı değil: " + P(op, "PlasiyerKodu");
            string ambar = (P(op, "AmbarKodu") ?? "").Trim();
            DateTime gun = (Tarih(P(op, "tarih")) ?? DateTime.Today).Date;
            var gunun = Program.Array(state, "satislar").OfType<JsonObject>()
                .Where(s => Program.Str(s, "AmbarKodu") == ambar && Tarih(Program.Str(s, "Tarih"))?.Date == gun).ToList();
            decimal toplam = gunun.Sum(s => decimal.Parse(Program.Str(s, "GenelTutar"), CultureInfo.InvariantCulture));
            var kayit = new JsonObject
            {
                ["AmbarKodu"] = ambar, ["Gun"] = gun.ToString("yyyy-MM-dd"), ["PlasiyerKodu"] = P(op, "PlasiyerKodu"),
                ["BelgeSayisi"] = gunun.Count, ["GenelTutar"] = toplam, ["AlinmaZamani"] = Simdi(),
            };
            Program.Array(state, "gunSonlari").Add(kayit);
            Directory.CreateDirectory(receivedDir);
            File.WriteAllText(Path.Combine(receivedDir, "GunSonu_" + Dosya(ambar) + "_" + gun.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".xml"), op.ToString());
            return string.Format(CultureInfo.InvariantCulture, "OK Gün sonu alındı: {0:dd.MM.yyyy}, {1} belge, toplam {2:0.00}", gun, gunun.Count, toplam);
        }

        static string Dosya(string s) { return string.Concat((s ?? "").Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '_')); }

        // ---- XML ----

        static string Sonuc(string ad, string deger)
        {
            return deger == null ? "" : "<" + ad + "Result>" + SecurityElement.Escape(deger) + "</" + ad + "Result>";
        }

        static string Liste(string ad, string eleman, IEnumerable<JsonObject> kayitlar, DateTime varsayilanZaman)
        {
            var sb = new StringBuilder("<" + ad + "Result>");
            foreach (var k in kayitlar ?? Enumerable.Empty<JsonObject>()) sb.Append(Kayit(eleman, k, varsayilanZaman));
            return sb.Append("</" + ad + "Result>").ToString();
        }

        static string Nesne(string ad, JsonObject k)
        {
            return k == null ? "" : Kayit(ad + "Result", k, DateTime.MinValue);
        }

        static string Kayit(string eleman, JsonObject k, DateTime varsayilanZaman)
        {
            var sb = new StringBuilder("<" + eleman + ">");
            IEnumerable<string> alanlar = Kontratlar.TryGetValue(eleman, out string tanim) ? tanim.Split(' ') : k.Select(p => p.Key);
            foreach (string alan in alanlar)
            {
                string[] p = alan.Split(':');
                string tur = p.Length > 1 ? p[1] : "s";
                string deger = Program.Str(k, p[0]);
                if (tur == "s" && deger == null) continue;
                if (tur == "i") deger = ((int)decimal.Parse(deger ?? "0", CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
                else if (tur == "d") deger = decimal.Parse(deger ?? "0", NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                else if (tur == "b") deger = deger == "true" ? "true" : "false";
                else if (tur == "t") deger = Zaman(Tarih(deger) ?? varsayilanZaman);
                sb.Append('<').Append(p[0]).Append('>').Append(SecurityElement.Escape(deger)).Append("</").Append(p[0]).Append('>');
            }
            return sb.Append("</" + eleman + ">").ToString();
        }

        // ---- market administration ----

        /// <summary>The market an operation names, by warehouse code, else by market customer code; a new warehouse code adds one.</summary>
        JsonObject Market(XElement op, bool ekle = true)
        {
            string ambar = (P(op, "AmbarKodu") ?? "").Trim(), cari = (P(op, "MarketCariKodu") ?? "").Trim();
            var marketler = Program.Object(state, "marketler");
            JsonObject m = ambar.Length > 0 ? marketler[ambar] as JsonObject
                : marketler.Select(x => x.Value as JsonObject).FirstOrDefault(x => cari.Length > 0 && Program.Str(x, "MarketCariKodu") == cari);
            if (m == null && ekle && ambar.Length > 0) marketler[ambar] = m = new JsonObject { ["AmbarKodu"] = ambar };
            if (m != null && cari.Length > 0) m["MarketCariKodu"] = cari;
            return m;
        }

        static bool AyniMarket(JsonObject kayit, JsonObject market)
        {
            return market != null && Program.Str(kayit, "AmbarKodu") == Program.Str(market, "AmbarKodu");
        }

        int YeniId(string sayac)
        {
            var sayaclar = Program.Object(state, "sayaclar");
            int id = (int)(sayaclar[sayac]?.GetValue<int>() ?? 0) + 1;
            sayaclar[sayac] = id;
            return id;
        }

        static string Sonuc(string ad, bool deger) { return Sonuc(ad, deger ? "true" : "false"); }

        static void Yaz(JsonObject m, string alan, string deger) { if (deger != null) m[alan] = deger; }

        string Yonetim(string ad, XElement op, JsonObject master)
        {
            string simdi = Simdi();
            switch (ad)
            {
                case "MarketDurumBildir":
                    {
                        var m = Market(op);
                        if (m == null) throw new Fault("AmbarKodu gerekli.");
                        string durum = P(op, "Durum") ?? "";
                        m["SonGorulmeZamani"] = simdi;
                        Yaz(m, "MarketVersiyon", P(op, "Versiyon"));
                        m["SonDurum"] = durum;
                        if (durum == "ACILIS" && Tarih(Program.Str(m, "IlkAcilisZamani"))?.Date != DateTime.Today) m["IlkAcilisZamani"] = simdi;
                        if (durum == "KAPANIS") m["SonKapanisZamani"] = simdi;
                        if (durum == "BILGI_AL") m["SonBilgiAlmaZamani"] = simdi;
                        if (!string.IsNullOrWhiteSpace(P(op, "AnyDeskId")))
                        {
                            m["AnyDeskId"] = P(op, "AnyDeskId");
                            m["AnyDeskDurum"] = durum;
                            m["AnyDeskHazir"] = true;
                            m["AnyDeskSonKontrolZamani"] = simdi;
                            m["AnyDeskSonBasariliZamani"] = simdi;
                        }
                        return "";
                    }
                case "MarketConfigDurumBildir":
                    {
                        var m = Market(op);
                        if (m != null) m["SonConfigGuncellemeZamani"] = Zaman(Tarih(P(op, "SonDegisiklikZamani")) ?? DateTime.Now);
                        return "";
                    }
                case "MarketSenkronSaglikBildir":
                    {
                        var m = Market(op);
                        if (m == null) return "";
                        bool basarili = B(op, "Basarili");
                        string islem = (P(op, "IslemTipi") ?? "").ToUpperInvariant().Replace("_", "").Replace(" ", "");
                        string bitis = Zaman(Tarih(P(op, "BitisZamani")) ?? DateTime.Now);
                        m["SonSenkronIslem"] = P(op, "IslemTipi");
                        m["SonSenkronDurum"] = basarili ? "BASARILI" : "HATA";
                        m["SonSenkronZamani"] = bitis;
                        m["SonGorulmeZamani"] = simdi;
                        foreach (string alan in new[] { "OdemeExeVersiyon", "OrderHookVersiyon", "SqlServerAdi", "SqlDatabaseAdi" }) Yaz(m, alan, P(op, alan));
                        Yaz(m, "SonPerformansOzeti", P(op, "PerformansOzeti"));
                        if (islem == "BILGIAL")
                        {
                            m["SonDenemeTarihi"] = bitis;
                            m["SonBilgiAlSureSaniye"] = I(op, "SureSaniye");
                            Yaz(m, "SonBilgiAlOzet", P(op, "Ozet"));
                            m["SonBasariDurumu"] = basarili ? "BASARILI" : "HATA";
                            if (basarili) { m["SonBilgiAlmaZamani"] = bitis; m["SonBasariliBilgiAlTarihi"] = bitis; }
                            else m["SonHataMesajiSenkron"] = P(op, "Mesaj");
                        }
                        if (islem == "BILGIGONDER")
                        {
                            m["SonBilgiGonderSureSaniye"] = I(op, "SureSaniye");
                            Yaz(m, "SonBilgiGonderOzet", P(op, "Ozet"));
                            if (basarili) m["SonBilgiGondermeZamani"] = bitis;
                        }
                        if (!basarili)
                        {
                            m["SonHataMesaji"] = P(op, "Mesaj");
                            m["BasarisizBildirimAdedi"] = (int)decimal.Parse(Program.Str(m, "BasarisizBildirimAdedi") ?? "0", CultureInfo.InvariantCulture) + 1;
                            Program.Array(m, "HataZamanlari").Add(simdi);
                        }
                        return "";
                    }
                case "MarketDurumlariniGetir":
                    return Liste(ad, "MarketDurumItem", MarketDurumlari(master, P(op, "SirketKodu")), DateTime.MinValue);
                case "MarketAdminSil":
                    {
                        var m = Market(op, false);
                        if (m != null) Program.Object(state, "marketler").Remove(Program.Str(m, "AmbarKodu"));
                        return Sonuc(ad, m != null);
                    }
                case "MarketKonumGuncelle":
                    {
                        var m = Market(op);
                        if (m == null || string.IsNullOrWhiteSpace(P(op, "Enlem")) || string.IsNullOrWhiteSpace(P(op, "Boylam"))) return Sonuc(ad, false);
                        m["Enlem"] = P(op, "Enlem");
                        m["Boylam"] = P(op, "Boylam");
                        m["KonumAdres"] = P(op, "KonumAdres") ?? "";
                        m["KonumGuncellemeZamani"] = simdi;
                        return Sonuc(ad, true);
                    }
                case "MarketBilgiAlTetikle":
                case "MarketGuncellemeTetikle":
                    {
                        var m = Market(op);
                        if (m == null) return Sonuc(ad, false);
                        string tur = ad == "MarketBilgiAlTetikle" ? "BilgiAl" : "Guncelleme";
                        m["Son" + tur + "TetikZamani"] = simdi;
                        m["Son" + tur + "TetikMesaj"] = ad == "MarketGuncellemeTetikle" ? "GUNCELLEME" : B(op, "TamBilgiAl") ? "TAM_BILGI_AL" : "DEGISENLERI_AL";
                        m[tur == "BilgiAl" ? "SonBilgiAlTetikDurum" : "SonGuncellemeDurum"] = "Bekliyor: merkezden tetiklendi";
                        return Sonuc(ad, true);
                    }
                case "MarketBilgiAlTetikKontrol":
                case "MarketGuncellemeTetikKontrol":
                    {
                        var m = Market(op);
                        string tur = ad == "MarketBilgiAlTetikKontrol" ? "BilgiAl" : "Guncelleme";
                        if (m != null) m["SonGorulmeZamani"] = simdi;
                        DateTime? tetik = Tarih(Program.Str(m, "Son" + tur + "TetikZamani")), islendi = Tarih(Program.Str(m, "Son" + tur + "TetikIslendiZamani"));
                        bool var = tetik != null && (islendi == null || islendi < tetik);
                        return Nesne(ad, new JsonObject { ["TetikVar"] = var, ["Mesaj"] = var ? Program.Str(m, "Son" + tur + "TetikMesaj") : "" });
                    }
                case "MarketBilgiAlTetikIslendi":
                case "MarketGuncellemeTetikIslendi":
                    {
                        var m = Market(op);
                        if (m == null) return "";
                        string tur = ad == "MarketBilgiAlTetikIslendi" ? "BilgiAl" : "Guncelleme";
                        m["Son" + tur + "TetikIslendiZamani"] = simdi;
                        m[tur == "BilgiAl" ? "SonBilgiAlTetikDurum" : "SonGuncellemeDurum"] = (B(op, "Basarili") ? "Tamamlandı: " : "Hata: ") + P(op, "Mesaj");
                        return "";
                    }
                case "MarketBilgiAlDurumBildir":
                    {
                        var m = Market(op);
                        if (m != null) m["SonBilgiAlTetikDurum"] = P(op, "Durum") ?? "";
                        return "";
                    }
                case "MarketGuncellemeDurumBildir":
                    {
                        var m = Market(op);
                        if (m == null) return "";
                        m["SonGuncellemeDurum"] = P(op, "Durum") ?? "";
                        m["SonGuncellemeKontrolZamani"] = simdi;
                        if (B(op, "CalismaZamaniYaz")) m["SonGuncellemeCalismaZamani"] = simdi;
                        return "";
                    }
                case "MarketBildirimGonder":
                    {
                        var m = Market(op);
                        if (m == null || string.IsNullOrWhiteSpace(P(op, "Mesaj"))) return Sonuc(ad, false);
                        Program.Array(state, "bildirimler").Add(new JsonObject
                        {
                            ["Id"] = YeniId("bildirim"), ["AmbarKodu"] = Program.Str(m, "AmbarKodu"), ["MarketCariKodu"] = Program.Str(m, "MarketCariKodu"),
                            ["GonderimZamani"] = simdi, ["GonderenKullanici"] = P(op, "PlasiyerKodu"), ["Mesaj"] = P(op, "Mesaj"),
                        });
                        m["AdminBildirimZamani"] = simdi;
                        m.Remove("AdminBildirimOkunduZamani");
                        return Sonuc(ad, true);
                    }
                case "MarketBildirimKontrol":
                    {
                        var m = Market(op);
                        var b = Okunmamislar(m).FirstOrDefault();
                        return Nesne(ad, new JsonObject { ["BildirimVar"] = b != null, ["MarketCariKodu"] = Program.Str(m, "MarketCariKodu") ?? "", ["Mesaj"] = Program.Str(b, "Mesaj") ?? "" });
                    }
                case "MarketBildirimOkundu":
                    {
                        var m = Market(op);
                        // The notice MarketBildirimKontrol handed out is the oldest unread one; only it is read.
                        foreach (var b in Okunmamislar(m).Take(1).ToList())
                        {
                            b["OkunduZamani"] = simdi;
                            b["OkuyanKullaniciKodu"] = P(op, "OkuyanKullaniciKodu");
                            b["OkuyanKullaniciAdi"] = P(op, "OkuyanKullaniciAdi");
                        }
                        if (m != null)
                        {
                            m["AdminBildirimOkunduZamani"] = simdi;
                            m["AdminBildirimOkuyanKodu"] = P(op, "OkuyanKullaniciKodu");
                            m["AdminBildirimOkuyanAdi"] = P(op, "OkuyanKullaniciAdi");
                        }
                        return "";
                    }
                case "MarketBildirimGecmisiGetir":
                    {
                        var m = Market(op, false);
                        var liste = Program.Array(state, "bildirimler").OfType<JsonObject>().Where(b => AyniMarket(b, m)).Reverse();
                        int max = I(op, "MaxKayit");
                        return Liste(ad, "BildirimGecmisiItem", max > 0 ? liste.Take(max) : liste, DateTime.MinValue);
                    }
                case "MarketSqlKomutGonder":
                    {
                        var m = Market(op);
                        string sql = P(op, "SqlMetni");
                        if (m == null || string.IsNullOrWhiteSpace(sql))
                            return Nesne(ad, new JsonObject { ["KomutId"] = 0, ["Basarili"] = 0, ["Mesaj"] = m == null ? "Market bulunamadı." : "SQL metni boş." });
                        int id = YeniId("sqlKomut");
                        Program.Array(state, "sqlKomutlari").Add(new JsonObject
                        {
                            ["Id"] = id, ["AmbarKodu"] = Program.Str(m, "AmbarKodu"), ["SqlMetni"] = sql, ["Durum"] = "BEKLIYOR",
                            ["GonderenKodu"] = P(op, "PlasiyerKodu"), ["GonderimZamani"] = simdi,
                        });
                        return Nesne(ad, new JsonObject { ["KomutId"] = id, ["Basarili"] = 1, ["Mesaj"] = "Komut kuyruğa alındı (No " + id + ")." });
                    }
                case "MarketSqlKomutKontrol":
                    {
                        var m = Market(op);
                        var k = Program.Array(state, "sqlKomutlari").OfType<JsonObject>().FirstOrDefault(x => AyniMarket(x, m) && Program.Str(x, "Durum") == "BEKLIYOR");
                        if (k == null) return Nesne(ad, new JsonObject { ["KomutVar"] = false });
                        k["Durum"] = "ISLENIYOR";
                        k["TeslimZamani"] = simdi;
                        return Nesne(ad, new JsonObject { ["KomutVar"] = true, ["Id"] = Program.Str(k, "Id"), ["SqlMetni"] = Program.Str(k, "SqlMetni") });
                    }
                case "MarketSqlKomutSonucBildir":
                    {
                        var k = SqlKomutu(op);
                        if (k == null) return "";
                        k["Durum"] = B(op, "Basarili") ? "TAMAMLANDI" : "HATA";
                        k["SonucMetni"] = P(op, "SonucMetni");
                        k["HataMesaji"] = P(op, "HataMesaji");
                        k["EtkilenenSatir"] = I(op, "EtkilenenSatir");
                        k["SonucZamani"] = simdi;
                        return "";
                    }
                case "MarketSqlKomutSonucGetir":
                    {
                        var k = SqlKomutu(op);
                        string durum = Program.Str(k, "Durum") ?? "BULUNAMADI";
                        return Nesne(ad, new JsonObject
                        {
                            ["Tamamlandi"] = durum == "TAMAMLANDI" || durum == "HATA", ["Durum"] = durum,
                            ["HataMesaji"] = Program.Str(k, "HataMesaji") ?? "", ["SonucMetni"] = Program.Str(k, "SonucMetni") ?? "",
                        });
                    }
                case "MarketIndirimOnayTalebiOlustur":
                    {
                        var m = Market(op);
                        if (m == null || D(op, "UygulananIndirimOrani") <= 0)
                            return Nesne(ad, new JsonObject { ["Basarili"] = false, ["TalepId"] = 0, ["Mesaj"] = m == null ? "Market bulunamadı." : "İndirim oranı geçersiz." });
                        int id = YeniId("indirimTalebi");
                        var talep = new JsonObject { ["Id"] = id, ["AmbarKodu"] = Program.Str(m, "AmbarKodu"), ["MarketCariKodu"] = Program.Str(m, "MarketCariKodu") };
                        foreach (string alan in new[] { "KasaKodu", "PlasiyerKodu", "KullaniciKodu", "KullaniciAdi", "FisNo", "MaxIndirimOrani", "UygulananIndirimOrani", "IndirimTutari", "ToplamTutar" })
                            talep[alan] = P(op, alan);
                        talep["Durum"] = "Bekliyor";
                        talep["OnayKodu"] = System.Security.Cryptography.RandomNumberGenerator.GetInt32(10000000, 100000000).ToString(CultureInfo.InvariantCulture);
                        talep["TalepZamani"] = simdi;
                        Program.Array(state, "indirimTalepleri").Add(talep);
                        return Nesne(ad, new JsonObject { ["Basarili"] = true, ["TalepId"] = id, ["Mesaj"] = "Talep merkeze iletildi (No " + id + ")." });
                    }
                case "MarketIndirimOnayKoduDogrula":
                    {
                        var m = Market(op, false);
                        var t = Program.Array(state, "indirimTalepleri").OfType<JsonObject>().FirstOrDefault(x => Program.Str(x, "Id") == I(op, "TalepId").ToString(CultureInfo.InvariantCulture));
                        string hata = t == null || (m != null && !AyniMarket(t, m)) ? "Talep bulunamadı."
                            : Program.Str(t, "Durum") != "Bekliyor" ? "Bu talep için kod daha önce kullanıldı."
                            : Program.Str(t, "OnayKodu") != (P(op, "OnayKodu") ?? "").Trim() ? "İndirim yetki kodu hatalı." : null;
                        if (hata != null)
                        {
                            if (t != null) t["HataMesaji"] = hata;
                            return Nesne(ad, new JsonObject { ["Basarili"] = false, ["Mesaj"] = hata });
                        }
                        t["Durum"] = "Kullanıldı";
                        t["OnayZamani"] = simdi;
                        t["KullanildiZamani"] = simdi;
                        return Nesne(ad, new JsonObject { ["Basarili"] = true, ["Mesaj"] = "İndirim onaylandı." });
                    }
                case "MarketIndirimOnayTalepleriGetir":
                    {
                        var m = Market(op, false);
                        bool filtre = !string.IsNullOrWhiteSpace(P(op, "AmbarKodu")) || !string.IsNullOrWhiteSpace(P(op, "MarketCariKodu"));
                        var liste = Program.Array(state, "indirimTalepleri").OfType<JsonObject>().Where(t => !filtre || AyniMarket(t, m)).Reverse();
                        int max = I(op, "MaxKayit");
                        return Liste(ad, "MarketIndirimOnayTalepItem", max > 0 ? liste.Take(max) : liste, DateTime.MinValue);
                    }
            }
            return null;
        }

        IEnumerable<JsonObject> Okunmamislar(JsonObject m)
        {
            return Program.Array(state, "bildirimler").OfType<JsonObject>().Where(b => AyniMarket(b, m) && b["OkunduZamani"] == null);
        }

        JsonObject SqlKomutu(XElement op)
        {
            string id = I(op, "KomutId").ToString(CultureInfo.InvariantCulture);
            return Program.Array(state, "sqlKomutlari").OfType<JsonObject>().FirstOrDefault(x => Program.Str(x, "Id") == id);
        }

        /// <summary>
        /// Every warehouse of the data file (of the company, when both name one) and every market that reported,
        /// with what was last reported and the figures worked out from it.
        /// </summary>
        IEnumerable<JsonObject> MarketDurumlari(JsonObject master, string sirketKodu)
        {
            var marketler = Program.Object(state, "marketler");
            var ambarlar = Kayitlar(master, "ambarlar")
                .Where(a => string.IsNullOrWhiteSpace(sirketKodu) || a["SirketKodu"] == null || Program.Str(a, "SirketKodu") == sirketKodu).ToList();
            var kodlar = ambarlar.Select(a => Program.Str(a, "Kodu")).Concat(marketler.Select(x => x.Key)).Distinct().ToList();
            var simdi = DateTime.Now;
            foreach (string kod in kodlar)
            {
                var m = (marketler[kod] as JsonObject)?.DeepClone() as JsonObject ?? new JsonObject();
                var a = ambarlar.FirstOrDefault(x => Program.Str(x, "Kodu") == kod);
                m["AmbarKodu"] = kod;
                Yaz(m, "AmbarAdi", Program.Str(a, "Adi"));
                Yaz(m, "AmbarOzelKod", Program.Str(a, "OzelKod"));
                Yaz(m, "OdemeAmbarKodu", Program.Str(a, "OdemeAmbarKodu"));
                if (m["MarketCariKodu"] == null) Yaz(m, "MarketCariKodu", Program.Str(a, "MarketCariKodu"));
                m["KapaliMi"] = Program.Str(a, "Kapali") == "true";
                DateTime? gorulme = Tarih(Program.Str(m, "SonGorulmeZamani")), bilgiAl = Tarih(Program.Str(m, "SonBilgiAlmaZamani"));
                m["Cevrimici"] = gorulme != null && simdi - gorulme.Value < TimeSpan.FromMinutes(5);
                m["GecikmeDakika"] = gorulme == null ? 0 : (int)(simdi - gorulme.Value).TotalMinutes;
                m["Son5DkBilgiAlindi"] = bilgiAl != null && simdi - bilgiAl.Value < TimeSpan.FromMinutes(5);
                m["BekleyenBildirimVar"] = Okunmamislar(m).Any();
                m["Son24SaatHataAdedi"] = (m["HataZamanlari"] as JsonArray ?? new JsonArray()).Count(z => Tarih((string)z) > simdi.AddHours(-24));
                yield return m;
            }
        }
    }
}

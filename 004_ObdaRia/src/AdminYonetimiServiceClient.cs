/*
 * A static SOAP client where each public method names one service operation and passes its
 * parameters as name/value pairs to Cagir. Cagir writes the envelope, posts it to the endpoint
 * that ServisAdresi reads from the config on every call, and returns the operation's "…Result"
 * element. Bool, Liste and Nesne then turn that element into a value: a flag, a list of items, or
 * one result object filled by reflection. Nothing is cached between calls, so the methods can be
 * called from any thread in any order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Market administration calls to the head-office web service: SOAP 1.1 over HTTP to the
/// RetailServiceSoap endpoint address of the program's config, the same way FormBilgiAl calls
/// AmbarlariGetir by hand. Every operation is an element in http://tempuri.org/ carrying the
/// service login and the named parameters below; the answer is read from its "…Result" element.
/// A transport error or a SOAP fault throws, so a caller only marks the service online after a
/// call that went through.
/// </summary>
public static class AdminYonetimiServiceClient
{
	private const string ServisNamespace = "http://tempuri.org/";

	/// <summary>
	/// Applied to both Timeout and ReadWriteTimeout, so connecting and reading each get 30 seconds
	/// on their own.
	/// </summary>
	private const int TimeoutMs = 30000;

	/// <summary>
	/// Nesne fills this by reflection, matching each property name exactly against an element name
	/// in the answer, so renaming a property stops it being filled without any error.
	/// </summary>
	public class MarketDurumItem
	{
		public string AmbarKodu { get; set; }
		public string AmbarAdi { get; set; }
		public string AmbarOzelKod { get; set; }
		public bool KapaliMi { get; set; }

		private string takipAmbarKodu;

		/// <summary>The warehouse code the market reports under; its own code when not sent.</summary>
		public string TakipAmbarKodu
		{
			// A null, empty or blank value falls back, e.g. takip "" with AmbarKodu "M01" reads as
			// "M01".
			get { return string.IsNullOrWhiteSpace(takipAmbarKodu) ? AmbarKodu : takipAmbarKodu; }
			set { takipAmbarKodu = value; }
		}

		public string MarketCariKodu { get; set; }
		public string OdemeAmbarKodu { get; set; }
		public bool Cevrimici { get; set; }
		public int GecikmeDakika { get; set; }
		public DateTime? SonGorulmeZamani { get; set; }
		public DateTime? IlkAcilisZamani { get; set; }
		public DateTime? SonKapanisZamani { get; set; }
		public DateTime? SonBilgiAlmaZamani { get; set; }
		public DateTime? SonBilgiGondermeZamani { get; set; }
		public DateTime? SonConfigGuncellemeZamani { get; set; }
		public string MarketVersiyon { get; set; }
		public DateTime? SonBilgiAlTetikZamani { get; set; }
		public DateTime? SonBilgiAlTetikIslendiZamani { get; set; }
		public string SonBilgiAlTetikDurum { get; set; }
		public bool Son5DkBilgiAlindi { get; set; }
		public string SonHataMesaji { get; set; }
		public int BasarisizBildirimAdedi { get; set; }
		public int Son24SaatHataAdedi { get; set; }
		public bool BekleyenBildirimVar { get; set; }
		public DateTime? SonGuncellemeKontrolZamani { get; set; }
		public DateTime? SonGuncellemeCalismaZamani { get; set; }
		public DateTime? SonGuncellemeTetikZamani { get; set; }
		public DateTime? SonGuncellemeTetikIslendiZamani { get; set; }
		public string SonGuncellemeDurum { get; set; }
		public DateTime? AdminBildirimZamani { get; set; }
		public DateTime? AdminBildirimOkunduZamani { get; set; }
		public string AdminBildirimOkuyanKodu { get; set; }
		public string AdminBildirimOkuyanAdi { get; set; }
		public string AnyDeskId { get; set; }
		public bool AnyDeskHazir { get; set; }
		public string AnyDeskDurum { get; set; }
		public DateTime? AnyDeskSonKontrolZamani { get; set; }
		public DateTime? AnyDeskSonBasariliZamani { get; set; }
		public string Enlem { get; set; }
		public string Boylam { get; set; }
		public string KonumAdres { get; set; }
		public DateTime? KonumGuncellemeZamani { get; set; }
		public string SonSenkronIslem { get; set; }
		public string SonSenkronDurum { get; set; }
		public DateTime? SonSenkronZamani { get; set; }
		public int SonBilgiAlSureSaniye { get; set; }
		public string SonBilgiAlOzet { get; set; }
		public int SonBilgiGonderSureSaniye { get; set; }
		public string SonBilgiGonderOzet { get; set; }
		public string OdemeExeVersiyon { get; set; }
		public string OrderHookVersiyon { get; set; }
		public string SqlServerAdi { get; set; }
		public string SqlDatabaseAdi { get; set; }
		public string SonPerformansOzeti { get; set; }
		public DateTime? SonBasariliBilgiAlTarihi { get; set; }
		public DateTime? SonDenemeTarihi { get; set; }
		public string SonBasariDurumu { get; set; }
		public int SonUrunSayisi { get; set; }
		public int SonFiyatSayisi { get; set; }
		public int SonBarkodSayisi { get; set; }
		public string SonHataMesajiSenkron { get; set; }

		/// <summary>Closed by the head office, or by a "KAPALI"/"PASİF" special code on its warehouse.</summary>
		public bool KapaliMiEfektif
		{
			// The special code is checked on every read, so changing AmbarOzelKod takes effect at
			// once without reloading.
			get { return KapaliMi || OzelKodIleKapaliMi(AmbarOzelKod); }
		}

		public bool KonumVar
		{
			// Both coordinates must be non-blank text; they are not parsed or range-checked here.
			get { return !string.IsNullOrWhiteSpace(Enlem) && !string.IsNullOrWhiteSpace(Boylam); }
		}

		public static bool OzelKodIleKapaliMi(string ozelKod)
		{
			// İ and ı are mapped first because ToUpperInvariant leaves 'İ' as it is, e.g. " Pasİf
			// " becomes "PASIF" and "kapalı" becomes "KAPALI"; null counts as not closed.
			string kod = (ozelKod ?? string.Empty).Trim().Replace('İ', 'I').Replace('ı', 'i').ToUpperInvariant();
			return kod == "KAPALI" || kod == "PASIF";
		}
	}

	/// <summary>
	/// Its DateTime properties are not nullable, so a nil or blank time in the answer leaves
	/// DateTime.MinValue.
	/// </summary>
	public class MarketIndirimOnayTalepItem
	{
		public int Id { get; set; }
		public string MarketCariKodu { get; set; }
		public string AmbarKodu { get; set; }
		public string KasaKodu { get; set; }
		public string PlasiyerKodu { get; set; }
		public string KullaniciKodu { get; set; }
		public string KullaniciAdi { get; set; }
		public string FisNo { get; set; }
		public decimal MaxIndirimOrani { get; set; }
		public decimal UygulananIndirimOrani { get; set; }
		public decimal IndirimTutari { get; set; }
		public decimal ToplamTutar { get; set; }
		public string Durum { get; set; }
		public string OnayKodu { get; set; }
		public DateTime TalepZamani { get; set; }
		public DateTime OnayZamani { get; set; }
		public DateTime KullanildiZamani { get; set; }
		public string HataMesaji { get; set; }
	}

	public class TriggerKontrolSonuc
	{
		public bool TetikVar { get; set; }
		public string Mesaj { get; set; }
	}

	public class BildirimKontrolSonuc
	{
		public bool BildirimVar { get; set; }
		public string MarketCariKodu { get; set; }
		public string Mesaj { get; set; }
	}

	public class BildirimGecmisiItem
	{
		public DateTime GonderimZamani { get; set; }
		public string GonderenKullanici { get; set; }
		public string Mesaj { get; set; }
		public DateTime? OkunduZamani { get; set; }
		public string OkuyanKullaniciKodu { get; set; }
		public string OkuyanKullaniciAdi { get; set; }
	}

	public class SqlKomutKontrolSonuc
	{
		public bool KomutVar { get; set; }
		public int Id { get; set; }
		public string SqlMetni { get; set; }
	}

	public class SqlKomutGonderSonuc
	{
		public int KomutId { get; set; }
		/// <summary>1 when the command was queued.</summary>
		public int Basarili { get; set; }
		public string Mesaj { get; set; }
	}

	public class SqlKomutSonuc
	{
		public bool Tamamlandi { get; set; }
		public string Durum { get; set; }
		public string HataMesaji { get; set; }
		public string SonucMetni { get; set; }
	}

	public class IndirimOnayTalebiSonuc
	{
		public bool Basarili { get; set; }
		public int TalepId { get; set; }
		public string Mesaj { get; set; }
	}

	public class IndirimOnayDogrulamaSonuc
	{
		public bool Basarili { get; set; }
		public string Mesaj { get; set; }
	}

	// ---- Head-office console (FormAdminYonetimi, FormMarketIslemleri, FormMarketKonum, FormMarketSqlKomut) ----

	public static List<MarketDurumItem> MarketDurumlariniGetir(string plasiyerKodu, string sirketKodu)
	{
		// Each child of the Result element becomes one item; a null sirketKodu leaves the
		// SirketKodu element out of the request.
		return Liste<MarketDurumItem>(Cagir("MarketDurumlariniGetir", plasiyerKodu, "SirketKodu", sirketKodu));
	}

	public static bool MarketBilgiAlTetikle(string plasiyerKodu, string ambarKodu, string marketCariKodu, bool tamBilgiAl)
	{
		// Returns false when the service sends no Result element; tamBilgiAl is written as "true"
		// or "false".
		return Bool(Cagir("MarketBilgiAlTetikle", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "TamBilgiAl", tamBilgiAl));
	}

	public static bool MarketGuncellemeTetikle(string plasiyerKodu, string ambarKodu, string marketCariKodu)
	{
		return Bool(Cagir("MarketGuncellemeTetikle", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu));
	}

	public static bool MarketBildirimGonder(string plasiyerKodu, string ambarKodu, string mesaj, string marketCariKodu)
	{
		return Bool(Cagir("MarketBildirimGonder", plasiyerKodu, "AmbarKodu", ambarKodu, "Mesaj", mesaj, "MarketCariKodu", marketCariKodu));
	}

	public static bool MarketKonumGuncelle(string plasiyerKodu, string ambarKodu, string marketCariKodu, string enlem, string boylam, string konumAdres)
	{
		return Bool(Cagir("MarketKonumGuncelle", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "Enlem", enlem, "Boylam", boylam, "KonumAdres", konumAdres));
	}

	public static bool MarketAdminSil(string plasiyerKodu, string ambarKodu, string marketCariKodu, string sirketKodu)
	{
		return Bool(Cagir("MarketAdminSil", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "SirketKodu", sirketKodu));
	}

	public static List<BildirimGecmisiItem> MarketBildirimGecmisiGetir(string plasiyerKodu, string ambarKodu, int maxKayit, string marketCariKodu)
	{
		return Liste<BildirimGecmisiItem>(Cagir("MarketBildirimGecmisiGetir", plasiyerKodu, "AmbarKodu", ambarKodu, "MaxKayit", maxKayit, "MarketCariKodu", marketCariKodu));
	}

	public static SqlKomutGonderSonuc MarketSqlKomutGonder(string plasiyerKodu, string ambarKodu, string marketCariKodu, string sqlMetni)
	{
		return Nesne<SqlKomutGonderSonuc>(Cagir("MarketSqlKomutGonder", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "SqlMetni", sqlMetni));
	}

	public static SqlKomutSonuc MarketSqlKomutSonucGetir(string plasiyerKodu, int komutId)
	{
		return Nesne<SqlKomutSonuc>(Cagir("MarketSqlKomutSonucGetir", plasiyerKodu, "KomutId", komutId));
	}

	public static List<MarketIndirimOnayTalepItem> MarketIndirimOnayTalepleriGetir(string plasiyerKodu, string ambarKodu, string marketCariKodu, int maxKayit)
	{
		return Liste<MarketIndirimOnayTalepItem>(Cagir("MarketIndirimOnayTalepleriGetir", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "MaxKayit", maxKayit));
	}

	// ---- The market side (FormMenu, FormBilgiAl, FormGuncelleme, FormHizliSatisBarkodYeni) ----

	public static void MarketDurumBildir(string plasiyerKodu, string ambarKodu, string versiyon, string durum, string marketCariKodu = null, string anyDeskId = null)
	{
		// Any Result element is ignored; only an exception reports failure, and optional null
		// arguments are not sent.
		Cagir("MarketDurumBildir", plasiyerKodu, "AmbarKodu", ambarKodu, "Versiyon", versiyon, "Durum", durum, "MarketCariKodu", marketCariKodu, "AnyDeskId", anyDeskId);
	}

	public static void MarketConfigDurumBildir(string plasiyerKodu, string ambarKodu, DateTime sonDegisiklikZamani, string marketCariKodu = null)
	{
		// The time is written with RoundtripKind, so a Local value carries its offset, a Utc one
		// ends in Z and an Unspecified one has no zone.
		Cagir("MarketConfigDurumBildir", plasiyerKodu, "AmbarKodu", ambarKodu, "SonDegisiklikZamani", sonDegisiklikZamani, "MarketCariKodu", marketCariKodu);
	}

	public static void MarketSenkronSaglikBildir(string plasiyerKodu, string ambarKodu, string islemTipi, bool basarili, string mesaj, string ozet, int sureSaniye,
		DateTime baslangicZamani, DateTime bitisZamani, string performansOzeti, string odemeExeVersiyon, string orderHookVersiyon, string sqlServerAdi, string sqlDatabaseAdi, string marketCariKodu = null)
	{
		Cagir("MarketSenkronSaglikBildir", plasiyerKodu, "AmbarKodu", ambarKodu, "IslemTipi", islemTipi, "Basarili", basarili, "Mesaj", mesaj, "Ozet", ozet,
			"SureSaniye", sureSaniye, "BaslangicZamani", baslangicZamani, "BitisZamani", bitisZamani, "PerformansOzeti", performansOzeti,
			"OdemeExeVersiyon", odemeExeVersiyon, "OrderHookVersiyon", orderHookVersiyon, "SqlServerAdi", sqlServerAdi, "SqlDatabaseAdi", sqlDatabaseAdi,
			"MarketCariKodu", marketCariKodu);
	}

	public static BildirimKontrolSonuc MarketBildirimKontrol(string plasiyerKodu, string ambarKodu, string marketCariKodu = null)
	{
		// Nesne gives null when no Result element comes back, so callers must check the result
		// before reading it.
		return Nesne<BildirimKontrolSonuc>(Cagir("MarketBildirimKontrol", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu));
	}

	public static void MarketBildirimOkundu(string plasiyerKodu, string ambarKodu, string marketCariKodu, int okuyanKullaniciId, string okuyanKullaniciKodu, string okuyanKullaniciAdi)
	{
		Cagir("MarketBildirimOkundu", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "OkuyanKullaniciId", okuyanKullaniciId,
			"OkuyanKullaniciKodu", okuyanKullaniciKodu, "OkuyanKullaniciAdi", okuyanKullaniciAdi);
	}

	public static TriggerKontrolSonuc MarketGuncellemeTetikKontrol(string plasiyerKodu, string ambarKodu, string marketCariKodu = null)
	{
		return Nesne<TriggerKontrolSonuc>(Cagir("MarketGuncellemeTetikKontrol", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu));
	}

	public static void MarketGuncellemeTetikIslendi(string plasiyerKodu, string ambarKodu, bool basarili, string mesaj, string marketCariKodu = null)
	{
		Cagir("MarketGuncellemeTetikIslendi", plasiyerKodu, "AmbarKodu", ambarKodu, "Basarili", basarili, "Mesaj", mesaj, "MarketCariKodu", marketCariKodu);
	}

	public static void MarketGuncellemeDurumBildir(string plasiyerKodu, string ambarKodu, string durum, bool calismaZamaniYaz, string marketCariKodu = null)
	{
		Cagir("MarketGuncellemeDurumBildir", plasiyerKodu, "AmbarKodu", ambarKodu, "Durum", durum, "CalismaZamaniYaz", calismaZamaniYaz, "MarketCariKodu", marketCariKodu);
	}

	public static TriggerKontrolSonuc MarketBilgiAlTetikKontrol(string plasiyerKodu, string ambarKodu, string marketCariKodu = null)
	{
		return Nesne<TriggerKontrolSonuc>(Cagir("MarketBilgiAlTetikKontrol", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu));
	}

	public static void MarketBilgiAlDurumBildir(string plasiyerKodu, string ambarKodu, string durum, string marketCariKodu = null)
	{
		Cagir("MarketBilgiAlDurumBildir", plasiyerKodu, "AmbarKodu", ambarKodu, "Durum", durum, "MarketCariKodu", marketCariKodu);
	}

	public static void MarketBilgiAlTetikIslendi(string plasiyerKodu, string ambarKodu, bool basarili, string mesaj, string marketCariKodu = null)
	{
		Cagir("MarketBilgiAlTetikIslendi", plasiyerKodu, "AmbarKodu", ambarKodu, "Basarili", basarili, "Mesaj", mesaj, "MarketCariKodu", marketCariKodu);
	}

	public static SqlKomutKontrolSonuc MarketSqlKomutKontrol(string plasiyerKodu, string ambarKodu, string marketCariKodu)
	{
		return Nesne<SqlKomutKontrolSonuc>(Cagir("MarketSqlKomutKontrol", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu));
	}

	public static void MarketSqlKomutSonucBildir(string plasiyerKodu, int komutId, bool basarili, string sonucMetni, string hataMesaji, int etkilenenSatir)
	{
		Cagir("MarketSqlKomutSonucBildir", plasiyerKodu, "KomutId", komutId, "Basarili", basarili, "SonucMetni", sonucMetni, "HataMesaji", hataMesaji, "EtkilenenSatir", etkilenenSatir);
	}

	public static IndirimOnayTalebiSonuc MarketIndirimOnayTalebiOlustur(string plasiyerKodu, string ambarKodu, string marketCariKodu, string kasaKodu, string kullaniciKodu,
		string kullaniciAdi, string fisNo, decimal maxIndirimOrani, decimal uygulananIndirimOrani, decimal indirimTutari, decimal toplamTutar)
	{
		// The decimals go through XmlConvert, so 12.5m is sent as "12.5" whatever the machine's
		// culture is.
		return Nesne<IndirimOnayTalebiSonuc>(Cagir("MarketIndirimOnayTalebiOlustur", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "KasaKodu", kasaKodu,
			"KullaniciKodu", kullaniciKodu, "KullaniciAdi", kullaniciAdi, "FisNo", fisNo, "MaxIndirimOrani", maxIndirimOrani,
			"UygulananIndirimOrani", uygulananIndirimOrani, "IndirimTutari", indirimTutari, "ToplamTutar", toplamTutar));
	}

	public static IndirimOnayDogrulamaSonuc MarketIndirimOnayKoduDogrula(string plasiyerKodu, string ambarKodu, string marketCariKodu, int talepId, string onayKodu)
	{
		return Nesne<IndirimOnayDogrulamaSonuc>(Cagir("MarketIndirimOnayKoduDogrula", plasiyerKodu, "AmbarKodu", ambarKodu, "MarketCariKodu", marketCariKodu, "TalepId", talepId, "OnayKodu", onayKodu));
	}

	// ---- SOAP over HTTP ----

	/// <summary>
	/// The RetailServiceSoap endpoint of the exe config (by name, or by a contract ending in
	/// RetailServiceSoap), read fresh on every call like FormBilgiAl does.
	/// </summary>
	private static string ServisAdresi()
	{
		// Refreshing first means an address edited in the config file after startup is used by the
		// next call.
		ConfigurationManager.RefreshSection("system.serviceModel");
		var grup = System.ServiceModel.Configuration.ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
		if (grup != null && grup.Client != null)
		{
			foreach (System.ServiceModel.Configuration.ChannelEndpointElement endpoint in grup.Client.Endpoints)
			{
				// The first matching endpoint in config order wins, whether it matched by name or
				// by a contract ending in RetailServiceSoap.
				if (endpoint.Name == "RetailServiceSoap" || (endpoint.Contract ?? string.Empty).EndsWith("RetailServiceSoap"))
				{
					return endpoint.Address.ToString();
				}
			}
		}
		// Thrown before any request is built; Cagir does not catch it, so the caller sees this
		// message.
		throw new InvalidOperationException("Config içinde 'RetailServiceSoap' servis adresi bulunamadı.");
	}

	/// <summary>
	/// Sends one operation. adDeger holds element name / value pairs after the plasiyer code;
	/// null values are left out. Returns the operation's "…Result" element, or null when the
	/// service sends none (void operations).
	/// </summary>
	private static XElement Cagir(string metot, string plasiyerKodu, params object[] adDeger)
	{
		StringBuilder govde = new StringBuilder();
		// The login and PlasiyerKodu always come first, in this order, before the named
		// parameters.
		govde.Append("      <UserName>SERVICE_USER</UserName>\r\n");
		govde.Append("      <Parola>SERVICE_PASSWORD</Parola>\r\n");
		// A null plasiyer code is sent as an empty element rather than left out.
		govde.Append("      <PlasiyerKodu>").Append(System.Security.SecurityElement.Escape(plasiyerKodu ?? string.Empty)).Append("</PlasiyerKodu>\r\n");
		// Steps two at a time; with an odd count the last name has no value and is skipped, e.g. 5
		// items give pairs (0,1) and (2,3) only.
		for (int i = 0; i + 1 < adDeger.Length; i += 2)
		{
			// Names must be strings; any other type throws InvalidCastException here.
			string ad = (string)adDeger[i];
			object deger = adDeger[i + 1];
			if (deger == null)
			{
				// A null value drops the whole element instead of sending it empty.
				continue;
			}
			// Only the value is escaped (&, <, >, quotes); the name goes in as written, so it must
			// already be a valid XML element name.
			govde.Append("      <").Append(ad).Append('>').Append(System.Security.SecurityElement.Escape(XmlDegeri(deger))).Append("</").Append(ad).Append(">\r\n");
		}

		// The operation element is in the default namespace, so its parameter children inherit
		// tempuri.org without prefixes.
		string soapEnvelope =
			"<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
			"<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n" +
			"  <soap:Body>\r\n" +
			"    <" + metot + " xmlns=\"" + ServisNamespace + "\">\r\n" +
			govde +
			"    </" + metot + ">\r\n" +
			"  </soap:Body>\r\n" +
			"</soap:Envelope>";

		// Because the endpoint is resolved per request, a missing endpoint fails every call, not
		// just the first.
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServisAdresi());
		request.Method = "POST";
		request.ContentType = "text/xml; charset=utf-8";
		request.Accept = "text/xml";
		// SOAP 1.1 needs the action quoted in this header, and it must equal namespace plus
		// operation name.
		request.Headers.Add("SOAPAction", "\"" + ServisNamespace + metot + "\"");
		request.Timeout = TimeoutMs;
		request.ReadWriteTimeout = TimeoutMs;
		// ContentLength is the UTF-8 byte count, not the character count; Turkish letters such as
		// ş take two bytes.
		byte[] body = Encoding.UTF8.GetBytes(soapEnvelope);
		request.ContentLength = body.Length;
		// The body is written outside the try below, so a connection failure here surfaces as a
		// plain WebException with no method name.
		using (Stream s = request.GetRequestStream())
		{
			s.Write(body, 0, body.Length);
		}

		string xml;
		try
		{
			// The whole answer is read into a string before parsing.
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader sr = new StreamReader(response.GetResponseStream()))
			{
				xml = sr.ReadToEnd();
			}
		}
		catch (WebException ex)
		{
			// A SOAP fault comes back with status 500; its faultstring is the useful part.
			string fault = null;
			// There is no Response for timeouts or name-resolution failures; those are rethrown
			// unchanged.
			if (ex.Response != null)
			{
				// If the error body is not XML or has no faultstring, fault stays null and the
				// original WebException is rethrown.
				try
				{
					using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream()))
					{
						// faultstring is matched by local name, in whatever namespace it comes.
						XElement faultString = XDocument.Parse(sr.ReadToEnd()).Descendants().FirstOrDefault(x => x.Name.LocalName == "faultstring");
						fault = faultString == null ? null : faultString.Value;
					}
				}
				catch
				{
				}
			}
			if (fault != null)
			{
				// The service's fault text goes into the message, prefixed with the operation
				// name, and the WebException is kept as the inner exception.
				throw new InvalidOperationException(metot + ": " + fault, ex);
			}
			// A bare throw keeps the original stack trace.
			throw;
		}

		// A success response that is not XML throws XmlException here.
		XDocument doc = XDocument.Parse(xml);
		// Matched by local name only, e.g. "MarketBildirimKontrolResult"; null for void
		// operations.
		return doc.Descendants().FirstOrDefault(x => x.Name.LocalName == metot + "Result");
	}

	private static string XmlDegeri(object deger)
	{
		if (deger is bool)
		{
			// Written in lower case because bool.ToString gives "True", which xsd:boolean does not
			// allow.
			return (bool)deger ? "true" : "false";
		}
		if (deger is DateTime)
		{
			// Keeps the DateTime kind, as with the SonDegisiklikZamani example above.
			return XmlConvert.ToString((DateTime)deger, XmlDateTimeSerializationMode.RoundtripKind);
		}
		if (deger is decimal)
		{
			// XmlConvert always uses a dot and never an exponent.
			return XmlConvert.ToString((decimal)deger);
		}
		if (deger is IFormattable)
		{
			// Other numbers use the invariant culture, so int 1500 is sent as "1500", never as
			// "1.500".
			return ((IFormattable)deger).ToString(null, CultureInfo.InvariantCulture);
		}
		// Strings and anything else go through ToString unchanged; escaping happens in Cagir.
		return deger.ToString();
	}

	private static bool Bool(XElement sonuc)
	{
		// A missing element gives false; "1" and "true" give true; any other text throws
		// FormatException.
		return sonuc != null && XmlConvert.ToBoolean(sonuc.Value.Trim());
	}

	private static List<T> Liste<T>(XElement sonuc) where T : new()
	{
		// Never returns null; a missing Result element gives an empty list.
		List<T> liste = new List<T>();
		if (sonuc != null)
		{
			foreach (XElement eleman in sonuc.Elements())
			{
				// The item element's own name is not checked; only its children are mapped.
				liste.Add(Nesne<T>(eleman));
			}
		}
		return liste;
	}

	/// <summary>
	/// Fills a result object from the child elements of the same names; missing or nil
	/// elements keep the default.
	/// </summary>
	private static T Nesne<T>(XElement sonuc) where T : new()
	{
		if (sonuc == null)
		{
			// For the class result types here that is null, not an empty object.
			return default(T);
		}
		T nesne = new T();
		foreach (XElement alan in sonuc.Elements())
		{
			// Lookup is case-sensitive, and unknown elements or read-only properties are skipped
			// without an error.
			PropertyInfo pi = typeof(T).GetProperty(alan.Name.LocalName, BindingFlags.Instance | BindingFlags.Public);
			if (pi == null || !pi.CanWrite)
			{
				continue;
			}
			// This checks xsi:nil by local name; a nil element leaves the property at its default.
			XAttribute nil = alan.Attributes().FirstOrDefault(a => a.Name.LocalName == "nil");
			if (nil != null && nil.Value == "true")
			{
				continue;
			}
			Type tip = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
			string metin = alan.Value;
			object deger;
			// Strings take the text even when it is empty; every other type skips blank text.
			if (tip == typeof(string))
			{
				deger = metin;
			}
			else if (string.IsNullOrWhiteSpace(metin))
			{
				continue;
			}
			else if (tip == typeof(bool))
			{
				deger = XmlConvert.ToBoolean(metin.Trim());
			}
			else if (tip == typeof(DateTime))
			{
				// Keeps the zone the service sent, so times with an offset or Z convert to local
				// time, while zone-less ones stay Unspecified.
				deger = XmlConvert.ToDateTime(metin.Trim(), XmlDateTimeSerializationMode.RoundtripKind);
			}
			else
			{
				// Covers int, decimal and the like with the invariant culture, e.g. "12.50" gives
				// 12.50m; a Nullable property gets its underlying value boxed.
				deger = Convert.ChangeType(metin.Trim(), tip, CultureInfo.InvariantCulture);
			}
			// A conversion failure above throws out of Nesne and fails the whole call instead of
			// leaving a partly filled object.
			pi.SetValue(nesne, deger, null);
		}
		return nesne;
	}
}

using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using ErpEntityLibrary;

namespace ObdaRia
{
	/// <summary>
	/// Shared ERP routines of the till: document numbers from the number templates, prices and
	/// exchange rates, the operation and error logs, and the names of slip types.
	/// </summary>
	public static class Erp
	{
		/// <summary>Module numbers of NumaraSablonu.ModulNo.</summary>
		public enum Modul
		{
			Cari = 1,
			FaturaIrsaliye = 2,
			Kasa = 3,
			Malzeme = 4,
			Efatura = 5,
			Muhtelif = 6
		}

		/// <summary>Operation types of the Efatura module's number templates.</summary>
		public enum EfaturaTurleri
		{
			SatisFaturasi = 1
		}

		/// <summary>Which screen wrote a log line (the restaurant bill writes 45).</summary>
		public enum LogEkeyen
		{
			RestaurantAdisyon = 45
		}

		public enum LogKayitTipi
		{
			Ekle = 1
		}

		// ---- Document numbers ----

		/// <summary>
		/// The template of the company for this module and operation type; a template with an
		/// empty, null or "-1" section code applies to every section.
		/// </summary>
		private static NumaraSablonu SablonBul(Erp_EntitiyEntities erp, Modul modul, int islemTipi)
		{
			int modulNo = (int)modul;
			string bolum = FormMenu.BolumNo;
			return erp.NumaraSablonu
				.Where(sab => sab.SirketKodu == FormMenu.SirketNo
					&& sab.ModulNo == modulNo
					&& sab.Islemtipi == islemTipi
					&& (sab.BolumKodu == null || sab.BolumKodu == "-1" || sab.BolumKodu == "" || sab.BolumKodu == bolum))
				.OrderByDescending(sab => sab.BolumKodu == bolum)
				.FirstOrDefault();
		}

		/// <summary>
		/// The next number of the template without using it up: prefix + (counter + 1), the digits
		/// zero-padded to the template length minus the prefix ("HS", length 8, counter 41 gives
		/// "HS000042"). Empty when the company has no such template.
		/// </summary>
		public static string YeniKayitNumarasiGetir(Modul modul, int islemTipi)
		{
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				NumaraSablonu sablon = SablonBul(erp, modul, islemTipi);
				if (sablon == null)
				{
					return string.Empty;
				}
				string onek = sablon.Onek ?? string.Empty;
				int uzunluk = sablon.Uzunluk ?? 0;
				string sayi = ((sablon.No ?? 0) + 1).ToString();
				int dolgu = uzunluk - onek.Length;
				return onek + (dolgu > sayi.Length ? sayi.PadLeft(dolgu, '0') : sayi);
			}
		}

		/// <summary>Uses up the number YeniKayitNumarasiGetir gave: the counter goes up by one.</summary>
		public static void YeniKayitNumaraArtir(Modul modul, int islemTipi)
		{
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				NumaraSablonu sablon = SablonBul(erp, modul, islemTipi);
				if (sablon == null)
				{
					return;
				}
				sablon.No = (sablon.No ?? 0) + 1;
				erp.SaveChanges();
			}
		}

		// ---- Prices and exchange rates ----

		private const string FiyatSql = @"
SELECT TOP 1 Fiyat
FROM Fiyatlar
WHERE Turu=0
  AND SirketKodu=@SirketKodu
  AND MalzemeId=@MalzemeId
  AND Aktif=1
  AND (VaryantTablosuId=0 OR VaryantTablosuId IS NULL)
  AND BaslangicTarihi<=@Tarih
  AND BitisTarihi>=@Tarih
  AND (@DovizTuru=-1 OR DovizTuru=@DovizTuru)
  AND (ISNULL(AmbarKodu,'')=@AmbarKodu OR ISNULL(AmbarKodu,'')='')
  AND @CariKodu LIKE REPLACE(ISNULL(CariKodu,'*'),'*','%')
  AND @CariGrup LIKE REPLACE(ISNULL(CariGrupKodu,'*'),'*','%')
  AND @CariAltGrup LIKE REPLACE(ISNULL(CariAltGrupKodu,'*'),'*','%')
  AND @O1 LIKE REPLACE(ISNULL(CariOzelKod1,'*'),'*','%')
  AND @O2 LIKE REPLACE(ISNULL(CariOzelKod2,'*'),'*','%')
  AND @O3 LIKE REPLACE(ISNULL(CariOzelKod3,'*'),'*','%')
  AND @O4 LIKE REPLACE(ISNULL(CariOzelKod4,'*'),'*','%')
  AND @O5 LIKE REPLACE(ISNULL(CariOzelKod5,'*'),'*','%')
  AND @OdemeKodu LIKE REPLACE(ISNULL(OdemeKodu,'*'),'*','%')
ORDER BY ISNULL(AmbarKodu,'') DESC, CariKodu DESC, CariAltGrupKodu DESC, CariGrupKodu DESC, BaslangicTarihi DESC;";

		/// <summary>
		/// The sale price of a material on a date in one currency (-1 = any currency), for the
		/// default warehouse and the given customer code, group, sub-group and five special codes.
		/// A price row's '*' or empty filter matches anything; the most specific row wins. 0 when
		/// no price row applies.
		/// </summary>
		public static decimal SatisFiyatGetir(int malzemeId, DateTime tarih, int dovizTuru, string cariKodu, string cariGrupKodu, string cariAltGrupKodu,
			string ozelKod1, string ozelKod2, string ozelKod3, string ozelKod4, string ozelKod5)
		{
			return SatisFiyatGetirOdemeKoduDovizFiyat(malzemeId, tarih, dovizTuru, cariKodu, cariGrupKodu, cariAltGrupKodu, ozelKod1, ozelKod2, ozelKod3, ozelKod4, ozelKod5, string.Empty);
		}

		/// <summary>The same, also filtered by the payment code of the price row.</summary>
		public static decimal SatisFiyatGetirOdemeKoduDovizFiyat(int malzemeId, DateTime tarih, int dovizTuru, string cariKodu, string cariGrupKodu, string cariAltGrupKodu,
			string ozelKod1, string ozelKod2, string ozelKod3, string ozelKod4, string ozelKod5, string odemeKodu)
		{
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				decimal? fiyat = erp.Database.SqlQuery<decimal?>(FiyatSql,
					new SqlParameter("@SirketKodu", FormMenu.SirketNo ?? string.Empty),
					new SqlParameter("@MalzemeId", malzemeId),
					new SqlParameter("@Tarih", tarih),
					new SqlParameter("@DovizTuru", dovizTuru),
					new SqlParameter("@AmbarKodu", FormMenu.OndegerAmbarKodu ?? string.Empty),
					new SqlParameter("@CariKodu", FiltreDegeri(cariKodu)),
					new SqlParameter("@CariGrup", FiltreDegeri(cariGrupKodu)),
					new SqlParameter("@CariAltGrup", FiltreDegeri(cariAltGrupKodu)),
					new SqlParameter("@O1", FiltreDegeri(ozelKod1)),
					new SqlParameter("@O2", FiltreDegeri(ozelKod2)),
					new SqlParameter("@O3", FiltreDegeri(ozelKod3)),
					new SqlParameter("@O4", FiltreDegeri(ozelKod4)),
					new SqlParameter("@O5", FiltreDegeri(ozelKod5)),
					new SqlParameter("@OdemeKodu", FiltreDegeri(odemeKodu))).FirstOrDefault();
				return fiyat ?? 0m;
			}
		}

		/// <summary>
		/// A "*" passed by a caller means "any customer": it matches only rows whose own filter is a
		/// wildcard, the same as an empty value does.
		/// </summary>
		private static string FiltreDegeri(string deger)
		{
			deger = (deger ?? string.Empty).Trim();
			return deger == "*" ? string.Empty : deger;
		}

		/// <summary>
		/// The selling rate of a currency on a date: the newest rate of the company from that date
		/// back to gunGeri days earlier. The local currency (1) is 1; 0 when no rate is found.
		/// </summary>
		public static decimal KurSatisGetir(DateTime tarih, int dovizTuru, int gunGeri)
		{
			if (dovizTuru <= 1)
			{
				return 1m;
			}
			DateTime bitis = tarih.Date.AddDays(1);
			DateTime baslangic = tarih.Date.AddDays(-Math.Max(0, gunGeri));
			short doviz = (short)dovizTuru;
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				DovizKurlari kur = erp.DovizKurlari
					.Where(k => k.SirketKodu == FormMenu.SirketNo && k.DovizTuru == doviz && k.Tarih >= baslangic && k.Tarih < bitis)
					.OrderByDescending(k => k.Tarih)
					.FirstOrDefault();
				return kur == null ? 0m : kur.SatisKuru;
			}
		}

		// ---- Names of slip types ----

		public static string CariFisi_Turu_SozelGetir(short turu)
		{
			switch (turu)
			{
				case 0: return "Cari Hareket";
				case 2: return "Kredi Kartı Tahsilat Fişi";
				case 91: return "Tahsilat";
				case 210: return "Virman Fişi";
				default: return "Cari Fiş (" + turu + ")";
			}
		}

		public static string KasaFisi_Turu_SozelGetir(int turu)
		{
			switch (turu)
			{
				case 1: return "Kasa Tahsilat Fişi";
				case 2: return "Kasa Tediye Fişi";
				case 20: return "Perakende Satış Kasa Fişi";
				default: return "Kasa Fişi (" + turu + ")";
			}
		}

		// ---- Logs (Logs folder beside the program) ----

		/// <summary>
		/// One operation line: who wrote it (screen code), the record type and id, and whether the
		/// record was deleted, changed or added.
		/// </summary>
		public static void LogEkle(string islem, string detay, int ekleyen, int kayitTipi, int kayitId, bool silindi, bool guncellendi, bool eklendi)
		{
			string hareket = silindi ? "Silme" : guncellendi ? "Güncelleme" : eklendi ? "Ekleme" : "İşlem";
			string kullanici = FormMenu.AktifKullanici == null ? string.Empty : (FormMenu.AktifKullanici.KullaniciAdi ?? string.Empty);
			FormMessageBoxes.LogaYaz("Islem", string.Join(" | ", hareket, islem ?? string.Empty, detay ?? string.Empty,
				"Ekleyen=" + ekleyen, "Tip=" + kayitTipi, "KayitId=" + kayitId, "Kullanici=" + kullanici));
		}

		public static void HataLoguEkle(string kaynak, string detay)
		{
			FormMessageBoxes.LogHata((kaynak ?? string.Empty) + ": " + (detay ?? string.Empty));
		}

		/// <summary>A cancelled or reduced bill line, as the cancel slip prints it.</summary>
		public class KalemSilmeKaydi
		{
			public int Id;
			public decimal Miktar;
			public decimal Fiyat;
			public bool MutfakYazildi;
			public int AdisyonId;
			public bool AdisyonYazildi;
			public int MalzemeId;
			public string Secenek;
			public string GenCinsi;
			public string KullaniciAdi;
			public DateTime Zaman;
		}

		private static int sonSilmeId;

		private static readonly ConcurrentDictionary<int, KalemSilmeKaydi> silmeKayitlari = new ConcurrentDictionary<int, KalemSilmeKaydi>();

		/// <summary>
		/// Records a cancelled quantity of a bill line before the line changes, and returns the
		/// record's id; the cancel slip is printed from it (KalemSilmeLogGetir). The record is also
		/// written to the operation log.
		/// </summary>
		public static int KalemSilmeLogEkle(decimal miktar, decimal fiyat, bool mutfakYazildi, int adisyonId, bool adisyonYazildi, int malzemeId, string secenek, string GenCinsi)
		{
			KalemSilmeKaydi kayit = new KalemSilmeKaydi
			{
				Id = Interlocked.Increment(ref sonSilmeId),
				Miktar = miktar,
				Fiyat = fiyat,
				MutfakYazildi = mutfakYazildi,
				AdisyonId = adisyonId,
				AdisyonYazildi = adisyonYazildi,
				MalzemeId = malzemeId,
				Secenek = secenek,
				GenCinsi = GenCinsi,
				KullaniciAdi = FormMenu.AktifKullanici == null ? string.Empty : (FormMenu.AktifKullanici.KullaniciAdi ?? string.Empty),
				Zaman = DateTime.Now
			};
			silmeKayitlari[kayit.Id] = kayit;
			LogEkle("Kalem İptal", string.Format("MalzemeId={0} Miktar={1} Fiyat={2} Secenek={3} {4}", malzemeId, miktar, fiyat, secenek, GenCinsi),
				(int)LogEkeyen.RestaurantAdisyon, (int)LogKayitTipi.Ekle, adisyonId, true, false, false);
			return kayit.Id;
		}

		/// <summary>The cancel record of KalemSilmeLogEkle; null when the id is unknown.</summary>
		public static KalemSilmeKaydi KalemSilmeLogGetir(int id)
		{
			KalemSilmeKaydi kayit;
			return silmeKayitlari.TryGetValue(id, out kayit) ? kayit : null;
		}

		// ---- Other shared routines ----

		/// <summary>
		/// Whether the logged-in user may delete records on this screen: administrators only.
		/// </summary>
		public static bool MenuSilmeYetkileriniKontrolEt(string formAdi, int kayitId)
		{
			return FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki == true;
		}

		/// <summary>
		/// Unlinks a customer movement from its special account before it is deleted. The
		/// database has no special-account link table, so there is nothing to remove; the
		/// deletion is written to the operation log.
		/// </summary>
		public static void OzelHesapBaglantiSil(int cariHareketId, bool silindi)
		{
			LogEkle("Özel Hesap Bağlantısı", "CariHareketId=" + cariHareketId, 0, 0, cariHareketId, silindi, !silindi, false);
		}

		/// <summary>Recomputes a stock slip's totals from its lines (BelgeDetaylari.IrsaliyeId).</summary>
		public static void MalzemeFisiGuncelle(int fisId)
		{
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				MalzemeFisleri fis = erp.MalzemeFisleri.FirstOrDefault(f => f.Id == fisId);
				if (fis == null)
				{
					return;
				}
				var satirlar = erp.BelgeDetaylari.Where(d => d.IrsaliyeId == fisId).ToList();
				fis.Brut = satirlar.Sum(d => d.Brut ?? 0m);
				fis.Net = satirlar.Sum(d => d.Net ?? 0m);
				fis.GenelToplam = satirlar.Sum(d => d.GenelTutar ?? 0m);
				fis.DovizGenelToplam = satirlar.Sum(d => d.DovizGenelTutar ?? 0m);
				erp.SaveChanges();
			}
		}

		/// <summary>
		/// Brings a database from before version 1.3.0.0 up to the current model (tables the model
		/// has and the database lacks are created on initialisation).
		/// </summary>
		public static void Dbupdate1_3_0_0_Oncesi(int zorla)
		{
			using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
			{
				erp.Database.Initialize(zorla != 0);
			}
		}
	}
}

using System;
using System.Text;

namespace Kutuphanem
{
	public static class stringislem
	{
		/// <summary>
		/// The last uzunluk characters; the whole text when it is shorter.
		/// </summary>
		public static string Sagdan(string metin, int uzunluk)
		{
			if (metin == null)
			{
				return string.Empty;
			}
			if (uzunluk <= 0)
			{
				return string.Empty;
			}
			return metin.Length <= uzunluk ? metin : metin.Substring(metin.Length - uzunluk);
		}

		/// <summary>
		/// The first uzunluk characters; the whole text when it is shorter.
		/// </summary>
		public static string Soldan(string metin, int uzunluk)
		{
			if (metin == null)
			{
				return string.Empty;
			}
			if (uzunluk <= 0)
			{
				return string.Empty;
			}
			return metin.Length <= uzunluk ? metin : metin.Substring(0, uzunluk);
		}

		/// <summary>
		/// Amount in words as printed on an invoice, lira and kuruş: 1234.56 gives
		/// "BinİkiYüzOtuzDörtTL,ElliAltıKr". Rounded to two decimals; a zero fraction is left out.
		/// </summary>
		public static string YaziyaCevirYeni(decimal tutar)
		{
			return YaziyaCevirYeni(tutar, "TL", "Kr");
		}

		/// <summary>
		/// The same with the caller's currency and sub-unit names, e.g. ("USD", " Cent").
		/// </summary>
		public static string YaziyaCevirYeni(decimal tutar, string paraBirimi, string altBirim)
		{
			tutar = Math.Round(tutar, 2, MidpointRounding.AwayFromZero);
			StringBuilder sonuc = new StringBuilder();
			if (tutar < 0)
			{
				sonuc.Append("Eksi");
				tutar = -tutar;
			}
			decimal tam = decimal.Truncate(tutar);
			int kesir = (int)((tutar - tam) * 100);

			sonuc.Append(tam == 0 ? "Sıfır" : SayiyiYaziyaCevir(tam));
			sonuc.Append(paraBirimi);
			if (kesir > 0)
			{
				sonuc.Append(",");
				sonuc.Append(SayiyiYaziyaCevir(kesir));
				sonuc.Append(altBirim);
			}
			return sonuc.ToString();
		}

		private static readonly string[] Birler = { "", "Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz" };

		private static readonly string[] Onlar = { "", "On", "Yirmi", "Otuz", "Kırk", "Elli", "Altmış", "Yetmiş", "Seksen", "Doksan" };

		private static readonly string[] Basamaklar = { "", "Bin", "Milyon", "Milyar", "Trilyon", "Katrilyon", "Kentilyon" };

		/// <summary>
		/// Words of a positive whole number, three digits at a time. "Bir" is not said before
		/// "Yüz", nor before a lone "Bin" (1000 = "Bin", 1001000 = "BirMilyonBin").
		/// </summary>
		private static string SayiyiYaziyaCevir(decimal sayi)
		{
			string sonuc = string.Empty;
			int basamak = 0;
			while (sayi > 0)
			{
				int grup = (int)(sayi % 1000);
				sayi = decimal.Truncate(sayi / 1000);
				if (grup > 0)
				{
					string grupYazi = UcBasamak(grup);
					if (basamak == 1 && grup == 1)
					{
						grupYazi = string.Empty;
					}
					sonuc = grupYazi + Basamaklar[basamak] + sonuc;
				}
				basamak++;
			}
			return sonuc;
		}

		private static string UcBasamak(int sayi)
		{
			int yuzler = sayi / 100;
			int onlar = (sayi / 10) % 10;
			int birler = sayi % 10;
			string yazi = string.Empty;
			if (yuzler > 0)
			{
				yazi += (yuzler > 1 ? Birler[yuzler] : string.Empty) + "Yüz";
			}
			return yazi + Onlar[onlar] + Birler[birler];
		}
	}
}

using System;

namespace Kutuphanem
{
	public static class tarihsaatisle
	{
		private static readonly string[] AyAdlari = { "Ocak", "Şubat", "Mart", "Nisan", "Mayıs", "Haziran", "Temmuz", "Ağustos", "Eylül", "Ekim", "Kasım", "Aralık" };

		/// <summary>
		/// Turkish name of month 1..12; any other number comes back as its own text.
		/// </summary>
		public static object ayı_yazilisina_dondur(int ay)
		{
			if (ay < 1 || ay > 12)
			{
				return ay.ToString();
			}
			return AyAdlari[ay - 1];
		}

		/// <summary>First day of the date's month, at midnight.</summary>
		public static DateTime belirli_tarihin_aybas_tarihi(DateTime tarih)
		{
			return new DateTime(tarih.Year, tarih.Month, 1);
		}

		/// <summary>Last day of the date's month, at midnight.</summary>
		public static DateTime belirli_tarihin_aybitis_tarihi(DateTime tarih)
		{
			return new DateTime(tarih.Year, tarih.Month, DateTime.DaysInMonth(tarih.Year, tarih.Month));
		}
	}
}

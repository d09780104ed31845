using System;
using ObdaRia;

namespace Kutuphanem
{
	public static class messageboxlarım
	{
		/// <summary>A warning with its title, in the program's message box.</summary>
		public static void hata_mesaj(string mesaj, string baslik)
		{
			FormMesaj.ShowBox(mesaj, baslik, FormMesaj.MesajTuru.Hata);
		}

		/// <summary>The full exception (message, inner exception, stack) with an optional note.</summary>
		public static void EkranaHataDetaylalarınıVer(Exception hata, string aciklama)
		{
			string mesaj = string.IsNullOrWhiteSpace(aciklama) ? string.Empty : aciklama + Environment.NewLine + Environment.NewLine;
			mesaj += hata == null ? "Bilinmeyen hata" : hata.ToString();
			FormMesaj.ShowBox(mesaj, "Hata Detayı", FormMesaj.MesajTuru.Hata);
		}
	}
}

using System;

namespace ObdaRia
{
	/// <summary>
	/// The payment and Inpos switches of the settings form, read from the program's config
	/// (OdemeServisiTuru: 0 = Kapalı, 1 = Hugin (GMP3), 2 = Inpos (GMP3)).
	/// </summary>
	internal static class InposFeatureGate
	{
		private const int OdemeServisiKapali = 0;
		private const int OdemeServisiHuginGmp3 = 1;
		private const int OdemeServisiInposGmp3 = 2;

		/// <summary>
		/// The payment mode; a config written before OdemeServisiTuru existed is read from its
		/// two device flags, the same way the settings form does.
		/// </summary>
		private static int OdemeServisiTuru()
		{
			int tur = RuntimeConfigDefaults.GetInt("OdemeServisiTuru", -1);
			if (tur >= OdemeServisiKapali && tur <= OdemeServisiInposGmp3)
			{
				return tur;
			}
			if (RuntimeConfigDefaults.GetBool("HuginOdemeAlAktif", false))
			{
				return OdemeServisiHuginGmp3;
			}
			if (RuntimeConfigDefaults.GetBool("InposM530OdemeAlAktif", false))
			{
				return OdemeServisiInposGmp3;
			}
			return OdemeServisiKapali;
		}

		/// <summary>A payment device service (Hugin or Inpos GMP3) takes the card payments.</summary>
		public static bool IsPaymentServiceEnabled()
		{
			return OdemeServisiTuru() != OdemeServisiKapali;
		}

		public static bool IsInposGmp3PaymentServiceEnabled()
		{
			return OdemeServisiTuru() == OdemeServisiInposGmp3;
		}

		/// <summary>Restaurant bills are paid through Inpos ("InposOdemeAlAktif").</summary>
		public static bool IsPaymentEnabled()
		{
			return RuntimeConfigDefaults.GetBool("InposOdemeAlAktif", false);
		}

		/// <summary>Package (delivery) orders close with a payment ("RestaurantPaketOdemeAktif").</summary>
		public static bool IsPackageEnabled()
		{
			return RuntimeConfigDefaults.GetBool("RestaurantPaketOdemeAktif", false);
		}

		/// <summary>Open bills are mirrored to the Inpos API; needs its address and login.</summary>
		public static bool IsOpenAdisyonSyncEnabled()
		{
			return RuntimeConfigDefaults.GetBool("InposAcikAdisyonServisiAktif", false) && HasWebhookCredentials();
		}

		public static bool HasWebhookCredentials()
		{
			return !string.IsNullOrWhiteSpace(GetWebhookApiBaseUrl())
				&& !string.IsNullOrWhiteSpace(GetWebhookUsername())
				&& !string.IsNullOrWhiteSpace(GetWebhookPassword());
		}

		/// <summary>Without a trailing slash, so "/api/..." can be appended.</summary>
		public static string GetWebhookApiBaseUrl()
		{
			return (RuntimeConfigDefaults.GetString("InposWebhookApiBaseUrl", "") ?? string.Empty).Trim().TrimEnd('/');
		}

		public static string GetWebhookUsername()
		{
			return (RuntimeConfigDefaults.GetString("InposWebhookUsername", "") ?? string.Empty).Trim();
		}

		public static string GetWebhookPassword()
		{
			return RuntimeConfigDefaults.GetString("InposWebhookPassword", "") ?? string.Empty;
		}
	}

	/// <summary>
	/// Version of the YazarKasaPoslar.PosTuru codes: 1 = old codes (0 Hugin, 1 Inpos),
	/// 2 = current codes (1 Hugin, 2 Inpos). The settings form converts the rows and then
	/// stores "YazarKasaPosTuruSchemaVersion" = 2.
	/// </summary>
	internal static class PaymentServicePosTypeSettings
	{
		public static int GetSchemaVersion()
		{
			return RuntimeConfigDefaults.GetInt("YazarKasaPosTuruSchemaVersion", 1);
		}
	}
}

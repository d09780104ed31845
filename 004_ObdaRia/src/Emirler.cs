namespace ObdaRia
{
	/// <summary>Codes stored in the document, order and status columns.</summary>
	public static class Emirler
	{
		public enum BelgeTurleri
		{
			SarfIrsaliyesi,
			SevkIrsaliyesi,
			DepolararasiSevkIrsaliyesi
		}

		public enum IslemDurumlari
		{
			Iptal
		}

		public enum SiparisTurleri
		{
			Satis
		}

		public enum SiparislerIslemDurumu
		{
			SiparisDurumu
		}
	}

	/// <summary>Direction of a stock or cash movement (GirisCikisKodu).</summary>
	public enum IslemYonu
	{
		Giris
	}

	/// <summary>States of a cheque or promissory note (Cekler/Senetler.Durumu).</summary>
	public enum TahsilatOdemeDurumu
	{
		Girildi,
		Hesapta,
		TahsileVerildi,
		TeminataVerilen,
		Protestolu,
		EmreGeldi,
		Karsiliksizdi,
		TahsiledeProtestolu
	}

	/// <summary>Named by "using static" only (FormMalzemeler.cs).</summary>
	public static class Komutlar
	{
	}

	/// <summary>Named by "using static" only (FormMalzemeler.EtiketYaz.cs).</summary>
	public static class GenelIslemler
	{
	}
}

namespace ObdaRia
{
	/// <summary>One line of the data-pull report grid of FormBilgiAl: the step and what happened.</summary>
	public class Rapor
	{
		public string Konu { get; set; }
		public string Detay { get; set; }
	}

	/// <summary>A quick-sale button number of a material, as the head office sends it.</summary>
	public class ButonListesi
	{
		public int butonno { get; set; }
		public int MalzemeId { get; set; }
	}
}

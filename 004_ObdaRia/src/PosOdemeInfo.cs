/*
 * Holds four settable values with no logic: two strings, a decimal Tutar and an int PosId.
 */
namespace ObdaRia
{
    public class PosOdemeInfo
    {
        public string PosKodu { get; set; }
        public string PosAdi { get; set; }
        public decimal Tutar { get; set; }
        public int PosId { get; set; }
    }
}

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.Ortak
{
    /// <summary>
    /// The values are the indexes of 004's settings combo ("Kapalı", "Hugin (GMP3)", "Inpos (GMP3)"), saved as
    /// OdemeServisiTuru.
    /// </summary>
    internal enum PaymentProviderMode
    {
        Disabled = 0,
        HuginGmp3 = 1,
        InposGmp3 = 2
    }
}

using ErpEntityLibrary;

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.InposGmp3
{
    /// <summary>
    /// The connection test InposServiceConnectionCoordinator runs; InposOnlineEntegrasyonu.TestConnection has this shape.
    /// </summary>
    internal delegate bool InposTestConnectionDelegate(YazarKasaPoslar pos, out string reason);
}

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.Ortak
{
    /// <summary>
    /// Inpos webhook API settings as PaymentServiceRuntimeSettings.GetInposOptions reads them from appSettings.
    /// </summary>
    internal sealed class InposApiRuntimeOptions
    {
        public string BaseUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string IntegratorAppId { get; set; }
        public string TaxPayerNo { get; set; }
        public string TaxPayerTitle { get; set; }
        public int PollTimeoutSeconds { get; set; }
        public int PollIntervalMilliseconds { get; set; }
    }
}

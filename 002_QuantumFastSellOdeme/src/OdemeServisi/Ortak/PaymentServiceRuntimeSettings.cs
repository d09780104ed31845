/*
 * Reads the payment service's appSettings and turns them into typed values: which payment provider
 * to run, the Inpos API connection and polling options, and a fixed wake ping interval. Each
 * getter reads the settings again on every call, and the class stores no state of its own. Missing
 * or unparsable values fall back to defaults. Numbers outside their allowed range are replaced by
 * the default rather than clamped.
 */
using System;
using System.Configuration;

namespace Quantum_Fast_Sell_Odeme.OdemeServisi.Ortak
{
    internal static class PaymentServiceRuntimeSettings
    {
        /// <summary>
        /// Fixed in code; no setting overrides it.
        /// </summary>
        private const int InposWakePingIntervalSecondsFixed = 20;

        public static int GetInposWakePingIntervalSeconds()
        {
            return InposWakePingIntervalSecondsFixed;
        }

        public static PaymentProviderMode GetProviderMode()
        {
            // int.MinValue marks a missing or unparsable setting. Only a number equal to one of
            // the three enum values is accepted directly; any other number falls through to the
            // older on/off flags below.
            var configuredMode = GetInt("OdemeServisiTuru", int.MinValue);
            if (configuredMode == (int)PaymentProviderMode.Disabled ||
                configuredMode == (int)PaymentProviderMode.InposGmp3 ||
                configuredMode == (int)PaymentProviderMode.HuginGmp3)
            {
                return (PaymentProviderMode)configuredMode;
            }

            var inposEnabled = GetBool("InposM530OdemeAlAktif", false);
            var huginEnabled = GetBool("HuginOdemeAlAktif", false);
            // Hugin is checked first, so if both flags are on, Hugin wins.
            if (huginEnabled)
            {
                return PaymentProviderMode.HuginGmp3;
            }

            if (inposEnabled)
            {
                return PaymentProviderMode.InposGmp3;
            }

            return PaymentProviderMode.Disabled;
        }

        public static InposApiRuntimeOptions GetInposOptions()
        {
            var username = GetString("InposWebhookUsername");
            var integratorAppId = GetString("InposWebhookIntegratorAppId");
            // A blank integrator app id falls back to the username.
            if (string.IsNullOrWhiteSpace(integratorAppId))
            {
                integratorAppId = username;
            }

            // BaseUrl is trimmed and loses every trailing slash, so a value ending in "//" ends
            // with neither. The poll timeout must be 10–600 s and the interval 500–10000 ms,
            // inclusive; a timeout of 5 becomes 120, not 10.
            return new InposApiRuntimeOptions
            {
                BaseUrl = (GetString("InposWebhookApiBaseUrl") ?? string.Empty).Trim().TrimEnd('/'),
                Username = username,
                Password = GetString("InposWebhookPassword"),
                IntegratorAppId = integratorAppId,
                TaxPayerNo = GetString("InposWebhookTaxPayerNo"),
                TaxPayerTitle = GetString("InposWebhookTaxPayerTitle"),
                PollTimeoutSeconds = NormalizeRange(GetInt("InposOrderPollTimeoutSec", 120), 10, 600, 120),
                PollIntervalMilliseconds = NormalizeRange(GetInt("InposOrderPollIntervalMs", 1500), 500, 10000, 1500)
            };
        }

        private static bool GetBool(string key, bool defaultValue)
        {
            var raw = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrWhiteSpace(raw))
            {
                return defaultValue;
            }

            // Only "1" or "true" in any case counts as true; "yes" or "0" is false. The raw value
            // is not trimmed, so " 1" is also false.
            return raw == "1" || raw.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        private static int GetInt(string key, int defaultValue)
        {
            var raw = ConfigurationManager.AppSettings[key];
            int parsed;
            // A missing key gives null, which TryParse rejects, so the default is returned.
            return int.TryParse(raw, out parsed) ? parsed : defaultValue;
        }

        private static int NormalizeRange(int value, int min, int max, int defaultValue)
        {
            // Both bounds are inclusive, and any out-of-range value gives the default, not the
            // nearest bound.
            return value < min || value > max ? defaultValue : value;
        }

        private static string GetString(string key)
        {
            // Never returns null: a missing key becomes an empty string.
            return (ConfigurationManager.AppSettings[key] ?? string.Empty).Trim();
        }
    }
}

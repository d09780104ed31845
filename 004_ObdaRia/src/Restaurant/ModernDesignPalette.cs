/*
 * Supplies the restaurant UI's fixed layout constants and colours, plus three table-state colours
 * (empty, occupied, printed) that can be overridden per user through the Windows registry. Each
 * table-state property re-reads the registry on every access, and its Hover and Light variants are
 * derived from that result by darkening it or mixing it with white, so a registry change shows up
 * on the next read without a restart.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// Modern tasarım sistemi renk paleti ve sabitler (Registry destekli dinamik masa renkleri: Boş / Dolu / Adisyon Yazıldı)
    /// </summary>
    public static class ModernDesignPalette
    {
        // Masa fikse varsayılan yeşil
        private static readonly Color BaseMasaGreen = Color.FromArgb(34, 197, 94);

        // Yuvarlak köşe sabitleri
        public const int RadiusSmall = 6;
        public const int RadiusMedium = 10;
        public const int RadiusLarge = 15;
        public const int RadiusXLarge = 20;

        // Gölge sabitleri
        public const int ShadowBlur = 8;
        public const int ShadowOffsetX = 0;
        public const int ShadowOffsetY = 2;

        // Font aileleri
        public const string FontFamilyPrimary = "Segoe UI";
        public const string FontFamilySecondary = "Inter";

        // Spacing sabitleri
        public const int SpacingXS = 4;
        public const int SpacingSM = 8;
        public const int SpacingMD = 12;
        public const int SpacingLG = 16;
        public const int SpacingXL = 24;

        // Background renkleri
        public static Color BackgroundOffWhite => Color.FromArgb(245, 247, 250);
        public static Color BackgroundSlateGray => Color.FromArgb(241, 243, 246);
        public static Color BackgroundWhite => Color.White;

        // Rengi registry'den "R,G,B" biçiminde okur; okunamazsa varsayılanı döner.
        private static Color RegistrydenRenkAl(string anahtarAdi, Color varsayilan)
        {
            try
            {
                // A missing subkey gives null rather than an exception, so the defaults apply when
                // nothing was ever saved.
                var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\IxdeRo\\Restaurant");
                if (key != null)
                {
                    // A missing value name yields the empty-string default, which falls through to
                    // the caller's default colour.
                    string deger = key.GetValue(anahtarAdi, "").ToString();
                    if (!string.IsNullOrEmpty(deger))
                    {
                        string[] parcalar = deger.Split(',');
                        // Only an exact three-part "R,G,B" string is used; "255,0" or an ARGB
                        // string with four parts is ignored.
                        if (parcalar.Length == 3)
                        {
                            key.Close();
                            // Non-numeric parts or components outside 0–255 throw here, and the
                            // catch below turns that into the default colour.
                            return Color.FromArgb(int.Parse(parcalar[0]), int.Parse(parcalar[1]), int.Parse(parcalar[2]));
                        }
                    }
                    key.Close();
                }
            }
            catch { }
            // Reached for a missing key, an empty or malformed value, or any exception, so callers
            // always receive a colour.
            return varsayilan;
        }

        // Masa domain renkleri - DİNAMİK
        public static Color TableEmpty => RegistrydenRenkAl("BosMasaRengi", Color.FromArgb(211, 243, 223));
        public static Color TableEmptyHover => BlendWithBlack(TableEmpty, 0.1);
        /// <summary>
        /// Example: at 0.50 the default empty colour becomes (233,249,239), halfway between itself
        /// and white.
        /// </summary>
        public static Color TableEmptyLight => BlendWithWhite(TableEmpty, 0.50);
        
        public static Color TableOccupied => RegistrydenRenkAl("DoluMasaRengi", Color.FromArgb(255, 107, 107));
        public static Color TableOccupiedHover => BlendWithBlack(TableOccupied, 0.1);
        public static Color TableOccupiedLight => BlendWithWhite(TableOccupied, 0.70);
        
        public static Color TablePrinted => RegistrydenRenkAl("AdisyonYazildiRengi", Color.FromArgb(255, 183, 77));
        public static Color TablePrintedHover => BlendWithBlack(TablePrinted, 0.10);
        public static Color TablePrintedLight => BlendWithWhite(TablePrinted, 0.7);

        // Metin renkleri
        public static Color TextPrimary => Color.FromArgb(15, 23, 42);
        public static Color TextSecondary => Color.FromArgb(71, 85, 105);
        public static Color TextTertiary => Color.FromArgb(148, 163, 184);
        public static Color TextOnDark => Color.White;

        // Badge renkleri
        public static Color BadgeGray => Color.FromArgb(226, 232, 240);
        public static Color BadgeGrayLight => Color.FromArgb(241, 245, 249);
        public static Color BadgeGrayDark => Color.FromArgb(203, 213, 225);
        public static Color BadgeText => Color.FromArgb(51, 65, 85);

        // Shadow renkleri (yarı saydam)
        public static Color ShadowLight => Color.FromArgb(10, 0, 0, 0);
        public static Color ShadowMedium => Color.FromArgb(20, 0, 0, 0);
        public static Color ShadowDark => Color.FromArgb(30, 0, 0, 0);

        #region Helper Methods

        /// <summary>
        /// Rengi beyazla harmanla
        /// </summary>
        private static Color BlendWithWhite(Color baseColor, double intensity)
        {
            // Clamping keeps the weights in 0–1, so every channel stays within 0–255 and FromArgb
            // cannot throw.
            intensity = Math.Min(1.0, Math.Max(0.0, intensity));

            // The intensity is the share kept from the base colour and the rest comes from white,
            // so 1.0 returns the base unchanged and 0.0 returns pure white.
            int newR = (int)Math.Round(intensity * baseColor.R + (1 - intensity) * 255);
            int newG = (int)Math.Round(intensity * baseColor.G + (1 - intensity) * 255);
            int newB = (int)Math.Round(intensity * baseColor.B + (1 - intensity) * 255);

            // Alpha is forced to 255, so any transparency in the base colour is dropped.
            return Color.FromArgb(255, newR, newG, newB);
        }

        /// <summary>
        /// Rengi siyaha doğru kararttır (Hover için)
        /// </summary>
        private static Color BlendWithBlack(Color baseColor, double intensity)
        {
            intensity = Math.Min(1.0, Math.Max(0.0, intensity));

            // Scaling toward zero darkens the colour: intensity 0.1 keeps 90% of each channel.
            int newR = (int)Math.Round(baseColor.R * (1 - intensity));
            int newG = (int)Math.Round(baseColor.G * (1 - intensity));
            int newB = (int)Math.Round(baseColor.B * (1 - intensity));

            return Color.FromArgb(255, newR, newG, newB);
        }

        #endregion
    }
}

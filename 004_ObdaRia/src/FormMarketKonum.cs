/*
 * Edits one market's latitude, longitude and address note in a dialog. The fields start from the
 * market item passed in, and the user can pull coordinates out of a pasted map link, open them on
 * a web map, or save. Both the open and save buttons first run KonumGecerli, which checks the
 * ranges and rewrites both fields in invariant, normalized form. After DialogResult.OK the caller
 * reads the trimmed values through Enlem, Boylam and KonumAdres. Parsing accepts either a comma or
 * a dot as the decimal separator.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObdaRia
{
    partial class FormMarketKonum : DevExpress.XtraEditors.XtraForm
    {
        public string Enlem
        {
            get { return textEditEnlem.Text.Trim(); }
        }

        public string Boylam
        {
            get { return textEditBoylam.Text.Trim(); }
        }

        public string KonumAdres
        {
            get { return memoEditAdres.Text.Trim(); }
        }

        /// <summary>
        /// A null market leaves all fields empty and the label at its designer text "Seçili
        /// Market".
        /// </summary>
        internal FormMarketKonum(AdminYonetimiServiceClient.MarketDurumItem market)
        {
            InitializeComponent();

            if (market != null)
            {
                labelControlMarket.Text = string.Format("{0} - {1}", market.TakipAmbarKodu, market.AmbarAdi);
                textEditEnlem.Text = market.Enlem;
                textEditBoylam.Text = market.Boylam;
                memoEditAdres.Text = market.KonumAdres;
            }
        }

        private void simpleButtonLinktenAl_Click(object sender, EventArgs e)
        {
            string enlem;
            string boylam;
            // On a failed parse both coordinate fields keep their current values.
            if (!TryParseKonum(textEditHaritaLinki.Text, out enlem, out boylam))
            {
                FormMesaj.ShowBox(this, "Harita linkinden enlem/boylam okunamadı.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            textEditEnlem.Text = enlem;
            textEditBoylam.Text = boylam;
        }

        private void simpleButtonHaritadaAc_Click(object sender, EventArgs e)
        {
            if (!KonumGecerli())
            {
                return;
            }

            // KonumGecerli has already normalized both fields, so the query is built from text
            // such as "36.5,30.12" and then escaped.
            string url = "https://www.google.com/maps?q=" + Uri.EscapeDataString(Enlem + "," + Boylam);
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true,
            });
        }

        private void simpleButtonKaydet_Click(object sender, EventArgs e)
        {
            if (!KonumGecerli())
            {
                return;
            }

            // OK is set only on this path; the Kapat button returns Cancel through its designer
            // DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Latitude is checked before longitude, and the check stops at the first bad value with a
        /// message and focus on that field. On success both fields are rewritten; for example,
        /// "36,50" becomes "36.5".
        /// </summary>
        private bool KonumGecerli()
        {
            decimal enlem;
            if (!DecimalTryParse(Enlem, out enlem) || enlem < -90 || enlem > 90)
            {
                FormMesaj.ShowBox(this, "Enlem -90 ile 90 arasında olmalı.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                textEditEnlem.Focus();
                return false;
            }

            decimal boylam;
            if (!DecimalTryParse(Boylam, out boylam) || boylam < -180 || boylam > 180)
            {
                FormMesaj.ShowBox(this, "Boylam -180 ile 180 arasında olmalı.", "Konum", 0, FormMesaj.MesajTuru.Soru);
                textEditBoylam.Focus();
                return false;
            }

            textEditEnlem.Text = NormalizeDecimal(enlem);
            textEditBoylam.Text = NormalizeDecimal(boylam);
            return true;
        }

        private static bool TryParseKonum(string text, out string enlem, out string boylam)
        {
            enlem = string.Empty;
            boylam = string.Empty;
            string value = text ?? string.Empty;
            // The patterns are tried in order: "@lat,lon" in a map URL, then a q= parameter, then
            // any bare "lat,lon" pair. For each pattern only its first match is tested, and a
            // value that is unparsable or out of range moves on to the next pattern. Latitude
            // allows at most two integer digits and longitude three.
            string[] patterns = new[]
            {
                @"@(-?\d{1,2}(?:[\.,]\d+)?),\s*(-?\d{1,3}(?:[\.,]\d+)?)",
                @"[?&]q=(-?\d{1,2}(?:[\.,]\d+)?),\s*(-?\d{1,3}(?:[\.,]\d+)?)",
                @"(-?\d{1,2}(?:[\.,]\d+)?),\s*(-?\d{1,3}(?:[\.,]\d+)?)",
            };

            foreach (string pattern in patterns)
            {
                Match match = Regex.Match(value, pattern);
                decimal lat;
                decimal lon;
                if (match.Success &&
                    DecimalTryParse(match.Groups[1].Value, out lat) &&
                    DecimalTryParse(match.Groups[2].Value, out lon) &&
                    lat >= -90 && lat <= 90 &&
                    lon >= -180 && lon <= 180)
                {
                    enlem = NormalizeDecimal(lat);
                    boylam = NormalizeDecimal(lon);
                    return true;
                }
            }

            return false;
        }

        private static bool DecimalTryParse(string value, out decimal result)
        {
            // Replacing commas with dots lets "36,123" parse as 36.123 under the invariant
            // culture.
            string sanitized = (value ?? string.Empty).Trim().Replace(',', '.');
            return decimal.TryParse(sanitized, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
        }

        private static string NormalizeDecimal(decimal value)
        {
            // Keeps at most eight decimal places and drops trailing zeros: 36.12300 gives "36.123"
            // and 30 gives "30".
            return value.ToString("0.########", CultureInfo.InvariantCulture);
        }
    }
}

/*
 * Works out how much of each sale has already been refunded, and drives two refund flows from the
 * selected sale. IadeDurumlariniHesapla loads this company's return documents, filtered by type
 * and retail-state fields. It links each one to its source sale by parsing a "KaynakBelgeId:"
 * marker from the description text. It then fills two shared dictionaries: refunded money per
 * source document, and refunded quantity per source detail line. The status, full-refund and
 * quantity helpers read only those dictionaries, so their answers reflect the last computation.
 * KarmaIadeSec collects a cash/card split in a modal dialog before opening the sale in the refund
 * screen, and InposManuelIadeAlindiOlarakIsle records a manual refund document once the sale is
 * confirmed as not already fully refunded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ErpEntityLibrary;

namespace ObdaRia
{
    public partial class FormIadeServisi : XtraForm
    {
        /// <summary>
        /// The guards run in order: a selected document id, then a positive total for the selected
        /// items. Only after both pass is the split dialog shown, and the refund screen opens only
        /// when the dialog accepts valid amounts.
        /// </summary>
        private void KarmaIadeSec()
        {
            int belgeId = SeciliBelgeId();
            if (belgeId <= 0)
            {
                FormMesaj.ShowBox(
                    "İade yapılacak satış fişini seçin.",
                    "İade Servisi",
                    FormMesaj.MesajTuru.Hata);
                return;
            }

            // The split is capped by the total of the selected items, not the whole document, so
            // refunding only part of a sale limits cash plus card to that part.
            decimal secilenIadeToplam = SeciliKalemIadeToplami();
            if (secilenIadeToplam <= 0)
            {
                FormMesaj.ShowBox(
                    "İade edilecek kalem bulunamadı.",
                    "İade Servisi",
                    FormMesaj.MesajTuru.Hata);
                return;
            }

            decimal nakitTutar;
            decimal kartTutar;

            if (!KarmaIadeTutariAl(
                secilenIadeToplam,
                out nakitTutar,
                out kartTutar))
            {
                return;
            }

            SeciliSatisiIadeEkranindaAc("Karma", nakitTutar, kartTutar);
        }

        /// <summary>
        /// Both dictionaries are replaced with new empty ones before any argument check, so a null
        /// context or an empty id list leaves empty state rather than results from an earlier call.
        /// </summary>
        private void IadeDurumlariniHesapla(
            Erp_EntitiyEntities erp,
            List<int> kaynakBelgeIdleri)
        {
            _kaynakBelgeIadeToplamlari =
                new Dictionary<int, decimal>();

            _kaynakBelgeIadeDetayMiktarlari =
                new Dictionary<int, Dictionary<int, decimal>>();

            if (erp == null ||
                kaynakBelgeIdleri == null ||
                kaynakBelgeIdleri.Count == 0)
            {
                return;
            }

            // The link to the source sale lives in free text, so SQL cannot filter on it. The
            // query only narrows the rows to this company's matching documents that have a
            // description, and the linking happens in memory below.
            IQueryable<Belgeler> iadeSorgusu =
                erp.Belgeler
                .AsNoTracking()
                .Where(b =>
                    b.SirketKodu == FormMenu.SirketNo &&
                    b.Turu == 3 &&
                    b.PerakendeDurumu == 0 &&
                    b.Aciklama != null);

            // Only three columns are fetched before ToList, and parsing then runs on the client. A
            // description without a valid marker parses to 0 and is dropped, as is any row whose
            // source is not in the requested list. For example, "KaynakBelgeId:120" is kept when
            // 120 is requested, while "KaynakBelgeId:" with no digits is dropped.
            var iadeOzetListesi =
                iadeSorgusu
                .Select(b => new
                {
                    b.BelgeId,
                    b.Aciklama,
                    b.GenelToplam
                })
                .ToList()
                .Select(b => new
                {
                    b.BelgeId,
                    KaynakBelgeId =
                        ParseKaynakBelgeId(b.Aciklama),
                    b.GenelToplam
                })
                .Where(b =>
                    b.KaynakBelgeId > 0 &&
                    kaynakBelgeIdleri.Contains(b.KaynakBelgeId))
                .ToList();

            if (iadeOzetListesi.Count == 0)
                return;

            // These ids feed a Contains call, which Entity Framework turns into an IN filter on
            // the detail rows.
            List<int> iadeBelgeIdleri =
                iadeOzetListesi
                .Select(b => b.BelgeId)
                .Distinct()
                .ToList();

            IQueryable<BelgeDetaylari> iadeDetayQuery =
                erp.BelgeDetaylari
                .AsNoTracking()
                .Where(d =>
                    d.BelgeId.HasValue &&
                    iadeBelgeIdleri.Contains(d.BelgeId.Value));

            var iadeDetayOzetListesi =
                iadeDetayQuery
                .Select(d => new
                {
                    d.BelgeId,
                    d.MalzemeId,
                    d.Miktar,
                    d.Aciklama
                })
                .ToList();

            // Maps each return document to its source sale. ToDictionary throws if the same
            // BelgeId appears twice in the list.
            Dictionary<int, int> iadeBelgeKaynakDict =
                iadeOzetListesi
                .ToDictionary(
                    b => b.BelgeId,
                    b => b.KaynakBelgeId);

            decimal downloadedGenelToplam;

            foreach (var iadeBelge in iadeOzetListesi)
            {
                // Each return total is rounded to two decimals away from zero before it is summed,
                // and a null total counts as 0. For example, returns of 10.005 and 5.00 add up to
                // 15.01 for their source.
                downloadedGenelToplam = Math.Round(
                    iadeBelge.GenelToplam ?? 0m,
                    2,
                    MidpointRounding.AwayFromZero);

                if (!_kaynakBelgeIadeToplamlari
                    .ContainsKey(iadeBelge.KaynakBelgeId))
                {
                    _kaynakBelgeIadeToplamlari[iadeBelge.KaynakBelgeId] = 0m;
                }

                _kaynakBelgeIadeToplamlari[iadeBelge.KaynakBelgeId] +=
                    downloadedGenelToplam;
            }

            foreach (var detay in iadeDetayOzetListesi)
            {
                if (!detay.BelgeId.HasValue)
                    continue;

                int kaynakBelgeId;

                if (!iadeBelgeKaynakDict.TryGetValue(
                    detay.BelgeId.Value,
                    out kaynakBelgeId))
                {
                    continue;
                }

                int kaynakDetayId =
                    ParseKaynakDetayId(detay.Aciklama);

                if (kaynakDetayId <= 0)
                    continue;

                if (!_kaynakBelgeIadeDetayMiktarlari
                    .ContainsKey(kaynakBelgeId))
                {
                    _kaynakBelgeIadeDetayMiktarlari[kaynakBelgeId] =
                        new Dictionary<int, decimal>();
                }

                Dictionary<int, decimal> detayDict =
                    _kaynakBelgeIadeDetayMiktarlari[kaynakBelgeId];

                if (!detayDict.ContainsKey(kaynakDetayId))
                {
                    detayDict[kaynakDetayId] = 0m;
                }

                detayDict[kaynakDetayId] +=
                    detay.Miktar ?? 0m;
            }
        }

        /// <summary>
        /// Finds the first marker case-insensitively and reads the run of digits that follows it
        /// directly. For example, "ref kaynakbelgeid:42abc" gives 42. A space after the colon, a
        /// minus sign, no digits, or a run too large for int all give 0, so 0 means "no link".
        /// </summary>
        public static int ParseKaynakBelgeId(string aciklama)
        {
            if (string.IsNullOrWhiteSpace(aciklama))
                return 0;

            const string token = "KaynakBelgeId:";

            int startIndex =
                aciklama.IndexOf(
                    token,
                    StringComparison.OrdinalIgnoreCase);

            if (startIndex < 0)
                return 0;

            int valueStart = startIndex + token.Length;
            int valueEnd = valueStart;

            while (valueEnd < aciklama.Length &&
                   char.IsDigit(aciklama[valueEnd]))
            {
                valueEnd++;
            }

            if (valueEnd <= valueStart)
                return 0;

            int parsedId;

            if (!int.TryParse(
                aciklama.Substring(
                    valueStart,
                    valueEnd - valueStart),
                out parsedId))
            {
                return 0;
            }

            return parsedId;
        }

        /// <summary>
        /// Uses the same digit-run parsing as the document marker, through ParseTokenId.
        /// </summary>
        public static int ParseKaynakDetayId(string aciklama)
        {
            return ParseTokenId(aciklama, "KaynakDetayId:");
        }

        /// <summary>
        /// Works the same way as ParseKaynakBelgeId but takes any token, and also returns 0 for a
        /// blank token. A literal id of 0 cannot be told apart from a missing marker.
        /// </summary>
        private static int ParseTokenId(
            string aciklama,
            string token)
        {
            if (string.IsNullOrWhiteSpace(aciklama) ||
                string.IsNullOrWhiteSpace(token))
            {
                return 0;
            }

            int startIndex =
                aciklama.IndexOf(
                    token,
                    StringComparison.OrdinalIgnoreCase);

            if (startIndex < 0)
                return 0;

            int valueStart = startIndex + token.Length;
            int valueEnd = valueStart;

            while (valueEnd < aciklama.Length &&
                   char.IsDigit(aciklama[valueEnd]))
            {
                valueEnd++;
            }

            if (valueEnd <= valueStart)
                return 0;

            int parsedId;

            if (!int.TryParse(
                aciklama.Substring(
                    valueStart,
                    valueEnd - valueStart),
                out parsedId))
            {
                return 0;
            }

            return parsedId;
        }

        /// <summary>
        /// Builds the label from the stored refund total. A one-cent tolerance applies, so a 100.00
        /// sale with 99.99 refunded reads "Tam iade". A source total of 0 or less can never be
        /// full, so any refund against it shows "Kısmi iade". Unlike
        /// KaynakBelgeTamamenIadeEdildiMi, this method does not round the source total.
        /// </summary>
        private string KaynakBelgeIadeDurumuYaz(
            int kaynakBelgeId,
            decimal kaynakToplam)
        {
            if (kaynakBelgeId <= 0)
                return string.Empty;

            decimal iadeToplam = 0m;

            if (_kaynakBelgeIadeToplamlari != null)
            {
                _kaynakBelgeIadeToplamlari
                    .TryGetValue(
                        kaynakBelgeId,
                        out iadeToplam);
            }

            decimal tolerans = 0.01m;

            if (kaynakToplam > 0 &&
                iadeToplam + tolerans >= kaynakToplam)
            {
                return "Tam iade";
            }

            if (iadeToplam > 0)
                return "Kısmi iade";

            return "Açık";
        }

        /// <summary>
        /// Returns true only when the document has an entry and the refunded amount plus 0.01
        /// reaches the source total rounded to two decimals. For example, a source of 100.004
        /// rounds to 100.00, and a refund of 99.99 then returns true. A document with no entry
        /// returns false.
        /// </summary>
        private bool KaynakBelgeTamamenIadeEdildiMi(
            int kaynakBelgeId,
            decimal kaynakToplam)
        {
            if (kaynakBelgeId <= 0)
                return false;

            decimal iadeToplam = 0m;

            if (_kaynakBelgeIadeToplamlari != null &&
                _kaynakBelgeIadeToplamlari.TryGetValue(
                    kaynakBelgeId,
                    out iadeToplam))
            {
                decimal normalizedKaynakToplam =
                    Math.Round(
                        kaynakToplam,
                        2,
                        MidpointRounding.AwayFromZero);

                decimal tolerans = 0.01m;

                if (normalizedKaynakToplam > 0 &&
                    iadeToplam + tolerans >=
                    normalizedKaynakToplam)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the quantity already refunded for one source line. It returns 0 when the
        /// dictionaries were never built or either lookup level is missing.
        /// </summary>
        private decimal KaynakBelgeIadeEdilenMiktar(
            int kaynakBelgeId,
            int kaynakDetayId)
        {
            Dictionary<int, decimal> detayDict;

            if (_kaynakBelgeIadeDetayMiktarlari == null ||
                !_kaynakBelgeIadeDetayMiktarlari
                    .TryGetValue(
                        kaynakBelgeId,
                        out detayDict))
            {
                return 0m;
            }

            decimal iadeMiktar;

            if (!detayDict.TryGetValue(
                kaynakDetayId,
                out iadeMiktar))
            {
                return 0m;
            }

            return iadeMiktar;
        }

        /// <summary>
        /// Builds the dialog in code. Card is prefilled with the full total and cash with 0, so
        /// accepting without edits refunds everything by card. The out values start at 0 because C#
        /// requires them to be assigned on every path, including cancel.
        /// </summary>
        private bool KarmaIadeTutariAl(
            decimal belgeToplam,
            out decimal nakitTutar,
            out decimal kartTutar)
        {
            nakitTutar = 0m;
            kartTutar = 0m;

            using (
                var frm = new XtraForm()
                {
                    Text = "Karma İade Dağılımı",
                    StartPosition =
                        FormStartPosition.CenterParent,
                    FormBorderStyle =
                        FormBorderStyle.FixedDialog,
                    MinimizeBox = false,
                    MaximizeBox = false,
                    ClientSize =
                        new Size(330, 170)
                })
            {
                var lblNakit = new LabelControl
                {
                    Text = "Nakit iade",
                    Location = new Point(20, 28)
                };

                var txtNakit = new TextEdit
                {
                    Location = new Point(125, 24),
                    Width = 170,
                    Text = "0"
                };

                var lblKart = new LabelControl
                {
                    Text = "Kart iade",
                    Location = new Point(20, 64)
                };

                // "N2" formats with the current culture's separators, for example 1,234.50.
                // Convert.ToDecimal below also uses the current culture, so the prefilled text
                // parses back to the same value.
                var txtKart = new TextEdit
                {
                    Location = new Point(125, 60),
                    Width = 170,
                    Text =
                        belgeToplam > 0
                            ? belgeToplam.ToString("N2")
                            : "0"
                };

                var lblBilgi = new LabelControl
                {
                    Text =
                        "Fiş toplamı: " +
                        belgeToplam.ToString("N2"),
                    Location = new Point(20, 98)
                };

                var btnTamam = new SimpleButton
                {
                    Text = "Devam Et",
                    Location = new Point(125, 125),
                    Size = new Size(82, 30),
                    DialogResult = DialogResult.OK
                };

                var btnVazgec = new SimpleButton
                {
                    Text = "Vazgeç",
                    Location = new Point(213, 125),
                    Size = new Size(82, 30),
                    DialogResult =
                        DialogResult.Cancel
                };

                frm.Controls.Add(lblNakit);
                frm.Controls.Add(txtNakit);
                frm.Controls.Add(lblKart);
                frm.Controls.Add(txtKart);
                frm.Controls.Add(lblBilgi);
                frm.Controls.Add(btnTamam);
                frm.Controls.Add(btnVazgec);

                // Enter presses Devam Et and Esc presses Vazgeç. Each button's DialogResult closes
                // the modal with that result.
                frm.AcceptButton = btnTamam;
                frm.CancelButton = btnVazgec;

                if (frm.ShowDialog(this) !=
                    DialogResult.OK)
                {
                    return false;
                }

                // Text that cannot be parsed becomes 0 instead of an error, so a typo in one field
                // quietly drops that part. The check below still rejects the case where both
                // fields come out as 0.
                try
                {
                    nakitTutar =
                        Convert.ToDecimal(txtNakit.Text);
                }
                catch
                {
                    nakitTutar = 0m;
                }

                try
                {
                    kartTutar =
                        Convert.ToDecimal(txtKart.Text);
                }
                catch
                {
                    kartTutar = 0m;
                }

                // Neither amount may be negative and their sum must be positive. When the total is
                // positive, the sum also may not exceed it. For example, with a total of 100, 30
                // cash plus 70 card passes, 30 plus 80 is rejected, and 20 plus 30 passes because
                // a lower sum is allowed.
                if (nakitTutar < 0 ||
                    kartTutar < 0 ||
                    nakitTutar + kartTutar <= 0)
                {
                    FormMesaj.ShowBox(
                        "Karma iade için geçerli nakit/kart tutarı girin.",
                        "Karma İade",
                        FormMesaj.MesajTuru.Hata);

                    return false;
                }

                if (belgeToplam > 0 &&
                    nakitTutar + kartTutar >
                    belgeToplam)
                {
                    FormMesaj.ShowBox(
                        "İade dağılımı fiş toplamından büyük olamaz.\n\n" +
                        "Fiş toplamı: " +
                        belgeToplam.ToString("N2"),
                        "Karma İade",
                        FormMesaj.MesajTuru.Hata);

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Checks a selected sale, then whether it is already fully refunded, then that items are
        /// selected, then asks for confirmation. Only after that does it create the document,
        /// reload sales, trigger the send to the centre and report the result.
        /// </summary>
        private void InposManuelIadeAlindiOlarakIsle()
        {
            int belgeId = SeciliBelgeId();

            if (belgeId <= 0)
            {
                FormMesaj.ShowBox(
                    "Manuel iade için satış fişini seçin.",
                    "İade Servisi",
                    FormMesaj.MesajTuru.Hata);

                return;
            }

            decimal belgeToplam = 0m;

            // Reads the total from the focused row's "Toplam" cell. Any conversion error is
            // swallowed and leaves 0, and with 0 the full-refund check returns false, so the flow
            // continues.
            try
            {
                if (viewSatislar.FocusedRowHandle >= 0)
                {
                    belgeToplam =
                        Convert.ToDecimal(
                            viewSatislar.GetRowCellValue(
                                viewSatislar.FocusedRowHandle,
                                "Toplam") ?? 0m);
                }
            }
            catch
            {
            }

            // Relies on the dictionaries from the last IadeDurumlariniHesapla call. When the sale
            // is already fully refunded, the list is reloaded so the user sees the current state.
            if (KaynakBelgeTamamenIadeEdildiMi(
                belgeId,
                belgeToplam))
            {
                FormMesaj.ShowBox(
                    "Seçilen satış fişi daha önce iade edilmiş.",
                    "İade Servisi",
                    FormMesaj.MesajTuru.Hata);

                SatislariYukle();
                return;
            }

            Dictionary<int, decimal> iadeKalemleri =
                SeciliIadeKalemleri();

            if (iadeKalemleri.Count == 0)
            {
                FormMesaj.ShowBox(
                    "İade edilecek kalem bulunamadı.",
                    "İade Servisi",
                    FormMesaj.MesajTuru.Hata);

                return;
            }

            // Only the result "1" continues. Any other answer ends the method before anything is
            // created.
            if (FormMesaj.ShowBox(
                    "Bu işlem Inpos cihazına tekrar iade göndermez.\n\n" +
                    "Cihazda gider pusulası/iade fişi basıldıysa seçili satış için sisteme manuel iade belgesi oluşturulur.\n\n" +
                    "Devam edilsin mi?",
                    "Inpos Manuel İade",
                    999,
                    Color.Red,
                    "Manuel İade Al",
                    "Vazgeç",
                    FormMesaj.MesajTuru.Soru)
                != "1")
            {
                return;
            }

            try
            {
                int iadeBelgeId;
                string iadeBelgeNo;

                ManuelInposIadeBelgesiOlustur(
                    belgeId,
                    iadeKalemleri,
                    out iadeBelgeId,
                    out iadeBelgeNo);

                // A single catch covers creating the document, reloading the list and triggering
                // the send. Any exception from these steps is shown with its message.
                SatislariYukle();

                FormMenu.MerkezeIadeBelgesiGonderiminiTetikle();

                FormMesaj.ShowBox(
                    "Manuel iade sisteme işlendi.\n\n" +
                    "İade fişi: " + iadeBelgeNo +
                    "\nBelgeId: " + iadeBelgeId,
                    "Inpos Manuel İade",
                    5,
                    FormMesaj.MesajTuru.Ok);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(
                    "Manuel iade işlenemedi.\n\n" +
                    ex.Message,
                    "Inpos Manuel İade",
                    FormMesaj.MesajTuru.Hata);
            }
        }
    }
}

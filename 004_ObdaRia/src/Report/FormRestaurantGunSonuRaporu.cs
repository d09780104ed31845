/*
 * Builds the data for a restaurant end-of-day report and stores its layout. Picking a day in
 * dateEdit1 fills a closing-time window in dateEdit2 and dateEdit3. GetHaricTutulacakAdisyonIdler
 * finds closed bills in that window whose lines carry no positive Genel and at least one
 * complimentary mark. BuildOdemeDetayTable turns the remaining bills into one row per payment
 * kind, written through FillOdemeDetayRow, and BuildOdemeOzetTable folds those rows into five
 * fixed summary totals. The Configure methods adjust cross tabs in a loaded report, locating them
 * with FindReportControl and FindReportControls, while the design-load button saves a chosen
 * layout file as bytes in ReportsLayout.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UI.CrossTab;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Report
{
    public partial class FormRestaurantGunSonuRaporu : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used as the Modul key when a layout is stored, so the stored layout row is matched on
        /// this value together with type 5.
        /// </summary>
        public int RaporModulId = 45;
        /// <summary>
        /// Typed projection of a payment type row; a named class is needed because instances are
        /// passed to GetOzetOdemeTipiForDigerOdeme, which an anonymous type could not be.
        /// </summary>
        class OdemeTipDetay
        {
            public int Id { get; set; }
            public string Aciklama { get; set; }
            public string PosKodu { get; set; }
            public string VirmanCariKodu { get; set; }
            public string OkcSeriNo { get; set; }
        }
        public FormRestaurantGunSonuRaporu()
        {
            InitializeComponent();
        }

        private void simpleButtonraporla_Click(object sender, EventArgs e)
        {
            // The report and design buttons pass opposite flag pairs to the same method.
            RaporYazidr(true, false);
        }

        private void FormRestaurantGunSonuRaporu_Load(object sender, EventArgs e)
        {
            // Setting a new value raises EditValueChanged, so the window fields in dateEdit2 and
            // dateEdit3 are filled as soon as the form opens.
            dateEdit1.DateTime = DateTime.Now.Date;
        }

        private void simpleButtonDizayn_Click(object sender, EventArgs e)
        {
            RaporYazidr(false, true);
        }

        private void simpleButtonDizaynYukle_Click(object sender, EventArgs e)
        {
            // The dialog result is not read; a cancelled dialog leaves FileName empty, so the
            // check below is what skips the save.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.ShowDialog();
            if (!string.IsNullOrEmpty(dialog.FileName))
            {
                dizaynAyarla(RaporModulId, 5, dialog.FileName);
            }
        }
        /// <summary>
        /// Loading the file into a blank report first checks that it is a readable layout; only the
        /// re-saved layout bytes are stored, not the raw file.
        /// </summary>
        void dizaynAyarla(int Modul, int Tur, string DosyaYol)
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                XtraReportBosSerbestRapor report = new XtraReportBosSerbestRapor();
                try
                {
                    report.LoadLayout(DosyaYol);
                }
                catch (Exception ex)
                {
                    // On a bad file the full exception text is shown and nothing is written to the
                    // database.
                    FormMesaj.ShowBox(ex.ToString(), @"Dosya Hatalı", 9999, System.Drawing.Color.Red, FormMesaj.MesajTuru.Hata);
                    return;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    report.SaveLayout(ms);
                    // The lookup matches on Tur and Modul only and takes the first match, so an
                    // existing row is overwritten in place rather than duplicated.
                    var reports = erp.ReportsLayout.Where(r => r.Tur == Tur && r.Modul == Modul).FirstOrDefault();
                    if (reports == null)
                    {
                        // A missing row is created with the report name and the current SirketNo
                        // and saved at once, so a first save costs two SaveChanges calls.
                        reports = new ReportsLayout();
                        reports.Tur = Tur;
                        reports.Modul = Modul;
                        reports.Adi = @"Gün Sonu Raporu";
                        reports.SirketNo = FormMenu.SirketNo;
                        erp.ReportsLayout.Add(reports);
                        erp.SaveChanges();
                    }
                    reports.Report = ms.ToArray();
                    erp.SaveChanges();
                    FormMesaj.ShowBox(@"Kayıt Edildi.", FormMesaj.MesajTuru.Ok);
                }
            }
        }

        private void dateEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Example: a day picked at midnight gives a start of 08:00 that day and an end of
            // 04:00 the next, so late-night closings count toward the previous business day.
            dateEdit2.DateTime = dateEdit1.DateTime.Date.AddHours(8);
            // This line adds to the full picked value rather than its date part, so any time of
            // day in dateEdit1 shifts the end of the window by the same amount.
            dateEdit3.DateTime = dateEdit1.DateTime.AddDays(1).AddHours(4);
        }

        /// <summary>
        /// Keeps payment amounts only on the first row of each bill Id, in table order, so sums
        /// over a table with repeated bill rows count each bill once.
        /// </summary>
        private void TekillestirDetayOdemeAlanlari(DataTable tablo)
        {
            // A null table or one without an Id column is left untouched; a DBNull Id would make
            // Convert.ToInt32 throw during grouping.
            if (tablo == null || !tablo.Columns.Contains("Id")) return;

            string[] odemeAlanlari = new[] { "OdemeTutariNakit", "OdemeTutariKart" };
            bool kapanisOdemeTipiVar = tablo.Columns.Contains("KapanisOdemeTipi");

            // GroupBy keeps rows in their original order within each group, which decides which
            // row counts as first. Example: three rows for bill 7 each holding Nakit 100 end as
            // 100, 0, 0, so the bill sums to 100 rather than 300.
            foreach (var grup in tablo.AsEnumerable().GroupBy(r => Convert.ToInt32(r["Id"])))
            {
                bool ilkSatir = true;
                foreach (DataRow row in grup)
                {
                    if (ilkSatir)
                    {
                        ilkSatir = false;
                        continue;
                    }

                    // OdemeTutariDiger is not in this list, so it stays on every row.
                    foreach (var alan in odemeAlanlari)
                    {
                        if (tablo.Columns.Contains(alan))
                            row[alan] = 0m;
                    }

                    if (kapanisOdemeTipiVar)
                        row["KapanisOdemeTipi"] = 0;
                }
            }
        }
        /// <summary>
        /// Reads closed bills in the window minus the excluded Ids, loads their tables and payment
        /// types in two batch queries, and emits up to three payment rows per bill, or a single
        /// placeholder row when it has no payment.
        /// </summary>
        private DataTable BuildOdemeDetayTable(Erp_EntitiyEntities erp, DateTime baslangic, DateTime bitis, List<int> haricTutulacakAdisyonIdler)
        {
            var table = CreateOdemeDetaySchema();

            // Both window ends are inclusive, and a null IptalEdildi counts as not cancelled; the
            // exclusion list is applied inside the query.
            var masalar = (from adisyon in erp.RestaurantAdisyonlar
                           where adisyon.KapanisZaman >= baslangic
                              && adisyon.KapanisZaman <= bitis
                              && adisyon.IptalEdildi != true
                              && !haricTutulacakAdisyonIdler.Contains(adisyon.Id)
                           select new
                           {
                               adisyon.Id,
                               adisyon.MasaId,
                               adisyon.Aciklama,
                               adisyon.AcilisZaman,
                               adisyon.AdisyonAcanKullaniciAdi,
                               adisyon.KisiSayisi,
                               adisyon.OdemeTutari,
                               adisyon.KapanisOdemeTipi,
                               adisyon.OdemeTutariDiger,
                               adisyon.OdemeTutariNakit,
                               adisyon.OdemeTutariKart,
                               adisyon.EAdsiyonNo,
                               adisyon.OkcSeriNo,
                               adisyon.RestOdemeTipId
                           }).ToList();

            // Distinct table Ids feed one query instead of one lookup per bill; ToList runs it
            // before ToDictionary builds the map in memory.
            var masaIdleri = masalar
                .Where(x => x.MasaId.HasValue)
                .Select(x => x.MasaId.Value)
                .Distinct()
                .ToList();

            var masaDict = erp.RestaurantMasalar
                .Where(x => masaIdleri.Contains(x.Id))
                .Select(x => new
                {
                    x.Id,
                    x.Adi,
                    x.No
                })
                .ToList()
                .ToDictionary(x => x.Id, x => x);

            var odemeTipIds = masalar
                .Where(x => x.RestOdemeTipId.HasValue)
                .Select(x => x.RestOdemeTipId.Value)
                .Distinct()
                .ToList();

            var odemeTipDict = erp.RestaurantOdemeTipleri
                .Where(x => odemeTipIds.Contains(x.Id))
                .Select(x => new OdemeTipDetay
                {
                    Id = x.Id,
                    Aciklama = x.Aciklama,
                    PosKodu = x.PosKodu,
                    VirmanCariKodu = x.VirmanCariKodu,
                    OkcSeriNo = x.OkcSeriNo
                })
                .ToList()
                .ToDictionary(x => x.Id, x => x);

            foreach (var masa in masalar)
            {
                // A bill with no MasaId, or whose table was not found, gets null here, which
                // FillOdemeDetayRow writes as empty table name and code.
                var masaBilgisi = masa.MasaId.HasValue && masaDict.ContainsKey(masa.MasaId.Value)
                    ? masaDict[masa.MasaId.Value]
                    : null;

                var odemeTipi = masa.RestOdemeTipId.HasValue && odemeTipDict.ContainsKey(masa.RestOdemeTipId.Value)
                    ? odemeTipDict[masa.RestOdemeTipId.Value]
                    : null;

                // Null amounts become 0, so the later positive checks treat a missing amount as
                // unpaid.
                decimal odemeTutariNakit = masa.OdemeTutariNakit ?? 0;
                decimal odemeTutariKart = masa.OdemeTutariKart ?? 0;
                decimal odemeTutariDiger = masa.OdemeTutariDiger ?? 0;
                // A bill counts as closed by package transfer either by closing type 5 or by a
                // payment type whose description contains "paket" in any case.
                bool isPaketVirmanyleKapanmis = Convert.ToInt32(masa.KapanisOdemeTipi) == 5 ||
                    (odemeTipi != null && !string.IsNullOrWhiteSpace(odemeTipi.Aciklama) &&
                     odemeTipi.Aciklama.IndexOf("paket", StringComparison.OrdinalIgnoreCase) >= 0);
                bool isMoneyTransferKapanmis = Convert.ToInt32(masa.KapanisOdemeTipi) == 6;

                // Moves the card amount into the other amount for package closings that have no
                // other amount yet. Example: package closing with Kart 120 and Diger 0 becomes
                // Kart 0 and Diger 120, so one package row is produced instead of a card row.
                if (isPaketVirmanyleKapanmis && odemeTutariKart > 0 && odemeTutariDiger <= 0)
                {
                    odemeTutariDiger = odemeTutariKart;
                    odemeTutariKart = 0;
                }

                // A bill can yield a cash, card and other row at once, all sharing its Id; only
                // the matching amount column is set on each, and the other two are 0.
                if (odemeTutariNakit > 0)
                {
                    var nakitRow = table.NewRow();
                    FillOdemeDetayRow(
                        nakitRow,
                        masaBilgisi?.Adi,
                        masaBilgisi?.No.ToString(),
                        masa.MasaId,
                        masa.Id,
                        masa.Aciklama,
                        masa.AcilisZaman,
                        masa.AdisyonAcanKullaniciAdi,
                        masa.KisiSayisi,
                        odemeTutariNakit,
                        "Nakit",
                        null,
                        null,
                        null,
                        1,
                        "Nakit",
                        0m,
                        odemeTutariNakit,
                        0m,
                        masa.EAdsiyonNo,
                        masa.OkcSeriNo);
                    table.Rows.Add(nakitRow);
                }

                // The card row is labelled with the payment type description when present,
                // otherwise "Kart"; its payment OKC serial falls back to the bill's own serial.
                if (odemeTutariKart > 0)
                {
                    var kartRow = table.NewRow();
                    FillOdemeDetayRow(
                        kartRow,
                        masaBilgisi?.Adi,
                        masaBilgisi?.No.ToString(),
                        masa.MasaId,
                        masa.Id,
                        masa.Aciklama,
                        masa.AcilisZaman,
                        masa.AdisyonAcanKullaniciAdi,
                        masa.KisiSayisi,
                        odemeTutariKart,
                        odemeTipi != null && !string.IsNullOrWhiteSpace(odemeTipi.Aciklama) ? odemeTipi.Aciklama : "Kart",
                        odemeTipi != null ? odemeTipi.PosKodu : null,
                        odemeTipi != null ? odemeTipi.VirmanCariKodu : null,
                        odemeTipi != null && !string.IsNullOrWhiteSpace(odemeTipi.OkcSeriNo) ? odemeTipi.OkcSeriNo : masa.OkcSeriNo,
                        2,
                        "Kart",
                        0m,
                        0m,
                        odemeTutariKart,
                        masa.EAdsiyonNo,
                        masa.OkcSeriNo);
                    table.Rows.Add(kartRow);
                }

                // Label priority is money transfer first, then package transfer, then the payment
                // type description, then a fixed fallback; the summary type is chosen separately
                // by GetOzetOdemeTipiForDigerOdeme.
                if (odemeTutariDiger > 0)
                {
                    var digerRow = table.NewRow();
                    FillOdemeDetayRow(
                        digerRow,
                        masaBilgisi?.Adi,
                        masaBilgisi?.No.ToString(),
                        masa.MasaId,
                        masa.Id,
                        masa.Aciklama,
                        masa.AcilisZaman,
                        masa.AdisyonAcanKullaniciAdi,
                        masa.KisiSayisi,
                        odemeTutariDiger,
                        isMoneyTransferKapanmis ? "Havale/EFT" : isPaketVirmanyleKapanmis ? "Paket Virmanı" : odemeTipi != null && !string.IsNullOrWhiteSpace(odemeTipi.Aciklama) ? odemeTipi.Aciklama : "Diger Odeme",
                        odemeTipi != null ? odemeTipi.PosKodu : null,
                        odemeTipi != null ? odemeTipi.VirmanCariKodu : null,
                        odemeTipi != null ? odemeTipi.OkcSeriNo : null,
                        5,
                        GetOzetOdemeTipiForDigerOdeme(isPaketVirmanyleKapanmis, isMoneyTransferKapanmis, odemeTipi),
                        odemeTutariDiger,
                        0m,
                        0m,
                        masa.EAdsiyonNo,
                        masa.OkcSeriNo);
                    table.Rows.Add(digerRow);
                }

                // A bill with no positive amount still gets one row so it appears in the detail,
                // carrying the bill total and its own closing type; its summary type "Cari" is not
                // one of the five types BuildOdemeOzetTable sums, so it adds nothing to the
                // summary.
                if (odemeTutariNakit <= 0 && odemeTutariKart <= 0 && odemeTutariDiger <= 0)
                {
                    var bosRow = table.NewRow();
                    FillOdemeDetayRow(
                        bosRow,
                        masaBilgisi?.Adi,
                        masaBilgisi?.No.ToString(),
                        masa.MasaId,
                        masa.Id,
                        masa.Aciklama,
                        masa.AcilisZaman,
                        masa.AdisyonAcanKullaniciAdi,
                        masa.KisiSayisi,
                        masa.OdemeTutari ?? 0,
                        Convert.ToInt32(masa.KapanisOdemeTipi) == 4 ? "Serbest Odeme" : "Odeme Yok",
                        null,
                        null,
                        masa.OkcSeriNo,
                        Convert.ToInt32(masa.KapanisOdemeTipi),
                        "Cari",
                        0m,
                        0m,
                        0m,
                        masa.EAdsiyonNo,
                        masa.OkcSeriNo);
                    table.Rows.Add(bosRow);
                }
            }

            return table;
        }

        /// <summary>
        /// A bill is excluded when no detail line has positive Genel and at least one line is
        /// marked complimentary or has a note matching ContainsOdenmezMetni. Example: two lines
        /// with Genel 0, one marked IkramEdildi, excludes the bill; adding a line with Genel 10
        /// keeps it.
        /// </summary>
        private List<int> GetHaricTutulacakAdisyonIdler(Erp_EntitiyEntities erp, DateTime baslangic, DateTime bitis)
        {
            return erp.RestaurantAdisyonlar
                .Where(adisyon => adisyon.KapanisZaman >= baslangic
                    && adisyon.KapanisZaman <= bitis
                    && adisyon.IptalEdildi != true)
                .SelectMany(adisyon => erp.RestaurantAdisyonDetay.Where(detay => detay.AdisyonId == adisyon.Id), (adisyon, detay) => new
                {
                    AdisyonId = detay.AdisyonId,
                    detay.IkramEdildi,
                    detay.Genel,
                    detay.IkramNotu,
                    detay.OzellikAciklama
                })
                .AsEnumerable()
                .GroupBy(grup => grup.AdisyonId)
                .Where(grup => grup.Key.HasValue && !grup.Any(x => x.Genel > 0) && grup.Any(x =>
                    x.IkramEdildi == true ||
                    ContainsOdenmezMetni(x.IkramNotu) ||
                    ContainsOdenmezMetni(x.OzellikAciklama)))
                .Select(grup => grup.Key.Value)
                .ToList();
        }

        /// <summary>
        /// Case-insensitive ordinal substring test for three markers, with and without the Turkish
        /// letter; null or blank text never matches.
        /// </summary>
        private bool ContainsOdenmezMetni(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            return value.IndexOf("ödenmez", StringComparison.OrdinalIgnoreCase) >= 0
                || value.IndexOf("odenmez", StringComparison.OrdinalIgnoreCase) >= 0
                || value.IndexOf("ikram", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Column names here must match the keys written by FillOdemeDetayRow and read by
        /// TekillestirDetayOdemeAlanlari and BuildOdemeOzetTable; renaming one breaks those lookups
        /// with an ArgumentException or silently skips it where the code checks Contains.
        /// </summary>
        private DataTable CreateOdemeDetaySchema()
        {
            return new DataTable
            {
                Columns =
                {
                    { "MasaAdi", typeof(string) },
                    { "MasaKodu", typeof(string) },
                    { "MasaId", typeof(int) },
                    { "Id", typeof(int) },
                    { "Aciklama", typeof(string) },
                    { "AcilisZaman", typeof(DateTime) },
                    { "AdisyonAcanKullaniciAdi", typeof(string) },
                    { "KisiSayisi", typeof(int) },
                    { "OdemeTutari", typeof(decimal) },
                    { "OdemeAciklamasi", typeof(string) },
                    { "OzetOdemeTipi", typeof(string) },
                    { "OkcBankaGrubu", typeof(string) },
                    { "KapanisOdemeTipiAdi", typeof(string) },
                    { "OdemePosKodu", typeof(string) },
                    { "OdemeVirmanCari", typeof(string) },
                    { "OdemeOkcSeriNo", typeof(string) },
                    { "KapanisOdemeTipi", typeof(int) },
                    { "OdemeTutariDiger", typeof(decimal) },
                    { "OdemeTutariNakit", typeof(decimal) },
                    { "OdemeTutariKart", typeof(decimal) },
                    { "EAdsiyonNo", typeof(string) },
                    { "OkcSeriNo", typeof(string) }
                }
            };
        }

        /// <summary>
        /// Replaces every null with an empty string, 0 or DateTime.MinValue so no column is left
        /// DBNull; KapanisOdemeTipiAdi repeats the payment description.
        /// </summary>
        private void FillOdemeDetayRow(DataRow row, string masaAdi, string masaKodu, int? masaId, int adisyonId, string aciklama, DateTime? acilisZaman,
            string acanKullaniciAdi, int? kisiSayisi, decimal odemeTutari, string odemeAciklamasi, string odemePosKodu, string odemeVirmanCari,
            string odemeOkcSeriNo, int kapanisOdemeTipi, string ozetOdemeTipi, decimal odemeTutariDiger, decimal odemeTutariNakit, decimal odemeTutariKart,
            string eAdisyonNo, string okcSeriNo)
        {
            row["MasaAdi"] = masaAdi ?? string.Empty;
            row["MasaKodu"] = masaKodu ?? string.Empty;
            row["MasaId"] = masaId ?? 0;
            row["Id"] = adisyonId;
            row["Aciklama"] = aciklama ?? string.Empty;
            row["AcilisZaman"] = acilisZaman ?? DateTime.MinValue;
            row["AdisyonAcanKullaniciAdi"] = acanKullaniciAdi ?? string.Empty;
            row["KisiSayisi"] = kisiSayisi ?? 0;
            row["OdemeTutari"] = odemeTutari;
            row["OdemeAciklamasi"] = odemeAciklamasi ?? string.Empty;
            row["OzetOdemeTipi"] = ozetOdemeTipi ?? string.Empty;
            row["OkcBankaGrubu"] = GetOkcBankaGrubu(odemeAciklamasi, ozetOdemeTipi);
            row["KapanisOdemeTipiAdi"] = odemeAciklamasi ?? string.Empty;
            row["OdemePosKodu"] = odemePosKodu ?? string.Empty;
            row["OdemeVirmanCari"] = odemeVirmanCari ?? string.Empty;
            row["OdemeOkcSeriNo"] = odemeOkcSeriNo ?? string.Empty;
            row["KapanisOdemeTipi"] = kapanisOdemeTipi;
            row["OdemeTutariDiger"] = odemeTutariDiger;
            row["OdemeTutariNakit"] = odemeTutariNakit;
            row["OdemeTutariKart"] = odemeTutariKart;
            row["EAdsiyonNo"] = eAdisyonNo ?? string.Empty;
            row["OkcSeriNo"] = okcSeriNo ?? string.Empty;
        }

        /// <summary>
        /// Always returns five rows in Sira order, one per fixed summary type, even when the detail
        /// table is null or empty, in which case every total is 0.
        /// </summary>
        private DataTable BuildOdemeOzetTable(DataTable odemeDetayTable)
        {
            var tip = new DataTable();
            tip.Columns.Add("Sira", typeof(int));
            tip.Columns.Add("OzetOdemeTipi", typeof(string));
            tip.Columns.Add("OdemeTutari", typeof(decimal));

            var tipler = new[]
            {
                new { Sira = 1, Tip = "Kart" },
                new { Sira = 2, Tip = "Nakit" },
                new { Sira = 3, Tip = "Havale/EFT" },
                new { Sira = 4, Tip = "Paket Virmanı" },
                new { Sira = 5, Tip = "Özel Masa" }
            };

            for (int i = 0; i < tipler.Length; i++)
            {
                var meta = tipler[i];
                decimal tutar = 0m;
                if (odemeDetayTable != null && odemeDetayTable.Columns.Contains("OzetOdemeTipi") && odemeDetayTable.Columns.Contains("OdemeTutari"))
                {
                    // Matching is exact and case-sensitive, so a detail row whose OzetOdemeTipi
                    // differs in any letter is not counted. Example: detail rows Nakit 50, Kart 30
                    // and Kart 20 give Kart 50 and Nakit 50, with the other three at 0.
                    tutar = odemeDetayTable.AsEnumerable()
                        .Where(r => string.Equals(Convert.ToString(r["OzetOdemeTipi"]), meta.Tip, StringComparison.Ordinal))
                        .Sum(r => r.Field<decimal?>("OdemeTutari") ?? 0m);
                }

                var row = tip.NewRow();
                row["Sira"] = meta.Sira;
                row["OzetOdemeTipi"] = meta.Tip;
                row["OdemeTutari"] = tutar;
                tip.Rows.Add(row);
            }

            return tip;
        }

        /// <summary>
        /// Rebinds summary cross tabs from the detail member to the summary member built from
        /// BuildOdemeOzetTable columns, with one amount field and one unsorted type row field.
        /// </summary>
        private void ConfigureOdemeOzetCrossTabs(XtraReportBosSerbestRapor report)
        {
            if (report == null)
                return;

            var crossTabs = FindReportControls<XRCrossTab>(report);
            foreach (var crossTab in crossTabs)
            {
                // Only cross tabs on AdisyonOdemeleri with exactly one row field are changed; any
                // others are left as designed, and column fields are never touched.
                if (!string.Equals(crossTab.DataMember, "AdisyonOdemeleri", StringComparison.Ordinal))
                    continue;

                if (crossTab.RowFields.Count != 1)
                    continue;

                crossTab.DataMember = "OdemeOzetleri";
                crossTab.DataFields.Clear();
                crossTab.DataFields.Add(new CrossTabDataField { FieldName = "OdemeTutari" });
                crossTab.RowFields.Clear();
                crossTab.RowFields.Add(new CrossTabRowField { FieldName = "OzetOdemeTipi", SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.None });
            }
        }

        /// <summary>
        /// Chooses the summary bucket for an other-payment row: money transfer gives Havale/EFT,
        /// anything not closed by package gives Özel Masa, and a package closing gives Paket
        /// Virmanı unless its payment type has some other description. Example: closing type 5 with
        /// description "Paket Servis" gives Özel Masa, while closing type 5 with no payment type
        /// gives Paket Virmanı.
        /// </summary>
        private string GetOzetOdemeTipiForDigerOdeme(bool isPaketVirmanyleKapanmis, bool isMoneyTransferKapanmis, OdemeTipDetay odemeTipi)
        {
            if (isMoneyTransferKapanmis)
                return "Havale/EFT";

            if (!isPaketVirmanyleKapanmis)
                return "Özel Masa";

            if (odemeTipi != null && !string.IsNullOrWhiteSpace(odemeTipi.Aciklama) &&
                !string.Equals(odemeTipi.Aciklama, "Paket Virmanı", StringComparison.OrdinalIgnoreCase))
            {
                return "Özel Masa";
            }

            return "Paket Virmanı";
        }

        /// <summary>
        /// Maps a payment description to a bank group by keyword after trimming and upper-casing
        /// with invariant rules; the first matching keyword wins, so check order matters.
        /// </summary>
        private string GetOkcBankaGrubu(string odemeAciklamasi, string ozetOdemeTipi)
        {
            string aciklama = (odemeAciklamasi ?? string.Empty).Trim().ToUpperInvariant();
            // An empty description falls back to the summary type.
            if (string.IsNullOrEmpty(aciklama))
                return ozetOdemeTipi ?? string.Empty;

            // Invariant upper-casing turns a lowercase dotted i into a dotless I, so each keyword
            // is checked in both spellings.
            if (aciklama.Contains("ZİRAAT") || aciklama.Contains("ZIRAAT"))
                return "ZİRAAT";
            if (aciklama.Contains("YAPI KREDİ") || aciklama.Contains("YAPI KREDI"))
                return "YAPI KREDİ";
            if (aciklama.Contains("VAKIF"))
                return "VAKIFBANK";
            if (aciklama.Contains("NAKIT") || aciklama.Contains("NAKİT"))
                return "NAKİT";
            if (string.Equals(ozetOdemeTipi, "Paket Virmanı", StringComparison.OrdinalIgnoreCase))
                return "PAKET VİRMANI";
            if (string.Equals(ozetOdemeTipi, "Özel Masa", StringComparison.OrdinalIgnoreCase))
                return "ÖZEL MASA";

            // With no keyword or summary match, the original description is returned untrimmed and
            // in its original case.
            return odemeAciklamasi ?? string.Empty;
        }

        /// <summary>
        /// Renames the KapanisOdemeTipi data field of the cross tab named crossTab9; a report
        /// without that control is left unchanged.
        /// </summary>
        private void ConfigureDetayKapanisTipiCrossTab(XtraReportBosSerbestRapor report)
        {
            if (report == null)
                return;

            var crossTab = FindReportControl<XRCrossTab>(report, "crossTab9");
            if (crossTab == null)
                return;

            foreach (CrossTabDataField field in crossTab.DataFields)
            {
                if (string.Equals(field.FieldName, "KapanisOdemeTipi", StringComparison.Ordinal))
                    field.FieldName = "KapanisOdemeTipiDetay";
            }
        }
        /// <summary>
        /// Searches bands in report order and returns the first control found with that name, or
        /// null when no band holds it.
        /// </summary>
        private T FindReportControl<T>(XtraReport report, string controlName) where T : XRControl
        {
            foreach (Band band in report.Bands)
            {
                T found = FindControlRecursive<T>(band.Controls, controlName);
                if (found != null)
                    return found;
            }

            return null;
        }

        /// <summary>
        /// Collects matching controls from every band into one list, which is empty when none
        /// exist.
        /// </summary>
        private List<T> FindReportControls<T>(XtraReport report) where T : XRControl
        {
            var result = new List<T>();
            foreach (Band band in report.Bands)
            {
                FindControlsRecursive(band.Controls, result);
            }

            return result;
        }

    }
}

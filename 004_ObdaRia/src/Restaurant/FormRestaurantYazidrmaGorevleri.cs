/*
 * Prints restaurant slips and lists the print jobs. Each public static print method opens its own
 * database context, gathers the slip's lines and passes them to SatirTablosu, which turns them
 * into a table with product codes and names. Yazdir then loads the stored design, renders the slip
 * once for each printer returned by Yazicilar, and either closes the queued job through
 * GorevTamamla or adds a finished job record. The print methods catch their own exceptions and log
 * them through HataYaz, so callers never see a failure. On the screen, loading and the refresh
 * button both call Listele, and delete removes the focused job and then lists again.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.Parameters;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia.Restaurant
{
    /// <summary>
    /// The restaurant print jobs (RestaurantYazdirmalari) and the printing of the restaurant slips.
    /// The screen lists the jobs; the static methods print the kitchen order, the single-line,
    /// cancel and revision slips and the bill. A slip is a report (XtraReportBosSerbestRapor) fed
    /// with a table of the slip's lines and header parameters, laid out by the design stored in
    /// ReportsLayout for module 45 (restaurant) and type 1 (bill) or 2 (kitchen) when there is
    /// one. Kitchen slips go to every printer in RestaurantYazicilar, the bill to the bill printer
    /// of RestaurantParametreleri; with none defined, to the default printer. Each print is
    /// recorded as a finished job; a job taken from the queue (yazdirmaId above 0) is marked done
    /// instead.
    /// </summary>
    public class FormRestaurantYazidrmaGorevleri : XtraForm
    {
        /// <summary>ReportsLayout module of the restaurant designs (the day-end report uses it too).</summary>
        public const int RaporModulId = 45;
        /// <summary>RestaurantYazdirmalari.YazdirilacakBelgeTuru values.</summary>
        public const int BelgeTuruAdisyon = 1;
        /// <summary>
        /// Only the value 2 selects the kitchen design and the full kitchen printer list; any other
        /// type is handled as a bill everywhere in this class.
        /// </summary>
        public const int BelgeTuruMutfak = 2;

        /// <summary>
        /// These controls are built in InitializeComponent; the grid is read-only and Listele
        /// replaces its DataSource on every refresh.
        /// </summary>
        private GridControl gridControlGorevler;
        private GridView gridViewGorevler;
        private SimpleButton simpleButtonYenile;
        private SimpleButton simpleButtonSil;

        public FormRestaurantYazidrmaGorevleri()
        {
            InitializeComponent();
        }

        #region Slips

        /// <summary>
        /// Prints the table's lines not yet sent to the kitchen (open bills of masaId) as one
        /// kitchen order and marks them MutfakYazildi. Returns false when there was nothing to
        /// send or printing failed; the lines then stay unsent.
        /// </summary>
        public static bool UrunYazdir(int yazdirmaId, int masaId, bool dizayn, bool onizleme, string garsonAdi)
        {
            // Lines are marked only after Yazdir returns, so an exception in printing or recording
            // reaches the catch before any line is flagged.
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // Kapatildi != true also keeps bills whose flag is null; the ids are loaded
                    // into a list so the next query can test them with Contains.
                    List<int> acikAdisyonlar = erp.RestaurantAdisyonlar.Where(a => a.MasaId == masaId && a.Kapatildi != true).Select(a => a.Id).ToList();
                    // Lines with a positive quantity are sent, and so are returned lines with a
                    // return quantity; zero-quantity lines with no return are skipped. Ordering by
                    // Id keeps the order in which lines were entered.
                    List<RestaurantAdisyonDetay> satirlar = erp.RestaurantAdisyonDetay
                        .Where(d => d.AdisyonId.HasValue && acikAdisyonlar.Contains(d.AdisyonId.Value) && d.MutfakYazildi != true &&
                                    (d.Miktar > 0 || (d.IadeEdildi == true && d.IadeMiktari > 0)))
                        .OrderBy(d => d.Id)
                        .ToList();
                    // With nothing to send, a queued job is still closed, and false tells the
                    // caller that nothing was printed.
                    if (satirlar.Count == 0)
                    {
                        GorevTamamla(yazdirmaId);
                        return false;
                    }
                    // A null quantity becomes 0, and OzellikAciklama fills the Aciklama column.
                    DataTable tablo = SatirTablosu(erp, satirlar.Select(d => new SlipSatiri(d.MalzemeId, d.Miktar ?? 0m, d.Secenek, d.OzellikAciklama)));
                    // The header shows the bill number of the first line only, even when the
                    // selected lines belong to several open bills of the table.
                    Yazdir(erp, BelgeTuruMutfak, "MUTFAK SİPARİŞİ", masaId, satirlar[0].AdisyonId ?? 0, garsonAdi, tablo, dizayn, onizleme, yazdirmaId);
                    // This runs whether Yazdir printed or only showed the designer or preview.
                    foreach (RestaurantAdisyonDetay d in satirlar)
                    {
                        d.MutfakYazildi = true;
                        d.MutfakYazdiran = garsonAdi;
                    }
                    // A single SaveChanges stores the flags of all lines together.
                    erp.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                HataYaz("Mutfak yazdırma", ex);
                return false;
            }
        }

        /// <summary>Prints one bill line as its own kitchen slip and marks it sent.</summary>
        public static void UrunYazdirTek(int detayId, int masaId, bool dizayn, bool onizleme)
        {
            // Errors are logged and swallowed, and nothing is returned, so the caller cannot tell
            // that printing failed.
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    RestaurantAdisyonDetay d = erp.RestaurantAdisyonDetay.FirstOrDefault(x => x.Id == detayId);
                    if (d == null)
                        return;
                    // The printer name is the logged-in user's full name; failing that, the user
                    // who added the line; failing that, an empty string.
                    string yazdiran = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : (d.EkleyenKullaniciAdi ?? "");
                    DataTable tablo = SatirTablosu(erp, new[] { new SlipSatiri(d.MalzemeId, d.Miktar ?? 0m, d.Secenek, d.OzellikAciklama) });
                    // yazdirmaId 0 ties the print to no queued job, so Yazdir adds a new finished
                    // job record unless design or preview mode is on.
                    Yazdir(erp, BelgeTuruMutfak, "MUTFAK SİPARİŞİ", masaId, d.AdisyonId ?? 0, yazdiran, tablo, dizayn, onizleme, 0);
                    d.MutfakYazildi = true;
                    d.MutfakYazdiran = yazdiran;
                    erp.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                HataYaz("Tek ürün yazdırma", ex);
            }
        }

        /// <summary>
        /// Prints the cancel slip of a removed or reduced line from its cancel record
        /// (Erp.KalemSilmeLogEkle). mutfakYazicisina sends it to the kitchen printers, otherwise to
        /// the bill printer.
        /// </summary>
        public static void UrunYazdirIptalEdilen(int silmeId, int masaId, bool dizayn, bool onizleme, bool mutfakYazicisina)
        {
            try
            {
                // The cancel record is read by its id; when it does not exist, nothing is printed.
                Erp.KalemSilmeKaydi kayit = Erp.KalemSilmeLogGetir(silmeId);
                if (kayit == null)
                    return;
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // GenCinsi from the cancel record goes into the Aciklama column.
                    DataTable tablo = SatirTablosu(erp, new[] { new SlipSatiri(kayit.MalzemeId, kayit.Miktar, kayit.Secenek, kayit.GenCinsi) });
                    // mutfakYazicisina decides both the design type and the printer list. This
                    // method only prints; it does not change any line.
                    Yazdir(erp, mutfakYazicisina ? BelgeTuruMutfak : BelgeTuruAdisyon, "*** İPTAL ***", masaId, kayit.AdisyonId, kayit.KullaniciAdi, tablo, dizayn, onizleme, 0);
                }
            }
            catch (Exception ex)
            {
                HataYaz("İptal fişi yazdırma", ex);
            }
        }

        /// <summary>Prints a revision slip for the quantity added to an already sent line.</summary>
        public static void UrunYazdirRevize(int detayId, int masaId, decimal artirilanMiktar, bool dizayn, bool onizleme, bool mutfakYazicisina)
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    RestaurantAdisyonDetay d = erp.RestaurantAdisyonDetay.FirstOrDefault(x => x.Id == detayId);
                    if (d == null)
                        return;
                    // Unlike UrunYazdirTek, there is no fallback to the user who added the line,
                    // so with no logged-in user the name is empty.
                    string yazdiran = FormMenu.AktifKullanici != null ? FormMenu.AktifKullanici.AdiSoyadi : "";
                    // The quantity is the added amount, not the line's total. For example, if a
                    // line goes from 2 to 5, the caller passes 3 and the slip shows 3.
                    // MutfakYazildi is left as it is.
                    DataTable tablo = SatirTablosu(erp, new[] { new SlipSatiri(d.MalzemeId, artirilanMiktar, d.Secenek, d.OzellikAciklama) });
                    Yazdir(erp, mutfakYazicisina ? BelgeTuruMutfak : BelgeTuruAdisyon, "*** REVİZE ***", masaId, d.AdisyonId ?? 0, yazdiran, tablo, dizayn, onizleme, 0);
                }
            }
            catch (Exception ex)
            {
                HataYaz("Revize fişi yazdırma", ex);
            }
        }

        /// <summary>
        /// Prints the bill of adisyonId: every line except returned ones, with the bill's
        /// discount and total.
        /// </summary>
        public static void AdisyonYazdir(int yazdirmaId, int masaId, int adisyonId, bool dizayn, bool onizleme)
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    RestaurantAdisyonlar adisyon = erp.RestaurantAdisyonlar.FirstOrDefault(a => a.Id == adisyonId);
                    // A missing bill prints nothing, but its queued job is still marked done.
                    if (adisyon == null)
                    {
                        GorevTamamla(yazdirmaId);
                        return;
                    }
                    // IadeEdildi != true also keeps lines whose flag is null.
                    List<RestaurantAdisyonDetay> satirlar = erp.RestaurantAdisyonDetay
                        .Where(d => d.AdisyonId == adisyonId && d.IadeEdildi != true)
                        .OrderBy(d => d.Id)
                        .ToList();
                    // Complimentary lines show "İKRAM" in place of their description.
                    DataTable tablo = SatirTablosu(erp, satirlar.Select(d => new SlipSatiri(d.MalzemeId, d.Miktar ?? 0m, d.Secenek, d.IkramEdildi == true ? "İKRAM" : d.OzellikAciklama)));
                    // These columns are added after SatirTablosu has built the rows. That method
                    // adds one row per input line in the same order, so row i matches satirlar[i].
                    tablo.Columns.Add("Fiyat", typeof(decimal));
                    tablo.Columns.Add("Tutar", typeof(decimal));
                    for (int i = 0; i < satirlar.Count; i++)
                    {
                        decimal miktar = satirlar[i].Miktar ?? 0m;
                        // Complimentary lines cost 0; otherwise Genel is the line amount. The unit
                        // price is derived from it: Genel 45 with Miktar 4 gives Fiyat 11.25, and
                        // 10 with 3 gives 3.33. A zero quantity gives a price of 0 instead of
                        // dividing by zero.
                        decimal tutar = satirlar[i].IkramEdildi == true ? 0m : (satirlar[i].Genel ?? 0m);
                        tablo.Rows[i]["Tutar"] = tutar;
                        tablo.Rows[i]["Fiyat"] = miktar != 0 ? Math.Round(tutar / miktar, 2) : 0m;
                    }
                    decimal indirim = adisyon.Indirim ?? 0m;
                    // The total is the sum of the line amounts minus the bill's discount: lines of
                    // 45 and 30 with a discount of 5 give 70.
                    decimal toplam = tablo.AsEnumerable().Sum(r => r.Field<decimal>("Tutar")) - indirim;
                    // The three extra parameters are added after Yazdir's five standard ones. The
                    // user who opened the bill is printed as Yazdiran.
                    Yazdir(erp, BelgeTuruAdisyon, "ADİSYON", masaId, adisyonId, adisyon.AdisyonAcanKullaniciAdi, tablo, dizayn, onizleme, yazdirmaId,
                        new Parameter { Name = "Indirim", Value = indirim },
                        new Parameter { Name = "Toplam", Value = toplam },
                        new Parameter { Name = "KisiSayisi", Value = adisyon.KisiSayisi ?? 0 });
                }
            }
            catch (Exception ex)
            {
                HataYaz("Adisyon yazdırma", ex);
            }
        }

        /// <summary>
        /// Holds one slip line before the product lookup. Aciklama carries the line's description,
        /// the cancel record's GenCinsi, or "İKRAM".
        /// </summary>
        private sealed class SlipSatiri
        {
            public readonly int? MalzemeId;
            public readonly decimal Miktar;
            public readonly string Secenek;
            public readonly string Aciklama;

            public SlipSatiri(int? malzemeId, decimal miktar, string secenek, string aciklama)
            {
                MalzemeId = malzemeId;
                Miktar = miktar;
                Secenek = secenek;
                Aciklama = aciklama;
            }
        }

        /// <summary>The slip's lines with the product names read from Malzemeler.</summary>
        private static DataTable SatirTablosu(Erp_EntitiyEntities erp, IEnumerable<SlipSatiri> satirlar)
        {
            // The incoming sequence is materialized once, because it is read twice: for the ids
            // and for the rows.
            List<SlipSatiri> liste = satirlar.ToList();
            List<int> idler = liste.Where(s => s.MalzemeId.HasValue).Select(s => s.MalzemeId.Value).Distinct().ToList();
            // All products are fetched in one query. ToDictionary would throw if two Malzemeler
            // rows shared a MalzemeId.
            Dictionary<int, Malzeme> malzemeler = erp.Malzemeler.Where(m => idler.Contains(m.MalzemeId)).ToList().ToDictionary(m => m.MalzemeId);
            DataTable tablo = new DataTable("Satirlar");
            tablo.Columns.Add("MalzemeKodu", typeof(string));
            tablo.Columns.Add("MalzemeAdi", typeof(string));
            tablo.Columns.Add("Miktar", typeof(decimal));
            tablo.Columns.Add("Secenek", typeof(string));
            tablo.Columns.Add("Aciklama", typeof(string));
            foreach (SlipSatiri s in liste)
            {
                Malzeme m;
                // A null MalzemeId looks up key 0. An unknown product gives a blank code and name,
                // but the row is still added, so the row count always equals the input count.
                malzemeler.TryGetValue(s.MalzemeId ?? 0, out m);
                tablo.Rows.Add(m != null ? m.Kodu : "", m != null ? m.Adi : "", s.Miktar, s.Secenek ?? "", s.Aciklama ?? "");
            }
            return tablo;
        }

        /// <summary>
        /// Renders the slip once per target printer (design or preview instead when asked) and
        /// records the job.
        /// </summary>
        private static void Yazdir(Erp_EntitiyEntities erp, int belgeTuru, string baslik, int masaId, int adisyonId, string yazdiran,
            DataTable tablo, bool dizayn, bool onizleme, int yazdirmaId, params Parameter[] ekParametreler)
        {
            // If the table cannot be found, its name is left empty.
            string masaAdi = erp.RestaurantMasalar.Where(m => m.Id == masaId).Select(m => m.Adi).FirstOrDefault() ?? "";
            // The first design matching the module and type is used; when none exists or it is
            // empty, the report keeps its built-in layout.
            byte[] tasarim = erp.ReportsLayout.Where(r => r.Modul == RaporModulId && r.Tur == belgeTuru).Select(r => r.Report).FirstOrDefault();
            List<string> yazicilar = Yazicilar(erp, belgeTuru);

            // Yazicilar always returns at least one entry, so the body runs at least once. With
            // several kitchen printers, the designer or preview also opens once for each printer.
            foreach (string yazici in yazicilar)
            {
                XtraReportBosSerbestRapor rapor = new XtraReportBosSerbestRapor();
                rapor.Name = belgeTuru == BelgeTuruMutfak ? "MutfakFisi" : "Adisyon";
                if (tasarim != null && tasarim.Length > 0)
                {
                    using (MemoryStream ms = new MemoryStream(tasarim))
                        rapor.LoadLayout(ms);
                }
                rapor.DataSource = tablo;
                rapor.Parameters.Add(new Parameter { Name = "Baslik", Value = baslik });
                rapor.Parameters.Add(new Parameter { Name = "MasaAdi", Value = masaAdi });
                rapor.Parameters.Add(new Parameter { Name = "AdisyonNo", Value = adisyonId });
                rapor.Parameters.Add(new Parameter { Name = "Yazdiran", Value = yazdiran ?? "" });
                rapor.Parameters.Add(new Parameter { Name = "Zaman", Value = DateTime.Now });
                // These are the caller's extra parameters; for the bill they are Indirim, Toplam
                // and KisiSayisi.
                rapor.Parameters.AddRange(ekParametreler);
                // Design mode wins over preview, and preview wins over printing. An empty printer
                // name prints to the default printer.
                if (dizayn)
                    rapor.ShowRibbonDesigner();
                else if (onizleme)
                    rapor.ShowRibbonPreview();
                else if (string.IsNullOrEmpty(yazici))
                    rapor.Print();
                else
                    rapor.Print(yazici);
            }

            // Design and preview record nothing and leave a queued job open.
            if (dizayn || onizleme)
                return;
            // A queued job is closed in its own context instead of adding a second record.
            if (yazdirmaId > 0)
            {
                GorevTamamla(yazdirmaId);
                return;
            }
            // YazdirilacakBelgeId stores the table id, not the bill id. The default printer ("")
            // is left out of the joined names, so this field can be empty.
            erp.RestaurantYazdirmalari.Add(new RestaurantYazdirmalari
            {
                YazdirilacakBelgeTuru = belgeTuru,
                YazdirilacakBelgeId = masaId,
                YaziciAdi = string.Join(", ", yazicilar.Where(y => !string.IsNullOrEmpty(y))),
                Yazdiran = yazdiran ?? "",
                YazdirmaZamani = DateTime.Now,
                Basarili = true,
                BasariliZamani = DateTime.Now
            });
            erp.SaveChanges();
        }

        /// <summary>Kitchen: every defined restaurant printer. Bill: the bill printer. "" is the default printer.</summary>
        private static List<string> Yazicilar(Erp_EntitiyEntities erp, int belgeTuru)
        {
            List<string> liste = new List<string>();
            // Kitchen printer names are filtered and deduplicated in memory. Distinct is
            // case-sensitive, so names that differ only in case are both kept.
            if (belgeTuru == BelgeTuruMutfak)
                liste = erp.RestaurantYazicilar.Select(y => y.YaziciAdi).ToList().Where(y => !string.IsNullOrWhiteSpace(y)).Distinct().ToList();
            // A bill, or a kitchen slip with no printers defined, falls back to the bill printer
            // of the first parameters row, trimmed; a blank value becomes "", the default printer.
            if (liste.Count == 0)
            {
                string adisyonYazicisi = erp.RestaurantParametreleri.Select(p => p.AdisyonYazicisi).FirstOrDefault();
                liste.Add(string.IsNullOrWhiteSpace(adisyonYazicisi) ? "" : adisyonYazicisi.Trim());
            }
            return liste;
        }

        /// <summary>Marks a queued job as printed.</summary>
        private static void GorevTamamla(int yazdirmaId)
        {
            // An id of zero or less means the print did not come from the queue, so there is
            // nothing to close.
            if (yazdirmaId <= 0)
                return;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                RestaurantYazdirmalari gorev = erp.RestaurantYazdirmalari.FirstOrDefault(y => y.Id == yazdirmaId);
                // A job that has already been deleted is silently ignored.
                if (gorev == null)
                    return;
                gorev.Basarili = true;
                gorev.BasariliZamani = DateTime.Now;
                erp.SaveChanges();
            }
        }

        /// <summary>
        /// A failure while logging is swallowed too, so a print error never reaches the caller.
        /// </summary>
        private static void HataYaz(string baslik, Exception ex)
        {
            try
            {
                Erp.HataLoguEkle(baslik, ex.ToString());
            }
            catch
            {
            }
        }

        #endregion

        #region Screen

        private void FormRestaurantYazidrmaGorevleri_Load(object sender, EventArgs e)
        {
            Listele();
        }

        /// <summary>The last 500 jobs, newest first.</summary>
        private void Listele()
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    // Only the newest 500 rows are read. ToList runs before the projection, so the
                    // mapping from type to text is done in memory.
                    gridControlGorevler.DataSource = erp.RestaurantYazdirmalari
                        .OrderByDescending(y => y.Id)
                        .Take(500)
                        .ToList()
                        .Select(y => new
                        {
                            y.Id,
                            Turu = y.YazdirilacakBelgeTuru == BelgeTuruMutfak ? "Mutfak" : "Adisyon",
                            MasaId = y.YazdirilacakBelgeId,
                            y.YaziciAdi,
                            y.Yazdiran,
                            y.YazdirmaZamani,
                            y.Basarili,
                            BasariliZamani = y.Basarili ? (DateTime?)y.BasariliZamani : null
                        })
                        .ToList();
                }
                // The grid creates its columns from the anonymous type's property names. Renaming
                // a property makes this lookup return null, and the catch below then reports the
                // error.
                gridViewGorevler.Columns["YaziciAdi"].Caption = "Yazıcı";
                gridViewGorevler.Columns["Yazdiran"].Caption = "Yazdıran";
                gridViewGorevler.Columns["YazdirmaZamani"].Caption = "Zaman";
                gridViewGorevler.Columns["Basarili"].Caption = "Yazdırıldı";
                gridViewGorevler.Columns["BasariliZamani"].Caption = "Yazdırılma Zamanı";
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Yazdırma görevleri okunamadı: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }

        private void simpleButtonYenile_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void simpleButtonSil_Click(object sender, EventArgs e)
        {
            // When no row is focused, the button does nothing.
            if (gridViewGorevler.FocusedRowHandle < 0)
                return;
            int id = Convert.ToInt32(gridViewGorevler.GetRowCellValue(gridViewGorevler.FocusedRowHandle, "Id"));
            // Any answer other than "1" from the dialog cancels the deletion.
            if (FormMesaj.ShowBox(id + " numaralı yazdırma görevi silinsin mi?", "Dikkat ?", 100, Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru) != "1")
                return;
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                RestaurantYazdirmalari gorev = erp.RestaurantYazdirmalari.FirstOrDefault(y => y.Id == id);
                // A job already removed elsewhere is skipped, and the list is reloaded anyway.
                if (gorev != null)
                {
                    erp.RestaurantYazdirmalari.Remove(gorev);
                    erp.SaveChanges();
                }
            }
            Listele();
        }

        /// <summary>
        /// The buttons sit at the top, and the grid is anchored on all four sides so it grows with
        /// the form. The Load handler wired here fills the grid for the first time.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControlGorevler = new GridControl();
            this.gridViewGorevler = new GridView();
            this.simpleButtonYenile = new SimpleButton();
            this.simpleButtonSil = new SimpleButton();
            ((ISupportInitialize)(this.gridControlGorevler)).BeginInit();
            ((ISupportInitialize)(this.gridViewGorevler)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonYenile
            // 
            this.simpleButtonYenile.Location = new Point(12, 10);
            this.simpleButtonYenile.Name = "simpleButtonYenile";
            this.simpleButtonYenile.Size = new Size(110, 32);
            this.simpleButtonYenile.Text = "Yenile";
            this.simpleButtonYenile.Click += new EventHandler(this.simpleButtonYenile_Click);
            // 
            // simpleButtonSil
            // 
            this.simpleButtonSil.Location = new Point(128, 10);
            this.simpleButtonSil.Name = "simpleButtonSil";
            this.simpleButtonSil.Size = new Size(110, 32);
            this.simpleButtonSil.Text = "Sil";
            this.simpleButtonSil.Click += new EventHandler(this.simpleButtonSil_Click);
            // 
            // gridControlGorevler
            // 
            this.gridControlGorevler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControlGorevler.Location = new Point(12, 48);
            this.gridControlGorevler.MainView = this.gridViewGorevler;
            this.gridControlGorevler.Name = "gridControlGorevler";
            this.gridControlGorevler.Size = new Size(776, 390);
            this.gridControlGorevler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewGorevler });
            // 
            // gridViewGorevler
            // 
            this.gridViewGorevler.GridControl = this.gridControlGorevler;
            this.gridViewGorevler.Name = "gridViewGorevler";
            this.gridViewGorevler.OptionsBehavior.Editable = false;
            this.gridViewGorevler.OptionsView.ShowGroupPanel = false;
            // 
            // FormRestaurantYazidrmaGorevleri
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.simpleButtonYenile);
            this.Controls.Add(this.simpleButtonSil);
            this.Controls.Add(this.gridControlGorevler);
            this.Name = "FormRestaurantYazidrmaGorevleri";
            this.Text = "Yazdırma Görevleri";
            this.Load += new EventHandler(this.FormRestaurantYazidrmaGorevleri_Load);
            ((ISupportInitialize)(this.gridControlGorevler)).EndInit();
            ((ISupportInitialize)(this.gridViewGorevler)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Pulls products, images, barcodes, payment types, prices, warehouses, accounts, currency rates
 * and sales reps from the retail SOAP service into the local ERP database. A manual run goes
 * through backgroundWorkerBilgiAl and an automatic one through OtomatikCalistir with IsAutoSync
 * set. Both take an exclusive SQL Server application lock, store the database clock offset in
 * timeDiff, and run each step via RunStepSafe so one failure does not stop the rest. The last-sync
 * time is saved only when all steps report success. Steps share one cached service filter code and
 * log through RaporEkle to a daily file and, in manual runs, the grid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using ObdaRia.IxdeRoRetailService;

namespace ObdaRia
{
    public partial class FormBilgiAl : XtraForm
    {

        /// <summary>
        /// Length of the default look-back window, in days, for changes-only filtering.
        /// GetDegisenVeriBaslangic subtracts it from the server-adjusted current time.
        /// </summary>
        const int DegisenVeriGunAraligi = 7;
        /// <summary>
        /// Minutes subtracted from the previous automatic sync time, so that records changed just
        /// before that run are read again. GetDegisenVeriBaslangic applies bounds to the result.
        /// </summary>
        const int OtomatikDegisenlerGuvenlikGeriSarmaDakika = 5;
        /// <summary>
        /// Database clock minus local clock, measured at the start of each run. It is added to
        /// DateTime.Now wherever a server-relative timestamp is written, and stays zero if the
        /// measurement fails in a manual run.
        /// </summary>
        private TimeSpan timeDiff = TimeSpan.Zero;
        /// <summary>
        /// True for runs started by OtomatikCalistir. It forces changes-only mode unless
        /// TamBilgiAlModu is set, makes GetTemizBilgiAl return false, and keeps RaporEkle away from
        /// the grid.
        /// </summary>
        public bool IsAutoSync = false;
        /// <summary>
        /// Read only when IsAutoSync is true: setting it makes an automatic run request full lists
        /// instead of changes only.
        /// </summary>
        public bool TamBilgiAlModu = false;
        /// <summary>
        /// Guards the one-time resolution of the service filter code in GetServisKodu.
        /// </summary>
        private readonly object _servisKoduLock = new object();
        /// <summary>
        /// Filter code sent with every service call once GetServisKodu has resolved it. It is kept
        /// for the life of this form instance and is also written into each log line.
        /// </summary>
        private string _gecerliServisKodu;
        /// <summary>
        /// Set together with _gecerliServisKodu. GetServisKodu skips resolution only when this flag
        /// is set and the code is non-blank.
        /// </summary>
        private bool _gecerliServisKoduBelirlendi = false;
        /// <summary>
        /// Written at the end of DoWork on the worker thread and read by the completion handler on
        /// the UI thread as a second check on overall success.
        /// </summary>
        private bool _manualSyncSucceeded = false;
        /// <summary>
        /// True while this form holds the in-process run guard taken by
        /// FormMenu.BilgiAlCalismayaBasla, so the completion handler knows it must release it.
        /// </summary>
        private bool _manuelCalismaKilidiAlindi = false;
        /// <summary>
        /// Eight upper-case hex characters cut from a new GUID in N format. They tag each log line
        /// so lines from successive or overlapping runs can be told apart.
        /// </summary>
        private readonly string _syncSessionId = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();

        /// <summary>
        /// Builds the application lock name from the company number and the admin market warehouse
        /// code, so runs for the same pair exclude each other. For company 5 and warehouse M01 the
        /// name is QFC_BilgiAl_Run_5_M01.
        /// </summary>
        private static string GetBilgiAlLockName()
        {
            return "QFC_BilgiAl_Run_" + FormMenu.SirketNo + "_" + FormMenu.GetAdminMarketAmbarKodu();
        }

        /// <summary>
        /// Tries once, without waiting, to take an exclusive session-owned application lock, and
        /// returns true when it is granted. lockName is assigned before any database work, so the
        /// caller's finally block can always attempt a release even if opening the connection
        /// throws.
        /// </summary>
        private bool TryAcquireBilgiAlLock(Erp_EntitiyEntities erp, out string lockName)
        {
            lockName = GetBilgiAlLockName();
            // The connection is opened explicitly so Entity Framework leaves it open for the
            // context's lifetime. A session-owned lock lasts only as long as that session, so this
            // context must stay alive until the run ends.
            if (erp.Database.Connection.State != ConnectionState.Open)
            {
                erp.Database.Connection.Open();
            }
            // sp_getapplock returns 0 or 1 when the lock is granted, and a negative value on
            // timeout, cancellation, deadlock or error. With LockTimeout=0 it fails at once if
            // another session holds the lock.
            var sql = "DECLARE @result int; EXEC @result = sp_getapplock @Resource=@res, @LockMode='Exclusive', @LockOwner='Session', @LockTimeout=0; SELECT @result;";
            var result = erp.Database.SqlQuery<int>(sql, new SqlParameter("@res", lockName)).FirstOrDefault();
            // Any non-negative return code means this session now holds the lock.
            return result >= 0;
        }

        /// <summary>
        /// Releases the lock taken by TryAcquireBilgiAlLock through the same context's session.
        /// Every error is swallowed, including a call for a lock that was never granted, so this
        /// can sit in a finally block without replacing the original exception.
        /// </summary>
        private void ReleaseBilgiAlLock(Erp_EntitiyEntities erp, string lockName)
        {
            try
            {
                // A null context or a blank name means acquisition never got far enough to hold
                // anything.
                if (erp == null || string.IsNullOrWhiteSpace(lockName))
                {
                    return;
                }

                // A session-owned lock can be released only by the session that holds it, which is
                // why the context that acquired it is passed in.
                var sql = "EXEC sp_releaseapplock @Resource=@res, @LockOwner='Session';";
                erp.Database.ExecuteSqlCommand(sql, new SqlParameter("@res", lockName));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Backing list for the report grid. RaporEkle changes it only on the UI thread and rebinds
        /// the grid after each addition.
        /// </summary>
        List<Rapor> rapors = new List<Rapor>();
        /// <summary>
        /// The clean-option checkbox is hooked here rather than in the designer, so the explanatory
        /// label follows its state. The null check matters only if InitializeComponent did not
        /// create the control.
        /// </summary>
        public FormBilgiAl()
        {
            InitializeComponent();
            if (checkEditTemizBilgiAl != null)
            {
                checkEditTemizBilgiAl.CheckedChanged += checkEditTemizBilgiAl_CheckedChanged;
            }
        }
        /// <summary>
        /// Decides whether services are asked for changed records only. Automatic runs return the
        /// opposite of TamBilgiAlModu, and a checked clean option returns false. Otherwise the
        /// checkbox decides. For example, a manual run with both boxes checked returns false.
        /// </summary>
        private bool GetSadeceDegisenler()
        {
            // Otomatik senkronizasyon her zaman hızlı modda.
            if (IsAutoSync) return !TamBilgiAlModu;

            // Temiz Bilgi Al her zaman tam veri çeker.
            if (GetTemizBilgiAl()) return false;

            // Without the control, fast mode is the default.
            if (checkEditSadecedegisenler == null) return true;

            try
            {
                // During a manual run this is called from the worker thread, so the checkbox is
                // read on the UI thread through Invoke. The worker blocks until the UI thread has
                // handled the call.
                if (checkEditSadecedegisenler.InvokeRequired)
                {
                    return (bool)checkEditSadecedegisenler.Invoke((Func<bool>)(() => checkEditSadecedegisenler.Checked));
                }

                return checkEditSadecedegisenler.Checked;
            }
            catch
            {
                // Any failure reading the control, such as a disposed form, falls back to
                // changes-only mode.
                return true;
            }
        }

        /// <summary>
        /// Reads the clean option, which can be true only in manual runs. FormBilgiAl_Load unchecks
        /// and hides it unless the TemizBilgiAlAktif setting is 1. Read errors count as false, so
        /// no tables are cleared by accident.
        /// </summary>
        private bool GetTemizBilgiAl()
        {
            // Temiz Bilgi Al sadece kullanıcı ekranındaki manuel akışta devreye girer.
            if (IsAutoSync) return false;

            if (checkEditTemizBilgiAl == null) return false;

            try
            {
                if (checkEditTemizBilgiAl.InvokeRequired)
                {
                    return (bool)checkEditTemizBilgiAl.Invoke((Func<bool>)(() => checkEditTemizBilgiAl.Checked));
                }

                return checkEditTemizBilgiAl.Checked;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when services are asked for changes only. CarileriAl and KurlariAl use it to trim
        /// the full lists their services return down to the window from GetDegisenVeriBaslangic.
        /// </summary>
        private bool IsDegisenlerModuAktif()
        {
            return GetSadeceDegisenler() && !GetTemizBilgiAl();
        }

        /// <summary>
        /// Approximates the database server's current time as local time plus the offset measured
        /// at run start. For example, 10:00 local with a timeDiff of +2 minutes gives 10:02.
        /// </summary>
        private DateTime GetServerNow()
        {
            return DateTime.Now.Add(timeDiff);
        }

        /// <summary>
        /// Computes the earliest modification time accepted by changes-only filtering. Manual runs,
        /// and automatic runs with no recorded sync, use server time minus 7 days. An automatic run
        /// with a recorded sync starts 5 minutes before that sync, but uses the 7-day default if
        /// the result is older than that window or lies in the future. Example: a last sync at
        /// 11:00 today gives 10:55; a last sync ten days ago gives now minus 7 days.
        /// </summary>
        private DateTime GetDegisenVeriBaslangic()
        {
            DateTime serverNow = GetServerNow();
            DateTime varsayilanBaslangic = serverNow.AddDays(-DegisenVeriGunAraligi);

            // A year of 2000 or earlier counts as no previous sync, which covers
            // DateTime.MinValue.
            if (IsAutoSync && FormMenu.SonBilgiAlmaZamani.Year > 2000)
            {
                DateTime geriSarilmisZaman = FormMenu.SonBilgiAlmaZamani.AddMinutes(-OtomatikDegisenlerGuvenlikGeriSarmaDakika);
                if (geriSarilmisZaman < varsayilanBaslangic)
                {
                    return varsayilanBaslangic;
                }
                // A rewound time ahead of server now, for instance after a clock change, falls
                // back to the default window.
                if (geriSarilmisZaman > serverNow)
                {
                    return varsayilanBaslangic;
                }
                return geriSarilmisZaman;
            }

            return varsayilanBaslangic;
        }

        /// <summary>
        /// Single timeout in seconds, shared by WCF send and receive, the hand-built HTTP requests
        /// (multiplied by 1000 for milliseconds), bulk copies and SQL commands.
        /// </summary>
        private int GetBilgiAlTimeoutSaniye()
        {
            return 180;
        }

        /// <summary>
        /// Runs one sync step under RunWithTiming and turns any exception into a Hata report and a
        /// false result, so callers can combine steps with &amp;= and keep going. Steps that catch
        /// and log their own errors come back as true here.
        /// </summary>
        private bool RunStepSafe(string ad, Action action)
        {
            try
            {
                RunWithTiming(ad, action);
                return true;
            }
            catch (Exception ex)
            {
                RaporEkle("Hata", ad + " adımı başarısız: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Entry point for an unattended run on the caller's thread. It takes the database lock,
        /// measures the clock offset and runs the steps. On full success it records the sync time,
        /// refreshes the fast-sale cache and reports status to the admin service. A refused lock
        /// and other unexpected errors are logged and rethrown to the caller. The lock is released
        /// and the context disposed in every case.
        /// </summary>
        public void OtomatikCalistir()
        {
            // Set before anything else, so that from the first log line on RaporEkle skips the
            // grid and the mode getters ignore the checkboxes.
            IsAutoSync = true;
            Erp_EntitiyEntities erp = null;
            string lockName = null;
            try
            {
                erp = new Erp_EntitiyEntities();
                // This context owns the lock session and must stay undisposed until the finally
                // block releases the lock.
                bool lockAcquired = TryAcquireBilgiAlLock(erp, out lockName);
                if (!lockAcquired)
                {
                   
                    RaporEkle("Bilgi", "Bilgi Al işlemi zaten başka bir terminalde veya süreçte çalışıyor. Bu çalışma atlandı.");
                    // Thrown so the caller learns the run was skipped. The outer catch below logs
                    // it a second time and rethrows it.
                    throw new InvalidOperationException("Bilgi Al zaten çalışıyor.");
                }
                // Use server time from SQL as reference
                using (var ctx = new Erp_EntitiyEntities())
                {
                    // A separate short-lived context reads GETDATE, so the lock session does no
                    // other work. Unlike the manual path, a failure here aborts the run through
                    // the outer catch.
                    DateTime serverTime = ctx.Database.SqlQuery<DateTime>("SELECT GETDATE()").FirstOrDefault();
                    timeDiff = serverTime - DateTime.Now; // e.g. if server is 2 mins ahead, diff is 2 mins
                }

                // Tüm adımlar tek tek try-catch ile korunur, biri patlasa diğerleri çalışır
                bool basariliTamamlandi = true;
                // The non-short-circuit &= evaluates every RunStepSafe call even after a false
                // result. All steps run, and basariliTamamlandi stays true only if each one
                // returned true.
                basariliTamamlandi &= RunStepSafe("Ambar Kartı", SeciliAmbarKartiniGarantiEt);
                basariliTamamlandi &= RunStepSafe("Malzemeler", MalzemeleriAl);
                // Image sync is included only in sales mode 3 with the image setting on. When it
                // is off it does not affect the success result.
                if (MalzemeResimleriBilgiAlAktif())
                    basariliTamamlandi &= RunStepSafe("Malzeme Resimleri", MalzemeResimleriAl);
                basariliTamamlandi &= RunStepSafe("Barkodlar", BarkodlariAl);
                basariliTamamlandi &= RunStepSafe("Ödeme Tipleri", OdemeTipleriAL);
                basariliTamamlandi &= RunStepSafe("Fiyatlar", FiyatlariAl);
                basariliTamamlandi &= RunStepSafe("Cariler", CarileriAl);
                basariliTamamlandi &= RunStepSafe("Kurlar", KurlariAl);
                basariliTamamlandi &= RunStepSafe("Plasiyerler", PlasiyerleriAl);

                if (basariliTamamlandi)
                {
                    // Recorded as server-relative time, so the next automatic run's look-back in
                    // GetDegisenVeriBaslangic compares times on the same clock.
                    FormMenu.SonBilgiAlmaZamani = DateTime.Now.Add(timeDiff); // save server time
                    try
                    {
                        // Failures of the cache refresh and the status report are contained so
                        // they cannot turn a successful run into a failure. The cache error goes
                        // to the error log when possible.
                        FormHizliSatisBarkodYeni.BilgiAlSonrasiOnbellekGuncelle();
                    }
                    catch (Exception cacheEx)
                    {
                        try
                        {
                            Erp.HataLoguEkle("Bilgi Al - Hızlı satış cache güncelleme", cacheEx.ToString());
                        }
                        catch { }
                    }
                    try
                    {
                        string kullaniciAdi = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.KullaniciAdi ?? "");
                        string programVersiyonu = FormMenu.ProgramVersiyonu ?? Application.ProductVersion;
                        AdminYonetimiServiceClient.MarketDurumBildir(
                            kullaniciAdi,
                            FormMenu.GetAdminMarketAmbarKodu(),
                            programVersiyonu ?? "",
                            "BILGI_AL");
                    }
                    catch { }
                }
                else
                {
                    // Keeping the old sync time means the next automatic run again looks back from
                    // the last fully successful run.
                    RaporEkle("Uyarı", "Otomatik Bilgi Al kısmi hatalarla tamamlandı. SonBilgiAlmaZamani güncellenmedi.");
                }
            }
            catch (Exception ex)
            {
                // Reached for the refused lock and for failures outside the steps, such as reading
                // the database clock.
                RaporEkle("Hata", "Otomatik Bilgi Al beklenmeyen hata: " + ex.Message);
                throw;
            }
            finally
            {
                // lockName is null if the context could not be created, and ReleaseBilgiAlLock
                // then returns without doing anything.
                ReleaseBilgiAlLock(erp, lockName);
                erp?.Dispose();
            }
        }
        /// <summary>
        /// Appends a report line to Logs/OtomatikBilgiAl/Senkronizasyon_yyyyMMdd.txt under the
        /// startup folder. The line holds the timestamp, session id, topic, detail and the
        /// BuildLogContext summary. In manual runs it also adds a row to the grid. File errors are
        /// swallowed so logging cannot interrupt a sync.
        /// </summary>
        private void RaporEkle(String Kon, String Detay)
        {
            try
            {
                // The folder is created on first use. Each local calendar day gets one file that
                // collects every run of that day.
                string logKlasoru = Path.Combine(Application.StartupPath, "Logs", "OtomatikBilgiAl");
                if (!Directory.Exists(logKlasoru))
                {
                    Directory.CreateDirectory(logKlasoru);
                }

                string logPath = Path.Combine(logKlasoru, string.Format("Senkronizasyon_{0:yyyyMMdd}.txt", DateTime.Now));
                // Building the context calls the mode getters, which in a manual run may call onto
                // the UI thread through Invoke.
                string context = BuildLogContext();
                File.AppendAllText(logPath, string.Format(
                    "[{0:dd.MM.yyyy HH:mm:ss}] [Session:{1}] [{2}] {3} | {4}{5}",
                    DateTime.Now,
                    _syncSessionId,
                    Kon,
                    Detay,
                    context,
                    Environment.NewLine));
            }
            catch
            {
                // Log satırı yazılamazsa senkron akışı kesilmez.
            }

            // Automatic runs stop after the file write and never touch the form's controls.
            if (IsAutoSync)
            {
                return; // Otomatik modda UI grid'e ekleme
            }
            try
            {
                // Calls from the worker thread are marshalled to the UI thread, because the list
                // and the grid may be changed only there. Invoke waits until that call returns.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        RaporEkle(Kon, Detay);
                    }));
                    return;
                }

                // Rapor rows carry Konu and Detay, which match the FieldName values of the two
                // grid columns.
                rapors.Add(new Rapor() { Konu = Kon, Detay = Detay });

                if (gridControl1 != null)
                {
                    // A List raises no change notifications, so the data source is cleared and set
                    // again to make the grid show the new row. The view then scrolls to the last
                    // row.
                    gridControl1.DataSource = null;
                    gridControl1.DataSource = rapors;
                    gridControl1.RefreshDataSource();
                    if (gridView1 != null && gridView1.RowCount > 0)
                    {
                        gridView1.MoveLast();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the key=value suffix of each log line: company, admin warehouse, the two mode
        /// flags, the auto flag, the resolved service code (empty before resolution), and the SQL
        /// server and database names.
        /// </summary>
        private string BuildLogContext()
        {
            return string.Format(
                "SirketNo={0}; AmbarKodu={1}; SadeceDegisenler={2}; TemizBilgiAl={3}; AutoSync={4}; ServisKodu={5}; Sql={6}/{7}",
                FormMenu.SirketNo,
                FormMenu.GetAdminMarketAmbarKodu(),
                GetSadeceDegisenler(),
                GetTemizBilgiAl(),
                IsAutoSync,
                _gecerliServisKodu ?? "",
                FormMenu.SqlName ?? "",
                FormMenu.SqlDatabaseName ?? "");
        }

        /// <summary>
        /// Runs the action and logs its elapsed seconds, with one decimal, even when it throws. The
        /// exception still propagates after the Süre line is written.
        /// </summary>
        private void RunWithTiming(string ad, Action action)
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                action();
            }
            finally
            {
                sw.Stop();
                RaporEkle("Süre", string.Format("{0} tamamlandı. ({1:N1} sn)", ad, sw.Elapsed.TotalSeconds));
            }
        }

        /// <summary>
        /// Saves pending changes, retrying once on optimistic concurrency conflicts. On a conflict,
        /// each failing entry has its original values replaced by the current database values, so
        /// the retry writes this run's values over them. An entry whose row is gone, or cannot be
        /// reloaded, is detached instead. With maxDeneme at 2, a conflict on attempt 1 logs 1/2 and
        /// retries; a conflict on attempt 2 logs 2/2 and rethrows.
        /// </summary>
        private void SaveChangesSafe(Erp_EntitiyEntities erp, string adim)
        {
            int maxDeneme = 2;
            // The loop has no exit condition. It ends only by a successful return or a rethrow.
            for (int deneme = 1; ; deneme++)
            {
                try
                {
                    erp.SaveChanges();
                    return;
                }
                catch (DbUpdateConcurrencyException ex)
                {
                    foreach (DbEntityEntry entry in ex.Entries)
                    {
                        try
                        {
                            var dbValues = entry.GetDatabaseValues();
                            if (dbValues == null)
                            {
                                // No database values means the row was deleted. Detaching drops
                                // this entity from the retry instead of letting it fail again.
                                entry.State = EntityState.Detached;
                            }
                            else
                            {
                                entry.OriginalValues.SetValues(dbValues);
                            }
                        }
                        catch
                        {
                            entry.State = EntityState.Detached;
                        }
                    }

                    RaporEkle("Uyarı", string.Format("Concurrency çakışması ({0}) tespit edildi. Deneme: {1}/{2}", adim, deneme, maxDeneme));
                    if (deneme >= maxDeneme)
                    {
                        throw;
                    }
                }
                catch (DbUpdateException ex)
                {
                    // Other update errors are not retried. The innermost exception's message is
                    // logged and the exception is rethrown.
                    string hata = ex.GetBaseException() != null ? ex.GetBaseException().Message : ex.Message;
                    RaporEkle("Hata", "Veritabanı güncelleme hatası (" + adim + "): " + hata);
                    throw;
                }
            }
        }

        /// <summary>
        /// Makes sure a MalzemeAmbarlari row exists for the admin market warehouse code. It first
        /// upserts the warehouse list from the central service. If the code is still missing, it
        /// clones the company's first warehouse by RehberSira then ID, or creates a bare row when
        /// the company has none. Every error is logged as a warning and swallowed, so RunStepSafe
        /// counts this step as successful.
        /// </summary>
        private void SeciliAmbarKartiniGarantiEt()
        {
            try
            {
                // A blank code leaves nothing to guarantee, so the step ends quietly.
                string aktifAmbarKodu = FormMenu.GetAdminMarketAmbarKodu().Trim();
                if (string.IsNullOrWhiteSpace(aktifAmbarKodu))
                {
                    return;
                }

                using (var erp = new Erp_EntitiyEntities())
                {
                    // Önce merkezdeki ambar listesini çekip MalzemeAmbarlari'na upsert et.
                    try
                    {
                        // Failing to reach the central service is only a warning. The local
                        // fallback below still runs.
                        var merkezAmbarlar = MerkezdenAmbarlariGetir();
                        if (merkezAmbarlar.Count > 0)
                        {
                            MerkezAmbarlariniUpsertEt(erp, merkezAmbarlar);
                        }
                    }
                    catch (Exception merkEx)
                    {
                        RaporEkle("Uyarı", "Merkez ambarları alınamadı, lokal garanti adımıyla devam edilecek: " + merkEx.Message);
                    }

                    // Checked after the central upsert, because that may already have added the
                    // row.
                    var existsAfterCentral = erp.MalzemeAmbarlari
                        .Where(a => a.SirketKodu == FormMenu.SirketNo && a.AmbarKodu == aktifAmbarKodu)
                        .FirstOrDefault();
                    if (existsAfterCentral != null)
                    {
                        return;
                    }

                    // The template is the company's first warehouse in guide order, with ID
                    // breaking ties.
                    var baz = erp.MalzemeAmbarlari
                        .Where(a => a.SirketKodu == FormMenu.SirketNo)
                        .OrderBy(a => a.RehberSira)
                        .ThenBy(a => a.ID)
                        .FirstOrDefault();
                    if (baz == null)
                    {
                        var bosYeniAmbar = new MalzemeAmbarlari
                        {
                            SirketKodu = FormMenu.SirketNo,
                            AmbarKodu = aktifAmbarKodu,
                            Adi = "Ambar " + aktifAmbarKodu,
                        };
                        // A failed assignment is ignored and the default value is kept, like the
                        // other RehberSira assignments.
                        try { bosYeniAmbar.RehberSira = 1; } catch { }

                        erp.MalzemeAmbarlari.Add(bosYeniAmbar);
                        SaveChangesSafe(erp, "SeçiliAmbarKartıBosSablon");
                        RaporEkle("Bilgi", "Seçili ambar kartı örnek olmadan markete eklendi. AmbarKodu=" + aktifAmbarKodu);
                        return;
                    }

                    // Örnek bir ambar varsa alanları ondan kopyalanır.
                    var yeniAmbar = new MalzemeAmbarlari();
                    // Copies every simple-typed property except ID from the template, so the new
                    // warehouse's settings match an existing one. The identifying fields are
                    // overwritten right after.
                    CopyScalarProperties(baz, yeniAmbar, new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "ID" });
                    yeniAmbar.SirketKodu = FormMenu.SirketNo;
                    yeniAmbar.AmbarKodu = aktifAmbarKodu;
                    // The name becomes the template's name with the code in parentheses, for
                    // example Merkez (M01), or Ambar followed by the code when the template has no
                    // name.
                    yeniAmbar.Adi = string.IsNullOrWhiteSpace(baz.Adi) ? "Ambar " + aktifAmbarKodu : baz.Adi + " (" + aktifAmbarKodu + ")";

                    try
                    {
                        // Places the new warehouse after the last one in guide order: with a
                        // maximum of 4 it gets 5. A null maximum counts as 0, and a failed query
                        // leaves RehberSira unset.
                        int max = erp.MalzemeAmbarlari
                            .Where(a => a.SirketKodu == FormMenu.SirketNo)
                            .Select(a => a.RehberSira)
                            .Max() ?? 0;
                        yeniAmbar.RehberSira = max + 1;
                    }
                    catch { }

                    erp.MalzemeAmbarlari.Add(yeniAmbar);
                    SaveChangesSafe(erp, "SeçiliAmbarKartı");
                    RaporEkle("Bilgi", "Seçili ambar kartı markete eklendi. AmbarKodu=" + aktifAmbarKodu);
                }
            }
            catch (Exception ex)
            {
                RaporEkle("Uyarı", "Seçili ambar kartı garanti adımı başarısız: " + ex.Message);
            }
        }

        /// <summary>
        /// Warehouse entry parsed from the central AmbarlariGetir response. Id stays 0 when it is
        /// missing or not numeric.
        /// </summary>
        private sealed class AmbarSyncItem
        {
            public int Id { get; set; }
            public string Kodu { get; set; }
            public string Adi { get; set; }
        }

        /// <summary>
        /// Merkezden ambar listesini SOAP isteği ile çeker.
        /// </summary>
        private List<AmbarSyncItem> MerkezdenAmbarlariGetir()
        {
            // The generated client is used only to resolve the service code and is closed before
            // the hand-built SOAP call. With a blank code, an empty list is returned and no
            // request is sent. Network, HTTP and XML errors propagate to the caller.
            var result = new List<AmbarSyncItem>();

            string servisKodu = "";
            RetailServiceSoapClient client = null;
            try
            {
                client = CreateRetailClient();
                servisKodu = GetServisKodu(client);
            }
            finally
            {
                // Close can throw on a faulted channel, in which case Abort releases it. Neither
                // error escapes the finally block.
                try { if (client != null) client.Close(); }
                catch { try { client?.Abort(); } catch { } }
            }
            if (string.IsNullOrWhiteSpace(servisKodu))
            {
                return result;
            }

            string endpoint = GetCurrentEndpointAddress();
            // The code is XML-escaped before it is spliced into the envelope, so characters such
            // as & or < cannot break the request.
            string soapEnvelope =
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n" +
                "  <soap:Body>\r\n" +
                "    <AmbarlariGetir xmlns=\"http://tempuri.org/\">\r\n" +
                "      <UserName>SERVICE_USER</UserName>\r\n" +
                "      <Parola>SERVICE_PASSWORD</Parola>\r\n" +
                "      <PlasiyerKodu>" + System.Security.SecurityElement.Escape(servisKodu) + "</PlasiyerKodu>\r\n" +
                "    </AmbarlariGetir>\r\n" +
                "  </soap:Body>\r\n" +
                "</soap:Envelope>";

            // Posted to the same endpoint the generated client uses, with a SOAPAction header
            // naming the operation, as SOAP 1.1 over HTTP expects.
            var request = (HttpWebRequest)WebRequest.Create(endpoint);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Accept = "text/xml";
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/AmbarlariGetir\"");
            // HttpWebRequest timeouts are in milliseconds, so 180 seconds becomes 180000.
            request.Timeout = GetBilgiAlTimeoutSaniye() * 1000;
            request.ReadWriteTimeout = GetBilgiAlTimeoutSaniye() * 1000;

            byte[] body = Encoding.UTF8.GetBytes(soapEnvelope);
            request.ContentLength = body.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }

            string xml;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (Stream rs = response.GetResponseStream())
            using (StreamReader sr = new StreamReader(rs))
            {
                xml = sr.ReadToEnd();
            }

            // Elements are matched by local name only, so namespaces in the response do not
            // matter. Every MalzemeAmbarlari element anywhere in the envelope is read.
            var doc = XDocument.Parse(xml);
            var kayitlar = doc.Descendants().Where(x => x.Name.LocalName == "MalzemeAmbarlari").ToList();
            foreach (var k in kayitlar)
            {
                string kodu = (k.Elements().FirstOrDefault(e => e.Name.LocalName == "Kodu")?.Value ?? "").Trim();
                // Entries without a code are skipped, because the code is the key used to match
                // local rows.
                if (string.IsNullOrWhiteSpace(kodu))
                    continue;

                string adi = (k.Elements().FirstOrDefault(e => e.Name.LocalName == "Adi")?.Value ?? "").Trim();
                int id = 0;
                int.TryParse((k.Elements().FirstOrDefault(e => e.Name.LocalName == "Id")?.Value ?? "0").Trim(), out id);
                result.Add(new AmbarSyncItem { Id = id, Kodu = kodu, Adi = adi });
            }

            // Codes that differ only in case collapse to their first occurrence. For example, M01
            // followed by m01 keeps only the M01 entry.
            return result
                .GroupBy(x => x.Kodu, StringComparer.OrdinalIgnoreCase)
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// Merkezden gelen ambarları yerel MalzemeAmbarlari tablosuna ekler veya adlarını günceller.
        /// </summary>

        private void MerkezAmbarlariniUpsertEt(Erp_EntitiyEntities erp, List<AmbarSyncItem> merkezAmbarlar)
        {
            // Applies the central list to the company's local warehouses. Existing codes get the
            // central name when it is non-blank and different. Unknown codes are inserted as
            // clones of the first local warehouse. Nothing is deleted, and all changes are saved
            // together only if something changed.
            if (merkezAmbarlar == null || merkezAmbarlar.Count == 0)
            {
                return;
            }

            var mevcut = erp.MalzemeAmbarlari
                .Where(a => a.SirketKodu == FormMenu.SirketNo)
                .ToList();

            // Local rows keyed by trimmed code, case-insensitively. If two local rows share a
            // code, the first one is the one updated.
            var mevcutMap = mevcut
                .GroupBy(a => (a.AmbarKodu ?? "").Trim(), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

            // Same template choice as SeciliAmbarKartiniGarantiEt: first by RehberSira, then by
            // ID.
            var baz = mevcut
                .OrderBy(a => a.RehberSira)
                .ThenBy(a => a.ID)
                .FirstOrDefault();

            // Starting point for new guide positions. It stays 0 if there are no local rows or Max
            // fails.
            int sira = 0;
            try
            {
                sira = mevcut.Select(a => a.RehberSira).Max() ?? 0;
            }
            catch { }

            bool degisti = false;
            foreach (var merkez in merkezAmbarlar)
            {
                string kodu = (merkez.Kodu ?? "").Trim();
                if (string.IsNullOrWhiteSpace(kodu))
                {
                    continue;
                }

                MalzemeAmbarlari kayit;
                if (mevcutMap.TryGetValue(kodu, out kayit))
                {
                    // A blank central name keeps the local name instead of clearing it.
                    string yeniAdi = string.IsNullOrWhiteSpace(merkez.Adi) ? kayit.Adi : merkez.Adi;
                    if ((kayit.Adi ?? "") != (yeniAdi ?? ""))
                    {
                        kayit.Adi = yeniAdi;
                        degisti = true;
                    }
                    continue;
                }

                // With no local warehouse there is no template to clone, so new codes are skipped
                // here. SeciliAmbarKartiniGarantiEt then creates the active warehouse on its own.
                if (baz == null)
                {
                    continue;
                }

                var yeni = new MalzemeAmbarlari();
                CopyScalarProperties(baz, yeni, new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "ID" });
                yeni.SirketKodu = FormMenu.SirketNo;
                yeni.AmbarKodu = kodu;
                yeni.Adi = string.IsNullOrWhiteSpace(merkez.Adi) ? "Ambar " + kodu : merkez.Adi;

                // Each inserted warehouse takes the next position: with a maximum of 4 and two new
                // codes, they get 5 and 6.
                sira++;
                try
                {
                    yeni.RehberSira = sira;
                }
                catch { }

                erp.MalzemeAmbarlari.Add(yeni);
                // Adding the new row to the map makes a repeated code later in the list update
                // this row instead of inserting a second one.
                mevcutMap[kodu] = yeni;
                degisti = true;
            }

            if (degisti)
            {
                SaveChangesSafe(erp, "MerkezAmbarlariUpsert");
                // The logged count is the size of the central list, not the number of rows
                // changed.
                RaporEkle("Ambar", string.Format("Merkez ambar kartları senkronize edildi. Adet={0}", merkezAmbarlar.Count));
            }
        }

        /// <summary>
        /// Copies public readable properties of simple types from kaynak to writable public
        /// properties of the same name on hedef. Names match case-insensitively, and names in
        /// yoksay are skipped. Navigation and collection properties are left out because
        /// IsSimpleType rejects them, and indexers are excluded on both sides. A property that
        /// fails to read or write is skipped.
        /// </summary>
        private static void CopyScalarProperties(object kaynak, object hedef, HashSet<string> yoksay)
        {
            if (kaynak == null || hedef == null)
            {
                return;
            }

            var hedefProps = hedef.GetType()
                .GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase);

            var kaynakProps = kaynak.GetType()
                .GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            foreach (var kaynakProp in kaynakProps)
            {
                if (!kaynakProp.CanRead || kaynakProp.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                if (yoksay != null && yoksay.Contains(kaynakProp.Name))
                {
                    continue;
                }

                PropertyInfo hedefProp;
                if (!IsSimpleType(kaynakProp.PropertyType) || !hedefProps.TryGetValue(kaynakProp.Name, out hedefProp))
                {
                    continue;
                }

                try
                {
                    object value = kaynakProp.GetValue(kaynak, null);
                    hedefProp.SetValue(hedef, value, null);
                }
                catch
                {
                    // Bazı alanlar kopyalanamayabilir, akış bozulmasın.
                }
            }
        }

        /// <summary>
        /// Treats primitives, enums, string, decimal, DateTime, Guid and TimeSpan as copyable.
        /// Nullable&lt;T&gt; is unwrapped first, so int? and DateTime? also qualify.
        /// </summary>
        private static bool IsSimpleType(Type tip)
        {
            Type cozulmus = Nullable.GetUnderlyingType(tip) ?? tip;
            return cozulmus.IsPrimitive || cozulmus.IsEnum || cozulmus == typeof(string) || cozulmus == typeof(decimal)
                || cozulmus == typeof(DateTime) || cozulmus == typeof(Guid) || cozulmus == typeof(TimeSpan);
        }

        /// <summary>
        /// Reads an active/passive flag from the first non-blank of the product's Kull1s, Kull2s
        /// and Kull3s fields. After trimming, 1 or true in any case gives true, and 0 or false
        /// gives false. Any other text, all three blank, or an error gives null. Example: Kull1s
        /// blank and Kull2s " 0 " yields false.
        /// </summary>
        private bool? TryGetAktifFlag(Urun urun)
        {
            try
            {
                if (urun == null)
                    return null;

                string aktifText = null;
                if (!string.IsNullOrWhiteSpace(urun.Kull1s))
                    aktifText = urun.Kull1s;
                else if (!string.IsNullOrWhiteSpace(urun.Kull2s))
                    aktifText = urun.Kull2s;
                else if (!string.IsNullOrWhiteSpace(urun.Kull3s))
                    aktifText = urun.Kull3s;

                if (string.IsNullOrWhiteSpace(aktifText))
                    return null;

                aktifText = aktifText.Trim();
                if (aktifText == "1")
                    return true;
                if (aktifText == "0")
                    return false;
                if (string.Equals(aktifText, "true", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (string.Equals(aktifText, "false", StringComparison.OrdinalIgnoreCase))
                    return false;

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts a manual run. The in-process guard in FormMenu stops a second start while another
        /// run in this process is active, and the flag records that this form holds the guard. If
        /// RunWorkerAsync throws, for example because the worker is still busy, the guard is
        /// released and the exception rethrown.
        /// </summary>
        private void simpleButtonBilgiAl_Click(object sender, EventArgs e)
        {
            if (!FormMenu.BilgiAlCalismayaBasla())
            {
                FormMesaj.ShowBox(this, "Bilgi Al işlemi zaten çalışıyor. Mevcut işlem bitince tekrar deneyin.", "Uyarı", 0, FormMesaj.MesajTuru.Hata);
                return;
            }
            _manuelCalismaKilidiAlindi = true;
            marqueeProgressBarControl1.Visible = true;
            marqueeProgressBarControl1.Enabled = true;
            RaporEkle("Başlangıç", "Bilgi Alma Başladı. " + DateTime.Now.ToString());
            try
            {
                backgroundWorkerBilgiAl.RunWorkerAsync();
                // The button is disabled only after the worker has started. RunWorkerCompleted
                // enables it again.
                simpleButtonBilgiAl.Enabled = false;
            }
            catch
            {
                _manuelCalismaKilidiAlindi = false;
                FormMenu.BilgiAlCalismayiBitir();
                throw;
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hides the progress bar until a run starts. The clean option is shown only when the
        /// TemizBilgiAlAktif app setting is exactly 1, and a missing setting counts as 0.
        /// </summary>
        private void FormBilgiAl_Load(object sender, EventArgs e)
        {
            marqueeProgressBarControl1.Visible = false;
            try
            {
                bool showTemizBilgiAl = (System.Configuration.ConfigurationManager.AppSettings["TemizBilgiAlAktif"] ?? "0") == "1";
                if (checkEditTemizBilgiAl != null)
                {
                    checkEditTemizBilgiAl.Visible = showTemizBilgiAl;
                    checkEditTemizBilgiAl.Enabled = showTemizBilgiAl;
                    if (!showTemizBilgiAl)
                    {
                        // Unchecking the hidden box ensures GetTemizBilgiAl cannot return true for
                        // a run started from this form.
                        checkEditTemizBilgiAl.Checked = false;
                    }
                }
            }
            catch
            {
            }

            UpdateBilgiAlAciklamaMetni();
        }
        private void checkEditTemizBilgiAl_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBilgiAlAciklamaMetni();
        }
        /// <summary>
        /// Sets the option description. It shows the 7-day changes text when the clean option is
        /// hidden or disabled, the clean-mode warning when the option is checked, and a text
        /// describing both options otherwise.
        /// </summary>
        private void UpdateBilgiAlAciklamaMetni()
        {
            if (labelControlBilgiAlAciklama != null)
            {
                labelControlBilgiAlAciklama.Text = "Buradaki Bilgi Al işlemi, merkezdeki güncel ürün/fiyat/ödeme verilerini markete aktarır.";
            }

            if (labelControlBilgiAlSecenek == null)
            {
                return;
            }

            bool secenekVisible =
                checkEditTemizBilgiAl != null &&
                checkEditTemizBilgiAl.Visible &&
                checkEditTemizBilgiAl.Enabled;
            bool temizAktif = secenekVisible && checkEditTemizBilgiAl.Checked;

            if (!secenekVisible)
            {
                labelControlBilgiAlSecenek.Text = "Sadece Değişenleri Al: Son 7 gündeki değişen kayıtları hızlıca günceller.";
                return;
            }

            if (temizAktif)
            {
                labelControlBilgiAlSecenek.Text = "Temiz Bilgi Al: Yerel verileri temizleyip tüm kayıtları baştan çeker. İlk senkron daha uzun sürebilir.";
            }
            else
            {
                labelControlBilgiAlSecenek.Text = "Sadece Değişenleri Al: Hızlı güncelleme yapar. Temiz Bilgi Al: Eksik/sorunlu veride tam senkron başlatır.";
            }
        }
        /// <summary>
        /// Runs a manual sync on the worker thread. It takes the database lock, measures and logs
        /// the clock offset and the endpoint, clears local tables if the clean option is on, then
        /// runs every step. The result goes into e.Result and _manualSyncSucceeded for the
        /// completion handler. The lock is released and its context disposed in every case.
        /// </summary>
        private void backgroundWorkerBilgiAl_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool basariliTamamlandi = true;
            Erp_EntitiyEntities lockErp = null;
            string lockName = null;
            try
            {
                lockErp = new Erp_EntitiyEntities();
                // A refused lock returns early. The finally block still runs, but the two
                // assignments after it are skipped, so e.Result stays null and the completion
                // handler shows its warning.
                bool lockAcquired = TryAcquireBilgiAlLock(lockErp, out lockName);
                if (!lockAcquired)
                {
                    basariliTamamlandi = false;
                    RaporEkle("Bilgi", "Bilgi Al işlemi zaten başka bir terminalde veya süreçte çalışıyor. Bu çalışma atlandı.");
                    return;
                }
                // Use server time from SQL, not local time!
                try
                {
                    using (var ctx = new Erp_EntitiyEntities())
                    {
                        DateTime serverTime = ctx.Database.SqlQuery<DateTime>("SELECT GETDATE()").FirstOrDefault();
                        // Positive when the database clock is ahead: a server 2 minutes ahead logs
                        // a difference of 120.0 seconds.
                        timeDiff = serverTime - DateTime.Now;
                        RaporEkle("Bilgi", "Veritabanı Saati: " + serverTime.ToString() + " (Fark: " + timeDiff.TotalSeconds.ToString("N1") + " sn)");
                        RaporEkle("Bilgi", "Bağlı SQL Sunucusu: " + FormMenu.SqlName + " / " + FormMenu.SqlDatabaseName);
                    }
                }
                catch (Exception saatEx)
                {
                    RaporEkle("Uyarı", "Server saati alınamadı, yerel saat kullanılacak. " + saatEx.Message);
                    // Unlike OtomatikCalistir, a failed clock read does not stop a manual run.
                    // Server-relative times fall back to local time.
                    timeDiff = TimeSpan.Zero;
                }

                // Hangi adresten çalıştığını listeye yazdır
                string aktifAdres = GetCurrentEndpointAddress();
                // Reading the address also updates FormMenu.RetailServiceAddress, and logs a
                // warning if no matching endpoint is configured.
                RaporEkle("Bilgi", "Bağlanılan Web Servis: " + aktifAdres);

                // Clean mode deletes the company's local data with raw SQL before the full sync.
                // Each table has its own try, so one failed delete does not block the others.
                // Quick-sale buttons and images are deleted before Malzemeler.
                if (GetTemizBilgiAl())
                {
                    RaporEkle("Temizleme", "Temiz Bilgi Al seçili! Diğer kurallar es geçiliyor ve sistem temizleniyor...");
                    using (var clearCtx = new Erp_EntitiyEntities())
                    {
                        // Each delete reports the number of rows removed. A failing delete is
                        // silent and the sync continues.
                        try { int count = clearCtx.Database.ExecuteSqlCommand(@"DELETE FROM MarketHizliSatisButonlari WHERE SirlketNo={0}", FormMenu.SirketNo); RaporEkle("Temizleme", string.Format("Tablo Temizlendi: MarketHizliSatisButonlari ({0} kayıt silindi)", count)); } catch { }
                        try { int count = clearCtx.Database.ExecuteSqlCommand(@"DELETE FROM Fiyatlar WHERE SirketKodu={0}", FormMenu.SirketNo); RaporEkle("Temizleme", string.Format("Tablo Temizlendi: Fiyatlar ({0} kayıt silindi)", count)); } catch { }
                        try { int count = clearCtx.Database.ExecuteSqlCommand(@"DELETE FROM MalzemeBarkodlari WHERE SirketKodu={0}", FormMenu.SirketNo); RaporEkle("Temizleme", string.Format("Tablo Temizlendi: MalzemeBarkodlari ({0} kayıt silindi)", count)); } catch { }
                        // Images are selected by the company's product ids, which needs the
                        // Malzemeler rows, so this delete runs before the product delete.
                        try { int count = clearCtx.Database.ExecuteSqlCommand(@"DELETE FROM MalzemeResimleri WHERE MalzemeId IN (SELECT MalzemeId FROM Malzemeler WHERE SirketKodu={0})", FormMenu.SirketNo); RaporEkle("Temizleme", string.Format("Tablo Temizlendi: MalzemeResimleri ({0} kayıt silindi)", count)); } catch { }
                        try { int count = clearCtx.Database.ExecuteSqlCommand(@"DELETE FROM Malzemeler WHERE SirketKodu={0}", FormMenu.SirketNo); RaporEkle("Temizleme", string.Format("Tablo Temizlendi: Malzemeler ({0} kayıt silindi)", count)); } catch { }
                        // Payment types are cleared for the active payment warehouse and for rows
                        // without a warehouse, not by company.
                        try { string aktifAmbarKodu = FormMenu.GetAktifOdemeAmbarKodu(); int count = clearCtx.Database.ExecuteSqlCommand(@"DELETE FROM PerakendeOdemeTipleri WHERE AmbarKodu={0} OR AmbarKodu IS NULL OR AmbarKodu=''", aktifAmbarKodu); RaporEkle("Temizleme", string.Format("Tablo Temizlendi: PerakendeOdemeTipleri ({0} kayıt silindi)", count)); } catch { }
                    }
                    RaporEkle("Temizleme", "Yerel veritabanı temizlendi, tam eşitleme (Full Sync) başlatılıyor...");
                }

                // Same step list as OtomatikCalistir, with the non-short-circuit &= so every step
                // runs.
                basariliTamamlandi &= RunStepSafe("Ambar Kartı", SeciliAmbarKartiniGarantiEt);
                basariliTamamlandi &= RunStepSafe("Malzemeler", MalzemeleriAl);
                if (MalzemeResimleriBilgiAlAktif())
                    basariliTamamlandi &= RunStepSafe("Malzeme Resimleri", MalzemeResimleriAl);
                basariliTamamlandi &= RunStepSafe("Barkodlar", BarkodlariAl);
                basariliTamamlandi &= RunStepSafe("Ödeme Tipleri", OdemeTipleriAL);
                basariliTamamlandi &= RunStepSafe("Fiyatlar", FiyatlariAl);
                basariliTamamlandi &= RunStepSafe("Kurlar", KurlariAl);
                basariliTamamlandi &= RunStepSafe("Cariler", CarileriAl);
                basariliTamamlandi &= RunStepSafe("Plasiyerler", PlasiyerleriAl);
            }
            catch (Exception ex)
            {
                // Errors outside the steps mark the run as failed and log the full exception text.
                basariliTamamlandi = false;
                RaporEkle("Hata!", "Hata. " + ex.ToString());
            }
            finally
            {
                ReleaseBilgiAlLock(lockErp, lockName);
                lockErp?.Dispose();
            }
            // Written on the worker thread before RunWorkerCompleted fires on the UI thread, which
            // reads it.
            _manualSyncSucceeded = basariliTamamlandi;
            e.Result = basariliTamamlandi;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. Only a finished, error-free run whose Result is true
        /// and whose success flag is set records the sync time, refreshes the fast-sale cache,
        /// reports status and shows the success message. Every other case logs and shows a
        /// partial-failure warning. The button, the progress bar and the in-process guard are
        /// restored in all cases.
        /// </summary>
        private void backgroundWorkerBilgiAl_RunWorkerCompleted(object sender,
                                            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The order matters: reading e.Result throws when e.Error is set or the run was
            // cancelled, so those checks come first. A null Result from a refused lock fails the
            // type test.
            if (!e.Cancelled && e.Error == null && e.Result is bool && (bool)e.Result)
            {
                if (_manualSyncSucceeded)
                {
                    // Stored as server-relative time, the same clock GetDegisenVeriBaslangic and
                    // OtomatikCalistir use.
                    FormMenu.SonBilgiAlmaZamani = (DateTime.Now).Add(timeDiff); // save normalized time
                    RaporEkle("Bitiş", "Bilgi Alma Tamamlandı. " + (DateTime.Now).Add(timeDiff).ToString());
                    try
                    {
                        // Cache refresh errors are logged and leave the success path unchanged.
                        FormHizliSatisBarkodYeni.BilgiAlSonrasiOnbellekGuncelle();
                    }
                    catch (Exception cacheEx)
                    {
                        try
                        {
                            Erp.HataLoguEkle("Bilgi Al - Hızlı satış cache güncelleme", cacheEx.ToString());
                        }
                        catch { }
                    }
                    try
                    {
                        string kullaniciAdi = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.KullaniciAdi ?? "");
                        string programVersiyonu = FormMenu.ProgramVersiyonu ?? Application.ProductVersion;
                        // Status report errors are written to the error log and do not change the
                        // success message.
                        AdminYonetimiServiceClient.MarketDurumBildir(
                            kullaniciAdi,
                            FormMenu.GetAdminMarketAmbarKodu(),
                            programVersiyonu ?? "",
                            "BILGI_AL");
                    }
                    catch (Exception raporEx)
                    {
                        try
                        {
                            Erp.HataLoguEkle("Bilgi Al - Market durum bildirimi", raporEx.ToString());
                        }
                        catch { }
                    }
                    FormMesaj.ShowBox(this, "Bilgi Alma İşlemi Başarıyla Tamamlandı.", "Bilgi", 0, FormMesaj.MesajTuru.Ok);
                }
                else
                {
                    RaporEkle("Uyarı", "Bilgi Alma kısmi hatalarla tamamlandı. SonBilgiAlmaZamani güncellenmedi.");
                    FormMesaj.ShowBox(this, "Bilgi Alma kısmi hatalarla tamamlandı. Logları kontrol edelim.", "Uyarı", 0, FormMesaj.MesajTuru.Hata);
                }
            }
            else
            {
                RaporEkle("Uyarı", "Bilgi Alma kısmi hatalarla tamamlandı. SonBilgiAlmaZamani güncellenmedi.");
                FormMesaj.ShowBox(this, "Bilgi Alma kısmi hatalarla tamamlandı. Logları kontrol edelim.", "Uyarı", 0, FormMesaj.MesajTuru.Hata);
            }

            // Restored in every branch, so the form is ready for the next run.
            simpleButtonBilgiAl.Enabled = true;
            marqueeProgressBarControl1.Visible = false;
            // Releasing only when the flag is set keeps the guard from being released twice, or by
            // a form that never took it.
            if (_manuelCalismaKilidiAlindi)
            {
                _manuelCalismaKilidiAlindi = false;
                FormMenu.BilgiAlCalismayiBitir();
            }
        }

        /// <summary>
        /// Returns the address of the RetailServiceSoap client endpoint from the executable's
        /// config file, matched by endpoint name or by a contract name ending in RetailServiceSoap,
        /// and stores it in FormMenu.RetailServiceAddress. When nothing matches or reading fails, a
        /// warning is logged and a fixed localhost address is returned.
        /// </summary>
        private string GetCurrentEndpointAddress()
        {
            try
            {
                // Çalışma zamanında ayarları her zaman Refresh et
                System.Configuration.ConfigurationManager.RefreshSection("system.serviceModel");

                // Projenin config dosyasını bizzat okuyoruz
                var sectionGroup = System.ServiceModel.Configuration.ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
                // OpenExeConfiguration reads the config file on each call, so an edited endpoint
                // is picked up on the next run.
                if (sectionGroup != null && sectionGroup.Client != null)
                {
                    foreach (System.ServiceModel.Configuration.ChannelEndpointElement endpoint in sectionGroup.Client.Endpoints)
                    {
                        // The first matching endpoint, in config order, wins.
                        if (endpoint.Name == "RetailServiceSoap" || endpoint.Contract.EndsWith("RetailServiceSoap"))
                        {
                            string addr = endpoint.Address.ToString();
                            try
                            {
                                // A failure to store the address is ignored, and the address is
                                // still returned.
                                FormMenu.RetailServiceAddress = addr;
                            }
                            catch { }
                            return addr;
                        }
                    }
                }
                try
                {
                    RaporEkle("Uyarı", "Config içinde 'RetailServiceSoap' bulunamadı. Localhost kullanılıyor.");
                }
                catch { }
                // Fallback when the config has no matching endpoint; all service calls then go to
                // this local address.
                return "http://localhost:12255/RetailService.asmx";
            }
            catch (Exception warnEx)
            {
                try
                {
                    RaporEkle("Config Hatası", "Adres okunamadı. Hata: " + warnEx.Message);
                }
                catch { }
                return "http://localhost:12255/RetailService.asmx";
            }
        }

        /// <summary>
        /// Creates a generated client bound to the configured RetailServiceSoap endpoint. Open and
        /// close timeouts are 15 seconds, and send and receive timeouts come from
        /// GetBilgiAlTimeoutSaniye. The caller owns the client and must Close it, or Abort it on
        /// failure.
        /// </summary>
        private RetailServiceSoapClient CreateRetailClient()
        {
            var client = new RetailServiceSoapClient("RetailServiceSoap", GetCurrentEndpointAddress());
            int timeoutSaniye = GetBilgiAlTimeoutSaniye();
            client.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(15);
            client.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(timeoutSaniye);
            client.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromSeconds(timeoutSaniye);
            client.Endpoint.Binding.CloseTimeout = TimeSpan.FromSeconds(15);

            BasicHttpBinding basicHttpBinding = client.Endpoint.Binding as BasicHttpBinding;
            if (basicHttpBinding != null)
            {
                // For a BasicHttpBinding, the message limit is raised to 104857600 bytes (100 MB)
                // and the reader quotas to their maximum, so large product and price lists can be
                // read.
                basicHttpBinding.MaxReceivedMessageSize = 104857600;
                basicHttpBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            }

            return client;
        }
        /// <summary>
        /// Image sync runs only in sales mode 3, and only when the BilgiAlMalzemeResimleriAktif
        /// setting, which defaults to true, is on.
        /// </summary>
        private bool MalzemeResimleriBilgiAlAktif()
        {
            return FormMenu.SatisModu == 3 && RuntimeConfigDefaults.GetBool("BilgiAlMalzemeResimleriAktif", true);
        }
        /// <summary>
        /// Lists service filter code candidates in trial order, without duplicates (trimmed and
        /// compared case-insensitively). The order is: the logged-in user name, that name without
        /// leading zeros, 1, a fixed code, then up to 30 company sales-rep codes from the local
        /// Plasiyer table. Example: user 0042 gives 0042, 42, 1, the fixed code, then the rep
        /// codes.
        /// </summary>
        private List<string> BuildServisKoduAdaylari()
        {
            List<string> adaylar = new List<string>();
            Action<string> addCandidate = delegate (string kod)
            {
                kod = (kod ?? "").Trim();
                if (string.IsNullOrWhiteSpace(kod)) return;
                if (!adaylar.Contains(kod, StringComparer.OrdinalIgnoreCase)) adaylar.Add(kod);
            };

            var aktifKullanici = (FormMenu.AktifKullanici?.KullaniciAdi ?? "").Trim();
            addCandidate(aktifKullanici);

            // Bazı merkez verileri "0" öneki ile tutuluyor (026012016 gibi).
            var sifirSiz = aktifKullanici.TrimStart('0');
            // A blank name, or one made only of zeros, leaves an empty string after trimming,
            // which becomes 0 here.
            if (string.IsNullOrWhiteSpace(sifirSiz)) sifirSiz = "0";
            addCandidate(sifirSiz);
            addCandidate("1");
            addCandidate("026012016");

            // Merkez servis genelde plasiyer kodu ile filtreleyebildiği için gerçek kodları da aday listesine ekliyoruz.
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    // Take(30) limits how many rep codes GetServisKodu may try against the
                    // service.
                    var plasiyerKodlari = erp.Plasiyer
                        .Where(p => p.SirketKodu == FormMenu.SirketNo && p.Kodu != null && p.Kodu != "")
                        .Select(p => p.Kodu)
                        .Take(30)
                        .ToList();

                    foreach (var kod in plasiyerKodlari) addCandidate(kod);
                }
            }
            catch
            {
                // Plasiyer okuma hatasında aday listesi oturum kodu + rakam varyasyonları ile devam eder.
            }

            return adaylar;
        }

        /// <summary>
        /// Treats a code as valid if the service returns at least one sales rep for it. Failing
        /// that, it checks whether a product list requested with the changes-only flag false has at
        /// least one entry. Errors from either call count as not found, so the caller moves on to
        /// the next candidate.
        /// </summary>
        private bool IsServisKoduGecerli(RetailServiceSoapClient client, string kod)
        {
            try
            {
                var temsilciler = client.TemsilcileriGetir("SERVICE_USER", "SERVICE_PASSWORD", kod);
                if (temsilciler != null && temsilciler.Length > 0) return true;
            }
            catch
            {
                // Sonraki adayı dene
            }

            try
            {
                var urunler = client.MalzemeleriGetir("SERVICE_USER", "SERVICE_PASSWORD", kod, false);
                if (urunler != null && urunler.Length > 0) return true;
            }
            catch
            {
                // Sonraki adayı dene
            }

            return false;
        }
        /// <summary>
        /// Resolves the service filter code once per form instance and caches it. Under
        /// _servisKoduLock it tests each candidate from BuildServisKoduAdaylari against the service
        /// and keeps the first valid one. If none passes or the checks throw, it falls back to the
        /// login user name, or 1 when that is blank. A client passed in is used but not closed; one
        /// created here is closed before returning.
        /// </summary>
        private string GetServisKodu(RetailServiceSoapClient client = null)
        {
            // Fast path that skips the lock once a code is cached. The same check is repeated
            // inside the lock for callers that waited.
            if (_gecerliServisKoduBelirlendi && !string.IsNullOrWhiteSpace(_gecerliServisKodu))
            {
                return _gecerliServisKodu;
            }

            lock (_servisKoduLock)
            {
                if (_gecerliServisKoduBelirlendi && !string.IsNullOrWhiteSpace(_gecerliServisKodu))
                {
                    return _gecerliServisKodu;
                }

                // Fallback code if no candidate passes; 1 when no user is logged in.
                string girisKullaniciKodu = (FormMenu.AktifKullanici?.KullaniciAdi ?? "").Trim();
                if (string.IsNullOrWhiteSpace(girisKullaniciKodu))
                {
                    girisKullaniciKodu = "1";
                }

                // ac is closed in finally only when it was created here, so a caller's client
                // stays open for its own calls.
                RetailServiceSoapClient ac = client;
                bool acikBirakma = false;
                try
                {
                    if (ac == null)
                    {
                        ac = CreateRetailClient();
                        acikBirakma = true;
                    }

                    var adaylar = BuildServisKoduAdaylari();
                    // Candidates are tried in order and the first valid one wins. Each test can
                    // make up to two service calls.
                    foreach (var aday in adaylar)
                    {
                        if (IsServisKoduGecerli(ac, aday))
                        {
                            _gecerliServisKodu = aday;
                            _gecerliServisKoduBelirlendi = true;

                            // The log says whether the chosen candidate differs from the login
                            // code, compared case-insensitively.
                            if (!string.Equals(aday, girisKullaniciKodu, StringComparison.OrdinalIgnoreCase))
                            {
                                RaporEkle("Bilgi", "Merkez filtre kodu otomatik düzeltildi: '" + girisKullaniciKodu + "' yerine '" + aday + "' kullanılacak.");
                            }
                            else
                            {
                                RaporEkle("Bilgi", "Merkez filtre kodu: '" + aday + "'.");
                            }
                            return _gecerliServisKodu;
                        }
                    }
                }
                catch
                {
                    // Adaylar doğrulanamazsa kullanıcı kodunu fallback olarak kullan.
                }
                finally
                {
                    if (acikBirakma)
                    {
                        try { ac.Close(); } catch { try { ac.Abort(); } catch { } }
                    }
                }

                // The fallback is cached as well, so later calls in this run do not repeat the
                // candidate tests.
                _gecerliServisKodu = girisKullaniciKodu;
                _gecerliServisKoduBelirlendi = true;
                RaporEkle("Uyarı", "Merkez filtre kodu doğrulanamadı, giriş kullanıcı kodu kullanılacak: '" + _gecerliServisKodu + "'.");
                return _gecerliServisKodu;
            }
        }

        /// <summary>
        /// Downloads products and upserts them into Malzemeler by code inside one database
        /// transaction, then adds missing quick-sale buttons. The service call is tried twice on
        /// timeouts. An empty list ends the step without touching the database. Any error is logged
        /// and rethrown, so RunStepSafe marks the step failed.
        /// </summary>
        private void MalzemeleriAl()
        {
            // Never changed in this method, so EtiketCarpan and EtiketBolen of every product are
            // set to 1.
            int UrunkodSayac = 1;
            try
            {
                RaporEkle("Web Servis Bağlanıyor", "Web Servis Bağlanıyor. " + DateTime.Now.ToString());
                Urun[] urunler = null;
                string servisKodu = null;
                int timeoutSaniye = GetBilgiAlTimeoutSaniye();

                // Two attempts that retry only timeouts. After a timeout on attempt 1, the thread
                // sleeps 1.5 seconds and tries again with a new client. A timeout on attempt 2, or
                // any other error, is rethrown.
                for (int deneme = 1; deneme <= 2; deneme++)
                {
                    RetailServiceSoapClient client = null;
                    try
                    {
                        client = CreateRetailClient();
                        // The code is resolved at most once across the two attempts.
                        if (string.IsNullOrWhiteSpace(servisKodu))
                        {
                            servisKodu = GetServisKodu(client);
                        }

                        // Restaurant mode uses a separate operation, whose products carry the
                        // restaurant options and extra price fields read below.
                        if (FormMenu.RestaurantAktif == true)
                        {
                            urunler = client.MalzemeleriGetirRestaurant("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, GetSadeceDegisenler());
                        }
                        else
                        {
                            urunler = client.MalzemeleriGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, GetSadeceDegisenler());
                        }

                        try { client.Close(); }
                        catch { try { client.Abort(); } catch { } }

                        break;
                    }
                    catch (TimeoutException timeoutEx)
                    {
                        // A timed-out channel is aborted rather than closed, because closing a
                        // faulted channel throws.
                        try { client?.Abort(); } catch { }
                        RaporEkle("Uyarı", string.Format("Malzeme alma zaman aşımı (deneme {0}/{1}, timeout: {2} sn). {3}", deneme, 2, timeoutSaniye, timeoutEx.Message));
                        if (deneme == 2)
                        {
                            throw;
                        }
                        System.Threading.Thread.Sleep(1500 * deneme);
                    }
                    catch (WebException webTimeoutEx) when (webTimeoutEx.Status == WebExceptionStatus.Timeout)
                    {
                        try { client?.Abort(); } catch { }
                        RaporEkle("Uyarı", string.Format("Malzeme alma HTTP zaman aşımı (deneme {0}/{1}, timeout: {2} sn).", deneme, 2, timeoutSaniye));
                        if (deneme == 2)
                        {
                            throw;
                        }
                        System.Threading.Thread.Sleep(1500 * deneme);
                    }
                    catch
                    {
                        try { client?.Abort(); } catch { }
                        throw;
                    }
                }

                // A null or empty list leaves local products as they are and ends the step
                // successfully.
                if (urunler == null || urunler.Length == 0)
                {
                    RaporEkle("Bilgi", "Senkronize edilecek malzeme bulunamadı (liste boş).");
                    return;
                }

                RaporEkle("Web Servis Bağlandı.", "Web Servis Bağlandı.. " + DateTime.Now.ToString());
                RaporEkle("Malzeme", string.Format("Malzemeler Merkezden Alındı. ({0} Adet) ", urunler.Length) + DateTime.Now.ToString());
                // All writes below, including the batch saves every 1000 products, belong to one
                // transaction. A failure rolls back the whole product import.
                using (var erp = new Erp_EntitiyEntities())
                {
                    using (var tx = erp.Database.BeginTransaction())
                    {
                        try
                        {
                            // Change tracking is off while values are assigned, to avoid a
                            // DetectChanges scan on each entity access. SaveChanges runs
                            // DetectChanges only when AutoDetectChangesEnabled is true, which is
                            // why it is toggled around each save.
                            erp.Configuration.AutoDetectChangesEnabled = false;
                            erp.Configuration.ValidateOnSaveEnabled = false;

                            // Tam modda mevcut hızlı satış butonları silinip yeniden oluşturulur.
                            if (!GetSadeceDegisenler() && !GetTemizBilgiAl())
                            {
                                // In a full, non-clean run, every quick-sale button of the company
                                // is removed and then rebuilt from the product list. Clean runs
                                // have already deleted them with SQL.
                                var eskiButonlar = erp.MarketHizliSatisButonlari.Where(x => x.SirlketNo == FormMenu.SirketNo).ToList();
                                if (eskiButonlar.Any())
                                {
                                    erp.MarketHizliSatisButonlari.RemoveRange(eskiButonlar);
                                    SaveChangesSafe(erp, "BilgiAl");
                                }
                            }

                            // Mevcut malzemeleri tek seferde al, kod bazli dictionary olustur
                            var mevcutMalzemeler = erp.Malzemeler
                                .Where(m => m.SirketKodu == FormMenu.SirketNo)
                                .GroupBy(m => m.Kodu)
                                .ToDictionary(g => g.Key, g => g.FirstOrDefault());

                            List<ButonListesi> butonListesi = new List<ButonListesi>();
                            int islenenUrunSayisi = 0;

                            // mevcutMalzemeler maps each code to the first local product with that
                            // code, using ordinal, case-sensitive matching. New products are added
                            // to it, so a repeated code later in the list updates the same entity.
                            foreach (var u in urunler)
                            {
                                Malzeme mal;
                                bool yeniKayit = false;

                                if (mevcutMalzemeler.TryGetValue(u.Kodu, out mal))
                                {
                                    // Marking the existing entity Modified makes SaveChanges write
                                    // all of its columns, whether or not a value changed.
                                    erp.Entry(mal).State = EntityState.Modified;
                                }
                                else
                                {
                                    mal = new Malzeme();
                                    yeniKayit = true;
                                    mal.SirketKodu = FormMenu.SirketNo;
                                    mal.BolumKodu = FormMenu.BolumNo;
                                    mal.Kodu = u.Kodu;
                                    mal.EkleyenKullaniciAdiSoyadi = "Web Service";
                                    mal.EkleyenKullaniciId = 0;
                                    // The creation time, and the edit-time fallback below, use
                                    // server-relative time so they line up with database
                                    // timestamps.
                                    mal.EklemeZamani = DateTime.Now.Add(timeDiff);
                                    erp.Malzemeler.Add(mal);
                                    mevcutMalzemeler[u.Kodu] = mal;
                                }

                                mal.Turu = 0;
                                // A product with no readable flag is stored as active.
                                bool? aktifFlag = TryGetAktifFlag(u);
                                mal.Aktif = aktifFlag.GetValueOrDefault(true);

                                mal.Adi = u.Adi;
                                mal.Kategorikodu = u.Kategori;
                                mal.AltKategorikodu = u.Kategori1;
                                mal.GrupKodu = u.Grupkod;
                                mal.Ozelkod1 = u.Kod1;
                                mal.Ozelkod2 = u.Kod2;
                                mal.Ozelkod3 = u.Kod3;
                                mal.Ozelkod4 = u.Kod4;
                                mal.Ozelkod5 = u.Kod5;
                                mal.Kdv = Convert.ToDecimal(u.KdvOran);
                                mal.AlisKdv = mal.Kdv;

                                // The VadeGun value is stored as text in OdemeKodu.
                                mal.OdemeKodu = u.VadeGun.ToString();

                                mal.Brm1 = u.Anabrm;
                                mal.Brm2 = u.Brm1;
                                // Units shift by one position: the service's base unit goes to
                                // Brm1, its first extra unit to Brm2 with Carpan1, and its second
                                // to Brm3 with Carpan2. Brm4 is cleared with a multiplier of 1.
                                mal.Brm2Carpan = Convert.ToDecimal(u.Carpan1);
                                mal.Brm3 = u.Brm2;
                                mal.Brm3Carpan = Convert.ToDecimal(u.Carpan2);
                                mal.Brm4 = "";
                                mal.Brm4Carpan = 1;
                                // The scale flag is written only when the service value is not
                                // false, so a false from the service leaves the stored value
                                // unchanged.
                                if (u.TaritiliUrun != false) mal.TaritiliUrun = u.TaritiliUrun;
                                mal.DisProgramFiziksel = u.Kodu;
                                mal.TeknikServisTakipli = false;
                                mal.MalzemeSinifId = 0;
                                mal.TevfikatSatisPay = 0;
                                mal.TevfikatSatisPayda = 0;
                                mal.TevfikatAlisPay = 0;
                                mal.TevfikatAlisPayda = 0;
                                mal.TevfikatVar = false;
                                mal.DevirId = 0;
                                mal.UretimKgDaKullanıilanAmbalaj = 0;
                                mal.WebResimYol = "";
                                mal.WebBasicFiyat = 0;
                                mal.WebStok = 0;
                                mal.HtmlData = "";
                                mal.LotTakibi = false;
                                mal.En = 0;
                                mal.Boy = 0;
                                mal.Yukseklik = 0;
                                mal.OlcuBrm = "M";
                                mal.GtipKodu = "";

                                mal.FiyatS5 = Convert.ToDecimal(u.FiyatS5);

                                mal.DuzeltenKullaniciAdiSoyadi = "Web Service";
                                mal.DuzeltenKullaniciId = 0;

                                // Web'den gelen SQL zaman damgasini kullan
                                try { if (u.SqlZaman != DateTime.MinValue) mal.DuzeltmeZamani = u.SqlZaman; else mal.DuzeltmeZamani = DateTime.Now.Add(timeDiff); }
                                catch { mal.DuzeltmeZamani = DateTime.Now.Add(timeDiff); }
                                mal.DinamikNumaraSablonuId = 0;
                                // Both label factors take UrunkodSayac, which is always 1 here.
                                mal.EtiketCarpan = UrunkodSayac;
                                mal.EtiketBolen = UrunkodSayac;

                                // The restaurant fields and sale prices 1 to 4 are overwritten
                                // only in restaurant mode.
                                if (FormMenu.RestaurantAktif == true)
                                {
                                    mal.RestaurantSecenek1 = u.RestaurantSecenek1;
                                    mal.RestaurantSecenek2 = u.RestaurantSecenek2;
                                    mal.RestaurantSecenek3 = u.RestaurantSecenek3;
                                    mal.RestaurantSecenek4 = u.RestaurantSecenek4;
                                    mal.RestaurantSecenek5 = u.RestaurantSecenek5;
                                    mal.RestaurantSecenek6 = u.RestaurantSecenek6;
                                    mal.FiyatS1 = Convert.ToDecimal(u.FiyatS1);
                                    mal.FiyatS2 = Convert.ToDecimal(u.FiyatS2);
                                    mal.FiyatS3 = Convert.ToDecimal(u.FiyatS3);
                                    mal.FiyatS4 = Convert.ToDecimal(u.FiyatS4);
                                }

                                // Market hızlı satış butonları için geçici liste
                                if (!yeniKayit && u.PerakendeButonNo > 0)
                                    butonListesi.Add(new ButonListesi { butonno = u.PerakendeButonNo, MalzemeId = mal.MalzemeId });

                                // Counts every processed product, new or existing, and drives the
                                // batch saves.
                                islenenUrunSayisi++;

                                // Her 1000 üründe bir SaveChanges
                                if (islenenUrunSayisi % 1000 == 0)
                                {
                                    // Turning detection back on makes this SaveChanges scan all
                                    // tracked products, which picks up edits made while it was
                                    // off.
                                    erp.Configuration.AutoDetectChangesEnabled = true;
                                    SaveChangesSafe(erp, "BilgiAl");
                                    erp.Configuration.AutoDetectChangesEnabled = false;
                                }
                            }

                            // Son kalan için bir daha SaveChanges
                            erp.Configuration.AutoDetectChangesEnabled = true;
                            // The last partial batch is saved here, so products added in this run
                            // are stored before their MalzemeId values are used as button keys.
                            SaveChangesSafe(erp, "BilgiAl");

                            // Butonlar — dictionary üzerinden
                            if (urunler.Any(x => x.PerakendeButonNo > 0))
                            {

                                // Existing buttons are loaded once and keyed as MalzemeId-ButonNo,
                                // for example 125-3, so each product and button pair is inserted
                                // at most once.
                                HashSet<string> mevcutButonSeti = new HashSet<string>(
                                    erp.MarketHizliSatisButonlari
                                        .Where(b => b.SirlketNo == FormMenu.SirketNo)
                                        .ToList()
                                        .Select(b => string.Format("{0}-{1}", b.MalzemeId, b.ButonNo))
                                );

                                foreach (var u in urunler.Where(u => u.PerakendeButonNo > 0))
                                {
                                    Malzeme mal;
                                    // Products are found through the same map, so new products
                                    // from this run are included.
                                    if (mevcutMalzemeler.TryGetValue(u.Kodu, out mal))
                                    {
                                        string butonKey = string.Format("{0}-{1}", mal.MalzemeId, u.PerakendeButonNo);
                                        if (!mevcutButonSeti.Contains(butonKey))
                                        {
                                            erp.MarketHizliSatisButonlari.Add(new MarketHizliSatisButonlari
                                            {
                                                MalzemeId = mal.MalzemeId,
                                                ButonNo = u.PerakendeButonNo,
                                                ResimGoster = true,
                                                SirlketNo = FormMenu.SirketNo,
                                                YaziGoster = true
                                            });
                                            mevcutButonSeti.Add(butonKey);
                                        }
                                    }
                                }
                                SaveChangesSafe(erp, "BilgiAl");
                            }

                            // Commit makes the products and buttons visible together.
                            tx.Commit();
                        }
                        catch
                        {
                            // Rollback also undoes the batch saves; the error then goes to the
                            // outer handler.
                            tx.Rollback();
                            throw;
                        }
                    }
                    RaporEkle("Malzeme", "Malzemeler Veritabanına İşlendi. " + DateTime.Now.ToString());
                }

            }
            catch (Exception ex)
            {
                // Rethrowing after the log lets RunStepSafe record the step as failed.
                RaporEkle("Hata !", DateTime.Now.ToString() + "\n" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Downloads product images in sales mode 3 and writes Img1 and Img2 into MalzemeResimleri,
        /// one row per local product matched by code. Images whose code is blank or unknown locally
        /// are counted as unmatched. All errors are logged and swallowed, so RunStepSafe counts
        /// this step as successful.
        /// </summary>
        private void MalzemeResimleriAl()
        {
            try
            {
                if (!MalzemeResimleriBilgiAlAktif())
                {
                    RaporEkle("Malzeme Resimleri", "Satış modu 3 aktif olmadığı için resim senkronu atlandı.");
                    return;
                }

                string servisKodu;
                RetailServiceSoapClient client = null;
                try
                {
                    client = CreateRetailClient();
                    // The generated client only resolves the service code. The images themselves
                    // come from the hand-built request in MalzemeResimleriServistenAl.
                    servisKodu = GetServisKodu(client);
                }
                finally
                {
                    try { client?.Close(); }
                    catch { try { client?.Abort(); } catch { } }
                }

                // Images are requested with the same changes-only flag as the other steps.
                var resimler = MalzemeResimleriServistenAl(servisKodu, GetSadeceDegisenler());
                if (resimler == null || resimler.Count == 0)
                {
                    RaporEkle("Malzeme Resimleri", "Senkronize edilecek ürün resmi bulunamadı.");
                    return;
                }

                using (var erp = new Erp_EntitiyEntities())
                {
                    // Maps each code to a product id, taking the first product when several share
                    // a code.
                    var malzemeler = erp.Malzemeler
                        .Where(m => m.SirketKodu == FormMenu.SirketNo)
                        .GroupBy(m => m.Kodu)
                        .ToDictionary(g => g.Key, g => g.First().MalzemeId);

                    int basarili = 0;
                    int eslesmeyen = 0;
                    int img1Set = 0;
                    int img2Set = 0;

                    foreach (var resim in resimler)
                    {
                        if (resim == null || string.IsNullOrWhiteSpace(resim.MalzemeKodu))
                        {
                            eslesmeyen++;
                            continue;
                        }

                        int malzemeId;
                        if (!malzemeler.TryGetValue(resim.MalzemeKodu, out malzemeId))
                        {
                            eslesmeyen++;
                            continue;
                        }

                        // One lookup per image. A product without an image row gets a new one.
                        var kayit = erp.MalzemeResimleri.FirstOrDefault(r => r.MalzemeId == malzemeId);
                        if (kayit == null)
                        {
                            kayit = new MalzemeResimleri();
                            kayit.MalzemeId = malzemeId;
                            erp.MalzemeResimleri.Add(kayit);
                        }

                        // Assigned as received, so an image that is missing or undecodable in the
                        // response clears the stored one.
                        kayit.img1 = resim.Img1;
                        kayit.img2 = resim.Img2;
                        if (resim.Img1 != null && resim.Img1.Length > 0) img1Set++;
                        if (resim.Img2 != null && resim.Img2.Length > 0) img2Set++;
                        basarili++;

                        // Saves every 100 matched images to keep pending changes small. The final
                        // save below covers the rest.
                        if (basarili % 100 == 0)
                        {
                            SaveChangesSafe(erp, "MalzemeResimleri");
                        }
                    }

                    SaveChangesSafe(erp, "MalzemeResimleri");
                    RaporEkle("Malzeme Resimleri", string.Format("Resimler veritabanına işlendi. Islenen={0}, Eslesmeyen={1}, Gelen={2}, Img1={3}, Img2={4}", basarili, eslesmeyen, resimler.Count, img1Set, img2Set));
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged, but nothing propagates to the caller.
                RaporEkle("Hata (Malzeme Resimleri)", ex.ToString());
            }
        }
        /// <summary>
        /// One image record parsed from the MalzemeResimleriGetir response. Either image may be
        /// null.
        /// </summary>
        private sealed class MalzemeResimSyncItem
        {
            public string MalzemeKodu { get; set; }
            public byte[] Img1 { get; set; }
            public byte[] Img2 { get; set; }
        }
        /// <summary>
        /// Calls MalzemeResimleriGetir with a hand-written SOAP 1.1 envelope, then parses every
        /// MalzemeResimDto element, matched by local name, into image items. Entries without a
        /// product code are dropped. Request, HTTP and XML errors propagate to the caller.
        /// </summary>
        private List<MalzemeResimSyncItem> MalzemeResimleriServistenAl(string servisKodu, bool sadeceDegisenler)
        {
            List<MalzemeResimSyncItem> resimler = new List<MalzemeResimSyncItem>();
            string endpoint = GetCurrentEndpointAddress();
            // The flag is written as lower-case true or false, the literal form xsd:boolean
            // accepts.
            string soapEnvelope =
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n" +
                "  <soap:Body>\r\n" +
                "    <MalzemeResimleriGetir xmlns=\"http://tempuri.org/\">\r\n" +
                "      <UserName>SERVICE_USER</UserName>\r\n" +
                "      <Parola>SERVICE_PASSWORD</Parola>\r\n" +
                "      <PlasiyerKodu>" + System.Security.SecurityElement.Escape(servisKodu ?? string.Empty) + "</PlasiyerKodu>\r\n" +
                "      <SadeceDegisenler>" + sadeceDegisenler.ToString().ToLowerInvariant() + "</SadeceDegisenler>\r\n" +
                "    </MalzemeResimleriGetir>\r\n" +
                "  </soap:Body>\r\n" +
                "</soap:Envelope>";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endpoint);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Accept = "text/xml";
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/MalzemeResimleriGetir\"");

            int timeoutMs = GetBilgiAlTimeoutSaniye() * 1000;
            request.Timeout = timeoutMs;
            request.ReadWriteTimeout = timeoutMs;
            byte[] body = Encoding.UTF8.GetBytes(soapEnvelope);
            request.ContentLength = body.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(body, 0, body.Length);
            }

            string responseXml;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(responseStream))
            {
                responseXml = reader.ReadToEnd();
            }

            var doc = System.Xml.Linq.XDocument.Parse(responseXml);
            // Namespace-independent matching, as in MerkezdenAmbarlariGetir.
            var kayitlar = doc.Descendants().Where(x => x.Name.LocalName == "MalzemeResimDto").ToList();
            foreach (var k in kayitlar)
            {
                string kodu = (k.Elements().FirstOrDefault(e => e.Name.LocalName == "MalzemeKodu")?.Value ?? "").Trim();
                if (string.IsNullOrWhiteSpace(kodu))
                {
                    continue;
                }

                resimler.Add(new MalzemeResimSyncItem
                {
                    MalzemeKodu = kodu,
                    Img1 = Base64ToBytes(k.Elements().FirstOrDefault(e => e.Name.LocalName == "Img1")?.Value),
                    Img2 = Base64ToBytes(k.Elements().FirstOrDefault(e => e.Name.LocalName == "Img2")?.Value)
                });
            }

            RaporEkle("Malzeme Resimleri", string.Format("Resimler merkezden alındı. Adet={0}, SadeceDegisenler={1}", resimler.Count, sadeceDegisenler));
            return resimler;
        }
        /// <summary>
        /// Decodes a Base64 image. Blank or malformed input yields null instead of an exception.
        /// </summary>
        private byte[] Base64ToBytes(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            try
            {
                return Convert.FromBase64String(value.Trim());
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Downloads barcodes, maps each to a local product by code, filters and deduplicates them
        /// in BuildBarkodBulkTable, and bulk-merges the result into MalzemeBarkodlari. Errors are
        /// logged with the executable path, its last write time and the log context, then
        /// swallowed, so RunStepSafe counts the step as successful. The client is closed in
        /// finally.
        /// </summary>
        private void BarkodlariAl()
        {
            RetailServiceSoapClient client = null;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    client = CreateRetailClient();
                    string servisKodu = GetServisKodu(client);
                    // The service filters by code and the changes-only flag. Every returned
                    // barcode is then checked locally.
                    var barkodlar = client.BarkodBilgiGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, GetSadeceDegisenler());
                    if (barkodlar == null || barkodlar.Length == 0)
                    {
                        RaporEkle("Bilgi", string.Format("Senkronize edilecek barkod bulunamadı (liste boş). ServisKodu={0}, SadeceDegisenler={1}", servisKodu, GetSadeceDegisenler()));
                        return;
                    }

                    RaporEkle("Barkodlar", string.Format("Barkodlar Merkezden Alındı. Adet={0}, ServisKodu={1}, SadeceDegisenler={2}, Tarih={3:dd.MM.yyyy HH:mm:ss}", barkodlar.Length, servisKodu, GetSadeceDegisenler(), DateTime.Now));

                    // Built after the products step has run, so products inserted in this run can
                    // be matched.
                    Dictionary<string, int> malzemeMap = erp.Malzemeler
                        .Where(m => m.SirketKodu == FormMenu.SirketNo)
                        .GroupBy(m => m.Kodu)
                        .ToDictionary(g => g.Key, g => g.FirstOrDefault().MalzemeId);

                    int gecersizBarkodSayisi;
                    int malzemeEslesmeyenSayisi;
                    int duplicateKeyKaynakSayisi;
                    // The three out values count invalid entries, unmatched product codes and
                    // dropped duplicates for the summary log.
                    DataTable barkodTable = BuildBarkodBulkTable(barkodlar, malzemeMap, out gecersizBarkodSayisi, out malzemeEslesmeyenSayisi, out duplicateKeyKaynakSayisi);
                    int hazirlananSayisi = barkodTable.Rows.Count;
                    RaporEkle("Barkodlar", string.Format("Barkod Ozeti | Gelen={0}, Hazirlanan={1}, Gecersiz={2}, MalzemeEslesmeyen={3}, DuplicateKaynak={4}", barkodlar.Length, hazirlananSayisi, gecersizBarkodSayisi, malzemeEslesmeyenSayisi, duplicateKeyKaynakSayisi));
                    if (duplicateKeyKaynakSayisi > 0)
                    {
                        RaporEkle("Barkodlar", string.Format("Kaynak listede duplicate barkod bulundu. Tekilleştirildi. DuplicateAdet={0}", duplicateKeyKaynakSayisi));
                    }
                    if (gecersizBarkodSayisi > 0 || malzemeEslesmeyenSayisi > 0)
                    {
                        RaporEkle("Barkodlar", string.Format("Gecersiz veya eslesmeyen barkod atlandi. Gecersiz={0}, MalzemeEslesmeyen={1}", gecersizBarkodSayisi, malzemeEslesmeyenSayisi));
                    }

                    // When every barcode was filtered out, the bulk merge is skipped.
                    if (hazirlananSayisi == 0)
                    {
                        RaporEkle("Bilgi", string.Format("İşlenecek geçerli barkod bulunamadı. Gelen={0}, Gecersiz={1}, MalzemeEslesmeyen={2}, DuplicateKaynak={3}", barkodlar.Length, gecersizBarkodSayisi, malzemeEslesmeyenSayisi, duplicateKeyKaynakSayisi));
                        return;
                    }

                    // Uses the context's own connection, in a separate SQL transaction.
                    BulkUpsertBarkodlar(erp, barkodTable);

                    RaporEkle("Barkodlar", string.Format("Barkodlar Veritabanına İşlendi. Islenen={0}, Gelen={1}, Gecersiz={2}, MalzemeEslesmeyen={3}, DuplicateKaynak={4}, Tarih={5:dd.MM.yyyy HH:mm:ss}", hazirlananSayisi, barkodlar.Length, gecersizBarkodSayisi, malzemeEslesmeyenSayisi, duplicateKeyKaynakSayisi, DateTime.Now));
                }
            }
            catch (Exception ex)
            {
                string exePath = "";
                string exeLastWrite = "";
                try
                {
                    exePath = System.Windows.Forms.Application.ExecutablePath;
                    exeLastWrite = System.IO.File.GetLastWriteTime(exePath).ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch { }
                RaporEkle("Hata (Barkodlar)", ex + string.Format("\nExe: {0}\nExeTarih: {1}\nContext: {2}", exePath, exeLastWrite, BuildLogContext()));
            }
            finally
            {
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
                catch
                {
                    try { client?.Abort(); } catch { }
                }
            }
        }
        /// <summary>
        /// Downloads the payment types for the resolved service code and the active payment
        /// warehouse, and upserts them into PerakendeOdemeTipleri. When GetSadeceDegisenler is
        /// false, local types of that warehouse missing from the central list are deleted first.
        /// Per-item errors are counted and logged, and a failed save is rethrown only in manual
        /// runs. Errors outside those inner handlers, such as a failed service call, propagate and
        /// fail the step.
        /// </summary>
        private void OdemeTipleriAL()
        {
            RetailServiceSoapClient client = null;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    // Change tracking stays on because existing rows are changed field by field
                    // and saved by one SaveChanges at the end.
                    try { erp.Configuration.AutoDetectChangesEnabled = true; } catch { }
                    client = CreateRetailClient();
                    // Sadece kullanıcının kendi plasiyer ödeme tipleri indirilir;
                    // tüm merkezden çekip ambar bazında olursa diğer temsilcilere de gidebilir.
                    string servisKodu = GetServisKodu(client);
                    string aktifAmbarKodu = FormMenu.GetAktifOdemeAmbarKodu();
                    // The warehouse code is passed to the service together with the filter code.
                    var centralOdemeTipleri = client.OdemeTipiGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, aktifAmbarKodu);
                    if (centralOdemeTipleri == null || centralOdemeTipleri.Length == 0)
                    {
                        RaporEkle("Bilgi", "Senkronize edilecek ödeme tipi bulunamadı (liste boş). ServisKodu=" + servisKodu + ", AmbarKodu=" + aktifAmbarKodu);
                    }
                    else
                    {
                        RaporEkle("Ödeme Tipleri", "Ödeme Tipleri Merkezden Alındı. " + DateTime.Now.ToString());
                        // Never null here, because the empty case was handled above.
                        var gelenOdemeTipleri = centralOdemeTipleri ?? new PerakendeOdemeTipleriDto[0];
                        // Tam modda merkezde olmayan ödeme tipleri silinir
                        string ambarKodu = aktifAmbarKodu;
                        try
                        {
                            // Deletion runs only when GetSadeceDegisenler is false. Errors in it
                            // are swallowed and the upsert continues.
                            if (!GetSadeceDegisenler())
                            {
                                var gelenKodlar = gelenOdemeTipleri
                                    .Where(x => x != null)
                                    .Select(x => x.OdemeTipi)
                                    .Distinct()
                                    .ToList();
                                // Removes the warehouse's rows whose type code is absent from the
                                // central list. With a blank warehouse code, rows with a null or
                                // empty warehouse match instead. Example: central types 1 and 3
                                // remove a local type 2.
                                var silinecek = erp.PerakendeOdemeTipleri
                                    .Where(x => x.OdemeTipi != null && !gelenKodlar.Contains(x.OdemeTipi.Value)
                                        && (x.AmbarKodu == ambarKodu || (x.AmbarKodu == null && ambarKodu == "")))
                                    .ToList();
                                if (silinecek.Count > 0)
                                {
                                    erp.PerakendeOdemeTipleri.RemoveRange(silinecek);
                                    SaveChangesSafe(erp, "BilgiAl");
                                }
                            }
                        }
                        catch { }

                        int islendi = 0;
                        int hata = 0;
                        foreach (var odemetipi in gelenOdemeTipleri)
                        {
                            try
                            {
                                bool yeniOdemeTipi = false;
                                if (odemetipi == null)
                                {
                                    continue;
                                }
                                PerakendeOdemeTipleri odemetipleri = null;
                                // A currency of 0 or less from the service is inferred from the
                                // description.
                                int dovizTuru = ResolveOdemeTipiDovizTuru(odemetipi);
                                string aciklama = (odemetipi.Aciklama ?? "").Trim();
                                string kasaKodu = (odemetipi.KasaKodu ?? "").Trim();
                                string posKodu = (odemetipi.PosKodu ?? "").Trim();

                                // Aktif ambar varsa o ambardaki, yoksa ambarsız kayıtlar arasında aday aranır
                                if (!string.IsNullOrEmpty(ambarKodu))
                                {
                                    // Candidates share the type code and sit in the active
                                    // warehouse, or have no warehouse when no active code is set.
                                    // FindOdemeTipiAday picks one of them.
                                    odemetipleri = FindOdemeTipiAday(erp.PerakendeOdemeTipleri.Where(ma => ma.OdemeTipi == odemetipi.OdemeTipi && ma.AmbarKodu == ambarKodu).ToList(), kasaKodu, posKodu, aciklama, dovizTuru);
                                }
                                else
                                {
                                    odemetipleri = FindOdemeTipiAday(erp.PerakendeOdemeTipleri.Where(ma => ma.OdemeTipi == odemetipi.OdemeTipi && (ma.AmbarKodu == null || ma.AmbarKodu == "")).ToList(), kasaKodu, posKodu, aciklama, dovizTuru);
                                }

                                // When there is no candidate, a new row is created and added to
                                // the context after its fields are filled.
                                if (odemetipleri == null)
                                {
                                    odemetipleri = new PerakendeOdemeTipleri();
                                    yeniOdemeTipi = true;
                                }

                                // Each field is compared separately, so an existing row is marked
                                // Modified only when something actually differs.
                                bool odemeTipiDegisti = false;
                                if (odemetipleri.OdemeTipi != odemetipi.OdemeTipi)
                                {
                                    odemetipleri.OdemeTipi = odemetipi.OdemeTipi;
                                    odemeTipiDegisti = true;
                                }
                                if (odemetipleri.Aciklama != odemetipi.Aciklama)
                                {
                                    odemetipleri.Aciklama = odemetipi.Aciklama;
                                    odemeTipiDegisti = true;
                                }
                                if (odemetipleri.KasaKodu != odemetipi.KasaKodu)
                                {
                                    odemetipleri.KasaKodu = odemetipi.KasaKodu;
                                    odemeTipiDegisti = true;
                                }
                                if (odemetipleri.PosKodu != odemetipi.PosKodu)
                                {
                                    odemetipleri.PosKodu = odemetipi.PosKodu;
                                    odemeTipiDegisti = true;
                                }
                                if (odemetipleri.DovizTipi != dovizTuru)
                                {
                                    odemetipleri.DovizTipi = dovizTuru;
                                    odemeTipiDegisti = true;
                                }
                                // A row found with a null warehouse while the active code is empty
                                // is rewritten here to the empty string.
                                if (odemetipleri.AmbarKodu != ambarKodu)
                                {
                                    odemetipleri.AmbarKodu = ambarKodu;
                                    odemeTipiDegisti = true;
                                }

                                if (yeniOdemeTipi)
                                {
                                    erp.PerakendeOdemeTipleri.Add(odemetipleri);
                                }
                                else if (odemeTipiDegisti)
                                {
                                    erp.Entry(odemetipleri).State = EntityState.Modified;
                                }

                                islendi++;
                            }
                            catch (Exception ex)
                            {
                                hata++;
                                RaporEkle("Hata (Ödeme Tipi)", "Ödeme Tipi işlenirken hata: " + (odemetipi?.Aciklama ?? "Bilinmeyen") + " - " + ex.Message);
                            }
                        }

                        try
                        {
                            // One save covers every added and modified row of this step.
                            SaveChangesSafe(erp, "BilgiAl");
                            if (!IsAutoSync)
                                RaporEkle("Ödeme Tipleri", string.Format("Ödeme Tipleri Veritabanına İşlendi. Başarılı: {0}, Hatalı: {1}", islendi, hata));
                        }
                        catch (Exception ex)
                        {
                            if (!IsAutoSync)
                                RaporEkle("Hata (Ödeme Tipleri Kayıt)", "Ödeme Tipleri kaydedilirken hata: " + ex.Message);
                            // In automatic runs a failed save is swallowed, so the step still
                            // counts as successful.
                            if (!IsAutoSync) throw; // Ödeme tipleri olmazsa satış yapılamaz, manuel çalışmada adım başarısız sayılır.
                        }
                        RaporEkle("Ödeme Tipleri", "Ödeme Tipleri Veritabanına İşlendi. " + DateTime.Now.ToString());
                    }
                }
            }
            finally
            {
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
                catch
                {
                    try { client?.Abort(); } catch { }
                }
            }
        }

        // Aynı ödeme tipi için birden fazla aday satır olabilir; aşağıdaki öncelik sırasıyla seçilir.
        private static PerakendeOdemeTipleri FindOdemeTipiAday(List<PerakendeOdemeTipleri> adaylar, string kasaKodu, string posKodu, string aciklama, int dovizTuru)
        {
            if (adaylar == null || adaylar.Count == 0)
            {
                return null;
            }

            // Tries, in order: same cash, POS and description; same cash and POS; same description
            // and currency (a null currency counts as 1); same description only. All text
            // comparisons trim and ignore case. Example: a row with matching cash and POS but
            // another description beats a row that matches only the description.
            return adaylar.FirstOrDefault(x => TextEqualsTrim(x.KasaKodu, kasaKodu) && TextEqualsTrim(x.PosKodu, posKodu) && TextEqualsTrim(x.Aciklama, aciklama))
                ?? adaylar.FirstOrDefault(x => TextEqualsTrim(x.KasaKodu, kasaKodu) && TextEqualsTrim(x.PosKodu, posKodu))
                ?? adaylar.FirstOrDefault(x => TextEqualsTrim(x.Aciklama, aciklama) && (x.DovizTipi ?? 1) == dovizTuru)
                ?? adaylar.FirstOrDefault(x => TextEqualsTrim(x.Aciklama, aciklama));
        }

        /// <summary>
        /// Null-safe comparison: null and blank both become empty, so null equals an empty string
        /// and " a " equals "A".
        /// </summary>
        private static bool TextEqualsTrim(string left, string right)
        {
            return string.Equals((left ?? "").Trim(), (right ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses the DTO's currency when it is positive. Otherwise it guesses from the upper-cased
        /// description, checking dollar, euro, riyal, pound and lira keywords in that order, and
        /// defaults to 1. Example: 0 with the description Kredi Karti EUR gives 3; a null DTO gives
        /// 1.
        /// </summary>
        private static int ResolveOdemeTipiDovizTuru(PerakendeOdemeTipleriDto odemetipi)
        {
            int dovizTuru = odemetipi == null ? 1 : odemetipi.DovizTuru;
            if (dovizTuru > 0)
            {
                return dovizTuru;
            }

            string metin = ((odemetipi == null ? "" : odemetipi.Aciklama) ?? "").Trim().ToUpperInvariant();
            if (metin.Contains("USD") || metin.Contains("DOLAR"))
            {
                return 2;
            }
            if (metin.Contains("EURO") || metin.Contains("EUR"))
            {
                return 3;
            }
            if (metin.Contains("SAR") || metin.Contains("RIYAL") || metin.Contains("RİYAL"))
            {
                return 4;
            }
            if (metin.Contains("GBP") || metin.Contains("STERLIN") || metin.Contains("STERLİN") || metin.Contains("POUND"))
            {
                return 5;
            }
            // TRY matches anywhere, while TL counts only at the start or as a word surrounded by
            // spaces.
            if (metin.Contains("TRY") || metin.StartsWith("TL") || metin.Contains(" TL "))
            {
                return 1;
            }

            // dovizTuru is at most 0 at this point, so this line returns 1.
            return dovizTuru <= 0 ? 1 : dovizTuru;
        }
        /// <summary>
        /// Brings the currency table in line with the received rates. It runs one upsert per
        /// currency type number (the first row wins), then upserts types 1 to 5 with fixed central
        /// bank codes. Because the fixed upserts run last and overwrite differing codes, types 1 to
        /// 5 end with TRY, USD, EUR, SAR and GBP. Non-blank descriptions are kept.
        /// </summary>
        private void DovizTurleriniKurBilgisindenGuncelle(Erp_EntitiyEntities erp, DovizKurBilgisi[] kurlar)
        {
            if (erp == null)
            {
                return;
            }

            // Her döviz türü için tek satır kullanılır.
            var satirlar = (kurlar ?? new DovizKurBilgisi[0])
                .Where(k => k != null && k.DovizTuru > 0)
                .GroupBy(k => k.DovizTuru)
                .Select(g => g.First())
                .ToList();

            // Sum of rows affected across all upserts below.
            int guncellenenSayi = 0;
            foreach (var kurSatiri in satirlar)
            {
                // The received name becomes the central bank code through
                // NormalizeDovizMerkezKodu, and the description through GetDovizAciklama.
                short doviztipi = Convert.ToInt16(kurSatiri.DovizTuru);
                string merkezKodu = NormalizeDovizMerkezKodu(kurSatiri.DovizTuruAdi, doviztipi);
                string aciklama = GetDovizAciklama(merkezKodu, kurSatiri.DovizTuruAdi);
                guncellenenSayi += UpsertDovizTuruSql(erp, doviztipi, merkezKodu, aciklama);
            }

            // Temel döviz türleri her zaman garanti edilir.
            guncellenenSayi += UpsertDovizTuruSql(erp, 1, "TRY", "TL");
            // Types 1 to 5 are upserted even when the service sent none of them.
            guncellenenSayi += UpsertDovizTuruSql(erp, 2, "USD", "ABD DOLARI");
            guncellenenSayi += UpsertDovizTuruSql(erp, 3, "EUR", "EURO");
            guncellenenSayi += UpsertDovizTuruSql(erp, 4, "SAR", "SUUDİ ARABİSTAN RİYALİ");
            guncellenenSayi += UpsertDovizTuruSql(erp, 5, "GBP", "İNGİLİZ STERLİNİ");

            // Güncelleme is the total of rows affected by the upserts, not the number of
            // currencies.
            RaporEkle("Döviz Türleri", "Döviz türleri veritabanına işlendi. Gelen=" + satirlar.Count + ", Güncelleme=" + guncellenenSayi);
        }

        /// <summary>
        /// Inserts the currency if it is missing. Otherwise it sets the central bank code and fills
        /// a blank description, updating only when the code differs or the description is blank.
        /// Returns the rows inserted or updated, which is 0 when the row already had the same code
        /// and a description.
        /// </summary>
        private static int UpsertDovizTuruSql(Erp_EntitiyEntities erp, int dovizTuru, string merkezKodu, string aciklama)
        {
            string sql = @"
IF EXISTS (SELECT 1 FROM dbo.Dovizturleri WHERE DovizTuru = @p0)
BEGIN
    UPDATE dbo.Dovizturleri
       SET [MerkezBankasıKodu] = @p1,
           Aciklama = CASE WHEN NULLIF(LTRIM(RTRIM(ISNULL(Aciklama,''))), '') IS NULL THEN @p2 ELSE Aciklama END
     WHERE DovizTuru = @p0
       AND (ISNULL([MerkezBankasıKodu], '') <> @p1
            OR NULLIF(LTRIM(RTRIM(ISNULL(Aciklama,''))), '') IS NULL);
END
ELSE
BEGIN
    INSERT INTO dbo.Dovizturleri (DovizTuru, Aciklama, [MerkezBankasıKodu])
    VALUES (@p0, @p2, @p1);
END";

            // The positional arguments become @p0, @p1 and @p2 in order: type, code, description.
            // Null strings are sent as empty.
            return erp.Database.ExecuteSqlCommand(sql, dovizTuru, merkezKodu ?? "", aciklama ?? "");
        }

        /// <summary>
        /// Turns a currency name into a short code. Lira spellings become TRY and EURO becomes EUR.
        /// Any other non-blank value of up to five characters is kept upper-cased, and longer or
        /// blank names fall back to a fixed code for types 1 to 5. Examples: tl gives TRY, Dolar
        /// gives DOLAR, ABD DOLARI with type 2 gives USD, and blank with type 7 gives an empty
        /// string.
        /// </summary>
        private static string NormalizeDovizMerkezKodu(string kod, short dovizTuru)
        {
            string k = (kod ?? "").Trim().ToUpperInvariant();
            if (k == "TL" || k == "TRL" || k == "TÜRK LİRASI" || k == "TURK LIRASI")
            {
                return "TRY";
            }
            if (k == "EURO")
            {
                return "EUR";
            }
            // A value of up to five characters is treated as a code already.
            if (!string.IsNullOrWhiteSpace(k) && k.Length <= 5)
            {
                return k;
            }

            if (dovizTuru == 1) return "TRY";
            if (dovizTuru == 2) return "USD";
            if (dovizTuru == 3) return "EUR";
            if (dovizTuru == 4) return "SAR";
            if (dovizTuru == 5) return "GBP";
            return k;
        }

        /// <summary>
        /// Returns fixed descriptions for the five known codes. Otherwise it returns the trimmed
        /// existing description, or the code itself when that is blank.
        /// </summary>
        private static string GetDovizAciklama(string merkezKodu, string mevcutAciklama)
        {
            string k = (merkezKodu ?? "").Trim().ToUpperInvariant();
            if (k == "TRY") return "TL";
            if (k == "USD") return "ABD DOLARI";
            if (k == "EUR") return "EURO";
            if (k == "SAR") return "SUUDİ ARABİSTAN RİYALİ";
            if (k == "GBP") return "İNGİLİZ STERLİNİ";
            if (!string.IsNullOrWhiteSpace(mevcutAciklama)) return mevcutAciklama.Trim();
            return k;
        }
        /// <summary>
        /// Downloads the accounts for the service code, optionally keeps only those changed since
        /// GetDegisenVeriBaslangic, and upserts them into Cariler by code in batches of 1000, with
        /// no wrapping transaction. All errors are logged and swallowed, so RunStepSafe counts the
        /// step as successful.
        /// </summary>
        private void CarileriAl()
        {
            RetailServiceSoapClient client = null;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    erp.Configuration.AutoDetectChangesEnabled = false;
                    erp.Configuration.ValidateOnSaveEnabled = false;
                    client = CreateRetailClient();
                    string servisKodu = GetServisKodu(client);
                    // The service returns the full list; changes-only filtering happens locally on
                    // SqlZaman.
                    var cariler = client.CarileriGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu);
                    // Filtering applies only in changes-only mode. Full and clean runs process
                    // every account received.
                    if (IsDegisenlerModuAktif())
                    {
                        DateTime baslangic = GetDegisenVeriBaslangic();
                        int toplam = cariler != null ? cariler.Length : 0;
                        // Example: 500 accounts received, of which 20 have SqlZaman at or after
                        // the start, logs 20/500. Null entries are dropped.
                        cariler = (cariler ?? new IxdeRoRetailService.Cari[0])
                            .Where(c => c != null && c.SqlZaman >= baslangic)
                            .ToArray();
                        RaporEkle("Cariler", string.Format("Sadece Değişenler filtresi aktif. Başlangıç: {0:dd.MM.yyyy HH:mm} sonrası kayıtlar alındı ({1}/{2}).", baslangic, cariler.Length, toplam));
                    }
                    // An empty list ends the step with an information line.
                    if (cariler == null || cariler.Length == 0)
                    {
                        RaporEkle("Bilgi", "Senkronize edilecek cari bulunamadı (liste boş).");
                        return;
                    }

                    RaporEkle("Cariler", string.Format("Cariler Merkezden Alındı. ({0} Adet) ", cariler.Length) + DateTime.Now.ToString());

                    // Maps each code to the first local account. New accounts are added to the
                    // map, so a repeated code updates the same entity.
                    var mevcut = erp.Cariler
                        .Where(c => c.SirketKodu == FormMenu.SirketNo)
                        .GroupBy(c => c.Kodu)
                        .ToDictionary(g => g.Key, g => g.FirstOrDefault());

                    int islenen = 0;
                    foreach (var c in cariler)
                    {
                        ErpEntityLibrary.Cari kayit;
                        if (!mevcut.TryGetValue(c.Kodu, out kayit))
                        {
                            kayit = new ErpEntityLibrary.Cari();
                            kayit.SirketKodu = FormMenu.SirketNo;
                            kayit.Kodu = c.Kodu;
                            kayit.EkleyenKullaniciAdiSoyadi = "Web Service";
                            kayit.EkleyenKullaniciId = 0;
                            kayit.EklemeZamani = DateTime.Now.Add(timeDiff);
                            erp.Cariler.Add(kayit);
                            mevcut[c.Kodu] = kayit;
                        }

                        kayit.Turu = 0;
                        kayit.Aktif = true;
                        kayit.Adi = c.Adi;
                        kayit.Adres = c.Adres;
                        kayit.Il = c.Il;
                        kayit.Ilce = c.Ilce;
                        kayit.VergiNo = c.Vno;
                        kayit.VergiDaire = c.Vdaire;
                        kayit.TckNo = c.TckNo;
                        kayit.GrupKodu = c.Grupkodu;
                        kayit.AltGrupKodu = c.AltGrupkodu;
                        kayit.Ozelkod1 = c.OzelKod1;
                        kayit.Ozelkod2 = c.OzelKod2;
                        kayit.Ozelkod3 = c.OzelKod3;
                        kayit.Ozelkod4 = c.OzelKod4;
                        kayit.Ozelkod5 = c.OzelKod5;
                        kayit.DuzeltenKullaniciAdiSoyadi = "Web Service";
                        kayit.DuzeltenKullaniciId = 0;
                        // The edit time is always the server-relative now, whereas products use
                        // the service's SqlZaman when it is set.
                        kayit.DuzeltmeZamani = DateTime.Now.Add(timeDiff);

                        islenen++;
                        if (islenen % 1000 == 0)
                        {
                            // With detection off, edits to existing accounts are invisible until
                            // DetectChanges runs. Enabling it before the save makes SaveChanges
                            // pick them up.
                            erp.Configuration.AutoDetectChangesEnabled = true;
                            SaveChangesSafe(erp, "BilgiAl");
                            erp.Configuration.AutoDetectChangesEnabled = false;
                        }
                    }

                    erp.Configuration.AutoDetectChangesEnabled = true;
                    SaveChangesSafe(erp, "BilgiAl");
                    RaporEkle("Cariler", "Cariler Veritabanına İşlendi. " + DateTime.Now.ToString());
                }
            }
            catch (Exception ex)
            {
                RaporEkle("Hata (Cariler)", ex.ToString());
            }
            finally
            {
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
                catch
                {
                    try { client?.Abort(); } catch { }
                }
            }
        }
        /// <summary>
        /// Downloads exchange rates and refreshes the currency table from them. In changes-only
        /// mode it keeps only rates dated on or after the start day. It then inserts or updates
        /// DovizKurlari rows keyed by currency, date and company. There is no catch, so errors fail
        /// the step in RunStepSafe; the client is closed in finally.
        /// </summary>
        private void KurlariAl()
        {
            RetailServiceSoapClient client = null;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    client = CreateRetailClient();
                    string servisKodu = GetServisKodu(client);
                    var dovizkurlari = client.DovizKurBilgisiGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu);
                    // The currency table is refreshed from the unfiltered list, before any date
                    // filtering.
                    DovizTurleriniKurBilgisindenGuncelle(erp, dovizkurlari);

                    if (IsDegisenlerModuAktif())
                    {
                        // .Date drops the time of day, so a start of 10:55 still includes every
                        // rate dated that day.
                        DateTime baslangic = GetDegisenVeriBaslangic().Date;
                        int toplam = dovizkurlari != null ? dovizkurlari.Length : 0;
                        dovizkurlari = (dovizkurlari ?? new DovizKurBilgisi[0])
                            .Where(k => k != null && k.Tarih >= baslangic)
                            .ToArray();
                        RaporEkle("DövizKuru", string.Format("Sadece Değişenler filtresi aktif. Başlangıç: {0:dd.MM.yyyy} sonrası kurlar alındı ({1}/{2}).", baslangic, dovizkurlari.Length, toplam));
                    }
                    // Checked after filtering, so a window with no new rates ends the step with an
                    // information line.
                    if (dovizkurlari == null || dovizkurlari.Length == 0)
                    {
                        RaporEkle("Bilgi", "Senkronize edilecek döviz kuru bulunamadı (liste boş).");
                        return;
                    }

                    RaporEkle("DövizKuru", "Döviz Kur Merkezden Alındı. " + DateTime.Now.ToString());
                    foreach (DovizKurBilgisi kur in dovizkurlari)
                    {
                        bool yeniKayit = false;
                        // One query per rate. Matching uses exact date equality, so a rate whose
                        // date differs only in its time part becomes a new row.
                        DovizKurlari kurlari = erp.DovizKurlari.Where(m => m.DovizTuru == kur.DovizTuru && m.Tarih == kur.Tarih && m.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                        if (kurlari == null)
                        {
                            kurlari = new DovizKurlari();
                            yeniKayit = true;
                            kurlari.SirketKodu = FormMenu.SirketNo;
                            kurlari.DovizTuru = Convert.ToInt16(kur.DovizTuru.ToString());
                            kurlari.Tarih = kur.Tarih;
                        }
                        // Buy and sell rates both take the single rate from the service.
                        kurlari.AlisKuru = kur.Kur;
                        kurlari.SatisKuru = kur.Kur;
                        kurlari.MerkezBankasiKodu = kur.DovizTuruAdi;
                        kurlari.GuncellemeZamani = DateTime.Now;
                        // New rows are saved at once, one save each. Changes to existing rows are
                        // picked up by change tracking and saved after the loop.
                        if (yeniKayit)
                        {
                            erp.DovizKurlari.Add(kurlari);
                            SaveChangesSafe(erp, "BilgiAl");
                        }
                    }
                    // The final save writes the updates to existing rates.
                    SaveChangesSafe(erp, "BilgiAl");
                    RaporEkle("DövizKuru", "Döviz Kur Veritabanına İşlendi. " + DateTime.Now.ToString());
                }
            }
            finally
            {
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
                catch
                {
                    try { client?.Abort(); } catch { }
                }
            }
        }
        /// <summary>
        /// Downloads sales reps for the service code, inserts or renames local Plasiyer rows by
        /// code, and marks each received rep active. Local reps missing from the list are left
        /// unchanged. Errors propagate and fail the step.
        /// </summary>
        private void PlasiyerleriAl()
        {
            RetailServiceSoapClient client = null;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    client = CreateRetailClient();
                    string servisKodu = GetServisKodu(client);
                    var temsilciler = client.TemsilcileriGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu);
                    if (temsilciler == null || temsilciler.Length == 0)
                    {
                        RaporEkle("Bilgi", "Senkronize edilecek temsilci bulunamadı (liste boş). ServisKodu=" + servisKodu + ", SirketNo=" + FormMenu.SirketNo);
                        return;
                    }

                    RaporEkle("Temsilciler", "Temsilci Tanımları Merkezden Alındı. " + DateTime.Now.ToString());
                    foreach (Temsilciler temsilci in temsilciler)
                    {
                        bool yeniKayit = false;
                        // One query per rep, matched by exact code within the company.
                        Plasiyer plasiyer = erp.Plasiyer.Where(m => m.Kodu == temsilci.Kodu && m.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                        if (plasiyer == null)
                        {
                            plasiyer = new Plasiyer();
                            yeniKayit = true;
                            plasiyer.SirketKodu = FormMenu.SirketNo;
                            plasiyer.Kodu = temsilci.Kodu;
                            plasiyer.Aktif = true;
                        }
                        plasiyer.Adi = temsilci.Adi;
                        plasiyer.Aktif = true;
                        if (yeniKayit)
                        {
                            erp.Plasiyer.Add(plasiyer);
                            SaveChangesSafe(erp, "BilgiAl");
                        }
                    }
                    SaveChangesSafe(erp, "BilgiAl");
                    RaporEkle("Temsilciler", "Temsilciler Veritabanına İşlendi. " + DateTime.Now.ToString());
                }
            }
            finally
            {
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
                catch
                {
                    try { client?.Abort(); } catch { }
                }
            }
        }

        /// <summary>
        /// Runs the same sales-rep sync under another name.
        /// </summary>
        private void TemsilcileriAl()
        {
            PlasiyerleriAl();
        }
        /// <summary>
        /// Downloads prices for the price warehouse and merges them into Fiyatlar through
        /// BuildFiyatBulkTable and BulkUpsertFiyatlar. An empty changes-only answer is followed by
        /// a full request, and by default a full list replaces the changes list for reconciliation,
        /// which switches the merge to full-list mode. Duplicate keys already in the table stop the
        /// step before anything is written. All errors are logged with context and swallowed, so
        /// RunStepSafe counts the step as successful.
        /// </summary>
        private void FiyatlariAl()
        {
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    Stopwatch perfSw = Stopwatch.StartNew();
                    FiyatBilgi[] fiyatlar = null;
                    string servisKodu = null;
                    int timeoutSaniye = GetBilgiAlTimeoutSaniye();
                    // Read once, so later decisions use a single value. The reconciliation below
                    // may set it to false.
                    bool sadeceDegisenler = GetSadeceDegisenler();
                    // The price warehouse code is sent to the service and is also written on every
                    // prepared row in BuildFiyatBulkTable.
                    string aktifAmbarKodu = FormMenu.GetFiyatAmbarKodu();
                    // Same two-attempt timeout retry as MalzemeleriAl, with a pause of 1.5 seconds
                    // after the first timeout.
                    for (int deneme = 1; deneme <= 2; deneme++)
                    {
                        RetailServiceSoapClient client = null;
                        try
                        {
                            client = CreateRetailClient();
                            if (string.IsNullOrWhiteSpace(servisKodu))
                            {
                                servisKodu = GetServisKodu(client);
                            }
                            fiyatlar = client.FiyatBilgiGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, aktifAmbarKodu, sadeceDegisenler);
                            try { client.Close(); }
                            catch { try { client.Abort(); } catch { } }
                            break;
                        }
                        catch (TimeoutException timeoutEx)
                        {
                            try { client?.Abort(); } catch { }
                            RaporEkle("Uyarı", string.Format("Fiyat alma zaman aşımı (deneme {0}/{1}, timeout: {2} sn). {3}", deneme, 2, timeoutSaniye, timeoutEx.Message));
                            if (deneme == 2)
                            {
                                throw;
                            }
                            System.Threading.Thread.Sleep(1500 * deneme);
                        }
                        catch (WebException webTimeoutEx) when (webTimeoutEx.Status == WebExceptionStatus.Timeout)
                        {
                            try { client?.Abort(); } catch { }
                            RaporEkle("Uyarı", string.Format("Fiyat alma HTTP zaman aşımı (deneme {0}/{1}, timeout: {2} sn).", deneme, 2, timeoutSaniye));
                            if (deneme == 2)
                            {
                                throw;
                            }
                            System.Threading.Thread.Sleep(1500 * deneme);
                        }
                        catch
                        {
                            try { client?.Abort(); } catch { }
                            throw;
                        }
                    }

                    // Önemli kural: "Sadece Değişenler" modunda liste boş gelirse bir kez tam listeyi çekip tabloyu netleştir.
                    if ((fiyatlar == null || fiyatlar.Length == 0) && sadeceDegisenler && !GetTemizBilgiAl())
                    {
                        // An empty changes-only answer triggers one full request. Errors from it
                        // are rethrown to the outer catch.
                        RaporEkle("Fiyatlar", "Sadece Değişenler ile fiyat gelmedi. Tam liste ile tekrar deneniyor...");
                        RetailServiceSoapClient client = null;
                        try
                        {
                            client = CreateRetailClient();
                            if (string.IsNullOrWhiteSpace(servisKodu))
                            {
                                servisKodu = GetServisKodu(client);
                            }
                            fiyatlar = client.FiyatBilgiGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, aktifAmbarKodu, false);
                            try { client.Close(); }
                            catch { try { client.Abort(); } catch { } }
                        }
                        catch
                        {
                            try { client?.Abort(); } catch { }
                            throw;
                        }
                    }

                    // Sadece Değişenler listesinde silinen/taşınan fiyatlar gelmeyebildiği için tam listeyle mutabakat yap.
                    if (sadeceDegisenler &&
                        !GetTemizBilgiAl() &&
                        RuntimeConfigDefaults.GetBool("BilgiAlFiyatTamMutabakatAktif", true))
                    {
                        // On unless BilgiAlFiyatTamMutabakatAktif is set to false. A non-empty
                        // full list replaces the changes list, and clearing sadeceDegisenler turns
                        // on full-list mode in BulkUpsertFiyatlar, so prices missing from the list
                        // are deactivated. An empty or failed full request keeps the changes list.
                        RaporEkle("Fiyatlar", "Sadece Değişenler fiyat mutabakatı aktif. Silinen/taşınan fiyatlar için tam fiyat listesi alınacak...");
                        RetailServiceSoapClient client = null;
                        try
                        {
                            client = CreateRetailClient();
                            if (string.IsNullOrWhiteSpace(servisKodu))
                            {
                                servisKodu = GetServisKodu(client);
                            }
                            FiyatBilgi[] fiyatlarTam = client.FiyatBilgiGetir("SERVICE_USER", "SERVICE_PASSWORD", servisKodu, aktifAmbarKodu, false);
                            if (fiyatlarTam != null && fiyatlarTam.Length > 0)
                            {
                                fiyatlar = fiyatlarTam;
                                sadeceDegisenler = false;
                                RaporEkle("Fiyatlar", string.Format("Tam fiyat mutabakatı alındı. Adet={0}", fiyatlarTam.Length));
                            }
                            else
                            {
                                RaporEkle("Uyarı", "Tam fiyat mutabakatı boş döndü. Değişen fiyat listesi ile devam edilecek.");
                            }
                            try { client.Close(); }
                            catch { try { client.Abort(); } catch { } }
                        }
                        catch (Exception mutEx)
                        {
                            try { client?.Abort(); } catch { }
                            RaporEkle("Uyarı", "Tam fiyat mutabakatı alınamadı. Değişen fiyat listesi ile devam edilecek. " + mutEx.Message);
                        }
                    }
                    // An empty result after the fallbacks ends the step without changing Fiyatlar.
                    if (fiyatlar == null || fiyatlar.Length == 0)
                    {
                        RaporEkle("Bilgi", string.Format("Senkronize edilecek fiyat bulunamadı (liste boş). ServisKodu={0}, AmbarKodu={1}, SadeceDegisenler={2}", servisKodu, aktifAmbarKodu, sadeceDegisenler));
                        return;
                    }

                    RaporEkle("Fiyatlar", string.Format("Fiyatlar Merkezden Alındı. Adet={0}, ServisKodu={1}, AmbarKodu={2}, SadeceDegisenler={3}, Tarih={4:dd.MM.yyyy HH:mm:ss}", fiyatlar.Length, servisKodu, aktifAmbarKodu, sadeceDegisenler, DateTime.Now));

                    // Tabloda aynı composite key (Malzeme+Ambar+Cari...) birden fazla satırda varsa MERGE bozulur.
                    var tekrarli = erp.Fiyatlar
                        .Where(f => f.SirketKodu == FormMenu.SirketNo)
                        .GroupBy(f => new
                        {
                            f.SirketKodu,
                            f.Turu,
                            f.MalzemeId,
                            AmbarKodu = f.AmbarKodu ?? "",
                            DovizTuru = f.DovizTuru ?? (short)0,
                            CariKodu = f.CariKodu ?? "",
                            CariGrupKodu = f.CariGrupKodu ?? "",
                            CariAltGrupKodu = f.CariAltGrupKodu ?? "",
                            OdemeKodu = f.OdemeKodu ?? ""
                        })
                        .Where(g => g.Count() > 1)
                        .Select(g => new
                        {
                            g.Key.MalzemeId,
                            g.Key.AmbarKodu,
                            g.Key.CariKodu,
                            g.Key.OdemeKodu,
                            Adet = g.Count()
                        })
                        .Take(10)
                        .ToList();

                    // tekrarli holds up to 10 groups of existing company rows that share the merge
                    // key, with null parts treated as empty or 0. Any hit logs those groups and
                    // throws; the outer catch logs the exception, so nothing is written.
                    if (tekrarli.Count > 0)
                    {
                        RaporEkle("Uyarı", "Fiyatlar tablosunda duplicate key bulundu. MERGE işlemi durduruldu. İlk kayıtlar: " +
                            string.Join(" | ", tekrarli.Select(x => string.Format("MalzemeId={0}, Ambar={1}, Cari={2}, Odeme={3}, Adet={4}", x.MalzemeId, x.AmbarKodu, x.CariKodu, x.OdemeKodu, x.Adet))));
                        throw new InvalidOperationException("Fiyatlar tablosunda duplicate composite key bulundu. Önce veri temizlenmeli.");
                    }

                    // Built after products were synced, so prices for products added in this run
                    // can be matched.
                    Dictionary<string, int> malzemeMap = erp.Malzemeler
                        .Where(m => m.SirketKodu == FormMenu.SirketNo)
                        .GroupBy(m => m.Kodu)
                        .ToDictionary(g => g.Key, g => g.FirstOrDefault().MalzemeId);

                    int gelenFiyat = fiyatlar.Length;
                    int malzemeEslesenFiyat;
                    int malzemeEslesmeyenFiyat;
                    int duplicateKeyKaynakSayisi;
                    int hazirlananFiyat;
                    DataTable fiyatTable = BuildFiyatBulkTable(fiyatlar, malzemeMap, out malzemeEslesenFiyat, out malzemeEslesmeyenFiyat, out duplicateKeyKaynakSayisi, out hazirlananFiyat);

                    // Full-list deactivation applies only when the final list is complete and the
                    // run is not a clean run, whose price table was emptied beforehand.
                    bool tumListeMutabakatiGerekli = !sadeceDegisenler && !GetTemizBilgiAl();
                    BulkUpsertFiyatlar(erp, fiyatTable, tumListeMutabakatiGerekli);

                    int islenenFiyat = fiyatTable.Rows.Count;
                    perfSw.Stop();
                    // Share of received prices that did not reach the table, rounded to two
                    // decimals. For example, 200 received and 150 prepared gives 25.00.
                    decimal dropRate = gelenFiyat <= 0 ? 0m : Math.Round(((decimal)(gelenFiyat - hazirlananFiyat)) / gelenFiyat * 100m, 2, MidpointRounding.AwayFromZero);
                    RaporEkle("Fiyatlar", string.Format("Fiyat Ozeti | Gelen={0}, MalzemeEslesen={1}, MalzemeEslesmeyen={2}, DuplicateKey={3}, Hazirlanan={4}, Islenen={5}, DropOrani=%{6}, Sure={7:N1} sn", gelenFiyat, malzemeEslesenFiyat, malzemeEslesmeyenFiyat, duplicateKeyKaynakSayisi, hazirlananFiyat, islenenFiyat, dropRate, perfSw.Elapsed.TotalSeconds));
                    if (malzemeEslesmeyenFiyat > 0 || duplicateKeyKaynakSayisi > 0)
                    {
                        RaporEkle("Fiyatlar", string.Format("Drop Detay | MalzemeEslesmeyen={0}, DuplicateKey={1}", malzemeEslesmeyenFiyat, duplicateKeyKaynakSayisi));
                    }
                    RaporEkle("Fiyatlar", string.Format("Fiyatlar Veritabanına İşlendi. Islenen={0}, Gelen={1}, Tarih={2:dd.MM.yyyy HH:mm:ss}", islenenFiyat, gelenFiyat, DateTime.Now));
                }
            }
            catch (Exception ex)
            {
                RaporEkle("Hata (Fiyatlar)", ex.ToString() + "\nContext: " + BuildLogContext());
            }
        }

        /// <summary>
        /// Blank or null becomes the empty string; any other value is trimmed. Price key parts are
        /// normalized this way before they are keyed and stored.
        /// </summary>
        private static string NormalizeSyncText(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        }

        /// <summary>
        /// Joins the seven key parts with |, for example 125|M01|1|C1|||, so two prices collide
        /// only if every part matches. Null parts count as empty.
        /// </summary>
        private static string BuildFiyatSourceKey(int malzemeId, string ambarKodu, short dovizTuru, string cariKodu, string cariGrupKodu, string cariAltGrupKodu, string odemeKodu)
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", malzemeId, ambarKodu ?? string.Empty, dovizTuru, cariKodu ?? string.Empty, cariGrupKodu ?? string.Empty, cariAltGrupKodu ?? string.Empty, odemeKodu ?? string.Empty);
        }

        /// <summary>
        /// Turns received prices into rows shaped like #TmpFiyatlar. Unknown stock codes are
        /// counted as unmatched. Every row takes the price warehouse code from FormMenu instead of
        /// a warehouse from the price record. A key that appears more than once is dropped
        /// entirely, not kept once.
        /// </summary>
        private DataTable BuildFiyatBulkTable(FiyatBilgi[] fiyatlar, Dictionary<string, int> malzemeMap, out int malzemeEslesen, out int malzemeEslesmeyen, out int duplicateKeyKaynak, out int hazirlanan)
        {
            DataTable fiyatTable = new DataTable();
            fiyatTable.Columns.Add("SirketKodu", typeof(int));
            fiyatTable.Columns.Add("Turu", typeof(int));
            fiyatTable.Columns.Add("MalzemeId", typeof(int));
            fiyatTable.Columns.Add("AmbarKodu", typeof(string));
            fiyatTable.Columns.Add("CariKodu", typeof(string));
            fiyatTable.Columns.Add("CariGrupKodu", typeof(string));
            fiyatTable.Columns.Add("CariAltGrupKodu", typeof(string));
            fiyatTable.Columns.Add("OdemeKodu", typeof(string));
            fiyatTable.Columns.Add("DovizTuru", typeof(short));
            fiyatTable.Columns.Add("Fiyat", typeof(decimal));
            fiyatTable.Columns.Add("BaslangicTarihi", typeof(DateTime));
            fiyatTable.Columns.Add("BitisTarihi", typeof(DateTime));
            fiyatTable.Columns.Add("DuzenlemeTarihi", typeof(DateTime));

            malzemeEslesen = 0;
            malzemeEslesmeyen = 0;
            duplicateKeyKaynak = 0;
            hazirlanan = 0;

            // dedupMap holds the single accepted row per key, and dedupBlocked remembers keys seen
            // twice so later copies are dropped too. Example: three prices with one key are kept
            // on the first sighting, removed on the second (count 1) and blocked on the third
            // (count 2), leaving none.
            var dedupMap = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
            var dedupBlocked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // One server-relative timestamp is used for every row of this run.
            DateTime now = DateTime.Now.Add(timeDiff);
            foreach (FiyatBilgi fiyat in (fiyatlar ?? new FiyatBilgi[0]))
            {
                // Null entries and blank stock codes are skipped without being counted.
                if (fiyat == null || string.IsNullOrWhiteSpace(fiyat.StokKodu))
                {
                    continue;
                }

                int malzemeId;
                if (!malzemeMap.TryGetValue(fiyat.StokKodu, out malzemeId))
                {
                    malzemeEslesmeyen++;
                    continue;
                }

                malzemeEslesen++;

                short dovizTuru = 0;
                // A currency that cannot be converted to short stays 0.
                try { dovizTuru = Convert.ToInt16(fiyat.DovizTuru); } catch { }

                string cariKodu = NormalizeSyncText(fiyat.CariKodu);
                string cariGrupKodu = NormalizeSyncText(fiyat.CariGrupKodu);
                string cariAltGrupKodu = NormalizeSyncText(fiyat.CariAltGrupKodu);
                string odemeKodu = NormalizeSyncText(fiyat.OdemeKodu);
                string satisAmbarKodu = NormalizeSyncText(FormMenu.GetFiyatAmbarKodu());
                string sourceKey = BuildFiyatSourceKey(malzemeId, satisAmbarKodu, dovizTuru, cariKodu, cariGrupKodu, cariAltGrupKodu, odemeKodu);

                if (dedupBlocked.Contains(sourceKey))
                {
                    duplicateKeyKaynak++;
                    continue;
                }

                // Second sighting: the first row is removed and the key is blocked for the rest of
                // the loop.
                if (dedupMap.ContainsKey(sourceKey))
                {
                    duplicateKeyKaynak++;
                    dedupMap.Remove(sourceKey);
                    dedupBlocked.Add(sourceKey);
                    continue;
                }

                // NewRow only creates the row. It enters the table after the loop, so removed
                // duplicates never reach it.
                DataRow row = fiyatTable.NewRow();
                row["SirketKodu"] = FormMenu.SirketNo;
                row["Turu"] = 0;
                row["MalzemeId"] = malzemeId;
                row["AmbarKodu"] = satisAmbarKodu;
                row["CariKodu"] = cariKodu;
                row["CariGrupKodu"] = cariGrupKodu;
                row["CariAltGrupKodu"] = cariAltGrupKodu;
                row["OdemeKodu"] = odemeKodu;
                row["DovizTuru"] = dovizTuru;
                row["Fiyat"] = fiyat.DovizliFiyat;
                row["BaslangicTarihi"] = fiyat.BasTarih;
                row["BitisTarihi"] = fiyat.BitTarih;
                row["DuzenlemeTarihi"] = now;
                dedupMap[sourceKey] = row;
            }

            // Only the surviving rows are added to the table.
            foreach (var row in dedupMap.Values)
            {
                fiyatTable.Rows.Add(row);
            }

            hazirlanan = fiyatTable.Rows.Count;
            return fiyatTable;
        }

        /// <summary>
        /// Writes the prepared prices in one SQL transaction on the context's connection. It
        /// creates #TmpFiyatlar and bulk copies into it. In sales mode 3 it deactivates warehouse
        /// prices shadowed by incoming warehouse-less ones, and in full-list mode it deactivates
        /// all prices of the incoming warehouse. It then merges the source and deletes older
        /// inactive duplicates. Any error rolls everything back and rethrows.
        /// </summary>
        private void BulkUpsertFiyatlar(Erp_EntitiyEntities erp, DataTable fiyatTable, bool tumListeModu)
        {
            if (fiyatTable == null)
            {
                throw new ArgumentNullException("fiyatTable");
            }

            if (fiyatTable.Rows.Count == 0)
            {
                return;
            }

            // The temp table exists only in this connection's session, so every command must run
            // on this same connection and transaction.
            SqlConnection conn = erp.Database.Connection as SqlConnection;
            bool baglantiAcildi = false;
            if (conn == null)
            {
                throw new InvalidOperationException("Fiyat bulk senkronu için SQL bağlantısı kurulamadı.");
            }

            // The connection is closed afterwards only if it was opened here; a connection that
            // was already open is left open.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
                baglantiAcildi = true;
            }

            // One transaction covers the temp table, every update, the merge and the cleanup.
            SqlTransaction tx = conn.BeginTransaction();
            try
            {
                using (SqlCommand cmdCreate = new SqlCommand(
                    "CREATE TABLE #TmpFiyatlar " +
                    "( " +
                    "    SirketKodu INT NOT NULL, " +
                    "    Turu INT NOT NULL, " +
                    "    MalzemeId INT NOT NULL, " +
                    "    AmbarKodu NVARCHAR(50) NOT NULL, " +
                    "    CariKodu NVARCHAR(50) NOT NULL, " +
                    "    CariGrupKodu NVARCHAR(50) NOT NULL, " +
                    "    CariAltGrupKodu NVARCHAR(50) NOT NULL, " +
                    "    OdemeKodu NVARCHAR(50) NOT NULL, " +
                    "    DovizTuru SMALLINT NOT NULL, " +
                    "    Fiyat DECIMAL(18,5) NOT NULL, " +
                    "    BaslangicTarihi DATETIME NOT NULL, " +
                    "    BitisTarihi DATETIME NOT NULL, " +
                    "    DuzenlemeTarihi DATETIME NOT NULL " +
                    ");", conn, tx))
                {
                    cmdCreate.CommandTimeout = GetBilgiAlTimeoutSaniye();
                    cmdCreate.ExecuteNonQuery();
                }

                // The transaction must be passed in because the connection already has an open
                // local transaction. Rows are sent in batches of 5000.
                using (SqlBulkCopy bulk = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, tx))
                {
                    bulk.DestinationTableName = "#TmpFiyatlar";
                    bulk.BatchSize = 5000;
                    bulk.BulkCopyTimeout = GetBilgiAlTimeoutSaniye();
                    bulk.ColumnMappings.Add("SirketKodu", "SirketKodu");
                    bulk.ColumnMappings.Add("Turu", "Turu");
                    bulk.ColumnMappings.Add("MalzemeId", "MalzemeId");
                    bulk.ColumnMappings.Add("AmbarKodu", "AmbarKodu");
                    bulk.ColumnMappings.Add("CariKodu", "CariKodu");
                    bulk.ColumnMappings.Add("CariGrupKodu", "CariGrupKodu");
                    bulk.ColumnMappings.Add("CariAltGrupKodu", "CariAltGrupKodu");
                    bulk.ColumnMappings.Add("OdemeKodu", "OdemeKodu");
                    bulk.ColumnMappings.Add("DovizTuru", "DovizTuru");
                    bulk.ColumnMappings.Add("Fiyat", "Fiyat");
                    bulk.ColumnMappings.Add("BaslangicTarihi", "BaslangicTarihi");
                    bulk.ColumnMappings.Add("BitisTarihi", "BitisTarihi");
                    bulk.ColumnMappings.Add("DuzenlemeTarihi", "DuzenlemeTarihi");
                    bulk.WriteToServer(fiyatTable);
                }

                // Satış modu 3'te ambarsız gelen fiyatlar, aynı anahtarlı ambar fiyatlarını pasife alır.
                if (FormMenu.SatisModu == 3)
                {
                    // Because BuildFiyatBulkTable writes the price warehouse code on every row,
                    // this matches only when that code is empty. It then deactivates every
                    // warehouse-specific price sharing the rest of the key.
                    using (SqlCommand cmdHandoverFiyat = new SqlCommand(
                        @"
UPDATE target
SET target.Aktif = 0
FROM Fiyatlar target
WHERE target.SirketKodu = @SirketKodu
  AND ISNULL(target.AmbarKodu, '') <> ''
  AND EXISTS
  (
      SELECT 1
      FROM #TmpFiyatlar source
      WHERE source.SirketKodu = target.SirketKodu
        AND source.Turu = target.Turu
        AND source.MalzemeId = target.MalzemeId
        AND ISNULL(source.AmbarKodu, '') = ''
        AND ISNULL(source.DovizTuru, 0) = ISNULL(target.DovizTuru, 0)
        AND ISNULL(source.CariKodu, '') = ISNULL(target.CariKodu, '')
        AND ISNULL(source.CariGrupKodu, '') = ISNULL(target.CariGrupKodu, '')
        AND ISNULL(source.CariAltGrupKodu, '') = ISNULL(target.CariAltGrupKodu, '')
        AND ISNULL(source.OdemeKodu, '') = ISNULL(target.OdemeKodu, '')
  );",
                        conn,
                        tx))
                    {
                        cmdHandoverFiyat.CommandTimeout = GetBilgiAlTimeoutSaniye();
                        cmdHandoverFiyat.Parameters.AddWithValue("@SirketKodu", FormMenu.SirketNo);
                        cmdHandoverFiyat.ExecuteNonQuery();
                    }
                }

                if (tumListeModu)
                {
                    // Deactivates every company price whose warehouse code appears in the incoming
                    // rows; the merge then reactivates the matched ones. Example: with active keys
                    // K1 and K2 for warehouse A and only K1 in the source, K2 ends inactive.
                    using (SqlCommand cmdDeactivateMissing = new SqlCommand(
                        @"
UPDATE target
SET target.Aktif = 0
FROM Fiyatlar target
WHERE target.SirketKodu = @SirketKodu
  AND EXISTS
  (
      SELECT 1
      FROM #TmpFiyatlar source
      WHERE source.SirketKodu = target.SirketKodu
        AND ISNULL(source.AmbarKodu, '') = ISNULL(target.AmbarKodu, '')
  );",
                        conn,
                        tx))
                    {
                        cmdDeactivateMissing.CommandTimeout = GetBilgiAlTimeoutSaniye();
                        cmdDeactivateMissing.Parameters.AddWithValue("@SirketKodu", FormMenu.SirketNo);
                        cmdDeactivateMissing.ExecuteNonQuery();
                    }
                }

                // Matches on company, type, product and six nullable key parts, with NULL treated
                // as empty or 0. Matched rows get the new price, dates and edit time and are
                // reactivated; new keys are inserted active. CariOzelKod1 to 5 are set to * in
                // both cases. HOLDLOCK holds the key range from the match until the insert.
                using (SqlCommand cmdMerge = new SqlCommand(
                    @"
MERGE Fiyatlar WITH (HOLDLOCK) AS target
USING
(
    SELECT
        SirketKodu,
        Turu,
        MalzemeId,
        AmbarKodu,
        CariKodu,
        CariGrupKodu,
        CariAltGrupKodu,
        OdemeKodu,
        DovizTuru,
        Fiyat,
        BaslangicTarihi,
        BitisTarihi,
        DuzenlemeTarihi
    FROM #TmpFiyatlar
) AS source
ON target.SirketKodu = source.SirketKodu
AND target.Turu = source.Turu
AND target.MalzemeId = source.MalzemeId
AND ISNULL(target.AmbarKodu, '') = ISNULL(source.AmbarKodu, '')
AND ISNULL(target.DovizTuru, 0) = ISNULL(source.DovizTuru, 0)
AND ISNULL(target.CariKodu, '') = ISNULL(source.CariKodu, '')
AND ISNULL(target.CariGrupKodu, '') = ISNULL(source.CariGrupKodu, '')
AND ISNULL(target.CariAltGrupKodu, '') = ISNULL(source.CariAltGrupKodu, '')
AND ISNULL(target.OdemeKodu, '') = ISNULL(source.OdemeKodu, '')
WHEN MATCHED THEN
    UPDATE SET
        target.AmbarKodu = source.AmbarKodu,
        target.Fiyat = source.Fiyat,
        target.BaslangicTarihi = source.BaslangicTarihi,
        target.BitisTarihi = source.BitisTarihi,
        target.CariOzelKod1 = '*',
        target.CariOzelKod2 = '*',
        target.CariOzelKod3 = '*',
        target.CariOzelKod4 = '*',
        target.CariOzelKod5 = '*',
        target.Aktif = 1,
        target.DuzenlemeTarihi = source.DuzenlemeTarihi
WHEN NOT MATCHED THEN
    INSERT
    (
        SirketKodu, Turu, MalzemeId, AmbarKodu, CariKodu, CariGrupKodu, CariAltGrupKodu, OdemeKodu, DovizTuru,
        Fiyat, BaslangicTarihi, BitisTarihi,
        CariOzelKod1, CariOzelKod2, CariOzelKod3, CariOzelKod4, CariOzelKod5,
        Aktif, DuzenlemeTarihi
    )
    VALUES
    (
        source.SirketKodu, source.Turu, source.MalzemeId, source.AmbarKodu, source.CariKodu, source.CariGrupKodu, source.CariAltGrupKodu, source.OdemeKodu, source.DovizTuru,
        source.Fiyat, source.BaslangicTarihi, source.BitisTarihi,
        '*', '*', '*', '*', '*',
        1, source.DuzenlemeTarihi
    );",
                    conn,
                    tx))
                {
                    cmdMerge.CommandTimeout = GetBilgiAlTimeoutSaniye();
                    cmdMerge.ExecuteNonQuery();
                }

                // Among inactive rows of the incoming warehouse, keeps only the newest row per
                // full key and deletes the rest. Newest means latest DuzenlemeTarihi (or
                // KayıtTarihi when that is null), then highest ID. Example: three inactive rows
                // with one key lose two of them.
                using (SqlCommand cmdCleanupPassive = new SqlCommand(
                    @"
;WITH PassiveDuplicates AS
(
    SELECT
        target.ID,
        ROW_NUMBER() OVER
        (
            PARTITION BY
                target.SirketKodu,
                target.Turu,
                target.MalzemeId,
                ISNULL(target.AmbarKodu, ''),
                ISNULL(target.DovizTuru, 0),
                ISNULL(target.CariKodu, ''),
                ISNULL(target.CariGrupKodu, ''),
                ISNULL(target.CariAltGrupKodu, ''),
                ISNULL(target.OdemeKodu, '')
            ORDER BY COALESCE(target.DuzenlemeTarihi, target.KayıtTarihi) DESC, target.ID DESC
        ) AS rn
    FROM Fiyatlar target
    WHERE target.SirketKodu = @SirketKodu
      AND ISNULL(target.Aktif, 0) = 0
      AND EXISTS
      (
          SELECT 1
          FROM #TmpFiyatlar source
          WHERE source.SirketKodu = target.SirketKodu
            AND ISNULL(source.AmbarKodu, '') = ISNULL(target.AmbarKodu, '')
      )
)
DELETE target
FROM Fiyatlar target
INNER JOIN PassiveDuplicates dup ON dup.ID = target.ID
WHERE dup.rn > 1;",
                    conn,
                    tx))
                {
                    cmdCleanupPassive.CommandTimeout = GetBilgiAlTimeoutSaniye();
                    cmdCleanupPassive.Parameters.AddWithValue("@SirketKodu", FormMenu.SirketNo);
                    cmdCleanupPassive.ExecuteNonQuery();
                }

                // Nothing of this run becomes visible in Fiyatlar until this commit.
                tx.Commit();
            }
            catch
            {
                try { tx.Rollback(); } catch { }
                throw;
            }
            finally
            {
                if (baglantiAcildi && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Turns received barcodes into rows for #TmpMalzemeBarkodlari. A null entry, a blank
        /// barcode or a blank product code counts as invalid, and unknown product codes count as
        /// unmatched. Barcodes are trimmed and deduplicated case-insensitively with the same
        /// drop-all rule as prices, and Fiyat is always 0.
        /// </summary>
        private DataTable BuildBarkodBulkTable(Barkodlar[] barkodlar, Dictionary<string, int> malzemeMap, out int gecersizBarkod, out int malzemeEslesmeyenBarkod, out int duplicateSourceBarkod)
        {
            DataTable barkodTable = new DataTable();
            barkodTable.Columns.Add("SirketKodu", typeof(int));
            barkodTable.Columns.Add("Barkod", typeof(string));
            barkodTable.Columns.Add("MalzemeId", typeof(int));
            barkodTable.Columns.Add("BirimSira", typeof(short));
            barkodTable.Columns.Add("Fiyat", typeof(decimal));

            gecersizBarkod = 0;
            malzemeEslesmeyenBarkod = 0;
            duplicateSourceBarkod = 0;

            var dedupMap = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
            var dedupBlocked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Barkodlar b in (barkodlar ?? new Barkodlar[0]))
            {
                // Null-conditional access lets a null entry reach the invalid count below.
                string barkodTemiz = b?.Barkodu != null ? b.Barkodu.Trim() : string.Empty;
                if (b == null || string.IsNullOrWhiteSpace(barkodTemiz) || string.IsNullOrWhiteSpace(b.MalzemeKodu))
                {
                    gecersizBarkod++;
                    continue;
                }

                // BARKODYOK ve "." geçersiz barkod sayılır
                if (string.Equals(barkodTemiz, "BARKODYOK", StringComparison.OrdinalIgnoreCase) || barkodTemiz == ".")
                {
                    gecersizBarkod++;
                    continue;
                }

                int malzemeId;
                // Product codes are matched ordinally and case-sensitively against the map built
                // in BarkodlariAl.
                if (!malzemeMap.TryGetValue(b.MalzemeKodu, out malzemeId))
                {
                    malzemeEslesmeyenBarkod++;
                    continue;
                }

                // A unit order that cannot be converted to short stays 0.
                short birimSira = 0;
                try { birimSira = Convert.ToInt16(b.BirimSira); } catch { }

                // Example: a barcode X1 received twice counts one duplicate and neither copy is
                // written; a third copy adds a second count.
                if (dedupBlocked.Contains(barkodTemiz))
                {
                    duplicateSourceBarkod++;
                    continue;
                }

                if (dedupMap.ContainsKey(barkodTemiz))
                {
                    duplicateSourceBarkod++;
                    dedupMap.Remove(barkodTemiz);
                    dedupBlocked.Add(barkodTemiz);
                    continue;
                }

                DataRow row = barkodTable.NewRow();
                row["SirketKodu"] = FormMenu.SirketNo;
                row["Barkod"] = barkodTemiz;
                row["MalzemeId"] = malzemeId;
                row["BirimSira"] = birimSira;
                row["Fiyat"] = 0m; // Barkod fiyatı varsayılan olarak 0
                dedupMap[barkodTemiz] = row;
            }

            // Only barcodes seen exactly once become rows.
            foreach (var row in dedupMap.Values)
            {
                barkodTable.Rows.Add(row);
            }

            return barkodTable;
        }

        /// <summary>
        /// Uses the same temp-table and MERGE pattern as BulkUpsertFiyatlar, keyed by company and
        /// barcode. A matched barcode moves to the incoming product and unit with price 0, and a
        /// new one is inserted. Barcodes missing from the list are left untouched. Any error rolls
        /// back and rethrows.
        /// </summary>
        private void BulkUpsertBarkodlar(Erp_EntitiyEntities erp, DataTable barkodTable)
        {
            SqlConnection conn = erp.Database.Connection as SqlConnection;
            bool baglantiAcildi = false;
            if (conn == null)
            {
                throw new InvalidOperationException("Barkod bulk senkronu için SQL bağlantısı kurulamadı.");
            }

            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
                baglantiAcildi = true;
            }

            SqlTransaction tx = conn.BeginTransaction();
            try
            {
                // No CommandTimeout is set here, so the SqlCommand default of 30 seconds applies
                // to creating the table.
                using (SqlCommand cmdCreate = new SqlCommand(
                    "CREATE TABLE #TmpMalzemeBarkodlari " +
                    "( " +
                    "    SirketKodu INT NOT NULL, " +
                    "    Barkod NVARCHAR(200) NOT NULL, " +
                    "    MalzemeId INT NOT NULL, " +
                    "    BirimSira SMALLINT NOT NULL, " +
                    "    Fiyat DECIMAL(18,5) NOT NULL " +
                    ");", conn, tx))
                {
                    cmdCreate.ExecuteNonQuery();
                }

                using (SqlBulkCopy bulk = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, tx))
                {
                    bulk.DestinationTableName = "#TmpMalzemeBarkodlari";
                    bulk.BatchSize = 5000;
                    bulk.BulkCopyTimeout = GetBilgiAlTimeoutSaniye();
                    bulk.ColumnMappings.Add("SirketKodu", "SirketKodu");
                    bulk.ColumnMappings.Add("Barkod", "Barkod");
                    bulk.ColumnMappings.Add("MalzemeId", "MalzemeId");
                    bulk.ColumnMappings.Add("BirimSira", "BirimSira");
                    bulk.ColumnMappings.Add("Fiyat", "Fiyat");
                    bulk.WriteToServer(barkodTable);
                }

                // HOLDLOCK holds the key range from the match until the insert, so two concurrent
                // merges cannot insert the same barcode twice.
                using (SqlCommand cmdMerge = new SqlCommand(
                    @"
MERGE MalzemeBarkodlari WITH (HOLDLOCK) AS target
USING
(
    SELECT SirketKodu, Barkod, MalzemeId, BirimSira, Fiyat
    FROM #TmpMalzemeBarkodlari
) AS source
ON target.SirketKodu = source.SirketKodu AND target.Barkod = source.Barkod
WHEN MATCHED THEN
    UPDATE SET
        target.MalzemeId = source.MalzemeId,
        target.BirimSira = source.BirimSira,
        target.Fiyat = source.Fiyat
WHEN NOT MATCHED THEN
    INSERT (SirketKodu, Fiyat, Barkod, MalzemeId, BirimSira)
    VALUES (source.SirketKodu, source.Fiyat, source.Barkod, source.MalzemeId, source.BirimSira);",
                    conn,
                    tx))
                {
                    cmdMerge.CommandTimeout = GetBilgiAlTimeoutSaniye();
                    cmdMerge.ExecuteNonQuery();
                }

                tx.Commit();
            }
            catch
            {
                try { tx.Rollback(); } catch { }
                throw;
            }
            finally
            {
                if (baglantiAcildi && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

    }
}

using System;
using System.Threading;
using System.Windows.Forms;

namespace ObdaRia
{
    internal static class Program
    {
        private const string GuncellemeTamamlandiArg = "--update-complete";
        private const string PaketTarihiArg = "--package-last-modified-ticks=";

        private static int _girisSonrasiServislerBasladi;

        /// <summary>
        /// Makes sure the exe config exists, shows the updater's finished notice when the updater
        /// restarted the program, then signs in through FormLogin and runs FormMenu. Any result
        /// of the sign-in other than OK ends the program.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Written before anything reads ConfigurationManager, so the first read of this run
            // already sees a generated or completed file.
            RuntimeConfigDefaults.EnsureExecutableConfigFile();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            long paketTarihiTicks;
            if (GuncellemeSonrasiAcilis(args, out paketTarihiTicks))
            {
                // The updater passes the package date it installed; storing it keeps the opening
                // update check from offering the same package again.
                FormGuncelleme.PersistUpdateStampFromTicks(paketTarihiTicks);
                FormGuncelleme.ShowUpdateCompleted();
            }

            using (FormLogin login = new FormLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            Application.Run(new FormMenu());
        }

        /// <summary>
        /// True when the updater started this run ("--update-complete"). The package date comes
        /// from "--package-last-modified-ticks=N"; a missing or unreadable value gives 0, which
        /// PersistUpdateStampFromTicks replaces with the current time.
        /// </summary>
        private static bool GuncellemeSonrasiAcilis(string[] args, out long paketTarihiTicks)
        {
            paketTarihiTicks = 0L;
            bool guncellemeTamamlandi = false;
            foreach (string arg in args ?? new string[0])
            {
                string deger = (arg ?? string.Empty).Trim();
                if (string.Equals(deger, GuncellemeTamamlandiArg, StringComparison.OrdinalIgnoreCase))
                {
                    guncellemeTamamlandi = true;
                }
                else if (deger.StartsWith(PaketTarihiArg, StringComparison.OrdinalIgnoreCase))
                {
                    long.TryParse(deger.Substring(PaketTarihiArg.Length).Trim('"'), out paketTarihiTicks);
                }
            }

            return guncellemeTamamlandi;
        }

        /// <summary>
        /// Called by FormMenu when its deferred start runs; later calls (a menu opened again in the
        /// same process) do nothing. Runs on the UI thread and only starts work, so the menu is not
        /// held up: the quick-sale screen binds its product and customer lists from
        /// HizliSatisVeriOnbellek, and loading that cache now lets the screen open with its lists
        /// ready.
        /// </summary>
        internal static void SchedulePostLoginBackgroundServicesOnce()
        {
            if (Interlocked.Exchange(ref _girisSonrasiServislerBasladi, 1) != 0)
            {
                return;
            }

            // Only the retail quick-sale screen (SatisModu 1) uses the cache; the restaurant, the
            // price-check-only mode and the admin console never open it.
            if (FormMenu.RestaurantAktif || FormMenu.SadeceFiyatGor || FormMenu.SatisModu != 1)
            {
                return;
            }

            // YukleAsync runs the load on the thread pool and swallows its failures; the screen
            // loads the lists itself when the cache is not ready.
            HizliSatisVeriOnbellek.YukleAsync(FormMenu.SirketNo);
        }
    }
}

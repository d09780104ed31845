using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's market screen (FormMarketIslemleri, opened from Admin Yönetimi) over the head office's market administration
    // calls (the services stand-in): the prepared notice is confirmed with its settings, sent to the selected market and
    // read back in the history; the discount approvals list counts the waiting requests.
    public class MarketIslemleriTests
    {
        [Fact]
        public void Notice_IsConfirmedWithItsDefaults_SentAndListedInTheHistory()
        {
            FormMenu.AktifKullanici = new Kullanicilar { ID = 1, KullaniciAdi = "admin" };
            var market = new AdminYonetimiServiceClient.MarketDurumItem { AmbarKodu = "M" + System.DateTime.Now.Ticks, AmbarAdi = "Deneme", Cevrimici = true };
            using (var form = new FormMarketIslemleri(new List<AdminYonetimiServiceClient.MarketDurumItem> { market }, null, null, null, mesaj => Task.CompletedTask))
            {
                var onay = Private.AnswerMessages();
                var gonder = Private.CallAsync(form, "MarketBildirimiGonder");
                var sonuc = Private.AnswerMessages();
                Assert.True(Private.Pump(() => gonder.IsCompleted));
                gonder.GetAwaiter().GetResult();
                Assert.Contains("Öncelik: Normal", onay.Single());
                Assert.Contains("Gönderilen: 1", sonuc.Single());
                Assert.Contains("#MT:1# #PR:2# Herkese Nasılsınız", Private.Get<Control>(form, "_memoGecmis").Text);
            }
        }

        [Fact]
        public void SqlCommand_WithItsWhereOnANewLine_IsAcceptedByTheScreenAndTheTill()
        {
            // The admin screen checks a command before it sends it to the markets, and the till again before it runs it.
            const string komut = "UPDATE Malzemeler SET Aktif = 1\r\nWHERE Kodu = '153.001'";
            Assert.Equal("", Private.Call(typeof(FormMarketSqlKomut), "SqlGuvenlikHatasi", komut));
            Assert.Equal("", Private.Call(typeof(FormMenu), "MarketSqlGuvenlikHatasi", komut));
        }

        [Fact]
        public void DiscountApprovals_HeaderCountsTheWaitingRequests()
        {
            // A till asks for a discount above its limit (FormHizliSatisBarkodYeni's request).
            Assert.True(AdminYonetimiServiceClient.MarketIndirimOnayTalebiOlustur("admin", "01", "120-001", "1", "admin", "Admin", "HS00000001", 10m, 15m, 15m, 100m).Basarili);

            var market = new AdminYonetimiServiceClient.MarketDurumItem { AmbarKodu = "01", AmbarAdi = "Merkez Market Kadıköy", MarketCariKodu = "120-001" };
            string baslik = null;
            var kultur = Thread.CurrentThread.CurrentCulture;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text.StartsWith("İndirim Onayları"));
                if (dialog == null) return;
                timer.Stop();
                baslik = dialog.Controls.OfType<PanelControl>().SelectMany(p => p.Controls.OfType<LabelControl>()).First().Text;
                dialog.Close();
            };
            try
            {
                // The till runs under tr-TR, where "BEKLIYOR" and "Bekliyor" differ ignoring case.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                using (var form = new FormMarketIslemleri(new List<AdminYonetimiServiceClient.MarketDurumItem> { market }, null, null, null, null))
                {
                    timer.Start();
                    Private.Call(form, "IndirimOnaylariSayfasiniAc");
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultur;
                timer.Dispose();
            }

            // Every request is still waiting: "N kayıt | Bekleyen: N | ...".
            Assert.Matches(@"^(\d+) kayıt \| Bekleyen: \1 \|", baslik);
        }
    }
}

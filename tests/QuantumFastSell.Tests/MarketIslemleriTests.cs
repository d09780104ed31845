using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ErpEntityLibrary;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // 004's market notices (FormMarketIslemleri, opened from Admin Yönetimi): the prepared notice is confirmed with its
    // settings, sent to the selected market through the head-office stand-in and read back in the history.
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
    }
}

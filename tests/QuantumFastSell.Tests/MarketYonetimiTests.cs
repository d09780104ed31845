using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ObdaRia;
using Xunit;

namespace QuantumFastSell.Tests
{
    // The admin's market screen (FormMarketIslemleri) over the head office's market administration calls (the services
    // stand-in at App.config's RetailServiceSoap endpoint).
    public class MarketYonetimiTests
    {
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

/*
 * A WinForms dialog for sending remote commands and notifications to a caller-supplied list of
 * markets, and for reviewing what was sent and any discount approval requests. The caller passes
 * in the markets and the delegates for the data-pull triggers. Every other command is sent by the
 * form itself through the remote service client, one market at a time. Async button actions run
 * through Calistir, which locks the inputs while an action is pending. The composed message is
 * turned into a tagged payload that is used for the live preview, the send, and the later resend.
 * The bottom history memo and the resend buffer are both filled from the first selected market's
 * notification history.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Data;
using System.Windows.Forms;
using MarketUzakServiceClient = global::AdminYonetimiServiceClient;

namespace ObdaRia
{
    /// <summary>
    /// Dialog that works on one fixed selection of markets. Every command that sends to markets
    /// uses the same target rule: the market is not effectively closed and has a non-blank tracking
    /// warehouse code.
    /// </summary>
    internal class FormMarketIslemleri : XtraForm
    {
        /// <summary>
        /// Delegate for the incremental data-pull trigger. It is run as-is and receives no market
        /// list.
        /// </summary>
        private readonly Func<Task> _bilgiAlTetigiGonder;
        /// <summary>
        /// Delegate for the full data pull. It runs only after the target check and the
        /// confirmation in TamBilgiAlTetigiGonder.
        /// </summary>
        private readonly Func<Task> _tamBilgiAlTetigiGonder;
        private readonly Func<Task> _guncellemeTetigiGonder;
        /// <summary>
        /// Notification delegate. MarketBildirimiGonder checks only that it is not null and then
        /// sends through BildirimPayloadGonder instead of calling it.
        /// </summary>
        private readonly Func<string, Task> _marketBildirimGonder;
        /// <summary>
        /// Holds the caller's list by reference. It is never null after construction.
        /// </summary>
        private readonly List<MarketUzakServiceClient.MarketDurumItem> _seciliMarketler;
        /// <summary>
        /// Resend buffer. A successful compose, config or DB update send sets it to the payload.
        /// Reloading the history replaces it with the newest message in the history, if there is
        /// one.
        /// </summary>
        private string _sonGonderilenMesaj;

        /// <summary>
        /// Builds the layout first, because the field assignments and event hookups below use
        /// controls created there.
        /// </summary>
        public FormMarketIslemleri(
            List<MarketUzakServiceClient.MarketDurumItem> seciliMarketler,
            Func<Task> bilgiAlTetigiGonder,
            Func<Task> tamBilgiAlTetigiGonder,
            Func<Task> guncellemeTetigiGonder,
            Func<string, Task> marketBildirimGonder)
        {
            this.InitializeComponent();
            this._bilgiAlTetigiGonder = bilgiAlTetigiGonder;
            this._tamBilgiAlTetigiGonder = tamBilgiAlTetigiGonder;
            this._guncellemeTetigiGonder = guncellemeTetigiGonder;
            this._marketBildirimGonder = marketBildirimGonder;
            // A null selection becomes an empty list, so every later LINQ filter and count works
            // without null checks and reports "no market" instead of throwing.
            this._seciliMarketler = seciliMarketler ?? new List<MarketUzakServiceClient.MarketDurumItem>();
            // Shows one line per selected market in the form "tracking code - warehouse name",
            // including closed markets.
            _memoSeciliMarketler.Text = string.Join(Environment.NewLine, _seciliMarketler.Select(x => x.TakipAmbarKodu + " - " + x.AmbarAdi));

            // Every async action is wrapped in Calistir so that the controls stay disabled until
            // the action finishes. Close and the discount approval window run directly, without
            // the busy state.
            _btnBilgiAlTetigi.Click += async (_, __) => await Calistir(BilgiAlTetigiGonder);
            _btnTamBilgiAlTetigi.Click += async (_, __) => await Calistir(TamBilgiAlTetigiGonder);
            _btnGuncellemeTetigi.Click += async (_, __) => await Calistir(GuncellemeTetigiGonder);
            _btnMarketBildirim.Click += async (_, __) => await Calistir(MarketBildirimiGonder);
            _btnTekrarGonder.Click += async (_, __) => await Calistir(SonMesajiTekrarGonder);
            _btnKapat.Click += (_, __) => Close();
            _btnConfigGonder.Click += async (_, __) => await Calistir(ConfigKomutuGonder);
            _btnDbUpdateTetikle.Click += async (_, __) => await Calistir(DbUpdateKomutuGonder);
            _btnIndirimOnaylari.Click += (_, __) => IndirimOnaylariSayfasiniAc();
            _btnGecmisYenile.Click += async (_, __) => await Calistir(BildirimGecmisiniYukle);
            // Any change to message type, priority or text rebuilds the preview label.
            _comboMesajTuru.SelectedIndexChanged += (_, __) => OnizlemeGuncelle();
            _comboOncelik.SelectedIndexChanged += (_, __) => OnizlemeGuncelle();
            // A template writes into the message memo. That also raises EditValueChanged, so the
            // preview refreshes as well.
            _comboSablon.SelectedIndexChanged += (_, __) => SablonUygula();
            _memoMesaj.EditValueChanged += (_, __) => OnizlemeGuncelle();
            // Two Shown handlers run in the order they are registered. The history load starts and
            // yields at its first await, and the preview is then filled right away.
            Shown += async (_, __) => await Calistir(BildirimGecmisiniYukle);
            Shown += (_, __) => OnizlemeGuncelle();
            // Runs after InitializeComponent so that it can adjust the size the designer set.
            UzaktanKomutButonlariniHazirla();
        }

        /// <summary>
        /// Keeps the client height at 604 or more and leaves the width unchanged. If the layout
        /// made the form taller, the larger height stays.
        /// </summary>
        private void UzaktanKomutButonlariniHazirla()
        {
            // Ekranı butonların tamamı görülecek kadar büyük tutar.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, Math.Max(this.ClientSize.Height, 604));
        }

        /// <summary>
        /// Disables the inputs, awaits the action if there is one, and always re-enables the inputs
        /// in finally. Exceptions are not caught here, but they cannot leave the form locked.
        /// </summary>
        private async Task Calistir(Func<Task> action)
        {
            try
            {
                SetBusy(true);
                if (action != null)
                    await action();
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Switches all command buttons, the three combos and the message memo together, and shows
        /// the wait cursor while busy. The read-only market and history memos are not touched.
        /// </summary>
        private void SetBusy(bool busy)
        {
            _btnBilgiAlTetigi.Enabled = !busy;
            _btnTamBilgiAlTetigi.Enabled = !busy;
            _btnGuncellemeTetigi.Enabled = !busy;
            _btnMarketBildirim.Enabled = !busy;
            _btnKapat.Enabled = !busy;
            _btnGecmisYenile.Enabled = !busy;
            _btnTekrarGonder.Enabled = !busy;
            _btnConfigGonder.Enabled = !busy;
            _btnDbUpdateTetikle.Enabled = !busy;
            _btnIndirimOnaylari.Enabled = !busy;
            _comboMesajTuru.Enabled = !busy;
            _comboOncelik.Enabled = !busy;
            _comboSablon.Enabled = !busy;
            _memoMesaj.Enabled = !busy;
            UseWaitCursor = busy;
        }

        /// <summary>
        /// Sends the composed notification after three checks in a fixed order: the delegate is
        /// present, the payload is not empty, and at least one target market exists. The user must
        /// then confirm.
        /// </summary>
        private async Task MarketBildirimiGonder()
        {
            if (this._marketBildirimGonder == null) return;

            var payload = BildirimPayloadHazirla();
            // BildirimPayloadHazirla returns an empty string for blank text, so a message made
            // only of spaces stops here.
            if (string.IsNullOrWhiteSpace(payload))
            {
                FormMesaj.ShowBox(this, "Gönderilecek mesaj boş olamaz.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // Closed markets and markets with no tracking code are dropped. Offline markets are
            // kept and are still sent to.
            List<MarketUzakServiceClient.MarketDurumItem> hedefMarketler = _seciliMarketler.Where(x => !x.KapaliMiEfektif && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu)).ToList();
            if (hedefMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Gönderilecek açık market bulunamadı.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // Example: 5 targets, 3 of them online, gives "Çevrimiçi: 3" and "Çevrimdışı: 2" in
            // the confirmation text.
            var cevrimici = hedefMarketler.Count(x => x.Cevrimici);
            var cevrimdisi = hedefMarketler.Count - cevrimici;
            var onay = "Bildirim gönderilsin mi?" + Environment.NewLine + Environment.NewLine +
                       "Hedef market: " + hedefMarketler.Count.ToString() + Environment.NewLine +
                       "Çevrimiçi: " + cevrimici.ToString() + Environment.NewLine +
                       "Çevrimdışı: " + cevrimdisi.ToString() + Environment.NewLine +
                       "Öncelik: " + _comboOncelik.Text + Environment.NewLine + Environment.NewLine +
                       "Mesaj:" + Environment.NewLine + MesajMetni();

            // Only a result of "1" from the first button continues. Any other result cancels.
            if (FormMesaj.ShowBox(this, onay, "Market Bildirimi Onay", 0, System.Drawing.Color.Red, "Gönder", "Vazgeç", FormMesaj.MesajTuru.Soru) != "1")
                return;

            // The resend buffer is set only after the send loop completes. The history reload that
            // follows may then replace it with the newest stored message.
            await BildirimPayloadGonder(payload);
            _sonGonderilenMesaj = payload;
            await BildirimGecmisiniYukle();
        }

        /// <summary>
        /// Runs the caller's incremental trigger with no target check or confirmation.
        /// </summary>
        private async Task BilgiAlTetigiGonder()
        {
            if (this._bilgiAlTetigiGonder != null)
                await this._bilgiAlTetigiGonder();
        }

        private async Task TamBilgiAlTetigiGonder()
        {
            if (this._tamBilgiAlTetigiGonder == null) return;

            // This list is used only to refuse when no open market has a tracking code. The
            // delegate itself is not given the list.
            var hedefMarketler = _seciliMarketler.Where(x => !x.KapaliMiEfektif && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu)).ToList();
            if (hedefMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Tam bilgi al komutu gönderilecek açık market bulunamadı.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            var onay = "Tam bilgi al komutu seçili marketlerde tüm ürün, fiyat, barkod, ödeme ve cari verilerini yeniden çeker." + Environment.NewLine +
                       "Günlük kullanım için değişenleri al komutu daha hızlıdır." + Environment.NewLine + Environment.NewLine +
                       "Devam edilsin mi?";

            // The full pull starts only if the user picks the first button ("Başlat").
            if (FormMesaj.ShowBox(this, onay, "Tam Bilgi Al Onay", 0, System.Drawing.Color.Red, "Başlat", "Vazgeç", FormMesaj.MesajTuru.Soru) != "1")
                return;

            await this._tamBilgiAlTetigiGonder();
        }

        /// <summary>
        /// Sends the update trigger directly through the service client, one target market at a
        /// time, and shows the counts of successes and failures at the end.
        /// </summary>
        private async Task GuncellemeTetigiGonder()
        {
            var hedefMarketler = _seciliMarketler.Where(x => !x.KapaliMiEfektif && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu)).ToList();
            if (hedefMarketler.Count == 0)
            {
                FormMesaj.ShowBox(this, "Güncelleme tetik gönderilecek açık market bulunamadı.", "Uyarı", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // With no active user the sender code is an empty string, so the call still goes out.
            var plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";
            int basarili = 0;
            int basarisiz = 0;

            foreach (var market in hedefMarketler)
            {
                // Each call runs on the thread pool but is awaited before the next one starts. The
                // total time is therefore the sum of all the market calls. A false result counts
                // as a failure.
                var sonuc = await Task.Run(() => MarketUzakServiceClient.MarketGuncellemeTetikle(plasiyerKodu, market.TakipAmbarKodu, market.MarketCariKodu));
                if (sonuc) basarili++;
                else basarisiz++;
            }

            FormMesaj.ShowBox(this, "Güncelleme tetik gönderimi tamamlandı.\nGönderilen: " + basarili.ToString() + "\nGönderilemeyen: " + basarisiz.ToString(), "Tetik Gönderildi", 0, FormMesaj.MesajTuru.Bilinmeyen);
        }

        /// <summary>
        /// Sends one payload to every current target market and reports how many sends succeeded
        /// and how many failed. The target list is rebuilt at send time, and an empty list still
        /// shows the result box with both counts at zero.
        /// </summary>
        private async Task BildirimPayloadGonder(string payload)
        {
            var hedefMarketler = _seciliMarketler.Where(x => !x.KapaliMiEfektif && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu)).ToList();
            var plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";

            int basarili = 0;
            int basarisiz = 0;

            foreach (var market in hedefMarketler)
            {
                var sonuc = await Task.Run(() => MarketUzakServiceClient.MarketBildirimGonder(plasiyerKodu, market.TakipAmbarKodu, payload, market.MarketCariKodu));
                if (sonuc) basarili++;
                else basarisiz++;
            }

            FormMesaj.ShowBox(this, "Bildirim gönderimi tamamlandı.\nGönderilen: " + basarili.ToString() + "\nGönderilemeyen: " + basarisiz.ToString() + "\n\nUlaştı mı takibi: market okuyunca Bildirim Okundu / Bildirim Okuyan kolonları dolar.", "Bildirim Gönderildi", 0, FormMesaj.MesajTuru.Bilinmeyen);
        }

        /// <summary>
        /// Sends a key=value configuration block. The input box opens pre-filled with the default
        /// lines, and the user may edit them before sending.
        /// </summary>
        private async Task ConfigKomutuGonder()
        {
            string varsayilan =
                "InposAcikAdisyonServisiAktif=1" + Environment.NewLine +
                "InposAcikAdisyonServisiSaniye=10" + Environment.NewLine +
                "OtoBilgiAlAktif=1" + Environment.NewLine +
                "OtoBilgiAlSuresi=15" + Environment.NewLine +
                "MaxIndirimOrani=10" + Environment.NewLine +
                "YuksekIndirimMerkezKoduAktif=1" + Environment.NewLine +
                "FarkliCariSatisUyariAktif=1" + Environment.NewLine +
                "FarkliCariSatisKartZorunlu=0";

            string configMetni = XtraInputBox.Show(
                "Her satıra key=value yaz. Sadece izinli config anahtarları markette uygulanır.",
                "Uzaktan Config Gönder",
                varsayilan);

            // A cancelled or blank input sends nothing and leaves the resend buffer unchanged.
            if (string.IsNullOrWhiteSpace(configMetni))
                return;

            // The payload is the "#QFS_CONFIG#" marker, a newline, and the trimmed text. It does
            // not use the #MT/#PR header, and there is no confirmation step.
            string payload = "#QFS_CONFIG#" + Environment.NewLine + configMetni.Trim();
            await BildirimPayloadGonder(payload);
            _sonGonderilenMesaj = payload;
            await BildirimGecmisiniYukle();
        }

        private async Task DbUpdateKomutuGonder()
        {
            string temiz = XtraInputBox.Show(
                "Çalıştırılacak DB update versiyonunu yaz. Şimdilik desteklenen: 1.3.0.0",
                "DB Update Başlat",
                "1.3.0.0");

            if (string.IsNullOrWhiteSpace(temiz))
                return;

            // The payload is the "#QFS_DBUPDATE#" marker, a newline, and the trimmed version text.
            // Any non-blank input is sent.
            string payload = "#QFS_DBUPDATE#" + Environment.NewLine + temiz.Trim();
            await BildirimPayloadGonder(payload);
            _sonGonderilenMesaj = payload;
            await BildirimGecmisiniYukle();
        }

        /// <summary>
        /// Opens a modal grid of discount approval requests for a single market. A detail panel
        /// shows the focused row, and the grid can be exported to Excel.
        /// </summary>
        private void IndirimOnaylariSayfasiniAc()
        {
            try
            {
                // Uses the first selected market that has a tracking code, even if it is closed.
                // Any other selected markets are ignored here.
                MarketUzakServiceClient.MarketDurumItem secili = _seciliMarketler.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.TakipAmbarKodu));
                if (secili == null)
                {
                    FormMesaj.ShowBox(this, "İndirim onayları için seçili market bulunamadı.", "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
                    return;
                }

                string plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";
                // This fetch is called directly rather than through Task.Run and asks for at most
                // 200 requests. A failure is caught by the handler below.
                List<MarketUzakServiceClient.MarketIndirimOnayTalepItem> talepler = MarketUzakServiceClient.MarketIndirimOnayTalepleriGetir(plasiyerKodu, secili.TakipAmbarKodu, secili.MarketCariKodu, 200);

                using (XtraForm form = new XtraForm())
                {
                    form.Text = "İndirim Onayları - " + (secili.AmbarAdi ?? secili.TakipAmbarKodu);
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Size = new System.Drawing.Size(1280, 720);
                    form.MinimumSize = new System.Drawing.Size(980, 560);

                    PanelControl ust = new PanelControl { Dock = DockStyle.Top, Height = 42, Padding = new Padding(8, 6, 8, 6) };
                    // The header counts each status group. Both the dotted and the plain spellings
                    // are accepted, and "Reddedildi" and "Hata" are added together. Rows with any
                    // other status count only in the total.
                    LabelControl lblBaslik = new LabelControl
                    {
                        Dock = DockStyle.Fill,
                        AutoSizeMode = LabelAutoSizeMode.None,
                        Text = string.Format("{0} kayıt | Bekleyen: {1} | Onaylanan: {2} | Kullanılan: {3} | Reddedilen/Hata: {4}",
                            talepler.Count,
                            talepler.Count(x => DurumEsit(x.Durum, "Bekliyor")),
                            talepler.Count(x => DurumEsit(x.Durum, "Onaylandı") || DurumEsit(x.Durum, "Onaylandi")),
                            talepler.Count(x => DurumEsit(x.Durum, "Kullanıldı") || DurumEsit(x.Durum, "Kullanildi")),
                            talepler.Count(x => DurumEsit(x.Durum, "Reddedildi") || DurumEsit(x.Durum, "Hata")))
                    };
                    lblBaslik.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    SimpleButton btnExcel = new SimpleButton { Dock = DockStyle.Right, Width = 120, Text = "Excel'e Aktar" };
                    ust.Controls.Add(lblBaslik);
                    ust.Controls.Add(btnExcel);
                    form.Controls.Add(ust);

                    // Horizontal = false stacks the panels vertically: the grid on top and the
                    // detail memo below, with the splitter 430 pixels from the top.
                    SplitContainerControl split = new SplitContainerControl
                    {
                        Dock = DockStyle.Fill,
                        Horizontal = false,
                        SplitterPosition = 430,
                        FixedPanel = SplitFixedPanel.None
                    };
                    form.Controls.Add(split);

                    // The request list is bound directly, so the grid creates its columns from the
                    // item properties, and KolonBaslik then finds them by field name.
                    GridControl grid = new GridControl { Dock = DockStyle.Fill, DataSource = talepler };
                    GridView view = new GridView(grid);
                    grid.MainView = view;
                    grid.ViewCollection.Add(view);
                    split.Panel1.Controls.Add(grid);

                    MemoEdit detay = new MemoEdit { Dock = DockStyle.Fill };
                    detay.Properties.ReadOnly = true;
                    detay.Properties.ScrollBars = ScrollBars.Vertical;
                    detay.Properties.WordWrap = false;
                    split.Panel2.Controls.Add(detay);

                    // The grid is read-only, always shows the find panel, and shows a footer for
                    // the totals that OzetEkle adds.
                    view.OptionsBehavior.Editable = false;
                    view.OptionsSelection.EnableAppearanceFocusedCell = false;
                    view.OptionsView.ShowGroupPanel = false;
                    view.OptionsView.ShowFooter = true;
                    view.OptionsView.ColumnAutoWidth = false;
                    view.OptionsFind.AlwaysVisible = true;
                    view.OptionsFind.FindNullPrompt = "Talep, kasa, kullanıcı, fiş veya durum ara...";
                    // Both a click and a keyboard focus change refresh the detail memo from the
                    // focused row.
                    view.RowClick += (_, __) => IndirimOnayDetayiniYaz(view, detay);
                    view.FocusedRowChanged += (_, __) => IndirimOnayDetayiniYaz(view, detay);

                    // Captions and formats are set first, then each column is fitted to its
                    // content, then the detail is filled for the row that is focused when the form
                    // opens.
                    IndirimOnayGridKolonlariniAyarla(view);
                    view.BestFitColumns();
                    IndirimOnayDetayiniYaz(view, detay);

                    // Exports the grid as currently shown. The file name ends with the current
                    // year, month, day, hour and minute.
                    btnExcel.Click += (_, __) =>
                    {
                        using (SaveFileDialog sfd = new SaveFileDialog())
                        {
                            sfd.Filter = "Excel Dosyası (*.xlsx)|*.xlsx";
                            sfd.FileName = "MarketIndirimOnayTalepleri_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".xlsx";
                            if (sfd.ShowDialog(form) == DialogResult.OK)
                                grid.ExportToXlsx(sfd.FileName);
                        }
                    };

                    // The window is modal over this form, and the using block disposes it after it
                    // closes.
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the fetch or in building the window is shown as a message instead
                // of being thrown.
                FormMesaj.ShowBox(this, "İndirim onayları açılırken hata oluştu:\n" + ex.Message, "Hata", 0, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Compares a status after trimming it, ignoring case under the current culture. A null
        /// status is treated as an empty string. Example: " bekliyor " matches "Bekliyor".
        /// </summary>
        private static bool DurumEsit(string durum, string beklenen)
        {
            return string.Equals((durum ?? "").Trim(), beklenen, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Sets the caption, width and format for each known field, and adds sum totals for the two
        /// amount columns.
        /// </summary>
        private static void IndirimOnayGridKolonlariniAyarla(GridView view)
        {
            KolonBaslik(view, "Id", "Talep No", 80);
            KolonBaslik(view, "Durum", "Durum", 95);
            KolonBaslik(view, "TalepZamani", "Talep Zamanı", 135, "g");
            KolonBaslik(view, "AmbarKodu", "Ambar", 90);
            KolonBaslik(view, "MarketCariKodu", "Market Cari", 120);
            KolonBaslik(view, "PlasiyerKodu", "Plasiyer", 110);
            KolonBaslik(view, "KasaKodu", "Kasa", 90);
            KolonBaslik(view, "KullaniciKodu", "Kullanıcı Kodu", 110);
            KolonBaslik(view, "KullaniciAdi", "Kullanıcı", 150);
            KolonBaslik(view, "FisNo", "Fiş No", 100);
            KolonBaslik(view, "MaxIndirimOrani", "Max %", 80, "N2");
            KolonBaslik(view, "UygulananIndirimOrani", "Uygulanan %", 95, "N2");
            KolonBaslik(view, "IndirimTutari", "İndirim Tutarı", 115, "N2");
            KolonBaslik(view, "ToplamTutar", "Toplam Tutar", 115, "N2");
            KolonBaslik(view, "OnayKodu", "Onay Kodu", 90);
            KolonBaslik(view, "OnayZamani", "Onay Zamanı", 135, "g");
            KolonBaslik(view, "KullanildiZamani", "Kullanım Zamanı", 135, "g");
            KolonBaslik(view, "HataMesaji", "Hata Mesajı", 220);
            OzetEkle(view, "IndirimTutari");
            OzetEkle(view, "ToplamTutar");
        }

        /// <summary>
        /// Does nothing if the field has no column. Otherwise it makes the column visible with the
        /// given caption and width. The format is applied only when one is given: "g" for short
        /// date and time, "N2" for two decimal places.
        /// </summary>
        private static void KolonBaslik(GridView view, string fieldName, string caption, int width, string format = null)
        {
            GridColumn col = view.Columns[fieldName];
            if (col == null) return;
            col.Caption = caption;
            col.Width = width;
            col.Visible = true;
            if (!string.IsNullOrWhiteSpace(format))
            {
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                col.DisplayFormat.FormatString = format;
            }
        }

        /// <summary>
        /// Adds a footer sum shown with two decimals. A missing column is skipped.
        /// </summary>
        private static void OzetEkle(GridView view, string fieldName)
        {
            GridColumn col = view.Columns[fieldName];
            if (col == null) return;
            col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            col.SummaryItem.DisplayFormat = "{0:N2}";
        }

        /// <summary>
        /// Writes a multi-line summary of the focused request into the memo, or a prompt to choose
        /// a row when nothing is focused.
        /// </summary>
        private static void IndirimOnayDetayiniYaz(GridView view, MemoEdit detay)
        {
            MarketUzakServiceClient.MarketIndirimOnayTalepItem row = view.GetFocusedRow() as MarketUzakServiceClient.MarketIndirimOnayTalepItem;
            if (row == null)
            {
                detay.Text = "Detay gösterilecek kayıt seçiniz.";
                return;
            }

            detay.Text =
                "Talep No: " + row.Id.ToString() + Environment.NewLine +
                "Durum: " + BosIseTire(row.Durum) + Environment.NewLine +
                "Talep Zamanı: " + TarihYaz(row.TalepZamani) + Environment.NewLine +
                "Onay Zamanı: " + TarihYaz(row.OnayZamani) + Environment.NewLine +
                "Kullanım Zamanı: " + TarihYaz(row.KullanildiZamani) + Environment.NewLine + Environment.NewLine +
                "Ambar Kodu: " + BosIseTire(row.AmbarKodu) + Environment.NewLine +
                "Market Cari Kodu: " + BosIseTire(row.MarketCariKodu) + Environment.NewLine +
                "Plasiyer Kodu: " + BosIseTire(row.PlasiyerKodu) + Environment.NewLine +
                "Kasa Kodu: " + BosIseTire(row.KasaKodu) + Environment.NewLine +
                "Kullanıcı Kodu: " + BosIseTire(row.KullaniciKodu) + Environment.NewLine +
                "Kullanıcı Adı: " + BosIseTire(row.KullaniciAdi) + Environment.NewLine +
                "Fiş No: " + BosIseTire(row.FisNo) + Environment.NewLine + Environment.NewLine +
                "Max İndirim Oranı: %" + row.MaxIndirimOrani.ToString("N2") + Environment.NewLine +
                "Uygulanan İndirim Oranı: %" + row.UygulananIndirimOrani.ToString("N2") + Environment.NewLine +
                "İndirim Tutarı: " + row.IndirimTutari.ToString("N2") + Environment.NewLine +
                "Toplam Tutar: " + row.ToplamTutar.ToString("N2") + Environment.NewLine +
                "Onay Kodu: " + BosIseTire(row.OnayKodu) + Environment.NewLine + Environment.NewLine +
                "Hata Mesajı:" + Environment.NewLine + BosIseTire(row.HataMesaji);
        }

        /// <summary>
        /// A null date is shown as "-". Otherwise the date is written in the current culture's
        /// short date and time format.
        /// </summary>
        private static string TarihYaz(DateTime? tarih)
        {
            return tarih.HasValue ? tarih.Value.ToString("g") : "-";
        }

        /// <summary>
        /// Blank or null text becomes "-". Other text is trimmed.
        /// </summary>
        private static string BosIseTire(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "-" : value.Trim();
        }

        /// <summary>
        /// Returns the trimmed text of the message memo, or an empty string if the memo text is
        /// null.
        /// </summary>
        private string MesajMetni()
        {
            return (_memoMesaj.Text ?? "").Trim();
        }

        /// <summary>
        /// Maps the message type combo to its payload code: İşlem Tamam→1, Bilgilendirme→4,
        /// Uyarı→3, Hata→2. No selection (-1) also gives 1, so reordering the combo items changes
        /// the codes that are sent.
        /// </summary>
        private int MesajTuru()
        {
            switch (_comboMesajTuru.SelectedIndex)
            {
                case 1: return 4;
                case 2: return 3;
                case 3: return 2;
                default: return 1;
            }
        }

        /// <summary>
        /// Maps priority to its code: Düşük→1, Normal→2, Kritik→3. No selection falls back to 2.
        /// </summary>
        private int Oncelik()
        {
            switch (_comboOncelik.SelectedIndex)
            {
                case 0: return 1;
                case 2: return 3;
                default: return 2;
            }
        }

        /// <summary>
        /// Builds the notification payload from the current controls. The send, the confirmation
        /// and the preview all depend on this result.
        /// </summary>
        private string BildirimPayloadHazirla()
        {
            var mesaj = MesajMetni();
            if (string.IsNullOrWhiteSpace(mesaj)) return string.Empty;
            // Example: type "İşlem Tamam", priority "Normal" and text "Merhaba" give "#MT:1#
            // #PR:2# Merhaba".
            return "#MT:" + MesajTuru().ToString() + "# #PR:" + Oncelik().ToString() + "# " + mesaj;
        }

        /// <summary>
        /// Index 0 ("Serbest") or no selection leaves the message text as it is. Indexes 1 to 4
        /// replace the message text with a fixed sentence.
        /// </summary>
        private void SablonUygula()
        {
            if (_comboSablon.SelectedIndex <= 0)
            {
                OnizlemeGuncelle();
                return;
            }

            // Any text the user typed is overwritten without asking.
            if (_comboSablon.SelectedIndex == 1)
                _memoMesaj.Text = "Lütfen kasa kapanışını ve gün sonu kontrolünü tamamlayınız.";
            else if (_comboSablon.SelectedIndex == 2)
                _memoMesaj.Text = "Yeni güncelleme yayınlandı. Uygulamayı kapatıp güncellemeyi çalıştırınız.";
            else if (_comboSablon.SelectedIndex == 3)
                _memoMesaj.Text = "Merkezden bilgi al işlemini çalıştırmanız rica olunur.";
            else if (_comboSablon.SelectedIndex == 4)
                _memoMesaj.Text = "Lütfen bağlantı ve satış ekranı durumunu kontrol edip merkeze bilgi veriniz.";
            OnizlemeGuncelle();
        }

        /// <summary>
        /// Shows the target count, the online count and the full payload, or "Hazır değil" when the
        /// message is blank. The online count uses the same target rule plus the online flag.
        /// </summary>
        private void OnizlemeGuncelle()
        {
            string paket = BildirimPayloadHazirla();
            int hedef = _seciliMarketler.Count(x => !x.KapaliMiEfektif && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu));
            int online = _seciliMarketler.Count(x => !x.KapaliMiEfektif && x.Cevrimici && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu));
            string kisa = string.IsNullOrWhiteSpace(paket) ? "Hazır değil" : paket;
            _labelOnizleme.Text = "Hedef: " + hedef.ToString() + " | Çevrimiçi: " + online.ToString() + " | Paket: " + kisa;
        }

        /// <summary>
        /// Loads up to 50 history entries for the first selected market with a tracking code,
        /// writes them newest first, and also refills the resend buffer.
        /// </summary>
        private async Task BildirimGecmisiniYukle()
        {
            // The history comes from a single market, even when several markets are selected.
            var ilk = _seciliMarketler.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x.TakipAmbarKodu));
            if (ilk == null)
            {
                _memoGecmis.Text = "Seçili market bulunamadı.";
                return;
            }

            var plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";
            // The service call runs on the thread pool, and the result is then written to the memo
            // after the await.
            var gecmis = await Task.Run(() => MarketUzakServiceClient.MarketBildirimGecmisiGetir(plasiyerKodu, ilk.TakipAmbarKodu, 50, ilk.MarketCariKodu));
            if (gecmis == null || gecmis.Count == 0)
            {
                _memoGecmis.Text = "Bildirim geçmişi bulunamadı.";
                return;
            }

            // Entries are separated by a blank line. Each reads "time | sender -> message", and
            // the arrow is left out when the sender is blank. Read entries get a second line with
            // the read time and the reader's code and name.
            _memoGecmis.Text = string.Join(Environment.NewLine + Environment.NewLine, gecmis.OrderByDescending(g => g.GonderimZamani).Select(g =>
                string.Format("{0:dd.MM.yyyy HH:mm:ss} | {1}{2}{3}{4}",
                    g.GonderimZamani,
                    g.GonderenKullanici ?? "",
                    string.IsNullOrWhiteSpace(g.GonderenKullanici) ? "" : " -> ",
                    g.Mesaj ?? "",
                    g.OkunduZamani.HasValue ? string.Format("{0}Okundu: {1:dd.MM.yyyy HH:mm:ss} | {2} {3}", Environment.NewLine, g.OkunduZamani, g.OkuyanKullaniciKodu ?? "", g.OkuyanKullaniciAdi ?? "") : "")));

            // The newest message replaces whatever was sent last. Because this runs after every
            // send, the resend button uses the history whenever it is not empty.
            _sonGonderilenMesaj = gecmis
                .OrderByDescending(g => g.GonderimZamani)
                .Select(g => g.Mesaj)
                .FirstOrDefault();
        }

        /// <summary>
        /// Sends the buffered payload again, as-is, to every current target market. If the buffer
        /// is empty, it first tries to fill it from the history.
        /// </summary>
        private async Task SonMesajiTekrarGonder()
        {
            if (string.IsNullOrWhiteSpace(_sonGonderilenMesaj))
            {
                await BildirimGecmisiniYukle();
            }

            if (string.IsNullOrWhiteSpace(_sonGonderilenMesaj))
            {
                FormMesaj.ShowBox(this, "Tekrar gönderilecek mesaj bulunamadı.", "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
                return;
            }

            var plasiyerKodu = FormMenu.AktifKullanici?.KullaniciAdi ?? "";
            var hedefMarketler = _seciliMarketler.Where(x => !x.KapaliMiEfektif && !string.IsNullOrWhiteSpace(x.TakipAmbarKodu)).ToList();
            int ok = 0;
            int fail = 0;

            foreach (var m in hedefMarketler)
            {
                // The stored text is sent verbatim, so a config or DB update payload is repeated
                // exactly as it was. There is no confirmation, and the history is not reloaded
                // afterward.
                var sonuc = await Task.Run(() => MarketUzakServiceClient.MarketBildirimGonder(plasiyerKodu, m.TakipAmbarKodu, _sonGonderilenMesaj, m.MarketCariKodu));
                if (sonuc) ok++; else fail++;
            }

            FormMesaj.ShowBox(this, "Tekrar gönderim tamamlandı.\nBaşarılı: " + ok.ToString() + "\nBaşarısız: " + fail.ToString(), "Bilgi", 0, FormMesaj.MesajTuru.Bilinmeyen);
        }

        /// <summary>
        /// Disposes the designer component container when there is one, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed dialog layout. The order of the combo items sets the indexes that
        /// MesajTuru, Oncelik and SablonUygula map, and the message memo is limited to 450
        /// characters before the payload header is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlSecili = new DevExpress.XtraEditors.LabelControl();
            this._memoSeciliMarketler = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlGecmis = new DevExpress.XtraEditors.LabelControl();
            this._memoGecmis = new DevExpress.XtraEditors.MemoEdit();
            this._btnGecmisYenile = new DevExpress.XtraEditors.SimpleButton();
            this._btnBilgiAlTetigi = new DevExpress.XtraEditors.SimpleButton();
            this._btnGuncellemeTetigi = new DevExpress.XtraEditors.SimpleButton();
            this._btnMarketBildirim = new DevExpress.XtraEditors.SimpleButton();
            this._btnTekrarGonder = new DevExpress.XtraEditors.SimpleButton();
            this._btnKapat = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlBildirim = new DevExpress.XtraEditors.LabelControl();
            this._comboMesajTuru = new DevExpress.XtraEditors.ComboBoxEdit();
            this._comboOncelik = new DevExpress.XtraEditors.ComboBoxEdit();
            this._comboSablon = new DevExpress.XtraEditors.ComboBoxEdit();
            this._memoMesaj = new DevExpress.XtraEditors.MemoEdit();
            this._labelOnizleme = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMesajTuru = new DevExpress.XtraEditors.LabelControl();
            this.labelControlOncelik = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSablon = new DevExpress.XtraEditors.LabelControl();
            this._btnTamBilgiAlTetigi = new DevExpress.XtraEditors.SimpleButton();
            this._btnConfigGonder = new DevExpress.XtraEditors.SimpleButton();
            this._btnDbUpdateTetikle = new DevExpress.XtraEditors.SimpleButton();
            this._btnIndirimOnaylari = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._memoSeciliMarketler.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoGecmis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboMesajTuru.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboOncelik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboSablon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoMesaj.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlSecili
            // 
            this.labelControlSecili.Location = new System.Drawing.Point(16, 14);
            this.labelControlSecili.Name = "labelControlSecili";
            this.labelControlSecili.Size = new System.Drawing.Size(88, 16);
            this.labelControlSecili.TabIndex = 0;
            this.labelControlSecili.Text = "Seçili Marketler:";
            // 
            // _memoSeciliMarketler
            // 
            this._memoSeciliMarketler.Location = new System.Drawing.Point(16, 36);
            this._memoSeciliMarketler.Name = "_memoSeciliMarketler";
            this._memoSeciliMarketler.Properties.ReadOnly = true;
            this._memoSeciliMarketler.Size = new System.Drawing.Size(344, 228);
            this._memoSeciliMarketler.TabIndex = 1;
            // 
            // labelControlGecmis
            // 
            this.labelControlGecmis.Location = new System.Drawing.Point(16, 288);
            this.labelControlGecmis.Name = "labelControlGecmis";
            this.labelControlGecmis.Size = new System.Drawing.Size(92, 16);
            this.labelControlGecmis.TabIndex = 2;
            this.labelControlGecmis.Text = "Bildirim Geçmişi:";
            // 
            // _memoGecmis
            // 
            this._memoGecmis.Location = new System.Drawing.Point(16, 310);
            this._memoGecmis.Name = "_memoGecmis";
            this._memoGecmis.Properties.ReadOnly = true;
            this._memoGecmis.Size = new System.Drawing.Size(826, 142);
            this._memoGecmis.TabIndex = 3;
            // 
            // _btnGecmisYenile
            // 
            this._btnGecmisYenile.Location = new System.Drawing.Point(738, 282);
            this._btnGecmisYenile.Name = "_btnGecmisYenile";
            this._btnGecmisYenile.Size = new System.Drawing.Size(104, 22);
            this._btnGecmisYenile.TabIndex = 4;
            this._btnGecmisYenile.Text = "Geçmişi Yenile";
            // 
            // _btnBilgiAlTetigi
            // 
            this._btnBilgiAlTetigi.Location = new System.Drawing.Point(16, 468);
            this._btnBilgiAlTetigi.Name = "_btnBilgiAlTetigi";
            this._btnBilgiAlTetigi.Size = new System.Drawing.Size(150, 32);
            this._btnBilgiAlTetigi.TabIndex = 5;
            this._btnBilgiAlTetigi.Text = "Değişenleri Al";
            // 
            // _btnGuncellemeTetigi
            // 
            this._btnGuncellemeTetigi.Location = new System.Drawing.Point(300, 468);
            this._btnGuncellemeTetigi.Name = "_btnGuncellemeTetigi";
            this._btnGuncellemeTetigi.Size = new System.Drawing.Size(140, 32);
            this._btnGuncellemeTetigi.TabIndex = 9;
            this._btnGuncellemeTetigi.Text = "Güncelleme Tetikle";
            // 
            // _btnMarketBildirim
            // 
            this._btnMarketBildirim.Appearance.BackColor = System.Drawing.Color.FromArgb(34, 139, 90);
            this._btnMarketBildirim.Appearance.ForeColor = System.Drawing.Color.White;
            this._btnMarketBildirim.Appearance.Options.UseBackColor = true;
            this._btnMarketBildirim.Appearance.Options.UseForeColor = true;
            this._btnMarketBildirim.Location = new System.Drawing.Point(446, 468);
            this._btnMarketBildirim.Name = "_btnMarketBildirim";
            this._btnMarketBildirim.Size = new System.Drawing.Size(160, 32);
            this._btnMarketBildirim.TabIndex = 6;
            this._btnMarketBildirim.Text = "Market Bildirim Gönder";
            // 
            // _btnTekrarGonder
            // 
            this._btnTekrarGonder.Location = new System.Drawing.Point(612, 468);
            this._btnTekrarGonder.Name = "_btnTekrarGonder";
            this._btnTekrarGonder.Size = new System.Drawing.Size(118, 32);
            this._btnTekrarGonder.TabIndex = 8;
            this._btnTekrarGonder.Text = "Tekrar Gönder";
            // 
            // _btnKapat
            // 
            this._btnKapat.Location = new System.Drawing.Point(742, 468);
            this._btnKapat.Name = "_btnKapat";
            this._btnKapat.Size = new System.Drawing.Size(100, 32);
            this._btnKapat.TabIndex = 7;
            this._btnKapat.Text = "Kapat";
            // 
            // labelControlBildirim
            // 
            this.labelControlBildirim.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlBildirim.Appearance.Options.UseFont = true;
            this.labelControlBildirim.Location = new System.Drawing.Point(380, 14);
            this.labelControlBildirim.Name = "labelControlBildirim";
            this.labelControlBildirim.Size = new System.Drawing.Size(93, 17);
            this.labelControlBildirim.TabIndex = 10;
            this.labelControlBildirim.Text = "Bildirim Hazırla";
            // 
            // _comboMesajTuru
            // 
            this._comboMesajTuru.EditValue = "İşlem Tamam";
            this._comboMesajTuru.Location = new System.Drawing.Point(380, 61);
            this._comboMesajTuru.Name = "_comboMesajTuru";
            this._comboMesajTuru.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._comboMesajTuru.Properties.Items.AddRange(new object[] {
            "İşlem Tamam",
            "Bilgilendirme",
            "Uyarı",
            "Hata"});
            this._comboMesajTuru.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboMesajTuru.Size = new System.Drawing.Size(140, 22);
            this._comboMesajTuru.TabIndex = 11;
            // 
            // _comboOncelik
            // 
            this._comboOncelik.EditValue = "Normal";
            this._comboOncelik.Location = new System.Drawing.Point(532, 61);
            this._comboOncelik.Name = "_comboOncelik";
            this._comboOncelik.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._comboOncelik.Properties.Items.AddRange(new object[] {
            "Düşük",
            "Normal",
            "Kritik"});
            this._comboOncelik.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboOncelik.Size = new System.Drawing.Size(120, 22);
            this._comboOncelik.TabIndex = 12;
            // 
            // _comboSablon
            // 
            this._comboSablon.EditValue = "Serbest";
            this._comboSablon.Location = new System.Drawing.Point(664, 61);
            this._comboSablon.Name = "_comboSablon";
            this._comboSablon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._comboSablon.Properties.Items.AddRange(new object[] {
            "Serbest",
            "Kasa kapanış hatırlatma",
            "Güncelleme duyurusu",
            "Bilgi al hatırlatma",
            "Bağlantı kontrol"});
            this._comboSablon.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._comboSablon.Size = new System.Drawing.Size(178, 22);
            this._comboSablon.TabIndex = 13;
            // 
            // _memoMesaj
            // 
            this._memoMesaj.EditValue = "Herkese Nasılsınız";
            this._memoMesaj.Location = new System.Drawing.Point(380, 106);
            this._memoMesaj.Name = "_memoMesaj";
            this._memoMesaj.Properties.MaxLength = 450;
            this._memoMesaj.Size = new System.Drawing.Size(462, 150);
            this._memoMesaj.TabIndex = 14;
            // 
            // _labelOnizleme
            // 
            this._labelOnizleme.Appearance.ForeColor = System.Drawing.Color.FromArgb(53, 76, 103);
            this._labelOnizleme.Appearance.Options.UseForeColor = true;
            this._labelOnizleme.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._labelOnizleme.Location = new System.Drawing.Point(380, 263);
            this._labelOnizleme.Name = "_labelOnizleme";
            this._labelOnizleme.Size = new System.Drawing.Size(462, 16);
            this._labelOnizleme.TabIndex = 15;
            this._labelOnizleme.Text = "Hedef: 0 | Paket: Hazır değil";
            // 
            // labelControlMesajTuru
            // 
            this.labelControlMesajTuru.Location = new System.Drawing.Point(380, 39);
            this.labelControlMesajTuru.Name = "labelControlMesajTuru";
            this.labelControlMesajTuru.Size = new System.Drawing.Size(64, 16);
            this.labelControlMesajTuru.TabIndex = 16;
            this.labelControlMesajTuru.Text = "Mesaj Türü";
            // 
            // labelControlOncelik
            // 
            this.labelControlOncelik.Location = new System.Drawing.Point(532, 39);
            this.labelControlOncelik.Name = "labelControlOncelik";
            this.labelControlOncelik.Size = new System.Drawing.Size(42, 16);
            this.labelControlOncelik.TabIndex = 17;
            this.labelControlOncelik.Text = "Öncelik";
            // 
            // labelControlSablon
            // 
            this.labelControlSablon.Location = new System.Drawing.Point(664, 39);
            this.labelControlSablon.Name = "labelControlSablon";
            this.labelControlSablon.Size = new System.Drawing.Size(38, 16);
            this.labelControlSablon.TabIndex = 18;
            this.labelControlSablon.Text = "Şablon";
            // 
            // _btnTamBilgiAlTetigi
            // 
            this._btnTamBilgiAlTetigi.Location = new System.Drawing.Point(172, 468);
            this._btnTamBilgiAlTetigi.Name = "_btnTamBilgiAlTetigi";
            this._btnTamBilgiAlTetigi.Size = new System.Drawing.Size(120, 32);
            this._btnTamBilgiAlTetigi.TabIndex = 19;
            this._btnTamBilgiAlTetigi.Text = "Tam Bilgi Al";
            // 
            // _btnConfigGonder
            // 
            this._btnConfigGonder.Location = new System.Drawing.Point(16, 518);
            this._btnConfigGonder.Name = "_btnConfigGonder";
            this._btnConfigGonder.Size = new System.Drawing.Size(190, 32);
            this._btnConfigGonder.TabIndex = 20;
            this._btnConfigGonder.Text = "Uzaktan Config Gönder";
            // 
            // _btnDbUpdateTetikle
            // 
            this._btnDbUpdateTetikle.Location = new System.Drawing.Point(214, 518);
            this._btnDbUpdateTetikle.Name = "_btnDbUpdateTetikle";
            this._btnDbUpdateTetikle.Size = new System.Drawing.Size(170, 32);
            this._btnDbUpdateTetikle.TabIndex = 21;
            this._btnDbUpdateTetikle.Text = "DB Update Başlat";
            // 
            // _btnIndirimOnaylari
            // 
            this._btnIndirimOnaylari.Location = new System.Drawing.Point(394, 518);
            this._btnIndirimOnaylari.Name = "_btnIndirimOnaylari";
            this._btnIndirimOnaylari.Size = new System.Drawing.Size(170, 32);
            this._btnIndirimOnaylari.TabIndex = 22;
            this._btnIndirimOnaylari.Text = "İndirim Onayları";
            // 
            // FormMarketIslemleri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 604);
            this.Controls.Add(this._btnIndirimOnaylari);
            this.Controls.Add(this._btnDbUpdateTetikle);
            this.Controls.Add(this._btnConfigGonder);
            this.Controls.Add(this._btnTamBilgiAlTetigi);
            this.Controls.Add(this.labelControlSablon);
            this.Controls.Add(this.labelControlOncelik);
            this.Controls.Add(this.labelControlMesajTuru);
            this.Controls.Add(this._labelOnizleme);
            this.Controls.Add(this._memoMesaj);
            this.Controls.Add(this._comboSablon);
            this.Controls.Add(this._comboOncelik);
            this.Controls.Add(this._comboMesajTuru);
            this.Controls.Add(this.labelControlBildirim);
            this.Controls.Add(this._btnKapat);
            this.Controls.Add(this._btnTekrarGonder);
            this.Controls.Add(this._btnMarketBildirim);
            this.Controls.Add(this._btnGuncellemeTetigi);
            this.Controls.Add(this._btnBilgiAlTetigi);
            this.Controls.Add(this._btnGecmisYenile);
            this.Controls.Add(this._memoGecmis);
            this.Controls.Add(this.labelControlGecmis);
            this.Controls.Add(this._memoSeciliMarketler);
            this.Controls.Add(this.labelControlSecili);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMarketIslemleri";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Market İşlemleri";
            ((System.ComponentModel.ISupportInitialize)(this._memoSeciliMarketler.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoGecmis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboMesajTuru.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboOncelik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._comboSablon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoMesaj.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container that Dispose releases when it has been assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private global::DevExpress.XtraEditors.LabelControl labelControlSecili;
        private global::DevExpress.XtraEditors.MemoEdit _memoSeciliMarketler;
        private global::DevExpress.XtraEditors.LabelControl labelControlGecmis;
        private global::DevExpress.XtraEditors.MemoEdit _memoGecmis;
        private global::DevExpress.XtraEditors.SimpleButton _btnGecmisYenile;
        private global::DevExpress.XtraEditors.SimpleButton _btnBilgiAlTetigi;
        private global::DevExpress.XtraEditors.SimpleButton _btnGuncellemeTetigi;
        private global::DevExpress.XtraEditors.SimpleButton _btnMarketBildirim;
        private global::DevExpress.XtraEditors.SimpleButton _btnTekrarGonder;
        private global::DevExpress.XtraEditors.SimpleButton _btnKapat;
        private global::DevExpress.XtraEditors.LabelControl labelControlBildirim;
        private global::DevExpress.XtraEditors.ComboBoxEdit _comboMesajTuru;
        private global::DevExpress.XtraEditors.ComboBoxEdit _comboOncelik;
        private global::DevExpress.XtraEditors.ComboBoxEdit _comboSablon;
        private global::DevExpress.XtraEditors.MemoEdit _memoMesaj;
        private global::DevExpress.XtraEditors.LabelControl _labelOnizleme;
        private global::DevExpress.XtraEditors.LabelControl labelControlMesajTuru;
        private global::DevExpress.XtraEditors.LabelControl labelControlOncelik;
        private global::DevExpress.XtraEditors.LabelControl labelControlSablon;
private global::DevExpress.XtraEditors.SimpleButton _btnTamBilgiAlTetigi;
        private global::DevExpress.XtraEditors.SimpleButton _btnConfigGonder;
        private global::DevExpress.XtraEditors.SimpleButton _btnDbUpdateTetikle;
        private global::DevExpress.XtraEditors.SimpleButton _btnIndirimOnaylari;
    }
}

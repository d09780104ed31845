using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using ObdaRia.IxdeRoRetailService;

namespace ObdaRia
{
    /// <summary>
    /// Sends the till's sale, invoice and return documents that head office has not yet received
    /// (Belgeler.SirketAktarildi false) through the retail service's SatisKaydetV3, one call per
    /// document with its lines and payments; each accepted document is marked as sent. The menu's
    /// automatic send runs BelgeGonder on an instance that is never shown; opened from the menu
    /// the screen lists the waiting documents and sends them on "Gönder".
    /// </summary>
    public class FormBilgiGonder : XtraForm
    {
        // The service's own user and password placeholders, as the other retail calls pass them.
        internal const string ServisKullanici = "SERVICE_USER";
        internal const string ServisParola = "SERVICE_PASSWORD";

        // One send at a time in the program (menu, automatic send, day end), so that a document
        // is never sent twice by two sends that read it as waiting.
        private static readonly object GonderimKilidi = new object();

        private readonly List<string> rapor = new List<string>();

        private readonly GridControl gridControl = new GridControl();
        private readonly GridView gridView1 = new GridView();
        private readonly MemoEdit memoEditRapor = new MemoEdit();
        private readonly PanelControl panelAlt = new PanelControl();
        private readonly SimpleButton simpleButtonGonder = new SimpleButton();
        private readonly SimpleButton simpleButtonYenile = new SimpleButton();
        private readonly SimpleButton simpleButtonKapat = new SimpleButton();

        /// <summary>True when the last send reached the service and every document was accepted.</summary>
        public bool GonderBasarili { get; private set; }

        /// <summary>A one-line summary of the last send (sent / failed / still waiting).</summary>
        public string SonGonderimOzet { get; private set; }

        public FormBilgiGonder()
        {
            InitializeComponent();
        }

        /// <summary>The client of the retail service, from the RetailServiceSoap endpoint of the config.</summary>
        internal static RetailServiceSoapClient RetailClientOlustur()
        {
            var client = new RetailServiceSoapClient();
            client.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(15);
            client.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(60);
            client.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromSeconds(60);
            return client;
        }

        internal static void RetailClientKapat(RetailServiceSoapClient client)
        {
            if (client == null)
                return;
            try { client.Close(); }
            catch { try { client.Abort(); } catch { } }
        }

        /// <summary>The code the till is known by at head office: the logged-in user's code.</summary>
        internal static string ServisPlasiyerKodu()
        {
            string kod = (FormMenu.AktifKullanici?.KullaniciAdi ?? "").Trim();
            return kod.Length == 0 ? "1" : kod;
        }

        /// <summary>
        /// The service answers with a text; an empty answer or one that starts with an error word
        /// means the document was not taken.
        /// </summary>
        internal static bool ServisCevabiBasarili(string cevap)
        {
            if (string.IsNullOrWhiteSpace(cevap))
                return false;
            string c = cevap.Trim();
            foreach (string hata in new[] { "hata", "error", "false", "exception", "-1" })
            {
                if (c.StartsWith(hata, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The documents waiting to be sent: sales (7), invoices (8) and returns (3) of the
        /// company, open, not yet sent and older than two minutes so that a sale still being
        /// written is not taken; in sales mode 3 only those from the send start date on, not
        /// parked, and of the active warehouse. With iadeHemen a return is taken at once.
        /// </summary>
        internal static IQueryable<Belgeler> BekleyenBelgeler(Erp_EntitiyEntities erp, bool iadeHemen)
        {
            DateTime sonzaman = DateTime.Now.AddMinutes(-2);
            string sirketNo = FormMenu.SirketNo;
            IQueryable<Belgeler> sorgu = erp.Belgeler
                .Where(b => b.SirketAktarildi == false
                    && b.SirketKodu == sirketNo
                    && b.Durumu == 0
                    && (b.Turu == 7 || b.Turu == 8 || b.Turu == 3)
                    && (b.EklemeZamani <= sonzaman || b.EklemeZamani == null || (iadeHemen && b.Turu == 3)));
            if (FormMenu.SatisModu == 3)
            {
                DateTime baslangic = FormMenu.MerkezeGonderimBaslangicTarihi;
                sorgu = sorgu.Where(b => (b.PerakendeDurumu == null || b.PerakendeDurumu == 0 || b.PerakendeDurumu == 1)
                    && b.Tarih >= baslangic);
                string ambarKodu = (FormMenu.OndegerAmbarKodu ?? "").Trim();
                var ambar = erp.MalzemeAmbarlari.FirstOrDefault(a => a.SirketKodu == sirketNo && a.AmbarKodu == ambarKodu);
                if (ambar != null)
                    sorgu = sorgu.Where(b => b.AmbarId == ambar.ID);
            }
            return sorgu.OrderBy(b => b.BelgeId);
        }

        public void BelgeGonder()
        {
            BelgeGonder(false);
        }

        /// <summary>
        /// Sends every waiting document; iadeHemen (after a return was saved) also takes returns
        /// younger than two minutes. Sets GonderBasarili and SonGonderimOzet. Touches no control,
        /// so it may run on any thread.
        /// </summary>
        public void BelgeGonder(bool iadeHemen)
        {
            lock (GonderimKilidi)
                BelgeleriGonder(iadeHemen);
        }

        private void BelgeleriGonder(bool iadeHemen)
        {
            GonderBasarili = false;
            int gonderilen = 0, hatali = 0, toplam = 0;
            RetailServiceSoapClient client = null;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    List<Belgeler> belgeler = BekleyenBelgeler(erp, iadeHemen).ToList();
                    toplam = belgeler.Count;
                    if (toplam == 0)
                    {
                        GonderBasarili = true;
                        SonGonderimOzet = "Gönderilecek belge yok.";
                        RaporEkle(SonGonderimOzet);
                        return;
                    }
                    client = RetailClientOlustur();
                    string plasiyerKodu = ServisPlasiyerKodu();
                    foreach (Belgeler belge in belgeler)
                    {
                        try
                        {
                            string cevap = BelgeyiGonder(erp, client, plasiyerKodu, belge);
                            if (ServisCevabiBasarili(cevap))
                            {
                                belge.SirketAktarildi = true;
                                erp.SaveChanges();
                                gonderilen++;
                                RaporEkle(belge.No + " (" + belge.BelgeId + ") gönderildi: " + cevap);
                            }
                            else
                            {
                                hatali++;
                                RaporEkle(belge.No + " (" + belge.BelgeId + ") kabul edilmedi: " + cevap);
                            }
                        }
                        catch (System.ServiceModel.CommunicationException ex)
                        {
                            // The service cannot be reached: the rest is left for the next send.
                            hatali++;
                            RaporEkle(belge.No + " (" + belge.BelgeId + ") gönderilemedi, servis bağlantı hatası: " + ex.Message);
                            break;
                        }
                        catch (TimeoutException ex)
                        {
                            hatali++;
                            RaporEkle(belge.No + " (" + belge.BelgeId + ") gönderilemedi, zaman aşımı: " + ex.Message);
                            break;
                        }
                        catch (Exception ex)
                        {
                            hatali++;
                            RaporEkle(belge.No + " (" + belge.BelgeId + ") gönderilemedi: " + ex.Message);
                        }
                    }
                }
                GonderBasarili = hatali == 0;
            }
            catch (Exception ex)
            {
                hatali = Math.Max(hatali, 1);
                RaporEkle("Gönderim yapılamadı: " + ex.Message);
            }
            finally
            {
                RetailClientKapat(client);
            }
            SonGonderimOzet = "Bekleyen=" + toplam + ", Gönderilen=" + gonderilen + ", Hatalı=" + hatali
                + ", Kalan=" + (toplam - gonderilen);
            RaporEkle(SonGonderimOzet);
        }

        /// <summary>One document with its lines and payments, in the service's terms (codes, not ids).</summary>
        private static string BelgeyiGonder(Erp_EntitiyEntities erp, RetailServiceSoapClient client, string plasiyerKodu, Belgeler belge)
        {
            int belgeId = belge.BelgeId;
            var satirlar = erp.BelgeDetaylari.Where(d => d.BelgeId == belgeId).OrderBy(d => d.ID).ToList();
            var malzemeIdler = satirlar.Where(d => d.MalzemeId.HasValue).Select(d => d.MalzemeId.Value).Distinct().ToList();
            var malzemeKodlari = erp.Malzemeler.Where(m => malzemeIdler.Contains(m.MalzemeId))
                .Select(m => new { m.MalzemeId, m.Kodu }).ToList()
                .ToDictionary(m => m.MalzemeId, m => m.Kodu);

            BelgeDetayPerakende[] detaylar = satirlar.Select(d => new BelgeDetayPerakende
            {
                // A line without a product is the sale screen's service line ("HIZMET").
                MalzemeKodu = d.MalzemeId.HasValue && malzemeKodlari.ContainsKey(d.MalzemeId.Value) ? malzemeKodlari[d.MalzemeId.Value] : "HIZMET",
                Brm = d.Brm,
                Miktar = d.Miktar ?? 0,
                BrmFiyati = d.BrmFiyati ?? 0,
                KdvOran = d.KdvOran ?? 0,
                Isk1 = d.Isk1 ?? 0,
                Net = d.Net ?? 0,
                GenelTutar = d.GenelTutar ?? 0,
                Aciklama = d.Aciklama
            }).ToArray();

            ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari[] tahsilatlar = erp.BelgeParcaliTahsilatlari
                .Where(t => t.BelgeId == belgeId).OrderBy(t => t.Id).ToList()
                .Select(t => new ObdaRia.IxdeRoRetailService.BelgeParcaliTahsilatlari
                {
                    OdemeTipi = t.OdemeTipi ?? 0,
                    OdemeTipiYazi = t.OdemeTipiYazi,
                    DovizTuru = t.DovizTuru ?? 1,
                    DovizTuruYazi = t.DovizTuruYazi,
                    DovizKuru = t.DovizKuru ?? 1,
                    DovizTutar = t.DovizTutar ?? 0,
                    CariKasaKodu = t.CariKasaKodu,
                    CariPosKodu = t.CariPosKodu
                }).ToArray();

            string ambarKodu = belge.AmbarId.HasValue
                ? erp.MalzemeAmbarlari.Where(a => a.ID == belge.AmbarId.Value).Select(a => a.AmbarKodu).FirstOrDefault()
                : null;
            string cariKodu = belge.CariId.HasValue
                ? erp.Cariler.Where(c => c.CariId == belge.CariId.Value).Select(c => c.Kodu).FirstOrDefault()
                : null;
            string temsilciKodu = erp.Plasiyer.Where(p => p.PlasiyerId == belge.TemsilciId).Select(p => p.Kodu).FirstOrDefault();

            return client.SatisKaydetV3(ServisKullanici, ServisParola, plasiyerKodu, detaylar,
                string.IsNullOrWhiteSpace(ambarKodu) ? FormMenu.OndegerAmbarKodu : ambarKodu,
                string.IsNullOrWhiteSpace(cariKodu) ? FormMenu.OnTanimliCari : cariKodu,
                belge.Tarih ?? belge.EklemeZamani ?? DateTime.Now,
                belge.No, belge.BelgeId, belge.Aciklama,
                belge.DovizTuru ?? 1, belge.DovizKuru ?? 1, tahsilatlar,
                belge.Turu ?? 7, temsilciKodu ?? "",
                string.Equals(belge.Ozelkod, "Veresiye", StringComparison.OrdinalIgnoreCase));
        }

        private void RaporEkle(string satir)
        {
            lock (rapor)
                rapor.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + satir);
        }

        private void Listele()
        {
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    gridControl.DataSource = BekleyenBelgeler(erp, true)
                        .Select(b => new { b.BelgeId, b.No, b.Tarih, b.Turu, b.GenelToplam, b.Aciklama })
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Bekleyen belgeler okunamadı :" + ex.Message, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }

        private async void simpleButtonGonder_Click(object sender, EventArgs e)
        {
            simpleButtonGonder.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                await System.Threading.Tasks.Task.Run(() => BelgeGonder(true));
                if (GonderBasarili)
                    FormMenu.SonBilgiGondermeZamani = DateTime.Now;
            }
            finally
            {
                Cursor = Cursors.Default;
                simpleButtonGonder.Enabled = true;
            }
            lock (rapor)
                memoEditRapor.Text = string.Join(Environment.NewLine, rapor);
            Listele();
            FormMesaj.ShowBox(SonGonderimOzet, "Bilgi Gönder", GonderBasarili ? FormMesaj.MesajTuru.Ok : FormMesaj.MesajTuru.Hata);
        }

        private void simpleButtonYenile_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormBilgiGonder_Load(object sender, EventArgs e)
        {
            Listele();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = gridView1;
            gridControl.Name = "gridControl";
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridView1.GridControl = gridControl;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            memoEditRapor.Dock = DockStyle.Bottom;
            memoEditRapor.Height = 140;
            memoEditRapor.Name = "memoEditRapor";
            memoEditRapor.Properties.ReadOnly = true;
            panelAlt.Dock = DockStyle.Bottom;
            panelAlt.Size = new Size(800, 48);
            panelAlt.Name = "panelAlt";
            simpleButtonGonder.Location = new Point(4, 5);
            simpleButtonGonder.Size = new Size(120, 39);
            simpleButtonGonder.Name = "simpleButtonGonder";
            simpleButtonGonder.Text = "Gönder";
            simpleButtonGonder.Click += simpleButtonGonder_Click;
            simpleButtonYenile.Location = new Point(130, 5);
            simpleButtonYenile.Size = new Size(99, 39);
            simpleButtonYenile.Name = "simpleButtonYenile";
            simpleButtonYenile.Text = "Yenile";
            simpleButtonYenile.Click += simpleButtonYenile_Click;
            simpleButtonKapat.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonKapat.Location = new Point(695, 5);
            simpleButtonKapat.Size = new Size(99, 39);
            simpleButtonKapat.Name = "simpleButtonKapat";
            simpleButtonKapat.Text = "Kapat";
            simpleButtonKapat.Click += simpleButtonKapat_Click;
            panelAlt.Controls.Add(simpleButtonGonder);
            panelAlt.Controls.Add(simpleButtonYenile);
            panelAlt.Controls.Add(simpleButtonKapat);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 500);
            Controls.Add(gridControl);
            Controls.Add(memoEditRapor);
            Controls.Add(panelAlt);
            Name = "FormBilgiGonder";
            Text = "Merkez Sunucuya Bilgi Gönder";
            Load += FormBilgiGonder_Load;
            ((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Builds a summary of one day's documents for the current company and, on request, sends the
 * documents still unsent and then reports the day as closed to the retail service. Ozetle fills
 * the grid and the status label from the database. It runs on load, on every date change and after
 * each notice attempt, so the screen shows what is really stored. The notice click asks for
 * confirmation, does the sending and the service call on a worker thread, and then judges the
 * reply and shows the outcome back on the UI thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using ObdaRia.IxdeRoRetailService;

namespace ObdaRia
{
    /// <summary>
    /// The retail day-end notice: shows the chosen day's documents of the till by type, sends the
    /// documents head office has not yet received (FormBilgiGonder.BelgeGonder) and then tells
    /// head office that the day is closed through the retail service's GunSonuBildirim.
    /// </summary>
    public class FormPerakendeGunSonuBildirimi : XtraForm
    {
        private readonly DateEdit dateEditTarih = new DateEdit();
        private readonly LabelControl labelControlTarih = new LabelControl();
        private readonly GridControl gridControl = new GridControl();
        private readonly GridView gridView1 = new GridView();
        private readonly LabelControl labelControlDurum = new LabelControl();
        private readonly PanelControl panelUst = new PanelControl();
        private readonly SimpleButton simpleButtonBildir = new SimpleButton();
        private readonly SimpleButton simpleButtonKapat = new SimpleButton();

        public FormPerakendeGunSonuBildirimi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps the three type codes that Ozetle queries to display names; any other code is shown
        /// as its number, and a null code as an empty string.
        /// </summary>
        private static string BelgeTuruAdi(short? turu)
        {
            switch (turu)
            {
                case 7: return "Perakende Satış";
                case 8: return "Fatura";
                case 3: return "İade";
                default: return Convert.ToString(turu);
            }
        }

        private void Ozetle()
        {
            try
            {
                // The half-open range from gun up to the next day takes in every time of the
                // chosen day: 23:59 on the 5th is included and 00:00 on the 6th is not.
                DateTime gun = dateEditTarih.DateTime.Date;
                DateTime ertesiGun = gun.AddDays(1);
                string sirketNo = FormMenu.SirketNo;
                using (var erp = new Erp_EntitiyEntities())
                {
                    // Grouping in the query gives one row per document type. The ?? 0 turns a null
                    // sum into zero, and Gonderilmeyen counts the rows whose SirketAktarildi is
                    // false.
                    var ozet = erp.Belgeler
                        .Where(b => b.SirketKodu == sirketNo && b.Durumu == 0
                            && (b.Turu == 7 || b.Turu == 8 || b.Turu == 3)
                            && b.Tarih >= gun && b.Tarih < ertesiGun)
                        .GroupBy(b => b.Turu)
                        .Select(g => new
                        {
                            Turu = g.Key,
                            Adet = g.Count(),
                            Toplam = g.Sum(b => b.GenelToplam) ?? 0,
                            Gonderilmeyen = g.Count(b => b.SirketAktarildi == false)
                        })
                        .ToList();
                    // This second projection runs in memory, after ToList, because BelgeTuruAdi is
                    // a C# method the query provider cannot translate.
                    gridControl.DataSource = ozet.Select(o => new
                    {
                        BelgeTuru = BelgeTuruAdi(o.Turu),
                        o.Adet,
                        o.Toplam,
                        MerkezeGonderilmeyen = o.Gonderilmeyen
                    }).ToList();
                    // The status line uses the unsent total across all types, so 2 invoices plus 1
                    // sale still unsent reads "3 belge …".
                    int bekleyen = ozet.Sum(o => o.Gonderilmeyen);
                    labelControlDurum.Text = bekleyen == 0
                        ? "Günün tüm belgeleri merkeze gönderilmiş."
                        : bekleyen + " belge merkeze gönderilmemiş; bildirimden önce gönderilecek.";
                }
            }
            catch (Exception ex)
            {
                // Read errors go to the label rather than being thrown, because Ozetle runs from
                // the Load and date-change events.
                labelControlDurum.Text = "Belgeler okunamadı: " + ex.Message;
            }
        }

        private async void simpleButtonBildir_Click(object sender, EventArgs e)
        {
            DateTime gun = dateEditTarih.DateTime.Date;
            if (FormMesaj.ShowBox(gun.ToShortDateString() + " tarihli gün sonu merkeze bildirilsin mi?", "Gün Sonu Bildirim", 100, Color.Red, "Bildir", "İptal", FormMesaj.MesajTuru.Soru) != "1")
                return;

            // Disabling the button keeps a second notice from starting while the first is still
            // running.
            simpleButtonBildir.Enabled = false;
            Cursor = Cursors.WaitCursor;
            string sonuc = null;
            string hata = null;
            var gonderim = new FormBilgiGonder();
            try
            {
                // The lambda writes only to the captured hata and sonuc, and they are read only
                // after the await has completed.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    // The day's documents go first, the same way as "Bilgi Gönder".
                    gonderim.BelgeGonder(true);
                    // The method stops before calling the service when sending fails, so a day is
                    // never reported while its documents are still outstanding.
                    if (!gonderim.GonderBasarili)
                    {
                        hata = "Belgeler merkeze gönderilemedi, gün sonu bildirilmedi. " + gonderim.SonGonderimOzet;
                        return;
                    }
                    RetailServiceSoapClient client = null;
                    try
                    {
                        client = FormBilgiGonder.RetailClientOlustur();
                        sonuc = client.GunSonuBildirim(FormBilgiGonder.ServisKullanici, FormBilgiGonder.ServisParola,
                            FormBilgiGonder.ServisPlasiyerKodu(), (FormMenu.OndegerAmbarKodu ?? "").Trim(), gun);
                    }
                    catch (Exception ex)
                    {
                        hata = "Gün sonu bildirilemedi: " + ex.Message;
                    }
                    finally
                    {
                        // The client is closed in the finally block whether the call succeeded or
                        // threw.
                        FormBilgiGonder.RetailClientKapat(client);
                    }
                });
            }
            finally
            {
                gonderim.Dispose();
                Cursor = Cursors.Default;
                simpleButtonBildir.Enabled = true;
            }
            // The summary is rebuilt before the message so that the unsent counts reflect what was
            // just sent.
            Ozetle();
            // The reply is judged only when no earlier error was set, and a rejected reply is
            // shown with its text.
            if (hata == null && !FormBilgiGonder.ServisCevabiBasarili(sonuc))
                hata = "Merkez gün sonunu kabul etmedi: " + sonuc;
            if (hata != null)
            {
                labelControlDurum.Text = hata;
                FormMesaj.ShowBox(hata, "Gün Sonu Bildirim", FormMesaj.MesajTuru.Hata);
                return;
            }
            FormMenu.SonBilgiGondermeZamani = DateTime.Now;
            labelControlDurum.Text = "Gün sonu bildirildi: " + sonuc;
            FormMesaj.ShowBox("Gün sonu merkeze bildirildi.", "Gün Sonu Bildirim", FormMesaj.MesajTuru.Ok);
        }

        private void dateEditTarih_EditValueChanged(object sender, EventArgs e)
        {
            Ozetle();
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormPerakendeGunSonuBildirimi_Load(object sender, EventArgs e)
        {
            Ozetle();
        }

        /// <summary>
        /// EditValue is set to today before its change handler is attached, so building the form
        /// does not trigger Ozetle; the Load event does the first summary.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            panelUst.Dock = DockStyle.Top;
            panelUst.Size = new Size(600, 80);
            panelUst.Name = "panelUst";
            labelControlTarih.Location = new Point(10, 17);
            labelControlTarih.Name = "labelControlTarih";
            labelControlTarih.Text = "Gün :";
            dateEditTarih.Location = new Point(50, 14);
            dateEditTarih.Size = new Size(140, 20);
            dateEditTarih.Name = "dateEditTarih";
            dateEditTarih.EditValue = DateTime.Today;
            dateEditTarih.EditValueChanged += dateEditTarih_EditValueChanged;
            simpleButtonBildir.Location = new Point(200, 5);
            simpleButtonBildir.Size = new Size(150, 39);
            simpleButtonBildir.Name = "simpleButtonBildir";
            simpleButtonBildir.Text = "Gün Sonu Bildir";
            simpleButtonBildir.Click += simpleButtonBildir_Click;
            simpleButtonKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonKapat.Location = new Point(495, 5);
            simpleButtonKapat.Size = new Size(99, 39);
            simpleButtonKapat.Name = "simpleButtonKapat";
            simpleButtonKapat.Text = "Kapat";
            simpleButtonKapat.Click += simpleButtonKapat_Click;
            labelControlDurum.Location = new Point(10, 55);
            labelControlDurum.Name = "labelControlDurum";
            labelControlDurum.Text = "";
            panelUst.Controls.Add(labelControlTarih);
            panelUst.Controls.Add(dateEditTarih);
            panelUst.Controls.Add(simpleButtonBildir);
            panelUst.Controls.Add(simpleButtonKapat);
            panelUst.Controls.Add(labelControlDurum);
            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = gridView1;
            gridControl.Name = "gridControl";
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridView1.GridControl = gridControl;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(600, 320);
            Controls.Add(gridControl);
            Controls.Add(panelUst);
            Name = "FormPerakendeGunSonuBildirimi";
            Text = "Gün Sonu Bildirim";
            Load += FormPerakendeGunSonuBildirimi_Load;
            ((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Lets the user pick a restaurant table and returns its Id, or 0 if none is picked. ShowBox builds
 * a new form, shows it modally and, once it closes, returns the static SecilenMasaId that the
 * click handlers set. On Load, a strip of group cards and a panel of table cards are built from
 * the database, filtered by the default warehouse and company codes. Clicking a group card
 * rebuilds the table cards for that group, and clicking a table card asks for confirmation before
 * closing. A second path through gridView1 (Enter, double-click, context menu, button) reads the
 * Id from the focused grid row instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Columns;
using System.Linq.Expressions;
using ErpEntityLibrary;
namespace ObdaRia.Restaurant
{
    public partial class FormMasaSecimi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so it holds whichever instance ShowBox created most recently.
        /// </summary>
        private static FormMasaSecimi newForm;
        /// <summary>
        /// Static result shared by every instance. 0 means nothing chosen; MasaItem_Click,
        /// buttonSecVeKapat_Click and gridView1_DoubleClick set it, and ShowBox returns it.
        /// </summary>
        private static Int32 SecilenMasaId;
        /// <summary>
        /// The focused row handle saved before listele reloads the grid, so focus can be restored
        /// afterwards.
        /// </summary>
        private Int32 seciliindexsatiri;
        /// <summary>
        /// The group filter for MasalariListele. The sentinel "Tüm Masalar" (also the general
        /// card's MasaGrubu) means no filter.
        /// </summary>
        private string AktifGrup = "Tüm Masalar";
        public FormMasaSecimi()
        {
            InitializeComponent();
            // Changes the UI culture of the whole calling thread, not just this form, and the
            // change stays after the form closes.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr");
        }


        public static int ShowBox(string text,
            bool Secmekicinac)
        {
            // Reset before showing, so a selection left over from an earlier call is never
            // returned.
            SecilenMasaId = 0;
            newForm = new FormMasaSecimi();
            // An empty text keeps the designer title "Masa Seçimi".
            if (text != "")
            {
                newForm.Text = text;
            }
            // The button caption also works as a mode flag. Load, gridView1_KeyDown,
            // gridView1_DoubleClick and MasaItem_Click enable selection only when it reads "Seç".
            if (Secmekicinac)
            {
                newForm.buttonSecVeKapat.Text = "Seç";
            }
            else
            {
                newForm.buttonSecVeKapat.Text = "Seç";
            }
            // Any exception while showing is swallowed, and the method then returns whatever
            // SecilenMasaId holds at that point.
            try
            {
                newForm.TopMost = true;
                newForm.StartPosition = FormStartPosition.CenterParent;
                // Form.ActiveForm is null when no form of the application is active. In that case
                // the dialog opens without an owner, and CenterParent has no parent to center on.
                IWin32Window _Win=Form.ActiveForm;
                if (_Win!=null)
                {
                    newForm.ShowDialog(_Win);
                }
                else
                {
                    newForm.ShowDialog();
                }
                
                
            }
            catch
            {
            }
            // Read only after ShowDialog returns, that is, after one of the handlers has closed
            // the form.
            return SecilenMasaId;

        }

        /// <summary>
        /// Handle values of -1 and below are not data rows, so the button simply closes. If the Id
        /// cell cannot be converted, the form still closes and SecilenMasaId keeps its previous
        /// value. Unlike the card and double-click paths, this path asks for no confirmation.
        /// </summary>
        private void buttonSecVeKapat_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle > -1)
            {
                try
                {
                    Int32 mid = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Id"));
                    string adi = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Adi")?.ToString();

                    SecilenMasaId = mid;
                    Close();
                }
                catch
                {
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// AktifGrup is reset before the cards are built, so the table panel starts by showing
        /// every group.
        /// </summary>
        private void FormMasaSecimi_Load(object sender, EventArgs e)
        {
            AktifGrup = "Tüm Masalar";

            GruplariListele();
            MasalariListele();

            // Cleared again here because this runs after ShowBox's reset, which ensures a freshly
            // loaded form starts with no selection.
            SecilenMasaId = 0;
            // The "Seç Ve Kapat" context item is offered only in selection mode.
            if (buttonSecVeKapat.Text == "Seç")
            {
                seçVeKapatToolStripMenuItem.Visible = true;
            }
            else
            {
                seçVeKapatToolStripMenuItem.Visible = false;
            }

            if (flowLayoutPanelMasaGruplari != null)
            {
                // Turns off the designer's AutoScroll on the group strip after the strip has been
                // filled.
                flowLayoutPanelMasaGruplari.AutoScroll = false;
            }
        }


        /// <summary>
        /// Removing index 0 repeatedly empties the collection, because each removal shifts the
        /// remaining controls down. The explicit Dispose is needed because removing a control from
        /// a panel does not dispose it.
        /// </summary>
        private void GruplariListele()
        {
            // KONTROL TEMİZLEME
            while (flowLayoutPanelMasaGruplari.Controls.Count > 0)
            {
                Control control = flowLayoutPanelMasaGruplari.Controls[0];
                flowLayoutPanelMasaGruplari.Controls.Remove(control);
                control.Dispose();
            }

            flowLayoutPanelMasaGruplari.SuspendLayout();

            using (var context = new Erp_EntitiyEntities())
            {
                // The group cards filter by AmbarKodu and SirketKodu, as MasalariListele does.
                var masalar = context.RestaurantMasalar
                    .Where(masa => masa.AmbarKodu == FormMenu.OndegerAmbarKodu && masa.SirketKodu == FormMenu.SirketNo)
                    .Select(masa => new { masa.Id, masa.GrupKodu })
                    .ToList();

                // An open receipt is one whose Kapatildi is false or null, whose KapanisZaman is
                // null and that has a MasaId. This list is not filtered by warehouse; it is used
                // only through Contains against the Ids in masalar. Example: table Ids {1,2,3} and
                // open MasaIds [2,2,5] give toplamAcik = 1.
                var acikAdisyonMasaIdleri = context.RestaurantAdisyonlar
                    .Where(a => a.Kapatildi != true && a.KapanisZaman == null && a.MasaId.HasValue)
                    .Select(a => a.MasaId.Value)
                    .ToList();

                // Distinct and OrderBy run in memory on the loaded rows. A null GrupKodu forms a
                // card of its own.
                var gruplar = masalar
                    .Select(m => m.GrupKodu)
                    .Distinct()
                    .OrderBy(g => g)
                    .ToList();

                // =============================
                // TÜM MASALAR
                // =============================

                UserControlTableGroupItem genelItem = new UserControlTableGroupItem();
                // This MasaGrubu equals the AktifGrup sentinel, so clicking the general card
                // switches MasalariListele back to all groups.
                genelItem.MasaGrubu = "Tüm Masalar";
                genelItem.Name = "TableGroupGenel";
                genelItem.Click += Group_MouseClick;

                int toplamAcik = masalar.Count(m => acikAdisyonMasaIdleri.Contains(m.Id));

                genelItem.MasaSayisiToplam = masalar.Count.ToString();
                genelItem.MasaSayisiAcik = toplamAcik.ToString();

                genelItem.RenkleriAyarla();

                flowLayoutPanelMasaGruplari.Controls.Add(genelItem);

                int index = 0;

                // =============================
                // GRUP KARTLARI
                // =============================

                foreach (var grp in gruplar)
                {
                    UserControlTableGroupItem item = new UserControlTableGroupItem();

                    item.MasaGrubu = grp;
                    // Card names run TableGroup0, TableGroup1 and so on, following the sorted
                    // group order.
                    item.Name = "TableGroup" + index;
                    item.Click += Group_MouseClick;

                    // Filtered in memory from the same masalar list, so each card's total and open
                    // counts agree with the general card's.
                    var grupMasalar = masalar.Where(m => m.GrupKodu == grp).ToList();

                    int acik = grupMasalar.Count(m => acikAdisyonMasaIdleri.Contains(m.Id));

                    item.MasaSayisiToplam = grupMasalar.Count.ToString();
                    item.MasaSayisiAcik = acik.ToString();

                    item.RenkleriAyarla();

                    flowLayoutPanelMasaGruplari.Controls.Add(item);

                    index++;
                }
            }

            // The performLayout argument forces a single layout pass for all cards added while
            // layout was suspended.
            flowLayoutPanelMasaGruplari.ResumeLayout(true);
        }
        /// <summary>
        /// The cast assumes the sender is a group card, which holds because the handler is attached
        /// only to those cards. Clicking the already active group does not reload the tables.
        /// </summary>
        private void Group_MouseClick(object sender, EventArgs e)
        {
            UserControlTableGroupItem clickedItem = (UserControlTableGroupItem)sender;
            if (AktifGrup != clickedItem.MasaGrubu)
            {
                AktifGrup = clickedItem.MasaGrubu;
                MasalariListele();
            }
        }

        /// <summary>
        /// Builds the table cards in group-name order and by Adi within each group, then overlays
        /// the open-receipt data. In the "all" case one query is run per group.
        /// </summary>
        private void MasalariListele()
        {
            // KONTROL TEMİZLEME
            while (flowLayoutPanelMasalar.Controls.Count > 0)
            {
                Control control = flowLayoutPanelMasalar.Controls[0];
                flowLayoutPanelMasalar.Controls.Remove(control);
                control.Dispose();
            }

            flowLayoutPanelMasalar.SuspendLayout();

            using (var context = new Erp_EntitiyEntities())
            {
                // TÜM MASALAR NOTRACKING
                var query = context.RestaurantMasalar.AsNoTracking();

                    // ================= MASALAR =================
                    var masalar = query
                                     .Where(v => v.AmbarKodu == FormMenu.OndegerAmbarKodu && v.SirketKodu == FormMenu.SirketNo)
                                     .GroupBy(v => v.GrupKodu)
                                     .Select(g => new { name = g.Key })
                                     .OrderBy(a => a.name)
                                     .ToList();

                    List<RestaurantMasalar> masaListe = new List<RestaurantMasalar>();

                    // A null or empty AktifGrup is treated like "Tüm Masalar".
                    if (AktifGrup != "Tüm Masalar" && !string.IsNullOrEmpty(AktifGrup))
                    {
                        // SADECE AKTİF GRUP
                        var query2 = context.RestaurantMasalar.AsNoTracking();
                        var masa = query2
                            .Where(v =>
                                v.GrupKodu == AktifGrup &&
                                v.AmbarKodu == FormMenu.OndegerAmbarKodu &&
                                v.SirketKodu == FormMenu.SirketNo)
                            .OrderBy(a => a.Adi)
                            .ToList();

                        masaListe.AddRange(masa);
                    }
                    else
                    {
                        // TÜM GRUPLARIN MASALARI
                        foreach (var item in masalar)
                        {
                            var query2 = context.RestaurantMasalar.AsNoTracking();

                            var masa = query2
                                .Where(v =>
                                    v.GrupKodu == item.name &&
                                    v.AmbarKodu == FormMenu.OndegerAmbarKodu &&
                                    v.SirketKodu == FormMenu.SirketNo)
                                .OrderBy(a => a.Adi)
                                .ToList();

                            masaListe.AddRange(masa);
                        }
                    }


                // Open receipts are grouped per table, newest AcilisZaman first, so FirstOrDefault
                // below picks the most recently opened one. Like the group counts, this set is not
                // filtered by warehouse and is matched to cards only by table Id.
                var query3 = context.RestaurantAdisyonlar.AsNoTracking();

                // ================= AÇIK ADİSYONLAR =================
                Dictionary<int, List<RestaurantAdisyonlar>> acikAdisyonlar =
                                          query3
                                              .Where(a => a.Kapatildi != true &&
                                                               a.KapanisZaman == null &&
                                                               a.MasaId.HasValue)
                                              .GroupBy(a => a.MasaId.Value)
                                              .Select(g => new
                                              {
                                                  MasaId = g.Key,
                                                  Adisyonlar = g.OrderByDescending(x => x.AcilisZaman).ToList()
                                              })
                                              .ToDictionary(x => x.MasaId, x => x.Adisyonlar);


                var adisyonDetaylari = context.RestaurantAdisyonDetay
                                       .AsNoTracking()
                                       .Join(
                                           context.RestaurantAdisyonlar.AsNoTracking(),
                                           detay => detay.AdisyonId,
                                           adisyon => (int?)adisyon.Id,
                                           (detay, adisyon) => new { detay, adisyon }
                                       )
                                       .Where(x =>
                                           x.adisyon.Kapatildi != true &&
                                           x.adisyon.KapanisZaman == null &&
                                           x.adisyon.MasaId.HasValue
                                       )
                                       .GroupBy(x => x.adisyon.MasaId.Value)
                                       .Select(g => new
                                       {
                                           MasaId = g.Key,

                                           ToplamTutar = g.Sum(x => x.detay.Genel ?? 0m),

                                           AdisyonSayisi = g.Select(x => x.adisyon.Id).Distinct().Count()
                                       })
                                       .ToDictionary(x => x.MasaId, x => x);

                // Every card starts with closed-table defaults. Only tables with an open receipt
                // have these defaults overwritten.
                foreach (var masa in masaListe)
                    {
                        UserControlTableItem ut = new UserControlTableItem();

                        ut.MasaAdi = masa.Adi;
                        ut.Name = "TableItem" + masa.Id;
                        ut.MasaId = masa.Id;

                        ut.MasaAcikmi = false;
                        ut.GarsonAdi = "";
                        ut.Tutar = "";
                        ut.AdisyonSayisi = "";
                        ut.KisiSayisi = "1 Kişi";
                        ut.MasaSure = "";
                        ut.AdisyonYazildi = false;

                        if (acikAdisyonlar.ContainsKey(masa.Id))
                        {
                            var adisyon = acikAdisyonlar[masa.Id].FirstOrDefault();

                        if (adisyon != null)
                            {
                                ut.MasaAcikmi = true;
                                ut.GarsonAdi = adisyon.AdisyonAcanKullaniciAdi ?? "";

                                if (adisyon.AcilisZaman != null)
                                {
                                    // Whole minutes since the receipt opened: 95.6 minutes is
                                    // shown as "96 dk".
                                    TimeSpan sure = DateTime.Now - adisyon.AcilisZaman.Value;
                                    ut.MasaSure = sure.TotalMinutes.ToString("N0") + " dk";
                                }

                                if (adisyon.AdisyonYazildi == true)
                                {
                                    ut.AdisyonYazildi = true;
                                }

                                // A count of zero or less keeps the default "1 Kişi".
                                if (adisyon.KisiSayisi > 0)
                                {
                                    ut.KisiSayisi = adisyon.KisiSayisi + " Kişi";
                                }
                            }

                            // Detaydan doldur
                            if (adisyonDetaylari.ContainsKey(masa.Id))
                            {
                                var detaylar = adisyonDetaylari[masa.Id];

                                // The sum of the detail lines of all open receipts on the table,
                                // formatted with two decimals in the current culture.
                                ut.Tutar = detaylar.ToplamTutar.ToString("N2");

                                // The receipt count is shown only when more than one open receipt
                                // has lines; with one, the label stays empty.
                                if (detaylar.AdisyonSayisi > 1)
                                {
                                    ut.AdisyonSayisi = detaylar.AdisyonSayisi.ToString();
                                }
                            }

                    }

                        // Each card gets its own handler. The card is disposed on the next
                        // rebuild, which also drops that subscription.
                        ut.Click += MasaItem_Click;

                        flowLayoutPanelMasalar.Controls.Add(ut);
                    }

                    flowLayoutPanelMasalar.ResumeLayout(true);
                }
        }


        /// <summary>
        /// SecilenMasaId is set before the question is asked. Only a result of "1" closes the form
        /// with the Id kept; any other answer resets it to 0. Outside selection mode the Id stays
        /// set but the form remains open.
        /// </summary>
        private void MasaItem_Click(object sender, EventArgs e)
        {
            UserControlTableItem clickedItem = (UserControlTableItem)sender;
            SecilenMasaId = clickedItem.MasaId;
            if (buttonSecVeKapat.Text == "Seç")
            {
              
                if (FormMesaj.ShowBox( clickedItem.MasaAdi + " masasına taşınacak. Onaylıyor musunuz?", "Masa Taşıma Onayı", 30, Color.Black, "Evet", "Hayır", FormMesaj.MesajTuru.Soru) == "1")
                {
                    Close();
                }
                else
                {
                    SecilenMasaId = 0;
                }
            }
        }


        /// <summary>
        /// Fills the grid with every table of the default warehouse, sorted by Adi. Unlike the card
        /// views, this list is not filtered by company code. The projected names match the
        /// FieldName of each grid column.
        /// </summary>
        private void listele()
    {
        try
        {
            seciliindexsatiri = gridView1.FocusedRowHandle;
        }
        catch
        { }

        using (var context = new Erp_EntitiyEntities())
        {
                var masalar = context.RestaurantMasalar
                .Where(masa => masa.AmbarKodu == FormMenu.OndegerAmbarKodu)
                .OrderBy(masa => masa.Adi)
                .ToList();

            var result = masalar.Select(v => new
                    {
                        Id = v.Id,
                        Adi = v.Adi,
                        GrupKodu = v.GrupKodu,
                        No = v.No
                    });

                DataTable dt = new DataTable();
                dt = Kutuphanem.EntityGerecleri.LINQToDataTable(result);
            // Boş kolon tiplerini koru
            if (dt.Rows.Count == 0)
            {
                // Id is typed Int32 and the other columns default to string, so the grid's bound
                // fields still exist when there are no rows.
                dt.Columns.Add("Id", Type.GetType("System.Int32"));
                dt.Columns.Add("Adi");
                dt.Columns.Add("GrupKodu");
                dt.Columns.Add("No");
            }

            gridControl.DataSource = dt;
            gridView1.OptionsBehavior.Editable = false;

        }


        // If setting the saved handle throws, the code tries the previous row next, then falls
        // back to the last data row.
        try
        {
            gridView1.FocusedRowHandle = seciliindexsatiri;
        }
        catch
        {
            try
            {
                gridView1.FocusedRowHandle = seciliindexsatiri - 1;
            }
            catch
            {

                gridView1.FocusedRowHandle = gridView1.DataRowCount - 1;
            }

        }

    }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (buttonSecVeKapat.Text=="Seç")
            { 
                 // Enter goes through the button handler, so it takes the focused row without
                 // asking for confirmation.
                 if (e.KeyCode == Keys.Return)
                     {
                   
                    buttonSecVeKapat.PerformClick();
                }
            }
        }

        private void seçVeKapatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Routed through the same button handler, so the menu item selects exactly as the
            // button does.
            buttonSecVeKapat.PerformClick();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Unlike the button path, a double-click asks for confirmation and sets the Id only on
            // "1". Errors are swallowed and the form stays open.
            if (buttonSecVeKapat.Text == "Seç" && gridView1.FocusedRowHandle>-1)
            {
               

                try
                {
                    Int32 mid = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Id"));
                    string adi = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Adi")?.ToString();
                    if (FormMesaj.ShowBox((adi ?? "")+" masasına taşınacak. Onaylıyor musunuz?", "Masa Taşıma Onayı", 30, Color.Black, "Evet", "Hayır", FormMesaj.MesajTuru.Soru) == "1")
                    {
                        SecilenMasaId = mid;
                        this.Close();
                    }
                }
                catch
                {


                }




            }
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // e.Location is relative to the grid control, which is why the menu is shown at
                // the same point on gridControl; it opens only over a row or a cell.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).CalcHitInfo(e.Location);
                if (hitInfo.InRowCell || hitInfo.InRow)
                {
                    contextMenuStrip1.Show(gridControl, e.Location);
                }
            }
        }
    }
}

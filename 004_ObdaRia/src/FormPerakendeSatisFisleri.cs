/*
 * Lists a company's sale, invoice and return receipts for a date range, with the focused receipt's
 * lines and payments. Opening the form and the Listele button both run Listele, which binds the
 * upper grid and then calls DetayGoster; moving the focus in that grid calls DetayGoster again.
 * Each query opens and disposes its own database context. Each bind is followed by TutarBicimi,
 * because the grids define no columns of their own and get them from the bound data.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;

namespace ObdaRia
{
    /// <summary>
    /// The retail sale receipts of the till (Belgeler: sales 7, invoices 8, returns 3) between two
    /// dates, with the lines and payments of the focused receipt below and whether head office
    /// has it. A list only: receipts are written by the sale and adisyon screens.
    /// </summary>
    public class FormPerakendeSatisFisleri : XtraForm
    {
        /// <summary>
        /// The controls are created at field initialization, so InitializeComponent only places
        /// them, sets their properties and wires their events.
        /// </summary>
        private readonly PanelControl panelUst = new PanelControl();
        private readonly DateEdit dateEditBaslangic = new DateEdit();
        private readonly DateEdit dateEditBitis = new DateEdit();
        private readonly SimpleButton simpleButtonListele = new SimpleButton();
        private readonly SimpleButton simpleButtonKapat = new SimpleButton();
        private readonly SplitContainerControl splitContainerControl1 = new SplitContainerControl();
        private readonly GridControl gridControlBelgeler = new GridControl();
        private readonly GridView gridViewBelgeler = new GridView();
        private readonly GridControl gridControlSatirlar = new GridControl();
        private readonly GridView gridViewSatirlar = new GridView();
        private readonly GridControl gridControlTahsilatlar = new GridControl();
        private readonly GridView gridViewTahsilatlar = new GridView();

        public FormPerakendeSatisFisleri()
        {
            InitializeComponent();
        }

        private void Listele()
        {
            try
            {
                // The range is half-open: from midnight of the start day up to, but not including,
                // midnight after the end day. With both pickers on the same day, a receipt stamped
                // late that evening is listed and one at the next midnight is not; an end day
                // before the start day lists nothing.
                DateTime bas = dateEditBaslangic.DateTime.Date;
                DateTime bit = dateEditBitis.DateTime.Date.AddDays(1);
                string sirketNo = FormMenu.SirketNo;
                using (var erp = new Erp_EntitiyEntities())
                {
                    // Newest receipt first by id; the projection renames SirketAktarildi to
                    // MerkezeGonderildi, which becomes that column's field name in the grid.
                    gridControlBelgeler.DataSource = erp.Belgeler
                        .Where(b => b.SirketKodu == sirketNo && (b.Turu == 7 || b.Turu == 8 || b.Turu == 3)
                            && b.Tarih >= bas && b.Tarih < bit)
                        .OrderByDescending(b => b.BelgeId)
                        .Select(b => new
                        {
                            b.BelgeId,
                            b.No,
                            b.Tarih,
                            b.Turu,
                            b.OdemeTipiYazi,
                            b.Net,
                            b.Kdv,
                            b.GenelToplam,
                            b.Aciklama,
                            b.EkleyenKullaniciAdiSoyadi,
                            MerkezeGonderildi = b.SirketAktarildi
                        })
                        .ToList();
                }
                // Formatting and best fit run after the bind, since the columns come from the
                // projected fields.
                TutarBicimi(gridViewBelgeler);
                gridViewBelgeler.BestFitColumns();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Belgeler okunamadı :" + ex.Message, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
            }
            // Outside the try, so the lower grids are refreshed even when the receipt list could
            // not be read.
            DetayGoster();
        }

        private void DetayGoster()
        {
            // With no focused row, as after an empty list, the id falls back to 0 and both detail
            // queries then filter on BelgeId 0.
            object deger = gridViewBelgeler.GetFocusedRow() == null ? null : gridViewBelgeler.GetRowCellValue(gridViewBelgeler.FocusedRowHandle, "BelgeId");
            int belgeId = deger == null ? 0 : Convert.ToInt32(deger);
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    // The left join on Malzemeler keeps lines whose product row is missing; lines
                    // are ordered by their id.
                    gridControlSatirlar.DataSource = (from d in erp.BelgeDetaylari
                                                      where d.BelgeId == belgeId
                                                      join m in erp.Malzemeler on d.MalzemeId equals m.MalzemeId into mj
                                                      from m in mj.DefaultIfEmpty()
                                                      orderby d.ID
                                                      select new
                                                      {
                                                          MalzemeKodu = m.Kodu,
                                                          MalzemeAdi = m.Adi,
                                                          d.Miktar,
                                                          d.Brm,
                                                          d.BrmFiyati,
                                                          d.Isk1,
                                                          d.KdvOran,
                                                          d.GenelTutar,
                                                          d.Aciklama
                                                      }).ToList();
                    // Payments of the receipt in id order, each with its currency, rate, currency
                    // amount and the kasa and pos codes.
                    gridControlTahsilatlar.DataSource = erp.BelgeParcaliTahsilatlari
                        .Where(t => t.BelgeId == belgeId)
                        .OrderBy(t => t.Id)
                        .Select(t => new { t.OdemeTipiYazi, t.DovizTuruYazi, t.DovizKuru, t.DovizTutar, t.CariKasaKodu, t.CariPosKodu })
                        .ToList();
                }
                // Run after both binds, since each grid's columns exist only once its data is set.
                TutarBicimi(gridViewSatirlar);
                TutarBicimi(gridViewTahsilatlar);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Belge satırları okunamadı :" + ex.Message, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }

        private void gridViewBelgeler_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DetayGoster();
        }

        private void simpleButtonListele_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormPerakendeSatisFisleri_Load(object sender, EventArgs e)
        {
            Listele();
        }

        /// <summary>Amounts, quantities and rates are shown with two decimals.</summary>
        private static void TutarBicimi(GridView view)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in view.Columns)
            {
                // Only columns whose field name is in this list are formatted; a name a view
                // lacks, such as DovizKuru in the line grid, is simply not matched.
                if (new[] { "Net", "Kdv", "GenelToplam", "Miktar", "BrmFiyati", "Isk1", "KdvOran", "GenelTutar", "DovizKuru", "DovizTutar" }.Contains(c.FieldName))
                {
                    c.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    // N2 gives two decimals with group separators of the current culture, so
                    // 1234.5 shows as 1,234.50 under an English culture.
                    c.DisplayFormat.FormatString = "N2";
                }
            }
        }

        /// <summary>
        /// Sets up a read-only grid with no group panel; BeginInit and EndInit bracket the changes
        /// so the grid applies them together.
        /// </summary>
        private static void GridHazirla(GridControl grid, GridView view, string name)
        {
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            grid.Dock = DockStyle.Fill;
            grid.MainView = view;
            grid.Name = "gridControl" + name;
            grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
            view.GridControl = grid;
            view.Name = "gridView" + name;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
        }

        /// <summary>
        /// A top panel holds the date pickers, both starting on today, and the buttons, over a
        /// vertical split: receipts above, lines filling the lower panel with payments docked 330
        /// pixels wide on its right. panelUst and the payments grid are each added after their
        /// neighbour, so WinForms docks them first and the filled control takes the remaining
        /// space.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            panelUst.Dock = DockStyle.Top;
            panelUst.Size = new Size(1000, 48);
            panelUst.Name = "panelUst";
            dateEditBaslangic.Location = new Point(8, 14);
            dateEditBaslangic.Size = new Size(120, 20);
            dateEditBaslangic.Name = "dateEditBaslangic";
            dateEditBaslangic.EditValue = DateTime.Today;
            dateEditBitis.Location = new Point(136, 14);
            dateEditBitis.Size = new Size(120, 20);
            dateEditBitis.Name = "dateEditBitis";
            dateEditBitis.EditValue = DateTime.Today;
            simpleButtonListele.Location = new Point(264, 5);
            simpleButtonListele.Size = new Size(99, 39);
            simpleButtonListele.Name = "simpleButtonListele";
            simpleButtonListele.Text = "Listele";
            simpleButtonListele.Click += simpleButtonListele_Click;
            simpleButtonKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonKapat.Location = new Point(895, 5);
            simpleButtonKapat.Size = new Size(99, 39);
            simpleButtonKapat.Name = "simpleButtonKapat";
            simpleButtonKapat.Text = "Kapat";
            simpleButtonKapat.Click += simpleButtonKapat_Click;
            panelUst.Controls.Add(dateEditBaslangic);
            panelUst.Controls.Add(dateEditBitis);
            panelUst.Controls.Add(simpleButtonListele);
            panelUst.Controls.Add(simpleButtonKapat);
            GridHazirla(gridControlBelgeler, gridViewBelgeler, "Belgeler");
            GridHazirla(gridControlSatirlar, gridViewSatirlar, "Satirlar");
            GridHazirla(gridControlTahsilatlar, gridViewTahsilatlar, "Tahsilatlar");
            gridViewBelgeler.FocusedRowChanged += gridViewBelgeler_FocusedRowChanged;
            gridControlTahsilatlar.Dock = DockStyle.Right;
            gridControlTahsilatlar.Width = 330;
            splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(gridControlBelgeler);
            splitContainerControl1.Panel2.Controls.Add(gridControlSatirlar);
            splitContainerControl1.Panel2.Controls.Add(gridControlTahsilatlar);
            splitContainerControl1.Size = new Size(1000, 572);
            splitContainerControl1.SplitterPosition = 300;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1000, 620);
            Controls.Add(splitContainerControl1);
            Controls.Add(panelUst);
            Name = "FormPerakendeSatisFisleri";
            Text = "Perakende Satış Fişleri";
            Load += FormPerakendeSatisFisleri_Load;
            ResumeLayout(false);
        }
    }
}

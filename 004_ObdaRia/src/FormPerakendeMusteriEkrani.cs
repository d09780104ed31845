/*
 * Keeps one customer-display window in the static field aktifEkran, created on demand by Ekran and
 * reused by the three static entry points. ListeleYeni fills the grid and the totals, ParaUstuYaz
 * writes the change line and EkranTemizle resets everything; each of them swallows any exception.
 * Because ListeleYeni clears the change line, ParaUstuYaz must be called after the sale's last
 * ListeleYeni for the change to stay visible.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    /// <summary>
    /// The customer display (second screen, FormMenu.Ekran2Aktif): the lines of the sale being
    /// rung up, the total in TL and the foreign currencies, and the change after payment. One
    /// window serves the retail and the restaurant screens; the static methods open it on the
    /// second monitor (the first when there is only one) the first time they are called.
    /// </summary>
    public class FormPerakendeMusteriEkrani : XtraForm
    {
        /// <summary>
        /// This is the shared instance; it is replaced when it is null or has been disposed, for
        /// example after the window was closed.
        /// </summary>
        private static FormPerakendeMusteriEkrani aktifEkran;

        private GridControl gridControlKalemler;
        private GridView gridViewKalemler;
        private PanelControl panelControlToplam;
        private LabelControl labelControlToplam;
        private LabelControl labelControlDovizler;
        private LabelControl labelControlParaUstu;

        public FormPerakendeMusteriEkrani()
        {
            InitializeComponent();
        }

        /// <summary>The open display; a new one when none is open or it was closed.</summary>
        private static FormPerakendeMusteriEkrani Ekran()
        {
            if (aktifEkran == null || aktifEkran.IsDisposed)
            {
                aktifEkran = new FormPerakendeMusteriEkrani();
                Screen[] ekranlar = Screen.AllScreens;
                // The first non-primary screen is used; when there is none, the form keeps its
                // CenterScreen position, its default size and its border.
                Screen hedef = ekranlar.FirstOrDefault(s => !s.Primary);
                if (hedef != null)
                {
                    aktifEkran.StartPosition = FormStartPosition.Manual;
                    // The form fills the working area without a border, so the taskbar is not
                    // covered.
                    aktifEkran.Location = hedef.WorkingArea.Location;
                    aktifEkran.Size = hedef.WorkingArea.Size;
                    aktifEkran.FormBorderStyle = FormBorderStyle.None;
                }
                aktifEkran.Show();
            }
            return aktifEkran;
        }

        /// <summary>
        /// Shows the sale's lines and totals. tl, usd, eur and gbp are the grand total in each
        /// currency; diger is shown only when it is not zero; odakSatiri (1-based) is the line to
        /// highlight, 0 highlights the last line. The change line is cleared, because the sale
        /// changed.
        /// </summary>
        public static void ListeleYeni(List<BelgeKalemi> kalemler, decimal tl, decimal usd, decimal eur, decimal gbp, decimal diger, string dovizTipi, int odakSatiri)
        {
            try
            {
                FormPerakendeMusteriEkrani frm = Ekran();
                // A null list shows an empty grid.
                List<BelgeKalemi> liste = kalemler ?? new List<BelgeKalemi>();
                frm.gridControlKalemler.DataSource = liste
                    .Select(k => new
                    {
                        Urun = k.MalzemeAdi,
                        Miktar = k.Miktar,
                        Birim = k.Brm,
                        Tutar = k.DovGenelTutar
                    })
                    .ToList();
                // The column keys must match the anonymous type's property names above, so
                // renaming a property means changing these lines too.
                frm.gridViewKalemler.Columns["Urun"].Caption = "Ürün";
                frm.gridViewKalemler.Columns["Tutar"].Caption = "Tutar (" + (dovizTipi ?? "") + ")";
                frm.gridViewKalemler.Columns["Miktar"].DisplayFormat.FormatString = "N2";
                frm.gridViewKalemler.Columns["Tutar"].DisplayFormat.FormatString = "N2";
                // With 5 lines, odakSatiri 3 focuses row handle 2, while 0 or 9 falls back to
                // handle 4, the last row.
                if (liste.Count > 0)
                    frm.gridViewKalemler.FocusedRowHandle = odakSatiri > 0 && odakSatiri <= liste.Count ? odakSatiri - 1 : liste.Count - 1;

                frm.labelControlToplam.Text = "TOPLAM: " + tl.ToString("N2") + " TL";
                string dovizler = "USD: " + usd.ToString("N2") + "   EUR: " + eur.ToString("N2") + "   GBP: " + gbp.ToString("N2");
                // A zero "Diğer" amount is left off the currency line.
                if (diger != 0)
                    dovizler += "   Diğer: " + diger.ToString("N2");
                frm.labelControlDovizler.Text = dovizler;
                frm.labelControlParaUstu.Text = "";
            }
            catch
            {
                // The customer display must never stop a sale.
            }
        }

        /// <summary>Shows the change to give back, as the payment screen formatted it.</summary>
        public static void ParaUstuYaz(string paraUstu)
        {
            try
            {
                // Ekran opens the window if needed, so the change can be shown even when nothing
                // has been listed yet.
                Ekran().labelControlParaUstu.Text = "PARA ÜSTÜ: " + (paraUstu ?? "");
            }
            catch
            {
            }
        }

        /// <summary>Empties the display between sales.</summary>
        public static void EkranTemizle()
        {
            try
            {
                FormPerakendeMusteriEkrani frm = Ekran();
                frm.gridControlKalemler.DataSource = null;
                // This literal is fixed text, unlike the N2-formatted totals, which follow the
                // current culture.
                frm.labelControlToplam.Text = "TOPLAM: 0,00 TL";
                frm.labelControlDovizler.Text = "";
                frm.labelControlParaUstu.Text = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// The grid fills the space above a 144-pixel bottom panel that holds the total, currency
        /// and change labels, all in large fonts for reading at a distance.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControlKalemler = new GridControl();
            this.gridViewKalemler = new GridView();
            this.panelControlToplam = new PanelControl();
            this.labelControlToplam = new LabelControl();
            this.labelControlDovizler = new LabelControl();
            this.labelControlParaUstu = new LabelControl();
            ((ISupportInitialize)(this.gridControlKalemler)).BeginInit();
            ((ISupportInitialize)(this.gridViewKalemler)).BeginInit();
            this.panelControlToplam.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlKalemler
            // 
            this.gridControlKalemler.Dock = DockStyle.Fill;
            this.gridControlKalemler.MainView = this.gridViewKalemler;
            this.gridControlKalemler.Name = "gridControlKalemler";
            this.gridControlKalemler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewKalemler });
            // 
            // gridViewKalemler
            // 
            this.gridViewKalemler.GridControl = this.gridControlKalemler;
            this.gridViewKalemler.Name = "gridViewKalemler";
            this.gridViewKalemler.OptionsBehavior.Editable = false;
            this.gridViewKalemler.OptionsView.ShowGroupPanel = false;
            this.gridViewKalemler.OptionsView.ShowIndicator = false;
            this.gridViewKalemler.RowHeight = 32;
            this.gridViewKalemler.Appearance.Row.Font = new Font("Tahoma", 14F);
            this.gridViewKalemler.Appearance.Row.Options.UseFont = true;
            // 
            // labelControlToplam
            // 
            this.labelControlToplam.Appearance.Font = new Font("Tahoma", 28F, FontStyle.Bold);
            this.labelControlToplam.Appearance.ForeColor = Color.DarkGreen;
            this.labelControlToplam.Appearance.Options.UseFont = true;
            this.labelControlToplam.Appearance.Options.UseForeColor = true;
            this.labelControlToplam.Location = new Point(12, 8);
            this.labelControlToplam.Name = "labelControlToplam";
            this.labelControlToplam.Text = "TOPLAM: 0,00 TL";
            // 
            // labelControlDovizler
            // 
            this.labelControlDovizler.Appearance.Font = new Font("Tahoma", 14F);
            this.labelControlDovizler.Appearance.Options.UseFont = true;
            this.labelControlDovizler.Location = new Point(14, 62);
            this.labelControlDovizler.Name = "labelControlDovizler";
            this.labelControlDovizler.Text = "";
            // 
            // labelControlParaUstu
            // 
            this.labelControlParaUstu.Appearance.Font = new Font("Tahoma", 24F, FontStyle.Bold);
            this.labelControlParaUstu.Appearance.ForeColor = Color.DarkRed;
            this.labelControlParaUstu.Appearance.Options.UseFont = true;
            this.labelControlParaUstu.Appearance.Options.UseForeColor = true;
            this.labelControlParaUstu.Location = new Point(12, 96);
            this.labelControlParaUstu.Name = "labelControlParaUstu";
            this.labelControlParaUstu.Text = "";
            // 
            // panelControlToplam
            // 
            this.panelControlToplam.Controls.Add(this.labelControlToplam);
            this.panelControlToplam.Controls.Add(this.labelControlDovizler);
            this.panelControlToplam.Controls.Add(this.labelControlParaUstu);
            this.panelControlToplam.Dock = DockStyle.Bottom;
            this.panelControlToplam.Name = "panelControlToplam";
            this.panelControlToplam.Size = new Size(800, 144);
            // 
            // FormPerakendeMusteriEkrani
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.gridControlKalemler);
            this.Controls.Add(this.panelControlToplam);
            this.Name = "FormPerakendeMusteriEkrani";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Müşteri Ekranı";
            ((ISupportInitialize)(this.gridControlKalemler)).EndInit();
            ((ISupportInitialize)(this.gridViewKalemler)).EndInit();
            this.panelControlToplam.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

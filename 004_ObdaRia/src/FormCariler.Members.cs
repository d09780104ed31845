using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia
{
    public partial class FormCariler : XtraForm
    {
        private static FormCariler newCariler;
        /// <summary>
        /// The CariId chosen in picker mode. Static because ShowBox reads it after the modal form
        /// has closed; reset on every ShowBox call, so a form closed without a choice gives 0.
        /// </summary>
        private static int RehberDonenCariid;
        /// <summary>Set when the layout was reset, so closing does not save the old one back.</summary>
        private bool GridLayoutKaydedilmeyecek;
        /// <summary>True while Load fills the guide combo, so its change event does nothing yet.</summary>
        private bool RehberAciliyor;
        private int seciliindexsatiri;

        public FormCariler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With Secmekicinac the list opens modal with the select button and returns the CariId of
        /// the chosen customer (0 when closed without a choice); otherwise it opens modeless as a
        /// plain list and 0 comes back at once.
        /// </summary>
        public static int ShowBox(string text, bool Secmekicinac)
        {
            RehberDonenCariid = 0;
            try
            {
                newCariler = new FormCariler();
                if (text != "")
                {
                    newCariler.Text = text;
                }
                if (Secmekicinac)
                {
                    newCariler.buttonSecveKapat.Visible = true;
                    newCariler.buttonSecveKapat.Text = "Seç";
                    // Owned by the active form, so it stays over the sale screen that opened it.
                    IWin32Window sahip = Form.ActiveForm;
                    if (sahip != null)
                        newCariler.ShowDialog(sahip);
                    else
                        newCariler.ShowDialog();
                    return RehberDonenCariid;
                }
                newCariler.Show();
                return 0;
            }
            catch (Exception hata)
            {
                FormMesaj.ShowBox(hata.ToString(), "Hata Oluştu", 30, Color.Red, FormMesaj.MesajTuru.Hata);
                return 0;
            }
        }

        private void FormCariler_Load(object sender, EventArgs e)
        {
            RehberAciliyor = true;
            try
            {
                // Index 0 and 1 are the built-in guides; the company's custom guides follow.
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    foreach (var rehber in erp.OzelRehber.Where(r => r.SirketKodu == FormMenu.SirketNo).OrderBy(r => r.RehberAdi).ToList())
                        comboBoxEditOzelRehber.Properties.Items.Add(rehber.RehberAdi);
                }
            }
            catch { }
            // The last guide chosen on this form is kept per form in the registry.
            int secili = 0;
            int.TryParse(regeditislem.reg_oku(@"Software\EvroRel\ErpEntity\OzelRehber", this.Name), out secili);
            comboBoxEditOzelRehber.SelectedIndex = secili >= 0 && secili < comboBoxEditOzelRehber.Properties.Items.Count ? secili : 0;
            RehberAciliyor = false;
            listele();
            gridlayoutduzenle(false);
        }

        /// <summary>
        /// Fills the grid with the customers of the active company and their balance (debit minus
        /// credit of their movements), keeping the focused row where it was.
        /// </summary>
        public void listele()
        {
            EmptyDelegate doldur = delegate ()
            {
                try { seciliindexsatiri = gridViewliste.FocusedRowHandle; } catch { }
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    string sirket = FormMenu.SirketNo;
                    var cariler = erp.Cariler.Where(c => c.SirketKodu == sirket).OrderBy(c => c.Adi)
                        .Select(c => new { c.CariId, c.Kodu, c.Adi, c.GrupKodu, c.Il, c.Ilce, c.Tel1, c.CepTel, c.VergiNo, c.Aktif }).ToList();
                    Dictionary<int, decimal> bakiyeler = erp.CariHareketleri.Where(h => h.CariId != null)
                        .GroupBy(h => h.CariId)
                        .Select(g => new { CariId = g.Key, Bakiye = g.Sum(h => (h.Borc ?? 0) - (h.Alacak ?? 0)) })
                        .ToList()
                        .ToDictionary(b => b.CariId.Value, b => b.Bakiye);

                    DataTable dt = cariler.Select(c => new
                    {
                        c.CariId, c.Kodu, c.Adi, c.GrupKodu, c.Il, c.Ilce, c.Tel1, c.CepTel, c.VergiNo,
                        Bakiye = bakiyeler.TryGetValue(c.CariId, out decimal bakiye) ? bakiye : 0m,
                        c.Aktif
                    }).LINQToDataTable();
                    gridControlListe.DataSource = dt;
                }
                try { gridViewliste.FocusedRowHandle = seciliindexsatiri; } catch { }
            };
            try
            {
                this.Invoke(doldur);
            }
            catch (Exception hata)
            {
                FormMesaj.ShowBox("Cariler Listelenemedi! Hata Detayı :" + hata, "Hata.", 30, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Saves (save true) or restores the grid layout under the same key the reset menu item
        /// removes: grid name, plus the custom guide from index 2 on, plus the culture when it is
        /// not "tr". Kept in KullaniciRehberGorunum when layouts are kept in SQL, else in the
        /// registry.
        /// </summary>
        private void gridlayoutduzenle(bool save)
        {
            string ozelKullaniciDeposu = "";
            if (comboBoxEditOzelRehber.SelectedIndex > 1)
                ozelKullaniciDeposu = comboBoxEditOzelRehber.Text;
            if (FormMenu.Culture != "tr")
                ozelKullaniciDeposu += FormMenu.Culture;
            string GridNameYeni = gridControlListe.Name + ozelKullaniciDeposu;
            string key = "HKEY_CURRENT_USER\\Software\\EvroRel\\ErpEntity\\GridReportLayout\\" + this.Name + GridNameYeni;
            var OptionsLayout = new DevExpress.Utils.OptionsLayoutGrid();
            OptionsLayout.Reset();
            OptionsLayout.Columns.StoreAllOptions = true;
            OptionsLayout.StoreAllOptions = true;
            try
            {
                if (!FormMenu.FormRehberGorunumleriniSqldeSakla)
                {
                    if (save)
                        gridViewliste.SaveLayoutToRegistry(key, OptionsLayout);
                    else
                        gridViewliste.RestoreLayoutFromRegistry(key, OptionsLayout);
                    return;
                }
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    int kullaniciId = FormMenu.AktifKullanici.ID;
                    var kayit = erp.KullaniciRehberGorunum.Where(x => x.FormName == this.Name && x.GridName == GridNameYeni && x.KullaniciId == kullaniciId)
                        .OrderByDescending(x => x.Id).FirstOrDefault();
                    if (save)
                    {
                        System.IO.MemoryStream stream = new System.IO.MemoryStream();
                        gridViewliste.SaveLayoutToStream(stream, OptionsLayout);
                        if (kayit == null)
                        {
                            kayit = new KullaniciRehberGorunum { FormName = this.Name, GridName = GridNameYeni, KullaniciId = kullaniciId };
                            erp.KullaniciRehberGorunum.Add(kayit);
                        }
                        kayit.LayoutStream = stream.ToArray();
                        kayit.Versiyon = FormMenu.ProgramVersiyonu;
                        erp.SaveChanges();
                    }
                    else if (kayit != null && kayit.LayoutStream != null)
                    {
                        gridViewliste.RestoreLayoutFromStream(new System.IO.MemoryStream(kayit.LayoutStream), OptionsLayout);
                    }
                }
            }
            catch { }
        }

        private void FormCariler_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!GridLayoutKaydedilmeyecek)
                gridlayoutduzenle(true);
        }

        private void comboBoxEditOzelRehber_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RehberAciliyor == false)
            {
                regeditislem.reg_yaz(@"Software\EvroRel\ErpEntity\OzelRehber", this.Name, comboBoxEditOzelRehber.SelectedIndex.ToString());
                gridlayoutduzenle(false);
            }
        }

        /// <summary>
        /// Opens the focused customer's card (FormCariYeni); with no row focused it opens an empty
        /// card for a new customer. The list is refreshed when the card closes.
        /// </summary>
        private void müşteriİncelemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int cariId = 0;
            if (gridViewliste.FocusedRowHandle > -1)
                cariId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "CariId"));
            FormCariYeni frm = new FormCariYeni();
            frm.gelenid = cariId;
            frm.FormClosed += (s, a) => listele();
            if (this.Modal)
            {
                frm.ShowDialog(this);
                return;
            }
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        private void gridViewliste_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (buttonSecveKapat.Visible)
                    buttonSecveKapat.PerformClick();
                else
                    müşteriİncelemeToolStripMenuItem.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape) { Close(); }
            else if (e.KeyCode == Keys.F5) { listele(); }
        }

        /// <summary>In picker mode a double click selects; in the plain list it opens the card.</summary>
        private void gridViewliste_DoubleClick(object sender, EventArgs e)
        {
            if (buttonSecveKapat.Visible)
                buttonSecveKapat.PerformClick();
            else
                müşteriİncelemeToolStripMenuItem.PerformClick();
        }

        private void buttonSecveKapat_Click(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    RehberDonenCariid = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "CariId"));
                }
                catch { }
            }
            Close();
        }
    }
}

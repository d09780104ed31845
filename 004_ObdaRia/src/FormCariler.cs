/*
 * Resets a user's saved grid layout and routes navigation-bar links to menu items. The reset
 * handler builds the layout key from the grid name, the chosen custom guide and the culture. When
 * layouts are kept in SQL, it deletes that user's newest matching record, notifies the user and
 * closes the form. The two navigation links fire existing menu items through PerformClick, so each
 * shares its menu item's handler. Dispose releases designer components before the base form.
 */
using DevExpress.BarCodes;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ErpEntityLibrary;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdaRia.Class;
using ObdaRia.XtraForms;
using Quantum_Fast_Sell.Class;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing.Design;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml.Linq;
using static System.Windows.Forms.AxHost;

namespace ObdaRia
{
    public partial class FormCariler : DevExpress.XtraEditors.XtraForm
    {
        #region Diğer Events
        private void sıfırlaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context lives only for this handler, and the using block disposes it on every
            // return path.
            using (Erp_EntitiyEntities _context = new Erp_EntitiyEntities())
            {
                string GridNameYeni;
                string ozelKullaniciDeposu = "";
                // Only entries from index 2 onward add their text to the key, so the first two
                // entries share the plain grid name.
                if (comboBoxEditOzelRehber.SelectedIndex > 1)
                {
                    ozelKullaniciDeposu = comboBoxEditOzelRehber.Text.ToString();
                }
                // Any culture except "tr" is appended, so each language keeps its own layout key.
                // For example, combo text "X" with culture "en" gives "gridControlListeXen".
                if (FormMenu.Culture != "tr")
                {
                    ozelKullaniciDeposu += FormMenu.Culture;
                }
                GridNameYeni = gridControlListe.Name + ozelKullaniciDeposu;
                // When the SQL flag is off, the handler does nothing beyond opening and disposing
                // the context.
                if (FormMenu.FormRehberGorunumleriniSqldeSakla == true)
                {
                    try
                    {
                        // The query takes only the record with the highest Id, so older duplicates
                        // for the same key stay in the table.
                        var layount = _context.KullaniciRehberGorunum.Where(kayit => kayit.FormName == this.Name &&
                        kayit.GridName == GridNameYeni &&
                        kayit.KullaniciId == FormMenu.AktifKullanici.ID)
                        .OrderByDescending(kayit => kayit.Id).FirstOrDefault();
                        if (layount != null)
                            _context.KullaniciRehberGorunum.Remove(layount);
                        // This also runs when no record was found, and then there is nothing to
                        // write.
                        _context.SaveChanges();
                        // The flag is set before the form closes.
                        GridLayoutKaydedilmeyecek = true;
                        FormMesaj.ShowBox("Rehber Sıfırlandı.Yeniden Başlatın.", "Rehber Sıfırlandı.", 99, FormMesaj.MesajTuru.Ok);
                        this.Close();
                        return;
                    }
                    catch (Exception ex)
                    {
                        // A failure in the query or the save shows the full exception text, and
                        // the form stays open.
                        FormMesaj.ShowBox(ex.ToString(), "Hata oluştu ", 99, FormMesaj.MesajTuru.Hata);
                        return;
                    }
                }
            }
        }
        private void diğerKullanıcılaraTransferEtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }
        private void etiketYazdırToolStripMenuItem_Click(object sender, EventArgs e)
        {   
        }
        private void cariDetaylıGecikmeFaizHesaplamaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion;

        private void navBarItemExtre_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Fires the menu item's Click, so this link and the menu item run the same code.
            hesapExtresiToolStripMenuItem.PerformClick();
        }

        private void ödemeRaporuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void navBarItemMusteriIncele_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            müşteriİncelemeToolStripMenuItem.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no components, hence the check.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }





}

/*
 * Event handlers for the materials form, covering menu items, the list grid, the class tree, the
 * custom guide combo box, nav bar links, a spin editor and a splash timer. Most row actions read
 * the focused or selected rows' MalzemeId from gridViewliste, load the matching entity through a
 * short-lived Erp_EntitiyEntities context, change and save it, then call listele() to refresh. The
 * layout reset builds its lookup key from the form name, an "H" suffix when gelenhizmet is true,
 * the selected custom guide and any non-Turkish culture. While RehberAciliyor is true, the combo
 * box and performance-mode handlers skip their refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Dynamic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Resources;
using System.Net.NetworkInformation;
using Kutuphanem;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System.Management; 
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraRichEdit;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraBars;
using ErpEntityLibrary;
using System.Data.Entity;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Accessibility;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.Data;
using System.Security.Policy;
using DevExpress.Utils;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.Management;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using System.Drawing.Printing;
using DevExpress.LookAndFeel;
using Kutuphanem.Windows.WinForms;
using System.ServiceModel; 
using DevExpress.XtraLayout;



using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.LookAndFeel;
using Kutuphanem;
using ErpEntityLibrary;
using System.Runtime.Remoting.Contexts;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraTreeList.StyleFormatConditions;
using System.Net.Http;
using Newtonsoft.Json;

namespace ObdaRia
{
    public partial class FormMalzemeler : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Deletes the current user's stored grid layout for this form, then shows a message and
        /// closes the form. It does this only when FormMenu.FormRehberGorunumleriniSqldeSakla is
        /// true; otherwise the click has no effect.
        /// </summary>
        private void rehberDüzeniSıfırlaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string HizmetEki = "";
            string GridNameYeni;

            using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {

                if (FormMenu.FormRehberGorunumleriniSqldeSakla)
                {
                    try
                    {
                        HizmetEki = "";

                        // The "H" suffix keeps layout rows saved while gelenhizmet is true
                        // separate from the plain form's rows.
                        if (gelenhizmet)
                        {
                            HizmetEki = "H";
                        }

                        string kapaksekl1;
                        kapaksekl1 = "";

                        // Indexes 0 and 1 add no suffix; from index 2 on, "Er" plus the combo text
                        // is appended. Example: text "A" at index 3 with culture "en" gives
                        // "gridControlListeErAen", while index 0 with culture "tr" gives just
                        // "gridControlListe".
                        if (comboBoxEditOzelRehber.SelectedIndex > 1)
                        {
                            kapaksekl1 = "Er" + comboBoxEditOzelRehber.Text.ToString();
                        }

                        if (FormMenu.Culture != "tr")
                        { kapaksekl1 = kapaksekl1 + FormMenu.Culture; }

                        GridNameYeni = gridControlListe.Name + kapaksekl1;

                        // Filters on form, grid and user and takes the highest Id, so if
                        // duplicates exist, each click removes only the newest one.
                        var gorunum = erp.KullaniciRehberGorunum.Where(kayit => kayit.FormName == this.Name + HizmetEki && kayit.GridName == GridNameYeni && kayit.KullaniciId == FormMenu.AktifKullanici.ID).OrderByDescending(kayit => kayit.Id).FirstOrDefault();

                        if (gorunum != null)
                        {
                            erp.KullaniciRehberGorunum.Remove(gorunum);
                        }

                        // Runs even when nothing matched, in which case nothing is written.
                        erp.SaveChanges();


                        // Set before Close() so that anything reading the flag during closing
                        // already sees true; keep this order.
                        GridLayoutKaydedilmeyecek = true;

                        FormMesaj.ShowBox("Rehber Sıfırlandı.Yeniden Başlatın.", "Rehber Sıfırlandı.", 99, FormMesaj.MesajTuru.Ok);

                        Close();

                        // The return sits inside the try block; on any exception the catch shows
                        // the full exception text and the form stays open.
                        return;
                    }
                    catch (Exception hata)
                    {
                        FormMesaj.ShowBox(hata.ToString(), "Hata oluştu ", 99, FormMesaj.MesajTuru.Hata);


                    }

                }


            }

        }





        /// <summary>
        /// Toggles the material class tree panel and stores the choice on the user row through the
        /// shared FormMenu.erpsistem context. The tree is loaded before the panel is shown; hiding
        /// leaves only Panel2 visible.
        /// </summary>
        private void malzemeSınıfAğacınıGösterGizleToolStripMenuItem_Click(object sender, EventArgs e)
        {

            var kullanıcı = FormMenu.erpsistem.Kullanicilar.Where(kul => kul.ID == FormMenu.AktifKullanici.ID).FirstOrDefault();

            if (kullanıcı.MalzemeSinifAgaciniGoster == true)
            {
                kullanıcı.MalzemeSinifAgaciniGoster = false;
                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
                FormMenu.erpsistem.SaveChanges();
            }
            else
            {
                SinifAgaciListele();
                kullanıcı.MalzemeSinifAgaciniGoster = true;
                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                FormMenu.erpsistem.SaveChanges();
            }
            // Puts the tracked entity back into FormMenu.AktifKullanici so the in-memory user
            // carries the flag just saved.
            FormMenu.AktifKullanici = kullanıcı;
        }



        /// <summary>
        /// Every focus change in the class tree refreshes the material list.
        /// </summary>
        private void treeListSinifAgaci_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            listele();
        }

        private void gridControlListe_Click(object sender, EventArgs e)
        {

        }



        private void checkEditPerformansmodu_CheckedChanged(object sender, EventArgs e)
        {

            if (RehberAciliyor == false)
            {
                listele();
            }
        }

        private void masrafDağılımToplamlarıToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void projeToplamlarıToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs the permission check for this form name with -1 to pass. It then sets Aktif to
        /// true on the focused material, saves, logs and refreshes. Any exception is swallowed, so
        /// a failure leaves the list unchanged and shows no message.
        /// </summary>
        private void kullaımdaAktifToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Erp.MenuSilmeYetkileriniKontrolEt(this.Name, -1) == false)
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", "Yetki Sorunu.", FormMesaj.MesajTuru.Hata);
                return;
            }


            // A handle of -1 or below means no data row is focused, so nothing happens.
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    int id = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId").ToString());
                    ErpEntityLibrary.Erp_EntitiyEntities erp = new ErpEntityLibrary.Erp_EntitiyEntities();
                    ErpEntityLibrary.Malzeme aktarim = erp.Malzemeler.Where(p => p.MalzemeId == id).FirstOrDefault();
                    aktarim.Aktif = true;
                    erp.SaveChanges();
                    Erp.LogEkle("Malzeme Değiştirdi. Malzeme Adı : " + aktarim.Adi,"Malzeme Değiştirdi. Kullanıma Aldı Malzeme Adı : " + aktarim.Adi + " Kodu" + aktarim.Kodu, 1, 0, aktarim.MalzemeId, false, true, false);
                    listele();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same flow as the activation handler, but it sets Aktif to false. The log entry is added
        /// before SaveChanges here, whereas the other handler adds it after.
        /// </summary>
        private void kullanımDışıPasifYapToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Erp.MenuSilmeYetkileriniKontrolEt(this.Name, -1) == false)
            {
                FormMesaj.ShowBox("Yetkiniz Yok!", "Yetki Sorunu.", FormMesaj.MesajTuru.Hata);
                return;
            }

            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    int id = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId").ToString());
                    ErpEntityLibrary.Erp_EntitiyEntities erp = new ErpEntityLibrary.Erp_EntitiyEntities();
                    ErpEntityLibrary.Malzeme aktarim = erp.Malzemeler.Where(p => p.MalzemeId == id).FirstOrDefault();
                    aktarim.Aktif = false;
                    Erp.LogEkle("Malzeme Değiştirdi. Malzeme Adı : " + aktarim.Adi , "Malzeme Değiştirdi. Kullanım Dışına Aldı Malzeme Adı : " + aktarim.Adi + " Kodu" + aktarim.Kodu, 1, 0, aktarim.MalzemeId, false, true, false);
                    erp.SaveChanges();
                    listele();
                }
                catch
                {
                }
            }
        }
    

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows the focused material's first image in pictureBoxUrunResmi. The picture is cleared
        /// when no data row is focused, no image row exists, img1 is null or any step throws.
        /// </summary>
        private void gridViewliste_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

           

            using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {

                if (gridViewliste.FocusedRowHandle > -1)
                {
                    try
                    {
                        // resimid is a form field and is assigned before the lookup, so it holds
                        // the focused id even when no image is found.
                        resimid = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId").ToString());

                        // Only the first matching image row is used; any other rows for the same
                        // material are ignored.
                        var resim = erp.MalzemeResimleri.Where(malzemeresim => malzemeresim.MalzemeId == resimid).FirstOrDefault();

                        if (resim != null)
                        {
                            if (resim.img1 != null)
                            {
                                 pictureBoxUrunResmi.Image = Kutuphanem.EntityGerecleri.ByteToImage(resim.img1);
                            }
                            else
                            {
                                pictureBoxUrunResmi.Image = null;
                            }


                           
                        }
                        else 
                        {
                          pictureBoxUrunResmi.Image = null;
                        }

                    }
                    catch
                    {
                        pictureBoxUrunResmi.Image = null;
                    }

                }
                else
                {
                    pictureBoxUrunResmi.Image = null;
                }

            }


            

       
        }

        private void kullanıcıKayıtBilgisiToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (gridViewliste.FocusedRowHandle > -1)
            {
                int id = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "MalzemeId").ToString());

                ErpEntityLibrary.Erp_EntitiyEntities erp = new ErpEntityLibrary.Erp_EntitiyEntities();

                // Ids of zero or below skip the lookup.
                if (id > 0)
                {
                    ErpEntityLibrary.Malzeme Malzeme1 = erp.Malzemeler.Where(p => p.MalzemeId == id).FirstOrDefault();

                }

            }


        }




        /// <summary>
        /// Escape closes the form. Handled and SuppressKeyPress keep the key from reaching other
        /// controls.
        /// </summary>
        private void FormMalzemeler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                // When buttonSecveKapat is visible, DialogResult is set to Cancel before closing,
                // so a caller waiting on ShowDialog receives Cancel.
                if (buttonSecveKapat.Visible)
                {
                    DialogResult = DialogResult.Cancel;
                }

                Close();
            }
        }

        private void seçilenlereHızlıEtiketBarkodYazToolStripMenuItem_Click(object sender, EventArgs e)
        {

            foreach (int i in gridViewliste.GetSelectedRows())
            {
                try
                {
                    int id = Convert.ToInt32(gridViewliste.GetRowCellValue(i, "MalzemeId").ToString());
                }
                catch
                {
                }
            }


        }

        private void üretimİşEmriHareketlerToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Writes the selected index under a registry key named after the form, then refreshes.
        /// While RehberAciliyor is true, neither the write nor the refresh happens.
        /// </summary>
        private void comboBoxEditOzelRehber_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RehberAciliyor == false)
            {
                Kutuphanem.regeditislem.reg_yaz(@"Software\EvroRel\ErpEntity\OzelRehber", this.Name, comboBoxEditOzelRehber.SelectedIndex.ToString());
                listele();
            }

        }

        private void rehberDüzenleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the same threshold as the layout key: only indexes above 1 name a real custom
            // guide, which is matched by company code and guide name.
            if (comboBoxEditOzelRehber.SelectedIndex > 1)
            {

                using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
                {


                    string rehberadi = comboBoxEditOzelRehber.Text;
                    var rehber = erp.OzelRehber.Where(r => r.SirketKodu == FormMenu.SirketNo && r.RehberAdi == rehberadi).FirstOrDefault();

                }
            }
        }

        private void comboBoxEditOzelRehber_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the current grid layout through gridlayoutduzenle, passing true.
        /// </summary>
        private void görünümüKaydetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gridlayoutduzenle(true);
        }

        /// <summary>
        /// Closes the splash form on each tick; any exception from closing is ignored.
        /// </summary>
        private void timerSplashKapat_Tick(object sender, EventArgs e)
        {

            try
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }
            catch
            {

            }
        }

        private void ürünAğacınıGösterToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

       
        /// <summary>
        /// Forwards to the menu item with PerformClick, so the nav bar link and the menu share one
        /// handler.
        /// </summary>
        private void navBarItem2_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            hızlıEtiketVeBarkodYazdırmaToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Forwards to the label printing menu item through PerformClick.
        /// </summary>
        private void navBarItem1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            etiketYazdırmaToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Calls EtiketYaz(true, id) once per selected row. A row whose id cannot be read, or whose
        /// printing throws, is skipped and the loop goes on.
        /// </summary>
        private void navBarItemTopluHizlietkietyaz_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            foreach (int i in gridViewliste.GetSelectedRows())
            {
                try
                {
                    int id = Convert.ToInt32(gridViewliste.GetRowCellValue(i, "MalzemeId").ToString());
                    EtiketYaz(true, id);
                }
                catch
                {
                }
            }
        }



        /// <summary>
        /// Stores the copy count on the report layout linked to this user's default design for
        /// Modul 1 and Tur 1. If either record is missing, SaveChanges writes nothing.
        /// </summary>
        private void spinEditKopyaSayisi_EditValueChanged(object sender, EventArgs e)
        {
            using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                var hareket = erp.KullaniciDizaynOndegerleri.Where(h => h.KullId == FormMenu.AktifKullanici.ID && h.Modul == 1 && h.Tur == 1).FirstOrDefault();


                if (hareket != null)
                {


                    var dizayn = erp.ReportsLayout.Where(reports => reports.ID == hareket.DizaynId).FirstOrDefault();

                    if (dizayn != null)
                    {
                        try
                        {
                            // Example: an EditValue of 3 stores 3. A null value throws on
                            // ToString, and "2.5" makes Convert.ToInt32 throw a FormatException;
                            // both cases store 1.
                            dizayn.KopyaSayisi = Convert.ToInt32(spinEditKopyaSayisi.EditValue.ToString());
                        }
                        catch
                        {
                            dizayn.KopyaSayisi = 1;
                        }
                    }
                }
               



                erp.SaveChanges();
            }
        }

        /// <summary>
        /// Disposes the designer components container when called from Dispose(), then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

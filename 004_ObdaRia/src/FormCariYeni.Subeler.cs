/*
 * Drives part of a customer account form: keyboard shortcuts, image file picks, the branch grid,
 * account and risk totals, field toggles and stored documents. SubeListele reads the CariSube rows
 * for the current record id (gelenid) and company (FormMenu.SirketNo), binds them to
 * gridControlSubeListe and tries to keep the previously focused row. Deleting a branch first
 * counts the Belgeler rows that reference it and removes it only when none exist and the user
 * confirms, then reloads the list through SubeListele. Changes to the year or the risk limit
 * recompute totals through BorcAlacakToplamlari or the risk methods. Stored document bytes are
 * opened by writing them to the temp folder and starting the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using System.Net.Http;
using DevExpress.XtraEditors;
using System.IO;
using System.Diagnostics;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using ErpEntityLibrary;
using Kutuphanem;
namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {

        private void buttonResim1FarkliKaydet_Click(object sender, EventArgs e)
        {
        }

        private void buttonResim1Yukle_Click(object sender, EventArgs e)
        {
           
        }

        private void buttonResim1Sil_Click(object sender, EventArgs e)
        {

        }

        private void buttonResim2Yukle_Click(object sender, EventArgs e)
        {
           
        }

        private void buttonResim2FarkliKaydet_Click(object sender, EventArgs e)
        {
          
        }

        private void buttonResim2Sil_Click(object sender, EventArgs e)
        {
            
        }

        private void resimacfiledylg_FileOk(object sender, CancelEventArgs e)
        {
            // FileOk is raised only when the user accepts a file, so the picture changes only
            // then; setting ImageLocation makes the PictureBox load the image from that path.
            pictureBox1.ImageLocation = resimacfiledylg.FileName;
        }

        private void resimacfiledylg2_FileOk(object sender, CancelEventArgs e)
        {
            pictureBox2.ImageLocation = resimacfiledylg2.FileName;
        }

      

      

        private void buttonEditGrup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
         
        }

        private void buttonEditAltGrup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
          
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {

        }




        private void yeniNumaraVerToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void FormCariYeni_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every closing attempt, whatever the close reason, passing true to
            // gridlayoutduzenle.
            gridlayoutduzenle(true);
        }

        private void FormCariYeni_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 saves, while F3 and Escape both close; PerformClick routes through the buttons'
            // own click handlers, so shortcuts and clicks behave the same.
            if (e.KeyCode == Keys.F2)
            {
                simpleButtonKaydet.PerformClick();
            }
            else if (e.KeyCode == Keys.F3)
            {
                simpleButtonKapat.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                simpleButtonKapat.PerformClick();
            }
            // This check runs apart from the if/else chain above, for every key. KeyData includes
            // modifiers, so only a bare Enter matches, and it is turned into a Tab that moves
            // focus to the next control, unless memoda is set.
            if (e.KeyData == Keys.Return && !memoda)
                SendKeys.Send("{TAB}");

        }

        private void yeniNumaraVerToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The counter for module Cari with 210 is advanced first and then read back, so the
            // code box gets the number after the increment.
            Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 210);
            textEditKodu.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 210);
        }

        private void merkezBuradaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region Subeler

        /// <summary>
        /// When gelenid is 0 or less, the query is skipped and an empty DataTable with no columns
        /// is bound, which clears the grid.
        /// </summary>
        public void SubeListele()
        {
            try
            {
                // The focused handle is kept in the field seciliindexsatiri so focus can be put
                // back after the grid is rebound below.
                seciliindexsatiri = gridViewliste.FocusedRowHandle;
            }
            catch 
            {


            }

            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                DataTable dt = new DataTable();
                if (gelenid > 0)
                {
                    // Filtering on both CariId and SirketKodu keeps branches of the same account
                    // from other companies out of the list; rows are ordered by Adi.
                    var sorgu = (from carihar in erp.CariSube
                                 where carihar.CariId == gelenid && carihar.SirketKodu == FormMenu.SirketNo
                                 select carihar into carisube
                                 orderby carisube.Adi
                                 select new
                                 {
                                     Adi = carisube.Adi,
                                     Kodu = carisube.Kodu,
                                     Adres = carisube.Adres,
                                     Fax = carisube.Fax,
                                     CariSubeId = carisube.CariSubeId,
                                     CepTel = carisube.CepTel,
                                     Email = carisube.Email,
                                     Facebook = carisube.Facebook,
                                     GrupKodu = carisube.GrupKodu,
                                     Il = carisube.Il,
                                     Ilce = carisube.Ilce,
                                     IlceKodu = carisube.IlceKodu,
                                     Ilgili = carisube.Ilgili,
                                     IlKodu = carisube.IlKodu,
                                     KonumLatitude = carisube.KonumLatitude,
                                     KonumLongitude = carisube.KonumLongitude,
                                     Not1 = carisube.Not1,
                                     Not2 = carisube.Not2,
                                     EfaturaPkEtiketi = carisube.EfaturaPkEtiketi,
                                     EfaturaGbEtiketi = carisube.EfaturaGbEtiketi,
                                     EfaturaSenaryoText = carisube.EfaturaSenaryoText,
                                     EIrsaliyeGbEtiketi = carisube.EIrsaliyeGbEtiketi,
                                     EIrsaliyePkEtiketi = carisube.EIrsaliyePkEtiketi,
                                     EIrsaliyeSenaryoText = carisube.EIrsaliyeSenaryoText,
                                 }).ToList();
                    // LINQToDataTable is called on the projected list; the delete and double-click
                    // handlers read the "CariSubeId" column by name, so that field must stay in
                    // the projection.
                    dt = sorgu.LINQToDataTable();
                }
                gridControlSubeListe.DataSource = dt;
                try
                {
                    // If this assignment throws, the previous handle is tried, then the last row.
                    // Example: with handle 2 stored, handle 1 is tried next, and then
                    // dt.Rows.Count - 1.
                    gridViewliste.FocusedRowHandle = seciliindexsatiri;
                }
                catch
                {
                    try
                    {
                        gridViewliste.FocusedRowHandle = seciliindexsatiri - 1;
                    }
                    catch
                    {

                        gridViewliste.FocusedRowHandle = dt.Rows.Count - 1;
                    }

                }
            }
        }

        #endregion
        private void simpleButtonYerYeni_Click(object sender, EventArgs e)
        {

        }

        private void simpleButtonYerDuzenle_Click(object sender, EventArgs e)
        {

        }

        private void simpleButtonYerSil_Click(object sender, EventArgs e)
        {
            // Only non-negative row handles are handled here; negative handles are skipped.
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    // The id is read from the focused row's CariSubeId cell through its string
                    // form; a failure here is reported by the outer catch.
                    int secilisatirid = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "CariSubeId").ToString());

                    try
                    {
                        // A new context is created for each delete click.
                        Erp_EntitiyEntities db = new Erp_EntitiyEntities();
                        if (secilisatirid > 0)
                        {
                            var kayit = db.CariSube.Where(p => p.CariSubeId == secilisatirid).FirstOrDefault();
                            // This query runs only when counted; Count is called once in the test
                            // and again in the message, so each is a separate database count.
                            var hareket = db.Belgeler.Where(h => h.CariSubeId == secilisatirid);
                            // A branch can be deleted only when no Belgeler row references it;
                            // otherwise the user is shown how many do.
                            if (hareket.Count() == 0)
                            {
                                // Deletion proceeds only when the returned answer equals "1".
                                string cevap = FormMesaj.ShowBox(kayit.Adi + " İsimli Cari Şube Kartı Silinsinmi?", "Dikkat ?", 100, Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru);
                                if (cevap == "1")
                                {
                                    db.CariSube.Remove(kayit);
                                    // SaveChanges commits the removal before SubeListele reloads
                                    // the grid from the database, so the reloaded list no longer
                                    // contains the branch.
                                    db.SaveChanges();
                                    SubeListele();
                                }
                            }
                            else
                            {
                                FormMesaj.ShowBox("Cari Şubesi " + hareket.Count().ToString() + " Adet Hareket Görmüş Silinemez!", "Cari Şube Hareket Görmüş!", 100, Color.Red, FormMesaj.MesajTuru.Hata);
                                // The list is reloaded here as well, after the message is closed.
                                SubeListele();
                            }
                        }
                    }
                    catch (Exception hata)
                    {
                        // The message carries the full exception text, the inner exception if
                        // present, and the stack trace. This inner catch covers the database work;
                        // the outer one covers reading the id.
                        FormMesaj.ShowBox("Hata Oluştu :" + hata.ToString() + "\n" + hata.InnerException?.ToString() + "\n" + hata.StackTrace, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
                    }
                }
                catch (Exception hata)
                {
                    FormMesaj.ShowBox("Hata Oluştu :" + hata.ToString() + "\n" + hata.InnerException?.ToString() + "\n" + hata.StackTrace, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
                }
            }

        }

        private void buradaYeniŞubeEkleToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void gridViewliste_DoubleClick(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle > -1)
            {
                try
                {
                    // Same id lookup as in the delete handler, from the focused row's CariSubeId
                    // cell.
                    int secilisatirid = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "CariSubeId").ToString());

                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        // The record is loaded inside a short-lived context, which is disposed at
                        // the end of the using block.
                        var kayit = db.CariSube.Where(p => p.CariSubeId == secilisatirid).FirstOrDefault();
                    }
                }
                catch (Exception hata)
                {
                    FormMesaj.ShowBox("Hata Oluştu :" + hata.ToString() + "\n" + hata.InnerException?.ToString() + "\n" + hata.StackTrace, "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
                }
            }

        }

        private void yeniToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #region Banka Sube
        private void gridViewliste_MouseUp(object sender, MouseEventArgs e)
        {
        }

        #endregion
        #region Hesap Toplamları
        private void comboBoxEditHesapToplamlariYil_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selected year recomputes the account totals through
            // BorcAlacakToplamlari.
            BorcAlacakToplamlari();
        }

        private void gridViewHesapToplamlari_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Row colouring applies only when the global setting
            // FormMenu.Rehberlerde_RenkliSatirUygulamasiVar is true.
            if (FormMenu.Rehberlerde_RenkliSatirUygulamasiVar == true)
            {
                GridView View = sender as GridView;
                // Negative row handles are skipped, so only data rows are styled.
                if (e.RowHandle >= 0)
                {
                    string category = View.GetRowCellValue(e.RowHandle, "Ay").ToString();
                    // The row whose Ay cell is exactly "Toplamlar" gets a light steel blue
                    // background with red text.
                    if (category == "Toplamlar")
                    {
                        e.Appearance.BackColor = Color.LightSteelBlue;
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
        }
        #endregion
      

        #region Risk Muhasebe Bolümü

        private void simpleButton2_Click(object sender, EventArgs e)
        {
         
        }

        private void textEditRiskLimiti_EditValueChanged(object sender, EventArgs e)
        {
            // A non-empty currency other than TRY uses the currency-based risk calculation.
            // Example: "USD" calls RiskToplamlariDovizli, while "" or "TRY" calls RiskToplamlari.
            if (buttonEditDovizTuru.Text != "TRY" && buttonEditDovizTuru.Text != "")
            {
                RiskToplamlariDovizli();
                
            }
            else
            {
                RiskToplamlari();
                
            }
        }

        #endregion

        private void checkEditEfaturaKullanicisi_CheckedChanged(object sender, EventArgs e)
        {
            // The e-invoice logo is shown exactly while the checkbox is checked.
            if (checkEditEfaturaKullanicisi.Checked == true)
            {
                pictureEditEfaturaLogo.Visible = true;
            }
            else
            {
                pictureEditEfaturaLogo.Visible = false;
            }
        }

        private void buttonEditSatisOdemeKodu_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            
        }

       

        

        #region Carinin Dökümanları

        private void comboBoxEditSirketTuru_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 enables the three personal fields (TC number, first name, surname); any
            // other index disables all three.
            if (comboBoxEditSirketTuru.SelectedIndex == 0)
            {
                textEditTckNo.Enabled = true;
                textEditSahisAdi.Enabled = true;
                textEditSahisSoyadi.Enabled = true;
            }
            else
            {
                textEditTckNo.Enabled = false;
                textEditSahisAdi.Enabled = false;
                textEditSahisSoyadi.Enabled = false;
            }
        }
        private void simpleButtonBelgeAc_Click(object sender, EventArgs e)
        {

            // Nothing happens without a selected item; the item's Value holds the Id of the
            // CariDokumanBelge row.
            if (ımageListBoxControlBelgeler.SelectedItem != null)
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    DevExpress.XtraEditors.Controls.ImageListBoxItem item = (DevExpress.XtraEditors.Controls.ImageListBoxItem)ımageListBoxControlBelgeler.SelectedItem;
                    int id = Convert.ToInt32(item.Value);
                    CariDokumanBelge belge = (from b in erp.CariDokumanBelge
                                              where b.Id == id
                                              select b).FirstOrDefault();
                    if (belge != null)
                    {
                        // GetTempFileName creates an empty temp file, and it is used here only to
                        // find the temp folder.
                        FileInfo fi = new FileInfo(Path.GetTempFileName());

                        // GetFileName strips any directory part from the stored name.
                        // FileMode.Create below overwrites an existing file of the same name in
                        // the temp folder.
                        String gecicifile = Path.Combine(fi.DirectoryName, Path.GetFileName(belge.DosyaAdi));
                        using (FileStream outStream = new FileStream(gecicifile, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            outStream.Write(belge.Belge, 0, belge.Belge.Length);
                        }


                        try
                        {
                            // Starting the file by its path opens it with the application the
                            // system associates with it; if starting throws, the user is offered a
                            // save dialog instead.
                            new Process { StartInfo = { FileName = gecicifile } }.Start();
                        }
                        catch
                        {
                            System.Windows.Forms.SaveFileDialog dosyayi_kaydet = new SaveFileDialog();

                            // The dialog starts with the temp path proposed as the file name.
                            dosyayi_kaydet.FileName = gecicifile;
                            dosyayi_kaydet.Title = "Dosyayı Açacak Uygulama Sisteminizde Yok Kayıt Edilsin mi ?";
                            dosyayi_kaydet.ShowDialog();

                            // Whatever FileName holds after the dialog closes gets belge.Uzanti
                            // appended directly, with no separator added. Example: a FileName
                            // ending in rapor with Uzanti ".pdf" writes rapor.pdf.
                            gecicifile = dosyayi_kaydet.FileName + belge.Uzanti;

                            using (FileStream outStream = new FileStream(gecicifile, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                outStream.Write(belge.Belge, 0, belge.Belge.Length);
                            }
                        }
                    }
                }

            }
        }

        private void simpleButtonBelgeEkle_Click(object sender, EventArgs e)
        {
            // Only the dialog is shown here; the return value of ShowDialog is not read in this
            // handler.
            xtraOpenFileDialog1.ShowDialog();
        }
        #endregion
    }
}

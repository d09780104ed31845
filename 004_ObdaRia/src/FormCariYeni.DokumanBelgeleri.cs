/*
 * Handles the customer account form's document list, picture gallery, photo boxes, location
 * lookups and next-code suggestion, all against the Erp_EntitiyEntities database. Every handler
 * opens its own short-lived context, so an entity loaded in one handler is never carried into
 * another. Documents and gallery images are saved as byte arrays and linked to the account through
 * gelenid. After each add or delete, DokumanBelgeleriListele or ResimleriListele rebuilds its list
 * from the database, so what is shown follows the saved rows. Images in pictureBox1 and
 * pictureBox2 live only in the controls here and are written out only to PNG files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles;
using System.Management;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Camera;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;
using System.Data.Entity;
using System.Windows;
using Microsoft.Win32;

namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Deletes the selected document row after the user confirms, then rebuilds the list from
        /// the database so the box and the table stay in step.
        /// </summary>
        private void simpleButtonBelgeSil_Click(object sender, EventArgs e)
        {
            if (ımageListBoxControlBelgeler.SelectedItem != null)
            {
                using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    // Each item's Value holds the document's database Id, set when
                    // DokumanBelgeleriListele builds the list. Converting it back gives the key
                    // for the lookup below.
                    DevExpress.XtraEditors.Controls.ImageListBoxItem secilen = (DevExpress.XtraEditors.Controls.ImageListBoxItem)ımageListBoxControlBelgeler.SelectedItem;
                    int Id = System.Convert.ToInt32(secilen.Value);
                    ErpEntityLibrary.CariDokumanBelge belge = db.CariDokumanBelge.Where(b => b.Id == Id).FirstOrDefault();
                    // The row may already be gone if another session deleted it. In that case
                    // nothing happens and the stale item stays until the next refresh.
                    if (belge != null)
                    {
                       // FormMesaj.ShowBox returns the chosen answer as a string. Only "1" leads
                       // to the delete; any other answer leaves the row in place.
                       string soru= FormMesaj.ShowBox(belge.DosyaAdi + "Dosyası Silinsin mi?", "Dikkat!", 9999, Color.Red, "Sil!", "İptal", FormMesaj.MesajTuru.Soru);
                       if (soru=="1")
                       {
                         db.CariDokumanBelge.Remove(belge);
                         db.SaveChanges();
                         // The refresh runs only after a saved delete, so a cancelled prompt
                         // leaves the list as it was.
                         DokumanBelgeleriListele();
                       }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the image list box and refills it with one item per stored document of this
        /// account. Each item holds the document Id as its value, a text built from type, file name
        /// and note, and an icon index chosen from the extension.
        /// </summary>
        private void DokumanBelgeleriListele()
        {
            ımageListBoxControlBelgeler.Items.Clear();
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // The query is only composed here. Nothing runs against the database until ToList
                // below.
                IQueryable<ErpEntityLibrary.CariDokumanBelge> belgeler = db.CariDokumanBelge.Where(b => b.CariId == gelenid);
                // When gelenid is zero or negative, the extra filter keeps only rows whose
                // KullaniciId is the signed-in user's ID. The upload handler stores both CariId
                // and KullaniciId, so each user sees only their own documents under that
                // non-positive id.
                if (gelenid <= 0)
                    belgeler = belgeler.Where(b => b.KullaniciId == FormMenu.AktifKullanici.ID);
                var belge = belgeler.ToList();
               
                foreach (var blg in belge)
                {
                    // Index 9 is the fallback icon. The checks below match only the all-lowercase
                    // or all-uppercase spelling, so ".pdf" gives 6 but ".Pdf" keeps 9.
                    int resimid = 9;
                    if (blg.Uzanti == ".doc" || blg.Uzanti == ".DOC")
                    {
                        resimid = 0;
                    }
                    else if (blg.Uzanti == ".docx" || blg.Uzanti == ".DOCX")
                    {
                        resimid = 1;
                    }
                    else if (blg.Uzanti == ".xlsx" || blg.Uzanti == ".XLSX")
                    {
                        resimid = 2;
                    }
                    else if (blg.Uzanti == ".xls" || blg.Uzanti == ".XLS")
                    {
                        resimid = 3;
                    }
                    else if (blg.Uzanti == ".jpg" || blg.Uzanti == ".JPG")
                    {
                        resimid = 4;
                    }
                    else if (blg.Uzanti == ".png" || blg.Uzanti == ".PNG")
                    {
                        resimid = 5;
                    }
                    else if (blg.Uzanti == ".pdf" || blg.Uzanti == ".PDF")
                    {
                        resimid = 6;
                    }
                    else if (blg.Uzanti == ".zip" || blg.Uzanti == ".ZIP")
                    {
                        resimid = 7;
                    }
                    else if (blg.Uzanti == ".rar" || blg.Uzanti == ".RAR")
                    {
                        resimid = 8;
                    }
                    // Value holds the Id that simpleButtonBelgeSil_Click reads back to find the
                    // row to delete.
                    DevExpress.XtraEditors.Controls.ImageListBoxItem ıtem = new DevExpress.XtraEditors.Controls.ImageListBoxItem();
                    ıtem.Value = blg.Id;
                    // A null or empty note gives the same short text. Only a non-empty note adds
                    // the bracketed part. For example BelgeTuruYazi "", DosyaAdi "a.pdf" and
                    // Aciklama "x" give " (a.pdf )[x]".
                    if (blg.Aciklama != null)
                    {
                        if (blg.Aciklama != "")
                        {
                            ıtem.Description = blg.BelgeTuruYazi + " (" + blg.DosyaAdi + " )[" + blg.Aciklama + "]";
                        }
                        else
                            ıtem.Description = blg.BelgeTuruYazi + " (" + blg.DosyaAdi + " )";
                    }
                    else
                    {
                        ıtem.Description = blg.BelgeTuruYazi + " (" + blg.DosyaAdi + " )";
                    }
                    // The icon index refers to the image list attached to the box, so icon slots 0
                    // to 9 must match the order used above.
                    ıtem.ImageOptions.ImageIndex = resimid;
                    ımageListBoxControlBelgeler.Items.Add(ıtem);
                }
            }
        }

        /// <summary>
        /// Runs when the user confirms a file in the open dialog. The whole file is read into
        /// memory, saved as a new CariDokumanBelge row for gelenid, and then the document list is
        /// rebuilt.
        /// </summary>
        private void xtraOpenFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                if (xtraOpenFileDialog1.FileName != "")
                {
                    try
                    {
                        // The entire file is buffered in memory, because the row stores the
                        // content as a byte array and not as a path.
                        var memoryStream = new MemoryStream();

                        using (var fileStream = File.OpenRead(xtraOpenFileDialog1.FileName))
                        {
                            fileStream.CopyTo(memoryStream);
                        }

                        ErpEntityLibrary.CariDokumanBelge yeniBelge = new ErpEntityLibrary.CariDokumanBelge();
                        // Aciklama is set to "" here and then replaced by the text box value
                        // further down. The type number and its text both start empty, which is
                        // why uploaded items show an empty type part in the list.
                        yeniBelge.Aciklama = "";
                        yeniBelge.Belge = memoryStream.ToArray();
                        FileInfo dosya = new FileInfo(xtraOpenFileDialog1.FileName);
                        yeniBelge.DosyaAdi = dosya.Name;
                        yeniBelge.Uzanti = dosya.Extension;
                        yeniBelge.BelgeTuru = 0;
                        yeniBelge.BelgeTuruYazi = "";

                        yeniBelge.Aciklama = textEditBelgeAciklama.Text;
                        // YuklemeKonumu keeps the full local path the file came from. Only the
                        // content bytes are stored, so moving or deleting that file later does not
                        // affect the saved copy.
                        yeniBelge.YuklemeKonumu = xtraOpenFileDialog1.FileName;
                        yeniBelge.CariId = gelenid;
                        yeniBelge.KullaniciId = FormMenu.AktifKullanici.ID;
                        // The content type is chosen from the extension with the same case rule as
                        // the icon mapping. Any other spelling or extension, such as ".Jpg" or
                        // ".txt", gets "application/diger".
                        if (dosya.Extension == ".pdf" || dosya.Extension == ".PDF")
                        {
                            yeniBelge.DosyaTuru = "application/pdf";
                        }
                        else if (dosya.Extension == ".xls" || dosya.Extension == ".XLS")
                        {
                            yeniBelge.DosyaTuru = "application/xls";
                        }
                        else if (dosya.Extension == ".xlsx" || dosya.Extension == ".XLSX")
                        {
                            yeniBelge.DosyaTuru = "application/xlsx";
                        }
                        else if (dosya.Extension == ".jpg" || dosya.Extension == ".JPG")
                        {

                            yeniBelge.DosyaTuru = "application/jpg";
                        }
                        else if (dosya.Extension == ".png" || dosya.Extension == ".PNG")
                        {

                            yeniBelge.DosyaTuru = "application/png";
                        }
                        else if (dosya.Extension == ".doc" || dosya.Extension == ".DOC")
                        {

                            yeniBelge.DosyaTuru = "application/doc";
                        }
                        else if (dosya.Extension == ".docx" || dosya.Extension == ".DOCX")
                        {
                            yeniBelge.DosyaTuru = "application/docx";
                        }
                        else if (dosya.Extension == ".zip" || dosya.Extension == ".ZIP")
                        {
                            yeniBelge.DosyaTuru = "application/zip";
                        }
                        else if (dosya.Extension == ".rar" || dosya.Extension == ".RAR")
                        {
                            yeniBelge.DosyaTuru = "application/rar";
                        }
                        else
                            yeniBelge.DosyaTuru = "application/diger";
                        db.CariDokumanBelge.Add(yeniBelge);
                        db.SaveChanges();
                        // The note box is cleared only after a successful save. If an exception
                        // occurs, the empty catch keeps the typed note so it can be used again.
                        textEditBelgeAciklama.Text = "";

                    }
                    catch
                    {

                    }
                    // The rebuild sits outside the try, so the list is refreshed whether or not
                    // the insert succeeded.
                    DokumanBelgeleriListele();
                }
            }
        }

        private void buttonEditUlke_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick a city, then fills the city box and sets the country box to that
        /// city's UlkeKodu from the Sehirler table.
        /// </summary>
        private void buttonEditIl_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string secilenil = FormSehirler.ShowBox("Şehir (İl) Seçiniz.", true);
            // An empty string from the picker means nothing was chosen, and both boxes keep their
            // values.
            if (secilenil != "")
            {
                using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    // Matching is by city name, and the first row with that name is used. If no
                    // row matches, neither box changes, even though a name was picked.
                    var il = db.Sehirler.Where(i => i.SehirAdi == secilenil).FirstOrDefault();
                    if (il != null)
                    {
                        buttonEditIl.Text = secilenil;
                        // The country code written here is the text that
                        // buttonEditUlke_EditValueChanged compares with Ulkeler.IkiliKod to fill
                        // the country name.
                        buttonEditUlke.Text = il.UlkeKodu;
                    }
                }
            }
        }



        /// <summary>
        /// Looks up the country whose IkiliKod equals the typed code and shows its name. If nothing
        /// matches, for example while a code is only half typed, textEditUlkeAdi keeps its previous
        /// name.
        /// </summary>
        private void buttonEditUlke_EditValueChanged(object sender, EventArgs e)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {

                var ulke = db.Ulkeler.Where(u => u.IkiliKod == buttonEditUlke.Text).FirstOrDefault();
                if (ulke != null)
                {
                    textEditUlkeAdi.Text = ulke.UlkeAdi;
                }
            }
        }

        private void buttonEditIlce_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }

        private void buttonEditDovizTuru_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }
        private void buttonEditSatisTemsilcisi_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }
        private void buttonEditDovizTuru_EditValueChanged(object sender, EventArgs e)
        {
            // The label is rebuilt from the box text on every change, so it always shows the
            // current currency code.
            labelControlDoviz.Text = "Döviz Tipi " + buttonEditDovizTuru.Text;
        }
        private void yeniDinamikNumaraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PerformClick sends the menu command through the button's Click event, so both entry
            // points run the same handler.
            simpleButtonDinamikNumara.PerformClick();
        }

        private void simpleButtonDinamikNumara_Click(object sender, EventArgs e)
        {


        }
        private void buttonEditMuhasebeHesabı_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }

        private void buttonEditMuhasebeHesabı_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }
        /// <summary>
        /// Returns the Kod of the chart-of-accounts row with the given Id. If no row matches, it
        /// returns an empty string, so callers get "" rather than null.
        /// </summary>
        string MuhHesapKoduGetir(int id)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                MuhasebeHesapPlani mh = db.MuhasebeHesapPlani.Where(p => p.Id == id).FirstOrDefault();
                if (mh != null)
                    return mh.Kod;
            }
            return "";
        }

        private void pictureEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void checkEditEirsaliyeKullanicisi_CheckedChanged(object sender, EventArgs e)
        {
            // The logo picture is shown exactly while the e-dispatch user box is checked.
            if (checkEditEirsaliyeKullanicisi.Checked)
            {
                pictureEditEIrsaliyeLogo.Visible = true;
            }
            else
            {
                pictureEditEIrsaliyeLogo.Visible = false;
            }
        }

        private void simpleButtonSubeleriYenile_Click(object sender, EventArgs e)
        {
            // The button only reruns SubeListele to reload the branch list.
            SubeListele();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The dialog's image is taken only when a picture was taken, so closing it without a
            // capture keeps the picture already in the box.
            DevExpress.XtraEditors.Camera.TakePictureDialog dialog = new TakePictureDialog();
            dialog.ResolutionMode = ResolutionMode.HighResolution;
            if (dialog.ShowDialog() == DialogResult.OK)
                pictureBox1.Image = dialog.Image;
        }

        private void simpleButton2_Click_1(object sender, EventArgs e)
        {
            // Opens the picture file dialog. Its DialogResult is not checked in this handler.
            resimacfiledylg.ShowDialog();
        }

        /// <summary>
        /// Saves pictureBox1 as a PNG. ".png" is always appended to the chosen name, so "logo"
        /// becomes "logo.png" and "logo.png" becomes "logo.png.png".
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            try
            {
                save_resim.ShowDialog();
                String dosyaYolu = save_resim.FileName;
                // If the box holds no image or the write fails, the exception is caught and
                // ignored, so the user gets no message.
                pictureBox1.Image.Save(dosyaYolu + ".png", System.Drawing.Imaging.ImageFormat.Png);
            }
            catch
            {

            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // Setting Image to null only clears the box. Saved files and database rows are not
            // touched.
            pictureBox1.Image = null;

        }

        /// <summary>
        /// Unlike simpleButton1_Click, the dialog result is not checked, so pictureBox2 takes
        /// whatever Image the dialog holds after it closes.
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.Camera.TakePictureDialog dialog = new TakePictureDialog();
            dialog.ResolutionMode = ResolutionMode.HighResolution;
            dialog.ShowDialog();
            pictureBox2.Image = dialog.Image;
        }

        private void simpleButton8_Click(object sender, EventArgs e)
        {
            resimacfiledylg2.ShowDialog();
        }

        /// <summary>
        /// Does the same PNG export as simpleButton4_Click, but for pictureBox2. It also uses the
        /// save_resim dialog, so the last chosen name is shared between both buttons.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            try
            {
                save_resim.ShowDialog();
                String dosyaYolu = save_resim.FileName;
                pictureBox2.Image.Save(dosyaYolu + ".png", System.Drawing.Imaging.ImageFormat.Png);
            }
            catch
            {

            }
        }

        private void simpleButton7_Click(object sender, EventArgs e)
        {
            pictureBox2.Image = null;
        }

        private void simpleButtonTnbsorgula_Click(object sender, EventArgs e)
        {
           
        }

        private void buttonEditPostaKodu_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
            }
        }

        private void buttonEditMahalle_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// Deletes the focused bank account row from the database after the user confirms, then
        /// removes it from the grid without reloading.
        /// </summary>
        private void bankaSilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A negative handle means there is no real data row under focus, so the menu does
            // nothing.
            if (gridViewBankaHesaplari.FocusedRowHandle >= 0)
            {
                // The Id cell is checked as text first. A new grid row without a saved Id, or
                // one whose Id has no stored account, is skipped.
                if (gridViewBankaHesaplari.GetRowCellValue(gridViewBankaHesaplari.FocusedRowHandle, "Id").ToString() != "")
                {
                    // The direct cast expects the cell to hold a boxed int, which is what the grid
                    // gives for a loaded entity's Id.
                    int id = (int)gridViewBankaHesaplari.GetRowCellValue(gridViewBankaHesaplari.FocusedRowHandle, "Id");
                    using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
                    {
                        ErpEntityLibrary.CariBankaHesaplari cari = db.CariBankaHesaplari.Where(p => p.Id == id).FirstOrDefault();
                        // The confirmation shows the bank name and account number. Because of the
                        // && check, the prompt appears only when the row was found.
                        if (cari != null && FormMesaj.ShowBox(cari.BankaAdi + "  İsimli  " + cari.BankaHesapNo + "  Numaralı Banka Hesap Kaydı Silinsinmi?", "Dikkat ?", 100, System.Drawing.Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru) == "1")
                        {
                            db.CariBankaHesaplari.Remove(cari);
                            db.SaveChanges();
                            // The grid row is removed only after SaveChanges succeeds. A failed
                            // save throws before this line, so the grid still shows the account.
                            gridViewBankaHesaplari.DeleteRow(gridViewBankaHesaplari.FocusedRowHandle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports the bank account grid to an .xlsx file at the chosen path. Any export error
        /// shows a single cancellation message instead of an exception.
        /// </summary>
        private void excelEKaydetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dialogfile = new System.Windows.Forms.SaveFileDialog();
            dialogfile.Filter = "Excel Dosyası (2007-2013) (*.xlsx)|*.xlsx";
            dialogfile.ShowDialog();
            dialogfile.Title = "Excel Dosyası (2007-2013 Formatı) Olarak Kaydet.";

            if (dialogfile.FileName != null)
            {
                try
                {
                    // ExportToXlsx writes the grid as it is currently displayed.
                    gridControlBankaHesaplari.ExportToXlsx(dialogfile.FileName);
                }
                catch
                {
                    Kutuphanem.messageboxlarım.hata_mesaj("Dosya Kaydetmesi İptal Edildi.", "Hata Oluştu!");
                }
            }
        }
        /// <summary>
        /// A gallery picture needs a positive account id. If the account has none yet, Kaydet is
        /// called first and its return value becomes gelenid.
        /// </summary>
        private void simpleButtonResimekle_Click(object sender, EventArgs e)
        {
            if (gelenid <= 0)
            {
                gelenid = Kaydet();
            }
            // The file dialog opens only when gelenid is positive after that step, so pictures are
            // never stored under a non-positive CariId.
            if (gelenid > 0)
                resimacfiledylgGaleri.ShowDialog();
        }
        /// <summary>
        /// Binds the grid to this account's gallery pictures, ordered by group name, and refills
        /// the group combo with group names.
        /// </summary>
        private void ResimleriListele()
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // Sorting is by GrupAdi only, so the order of pictures within one group is left to
                // the database.
                var blg = db.CariHesapGaleriResimleri.Where(b => b.CariId == gelenid).OrderBy(b => b.GrupAdi);
                gridControlresimler.DataSource = blg.ToList();

                // The group names come from every row of the table, with no account or company
                // filter. The combo therefore offers groups created for any account.
                var grpadi = db.CariHesapGaleriResimleri.GroupBy(y => y.GrupAdi).Select(y => new { Key = y.Key });
                // The combo is cleared first, so repeated calls do not pile up duplicate names.
                comboBoxEditResimGrubu.Properties.Items.Clear();
                foreach (var item in grpadi.ToList())
                {
                    comboBoxEditResimGrubu.Properties.Items.Add(item.Key);
                }


            }
        }

        /// <summary>
        /// Deletes the focused gallery picture after the user confirms, then reloads the gallery.
        /// Any conversion or database error is caught and ignored.
        /// </summary>
        private void simpleButtonResimSil_Click(object sender, EventArgs e)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                if (winExplorerView1.FocusedRowHandle >= 0)
                {
                    int id = 0;
                    try
                    {
                        // The ID cell is read as text and converted. A value that cannot be
                        // converted throws into the empty catch, and nothing is deleted.
                        string secilen = winExplorerView1.GetRowCellValue(winExplorerView1.FocusedRowHandle, "ID").ToString();
                        id = Convert.ToInt32(secilen);
                        // The main-image flag is cleared in memory only when the picture being
                        // deleted is the account's main one. It reaches the database only if the
                        // delete below is confirmed and saved, so a deleted picture never stays
                        // marked as main.
                        var galeri = db.CariHesapGaleriResimleri.Where(b => b.AnaResim == true && b.CariId == gelenid).FirstOrDefault();
                        if (galeri != null && galeri.ID == id)
                            galeri.AnaResim = false;
                        var galeri2 = db.CariHesapGaleriResimleri.Where(b => b.ID == id).FirstOrDefault();
                        if (galeri2 != null)
                        {
                            if (FormMesaj.ShowBox("Resim Silinsin mi?", "Dikkat!", 9999, Color.Red, "Sil!", "İptal", FormMesaj.MesajTuru.Soru) == "1")
                            {
                                db.CariHesapGaleriResimleri.Remove(galeri2);
                                db.SaveChanges();
                                // The reload runs only after a confirmed and saved delete, so a
                                // cancelled prompt leaves the grid as it was.
                                ResimleriListele();
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Makes the focused picture the account's main image. Both flag changes are written in one
        /// SaveChanges, and the picture is then shown in pictureBox1.
        /// </summary>
        private void simpleButtonResimAnaGorsel_Click(object sender, EventArgs e)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                if (winExplorerView1.FocusedRowHandle >= 0)
                {
                    int id = 0;
                    try
                    {
                        string secilen = winExplorerView1.GetRowCellValue(winExplorerView1.FocusedRowHandle, "ID").ToString();
                        id = Convert.ToInt32(secilen);
                        // Only the first picture currently marked as main is cleared. If the
                        // chosen picture was already main, galeri and galeri2 are the same tracked
                        // entity, so it is set to false and then back to true and stays main.
                        var galeri = db.CariHesapGaleriResimleri.Where(b => b.AnaResim == true && b.CariId == gelenid).FirstOrDefault();
                        if (galeri != null)
                            galeri.AnaResim = false;
                        var galeri2 = db.CariHesapGaleriResimleri.Where(b => b.ID == id).FirstOrDefault();
                        if (galeri2 != null)
                        {
                            galeri2.AnaResim = true;
                            db.SaveChanges();
                            // A decoding failure is caught on its own, so a bad image leaves the
                            // flag saved but pictureBox1 unchanged.
                            try
                            {
                                if (galeri2.img1 != null)
                                {
                                    pictureBox1.Image = Kutuphanem.EntityGerecleri.ByteToImage(galeri2.img1);
                                }
                            }
                            catch
                            {

                            }
                        }

                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Stores the chosen file as a new gallery picture for gelenid and the current company,
        /// then reloads the gallery and group list.
        /// </summary>
        private void resimacfiledylgGaleri_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                if (resimacfiledylgGaleri.FileName != "")
                {
                    try
                    {
                        MemoryStream secilenresim = new MemoryStream();
                        using (var fileStream = File.OpenRead(resimacfiledylgGaleri.FileName))
                        {
                            fileStream.CopyTo(secilenresim);
                        }

                        ErpEntityLibrary.CariHesapGaleriResimleri yeniResim = new ErpEntityLibrary.CariHesapGaleriResimleri();
                        yeniResim.img1 = secilenresim.ToArray();
                        yeniResim.CariId=gelenid;
                        yeniResim.SirketKodu = FormMenu.SirketNo;
                        // The group name is taken as typed in the combo. A new name therefore
                        // creates a new group, and it appears in the combo after ResimleriListele.
                        yeniResim.GrupAdi = comboBoxEditResimGrubu.Text;
                        db.CariHesapGaleriResimleri.Add(yeniResim);
                        db.SaveChanges();

                    }
                    catch (Exception)
                    {
                    }
                    // The reload runs even if the insert threw, so the grid always matches the
                    // database after the dialog closes.
                    ResimleriListele();
                }
            }
        }

        private void winExplorerView1_ItemDoubleClick(object sender, DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemDoubleClickEventArgs e)
        {

        }

        /// <summary>
        /// Suggests the next free account code by finding the highest stored code that starts with
        /// the typed code's leading part and adding one to its trailing number. The text box
        /// changes only when every step succeeds.
        /// </summary>
        private void sonucusuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string kodu = textEditKodu.Text;

            try
            {
                if (kodu != "")
                {
                    var kodlar = new List<char>();
                    // The prefix is the part before the first '.', ' ', '-' or '_'. For example
                    // "ABC-12" gives "ABC", and "-5" gives "", which stops the handler at the
                    // empty check below.
                    var parcalar = new[] { ".", " ", "-", "_" };

                    foreach (var item in parcalar)
                    {
                        kodlar.Add(Convert.ToChar(item));
                    }
                    string serim = kodu;
                    try
                    {
                        serim = kodu.Split(kodlar.ToArray())[0];
                    }
                    catch
                    {

                    }

                    if (serim != null)
                    {
                        if (serim != "")
                        {
                            using (var db = new ErpEntityLibrary.Erp_EntitiyEntities())
                            {
                                // Codes are compared as strings in the database's descending order
                                // and limited to the current company. The first row is taken as
                                // the latest code.
                                string seciliid = db.Cariler.Where(c => c.Kodu.StartsWith(serim) && c.SirketKodu == FormMenu.SirketNo).OrderByDescending(c => c.Kodu).FirstOrDefault().Kodu;
                                if (seciliid != null)
                                {
                                    if (seciliid != "")
                                    {
                                        char[] dd = seciliid.ToCharArray();
                                        int baslagic = 0;
                                        // Walks backward over the trailing run of digit
                                        // characters. baslagic ends at the index of the first
                                        // digit in that run. It stays 0 when the last character is
                                        // not a digit or when the whole code is digits.
                                        for (int i = dd.Length - 1; i >= 0; i--)
                                        {
                                            if (Microsoft.VisualBasic.Information.IsNumeric(dd[i].ToString()) == false)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                baslagic = i;
                                            }
                                        }
                                        // For "CAR0099", baslagic is 3, so the head is "CAR" and
                                        // the number part is "0099". 99 + 1 gives 100, the width
                                        // stays 4, and the zero-padded number and the width are
                                        // passed to stringislem.Sagdan.
                                        if (baslagic > 0)
                                        {
                                            string ilkk = seciliid.Substring(0, baslagic);
                                            string sss = seciliid.Substring(baslagic, seciliid.Length - baslagic);

                                            int gelensayi = 0;
                                            try
                                            {
                                                gelensayi = Convert.ToInt32(sss);
                                                gelensayi = gelensayi + 1;
                                                int uzunluk = sss.Length;
                                                // The width grows when the number gains a digit. For
                                                // example "999" + 1 gives 1000, so the width becomes
                                                // 4 instead of 3.
                                                if (gelensayi.ToString().Length > uzunluk)
                                                {
                                                    uzunluk = gelensayi.ToString().Length;
                                                }
                                                string donensayi = ilkk + stringislem.Sagdan("00000000000000000000000000000" + gelensayi.ToString(), uzunluk);
                                                textEditKodu.Text = donensayi;

                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            // Here the number part is found by removing every
                                            // occurrence of the prefix from the code. If what is
                                            // left is empty or not a number, for example when the
                                            // code equals the prefix, Convert.ToInt32 throws and
                                            // the text box keeps its value.
                                            string sss = seciliid.Replace(serim, "");
                                            int gelensayi = 0;
                                            try
                                            {
                                                gelensayi = Convert.ToInt32(sss);
                                                gelensayi = gelensayi + 1;
                                                int uzunluk = sss.Length;
                                                if (gelensayi.ToString().Length > uzunluk)
                                                {
                                                    uzunluk = gelensayi.ToString().Length;
                                                }
                                                string donensayi = serim + stringislem.Sagdan("000000000000000000000000000000" + gelensayi.ToString(), uzunluk);
                                                textEditKodu.Text = donensayi;

                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }


        }

        /// <summary>
        /// Updates the suggestion menu text on each mouse press. A right click shows the current
        /// code in front of "... Sonuncusu", and any other button resets it to the plain text.
        /// </summary>
        private void textEditKodu_MouseDown(object sender, MouseEventArgs e)
        {


            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                sonucusuToolStripMenuItem.Text = textEditKodu.Text + "... Sonuncusu";
            }
            else
            {
                sonucusuToolStripMenuItem.Text = "... Sonuncusu";
            }
        }

        private void textEditEfaturaPk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        private void textEditEfaturaGb_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        private void textEditEirsaliyePk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        private void textEditEirsaliyeGb_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

      
    }
}

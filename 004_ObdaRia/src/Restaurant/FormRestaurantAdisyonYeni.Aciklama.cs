/*
 * Reverses a complimentary or return mark on a bill line, edits the free-text description of the
 * focused order line, hides empty preview rows, stores the hidden-document flag, and scrolls the
 * category panel. Undoing a mark moves the marked quantity back into a regular sale line of the
 * same bill, material and option, or into a new line, then deletes the marked line. The
 * description popup loads the row's current text and offers quick-insert buttons built from the
 * fixed descriptions in appSettings and from the material's six restaurant options. Each handler
 * opens its own Erp_EntitiyEntities context and reads shared form state: aktifIkramIadeId,
 * aktfifaciklamadetayid, the grid's focused row and AktifAdisyon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Office.Layout;
using DevExpress.Data.VirtualServer;
using DevExpress.Utils.Extensions;
namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {
        #region Siparişte İkram/İade Kaldır

        /// <summary>
        /// Everything is committed by one SaveChanges: the merge or insert, the optional waste-slip
        /// removal and the deletion of the marked line.
        /// </summary>
        private void simpleButtonIkramIadeKaldir_Click(object sender, EventArgs e)
        {
            // The final catch ignores every failure, including a failed SaveChanges. The early
            // returns below exit before the popup is hidden, so the popup is hidden only on
            // success or after an exception.
            try
            {
                // Yetki kontrolü - FastSellRestaurantIkramIade
                if (FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki != true && FormMenu.AktifKullanici.FastSellRestaurantIkramIade != true)
                {
                    FormMesaj.ShowBox("Yetkiniz yok! İkram/İade kaldırma işlemi için iptal/iade yetkisi gereklidir.", FormMesaj.MesajTuru.Hata);
                    return;
                }

                // aktifIkramIadeId holds the Id of the detail row picked in the
                // complimentary/return popup. Zero or a negative value means no row is selected.
                if (aktifIkramIadeId <= 0)
                {
                    FormMesaj.ShowBox("Lütfen bir satır seçiniz!", FormMesaj.MesajTuru.Hata);
                    return;
                }

                using (var db = new Erp_EntitiyEntities())
                {
                    var det = db.RestaurantAdisyonDetay.Where(d => d.Id == aktifIkramIadeId).FirstOrDefault();
                    if (det == null)
                    {
                        FormMesaj.ShowBox("Satır bulunamadı!", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // Null flags count as false, so a row with both flags null is rejected just
                    // below.
                    bool ikram = det.IkramEdildi ?? false;
                    bool iade = det.IadeEdildi ?? false;

                    // Only a return whose note contains "ZAYİ" (case-insensitive) counts as waste.
                    // A complimentary-only line is never waste, even if it has a note.
                    bool zayi = iade && !string.IsNullOrWhiteSpace(det.IadeNotu) && det.IadeNotu.IndexOf("ZAYİ", StringComparison.OrdinalIgnoreCase) >= 0;
                    if (!ikram && !iade)
                    {
                        FormMesaj.ShowBox("Seçili satır ikram/iade değil.", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // A missing bill or material Id becomes 0 and stops the operation, because the
                    // matching query below needs both.
                    int adisyonId = det.AdisyonId.HasValue ? det.AdisyonId.Value : 0;
                    int malzemeId = det.MalzemeId.HasValue ? det.MalzemeId.Value : 0;
                    if (adisyonId <= 0 || malzemeId <= 0)
                    {
                        FormMesaj.ShowBox("Satır bilgileri eksik (Adisyon/Malzeme)!", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // Kaldırılacak miktar: iade ise iadeMiktari, değilse miktar
                    decimal miktar = 0;
                    // A return prefers the returned amount and falls back to the full quantity
                    // when that is null or zero. For example, IadeMiktari 2 with Miktar 5 gives 2,
                    // and IadeMiktari null with Miktar 5 gives 5. A complimentary line always uses
                    // Miktar.
                    if (iade)
                    {
                        try { miktar = det.IadeMiktari ?? 0; } catch { miktar = 0; }
                        if (miktar <= 0) { try { miktar = det.Miktar ?? 0; } catch { miktar = 0; } }
                    }
                    else
                    {
                        try { miktar = det.Miktar ?? 0; } catch { miktar = 0; }
                    }
                    if (miktar <= 0)
                    {
                        FormMesaj.ShowBox("Miktar 0 olduğu için kaldırılamıyor.", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // Satışa dönüşecek satırın (normal satır) seçeneğini miras al
                    string secenek = null;
                    // The option is carried over so the quantity goes back into the same option
                    // group. Null matches only null in the query below.
                    try { secenek = det.Secenek; } catch { secenek = null; }

                    // Aynı adisyon + malzeme + seçenek altında (ikram/iade olmayan) satır varsa ona eklenir
                    var satis = db.RestaurantAdisyonDetay
                        .Where(d => d.AdisyonId == adisyonId && d.MalzemeId == malzemeId
                            && (d.IkramEdildi != true || d.IkramEdildi == null)
                            && (d.IadeEdildi != true || d.IadeEdildi == null)
                            && d.IndirimOran != (decimal)(100)
                            && (d.Secenek == secenek || (d.Secenek == null && secenek == null)))
                        .OrderByDescending(x => x.Id)
                        .FirstOrDefault();

                    // The target line is the newest (highest Id) line of the same bill, material
                    // and option that is neither complimentary nor returned and whose discount
                    // rate is not exactly 100. The marked line itself never qualifies because it
                    // carries one of the flags.
                    decimal birim = 0;
                    decimal kdvOran = 0;
                    // The unit price comes from the target line when it is positive, otherwise
                    // from the marked line. If neither is positive it stays 0.
                    try { if (satis != null && satis.Fiyat.HasValue && satis.Fiyat.Value > 0) birim = satis.Fiyat.Value; else if (det.Fiyat.HasValue && det.Fiyat.Value > 0) birim = det.Fiyat.Value; } catch { birim = 0; }
                    // The VAT rate is taken from the target line whenever it has a value, even
                    // zero, and only otherwise from the marked line.
                    try { if (satis != null && satis.KdvOran.HasValue) kdvOran = satis.KdvOran.Value; else if (det.KdvOran.HasValue) kdvOran = det.KdvOran.Value; } catch { kdvOran = 0; }

                    // Mutfak yazdırma kararı: aynı malzeme daha önce mutfağa yazıldıysa yazıldı kabul edilir
                    bool mutfakYazildi = false;
                    try
                    {
                        // A line counts as kitchen-printed if the target line was printed or any
                        // line of the same bill and material was, including the marked line. The
                        // flag is only used when a new line is created.
                        if (satis != null && satis.MutfakYazildi == true) mutfakYazildi = true;
                        else mutfakYazildi = (from d in db.RestaurantAdisyonDetay where d.AdisyonId == adisyonId && d.MalzemeId == malzemeId && d.MutfakYazildi == true select d.Id).Any();
                    }
                    catch { mutfakYazildi = false; }

                    if (satis != null)
                    {
                        // Merging adds the quantity and clears all marks and discounts, so the
                        // totals are recomputed without discount. Example: Miktar 3 plus 2 at
                        // price 10 and VAT 10 gives Miktar 5, Net 50, KdvTutar 5, Genel 55.
                        satis.Miktar = (satis.Miktar ?? 0) + miktar;
                        satis.IkramEdildi = false;
                        satis.IadeEdildi = false;
                        satis.IkramNotu = null;
                        satis.IadeNotu = null;
                        satis.IadeMiktari = null;
                        satis.IndirimOran = (decimal)0;
                        satis.IndirimTutar = (decimal)0;
                        // With no positive price the quantity still grows, but Net, KdvTutar and
                        // Genel keep their old values.
                        if (birim > 0 && satis.Miktar.HasValue)
                        {
                            decimal net = birim * satis.Miktar.Value;
                            decimal kdvTutar = net * (kdvOran / 100m);
                            satis.Net = net;
                            satis.KdvTutar = kdvTutar;
                            satis.Genel = net + kdvTutar;
                            satis.KdvOran = kdvOran;
                            satis.Fiyat = birim;
                        }
                    }
                    else
                    {
                        // No matching sale line exists, so a new one is built. Bill-print flags
                        // and the printer name are copied from the marked line. The kitchen
                        // printer name is copied only when kitchen printing is assumed, otherwise
                        // it is empty.
                        var yeni = new RestaurantAdisyonDetay
                        {
                            AdisyonId = adisyonId,
                            MalzemeId = malzemeId,
                            Secenek = secenek,
                            Miktar = miktar,
                            Fiyat = birim,
                            KdvOran = kdvOran,
                            EklemeZamani = DateTime.Now,
                            MutfakYazildi = mutfakYazildi,
                            MutfakYazdiran = mutfakYazildi ? det.MutfakYazdiran : "",
                            AdisyonYazildi = det.AdisyonYazildi,
                            AdisyonYazdiran = det.AdisyonYazdiran,
                            IkramEdildi = false,
                            IadeEdildi = false,
                            IndirimOran = (decimal)0,
                            IndirimTutar = (decimal)0
                        };

                        if (FormMenu.AktifKullanici != null) yeni.EkleyenKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;

                        // Example: price 12.50, quantity 2 and VAT 8 give Net 25, KdvTutar 2,
                        // Genel 27. A zero price yields zero totals.
                        if (birim > 0)
                        {
                            decimal net = birim * miktar;
                            decimal kdvTutar = net * (kdvOran / 100m);
                            yeni.Net = net;
                            yeni.KdvTutar = kdvTutar;
                            yeni.Genel = net + kdvTutar;
                        }
                        else
                        {
                            yeni.Net = (decimal)0;
                            yeni.KdvTutar = (decimal)0;
                            yeni.Genel = (decimal)0;
                        }

                        db.RestaurantAdisyonDetay.Add(yeni);
                    }

                    // ZAYİ ise: zayi malzeme fişini de sil
                    if (zayi)
                    {
                        // This runs before the marked line is removed and before SaveChanges. It
                        // receives the same context and the marked line's Id.
                        ZayiMalzemeFisiniSil(db, det.Id);
                    }

                    // The removal and the merge or insert are saved together, so a failure leaves
                    // the database unchanged.
                    db.RestaurantAdisyonDetay.Remove(det);
                    db.SaveChanges();

                    // This is reached only after a successful save and receives the bill Id of the
                    // changed line.
                    NotifyOrderHookForAdisyonChanges(adisyonId);
                }

                // The lists are refreshed after the context is disposed. Any exception earlier
                // skips the refresh.
                siparislistele();
                MevcutAdisyonlariListele();
            }
            catch { }
            popupContainerControlIkram.Hide();
        }
        #endregion

        /// <summary>
        /// Opens the description popup for the focused grid row, shows its current OzellikAciklama
        /// and fills the option panel with quick-insert buttons.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            

            using (var db = new Erp_EntitiyEntities())
            {

                #region Sütün aciklama

                aktfifaciklamadetayid = 0;

                try
                {
                    // With no focused row or a null Id, the conversion throws and the outer catch
                    // returns without opening the popup.
                    aktfifaciklamadetayid = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());


                    var detay = db.RestaurantAdisyonDetay.Where(d => d.Id == aktfifaciklamadetayid).FirstOrDefault();
                    // If the row no longer exists, the null access is caught and the memo keeps
                    // whatever text it already had.
                    try
                    { memoEditkalemaciklama.Text = detay.OzellikAciklama; }
                    catch { }


                    // ikinci sütundaki seçenekleri temizle & göster
                    flowLayoutPanelSecenekler.Controls.Clear();
                    flowLayoutPanelSecenekler.Visible = true;

                    // appSettings'teki sabit açıklamalar
                    try
                    {
                        // Keys SabitAciklama1 through SabitAciklama20 are read. Missing or empty
                        // keys are skipped, so gaps in the numbering are allowed.
                        for (int i = 1; i <= 20; i++)
                        {
                            string anahtar = "SabitAciklama" + i;
                            string seçenek = System.Configuration.ConfigurationManager.AppSettings[anahtar];

                            if (!string.IsNullOrEmpty(seçenek))
                            {
                                string localDeger = seçenek;

                                var btn = new SimpleButton
                                {
                                    Text = localDeger,
                                    Size = new System.Drawing.Size(110, 40),

                                    
                                };

                                // Each button appends its text to the memo, separated by a single
                                // space unless the memo is empty.
                                btn.Click += (s, args) =>
                                {
                                    if (!string.IsNullOrEmpty(memoEditkalemaciklama.Text))
                                        memoEditkalemaciklama.Text += " " + localDeger;
                                    else
                                        memoEditkalemaciklama.Text = localDeger;
                                };

                                btn.Appearance.BackColor = System.Drawing.Color.LightBlue;
                                btn.Appearance.Options.UseBackColor = true;
                                btn.Margin = new System.Windows.Forms.Padding(3);

                                flowLayoutPanelSecenekler.Controls.Add(btn);
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Malzemenin restaurant seçeneklerini ikinci sütuna yaz
                    if (detay != null)
                    {
                        // The material's six option fields become bold light-green buttons,
                        // distinct from the light-blue fixed descriptions. Null or empty options
                        // produce no button.
                        if (detay.MalzemeId.HasValue)
                        {
                            var malzeme = db.Malzemeler.Where(m => m.MalzemeId == detay.MalzemeId.Value).FirstOrDefault();
                            if (malzeme != null)
                            {
                                var secenekler = new List<string>
                                {
                                    malzeme.RestaurantSecenek1,
                                    malzeme.RestaurantSecenek2,
                                    malzeme.RestaurantSecenek3,
                                    malzeme.RestaurantSecenek4,
                                    malzeme.RestaurantSecenek5,
                                    malzeme.RestaurantSecenek6
                                };

                                foreach (var sec in secenekler)
                                {
                                    if (!string.IsNullOrEmpty(sec))
                                    {
                                        string localSecenek = sec;

                                        var btn = new SimpleButton
                                        {
                                            Text = localSecenek,
                                            Size = new System.Drawing.Size(110, 40),
                                            

                                            
                                        };

                                        // Renklendirme
                                        btn.Appearance.BackColor = System.Drawing.Color.LightGreen;
                                        btn.Appearance.Options.UseBackColor = true;

                                        btn.Margin = new System.Windows.Forms.Padding(3);
                                        btn.Appearance.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);

                                        btn.Click += (s, args) =>
                                        {
                                            if (!string.IsNullOrEmpty(memoEditkalemaciklama.Text))
                                                memoEditkalemaciklama.Text += " " + localSecenek;
                                            else
                                                memoEditkalemaciklama.Text = localSecenek;
                                        };

                                        flowLayoutPanelSecenekler.Controls.Add(btn);
                                    }
                                }
                            }
                        }
                    }

                    ShowPopupFront(popupContainerControlAciklama);

                    // Popup açıldıktan sonra mevcut açıklamayı düzenlenebilir hale getir
                    try
                    {
                        memoEditkalemaciklama.Focus();
                        // Placing the caret at the end lets typing continue after the existing
                        // description.
                        memoEditkalemaciklama.Select(memoEditkalemaciklama.Text.Length, 0); // imleci sona koy
                    }
                    catch { }

                    #endregion
                }
                catch
                {
                    return;
                }

            }
        }

        /// <summary>
        /// Closing clears the memo without saving, so unsaved edits are discarded.
        /// </summary>
        private void simpleButtonAciklamakapat_Click(object sender, EventArgs e)
        {
            memoEditkalemaciklama.Text = "";
            popupContainerControlAciklama.Hide();
        }

        private void simpleButtonAciklamaTemizle_Click(object sender, EventArgs e)
        {
            memoEditkalemaciklama.Text = "";
        }

        /// <summary>
        /// Saves the memo text into the description of the row focused at save time. It rereads the
        /// Id from the grid instead of using the Id stored when the popup opened.
        /// </summary>
        private void simpleButtonAciklamaKaydet_Click(object sender, EventArgs e)
        {

            using (var db = new Erp_EntitiyEntities())
            {

                #region Sütün aciklama

                aktfifaciklamadetayid = 0;

                try
                {
                    aktfifaciklamadetayid = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());


                    var detay = db.RestaurantAdisyonDetay.Where(d => d.Id == aktfifaciklamadetayid).FirstOrDefault();
                    if (detay != null)
                    {
                        
                            try
                            {
                                detay.OzellikAciklama = memoEditkalemaciklama.Text;
                                // A save failure is ignored. The popup still closes, the list is
                                // refreshed and the memo is cleared.
                                db.SaveChanges();
                            }
                            catch { }
                        



                    }

                    siparislistele();
                    memoEditkalemaciklama.Text = "";
                    popupContainerControlAciklama.Hide();
                    #endregion
                }
                catch
                {
                    return;
                }

            }
        }

        private void gridViewliste_CustomDrawRowPreview(object sender, RowObjectCustomDrawEventArgs e)
        {
            
        }

        /// <summary>
        /// A preview row gets zero height when OzellikSecenek is null, empty or only whitespace.
        /// Otherwise the grid's default height is kept.
        /// </summary>
        void gridViewliste_MeasurePreviewHeight(object sender, RowHeightEventArgs e)
        {
            string secenekKisa = "";
            try { secenekKisa = gridViewliste.GetRowCellValue(e.RowHandle, "OzellikSecenek")?.ToString() ?? ""; } catch { }
            if (secenekKisa.Trim() == "") e.RowHeight = 0;
        }

        private void checkEditGizliBelge_CheckedChanged(object sender, EventArgs e)
        {
            using (var db = new Erp_EntitiyEntities())
            {
                // The flag is written to the database row of the active bill first. The in-memory
                // AktifAdisyon is updated only after the save succeeds, so the two stay in step.
                var adisyon = db.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
                if (adisyon != null)
                {
                    try
                    {
                        adisyon.GizliBelge = checkEditGizliBelge.Checked;
                        db.SaveChanges();
                        AktifAdisyon.GizliBelge = checkEditGizliBelge.Checked;
                    }
                    catch { }
                }
            }
        }
        private void simpleButtonEAdisyonYaz_Click(object sender, EventArgs e)
        {
            
        }

        private void checkEditEadisyon_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void simpleButtonKategoriYukari_Click(object sender, EventArgs e)
        {
            try
            {
                // Scrolls up by seven small-change steps. For example, Value 140 with SmallChange
                // 10 requests position 70.
                stackPanelKategori.AutoScrollPosition = new System.Drawing.Point(0, stackPanelKategori.VerticalScroll.Value - stackPanelKategori.VerticalScroll.SmallChange * 7);
            }
            catch { }
        }

        private void simpleButtonKategoriAsagi_Click(object sender, EventArgs e)
        {
            try
            {
                // Scrolls down by seven small-change steps from the current vertical position. Any
                // exception from the scroll is ignored.
                stackPanelKategori.AutoScrollPosition = new System.Drawing.Point(0, stackPanelKategori.VerticalScroll.Value + stackPanelKategori.VerticalScroll.SmallChange * 7);
            }
            catch { }
        }
    }
}

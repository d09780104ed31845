/*
 * Lists the open tickets of the current table as draggable cards and lets a right-button drag
 * merge one ticket into another. The same open-ticket filter (not closed, not cancelled, no
 * closing time, newest opening first) is shared by the card list and by the lookup of the table's
 * latest open ticket. Clicking a card makes it the active ticket and reloads its order lines. On
 * load, the form places and maximises itself once, sets button visibility from the user's rights,
 * restores the saved splitter layout and then starts saving it on every move. Each database access
 * opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Drawing;
using System.Net.NetworkInformation;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Drawing;
using System.Reflection;
using System.Xml.Schema;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reports whether the table has order lines still to be sent to the kitchen: lines not
        /// marked as printed whose quantity is positive, or returned lines with a positive return
        /// quantity. Any() runs as an existence check, so no rows are loaded. A non-positive table
        /// id gives false without a query, and any exception gives true.
        /// </summary>
        bool MutfagaYazdirilacakYeniUrunVar(int masaId)
        {
            if (masaId <= 0)
                return false;

            try
            {
                using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    var temp = erp.RestaurantAdisyonlar
                                .Where(adisyon =>
                                    adisyon.MasaId == masaId &&
                                    adisyon.Kapatildi != true)
                                    .SelectMany(adisyon => erp.RestaurantAdisyonDetay.Where(detay =>
                                                        detay.AdisyonId == adisyon.Id &&
                                                        detay.MutfakYazildi != true &&
                                                        (detay.Miktar > 0 ||
                                                         (detay.IadeEdildi == true &&
                                                          detay.IadeMiktari != null &&
                                                          detay.IadeMiktari.Value > 0))),
                                                       (adisyon, detay) => new { adisyon, detay })
                                .Where(x => x.adisyon.MasaId == masaId &&
                                            x.adisyon.Kapatildi != true)
                                .Select(x => x.detay.Id);

                    return temp.Any();
                }
            }
            catch
            {
                // When the check fails, the answer errs towards "there is something to print".
                return true;
            }
        }

        private void simpleButtonCikis_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this form.
            Application.Exit();
        }

        /// <summary>
        /// Rebuilds the card panel from the database and keeps the delivery-customer card in front
        /// of the ticket cards.
        /// </summary>
        private void MevcutAdisyonlariListele()
        {
            using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // Ordered newest first by opening time, then by id, the same order as
                // SonAcikAdisyonGetir uses. The first card is therefore the ticket that method
                // returns.
                var adisyonlar = erp.RestaurantAdisyonlar.Where(a => a.MasaId == GelenMasaId && a.Kapatildi != true && a.IptalEdildi != true && !a.KapanisZaman.HasValue).OrderByDescending(a => a.AcilisZaman).ThenByDescending(a => a.Id).ToList();

                UserControl paketKartiUI = null;

                // Eski kartı bul ve sakla ama henüz ekleme
                var varOlanPaketKarti = flowLayoutPanelAdisyonlar.Controls
                    .OfType<UserControl>()
                    .FirstOrDefault(p => p.Tag != null && p.Tag.ToString() == "PaketKarti");

                if (varOlanPaketKarti != null)
                {
                    // The existing delivery card is taken out before Clear and added back first,
                    // so it survives the rebuild and keeps its place at the start of the flow.
                    paketKartiUI = varOlanPaketKarti;
                    // FlowLayoutPanel'den çıkar ama dispose etme
                    flowLayoutPanelAdisyonlar.Controls.Remove(paketKartiUI);


                }


                // Şimdi artık güvenle FlowLayoutPanel'i temizle
                flowLayoutPanelAdisyonlar.Controls.Clear();

                // Eğer daha önce oluşturulmuş kartı varsa, onu tekrar ekle
                if (paketKartiUI != null)
                {
                    flowLayoutPanelAdisyonlar.Controls.Add(paketKartiUI);
                }
                else if (this.AktifAdisyon != null) // Kart daha önce oluşturulmamışsa oluştur
                {

                    // A card is built only when the active ticket has a positive delivery-customer
                    // id that matches a stored customer. Otherwise no delivery card appears.
                    if (this.AktifAdisyon.PaketMusteriId.HasValue)
                    {
                        if (this.AktifAdisyon.PaketMusteriId.Value > 0)
                        {
                            var musteri = erp.RestaurantPaketMusterileri
                                            .FirstOrDefault(p => p.Id == this.AktifAdisyon.PaketMusteriId.Value);
                            if (musteri != null)
                            {
                                PaketKartiOlustur(musteri);
                            }
                        }
                    }
                }

                foreach (var adisyon in adisyonlar)
                {
                    UserControlAdisyonItem item = new UserControlAdisyonItem();


                    item.AdisyonId = adisyon.Id;
                    item.AdisyonNo = adisyon.Id.ToString();
                    try
                    {
                        // The total adds the Genel field of lines that are neither complimentary
                        // nor returned. With no matching lines the nullable sum is null and
                        // becomes 0, shown as "0.00" in the current culture's format. If the query
                        // throws, the fixed text in the catch is used.
                        item.Tutar = erp.RestaurantAdisyonDetay.Where(s => s.AdisyonId == adisyon.Id && (s.IkramEdildi != true || s.IkramEdildi == null) && (s.IadeEdildi != true || s.IadeEdildi == null)).Select(s => s.Genel).Sum().GetValueOrDefault().ToString("N2");
                    }
                    catch
                    {
                        item.Tutar = "0,00";
                    }
                    item.AllowDrop = true;

                    item.GarsonAdi = adisyon.AdisyonAcanKullaniciAdi;
                    // Click selects the ticket, and MouseDown, DragOver and DragDrop together let
                    // one card be dropped on another to merge them.
                    item.Click += AdisyonItem_Click;
                    item.MouseDown += AdisyonItem_MouseDown;
                    item.DragOver += AdisyonItem_DragOver;
                    item.DragDrop += AdisyonItem_DragDrop;


                    flowLayoutPanelAdisyonlar.AddControl(item);
                }

            }
        }
        /// <summary>
        /// Merges the dragged ticket (source, id carried in the drag data) into the ticket under
        /// the cursor (target). Dropping a card on itself does nothing.
        /// </summary>
        private void AdisyonItem_DragDrop(object sender, DragEventArgs e)
        {


            using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {

                var itemyeni = (UserControlAdisyonItem)sender;

                // The drag data holds the boxed int AdisyonId that AdisyonItem_MouseDown passed to
                // DoDragDrop, so it is read back by the Int32 type.
                int AdisyonID = (int)e.Data.GetData(Type.GetType("System.Int32"));
                if (AdisyonID == itemyeni.AdisyonId)
                    return;

                ErpEntityLibrary.RestaurantAdisyonlar eskiadisyon = erp.RestaurantAdisyonlar.Where(m =>
                  m.Id == AdisyonID).FirstOrDefault();

                ErpEntityLibrary.RestaurantAdisyonlar yeniadisyon = erp.RestaurantAdisyonlar.Where(m =>
                 m.Id == itemyeni.AdisyonId).FirstOrDefault();

                if (eskiadisyon == null || yeniadisyon == null)
                {
                    FormMesaj.ShowBox((eskiadisyon == null ? AdisyonID : itemyeni.AdisyonId).ToString() + " Adisyon Bulunamadı!  ", FormMesaj.MesajTuru.Hata);
                    return;
                }

                var detay = erp.RestaurantAdisyonDetay.Where(a => a.AdisyonId == eskiadisyon.Id);
                // Merging is offered only when the source has at least one line. A source with no
                // lines gets the not-found message instead.
                if (detay.Count() > 0)
                {
                    // The dialog returns "1" only for the "Birleştir" button. Any other answer
                    // leaves both tickets unchanged.
                    if (FormMesaj.ShowBox(eskiadisyon.Id.ToString() + " Adisyon  ile  " + yeniadisyon.Id.ToString() + " adisyonu ile  Birleştirilsin mi ? ", "Dikkat!", 9999, Color.Red, "Birleştir", "Vazgeç!", FormMesaj.MesajTuru.Soru) == "1")
                    {


                        // The lines are moved to the target and saved before the source ticket is
                        // removed. This way the source is deleted only after its lines already
                        // point at the target. For example, dragging 12 onto 15 moves all of 12's
                        // lines to 15 and then deletes 12.
                        foreach (var x in detay)
                        {
                            x.AdisyonId = yeniadisyon.Id;
                        }
                        erp.SaveChanges();
                        erp.RestaurantAdisyonlar.Remove(eskiadisyon);
                        erp.SaveChanges();


                        MevcutAdisyonlariListele();

                        try
                        {
                            // After a merge, the active ticket is reset to the table's newest open
                            // ticket. If that lookup fails, the previous active ticket is kept.
                            AktifAdisyon = SonAcikAdisyonGetir(erp, GelenMasaId);
                        }
                        catch
                        {
                        }
                        siparislistele();
                    }
                }
                else
                {
                    FormMesaj.ShowBox(eskiadisyon.Id.ToString() + " Adisyon Bulunamadı!  ", FormMesaj.MesajTuru.Hata);
                }
            }

        }

        private void AdisyonItem_DragOver(object sender, DragEventArgs e)
        {
            // KeyState bit value 2 is the right mouse button. Copy is allowed only while exactly
            // that button is held with no modifier keys, which matches the right-button drag
            // started in MouseDown. Otherwise the drop is not accepted.
            if (e.KeyState == 2)
            {
                e.Effect = DragDropEffects.Copy;
            }

        }

        private void AdisyonItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UserControlAdisyonItem item = (UserControlAdisyonItem)sender;
                // DoDragDrop blocks until the drop ends, and the ticket id travels as the drag
                // data.
                item.DoDragDrop(item.AdisyonId, DragDropEffects.All);
            }
        }

        private void AdisyonItem_Click(object sender, EventArgs e)
        {
            using (ErpEntityLibrary.Erp_EntitiyEntities erp = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                UserControlAdisyonItem item = (UserControlAdisyonItem)sender;


                // The id field is set first because the query below reads it.
                AktifAdisyonID = item.AdisyonId;
                AktifAdisyon = erp.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyonID).FirstOrDefault();
                try
                {
                    // If the ticket was not found, or GizliBelge is null, this throws and the
                    // checkbox keeps its previous state.
                    checkEditGizliBelge.Checked = AktifAdisyon.GizliBelge.Value;
                }
                catch
                {

                }

                siparislistele();
            }
        }

        private void FormRestaurantAdisyonMenu_Load(object sender, EventArgs e)
        {
            // Placement runs here and sets the flag, so OnShown does not repeat it.
            EnsurePrimaryScreenPlacement(IsFullscreenPlacementPreferred());
            WindowState = FormWindowState.Maximized;
            _primaryScreenApplied = true;

            ApplyFindPanelText();


            if (FormMenu.AktifSirket.EAdisyonKullanicisi == true)
            {
                checkEditEadisyon.Checked = true;
            }

            var aktifKullanici = FormMenu.AktifKullanici;
            var adminYetkisiVarMi = aktifKullanici != null && aktifKullanici.AdminYetki.GetValueOrDefault();
            var adisyonKapatmaYetkisiVarMi = HasRestaurantClosePermission();
            var odemeZorlanmali = IsInposPaymentEnforced();

            simpleButtonAdisyonKapat.Visible = adisyonKapatmaYetkisiVarMi;
            // The fiscal-device close button needs both the close right and enforced payment. A
            // non-admin with the close right sees only the normal close button when payment is not
            // enforced.
            simpleButtonOkcİleKapat.Visible = adisyonKapatmaYetkisiVarMi && odemeZorlanmali;
            simpleButtonFAtura.Visible = adminYetkisiVarMi;
            simpleButtonPaket.Visible = adminYetkisiVarMi;
            checkEditEadisyon.Visible = adminYetkisiVarMi;
            simpleButtonFiyat.Visible = adminYetkisiVarMi;
            checkEditGizliBelge.Visible = adminYetkisiVarMi;
            simpleButtonBedelsiz.Visible = adminYetkisiVarMi;
            simpleButtonIndirim.Visible = adminYetkisiVarMi;

            // RunWorkerAsync throws if the worker is already running, so it is started only when
            // idle.
            if (!backgroundWorkerAdisyonYukle.IsBusy)
                backgroundWorkerAdisyonYukle.RunWorkerAsync();

            // Load saved UI layout (splitter distances & visibility)
            SplitterDuzenleriniYukle();

            // Save when splitters moved
            splitContainer1.SplitterMoved += (s, ev) => SplitterDuzenleriniKaydet();
            // The save handlers are attached only after the saved layout has been loaded, so
            // splitter changes made during loading do not write the layout back.
            splitContainer3.SplitterMoved += (s, ev) => SplitterDuzenleriniKaydet();
            splitContainer4.SplitterMoved += (s, ev) => SplitterDuzenleriniKaydet();
            splitContainerUrunler.SplitterMoved += (s, ev) =>
            {
                SplitterDuzenleriniKaydet();
                // Moving the product splitter also changes the category panel's space, so it is
                // redrawn along with saving.
                KategoriPaneliniYenidenCiz();
            };
            stackPanelKategori.SizeChanged += (s, ev) => KategoriPaneliniYenidenCiz();
            groupControl1.SizeChanged += (s, ev) => KategoriPaneliniYenidenCiz();

        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Placement runs here only when Load has not already done it.
            if (!_primaryScreenApplied)
            {
                EnsurePrimaryScreenPlacement(IsFullscreenPlacementPreferred());
                WindowState = FormWindowState.Maximized;
                _primaryScreenApplied = true;
            }

            EnsureForeground();

            // Layout/ölçü hesaplarının oturmasından sonraki tick'te tekrar foreground zorla
            // ki kullanıcı ekleme formu kapattığında "görünmüyor, alt-tab gerekiyor" problemi olmasın
            try
            {
                // BeginInvoke queues a second foreground call that runs after the pending layout
                // work. An exception while posting is ignored.
                this.BeginInvoke((Action)(() => { EnsureForeground(); }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the find panel's button captions by reflection. Each property is written only if it
        /// exists and is writable on the runtime options type, and failures leave the captions
        /// unchanged.
        /// </summary>
        private void ApplyFindPanelText()
        {
            try
            {
                var options = winExplorerView1?.OptionsFind;
                if (options == null)
                    return;

                var optionsType = options.GetType();

                var findTextProperty = optionsType.GetProperty("FindButtonText");
                if (findTextProperty != null && findTextProperty.CanWrite)
                    findTextProperty.SetValue(options, "Arama");

                var clearTextProperty = optionsType.GetProperty("ClearButtonText");
                if (clearTextProperty != null && clearTextProperty.CanWrite)
                    clearTextProperty.SetValue(options, "Temizle");

            }
            catch
            {
                splitContainer4.SplitterMoved += (s, ev) => SplitterDuzenleriniKaydet();
            }
        }

        bool MenuTemplateGecerliMi(string html)
        {
            // A template counts as usable only when it is non-blank and contains both the name and
            // the VAT-inclusive price placeholders.
            return !string.IsNullOrWhiteSpace(html)
                && html.Contains("${Adi}")
                && html.Contains("${KdvliSatisFiyati}");
        }

        /// <summary>
        /// Shows exactly one of the two product grids and brings it to the front. The template grid
        /// also gets the medium explorer style, and a failure to set that style still shows the
        /// template grid.
        /// </summary>
        void UrunMenuGorunumunuAyarla(bool templateKullan)
        {
            if (templateKullan)
            {
                try
                {
                    winExplorerView1.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
                }
                catch
                {
                  
                }

                gridControlMenuler.Visible = false;
                gridControlMenulerTemplate.Visible = true;
                gridControlMenulerTemplate.BringToFront();
                return;
            }

            gridControlMenulerTemplate.Visible = false;
            gridControlMenuler.Visible = true;
            gridControlMenuler.BringToFront();
        }

        bool IsInposPaymentEnforced()
        {
            return InposFeatureGate.IsPaymentEnabled();
        }

        bool HasRestaurantClosePermission()
        {
            // With no logged-in user there is no permission. An admin always has it, and anyone
            // else needs the specific close right, with null counted as false.
            if (FormMenu.AktifKullanici == null)
                return false;

            if (FormMenu.AktifKullanici.AdminYetki.GetValueOrDefault())
                return true;

            return FormMenu.AktifKullanici.FastSellRestaurantAdisyonKapat.GetValueOrDefault();
        }

        bool HasInposApiCredentials()
        {
            return InposFeatureGate.HasWebhookCredentials();
        }

        /// <summary>
        /// The filter and ordering match MevcutAdisyonlariListele. For two open tickets with equal
        /// opening times and ids 12 and 15, the result is 15. With no open ticket the result is
        /// null.
        /// </summary>
        ErpEntityLibrary.RestaurantAdisyonlar SonAcikAdisyonGetir(ErpEntityLibrary.Erp_EntitiyEntities erp, int masaId)
        {
            return erp.RestaurantAdisyonlar
                .Where(a => a.MasaId == masaId &&
                            a.Kapatildi != true &&
                            a.IptalEdildi != true &&
                            !a.KapanisZaman.HasValue)
                .OrderByDescending(a => a.AcilisZaman)
                .ThenByDescending(a => a.Id)
                .FirstOrDefault();
        }
    }
}

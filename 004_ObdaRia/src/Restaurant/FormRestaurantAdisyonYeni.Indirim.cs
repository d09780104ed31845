/*
 * Handles discount, kitchen printing, check splitting, row colouring and close-time cleanup for
 * the active restaurant check (adisyon) form. The discount handler takes the check's eligible
 * detail lines, optionally narrowed to the grid selection, and asks the user for a total amount.
 * It then clears old line discounts, spreads the new amount across the lines in proportion to
 * their gross totals and recomputes each line's Genel, Net and KdvTutar before saving, logging and
 * refreshing. The discount and kitchen-print handlers both get the grid selection from
 * GetSelectedAdisyonDetayIds. The two style handlers colour grid rows by their complimentary,
 * returned and kitchen-printed flags. FormClosing releases per-check state and persists layout
 * settings.
 */
using ErpEntityLibrary;
using Kutuphanem;
using Microsoft.VisualBasic.Devices;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using DevExpress.Utils;
using System.Net.Http;
using Newtonsoft.Json;
using DevExpress.XtraGrid.Views.Base;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        #region İNDİRİM METODU
        private void simpleButtonIndirim_Click(object sender, EventArgs e)
        {
            // Only admins, or users with the FastSellRestaurantIkramIade flag, may change
            // discounts; a null flag counts as false.
            if (!FormMenu.AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                if (!FormMenu.AktifKullanici.FastSellRestaurantIkramIade.GetValueOrDefault())
                {
                    FormMesaj.ShowBox("Yetkiniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                    return;
                }
            }

            if (AktifAdisyon == null)
            {
                FormMesaj.ShowBox("Aktif adisyon bulunamadı!", FormMesaj.MesajTuru.Hata);
                return;
            }

            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    // When grid rows are selected, the discount is limited to those lines; with no
                    // selection it covers every eligible line of the check.
                    var seciliDetayIdler = GetSelectedAdisyonDetayIds();
                    var seciliGridVarMi = seciliDetayIdler.Count > 0;
                    // All detail lines of the active check are loaded first, so a selected id that
                    // does not belong to this check drops out in the filter below.
                    var seciliDetaylar = context.RestaurantAdisyonDetay
                        .Where(s => s.AdisyonId == AktifAdisyon.Id)
                        .ToList();

                    if (seciliGridVarMi)
                    {
                        seciliDetaylar = seciliDetaylar
                            .Where(s => seciliDetayIdler.Contains(s.Id))
                            .ToList();
                    }

                    // İade ve İkram dışındaki ürünleri al (KDV %20 olanlar hariç)
                    var indirimUygunDetaylar = seciliDetaylar
                        .Where(k => !Convert.ToBoolean(k.IadeEdildi) &&
                                   !Convert.ToBoolean(k.IkramEdildi) &&
                                   k.IndirimOran != Convert.ToDecimal(100) && // %100 indirimli (tam indirimli) ürünler hariç
                                   k.KdvOran != Convert.ToDecimal(20)) // %20 KDV'li ürünler hariç
                        .ToList();

                    // The message text names the selection or the whole check, matching the mode
                    // that produced the empty result.
                    if (indirimUygunDetaylar.Count == 0)
                    {
                        var hedefAciklama = seciliGridVarMi ? "seçili satırlarda" : "adisyonda";
                        FormMesaj.ShowBox("İndirim yapılabilecek ürün bulunamadı!\n(" + hedefAciklama + " iade, ikram, tam indirimli veya KDV %20 olan ürünlere indirim yapılamaz)", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // Toplam tutarı hesapla
                    decimal toplamTutar = 0;
                    // The base is the gross line total including VAT, e.g. Fiyat 50, Miktar 2,
                    // KdvOran 10 gives 100 * 1.10 = 110; null values count as 0.
                    foreach (var detay in indirimUygunDetaylar)
                    {
                        decimal fiyat = detay.Fiyat ?? 0;
                        decimal miktar = detay.Miktar ?? 0;
                        decimal satirToplam = fiyat * miktar;
                        decimal kdvOran = detay.KdvOran ?? 0;
                        decimal satirGenel = satirToplam * (1 + kdvOran / 100);
                        toplamTutar += satirGenel;
                    }

                    if (toplamTutar <= 0)
                    {
                        FormMesaj.ShowBox("İndirim yapılabilecek tutar bulunamadı!", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    var hedefBilgi = seciliGridVarMi ? "Seçili satırlar" : "Tüm uygun satırlar";

                    // Mevcut indirim miktarını hesapla
                    decimal mevcutIndirimMiktar = 0;
                    // The sum of current positive line discounts is passed to the dialog so it can
                    // show the discount already applied.
                    foreach (var detay in indirimUygunDetaylar)
                    {
                        if (detay.IndirimTutar.HasValue && detay.IndirimTutar.Value > 0)
                        {
                            mevcutIndirimMiktar += detay.IndirimTutar.Value;
                        }
                    }

                    // The dialog receives the gross base, the configured maximum discount ratio
                    // and the current discount; only Item2, the amount, is used below.
                    var indirimSonuc = FormRestaurantIndirimGir.ShowBox(toplamTutar, FormMenu.MaxIndirimOrani, mevcutIndirimMiktar);
                    decimal indirimTutari = indirimSonuc.Item2;
                    // If the entered amount is within 0.01 of the existing discount, nothing is
                    // saved and the method returns without refreshing.
                    if (Math.Abs(indirimTutari - mevcutIndirimMiktar) < 0.01M)
                    {
                        return;
                    }

                    decimal toplamIndirimMiktar = indirimTutari;
                    this.indirim = toplamIndirimMiktar;

                    // Any check-level discount value is set to null and saved before the
                    // line-level values are written, so the discount lives only on the lines.
                    var adisyon = context.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
                    if (adisyon != null)
                    {
                        adisyon.Indirim = null;
                        context.SaveChanges();
                    }

                    // A positive amount redistributes the discount; zero or a negative amount goes
                    // to the removal branch, which resets discounted lines.
                    if (indirimTutari > 0)
                    {
                        // 1) Mevcut kalem indirimlerini temizle
                        foreach (var detay in indirimUygunDetaylar)
                        {
                            if (detay.IndirimTutar.HasValue && detay.IndirimTutar.Value > 0)
                            {
                                // Each line is restored to its undiscounted Genel/Net/KdvTutar
                                // before the new distribution, so old and new discounts do not
                                // stack.
                                var eskiFiyat = detay.Fiyat ?? 0;
                                var eskiMiktar = detay.Miktar ?? 0;
                                var eskiToplam = eskiFiyat * eskiMiktar;
                                var kdvOran = detay.KdvOran ?? 0;
                                var eskiKdv = eskiToplam * (kdvOran / 100);
                                var eskiGenel = eskiToplam + eskiKdv;

                                detay.Genel = Math.Round(eskiGenel, 2);
                                detay.Net = Math.Round(eskiToplam, 2);
                                detay.KdvTutar = Math.Round(eskiKdv, 2);
                                detay.IndirimTutar = 0;
                                detay.IndirimOran = 0;
                            }
                        }

                        // The gross base is recomputed after clearing; if it differs from the
                        // earlier total by more than 0.01, the fresh value is used for the
                        // percentage.
                        decimal yeniBazToplam = 0;
                        foreach (var d in indirimUygunDetaylar)
                        {
                            decimal f = d.Fiyat ?? 0;
                            decimal m = d.Miktar ?? 0;
                            decimal baz = f * m;
                            decimal k = d.KdvOran ?? 0;
                            decimal g = baz * (1 + k / 100);
                            yeniBazToplam += g;
                        }
                        if (yeniBazToplam > 0 && Math.Abs(yeniBazToplam - toplamTutar) > 0.01m)
                        {
                            toplamTutar = yeniBazToplam;
                        }

                        // 2) Genel indirim yüzdesini al (toplam tutara göre)
                        decimal dagitimlananToplam = 0;
                        // The percentage is taken against the gross base, e.g. lines of 110 and 55
                        // (total 165) with a 33 discount give (33 / 165) * 100 = 20.
                        decimal ikonfirmeSoniOran = toplamTutar > 0 ? (indirimTutari / toplamTutar) * 100 : 0;

                        // 3) TOPLAM indirim tutarından KALEM BAZLI indirimi dağıt
                        for (int i = 0; i < indirimUygunDetaylar.Count; i++)
                        {
                            RestaurantAdisyonDetay detay = indirimUygunDetaylar[i];

                            decimal f = detay.Fiyat ?? 0;
                            decimal m = detay.Miktar ?? 0;
                            decimal baz = f * m;
                            decimal k = detay.KdvOran ?? 0;
                            decimal toplam = baz * (1 + k / 100);

                            decimal uygulanacakIndirim;
                            // The last line gets whatever is left after the rounded shares, so the
                            // shares add up exactly to the entered amount. In the 110/55 example
                            // the first line gets round(110 * 0.20, 2) = 22 and the last gets 33 -
                            // 22 = 11.
                            if (i == indirimUygunDetaylar.Count - 1)
                            {
                                // Son satıra tüm kalan kalan indirimi ver (yuvarlama farkını sıfırlar)
                                uygulanacakIndirim = indirimTutari - dagitimlananToplam;
                            }
                            else
                            {
                                // Only the rounded share is accumulated, so the remainder for the
                                // last line reflects what was actually assigned to earlier lines.
                                uygulanacakIndirim = Math.Round(toplam * (ikonfirmeSoniOran / 100), 2);
                                dagitimlananToplam += uygulanacakIndirim; // reconcile için sadece yuvarlanmış kısmı topla
                            }

                            // Lines with a zero or negative share are left unchanged; this
                            // includes a last line whose remainder went negative after rounding.
                            if (uygulanacakIndirim <= 0) continue;

                            decimal indirimSonrasiToplam = toplam;
                            // The discounted gross is clamped at 0, so a share larger than the
                            // line total removes only the line total. The stored IndirimTutar is
                            // the clamped difference, not the requested share.
                            decimal indirimSonrasiNet = Math.Max(0, indirimSonrasiToplam - uygulanacakIndirim);
                            decimal indirimSonrasiNetSiz;
                            decimal indirimSonrasiKdv;

                            if (k > 0)
                            {
                                // The discounted gross is split back into net and VAT, e.g. 88 at
                                // 10% gives 88 / 1.10 = 80 net and 8 VAT.
                                indirimSonrasiNetSiz = indirimSonrasiNet / (1 + k / 100);
                                indirimSonrasiKdv = indirimSonrasiNet - indirimSonrasiNetSiz;
                            }
                            else
                            {
                                indirimSonrasiNetSiz = indirimSonrasiNet;
                                indirimSonrasiKdv = 0;
                            }

                            decimal gercekIndirimTutar = indirimSonrasiToplam - indirimSonrasiNet;

                            // With a non-zero rounding type, all values are rounded to 2 decimals.
                            // With rounding type 0, the line keeps full decimal precision.
                            if (FormMenu.YuvarlamaTipi != 0)
                            {
                                indirimSonrasiNetSiz = Math.Round(indirimSonrasiNetSiz, 2);
                                indirimSonrasiKdv = Math.Round(indirimSonrasiKdv, 2);
                                indirimSonrasiNet = Math.Round(indirimSonrasiNet, 2);

                                // Net and VAT are rounded separately, so their sum can drift from
                                // the rounded gross; beyond 0.01, VAT becomes the remainder to
                                // keep Net + KdvTutar equal to Genel.
                                if (Math.Abs((indirimSonrasiNetSiz + indirimSonrasiKdv) - indirimSonrasiNet) > 0.01m)
                                {
                                    indirimSonrasiKdv = indirimSonrasiNet - indirimSonrasiNetSiz;
                                }

                                detay.IndirimTutar = Math.Round(gercekIndirimTutar, 2);
                            }
                            else
                            {
                                detay.IndirimTutar = gercekIndirimTutar;
                            }
                            // The line's effective percentage is kept to 4 decimals, e.g. 22 / 110
                            // * 100 = 20.0000; a zero gross stores 0.
                            detay.IndirimOran = toplam > 0 ? Math.Round((gercekIndirimTutar / toplam) * 100, 4) : 0;
                            detay.Genel = indirimSonrasiNet;
                            detay.Net = indirimSonrasiNetSiz;
                            detay.KdvTutar = indirimSonrasiKdv;
                        }

                        // All line changes are saved in one SaveChanges call. Each tracked line is
                        // then reloaded so the context holds the values as stored in the database.
                        context.SaveChanges();

                        foreach (var detay in indirimUygunDetaylar)
                        {
                            context.Entry(detay).Reload();
                        }

                        // Log kaydı için masa bilgisini al
                        try
                        {
                            string masaAdi = "";
                            if (adisyon.MasaId.HasValue)
                            {
                                var masa = context.RestaurantMasalar.Where(m => m.Id == adisyon.MasaId.Value).FirstOrDefault();
                                if (masa != null) masaAdi = masa.Adi;
                            }

                            string islemAdi = "Restaurant Kalem Bazlı İndirim Uygulandı";
                            // The log records the percentage, the amount, the number of lines and
                            // whether selected rows or all eligible lines were used.
                            string aciklama = $"Adisyon No: {adisyon.Id}, İndirim Oranı: %{ikonfirmeSoniOran:N4}, Toplam İndirim: {indirimTutari:N2} TL, {indirimUygunDetaylar.Count} Kaleme Dağıtıldı, Mod={(seciliGridVarMi ? "SeciliSatir" : "TumKalemler")}";
                            if (!string.IsNullOrEmpty(masaAdi)) aciklama += $" (Masa: {masaAdi})";

                            Erp.LogEkle(islemAdi, aciklama, (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, adisyon.Id, false, false, true);
                        }
                        catch { }

                        // Other components are notified of the changed check only after the new
                        // values are saved.
                        NotifyOrderHookForAdisyonChanges(new[] { AktifAdisyon.Id });

                        FormMesaj.ShowBox($"{hedefBilgi} için indirim uygulandı!\nOran: %{ikonfirmeSoniOran:N4}\nToplam Tutar: {indirimTutari:N2} TL\n{indirimUygunDetaylar.Count} kaleme dağıtıldı\n\n(İade, ikram ve KDV %20 ürünler hariç)", FormMesaj.MesajTuru.Ok);
                    }
                    else
                    {
                        // İndirimi kaldır: Kalem indirimlerini Genel, Net, KdvTutar ile sıfırla
                        foreach (var detay in indirimUygunDetaylar)
                        {
                            // Only lines that currently carry a positive discount are reset, to
                            // their undiscounted values rounded to 2 decimals.
                            if (detay.IndirimTutar.HasValue && detay.IndirimTutar.Value > 0)
                            {
                                decimal fiyat = detay.Fiyat ?? 0;
                                decimal miktar = detay.Miktar ?? 0;
                                decimal satirToplam = fiyat * miktar;
                                decimal kdvOran = detay.KdvOran ?? 0;
                                decimal kdvTutar = satirToplam * (kdvOran / 100);
                                decimal genel = satirToplam + kdvTutar;

                                detay.Genel = Math.Round(genel, 2);
                                detay.Net = Math.Round(satirToplam, 2);
                                detay.KdvTutar = Math.Round(kdvTutar, 2);

                                detay.IndirimTutar = 0;
                                detay.IndirimOran = 0;
                            }
                        }

                        context.SaveChanges();
                        // The notification follows the save, as in the apply branch.
                        NotifyOrderHookForAdisyonChanges(new[] { AktifAdisyon.Id });

                        // Log kaydı için masa bilgisini al
                        try
                        {
                            string masaAdi = "";
                            if (adisyon.MasaId.HasValue)
                            {
                                var masa = context.RestaurantMasalar.Where(m => m.Id == adisyon.MasaId.Value).FirstOrDefault();
                                if (masa != null) masaAdi = masa.Adi;
                            }

                            string islemAdi = "Restaurant Kalem Bazlı İndirim Kaldırıldı";
                            string aciklama = $"Adisyon No: {adisyon.Id}, {indirimUygunDetaylar.Count} kalemden indirim kaldırıldı";
                            if (!string.IsNullOrEmpty(masaAdi)) aciklama += $" (Masa: {masaAdi})";

                            Erp.LogEkle(islemAdi, aciklama, (int)Erp.LogEkeyen.RestaurantAdisyon, (int)Erp.LogKayitTipi.Ekle, adisyon.Id, false, false, true);
                        }
                        catch { }

                        FormMesaj.ShowBox("İndirimler kaldırıldı!", FormMesaj.MesajTuru.Ok);
                    }

                    // The order lines and the list of open checks are reloaded so the grid and the
                    // check summaries show the new amounts.
                    siparislistele();

                    // Adisyon listesindeki özeti yenile
                    MevcutAdisyonlariListele();
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user; changes already passed to SaveChanges before
                // the exception stay saved.
                FormMesaj.ShowBox("Hata: " + ex.Message, FormMesaj.MesajTuru.Hata);
            }
        }
        #endregion

        #region MUTFAĞA YAZDIR METODU

        /// <summary>
        /// Prints the selected detail lines, or the focused row when nothing is selected, to the
        /// kitchen as individual tickets on a background job.
        /// </summary>
        private void simpleButtonSecileniMutfagayaz_Click(object sender, EventArgs e)
        {
            var seciliDetayIdler = GetSelectedAdisyonDetayIds();

            // The focused row is the fallback when nothing is multi-selected; a failed read of its
            // Id leaves the list empty, which the next check reports.
            if (seciliDetayIdler.Count == 0 && gridViewliste.FocusedRowHandle >= 0)
            {
                try
                {
                    int detayId = Convert.ToInt32(gridViewliste.GetRowCellValue(gridViewliste.FocusedRowHandle, "Id").ToString());
                    seciliDetayIdler.Add(detayId);
                }
                catch { }
            }

            if (seciliDetayIdler.Count == 0)
            {
                FormMesaj.ShowBox("Lütfen mutfağa yazdırılacak ürünü seçiniz!", FormMesaj.MesajTuru.Hata);
                return;
            }

            try
            {
                using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
                {
                    // Only lines that still exist in the database are printed; ids removed in the
                    // meantime drop out here.
                    var seciliDetaylar = context.RestaurantAdisyonDetay
                        .Where(d => seciliDetayIdler.Contains(d.Id))
                        .ToList();

                    if (seciliDetaylar.Count == 0)
                    {
                        FormMesaj.ShowBox("Seçili ürün bulunamadı!", FormMesaj.MesajTuru.Hata);
                        return;
                    }

                    // Non-admins may print only lines not yet marked MutfakYazildi; if any
                    // selected line is already printed, the whole request is refused.
                    if (!FormMenu.AktifKullanici.AdminYetki.GetValueOrDefault())
                    {
                        bool tekrarYazdirmaVarMi = seciliDetaylar.Any(d => d.MutfakYazildi.GetValueOrDefault());
                        if (tekrarYazdirmaVarMi)
                        {
                            FormMesaj.ShowBox("Seçili ürünler içinde mutfağa yazdırılmış satır var. Tekrar yazdırmak için yetkiniz yetersiz!", FormMesaj.MesajTuru.Hata);
                            return;
                        }
                    }

                    // Ids are de-duplicated and copied into an array so the background job works
                    // on a fixed set. The job label depends on whether one or several tickets are
                    // printed.
                    var yazdirilacakIdler = seciliDetaylar.Select(d => d.Id).Distinct().ToArray();
                    YazdirmaIsiniArkaPlandaBaslat(() =>
                    {
                        foreach (int id in yazdirilacakIdler)
                        {
                            FormRestaurantYazidrmaGorevleri.UrunYazdirTek(id, GelenMasaId, false, false);
                        }
                    }, yazdirilacakIdler.Length > 1 ? "Seçili ürün fişleri" : "Tek ürün fişi");
                }
            }
            catch { }
            finally
            {
                // The finally block refreshes the order list after success, an early return or a
                // swallowed exception; a refresh failure is also swallowed.
                try { siparislistele(); } catch { }
            }
        }
        #endregion

        /// <summary>
        /// Opens the split dialog for the active check and reloads both lists afterwards, because
        /// the split can move lines between checks.
        /// </summary>
        private void simpleButtonAdisyonBol_Click(object sender, EventArgs e)
        {
            // Splitting needs admin rights or the FastSellRestaurantAdisyonKapat flag.
            if (!FormMenu.AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                if (!FormMenu.AktifKullanici.FastSellRestaurantAdisyonKapat.GetValueOrDefault())
                {
                    FormMesaj.ShowBox("Yetkileriniz Yetersiz!", FormMesaj.MesajTuru.Hata);
                    return;
                }
            }

            if (AktifAdisyon == null)
            {
                FormMesaj.ShowBox("Aktif adisyon bulunamadı!", FormMesaj.MesajTuru.Hata);
                return;
            }

            FormAdisyonBol bol = new FormAdisyonBol();
            bol.GelenAdisyon = AktifAdisyon.Id;
            bol.TopMost = true;
            bol.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the split dialog closes, so the refresh below sees its
            // result.
            bol.ShowDialog(this);
            siparislistele();

            // Adisyon listesindeki özeti yenile
            MevcutAdisyonlariListele();
        }

        /// <summary>
        /// Returns distinct positive detail Ids of the selected grid rows; the list is empty when
        /// the view is null, nothing is selected or reading fails.
        /// </summary>
        private System.Collections.Generic.List<int> GetSelectedAdisyonDetayIds()
        {
            var secilenIdler = new System.Collections.Generic.List<int>();

            try
            {
                if (gridViewliste == null)
                    return secilenIdler;

                foreach (int handle in gridViewliste.GetSelectedRows())
                {
                    // Negative handles are DevExpress group rows, which have no Id of their own.
                    if (handle < 0)
                        continue;

                    object idObj = gridViewliste.GetRowCellValue(handle, "Id");
                    if (idObj != null && int.TryParse(idObj.ToString(), out int detayId) && detayId > 0 && !secilenIdler.Contains(detayId))
                    {
                        secilenIdler.Add(detayId);
                    }
                }
            }
            catch { }

            return secilenIdler;
        }
        /// <summary>
        /// Colours grid rows with a fixed precedence: complimentary rows light blue, then returned
        /// rows light coral with dark red text, then rows not yet sent to the kitchen light green;
        /// all other rows keep the default look.
        /// </summary>
        private void gridViewliste_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.RowHandle >= 0)
            {
                // İKRAM EDİLMİŞ ÜRÜNLER - AYIRT EDİLEBİLİR
                bool ikramMi = false;
                try
                {
                    object ikramVal = View.GetRowCellValue(e.RowHandle, "IkramEdildi");
                    if (ikramVal != null && ikramVal != DBNull.Value)
                    {
                        ikramMi = Convert.ToBoolean(ikramVal);
                    }

                    // İkram işaretli değilse ikram notuna bak
                    if (!ikramMi)
                    {
                        string ikramNotu = "";
                        try { ikramNotu = View.GetRowCellValue(e.RowHandle, "IkramNotu")?.ToString(); } catch { }

                        bool iadeEdildi = false;
                        try
                        {
                            object iadeVal = View.GetRowCellValue(e.RowHandle, "IadeEdildi");
                            if (iadeVal != null && iadeVal != DBNull.Value)
                            {
                                iadeEdildi = Convert.ToBoolean(iadeVal);
                            }
                        }
                        catch { }

                        // Eğer not varsa ve iade edilmemişse - ikramdır
                        if (!string.IsNullOrEmpty(ikramNotu) && !iadeEdildi)
                        {
                            ikramMi = true;
                        }
                    }

                    if (ikramMi)
                    {
                        // İkram edilmiş ürünler - MAVİ arkaplan
                        e.Appearance.BackColor = System.Drawing.Color.LightBlue;
                        e.Appearance.Options.UseBackColor = true;

                        // Returning here keeps the returned and not-printed colours below from
                        // overriding the complimentary colour.
                        return; // İkram ise diğer renkleri override etme
                    }
                }
                catch { }

                // İADE EDİLMİŞ ÜRÜNLER - KIRMIZI ARKAPLAN
                try
                {
                    object iadeVal = View.GetRowCellValue(e.RowHandle, "IadeEdildi");
                    if (iadeVal != null && iadeVal != DBNull.Value && Convert.ToBoolean(iadeVal))
                    {
                        e.Appearance.BackColor = System.Drawing.Color.LightCoral; // Açık kırmızı
                        e.Appearance.Options.UseBackColor = true;
                        e.Appearance.ForeColor = System.Drawing.Color.DarkRed; // Koyu kırmızı yazı
                        e.Appearance.Options.UseForeColor = true;

                        return; // İade ise diğer renkleri override etme
                    }
                }
                catch { }

                bool mutfaaYazildi = false;
                bool ikramEdildi = false;
                bool iadeEdildiDurum = false;

                try
                {
                    // A null MutfakYazildi makes this cast throw. The catch then leaves all three
                    // flags false, so such a row is painted green.
                    mutfaaYazildi = (bool)View.GetRowCellValue(e.RowHandle, "MutfakYazildi");

                    // İkram ve iade durumlarını da kontrol et
                    object ikramVal = View.GetRowCellValue(e.RowHandle, "IkramEdildi");
                    if (ikramVal != null && ikramVal != DBNull.Value)
                    {
                        ikramEdildi = Convert.ToBoolean(ikramVal);
                    }

                    object iadeVal = View.GetRowCellValue(e.RowHandle, "IadeEdildi");
                    if (iadeVal != null && iadeVal != DBNull.Value)
                    {
                        iadeEdildiDurum = Convert.ToBoolean(iadeVal);
                    }
                }
                catch { }

                // Eğer mutfağa yazılmamışsa, ikram/iade değilse YEŞİL arkaplan
                if (!mutfaaYazildi && !ikramEdildi && !iadeEdildiDurum)
                {
                    e.Appearance.BackColor = System.Drawing.Color.LightGreen; // Açık yeşil
                    e.Appearance.Options.UseBackColor = true;
                }

                // Bunun dışındaki durumlar varsayılan PASİF kalacak.
            }
        }

        /// <summary>
        /// For returned rows, the MalzemeAdi cell text is set to black, which overrides the dark
        /// red foreground that RowStyle gives the whole row.
        /// </summary>
        private void gridViewliste_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.RowHandle >= 0)
            {
                // MALZEME ADI HÜCRESİ - İade etmiş ise siyah yazı yapacak
                try
                {
                    if (e.Column.FieldName == "MalzemeAdi")
                    {
                        object iadeVal = View.GetRowCellValue(e.RowHandle, "IadeEdildi");
                        if (iadeVal != null && iadeVal != DBNull.Value && Convert.ToBoolean(iadeVal))
                        {
                            // İade edilmiş ürünlerde malzeme adı SİYAH
                            e.Appearance.ForeColor = System.Drawing.Color.Black;
                            e.Appearance.Options.UseForeColor = true;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// After the form closes, the open menu form, found by name in Application.OpenForms, is
        /// asked to refresh so its view of the checks is current.
        /// </summary>
        private void FormRestaurantAdisyonYeni_FormClosed(object sender, FormClosedEventArgs e)
        {
            var acikOlanMenu = System.Windows.Forms.Application.OpenForms["FormRestaurantAdisyonMenu"] as FormRestaurantAdisyonMenu;
            if (acikOlanMenu != null)
            {
                acikOlanMenu.RequestExternalRefresh();
            }
        }

        /// <summary>
        /// Brings this form and the popup to the front, shows it and focuses it; each step has its
        /// own try so a failure does not stop the later steps.
        /// </summary>
        private void ShowPopupFront(Control popup)
        {
            if (popup == null)
            {
                return;
            }

            try { this.Activate(); } catch { }
            try { this.BringToFront(); } catch { }
            try { popup.BringToFront(); } catch { }
            try { popup.Visible = true; } catch { }
            try { popup.Show(); } catch { }
            try { popup.Focus(); } catch { }
        }

        /// <summary>
        /// Runs cleanup before the form closes: it clears pending payment details, saves the
        /// layout, releases the open-on-this-PC mark and clears the customer display. It then
        /// stores the splitter position and disposes the dynamically created subcategory buttons.
        /// </summary>
        private void FormRestaurantAdisyonYeni_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormOdemeAl.OdemeDetaylariTemizle();

            // Grid and splitter layouts are saved unless GridLayoutKaydedilmeyecek has been set.
            if (GridLayoutKaydedilmeyecek == false)
            {
                gridlayoutduzenle(true);
                SplitterDuzenleriniKaydet();
            }
            using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
            {
                if (AktifAdisyon != null)
                {
                    // MasaAdisyonPcdeAcik is set to false so the check is no longer marked as open
                    // at this workstation.
                    var aktifKayit = context.RestaurantAdisyonlar.Where(d => d.Id == AktifAdisyon.Id).FirstOrDefault();
                    if (aktifKayit != null) aktifKayit.MasaAdisyonPcdeAcik = false;
                    context.SaveChanges();
                }
            }

            // Eğer 2. ekran aktifse ekranı temizle
            if (FormMenu.Ekran2Aktif)
            {
                FormPerakendeMusteriEkrani.EkranTemizle();
            }
            // Ürünler bölünmesini kaydet
            try
            {
                // The product splitter distance is written to the registry as a string; a registry
                // failure is swallowed so closing continues.
                Kutuphanem.regeditislem.reg_yaz("Software\\Evrorel\\ErpEntity", "AdisyonYeniDistanceMenu", splitContainerUrunler.SplitterDistance.ToString());
            }
            catch { }

            // Alt kategori butonlarını temizle
            foreach (var buttonlar in acikAltKategoriButonlari.Values)
            {
                foreach (var button in buttonlar)
                {
                    if (button != null && !button.IsDisposed)
                    {
                        button.Dispose();
                    }
                }
            }
            // Clearing the dictionary and the open category code leaves no references to the
            // disposed buttons.
            acikAltKategoriButonlari.Clear();
            acikKategoriKodu = "";
        }
    }

}

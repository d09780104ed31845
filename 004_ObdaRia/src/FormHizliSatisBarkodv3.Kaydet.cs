/*
 * Finishes a quick-sale receipt and arranges the payment buttons for it. Kaydet saves the receipt,
 * optionally opens the cash drawer, sends the sale or return to the payment service or the till
 * printer, and then either records the collection and closes the sale or deletes the receipt
 * again. The _odemeIslemde flag and OdemeButonlariniAyarla keep a second payment from starting
 * while one is running. For the return service, IadeServisiDirektGonder checks the rows and POS
 * settings, runs Kaydet with code 2 and relies on IadeServisiGizliFormuKapat to close the hidden
 * form on every early exit. ApplyInposMusteriButonDuzeni picks one of two button layouts,
 * depending on whether InposMusteriOdemeModuAktif is true.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.Entity;
using ErpEntityLibrary;
using DevExpress.XtraGrid;
using ObdaRia.Properties;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;



namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Positions, sizes, labels and shows or hides the payment buttons for the current mode, so
        /// it can be called again after the mode changes.
        /// </summary>
        private void ApplyInposMusteriButonDuzeni()
        {
            // Standard layout: Nakit and Kart sit side by side in the top row, Cari and Parçalı
            // Ödeme in the second row, and Beklet spans both columns below them.
            if (!InposMusteriOdemeModuAktif())
            {
                simpleButtonNakit.Visible = true;
                simpleButtonNakit.Enabled = true;
                simpleButtonNakit.Location = new Point(3, 9);
                simpleButtonNakit.Size = new Size(118, 72);
                simpleButtonNakit.Text = "Nakit\r\n(F2)";

                simpleButtonKart.Visible = true;
                simpleButtonKart.Enabled = true;
                simpleButtonKart.Location = new Point(127, 9);
                simpleButtonKart.Size = new Size(118, 72);
                simpleButtonKart.Text = "Kredi Kartı\r\n(F3)";

                // The credit-sale button is shown and enabled only when the user has the veresiye
                // permission.
                simpleButtonCari.Visible = FormMenu.VeresiyeYetkisi;
                simpleButtonCari.Enabled = FormMenu.VeresiyeYetkisi;
                simpleButtonCari.Location = new Point(3, 83);
                simpleButtonCari.Size = new Size(118, 67);
                simpleButtonCari.Text = "Cari Veresiye\r\n(F4)";

                simpleButtonOdemeAl.Visible = true;
                simpleButtonOdemeAl.Enabled = true;
                simpleButtonOdemeAl.Location = new Point(127, 83);
                simpleButtonOdemeAl.Size = new Size(118, 67);
                simpleButtonOdemeAl.Text = "Parçalı Ödeme\r\n(F5)";

                simpleButtonBekletYeni.Visible = true;
                simpleButtonBekletYeni.Enabled = true;
                simpleButtonBekletYeni.Location = new Point(3, 153);
                simpleButtonBekletYeni.Size = new Size(242, 67);
                simpleButtonBekletYeni.Text = "Beklet / Bekleyenler\r\n(F8)";

                // The standard branch leaves the print, preview, price-check, invoice and close
                // buttons as they are, and returns so that the service-mode layout below is not
                // applied.
                simpleButtonsimgedurumunaindir.Visible = false;
                simpleButtonsimgedurumunaindir.Enabled = false;
                return;
            }

            // Payment-service layout: only the card button stays, widened to the full 242 width,
            // and it takes both the F2 and F3 labels.
            simpleButtonNakit.Visible = false;
            simpleButtonNakit.Enabled = false;

            simpleButtonKart.Location = new Point(3, 9);
            simpleButtonKart.Size = new Size(242, 72);
            simpleButtonKart.Text = "İnpos Ödeme Al\r\n(F2 / F3)";

            // Beklet moves up into the second row, taking the place of the hidden Cari and Parçalı
            // Ödeme buttons.
            simpleButtonBekletYeni.Location = new Point(3, 83);
            simpleButtonBekletYeni.Size = new Size(242, 67);
            simpleButtonBekletYeni.Text = "Beklet / Bekleyenler\r\n(F8)";

            simpleButtonCari.Visible = false;
            simpleButtonCari.Enabled = false;

            simpleButtonOdemeAl.Visible = false;
            simpleButtonOdemeAl.Enabled = false;

            simpleButtonsimgedurumunaindir.Visible = false;
            simpleButtonsimgedurumunaindir.Enabled = false;

            // Printing, preview, price check and invoice are hidden in this mode, and the close
            // button is relabelled to say that it also cancels.
            simpleButtonYazdir.Visible = false;
            simpleButtonYazdir.Enabled = false;

            simpleButtonBaskiOnizleme.Visible = false;
            simpleButtonBaskiOnizleme.Enabled = false;

            simpleButtonFiyatGor.Visible = false;
            simpleButtonFiyatGor.Enabled = false;

            simpleButtonFAtura.Visible = false;
            simpleButtonFAtura.Enabled = false;

            simpleButtonKapat.Text = "Kapat / İptal";
        }

        /// <summary>
        /// Completes the sale for one payment code. Codes 1 and 4 open the drawer, 4 goes through
        /// the split-payment dialog, 1 sends as cash, and 2 and 3 send as non-cash. The method is
        /// async void, so callers carry on before the payment finishes.
        /// </summary>
        private async void Kaydet(int OdemeTuru)
        {
            // The exchange rate is fixed at 1, so every amount below is taken in the local
            // currency; yuzdeBolen turns a commission percentage into a fraction.
            int fmKur = 1;
            int yuzdeBolen = 100;

            // An empty grid stops the sale before anything is saved. In return-service mode the
            // hidden form is closed as well, so it does not stay open.
            if (gridViewliste.DataRowCount == 0)
            {
                FormMesaj.ShowBox("Hiç Ürün Yok!", FormMesaj.MesajTuru.Hata);
                if (IadeServisiDirektGonderModu)
                {
                    IadeServisiGizliFormuKapat();
                }
                return;
            }

            // The re-entry guard is checked before it is set, so a second click or key press while
            // a payment is awaited simply returns.
            if (_odemeIslemde)
                return;

            _odemeIslemde = true;
            // Payment buttons are disabled until the finally block turns them back on, even when
            // the method returns early or throws.
            OdemeButonlariniAyarla(false);

            try
            {

                // One context is used for the whole operation, including across the awaited
                // service calls, so every entity loaded here belongs to it.
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    //paracekmece ac
                    if (OdemeTuru == 1 || OdemeTuru == 4)
                    {
                        // The drawer is opened only when a drawer printer name is configured; a
                        // failure is shown to the user, but the sale goes on.
                        if (FormMenu.ParaCekmeceYaziciAdi != null && FormMenu.ParaCekmeceYaziciAdi != "")
                        {
                            try
                            {
                                // Sends a raw control string straight to the configured printer
                                // through RawPrinterHelper.
                                RawPrinterHelper.SendStringToPrinter(FormMenu.ParaCekmeceYaziciAdi, Convert.ToChar(27) + "p" + Convert.ToChar(00) + Convert.ToChar(37) + Convert.ToChar(592));
                            }
                            catch (Exception x)
                            {
                                string mesaj = "Para Çekmece Açılırken Hata Oluştu!\n\n";
                                mesaj += "Hata Detayı:\n";
                                mesaj += x.ToString();

                                if (x.InnerException != null)
                                {
                                    mesaj += "\n\nİç Hata:\n";
                                    mesaj += x.InnerException.ToString();
                                }

                                FormMesaj.ShowBox(mesaj, "Para Çekmecesi Hatası", FormMesaj.MesajTuru.Hata);
                            }
                        }

                    }
                    //para çekmece
                    int BelgeId = BelgeKaydet(false);

                    if (BelgeId <= 0)
                    {
                        if (IadeServisiDirektGonderModu)
                        {
                            IadeServisiGizliFormuKapat();
                        }
                        return;
                    }

                    if (BelgeId > 0)
                    {
                        bool ExportBasarili = false;

                        // Split payment hands the saved total to the payment dialog as both the
                        // plain and the discount-free amount. Its result decides whether the
                        // receipt is kept.
                        if (OdemeTuru == 4)
                        {
                            // The receipt is read back from the database so that GenelToplam and
                            // DovizTuru are the saved values; both .Value calls assume they are
                            // set.
                            Belgeler belgem = erp.Belgeler.Where(p => p.BelgeId == BelgeId).FirstOrDefault();
                            decimal tut = belgem.GenelToplam.Value;
                            int GetirBelge = BelgeId;
                            bool Skontosuz = true;
                            short doviztur = belgem.DovizTuru.Value;
                            decimal skontosuztut = belgem.GenelToplam.Value;

                            ExportBasarili = FormOdemeAl.Odemeal(tut, GetirBelge, Skontosuz, doviztur, skontosuztut, false);
                        }
                        else if (FormMenu.YazarKasaPosAktif || InposFeatureGate.IsPaymentServiceEnabled())
                        {
                            Belgeler guncelBelge = erp.Belgeler.Where(p => p.BelgeId == BelgeId).FirstOrDefault();
                            // A return-service receipt first stores its payment split and then
                            // goes through the return send, whatever OdemeTuru is.
                            if (InposIadeServisiBelgesiMi(guncelBelge))
                            {
                                IadeServisiOdemeDagiliminiKaydet(erp, guncelBelge);
                                ExportBasarili = await YazarkasasIadeGonderAsync(BelgeId);
                            }
                            else if (guncelBelge.GenelToplam > 0)
                            {
                                // With the invoice box ticked, a new e-invoice number and the tax
                                // or ID number from the text box go along with the send.
                                if (checkEditFatura.Checked)
                                {
                                    string evrakno = EfaturaNoOlustur();

                                    if (OdemeTuru == 1)
                                    {
                                        // The second argument is true only for code 1; codes 2 and
                                        // 3 make the same call with false.
                                        ExportBasarili = await YazarkasasGonderAsync(BelgeId, true, true, textEditVkNoTck.Text, evrakno);
                                    }
                                    else if (OdemeTuru == 2)
                                    {
                                        ExportBasarili = await YazarkasasGonderAsync(BelgeId, false, true, textEditVkNoTck.Text, evrakno);
                                    }

                                    else if (OdemeTuru == 3)
                                    {
                                        ExportBasarili = await YazarkasasGonderAsync(BelgeId, false, true, textEditVkNoTck.Text, evrakno);
                                    }
                                }
                                else
                                {
                                    if (OdemeTuru == 1)
                                    {
                                        ExportBasarili = await YazarkasasGonderAsync(BelgeId, true, false);
                                    }
                                    else if (OdemeTuru == 2)
                                    {
                                        ExportBasarili = await YazarkasasGonderAsync(BelgeId, false, false);
                                    }
                                    else if (OdemeTuru == 3)
                                    {
                                        ExportBasarili = await YazarkasasGonderAsync(BelgeId, false, false);
                                    }
                                }
                            }
                            else
                            {
                                FormMesaj.ShowBox("Yazar Kasa Gönderilemez Hesap Sıfır!", FormMesaj.MesajTuru.Bilinmeyen);
                                ExportBasarili = true;
                            }
                        }
                        else
                        {
                            ExportBasarili = true;

                        }

                        // On success the collection is recorded, the sale is closed and the method
                        // returns; lines from 542 on are reached only when the export failed.
                        if (ExportBasarili)
                        {
                            try
                            {
                                Belgeler b = null;

                                // The receipt is read back fresh here, after the export, so that
                                // whatever was saved during the send is visible.
                                if (BelgeId > 0)
                                {
                                    b = erp.Belgeler.Where(p => p.BelgeId == BelgeId).FirstOrDefault();
                                }

                                // When the GMP3 payment service is on, collections are recorded
                                // from the service's payment result, and the OdemeTuru branches
                                // below are skipped. Return receipts record nothing here.
                                if (InposFeatureGate.IsInposGmp3PaymentServiceEnabled())
                                {
                                    if (!InposIadeServisiBelgesiMi(b))
                                    {
                                        InposOdemeSonucunaGoreTahsilatlariKaydet(erp, b);
                                    }
                                }
                                else if (OdemeTuru == 2 || OdemeTuru == 3)
                                {

                                    //cari İşlemi
                                    string No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 2);
                                    CariHareketFisleri f = new CariHareketFisleri();
                                    f.Aciklama = "Perakande Kredi Kartı Pos " + b.No + " Nolu Perakende Fişi";
                                    f.Durumu = 0;
                                    f.No = No;
                                    f.SirketKodu = FormMenu.SirketNo;
                                    if (b != null)
                                    {
                                        f.Tarih = b.Tarih;
                                    }
                                    else
                                    {
                                        f.Tarih = DateTime.Now;
                                    }
                                    f.Turu = 2;
                                    f.Tutar = b.GenelToplam.Value;

                                    f.BelgeNo = "";
                                    f.BolumKodu = FormMenu.BolumNo;
                                    f.EklemeZamani = DateTime.Now;
                                    f.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                                    f.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;

                                    erp.CariHareketFisleri.Add(f);

                                    // The voucher is saved first so that f.ID exists for the
                                    // movements that refer to it through HareketBelgeId.
                                    erp.SaveChanges();
                                    Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 2);
                                    if (b != null)
                                    {
                                        // CariId is set after the first save; because f stays
                                        // tracked, the SaveChanges at 363 writes it.
                                        f.CariId = b.CariId;



                                        // The movement credits the customer's account with the
                                        // full receipt total, and its open amount starts equal to
                                        // that credit.
                                        CariHareketleri c = new CariHareketleri();
                                        c.Aciklama = Erp.CariFisi_Turu_SozelGetir(f.Turu.Value);
                                        c.BolumKodu = f.BolumKodu;
                                        c.CariId = f.CariId;
                                        c.HareketBelgeId = f.ID;
                                        c.HareketModul = 2;
                                        c.SirketKodu = FormMenu.SirketNo;
                                        c.No = f.No;
                                        c.KayitTarihi = DateTime.Now;
                                        c.Tarih = f.Tarih;
                                        c.PlasiyerId = f.PlasiyerId;
                                        c.DovizKuru = fmKur;
                                        c.Turu = 2;
                                        c.GirisCikisKodu = 1;		

                                        c.Borc = 0;
                                        // With the rate fixed at 1, Alacak, Tutar and DovizTutar
                                        // all equal GenelToplam; for example, 250 gives 250 in
                                        // each.
                                        c.Alacak = b.GenelToplam.Value * c.DovizKuru;


                                        c.Tutar = b.GenelToplam.Value * c.DovizKuru;

                                        c.DovizTuru = 1;
                                        c.DovizTutar = b.GenelToplam.Value / c.DovizKuru;



                                        c.AcikTutar = c.Alacak;

                                        // The default POS is looked up by its code. If none
                                        // matches, the movement gets no PosId and no bank movement
                                        // is written.
                                        VisaPoslar vp =

                                                  erp.VisaPoslar
                                                  .Where(kasam => kasam.Kodu == FormMenu.OnTanimliTLPos)
                                                  .FirstOrDefault();
                                        if (vp != null)
                                        {

                                            c.PosId = vp.PosId;

                                            //banka
                                            BankaHareketleri bh = new BankaHareketleri();
                                            bh.Aciklama = vp.Kodu + " Pos Tahsilatı ";
                                            bh.Alacak = 0;
                                            bh.Borc = c.Tutar;

                                            bh.BankaId = vp.BankaHesapId;
                                            bh.BolumKodu = f.BolumKodu;
                                            bh.CariHesapNo = "";
                                            bh.CariIban = "";
                                            bh.CariId = f.CariId;
                                            bh.DovizKuru = c.DovizKuru;
                                            bh.DovizTuru = c.DovizTuru;
                                            bh.DovizTutar = 0;
                                            bh.GirisCikisKodu = 1;
                                            bh.HareketBelgeId = f.ID;
                                            bh.HareketModul = 2;
                                            bh.KasaId = 0;
                                            bh.KayitTarihi = DateTime.Now;
                                            // Commission is the amount divided by 100 and then
                                            // multiplied by the POS's rate; for example, 250 at a
                                            // rate of 2 gives 2.5 × 2 = 5.
                                            bh.Komisyon = (c.Tutar / yuzdeBolen) * vp.KomisyonOrani;
                                            bh.No = f.No;
                                            bh.PlasiyerId = f.PlasiyerId;
                                            bh.SirketKodu = f.SirketKodu;
                                            bh.Tarih = f.Tarih;
                                            bh.Turu = 22;
                                            bh.Tutar = c.Tutar;
                                            bh.VisaPosId = vp.PosId;
                                            erp.BankaHareketleri.Add(bh);

                                        }

                                        c.PerakendeFisId = b.BelgeId;

                                        erp.CariHareketleri.Add(c);
                                        // This one save writes the account movement, any bank
                                        // movement and the CariId set on the voucher.
                                        erp.SaveChanges();





                                    }


                                }
                                else if (OdemeTuru == 1)
                                {
                                    //Kasa işlemi
                                    string No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Kasa, 1);
                                    KasaFisi f = new KasaFisi();
                                    f.Aciklama = "Perakende Nakit " + b.No + " Nolu Perakende Satış Fişi";
                                    f.Alacak = 0;
                                    f.BankaHesapId = 0;
                                    f.BelgeNo = "";
                                    f.BolumKodu = FormMenu.BolumNo;
                                    f.Borc = b.GenelToplam.Value;
                                    f.CariFisId = 0;
                                    f.CekSenId = 0;
                                    f.DovizToplami = b.GenelToplam.Value;
                                    f.DovizTuru = 1;
                                    f.DovizKuru = fmKur;
                                    f.Durumu = 0;
                                    f.EkAciklama = "";
                                    f.EklemeZamani = DateTime.Now;
                                    f.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                                    f.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;

                                    // The cash box is matched on both its code and the company. If
                                    // none is found, KasaId keeps its default value.
                                    KasaKarti kasam =

                                                  erp.KasaKartlari
                                                  .Where(kasam1 => kasam1.KasaKodu == FormMenu.OnTanimliTLKasa && kasam1.SirketKodu == FormMenu.SirketNo)
                                                  .FirstOrDefault();
                                    if (kasam != null)
                                    {
                                        f.KasaId = kasam.ID;
                                    }
                                    f.No = No;
                                    f.Ozelkod = "Perakende Satış";
                                    f.PerakendeFisId = b.BelgeId;
                                    f.PlasiyerId = 0;
                                    f.SirketKodu = FormMenu.SirketNo;
                                    if (b != null)
                                    {
                                        f.Tarih = b.Tarih;
                                    }
                                    else
                                    {
                                        f.Tarih = DateTime.Now;
                                    }
                                    f.Toplam = b.GenelToplam.Value;
                                    f.Turu = 1;

                                    // A receipt with no customer gets CariId 0 on the voucher.
                                    if (b.CariId != null)
                                    {
                                        f.CariId = b.CariId;
                                    }
                                    else
                                    {
                                        f.CariId = 0;
                                    }
                                    erp.KasaFisleri.Add(f);
                                    // The voucher is saved before the counter is advanced and
                                    // before the movement below uses f.ID.
                                    erp.SaveChanges();
                                    Erp.YeniKayitNumaraArtir(Erp.Modul.Kasa, 1);

                                    if (b != null)
                                    {
                                        if (b.CariId != null)
                                        {
                                            // Only a positive customer id gets an account
                                            // movement; it uses module 4 and type 1 and credits
                                            // the total at the voucher's rate.
                                            if (b.CariId > 0)
                                            {
                                                CariHareketleri c = new CariHareketleri();
                                                c.Aciklama = Erp.KasaFisi_Turu_SozelGetir(f.Turu.Value);
                                                c.BolumKodu = f.BolumKodu;
                                                c.CariId = f.CariId;
                                                c.Tarih = f.Tarih;
                                                c.No = f.No;
                                                c.HareketBelgeId = f.ID;
                                                c.HareketModul = 4;
                                                c.SirketKodu = FormMenu.SirketNo;
                                                c.No = f.No;
                                                c.KayitTarihi = DateTime.Now;
                                                c.Tarih = f.Tarih;
                                                c.PlasiyerId = f.PlasiyerId;
                                                c.Turu = 1;
                                                c.GirisCikisKodu = 1;

                                                c.Borc = 0;
                                                c.Alacak = b.GenelToplam.Value * f.DovizKuru;

                                                c.Tutar = b.GenelToplam.Value * f.DovizKuru;
                                                c.DovizTuru = 1;
                                                c.DovizKuru = f.DovizKuru;
                                                c.DovizTutar = b.GenelToplam.Value;
                                                c.AcikTutar = c.Alacak;
                                                c.PerakendeFisId = b.BelgeId;

                                                erp.CariHareketleri.Add(c);
                                            }
                                        }
                                        else
                                        {
                                            f.CariId = 0;
                                            f.Turu = 20;
                                        }
                                    }


                                }


                                // Writes whatever the branches above still have pending, then
                                // closes the active sale for this receipt and marks the return
                                // service's source document before saving again.
                                erp.SaveChanges();
                                SatisiAktifBelgeIdIleKapat(BelgeId, erp);
                                IadeServisiKaynakBelgeyiIsaretle(erp, b);
                                erp.SaveChanges();
                                // For a return receipt, the open return-service window is
                                // refreshed and the send to the central office is started.
                                if (InposIadeServisiBelgesiMi(b))
                                {
                                    FormIadeServisi.AcikPencereyiYenile();
                                    FormMenu.MerkezeIadeBelgesiGonderiminiTetikle();
                                }
                                TamamlananBelgeyiOtoYazdir(b);
                                // After a normal sale, a fresh quick-sale form with the same MDI
                                // parent and GelenTur is opened on the UI thread, ready for the
                                // next customer.
                                if (!InposIadeServisiBelgesiMi(b))
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        new FormHizliSatisBarkodv3 { MdiParent = this.MdiParent, GelenTur =this.GelenTur }.Show();

                                    }));
                                }


                                // The timer closes this form later instead of right away; the
                                // return inside try still runs the finally block.
                                timerKapat.Start();
                                return;
                            }
                            catch (Exception x)
                            {
                                string mesaj = "Tahsilatta Hata Oluştu!\n\n";
                                mesaj += "Hata Detayı:\n";
                                mesaj += x.ToString();

                                if (x.InnerException != null)
                                {
                                    mesaj += "\n\nİç Hata:\n";
                                    mesaj += x.InnerException.ToString();
                                }

                                FormMesaj.ShowBox(mesaj, "Tahsilat Hatası", 3, Color.Red, FormMesaj.MesajTuru.Hata);
                                return;
                            }
                        }
                        else
                        {
                            Belgeler b = erp.Belgeler.Where(p => p.BelgeId == BelgeId).FirstOrDefault();

                            // Belge detaylarını silinecek olarak işaretle
                            var detaylar = erp.BelgeDetaylari
                                .Where(det => det.BelgeId == BelgeId && det.Turu == b.Turu)
                                .ToList();
                            foreach (var det in detaylar)
                            {
                                erp.Entry(det).State = System.Data.Entity.EntityState.Deleted;
                            }

                            // Cari hareketlerini de işaretle
                            var cariHareketler = erp.CariHareketleri
                                .Where(p => p.HareketBelgeId == BelgeId && p.HareketModul == 3 && p.Turu == (b.Turu + 20))
                                .ToList();
                            foreach (var cari in cariHareketler)
                            {
                                erp.Entry(cari).State = System.Data.Entity.EntityState.Deleted;
                            }

                            // Son olarak belgeyi sil
                            erp.Belgeler.Remove(b);
                        }
                        // Commits the deletions and clears the loaded receipt id, so the form no
                        // longer refers to the deleted receipt.
                        erp.SaveChanges();
                        gelenfisid = 0;
                        erp.SaveChanges();
                        // A failed return-service send also closes the hidden form.
                        if (IadeServisiDirektGonderModu)
                        {
                            IadeServisiGizliFormuKapat();
                        }
                    }
                }
            }
            finally
            {
                // Always clears the guard and turns the buttons back on, so later payments can
                // start even after an early return or an error.
                _odemeIslemde = false;
                OdemeButonlariniAyarla(true);
            }
        }

        /// <summary>
        /// Entry point for sending a return without user interaction. It does nothing unless the
        /// form was opened in return-service direct mode.
        /// </summary>
        public void IadeServisiDirektGonder()
        {
            if (!IadeServisiDirektGonderModu)
            {
                return;
            }

            // With no rows there is nothing to return, so the user is told and the hidden form is
            // closed.
            if (gridViewliste == null || gridViewliste.DataRowCount == 0)
            {
                FormMesaj.ShowBox("İade edilecek kalem bulunamadı.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                IadeServisiGizliFormuKapat();
                return;
            }

            // The POS settings are checked only when a POS or payment service is in use; if the
            // check fails, the form closes with no save.
            if (FormMenu.YazarKasaPosAktif || InposFeatureGate.IsPaymentServiceEnabled())
            {
                if (!InposPosAyariUygunMu())
                {
                    IadeServisiGizliFormuKapat();
                    return;
                }
            }

            // Code 2 sends the return as a non-cash payment. Kaydet is async void, so this method
            // returns before the send finishes.
            Kaydet(2);
        }

        /// <summary>
        /// Closes and disposes the hidden return-service form; outside direct mode it does nothing,
        /// so ordinary sale forms stay open.
        /// </summary>
        private void IadeServisiGizliFormuKapat()
        {
            if (!IadeServisiDirektGonderModu)
            {
                return;
            }

            try
            {
                // The flag is set before anything else, so the form's closing logic skips its
                // confirmation whether the close happens now or after marshalling.
                _kapanisOnayiAtla = true;
                // When called from a background thread, the method re-posts itself onto the UI
                // thread and returns, so Close and Dispose always run on the thread that owns the
                // form.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(IadeServisiGizliFormuKapat));
                    return;
                }

                Close();
                Dispose();
            }
            catch
            {
            }
        }
    }
}

using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using ObdaRia.HuginEntegrasyon;
using Kutuphanem;
using ErpEntityLibrary;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.Entity.Infrastructure;
using ErpEntityLibrary.Entity.Combo;
using ErpEntityLibrary.Entity.UI;


namespace ObdaRia {
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm {
        async Task<bool> YazarkasasIadeGonderAsync(int BelgeId, bool Efatura = false, string TckVkno = "", string FaturaNo = "", int FaturaTipi = 1)
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                YazarKasaPoslar aktifpos = erp.YazarKasaPoslar.Where(p => p.KasaKodu == FormMenu.YazarKasaPosKoduOndeger).FirstOrDefault();

                if (aktifpos == null)
                {
                    FormMesaj.ShowBox("Ön Tanımlı Pos Seçili Değil!\nYazarKasaPosKoduOndeger Parametresini Ayarlayınız!", FormMesaj.MesajTuru.Hata);
                    return false;
                }

                if (!InposFeatureGate.IsPaymentServiceEnabled())
                {
                    FormMesaj.ShowBox("İade ÖKC üzerinden yapılacak şekilde ayarlı; ödeme servisi aktif değil.", "Inpos İade", FormMesaj.MesajTuru.Hata);
                    return false;
                }
                if (!FormMenu.TryStartHuginOdemeService("OndeAc", true))
                {
                    FormMesaj.ShowBox("Ödeme servisi başlatılamadı.", FormMesaj.MesajTuru.Hata);
                    return false;
                }
                try
                {
                    await Task.Delay(1200);
                    FormMenu.TryStartHuginOdemeService("OndeAc", false);
                }
                catch { }

                RestaurantOdemeGorevleri o = new RestaurantOdemeGorevleri();
                o.AdisyonId = BelgeId;
                o.FaturaTipi = FaturaTipi;
                o.Efatura = Efatura;
                o.Nakit = ResolveIadeServisiOkcNakitTipi();
                o.PosId = aktifpos.Id;
                o.BasariliTutar = 0;
                o.Tarih = DateTime.Now;
                o.Basarili = false;
                o.BelgeId = BelgeId;
                o.FaturaNo = FaturaNo;
                o.Hatali = false;
                o.Islemde = false;
                o.TckVkno = TckVkno;

                erp.RestaurantOdemeGorevleri.Add(o);

                erp.SaveChanges();
                return FormOdemeBekleme.Showbox(o.Id, OdemeBeklemeOwner ?? this);
            }
        }

        bool? ResolveIadeServisiOkcNakitTipi()
        {
            string tip =(_iadeServisiIadeTipi ?? string.Empty).Trim();
            if (tip.Equals("Nakit", StringComparison.OrdinalIgnoreCase)) return true;
            if (tip.Equals("Kart", StringComparison.OrdinalIgnoreCase)) return false;
            if (_iadeServisiKartTutar > 0) return false;
            if (_iadeServisiNakitTutar > 0) return true;
            return null;

        }
        bool InposIadeBelgesiniDurdur(Erp_EntitiyEntities erp, int belgeId, YazarKasaPoslar aktifpos)
        {
            if (!InposFeatureGate.IsInposGmp3PaymentServiceEnabled() && !InposFastSellPaymentBridge.ShouldUseInpos(aktifpos))
                return false;

            Belgeler belge = null;
            try
            {
                belge = erp.Belgeler.FirstOrDefault(b => b.BelgeId == belgeId);
            }
            catch { }

            if (belge == null || (int?)belge.Turu != 3)
                return false;

            FormMesaj.ShowBox(
                "Inpos tarafında bu ekrandan iade satışı gönderilemiyor.\n\nİade işlemi için Inpos cihazının iade menüsünden/orijinal fiş bilgisiyle işlem yapılmalı. Bu belge merkeze iade olarak kaydedilir, cihaza satış gibi gönderilmez.",
                "Inpos İade", 999, FormMesaj.MesajTuru.Hata);
            return true;
        }

        string EfaturaNoOlustur()
        {
            string aratext;
            aratext = "EFT" + System.DateTime.Now.Year.ToString() + "000000001";
            return aratext;
        }

        void PlunoGuncelle(int MalzemeId, int PluNo)
        {
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                erp.Malzemeler.Where(m => m.MalzemeId == MalzemeId).FirstOrDefault().PosPluNo = PluNo;
                erp.SaveChanges();

            }

        }

        private void simpleButtonNakit_Click(object sender, EventArgs e)
        {

            if (InposMusteriOdemeModuAktif())
            {
                simpleButtonKart.PerformClick();
                return;
            }

            decimal SatilanTutar = (decimal)Datatable_islem.datatable_sutun_alttopla(TabloSiparis, 3);

            if (!InposPosAyariUygunMu()) return;
            Kaydet(1);

        }

        private void simpleButtonKart_Click(object sender, EventArgs e)
        {
            decimal SatilanTutar = (decimal)Datatable_islem.datatable_sutun_alttopla(TabloSiparis, 3);

            if (!InposPosAyariUygunMu()) return;

            Kaydet(2);
        }

        bool InposPosAyariUygunMu()
        {
            if (!InposMusteriOdemeModuAktif())
                return true;

            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                YazarKasaPoslar aktifpos = InposFastSellPaymentBridge.ResolveDefaultPos(erp);
                if (aktifpos == null)
                {
                    FormMesaj.ShowBox("Inpos için ön tanımlı POS seçili değil.\nYazarKasaPosKoduOndeger parametresini ayarlayınız.", FormMesaj.MesajTuru.Hata);
                    return false;
                }

                if (!InposFastSellPaymentBridge.ShouldUseInpos(aktifpos))
                {
                    FormMesaj.ShowBox("Ön tanımlı POS Inpos API olarak ayarlı değil.\nLütfen Inpos cihaz/IP ayarlarını kontrol ediniz.", FormMesaj.MesajTuru.Hata);
                    return false;
                }
            }

            return true;
        }

        private void simpleButtonUrunArama_Click(object sender, EventArgs e)
        {
            int Malzemeid = 0;
            Malzemeid = FormMalzemeler.ShowBox("", true);


            if (Malzemeid > 0)
            {

                using (Erp_EntitiyEntities erp= new Erp_EntitiyEntities())
                {


                    String sonuc = "1";
                    if (erp.MalzemeBarkodlari.Where(b =>
                     b.MalzemeId == Malzemeid
                     && b.Barkod != null
                     && b.Barkod != ""
                     && b.BirimSira == 2
                     && b.Fiyat != null
                     && b.Fiyat > 0
                    )
                    .Count() > 0)
                    {
                        Malzeme mlz = erp.Malzemeler.Where(m => m.MalzemeId == Malzemeid).FirstOrDefault();
                        sonuc = FormMesaj.ShowBox("İlgili " + mlz.Adi + " Malzemenin 2. Birim olarak mı satılsın . Ana brm olarak mı ?"
                            , "Birim Seçimi"
                            , 9999
                            , System.Drawing.Color.Red
                            , "1.Brm(" + mlz.Brm1 + ")"
                            , "2.Brm(" + mlz.Brm2 + ")"
                            , FormMesaj.MesajTuru.Soru);
                    }

                    if (sonuc == "2")
                    {
                        UrunBarkodAl(Malzemeid, 2, updateGrid: true);
                    }
                    else
                    {
                        if (erp.MalzemeBarkodlari.Where(b =>
                              b.MalzemeId == Malzemeid
                              && b.Barkod != null
                              && b.Barkod != ""
                              && b.BirimSira == 1
                              && b.Fiyat != null
                              && b.Fiyat > 0
                          ).Count() > 0)
                        {
                            UrunBarkodAl(Malzemeid, 1, updateGrid: true);
                        }
                    }

                }

            }
        }

        private void simpleButtonNum1_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("1");
        }

        private void simpleButtonNumC_Click(object sender, EventArgs e)
        {
            textBoxMiktar.Text = "";
            miktarGirisiIlkTusTemizle = false;
            if (indirimgirisi) siparislistele();
        }

        private void MiktarTusunaBasildi(string tus)
        {
            if (miktarGirisiIlkTusTemizle)
            {
                textBoxMiktar.Text = "";
                miktarGirisiIlkTusTemizle = false;
            }

            textBoxMiktar.Text += tus;
        }

        private void simpleButtonNumEnter_Click(object sender, EventArgs e)
        {
            if (duzenle)
            {
                if (gridViewliste.FocusedRowHandle >= 0)
                {
                    int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));

                    double Miktar = 0;
                    try
                    {
                        Miktar = Convert.ToDouble(textBoxMiktar.Text);
                        if (Miktar > 0)
                        {
                            TabloSiparis.Rows[Rowhandle][2] = Miktar;
                            SatirHesapla(Rowhandle);
                            siparislistele();
                        }
                        duzenle = false;
                        miktarGirisiIlkTusTemizle = false;
                        textBoxMiktar.Text = "1";
                        BarkodAlaninaDon(true);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if (indirimgirisi)
            {
                if (gridViewliste.FocusedRowHandle >= 0)
                {
                    int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));

                    decimal Indirim;
                    Indirim = 0;
                    try
                    {
                        Indirim = Convert.ToDecimal(textBoxMiktar.Text);

                        if (Indirim >= 0)
                        {
                            decimal Inds;
                            Inds = 0;
                            try
                            {
                                Inds = Convert.ToDecimal(TabloSiparis.Rows[Rowhandle][8].ToString());
                            }
                            catch (Exception)
                            {
                            }

                            decimal T;
                            T = 0;
                            try
                            {
                                T = Convert.ToDecimal(TabloSiparis.Rows[Rowhandle][3].ToString());
                            }
                            catch (Exception)
                            {
                            }

                            decimal Inds1 = T + Inds;

                            if (Indirim > Inds1)
                            {
                                FormMesaj.ShowBox("Satır tutarından daha fazla indirim girilemez.\n\nMaksimum indirim: " + Inds1.ToString("N2"),
                                    "İndirim",
                                    999,
                                    System.Drawing.Color.Red,
                                    FormMesaj.MesajTuru.Hata);
                                return;
                            }

                            TabloSiparis.Rows[Rowhandle][8] = Indirim;
                            SatirHesapla(Rowhandle);
                            indirimgirisi = false;
                            miktarGirisiIlkTusTemizle = false;
                            textBoxMiktar.Text = "1";
                            siparislistele();
                            BarkodAlaninaDon(true);
                        }
                    }

                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void simpleButtonNum2_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("2");
        }

        private void simpleButtonNum3_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("3");
        }

        private void simpleButtonNum4_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("4");
        }

        private void simpleButtonNum5_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("5");
        }

        private void simpleButtonNum6_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("6");
        }

        private void simpleButtonNum7_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("7");
        }

        private void simpleButtonNum8_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("8");
        }

        private void simpleButtonNum9_Click(object sender, EventArgs e)
        {
            MiktarTusunaBasildi("9");
        }

        private void simpleButtonvirgul_Click_1(object sender, EventArgs e)
        {
            MiktarTusunaBasildi(",");
        }

        private void simpleButtonNum0_Click(object sender, EventArgs e)
        {
            if (textBoxMiktar.Text != "")
            {
                MiktarTusunaBasildi("0");
            }
        }

        private void simpleButtonDuzenle_Click_1(object sender, EventArgs e)
        {
            duzenle = true;
            indirimgirisi = false;
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));
                try
                {
                    textBoxMiktar.Text = TabloSiparis.Rows[Rowhandle][2].ToString();
                    miktarGirisiIlkTusTemizle = true;
                    textBoxMiktar.Focus();
                    textBoxMiktar.SelectAll();
                }
                catch (Exception)
                {
                }
            }
        }

        private void simpleButtonMiktarArtir_Click_1(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));

                double Miktar = 0;
                try
                {
                    Miktar = Convert.ToDouble(TabloSiparis.Rows[Rowhandle][2].ToString());
                }
                catch (Exception)
                {
                }

                Miktar = Miktar + 1;

                TabloSiparis.Rows[Rowhandle][2] = Miktar;


                SatirHesapla(Rowhandle);

            }
            siparislistele();
        }

        private void simpleButtonSilme_Click_1(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));
                TabloSiparis.Rows.RemoveAt(Rowhandle);
                siparislistele();

                if (TabloSiparis.Rows.Count == 0 && AktifBelgeBekleyenMi())
                {
                    string onay = FormMesaj.ShowBox(
                        (textBoxSiparisNo.Text ?? gelenfisid.ToString()) + " numaralı bekleyen fişin tüm kalemleri silindi.\n\nFiş bekleyenler listesinden kaldırılsın mı?",
                        "Bekleyen Satış",
                        FormMesaj.MesajTuru.Soru);

                    if (onay == "1")
                    {
                        string hata;
                        if (BekleyenBelgeyiIptalEt(gelenfisid, out hata))
                        {
                            YeniSatisaHazirla();
                        }
                        else
                        {
                            FormMesaj.ShowBox("Bekleyen fiş kaldırılamadı.\n\n" + hata, "Bekleyen Satış", FormMesaj.MesajTuru.Hata);
                        }
                    }
                }
            }
            else
            {
                SilinecekKalemUyarisiGoster();
            }
        }

        private void SilinecekKalemUyarisiGoster()
        {
            if (gridViewliste.DataRowCount <= 0 || TabloSiparis.Rows.Count <= 0)
            {
                FormMesaj.ShowBox("Silinecek ürün yok.\n\nÖnce satışa ürün ekleyin, sonra silmek istediğiniz satırı seçin.",
                    "Ürün Sil",
                    FormMesaj.MesajTuru.Hata);
                return;
            }

            FormMesaj.ShowBox("Silmek için listedeki ürün satırını seçin.\n\nSatırı seçtikten sonra tekrar Sil tuşuna basın.",
                "Ürün Sil",
                FormMesaj.MesajTuru.Hata);
        }

        private void simpleButtonMiktarAzalt_Click_1(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));

                double Miktar = 0;
                try
                {
                    Miktar = Convert.ToDouble(TabloSiparis.Rows[Rowhandle][2].ToString());
                }
                catch (Exception)
                {
                }
                if (Miktar > 1)
                {
                    Miktar = Miktar - 1;

                    TabloSiparis.Rows[Rowhandle][2] = Miktar;
                    SatirHesapla(Rowhandle);
                }
            }
            siparislistele();
        }

        private void simpleButtonBedelsiz_Click_1(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle >= 0)
            {
                int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));

                double Miktar = 0;
                try
                {
                    Miktar = Convert.ToDouble(TabloSiparis.Rows[Rowhandle][2].ToString());
                }
                catch (Exception)
                {
                }

                double Fiyat = 0;
                try
                {
                    Fiyat = Convert.ToDouble(TabloSiparis.Rows[Rowhandle][5].ToString());
                }
                catch (Exception)
                {
                }

                double Indir = Miktar * Fiyat;

                TabloSiparis.Rows[Rowhandle][8] = Indir;

                SatirHesapla(Rowhandle);

            }
            siparislistele();
        }

        private void simpleButtonIndirim_Click_1(object sender, EventArgs e)
        {
            if (gridViewliste.FocusedRowHandle < 0)
            {
                FormMesaj.ShowBox("İndirim uygulanacak ürün satırını seçin.\n\nSatırı seçtikten sonra tekrar İndirim tuşuna basın.",
                    "İndirim",
                    FormMesaj.MesajTuru.Hata);
                return;
            }

            indirimgirisi = true;
            duzenle = false;

            int Rowhandle = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));
            decimal Indirim;
            Indirim = 0;
            try
            {
                Indirim = Convert.ToDecimal(TabloSiparis.Rows[Rowhandle][8].ToString());
            }
            catch (Exception)
            {
            }

            textBoxMiktar.Text = Indirim.ToString();
            miktarGirisiIlkTusTemizle = true;
            textBoxMiktar.Focus();
            textBoxMiktar.SelectAll();
        }

        private void textEditBarkod_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                MalzemeBarkodBul();
            }
        }

        private void simpleButtonFiyatGor_Click(object sender, EventArgs e)
        {
            FormFiyatGorEkrani FormFiyatGor = new FormFiyatGorEkrani();

            FormFiyatGor.ShowDialog();
        }

        private void timerKapat_Tick(object sender, EventArgs e)
        {
            try
            {
                timerKapat.Stop();
                timerKapat.Enabled = false;
                _kapanisOnayiAtla = true;
                Close();
            }
            catch { }
        }

        private void checkEditOtoFisYaz_CheckedChanged_1(object sender, EventArgs e)
        {
            if (checkEditOtoFisYaz.Checked)
            {
                regeditislem.reg_yaz("Software\\GardalorSoft\\ErpEntity\\HizliYazdir", this.Name, "True");
            }
            else
            {
                regeditislem.reg_yaz("Software\\GardalorSoft\\ErpEntity\\HizliYazdir", this.Name, "False");
            }

        }

        private void simpleButtonFAturaKapat_Click(object sender, EventArgs e)
        {
            popupContainerControl1.Hide();
            BelgeTuruEtiketiniGuncelle();
        }


    }
}

/*
 * Loads chosen lines of an existing retail sale document into the form's order table as a return,
 * resets the form for a new sale, handles several toolbar and field events, and hands a saved
 * document to the cash register payment flow. The return loader stores the request in the
 * _iadeServisi fields and validates it against the database. It then switches the form into return
 * mode and rebuilds TabloSiparis from the source detail rows, scaling each amount to the returned
 * quantity. The payment senders, one blocking and one async, look up the default POS and then
 * follow one of three paths: the payment service, the Inpos bridge, or a plain payment task
 * record. The payment service and plain task paths both end in FormOdemeBekleme.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Kutuphanem;
using ObdaRia.HuginEntegrasyon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : DevExpress.XtraEditors.XtraForm
    {
        private bool IadeServisiKaynakBelgedenYukleInternal(int kaynakBelgeId, string iadeTipi, decimal? nakitIadeTutar, decimal? kartIadeTutar, Dictionary<int, decimal> iadeKalemleri, bool direktGonderModu)
        {
            // The request fields are written before any check, so they hold the latest request
            // even when the method returns false. _iadeServisiSeciliKalemler starts empty and
            // fills only with lines actually added below.
            _iadeServisiKaynakBelgeId = kaynakBelgeId;
            // A null or blank return type becomes "Kart". The cash flag is set only when the
            // trimmed type equals "Nakit", ignoring case.
            _iadeServisiIadeTipi = string.IsNullOrWhiteSpace(iadeTipi) ? "Kart" : iadeTipi.Trim();
            _iadeServisiNakitIade = _iadeServisiIadeTipi.Equals("Nakit", StringComparison.OrdinalIgnoreCase);
            _iadeServisiNakitTutar = nakitIadeTutar ?? 0;
            _iadeServisiKartTutar = kartIadeTutar ?? 0;
            _iadeServisiSeciliKalemler = new Dictionary<int, decimal>();

            if (kaynakBelgeId <= 0)
                return false;

            // Rows are built with a MalzemeId column, so a missing table or a table without that
            // column ends the load before the database is touched.
            if (TabloSiparis == null || !TabloSiparis.Columns.Contains("MalzemeId"))
                return false;

            using (var b = new Erp_EntitiyEntities())
            {
                // When no lines were passed, the dictionary is replaced with the one built by
                // TumKalanKalemleriOlustur for this source document. If that is also empty, the
                // user sees an error and nothing changes.
                if (iadeKalemleri == null || iadeKalemleri.Count == 0)
                {
                    iadeKalemleri = TumKalanKalemleriOlustur(b, _iadeServisiKaynakBelgeId);

                    if (iadeKalemleri.Count == 0)
                    {
                        FormMesaj.ShowBox(
                            "İade edilecek ürün bulunamadı.",
                            "İade Servisi",
                            FormMesaj.MesajTuru.Hata
                        );
                        return false;
                    }
                }

                var kaynakBelge = b.Belgeler.FirstOrDefault(x => x.BelgeId == _iadeServisiKaynakBelgeId);

                if (kaynakBelge == null)
                {
                    FormMesaj.ShowBox(
                        "İade için seçilen kaynak fiş bulunamadı.",
                        "İade Servisi",
                        FormMesaj.MesajTuru.Hata
                    );
                    return false;
                }

                // Only source documents whose Turu is 7 are accepted. Any other type is rejected
                // with the retail-receipt-only message.
                if (kaynakBelge.Turu != 7)
                {
                    FormMesaj.ShowBox(
                        "Sadece perakende satış fişlerinden iade oluşturulabilir.",
                        "İade Servisi",
                        FormMesaj.MesajTuru.Hata
                    );
                    return false;
                }

                // Only requested quantities above zero count for this check. At least one matching
                // detail row of this source document with a positive quantity must exist, or the
                // form stays as it was.
                var uygunDetayIdleri = iadeKalemleri.Where(k => k.Value > 0).Select(k => k.Key).ToList();

                if (!b.BelgeDetaylari.Any(x =>
                    x.BelgeId == _iadeServisiKaynakBelgeId &&
                    uygunDetayIdleri.Contains(x.ID) &&
                    (x.Miktar ?? 0) > 0))
                {
                    FormMesaj.ShowBox(
                        "İade edilecek ürün bulunamadı.",
                        "İade Servisi",
                        FormMesaj.MesajTuru.Hata
                    );
                    return false;
                }

                // The form state changes from here on. The document type, the red label, the reset
                // counters and the cleared table all happen before the rows are rebuilt.
                GelenTur = 3;

                labelbelgeTuru.Text = "Belge Türü : Perakende İade Girişi";
                labelbelgeTuru.ForeColor = System.Drawing.Color.Red;

                gelenfisid = 0;
                AktifPerakendeFis = 0;
                indirim = 0;
                // Sira restarts at 1 so the rebuilt rows are numbered 1, 2, 3 in the loop below.
                Sira = 1;

                TabloSiparis.Rows.Clear();

                // The source document's customer is loaded only when it has a positive CariId.
                // Otherwise aktifcari keeps whatever value it already had.
                if (kaynakBelge.CariId != null && kaynakBelge.CariId > 0)
                {
                    aktifcari = b.Cariler.FirstOrDefault(x => x.CariId == kaynakBelge.CariId);
                }

                textBoxSiparisNo.Text = "";
                dateTimePickerTarih.Value = DateTime.Now;

                int sartliSatirSayisi = b.BelgeDetaylari.Count(x =>
                    x.BelgeId == _iadeServisiKaynakBelgeId &&
                    (x.Miktar ?? 0) > 0
                );

                // A return counts as a full receipt return when the number of requested keys
                // reaches the number of source lines with a positive quantity. Example: 3 such
                // lines and 3 keys gives "Fişİadesi"; 3 lines and 2 keys gives "ÜrünBazlıİade".
                // Keys with a zero quantity still count toward this total.
                bool fisIadesi = iadeKalemleri.Count >= sartliSatirSayisi;

                // The description records the source id, number and return type, plus the cash and
                // card amounts only when each is above zero, formatted with N2.
                memoEditAciklama.Text =
                    $"İade Servisi | KaynakBelgeId:{kaynakBelge.BelgeId}" +
                    $" | KaynakFiş:{kaynakBelge.No}" +
                    $" | İadeTipi:{_iadeServisiIadeTipi}" +
                    (fisIadesi ? " | Fişİadesi" : " | ÜrünBazlıİade") +
                    (_iadeServisiNakitTutar > 0 ? $" | Nakitİade:{_iadeServisiNakitTutar:N2}" : "") +
                    (_iadeServisiKartTutar > 0 ? $" | Kartİade:{_iadeServisiKartTutar:N2}" : "");

                var iadeDetayIdleri = iadeKalemleri.Keys.ToList();

                // The query is limited to this source document and to the requested detail ids.
                // Ordering by ID gives the rows a stable sequence and Sira values.
                var kaynakDetaylar = b.BelgeDetaylari
                    .Where(x =>
                        x.BelgeId == _iadeServisiKaynakBelgeId &&
                        iadeDetayIdleri.Contains(x.ID)
                    )
                    .OrderBy(x => x.ID)
                    .ToList();

                foreach (var d in kaynakDetaylar)
                {
                    decimal kaynakMiktar = d.Miktar ?? 0;

                    if (kaynakMiktar <= 0)
                        continue;

                    decimal iadeMiktar = kaynakMiktar;

                    // Every fetched row's ID comes from the key list, so the lookup always hits.
                    // The full source quantity is only the fallback.
                    if (iadeKalemleri.ContainsKey(d.ID))
                    {
                        iadeMiktar = iadeKalemleri[d.ID];
                    }

                    if (iadeMiktar <= 0)
                        continue;

                    // İade istenen miktar kaynak miktarını geçerse korumalı sınır.
                    if (iadeMiktar > kaynakMiktar)
                        iadeMiktar = kaynakMiktar;

                    // Amounts are scaled by the returned share. Example: source quantity 4 with 1
                    // returned gives oran 0.25, so a GenelTutar of 100.00 becomes 25.00 and a Kdv
                    // of 18.00 becomes 4.50. Both are rounded to 2 places away from zero.
                    decimal oran = kaynakMiktar > 0 ? (iadeMiktar / kaynakMiktar) : 1;

                    decimal satirTutar = Math.Round((d.GenelTutar ?? 0) * oran, 2, MidpointRounding.AwayFromZero);
                    decimal satirKdv = Math.Round((d.Kdv ?? 0) * oran, 2, MidpointRounding.AwayFromZero);

                    // The material is looked up for each row. If it is not found, the name falls
                    // back to the detail's Aciklama, then to "Bilinmeyen Ürün".
                    var fis = b.Malzemeler.FirstOrDefault(m => m.MalzemeId == d.MalzemeId);

                    var y = TabloSiparis.NewRow();

                    y["MalzemeId"] = d.MalzemeId ?? 0;
                    y["MalzemeAdi"] = fis == null
                        ? (d.Aciklama ?? "Bilinmeyen Ürün")
                        : fis.Adi;

                    // Quantity, amount and VAT are the scaled values, while unit price, VAT rate
                    // and currency unit price are copied from the source line unchanged.
                    y["Miktar"] = Convert.ToDouble(iadeMiktar);
                    y["Tutar"] = Convert.ToDouble(satirTutar);
                    y["kdvtutar"] = Convert.ToDouble(satirKdv);

                    y["Fiyat"] = Convert.ToDouble(d.BrmFiyati ?? 0);
                    y["kdvoran"] = Convert.ToDouble(d.KdvOran ?? 0);
                    // ekozellik keeps the source detail id as "KaynakDetayId:<id>", tying each
                    // return row to the line it came from.
                    y["ekozellik"] = "KaynakDetayId:" + d.ID.ToString();
                    y["indirim"] = 0d;
                    y["FiyatDoviz"] = Convert.ToDouble(d.DovizBirimFiyat ?? 0);
                    y["DovizTuruYazi"] = "TRY";

                    y["Sira"] = Sira++;

                    TabloSiparis.Rows.Add(y);

                    // The stored quantity is the clamped value that went into the row, not the raw
                    // request.
                    _iadeServisiSeciliKalemler[d.ID] = iadeMiktar;
                }

                // The grid is refreshed and focus goes back to the barcode field before the final
                // empty check, so the form already shows return mode even when false is returned
                // below.
                siparislistele();
                BarkodAlaninaDon(true);

                // Checked again after refresh; lines that can be returned were already confirmed
                // before the form switched to return mode.
                if (TabloSiparis.Rows.Count == 0)
                {
                    FormMesaj.ShowBox(
                        "İade edilecek ürün bulunamadı.",
                        "İade Servisi",
                        FormMesaj.MesajTuru.Hata
                    );
                    return false;
                }

                // In direct-send mode the confirmation is skipped, so a caller can move on to
                // sending without waiting for the user.
                if (!direktGonderModu)
                {
                    FormMesaj.ShowBox(
                        "Kaynak fiş iade ekranına alındı.\n\n" +
                        "Sadece seçilen ürünler aktarıldı.",
                        "İade Servisi",
                        5,
                        FormMesaj.MesajTuru.Ok
                    );
                }

                return true;
            }
        }

        /// <summary>
        /// Undoes the state that a return or earlier sale left behind. It clears the counters,
        /// rows, invoice checkbox, barcode and description, resets the date, then reloads the
        /// default customer and a new document number.
        /// </summary>
        private void YeniSatisaHazirla()
        {
            gelenfisid = 0;
            AktifPerakendeFis = 0;
            indirim = 0;
            Sira = 1;

            TabloSiparis.Rows.Clear();

            if (checkEditFatura != null)
                checkEditFatura.Checked = false;

            BelgeTuruEtiketiniGuncelle();

            textEditBarkod.Text = "";
            memoEditAciklama.Text = "";
            dateTimePickerTarih.Value = DateTime.Now;

            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    // The default customer is matched on both FormMenu.OnTanimliCari and
                    // FormMenu.SirketNo. Any database error leaves aktifcari null instead of
                    // stopping the reset.
                    aktifcari = erp.Cariler
                        .Where(det => det.Kodu == FormMenu.OnTanimliCari && det.SirketKodu == FormMenu.SirketNo)
                        .FirstOrDefault();
                }
            }
            catch
            {
                aktifcari = null;
            }

            try
            {

                // The new number is requested for the FaturaIrsaliye module with 7. If that call
                // throws, the field is left blank.
                textBoxSiparisNo.Text =
                    Erp.YeniKayitNumarasiGetir(Erp.Modul.FaturaIrsaliye,7);

                }
                catch
                {
                    textBoxSiparisNo.Text = "";
                }

            siparislistele();

            // The second customer screen is cleared only when FormMenu.Ekran2Aktif is set.
            if (FormMenu.Ekran2Aktif)
                FormPerakendeMusteriEkrani.EkranTemizle();

            BarkodAlaninaDon(true);
        }

         private void simpleButtonTemizle_Click(object sender, EventArgs e)
        {
            textEditBarkod.Text = "";
            BarkodAlaninaDon(true);
        }

        private void simpleButtonCari_Click(object sender, EventArgs e)
        {
            using (var erp = new Erp_EntitiyEntities())
            {

                // A CariId of zero or less from the picker means no customer was chosen, and
                // nothing else happens.
                int CariId = FormCariler.ShowBox("cariler", true);
                if (CariId > 0)
                {
                    aktifcari = erp.Cariler.Where(det => det.CariId == CariId).FirstOrDefault();
                    if (aktifcari != null)
                    {
                        // The answer "1" is the "Evet" button. Only then is the document saved as
                        // a credit sale for the chosen customer.
                        if (FormMesaj.ShowBox(aktifcari.Adi + " İsimli Cariye Veresiye Çıkılacak Eminmisiniz?", "Dikkat", 9999, Color.Red, "Evet", "İptal", FormMesaj.MesajTuru.Soru) == "1")
                        {
                            // BelgeKaydet(true) returns the saved document id. The print step and
                            // the new form run only when it is positive.
                            int sonuc = BelgeKaydet(true);
                            if (sonuc > 0)
                            {
                                if (checkEditOtoFisYaz.Checked)
                                {
                                    gelenfisid = sonuc;
                                    if (gelenfisid > 0)
                                    {
                                        // Printing happens only when the auto-print checkbox is
                                        // ticked, using the id just saved in gelenfisid.
                                        FisYazAsync(true);
                                    }
                                    else
                                        Kutuphanem.messageboxlarım.hata_mesaj("Fiş Tamamlanmadan Çıktı Alınamaz!", "Lütfen Tamamlayınız.");
                                }

                                // A fresh sale form opens under the same MDI parent with the same
                                // GelenTur before timerKapat is started.
                                Invoke(new Action(() =>
                                {
                                    var frm = new FormHizliSatisBarkodv3()
                                    {
                                        MdiParent = frmana,
                                        GelenTur = GelenTur
                                    };
                                    frm.Show();
                                }));
                                timerKapat.Start();
                            }
                        }
                    }
                }
            }
            
        }

        private void simpleButton1_Click_1(object sender, EventArgs e)
        {
           
           
            // Column index 3 of TabloSiparis is summed as the document total that the discount is
            // checked against.
            decimal TutarGenelToplamı = (decimal)Kutuphanem.Datatable_islem.datatable_sutun_alttopla(TabloSiparis,3);
            try
            {
                // If the dialog throws, indirim keeps its previous value.
                indirim = (decimal)FormMiktarDegistir.ShowBox("Önceki İndirim : " + indirim.ToString(), true);
            }
            catch
            {

            }
            // A discount above the total is refused. Example: a total of 150 and an entry of 200
            // shows the warning and sets indirim to 0, and the grid is not refreshed.
            if (indirim > TutarGenelToplamı)
            {
                FormMesaj.ShowBox("Belge Tutarından Daha Fazla İndirim Girilmiş.!", "Dikkat!", 999, Color.Red, FormMesaj.MesajTuru.Hata);
                indirim = 0;
                return;
            }
            siparislistele();
        }

        private void simpleButtonBedelsiz_Click(object sender, EventArgs e)
        {
            //satir bedelsiz yapılıyor
            int secilisatir = TabloSiparis.Rows.IndexOf(gridViewliste.GetDataRow(gridViewliste.FocusedRowHandle));
            if (secilisatir >= 0)
            {
                double miktar = 0;
                try
                {
                    // Columns 2 and 5 are read as text and parsed. A value that fails to parse
                    // stays 0.
                    miktar = Convert.ToDouble(TabloSiparis.Rows[secilisatir][2].ToString());
                }
                catch
                {
                }
                double FiyatToplamı = 0;
                try
                {
                    FiyatToplamı = Convert.ToDouble(TabloSiparis.Rows[secilisatir][5].ToString());
                }
                catch
                {
                }

                // Column 8 gets quantity times the column 5 value. Example: 2 × 12.5 gives 25.
                // SatirHesapla then recomputes that row.
                TabloSiparis.Rows[secilisatir][8] = miktar * FiyatToplamı;

                SatirHesapla(secilisatir);
            }
            siparislistele();
        }

        private void simpleButtonsimgedurumunaindir_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }



        private void memoEditAciklama_Enter(object sender, EventArgs e)
        {
        }

        private void memoEditAciklama_Leave(object sender, EventArgs e)
        {
        }

        private void textBoxMiktar_Enter(object sender, EventArgs e)
        {
        }

        private void textBoxMiktar_Leave(object sender, EventArgs e)
        {
        }

        private void comboBoxEditFiyatoncelik_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Prices are reloaded through siparislistele only when rows exist and the user picks
            // "Güncelle", which returns "1".
            if (TabloSiparis.Rows.Count > 0)
                if (FormMesaj.ShowBox("Girilen Ürünler Fiyatları Güncellensin mi ? ",
                    "Girilenleri Güncelle", 9999, Color.Red, "Güncelle", "Hayır", FormMesaj.MesajTuru.Soru) == "1")
                    siparislistele();
        }

        private void comboBoxEditOdemekodu_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void splitContainer4_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        /// <summary>
        /// Returns whether the payment step for BelgeId succeeded. Every early exit shows a message
        /// and returns false. The blocking Thread.Sleep on the payment service path holds the
        /// calling thread for 1200 ms.
        /// </summary>
        bool YazarkasasGonder(int BelgeId, bool nakit, bool Efatura, string TckVkno, string FaturaNo, int FaturaTipi)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var odemeGorevleri = new RestaurantOdemeGorevleri();
                odemeGorevleri.AdisyonId = BelgeId;
                odemeGorevleri.FaturaTipi = FaturaTipi;
                odemeGorevleri.Efatura = Efatura;
                // Nakit is left null when the GMP3 gate is on. Otherwise it carries the caller's
                // cash flag.
                odemeGorevleri.Nakit = InposFeatureGate.IsInposGmp3PaymentServiceEnabled() ? null : (bool?)nakit;

                // The POS is chosen by matching KasaKodu to FormMenu.YazarKasaPosKoduOndeger. With
                // no match, the method stops before any task is written.
                var aktifpos = erp.YazarKasaPoslar
                    .Where(p => p.KasaKodu == FormMenu.YazarKasaPosKoduOndeger)
                    .FirstOrDefault();

                if (aktifpos == null)
                {
                    FormMesaj.ShowBox("Ön Tanımlı Pos Seçili Değil!\n YazarKasaPosKoduOndeger Parametresini Ayarlayınız!",
                        FormMesaj.MesajTuru.Hata);
                    return false;
                }

                // When InposIadeBelgesiniDurdur returns true, the send stops with false before any
                // path is taken.
                if (InposIadeBelgesiniDurdur(erp, BelgeId, aktifpos))
                    return false;

                // The payment service path is checked before the Inpos bridge, so when both could
                // apply, the bridge is never used.
                if (InposFeatureGate.IsPaymentServiceEnabled())
                {
                    // The service is started with "OndeAc" and true. A false result ends the send
                    // with an error.
                    if (!FormMenu.TryStartHuginOdemeService("OndeAc", true))
                    {
                        FormMesaj.ShowBox("Ödeme servisi başlatılamadı.", FormMesaj.MesajTuru.Hata);
                        return false;
                    }

                    try
                    {
                        // After a 1200 ms wait, the same call is repeated with false. Any
                        // exception from the wait or the call is swallowed, and the task is still
                        // written.
                        Thread.Sleep(1200);
                        FormMenu.TryStartHuginOdemeService("OndeAc", false);
                    }
                    catch
                    {
                    }

                    odemeGorevleri.PosId = aktifpos.Id;
                    odemeGorevleri.BasariliTutar = 0;
                    odemeGorevleri.Tarih = DateTime.Now;
                    odemeGorevleri.FaturaTipi = FaturaTipi;
                    odemeGorevleri.Basarili = false;
                    odemeGorevleri.BelgeId = BelgeId;
                    odemeGorevleri.FaturaNo = FaturaNo;
                    odemeGorevleri.Hatali = false;
                    odemeGorevleri.Islemde = false;
                    odemeGorevleri.TckVkno = TckVkno;
                    // SaveChanges has to run before Showbox, because the waiting form is given the
                    // task's Id as stored by the database.
                    erp.RestaurantOdemeGorevleri.Add(odemeGorevleri);
                    erp.SaveChanges();

                    return FormOdemeBekleme.Showbox(odemeGorevleri.Id);
                }

                // The Inpos bridge returns its own success flag. An error text is shown only when
                // the send failed and the text is not blank.
                if (InposFastSellPaymentBridge.ShouldUseInpos(aktifpos))
                {
                    string hata;
                    bool basarili = InposFastSellPaymentBridge.TrySendPayment(BelgeId, aktifpos, out hata);
                    if (!basarili && !string.IsNullOrWhiteSpace(hata))
                        FormMesaj.ShowBox("Inpos odeme akisi basarisiz.\n" + hata, FormMesaj.MesajTuru.Hata);
                    return basarili;
                }

                // The fallback path writes the same task record as the payment service path,
                // without starting the service first.
                odemeGorevleri.PosId = aktifpos.Id;
                odemeGorevleri.BasariliTutar = 0;
                odemeGorevleri.Tarih = DateTime.Now;
                odemeGorevleri.FaturaTipi = FaturaTipi;
                odemeGorevleri.Basarili = false;
                odemeGorevleri.BelgeId = BelgeId;
                odemeGorevleri.FaturaNo = FaturaNo;
                odemeGorevleri.Hatali = false;
                odemeGorevleri.Islemde = false;
                odemeGorevleri.TckVkno = TckVkno;
                erp.RestaurantOdemeGorevleri.Add(odemeGorevleri);
                erp.SaveChanges();

                return FormOdemeBekleme.Showbox(odemeGorevleri.Id);

            }

        }

        /// <summary>
        /// Follows the same checks and paths in the same order as YazarkasasGonder. The 1200 ms
        /// wait and the Inpos send are awaited, so the calling thread is not blocked during them.
        /// </summary>
        async Task<bool> YazarkasasGonderAsync(int BelgeId, bool nakit, bool Efatura, string TckVkno = "", string FaturaNo = "", int FaturaTipi = 1)
        {
            using (var erp = new Erp_EntitiyEntities())
            {
                var odemeGorevleri = new RestaurantOdemeGorevleri();
                odemeGorevleri.AdisyonId = BelgeId;
                odemeGorevleri.FaturaTipi = FaturaTipi;
                odemeGorevleri.Efatura = Efatura;
                // As in the blocking version, Nakit is null when the GMP3 gate is on.
                odemeGorevleri.Nakit = InposFeatureGate.IsInposGmp3PaymentServiceEnabled() ? null : (bool?)nakit;

                // BURADA ÖN TANIMLI POSUMUZU ÖN TANIMLI POS KODUNA GÖRE AYARLIYORUZ
                var aktifpos = erp.YazarKasaPoslar
                    .Where(p => p.KasaKodu == FormMenu.YazarKasaPosKoduOndeger)
                    .FirstOrDefault();

                if (aktifpos == null)
                {
                    FormMesaj.ShowBox("Ön Tanımlı Pos Seçili Değil!\n YazarKasaPosKoduOndeger Parametresini Ayarlayınız!",
                        FormMesaj.MesajTuru.Hata);
                    return false;
                }

                // The same stop check as the blocking version runs before any path is chosen.
                if (InposIadeBelgesiniDurdur(erp, BelgeId, aktifpos))
                    return false;

                if (InposFeatureGate.IsPaymentServiceEnabled())
                {
                    if (!FormMenu.TryStartHuginOdemeService("OndeAc", true))
                    {
                        FormMesaj.ShowBox("Ödeme servisi başlatılamadı.", FormMesaj.MesajTuru.Hata);
                        return false;
                    }

                    try
                    {
                        // Task.Delay replaces Thread.Sleep here. Exceptions from the delay or the
                        // second service call are still swallowed.
                        await Task.Delay(1200);
                        FormMenu.TryStartHuginOdemeService("OndeAc", false);
                    }
                    catch
                    {
                    }

                    odemeGorevleri.PosId = aktifpos.Id;
                    odemeGorevleri.BasariliTutar = 0;
                    odemeGorevleri.Tarih = DateTime.Now;
                    odemeGorevleri.FaturaTipi = FaturaTipi;
                    odemeGorevleri.Basarili = false;
                    odemeGorevleri.BelgeId = BelgeId;
                    odemeGorevleri.FaturaNo = FaturaNo;
                    odemeGorevleri.Hatali = false;
                    odemeGorevleri.Islemde = false;
                    odemeGorevleri.TckVkno = TckVkno;

                    erp.RestaurantOdemeGorevleri.Add(odemeGorevleri);
                    // The record is saved before the waiting form opens, so its Id is set when it
                    // is passed on.
                    erp.SaveChanges();

                    return FormOdemeBekleme.Showbox(odemeGorevleri.Id);
                }

                if (InposFastSellPaymentBridge.ShouldUseInpos(aktifpos))
                {
                    // The async bridge returns a result object. Its Basarili flag is the return
                    // value, and HataMesaji is shown only on failure.
                    var sonuc = await InposFastSellPaymentBridge.TrySendPaymentAsync(BelgeId, aktifpos);
                    if (!sonuc.Basarili && !string.IsNullOrWhiteSpace(sonuc.HataMesaji))
                        FormMesaj.ShowBox("Inpos odeme akisi basarisiz.\n" + sonuc.HataMesaji, FormMesaj.MesajTuru.Hata);
                    return sonuc.Basarili;
                }

                // The fallback task record matches the payment service path field for field.
                odemeGorevleri.PosId = aktifpos.Id;
                odemeGorevleri.BasariliTutar = 0;
                odemeGorevleri.Tarih = DateTime.Now;
                odemeGorevleri.FaturaTipi = FaturaTipi;
                odemeGorevleri.Basarili = false;
                odemeGorevleri.BelgeId = BelgeId;
                odemeGorevleri.FaturaNo = FaturaNo;
                odemeGorevleri.Hatali = false;
                odemeGorevleri.Islemde = false;
                odemeGorevleri.TckVkno = TckVkno;

                erp.RestaurantOdemeGorevleri.Add(odemeGorevleri);
                erp.SaveChanges();

                return FormOdemeBekleme.Showbox(odemeGorevleri.Id);

            }

        }

    }
}

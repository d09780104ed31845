/*
 * Turns a scanned barcode or a chosen material into one active product, loads its price and adds a
 * sale line (BelgeKalemi) to BelgeKalemiList. It also writes diagnostic log files when no usable
 * price is found. MalzemeGetir resolves the material id, first through the MalzemeBarkodlari table
 * and then through Malzemeler by Kodu or EticaretBarkod1, and shows the unit, codes and price. It
 * calls SatirEkle only for barcode input. SatirEkle checks the price again, builds the line,
 * resets the inputs and recalculates totals. When the price is still zero, BuildFiyatGecersizDetay
 * gathers candidate price rows from Fiyatlar and TryAppendFiyatGecersizLog writes them to the file
 * that GetFiyatLogPath returns.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// With Barkoddan true, the incoming MalzemeId is replaced by the id resolved from Barkod,
        /// and a line is added. With Barkoddan false, the given id is used and only the unit, code
        /// labels and price editor are filled, so the user can adjust them before adding.
        /// </summary>
        void MalzemeGetir(int MalzemeId, string Barkod, bool Barkoddan)
        {

            using (var cntx = new ErpEntityLibrary.Erp_EntitiyEntities())
            {


                // Clears the message from the previous scan so an old error does not stay on
                // screen next to a new result.
                labelControlBilgi.Text = "";

                // Once the payment device has taken the money, no line may be added. This return
                // is inside the using block, so it skips the final FocusBarkodInput call.
                if (_posOdemeAlindi)
                {
                    ShowFormMesaj(
                        "Ödeme cihazından tahsilat alınmış durumdadır. Listeye yeni ürün ekleyemezsiniz! Lütfen 'Kaydet' butonuna basarak işlemi tamamlayın.",
                        FormMesaj.MesajTuru.Hata);
                    return;
                }

                if (Barkoddan == true)
                {

                    // Aynı barkod altında birden fazla ürüne bağlıysa, kullanıcıyı bilgilendirip seçmesini iste
                    var barkodlar = cntx.MalzemeBarkodlari
                        .Where(bar => bar.SirketKodu == FormMenu.SirketNo && bar.Barkod == Barkod)
                        .ToList();

                    // Distinct ids let several barcode rows for the same material count as one.
                    // For example, rows with ids 42 and 42 give a count of 1 and the sale
                    // continues, while rows with 42 and 57 give 2 and the scan is rejected.
                    var malzemeIdler = barkodlar
                        .Where(x => x.MalzemeId != null)
                        .Select(x => x.MalzemeId.Value)
                        .Distinct()
                        .ToList();

                    // Ambiguous barcode: the scanned text is shown in the info label, the input is
                    // cleared and focused, and nothing is selected or added.
                    if (malzemeIdler.Count > 1)
                    {
                        labelControlBilgi.Text = "Bu barkod birden fazla urune bagli! " + buttonEditMalzemeBarkod.Text;
                        buttonEditMalzemeBarkod.Text = "";
                        FocusBarkodInput(true);
                        return;
                    }

                    // This is null when no barcode row carries a material id; rows with a null
                    // MalzemeId are skipped.
                    var malzemeBarkodu = barkodlar.FirstOrDefault(x => x.MalzemeId != null);



               

                    if (malzemeBarkodu != null)
                    {
                        // Overwrites the MalzemeId parameter, so everything from here on works
                        // with the id found through the barcode table.
                        MalzemeId = (int)malzemeBarkodu.MalzemeId;
                    }
                    else
                    {
                        // Barkod tablosunda olmayan ürün kodları için fallback
                        // EticaretBarkod1 barkod alanıdır; ürün koduyla eşleşen kayıtları da destekle.
                        var barkodMetni = (Barkod ?? string.Empty).Trim();
                        // Fallback for text that is not in the barcode table. Only active
                        // materials of the current company are considered, matched by Kodu or
                        // EticaretBarkod1 against the trimmed text. The barcode-table query above
                        // compares the untrimmed Barkod instead.
                        var adaylar = cntx.Malzemeler
                            .Where(m => m.SirketKodu == FormMenu.SirketNo
                                     && m.Aktif == true
                                     && (m.Kodu == barkodMetni
                                      || m.EticaretBarkod1 == barkodMetni))
                            .Select(m => new { m.MalzemeId, m.Kodu })
                            .ToList();

                        // One distinct id means a unique match, and its id is taken. Otherwise
                        // more than one row means ambiguity and zero rows means not found; both
                        // clear and refocus the input and return.
                        var adayMalzemeIdler = adaylar.Select(x => x.MalzemeId).Distinct().ToList();
                        if (adayMalzemeIdler.Count == 1)
                        {
                            MalzemeId = adaylar.First().MalzemeId;
                            // The fallback hit is recorded through the silent logger, and the
                            // empty catch keeps a logging failure from stopping the sale.
                            try { LogSessizHata("Hızlı Satış - Barkod tablosu eksik ürün kodundan bulundu", new Exception("Barkod=" + barkodMetni + ", MalzemeId=" + MalzemeId)); } catch { }
                        }
                        else if (adaylar.Count > 1)
                        {
                            labelControlBilgi.Text = "Bu barkod/kod birden fazla urune bagli! " + buttonEditMalzemeBarkod.Text;
                            buttonEditMalzemeBarkod.Text = "";
                            FocusBarkodInput(true);
                            return;
                        }
                        else
                        {
                            labelControlBilgi.Text = "Ürün Bulunamadı! " + buttonEditMalzemeBarkod.Text;
                            buttonEditMalzemeBarkod.Text = "";
                            FocusBarkodInput(true);
                            return;
                        }
                    }




                }

                // A non-positive id is possible only on the manual path, when no material was
                // chosen, and it is reported as not found.
                if (MalzemeId > 0)
                {
                    if (Barkoddan)
                    {
                        // Shows the material resolved from the barcode in the name lookup, so the
                        // grid lookup and the scanned product agree.
                        gridLookUpEditMalzemeAdi.EditValue = MalzemeId;
                    }




                    // Reloads the material by id alone, with no company or active filter. The
                    // inactive check below therefore also catches materials reached through the
                    // barcode table or manual selection.
                    aktifMalz = cntx.Malzemeler.Where(m => m.MalzemeId == MalzemeId).FirstOrDefault<ErpEntityLibrary.Malzeme>();

                    if (aktifMalz != null)
                    {
                        // An inactive material only gets a message and a cleared input. No price
                        // is loaded and no line is added.
                        if (aktifMalz.Aktif==false)
                        {
                            labelControlBilgi.Text = "Ürün Satışa Kapalı! Kodu :" + aktifMalz.Kodu + " Barkod:" + buttonEditMalzemeBarkod.Text;
                            buttonEditMalzemeBarkod.Text = "";
                        }
                        else
                        {
                          
                            // Manual selection arrives with an empty barcode, so one is looked up
                            // for the label and for the line SatirEkle would store.
                            if (string.IsNullOrWhiteSpace(Barkod))
                            {
                                // Barkoddan girilmemisse (kodla seçildiyse) malzemenin barkodunu bul
                                Barkod = ResolveMalzemeBarkodu(cntx, MalzemeId);
                            }

                            labelControlBirimi.Text = aktifMalz.Brm1;
                            labelControlBarkodKodBilgi.Text = "Barkodu : " + Barkod + "  , Kodu : " + aktifMalz.Kodu;
                            decimal Fiyat = 0;
                            // A failed price lookup is logged and Fiyat stays 0, which leaves the
                            // zero-price handling in SatirEkle to stop the line.
                            try
                            {
                                Fiyat = FiyatGetir(MalzemeId);
                            }
                            catch (Exception exFiyat)
                            {
                                LogSessizHata("Hızlı Satış - Malzeme fiyat getirme", exFiyat);
                            }
                            calcEditFiyatDovizli.EditValue = Fiyat;

                            if (Barkoddan)
                            {
                                // Quantity comes from the quantity editor, converted through its
                                // string form. Unit order 1 means the line is built in the base
                                // unit Brm1.
                                decimal Miktar = Convert.ToDecimal(calcEditMiktar.Value.ToString());
                                SatirEkle(MalzemeId, 1, Fiyat, Miktar, Barkod);
                            }
                        }

                    }
                    else
                    {
                        labelControlBilgi.Text = "Ürün Bulunamadı! " + buttonEditMalzemeBarkod.Text;
                        buttonEditMalzemeBarkod.Text = "";
                    }


                }
                else
                {
                    labelControlBilgi.Text = "Ürün Bulunamadı! " + buttonEditMalzemeBarkod.Text;
                    buttonEditMalzemeBarkod.Text = "";
                }
            }

            FocusBarkodInput(true);
         
            

            

        }


        /// <summary>
        /// Adds one line for the material. Brmsira 1 uses Brm1 with factor 1 and Brmsira 2 uses
        /// Brm2 with Brm2Carpan; any other value leaves Brm and Carpan at their BelgeKalemi
        /// defaults. If the material is not found, nothing is added but totals are still
        /// recalculated.
        /// </summary>
        void SatirEkle(int MalzemeId, int Brmsira, decimal Fiyat, decimal Miktar, String Barkod)
        {

            using (var cntx = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                var malz = cntx.Malzemeler.Where(m => m.MalzemeId == MalzemeId).FirstOrDefault<ErpEntityLibrary.Malzeme>();

                if (malz != null)
                {

                    // Runs before the price checks, so a zero price record in the active warehouse
                    // blocks the sale even when a positive Fiyat was passed in.
                    if (AktifAmbardaSifirFiyatVar(MalzemeId))
                    {
                        labelControlBilgi.Text = "Bu ürünün aktif ambarda 0 fiyat kaydı var, satışa kapalı! Kodu:" + malz.Kodu;
                        buttonEditMalzemeBarkod.Text = "";
                        try
                        {
                            ShowFormMesaj("Bu ürün aktif ambarda 0 fiyatlı tanımlı olduğu için satılamaz.\n\nÜrün Kodu: " + (malz?.Kodu ?? string.Empty) + "\nÜrün Adı: " + (malz?.Adi ?? string.Empty), "Satışa Kapalı Fiyat", FormMesaj.MesajTuru.Hata);
                        }
                        catch (Exception exSifirFiyat)
                        {
                            LogSessizHata("Hızlı Satış - 0 fiyat satış engeli mesajı", exSifirFiyat);
                        }
                        FocusBarkodInput(true);
                        // This return, and the one in the zero-price branch below, skip
                        // ToplamlariHesapla and the input reset. Only the barcode field is
                        // cleared, and quantity and description stay as typed.
                        return;
                    }

                    // A zero price gets one more lookup with the form's date, the active currency
                    // (1 when AktifDovizTuru is not positive), the trimmed payment code and the
                    // customer codes, which are empty strings when no customer is selected.
                    if (Fiyat == 0)
                    {
                        // Barkoddan gelen fiyat 0 ise son bir kez EF ile fiyat okumayı dene.
                        // Böylece hala 0 görünse bile backend fiyatı yakalanabilir.
                        try
                        {
                            var fiyat2 = TryGetFiyatFromFiyatlarEf(
                                MalzemeId,
                                dateEditTarih.DateTime,
                                (short)(AktifDovizTuru > 0 ? AktifDovizTuru : (short)1),
                                (comboBoxEditOdemekodu.Text ?? "").Trim(),
                                aktifcari?.Kodu ?? "",
                                aktifcari?.GrupKodu ?? "",
                                aktifcari?.AltGrupKodu ?? ""
                            );
                            // Only a positive result replaces the price, so a zero or failed
                            // lookup leaves Fiyat at 0.
                            if (fiyat2 > 0)
                                Fiyat = fiyat2;
                        }
                        catch (Exception exFiyat2)
                        {
                            LogSessizHata("Hızlı Satış - EF fiyat son şans", exFiyat2);
                        }

                        // Still no price: a detailed diagnostic block is written to the price log
                        // file, and the message box shows that file's path so the user can send it
                        // on.
                        if (Fiyat <= 0)
                        {
                            var detay = BuildFiyatGecersizDetay(MalzemeId, Barkod, malz?.Kodu, malz?.Adi);
                            TryAppendFiyatGecersizLog(detay);

                            // Akışı bozmadan, yalnızca bulunan malzemeyi bilgi ekranına bas.
                            // Fiyat 0 ise satır eklenmez (stok düşüşü / yanlış kayıt önlenir).
                            string dovYazi = GetAktifDovizYazi();
                            labelControlBilgi.Text = "Bu ürünün " + dovYazi + " fiyatı tanımlı değil! Kodu:" + malz.Kodu;
                            buttonEditMalzemeBarkod.Text = "";

                            try
                            {
                                ShowFormMesaj(
                                    "Bu ürünün " + dovYazi + " fiyatı tanımlı değil!\n\nÜrün Kodu: " + (malz?.Kodu ?? string.Empty) + "\nÜrün Adı: " + (malz?.Adi ?? string.Empty) + "\n\nÜrünün başka döviz fiyatı varsa, ödeme kodu / döviz türünü değiştirin.\n\nDetay log:\n" + GetFiyatLogPath(),
                                    "Fiyat Tanımlı Değil",
                                    FormMesaj.MesajTuru.Hata);
                            }
                            catch (Exception exFiyatUyari)
                            {
                                LogSessizHata("Hızlı Satış - Fiyat geçersiz mesajı", exFiyatUyari);
                            }

                            return;
                        }
                    }

                    // From here a positive price is guaranteed, and the line is built entirely
                    // from the freshly loaded material plus the form's description and exchange
                    // rate.
                    BelgeKalemi belge = new BelgeKalemi();
                    if (string.IsNullOrWhiteSpace(Barkod))
                    {
                        Barkod = ResolveMalzemeBarkodu(cntx, MalzemeId);
                    }
                    belge.DovBirimFiyat = Fiyat;

                    // Kur, Hızlı Satış’ın aktif döviz kurundan gelir.
                    belge.Kur = AktifKur;
                    belge.Aciklama = textEditSatirAciklama.Text;
                    belge.Barkodu = Barkod;

                    if (Brmsira == 1)
                    {
                        belge.Brm = malz.Brm1;
                        belge.Carpan = 1;
                    }
                    else if (Brmsira == 2)
                    {
                        belge.Brm = malz.Brm2;
                        belge.Carpan = (decimal)malz.Brm2Carpan;
                    }






                    // Net is price times quantity; the unit factor is not applied. VAT is net /
                    // 100 × rate, with a null rate treated as 0. Only the gross total is rounded.
                    // Example: price 12.50, quantity 3, rate 20 gives net 37.50, VAT 7.50 and
                    // gross 45.00; a gross of 10.125 rounds away from zero to 10.13.
                    belge.DovNetTutar = Fiyat * (Miktar);
                    belge.DovIskTutari = 0;
                    belge.DovKdvTutar = 0;
                    belge.KdvOran = malz.Kdv.GetValueOrDefault();

                    belge.DovKdvTutar = belge.DovNetTutar / 100 * belge.KdvOran;
                    belge.DovGenelTutar = Math.Round(belge.DovNetTutar + belge.DovKdvTutar, 2, MidpointRounding.AwayFromZero);

                    belge.Isk1 = 0;
                    belge.MalzemeAdi = malz.Adi;
                    belge.MalzemeKodu = malz.Kodu;
                    belge.MalzemeId = MalzemeId;
                    belge.Miktar = Miktar;
                    // The line is added only after every check has passed, so a blocked product
                    // leaves BelgeKalemiList unchanged.
                    BelgeKalemiList.Add(belge);

                    // Merkez Güncellemeyi tetikle
                    TouchMerkezGuncellemeSatisAktivitesi();

                    // Resets the entry fields for the next scan: description empty, price 0,
                    // quantity back to 1, lookup cleared and the barcode input focused.
                    textEditSatirAciklama.Text = "";
                    calcEditFiyatDovizli.EditValue = 0;
                    calcEditMiktar.EditValue = 1;
                    gridLookUpEditMalzemeAdi.EditValue = null;
                    labelControlBilgi.Text = "";
                    buttonEditMalzemeBarkod.Text = "";
                  

                    FocusBarkodInput(true);
                    
                }

                // Runs whenever the method does not return early, including when the material was
                // not found, so totals always reflect BelgeKalemiList.
                ToplamlariHesapla();
            }


        }

        /// <summary>
        /// Points to a "logs" folder under the application's startup directory and creates it if
        /// missing. If the path or folder cannot be set up, it falls back to the startup directory
        /// itself. The folder creation is attempted on every call, both when writing and when
        /// building the message text.
        /// </summary>
        private string GetFiyatLogPath()
        {
            try
            {
                string baseDir = Path.Combine(Application.StartupPath, "logs");
                Directory.CreateDirectory(baseDir);
                return Path.Combine(baseDir, "hizlisatis_fiyat_gecersiz.log");
            }
            catch
            {
                return Path.Combine(Application.StartupPath, "hizlisatis_fiyat_gecersiz.log");
            }
        }

        /// <summary>
        /// Appends one diagnostic block followed by a newline, without an explicit encoding. Any
        /// I/O exception is swallowed so logging never interrupts the sale.
        /// </summary>
        private void TryAppendFiyatGecersizLog(string text)
        {
            try
            {
                File.AppendAllText(GetFiyatLogPath(), text + Environment.NewLine);
            }
            catch
            {
                // sessiz
            }
        }

        /// <summary>
        /// Same folder rule as GetFiyatLogPath, for a separate payment-code change log.
        /// </summary>
        private string GetOdemeKoduDegisimLogPath()
        {
            try
            {
                string baseDir = Path.Combine(Application.StartupPath, "logs");
                Directory.CreateDirectory(baseDir);
                return Path.Combine(baseDir, "hizlisatis_odemekodu_degisim.log");
            }
            catch
            {
                return Path.Combine(Application.StartupPath, "hizlisatis_odemekodu_degisim.log");
            }
        }

        /// <summary>
        /// Writes one pipe-separated line per payment-code change, for example "… | Kullanici=ali |
        /// EskiOdemeKodu=K01 | YeniOdemeKodu=K02 | KalemSayisi=3 | Sonuc=…", in UTF-8. The line
        /// count and user name are each read in their own try, so a null list or user gives 0 or an
        /// empty name instead of losing the entry.
        /// </summary>
        private void TryAppendOdemeKoduDegisimLog(string eskiDeger, string yeniDeger, string sonuc)
        {
            try
            {
                int kalemSayisi = 0;
                try { kalemSayisi = BelgeKalemiList == null ? 0 : BelgeKalemiList.Count; } catch { kalemSayisi = 0; }

                string kullanici = "";
                try { kullanici = FormMenu.AktifKullanici == null ? "" : (FormMenu.AktifKullanici.KullaniciAdi ?? ""); } catch { kullanici = ""; }

                string satir =
                    DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")
                    + " | Kullanici=" + kullanici
                    + " | EskiOdemeKodu=" + eskiDeger
                    + " | YeniOdemeKodu=" + yeniDeger
                    + " | KalemSayisi=" + kalemSayisi
                    + " | Sonuc=" + sonuc;

                File.AppendAllText(GetOdemeKoduDegisimLogPath(), satir + Environment.NewLine, System.Text.Encoding.UTF8);
            }
            catch
            {
                // sessiz
            }
        }

        /// <summary>
        /// Builds a text block explaining why no price was found. Each query failure becomes text
        /// or a count of -1, so the result is always a string framed by the start and end markers,
        /// and -1 can be told apart from a real count of 0.
        /// </summary>
        private string BuildFiyatGecersizDetay(int malzemeId, string barkod, string malzemeKodu, string malzemeAdi)
        {
            var sb = new System.Text.StringBuilder();
            try
            {
                string sirketKodu = FormMenu.SirketNo ?? "";
                string odemeUi = "";
                try { odemeUi = (comboBoxEditOdemekodu.Text ?? "").Trim(); } catch { odemeUi = ""; }
                int doviz = 1;
                // Uses the same currency fallback to 1 and the same trimmed payment code as the
                // lookup in SatirEkle, so the diagnosis matches the query that failed.
                try { doviz = (short)(AktifDovizTuru > 0 ? AktifDovizTuru : (short)1); } catch { doviz = 1; }
                var tarih = DateTime.Today;
                try { tarih = dateEditTarih.DateTime; } catch { tarih = DateTime.Today; }

                string cariKodu = aktifcari?.Kodu ?? "";
                string cariGrup = aktifcari?.GrupKodu ?? "";
                string cariAlt = aktifcari?.AltGrupKodu ?? "";

                sb.AppendLine("=== FIYAT GECERSIZ DEBUG ===");
                sb.AppendLine("Zaman: " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                sb.AppendLine("SirketKodu: " + sirketKodu);
                sb.AppendLine("MalzemeId: " + malzemeId);
                sb.AppendLine("MalzemeKodu: " + malzemeKodu);
                sb.AppendLine("MalzemeAdi: " + malzemeAdi);
                sb.AppendLine("Barkod/Giris: " + barkod);
                sb.AppendLine("Tarih: " + tarih.ToString("dd.MM.yyyy"));
                sb.AppendLine("OdemeKodu(UI): " + odemeUi);
                sb.AppendLine("AktifDovizTuru: " + doviz);
                sb.AppendLine("CariKodu: " + cariKodu);
                sb.AppendLine("CariGrupKodu: " + cariGrup);
                sb.AppendLine("CariAltGrupKodu: " + cariAlt);

                using (var ctx = new ErpEntityLibrary.Erp_EntitiyEntities())
                {
                    // Base count: active, non-variant price rows for this company and material
                    // whose date range contains the sale date and whose currency matches.
                    const string sqlCount = @"
SELECT COUNT(1)
FROM Fiyatlar
WHERE Turu=0
  AND SirketKodu=@SirketKodu
  AND MalzemeId=@MalzemeId
  AND Aktif=1
  AND (VaryantTablosuId=0 OR VaryantTablosuId IS NULL)
  AND BaslangicTarihi<=@Tarih
  AND BitisTarihi>=@Tarih
  AND DovizTuru=@DovizTuru;";

                    int cntBase = 0;
                    try
                    {
                        cntBase = ctx.Database.SqlQuery<int>(sqlCount,
                            new SqlParameter("@SirketKodu", sirketKodu),
                            new SqlParameter("@MalzemeId", malzemeId),
                            new SqlParameter("@Tarih", tarih),
                            new SqlParameter("@DovizTuru", doviz)).FirstOrDefault();
                    }
                    catch { cntBase = -1; }

                    // Adds the payment-code filter. A stored code works as a pattern: NULL becomes
                    // '*', and each '*' becomes the SQL '%' wildcard. For example, NULL or '*'
                    // matches any code, 'K*' matches 'K01', and 'K01' matches only 'K01'.
                    const string sqlCountOdeme = @"
SELECT COUNT(1)
FROM Fiyatlar
WHERE Turu=0
  AND SirketKodu=@SirketKodu
  AND MalzemeId=@MalzemeId
  AND Aktif=1
  AND (VaryantTablosuId=0 OR VaryantTablosuId IS NULL)
  AND BaslangicTarihi<=@Tarih
  AND BitisTarihi>=@Tarih
  AND DovizTuru=@DovizTuru
  AND @OdemeKodu LIKE REPLACE(ISNULL(OdemeKodu,'*'),'*','%');";

                    int cntOdeme = 0;
                    try
                    {
                        cntOdeme = ctx.Database.SqlQuery<int>(sqlCountOdeme,
                            new SqlParameter("@SirketKodu", sirketKodu),
                            new SqlParameter("@MalzemeId", malzemeId),
                            new SqlParameter("@Tarih", tarih),
                            new SqlParameter("@DovizTuru", doviz),
                            new SqlParameter("@OdemeKodu", odemeUi)).FirstOrDefault();
                    }
                    catch { cntOdeme = -1; }

                    // Adds the customer code, group and subgroup, five special codes and the
                    // payment code, all with the same '*' pattern rule. Comparing it with the two
                    // counts above shows which filter removed the candidates.
                    const string sqlCountFull = @"
SELECT COUNT(1)
FROM Fiyatlar
WHERE Turu=0
  AND SirketKodu=@SirketKodu
  AND MalzemeId=@MalzemeId
  AND Aktif=1
  AND (VaryantTablosuId=0 OR VaryantTablosuId IS NULL)
  AND BaslangicTarihi<=@Tarih
  AND BitisTarihi>=@Tarih
  AND DovizTuru=@DovizTuru
  AND (ISNULL(AmbarKodu,'')=@AmbarKodu OR ISNULL(AmbarKodu,'')='')
  AND @CariKodu LIKE REPLACE(ISNULL(CariKodu,'*'),'*','%')
  AND @CariGrup LIKE REPLACE(ISNULL(CariGrupKodu,'*'),'*','%')
  AND @CariAltGrup LIKE REPLACE(ISNULL(CariAltGrupKodu,'*'),'*','%')
  AND @O1 LIKE REPLACE(ISNULL(CariOzelKod1,'*'),'*','%')
  AND @O2 LIKE REPLACE(ISNULL(CariOzelKod2,'*'),'*','%')
  AND @O3 LIKE REPLACE(ISNULL(CariOzelKod3,'*'),'*','%')
  AND @O4 LIKE REPLACE(ISNULL(CariOzelKod4,'*'),'*','%')
  AND @O5 LIKE REPLACE(ISNULL(CariOzelKod5,'*'),'*','%')
  AND @OdemeKodu LIKE REPLACE(ISNULL(OdemeKodu,'*'),'*','%');";

                    int cntFull = 0;
                    try
                    {
                        // The five special-code values are bound to empty strings, so only rows
                        // whose special-code pattern is NULL, empty or made only of '*' can pass
                        // them.
                        cntFull = ctx.Database.SqlQuery<int>(sqlCountFull,
                            new SqlParameter("@SirketKodu", sirketKodu),
                            new SqlParameter("@MalzemeId", malzemeId),
                            new SqlParameter("@Tarih", tarih),
                            new SqlParameter("@DovizTuru", doviz),
                            new SqlParameter("@CariKodu", cariKodu),
                            new SqlParameter("@CariGrup", cariGrup),
                            new SqlParameter("@CariAltGrup", cariAlt),
                            new SqlParameter("@O1", ""),
                            new SqlParameter("@O2", ""),
                            new SqlParameter("@O3", ""),
                            new SqlParameter("@O4", ""),
                            new SqlParameter("@O5", ""),
                            new SqlParameter("@OdemeKodu", odemeUi)).FirstOrDefault();
                    }
                    catch { cntFull = -1; }

                    sb.AppendLine("AdayFiyatSayisi (tarih+doviz): " + cntBase);
                    sb.AppendLine("AdayFiyatSayisi (+odemeKodu): " + cntOdeme);
                    sb.AppendLine("AdayFiyatSayisi (+odemeKodu+cariFiltreleri): " + cntFull);

                    // EF top1 (backend ile aynı sırada)
                    try
                    {
                        // Records the price the regular EF lookup returns for the same inputs,
                        // formatted with eight decimals, so it can be set against the counts.
                        var topEf = TryGetFiyatFromFiyatlarEf(malzemeId, tarih, doviz, odemeUi, cariKodu, cariGrup, cariAlt);
                        sb.AppendLine("EF Top1 Fiyat: " + topEf.ToString("N8"));
                    }
                    catch (Exception exTop)
                    {
                        sb.AppendLine("EF Top1 Fiyat okunamadı: " + exTop.Message);
                    }

                    // Aday listesi (ilk 10 satır)
                    const string sqlList = @"
SELECT TOP 10
  ID,
  Fiyat,
  DovizTuru,
  BaslangicTarihi,
  BitisTarihi,
  OdemeKodu,
  CariKodu,
  CariGrupKodu,
  CariAltGrupKodu,
  CariOzelKod1,
  CariOzelKod2,
  CariOzelKod3,
  CariOzelKod4,
  CariOzelKod5
FROM Fiyatlar
WHERE Turu=0
  AND SirketKodu=@SirketKodu
  AND MalzemeId=@MalzemeId
  AND Aktif=1
  AND (VaryantTablosuId=0 OR VaryantTablosuId IS NULL)
  AND BaslangicTarihi<=@Tarih
  AND BitisTarihi>=@Tarih
  AND DovizTuru=@DovizTuru
ORDER BY CariKodu DESC, CariAltGrupKodu DESC, CariGrupKodu DESC;";

                    List<FiyatDebugRow> rows = null;
                    try
                    {
                        rows = ctx.Database.SqlQuery<FiyatDebugRow>(sqlList,
                            new SqlParameter("@SirketKodu", sirketKodu),
                            new SqlParameter("@MalzemeId", malzemeId),
                            new SqlParameter("@Tarih", tarih),
                            new SqlParameter("@DovizTuru", doviz)).ToList();
                    }
                    catch (Exception exSql)
                    {
                        sb.AppendLine("Aday kayıt listesi SqlQuery Hatası: " + exSql.Message);
                        rows = null;
                    }

                    // "YOK" is written both when no rows exist and after a query error, in which
                    // case the error line above tells the two apart.
                    if (rows == null || rows.Count == 0)
                    {
                        sb.AppendLine("Aday kayıt listesi: YOK");
                    }
                    else
                    {
                        sb.AppendLine("Aday kayıt listesi (TOP 10):");
                        foreach (var r in rows)
                        {
                            // Null columns are printed as the literal NULL, so they can be
                            // distinguished from empty-string codes, which match differently under
                            // the LIKE rule.
                            sb.AppendLine(
                                $"- ID={r.ID} Fiyat={r.Fiyat} Doviz={r.DovizTuru} OdemeKodu='{r.OdemeKodu ?? "NULL"}' " +
                                $"CariKodu='{r.CariKodu ?? "NULL"}' Grup='{r.CariGrupKodu ?? "NULL"}' Alt='{r.CariAltGrupKodu ?? "NULL"}' " +
                                $"O1='{r.CariOzelKod1 ?? "NULL"}' O2='{r.CariOzelKod2 ?? "NULL"}' O3='{r.CariOzelKod3 ?? "NULL"}' O4='{r.CariOzelKod4 ?? "NULL"}' O5='{r.CariOzelKod5 ?? "NULL"}'");
                        }
                    }

                    // Ayrıca malzemede sabit fiyat alanları var mı?
                    try
                    {
                        // Also records the material's fixed prices S1–S5 and the company's
                        // price-list type, shown as NULL when there is no active company or the
                        // setting is empty.
                        var m = ctx.Malzemeler.FirstOrDefault(x => x.MalzemeId == malzemeId);
                        if (m != null)
                        {
                            sb.AppendLine("Malzeme sabit fiyatlar: " + $"S1={m.FiyatS1} S2={m.FiyatS2} S3={m.FiyatS3} S4={m.FiyatS4} S5={m.FiyatS5}");
                            sb.AppendLine("SatisFiyatListesiTipi: " + ((FormMenu.AktifSirket?.SatisFiyatListesiTipi)?.ToString() ?? "NULL"));
                        }
                    }
                    catch (Exception exMal)
                    {
                        sb.AppendLine("Malzeme sabit fiyatları okunamadı: " + exMal.Message);
                    }
                }
            }
            catch (Exception exDbg)
            {
                sb.AppendLine("DEBUG HATA: " + exDbg.Message);
            }

            sb.AppendLine("=== /FIYAT GECERSIZ DEBUG ===");
            sb.AppendLine();
            return sb.ToString();
        }



    }
}

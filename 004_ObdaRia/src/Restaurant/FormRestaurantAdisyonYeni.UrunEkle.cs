/*
 * Adds one product line to the open restaurant ticket (adisyon) for the table held in GelenMasaId,
 * creating and saving a new ticket first when none is active or open. UrunEkle runs as one pass
 * over a single entity context: it warns about an existing discount, resolves or opens the ticket,
 * and rejects products that fail the restaurant checks. It then either increases the quantity on a
 * matching unsent line or prices and inserts a new line, possibly queuing a kitchen print record.
 * Each stage saves separately and writes a log entry whose failure is swallowed. Finally the order
 * list and the open-ticket list on the form are reloaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using ErpEntityLibrary;
using System.Transactions;
using System.Data.Entity;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Miktargram is used only when tartili is true, as grams converted to kilograms.
        /// Urunbirlestir allows merging into an existing line. Brmsirano is not read in the body.
        /// Every early return (discount cancel, rejected product, zero price) skips the final list
        /// refresh, but a ticket created before that point stays saved.
        /// </summary>
        public void UrunEkle(int Malzemeid, int brmsirano, bool Urunbirlestir, bool tartili, decimal miktargram)
        {
            //fiyatı 0 olan ürün satılamaz
            using (Erp_EntitiyEntities entity = new Erp_EntitiyEntities())
            {
                // These working values are reset again inside the product branch before use, so
                // only their declared types matter here.
                Malzeme malzemem = null;
                string secim = "";
                decimal miktar = 1;
                string mevcutGarson = "";
                RestaurantAdisyonDetay mevcutDetay = null;

                // Önce Mevcut Adisyonu Belirlemeye Çalış
                RestaurantAdisyonlar mevcutAdisyon = this.AktifAdisyon;

                // Eğer panel üzerindeki adisyonu kullanamıyorsak, DB'den Güncel ve Açık Olanı Çekelim
                if (mevcutAdisyon == null)
                {
                    // This lookup only feeds the discount warning. The field AktifAdisyon is
                    // filled separately below, so an open ticket found here does not yet become
                    // the active one.
                    mevcutAdisyon = SonAcikAdisyonGetir(entity, this.GelenMasaId);
                }

                // İndirim Kontrolü
                decimal Indirim = 0;
                // When no ticket exists at all, nothing is checked and a fresh ticket will be
                // opened with no discount.
                if (mevcutAdisyon != null)
                {
                    // The ticket's stored discount wins. The form-level indirim value is consulted
                    // only when the ticket has none or a non-positive one. Example: ticket Indirim
                    // null and panel indirim 20 gives Indirim = 20.
                    if (mevcutAdisyon.Indirim.HasValue && mevcutAdisyon.Indirim > 0)
                    {
                        Indirim = mevcutAdisyon.Indirim.Value;
                    }
                    // Fallback: Panelden geleni kullan
                    else if (this.indirim > 0)
                    {
                        Indirim = this.indirim;
                    }

                    // The warning says the new line is added at full price. Nothing in this method
                    // adjusts the discount amount or the line price for it.
                    if (Indirim > 0)
                    {
                        var result = FormMesaj.ShowBox(
                            $"⚠️ İNDİRİM UYARISI ⚠️\n\n" +
                            $"Bu adisyonda {Indirim:N2} TL indirim yapılmıştır.\n\n" +
                            $"Yeni eklenen ürün, indirim tutarına dahil edilmeyecektir.\n" +
                            $"Ürün normal fiyatıyla eklenecektir.\n\n" +
                            $"Devam etmek istiyor musunuz?",
                            "İndirim Uyarısı",
                            999999,
                            Color.Orange,
                            "Evet, Devam Et",
                            "İptal",
                            FormMesaj.MesajTuru.Soru);

                        // ShowBox returns a string button index here. "2" matches the second
                        // button, "İptal". Returning at this point leaves the database untouched.
                        if (result == "2") // İptal
                        {
                            return;
                        }
                    }
                }

                // The open ticket is looked up again and stored on the form, so later lines and
                // later calls reuse it without another lookup.
                if (this.AktifAdisyon == null)
                {
                    this.AktifAdisyon = SonAcikAdisyonGetir(entity, this.GelenMasaId);

                    if (this.AktifAdisyon == null)
                    {
                        // A new ticket starts with one guest, open, and stamped with the local
                        // clock. The opener and guest count may be overwritten just below.
                        this.AktifAdisyon = new RestaurantAdisyonlar();
                        this.AktifAdisyon.KisiSayisi = 1;
                        this.AktifAdisyon.Kapatildi = false;
                        this.AktifAdisyon.AcilisZaman = DateTime.Now;

                        // With guest/waiter selection on, the logged-in user's Id still takes
                        // priority over the selected waiter's Id. The waiter's name and a positive
                        // guest count come from AktifGarson. Without selection, both Id and name
                        // come from the logged-in user.
                        if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && this.AktifGarson != null)
                        {
                            if (FormMenu.AktifKullanici != null)
                            {
                                this.AktifAdisyon.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
                            }
                            else if (this.AktifGarson.GarsonId > 0)
                            {
                                this.AktifAdisyon.AdisyonAcanKullaniciId = this.AktifGarson.GarsonId;
                            }

                            if (!string.IsNullOrEmpty(this.AktifGarson.GarsonAdi))
                            {
                                this.AktifAdisyon.AdisyonAcanKullaniciAdi = this.AktifGarson.GarsonAdi;
                            }

                            if (this.AktifGarson.KisiSayisi > 0)
                            {
                                this.AktifAdisyon.KisiSayisi = this.AktifGarson.KisiSayisi;
                            }
                        }
                        else
                        {
                            if (FormMenu.AktifKullanici != null)
                            {
                                this.AktifAdisyon.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
                                this.AktifAdisyon.AdisyonAcanKullaniciAdi = FormMenu.AktifKullanici.AdiSoyadi;
                            }
                        }

                        this.AktifAdisyon.MasaId = this.GelenMasaId;

                        // İkram masası kontrolü
                        try
                        {
                            // Any error while reading the table is ignored, so the ticket is then
                            // saved as an ordinary one. A table that IsComplimentaryTable accepts
                            // marks the ticket with GizliBelge.
                            RestaurantMasalar masa = entity.RestaurantMasalar
                                .Where(m => m.Id == this.GelenMasaId)
                                .FirstOrDefault();
                            if (IsComplimentaryTable(masa))
                            {
                                this.AktifAdisyon.GizliBelge = true;
                            }
                        }
                        catch { }

                        // Saving here assigns the ticket Id that the detail rows, merge query and
                        // log text rely on. It happens before the product is looked up, so a
                        // rejected product still leaves this new ticket in the database.
                        entity.RestaurantAdisyonlar.Add(this.AktifAdisyon);
                        entity.SaveChanges();

                        // LOG: Adisyon açma logu
                        try
                        {
                            // The table is read again because the earlier query variable is scoped
                            // to its own try block. An unknown table leaves masaAdi empty in the
                            // log text.
                            string masaAdi = "";
                            RestaurantMasalar masa = entity.RestaurantMasalar
                                .Where(m => m.Id == this.GelenMasaId)
                                .FirstOrDefault();
                            if (masa != null)
                            {
                                masaAdi = masa.Adi;
                            }

                            string logGrubu = "Restaurant Adisyon Açıldı";
                            string logDetay = $"Masa: {masaAdi}, Adisyon No: {this.AktifAdisyon.Id}";
                            if (this.AktifAdisyon.KisiSayisi.HasValue)
                            {
                                logDetay += $", Kişi Sayısı: {this.AktifAdisyon.KisiSayisi.Value}";
                            }
                            if (!string.IsNullOrEmpty(this.AktifAdisyon.AdisyonAcanKullaniciAdi))
                            {
                                logDetay += $", Garson: {this.AktifAdisyon.AdisyonAcanKullaniciAdi}";
                            }
                            Erp.LogEkle(logGrubu, logDetay, (int)Erp.LogEkeyen.RestaurantAdisyon,
                                (int)Erp.LogKayitTipi.Ekle, this.AktifAdisyon.Id, false, false, true);
                        }
                        catch
                        {
                            // Log hatası ana işlemi durdurmasın
                        }
                    }
                }

                // An unknown product id falls through every branch below, with no message, no row
                // and no list refresh.
                malzemem = entity.Malzemeler.Where(mal => mal.MalzemeId == Malzemeid).FirstOrDefault();
                if (malzemem != null)
                {
                    int malzemeTuru = 0;
                    try
                    {
                        // If Turu cannot be converted to an int, malzemeTuru stays 0, and that
                        // alone makes the product rejected below.
                        malzemeTuru =
                            Convert.ToInt32(
                            malzemem.
                            Turu);
                    }
                    catch { }



                    // Ürün kodu/adı üzerinden restaurant dışı ürün tespiti
                    string kodForCheck = malzemem.Kodu ?? "";
                    string adForCheck = malzemem.Adi ?? "";
                    // Code and name are joined with a space and upper-cased invariantly before the
                    // substring checks. "komisyon" becomes "KOMISYON", while text already spelled
                    // with a dotted capital İ is matched by the fourth test.
                    bool restoranDisiUrunMu = (kodForCheck + " " + adForCheck).ToUpperInvariant().Contains("BANKA")
                                              || (kodForCheck + " " + adForCheck).ToUpperInvariant().Contains("POS KOM")
                                              || (kodForCheck + " " + adForCheck).ToUpperInvariant().Contains("KOMISYON")
                                              || (kodForCheck + " " + adForCheck).ToUpperInvariant().Contains("KOMİSYON");

                    // A product is accepted only when Aktif and RestaurantUrunu are both true, its
                    // type number equals 4, and no keyword matched. Null flags count as false, so
                    // they are rejected.
                    if ((!(malzemem.Aktif == true && malzemem.RestaurantUrunu == true)) || malzemeTuru != 4 || restoranDisiUrunMu)
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                        string mesajMetni = "Bu kart restaurant adisyonuna eklenemez!\n\nÜrün: {0}\nKod: {1}\nMalzemeId: {2}\nRestaurant Ürünü: {3}\nTürü: {4}";
                        string mesaj = string.Format(
                            mesajMetni,
                            string.IsNullOrWhiteSpace(adForCheck) ? "(adsız)" : adForCheck,
                            string.IsNullOrWhiteSpace(kodForCheck) ? "(kodsuz)" : kodForCheck,
                            malzemem.MalzemeId,
                            malzemem.RestaurantUrunu == true ? "Evet" : "Hayır",
                            malzemeTuru);
                        // The rejection message carries the product name, code, id, the restaurant
                        // flag as Evet/Hayır and the converted type. Blank names and codes are
                        // shown as placeholders.
                        FormMesaj.ShowBox(
                            mesaj,
                            "Restaurant Dışı Ürün",
                            5000,
                            FormMesaj.MesajTuru.Hata);
                        try
                        {
                            Erp.LogEkle(
                                "Restaurant Dışı Ürün Engellendi",
                                mesaj.Replace("\n", " "),
                                (int)Erp.LogEkeyen.RestaurantAdisyon,
                                (int)Erp.LogKayitTipi.Ekle,
                                malzemem.MalzemeId,
                                false,
                                false,
                                true);
                        }
                        catch { }
                        // Nothing is added for a rejected product, and the form lists are not
                        // reloaded.
                        return;
                    }
                    else
                    {


                        secim = "";


                        // Only products with a first option set open the option picker. Its
                        // returned text becomes secim, which is part of the merge key and is
                        // stored on a new line.
                        if (malzemem.RestaurantSecenek1 != null && malzemem.RestaurantSecenek1 != "")
                        {
                            secim = FormRestaurant.Urunyonetimi.Ekranlar.FormMenuUrunSecenekSecimi.ShowBox(malzemem.MalzemeId);

                        }

                        string urunKodu = malzemem.Kodu;
                        miktar = 1;
                        // Weighed products arrive in grams. For example, miktargram 250 gives
                        // miktar 0.25, while unweighed products always add 1.
                        if (tartili)
                        {
                            miktar = miktargram / 1000;
                        }

                        mevcutGarson = "";
                        // The waiter name chosen here is stored as the line's EkleyenKullaniciAdi
                        // and also restricts merging to lines added by the same name.
                        if (FormMenu.RestaurantKisiVeGarsonSecimiAktif && this.AktifGarson != null && !string.IsNullOrEmpty(this.AktifGarson.GarsonAdi))
                        {
                            mevcutGarson = this.AktifGarson.GarsonAdi;
                        }
                        else if (FormMenu.AktifKullanici != null)
                        {
                            mevcutGarson = FormMenu.AktifKullanici.AdiSoyadi;
                        }

                        // Urunbirlestir: aynı ürünün birleştirilebilecek satırını bul

                        mevcutDetay = null;

                        // Merging is attempted only when requested. Otherwise every call inserts a
                        // separate line.
                        if (Urunbirlestir)
                        {
                            // A line qualifies only if it is in this ticket, is the same product,
                            // and is not yet sent to the kitchen, complimentary, returned or fully
                            // discounted (IndirimOran 100). Its option must equal secim or be
                            // null, and it must have the same adding name. The first match is
                            // used.
                            mevcutDetay = entity.RestaurantAdisyonDetay
                                .Where(d =>
                                    d.MalzemeId == malzemem.MalzemeId &&
                                    d.AdisyonId == this.AktifAdisyon.Id &&
                                    d.MutfakYazildi != true &&
                                    d.IkramEdildi != true &&
                                    d.IadeEdildi != true &&
                                    d.IndirimOran != 100 &&
                                    (d.Secenek == secim || d.Secenek == null) &&
                                    d.EkleyenKullaniciAdi == mevcutGarson)
                                .FirstOrDefault();
                        }



                        // Merge path: scale the existing line instead of repricing. Fiyat and
                        // KdvOran on the line are left as they were.
                        if (mevcutDetay != null)
                        {
                            // mevcut ürünün miktarına ekleme yap
                            decimal mevcutmiktar = 0;
                            try
                            {
                                // A null Miktar makes the cast throw, which is caught, so
                                // mevcutmiktar stays 0 for the division below.
                                mevcutmiktar = (decimal)mevcutDetay.Miktar;
                            }
                            catch { }

                            mevcutDetay.Miktar = mevcutmiktar + miktar;
                            // Totals are rescaled by their per-unit share. Example: Miktar 2, Net
                            // 100 plus 1 unit gives Miktar 3 and Net (100/2)*3 = 150. KdvTutar and
                            // Genel scale the same way, so the line keeps its original unit price.
                            mevcutDetay.Net = (mevcutDetay.Net / mevcutmiktar) * (decimal)mevcutDetay.Miktar;
                            mevcutDetay.KdvTutar = (mevcutDetay.KdvTutar / mevcutmiktar) * (decimal)mevcutDetay.Miktar;
                            mevcutDetay.Genel = (mevcutDetay.Genel / mevcutmiktar) * (decimal)mevcutDetay.Miktar;
                            mevcutDetay.EklemeZamani = DateTime.Now;

                            // This saves the merged quantity and totals before logging. The merge
                            // does not create a kitchen print record.
                            entity.SaveChanges();

                            // LOG: Ürünün miktarının artırılması
                            try
                            {
                                string masaAdi = "";
                                if (this.AktifAdisyon.MasaId.HasValue)
                                {
                                    RestaurantMasalar masa = entity.RestaurantMasalar
                                        .Where(m => m.Id == this.AktifAdisyon.MasaId.Value)
                                        .FirstOrDefault();
                                    if (masa != null) masaAdi = masa.Adi;
                                }

                                string logGrubu = "Restaurant Ürün Miktarı Artırıldı";
                                string logDetay = $"Ürün: {malzemem.Adi}, Eski Miktar: {mevcutmiktar}, Yeni Miktar: {mevcutDetay.Miktar.Value}, Eklenen: {miktar}";
                                if (!string.IsNullOrEmpty(masaAdi))
                                {
                                    logDetay += $" (Masa: {masaAdi}";
                                    if (this.AktifAdisyon.Id > 0) logDetay += $", Adisyon No: {this.AktifAdisyon.Id}";
                                    logDetay += ")";
                                }
                                else if (this.AktifAdisyon.Id > 0)
                                {
                                    logDetay += $" (Adisyon No: {this.AktifAdisyon.Id})";
                                }
                                Erp.LogEkle(logGrubu, logDetay, (int)Erp.LogEkeyen.RestaurantAdisyon,
                                    (int)Erp.LogKayitTipi.Ekle, mevcutDetay.Id, false, true, false);
                            }
                            catch { }

                            // Adisyon panelini güncelle
                            if (this.AktifAdisyon != null && this.AktifAdisyon.Id > 0)
                            {
                                // The hook is told about the change only when the ticket has a
                                // real database Id.
                                NotifyOrderHookForAdisyonChanges(this.AktifAdisyon.Id);
                            }
                        }
                        else
                        {

                            // New-line path: the line starts as not sent to the kitchen or
                            // printed, carries the chosen option, and is stamped with the current
                            // time and adding name.
                            RestaurantAdisyonDetay satirDetay = new RestaurantAdisyonDetay();
                            satirDetay.Miktar = miktar;
                            satirDetay.MutfakYazildi = false;
                            satirDetay.AdisyonYazildi = false;
                            satirDetay.MalzemeId = malzemem.MalzemeId;
                            satirDetay.AdisyonId = this.AktifAdisyon.Id;
                            satirDetay.Secenek = secim;
                            satirDetay.EklemeZamani = DateTime.Now;
                            satirDetay.EkleyenKullaniciAdi = mevcutGarson;

                            // Fiyat hesaplama
                            decimal fiyatim = 0;
                            decimal kdvoran = 0;
                            // Price lookups are tried in the order 1, 2, 3, 5, then -1 for the
                            // current time, stopping at the first non-zero result. Each call
                            // passes empty strings for the remaining arguments.
                            fiyatim = Erp.SatisFiyatGetir(malzemem.MalzemeId, DateTime.Now, 1, "", "", "", "", "", "", "", ""); //fiyatı bul
                            if (fiyatim == 0) fiyatim = Erp.SatisFiyatGetir(malzemem.MalzemeId, DateTime.Now, 2, "", "", "", "", "", "", "", ""); //fiyatı bul
                            if (fiyatim == 0) fiyatim = Erp.SatisFiyatGetir(malzemem.MalzemeId, DateTime.Now, 3, "", "", "", "", "", "", "", ""); //fiyatı bul
                            if (fiyatim == 0) fiyatim = Erp.SatisFiyatGetir(malzemem.MalzemeId, DateTime.Now, 5, "", "", "", "", "", "", "", ""); //fiyatı bul
                            if (fiyatim == 0) fiyatim = Erp.SatisFiyatGetir(malzemem.MalzemeId, DateTime.Now, -1, "", "", "", "", "", "", "", ""); //fiyatı bul
                            try
                            {
                                // A Kdv value that does not convert leaves the rate at 0, so the
                                // line is saved without tax.
                                kdvoran = Convert.ToDecimal(malzemem.Kdv);
                            }
                            catch { }
                            // The zero-price check runs after the option picker and after any new
                            // ticket was saved, but before the line is added. Nothing for this
                            // line reaches the database.
                            if (fiyatim == 0)
                            {
                                System.Media.SystemSounds.Asterisk.Play();
                                FormMesaj.ShowBox("Fiyatı 0(Sıfır) Olan Ürün Satışı Yapılamaz!", "Fiyat 0(Sıfır)!", 900, FormMesaj.MesajTuru.Hata);
                                return;
                            }
                            satirDetay.Fiyat = fiyatim;
                            decimal net = 0;
                            // A negative product of quantity and price is clamped to 0 for Net.
                            // Fiyat keeps the looked-up value.
                            net = miktar * fiyatim;
                            if (net < 0) net = 0;
                            satirDetay.Net = net;
                            decimal gentoplam = net;
                            decimal kdv = 0;
                            if (kdvoran > 0)
                            {
                                try
                                {
                                    // Tax is a percentage of net. Example: miktar 2 and fiyatim 50
                                    // give net 100, and kdvoran 10 gives kdv 10 and Genel 110.
                                    kdv = net / 100 * kdvoran;
                                }
                                catch { }
                                gentoplam += kdv;
                            }
                            // Only Genel is rounded to two decimals. Net and KdvTutar keep full
                            // precision, so Genel can differ from their sum in the third decimal.
                            satirDetay.Genel = Math.Round((decimal)gentoplam, 2);
                            satirDetay.KdvTutar = kdv;
                            satirDetay.KdvOran = (decimal)kdvoran;
                            satirDetay.OzellikAciklama = "";
                            satirDetay.OzellikAciklama2 = "";
                            satirDetay.OzellikAciklama3 = "";
                            satirDetay.OzellikAciklama4 = "";
                            satirDetay.MutfakYazdiran = "";
                            satirDetay.MutfakYazildi = false;
                            satirDetay.IndirimOran = 0;
                            satirDetay.AdisyonYazildi = false;
                            satirDetay.AdisyonYazdiran = "";

                            // Saving assigns satirDetay.Id, which the kitchen step does not use
                            // but the log entry does.
                            entity.RestaurantAdisyonDetay.Add(satirDetay);
                            entity.SaveChanges();

                            // Ürün mutfaga yaz
                            try
                            {
                                bool Mutfakyazsin = false;
                                // The kitchen flag is read by reflection. When Malzeme has no such
                                // property, or its value is null or of another type, Mutfakyazsin
                                // stays false.
                                System.Reflection.PropertyInfo prop = malzemem.GetType().GetProperty("RestaurantMutfakYazdirma");
                                if (prop != null)
                                {
                                    object value = prop.GetValue(malzemem);
                                    if (value != null)
                                    {
                                        // A boxed value is taken as true when it is the bool true
                                        // or a number equal to 1.
                                        if (value is bool)
                                        {
                                            Mutfakyazsin = (bool)value;
                                        }
                                        else if (value is int)
                                        {
                                            Mutfakyazsin = ((int)value == 1);
                                        }
                                        else if (value is decimal)
                                        {
                                            Mutfakyazsin = ((decimal)value == 1);
                                        }
                                        else if (value is int?)
                                        {
                                            Mutfakyazsin = (((int?)value ?? 0) == 1);
                                        }
                                        else if (value is bool?)
                                        {
                                            Mutfakyazsin = ((bool?)value ?? false);
                                        }
                                    }
                                }

                                // The queued record starts with Basarili false. YaziciAdi is
                                // filled only from a non-empty RestaurantYazicisi value, and
                                // Yazdiran only when a user is logged in.
                                if (Mutfakyazsin)
                                {
                                    RestaurantYazdirmalari yazikaydi = new RestaurantYazdirmalari();
                                    yazikaydi.YazdirilacakBelgeTuru = 2; // 2=Mutfak
                                    // The document id stored for the kitchen record is the table
                                    // id, not the ticket or line id.
                                    yazikaydi.YazdirilacakBelgeId = this.GelenMasaId;
                                    yazikaydi.Basarili = false;
                                    yazikaydi.YazdirmaZamani = DateTime.Now;

                                    // Malzemenin Restaurant mutfak yazıcısını al
                                    if (malzemem != null)
                                    {
                                        // The printer name is read the same reflective way, so a
                                        // missing property simply leaves YaziciAdi unset.
                                        System.Reflection.PropertyInfo yaziciProp = malzemem.GetType().GetProperty("RestaurantYazicisi");
                                        if (yaziciProp != null)
                                        {
                                            object yaziciValue = yaziciProp.GetValue(malzemem);
                                            if (yaziciValue != null && !string.IsNullOrEmpty(yaziciValue.ToString()))
                                            {
                                                yazikaydi.YaziciAdi = yaziciValue.ToString();
                                            }
                                        }
                                    }

                                    // Aktif kullanıcı adını al
                                    if (FormMenu.AktifKullanici != null)
                                    {
                                        yazikaydi.Yazdiran = FormMenu.AktifKullanici.AdiSoyadi; // Yazdıran kolonu string
                                    }

                                    // Any error while saving the print record is swallowed. The
                                    // detail line is already saved at this point.
                                    entity.RestaurantYazdirmalari.Add(yazikaydi);
                                    entity.SaveChanges();
                                }
                            }
                            catch { } // Yazıcı hatası ana işlemi etkilemesin

                            // Log
                            try
                            {
                                string masaAdi = "";
                                if (this.AktifAdisyon.MasaId.HasValue)
                                {
                                    RestaurantMasalar masa = entity.RestaurantMasalar
                                        .Where(m => m.Id == this.AktifAdisyon.MasaId.Value)
                                        .FirstOrDefault();
                                    if (masa != null) masaAdi = masa.Adi;
                                }

                                string logGrubu = "Restaurant Ürün Eklendi";
                                // The log text uses the added quantity and the price formatted
                                // with N2. Table name and ticket number are appended in
                                // parentheses when they are known.
                                string logDetay = $"Ürün: {malzemem.Adi}, Miktar: {miktar}, Fiyat: {fiyatim:N2}";
                                if (!string.IsNullOrEmpty(masaAdi))
                                {
                                    logDetay += $" (Masa: {masaAdi}";
                                    if (this.AktifAdisyon.Id > 0) logDetay += $", Adisyon No: {this.AktifAdisyon.Id}";
                                    logDetay += ")";
                                }
                                else if (this.AktifAdisyon.Id > 0)
                                {
                                    logDetay += $" (Adisyon No: {this.AktifAdisyon.Id})";
                                }
                                Erp.LogEkle(logGrubu, logDetay, (int)Erp.LogEkeyen.RestaurantAdisyon,
                                    (int)Erp.LogKayitTipi.Ekle, satirDetay.Id, false, false, true);
                            }
                            catch { }

                            // Adisyon panelini güncelle
                            if (this.AktifAdisyon != null && this.AktifAdisyon.Id > 0)
                            {
                                NotifyOrderHookForAdisyonChanges(this.AktifAdisyon.Id);
                            }
                        };





                        // Both reloads run after either the merge path or the new-line path. They
                        // are skipped only when the product was not found.
                        siparislistele();
                        MevcutAdisyonlariListele();
                    }
                }
            }
        }
    }
}

/*
 * Turns the active restaurant bill (AktifAdisyon) into a sales document in Belgeler. It either
 * creates a new document or rewrites the one whose id is held in gelenfisid. BelgeKaydet first
 * fills the header: number, dates, salesperson, account, table name and totals. Then, inside one
 * transaction, it deletes the old detail lines and account movement, saves the header, and adds a
 * fresh account movement plus one detail line for each bill line that was not returned. Totals
 * come from the stored RestaurantAdisyonDetay rows: lines at VAT rate 20 use their stored Genel,
 * and the others are rebuilt from price and quantity. The method reads and writes the form's
 * gelenfisid and aktifcari fields, so a later call with the same gelenfisid updates the same
 * document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using DevExpress.XtraEditors.Controls;
using Kutuphanem;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.Entity;
using DevExpress.XtraBars;

namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns the saved BelgeId. It returns 0 when the home-delivery check fails or when any
        /// exception is caught, after the error is shown. A positive serbestOdemeCariId overrides
        /// the account chosen on the form. adreseteslim sets PerakendeDurumu and makes a table name
        /// mandatory.
        /// </summary>
        private int BelgeKaydet(bool adreseteslim, int serbestOdemeCariId)
        {
            // Exchange rate for the single currency used here; with 1, every Doviz amount equals
            // its local amount.
            int Kur = 1;
            BelgeDetaylari bdt;
            try
            {
                using (var db = new Erp_EntitiyEntities())
                {
                    try
                    {
                        // When IsComplimentaryTable returns true, the bill is flagged GizliBelge,
                        // which below keeps the e-receipt counter out of use. Any error in the
                        // check is ignored and the bill stays as it was.
                        if (IsComplimentaryTable(db, AktifAdisyon?.MasaId) && AktifAdisyon != null)
                        {
                            AktifAdisyon.GizliBelge = true;
                        }
                    }
                    catch { }

                    bool gizlial = false;
                    Belgeler belge;

                    // An existing document is reused only if gelenfisid still finds a row.
                    // Otherwise gelenfisid is reset to 0 and the rest of the method treats the
                    // document as new. gizlial marks the reuse case, in which number, creation
                    // time, type, due date and company keys are kept from the stored row.
                    if (gelenfisid > 0)
                    {
                        belge = db.Belgeler.Where(b => b.BelgeId == gelenfisid).FirstOrDefault();
                        if (belge != null)
                        {
                            gizlial = true;
                        }
                        else
                        {
                            belge = new Belgeler();
                            gelenfisid = 0;
                        }
                    }
                    else
                    {
                        belge = new Belgeler();
                    }

                    //işlem numaraları
                    // The e-receipt counter is advanced only after the checks below that return
                    // without saving a document, so those leave no gap in the numbering.
                    bool eAdisyonNumarasiAlindi = false;
                    if (gizlial == false)
                    {
                        // The default number is the bill id, e.g. bill 512 gives document number
                        // "512".
                        var noStr = AktifAdisyon.Id.ToString();
                        var suppressEAdisyon = ShouldSuppressEAdisyonForOdenmez(db, AktifAdisyon.Id);
                        // Aktif şirketin e-adisyon kullanıcı flag'i açıksa VE belgede GizliBelge == false ise
                        // resmî numara E-fatura sayacından gelir; aksi halde Adisyon.Id belge numarası olarak kullanılır.
                        if (FormMenu.AktifSirket.EAdisyonKullanicisi == true &&
                            AktifAdisyon.GizliBelge != true &&
                            !suppressEAdisyon)
                        {
                            // The number comes from counter 15 of the Efatura module.
                            // YeniKayitNumaraArtir further down moves that counter on, once the
                            // method is past its last early return.
                            noStr = Erp.YeniKayitNumarasiGetir(Erp.Modul.Efatura, 15);
                            eAdisyonNumarasiAlindi = true;
                        }
                        belge.No = noStr;
                    }

                    if (gizlial == false)
                    {
                        belge.EklemeZamani = DateTime.Now;
                        belge.Tarih = DateTime.Now;
                    }
                    else
                    {
                        // A reused document keeps its date; only a missing date is filled with the
                        // current time.
                        if (belge.Tarih == null)
                        {
                            belge.Tarih = DateTime.Now;
                        }
                    }

                    belge.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                    belge.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;

                    // Adisyonu açan garsonun Plasiyer kaydını bul; yoksa otomatik oluştur.
                    int garsonPlasiyerId = 0;
                    try
                    {
                        // The user table is read from a separate system database through a plain
                        // SqlConnection, not through the entity context. Its server, catalog and
                        // credentials come from AppSettings.
                        var cs = ConfigurationManager.AppSettings["SqlDatabaseSistem"];
                        var serverAdi = ConfigurationManager.AppSettings["SqlAdi"];
                        var sqlUser = ConfigurationManager.AppSettings["SqlUser"];
                        var sqlPass = ConfigurationManager.AppSettings["SqlUserPass"];
                        string connStr =
                            "Data Source=" + serverAdi + ";Initial Catalog=" + cs +
                            ";User ID=" + sqlUser + ";Password=" + sqlPass +
                            ";MultipleActiveResultSets=True";

                        Kullanicilar adisyonAcanKullanici = null;
                        using (SqlConnection conn = new SqlConnection(connStr))
                        {
                            conn.Open();
                            using (SqlCommand cmd = new SqlCommand(
                                "SELECT ID, KullaniciAdi, AdiSoyadi FROM Kullanicilar WHERE ID = @KullaniciId", conn))
                            {
                                // A bill without an opener id looks up ID 0.
                                cmd.Parameters.AddWithValue("@KullaniciId", AktifAdisyon.AdisyonAcanKullaniciId ?? 0);
                                using (var rdr = cmd.ExecuteReader())
                                {
                                    if (rdr.Read())
                                    {
                                        adisyonAcanKullanici = new Kullanicilar
                                        {
                                            ID = rdr.GetInt32(0),
                                            KullaniciAdi = rdr.IsDBNull(1) ? null : rdr.GetString(1),
                                            AdiSoyadi = rdr.IsDBNull(2) ? null : rdr.GetString(2)
                                        };
                                    }
                                }
                            }
                        }

                        // The salesperson is matched by Kodu equal to the opener's user name
                        // within the current company. A user without a name leaves
                        // garsonPlasiyerId at 0.
                        if (adisyonAcanKullanici != null && !string.IsNullOrEmpty(adisyonAcanKullanici.KullaniciAdi))
                        {
                            var garsonPlasiyer = db.Plasiyer.Where(p =>
                                p.SirketKodu == FormMenu.SirketNo &&
                                p.Kodu == adisyonAcanKullanici.KullaniciAdi).FirstOrDefault();

                            if (garsonPlasiyer != null)
                            {
                                garsonPlasiyerId = garsonPlasiyer.PlasiyerId;
                            }
                            else
                            {
                                try
                                {
                                    // A new salesperson record's Adi falls back to the user name
                                    // when the full name is null. This SaveChanges commits the
                                    // record on its own, before the document transaction begins,
                                    // so its PlasiyerId is known at once.
                                    var yeniPlasiyer = new Plasiyer
                                    {
                                        Kodu = adisyonAcanKullanici.KullaniciAdi,
                                        Adi = adisyonAcanKullanici.AdiSoyadi ?? adisyonAcanKullanici.KullaniciAdi,
                                        SirketKodu = FormMenu.SirketNo,
                                        Aktif = true
                                    };
                                    db.Plasiyer.Add(yeniPlasiyer);
                                    db.SaveChanges();
                                    garsonPlasiyerId = yeniPlasiyer.PlasiyerId;
                                }
                                catch
                                {
                                    // FK hatasını belgeyi bozmamak için yut; fallback devreye girer. The failed
                                    // row is detached so the document's own saves do not retry it.
                                    foreach (var eklenen in db.ChangeTracker.Entries<Plasiyer>().Where(p => p.State == EntityState.Added).ToList())
                                        eklenen.State = EntityState.Detached;
                                }
                            }
                        }
                    }
                    catch { /* sessizce yut, fallback devreye girer */ }

                    // If no salesperson record was found or created, the opener's user id itself
                    // is written as PlasiyerId. With no opener, the document gets 0.
                    if (garsonPlasiyerId == 0 && AktifAdisyon.AdisyonAcanKullaniciId != null)
                    {
                        garsonPlasiyerId = AktifAdisyon.AdisyonAcanKullaniciId.Value;
                    }
                    belge.PlasiyerId = garsonPlasiyerId;

                    // Type 7 and the company and department keys are set only on new documents. A
                    // reused document keeps its stored Turu, which also decides which old lines
                    // are deleted and how the movement is booked.
                    if (gizlial == false)
                    {
                        belge.Turu = 7;
                        belge.Vade = belge.Tarih ?? DateTime.Now;
                        belge.SirketKodu = FormMenu.SirketNo;
                        belge.BolumKodu = FormMenu.BolumNo;
                    }

                    belge.Masraf = 0;

                    try
                    {
                        // For a complimentary table, the account returned by
                        // EnsureComplimentaryTableCari replaces the form's aktifcari field, so the
                        // choice outlives this call.
                        if (IsComplimentaryTable(db, AktifAdisyon.MasaId))
                        {
                            var restoranMasa = db.RestaurantMasalar.Where(m => m.Id == AktifAdisyon.MasaId).FirstOrDefault();
                            var komisyonCari = EnsureComplimentaryTableCari(db, restoranMasa);
                            if (komisyonCari != null)
                            {
                                aktifcari = komisyonCari;
                            }
                        }
                    }
                    catch { }

                    // Account precedence: a positive serbestOdemeCariId first, then aktifcari,
                    // then 0 for a retail sale without an account.
                    if (serbestOdemeCariId > 0)
                    {
                        belge.CariId = serbestOdemeCariId;
                    }
                    else if (aktifcari != null)
                    {
                        belge.CariId = aktifcari.CariId;
                    }
                    else
                    {
                        belge.CariId = 0;//perakende satış
                    }

                    try
                    {
                        Cari pd = null;
                        // Retail name fields are copied from the account only when the id is
                        // positive and finds a row. The tax number is preferred, then the national
                        // id, then an empty string. In every other case the fields keep whatever
                        // the document already held.
                        if (belge.CariId != null)
                        {
                            if (belge.CariId > 0)
                            {
                                int CariId = belge.CariId.Value;
                                pd = db.Cariler.Where(c => c.CariId == CariId).FirstOrDefault();
                            }
                        }

                        if (pd != null)
                        {
                            string Unvan = pd.Adi ?? "";
                            string Add = !string.IsNullOrWhiteSpace(pd.VergiNo) ? pd.VergiNo : (pd.TckNo ?? "");
                            belge.PerakendeCariAdi = Unvan;
                            belge.PerakendeSahisAdi = Unvan;
                            belge.PerakendeSahisSoyadi = "";
                            belge.PerakendeCariVknoTck = Add;
                        }
                    }
                    catch { }
                    belge.Durumu = 0;
                    belge.Ozelkod = "";

                    try
                    {
                        // The table name becomes Ozelkod. If the table is not found, the exception
                        // is swallowed and Ozelkod stays empty.
                        belge.Ozelkod = db.RestaurantMasalar.Where(m => m.Id == AktifAdisyon.MasaId).FirstOrDefault().Adi;
                    }
                    catch { }

                    // A home delivery without a table name stops here with a message and returns
                    // 0, before the counter is advanced or the document transaction starts.
                    if (adreseteslim == true && belge.Ozelkod == "")
                    {
                        Kutuphanem.messageboxlarım.hata_mesaj("Ödeme Şekli Seçilmemiş!", "Dikkat");
                        return 0;
                    }
                    if (eAdisyonNumarasiAlindi)
                    {
                        Erp.YeniKayitNumaraArtir(Erp.Modul.Efatura, 15);
                    }
                    // Rows with IadeEdildi true are excluded; null and false both count as live
                    // lines.
                    var _serdet2 = db.RestaurantAdisyonDetay.Where(s => s.AdisyonId == AktifAdisyon.Id && (s.IadeEdildi != true || s.IadeEdildi == null)).ToList();

                    // Lines are split by VAT rate. Rate-20 lines contribute only their stored
                    // Genel; the rest also feed the gross and discount sums.
                    var _serdetn = _serdet2.Where(k => k.KdvOran != 20).ToList();
                    var _serdeta = _serdet2.Where(k => k.KdvOran == 20).ToList();

                    decimal BrutToplam = 0;
                    decimal IskToplam = 0;
                    decimal Genel = 0;
                    decimal Hs = 0;
                    foreach (var ichesap in _serdetn)
                    {
                        decimal Fiyat = ichesap.Fiyat ?? 0;
                        decimal Mktar = ichesap.Miktar ?? 0;
                        decimal Kdv = ichesap.KdvOran ?? 0;
                        decimal Iskto = ichesap.IndirimTutar ?? 0;
                        decimal jen = ichesap.Genel ?? 0;

                        // Gross including VAT, e.g. price 50, quantity 2 and rate 10 give 50 * 2 *
                        // 1.10 = 110.
                        decimal htoplam = Fiyat * Mktar * (1 + Kdv / 100);

                        BrutToplam += htoplam;
                        Genel += jen;
                        IskToplam += Iskto;
                    }

                    foreach (var ichesap in _serdeta)
                    {
                        decimal jen = ichesap.Genel ?? 0;

                        Hs += jen;
                    }

                    // Brut is the rebuilt gross of the non-20 lines plus the stored Genel of the
                    // rate-20 lines. GenelToplam is the stored Genel of all lines, floored at 0.
                    decimal Genelnetticaric = BrutToplam + Hs;
                    decimal Genelnetticgc = Genel + Hs;
                    if (Genelnetticgc < 0)
                    {
                        Genelnetticgc = 0;
                    }

                    decimal ic = 0;
                    decimal iskicvergi = 0;

                    // Net and VAT are taken out of each rate group's stored Genel, treated as
                    // VAT-inclusive. A 10% group with Genel 110 gives net 100 and VAT 10; a 0%
                    // group is all net.
                    var ts = _serdetn.GroupBy(k => k.KdvOran ?? 0);
                    foreach (var dtss in ts)
                    {
                        decimal hesap = dtss.Key;

                        decimal toplamCiro = 0;
                        foreach (var dtss2 in dtss)
                        {
                            decimal jen = dtss2.Genel ?? 0;
                            toplamCiro += jen;
                        }

                        decimal vergibr = 0;
                        decimal icvergi = 0;

                        if (hesap > 0)
                        {
                            vergibr = toplamCiro / (1 + (hesap / 100));
                            icvergi = toplamCiro - vergibr;
                        }
                        else
                        {
                            vergibr = toplamCiro;
                            icvergi = 0;
                        }

                        ic += vergibr;
                        iskicvergi += icvergi;
                    }

                    // The same extraction is applied to the rate-20 lines, e.g. Genel 120 gives
                    // net 100 and VAT 20.
                    var tss = _serdeta.GroupBy(k => k.KdvOran ?? 0);
                    foreach (var dtss in tss)
                    {
                        decimal hesap = dtss.Key;

                        decimal toplamCiro = 0;

                        foreach (var dtss2 in dtss)
                        {
                            decimal jen = dtss2.Genel ?? 0;
                            toplamCiro += jen;
                        }

                        decimal vergibr = 0;
                        decimal icvergi = 0;

                        if (hesap > 0)
                        {
                            vergibr = toplamCiro / (1 + (hesap / 100));
                            icvergi = toplamCiro - vergibr;
                        }
                        else
                        {
                            vergibr = toplamCiro;
                            icvergi = 0;
                        }

                        ic += vergibr;
                        iskicvergi += icvergi;
                    }

                    if (AktifAdisyon != null)
                    {

                        // A bill-level discount applies only when no line carries its own
                        // IndirimTutar, so the two are never added together. When it applies, it
                        // replaces the discount, total, net and VAT computed above.
                        if (AktifAdisyon.Indirim != null && AktifAdisyon.Indirim > 0)
                        {
                            if (IskToplam == 0)
                            {
                                decimal Iskto = AktifAdisyon.Indirim.Value;
                                IskToplam = Iskto;

                                // Discounted total of the non-20 lines, floored at 0; the rate-20
                                // Genel is added back unchanged.
                                decimal Tutar2Isk = BrutToplam - Iskto;
                                if (Tutar2Isk < 0)
                                {
                                    Tutar2Isk = 0;
                                }

                                Genelnetticgc = Tutar2Isk + Hs;

                                ic = 0;
                                iskicvergi = 0;
                                foreach (var dtss in ts)
                                {
                                    decimal hesap = dtss.Key;

                                    decimal toplamCiro = 0;
                                    foreach (var dtss2 in dtss)
                                    {
                                        decimal Fiyatt = dtss2.Fiyat ?? 0;
                                        decimal Miktarr = dtss2.Miktar ?? 0;
                                        decimal Kdvv = dtss2.KdvOran ?? 0;
                                        toplamCiro += Fiyatt * Miktarr * (1 + Kdvv / 100);
                                    }
                                    // The discounted total is shared among rate groups by their
                                    // share of the gross. Example: groups at 10% and 0% each have
                                    // gross 110, so BrutToplam is 220; a discount of 22 gives
                                    // Tutar2Isk 198 and each group gets 99. The 10% group then
                                    // splits into net 90 and VAT 9, and the 0% group stays 99 net.
                                    // With BrutToplam 0, every share is 0.
                                    decimal ortalama = 0;
                                    if (BrutToplam > 0)
                                    {
                                        ortalama = Tutar2Isk * (toplamCiro / BrutToplam);
                                    }

                                    decimal vergibr = 0;
                                    decimal icvergi = 0;

                                    if (hesap > 0)
                                    {
                                        vergibr = ortalama / (1 + (hesap / 100));
                                        icvergi = ortalama - vergibr;
                                    }
                                    else
                                    {
                                        vergibr = ortalama;
                                        icvergi = 0;
                                    }

                                    ic += vergibr;
                                    iskicvergi += icvergi;
                                }

                                // Rate-20 groups are recomputed from their stored Genel exactly as
                                // before, since the bill discount does not touch them.
                                foreach (var dtss in tss)
                                {
                                    decimal hesap = dtss.Key;

                                    decimal toplamCiro = 0;

                                    foreach (var dtss2 in dtss)
                                    {
                                        decimal jen = dtss2.Genel ?? 0;
                                        toplamCiro += jen;
                                    }
                                    decimal vergibr = 0;
                                    decimal icvergi = 0;

                                    if (hesap > 0)
                                    {
                                        vergibr = toplamCiro / (1 + (hesap / 100));
                                        icvergi = toplamCiro - vergibr;
                                    }
                                    else
                                    {
                                        vergibr = toplamCiro;
                                        icvergi = 0;
                                    }

                                    ic += vergibr;
                                    iskicvergi += icvergi;
                                }
                            }
                        }
                    }

                    // All header amounts are rounded to 2 decimals with halves away from zero,
                    // e.g. 10.005 becomes 10.01. Brut keeps the undiscounted gross, while Isk and
                    // GenelIskTutar1 hold the same discount sum.
                    belge.Brut = Math.Round(Genelnetticaric, 2, MidpointRounding.AwayFromZero);
                    belge.Isk = Math.Round(IskToplam, 2, MidpointRounding.AwayFromZero);
                    belge.GenelIskTutar1 = Math.Round(IskToplam, 2, MidpointRounding.AwayFromZero);
                    belge.Net = Math.Round(ic, 2, MidpointRounding.AwayFromZero);
                    belge.Kdv = Math.Round(iskicvergi, 2, MidpointRounding.AwayFromZero);
                    belge.GenelToplam = Math.Round(Genelnetticgc, 2, MidpointRounding.AwayFromZero);
                    belge.Masraf = 0;

                    // The warehouse is the default code of the current company. Without a match,
                    // id 1 is written here and code "0" on the lines.
                    var _ambar1 = db.MalzemeAmbarlari.Where(a => a.AmbarKodu == FormMenu.OndegerAmbarKodu && a.SirketKodu == FormMenu.SirketNo).FirstOrDefault();
                    if (_ambar1 != null)
                    {
                        belge.AmbarId = _ambar1.ID;
                    }
                    else
                    {
                        belge.AmbarId = 1;
                    }
                    belge.EkKdv = 0;
                    belge.MiktarBrutKg = 0;
                    belge.MiktarHacimDs = 0;
                    belge.MiktarNetKg = 0;

                    // Currency type 1 at rate Kur, so DovizGenelToplam simply repeats the rounded
                    // GenelToplam.
                    short tl = 1;
                    decimal _toplam = belge.GenelToplam ?? 0;
                    belge.DovizKuru = Kur;
                    belge.DovizTuru = tl;
                    belge.DovizGenelToplam = _toplam;
                    belge.SirketAktarildi = false;

                    // From here on the old lines' removal and the new document, movement and lines
                    // are saved in one transaction, so a failing step leaves the stored document
                    // as it was.
                    using var kayitIslemi = db.Database.BeginTransaction();
                    //eski hesaplar siliniyor
                    if (gelenfisid > 0)
                    {
                        // A re-save removes the earlier detail lines of the same type and the
                        // account movement of type 27. That is the type written below for a type 7
                        // document (20 + 7), so each save leaves one set of lines and one
                        // movement. Erp.OzelHesapBaglantiSil is called with the movement's id
                        // before the movement is removed.
                        foreach (var det in db.BelgeDetaylari.Where(det => det.BelgeId == gelenfisid && det.Turu == belge.Turu).ToList())
                        {
                            db.Entry(det).State = EntityState.Deleted;
                        }

                        var cha2 = db.CariHareketleri.Where(p => p.HareketBelgeId == gelenfisid && p.Turu == 27).FirstOrDefault();
                        if (cha2 != null)
                        {
                            Erp.OzelHesapBaglantiSil(cha2.ID, true);
                            db.CariHareketleri.Remove(cha2);
                        }
                        db.SaveChanges();
                    }

                    // Home delivery stores PerakendeDurumu 0; every other sale stores 1.
                    if (adreseteslim == true)
                    {
                        belge.PerakendeDurumu = 0;
                    }
                    else
                    {
                        belge.PerakendeDurumu = 1;
                    }
                    // The header is saved before the movement and lines because they need the
                    // BelgeId the database assigns. A reused document is only updated here.
                    if (gelenfisid <= 0)
                    {
                        db.Belgeler.Add(belge);
                        db.SaveChanges();
                        // gelenfisid takes the new id at once, so later calls on this form update
                        // this document instead of adding another.
                        gelenfisid = belge.BelgeId;
                    }
                    else
                    {
                        db.SaveChanges();
                    }

                    #region Cari Hareket

                    if (belge.CariId != null)
                    {
                        // One account movement mirrors the document total. It is built even for
                        // account 0, since only a null CariId skips it.
                        var cha = new CariHareketleri();
                        cha.Aciklama = belge.Aciklama;
                        cha.BolumKodu = belge.BolumKodu;
                        cha.CariId = belge.CariId;
                        cha.PlasiyerId = belge.PlasiyerId;
                        cha.HareketBelgeId = belge.BelgeId;
                        cha.HareketModul = 3;
                        cha.SirketKodu = FormMenu.SirketNo;

                        // The movement type is 20 plus the document type, giving 27 for type 7.
                        cha.Turu = (short?)(20 + (belge.Turu ?? 0));
                        cha.Tutar = belge.GenelToplam;
                        cha.Tarih = belge.Tarih;
                        cha.KayitTarihi = DateTime.Now;
                        cha.No = belge.No;
                        cha.BelgeNo = (belge.AdisyonId ?? 0) > 0 ? $"Adisyon-{belge.AdisyonId}" : "";

                        // Type 7 books the total as a debit with exit code -1, and type 3 as a
                        // credit with code 1. Any other type leaves both sides unset. AcikTutar
                        // copies Borc, so a type 3 movement has an open amount of 0.
                        if (belge.Turu == 7)
                        {
                            cha.GirisCikisKodu = -1;
                            cha.Alacak = 0;
                            cha.Borc = belge.GenelToplam;
                        }
                        else if (belge.Turu == 3)
                        {
                            cha.GirisCikisKodu = 1;
                            cha.Alacak = belge.GenelToplam;
                            cha.Borc = 0;
                        }
                        cha.DovizTuru = tl;
                        cha.DovizKuru = belge.DovizKuru;
                        cha.DovizTutar = belge.DovizGenelToplam;
                        cha.AcikTutar = cha.Borc;
                        cha.GizliBelge = false;
                        // Durumu was set to 0 above, so the movement is queued here and written by
                        // the SaveChanges near the end.
                        if (belge.Durumu == 0)
                        {
                            db.CariHareketleri.Add(cha);
                        }
                    }
                    #endregion Cari Hareket
                    #region Belge Detay

                    // Returned lines are left out, as they are from the header totals above.
                    foreach (var det in _serdet2)
                    {
                        bdt = new BelgeDetaylari();
                        // A bill line whose product has no row in Malzemeler gets no document
                        // line.
                        var urunn = db.Malzemeler.Where(p => p.MalzemeId == det.MalzemeId).FirstOrDefault();
                        if (urunn != null)
                        {
                            bdt.MalzemeId = urunn.MalzemeId;

                            decimal Fiyat = det.Fiyat ?? 0;
                            decimal Miktar = det.Miktar ?? 0;
                            decimal Iskonto = det.IndirimTutar ?? 0;
                            decimal Kdv = det.KdvOran ?? 0;

                            //yüzde 
                            decimal iskonto_yuz = 0;

                            //lineGross
                            decimal brut = 0;
                            brut = Fiyat * Miktar;
                            //lineTax
                            decimal tax = 0;
                            // tax here is the VAT-inclusive line gross. With a zero or negative
                            // gross it stays 0, and neither the cap nor the percentage below
                            // applies.
                            if (brut > 0)
                            {
                                tax = brut * (1 + Kdv / 100);
                            }
                            //limit if required
                            if (Iskonto > tax && tax > 0)
                            {
                                // The discount is capped at the VAT-inclusive gross, e.g. 130 off
                                // a 110 line becomes 110.
                                Iskonto = tax;
                            }

                            // A line with a non-positive Genel and any discount counts as fully
                            // discounted, so its percentage is 100. Otherwise the percentage is
                            // discount over gross, e.g. 11 off 110 gives 10, rounded to 4 decimals
                            // and capped at 100.
                            if ((det.Genel ?? 0) <= 0 && Iskonto > 0)
                            {
                                iskonto_yuz = 100;
                            }
                            else if (tax > 0 && Iskonto > 0)
                            {
                                iskonto_yuz = Math.Round(((Iskonto / tax) * 100), 4);
                                if (iskonto_yuz > 100)
                                    iskonto_yuz = 100;
                            }

                            bdt.Isk1 = iskonto_yuz;

                            bdt.Isk2 = 0;
                            bdt.Isk3 = 0;
                            bdt.Isk4 = 0;
                            bdt.Isk5 = 0;
                            bdt.Isk6 = 0;
                            bdt.Isk7 = 0;
                            bdt.Isk8 = 0;

                            // Isk1Tutar keeps the VAT-inclusive discount, while IskTutari below
                            // gets the same discount with VAT removed.
                            bdt.Isk1Tutar = Iskonto;

                            bdt.Isk2Tutar = 0;
                            bdt.Isk3Tutar = 0;
                            bdt.Isk4Tutar = 0;
                            bdt.Isk5Tutar = 0;
                            bdt.Isk6Tutar = 0;
                            bdt.Isk7Tutar = 0;
                            bdt.Isk8Tutar = 0;
                            //Belgenin Kaydedileceği Plasiyer Id si belirleniyor. 

                            bdt.PlasiyerId = belge.PlasiyerId;
                            bdt.AmbarFisAltSatiri = false;
                            if (_ambar1 != null)
                            {
                                bdt.AmbarKodu = _ambar1.AmbarKodu;
                            }
                            else
                            {
                                bdt.AmbarKodu = "0";
                            }
                            bdt.AnaMiktari = det.Miktar;
                            bdt.BelgeId = belge.BelgeId;
                            bdt.BolumKodu = belge.BolumKodu;
                            bdt.Brm = urunn.Brm1;
                            bdt.BrmCarpani = Kur;
                            bdt.BrmFiyati = det.Fiyat;
                            bdt.BrmSira = 1;
                            bdt.Brut = Fiyat * Miktar;

                            // Discount without VAT, e.g. 11 at rate 10 gives 10.
                            decimal vergibr2 = Iskonto;
                            if (Kdv > 0 && Iskonto > 0)
                            {
                                vergibr2 = Iskonto / (1 + (Kdv / 100));
                            }
                            // Net comes from the bill line's stored Net when present. Otherwise it
                            // is gross minus the VAT-free discount, e.g. 100 - 10 = 90. Negative
                            // results become 0.
                            decimal yuzdehesaba = det.Net ?? (bdt.Brut.GetValueOrDefault() - vergibr2);

                            if (yuzdehesaba < 0)
                            {
                                yuzdehesaba = 0;
                            }

                            // The line total is the stored Genel; a missing or non-positive value
                            // falls back to the net.
                            decimal Tutar2 = det.Genel ?? 0;
                            if (Tutar2 <= 0)
                            {
                                Tutar2 = yuzdehesaba;
                            }

                            bdt.Net = Math.Round(yuzdehesaba, 2, MidpointRounding.AwayFromZero);
                            bdt.KdvOran = Kdv;

                            // A positive stored KdvTutar wins. Otherwise VAT is total minus net
                            // (99 - 90 = 9). If that is still not positive for a taxed line, it is
                            // net times the rate (90 * 0.10 = 9).
                            decimal iskicvergi2 = det.KdvTutar ?? 0;
                            if (iskicvergi2 <= 0)
                            {
                                iskicvergi2 = Tutar2 - yuzdehesaba;

                                if (iskicvergi2 <= 0 && Kdv > 0)
                                {
                                    iskicvergi2 = yuzdehesaba * (Kdv / 100);
                                }
                            }
                            bdt.Kdv = Math.Round(iskicvergi2, 2, MidpointRounding.AwayFromZero);
                            bdt.GenelTutar = Math.Round(Tutar2, 2, MidpointRounding.AwayFromZero);
                            bdt.IskTutari = vergibr2;
                            bdt.Miktar = det.Miktar;
                            bdt.KayitTarihi = DateTime.Now;
                            bdt.No = belge.No;
                            bdt.SirketKodu = belge.SirketKodu;
                            bdt.Tarih = belge.Tarih;
                            bdt.Turu = belge.Turu;
                            if (belge.Turu == 7)
                            {
                                bdt.GirisCikisKodu = -1;
                            }
                            else if (belge.Turu == 3)
                            {
                                bdt.GirisCikisKodu = 1;
                            }
                            bdt.CariHesapId = 0;
                            bdt.CariHesapSubeId = 0;
                            try
                            {
                                // With DovizKuru 1, the foreign-currency price and total equal the
                                // local ones. Errors in this block are ignored and the line is
                                // still added.
                                bdt.DovizKuru = belge.DovizKuru;
                                bdt.DovizKuru = belge.DovizKuru;
                                bdt.DovizBirimFiyat = bdt.BrmFiyati / bdt.DovizKuru;
                                bdt.DovizGenelTutar = bdt.GenelTutar / bdt.DovizKuru;
                            }
                            catch
                            {
                            }
                            try
                            {
                                // The line carries the document's account, which may be 0 for a
                                // retail sale.
                                bdt.CariHesapId = belge.CariId;
                                bdt.CariHesapSubeId = 0;
                            }
                            catch
                            {
                                bdt.CariHesapId = 0;
                                bdt.CariHesapSubeId = 0;
                            }

                            bdt.Masraf = 0;

                            try
                            {
                                bdt.Aciklama = det.OzellikAciklama;
                            }
                            catch
                            {
                                bdt.Aciklama = "";
                            }

                            db.BelgeDetaylari.Add(bdt);
                        }
                    }

                    #endregion Belge Detay
                    gelenfisid = belge.BelgeId;

                    // Writes the queued movement and all lines inside the open transaction.
                    db.SaveChanges();
                    decimal iskicvergih = Math.Round(IskToplam, 2, MidpointRounding.AwayFromZero);
                    // Reload replaces the tracked header with the stored row. Isk and
                    // GenelIskTutar1 are then written again from the rounded discount sum, so
                    // those two columns end with that value.
                    db.Entry(belge).Reload();
                    belge.Isk = iskicvergih;
                    belge.GenelIskTutar1 = iskicvergih;

                    db.SaveChanges();
                    // Commit makes the deletions, header, movement and lines permanent together.
                    // An exception before this point skips it, and the method returns 0 through
                    // the outer catch.
                    kayitIslemi.Commit();
                    gelenfisid = belge.BelgeId;
                    return belge.BelgeId;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the queries and saves above is shown with its details and
                // reported to the caller as 0.
                Kutuphanem.messageboxlarım.EkranaHataDetaylalarınıVer(ex, "");
                return 0;
            }
        }
    }
}

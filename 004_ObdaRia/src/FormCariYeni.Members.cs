/*
 * Saves the current-account card shown in this form. The save button calls Kaydet, which checks
 * the code and name and rejects a code already used by another card of the same company. It then
 * creates a new Cari row or loads the existing one by gelenid and copies every editor value onto
 * it. A first SaveChanges gives the card its CariId. Pictures, bank account rows and, for a new
 * card, documents attached earlier are then written against that id and saved again. The static
 * helpers turn editor text and selections into stored values, falling back to 0 or null.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia
{
    public partial class FormCariYeni : XtraForm
    {
        private void simpleButtonKaydet_Click(object sender, EventArgs e)
        {
            // Kaydet returns 0 on every failure, so the form stays open with the user's input;
            // only a positive id replaces gelenid.
            int id = Kaydet();
            if (id > 0)
            {
                gelenid = id;
                // Closing only after a successful save leaves gelenid holding the saved id once
                // the form is gone.
                Close();
            }
        }

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            // Closes without saving, and gelenid keeps the value the form was opened with.
            Close();
        }

        /// <summary>
        /// Writes the card back to Cariler (the reverse of FormCariYeni_Load): a new row when
        /// gelenid is not positive (new or copied card), otherwise the loaded row. The two
        /// pictures go to CariResimleri and the typed bank accounts to CariBankaHesaplari.
        /// Returns the saved CariId, or 0 when nothing was saved (the reason is shown).
        /// </summary>
        private int Kaydet()
        {
            // The code is trimmed for the empty check, the uniqueness query and storage, while the
            // name is trimmed only for the check and stored as typed.
            string kodu = textEditKodu.Text.Trim();
            if (kodu == "" || textEditAdi.Text.Trim() == "")
            {
                FormMesaj.ShowBox("Cari Kodu ve Adı Boş Olamaz!", "Dikkat!", FormMesaj.MesajTuru.Hata);
                return 0;
            }
            try
            {
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    string sirket = FormMenu.SirketNo;
                    // eskiId is the id the form was opened with. The c.CariId != eskiId test keeps
                    // the card from matching itself, so re-saving an unchanged code passes. For a
                    // new card it also finds documents attached under the pre-save id.
                    int eskiId = gelenid;
                    // A code is unique within the company.
                    if (db.Cariler.Any(c => c.Kodu == kodu && c.SirketKodu == sirket && c.CariId != eskiId))
                    {
                        FormMesaj.ShowBox(kodu + " Kodlu Cari Zaten Var!", "Dikkat!", FormMesaj.MesajTuru.Hata);
                        return 0;
                    }
                    // A zero or negative id means the card is not in Cariler yet, whether it is a
                    // brand-new card or a copy.
                    bool yeni = eskiId <= 0;
                    Cari cari;
                    if (yeni)
                    {
                        cari = new Cari();
                        cari.SirketKodu = sirket;
                        // The Ekleyen audit fields are set only on insert, while the Duzelten
                        // fields further down are refreshed on every save.
                        cari.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                        cari.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                        cari.EklemeZamani = DateTime.Now;
                        db.Cariler.Add(cari);
                    }
                    else
                    {
                        // First throws if the row has been removed since loading; the catch below
                        // reports it and Kaydet returns 0.
                        cari = db.Cariler.Where(c => c.CariId == eskiId).First();
                    }
                    cari.Kodu = kodu;
                    cari.Adi = textEditAdi.Text;
                    cari.Aktif = checkAktif.Checked;
                    // Math.Max turns an unselected combo (-1) into 0, so Turu is never negative,
                    // unlike the Secim fields, which store null.
                    cari.Turu = Math.Max(0, comboBoxTuru.SelectedIndex);
                    cari.GrupKodu = buttonEditGrup.Text;
                    cari.AltGrupKodu = buttonEditAltGrup.Text;
                    cari.Ulke = buttonEditUlke.Text;
                    cari.Il = buttonEditIl.Text;
                    cari.Ilce = buttonEditIlce.Text;
                    cari.PostaKodu = buttonEditPostaKodu.Text;
                    cari.MahalleAdi = buttonEditMahalle.Text;
                    cari.Ilgili = textEditIlgili.Text;
                    cari.Ozelkod1 = textEditKod1.Text;
                    cari.Ozelkod2 = textEditKod2.Text;
                    cari.Ozelkod3 = textEditKod3.Text;
                    cari.Ozelkod4 = textEditKod4.Text;
                    cari.Ozelkod5 = textEditKod5.Text;
                    cari.Tel1 = textEditTel1.Text;
                    cari.Tel2 = textEditTel2.Text;
                    cari.Tel3 = textEditTel3.Text;
                    cari.CepTel = textEditCepTel.Text;
                    cari.Fax = textEditFax.Text;
                    cari.WebSite = textEditWebAdres.Text;
                    cari.Email = textEditEmail.Text;
                    cari.Facebook = textEditFacebook.Text;
                    cari.Twitter = textEditTwitter.Text;
                    cari.Adres = memoEditAdres.Text;
                    cari.Not1 = memoEditNot.Text;
                    cari.VergiDaire = textEditVergiDaire.Text;
                    cari.VergiNo = textEditVergiNo.Text;
                    cari.TckNo = textEditTckNo.Text;
                    // Sayi stores unparsable or empty text as 0, so a blank coordinate becomes 0
                    // rather than null.
                    cari.KonumLatitude = Sayi(textEditMerkezKonumLatitude.Text);
                    cari.KonumLongitude = Sayi(textEditMerkezKonumLongitude.Text);
                    // Secim stores null when nothing is chosen, keeping "not set" apart from the
                    // first item (index 0).
                    cari.SirketTuru = Secim(comboBoxEditSirketTuru);
                    cari.EmailBform = textEditEmailBform.Text;
                    cari.SahisAdi = textEditSahisAdi.Text;
                    cari.SahisSoyadi = textEditSahisSoyadi.Text;
                    cari.Efatura = checkEditEfaturaKullanicisi.Checked;
                    cari.GizliBelgeOndeger = checkEditGizliBelgeOndeger.Checked;
                    cari.EfaturaGbEtiketi = textEditEfaturaGb.Text;
                    cari.EfaturaPkEtiketi = textEditEfaturaPk.Text;
                    cari.EfaturaSenaryo = Secim(comboBoxEditEfaturaSenaryo);
                    cari.EIrsaliye = checkEditEirsaliyeKullanicisi.Checked;
                    cari.EIrsaliyeGbEtiketi = textEditEirsaliyeGb.Text;
                    cari.EIrsaliyePkEtiketi = textEditEirsaliyePk.Text;
                    cari.EIrsaliyeSenaryo = Secim(comboBoxEditEirsaliyeSenaryo);
                    cari.Risklimit = (int)Sayi(textEditRiskLimiti.Text);
                    cari.HesapKapatmaTipi = Secim(comboBoxEditHesapKapatmaTipi);
                    cari.OdemeKodu = buttonEditSatisOdemeKodu.Text;
                    // Secim returns int?, and the cast to short? keeps a null selection as null.
                    cari.RiskDavranim = (short?)Secim(comboBoxEditRisklimitiDavranim);
                    cari.MobilSatisdaGunuGecInsiyatifi = checkEditMobilSatisdaGunuGecİnsiyatif.Checked;
                    cari.MobilSatisRiskInsiyatifli = checkEditMobilSatisdaRiskİnsiyatif.Checked;
                    cari.MobilYoneticiNotu = memoEditMobilYoneticiNotu.Text;
                    // An unknown currency code is stored as TRY (0), as Load shows it.
                    string dovizKodu = buttonEditDovizTuru.Text;
                    var doviz = db.Dovizturleri.Where(d => d.MerkezBankasıKodu == dovizKodu).FirstOrDefault();
                    cari.DovizTuru = doviz != null ? doviz.DovizTuru : 0;
                    cari.DovizTuruKilitli = checkEditSadecebuDovizdenIslemGorebilir.Checked;
                    string plasiyerKodu = buttonEditSatisTemsilcisi.Text;
                    // An unmatched salesperson code leaves PlasiyerId at 0 instead of failing the
                    // save.
                    var plasiyer = db.Plasiyer.Where(p => p.Kodu == plasiyerKodu).FirstOrDefault();
                    cari.PlasiyerId = plasiyer != null ? plasiyer.PlasiyerId : 0;
                    cari.MuhasebeKodu = buttonEditMuhasebeHesabı.Text;
                    cari.RutGunu = Secim(comboBoxEditRutGunu);
                    cari.SevkGunu = Secim(comboBoxEditSevkGunu);
                    cari.BildirimGunu = Secim(comboBoxEditBildirimGunu);
                    cari.OzelAlanStr1 = comboBoxEditOzelAlanStr1.Text;
                    cari.OzelAlanStr2 = comboBoxEditOzelAlanStr2.Text;
                    cari.OzelAlanStr3 = comboBoxEditOzelAlanStr3.Text;
                    cari.OzelAlanStr4 = comboBoxEditOzelAlanStr4.Text;
                    cari.OzelAlanStr5 = comboBoxEditOzelAlanStr5.Text;
                    cari.OzelAlanStr6 = comboBoxEditOzelAlanStr6.Text;
                    cari.OzelAlanStr7 = comboBoxEditOzelAlanStr7.Text;
                    cari.OzelAlanStr8 = comboBoxEditOzelAlanStr8.Text;
                    cari.OzelAlanStr9 = comboBoxEditOzelAlanStr9.Text;
                    cari.OzelAlanStr10 = comboBoxEditOzelAlanStr10.Text;
                    cari.OzelAlanDate1 = Tarih(dateEditOzelAlan1);
                    cari.OzelAlanDate2 = Tarih(dateEditOzelAlan2);
                    cari.OzelAlanDate3 = Tarih(dateEditOzelAlan3);
                    cari.OzelAlanDate4 = Tarih(dateEditOzelAlan4);
                    cari.OzelAlanDate5 = Tarih(dateEditOzelAlan5);
                    cari.OzelAlanDecimal1 = Sayi(textEditOzelAlanDecimal1.Text);
                    cari.OzelAlanDecimal2 = Sayi(textEditOzelAlanDecimal2.Text);
                    cari.OzelAlanDecimal3 = Sayi(textEditOzelAlanDecimal3.Text);
                    cari.OzelAlanDecimal4 = Sayi(textEditOzelAlanDecimal4.Text);
                    cari.OzelAlanDecimal5 = Sayi(textEditOzelAlanDecimal5.Text);
                    cari.YetkiKodu = buttonEditYetkiKodu.Text;
                    cari.DuzeltenKullaniciId = FormMenu.AktifKullanici.ID;
                    cari.DuzeltenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                    cari.DuzeltmeZamani = DateTime.Now;
                    // This first save comes before the picture, bank and document steps because a
                    // new card's CariId is only filled in once the row is written. All of those
                    // steps use cari.CariId.
                    db.SaveChanges();

                    // The two pictures share one CariResimleri row per account.
                    var resim = db.CariResimleri.Where(r => r.CariId == cari.CariId).FirstOrDefault();
                    // A picture row is created only when at least one picture exists. An existing
                    // row is always updated, so clearing both pictures stores two nulls and keeps
                    // the row.
                    if (resim == null && (pictureBox1.Image != null || pictureBox2.Image != null))
                    {
                        resim = new CariResimleri { CariId = cari.CariId };
                        db.CariResimleri.Add(resim);
                    }
                    if (resim != null)
                    {
                        resim.img1 = ResimByte(pictureBox1.Image);
                        resim.img2 = ResimByte(pictureBox2.Image);
                    }

                    // Typed bank rows: a row with an Id updates that account, a filled row without
                    // one is added; the empty new-row line is skipped.
                    gridViewBankaHesaplari.PostEditor();
                    // Together with PostEditor, this commits a cell still being edited into the
                    // DataTable; without it the last typed value would not reach the loop below.
                    gridViewBankaHesaplari.UpdateCurrentRow();
                    if (gridControlBankaHesaplari.DataSource is DataTable bankalar)
                    {
                        foreach (DataRow satir in bankalar.Rows)
                        {
                            // Rows deleted in the grid are passed over here.
                            if (satir.RowState == DataRowState.Deleted)
                                continue;
                            string iban = Convert.ToString(satir["BankaIban"]);
                            string hesapNo = Convert.ToString(satir["BankaHesapNo"]);
                            // Only IBAN, account number and bank id decide emptiness; for example,
                            // a row with just a branch typed is still skipped.
                            if (iban == "" && hesapNo == "" && satir["BankaId"] == DBNull.Value)
                                continue;
                            CariBankaHesaplari hesap = null;
                            // An Id that no longer matches a stored account falls through to the
                            // null check below, and a new row is added in its place.
                            if (satir["Id"] != DBNull.Value)
                            {
                                int hesapId = Convert.ToInt32(satir["Id"]);
                                hesap = db.CariBankaHesaplari.Where(b => b.Id == hesapId).FirstOrDefault();
                            }
                            if (hesap == null)
                            {
                                hesap = new CariBankaHesaplari();
                                db.CariBankaHesaplari.Add(hesap);
                            }
                            hesap.CariId = cari.CariId;
                            // A row without a chosen bank is stored with BankaId 0.
                            hesap.BankaId = satir["BankaId"] == DBNull.Value ? 0 : Convert.ToInt32(satir["BankaId"]);
                            hesap.BankaAdi = Convert.ToString(satir["BankaAdi"]);
                            // The account number goes through Sayi, so text that does not parse as
                            // a number, such as "12-34", is stored as 0.
                            hesap.BankaHesapNo = (int)Sayi(hesapNo);
                            hesap.BankaIban = iban;
                            hesap.BankaSube = Convert.ToString(satir["BankaSube"]);
                        }
                    }

                    if (yeni)
                    {
                        // Documents attached before the first save carry the old id and the
                        // uploader; they now belong to the saved account.
                        int kullaniciId = FormMenu.AktifKullanici.ID;
                        // The query matches on both the pre-save id and the current user, so only
                        // documents this user attached while the card was unsaved are moved.
                        // ToList runs it once before each document is re-pointed.
                        foreach (var belge in db.CariDokumanBelge.Where(b => b.CariId == eskiId && b.KullaniciId == kullaniciId).ToList())
                            belge.CariId = cari.CariId;
                    }
                    // The second save writes the pictures, bank accounts and moved documents in
                    // one call.
                    db.SaveChanges();

                    // The number offered on opening is used up only when the card kept it.
                    if (yeni && kodu == Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 210))
                        Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 210);
                    return cari.CariId;
                }
            }
            catch (Exception hata)
            {
                // The message carries gelenid and the full exception text. Returning 0 keeps the
                // form open, just as the validation failures do.
                FormMesaj.ShowBox("Cari Kaydında Hata Oluştu!(" + gelenid + ") Hata Detayı :" + hata, "Hata.", FormMesaj.MesajTipi.Tamam, Color.Red, FormMesaj.MesajTuru.Hata);
                return 0;
            }
        }

        /// <summary>
        /// Parses with decimal.TryParse using the current culture. Empty, null or non-numeric text
        /// gives 0; for example, "12,5" gives 12.5 only where the comma is the decimal separator.
        /// </summary>
        private static decimal Sayi(string metin)
        {
            decimal sonuc;
            return decimal.TryParse(metin, out sonuc) ? sonuc : 0;
        }

        /// <summary>The selected index of a combo, or null when nothing is selected.</summary>
        private static int? Secim(ComboBoxEdit combo)
        {
            return combo.SelectedIndex >= 0 ? combo.SelectedIndex : (int?)null;
        }

        /// <summary>
        /// A cleared date editor has a null EditValue and stores null; otherwise the editor's
        /// DateTime value is stored.
        /// </summary>
        private static DateTime? Tarih(DateEdit tarih)
        {
            return tarih.EditValue == null ? (DateTime?)null : tarih.DateTime;
        }

        /// <summary>
        /// A missing picture gives a null column. Any other image is copied into a new Bitmap and
        /// encoded as PNG, so the stored bytes are PNG whatever format the picture was loaded from.
        /// </summary>
        private static byte[] ResimByte(Image resim)
        {
            if (resim == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                new Bitmap(resim).Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}

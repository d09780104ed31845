/*
 * Fills the customer account form when it opens, either from an existing row or with defaults for
 * a new one. When gelenid is positive it reads the Cariler row and its CariResimleri rows and
 * copies each column into its editor, mostly one assignment per try, so a null nullable column
 * leaves only that editor at its default. Otherwise it generates a new code and prefills name,
 * e-mail and phone from the Gelen fields. It then loads images, the bank account grid, copy mode,
 * branches and documents. An exception outside the inner tries ends the load and shows a message
 * box with the id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.Entity.Infrastructure;
using DevExpress.XtraEditors.Controls;
using System.Data;
using System.Drawing;
using System.Xml.Serialization;
using DevExpress.XtraGrid;

namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {
        private void FormCariYeni_Load(object sender, EventArgs e)
        {
            using (Erp_EntitiyEntities entities = new Erp_EntitiyEntities()) {
                // The year combo gets ten entries from Y-10 to Y-1, then eleven from Y to Y+10,
                // where Y is the active company year: 21 entries in all, so index 10 selects Y
                // itself.
                for (int i = 0; i < 10; i++)
                    comboBoxEditHesapToplamlariYil.Properties.Items.Add((FormMenu.AktifSirket.Yıl - 10 + i).ToString());
                for (int i = 0; i <= 10; i++)
                    comboBoxEditHesapToplamlariYil.Properties.Items.Add((FormMenu.AktifSirket.Yıl + i).ToString());
                comboBoxEditHesapToplamlariYil.SelectedIndex = 10;
            }
            gridlayoutduzenle(false);
            // Default type for a new record; an existing record overrides it further down from
            // cari.Turu.
            comboBoxTuru.SelectedIndex = 0;
            try
            {
                // A positive id means an existing account is being opened; zero or negative means
                // a new one.
                if (gelenid > 0) {
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities()) {
                        // First() throws when no row has this id, and the outer catch then reports
                        // the error with the id in the message.
                        var cari = db.Cariler.Where(p => p.CariId == gelenid).First();
                        // This is a deferred query, so Count() and each First() in the image block
                        // below run their own query against db; that is why the image code stays
                        // inside this using block.
                        var cariresim = db.CariResimleri.Where(p => p.CariId == gelenid);
                        this.Text = " Cari Hesap " + cari.Kodu + " - " + cari.Adi;
                        textEditAdi.Text = cari.Adi;
                        buttonEditGrup.Text = cari.GrupKodu;
                        buttonEditAltGrup.Text = cari.AltGrupKodu;
                        buttonEditIl.Text = cari.Il;
                        buttonEditIlce.Text = cari.Ilce;
                        textEditIlgili.Text = cari.Ilgili;
                        buttonEditUlke.Text = cari.Ulke;
                        // If either assignment throws, only that editor stays unchanged and
                        // loading continues with the next field.
                        try { buttonEditPostaKodu.Text = cari.PostaKodu; } catch { }
                        try { buttonEditMahalle.Text = cari.MahalleAdi; } catch { }
                        textEditKod1.Text = cari.Ozelkod1;
                        textEditKod2.Text = cari.Ozelkod2;
                        textEditKod3.Text = cari.Ozelkod3;
                        textEditKod4.Text = cari.Ozelkod4;
                        textEditKod5.Text = cari.Ozelkod5;
                        textEditKodu.Text = cari.Kodu;
                        textEditTel1.Text = cari.Tel1;
                        textEditTel2.Text = cari.Tel2;
                        textEditTel3.Text = cari.Tel3;
                        textEditCepTel.Text = cari.CepTel;
                        memoEditAdres.Text = cari.Adres;
                        memoEditNot.Text = cari.Not1;
                        textEditVergiDaire.Text = cari.VergiDaire;
                        textEditVergiNo.Text = cari.VergiNo;
                        textEditTckNo.Text = cari.TckNo;

                        textEditFax.Text = cari.Fax;
                        textEditWebAdres.Text = cari.WebSite;
                        textEditEmail.Text = cari.Email;
                        textEditFacebook.Text = cari.Facebook;
                        textEditTwitter.Text = cari.Twitter;

                        // Convert.ToString returns an empty string for a null value instead of
                        // throwing, so these two lines need no try.
                        textEditMerkezKonumLatitude.Text = Convert.ToString(cari.KonumLatitude);
                        textEditMerkezKonumLongitude.Text = Convert.ToString(cari.KonumLongitude);
                        // SirketTuru is nullable, so .Value throws when it is null and the catch
                        // falls back to index 0. The e-mail field is set outside the try, so it is
                        // filled whatever SirketTuru holds.
                        try { comboBoxEditSirketTuru.SelectedIndex = cari.SirketTuru.Value; } catch { comboBoxEditSirketTuru.SelectedIndex = 0; }
                        textEditEmailBform.Text = cari.EmailBform;
                        textEditSahisAdi.Text = cari.SahisAdi;
                        textEditSahisSoyadi.Text = cari.SahisSoyadi;

                        try
                        {
                            // Efatura is nullable; .Value throws on null, the empty catch swallows
                            // it, and the checkbox keeps its designer state. The same pattern
                            // repeats for most nullable columns below.
                            checkEditEfaturaKullanicisi.Checked = cari.Efatura.Value;
                        }
                        catch { }
                        try
                        {
                            checkEditGizliBelgeOndeger.Checked = cari.GizliBelgeOndeger.Value;
                        }
                        catch { }
                        textEditEfaturaGb.Text = cari.EfaturaGbEtiketi;
                        textEditEfaturaPk.Text = cari.EfaturaPkEtiketi;
                        try
                        {
                            comboBoxEditEfaturaSenaryo.SelectedIndex = cari.EfaturaSenaryo.Value;
                        }
                        catch { }
                        // The comparison with true makes both null and false leave the account
                        // unchecked.
                        if (cari.Aktif == true)
                        {
                            checkAktif.Checked = true;
                        }
                        else
                        {
                            checkAktif.Checked = false;
                        }
                        try
                        {
                            textEditRiskLimiti.Text = Convert.ToString(cari.Risklimit);
                        }
                        catch { }
                        
                        try
                        {
                            // The stored value is used directly as the combo index, so it must
                            // stay within the combo's item count or the assignment fails and the
                            // combo keeps its default.
                            comboBoxEditHesapKapatmaTipi.SelectedIndex = cari.HesapKapatmaTipi.Value;
                        }
                        catch { }
                        
                        try
                        {
                            buttonEditSatisOdemeKodu.Text = cari.OdemeKodu;
                        }
                        catch { }
                        
                        try
                        {
                            // The value is cast to int because SelectedIndex needs an int; a null
                            // value throws and the combo keeps its default.
                            comboBoxEditRisklimitiDavranim.SelectedIndex = (int)cari.RiskDavranim.Value;
                        }
                        catch { }
                        try
                        {
                            checkEditMobilSatisdaGunuGecİnsiyatif.Checked = cari.MobilSatisdaGunuGecInsiyatifi.Value;
                        }
                        catch { }
                        try
                        {
                            checkEditMobilSatisdaRiskİnsiyatif.Checked = cari.MobilSatisRiskInsiyatifli.Value;
                        }
                        catch { }
                        try
                        {
                            memoEditMobilYoneticiNotu.Text = cari.MobilYoneticiNotu;
                        }
                        catch { }
                        try
                        {
                            // Looks up the currency row whose DovizTuru matches the account's. A
                            // match shows its central bank code, no match shows TRY, and an
                            // exception leaves the editor as it was.
                            var doviz = db.Dovizturleri.Where(f => (int)f.DovizTuru == cari.DovizTuru).FirstOrDefault();
                            if (doviz != null)
                            {
                                buttonEditDovizTuru.Text = doviz.MerkezBankasıKodu;
                            }
                            else
                            {
                                buttonEditDovizTuru.Text = "TRY";
                            }
                        }
                        catch{}
                        try
                        {
                            // The salesperson is found by PlasiyerId; when none matches, the
                            // editor is cleared so it shows no code.
                            var plasiyer = db.Plasiyer.Where(f => f.PlasiyerId == cari.PlasiyerId).FirstOrDefault();
                            if (plasiyer != null)
                            {
                                buttonEditSatisTemsilcisi.Text = plasiyer.Kodu;
                            }
                            else
                            {
                                buttonEditSatisTemsilcisi.Text = "";
                            }
                        }
                        catch { }
                        try
                        {
                            checkEditSadecebuDovizdenIslemGorebilir.Checked = cari.DovizTuruKilitli.Value;
                        }
                        catch { }
                        try
                        {
                            buttonEditMuhasebeHesabı.Text = cari.MuhasebeKodu;
                        }
                        catch { }

                        // Each day combo has its own try, so a null day leaves only that combo at
                        // its default.
                        try { comboBoxEditRutGunu.SelectedIndex = cari.RutGunu.Value; } catch { }
                        try { comboBoxEditSevkGunu.SelectedIndex = cari.SevkGunu.Value; } catch { }
                        try { comboBoxEditBildirimGunu.SelectedIndex = cari.BildirimGunu.Value; } catch { }

                        try
                        {
                            checkEditEirsaliyeKullanicisi.Checked = cari.EIrsaliye.Value;
                        }
                        catch { }
                        textEditEirsaliyeGb.Text = cari.EIrsaliyeGbEtiketi;
                        textEditEirsaliyePk.Text = cari.EIrsaliyePkEtiketi;
                        try
                        {
                            comboBoxEditEirsaliyeSenaryo.SelectedIndex = cari.EIrsaliyeSenaryo.Value;
                        }
                        catch { }
                        try
                        {
                            // All ten text fields share one try, so a failure on one skips the
                            // ones after it in this block.
                            comboBoxEditOzelAlanStr1.Text = cari.OzelAlanStr1;
                            comboBoxEditOzelAlanStr2.Text = cari.OzelAlanStr2;
                            comboBoxEditOzelAlanStr3.Text = cari.OzelAlanStr3;
                            comboBoxEditOzelAlanStr4.Text = cari.OzelAlanStr4;
                            comboBoxEditOzelAlanStr5.Text = cari.OzelAlanStr5;
                            comboBoxEditOzelAlanStr6.Text = cari.OzelAlanStr6;
                            comboBoxEditOzelAlanStr7.Text = cari.OzelAlanStr7;
                            comboBoxEditOzelAlanStr8.Text = cari.OzelAlanStr8;
                            comboBoxEditOzelAlanStr9.Text = cari.OzelAlanStr9;
                            comboBoxEditOzelAlanStr10.Text = cari.OzelAlanStr10;
                        }
                        catch { }
                        try
                        {
                            // Each date field has its own try: a null date leaves that date editor
                            // at its default without affecting the others.
                            dateEditOzelAlan1.DateTime = cari.OzelAlanDate1.Value;
                        }
                        catch { }
                        try
                        {
                            dateEditOzelAlan2.DateTime = cari.OzelAlanDate2.Value;
                        }
                        catch { }
                        try
                        {
                            dateEditOzelAlan3.DateTime = cari.OzelAlanDate3.Value;
                        }
                        catch { }
                        try
                        {
                            dateEditOzelAlan4.DateTime = cari.OzelAlanDate4.Value;
                        }
                        catch { }
                        try
                        {
                            dateEditOzelAlan5.DateTime = cari.OzelAlanDate5.Value;
                        }
                        catch { }
                        
                        
                        try
                        {
                            // Calling ToString on a null nullable value returns an empty string,
                            // so a null decimal shows as an empty box.
                            textEditOzelAlanDecimal1.Text = cari.OzelAlanDecimal1.ToString();
                        }
                        catch { }
                        try
                        {
                            textEditOzelAlanDecimal2.Text = cari.OzelAlanDecimal2.ToString();
                        }
                        catch { }
                        try
                        {
                            textEditOzelAlanDecimal3.Text = cari.OzelAlanDecimal3.ToString();
                        }
                        catch { }
                        try
                        {
                            textEditOzelAlanDecimal4.Text = cari.OzelAlanDecimal4.ToString();
                        }
                        catch { }
                        try
                        {
                            textEditOzelAlanDecimal5.Text = cari.OzelAlanDecimal5.ToString();
                        }
                        catch { }
                        try
                        {
                            buttonEditYetkiKodu.Text = cari.YetkiKodu.ToString();
                        }
                        catch{}
                        // No try here: if this cast or assignment fails, the outer catch ends the
                        // load, and images, bank accounts, branches and documents are not loaded.
                        comboBoxTuru.SelectedIndex = (int)cari.Turu;
                        // Only the first image row is used: img1 goes to pictureBox1 and img2 to
                        // pictureBox2, and a null array leaves that picture box as it was.
                        if (cariresim.Count() > 0)
                        {
                            if (cariresim.First().img1 != null)
                            {
                                pictureBox1.Image = Kutuphanem.EntityGerecleri.ByteToImage(cariresim.First().img1);
                            }
                            if (cariresim.First().img2 != null)
                            {
                                pictureBox2.Image = Kutuphanem.EntityGerecleri.ByteToImage(cariresim.First().img2);
                            }
                        }
                    }
                }
                else
                {
                    // A new account gets a freshly generated code for the Cari module; the
                    // currency defaults to TRY, matching the fallback used for existing records.
                    textEditKodu.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 210);
                    buttonEditDovizTuru.Text = "TRY";
                    textEditAdi.Text = GelenCariAdi;
                    textEditEmail.Text = GelenEmail;
                    textEditTel1.Text = GelenTel;
                    // GetValueOrDefault treats a null user setting as false, so the hidden
                    // document default is turned on only when the active user explicitly has it.
                    if (FormMenu.AktifKullanici.GizliBelgeOndeger.GetValueOrDefault() && gelenid <= 0) {
                        checkEditGizliBelgeOndeger.Checked = true;
                    }
                }

                // Only a saved account can have stored images; for a new one the image grid is
                // unbound and the image group list emptied.
                if (gelenid > 0) {
                    ResimleriListele();
                } else
                {
                    gridControlresimler.DataSource = null;
                    comboBoxEditResimGrubu.Properties.Items.Clear();
                }
                using (Erp_EntitiyEntities entitiy = new Erp_EntitiyEntities()) {
                    // Only banks of the active company are offered; the lookup stores the bank ID
                    // and shows its Adi.
                    var bankalar = entitiy.Bankalar.Where(b => b.SirketKodu == FormMenu.SirketNo);
                    repositoryItemLookUpEditBankaAdi.DataSource = bankalar.ToList();
                    repositoryItemLookUpEditBankaAdi.ValueMember = "ID";
                    repositoryItemLookUpEditBankaAdi.DisplayMember = "Adi";
                    DataTable dt = new DataTable();
                    // For a new account dt stays a plain empty table with no columns; for an
                    // existing one it is built from the account's bank rows.
                    if (gelenid > 0)
                    {
                        var selectResult = (from Ozellik in entitiy.CariBankaHesaplari where Ozellik.CariId == gelenid select new { Ozellik.Id, Ozellik.BankaId, Ozellik.BankaAdi, Ozellik.BankaHesapNo, Ozellik.BankaIban, Ozellik.BankaSube });
                        dt = Kutuphanem.EntityGerecleri.LINQToDataTable(selectResult);
                    }
                    // Whenever the table comes back without columns, which is always the case for
                    // a new account, the grid's schema is built by hand so its columns still bind.
                    if (dt.Columns.Count == 0)
                    {
                        // Id and BankaId are typed as Int32; the other columns take DataColumn's
                        // default string type.
                        dt.Columns.Add("Id", System.Type.GetType("System.Int32"));
                        dt.Columns.Add("BankaId", System.Type.GetType("System.Int32"));
                        dt.Columns.Add("BankaAdi");
                        dt.Columns.Add("BankaHesapNo");
                        dt.Columns.Add("BankaIban");
                        dt.Columns.Add("BankaSube");
                    }
                    gridControlBankaHesaplari.DataSource = dt;
                    // Starts a new row at once, so the user can type a bank account without first
                    // adding a row.
                    gridViewBankaHesaplari.AddNewRow();
                }
                // Captured before the copy block because that block sets gelenid to -1; in copy
                // mode branches and documents are therefore still loaded from the source account.
                bool kayitVar = gelenid > 0;
                // In copy mode the editors keep the source account's values, but the account gets
                // a new code and the title is marked as copying.
                if (gelenkopya == true)
                {
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities()) {
                        // Reads the source account's number template id; a null or non-positive
                        // value takes the else branch.
                        int? numarasablonid = db.Cariler.Where(malzeme => malzeme.CariId == gelenid).FirstOrDefault().DinamikNumaraSablonuId;
                        if (numarasablonid > 0)
                        {
                            textEditKodu.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 210);
                        }
                        else
                            textEditKodu.Text = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari, 210);
                        this.Text = this.Text + " Kopyalanıyor...";
                        // From here on the form's id marks a new record, so any later gelenid > 0
                        // check treats the copy as unsaved.
                        gelenid = -1;
                    }
                }

                // Branches and documents exist only for a saved account; otherwise the branch grid
                // gets an empty table and the document list is cleared.
                if (kayitVar) {
                    SubeListele();
                    DokumanBelgeleriListele();
                } else
                {
                    gridControlSubeListe.DataSource = new DataTable();
                    ımageListBoxControlBelgeler.Items.Clear();
                }

            }
            catch (Exception hata) {
                // String concatenation with the exception uses its ToString, so the message shows
                // the exception type, message and stack trace along with the id that failed.
                FormMesaj.ShowBox("Cari Okumada Hata Oluştu!(" + gelenid + ") Hata Detayı :" + hata, "Hata.", FormMesaj.MesajTipi.Tamam, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }
    }
}

/*
 * Saves the settings form's editor values into an application Configuration object and checks SQL
 * Server connections. SaveAllConfigSettings reads each editor, writes its value through
 * SaveConfigSetting into the Configuration passed in, copies several values into FormMenu's static
 * fields, and then asks an open FormMenu to reload. UpdateConnectionString and
 * EnsurePaymentServicePosTypeSchemaV2 also change the Configuration passed in, and none of these
 * methods calls Save on it. OtoBilgiAlConfigKaydiniDogrula opens the exe config fresh from disk,
 * so its check only matches once the changes have been written to the file. The three connection
 * tests build a SqlConnectionStringBuilder from the same server, authentication and timeout
 * editors, and they return false instead of throwing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ErpEntityLibrary;
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormAyarlar : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Opens the exe config from disk and compares the stored OtoBilgiAlAktif and
        /// OtoBilgiAlSuresi strings with what the form holds now. If they differ it shows an error
        /// box listing both. It reads a new Configuration, so changes still pending in another
        /// Configuration object are not seen. Any exception is swallowed, so a failure to read the
        /// file shows nothing.
        /// </summary>
        private void OtoBilgiAlConfigKaydiniDogrula()
        {
            try
            {
                // A missing checkbox counts as unchecked, so the expected flag becomes "0".
                bool beklenenAktif = checkEditOtoBilgiAlAktif != null && checkEditOtoBilgiAlAktif.Checked;
                // Uses the same parser as the save path, so the expected period matches what
                // SaveAllConfigSettings wrote. For example, "abc" and "0" both give 30.
                int beklenenSure = OtoBilgiAlSuresiFormdanOku();
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // A missing key becomes an empty string, which never equals "1" or "0". An absent
                // setting therefore always reports a mismatch.
                string aktif = config.AppSettings.Settings["OtoBilgiAlAktif"] != null ? config.AppSettings.Settings["OtoBilgiAlAktif"].Value : "";
                string sure = config.AppSettings.Settings["OtoBilgiAlSuresi"] != null ? config.AppSettings.Settings["OtoBilgiAlSuresi"].Value : "";

                // The comparison is between exact strings. A stored "030" or " 30" counts as a
                // mismatch even though it would parse to 30.
                if (aktif != (beklenenAktif ? "1" : "0") || sure != beklenenSure.ToString())
                {
                    FormMesaj.ShowBox(
                        "Otomatik Bilgi Al ayarı config dosyasına doğrulanamadı.\n\n" +
                        "Beklenen: Aktif=" + (beklenenAktif ? "1" : "0") + ", Süre=" + beklenenSure + "\n" +
                        "Config: Aktif=" + aktif + ", Süre=" + sure,
                        "Config Kontrolü",
                        FormMesaj.MesajTuru.Hata);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the auto-fetch period from the form. It falls back to 30 when the editor is
        /// missing, when the text does not parse, or when the parsed value is below 1. Examples:
        /// "45" gives 45, "-5" gives 30, "x" gives 30.
        /// </summary>
        private int OtoBilgiAlSuresiFormdanOku()
        {
            int sure = 30;
            try
            {
                // On failure TryParse writes 0 into sure, so the explicit reset is what restores
                // 30. When the editor is null, the initial 30 is kept.
                if (textEditOtoBilgiAlSuresi != null && !int.TryParse(textEditOtoBilgiAlSuresi.Text.Trim(), out sure))
                    sure = 30;
            }
            catch
            {
                sure = 30;
            }

            // Zero and negative values parse successfully, so they are rejected here: "0" returns
            // 30.
            return sure >= 1 ? sure : 30;
        }

        /// <summary>
        /// Moves the stored POS type codes in YazarKasaPoslar to the version-2 numbering and
        /// records version "2" in the passed config. It returns true when the data is already at
        /// version 2 or the conversion succeeded. It shows an error and returns false when any step
        /// throws, so the caller can stop saving.
        /// </summary>
        private bool EnsurePaymentServicePosTypeSchemaV2(Configuration config)
        {
            try
            {
                // When the data is already migrated, only the version key is rewritten into this
                // config and no rows are touched. Within this method this check is the only thing
                // that prevents a second pass. A second pass would shift a row already moved to 1
                // on to 2.
                if (PaymentServicePosTypeSettings.GetSchemaVersion() >= 2)
                {
                    SaveConfigSetting(config, "YazarKasaPosTuruSchemaVersion", "2");
                    return true;
                }

                using (var db = new Erp_EntitiyEntities())
                {
                    // Every row is loaded into memory and changed through tracked entities.
                    // Nothing is written until SaveChanges after the loop.
                    var kurulumlar = db.YazarKasaPoslar.ToList();
                    bool degisti = false;
                    foreach (var kurulum in kurulumlar)
                    {
                        // Rows with no POS type stay null and are not converted.
                        if (!kurulum.PosTuru.HasValue)
                            continue;
                        // The else-if is required. A row just changed from 0 to 1 must not also
                        // match the second branch in the same pass, so each row moves at most one
                        // step. Any other value, such as 2, is kept.
                        if (kurulum.PosTuru.Value == 0) // eski 0 = Hugin
                        {
                            kurulum.PosTuru = 1;
                            degisti = true;
                        }
                        else if (kurulum.PosTuru.Value == 1) // eski 1 = Inpos
                        {
                            kurulum.PosTuru = 2;
                            degisti = true;
                        }
                    }

                    // SaveChanges runs only when at least one row changed. The version key is
                    // written in both cases.
                    if (degisti)
                        db.SaveChanges();
                }

                // The version is recorded only after SaveChanges has succeeded. If SaveChanges
                // throws, control jumps to the catch, so a failed conversion is never marked as
                // done in this config.
                SaveConfigSetting(config, "YazarKasaPosTuruSchemaVersion", "2");
                return true;
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(
                    "Odeme servisi POS tip standardi (Hugin=1, Inpos=2) uygulanamadi.\n" +
                    "Kayitlar donusturulemedigi icin ayarlar kaydedilmedi.\n" +
                    "Detay: " + ex.Message,
                    "Uyari",
                    FormMesaj.MesajTuru.Hata);
                // False tells the caller that the rows were not converted, which matches the
                // message saying the settings were not saved.
                return false;
            }
        }

        /// <summary>
        /// Builds an Entity Framework connection string for the Erp_EntitiyEntities entry and puts
        /// it into the passed config. It updates the existing entry or adds a new one, and writes
        /// nothing to disk. Any exception is swallowed, and the config is left as it was when the
        /// failure happened.
        /// </summary>
        private void UpdateConnectionString(Configuration config, string server, string database, string user, string password)
        {
            try
            {
                var connName = "Erp_EntitiyEntities";
                string newConnection;

                // A blank or whitespace user name selects Windows integrated security, and the
                // password argument is then ignored. Otherwise a SQL login with the given user and
                // password is used.
                if (string.IsNullOrWhiteSpace(user))
                {
                    // Example: server "srv" and database "erp" give "Data Source=srv;Initial
                    // Catalog=erp;Persist Security Info=True;Integrated
                    // Security=True;MultipleActiveResultSets=True;App=EntityFramework".
                    newConnection = @"Data Source=" + server + ";Initial Catalog=" + database +
                                   ";Persist Security Info=True;Integrated Security=True;MultipleActiveResultSets=True;App=EntityFramework";
                }
                else
                {
                    newConnection = @"Data Source=" + server + ";Initial Catalog=" + database +
                                   ";Persist Security Info=True;User ID=" + user + ";Password=" + password +
                                   ";MultipleActiveResultSets=True;App=EntityFramework";
                }

                // Wraps the SQL string in the EntityClient format. It lists the model's csdl, ssdl
                // and msl resources, names the SqlClient provider, and places the inner string in
                // double quotes after "provider connection string=".
                string efConnectionString = "metadata=res://*/ErpEntityModel.csdl|res://*/ErpEntityModel.ssdl|res://*/ErpEntityModel.msl;provider=System.Data.SqlClient;provider connection string=\"" + newConnection + "\"";

                // Updating an existing entry in place keeps its provider name. A newly added entry
                // gets System.Data.EntityClient, the provider that metadata-style connection
                // strings need.
                if (config.ConnectionStrings.ConnectionStrings[connName] != null)
                {
                    config.ConnectionStrings.ConnectionStrings[connName].ConnectionString = efConnectionString;
                }
                else
                {
                    config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(connName, efConnectionString, "System.Data.EntityClient"));
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the settings editors into the passed config and updates FormMenu's static copies
        /// of selected values. Most blocks are skipped when their control is null, and the existing
        /// key is then left alone. An exception outside the inner try blocks ends the method at
        /// that point: keys set earlier stay set, later ones are not, and nothing is reported.
        /// </summary>
        private void SaveAllConfigSettings(Configuration config)
        {
            try
            {
                // Satış Modu kaydet
                if (comboBoxEditSatisModu != null)
                {
                    int secilenIndex = comboBoxEditSatisModu.SelectedIndex;
                    // The stored value is the index plus one, so the first item gives 1 and the
                    // second gives 2. With no selection, SelectedIndex is -1 and 0 is stored.
                    int satisModuDegeri = secilenIndex + 1;
                    SaveConfigSetting(config, "SatisModu", satisModuDegeri.ToString());
                }

                if (checkEditIadeAktif != null)
                {
                    // Flags are stored as "1" or "0" throughout this method.
                    SaveConfigSetting(config, "IadeAktif", checkEditIadeAktif.Checked ? "1" : "0");
                }

                if (checkEditEkran2Aktif != null)
                {
                    SaveConfigSetting(config, "Ekran2Aktif", checkEditEkran2Aktif.Checked ? "1" : "0");
                }

                if (textEditOnTanimliCari != null)
                {
                    // Text settings are stored trimmed and are not validated. An empty editor
                    // writes an empty string.
                    SaveConfigSetting(config, "OnTanimliCari", textEditOnTanimliCari.Text.Trim());
                }

                if (textEditOnTanimliTLKasa != null)
                {
                    SaveConfigSetting(config, "OnTanimliTLKasa", textEditOnTanimliTLKasa.Text.Trim());
                }

                if (textEditOnTanimliTLPos != null)
                {
                    SaveConfigSetting(config, "OnTanimliTLPos", textEditOnTanimliTLPos.Text.Trim());
                }

                if (checkEditFiyatDegisimYetki != null)
                {
                    SaveConfigSetting(config, "FiyatDegisimYetki", checkEditFiyatDegisimYetki.Checked ? "1" : "0");
                }

                if (checkEditVeresiyeYetkisi != null)
                {
                    SaveConfigSetting(config, "VeresiyeYetkisi", checkEditVeresiyeYetkisi.Checked ? "1" : "0");
                }

                if (textEditTartiliUrunBaslangicBarkodu != null)
                {
                    SaveConfigSetting(config, "TartiliUrunBaslangicBarkodu", textEditTartiliUrunBaslangicBarkodu.Text.Trim());
                }

                if (checkEditPerakendeOffLineAktif != null)
                {
                    SaveConfigSetting(config, "PerakendeOffLineAktif", checkEditPerakendeOffLineAktif.Checked ? "1" : "0");
                }

                if (comboBoxEditHerSatisdaKartOkumaTipi != null)
                {
                    // Unlike SatisModu, this combo index and the LoginTipi and YuvarlamaTipi
                    // indexes are stored as-is, counting from 0.
                    SaveConfigSetting(config, "HerSatisdaKartOkumaTipi", comboBoxEditHerSatisdaKartOkumaTipi.SelectedIndex.ToString());
                }

                if (textEditMaxIndirimOrani != null)
                {
                    // The discount limit is stored as raw text. It is not parsed here, so
                    // non-numeric input is saved unchanged.
                    SaveConfigSetting(config, "MaxIndirimOrani", textEditMaxIndirimOrani.Text.Trim());
                }

                if (comboBoxEditLoginTipi != null)
                {
                    SaveConfigSetting(config, "LoginTipi", comboBoxEditLoginTipi.SelectedIndex.ToString());
                }

                if (comboBoxEditYuvarlamaTipi != null)
                {
                    SaveConfigSetting(config, "YuvarlamaTipi", comboBoxEditYuvarlamaTipi.SelectedIndex.ToString());
                }

                if (textEditOdemeEksikDuyarliligi != null)
                {
                    SaveConfigSetting(config, "OdemeEksikDuyarliligi", textEditOdemeEksikDuyarliligi.Text.Trim());
                }

                if (comboBoxEditOnTanimliDovizTipi != null)
                {
                    // Combobox index'i 0'dan başlar, bu yüzden +1 ekliyoruz
                    int selectedIndex = comboBoxEditOnTanimliDovizTipi.SelectedIndex;
                    int dovizTipiDegeri = selectedIndex + 1; // 0 -> 1, 1 -> 2, 2 -> 3
                    SaveConfigSetting(config, "OnTanimliDovizTipi", dovizTipiDegeri.ToString());
                }

                if (checkEditSatisSilmeKartIzniAktif != null)
                {
                    SaveConfigSetting(config, "SatisSilmeKartIzniAktif", checkEditSatisSilmeKartIzniAktif.Checked ? "1" : "0");
                }

                if (checkEditHizliSatisYeniButonAktif != null)
                {
                    SaveConfigSetting(config, "HizliSatisYeniButonAktif", checkEditHizliSatisYeniButonAktif.Checked ? "1" : "0");
                }

                if (checkEditHizliSatisOtoKartLogout != null)
                {
                    // Logout period: parse failure or a value below 1 becomes 60. With no period
                    // editor the starting 60 is kept. Examples: "90" gives 90, "0" gives 60, "abc"
                    // gives 60.
                    int sure = 60;
                    if (textEditHizliSatisOtoKartLogoutSure != null && !int.TryParse(textEditHizliSatisOtoKartLogoutSure.Text.Trim(), out sure))
                        sure = 60;
                    // Needed because TryParse accepts zero and negative numbers.
                    if (sure < 1) sure = 60;

                    SaveConfigSetting(config, "HizliSatisOtoKartLogoutAktif", checkEditHizliSatisOtoKartLogout.Checked ? "1" : "0");
                    SaveConfigSetting(config, "HizliSatisOtoKartLogoutSuresi", sure.ToString());
                    // The static FormMenu fields are set here as well as the config keys, so the
                    // running app gets the new values without rereading config.
                    FormMenu.HizliSatisOtoKartLogoutAktif = checkEditHizliSatisOtoKartLogout.Checked;
                    FormMenu.HizliSatisOtoKartLogoutSuresi = sure;
                }

                if (checkEditOtoBilgiAlAktif != null)
                {
                    // Uses the same parser as OtoBilgiAlConfigKaydiniDogrula, so a later check
                    // compares against exactly the value written here.
                    int sure = OtoBilgiAlSuresiFormdanOku();
                    SaveConfigSetting(config, "OtoBilgiAlAktif", checkEditOtoBilgiAlAktif.Checked ? "1" : "0");
                    SaveConfigSetting(config, "OtoBilgiAlSuresi", sure.ToString());

                    FormMenu.OtoBilgiAlAktif = checkEditOtoBilgiAlAktif.Checked;
                    FormMenu.OtoBilgiAlSuresi = sure;
                }

                if (checkEditTemizBilgiAlAktif != null)
                {
                    SaveConfigSetting(config, "TemizBilgiAlAktif", checkEditTemizBilgiAlAktif.Checked ? "1" : "0");
                }

                // Restaurant ayarları
                if (checkEditRestaurantAktif != null)
                {
                    SaveConfigSetting(config, "RestaurantAktif", checkEditRestaurantAktif.Checked ? "1" : "0");
                }

                if (comboBoxEditRestaurantKategoriTuru != null)
                {
                    // Same index-plus-one mapping as SatisModu.
                    int kategoriTuru = comboBoxEditRestaurantKategoriTuru.SelectedIndex + 1;
                    SaveConfigSetting(config, "RestaurantKategoriTuru", kategoriTuru.ToString());
                }

                if (checkEditRestaurantYazdirmaServisiAktif != null)
                {
                    SaveConfigSetting(config, "RestaurantYazdirmaServisiAktif", checkEditRestaurantYazdirmaServisiAktif.Checked ? "1" : "0");
                }

                if (checkEditRestaurantKisiVeGarsonSecimiAktif != null)
                {
                    SaveConfigSetting(config, "RestaurantKisiVeGarsonSecimiAktif", checkEditRestaurantKisiVeGarsonSecimiAktif.Checked ? "1" : "0");
                }

                if (checkEditRestaurantPaketOdemeAktif != null)
                {
                    SaveConfigSetting(config, "RestaurantPaketOdemeAktif", checkEditRestaurantPaketOdemeAktif.Checked ? "1" : "0");
                }

                if (checkEditHerMasadaGarsonSecilsin != null)
                {
                    SaveConfigSetting(config, "HerMasadaGarsonSecilsin", checkEditHerMasadaGarsonSecilsin.Checked ? "1" : "0");
                }

                if (checkEditRestaurantAltToplamlarGoster != null)
                {
                    SaveConfigSetting(config, "RestaurantAltToplamlarGoster", checkEditRestaurantAltToplamlarGoster.Checked ? "1" : "0");
                }

                if (checkEditAdisyonMenuTamEkran != null)
                {
                    SaveConfigSetting(config, "AdisyonMenuTamEkran", checkEditAdisyonMenuTamEkran.Checked ? "1" : "0");
                }

                if (checkEditRestaurantMutfagaYazdirSonraMasalaraDon != null)
                {
                    SaveConfigSetting(config, "RestaurantMutfagaYazdirSonraMasalaraDon", checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Checked ? "1" : "0");
                }

                if (checkEditRestaurantMasalaraDonunceGarsonCikisi != null)
                {
                    SaveConfigSetting(config, "RestaurantMasalaraDonunceGarsonCikisi", checkEditRestaurantMasalaraDonunceGarsonCikisi.Checked ? "1" : "0");
                }

                if (checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif != null)
                {
                    SaveConfigSetting(config, "RestaurantOdenmezAdisyonlardaEAdisyonAktif", checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Checked ? "1" : "0");
                }

                if (checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif != null)
                {
                    SaveConfigSetting(config, "RestaurantOdenmezAdisyonlardaSiparisApiAktif", checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Checked ? "1" : "0");
                }

                if (checkEditYazarKasaPosAktif != null)
                {
                    SaveConfigSetting(config, "YazarKasaPosAktif", checkEditYazarKasaPosAktif.Checked ? "1" : "0");
                }
                
                // With no combo the selection is 0. The four payment keys below are written even
                // when their controls are missing.
                int odemeServisiSecim = comboBoxEditOdemeServisiTuru != null ? comboBoxEditOdemeServisiTuru.SelectedIndex : 0;
                // Each flag is true only when the selected index equals its constant. The stored
                // flags follow the combo, not separate checkboxes.
                bool huginSecili = odemeServisiSecim == OdemeServisiHuginGmp3;
                bool inposGmp3Secili = odemeServisiSecim == OdemeServisiInposGmp3;
                
                bool inposAktif = checkEditInposOdemeAlAktif != null && checkEditInposOdemeAlAktif.Checked;
                SaveConfigSetting(config, "OdemeServisiTuru", odemeServisiSecim.ToString());
                // InposOdemeAlAktif follows its own checkbox and does not depend on the combo
                // selection.
                SaveConfigSetting(config, "InposOdemeAlAktif", inposAktif ? "1" : "0");
                SaveConfigSetting(config, "HuginOdemeAlAktif", huginSecili ? "1" : "0");
                SaveConfigSetting(config, "InposM530OdemeAlAktif", inposGmp3Secili ? "1" : "0");

                if (textEditInposGmp3UygulamaNo != null)
                {
                    string gmp3No = textEditInposGmp3UygulamaNo.Text.Trim();
                    uint gmp3NoDeger;
                    // The number must parse as an unsigned integer other than zero. Empty text,
                    // letters, a minus sign or "0" all fall back to DefaultInposGmp3UygulamaNo.
                    if (!uint.TryParse(gmp3No, out gmp3NoDeger) || gmp3NoDeger == 0)
                        gmp3No = DefaultInposGmp3UygulamaNo;

                    SaveConfigSetting(config, InposGmp3UygulamaNoConfigKey, gmp3No);
                    // The editor is overwritten with the value actually saved, so the form shows
                    // the fallback when one was used.
                    textEditInposGmp3UygulamaNo.Text = gmp3No;
                }

                if (textEditInposKdvKisimHaritasi != null)
                {
                    // The map is only trimmed, and null or blank text is replaced by the default.
                    // Its content is not checked.
                    string kdvKisimHaritasi = NormalizeInposKdvKisimHaritasi(textEditInposKdvKisimHaritasi.Text);
                    SaveConfigSetting(config, InposKdvKisimHaritasiConfigKey, kdvKisimHaritasi);
                    textEditInposKdvKisimHaritasi.Text = kdvKisimHaritasi;
                }

                if (checkEditInposAcikAdisyonServisiAktif != null)
                {
                    SaveConfigSetting(config, "InposAcikAdisyonServisiAktif", checkEditInposAcikAdisyonServisiAktif.Checked ? "1" : "0");
                }

                if (textEditInposKontrolMerkeziRefreshSaniye != null)
                {
                    SaveConfigSetting(config, "InposKontrolMerkeziRefreshSaniye", textEditInposKontrolMerkeziRefreshSaniye.Text.Trim());
                }

                if (textEditInposAdisyonMenuRefreshSaniye != null)
                {
                    SaveConfigSetting(config, "InposAdisyonMenuRefreshSaniye", textEditInposAdisyonMenuRefreshSaniye.Text.Trim());
                }

                if (textEditInposAcikAdisyonServisiSaniye != null)
                {
                    int hookSaniye;
                    // Parse failure gives 30, then the value is clamped to 1..60 and also stored
                    // in milliseconds. Examples: "45" gives 45 and 45000, "100" gives 60 and
                    // 60000, "-3" gives 1 and 1000.
                    if (!int.TryParse(textEditInposAcikAdisyonServisiSaniye.Text.Trim(), out hookSaniye))
                        hookSaniye = 30;
                    if (hookSaniye < 1) hookSaniye = 1;
                    else if (hookSaniye > 60) hookSaniye = 60;

                    SaveConfigSetting(config, "InposAcikAdisyonServisiSaniye", hookSaniye.ToString());
                    SaveConfigSetting(config, "InposHookSyncIntervalMilliseconds", (hookSaniye * 1000).ToString());
                }

                if (textEditInposOpenRepushRemoteCheckDelaySeconds != null)
                {
                    int repushDelaySaniye;
                    // Parse failure gives 15, then the value is clamped to 5..60. Examples: "2"
                    // gives 5, "abc" gives 15, "90" gives 60.
                    if (!int.TryParse(textEditInposOpenRepushRemoteCheckDelaySeconds.Text.Trim(), out repushDelaySaniye))
                        repushDelaySaniye = 15;
                    if (repushDelaySaniye < 5) repushDelaySaniye = 5;
                    else if (repushDelaySaniye > 60) repushDelaySaniye = 60;

                    SaveConfigSetting(config, "InposOpenRepushRemoteCheckDelaySeconds", repushDelaySaniye.ToString());
                }

                if (checkEditInposHealthBotAktif != null)
                {
                    SaveConfigSetting(config, "InposHealthBotAktif", checkEditInposHealthBotAktif.Checked ? "1" : "0");
                }

                if (textEditInposWebhookApiBaseUrl != null)
                {
                    // The webhook fields below are stored as trimmed text with no format checks.
                    SaveConfigSetting(config, "InposWebhookApiBaseUrl", textEditInposWebhookApiBaseUrl.Text.Trim());
                }

                if (textEditInposWebhookUsername != null)
                {
                    SaveConfigSetting(config, "InposWebhookUsername", textEditInposWebhookUsername.Text.Trim());
                }

                if (textEditInposWebhookPassword != null)
                {
                    SaveConfigSetting(config, "InposWebhookPassword", textEditInposWebhookPassword.Text.Trim());
                }

                if (textEditInposWebhookIntegratorAppId != null)
                {
                    SaveConfigSetting(config, "InposWebhookIntegratorAppId", textEditInposWebhookIntegratorAppId.Text.Trim());
                }

                if (textEditInposWebhookTaxPayerNo != null)
                {
                    SaveConfigSetting(config, "InposWebhookTaxPayerNo", textEditInposWebhookTaxPayerNo.Text.Trim());
                }

                if (textEditInposWebhookTaxPayerTitle != null)
                {
                    SaveConfigSetting(config, "InposWebhookTaxPayerTitle", textEditInposWebhookTaxPayerTitle.Text.Trim());
                }

                if (textEditYazarKasaPosKoduOndeger != null)
                {
                    SaveConfigSetting(config, "YazarKasaPosKoduOndeger", textEditYazarKasaPosKoduOndeger.Text.Trim());
                }

                if (textEditMerkezeOtoGonderSuresi != null)
                {
                    int otoSure;
                    // Parse failure gives 2. Anything below -1 becomes -1, so -1, 0 and positive
                    // values pass through unchanged. Example: "-7" gives -1.
                    if (!int.TryParse(textEditMerkezeOtoGonderSuresi.Text.Trim(), out otoSure))
                        otoSure = 2;
                    if (otoSure < -1) otoSure = -1;

                    SaveConfigSetting(config, "MerkezeOtoGonderSuresi", otoSure.ToString());
                    // The editor is rewritten with the normalized value, so the form, the config
                    // and FormMenu hold the same number.
                    textEditMerkezeOtoGonderSuresi.Text = otoSure.ToString();
                    FormMenu.MerkezeOtoGonderSuresi = otoSure;
                }

                if (textEditMerkezeGonderimGeriGun != null)
                {
                    int geriGun;
                    // Parse failure or a value below 1 gives 7. Examples: "0" gives 7, "14" gives
                    // 14.
                    if (!int.TryParse(textEditMerkezeGonderimGeriGun.Text.Trim(), out geriGun))
                        geriGun = 7;
                    if (geriGun < 1) geriGun = 7;

                    SaveConfigSetting(config, "MerkezeGonderimGeriGun", geriGun.ToString());
                    textEditMerkezeGonderimGeriGun.Text = geriGun.ToString();
                    FormMenu.MerkezeGonderimGeriGun = geriGun;
                }

                if (textEditParaCekmeceYaziciAdi != null)
                {
                    SaveConfigSetting(config, "ParaCekmeceYaziciAdi", textEditParaCekmeceYaziciAdi.Text.Trim());
                }

                // Sabit Açıklamalar 1-20 kaydet
                try
                {
                    // Looks up editors named textEditSabitAciklama1 through 20 anywhere inside the
                    // group box, including nested children. A missing name, or a control that is
                    // not a TextEdit, skips that index. The text is saved untrimmed, unlike most
                    // other fields.
                    for (int i = 1; i <= 20; i++)
                    {
                        var teArr = groupControlSabitAciklamalar.Controls.Find("textEditSabitAciklama" + i, true);
                        if (teArr != null && teArr.Length > 0 && teArr[0] is DevExpress.XtraEditors.TextEdit te)
                            SaveConfigSetting(config, "SabitAciklama" + i, te.Text);
                    }
                }
                catch { }

                // Firma Kod ayarlarını kaydet
                try
                {
                    // These four editors are used without null checks. The surrounding try stops
                    // an exception here from ending the whole method. If a later line throws, keys
                    // already saved stay saved and the FormMenu fields are not updated.
                    SaveConfigSetting(config, "SirketNo", textEditSirketNo.Text.Trim());
                    SaveConfigSetting(config, "BolumNo", textEditBolumNo.Text.Trim());
                    SaveConfigSetting(config, "AmbarKodu", textEditAmbarKodu.Text.Trim());
                    SaveConfigSetting(config, "OdemeAmbarKodu", textEditOdemeAmbarKodu.Text.Trim());

                    FormMenu.SirketNo = textEditSirketNo.Text.Trim();
                    FormMenu.BolumNo = textEditBolumNo.Text.Trim();
                    FormMenu.OndegerAmbarKodu = textEditAmbarKodu.Text.Trim();
                    FormMenu.OdemeAmbarKodu = textEditOdemeAmbarKodu.Text.Trim();
                }
                catch { }

                // WS Adresi güncelle
                try
                {
                    // An empty address leaves the service endpoint configuration unchanged.
                    string newEndpointAddress = textEditRetailServiceEndpoint.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(newEndpointAddress))
                    {
                        // ServiceModel bölümünü bul
                        System.ServiceModel.Configuration.ServiceModelSectionGroup serviceModelSection =
                            System.ServiceModel.Configuration.ServiceModelSectionGroup.GetSectionGroup(config);

                        // Only the client endpoint named RetailServiceSoap is changed, and the
                        // loop stops at the first match. The address is built with new Uri, so
                        // text that is not an absolute URI throws and the inner catch skips the
                        // whole update.
                        if (serviceModelSection != null && serviceModelSection.Client != null)
                        {
                            // Client endpoint'leri bul
                            bool found = false;
                            foreach (System.ServiceModel.Configuration.ChannelEndpointElement endpoint in serviceModelSection.Client.Endpoints)
                            {
                                if (endpoint.Name == "RetailServiceSoap")
                                {
                                    // Adresi güncelle
                                    endpoint.Address = new Uri(newEndpointAddress);
                                    found = true;
                                    break;
                                }
                            }

                            // Eğer endpoint bulunamadıysa yeni bir tane ekle
                            if (!found)
                            {
                                // A missing endpoint is added with basicHttpBinding and a binding
                                // configuration with the same name as the endpoint.
                                System.ServiceModel.Configuration.ChannelEndpointElement newEndpoint =
                                    new System.ServiceModel.Configuration.ChannelEndpointElement();
                                newEndpoint.Name = "RetailServiceSoap";
                                newEndpoint.Address = new Uri(newEndpointAddress);
                                newEndpoint.Binding = "basicHttpBinding";
                                newEndpoint.BindingConfiguration = "RetailServiceSoap";
                                newEndpoint.Contract = "IxdeRoRetailService.RetailServiceSoap";

                                serviceModelSection.Client.Endpoints.Add(newEndpoint);
                            }
                        }
                    }
                }
                catch { /* WS adresi güncelleme başarısız olsa bile devam et */ }

                // Restoran otomatik çıkış ayarları
                try
                {
                    string restoranSureTxt = textEditRestaurantOtoLogoutSure.Text.Trim();
                    int restoranSureSn = 60;
                    // Only text that does not parse falls back to 60. A parsed value is stored as
                    // it is, including 0 or negative numbers.
                    if (!int.TryParse(restoranSureTxt, out restoranSureSn)) restoranSureSn = 60;

                    SaveConfigSetting(config, "RestaurantOtoLogoutAktif", checkEditRestaurantOtoLogout.Checked ? "1" : "0");
                    SaveConfigSetting(config, "RestaurantOtoLogoutSuresi", restoranSureSn.ToString());

                    FormMenu.RestaurantOtoLogoutAktif = checkEditRestaurantOtoLogout.Checked;
                    FormMenu.RestaurantOtoLogoutSuresi = restoranSureSn;
                }
                catch { }

                // Açık FormMenu'nün ayarlarını yenile
                try
                {
                    // Looks up an open form by the Name "FormMenu". If none is open, only the
                    // config and the static fields were updated.
                    FormMenu mainForm = Application.OpenForms["FormMenu"] as FormMenu;
                    if (mainForm != null)
                    {
                        // Called after every static FormMenu field above has been assigned.
                        mainForm.AyarlariYenile();
                    }
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Trims the value and replaces null or blank text with the default map. Examples: "  x  "
        /// becomes "x", null becomes DefaultInposKdvKisimHaritasi.
        /// </summary>
        private string NormalizeInposKdvKisimHaritasi(string value)
        {
            value = (value ?? string.Empty).Trim();
            return string.IsNullOrWhiteSpace(value) ? DefaultInposKdvKisimHaritasi : value;
        }

        /// <summary>
        /// Veritabanı bağlantısını test eder
        /// </summary>
        private bool TestConnection()
        {
            // Opens and closes a connection to the chosen server and database using the form's
            // credentials, and returns true only if Open succeeds. Any exception, such as a failed
            // login, a timeout or a missing database, gives false, so the cause is not reported.
            try
            {
                string server = textEditSqlServer.Text.Trim();
                string database = textEditSqlDatabase.Text.Trim();
                bool windowsAuth = checkEditWindowsAuth.Checked;
                
                // A missing server or database returns false before any connection is attempted.
                if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(database))
                {
                    return false;
                }
                
                System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                builder.DataSource = server;
                builder.InitialCatalog = database;
                int testTimeout;
                // The timeout in seconds comes from the editor. Non-numeric, zero or negative text
                // gives 30. Examples: "5" gives 5, "" gives 30.
                builder.ConnectTimeout = int.TryParse(textEditTimeout.Text.Trim(), out testTimeout) && testTimeout > 0 ? testTimeout : 30;
                
                if (windowsAuth)
                {
                    // Windows authentication ignores the user and password editors.
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = textEditSqlUser.Text.Trim();
                    // The password is trimmed like the other fields, so leading or trailing spaces
                    // in it are dropped.
                    builder.Password = textEditSqlPassword.Text.Trim();
                }
                
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString))
                {
                    conn.Open();
                    conn.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// SQL Server bağlantısını test eder (database belirtmeden, sadece server'a bağlanmayı dener)
        /// </summary>
        private bool TestSqlServerConnection()
        {
            // Works like TestConnection but connects to master. It checks that the server is
            // reachable and the login works without needing the target database to exist.
            try
            {
                string server = textEditSqlServer.Text.Trim();
                bool windowsAuth = checkEditWindowsAuth.Checked;
                
                if (string.IsNullOrWhiteSpace(server))
                {
                    return false;
                }
                
                System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                builder.DataSource = server;
                builder.InitialCatalog = "master"; // Sistem veritabanına bağlan
                int testTimeout;
                builder.ConnectTimeout = int.TryParse(textEditTimeout.Text.Trim(), out testTimeout) && testTimeout > 0 ? testTimeout : 30;
                
                if (windowsAuth)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = textEditSqlUser.Text.Trim();
                    builder.Password = textEditSqlPassword.Text.Trim();
                }
                
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString))
                {
                    conn.Open();
                    conn.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Belirtilen veritabanının var olup olmadığını kontrol eder
        /// </summary>
        private bool DatabaseExists(string databaseName)
        {
            // Connects to master and counts the rows in sys.databases whose name equals the given
            // name, passed as a parameter. Any failure returns false, so false can mean either
            // that the database is missing or that the server could not be reached.
            try
            {
                string server = textEditSqlServer.Text.Trim();
                bool windowsAuth = checkEditWindowsAuth.Checked;
                
                if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(databaseName))
                {
                    return false;
                }
                
                System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                builder.DataSource = server;
                builder.InitialCatalog = "master"; // Sistem veritabanına bağlan
                int testTimeout;
                builder.ConnectTimeout = int.TryParse(textEditTimeout.Text.Trim(), out testTimeout) && testTimeout > 0 ? testTimeout : 30;
                
                if (windowsAuth)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = textEditSqlUser.Text.Trim();
                    builder.Password = textEditSqlPassword.Text.Trim();
                }
                
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString))
                {
                    conn.Open();
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(
                        "SELECT COUNT(*) FROM sys.databases WHERE name = @dbName", conn))
                    {
                        cmd.Parameters.AddWithValue("@dbName", databaseName);
                        // COUNT(*) returns an int, so the direct cast holds. Any count above zero
                        // means the database exists.
                        int count = (int)cmd.ExecuteScalar();
                        return count > 0;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}

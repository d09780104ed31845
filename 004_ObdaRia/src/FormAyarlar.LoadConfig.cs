/*
 * Fills the settings form's editors from the application's appSettings and from
 * RuntimeConfigDefaults, and writes the edited values back when the save button is clicked.
 * LoadAllConfigSettings sets each setting in its own try block, so a missing control, key or
 * unparsable value affects only that setting and loading moves on to the next one.
 * simpleButtonKaydet_Click collects every change in one opened exe Configuration: SQL fields first
 * (also copied to FormMenu statics), then SaveAllConfigSettings and a schema check, then a single
 * save to disk and a refresh of the cached sections. After the save, selected payment keys are
 * copied into the config files found next to a separate payment executable. SaveConfigSetting is
 * the shared add-or-update step for both the main file and the payment files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Provider;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using ObdaRia.Classes;

namespace ObdaRia
{
    public partial class FormAyarlar : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Three load patterns repeat below. Combo boxes are set by index, and an out-of-range or
        /// non-numeric value falls back to index 0. Checkboxes are checked only when the stored
        /// string is exactly "1". Text editors show the raw stored string, or a fixed default when
        /// the key is missing. Some combo keys store a 1-based value and others store the index
        /// itself, so each block must keep its own offset.
        /// </summary>
        private void LoadAllConfigSettings()
        {
            // The outer catch only handles failures that the per-setting blocks do not catch, so
            // one bad setting never stops the ones after it.
            try
            {
                #region 1) SatisModu
                try
                {
                    if (comboBoxEditSatisModu != null)
                    {
                        // The value is 1-based, so the default "1" selects index 0. For example,
                        // "3" with four items selects index 2, while "9" or "0" with four items
                        // selects index 0.
                        string val = ConfigurationManager.AppSettings["SatisModu"] ?? "1";
                        // When the list has no items, SelectedIndex is left untouched, because
                        // setting any index there could throw.
                        if (comboBoxEditSatisModu.Properties.Items.Count > 0)
                        {
                            if (int.TryParse(val, out int satisModu))
                            {
                                comboBoxEditSatisModu.SelectedIndex = (satisModu - 1 >= 0 && satisModu - 1 < comboBoxEditSatisModu.Properties.Items.Count) ? satisModu - 1 : 0;
                            }
                            else
                            {
                                comboBoxEditSatisModu.SelectedIndex = 0;
                            }
                        }
                    }
                }
                catch { }
                #endregion

                #region 2) IadeAktif
                try
                {
                    if (checkEditIadeAktif != null)
                    {
                        // A missing key yields null, which is not "1", so the box is unchecked.
                        // Values such as "true" or "01" also leave it unchecked.
                        checkEditIadeAktif.Checked = ConfigurationManager.AppSettings["IadeAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 3) Ekran2Aktif
                try
                {
                    if (checkEditEkran2Aktif != null)
                    {
                        checkEditEkran2Aktif.Checked = ConfigurationManager.AppSettings["Ekran2Aktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 4) OnTanimliCari
                try
                {
                    if (textEditOnTanimliCari != null)
                    {
                        // A missing key clears the editor rather than keeping whatever text the
                        // designer set.
                        textEditOnTanimliCari.Text = ConfigurationManager.AppSettings["OnTanimliCari"] ?? "";
                    }
                }
                catch { }
                #endregion

                #region 5) OnTanimliTLKasa
                try
                {
                    if (textEditOnTanimliTLKasa != null)
                    {
                        textEditOnTanimliTLKasa.Text = ConfigurationManager.AppSettings["OnTanimliTLKasa"] ?? "";
                    }
                }
                catch { }
                #endregion

                #region 6) OnTanimliTLPos
                try
                {
                    if (textEditOnTanimliTLPos != null)
                    {
                        textEditOnTanimliTLPos.Text = ConfigurationManager.AppSettings["OnTanimliTLPos"] ?? "";
                    }
                }
                catch { }
                #endregion

                #region 7) FiyatDegisimYetki
                try
                {
                    if (checkEditFiyatDegisimYetki != null)
                    {
                        checkEditFiyatDegisimYetki.Checked = ConfigurationManager.AppSettings["FiyatDegisimYetki"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 8) VeresiyeYetkisi
                try
                {
                    if (checkEditVeresiyeYetkisi != null)
                    {
                        checkEditVeresiyeYetkisi.Checked = ConfigurationManager.AppSettings["VeresiyeYetkisi"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 9) TartiliUrunBaslangicBarkodu
                try
                {
                    if (textEditTartiliUrunBaslangicBarkodu != null)
                    {
                        textEditTartiliUrunBaslangicBarkodu.Text = ConfigurationManager.AppSettings["TartiliUrunBaslangicBarkodu"] ?? "";
                    }
                }
                catch { }
                #endregion

                #region 10) PerakendeOffLineAktif
                try
                {
                    if (checkEditPerakendeOffLineAktif != null)
                    {
                        checkEditPerakendeOffLineAktif.Checked = ConfigurationManager.AppSettings["PerakendeOffLineAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 11) HerSatisdaKartOkumaTipi
                try
                {
                    // Unlike SatisModu, this value is the index itself: "2" selects index 2, and
                    // the default "0" selects the first item.
                    if (comboBoxEditHerSatisdaKartOkumaTipi != null && comboBoxEditHerSatisdaKartOkumaTipi.Properties.Items.Count > 0)
                    {
                        string karttipi = ConfigurationManager.AppSettings["HerSatisdaKartOkumaTipi"] ?? "0";
                        if (int.TryParse(karttipi, out int okumaTipi))
                        {
                            comboBoxEditHerSatisdaKartOkumaTipi.SelectedIndex = (okumaTipi >= 0 && okumaTipi < comboBoxEditHerSatisdaKartOkumaTipi.Properties.Items.Count) ? okumaTipi : 0;
                        }
                        else
                        {
                            comboBoxEditHerSatisdaKartOkumaTipi.SelectedIndex = 0;
                        }
                    }
                }
                catch { }
                #endregion

                #region 12) MaxIndirimOrani
                try
                {
                    if (textEditMaxIndirimOrani != null)
                    {
                        // The stored text is shown without any numeric check, so whatever the
                        // config holds appears as-is.
                        textEditMaxIndirimOrani.Text = ConfigurationManager.AppSettings["MaxIndirimOrani"] ?? "0";
                    }
                }
                catch { }
                #endregion

                #region 13) LoginTipi
                try
                {
                    if (comboBoxEditLoginTipi != null && comboBoxEditLoginTipi.Properties.Items.Count > 0)
                    {
                        // The default "1" is used directly as an index, so with two or more items
                        // a missing key selects the second item. With a single item it falls back
                        // to index 0.
                        string loginTipi = ConfigurationManager.AppSettings["LoginTipi"] ?? "1";
                        if (int.TryParse(loginTipi, out int tipi))
                        {
                            comboBoxEditLoginTipi.SelectedIndex = (tipi >= 0 && tipi < comboBoxEditLoginTipi.Properties.Items.Count) ? tipi : 0;
                        }
                        else
                        {
                            comboBoxEditLoginTipi.SelectedIndex = 0;
                        }
                    }
                }
                catch { }
                #endregion

                #region 14) YuvarlamaTipi
                try
                {
                    if (comboBoxEditYuvarlamaTipi != null && comboBoxEditYuvarlamaTipi.Properties.Items.Count > 0)
                    {
                        // This value is also used as a 0-based index. The default "0" selects the
                        // first item.
                        string yuvarlamaTipi = ConfigurationManager.AppSettings["YuvarlamaTipi"] ?? "0";
                        if (int.TryParse(yuvarlamaTipi, out int tipi))
                        {
                            comboBoxEditYuvarlamaTipi.SelectedIndex = (tipi >= 0 && tipi < comboBoxEditYuvarlamaTipi.Properties.Items.Count) ? tipi : 0;
                        }
                        else
                        {
                            comboBoxEditYuvarlamaTipi.SelectedIndex = 0;
                        }
                    }
                }
                catch { }
                #endregion

                #region 15) OdemeEksikDuyarliligi
                try
                {
                    if (textEditOdemeEksikDuyarliligi != null)
                    {
                        // The default uses a comma as the decimal separator. The string is only
                        // displayed here and is not parsed.
                        textEditOdemeEksikDuyarliligi.Text = ConfigurationManager.AppSettings["OdemeEksikDuyarliligi"] ?? "0,01";
                    }
                }
                catch { }
                #endregion

                #region 16) OnTanimliDovizTipi
                try
                {
                    if (comboBoxEditOnTanimliDovizTipi != null && comboBoxEditOnTanimliDovizTipi.Properties.Items.Count > 0)
                    {
                        // This value is 1-based. The default "3" selects index 2 when the list has
                        // at least three items, and index 0 otherwise.
                        string dovizTipi = ConfigurationManager.AppSettings["OnTanimliDovizTipi"] ?? "3";
                        if (int.TryParse(dovizTipi, out int tipi))
                        {
                            comboBoxEditOnTanimliDovizTipi.SelectedIndex = (tipi - 1 >= 0 && tipi - 1 < comboBoxEditOnTanimliDovizTipi.Properties.Items.Count) ? tipi - 1 : 0;
                        }
                        else
                        {
                            comboBoxEditOnTanimliDovizTipi.SelectedIndex = 0;
                        }
                    }
                }
                catch { }
                #endregion

                #region 17) SatisSilmeKartIzniAktif
                try
                {
                    if (checkEditSatisSilmeKartIzniAktif != null)
                    {
                        checkEditSatisSilmeKartIzniAktif.Checked = ConfigurationManager.AppSettings["SatisSilmeKartIzniAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 18) HizliSatisYeniButonAktif
                try
                {
                    if (checkEditHizliSatisYeniButonAktif != null)
                    {
                        // A missing key is treated as "0", which gives the same unchecked result
                        // as comparing null directly.
                        checkEditHizliSatisYeniButonAktif.Checked = (ConfigurationManager.AppSettings["HizliSatisYeniButonAktif"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 19) HizliSatisOtoKartLogout
                try
                {
                    if (checkEditHizliSatisOtoKartLogout != null)
                    {
                        // The key read here ends in "Aktif", which the control's name does not.
                        checkEditHizliSatisOtoKartLogout.Checked = (ConfigurationManager.AppSettings["HizliSatisOtoKartLogoutAktif"] ?? "0") == "1";
                        // Removing the handler before adding it keeps a single subscription when
                        // this method runs more than once.
                        checkEditHizliSatisOtoKartLogout.CheckedChanged -= checkEditHizliSatisOtoKartLogout_CheckedChanged;
                        checkEditHizliSatisOtoKartLogout.CheckedChanged += checkEditHizliSatisOtoKartLogout_CheckedChanged;
                    }
                    if (textEditHizliSatisOtoKartLogoutSure != null)
                    {
                        textEditHizliSatisOtoKartLogoutSure.Text = ConfigurationManager.AppSettings["HizliSatisOtoKartLogoutSuresi"] ?? "60";
                        // The duration editor is enabled only when the auto-logout checkbox exists
                        // and is checked.
                        textEditHizliSatisOtoKartLogoutSure.Enabled = checkEditHizliSatisOtoKartLogout != null && checkEditHizliSatisOtoKartLogout.Checked;
                    }
                }
                catch { }
                #endregion

                #region 19.5) TemizBilgiAlAktif
                try
                {
                    if (checkEditTemizBilgiAlAktif != null)
                    {
                        checkEditTemizBilgiAlAktif.Checked = (ConfigurationManager.AppSettings["TemizBilgiAlAktif"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 20) RestaurantAktif
                try
                {
                    if (checkEditRestaurantAktif != null)
                    {
                        checkEditRestaurantAktif.Checked = ConfigurationManager.AppSettings["RestaurantAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 21) RestaurantKategoriTuru
                try
                {
                    if (comboBoxEditRestaurantKategoriTuru != null && comboBoxEditRestaurantKategoriTuru.Properties.Items.Count > 0)
                    {
                        // This value is 1-based. The default "2" selects index 1, and "0" or any
                        // negative number falls back to index 0.
                        string restKategoriTuru = ConfigurationManager.AppSettings["RestaurantKategoriTuru"] ?? "2";
                        if (int.TryParse(restKategoriTuru, out int kategoriTuru))
                        {
                            comboBoxEditRestaurantKategoriTuru.SelectedIndex = (kategoriTuru - 1 >= 0 && kategoriTuru - 1 < comboBoxEditRestaurantKategoriTuru.Properties.Items.Count) ? kategoriTuru - 1 : 0;
                        }
                        else
                        {
                            comboBoxEditRestaurantKategoriTuru.SelectedIndex = 0;
                        }
                    }
                }
                catch { }
                #endregion

                #region 22) RestaurantYazdirmaServisiAktif
                try
                {
                    if (checkEditRestaurantYazdirmaServisiAktif != null)
                    {
                        checkEditRestaurantYazdirmaServisiAktif.Checked = ConfigurationManager.AppSettings["RestaurantYazdirmaServisiAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 23) RestaurantKisiVeGarsonSecimiAktif
                try
                {
                    if (checkEditRestaurantKisiVeGarsonSecimiAktif != null)
                    {
                        checkEditRestaurantKisiVeGarsonSecimiAktif.Checked = ConfigurationManager.AppSettings["RestaurantKisiVeGarsonSecimiAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 23.1) RestaurantPaketOdemeAktif
                try
                {
                    if (checkEditRestaurantPaketOdemeAktif != null)
                    {
                        checkEditRestaurantPaketOdemeAktif.Checked = (ConfigurationManager.AppSettings["RestaurantPaketOdemeAktif"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 24) HerMasadaGarsonSecilsin
                try
                {
                    if (checkEditHerMasadaGarsonSecilsin != null)
                    {
                        checkEditHerMasadaGarsonSecilsin.Checked = ConfigurationManager.AppSettings["HerMasadaGarsonSecilsin"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 25) RestaurantAltToplamlarGoster
                try
                {
                    if (checkEditRestaurantAltToplamlarGoster != null)
                    {
                        checkEditRestaurantAltToplamlarGoster.Checked = (ConfigurationManager.AppSettings["RestaurantAltToplamlarGoster"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 25.1) AdisyonMenuTamEkran
                try
                {
                    if (checkEditAdisyonMenuTamEkran != null)
                    {
                        checkEditAdisyonMenuTamEkran.Checked = (ConfigurationManager.AppSettings["AdisyonMenuTamEkran"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 25.2) RestaurantMutfagaYazdirSonraMasalaraDon
                try
                {
                    if (checkEditRestaurantMutfagaYazdirSonraMasalaraDon != null)
                    {
                        // Unlike the neighbouring flags, this one defaults to checked when the key
                        // is missing.
                        checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Checked = (ConfigurationManager.AppSettings["RestaurantMutfagaYazdirSonraMasalaraDon"] ?? "1") == "1";
                    }
                }
                catch { }
                #endregion

                #region 25.3) RestaurantMasalaraDonunceGarsonCikisi
                try
                {
                    if (checkEditRestaurantMasalaraDonunceGarsonCikisi != null)
                    {
                        checkEditRestaurantMasalaraDonunceGarsonCikisi.Checked = (ConfigurationManager.AppSettings["RestaurantMasalaraDonunceGarsonCikisi"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 25.4) RestaurantOdenmezAdisyonlardaEAdisyonAktif
                try
                {
                    if (checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif != null)
                    {
                        checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Checked = (ConfigurationManager.AppSettings["RestaurantOdenmezAdisyonlardaEAdisyonAktif"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 25.5) RestaurantOdenmezAdisyonlardaSiparisApiAktif
                try
                {
                    if (checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif != null)
                    {
                        checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Checked = (ConfigurationManager.AppSettings["RestaurantOdenmezAdisyonlardaSiparisApiAktif"] ?? "0") == "1";
                    }
                }
                catch { }
                #endregion

                #region 26) RestaurantOtoLogout
                try
                {
                    if (checkEditRestaurantOtoLogout != null)
                    {
                        // The key read here also carries an "Aktif" suffix that the control name
                        // lacks.
                        checkEditRestaurantOtoLogout.Checked = ConfigurationManager.AppSettings["RestaurantOtoLogoutAktif"] == "1";
                        checkEditRestaurantOtoLogout.CheckedChanged -= checkEditRestaurantOtoLogout_CheckedChanged;
                        // Removing first prevents a duplicate subscription when loading is
                        // repeated.
                        checkEditRestaurantOtoLogout.CheckedChanged += checkEditRestaurantOtoLogout_CheckedChanged;
                    }
                    
                    if (textEditRestaurantOtoLogoutSure != null)
                    {
                        textEditRestaurantOtoLogoutSure.Text = ConfigurationManager.AppSettings["RestaurantOtoLogoutSuresi"] ?? "60";
                        // The duration editor's Enabled state follows the checkbox value read just
                        // above.
                        textEditRestaurantOtoLogoutSure.Enabled = checkEditRestaurantOtoLogout.Checked;
                    }
                }
                catch { }
                #endregion

                #region 27) YazarKasaPosAktif
                try
                {
                    if (checkEditYazarKasaPosAktif != null)
                    {
                        checkEditYazarKasaPosAktif.Checked = ConfigurationManager.AppSettings["YazarKasaPosAktif"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 28) HuginOdemeAlAktif
                try
                {
                    int paymentModeIndex;
                    // OdemeServisiTuru takes priority when it parses and lies between
                    // OdemeServisiKapali and OdemeServisiInposGmp3, inclusive. The value is then
                    // used directly as the combo index, so the combo's item order must match those
                    // constants.
                    if (int.TryParse(ConfigurationManager.AppSettings["OdemeServisiTuru"] ?? string.Empty, out int paymentModeFromConfig)
                        && paymentModeFromConfig >= OdemeServisiKapali
                        && paymentModeFromConfig <= OdemeServisiInposGmp3)
                    {
                        paymentModeIndex = paymentModeFromConfig;
                    }
                    else
                    {
                        // When that key is absent or out of range, the mode is derived from two
                        // boolean flags. The Hugin flag comes from appSettings, and the Inpos flag
                        // comes from RuntimeConfigDefaults under "InposM530OdemeAlAktif".
                        bool huginOdemeAlAktif = ConfigurationManager.AppSettings["HuginOdemeAlAktif"] == "1";
                        bool inposOdemeAlAktif = RuntimeConfigDefaults.GetBool("InposM530OdemeAlAktif", false);
                        paymentModeIndex = ResolvePaymentModeFromFlags(huginOdemeAlAktif, inposOdemeAlAktif);
                    }

                    if (comboBoxEditOdemeServisiTuru != null)
                    {
                        comboBoxEditOdemeServisiTuru.SelectedIndex = paymentModeIndex;
                    }

                    // UpdatePaymentModeUiState runs after the index is assigned, so it sees the
                    // resolved mode. It is called even when the combo itself is null.
                    UpdatePaymentModeUiState();
                }
                catch { }
                #endregion

                #region 28.1) Inpos Gmp3
                try
                {
                    if (checkEditInposOdemeAlAktif != null)
                    {
                        // This checkbox reads "InposOdemeAlAktif" from RuntimeConfigDefaults, a
                        // different key from the "InposM530OdemeAlAktif" flag used in the mode
                        // fallback above.
                        checkEditInposOdemeAlAktif.Checked = RuntimeConfigDefaults.GetBool("InposOdemeAlAktif", false);
                    }

                    if (textEditInposGmp3UygulamaNo != null)
                    {
                        // A missing or whitespace-only appSettings value falls back to
                        // RuntimeConfigDefaults, and then to the built-in default constant.
                        string uygulamaNo = ConfigurationManager.AppSettings[InposGmp3UygulamaNoConfigKey];
                        if (string.IsNullOrWhiteSpace(uygulamaNo))
                        {
                            uygulamaNo = RuntimeConfigDefaults.GetString(InposGmp3UygulamaNoConfigKey, DefaultInposGmp3UygulamaNo);
                        }
                        textEditInposGmp3UygulamaNo.Text = uygulamaNo;
                    }

                    if (textEditInposKdvKisimHaritasi != null)
                    {
                        // This uses the same three-step fallback as the application number:
                        // appSettings, then RuntimeConfigDefaults, then the default constant.
                        string kisimHaritasi = ConfigurationManager.AppSettings[InposKdvKisimHaritasiConfigKey];
                        if (string.IsNullOrWhiteSpace(kisimHaritasi))
                        {
                            kisimHaritasi = RuntimeConfigDefaults.GetString(InposKdvKisimHaritasiConfigKey, DefaultInposKdvKisimHaritasi);
                        }
                        textEditInposKdvKisimHaritasi.Text = kisimHaritasi;
                    }
                }
                catch { }
                #endregion

                #region 28.2) Inpos webhook sunucu tarafı
                try
                {
                    if (checkEditInposAcikAdisyonServisiAktif != null)
                    {
                        // Every value in this region is read from RuntimeConfigDefaults only, not
                        // from appSettings.
                        checkEditInposAcikAdisyonServisiAktif.Checked = RuntimeConfigDefaults.GetBool("InposAcikAdisyonServisiAktif", false);
                    }

                    if (textEditInposKontrolMerkeziRefreshSaniye != null)
                    {
                        textEditInposKontrolMerkeziRefreshSaniye.Text = RuntimeConfigDefaults.GetString("InposKontrolMerkeziRefreshSaniye", "30");
                    }

                    if (textEditInposAdisyonMenuRefreshSaniye != null)
                    {
                        textEditInposAdisyonMenuRefreshSaniye.Text = RuntimeConfigDefaults.GetString("InposAdisyonMenuRefreshSaniye", "30");
                    }

                    if (textEditInposAcikAdisyonServisiSaniye != null)
                    {
                        // The seconds key is preferred. When it is blank, the older millisecond
                        // key is converted instead. For example, 2500 ms becomes 2 s through
                        // integer division, and 400 ms gives 0, which Math.Max raises to 1. Zero,
                        // negative or non-numeric values skip the conversion and end at "5".
                        string refreshSaniye = RuntimeConfigDefaults.GetString("InposAcikAdisyonServisiSaniye", string.Empty);
                        if (string.IsNullOrWhiteSpace(refreshSaniye))
                        {
                            int legacyMilliseconds;
                            string legacyValue = RuntimeConfigDefaults.GetString("InposHookSyncIntervalMilliseconds", string.Empty);
                            if (int.TryParse(legacyValue, out legacyMilliseconds) && legacyMilliseconds > 0)
                            {
                                refreshSaniye = Math.Max(1, legacyMilliseconds / 1000).ToString();
                            }
                        }
                        if (string.IsNullOrWhiteSpace(refreshSaniye))
                        {
                            // This default also applies when the older key produced nothing
                            // usable.
                            refreshSaniye = "5";
                        }
                        textEditInposAcikAdisyonServisiSaniye.Text = refreshSaniye;
                    }

                    if (textEditInposOpenRepushRemoteCheckDelaySeconds != null)
                    {
                        // A blank or missing value shows 15 seconds.
                        string remoteCheckDelay = RuntimeConfigDefaults.GetString("InposOpenRepushRemoteCheckDelaySeconds", string.Empty);
                        if (string.IsNullOrWhiteSpace(remoteCheckDelay))
                        {
                            remoteCheckDelay = "15";
                        }
                        textEditInposOpenRepushRemoteCheckDelaySeconds.Text = remoteCheckDelay;
                    }

                    if (checkEditInposHealthBotAktif != null)
                    {
                        checkEditInposHealthBotAktif.Checked = RuntimeConfigDefaults.GetBool("InposHealthBotAktif", false);
                    }

                    if (textEditInposWebhookApiBaseUrl != null)
                    {
                        // Empty strings are the defaults for the webhook fields, so missing keys
                        // leave these editors blank.
                        textEditInposWebhookApiBaseUrl.Text = RuntimeConfigDefaults.GetString("InposWebhookApiBaseUrl", "");
                    }

                    if (textEditInposWebhookUsername != null)
                    {
                        textEditInposWebhookUsername.Text = RuntimeConfigDefaults.GetString("InposWebhookUsername", "");
                    }

                    if (textEditInposWebhookPassword != null)
                    {
                        textEditInposWebhookPassword.Text = RuntimeConfigDefaults.GetString("InposWebhookPassword", "");
                    }

                    if (textEditInposWebhookIntegratorAppId != null)
                    {
                        textEditInposWebhookIntegratorAppId.Text = RuntimeConfigDefaults.GetString("InposWebhookIntegratorAppId", "");
                    }

                    if (textEditInposWebhookTaxPayerNo != null)
                    {
                        textEditInposWebhookTaxPayerNo.Text = RuntimeConfigDefaults.GetString("InposWebhookTaxPayerNo", "");
                    }

                    if (textEditInposWebhookTaxPayerTitle != null)
                    {
                        textEditInposWebhookTaxPayerTitle.Text = RuntimeConfigDefaults.GetString("InposWebhookTaxPayerTitle", "");
                    }
                }
                catch { }
                #endregion

                #region 28.3) YazarKasaPosKoduOndeger
                try
                {
                    if (textEditYazarKasaPosKoduOndeger != null)
                    {
                        // A missing key shows "1".
                        textEditYazarKasaPosKoduOndeger.Text = ConfigurationManager.AppSettings["YazarKasaPosKoduOndeger"] ?? "1";
                    }
                }
                catch { }
                #endregion

                #region 29) MerkezeOtoGonderSuresi
                try
                {
                    if (textEditMerkezeOtoGonderSuresi != null)
                    {
                        textEditMerkezeOtoGonderSuresi.Text = ConfigurationManager.AppSettings["MerkezeOtoGonderSuresi"] ?? "0";
                        // The editor is made editable on every load, which overrides any disabled
                        // or read-only state set in the designer.
                        textEditMerkezeOtoGonderSuresi.Enabled = true;
                        textEditMerkezeOtoGonderSuresi.ReadOnly = false;
                    }
                }
                catch { }
                #endregion

                #region 30) MerkezeGonderimGeriGun
                try
                {
                    if (textEditMerkezeGonderimGeriGun != null)
                    {
                        textEditMerkezeGonderimGeriGun.Text = ConfigurationManager.AppSettings["MerkezeGonderimGeriGun"] ?? "7";
                        // The editor is forced editable here as well. The missing-key default is
                        // 7.
                        textEditMerkezeGonderimGeriGun.Enabled = true;
                        textEditMerkezeGonderimGeriGun.ReadOnly = false;
                    }
                }
                catch { }
                #endregion

                #region 31) ParaCekmeceYaziciAdi
                try
                {
                    if (textEditParaCekmeceYaziciAdi != null)
                    {
                        // A missing key shows an empty printer name.
                        textEditParaCekmeceYaziciAdi.Text = ConfigurationManager.AppSettings["ParaCekmeceYaziciAdi"] ?? "";
                    }
                }
                catch { }
                #endregion

                #region 32) SadeceFiyatGor
                try
                {
                    if (checkEditSadeceFiyatGor != null)
                    {
                        checkEditSadeceFiyatGor.Checked = ConfigurationManager.AppSettings["SadeceFiyatGor"] == "1";
                    }
                }
                catch { }
                #endregion

                #region 33) OtoBilgiAlAktif ve Süresi
                try
                {
                    if (checkEditOtoBilgiAlAktif != null)
                    {
                        // The flag and its duration are read independently, so the duration is
                        // shown even when the flag is off. The duration defaults to 30.
                        checkEditOtoBilgiAlAktif.Checked = ConfigurationManager.AppSettings["OtoBilgiAlAktif"] == "1";
                    }
                    
                    if (textEditOtoBilgiAlSuresi != null)
                    {
                        textEditOtoBilgiAlSuresi.Text = ConfigurationManager.AppSettings["OtoBilgiAlSuresi"] ?? "30";
                    }
                }
                catch { }
                #endregion

                #region 34) SirketNo, BolumNo, AmbarKodu ve OdemeAmbarKodu
                try
                {
                    // These four editors share one try block without null checks, so an exception
                    // on one leaves the editors after it unset.
                    textEditSirketNo.Text = ConfigurationManager.AppSettings["SirketNo"] ?? "";
                    textEditBolumNo.Text = ConfigurationManager.AppSettings["BolumNo"] ?? "";
                    textEditAmbarKodu.Text = ConfigurationManager.AppSettings["AmbarKodu"] ?? "";
                    textEditOdemeAmbarKodu.Text = ConfigurationManager.AppSettings["OdemeAmbarKodu"] ?? "";
                }
                catch { }
                #endregion

                #region 35) Retail Servisi Endpoint
                try
                {
                    // The cached system.serviceModel section is dropped first. The endpoint list
                    // below is then read by opening the exe configuration file directly.
                    System.Configuration.ConfigurationManager.RefreshSection("system.serviceModel");
                    var sec = System.ServiceModel.Configuration.ServiceModelSectionGroup.GetSectionGroup(
                                System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None));
                    bool endpointBulundu = false;
                    if (sec != null && sec.Client != null)
                    {
                        foreach (System.ServiceModel.Configuration.ChannelEndpointElement endpoint in sec.Client.Endpoints)
                        {
                            // The first client endpoint whose name is RetailServiceSoap, or whose
                            // contract name ends with it, is shown. Later matches are ignored
                            // because of the break.
                            if (endpoint.Name == "RetailServiceSoap" || endpoint.Contract.EndsWith("RetailServiceSoap"))
                            {
                                textEditRetailServiceEndpoint.Text = endpoint.Address.ToString();
                                endpointBulundu = true;
                                break;
                            }
                        }
                    }
                    // When no endpoint matches, or when any step above throws, a fixed local
                    // service address is shown instead.
                    if (!endpointBulundu)
                    {
                        textEditRetailServiceEndpoint.Text = "http://localhost:12255/RetailService.asmx";
                    }
                }
                catch
                {
                    textEditRetailServiceEndpoint.Text = "http://localhost:12255/RetailService.asmx";
                }
                #endregion

                #region 36) SabitAciklama1..20
                try
                {
                    // Keys SabitAciklama1 through SabitAciklama20 are paired by number with
                    // editors named textEditSabitAciklama1 through 20. The editors are found by a
                    // recursive name search under the group control.
                    for (int i = 1; i <= 20; i++)
                    {
                        string key = "SabitAciklama" + i.ToString();
                        string val = ConfigurationManager.AppSettings[key] ?? "";
                        var ctrls = groupControlSabitAciklamalar.Controls.Find("textEditSabitAciklama" + i.ToString(), true);
                        // A missing editor, or a control of another type under that name, is
                        // skipped without error.
                        if (ctrls.Length > 0 && ctrls[0] is DevExpress.XtraEditors.TextEdit te)
                        {
                            te.Text = val;
                        }
                    }
                }
                catch { }
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// The order of steps matters here. The SQL fields update the in-memory config and the
        /// FormMenu statics, then SaveAllConfigSettings runs, then the schema check can abort
        /// before anything is written. Next come the numbering templates, the file save and section
        /// refresh, the payment-config sync, and the connection test, and finally the form closes
        /// with OK.
        /// </summary>
        private void simpleButtonKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                // This single Configuration object collects every change, and nothing reaches disk
                // until config.Save below.
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                #region SQL ayarları
                try
                {
                    string yeniSqlAdi = textEditSqlServer.Text.Trim();
                    string yeniSqlDatabase = textEditSqlDatabase.Text.Trim();
                    string yeniSqlDatabaseSistem = textEditSqlDatabaseSistem.Text.Trim();
                    // With Windows authentication checked, the user name and password are blanked
                    // both in the FormMenu statics and in the saved settings.
                    string yeniSqlUser = checkEditWindowsAuth.Checked ? "" : textEditSqlUser.Text.Trim();
                    string yeniSqlPass = checkEditWindowsAuth.Checked ? "" : textEditSqlPassword.Text.Trim();
                    string yeniTimeout = textEditTimeout.Text.Trim();

                    // The FormMenu statics change before the file is saved, so they hold the new
                    // values even if a later step fails or returns early.
                    FormMenu.SqlName = yeniSqlAdi;
                    FormMenu.SqlDatabaseName = yeniSqlDatabase;
                    FormMenu.SqlSistemDatabaseName = yeniSqlDatabaseSistem;
                    FormMenu.SqlUserName = yeniSqlUser;
                    FormMenu.SqlUserPass = yeniSqlPass;
                    FormMenu.Timeout = yeniTimeout;

                    SaveConfigSetting(config, "SqlAdi", yeniSqlAdi);
                    SaveConfigSetting(config, "SqlDatabase", yeniSqlDatabase);
                    SaveConfigSetting(config, "SqlDatabaseSistem", yeniSqlDatabaseSistem);
                    if (checkEditWindowsAuth.Checked)
                    {
                        SaveConfigSetting(config, "SqlUser", "");
                        SaveConfigSetting(config, "SqlUserPass", "");
                    }
                    else
                    {
                        SaveConfigSetting(config, "SqlUser", yeniSqlUser);
                        SaveConfigSetting(config, "SqlUserPass", yeniSqlPass);
                    }
                    // In Windows-authentication mode, UpdateConnectionString receives empty
                    // credentials.
                    UpdateConnectionString(config, yeniSqlAdi, yeniSqlDatabase, yeniSqlUser, yeniSqlPass);
                }
                catch { }
                #endregion

                #region Diğer ayarlar
                // SaveAllConfigSettings has no inner try. If it throws, control jumps to the outer
                // catch, an error box is shown and nothing is saved.
                SaveAllConfigSettings(config);
                // When the schema check fails, the method returns before the file save and the
                // form stays open. The FormMenu SQL values above have already changed by then.
                if (!EnsurePaymentServicePosTypeSchemaV2(config))
                {
                    return;
                }
                #endregion

                #region Numara Şablonları
                try
                {
                    // The numbering templates are saved through dbNumara, separately from the
                    // config file. A failure there shows a message but does not stop the config
                    // save.
                    if (dbNumara != null)
                    {
                        dbNumara.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox("Numara şablonları kaydedilirken hata oluştu: " + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
                }
                #endregion

                try
                {
                    // ForceSave writes the appSettings section even if it is not marked as
                    // changed, and Modified mode writes the modified parts.
                    config.AppSettings.SectionInformation.ForceSave = true;
                    config.Save(ConfigurationSaveMode.Modified);
                    // Refreshing the sections makes later ConfigurationManager reads, such as
                    // OnTanimliCari below, return the saved values instead of the cached ones.
                    ConfigurationManager.RefreshSection("appSettings");
                    ConfigurationManager.RefreshSection("connectionStrings");
                    ConfigurationManager.RefreshSection("system.serviceModel");
                    if (textEditInposGmp3UygulamaNo != null)
                    {
                        // The payment-config copies are written only after the main file saved.
                        // Their failures are swallowed inside SyncPaymentServiceConfigSetting, so
                        // they never block the success message.
                        SyncInposGmp3UygulamaNoToPaymentServiceConfig(textEditInposGmp3UygulamaNo.Text.Trim());
                    }
                    if (textEditInposKdvKisimHaritasi != null)
                    {
                        // The KDV map is normalized before it is written to the payment configs.
                        // The main config keeps whatever SaveAllConfigSettings stored.
                        SyncPaymentServiceConfigSetting(
                            InposKdvKisimHaritasiConfigKey,
                            NormalizeInposKdvKisimHaritasi(textEditInposKdvKisimHaritasi.Text));
                    }
                    // Any exception from this check lands in the catch below, which reports a
                    // config save failure and keeps the form open.
                    OtoBilgiAlConfigKaydiniDogrula();
                    try
                    {
                        // This value is read back from the refreshed appSettings, so FormMenu gets
                        // exactly what was saved.
                        FormMenu.OnTanimliCari = ConfigurationManager.AppSettings["OnTanimliCari"] ?? "";
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox("Config dosyası kaydedilemedi:\n" + ex.Message, "Uyarı", FormMesaj.MesajTuru.Hata);
                    return;
                }

                #region Bağlantı Testi
                try
                {
                    // The connection test runs only after the file save succeeded. The message
                    // wording assumes the settings were saved.
                    if (TestConnection())
                        FormMesaj.ShowBox("Ayarlar App.config dosyasına kaydedildi ve bağlantı test edildi.\nUygulama yeniden başlatıldığında yeni ayarlar geçerli olacak.", "Bilgi", FormMesaj.MesajTuru.Ok);
                    else
                        FormMesaj.ShowBox("Ayarlar kaydedildi ancak bağlantı testi başarısız oldu. Lütfen SQL ayarlarını kontrol edin.", "Uyarı", FormMesaj.MesajTuru.Hata);
                }
                catch
                {
                    // An exception during the test is reported as information rather than an
                    // error, because the settings were already saved.
                    FormMesaj.ShowBox("Ayarlar kaydedildi ancak bağlantı test edilemedi.", "Bilgi", FormMesaj.MesajTuru.Ok);
                }
                #endregion

                // The form closes with OK after any outcome of the test. Only a failed file save
                // or an exception outside the inner blocks keeps it open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // This catches failures outside the inner blocks, such as opening the
                // configuration or running SaveAllConfigSettings. The form stays open.
                FormMesaj.ShowBox("Ayarlar kaydedilirken hata oluştu:\n" + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Updates the key when it exists and adds it otherwise, for either the main or a mapped
        /// payment configuration. Exceptions are swallowed, so a failed write leaves the earlier
        /// value in memory without any message.
        /// </summary>
        private void SaveConfigSetting(System.Configuration.Configuration config, string key, string value)
        {
            try
            {
                if (config.AppSettings.Settings[key] != null)
                {
                    config.AppSettings.Settings[key].Value = value;
                }
                else
                {
                    config.AppSettings.Settings.Add(key, value);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A blank application number is replaced with the default constant, so this path never
        /// writes an empty value to the payment configs.
        /// </summary>
        private void SyncInposGmp3UygulamaNoToPaymentServiceConfig(string uygulamaNo)
        {
            if (string.IsNullOrWhiteSpace(uygulamaNo))
            {
                uygulamaNo = DefaultInposGmp3UygulamaNo;
            }

            SyncPaymentServiceConfigSetting(InposGmp3UygulamaNoConfigKey, uygulamaNo);
        }

        /// <summary>
        /// Writes one key into every payment config file that ResolvePaymentServiceConfigPaths
        /// returns. Each file is opened as a mapped configuration, updated through
        /// SaveConfigSetting and saved on its own. A blank key writes nothing.
        /// </summary>
        private void SyncPaymentServiceConfigSetting(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            try
            {
                string[] configPaths = ResolvePaymentServiceConfigPaths();
                foreach (string configPath in configPaths)
                {
                    // The list only holds files that existed when it was built, and this check
                    // skips any that have disappeared since.
                    if (string.IsNullOrWhiteSpace(configPath) || !System.IO.File.Exists(configPath))
                    {
                        continue;
                    }

                    var map = new ExeConfigurationFileMap { ExeConfigFilename = configPath };
                    var paymentConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // A null value is written as an empty string.
                    SaveConfigSetting(paymentConfig, key, value ?? string.Empty);
                    paymentConfig.AppSettings.SectionInformation.ForceSave = true;
                    paymentConfig.Save(ConfigurationSaveMode.Modified);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the list of payment config files to update. Four candidate locations are checked:
        /// the payment executable inside an "Odeme" subfolder or directly in the folder, under both
        /// the AppDomain base directory and Application.StartupPath.
        /// </summary>
        private static string[] ResolvePaymentServiceConfigPaths()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var candidateExePaths = new[]
            {
                System.IO.Path.Combine(baseDirectory, "Odeme", "Quantum Fast Sell Odeme.exe"),
                System.IO.Path.Combine(baseDirectory, "Quantum Fast Sell Odeme.exe"),
                System.IO.Path.Combine(Application.StartupPath, "Odeme", "Quantum Fast Sell Odeme.exe"),
                System.IO.Path.Combine(Application.StartupPath, "Quantum Fast Sell Odeme.exe")
            };

            var paths = new System.Collections.Generic.List<string>();
            foreach (string exePath in candidateExePaths)
            {
                // The config path is the executable path with ".config" appended, and only files
                // that currently exist are kept.
                string configPath = exePath + ".config";
                // Duplicates are dropped case-insensitively. When both roots point to the same
                // folder, the four candidates yield at most two paths.
                if (System.IO.File.Exists(configPath) &&
                    !paths.Exists(p => string.Equals(p, configPath, StringComparison.OrdinalIgnoreCase)))
                {
                    paths.Add(configPath);
                }
            }

            // The result can be empty, in which case SyncPaymentServiceConfigSetting writes
            // nothing.
            return paths.ToArray();
        }
    }
}

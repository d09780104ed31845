using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;

namespace ObdaRia
{
    public partial class FormAyarlar : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            simpleButtonIptal = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonKaydet = new DevExpress.XtraEditors.SimpleButton();
            xtraTabPageNumaraSablonlari = new DevExpress.XtraTab.XtraTabPage();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            gridNumara = new DevExpress.XtraGrid.GridControl();
            viewNumara = new DevExpress.XtraGrid.Views.Grid.GridView();
            xtraTabPageInpos = new DevExpress.XtraTab.XtraTabPage();
            groupControlInpos = new DevExpress.XtraEditors.GroupControl();
            simpleButtonPosTanimlari = new DevExpress.XtraEditors.SimpleButton();
            comboBoxEditOdemeServisiTuru = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControlOdemeServisiTuru = new DevExpress.XtraEditors.LabelControl();
            checkEditHuginOdemeAlAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditInposOdemeAlAktif = new DevExpress.XtraEditors.CheckEdit();
            labelControlInposGmp3UygulamaNo = new DevExpress.XtraEditors.LabelControl();
            textEditInposGmp3UygulamaNo = new DevExpress.XtraEditors.TextEdit();
            labelControlInposKdvKisimHaritasi = new DevExpress.XtraEditors.LabelControl();
            textEditInposKdvKisimHaritasi = new DevExpress.XtraEditors.TextEdit();
            labelControlInposRefresh = new DevExpress.XtraEditors.LabelControl();
            textEditInposKontrolMerkeziRefreshSaniye = new DevExpress.XtraEditors.TextEdit();
            textEditInposAdisyonMenuRefreshSaniye = new DevExpress.XtraEditors.TextEdit();
            textEditInposWebhookApiBaseUrl = new DevExpress.XtraEditors.TextEdit();
            labelControlInposWebhookApiBaseUrl = new DevExpress.XtraEditors.LabelControl();
            textEditInposWebhookUsername = new DevExpress.XtraEditors.TextEdit();
            labelControlInposWebhookUsername = new DevExpress.XtraEditors.LabelControl();
            textEditInposWebhookPassword = new DevExpress.XtraEditors.TextEdit();
            labelControlInposWebhookPassword = new DevExpress.XtraEditors.LabelControl();
            textEditInposWebhookIntegratorAppId = new DevExpress.XtraEditors.TextEdit();
            labelControlInposWebhookIntegratorAppId = new DevExpress.XtraEditors.LabelControl();
            textEditInposWebhookTaxPayerNo = new DevExpress.XtraEditors.TextEdit();
            labelControlInposWebhookTaxPayerNo = new DevExpress.XtraEditors.LabelControl();
            textEditInposWebhookTaxPayerTitle = new DevExpress.XtraEditors.TextEdit();
            labelControlInposWebhookTaxPayerTitle = new DevExpress.XtraEditors.LabelControl();
            checkEditInposAcikAdisyonServisiAktif = new DevExpress.XtraEditors.CheckEdit();
            textEditInposAcikAdisyonServisiSaniye = new DevExpress.XtraEditors.TextEdit();
            labelControlInposAcikAdisyonServisiSaniye = new DevExpress.XtraEditors.LabelControl();
            textEditInposOpenRepushRemoteCheckDelaySeconds = new DevExpress.XtraEditors.TextEdit();
            labelControlInposOpenRepushRemoteCheckDelaySeconds = new DevExpress.XtraEditors.LabelControl();
            checkEditInposHealthBotAktif = new DevExpress.XtraEditors.CheckEdit();
            groupControlSql = new DevExpress.XtraEditors.GroupControl();
            simpleButtonYeniVeritabani = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonVeritabaniSec = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonDbGuncelle = new DevExpress.XtraEditors.SimpleButton();
            labelControl6Sql = new DevExpress.XtraEditors.LabelControl();
            textEditSqlDatabaseSistem = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            checkEditWindowsAuth = new DevExpress.XtraEditors.CheckEdit();
            textEditTimeout = new DevExpress.XtraEditors.TextEdit();
            textEditSqlPassword = new DevExpress.XtraEditors.TextEdit();
            textEditSqlUser = new DevExpress.XtraEditors.TextEdit();
            textEditSqlDatabase = new DevExpress.XtraEditors.TextEdit();
            textEditSqlServer = new DevExpress.XtraEditors.TextEdit();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPageSql = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPageGenel = new DevExpress.XtraTab.XtraTabPage();
            groupControlSettings = new DevExpress.XtraEditors.GroupControl();
            labelControlOdemeAmbarKodu = new DevExpress.XtraEditors.LabelControl();
            textEditOdemeAmbarKodu = new DevExpress.XtraEditors.TextEdit();
            labelControlRetailService = new DevExpress.XtraEditors.LabelControl();
            textEditRetailServiceEndpoint = new DevExpress.XtraEditors.TextEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            textEditAmbarKodu = new DevExpress.XtraEditors.TextEdit();
            textEditBolumNo = new DevExpress.XtraEditors.TextEdit();
            textEditSirketNo = new DevExpress.XtraEditors.TextEdit();
            checkEditOtoBilgiAlAktif = new DevExpress.XtraEditors.CheckEdit();
            labelControlOtoBilgiSure = new DevExpress.XtraEditors.LabelControl();
            textEditOtoBilgiAlSuresi = new DevExpress.XtraEditors.TextEdit();
            xtraTabPageSatis = new DevExpress.XtraTab.XtraTabPage();
            groupControlGenel = new DevExpress.XtraEditors.GroupControl();
            labelControlHizliSatisOtoKartLogoutSure = new DevExpress.XtraEditors.LabelControl();
            textEditHizliSatisOtoKartLogoutSure = new DevExpress.XtraEditors.TextEdit();
            checkEditHizliSatisOtoKartLogout = new DevExpress.XtraEditors.CheckEdit();
            checkEditTemizBilgiAlAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditHizliSatisYeniButonAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditSatisSilmeKartIzniAktif = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEditOnTanimliDovizTipi = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl19 = new DevExpress.XtraEditors.LabelControl();
            textEditOdemeEksikDuyarliligi = new DevExpress.XtraEditors.TextEdit();
            labelControl18 = new DevExpress.XtraEditors.LabelControl();
            comboBoxEditYuvarlamaTipi = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl17 = new DevExpress.XtraEditors.LabelControl();
            comboBoxEditLoginTipi = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl16 = new DevExpress.XtraEditors.LabelControl();
            textEditMaxIndirimOrani = new DevExpress.XtraEditors.TextEdit();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            comboBoxEditHerSatisdaKartOkumaTipi = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            checkEditPerakendeOffLineAktif = new DevExpress.XtraEditors.CheckEdit();
            textEditTartiliUrunBaslangicBarkodu = new DevExpress.XtraEditors.TextEdit();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            checkEditVeresiyeYetkisi = new DevExpress.XtraEditors.CheckEdit();
            checkEditFiyatDegisimYetki = new DevExpress.XtraEditors.CheckEdit();
            textEditOnTanimliTLPos = new DevExpress.XtraEditors.TextEdit();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            textEditOnTanimliTLKasa = new DevExpress.XtraEditors.TextEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            textEditOnTanimliCari = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            checkEditEkran2Aktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditIadeAktif = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEditSatisModu = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            xtraTabPageRestaurant = new DevExpress.XtraTab.XtraTabPage();
            groupControlDiger = new DevExpress.XtraEditors.GroupControl();
            checkEditSadeceFiyatGor = new DevExpress.XtraEditors.CheckEdit();
            textEditParaCekmeceYaziciAdi = new DevExpress.XtraEditors.TextEdit();
            labelControl23 = new DevExpress.XtraEditors.LabelControl();
            textEditMerkezeGonderimGeriGun = new DevExpress.XtraEditors.TextEdit();
            labelControlMerkezeGonderimGeriGun = new DevExpress.XtraEditors.LabelControl();
            textEditMerkezeOtoGonderSuresi = new DevExpress.XtraEditors.TextEdit();
            labelControl22 = new DevExpress.XtraEditors.LabelControl();
            textEditYazarKasaPosKoduOndeger = new DevExpress.XtraEditors.TextEdit();
            labelControl21 = new DevExpress.XtraEditors.LabelControl();
            checkEditYazarKasaPosAktif = new DevExpress.XtraEditors.CheckEdit();
            groupControlRestaurant = new DevExpress.XtraEditors.GroupControl();
            checkEditHerMasadaGarsonSecilsin = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantPaketOdemeAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantKisiVeGarsonSecimiAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantYazdirmaServisiAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantAltToplamlarGoster = new DevExpress.XtraEditors.CheckEdit();
            checkEditAdisyonMenuTamEkran = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantMasalaraDonunceGarsonCikisi = new DevExpress.XtraEditors.CheckEdit();
            labelControlRestaurantOtoLogoutSure = new DevExpress.XtraEditors.LabelControl();
            textEditRestaurantOtoLogoutSure = new DevExpress.XtraEditors.TextEdit();
            checkEditRestaurantOtoLogout = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEditRestaurantKategoriTuru = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl20 = new DevExpress.XtraEditors.LabelControl();
            checkEditRestaurantAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif = new DevExpress.XtraEditors.CheckEdit();
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif = new DevExpress.XtraEditors.CheckEdit();
            xtraTabPageSabitAciklamalar = new DevExpress.XtraTab.XtraTabPage();
            groupControlSabitAciklamalar = new DevExpress.XtraEditors.GroupControl();
            labelSabitAciklama1 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama1 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama2 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama2 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama3 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama3 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama4 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama4 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama5 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama5 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama6 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama6 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama7 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama7 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama8 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama8 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama9 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama9 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama10 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama10 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama11 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama11 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama12 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama12 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama13 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama13 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama14 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama14 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama15 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama15 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama16 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama16 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama17 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama17 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama18 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama18 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama19 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama19 = new DevExpress.XtraEditors.TextEdit();
            labelSabitAciklama20 = new DevExpress.XtraEditors.LabelControl();
            textEditSabitAciklama20 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel1).BeginInit();
            splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel2).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridNumara).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewNumara).BeginInit();
            xtraTabPageNumaraSablonlari.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlInpos).BeginInit();
            groupControlInpos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditOdemeServisiTuru.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditHuginOdemeAlAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditInposOdemeAlAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposGmp3UygulamaNo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposKdvKisimHaritasi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposKontrolMerkeziRefreshSaniye.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposAdisyonMenuRefreshSaniye.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookApiBaseUrl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookUsername.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookIntegratorAppId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookTaxPayerNo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookTaxPayerTitle.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditInposAcikAdisyonServisiAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposAcikAdisyonServisiSaniye.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposOpenRepushRemoteCheckDelaySeconds.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditInposHealthBotAktif.Properties).BeginInit();
            xtraTabPageInpos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlSql).BeginInit();
            groupControlSql.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditSqlDatabaseSistem.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditWindowsAuth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditTimeout.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlUser.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlDatabase.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlServer.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPageSql.SuspendLayout();
            xtraTabPageGenel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlSettings).BeginInit();
            groupControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditOdemeAmbarKodu.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditRetailServiceEndpoint.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditAmbarKodu.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditBolumNo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSirketNo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditOtoBilgiAlAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditOtoBilgiAlSuresi.Properties).BeginInit();
            xtraTabPageSatis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlGenel).BeginInit();
            groupControlGenel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditHizliSatisOtoKartLogoutSure.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditHizliSatisOtoKartLogout.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditTemizBilgiAlAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditHizliSatisYeniButonAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSatisSilmeKartIzniAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditOnTanimliDovizTipi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditOdemeEksikDuyarliligi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditYuvarlamaTipi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditLoginTipi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditMaxIndirimOrani.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditHerSatisdaKartOkumaTipi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditPerakendeOffLineAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditTartiliUrunBaslangicBarkodu.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditVeresiyeYetkisi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditFiyatDegisimYetki.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditOnTanimliTLPos.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditOnTanimliTLKasa.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditOnTanimliCari.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditEkran2Aktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditIadeAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditSatisModu.Properties).BeginInit();
            xtraTabPageRestaurant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlDiger).BeginInit();
            groupControlDiger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditSadeceFiyatGor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditParaCekmeceYaziciAdi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditMerkezeGonderimGeriGun.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditMerkezeOtoGonderSuresi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditYazarKasaPosKoduOndeger.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditYazarKasaPosAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlRestaurant).BeginInit();
            groupControlRestaurant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditHerMasadaGarsonSecilsin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantPaketOdemeAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantKisiVeGarsonSecimiAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantYazdirmaServisiAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantAltToplamlarGoster.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditAdisyonMenuTamEkran.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantMasalaraDonunceGarsonCikisi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditRestaurantOtoLogoutSure.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantOtoLogout.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditRestaurantKategoriTuru.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Properties).BeginInit();
            xtraTabPageSabitAciklamalar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControlSabitAciklamalar).BeginInit();
            groupControlSabitAciklamalar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama6.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama7.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama8.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama9.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama10.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama11.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama12.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama13.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama14.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama15.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama16.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama17.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama18.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama19.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama20.Properties).BeginInit();
            SuspendLayout();
            // 
            // simpleButtonIptal
            // 
            simpleButtonIptal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonIptal.DialogResult = DialogResult.Cancel;
            simpleButtonIptal.Location = new System.Drawing.Point(684, 490);
            simpleButtonIptal.Margin = new Padding(3, 2, 3, 2);
            simpleButtonIptal.Name = "simpleButtonIptal";
            simpleButtonIptal.Size = new System.Drawing.Size(77, 28);
            simpleButtonIptal.TabIndex = 16;
            simpleButtonIptal.Text = "Iptal";
            // 
            // simpleButtonKaydet
            // 
            simpleButtonKaydet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonKaydet.Location = new System.Drawing.Point(602, 490);
            simpleButtonKaydet.Margin = new Padding(3, 2, 3, 2);
            simpleButtonKaydet.Name = "simpleButtonKaydet";
            simpleButtonKaydet.Size = new System.Drawing.Size(77, 28);
            simpleButtonKaydet.TabIndex = 15;
            simpleButtonKaydet.Text = "Kaydet";
            simpleButtonKaydet.Click += simpleButtonKaydet_Click;
            // 
            // xtraTabPageNumaraSablonlari
            // 
            xtraTabPageNumaraSablonlari.Controls.Add(splitContainerControl1);
            xtraTabPageNumaraSablonlari.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageNumaraSablonlari.Name = "xtraTabPageNumaraSablonlari";
            xtraTabPageNumaraSablonlari.Size = new System.Drawing.Size(769, 503);
            xtraTabPageNumaraSablonlari.Text = "Numara Şablonları";
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            splitContainerControl1.Margin = new Padding(3, 2, 3, 2);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(gridNumara);
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(769, 503);
            splitContainerControl1.SplitterPosition = 455;
            splitContainerControl1.TabIndex = 1;
            // 
            // gridNumara
            // 
            gridNumara.Dock = DockStyle.Fill;
            gridNumara.EmbeddedNavigator.Margin = new Padding(3, 2, 3, 2);
            gridNumara.Location = new System.Drawing.Point(0, 0);
            gridNumara.MainView = viewNumara;
            gridNumara.Margin = new Padding(3, 2, 3, 2);
            gridNumara.Name = "gridNumara";
            gridNumara.Size = new System.Drawing.Size(769, 455);
            gridNumara.TabIndex = 0;
            gridNumara.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewNumara });
            // 
            // viewNumara
            // 
            viewNumara.DetailHeight = 284;
            viewNumara.GridControl = gridNumara;
            viewNumara.Name = "viewNumara";
            viewNumara.OptionsEditForm.PopupEditFormWidth = 686;
            viewNumara.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPageInpos
            // 
            xtraTabPageInpos.Controls.Add(groupControlInpos);
            xtraTabPageInpos.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageInpos.Name = "xtraTabPageInpos";
            xtraTabPageInpos.Size = new System.Drawing.Size(769, 503);
            xtraTabPageInpos.Text = "POS Entegrasyonları";
            // 
            // groupControlInpos
            // 
            groupControlInpos.Controls.Add(simpleButtonPosTanimlari);
            groupControlInpos.Controls.Add(comboBoxEditOdemeServisiTuru);
            groupControlInpos.Controls.Add(labelControlOdemeServisiTuru);
            groupControlInpos.Controls.Add(checkEditHuginOdemeAlAktif);
            groupControlInpos.Controls.Add(checkEditInposOdemeAlAktif);
            groupControlInpos.Controls.Add(labelControlInposGmp3UygulamaNo);
            groupControlInpos.Controls.Add(textEditInposGmp3UygulamaNo);
            groupControlInpos.Controls.Add(labelControlInposKdvKisimHaritasi);
            groupControlInpos.Controls.Add(textEditInposKdvKisimHaritasi);
            groupControlInpos.Controls.Add(labelControlInposRefresh);
            groupControlInpos.Controls.Add(textEditInposKontrolMerkeziRefreshSaniye);
            groupControlInpos.Controls.Add(textEditInposAdisyonMenuRefreshSaniye);
            groupControlInpos.Controls.Add(textEditInposWebhookApiBaseUrl);
            groupControlInpos.Controls.Add(labelControlInposWebhookApiBaseUrl);
            groupControlInpos.Controls.Add(textEditInposWebhookUsername);
            groupControlInpos.Controls.Add(labelControlInposWebhookUsername);
            groupControlInpos.Controls.Add(textEditInposWebhookPassword);
            groupControlInpos.Controls.Add(labelControlInposWebhookPassword);
            groupControlInpos.Controls.Add(textEditInposWebhookIntegratorAppId);
            groupControlInpos.Controls.Add(labelControlInposWebhookIntegratorAppId);
            groupControlInpos.Controls.Add(textEditInposWebhookTaxPayerNo);
            groupControlInpos.Controls.Add(labelControlInposWebhookTaxPayerNo);
            groupControlInpos.Controls.Add(textEditInposWebhookTaxPayerTitle);
            groupControlInpos.Controls.Add(labelControlInposWebhookTaxPayerTitle);
            groupControlInpos.Controls.Add(checkEditInposAcikAdisyonServisiAktif);
            groupControlInpos.Controls.Add(textEditInposAcikAdisyonServisiSaniye);
            groupControlInpos.Controls.Add(labelControlInposAcikAdisyonServisiSaniye);
            groupControlInpos.Controls.Add(textEditInposOpenRepushRemoteCheckDelaySeconds);
            groupControlInpos.Controls.Add(labelControlInposOpenRepushRemoteCheckDelaySeconds);
            groupControlInpos.Controls.Add(checkEditInposHealthBotAktif);
            groupControlInpos.Dock = DockStyle.Fill;
            groupControlInpos.Location = new System.Drawing.Point(0, 0);
            groupControlInpos.Margin = new Padding(3, 2, 3, 2);
            groupControlInpos.Name = "groupControlInpos";
            groupControlInpos.Size = new System.Drawing.Size(769, 503);
            groupControlInpos.TabIndex = 0;
            groupControlInpos.Text = "POS ve Servis Entegrasyon Ayarları";
            // 
            // simpleButtonPosTanimlari
            // 
            simpleButtonPosTanimlari.Location = new System.Drawing.Point(572, 29);
            simpleButtonPosTanimlari.Margin = new Padding(3, 2, 3, 2);
            simpleButtonPosTanimlari.Name = "simpleButtonPosTanimlari";
            simpleButtonPosTanimlari.Size = new System.Drawing.Size(140, 28);
            simpleButtonPosTanimlari.TabIndex = 32;
            simpleButtonPosTanimlari.Text = "POS Tanımları";
            simpleButtonPosTanimlari.Click += simpleButtonPosTanimlari_Click;
            // 
            // comboBoxEditOdemeServisiTuru
            // 
            comboBoxEditOdemeServisiTuru.Location = new System.Drawing.Point(129, 32);
            comboBoxEditOdemeServisiTuru.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditOdemeServisiTuru.Name = "comboBoxEditOdemeServisiTuru";
            comboBoxEditOdemeServisiTuru.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditOdemeServisiTuru.Properties.Items.AddRange(new object[] { "Kapalı", "Hugin (GMP3)", "Inpos (GMP3)" });
            comboBoxEditOdemeServisiTuru.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEditOdemeServisiTuru.Size = new System.Drawing.Size(189, 20);
            comboBoxEditOdemeServisiTuru.TabIndex = 0;
            comboBoxEditOdemeServisiTuru.SelectedIndexChanged += comboBoxEditOdemeServisiTuru_SelectedIndexChanged;
            // 
            // labelControlOdemeServisiTuru
            // 
            labelControlOdemeServisiTuru.Location = new System.Drawing.Point(17, 35);
            labelControlOdemeServisiTuru.Margin = new Padding(3, 2, 3, 2);
            labelControlOdemeServisiTuru.Name = "labelControlOdemeServisiTuru";
            labelControlOdemeServisiTuru.Size = new System.Drawing.Size(94, 13);
            labelControlOdemeServisiTuru.TabIndex = 30;
            labelControlOdemeServisiTuru.Text = "Ödeme servisi türü:";
            // 
            // checkEditHuginOdemeAlAktif
            // 
            checkEditHuginOdemeAlAktif.Location = new System.Drawing.Point(17, 32);
            checkEditHuginOdemeAlAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditHuginOdemeAlAktif.Name = "checkEditHuginOdemeAlAktif";
            checkEditHuginOdemeAlAktif.Properties.Caption = "Hugin Ödeme Servisi Aktif";
            checkEditHuginOdemeAlAktif.Size = new System.Drawing.Size(189, 20);
            checkEditHuginOdemeAlAktif.TabIndex = 0;
            // 
            // checkEditInposOdemeAlAktif
            // 
            checkEditInposOdemeAlAktif.Location = new System.Drawing.Point(17, 57);
            checkEditInposOdemeAlAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditInposOdemeAlAktif.Name = "checkEditInposOdemeAlAktif";
            checkEditInposOdemeAlAktif.Properties.Caption = "Inpos ödeme entegrasyonu aktif";
            checkEditInposOdemeAlAktif.Size = new System.Drawing.Size(240, 20);
            checkEditInposOdemeAlAktif.TabIndex = 1;
            // 
            // labelControlInposGmp3UygulamaNo
            // 
            labelControlInposGmp3UygulamaNo.Location = new System.Drawing.Point(326, 35);
            labelControlInposGmp3UygulamaNo.Margin = new Padding(3, 2, 3, 2);
            labelControlInposGmp3UygulamaNo.Name = "labelControlInposGmp3UygulamaNo";
            labelControlInposGmp3UygulamaNo.Size = new System.Drawing.Size(125, 13);
            labelControlInposGmp3UygulamaNo.TabIndex = 31;
            labelControlInposGmp3UygulamaNo.Text = "Inpos GMP3 uygulama no:";
            // 
            // textEditInposGmp3UygulamaNo
            // 
            textEditInposGmp3UygulamaNo.Location = new System.Drawing.Point(457, 32);
            textEditInposGmp3UygulamaNo.Margin = new Padding(3, 2, 3, 2);
            textEditInposGmp3UygulamaNo.Name = "textEditInposGmp3UygulamaNo";
            textEditInposGmp3UygulamaNo.Properties.Mask.EditMask = "d";
            textEditInposGmp3UygulamaNo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textEditInposGmp3UygulamaNo.Size = new System.Drawing.Size(86, 20);
            textEditInposGmp3UygulamaNo.TabIndex = 2;
            // 
            // labelControlInposKdvKisimHaritasi
            // 
            labelControlInposKdvKisimHaritasi.Location = new System.Drawing.Point(326, 60);
            labelControlInposKdvKisimHaritasi.Margin = new Padding(3, 2, 3, 2);
            labelControlInposKdvKisimHaritasi.Name = "labelControlInposKdvKisimHaritasi";
            labelControlInposKdvKisimHaritasi.Size = new System.Drawing.Size(117, 13);
            labelControlInposKdvKisimHaritasi.TabIndex = 33;
            labelControlInposKdvKisimHaritasi.Text = "Inpos KDV/kısım harita:";
            // 
            // textEditInposKdvKisimHaritasi
            // 
            textEditInposKdvKisimHaritasi.Location = new System.Drawing.Point(457, 57);
            textEditInposKdvKisimHaritasi.Margin = new Padding(3, 2, 3, 2);
            textEditInposKdvKisimHaritasi.Name = "textEditInposKdvKisimHaritasi";
            textEditInposKdvKisimHaritasi.Size = new System.Drawing.Size(255, 20);
            textEditInposKdvKisimHaritasi.TabIndex = 3;
            // 
            // labelControlInposRefresh
            // 
            labelControlInposRefresh.Location = new System.Drawing.Point(17, 89);
            labelControlInposRefresh.Margin = new Padding(3, 2, 3, 2);
            labelControlInposRefresh.Name = "labelControlInposRefresh";
            labelControlInposRefresh.Size = new System.Drawing.Size(166, 13);
            labelControlInposRefresh.TabIndex = 4;
            labelControlInposRefresh.Text = "Yenileme Süreleri (Merkez / Menü):";
            // 
            // textEditInposKontrolMerkeziRefreshSaniye
            // 
            textEditInposKontrolMerkeziRefreshSaniye.Location = new System.Drawing.Point(198, 87);
            textEditInposKontrolMerkeziRefreshSaniye.Margin = new Padding(3, 2, 3, 2);
            textEditInposKontrolMerkeziRefreshSaniye.Name = "textEditInposKontrolMerkeziRefreshSaniye";
            textEditInposKontrolMerkeziRefreshSaniye.Size = new System.Drawing.Size(43, 20);
            textEditInposKontrolMerkeziRefreshSaniye.TabIndex = 5;
            // 
            // textEditInposAdisyonMenuRefreshSaniye
            // 
            textEditInposAdisyonMenuRefreshSaniye.Location = new System.Drawing.Point(249, 87);
            textEditInposAdisyonMenuRefreshSaniye.Margin = new Padding(3, 2, 3, 2);
            textEditInposAdisyonMenuRefreshSaniye.Name = "textEditInposAdisyonMenuRefreshSaniye";
            textEditInposAdisyonMenuRefreshSaniye.Size = new System.Drawing.Size(43, 20);
            textEditInposAdisyonMenuRefreshSaniye.TabIndex = 6;
            // 
            // textEditInposWebhookApiBaseUrl
            // 
            textEditInposWebhookApiBaseUrl.Location = new System.Drawing.Point(129, 122);
            textEditInposWebhookApiBaseUrl.Margin = new Padding(3, 2, 3, 2);
            textEditInposWebhookApiBaseUrl.Name = "textEditInposWebhookApiBaseUrl";
            textEditInposWebhookApiBaseUrl.Size = new System.Drawing.Size(429, 20);
            textEditInposWebhookApiBaseUrl.TabIndex = 8;
            // 
            // labelControlInposWebhookApiBaseUrl
            // 
            labelControlInposWebhookApiBaseUrl.Location = new System.Drawing.Point(17, 124);
            labelControlInposWebhookApiBaseUrl.Margin = new Padding(3, 2, 3, 2);
            labelControlInposWebhookApiBaseUrl.Name = "labelControlInposWebhookApiBaseUrl";
            labelControlInposWebhookApiBaseUrl.Size = new System.Drawing.Size(94, 13);
            labelControlInposWebhookApiBaseUrl.TabIndex = 7;
            labelControlInposWebhookApiBaseUrl.Text = "Inpos servis adresi:";
            // 
            // textEditInposWebhookUsername
            // 
            textEditInposWebhookUsername.Location = new System.Drawing.Point(129, 145);
            textEditInposWebhookUsername.Margin = new Padding(3, 2, 3, 2);
            textEditInposWebhookUsername.Name = "textEditInposWebhookUsername";
            textEditInposWebhookUsername.Size = new System.Drawing.Size(257, 20);
            textEditInposWebhookUsername.TabIndex = 10;
            // 
            // labelControlInposWebhookUsername
            // 
            labelControlInposWebhookUsername.Location = new System.Drawing.Point(17, 147);
            labelControlInposWebhookUsername.Margin = new Padding(3, 2, 3, 2);
            labelControlInposWebhookUsername.Name = "labelControlInposWebhookUsername";
            labelControlInposWebhookUsername.Size = new System.Drawing.Size(87, 13);
            labelControlInposWebhookUsername.TabIndex = 9;
            labelControlInposWebhookUsername.Text = "Inpos kullanıcı adı:";
            // 
            // textEditInposWebhookPassword
            // 
            textEditInposWebhookPassword.Location = new System.Drawing.Point(129, 167);
            textEditInposWebhookPassword.Margin = new Padding(3, 2, 3, 2);
            textEditInposWebhookPassword.Name = "textEditInposWebhookPassword";
            textEditInposWebhookPassword.Properties.PasswordChar = '*';
            textEditInposWebhookPassword.Size = new System.Drawing.Size(257, 20);
            textEditInposWebhookPassword.TabIndex = 12;
            // 
            // labelControlInposWebhookPassword
            // 
            labelControlInposWebhookPassword.Location = new System.Drawing.Point(17, 170);
            labelControlInposWebhookPassword.Margin = new Padding(3, 2, 3, 2);
            labelControlInposWebhookPassword.Name = "labelControlInposWebhookPassword";
            labelControlInposWebhookPassword.Size = new System.Drawing.Size(62, 13);
            labelControlInposWebhookPassword.TabIndex = 11;
            labelControlInposWebhookPassword.Text = "Inpos şifresi:";
            // 
            // textEditInposWebhookIntegratorAppId
            // 
            textEditInposWebhookIntegratorAppId.Location = new System.Drawing.Point(129, 190);
            textEditInposWebhookIntegratorAppId.Margin = new Padding(3, 2, 3, 2);
            textEditInposWebhookIntegratorAppId.Name = "textEditInposWebhookIntegratorAppId";
            textEditInposWebhookIntegratorAppId.Size = new System.Drawing.Size(257, 20);
            textEditInposWebhookIntegratorAppId.TabIndex = 14;
            // 
            // labelControlInposWebhookIntegratorAppId
            // 
            labelControlInposWebhookIntegratorAppId.Location = new System.Drawing.Point(17, 193);
            labelControlInposWebhookIntegratorAppId.Margin = new Padding(3, 2, 3, 2);
            labelControlInposWebhookIntegratorAppId.Name = "labelControlInposWebhookIntegratorAppId";
            labelControlInposWebhookIntegratorAppId.Size = new System.Drawing.Size(131, 13);
            labelControlInposWebhookIntegratorAppId.TabIndex = 13;
            labelControlInposWebhookIntegratorAppId.Text = "Entegratör uygulama kodu:";
            // 
            // textEditInposWebhookTaxPayerNo
            // 
            textEditInposWebhookTaxPayerNo.Location = new System.Drawing.Point(129, 213);
            textEditInposWebhookTaxPayerNo.Margin = new Padding(3, 2, 3, 2);
            textEditInposWebhookTaxPayerNo.Name = "textEditInposWebhookTaxPayerNo";
            textEditInposWebhookTaxPayerNo.Size = new System.Drawing.Size(171, 20);
            textEditInposWebhookTaxPayerNo.TabIndex = 16;
            // 
            // labelControlInposWebhookTaxPayerNo
            // 
            labelControlInposWebhookTaxPayerNo.Location = new System.Drawing.Point(17, 215);
            labelControlInposWebhookTaxPayerNo.Margin = new Padding(3, 2, 3, 2);
            labelControlInposWebhookTaxPayerNo.Name = "labelControlInposWebhookTaxPayerNo";
            labelControlInposWebhookTaxPayerNo.Size = new System.Drawing.Size(74, 13);
            labelControlInposWebhookTaxPayerNo.TabIndex = 15;
            labelControlInposWebhookTaxPayerNo.Text = "Vergi numarası:";
            // 
            // textEditInposWebhookTaxPayerTitle
            // 
            textEditInposWebhookTaxPayerTitle.Location = new System.Drawing.Point(129, 236);
            textEditInposWebhookTaxPayerTitle.Margin = new Padding(3, 2, 3, 2);
            textEditInposWebhookTaxPayerTitle.Name = "textEditInposWebhookTaxPayerTitle";
            textEditInposWebhookTaxPayerTitle.Size = new System.Drawing.Size(429, 20);
            textEditInposWebhookTaxPayerTitle.TabIndex = 18;
            // 
            // labelControlInposWebhookTaxPayerTitle
            // 
            labelControlInposWebhookTaxPayerTitle.Location = new System.Drawing.Point(17, 238);
            labelControlInposWebhookTaxPayerTitle.Margin = new Padding(3, 2, 3, 2);
            labelControlInposWebhookTaxPayerTitle.Name = "labelControlInposWebhookTaxPayerTitle";
            labelControlInposWebhookTaxPayerTitle.Size = new System.Drawing.Size(65, 13);
            labelControlInposWebhookTaxPayerTitle.TabIndex = 17;
            labelControlInposWebhookTaxPayerTitle.Text = "Firma unvanı:";
            // 
            // checkEditInposAcikAdisyonServisiAktif
            // 
            checkEditInposAcikAdisyonServisiAktif.Location = new System.Drawing.Point(17, 271);
            checkEditInposAcikAdisyonServisiAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditInposAcikAdisyonServisiAktif.Name = "checkEditInposAcikAdisyonServisiAktif";
            checkEditInposAcikAdisyonServisiAktif.Properties.Caption = "Inpos adisyon eşleme servisi aktif";
            checkEditInposAcikAdisyonServisiAktif.Size = new System.Drawing.Size(197, 20);
            checkEditInposAcikAdisyonServisiAktif.TabIndex = 19;
            // 
            // textEditInposAcikAdisyonServisiSaniye
            // 
            textEditInposAcikAdisyonServisiSaniye.Location = new System.Drawing.Point(214, 271);
            textEditInposAcikAdisyonServisiSaniye.Margin = new Padding(3, 2, 3, 2);
            textEditInposAcikAdisyonServisiSaniye.Name = "textEditInposAcikAdisyonServisiSaniye";
            textEditInposAcikAdisyonServisiSaniye.Size = new System.Drawing.Size(51, 20);
            textEditInposAcikAdisyonServisiSaniye.TabIndex = 20;
            // 
            // labelControlInposAcikAdisyonServisiSaniye
            // 
            labelControlInposAcikAdisyonServisiSaniye.Location = new System.Drawing.Point(271, 274);
            labelControlInposAcikAdisyonServisiSaniye.Margin = new Padding(3, 2, 3, 2);
            labelControlInposAcikAdisyonServisiSaniye.Name = "labelControlInposAcikAdisyonServisiSaniye";
            labelControlInposAcikAdisyonServisiSaniye.Size = new System.Drawing.Size(115, 13);
            labelControlInposAcikAdisyonServisiSaniye.TabIndex = 14;
            labelControlInposAcikAdisyonServisiSaniye.Text = "sn - Inpos eşleme süresi";
            // 
            // textEditInposOpenRepushRemoteCheckDelaySeconds
            // 
            textEditInposOpenRepushRemoteCheckDelaySeconds.Location = new System.Drawing.Point(214, 294);
            textEditInposOpenRepushRemoteCheckDelaySeconds.Margin = new Padding(3, 2, 3, 2);
            textEditInposOpenRepushRemoteCheckDelaySeconds.Name = "textEditInposOpenRepushRemoteCheckDelaySeconds";
            textEditInposOpenRepushRemoteCheckDelaySeconds.Size = new System.Drawing.Size(51, 20);
            textEditInposOpenRepushRemoteCheckDelaySeconds.TabIndex = 21;
            // 
            // labelControlInposOpenRepushRemoteCheckDelaySeconds
            // 
            labelControlInposOpenRepushRemoteCheckDelaySeconds.Location = new System.Drawing.Point(271, 297);
            labelControlInposOpenRepushRemoteCheckDelaySeconds.Margin = new Padding(3, 2, 3, 2);
            labelControlInposOpenRepushRemoteCheckDelaySeconds.Name = "labelControlInposOpenRepushRemoteCheckDelaySeconds";
            labelControlInposOpenRepushRemoteCheckDelaySeconds.Size = new System.Drawing.Size(111, 13);
            labelControlInposOpenRepushRemoteCheckDelaySeconds.TabIndex = 22;
            labelControlInposOpenRepushRemoteCheckDelaySeconds.Text = "sn - Uzak kontrol aralığı";
            // 
            // checkEditInposHealthBotAktif
            // 
            checkEditInposHealthBotAktif.Location = new System.Drawing.Point(17, 318);
            checkEditInposHealthBotAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditInposHealthBotAktif.Name = "checkEditInposHealthBotAktif";
            checkEditInposHealthBotAktif.Properties.Caption = "Inpos bağlantı kontrolü aktif";
            checkEditInposHealthBotAktif.Size = new System.Drawing.Size(197, 20);
            checkEditInposHealthBotAktif.TabIndex = 23;
            // 
            // groupControlSql
            // 
            groupControlSql.Controls.Add(simpleButtonYeniVeritabani);
            groupControlSql.Controls.Add(simpleButtonVeritabaniSec);
            groupControlSql.Controls.Add(simpleButtonTest);
            groupControlSql.Controls.Add(simpleButtonDbGuncelle);
            groupControlSql.Controls.Add(labelControl6Sql);
            groupControlSql.Controls.Add(textEditSqlDatabaseSistem);
            groupControlSql.Controls.Add(labelControl5);
            groupControlSql.Controls.Add(labelControl4);
            groupControlSql.Controls.Add(labelControl3);
            groupControlSql.Controls.Add(labelControl2);
            groupControlSql.Controls.Add(labelControl1);
            groupControlSql.Controls.Add(checkEditWindowsAuth);
            groupControlSql.Controls.Add(textEditTimeout);
            groupControlSql.Controls.Add(textEditSqlPassword);
            groupControlSql.Controls.Add(textEditSqlUser);
            groupControlSql.Controls.Add(textEditSqlDatabase);
            groupControlSql.Controls.Add(textEditSqlServer);
            groupControlSql.Dock = DockStyle.Fill;
            groupControlSql.Location = new System.Drawing.Point(0, 0);
            groupControlSql.Margin = new Padding(3, 2, 3, 2);
            groupControlSql.Name = "groupControlSql";
            groupControlSql.Size = new System.Drawing.Size(769, 503);
            groupControlSql.TabIndex = 0;
            groupControlSql.Text = "SQL Server Ayarları";
            // 
            // simpleButtonYeniVeritabani
            // 
            simpleButtonYeniVeritabani.Location = new System.Drawing.Point(401, 132);
            simpleButtonYeniVeritabani.Margin = new Padding(3, 2, 3, 2);
            simpleButtonYeniVeritabani.Name = "simpleButtonYeniVeritabani";
            simpleButtonYeniVeritabani.Size = new System.Drawing.Size(171, 24);
            simpleButtonYeniVeritabani.TabIndex = 13;
            simpleButtonYeniVeritabani.Text = "Yeni Veritabanı Oluştur";
            simpleButtonYeniVeritabani.Click += simpleButtonYeniVeritabani_Click;
            // 
            // simpleButtonVeritabaniSec
            // 
            simpleButtonVeritabaniSec.Location = new System.Drawing.Point(401, 102);
            simpleButtonVeritabaniSec.Margin = new Padding(3, 2, 3, 2);
            simpleButtonVeritabaniSec.Name = "simpleButtonVeritabaniSec";
            simpleButtonVeritabaniSec.Size = new System.Drawing.Size(171, 24);
            simpleButtonVeritabaniSec.TabIndex = 12;
            simpleButtonVeritabaniSec.Text = "Veritabanı Seç";
            simpleButtonVeritabaniSec.Click += simpleButtonVeritabaniSec_Click;
            // 
            // simpleButtonTest
            // 
            simpleButtonTest.Location = new System.Drawing.Point(401, 72);
            simpleButtonTest.Margin = new Padding(3, 2, 3, 2);
            simpleButtonTest.Name = "simpleButtonTest";
            simpleButtonTest.Size = new System.Drawing.Size(171, 24);
            simpleButtonTest.TabIndex = 11;
            simpleButtonTest.Text = "Bağlantıyı Test Et";
            simpleButtonTest.Click += simpleButtonTest_Click;
            // 
            // simpleButtonDbGuncelle
            // 
            simpleButtonDbGuncelle.Location = new System.Drawing.Point(401, 161);
            simpleButtonDbGuncelle.Margin = new Padding(3, 2, 3, 2);
            simpleButtonDbGuncelle.Name = "simpleButtonDbGuncelle";
            simpleButtonDbGuncelle.Size = new System.Drawing.Size(171, 24);
            simpleButtonDbGuncelle.TabIndex = 14;
            simpleButtonDbGuncelle.Text = "Veritabanı Güncelle";
            simpleButtonDbGuncelle.Click += simpleButtonDbGuncelle_Click;
            // 
            // labelControl6Sql
            // 
            labelControl6Sql.Location = new System.Drawing.Point(305, 50);
            labelControl6Sql.Margin = new Padding(3, 2, 3, 2);
            labelControl6Sql.Name = "labelControl6Sql";
            labelControl6Sql.Size = new System.Drawing.Size(86, 13);
            labelControl6Sql.TabIndex = 11;
            labelControl6Sql.Text = "Sistem Veritabanı:";
            // 
            // textEditSqlDatabaseSistem
            // 
            textEditSqlDatabaseSistem.Location = new System.Drawing.Point(401, 47);
            textEditSqlDatabaseSistem.Margin = new Padding(3, 2, 3, 2);
            textEditSqlDatabaseSistem.Name = "textEditSqlDatabaseSistem";
            textEditSqlDatabaseSistem.Size = new System.Drawing.Size(171, 20);
            textEditSqlDatabaseSistem.TabIndex = 12;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(17, 118);
            labelControl5.Margin = new Padding(3, 2, 3, 2);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(64, 13);
            labelControl5.TabIndex = 10;
            labelControl5.Text = "Timeout (sn):";
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(17, 95);
            labelControl4.Margin = new Padding(3, 2, 3, 2);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(26, 13);
            labelControl4.TabIndex = 9;
            labelControl4.Text = "Şifre:";
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(17, 72);
            labelControl3.Margin = new Padding(3, 2, 3, 2);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(59, 13);
            labelControl3.TabIndex = 8;
            labelControl3.Text = "Kullanıcı Adı:";
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(17, 50);
            labelControl2.Margin = new Padding(3, 2, 3, 2);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(52, 13);
            labelControl2.TabIndex = 7;
            labelControl2.Text = "Veritabanı:";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(17, 27);
            labelControl1.Margin = new Padding(3, 2, 3, 2);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(58, 13);
            labelControl1.TabIndex = 6;
            labelControl1.Text = "SQL Server:";
            // 
            // checkEditWindowsAuth
            // 
            checkEditWindowsAuth.Location = new System.Drawing.Point(129, 138);
            checkEditWindowsAuth.Margin = new Padding(3, 2, 3, 2);
            checkEditWindowsAuth.Name = "checkEditWindowsAuth";
            checkEditWindowsAuth.Properties.Caption = "Windows Kimlik Doğrulaması Kullan";
            checkEditWindowsAuth.Size = new System.Drawing.Size(214, 20);
            checkEditWindowsAuth.TabIndex = 5;
            checkEditWindowsAuth.CheckedChanged += checkEditWindowsAuth_CheckedChanged;
            // 
            // textEditTimeout
            // 
            textEditTimeout.Location = new System.Drawing.Point(129, 115);
            textEditTimeout.Margin = new Padding(3, 2, 3, 2);
            textEditTimeout.Name = "textEditTimeout";
            textEditTimeout.Size = new System.Drawing.Size(171, 20);
            textEditTimeout.TabIndex = 4;
            // 
            // textEditSqlPassword
            // 
            textEditSqlPassword.Location = new System.Drawing.Point(129, 93);
            textEditSqlPassword.Margin = new Padding(3, 2, 3, 2);
            textEditSqlPassword.Name = "textEditSqlPassword";
            textEditSqlPassword.Properties.PasswordChar = '*';
            textEditSqlPassword.Size = new System.Drawing.Size(171, 20);
            textEditSqlPassword.TabIndex = 3;
            // 
            // textEditSqlUser
            // 
            textEditSqlUser.Location = new System.Drawing.Point(129, 70);
            textEditSqlUser.Margin = new Padding(3, 2, 3, 2);
            textEditSqlUser.Name = "textEditSqlUser";
            textEditSqlUser.Size = new System.Drawing.Size(171, 20);
            textEditSqlUser.TabIndex = 2;
            // 
            // textEditSqlDatabase
            // 
            textEditSqlDatabase.Location = new System.Drawing.Point(129, 47);
            textEditSqlDatabase.Margin = new Padding(3, 2, 3, 2);
            textEditSqlDatabase.Name = "textEditSqlDatabase";
            textEditSqlDatabase.Size = new System.Drawing.Size(171, 20);
            textEditSqlDatabase.TabIndex = 1;
            // 
            // textEditSqlServer
            // 
            textEditSqlServer.Location = new System.Drawing.Point(129, 24);
            textEditSqlServer.Margin = new Padding(3, 2, 3, 2);
            textEditSqlServer.Name = "textEditSqlServer";
            textEditSqlServer.Size = new System.Drawing.Size(171, 20);
            textEditSqlServer.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            xtraTabControl1.Margin = new Padding(3, 2, 3, 2);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPageSql;
            xtraTabControl1.Size = new System.Drawing.Size(771, 528);
            xtraTabControl1.TabIndex = 0;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPageSql, xtraTabPageGenel, xtraTabPageSatis, xtraTabPageRestaurant, xtraTabPageInpos, xtraTabPageSabitAciklamalar, xtraTabPageNumaraSablonlari });
            // 
            // xtraTabPageSql
            // 
            xtraTabPageSql.Controls.Add(groupControlSql);
            xtraTabPageSql.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageSql.Name = "xtraTabPageSql";
            xtraTabPageSql.Size = new System.Drawing.Size(769, 503);
            xtraTabPageSql.Text = "SQL Ayarları";
            // 
            // xtraTabPageGenel
            // 
            xtraTabPageGenel.Controls.Add(groupControlSettings);
            xtraTabPageGenel.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageGenel.Name = "xtraTabPageGenel";
            xtraTabPageGenel.Size = new System.Drawing.Size(769, 503);
            xtraTabPageGenel.Text = "Genel Ayarlar";
            // 
            // groupControlSettings
            // 
            groupControlSettings.Controls.Add(labelControlOdemeAmbarKodu);
            groupControlSettings.Controls.Add(textEditOdemeAmbarKodu);
            groupControlSettings.Controls.Add(labelControlRetailService);
            groupControlSettings.Controls.Add(textEditRetailServiceEndpoint);
            groupControlSettings.Controls.Add(labelControl8);
            groupControlSettings.Controls.Add(labelControl7);
            groupControlSettings.Controls.Add(labelControl6);
            groupControlSettings.Controls.Add(textEditAmbarKodu);
            groupControlSettings.Controls.Add(textEditBolumNo);
            groupControlSettings.Controls.Add(textEditSirketNo);
            groupControlSettings.Controls.Add(checkEditOtoBilgiAlAktif);
            groupControlSettings.Controls.Add(labelControlOtoBilgiSure);
            groupControlSettings.Controls.Add(textEditOtoBilgiAlSuresi);
            groupControlSettings.Dock = DockStyle.Fill;
            groupControlSettings.Location = new System.Drawing.Point(0, 0);
            groupControlSettings.Margin = new Padding(3, 2, 3, 2);
            groupControlSettings.Name = "groupControlSettings";
            groupControlSettings.Size = new System.Drawing.Size(769, 503);
            groupControlSettings.TabIndex = 0;
            groupControlSettings.Text = "Genel Ayarlar";
            // 
            // labelControlOdemeAmbarKodu
            // 
            labelControlOdemeAmbarKodu.Location = new System.Drawing.Point(10, 95);
            labelControlOdemeAmbarKodu.Margin = new Padding(3, 2, 3, 2);
            labelControlOdemeAmbarKodu.Name = "labelControlOdemeAmbarKodu";
            labelControlOdemeAmbarKodu.Size = new System.Drawing.Size(99, 13);
            labelControlOdemeAmbarKodu.TabIndex = 9;
            labelControlOdemeAmbarKodu.Text = "Ödeme Ambar Kodu:";
            // 
            // textEditOdemeAmbarKodu
            // 
            textEditOdemeAmbarKodu.Location = new System.Drawing.Point(129, 93);
            textEditOdemeAmbarKodu.Margin = new Padding(3, 2, 3, 2);
            textEditOdemeAmbarKodu.Name = "textEditOdemeAmbarKodu";
            textEditOdemeAmbarKodu.Size = new System.Drawing.Size(171, 20);
            textEditOdemeAmbarKodu.TabIndex = 8;
            // 
            // labelControlRetailService
            // 
            labelControlRetailService.Location = new System.Drawing.Point(10, 118);
            labelControlRetailService.Margin = new Padding(3, 2, 3, 2);
            labelControlRetailService.Name = "labelControlRetailService";
            labelControlRetailService.Size = new System.Drawing.Size(111, 13);
            labelControlRetailService.TabIndex = 7;
            labelControlRetailService.Text = "RetailService Endpoint:";
            // 
            // textEditRetailServiceEndpoint
            // 
            textEditRetailServiceEndpoint.Location = new System.Drawing.Point(129, 115);
            textEditRetailServiceEndpoint.Margin = new Padding(3, 2, 3, 2);
            textEditRetailServiceEndpoint.Name = "textEditRetailServiceEndpoint";
            textEditRetailServiceEndpoint.Size = new System.Drawing.Size(429, 20);
            textEditRetailServiceEndpoint.TabIndex = 6;
            // 
            // labelControl8
            // 
            labelControl8.Location = new System.Drawing.Point(10, 72);
            labelControl8.Margin = new Padding(3, 2, 3, 2);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(62, 13);
            labelControl8.TabIndex = 5;
            labelControl8.Text = "Ambar Kodu:";
            // 
            // labelControl7
            // 
            labelControl7.Location = new System.Drawing.Point(10, 50);
            labelControl7.Margin = new Padding(3, 2, 3, 2);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(48, 13);
            labelControl7.TabIndex = 4;
            labelControl7.Text = "Bölüm No:";
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(10, 27);
            labelControl6.Margin = new Padding(3, 2, 3, 2);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(47, 13);
            labelControl6.TabIndex = 3;
            labelControl6.Text = "Şirket No:";
            // 
            // textEditAmbarKodu
            // 
            textEditAmbarKodu.Location = new System.Drawing.Point(129, 70);
            textEditAmbarKodu.Margin = new Padding(3, 2, 3, 2);
            textEditAmbarKodu.Name = "textEditAmbarKodu";
            textEditAmbarKodu.Size = new System.Drawing.Size(171, 20);
            textEditAmbarKodu.TabIndex = 2;
            // 
            // textEditBolumNo
            // 
            textEditBolumNo.Location = new System.Drawing.Point(129, 47);
            textEditBolumNo.Margin = new Padding(3, 2, 3, 2);
            textEditBolumNo.Name = "textEditBolumNo";
            textEditBolumNo.Size = new System.Drawing.Size(171, 20);
            textEditBolumNo.TabIndex = 1;
            // 
            // textEditSirketNo
            // 
            textEditSirketNo.Location = new System.Drawing.Point(129, 24);
            textEditSirketNo.Margin = new Padding(3, 2, 3, 2);
            textEditSirketNo.Name = "textEditSirketNo";
            textEditSirketNo.Size = new System.Drawing.Size(171, 20);
            textEditSirketNo.TabIndex = 0;
            // 
            // checkEditOtoBilgiAlAktif
            // 
            checkEditOtoBilgiAlAktif.Location = new System.Drawing.Point(129, 140);
            checkEditOtoBilgiAlAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditOtoBilgiAlAktif.Name = "checkEditOtoBilgiAlAktif";
            checkEditOtoBilgiAlAktif.Properties.Caption = "Verileri Otomatik Al (Sadece Değişenler)";
            checkEditOtoBilgiAlAktif.Size = new System.Drawing.Size(231, 20);
            checkEditOtoBilgiAlAktif.TabIndex = 19;
            // 
            // labelControlOtoBilgiSure
            // 
            labelControlOtoBilgiSure.Location = new System.Drawing.Point(10, 167);
            labelControlOtoBilgiSure.Margin = new Padding(3, 2, 3, 2);
            labelControlOtoBilgiSure.Name = "labelControlOtoBilgiSure";
            labelControlOtoBilgiSure.Size = new System.Drawing.Size(128, 13);
            labelControlOtoBilgiSure.TabIndex = 20;
            labelControlOtoBilgiSure.Text = "Oto. Bilgi Alma Süresi (Dk):";
            // 
            // textEditOtoBilgiAlSuresi
            // 
            textEditOtoBilgiAlSuresi.Location = new System.Drawing.Point(150, 164);
            textEditOtoBilgiAlSuresi.Margin = new Padding(3, 2, 3, 2);
            textEditOtoBilgiAlSuresi.Name = "textEditOtoBilgiAlSuresi";
            textEditOtoBilgiAlSuresi.Size = new System.Drawing.Size(86, 20);
            textEditOtoBilgiAlSuresi.TabIndex = 21;
            // 
            // xtraTabPageSatis
            // 
            xtraTabPageSatis.Controls.Add(groupControlGenel);
            xtraTabPageSatis.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageSatis.Name = "xtraTabPageSatis";
            xtraTabPageSatis.Size = new System.Drawing.Size(769, 503);
            xtraTabPageSatis.Text = "Satış Ayarları";
            // 
            // groupControlGenel
            // 
            groupControlGenel.Controls.Add(labelControlHizliSatisOtoKartLogoutSure);
            groupControlGenel.Controls.Add(textEditHizliSatisOtoKartLogoutSure);
            groupControlGenel.Controls.Add(checkEditHizliSatisOtoKartLogout);
            groupControlGenel.Controls.Add(checkEditTemizBilgiAlAktif);
            groupControlGenel.Controls.Add(checkEditHizliSatisYeniButonAktif);
            groupControlGenel.Controls.Add(checkEditSatisSilmeKartIzniAktif);
            groupControlGenel.Controls.Add(comboBoxEditOnTanimliDovizTipi);
            groupControlGenel.Controls.Add(labelControl19);
            groupControlGenel.Controls.Add(textEditOdemeEksikDuyarliligi);
            groupControlGenel.Controls.Add(labelControl18);
            groupControlGenel.Controls.Add(comboBoxEditYuvarlamaTipi);
            groupControlGenel.Controls.Add(labelControl17);
            groupControlGenel.Controls.Add(comboBoxEditLoginTipi);
            groupControlGenel.Controls.Add(labelControl16);
            groupControlGenel.Controls.Add(textEditMaxIndirimOrani);
            groupControlGenel.Controls.Add(labelControl15);
            groupControlGenel.Controls.Add(comboBoxEditHerSatisdaKartOkumaTipi);
            groupControlGenel.Controls.Add(labelControl14);
            groupControlGenel.Controls.Add(checkEditPerakendeOffLineAktif);
            groupControlGenel.Controls.Add(textEditTartiliUrunBaslangicBarkodu);
            groupControlGenel.Controls.Add(labelControl13);
            groupControlGenel.Controls.Add(checkEditVeresiyeYetkisi);
            groupControlGenel.Controls.Add(checkEditFiyatDegisimYetki);
            groupControlGenel.Controls.Add(textEditOnTanimliTLPos);
            groupControlGenel.Controls.Add(labelControl12);
            groupControlGenel.Controls.Add(textEditOnTanimliTLKasa);
            groupControlGenel.Controls.Add(labelControl11);
            groupControlGenel.Controls.Add(textEditOnTanimliCari);
            groupControlGenel.Controls.Add(labelControl10);
            groupControlGenel.Controls.Add(checkEditEkran2Aktif);
            groupControlGenel.Controls.Add(checkEditIadeAktif);
            groupControlGenel.Controls.Add(comboBoxEditSatisModu);
            groupControlGenel.Controls.Add(labelControl9);
            groupControlGenel.Dock = DockStyle.Fill;
            groupControlGenel.Location = new System.Drawing.Point(0, 0);
            groupControlGenel.Margin = new Padding(3, 2, 3, 2);
            groupControlGenel.Name = "groupControlGenel";
            groupControlGenel.Size = new System.Drawing.Size(769, 503);
            groupControlGenel.TabIndex = 0;
            groupControlGenel.Text = "Satış Ayarları";
            // 
            // labelControlHizliSatisOtoKartLogoutSure
            // 
            labelControlHizliSatisOtoKartLogoutSure.Location = new System.Drawing.Point(195, 439);
            labelControlHizliSatisOtoKartLogoutSure.Margin = new Padding(3, 2, 3, 2);
            labelControlHizliSatisOtoKartLogoutSure.Name = "labelControlHizliSatisOtoKartLogoutSure";
            labelControlHizliSatisOtoKartLogoutSure.Size = new System.Drawing.Size(32, 13);
            labelControlHizliSatisOtoKartLogoutSure.TabIndex = 31;
            labelControlHizliSatisOtoKartLogoutSure.Text = "Saniye";
            // 
            // textEditHizliSatisOtoKartLogoutSure
            // 
            textEditHizliSatisOtoKartLogoutSure.Location = new System.Drawing.Point(261, 436);
            textEditHizliSatisOtoKartLogoutSure.Margin = new Padding(3, 2, 3, 2);
            textEditHizliSatisOtoKartLogoutSure.Name = "textEditHizliSatisOtoKartLogoutSure";
            textEditHizliSatisOtoKartLogoutSure.Size = new System.Drawing.Size(86, 20);
            textEditHizliSatisOtoKartLogoutSure.TabIndex = 30;
            // 
            // checkEditHizliSatisOtoKartLogout
            // 
            checkEditHizliSatisOtoKartLogout.Location = new System.Drawing.Point(175, 412);
            checkEditHizliSatisOtoKartLogout.Margin = new Padding(3, 2, 3, 2);
            checkEditHizliSatisOtoKartLogout.Name = "checkEditHizliSatisOtoKartLogout";
            checkEditHizliSatisOtoKartLogout.Properties.Caption = "Hızlı Satış: İşlem yoksa satıcı kartı okut";
            checkEditHizliSatisOtoKartLogout.Size = new System.Drawing.Size(291, 20);
            checkEditHizliSatisOtoKartLogout.TabIndex = 29;
            // 
            // checkEditTemizBilgiAlAktif
            // 
            checkEditTemizBilgiAlAktif.Location = new System.Drawing.Point(175, 389);
            checkEditTemizBilgiAlAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditTemizBilgiAlAktif.Name = "checkEditTemizBilgiAlAktif";
            checkEditTemizBilgiAlAktif.Properties.Caption = "Bilgi Al işleminde 'Temiz Bilgi Al' seçeneği aktif";
            checkEditTemizBilgiAlAktif.Size = new System.Drawing.Size(257, 20);
            checkEditTemizBilgiAlAktif.TabIndex = 29;
            checkEditTemizBilgiAlAktif.ToolTip = "Açıksa Bilgi Al işleminde \"Temiz Bilgi Al\" görünür. Bu seçenek, verileri temizleyip tam senkron başlatır.";
            // 
            // checkEditHizliSatisYeniButonAktif
            // 
            checkEditHizliSatisYeniButonAktif.Location = new System.Drawing.Point(175, 366);
            checkEditHizliSatisYeniButonAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditHizliSatisYeniButonAktif.Name = "checkEditHizliSatisYeniButonAktif";
            checkEditHizliSatisYeniButonAktif.Properties.Caption = "Hızlı Satış: 'Yeni' butonu aktif";
            checkEditHizliSatisYeniButonAktif.Size = new System.Drawing.Size(257, 20);
            checkEditHizliSatisYeniButonAktif.TabIndex = 28;
            // 
            // checkEditSatisSilmeKartIzniAktif
            // 
            checkEditSatisSilmeKartIzniAktif.Location = new System.Drawing.Point(175, 344);
            checkEditSatisSilmeKartIzniAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditSatisSilmeKartIzniAktif.Name = "checkEditSatisSilmeKartIzniAktif";
            checkEditSatisSilmeKartIzniAktif.Properties.Caption = "Ürün Silmede Satışçı Kartı Sorulsun (Açılış Kişisiyle Aynı Olmalı)";
            checkEditSatisSilmeKartIzniAktif.Size = new System.Drawing.Size(343, 20);
            checkEditSatisSilmeKartIzniAktif.TabIndex = 27;
            // 
            // comboBoxEditOnTanimliDovizTipi
            // 
            comboBoxEditOnTanimliDovizTipi.Location = new System.Drawing.Point(175, 321);
            comboBoxEditOnTanimliDovizTipi.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditOnTanimliDovizTipi.Name = "comboBoxEditOnTanimliDovizTipi";
            comboBoxEditOnTanimliDovizTipi.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditOnTanimliDovizTipi.Properties.Items.AddRange(new object[] { "1 - TRY", "2 - USD", "3 - EUR", "4 - SAR", "5 - GPP" });
            comboBoxEditOnTanimliDovizTipi.Size = new System.Drawing.Size(257, 20);
            comboBoxEditOnTanimliDovizTipi.TabIndex = 25;
            // 
            // labelControl19
            // 
            labelControl19.Location = new System.Drawing.Point(17, 323);
            labelControl19.Margin = new Padding(3, 2, 3, 2);
            labelControl19.Name = "labelControl19";
            labelControl19.Size = new System.Drawing.Size(101, 13);
            labelControl19.TabIndex = 26;
            labelControl19.Text = "Ön Tanımlı Döviz Tipi:";
            // 
            // textEditOdemeEksikDuyarliligi
            // 
            textEditOdemeEksikDuyarliligi.Location = new System.Drawing.Point(175, 298);
            textEditOdemeEksikDuyarliligi.Margin = new Padding(3, 2, 3, 2);
            textEditOdemeEksikDuyarliligi.Name = "textEditOdemeEksikDuyarliligi";
            textEditOdemeEksikDuyarliligi.Size = new System.Drawing.Size(171, 20);
            textEditOdemeEksikDuyarliligi.TabIndex = 23;
            // 
            // labelControl18
            // 
            labelControl18.Location = new System.Drawing.Point(17, 300);
            labelControl18.Margin = new Padding(3, 2, 3, 2);
            labelControl18.Name = "labelControl18";
            labelControl18.Size = new System.Drawing.Size(112, 13);
            labelControl18.TabIndex = 24;
            labelControl18.Text = "Ödeme Eksik Duyarlılığı:";
            // 
            // comboBoxEditYuvarlamaTipi
            // 
            comboBoxEditYuvarlamaTipi.Location = new System.Drawing.Point(175, 275);
            comboBoxEditYuvarlamaTipi.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditYuvarlamaTipi.Name = "comboBoxEditYuvarlamaTipi";
            comboBoxEditYuvarlamaTipi.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditYuvarlamaTipi.Properties.Items.AddRange(new object[] { "0 - Yuvarlama Yok", "1 - Yukarı 1 Hane Yuvarla Tam Sayı", "2 - Yukarı Virgülden Sonra 1 Hane Yuvarlar", "3 - Aşağı 1 Hane Yuvarla Tam Sayı", "4 - Aşağı Virgülden Sonra 1 Hane Yuvarlar" });
            comboBoxEditYuvarlamaTipi.Size = new System.Drawing.Size(257, 20);
            comboBoxEditYuvarlamaTipi.TabIndex = 21;
            // 
            // labelControl17
            // 
            labelControl17.Location = new System.Drawing.Point(17, 277);
            labelControl17.Margin = new Padding(3, 2, 3, 2);
            labelControl17.Name = "labelControl17";
            labelControl17.Size = new System.Drawing.Size(73, 13);
            labelControl17.TabIndex = 22;
            labelControl17.Text = "Yuvarlama Tipi:";
            // 
            // comboBoxEditLoginTipi
            // 
            comboBoxEditLoginTipi.Location = new System.Drawing.Point(175, 253);
            comboBoxEditLoginTipi.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditLoginTipi.Name = "comboBoxEditLoginTipi";
            comboBoxEditLoginTipi.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditLoginTipi.Properties.Items.AddRange(new object[] { "0 - Kart", "1 - Erp User" });
            comboBoxEditLoginTipi.Size = new System.Drawing.Size(257, 20);
            comboBoxEditLoginTipi.TabIndex = 19;
            // 
            // labelControl16
            // 
            labelControl16.Location = new System.Drawing.Point(17, 254);
            labelControl16.Margin = new Padding(3, 2, 3, 2);
            labelControl16.Name = "labelControl16";
            labelControl16.Size = new System.Drawing.Size(48, 13);
            labelControl16.TabIndex = 20;
            labelControl16.Text = "Login Tipi:";
            // 
            // textEditMaxIndirimOrani
            // 
            textEditMaxIndirimOrani.Location = new System.Drawing.Point(175, 230);
            textEditMaxIndirimOrani.Margin = new Padding(3, 2, 3, 2);
            textEditMaxIndirimOrani.Name = "textEditMaxIndirimOrani";
            textEditMaxIndirimOrani.Size = new System.Drawing.Size(171, 20);
            textEditMaxIndirimOrani.TabIndex = 17;
            // 
            // labelControl15
            // 
            labelControl15.Location = new System.Drawing.Point(17, 232);
            labelControl15.Margin = new Padding(3, 2, 3, 2);
            labelControl15.Name = "labelControl15";
            labelControl15.Size = new System.Drawing.Size(88, 13);
            labelControl15.TabIndex = 18;
            labelControl15.Text = "Max İndirim Oranı:";
            // 
            // comboBoxEditHerSatisdaKartOkumaTipi
            // 
            comboBoxEditHerSatisdaKartOkumaTipi.Location = new System.Drawing.Point(175, 207);
            comboBoxEditHerSatisdaKartOkumaTipi.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditHerSatisdaKartOkumaTipi.Name = "comboBoxEditHerSatisdaKartOkumaTipi";
            comboBoxEditHerSatisdaKartOkumaTipi.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditHerSatisdaKartOkumaTipi.Properties.Items.AddRange(new object[] { "0 - Kapalı", "1 - Açılışta", "2 - Kapanışta", "3 - Hem Açılış Hem Kapanış" });
            comboBoxEditHerSatisdaKartOkumaTipi.Size = new System.Drawing.Size(257, 20);
            comboBoxEditHerSatisdaKartOkumaTipi.TabIndex = 15;
            // 
            // labelControl14
            // 
            labelControl14.Location = new System.Drawing.Point(17, 209);
            labelControl14.Margin = new Padding(3, 2, 3, 2);
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new System.Drawing.Size(135, 13);
            labelControl14.TabIndex = 16;
            labelControl14.Text = "Her Satışta Kart Okuma Tipi:";
            // 
            // checkEditPerakendeOffLineAktif
            // 
            checkEditPerakendeOffLineAktif.Location = new System.Drawing.Point(175, 184);
            checkEditPerakendeOffLineAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditPerakendeOffLineAktif.Name = "checkEditPerakendeOffLineAktif";
            checkEditPerakendeOffLineAktif.Properties.Caption = "Perakende Offline Aktif";
            checkEditPerakendeOffLineAktif.Size = new System.Drawing.Size(154, 20);
            checkEditPerakendeOffLineAktif.TabIndex = 14;
            // 
            // textEditTartiliUrunBaslangicBarkodu
            // 
            textEditTartiliUrunBaslangicBarkodu.Location = new System.Drawing.Point(175, 162);
            textEditTartiliUrunBaslangicBarkodu.Margin = new Padding(3, 2, 3, 2);
            textEditTartiliUrunBaslangicBarkodu.Name = "textEditTartiliUrunBaslangicBarkodu";
            textEditTartiliUrunBaslangicBarkodu.Size = new System.Drawing.Size(171, 20);
            textEditTartiliUrunBaslangicBarkodu.TabIndex = 12;
            // 
            // labelControl13
            // 
            labelControl13.Location = new System.Drawing.Point(17, 163);
            labelControl13.Margin = new Padding(3, 2, 3, 2);
            labelControl13.Name = "labelControl13";
            labelControl13.Size = new System.Drawing.Size(145, 13);
            labelControl13.TabIndex = 13;
            labelControl13.Text = "Tartılı Ürün Başlangıç Barkodu:";
            // 
            // checkEditVeresiyeYetkisi
            // 
            checkEditVeresiyeYetkisi.Location = new System.Drawing.Point(312, 139);
            checkEditVeresiyeYetkisi.Margin = new Padding(3, 2, 3, 2);
            checkEditVeresiyeYetkisi.Name = "checkEditVeresiyeYetkisi";
            checkEditVeresiyeYetkisi.Properties.Caption = "Veresiye Yetkisi";
            checkEditVeresiyeYetkisi.Size = new System.Drawing.Size(103, 20);
            checkEditVeresiyeYetkisi.TabIndex = 11;
            // 
            // checkEditFiyatDegisimYetki
            // 
            checkEditFiyatDegisimYetki.Location = new System.Drawing.Point(175, 139);
            checkEditFiyatDegisimYetki.Margin = new Padding(3, 2, 3, 2);
            checkEditFiyatDegisimYetki.Name = "checkEditFiyatDegisimYetki";
            checkEditFiyatDegisimYetki.Properties.Caption = "Fiyat Değişim Yetki";
            checkEditFiyatDegisimYetki.Size = new System.Drawing.Size(129, 20);
            checkEditFiyatDegisimYetki.TabIndex = 10;
            // 
            // textEditOnTanimliTLPos
            // 
            textEditOnTanimliTLPos.Location = new System.Drawing.Point(175, 116);
            textEditOnTanimliTLPos.Margin = new Padding(3, 2, 3, 2);
            textEditOnTanimliTLPos.Name = "textEditOnTanimliTLPos";
            textEditOnTanimliTLPos.Size = new System.Drawing.Size(171, 20);
            textEditOnTanimliTLPos.TabIndex = 8;
            // 
            // labelControl12
            // 
            labelControl12.Location = new System.Drawing.Point(17, 118);
            labelControl12.Margin = new Padding(3, 2, 3, 2);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new System.Drawing.Size(87, 13);
            labelControl12.TabIndex = 9;
            labelControl12.Text = "Ön Tanımlı TL Pos:";
            // 
            // textEditOnTanimliTLKasa
            // 
            textEditOnTanimliTLKasa.Location = new System.Drawing.Point(175, 93);
            textEditOnTanimliTLKasa.Margin = new Padding(3, 2, 3, 2);
            textEditOnTanimliTLKasa.Name = "textEditOnTanimliTLKasa";
            textEditOnTanimliTLKasa.Size = new System.Drawing.Size(171, 20);
            textEditOnTanimliTLKasa.TabIndex = 6;
            // 
            // labelControl11
            // 
            labelControl11.Location = new System.Drawing.Point(17, 95);
            labelControl11.Margin = new Padding(3, 2, 3, 2);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(93, 13);
            labelControl11.TabIndex = 7;
            labelControl11.Text = "Ön Tanımlı TL Kasa:";
            // 
            // textEditOnTanimliCari
            // 
            textEditOnTanimliCari.Location = new System.Drawing.Point(175, 71);
            textEditOnTanimliCari.Margin = new Padding(3, 2, 3, 2);
            textEditOnTanimliCari.Name = "textEditOnTanimliCari";
            textEditOnTanimliCari.Size = new System.Drawing.Size(171, 20);
            textEditOnTanimliCari.TabIndex = 4;
            // 
            // labelControl10
            // 
            labelControl10.Location = new System.Drawing.Point(17, 72);
            labelControl10.Margin = new Padding(3, 2, 3, 2);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(75, 13);
            labelControl10.TabIndex = 5;
            labelControl10.Text = "Ön Tanımlı Cari:";
            // 
            // checkEditEkran2Aktif
            // 
            checkEditEkran2Aktif.Location = new System.Drawing.Point(269, 48);
            checkEditEkran2Aktif.Margin = new Padding(3, 2, 3, 2);
            checkEditEkran2Aktif.Name = "checkEditEkran2Aktif";
            checkEditEkran2Aktif.Properties.Caption = "Ekran2 Aktif";
            checkEditEkran2Aktif.Size = new System.Drawing.Size(86, 20);
            checkEditEkran2Aktif.TabIndex = 3;
            // 
            // checkEditIadeAktif
            // 
            checkEditIadeAktif.Location = new System.Drawing.Point(175, 48);
            checkEditIadeAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditIadeAktif.Name = "checkEditIadeAktif";
            checkEditIadeAktif.Properties.Caption = "Iade Aktif";
            checkEditIadeAktif.Size = new System.Drawing.Size(86, 20);
            checkEditIadeAktif.TabIndex = 2;
            // 
            // comboBoxEditSatisModu
            // 
            comboBoxEditSatisModu.Location = new System.Drawing.Point(175, 25);
            comboBoxEditSatisModu.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditSatisModu.Name = "comboBoxEditSatisModu";
            comboBoxEditSatisModu.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditSatisModu.Properties.Items.AddRange(new object[] { "1 - Dövizli Otel Marketi Tur vb Satışlar", "2 - Standart Eski Ekran", "3 - Yeni Ekran", "4 - Sadece Admin Yönetimi" });
            comboBoxEditSatisModu.Size = new System.Drawing.Size(257, 20);
            comboBoxEditSatisModu.TabIndex = 0;
            // 
            // labelControl9
            // 
            labelControl9.Location = new System.Drawing.Point(17, 27);
            labelControl9.Margin = new Padding(3, 2, 3, 2);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(56, 13);
            labelControl9.TabIndex = 1;
            labelControl9.Text = "Satış Modu:";
            // 
            // xtraTabPageRestaurant
            // 
            xtraTabPageRestaurant.Controls.Add(groupControlDiger);
            xtraTabPageRestaurant.Controls.Add(groupControlRestaurant);
            xtraTabPageRestaurant.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageRestaurant.Name = "xtraTabPageRestaurant";
            xtraTabPageRestaurant.Size = new System.Drawing.Size(769, 503);
            xtraTabPageRestaurant.Text = "Restoran ve Diğer";
            // 
            // groupControlDiger
            // 
            groupControlDiger.Controls.Add(checkEditSadeceFiyatGor);
            groupControlDiger.Controls.Add(textEditParaCekmeceYaziciAdi);
            groupControlDiger.Controls.Add(labelControl23);
            groupControlDiger.Controls.Add(textEditMerkezeGonderimGeriGun);
            groupControlDiger.Controls.Add(labelControlMerkezeGonderimGeriGun);
            groupControlDiger.Controls.Add(textEditMerkezeOtoGonderSuresi);
            groupControlDiger.Controls.Add(labelControl22);
            groupControlDiger.Controls.Add(textEditYazarKasaPosKoduOndeger);
            groupControlDiger.Controls.Add(labelControl21);
            groupControlDiger.Controls.Add(checkEditYazarKasaPosAktif);
            groupControlDiger.Dock = DockStyle.Fill;
            groupControlDiger.Location = new System.Drawing.Point(0, 268);
            groupControlDiger.Margin = new Padding(3, 2, 3, 2);
            groupControlDiger.Name = "groupControlDiger";
            groupControlDiger.Size = new System.Drawing.Size(769, 235);
            groupControlDiger.TabIndex = 1;
            groupControlDiger.Text = "Diğer Ayarlar";
            // 
            // checkEditSadeceFiyatGor
            // 
            checkEditSadeceFiyatGor.Location = new System.Drawing.Point(17, 138);
            checkEditSadeceFiyatGor.Margin = new Padding(3, 2, 3, 2);
            checkEditSadeceFiyatGor.Name = "checkEditSadeceFiyatGor";
            checkEditSadeceFiyatGor.Properties.Caption = "Sadece Fiyat Gör";
            checkEditSadeceFiyatGor.Size = new System.Drawing.Size(129, 20);
            checkEditSadeceFiyatGor.TabIndex = 8;
            // 
            // textEditParaCekmeceYaziciAdi
            // 
            textEditParaCekmeceYaziciAdi.Location = new System.Drawing.Point(180, 93);
            textEditParaCekmeceYaziciAdi.Margin = new Padding(3, 2, 3, 2);
            textEditParaCekmeceYaziciAdi.Name = "textEditParaCekmeceYaziciAdi";
            textEditParaCekmeceYaziciAdi.Size = new System.Drawing.Size(171, 20);
            textEditParaCekmeceYaziciAdi.TabIndex = 6;
            // 
            // labelControl23
            // 
            labelControl23.Location = new System.Drawing.Point(17, 95);
            labelControl23.Margin = new Padding(3, 2, 3, 2);
            labelControl23.Name = "labelControl23";
            labelControl23.Size = new System.Drawing.Size(119, 13);
            labelControl23.TabIndex = 7;
            labelControl23.Text = "Para Çekmece Yazıcı Adı:";
            // 
            // textEditMerkezeGonderimGeriGun
            // 
            textEditMerkezeGonderimGeriGun.Location = new System.Drawing.Point(180, 115);
            textEditMerkezeGonderimGeriGun.Margin = new Padding(3, 2, 3, 2);
            textEditMerkezeGonderimGeriGun.Name = "textEditMerkezeGonderimGeriGun";
            textEditMerkezeGonderimGeriGun.Properties.Mask.EditMask = "d";
            textEditMerkezeGonderimGeriGun.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textEditMerkezeGonderimGeriGun.Size = new System.Drawing.Size(171, 20);
            textEditMerkezeGonderimGeriGun.TabIndex = 9;
            // 
            // labelControlMerkezeGonderimGeriGun
            // 
            labelControlMerkezeGonderimGeriGun.Location = new System.Drawing.Point(17, 118);
            labelControlMerkezeGonderimGeriGun.Margin = new Padding(3, 2, 3, 2);
            labelControlMerkezeGonderimGeriGun.Name = "labelControlMerkezeGonderimGeriGun";
            labelControlMerkezeGonderimGeriGun.Size = new System.Drawing.Size(134, 13);
            labelControlMerkezeGonderimGeriGun.TabIndex = 10;
            labelControlMerkezeGonderimGeriGun.Text = "Bilgi Gönder Geri Gün Sayısı:";
            // 
            // textEditMerkezeOtoGonderSuresi
            // 
            textEditMerkezeOtoGonderSuresi.Location = new System.Drawing.Point(180, 70);
            textEditMerkezeOtoGonderSuresi.Margin = new Padding(3, 2, 3, 2);
            textEditMerkezeOtoGonderSuresi.Name = "textEditMerkezeOtoGonderSuresi";
            textEditMerkezeOtoGonderSuresi.Size = new System.Drawing.Size(171, 20);
            textEditMerkezeOtoGonderSuresi.TabIndex = 4;
            // 
            // labelControl22
            // 
            labelControl22.Location = new System.Drawing.Point(17, 72);
            labelControl22.Margin = new Padding(3, 2, 3, 2);
            labelControl22.Name = "labelControl22";
            labelControl22.Size = new System.Drawing.Size(135, 13);
            labelControl22.TabIndex = 5;
            labelControl22.Text = "Merkeze Oto Gönder Süresi:";
            // 
            // textEditYazarKasaPosKoduOndeger
            // 
            textEditYazarKasaPosKoduOndeger.Location = new System.Drawing.Point(180, 47);
            textEditYazarKasaPosKoduOndeger.Margin = new Padding(3, 2, 3, 2);
            textEditYazarKasaPosKoduOndeger.Name = "textEditYazarKasaPosKoduOndeger";
            textEditYazarKasaPosKoduOndeger.Size = new System.Drawing.Size(171, 20);
            textEditYazarKasaPosKoduOndeger.TabIndex = 2;
            // 
            // labelControl21
            // 
            labelControl21.Location = new System.Drawing.Point(17, 50);
            labelControl21.Margin = new Padding(3, 2, 3, 2);
            labelControl21.Name = "labelControl21";
            labelControl21.Size = new System.Drawing.Size(149, 13);
            labelControl21.TabIndex = 3;
            labelControl21.Text = "Yazar Kasa Pos Kodu Öndeğer:";
            // 
            // checkEditYazarKasaPosAktif
            // 
            checkEditYazarKasaPosAktif.Location = new System.Drawing.Point(17, 24);
            checkEditYazarKasaPosAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditYazarKasaPosAktif.Name = "checkEditYazarKasaPosAktif";
            checkEditYazarKasaPosAktif.Properties.Caption = "Yazar Kasa Pos Aktif";
            checkEditYazarKasaPosAktif.Size = new System.Drawing.Size(154, 20);
            checkEditYazarKasaPosAktif.TabIndex = 0;
            // 
            // groupControlRestaurant
            // 
            groupControlRestaurant.Controls.Add(checkEditHerMasadaGarsonSecilsin);
            groupControlRestaurant.Controls.Add(checkEditRestaurantPaketOdemeAktif);
            groupControlRestaurant.Controls.Add(checkEditRestaurantKisiVeGarsonSecimiAktif);
            groupControlRestaurant.Controls.Add(checkEditRestaurantYazdirmaServisiAktif);
            groupControlRestaurant.Controls.Add(checkEditRestaurantAltToplamlarGoster);
            groupControlRestaurant.Controls.Add(checkEditAdisyonMenuTamEkran);
            groupControlRestaurant.Controls.Add(checkEditRestaurantMutfagaYazdirSonraMasalaraDon);
            groupControlRestaurant.Controls.Add(checkEditRestaurantMasalaraDonunceGarsonCikisi);
            groupControlRestaurant.Controls.Add(labelControlRestaurantOtoLogoutSure);
            groupControlRestaurant.Controls.Add(textEditRestaurantOtoLogoutSure);
            groupControlRestaurant.Controls.Add(checkEditRestaurantOtoLogout);
            groupControlRestaurant.Controls.Add(comboBoxEditRestaurantKategoriTuru);
            groupControlRestaurant.Controls.Add(labelControl20);
            groupControlRestaurant.Controls.Add(checkEditRestaurantAktif);
            groupControlRestaurant.Controls.Add(checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif);
            groupControlRestaurant.Controls.Add(checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif);
            groupControlRestaurant.Dock = DockStyle.Top;
            groupControlRestaurant.Location = new System.Drawing.Point(0, 0);
            groupControlRestaurant.Margin = new Padding(3, 2, 3, 2);
            groupControlRestaurant.Name = "groupControlRestaurant";
            groupControlRestaurant.Size = new System.Drawing.Size(769, 268);
            groupControlRestaurant.TabIndex = 0;
            groupControlRestaurant.Text = "Restoran Ayarları";
            // 
            // checkEditHerMasadaGarsonSecilsin
            // 
            checkEditHerMasadaGarsonSecilsin.Location = new System.Drawing.Point(17, 115);
            checkEditHerMasadaGarsonSecilsin.Margin = new Padding(3, 2, 3, 2);
            checkEditHerMasadaGarsonSecilsin.Name = "checkEditHerMasadaGarsonSecilsin";
            checkEditHerMasadaGarsonSecilsin.Properties.Caption = "Her Masada Garson Seçilsin";
            checkEditHerMasadaGarsonSecilsin.Size = new System.Drawing.Size(214, 20);
            checkEditHerMasadaGarsonSecilsin.TabIndex = 6;
            // 
            // checkEditRestaurantPaketOdemeAktif
            // 
            checkEditRestaurantPaketOdemeAktif.Location = new System.Drawing.Point(257, 24);
            checkEditRestaurantPaketOdemeAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantPaketOdemeAktif.Name = "checkEditRestaurantPaketOdemeAktif";
            checkEditRestaurantPaketOdemeAktif.Properties.Caption = "Restoran Paket Odemesi Aktif";
            checkEditRestaurantPaketOdemeAktif.Size = new System.Drawing.Size(214, 20);
            checkEditRestaurantPaketOdemeAktif.TabIndex = 1;
            // 
            // checkEditRestaurantKisiVeGarsonSecimiAktif
            // 
            checkEditRestaurantKisiVeGarsonSecimiAktif.Location = new System.Drawing.Point(17, 93);
            checkEditRestaurantKisiVeGarsonSecimiAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantKisiVeGarsonSecimiAktif.Name = "checkEditRestaurantKisiVeGarsonSecimiAktif";
            checkEditRestaurantKisiVeGarsonSecimiAktif.Properties.Caption = "Restoran Kişi ve Garson Seçimi Aktif";
            checkEditRestaurantKisiVeGarsonSecimiAktif.Size = new System.Drawing.Size(214, 20);
            checkEditRestaurantKisiVeGarsonSecimiAktif.TabIndex = 5;
            // 
            // checkEditRestaurantYazdirmaServisiAktif
            // 
            checkEditRestaurantYazdirmaServisiAktif.Location = new System.Drawing.Point(17, 70);
            checkEditRestaurantYazdirmaServisiAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantYazdirmaServisiAktif.Name = "checkEditRestaurantYazdirmaServisiAktif";
            checkEditRestaurantYazdirmaServisiAktif.Properties.Caption = "Restoran Yazdırma Servisi Aktif";
            checkEditRestaurantYazdirmaServisiAktif.Size = new System.Drawing.Size(214, 20);
            checkEditRestaurantYazdirmaServisiAktif.TabIndex = 4;
            // 
            // checkEditRestaurantAltToplamlarGoster
            // 
            checkEditRestaurantAltToplamlarGoster.Location = new System.Drawing.Point(257, 70);
            checkEditRestaurantAltToplamlarGoster.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantAltToplamlarGoster.Name = "checkEditRestaurantAltToplamlarGoster";
            checkEditRestaurantAltToplamlarGoster.Properties.Caption = "Alt Toplamları Göster";
            checkEditRestaurantAltToplamlarGoster.Size = new System.Drawing.Size(214, 20);
            checkEditRestaurantAltToplamlarGoster.TabIndex = 7;
            // 
            // checkEditAdisyonMenuTamEkran
            // 
            checkEditAdisyonMenuTamEkran.Location = new System.Drawing.Point(257, 93);
            checkEditAdisyonMenuTamEkran.Margin = new Padding(3, 2, 3, 2);
            checkEditAdisyonMenuTamEkran.Name = "checkEditAdisyonMenuTamEkran";
            checkEditAdisyonMenuTamEkran.Properties.Caption = "Adisyon Menü Tam Ekran";
            checkEditAdisyonMenuTamEkran.Size = new System.Drawing.Size(214, 20);
            checkEditAdisyonMenuTamEkran.TabIndex = 8;
            // 
            // checkEditRestaurantMutfagaYazdirSonraMasalaraDon
            // 
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Location = new System.Drawing.Point(257, 115);
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Name = "checkEditRestaurantMutfagaYazdirSonraMasalaraDon";
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Properties.Caption = "Mutfağa Yazdırınca Masalara Dön";
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Size = new System.Drawing.Size(257, 20);
            checkEditRestaurantMutfagaYazdirSonraMasalaraDon.TabIndex = 9;
            // 
            // checkEditRestaurantMasalaraDonunceGarsonCikisi
            // 
            checkEditRestaurantMasalaraDonunceGarsonCikisi.Location = new System.Drawing.Point(257, 140);
            checkEditRestaurantMasalaraDonunceGarsonCikisi.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantMasalaraDonunceGarsonCikisi.Name = "checkEditRestaurantMasalaraDonunceGarsonCikisi";
            checkEditRestaurantMasalaraDonunceGarsonCikisi.Properties.Caption = "Masalara Dönünce Garson Çıkışı";
            checkEditRestaurantMasalaraDonunceGarsonCikisi.Size = new System.Drawing.Size(257, 20);
            checkEditRestaurantMasalaraDonunceGarsonCikisi.TabIndex = 10;
            // 
            // labelControlRestaurantOtoLogoutSure
            // 
            labelControlRestaurantOtoLogoutSure.Location = new System.Drawing.Point(17, 167);
            labelControlRestaurantOtoLogoutSure.Margin = new Padding(3, 2, 3, 2);
            labelControlRestaurantOtoLogoutSure.Name = "labelControlRestaurantOtoLogoutSure";
            labelControlRestaurantOtoLogoutSure.Size = new System.Drawing.Size(32, 13);
            labelControlRestaurantOtoLogoutSure.TabIndex = 13;
            labelControlRestaurantOtoLogoutSure.Text = "Saniye";
            // 
            // textEditRestaurantOtoLogoutSure
            // 
            textEditRestaurantOtoLogoutSure.Location = new System.Drawing.Point(150, 164);
            textEditRestaurantOtoLogoutSure.Margin = new Padding(3, 2, 3, 2);
            textEditRestaurantOtoLogoutSure.Name = "textEditRestaurantOtoLogoutSure";
            textEditRestaurantOtoLogoutSure.Size = new System.Drawing.Size(86, 20);
            textEditRestaurantOtoLogoutSure.TabIndex = 12;
            // 
            // checkEditRestaurantOtoLogout
            // 
            checkEditRestaurantOtoLogout.Location = new System.Drawing.Point(17, 140);
            checkEditRestaurantOtoLogout.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantOtoLogout.Name = "checkEditRestaurantOtoLogout";
            checkEditRestaurantOtoLogout.Properties.Caption = "Otomatik Logout (İşlem Yapılmazsa)";
            checkEditRestaurantOtoLogout.Size = new System.Drawing.Size(214, 20);
            checkEditRestaurantOtoLogout.TabIndex = 11;
            // 
            // comboBoxEditRestaurantKategoriTuru
            // 
            comboBoxEditRestaurantKategoriTuru.Location = new System.Drawing.Point(150, 49);
            comboBoxEditRestaurantKategoriTuru.Margin = new Padding(3, 2, 3, 2);
            comboBoxEditRestaurantKategoriTuru.Name = "comboBoxEditRestaurantKategoriTuru";
            comboBoxEditRestaurantKategoriTuru.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditRestaurantKategoriTuru.Properties.Items.AddRange(new object[] { "1 - Kategori", "2 - Alt Kategori", "3 - Grup" });
            comboBoxEditRestaurantKategoriTuru.Size = new System.Drawing.Size(257, 20);
            comboBoxEditRestaurantKategoriTuru.TabIndex = 2;
            // 
            // labelControl20
            // 
            labelControl20.Location = new System.Drawing.Point(17, 50);
            labelControl20.Margin = new Padding(3, 2, 3, 2);
            labelControl20.Name = "labelControl20";
            labelControl20.Size = new System.Drawing.Size(116, 13);
            labelControl20.TabIndex = 3;
            labelControl20.Text = "Restoran Kategori Türü:";
            // 
            // checkEditRestaurantAktif
            // 
            checkEditRestaurantAktif.Location = new System.Drawing.Point(17, 24);
            checkEditRestaurantAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantAktif.Name = "checkEditRestaurantAktif";
            checkEditRestaurantAktif.Properties.Caption = "Restoran Aktif";
            checkEditRestaurantAktif.Size = new System.Drawing.Size(129, 20);
            checkEditRestaurantAktif.TabIndex = 0;
            // 
            // checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif
            // 
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Location = new System.Drawing.Point(257, 164);
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Name = "checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif";
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Properties.Caption = "Ödenmez Satırlarda E-Adisyon Aktif";
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Size = new System.Drawing.Size(257, 20);
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.TabIndex = 14;
            checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.ToolTip = "Kapalıysa odenmez satiri olan adisyon normal satis fisi olarak devam eder, E-Adisyon olusturulmaz.";
            // 
            // checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif
            // 
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Location = new System.Drawing.Point(257, 185);
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Margin = new Padding(3, 2, 3, 2);
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Name = "checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif";
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Properties.Caption = "Ödenmez Satırlarda Sipariş API Aktif";
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Size = new System.Drawing.Size(257, 20);
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.TabIndex = 15;
            checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.ToolTip = "Kapaliysa odenmez satiri olan adisyon order/webhook API'ye gonderilmez; normal satis ve yazarkasa akisi devam eder.";
            // 
            // xtraTabPageSabitAciklamalar
            // 
            xtraTabPageSabitAciklamalar.Controls.Add(groupControlSabitAciklamalar);
            xtraTabPageSabitAciklamalar.Margin = new Padding(3, 2, 3, 2);
            xtraTabPageSabitAciklamalar.Name = "xtraTabPageSabitAciklamalar";
            xtraTabPageSabitAciklamalar.Size = new System.Drawing.Size(769, 503);
            xtraTabPageSabitAciklamalar.Text = "Sabit Açıklamalar";
            // 
            // groupControlSabitAciklamalar
            // 
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama1);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama1);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama2);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama2);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama3);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama3);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama4);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama4);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama5);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama5);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama6);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama6);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama7);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama7);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama8);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama8);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama9);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama9);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama10);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama10);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama11);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama11);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama12);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama12);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama13);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama13);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama14);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama14);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama15);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama15);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama16);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama16);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama17);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama17);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama18);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama18);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama19);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama19);
            groupControlSabitAciklamalar.Controls.Add(labelSabitAciklama20);
            groupControlSabitAciklamalar.Controls.Add(textEditSabitAciklama20);
            groupControlSabitAciklamalar.Dock = DockStyle.Fill;
            groupControlSabitAciklamalar.Location = new System.Drawing.Point(0, 0);
            groupControlSabitAciklamalar.Margin = new Padding(3, 2, 3, 2);
            groupControlSabitAciklamalar.Name = "groupControlSabitAciklamalar";
            groupControlSabitAciklamalar.Size = new System.Drawing.Size(769, 503);
            groupControlSabitAciklamalar.TabIndex = 0;
            groupControlSabitAciklamalar.Text = "Mutfak Sabit Açıklamaları";
            // 
            // labelSabitAciklama1
            // 
            labelSabitAciklama1.Location = new System.Drawing.Point(10, 32);
            labelSabitAciklama1.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama1.Name = "labelSabitAciklama1";
            labelSabitAciklama1.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama1.TabIndex = 1;
            labelSabitAciklama1.Text = "Şablon 1:";
            // 
            // textEditSabitAciklama1
            // 
            textEditSabitAciklama1.Location = new System.Drawing.Point(86, 30);
            textEditSabitAciklama1.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama1.Name = "textEditSabitAciklama1";
            textEditSabitAciklama1.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama1.TabIndex = 2;
            // 
            // labelSabitAciklama2
            // 
            labelSabitAciklama2.Location = new System.Drawing.Point(10, 59);
            labelSabitAciklama2.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama2.Name = "labelSabitAciklama2";
            labelSabitAciklama2.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama2.TabIndex = 1;
            labelSabitAciklama2.Text = "Şablon 2:";
            // 
            // textEditSabitAciklama2
            // 
            textEditSabitAciklama2.Location = new System.Drawing.Point(86, 57);
            textEditSabitAciklama2.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama2.Name = "textEditSabitAciklama2";
            textEditSabitAciklama2.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama2.TabIndex = 2;
            // 
            // labelSabitAciklama3
            // 
            labelSabitAciklama3.Location = new System.Drawing.Point(10, 86);
            labelSabitAciklama3.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama3.Name = "labelSabitAciklama3";
            labelSabitAciklama3.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama3.TabIndex = 1;
            labelSabitAciklama3.Text = "Şablon 3:";
            // 
            // textEditSabitAciklama3
            // 
            textEditSabitAciklama3.Location = new System.Drawing.Point(86, 84);
            textEditSabitAciklama3.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama3.Name = "textEditSabitAciklama3";
            textEditSabitAciklama3.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama3.TabIndex = 2;
            // 
            // labelSabitAciklama4
            // 
            labelSabitAciklama4.Location = new System.Drawing.Point(10, 113);
            labelSabitAciklama4.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama4.Name = "labelSabitAciklama4";
            labelSabitAciklama4.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama4.TabIndex = 1;
            labelSabitAciklama4.Text = "Şablon 4:";
            // 
            // textEditSabitAciklama4
            // 
            textEditSabitAciklama4.Location = new System.Drawing.Point(86, 110);
            textEditSabitAciklama4.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama4.Name = "textEditSabitAciklama4";
            textEditSabitAciklama4.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama4.TabIndex = 2;
            // 
            // labelSabitAciklama5
            // 
            labelSabitAciklama5.Location = new System.Drawing.Point(10, 140);
            labelSabitAciklama5.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama5.Name = "labelSabitAciklama5";
            labelSabitAciklama5.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama5.TabIndex = 1;
            labelSabitAciklama5.Text = "Şablon 5:";
            // 
            // textEditSabitAciklama5
            // 
            textEditSabitAciklama5.Location = new System.Drawing.Point(86, 137);
            textEditSabitAciklama5.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama5.Name = "textEditSabitAciklama5";
            textEditSabitAciklama5.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama5.TabIndex = 2;
            // 
            // labelSabitAciklama6
            // 
            labelSabitAciklama6.Location = new System.Drawing.Point(10, 167);
            labelSabitAciklama6.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama6.Name = "labelSabitAciklama6";
            labelSabitAciklama6.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama6.TabIndex = 1;
            labelSabitAciklama6.Text = "Şablon 6:";
            // 
            // textEditSabitAciklama6
            // 
            textEditSabitAciklama6.Location = new System.Drawing.Point(86, 164);
            textEditSabitAciklama6.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama6.Name = "textEditSabitAciklama6";
            textEditSabitAciklama6.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama6.TabIndex = 2;
            // 
            // labelSabitAciklama7
            // 
            labelSabitAciklama7.Location = new System.Drawing.Point(10, 193);
            labelSabitAciklama7.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama7.Name = "labelSabitAciklama7";
            labelSabitAciklama7.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama7.TabIndex = 1;
            labelSabitAciklama7.Text = "Şablon 7:";
            // 
            // textEditSabitAciklama7
            // 
            textEditSabitAciklama7.Location = new System.Drawing.Point(86, 191);
            textEditSabitAciklama7.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama7.Name = "textEditSabitAciklama7";
            textEditSabitAciklama7.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama7.TabIndex = 2;
            // 
            // labelSabitAciklama8
            // 
            labelSabitAciklama8.Location = new System.Drawing.Point(10, 220);
            labelSabitAciklama8.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama8.Name = "labelSabitAciklama8";
            labelSabitAciklama8.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama8.TabIndex = 1;
            labelSabitAciklama8.Text = "Şablon 8:";
            // 
            // textEditSabitAciklama8
            // 
            textEditSabitAciklama8.Location = new System.Drawing.Point(86, 218);
            textEditSabitAciklama8.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama8.Name = "textEditSabitAciklama8";
            textEditSabitAciklama8.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama8.TabIndex = 2;
            // 
            // labelSabitAciklama9
            // 
            labelSabitAciklama9.Location = new System.Drawing.Point(10, 247);
            labelSabitAciklama9.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama9.Name = "labelSabitAciklama9";
            labelSabitAciklama9.Size = new System.Drawing.Size(45, 13);
            labelSabitAciklama9.TabIndex = 1;
            labelSabitAciklama9.Text = "Şablon 9:";
            // 
            // textEditSabitAciklama9
            // 
            textEditSabitAciklama9.Location = new System.Drawing.Point(86, 245);
            textEditSabitAciklama9.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama9.Name = "textEditSabitAciklama9";
            textEditSabitAciklama9.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama9.TabIndex = 2;
            // 
            // labelSabitAciklama10
            // 
            labelSabitAciklama10.Location = new System.Drawing.Point(7, 274);
            labelSabitAciklama10.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama10.Name = "labelSabitAciklama10";
            labelSabitAciklama10.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama10.TabIndex = 1;
            labelSabitAciklama10.Text = "Şablon 10:";
            // 
            // textEditSabitAciklama10
            // 
            textEditSabitAciklama10.Location = new System.Drawing.Point(86, 274);
            textEditSabitAciklama10.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama10.Name = "textEditSabitAciklama10";
            textEditSabitAciklama10.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama10.TabIndex = 2;
            // 
            // labelSabitAciklama11
            // 
            labelSabitAciklama11.Location = new System.Drawing.Point(354, 32);
            labelSabitAciklama11.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama11.Name = "labelSabitAciklama11";
            labelSabitAciklama11.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama11.TabIndex = 1;
            labelSabitAciklama11.Text = "Şablon 11:";
            // 
            // textEditSabitAciklama11
            // 
            textEditSabitAciklama11.Location = new System.Drawing.Point(429, 30);
            textEditSabitAciklama11.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama11.Name = "textEditSabitAciklama11";
            textEditSabitAciklama11.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama11.TabIndex = 2;
            // 
            // labelSabitAciklama12
            // 
            labelSabitAciklama12.Location = new System.Drawing.Point(354, 59);
            labelSabitAciklama12.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama12.Name = "labelSabitAciklama12";
            labelSabitAciklama12.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama12.TabIndex = 1;
            labelSabitAciklama12.Text = "Şablon 12:";
            // 
            // textEditSabitAciklama12
            // 
            textEditSabitAciklama12.Location = new System.Drawing.Point(429, 57);
            textEditSabitAciklama12.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama12.Name = "textEditSabitAciklama12";
            textEditSabitAciklama12.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama12.TabIndex = 2;
            // 
            // labelSabitAciklama13
            // 
            labelSabitAciklama13.Location = new System.Drawing.Point(354, 86);
            labelSabitAciklama13.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama13.Name = "labelSabitAciklama13";
            labelSabitAciklama13.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama13.TabIndex = 1;
            labelSabitAciklama13.Text = "Şablon 13:";
            // 
            // textEditSabitAciklama13
            // 
            textEditSabitAciklama13.Location = new System.Drawing.Point(429, 84);
            textEditSabitAciklama13.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama13.Name = "textEditSabitAciklama13";
            textEditSabitAciklama13.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama13.TabIndex = 2;
            // 
            // labelSabitAciklama14
            // 
            labelSabitAciklama14.Location = new System.Drawing.Point(354, 113);
            labelSabitAciklama14.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama14.Name = "labelSabitAciklama14";
            labelSabitAciklama14.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama14.TabIndex = 1;
            labelSabitAciklama14.Text = "Şablon 14:";
            // 
            // textEditSabitAciklama14
            // 
            textEditSabitAciklama14.Location = new System.Drawing.Point(429, 110);
            textEditSabitAciklama14.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama14.Name = "textEditSabitAciklama14";
            textEditSabitAciklama14.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama14.TabIndex = 2;
            // 
            // labelSabitAciklama15
            // 
            labelSabitAciklama15.Location = new System.Drawing.Point(354, 140);
            labelSabitAciklama15.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama15.Name = "labelSabitAciklama15";
            labelSabitAciklama15.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama15.TabIndex = 1;
            labelSabitAciklama15.Text = "Şablon 15:";
            // 
            // textEditSabitAciklama15
            // 
            textEditSabitAciklama15.Location = new System.Drawing.Point(429, 137);
            textEditSabitAciklama15.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama15.Name = "textEditSabitAciklama15";
            textEditSabitAciklama15.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama15.TabIndex = 2;
            // 
            // labelSabitAciklama16
            // 
            labelSabitAciklama16.Location = new System.Drawing.Point(354, 167);
            labelSabitAciklama16.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama16.Name = "labelSabitAciklama16";
            labelSabitAciklama16.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama16.TabIndex = 1;
            labelSabitAciklama16.Text = "Şablon 16:";
            // 
            // textEditSabitAciklama16
            // 
            textEditSabitAciklama16.Location = new System.Drawing.Point(429, 164);
            textEditSabitAciklama16.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama16.Name = "textEditSabitAciklama16";
            textEditSabitAciklama16.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama16.TabIndex = 2;
            // 
            // labelSabitAciklama17
            // 
            labelSabitAciklama17.Location = new System.Drawing.Point(354, 193);
            labelSabitAciklama17.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama17.Name = "labelSabitAciklama17";
            labelSabitAciklama17.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama17.TabIndex = 1;
            labelSabitAciklama17.Text = "Şablon 17:";
            // 
            // textEditSabitAciklama17
            // 
            textEditSabitAciklama17.Location = new System.Drawing.Point(429, 191);
            textEditSabitAciklama17.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama17.Name = "textEditSabitAciklama17";
            textEditSabitAciklama17.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama17.TabIndex = 2;
            // 
            // labelSabitAciklama18
            // 
            labelSabitAciklama18.Location = new System.Drawing.Point(354, 220);
            labelSabitAciklama18.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama18.Name = "labelSabitAciklama18";
            labelSabitAciklama18.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama18.TabIndex = 1;
            labelSabitAciklama18.Text = "Şablon 18:";
            // 
            // textEditSabitAciklama18
            // 
            textEditSabitAciklama18.Location = new System.Drawing.Point(429, 218);
            textEditSabitAciklama18.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama18.Name = "textEditSabitAciklama18";
            textEditSabitAciklama18.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama18.TabIndex = 2;
            // 
            // labelSabitAciklama19
            // 
            labelSabitAciklama19.Location = new System.Drawing.Point(354, 247);
            labelSabitAciklama19.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama19.Name = "labelSabitAciklama19";
            labelSabitAciklama19.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama19.TabIndex = 1;
            labelSabitAciklama19.Text = "Şablon 19:";
            // 
            // textEditSabitAciklama19
            // 
            textEditSabitAciklama19.Location = new System.Drawing.Point(429, 245);
            textEditSabitAciklama19.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama19.Name = "textEditSabitAciklama19";
            textEditSabitAciklama19.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama19.TabIndex = 2;
            // 
            // labelSabitAciklama20
            // 
            labelSabitAciklama20.Location = new System.Drawing.Point(354, 274);
            labelSabitAciklama20.Margin = new Padding(3, 2, 3, 2);
            labelSabitAciklama20.Name = "labelSabitAciklama20";
            labelSabitAciklama20.Size = new System.Drawing.Size(51, 13);
            labelSabitAciklama20.TabIndex = 1;
            labelSabitAciklama20.Text = "Şablon 20:";
            // 
            // textEditSabitAciklama20
            // 
            textEditSabitAciklama20.Location = new System.Drawing.Point(429, 271);
            textEditSabitAciklama20.Margin = new Padding(3, 2, 3, 2);
            textEditSabitAciklama20.Name = "textEditSabitAciklama20";
            textEditSabitAciklama20.Size = new System.Drawing.Size(257, 20);
            textEditSabitAciklama20.TabIndex = 2;
            // 
            // FormAyarlar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(771, 528);
            Controls.Add(simpleButtonIptal);
            Controls.Add(simpleButtonKaydet);
            Controls.Add(xtraTabControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(3, 2, 3, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAyarlar";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Ayarlar - Admin";
            Load += FormAyarlar_Load;
            xtraTabPageNumaraSablonlari.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel1).EndInit();
            splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridNumara).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewNumara).EndInit();
            xtraTabPageInpos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControlInpos).EndInit();
            groupControlInpos.ResumeLayout(false);
            groupControlInpos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditOdemeServisiTuru.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditHuginOdemeAlAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditInposOdemeAlAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposGmp3UygulamaNo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposKdvKisimHaritasi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposKontrolMerkeziRefreshSaniye.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposAdisyonMenuRefreshSaniye.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookApiBaseUrl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookUsername.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookIntegratorAppId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookTaxPayerNo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposWebhookTaxPayerTitle.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditInposAcikAdisyonServisiAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposAcikAdisyonServisiSaniye.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditInposOpenRepushRemoteCheckDelaySeconds.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditInposHealthBotAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlSql).EndInit();
            groupControlSql.ResumeLayout(false);
            groupControlSql.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditSqlDatabaseSistem.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditWindowsAuth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditTimeout.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlUser.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlDatabase.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSqlServer.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPageSql.ResumeLayout(false);
            xtraTabPageGenel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControlSettings).EndInit();
            groupControlSettings.ResumeLayout(false);
            groupControlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditOdemeAmbarKodu.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditRetailServiceEndpoint.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditAmbarKodu.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditBolumNo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSirketNo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditOtoBilgiAlAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditOtoBilgiAlSuresi.Properties).EndInit();
            xtraTabPageSatis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControlGenel).EndInit();
            groupControlGenel.ResumeLayout(false);
            groupControlGenel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditHizliSatisOtoKartLogoutSure.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditHizliSatisOtoKartLogout.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditTemizBilgiAlAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditHizliSatisYeniButonAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditSatisSilmeKartIzniAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditOnTanimliDovizTipi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditOdemeEksikDuyarliligi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditYuvarlamaTipi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditLoginTipi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditMaxIndirimOrani.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditHerSatisdaKartOkumaTipi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditPerakendeOffLineAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditTartiliUrunBaslangicBarkodu.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditVeresiyeYetkisi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditFiyatDegisimYetki.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditOnTanimliTLPos.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditOnTanimliTLKasa.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditOnTanimliCari.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditEkran2Aktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditIadeAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditSatisModu.Properties).EndInit();
            xtraTabPageRestaurant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControlDiger).EndInit();
            groupControlDiger.ResumeLayout(false);
            groupControlDiger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditSadeceFiyatGor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditParaCekmeceYaziciAdi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditMerkezeGonderimGeriGun.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditMerkezeOtoGonderSuresi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditYazarKasaPosKoduOndeger.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditYazarKasaPosAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlRestaurant).EndInit();
            groupControlRestaurant.ResumeLayout(false);
            groupControlRestaurant.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditHerMasadaGarsonSecilsin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantPaketOdemeAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantKisiVeGarsonSecimiAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantYazdirmaServisiAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantAltToplamlarGoster.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditAdisyonMenuTamEkran.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantMutfagaYazdirSonraMasalaraDon.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantMasalaraDonunceGarsonCikisi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditRestaurantOtoLogoutSure.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantOtoLogout.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditRestaurantKategoriTuru.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantOdenmezAdisyonlardaEAdisyonAktif.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditRestaurantOdenmezAdisyonlardaSiparisApiAktif.Properties).EndInit();
            xtraTabPageSabitAciklamalar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControlSabitAciklamalar).EndInit();
            groupControlSabitAciklamalar.ResumeLayout(false);
            groupControlSabitAciklamalar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama6.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama7.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama8.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama9.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama10.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama11.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama12.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama13.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama14.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama15.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama16.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama17.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama18.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama19.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSabitAciklama20.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

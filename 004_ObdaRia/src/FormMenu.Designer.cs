namespace ObdaRia
{
    partial class FormMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMenu));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemsatis = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCariler = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGunsonu = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTeraziAktar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestaurantAdisyon = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestaurantPaket = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestaurantselfSatis = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestaurantBelgeler = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestaurantCariler = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOnlineOffline = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSonbilgiGondermeZamani = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSonbilgiAlmaZamani = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHuginMenu = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPosTanimlari = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestaurantOdemeTipleri = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemYazicilar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemYazdirmaGorevleri = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCariTahsialt = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemKullanicilar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMasaTanim = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDragover = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFiyatGor = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPaketMusteriler = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRezervasyonlar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGunSonuRaporu = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAdisyonlar = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOtomatikBilgiAlDurum = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOtomatikBilgiGonderDurum = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAdminYonetimi = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAdminPosMenu = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupTahsilat = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageRestaurant = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupAyarlar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupAdminPosMenu = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.ribbonPageGroupTest = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage5 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.backgroundWorkerBilgiGonder = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(35, 37, 35, 37);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonItemsatis,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItemCariler,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItemGunsonu,
            this.barButtonItemTeraziAktar,
            this.barButtonItemRestaurantAdisyon,
            this.barButtonItemRestaurantPaket,
            this.barButtonItemRestaurantselfSatis,
            this.barButtonItemRestaurantBelgeler,
            this.barButtonItemRestaurantCariler,
            this.barButtonItemOnlineOffline,
            this.barButtonItemSonbilgiGondermeZamani,
            this.barButtonItemSonbilgiAlmaZamani,
            this.barButtonItemHuginMenu,
            this.barButtonItemPosTanimlari,
            this.barButtonItemRestaurantOdemeTipleri,
            this.barButtonItemYazicilar,
            this.barButtonItemYazdirmaGorevleri,
            this.barButtonItemCariTahsialt,
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi,
            this.barButtonItemKullanicilar,
            this.barButtonItemMasaTanim,
            this.barButtonItemDragover,
            this.barButtonItemFiyatGor,
            this.barButtonItemPaketMusteriler,
            this.barButtonItemAdisyonlar,
            this.barButtonItemOtomatikBilgiAlDurum,
            this.barButtonItemOtomatikBilgiGonderDurum,
            this.barButtonItemAdminYonetimi,
            this.barButtonItemAdminPosMenu});
            this.ribbonControl1.LayoutVersion = "1.00";
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ribbonControl1.MaxItemId = 36;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsMenuMinWidth = 385;
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPageRestaurant,
            this.ribbonPage2,
            this.ribbonPage3});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1368, 172);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.Click += new System.EventHandler(this.ribbonControl1_Click);
            // 
            // barButtonItemsatis
            // 
            this.barButtonItemsatis.Caption = "Satış";
            this.barButtonItemsatis.Id = 1;
            this.barButtonItemsatis.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemsatis.ImageOptions.SvgImage")));
            this.barButtonItemsatis.Name = "barButtonItemsatis";
            this.barButtonItemsatis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "İade";
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem2.ImageOptions.SvgImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Malzemeler";
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem3.ImageOptions.SvgImage")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItemCariler
            // 
            this.barButtonItemCariler.Caption = "Cariler";
            this.barButtonItemCariler.Id = 4;
            this.barButtonItemCariler.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemCariler.ImageOptions.SvgImage")));
            this.barButtonItemCariler.Name = "barButtonItemCariler";
            this.barButtonItemCariler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCariler_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Ayarlar";
            this.barButtonItem4.Id = 5;
            this.barButtonItem4.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem4.ImageOptions.SvgImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Merkez Sunucudan Bilgi Al";
            this.barButtonItem5.Id = 6;
            this.barButtonItem5.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem5.ImageOptions.SvgImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Merkez Sunucuya Bilgi Gönder";
            this.barButtonItem6.Id = 7;
            this.barButtonItem6.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem6.ImageOptions.SvgImage")));
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItemGunsonu
            // 
            this.barButtonItemGunsonu.Caption = "Gün Sonu Bildirim";
            this.barButtonItemGunsonu.Id = 8;
            this.barButtonItemGunsonu.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemGunsonu.ImageOptions.SvgImage")));
            this.barButtonItemGunsonu.Name = "barButtonItemGunsonu";
            this.barButtonItemGunsonu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGunsonu_ItemClick);
            // 
            // barButtonItemTeraziAktar
            // 
            this.barButtonItemTeraziAktar.Caption = "Terazi Aktar";
            this.barButtonItemTeraziAktar.Id = 10;
            this.barButtonItemTeraziAktar.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemTeraziAktar.ImageOptions.SvgImage")));
            this.barButtonItemTeraziAktar.Name = "barButtonItemTeraziAktar";
            this.barButtonItemTeraziAktar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTeraziAktar_ItemClick);
            // 
            // barButtonItemRestaurantAdisyon
            // 
            this.barButtonItemRestaurantAdisyon.Caption = "Adisyon Masalar";
            this.barButtonItemRestaurantAdisyon.Id = 11;
            this.barButtonItemRestaurantAdisyon.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRestaurantAdisyon.ImageOptions.SvgImage")));
            this.barButtonItemRestaurantAdisyon.Name = "barButtonItemRestaurantAdisyon";
            this.barButtonItemRestaurantAdisyon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestaurantAdisyon_ItemClick);
            // 
            // barButtonItemRestaurantPaket
            // 
            this.barButtonItemRestaurantPaket.Caption = "Paket Servis";
            this.barButtonItemRestaurantPaket.Id = 12;
            this.barButtonItemRestaurantPaket.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRestaurantPaket.ImageOptions.SvgImage")));
            this.barButtonItemRestaurantPaket.Name = "barButtonItemRestaurantPaket";
            this.barButtonItemRestaurantPaket.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestaurantPaket_ItemClick);
            // 
            // barButtonItemRestaurantselfSatis
            // 
            this.barButtonItemRestaurantselfSatis.Caption = "Self Satış";
            this.barButtonItemRestaurantselfSatis.Id = 13;
            this.barButtonItemRestaurantselfSatis.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRestaurantselfSatis.ImageOptions.SvgImage")));
            this.barButtonItemRestaurantselfSatis.Name = "barButtonItemRestaurantselfSatis";
            this.barButtonItemRestaurantselfSatis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestaurantselfSatis_ItemClick);
            // 
            // barButtonItemRestaurantBelgeler
            // 
            this.barButtonItemRestaurantBelgeler.Caption = "Belgeler";
            this.barButtonItemRestaurantBelgeler.Id = 14;
            this.barButtonItemRestaurantBelgeler.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRestaurantBelgeler.ImageOptions.SvgImage")));
            this.barButtonItemRestaurantBelgeler.Name = "barButtonItemRestaurantBelgeler";
            this.barButtonItemRestaurantBelgeler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestaurantBelgeler_ItemClick);
            // 
            // barButtonItemRestaurantCariler
            // 
            this.barButtonItemRestaurantCariler.Caption = "Cariler";
            this.barButtonItemRestaurantCariler.Id = 15;
            this.barButtonItemRestaurantCariler.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRestaurantCariler.ImageOptions.SvgImage")));
            this.barButtonItemRestaurantCariler.Name = "barButtonItemRestaurantCariler";
            this.barButtonItemRestaurantCariler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestaurantCariler_ItemClick);
            // 
            // barButtonItemOnlineOffline
            // 
            this.barButtonItemOnlineOffline.Caption = "Durum :  Offline";
            this.barButtonItemOnlineOffline.Id = 16;
            this.barButtonItemOnlineOffline.Name = "barButtonItemOnlineOffline";
            // 
            // barButtonItemSonbilgiGondermeZamani
            // 
            this.barButtonItemSonbilgiGondermeZamani.Caption = "Son Bilgi Gönderme Zamanı : ";
            this.barButtonItemSonbilgiGondermeZamani.Id = 17;
            this.barButtonItemSonbilgiGondermeZamani.Name = "barButtonItemSonbilgiGondermeZamani";
            // 
            // barButtonItemSonbilgiAlmaZamani
            // 
            this.barButtonItemSonbilgiAlmaZamani.Caption = "Son Bilgi Alma Zamanı";
            this.barButtonItemSonbilgiAlmaZamani.Id = 18;
            this.barButtonItemSonbilgiAlmaZamani.Name = "barButtonItemSonbilgiAlmaZamani";
            // 
            // barButtonItemHuginMenu
            // 
            this.barButtonItemHuginMenu.Caption = "Ödeme Servisi";
            this.barButtonItemHuginMenu.Id = 19;
            this.barButtonItemHuginMenu.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemHuginMenu.ImageOptions.Image")));
            this.barButtonItemHuginMenu.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemHuginMenu.ImageOptions.LargeImage")));
            this.barButtonItemHuginMenu.Name = "barButtonItemHuginMenu";
            this.barButtonItemHuginMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHuginMenu_ItemClick);
            // 
            // barButtonItemPosTanimlari
            // 
            this.barButtonItemPosTanimlari.Caption = "Pos Tanımları";
            this.barButtonItemPosTanimlari.Id = 20;
            this.barButtonItemPosTanimlari.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemPosTanimlari.ImageOptions.Image")));
            this.barButtonItemPosTanimlari.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemPosTanimlari.ImageOptions.LargeImage")));
            this.barButtonItemPosTanimlari.Name = "barButtonItemPosTanimlari";
            this.barButtonItemPosTanimlari.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPosTanimlari_ItemClick);
            // 
            // barButtonItemRestaurantOdemeTipleri
            // 
            this.barButtonItemRestaurantOdemeTipleri.Caption = "Restaurant Ödeme Tipleri";
            this.barButtonItemRestaurantOdemeTipleri.Id = 32;
            this.barButtonItemRestaurantOdemeTipleri.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemRestaurantOdemeTipleri.ImageOptions.LargeImage")));
            this.barButtonItemRestaurantOdemeTipleri.Name = "barButtonItemRestaurantOdemeTipleri";
            this.barButtonItemRestaurantOdemeTipleri.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestaurantOdemeTipleri_ItemClick);
            // 
            // barButtonItemYazicilar
            // 
            this.barButtonItemYazicilar.Caption = "Yazıcılar";
            this.barButtonItemYazicilar.Id = 21;
            this.barButtonItemYazicilar.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemYazicilar.ImageOptions.SvgImage")));
            this.barButtonItemYazicilar.Name = "barButtonItemYazicilar";
            this.barButtonItemYazicilar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemYazicilar_ItemClick);
            // 
            // barButtonItemYazdirmaGorevleri
            // 
            this.barButtonItemYazdirmaGorevleri.Caption = "Yazdırma Görevleri";
            this.barButtonItemYazdirmaGorevleri.Id = 22;
            this.barButtonItemYazdirmaGorevleri.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemYazdirmaGorevleri.ImageOptions.SvgImage")));
            this.barButtonItemYazdirmaGorevleri.Name = "barButtonItemYazdirmaGorevleri";
            this.barButtonItemYazdirmaGorevleri.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemYazdirmaGorevleri_ItemClick);
            // 
            // barButtonItemCariTahsialt
            // 
            this.barButtonItemCariTahsialt.Caption = "Cari Hesap Tahsilat";
            this.barButtonItemCariTahsialt.Id = 23;
            this.barButtonItemCariTahsialt.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemCariTahsialt.ImageOptions.SvgImage")));
            this.barButtonItemCariTahsialt.Name = "barButtonItemCariTahsialt";
            this.barButtonItemCariTahsialt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCariTahsialt_ItemClick);
            // 
            // barButtonItemRestauratnAyarlarUrunMenuSecimi
            // 
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi.Caption = "Menü Seçimi";
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi.Id = 24;
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemRestauratnAyarlarUrunMenuSecimi.ImageOptions.SvgImage")));
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi.Name = "barButtonItemRestauratnAyarlarUrunMenuSecimi";
            this.barButtonItemRestauratnAyarlarUrunMenuSecimi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRestauratnAyarlarUrunMenuSecimi_ItemClick);
            // 
            // barButtonItemKullanicilar
            // 
            this.barButtonItemKullanicilar.Caption = "Kullanıcılar";
            this.barButtonItemKullanicilar.Id = 25;
            this.barButtonItemKullanicilar.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemKullanicilar.ImageOptions.SvgImage")));
            this.barButtonItemKullanicilar.Name = "barButtonItemKullanicilar";
            this.barButtonItemKullanicilar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemKullanicilar_ItemClick);
            // 
            // barButtonItemMasaTanim
            // 
            this.barButtonItemMasaTanim.Caption = "Masa Tanımlama";
            this.barButtonItemMasaTanim.Id = 26;
            this.barButtonItemMasaTanim.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemMasaTanim.ImageOptions.SvgImage")));
            this.barButtonItemMasaTanim.Name = "barButtonItemMasaTanim";
            this.barButtonItemMasaTanim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMasaTanim_ItemClick);
            // 
            // barButtonItemDragover
            // 
            this.barButtonItemDragover.Caption = "Darg Over Test";
            this.barButtonItemDragover.Id = 27;
            this.barButtonItemDragover.Name = "barButtonItemDragover";
            this.barButtonItemDragover.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDragover_ItemClick);
            // 
            // barButtonItemFiyatGor
            // 
            this.barButtonItemFiyatGor.Caption = "Fiyat Gör";
            this.barButtonItemFiyatGor.Id = 28;
            this.barButtonItemFiyatGor.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemFiyatGor.ImageOptions.SvgImage")));
            this.barButtonItemFiyatGor.Name = "barButtonItemFiyatGor";
            this.barButtonItemFiyatGor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFiyatGor_ItemClick);
            // 
            // barButtonItemPaketMusteriler
            // 
            this.barButtonItemPaketMusteriler.Caption = "Paket Müşterileri";
            this.barButtonItemPaketMusteriler.Id = 29;
            this.barButtonItemPaketMusteriler.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemPaketMusteriler.ImageOptions.SvgImage")));
            this.barButtonItemPaketMusteriler.Name = "barButtonItemPaketMusteriler";
            this.barButtonItemPaketMusteriler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPaketMusteriler_ItemClick);
            this.barButtonItemRezervasyonlar.Caption = "Rezervasyonlar";
            this.barButtonItemRezervasyonlar.Name = "barButtonItemRezervasyonlar";
            this.barButtonItemRezervasyonlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRezervasyonlar_ItemClick);
            this.barButtonItemGunSonuRaporu.Caption = "Gün Sonu Raporu";
            this.barButtonItemGunSonuRaporu.Name = "barButtonItemGunSonuRaporu";
            this.barButtonItemGunSonuRaporu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGunSonuRaporu_ItemClick);
            // 
            // barButtonItemAdisyonlar
            // 
            this.barButtonItemAdisyonlar.Caption = "Adisyon Listesi";
            this.barButtonItemAdisyonlar.Id = 30;
            this.barButtonItemAdisyonlar.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItemAdisyonlar.ImageOptions.SvgImage")));
            this.barButtonItemAdisyonlar.Name = "barButtonItemAdisyonlar";
            this.barButtonItemAdisyonlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdisyonlar_ItemClick);
            // 
            // barButtonItemOtomatikBilgiAlDurum
            // 
            this.barButtonItemOtomatikBilgiAlDurum.Caption = "Otomatik Bilgi Al : Kapalı";
            this.barButtonItemOtomatikBilgiAlDurum.Id = 31;
            this.barButtonItemOtomatikBilgiAlDurum.Name = "barButtonItemOtomatikBilgiAlDurum";
            // 
            // barButtonItemOtomatikBilgiGonderDurum
            // 
            this.barButtonItemOtomatikBilgiGonderDurum.Caption = "Oto Gonder: Hazirlaniyor";
            this.barButtonItemOtomatikBilgiGonderDurum.Id = 33;
            this.barButtonItemOtomatikBilgiGonderDurum.Name = "barButtonItemOtomatikBilgiGonderDurum";
            // 
            // barButtonItemAdminYonetimi
            // 
            this.barButtonItemAdminYonetimi.Caption = "Admin Yönetimi";
            this.barButtonItemAdminYonetimi.Id = 34;
            this.barButtonItemAdminYonetimi.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAdminYonetimi.ImageOptions.LargeImage")));
            this.barButtonItemAdminYonetimi.Name = "barButtonItemAdminYonetimi";
            this.barButtonItemAdminYonetimi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdminYonetimi_ItemClick);
            // 
            // barButtonItemAdminPosMenu
            // 
            this.barButtonItemAdminPosMenu.Caption = "Pos Menü";
            this.barButtonItemAdminPosMenu.Id = 35;
            this.barButtonItemAdminPosMenu.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAdminPosMenu.ImageOptions.Image")));
            this.barButtonItemAdminPosMenu.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAdminPosMenu.ImageOptions.LargeImage")));
            this.barButtonItemAdminPosMenu.Name = "barButtonItemAdminPosMenu";
            this.barButtonItemAdminPosMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemAdminPosMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdminPosMenu_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroupTahsilat,
            this.ribbonPageGroup14});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Genel Perakende";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemsatis);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Satış";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "İade";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonItemCariler);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Ana Kayıtlar";
            // 
            // ribbonPageGroupTahsilat
            // 
            this.ribbonPageGroupTahsilat.ItemLinks.Add(this.barButtonItemCariTahsialt);
            this.ribbonPageGroupTahsilat.Name = "ribbonPageGroupTahsilat";
            this.ribbonPageGroupTahsilat.Text = "Tahsilat";
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItemFiyatGor);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.Text = "Fiyat Gör";
            // 
            // ribbonPageRestaurant
            // 
            this.ribbonPageRestaurant.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup9,
            this.ribbonPageGroup10,
            this.ribbonPageGroup12,
            this.ribbonPageGroupAyarlar});
            this.ribbonPageRestaurant.Name = "ribbonPageRestaurant";
            this.ribbonPageRestaurant.Text = "Genel Restaurant";
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItemRestaurantAdisyon);
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItemRestaurantPaket);
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItemRestaurantselfSatis);
            this.ribbonPageGroup9.ItemLinks.Add(this.barButtonItemAdisyonlar);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.Text = "Satış";
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemRestaurantBelgeler);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemRestaurantCariler);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemPaketMusteriler);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemRezervasyonlar);
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItemGunSonuRaporu);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.Text = "Belgeler";
            // 
            // ribbonPageGroup12
            // 
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItemYazicilar);
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItemYazdirmaGorevleri);
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            this.ribbonPageGroup12.Text = "Yazdırma Servisi";
            // 
            // ribbonPageGroupAyarlar
            // 
            this.ribbonPageGroupAyarlar.ItemLinks.Add(this.barButtonItemRestauratnAyarlarUrunMenuSecimi);
            this.ribbonPageGroupAyarlar.ItemLinks.Add(this.barButtonItemMasaTanim);
            this.ribbonPageGroupAyarlar.Name = "ribbonPageGroupAyarlar";
            this.ribbonPageGroupAyarlar.Text = "Restaurant Ayarlar";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup4,
            this.ribbonPageGroup11,
            this.ribbonPageGroup13});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Ayarlar";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Genel Ayarlar";
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItemHuginMenu);
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItemPosTanimlari);
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItemRestaurantOdemeTipleri);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.Text = "Ödeme Servisi / POS";
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonItemKullanicilar);
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.Text = "Kullanıcı";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroup6,
            this.ribbonPageGroup7,
            this.ribbonPageGroup8,
            this.ribbonPageGroup15,
            this.ribbonPageGroupAdminPosMenu});
            this.ribbonPage3.Name = "ribbonPage3";
            this.ribbonPage3.Text = "Transfer";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Bilgi Al";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Bilgi Gönder";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItemGunsonu);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "Gün Sonu";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItemTeraziAktar);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.Text = "Terazi Aktarımı";
            // 
            // ribbonPageGroup15
            // 
            this.ribbonPageGroup15.ItemLinks.Add(this.barButtonItemAdminYonetimi);
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.Text = "Admin Yönetimi";
            // 
            // ribbonPageGroupAdminPosMenu
            // 
            this.ribbonPageGroupAdminPosMenu.ItemLinks.Add(this.barButtonItemPosTanimlari);
            this.ribbonPageGroupAdminPosMenu.ItemLinks.Add(this.barButtonItemAdminPosMenu);
            this.ribbonPageGroupAdminPosMenu.Name = "ribbonPageGroupAdminPosMenu";
            this.ribbonPageGroupAdminPosMenu.Text = "POS";
            this.ribbonPageGroupAdminPosMenu.Visible = false;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItemOnlineOffline);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItemOtomatikBilgiGonderDurum);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItemSonbilgiGondermeZamani);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItemSonbilgiAlmaZamani);
            this.ribbonStatusBar1.ItemLinks.Add(this.barButtonItemOtomatikBilgiAlDurum);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 833);
            this.ribbonStatusBar1.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1368, 32);
            // 
            // ribbonPageGroupTest
            // 
            this.ribbonPageGroupTest.ItemLinks.Add(this.barButtonItemDragover);
            this.ribbonPageGroupTest.Name = "ribbonPageGroupTest";
            this.ribbonPageGroupTest.Text = "Details";
            // 
            // ribbonPage5
            // 
            this.ribbonPage5.Name = "ribbonPage5";
            this.ribbonPage5.Text = "ribbonPage5";
            // 
            // backgroundWorkerBilgiGonder
            // 
            this.backgroundWorkerBilgiGonder.WorkerReportsProgress = true;
            this.backgroundWorkerBilgiGonder.WorkerSupportsCancellation = true;
            this.backgroundWorkerBilgiGonder.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerBilgiGonder_DoWork);
            this.backgroundWorkerBilgiGonder.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerBilgiGonder_ProgressChanged);
            this.backgroundWorkerBilgiGonder.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerBilgiGonder_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // FormMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1368, 865);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormMenu";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "IxdeRo -Hızlı Satış (Quantum Fast Sell )";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMenu_FormClosing);
            this.Load += new System.EventHandler(this.FormMenu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAdminPosMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemsatis;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCariler;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGunsonu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTeraziAktar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestaurantAdisyon;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestaurantPaket;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageRestaurant;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage5;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestaurantselfSatis;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestaurantBelgeler;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestaurantCariler;
        private System.ComponentModel.BackgroundWorker backgroundWorkerBilgiGonder;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOnlineOffline;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSonbilgiGondermeZamani;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSonbilgiAlmaZamani;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHuginMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPosTanimlari;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestaurantOdemeTipleri;
        private DevExpress.XtraBars.BarButtonItem barButtonItemYazicilar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemYazdirmaGorevleri;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTahsilat;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCariTahsialt;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRestauratnAyarlarUrunMenuSecimi;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAyarlar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKullanicilar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMasaTanim;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDragover;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTest;
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFiyatGor;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPaketMusteriler;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRezervasyonlar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGunSonuRaporu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdisyonlar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOtomatikBilgiAlDurum;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOtomatikBilgiGonderDurum;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdminYonetimi;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdminPosMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
    }
}

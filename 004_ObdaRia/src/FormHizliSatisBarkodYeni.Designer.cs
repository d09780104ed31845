using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodYeni
    {
        /// <summary>
        /// The quick-sale layout for a 1024x768 till: the sale header (customer, date, slip no,
        /// currency, payment code) on top, the product entry row under it, the basket grid on the
        /// left, totals / payments / per-currency totals on the right and the save row at the
        /// bottom. The general-discount panel (popupContainerControl1) floats over the basket and
        /// opens from the "İndirim" button.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            groupControlSataisBilgileri = new GroupControl();
            labelControl7 = new LabelControl();
            gridLookUpEditCariKodu = new GridLookUpEdit();
            gridView1 = new GridView();
            labelControl8 = new LabelControl();
            gridLookUpEditCariAdi = new GridLookUpEdit();
            gridView2 = new GridView();
            simpleButtonCariler = new SimpleButton();
            labelControl9 = new LabelControl();
            dateEditTarih = new DateEdit();
            labelControl10 = new LabelControl();
            textEditFisNo = new TextEdit();
            labelControl18 = new LabelControl();
            comboBoxEditDovizTuru = new ComboBoxEdit();
            labelControl5 = new LabelControl();
            comboBoxEditOdemekodu = new ComboBoxEdit();
            labelControl4 = new LabelControl();
            textEditGenelAciklama = new TextEdit();
            checkEditVeresiye = new CheckEdit();
            groupControlUrunBilgisi = new GroupControl();
            labelControl1 = new LabelControl();
            buttonEditMalzemeBarkod = new ButtonEdit();
            labelControl2 = new LabelControl();
            gridLookUpEditMalzemeAdi = new GridLookUpEdit();
            gridLookUpEdit1View = new GridView();
            simpleButtonMalzemeEkle = new SimpleButton();
            labelControl3 = new LabelControl();
            calcEditMiktar = new CalcEdit();
            labelControlBirimi = new LabelControl();
            labelControl6 = new LabelControl();
            calcEditFiyatDovizli = new CalcEdit();
            labelControlFiyat = new LabelControl();
            labelControl71 = new LabelControl();
            textEditSatirAciklama = new TextEdit();
            labelControlKalemToplam = new LabelControl();
            labelControlBarkodKodBilgi = new LabelControl();
            labelControlBilgi = new LabelControl();
            groupControl6 = new GroupControl();
            gridControlListe = new DevExpress.XtraGrid.GridControl();
            gridViewliste = new GridView();
            gridColumn1 = new GridColumn();
            gridColumn19 = new GridColumn();
            gridColumn8 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn5 = new GridColumn();
            gridColumn6 = new GridColumn();
            gridColumn7 = new GridColumn();
            gridColumn9 = new GridColumn();
            gridColumn10 = new GridColumn();
            gridColumn20 = new GridColumn();
            gridColumn22 = new GridColumn();
            gridColumn23 = new GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            repositoryItemCheckEdit2 = new RepositoryItemCheckEdit();
            repositoryItemComboBox1 = new RepositoryItemComboBox();
            simpleButtonKalemSil = new SimpleButton();
            simpleButton1 = new SimpleButton();
            simpleButtonIndirim = new SimpleButton();
            simpleButtonIndirimKaldir = new SimpleButton();
            popupContainerControl1 = new PopupContainerControl();
            labelControl70 = new LabelControl();
            textEditGenelIndOrani = new TextEdit();
            textEditGenelIndtutari = new TextEdit();
            checkEditGenelIndKdvDahil = new CheckEdit();
            labelControlGenelIndMaxOran = new LabelControl();
            labelControlGenelIndYardim = new LabelControl();
            simpleButtonGenelIndOk = new SimpleButton();
            simpleButtonGenelIndKapat = new SimpleButton();
            groupControl1 = new GroupControl();
            groupControl3 = new GroupControl();
            labelControl11 = new LabelControl();
            textEditBrutToplam = new TextEdit();
            labelControl12 = new LabelControl();
            textEditIndirimToplam = new TextEdit();
            labelControl13 = new LabelControl();
            textEditKdvToplam = new TextEdit();
            labelControl14 = new LabelControl();
            textEditGenelToplam = new TextEdit();
            labelControl15 = new LabelControl();
            textEditOdeme = new TextEdit();
            labelControl16 = new LabelControl();
            textEditKalan = new TextEdit();
            labelControlDovizTipi = new LabelControl();
            groupControl4 = new GroupControl();
            gridControlOdemeToplami = new DevExpress.XtraGrid.GridControl();
            gridViewOdemeToplemlari = new GridView();
            gridColumn12 = new GridColumn();
            gridColumn18 = new GridColumn();
            gridColumn14 = new GridColumn();
            gridColumn17 = new GridColumn();
            gridColumn24 = new GridColumn();
            gridColumn25 = new GridColumn();
            repositoryItemComboBox3 = new RepositoryItemComboBox();
            repositoryItemCheckEdit5 = new RepositoryItemCheckEdit();
            repositoryItemCheckEdit6 = new RepositoryItemCheckEdit();
            simpleButtonOdemesil = new SimpleButton();
            groupControl5 = new GroupControl();
            gridControlDovizTuruneGoreToplamlar = new DevExpress.XtraGrid.GridControl();
            gridViewDovizTuruneGoreToplamlar = new GridView();
            gridColumn11 = new GridColumn();
            gridColumn13 = new GridColumn();
            gridColumn21 = new GridColumn();
            gridColumn15 = new GridColumn();
            gridColumn16 = new GridColumn();
            repositoryItemComboBox2 = new RepositoryItemComboBox();
            repositoryItemCheckEdit3 = new RepositoryItemCheckEdit();
            repositoryItemCheckEdit4 = new RepositoryItemCheckEdit();
            simpleButtonKaydetYeni = new SimpleButton();
            simpleButtonYeni = new SimpleButton();
            labelControlKayitDurum = new LabelControl();
            timer1 = new Timer(components);
            SuspendLayout();

            Font fontBuyuk = new Font("Tahoma", 12F, FontStyle.Bold);
            Font fontOrta = new Font("Tahoma", 10F);
            // 
            // groupControlSataisBilgileri (customer, date, slip no, currency, payment code)
            // 
            groupControlSataisBilgileri.Location = new Point(0, 0);
            groupControlSataisBilgileri.Size = new Size(1024, 88);
            groupControlSataisBilgileri.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupControlSataisBilgileri.Name = "groupControlSataisBilgileri";
            groupControlSataisBilgileri.Text = "Satış Bilgileri";
            groupControlSataisBilgileri.Controls.AddRange(new Control[] { labelControl7, gridLookUpEditCariKodu, labelControl8, gridLookUpEditCariAdi, simpleButtonCariler,
                labelControl9, dateEditTarih, labelControl10, textEditFisNo, labelControl18, comboBoxEditDovizTuru, labelControl5, comboBoxEditOdemekodu,
                labelControl4, textEditGenelAciklama, checkEditVeresiye });
            Yerlestir(labelControl7, "labelControl7", "Cari Kodu", 8, 24, 70, 20);
            Yerlestir(gridLookUpEditCariKodu, "gridLookUpEditCariKodu", null, 80, 22, 130, 22);
            gridLookUpEditCariKodu.Properties.PopupView = gridView1;
            gridLookUpEditCariKodu.Properties.NullText = "";
            gridLookUpEditCariKodu.EditValueChanged += gridLookUpEditCariKodu_EditValueChanged;
            gridLookUpEditCariKodu.Enter += gridLookUpEditCariKodu_Enter;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ShowGroupPanel = false;
            Yerlestir(labelControl8, "labelControl8", "Cari Adı", 218, 24, 60, 20);
            Yerlestir(gridLookUpEditCariAdi, "gridLookUpEditCariAdi", null, 280, 22, 300, 22);
            gridLookUpEditCariAdi.Properties.PopupView = gridView2;
            gridLookUpEditCariAdi.Properties.NullText = "";
            gridLookUpEditCariAdi.EditValueChanged += gridLookUpEditCariAdi_EditValueChanged;
            gridLookUpEditCariAdi.Enter += gridLookUpEditCariAdi_Enter;
            gridView2.Name = "gridView2";
            gridView2.OptionsView.ShowGroupPanel = false;
            Yerlestir(simpleButtonCariler, "simpleButtonCariler", "Cariler", 586, 21, 80, 24);
            simpleButtonCariler.Click += simpleButtonCariler_Click;
            Yerlestir(labelControl9, "labelControl9", "Tarih", 680, 24, 40, 20);
            Yerlestir(dateEditTarih, "dateEditTarih", null, 722, 22, 150, 22);
            Yerlestir(labelControl10, "labelControl10", "Fiş No", 880, 24, 44, 20);
            Yerlestir(textEditFisNo, "textEditFisNo", null, 926, 22, 90, 22);
            textEditFisNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Yerlestir(labelControl18, "labelControl18", "Döviz", 8, 56, 70, 20);
            Yerlestir(comboBoxEditDovizTuru, "comboBoxEditDovizTuru", null, 80, 54, 80, 22);
            comboBoxEditDovizTuru.Properties.Items.AddRange(new object[] { "TRY", "USD", "EUR", "SAR", "GBP" });
            comboBoxEditDovizTuru.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEditDovizTuru.EditValueChanging += comboBoxEditDovizTuru_EditValueChanging;
            // The currency follows the payment code (comboBoxEditOdemekodu_SelectedIndexChanged) only.
            comboBoxEditDovizTuru.Enabled = false;
            Yerlestir(labelControl5, "labelControl5", "Ödeme Kodu", 168, 56, 76, 20);
            Yerlestir(comboBoxEditOdemekodu, "comboBoxEditOdemekodu", null, 246, 54, 120, 22);
            comboBoxEditOdemekodu.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEditOdemekodu.SelectedIndexChanged += comboBoxEditOdemekodu_SelectedIndexChanged;
            comboBoxEditOdemekodu.EditValueChanging += comboBoxEditOdemekodu_EditValueChanging;
            Yerlestir(labelControl4, "labelControl4", "Açıklama", 376, 56, 60, 20);
            Yerlestir(textEditGenelAciklama, "textEditGenelAciklama", null, 438, 54, 434, 22);
            Yerlestir(checkEditVeresiye, "checkEditVeresiye", null, 880, 54, 136, 22);
            checkEditVeresiye.Properties.Caption = "Veresiye";
            checkEditVeresiye.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // 
            // groupControlUrunBilgisi (barcode / product entry)
            // 
            groupControlUrunBilgisi.Location = new Point(0, 88);
            groupControlUrunBilgisi.Size = new Size(1024, 112);
            groupControlUrunBilgisi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupControlUrunBilgisi.Name = "groupControlUrunBilgisi";
            groupControlUrunBilgisi.Text = "Ürün Bilgisi";
            groupControlUrunBilgisi.Controls.AddRange(new Control[] { labelControl1, buttonEditMalzemeBarkod, labelControl2, gridLookUpEditMalzemeAdi, simpleButtonMalzemeEkle,
                labelControl3, calcEditMiktar, labelControlBirimi, labelControl6, calcEditFiyatDovizli, labelControlFiyat, labelControl71, textEditSatirAciklama,
                labelControlKalemToplam, labelControlBarkodKodBilgi, labelControlBilgi });
            Yerlestir(labelControl1, "labelControl1", "Barkod", 8, 28, 70, 22);
            labelControl1.Font = fontOrta;
            Yerlestir(buttonEditMalzemeBarkod, "buttonEditMalzemeBarkod", null, 80, 24, 250, 28);
            buttonEditMalzemeBarkod.Font = fontBuyuk;
            buttonEditMalzemeBarkod.TabIndex = 0;
            buttonEditMalzemeBarkod.KeyDown += buttonEditMalzemeBarkod_KeyDown;
            Yerlestir(labelControl2, "labelControl2", "Ürün", 340, 28, 40, 22);
            Yerlestir(gridLookUpEditMalzemeAdi, "gridLookUpEditMalzemeAdi", null, 382, 26, 400, 24);
            gridLookUpEditMalzemeAdi.Properties.PopupView = gridLookUpEdit1View;
            gridLookUpEditMalzemeAdi.Properties.NullText = "";
            gridLookUpEditMalzemeAdi.Enter += gridLookUpEditMalzemeAdi_Enter;
            gridLookUpEditMalzemeAdi.KeyDown += gridLookUpEditMalzemeAdi_KeyDown;
            gridLookUpEditMalzemeAdi.EditValueChanged += gridLookUpEditMalzemeAdi_EditValueChanged;
            gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            Yerlestir(simpleButtonMalzemeEkle, "simpleButtonMalzemeEkle", "Ekle", 790, 25, 80, 26);
            simpleButtonMalzemeEkle.Click += simpleButtonMalzemeEkle_Click;
            Yerlestir(labelControl3, "labelControl3", "Miktar", 8, 62, 70, 22);
            Yerlestir(calcEditMiktar, "calcEditMiktar", null, 80, 60, 90, 24);
            calcEditMiktar.KeyDown += calcEditMiktar_KeyDown;
            calcEditMiktar.EditValueChanged += calcEditMiktar_EditValueChanged;
            Yerlestir(labelControlBirimi, "labelControlBirimi", "", 174, 62, 50, 22);
            Yerlestir(labelControl6, "labelControl6", "Fiyat", 228, 62, 40, 22);
            Yerlestir(calcEditFiyatDovizli, "calcEditFiyatDovizli", null, 270, 60, 110, 24);
            calcEditFiyatDovizli.KeyDown += calcEditFiyatDovizli_KeyDown;
            calcEditFiyatDovizli.EditValueChanged += calcEditFiyatDovizli_EditValueChanged;
            Yerlestir(labelControlFiyat, "labelControlFiyat", "", 384, 62, 10, 22);
            Yerlestir(labelControl71, "labelControl71", "Satır Açıklama", 398, 62, 90, 22);
            // The line note box: its handlers keep the designer's first name (textEdit1).
            Yerlestir(textEditSatirAciklama, "textEditSatirAciklama", null, 490, 60, 292, 24);
            textEditSatirAciklama.KeyDown += textEdit1_KeyDown;
            textEditSatirAciklama.EditValueChanged += textEdit1_EditValueChanged;
            Yerlestir(labelControlKalemToplam, "labelControlKalemToplam", "TRY  0,00", 790, 60, 226, 26);
            labelControlKalemToplam.Font = fontBuyuk;
            Yerlestir(labelControlBarkodKodBilgi, "labelControlBarkodKodBilgi", "", 8, 90, 380, 18);
            Yerlestir(labelControlBilgi, "labelControlBilgi", "", 392, 90, 624, 18);
            labelControlBilgi.ForeColor = Color.DarkRed;
            labelControlBilgi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // groupControl6 (basket lines)
            // 
            groupControl6.Location = new Point(0, 200);
            groupControl6.Size = new Size(640, 486);
            groupControl6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupControl6.Name = "groupControl6";
            groupControl6.Text = "Satış Kalemleri";
            groupControl6.Controls.AddRange(new Control[] { popupContainerControl1, gridControlListe, simpleButtonKalemSil, simpleButton1, simpleButtonIndirim, simpleButtonIndirimKaldir });
            Yerlestir(gridControlListe, "gridControlListe", null, 4, 22, 632, 422);
            gridControlListe.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControlListe.MainView = gridViewliste;
            gridControlListe.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemCheckEdit2, repositoryItemComboBox1 });
            gridViewliste.GridControl = gridControlListe;
            gridViewliste.Name = "gridViewliste";
            gridViewliste.OptionsView.ShowGroupPanel = false;
            gridViewliste.Columns.AddRange(new GridColumn[] { gridColumn1, gridColumn19, gridColumn8, gridColumn4, gridColumn3, gridColumn2, gridColumn5, gridColumn6, gridColumn7, gridColumn9, gridColumn10, gridColumn20, gridColumn22, gridColumn23 });
            Kolon(gridColumn1, "gridColumn1", "MalzemeKodu", "Kodu", 0, 80, false);
            Kolon(gridColumn19, "gridColumn19", "MalzemeAdi", "Ürün Adı", 1, 190, false);
            Kolon(gridColumn8, "gridColumn8", "Barkodu", "Barkod", 2, 100, false);
            Kolon(gridColumn4, "gridColumn4", "Miktar", "Miktar", 3, 55, false);
            Kolon(gridColumn3, "gridColumn3", "Brm", "Birim", 4, 45, false);
            Kolon(gridColumn2, "gridColumn2", "DovBirimFiyat", "Fiyat", 5, 70, false);
            Kolon(gridColumn5, "gridColumn5", "Isk1", "İsk %", 6, 45, false);
            Kolon(gridColumn6, "gridColumn6", "DovIskTutari", "İndirim", 7, 60, false);
            Kolon(gridColumn7, "gridColumn7", "KdvOran", "KDV %", 8, 45, false);
            Kolon(gridColumn9, "gridColumn9", "DovKdvTutar", "KDV", 9, 60, false);
            Kolon(gridColumn10, "gridColumn10", "DovGenelTutar", "Tutar", 10, 80, false);
            Kolon(gridColumn20, "gridColumn20", "Aciklama", "Açıklama", 11, 120, true);
            Kolon(gridColumn22, "gridColumn22", "DovNetTutar", "Net", -1, 70, false);
            Kolon(gridColumn23, "gridColumn23", "Kur", "Kur", -1, 60, false);
            Yerlestir(simpleButtonKalemSil, "simpleButtonKalemSil", "Kalem Sil", 4, 450, 110, 32);
            // No piece holds a handler for simpleButton1, so it stays hidden (its place is kept).
            Yerlestir(simpleButton1, "simpleButton1", "", 118, 450, 120, 32);
            simpleButton1.Visible = false;
            Yerlestir(simpleButtonIndirim, "simpleButtonIndirim", "İndirim", 242, 450, 110, 32);
            Yerlestir(simpleButtonIndirimKaldir, "simpleButtonIndirimKaldir", "İndirimi Kaldır", 356, 450, 120, 32);
            foreach (SimpleButton b in new[] { simpleButtonKalemSil, simpleButton1, simpleButtonIndirim, simpleButtonIndirimKaldir })
                b.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            simpleButtonKalemSil.Click += simpleButtonKalemSil_Click;
            simpleButtonIndirim.Click += simpleButtonIndirim_Click;
            simpleButtonIndirimKaldir.Click += simpleButtonIndirimKaldir_Click;
            // 
            // popupContainerControl1 (general discount: rate or amount over the whole basket)
            // 
            popupContainerControl1.Location = new Point(150, 200);
            popupContainerControl1.Size = new Size(340, 190);
            popupContainerControl1.Name = "popupContainerControl1";
            popupContainerControl1.Controls.AddRange(new Control[] { labelControl70, textEditGenelIndOrani, textEditGenelIndtutari, checkEditGenelIndKdvDahil,
                labelControlGenelIndMaxOran, labelControlGenelIndYardim, simpleButtonGenelIndOk, simpleButtonGenelIndKapat });
            Yerlestir(labelControl70, "labelControl70", "Genel İndirim  (Oran %  /  Tutar)", 10, 10, 320, 20);
            labelControl70.Font = fontOrta;
            Yerlestir(textEditGenelIndOrani, "textEditGenelIndOrani", null, 10, 38, 150, 24);
            textEditGenelIndOrani.EditValueChanged += textEditGenelIndOrani_EditValueChanged;
            textEditGenelIndOrani.Enter += textEditGenelIndOrani_Enter;
            Yerlestir(textEditGenelIndtutari, "textEditGenelIndtutari", null, 176, 38, 150, 24);
            textEditGenelIndtutari.EditValueChanged += textEditGenelIndtutari_EditValueChanged;
            textEditGenelIndtutari.Enter += textEditGenelIndtutari_Enter;
            Yerlestir(checkEditGenelIndKdvDahil, "checkEditGenelIndKdvDahil", null, 10, 70, 200, 22);
            checkEditGenelIndKdvDahil.Properties.Caption = "Tutar KDV Dahil";
            checkEditGenelIndKdvDahil.CheckedChanged += checkEditGenelIndKdvDahil_CheckedChanged;
            Yerlestir(labelControlGenelIndMaxOran, "labelControlGenelIndMaxOran", "", 10, 98, 320, 18);
            Yerlestir(labelControlGenelIndYardim, "labelControlGenelIndYardim", "Oran ya da tutar giriniz; tutar orana çevrilir.", 10, 118, 320, 18);
            Yerlestir(simpleButtonGenelIndOk, "simpleButtonGenelIndOk", "Uygula", 10, 146, 150, 32);
            simpleButtonGenelIndOk.Click += simpleButtonGenelIndOk_Click;
            Yerlestir(simpleButtonGenelIndKapat, "simpleButtonGenelIndKapat", "Kapat", 176, 146, 150, 32);
            simpleButtonGenelIndKapat.Click += simpleButtonGenelIndKapat_Click;
            // 
            // groupControl1 (right column: totals, payments, per-currency totals)
            // 
            groupControl1.Location = new Point(640, 200);
            groupControl1.Size = new Size(384, 486);
            groupControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = "Tahsilat";
            groupControl1.Controls.AddRange(new Control[] { groupControl3, groupControl4, groupControl5 });
            Yerlestir(groupControl3, "groupControl3", "Toplamlar", 4, 22, 376, 170);
            groupControl3.Controls.AddRange(new Control[] { labelControl11, textEditBrutToplam, labelControl12, textEditIndirimToplam, labelControl13, textEditKdvToplam,
                labelControl14, textEditGenelToplam, labelControl15, textEditOdeme, labelControl16, textEditKalan, labelControlDovizTipi });
            Toplam(labelControl11, "labelControl11", "Brüt Toplam", textEditBrutToplam, "textEditBrutToplam", 8, 24);
            Toplam(labelControl12, "labelControl12", "İndirim", textEditIndirimToplam, "textEditIndirimToplam", 8, 52);
            Toplam(labelControl13, "labelControl13", "KDV", textEditKdvToplam, "textEditKdvToplam", 8, 80);
            Toplam(labelControl14, "labelControl14", "Genel Toplam", textEditGenelToplam, "textEditGenelToplam", 190, 24);
            Toplam(labelControl15, "labelControl15", "Ödenen", textEditOdeme, "textEditOdeme", 190, 52);
            Toplam(labelControl16, "labelControl16", "Kalan", textEditKalan, "textEditKalan", 190, 80);
            textEditGenelToplam.Font = fontBuyuk;
            textEditKalan.Font = fontBuyuk;
            Yerlestir(labelControlDovizTipi, "labelControlDovizTipi", "TRY", 190, 116, 176, 40);
            labelControlDovizTipi.Font = new Font("Tahoma", 20F, FontStyle.Bold);
            Yerlestir(groupControl4, "groupControl4", "Ödemeler", 4, 194, 376, 160);
            groupControl4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupControl4.Controls.AddRange(new Control[] { gridControlOdemeToplami, simpleButtonOdemesil });
            Yerlestir(gridControlOdemeToplami, "gridControlOdemeToplami", null, 4, 22, 368, 100);
            gridControlOdemeToplami.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControlOdemeToplami.MainView = gridViewOdemeToplemlari;
            gridControlOdemeToplami.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboBox3, repositoryItemCheckEdit5, repositoryItemCheckEdit6 });
            gridViewOdemeToplemlari.GridControl = gridControlOdemeToplami;
            gridViewOdemeToplemlari.Name = "gridViewOdemeToplemlari";
            gridViewOdemeToplemlari.OptionsView.ShowGroupPanel = false;
            gridViewOdemeToplemlari.Columns.AddRange(new GridColumn[] { gridColumn12, gridColumn18, gridColumn14, gridColumn17, gridColumn24, gridColumn25 });
            Kolon(gridColumn12, "gridColumn12", "OdemeTipiAdi", "Ödeme", 0, 130, false);
            Kolon(gridColumn18, "gridColumn18", "DovizTipiYazi", "Döviz", 1, 50, false);
            Kolon(gridColumn14, "gridColumn14", "DovTutar", "Tutar", 2, 100, true);
            Kolon(gridColumn17, "gridColumn17", "DovKur", "Kur", 3, 70, false);
            Kolon(gridColumn24, "gridColumn24", "KasaKodu", "Kasa", -1, 60, false);
            Kolon(gridColumn25, "gridColumn25", "PosKodu", "Pos", -1, 60, false);
            gridViewOdemeToplemlari.CellValueChanged += gridViewOdemeToplemlari_CellValueChanged;
            Yerlestir(simpleButtonOdemesil, "simpleButtonOdemesil", "Ödemeleri Sil", 4, 126, 130, 30);
            simpleButtonOdemesil.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            simpleButtonOdemesil.Click += simpleButtonOdemesil_Click;
            Yerlestir(groupControl5, "groupControl5", "Dövize Göre Toplamlar", 4, 356, 376, 126);
            groupControl5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupControl5.Controls.Add(gridControlDovizTuruneGoreToplamlar);
            Yerlestir(gridControlDovizTuruneGoreToplamlar, "gridControlDovizTuruneGoreToplamlar", null, 4, 22, 368, 100);
            gridControlDovizTuruneGoreToplamlar.MainView = gridViewDovizTuruneGoreToplamlar;
            gridControlDovizTuruneGoreToplamlar.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboBox2, repositoryItemCheckEdit3, repositoryItemCheckEdit4 });
            gridViewDovizTuruneGoreToplamlar.GridControl = gridControlDovizTuruneGoreToplamlar;
            gridViewDovizTuruneGoreToplamlar.Name = "gridViewDovizTuruneGoreToplamlar";
            gridViewDovizTuruneGoreToplamlar.OptionsView.ShowGroupPanel = false;
            gridViewDovizTuruneGoreToplamlar.OptionsBehavior.Editable = false;
            gridViewDovizTuruneGoreToplamlar.Columns.AddRange(new GridColumn[] { gridColumn11, gridColumn13, gridColumn21, gridColumn15, gridColumn16 });
            Kolon(gridColumn11, "gridColumn11", "DovizTuruYazi", "Döviz", 0, 60, false);
            Kolon(gridColumn13, "gridColumn13", "DovizTutar", "Toplam", 1, 100, false);
            Kolon(gridColumn21, "gridColumn21", "Kalan", "Kalan", 2, 100, false);
            Kolon(gridColumn15, "gridColumn15", "CaprazKur", "Çapraz Kur", 3, 90, false);
            Kolon(gridColumn16, "gridColumn16", "DovKur", "Kur", -1, 60, false);
            // 
            // save row
            // 
            Yerlestir(simpleButtonKaydetYeni, "simpleButtonKaydetYeni", "Kaydet", 824, 690, 192, 44);
            simpleButtonKaydetYeni.Font = fontBuyuk;
            simpleButtonKaydetYeni.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonKaydetYeni.Click += simpleButtonKaydetYeni_Click;
            Yerlestir(simpleButtonYeni, "simpleButtonYeni", "Yeni Satış Ekranı", 640, 690, 176, 44);
            simpleButtonYeni.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonYeni.Click += simpleButtonYeni_Click;
            Yerlestir(labelControlKayitDurum, "labelControlKayitDurum", KayitBasariliEtiketMetni, 8, 698, 400, 28);
            labelControlKayitDurum.Font = fontBuyuk;
            labelControlKayitDurum.ForeColor = Color.ForestGreen;
            labelControlKayitDurum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelControlKayitDurum.Visible = false;
            // 
            // timer1 (clock, caption, idle card sign-out, waiting head-office update)
            // 
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            // 
            // FormHizliSatisBarkodYeni
            // 
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1024, 740);
            Controls.AddRange(new Control[] { groupControlSataisBilgileri, groupControlUrunBilgisi, groupControl6, groupControl1, simpleButtonKaydetYeni, simpleButtonYeni, labelControlKayitDurum });
            Name = "FormHizliSatisBarkodYeni";
            Text = "Hızlı Satış";
            WindowState = FormWindowState.Maximized;
            formAssistant1.ParentForm = this;
            FormClosing += FormHizliSatisBarkodYeni_FormClosing;
            FormClosed += FormHizliSatisBarkodYeni_FormClosed;
            Load += FormHizliSatisBarkodYeni_Load;
            ResumeLayout(false);
        }

        private static void Yerlestir(Control control, string name, string text, int x, int y, int width, int height)
        {
            control.Name = name;
            if (text != null)
                control.Text = text;
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
        }

        private static void Toplam(LabelControl label, string labelName, string caption, TextEdit kutu, string kutuName, int x, int y)
        {
            Yerlestir(label, labelName, caption, x, y + 3, 80, 20);
            Yerlestir(kutu, kutuName, null, x + 82, y, 94, 24);
            kutu.Properties.ReadOnly = true;
            kutu.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        }

        private static void Kolon(GridColumn column, string name, string fieldName, string caption, int visibleIndex, int width, bool editable)
        {
            column.Name = name;
            column.FieldName = fieldName;
            column.Caption = caption;
            column.Width = width;
            column.OptionsColumn.AllowEdit = editable;
            column.Visible = visibleIndex >= 0;
            if (visibleIndex >= 0)
                column.VisibleIndex = visibleIndex;
        }
    }
}

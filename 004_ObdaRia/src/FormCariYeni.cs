/*
 * Declares a DevExpress XtraForm as a partial class that holds public input fields, a pair of
 * private state fields, the private control references the form works with, and one helper that
 * saves or restores form settings. The constructor only calls InitializeComponent; until something
 * assigns them, every control field here holds null. Callers can set the public Gelen and
 * gelenid/gelenkopya fields from outside. gridlayoutduzenle is the single path to persisted
 * settings: its bool argument picks between storing the form's state through Kutuphanem.Utilty and
 * reading it back, always under the same key path.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Microsoft.Win32;
using ErpEntityLibrary;
using System.Data.Entity.Validation;
using System.Data.Entity.Core.Objects;
using System.Data.Common;
using Kutuphanem;
using DevExpress.Utils;
using System.Web;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Http;
using System.Net.Http.Headers;
using DevExpress.XtraRichEdit.Import.Html;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using System.Web.Script.Serialization;
using System.ServiceModel;
using DevExpress.XtraGrid.Columns;
using EfaturaJsons;
using Quantum_Fast_Sell;
using DevExpress.XtraGauges.Core.Model;
namespace ObdaRia
{
    public partial class FormCariYeni : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Parameterless constructor that sets no field values of its own, so gelenid stays 0,
        /// gelenkopya stays false and the three Gelen strings stay null unless a caller assigns
        /// them afterwards.
        /// </summary>
        public FormCariYeni()
        {
            // Any logic added to this constructor that touches a control field belongs after this
            // call, because those private fields start out null and nothing else in this class
            // body assigns them.
            InitializeComponent();
        }
        /// <summary>
        /// Public int with default 0; no range check runs on assignment, so 0, negative values and
        /// any other int can reach later code unchanged.
        /// </summary>
        public int gelenid;
        /// <summary>
        /// Public bool that defaults to false when a caller never sets it.
        /// </summary>
        public bool gelenkopya;
        /// <summary>
        /// Public string fields default to null, not to an empty string, so code that reads these
        /// three must handle both null and "" as "no value".
        /// </summary>
        public string GelenCariAdi;
        public string GelenTel;
        public string GelenEmail;
        /// <summary>
        /// Private int starting at 0; the trailing comment ties it to the dashboard, and being an
        /// int it can also hold negative values if set that way.
        /// </summary>
        int seciliindexsatiri = 0;//dashboard 
        /// <summary>
        /// Private flag that starts false on every new instance and is not shared between forms.
        /// </summary>
        bool memoda = false;

        /// <summary>
        /// WinForms container field for components owned by the form; it is null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The private fields from here down are control references; their captions, layout and
        /// event hookups are not set in this class body, so renaming one means matching every place
        /// that assigns or reads it.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        /// <summary>
        /// CheckEdit exposes its state through Checked and EditValue; code that reads it as a bool
        /// should use Checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkAktif;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// TextEdit values come back through Text or EditValue; an untouched edit can give an empty
        /// string or null depending on how EditValue was set.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditAdi;
        private DevExpress.XtraEditors.TextEdit textEditKodu;
        private DevExpress.XtraEditors.TextEdit textEditIlgili;
        /// <summary>
        /// A tab control and its pages; the page fields are declared in a non-sequential order, so
        /// their numbers do not show their position in the tab strip.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        /// <summary>
        /// MemoEdit is a multi-line text editor, so its text can contain line breaks that
        /// single-line consumers may need to handle.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditAdres;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textEditTel3;
        private DevExpress.XtraEditors.TextEdit textEditTel2;
        private DevExpress.XtraEditors.TextEdit textEditTel1;
        private DevExpress.XtraEditors.TextEdit textEditKod5;
        private DevExpress.XtraEditors.TextEdit textEditKod4;
        private DevExpress.XtraEditors.TextEdit textEditKod3;
        private DevExpress.XtraEditors.TextEdit textEditKod2;
        private DevExpress.XtraEditors.TextEdit textEditKod1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.MemoEdit memoEditNot;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        /// <summary>
        /// The two SimpleButton fields act only through Click handlers attached elsewhere; this
        /// body declares no handler for them.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButtonKapat;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKaydet;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit textEditCepTel;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit textEditTckNo;
        private DevExpress.XtraEditors.TextEdit textEditVergiNo;
        private DevExpress.XtraEditors.TextEdit textEditVergiDaire;
        /// <summary>
        /// A standard WinForms ComboBox among DevExpress editors; it uses SelectedItem,
        /// SelectedIndex and Text rather than EditValue, so shared helpers written for DevExpress
        /// editors do not apply to it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTuru;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        /// <summary>
        /// Standard save and open file dialogs; ShowDialog returns a DialogResult, and a file name
        /// should be used only when that result is OK.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog save_resim;
        private System.Windows.Forms.OpenFileDialog resimacfiledylg;
        private System.Windows.Forms.OpenFileDialog resimacfiledylg2;
        /// <summary>
        /// ButtonEdit combines a text box with one or more buttons raising ButtonClick, so its
        /// value can come from typing or from a button action.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEditGrup;
        private DevExpress.XtraEditors.ButtonEdit buttonEditAltGrup;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit textEditFax;
        private DevExpress.XtraEditors.TextEdit textEditWebAdres;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.TextEdit textEditTwitter;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.TextEdit textEditFacebook;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        /// <summary>
        /// The identifier starts with a dotless ı and must be written exactly that way wherever it
        /// is referenced.
        /// </summary>
        private System.Windows.Forms.ImageList ımageList1;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        /// <summary>
        /// ContextMenuStrip with its menu item; the item does nothing until a Click handler is
        /// attached.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripYenuNumara;
        private System.Windows.Forms.ToolStripMenuItem yeniNumaraVerToolStripMenuItem;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// A DevExpress SplitContainerControl and a WinForms SplitContainer sit side by side; their
        /// panel properties differ (Panel1/Panel2 on both, but with different types), so code must
        /// not treat them interchangeably.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYerSil;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYerDuzenle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonYerYeni;
        /// <summary>
        /// GridControl paired with its GridView; row data is read through the view, e.g.
        /// GetFocusedRow or GetRowCellValue, and the focused row handle can be negative when no
        /// data row is focused.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlSubeListe;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewliste;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        /// <summary>
        /// Repository items are in-place editors shared by grid columns; changing one affects every
        /// column that uses it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private System.Windows.Forms.ImageList ımageList2;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.TextEdit textEditMerkezKonumLongitude;
        private DevExpress.XtraEditors.TextEdit textEditMerkezKonumLatitude;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripHaritaIslemleri;
        private System.Windows.Forms.ToolStripMenuItem merkezBuradaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seçiliŞubeBuradaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buradaYeniŞubeEkleToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDashboard;
        private System.Windows.Forms.ToolStripMenuItem yeniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duzenleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dosyadanEkleToolStripMenuItem;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        /// <summary>
        /// Second grid and view pair with its own columns; focus and selection in this view are
        /// independent of the other grids on the form.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlHesapToplamlari;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHesapToplamlari;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        /// <summary>
        /// ComboBoxEdit returns the chosen or typed value through EditValue as an object, which may
        /// be null or text that is not in the item list unless the editor is restricted to list
        /// items.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditHesapToplamlariYil;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        /// <summary>
        /// Risk-related TextEdit fields; any arithmetic on them needs the text converted to a
        /// number first, with empty or non-numeric text handled before conversion.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditRiskLimiti;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.TextEdit textEditRiskSiparis;
        private DevExpress.XtraEditors.TextEdit textEditRiskIrsaliye;
        private DevExpress.XtraEditors.TextEdit textEditRiskSenet;
        private DevExpress.XtraEditors.TextEdit textEditRiskCek;
        private DevExpress.XtraEditors.TextEdit textEditRiskAcikHesap;
        private DevExpress.XtraEditors.TextEdit textEditRiskToplami;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        /// <summary>
        /// A gauge control built from a linear gauge, a range bar and a scale component; the range
        /// bar value is clamped by the scale's minimum and maximum, so values outside that range
        /// show at the scale edge.
        /// </summary>
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.Linear.LinearGauge linearGauge1;
        private DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleRangeBarComponent linearScaleRangeBarComponent1;
        private DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleComponent linearScaleComponent1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        /// <summary>
        /// CheckEdit fields for per-record options; with AllowGrayed enabled a CheckEdit can also
        /// hold an indeterminate state, where EditValue may be null.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditEfaturaKullanicisi;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        /// <summary>
        /// PictureEdit holds an image through Image or EditValue; EditValue can be a byte array or
        /// an Image depending on how it was loaded, and null when empty.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit pictureEditEfaturaLogo;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRisklimitiDavranim;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSatisOdemeKodu;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.LabelControl labelControl43;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSirketTuru;
        private DevExpress.XtraEditors.LabelControl labelControl45;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        private DevExpress.XtraEditors.TextEdit textEditSahisSoyadi;
        private DevExpress.XtraEditors.TextEdit textEditSahisAdi;
        private DevExpress.XtraEditors.ButtonEdit buttonEditIl;
        private DevExpress.XtraEditors.ButtonEdit buttonEditIlce;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEfaturaSenaryo;
        private DevExpress.XtraEditors.LabelControl labelControl46;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBelgeSil;
        private DevExpress.XtraEditors.TextEdit textEditBelgeAciklama;
        private DevExpress.XtraEditors.LabelControl labelControl47;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBelgeEkle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBelgeAc;
        private DevExpress.XtraEditors.ImageListBoxControl ımageListBoxControlBelgeler;
        private System.Windows.Forms.ImageList ımageList3;
        /// <summary>
        /// XtraOpenFileDialog is the DevExpress file dialog, separate from the WinForms
        /// OpenFileDialog fields above, and is configured independently.
        /// </summary>
        private DevExpress.XtraEditors.XtraOpenFileDialog xtraOpenFileDialog1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditUlke;
        private DevExpress.XtraEditors.LabelControl labelControl48;
        private DevExpress.XtraEditors.TextEdit textEditUlkeAdi;
        private DevExpress.XtraEditors.LabelControl labelControl49;
        /// <summary>
        /// ButtonEdit together with a CheckEdit and a label; the check value and the button value
        /// are separate controls and have to be read separately.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEditDovizTuru;
        private DevExpress.XtraEditors.LabelControl labelControlDoviz;
        private DevExpress.XtraEditors.CheckEdit checkEditSadecebuDovizdenIslemGorebilir;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDinamikNumara;
        private System.Windows.Forms.ToolStripMenuItem yeniDinamikNumaraToolStripMenuItem;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private DevExpress.XtraEditors.LabelControl labelControl50;
        private DevExpress.XtraEditors.ButtonEdit buttonEditMuhasebeHesabı;
        /// <summary>
        /// Three ComboBoxEdit fields that sit next to each other; each keeps its own EditValue, so
        /// an empty selection in one does not affect the others.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRutGunu;
        private DevExpress.XtraEditors.LabelControl labelControl52;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditBildirimGunu;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSevkGunu;
        private DevExpress.XtraEditors.LabelControl labelControl54;
        private DevExpress.XtraEditors.LabelControl labelControl53;
        /// <summary>
        /// A second PictureEdit and scenario ComboBoxEdit, mirroring the earlier group; the two
        /// groups share no state.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit pictureEditEIrsaliyeLogo;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEirsaliyeSenaryo;
        private DevExpress.XtraEditors.CheckEdit checkEditEirsaliyeKullanicisi;
        private DevExpress.XtraEditors.LabelControl labelControl57;
        private DevExpress.XtraEditors.LabelControl labelControl56;
        private DevExpress.XtraEditors.LabelControl labelControl55;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSatisTemsilcisi;
        private DevExpress.XtraEditors.LabelControl labelControl51;
        private DevExpress.XtraEditors.TextEdit textEditEmailBform;
        private DevExpress.XtraEditors.LabelControl labelControl58;
        private DevExpress.XtraEditors.TextEdit textEditEmail;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSubeleriYenile;
        /// <summary>
        /// The identifiers contain a dotted capital İ and must be written exactly that way to
        /// compile.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditMobilSatisdaGunuGecİnsiyatif;
        private DevExpress.XtraEditors.CheckEdit checkEditMobilSatisdaRiskİnsiyatif;
        private DevExpress.XtraEditors.LabelControl labelControl60;
        private DevExpress.XtraEditors.LabelControl labelControl59;
        /// <summary>
        /// MemoEdit for free text; it has no length limit here unless its Properties set MaxLength.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditMobilYoneticiNotu;
        private DevExpress.XtraEditors.LabelControl labelControl61;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditHesapKapatmaTipi;
        private DevExpress.XtraEditors.LabelControl labelControl62;
        /// <summary>
        /// SimpleButton next to ButtonEdit fields; a click on it and a ButtonClick on a ButtonEdit
        /// are different events.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButtonTnbsorgula;
        private DevExpress.XtraEditors.ButtonEdit buttonEditPostaKodu;
        private DevExpress.XtraEditors.LabelControl labelControl63;
        private DevExpress.XtraEditors.ButtonEdit buttonEditMahalle;
        private DevExpress.XtraEditors.LabelControl labelControl64;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage9;
        private DevExpress.XtraGrid.GridControl gridControlBankaHesaplari;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBankaHesaplari;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        /// <summary>
        /// LookUpEdit repository item used as a grid cell editor; its displayed text and stored
        /// value come from separate members of its data source, so the cell value may differ from
        /// what the user sees.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankaAdi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        /// <summary>
        /// ImageEdit repository item shows images inside grid cells.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripBanka;
        private System.Windows.Forms.ToolStripMenuItem bankaSilToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelEKaydetToolStripMenuItem;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage10;
        /// <summary>
        /// Grid whose main view is a WinExplorerView, which lays rows out as tiles or icons;
        /// columns serve as the text, image and group sources for each item rather than as visible
        /// grid columns.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlresimler;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditResimGrubu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonResimAnaGorsel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonResimSil;
        private DevExpress.XtraEditors.SimpleButton simpleButtonResimekle;
        private System.Windows.Forms.OpenFileDialog resimacfiledylgGaleri;
        private DevExpress.XtraEditors.LabelControl labelControl65;
        /// <summary>
        /// DateEdit values come back through EditValue or DateTime; a cleared DateEdit gives a null
        /// EditValue, which has to be checked before reading a date.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditDogumGunu;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage11;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Ten ComboBoxEdit fields, each with a matching label below; the number suffix is the only
        /// link between an editor and its label.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr10;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr9;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr8;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr7;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr6;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr5;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOzelAlanStr1;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr10;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr9;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr8;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr7;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr6;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr5;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr4;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr3;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr2;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanStr1;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDecimal5;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDecimal4;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDecimal3;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDecimal2;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDecimal1;
        private DevExpress.XtraEditors.LabelControl labelControl68;
        /// <summary>
        /// Five TextEdit fields paired with numbered labels; their contents are text until
        /// converted, so empty or malformed input must be handled before storing them as numbers.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditOzelAlanDecimal5;
        private DevExpress.XtraEditors.TextEdit textEditOzelAlanDecimal4;
        private DevExpress.XtraEditors.TextEdit textEditOzelAlanDecimal3;
        private DevExpress.XtraEditors.TextEdit textEditOzelAlanDecimal2;
        private DevExpress.XtraEditors.TextEdit textEditOzelAlanDecimal1;
        private DevExpress.XtraEditors.LabelControl labelControl67;
        private DevExpress.XtraEditors.LabelControl labelControl73;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDate1;
        /// <summary>
        /// Five DateEdit fields with numbered labels declared in mixed order; match them by the
        /// suffix, not by position in this list.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditOzelAlan5;
        private DevExpress.XtraEditors.DateEdit dateEditOzelAlan4;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDate5;
        private DevExpress.XtraEditors.DateEdit dateEditOzelAlan3;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDate4;
        private DevExpress.XtraEditors.DateEdit dateEditOzelAlan2;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDate3;
        private DevExpress.XtraEditors.DateEdit dateEditOzelAlan1;
        private DevExpress.XtraEditors.LabelControl labelControlOzelAlanDate2;
        /// <summary>
        /// A menu item declared apart from the other strip items; which ContextMenuStrip holds it
        /// depends on where it is added, not on where it is declared.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem sonucusuToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        /// <summary>
        /// These four are declared as ButtonEdit, not TextEdit, so they carry a Buttons collection
        /// and ButtonClick event in addition to their text.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit textEditEfaturaPk;
        private DevExpress.XtraEditors.ButtonEdit textEditEfaturaGb;
        private DevExpress.XtraEditors.ButtonEdit textEditEirsaliyePk;
        private DevExpress.XtraEditors.ButtonEdit textEditEirsaliyeGb;
        /// <summary>
        /// ButtonEdit plus a CheckEdit, each holding its value independently.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEditYetkiKodu;
        private DevExpress.XtraEditors.LabelControl labelControl66;
        private DevExpress.XtraEditors.CheckEdit checkEditGizliBelgeOndeger;

       
        #region layout duzenleme

       

        /// <summary>
        /// Stores or restores form settings through Kutuphanem.Utilty; it passes this, so the whole
        /// form is handled rather than one grid, and both calls pass true as the third argument.
        /// </summary>
        private void gridlayoutduzenle(bool save)
        {
            // Comparing with true gives the same result as testing save directly; true takes the
            // storing branch, false falls through to the restore.
            if (save == true)
            {
                // Same key path literal as the restore call below; changing it in one place only
                // would make later restores read a key that no save wrote.
                Kutuphanem.Utilty.FormAyarlariniRegeditteSakla("EvroRel\\ErpEntity", this, true);
                // Returning early keeps a save call from running the restore right after storing.
                return;
            }
            // Reached only when save is false; reading settings before any have been stored for
            // this key leaves the outcome to Utilty.
            Kutuphanem.Utilty.FormAyarlariniRegedittenGetir("EvroRel\\ErpEntity", this, true);
        }

      
        #endregion

    }
}

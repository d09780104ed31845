/*
 * Edits restaurant settings and saves them to two places. The template-use flags and the receipt
 * printer live in the first row of RestaurantParametreleri in the database. The table colours, the
 * square-shape flag and the card-design choice live as strings under a current-user registry key.
 * Load reads the database row, then the registry colours, then builds the printer list, then
 * restores the card design. FormClosing writes back in the same order. A card-design radio change
 * is applied to open FormRestaurantAdisyonMenu windows and saved at once, while colour changes
 * reach those windows only when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace ObdaRia.Restaurant
{
    public class FormAyarMenu : XtraForm
    {
        /// <summary>
        /// Registry key under HKEY_CURRENT_USER shared by the colour and card-design settings;
        /// YukleRenkler and KaydetRenkler repeat the same path as a literal instead of using this
        /// constant.
        /// </summary>
        private const string RestaurantRegistryPath = @"SOFTWARE\IxdeRo\Restaurant";
        /// <summary>
        /// Registry value name holding "1" for the old card layout and "0" for the new one; a
        /// missing value counts as "1".
        /// </summary>
        private const string MasaTasarimEskiKey = "MasaTasarimEski";
        /// <summary>
        /// True only while LoadMasaTasarimPreference sets the radios from code, so their
        /// CheckedChanged events neither re-apply nor re-save the design.
        /// </summary>
        private bool suppressMasaTasarimEvents;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private SimpleButton simpleButtonTemplate;
        private SimpleButton simpleButtonMenuKpaat;
        private SimpleButton simpleButtonTemplateMenu;
        private CheckEdit checkEditTemplateKullanMasa;
        private CheckEdit checkEditTemplateKullanMenu;
        private GroupControl groupControlMasaRenkleri;
        private ColorEdit colorEditBosMasa;
        private ColorEdit colorEditDoluMasa;
        private ColorEdit colorEditAdisyonYazildi;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControlMasaTasarim;
        private RadioButton radioMasaEski;
        private RadioButton radioMasaYeni;
        private CheckEdit checkEditMasaKareSekilBasit;
        private LabelControl labelControl4;
        private ComboBoxEdit comboBoxEditAdisyonYazicisi;

        public FormAyarMenu()
        {
            InitializeComponent();
            // Replaces the designer's 657x430 client size with a larger fixed minimum.
            this.ClientSize = new System.Drawing.Size(760, 570);
            this.MinimumSize = new System.Drawing.Size(760, 570);
            // Puts the close button 20 pixels in from the bottom-right corner of the new client
            // area; the anchor then keeps that gap when the form is resized.
            simpleButtonMenuKpaat.Location = new System.Drawing.Point(
                this.ClientSize.Width - simpleButtonMenuKpaat.Width - 20,
                this.ClientSize.Height - simpleButtonMenuKpaat.Height - 20);
            simpleButtonMenuKpaat.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        }

        private void simpleButtonMenuKpaat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void simpleButtonTemplate_Click(object sender, EventArgs e)
        {
            // gelentur 1 opens the editor for table templates; the menu button passes 2 instead.
            ObdaRia.Ayarlar.FormTemplateEditor TfrmAyarlar = new ObdaRia.Ayarlar.FormTemplateEditor();
            TfrmAyarlar.gelentur = 1;
            TfrmAyarlar.ShowDialog();
            // Closing after the modal editor returns runs FormAyarMenu_FormClosing, so the current
            // settings are saved at this point too.
            this.Close();
        }

        private void simpleButtonTemplateMenu_Click(object sender, EventArgs e)
        {
            ObdaRia.Ayarlar.FormTemplateEditor TfrmAyarlar = new ObdaRia.Ayarlar.FormTemplateEditor();
            TfrmAyarlar.gelentur = 2;
            TfrmAyarlar.ShowDialog();
            this.Close();
        }

        private void FormAyarMenu_Load(object sender, EventArgs e)
        {
            // AdminYetki is compared with true so that a null value hides the admin-only controls
            // as well as false does.
            bool yonetici = FormMenu.AktifKullanici != null && FormMenu.AktifKullanici.AdminYetki == true;
            simpleButtonTemplate.Visible = yonetici;
            simpleButtonTemplateMenu.Visible = yonetici;
            checkEditTemplateKullanMasa.Visible = yonetici;
            checkEditTemplateKullanMenu.Visible = yonetici;

            using (var entity = new Erp_EntitiyEntities())
            {
                var restaurantParamList = entity.RestaurantParametreleri.Select(r => r).ToList();
                // Only the first row is used. If the table is empty, an empty row is inserted so
                // that FormClosing has a row to update.
                if (restaurantParamList.Count > 0)
                {
                    var restaurantParam = restaurantParamList.First();
                    // A nullable flag with no value makes .Value throw; the empty catch then
                    // leaves the checkbox at its designer default.
                    try { checkEditTemplateKullanMasa.Checked = restaurantParam.TemplateKullanMasa.Value; } catch { }
                    try { checkEditTemplateKullanMenu.Checked = restaurantParam.TemplateKullanMenu.Value; } catch { }
                    // The printer name is assigned before YukleAdisyonYaziciListesi fills the
                    // dropdown items.
                    try { comboBoxEditAdisyonYazicisi.EditValue = restaurantParam.AdisyonYazicisi ?? ""; } catch { }
                }
                else
                {
                    RestaurantParametreleri Tr = new RestaurantParametreleri();
                    entity.RestaurantParametreleri.Add(Tr);
                    entity.SaveChanges();
                }
            }

            YukleRenkler();
            YukleAdisyonYaziciListesi();
            // The card-design restore runs last and pushes the layout mode to any open order
            // window.
            LoadMasaTasarimPreference();
        }


        private void checkEditTemplateKullanMasa_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkEditTemplateKullanMenu_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void FormAyarMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            using (Erp_EntitiyEntities entity = new Erp_EntitiyEntities())
            {
                var restaurantParamList = entity.RestaurantParametreleri.Select(r => r).ToList();
                if (restaurantParamList.Count > 0)
                {
                    var restaurantParam = restaurantParamList.First();
                    restaurantParam.TemplateKullanMasa = checkEditTemplateKullanMasa.Checked;
                    restaurantParam.TemplateKullanMenu = checkEditTemplateKullanMenu.Checked;
                    // A null selection is stored as an empty string and surrounding spaces are
                    // trimmed. Nothing is written to the database if the table has no rows.
                    restaurantParam.AdisyonYazicisi = Convert.ToString(comboBoxEditAdisyonYazicisi.EditValue ?? "").Trim();
                    entity.SaveChanges();
                }
            }
            
            // Colours and the design preference are saved after the database, so a database
            // exception here stops them from being saved.
            KaydetRenkler();
            SaveMasaTasarimPreference();
        }

        private void YukleAdisyonYaziciListesi()
        {
            try
            {
                comboBoxEditAdisyonYazicisi.Properties.Items.Clear();
                // Disabling the text editor limits the choice to the listed names.
                comboBoxEditAdisyonYazicisi.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                // A leading empty entry lets the user choose no receipt printer.
                comboBoxEditAdisyonYazicisi.Properties.Items.Add("");

                // Names are de-duplicated case-insensitively across both sources. For example, if
                // Windows reports "Kasa" and the database holds "KASA", only "Kasa" is listed.
                var windowsPrinters = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);

                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (!string.IsNullOrWhiteSpace(printer) && windowsPrinters.Add(printer))
                    {
                        comboBoxEditAdisyonYazicisi.Properties.Items.Add(printer);
                    }
                }

                using (var entity = new Erp_EntitiyEntities())
                {
                    // Database printer names are appended sorted by YaziciAdi after the installed
                    // Windows printers, which keep their installed order; names already listed are
                    // skipped.
                    var yaziciList = entity.RestaurantYazicilar
                        .OrderBy(y => y.YaziciAdi)
                        .Select(y => y.YaziciAdi)
                        .ToList();
                    foreach (string yazici in yaziciList)
                    {
                        if (!string.IsNullOrWhiteSpace(yazici) && windowsPrinters.Add(yazici))
                        {
                            comboBoxEditAdisyonYazicisi.Properties.Items.Add(yazici);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void YukleRenkler()
        {
            try
            {
                // CreateSubKey opens the key or creates it, so the key exists even on the first
                // run.
                RegistryKey renkKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IxdeRo\Restaurant");

                // Boş Masa Rengi
                string bosRenkStr = renkKey.GetValue("BosMasaRengi", "211,243,223").ToString();
                var bosRenk = bosRenkStr.Split(',');
                // A stored value must split into exactly three parts. For example, "255,107,107"
                // becomes Color.FromArgb(255,107,107), while "255,107" leaves the designer colour
                // in place. Non-numeric text or a part outside 0–255 throws, which jumps to the
                // catch and skips the settings that follow.
                if (bosRenk.Length == 3)
                {
                    colorEditBosMasa.Color = Color.FromArgb(
                        int.Parse(bosRenk[0]),
                        int.Parse(bosRenk[1]),
                        int.Parse(bosRenk[2])
                    );
                }

                // Dolu Masa Rengi
                string doluRenkStr = renkKey.GetValue("DoluMasaRengi", "255,107,107").ToString();
                var doluRenk = doluRenkStr.Split(',');
                if (doluRenk.Length == 3)
                {
                    colorEditDoluMasa.Color = Color.FromArgb(
                        int.Parse(doluRenk[0]),
                        int.Parse(doluRenk[1]),
                        int.Parse(doluRenk[2])
                    );
                }

                // Adisyon Yazıldı Rengi
                string adisyonRenkStr = renkKey.GetValue("AdisyonYazildiRengi", "255,183,77").ToString();
                var adisyonRenk = adisyonRenkStr.Split(',');
                if (adisyonRenk.Length == 3)
                {
                    colorEditAdisyonYazildi.Color = Color.FromArgb(
                        int.Parse(adisyonRenk[0]),
                        int.Parse(adisyonRenk[1]),
                        int.Parse(adisyonRenk[2])
                    );
                }

                // Masa Şekli
                string masaRenkStr = renkKey.GetValue("MasaSekilKare", "0").ToString();
                // Only the exact string "1" means square; any other text means rounded.
                checkEditMasaKareSekilBasit.Checked = masaRenkStr == "1";

                renkKey.Close();
            }
            catch (Exception ex)
            {
                // After an error the key is not closed and the remaining settings stay at their
                // designer values.
                FormMesaj.ShowBox("Renk ayarları yüklenirken hata oluştu: " + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
            }
        }

        private void KaydetRenkler()
        {
            try
            {
                RegistryKey renkKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IxdeRo\Restaurant");

                // Boş Masa Rengi
                Color bosRenk = colorEditBosMasa.Color;
                // Colours are stored as decimal "R,G,B" with alpha dropped, which is the format
                // YukleRenkler parses back.
                renkKey.SetValue("BosMasaRengi", $"{bosRenk.R},{bosRenk.G},{bosRenk.B}");

                // Dolu Masa Rengi
                Color doluRenk = colorEditDoluMasa.Color;
                renkKey.SetValue("DoluMasaRengi", $"{doluRenk.R},{doluRenk.G},{doluRenk.B}");

                // Adisyon Yazıldı Rengi
                Color adisyonRenk = colorEditAdisyonYazildi.Color;
                renkKey.SetValue("AdisyonYazildiRengi", $"{adisyonRenk.R},{adisyonRenk.G},{adisyonRenk.B}");

                // Masa Şekli
                renkKey.SetValue("MasaSekilKare", checkEditMasaKareSekilBasit.Checked ? "1" : "0");

                renkKey.Close();
                // Open order windows reload their colours right away, so the change shows without
                // reopening them.
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm is FormRestaurantAdisyonMenu adisyonForm)
                        adisyonForm.RenkAyarlariniYenile();
                }
                // This message appears on every successful close, even when nothing was changed.
                FormMesaj.ShowBox("Renk ayarları kaydedildi!", "Başarılı", FormMesaj.MesajTuru.Ok);
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Renk ayarları kaydedilirken hata oluştu: " + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
            }
        }

        private void LoadMasaTasarimPreference()
        {
            bool legacy = true;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RestaurantRegistryPath))
                {
                    // A missing key gives null, and a missing value gives the default "1"; both
                    // mean legacy. Only a stored "0" selects the new layout.
                    legacy = key?.GetValue(MasaTasarimEskiKey, "1")?.ToString() != "0";
                }
            }
            catch
            {
                legacy = true;
            }

            // Setting the radios from code raises CheckedChanged on both of them; the flag makes
            // the handler ignore those calls.
            suppressMasaTasarimEvents = true;
            if (radioMasaEski != null && radioMasaYeni != null)
            {
                radioMasaEski.Checked = legacy;
                radioMasaYeni.Checked = !legacy;
            }
            suppressMasaTasarimEvents = false;

            // The mode is applied exactly once here, whatever the radio events did.
            ApplyMasaTasarimMode(legacy);
        }

        private void SaveMasaTasarimPreference()
        {
            // If the radio does not exist, the old layout is saved.
            bool legacy = radioMasaEski?.Checked ?? true;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RestaurantRegistryPath))
                {
                    key.SetValue(MasaTasarimEskiKey, legacy ? "1" : "0");
                }
            }
            catch
            {
            }
        }

        private void ApplyMasaTasarimMode(bool legacy)
        {
            // The layout mode is set on UserControlTableItem first, then each open order window is
            // asked to redraw its tables.
            UserControlTableItem.SetLayoutMode(legacy);
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is FormRestaurantAdisyonMenu adisyonForm)
                    adisyonForm.MasaTasarimYenile();
            }
        }

        private void MasaTasarimRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (suppressMasaTasarimEvents)
                return;

            RadioButton rb = sender as RadioButton;
            // Switching radios fires once for the button being cleared and once for the one being
            // set; only the newly checked one goes on, so each switch applies and saves once.
            if (rb == null || !rb.Checked)
                return;

            bool legacy = radioMasaEski != null && radioMasaEski.Checked;
            ApplyMasaTasarimMode(legacy);
            // Saved at once, so the choice persists even though FormClosing saves it again.
            SaveMasaTasarimPreference();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// radioMasaEski starts checked, and the radio handlers are attached only after that
        /// assignment, so this setup raises no design event. The designer colours match the
        /// registry defaults in YukleRenkler.
        /// </summary>
        private void InitializeComponent()
        {
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.simpleButtonTemplate = new SimpleButton();
            this.simpleButtonMenuKpaat = new SimpleButton();
            this.simpleButtonTemplateMenu = new SimpleButton();
            this.checkEditTemplateKullanMasa = new CheckEdit();
            this.checkEditTemplateKullanMenu = new CheckEdit();
            this.groupControlMasaRenkleri = new GroupControl();
            this.labelControl3 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.colorEditAdisyonYazildi = new ColorEdit();
            this.colorEditDoluMasa = new ColorEdit();
            this.colorEditBosMasa = new ColorEdit();
            this.labelControlMasaTasarim = new LabelControl();
            this.radioMasaEski = new RadioButton();
            this.radioMasaYeni = new RadioButton();
            this.checkEditMasaKareSekilBasit = new CheckEdit();
            this.labelControl4 = new LabelControl();
            this.comboBoxEditAdisyonYazicisi = new ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTemplateKullanMasa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTemplateKullanMenu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMasaRenkleri)).BeginInit();
            this.groupControlMasaRenkleri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditAdisyonYazildi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditDoluMasa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditBosMasa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMasaKareSekilBasit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdisyonYazicisi.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonTemplate
            // 
            this.simpleButtonTemplate.Location = new System.Drawing.Point(337, 232);
            this.simpleButtonTemplate.Margin = new Padding(4);
            this.simpleButtonTemplate.Name = "simpleButtonTemplate";
            this.simpleButtonTemplate.Size = new System.Drawing.Size(307, 89);
            this.simpleButtonTemplate.TabIndex = 2;
            this.simpleButtonTemplate.Text = "Template Editör Masa";
            this.simpleButtonTemplate.Click += new EventHandler(this.simpleButtonTemplate_Click);
            // 
            // simpleButtonMenuKpaat
            // 
            this.simpleButtonMenuKpaat.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonMenuKpaat.Location = new System.Drawing.Point(481, 358);
            this.simpleButtonMenuKpaat.Margin = new Padding(4);
            this.simpleButtonMenuKpaat.Name = "simpleButtonMenuKpaat";
            this.simpleButtonMenuKpaat.Size = new System.Drawing.Size(163, 58);
            this.simpleButtonMenuKpaat.TabIndex = 3;
            this.simpleButtonMenuKpaat.Text = "Kapat";
            this.simpleButtonMenuKpaat.Click += new EventHandler(this.simpleButtonMenuKpaat_Click);
            // 
            // simpleButtonTemplateMenu
            // 
            this.simpleButtonTemplateMenu.Location = new System.Drawing.Point(15, 232);
            this.simpleButtonTemplateMenu.Margin = new Padding(4);
            this.simpleButtonTemplateMenu.Name = "simpleButtonTemplateMenu";
            this.simpleButtonTemplateMenu.Size = new System.Drawing.Size(314, 89);
            this.simpleButtonTemplateMenu.TabIndex = 2;
            this.simpleButtonTemplateMenu.Text = "Template Editör Menu";
            this.simpleButtonTemplateMenu.Click += new EventHandler(this.simpleButtonTemplateMenu_Click);
            // 
            // checkEditTemplateKullanMasa
            // 
            this.checkEditTemplateKullanMasa.Location = new System.Drawing.Point(43, 336);
            this.checkEditTemplateKullanMasa.Margin = new Padding(4);
            this.checkEditTemplateKullanMasa.Name = "checkEditTemplateKullanMasa";
            this.checkEditTemplateKullanMasa.Properties.Caption = "Template Kullan Masa";
            this.checkEditTemplateKullanMasa.Size = new System.Drawing.Size(186, 24);
            this.checkEditTemplateKullanMasa.TabIndex = 4;
            this.checkEditTemplateKullanMasa.CheckedChanged += new EventHandler(this.checkEditTemplateKullanMasa_CheckedChanged);
            // 
            // checkEditTemplateKullanMenu
            // 
            this.checkEditTemplateKullanMenu.Location = new System.Drawing.Point(43, 367);
            this.checkEditTemplateKullanMenu.Margin = new Padding(4);
            this.checkEditTemplateKullanMenu.Name = "checkEditTemplateKullanMenu";
            this.checkEditTemplateKullanMenu.Properties.Caption = "Template Kullan Menu";
            this.checkEditTemplateKullanMenu.Size = new System.Drawing.Size(186, 24);
            this.checkEditTemplateKullanMenu.TabIndex = 4;
            this.checkEditTemplateKullanMenu.CheckedChanged += new EventHandler(this.checkEditTemplateKullanMenu_CheckedChanged);
            // 
            // groupControlMasaRenkleri
            // 
            this.groupControlMasaRenkleri.Controls.Add(this.labelControl3);
            this.groupControlMasaRenkleri.Controls.Add(this.labelControl2);
            this.groupControlMasaRenkleri.Controls.Add(this.labelControl1);
            this.groupControlMasaRenkleri.Controls.Add(this.colorEditAdisyonYazildi);
            this.groupControlMasaRenkleri.Controls.Add(this.colorEditDoluMasa);
            this.groupControlMasaRenkleri.Controls.Add(this.colorEditBosMasa);
            this.groupControlMasaRenkleri.Controls.Add(this.labelControlMasaTasarim);
            this.groupControlMasaRenkleri.Controls.Add(this.radioMasaEski);
            this.groupControlMasaRenkleri.Controls.Add(this.radioMasaYeni);
            this.groupControlMasaRenkleri.Location = new System.Drawing.Point(15, 13);
            this.groupControlMasaRenkleri.Margin = new Padding(4);
            this.groupControlMasaRenkleri.Name = "groupControlMasaRenkleri";
            this.groupControlMasaRenkleri.Size = new System.Drawing.Size(629, 198);
            this.groupControlMasaRenkleri.TabIndex = 5;
            this.groupControlMasaRenkleri.Text = "Masa Renk Ayarları";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(28, 139);
            this.labelControl3.Margin = new Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(125, 16);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Adisyon Yazıldı Rengi:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(28, 96);
            this.labelControl2.Margin = new Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(100, 16);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Dolu Masa Rengi:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 53);
            this.labelControl1.Margin = new Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(95, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Boş Masa Rengi:";
            // 
            // colorEditAdisyonYazildi
            // 
            this.colorEditAdisyonYazildi.EditValue = Color.FromArgb(255, 183, 77);
            this.colorEditAdisyonYazildi.Location = new System.Drawing.Point(181, 135);
            this.colorEditAdisyonYazildi.Margin = new Padding(4);
            this.colorEditAdisyonYazildi.Name = "colorEditAdisyonYazildi";
            this.colorEditAdisyonYazildi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditAdisyonYazildi.Size = new System.Drawing.Size(422, 22);
            this.colorEditAdisyonYazildi.TabIndex = 2;
            // 
            // colorEditDoluMasa
            // 
            this.colorEditDoluMasa.EditValue = Color.FromArgb(255, 107, 107);
            this.colorEditDoluMasa.Location = new System.Drawing.Point(181, 92);
            this.colorEditDoluMasa.Margin = new Padding(4);
            this.colorEditDoluMasa.Name = "colorEditDoluMasa";
            this.colorEditDoluMasa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditDoluMasa.Size = new System.Drawing.Size(422, 22);
            this.colorEditDoluMasa.TabIndex = 1;
            // 
            // colorEditBosMasa
            // 
            this.colorEditBosMasa.EditValue = Color.FromArgb(211, 243, 223);
            this.colorEditBosMasa.Location = new System.Drawing.Point(181, 49);
            this.colorEditBosMasa.Margin = new Padding(4);
            this.colorEditBosMasa.Name = "colorEditBosMasa";
            this.colorEditBosMasa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditBosMasa.Size = new System.Drawing.Size(422, 22);
            this.colorEditBosMasa.TabIndex = 0;
            // 
            // labelControlMasaTasarim
            // 
            this.labelControlMasaTasarim.Location = new System.Drawing.Point(28, 168);
            this.labelControlMasaTasarim.Margin = new Padding(4);
            this.labelControlMasaTasarim.Name = "labelControlMasaTasarim";
            this.labelControlMasaTasarim.Size = new System.Drawing.Size(117, 16);
            this.labelControlMasaTasarim.TabIndex = 6;
            this.labelControlMasaTasarim.Text = "Masa Kart Tasarımı:";
            // 
            // radioMasaEski
            // 
            this.radioMasaEski.AutoSize = true;
            this.radioMasaEski.Checked = true;
            this.radioMasaEski.Location = new System.Drawing.Point(181, 166);
            this.radioMasaEski.Margin = new Padding(4);
            this.radioMasaEski.Name = "radioMasaEski";
            this.radioMasaEski.Size = new System.Drawing.Size(73, 20);
            this.radioMasaEski.TabIndex = 7;
            this.radioMasaEski.TabStop = true;
            this.radioMasaEski.Text = "Eski Kart";
            this.radioMasaEski.UseVisualStyleBackColor = true;
            this.radioMasaEski.CheckedChanged += new EventHandler(this.MasaTasarimRadio_CheckedChanged);
            // 
            // radioMasaYeni
            // 
            this.radioMasaYeni.AutoSize = true;
            this.radioMasaYeni.Location = new System.Drawing.Point(270, 166);
            this.radioMasaYeni.Margin = new Padding(4);
            this.radioMasaYeni.Name = "radioMasaYeni";
            this.radioMasaYeni.Size = new System.Drawing.Size(76, 20);
            this.radioMasaYeni.TabIndex = 8;
            this.radioMasaYeni.Text = "Yeni Kart";
            this.radioMasaYeni.UseVisualStyleBackColor = true;
            this.radioMasaYeni.CheckedChanged += new EventHandler(this.MasaTasarimRadio_CheckedChanged);
            // 
            // checkEditMasaKareSekilBasit
            // 
            this.checkEditMasaKareSekilBasit.Location = new System.Drawing.Point(248, 336);
            this.checkEditMasaKareSekilBasit.Margin = new Padding(4);
            this.checkEditMasaKareSekilBasit.Name = "checkEditMasaKareSekilBasit";
            this.checkEditMasaKareSekilBasit.Properties.Caption = "Masa Şekli Kare (Radius Değil)";
            this.checkEditMasaKareSekilBasit.Size = new System.Drawing.Size(234, 24);
            this.checkEditMasaKareSekilBasit.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(43, 397);
            this.labelControl4.Margin = new Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(95, 16);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "Adisyon Yazıcısı:";
            // 
            // comboBoxEditAdisyonYazicisi
            // 
            this.comboBoxEditAdisyonYazicisi.Location = new System.Drawing.Point(150, 394);
            this.comboBoxEditAdisyonYazicisi.Margin = new Padding(4);
            this.comboBoxEditAdisyonYazicisi.Name = "comboBoxEditAdisyonYazicisi";
            this.comboBoxEditAdisyonYazicisi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAdisyonYazicisi.Size = new System.Drawing.Size(300, 22);
            this.comboBoxEditAdisyonYazicisi.TabIndex = 8;
            // 
            // FormAyarMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 430);
            this.Controls.Add(this.comboBoxEditAdisyonYazicisi);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.checkEditMasaKareSekilBasit);
            this.Controls.Add(this.groupControlMasaRenkleri);
            this.Controls.Add(this.checkEditTemplateKullanMenu);
            this.Controls.Add(this.checkEditTemplateKullanMasa);
            this.Controls.Add(this.simpleButtonMenuKpaat);
            this.Controls.Add(this.simpleButtonTemplateMenu);
            this.Controls.Add(this.simpleButtonTemplate);
            this.Margin = new Padding(4);
            this.Name = "FormAyarMenu";
            this.Text = "Restaurant Ayarlar";
            this.FormClosing += new FormClosingEventHandler(this.FormAyarMenu_FormClosing);
            this.Load += new EventHandler(this.FormAyarMenu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTemplateKullanMasa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTemplateKullanMenu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMasaRenkleri)).EndInit();
            this.groupControlMasaRenkleri.ResumeLayout(false);
            this.groupControlMasaRenkleri.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditAdisyonYazildi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditDoluMasa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditBosMasa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMasaKareSekilBasit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdisyonYazicisi.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

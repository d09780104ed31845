/*
 * Exports the current company's active weighable materials, one entry per non-empty barcode with a
 * sale price that includes VAT, to a file for the scale type chosen in the combo. The target
 * folder and scale type are stored in the company's YazarKasaPos row, and the check box state is
 * stored in the registry. Both are saved whenever the folder, combo or check box changes, when the
 * form closes, and again just before each export. The Aktar button starts a BackgroundWorker whose
 * DoWork picks one of three exporters by combo index. Two of them build fixed-layout text lines
 * and write PLU.DAT or CASLP.PLU, while the third fills a DataTable and exports it to PLUData1.xls
 * through a hidden grid. The worker reads the path box and the combo directly, sends its screen
 * updates through Invoke, and the completion handler re-enables the button and reports the
 * outcome.
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace ObdaRia
{
    public class FormTeraziAktarim : XtraForm
    {
        private const string TeraziRegistryPath = @"Software\EvroRel\ErpEntity\TeraziAktarim";
        /// <summary>
        /// True only while the Load handler fills the controls from stored settings, so the change
        /// events it triggers do not write those same values straight back.
        /// </summary>
        private bool _formYukleniyor;
        /// <summary>
        /// Start time of the current export. All three exporters set it on entry and subtract it
        /// from DateTime.Now at the end for the duration label.
        /// </summary>
        private DateTime baslangiczamani;
        private IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDosyaAc;
        private DevExpress.XtraEditors.TextEdit textEditDosyaYol;
        private LabelControl labelControl1;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private BackgroundWorker backgroundWorkerPlu;
        private LabelControl labelControlZaman;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Its state is persisted only to the registry, as "True" or "False", and not to the
        /// YazarKasaPos row.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private LabelControl labelControl2;
        /// <summary>
        /// Dispatch goes by position in the item list. Index 0 uses PluaAktar, 3 uses PluaAktarCas
        /// and 4 uses PluaAktarCasYeni. Indexes 1 and 2 have no exporter and are refused by the
        /// Aktar button.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Hidden grid that PluaAktarCasYeni binds its table to, only so that the grid can write
        /// the .xls file.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlCasYeni;

        /// <summary>
        /// FormClosing and the check box event are attached here. The combo, buttons, worker and
        /// Load events are attached inside InitializeComponent.
        /// </summary>
        public FormTeraziAktarim()
        {
            this.InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(this.FormTeraziAktarim_FormClosing);
            this.checkEdit1.CheckedChanged += new EventHandler(this.checkEdit1_CheckedChanged);
        }

        /// <summary>
        /// A cancelled dialog leaves the path unchanged and saves nothing. A chosen folder is
        /// stored at once, because the path box is read-only and this is its only way in.
        /// </summary>
        private void simpleButtonDosyaAc_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.textEditDosyaYol.Text = this.folderBrowserDialog1.SelectedPath;
            this.TeraziAyarlariKaydet();
        }

        /// <summary>
        /// Upserts the company's YazarKasaPos row with the current path and combo index, then
        /// writes the check box flag to the registry.
        /// </summary>
        private void TeraziAyarlariKaydet()
        {
            // Skipped during Load, when the controls are being set from these same stored values.
            if (this._formYukleniyor)
                return;
            using (Erp_EntitiyEntities objErpEntity = new Erp_EntitiyEntities())
            {
                // Only the first row found for the company is read or changed. Any other rows with
                // the same SirketNo stay as they are.
                YazarKasaPos yazarKasaPos = objErpEntity.YazarKasaPos.Where<YazarKasaPos>((Expression<Func<YazarKasaPos, bool>>)(kas => kas.SirketNo == FormMenu.SirketNo)).FirstOrDefault<YazarKasaPos>();
                if (yazarKasaPos != null)
                {
                    yazarKasaPos.TeraziYolu = this.textEditDosyaYol.Text;
                    try
                    {
                        // Stores the combo position rather than its text, so Load restores it by
                        // index. With nothing selected, the stored value is -1.
                        yazarKasaPos.TeraziTuru = new int?(this.comboBoxEdit1.SelectedIndex);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // No row exists for the company yet, so a new one is created with the same two
                    // settings.
                    YazarKasaPos entity = new YazarKasaPos();
                    entity.SirketNo = FormMenu.SirketNo;
                    entity.TeraziYolu = this.textEditDosyaYol.Text;
                    try
                    {
                        entity.TeraziTuru = new int?(this.comboBoxEdit1.SelectedIndex);
                    }
                    catch
                    {
                    }
                    objErpEntity.YazarKasaPos.Add(entity);
                }
                // If saving fails, the exception leaves this method and the registry write below
                // does not run.
                objErpEntity.SaveChanges();
            }
            try
            {
                // Load reads this value back, compares it with "True" ignoring case, and keeps the
                // check box default when the value is empty.
                Kutuphanem.regeditislem.reg_yaz(@"Software\EvroRel\ErpEntity\TeraziAktarim", "DegisenleriGonder", this.checkEdit1.Checked ? "True" : "False");
            }
            catch
            {
            }
        }

        private void FormTeraziAktarim_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves on every close, even if nothing changed.
            this.TeraziAyarlariKaydet();
        }

        /// <summary>
        /// Runs on the worker thread. Anything thrown here, including from the exporters outside
        /// their own catch blocks, reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // simpleButton1_Click only starts the worker for indexes 0, 3 and 4, so the final
            // throw is reached only if the combo changes after the run starts.
            if (this.comboBoxEdit1.SelectedIndex == 0)
                this.PluaAktar();
            else if (this.comboBoxEdit1.SelectedIndex == 3)
                this.PluaAktarCas();
            else if (this.comboBoxEdit1.SelectedIndex == 4)
                this.PluaAktarCasYeni();
            else
                throw new InvalidOperationException("Seçili terazi türü için aktarım formatı tanımlı değil.");
        }

        /// <summary>
        /// Builds one fixed-layout text line per non-empty barcode of each active weighable
        /// material with a non-zero price, shows each line in the list box as it is made, then
        /// writes all lines to PLU.DAT in the chosen folder.
        /// </summary>
        private void PluaAktar()
        {
            baslangiczamani = System.DateTime.Now;
            string Satir = "";
            List<string> list = new List<string>();
            using (Erp_EntitiyEntities objErpEntity = new Erp_EntitiyEntities())
            {
                // ToList loads every matching material first, so the outer result set is closed
                // before each material's barcode query runs on the same context.
                foreach (Malzeme item in objErpEntity.Malzemeler.Where<Malzeme>((Expression<Func<Malzeme, bool>>)(m => m.Aktif == (bool?)true && m.TaritiliUrun == (bool?)true && m.SirketKodu == FormMenu.SirketNo)).ToList())
                {
                    Malzeme objMalzeme = item;
                    foreach (MalzemeBarkodlari barkod in objErpEntity.MalzemeBarkodlari.Where<MalzemeBarkodlari>((Expression<Func<MalzemeBarkodlari, bool>>)(barkod => barkod.MalzemeId == objMalzeme.MalzemeId)))
                    {
                        // Null or empty barcodes produce no line.
                        if (barkod.Barkod != null && barkod.Barkod != "")
                        {
                            // The try covers one barcode. A failure shows a message and only that
                            // barcode is skipped, for example a null Kdv making .Value throw, or a
                            // null material name.
                            try
                            {
                                // The barcode is padded with seven spaces and cut by Soldan to
                                // width 7. The same value feeds both the leading field and NouStr
                                // below.
                                string Adet = Kutuphanem.stringislem.Soldan(barkod.Barkod + Strings.Space(7), 7);
                                string PluAdi = objMalzeme.Adi;
                                // Turkish letters become their plain ASCII forms and the
                                // punctuation , ! ? : ; becomes spaces before the name is fitted
                                // to 25 characters. For example, "Süt, Çiğ" becomes "Sut  Cig".
                                string PluAdi2 = PluAdi.Replace("ü", "u").Replace("Ü", "U").Replace("İ", "I").Replace("ı", "i").Replace("Ö", "O").Replace("Ş", "S").Replace("Ğ", "G").Replace("ö", "o").Replace("ş", "s").Replace("ç", "c").Replace("ğ", "g").Replace("Ç", "C").Replace(",", " ").Replace("!", " ").Replace("?", " ").Replace(":", " ").Replace(";", " ");
                                string Plu = Kutuphanem.stringislem.Soldan(PluAdi2 + Strings.Space(25), 25);
                                string PluKodu = Kutuphanem.stringislem.Sagdan("00000000000000" + (objMalzeme.MalzemeId).ToString(), 6);
                                Decimal fiyat = 0;
                                // The price is looked up once per barcode, so a material with
                                // three barcodes triggers three identical lookups.
                                fiyat = Erp.SatisFiyatGetir(objMalzeme.MalzemeId, System.DateTime.Now, 1, "*", "*", "*", "", "", "", "", "");
                                // Adds VAT as a percentage. For example, a price of 12.50 with Kdv
                                // 8 gives 12.50 / 100 * 8 = 1.00, for a total of 13.50.
                                fiyat += fiyat / new Decimal(100) * objMalzeme.Kdv.Value;
                                string KonumuAdi = fiyat.ToString("N2");
                                // N2 always gives two decimals. Removing both '.' and ',' then
                                // yields digits in cents whatever the culture. For example, 13.50
                                // becomes "1350", and 1234.5 becomes "1,234.50" or "1.234,50" and
                                // then "123450".
                                string Konumu = KonumuAdi.Replace(".", "").Replace(",", "");
                                // Zero-priced barcodes are left out of both the file and the list
                                // box.
                                if (fiyat != 0)
                                {
                                    // The cents digits are prefixed with zeros and passed to
                                    // Sagdan with width 10 to form the price field.
                                    string fiyatstr = Kutuphanem.stringislem.Sagdan("00000000000000000" + Konumu, 10);
                                    string NouStr = Kutuphanem.stringislem.Sagdan("00000000000000000" + Adet, 4);
                                    if (this.comboBoxEdit1.SelectedIndex == 0)
                                        Satir = Adet + Plu + NouStr + fiyatstr + "SE00001";
                                    // Lines are only collected here. The file is written after
                                    // every material has been processed, so an earlier failure
                                    // leaves the previous file untouched.
                                    list.Add(Satir);
                                    try
                                    {
                                        // The list box belongs to the form's thread, so the worker
                                        // hands the line to it.
                                        this.Invoke((MethodInvoker)(() =>
                                        {
                                            // Invoke waits for the form's thread, so the item
                                            // added is the Satir just built, and the selection
                                            // moves to it so the list follows the progress.
                                            this.listBoxControl1.Items.Add((object)Satir);
                                            this.listBoxControl1.SelectedIndex = this.listBoxControl1.Items.Count - 1;
                                        }));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                FormMesaj.ShowBox(ex.ToString(), "Hata Oluştu", 90, FormMesaj.MesajTuru.Hata);
                            }
                        }
                    }
                }
            }
            // The file name is fixed, so each run replaces the previous export in that folder.
            string path = Path.Combine(this.textEditDosyaYol.Text, "PLU.DAT");
            try
            {
                // Creates the file, or empties an existing one, before the lines are appended
                // below. If this fails, a message is shown and the StreamWriter still tries to
                // open the same path.
                File.WriteAllText(path, "");
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(ex.ToString(), "Hata Oluştu", 90, FormMesaj.MesajTuru.Hata);
            }
            // Opened in append mode on the file just emptied, so the result holds exactly the
            // lines in list, each followed by a line break.
            using (StreamWriter streamWriter = new StreamWriter(path, true))
            {
                foreach (string str in list)
                    streamWriter.WriteLine(str);
            }
            // Only the hour, minute, second and millisecond parts appear in the label, so days are
            // dropped.
            TimeSpan timeSpan = System.DateTime.Now - baslangiczamani;
            // For example, a run of 75.25 seconds over 120 lines reads "120 Adet Kart 0 Saat ,1
            // Dakika,15 Saniye,250 Mili Saniyede Tamamlandı."
            this.Invoke((MethodInvoker)(() => this.labelControlZaman.Text = "Tamamlanma Süresi : " + ((IEnumerable<string>)list).Count().ToString() + " Adet Kart " + timeSpan.Hours.ToString() + " Saat ," + timeSpan.Minutes.ToString() + " Dakika," + timeSpan.Seconds.ToString() + " Saniye," + timeSpan.Milliseconds.ToString() + " Mili Saniyede Tamamlandı."));
        }

        /// <summary>
        /// Same walk over materials and barcodes as PluaAktar, but each line is tab-separated,
        /// carries parts cut from the barcode, and the lines go to CASLP.PLU.
        /// </summary>
        private void PluaAktarCas()
        {
            baslangiczamani = System.DateTime.Now;
            string Satir = "";
            List<string> list = new List<string>();
            using (Erp_EntitiyEntities objErpEntity = new Erp_EntitiyEntities())
            {
                foreach (Malzeme item in objErpEntity.Malzemeler.Where<Malzeme>((Expression<Func<Malzeme, bool>>)(m => m.Aktif == (bool?)true && m.TaritiliUrun == (bool?)true && m.SirketKodu == FormMenu.SirketNo)).ToList())
                {
                    Malzeme objMalzeme = item;
                    foreach (MalzemeBarkodlari barkod in objErpEntity.MalzemeBarkodlari.Where<MalzemeBarkodlari>((Expression<Func<MalzemeBarkodlari, bool>>)(barkod => barkod.MalzemeId == objMalzeme.MalzemeId)))
                    {
                        if (barkod.Barkod != null && barkod.Barkod != "")
                        {
                            try
                            {
                                // Here the barcode field is 4 wide rather than 7.
                                string Adet = Kutuphanem.stringislem.Soldan(barkod.Barkod + Strings.Space(4), 4);
                                string PluAdi = objMalzeme.Adi;
                                string PluAdi2 = PluAdi.Replace("ü", "u").Replace("Ü", "U").Replace("İ", "I").Replace("ı", "i").Replace("Ö", "O").Replace("Ş", "S").Replace("Ğ", "G").Replace("ö", "o").Replace("ş", "s").Replace("ç", "c").Replace("ğ", "g").Replace("Ç", "C").Replace(",", " ").Replace("!", " ").Replace("?", " ").Replace(":", " ").Replace(";", " ");
                                string Plu = Kutuphanem.stringislem.Soldan(PluAdi2 + Strings.Space(25), 25);
                                Convert.ToString(Adet.Substring(2, Adet.Length - 2)).ToString();
                                // Defaults to "27" when the barcode is shorter than two
                                // characters, since Substring then throws and the catch keeps the
                                // default.
                                string str = "27";
                                try
                                {
                                    str = barkod.Barkod.Substring(0, 2);
                                }
                                catch
                                {
                                }
                                // Characters 3 to 7 of the barcode. For example, "2712345678901"
                                // gives str "27" and str2 "23456". A barcode shorter than 8
                                // characters makes Substring throw, so str2 stays "00000".
                                string str2 = "00000";
                                try
                                {
                                    str2 = barkod.Barkod.Substring(3, 5);
                                }
                                catch
                                {
                                }
                                Decimal fiyat = Erp.SatisFiyatGetir(objMalzeme.MalzemeId, System.DateTime.Now, 1, "*", "*", "*", "", "", "", "", "");
                                fiyat += fiyat / new Decimal(100) * objMalzeme.Kdv.Value;
                                string fiyatstr = fiyat.ToString("N2");
                                string KonumuAdi = fiyatstr.Replace(".", "").Replace(",", "");
                                if (fiyat != 0)
                                {
                                    // The price digits are left-aligned in a 14-wide field padded
                                    // with spaces, not zeros as in PluaAktar.
                                    string Konumu = Kutuphanem.stringislem.Soldan(KonumuAdi + Strings.Space(14), 14);
                                    // Field order is barcode, name, a blank field of spaces, price
                                    // followed by "0", fixed "0", str2, str, then a closing fixed
                                    // field, each ending in a tab.
                                    Satir = Adet + "\t" + Plu + "\t                            \t" + Konumu + "0\t0   \t" + str2 + " \t" + str + "\t0  \t";
                                    list.Add(Satir);
                                    try
                                    {
                                        // The list box belongs to the form's thread, so the worker
                                        // hands the line to it.
                                        this.Invoke((MethodInvoker)(() =>
                                        {
                                            this.listBoxControl1.Items.Add((object)Satir);
                                            this.listBoxControl1.SelectedIndex = this.listBoxControl1.Items.Count - 1;
                                        }));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                FormMesaj.ShowBox(ex.ToString(), "Hata Oluştu", 90, FormMesaj.MesajTuru.Hata);
                            }
                        }
                    }
                }
            }
            // Fixed file name, rewritten the same way as PLU.DAT: emptied first, then appended to.
            string path = Path.Combine(this.textEditDosyaYol.Text, "CASLP.PLU");
            try
            {
                File.WriteAllText(path, "");
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(ex.ToString(), "Hata Oluştu", 90, FormMesaj.MesajTuru.Hata);
            }
            using (StreamWriter streamWriter = new StreamWriter(path, true))
            {
                foreach (string str in list)
                    streamWriter.WriteLine(str);
            }
            TimeSpan timeSpan = System.DateTime.Now - baslangiczamani;
            this.Invoke((MethodInvoker)(() => this.labelControlZaman.Text = "Tamamlanma Süresi : " + ((IEnumerable<string>)list).Count().ToString() + " Adet Kart " + timeSpan.Hours.ToString() + " Saat ," + timeSpan.Minutes.ToString() + " Dakika," + timeSpan.Seconds.ToString() + " Saniye," + timeSpan.Milliseconds.ToString() + " Mili Saniyede Tamamlandı."));
        }

        /// <summary>
        /// Builds a DataTable with one row per non-empty barcode and saves it as PLUData1.xls by
        /// binding it to the hidden grid and exporting the grid. Unlike the other exporters it adds
        /// nothing to the list box and keeps zero-priced items.
        /// </summary>
        private void PluaAktarCasYeni()
        {
            baslangiczamani = System.DateTime.Now;
            // The column names become the spreadsheet headers, and rows are filled by position, so
            // the order of these Add calls decides which value lands under which header.
            DataTable table = new DataTable();
            table.Columns.Add("1.Kısım No");
            table.Columns.Add("2.PLU No");
            table.Columns.Add("4.PLU Tipi");
            table.Columns.Add("11.ÜrünKodu");
            table.Columns.Add("10.İsim");
            table.Columns.Add("30.İsim2");
            table.Columns.Add("31.İsim3");
            table.Columns.Add("9.Grup No");
            table.Columns.Add("80.Etiket No");
            table.Columns.Add("81.Yrd Etiket No");
            table.Columns.Add("55.Orijin No");
            table.Columns.Add("5.Birim Ağırlık");
            table.Columns.Add("100.SabitAğırlık");
            table.Columns.Add("3.Önek");
            table.Columns.Add("14.Parça");
            table.Columns.Add("15.Adt Birim No");
            table.Columns.Add("26.Sabit Fiyat Tipi Kullan");
            table.Columns.Add("6.Fiyat");
            table.Columns.Add("91.ÖzelFiyat");
            table.Columns.Add("8.Vergi No");
            table.Columns.Add("13.Dara");
            table.Columns.Add("12.Dara No");
            table.Columns.Add("24.%Dara");
            table.Columns.Add("23.Dara % limit");
            table.Columns.Add("85.Barkod No");
            table.Columns.Add("86.Barkod No2");
            table.Columns.Add("20.ÜretimTarihi");
            table.Columns.Add("18.Paketleme Tarihi");
            table.Columns.Add("19.Paketleme Saati");
            table.Columns.Add("16.Son Kullanım Tarihi");
            table.Columns.Add("17.Son Kullanım Saati");
            table.Columns.Add("22.Pişirme Tarihi");
            table.Columns.Add("25.İçerik No");
            table.Columns.Add("35.İzlenebilirlik No");
            table.Columns.Add("50.Bonus");
            table.Columns.Add("70.NutriFakt No");
            table.Columns.Add("90.EtiketMsj No");
            table.Columns.Add("71.Referans Kısım");
            table.Columns.Add("69.Referans PLU");
            table.Columns.Add("64.Birleştirilmiş Kısım");
            table.Columns.Add("68.Birleştirilmiş PLU");
            table.Columns.Add("60.Bağlı PLU # ");
            table.Columns.Add("61.Bağlı Kısım1");
            table.Columns.Add("65.Bağlı PLU1");
            table.Columns.Add("62.Bağlı Kısım2");
            table.Columns.Add("66.Bağlı PLU2");
            table.Columns.Add("99.Direct Ingredient");
            table.Columns.Add("101.PLU Picture");
            table.Columns.Add("102.Use Barcode");
            using (Erp_EntitiyEntities objErpEntity = new Erp_EntitiyEntities())
            {
                foreach (Malzeme item in objErpEntity.Malzemeler.Where<Malzeme>((Expression<Func<Malzeme, bool>>)(m => m.Aktif == (bool?)true && m.TaritiliUrun == (bool?)true && m.SirketKodu == FormMenu.SirketNo)).ToList())
                {
                    Malzeme objMalzeme = item;
                    foreach (MalzemeBarkodlari barkod in objErpEntity.MalzemeBarkodlari.Where<MalzemeBarkodlari>((Expression<Func<MalzemeBarkodlari, bool>>)(barkod => barkod.MalzemeId == objMalzeme.MalzemeId)))
                    {
                        if (barkod.Barkod != null && barkod.Barkod != "")
                        {
                            try
                            {
                                string barkodNo = barkod.Barkod;
                                string PluAdi = objMalzeme.Adi;
                                string PluAdi2 = PluAdi.Replace("ü", "u").Replace("Ü", "U").Replace("İ", "I").Replace("ı", "i").Replace("Ö", "O").Replace("Ş", "S").Replace("Ğ", "G").Replace("ö", "o").Replace("ş", "s").Replace("ç", "c").Replace("ğ", "g").Replace("Ç", "C").Replace(",", " ").Replace("!", " ").Replace("?", " ").Replace(":", " ").Replace(";", " ");
                                string Plu = Kutuphanem.stringislem.Soldan(PluAdi2 + Strings.Space(25), 25);
                                // Everything after the first three barcode characters, so
                                // "2712345" becomes "2345". A barcode shorter than three
                                // characters throws, and the row is skipped with a message.
                                string PluKodu = barkodNo.Substring(3, barkodNo.Length - 3);
                                Decimal fiyat = 0;
                                fiyat = Erp.SatisFiyatGetir(objMalzeme.MalzemeId, System.DateTime.Now, 1, "*", "*", "*", "", "", "", "", "");
                                // VAT is computed apart from the price, then added in the next
                                // line, with the same cents formatting as in PluaAktar.
                                Decimal num = fiyat / new Decimal(100) * objMalzeme.Kdv.Value;
                                string KonumuAdi = (fiyat + num).ToString("N2");
                                string Konumu = KonumuAdi.Replace(".", "").Replace(",", "");
                                // The array has 33 values for 49 columns. Positionally, PluKodu
                                // goes to "2.PLU No" and "11.ÜrünKodu", Plu to "10.İsim", and
                                // Konumu to "6.Fiyat" as the eighteenth value. The last 16 columns
                                // get no value.
                                table.Rows.Add(new object[]
                                {
                                    "1",
                                    PluKodu,
                                    "1",
                                    PluKodu,
                                    Plu,
                                    "",
                                    "",
                                    "0",
                                    "0",
                                    "0",
                                    "0",
                                    "0",
                                    "0",
                                    "",
                                    "0",
                                    "0",
                                    "0",
                                    Konumu,
                                    "0",
                                    "",
                                    "0",
                                    "",
                                    "",
                                    "",
                                    "0",
                                    "",
                                    "",
                                    "0",
                                    "",
                                    "0",
                                    "0",
                                    "",
                                    "0"
                                });
                            }
                            catch (Exception ex)
                            {
                                FormMesaj.ShowBox(ex.ToString(), "Hata Oluştu", 90, FormMesaj.MesajTuru.Hata);
                            }
                        }
                    }
                }
                // ExportToXls writes what the grid shows, so the table has to be bound and
                // refreshed first. The grid is hidden and is used only for the export, on the
                // form's thread that owns it.
                this.Invoke((MethodInvoker)(() =>
                {
                    this.gridControlCasYeni.DataSource = (object)table;
                    this.gridControlCasYeni.RefreshDataSource();
                    this.gridView1.RefreshData();
                }));
            }
            // The path string is built on the worker thread and captured by the export delegate
            // below.
            string path = Path.Combine(this.textEditDosyaYol.Text, "PLUData1.xls");
            try
            {
                // ExportToXls runs on the form's thread. An exception it throws is rethrown by
                // Invoke here on the worker, where the catch shows it.
                this.Invoke((MethodInvoker)(() => this.gridControlCasYeni.ExportToXls(path)));
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(ex.ToString(), "Hata Oluştu", 90, FormMesaj.MesajTuru.Hata);
            }
            TimeSpan timeSpan = DateTime.Now - baslangiczamani;
            // The count comes from the table's rows, so barcodes skipped by the catch are not
            // counted.
            this.Invoke((MethodInvoker)(() => this.labelControlZaman.Text = "Tamamlanma Süresi : " + table.Rows.Count.ToString() + " Adet Kart " + timeSpan.Hours.ToString() + " Saat ," + timeSpan.Minutes.ToString() + " Dakika," + timeSpan.Seconds.ToString() + " Saniye," + timeSpan.Milliseconds.ToString() + " Mili Saniyede Tamamlandı."));
        }

        /// <summary>
        /// Raised after DoWork ends, on the thread that started the worker, so controls are touched
        /// directly. The bar jumps from 0 to 100 because no progress is reported in between.
        /// </summary>
        private void backgroundWorkerPlu_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.simpleButton1.Enabled = true;
            this.progressBarControl1.EditValue = (object)100;
            // Failures inside an exporter's own catch blocks do not reach here, so such a run
            // still reports success.
            if (e.Error != null)
            {
                FormMesaj.ShowBox("Terazi aktarımı tamamlanamadı.\n\n" + e.Error.Message, "Aktarım Hatası", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            FormMesaj.ShowBox("Aktarım tamamlandı.", "Aktarım Başarılı", 100, FormMesaj.MesajTuru.Ok);
        }

        /// <summary>
        /// The checks run in order: no run already in progress, a folder entered, the folder can be
        /// created, and the combo index has an exporter. Only then are the settings saved and the
        /// worker started.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync would throw while the worker is busy, so a second click is refused
            // with a message instead.
            if (this.backgroundWorkerPlu.IsBusy)
            {
                FormMesaj.ShowBox("Terazi aktarımı zaten çalışıyor.\n\nİşlem bitmeden tekrar başlatılamaz.", "Aktarım Devam Ediyor", FormMesaj.MesajTuru.Hata);
            }
            else if (string.IsNullOrWhiteSpace(this.textEditDosyaYol.Text))
            {
                FormMesaj.ShowBox("Aktarım klasörü seçilmemiş.\n\nÖnce terazi aktarım dosyalarının yazılacağı klasörü seçin.", "Klasör Seçin", FormMesaj.MesajTuru.Hata);
            }
            else
            {
                try
                {
                    // Does nothing when the folder already exists, and creates any missing parent
                    // folders.
                    Directory.CreateDirectory(this.textEditDosyaYol.Text);
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox("Aktarım klasörü hazırlanamadı.\n\n" + ex.Message, "Klasör Hatası", FormMesaj.MesajTuru.Hata);
                    return;
                }
                // Only indexes 0, 3 and 4 have an exporter in DoWork.
                if (this.comboBoxEdit1.SelectedIndex != 0 && this.comboBoxEdit1.SelectedIndex != 3 && this.comboBoxEdit1.SelectedIndex != 4)
                {
                    FormMesaj.ShowBox("Seçili terazi türü için aktarım formatı tanımlı değil.\n\nTanımlı formatlar: Ishida, Cas, Cas YeniModel.", "Terazi Türü", FormMesaj.MesajTuru.Hata);
                }
                else
                {
                    // Saves before starting, so the stored folder and type match the export that
                    // is about to run.
                    this.TeraziAyarlariKaydet();
                    // Cleared on the form's thread before the worker begins adding lines through
                    // Invoke.
                    this.listBoxControl1.Items.Clear();
                    this.progressBarControl1.EditValue = (object)0;
                    this.simpleButton1.Enabled = false;
                    this.backgroundWorkerPlu.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Loads the stored folder and scale type from the company's YazarKasaPos row and the check
        /// box state from the registry, while _formYukleniyor stops the resulting change events
        /// from saving them back.
        /// </summary>
        private void FormYazarkasaHuginAktarim_Load(object sender, EventArgs e)
        {
            this._formYukleniyor = true;
            // With this turned off, the worker thread reads the path box and the type combo
            // directly; its writes to the list box, label and grid go through Invoke.
            Form.CheckForIllegalCrossThreadCalls = false;
            using (Erp_EntitiyEntities objErpEntity = new Erp_EntitiyEntities())
            {
                // Same first-row-per-company lookup as TeraziAyarlariKaydet. When no row exists,
                // the controls keep their designer values.
                YazarKasaPos yazarKasaPos = objErpEntity.YazarKasaPos.Where<YazarKasaPos>((Expression<Func<YazarKasaPos, bool>>)(kas => kas.SirketNo == FormMenu.SirketNo)).FirstOrDefault<YazarKasaPos>();
                if (yazarKasaPos != null)
                {
                    this.textEditDosyaYol.Text = yazarKasaPos.TeraziYolu;
                    try
                    {
                        // A null TeraziTuru makes .Value throw, and the catch leaves the combo at
                        // its designer value.
                        this.comboBoxEdit1.SelectedIndex = yazarKasaPos.TeraziTuru.Value;
                    }
                    catch
                    {
                    }
                }
            }
            try
            {
                string stryazarkasatipi = Kutuphanem.regeditislem.reg_oku(@"Software\EvroRel\ErpEntity\TeraziAktarim", "DegisenleriGonder");
                if (!string.IsNullOrWhiteSpace(stryazarkasatipi))
                    this.checkEdit1.Checked = stryazarkasatipi.Equals("True", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
            }
            // Makes sure an index is selected, for example after a stored -1.
            if (this.comboBoxEdit1.SelectedIndex < 0)
                this.comboBoxEdit1.SelectedIndex = 0;
            // From here on, every change to the combo or check box is saved immediately.
            this._formYukleniyor = false;
        }

        /// <summary>
        /// Also raised while Load sets the index, where the _formYukleniyor guard turns it into a
        /// no-op.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TeraziAyarlariKaydet();
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            this.TeraziAyarlariKaydet();
        }

        /// <summary>
        /// components is never assigned in this class, so it stays null and only the base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a single tab page. The path box is read-only, so a folder is set only through
        /// the dialog. The combo is list-only, with five items in the order the dispatch depends
        /// on. The export grid is 76x59 and hidden. This method also attaches the combo, button,
        /// worker and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlCasYeni = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlZaman = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDosyaAc = new DevExpress.XtraEditors.SimpleButton();
            this.textEditDosyaYol = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.backgroundWorkerPlu = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel2)).BeginInit();
            this.splitContainerControl2.Panel2.SuspendLayout();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCasYeni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDosyaYol.Properties)).BeginInit();
            this.SuspendLayout();
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add((System.Windows.Forms.Control)this.splitContainerControl2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.MinSize = 60;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(609, 423);
            this.splitContainerControl1.SplitterPosition = 557;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl2.Collapsed = true;
            this.splitContainerControl2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add((System.Windows.Forms.Control)this.xtraTabControl1);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(609, 353);
            this.splitContainerControl2.SplitterPosition = 239;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(599, 353);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[1]
            {
        this.xtraTabPage1
            });
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.gridControlCasYeni);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.comboBoxEdit1);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.checkEdit1);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.labelControlZaman);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.progressBarControl1);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.listBoxControl1);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.simpleButton1);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.simpleButtonDosyaAc);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.textEditDosyaYol);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.labelControl2);
            this.xtraTabPage1.Controls.Add((System.Windows.Forms.Control)this.labelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(597, 328);
            this.xtraTabPage1.Text = "Malzeme Plu Aktarım";
            this.gridControlCasYeni.Location = new System.Drawing.Point(441, 242);
            this.gridControlCasYeni.MainView = (DevExpress.XtraGrid.Views.Base.BaseView)this.gridView1;
            this.gridControlCasYeni.Name = "gridControlCasYeni";
            this.gridControlCasYeni.Size = new System.Drawing.Size(76, 59);
            this.gridControlCasYeni.TabIndex = 12;
            this.gridControlCasYeni.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1]
            {
        (DevExpress.XtraGrid.Views.Base.BaseView) this.gridView1
            });
            this.gridControlCasYeni.Visible = false;
            this.gridView1.GridControl = this.gridControlCasYeni;
            this.gridView1.Name = "gridView1";
            this.comboBoxEdit1.EditValue = (object)"Ishida";
            this.comboBoxEdit1.Location = new System.Drawing.Point(116, 17);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
            {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.comboBoxEdit1.Properties.Items.AddRange(new object[5]
            {
        (object) "Ishida",
        (object) "Bizerba",
        (object) "Desa",
        (object) "Cas",
        (object) "Cas YeniModel"
            });
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEdit1.TabIndex = 11;
            this.comboBoxEdit1.SelectedIndexChanged += new EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            this.checkEdit1.Location = new System.Drawing.Point(416, 76);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Teraziye Değişenleri Gönder";
            this.checkEdit1.Size = new System.Drawing.Size(170, 20);
            this.checkEdit1.TabIndex = 10;
            this.labelControlZaman.Location = new System.Drawing.Point(416, 183);
            this.labelControlZaman.Name = "labelControlZaman";
            this.labelControlZaman.Size = new System.Drawing.Size(101, 13);
            this.labelControlZaman.TabIndex = 9;
            this.labelControlZaman.Text = "Tamamlanma Süresi :";
            this.progressBarControl1.Location = new System.Drawing.Point(9, 305);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(401, 18);
            this.progressBarControl1.TabIndex = 8;
            this.listBoxControl1.Location = new System.Drawing.Point(9, 75);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(401, 226);
            this.listBoxControl1.TabIndex = 7;
            this.simpleButton1.Location = new System.Drawing.Point(416, 97);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(162, 67);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "Aktar";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButtonDosyaAc.Location = new System.Drawing.Point(507, 48);
            this.simpleButtonDosyaAc.Name = "simpleButtonDosyaAc";
            this.simpleButtonDosyaAc.Size = new System.Drawing.Size(68, 21);
            this.simpleButtonDosyaAc.TabIndex = 5;
            this.simpleButtonDosyaAc.Text = "Yol";
            this.simpleButtonDosyaAc.Click += new EventHandler(this.simpleButtonDosyaAc_Click);
            this.textEditDosyaYol.Location = new System.Drawing.Point(116, 49);
            this.textEditDosyaYol.Name = "textEditDosyaYol";
            this.textEditDosyaYol.Properties.ReadOnly = true;
            this.textEditDosyaYol.Size = new System.Drawing.Size(389, 20);
            this.textEditDosyaYol.TabIndex = 4;
            this.labelControl2.Location = new System.Drawing.Point(9, 20);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(54, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Terazi Türü";
            this.labelControl1.Location = new System.Drawing.Point(6, 52);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Entegrasyon Yolu";
            this.backgroundWorkerPlu.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorkerPlu.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPlu_RunWorkerCompleted);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 423);
            this.Controls.Add((System.Windows.Forms.Control)this.splitContainerControl1);
            this.Name = "FormTeraziAktarim";
            this.Text = "Terazi Plu Aktarım";
            this.Load += new EventHandler(this.FormYazarkasaHuginAktarim_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel2)).EndInit();
            this.splitContainerControl2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCasYeni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDosyaYol.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Handles the category side panel of the order screen and a password popup that confirms an
 * authorised user. A category click expands or collapses that category's sub-category buttons and
 * loads its products. Sub-category lists come from a shared cache, the database, or the in-memory
 * menu list. Open sub-category buttons are kept per parent code so they can later be removed.
 * After the control order changes, the panel is laid out again by hand. The popup checks the
 * chosen user's password and, on a match, calls Kaydet(4).
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using ErpEntityLibrary;
using Kutuphanem;
using Kutuphanem.Services;
using ObdaRia.CrmClasses;
using ObdaRia.Helper;
using ObdaRia.ReportSmallClasses;
using ObdaRia.ServiceValue;
using ObdaRia.ServiceValues;
using ObdaRia.Services;
using ObdaRia.Vertical;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows.Forms;
using Xls = DevExpress.Export.Xl;
using System.Web.Security;
using DevExpress.XtraGrid;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic.FileIO;
using JsonConverter = Kutuphanem.JsonConverter;
using ObdaRia.Server;
using Microsoft.VisualBasic.Logging;
using ObdaRia.Restaurant;
using Newtonsoft.Json.Serialization;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using ListView = System.Windows.Forms.ListView;
using MessageBox = System.Windows.Forms.MessageBox;



namespace ObdaRia.Restaurant
{
    public partial class FormRestaurantAdisyonYeni : XtraForm
    {

        /// <summary>
        /// Takes the user name from the selection button's caption and looks that user up. It
        /// encrypts the typed password and compares the result with the stored ParolaKey. Only on a
        /// match does it clear the box, hide the popup and call Kaydet(4); an unknown user or a
        /// wrong password leaves the popup open with no message.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            string kullanicitxt = simpleButtonKullaniciSecimi.Text;

            using (Erp_EntitiyEntities den = new Erp_EntitiyEntities())
            {
                // FirstOrDefault gives null when no user has this name, for example while the
                // button still shows its default caption, so durum stays false.
                Kullanicilar nkullanici = den.Kullanicilar.Where(kullanici => kullanici.KullaniciAdi == kullanicitxt).FirstOrDefault();
                bool durum = false;

                if (nkullanici != null)
                {
                    // The engine is built from the user name, so the check only succeeds against a
                    // ParolaKey produced with the same name and the same Encrypt arguments.
                    _CryptoEngine engine = new _CryptoEngine(nkullanici.KullaniciAdi);

                    if (nkullanici.ParolaKey == engine.Encrypt(textEditSifreKontrol.Text, true))
                    {
                        durum = true;
                    }
                }

                if (durum)
                {
                    // The password is cleared before hiding, so it is not still in the box the
                    // next time the popup opens.
                    textEditSifreKontrol.Text = "";
                    popupContainerControlYetkiKontrol.Hide();
                    Kaydet(4);
                }
            }
        }

        /// <summary>
        /// Cancel clears the typed password and closes the popup without saving.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            textEditSifreKontrol.Text = "";
            popupContainerControlYetkiKontrol.Hide();
        }

        private void simpleButtonKullaniciSecimi_Click(object sender, EventArgs e)
        {
            // The chosen name is kept only as the button caption, and simpleButton1_Click reads
            // that caption back as the user name.
            string kullanici = FormKullaniciSecimi.ShowBox("Yetkili Kullanıcı Seçimi", true);
            simpleButtonKullaniciSecimi.Text = kullanici;
        }

        /// <summary>
        /// Click handler shared by main category buttons and the sub-category buttons made in
        /// AltKategorileriGoster. The Tag identifies the button, with Text as a fallback when there
        /// is no Tag.
        /// </summary>
        private void simpleButtonTest_Click(object sender, EventArgs e)
        {
            SimpleButton clickedButton = (SimpleButton)sender;
            string kategoriTag = clickedButton.Tag != null ? clickedButton.Tag.ToString() : clickedButton.Text;

            // Layout is suspended for the whole rebuild, and the finally block resumes it and
            // redraws the panel, including after the early return for sub-categories.
            stackPanelKategori.SuspendLayout();
            try
            {
                // Alt kategori butonuna tıklandı
                if (kategoriTag.StartsWith("AltKategori_"))
                {
                    // A tag such as "AltKategori_X1" yields the code "X1".
                    string altKategoriKodu = kategoriTag.Replace("AltKategori_", "");
                    seciliKategoriKodu = altKategoriKodu;

                    // The clicked button turns green, main category buttons (no tag, or a tag
                    // without the sub prefix) turn CadetBlue, and the other sub buttons turn
                    // LightBlue.
                    for (int i = 0; i < stackPanelKategori.Controls.Count; i++)
                    {
                        if (stackPanelKategori.Controls[i] is SimpleButton)
                        {
                            SimpleButton satir = stackPanelKategori.Controls[i] as SimpleButton;
                            if (satir.Tag != null && satir.Tag.ToString() == kategoriTag)
                                satir.Appearance.BackColor = System.Drawing.Color.Green;
                            else if (satir.Tag == null || !satir.Tag.ToString().StartsWith("AltKategori_"))
                                satir.Appearance.BackColor = System.Drawing.Color.CadetBlue;
                            else
                                satir.Appearance.BackColor = System.Drawing.Color.LightBlue;
                        }
                    }

                    // Returns before ResimleriDoldur and leaves acikKategoriKodu as it is, so the
                    // parent's list stays expanded while only its sub-category products load.
                    ResimleriDoldurAltKategori(altKategoriKodu);
                    return;
                }

                // Ana kategoriye tıklandı
                seciliKategoriKodu = kategoriTag;

                // "Tümü" closes any open list and clears acikKategoriKodu. The branches below then
                // do no further work for it.
                if (string.Equals(kategoriTag, "Tümü", StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(acikKategoriKodu) && (acikAltKategoriButonlari.ContainsKey(acikKategoriKodu)))
                    {
                        AltKategorileriKapat(acikKategoriKodu);
                    }

                    acikKategoriKodu = string.Empty;
                    KategoriBasliklariniGuncelle();
                }

                // Aynı ana kategoriye tekrar tıklandı - altındakileri kapat
                if (!string.Equals(kategoriTag, "Tümü", StringComparison.OrdinalIgnoreCase) && acikKategoriKodu == kategoriTag && acikAltKategoriButonlari.ContainsKey(kategoriTag))
                {
                    AltKategorileriKapat(kategoriTag);
                    acikKategoriKodu = "";
                    KategoriBasliklariniGuncelle();
                }
                else
                {
                    // Önceki açık alt kategorileri kapat
                    if (!string.IsNullOrEmpty(acikKategoriKodu) && acikAltKategoriButonlari.ContainsKey(acikKategoriKodu))
                    {
                        AltKategorileriKapat(acikKategoriKodu);
                    }

                    // Yeni alt kategorileri göster, satır yapısını değiştir
                    if (FormMenu.RestaurantKategoriTuru == 1 && !string.Equals(kategoriTag, "Tümü", StringComparison.OrdinalIgnoreCase))
                    {
                        bool altKategorileriGosterildi = AltKategorileriGoster(kategoriTag, clickedButton);
                        acikKategoriKodu = altKategorileriGosterildi ? kategoriTag : "";
                        KategoriBasliklariniGuncelle();
                    }
                    else if (FormMenu.RestaurantKategoriTuru != 1)
                    {
                        acikKategoriKodu = "";
                        KategoriBasliklariniGuncelle();
                    }
                }

                // Colours are set again after the panel has been restructured, so the newly
                // inserted sub buttons are covered too.
                for (int i = 0; i < stackPanelKategori.Controls.Count; i++)
                {
                    if (stackPanelKategori.Controls[i] is SimpleButton)
                    {
                        SimpleButton satir = stackPanelKategori.Controls[i] as SimpleButton;
                        if (satir.Tag != null && satir.Tag.ToString() == kategoriTag)
                            satir.Appearance.BackColor = System.Drawing.Color.Green;
                        else if (satir.Tag == null || !satir.Tag.ToString().StartsWith("AltKategori_"))
                            satir.Appearance.BackColor = System.Drawing.Color.CadetBlue;
                        else
                            satir.Appearance.BackColor = System.Drawing.Color.LightBlue;
                    }
                }

                // Ürünleri yükle (tüm kategoriler için)
                ResimleriDoldur(kategoriTag);
            }
            finally
            {
                // ResumeLayout positions the controls, then KategoriPaneliniYenidenCiz sets the
                // final positions and sizes by hand.
                stackPanelKategori.ResumeLayout(true);
                stackPanelKategori.PerformLayout();
                KategoriPaneliniYenidenCiz();
            }
        }

        /// <summary>
        /// Marks main category buttons with "▼ " when open, "▶ " when they have sub-categories, and
        /// no mark otherwise. "Tümü", sub buttons and untagged buttons are skipped.
        /// </summary>
        private void KategoriBasliklariniGuncelle()
        {
            if (stackPanelKategori == null || stackPanelKategori.IsDisposed)
                return;

            foreach (Control control in stackPanelKategori.Controls)
            {
                SimpleButton kategoriButonu = control as SimpleButton;
                if (kategoriButonu == null || kategoriButonu.Tag == null)
                    continue;

                string kategoriKodu = kategoriButonu.Tag.ToString();
                if (string.Equals(kategoriKodu, "Tümü", StringComparison.OrdinalIgnoreCase) || kategoriKodu.StartsWith("AltKategori_"))
                    continue;

                // Existing marks are removed first so they never stack: "▶ Pizza" becomes "Pizza"
                // and then "▼ Pizza".
                string temizAdi = kategoriButonu.Text.Replace("▼ ", "").Replace("▶ ", "");
                if (!KategoriAltKategoriVarMi(kategoriKodu))
                {
                    kategoriButonu.Text = temizAdi;
                    continue;
                }

                kategoriButonu.Text = string.Equals(acikKategoriKodu, kategoriKodu, StringComparison.OrdinalIgnoreCase)
                    ? "▼ " + temizAdi
                    : "▶ " + temizAdi;
            }
        }

        /// <summary>
        /// On a cache miss this checks only the menu list, not the database. It stores the result,
        /// or an empty list for null, so later lookups are cache hits. AltKategorileriGoster then
        /// uses that cached entry as it is.
        /// </summary>
        private bool KategoriAltKategoriVarMi(string kategoriKodu)
        {
            if (string.IsNullOrEmpty(kategoriKodu))
                return false;

            if (altKategoriCache.TryGetValue(kategoriKodu, out var cachedAltKategoriler))
                return cachedAltKategoriler != null && cachedAltKategoriler.Count > 0;

            var altKategoriler = AltKategorileriMenuListtenGetir(kategoriKodu);
            altKategoriCache[kategoriKodu] = altKategoriler ?? new List<AltKategoriMenuItem>();

            return altKategoriler != null && altKategoriler.Count > 0;
        }

        /// <summary>
        /// Finds sub-categories from the cache first. If altKategoriCacheHazirlandi is set, it uses
        /// the menu list. Otherwise it queries the database and falls back to the menu list when
        /// that gives nothing. It caches the result, builds one button per sub-category, and
        /// inserts them under the parent; it returns true only if they were inserted.
        /// </summary>
        private bool AltKategorileriGoster(string kategoriKodu, SimpleButton kategoriButton)
        {
            if (!altKategoriCache.TryGetValue(kategoriKodu, out var altKategoriler))
            {
                if (altKategoriCacheHazirlandi)
                {
                    altKategoriler = AltKategorileriMenuListtenGetir(kategoriKodu);
                }
                else
                {
                    using (Erp_EntitiyEntities entities = new Erp_EntitiyEntities())
                    {
                        // Active restaurant products of this category are grouped by sub-category
                        // code, and each code's name is looked up for the current company. After
                        // ToList, the code replaces a missing name, so "K1" with no name row
                        // appears as "K1", and the list is sorted by name in memory.
                        altKategoriler = entities.Malzemeler.Where(malz => malz.Aktif == true && malz.RestaurantUrunu == true && malz.Kategorikodu == kategoriKodu && malz.AltKategorikodu != null && malz.AltKategorikodu != "")
                                            .GroupBy(malz => malz.AltKategorikodu)
                                            .Select(y => new { Key = y.Key, AltKategoriAdi = entities.MalzemeAltKategoriler.Where(malz => malz.AltKategorikodu == y.Key && malz.SirketKodu == ObdaRia.FormMenu.SirketNo).Select(k => k.Adi).FirstOrDefault() })
                                            .ToList()
                                            .Select(a => new AltKategoriMenuItem { Kodu = a.Key, Adi = string.IsNullOrEmpty(a.AltKategoriAdi) ? a.Key : a.AltKategoriAdi })
                                            .OrderBy(a => a.Adi)
                                            .ToList();
                    }

                    // An empty database result falls back to the menu list.
                    if (altKategoriler == null || altKategoriler.Count == 0)
                        altKategoriler = AltKategorileriMenuListtenGetir(kategoriKodu);
                }

                altKategoriCache[kategoriKodu] = altKategoriler ?? new List<AltKategoriMenuItem>();
            }

            // No sub-categories means no buttons are created and the category is not marked open.
            if (altKategoriler == null || altKategoriler.Count == 0)
                return false;

            List<SimpleButton> altKategoriButonlari = new List<SimpleButton>();

            foreach (AltKategoriMenuItem altKategori in altKategoriler)
            {
                SimpleButton altKategoriBtn = new SimpleButton();
                altKategoriBtn.Name = "BtnAltKategori_" + altKategori.Kodu;
                altKategoriBtn.Text = "    -> " + altKategori.Adi;
                altKategoriBtn.Tag = "AltKategori_" + altKategori.Kodu;
                // The width is at least 80 px. KategoriPaneliniYenidenCiz later resets the size
                // and margin anyway.
                altKategoriBtn.Size = new Size(Math.Max(80, stackPanelKategori.Width - 20), 35);
                altKategoriBtn.Margin = new Padding(16, 3, 4, 3);
                altKategoriBtn.Appearance.Font = new Font(altKategoriBtn.Font.FontFamily, 11);
                altKategoriBtn.Appearance.BackColor = System.Drawing.Color.LightBlue;
                altKategoriBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // Sub buttons share the category click handler and the drag handlers used by main
                // buttons.
                altKategoriBtn.Click += new EventHandler(this.simpleButtonTest_Click);
                altKategoriBtn.MouseDown += new MouseEventHandler(KategoriButton_MouseDown);
                altKategoriBtn.MouseMove += new MouseEventHandler(KategoriButton_MouseMove);
                altKategoriBtn.MouseUp += new MouseEventHandler(KategoriButton_MouseUp);
                altKategoriBtn.AllowDrop = true;
                altKategoriButonlari.Add(altKategoriBtn);

            }

            // If insertion fails, the new buttons are disposed, so no detached controls remain,
            // and nothing is recorded as open.
            if (!AltKategoriButonlariniKategoriAltinaEkle(kategoriButton, altKategoriButonlari))
            {
                foreach (SimpleButton altKategoriBtn in altKategoriButonlari)
                {
                    if (altKategoriBtn != null && !altKategoriBtn.IsDisposed)
                        altKategoriBtn.Dispose();
                }

                return false;
            }

            // Buttons are stored under the parent code so AltKategorileriKapat can remove exactly
            // these controls.
            acikAltKategoriButonlari[kategoriKodu] = altKategoriButonlari;
            return true;
        }

        /// <summary>
        /// Menu-list source for sub-categories. The name equals the code, and a blank code or a
        /// null menu list gives an empty list.
        /// </summary>
        private List<AltKategoriMenuItem> AltKategorileriMenuListtenGetir(string kategoriKodu)
        {
            if (string.IsNullOrWhiteSpace(kategoriKodu) || FormRestaurantAdisyonMenu.menulist == null)
                return new List<AltKategoriMenuItem>();

            return FormRestaurantAdisyonMenu.menulist.Where(x => x.Kategorikodu == kategoriKodu && !string.IsNullOrEmpty(x.AltKategorikodu))
                .GroupBy(x => x.AltKategorikodu)
                .Select(g => new AltKategoriMenuItem { Kodu = g.Key, Adi = g.Key })
                .OrderBy(x => x.Adi)
                .ToList();
        }

        /// <summary>
        /// Rebuilds the panel's control order by copying the current controls (without the new
        /// buttons), clearing, and re-adding them. The sub buttons go right after the parent, so
        /// [Tümü, A, B] with A clicked becomes [Tümü, A, s1, s2, B].
        /// </summary>
        private bool AltKategoriButonlariniKategoriAltinaEkle(SimpleButton kategoriButton, List<SimpleButton> altKategoriButonlari)
        {
            if (kategoriButton == null || altKategoriButonlari == null || altKategoriButonlari.Count == 0)
                return false;

            List<Control> mevcutKontroller = stackPanelKategori.Controls
                .Cast<Control>()
                .Where(c => c != null && !altKategoriButonlari.Contains(c))
                .ToList();

            // If the parent is not in the panel, it returns false before anything is cleared.
            int kategoriIndex = mevcutKontroller.IndexOf(kategoriButton);
            if (kategoriIndex < 0)
                return false;

            // Controls.Clear only detaches the controls, so the same instances can be added back
            // below.
            stackPanelKategori.Controls.Clear();

            bool eklendi = false;
            for (int i = 0; i < mevcutKontroller.Count; i++)
            {
                stackPanelKategori.Controls.Add(mevcutKontroller[i]);

                if (i == kategoriIndex)
                {
                    foreach (SimpleButton altKategoriBtn in altKategoriButonlari)
                    {
                        stackPanelKategori.Controls.Add(altKategoriBtn);
                        eklendi = true;
                    }
                }
            }

            stackPanelKategori.PerformLayout();
            KategoriPaneliniYenidenCiz();
            return eklendi;
        }

        /// <summary>
        /// Stacks the buttons top to bottom in collection order. Main buttons are 40 px high, sub
        /// buttons are 35 px high and indented 16 px, with a 6 px gap after each. With top padding
        /// 0 and [Tümü, A, s1], the tops are 0, 46 and 92, and y ends at 133.
        /// </summary>
        private void KategoriPaneliniYenidenCiz()
        {
            if (stackPanelKategori == null || stackPanelKategori.IsDisposed)
                return;

            int left = stackPanelKategori.Padding.Left;
            int top = stackPanelKategori.Padding.Top;
            // The usable width is the client width minus horizontal padding minus 4, never below
            // 80.
            int width = Math.Max(80, stackPanelKategori.ClientSize.Width - stackPanelKategori.Padding.Horizontal - 4);
            int y = top;

            foreach (Control control in stackPanelKategori.Controls)
            {
                SimpleButton button = control as SimpleButton;
                if (button == null || button.IsDisposed)
                    continue;

                bool altKategoriButonu = button.Tag != null && button.Tag.ToString().StartsWith("AltKategori_");
                int controlLeft = altKategoriButonu ? left + 16 : left;
                int controlHeight = altKategoriButonu ? 35 : 40;
                int controlWidth = Math.Max(80, width - (altKategoriButonu ? 16 : 0));

                button.Margin = altKategoriButonu ? new Padding(16, 3, 4, 3) : new Padding(0, 3, 0, 3);
                button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                button.Location = new Point(controlLeft, y);
                button.Size = new Size(controlWidth, controlHeight);
                y += controlHeight + 6;
            }

            // Setting the scroll height to the stacked height plus top padding lets the panel
            // scroll when the buttons overflow.
            stackPanelKategori.AutoScrollMinSize = new Size(0, y + top);
            stackPanelKategori.Invalidate();
        }

        /// <summary>
        /// Removes and disposes each stored button of that parent, drops the entry and redraws; an
        /// unknown code does nothing. acikKategoriKodu is left for the caller to reset.
        /// </summary>
        private void AltKategorileriKapat(string kategoriKodu)
        {
            if (acikAltKategoriButonlari.ContainsKey(kategoriKodu))
            {
                foreach (SimpleButton altKategoriBtn in acikAltKategoriButonlari[kategoriKodu])
                {
                    if (altKategoriBtn != null && !altKategoriBtn.IsDisposed)
                    {
                        stackPanelKategori.Controls.Remove(altKategoriBtn);
                        altKategoriBtn.Dispose();
                    }
                }
                acikAltKategoriButonlari.Remove(kategoriKodu);
                KategoriPaneliniYenidenCiz();
            }
        }


    }
}

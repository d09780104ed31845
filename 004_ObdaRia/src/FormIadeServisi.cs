/*
 * Lets staff find retail sales by receipt number or day, show the selected sale's items, and start
 * a card, cash or mixed refund for it. Load sets the day to today, builds two toolbar controls in
 * code (an auto-print toggle and a button for refunds already taken on the Inpos device), and
 * binds empty lists. Shown then focuses the receipt box. Enter, the fetch button and refresh all
 * call SatislariYukle. Moving to another sale row reloads its items, and editing an item's return
 * amount or ticking it runs validation. The auto-print setting lives in the registry and is read
 * both by the checkbox and by a static query.
 */
#pragma warning disable IDE0063, IDE0200
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTabbedMdi;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using Kutuphanem;

namespace ObdaRia
{
    public partial class FormIadeServisi : XtraForm
    {
        /// <summary>
        /// AdminFisNoMu compares a trimmed receipt number with this code, ignoring case.
        /// </summary>
        private const string AdminFisNoKodu = "026012016";

        /// <summary>
        /// True only when the description contains the marker text in any letter case; null or
        /// blank returns false. IadeEdilebilirSatisBelgesiMi uses it to drop such documents from
        /// the refund candidates.
        /// </summary>
        private static bool IadeAciklamaHaricMi(string aciklama)
        {
            return !string.IsNullOrWhiteSpace(aciklama)
                && aciklama.IndexOf("Program kapanırken saklandı", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Value name under the HizliYazdir registry path. The checkbox setup, its change handler
        /// and IadeSonrasiFisYazdirAktifMi all use it, so they must stay in step.
        /// </summary>
        private const string IadeFisYazdirRegistryKey = "FormIadeServisi";

        private CheckEdit checkEditIadeSonrasiFisYaz;
        private SimpleButton buttonInposManuelIade;
        private System.ComponentModel.IContainer components;
        private PanelControl panelControlHeader;
        private TableLayoutPanel tableLayoutPanelHeader;
        private LabelControl labelControlBaslik;
        private LabelControl labelControlAltBaslik;
        private Panel panelHeaderKapat;
        private SimpleButton buttonKapat;
        private PanelControl panelControlToolbar;
        private TableLayoutPanel tableLayoutPanelToolbar;
        private LabelControl labelControlFisNo;
        private TextEdit textFisNo;
        private SimpleButton buttonFisGetir;
        private LabelControl labelControlGun;
        private DateEdit dateGun;
        private SimpleButton buttonYenile;
        private Panel panelToolbarSpacer;
        private SimpleButton buttonKartIade;
        private SimpleButton buttonNakitIade;
        private SimpleButton buttonKarmaIade;
        private SplitContainerControl splitContainerControlMain;
        private GroupControl groupControlSatislar;
        private GridControl gridSatislar;
        private GridView viewSatislar;
        private GroupControl groupControlKalemler;
        private GridControl gridKalemler;
        private GridView viewKalemler;
        private Dictionary<int, Dictionary<int, decimal>> _kaynakBelgeIadeDetayMiktarlari = new Dictionary<int, Dictionary<int, decimal>>();
        private Dictionary<int, decimal> _kaynakBelgeIadeToplamlari = new Dictionary<int, decimal>();

        public FormIadeServisi()
        {
            // Shown is attached after designer setup so that focusing the receipt box waits until
            // the form is visible.
            InitializeComponent();
            Shown += FormIadeServisi_Shown;
        }

        /// <summary>
        /// The date is set first, then the code-built toolbar controls are added, and the grids
        /// start empty until a search runs.
        /// </summary>
        private void FormIadeServisi_Load(object sender, EventArgs e)
        {
            dateGun.EditValue = DateTime.Today;
            IadeFisYazdirCheckboxHazirla();
            InposManuelIadeButonuHazirla();
            BosListeyiGoster();
        }

        /// <summary>
        /// The null guard makes this idempotent, so a repeated Load never adds a second checkbox to
        /// the spacer panel.
        /// </summary>
        private void IadeFisYazdirCheckboxHazirla()
        {
            if (checkEditIadeSonrasiFisYaz != null)
            {
                return;
            }

            checkEditIadeSonrasiFisYaz = new DevExpress.XtraEditors.CheckEdit();
            checkEditIadeSonrasiFisYaz.Properties.Caption = "Oto Fiş";
            checkEditIadeSonrasiFisYaz.Properties.Appearance.Font = new Font("Segoe UI", 9.75F);
            checkEditIadeSonrasiFisYaz.Properties.AutoWidth = true;
            checkEditIadeSonrasiFisYaz.Anchor = AnchorStyles.Left;
            checkEditIadeSonrasiFisYaz.Location = new Point(166, 11);
            checkEditIadeSonrasiFisYaz.Size = new Size(90, 22);
            checkEditIadeSonrasiFisYaz.CheckedChanged += checkEditIadeSonrasiFisYaz_CheckedChanged;

            // Defaults to on. A stored value overrides it only when not blank, and anything other
            // than exactly "True" means off; for example, "true" in lower case turns it off.
            var isaretli = true;
            try
            {
                var kayitli = Kutuphanem.regeditislem.reg_oku("Software\\EvroRel\\ErpEntity\\HizliYazdir", IadeFisYazdirRegistryKey);
                if (!string.IsNullOrWhiteSpace(kayitli))
                {
                    isaretli = kayitli == "True";
                }
            }
            catch
            {
                // registry okunamasa varsayilan aciktir
            }
            // The handler is already attached, so a change here can raise CheckedChanged and write
            // the same value back to the registry.
            checkEditIadeSonrasiFisYaz.Checked = isaretli;

            // Fixed at x 166, just right of the Inpos button, which starts at x 0 and is 158 wide.
            panelToolbarSpacer.Controls.Add(checkEditIadeSonrasiFisYaz);
        }

        /// <summary>
        /// The same guard as the checkbox setup, so the button is created and attached to the
        /// spacer panel once.
        /// </summary>
        private void InposManuelIadeButonuHazirla()
        {
            if (buttonInposManuelIade != null)
            {
                return;
            }

            buttonInposManuelIade = new DevExpress.XtraEditors.SimpleButton();
            buttonInposManuelIade.Text = "Inpos'tan İade Alındı";
            buttonInposManuelIade.ToolTip = "Seçili fiş için Inpos cihazında iade basıldıysa sisteme manuel iade belgesi oluşturur.";
            buttonInposManuelIade.Appearance.BackColor = Color.FromArgb(124, 58, 237);
            buttonInposManuelIade.Appearance.Font = new Font("Segoe UI", 9.25F, FontStyle.Bold);
            buttonInposManuelIade.Appearance.ForeColor = Color.White;
            buttonInposManuelIade.Appearance.Options.UseBackColor = true;
            buttonInposManuelIade.Appearance.Options.UseFont = true;
            buttonInposManuelIade.Appearance.Options.UseForeColor = true;
            buttonInposManuelIade.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            buttonInposManuelIade.Anchor = AnchorStyles.Left;
            buttonInposManuelIade.Location = new Point(0, 6);
            buttonInposManuelIade.Size = new Size(158, 32);
            buttonInposManuelIade.Click += buttonInposManuelIade_Click;

            panelToolbarSpacer.Controls.Add(buttonInposManuelIade);
        }

        /// <summary>
        /// Stores "True" or "False". Write failures are ignored, so the toggle still applies to the
        /// on-screen state for the session.
        /// </summary>
        private void checkEditIadeSonrasiFisYaz_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Kutuphanem.regeditislem.reg_yaz("Software\\EvroRel\\ErpEntity\\HizliYazdir", IadeFisYazdirRegistryKey, checkEditIadeSonrasiFisYaz != null && checkEditIadeSonrasiFisYaz.Checked ? "True" : "False");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Static so other code can ask without an open form. It returns true when the value is
        /// blank or unreadable, and otherwise true only for exactly "True".
        /// </summary>
        public static bool IadeSonrasiFisYazdirAktifMi()
        {
            try
            {
                // Varsayilan aciktir; toggle bir kez kapatilinca kayit "False" kalir,
                // kullanici acana kadar yazdirma yapilmaz.
                var kayitli = Kutuphanem.regeditislem.reg_oku("Software\\EvroRel\\ErpEntity\\HizliYazdir", IadeFisYazdirRegistryKey);
                if (string.IsNullOrWhiteSpace(kayitli))
                {
                    return true;
                }
                return kayitli == "True";
            }
            catch
            {
                return true;
            }
        }

        private void FormIadeServisi_Shown(object sender, EventArgs e)
        {
            FisNoAlaniOdakla();
        }

        /// <summary>
        /// Returns quietly if the box is missing or disposed, or the form has no handle yet. Called
        /// from another thread, it reposts itself to the UI thread with BeginInvoke. Selecting all
        /// the text lets the next typed or scanned number replace the old one.
        /// </summary>
        public void FisNoAlaniOdakla()
        {
            try
            {
                if (textFisNo == null || textFisNo.IsDisposed || !IsHandleCreated)
                {
                    return;
                }

                if (InvokeRequired)
                {
                    BeginInvoke(new Action(FisNoAlaniOdakla));
                    return;
                }

                textFisNo.Focus();
                textFisNo.SelectAll();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter is marked handled and its key press suppressed so that only the search runs and
        /// the key goes no further.
        /// </summary>
        private void textFisNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SatislariYukle();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void buttonFisGetir_Click(object sender, EventArgs e)
        {
            SatislariYukle();
        }

        private void buttonYenile_Click(object sender, EventArgs e)
        {
            SatislariYukle();
        }

        private void buttonKartIade_Click(object sender, EventArgs e)
        {
            SeciliSatisiIadeEkranindaAc("Kart", 0, 0);
        }

        private void buttonNakitIade_Click(object sender, EventArgs e)
        {
            SeciliSatisiIadeEkranindaAc("Nakit", 0, 0);
        }

        private void buttonKarmaIade_Click(object sender, EventArgs e)
        {
            KarmaIadeSec();
        }

        private void buttonInposManuelIade_Click(object sender, EventArgs e)
        {
            InposManuelIadeAlindiOlarakIsle();
        }

        private void buttonKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void viewSatislar_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // SeciliBelgeId gives the focused sale's id, and its items are loaded into the lower
            // grid.
            KalemleriYukle(SeciliBelgeId());
        }

        private void viewSatislar_DoubleClick(object sender, EventArgs e)
        {
            // A double-click does the same as the card refund button.
            SeciliSatisiIadeEkranindaAc("Kart", 0, 0);
        }

        /// <summary>
        /// A change to IadeMiktar always triggers validation. A change to Sec triggers it only when
        /// ticked, so unticking skips the check, and a null value counts as unticked.
        /// </summary>
        private void viewKalemler_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
             if (e.Column.FieldName == "IadeMiktar")
             {
                IadeMiktariniDogrula(e.RowHandle);
             }
             else if (e.Column.FieldName == "Sec")
             {
                if (Convert.ToBoolean(e.Value ?? false))
                {
                    IadeMiktariniDogrula(e.RowHandle);
                }
            }
        }

        /// <summary>
        /// Reloads sales and refocuses the receipt box in every open instance, marshalling to the
        /// UI thread with BeginInvoke when called from another thread. Any exception is swallowed,
        /// so callers are never interrupted.
        /// </summary>
        public static void AcikPencereyiYenile()
        {
            try
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is FormIadeServisi iadeServisi)
                    {
                        if (iadeServisi.InvokeRequired)
                        {
                            iadeServisi.BeginInvoke(new Action(() => {
                                iadeServisi.SatislariYukle();
                                iadeServisi.FisNoAlaniOdakla();
                            }));
                        }
                        else
                        {
                            iadeServisi.SatislariYukle();
                            iadeServisi.FisNoAlaniOdakla();
                        }
                    }
                }
            }
            catch
            {
                // ignore if invoking failed
            }
        }

        /// <summary>
        /// Typed empty lists give both grids zero rows instead of leaving them unbound.
        /// </summary>
        private void BosListeyiGoster()
        {
            gridSatislar.DataSource = new List<IadeSatisItem>();
            gridKalemler.DataSource = new List<IadeKalemItem>();
        }

        private string FisNoMetniAl()
        {
            // Null text becomes empty, so callers always get a trimmed, non-null string.
            return (textFisNo.Text ?? string.Empty).Trim();
        }

        /// <summary>
        /// A document is refundable when its status is null or 0, its retail status is exactly 0
        /// (null is rejected), and its description lacks the exclusion marker. For example, (0,
        /// null, "x") passes, while (null, 0, "x") fails.
        /// </summary>
        private static bool IadeEdilebilirSatisBelgesiMi(int? perakendeDurumu, int? durumu, string aciklama)
        {
            if (durumu.HasValue && durumu.Value != 0)
            {
                return false;
            }

            if (!perakendeDurumu.HasValue || perakendeDurumu.Value != 0)
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(aciklama) && IadeAciklamaHaricMi(aciklama))
            {
                return false;
            }

            return true;
        }

        private static bool AdminFisNoMu(string fisNo)
        {
            return string.Equals((fisNo ?? string.Empty).Trim(), AdminFisNoKodu, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false if either side is blank. Otherwise the checks run in order, first match
        /// wins: a case-insensitive exact match, then numeric equality, then a suffix match.
        /// </summary>
        private static bool FisNoEslestir(string belgeNo, string aranan)
        {
            if (string.IsNullOrWhiteSpace(belgeNo) || string.IsNullOrWhiteSpace(aranan))
            {
                return false;
            }

            var belge = belgeNo.Trim();
            var aranilan = aranan.Trim();

            if (belge.Equals(aranilan, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Sayisal karsilastirma zorunlu: "009135" araninca "10009135" bulunmasin,
            // sadece integer parse'i basariliysa esitle.
            if (long.TryParse(belge, out var belgeSayi) && long.TryParse(aranilan, out var araniSayi))
            {
                return belgeSayi == araniSayi;
            }

            // Reached only when at least one side is not an integer, so "A-9135" matches the
            // search "9135" by its ending.
            return belge.EndsWith(aranilan, StringComparison.OrdinalIgnoreCase);
        }
    }
}
#pragma warning restore IDE0063, IDE0200

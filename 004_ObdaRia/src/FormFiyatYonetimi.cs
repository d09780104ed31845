/*
 * Lets a user find products that lack a current price row in a chosen warehouse and write price
 * rows for them. On first show, AmbarlariYukle fills the target-warehouse combo, and only then
 * does ListeYukle query products through ListeGetir or IrsaliyeFiyatsizGetir. Each list load ends
 * by loading the focused product's price rows into _referanslar. ReferansAmbarlariDoldur and
 * ReferansGridFiltrele turn those rows into the reference-warehouse combo and the lower grid, and
 * the focused reference row fills the editor fields. Saving sends either the editor values or
 * every price row of a reference warehouse through FiyatKaydet's MERGE, and then reloads the list.
 */
using System;

namespace ObdaRia
{
    internal sealed class FormFiyatYonetimi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reentrancy flag for ListeYukle: F5, Enter, Yenile, both checkboxes and every save can
        /// ask for a reload, and while a load is in flight any further request returns at once
        /// instead of starting a second query. It is cleared in ListeYukle's finally block.
        /// </summary>
        private bool _yukleniyor;
        /// <summary>
        /// Raised while ReferansAmbarlariDoldur clears and refills _cmbRefAmbar, so the
        /// SelectedIndexChanged handler does not filter against a half-built item list. The caller
        /// then filters once explicitly.
        /// </summary>
        private bool _refAmbarYukleniyor;
        /// <summary>
        /// Sequence number for reference loads. Every ReferanslariYukle call takes the next value,
        /// and a finished query whose number no longer matches is discarded. Example: focusing
        /// product A takes 1 and product B takes 2; if A's query returns after B's started, 1 != 2,
        /// so A's rows never reach the grid.
        /// </summary>
        private int _refIstekNo;

        private readonly DevExpress.XtraEditors.ComboBoxEdit _cmbAmbar = new DevExpress.XtraEditors.ComboBoxEdit();
        private readonly DevExpress.XtraEditors.TextEdit _txtAra = new DevExpress.XtraEditors.TextEdit();
        /// <summary>
        /// When checked, ListeGetir hands off to IrsaliyeFiyatsizGetir, which builds the list from
        /// dbo.Belgeler rows of Turu 18 instead of from the warehouse's parameter and price rows.
        /// </summary>
        private readonly DevExpress.XtraEditors.CheckEdit _chkIrsaliyeFiyatsiz = new DevExpress.XtraEditors.CheckEdit();
        private readonly DevExpress.XtraEditors.CheckEdit _chkSadeceEksik = new DevExpress.XtraEditors.CheckEdit();
        private readonly DevExpress.XtraEditors.SimpleButton _btnYenile = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton _btnFiyatEkle = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton _btnReferansKopyala = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton _btnReferansAl = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton _btnKopyala = new DevExpress.XtraEditors.SimpleButton();
        private readonly DevExpress.XtraEditors.SimpleButton _btnExcel = new DevExpress.XtraEditors.SimpleButton();

        private readonly DevExpress.XtraEditors.LabelControl _lblDurum = new DevExpress.XtraEditors.LabelControl();
        /// <summary>
        /// Upper grid bound to _liste; its multi-row selection is what ReferansFiyatlariKopyala
        /// works on.
        /// </summary>
        private readonly DevExpress.XtraGrid.GridControl _gridUrun = new DevExpress.XtraGrid.GridControl();
        private readonly DevExpress.XtraGrid.Views.Grid.GridView _viewUrun = new DevExpress.XtraGrid.Views.Grid.GridView();
        /// <summary>
        /// Lower grid bound either to _referanslar itself or to a DataView of it filtered by
        /// _cmbRefAmbar.
        /// </summary>
        private readonly DevExpress.XtraGrid.GridControl _gridRef = new DevExpress.XtraGrid.GridControl();
        private readonly DevExpress.XtraGrid.Views.Grid.GridView _viewRef = new DevExpress.XtraGrid.Views.Grid.GridView();
        /// <summary>
        /// Lists the distinct warehouse codes found in the focused product's price rows, leaving
        /// out the target warehouse. Its choice filters the lower grid and names the source
        /// warehouse for ReferansFiyatlariKopyala.
        /// </summary>
        private readonly DevExpress.XtraEditors.ComboBoxEdit _cmbRefAmbar = new DevExpress.XtraEditors.ComboBoxEdit();

        /// <summary>
        /// Editor values read by FiyatEkleGuncelle. They are filled by ReferansEditorlereAl from a
        /// reference row or by VarsayilanEditorDoldur when the product has no reference rows.
        /// </summary>
        private readonly DevExpress.XtraEditors.SpinEdit _spinFiyat = new DevExpress.XtraEditors.SpinEdit();
        private readonly DevExpress.XtraEditors.SpinEdit _spinDovizTuru = new DevExpress.XtraEditors.SpinEdit();
        private readonly DevExpress.XtraEditors.TextEdit _txtOdemeKodu = new DevExpress.XtraEditors.TextEdit();
        private readonly DevExpress.XtraEditors.TextEdit _txtCariKodu = new DevExpress.XtraEditors.TextEdit();
        private readonly DevExpress.XtraEditors.TextEdit _txtCariGrupKodu = new DevExpress.XtraEditors.TextEdit();
        private readonly DevExpress.XtraEditors.TextEdit _txtCariAltGrupKodu = new DevExpress.XtraEditors.TextEdit();
        private readonly DevExpress.XtraEditors.DateEdit _dateBas = new DevExpress.XtraEditors.DateEdit();
        private readonly DevExpress.XtraEditors.DateEdit _dateBit = new DevExpress.XtraEditors.DateEdit();
        private readonly DevExpress.XtraEditors.CheckEdit _chkKdvDahil = new DevExpress.XtraEditors.CheckEdit();

        /// <summary>
        /// Replaced wholesale on each load. Its columns depend on the query used (the document
        /// query adds BelgeNo, SatisFiyat, ToplamMiktar and similar), so code that reads an
        /// optional column checks Columns.Contains first.
        /// </summary>
        private System.Data.DataTable _liste = new System.Data.DataTable();
        /// <summary>
        /// Price rows of the focused product from ReferansGetir; replaced only by a reference
        /// request that is still current.
        /// </summary>
        private System.Data.DataTable _referanslar = new System.Data.DataTable();

        private static readonly System.Drawing.Color RenkBaslik = System.Drawing.Color.FromArgb(22, 48, 40);
        private static readonly System.Drawing.Color RenkFiltre = System.Drawing.Color.FromArgb(245, 248, 252);
        /// <summary>
        /// Row backgrounds applied by UrunGrid_RowCellStyle according to the Durum value,
        /// "Fiyatsiz" or "Fiyatli", that both list queries compute.
        /// </summary>
        private static readonly System.Drawing.Color RenkFiyatsiz = System.Drawing.Color.FromArgb(255, 243, 205);
        private static readonly System.Drawing.Color RenkFiyatli = System.Drawing.Color.FromArgb(240, 244, 248);

        private sealed class AmbarSecim
        {
            public int Id { get; set; }
            public string SirketKodu { get; set; }
            public string Kodu { get; set; }
            public string Text { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Combo item for a reference warehouse. Kodu is trimmed and may be an empty string, which
        /// stands for price rows with no warehouse code and is shown as "Genel fiyat".
        /// </summary>
        private sealed class RefAmbarSecim
        {
            public string Kodu { get; set; }
            public string Text { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Hazirla builds every control synchronously, while data loading waits for Shown so the
        /// window is on screen before the first query runs. KeyPreview lets the form see F5 even
        /// when a child control has focus.
        /// </summary>
        public FormFiyatYonetimi()
        {
            var Bilesen = new System.ComponentModel.ComponentResourceManager(typeof(FormFiyatYonetimi));
            // Falls back to the literal title when the resource manager returns null for this key.
            this.Text = Bilesen.GetString("$this.Text") ?? "Fiyat Yönetimi";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            MinimumSize = new System.Drawing.Size(1180, 720);
            Size = new System.Drawing.Size(1400, 860);
            Font = new System.Drawing.Font("Segoe UI", 9.25F);
            KeyPreview = true;

            Hazirla();
            Shown += async delegate { await IlkYukle(); };
            KeyDown += delegate(object sender, System.Windows.Forms.KeyEventArgs event0)
            {
                // The returned task is not awaited; ListeYukle handles its own exceptions, and its
                // _yukleniyor guard turns repeated presses during a load into no-ops.
                if (event0.KeyCode == System.Windows.Forms.Keys.F5)
                    ListeYukle();
            };
        }

        /// <summary>
        /// Builds the header, the filter strip with the action buttons, the status bar, and a
        /// vertical split: the product grid on top, and below it the reference grid beside the
        /// quick-price editor. Layout is suspended until every control is added.
        /// </summary>
        private void Hazirla()
        {
            SuspendLayout();

            var panelBaslik = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 72,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            };
            panelBaslik.Appearance.BackColor = RenkBaslik;
            panelBaslik.Appearance.Options.UseBackColor = true;

            var lblBaslik = new DevExpress.XtraEditors.LabelControl
            {
                Text = "Fiyat Yönetimi",
                Location = new System.Drawing.Point(20, 14),
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical,
                Size = new System.Drawing.Size(400, 28)
            };
            lblBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblBaslik.Appearance.ForeColor = System.Drawing.Color.White;
            lblBaslik.Appearance.Options.UseFont = true;
            lblBaslik.Appearance.Options.UseForeColor = true;

            var lblAlt = new DevExpress.XtraEditors.LabelControl
            {
                Text = "Depoda açık olup fiyat satırı eksik kalan ürünlere hızlı fiyat ekleme",
                Location = new System.Drawing.Point(22, 44),
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical,
                Size = new System.Drawing.Size(900, 20)
            };
            lblAlt.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblAlt.Appearance.ForeColor = System.Drawing.Color.FromArgb(196, 222, 213);
            lblAlt.Appearance.Options.UseFont = true;
            lblAlt.Appearance.Options.UseForeColor = true;

            panelBaslik.Controls.Add(lblBaslik);
            panelBaslik.Controls.Add(lblAlt);

            var panelFiltre = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 88,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
                Padding = new System.Windows.Forms.Padding(12, 10, 12, 8)
            };
            panelFiltre.Appearance.BackColor = RenkFiltre;
            panelFiltre.Appearance.Options.UseBackColor = true;

            // Twelve columns: the first four are percentage columns for the filters, and columns 4
            // to 11 are zero-width absolute columns that the button panel spans. Row 0 holds
            // labels and row 1 the editors.
            var tablo = new System.Windows.Forms.TableLayoutPanel
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                ColumnCount = 12,
                RowCount = 2,
                AutoSize = false
            };

            tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26F));
            tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            for (var i = 4; i < 12; i++)
                tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));

            // The fixed 20-pixel row carries the filter labels, and the 100 percent row gives the
            // editors the remaining height.
            tablo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tablo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            FiltreEtiket(tablo, "Ambar", 0, 0);
            _cmbAmbar.Dock = System.Windows.Forms.DockStyle.Fill;
            // DisableTextEditor lets the user only pick listed items, so SelectedItem is always an
            // AmbarSecim or null, which is what SeciliAmbar relies on.
            _cmbAmbar.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            tablo.Controls.Add(_cmbAmbar, 0, 1);

            FiltreEtiket(tablo, "Ara", 1, 0);
            _txtAra.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtAra.Properties.NullValuePrompt = "Kod, ad veya barkod";
            _txtAra.Properties.NullValuePromptShowForEmptyValue = true;
            // Enter in the search box reloads the list. The trimmed text becomes @Ara, matched as
            // a substring of code, name or any barcode.
            _txtAra.KeyDown += async delegate(object sender, System.Windows.Forms.KeyEventArgs event0)
            {
                if (event0.KeyCode == System.Windows.Forms.Keys.Enter)
                    await ListeYukle();
            };
            tablo.Controls.Add(_txtAra, 1, 1);

            _chkIrsaliyeFiyatsiz.Text = "İrsaliye fiyatsız";
            _chkIrsaliyeFiyatsiz.Dock = System.Windows.Forms.DockStyle.Fill;
            // Toggling switches the query immediately.
            _chkIrsaliyeFiyatsiz.CheckedChanged += async delegate
            {
                await ListeYukle();
            };
            tablo.Controls.Add(_chkIrsaliyeFiyatsiz, 2, 1);

            _chkSadeceEksik.Text = "Sadece fiyatsız";
            // Set before the CheckedChanged handler is attached just below, so the default value
            // does not start a load from the constructor before any warehouse is in the combo.
            _chkSadeceEksik.Checked = true;
            _chkSadeceEksik.Dock = System.Windows.Forms.DockStyle.Fill;
            _chkSadeceEksik.CheckedChanged += async delegate
            {
                await ListeYukle();
            };
            tablo.Controls.Add(_chkSadeceEksik, 3, 1);

            // RightToLeft flow places the first added control at the right edge, so the buttons
            // added below read Yenile, Fiyat ekle, Ref. kopyala, Kopyala from left to right.
            var pnlButonlar = new System.Windows.Forms.FlowLayoutPanel
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft,
                WrapContents = false,
                Padding = new System.Windows.Forms.Padding(0, 16, 0, 0)
            };
            // The panel spans columns 4 to 11 and both rows, so the buttons sit beside the filter
            // labels and editors.
            tablo.SetColumnSpan(pnlButonlar, 8);
            tablo.Controls.Add(pnlButonlar, 4, 0);
            tablo.SetRowSpan(pnlButonlar, 2);

            AksiyonButonu(_btnYenile, "Yenile (F5)", System.Drawing.Color.FromArgb(56, 132, 255));
            _btnYenile.Click += async delegate
            {
                await ListeYukle();
            };

            // The Fiyat ekle button, the Kaydet button and a double-click on a product row all end
            // in FiyatEkleGuncelle, writing the editor values for the focused product.
            AksiyonButonu(_btnFiyatEkle, "Fiyat ekle", System.Drawing.Color.FromArgb(25, 135, 84));
            _btnFiyatEkle.Click += async delegate
            {
                await FiyatEkleGuncelle();
            };

            AksiyonButonu(_btnReferansKopyala, "Ref. kopyala", System.Drawing.Color.FromArgb(13, 110, 253));
            _btnReferansKopyala.Click += async delegate
            {
                await ReferansFiyatlariKopyala();
            };

            AksiyonButonu(_btnKopyala, "Kopyala", System.Drawing.Color.FromArgb(73, 91, 114));
            _btnKopyala.Click += delegate
            {
                SatiriKopyala();
            };

            pnlButonlar.Controls.Add(_btnKopyala);
            pnlButonlar.Controls.Add(_btnReferansKopyala);
            pnlButonlar.Controls.Add(_btnFiyatEkle);
            pnlButonlar.Controls.Add(_btnYenile);

            panelFiltre.Controls.Add(tablo);

            var panelAlt = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Bottom,
                Height = 28,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            };
            panelAlt.Appearance.BackColor = System.Drawing.Color.FromArgb(236, 241, 247);
            panelAlt.Appearance.Options.UseBackColor = true;

            _lblDurum.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblDurum.Padding = new System.Windows.Forms.Padding(14, 5, 8, 0);
            _lblDurum.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            _lblDurum.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 71, 90);
            _lblDurum.Appearance.Options.UseFont = true;
            _lblDurum.Appearance.Options.UseForeColor = true;
            _lblDurum.Text = "Hazır";
            panelAlt.Controls.Add(_lblDurum);

            // Horizontal = false stacks the two panels vertically; Panel2, which holds the
            // reference grid and the editor, is the fixed panel when the window is resized.
            var split = new DevExpress.XtraEditors.SplitContainerControl
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                Horizontal = false,
                SplitterPosition = 420,
                FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2
            };

            _gridUrun.Dock = System.Windows.Forms.DockStyle.Fill;
            _gridUrun.MainView = _viewUrun;
            _gridUrun.ViewCollection.Add(_viewUrun);
            split.Panel1.Controls.Add(_gridUrun);
            GridAyarlaUrun(_viewUrun);
            // Focus moves reload the reference rows. ListeYukle also calls ReferanslariYukle after
            // rebinding, and when both run the request counter keeps only the later result.
            _viewUrun.FocusedRowChanged += async delegate
            {
                await ReferanslariYukle();
            };
            _viewUrun.DoubleClick += async delegate
            {
                await FiyatEkleGuncelle();
            };

            var detaySplit = new DevExpress.XtraEditors.SplitContainerControl
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                SplitterPosition = 720
            };
            split.Panel2.Controls.Add(detaySplit);

            var panelRef = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
                Padding = new System.Windows.Forms.Padding(8, 6, 4, 8)
            };
            panelRef.Appearance.BackColor = System.Drawing.Color.White;
            panelRef.Appearance.Options.UseBackColor = true;

            var lblRef = new DevExpress.XtraEditors.LabelControl
            {
                Text = "Seçili ürünün mevcut referans fiyatları",
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 26,
                Padding = new System.Windows.Forms.Padding(4, 4, 0, 0)
            };
            lblRef.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            lblRef.Appearance.ForeColor = System.Drawing.Color.FromArgb(45, 62, 85);
            lblRef.Appearance.Options.UseFont = true;
            lblRef.Appearance.Options.UseForeColor = true;

            var panelRefAmbar = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 36,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
                Padding = new System.Windows.Forms.Padding(4, 4, 0, 0)
            };

            var lblRefAmbar = new DevExpress.XtraEditors.LabelControl
            {
                Text = "Ref. ambar:",
                Location = new System.Drawing.Point(4, 9),
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical,
                Size = new System.Drawing.Size(72, 18)
            };
            lblRefAmbar.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lblRefAmbar.Appearance.ForeColor = System.Drawing.Color.FromArgb(80, 98, 120);
            lblRefAmbar.Appearance.Options.UseFont = true;
            lblRefAmbar.Appearance.Options.UseForeColor = true;

            _cmbRefAmbar.Location = new System.Drawing.Point(78, 4);
            _cmbRefAmbar.Size = new System.Drawing.Size(280, 26);
            _cmbRefAmbar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _cmbRefAmbar.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Manual combo changes refilter the grid; changes made while ReferansAmbarlariDoldur
            // rebuilds the list are skipped because the flag is up.
            _cmbRefAmbar.SelectedIndexChanged += delegate
            {
                if (!_refAmbarYukleniyor)
                    ReferansGridFiltrele();
            };

            panelRefAmbar.Controls.Add(lblRefAmbar);
            panelRefAmbar.Controls.Add(_cmbRefAmbar);

            var panelRefAlt = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Bottom,
                Height = 40,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            };

            // ExcelAktar exports the product grid even though this button sits under the reference
            // grid.
            AksiyonButonu(_btnExcel, "Excel'e aktar", System.Drawing.Color.FromArgb(13, 110, 253));
            _btnExcel.Size = new System.Drawing.Size(120, 32);
            _btnExcel.Location = new System.Drawing.Point(8, 4);
            _btnExcel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            _btnExcel.Click += delegate
            {
                ExcelAktar();
            };
            panelRefAlt.Controls.Add(_btnExcel);

            _gridRef.Dock = System.Windows.Forms.DockStyle.Fill;
            _gridRef.MainView = _viewRef;
            _gridRef.ViewCollection.Add(_viewRef);
            GridAyarlaRef(_viewRef);
            // Every focus change in the reference grid copies that row into the editors,
            // overwriting values the user typed.
            _viewRef.FocusedRowChanged += delegate
            {
                ReferansEditorlereAl();
            };

            // Docked controls are laid out from the last added backwards, so lblRef ends topmost,
            // the warehouse strip sits under it, the button strip takes the bottom and the grid
            // fills what remains.
            panelRef.Controls.Add(_gridRef);
            panelRef.Controls.Add(panelRefAlt);
            panelRef.Controls.Add(panelRefAmbar);
            panelRef.Controls.Add(lblRef);
            detaySplit.Panel1.Controls.Add(panelRef);

            var panelEditor = new DevExpress.XtraEditors.PanelControl
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
                Padding = new System.Windows.Forms.Padding(8, 6, 12, 8)
            };
            panelEditor.Appearance.BackColor = System.Drawing.Color.FromArgb(248, 250, 252);
            panelEditor.Appearance.Options.UseBackColor = true;
            EditorHazirla(panelEditor);
            detaySplit.Panel2.Controls.Add(panelEditor);

            // Same reverse docking rule: panelBaslik, added last, is docked first and becomes the
            // top band, panelFiltre sits under it, panelAlt takes the bottom, and split fills the
            // rest.
            Controls.Add(split);
            Controls.Add(panelAlt);
            Controls.Add(panelFiltre);
            Controls.Add(panelBaslik);
            ResumeLayout(true);
        }

        private void EditorHazirla(System.Windows.Forms.Control parent)
        {
            var lblTitle = new DevExpress.XtraEditors.LabelControl
            {
                Text = "Hızlı fiyat",
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 28,
                Padding = new System.Windows.Forms.Padding(4, 4, 0, 0)
            };
            lblTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(45, 62, 85);
            lblTitle.Appearance.Options.UseFont = true;
            lblTitle.Appearance.Options.UseForeColor = true;
            parent.Controls.Add(lblTitle);

            // Nine fixed 32-pixel rows: eight label and editor pairs plus the row holding the KDV
            // box.
            var tablo = new System.Windows.Forms.TableLayoutPanel
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                ColumnCount = 2,
                RowCount = 9,
                AutoSize = true,
                Padding = new System.Windows.Forms.Padding(4, 8, 4, 0)
            };
            tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tablo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            for (var i = 0; i < 9; i++)
                tablo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));

            EditorSatir(tablo, "Fiyat", _spinFiyat, 0);
            // Decimal input with two shown decimals, limited to 0 to 9,999,999; FiyatEkleGuncelle
            // rejects 0 as well.
            _spinFiyat.Properties.IsFloatValue = true;
            _spinFiyat.Properties.Mask.EditMask = "n2";
            _spinFiyat.Properties.MinValue = 0;
            _spinFiyat.Properties.MaxValue = 9999999;

            EditorSatir(tablo, "Döviz türü", _spinDovizTuru, 1);
            // Whole numbers from 0 to 999, default 3. FiyatEkleGuncelle converts the value to
            // short for the SmallInt @DovizTuru parameter.
            _spinDovizTuru.Properties.IsFloatValue = false;
            _spinDovizTuru.Properties.MinValue = 0;
            _spinDovizTuru.Properties.MaxValue = 999;
            _spinDovizTuru.Value = 3;

            EditorSatir(tablo, "Ödeme", _txtOdemeKodu, 2);
            // These defaults ("EURO", "*" for the three cari codes, January 1 of the current year,
            // and the fixed end date) recur in ReferansEditorlereAl, VarsayilanEditorDoldur,
            // ReferansFiyatlariKopyala and FiyatKaydet; changing one means changing all of them.
            _txtOdemeKodu.Text = "EURO";
            EditorSatir(tablo, "Cari", _txtCariKodu, 3);
            _txtCariKodu.Text = "*";
            EditorSatir(tablo, "Cari grup", _txtCariGrupKodu, 4);
            _txtCariGrupKodu.Text = "*";
            EditorSatir(tablo, "Cari alt", _txtCariAltGrupKodu, 5);
            _txtCariAltGrupKodu.Text = "*";
            EditorSatir(tablo, "Başlangıç", _dateBas, 6);
            _dateBas.DateTime = new System.DateTime(System.DateTime.Now.Year, 1, 1);
            EditorSatir(tablo, "Bitiş", _dateBit, 7);
            _dateBit.DateTime = new System.DateTime(2100, 12, 31);

            _chkKdvDahil.Text = "KDV dahil";
            _chkKdvDahil.Checked = true;
            _chkKdvDahil.Enabled = false;
            _chkKdvDahil.Dock = System.Windows.Forms.DockStyle.Fill;
            tablo.Controls.Add(_chkKdvDahil, 1, 8);
            // Empty label that fills the first cell of the last row beside the KDV box.
            var lblSonTus = new DevExpress.XtraEditors.LabelControl
            {
                Text = "",
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            tablo.Controls.Add(lblSonTus, 0, 8);

            parent.Controls.Add(tablo);

            var pnl = new System.Windows.Forms.FlowLayoutPanel
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 44,
                Padding = new System.Windows.Forms.Padding(4, 10, 0, 0),
                FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight,
                WrapContents = false
            };
            AksiyonButonu(_btnReferansAl, "Referansı al", System.Drawing.Color.FromArgb(108, 117, 125));
            // Reapplies the focused reference row to the editors, undoing manual edits.
            _btnReferansAl.Click += delegate
            {
                ReferansEditorlereAl();
            };

            var btnKaydet = new DevExpress.XtraEditors.SimpleButton();
            AksiyonButonu(btnKaydet, "Kaydet", System.Drawing.Color.FromArgb(25, 135, 84));
            btnKaydet.Click += async delegate
            {
                await FiyatEkleGuncelle();
            };
            pnl.Controls.Add(btnKaydet);
            pnl.Controls.Add(_btnReferansAl);
            parent.Controls.Add(pnl);
        }

        /// <summary>
        /// Puts a bold label in column 0 and the editor, docked to fill, in column 1 of the given
        /// row.
        /// </summary>
        private static void EditorSatir(System.Windows.Forms.TableLayoutPanel tablo, string label, System.Windows.Forms.Control editor, int row)
        {
            var lbl = new DevExpress.XtraEditors.LabelControl
            {
                Text = label,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Padding = new System.Windows.Forms.Padding(2, 8, 0, 0)
            };
            lbl.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lbl.Appearance.ForeColor = System.Drawing.Color.FromArgb(80, 98, 120);
            lbl.Appearance.Options.UseFont = true;
            lbl.Appearance.Options.UseForeColor = true;
            editor.Dock = System.Windows.Forms.DockStyle.Fill;
            tablo.Controls.Add(lbl, 0, row);
            tablo.Controls.Add(editor, 1, row);
        }

        private static void FiltreEtiket(System.Windows.Forms.TableLayoutPanel tablo, string text, int col, int row)
        {
            var lbl = new DevExpress.XtraEditors.LabelControl
            {
                Text = text,
                Dock = System.Windows.Forms.DockStyle.Fill,
                Padding = new System.Windows.Forms.Padding(2, 2, 0, 0)
            };
            lbl.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lbl.Appearance.ForeColor = System.Drawing.Color.FromArgb(80, 98, 120);
            lbl.Appearance.Options.UseFont = true;
            lbl.Appearance.Options.UseForeColor = true;
            tablo.Controls.Add(lbl, col, row);
        }

        /// <summary>
        /// Width is the bold text width plus 28 pixels of padding, but at least 100; height is
        /// fixed at 34. Example: a caption measuring 60 pixels gives 88, raised to 100, while one
        /// measuring 90 gives 118.
        /// </summary>
        private static void AksiyonButonu(DevExpress.XtraEditors.SimpleButton btn, string text, System.Drawing.Color color)
        {
            btn.Text = text;
            btn.Size = new System.Drawing.Size(Math.Max(100, System.Windows.Forms.TextRenderer.MeasureText(text, new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold)).Width + 28), 34);
            btn.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            btn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            btn.Appearance.BackColor = color;
            btn.Appearance.ForeColor = System.Drawing.Color.White;
            btn.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btn.Appearance.Options.UseBackColor = true;
            btn.Appearance.Options.UseForeColor = true;
            btn.Appearance.Options.UseFont = true;
        }

        /// <summary>
        /// Row multi-select feeds GetSelectedRows in ReferansFiyatlariKopyala. Cells are read-only,
        /// and the find panel can be opened but is hidden by default.
        /// </summary>
        private void GridAyarlaUrun(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            view.OptionsBehavior.Editable = false;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowIndicator = true;
            view.OptionsView.ShowAutoFilterRow = false;
            view.OptionsFind.AllowFindPanel = true;
            view.OptionsFind.AlwaysVisible = false;
            view.RowHeight = 26;
            view.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            view.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            view.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(230, 236, 244);
            view.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.FromArgb(35, 50, 70);
            view.Appearance.HeaderPanel.Options.UseBackColor = true;
            view.Appearance.HeaderPanel.Options.UseForeColor = true;
            view.Appearance.HeaderPanel.Options.UseFont = true;
            view.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(207, 226, 255);
            view.Appearance.FocusedRow.Options.UseBackColor = true;
            view.RowCellStyle += UrunGrid_RowCellStyle;
        }

        /// <summary>
        /// Colors every cell of a data row by its Durum value. Negative handles, which are not data
        /// rows, are skipped, as are rows of a table without a Durum column; values other than the
        /// two known ones keep the default background.
        /// </summary>
        private void UrunGrid_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            var row = _viewUrun.GetDataRow(e.RowHandle);
            if (row == null || !row.Table.Columns.Contains("Durum"))
                return;
            // Convert.ToString turns DBNull into an empty string, and the ?? covers null, so the
            // comparisons below never see null.
            var durum = Convert.ToString(row["Durum"]) ?? "";
            if (durum.Equals("Fiyatsiz", StringComparison.OrdinalIgnoreCase))
                e.Appearance.BackColor = RenkFiyatsiz;
            else if (durum.Equals("Fiyatli", StringComparison.OrdinalIgnoreCase))
                e.Appearance.BackColor = RenkFiyatli;
        }

        /// <summary>
        /// Read-only single-selection view; its focused row is what ReferansEditorlereAl reads.
        /// </summary>
        private static void GridAyarlaRef(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowAutoFilterRow = false;
            view.OptionsFind.AlwaysVisible = false;
            view.RowHeight = 24;
            view.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            view.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            view.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(230, 236, 244);
            view.Appearance.HeaderPanel.Options.UseBackColor = true;
            view.Appearance.HeaderPanel.Options.UseFont = true;
        }

        private async System.Threading.Tasks.Task IlkYukle()
        {
            await AmbarlariYukle();
            await ListeYukle();
        }

        /// <summary>
        /// Runs synchronously on the UI thread and returns an already completed task. A failure
        /// shows a message and is swallowed, so IlkYukle still goes on to ListeYukle with an empty
        /// combo, and HedefAmbar then matches only a warehouse whose ID is 0.
        /// </summary>
        private System.Threading.Tasks.Task AmbarlariYukle()
        {
            try
            {
                using (var baglanti = BaglantiAc())
                using (var komut = baglanti.CreateCommand())
                {
                    // Keeps warehouses whose Ozelkod1 is anything but 'PASIF'; ISNULL makes a NULL
                    // Ozelkod1 count as kept. The rows are sorted by name, so item 0 is the first
                    // name alphabetically.
                    komut.CommandText =
                        "SELECT ID, SirketKodu, AmbarKodu, Adi FROM dbo.MalzemeAmbarlari WHERE ISNULL(Ozelkod1,'') <> 'PASIF' ORDER BY Adi";
                    var dt = new System.Data.DataTable();
                    using (var da = new System.Data.SqlClient.SqlDataAdapter(komut))
                        da.Fill(dt);

                    _cmbAmbar.Properties.Items.Clear();
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        _cmbAmbar.Properties.Items.Add(new AmbarSecim
                        {
                            Id = Convert.ToInt32(row["ID"]),
                            SirketKodu = Convert.ToString(row["SirketKodu"]),
                            Kodu = Convert.ToString(row["AmbarKodu"]),
                            Text = Convert.ToString(row["AmbarKodu"]) + " - " + Convert.ToString(row["Adi"])
                        });
                    }
                    // Preselects the first warehouse so the first list load has a target.
                    if (_cmbAmbar.Properties.Items.Count > 0)
                        _cmbAmbar.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Ambarlar yüklenemedi:\n" + ex.Message, "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
            }
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Loads the product list off the UI thread, binds it, shows counts in the status bar, then
        /// refreshes the reference rows for whichever product is now focused.
        /// </summary>
        private async System.Threading.Tasks.Task ListeYukle()
        {
            if (_yukleniyor)
                return;
            _yukleniyor = true;
            SetBusy(true);
            try
            {
                _lblDurum.Text = "Liste yükleniyor...";
                // The query runs on the thread pool; after the await, execution is back on the UI
                // thread, so the grid can be rebound directly.
                _liste = await System.Threading.Tasks.Task.Run(() => ListeGetir());
                _gridUrun.DataSource = _liste;
                // Columns are configured after binding because the grid creates them from the new
                // DataTable; KolonlariAyarla does nothing while the view has no columns.
                KolonlariAyarla(_viewUrun, true);

                // Counts rows marked Fiyatsiz. With "Sadece fiyatsız" on and an empty search, the
                // query returns only such rows, so both counts match.
                var sayac1 = 0;
                foreach (System.Data.DataRow row in _liste.Rows)
                {
                    if ((Convert.ToString(row["Durum"]) ?? "").Equals("Fiyatsiz", StringComparison.OrdinalIgnoreCase))
                        sayac1++;
                }
                var ambar = SeciliAmbar();
                // Example: 120 rows, 37 without a price, warehouse D01 with ID 5 gives "Kayıt: 120
                // |  Fiyatsız: 37  |  Ambar: D01 (Id=5)". With no warehouse selected the code is
                // empty and the Id shows 0.
                _lblDurum.Text = string.Format(
                    "Kayıt: {0}  |  Fiyatsız: {1}  |  Ambar: {2} (Id={3})",
                    _liste.Rows.Count,
                    sayac1,
                    SeciliAmbarKodu(),
                    ambar == null ? 0 : ambar.Id
                );
                // Awaited inside the try, so a reference failure that escapes ReferanslariYukle's
                // own catch still lands in the message below.
                await ReferanslariYukle();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Liste yüklenemedi:\n" + ex.Message, "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
                _lblDurum.Text = "Hata: " + ex.Message;
            }
            finally
            {
                // Runs on success and on failure alike, so the buttons come back and the next
                // reload is allowed.
                SetBusy(false);
                _yukleniyor = false;
            }
        }

        /// <summary>
        /// Reads the filter controls, then either hands off to the document-based query or runs the
        /// warehouse query below synchronously on the calling thread.
        /// </summary>
        private System.Data.DataTable ListeGetir()
        {
            var ambar = SeciliAmbar();
            // The trimmed search text; an empty value turns off the text filter in SQL and lets
            // the "only missing" flag apply.
            var ara = (_txtAra.Text ?? "").Trim();
            var sadeceEksik = _chkSadeceEksik.Checked;
            if (_chkIrsaliyeFiyatsiz.Checked)
                return IrsaliyeFiyatsizGetir(ambar, ara, sadeceEksik);
            // Deger takes the first non-blank candidate, trimmed: the selected warehouse's company
            // code, then FormMenu.SirketNo, then the SirketNo app setting, then the literal.
            var sirketKodu = Deger(
                ambar == null ? "" : ambar.SirketKodu,
                FormMenu.SirketNo,
                System.Configuration.ConfigurationManager.AppSettings["SirketNo"],
                "226"
            );

            // HedefAmbar is the selected warehouse. BagliAmbarId adds warehouses whose codes
            // appear in its Ozelkod5 separated by '-' or ',': 'A1-A2,Yeni' yields A1 and A2, with
            // blanks and 'Yeni' dropped (STRING_SPLIT needs compatibility level 130). DepoUrunHam
            // collects products from parameter rows of any of these warehouses plus products
            // having a Turu 0 price row under the target's own code. DepoUrun keeps one row per
            // product; MAX(Kaynak) prefers 'Parametre' over 'FiyatKaydi' because 'P' sorts after
            // 'F', and MIN(ParametreId) skips the NULLs of price-only rows.
            const string sql =
                @"
WITH HedefAmbar AS (
    SELECT ID, AmbarKodu, SirketKodu, Adi, Ozelkod5
    FROM dbo.MalzemeAmbarlari
    WHERE ID = @AmbarId
),
BagliAmbarId AS (
    SELECT ID AS AmbarId FROM HedefAmbar
    UNION
    SELECT ax.ID
    FROM HedefAmbar h
    CROSS APPLY STRING_SPLIT(REPLACE(ISNULL(h.Ozelkod5,''), '-', ','), ',') s
    JOIN dbo.MalzemeAmbarlari ax ON LTRIM(RTRIM(ax.AmbarKodu)) = LTRIM(RTRIM(s.value))
    WHERE NULLIF(LTRIM(RTRIM(s.value)), '') IS NOT NULL
      AND LTRIM(RTRIM(s.value)) <> 'Yeni'
),
DepoUrunHam AS (
    SELECT map.MalzemeId, MIN(map.Id) AS ParametreId, 'Parametre' AS Kaynak
    FROM dbo.MalzemeAmbarParametreleri map
    WHERE map.AmbarId IN (SELECT AmbarId FROM BagliAmbarId)
    GROUP BY map.MalzemeId

    UNION

    SELECT f.MalzemeId, NULL, 'FiyatKaydi'
    FROM dbo.Fiyatlar f
    CROSS JOIN HedefAmbar h
    WHERE f.MalzemeId IS NOT NULL
      AND f.Turu = 0
      AND LTRIM(RTRIM(ISNULL(f.AmbarKodu,''))) = LTRIM(RTRIM(h.AmbarKodu))
    GROUP BY f.MalzemeId
),
DepoUrun AS (
    SELECT MalzemeId, MIN(ParametreId) AS ParametreId, MAX(Kaynak) AS Kaynak
    FROM DepoUrunHam
    GROUP BY MalzemeId
)
SELECT TOP (5000)
       du.ParametreId,
       m.MalzemeId,
       m.Kodu AS MalzemeKodu,
       m.Adi AS MalzemeAdi,
       barkod.Barkod,
       a.ID AS AmbarId,
       a.AmbarKodu,
       a.Adi AS AmbarAdi,
       du.Kaynak,
       fiyat.ID AS FiyatId,
       CAST(ISNULL(fiyat.Fiyat, 0) AS decimal(18,2)) AS MevcutFiyat,
       fiyat.DovizTuru,
       fiyat.OdemeKodu,
       fiyat.CariKodu,
       fiyat.CariGrupKodu,
       fiyat.CariAltGrupKodu,
       fiyat.BaslangicTarihi,
       fiyat.BitisTarihi,
       ref.Fiyat AS ReferansFiyat,
       ref.AmbarKodu AS ReferansAmbar,
       CASE WHEN fiyat.ID IS NULL THEN 'Fiyatsiz' ELSE 'Fiyatli' END AS Durum
FROM DepoUrun du
CROSS JOIN HedefAmbar h
JOIN dbo.MalzemeAmbarlari a ON a.ID = h.ID
JOIN dbo.Malzemeler m ON m.MalzemeId = du.MalzemeId
OUTER APPLY (
    SELECT TOP 1 b.Barkod
    FROM dbo.MalzemeBarkodlari b
    WHERE b.MalzemeId = m.MalzemeId
    ORDER BY b.BirimSira, b.ID
) barkod
OUTER APPLY (
    SELECT TOP 1 f.*
    FROM dbo.Fiyatlar f
    WHERE f.MalzemeId = m.MalzemeId
      AND f.Turu = 0
      AND f.SirketKodu = @SirketKodu
      AND f.Aktif = 1
      AND ISNULL(f.Fiyat, 0) > 0
      AND (f.VaryantTablosuId = 0 OR f.VaryantTablosuId IS NULL)
      AND f.BaslangicTarihi <= @Bugun
      AND f.BitisTarihi >= @Bugun
      AND LTRIM(RTRIM(ISNULL(f.AmbarKodu,''))) = LTRIM(RTRIM(h.AmbarKodu))
    ORDER BY f.BaslangicTarihi DESC, f.ID DESC
) fiyat
OUTER APPLY (
    SELECT TOP 1 f.Fiyat, f.AmbarKodu
    FROM dbo.Fiyatlar f
    WHERE f.MalzemeId = m.MalzemeId
      AND f.Turu = 0
      AND f.SirketKodu = @SirketKodu
      AND f.Aktif = 1
      AND ISNULL(f.Fiyat, 0) > 0
      AND (f.VaryantTablosuId = 0 OR f.VaryantTablosuId IS NULL)
      AND f.BaslangicTarihi <= @Bugun
      AND f.BitisTarihi >= @Bugun
    ORDER BY CASE WHEN LTRIM(RTRIM(ISNULL(f.AmbarKodu,''))) = LTRIM(RTRIM(h.AmbarKodu)) THEN 0 ELSE 1 END,
             f.BaslangicTarihi DESC, f.ID DESC
) ref
WHERE ISNULL(m.Aktif, 1) = 1
  AND ISNULL(m.Turu, 0) <> 4
  AND (@Ara = '' OR m.Kodu LIKE '%' + @Ara + '%' OR m.Adi LIKE '%' + @Ara + '%' OR EXISTS (
      SELECT 1 FROM dbo.MalzemeBarkodlari bx WHERE bx.MalzemeId = m.MalzemeId AND bx.Barkod LIKE '%' + @Ara + '%'
  ))
  AND (@SadeceEksik = 0 OR @Ara <> '' OR fiyat.ID IS NULL)
ORDER BY CASE WHEN fiyat.ID IS NULL THEN 0 ELSE 1 END, m.Adi;";

            // The 'fiyat' lookup takes the newest current, active, positive, non-variant Turu 0
            // price of the company stored under the target warehouse code, and Durum is 'Fiyatsiz'
            // when it finds none. 'ref' applies the same filters to any warehouse, ranking the
            // target warehouse first, so ReferansFiyat equals MevcutFiyat whenever the product has
            // a price there. Inactive products (NULL counts as active) and Turu 4 products are
            // excluded, at most 5000 rows come back, and unpriced rows sort first, then by name.
            using (var baglanti = BaglantiAc())
            using (var komut = new System.Data.SqlClient.SqlCommand(sql, baglanti))
            {
                // Three minutes, since every returned row runs three correlated lookups plus the
                // barcode substring search.
                komut.CommandTimeout = 180;
                // Without a selected warehouse the query sends 0, and HedefAmbar then matches only
                // a warehouse with ID 0.
                komut.Parameters.Add("@AmbarId", System.Data.SqlDbType.Int).Value = ambar == null ? 0 : ambar.Id;
                komut.Parameters.Add("@SirketKodu", System.Data.SqlDbType.VarChar, 50).Value = sirketKodu;
                // Today at midnight: a price whose end date is exactly today's midnight still
                // counts as current, while one starting later today does not yet.
                komut.Parameters.Add("@Bugun", System.Data.SqlDbType.DateTime).Value = DateTime.Today;
                komut.Parameters.Add("@Ara", System.Data.SqlDbType.NVarChar, 200).Value = ara;
                // 1 with an empty search restricts the result to unpriced rows; any search text
                // shows priced rows too.
                komut.Parameters.Add("@SadeceEksik", System.Data.SqlDbType.Bit).Value = sadeceEksik;

                var dt = new System.Data.DataTable();
                using (var da = new System.Data.SqlClient.SqlDataAdapter(komut))
                    da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Lists products from not-yet-transferred (SirketAktarildi 0) documents of Turu 18. Each
        /// line's warehouse is its own trimmed AmbarKodu, falling back to the document's warehouse
        /// code. Lines are grouped per product and warehouse code: document and line counts, summed
        /// quantity and total, the highest unit price as SatisFiyat, and MIN BelgeId, MAX BelgeNo
        /// and MAX date, which can come from different documents. The price lookups match the one
        /// in ListeGetir but key on the line's warehouse code.
        /// </summary>
        private System.Data.DataTable IrsaliyeFiyatsizGetir(AmbarSecim ambar, string ara, bool sadeceEksik)
        {
            var sirketKodu = Deger(
                ambar == null ? "" : ambar.SirketKodu,
                FormMenu.SirketNo,
                System.Configuration.ConfigurationManager.AppSettings["SirketNo"],
                "226"
            );

            // ParametreId is cast to NULL so the grid's hidden-column setup still finds it. Search
            // also matches BelgeNo, and within each price status the newest document date sorts
            // first. With no warehouse filter, a product sold from two warehouses appears once per
            // warehouse code.
            const string sql =
                @"
WITH IrsaliyeUrun AS (
    SELECT
        b.BelgeId,
        b.No AS BelgeNo,
        b.Tarih AS BelgeTarih,
        bd.ID AS BelgeDetayId,
        bd.MalzemeId,
        ISNULL(NULLIF(LTRIM(RTRIM(bd.AmbarKodu)),''), ma.AmbarKodu) AS AmbarKodu,
        bd.AnaMiktari,
        bd.BrmFiyati,
        bd.GenelTutar
    FROM dbo.Belgeler b
    JOIN dbo.BelgeDetaylari bd ON bd.BelgeId = b.BelgeId
    LEFT JOIN dbo.MalzemeAmbarlari ma ON ma.ID = b.AmbarId
    WHERE b.Turu = 18
      AND ISNULL(b.SirketAktarildi,0) = 0
      AND (@AmbarKodu = '' OR ISNULL(NULLIF(LTRIM(RTRIM(bd.AmbarKodu)),''), ma.AmbarKodu) = @AmbarKodu)
      AND bd.MalzemeId IS NOT NULL
),
Urun AS (
    SELECT
        MIN(iu.BelgeId) AS BelgeId,
        MAX(iu.BelgeNo) AS BelgeNo,
        MAX(iu.BelgeTarih) AS BelgeTarih,
        iu.MalzemeId,
        iu.AmbarKodu,
        COUNT(DISTINCT iu.BelgeId) AS BelgeSayisi,
        COUNT(*) AS SatirSayisi,
        SUM(ISNULL(iu.AnaMiktari,0)) AS ToplamMiktar,
        MAX(iu.BrmFiyati) AS SatisFiyat,
        SUM(ISNULL(iu.GenelTutar,0)) AS ToplamTutar
    FROM IrsaliyeUrun iu
    GROUP BY iu.MalzemeId, iu.AmbarKodu
)
SELECT TOP (5000)
       CAST(NULL AS int) AS ParametreId,
       u.BelgeId,
       u.BelgeNo,
       u.BelgeTarih,
       u.BelgeSayisi,
       u.SatirSayisi,
       m.MalzemeId,
       m.Kodu AS MalzemeKodu,
       m.Adi AS MalzemeAdi,
       barkod.Barkod,
       a.ID AS AmbarId,
       u.AmbarKodu,
       a.Adi AS AmbarAdi,
       fiyat.ID AS FiyatId,
       CAST(ISNULL(fiyat.Fiyat, 0) AS decimal(18,2)) AS MevcutFiyat,
       CAST(ISNULL(u.SatisFiyat, 0) AS decimal(18,2)) AS SatisFiyat,
       CAST(ISNULL(u.ToplamMiktar, 0) AS decimal(18,2)) AS ToplamMiktar,
       CAST(ISNULL(u.ToplamTutar, 0) AS decimal(18,2)) AS ToplamTutar,
       fiyat.DovizTuru,
       fiyat.OdemeKodu,
       fiyat.CariKodu,
       fiyat.CariGrupKodu,
       fiyat.CariAltGrupKodu,
       fiyat.BaslangicTarihi,
       fiyat.BitisTarihi,
       ref.Fiyat AS ReferansFiyat,
       ref.AmbarKodu AS ReferansAmbar,
       CASE WHEN fiyat.ID IS NULL THEN 'Fiyatsiz' ELSE 'Fiyatli' END AS Durum
FROM Urun u
JOIN dbo.Malzemeler m ON m.MalzemeId = u.MalzemeId
LEFT JOIN dbo.MalzemeAmbarlari a ON a.AmbarKodu = u.AmbarKodu
OUTER APPLY (
    SELECT TOP 1 b.Barkod
    FROM dbo.MalzemeBarkodlari b
    WHERE b.MalzemeId = m.MalzemeId
    ORDER BY b.BirimSira, b.ID
) barkod
OUTER APPLY (
    SELECT TOP 1 f.*
    FROM dbo.Fiyatlar f
    WHERE f.MalzemeId = m.MalzemeId
      AND f.Turu = 0
      AND f.SirketKodu = @SirketKodu
      AND f.Aktif = 1
      AND ISNULL(f.Fiyat, 0) > 0
      AND (f.VaryantTablosuId = 0 OR f.VaryantTablosuId IS NULL)
      AND f.BaslangicTarihi <= @Bugun
      AND f.BitisTarihi >= @Bugun
      AND LTRIM(RTRIM(ISNULL(f.AmbarKodu,''))) = LTRIM(RTRIM(u.AmbarKodu))
    ORDER BY f.BaslangicTarihi DESC, f.ID DESC
) fiyat
OUTER APPLY (
    SELECT TOP 1 f.Fiyat, f.AmbarKodu
    FROM dbo.Fiyatlar f
    WHERE f.MalzemeId = m.MalzemeId
      AND f.Turu = 0
      AND f.SirketKodu = @SirketKodu
      AND f.Aktif = 1
      AND ISNULL(f.Fiyat, 0) > 0
      AND (f.VaryantTablosuId = 0 OR f.VaryantTablosuId IS NULL)
      AND f.BaslangicTarihi <= @Bugun
      AND f.BitisTarihi >= @Bugun
    ORDER BY CASE WHEN LTRIM(RTRIM(ISNULL(f.AmbarKodu,''))) = LTRIM(RTRIM(u.AmbarKodu)) THEN 0 ELSE 1 END,
             f.BaslangicTarihi DESC, f.ID DESC
) ref
WHERE ISNULL(m.Aktif,1) = 1
  AND ISNULL(m.Turu,0) <> 4
  AND (@Ara = '' OR m.Kodu LIKE '%' + @Ara + '%' OR m.Adi LIKE '%' + @Ara + '%' OR u.BelgeNo LIKE '%' + @Ara + '%' OR EXISTS (
      SELECT 1 FROM dbo.MalzemeBarkodlari bx WHERE bx.MalzemeId = m.MalzemeId AND bx.Barkod LIKE '%' + @Ara + '%'
  ))
  AND (@SadeceEksik = 0 OR @Ara <> '' OR fiyat.ID IS NULL)
ORDER BY CASE WHEN fiyat.ID IS NULL THEN 0 ELSE 1 END, u.BelgeTarih DESC, m.Adi;";

            using (var baglanti = BaglantiAc())
            using (var komut = new System.Data.SqlClient.SqlCommand(sql, baglanti))
            {
                komut.CommandTimeout = 180;
                // An empty code turns off the warehouse filter in the IrsaliyeUrun step, so every
                // warehouse's document lines are listed.
                komut.Parameters.Add("@AmbarKodu", System.Data.SqlDbType.VarChar, 50).Value = ambar == null ? "" : Deger(ambar.Kodu, "");
                komut.Parameters.Add("@SirketKodu", System.Data.SqlDbType.VarChar, 50).Value = sirketKodu;
                komut.Parameters.Add("@Bugun", System.Data.SqlDbType.DateTime).Value = DateTime.Today;
                komut.Parameters.Add("@Ara", System.Data.SqlDbType.NVarChar, 200).Value = ara;
                komut.Parameters.Add("@SadeceEksik", System.Data.SqlDbType.Bit).Value = sadeceEksik;

                var dt = new System.Data.DataTable();
                using (var da = new System.Data.SqlClient.SqlDataAdapter(komut))
                    da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Loads the focused product's price rows on the thread pool and applies them only if no
        /// newer request was started in the meantime. The rows then drive the reference-warehouse
        /// combo, the lower grid and the editors.
        /// </summary>
        private async System.Threading.Tasks.Task ReferanslariYukle()
        {
            var istekNo = ++_refIstekNo;
            var row = _viewUrun.GetFocusedDataRow();
            // With no focused row, only the grid is unbound; _referanslar and the combo keep their
            // previous contents.
            if (row == null)
            {
                _gridRef.DataSource = null;
                return;
            }

            var malzemeId = Convert.ToInt32(row["MalzemeId"]);
            try
            {
                var dt = await System.Threading.Tasks.Task.Run(() => ReferansGetir(malzemeId));
                // A newer request was started while this one ran, so its result is dropped.
                if (istekNo != _refIstekNo)
                    return;
                // Order matters: the table is stored first, the combo is rebuilt from it with its
                // first item selected, the grid is filtered by that item, and only then are
                // columns set up on the bound view.
                _referanslar = dt;
                ReferansAmbarlariDoldur();
                ReferansGridFiltrele();
                KolonlariAyarla(_viewRef, false);
                // The count covers every reference row, the target warehouse's included. When the
                // product has no price row anywhere, the editors fall back to values taken from
                // the product row.
                if (dt.Rows.Count > 0)
                    ReferansEditorlereAl();
                else
                    VarsayilanEditorDoldur(row);
            }
            catch (Exception ex)
            {
                _lblDurum.Text = "Referans hata: " + ex.Message;
            }
        }

        /// <summary>
        /// Rebuilds the reference-warehouse combo from the distinct warehouse codes in
        /// _referanslar, comparing case-insensitively and leaving out the target warehouse.
        /// Example: rows with codes D01, D02, D02 and a blank one, with D01 as the target, yield
        /// "D02 - name" and "Genel fiyat". The first item is selected, and the flag keeps that
        /// selection from triggering a filter.
        /// </summary>
        private void ReferansAmbarlariDoldur()
        {
            // Read before the combo is cleared, so the exclusion uses the target warehouse that is
            // current now.
            var secili = SeciliAmbarKodu();
            _refAmbarYukleniyor = true;
            _cmbRefAmbar.Properties.Items.Clear();

            if (_referanslar == null)
            {
                _refAmbarYukleniyor = false;
                return;
            }

            foreach (System.Data.DataRow row in _referanslar.Rows)
            {
                // Trims the code and turns NULL or blank into "", so NULL and empty warehouse
                // codes merge into one "Genel fiyat" item.
                var kodu = NormalizeText(row["AmbarKodu"], "");
                if (string.Equals(kodu, secili, StringComparison.OrdinalIgnoreCase))
                    continue;

                var varMi = false;
                // Linear duplicate check over the items added so far; the lists are small, at most
                // 200 reference rows.
                foreach (object item in _cmbRefAmbar.Properties.Items)
                {
                    var ambar = item as RefAmbarSecim;
                    if (ambar != null && string.Equals(ambar.Kodu, kodu, StringComparison.OrdinalIgnoreCase))
                    {
                        varMi = true;
                        break;
                    }
                }
                if (varMi)
                    continue;

                var adi = NormalizeText(row["AmbarAdi"], "");
                _cmbRefAmbar.Properties.Items.Add(new RefAmbarSecim
                {
                    Kodu = kodu,
                    Text = (string.IsNullOrWhiteSpace(kodu) ? "Genel fiyat" : kodu) +
                           (string.IsNullOrWhiteSpace(adi) ? "" : " - " + adi)
                });
            }

            // When every reference row belongs to the target warehouse, the combo stays empty,
            // SeciliRefAmbar returns null, and the grid shows the unfiltered table.
            if (_cmbRefAmbar.Properties.Items.Count > 0)
                _cmbRefAmbar.SelectedIndex = 0;

            _refAmbarYukleniyor = false;
        }

        /// <summary>
        /// Binds the reference grid to the rows of the chosen reference warehouse, or to the whole
        /// table when none is chosen, then pushes the first visible row into the editors.
        /// </summary>
        private void ReferansGridFiltrele()
        {
            if (_referanslar == null)
            {
                _gridRef.DataSource = null;
                return;
            }

            var refAmbar = SeciliRefAmbar();
            if (refAmbar == null)
            {
                _gridRef.DataSource = _referanslar;
            }
            else
            {
                var view = new System.Data.DataView(_referanslar);
                // An empty code means "Genel fiyat", which matches NULL as well as empty warehouse
                // codes.
                if (string.IsNullOrWhiteSpace(refAmbar.Kodu))
                    view.RowFilter = "AmbarKodu IS NULL OR AmbarKodu = ''";
                else
                    view.RowFilter = "AmbarKodu = '" + RowFilterEscape(refAmbar.Kodu) + "'";
                _gridRef.DataSource = view;
            }

            // Focusing row 0 alone may not raise FocusedRowChanged when that row was already
            // focused, so the editors are refreshed explicitly.
            if (_viewRef.RowCount > 0)
            {
                _viewRef.FocusedRowHandle = 0;
                ReferansEditorlereAl();
            }
        }

        /// <summary>
        /// Returns up to 200 active, positive price rows of the product from any company, Turu,
        /// warehouse and validity range, newest start first. The warehouse name comes from a LEFT
        /// JOIN on the code, so codes without a matching warehouse still appear with a NULL name.
        /// </summary>
        private System.Data.DataTable ReferansGetir(int malzemeId)
        {
            const string sql =
                @"
SELECT TOP (200)
       f.ID,
       f.No,
       f.MalzemeId,
       m.Kodu AS MalzemeKodu,
       m.Adi AS MalzemeAdi,
       f.AmbarKodu,
       a.Adi AS AmbarAdi,
       CAST(f.Fiyat AS decimal(18,2)) AS Fiyat,
       f.DovizTuru,
       f.OdemeKodu,
       f.CariKodu,
       f.CariGrupKodu,
       f.CariAltGrupKodu,
       f.BaslangicTarihi,
       f.BitisTarihi,
       f.KdvDahil,
       f.SirketKodu,
       f.BolumKodu,
       f.Turu
FROM dbo.Fiyatlar f
LEFT JOIN dbo.Malzemeler m ON m.MalzemeId = f.MalzemeId
LEFT JOIN dbo.MalzemeAmbarlari a ON a.AmbarKodu = f.AmbarKodu
WHERE f.MalzemeId = @MalzemeId AND ISNULL(f.Aktif,0)=1 AND ISNULL(f.Fiyat,0)>0
ORDER BY f.BaslangicTarihi DESC, f.ID DESC;";

            using (var baglanti = BaglantiAc())
            using (var komut = new System.Data.SqlClient.SqlCommand(sql, baglanti))
            {
                komut.Parameters.Add("@MalzemeId", System.Data.SqlDbType.Int).Value = malzemeId;
                var dt = new System.Data.DataTable();
                using (var da = new System.Data.SqlClient.SqlDataAdapter(komut))
                    da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Copies the focused reference row into the editors. NULL or unparseable values fall back
        /// to the same defaults the editors start with, for example DovizTuru 3 and OdemeKodu
        /// "EURO".
        /// </summary>
        private void ReferansEditorlereAl()
        {
            var row = _viewRef.GetFocusedDataRow();
            if (row == null)
                return;

            // SafeDecimal formats and parses the value with the current culture, so a decimal
            // column round-trips unchanged, and NULL gives 0.
            _spinFiyat.Value = SafeDecimal(row["Fiyat"], 0m);
            _spinDovizTuru.Value = SafeDecimal(row["DovizTuru"], 3m);
            _txtOdemeKodu.Text = NormalizeText(row["OdemeKodu"], "EURO");
            _txtCariKodu.Text = NormalizeText(row["CariKodu"], "*");
            _txtCariGrupKodu.Text = NormalizeText(row["CariGrupKodu"], "*");
            _txtCariAltGrupKodu.Text = NormalizeText(row["CariAltGrupKodu"], "*");
            _dateBas.DateTime = SafeDate(row["BaslangicTarihi"], new DateTime(DateTime.Now.Year, 1, 1));
            _dateBit.DateTime = SafeDate(row["BitisTarihi"], new DateTime(2100, 12, 31));
            _chkKdvDahil.Checked = true;
        }

        /// <summary>
        /// Fills the editors for a product without any reference row. The price comes from
        /// ReferansFiyat, then from SatisFiyat, which only the document query supplies; if both are
        /// zero or missing, the spin keeps whatever value it held before. Example: ReferansFiyat
        /// NULL and SatisFiyat 12.50 give 12.50.
        /// </summary>
        private void VarsayilanEditorDoldur(System.Data.DataRow row)
        {
            var fiyat = SafeDecimal(row["ReferansFiyat"], 0m);
            // The column check is needed because the warehouse query's table has no SatisFiyat
            // column and indexing a missing column throws.
            if (fiyat <= 0 && row.Table.Columns.Contains("SatisFiyat"))
                fiyat = SafeDecimal(row["SatisFiyat"], 0m);
            if (fiyat > 0)
                _spinFiyat.Value = fiyat;
            _spinDovizTuru.Value = 3;
            _txtOdemeKodu.Text = "EURO";
            _txtCariKodu.Text = "*";
            _txtCariGrupKodu.Text = "*";
            _txtCariAltGrupKodu.Text = "*";
            _dateBas.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            _dateBit.DateTime = new DateTime(2100, 12, 31);
            _chkKdvDahil.Checked = true;
        }

        /// <summary>
        /// Saves the editor values as a price row for the focused product under the selected
        /// warehouse, then reloads the list so the row's Durum reflects the save. The checks run in
        /// a fixed order (product, positive price, warehouse), and the first one that fails shows a
        /// message and returns.
        /// </summary>
        private async System.Threading.Tasks.Task FiyatEkleGuncelle()
        {
            var row = _viewUrun.GetFocusedDataRow();
            if (row == null)
            {
                FormMesaj.ShowBox(this, "Fiyat eklenecek ürün seçilmedi.", "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Soru);
                return;
            }
            if (_spinFiyat.Value <= 0)
            {
                FormMesaj.ShowBox(this, "Fiyat sıfırdan büyük olmalı.", "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
                return;
            }
            var ambar = SeciliAmbar();
            if (ambar == null)
            {
                FormMesaj.ShowBox(this, "Ambar seçilmedi.", "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
                return;
            }

            // SetBusy does not touch _yukleniyor, so the ListeYukle call at the end is not blocked
            // by this operation.
            SetBusy(true);
            try
            {
                // The row values are read on the UI thread before the background save starts.
                var malzemeId = Convert.ToInt32(row["MalzemeId"]);
                var malzemeKodu = Convert.ToString(row["MalzemeKodu"]);
                var barkod = Convert.ToString(row["Barkod"]);
                await System.Threading.Tasks.Task.Run(() =>
                    FiyatKaydet(
                        malzemeId,
                        malzemeKodu,
                        barkod,
                        ambar.Kodu,
                        ambar.SirketKodu,
                        _spinFiyat.Value,
                        Convert.ToInt16(_spinDovizTuru.Value),
                        Deger(_txtOdemeKodu.Text, "EURO"),
                        Deger(_txtCariKodu.Text, "*"),
                        Deger(_txtCariGrupKodu.Text, "*"),
                        Deger(_txtCariAltGrupKodu.Text, "*"),
                        _dateBas.DateTime,
                        _dateBit.DateTime
                    )
                );
                // ListeYukle replaces this text with its own status almost at once; the save
                // message shows only while the reload runs.
                _lblDurum.Text = "Fiyat kaydedildi: " + malzemeKodu + " / " + ambar.Kodu;
                await ListeYukle();
            }
            catch (Exception ex)
            {
                // SQL errors from the MERGE land here; in that case the list is not reloaded.
                FormMesaj.ShowBox(this, "Fiyat kayıt hatası:\n" + ex.Message, "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// For every selected product, copies all price rows that product has under the chosen
        /// reference warehouse to the target warehouse. The reference warehouse is picked from the
        /// focused product's prices but is looked up by code for each selected product, and
        /// products without rows there are counted rather than treated as errors.
        /// </summary>
        private async System.Threading.Tasks.Task ReferansFiyatlariKopyala()
        {
            // Falls back to the focused row when nothing is selected, so a single click is enough
            // for one product.
            var satirlar = _viewUrun.GetSelectedRows();
            if (satirlar == null || satirlar.Length == 0)
            {
                if (_viewUrun.FocusedRowHandle >= 0)
                    satirlar = new[] { _viewUrun.FocusedRowHandle };
            }
            if (satirlar == null || satirlar.Length == 0)
            {
                FormMesaj.ShowBox(this, "Kopyalanacak ürün seçilmedi.", "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            var ambar = SeciliAmbar();
            if (ambar == null)
            {
                FormMesaj.ShowBox(this, "Ambar seçilmedi.", "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
                return;
            }

            // The combo is empty when the focused product has no prices outside the target
            // warehouse, so the copy cannot start then.
            var refAmbar = SeciliRefAmbar();
            if (refAmbar == null)
            {
                FormMesaj.ShowBox(this, "Önce seçili ürünün fiyatından Ref. ambar seçin.", "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Soru);
                return;
            }

            // FormMesaj.ShowBox returns a string here, and only "1" lets the copy go ahead.
            if (FormMesaj.ShowBox(this,
                "Seçili " + satirlar.Length + " ürün için " + refAmbar.Text + " fiyatları hedef ambara birebir kopyalanacak.\nDevam edilsin mi?",
                    "Referans Fiyat Kopyala",
                    0,
                    System.Drawing.Color.Red,
                    "Kopyala",
                    "Vazgec",
                    FormMesaj.MesajTuru.Soru) != "1")
                return;

            SetBusy(true);
            try
            {
                var basariliUrun = 0;
                var basariliFiyat = 0;
                var referansYok = 0;
                // Products are processed one after another, with one query per product and one
                // MERGE per price row.
                foreach (var satirHandle in satirlar)
                {
                    var row = _viewUrun.GetDataRow(satirHandle);
                    if (row == null)
                        continue;

                    var malzemeId = Convert.ToInt32(row["MalzemeId"]);
                    var malzemeKodu = Convert.ToString(row["MalzemeKodu"]);
                    var barkod = Convert.ToString(row["Barkod"]);
                    // The row set holds one row per DovizTuru, cari and OdemeKodu combination, so
                    // each row maps to a single target price row under FiyatKaydet's match key.
                    var refler = await System.Threading.Tasks.Task.Run(() => ReferanslariAmbardanGetir(malzemeId, refAmbar.Kodu));
                    if (refler.Rows.Count == 0)
                    {
                        referansYok++;
                        continue;
                    }

                    foreach (System.Data.DataRow refRow in refler.Rows)
                    {
                        // Per-iteration copies captured by the lambda below.
                        var refMalzemeId = malzemeId;
                        var refMalzemeKodu = malzemeKodu;
                        var refBarkod = barkod;
                        // Each MERGE is its own command with no surrounding transaction, so if one
                        // fails the rows already written stay and the remaining products are
                        // skipped by the catch below.
                        await System.Threading.Tasks.Task.Run(() =>
                            FiyatKaydet(
                                refMalzemeId,
                                refMalzemeKodu,
                                refBarkod,
                                ambar.Kodu,
                                ambar.SirketKodu,
                                SafeDecimal(refRow["Fiyat"], 0m),
                                Convert.ToInt16(SafeDecimal(refRow["DovizTuru"], 3m)),
                                NormalizeText(refRow["OdemeKodu"], "EURO"),
                                NormalizeText(refRow["CariKodu"], "*"),
                                NormalizeText(refRow["CariGrupKodu"], "*"),
                                NormalizeText(refRow["CariAltGrupKodu"], "*"),
                                SafeDate(refRow["BaslangicTarihi"], new DateTime(DateTime.Now.Year, 1, 1)),
                                SafeDate(refRow["BitisTarihi"], new DateTime(2100, 12, 31))
                            )
                        );
                        basariliFiyat++;
                    }
                    // Counts products that had at least one reference row; such a product is
                    // counted even if some of its rows only updated existing prices.
                    basariliUrun++;
                }

                // Example: three selected products, two with 2 and 1 rows in the reference
                // warehouse and one with none, give "ürün: 2 | Fiyat satırı: 3 | Referans
                // bulunamayan: 1".
                _lblDurum.Text = "Referanstan kopyalanan ürün: " + basariliUrun + " | Fiyat satırı: " + basariliFiyat + " | Referans bulunamayan: " + referansYok;
                await ListeYukle();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Referans kopyalama hatası:\n" + ex.Message, "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
            }
            finally
            {
                SetBusy(false);
            }
        }

        /// <summary>
        /// Returns the newest active, positive price of a product in one warehouse for each
        /// distinct DovizTuru, CariKodu, CariGrupKodu, CariAltGrupKodu and OdemeKodu combination
        /// (NULL counted as 0 or ''), regardless of company or Turu. Example: two EURO, 3, * rows
        /// with different start dates collapse to the later one. Rows with OdemeKodu 'EURO' come
        /// first.
        /// </summary>
        private System.Data.DataTable ReferanslariAmbardanGetir(int malzemeId, string refAmbarKodu)
        {
            const string sql =
                @"
WITH TekilFiyat AS (
    SELECT f.Fiyat,
           f.DovizTuru,
           f.OdemeKodu,
           f.CariKodu,
           f.CariGrupKodu,
           f.CariAltGrupKodu,
           f.BaslangicTarihi,
           f.BitisTarihi,
           ROW_NUMBER() OVER (
               PARTITION BY ISNULL(f.DovizTuru,0), ISNULL(f.CariKodu,''), ISNULL(f.CariGrupKodu,''), ISNULL(f.CariAltGrupKodu,''), ISNULL(f.OdemeKodu,'')
               ORDER BY f.BaslangicTarihi DESC, f.ID DESC
           ) AS rn
    FROM dbo.Fiyatlar f
    WHERE f.MalzemeId = @MalzemeId
      AND ISNULL(f.Aktif,0)=1
      AND ISNULL(f.Fiyat,0)>0
      AND ISNULL(f.AmbarKodu,'') = @RefAmbarKodu
)
SELECT Fiyat, DovizTuru, OdemeKodu, CariKodu, CariGrupKodu, CariAltGrupKodu, BaslangicTarihi, BitisTarihi
FROM TekilFiyat
WHERE rn = 1
ORDER BY CASE WHEN ISNULL(OdemeKodu,'') = 'EURO' THEN 0 ELSE 1 END, OdemeKodu, DovizTuru;";

            using (var baglanti = BaglantiAc())
            using (var komut = new System.Data.SqlClient.SqlCommand(sql, baglanti))
            {
                komut.Parameters.Add("@MalzemeId", System.Data.SqlDbType.Int).Value = malzemeId;
                // An empty code matches rows whose AmbarKodu is NULL, empty or only spaces, since
                // SQL Server ignores trailing spaces when comparing strings.
                komut.Parameters.Add("@RefAmbarKodu", System.Data.SqlDbType.VarChar, 50).Value = Deger(refAmbarKodu, "");
                var dt = new System.Data.DataTable();
                using (var da = new System.Data.SqlClient.SqlDataAdapter(komut))
                    da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Inserts or updates one Turu 0 price row, matched on company, product, DovizTuru, the
        /// three cari codes, OdemeKodu and warehouse code, with NULLs compared as 0 or ''. A match
        /// gets its price and dates overwritten, is reactivated and keeps its No. Otherwise a new
        /// row gets the next 'ERN' number: 13 digits, zero-padded, one above the highest numeric
        /// suffix.
        /// </summary>
        private void FiyatKaydet(
            int malzemeId,
            string malzemeKodu,
            string barkod,
            string ambarKodu,
            string sirketKodu,
            decimal fiyat,
            short dovizTuru,
            string odemeKodu,
            string cariKodu,
            string cariGrupKodu,
            string cariAltGrupKodu,
            DateTime baslangicTarihi,
            DateTime bitisTarihi)
        {
            // SUBSTRING from position 4 skips the 'ERN' prefix; example: a highest No of
            // ERN0000000000041 gives suffix 41, so the new row gets ERN0000000000042, and with no
            // such rows the first is ERN0000000000001. @No is computed even when the MERGE ends up
            // updating. HOLDLOCK keeps the matched key range locked until the statement ends.
            const string sql =
                @"
DECLARE @No varchar(50);
DECLARE @SonNo bigint;

SELECT @SonNo = MAX(TRY_CONVERT(bigint, SUBSTRING(No, 4, 30)))
FROM dbo.Fiyatlar
WHERE No LIKE 'ERN%' AND TRY_CONVERT(bigint, SUBSTRING(No, 4, 30)) IS NOT NULL;

SET @No = 'ERN' + RIGHT(REPLICATE('0', 13) + CONVERT(varchar(30), ISNULL(@SonNo, 0) + 1), 13);

MERGE dbo.Fiyatlar WITH (HOLDLOCK) AS target
USING (SELECT @SirketKodu AS SirketKodu, @Turu AS Turu, @MalzemeId AS MalzemeId, @CariKodu AS CariKodu,
              @CariGrupKodu AS CariGrupKodu, @CariAltGrupKodu AS CariAltGrupKodu, @OdemeKodu AS OdemeKodu,
              @DovizTuru AS DovizTuru, @AmbarKodu AS AmbarKodu) AS source
ON target.SirketKodu = source.SirketKodu
AND target.Turu = source.Turu
AND target.MalzemeId = source.MalzemeId
AND ISNULL(target.DovizTuru,0) = ISNULL(source.DovizTuru,0)
AND ISNULL(target.CariKodu,'') = ISNULL(source.CariKodu,'')
AND ISNULL(target.CariGrupKodu,'') = ISNULL(source.CariGrupKodu,'')
AND ISNULL(target.CariAltGrupKodu,'') = ISNULL(source.CariAltGrupKodu,'')
AND ISNULL(target.OdemeKodu,'') = ISNULL(source.OdemeKodu,'')
AND ISNULL(target.AmbarKodu,'') = ISNULL(source.AmbarKodu,'')
WHEN MATCHED THEN
    UPDATE SET Fiyat=@Fiyat, BaslangicTarihi=@BaslangicTarihi, BitisTarihi=@BitisTarihi, Aktif=1,
               KdvDahil=@KdvDahil, MalzemeKodu=@MalzemeKodu, MalzemeBarkodu=@MalzemeBarkodu,
               CariOzelKod1='*', CariOzelKod2='*', CariOzelKod3='*', CariOzelKod4='*', CariOzelKod5='*',
               DuzenlemeTarihi=GETDATE(), Aciklama='Admin fiyat yonetimi'
WHEN NOT MATCHED THEN
    INSERT (SirketKodu, BolumKodu, Turu, No, MalzemeId, CariKodu, CariGrupKodu, CariAltGrupKodu,
            BaslangicTarihi, BitisTarihi, Aktif, Fiyat, DovizTuru, Aciklama, [KayıtTarihi], DuzenlemeTarihi,
            KdvDahil, CariOzelKod1, CariOzelKod2, CariOzelKod3, CariOzelKod4, CariOzelKod5,
            AmbarKodu, OdemeKodu, MalzemeKodu, MalzemeBarkodu)
    VALUES (@SirketKodu, @BolumKodu, @Turu, @No, @MalzemeId, @CariKodu, @CariGrupKodu, @CariAltGrupKodu,
            @BaslangicTarihi, @BitisTarihi, 1, @Fiyat, @DovizTuru, 'Admin fiyat yonetimi', GETDATE(), GETDATE(),
            @KdvDahil, '*', '*', '*', '*', '*',
            @AmbarKodu, @OdemeKodu, @MalzemeKodu, @MalzemeBarkodu);";

            using (var baglanti = BaglantiAc())
            using (var komut = new System.Data.SqlClient.SqlCommand(sql, baglanti))
            {
                // Two minutes, since the MAX over No scans every price row.
                komut.CommandTimeout = 120;
                // A non-blank company code from the caller wins; the menu value, the app setting
                // and the literal follow in that order.
                komut.Parameters.Add("@SirketKodu", System.Data.SqlDbType.VarChar, 50).Value = Deger(
                    sirketKodu,
                    FormMenu.SirketNo,
                    System.Configuration.ConfigurationManager.AppSettings["SirketNo"],
                    "226"
                );
                // BolumKodu is only written on insert; an update keeps the row's existing value.
                komut.Parameters.Add("@BolumKodu", System.Data.SqlDbType.VarChar, 50).Value = Deger(
                    FormMenu.BolumNo,
                    System.Configuration.ConfigurationManager.AppSettings["BolumNo"],
                    "0"
                );
                // Always 0, the same Turu both list queries filter on, so a saved row counts as
                // MevcutFiyat once its company, warehouse, dates and price meet those filters.
                komut.Parameters.Add("@Turu", System.Data.SqlDbType.SmallInt).Value = (short)0;
                komut.Parameters.Add("@MalzemeId", System.Data.SqlDbType.Int).Value = malzemeId;
                // Blank cari codes become "*" and a blank payment code becomes "EURO", so values
                // arriving from the editors or from reference rows land on the same match key.
                komut.Parameters.Add("@CariKodu", System.Data.SqlDbType.VarChar, 100).Value = Deger(cariKodu, "*");
                komut.Parameters.Add("@CariGrupKodu", System.Data.SqlDbType.VarChar, 50).Value = Deger(cariGrupKodu, "*");
                komut.Parameters.Add("@CariAltGrupKodu", System.Data.SqlDbType.VarChar, 50).Value = Deger(cariAltGrupKodu, "*");
                komut.Parameters.Add("@OdemeKodu", System.Data.SqlDbType.VarChar, 500).Value = Deger(odemeKodu, "EURO");
                komut.Parameters.Add("@DovizTuru", System.Data.SqlDbType.SmallInt).Value = dovizTuru;
                // A blank warehouse code is sent as "", which matches existing rows whose
                // AmbarKodu is NULL or empty.
                komut.Parameters.Add("@AmbarKodu", System.Data.SqlDbType.VarChar, 50).Value = Deger(ambarKodu, "");
                // Decimal(28,8) so the value coming from the spin editor reaches SQL Server
                // without rounding to two places.
                komut.Parameters.Add("@Fiyat", System.Data.SqlDbType.Decimal).Value = fiyat;
                komut.Parameters["@Fiyat"].Precision = 28;
                komut.Parameters["@Fiyat"].Scale = 8;
                komut.Parameters.Add("@BaslangicTarihi", System.Data.SqlDbType.DateTime).Value = baslangicTarihi;
                komut.Parameters.Add("@BitisTarihi", System.Data.SqlDbType.DateTime).Value = bitisTarihi;
                komut.Parameters.Add("@KdvDahil", System.Data.SqlDbType.Bit).Value = true;
                komut.Parameters.Add("@MalzemeKodu", System.Data.SqlDbType.NVarChar, 1000).Value = Deger(malzemeKodu, "");
                komut.Parameters.Add("@MalzemeBarkodu", System.Data.SqlDbType.NVarChar, 1000).Value = Deger(barkod, "");
                komut.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Puts a six-line text summary of the focused product row on the clipboard. DBNull values
        /// print as empty text, and every column read here exists in both list queries.
        /// </summary>
        private void SatiriKopyala()
        {
            var row = _viewUrun.GetFocusedDataRow();
            if (row == null)
                return;
            System.Windows.Forms.Clipboard.SetText(
                "Malzeme: " + row["MalzemeKodu"] + " - " + row["MalzemeAdi"] + System.Environment.NewLine +
                "Barkod: " + row["Barkod"] + System.Environment.NewLine +
                "Ambar: " + row["AmbarKodu"] + " - " + row["AmbarAdi"] + System.Environment.NewLine +
                "Durum: " + row["Durum"] + System.Environment.NewLine +
                "Mevcut fiyat: " + row["MevcutFiyat"] + System.Environment.NewLine +
                "Referans: " + row["ReferansFiyat"] + " / " + row["ReferansAmbar"]
            );
            _lblDurum.Text = "Seçili satır panoya kopyalandı.";
        }

        /// <summary>
        /// Asks for a target file and writes the product grid's main view to XLSX through the
        /// grid's own exporter. The default file name carries a yyyyMMdd_HHmmss timestamp, a
        /// cancelled dialog just returns, and write errors are shown as a message.
        /// </summary>
        private void ExcelAktar()
        {
            try
            {
                using (var dialog = new System.Windows.Forms.SaveFileDialog())
                {
                    dialog.Filter = "Excel Dosyasi|*.xlsx";
                    dialog.FileName = "FiyatYonetimi_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
                    if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        return;
                    _gridUrun.ExportToXlsx(dialog.FileName);
                    _lblDurum.Text = "Excel aktarıldı: " + dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(this, "Excel aktarım hatası:\n" + ex.Message, "Fiyat Yönetimi", 0, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Applies caption, width and visibility from the column table to every grid column. Fields
        /// missing from the table keep their raw name as caption; examples are Kaynak, BelgeSayisi,
        /// KdvDahil and SirketKodu.
        /// </summary>
        private static void KolonlariAyarla(DevExpress.XtraGrid.Views.Grid.GridView view, bool urunGrid)
        {
            if (view.Columns.Count == 0)
                return;
            var kolonlar = urunGrid ? UrunKolonlari() : RefKolonlari();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
                KolonBilgi info;
                if (!kolonlar.TryGetValue(col.FieldName, out info))
                {
                    col.Caption = col.FieldName;
                    continue;
                }
                col.Caption = info.Caption;
                // A width of zero or less hides the column, and because the loop continues before
                // formatting, hidden fields such as FiyatId are never given the N2 format.
                if (info.Width <= 0)
                {
                    col.Visible = false;
                    continue;
                }
                col.Width = info.Width;
                col.Visible = true;
                // The match is by name: any field containing "Fiyat" (MevcutFiyat, ReferansFiyat,
                // Fiyat), plus the two totals, shows two decimals, and any field containing
                // "Tarih" shows as dd.MM.yyyy.
                if (col.FieldName.IndexOf("Fiyat", StringComparison.OrdinalIgnoreCase) >= 0
                    || col.FieldName == "ToplamTutar"
                    || col.FieldName == "ToplamMiktar"
                    || col.FieldName == "SatisFiyat")
                {
                    col.DisplayFormat.FormatString = "N2";
                    col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                }
                else if (col.FieldName.IndexOf("Tarih", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    col.DisplayFormat.FormatString = "dd.MM.yyyy";
                    col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
            }
        }

        /// <summary>
        /// Caption and width for one grid column; a width of 0 hides the column.
        /// </summary>
        private struct KolonBilgi
        {
            public string Caption;
            public int Width;
            public KolonBilgi(string caption, int width)
            {
                Caption = caption;
                Width = width;
            }
        }

        /// <summary>
        /// A new case-insensitive table on each call. It covers the columns of both list queries,
        /// and an entry whose field the current query lacks is simply never looked up.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, KolonBilgi> UrunKolonlari()
        {
            return new System.Collections.Generic.Dictionary<string, KolonBilgi>(System.StringComparer.OrdinalIgnoreCase)
            {
                { "MalzemeKodu", new KolonBilgi("Ürün Kodu", 90) },
                { "MalzemeAdi", new KolonBilgi("Ürün Adı", 220) },
                { "Barkod", new KolonBilgi("Barkod", 110) },
                { "AmbarKodu", new KolonBilgi("Ambar", 70) },
                { "AmbarAdi", new KolonBilgi("Ambar Adı", 140) },
                { "MevcutFiyat", new KolonBilgi("Mevcut Fiyat", 90) },
                { "ReferansFiyat", new KolonBilgi("Referans", 85) },
                { "ReferansAmbar", new KolonBilgi("Ref. Ambar", 75) },
                { "SatisFiyat", new KolonBilgi("Satış Fiyat", 90) },
                { "ToplamMiktar", new KolonBilgi("Toplam Miktar", 95) },
                { "ToplamTutar", new KolonBilgi("Toplam Tutar", 95) },
                { "BelgeNo", new KolonBilgi("Belge No", 90) },
                { "BelgeTarih", new KolonBilgi("Belge Tarih", 95) },
                { "Durum", new KolonBilgi("Durum", 72) },
                { "DovizTuru", new KolonBilgi("Döviz", 55) },
                { "OdemeKodu", new KolonBilgi("Ödeme", 70) },
                { "ParametreId", new KolonBilgi("ParametreId", 0) },
                { "MalzemeId", new KolonBilgi("MalzemeId", 0) },
                { "AmbarId", new KolonBilgi("AmbarId", 0) },
                { "FiyatId", new KolonBilgi("FiyatId", 0) },
                { "BelgeId", new KolonBilgi("BelgeId", 0) }
            };
        }

        /// <summary>
        /// Columns of ReferansGetir's result; ID and MalzemeId get width 0 and stay hidden.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, KolonBilgi> RefKolonlari()
        {
            return new System.Collections.Generic.Dictionary<string, KolonBilgi>(System.StringComparer.OrdinalIgnoreCase)
            {
                { "ID", new KolonBilgi("ID", 0) },
                { "No", new KolonBilgi("No", 80) },
                { "MalzemeId", new KolonBilgi("MalzemeId", 0) },
                { "MalzemeKodu", new KolonBilgi("Ürün Kodu", 90) },
                { "MalzemeAdi", new KolonBilgi("Ürün Adı", 160) },
                { "AmbarKodu", new KolonBilgi("Ambar", 70) },
                { "AmbarAdi", new KolonBilgi("Ambar Adı", 120) },
                { "Fiyat", new KolonBilgi("Fiyat", 85) },
                { "DovizTuru", new KolonBilgi("Döviz", 55) },
                { "OdemeKodu", new KolonBilgi("Ödeme", 70) },
                { "CariKodu", new KolonBilgi("Cari", 60) },
                { "CariGrupKodu", new KolonBilgi("Cari Grup", 75) },
                { "CariAltGrupKodu", new KolonBilgi("Cari Alt", 75) },
                { "BaslangicTarihi", new KolonBilgi("Başlangıç", 95) },
                { "BitisTarihi", new KolonBilgi("Bitiş", 95) }
            };
        }

        /// <summary>
        /// Shows the wait cursor and disables Yenile, Fiyat ekle, Referansı al and Ref. kopyala
        /// while a load or save runs.
        /// </summary>
        private void SetBusy(bool busy)
        {
            UseWaitCursor = busy;
            _btnYenile.Enabled = !busy;
            _btnFiyatEkle.Enabled = !busy;
            _btnReferansAl.Enabled = !busy;
            _btnReferansKopyala.Enabled = !busy;
        }

        /// <summary>
        /// Builds the connection string from FormMenu values, then app settings, then literal
        /// defaults for each part, and returns the connection already open. Callers own it and
        /// dispose it with using.
        /// </summary>
        private System.Data.SqlClient.SqlConnection BaglantiAc()
        {
            var csb = new System.Data.SqlClient.SqlConnectionStringBuilder
            {
                DataSource = Deger(
                    FormMenu.SqlName,
                    System.Configuration.ConfigurationManager.AppSettings["SqlAdi"],
                    "localhost"),
                InitialCatalog = Deger(
                    FormMenu.SqlDatabaseName,
                    System.Configuration.ConfigurationManager.AppSettings["SqlDatabase"],
                    "Erp_Entitiy"),
                UserID = Deger(
                    FormMenu.SqlUserName,
                    System.Configuration.ConfigurationManager.AppSettings["SqlUser"],
                    "sa"),
                Password = Deger(
                    FormMenu.SqlUserPass,
                    System.Configuration.ConfigurationManager.AppSettings["SqlUserPass"],
                    ""),
                MultipleActiveResultSets = true,
                TrustServerCertificate = true
            };
            var baglanti = new System.Data.SqlClient.SqlConnection(csb.ConnectionString);
            baglanti.Open();
            return baglanti;
        }

        /// <summary>
        /// Null when the combo has no selection, for example after AmbarlariYukle failed or found
        /// no warehouse.
        /// </summary>
        private AmbarSecim SeciliAmbar()
        {
            return _cmbAmbar.SelectedItem as AmbarSecim;
        }

        private string SeciliAmbarKodu()
        {
            var ambar = SeciliAmbar();
            return ambar == null ? "" : ambar.Kodu;
        }

        private RefAmbarSecim SeciliRefAmbar()
        {
            return _cmbRefAmbar.SelectedItem as RefAmbarSecim;
        }

        /// <summary>
        /// Returns the first argument that is not null, empty or whitespace, trimmed; example:
        /// Deger("  ", null, " D01 ") gives "D01". When every argument is blank the result is
        /// string.Empty.
        /// </summary>
        private static string Deger(params string[] values)
        {
            foreach (var item in values)
            {
                if (!string.IsNullOrWhiteSpace(item))
                    return item.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Null and DBNull give the default, and any other value is converted to a string and
        /// parsed with the current culture, so "abc" also gives the default.
        /// </summary>
        private static decimal SafeDecimal(object value, decimal defaultValue)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            decimal result;
            return decimal.TryParse(Convert.ToString(value), out result) ? result : defaultValue;
        }

        /// <summary>
        /// Same pattern for dates: a DateTime formatted and parsed with the current culture
        /// round-trips, and unparseable text gives the default.
        /// </summary>
        private static DateTime SafeDate(object value, DateTime defaultValue)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            DateTime result;
            return DateTime.TryParse(Convert.ToString(value), out result) ? result : defaultValue;
        }

        /// <summary>
        /// Accepts "true" or "False" text first, then integers with nonzero meaning true: "2" gives
        /// true, "0" false, and "yes" the default.
        /// </summary>
        private static bool SafeBool(object value, bool defaultValue)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            bool result;
            if (bool.TryParse(Convert.ToString(value), out result))
                return result;
            int number;
            return int.TryParse(Convert.ToString(value), out number) ? number != 0 : defaultValue;
        }

        /// <summary>
        /// Null, DBNull, empty and whitespace-only values all give the default; any other value is
        /// returned trimmed.
        /// </summary>
        private static string NormalizeText(object value, string defaultValue)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            var text = Convert.ToString(value);
            return string.IsNullOrWhiteSpace(text) ? defaultValue : text.Trim();
        }

        /// <summary>
        /// Doubles single quotes for a DataView RowFilter string literal, and null becomes an empty
        /// string.
        /// </summary>
        private static string RowFilterEscape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}

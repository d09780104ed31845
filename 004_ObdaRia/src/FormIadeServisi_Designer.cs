/*
 * Builds the form's layout: a header with a close button, a toolbar with a search box, a date
 * picker and three action buttons, and two side-by-side grids wired to their event handlers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormIadeServisi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Layout stays suspended until every control is configured, so docking is calculated only
        /// once, at the end.
        /// </summary>
        private void InitializeComponent()
        {
            panelControlHeader = new PanelControl();
            tableLayoutPanelHeader = new TableLayoutPanel();
            labelControlBaslik = new LabelControl();
            labelControlAltBaslik = new LabelControl();
            panelHeaderKapat = new Panel();
            buttonKapat = new SimpleButton();
            panelControlToolbar = new PanelControl();
            tableLayoutPanelToolbar = new TableLayoutPanel();
            labelControlFisNo = new LabelControl();
            textFisNo = new TextEdit();
            buttonFisGetir = new SimpleButton();
            labelControlGun = new LabelControl();
            dateGun = new DateEdit();
            buttonYenile = new SimpleButton();
            panelToolbarSpacer = new Panel();
            buttonKartIade = new SimpleButton();
            buttonNakitIade = new SimpleButton();
            buttonKarmaIade = new SimpleButton();
            splitContainerControlMain = new DevExpress.XtraEditors.SplitContainerControl();
            groupControlSatislar = new DevExpress.XtraEditors.GroupControl();
            gridSatislar = new DevExpress.XtraGrid.GridControl();
            viewSatislar = new GridView();
            groupControlKalemler = new DevExpress.XtraEditors.GroupControl();
            gridKalemler = new DevExpress.XtraGrid.GridControl();
            viewKalemler = new GridView();

            ((System.ComponentModel.ISupportInitialize)(panelControlHeader)).BeginInit();
            panelControlHeader.SuspendLayout();
            tableLayoutPanelHeader.SuspendLayout();
            panelHeaderKapat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControlToolbar)).BeginInit();
            panelControlToolbar.SuspendLayout();
            tableLayoutPanelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textFisNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateGun.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateGun.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlMain.Panel1)).BeginInit();
            splitContainerControlMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlMain.Panel2)).BeginInit();
            splitContainerControlMain.Panel2.SuspendLayout();
            splitContainerControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControlSatislar)).BeginInit();
            groupControlSatislar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridSatislar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewSatislar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlKalemler)).BeginInit();
            groupControlKalemler.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridKalemler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viewKalemler)).BeginInit();
            SuspendLayout();
            // 
            // panelControlHeader
            // 
            panelControlHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(22, 34, 57);
            panelControlHeader.Appearance.Options.UseBackColor = true;
            panelControlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlHeader.Controls.Add(tableLayoutPanelHeader);
            panelControlHeader.Dock = DockStyle.Top;
            panelControlHeader.Location = new System.Drawing.Point(0, 0);
            panelControlHeader.Name = "panelControlHeader";
            panelControlHeader.Size = new System.Drawing.Size(1184, 68);
            panelControlHeader.TabIndex = 0;
            // 
            // tableLayoutPanelHeader
            // 
            tableLayoutPanelHeader.ColumnCount = 2;
            tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 108F));
            tableLayoutPanelHeader.Controls.Add(labelControlAltBaslik, 0, 1);
            tableLayoutPanelHeader.Controls.Add(panelHeaderKapat, 1, 0);
            tableLayoutPanelHeader.Controls.Add(labelControlBaslik, 0, 0);
            tableLayoutPanelHeader.Dock = DockStyle.Fill;
            tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelHeader.Margin = new Padding(0);
            tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
            tableLayoutPanelHeader.RowCount = 2;
            tableLayoutPanelHeader.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelHeader.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelHeader.Size = new System.Drawing.Size(1184, 68);
            tableLayoutPanelHeader.TabIndex = 0;
            // 
            // labelControlBaslik
            // 
            labelControlBaslik.Anchor = AnchorStyles.Left;
            labelControlBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            labelControlBaslik.Appearance.ForeColor = System.Drawing.Color.White;
            labelControlBaslik.Appearance.Options.UseFont = true;
            labelControlBaslik.Appearance.Options.UseForeColor = true;
            labelControlBaslik.Location = new System.Drawing.Point(16, 2);
            labelControlBaslik.Margin = new Padding(16, 0, 3, 0);
            labelControlBaslik.Name = "labelControlBaslik";
            labelControlBaslik.Size = new System.Drawing.Size(100, 25);
            labelControlBaslik.TabIndex = 0;
            labelControlBaslik.Text = "İade Servisi";
            // 
            // labelControlAltBaslik
            // 
            labelControlAltBaslik.Anchor = AnchorStyles.Left;
            labelControlAltBaslik.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            labelControlAltBaslik.Appearance.ForeColor = System.Drawing.Color.FromArgb(196, 213, 232);
            labelControlAltBaslik.Appearance.Options.UseFont = true;
            labelControlAltBaslik.Appearance.Options.UseForeColor = true;
            labelControlAltBaslik.Location = new System.Drawing.Point(18, 37);
            labelControlAltBaslik.Margin = new Padding(18, 0, 3, 8);
            labelControlAltBaslik.Name = "labelControlAltBaslik";
            labelControlAltBaslik.Size = new System.Drawing.Size(231, 15);
            labelControlAltBaslik.TabIndex = 1;
            labelControlAltBaslik.Text = "Fiş no ile arama, kalem seçimi ve iade işlemi";
            // 
            // panelHeaderKapat
            // 
            panelHeaderKapat.BackColor = System.Drawing.Color.Transparent;
            panelHeaderKapat.Controls.Add(buttonKapat);
            panelHeaderKapat.Dock = DockStyle.Fill;
            panelHeaderKapat.Location = new System.Drawing.Point(1079, 3);
            panelHeaderKapat.Name = "panelHeaderKapat";
            tableLayoutPanelHeader.SetRowSpan(panelHeaderKapat, 2);
            panelHeaderKapat.Size = new System.Drawing.Size(102, 62);
            panelHeaderKapat.TabIndex = 2;
            // 
            // buttonKapat
            // 
            buttonKapat.Anchor = AnchorStyles.None;
            buttonKapat.Appearance.BackColor = System.Drawing.Color.Red;
            buttonKapat.Appearance.BorderColor = System.Drawing.Color.White;
            buttonKapat.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            buttonKapat.Appearance.ForeColor = System.Drawing.Color.White;
            buttonKapat.Appearance.Options.UseBackColor = true;
            buttonKapat.Appearance.Options.UseBorderColor = true;
            buttonKapat.Appearance.Options.UseFont = true;
            buttonKapat.Appearance.Options.UseForeColor = true;
            buttonKapat.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            buttonKapat.Location = new System.Drawing.Point(5, 14);
            buttonKapat.Name = "buttonKapat";
            buttonKapat.Size = new System.Drawing.Size(92, 34);
            buttonKapat.TabIndex = 0;
            buttonKapat.Text = "Kapat";
            buttonKapat.Click += buttonKapat_Click;
            // 
            // panelControlToolbar
            // 
            panelControlToolbar.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 247, 250);
            panelControlToolbar.Appearance.Options.UseBackColor = true;
            panelControlToolbar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlToolbar.Controls.Add(tableLayoutPanelToolbar);
            panelControlToolbar.Dock = DockStyle.Top;
            panelControlToolbar.Location = new System.Drawing.Point(0, 68);
            panelControlToolbar.Name = "panelControlToolbar";
            panelControlToolbar.Padding = new Padding(8, 6, 8, 6);
            panelControlToolbar.Size = new System.Drawing.Size(1184, 56);
            panelControlToolbar.TabIndex = 1;
            // 
            // tableLayoutPanelToolbar
            // 
            tableLayoutPanelToolbar.ColumnCount = 10;
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 92F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 128F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanelToolbar.Controls.Add(labelControlFisNo, 0, 0);
            tableLayoutPanelToolbar.Controls.Add(textFisNo, 1, 0);
            tableLayoutPanelToolbar.Controls.Add(buttonFisGetir, 2, 0);
            tableLayoutPanelToolbar.Controls.Add(labelControlGun, 3, 0);
            tableLayoutPanelToolbar.Controls.Add(dateGun, 4, 0);
            tableLayoutPanelToolbar.Controls.Add(buttonYenile, 5, 0);
            tableLayoutPanelToolbar.Controls.Add(panelToolbarSpacer, 6, 0);
            tableLayoutPanelToolbar.Controls.Add(buttonKartIade, 7, 0);
            tableLayoutPanelToolbar.Controls.Add(buttonNakitIade, 8, 0);
            tableLayoutPanelToolbar.Controls.Add(buttonKarmaIade, 9, 0);
            tableLayoutPanelToolbar.Dock = DockStyle.Fill;
            tableLayoutPanelToolbar.Location = new System.Drawing.Point(8, 6);
            tableLayoutPanelToolbar.Margin = new Padding(0);
            tableLayoutPanelToolbar.Name = "tableLayoutPanelToolbar";
            tableLayoutPanelToolbar.RowCount = 1;
            tableLayoutPanelToolbar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelToolbar.Size = new System.Drawing.Size(1168, 44);
            tableLayoutPanelToolbar.TabIndex = 0;
            // 
            // labelControlFisNo
            // 
            labelControlFisNo.Anchor = AnchorStyles.Left;
            labelControlFisNo.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            labelControlFisNo.Appearance.Options.UseFont = true;
            labelControlFisNo.Location = new System.Drawing.Point(0, 13);
            labelControlFisNo.Margin = new Padding(0, 0, 6, 0);
            labelControlFisNo.Name = "labelControlFisNo";
            labelControlFisNo.Size = new System.Drawing.Size(37, 17);
            labelControlFisNo.TabIndex = 0;
            labelControlFisNo.Text = "Fiş No";
            // 
            // textFisNo
            // 
            textFisNo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textFisNo.Location = new System.Drawing.Point(46, 10);
            textFisNo.Name = "textFisNo";
            textFisNo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            textFisNo.Properties.Appearance.Options.UseFont = true;
            textFisNo.Size = new System.Drawing.Size(114, 24);
            textFisNo.TabIndex = 1;
            textFisNo.KeyDown += textFisNo_KeyDown;
            // 
            // buttonFisGetir
            // 
            buttonFisGetir.Anchor = AnchorStyles.None;
            buttonFisGetir.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            buttonFisGetir.Appearance.Options.UseFont = true;
            buttonFisGetir.Location = new System.Drawing.Point(166, 6);
            buttonFisGetir.Name = "buttonFisGetir";
            buttonFisGetir.Size = new System.Drawing.Size(86, 32);
            buttonFisGetir.TabIndex = 2;
            buttonFisGetir.Text = "Fiş Getir";
            buttonFisGetir.Click += buttonFisGetir_Click;
            // 
            // labelControlGun
            // 
            labelControlGun.Anchor = AnchorStyles.Left;
            labelControlGun.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            labelControlGun.Appearance.Options.UseFont = true;
            labelControlGun.Location = new System.Drawing.Point(261, 13);
            labelControlGun.Margin = new Padding(6, 0, 6, 0);
            labelControlGun.Name = "labelControlGun";
            labelControlGun.Size = new System.Drawing.Size(60, 17);
            labelControlGun.TabIndex = 3;
            labelControlGun.Text = "Satış günü";
            // 
            // dateGun
            // 
            dateGun.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            dateGun.EditValue = null;
            dateGun.Location = new System.Drawing.Point(330, 10);
            dateGun.Name = "dateGun";
            dateGun.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            dateGun.Properties.Appearance.Options.UseFont = true;
            dateGun.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateGun.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateGun.Size = new System.Drawing.Size(122, 24);
            dateGun.TabIndex = 4;
            // 
            // buttonYenile
            // 
            buttonYenile.Anchor = AnchorStyles.None;
            buttonYenile.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            buttonYenile.Appearance.Options.UseFont = true;
            buttonYenile.Location = new System.Drawing.Point(458, 6);
            buttonYenile.Name = "buttonYenile";
            buttonYenile.Size = new System.Drawing.Size(76, 32);
            buttonYenile.TabIndex = 5;
            buttonYenile.Text = "Yenile";
            buttonYenile.Click += buttonYenile_Click;
            // 
            // panelToolbarSpacer
            // 
            panelToolbarSpacer.Dock = DockStyle.Fill;
            panelToolbarSpacer.Location = new System.Drawing.Point(540, 3);
            panelToolbarSpacer.Name = "panelToolbarSpacer";
            panelToolbarSpacer.Size = new System.Drawing.Size(289, 38);
            panelToolbarSpacer.TabIndex = 6;
            // 
            // buttonKartIade
            // 
            buttonKartIade.Anchor = AnchorStyles.None;
            buttonKartIade.Appearance.BackColor = System.Drawing.Color.FromArgb(37, 99, 235);
            buttonKartIade.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            buttonKartIade.Appearance.ForeColor = System.Drawing.Color.White;
            buttonKartIade.Appearance.Options.UseBackColor = true;
            buttonKartIade.Appearance.Options.UseFont = true;
            buttonKartIade.Appearance.Options.UseForeColor = true;
            buttonKartIade.Location = new System.Drawing.Point(835, 6);
            buttonKartIade.Name = "buttonKartIade";
            buttonKartIade.Size = new System.Drawing.Size(106, 32);
            buttonKartIade.TabIndex = 7;
            buttonKartIade.Text = "Kart İade";
            buttonKartIade.Click += buttonKartIade_Click;
            // 
            // buttonNakitIade
            // 
            buttonNakitIade.Anchor = AnchorStyles.None;
            buttonNakitIade.Appearance.BackColor = System.Drawing.Color.FromArgb(22, 163, 74);
            buttonNakitIade.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            buttonNakitIade.Appearance.ForeColor = System.Drawing.Color.White;
            buttonNakitIade.Appearance.Options.UseBackColor = true;
            buttonNakitIade.Appearance.Options.UseFont = true;
            buttonNakitIade.Appearance.Options.UseForeColor = true;
            buttonNakitIade.Location = new System.Drawing.Point(947, 6);
            buttonNakitIade.Name = "buttonNakitIade";
            buttonNakitIade.Size = new System.Drawing.Size(106, 32);
            buttonNakitIade.TabIndex = 8;
            buttonNakitIade.Text = "Nakit İade";
            buttonNakitIade.Click += buttonNakitIade_Click;
            // 
            // buttonKarmaIade
            // 
            buttonKarmaIade.Anchor = AnchorStyles.None;
            buttonKarmaIade.Appearance.BackColor = System.Drawing.Color.FromArgb(234, 88, 12);
            buttonKarmaIade.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            buttonKarmaIade.Appearance.ForeColor = System.Drawing.Color.White;
            buttonKarmaIade.Appearance.Options.UseBackColor = true;
            buttonKarmaIade.Appearance.Options.UseFont = true;
            buttonKarmaIade.Appearance.Options.UseForeColor = true;
            buttonKarmaIade.Location = new System.Drawing.Point(1059, 6);
            buttonKarmaIade.Name = "buttonKarmaIade";
            buttonKarmaIade.Size = new System.Drawing.Size(106, 32);
            buttonKarmaIade.TabIndex = 9;
            buttonKarmaIade.Text = "Karma İade";
            buttonKarmaIade.Click += buttonKarmaIade_Click;
            // 
            // splitContainerControlMain
            // 
            splitContainerControlMain.Dock = DockStyle.Fill;
            splitContainerControlMain.Location = new System.Drawing.Point(0, 124);
            splitContainerControlMain.Name = "splitContainerControlMain";
            // 
            // splitContainerControlMain.Panel1
            // 
            splitContainerControlMain.Panel1.Controls.Add(groupControlSatislar);
            splitContainerControlMain.Panel1.Padding = new Padding(8, 4, 4, 8);
            splitContainerControlMain.Panel1.Text = "Panel1";
            // 
            // splitContainerControlMain.Panel2
            // 
            splitContainerControlMain.Panel2.Controls.Add(groupControlKalemler);
            splitContainerControlMain.Panel2.Padding = new Padding(4, 4, 8, 8);
            splitContainerControlMain.Panel2.Text = "Panel2";
            splitContainerControlMain.Size = new System.Drawing.Size(1184, 597);
            splitContainerControlMain.SplitterPosition = 720;
            splitContainerControlMain.TabIndex = 2;
            // 
            // groupControlSatislar
            // 
            groupControlSatislar.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            groupControlSatislar.AppearanceCaption.Options.UseFont = true;
            groupControlSatislar.Controls.Add(gridSatislar);
            groupControlSatislar.Dock = DockStyle.Fill;
            groupControlSatislar.Location = new System.Drawing.Point(8, 4);
            groupControlSatislar.Name = "groupControlSatislar";
            groupControlSatislar.Size = new System.Drawing.Size(708, 585);
            groupControlSatislar.TabIndex = 0;
            groupControlSatislar.Text = "Satış Fişleri";
            // 
            // gridSatislar
            // 
            gridSatislar.Dock = DockStyle.Fill;
            gridSatislar.Location = new System.Drawing.Point(2, 23);
            gridSatislar.MainView = viewSatislar;
            gridSatislar.Name = "gridSatislar";
            gridSatislar.Size = new System.Drawing.Size(704, 560);
            gridSatislar.TabIndex = 0;
            gridSatislar.ViewCollection.AddRange(new BaseView[] { viewSatislar });
            // 
            // viewSatislar
            // 
            viewSatislar.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            viewSatislar.Appearance.HeaderPanel.Options.UseFont = true;
            viewSatislar.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            viewSatislar.Appearance.Row.Options.UseFont = true;
            viewSatislar.GridControl = gridSatislar;
            viewSatislar.Name = "viewSatislar";
            viewSatislar.OptionsBehavior.Editable = false;
            viewSatislar.OptionsView.EnableAppearanceEvenRow = true;
            viewSatislar.OptionsView.ShowGroupPanel = false;
            viewSatislar.FocusedRowChanged += viewSatislar_FocusedRowChanged;
            viewSatislar.DoubleClick += viewSatislar_DoubleClick;
            // 
            // groupControlKalemler
            // 
            groupControlKalemler.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            groupControlKalemler.AppearanceCaption.Options.UseFont = true;
            groupControlKalemler.Controls.Add(gridKalemler);
            groupControlKalemler.Dock = DockStyle.Fill;
            groupControlKalemler.Location = new System.Drawing.Point(4, 4);
            groupControlKalemler.Name = "groupControlKalemler";
            groupControlKalemler.Size = new System.Drawing.Size(442, 585);
            groupControlKalemler.TabIndex = 0;
            groupControlKalemler.Text = "İade Kalemleri";
            // 
            // gridKalemler
            // 
            gridKalemler.Dock = DockStyle.Fill;
            gridKalemler.Location = new System.Drawing.Point(2, 23);
            gridKalemler.MainView = viewKalemler;
            gridKalemler.Name = "gridKalemler";
            gridKalemler.Size = new System.Drawing.Size(438, 560);
            gridKalemler.TabIndex = 0;
            gridKalemler.ViewCollection.AddRange(new BaseView[] { viewKalemler });
            // 
            // viewKalemler
            // 
            viewKalemler.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            viewKalemler.Appearance.HeaderPanel.Options.UseFont = true;
            viewKalemler.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            viewKalemler.Appearance.Row.Options.UseFont = true;
            viewKalemler.GridControl = gridKalemler;
            viewKalemler.Name = "viewKalemler";
            viewKalemler.OptionsView.EnableAppearanceEvenRow = true;
            viewKalemler.OptionsView.ShowGroupPanel = false;
            viewKalemler.CellValueChanged += viewKalemler_CellValueChanged;
            // 
            // FormIadeServisi
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1184, 721);
            Controls.Add(splitContainerControlMain);
            Controls.Add(panelControlToolbar);
            Controls.Add(panelControlHeader);
            MinimumSize = new System.Drawing.Size(980, 620);
            Name = IadeFisYazdirRegistryKey;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "İade Servisi";
            Load += FormIadeServisi_Load;

            ((System.ComponentModel.ISupportInitialize)(panelControlHeader)).EndInit();
            panelControlHeader.ResumeLayout(false);
            tableLayoutPanelHeader.ResumeLayout(false);
            tableLayoutPanelHeader.PerformLayout();
            panelHeaderKapat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControlToolbar)).EndInit();
            panelControlToolbar.ResumeLayout(false);
            tableLayoutPanelToolbar.ResumeLayout(false);
            tableLayoutPanelToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(textFisNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateGun.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateGun.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlMain.Panel1)).EndInit();
            splitContainerControlMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlMain.Panel2)).EndInit();
            splitContainerControlMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControlMain)).EndInit();
            splitContainerControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControlSatislar)).EndInit();
            groupControlSatislar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridSatislar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewSatislar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlKalemler)).EndInit();
            groupControlKalemler.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridKalemler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viewKalemler)).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Builds the material card list form: a class tree on the left, a read-only material grid in the
 * middle, and a right-hand panel with status and view filters, export and label actions, a product
 * picture and a label copy count. InitializeComponent creates every control, suspends layout, sets
 * properties, attaches event handlers of this class, and then resumes layout. Several grid columns
 * are unbound and derive their values from stock, reserve, consignment and production order
 * fields.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ErpEntityLibrary;
using ErpEntityLibrary.DTOs;
using Kutuphanem.Araclar;
using Kutuphanem.Model;
using Kutuphanem.WinApp;
using Model;
using Newtonsoft.Json;
using Quantum_Fast_Sell.Services.Edocs;
using Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormMalzemeler : XtraForm
    {
XtraTabPage SecTabPage;

        /// <summary>
        /// Components created with this container (the image list, both context menus and the
        /// tooltip) are registered with it, so they are disposed together with it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Every control is constructed first, then BeginInit/SuspendLayout is called. Properties
        /// are set and handlers attached while layout is suspended. EndInit/ResumeLayout run last,
        /// in roughly the reverse order. This ordering keeps the controls from laying out or
        /// raising events against half-set properties.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMalzemeler));
            ımageList1 = new ImageList(components);
            yenileToolStripMenuItem = new ToolStripMenuItem();
            splitContainer2 = new SplitContainer();
            groupBox1 = new GroupBox();
            splitContainerControl1 = new SplitContainerControl();
            treeListSinifAgaci = new TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn2 = new TreeListColumn();
            treeListColumn3 = new TreeListColumn();
            gridControlListe = new DevExpress.XtraGrid.GridControl();
            contextMenuStrip1 = new ContextMenuStrip(components);
            toolStripSeparator8 = new ToolStripSeparator();
            kullaımdaAktifToolStripMenuItem = new ToolStripMenuItem();
            kullanımDışıPasifYapToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            kullanıcıKayıtBilgisiToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            listeyiKaydetToolStripMenuItem = new ToolStripMenuItem();
            kaydetPdfToolStripMenuItem = new ToolStripMenuItem();
            listeyiYazdırToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            etiketYazdırmaToolStripMenuItem = new ToolStripMenuItem();
            hızlıEtiketVeBarkodYazdırmaToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            rehberDüzeniSıfırlaToolStripMenuItem = new ToolStripMenuItem();
            gridViewliste = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnstok = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnRezerveMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnRezerveSonuMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnSonUretimdenGirisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnSatisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnAlisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnKdvliSatisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnKdvliAlisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye7 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye8 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye9 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnBakiye10 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnSonAlisFiyati = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEmanetMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEmanetSonuStok = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn49 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn41 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn43 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn44 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn45 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn46 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn47 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn48 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn50 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnUretimEmirleri = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnUEmirSonuStok = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnToplamNetStokSevkveEmir = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn51 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn52 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn53 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn54 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn55 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn56 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn57 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn58 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn59 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn60 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn61 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn62 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnTip1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnTip2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnTip3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnTip4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnTip5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEkAlan1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEkAlan2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEkAlan3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEkAlan4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnEkAlan5 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemComboBox1 = new RepositoryItemComboBox();
            buttonSecveKapat = new Button();
            splitContainer1 = new SplitContainer();
            groupControl1 = new GroupControl();
            comboBoxEditOzelRehber = new ComboBoxEdit();
            contextMenuStripOzelRehber = new ContextMenuStrip(components);
            rehberDüzenleToolStripMenuItem = new ToolStripMenuItem();
            görünümüKaydetToolStripMenuItem = new ToolStripMenuItem();
            comboBoxEditDurumu = new ComboBoxEdit();
            labelControlZamanKontrol = new LabelControl();
            pictureBoxUrunResmi = new PictureBox();
            navBarControl1 = new NavBarControl();
            navBarGroupDiger = new NavBarGroup();
            navBarItemExcel = new NavBarItem();
            navBarItemPdfKaydet = new NavBarItem();
            navBarItemYazdir = new NavBarItem();
            navBarItem1 = new NavBarItem();
            navBarItem2 = new NavBarItem();
            navBarItemTopluHizlietkietyaz = new NavBarItem();
            navBarItem6 = new NavBarItem();
            formAssistant1 = new FormAssistant();
            toolTip1 = new ToolTip(components);
            spinEditKopyaSayisi = new SpinEdit();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)splitContainerControl1).BeginInit();
            ((ISupportInitialize)splitContainerControl1.Panel1).BeginInit();
            splitContainerControl1.Panel1.SuspendLayout();
            ((ISupportInitialize)splitContainerControl1.Panel2).BeginInit();
            splitContainerControl1.Panel2.SuspendLayout();
            splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)treeListSinifAgaci).BeginInit();
            ((ISupportInitialize)gridControlListe).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)gridViewliste).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemComboBox1).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)comboBoxEditOzelRehber.Properties).BeginInit();
            contextMenuStripOzelRehber.SuspendLayout();
            ((ISupportInitialize)comboBoxEditDurumu.Properties).BeginInit();
            ((ISupportInitialize)pictureBoxUrunResmi).BeginInit();
            ((ISupportInitialize)navBarControl1).BeginInit();
            ((ISupportInitialize)spinEditKopyaSayisi.Properties).BeginInit();
            SuspendLayout();
            // 
            // ımageList1
            // 
            ımageList1.ImageStream = (ImageListStreamer)resources.GetObject("ımageList1.ImageStream");
            ımageList1.TransparentColor = Color.Transparent;
            ımageList1.Images.SetKeyName(0, "edit (2).ico");
            ımageList1.Images.SetKeyName(1, "New.png");
            ımageList1.Images.SetKeyName(2, "Ok-icon.png");
            ımageList1.Images.SetKeyName(3, "source_moc.png");
            ımageList1.Images.SetKeyName(4, "Action-cancel-icon.png");
            ımageList1.Images.SetKeyName(5, "Add-icon.png");
            ımageList1.Images.SetKeyName(6, "App-clean-icon.png");
            ımageList1.Images.SetKeyName(7, "App-kcmdf-cubes-icon.png");
            ımageList1.Images.SetKeyName(8, "New%20File.png");
            ımageList1.Images.SetKeyName(9, "ok-icon-hi.png");
            ımageList1.Images.SetKeyName(10, "rapor.ico");
            ımageList1.Images.SetKeyName(11, "excel.jpg");
            ımageList1.Images.SetKeyName(12, "Inkjet-Printer-icon.png");
            ımageList1.Images.SetKeyName(13, "PDF-icon.png");
            ımageList1.Images.SetKeyName(14, "edit.png");
            // 
            // yenileToolStripMenuItem
            // 
            yenileToolStripMenuItem.Name = "yenileToolStripMenuItem";
            yenileToolStripMenuItem.ShortcutKeys = Keys.F5;
            yenileToolStripMenuItem.Size = new Size(210, 22);
            yenileToolStripMenuItem.Text = "Yenile";
            yenileToolStripMenuItem.Click += new EventHandler(yenileToolStripMenuItem_Click);
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.FixedPanel = FixedPanel.Panel2;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(groupBox1);
            splitContainer2.Panel2.Controls.Add(buttonSecveKapat);
            splitContainer2.Panel2.Controls.Add(splitContainer1);
            splitContainer2.Size = new Size(1201, 687);
            splitContainer2.SplitterDistance = 1005;
            splitContainer2.TabIndex = 2;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(splitContainerControl1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1005, 687);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = DockStyle.Fill;
            splitContainerControl1.Location = new Point(3, 17);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(treeListSinifAgaci);
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Controls.Add(gridControlListe);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new Size(999, 667);
            splitContainerControl1.SplitterPosition = 214;
            splitContainerControl1.TabIndex = 1;
            splitContainerControl1.Text = "splitContainerControl1";
            // 
            // treeListSinifAgaci
            // 
            treeListSinifAgaci.Appearance.FocusedCell.BackColor = Color.FromArgb(224, 224, 224);
            treeListSinifAgaci.Appearance.FocusedCell.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 162);
            treeListSinifAgaci.Appearance.FocusedCell.Options.UseBackColor = true;
            treeListSinifAgaci.Appearance.FocusedCell.Options.UseFont = true;
            treeListSinifAgaci.Appearance.FocusedRow.BackColor = Color.FromArgb(224, 224, 224);
            treeListSinifAgaci.Appearance.FocusedRow.ForeColor = Color.Red;
            treeListSinifAgaci.Appearance.FocusedRow.Options.UseBackColor = true;
            treeListSinifAgaci.Appearance.FocusedRow.Options.UseForeColor = true;
            treeListSinifAgaci.Appearance.SelectedRow.BackColor = Color.FromArgb(224, 224, 224);
            treeListSinifAgaci.Appearance.SelectedRow.ForeColor = Color.Red;
            treeListSinifAgaci.Appearance.SelectedRow.Options.UseBackColor = true;
            treeListSinifAgaci.Appearance.SelectedRow.Options.UseForeColor = true;
            treeListSinifAgaci.Columns.AddRange(new TreeListColumn[] { treeListColumn1, treeListColumn2, treeListColumn3 });
            treeListSinifAgaci.Dock = DockStyle.Fill;
            treeListSinifAgaci.Location = new Point(0, 0);
            treeListSinifAgaci.Name = "treeListSinifAgaci";
            treeListSinifAgaci.OptionsBehavior.Editable = false;
            treeListSinifAgaci.OptionsBehavior.ReadOnly = true;
            treeListSinifAgaci.OptionsView.ShowAutoFilterRow = true;
            treeListSinifAgaci.OptionsView.TreeLineStyle = LineStyle.None;
            treeListSinifAgaci.Size = new Size(214, 667);
            treeListSinifAgaci.TabIndex = 1;
            treeListSinifAgaci.TabStop = false;
            treeListSinifAgaci.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeListSinifAgaci_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            treeListColumn1.Caption = "ID";
            treeListColumn1.FieldName = "ID";
            treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = "Sınıf Ağacı";
            treeListColumn2.FieldName = "Adi";
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 0;
            treeListColumn2.Width = 100;
            // 
            // treeListColumn3
            // 
            treeListColumn3.Caption = "ParentID";
            treeListColumn3.FieldName = "ParentID";
            treeListColumn3.Name = "treeListColumn3";
            treeListColumn3.Width = 44;
            // 
            // gridControlListe
            // 
            gridControlListe.AllowDrop = true;
            gridControlListe.ContextMenuStrip = contextMenuStrip1;
            gridControlListe.Dock = DockStyle.Fill;
            gridControlListe.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControlListe.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControlListe.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControlListe.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControlListe.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControlListe.Location = new Point(0, 0);
            gridControlListe.MainView = gridViewliste;
            gridControlListe.Name = "gridControlListe";
            gridControlListe.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboBox1, repositoryItemCheckEdit1 });
            gridControlListe.Size = new Size(775, 667);
            gridControlListe.TabIndex = 0;
            gridControlListe.UseEmbeddedNavigator = true;
            gridControlListe.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewliste });
            gridControlListe.Click += new EventHandler(gridControlListe_Click);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                yenileToolStripMenuItem,
                toolStripSeparator8,
                kullaımdaAktifToolStripMenuItem,
                kullanımDışıPasifYapToolStripMenuItem,
                toolStripSeparator5,
                kullanıcıKayıtBilgisiToolStripMenuItem,
                toolStripSeparator6,
                listeyiKaydetToolStripMenuItem,
                kaydetPdfToolStripMenuItem,
                listeyiYazdırToolStripMenuItem,
                toolStripSeparator1,
                etiketYazdırmaToolStripMenuItem,
                hızlıEtiketVeBarkodYazdırmaToolStripMenuItem,
                toolStripSeparator3,
                rehberDüzeniSıfırlaToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.ShowImageMargin = false;
            contextMenuStrip1.Size = new Size(211, 254);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(207, 6);
            // 
            // kullaımdaAktifToolStripMenuItem
            // 
            kullaımdaAktifToolStripMenuItem.Name = "kullaımdaAktifToolStripMenuItem";
            kullaımdaAktifToolStripMenuItem.Size = new Size(210, 22);
            kullaımdaAktifToolStripMenuItem.Text = "Kullanımda (Aktif)";
            kullaımdaAktifToolStripMenuItem.Click += new EventHandler(kullaımdaAktifToolStripMenuItem_Click);
            // 
            // kullanımDışıPasifYapToolStripMenuItem
            // 
            kullanımDışıPasifYapToolStripMenuItem.Name = "kullanımDışıPasifYapToolStripMenuItem";
            kullanımDışıPasifYapToolStripMenuItem.Size = new Size(210, 22);
            kullanımDışıPasifYapToolStripMenuItem.Text = "Kullanım Dışı (Pasif Yap)";
            kullanımDışıPasifYapToolStripMenuItem.Click += new EventHandler(kullanımDışıPasifYapToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(207, 6);
            // 
            // kullanıcıKayıtBilgisiToolStripMenuItem
            // 
            kullanıcıKayıtBilgisiToolStripMenuItem.Name = "kullanıcıKayıtBilgisiToolStripMenuItem";
            kullanıcıKayıtBilgisiToolStripMenuItem.Size = new Size(210, 22);
            kullanıcıKayıtBilgisiToolStripMenuItem.Text = "Kullanıcı Kayıt Bilgisi";
            kullanıcıKayıtBilgisiToolStripMenuItem.Click += new EventHandler(kullanıcıKayıtBilgisiToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(207, 6);
            // 
            // listeyiKaydetToolStripMenuItem
            // 
            listeyiKaydetToolStripMenuItem.Name = "listeyiKaydetToolStripMenuItem";
            listeyiKaydetToolStripMenuItem.Size = new Size(210, 22);
            listeyiKaydetToolStripMenuItem.Text = "Kaydet Excel";
            listeyiKaydetToolStripMenuItem.Click += new EventHandler(listeyiKaydetToolStripMenuItem_Click);
            // 
            // kaydetPdfToolStripMenuItem
            // 
            kaydetPdfToolStripMenuItem.Name = "kaydetPdfToolStripMenuItem";
            kaydetPdfToolStripMenuItem.Size = new Size(210, 22);
            kaydetPdfToolStripMenuItem.Text = "Kaydet Pdf";
            kaydetPdfToolStripMenuItem.Click += new EventHandler(kaydetPdfToolStripMenuItem_Click);
            // 
            // listeyiYazdırToolStripMenuItem
            // 
            listeyiYazdırToolStripMenuItem.Name = "listeyiYazdırToolStripMenuItem";
            listeyiYazdırToolStripMenuItem.Size = new Size(210, 22);
            listeyiYazdırToolStripMenuItem.Text = "Yazdır";
            listeyiYazdırToolStripMenuItem.Click += new EventHandler(listeyiYazdırToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(207, 6);
            // 
            // etiketYazdırmaToolStripMenuItem
            // 
            etiketYazdırmaToolStripMenuItem.Name = "etiketYazdırmaToolStripMenuItem";
            etiketYazdırmaToolStripMenuItem.Size = new Size(210, 22);
            etiketYazdırmaToolStripMenuItem.Text = "Etiket ve Barkod Yazdırma";
            etiketYazdırmaToolStripMenuItem.Click += new EventHandler(etiketYazdırmaToolStripMenuItem_Click);
            // 
            // hızlıEtiketVeBarkodYazdırmaToolStripMenuItem
            // 
            hızlıEtiketVeBarkodYazdırmaToolStripMenuItem.Name = "hızlıEtiketVeBarkodYazdırmaToolStripMenuItem";
            hızlıEtiketVeBarkodYazdırmaToolStripMenuItem.Size = new Size(210, 22);
            hızlıEtiketVeBarkodYazdırmaToolStripMenuItem.Text = "Hızlı Etiket ve Barkod Yazdırma";
            hızlıEtiketVeBarkodYazdırmaToolStripMenuItem.Click += new EventHandler(hızlıEtiketVeBarkodYazdırmaToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(207, 6);
            // 
            // rehberDüzeniSıfırlaToolStripMenuItem
            // 
            rehberDüzeniSıfırlaToolStripMenuItem.Name = "rehberDüzeniSıfırlaToolStripMenuItem";
            rehberDüzeniSıfırlaToolStripMenuItem.Size = new Size(210, 22);
            rehberDüzeniSıfırlaToolStripMenuItem.Text = "Rehber Düzeni Sıfırla";
            rehberDüzeniSıfırlaToolStripMenuItem.Click += new EventHandler(rehberDüzeniSıfırlaToolStripMenuItem_Click);
            // 
            // gridViewliste
            // 
            gridViewliste.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                gridColumn1,
                gridColumn2,
                gridColumn5,
                gridColumn6,
                gridColumn7,
                gridColumn8,
                gridColumn9,
                gridColumn10,
                gridColumn11,
                gridColumnstok,
                gridColumnRezerveMiktar,
                gridColumnRezerveSonuMiktar,
                gridColumn15,
                gridColumn17,
                gridColumn18,
                gridColumn19,
                gridColumn20,
                gridColumn21,
                gridColumn22,
                gridColumn23,
                gridColumn25,
                gridColumn24,
                gridColumn26,
                gridColumn27,
                gridColumn13,
                gridColumn4,
                gridColumnSonUretimdenGirisFiyati,
                gridColumnSatisFiyati,
                gridColumnAlisFiyati,
                gridColumn3,
                gridColumnKdvliSatisFiyati,
                gridColumnKdvliAlisFiyati,
                gridColumnBakiye1,
                gridColumnBakiye2,
                gridColumnBakiye3,
                gridColumnBakiye4,
                gridColumnBakiye5,
                gridColumnBakiye6,
                gridColumnBakiye7,
                gridColumnBakiye8,
                gridColumnBakiye9,
                gridColumnBakiye10,
                gridColumn16,
                gridColumn28,
                gridColumn29,
                gridColumn30,
                gridColumn31,
                gridColumnSonAlisFiyati,
                gridColumn33,
                gridColumn34,
                gridColumn37,
                gridColumn12,
                gridColumn14,
                gridColumn32,
                gridColumnEmanetMiktar,
                gridColumnEmanetSonuStok,
                gridColumn35,
                gridColumn49,
                gridColumn38,
                gridColumn39,
                gridColumn40,
                gridColumn41,
                gridColumn42,
                gridColumn43,
                gridColumn44,
                gridColumn45,
                gridColumn46,
                gridColumn47,
                gridColumn48,
                gridColumn50,
                gridColumnUretimEmirleri,
                gridColumnUEmirSonuStok,
                gridColumnToplamNetStokSevkveEmir,
                gridColumn36,
                gridColumn51,
                gridColumn52,
                gridColumn53,
                gridColumn54,
                gridColumn55,
                gridColumn56,
                gridColumn57,
                gridColumn58,
                gridColumn59,
                gridColumn60,
                gridColumn61,
                gridColumn62,
                gridColumnTip1,
                gridColumnTip2,
                gridColumnTip3,
                gridColumnTip4,
                gridColumnTip5,
                gridColumnEkAlan1,
                gridColumnEkAlan2,
                gridColumnEkAlan3,
                gridColumnEkAlan4,
                gridColumnEkAlan5 });
            gridViewliste.GridControl = gridControlListe;
            gridViewliste.Name = "gridViewliste";
            gridViewliste.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            gridViewliste.OptionsBehavior.AllowIncrementalSearch = true;
            gridViewliste.OptionsBehavior.Editable = false;
            gridViewliste.OptionsBehavior.ReadOnly = true;
            gridViewliste.OptionsMenu.ShowConditionalFormattingItem = true;
            gridViewliste.OptionsSelection.MultiSelect = true;
            gridViewliste.OptionsView.ColumnAutoWidth = false;
            gridViewliste.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            gridViewliste.OptionsView.ShowAutoFilterRow = true;
            gridViewliste.OptionsView.ShowFooter = true;
            gridViewliste.OptionsView.ShowGroupPanel = false;
            gridViewliste.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(gridViewliste_RowStyle);
            gridViewliste.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridViewliste_FocusedRowChanged);
            gridViewliste.KeyDown += new KeyEventHandler(gridViewliste_KeyDown);
            gridViewliste.MouseUp += new MouseEventHandler(gridViewliste_MouseUp);
            gridViewliste.DoubleClick += new EventHandler(gridViewliste_DoubleClick);
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "MalzemeId";
            gridColumn1.FieldName = "MalzemeId";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Width = 125;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Kodu";
            gridColumn2.FieldName = "Kodu";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 0;
            // 
            // gridColumn5
            // 
            gridColumn5.Caption = "Adı";
            gridColumn5.FieldName = "Adi";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 1;
            // 
            // gridColumn6
            // 
            gridColumn6.Caption = "Kategorikodu";
            gridColumn6.FieldName = "Kategorikodu";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 2;
            // 
            // gridColumn7
            // 
            gridColumn7.Caption = "AltKategorikodu";
            gridColumn7.FieldName = "AltKategorikodu";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 3;
            gridColumn7.Width = 86;
            // 
            // gridColumn8
            // 
            gridColumn8.Caption = "GrupKodu";
            gridColumn8.FieldName = "GrupKodu";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 4;
            // 
            // gridColumn9
            // 
            gridColumn9.Caption = "Kdv";
            gridColumn9.DisplayFormat.FormatString = "N0";
            gridColumn9.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn9.FieldName = "Kdv";
            gridColumn9.Name = "gridColumn9";
            gridColumn9.Visible = true;
            gridColumn9.VisibleIndex = 5;
            // 
            // gridColumn10
            // 
            gridColumn10.Caption = "Alış Kdv";
            gridColumn10.DisplayFormat.FormatString = "N0";
            gridColumn10.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn10.FieldName = "AlisKdv";
            gridColumn10.Name = "gridColumn10";
            // 
            // gridColumn11
            // 
            gridColumn11.Caption = "Brm1";
            gridColumn11.FieldName = "Brm1";
            gridColumn11.Name = "gridColumn11";
            gridColumn11.Visible = true;
            gridColumn11.VisibleIndex = 6;
            // 
            // gridColumnstok
            // 
            gridColumnstok.Caption = "Stok";
            gridColumnstok.DisplayFormat.FormatString = "n2";
            gridColumnstok.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnstok.FieldName = "Bakiye";
            gridColumnstok.GroupFormat.FormatString = "n2";
            gridColumnstok.GroupFormat.FormatType = FormatType.Numeric;
            gridColumnstok.Name = "gridColumnstok";
            gridColumnstok.Visible = true;
            gridColumnstok.VisibleIndex = 7;
            // 
            // gridColumnRezerveMiktar
            // 
            gridColumnRezerveMiktar.Caption = "Rezerve Miktar";
            gridColumnRezerveMiktar.DisplayFormat.FormatString = "N2";
            gridColumnRezerveMiktar.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnRezerveMiktar.FieldName = "RezerveMiktar";
            gridColumnRezerveMiktar.Name = "gridColumnRezerveMiktar";
            gridColumnRezerveMiktar.Visible = true;
            gridColumnRezerveMiktar.VisibleIndex = 10;
            gridColumnRezerveMiktar.Width = 82;
            // 
            // gridColumnRezerveSonuMiktar
            // 
            gridColumnRezerveSonuMiktar.Caption = "Rezerve Sonu Kalan Stok";
            gridColumnRezerveSonuMiktar.DisplayFormat.FormatString = "N2";
            gridColumnRezerveSonuMiktar.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnRezerveSonuMiktar.FieldName = "gridColumn35";
            gridColumnRezerveSonuMiktar.Name = "gridColumnRezerveSonuMiktar";
            gridColumnRezerveSonuMiktar.UnboundExpression = "Iif(IsNullOrEmpty([Bakiye]), 0, [Bakiye]) - Iif(IsNullOrEmpty([RezerveMiktar]), 0, [RezerveMiktar])";
            gridColumnRezerveSonuMiktar.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            gridColumnRezerveSonuMiktar.Visible = true;
            gridColumnRezerveSonuMiktar.VisibleIndex = 11;
            gridColumnRezerveSonuMiktar.Width = 130;
            // 
            // gridColumn15
            // 
            gridColumn15.Caption = "Brm1Barkodu";
            gridColumn15.FieldName = "Brm1Barkodu";
            gridColumn15.Name = "gridColumn15";
            gridColumn15.Visible = true;
            gridColumn15.VisibleIndex = 8;
            // 
            // gridColumn17
            // 
            gridColumn17.Caption = "Brm2";
            gridColumn17.FieldName = "Brm2";
            gridColumn17.Name = "gridColumn17";
            // 
            // gridColumn18
            // 
            gridColumn18.Caption = "Brm2Barkodu";
            gridColumn18.FieldName = "Brm2Barkodu";
            gridColumn18.Name = "gridColumn18";
            // 
            // gridColumn19
            // 
            gridColumn19.Caption = "Brm2Carpan";
            gridColumn19.DisplayFormat.FormatString = "N1";
            gridColumn19.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn19.FieldName = "Brm2Carpan";
            gridColumn19.Name = "gridColumn19";
            // 
            // gridColumn20
            // 
            gridColumn20.Caption = "Aciklama1";
            gridColumn20.FieldName = "Aciklama1";
            gridColumn20.Name = "gridColumn20";
            // 
            // gridColumn21
            // 
            gridColumn21.Caption = "Aciklama2";
            gridColumn21.FieldName = "Aciklama2";
            gridColumn21.Name = "gridColumn21";
            // 
            // gridColumn22
            // 
            gridColumn22.Caption = "Ozelkod1";
            gridColumn22.FieldName = "Ozelkod1";
            gridColumn22.Name = "gridColumn22";
            // 
            // gridColumn23
            // 
            gridColumn23.Caption = "Ozelkod2";
            gridColumn23.FieldName = "Ozelkod2";
            gridColumn23.Name = "gridColumn23";
            // 
            // gridColumn25
            // 
            gridColumn25.Caption = "Ozelkod3";
            gridColumn25.FieldName = "Ozelkod3";
            gridColumn25.Name = "gridColumn25";
            // 
            // gridColumn24
            // 
            gridColumn24.Caption = "Ozelkod4";
            gridColumn24.FieldName = "Ozelkod4";
            gridColumn24.Name = "gridColumn24";
            // 
            // gridColumn26
            // 
            gridColumn26.Caption = "Ozelkod5";
            gridColumn26.FieldName = "Ozelkod5";
            gridColumn26.Name = "gridColumn26";
            // 
            // gridColumn27
            // 
            gridColumn27.Caption = "StokDurmaGunSayisi";
            gridColumn27.DisplayFormat.FormatString = "N0";
            gridColumn27.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn27.FieldName = "StokDurmaGunSayisi";
            gridColumn27.GroupFormat.FormatString = "N0";
            gridColumn27.GroupFormat.FormatType = FormatType.Numeric;
            gridColumn27.Name = "gridColumn27";
            // 
            // gridColumn13
            // 
            gridColumn13.Caption = "Durumu";
            gridColumn13.ColumnEdit = repositoryItemCheckEdit1;
            gridColumn13.FieldName = "Aktif";
            gridColumn13.Name = "gridColumn13";
            gridColumn13.Visible = true;
            gridColumn13.VisibleIndex = 12;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Caption = "Check";
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "Türü";
            gridColumn4.FieldName = "TurAdi";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 9;
            // 
            // gridColumnSonUretimdenGirisFiyati
            // 
            gridColumnSonUretimdenGirisFiyati.Caption = "Son Üretimden Giriş Fiyatı";
            gridColumnSonUretimdenGirisFiyati.DisplayFormat.FormatString = "N2";
            gridColumnSonUretimdenGirisFiyati.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnSonUretimdenGirisFiyati.FieldName = "SonUretimdenGirisFiyati";
            gridColumnSonUretimdenGirisFiyati.Name = "gridColumnSonUretimdenGirisFiyati";
            gridColumnSonUretimdenGirisFiyati.Visible = true;
            gridColumnSonUretimdenGirisFiyati.VisibleIndex = 26;
            // 
            // gridColumnSatisFiyati
            // 
            gridColumnSatisFiyati.Caption = "Genel Satış Fiyatı";
            gridColumnSatisFiyati.FieldName = "SatisFiyati";
            gridColumnSatisFiyati.Name = "gridColumnSatisFiyati";
            gridColumnSatisFiyati.Visible = true;
            gridColumnSatisFiyati.VisibleIndex = 13;
            gridColumnSatisFiyati.Width = 92;
            // 
            // gridColumnAlisFiyati
            // 
            gridColumnAlisFiyati.Caption = "Genel Alış Fiyatı";
            gridColumnAlisFiyati.FieldName = "AlisFiyati";
            gridColumnAlisFiyati.Name = "gridColumnAlisFiyati";
            gridColumnAlisFiyati.Visible = true;
            gridColumnAlisFiyati.VisibleIndex = 14;
            gridColumnAlisFiyati.Width = 85;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Turu";
            gridColumn3.FieldName = "Turu";
            gridColumn3.Name = "gridColumn3";
            // 
            // gridColumnKdvliSatisFiyati
            // 
            gridColumnKdvliSatisFiyati.Caption = "Genel Kdvli Satış Fiyatı";
            gridColumnKdvliSatisFiyati.DisplayFormat.FormatString = "N3";
            gridColumnKdvliSatisFiyati.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnKdvliSatisFiyati.FieldName = "KdvliSatisFiyati";
            gridColumnKdvliSatisFiyati.Name = "gridColumnKdvliSatisFiyati";
            gridColumnKdvliSatisFiyati.Visible = true;
            gridColumnKdvliSatisFiyati.VisibleIndex = 15;
            gridColumnKdvliSatisFiyati.Width = 117;
            // 
            // gridColumnKdvliAlisFiyati
            // 
            gridColumnKdvliAlisFiyati.Caption = "Genel Kdvli Alış Fiyatı";
            gridColumnKdvliAlisFiyati.DisplayFormat.FormatString = "N3";
            gridColumnKdvliAlisFiyati.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnKdvliAlisFiyati.FieldName = "KdvliAlisFiyati";
            gridColumnKdvliAlisFiyati.Name = "gridColumnKdvliAlisFiyati";
            gridColumnKdvliAlisFiyati.Visible = true;
            gridColumnKdvliAlisFiyati.VisibleIndex = 16;
            gridColumnKdvliAlisFiyati.Width = 110;
            // 
            // gridColumnBakiye1
            // 
            gridColumnBakiye1.Caption = "Bakiye 1";
            gridColumnBakiye1.DisplayFormat.FormatString = "N2";
            gridColumnBakiye1.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye1.FieldName = "Bakiye1";
            gridColumnBakiye1.Name = "gridColumnBakiye1";
            gridColumnBakiye1.Visible = true;
            gridColumnBakiye1.VisibleIndex = 17;
            // 
            // gridColumnBakiye2
            // 
            gridColumnBakiye2.Caption = "Bakiye 2";
            gridColumnBakiye2.DisplayFormat.FormatString = "N2";
            gridColumnBakiye2.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye2.FieldName = "Bakiye2";
            gridColumnBakiye2.Name = "gridColumnBakiye2";
            gridColumnBakiye2.Visible = true;
            gridColumnBakiye2.VisibleIndex = 18;
            // 
            // gridColumnBakiye3
            // 
            gridColumnBakiye3.Caption = "Bakiye 3";
            gridColumnBakiye3.DisplayFormat.FormatString = "N2";
            gridColumnBakiye3.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye3.FieldName = "Bakiye3";
            gridColumnBakiye3.Name = "gridColumnBakiye3";
            gridColumnBakiye3.Visible = true;
            gridColumnBakiye3.VisibleIndex = 19;
            // 
            // gridColumnBakiye4
            // 
            gridColumnBakiye4.Caption = "Bakiye 4";
            gridColumnBakiye4.DisplayFormat.FormatString = "N2";
            gridColumnBakiye4.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye4.FieldName = "Bakiye4";
            gridColumnBakiye4.Name = "gridColumnBakiye4";
            gridColumnBakiye4.Visible = true;
            gridColumnBakiye4.VisibleIndex = 20;
            // 
            // gridColumnBakiye5
            // 
            gridColumnBakiye5.Caption = "Bakiye 5";
            gridColumnBakiye5.DisplayFormat.FormatString = "N2";
            gridColumnBakiye5.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye5.FieldName = "Bakiye5";
            gridColumnBakiye5.Name = "gridColumnBakiye5";
            gridColumnBakiye5.Visible = true;
            gridColumnBakiye5.VisibleIndex = 21;
            // 
            // gridColumnBakiye6
            // 
            gridColumnBakiye6.Caption = "Bakiye 6";
            gridColumnBakiye6.DisplayFormat.FormatString = "N2";
            gridColumnBakiye6.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye6.FieldName = "Bakiye6";
            gridColumnBakiye6.Name = "gridColumnBakiye6";
            // 
            // gridColumnBakiye7
            // 
            gridColumnBakiye7.Caption = "Bakiye 7";
            gridColumnBakiye7.DisplayFormat.FormatString = "N2";
            gridColumnBakiye7.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye7.FieldName = "Bakiye7";
            gridColumnBakiye7.Name = "gridColumnBakiye7";
            // 
            // gridColumnBakiye8
            // 
            gridColumnBakiye8.Caption = "Bakiye 8";
            gridColumnBakiye8.DisplayFormat.FormatString = "N2";
            gridColumnBakiye8.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye8.FieldName = "Bakiye8";
            gridColumnBakiye8.Name = "gridColumnBakiye8";
            // 
            // gridColumnBakiye9
            // 
            gridColumnBakiye9.Caption = "Bakiye 9";
            gridColumnBakiye9.DisplayFormat.FormatString = "N2";
            gridColumnBakiye9.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye9.FieldName = "Bakiye9";
            gridColumnBakiye9.Name = "gridColumnBakiye9";
            // 
            // gridColumnBakiye10
            // 
            gridColumnBakiye10.Caption = "Bakiye 10";
            gridColumnBakiye10.DisplayFormat.FormatString = "N2";
            gridColumnBakiye10.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnBakiye10.FieldName = "Bakiye10";
            gridColumnBakiye10.Name = "gridColumnBakiye10";
            // 
            // gridColumn16
            // 
            gridColumn16.Caption = "GtipKodu";
            gridColumn16.FieldName = "GtipKodu";
            gridColumn16.Name = "gridColumn16";
            gridColumn16.Visible = true;
            gridColumn16.VisibleIndex = 22;
            // 
            // gridColumn28
            // 
            gridColumn28.Caption = "En";
            gridColumn28.FieldName = "En";
            gridColumn28.Name = "gridColumn28";
            gridColumn28.Visible = true;
            gridColumn28.VisibleIndex = 23;
            // 
            // gridColumn29
            // 
            gridColumn29.Caption = "Boy";
            gridColumn29.FieldName = "Boy";
            gridColumn29.Name = "gridColumn29";
            gridColumn29.Visible = true;
            gridColumn29.VisibleIndex = 24;
            // 
            // gridColumn30
            // 
            gridColumn30.Caption = "Yukseklik";
            gridColumn30.FieldName = "Yukseklik";
            gridColumn30.Name = "gridColumn30";
            gridColumn30.Visible = true;
            gridColumn30.VisibleIndex = 25;
            // 
            // gridColumn31
            // 
            gridColumn31.Caption = "Uzunluk Ölçü Birimi";
            gridColumn31.FieldName = "OlcuBrm";
            gridColumn31.Name = "gridColumn31";
            gridColumn31.Visible = true;
            gridColumn31.VisibleIndex = 27;
            gridColumn31.Width = 98;
            // 
            // gridColumnSonAlisFiyati
            // 
            gridColumnSonAlisFiyati.Caption = "Son Satınalma Fiyatı";
            gridColumnSonAlisFiyati.DisplayFormat.FormatString = "N2";
            gridColumnSonAlisFiyati.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnSonAlisFiyati.FieldName = "SonAlisFiyati";
            gridColumnSonAlisFiyati.Name = "gridColumnSonAlisFiyati";
            gridColumnSonAlisFiyati.Visible = true;
            gridColumnSonAlisFiyati.VisibleIndex = 28;
            gridColumnSonAlisFiyati.Width = 106;
            // 
            // gridColumn33
            // 
            gridColumn33.Caption = "Ek Vergi Kodu";
            gridColumn33.FieldName = "EkVergiKodu";
            gridColumn33.Name = "gridColumn33";
            gridColumn33.Visible = true;
            gridColumn33.VisibleIndex = 29;
            // 
            // gridColumn34
            // 
            gridColumn34.Caption = "Ek Vergi Orani";
            gridColumn34.FieldName = "EkVergiOrani";
            gridColumn34.Name = "gridColumn34";
            gridColumn34.Visible = true;
            gridColumn34.VisibleIndex = 30;
            gridColumn34.Width = 77;
            // 
            // gridColumn37
            // 
            gridColumn37.Caption = "Hizmet Tutarı";
            gridColumn37.DisplayFormat.FormatString = "N2";
            gridColumn37.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn37.FieldName = "HizmetTutari";
            gridColumn37.Name = "gridColumn37";
            gridColumn37.Visible = true;
            gridColumn37.VisibleIndex = 31;
            // 
            // gridColumn12
            // 
            gridColumn12.Caption = "Üretim Yeri";
            gridColumn12.FieldName = "UretimYeriUlke";
            gridColumn12.Name = "gridColumn12";
            gridColumn12.Visible = true;
            gridColumn12.VisibleIndex = 32;
            // 
            // gridColumn14
            // 
            gridColumn14.Caption = "Etiket Carpan";
            gridColumn14.DisplayFormat.FormatString = "N2";
            gridColumn14.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn14.FieldName = "EtiketCarpan";
            gridColumn14.Name = "gridColumn14";
            gridColumn14.Visible = true;
            gridColumn14.VisibleIndex = 33;
            // 
            // gridColumn32
            // 
            gridColumn32.Caption = "Etiket Bölen";
            gridColumn32.DisplayFormat.FormatString = "N2";
            gridColumn32.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn32.FieldName = "EtiketBolen";
            gridColumn32.Name = "gridColumn32";
            gridColumn32.Visible = true;
            gridColumn32.VisibleIndex = 34;
            // 
            // gridColumnEmanetMiktar
            // 
            gridColumnEmanetMiktar.Caption = "Sevk Edilecek Emanet";
            gridColumnEmanetMiktar.DisplayFormat.FormatString = "n2";
            gridColumnEmanetMiktar.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnEmanetMiktar.FieldName = "EmanetMiktar";
            gridColumnEmanetMiktar.Name = "gridColumnEmanetMiktar";
            gridColumnEmanetMiktar.Visible = true;
            gridColumnEmanetMiktar.VisibleIndex = 35;
            // 
            // gridColumnEmanetSonuStok
            // 
            gridColumnEmanetSonuStok.Caption = "Emanet Sonrası Stok";
            gridColumnEmanetSonuStok.DisplayFormat.FormatString = "N2";
            gridColumnEmanetSonuStok.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnEmanetSonuStok.FieldName = "gridColumnEmanetSonuStok";
            gridColumnEmanetSonuStok.Name = "gridColumnEmanetSonuStok";
            gridColumnEmanetSonuStok.UnboundExpression = "Iif(IsNullOrEmpty([Bakiye]), 0, [Bakiye]) - Iif(IsNullOrEmpty([EmanetMiktar]), 0, [EmanetMiktar])";
            gridColumnEmanetSonuStok.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            gridColumnEmanetSonuStok.Visible = true;
            gridColumnEmanetSonuStok.VisibleIndex = 36;
            // 
            // gridColumn35
            // 
            gridColumn35.Caption = "Brm3Carpan";
            gridColumn35.DisplayFormat.FormatString = "N1";
            gridColumn35.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn35.FieldName = "Brm3Carpan";
            gridColumn35.Name = "gridColumn35";
            // 
            // gridColumn49
            // 
            gridColumn49.Caption = "TasinmazTipi";
            gridColumn49.FieldName = "TasinmazTipiYazi";
            gridColumn49.Name = "gridColumn49";
            gridColumn49.Visible = true;
            gridColumn49.VisibleIndex = 37;
            // 
            // gridColumn38
            // 
            gridColumn38.Caption = "Proje Kodu";
            gridColumn38.FieldName = "ProjeKodu";
            gridColumn38.Name = "gridColumn38";
            gridColumn38.Visible = true;
            gridColumn38.VisibleIndex = 38;
            // 
            // gridColumn39
            // 
            gridColumn39.Caption = "Proje Adı";
            gridColumn39.FieldName = "ProjeAdi";
            gridColumn39.Name = "gridColumn39";
            gridColumn39.Visible = true;
            gridColumn39.VisibleIndex = 39;
            // 
            // gridColumn40
            // 
            gridColumn40.Caption = "Adı 2";
            gridColumn40.FieldName = "Adi2";
            gridColumn40.Name = "gridColumn40";
            gridColumn40.Visible = true;
            gridColumn40.VisibleIndex = 40;
            // 
            // gridColumn41
            // 
            gridColumn41.Caption = "Adı 3";
            gridColumn41.FieldName = "Adi3";
            gridColumn41.Name = "gridColumn41";
            gridColumn41.Visible = true;
            gridColumn41.VisibleIndex = 41;
            // 
            // gridColumn42
            // 
            gridColumn42.Caption = "Insaat Blok";
            gridColumn42.FieldName = "InsaatBlok";
            gridColumn42.Name = "gridColumn42";
            gridColumn42.Visible = true;
            gridColumn42.VisibleIndex = 42;
            // 
            // gridColumn43
            // 
            gridColumn43.Caption = "Insaat Kat";
            gridColumn43.FieldName = "InsaatKat";
            gridColumn43.Name = "gridColumn43";
            gridColumn43.Visible = true;
            gridColumn43.VisibleIndex = 43;
            // 
            // gridColumn44
            // 
            gridColumn44.Caption = "Insaat No";
            gridColumn44.FieldName = "InsaatNo";
            gridColumn44.Name = "gridColumn44";
            gridColumn44.Visible = true;
            gridColumn44.VisibleIndex = 44;
            // 
            // gridColumn45
            // 
            gridColumn45.Caption = "BrutM2";
            gridColumn45.DisplayFormat.FormatString = "N2";
            gridColumn45.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn45.FieldName = "InsaatBrutM2";
            gridColumn45.Name = "gridColumn45";
            gridColumn45.Visible = true;
            gridColumn45.VisibleIndex = 45;
            // 
            // gridColumn46
            // 
            gridColumn46.Caption = "NetM2";
            gridColumn46.DisplayFormat.FormatString = "N2";
            gridColumn46.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn46.FieldName = "InsaatNetM2";
            gridColumn46.Name = "gridColumn46";
            gridColumn46.Visible = true;
            gridColumn46.VisibleIndex = 46;
            // 
            // gridColumn47
            // 
            gridColumn47.Caption = "Ada";
            gridColumn47.FieldName = "InsaatAda";
            gridColumn47.Name = "gridColumn47";
            gridColumn47.Visible = true;
            gridColumn47.VisibleIndex = 47;
            // 
            // gridColumn48
            // 
            gridColumn48.Caption = "Parsel";
            gridColumn48.FieldName = "InsaatParsel";
            gridColumn48.Name = "gridColumn48";
            gridColumn48.Visible = true;
            gridColumn48.VisibleIndex = 48;
            // 
            // gridColumn50
            // 
            gridColumn50.Caption = "Satış Durumu";
            gridColumn50.FieldName = "SatisDurumu";
            gridColumn50.Name = "gridColumn50";
            gridColumn50.Visible = true;
            gridColumn50.VisibleIndex = 49;
            // 
            // gridColumnUretimEmirleri
            // 
            gridColumnUretimEmirleri.Caption = "Üretim Emirleri ";
            gridColumnUretimEmirleri.DisplayFormat.FormatString = "N2";
            gridColumnUretimEmirleri.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnUretimEmirleri.FieldName = "UretimEmirleri";
            gridColumnUretimEmirleri.Name = "gridColumnUretimEmirleri";
            gridColumnUretimEmirleri.Visible = true;
            gridColumnUretimEmirleri.VisibleIndex = 50;
            // 
            // gridColumnUEmirSonuStok
            // 
            gridColumnUEmirSonuStok.Caption = "Üretim Emri Sonrası Stok";
            gridColumnUEmirSonuStok.DisplayFormat.FormatString = "N2";
            gridColumnUEmirSonuStok.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnUEmirSonuStok.FieldName = "gridColumnUEmirSonuStok";
            gridColumnUEmirSonuStok.Name = "gridColumnUEmirSonuStok";
            gridColumnUEmirSonuStok.UnboundDataType = typeof(decimal);
            gridColumnUEmirSonuStok.UnboundExpression = "Iif(IsNullOrEmpty([Bakiye]), 0, [Bakiye]) + Iif(IsNullOrEmpty([UretimEmirleri]), 0, [UretimEmirleri])";
            gridColumnUEmirSonuStok.Visible = true;
            gridColumnUEmirSonuStok.VisibleIndex = 51;
            // 
            // gridColumnToplamNetStokSevkveEmir
            // 
            gridColumnToplamNetStokSevkveEmir.Caption = "Toplam Net Rezerv ve Üretim Sonrası";
            gridColumnToplamNetStokSevkveEmir.DisplayFormat.FormatString = "N2";
            gridColumnToplamNetStokSevkveEmir.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumnToplamNetStokSevkveEmir.FieldName = "gridColumnToplamNetStokSevkveEmir";
            gridColumnToplamNetStokSevkveEmir.Name = "gridColumnToplamNetStokSevkveEmir";
            gridColumnToplamNetStokSevkveEmir.UnboundDataType = typeof(decimal);
            gridColumnToplamNetStokSevkveEmir.UnboundExpression = "Iif(IsNullOrEmpty([Bakiye]), 0, [Bakiye]) + Iif(IsNullOrEmpty([UretimEmirleri]), 0, [UretimEmirleri]) - Iif(IsNullOrEmpty([RezerveMiktar]), 0, [RezerveMiktar])";
            gridColumnToplamNetStokSevkveEmir.Visible = true;
            gridColumnToplamNetStokSevkveEmir.VisibleIndex = 52;
            // 
            // gridColumn36
            // 
            gridColumn36.Caption = "Uretici Kodu";
            gridColumn36.FieldName = "UreticiKodu";
            gridColumn36.Name = "gridColumn36";
            gridColumn36.Visible = true;
            gridColumn36.VisibleIndex = 53;
            // 
            // gridColumn51
            // 
            gridColumn51.Caption = "Hizmet Tutarı Kdv Dahil";
            gridColumn51.DisplayFormat.FormatString = "N2";
            gridColumn51.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn51.FieldName = "HizmetTutariKdvli";
            gridColumn51.Name = "gridColumn51";
            gridColumn51.Visible = true;
            gridColumn51.VisibleIndex = 54;
            // 
            // gridColumn52
            // 
            gridColumn52.Caption = "Tedarik Türü";
            gridColumn52.FieldName = "TedarikTuruYazi";
            gridColumn52.Name = "gridColumn52";
            gridColumn52.Visible = true;
            gridColumn52.VisibleIndex = 55;
            // 
            // gridColumn53
            // 
            gridColumn53.Caption = "Hks Urun Cinsi";
            gridColumn53.FieldName = "HksUrunCinsi";
            gridColumn53.Name = "gridColumn53";
            gridColumn53.Visible = true;
            gridColumn53.VisibleIndex = 56;
            // 
            // gridColumn54
            // 
            gridColumn54.Caption = "Sabit Fiyat 1";
            gridColumn54.DisplayFormat.FormatString = "N3";
            gridColumn54.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn54.FieldName = "FiyatS1";
            gridColumn54.Name = "gridColumn54";
            gridColumn54.Visible = true;
            gridColumn54.VisibleIndex = 57;
            // 
            // gridColumn55
            // 
            gridColumn55.Caption = "Sabit Fiyat 2";
            gridColumn55.DisplayFormat.FormatString = "N3";
            gridColumn55.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn55.FieldName = "FiyatS2";
            gridColumn55.Name = "gridColumn55";
            gridColumn55.Visible = true;
            gridColumn55.VisibleIndex = 58;
            // 
            // gridColumn56
            // 
            gridColumn56.Caption = "Sabit Fiyat 3";
            gridColumn56.DisplayFormat.FormatString = "N3";
            gridColumn56.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn56.FieldName = "FiyatS3";
            gridColumn56.Name = "gridColumn56";
            gridColumn56.Visible = true;
            gridColumn56.VisibleIndex = 59;
            // 
            // gridColumn57
            // 
            gridColumn57.Caption = "Sabit Fiyat Alış 1";
            gridColumn57.DisplayFormat.FormatString = "N3";
            gridColumn57.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn57.FieldName = "FiyatA1";
            gridColumn57.Name = "gridColumn57";
            gridColumn57.Visible = true;
            gridColumn57.VisibleIndex = 60;
            // 
            // gridColumn58
            // 
            gridColumn58.Caption = "Sabit Fiyat Alış 2";
            gridColumn58.DisplayFormat.FormatString = "N3";
            gridColumn58.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn58.FieldName = "FiyatA2";
            gridColumn58.Name = "gridColumn58";
            gridColumn58.Visible = true;
            gridColumn58.VisibleIndex = 61;
            // 
            // gridColumn59
            // 
            gridColumn59.Caption = "Sabit Fiyat Alış 3";
            gridColumn59.DisplayFormat.FormatString = "N3";
            gridColumn59.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn59.FieldName = "FiyatA3";
            gridColumn59.Name = "gridColumn59";
            gridColumn59.Visible = true;
            gridColumn59.VisibleIndex = 62;
            // 
            // gridColumn60
            // 
            gridColumn60.Caption = "Sabit Fiyat Maliyet 1";
            gridColumn60.DisplayFormat.FormatString = "N3";
            gridColumn60.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn60.FieldName = "FiyatM1";
            gridColumn60.Name = "gridColumn60";
            gridColumn60.Visible = true;
            gridColumn60.VisibleIndex = 63;
            // 
            // gridColumn61
            // 
            gridColumn61.Caption = "YetkiKodu";
            gridColumn61.FieldName = "YetkiKodu";
            gridColumn61.Name = "gridColumn61";
            gridColumn61.Visible = true;
            gridColumn61.VisibleIndex = 64;
            // 
            // gridColumn62
            // 
            gridColumn62.Caption = "Marka";
            gridColumn62.FieldName = "Marka";
            gridColumn62.Name = "gridColumn62";
            gridColumn62.Visible = true;
            gridColumn62.VisibleIndex = 65;
            // 
            // gridColumnTip1
            // 
            gridColumnTip1.Caption = "Tipi1";
            gridColumnTip1.FieldName = "Tipi1";
            gridColumnTip1.Name = "gridColumnTip1";
            gridColumnTip1.Visible = true;
            gridColumnTip1.VisibleIndex = 66;
            // 
            // gridColumnTip2
            // 
            gridColumnTip2.Caption = "Tipi2";
            gridColumnTip2.FieldName = "Tipi2";
            gridColumnTip2.Name = "gridColumnTip2";
            gridColumnTip2.Visible = true;
            gridColumnTip2.VisibleIndex = 67;
            // 
            // gridColumnTip3
            // 
            gridColumnTip3.Caption = "Tipi3";
            gridColumnTip3.FieldName = "Tipi3";
            gridColumnTip3.Name = "gridColumnTip3";
            gridColumnTip3.Visible = true;
            gridColumnTip3.VisibleIndex = 68;
            // 
            // gridColumnTip4
            // 
            gridColumnTip4.Caption = "Tipi4";
            gridColumnTip4.FieldName = "Tipi4";
            gridColumnTip4.Name = "gridColumnTip4";
            gridColumnTip4.Visible = true;
            gridColumnTip4.VisibleIndex = 69;
            // 
            // gridColumnTip5
            // 
            gridColumnTip5.Caption = "Tipi5";
            gridColumnTip5.FieldName = "Tipi5";
            gridColumnTip5.Name = "gridColumnTip5";
            gridColumnTip5.Visible = true;
            gridColumnTip5.VisibleIndex = 70;
            // 
            // gridColumnEkAlan1
            // 
            gridColumnEkAlan1.Caption = "EkAlan1";
            gridColumnEkAlan1.FieldName = "EkAlan1";
            gridColumnEkAlan1.Name = "gridColumnEkAlan1";
            gridColumnEkAlan1.Visible = true;
            gridColumnEkAlan1.VisibleIndex = 71;
            // 
            // gridColumnEkAlan2
            // 
            gridColumnEkAlan2.Caption = "EkAlan2";
            gridColumnEkAlan2.FieldName = "EkAlan2";
            gridColumnEkAlan2.Name = "gridColumnEkAlan2";
            gridColumnEkAlan2.Visible = true;
            gridColumnEkAlan2.VisibleIndex = 72;
            // 
            // gridColumnEkAlan3
            // 
            gridColumnEkAlan3.Caption = "EkAlan3";
            gridColumnEkAlan3.FieldName = "EkAlan3";
            gridColumnEkAlan3.Name = "gridColumnEkAlan3";
            gridColumnEkAlan3.Visible = true;
            gridColumnEkAlan3.VisibleIndex = 73;
            // 
            // gridColumnEkAlan4
            // 
            gridColumnEkAlan4.Caption = "EkAlan4";
            gridColumnEkAlan4.FieldName = "EkAlan4";
            gridColumnEkAlan4.Name = "gridColumnEkAlan4";
            gridColumnEkAlan4.Visible = true;
            gridColumnEkAlan4.VisibleIndex = 74;
            // 
            // gridColumnEkAlan5
            // 
            gridColumnEkAlan5.Caption = "EkAlan5";
            gridColumnEkAlan5.FieldName = "EkAlan5";
            gridColumnEkAlan5.Name = "gridColumnEkAlan5";
            gridColumnEkAlan5.Visible = true;
            gridColumnEkAlan5.VisibleIndex = 75;
            // 
            // repositoryItemComboBox1
            // 
            repositoryItemComboBox1.AutoHeight = false;
            repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // buttonSecveKapat
            // 
            buttonSecveKapat.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSecveKapat.Location = new Point(104, 655);
            buttonSecveKapat.Name = "buttonSecveKapat";
            buttonSecveKapat.Size = new Size(84, 29);
            buttonSecveKapat.TabIndex = 0;
            buttonSecveKapat.Text = "Seç";
            buttonSecveKapat.UseVisualStyleBackColor = true;
            buttonSecveKapat.Visible = false;
            buttonSecveKapat.Click += new EventHandler(buttonSecveKapat_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(groupControl1);
            splitContainer1.Panel1MinSize = 51;
            splitContainer1.Panel2.Controls.Add(spinEditKopyaSayisi);
            splitContainer1.Panel2.Controls.Add(labelControl1);
            splitContainer1.Panel2.Controls.Add(labelControlZamanKontrol);
            splitContainer1.Panel2.Controls.Add(pictureBoxUrunResmi);
            splitContainer1.Panel2.Controls.Add(navBarControl1);
            splitContainer1.Panel2.Paint += new PaintEventHandler(splitContainer1_Panel2_Paint);
            splitContainer1.Size = new Size(192, 687);
            splitContainer1.SplitterDistance = 81;
            splitContainer1.TabIndex = 3;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(comboBoxEditOzelRehber);
            groupControl1.Controls.Add(comboBoxEditDurumu);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(192, 81);
            groupControl1.TabIndex = 3;
            groupControl1.Text = "Durumu";
            // 
            // comboBoxEditOzelRehber
            // 
            comboBoxEditOzelRehber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxEditOzelRehber.EditValue = "Performans";
            comboBoxEditOzelRehber.Location = new Point(5, 55);
            comboBoxEditOzelRehber.Name = "comboBoxEditOzelRehber";
            comboBoxEditOzelRehber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditOzelRehber.Properties.ContextMenuStrip = contextMenuStripOzelRehber;
            comboBoxEditOzelRehber.Properties.Items.AddRange(new object[] { "Standart Öndeğer", "Performans" });
            comboBoxEditOzelRehber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEditOzelRehber.Size = new Size(182, 20);
            comboBoxEditOzelRehber.TabIndex = 1;
            comboBoxEditOzelRehber.SelectedIndexChanged += new EventHandler(comboBoxEditOzelRehber_SelectedIndexChanged);
            comboBoxEditOzelRehber.Enter += new EventHandler(comboBoxEditOzelRehber_Enter);
            // 
            // contextMenuStripOzelRehber
            // 
            contextMenuStripOzelRehber.Items.AddRange(new ToolStripItem[] { rehberDüzenleToolStripMenuItem, görünümüKaydetToolStripMenuItem });
            contextMenuStripOzelRehber.Name = "contextMenuStripOzelRehber";
            contextMenuStripOzelRehber.Size = new Size(172, 48);
            // 
            // rehberDüzenleToolStripMenuItem
            // 
            rehberDüzenleToolStripMenuItem.Name = "rehberDüzenleToolStripMenuItem";
            rehberDüzenleToolStripMenuItem.Size = new Size(171, 22);
            rehberDüzenleToolStripMenuItem.Text = "Rehber Düzenle";
            rehberDüzenleToolStripMenuItem.Click += new EventHandler(rehberDüzenleToolStripMenuItem_Click);
            // 
            // görünümüKaydetToolStripMenuItem
            // 
            görünümüKaydetToolStripMenuItem.Name = "görünümüKaydetToolStripMenuItem";
            görünümüKaydetToolStripMenuItem.Size = new Size(171, 22);
            görünümüKaydetToolStripMenuItem.Text = "Görünümü Kaydet";
            görünümüKaydetToolStripMenuItem.Click += new EventHandler(görünümüKaydetToolStripMenuItem_Click);
            // 
            // comboBoxEditDurumu
            // 
            comboBoxEditDurumu.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxEditDurumu.EditValue = "Aktif";
            comboBoxEditDurumu.Location = new Point(5, 24);
            comboBoxEditDurumu.Name = "comboBoxEditDurumu";
            comboBoxEditDurumu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditDurumu.Properties.Items.AddRange(new object[] { "Hepsi", "Aktif", "Pasif" });
            comboBoxEditDurumu.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEditDurumu.Size = new Size(182, 20);
            comboBoxEditDurumu.TabIndex = 0;
            comboBoxEditDurumu.ToolTip = "Malzemelerin Aktif Pasif Durumları ";
            comboBoxEditDurumu.SelectedIndexChanged += new EventHandler(comboBoxEditDurumu_SelectedIndexChanged);
            // 
            // labelControlZamanKontrol
            // 
            labelControlZamanKontrol.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelControlZamanKontrol.Location = new Point(5, 551);
            labelControlZamanKontrol.Name = "labelControlZamanKontrol";
            labelControlZamanKontrol.Size = new Size(94, 13);
            labelControlZamanKontrol.TabIndex = 10;
            labelControlZamanKontrol.Text = "Performans Değer :";
            // 
            // pictureBoxUrunResmi
            // 
            pictureBoxUrunResmi.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pictureBoxUrunResmi.BackColor = Color.FromArgb(224, 224, 224);
            pictureBoxUrunResmi.Location = new Point(3, 415);
            pictureBoxUrunResmi.Name = "pictureBoxUrunResmi";
            pictureBoxUrunResmi.Size = new Size(184, 132);
            pictureBoxUrunResmi.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxUrunResmi.TabIndex = 9;
            pictureBoxUrunResmi.TabStop = false;
            // 
            // navBarControl1
            // 
            navBarControl1.ActiveGroup = navBarGroupDiger;
            navBarControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            navBarControl1.Groups.AddRange(new NavBarGroup[] { navBarGroupDiger });
            navBarControl1.Items.AddRange(new NavBarItem[] {
                navBarItemYazdir,
                navBarItemExcel,
                navBarItemPdfKaydet,
                navBarItem6,
                navBarItem1,
                navBarItem2,
                navBarItemTopluHizlietkietyaz });
            navBarControl1.LargeImages = ımageList1;
            navBarControl1.Location = new Point(0, 0);
            navBarControl1.Name = "navBarControl1";
            navBarControl1.OptionsNavPane.ExpandedWidth = 189;
            navBarControl1.Size = new Size(189, 296);
            navBarControl1.SmallImages = ımageList1;
            navBarControl1.StoreDefaultPaintStyleName = true;
            navBarControl1.TabIndex = 0;
            navBarControl1.Text = "navBarControl1";
            // 
            // navBarGroupDiger
            // 
            navBarGroupDiger.Caption = "Diğer";
            navBarGroupDiger.Expanded = true;
            navBarGroupDiger.ItemLinks.AddRange(new NavBarItemLink[] {
                new NavBarItemLink(navBarItemExcel),
                new NavBarItemLink(navBarItemPdfKaydet),
                new NavBarItemLink(navBarItemYazdir),
                new NavBarItemLink(navBarItem1),
                new NavBarItemLink(navBarItem2),
                new NavBarItemLink(navBarItemTopluHizlietkietyaz) });
            navBarGroupDiger.Name = "navBarGroupDiger";
            // 
            // navBarItemExcel
            // 
            navBarItemExcel.Caption = "Excel Xlsx 2010 Kaydet";
            navBarItemExcel.ImageOptions.LargeImageIndex = 11;
            navBarItemExcel.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemExcel.ImageOptions.SmallImage");
            navBarItemExcel.ImageOptions.SmallImageIndex = 11;
            navBarItemExcel.Name = "navBarItemExcel";
            navBarItemExcel.LinkClicked += new NavBarLinkEventHandler(navBarItemExcel_LinkClicked);
            // 
            // navBarItemPdfKaydet
            // 
            navBarItemPdfKaydet.Caption = "Pdf Dosyası Kaydet";
            navBarItemPdfKaydet.ImageOptions.LargeImageIndex = 13;
            navBarItemPdfKaydet.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemPdfKaydet.ImageOptions.SmallImage");
            navBarItemPdfKaydet.ImageOptions.SmallImageIndex = 13;
            navBarItemPdfKaydet.Name = "navBarItemPdfKaydet";
            navBarItemPdfKaydet.LinkClicked += new NavBarLinkEventHandler(navBarItemPdfKaydet_LinkClicked);
            // 
            // navBarItemYazdir
            // 
            navBarItemYazdir.Caption = "Listeyi Yazdır";
            navBarItemYazdir.ImageOptions.LargeImageIndex = 12;
            navBarItemYazdir.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemYazdir.ImageOptions.SmallImage");
            navBarItemYazdir.ImageOptions.SmallImageIndex = 12;
            navBarItemYazdir.Name = "navBarItemYazdir";
            navBarItemYazdir.LinkClicked += new NavBarLinkEventHandler(navBarItemYazdir_LinkClicked);
            // 
            // navBarItem1
            // 
            navBarItem1.Caption = "Etiket Yaz";
            navBarItem1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("navBarItem1.ImageOptions.SvgImage");
            navBarItem1.Name = "navBarItem1";
            navBarItem1.LinkClicked += new NavBarLinkEventHandler(navBarItem1_LinkClicked);
            // 
            // navBarItem2
            // 
            navBarItem2.Caption = "Hızlı Etiket Yaz";
            navBarItem2.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("navBarItem2.ImageOptions.SvgImage");
            navBarItem2.Name = "navBarItem2";
            navBarItem2.LinkClicked += new NavBarLinkEventHandler(navBarItem2_LinkClicked);
            // 
            // navBarItemTopluHizlietkietyaz
            // 
            navBarItemTopluHizlietkietyaz.Caption = "Toplu Seçilen Etiket Yaz";
            navBarItemTopluHizlietkietyaz.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("navBarItemTopluHizlietkietyaz.ImageOptions.SvgImage");
            navBarItemTopluHizlietkietyaz.Name = "navBarItemTopluHizlietkietyaz";
            navBarItemTopluHizlietkietyaz.LinkClicked += new NavBarLinkEventHandler(navBarItemTopluHizlietkietyaz_LinkClicked);
            // 
            // navBarItem6
            // 
            navBarItem6.Caption = "Html Dosya Kaydet";
            navBarItem6.ImageOptions.SmallImageIndex = 13;
            navBarItem6.Name = "navBarItem6";
            // 
            // toolTip1
            // 
            toolTip1.ToolTipTitle = "Bilgi Paneli";
            // 
            // spinEditKopyaSayisi
            // 
            spinEditKopyaSayisi.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditKopyaSayisi.Location = new Point(17, 318);
            spinEditKopyaSayisi.Name = "spinEditKopyaSayisi";
            spinEditKopyaSayisi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditKopyaSayisi.Properties.MaskSettings.Set("mask", "f0");
            spinEditKopyaSayisi.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            spinEditKopyaSayisi.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditKopyaSayisi.Size = new Size(60, 20);
            spinEditKopyaSayisi.TabIndex = 13;
            spinEditKopyaSayisi.EditValueChanged += new EventHandler(spinEditKopyaSayisi_EditValueChanged);
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(17, 302);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(90, 13);
            labelControl1.TabIndex = 12;
            labelControl1.Text = "Etiket Kopya Sayısı";
            // 
            // FormMalzemeler
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1201, 687);
            Controls.Add(splitContainer2);
            Name = "FormMalzemeler";
            Text = "Malzeme Kartları";
            FormClosing += new FormClosingEventHandler(FormCariler_FormClosing);
            Load += new EventHandler(FormCariler_Load);
            KeyDown += new KeyEventHandler(FormMalzemeler_KeyDown);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl1.Panel1).EndInit();
            splitContainerControl1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl1.Panel2).EndInit();
            splitContainerControl1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)treeListSinifAgaci).EndInit();
            ((ISupportInitialize)gridControlListe).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)gridViewliste).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)repositoryItemComboBox1).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)comboBoxEditOzelRehber.Properties).EndInit();
            contextMenuStripOzelRehber.ResumeLayout(false);
            ((ISupportInitialize)comboBoxEditDurumu.Properties).EndInit();
            ((ISupportInitialize)pictureBoxUrunResmi).EndInit();
            ((ISupportInitialize)navBarControl1).EndInit();
            ((ISupportInitialize)spinEditKopyaSayisi.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Nav bar items use their LargeImageIndex values (11 Excel, 12 printer, 13 PDF) as
        /// positions in this list. Changing the order of the image keys changes which icon each
        /// item shows.
        /// </summary>
        private ImageList ımageList1;

        /// <summary>
        /// F5 is bound to this grid context menu item as its shortcut key.
        /// </summary>
        private ToolStripMenuItem yenileToolStripMenuItem;

        /// <summary>
        /// Panel2, the right-hand action panel, is fixed. When the form is resized, only the left
        /// side holding the tree and grid grows or shrinks.
        /// </summary>
        private SplitContainer splitContainer2;

        private GroupBox groupBox1;

        /// <summary>
        /// The class tree starts at 214 pixels wide on the left, and the material grid fills the
        /// rest.
        /// </summary>
        private SplitContainerControl splitContainerControl1;

        /// <summary>
        /// The tree is read-only. Only the Adi column is visible, while the ID and ParentID columns
        /// stay hidden. A change of the focused node is passed to
        /// treeListSinifAgaci_FocusedNodeChanged.
        /// </summary>
        private TreeList treeListSinifAgaci;

        /// <summary>
        /// The grid's right-click menu is contextMenuStrip1. The embedded navigator shows only its
        /// browsing buttons, because Append, Edit, Remove, EndEdit and CancelEdit are hidden.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlListe;

        /// <summary>
        /// Editable is false, so the user cannot change cells. Multi-selection, an auto filter row
        /// and a footer are enabled. ColumnAutoWidth is false, so the view keeps the set column
        /// widths and scrolls horizontally.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewliste;

        private ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// The button starts hidden and is anchored to the bottom-right corner of its panel.
        /// </summary>
        private Button buttonSecveKapat;

        /// <summary>
        /// The panel is split horizontally, and its top part is fixed with a minimum height of 51.
        /// The top holds the two filter combos. The bottom holds the nav bar, the copy count, the
        /// picture and the performance label.
        /// </summary>
        private SplitContainer splitContainer1;

        private GroupControl groupControl1;

        /// <summary>
        /// Text entry is disabled, so only "Standart Öndeğer" or "Performans" can be chosen, and
        /// "Performans" is the initial value. Right-clicking opens contextMenuStripOzelRehber.
        /// </summary>
        private ComboBoxEdit comboBoxEditOzelRehber;

        /// <summary>
        /// Text entry is disabled, so only "Hepsi", "Aktif" or "Pasif" can be selected, and "Aktif"
        /// is the starting value.
        /// </summary>
        private ComboBoxEdit comboBoxEditDurumu;

        /// <summary>
        /// The single group "Diğer" is expanded and active. It links the Excel, PDF and print items
        /// plus three label-printing items.
        /// </summary>
        private NavBarControl navBarControl1;

        private NavBarGroup navBarGroupDiger;

        private NavBarItem navBarItemExcel;

        private NavBarItem navBarItemPdfKaydet;

        private NavBarItem navBarItemYazdir;

        private ToolStripMenuItem rehberDüzenleToolStripMenuItem;

        private ToolStripMenuItem görünümüKaydetToolStripMenuItem;

        /// <summary>
        /// The menu holds two items, "Rehber Düzenle" and "Görünümü Kaydet", each wired to its own
        /// click handler.
        /// </summary>
        private ContextMenuStrip contextMenuStripOzelRehber;

        private FormAssistant formAssistant1;

        private ToolTip toolTip1;

        /// <summary>
        /// Zoom mode scales the image to fit the box while keeping its aspect ratio.
        /// </summary>
        private PictureBox pictureBoxUrunResmi;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;

        /// <summary>
        /// The column is bound to the Bakiye field. All four unbound stock columns use Bakiye as
        /// their starting value and treat a null Bakiye as 0.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnstok;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;

        /// <summary>
        /// The Aktif field is shown under the caption "Durumu" through repositoryItemCheckEdit1, so
        /// it appears as a check box.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;

        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSatisFiyati;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAlisFiyati;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKdvliSatisFiyati;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKdvliAlisFiyati;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye2;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye3;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye4;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye5;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye6;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye7;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye8;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye9;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBakiye10;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn29;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn30;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonAlisFiyati;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn33;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn34;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn37;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmanetMiktar;

        /// <summary>
        /// The value is Bakiye minus EmanetMiktar, with a null in either field counted as 0. For
        /// example, Bakiye 50 and EmanetMiktar null gives 50.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmanetSonuStok;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRezerveMiktar;

        /// <summary>
        /// The unbound decimal is Bakiye minus RezerveMiktar, with a null or empty value counted as
        /// 0. For example, 100 and 30 gives 70, and null and 5 gives -5.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRezerveSonuMiktar;

        private TreeListColumn treeListColumn1;

        private TreeListColumn treeListColumn2;

        private TreeListColumn treeListColumn3;

        private BindingSource bindingSource1;

        /// <summary>
        /// The spin editor starts at 1 and is limited to 1–999. Its "f0" mask allows whole numbers
        /// only.
        /// </summary>
        private SpinEdit spinEditKopyaSayisi;

        private LabelControl labelControl1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn35;

        private RepositoryItemComboBox repositoryItemComboBox1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn32;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn36;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUretimEmirleri;

        /// <summary>
        /// The value is Bakiye plus UretimEmirleri, with nulls counted as 0. For example, Bakiye 40
        /// and UretimEmirleri 25 gives 65.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUEmirSonuStok;

        /// <summary>
        /// The value is Bakiye plus UretimEmirleri minus RezerveMiktar, with nulls counted as 0.
        /// For example, 100 + 20 − 30 gives 90.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToplamNetStokSevkveEmir;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn38;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn39;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn40;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn41;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn42;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn43;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn44;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn45;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn46;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn47;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn48;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn49;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn50;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn51;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn52;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn53;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn54;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn55;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn56;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn57;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn58;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn59;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn60;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn61;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn62;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTip1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTip2;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTip3;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTip4;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTip5;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEkAlan1;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEkAlan2;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEkAlan3;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEkAlan4;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEkAlan5;

        /// <summary>
        /// The label is anchored to the bottom-left corner and starts with the text "Performans
        /// Değer :".
        /// </summary>
        private LabelControl labelControlZamanKontrol;

        private ToolStripMenuItem toolStripMenuItemExcel15FormatindaKaydet;

        private ToolStripMenuItem toolStripMenuItemPDFOlarakKaydet;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem kullanıcıKayıtBilgisiToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripMenuItem rehberDüzeniSıfırlaToolStripMenuItem;

        private NavBarItem navBarItem1;

        private NavBarItem navBarItem6;

        private ToolStripMenuItem etiketYazdırmaToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator5;

        private ToolStripMenuItem kullanıcıyaGönderToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator6;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSonUretimdenGirisFiyati;

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31qetet;

        private ToolStripMenuItem listeyiKaydetToolStripMenuItem;

        private ToolStripMenuItem kaydetPdfToolStripMenuItem;

        private ToolStripMenuItem listeyiYazdırToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator8;

        private ToolStripMenuItem kullaımdaAktifToolStripMenuItem;

        private ToolStripMenuItem kullanımDışıPasifYapToolStripMenuItem;

        private ToolStripMenuItem hızlıEtiketVeBarkodYazdırmaToolStripMenuItem;

        private NavBarItem navBarItemTopluHizlietkietyaz;

        private NavBarItem navBarItem2;
    }
}

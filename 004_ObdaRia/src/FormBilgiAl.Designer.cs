using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ObdaRia
{
    partial class FormBilgiAl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBilgiAl));
            this.simpleButtonBilgiAl = new DevExpress.XtraEditors.SimpleButton();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.backgroundWorkerBilgiAl = new System.ComponentModel.BackgroundWorker();
            this.checkEditSadecedegisenler = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTemizBilgiAl = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlBilgiAlAciklama = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBilgiAlSecenek = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSadecedegisenler.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTemizBilgiAl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonBilgiAl
            // 
            this.simpleButtonBilgiAl.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButtonBilgiAl.ImageOptions.SvgImage")));
            this.simpleButtonBilgiAl.Location = new System.Drawing.Point(12, 12);
            this.simpleButtonBilgiAl.Name = "simpleButtonBilgiAl";
            this.simpleButtonBilgiAl.Size = new System.Drawing.Size(134, 70);
            this.simpleButtonBilgiAl.TabIndex = 0;
            this.simpleButtonBilgiAl.Text = "Bilgi Al";
            this.simpleButtonBilgiAl.Click += new System.EventHandler(this.simpleButtonBilgiAl_Click);
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(152, 64);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(467, 18);
            this.marqueeProgressBarControl1.TabIndex = 1;
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(12, 88);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(607, 440);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Kon";
            this.gridColumn1.FieldName = "Konu";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 149;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Detay";
            this.gridColumn2.FieldName = "Detay";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 490;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton2.ImageOptions.SvgImage")));
            this.simpleButton2.Location = new System.Drawing.Point(529, 534);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(90, 36);
            this.simpleButton2.TabIndex = 0;
            this.simpleButton2.Text = "Kapat";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // backgroundWorkerBilgiAl
            // 
            this.backgroundWorkerBilgiAl.WorkerReportsProgress = true;
            this.backgroundWorkerBilgiAl.WorkerSupportsCancellation = true;
            this.backgroundWorkerBilgiAl.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerBilgiAl_DoWork);
            this.backgroundWorkerBilgiAl.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerBilgiAl_RunWorkerCompleted);
            // 
            // checkEditSadecedegisenler
            // 
            this.checkEditSadecedegisenler.EditValue = true;
            this.checkEditSadecedegisenler.Location = new System.Drawing.Point(152, 26);
            this.checkEditSadecedegisenler.Name = "checkEditSadecedegisenler";
            this.checkEditSadecedegisenler.Properties.Caption = "Sadece Değişenleri Al";
            this.checkEditSadecedegisenler.Size = new System.Drawing.Size(212, 20);
            this.checkEditSadecedegisenler.TabIndex = 3;
            // 
            // checkEditTemizBilgiAl
            // 
            this.checkEditTemizBilgiAl.EditValue = false;
            this.checkEditTemizBilgiAl.Location = new System.Drawing.Point(370, 26);
            this.checkEditTemizBilgiAl.Name = "checkEditTemizBilgiAl";
            this.checkEditTemizBilgiAl.Properties.Caption = "Temiz Bilgi Al";
            this.checkEditTemizBilgiAl.Size = new System.Drawing.Size(212, 20);
            this.checkEditTemizBilgiAl.TabIndex = 4;
            // 
            // labelControlBilgiAlAciklama
            // 
            this.labelControlBilgiAlAciklama.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControlBilgiAlAciklama.Appearance.Options.UseFont = true;
            this.labelControlBilgiAlAciklama.Location = new System.Drawing.Point(152, 9);
            this.labelControlBilgiAlAciklama.Name = "labelControlBilgiAlAciklama";
            this.labelControlBilgiAlAciklama.Size = new System.Drawing.Size(420, 13);
            this.labelControlBilgiAlAciklama.TabIndex = 5;
            this.labelControlBilgiAlAciklama.Text = "Buradaki Bilgi Al işlemi, merkezdeki güncel ürün/fiyat/ödeme verilerini markete aktarır.";
            // 
            // labelControlBilgiAlSecenek
            // 
            this.labelControlBilgiAlSecenek.Location = new System.Drawing.Point(152, 46);
            this.labelControlBilgiAlSecenek.Name = "labelControlBilgiAlSecenek";
            this.labelControlBilgiAlSecenek.Size = new System.Drawing.Size(428, 13);
            this.labelControlBilgiAlSecenek.TabIndex = 6;
            this.labelControlBilgiAlSecenek.Text = "Sadece Değişenleri Al: Son değişen kayıtları hızlıca günceller.";
            // 
            // FormBilgiAl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 581);
            this.Controls.Add(this.labelControlBilgiAlSecenek);
            this.Controls.Add(this.labelControlBilgiAlAciklama);
            this.Controls.Add(this.checkEditTemizBilgiAl);
            this.Controls.Add(this.checkEditSadecedegisenler);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButtonBilgiAl);
            this.Name = "FormBilgiAl";
            this.Text = "Bilgi Alma Merkez Senkronizasyonu";
            this.Load += new System.EventHandler(this.FormBilgiAl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSadecedegisenler.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTemizBilgiAl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton simpleButtonBilgiAl;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private System.ComponentModel.BackgroundWorker backgroundWorkerBilgiAl;
        private DevExpress.XtraEditors.CheckEdit checkEditSadecedegisenler;
        private DevExpress.XtraEditors.CheckEdit checkEditTemizBilgiAl;
        private DevExpress.XtraEditors.LabelControl labelControlBilgiAlAciklama;
        private DevExpress.XtraEditors.LabelControl labelControlBilgiAlSecenek;
    }
}

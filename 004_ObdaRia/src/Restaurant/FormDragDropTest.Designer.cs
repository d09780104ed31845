namespace ObdaRia.Restaurant
{
    partial class FormDragDropTest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObdaRia.Restaurant.FormDragDropTest));
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAl = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSat = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.AllowDrop = true;
            this.simpleButton1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.ImageOptions.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(131, 12);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(126, 99);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "malzeme";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton1.DragDrop += new System.Windows.Forms.DragEventHandler(this.simpleButton1_DragDrop);
            this.simpleButton1.DragOver += new System.Windows.Forms.DragEventHandler(this.simpleButton1_DragOver);
            // 
            // simpleButtonAl
            // 
            this.simpleButtonAl.AllowDrop = true;
            this.simpleButtonAl.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonAl.ImageOptions.Image")));
            this.simpleButtonAl.Location = new System.Drawing.Point(37, 143);
            this.simpleButtonAl.Name = "simpleButtonAl";
            this.simpleButtonAl.Size = new System.Drawing.Size(126, 99);
            this.simpleButtonAl.TabIndex = 0;
            this.simpleButtonAl.Text = "Al";
            this.simpleButtonAl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButtonAl_MouseDown);
            // 
            // simpleButtonSat
            // 
            this.simpleButtonSat.AllowDrop = true;
            this.simpleButtonSat.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonSat.ImageOptions.Image")));
            this.simpleButtonSat.Location = new System.Drawing.Point(214, 143);
            this.simpleButtonSat.Name = "simpleButtonSat";
            this.simpleButtonSat.Size = new System.Drawing.Size(126, 99);
            this.simpleButtonSat.TabIndex = 0;
            this.simpleButtonSat.Text = "Sat";
            this.simpleButtonSat.Click += new System.EventHandler(this.simpleButtonSat_Click);
            this.simpleButtonSat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simpleButtonSat_MouseDown);
            // 
            // FormDragDropTest
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 331);
            this.Controls.Add(this.simpleButtonSat);
            this.Controls.Add(this.simpleButtonAl);
            this.Controls.Add(this.simpleButton1);
            this.Name = "FormDragDropTest";
            this.Text = "FormDragDropTest";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSat;
    }
}

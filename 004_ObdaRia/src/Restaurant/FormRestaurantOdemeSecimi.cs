/*
 * Shows a modal payment-type picker and returns the picked payment code as an integer. A static
 * entry point builds a fresh form, shows, hides and moves buttons, runs ShowDialog and returns the
 * code stored by the clicked button. Codes 1, 2, 4 and 5 come from the visible choice buttons, and
 * 0 means cancel, any close without OK, or an exception. ShowBox picks its buttons from the
 * InposFeatureGate flags, while ShowManualInposCloseBox always offers cash, card and a relabelled
 * mixed button. The result passes through the static field secilenOdemeTuru, so each entry point
 * resets it before showing the dialog.
 */
using System;
using System.Globalization;
using System.Threading;

namespace ObdaRia.Restaurant
{
    public class FormRestaurantOdemeSecimi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the most recently created instance; each entry point replaces it with a new form.
        /// </summary>
        private static FormRestaurantOdemeSecimi newOdemeSecimi;
        /// <summary>
        /// Static result slot shared by all instances: click handlers write it and the entry points
        /// read it after ShowDialog returns.
        /// </summary>
        private static int secilenOdemeTuru = 0;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNakit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKrediKarti;
        private DevExpress.XtraEditors.SimpleButton simpleButtonParcaliOdeme;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSerbestOdeme;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPaketKapat;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIptal;
        private DevExpress.XtraEditors.LabelControl labelControlBaslik;

        public FormRestaurantOdemeSecimi()
        {
            this.InitializeComponent();
            // Sets the UI culture of the calling thread, not only this form, to Turkish, and it
            // stays set after the dialog closes.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr");
        }

        /// <summary>
        /// Returns the chosen code, or 0 when nothing was chosen.
        /// </summary>
        public static int ShowBox()
        {
            try
            {
                newOdemeSecimi = new FormRestaurantOdemeSecimi();
                secilenOdemeTuru = 0;

                bool paymentEnabled = InposFeatureGate.IsPaymentEnabled();
                bool packageEnabled = InposFeatureGate.IsPackageEnabled();
                // Example: with payment and package both enabled, cash, card and free payment are
                // hidden, the package button shows and the compact layout below applies; with both
                // disabled, the three legacy buttons show and the package button is hidden.
                bool showLegacyPaymentButtons = !paymentEnabled;
                bool showPackageStatus = packageEnabled;
                bool showPackageClosePayment = paymentEnabled && packageEnabled;

                newOdemeSecimi.simpleButtonNakit.Visible = showLegacyPaymentButtons;
                newOdemeSecimi.simpleButtonKrediKarti.Visible = showLegacyPaymentButtons;
                newOdemeSecimi.simpleButtonSerbestOdeme.Visible = showLegacyPaymentButtons;
                // The partial-payment button is hidden on every path here, so code 3 is never
                // returned from this method.
                newOdemeSecimi.simpleButtonParcaliOdeme.Visible = false;
                newOdemeSecimi.simpleButtonPaketKapat.Visible = showPackageStatus;

                // The compact layout shrinks the form to the title, the package button and cancel;
                // setting MinimumSize and MaximumSize to Size keeps it from being resized.
                if (showPackageClosePayment)
                {
                    newOdemeSecimi.labelControlBaslik.Text = "Paket Ödeme Seçiniz";
                    newOdemeSecimi.ClientSize = new System.Drawing.Size(460, 360);
                    newOdemeSecimi.Size = new System.Drawing.Size(476, 399);
                    newOdemeSecimi.MinimumSize = newOdemeSecimi.Size;
                    newOdemeSecimi.MaximumSize = newOdemeSecimi.Size;
                    newOdemeSecimi.labelControlBaslik.Location = new System.Drawing.Point(20, 20);
                    newOdemeSecimi.labelControlBaslik.Size = new System.Drawing.Size(420, 45);
                    newOdemeSecimi.simpleButtonPaketKapat.Location = new System.Drawing.Point(105, 90);
                    newOdemeSecimi.simpleButtonPaketKapat.Size = new System.Drawing.Size(250, 110);
                    newOdemeSecimi.simpleButtonIptal.Location = new System.Drawing.Point(105, 220);
                    newOdemeSecimi.simpleButtonIptal.Size = new System.Drawing.Size(250, 60);
                }

                // Any close other than a handler that set OK, such as the window's close box,
                // yields 0.
                if (newOdemeSecimi.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    secilenOdemeTuru = 0;

                return secilenOdemeTuru;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and then swallowed, so the caller sees 0, the same
                // as a cancel.
                FormMesaj.ShowBox("Hata: " + ex.Message, ObdaRia.FormMesaj.MesajTuru.Hata);
                return 0;
            }
        }

	        /// <summary>
	        /// Follows the same flow as ShowBox but ignores the feature flags; the free-payment
	        /// button, relabelled as mixed cash plus card, still returns 4 and still goes through
	        /// its permission check.
	        /// </summary>
	        public static int ShowManualInposCloseBox()
	        {
	            try
	            {
	                newOdemeSecimi = new FormRestaurantOdemeSecimi();
	                secilenOdemeTuru = 0;

	                newOdemeSecimi.labelControlBaslik.Text = "TSM Manuel Kapatma Ödeme Tipi";
	                newOdemeSecimi.simpleButtonNakit.Visible = true;
	                newOdemeSecimi.simpleButtonKrediKarti.Visible = true;
	                newOdemeSecimi.simpleButtonParcaliOdeme.Visible = false;
	                newOdemeSecimi.simpleButtonSerbestOdeme.Visible = true;
	                newOdemeSecimi.simpleButtonSerbestOdeme.Text = "Karma" + Environment.NewLine + "Nakit + Kart";
	                newOdemeSecimi.simpleButtonPaketKapat.Visible = false;
	                newOdemeSecimi.ClientSize = new System.Drawing.Size(699, 610);
	                newOdemeSecimi.Size = new System.Drawing.Size(715, 649);
	                newOdemeSecimi.MinimumSize = newOdemeSecimi.Size;
	                newOdemeSecimi.MaximumSize = newOdemeSecimi.Size;
	                // Moves the buttons down from their designer positions, e.g. y 91 to 105, to
	                // leave room under the title; cancel ends at y 465 inside the 610-high client
	                // area.
	                newOdemeSecimi.simpleButtonNakit.Location = new System.Drawing.Point(74, 105);
	                newOdemeSecimi.simpleButtonKrediKarti.Location = new System.Drawing.Point(365, 105);
	                newOdemeSecimi.simpleButtonSerbestOdeme.Location = new System.Drawing.Point(224, 285);
	                newOdemeSecimi.simpleButtonIptal.Location = new System.Drawing.Point(214, 465);

	                if (newOdemeSecimi.ShowDialog() != System.Windows.Forms.DialogResult.OK)
	                    secilenOdemeTuru = 0;

	                return secilenOdemeTuru;
	            }
	            catch (Exception ex)
	            {
	                FormMesaj.ShowBox("Hata: " + ex.Message, ObdaRia.FormMesaj.MesajTuru.Hata);
	                return 0;
	            }
	        }

        /// <summary>
        /// Each choice handler stores its code, sets OK and closes the form, which ends the
        /// ShowDialog call in the entry point.
        /// </summary>
        private void simpleButtonNakit_Click(object sender, EventArgs e)
        {
            secilenOdemeTuru = 1;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void simpleButtonKrediKarti_Click(object sender, EventArgs e)
        {
            secilenOdemeTuru = 2;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void simpleButtonParcaliOdeme_Click(object sender, EventArgs e)
        {
            secilenOdemeTuru = 3;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void simpleButtonSerbestOdeme_Click(object sender, EventArgs e)
        {
            // Admins pass; other users need FastSellRestaurantAdisyonKapat, and a null flag counts
            // as false. On refusal the dialog stays open and no code is stored.
            if (!FormMenu.AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                if (!FormMenu.AktifKullanici.FastSellRestaurantAdisyonKapat.GetValueOrDefault())
                {
                    FormMesaj.ShowBox("Yetkileriniz Yetersiz!", ObdaRia.FormMesaj.MesajTuru.Hata);
                    return;
                }
            }
            secilenOdemeTuru = 4;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void simpleButtonPaketKapat_Click(object sender, EventArgs e)
        {
            // Applies the same permission gate as the free-payment button before returning 5.
            if (!FormMenu.AktifKullanici.AdminYetki.GetValueOrDefault())
            {
                if (!FormMenu.AktifKullanici.FastSellRestaurantAdisyonKapat.GetValueOrDefault())
                {
                    FormMesaj.ShowBox("Yetkileriniz Yetersiz!", ObdaRia.FormMesaj.MesajTuru.Hata);
                    return;
                }
            }
            secilenOdemeTuru = 5;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            secilenOdemeTuru = 0;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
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
	        /// Builds the default 699x750 layout; both entry points then override visibility, sizes
	        /// and positions, so values set here are only starting points.
	        /// </summary>
	        private void InitializeComponent()
	        {
	            this.simpleButtonNakit = new DevExpress.XtraEditors.SimpleButton();
	            this.simpleButtonKrediKarti = new DevExpress.XtraEditors.SimpleButton();
	            this.simpleButtonParcaliOdeme = new DevExpress.XtraEditors.SimpleButton();
	            this.simpleButtonSerbestOdeme = new DevExpress.XtraEditors.SimpleButton();
	            this.simpleButtonPaketKapat = new DevExpress.XtraEditors.SimpleButton();
	            this.simpleButtonIptal = new DevExpress.XtraEditors.SimpleButton();
	            this.labelControlBaslik = new DevExpress.XtraEditors.LabelControl();
	            this.SuspendLayout();
	            // 
	            // simpleButtonNakit
	            // 
	            this.simpleButtonNakit.Appearance.BackColor = System.Drawing.Color.LightBlue;
	            this.simpleButtonNakit.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.simpleButtonNakit.Appearance.ForeColor = System.Drawing.Color.Black;
	            this.simpleButtonNakit.Appearance.Options.UseBackColor = true;
	            this.simpleButtonNakit.Appearance.Options.UseFont = true;
	            this.simpleButtonNakit.Appearance.Options.UseForeColor = true;
	            this.simpleButtonNakit.Location = new System.Drawing.Point(74, 91);
	            this.simpleButtonNakit.Margin = new System.Windows.Forms.Padding(5);
	            this.simpleButtonNakit.Name = "simpleButtonNakit";
	            this.simpleButtonNakit.Size = new System.Drawing.Size(250, 150);
	            this.simpleButtonNakit.TabIndex = 0;
	            this.simpleButtonNakit.Text = "Nakit";
	            this.simpleButtonNakit.Click += new System.EventHandler(this.simpleButtonNakit_Click);
	            // 
	            // simpleButtonKrediKarti
	            // 
	            this.simpleButtonKrediKarti.Appearance.BackColor = System.Drawing.Color.LightBlue;
	            this.simpleButtonKrediKarti.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.simpleButtonKrediKarti.Appearance.ForeColor = System.Drawing.Color.Black;
	            this.simpleButtonKrediKarti.Appearance.Options.UseBackColor = true;
	            this.simpleButtonKrediKarti.Appearance.Options.UseFont = true;
	            this.simpleButtonKrediKarti.Appearance.Options.UseForeColor = true;
	            this.simpleButtonKrediKarti.Location = new System.Drawing.Point(365, 91);
	            this.simpleButtonKrediKarti.Margin = new System.Windows.Forms.Padding(5);
	            this.simpleButtonKrediKarti.Name = "simpleButtonKrediKarti";
	            this.simpleButtonKrediKarti.Size = new System.Drawing.Size(250, 150);
	            this.simpleButtonKrediKarti.TabIndex = 1;
	            this.simpleButtonKrediKarti.Text = "Kredi Kartı" + Environment.NewLine + "(POS)";
	            this.simpleButtonKrediKarti.Click += new System.EventHandler(this.simpleButtonKrediKarti_Click);
	            // 
	            // simpleButtonParcaliOdeme
	            // 
	            this.simpleButtonParcaliOdeme.Appearance.BackColor = System.Drawing.Color.LightBlue;
	            this.simpleButtonParcaliOdeme.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.simpleButtonParcaliOdeme.Appearance.ForeColor = System.Drawing.Color.Black;
	            this.simpleButtonParcaliOdeme.Appearance.Options.UseBackColor = true;
	            this.simpleButtonParcaliOdeme.Appearance.Options.UseFont = true;
	            this.simpleButtonParcaliOdeme.Appearance.Options.UseForeColor = true;
	            this.simpleButtonParcaliOdeme.Location = new System.Drawing.Point(214, 456);
	            this.simpleButtonParcaliOdeme.Margin = new System.Windows.Forms.Padding(5);
	            this.simpleButtonParcaliOdeme.Name = "simpleButtonParcaliOdeme";
	            this.simpleButtonParcaliOdeme.Size = new System.Drawing.Size(275, 150);
	            this.simpleButtonParcaliOdeme.TabIndex = 2;
	            this.simpleButtonParcaliOdeme.Text = "Parçalı " + Environment.NewLine + "Ödeme";
	            this.simpleButtonParcaliOdeme.Visible = false;
	            this.simpleButtonParcaliOdeme.Click += new System.EventHandler(this.simpleButtonParcaliOdeme_Click);
	            // 
	            // simpleButtonSerbestOdeme
	            // 
	            this.simpleButtonSerbestOdeme.Appearance.BackColor = System.Drawing.Color.LightBlue;
	            this.simpleButtonSerbestOdeme.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.simpleButtonSerbestOdeme.Appearance.ForeColor = System.Drawing.Color.Black;
	            this.simpleButtonSerbestOdeme.Appearance.Options.UseBackColor = true;
	            this.simpleButtonSerbestOdeme.Appearance.Options.UseFont = true;
	            this.simpleButtonSerbestOdeme.Appearance.Options.UseForeColor = true;
	            this.simpleButtonSerbestOdeme.Location = new System.Drawing.Point(365, 273);
	            this.simpleButtonSerbestOdeme.Margin = new System.Windows.Forms.Padding(5);
	            this.simpleButtonSerbestOdeme.Name = "simpleButtonSerbestOdeme";
	            this.simpleButtonSerbestOdeme.Size = new System.Drawing.Size(250, 150);
	            this.simpleButtonSerbestOdeme.TabIndex = 3;
	            this.simpleButtonSerbestOdeme.Text = "Serbest" + Environment.NewLine + "Ödeme " + Environment.NewLine + "Tamamla";
	            this.simpleButtonSerbestOdeme.Click += new System.EventHandler(this.simpleButtonSerbestOdeme_Click);
	            // 
	            // simpleButtonPaketKapat
	            // 
	            this.simpleButtonPaketKapat.Appearance.BackColor = System.Drawing.Color.LightBlue;
	            this.simpleButtonPaketKapat.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.simpleButtonPaketKapat.Appearance.ForeColor = System.Drawing.Color.Black;
	            this.simpleButtonPaketKapat.Appearance.Options.UseBackColor = true;
	            this.simpleButtonPaketKapat.Appearance.Options.UseFont = true;
	            this.simpleButtonPaketKapat.Appearance.Options.UseForeColor = true;
	            this.simpleButtonPaketKapat.Location = new System.Drawing.Point(74, 273);
	            this.simpleButtonPaketKapat.Margin = new System.Windows.Forms.Padding(5);
	            this.simpleButtonPaketKapat.Name = "simpleButtonPaketKapat";
	            this.simpleButtonPaketKapat.Size = new System.Drawing.Size(250, 150);
	            this.simpleButtonPaketKapat.TabIndex = 4;
	            this.simpleButtonPaketKapat.Text = "Paket" + Environment.NewLine + "Onl. Vb." + Environment.NewLine;
	            this.simpleButtonPaketKapat.Click += new System.EventHandler(this.simpleButtonPaketKapat_Click);
	            // 
	            // simpleButtonIptal
	            // 
	            this.simpleButtonIptal.Appearance.BackColor = System.Drawing.Color.Gray;
	            this.simpleButtonIptal.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.simpleButtonIptal.Appearance.ForeColor = System.Drawing.Color.White;
	            this.simpleButtonIptal.Appearance.Options.UseBackColor = true;
	            this.simpleButtonIptal.Appearance.Options.UseFont = true;
	            this.simpleButtonIptal.Appearance.Options.UseForeColor = true;
	            this.simpleButtonIptal.Location = new System.Drawing.Point(214, 620);
	            this.simpleButtonIptal.Margin = new System.Windows.Forms.Padding(5);
	            this.simpleButtonIptal.Name = "simpleButtonIptal";
	            this.simpleButtonIptal.Size = new System.Drawing.Size(275, 75);
	            this.simpleButtonIptal.TabIndex = 5;
	            this.simpleButtonIptal.Text = "İPTAL";
	            this.simpleButtonIptal.Click += new System.EventHandler(this.simpleButtonIptal_Click);
	            // 
	            // labelControlBaslik
	            // 
	            this.labelControlBaslik.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	            this.labelControlBaslik.Appearance.ForeColor = System.Drawing.Color.Black;
	            this.labelControlBaslik.Appearance.Options.UseFont = true;
	            this.labelControlBaslik.Appearance.Options.UseForeColor = true;
	            this.labelControlBaslik.Appearance.Options.UseTextOptions = true;
	            this.labelControlBaslik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
	            this.labelControlBaslik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
	            this.labelControlBaslik.Location = new System.Drawing.Point(14, 21);
	            this.labelControlBaslik.Margin = new System.Windows.Forms.Padding(5);
	            this.labelControlBaslik.Name = "labelControlBaslik";
	            this.labelControlBaslik.Size = new System.Drawing.Size(665, 50);
	            this.labelControlBaslik.TabIndex = 5;
	            this.labelControlBaslik.Text = "Ödeme Yöntemi Seçiniz";
	            // 
	            // FormRestaurantOdemeSecimi
	            // 
	            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
	            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	            this.ClientSize = new System.Drawing.Size(699, 750);
	            this.Controls.Add(this.labelControlBaslik);
	            this.Controls.Add(this.simpleButtonIptal);
	            this.Controls.Add(this.simpleButtonPaketKapat);
	            this.Controls.Add(this.simpleButtonSerbestOdeme);
	            this.Controls.Add(this.simpleButtonParcaliOdeme);
	            this.Controls.Add(this.simpleButtonKrediKarti);
	            this.Controls.Add(this.simpleButtonNakit);
	            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	            this.MaximizeBox = false;
	            this.MinimizeBox = false;
	            this.Name = "FormRestaurantOdemeSecimi";
	            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	            this.ResumeLayout(false);
	        }
	    }
	}

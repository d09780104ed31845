/*
 * A modal message dialog. Every public ShowBox overload fills in defaults and forwards to the full
 * overload. That overload moves the call onto the owner's UI thread when needed, builds a
 * FormMesaj, lets Hazirla set the title, colours, text, buttons and optional countdown, shows it
 * modally and returns the stored answer string. The buttons, Escape and the countdown all end in
 * Cevapla, which records the answer and closes the form. FormMessageBoxes adds a daily append-only
 * log writer and a one-line notice helper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaRia
{
	/// <summary>
	/// The program's message dialog. Every ShowBox overload ends in one modal box and returns the
	/// user's answer as text: "1" for the first button (Tamam / Evet / the caller's first caption),
	/// "2" for the second button or for closing a question without answering.
	/// </summary>
	public class FormMesaj : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The numbers are the wire codes of the admin notices ("#MT:n#"): 1=Ok, 2=Hata, 3=Soru,
		/// 4=Bilinmeyen, so a received code can be cast straight to this type.
		/// </summary>
		public enum MesajTuru
		{
			Ok = 1,
			Hata = 2,
			Soru = 3,
			Bilinmeyen = 4
		}

		/// <summary>Button layout; Tamam is a single confirmation button.</summary>
		public enum MesajTipi
		{
			Tamam
		}

		private Panel panelBaslik;

		private Label labelBaslik;

		private Panel panelMesaj;

		private TextBox textBoxMesaj;

		private FlowLayoutPanel panelButonlar;

		private Button buttonBir;

		private Button buttonIki;

		/// <summary>
		/// Ticks once a second while a countdown runs; it is stopped on every answer and on
		/// closing.
		/// </summary>
		private Timer timerKapat;

		private MesajTuru turu;

		/// <summary>
		/// Preset by Hazirla, so a close that never reaches Cevapla, such as the window's close
		/// box, still returns a defined answer.
		/// </summary>
		private string sonuc;

		/// <summary>
		/// Seconds left in the countdown, lowered by one on each tick.
		/// </summary>
		private int kalanSaniye;

		private FormMesaj()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The Fill panel is added before the Top and Bottom bars because WinForms docks controls
		/// in reverse collection order, so the message takes only the space the title and button
		/// bars leave. With RightToLeft flow and buttonIki added first, buttonIki sits at the right
		/// edge and buttonBir to its left.
		/// </summary>
		private void InitializeComponent()
		{
			panelBaslik = new Panel();
			labelBaslik = new Label();
			panelMesaj = new Panel();
			textBoxMesaj = new TextBox();
			panelButonlar = new FlowLayoutPanel();
			buttonBir = new Button();
			buttonIki = new Button();
			timerKapat = new Timer();
			panelBaslik.SuspendLayout();
			panelButonlar.SuspendLayout();
			SuspendLayout();

			panelBaslik.Dock = DockStyle.Top;
			panelBaslik.Height = 44;
			panelBaslik.Controls.Add(labelBaslik);

			labelBaslik.Dock = DockStyle.Fill;
			labelBaslik.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			labelBaslik.ForeColor = Color.White;
			labelBaslik.TextAlign = ContentAlignment.MiddleLeft;
			labelBaslik.Padding = new Padding(10, 0, 0, 0);

			panelMesaj.Dock = DockStyle.Fill;
			panelMesaj.Padding = new Padding(12);
			panelMesaj.BackColor = SystemColors.Window;
			panelMesaj.Controls.Add(textBoxMesaj);

			textBoxMesaj.Dock = DockStyle.Fill;
			textBoxMesaj.Multiline = true;
			textBoxMesaj.ReadOnly = true;
			textBoxMesaj.BorderStyle = BorderStyle.None;
			textBoxMesaj.BackColor = SystemColors.Window;
			textBoxMesaj.Font = new Font("Tahoma", 11F);
			textBoxMesaj.TabStop = false;

			panelButonlar.Dock = DockStyle.Bottom;
			panelButonlar.Height = 56;
			panelButonlar.FlowDirection = FlowDirection.RightToLeft;
			panelButonlar.Padding = new Padding(6);
			panelButonlar.Controls.Add(buttonIki);
			panelButonlar.Controls.Add(buttonBir);

			buttonBir.Name = "buttonBir";
			buttonBir.Size = new Size(130, 40);
			buttonBir.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			buttonBir.Click += (s, e) => Cevapla("1");

			buttonIki.Name = "buttonIki";
			buttonIki.Size = new Size(130, 40);
			buttonIki.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			buttonIki.Click += (s, e) => Cevapla("2");

			timerKapat.Interval = 1000;
			timerKapat.Tick += TimerKapat_Tick;

			ClientSize = new Size(520, 260);
			Controls.Add(panelMesaj);
			Controls.Add(panelButonlar);
			Controls.Add(panelBaslik);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			TopMost = true;
			KeyPreview = true;
			Name = "FormMesaj";
			KeyDown += FormMesaj_KeyDown;
			FormClosing += FormMesaj_FormClosing;
			panelBaslik.ResumeLayout(false);
			panelButonlar.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Overloads without an owner end with a null owner, so the box centres on the screen.
		/// </summary>
		public static string ShowBox(string txtMessage, MesajTuru mesajTuru)
		{
			return ShowBox(null, txtMessage, null, 0, Color.Empty, null, null, mesajTuru);
		}

		public static string ShowBox(string txtMessage, string txtTitle, MesajTuru mesajTuru)
		{
			return ShowBox(null, txtMessage, txtTitle, 0, Color.Empty, null, null, mesajTuru);
		}

		public static string ShowBox(string txtMessage, string txtTitle, int miliseconds, MesajTuru mesajTuru)
		{
			return ShowBox(null, txtMessage, txtTitle, miliseconds, Color.Empty, null, null, mesajTuru);
		}

		public static string ShowBox(string txtMessage, string txtTitle, int miliseconds, Color color, MesajTuru mesajTuru)
		{
			return ShowBox(null, txtMessage, txtTitle, miliseconds, color, null, null, mesajTuru);
		}

		public static string ShowBox(string txtMessage, string txtTitle, int miliseconds, Color color, string buton1, string buton2, MesajTuru mesajTuru)
		{
			return ShowBox(null, txtMessage, txtTitle, miliseconds, color, buton1, buton2, mesajTuru);
		}

		/// <summary>MesajTipi.Tamam shows the single confirmation button whatever the type.</summary>
		public static string ShowBox(string txtMessage, string txtTitle, MesajTipi mesajTipi, Color color, MesajTuru mesajTuru)
		{
			return ShowBox(null, txtMessage, txtTitle, 0, color, "Tamam", string.Empty, mesajTuru);
		}

		/// <summary>Without a type the box is a plain notice (Bilinmeyen).</summary>
		public static string ShowBox(IWin32Window owner, string txtMessage, string txtTitle)
		{
			return ShowBox(owner, txtMessage, txtTitle, 0, Color.Empty, null, null, MesajTuru.Bilinmeyen);
		}

		public static string ShowBox(IWin32Window owner, string txtMessage, MesajTuru mesajTuru)
		{
			return ShowBox(owner, txtMessage, null, 0, Color.Empty, null, null, mesajTuru);
		}

		public static string ShowBox(IWin32Window owner, string txtMessage, string txtTitle, MesajTuru mesajTuru)
		{
			return ShowBox(owner, txtMessage, txtTitle, 0, Color.Empty, null, null, mesajTuru);
		}

		public static string ShowBox(IWin32Window owner, string txtMessage, string txtTitle, int miliseconds, MesajTuru mesajTuru)
		{
			return ShowBox(owner, txtMessage, txtTitle, miliseconds, Color.Empty, null, null, mesajTuru);
		}

		public static string ShowBox(IWin32Window owner, string txtMessage, string txtTitle, int miliseconds, Color color, MesajTuru mesajTuru)
		{
			return ShowBox(owner, txtMessage, txtTitle, miliseconds, color, null, null, mesajTuru);
		}

		public static string ShowBox(IWin32Window owner, string txtMessage, string txtTitle, Color color, string buton1, string buton2, MesajTuru mesajTuru)
		{
			return ShowBox(owner, txtMessage, txtTitle, 0, color, buton1, buton2, mesajTuru);
		}

		/// <summary>
		/// miliseconds is how long, in seconds, the box waits before it closes itself (0 = until
		/// answered); the remaining time is shown in the title. A question that runs out of time
		/// counts as "2" (not confirmed), any other box as "1". color paints the message text;
		/// Color.Empty keeps the default. Empty button captions take the type's defaults, and an
		/// empty second caption on a question hides the second button.
		/// </summary>
		public static string ShowBox(IWin32Window owner, string txtMessage, string txtTitle, int miliseconds, Color color, string buton1, string buton2, MesajTuru mesajTuru)
		{
			// Only an owner that is a Control can marshal. From a worker thread the call re-enters
			// ShowBox on the owner's thread and blocks until the answer comes back.
			Control ownerControl = owner as Control;
			if (ownerControl != null && !ownerControl.IsDisposed && ownerControl.IsHandleCreated && ownerControl.InvokeRequired)
			{
				return (string)ownerControl.Invoke(new Func<string>(() => ShowBox(owner, txtMessage, txtTitle, miliseconds, color, buton1, buton2, mesajTuru)));
			}

			using (FormMesaj form = new FormMesaj())
			{
				form.Hazirla(txtMessage, txtTitle, miliseconds, color, buton1, buton2, mesajTuru);
				// A disposed or hidden owner is dropped, so the box is not parented to a window
				// the user cannot see.
				if (ownerControl != null && (ownerControl.IsDisposed || !ownerControl.Visible))
				{
					owner = null;
				}
				if (owner == null)
				{
					form.StartPosition = FormStartPosition.CenterScreen;
					form.ShowDialog();
				}
				else
				{
					form.ShowDialog(owner);
				}
				// The answer is read after ShowDialog returns and before the using block disposes
				// the form.
				return form.sonuc;
			}
		}

		private void Hazirla(string txtMessage, string txtTitle, int miliseconds, Color color, string buton1, string buton2, MesajTuru mesajTuru)
		{
			turu = mesajTuru;
			// Default answer for a close that bypasses the buttons: "2" for a question and "1" for
			// anything else.
			sonuc = mesajTuru == MesajTuru.Soru ? "2" : "1";

			string baslik;
			Color baslikRengi;
			switch (mesajTuru)
			{
				case MesajTuru.Hata:
					baslik = "Hata";
					baslikRengi = Color.FromArgb(192, 0, 0);
					break;
				case MesajTuru.Soru:
					baslik = "Soru";
					baslikRengi = Color.FromArgb(230, 120, 0);
					break;
				case MesajTuru.Ok:
					baslik = "İşlem Tamam";
					baslikRengi = Color.FromArgb(0, 140, 60);
					break;
				default:
					baslik = "Bilgi";
					baslikRengi = Color.FromArgb(0, 90, 170);
					break;
			}

			Text = string.IsNullOrWhiteSpace(txtTitle) ? baslik : txtTitle;
			// The label copies Text so that SureyiYaz can append the countdown to the plain title
			// each second.
			labelBaslik.Text = Text;
			panelBaslik.BackColor = baslikRengi;

			// "\r\n" is collapsed first so the second replace does not double it. For example,
			// "a\r\nb\nc" becomes "a\nb\nc" and then has every break as Environment.NewLine, which
			// the multiline TextBox needs.
			textBoxMesaj.Text = (txtMessage ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
			if (!color.IsEmpty)
			{
				textBoxMesaj.ForeColor = color;
			}
			int satir = textBoxMesaj.Lines.Length;
			// Long text gets a bigger window and a scrollbar. Nine short lines, or a single
			// 601-character line, switch to 760x480.
			if (satir > 8 || textBoxMesaj.Text.Length > 600)
			{
				ClientSize = new Size(760, 480);
				textBoxMesaj.ScrollBars = ScrollBars.Vertical;
			}

			if (mesajTuru == MesajTuru.Soru)
			{
				buttonBir.Text = string.IsNullOrEmpty(buton1) ? "Evet" : buton1;
				// On a question a null caption falls back to "Hayır", but an empty one hides the
				// button. The MesajTipi overload relies on this by passing string.Empty.
				buttonIki.Text = buton2 ?? "Hayır";
				buttonIki.Visible = !string.IsNullOrEmpty(buttonIki.Text);
			}
			else
			{
				buttonBir.Text = string.IsNullOrEmpty(buton1) ? "Tamam" : buton1;
				buttonIki.Text = buton2 ?? string.Empty;
				// Outside questions the second button appears only when the caller supplies a
				// caption.
				buttonIki.Visible = !string.IsNullOrEmpty(buton2);
			}
			AcceptButton = buttonBir;
			if (buttonIki.Visible)
			{
				// Cancel is bound only when the second button is visible. Escape is handled
				// separately in FormMesaj_KeyDown.
				CancelButton = buttonIki;
			}

			// The value is counted in seconds because the timer ticks every 1000 ms. With 30, the
			// title first shows "(30)" and the box closes on the 30th tick.
			if (miliseconds > 0)
			{
				kalanSaniye = miliseconds;
				SureyiYaz();
				timerKapat.Start();
			}
		}

		private void SureyiYaz()
		{
			labelBaslik.Text = Text + "  (" + kalanSaniye + ")";
		}

		private void TimerKapat_Tick(object sender, EventArgs e)
		{
			// When the count goes from 1 to 0 the box closes with the timeout answer instead of
			// redrawing "(0)".
			kalanSaniye--;
			if (kalanSaniye <= 0)
			{
				timerKapat.Stop();
				Cevapla(turu == MesajTuru.Soru ? "2" : "1");
				return;
			}
			SureyiYaz();
		}

		private void Cevapla(string cevap)
		{
			sonuc = cevap;
			timerKapat.Stop();
			// Setting DialogResult on a modal form already ends ShowDialog. The result mirrors the
			// answer, OK for "1" and Cancel for "2".
			DialogResult = cevap == "1" ? DialogResult.OK : DialogResult.Cancel;
			Close();
		}

		private void FormMesaj_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Escape gives the same answer as a timeout, so it never confirms a question.
				Cevapla(turu == MesajTuru.Soru ? "2" : "1");
			}
			else if (e.Control && e.KeyCode == Keys.C)
			{
				// Ctrl+C copies the whole message even when nothing is selected. Clipboard errors,
				// including those raised for an empty message, are ignored.
				try { Clipboard.SetText(textBoxMesaj.Text); } catch { }
			}
		}

		private void FormMesaj_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stopping here covers every way of closing, so no tick can call Cevapla on a form
			// that is already closing.
			timerKapat.Stop();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer was created without a components container, so it is disposed here
				// explicitly.
				timerKapat.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Short notices for background refreshes: the full error goes to the day's log file, the
	/// user sees only a one-line message.
	/// </summary>
	public static class FormMessageBoxes
	{
		/// <summary>
		/// Errors go to their own daily file with the "Hata" prefix.
		/// </summary>
		public static void LogHata(string hata)
		{
			LogaYaz("Hata", hata);
		}

		/// <summary>
		/// Appends one time-stamped line to Logs\{onek}_yyyyMMdd.log beside the program; a
		/// failure to write is ignored.
		/// </summary>
		internal static void LogaYaz(string onek, string satir)
		{
			try
			{
				string logKlasor = System.IO.Path.Combine(Application.StartupPath, "Logs");
				System.IO.Directory.CreateDirectory(logKlasor);
				// One file per prefix per day. Each entry starts with the local time to the
				// second.
				string logDosya = System.IO.Path.Combine(logKlasor, string.Format("{0}_{1:yyyyMMdd}.log", onek, DateTime.Now));
				System.IO.File.AppendAllText(logDosya, "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + satir + Environment.NewLine);
			}
			catch
			{
			}
		}

		public static void Mesaj(string mesaj)
		{
			// Bilinmeyen gives the "Bilgi" title, a blue bar and a single Tamam button.
			FormMesaj.ShowBox(mesaj, FormMesaj.MesajTuru.Bilinmeyen);
		}
	}
}

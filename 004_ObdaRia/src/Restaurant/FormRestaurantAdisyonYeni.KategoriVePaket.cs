/*
 * Adds behaviour to the restaurant ticket (adisyon) form. Category buttons in stackPanelKategori
 * can be reordered by dragging with the right mouse button, and that order is saved in the current
 * user's registry per RestaurantKategoriTuru and reapplied later. The waiter and guest count of
 * the active ticket can be reassigned, and a package customer can be attached to or detached from
 * it, shown as a red card in flowLayoutPanelAdisyonlar. The form also shows the ticket's elapsed
 * time and guest count, and saves and restores splitter positions. A drag runs as MouseDown (sets
 * draggedButton, dragIndex and isDragging), then MouseMove (highlight), then MouseUp (reorder,
 * save, reset); ticket edits go to the database first and are then copied into AktifAdisyon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;

namespace ObdaRia.Restaurant
{
  public partial class FormRestaurantAdisyonYeni : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Only a right press starts a drag. Setting Capture keeps MouseMove and MouseUp coming to the
    /// pressed button even after the pointer leaves it. Because of that, both handlers hit-test
    /// with Cursor.Position rather than e.Location.
    /// </summary>
    private void KategoriButton_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        draggedButton = sender as SimpleButton;
        if (draggedButton != null)
        {
          dragIndex = stackPanelKategori.Controls.IndexOf(draggedButton);
          isDragging = true;
          draggedButton.Capture = true;
        }
      }
    }

    /// <summary>
    /// The target is found from the screen cursor converted to panel coordinates, because the
    /// captured button's own event coordinates would not locate the panel child under the pointer.
    /// Every other button is first set back to its normal colour, so only the current target stays
    /// highlighted.
    /// </summary>
    private void KategoriButton_MouseMove(object sender, MouseEventArgs e)
    {
      if (isDragging && draggedButton != null)
      {
        Point mousePos = stackPanelKategori.PointToClient(Cursor.Position);
        Control controlAtPoint = stackPanelKategori.GetChildAtPoint(mousePos);
        foreach (Control ctrl in stackPanelKategori.Controls)
        {
          if (ctrl is SimpleButton && ctrl != draggedButton)
          {
            SimpleButton btn = ctrl as SimpleButton;
            string kategoriKodu = btn.Tag != null ? btn.Tag.ToString() : "";
            // Unselected buttons other than "Tümü" become CadetBlue. The selected one, matched by
            // Tag or by Text, becomes green. An unselected "Tümü" button is left as it is.
            if (kategoriKodu != seciliKategoriKodu && btn.Text != "Tümü")
            {
              btn.Appearance.BackColor = Color.CadetBlue;
            }
            else if (kategoriKodu == seciliKategoriKodu || btn.Text == seciliKategoriKodu)
            {
              btn.Appearance.BackColor = Color.Green;
            }
          }
        }

        if (controlAtPoint != null && controlAtPoint != draggedButton && controlAtPoint is SimpleButton)
        {
          controlAtPoint.BackColor = Color.LightYellow;
        }
      }
    }

    /// <summary>
    /// Moving the dragged button with SetChildIndex shifts the buttons in between. Example: buttons
    /// A,B,C,D at indexes 0–3, with A dropped on C, become B,C,A,D. The order is saved only when
    /// the index actually changes.
    /// </summary>
    private void KategoriButton_MouseUp(object sender, MouseEventArgs e)
    {
      if (isDragging && draggedButton != null && e.Button == MouseButtons.Right)
      {
        draggedButton.Capture = false;
        Point mousePos = stackPanelKategori.PointToClient(Cursor.Position);
        Control controlAtPoint = stackPanelKategori.GetChildAtPoint(mousePos);

        if (controlAtPoint != null && controlAtPoint != draggedButton && controlAtPoint is SimpleButton)
        {
          int targetIndex = stackPanelKategori.Controls.IndexOf(controlAtPoint);
          int currentIndex = stackPanelKategori.Controls.IndexOf(draggedButton);

          if (targetIndex >= 0 && currentIndex >= 0 && targetIndex != currentIndex)
          {
            stackPanelKategori.Controls.SetChildIndex(draggedButton, targetIndex);
            KategoriSiralamaKaydet();
          }
        }

        // All buttons are recoloured, the dragged one included, so the yellow highlight from
        // MouseMove is cleared whether or not a move happened.
        foreach (Control ctrl in stackPanelKategori.Controls)
        {
          if (ctrl is SimpleButton)
          {
            SimpleButton btn = ctrl as SimpleButton;
            string kategoriKodu = btn.Tag != null ? btn.Tag.ToString() : "";
            // Seçili kategoriyi yeşil yap
            if (kategoriKodu != seciliKategoriKodu && btn.Text != seciliKategoriKodu && btn.Text != "Tümü")
            {
              btn.Appearance.BackColor = Color.CadetBlue;
            }
            else if (kategoriKodu == seciliKategoriKodu || btn.Text == seciliKategoriKodu)
            {
              btn.Appearance.BackColor = Color.Green;
            }
          }
        }

        // Resetting the drag state makes later MouseMove events do nothing until a new right
        // press. A dragIndex of -1 marks that no drag is active.
        isDragging = false;
        draggedButton = null;
        dragIndex = -1;
      }
    }

    /// <summary>
    /// Builds the list in the panel's current Controls order: each button's Tag, or the literal
    /// "Tümü" for an untagged "Tümü" button; other untagged buttons are dropped. Example: Tümü, 12,
    /// 7 is stored as "Tümü|12|7". The value name ends with RestaurantKategoriTuru, so each
    /// category type keeps its own order. Any error is swallowed, leaving the previously stored
    /// order in place. A code that itself contains "|" would be split into two entries on load.
    /// </summary>
    private void KategoriSiralamaKaydet()
    {
      try
      {
        System.Collections.Generic.List<string> kategoriSiralama = new System.Collections.Generic.List<string>();
        foreach (Control ctrl in stackPanelKategori.Controls)
        {
          if (ctrl is SimpleButton)
          {
            SimpleButton btn = ctrl as SimpleButton;
            if (btn.Tag != null)
            {
              kategoriSiralama.Add(btn.Tag.ToString());
            }
            else if (btn.Text == "Tümü")
            {
              kategoriSiralama.Add("Tümü");
            }
          }
        }

        string siralamaAnahtari = "Software\\EvroRel\\ErpEntity\\RestaurantKategoriSiralama";
        string kategoriTuru = ObdaRia.FormMenu.RestaurantKategoriTuru.ToString();
        string siralama = string.Join("|", kategoriSiralama);

        try
        {
          // CreateSubKey opens the key under HKEY_CURRENT_USER with write access, creating it if
          // it does not exist.
          Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(siralamaAnahtari);
          if (key != null)
          {
            key.SetValue("KategoriTuru_" + kategoriTuru, siralama);
            key.Close();
          }
        }
        catch (Exception) { }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Reads the same value name that KategoriSiralamaKaydet writes. Returns null when the key or
    /// value is missing, is empty, or any error occurs; KategorileriSirala treats null as "keep the
    /// current order". Example: "Tümü|12|7" gives ["Tümü","12","7"].
    /// </summary>
    private System.Collections.Generic.List<string> KategoriSiralamaYukle()
    {
      try
      {
        string siralamaAnahtari = "Software\\EvroRel\\ErpEntity\\RestaurantKategoriSiralama";
        string kategoriTuru = ObdaRia.FormMenu.RestaurantKategoriTuru.ToString();

        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(siralamaAnahtari);
        if (key != null)
        {
          object degerObj = key.GetValue("KategoriTuru_" + kategoriTuru);
          if (degerObj != null)
          {
            string degerStr = degerObj.ToString();
            if (!string.IsNullOrEmpty(degerStr))
            {
              return degerStr.Split('|').ToList();
            }
          }
          key.Close();
        }
      }
      catch (Exception) { }
      return null;
    }

    /// <summary>
    /// Empty or null input returns before the panel is touched. Otherwise every child is collected
    /// and the panel is cleared; Controls.Clear removes but does not dispose, so the same buttons
    /// keep their event handlers when added back.
    /// </summary>
    private void KategorileriSirala(System.Collections.Generic.List<string> kaydedilmisSira)
    {
      if (kaydedilmisSira == null || kaydedilmisSira.Count == 0) return;

      try
      {
        System.Collections.Generic.List<Control> kategoriButonlari = new System.Collections.Generic.List<Control>();
        foreach (Control ctrl in stackPanelKategori.Controls)
        {
          kategoriButonlari.Add(ctrl);
        }
        stackPanelKategori.Controls.Clear();

        foreach (string kategoriKodu in kaydedilmisSira)
        {
          // A saved entry matches a button by Tag text, or matches the "Tümü" button by its text.
          // Each match is removed from the working list, so a code repeated in the saved list is
          // placed only once. Codes with no button are skipped.
          Control kategoriButonu = kategoriButonlari.FirstOrDefault(c => (c is SimpleButton && c.Tag != null && c.Tag.ToString() == kategoriKodu) || (c is SimpleButton && c.Text == "Tümü" && kategoriKodu == "Tümü"));
          if (kategoriButonu != null)
          {
            stackPanelKategori.Controls.Add(kategoriButonu);
            kategoriButonlari.Remove(kategoriButonu);
          }
        }

        // Buttons not named in the saved order, such as newly added categories, go after the saved
        // ones in their previous relative order. Example: panel 1,2,3 with saved "3|1|9" gives
        // 3,1,2.
        foreach (Control kalanButon in kategoriButonlari)
        {
          stackPanelKategori.Controls.Add(kalanButon);
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Opens the waiter/guest picker with the ticket's current guest count (1 when unset) and its
    /// opener. A null result means the picker was cancelled and nothing changes. The ticket is
    /// reloaded in a fresh context before being changed.
    /// </summary>
    private void simpleButtonDigerGarson_Click(object sender, EventArgs e)
    {
      if (AktifAdisyon == null)
      {
        FormMesaj.ShowBox("Aktif Adisyon Bulunamadı!", FormMesaj.MesajTuru.Hata);
        return;
      }

      int mevcutKisiSayisi = AktifAdisyon.KisiSayisi.HasValue ? AktifAdisyon.KisiSayisi.Value : 1;
      int? mevcutGarsonId = AktifAdisyon.AdisyonAcanKullaniciId;
      var garsonSecimSonuc = FormKisiVeGarsonSecimi.KisiSec(mevcutKisiSayisi, mevcutGarsonId, AktifAdisyon.Id, null);

      if (garsonSecimSonuc != null)
      {
        using (var entities = new Erp_EntitiyEntities())
        {
          var adisyon = entities.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
          if (adisyon != null)
          {
            // A logged-in user takes precedence over the waiter chosen in the picker as the
            // ticket's opener. The chosen waiter id is used only when no user is logged in and the
            // id is positive.
            if (FormMenu.AktifKullanici != null)
            {
              adisyon.AdisyonAcanKullaniciId = FormMenu.AktifKullanici.ID;
            }
            else if (garsonSecimSonuc.GarsonId > 0)
            {
              adisyon.AdisyonAcanKullaniciId = garsonSecimSonuc.GarsonId;
            }

            // The name and guest count are overwritten only when the picker returns a non-empty
            // name and a positive count, so blank results keep the stored values.
            if (!string.IsNullOrEmpty(garsonSecimSonuc.GarsonAdi))
              adisyon.AdisyonAcanKullaniciAdi = garsonSecimSonuc.GarsonAdi;
            if (garsonSecimSonuc.KisiSayisi > 0)
              adisyon.KisiSayisi = garsonSecimSonuc.KisiSayisi;

            entities.SaveChanges();

            // After saving, the stored values are copied into AktifAdisyon, and the guest
            // count/elapsed-time labels and the panel caption (lines split with \n) are refreshed
            // from them.
            AktifAdisyon.AdisyonAcanKullaniciId = adisyon.AdisyonAcanKullaniciId;
            AktifAdisyon.AdisyonAcanKullaniciAdi = adisyon.AdisyonAcanKullaniciAdi;
            AktifAdisyon.KisiSayisi = adisyon.KisiSayisi;
            AktifGarson = garsonSecimSonuc;
            UpdateMasaSureVeKisiSayisi();
            flowLayoutPanelAdisyonlar.Text = AktifAdisyon.Id.ToString() + " Numaralı Adisyon,\nAçılış:" + AktifAdisyon.AcilisZaman.Value.ToShortTimeString() + "\nGarson :" + AktifAdisyon.AdisyonAcanKullaniciAdi;
          }
        }
      }
    }

    /// <summary>
    /// The package-account picker returns a positive id on selection. The active-ticket check runs
    /// only after the picker closes.
    /// </summary>
    private void simpleButtonPaket_Click(object sender, EventArgs e)
    {
      int PaketId = ObdaRia.FormPaketCariHesaplari.ShowBox("Paket Hesabı Seç", true, this);
      if (PaketId > 0)
      {
        using (var entity = new Erp_EntitiyEntities())
        {
          if (AktifAdisyon == null)
          {
            FormMesaj.ShowBox("Önce Adisyon Açılmalı!", FormMesaj.MesajTuru.Hata);
            return;
          }

          var adisyon = entity.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
          if (adisyon != null)
          {
            try
            {
              // The id and flag are saved before the card is built and before AktifAdisyon is
              // updated. If SaveChanges throws, the empty catch leaves the in-memory ticket
              // unchanged.
              adisyon.PaketMusteriId = PaketId;
              adisyon.PaketMusterisi = true;
              entity.SaveChanges();
              var selectedPaket = entity.RestaurantPaketMusterileri.FirstOrDefault(p => p.Id == PaketId);
              if (selectedPaket != null)
              {
                PaketKartiOlustur(selectedPaket);
              }
              AktifAdisyon.PaketMusteriId = PaketId;
              AktifAdisyon.PaketMusterisi = true;
            }
            catch { }
          }
        }
      }
    }

    /// <summary>
    /// A non-positive id returns false without touching the database. The first command adds the
    /// OnlineMusteri bit column with a default of 0 when COL_LENGTH reports it missing, so the
    /// following query can always reference it. A missing row gives FirstOrDefault's 0, which means
    /// false, as does any exception.
    /// </summary>
    private bool PaketMusterisiOnlineMi(int paketMusteriId)
    {
      if (paketMusteriId <= 0)
        return false;

      try
      {
        using (var ent = new Erp_EntitiyEntities())
        {
          ent.Database.ExecuteSqlCommand(@"
IF COL_LENGTH('dbo.RestaurantPaketMusterileri','OnlineMusteri') IS NULL
BEGIN
    ALTER TABLE dbo.RestaurantPaketMusterileri ADD OnlineMusteri bit NOT NULL CONSTRAINT DF_RestaurantPaketMusterileri_OnlineMusteri DEFAULT(0);
END");

          int sonuc = ent.Database.SqlQuery<int>(
              "SELECT TOP 1 CASE WHEN ISNULL(OnlineMusteri,0)=1 THEN 1 ELSE 0 END FROM RestaurantPaketMusterileri WHERE Id=@Id",
              new System.Data.SqlClient.SqlParameter("@Id", paketMusteriId)).FirstOrDefault();

          return sonuc == 1;
        }
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Any existing card (Tag starting with "PaketKarti") is removed and disposed first, so at most
    /// one package card is shown. The new 117x60 red card stacks the name (top, 18 px), an optional
    /// online badge, the address (y 21) and the phone (y 40).
    /// </summary>
    private void PaketKartiOlustur(RestaurantPaketMusterileri paket)
    {
      foreach (var control in flowLayoutPanelAdisyonlar.Controls.OfType<UserControl>().Where(p => p.Tag != null && p.Tag.ToString().StartsWith("PaketKarti")).ToList())
      {
        flowLayoutPanelAdisyonlar.Controls.Remove(control);
        control.Dispose();
      }

      UserControl paketKarti = new UserControl();
      paketKarti.Tag = "PaketKarti";
      paketKarti.Size = new Size(117, 60);
      paketKarti.BackColor = Color.FromArgb(220, 53, 69);

      bool paketOnlineMi = paket != null && PaketMusterisiOnlineMi(paket.Id);

      LabelControl lblPaketAdi = new LabelControl();
      lblPaketAdi.Appearance.Font = new Font("Arial", 11.25f, FontStyle.Bold);
      lblPaketAdi.Appearance.Options.UseFont = true;
      lblPaketAdi.Appearance.Options.UseTextOptions = true;
      lblPaketAdi.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      lblPaketAdi.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      lblPaketAdi.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
      lblPaketAdi.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      lblPaketAdi.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      lblPaketAdi.Dock = System.Windows.Forms.DockStyle.None;
      lblPaketAdi.Location = new System.Drawing.Point(0, 0);
      lblPaketAdi.Size = new System.Drawing.Size(117, 18);
      lblPaketAdi.Text = paket.Adi;
      lblPaketAdi.ForeColor = Color.White;
      lblPaketAdi.Appearance.ForeColor = Color.White;
      lblPaketAdi.Appearance.Options.UseForeColor = true;
      paketKarti.Controls.Add(lblPaketAdi);

      // The small "O" badge sits at the right edge of the address row, and BringToFront keeps it
      // above the address label that is added after it.
      if (paketOnlineMi)
      {
        Label lblOnlineBadge = new Label();
        lblOnlineBadge.BackColor = Color.FromArgb(0, 122, 204);
        lblOnlineBadge.ForeColor = Color.White;
        lblOnlineBadge.FlatStyle = FlatStyle.Flat;
        lblOnlineBadge.Font = new Font("Arial", 7f, FontStyle.Bold);
        lblOnlineBadge.Location = new System.Drawing.Point(103, 19);
        lblOnlineBadge.Size = new System.Drawing.Size(13, 13);
        lblOnlineBadge.Text = "O";
        lblOnlineBadge.TextAlign = ContentAlignment.MiddleCenter;
        paketKarti.Controls.Add(lblOnlineBadge);
        lblOnlineBadge.BringToFront();
      }

      Label lblAdres = new Label();
      lblAdres.BackColor = Color.LightGray;
      lblAdres.FlatStyle = FlatStyle.Flat;
      lblAdres.Font = new Font("Arial", 8f, FontStyle.Regular);
      lblAdres.Location = new System.Drawing.Point(-1, 21);
      lblAdres.Size = new System.Drawing.Size(118, 19);
      string adresCategory = "";
      if (!string.IsNullOrEmpty(paket.Adres))
      {
        adresCategory = paket.Adres;
      }
      if (string.IsNullOrEmpty(adresCategory))
      {
        adresCategory = "-";
      }
      else
      {
        // Addresses longer than 25 characters are cut to 22 characters plus "...". Example: a
        // 30-character address is shown as 25 characters, while an address of exactly 25 is left
        // whole. An empty address shows "-".
        int maxGenislik = 25;
        if (adresCategory.Length > maxGenislik)
        {
          adresCategory = adresCategory.Substring(0, maxGenislik - 3) + "...";
        }
      }
      lblAdres.Text = adresCategory;
      lblAdres.TextAlign = ContentAlignment.MiddleCenter;
      paketKarti.Controls.Add(lblAdres);

      Label lblTelefon = new Label();
      lblTelefon.BackColor = Color.LightGray;
      lblTelefon.FlatStyle = FlatStyle.Flat;
      lblTelefon.Font = new Font("Arial", 9.75f, FontStyle.Bold);
      lblTelefon.Location = new System.Drawing.Point(-1, 40);
      lblTelefon.Size = new System.Drawing.Size(118, 19);
      string telefonCategory = "-";
      if (!string.IsNullOrEmpty(paket.Tel))
      {
        telefonCategory = paket.Tel;
      }
      lblTelefon.Text = telefonCategory;
      lblTelefon.TextAlign = ContentAlignment.MiddleCenter;
      paketKarti.Controls.Add(lblTelefon);

      // The Tag is replaced with "PaketKarti;<id>", keeping the prefix that the removal loops and
      // PaketKarti_MouseUp check with StartsWith.
      paketKarti.Tag = "PaketKarti;" + paket.Id.ToString();
      // The handler is attached to the card and to each child added so far, so a right-click on
      // any label also opens the menu.
      paketKarti.MouseUp += PaketKarti_MouseUp;
      foreach (Control ctrl in paketKarti.Controls)
      {
        ctrl.MouseUp += PaketKarti_MouseUp;
      }

      flowLayoutPanelAdisyonlar.Controls.Add(paketKarti);
      // BringToFront moves the card to child index 0 of flowLayoutPanelAdisyonlar.
      paketKarti.BringToFront();
    }

    /// <summary>
    /// The sender can be the card or one of its labels; a label is resolved to the card through
    /// Parent. Any other control, or a card without the tag prefix, is ignored. A new one-item menu
    /// is built on each right-click.
    /// </summary>
    private void PaketKarti_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        Control senderControl = sender as Control;
        System.Windows.Forms.UserControl userControl = null;
        if (senderControl is UserControl)
        {
          userControl = (UserControl)senderControl;
        }
        else if (senderControl != null && senderControl.Parent is UserControl)
        {
          userControl = (UserControl)senderControl.Parent;
        }

        if (userControl == null || userControl.Tag == null || !userControl.Tag.ToString().StartsWith("PaketKarti"))
        {
          return;
        }

        ContextMenuStrip menuStrip = new ContextMenuStrip();
        menuStrip.Font = new Font("Segoe UI", 10f, FontStyle.Regular);

        ToolStripMenuItem paketiKapatMenuItem = new ToolStripMenuItem("📦 Paketi İptal Et");
        paketiKapatMenuItem.Click += PaketiKapatMenuItem_Click;
        menuStrip.Items.Add(paketiKapatMenuItem);

        // Menu.Show expects coordinates relative to the card. For the card itself e.Location is
        // already correct. For a label, the point is taken to screen and then back to card
        // coordinates. Example: a click at (5,3) on the phone label at (-1,40) opens the menu at
        // (4,43).
        Point menuLocation = senderControl is UserControl ? e.Location : senderControl.PointToScreen(e.Location);
        if (senderControl.Parent != null && !(senderControl is UserControl))
        {
          menuLocation = userControl.PointToClient(senderControl.PointToScreen(e.Location));
        }
        menuStrip.Show(userControl, menuLocation);
      }
    }

    /// <summary>
    /// Reloads the active ticket and acts only if it has a package customer id; otherwise the click
    /// does nothing. It clears the id and flag in the database and in AktifAdisyon, removes every
    /// package card, and then relists the tickets with MevcutAdisyonlariListele.
    /// </summary>
    private void PaketiKapatMenuItem_Click(object sender, EventArgs e)
    {
      using (var entities = new Erp_EntitiyEntities())
      {
        var adisyon = entities.RestaurantAdisyonlar.Where(a => a.Id == AktifAdisyon.Id).FirstOrDefault();
        if (adisyon != null && adisyon.PaketMusteriId != null)
        {
          adisyon.PaketMusteriId = null;
          adisyon.PaketMusterisi = false;
          entities.SaveChanges();
          AktifAdisyon.PaketMusteriId = null;
          AktifAdisyon.PaketMusterisi = false;
          foreach (var control in flowLayoutPanelAdisyonlar.Controls.OfType<UserControl>().Where(p => p.Tag != null && p.Tag.ToString().StartsWith("PaketKarti")).ToList())
          {
            flowLayoutPanelAdisyonlar.Controls.Remove(control);
            control.Dispose();
          }
          MevcutAdisyonlariListele();
        }
      }
    }

    /// <summary>
    /// A guest count that is null or zero is shown as "1 Kişi". Elapsed minutes since AcilisZaman
    /// are truncated to whole minutes. Examples: 135 shows "2 s 15 dk", 120 shows "2 s", and 45
    /// shows "45 dk". With no active ticket, or on any exception, both labels fall back to "0 dk"
    /// and "0 Kişi".
    /// </summary>
    private void UpdateMasaSureVeKisiSayisi()
    {
      try
      {
        if (AktifAdisyon != null)
        {
          if (AktifAdisyon.KisiSayisi.HasValue && AktifAdisyon.KisiSayisi.Value > 0)
          {
            labelKisiSayisi.Text = AktifAdisyon.KisiSayisi.Value.ToString() + " Kişi";
          }
          else
          {
            labelKisiSayisi.Text = "1 Kişi";
          }

          if (AktifAdisyon.AcilisZaman.HasValue)
          {
            TimeSpan sure = DateTime.Now - AktifAdisyon.AcilisZaman.Value;
            int toplamDakika = (int)sure.TotalMinutes;
            if (toplamDakika >= 60)
            {
              int saat = toplamDakika / 60;
              int dakika = toplamDakika % 60;
              if (dakika > 0)
              {
                labelMasaSüresi.Text = string.Format("{0} s {1} dk", saat, dakika);
              }
              else
              {
                labelMasaSüresi.Text = string.Format("{0} s", saat);
              }
            }
            else
            {
              labelMasaSüresi.Text = string.Format("{0} dk", toplamDakika);
            }
          }
          else
          {
            labelMasaSüresi.Text = "0 dk";
          }
        }
        else
        {
          labelMasaSüresi.Text = "0 dk";
          labelKisiSayisi.Text = "0 Kişi";
        }
      }
      catch
      {
        labelMasaSüresi.Text = "0 dk";
        labelKisiSayisi.Text = "0 Kişi";
      }
    }

    /// <summary>
    /// The four splitter distances go under one registry key, each with the form's Name as a prefix
    /// so that different forms do not overwrite each other. Errors are ignored.
    /// </summary>
    private void SplitterDuzenleriniKaydet()
    {
      try
      {
        Kutuphanem.regeditislem.reg_yaz("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_Splitter1", splitContainer1.SplitterDistance.ToString());
        Kutuphanem.regeditislem.reg_yaz("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_Splitter3", splitContainer3.SplitterDistance.ToString());
        Kutuphanem.regeditislem.reg_yaz("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_Splitter4", splitContainer4.SplitterDistance.ToString());
        Kutuphanem.regeditislem.reg_yaz("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_SplitterUrunler", splitContainerUrunler.SplitterDistance.ToString());
      }
      catch { }
    }

    /// <summary>
    /// Each stored value is clamped inside the container's size. Example: 900 stored for
    /// splitContainer1 at width 800 becomes min(900, 700) = 700, then max(100, 700) = 700. A
    /// non-numeric stored value throws, and the catch leaves that splitter and all later ones
    /// unchanged.
    /// </summary>
    private void SplitterDuzenleriniYukle()
    {
      try
      {
        string splitter1Deger = Kutuphanem.regeditislem.reg_oku("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_Splitter1");
        if (!string.IsNullOrEmpty(splitter1Deger))
        {
          splitContainer1.SplitterDistance = Math.Max(100, Math.Min(Convert.ToInt32(splitter1Deger), splitContainer1.Width - 100));
        }
        else if (splitContainer1.Width > 800)
        {
          splitContainer1.SplitterDistance = 572;
        }

        string splitter3Deger = Kutuphanem.regeditislem.reg_oku("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_Splitter3");
        if (!string.IsNullOrEmpty(splitter3Deger))
        {
          splitContainer3.SplitterDistance = Math.Max(50, Math.Min(Convert.ToInt32(splitter3Deger), splitContainer3.Height - 50));
        }

        string splitter4Deger = Kutuphanem.regeditislem.reg_oku("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_Splitter4");
        if (!string.IsNullOrEmpty(splitter4Deger))
        {
          // splitContainer4 keeps 100 px below the splitter but only 50 above it.
          splitContainer4.SplitterDistance = Math.Max(50, Math.Min(Convert.ToInt32(splitter4Deger), splitContainer4.Height - 100));
        }

        string splitterUrunlerDeger = Kutuphanem.regeditislem.reg_oku("Software\\EvroRel\\ErpEntity\\SplitterDistances", this.Name + "_SplitterUrunler");
        if (!string.IsNullOrEmpty(splitterUrunlerDeger))
        {
          splitContainerUrunler.SplitterDistance = Math.Max(50, Math.Min(Convert.ToInt32(splitterUrunlerDeger), splitContainerUrunler.Width - 100));
        }
        else if (splitContainerUrunler.Width > 100)
        {
          // With nothing stored, the products splitter is put at 75% of the width. Example: a
          // width of 400 gives 300.
          splitContainerUrunler.SplitterDistance = (int)(splitContainerUrunler.Width * 0.75);
        }
      }
      catch { }
    }
  }
}

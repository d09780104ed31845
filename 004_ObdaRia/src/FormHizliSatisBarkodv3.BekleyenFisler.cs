/*
 * Handles the quick-sale form's parked sales, meaning documents with PerakendeDurumu 2 and Durumu
 * 0 in the active company. A dialog built in code lists them. In it the user can edit a
 * description, cancel a sale, or pick one and get back its BelgeId. FisDetaylariniYukle loads a
 * document by id onto the sale screen and sets the shared gelenfisid field. AktifBelgeBekleyenMi
 * reads gelenfisid, and the delete button compares against it. The IadeServisi overloads pass
 * return-loading requests on to one internal loader, and TumKalanKalemleriOlustur builds a
 * return-line map from a source document.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObdaRia
{
    public partial class FormHizliSatisBarkodv3 : XtraForm
    {
        /// <summary>
        /// Returns true only while the document in gelenfisid still matches the pending filter for
        /// FormMenu.SirketNo. Any database exception is swallowed and gives false, so callers
        /// cannot tell an error from "not pending".
        /// </summary>
        private bool AktifBelgeBekleyenMi()
        {
            // A zero or negative id means no document is loaded, so the query is skipped.
            if (gelenfisid <= 0) return false;
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    return erp.Belgeler.Any(x => x.BelgeId == gelenfisid && x.PerakendeDurumu == 2 && x.Durumu == 0 && x.SirketKodu == FormMenu.SirketNo);
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Cancels a pending sale without deleting its header. It sets Durumu to 1 and
        /// PerakendeDurumu to 0, which takes the document out of the pending filter. It stamps the
        /// editor, appends a note, deletes the detail lines and removes the linked account
        /// movement. On any exception it puts the message in hataMesaji and returns false.
        /// </summary>
        private bool BekleyenBelgeyiIptalEt(int belgeId, out string hataMesaji)
        {
            hataMesaji = string.Empty;
            if (belgeId <= 0) { hataMesaji = "Geçersiz belge."; return false; }
            try
            {
                using (var erp = new Erp_EntitiyEntities())
                {
                    // Uses the same three conditions as AktifBelgeBekleyenMi. A document that was
                    // already cancelled, or that belongs to another company, is not found, so a
                    // second call returns false with the not-found message.
                    Belgeler belge = erp.Belgeler.FirstOrDefault(x => x.BelgeId == belgeId
                        && x.PerakendeDurumu == 2
                        && x.Durumu == 0
                        && x.SirketKodu == FormMenu.SirketNo);
                    if (belge == null) { hataMesaji = "Bekleyen belge bulunamadı."; return false; }
                    belge.Durumu = 1;
                    belge.PerakendeDurumu = 0;
                    belge.DuzeltmeZamani = System.DateTime.Now;
                    if (FormMenu.AktifKullanici != null)
                    {
                        belge.DuzeltenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                        belge.DuzeltenKullaniciId = FormMenu.AktifKullanici.ID;
                    }
                    // The note carries a timestamp to the minute, so repeated cancellations stay
                    // distinguishable in the description.
                    belge.Aciklama = AciklamayaNotEkle(belge.Aciklama, "Bekleyen satış iptal - " + System.DateTime.Now.ToString("dd.MM.yyyy HH:mm"));

                    // ToList materializes the lines before their entity state is changed, so the
                    // query is not enumerated while the context is being modified.
                    foreach (BelgeDetaylari det in erp.BelgeDetaylari.Where(d => d.BelgeId == belgeId).ToList())
                        erp.Entry(det).State = System.Data.Entity.EntityState.Deleted;

                    // The account movement is matched by document type plus 20. For example, a
                    // document of Turu 3 looks for a movement with Turu 23. Only the first match
                    // is handled.
                    CariHareketleri cari = erp.CariHareketleri.Where(p => p.HareketBelgeId == belgeId && p.Turu == (belge.Turu + 20)).FirstOrDefault();
                    if (cari != null)
                    {
                        // Erp.OzelHesapBaglantiSil is called with the movement ID before the
                        // movement is removed from this context.
                        Erp.OzelHesapBaglantiSil(cari.ID, true);
                        erp.CariHareketleri.Remove(cari);
                    }
                    // The header update, the detail deletions and the movement removal tracked by
                    // this context are all written in this one call.
                    erp.SaveChanges();
                    return true;
                }
            }
            catch (System.Exception ex) { hataMesaji = ex.Message; return false; }
        }

        /// <summary>
        /// Shows a modal list of pending sales and returns the chosen BelgeId. It returns 0 when
        /// the list is empty, when the dialog is closed without choosing, or after the last row has
        /// been deleted. The event lambdas capture secilenId and write it before closing the form.
        /// </summary>
        private int BekleyenFisleriListeleVeSec()
        {
            int secilenId = 0;
            using (Form formListe = new Form())
            {
                formListe.Text = "Bekleyen Satışlar Listesi";
                formListe.Size = new Size(1180, 720);
                formListe.MinimumSize = new Size(1000, 620);
                formListe.StartPosition = FormStartPosition.CenterScreen;

                GridControl gridControl = new GridControl();
                GridView gridView = new GridView();
                gridControl.MainView = gridView;
                gridControl.Dock = DockStyle.Fill;
                formListe.Controls.Add(gridControl);

                // When the list is empty, the method shows a message and returns before the dialog
                // is shown; the using block still disposes the form.
                List<BekleyenSatisListItem> bekleyenler = BekleyenSatisListesiniYukle();
                gridControl.DataSource = bekleyenler;

                if (bekleyenler.Count == 0)
                {
                    FormMesaj.ShowBox("Bekleyen satış bulunamadı.", FormMesaj.MesajTuru.Bilinmeyen);
                    return 0;
                }

                // Sadece açıklama düzenlenebilir
                gridView.OptionsBehavior.Editable = true;
                gridView.OptionsBehavior.ReadOnly = false;
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
                gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
                gridView.OptionsSelection.MultiSelect = false;
                // Auto width is turned off so that the fixed column widths set in the Shown
                // handler take effect.
                gridView.OptionsView.ColumnAutoWidth = false;

                gridView.Appearance.Row.Font = new Font("Tahoma", 11f);
                gridView.Appearance.HeaderPanel.Font = new Font("Tahoma", 10f, FontStyle.Bold);
                gridView.Appearance.FocusedRow.Font = new Font("Tahoma", 11f, FontStyle.Bold);
                gridView.Appearance.FocusedRow.BackColor = Color.FromArgb(77, 121, 190);
                gridView.Appearance.FocusedRow.ForeColor = Color.White;
                gridView.Appearance.HideSelectionRow.BackColor = Color.FromArgb(77, 121, 190);
                gridView.Appearance.HideSelectionRow.ForeColor = Color.White;
                gridView.Appearance.Row.Options.UseFont = true;
                gridView.Appearance.HeaderPanel.Options.UseFont = true;
                gridView.Appearance.FocusedRow.Options.UseFont = true;
                gridView.Appearance.FocusedRow.Options.UseBackColor = true;
                gridView.Appearance.FocusedRow.Options.UseForeColor = true;
                gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
                gridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
                gridView.RowHeight = 28;

                // Each description edit is saved to the database immediately, with its own
                // context. This lookup filters only by BelgeId and PerakendeDurumu 2, not by
                // company or Durumu.
                gridView.CellValueChanged += (s, ev) =>
                {
                    if (ev.Column == null || ev.Column.FieldName != "Aciklama") return;
                    BekleyenSatisListItem row = gridView.GetRow(ev.RowHandle) as BekleyenSatisListItem;
                    if (row == null) return;
                    row.Aciklama = System.Convert.ToString(ev.Value);
                    using (var erp = new Erp_EntitiyEntities())
                    {
                        Belgeler belge = erp.Belgeler.FirstOrDefault(x => x.BelgeId == row.BelgeId && x.PerakendeDurumu == 2);
                        if (belge != null) { belge.Aciklama = row.Aciklama ?? ""; erp.SaveChanges(); }
                    }
                };

                // Repaints the focused row cell by cell so it matches the FocusedRow appearance.
                // Other rows with even handles (0, 2, 4…) get AliceBlue striping.
                gridView.RowCellStyle += (s, e) =>
                {
                    if (e.RowHandle == gridView.FocusedRowHandle)
                    {
                        e.Appearance.BackColor = Color.FromArgb(77, 121, 190);
                        e.Appearance.ForeColor = Color.White;
                        e.Appearance.Font = new Font("Tahoma", 11f, FontStyle.Bold);
                    }
                    else if (e.RowHandle % 2 == 0) e.Appearance.BackColor = Color.AliceBlue;
                };

                // Reads BelgeId through reflection, so any row object with an int BelgeId property
                // works here. The select button instead casts directly to BekleyenSatisListItem.
                gridView.DoubleClick += (s, ev) =>
                {
                    object row = gridView.GetFocusedRow();
                    if (row != null)
                    {
                        PropertyInfo prop = row.GetType().GetProperty("BelgeId");
                        if (prop != null) { secilenId = (int)prop.GetValue(row, null); formListe.Close(); }
                    }
                };

                Panel panelAlt = new Panel();
                panelAlt.Dock = DockStyle.Bottom;
                panelAlt.Height = 50;
                formListe.Controls.Add(panelAlt);

                SimpleButton btnSec = new SimpleButton();
                btnSec.Text = "Seç ve Aç";
                btnSec.Size = new Size(120, 36);
                // Positions come from the initial 1180 width: select sits at x 1030 and close at
                // 920. The right anchor keeps both buttons at the same distance from the right
                // edge when the form is resized.
                btnSec.Location = new Point(formListe.Width - 150, 7);
                btnSec.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnSec.Click += (s, ev) =>
                {
                    BekleyenSatisListItem row = gridView.GetFocusedRow() as BekleyenSatisListItem;
                    if (row != null) { secilenId = row.BelgeId; formListe.Close(); }
                };
                panelAlt.Controls.Add(btnSec);

                SimpleButton btnSil = new SimpleButton();
                btnSil.Text = "Sil";
                btnSil.Size = new Size(100, 36);
                btnSil.Location = new Point(20, 7);
                btnSil.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // Cancels the focused sale only when the confirmation ShowBox returns "1". It then
                // removes the row from the in-memory list and refreshes the grid instead of
                // reloading from the database.
                btnSil.Click += (s, ev) =>
                {
                    BekleyenSatisListItem row = gridView.GetFocusedRow() as BekleyenSatisListItem;
                    if (row == null) { FormMesaj.ShowBox("Silmek için bir bekleyen fiş seçin.", "Bekleyen Satış", FormMesaj.MesajTuru.Hata); return; }
                    // When the receipt number is blank, the prompt labels the sale by its BelgeId
                    // instead.
                    string fisNo = string.IsNullOrWhiteSpace(row.No) ? row.BelgeId.ToString() : row.No;
                    if (FormMesaj.ShowBox(fisNo + " numaralı bekleyen satış listeden silinsin mi?", "Bekleyen Satış Sil", FormMesaj.MesajTuru.Soru) != "1") return;
                    string hataMesaji;
                    if (!BekleyenBelgeyiIptalEt(row.BelgeId, out hataMesaji))
                    {
                        FormMesaj.ShowBox("Bekleyen satış silinemedi.\n\n" + hataMesaji, "Bekleyen Satış", FormMesaj.MesajTuru.Hata);
                        return;
                    }
                    bekleyenler.RemoveAll(x => x.BelgeId == row.BelgeId);
                    gridControl.RefreshDataSource();
                    // If the cancelled sale is the one currently open on the sale screen,
                    // YeniSatisaHazirla resets the form so it no longer edits a cancelled
                    // document.
                    if (gelenfisid == row.BelgeId) YeniSatisaHazirla();
                    // Deleting the last row closes the dialog with secilenId still 0.
                    if (bekleyenler.Count == 0) { FormMesaj.ShowBox("Bekleyen satış kalmadı.", FormMesaj.MesajTuru.Ok); formListe.Close(); }
                };
                panelAlt.Controls.Add(btnSil);

                SimpleButton btnKapat = new SimpleButton();
                btnKapat.Text = "Kapat";
                btnKapat.Size = new Size(100, 36);
                btnKapat.Location = new Point(formListe.Width - 260, 7);
                btnKapat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnKapat.Click += (s, ev) => formListe.Close();
                panelAlt.Controls.Add(btnKapat);

                // Column settings are applied on Shown, after the grid has generated columns from
                // the data source. If any named column is missing, the exception is swallowed and
                // the remaining settings are not applied.
                formListe.Shown += (s, ev) =>
                {
                    try
                    {
                        gridView.Columns["BelgeId"].Visible = false;
                        gridView.Columns["No"].Caption = "Fiş No";
                        gridView.Columns["Tarih"].Caption = "Tarih Saat";
                        gridView.Columns["Tarih"].DisplayFormat.FormatType = FormatType.DateTime;
                        gridView.Columns["Tarih"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
                        gridView.Columns["BelgeTuru"].Caption = "Belge Türü";
                        gridView.Columns["Cari"].Caption = "Cari";
                        gridView.Columns["UrunAdedi"].Caption = "Ürün";
                        gridView.Columns["GenelToplam"].Caption = "Toplam";
                        gridView.Columns["Aciklama"].Caption = "Açıklama";
                        gridView.Columns["Ekleyen"].Caption = "Ekleyen";
                        foreach (GridColumn col in gridView.Columns)
                        {
                            // Makes only Aciklama editable; the CellValueChanged handler acts on
                            // that column alone.
                            col.OptionsColumn.AllowEdit = col.FieldName == "Aciklama";
                            col.OptionsColumn.ReadOnly = col.FieldName != "Aciklama";
                        }
                        gridView.Columns["No"].Width = 110;
                        gridView.Columns["Tarih"].Width = 155;
                        gridView.Columns["BelgeTuru"].Width = 95;
                        gridView.Columns["Cari"].Width = 260;
                        gridView.Columns["UrunAdedi"].Width = 75;
                        gridView.Columns["GenelToplam"].Width = 110;
                        gridView.Columns["Aciklama"].Width = 360;
                        gridView.Columns["Ekleyen"].Width = 180;
                    }
                    catch { }
                };

                formListe.ShowDialog();
            }
            // Read after ShowDialog returns and the form has been disposed. The value is whatever
            // a double-click or the select button last stored.
            return secilenId;
        }

        /// <summary>
        /// Loads a document header into the form fields and rebuilds TabloSiparis from its detail
        /// lines, then refreshes the list and returns focus to the barcode field. There is no
        /// status or company filter here, and gelenfisid is set to the loaded id.
        /// </summary>
        private void FisDetaylariniYukle(int belgeId)
        {
            if (belgeId <= 0) return;
            using (var erp = new Erp_EntitiyEntities())
            {
                Belgeler belge = erp.Belgeler.FirstOrDefault(x => x.BelgeId == belgeId);
                if (belge == null) return;

                gelenfisid = belge.BelgeId;
                if (checkEditFatura != null) checkEditFatura.Checked = belge.Turu == 8;
                // Turu 3 stays 3, and every other type, including 8, becomes 7. checkEditFatura is
                // checked only for 8.
                GelenTur = belge.Turu == 3 ? (short)3 : (short)7;
                BelgeTuruEtiketiniGuncelle();
                textBoxSiparisNo.Text = belge.No;
                // Tarih.Value requires a stored date on the document.
                dateTimePickerTarih.Value = belge.Tarih.Value;
                memoEditAciklama.Text = belge.Aciklama ?? "";
                // aktifcari is replaced only when CariId is positive; otherwise the previous
                // customer stays set.
                if (belge.CariId > 0) aktifcari = erp.Cariler.FirstOrDefault(x => x.CariId == belge.CariId);
                indirim = belge.Isk.GetValueOrDefault(0);

                List<BelgeDetaylari> detaylar = erp.BelgeDetaylari.Where(x => x.BelgeId == belgeId).OrderBy(x => x.ID).ToList();
                // The table is cleared and Sira restarts at 1, so lines are numbered in detail-ID
                // order: the lowest ID becomes 1, the next 2.
                TabloSiparis.Rows.Clear();
                Sira = 1;
                foreach (var det in detaylar)
                {
                    DataRow row = TabloSiparis.NewRow();
                    // Runs one lookup per line. A missing material shows as "Bilinmeyen Ürün".
                    Malzeme malzeme = erp.Malzemeler.FirstOrDefault(m => m.MalzemeId == det.MalzemeId);
                    row["MalzemeId"] = det.MalzemeId;
                    row["MalzemeAdi"] = malzeme != null ? malzeme.Adi : "Bilinmeyen Ürün";
                    row["Miktar"] = det.Miktar;
                    row["Tutar"] = det.GenelTutar;
                    row["kdvtutar"] = det.Kdv;
                    row["Fiyat"] = det.BrmFiyati;
                    row["kdvoran"] = det.KdvOran;
                    row["ekozellik"] = det.Aciklama;
                    // The per-line discount is zeroed and the currency is fixed to TRY. The
                    // document-level discount is held in indirim instead.
                    row["indirim"] = 0;
                    row["FiyatDoviz"] = det.DovizBirimFiyat.GetValueOrDefault();
                    row["DovizTuruYazi"] = "TRY";
                    row["Sira"] = Sira++;
                    TabloSiparis.Rows.Add(row);
                }

                siparislistele();
                BarkodAlaninaDon(true);
            }
        }

        /// <summary>
        /// Geriye donuk-uyumlu wrapper.
        /// Nakit/kart bool'unu iade tipine cevirerek delege eder.
        /// </summary>
        public void IadeServisiKaynakBelgedenYukle(int kaynakBelgeId, bool nakitIade)
        {
            // Maps the bool to "Nakit" or "Kart" and passes no amounts and no item dictionary.
            IadeServisiKaynakBelgedenYukle(kaynakBelgeId, nakitIade ? "Nakit" : "Kart", null, null);
        }

        /// <summary>
        /// Kaynak satis faturasini iade fisine donusturur.
        /// </summary>
        public void IadeServisiKaynakBelgedenYukle(int kaynakBelgeId, string iadeTipi, decimal? nakitIadeTutar, decimal? kartIadeTutar)
        {
            // Passes a null item dictionary and discards the bool result of the five-argument
            // overload.
            IadeServisiKaynakBelgedenYukle(kaynakBelgeId, iadeTipi, nakitIadeTutar, kartIadeTutar, null);
        }

        /// <summary>
        /// Kaynak satis faturasini verilen iade kalemleriyle iade fisi olarak ekrana yukler.
        /// </summary>
        public bool IadeServisiKaynakBelgedenYukle(int kaynakBelgeId, string iadeTipi, decimal? nakitIadeTutar, decimal? kartIadeTutar, Dictionary<int, decimal> iadeKalemleri)
        {
            // The final false selects on-screen loading rather than direct-send mode.
            return IadeServisiKaynakBelgedenYukleInternal(kaynakBelgeId, iadeTipi, nakitIadeTutar, kartIadeTutar, iadeKalemleri, false);
        }

        /// <summary>
        /// Direkt gonder modunda iade fisini yukler ve ekran gosterilmeden gonderir.
        /// </summary>
        public bool IadeServisiKaynakBelgedenDirektGonder(int kaynakBelgeId, string iadeTipi, decimal? nakitIadeTutar, decimal? kartIadeTutar, Dictionary<int, decimal> iadeKalemleri)
        {
            // The flag is set before loading so that the internal loader runs in direct-send mode.
            // If loading fails, the hidden form is closed and false is returned. True means
            // loading succeeded and IadeServisiDirektGonder was called.
            IadeServisiDirektGonderModu = true;
            if (!IadeServisiKaynakBelgedenYukleInternal(kaynakBelgeId, iadeTipi, nakitIadeTutar, kartIadeTutar, iadeKalemleri, true))
            {
                IadeServisiGizliFormuKapat();
                return false;
            }

            IadeServisiDirektGonder();
            return true;
        }

        /// <summary>
        /// Kaynak belgede miktari sifirdan buyuk olan satirlarin ID -> miktar listesi.
        /// </summary>
        private static Dictionary<int, decimal> TumKalanKalemleriOlustur(Erp_EntitiyEntities erp, int kaynakBelgeId)
        {
            // Keys are detail-line IDs, not material IDs. A null context or a non-positive id
            // gives an empty dictionary. For example, lines (ID 10, Miktar 2) and (ID 11, Miktar
            // 0) give {10: 2}.
            Dictionary<int, decimal> dict = new Dictionary<int, decimal>();
            if (erp == null || kaynakBelgeId <= 0) return dict;

            List<BelgeDetaylari> detaylar = erp.BelgeDetaylari
                .Where(x => x.BelgeId == kaynakBelgeId)
                .OrderBy(x => x.ID)
                .ToList();
            foreach (BelgeDetaylari det in detaylar)
            {
                // A null Miktar counts as 0, so that line is skipped along with zero or negative
                // quantities.
                decimal kalanIade = det.Miktar.GetValueOrDefault(0);
                if (kalanIade <= 0) continue;
                dict[det.ID] = kalanIade;
            }

            return dict;
        }
    }
}

/*
 * Drives the item-selection side of a return screen, with two grids: viewSatislar for sale
 * documents and viewKalemler for the lines of the focused sale. KalemleriYukle loads a sale's
 * lines, removes quantity already returned and prorates each line's amount. The user then ticks
 * Sec or edits IadeMiktar, and IadeMiktariniDogrula keeps that edit in range. SeciliIadeKalemleri
 * turns the grid into a map from detail id to return quantity; SeciliKalemIadeToplami prices that
 * map, and SeciliSatisiIadeEkranindaAc hands it to ProcessInposIadeSatisModu1 or to a hidden
 * FormHizliSatisBarkodv3. Many steps swallow exceptions and fall back to defaults instead of
 * failing.
 */
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ErpEntityLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPrinting;
namespace ObdaRia
{
    public partial class FormIadeServisi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Columns are looked up by field name, so the grid must already be bound to rows with
        /// these fields; if one is missing, the empty catch silently skips every setting after it.
        /// </summary>
        private void SatisKolonlariniDuzenle()
        {
            try
            {
                viewSatislar.Columns["BelgeId"].Visible = false;
                // Auto width is switched off so the fixed widths set below are kept rather than
                // stretched to fill the grid.
                viewSatislar.OptionsView.ColumnAutoWidth = false;

                viewSatislar.Columns["FisNo"].Caption = "Fiş No";
                viewSatislar.Columns["Tarih"].Caption = "Tarih Saat";
                viewSatislar.Columns["Tarih"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                viewSatislar.Columns["Tarih"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
                viewSatislar.Columns["OdemeTipi"].Caption = "Ödeme Tipi";
                viewSatislar.Columns["IadeDurumu"].Caption = "İade Durumu";
                viewSatislar.Columns["Toplam"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                viewSatislar.Columns["Toplam"].DisplayFormat.FormatString = "n2";
                viewSatislar.Columns["KartTutar"].Caption = "Kart";
                viewSatislar.Columns["KartTutar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                viewSatislar.Columns["KartTutar"].DisplayFormat.FormatString = "n2";
                viewSatislar.Columns["NakitTutar"].Caption = "Nakit";
                viewSatislar.Columns["NakitTutar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                viewSatislar.Columns["NakitTutar"].DisplayFormat.FormatString = "n2";
                viewSatislar.Columns["DigerTutar"].Caption = "Diğer";
                viewSatislar.Columns["DigerTutar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                viewSatislar.Columns["DigerTutar"].DisplayFormat.FormatString = "n2";

                viewSatislar.Columns["FisNo"].Width = 90;
                viewSatislar.Columns["Tarih"].Width = 125;
                viewSatislar.Columns["Cari"].Width = 190;
                viewSatislar.Columns["Toplam"].Width = 95;
                viewSatislar.Columns["OdemeTipi"].Width = 105;
                viewSatislar.Columns["IadeDurumu"].Width = 90;
                viewSatislar.Columns["KartTutar"].Width = 90;
                viewSatislar.Columns["NakitTutar"].Width = 90;
                viewSatislar.Columns["DigerTutar"].Width = 75;
                viewSatislar.Columns["Aciklama"].Width = 170;
                viewSatislar.Columns["Kasiyer"].Width = 150;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Lists each method with a positive amount in fixed order, e.g. nakit 50, kart 0, diger 10
        /// gives "Nakit + Diğer"; when none is positive it returns "Tahsilat Yok".
        /// </summary>
        private string OdemeTipiYazisi(decimal nakitTutar, decimal kartTutar, decimal digerTutar)
        {
            List<string> tipler = new List<string>();
            if (nakitTutar > 0) tipler.Add("Nakit");
            if (kartTutar > 0) tipler.Add("Kart");
            if (digerTutar > 0) tipler.Add("Diğer");
            if (tipler.Count == 0) return "Tahsilat Yok";
            return string.Join(" + ", tipler);
        }


        private void KalemleriYukle(int belgeId)
        {
            // A non-positive id binds an empty list, which clears the line grid instead of leaving
            // the previous sale's lines visible.
            if (belgeId <= 0)
            {
                gridKalemler.DataSource = new List<IadeKalemItem>();
                return;
            }

            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var raw = db.BelgeDetaylari.AsNoTracking()
                    .Where(d => d.BelgeId == belgeId)
                    .OrderBy(d => d.ID)
                    .Select(d => new
                    {
                        d.ID,
                        d.MalzemeId,
                        d.Aciklama,
                        d.Miktar,
                        d.Brm,
                        d.GenelTutar,
                        d.KdvOran
                    })
                    .ToList();

                // Material names are fetched in one query for the distinct ids rather than once
                // per line; lines without a MalzemeId take no part.
                List<int> malzemeIdleri = raw.Where(d => d.MalzemeId.HasValue).Select(d => d.MalzemeId.Value).Distinct().ToList();
                var malzemeler = db.Malzemeler.AsNoTracking()
                    .Where(m => malzemeIdleri.Contains(m.MalzemeId))
                    .Select(m => new { m.MalzemeId, m.Adi, m.Kodu })
                    .ToList();
                // A material whose name is blank is shown by its code instead.
                Dictionary<int, string> malzemeAdlari = malzemeler.ToDictionary(m => m.MalzemeId, m => string.IsNullOrWhiteSpace(m.Adi) ? m.Kodu : m.Adi);

                gridKalemler.DataSource = raw.Select(d =>
                {
                    // TryGetValue leaves malzemeAdi null on a miss, so the blank check below also
                    // covers lines whose material was not found and falls back to the line's
                    // Aciklama.
                    string malzemeAdi = "";
                    if (d.MalzemeId.HasValue)
                        malzemeAdlari.TryGetValue(d.MalzemeId.Value, out malzemeAdi);
                    if (string.IsNullOrWhiteSpace(malzemeAdi))
                        malzemeAdi = d.Aciklama;

                    decimal satisMiktari = d.Miktar.GetValueOrDefault();
                    // Quantity already returned against this detail line is subtracted and the
                    // result is floored at zero; a line with nothing left returns null and is
                    // filtered out after the projection.
                    decimal daAlinmisMiktar = KaynakBelgeIadeEdilenMiktar(belgeId, d.ID);
                    decimal kullanilabilirMiktar = Math.Max(0m, satisMiktari - daAlinmisMiktar);
                    if (kullanilabilirMiktar <= 0) return null;

                    decimal satisTutari = d.GenelTutar.GetValueOrDefault();
                    // The amount is prorated to the remaining quantity and rounded to 2 places
                    // away from zero, e.g. GenelTutar 100, Miktar 3, 1 already returned: 100 / 3 *
                    // 2 = 66.666… gives 66.67.
                    decimal tutar = satisMiktari > 0 ? Math.Round(satisTutari / satisMiktari * kullanilabilirMiktar, 2, MidpointRounding.AwayFromZero) : satisTutari;
                    // Miktar holds the remaining returnable quantity, not the original sale
                    // quantity, and IadeMiktar starts equal to it with Sec unticked, so an
                    // untouched row means "return all that is left".
                    return new IadeKalemItem
                    {
                        BelgeDetayId = d.ID,
                        Sec = false,
                        Malzeme = malzemeAdi,
                        Miktar = kullanilabilirMiktar,
                        IadeMiktar = kullanilabilirMiktar,
                        Birim = d.Brm,
                        Tutar = tutar,
                        Kdv = d.KdvOran.GetValueOrDefault()
                    };
                }).Where(k => k != null).ToList();

                try
                {
                    // This runs after DataSource is set because the columns it names must already
                    // exist in the view.
                    viewKalemler.OptionsView.ColumnAutoWidth = false;
                    viewKalemler.Columns["BelgeDetayId"].Visible = false;

                    viewKalemler.Columns["Sec"].Caption = "İade";
                    viewKalemler.Columns["Sec"].Width = 55;

                    viewKalemler.Columns["Malzeme"].Caption = "Malzeme İşlemleri";
                    viewKalemler.Columns["Malzeme"].Width = 330;

                    viewKalemler.Columns["Miktar"].Caption = "Satış Miktarı";
                    viewKalemler.Columns["Miktar"].Width = 100;
                    viewKalemler.Columns["Miktar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    viewKalemler.Columns["Miktar"].DisplayFormat.FormatString = "n2";

                    viewKalemler.Columns["IadeMiktar"].Caption = "İade Miktarı";
                    viewKalemler.Columns["IadeMiktar"].Width = 100;
                    viewKalemler.Columns["IadeMiktar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    viewKalemler.Columns["IadeMiktar"].DisplayFormat.FormatString = "n2";

                    viewKalemler.Columns["Tutar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    viewKalemler.Columns["Tutar"].DisplayFormat.FormatString = "n2";

                    // Only Sec and IadeMiktar can be edited; every other column is both
                    // non-editable and read-only.
                    foreach (DevExpress.XtraGrid.Columns.GridColumn col in viewKalemler.Columns)
                    {
                        col.OptionsColumn.AllowEdit = col.FieldName == "Sec" || col.FieldName == "IadeMiktar";
                        col.OptionsColumn.ReadOnly = !(col.FieldName == "Sec") && !(col.FieldName == "IadeMiktar");
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Keeps an edited return quantity in range: empty, zero or negative resets it to the full
        /// remaining quantity, and anything above is capped. Example with Miktar 5: entering 7 sets
        /// 5 with no tick, while entering 2 ticks Sec. Negative row handles are ignored.
        /// </summary>
        private void IadeMiktariniDogrula(int rowHandle)
        {
            try
            {
                if (rowHandle < 0) return;
                decimal satisMiktari = Convert.ToDecimal(viewKalemler.GetRowCellValue(rowHandle, "Miktar") ?? 0m);
                decimal iadeMiktari = Convert.ToDecimal(viewKalemler.GetRowCellValue(rowHandle, "IadeMiktar") ?? 0m);

                if (iadeMiktari <= 0)
                {
                    viewKalemler.SetRowCellValue(rowHandle, "IadeMiktar", satisMiktari);
                    return;
                }

                if (iadeMiktari > satisMiktari)
                {
                    viewKalemler.SetRowCellValue(rowHandle, "IadeMiktar", satisMiktari);
                    iadeMiktari = satisMiktari;
                }

                // Only a real partial quantity ticks the row; a full quantity leaves Sec as the
                // user set it.
                if (iadeMiktari > 0 && iadeMiktari < satisMiktari)
                    viewKalemler.SetRowCellValue(rowHandle, "Sec", true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns 0 when no row is focused, the cell is null or conversion throws; callers treat 0
        /// as "no sale selected".
        /// </summary>
        private int SeciliBelgeId()
        {
            try
            {
                if (viewSatislar.FocusedRowHandle < 0) return 0;
                object val = viewSatislar.GetRowCellValue(viewSatislar.FocusedRowHandle, "BelgeId");
                return val == null ? 0 : Convert.ToInt32(val);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Prefers the priced total of the selected lines and falls back to the focused sale's full
        /// Toplam only when that total is 0, such as when no line qualifies.
        /// </summary>
        private decimal SeciliSatisToplam()
        {
            decimal seciliKalemToplam = SeciliKalemIadeToplami();
            if (seciliKalemToplam > 0) return seciliKalemToplam;

            try
            {
                if (viewSatislar.FocusedRowHandle < 0) return 0m;
                object val = viewSatislar.GetRowCellValue(viewSatislar.FocusedRowHandle, "Toplam");
                return val == null ? 0m : Convert.ToDecimal(val);
            }
            catch { return 0m; }
        }

        /// <summary>
        /// Checks run in order: a sale must be selected, it must not already be fully returned, a
        /// cash return needs confirmation, and at least one line must be selected. Only then does
        /// it dispatch by sale mode.
        /// </summary>
        private void SeciliSatisiIadeEkranindaAc(string iadeTipi, decimal nakitIadeTutar, decimal kartIadeTutar)
        {
            int belgeId = SeciliBelgeId();
            if (belgeId <= 0)
            {
                FormMesaj.ShowBox("İade yapılacak satış fişini seçin.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                return;
            }

            // The fully-returned check uses the sale's own Toplam, not the selected-lines total
            // that SeciliSatisToplam would give.
            decimal satisToplam = 0m;
            try
            {
                if (viewSatislar.FocusedRowHandle >= 0)
                    satisToplam = Convert.ToDecimal(viewSatislar.GetRowCellValue(viewSatislar.FocusedRowHandle, "Toplam") ?? 0m);
            }
            catch { }

            if (KaynakBelgeTamamenIadeEdildiMi(belgeId, satisToplam))
            {
                FormMesaj.ShowBox("Seçilen satış fişi daha önce iade edilmiş.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                // The sale list is reloaded so the row that is already fully returned reflects its
                // current state.
                SatislariYukle();
                return;
            }

            if (string.Equals(iadeTipi, "Nakit", StringComparison.OrdinalIgnoreCase))
            {
                // Any answer other than "1" cancels the cash return.
                if (FormMesaj.ShowBox("Nakit iade kasa/pos mutabakatını etkileyebilir.\n\nNakit iade olarak devam edilsin mi?", "Nakit İade Onayı", 999, Color.Red, "Devam Et", "Vazgeç", FormMesaj.MesajTuru.Soru) != "1")
                    return;
            }

            Dictionary<int, decimal> seciliKalemler = SeciliIadeKalemleri();
            if (seciliKalemler.Count == 0)
            {
                FormMesaj.ShowBox("İade edilecek kalem bulunamadı.", "İade Servisi", FormMesaj.MesajTuru.Hata);
                return;
            }

            // In sale mode 1 the same data goes to ProcessInposIadeSatisModu1 and the hidden form
            // below is never created.
            if (FormMenu.SatisModu == 1)
            {
                ProcessInposIadeSatisModu1(belgeId, iadeTipi, nakitIadeTutar, kartIadeTutar, seciliKalemler);
                return;
            }

            BringToFront();
            Activate();

            // The form is kept out of sight: minimized, fully transparent, placed off-screen and
            // left out of the taskbar. The print-after-return flag comes from the checkbox, with a
            // null guard.
            FormHizliSatisBarkodv3 iadeFormu = new FormHizliSatisBarkodv3
            {
                GelenTur = 3,
                OdemeBeklemeOwner = this,
                IadeSonrasiFisYazdir = checkEditIadeSonrasiFisYaz != null && checkEditIadeSonrasiFisYaz.Checked,
                ShowInTaskbar = false,
                WindowState = FormWindowState.Minimized,
                Opacity = 0,
                StartPosition = FormStartPosition.Manual,
                Location = new Point(-32000, -32000)
            };

            // The handler is declared as null first so the lambda can unsubscribe itself, which
            // makes the send run only on the first Shown event, after the form has been displayed.
            // A failure shows the message and disposes the form.
            EventHandler shownHandler = null;
            shownHandler = (s, ev) =>
            {
                iadeFormu.Shown -= shownHandler;
                try
                {
                    iadeFormu.IadeServisiKaynakBelgedenDirektGonder(belgeId, iadeTipi, nakitIadeTutar, kartIadeTutar, seciliKalemler);
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox("İade başlatılamadı.\n\n" + ex.Message, "İade Servisi", FormMesaj.MesajTuru.Hata);
                    iadeFormu.Dispose();
                }
            };
            iadeFormu.Shown += shownHandler;
            iadeFormu.Show(this);
        }

        private Dictionary<int, decimal> SeciliIadeKalemleri()
        {
            Dictionary<int, decimal> dictSecili = new Dictionary<int, decimal>();
            try
            {
                // Posting the active editor and updating the current row commit a value still
                // being typed, so the loop reads it instead of the old cell value.
                viewKalemler.PostEditor();
                viewKalemler.UpdateCurrentRow();

                bool tamSatirSeciliVarMi = false;
                List<Tuple<int, decimal, decimal, bool>> satirlar = new List<Tuple<int, decimal, decimal, bool>>();

                for (int i = 0; i < viewKalemler.DataRowCount; i++)
                {
                    bool sec = Convert.ToBoolean(viewKalemler.GetRowCellValue(i, "Sec") ?? false);
                    int detayId = Convert.ToInt32(viewKalemler.GetRowCellValue(i, "BelgeDetayId") ?? 0);
                    decimal satisMiktari = Convert.ToDecimal(viewKalemler.GetRowCellValue(i, "Miktar") ?? 0m);
                    decimal iadeMiktari = Convert.ToDecimal(viewKalemler.GetRowCellValue(i, "IadeMiktar") ?? 0m);
                    // Rows with no detail id or no remaining quantity are skipped entirely.
                    if (detayId <= 0 || satisMiktari <= 0) continue;

                    // The 0.0001 tolerance keeps a quantity equal to the remaining one, apart from
                    // tiny decimal differences, from counting as partial.
                    bool kismiIade = iadeMiktari > 0 && iadeMiktari + 0.0001m < satisMiktari;
                    // Both branches set the same flag: it turns true once any row is either ticked
                    // or partially edited, meaning the user made an explicit choice.
                    if (sec && !kismiIade)
                        tamSatirSeciliVarMi = true;
                    else if (kismiIade)
                        tamSatirSeciliVarMi = true;

                    satirlar.Add(new Tuple<int, decimal, decimal, bool>(detayId, satisMiktari, iadeMiktari, sec));
                }

                // With no explicit choice, every row with a positive quantity is returned, capped
                // at its remaining amount, so the whole document is returned.
                if (!tamSatirSeciliVarMi)
                {
                    foreach (Tuple<int, decimal, decimal, bool> satir in satirlar)
                    {
                        if (satir.Item3 <= 0) continue;
                        decimal temizlenmisIadeMiktari = satir.Item3 > satir.Item2 ? satir.Item2 : satir.Item3;
                        dictSecili[satir.Item1] = temizlenmisIadeMiktari;
                    }
                    return dictSecili;
                }

                // With an explicit choice, ticked rows are included at their capped quantity and
                // unticked rows only when partial. Example: A ticked 3/3, B untouched 2/2, C
                // unticked 1/4 gives {A:3, C:1}.
                foreach (Tuple<int, decimal, decimal, bool> satir in satirlar)
                {
                    if (satir.Item3 <= 0) continue;

                    if (satir.Item4)
                    {
                        decimal temizlenmisIadeMiktari = satir.Item3 > satir.Item2 ? satir.Item2 : satir.Item3;
                        dictSecili[satir.Item1] = temizlenmisIadeMiktari;
                    }
                    else if (satir.Item3 + 0.0001m < satir.Item2)
                    {
                        dictSecili[satir.Item1] = satir.Item3;
                    }
                }
            }
            catch
            {

            }
            // If an exception occurs partway, the entries added before it are still returned.
            return dictSecili;
        }

        /// <summary>
        /// Tutar and Miktar both refer to the remaining quantity, so their ratio is the unit price.
        /// Each row is rounded before summing, e.g. 66.67 / 2 * 1 = 33.335 gives 33.34. It returns
        /// 0 when no line is selected, which makes SeciliSatisToplam fall back to the sale total.
        /// </summary>
        private decimal SeciliKalemIadeToplami()
        {
            decimal toplam = 0m;
            try
            {
                Dictionary<int, decimal> seciliKalemler = SeciliIadeKalemleri();
                if (seciliKalemler.Count == 0) return 0m;

                for (int i = 0; i < viewKalemler.DataRowCount; i++)
                {
                    int detayId = Convert.ToInt32(viewKalemler.GetRowCellValue(i, "BelgeDetayId") ?? 0);
                    if (!seciliKalemler.ContainsKey(detayId)) continue;

                    decimal satisMiktari = Convert.ToDecimal(viewKalemler.GetRowCellValue(i, "Miktar") ?? 0m);
                    decimal satisTutari = Convert.ToDecimal(viewKalemler.GetRowCellValue(i, "Tutar") ?? 0m);
                    decimal iadeMiktari = seciliKalemler[detayId];
                    if (satisMiktari <= 0) continue;

                    toplam += Math.Round(satisTutari / satisMiktari * iadeMiktari, 2, MidpointRounding.AwayFromZero);
                }
            }
            catch
            {

            }
            return toplam;
        }
    }
}

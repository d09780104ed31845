/*
 * Shows the stored restaurant payment-type records in an editable grid, writes grid edits back to
 * the database, deletes the focused record and posts the records' device mappings to an HTTP API.
 * Load calls listele, which rebuilds the grid from a fresh DataTable and restores the previous
 * focus. Save walks every grid row, inserting rows with a blank Id and updating the rest, then
 * reloads. The send button runs the save first, then reads the stored rows back, logs in for a
 * bearer token and posts a JSON device list. The static ShowBox entry point opens the form either
 * as a modal picker, returning the chosen Id through a static field, or as a modeless viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ErpEntityLibrary;
using Kutuphanem;

namespace ObdaRia.Ayarlar
{
    public class FormRestaurantOdemeTipleriTanimlari : XtraForm
    {
        /// <summary>
        /// Focused row handle captured before a reload so that listele can put the focus back
        /// afterwards.
        /// </summary>
        private int seciliindexsatiri;
        /// <summary>
        /// Set to a new instance on every ShowBox call, so it refers only to the most recent form.
        /// </summary>
        private static FormRestaurantOdemeTipleriTanimlari newOdemeTipleri;
        /// <summary>
        /// Static so that ShowBox can read it once the modal dialog has closed. Load clears it and
        /// the close button sets it, and any open instance of this form writes to the same value.
        /// </summary>
        private static string secilenOdemeTipiId;
        /// <summary>
        /// One serializer is used for the login body, the login response and the sync body.
        /// </summary>
        private static readonly JavaScriptSerializer Serializer = new JavaScriptSerializer();

        public FormRestaurantOdemeTipleriTanimlari()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both handlers are wired in InitializeComponent and do nothing.
        /// </summary>
        private void gridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e) { }
        private void gridControl1_EmbeddedNavigator_CausesValidationChanged(object sender, EventArgs e) { }

        /// <summary>
        /// Stores the focused row's Id before closing, so a picker caller gets it from ShowBox.
        /// With no focused data row, the value cleared on Load is left as it is. Close is queued
        /// with BeginInvoke, so it runs after this handler returns. A failure while reading the
        /// cell still closes the form.
        /// </summary>
        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle > -1)
            {
                try
                {
                    secilenOdemeTipiId = Convert.ToString(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Id"));
                    BeginInvoke(new MethodInvoker(delegate { this.Close(); }));
                }
                catch { BeginInvoke(new MethodInvoker(delegate { this.Close(); })); }
            }
            else { BeginInvoke(new MethodInvoker(delegate { this.Close(); })); }
        }

        /// <summary>
        /// Only unlocks the grid for editing; listele locks it again after every reload.
        /// </summary>
        private void simpleButtonDuzenle_Click(object sender, EventArgs e)
        {
            gridView1.OptionsBehavior.Editable = true;
        }

        /// <summary>
        /// listele runs before the selection is cleared, so a caller of ShowBox starts with ""
        /// until a row is chosen.
        /// </summary>
        private void FormKasalar_Load(object sender, EventArgs e)
        {
            listele();
            secilenOdemeTipiId = "";
        }

        /// <summary>
        /// Replaces the grid's data source with a new DataTable built from every
        /// RestaurantOdemeTipleri record. Editing is then locked and the focus is restored.
        /// </summary>
        private void listele()
        {
            // The handle must be read before DataSource is replaced, because the new source resets
            // the grid's focus.
            try { seciliindexsatiri = gridView1.FocusedRowHandle; } catch { }
            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                var list = (from odemeTipi in erp.RestaurantOdemeTipleri select odemeTipi);
                DataTable dt = new DataTable();
                dt = EntityGerecleri.LINQToDataTable(list);
                // When the table comes back empty, the nine field names bound by the grid columns
                // are added so the grid still has fields to edit into.
                if (dt.Rows.Count == 0)
                {
                    dt.Columns.Add("Id", typeof(int));
                    dt.Columns.Add("OdemeTipi", typeof(int));
                    dt.Columns.Add("KasaKodu");
                    dt.Columns.Add("DovizTipi", typeof(int));
                    dt.Columns.Add("Aciklama");
                    dt.Columns.Add("PosKodu");
                    dt.Columns.Add("AmbarKodu");
                    dt.Columns.Add("VirmanCariKodu");
                    dt.Columns.Add("OkcSeriNo");
                }
                gridControl.DataSource = dt;
            }
            gridView1.OptionsBehavior.Editable = false;
            // Restores focus in fallback order: first the saved handle; if setting it throws, the
            // handle just above it; if that also throws, the last data row (DataRowCount - 1).
            try { gridView1.FocusedRowHandle = seciliindexsatiri; }
            catch
            {
                try { gridView1.FocusedRowHandle = seciliindexsatiri - 1; }
                catch { gridView1.FocusedRowHandle = gridView1.DataRowCount - 1; }
            }
        }

        /// <summary>
        /// Sets the caption only when text is non-empty. With Secmekicinac true, it shows the form
        /// modally with the button reading "Seç" and returns the static Id once the dialog closes,
        /// or "" when nothing was chosen. Otherwise it shows the form modelessly and returns "" at
        /// once. Any exception is shown with its details, and the method returns "".
        /// </summary>
        public static string ShowBox(string text, bool Secmekicinac)
        {
            try
            {
                newOdemeTipleri = new FormRestaurantOdemeTipleriTanimlari();
                if (text != "") { newOdemeTipleri.Text = text; }
                if (Secmekicinac)
                {
                    newOdemeTipleri.simpleButtonKapat.Text = "Seç";
                    try { newOdemeTipleri.ShowDialog(); } catch { }
                    return secilenOdemeTipiId;
                }
                else
                {
                    newOdemeTipleri.simpleButtonKapat.Text = "Kapat";
                    newOdemeTipleri.Show();
                    return "";
                }
            }
            catch (Exception hata)
            {
                FormMesaj.ShowBox(hata.ToString() + " " + hata.InnerException + " " + hata.StackTrace + " " + hata.TargetSite, "Hata Oluştu", 30, Color.Red, FormMesaj.MesajTuru.Hata);
                return "";
            }
        }

        /// <summary>
        /// Uses one context for the whole loop. Each row's cells go through the helpers, so missing
        /// or unconvertible values become 0 or "". SaveChanges runs once per row, so rows saved
        /// before a failure stay stored. On an exception the error is shown and no reload happens.
        /// </summary>
        private void simpleButtonKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    for (int i = 0; i < gridView1.DataRowCount; i++)
                    {
                        int odemeTipi = GetIntCellValue(i, "OdemeTipi");
                        string kasaKodu = GetStringCellValue(i, "KasaKodu");
                        int dovizTipi = GetIntCellValue(i, "DovizTipi");
                        string aciklama = GetStringCellValue(i, "Aciklama");
                        string posKodu = GetStringCellValue(i, "PosKodu");
                        string ambarKodu = GetStringCellValue(i, "AmbarKodu");
                        string virmanCariKodu = GetStringCellValue(i, "VirmanCariKodu");
                        string okcSeriNo = GetStringCellValue(i, "OkcSeriNo");
                        // Rows typed into the new-item row have no Id yet; Convert.ToString turns
                        // a null or DBNull cell into "", so those rows become inserts.
                        if (Convert.ToString(gridView1.GetRowCellValue(i, "Id")) == "")
                        {
                            RestaurantOdemeTipleri yeniKayit = new RestaurantOdemeTipleri();
                            yeniKayit.OdemeTipi = odemeTipi;
                            yeniKayit.KasaKodu = kasaKodu;
                            yeniKayit.DovizTipi = dovizTipi;
                            yeniKayit.Aciklama = aciklama;
                            yeniKayit.PosKodu = posKodu;
                            yeniKayit.AmbarKodu = ambarKodu;
                            yeniKayit.VirmanCariKodu = virmanCariKodu;
                            yeniKayit.OkcSeriNo = okcSeriNo;
                            erp.RestaurantOdemeTipleri.Add(yeniKayit);
                        }
                        else
                        {
                            // A non-numeric Id makes this throw and ends the loop in the catch. An
                            // Id with no matching record is skipped silently.
                            int Id = Convert.ToInt32(gridView1.GetRowCellValue(i, "Id"));
                            RestaurantOdemeTipleri mevcutKayit = erp.RestaurantOdemeTipleri.Where(p => p.Id == Id).FirstOrDefault();
                            if (mevcutKayit != null)
                            {
                                mevcutKayit.OdemeTipi = odemeTipi;
                                mevcutKayit.KasaKodu = kasaKodu;
                                mevcutKayit.DovizTipi = dovizTipi;
                                mevcutKayit.Aciklama = aciklama;
                                mevcutKayit.PosKodu = posKodu;
                                mevcutKayit.AmbarKodu = ambarKodu;
                                mevcutKayit.VirmanCariKodu = virmanCariKodu;
                                mevcutKayit.OkcSeriNo = okcSeriNo;
                            }
                        }
                        erp.SaveChanges();
                    }
                }
                // The reload brings inserted rows back with their stored Id, so the next save
                // treats them as updates; it also locks editing again.
                listele();
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("Hata Oluştu :" + ex.ToString(), "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Deletes the focused record only after confirmation. A null Id converts to 0 and is
        /// skipped by the ID &gt; 0 check, while a DBNull Id fails conversion and goes to the error
        /// box.
        /// </summary>
        private void simpleButtonSil_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle > -1)
            {
                try
                {
                    int ID = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Id"));
                    using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                    {
                        if (ID > 0)
                        {
                            RestaurantOdemeTipleri silinecekKayit = erp.RestaurantOdemeTipleri.Where(p => p.Id == ID).FirstOrDefault();
                            if (silinecekKayit != null)
                            {
                                // The record is removed, saved and the grid reloaded only when the
                                // dialog returns "1".
                                if (FormMesaj.ShowBox(Convert.ToString(silinecekKayit.OdemeTipi) + " Kodlu " + silinecekKayit.Aciklama + " İsimli Ödeme Tipi Silinsinmi?", "Dikkat ?", 100, Color.Red, "Sil", "İptal", FormMesaj.MesajTuru.Soru) == "1")
                                {
                                    erp.RestaurantOdemeTipleri.Remove(silinecekKayit);
                                    erp.SaveChanges();
                                    listele();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox("Hata Oluştu :" + ex.ToString(), "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
                }
            }
        }

        /// <summary>
        /// Runs the save handler first so that grid edits are stored before the rows are read back.
        /// That handler catches its own errors, so the sync still goes ahead after a failed save.
        /// The checks run in this order: empty device list, token, base URL, integrator id. Each
        /// failed check shows a message and stops.
        /// </summary>
        private void simpleButtonApiyeGonder_Click(object sender, EventArgs e)
        {
            try
            {
                simpleButtonKaydet_Click(sender, e);
                List<object> syncList = new List<object>();
                using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
                {
                    foreach (RestaurantOdemeTipleri odemeTipi in erp.RestaurantOdemeTipleri.Select(p => p).ToList())
                    {
                        string okcSeriNo = odemeTipi.OkcSeriNo ?? "";
                        string posKodu = odemeTipi.PosKodu ?? "";
                        // The device id prefers OkcSeriNo and falls back to PosKodu. For example,
                        // OkcSeriNo "" with PosKodu "P1" gives deviceId "P1"; when both are blank,
                        // the record is left out.
                        string deviceId = !string.IsNullOrWhiteSpace(okcSeriNo) ? okcSeriNo : posKodu;
                        if (string.IsNullOrWhiteSpace(deviceId) && string.IsNullOrWhiteSpace(okcSeriNo) && string.IsNullOrWhiteSpace(posKodu))
                        {
                            continue;
                        }
                        // Every entry sends voidModeratorApproval as true.
                        syncList.Add(new { okcSeriNo = okcSeriNo, posKodu = posKodu, deviceId = deviceId, voidModeratorApproval = true });
                    }
                }
                if (syncList.Count == 0)
                {
                    FormMesaj.ShowBox("Gönderilecek ödeme tipi kaydı bulunamadı.", FormMesaj.MesajTuru.Hata);
                    return;
                }
                string apiToken = LoginAndGetApiToken();
                if (string.IsNullOrWhiteSpace(apiToken))
                {
                    FormMesaj.ShowBox("API token alınamadı.", FormMesaj.MesajTuru.Hata);
                    return;
                }
                // GetApiSetting returns "" rather than null, so TrimEnd works directly. Stripping
                // trailing slashes lets "base/" plus "/api/..." join as "base/api/...".
                string apiBaseUrl = GetApiSetting("InposWebhookApiBaseUrl").TrimEnd('/');
                if (string.IsNullOrWhiteSpace(apiBaseUrl))
                {
                    FormMesaj.ShowBox("Inpos webhook API adresi eksik.", FormMesaj.MesajTuru.Hata);
                    return;
                }
                string integratorAppId = GetIntegratorAppId();
                if (string.IsNullOrWhiteSpace(integratorAppId))
                {
                    FormMesaj.ShowBox("IntegratorAppId bulunamadı. App.config içine InposWebhookIntegratorAppId ekleyin ya da Inpos kullanıcı bilgisini kontrol edin.", FormMesaj.MesajTuru.Hata);
                    return;
                }
                // Body shape: { integratorAppId, devices: [ { okcSeriNo, posKodu, deviceId,
                // voidModeratorApproval } ] }.
                string jsonBody = Serializer.Serialize(new { integratorAppId = integratorAppId, devices = syncList });
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", apiToken);
                    // .Result makes the UI thread wait for the response. The response text is read
                    // before the status check so it can be shown on failure.
                    HttpResponseMessage response = httpClient.PostAsync(apiBaseUrl + "/api/internal/syncPosDeviceMaps", new StringContent(jsonBody, Encoding.UTF8, "application/json")).Result;
                    string resultText = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        FormMesaj.ShowBox("API gönderim hatası: " + resultText, FormMesaj.MesajTuru.Hata);
                        return;
                    }
                    FormMesaj.ShowBox("Ödeme tipleri API'ye gönderildi.", FormMesaj.MesajTuru.Ok);
                }
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox("API gönderim hatası :" + ex?.ToString(), "Hata Oluştu", 100, Color.Red, FormMesaj.MesajTuru.Hata);
            }
        }

        /// <summary>
        /// Returns 0 for a null cell, a DBNull cell (Convert throws) or unconvertible text. For
        /// example, "12" gives 12 and "abc" gives 0.
        /// </summary>
        private int GetIntCellValue(int rowHandle, string fieldName)
        {
            try
            {
                object value = gridView1.GetRowCellValue(rowHandle, fieldName);
                return value == null ? 0 : Convert.ToInt32(value);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Returns "" for a null cell; DBNull also yields "" through its ToString.
        /// </summary>
        private string GetStringCellValue(int rowHandle, string fieldName)
        {
            try
            {
                object value = gridView1.GetRowCellValue(rowHandle, fieldName);
                return value == null ? "" : value.ToString();
            }
            catch { return ""; }
        }

        /// <summary>
        /// Returns "" when the base URL, user name or password setting is blank, when the login
        /// status is not a success, or when the response deserializes to null. HTTP and parse
        /// exceptions are not caught here and reach the caller's catch.
        /// </summary>
        private string LoginAndGetApiToken()
        {
            string apiBaseUrl = GetApiSetting("InposWebhookApiBaseUrl").TrimEnd('/');
            string username = GetApiSetting("InposWebhookUsername");
            string password = GetApiSetting("InposWebhookPassword");
            if (string.IsNullOrWhiteSpace(apiBaseUrl) || string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
            {
                return "";
            }
            string jsonBody = Serializer.Serialize(new { username = username, password = password });
            using (HttpClient httpClient = new HttpClient())
            {
                HttpResponseMessage response = httpClient.PostAsync(apiBaseUrl + "/api/login", new StringContent(jsonBody, Encoding.UTF8, "application/json")).Result;
                if (!response.IsSuccessStatusCode) { return ""; }
                string responseText = response.Content.ReadAsStringAsync().Result;
                var result = Serializer.Deserialize<Dictionary<string, object>>(responseText);
                if (result == null) { return ""; }
                object token;
                // The || short-circuits, so "token" is looked up only when "accessToken" is
                // absent.
                if (result.TryGetValue("accessToken", out token) || result.TryGetValue("token", out token))
                {
                    return token == null ? "" : token.ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the trimmed app setting, or "" when it is missing or whitespace, so callers
        /// never get null.
        /// </summary>
        private string GetApiSetting(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (!string.IsNullOrWhiteSpace(value)) { return value.Trim(); }
            return "";
        }

        /// <summary>
        /// An explicit app setting wins. Otherwise the user name setting is trimmed and
        /// lower-cased, so " Kasa1 " becomes "kasa1". With neither, it returns "".
        /// </summary>
        private string GetIntegratorAppId()
        {
            string configValue = ConfigurationManager.AppSettings["InposWebhookIntegratorAppId"] ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(configValue)) { return configValue.Trim(); }
            string username = GetApiSetting("InposWebhookUsername");
            if (!string.IsNullOrWhiteSpace(username)) { return username.Trim().ToLowerInvariant(); }
            return string.Empty;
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
        /// The column FieldNames must match the DataTable column names from listele. colID is never
        /// made visible, which keeps Id readable by code but hidden from users. The bottom new-item
        /// row is where new records are typed before Save inserts them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRestaurantOdemeTipleriTanimlari));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOdemeTipi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditOdemeTipi = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnKasaKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDovizTipi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditDovizTipi = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPosKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAmbarKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnVirmanCariKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOkcSeriNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonDuzenle = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKaydet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSil = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonApiyeGonder = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKapat = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditOdemeTipi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditDovizTipi)).BeginInit();
            this.SuspendLayout();
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl.EmbeddedNavigator.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.gridControl.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.Center;
            this.gridControl.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl1_EmbeddedNavigator_ButtonClick);
            this.gridControl.EmbeddedNavigator.CausesValidationChanged += new System.EventHandler(this.gridControl1_EmbeddedNavigator_CausesValidationChanged);
            this.gridControl.Location = new System.Drawing.Point(1, 3);
            this.gridControl.MainView = this.gridView1;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEditOdemeTipi,
            this.repositoryItemSpinEditDovizTipi});
            this.gridControl.Size = new System.Drawing.Size(998, 388);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.gridColumnOdemeTipi,
            this.gridColumnKasaKodu,
            this.gridColumnDovizTipi,
            this.gridColumnAciklama,
            this.gridColumnPosKodu,
            this.gridColumnAmbarKodu,
            this.gridColumnVirmanCariKodu,
            this.gridColumnOkcSeriNo});
            this.gridView1.GridControl = this.gridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.colID.FieldName = "Id";
            this.colID.Name = "colID";
            this.gridColumnOdemeTipi.Caption = "Ödeme Tipi";
            this.gridColumnOdemeTipi.ColumnEdit = this.repositoryItemSpinEditOdemeTipi;
            this.gridColumnOdemeTipi.FieldName = "OdemeTipi";
            this.gridColumnOdemeTipi.Name = "gridColumnOdemeTipi";
            this.gridColumnOdemeTipi.Visible = true;
            this.gridColumnOdemeTipi.VisibleIndex = 0;
            this.gridColumnOdemeTipi.Width = 95;
            this.repositoryItemSpinEditOdemeTipi.AutoHeight = false;
            this.repositoryItemSpinEditOdemeTipi.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Overlay)});
            this.repositoryItemSpinEditOdemeTipi.Name = "repositoryItemSpinEditOdemeTipi";
            this.gridColumnKasaKodu.Caption = "Kasa Kodu";
            this.gridColumnKasaKodu.FieldName = "KasaKodu";
            this.gridColumnKasaKodu.Name = "gridColumnKasaKodu";
            this.gridColumnKasaKodu.Visible = true;
            this.gridColumnKasaKodu.VisibleIndex = 1;
            this.gridColumnKasaKodu.Width = 103;
            this.gridColumnDovizTipi.Caption = "Döviz Tipi";
            this.gridColumnDovizTipi.ColumnEdit = this.repositoryItemSpinEditDovizTipi;
            this.gridColumnDovizTipi.FieldName = "DovizTipi";
            this.gridColumnDovizTipi.Name = "gridColumnDovizTipi";
            this.gridColumnDovizTipi.Visible = true;
            this.gridColumnDovizTipi.VisibleIndex = 2;
            this.gridColumnDovizTipi.Width = 86;
            this.repositoryItemSpinEditDovizTipi.AutoHeight = false;
            this.repositoryItemSpinEditDovizTipi.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Overlay)});
            this.repositoryItemSpinEditDovizTipi.Name = "repositoryItemSpinEditDovizTipi";
            this.gridColumnAciklama.Caption = "Açıklama";
            this.gridColumnAciklama.FieldName = "Aciklama";
            this.gridColumnAciklama.Name = "gridColumnAciklama";
            this.gridColumnAciklama.Visible = true;
            this.gridColumnAciklama.VisibleIndex = 3;
            this.gridColumnAciklama.Width = 193;
            this.gridColumnPosKodu.Caption = "Pos Kodu";
            this.gridColumnPosKodu.FieldName = "PosKodu";
            this.gridColumnPosKodu.Name = "gridColumnPosKodu";
            this.gridColumnPosKodu.Visible = true;
            this.gridColumnPosKodu.VisibleIndex = 4;
            this.gridColumnPosKodu.Width = 125;
            this.gridColumnAmbarKodu.Caption = "Ambar Kodu";
            this.gridColumnAmbarKodu.FieldName = "AmbarKodu";
            this.gridColumnAmbarKodu.Name = "gridColumnAmbarKodu";
            this.gridColumnAmbarKodu.Visible = true;
            this.gridColumnAmbarKodu.VisibleIndex = 5;
            this.gridColumnAmbarKodu.Width = 110;
            this.gridColumnVirmanCariKodu.Caption = "Virman Cari Kodu";
            this.gridColumnVirmanCariKodu.FieldName = "VirmanCariKodu";
            this.gridColumnVirmanCariKodu.Name = "gridColumnVirmanCariKodu";
            this.gridColumnVirmanCariKodu.Visible = true;
            this.gridColumnVirmanCariKodu.VisibleIndex = 6;
            this.gridColumnVirmanCariKodu.Width = 125;
            this.gridColumnOkcSeriNo.Caption = "OkcSeriNo";
            this.gridColumnOkcSeriNo.FieldName = "OkcSeriNo";
            this.gridColumnOkcSeriNo.Name = "gridColumnOkcSeriNo";
            this.gridColumnOkcSeriNo.Visible = true;
            this.gridColumnOkcSeriNo.VisibleIndex = 7;
            this.gridColumnOkcSeriNo.Width = 102;
            this.simpleButtonDuzenle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonDuzenle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDuzenle.ImageOptions.Image")));
            this.simpleButtonDuzenle.Location = new System.Drawing.Point(1, 397);
            this.simpleButtonDuzenle.Name = "simpleButtonDuzenle";
            this.simpleButtonDuzenle.Size = new System.Drawing.Size(99, 39);
            this.simpleButtonDuzenle.TabIndex = 2;
            this.simpleButtonDuzenle.Text = "Düzenle";
            this.simpleButtonDuzenle.Click += new System.EventHandler(simpleButtonDuzenle_Click);
            this.simpleButtonKaydet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonKaydet.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonKaydet.ImageOptions.Image")));
            this.simpleButtonKaydet.Location = new System.Drawing.Point(106, 397);
            this.simpleButtonKaydet.Name = "simpleButtonKaydet";
            this.simpleButtonKaydet.Size = new System.Drawing.Size(99, 39);
            this.simpleButtonKaydet.TabIndex = 2;
            this.simpleButtonKaydet.Text = "Kaydet";
            this.simpleButtonKaydet.Click += new System.EventHandler(simpleButtonKaydet_Click);
            this.simpleButtonSil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonSil.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonSil.ImageOptions.Image")));
            this.simpleButtonSil.Location = new System.Drawing.Point(211, 397);
            this.simpleButtonSil.Name = "simpleButtonSil";
            this.simpleButtonSil.Size = new System.Drawing.Size(99, 39);
            this.simpleButtonSil.TabIndex = 2;
            this.simpleButtonSil.Text = "Sil";
            this.simpleButtonSil.Click += new System.EventHandler(simpleButtonSil_Click);
            this.simpleButtonApiyeGonder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonApiyeGonder.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonSil.ImageOptions.Image")));
            this.simpleButtonApiyeGonder.Location = new System.Drawing.Point(316, 397);
            this.simpleButtonApiyeGonder.Name = "simpleButtonApiyeGonder";
            this.simpleButtonApiyeGonder.Size = new System.Drawing.Size(118, 39);
            this.simpleButtonApiyeGonder.TabIndex = 2;
            this.simpleButtonApiyeGonder.Text = "Apiye Gönder";
            this.simpleButtonApiyeGonder.Click += new System.EventHandler(simpleButtonApiyeGonder_Click);
            this.simpleButtonKapat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonKapat.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonKapat.ImageOptions.Image")));
            this.simpleButtonKapat.Location = new System.Drawing.Point(900, 397);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new System.Drawing.Size(99, 39);
            this.simpleButtonKapat.TabIndex = 2;
            this.simpleButtonKapat.Text = "Kapat";
            this.simpleButtonKapat.Click += new System.EventHandler(simpleButtonKapat_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1002, 440);
            this.Controls.Add(this.simpleButtonKapat);
            this.Controls.Add(this.simpleButtonApiyeGonder);
            this.Controls.Add(this.simpleButtonSil);
            this.Controls.Add(this.simpleButtonKaydet);
            this.Controls.Add(this.simpleButtonDuzenle);
            this.Controls.Add(this.gridControl);
            this.Name = "FormRestaurantOdemeTipleriTanimlari";
            this.Text = "Restaurant Ödeme Tipleri";
            this.Load += new System.EventHandler(FormKasalar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditOdemeTipi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditDovizTipi)).EndInit();
            this.ResumeLayout(false);
        }

        private GridControl gridControl;
        /// <summary>
        /// Every handler reads and writes cells through this view by field name.
        /// </summary>
        private GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOdemeTipi;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditOdemeTipi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKasaKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDovizTipi;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditDovizTipi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAciklama;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPosKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmbarKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnVirmanCariKodu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOkcSeriNo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDuzenle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKaydet;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSil;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApiyeGonder;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKapat;
        private System.ComponentModel.IContainer components;
    }
}

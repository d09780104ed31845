/*
 * Shows a modal dialog that waits for a payment device to settle an order, by polling an HTTP
 * order API every two seconds and reporting progress in a status label and an orders grid. Callers
 * use ShowBox or ShowBoxAsync, which fill in the connection and order properties and return
 * Basarili once the dialog closes. Each timer tick lists the device's OPEN and LOCKED orders into
 * the grid, then looks up the target order by number and decides whether to close, keep waiting or
 * offer retry/cancel. The buttons call back into caller-supplied delegates or post a CANCELLED
 * status to the same API.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace ObdaRia.Restaurant
{
    public class FormInposOdemeBekleme : XtraForm
    {
        /// <summary>
        /// Re-entrancy flag for timer1_Tick: a poll can await up to seven 5-second requests while
        /// the 2-second timer keeps firing, so ticks that arrive mid-poll return at once instead of
        /// overlapping and interleaving label and grid updates.
        /// </summary>
        bool _durumSorgulaniyor = false;
        private IContainer components;
        private Timer timer1;
        private LabelControl labelControlTitle;
        private LabelControl labelControlStatus;
        private GridControl gridControlSiparisler;
        private GridView gridViewSiparisler;
        private SimpleButton simpleButtonYenidenGonder;
        private SimpleButton simpleButtonSeciliIptal;
        private SimpleButton simpleButtonIptal;
        /// <summary>
        /// Last merged OPEN+LOCKED list; kept across ticks, so if the OPEN request fails the
        /// previous tick's list is what gets merged with the new LOCKED results.
        /// </summary>
        List<OrderStatusApiItem> _activeOrders = new List<OrderStatusApiItem>();
        private readonly JavaScriptSerializer _serializer = new JavaScriptSerializer();
        /// <summary>
        /// Trailing slashes are trimmed and null is treated as empty before the "/api/..." paths
        /// are appended.
        /// </summary>
        public string ApiBaseUrl { get; set; }
        public string OkcSeriNo { get; set; }
        /// <summary>
        /// Sent as the "no" query parameter to find the order whose payment this dialog waits for.
        /// </summary>
        public int OrderNo { get; set; }
        /// <summary>
        /// Only displayed and, when it parses as a Guid, used as the fallback cancel target;
        /// polling never uses it.
        /// </summary>
        public string ApiOrderId { get; set; }
        public Func<bool> RetryAction { get; set; }
        /// <summary>
        /// When both retry delegates are set, the retry button uses this async one and ignores
        /// RetryAction.
        /// </summary>
        public Func<Task<bool>> RetryActionAsync { get; set; }
        public Func<bool> CancelAction { get; set; }
        /// <summary>
        /// Set to true only when a poll sees the target order as CLOSED; the cancel path and form
        /// load set it to false.
        /// </summary>
        public bool Basarili { get; private set; }

        public FormInposOdemeBekleme()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks in ShowDialog until a poll closes the form on payment or a cancel succeeds, then
        /// disposes the form and returns Basarili.
        /// </summary>
        public static bool ShowBox(string apiBaseUrl, string okcSeriNo, int orderNo, string apiOrderId, Func<bool> retryAction, Func<bool> cancelAction)
        {
            FormInposOdemeBekleme frm = new FormInposOdemeBekleme();
            frm.ApiBaseUrl = apiBaseUrl;
            frm.OkcSeriNo = okcSeriNo;
            frm.OrderNo = orderNo;
            frm.ApiOrderId = apiOrderId;
            frm.RetryAction = retryAction;
            frm.CancelAction = cancelAction;
            frm.ShowDialog();
            frm.Dispose();
            return frm.Basarili;
        }

        /// <summary>
        /// Despite returning a Task, the dialog is still shown modally and synchronously; the
        /// returned task is already completed with Basarili. Only the retry delegate differs from
        /// ShowBox.
        /// </summary>
        public static Task<bool> ShowBoxAsync(string apiBaseUrl, string okcSeriNo, int orderNo, string apiOrderId, Func<Task<bool>> retryAction, Func<bool> cancelAction)
        {
            FormInposOdemeBekleme frm = new FormInposOdemeBekleme();
            frm.ApiBaseUrl = apiBaseUrl;
            frm.OkcSeriNo = okcSeriNo;
            frm.OrderNo = orderNo;
            frm.ApiOrderId = apiOrderId;
            frm.RetryActionAsync = retryAction;
            frm.CancelAction = cancelAction;
            frm.ShowDialog();
            frm.Dispose();
            return Task.FromResult(frm.Basarili);
        }

        /// <summary>
        /// The first poll runs one timer interval (2000 ms) after load, so until then the grid is
        /// empty and the label shows the initial waiting text.
        /// </summary>
        private void FormInposOdemeBekleme_Load(object sender, EventArgs e)
        {
            Basarili = false;
            labelControlStatus.Text = BuildWaitingStatusText("Sipariş webhook API'ye gönderildi.");
            RefreshActiveOrdersGrid(new List<OrderStatusApiItem>());
            timer1.Start();
        }

        /// <summary>
        /// Order of checks: refresh the grid from OPEN then LOCKED orders, query the target order
        /// by number, and if that returns nothing, probe it by status CLOSED, LOCKED, ERROR,
        /// CANCELLED in that order before falling back to a generic waiting message. Any
        /// non-success HTTP status just skips that step.
        /// </summary>
        private async void timer1_Tick(object sender, EventArgs e)
        {
            if (_durumSorgulaniyor)
                return;
            _durumSorgulaniyor = true;
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.Timeout = TimeSpan.FromSeconds(5);
                    // A null OkcSeriNo makes Uri.EscapeDataString throw, which lands in the catch
                    // below and is shown as an API query error.
                    string baseUrl = (ApiBaseUrl ?? "").TrimEnd('/');
                    string activeOrdersText = string.Empty;

                    HttpResponseMessage activeResponse = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&status=OPEN" + "&pageNumber=1&pageSize=25");
                    if (activeResponse.IsSuccessStatusCode)
                    {
                        string activeBody = await activeResponse.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse activePaged = _serializer.Deserialize<PaginatedOrdersApiResponse>(activeBody);
                        // Null entries are dropped so later Id grouping and text building never
                        // dereference null.
                        _activeOrders = activePaged != null && activePaged.Items != null
                            ? activePaged.Items.Where(x => x != null).ToList()
                            : new List<OrderStatusApiItem>();
                        RefreshActiveOrdersGrid(_activeOrders);
                        activeOrdersText = BuildActiveOrdersText(_activeOrders);
                    }

                    HttpResponseMessage lockedResponse = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&status=LOCKED" + "&pageNumber=1&pageSize=25");
                    if (lockedResponse.IsSuccessStatusCode)
                    {
                        string lockedBody = await lockedResponse.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse lockedPaged = _serializer.Deserialize<PaginatedOrdersApiResponse>(lockedBody);
                        List<OrderStatusApiItem> lockedOrders = lockedPaged != null && lockedPaged.Items != null
                            ? lockedPaged.Items.Where(x => x != null).ToList()
                            : new List<OrderStatusApiItem>();
                        // Only when LOCKED orders exist is the list rebuilt; otherwise the
                        // OPEN-only grid from above stays.
                        if (lockedOrders.Count > 0)
                        {
                            // Deduplicates by Id keeping the first occurrence, so an OPEN copy
                            // wins over a LOCKED one; e.g. OPEN {A,B} and LOCKED {B,C} give A, B
                            // (OPEN), C.
                            List<OrderStatusApiItem> mergedOrders = _activeOrders
                                .Concat(lockedOrders)
                                .GroupBy(x => x.Id)
                                .Select(x => x.First())
                                .ToList();
                            _activeOrders = mergedOrders;
                            RefreshActiveOrdersGrid(_activeOrders);
                            activeOrdersText = BuildActiveOrdersText(_activeOrders);
                        }
                    }

                    HttpResponseMessage response = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&no=" + OrderNo.ToString() + "&pageNumber=1&pageSize=1");
                    if (response.IsSuccessStatusCode)
                    {
                        string body = await response.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse paged = _serializer.Deserialize<PaginatedOrdersApiResponse>(body);
                        // Page size 1, so at most the first match for this number is inspected.
                        OrderStatusApiItem targetOrder = paged != null && paged.Items != null && paged.Items.Count > 0
                            ? paged.Items[0]
                            : null;
                        if (targetOrder != null)
                        {
                            // CLOSED means paid: stop the timer before Close so no further tick
                            // runs against the closing form.
                            if (string.Equals(targetOrder.Status, "CLOSED", StringComparison.OrdinalIgnoreCase))
                            {
                                labelControlStatus.Text = "Ödeme başarılı. Satış kapatılıyor...";
                                Basarili = true;
                                timer1.Stop();
                                this.Close();
                                return;
                            }
                            if (string.Equals(targetOrder.Status, "ERROR", StringComparison.OrdinalIgnoreCase) ||
                                string.Equals(targetOrder.Status, "CANCELLED", StringComparison.OrdinalIgnoreCase))
                            {
                                labelControlStatus.Text = "Ödeme başarısız veya iptal edildi. Yeniden gönderebilir ya da iptal edebilirsiniz.";
                            }
                            else
                            {
                                labelControlStatus.Text = BuildWaitingStatusText("Ödeme durumu: " + targetOrder.Status, activeOrdersText);
                            }
                            // Any found status other than CLOSED ends the tick here, skipping the
                            // status-by-status fallback queries; the finally block still clears
                            // the re-entrancy flag.
                            return;
                        }
                    }

                    // Paged sorgu boş dönerse closed listesiyle son çapraz kontrol
                    HttpResponseMessage closedResponse = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&no=" + OrderNo.ToString() + "&status=CLOSED" + "&pageNumber=1&pageSize=1");
                    if (closedResponse.IsSuccessStatusCode)
                    {
                        string closedBody = await closedResponse.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse closedPaged = _serializer.Deserialize<PaginatedOrdersApiResponse>(closedBody);
                        if (closedPaged != null && closedPaged.Items != null && closedPaged.Items.Count > 0)
                        {
                            labelControlStatus.Text = "Ödeme başarılı. Satış kapatılıyor...";
                            Basarili = true;
                            timer1.Stop();
                            this.Close();
                            return;
                        }
                    }

                    // If previous statuses are empty but device is still processing, keep waiting.
                    HttpResponseMessage lockedByOrderResponse = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&no=" + OrderNo.ToString() + "&status=LOCKED" + "&pageNumber=1&pageSize=1");
                    if (lockedByOrderResponse.IsSuccessStatusCode)
                    {
                        string lockedByOrderBody = await lockedByOrderResponse.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse lockedByOrderPaged = _serializer.Deserialize<PaginatedOrdersApiResponse>(lockedByOrderBody);
                        if (lockedByOrderPaged != null && lockedByOrderPaged.Items != null && lockedByOrderPaged.Items.Count > 0)
                        {
                            // LOCKED keeps the dialog open and polling; only CLOSED ever ends it
                            // from the timer.
                            labelControlStatus.Text = BuildWaitingStatusText("Ödeme işlemde (LOCKED)...", activeOrdersText);
                            return;
                        }
                    }
                    HttpResponseMessage errorResponse = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&no=" + OrderNo.ToString() + "&status=ERROR" + "&pageNumber=1&pageSize=1");
                    if (errorResponse.IsSuccessStatusCode)
                    {
                        string errorBody = await errorResponse.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse errorPaged = _serializer.Deserialize<PaginatedOrdersApiResponse>(errorBody);
                        if (errorPaged != null && errorPaged.Items != null && errorPaged.Items.Count > 0)
                        {
                            // ERROR and CANCELLED only change the message; the timer keeps polling
                            // so a later retry can still end in CLOSED.
                            labelControlStatus.Text = "Ödeme başarısız oldu. Yeniden gönderebilir ya da iptal edebilirsiniz.";
                            return;
                        }
                    }

                    HttpResponseMessage cancelledResponse = await httpClient.GetAsync(baseUrl + "/api/getOrders" + "?csn=" + Uri.EscapeDataString(OkcSeriNo) + "&no=" + OrderNo.ToString() + "&status=CANCELLED" + "&pageNumber=1&pageSize=1");
                    if (cancelledResponse.IsSuccessStatusCode)
                    {
                        string cancelledBody = await cancelledResponse.Content.ReadAsStringAsync();
                        PaginatedOrdersApiResponse cancelledPaged = _serializer.Deserialize<PaginatedOrdersApiResponse>(cancelledBody);
                        if (cancelledPaged != null && cancelledPaged.Items != null && cancelledPaged.Items.Count > 0)
                        {
                            labelControlStatus.Text = "Ödeme iptal edildi. Yeniden gönderebilir ya da iptal edebilirsiniz.";
                            return;
                        }
                    }

                    labelControlStatus.Text = BuildWaitingStatusText("Cihazdan yanıt bekleniyor...", activeOrdersText);
                }
            }
            catch (Exception ex)
            {
                // Network errors, timeouts and JSON failures all end up here, and the next tick
                // tries again.
                labelControlStatus.Text = "API durum sorgusunda hata: " + ex.Message;
            }
            finally
            {
                _durumSorgulaniyor = false;
            }
        }

        /// <summary>
        /// Example: topLine "X", OrderNo 42, empty ApiOrderId, OkcSeriNo "S1" and no orders text
        /// give "X\nSipariş No: 42\nCihaz: S1"; the Id line and orders line appear only when
        /// non-blank.
        /// </summary>
        private string BuildWaitingStatusText(string topLine, string activeOrdersText = null)
        {
            string text = (topLine ?? string.Empty) + "\nSipariş No: " + OrderNo.ToString();
            if (!string.IsNullOrWhiteSpace(ApiOrderId))
                text += "\nSipariş Id: " + ApiOrderId;
            text += "\nCihaz: " + OkcSeriNo;
            if (!string.IsNullOrWhiteSpace(activeOrdersText))
                text += "\n" + activeOrdersText;
            return text;
        }

        /// <summary>
        /// Lists at most four orders as "#No Name", omitting blank names; e.g. No 5 "Masa 3" and No
        /// 7 with no name give "Açık siparişler: #5 Masa 3 | #7".
        /// </summary>
        private string BuildActiveOrdersText(List<OrderStatusApiItem> items)
        {
            if (items == null || items.Count == 0)
                return "Açık sipariş: yok";
            List<string> lines = items
                .Where(x => x != null)
                .Take(4)
                .Select(x => "#" + x.No.ToString() + (string.IsNullOrWhiteSpace(x.Name) ? string.Empty : " " + x.Name))
                .ToList();
            return lines.Count == 0 ? "Açık sipariş: yok" : "Açık siparişler: " + string.Join(" | ", lines);
        }

        /// <summary>
        /// Does nothing when no retry delegate is set. Neither Basarili nor the timer is touched,
        /// so polling continues and decides the outcome after the resend.
        /// </summary>
        private async void simpleButtonYenidenGonder_Click(object sender, EventArgs e)
        {
            if (RetryAction == null && RetryActionAsync == null)
                return;
            labelControlStatus.Text = "Sipariş yeniden gönderiliyor...";
            bool sonuc;
            if (RetryActionAsync != null)
                sonuc = await RetryActionAsync();
            else
                sonuc = RetryAction();
            labelControlStatus.Text = sonuc ? "Sipariş yeniden gönderildi. Cihazdan yanıt bekleniyor..." : "Yeniden gönderme başarısız oldu.";
        }

        /// <summary>
        /// Picks the focused grid row's Id first and falls back to ApiOrderId parsed as a Guid. It
        /// cancels on the API before running CancelAction. A null CancelAction counts as success.
        /// Only when both succeed does the dialog close with Basarili false.
        /// </summary>
        private void simpleButtonIptal_Click(object sender, EventArgs e)
        {
            Guid? selectedOrderId = null;
            if (gridViewSiparisler != null && gridViewSiparisler.FocusedRowHandle >= 0)
            {
                OrderStatusApiItem focusedOrder = gridViewSiparisler.GetRow(gridViewSiparisler.FocusedRowHandle) as OrderStatusApiItem;
                if (focusedOrder != null)
                    selectedOrderId = focusedOrder.Id;
            }
            if (!selectedOrderId.HasValue && !string.IsNullOrWhiteSpace(ApiOrderId))
            {
                Guid apiOrderGuid;
                if (Guid.TryParse(ApiOrderId, out apiOrderGuid))
                    selectedOrderId = apiOrderGuid;
            }

            if (!selectedOrderId.HasValue)
            {
                labelControlStatus.Text = "İptal için sipariş kimliği bulunamadı. Lütfen listeden sipariş seçiniz.";
                return;
            }

            bool apiCancelled = CancelOrderOnApi(selectedOrderId.Value);
            // The && short-circuits, so CancelAction is never run when the API cancel failed.
            bool localCancelled = apiCancelled && (CancelAction == null || CancelAction());
            // If the API cancel succeeded but CancelAction returned false, the order is already
            // CANCELLED on the API while the dialog stays open showing a failure.
            if (!apiCancelled || !localCancelled)
            {
                labelControlStatus.Text = "İptal isteği başarısız oldu.";
                return;
            }

            Basarili = false;
            timer1.Stop();
            this.Close();
        }

        /// <summary>
        /// Cancels only on the API. CancelAction is not called and the dialog stays open. The grid
        /// is not refreshed here; the next poll stops listing the order once it is no longer OPEN
        /// or LOCKED.
        /// </summary>
        private void simpleButtonSeciliIptal_Click(object sender, EventArgs e)
        {
            if (gridViewSiparisler == null || gridViewSiparisler.FocusedRowHandle < 0)
            {
                labelControlStatus.Text = "İptal için listeden bir sipariş seçiniz.";
                return;
            }

            OrderStatusApiItem selectedOrder = gridViewSiparisler.GetRow(gridViewSiparisler.FocusedRowHandle) as OrderStatusApiItem;
            if (selectedOrder == null)
            {
                labelControlStatus.Text = "Seçili sipariş okunamadı.";
                return;
            }

            bool apiCancelled = CancelOrderOnApi(selectedOrder.Id);
            if (!apiCancelled)
            {
                labelControlStatus.Text = "Seçili sipariş iptal edilemedi.";
                return;
            }

            labelControlStatus.Text = "Seçili sipariş iptal edildi. Liste güncelleniyor...";
        }

        /// <summary>
        /// Posts a JSON body with csn, orderId and status "CANCELLED" and returns whether the HTTP
        /// status was successful. Any exception, including the 15-second timeout, yields false.
        /// </summary>
        private bool CancelOrderOnApi(Guid orderId)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.Timeout = TimeSpan.FromSeconds(15);
                    string baseUrl = (ApiBaseUrl ?? string.Empty).TrimEnd('/');
                    string payload = _serializer.Serialize(new { csn = OkcSeriNo, orderId = orderId, status = "CANCELLED" });
                    StringContent content = new StringContent(payload, Encoding.UTF8, "application/json");
                    // .Result waits synchronously, so the UI thread is held until the POST
                    // completes or times out.
                    HttpResponseMessage response = httpClient.PostAsync(baseUrl + "/api/updateOrderStatus", content).Result;
                    return response.IsSuccessStatusCode;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Null becomes an empty list so the grid clears instead of keeping stale rows;
        /// BestFitColumns then resizes columns to the new contents.
        /// </summary>
        private void RefreshActiveOrdersGrid(List<OrderStatusApiItem> items)
        {
            if (gridControlSiparisler == null)
                return;
            gridControlSiparisler.DataSource = items ?? new List<OrderStatusApiItem>();
            if (gridViewSiparisler != null)
                gridViewSiparisler.BestFitColumns();
        }

        /// <summary>
        /// The timer is owned by components, so disposing it here stops further ticks after the
        /// dialog is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title, status label, orders grid (read-only, no group panel) and three
        /// buttons, sets the timer interval to 2000 ms, and wires the Tick, Load and button Click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer1 = new Timer(this.components);
            this.labelControlTitle = new LabelControl();
            this.labelControlStatus = new LabelControl();
            this.gridControlSiparisler = new GridControl();
            this.gridViewSiparisler = new GridView();
            this.simpleButtonYenidenGonder = new SimpleButton();
            this.simpleButtonIptal = new SimpleButton();
            this.simpleButtonSeciliIptal = new SimpleButton();
            ((ISupportInitialize)(this.gridControlSiparisler)).BeginInit();
            ((ISupportInitialize)(this.gridViewSiparisler)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelControlTitle.Appearance.Options.UseFont = true;
            this.labelControlTitle.Location = new Point(18, 12);
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.Size = new Size(180, 19);
            this.labelControlTitle.TabIndex = 0;
            this.labelControlTitle.Text = "Inpos Ödeme Bekleniyor";
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Appearance.Font = new Font("Tahoma", 10F);
            this.labelControlStatus.Appearance.Options.UseFont = true;
            this.labelControlStatus.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelControlStatus.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControlStatus.Location = new Point(18, 48);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new Size(314, 72);
            this.labelControlStatus.TabIndex = 1;
            this.labelControlStatus.Text = "Sipariş webhook API'ye gönderildi. Cihazdan ödeme sonucu bekleniyor...";
            // 
            // gridControlSiparisler
            // 
            this.gridControlSiparisler.Location = new Point(18, 126);
            this.gridControlSiparisler.MainView = this.gridViewSiparisler;
            this.gridControlSiparisler.Name = "gridControlSiparisler";
            this.gridControlSiparisler.Size = new Size(520, 190);
            this.gridControlSiparisler.TabIndex = 2;
            this.gridControlSiparisler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSiparisler});
            // 
            // gridViewSiparisler
            // 
            this.gridViewSiparisler.GridControl = this.gridControlSiparisler;
            this.gridViewSiparisler.Name = "gridViewSiparisler";
            this.gridViewSiparisler.OptionsBehavior.Editable = false;
            this.gridViewSiparisler.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSiparisler.OptionsView.ShowGroupPanel = false;
            // 
            // simpleButtonYenidenGonder
            // 
            this.simpleButtonYenidenGonder.Location = new Point(18, 322);
            this.simpleButtonYenidenGonder.Name = "simpleButtonYenidenGonder";
            this.simpleButtonYenidenGonder.Size = new Size(170, 40);
            this.simpleButtonYenidenGonder.TabIndex = 3;
            this.simpleButtonYenidenGonder.Text = "Yeniden Gönder";
            this.simpleButtonYenidenGonder.Click += new EventHandler(this.simpleButtonYenidenGonder_Click);
            // 
            // simpleButtonSeciliIptal
            // 
            this.simpleButtonSeciliIptal.Location = new Point(194, 322);
            this.simpleButtonSeciliIptal.Name = "simpleButtonSeciliIptal";
            this.simpleButtonSeciliIptal.Size = new Size(170, 40);
            this.simpleButtonSeciliIptal.TabIndex = 4;
            this.simpleButtonSeciliIptal.Text = "Seçili Siparişi İptal Et";
            this.simpleButtonSeciliIptal.Click += new EventHandler(this.simpleButtonSeciliIptal_Click);
            // 
            // simpleButtonIptal
            // 
            this.simpleButtonIptal.Location = new Point(368, 322);
            this.simpleButtonIptal.Name = "simpleButtonIptal";
            this.simpleButtonIptal.Size = new Size(170, 40);
            this.simpleButtonIptal.TabIndex = 5;
            this.simpleButtonIptal.Text = "İptal Et";
            this.simpleButtonIptal.Click += new EventHandler(this.simpleButtonIptal_Click);
            // 
            // FormInposOdemeBekleme
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(558, 377);
            this.Controls.Add(this.simpleButtonSeciliIptal);
            this.Controls.Add(this.gridControlSiparisler);
            this.Controls.Add(this.simpleButtonIptal);
            this.Controls.Add(this.simpleButtonYenidenGonder);
            this.Controls.Add(this.labelControlStatus);
            this.Controls.Add(this.labelControlTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInposOdemeBekleme";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inpos Ödeme";
            this.Load += new EventHandler(this.FormInposOdemeBekleme_Load);
            ((ISupportInitialize)(this.gridControlSiparisler)).EndInit();
            ((ISupportInitialize)(this.gridViewSiparisler)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// JSON envelope from /api/getOrders; only Items is read, and a null Items is treated the
        /// same as an empty page everywhere.
        /// </summary>
        private sealed class PaginatedOrdersApiResponse
        {
            public List<OrderStatusApiItem> Items { get; set; }
        }

        /// <summary>
        /// One order as returned by the API: Id is the key for deduplication and cancellation,
        /// Status is compared case-insensitively against CLOSED, ERROR and CANCELLED, and No and
        /// Name feed the open-orders text.
        /// </summary>
        private sealed class OrderStatusApiItem
        {
            public Guid Id { get; set; }
            public string Status { get; set; }
            public int No { get; set; }
            public string Name { get; set; }
        }
    }
}

/*
 * Queries delivery orders from the message server, shows them in a grid, and lets the user filter
 * them, open one in detail, start a new application or cancel the selected order. OnLoad connects
 * the HSMessageClient, builds the grid columns and filter combos, and sends query 13005. Replies
 * arrive on Message_MessageReceived and are posted to the UI thread, where MsgResponse stores the
 * returned table in DataTable_Source and InitViewData rebuilds the displayed rows from it.
 * Cancelling sends request 13008, disables the cancel button and runs the timer as a timeout until
 * the reply comes back. The form's identity string, the source table and the view schema are
 * shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;
using HolyskyComm.tool;
using WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 仓单提货申请查询界面
    /// </summary>
    public partial class WarehouseReceiptOutStorageForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Owned by this form for its whole life. OnLoad subscribes it and connects it. OnClosed
        /// disposes it, and so does OnLoad when setup throws. Every request in this form goes out
        /// through its Notify method.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Empty until OnLoad builds it from the form's text and window handle. It is then used as
        /// both the client's Identity and the Sender of each request, so it must be set before
        /// RefreshData or b_logout_Click send anything.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 主数据源
        /// </summary>
        private DataTable m_dtDataTable;
        /// <summary>
        /// 显示层数据源
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 主数据源
        /// </summary>
        private DataTable DataTable_Source
        {
            // Never returns null. Callers such as InitViewData can call Select on the result
            // without checking, even before any reply has arrived.
            get
            {
                // A table with zero columns counts as missing, the same as null, so an empty table
                // from the server is replaced by the empty schema below on the next read.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    // Builds an empty table with the 24 response columns. InitViewData reads
                    // several of them without checking that they exist, so at load time this
                    // schema lets it run over zero rows and bind an empty grid.
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_rpcodes);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_descn);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_transactor);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_fee);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_editor);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_auditor);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtunit);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtsd);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wght);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_diff);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dltime);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_time);
                }
                return m_dtDataTable;
            }
            // MsgResponse assigns the server's table here as it is, without copying it or checking
            // its columns. Any column InitViewData reads unchecked must therefore be present in
            // that table.
            set
            {
                m_dtDataTable = value;
            }
        }
        /// <summary>
        /// 审核状态
        /// </summary>
        private List<int> m_auditstatus;
        /// <summary>
        /// 审核状态
        /// </summary>
        protected virtual List<int> AuditStatus
        {
            // Created on first read and cached. The request puts this same list object into the
            // query for the first two status choices; it does not copy it.
            get
            {
                // Lazy creation lets a derived class override the property with its own list. It
                // also means the list is never rebuilt once created.
                if (m_auditstatus == null)
                {
                    m_auditstatus = new List<int>();
                    m_auditstatus.Add(1);
                    m_auditstatus.Add(2);
                    m_auditstatus.Add(4);
                }
                return m_auditstatus;
            }
        }
        /// <summary>
        /// 审核通过状态
        /// </summary>
        private List<int> m_auditpassstatus;
        /// <summary>
        /// 审核通过状态
        /// </summary>
        protected virtual List<int> Auditpassstatus
        {
            // Single-value list read by GetRequestContent for the "all" choice and for every
            // status choice past index 1. Like AuditStatus, the cached instance itself goes into
            // the request.
            get
            {
                if (m_auditpassstatus == null)
                {
                    m_auditpassstatus = new List<int>();
                    m_auditpassstatus.Add(5);
                }
                return m_auditpassstatus;
            }
        }
        /// <summary>
        /// 获取当前记录的DataRow
        /// </summary>
        public System.Data.DataRow SelectedDataRow
        {
            // Returns null when nothing is selected, so b_detail_Click and b_logout_Click test for
            // null before reading a column.
            get
            {
                // MultiSelect is off and the selection mode is FullRowSelect, so at most one row
                // is selected and index 0 is the only one to read.
                if (this.view_main.SelectedRows != null && this.view_main.SelectedRows.Count > 0)
                {
                    DataGridViewRow selectrow = view_main.SelectedRows[0];
                    // The grid is bound to a DataTable, so each bound item is a DataRowView. Its
                    // Row belongs to the table built by InitViewData, which means columns such as
                    // dlid are read from the view copy, not from DataTable_Source.
                    return ((DataRowView)selectrow.DataBoundItem).Row;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// The controls have to exist before styling is applied, so InitializeComponent runs first.
        /// Data loading waits until OnLoad, when a window handle is available for the message
        /// identity.
        /// </summary>
        public WarehouseReceiptOutStorageForm()
        {
            // Creates and lays out every control declared in the designer part. Both calls below
            // touch view_main, so they must come after it.
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }
        /// <summary>
        /// 多语言
        /// </summary>
        public void SetLanguage()
        {

        }
        /// <summary>
        /// 界面样式
        /// </summary>
        public void SetFormStyle()
        {
            // Turns on double buffering for the form itself to reduce flicker while the grid and
            // the loading circles repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView.DoubleBuffered is protected, so it is reached through reflection with
            // non-public instance binding flags. If that property were ever missing, GetProperty
            // would return null and this line would throw from the constructor.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);
            // The icon is taken by key from the shared picture store on Program.
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
            SetGridViewStytle();
        }
        /// <summary>
        /// 设置皮肤相关
        /// </summary>
        private void SetGridViewStytle()
        {
            // Replaces the colours and font set in the designer with the application-wide grid
            // skin, so this must run after InitializeComponent, or the designer values would win.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Header height becomes fixed here, which overrides the AutoSize mode chosen in the
            // designer.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        /// <summary>
        /// 消息回调通知处理
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // The catch logs and swallows every failure, so a bad message never propagates back
            // into the message client.
            try
            {
                // The payload is taken from the message's Annex. An annex of another type becomes
                // null, and MsgResponse then throws reading MsgId; that exception is caught and
                // logged there.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                // Controls may only be touched on the thread that owns the form's handle.
                // BeginInvoke queues MsgResponse on that thread and returns without waiting,
                // whatever thread raised this event.
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Without a handle BeginInvoke would throw, so a message that arrives before the
                // handle exists, or after it is destroyed, is dropped silently.
                if (this.IsHandleCreated)
                    this.BeginInvoke(del, msg);
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        /// <summary>
        /// 消息处理
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Replies with any other MsgId fall through the switch and are ignored.
                switch (msg.MsgId)
                {
                    // Query reply. The grid is rebuilt only for a Def reply that carries a
                    // DataTable. Any other reply to 13005 keeps the old rows but still stops the
                    // spinner.
                    case 13005: //提货单查询
                        if (msg.MsgType == enHSMessageType.Def)
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null)
                            {
                                // Replaces the whole source table, and InitViewData then copies
                                // every row into a fresh view table. A reply therefore never
                                // merges with rows shown earlier.
                                DataTable_Source = dt;
                                InitViewData();
                            }
                        }
                        // Runs for every 13005 reply, successful or not, so the spinner
                        // RefreshData started is always stopped once a reply arrives.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        l_errnotice.Text = "";
                        l_errnotice.Visible = false;
                        break;
                    // Cancel reply. The UI state that b_logout_Click set up is undone before the
                    // outcome is checked: the timeout timer stops, the spinner and progress bar
                    // hide, and the button is enabled again.
                    case 13008://提货单注销
                        // Stopping here keeps timer_Tick from later writing its timeout text over
                        // the result of a reply that has already arrived.
                        timer.Stop();
                        ntLoadingCircle_submit.Active = false;
                        ntLoadingCircle_submit.Visible = false;
                        pb_status.Visible = false;
                        l_errnotice.Visible = true;
                        b_logout.Enabled = true;
                        l_errnotice.Text = "";
                        // A Def reply counts as success and triggers a fresh 13005 query, so the
                        // cancelled order's new state is reloaded from the server.
                        if (msg.MsgType == enHSMessageType.Def)
                        {
                            l_errnotice.Text = "提货单注销成功!";
                            MessageBoxEx.Show(this, l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            RefreshData(true);
                        }
                        else
                        {
                            // On failure the content may carry an ErrMsg. Without one, the box
                            // shows only the generic failure line and the notice label stays
                            // empty.
                            ErrMsg err = msg.Content as ErrMsg;
                            string strText = "提货单注销失败!\r\n\r\n";
                            if (err != null)
                            {
                                strText += string.Format("原因：{0}", err.FormatErrMessage);
                                l_errnotice.Text = err.FormatErrMessage;
                            }
                            MessageBoxEx.Show(this, strText, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Moves focus back to the cancel button so the user can retry at once.
                            b_logout.Select();
                        }
                        break;

                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        /// <summary>
        /// The order of steps matters. The identity and subscription are set before Connect so no
        /// reply is missed. InitView builds the view schema that InitViewData copies. The four
        /// combo and date initialisers must run before RefreshData, because GetRequestContent reads
        /// their selections.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Reading Handle forces the window handle to exist. That makes the identity unique
                // per open window and also lets Message_MessageReceived pass its IsHandleCreated
                // check.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // Subscribes before connecting, so a message delivered straight after Connect
                // already has a handler.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Builds the columns and binds the empty view table. InitViewData then binds an
                // empty copy, because the source table has no rows yet.
                InitView();
                InitViewData();
                InitContract();
                Initwarehouse();
                InitStatus();
                InitTime();
                // Sends the first query with the default filters: all contracts, all warehouses,
                // the first status entry, and today's application date range.
                this.RefreshData(true);
            }
            catch (Exception ep)
            {
                // Any failure in the setup above, such as a warehouse id that long.Parse cannot
                // read, skips the remaining initialisers and the first query. It also disposes the
                // client, so no later request can be sent from this form.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ep);
            }
        }
        /// <summary>
        /// Releases the message client once the form has closed. After this, a reply still in the
        /// queue meets no subscriber.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }
        /// <summary>
        /// 右键菜单单击
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Matches by item Name, so refresh is the only menu action handled. It re-queries
                // with the current filter values.
                if (e.ClickedItem.Name.Equals(this.menuitem_refresh.Name))
                {
                    RefreshData(true);
                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        /// <summary>
        /// 表格鼠标按下
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets any cursor that other code may have left on the grid before the click is
                // handled.
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    // Right-clicking the column header row or the top-left corner detaches the
                    // context menu, so the refresh menu opens only over the data area and row
                    // headers.
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        // Clearing the property for header clicks means the grid's own
                        // context-menu handling shows nothing there.
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    // Numbers count down from the top. With 5 rows, RowIndex 0 is drawn as 5 and
                    // RowIndex 4 as 1.
                    int rowNumber = 0;
                    // RowCount includes every row in the grid, so the numbers follow display order
                    // and shift after sorting or a refresh.
                    rowNumber = view_main.RowCount - e.RowIndex;
                    string strRownum = rowNumber.ToString();
                    // Drawn into the row header, 10 px right and 5 px down from the row's top-left
                    // corner, using the column-header font and the row-header fore colour.
                    e.Graphics.DrawString(strRownum, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        /// <summary>
        /// 颜色高亮
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative indexes mean header cells, and those are left to default painting.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Colours only a column named MyKeys.FundsFlow_amount. For any other column this
                // handler changes nothing and the cell paints with its normal style.
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
                {
                    decimal decAmount = 0;
                    // A value that does not parse as a decimal leaves the style untouched. For one
                    // that does, the sign picks the colour.
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out decAmount))
                    {
                        // Selection colours are set as well, so a selected row keeps the sign
                        // colour. For example, -3.5 paints green, 2 red and 0 black.
                        if (decAmount < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (decAmount > 0)
                        {
                            e.CellStyle.ForeColor = Color.Red;
                            e.CellStyle.SelectionForeColor = Color.Red;
                        }
                        else
                        {
                            e.CellStyle.ForeColor = Color.Black;
                            e.CellStyle.SelectionForeColor = Color.Black;
                        }
                    }
                }
            }
        }
        private void b_search_Click(object sender, EventArgs e)
        {
            string strError = "";
            // The query is sent only when both date ranges pass validation. Otherwise the first
            // error found is shown and no request goes out.
            if (ValidateFrom(out strError))
            {
                RefreshData(true);
            }
            else
            {
                MessageBoxEx.Show(this, strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void b_reset_Click(object sender, EventArgs e)
        {
            // Resets each filter to its first entry (the "全部" item where the combos are bound) and
            // the dates to today. It does not query; the user still has to press search.
            tb_lading_code.Text = "";
            if (cbb_contract.Items.Count > 0)
                cbb_contract.SelectedIndex = 0;
            if (cbb_whname.Items.Count > 0)
                cbb_whname.SelectedIndex = 0;
            // Selecting index 0 can raise cbb_status_SelectedIndexChanged, which hides the
            // delivery date pickers again when the first entry is not key 2.
            if (cbb_status.Items.Count > 0)
                cbb_status.SelectedIndex = 0;
            // Also resets the hidden delivery pickers to today, so ValidateFrom checks them
            // against a valid range.
            InitTime();
        }
        #region 数据刷新
        /// <summary>
        /// 加载表格网格图标
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Nothing is drawn when no global layout icon is loaded.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Centred horizontally in the row-header column, 9 px left of its midpoint and
                    // 3 px from the top. With the designer's RowHeadersWidth of 40, x = 11.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        #endregion
        /// <summary>
        /// 初始化合约
        /// </summary>
        private void InitContract()
        {
            // An empty contract list leaves the combo unbound, and the else branch clears any
            // items it had.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                // Key -1 stands for "all". GetRequestContent sends a contract id only when
                // SelectedIndex > 0, so this first entry adds no contract filter.
                Dictionary<long, string> oConDic = new Dictionary<long, string>();
                oConDic.Add(-1, "全部");
                foreach (ContractInfo conInfo in GlobalInfo.g_oContractList)
                {
                    // Dictionary.Add throws on a duplicate key. Two contracts with the same id, or
                    // a contract id of -1, would make InitContract throw into OnLoad's catch.
                    oConDic.Add(conInfo.m_lId, conInfo.m_szName);
                }
                // Bound through a BindingSource over the dictionary, each item is a key/value
                // pair. DisplayMember "Value" shows the name, and SelectedValue returns the long
                // id.
                BindingSource bs = new BindingSource();
                bs.DataSource = oConDic;
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bs;
                // The dictionary always holds at least the "all" entry here, so the first item is
                // always selected after binding.
                if (oConDic != null && oConDic.Count > 0)
                {
                    cbb_contract.SelectedIndex = 0;
                }
            }
            else
            {
                // Items can only be cleared while the combo has no DataSource. It is unbound on
                // this path unless an earlier call bound it.
                cbb_contract.Items.Clear();
            }
        }
        /// <summary>
        /// 加载仓库
        /// </summary>
        private void Initwarehouse()
        {
            // Same pattern as InitContract: key -1 "全部" first, then one entry per warehouse row,
            // or a cleared combo when there are no rows.
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> whDic = new Dictionary<long, string>();
                whDic.Add(-1, "全部");
                foreach (DataRow wh in GlobalInfo.g_dtWareHouse.Rows)
                {
                    // The id is read as text and converted with long.Parse. An empty or
                    // non-numeric id throws, and so does a duplicate; either way OnLoad's catch
                    // skips the rest of setup.
                    whDic.Add(long.Parse(wh[MyKeys.WareHouse_whid].ToString()), wh[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = whDic;
                cbb_whname.DisplayMember = "Value";
                cbb_whname.ValueMember = "Key";
                cbb_whname.DataSource = bs;
                if (whDic != null && whDic.Count > 0)
                {
                    cbb_whname.SelectedIndex = 0;
                }
            }
            else
            {
                cbb_whname.Items.Clear();
            }
        }
        /// <summary>
        /// 加载提货单状态
        /// </summary>
        private void InitStatus()
        {
            // The global status map is only checked for null here. The combo entries are the three
            // fixed ones below: key -1 "全部", 1 and 2.
            if (GlobalInfo.dir_DeliveryStatus != null)
            {
                Dictionary<int, string> dicstatus = new Dictionary<int, string>();
                dicstatus.Add(-1, "全部");
                dicstatus.Add(1, "待提货");
                dicstatus.Add(2, "已提货");
                BindingSource bs = new BindingSource();
                bs.DataSource = dicstatus;
                cbb_status.DisplayMember = "Value";
                cbb_status.ValueMember = "Key";
                // The handler is detached while DataSource is assigned, so the selection change
                // caused by binding does not run cbb_status_SelectedIndexChanged.
                cbb_status.SelectedIndexChanged -= new EventHandler(cbb_status_SelectedIndexChanged);
                cbb_status.DataSource = bs;
                cbb_status.SelectedIndexChanged += new EventHandler(cbb_status_SelectedIndexChanged);
                // The handler is attached again before this, so setting index 0 here can toggle
                // the delivery pickers, and only when the global map has entries.
                if (GlobalInfo.dir_DeliveryStatus != null && GlobalInfo.dir_DeliveryStatus.Count > 0)
                {
                    cbb_status.SelectedIndex = 0;
                }
            }
            else
            {
                cbb_status.Items.Clear();
            }
        }
        /// <summary>
        /// 时间初始化
        /// </summary>
        private void InitTime()
        {
            DateTime begintime, endtime;
            DateTime nowtime = DateTime.Now;
            // Formatting to a date-only string and parsing it back drops the time of day. A clock
            // reading of 14:30 becomes 00:00:00 of the same day.
            begintime = DateTime.Parse(nowtime.ToString("yyyy-MM-dd"));
            // One second before the next midnight, so the range is the whole current day, 00:00:00
            // to 23:59:59.
            endtime = begintime.AddDays(1).AddSeconds(-1);
            dtp_begintime.Value = begintime;
            dtp_endtime.Value = endtime;
            // The delivery pickers get the same range even while hidden. ValidateFrom checks them
            // regardless of visibility.
            dtp_dlbegintime.Value = begintime;
            dtp_dlendtime.Value = endtime;
        }
        /// <summary>
        /// 时间控件时间
        /// </summary>
        private DateTime GetDTPTime(DateTimePicker dtp, bool isfirst)
        {
            DateTime begintime;
            DateTime value = dtp.Value;
            // Only the calendar day of the picker is used: any time it holds becomes 00:00:00 via
            // the same format-and-parse step as InitTime.
            begintime = DateTime.Parse(value.ToString("yyyy-MM-dd"));
            if (isfirst)
            {
                return begintime;
            }
            else
            {
                // The end of a range is the last second of the chosen day. A picker showing 08:00
                // returns 23:59:59 of that day.
                return begintime.AddDays(1).AddSeconds(-1);
            }
        }
        private bool ValidateFrom(out string errorMsg)
        {
            errorMsg = string.Empty;
            DateTime begintime, endtime;
            begintime = GetDTPTime(dtp_begintime, true);
            endtime = GetDTPTime(dtp_endtime, false);
            // Start is midnight of its day and end is 23:59:59 of its day. The same day gives
            // 86399 seconds and passes; the test fails only when the end day comes before the
            // start day.
            if ((endtime - begintime).TotalSeconds <= 0)
            {
                errorMsg = "申请开始日期必须小于结束日期";
                return false;
            }
            // The delivery range is checked whether or not its pickers are visible. While hidden
            // they keep the values InitTime or the last reset gave them.
            begintime = GetDTPTime(dtp_dlbegintime, true);
            endtime = GetDTPTime(dtp_dlendtime, false);
            if ((endtime - begintime).TotalSeconds <= 0)
            {
                errorMsg = "出库开始日期必须小于结束日期";
                return false;
            }
            return true;
        }
        #region DataGridViewInit
        /// <summary>
        /// 视图构造
        /// </summary>
        private void InitView()
        {
            try
            {
                // Holds only the view schema. It gains columns the source lacks, namely shorttime,
                // certtype_str and status_str, which InitViewData fills. InitViewData copies this
                // table, so its column set must match the columns configured below.
                this.m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dltime);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_shorttime);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_rpcodes);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_transactor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype_str);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_fee);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_editor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_auditor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtunit);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wghtsd);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_wght);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_diff);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status_str);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_descn);
                // Binding with auto-generation on creates one grid column per table column, named
                // by the MyKeys string. The indexers below depend on those names and would throw
                // if a key were missing.
                view_main.DataSource = this.m_dtViewTable;
                #region 列名
                // Header texts come in pairs for raw/label columns such as status and status_str;
                // the raw one of each pair is hidden below.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].HeaderText = "提货单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].HeaderText = "提货单编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].HeaderText = "仓库名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].HeaderText = "交易商编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].HeaderText = "交易商名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].HeaderText = "关联仓单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].HeaderText = "提货人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].HeaderText = "提货人证件类型";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].HeaderText = "提货人证件类型";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].HeaderText = "提货人证件号码";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].HeaderText = "提货费";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].HeaderText = "录入人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].HeaderText = "审核人";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].HeaderText = "单位标重(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].HeaderText = "标准总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].HeaderText = "实际总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].HeaderText = "溢短总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].HeaderText = "块数";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].HeaderText = "申请日期";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].HeaderText = "提货时间";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].HeaderText = "提货日期";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].HeaderText = "备注";
                #endregion
                #region 列宽
                // DisplayedCells sizing recomputes each width from the visible cells, and
                // MinimumWidth keeps narrow or empty columns readable.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].MinimumWidth = 140;
                #endregion
                #region 列显示／隐藏
                // Hides ids, raw codes and detail fields, so the visible grid shows the order
                // code, names, dates, status label and weights.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Visible = false;
                #endregion
                #region 列协助信息
                // Marks with Tag 0 the columns the previous block hides; this form itself never
                // reads Tag.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Tag = 0; //隐藏仓库id
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Tag = 0; //隐藏合约id
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Tag = 0;//隐藏状态
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Tag = 0; //隐藏提货单id
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].Tag = 0;//证件号码
                #endregion
                #region 是否允许排序
                // Programmatic mode stops a header click from sorting; ordering comes only from
                // the default-view sort InitViewData sets.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].SortMode = DataGridViewColumnSortMode.Programmatic;
                #endregion
                #region 列对齐方式
                // Text columns are left-aligned, fee and weight or quantity columns right-aligned,
                // and dates centred.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_drname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtsd].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wght].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_diff].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_shorttime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                #endregion
                new HSDataGridViewColumnSelector(view_main);
                // With auto-generation off, later rebinding in InitViewData keeps the columns
                // configured here instead of regenerating them. That is why it is switched off
                // only after everything above is set.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" is true for every row, so this is every row of the source
                // table. Before any reply that is the empty schema, and no rows come back.
                DataRow[] rows = DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    // Copy brings the view schema (it has no rows to begin with). The new rows go
                    // into this fresh table, and the grid is rebound to it only at the end, so a
                    // failure midway leaves the previous rows on screen.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    foreach (DataRow currRow in rows)
                    {
                        DataRow row = dt.NewRow();
                        // These fields, and rpcodes, wghtsd, wght, diff and time further down, are
                        // read without a Contains check. A source table missing one of them throws
                        // here, and the catch leaves the grid unchanged.
                        row[MyKeys.WarehouseReceiptDeliver_res_dlid] = currRow[MyKeys.WarehouseReceiptDeliver_res_dlid];
                        row[MyKeys.WarehouseReceiptDeliver_res_dlcode] = currRow[MyKeys.WarehouseReceiptDeliver_res_dlcode];
                        row[MyKeys.WarehouseReceiptDeliver_res_whid] = currRow[MyKeys.WarehouseReceiptDeliver_res_whid];
                        row[MyKeys.WarehouseReceiptDeliver_res_whname] = currRow[MyKeys.WarehouseReceiptDeliver_res_whname];
                        row[MyKeys.WarehouseReceiptDeliver_res_ctid] = currRow[MyKeys.WarehouseReceiptDeliver_res_ctid];
                        row[MyKeys.WarehouseReceiptDeliver_res_ctname] = currRow[MyKeys.WarehouseReceiptDeliver_res_ctname];
                        row[MyKeys.WarehouseReceiptDeliver_res_status] = currRow[MyKeys.WarehouseReceiptDeliver_res_status];
                        row[MyKeys.WarehouseReceiptDeliver_res_drcode] = currRow[MyKeys.WarehouseReceiptDeliver_res_drcode];
                        row[MyKeys.WarehouseReceiptDeliver_res_drname] = currRow[MyKeys.WarehouseReceiptDeliver_res_drname];
                        row[MyKeys.WarehouseReceiptDeliver_res_qty] = currRow[MyKeys.WarehouseReceiptDeliver_res_qty];

                        row[MyKeys.WarehouseReceiptDeliver_res_rpcodes] = currRow[MyKeys.WarehouseReceiptDeliver_res_rpcodes];
                        // The optional fields are copied only when the server's table has them.
                        // Otherwise the view cell stays DBNull.
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_descn))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_descn] = currRow[MyKeys.WarehouseReceiptDeliver_res_descn];
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_transactor))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_transactor] = currRow[MyKeys.WarehouseReceiptDeliver_res_transactor];
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certtype))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_certtype] = currRow[MyKeys.WarehouseReceiptDeliver_res_certtype];
                            int certtype = 0;
                            // A non-numeric or missing value leaves certtype at 0, so no label is
                            // looked up.
                            int.TryParse(currRow[MyKeys.WarehouseReceiptDeliver_res_certtype].ToString(), out certtype);
                            if (certtype > 0)
                            {
                                // Looks up the display label for a positive type. A type missing
                                // from the global map throws KeyNotFoundException and aborts the
                                // whole rebuild through the catch below.
                                row[MyKeys.WarehouseReceiptDeliver_res_certtype_str] = GlobalInfo.dir_Certtype[certtype];
                            }
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certcode))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_certcode] = currRow[MyKeys.WarehouseReceiptDeliver_res_certcode];
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_fee))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_fee] = currRow[MyKeys.WarehouseReceiptDeliver_res_fee];
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_editor))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_editor] = currRow[MyKeys.WarehouseReceiptDeliver_res_editor];
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_auditor))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_auditor] = currRow[MyKeys.WarehouseReceiptDeliver_res_auditor];
                        }
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_wghtunit))
                        {
                            row[MyKeys.WarehouseReceiptDeliver_res_wghtunit] = currRow[MyKeys.WarehouseReceiptDeliver_res_wghtunit];
                        }
                        // The three weight fields are copied as they are, with no numeric parsing.
                        row[MyKeys.WarehouseReceiptDeliver_res_wghtsd] = currRow[MyKeys.WarehouseReceiptDeliver_res_wghtsd];
                        row[MyKeys.WarehouseReceiptDeliver_res_wght] = currRow[MyKeys.WarehouseReceiptDeliver_res_wght];
                        row[MyKeys.WarehouseReceiptDeliver_res_diff] = currRow[MyKeys.WarehouseReceiptDeliver_res_diff];
                        // An empty or absent delivery time leaves both dltime and shorttime empty.
                        // Otherwise one value is split into two columns, a 年月日 date and an
                        // HH:mm:ss time; for example a time part of 09:05:00 gives shorttime
                        // "09:05:00".
                        if (currRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_dltime) && !string.IsNullOrEmpty(currRow[MyKeys.WarehouseReceiptDeliver_res_dltime].ToString()))
                        {
                            DateTime dltime = DateTime.Parse(currRow[MyKeys.WarehouseReceiptDeliver_res_dltime].ToString());
                            row[MyKeys.WarehouseReceiptDeliver_res_dltime] = dltime.ToString("yyyy年MM月dd日");
                            row[MyKeys.WarehouseReceiptDeliver_res_shorttime] = dltime.ToString("HH:mm:ss");
                        }
                        // The application time must parse. An empty or unreadable value throws
                        // FormatException, so no rows from this reply are shown.
                        DateTime time = DateTime.Parse(currRow[MyKeys.WarehouseReceiptDeliver_res_time].ToString());
                        row[MyKeys.WarehouseReceiptDeliver_res_time] = time.ToString("yyyy年MM月dd日");
                        // Starts at -1 so an unparsable status, which TryParse turns into 0, or a
                        // zero status leaves the label column empty.
                        int status = -1;
                        int.TryParse(currRow[MyKeys.WarehouseReceiptDeliver_res_status].ToString(), out status);
                        if (status > 0)
                        {
                            // Raw statuses 1, 2 and 4 share a single label, looked up under key 7.
                            // A raw 2 therefore shows the key-7 text, while a raw 5 shows the
                            // key-5 text. The hidden status column keeps the raw value.
                            List<int> auditstatus = new List<int>() { 1, 2, 4 };
                            if (auditstatus.Contains(status))
                            {
                                status = 7;//待审核
                            }
                            // A status missing from the global map throws and abandons the
                            // rebuild, in the same way as an unknown certificate type.
                            row[MyKeys.WarehouseReceiptDeliver_res_status_str] = GlobalInfo.dir_DeliveryStatus[status];
                        }
                        dt.Rows.Add(row);
                    }
                    // The newest rows come first: the default view is sorted descending on the
                    // column named by MyKeys.WarehouseReceipt_res_time.
                    dt.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);
                    // Replaces the grid's data. The columns built in InitView stay and bind by
                    // DataPropertyName, and row numbers are repainted from the new RowCount.
                    view_main.DataSource = dt;
                }
            }
            catch (Exception ep)
            {
                // The exception is logged and swallowed. The grid keeps its last bound table, and
                // MsgResponse still hides the spinner afterwards.
                Program.g_HSLog.Write(ep);
            }
        }
        #endregion
        /// <summary>
        /// 获取报文数据
        /// </summary>
        private Dictionary<string, object> GetRequestContent()
        {
            // Builds the query body from the filter controls. Optional filters are added only when
            // set, so the server gets no key at all for "all".
            Dictionary<string, object> temp = new Dictionary<string, object>();
            // The logged-in trader's id is always included, so the query is scoped to that trader.
            temp.Add(MyKeys.WarehouseReceiptDeliver_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            if (!string.IsNullOrEmpty(tb_lading_code.Text))
            {
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_dlcode, tb_lading_code.Text);
            }
            // Index 0 is the "全部" entry with key -1, so only a real choice adds a contract id;
            // SelectedValue is then the long key.
            if (cbb_contract.SelectedIndex > 0)
            {
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_whid, cbb_whname.SelectedValue);
            }
            List<int> tempstatus = new List<int>();
            // Status is always sent. With index 0 the list is the pending list followed by the
            // passed list, so the default values give [1, 2, 4, 5].
            if (cbb_status.SelectedIndex == 0) //全部
            {
                // The lists are copied with ToArray and then appended, so the cached lists are not
                // changed.
                tempstatus.AddRange(AuditStatus.ToArray());
                tempstatus.AddRange(Auditpassstatus.ToArray());
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_status, tempstatus);
            }
            else if (cbb_status.SelectedIndex == 1) //待审核
            {
                // Index 1 sends the cached AuditStatus list itself, not a copy; any other index
                // sends Auditpassstatus.
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_status, AuditStatus);
            }
            else //已通过
            {
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_status, Auditpassstatus);
            }
            // Both ends are sent as text in the yyyy-MM-dd HH:mm:ss format, widened to 00:00:00
            // and 23:59:59 of their days by GetDTPTime.
            temp.Add(MyKeys.WarehouseReceiptDeliver_req_stdate, GetDTPTime(dtp_begintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
            temp.Add(MyKeys.WarehouseReceiptDeliver_req_eddate, GetDTPTime(dtp_endtime, false).ToString("yyyy-MM-dd HH:mm:ss"));
            // The delivery date range is sent only while its pickers are shown, which
            // cbb_status_SelectedIndexChanged allows only for status key 2.
            if (dtp_dlbegintime.Visible && dtp_dlendtime.Visible)
            {
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_dlstdate, GetDTPTime(dtp_dlbegintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
                temp.Add(MyKeys.WarehouseReceiptDeliver_req_dleddate, GetDTPTime(dtp_dlendtime, false).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // Always asks for page 0 with a page size of 1000; there is no paging control on this
            // form.
            temp.Add(MyKeys.View_page, 0);
            temp.Add(MyKeys.View_pagecount, 1000);
            return temp;
        }
        private void RefreshData(bool showwait)
        {
            try
            {
                // Sends query 13005 without waiting. The result comes back through
                // Message_MessageReceived and MsgResponse, which rebuild the grid and stop the
                // spinner.
                HSMessageStruct requestMsg = new HSMessageStruct();
                // The signature is built from the global format string, the message id, the
                // request type and the global message quantity.
                requestMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13005, (int)enHSMessageType.Req, GlobalInfo.g_iMsgQuantity);
                requestMsg.Sender = m_szIdentity;
                requestMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                requestMsg.Content = GetRequestContent();
                // If Notify throws, the catch logs it and the spinner below is never shown, so no
                // spinner is left running with no reply to stop it.
                m_oMessageClient.Notify(requestMsg.Receiver, requestMsg.oMessageDocument);
                // The spinner covers the grid until any 13005 reply arrives. The only place it is
                // switched off is MsgResponse, so a lost reply leaves it visible.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        private void b_new_Click(object sender, EventArgs e)
        {
            // Opens the application form modally and re-queries only when it returns OK, so a
            // cancelled dialog leaves the grid as it was.
            OutStorageApplyForm frmApply = new OutStorageApplyForm();
            if (frmApply.ShowDialog(this) == DialogResult.OK)
            {
                RefreshData(true);
            }
        }
        private void b_detail_Click(object sender, EventArgs e)
        {
            // The detail form needs an order id, so nothing opens without a selected row.
            if (this.SelectedDataRow != null)
            {
                // Passes the hidden dlid value of the selected view row; the detail form is modal
                // and has no owner argument here.
                WarehouseReceiptOutStorageDetailForm detailForm = new WarehouseReceiptOutStorageDetailForm(SelectedDataRow[MyKeys.WarehouseReceiptDeliver_res_dlid]);
                detailForm.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show(this, "请选择一条提货单记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void b_logout_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling works on the single selected row and asks for confirmation first.
                if (this.SelectedDataRow != null)
                {
                    // Only an explicit Yes sends anything; No leaves every control as it was.
                    if (MessageBoxEx.Show(this, "确定要注销这条提货单记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        bool validateOut = false;
                        // Disabled before sending so a second click cannot send a duplicate
                        // cancel. It is enabled again when the 13008 reply arrives or when
                        // timer_Tick reports a timeout.
                        b_logout.Enabled = false;
                        HSMessageStruct requestMsg = new HSMessageStruct();
                        requestMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13008, (int)enHSMessageType.Req, GlobalInfo.g_iMsgQuantity);
                        requestMsg.Sender = m_szIdentity;
                        requestMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                        Dictionary<string, object> reqDIC = new Dictionary<string, object>();
                        // The request carries the trader id and the selected order's dlid, both
                        // under the cancel request keys.
                        reqDIC.Add(MyKeys.WarehouseReceiptCancleDel_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                        reqDIC.Add(MyKeys.WarehouseReceiptCancleDel_req_dlid, SelectedDataRow[MyKeys.WarehouseReceiptDeliver_res_dlid]);
                        requestMsg.Content = reqDIC;
                        // Sent without waiting. The outcome is handled in MsgResponse under case
                        // 13008.
                        m_oMessageClient.Notify(requestMsg.Receiver, requestMsg.oMessageDocument);
                        validateOut = true;

                        // The notice shows a waiting message until the reply or the timeout
                        // replaces it.
                        l_errnotice.Visible = true;
                        l_errnotice.Text = "正在处理,请稍后...";
                        // This flag is set right after Notify returns, so the spinner and timer
                        // start only once the request has actually been handed to the client.
                        if (validateOut)
                        {
                            ntLoadingCircle_submit.Visible = true;
                            this.ntLoadingCircle_submit.Active = true;
                            this.pb_status.Value = this.pb_status.Minimum;
                            // Restarts the timeout count from the bar's minimum; each timer tick
                            // adds one step.
                            this.timer.Start();
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "请选择一条提货单记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ep)
            {
                Program.g_HSLog.Write(ep);
            }
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // Acts as the timeout for cancel. With the designer's 1000 ms interval and step 1 and
            // the bar's range left at its default of 0 to 100, it gives up after about 100 seconds
            // unless the 13008 reply stops the timer first.
            if (pb_status.Value < pb_status.Maximum)
            {
                pb_status.Value += pb_status.Step;
            }
            else
            {
                // Restores the controls the same way a reply would, but shows a retry message and
                // does not refresh the grid.
                timer.Stop();
                ntLoadingCircle_submit.Active = false;
                ntLoadingCircle_submit.Visible = false;
                pb_status.Visible = false;
                l_errnotice.Visible = true;
                l_errnotice.Text = "申请超时,请重试!";
                b_logout.Enabled = true;
            }
        }
        private void cbb_status_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Status key 2 shows the delivery date filters, and any other key hides them. Because
            // GetRequestContent checks the pickers' visibility, this also decides whether the
            // delivery range is sent.
            if (cbb_status.SelectedValue.ToString() == "2")
            {
                l_dlbegintime.Visible = true;
                l_dlendtime.Visible = true;
                dtp_dlbegintime.Visible = true;
                dtp_dlendtime.Visible = true;
            }
            else
            {
                l_dlbegintime.Visible = false;
                l_dlendtime.Visible = false;
                dtp_dlbegintime.Visible = false;
                dtp_dlendtime.Visible = false;
            }
        }
    }
}

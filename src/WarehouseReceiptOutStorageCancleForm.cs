/*
 * Shows a dockable query window listing lading-bill records with status codes 3 and 6 for the
 * logged-in trader, fetched from a business service over an HSMessageClient. On load the form
 * connects the client under a per-window identity, builds the grid's view schema, fills the
 * contract and warehouse filters, sets the dates to today and sends a first query. RefreshData
 * sends the filters as a 13005 request and shows a loading circle. Message_MessageReceived moves
 * the reply to the form's thread, where MsgResponse handles it. A successful reply replaces
 * DataTable_Source, and InitViewData copies its rows into a fresh view table and rebinds the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 已注销提货单查询
    /// </summary>
    public class WarehouseReceiptOutStorageCancleForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Raw result table from the last successful 13005 reply. It stays null until
        /// DataTable_Source is first read, and the setter replaces it as a whole rather than
        /// merging into it.
        /// </summary>
        private DataTable m_dtDataTable;

        /// <summary>
        /// Cache behind the Status property. It is built on first read and then reused, so every
        /// request sends the same list instance.
        /// </summary>
        private List<int> m_status;

        /// <summary>
        /// 绑定源
        /// </summary>
        private DataTable DataTable_Source
        {
            // Returns the stored table if it has at least one column. Otherwise, including when it
            // is null or a reply carried a table with no columns, it builds and stores an empty
            // table with the full raw column set. This lets InitViewData run before any reply has
            // arrived and simply produce no rows.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0) return m_dtDataTable;
                else
                {
                    // Only the column set matters here. With no rows, InitViewData's loop does not
                    // run and the grid is bound to an empty copy of the view table.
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
                    return m_dtDataTable;
                }
            }
            // Accepts any table, including null, without checks. A null or column-less value is
            // replaced by the empty schema on the next read.
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// Status codes 3 and 6 are sent under WarehouseReceiptDeliver_req_status with every query.
        /// The list is created lazily on first read, and because the property is virtual a derived
        /// form can override it to request other codes.
        /// </summary>
        protected virtual List<int> Status
        {
            get
            {
                if (m_status == null)
                {
                    m_status = new List<int>();
                    m_status.Add(3);
                    m_status.Add(6);
                }
                return m_status;
            }
        }

        #region 窗体局部变量
        /// <summary>
        /// 消息通讯
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// Template holding the display column set and order built by InitView. It never receives
        /// rows itself; InitViewData copies its schema for each rebuild.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        #endregion

        #region 窗体控件
        private IContainer components;
        private DataGridView view_main;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        /// <summary>
        /// Overlay that RefreshData shows while a query is pending. MsgResponse hides it when a
        /// 13005 reply arrives, whether or not that reply succeeded.
        /// </summary>
        private HSLoadingCircle ntLoadingCircle;
        private Panel p_head;
        private Button b_search;
        private Label l_contract;
        /// <summary>
        /// Contract filter. Index 0 is the all entry and adds no contract filter to the request.
        /// </summary>
        private ComboBox cbb_contract;
        private Label l_whname;
        /// <summary>
        /// Free-text lading code filter. Its text is sent as WarehouseReceiptDeliver_req_dlcode
        /// only when it is non-empty.
        /// </summary>
        private TextBox tb_lading_code;
        private Label l_lading_code;
        private Button b_reset;
        /// <summary>
        /// Warehouse filter, laid out like cbb_contract, with the all entry at index 0.
        /// </summary>
        private ComboBox cbb_whname;
        private Label l_begintime;
        /// <summary>
        /// Date range pickers. Only their date part is used, and GetDTPTime widens it to whole
        /// days.
        /// </summary>
        private DateTimePicker dtp_endtime;
        private DateTimePicker dtp_begintime;
        private Label l_endtime;
        #endregion

        #region 窗体处理
        /// <summary>
        /// 初始化类
        /// </summary>
        public WarehouseReceiptOutStorageCancleForm()
        {
            // InitializeComponent must come first because SetFormStyle reads view_main, which is
            // null until the designer code creates it.
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }

        /// <summary>
        /// 设置窗体语言
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering on the form and on the grid reduces flicker when the grid repaints
            // its row numbers and header icon.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected Control property, so it can only be set on the grid
            // from outside through reflection with the NonPublic binding flag.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);

            // The window icon is looked up by key from the program's shared picture store.
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");

            SetGridViewStytle();
        }

        /// <summary>
        /// Applies the shared grid skin from GlobalInfo over the designer's colours and fonts. It
        /// runs after InitializeComponent, so these values replace the designer settings.
        /// </summary>
        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Overrides the designer's AutoSize header-height mode, which fixes the height of the
            // header row.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// 消息接收通用处理
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The payload travels in the message Annex. If it is not an HSMessageStruct, the
                // value passed on is null, and MsgResponse's access to MsgId throws inside its own
                // try, where the error is logged.
                HSMessageStruct msgMessageStruct = e.Message.Annex as HSMessageStruct;
                // Wrapping MsgResponse in the shared Del_MessageResponse delegate lets BeginInvoke
                // call it with the struct as its only argument.
                GlobalInfo.Del_MessageResponse dgtMessageResponse = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                // BeginInvoke throws when the form has no window handle. Messages that arrive
                // before the handle exists or after it is destroyed are therefore dropped here.
                if (this.IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse to run on the thread that owns the form's
                    // handle and returns at once. The grid and controls are therefore only touched
                    // from that thread.
                    this.BeginInvoke(dgtMessageResponse, new object[] { msgMessageStruct });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息的具体处理
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only message id 13005 is handled, which is the id RefreshData puts in its Sign.
                // Every other id is ignored.
                switch (msg.MsgId)
                {
                    case 13005:
                        {
                            // 注销提货单返回
                            if (msg.MsgType == enHSMessageType.HSACKSUC)
                            {
                                // A success reply must carry a DataTable. Any other content leaves
                                // the current grid rows as they are.
                                DataTable dt = msg.Content as DataTable;
                                if (dt != null)
                                {
                                    // The source must be replaced before InitViewData runs,
                                    // because InitViewData reads DataTable_Source to rebuild the
                                    // grid.
                                    this.DataTable_Source = dt;
                                    InitViewData();
                                }
                            }
                            // The circle is hidden for failed replies too. A failure therefore
                            // just ends the wait and keeps the previous rows.
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception msgEx)
            {
                Program.g_HSLog.Write(msgEx);
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void FundsFlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the client on close ends the connection opened by the Load handler.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 加载窗体数据
        /// </summary>
        private void FundsFlowForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The identity combines the form's ToString with its window handle, so each open
                // instance of the window gets its own value. Reading Handle also forces the handle
                // to be created. RefreshData sends this identity as Sender, so it must be set
                // before the first query.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is subscribed before Connect, so no reply can arrive without a
                // handler attached.
                m_oMessageClient.MessageReceived += Message_MessageReceived; ;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // InitView must run before InitViewData. It creates the view schema in
                // m_dtViewTable and the grid columns that InitViewData copies and fills.
                InitView();

                // At this point DataTable_Source yields the empty schema, so the grid starts with
                // zero rows.
                InitViewData();

                // The filter controls must be filled before RefreshData, because GetRequestContent
                // reads their selected values and dates.
                InitContract();

                Initwarehouse();

                InitTime();

                RefreshData(true);
            }
            catch (Exception ex)
            {
                // Any failure during start-up, such as a duplicate key while filling a filter box,
                // disposes the client. The form then stays open but receives nothing.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                // Errors are written to the program-wide logger and not shown to the user.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 列表菜单选项选定
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The item is matched by its Name string, so the check depends on the designer
                // keeping the name menuitem_refresh.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    // Refresh reuses the current filters without validating the date range, unlike
                    // the search button.
                    RefreshData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 列表处理
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTest = view_main.HitTest(e.X, e.Y);
                    // Right-clicking a column header or the top-left corner detaches the context
                    // menu, so no refresh menu appears there. Right-clicking anywhere else,
                    // including empty space, attaches menu_view before the grid opens it.
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader || hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Row numbers are drawn in the row header using its text colour and the column
                // header font. The brush is disposed after each row.
                using (SolidBrush brush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iCount = 0;
                    // Numbers count down from the top. With 5 rows, row index 0 shows 5 and row
                    // index 4 shows 1.
                    iCount = view_main.RowCount - e.RowIndex;
                    string sRowIdx = iCount.ToString();
                    // The number is drawn 10 pixels right of and 5 pixels below the row's top-left
                    // corner.
                    e.Graphics.DrawString(sRowIdx, view_main.ColumnHeadersDefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative indexes mean the header row or the row header, and both are skipped. Only
            // cells in the column named by MyKeys.FundsFlow_amount are coloured.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                decimal amount = 0M;
                // A DBNull value becomes an empty string, which fails TryParse and leaves the cell
                // style unchanged.
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out amount))
                {
                    // Values below zero paint green, above zero red and exactly zero black, for
                    // both normal and selected text. For example, -5 is green, 12.3 is red and 0
                    // is black.
                    if (amount < 0M)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (amount > 0M)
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

        private void b_search_Click(object sender, EventArgs e)
        {
            string errorMsg = "";
            // The date range is checked before sending. If the check fails, no query is sent and
            // the message is shown instead.
            if (ValidateFrom(out errorMsg))
            {
                RefreshData(true);
            }
            else
            {
                MessageBoxEx.Show(this, errorMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Restores the default filters: an empty code, the first (all) item in both boxes and
        /// today's date range. It does not send a query, so the grid keeps its rows until Search or
        /// Refresh is used.
        /// </summary>
        private void b_reset_Click(object sender, EventArgs e)
        {
            tb_lading_code.Text = "";
            // A box left empty by InitContract or Initwarehouse has no items, and setting
            // SelectedIndex to 0 on it would throw.
            if (cbb_contract.Items.Count > 0)
            {
                cbb_contract.SelectedIndex = 0;
            }
            if (cbb_whname.Items.Count > 0)
            {
                cbb_whname.SelectedIndex = 0;
            }
            // InitTime resets the two pickers to 00:00:00 and 23:59:59 of today.
            InitTime();
        }
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // The layout icon is drawn over the top-left header cell. Its x position is
                    // half the row-header width minus 9, so 40 / 2 - 9 = 11 with the designer
                    // width of 40; its y position is 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 操作处理
        /// <summary>
        /// 初始化合约类型
        /// </summary>
        private void InitContract()
        {
            // An empty global contract list leaves the box without items.
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                // Keys are contract ids, with -1 reserved for the all entry. Dictionary.Add throws
                // on a repeated key, so a contract with id -1 or a duplicate id stops the method.
                // The exception then reaches the Load handler's catch.
                Dictionary<long, string> dic = new Dictionary<long, string>();
                dic.Add(-1, "全部");
                foreach (ContractInfo c in GlobalInfo.g_oContractList)
                {
                    dic.Add(c.m_lId, c.m_szName);
                }
                // The BindingSource exposes the dictionary's KeyValuePair items. Value is the name
                // shown in the box, and Key is the id returned by SelectedValue.
                BindingSource bs = new BindingSource();
                bs.DataSource = dic;
                cbb_contract.DisplayMember = "Value";
                cbb_contract.ValueMember = "Key";
                cbb_contract.DataSource = bs;
                // dic always holds at least the all entry here, so the first item is always
                // selected.
                if (dic != null && dic.Count > 0)
                {
                    cbb_contract.SelectedIndex = 0;
                }
            }
            else
            {
                cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// 初始化仓库
        /// </summary>
        private void Initwarehouse()
        {
            // Binding is skipped when the global warehouse table is null or has no rows.
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> dic = new Dictionary<long, string>();
                dic.Add(-1, "全部");
                foreach (DataRow dr in GlobalInfo.g_dtWareHouse.Rows)
                {
                    // Each row's id must parse as a long, be unique and differ from -1. Otherwise
                    // Parse or Add throws and the remaining rows are not added.
                    dic.Add(long.Parse(dr[MyKeys.WareHouse_whid].ToString()), dr[MyKeys.WareHouse_whname].ToString());
                }

                BindingSource bs = new BindingSource();
                bs.DataSource = dic;
                cbb_whname.DisplayMember = "Value";
                cbb_whname.ValueMember = "Key";
                cbb_whname.DataSource = bs;
                if (dic != null && dic.Count > 0)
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
        /// 初始化时间
        /// </summary>
        private void InitTime()
        {
            DateTime begintime;
            DateTime endtime;
            DateTime now = DateTime.Now;
            // Parsing the date-only string drops the time of day and gives midnight today. At a
            // current time of 15:42, for example, the range becomes 00:00:00 to 23:59:59 of the
            // same day.
            begintime = DateTime.Parse(now.ToString("yyyy-MM-dd"));
            endtime = begintime.AddDays(1).AddSeconds(-1);
            dtp_begintime.Value = begintime;
            dtp_endtime.Value = endtime;
        }

        /// <summary>
        /// Returns the start of the picked day when isfirst is true, or its last second otherwise.
        /// A picker showing 09:30 on some day gives 00:00:00 or 23:59:59 of that day.
        /// </summary>
        private DateTime GetDTPTime(DateTimePicker dtp, bool isfirst)
        {
            DateTime time, date;
            date = dtp.Value;
            // Formatting the value and parsing it back with the current culture strips the time
            // part.
            time = DateTime.Parse(date.ToString("yyyy-MM-dd"));
            if (isfirst)
            {
                return time;
            }
            return time.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        private bool ValidateFrom(out string errorMsg)
        {
            errorMsg = string.Empty;
            DateTime beginTime = GetDTPTime(dtp_begintime, true);
            DateTime endTime = GetDTPTime(dtp_endtime, false);
            // The end is widened to the last second of its day, so picking the same day for both
            // gives 86399 seconds and passes. Only an end day earlier than the begin day fails;
            // one day earlier gives -1 second.
            if ((endTime - beginTime).TotalSeconds <= 0)
            {
                errorMsg = "开始日期必须小于结束日期";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        private void InitView()
        {
            try
            {
                // A fresh table is created on each call. Every column is added by name only, so
                // all view columns hold strings.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dlcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_drname);
                // The view column order differs from the raw reply table: application time and
                // lading time come right after the trader columns.
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_dltime);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_rpcodes);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_transactor);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_certtype);
                // certtype_str and status_str exist only in the view. InitViewData fills them from
                // global lookups.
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
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_descn);

                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDeliver_res_status_str);

                // Binding at this point makes the grid generate one column per table column, which
                // the lines below then find by name. Those columns do not exist before this
                // binding.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].HeaderText = "提货单号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlcode].HeaderText = "提货单编号";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whname].HeaderText = "仓库名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].HeaderText = "状态";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].HeaderText = "状态";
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
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].HeaderText = "提货时间";
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].HeaderText = "备注";

                // Each column sizes to its displayed cells but never narrower than its minimum
                // width. The minimum is 140 px for both status columns, diff, qty, dltime and
                // descn, and 120 px for all the others.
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
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].MinimumWidth = 140;

                // Ids, raw codes and detail fields start hidden. The columns initially shown are
                // dlcode, whname, ctname, drcode, drname, time, wghtsd, wght, diff and qty.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certcode].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].Visible = false;

                // Tag is set to 0 on these columns; this form itself never reads Tag.
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status_str].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_rpcodes].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].Tag = 0;

                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_fee].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_transactor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype_str].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_editor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_auditor].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_wghtunit].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dlid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_certtype].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_status].Tag = 0;

                // Programmatic mode stops the grid from sorting on its own when a header is
                // clicked. Row order comes from code, such as the DefaultView sort set in
                // InitViewData.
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

                // Text and code columns align left, fee, weight and count columns align right, and
                // both date columns are centred.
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
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_dltime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptDeliver_res_descn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // The column selector is constructed with the grid after every column has been
                // configured.
                HSDataGridViewColumnSelector clscolsel = new HSDataGridViewColumnSelector(view_main);
                // With automatic generation turned off, rebinding to a copied table in
                // InitViewData keeps these configured columns instead of creating new ones.
                // Headers, widths and visibility therefore survive each refresh.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 刷新视图记录数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter 1=1 matches every row, so all rows of the current source are taken in
                // their stored order.
                DataRow[] drs = DataTable_Source.Select("1=1");
                if (drs != null)
                {
                    // Copy brings over the view schema. Clearing its rows leaves an empty table in
                    // the column order built by InitView.
                    DataTable dtTemp = m_dtViewTable.Copy();
                    dtTemp.Rows.Clear();
                    foreach (DataRow dr in drs)
                    {
                        DataRow drview = dtTemp.NewRow();
                        // These columns are read unconditionally, so a reply missing any of them
                        // throws. The catch below logs the error and the grid keeps its previous
                        // rows.
                        drview[MyKeys.WarehouseReceiptDeliver_res_dlid] = dr[MyKeys.WarehouseReceiptDeliver_res_dlid];
                        drview[MyKeys.WarehouseReceiptDeliver_res_dlcode] = dr[MyKeys.WarehouseReceiptDeliver_res_dlcode];
                        drview[MyKeys.WarehouseReceiptDeliver_res_whid] = dr[MyKeys.WarehouseReceiptDeliver_res_whid];
                        drview[MyKeys.WarehouseReceiptDeliver_res_whname] = dr[MyKeys.WarehouseReceiptDeliver_res_whname];
                        drview[MyKeys.WarehouseReceiptDeliver_res_ctid] = dr[MyKeys.WarehouseReceiptDeliver_res_ctid];
                        drview[MyKeys.WarehouseReceiptDeliver_res_ctname] = dr[MyKeys.WarehouseReceiptDeliver_res_ctname];
                        drview[MyKeys.WarehouseReceiptDeliver_res_status] = dr[MyKeys.WarehouseReceiptDeliver_res_status];

                        drview[MyKeys.WarehouseReceiptDeliver_res_drcode] = dr[MyKeys.WarehouseReceiptDeliver_res_drcode];
                        drview[MyKeys.WarehouseReceiptDeliver_res_drname] = dr[MyKeys.WarehouseReceiptDeliver_res_drname];
                        drview[MyKeys.WarehouseReceiptDeliver_res_qty] = dr[MyKeys.WarehouseReceiptDeliver_res_qty];
                        drview[MyKeys.WarehouseReceiptDeliver_res_rpcodes] = dr[MyKeys.WarehouseReceiptDeliver_res_rpcodes];
                        // Optional columns are copied only when the reply contains them. Absent
                        // ones stay DBNull in the view.
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_descn))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_descn] = dr[MyKeys.WarehouseReceiptDeliver_res_descn];
                        }

                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_transactor))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_transactor] = dr[MyKeys.WarehouseReceiptDeliver_res_transactor];
                        }
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certtype))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_certtype] = dr[MyKeys.WarehouseReceiptDeliver_res_certtype];
                            int iTemp = 0;
                            // A certificate type that cannot be parsed or is not positive leaves
                            // the readable type text empty. Positive types are looked up in
                            // GlobalInfo.dir_Certtype.
                            int.TryParse(dr[MyKeys.WarehouseReceiptDeliver_res_certtype].ToString(), out iTemp);
                            if (iTemp > 0)
                            {
                                drview[MyKeys.WarehouseReceiptDeliver_res_certtype_str] = GlobalInfo.dir_Certtype[iTemp];
                            }
                        }
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_certcode))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_certcode] = dr[MyKeys.WarehouseReceiptDeliver_res_certcode];
                        }
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_fee))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_fee] = dr[MyKeys.WarehouseReceiptDeliver_res_fee];
                        }
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_editor))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_editor] = dr[MyKeys.WarehouseReceiptDeliver_res_editor];
                        }
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_auditor))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_auditor] = dr[MyKeys.WarehouseReceiptDeliver_res_auditor];
                        }
                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_wghtunit))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_wghtunit] = dr[MyKeys.WarehouseReceiptDeliver_res_wghtunit];
                        }
                        // The weight columns are required, like the id and name columns above.
                        drview[MyKeys.WarehouseReceiptDeliver_res_wghtsd] = dr[MyKeys.WarehouseReceiptDeliver_res_wghtsd];
                        drview[MyKeys.WarehouseReceiptDeliver_res_wght] = dr[MyKeys.WarehouseReceiptDeliver_res_wght];
                        drview[MyKeys.WarehouseReceiptDeliver_res_diff] = dr[MyKeys.WarehouseReceiptDeliver_res_diff];

                        if (dr.Table.Columns.Contains(MyKeys.WarehouseReceiptDeliver_res_dltime))
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_dltime] = dr[MyKeys.WarehouseReceiptDeliver_res_dltime];
                        }
                        // The request time is required and must parse as a date. It is stored as
                        // zero-padded year, month and day text, so the view keeps no time of day.
                        DateTime now = DateTime.Parse(dr[MyKeys.WarehouseReceiptDeliver_res_time].ToString());
                        drview[MyKeys.WarehouseReceiptDeliver_res_time] = now.ToString("yyyy年MM月dd日");

                        int iStatus = -1;
                        // TryParse sets iStatus to 0 on failure, so only a positive parsed code is
                        // looked up in GlobalInfo.dir_DeliveryStatus. Other values leave the
                        // status text empty.
                        int.TryParse(dr[MyKeys.WarehouseReceiptDeliver_res_status].ToString(), out iStatus);
                        if (iStatus > 0)
                        {
                            drview[MyKeys.WarehouseReceiptDeliver_res_status_str] = GlobalInfo.dir_DeliveryStatus[iStatus];
                        }
                        dtTemp.Rows.Add(drview);
                    }
                    // The grid binds to the table's DefaultView, so this sort decides the display
                    // order: descending on the column keyed by MyKeys.WarehouseReceipt_res_time.
                    dtTemp.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);

                    // Swapping the data source replaces all rows at once, and the previously bound
                    // table is dropped.
                    view_main.DataSource = dtTemp;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 请求方法
        /// <summary>
        /// Builds the 13005 request from the filter controls. Optional filters are left out
        /// entirely rather than sent empty.
        /// </summary>
        private Dictionary<string, object> GetRequestContent()
        {
            Dictionary<string, object> dcRequest = new Dictionary<string, object>();
            // The trader id from the login info is sent with every request.
            dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            if (!string.IsNullOrEmpty(tb_lading_code.Text))
            {
                dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_dlcode, tb_lading_code.Text);
            }

            // Index 0 is the all entry. For any other item, SelectedValue is the long id key from
            // the bound dictionary.
            if (cbb_contract.SelectedIndex > 0)
            {
                dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_whid, cbb_whname.SelectedValue);
            }

            // The list object itself is added to the request, not a copy of its values.
            dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_status, Status);

            // Dates are sent as text in yyyy-MM-dd HH:mm:ss form: the begin at 00:00:00 of its day
            // and the end at 23:59:59 of its day.
            dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_stdate, GetDTPTime(this.dtp_begintime, true).ToString("yyyy-MM-dd HH:mm:ss"));
            dcRequest.Add(MyKeys.WarehouseReceiptDeliver_req_eddate, GetDTPTime(this.dtp_endtime, false).ToString("yyyy-MM-dd HH:mm:ss"));

            // Page 0 and 1000 are sent under View_page and View_pagecount. Only a single query is
            // issued, with no follow-up request for further pages.
            dcRequest.Add(MyKeys.View_page, 0);
            dcRequest.Add(MyKeys.View_pagecount, 1000);
            return dcRequest;
        }

        /// <summary>
        /// Sends one query and returns without waiting. Results come back later through
        /// Message_MessageReceived and MsgResponse.
        /// </summary>
        private void RefreshData(bool showwait)
        {
            try
            {
                HSMessageStruct data = new HSMessageStruct();
                // The Sign carries message id 13005, which MsgResponse matches on the reply,
                // together with 1 and GlobalInfo.g_iMsgQuantity, laid out by the shared
                // g_MsgFormat string.
                data.Sign = String.Format(GlobalInfo.g_MsgFormat, 13005, 1, GlobalInfo.g_iMsgQuantity);
                // Sender is the identity the client registered with in the Load handler.
                data.Sender = this.m_szIdentity;
                data.Receiver = Program.g_BizComm.ServiceIdentity;
                data.Content = GetRequestContent();
                // The message is sent as data.oMessageDocument to the business service's identity.
                m_oMessageClient.Notify(data.Receiver, data.oMessageDocument);
                // The overlay is shown only after Notify returns, so a send that throws leaves it
                // hidden. Passing false sends the query without showing it.
                if (showwait)
                {
                    // Active starts the circle's animation. MsgResponse resets both flags
                    // together.
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 窗体设计
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal. components owns the context menu, which was created with
            // this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: a header panel docked at the top holds the filters and
        /// buttons, and the grid and loading circle both fill the rest. The circle is added to
        /// Controls before the grid, so it sits in front of the grid and covers it while visible.
        /// The method also wires the grid's paint, mouse and context-menu events, the button clicks
        /// and the form's Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.tb_lading_code = new System.Windows.Forms.TextBox();
            this.l_lading_code = new System.Windows.Forms.Label();
            this.b_reset = new System.Windows.Forms.Button();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_whname = new System.Windows.Forms.Label();
            this.cbb_whname = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.menu_view.SuspendLayout();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 50);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(871, 345);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 50);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(871, 345);
            this.view_main.TabIndex = 1;
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(101, 26);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(100, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.tb_lading_code);
            this.p_head.Controls.Add(this.l_lading_code);
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.l_whname);
            this.p_head.Controls.Add(this.cbb_whname);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(871, 50);
            this.p_head.TabIndex = 13;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(3, 29);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(53, 12);
            this.l_begintime.TabIndex = 20;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(267, 27);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(110, 21);
            this.dtp_endtime.TabIndex = 19;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(62, 27);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 18;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(206, 29);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(53, 12);
            this.l_endtime.TabIndex = 17;
            this.l_endtime.Text = "结束日期";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tb_lading_code
            // 
            this.tb_lading_code.Location = new System.Drawing.Point(62, 4);
            this.tb_lading_code.Name = "tb_lading_code";
            this.tb_lading_code.Size = new System.Drawing.Size(124, 21);
            this.tb_lading_code.TabIndex = 12;
            // 
            // l_lading_code
            // 
            this.l_lading_code.AutoSize = true;
            this.l_lading_code.ForeColor = System.Drawing.Color.DimGray;
            this.l_lading_code.Location = new System.Drawing.Point(3, 7);
            this.l_lading_code.Name = "l_lading_code";
            this.l_lading_code.Size = new System.Drawing.Size(53, 12);
            this.l_lading_code.TabIndex = 11;
            this.l_lading_code.Text = "提货单号";
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_reset.Location = new System.Drawing.Point(671, 17);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new System.Drawing.Size(80, 19);
            this.b_reset.TabIndex = 10;
            this.b_reset.Text = "重置";
            this.b_reset.UseVisualStyleBackColor = true;
            this.b_reset.Click += new System.EventHandler(this.b_reset_Click);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(206, 7);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(53, 12);
            this.l_contract.TabIndex = 7;
            this.l_contract.Text = "商品名称";
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_contract.Location = new System.Drawing.Point(267, 4);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(110, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // l_whname
            // 
            this.l_whname.AutoSize = true;
            this.l_whname.ForeColor = System.Drawing.Color.DimGray;
            this.l_whname.Location = new System.Drawing.Point(390, 7);
            this.l_whname.Name = "l_whname";
            this.l_whname.Size = new System.Drawing.Size(53, 12);
            this.l_whname.TabIndex = 5;
            this.l_whname.Text = "仓库名称";
            // 
            // cbb_whname
            // 
            this.cbb_whname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_whname.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_whname.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_whname.FormattingEnabled = true;
            this.cbb_whname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_whname.Location = new System.Drawing.Point(449, 4);
            this.cbb_whname.Name = "cbb_whname";
            this.cbb_whname.Size = new System.Drawing.Size(110, 20);
            this.cbb_whname.TabIndex = 6;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(585, 17);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 19);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // WarehouseReceiptOutStorageCancleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(871, 395);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((DockForm.DockAreas)((((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight)
            | DockForm.DockAreas.DockTop)
            | DockForm.DockAreas.DockBottom)
            | DockForm.DockAreas.Document));
            this.KeyPreview = true;
            this.Name = "WarehouseReceiptOutStorageCancleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "已注销提货单查询";
            this.Text = "已注销提货单查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FundsFlowForm_FormClosing);
            this.Load += new System.EventHandler(this.FundsFlowForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.menu_view.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

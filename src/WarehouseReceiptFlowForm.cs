/*
 * Shows a grid of warehouse receipt flow records fetched from a service, with filters for receipt
 * code, contract and warehouse. On load the form connects its own message client, builds the grid
 * columns, fills the two filter combo boxes from global lists and sends a first query. Search, the
 * context menu's refresh item and load all go through RefreshData, which builds the request from
 * the filter controls and shows the loading circle. Replies may come in off the UI thread;
 * Message_MessageReceived queues MsgResponse onto the form's thread, which stores the reply table
 * in DataTable_Source and has InitViewData rebuild and rebind the grid. InitView must run before
 * InitViewData, because InitViewData copies the schema that InitView creates in m_dtViewTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    public partial class WarehouseReceiptFlowForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Backing field for DataTable_Source. It stays null until the property is first read or a
        /// reply table is assigned.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// Holds the raw rows of the last successful reply. Reading it when no table is held, or
        /// the held table has no columns, creates an empty table with the twelve flow columns. That
        /// lets InitViewData run during load before any data has arrived.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                // A reply table with zero columns is treated the same as no table and is replaced
                // by an empty table.
                if (m_dtDataTable == null || m_dtDataTable.Columns.Count <= 0)
                {
                    m_dtDataTable = new DataTable();

                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_rpcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctid);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_qty);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drcode);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drname);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ope);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_opetype);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_time);
                    m_dtDataTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_descn);
                }
                return m_dtDataTable;
            }
            set
            {
                // Stores the reply table as given. Its columns are not checked until the next
                // read, and InitViewData then indexes them by key.
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// Created together with the form. Load sets its identity, subscribes to it and connects
        /// it, and FormClosing disposes it.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Filled in Load and sent as the Sender of each request. It is empty until Load runs.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// Display schema: the twelve source columns plus a text column for the operation type.
        /// InitView replaces it, and InitViewData copies it as the template for every rebind.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        #region Init
        /// <summary>
        /// Only builds the controls and applies styling here. Connecting and querying wait for the
        /// Load event.
        /// </summary>
        public WarehouseReceiptFlowForm()
        {
            InitializeComponent();

            SetLanguage();
            SetFormStyle();
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // double buffered
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property of DataGridView, so reflection is used to
            // switch it on for this grid. The form's own SetStyle call does not reach child
            // controls.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");

            SetGridViewStytle();
        }

        /// <summary>
        /// Replaces the designer's grid colours with the shared skin and the account's local cell
        /// font. It also turns column header height from AutoSize to DisableResizing.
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
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

        }
        #endregion Init

        /// <summary>
        /// Handles replies from m_oMessageClient, which can be raised on a thread other than the
        /// form's. BeginInvoke queues MsgResponse on the UI thread so that it can touch the
        /// controls.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse handler = new GlobalInfo.Del_MessageResponse(MsgResponse);

                // 线程安全 invoke
                if (this.IsHandleCreated)
                {
                    // BeginInvoke needs a window handle. Before the handle exists, or after it is
                    // destroyed, the message is dropped without any response.
                    this.BeginInvoke(handler, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// deal with the msg response from service
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                int iMsgId = msg.MsgId;
                // Only id 13003 is handled, which is the id RefreshData places in its Sign. Every
                // other id is ignored.
                switch (iMsgId)
                {
                    case 13003:
                        // Only a success reply replaces the data. For any other reply type the
                        // grid keeps the rows it already shows.
                        if (msg.MsgType == enHSMessageType.HS_RETURN_SUCCESSED)
                        {
                            // If Content is not a DataTable, the grid is left unchanged.
                            DataTable dtResponse = msg.Content as DataTable;
                            if (dtResponse != null)
                            {
                                // The whole source is replaced, not merged, and the view is then
                                // rebuilt from it.
                                DataTable_Source = dtResponse;

                                InitViewData();
                            }
                        }
                        // Runs for every 13003 reply, success or not, so a failed query does not
                        // leave the loading circle spinning.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Wired to FormClosing in the designer. Disposing the client means no more replies reach
        /// this form once it closes.
        /// </summary>
        private void FundsFlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void FundsFlowForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created, so IsHandleCreated is
                // true before any reply can arrive. Each open window has its own handle, so two
                // open copies of this form get different identities.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // Subscribing before Connect and before the first request makes sure the reply to
                // the first query is not missed.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // InitView must come first: it creates the schema that InitViewData copies. With
                // the source still empty, InitViewData binds an empty grid.
                InitView();

                InitViewData();

                // The combo boxes are filled before RefreshData, because GetRequestContent reads
                // their selected index and value.
                InitContract();
                Initwarehouse();

                //Query data from Service
                RefreshData(true);
            }
            catch (Exception ex)
            {
                // Any failure in the steps above disposes the client. The form stays open with
                // whatever was set up before the failure, but it receives no replies.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // 刷新
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    // Matched by the item's Name string, so renaming menuitem_refresh in the
                    // designer would stop this branch from running.
                    RefreshData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Every mouse press resets the grid cursor to the arrow. A right press also decides,
        /// before the menu opens, whether the grid carries the context menu.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = System.Windows.Forms.Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTestInfo = view_main.HitTest(e.X, e.Y);
                    // A right click on a column header or on the top-left corner removes the menu,
                    // so nothing pops up there. A right click anywhere else assigns menu_view
                    // again.
                    if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Draws a serial number in each row header that counts down from the row count. With 5
        /// rows, row index 0 shows 5 and row index 4 shows 1.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush oRowHeadersForeBrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iSerial = 0;
                    iSerial = view_main.RowCount - e.RowIndex;
                    string szRowIndex = iSerial.ToString();

                    // Uses the column header font and draws 10 px right of and 5 px below the
                    // row's top-left corner.
                    e.Graphics.DrawString(szRowIndex, view_main.ColumnHeadersDefaultCellStyle.Font, oRowHeadersForeBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Colours cells in the column named MyKeys.FundsFlow_amount: negative values green,
        /// positive values red and zero black, also when the row is selected. Header cells (index
        /// -1) and every other column return at once.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                return;
            }
            decimal dValue = 0;
            // Example: the text "-12.5" parses to a negative value and the cell turns green. A
            // DBNull value gives an empty string, which fails to parse and leaves the style
            // unchanged.
            if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dValue))
            {
                if (dValue < 0)
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.Green;
                    e.CellStyle.SelectionForeColor = System.Drawing.Color.Green;
                }
                else if (dValue > 0)
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.Red;
                    e.CellStyle.SelectionForeColor = System.Drawing.Color.Red;

                }
                else
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.Black;
                    e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// Sends a new query with whatever the filter controls currently hold.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            //Query data from Service
            RefreshData(true);
        }
        /// <summary>
        /// Clears the code filter and moves both combo boxes back to index 0, the 全部 entry. It does
        /// not send a new query; the button is created hidden in the designer.
        /// </summary>
        private void b_reset_Click(object sender, EventArgs e)
        {
            tb_receipt_code.Text = "";
            // Setting SelectedIndex to 0 on an empty combo box throws, so each one is checked
            // first.
            if (cbb_contract.Items.Count > 0)
                cbb_contract.SelectedIndex = 0;
            if (cbb_whname.Items.Count> 0)
                cbb_whname.SelectedIndex = 0;
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the shared layout icon in the top-left header cell. With the
                    // designer's 40 px header width the x position is 40/2 - 9 = 11 px, and y is 3
                    // px.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Binds the contract combo box to a map from id to name with a leading entry of -1 for 全部.
        /// Because ValueMember is Key, SelectedValue returns the long id.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> dicContract = new Dictionary<long, string>();
                dicContract.Add(-1, "全部");
                foreach (ContractInfo contractInfo in GlobalInfo.g_oContractList)
                {
                    // Dictionary.Add throws on a repeated id, including a contract whose id is -1.
                    // The exception escapes to the Load handler's catch block.
                    dicContract.Add(contractInfo.m_lId, contractInfo.m_szName);
                }

                {
                    BindingSource bdsource = new BindingSource();
                    bdsource.DataSource = dicContract;

                    cbb_contract.DisplayMember = "Value";
                    cbb_contract.ValueMember = "Key";
                    cbb_contract.DataSource = bdsource;

                    if (dicContract != null && dicContract.Count > 0)
                    {
                        // Selects the 全部 entry so the first query is not filtered by contract.
                        cbb_contract.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // With no contracts the box stays empty and SelectedIndex stays at -1.
                // GetRequestContent reads that as no contract filter.
                cbb_contract.Items.Clear();
            }
        }
        /// <summary>
        /// Fills the warehouse box the same way, from the rows of the global warehouse table.
        /// </summary>
        private void Initwarehouse()
        {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> dicWarehouse = new Dictionary<long, string>();
                dicWarehouse.Add(-1, "全部");
                foreach (DataRow row in GlobalInfo.g_dtWareHouse.Rows)
                {
                    // long.Parse throws on an id that is not numeric, and Add throws on a repeated
                    // id. Either exception escapes to the Load handler.
                    dicWarehouse.Add(long.Parse(row[MyKeys.WareHouse_whid].ToString()), row[MyKeys.WareHouse_whname].ToString());
                }

                {
                    BindingSource bdsource = new BindingSource();
                    bdsource.DataSource = dicWarehouse;

                    cbb_whname.DisplayMember = "Value";
                    cbb_whname.ValueMember = "Key";
                    cbb_whname.DataSource = bdsource;

                    if (dicWarehouse != null && dicWarehouse.Count > 0)
                    {
                        cbb_whname.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                cbb_whname.Items.Clear();
            }
        }
        /// <summary>
        /// Builds the thirteen-column display table, binds it so that the grid creates one column
        /// per table column named by its key, and then sets up header text, widths, visibility,
        /// sort mode and alignment for those columns.
        /// </summary>
        private void InitView()
        {
            try
            {
                #region Init output table
                m_dtViewTable = new DataTable();

                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_rpcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_qty);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_drname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_ope);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_opetype);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_opetype_str);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptFlow_res_descn);
                #endregion Init output table

                // AutoGenerateColumns is still true at this point, so binding creates the grid
                // columns that the name lookups below depend on.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].HeaderText = "仓单编号";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].HeaderText = "仓库名称";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].HeaderText = "块数";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].HeaderText = "交易商编号";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].HeaderText = "交易商名称";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].HeaderText = "操作人";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].HeaderText = "操作类型";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].HeaderText = "操作类型";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].HeaderText = "操作时间";
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].HeaderText = "备注";

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].MinimumWidth = 140;
                // The time column takes whatever width is left. The other columns size to their
                // displayed cells but keep a minimum width.
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].MinimumWidth = 140;

                //需要隐藏的列
               view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Visible = false;
               // The raw ids and the numeric operation type stay in the data but are hidden. The
               // readable opetype_str column shows the operation type instead.
               view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Visible = false;
               view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].Visible = false;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].Tag = 0;

                // With Programmatic sort mode, clicking a header does not sort by itself. A sort
                // happens only if code sets one, as InitViewData does through DefaultView.
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_rpcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_drname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_ope].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_opetype_str].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.WarehouseReceiptFlow_res_descn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                new HSDataGridViewColumnSelector(view_main);

                // Turned off only after the columns are set up, so that later DataSource
                // assignments in InitViewData reuse these columns instead of creating new ones.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds the displayed table from DataTable_Source, maps the operation type code to its
        /// text, sorts and rebinds the grid.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" matches every row, so this returns all source rows in table
                // order.
                DataRow[] drArray = DataTable_Source.Select("1=1");
                if (drArray != null)
                {
                    // Copy also copies rows, so Clear leaves only the schema. Each rebuild gives
                    // the grid a new table object instead of changing the one already bound.
                    DataTable dtDataSource = m_dtViewTable.Copy();
                    dtDataSource.Rows.Clear();
                    foreach (DataRow drCurRow in drArray)
                    {
                        DataRow nrRow = dtDataSource.NewRow();
                        nrRow[MyKeys.WarehouseReceiptFlow_res_rpcode] = drCurRow[MyKeys.WarehouseReceiptFlow_res_rpcode];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_whid] = drCurRow[MyKeys.WarehouseReceiptFlow_res_whid];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_whname] = drCurRow[MyKeys.WarehouseReceiptFlow_res_whname];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_ctid] = drCurRow[MyKeys.WarehouseReceiptFlow_res_ctid];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_ctname] = drCurRow[MyKeys.WarehouseReceiptFlow_res_ctname];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_qty] = drCurRow[MyKeys.WarehouseReceiptFlow_res_qty];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_drcode] = drCurRow[MyKeys.WarehouseReceiptFlow_res_drcode];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_drname] = drCurRow[MyKeys.WarehouseReceiptFlow_res_drname];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_ope] = drCurRow[MyKeys.WarehouseReceiptFlow_res_ope];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_opetype] = drCurRow[MyKeys.WarehouseReceiptFlow_res_opetype];
                        // When parsing fails, TryParse sets iType to 0, so the value -1 never
                        // survives. Example: "3" gives 3 and looks up entry 3; "0", a negative
                        // number or text leaves opetype_str empty.
                        int iType = -1;
                        int.TryParse(drCurRow[MyKeys.WarehouseReceiptFlow_res_opetype].ToString(), out iType);
                        if (iType > 0)
                        {
                            nrRow[MyKeys.WarehouseReceiptFlow_res_opetype_str] = GlobalInfo.dir_WarehouseReceiptFlow[iType];
                        }
                        nrRow[MyKeys.WarehouseReceiptFlow_res_time] = drCurRow[MyKeys.WarehouseReceiptFlow_res_time];
                        nrRow[MyKeys.WarehouseReceiptFlow_res_descn] = drCurRow[MyKeys.WarehouseReceiptFlow_res_descn];

                        dtDataSource.Rows.Add(nrRow);
                    }
                    // Columns added by name alone hold strings, so this descending sort on the
                    // time column compares text, not dates. The grid shows the table's
                    // DefaultView, so the sort applies on screen.
                    dtDataSource.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);
                    view_main.DataSource = dtDataSource;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Get request content
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, object> GetRequestContent()
        {
            // The trader id, page 0 and a page size of 1000 are always included. The other three
            // filters are added only when set.
            Dictionary<string, object> dicDataRequest = new Dictionary<string, object>();
            dicDataRequest.Add(MyKeys.WarehouseReceipt_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            // Text made only of spaces passes this check and is sent as an empty string after
            // Trim.
            if (!string.IsNullOrEmpty(tb_receipt_code.Text))
            {
                dicDataRequest.Add(MyKeys.WarehouseReceipt_req_rpcode, tb_receipt_code.Text.Trim());
            }
            // Index 0 is the 全部 entry and index -1 means an empty box. Only a real selection adds
            // a filter, and its value is the dictionary key.
            if (cbb_contract.SelectedIndex > 0)
            {
                dicDataRequest.Add(MyKeys.WarehouseReceipt_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                dicDataRequest.Add(MyKeys.WarehouseReceipt_req_whid, cbb_whname.SelectedValue);
            }
            // Asks only for the first page of up to 1000 rows. No later pages are requested here.
            dicDataRequest.Add(MyKeys.View_page, 0);
            dicDataRequest.Add(MyKeys.View_pagecount, 1000);

            return dicDataRequest;
        }


        /// <summary>
        /// Refresh warehouse receipt flow data
        /// </summary>
        private void RefreshData(bool showwait)
        {
            try
            {
                // Every call sends a new request, even if a reply is still pending. Each reply
                // then replaces the grid in full, so the last reply to arrive is what the grid
                // shows.
                HSMessageStruct requestMessage = new HSMessageStruct();
                // The id 13003 in the Sign is the id MsgResponse switches on. Sender carries this
                // form's identity so the reply comes back to this client.
                requestMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, 13003, 1, GlobalInfo.g_iMsgQuantity);
                requestMessage.Sender = m_szIdentity;
                requestMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                requestMessage.Content = GetRequestContent();

                // The request is sent before the loading circle is shown. If Notify throws, the
                // catch below logs the error and the circle stays hidden.
                m_oMessageClient.Notify(requestMessage.Receiver, requestMessage.oMessageDocument);

                // Every caller in this form passes true. MsgResponse hides the circle again when a
                // 13003 reply arrives.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

    }
}

/*
 * Shows the trader's 订立单 records in a docked grid and keeps them current through the message
 * client. On Load the form registers with the message server under an identity built from its
 * window handle, subscribes to two broadcast topics, builds the display columns, fills them from
 * the cached source table, then sends query 11005. Replies and broadcasts arrive through
 * Message_MessageReceived and are passed by BeginInvoke to MsgResponse on the UI thread. There an
 * 11005 reply replaces DataTable_Source and rebuilds the grid, while broadcasts 7 and 15 resend
 * the query without the loading circle. The paint handlers number rows, colour the charge column
 * and draw the header icon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 持仓单窗体类
    /// </summary>
    public partial class OpenOrderForm : DockForm.DockContent, IMessageDeal, IFormSetting
    {

        /// <summary>
        /// 客户端消息对象
        /// </summary>
        private HolyskyComm.message.HSMessageClient m_oMessageClient = new HolyskyComm.message.HSMessageClient();

        /// <summary>
        /// 用户身份标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// 订立单数据源
        /// </summary>
        private DataTable m_dtDataTable = null;

        /// <summary>
        /// 订立单显示数据源
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();


        /// <summary>
        /// 构造函数
        /// </summary>
        public OpenOrderForm()
        {
            // SetFormStyle sets properties on view_main and the form icon, so it must run after
            // InitializeComponent has created the controls.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 释放使用的资源
        /// </summary>
        private void OpenOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region 释放使用的资源
            // Disposing the client here stops further message delivery to this form; the null
            // check keeps a second closing pass from touching a missing client.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// 构造订立单查询的信息
        /// </summary>
        /// <returns>订立单查询的信息</returns>
        private DataTable DataTable_Source
        {
            // Built lazily: when no table is set, or the stored table has no columns, a fresh
            // empty table with the 14 expected source columns takes its place. InitViewData reads
            // these columns by name, so a table supplied by a reply must carry them, except
            // lttype, which is checked before use.
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_did);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_qty);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_charge);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_lttype);
                return m_dtDataTable;
            }
            // Only MsgResponse assigns this, and only with a non-null reply table. A table
            // assigned with zero columns would be replaced by the empty default on the next get.
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// 加载订立单数据
        /// </summary>
        private void OpenOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                #region 注册消息
                // Reading Handle forces the window handle to exist. Because two live windows
                // cannot share a handle, each open instance of the form gets a distinct identity,
                // which later goes into the Sender of its queries.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect and Subscibe, so messages that arrive
                // right after subscribing already have a receiver.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HolyskyComm.message.HSMessageServer.ServerSite);
                // The first format argument matches the case values 7 and 15 handled in
                // MsgResponse; both topics use 7 as the second argument.
                var strTopic = string.Format(GlobalInfo.g_MsgFormat_Post, 7, 7);
                m_oMessageClient.Subscibe(strTopic);
                strTopic = string.Format(GlobalInfo.g_MsgFormat_Post, 15, 7);
                m_oMessageClient.Subscibe(strTopic);
                #endregion

                //初始化表格
                InitView();
                //获取订立单数据
                InitViewData();
                //请求订立单数据
                RefreshOpenOrderData(true);
            }
            catch (Exception ex)
            {
                #region 释放使用的资源
                // If any registration or setup step throws, the client is disposed and the form
                // stays open without updates; the exception is only logged.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                #endregion
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitView()
        {
            try
            {
                #region 设置数据源
                // The display table has its own column order, adds contractname (absent from the
                // source) and drops did. Binding it while AutoGenerateColumns is still on creates
                // the grid columns that the following lines look up by name.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_charge);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                view_main.DataSource = m_dtViewTable;
                #endregion

                #region 设置标题文本
                // contractname and othername share one header text; contractname is hidden below,
                // so users see only othername.
                view_main.Columns[MyKeys.OpenOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.OpenOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.OpenOrder_openordernumber].HeaderText = "订立单号";
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.OpenOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.OpenOrder_qty].HeaderText = "订立数量";
                view_main.Columns[MyKeys.OpenOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.OpenOrder_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.OpenOrder_operatetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.OpenOrder_opentime].HeaderText = "订立时间";
                view_main.Columns[MyKeys.OpenOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.OpenOrder_lttype].HeaderText = "交易单类型";
                #endregion

                #region 设置列大小
                // Every column except orderoperator sizes to its displayed cells with a floor
                // width; orderoperator uses Fill and takes the remaining width, with 140 as its
                // minimum.
                view_main.Columns[MyKeys.OpenOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_contractname].MinimumWidth = 80;

                view_main.Columns[MyKeys.OpenOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_othername].MinimumWidth = 140;

                view_main.Columns[MyKeys.OpenOrder_openordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].MinimumWidth = 150;

                view_main.Columns[MyKeys.OpenOrder_limitordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].MinimumWidth = 150;

                view_main.Columns[MyKeys.OpenOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].MinimumWidth = 150;

                view_main.Columns[MyKeys.OpenOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_bsflag].MinimumWidth = 60;

                view_main.Columns[MyKeys.OpenOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_qty].MinimumWidth = 80;

                view_main.Columns[MyKeys.OpenOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_openprice].MinimumWidth = 100;

                view_main.Columns[MyKeys.OpenOrder_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_charge].MinimumWidth = 100;

                view_main.Columns[MyKeys.OpenOrder_operatetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_operatetype].MinimumWidth = 100;

                view_main.Columns[MyKeys.OpenOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_opentime].MinimumWidth = 140;

                view_main.Columns[MyKeys.OpenOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_lttype].MinimumWidth = 140;

                view_main.Columns[MyKeys.OpenOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].MinimumWidth = 140;
                #endregion

                #region 设置列显示
                // Both hidden columns stay in the table: contractid keeps the id, and contractname
                // holds the contract name or, when no contract is found, the numeric id.
                view_main.Columns[MyKeys.OpenOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.OpenOrder_contractname].Visible = false;
                #endregion

                #region 设置列Return为int类型
                view_main.Columns[MyKeys.OpenOrder_openordernumber].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_contractname].Tag = 0;
                #endregion

                #region 禁止排序
                // Programmatic mode stops header clicks from sorting these columns.
                // limitordernumber and contractid are not listed, so they keep the default
                // automatic sorting.
                view_main.Columns[MyKeys.OpenOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_operatetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;
                #endregion

                #region 设置字段显示样式
                view_main.Columns[MyKeys.OpenOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_operatetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                view_main.Columns[MyKeys.OpenOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                view_main.Columns[MyKeys.OpenOrder_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                #endregion

                #region 设置列头选择器
                new HolyskyComm.tool.HSDataGridViewColumnSelector(view_main);
                #endregion

                //设置不自动生成列
                view_main.AutoGenerateColumns = false;
                // With AutoGenerateColumns now off, later DataSource swaps in InitViewData bind
                // rows to the columns configured above instead of regenerating them and losing
                // headers, widths and styles.
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化表格数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                #region 数据源转换为显示源
                // The "1=1" filter matches every row. On the first call the source is the empty
                // default table, so the grid shows no rows until the 11005 reply arrives.
                DataRow[] drOrders = DataTable_Source.Select("1=1");
                if (drOrders != null)
                {
                    // Copy plus Clear yields a new table with the display schema. Rows are filled
                    // off-screen and bound in one step at the end; m_dtViewTable itself stays an
                    // empty schema template.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    int iIndex = 1;
                    foreach (DataRow dr in drOrders)
                    {
                        DataRow drAdd = dt.NewRow();

                        //商品ID
                        drAdd[MyKeys.OpenOrder_contractid] = dr[MyKeys.OpenOrder_contractid];

                        //订立单号
                        drAdd[MyKeys.OpenOrder_openordernumber] = dr[MyKeys.OpenOrder_openordernumber];

                        //委托单号
                        drAdd[MyKeys.OpenOrder_limitordernumber] = dr[MyKeys.OpenOrder_limitordernumber];

                        //持货单号
                        drAdd[MyKeys.OpenOrder_holdordernumber] = dr[MyKeys.OpenOrder_holdordernumber];

                        //品种简称
                        drAdd[MyKeys.OpenOrder_othername] = dr[MyKeys.OpenOrder_othername];

                        //订立时间
                        drAdd[MyKeys.OpenOrder_opentime] = dr[MyKeys.OpenOrder_opentime];

                        //操作人
                        drAdd[MyKeys.OpenOrder_orderoperator] = dr[MyKeys.OpenOrder_orderoperator];

                        //手续费
                        decimal fCharge = new decimal(0);
                        // A failed parse leaves fCharge at 0, so a bad or empty charge shows as
                        // "0.00". "n2" adds group separators in the current culture, e.g. 1234.5
                        // becomes "1,234.50". view_main_CellPainting parses that text back to
                        // choose a colour.
                        decimal.TryParse(dr[MyKeys.OpenOrder_charge].ToString(), out fCharge);
                        drAdd[MyKeys.OpenOrder_charge] = fCharge.ToString("n2");

                        //交易单类型
                        if (dr.Table.Columns.Contains(MyKeys.OpenOrder_lttype))
                        {
                            int iTemp = -1;
                            int.TryParse(dr[MyKeys.OpenOrder_lttype].ToString(), out iTemp);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(iTemp))
                            {
                                drAdd[MyKeys.OpenOrder_lttype] = GlobalInfo.dir_TraderLimiteType[iTemp];
                            }
                            else
                            {
                                drAdd[MyKeys.OpenOrder_lttype] = dr[MyKeys.OpenOrder_lttype];
                            }
                        }

                        //订立类型
                        int iType = 1;
                        // As above, a failed parse turns the initial 1 into 0. An unmapped type is
                        // written as its raw integer, so an unparseable value shows as 0.
                        int.TryParse(dr[MyKeys.OpenOrder_operatetype].ToString(), out iType);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(iType))
                        {
                            drAdd[MyKeys.OpenOrder_operatetype] = GlobalInfo.dir_OrderOperateType[iType];
                        }
                        else
                        {
                            drAdd[MyKeys.OpenOrder_operatetype] = (int)iType;
                        }

                        //买卖方向
                        int iBSType = 1;
                        // iBSType is also passed to FormatQtyByBuyOrSell below, so an unmapped or
                        // unparseable direction (0 after a failed parse) affects quantity
                        // formatting too.
                        int.TryParse(dr[MyKeys.OpenOrder_bsflag].ToString(), out iBSType);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBSType))
                        {
                            drAdd[MyKeys.OpenOrder_bsflag] = GlobalInfo.dir_BSType[iBSType];
                        }
                        else
                        {
                            drAdd[MyKeys.OpenOrder_bsflag] = (int)iBSType;
                        }

                        //获取ContractInfo对象
                        int iContractId = -1;
                        // An unparseable contract id becomes 0 and is looked up as 0; a null
                        // result selects the unformatted branch below.
                        int.TryParse(dr[MyKeys.OpenOrder_contractid].ToString(), out iContractId);
                        ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(iContractId);

                        if (oContractInfo != null)
                        {
                            //商品名称
                            drAdd[MyKeys.OpenOrder_contractname] = oContractInfo.m_szName;

                            //订立价
                            decimal fOrderPrice = new decimal(0);
                            decimal.TryParse(dr[MyKeys.OpenOrder_openprice].ToString(), out fOrderPrice);
                            // Price and quantity use the contract's own formatting. A failed parse
                            // formats 0 rather than the raw text.
                            drAdd[MyKeys.OpenOrder_openprice] = oContractInfo.FormatPrice(fOrderPrice);

                            //数量
                            decimal fQty = new decimal(0);
                            decimal.TryParse(dr[MyKeys.OpenOrder_qty].ToString(), out fQty);
                            drAdd[MyKeys.OpenOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBSType, oContractInfo.FormatQty(fQty));
                        }
                        else
                        {
                            // Without contract info the hidden name column gets the numeric id,
                            // the price is copied raw, and the quantity passes as raw text to the
                            // buy/sell formatter.
                            drAdd[MyKeys.OpenOrder_contractname] = iContractId;
                            drAdd[MyKeys.OpenOrder_openprice] = dr[MyKeys.OpenOrder_openprice];
                            drAdd[MyKeys.OpenOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBSType, dr[MyKeys.OpenOrder_qty].ToString());
                        }
                        dt.Rows.Add(drAdd);

                        iIndex++;
                    }
                    // The grid is rebound on every call, which replaces the current view wholesale
                    // instead of merging rows.
                    view_main.DataSource = dt;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 刷新订立单数据
        /// </summary>
        /// <param name="showwait">是否显示等待</param>
        private void RefreshOpenOrderData(bool showwait)
        {
            try
            {
                #region 构造查询指令
                HolyskyComm.library.HSMessageStruct hsMessageInit = new HolyskyComm.library.HSMessageStruct();
                // Code 11005 with message type Request is the query; MsgResponse handles the
                // answer under case 11005 when its type is Opened. Sender carries this form's
                // identity so the reply can be addressed back to it.
                hsMessageInit.Sign = string.Format(GlobalInfo.g_MsgFormat, 11005, (int)HolyskyComm.library.enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
                hsMessageInit.Sender = m_szIdentity;
                hsMessageInit.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> req = new Dictionary<string, object>();
                // The query's only parameter is the logged-in trader's did, so the reply is
                // expected to hold that trader's rows.
                req.Add(MyKeys.OpenOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                hsMessageInit.Content = req;

                // Notify comes before the loading circle is shown, so if sending throws, the catch
                // logs it and the circle stays hidden.
                m_oMessageClient.Notify(hsMessageInit.Receiver, hsMessageInit.oMessageDocument);
                // The circle is hidden again only in the 11005 branch of MsgResponse. If no reply
                // comes, it keeps spinning; broadcast-driven refreshes pass false and never show
                // it.
                if (showwait)
                {
                    ntLoadingCircle.Visible = true;
                    ntLoadingCircle.Active = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 菜单按钮添加点击事件
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                #region 刷新订立单数据
                // The clicked item is matched by its designer Name, so renaming menuitem_refresh
                // would silently stop this branch.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshOpenOrderData(true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 表格设置
        /// <summary>
        /// 悬浮菜单添加
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Deciding on MouseDown puts the right menu in place before the context menu
                // opens: right-clicks on column headers or the top-left corner get no menu, and
                // any other area gets the refresh menu back.
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hTest = view_main.HitTest(e.X, e.Y);
                    if (hTest.Type == DataGridViewHitTestType.ColumnHeader
                        || hTest.Type == DataGridViewHitTestType.TopLeftHeader)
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
        /// 自动进行Row编号
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iRow = 0;
                    // Numbers count down from the bottom: with 5 rows, row index 0 shows "5" and
                    // index 4 shows "1". AllowUserToAddRows is off, so RowCount has no extra
                    // new-row placeholder.
                    iRow = view_main.RowCount - e.RowIndex;

                    string strNum = iRow.ToString();
                    // The number is drawn with the column-header font, offset 10 pixels right and
                    // 5 down inside the row's bounds, which start in the row header.
                    e.Graphics.DrawString(strNum, view_main.ColumnHeadersDefaultCellStyle.Font, b,
                        e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 消息查询返回
        /// <summary>
        /// 订阅消息返回
        /// </summary>
        public void Message_MessageReceived(object sender, HolyskyComm.message.MessageEventArgs e)
        {
            try
            {
                // A non-HSMessageStruct annex yields null here; MsgResponse then throws on
                // msg.MsgId inside its own try, and the error is only logged.
                var messageStruct = e.Message.Annex as HolyskyComm.library.HSMessageStruct;
                GlobalInfo.Del_MessageResponse fun_Response = MsgResponse;
                // BeginInvoke runs MsgResponse on the thread that owns the window handle, so grid
                // updates happen on the UI thread. Messages that arrive before the handle exists,
                // or after it is gone, are dropped.
                if (IsHandleCreated)
                {
                    BeginInvoke(fun_Response, new object[] { messageStruct });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// msg消息返回
        /// </summary>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    #region 成交订阅
                    // A trade broadcast triggers a silent re-query only when the payload is
                    // open-side trade info and the global setting g_bIsSystemDealUpdateHold is on.
                    case 7:
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.Broadcast)
                        {
                            LimitOrderTradeInfo oTradeInfo = msg.Content as LimitOrderTradeInfo;
                            if (oTradeInfo != null && oTradeInfo.m_iOpenCloseFlag == (int)GlobalInfo.enOpenClose.Open
                                && GlobalInfo.g_bIsSystemDealUpdateHold)
                            {
                                RefreshOpenOrderData(false);
                            }
                        }
                    break;
                    #endregion

                    #region 转仓
                    // Any broadcast under 15 re-queries silently, with no check on its content.
                    case 15: //风险
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.Broadcast)
                        {
                            RefreshOpenOrderData(false);
                        }
                        break;
                    #endregion

                    #region 查询请求
                    // Only an Opened reply carrying a DataTable replaces the source. Any other
                    // 11005 reply keeps the existing rows but still hides the loading circle
                    // below.
                    case 11005:
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.Opened)
                        {
                            DataTable dTable = msg.Content as DataTable;
                            if (dTable != null)
                            {
                                DataTable_Source = dTable;
                                InitViewData();
                            }
                        }
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    #endregion
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanguage()
        {

        }

        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {
            //禁止GDI重绘
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);

            //禁止滚动条重绘
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);

            //图标样式
            this.Icon = Program.g_Picture.GetIcon("fico_openorder");

            //表格样式
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridViewStytle()
        {
            //背景色
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            // These skin colours replace the designer's alternating and row styles, because the
            // constructor calls this after InitializeComponent.
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;

            //表格字体
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            //表格边框
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The line above sets DisableResizing, overriding the designer's AutoSize header
            // height.
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// 订立单表格内容颜色
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative indexes are header cells; only data cells are coloured.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.OpenOrder_charge))
                {
                    decimal fValue = new decimal(0);
                    // The cell holds the "n2" text from InitViewData, which decimal.TryParse
                    // accepts with group separators. Negative charges are green, positive red,
                    // zero black, and the selection colour matches, so selected rows keep it. A
                    // value that fails to parse keeps the default colours.
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out fValue))
                    {
                        if (fValue < new decimal(0))
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (fValue > new decimal(0))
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

        /// <summary>
        /// 持仓单表格绘图事件
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The icon is drawn over the grid's top-left header area. With the designer's
                // RowHeadersWidth of 40, x = 40 / 2 - 9 = 11 and y = 3.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }

}

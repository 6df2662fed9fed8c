/*
 * Shows the account's limit orders in a docked grid and sends cancel requests for them, talking to
 * the trading service through its own HSMessageClient. Load registers the client under a
 * per-window identity, subscribes to order-change topics, shows a copy of
 * GlobalInfo.g_dtLimitOrder and then asks the service for fresh data. Replies arrive through
 * MessageReceived, are posted to the UI thread and handled in MsgResponse, which replaces
 * DataTable_Source and rebuilds the bound display table m_dtViewTable in InitViewData. Cancels
 * start from the context menu or a double-click, pass CancleOrders' checks and end in a refresh.
 * InitView, GetCancleOrderNumbers and OnViewDataChanged are virtual so a derived form can add a
 * check column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 委托单窗体类:当日委托单列表,撤销未成交的委托单
    /// </summary>
    public partial class LimitOrderForm : DockContent, IMessageDeal, IFormSetting
    {
        /// <summary>
        /// 勾选列名称(多选撤单窗体使用)
        /// </summary>
        protected const string m_szCheckColumn = "view_check";

        /// <summary>
        /// 客户端消息对象
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 用户身份标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// 委托单数据源
        /// </summary>
        private DataTable m_dtDataTable = null;

        /// <summary>
        /// 委托单显示数据源
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// 构造函数
        /// </summary>
        public LimitOrderForm()
        {
            // view_main and the other controls are created here, so this must run before
            // SetFormStyle and InitView, which set properties on view_main.
            InitializeComponent();
            // Applies GlobalInfo.g_cDataGridViewSkin and the account's grid font once, at
            // construction; changing those globals later does not restyle an open form unless
            // SetFormStyle runs again.
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 释放使用的资源
        /// </summary>
        private void LimitOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                // Releases the client whose connection and subscriptions Load made; the field is
                // assigned only at construction, so the null test passes whenever the form closes.
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 委托单数据源(列为服务端返回的委托单字段)
        /// </summary>
        protected DataTable DataTable_Source
        {
            get
            {
                // A held table is reused only if it has columns. Null, which MsgResponse stores
                // when a reply's Content is not a DataTable, or a table without columns is
                // replaced by an empty one with the 18 order columns below, so InitViewData and
                // GetSourceRow can index columns by name before any data arrives. A table that has
                // columns but lacks some of these is returned as it is.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                // Columns added by name only are of type string, so values here are stored,
                // compared and sorted as text.
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradedate);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_did);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_contractid);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_othername);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ocflag);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_bsflag);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderqty);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradeqty);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderprice);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradeprice);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_fzmg);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_fzcharge);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ordertime);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderstatus);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_optype);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderoperator);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_lttype);
                return m_dtDataTable;
            }
            set
            {
                // No copy or check: the given table, or null, becomes the source and the getter
                // decides what is returned.
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// 加载委托单数据
        /// </summary>
        private void LimitOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                #region 注册消息
                // Reading Handle creates the window handle if it does not exist yet, and its value
                // differs for each open window, so two order windows get distinct identities;
                // Form.ToString also includes the caption text.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before connecting; it runs on whatever thread the client
                // raises the event on, which is why Message_MessageReceived posts to the UI
                // thread.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // 下单后委托变化、需刷新委托、委托成交
                var strTopic = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Update_LimitOrder, (int)enTradePostIssueType.MessageBox);
                // Each topic is "message number|message type" from g_MsgFormat_Post: the first two
                // pair a trade post issue with the MessageBox type, the third pairs the order-send
                // postfix message with the server-push type. MsgResponse acts on all three only
                // when the message arrives typed as BroadCast.
                m_oMessageClient.Subscibe(strTopic);
                strTopic = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_LimitOrder, (int)enTradePostIssueType.MessageBox);
                m_oMessageClient.Subscibe(strTopic);
                strTopic = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_LimitOrder_Send, (int)PostfixMsgType.MsgType_Server_Push);
                m_oMessageClient.Subscibe(strTopic);
                #endregion

                //初始化表格
                InitView();
                //缓存的委托单
                if (GlobalInfo.g_dtLimitOrder != null)
                {
                    // DataTable.Copy duplicates structure and rows, so nothing this form does
                    // changes the global cache, and replies handled here do not write back to it.
                    // The cached rows appear at once, before the service answers.
                    DataTable_Source = GlobalInfo.g_dtLimitOrder.Copy();
                }
                // Must follow InitView, which creates and binds the m_dtViewTable this fills.
                InitViewData();
                //请求委托单数据
                RefreshLimitOrderData(true);
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null)
                {
                    // Any failure during setup disposes the client, so the form then receives no
                    // pushes or replies; the error is only logged.
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        protected virtual void InitView()
        {
            try
            {
                #region 设置数据源
                // A new display table with 15 columns: the order fields to be shown plus
                // contractname, which only this table has and InitViewData fills from the contract
                // list. Binding it makes the grid generate one column per table column with the
                // same name, which every Columns[...] lookup below relies on.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ocflag);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradeqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderprice);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_fzmg);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_fzcharge);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderstatus);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ordertime);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderoperator);
                view_main.DataSource = m_dtViewTable;
                #endregion

                #region 设置标题文本
                // contractname and othername get the same caption; contractname is hidden further
                // down, so only othername appears.
                view_main.Columns[MyKeys.LimitOrder_ordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.LimitOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.LimitOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.LimitOrder_ocflag].HeaderText = "委托类型";
                view_main.Columns[MyKeys.LimitOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.LimitOrder_lttype].HeaderText = "交易单类型";
                view_main.Columns[MyKeys.LimitOrder_orderqty].HeaderText = "委托数量";
                view_main.Columns[MyKeys.LimitOrder_tradeqty].HeaderText = "成交数量";
                view_main.Columns[MyKeys.LimitOrder_orderprice].HeaderText = "委托价";
                view_main.Columns[MyKeys.LimitOrder_fzmg].HeaderText = "冻结履约资金";
                view_main.Columns[MyKeys.LimitOrder_fzcharge].HeaderText = "冻结手续费";
                view_main.Columns[MyKeys.LimitOrder_orderstatus].HeaderText = "委托单状态";
                view_main.Columns[MyKeys.LimitOrder_ordertime].HeaderText = "委托时间";
                view_main.Columns[MyKeys.LimitOrder_orderoperator].HeaderText = "操作人";
                #endregion

                #region 设置列大小、排序与样式
                // Defaults for every column, then per-column overrides below. Programmatic sort
                // mode means a header click does not sort by itself, and nothing in this class
                // sorts, so rows stay in the order InitViewData adds them.
                foreach (DataGridViewColumn column in view_main.Columns)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    column.MinimumWidth = 80;
                    column.SortMode = DataGridViewColumnSortMode.Programmatic;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                // Wider minimums for the long text columns: order number, goods name, order time,
                // trade-order type and operator.
                view_main.Columns[MyKeys.LimitOrder_ordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.LimitOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_ordertime].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_lttype].MinimumWidth = 140;
                // Fill makes the operator column take whatever width the other columns leave.
                view_main.Columns[MyKeys.LimitOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].MinimumWidth = 140;

                // Quantities, price and frozen amounts are right-aligned; the trade-order type
                // text is left-aligned.
                view_main.Columns[MyKeys.LimitOrder_orderqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_orderprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_fzmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                #endregion

                #region 设置列显示
                // contractid and contractname stay in the bound table but are hidden; Tag is set
                // to 0 on these two and on the order-number column before the column selector
                // below is attached.
                view_main.Columns[MyKeys.LimitOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_contractname].Tag = 0;
                #endregion

                // The selector is constructed against view_main and not stored.
                // AutoGenerateColumns is switched off only after the columns above exist, so later
                // setting of the data source adds no columns.
                new HSDataGridViewColumnSelector(view_main);

                //设置不自动生成列
                view_main.AutoGenerateColumns = false;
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
                // 保留当前选中的委托单
                string szSelNumber = SelOrderNumber;
                // 表格始终绑定同一张显示表,只替换其中的行(重新绑定会使 Mono 的表格丢掉自动生成的列)
                DataTable dt = m_dtViewTable;
                // The grid stays bound to the same m_dtViewTable; its rows are cleared and
                // re-added between BeginLoadData and EndLoadData, which hold off notifications,
                // index upkeep and constraint checks during the bulk load. Clearing loses the
                // selection, which is why the selected number is read first and restored
                // afterwards.
                dt.BeginLoadData();
                dt.Rows.Clear();
                // All source rows, newest order time first. On a string column the sort compares
                // characters, so in descending order "10:00:00" comes before "09:59:59".
                foreach (DataRow dr in DataTable_Source.Select("1=1", MyKeys.LimitOrder_ordertime + " desc"))
                {
                    DataRow drAdd = dt.NewRow();
                    drAdd[MyKeys.LimitOrder_contractid] = dr[MyKeys.LimitOrder_contractid];
                    drAdd[MyKeys.LimitOrder_ordernumber] = dr[MyKeys.LimitOrder_ordernumber];
                    drAdd[MyKeys.LimitOrder_othername] = dr[MyKeys.LimitOrder_othername];
                    drAdd[MyKeys.LimitOrder_ordertime] = dr[MyKeys.LimitOrder_ordertime];
                    drAdd[MyKeys.LimitOrder_orderoperator] = dr[MyKeys.LimitOrder_orderoperator];

                    // TryParse leaves 0 when the text is empty or not a number, so a missing
                    // frozen amount shows as 0.00; n2 adds the culture's group separators and two
                    // decimals, e.g. 12345.6 becomes 12,345.60 where commas group digits.
                    decimal fzmg = 0;
                    decimal.TryParse(dr[MyKeys.LimitOrder_fzmg].ToString(), out fzmg);
                    drAdd[MyKeys.LimitOrder_fzmg] = fzmg.ToString("n2");
                    decimal fzcharge = 0;
                    decimal.TryParse(dr[MyKeys.LimitOrder_fzcharge].ToString(), out fzcharge);
                    drAdd[MyKeys.LimitOrder_fzcharge] = fzcharge.ToString("n2");

                    // 系统强平的委托显示为系统操作
                    int optype = 0;
                    // The optype column may be missing from a server table, so it is checked
                    // first. Only an optype equal to SysMatchTrade, with a System entry present in
                    // dir_OrderOperateType, replaces the operator copied above; otherwise the
                    // source operator stays.
                    if (dr.Table.Columns.Contains(MyKeys.LimitOrder_optype) && int.TryParse(dr[MyKeys.LimitOrder_optype].ToString(), out optype)
                        && optype == (int)enOrderOperateType.SysMatchTrade && GlobalInfo.dir_OrderOperateType.ContainsKey((int)enOrderOperateType.System))
                    {
                        drAdd[MyKeys.LimitOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[(int)enOrderOperateType.System];
                    }

                    // Without an lttype column the display cell stays empty. int.TryParse sets
                    // lttype to 0 on failure, overwriting the -1, so unparsable text looks up key
                    // 0; a key missing from dir_TraderLimiteType shows the raw source value.
                    if (dr.Table.Columns.Contains(MyKeys.LimitOrder_lttype))
                    {
                        int lttype = -1;
                        int.TryParse(dr[MyKeys.LimitOrder_lttype].ToString(), out lttype);
                        drAdd[MyKeys.LimitOrder_lttype] = GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype) ? (object)GlobalInfo.dir_TraderLimiteType[lttype] : dr[MyKeys.LimitOrder_lttype];
                    }

                    // Unlike lttype, an unmapped open/close flag shows the parsed integer, 0 for
                    // unparsable text, not the raw value; bsflag and orderstatus below work the
                    // same way.
                    int ocflag = 0;
                    int.TryParse(dr[MyKeys.LimitOrder_ocflag].ToString(), out ocflag);
                    drAdd[MyKeys.LimitOrder_ocflag] = GlobalInfo.dir_OpenCloseType.ContainsKey(ocflag) ? (object)GlobalInfo.dir_OpenCloseType[ocflag] : ocflag;

                    int bsflag = 0;
                    int.TryParse(dr[MyKeys.LimitOrder_bsflag].ToString(), out bsflag);
                    // bsflag is also kept as a number for the sign on quantities below, and
                    // view_main_CellPainting colours this cell by comparing its translated text
                    // with the Buy entry.
                    drAdd[MyKeys.LimitOrder_bsflag] = GlobalInfo.dir_BSType.ContainsKey(bsflag) ? (object)GlobalInfo.dir_BSType[bsflag] : bsflag;

                    int orderstatus = 0;
                    int.TryParse(dr[MyKeys.LimitOrder_orderstatus].ToString(), out orderstatus);
                    // Only the displayed status is translated; IsCancleStatus reads the numeric
                    // status from the source table.
                    drAdd[MyKeys.LimitOrder_orderstatus] = GlobalInfo.dir_LimitOrderStatus.ContainsKey(orderstatus) ? (object)GlobalInfo.dir_LimitOrderStatus[orderstatus] : orderstatus;

                    long contractid = -1;
                    // contractid also becomes 0 when its text does not parse, since TryParse
                    // resets it.
                    long.TryParse(dr[MyKeys.LimitOrder_contractid].ToString(), out contractid);
                    // With the contract known, name, price and quantities use its formatting;
                    // otherwise the raw values are shown.
                    ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(contractid);
                    decimal orderqty = 0;
                    decimal.TryParse(dr[MyKeys.LimitOrder_orderqty].ToString(), out orderqty);
                    decimal tradeqty = 0;
                    decimal.TryParse(dr[MyKeys.LimitOrder_tradeqty].ToString(), out tradeqty);
                    if (oContract != null)
                    {
                        drAdd[MyKeys.LimitOrder_contractname] = oContract.m_szName;
                        decimal orderprice = 0;
                        decimal.TryParse(dr[MyKeys.LimitOrder_orderprice].ToString(), out orderprice);
                        drAdd[MyKeys.LimitOrder_orderprice] = oContract.FormatPrice(orderprice);
                        // Example: a sell order for 5 whose contract formats the quantity as "5"
                        // shows "-5"; the same order as a buy shows "5".
                        drAdd[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, oContract.FormatQty(orderqty));
                        drAdd[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, oContract.FormatQty(tradeqty));
                    }
                    else
                    {
                        // Contract not in g_oContractList: the hidden name column gets the numeric
                        // id, the price the raw source value, and quantities decimal.ToString in
                        // the current culture, still signed for sells.
                        drAdd[MyKeys.LimitOrder_contractname] = contractid;
                        drAdd[MyKeys.LimitOrder_orderprice] = dr[MyKeys.LimitOrder_orderprice];
                        drAdd[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, orderqty.ToString());
                        drAdd[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, tradeqty.ToString());
                    }
                    dt.Rows.Add(drAdd);
                }
                dt.EndLoadData();

                // Re-selects the row whose order number matches the one selected before the
                // rebuild; with MultiSelect off, that row ends up the only one selected. An empty
                // earlier selection matches no row unless some order number is empty.
                foreach (DataGridViewRow row in view_main.Rows)
                {
                    if (row.Cells[MyKeys.LimitOrder_ordernumber].Value.ToString() == szSelNumber)
                    {
                        row.Selected = true;
                    }
                }
                // Runs after every successful rebuild, once rows and selection are in place.
                OnViewDataChanged();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 表格数据重建后(多选撤单窗体在此清理已不能撤销的勾选)
        /// </summary>
        protected virtual void OnViewDataChanged()
        {
        }

        /// <summary>
        /// 选中行的委托单号,未选中时为空
        /// </summary>
        protected string SelOrderNumber
        {
            get
            {
                // SelectedRows[0] is the single selected row, since MultiSelect is off and
                // selection is by full row.
                if (view_main.SelectedRows.Count > 0)
                {
                    return view_main.SelectedRows[0].Cells[MyKeys.LimitOrder_ordernumber].Value.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 要撤销的委托单号:选中的委托单
        /// </summary>
        protected virtual List<string> GetCancleOrderNumbers()
        {
            // The base version returns one number or none; CancleOrders treats an empty list as
            // nothing selected.
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(SelOrderNumber))
            {
                list.Add(SelOrderNumber);
            }
            return list;
        }

        /// <summary>
        /// 委托单是否可撤:状态为已委托或部分成交
        /// </summary>
        protected bool IsCancleStatus(string ordernumber)
        {
            // Status comes from the numeric source row, not the translated display text. Codes 1
            // and 4 count as cancellable; any other code, unparsable text or an order number
            // absent from DataTable_Source gives false.
            DataRow dr = GetSourceRow(ordernumber);
            int orderstatus = 0;
            return dr != null && int.TryParse(dr[MyKeys.LimitOrder_orderstatus].ToString(), out orderstatus)
                && (orderstatus == 1 || orderstatus == 4);
        }

        /// <summary>
        /// 按委托单号取数据源行
        /// </summary>
        private DataRow GetSourceRow(string ordernumber)
        {
            // Single quotes in the number are doubled for the Select filter syntax, so A'1 is
            // searched as 'A''1'; when several rows match, the first is used.
            DataRow[] drs = DataTable_Source.Select(string.Format("{0}='{1}'", MyKeys.LimitOrder_ordernumber, ordernumber.Replace("'", "''")));
            return drs.Length > 0 ? drs[0] : null;
        }

        /// <summary>
        /// 撤单:检查状态与商品的撤单权限,确认后逐单发送撤单请求
        /// </summary>
        protected void CancleOrders(List<string> listNumber)
        {
            try
            {
                // An empty list only shows a prompt; no request is sent.
                if (listNumber.Count == 0)
                {
                    MessageBox.Show(this, "请选择要撤销的委托单!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Every order is checked before any is sent, and the first failing order stops the
                // whole batch: with three orders where the second is already filled, a warning
                // names the second and none of the three is cancelled.
                foreach (string number in listNumber)
                {
                    DataRow dr = GetSourceRow(number);
                    // Covers both an order number no longer in the source table and a status other
                    // than the cancellable ones.
                    if (dr == null || !IsCancleStatus(number))
                    {
                        MessageBox.Show(this, string.Format("委托单{0}已成交或已撤销,不能撤单!", number), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    long contractid = -1;
                    long.TryParse(dr[MyKeys.LimitOrder_contractid].ToString(), out contractid);
                    int ocflag = 0;
                    int.TryParse(dr[MyKeys.LimitOrder_ocflag].ToString(), out ocflag);
                    ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(contractid);
                    // iRight stays 0 when the contract is not in the list, so such orders are
                    // refused. A Close flag uses the contract's close-cancel right; every other
                    // flag, including 0 from unparsable text, uses the open-cancel right. Only the
                    // value 1 allows cancelling.
                    int iRight = 0;
                    if (oContract != null)
                    {
                        iRight = ocflag == (int)enOpenOrClose.Close ? oContract.m_cCParameterRights.m_iClose_Order_Cancle : oContract.m_cCParameterRights.m_iOpen_Order_Cancle;
                    }
                    if (iRight != 1)
                    {
                        MessageBox.Show(this, string.Format("委托单{0}的商品不允许撤销{1}委托!", number,
                            GlobalInfo.dir_OpenCloseType.ContainsKey(ocflag) ? GlobalInfo.dir_OpenCloseType[ocflag] : ocflag.ToString()),
                            "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // 与下单相同,"下单前确认"打开时先确认
                string szAsk = listNumber.Count == 1 ? string.Format("您确定撤销委托单{0}?", listNumber[0]) : string.Format("您确定撤销选中的{0}张委托单?", listNumber.Count);
                // The question is asked only when the account's pre-order confirmation is on; with
                // it off the requests go out at once. Anything but OK, including closing the box,
                // stops the whole batch.
                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm
                    && MessageBox.Show(this, szAsk, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // One request per order, each signed with its own g_iMsgQuantity value read once
                // and sent to the service identity; each reply comes back to MsgResponse as
                // Trade_CancelOrder.
                foreach (string number in listNumber)
                {
                    HSMessageStruct msg = new HSMessageStruct();
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageType_B2C.Trade_CancelOrder, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
                    msg.Sender = m_szIdentity;
                    msg.Receiver = Program.g_BizComm.ServiceIdentity;
                    Dictionary<string, object> req = new Dictionary<string, object>();
                    // Needs a logged-in trader in GlobalInfo.g_oLoginInfo; the query request sends
                    // the same did field.
                    req.Add(MyKeys.LimitOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                    req.Add(MyKeys.LimitOrder_ordernumber, number);
                    msg.Content = req;
                    m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                }
                // Shown after all requests are sent; the first Trade_CancelOrder reply hides it,
                // even when several were sent.
                ntLoadingCircle.Visible = true;
                ntLoadingCircle.Active = true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 刷新委托单数据
        /// </summary>
        /// <param name="showwait">是否显示等待</param>
        private void RefreshLimitOrderData(bool showwait)
        {
            try
            {
                // Same request shape as a cancel but without an order number; the reply is handled
                // under enum_S2C_LimitOrder in MsgResponse.
                HSMessageStruct msg = new HSMessageStruct();
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enumProtocol.enum_S2C_LimitOrder, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> req = new Dictionary<string, object>();
                req.Add(MyKeys.LimitOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                msg.Content = req;
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                // Pushed changes and refreshes after a cancel pass false, so those background
                // refreshes leave the grid uncovered.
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

        /// <summary>
        /// 菜单按钮点击事件
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are matched by the Name the designer gave them.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshLimitOrderData(true);
                }
                else if (e.ClickedItem.Name.Equals("menuitem_cancle"))
                {
                    // 菜单先关闭,再弹出确认框
                    BeginInvoke(new MethodInvoker(() => CancleOrders(GetCancleOrderNumbers())));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 有可撤销的委托单时撤单菜单可用
        /// </summary>
        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            // Cancel is enabled if at least one candidate order is cancellable. With the base
            // candidate list that is the selected row; with a longer list one cancellable order
            // enables the item, although CancleOrders refuses the batch if any order is not.
            bool bEnable = false;
            foreach (string number in GetCancleOrderNumbers())
            {
                bEnable = bEnable || IsCancleStatus(number);
            }
            menuitem_cancle.Enabled = bEnable;
        }

        #region 表格设置
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                // A right click on a column header or the top-left corner removes the context menu
                // for that click; anywhere else the row under the pointer becomes the only
                // selected row before the menu opens, so menu_view_Opening and cancelling act on
                // it. Below the last row RowIndex is -1: the old selection stays and the menu is
                // restored.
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
                        if (hTest.RowIndex >= 0)
                        {
                            view_main.ClearSelection();
                            view_main.Rows[hTest.RowIndex].Selected = true;
                        }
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
        /// 双击委托单撤单
        /// </summary>
        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left double-click on a data cell outside the check column cancels, and only
            // that row; an order that cannot be cancelled is ignored without a message, unlike the
            // menu path.
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0
                && view_main.Columns[e.ColumnIndex].Name != m_szCheckColumn)
            {
                string number = view_main.Rows[e.RowIndex].Cells[MyKeys.LimitOrder_ordernumber].Value.ToString();
                if (IsCancleStatus(number))
                {
                    CancleOrders(new List<string>() { number });
                }
            }
        }

        /// <summary>
        /// 自动进行Row编号
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Draws the 1-based row index into the row header, 10 and 5 pixels in from the
                // row's top-left, using the column header font. Numbers follow display order, so
                // after each rebuild the newest order is 1.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), view_main.ColumnHeadersDefaultCellStyle.Font, b,
                        e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 买卖方向着色:买红卖绿
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the buy/sell column is coloured: text equal to dir_BSType's Buy entry is red;
            // anything else, including sells, untranslated numbers or a dictionary without a Buy
            // entry, is green. Changing e.CellStyle without setting Handled lets the default
            // painting use these colours.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.LimitOrder_bsflag))
            {
                object value = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value != null && GlobalInfo.dir_BSType.ContainsKey((int)enBuyOrSellType.Buy) && value.ToString() == GlobalInfo.dir_BSType[(int)enBuyOrSellType.Buy])
                {
                    e.CellStyle.ForeColor = Color.Red;
                    e.CellStyle.SelectionForeColor = Color.Red;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.Green;
                    e.CellStyle.SelectionForeColor = Color.Green;
                }
            }
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // Draws the layout icon in the top-left header corner: with the designer's row
                    // header width of 40, x is 40 / 2 - 9 = 11 and y is 3.
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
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
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                var messageStruct = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse fun_Response = MsgResponse;
                // BeginInvoke needs a window handle, so a message arriving before the handle
                // exists or after it is destroyed is dropped. It queues MsgResponse on the UI
                // thread and returns without waiting, so the client's thread is not held up.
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
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Dispatches on the message number; messages with other numbers are ignored.
                switch (msg.MsgId)
                {
                    #region 委托变化
                    case (int)enTradePostIssueType.Trader_Update_LimitOrder:
                    case (int)enTradePostIssueType.Trader_Refresh_LimitOrder:
                    case (int)PostfixMsgNo.PostfixMsg_LimitOrder_Send:
                        // Pushes carry no data used here: a BroadCast message only triggers a new
                        // query without the spinner, and other types on these numbers do nothing.
                        if (msg.MsgType == enHSMessageType.BroadCast)
                        {
                            RefreshLimitOrderData(false);
                        }
                        break;
                    #endregion

                    #region 查询请求
                    case (int)enumProtocol.enum_S2C_LimitOrder:
                        // Only a Response replaces the data; any other reply type keeps the old
                        // rows, but the spinner is hidden either way.
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            // 空的应答表示当日没有委托单
                            DataTable dTable = msg.Content as DataTable;
                            // Content that is not a DataTable becomes null, which the
                            // DataTable_Source getter turns into an empty table, clearing the
                            // grid. GlobalInfo.g_dtLimitOrder is not updated here.
                            DataTable_Source = dTable;
                            InitViewData();
                        }
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    #endregion

                    #region 撤单
                    case (int)enMessageType_B2C.Trade_CancelOrder:
                        // Hidden on every cancel reply, success or not.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            // The success box appears only when the account's post-order
                            // confirmation is on.
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm)
                            {
                                MessageBox.Show(this, "撤单成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            // Every type other than Response counts as a failure; the reason line
                            // is added only when Content is an ErrMsg.
                            ErrMsg err = msg.Content as ErrMsg;
                            string szMessage = "撤单失败!\r\n\r\n";
                            if (err != null)
                            {
                                szMessage += string.Format("原因：{0}", err.FormatErrMessage);
                            }
                            MessageBox.Show(this, szMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Re-queries after success and failure alike, so statuses come from the
                        // service rather than being changed locally.
                        RefreshLimitOrderData(false);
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
            // Double buffering on the form; DataGridView.DoubleBuffered is protected, so it is set
            // through reflection on the grid instance.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_limitorder_his");

            // Skin colours from GlobalInfo.g_cDataGridViewSkin and the account's grid font replace
            // the designer's values.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // DisableResizing overrides the designer's AutoSize header height.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
    }
}

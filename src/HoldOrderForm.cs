/*
 * Shows the logged-in trader's hold orders in a dockable grid and keeps each row's close price and
 * profit/loss current as quotes arrive. On load the form connects a message client, subscribes to
 * six broadcast kinds and sends a hold-order query; a Holdlimitedlist broadcast later replaces the
 * source table, and InitViewData filters and formats it into a fresh grid table. Quote broadcasts
 * are copied into a locked queue, a background thread turns each quote into per-order profit
 * figures, and the results are marshalled back to the UI thread to patch grid cells in place. The
 * m_bIsReset and m_bIsRefresh flags keep rebuilds from running during combo setup and keep cell
 * patching away from a grid being rebuilt. Clicks, double-clicks and the context menu open a modal
 * close-order dialog for the selected order, prefilled from the source row.
 */
using HolyskyComm.tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 持货单
    /// </summary>
    public class HoldOrderForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 数据源的数据表
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// 数据源的数据表
        /// </summary>
        private DataTable DataTable_Source
        {
            // Builds the fixed 14-column schema lazily when the table is null or has no columns,
            // so callers never get a table they cannot Select against or index by these keys; the
            // background quote thread reads it too.
            get
            {
                // Covers both a never-set field and a null assigned by the Holdlimitedlist handler
                // when the global hold table is null; either way the next read yields an empty
                // table with the full schema.
                if (m_dtDataTable == null || m_dtDataTable.Columns.Count <= 0)
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_contractid);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_othername);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_qty);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_openprice);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_opentime);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holddays);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_remaindays);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_orderoperator);
                    m_dtDataTable.Columns.Add(MyKeys.HoldOrder_lttype);
                }
                // Returns the same instance until the setter replaces it, so rows added to it
                // elsewhere stay visible to every reader.
                return m_dtDataTable;
            }
            // Null is allowed here because the getter rebuilds an empty table on the next read.
            set { m_dtDataTable = value; }
        }
        /// <summary>
        /// 消息客户端
        /// </summary>
        private HolyskyComm.message.HSMessageClient m_oMessageClient = new HolyskyComm.message.HSMessageClient();
        /// <summary>
        /// 消息标识
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 表格显示的数据表
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 行情队列
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>
        /// 行情处理线程运行标志
        /// </summary>
        private bool m_bStopDealQuoteThread = true;
        /// <summary>
        /// 是否正在刷新表格
        /// </summary>
        private bool m_bIsRefresh;
        /// <summary>
        /// 行情处理线程
        /// </summary>
        private System.Threading.Thread m_DealQuoteThread;
        /// <summary>
        /// 是否正在初始化筛选条件
        /// </summary>
        private bool m_bIsReset;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_close;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Spinner that RefreshHoldOrderData shows when asked to wait and that MsgResponse hides
        /// when a HoldOrderQuery message comes back.
        /// </summary>
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.DataGridView view_main;
        /// <summary>
        /// The designer sets this filter panel invisible, yet its combos and radio buttons are
        /// still filled and read by InitViewData to build the row filter.
        /// </summary>
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.RadioButton rb_all;
        private System.Windows.Forms.RadioButton rb_myself;
        private System.Windows.Forms.Label l_operator;
        private System.Windows.Forms.ComboBox cb_bsflag;
        private System.Windows.Forms.Label l_bsflag;
        private System.Windows.Forms.ComboBox cb_contract;
        private System.Windows.Forms.Label l_contract;

        /// <summary>
        /// 行情更新方法委托
        /// </summary>
        /// <param name="dir">Key：持货单编号，Value：浮动盈亏</param>
        public delegate void UpdateViewFloat(Dictionary<string, HoldFloatInfo> dir);

        /// <summary>
        /// 构造函数
        /// </summary>
        public HoldOrderForm()
        {
            // Must run first, because SetFormStyle reaches into view_main through reflection and
            // would fail on a null control.
            InitializeComponent();
            // Applies double buffering, the icon and the grid skin once at construction; later
            // skin changes are not picked up by this form.
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 关闭窗体触发事件
        /// </summary>
        private void HoldOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The worker loop runs while this flag is true, so clearing it lets DealQuoteMenthd
            // leave after its current pass and 1 ms sleep.
            m_bStopDealQuoteThread = false;
            // The message client is released here rather than in Dispose, which only disposes the
            // designer components.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 加载窗体触发事件
        /// </summary>
        private void HoldOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The identity joins the form's string form and its window handle, so two open
                // instances get different identities; reading Handle here also forces the handle
                // to exist before any BeginInvoke is needed.
                m_szIdentity = string.Format("{0}_{1}", this.ToString(), this.Handle);
                // The identity must be set before Connect and before RefreshHoldOrderData uses it
                // as the request's Sender.
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<HolyskyComm.message.MessageEventArgs>(Message_MessageReceived);
                // Connection must happen before Subscibe, since each subscription goes through the
                // connected client.
                m_oMessageClient.Connect(HolyskyComm.message.HSMessageServer.ServerSite);
                // Each key pairs a message kind with the broadcast type through the shared format
                // string; MsgResponse checks the same broadcast type before acting on most of
                // them.
                string szKey = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HolyskyComm.library.MessageType.Quote, (int)HolyskyComm.library.enHSMessageType.BroadCast);
                m_oMessageClient.Subscibe(szKey);
                szKey = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HolyskyComm.library.MessageType.TraderLogout, (int)HolyskyComm.library.enHSMessageType.BroadCast);
                m_oMessageClient.Subscibe(szKey);
                szKey = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HolyskyComm.library.MessageType.DealRecord, (int)HolyskyComm.library.enHSMessageType.BroadCast);
                m_oMessageClient.Subscibe(szKey);
                szKey = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HolyskyComm.library.MessageType.MaketDataPacket, (int)HolyskyComm.library.enHSMessageType.BroadCast);
                m_oMessageClient.Subscibe(szKey);
                szKey = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HolyskyComm.library.MessageType.Holdlimitedlist, (int)HolyskyComm.library.enHSMessageType.BroadCast);
                m_oMessageClient.Subscibe(szKey);
                szKey = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HolyskyComm.library.MessageType.MarketStateOnOff, (int)HolyskyComm.library.enHSMessageType.BroadCast);
                m_oMessageClient.Subscibe(szKey);

                // While true, the SelectedIndexChanged events raised by binding and selecting in
                // the two combos reach InitViewData but return early, so the grid is not rebuilt
                // before InitView has set up its columns.
                m_bIsReset = true;
                InitContract();
                InitBuySellFlag();
                m_bIsReset = false;
                // InitView must precede InitViewData, because InitViewData copies m_dtViewTable to
                // get its column set; the field's initial empty table has no columns and row
                // filling would throw into the catch.
                InitView();
                // At this point the source table is usually the empty default from the getter, so
                // this first pass mostly sets up an empty grid and selection state.
                InitViewData();
                // Asks the server for this trader's hold orders and shows the spinner until the
                // HoldOrderQuery reply arrives.
                RefreshHoldOrderData(true);
                // The thread object is created once; it is marked background so it does not keep
                // the process alive after the main window closes.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new System.Threading.Thread(new System.Threading.ThreadStart(DealQuoteMenthd));
                }
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();
            }
            catch (Exception ex)
            {
                // Any failure in setup disposes the client so no further messages are delivered,
                // logs the error, and leaves the worker thread unstarted.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 处理行情
        /// </summary>
        private void DealQuoteMenthd()
        {
            // Each pass dequeues at most one quote, computes figures for every source row of that
            // contract and posts them to the UI; the 1 ms sleep at the end keeps an empty queue
            // from spinning a core.
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    // A fresh dictionary per pass, keyed by hold-order number, so each UI update
                    // carries only rows touched by one quote.
                    Dictionary<string, HoldFloatInfo> dir = new Dictionary<string, HoldFloatInfo>();

                    Quote oQuote = null;
                    // The same lock object guards every Enqueue in MsgResponse and InitViewData,
                    // so the queue is never touched by two threads at once.
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            oQuote = m_QuoteQueue.Dequeue();
                        }
                    }
                    if (oQuote != null)
                    {
                        // Working on a copy gives this pass a fixed snapshot of the rows even if
                        // the UI thread swaps DataTable_Source meanwhile.
                        DataTable dtCopy = DataTable_Source.Copy();

                        // Matches rows whose contract id text equals the quote id; a quote for a
                        // contract with no held orders yields no rows and nothing is posted.
                        DataRow[] sdrAry = dtCopy.Select(string.Format("{0}='{1}'", MyKeys.HoldOrder_contractid, oQuote.id));
                        foreach (DataRow dr in sdrAry)
                        {
                            int iContractId = -1;
                            int.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out iContractId);
                            // A contract id that fails to parse becomes 0 through TryParse; rows
                            // whose contract is not found are skipped and keep their previous cell
                            // values.
                            ContractInfo CC = GlobalInfo.g_oContractList.GetLock(iContractId);
                            if (CC != null)
                            {
                                // Writes the latest quote onto the shared contract object, so
                                // GetCurLastPrice_sz below reads this quote's price.
                                CC.QuoteInfo = oQuote;
                                HoldFloatInfo oHoldFloatInfo = new HoldFloatInfo();
                                oHoldFloatInfo.m_lContractId = iContractId;
                                oHoldFloatInfo.m_strOrderNumber = dr[MyKeys.HoldOrder_holdordernumber].ToString();//持仓单编号
                                // TryParse writes 0 on failure, so an unparsable flag becomes 0
                                // rather than keeping the initial 1, and therefore takes the sign
                                // -1 branch below.
                                int iBSType = 1;
                                int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out iBSType);
                                oHoldFloatInfo.m_iBSType = iBSType;//买卖标志
                                // Quantity, hold price and open price each fall back to 0 when the
                                // cell text does not parse, which makes the matching profit terms
                                // 0.
                                decimal dbHoldOrder_Qty = new decimal(0);
                                decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbHoldOrder_Qty);
                                oHoldFloatInfo.m_dbQty = dbHoldOrder_Qty;//持仓单数量
                                decimal dbHoldPrice = new decimal(0);
                                decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out dbHoldPrice);
                                oHoldFloatInfo.m_dbHoldPrice = dbHoldPrice;//持仓单持货价
                                decimal dbOpenPrice = new decimal(0);
                                decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out dbOpenPrice);
                                int iPlus = 1;
                                // Both branches read the same last price into the close price;
                                // only the sign differs, with direction 1 keeping +1 and any other
                                // value using -1.
                                if (oHoldFloatInfo.m_iBSType == 1)
                                {
                                    // If the price string does not parse, TryParse leaves the
                                    // close price at 0 and the float figures are computed against
                                    // 0.
                                    decimal.TryParse(CC.GetCurLastPrice_sz(), out oHoldFloatInfo.m_dbClosePrice);
                                }
                                else
                                {
                                    decimal.TryParse(CC.GetCurLastPrice_sz(), out oHoldFloatInfo.m_dbClosePrice);
                                    iPlus = -1;
                                }
                                // Floating profit against the hold price. Example: close 105, hold
                                // 100, quantity 2, agree unit 10 and direction other than 1 gives
                                // (105-100)*2*10*(-1) = -100.
                                oHoldFloatInfo.m_dbFloat = (oHoldFloatInfo.m_dbClosePrice - oHoldFloatInfo.m_dbHoldPrice) * oHoldFloatInfo.m_dbQty * CC.m_iAgreeUnit * iPlus;//浮动盈亏
                                // Same formula against the open price. Example: close 105, open
                                // 98, quantity 2, unit 10, direction 1 gives (105-98)*2*10 = 140;
                                // UpdateViewData shows this in the actual-profit cell while the
                                // market is open.
                                oHoldFloatInfo.m_dbFloat_ShiJi = (oHoldFloatInfo.m_dbClosePrice - dbOpenPrice) * dbHoldOrder_Qty * CC.m_iAgreeUnit * iPlus;//实时交易盈亏
                                // Uses hold price instead of the current price, so it does not
                                // move with quotes. Example: hold 100, open 98, quantity 2, unit
                                // 10, direction 1 gives 40; shown in place of the live figure when
                                // the market status is 1, 2 or 10.
                                oHoldFloatInfo.m_dbFloat_JieSuan = (oHoldFloatInfo.m_dbHoldPrice - dbOpenPrice) * dbHoldOrder_Qty * CC.m_iAgreeUnit * iPlus;//交易盈亏
                                // If the source holds two rows with the same order number, only
                                // the first one's figures are kept.
                                if (!dir.ContainsKey(oHoldFloatInfo.m_strOrderNumber))
                                {
                                    dir.Add(oHoldFloatInfo.m_strOrderNumber, oHoldFloatInfo);
                                }
                            }
                        }
                    }

                    // When more than 100 quotes are waiting, exactly 100 are discarded from the
                    // front, oldest first. Example: 150 queued leaves the newest 50; 100 or fewer
                    // are left alone.
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 100)
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                m_QuoteQueue.Dequeue();
                            }
                        }
                    }

                    // BeginInvoke posts UpdateViewData to the form's UI thread without waiting, so
                    // grid cells are only written on the thread that owns them.
                    if (dir != null && dir.Count > 0)
                    {
                        UpdateViewFloat oUpdateViewFloat = new UpdateViewFloat(UpdateViewData);
                        this.BeginInvoke(oUpdateViewFloat, dir);
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                // Sleeps after every pass, so at most about one quote per millisecond is
                // processed.
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 更新浮动盈亏
        /// </summary>
        /// <param name="dir"></param>
        private void UpdateViewData(Dictionary<string, HoldFloatInfo> dir)
        {
            try
            {
                // Skipped while InitViewData is rebuilding the grid; figures for this batch are
                // then lost, and new rows rely on the quotes InitViewData enqueues.
                if (!m_bIsRefresh)
                {
                    // Rows are matched by the displayed order number, so a row not in the
                    // dictionary keeps its current cells.
                    foreach (DataGridViewRow dgvr in view_main.Rows)
                    {
                        string szKey = dgvr.Cells[MyKeys.HoldOrder_holdordernumber].Value.ToString();
                        if (dir.ContainsKey(szKey))
                        {
                            HoldFloatInfo gg = dir[szKey];
                            if (gg != null)
                            {
                                // For market status 1, 2 or 10 the close and floating cells show
                                // the blank marker and the actual-profit cell shows the
                                // hold-versus-open figure; any other status shows the live close
                                // price and both live figures.
                                if ((GlobalInfo.g_iMarketStatus == 2) || (GlobalInfo.g_iMarketStatus == 10) || (GlobalInfo.g_iMarketStatus == 1))
                                {
                                    dgvr.Cells[MyKeys.HoldOrder_closeprice].Value = GlobalInfo.g_szPriceBlankFlag;
                                    dgvr.Cells[MyKeys.HoldOrder_floatpl].Value = GlobalInfo.g_szPriceBlankFlag;
                                    // The n2 format gives two decimals with group separators, e.g.
                                    // 1234.5 becomes 1,234.50 under an English culture.
                                    dgvr.Cells[MyKeys.HoldOrder_actualpl].Value = gg.m_dbFloat_JieSuan.ToString("n2");
                                }
                                else
                                {
                                    // The close price is written as the raw decimal, not through
                                    // the contract's price formatting used for the open and hold
                                    // prices.
                                    dgvr.Cells[MyKeys.HoldOrder_closeprice].Value = gg.m_dbClosePrice;
                                    dgvr.Cells[MyKeys.HoldOrder_floatpl].Value = gg.m_dbFloat.ToString("n2");
                                    dgvr.Cells[MyKeys.HoldOrder_actualpl].Value = gg.m_dbFloat_ShiJi.ToString("n2");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 加载买卖方向
        /// </summary>
        private void InitBuySellFlag()
        {
            try
            {
                // Key -1 is reserved for the all-directions entry and is placed first, so index 0
                // always means no direction filter; InitViewData skips the clause for -1.
                Dictionary<int, string> dir = new Dictionary<int, string>();
                dir.Add(-1, "全部");
                if (GlobalInfo.dir_BSType != null)
                {
                    foreach (int key in GlobalInfo.dir_BSType.Keys)
                    {
                        // Guards against dir_BSType having a -1 key, which would otherwise collide
                        // with the all entry and throw.
                        if (!dir.ContainsKey(key))
                        {
                            dir.Add(key, GlobalInfo.dir_BSType[key]);
                        }
                    }
                }
                if (dir != null && dir.Count > 0)
                {
                    // Binding through a BindingSource exposes the dictionary's KeyValuePair items,
                    // so SelectedItem can be cast to KeyValuePair<int, string> in InitViewData.
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dir;
                    cb_bsflag.DataSource = bs;
                    cb_bsflag.DisplayMember = "Value";
                    cb_bsflag.ValueMember = "Key";
                    if (cb_bsflag.Items.Count > 0)
                    {
                        // Binding and selecting raise SelectedIndexChanged, which calls
                        // InitViewData; during Load m_bIsReset makes that call return early.
                        cb_bsflag.SelectedIndex = 0;
                    }
                }
                else
                {
                    cb_bsflag.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 加载商品
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Keys are long contract ids, with -1 as the all-contracts entry; InitViewData
                // casts SelectedItem to KeyValuePair<long, string>, so the key type must stay
                // long.
                Dictionary<long, string> listdir = new Dictionary<long, string>();
                listdir.Add(-1, "全部");
                if (GlobalInfo.g_oContractList != null)
                {
                    // Iterates a copy obtained under the list's lock, so the loop does not hold
                    // that lock while building the combo.
                    ContractArrayList list = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo CC in list)
                    {
                        // Only contracts whose show right is 1 are offered, and a repeated id
                        // keeps the first name seen.
                        if (!listdir.ContainsKey(CC.m_lId) && (CC.m_cCParameterRights.m_iRights_Show == 1))
                        {
                            listdir.Add(CC.m_lId, CC.m_szName);
                        }
                    }
                }
                if (listdir != null && listdir.Count > 0)
                {
                    BindingSource bs = new BindingSource();
                    bs.DataSource = listdir;
                    cb_contract.DataSource = bs;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    if (cb_contract.Items.Count > 0)
                    {
                        // Going through -1 before 0 makes the switch to index 0 a real change, so
                        // SelectedIndexChanged fires even if binding had already left the index at
                        // 0.
                        cb_contract.SelectedIndex = -1;
                    }
                    if (cb_contract.Items.Count > 0)
                    {
                        cb_contract.SelectedIndex = 0;
                    }
                }
                else
                {
                    cb_contract.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化Grid
        /// </summary>
        private void InitView()
        {
            try
            {
                // The grid table has 19 columns: the source values plus display-only ones for
                // contract name, direction text, type text, close price and both profit figures.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_view_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_lttypestr);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_closeprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_floatpl);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_actualpl);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holddays);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_remaindays);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_orderoperator);
                // Binding here creates one grid column per table column, named after it; every
                // Columns[key] lookup below relies on those generated names.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.HoldOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.HoldOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.HoldOrder_qty].HeaderText = "持货数量";
                view_main.Columns[MyKeys.HoldOrder_fzqty].HeaderText = "可调期数量";
                view_main.Columns[MyKeys.HoldOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.HoldOrder_holdprice].HeaderText = "持货价";
                view_main.Columns[MyKeys.HoldOrder_closeprice].HeaderText = "调期价";
                view_main.Columns[MyKeys.HoldOrder_floatpl].HeaderText = "浮动盈亏";
                view_main.Columns[MyKeys.HoldOrder_actualpl].HeaderText = "交易盈亏";
                view_main.Columns[MyKeys.HoldOrder_holddays].HeaderText = "持货/剩余(天数)";
                view_main.Columns[MyKeys.HoldOrder_remaindays].HeaderText = "剩余调期天数";
                view_main.Columns[MyKeys.HoldOrder_opentime].HeaderText = "持货时间";
                view_main.Columns[MyKeys.HoldOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.HoldOrder_lttype].HeaderText = "交易单类型";
                view_main.Columns[MyKeys.HoldOrder_lttypestr].HeaderText = "交易单类型";

                // Most columns size to displayed cells with a minimum width, while the operator
                // column fills the remaining width.
                view_main.Columns[MyKeys.HoldOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.HoldOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.HoldOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.HoldOrder_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_fzqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.HoldOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holdprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_closeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_closeprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_floatpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_floatpl].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_actualpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_actualpl].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_holddays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holddays].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_remaindays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_remaindays].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_opentime].MinimumWidth = 140;
                view_main.Columns[MyKeys.HoldOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_lttype].MinimumWidth = 140;
                view_main.Columns[MyKeys.HoldOrder_lttypestr].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_lttypestr].MinimumWidth = 140;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].MinimumWidth = 140;
                

                // Raw id, direction code, type code, remaining days and actual profit stay bound
                // but hidden; the code and cell painting still read some of them.
                view_main.Columns[MyKeys.HoldOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_actualpl].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_remaindays].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_lttype].Visible = false;

                // Tag 0 is set on the six hidden columns and on the order-number column.
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_contractname].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_actualpl].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_remaindays].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_lttype].Tag = 0;

                // Programmatic sort mode means header clicks do not sort on their own; any sorting
                // must be started in code.
                view_main.Columns[MyKeys.HoldOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_closeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_floatpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_actualpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holddays].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_remaindays].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_lttypestr].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.HoldOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_closeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_floatpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_actualpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_holddays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_remaindays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.HoldOrder_lttypestr].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The selector is constructed against the grid and not stored.
                HSDataGridViewColumnSelector oDataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);


                // With automatic generation off, later DataSource swaps in InitViewData keep the
                // columns, names and styles configured above instead of regenerating them.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 加载表格数据
        /// </summary>
        private void InitViewData()
        {
            // Set before the early return too, and cleared in finally, so the flag is false again
            // whenever this method exits.
            m_bIsRefresh = true;
            try
            {
                // True only while Load fills the combos; the SelectedIndexChanged calls made then
                // end here.
                if (m_bIsReset)
                {
                    return;
                }

                // Row index and scroll position are saved so the same row can be reselected after
                // the table swap when the row count is unchanged.
                int iRow = -1;
                int iRowStart = -1;
                int iCounts = view_main.RowCount;
                if (view_main.SelectedRows.Count > 0)
                {
                    iRow = view_main.SelectedRows[0].Index;
                    iRowStart = view_main.FirstDisplayedScrollingRowIndex;
                }

                // Both casts need the combos bound as done by InitContract and InitBuySellFlag;
                // with no selection the cast throws and the method ends in the catch.
                KeyValuePair<long, string> kv_c = (KeyValuePair<long, string>)cb_contract.SelectedItem;
                KeyValuePair<int, string> kv_b = (KeyValuePair<int, string>)cb_bsflag.SelectedItem;
                // The filter always limits rows to the logged-in trader's did; contract, direction
                // and operator clauses are appended only when chosen. Example: contract 5 and
                // direction 1 with all operators gives the did clause plus two and-clauses.
                string szBuf = string.Format("{0}='{1}'", MyKeys.HoldOrder_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                if (kv_c.Key != -1)
                {
                    szBuf += string.Format(" and {0}='{1}'", MyKeys.LimitOrder_contractid, kv_c.Key);
                }
                if (kv_b.Key != -1)
                {
                    szBuf += string.Format(" and {0}='{1}'", MyKeys.LimitOrder_bsflag, kv_b.Key);
                }
                // The own-orders option adds an operator clause with the login account; the all
                // option adds nothing.
                if (rb_myself.Checked)
                {
                    szBuf += string.Format(" and {0}='{1}'", MyKeys.LimitOrder_orderoperator, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);
                }

                DataRow[] drs = DataTable_Source.Select(szBuf);
                if (drs != null)
                {
                    // Copying the view table gives an empty table with the grid's column set, and
                    // swapping it in below replaces all rows at once.
                    DataTable dtCopy = m_dtViewTable.Copy();
                    dtCopy.Rows.Clear();
                    int i = 1;
                    foreach (DataRow dr in drs)
                    {
                        DataRow drNew = dtCopy.NewRow();
                        drNew[MyKeys.HoldOrder_contractid] = dr[MyKeys.HoldOrder_contractid];
                        drNew[MyKeys.HoldOrder_holdordernumber] = dr[MyKeys.HoldOrder_holdordernumber];
                        drNew[MyKeys.HoldOrder_othername] = dr[MyKeys.HoldOrder_othername];
                        drNew[MyKeys.HoldOrder_opentime] = dr[MyKeys.HoldOrder_opentime];
                        // Close price and both profit cells start as the blank marker until
                        // UpdateViewData fills them from a quote.
                        drNew[MyKeys.HoldOrder_closeprice] = GlobalInfo.g_szPriceBlankFlag;
                        drNew[MyKeys.HoldOrder_floatpl] = GlobalInfo.g_szPriceBlankFlag;
                        drNew[MyKeys.HoldOrder_actualpl] = GlobalInfo.g_szPriceBlankFlag;
                        // Held and remaining days are joined for display. Example: 3 held and 27
                        // remaining shows 3/27.
                        drNew[MyKeys.HoldOrder_holddays] = string.Format("{0}/{1}", dr[MyKeys.HoldOrder_holddays], dr[MyKeys.HoldOrder_remaindays]);
                        drNew[MyKeys.HoldOrder_remaindays] = dr[MyKeys.HoldOrder_remaindays];
                        drNew[MyKeys.HoldOrder_orderoperator] = dr[MyKeys.HoldOrder_orderoperator];


                        // The type columns are filled only when the source table carries the type
                        // column; otherwise they stay empty.
                        if (dr.Table.Columns.Contains(MyKeys.HoldOrder_lttype))
                        {
                            int lttype = -1;
                            int.TryParse(dr[MyKeys.HoldOrder_lttype].ToString(), out lttype);
                            drNew[MyKeys.HoldOrder_lttype] = dr[MyKeys.HoldOrder_lttype];
                            // Known type codes are shown as text from the global map; unknown
                            // codes are shown as the raw code.
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                            {
                                drNew[MyKeys.HoldOrder_lttypestr] = GlobalInfo.dir_TraderLimiteType[lttype];
                            }
                            else
                            {
                                drNew[MyKeys.HoldOrder_lttypestr] = dr[MyKeys.HoldOrder_lttype];
                            }
                        }

                        // The raw direction code is kept in the hidden column while the visible
                        // column gets the mapped text, or the number when unmapped.
                        drNew[MyKeys.HoldOrder_bsflag] = dr[MyKeys.HoldOrder_bsflag].ToString();
                        int iBS = 1;
                        // An unparsable direction becomes 0 through TryParse.
                        int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out iBS);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBS))
                        {
                            drNew[MyKeys.HoldOrder_view_bsflag] = GlobalInfo.dir_BSType[iBS];
                        }
                        else
                        {
                            drNew[MyKeys.HoldOrder_view_bsflag] = iBS;
                        }
                        int iId = -1;
                        int.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out iId);
                        // When the contract is known, prices and quantities go through its
                        // formatting; otherwise raw values are copied and the contract id stands
                        // in for the name.
                        ContractInfo ci = GlobalInfo.g_oContractList.GetLock(iId);
                        if (ci != null)
                        {
                            drNew[MyKeys.HoldOrder_contractname] = ci.m_szName;
                            decimal dbOpenPrice = new decimal(0);
                            decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out dbOpenPrice);
                            drNew[MyKeys.HoldOrder_openprice] = ci.FormatPrice(dbOpenPrice);

                            decimal dbHoldPrice = new decimal(0);
                            decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out dbHoldPrice);
                            drNew[MyKeys.HoldOrder_holdprice] = ci.FormatPrice(dbHoldPrice);

                            decimal dbQty = new decimal(0);
                            decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbQty);
                            decimal dbFZQTY = new decimal(0);
                            decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out dbFZQTY);
                            // The adjustable-quantity column shows quantity minus the source fzqty
                            // value, then direction-specific formatting. Example: quantity 10 and
                            // fzqty 4 shows 6.
                            drNew[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, ci.FormatQty(dbQty - dbFZQTY));
                            drNew[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, ci.FormatQty(dbQty));
                        }
                        else
                        {
                            drNew[MyKeys.HoldOrder_contractname] = iId;
                            drNew[MyKeys.HoldOrder_openprice] = dr[MyKeys.HoldOrder_openprice];
                            drNew[MyKeys.HoldOrder_holdprice] = dr[MyKeys.HoldOrder_holdprice];
                            decimal dbQty = new decimal(0);
                            decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out dbQty);
                            decimal dbFZQTY = new decimal(0);
                            decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out dbFZQTY);
                            drNew[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, (dbQty - dbFZQTY).ToString());
                            drNew[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBS, dbQty.ToString());
                        }
                        dtCopy.Rows.Add(drNew);
                        i++;
                    }

                    // Swapping DataSource replaces every grid row in one step; existing cell
                    // values are not carried over.
                    view_main.DataSource = dtCopy;
                    // Every known quote is queued again so the rebuilt rows get close prices and
                    // profit figures from the worker thread without waiting for new ticks.
                    if (GlobalInfo.g_oQuoteList != null)
                    {
                        foreach (Quote q in GlobalInfo.g_oQuoteList)
                        {
                            lock (m_QuoteQueue)
                            {
                                m_QuoteQueue.Enqueue(q);
                            }
                        }
                    }
                }
                view_main.ClearSelection();
                // With the same row count and a saved row index above 0, that row is reselected
                // and the scroll restored; if the count changed, the first row is selected.
                // Example: 8 rows before and after with row 3 selected reselects row 3.
                if (iCounts == view_main.RowCount)
                {
                    if (iRow > 0)
                    {
                        view_main.Rows[iRow].Selected = true;
                        view_main.FirstDisplayedScrollingRowIndex = iRowStart;
                    }
                }
                else
                {
                    if (view_main.RowCount > 0)
                    {
                        view_main.Rows[0].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                m_bIsRefresh = false;
            }
        }

        /// <summary>
        /// 申请持货单
        /// </summary>
        private void RefreshHoldOrderData(bool showwait)
        {
            try
            {
                HolyskyComm.library.HSMessageStruct msg = new HolyskyComm.library.HSMessageStruct();
                // The sign combines the query kind, the request type and the global message
                // quantity through the shared format string.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)HolyskyComm.library.MessageType.HoldOrderQuery, (int)HolyskyComm.library.enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
                // The form's identity as sender lets the service address its reply to this client.
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> user = new Dictionary<string, object>();
                // The query is keyed only by the trader's did; filtering by contract, direction
                // and operator happens locally in InitViewData.
                user.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                msg.Content = user;
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                // Broadcast-triggered refreshes pass false, so the spinner appears only for the
                // initial load and the menu refresh.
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
        /// 菜单事件
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are told apart by name; the separator and any other item do nothing.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshHoldOrderData(true);
                }
                else if (e.ClickedItem.Name.Equals(menuitem_sj_close.Name))
                {
                    ShowCloseDialog();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A left click on the direction column opens the close dialog for the selected row; the
        /// cell painting shades that column gray.
        /// </summary>
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Left)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                    {
                        ShowCloseDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Double-clicking any data cell opens the close dialog; header double-clicks have a
        /// negative index and are ignored.
        /// </summary>
        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    ShowCloseDialog();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示平仓委托窗口
        /// </summary>
        private void ShowCloseDialog()
        {
            try
            {
                // Uses the first selected cell's row; with full-row selection and no multi-select
                // this is the clicked row.
                if (view_main.SelectedCells.Count > 0)
                {
                    int row = view_main.SelectedCells[0].RowIndex;
                    if (row >= 0)
                    {
                        // The displayed order number is used to go back to the source row, because
                        // the grid row holds formatted values rather than raw ones.
                        string id = view_main.Rows[row].Cells[MyKeys.HoldOrder_holdordernumber].Value.ToString();
                        DataRow[] drs = DataTable_Source.Select(string.Format("{0}='{1}'", MyKeys.HoldOrder_holdordernumber, id));
                        if (drs != null && drs.Length > 0)
                        {
                            long iContractId = -1;
                            // The dialog opens only when the source contract id parses as a long.
                            if (long.TryParse(drs[0][MyKeys.HoldOrder_contractid].ToString(), out iContractId))
                            {
                                ContractInfo ci = GlobalInfo.g_oContractList.GetLock(iContractId);

                                OrderSubmitInfo oOrderSubmitInfo = new OrderSubmitInfo();
                                oOrderSubmitInfo.m_strHoldOrderNumber = drs[0][MyKeys.HoldOrder_holdordernumber].ToString();
                                oOrderSubmitInfo.m_lContractId = iContractId;
                                decimal dbQty = new decimal(0);
                                decimal dbCloseQty = new decimal(0);
                                decimal.TryParse(drs[0][MyKeys.HoldOrder_qty].ToString(), out dbQty);
                                decimal.TryParse(drs[0][MyKeys.HoldOrder_fzqty].ToString(), out dbCloseQty);
                                // Submitted quantity is quantity minus the fzqty value. Example:
                                // 10 held with 4 gives 6.
                                oOrderSubmitInfo.m_dbSumitQty = dbQty - dbCloseQty;
                                int iBuyOrSellType = -1;
                                int.TryParse(drs[0][MyKeys.HoldOrder_bsflag].ToString(), out iBuyOrSellType);
                                // The close order takes the opposite direction: a hold with
                                // direction 1 submits 2, and any other direction, including an
                                // unparsable one, submits 1.
                                if (iBuyOrSellType == 1)
                                {
                                    oOrderSubmitInfo.m_iBuyOrSellType = 2;
                                }
                                else
                                {
                                    oOrderSubmitInfo.m_iBuyOrSellType = 1;
                                }
                                CloseOrder_EditForm ordeEditForm = new CloseOrder_EditForm();
                                ordeEditForm.m_oOrderSubmitInfo = oOrderSubmitInfo;
                                // Modal, so this method returns only after the dialog closes;
                                // quote updates still reach the grid through the UI message queue
                                // meanwhile.
                                ordeEditForm.ShowDialog(this);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A right click on a column header or the top-left corner detaches the context menu so it
        /// does not open there; any other right click reattaches it.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo info = view_main.HitTest(e.X, e.Y);
                    if (info.Type == DataGridViewHitTestType.ColumnHeader || info.Type == DataGridViewHitTestType.TopLeftHeader)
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
        /// A right click selects the row under the pointer first, so the context menu and the close
        /// dialog act on that row rather than the previous selection.
        /// </summary>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    if (!view_main.Rows[e.RowIndex].Selected)
                    {
                        view_main.ClearSelection();
                        view_main.Rows[e.RowIndex].Selected = true;
                    }
                    // Making the clicked cell current keeps SelectedCells pointing at this row for
                    // ShowCloseDialog.
                    if (view_main.SelectedRows.Count == 1)
                    {
                        view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Profit cells are colored by sign: below 0 green, above 0 red, exactly 0 black; the blank
        /// marker does not parse and keeps the default colors.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_floatpl) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_actualpl))
                    {
                        decimal dbValue = new decimal(0);
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dbValue))
                        {
                            if (dbValue < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (dbValue > 0)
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
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                    {
                        e.CellStyle.BackColor = Color.Gainsboro;
                        e.CellStyle.SelectionBackColor = Color.Gainsboro;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Row numbers run in reverse. Example: with 5 rows, row index 0 shows 5 and the last row
        /// shows 1.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush is disposed after each row paint by the using block.
                using (SolidBrush oSendBrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rowNumber = 0;
                    rowNumber = view_main.RowCount - e.RowIndex;

                    string rowIdx = (rowNumber).ToString();
                    e.Graphics.DrawString(rowIdx, view_main.ColumnHeadersDefaultCellStyle.Font, oSendBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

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
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true); /*设置双缓冲*/
            // DataGridView.DoubleBuffered is protected, so it is set through reflection to cut
            // flicker from frequent cell updates.
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_holdorder");
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置表格皮肤
        /// </summary>
        private void SetGridViewStytle()
        {
            // These skin values override the designer's background, row and selection colors at
            // construction.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor= GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            // The cell font comes from the account's local settings and replaces the designer font
            // for data rows.
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// 信息触发事件
        /// </summary>
        public void Message_MessageReceived(object sender, HolyskyComm.message.MessageEventArgs e)
        {
            try
            {
                // The annex is cast with as, so a message that is not an HSMessageStruct arrives
                // at MsgResponse as null and its msg.MsgId access ends in the catch there.
                HolyskyComm.library.HSMessageStruct oMessage = e.Message.Annex as HolyskyComm.library.HSMessageStruct;
                GlobalInfo.Del_MessageResponse responseDel = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke needs a window handle; messages arriving before the handle exists
                // are dropped, not queued.
                if (this.IsHandleCreated)
                {
                    // Posting to the UI thread lets MsgResponse touch controls and the source
                    // table without further locking.
                    this.BeginInvoke(responseDel, oMessage);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 处理信息
        /// </summary>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)HolyskyComm.library.MessageType.Quote:
                        // Quotes are queued only outside a rebuild; a copy is queued so later
                        // changes to the received object do not affect the worker's calculation.
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.BroadCast && m_bIsRefresh == false)
                        {
                            Quote q = msg.Content as Quote;
                            if (q != null)
                            {
                                lock (m_QuoteQueue)
                                {
                                    m_QuoteQueue.Enqueue(q.Copy());
                                }
                            }
                        }
                        break;
                    case (int)HolyskyComm.library.MessageType.DealRecord:
                    case (int)HolyskyComm.library.MessageType.MaketDataPacket:
                        // A deal record or market data broadcast triggers a silent re-query,
                        // without the spinner.
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.BroadCast)
                        {
                            //决定要不要强制刷新持仓
                            RefreshHoldOrderData(false);
                        }
                        break;
                    case (int)HolyskyComm.library.MessageType.HoldOrderQuery:
                        // The query reply only stops the spinner; the grid itself changes when a
                        // Holdlimitedlist broadcast arrives.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    case (int)HolyskyComm.library.MessageType.TraderLogout:
                    case (int)HolyskyComm.library.MessageType.MarketStateOnOff:
                        // Logout and market on/off broadcasts trigger a silent re-query only when
                        // the global g_bIsSystemDealUpdateHold setting is on.
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.BroadCast && GlobalInfo.g_bIsSystemDealUpdateHold)
                        {
                            RefreshHoldOrderData(false);
                        }
                        break;
                    case (int)HolyskyComm.library.MessageType.Holdlimitedlist:
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.BroadCast)
                        {
                            // The source is replaced with a copy of the global table before the
                            // rebuild. Later changes to g_dtHoldOrder do not alter what this grid
                            // filters. With no holds the cache is null and the getter gives an empty table.
                            DataTable_Source = GlobalInfo.g_dtHoldOrder == null ? null : GlobalInfo.g_dtHoldOrder.Copy();
                            // Rebuilds the grid from the new source with the current combo and
                            // operator filters.
                            InitViewData();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Draws the layout icon in the top-left header cell. Example: with the designer row-header
        /// width of 40, the icon is drawn at x = 11, y = 3.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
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

        /// <summary>
        /// The close item is reset to visible, unchecked and disabled each time the menu opens, and
        /// enabled only when a row is selected and its type value parses as an integer.
        /// </summary>
        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                menuitem_sj_close.Visible = true;
                menuitem_sj_close.Checked = false;
                menuitem_sj_close.Enabled = false;
                if (view_main.SelectedRows.Count > 0)
                {
                    // The grid row is bound to a DataRowView of the current grid table, so its Row
                    // gives that table's values.
                    DataRow dr = ((DataRowView)view_main.SelectedRows[0].DataBoundItem).Row as DataRow;
                    int lttype = int.Parse(dr[MyKeys.HoldOrder_lttype].ToString());
                    menuitem_sj_close.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Changing the contract filter rebuilds the grid, except while m_bIsReset is true during
        /// Load.
        /// </summary>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitViewData();
        }

        private void cb_bsflag_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitViewData();
        }

        /// <summary>
        /// Only the own-orders radio button is wired; switching back to all unchecks it, which
        /// raises this same event and rebuilds without the operator clause.
        /// </summary>
        private void rb_myself_CheckedChanged(object sender, EventArgs e)
        {
            InitViewData();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the message client is disposed in
            // FormClosing and the worker thread stops through its run flag.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_sj_close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_tool = new System.Windows.Forms.Panel();
            this.rb_all = new System.Windows.Forms.RadioButton();
            this.rb_myself = new System.Windows.Forms.RadioButton();
            this.l_operator = new System.Windows.Forms.Label();
            this.cb_bsflag = new System.Windows.Forms.ComboBox();
            this.l_bsflag = new System.Windows.Forms.Label();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.l_contract = new System.Windows.Forms.Label();
            this.menu_view.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_sj_close,
            this.toolStripSeparator1,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(125, 54);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            this.menu_view.Opening += new System.ComponentModel.CancelEventHandler(this.menu_view_Opening);
            // 
            // menuitem_sj_close
            // 
            this.menuitem_sj_close.Enabled = false;
            this.menuitem_sj_close.Name = "menuitem_sj_close";
            this.menuitem_sj_close.Size = new System.Drawing.Size(124, 22);
            this.menuitem_sj_close.Text = "委托调期";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(124, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 40);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(946, 269);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = default(HolyskyComm.tool.HSLoadingCircle.StylePresets);
            this.ntLoadingCircle.TabIndex = 6;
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
            this.view_main.ContextMenuStrip = this.menu_view;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 40);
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
            this.view_main.Size = new System.Drawing.Size(946, 269);
            this.view_main.TabIndex = 5;
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            this.view_main.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseClick);
            this.view_main.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseDoubleClick);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.SystemColors.Control;
            this.p_tool.Controls.Add(this.rb_all);
            this.p_tool.Controls.Add(this.rb_myself);
            this.p_tool.Controls.Add(this.l_operator);
            this.p_tool.Controls.Add(this.cb_bsflag);
            this.p_tool.Controls.Add(this.l_bsflag);
            this.p_tool.Controls.Add(this.cb_contract);
            this.p_tool.Controls.Add(this.l_contract);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(946, 40);
            this.p_tool.TabIndex = 10;
            this.p_tool.Visible = false;
            // 
            // rb_all
            // 
            this.rb_all.AutoSize = true;
            this.rb_all.Checked = true;
            this.rb_all.Location = new System.Drawing.Point(376, 10);
            this.rb_all.Name = "rb_all";
            this.rb_all.Size = new System.Drawing.Size(47, 16);
            this.rb_all.TabIndex = 12;
            this.rb_all.TabStop = true;
            this.rb_all.Text = "全部";
            this.rb_all.UseVisualStyleBackColor = true;
            // 
            // rb_myself
            // 
            this.rb_myself.AutoSize = true;
            this.rb_myself.Location = new System.Drawing.Point(429, 10);
            this.rb_myself.Name = "rb_myself";
            this.rb_myself.Size = new System.Drawing.Size(47, 16);
            this.rb_myself.TabIndex = 11;
            this.rb_myself.Text = "本人";
            this.rb_myself.UseVisualStyleBackColor = true;
            this.rb_myself.CheckedChanged += new System.EventHandler(this.rb_myself_CheckedChanged);
            // 
            // l_operator
            // 
            this.l_operator.AutoSize = true;
            this.l_operator.ForeColor = System.Drawing.Color.DimGray;
            this.l_operator.Location = new System.Drawing.Point(329, 11);
            this.l_operator.Name = "l_operator";
            this.l_operator.Size = new System.Drawing.Size(41, 12);
            this.l_operator.TabIndex = 10;
            this.l_operator.Text = "操作人";
            // 
            // cb_bsflag
            // 
            this.cb_bsflag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_bsflag.FormattingEnabled = true;
            this.cb_bsflag.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cb_bsflag.Location = new System.Drawing.Point(217, 8);
            this.cb_bsflag.Name = "cb_bsflag";
            this.cb_bsflag.Size = new System.Drawing.Size(80, 20);
            this.cb_bsflag.TabIndex = 5;
            this.cb_bsflag.SelectedIndexChanged += new System.EventHandler(this.cb_bsflag_SelectedIndexChanged);
            // 
            // l_bsflag
            // 
            this.l_bsflag.AutoSize = true;
            this.l_bsflag.ForeColor = System.Drawing.Color.DimGray;
            this.l_bsflag.Location = new System.Drawing.Point(178, 11);
            this.l_bsflag.Name = "l_bsflag";
            this.l_bsflag.Size = new System.Drawing.Size(35, 12);
            this.l_bsflag.TabIndex = 4;
            this.l_bsflag.Text = "买/卖";
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.FormattingEnabled = true;
            this.cb_contract.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cb_contract.Location = new System.Drawing.Point(51, 9);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(110, 20);
            this.cb_contract.TabIndex = 1;
            this.cb_contract.SelectedIndexChanged += new System.EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(16, 11);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(29, 12);
            this.l_contract.TabIndex = 0;
            this.l_contract.Text = "商品";
            // 
            // HoldOrderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(946, 309);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_tool);
            this.DockAreas = DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight | DockForm.DockAreas.DockTop | DockForm.DockAreas.DockBottom | DockForm.DockAreas.Document;
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "HoldOrderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "持货单";
            this.Text = "持货单";
            this.Load += new System.EventHandler(this.HoldOrderForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HoldOrderForm_FormClosing);
            this.menu_view.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

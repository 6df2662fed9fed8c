/*
 * Shows a dockable trader fund summary: a two-pair-per-row grid of account and fund values, with
 * floating profit and loss kept current from live quotes. On load the form connects its own
 * message client, subscribes to quote, order, close, term, fund in/out and order broadcasts,
 * builds the grid, requests the fund record and copies the global hold-order table. Incoming
 * messages are marshalled to the UI thread by Message_MessageReceived and dispatched in
 * MsgResponse, which replaces the fund record, re-copies holdings or re-requests funds. Quotes go
 * onto m_QuoteQueue. A background thread drains that queue, recomputes three floating sums over
 * the holdings and posts them back to UpdateViewData. UpdateViewData patches fixed grid rows and
 * rebroadcasts the fund record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Threading;

namespace MemberClient
{
    public partial class TraderFundForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Signature used to post the three recomputed sums (against hold price, against open
        /// price, hold minus open) from the quote thread to UpdateViewData on the UI thread.
        /// </summary>
        public delegate void UpdateViewFloat(decimal dbfloat, decimal dbfloatshiji, decimal dbfloatjiesuan);

        /// <summary>
        /// Per-form client; its Identity is set on load and is used as the Sender of requests so
        /// responses come back here.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template for the grid; InitViewData copies its columns and builds a fresh table
        /// each time rather than editing this one.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Shared between the UI thread and the quote thread; every access is inside lock on the
        /// queue itself. Entries only act as triggers, because the worker recomputes from full
        /// snapshots.
        /// </summary>
        Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>
        /// Cleared while InitViewData rebuilds the grid and set again in its finally block. While
        /// false, incoming quotes are not queued, UpdateViewData skips its update and the
        /// right-click menu is withheld.
        /// </summary>
        bool m_bIsAcceptQuote = false;
        Thread m_DealQuoteThread = null;
        /// <summary>
        /// The worker loop runs while this is true; FormClosing sets it to false to end the loop.
        /// </summary>
        bool m_bStopDealQuoteThread = true;
        DataTable m_dtHoldOrderTable = null;
        TraderFundInfo m_oTraderFundInfo = new TraderFundInfo();
        /// <summary>
        /// Becomes true after the first successful fund response; only then does UpdateViewData
        /// rebroadcast the fund record.
        /// </summary>
        bool m_bIsGetFundInfo = false;
        /// <summary>
        /// 持仓表.
        /// </summary>
        DataTable HoldOrderTable
        {
            // Lazily rebuilds an empty five-column table whenever the field is null or has no
            // columns. Readers therefore always get a usable table, even after InitHoldOrder
            // stores null.
            get
            {
                if (m_dtHoldOrderTable == null || m_dtHoldOrderTable.Columns.Count <= 0)
                {
                    m_dtHoldOrderTable = new DataTable();

                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_contractid);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_qty);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_openprice);
                    m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                }

                return m_dtHoldOrderTable;
            }
            set
            {
                m_dtHoldOrderTable = value;
            }
        }

        public TraderFundForm()
        {
            // InitializeComponent must run first because SetFormStyle touches view_main and the
            // icon.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void TraderFundForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the worker loop after its current pass, then disposes the message client so no
            // further messages arrive.
            m_bStopDealQuoteThread = false;
            m_oMessageClient?.Dispose();
        }

        private void TraderFundForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Identity combines the form's text form and its window handle, so two open
                // instances get distinct identities; reading Handle here forces the handle to
                // exist.
                m_szIdentity = string.Format("{0}_{1}", this.ToString(), this.Handle.ToString());
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Each subscription is built from the same post format with a message id and the
                // SimMem right type; these seven are the broadcasts MsgResponse reacts to.
                string szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgQuote, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgOpenOrder, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgClose, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgClosePos, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgTradeTherm, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgFundIO, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                szMsg = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnumMsgID.MsgOrder, (int)EnumRightType.SimMem);
                m_oMessageClient.Subscibe(szMsg);

                // InitView must precede InitViewData, since InitViewData copies the column schema
                // InitView creates on m_dtViewTable.
                InitView();
                InitViewData();

                // Sends the fund request and shows the spinner; the reply is handled
                // asynchronously in MsgResponse under MsgTraderFunds_Get.
                RefreshFundData(true);
                InitHoldOrder();

                // The worker is created once and started as a background thread, so it will not
                // keep the process alive on exit.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new Thread(new ThreadStart(this.DealQuoteMenthd));
                }
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();
            }
            catch (System.Exception ex)
            {
                // Any failure during setup disposes the client and logs, leaving the form open but
                // disconnected.
                m_oMessageClient?.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds a Request addressed to the business service, carrying the logged-in trader's did.
        /// The answer returns through Message_MessageReceived as a MsgTraderFunds_Get response, and
        /// that handler also hides the spinner. Passing true shows the spinner meanwhile;
        /// broadcast-driven refreshes pass false so the grid stays visible.
        /// </summary>
        void RefreshFundData(bool showwait)
        {
            HSMessageStruct oMessage = new HSMessageStruct();
            oMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)EnumMsgID.MsgTraderFunds_Get, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
            oMessage.Sender = m_szIdentity;
            oMessage.Receiver = Program.g_BizComm.ServiceIdentity;

            Dictionary<string, object> dicreq = new Dictionary<string, object>();
            dicreq.Add(MyKeys.TraderFunds_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);

            oMessage.Content = dicreq;
            m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);
            if (showwait)
            {
                ntLoadingCircle.Visible = true;
                ntLoadingCircle.Active = true;
            }
        }

        /// <summary>
        /// 初始化界面.
        /// </summary>
        void InitView()
        {
            try
            {
                // Column names come from MyKeys and are the keys used later in Columns[...] and
                // Cells[...], so they must stay in step with AddViewRow and UpdateViewData.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_name);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_value);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_name_1);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_view_value_1);

                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.TraderFunds_view_name].HeaderText = "项目";
                view_main.Columns[MyKeys.TraderFunds_view_value].HeaderText = "项目值";
                view_main.Columns[MyKeys.TraderFunds_view_name_1].HeaderText = "项目";
                view_main.Columns[MyKeys.TraderFunds_view_value_1].HeaderText = "项目值";

                view_main.Columns[MyKeys.TraderFunds_view_name].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_name].MinimumWidth = 60;
                view_main.Columns[MyKeys.TraderFunds_view_value].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_value].MinimumWidth = 110;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].MinimumWidth = 60;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].MinimumWidth = 110;

                view_main.Columns[MyKeys.TraderFunds_view_name].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_view_value].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.TraderFunds_view_name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_view_value].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_view_name_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_view_value_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Turning off auto-generation after binding keeps later DataSource swaps in
                // InitViewData from re-creating columns and losing the header, width and alignment
                // settings above.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        void InitViewData()
        {
            // Blocks quote queuing and UI updates while the grid's row set is being replaced; the
            // finally block restores it even if building fails.
            m_bIsAcceptQuote = false;
            try
            {
                if (m_oTraderFundInfo != null)
                {
                    // Remembers the selected row index so the selection can be restored after the
                    // DataSource is swapped.
                    int idx = -1;
                    if (view_main.SelectedRows.Count > 0)
                    {
                        idx = view_main.SelectedRows[0].Index;
                    }

                    // Copy then Clear yields an empty table with the same columns; the new table
                    // is bound whole rather than edited in place.
                    DataTable dtViewTable = m_dtViewTable.Copy();
                    dtViewTable.Rows.Clear();

                    // Shows the raw status number unless GlobalInfo.dir_AccountStatus has a label
                    // for it.
                    string szstatus = m_oTraderFundInfo.m_iStatus.ToString();
                    if (GlobalInfo.dir_AccountStatus.ContainsKey(m_oTraderFundInfo.m_iStatus))
                    {
                        szstatus = GlobalInfo.dir_AccountStatus[m_oTraderFundInfo.m_iStatus];
                    }
                    // The order of these AddViewRow calls fixes the row indexes used elsewhere.
                    // Row 0 holds status/risk, 3 free margin, 6 close PL/float PL, 7 current
                    // balance, 8 actual balance, 9 today's withdrawable amount. UpdateViewData and
                    // CellPainting address rows by these numbers.
                    AddViewRow(dtViewTable, "账户状态", szstatus, "风险状态", m_oTraderFundInfo.Risk);

                    AddViewRow(dtViewTable, "登录账户", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, "账户名称", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName);
                    AddViewRow(dtViewTable, "入金总计", m_oTraderFundInfo.m_dbMoneyInTotal.ToString("n2"), "期初资产", m_oTraderFundInfo.m_dbYesBalance.ToString("n2"));
                    AddViewRow(dtViewTable, "出金总计", m_oTraderFundInfo.m_dbMoneyOutTotal.ToString("n2"), "可用履约资金", m_oTraderFundInfo.FreeMargin.ToString("n2"));
                    AddViewRow(dtViewTable, "冻结手续费", m_oTraderFundInfo.m_dbFreezeCharge.ToString("n2"), "占用履约资金", m_oTraderFundInfo.m_dbUsedMargin.ToString("n2"));
                    AddViewRow(dtViewTable, "手续费", m_oTraderFundInfo.m_dbCharge.ToString("n2"), "冻结履约资金", m_oTraderFundInfo.m_dbFreezeMargin.ToString("n2"));
                    AddViewRow(dtViewTable, "调期盈亏", m_oTraderFundInfo.m_dbClosePL.ToString("n2"), "浮动盈亏", m_oTraderFundInfo.m_dbFloatPL.ToString("n2"));
                    AddViewRow(dtViewTable, "调期费", m_oTraderFundInfo.m_dbDeferred.ToString("n2"), "当前资产", m_oTraderFundInfo.CurBalance.ToString("n2"));
                    AddViewRow(dtViewTable, "在途资金", m_oTraderFundInfo.m_dbAtlock.ToString("n2"), "实际资产", m_oTraderFundInfo.ActualBalance.ToString("n2"));
                    AddViewRow(dtViewTable, "今日可出资金", m_oTraderFundInfo.TodayCanOutMoney.ToString("n2"), "", "");

                    view_main.DataSource = dtViewTable;

                    // 重新计算浮动盈亏等
                    if (GlobalInfo.g_oQuoteList != null)
                    {
                        foreach (Quote item in GlobalInfo.g_oQuoteList)
                        {
                            lock (m_QuoteQueue)
                            {
                                m_QuoteQueue.Enqueue(item);
                            }
                            break;
                        }
                    }

                    view_main.ClearSelection();
                    // Reselects the earlier row only when its index is above zero and still exists
                    // in the rebuilt grid.
                    if (idx > 0 && view_main.RowCount > idx)
                    {
                        view_main.Rows[idx].Selected = true;
                    }

                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                m_bIsAcceptQuote = true;
            }
        }

        /// <summary>
        /// Adds one grid row holding two name/value pairs; an exception is logged and that row is
        /// left out, which would shift every later row index.
        /// </summary>
        void AddViewRow(DataTable dt, string name, string valu, string name1, string valu1)
        {
            try
            {
                DataRow dr = dt.NewRow();
                dr[MyKeys.TraderFunds_view_name] = name;
                dr[MyKeys.TraderFunds_view_value] = valu;
                dr[MyKeys.TraderFunds_view_name_1] = name1;
                dr[MyKeys.TraderFunds_view_value_1] = valu1;
                dt.Rows.Add(dr);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化持仓.
        /// </summary>
        void InitHoldOrder()
        {
            try
            {
                // 拷贝持仓表.
                lock (HoldOrderTable)
                {
                    if (GlobalInfo.g_dtHoldOrder != null)
                    {
                        HoldOrderTable = GlobalInfo.g_dtHoldOrder.Copy();
                    }
                    else
                    {
                        HoldOrderTable = null;
                    }
                }

                // As in InitViewData, a single queued quote makes the worker recompute floating PL
                // over the newly copied holdings.
                if (GlobalInfo.g_oQuoteList != null)
                {
                    foreach (Quote item in GlobalInfo.g_oQuoteList)
                    {
                        lock (m_QuoteQueue)
                        {
                            m_QuoteQueue.Enqueue(item);
                        }
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTestInfo = view_main.HitTest(e.X, e.Y);
                    // The context menu is withheld over column headers and the top-left header,
                    // and also while the grid is being rebuilt.
                    if ((hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader) || !m_bIsAcceptQuote)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // The only menu action: request fresh holdings and fresh fund data, showing the
                // spinner until the fund response arrives.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshHoldOrderData();
                    RefreshFundData(true);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 右键选中.
        /// </summary>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Right-clicking a data row first makes it the selection, so the context menu
                // applies to the row under the pointer; header clicks have RowIndex -1 and are
                // ignored.
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    if (!view_main.Rows[e.RowIndex].Selected)
                    {
                        view_main.ClearSelection();
                        view_main.Rows[e.RowIndex].Selected = true;
                    }
                    if (this.view_main.SelectedRows.Count == 1)
                    {
                        view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Worker loop. It takes at most one quote per pass, and the quote's content is only
        /// checked for null. Contracts, quotes and holdings are then snapshotted and the three
        /// floating sums are recomputed over every holding row. The result is posted to
        /// UpdateViewData with BeginInvoke, so grid access stays on the UI thread. The loop sleeps
        /// 1 ms between passes.
        /// </summary>
        void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    Quote quote = null;
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            quote = m_QuoteQueue.Dequeue();
                        }
                    }
                    if (quote != null)
                    {
                        // Snapshots of the global lists are taken so the computation does not hold
                        // their locks while iterating.
                        ContractArrayList conlist = GlobalInfo.g_oContractList.CopyLock();
                        QuoteArrayList quotelist = GlobalInfo.g_oQuoteList.CopyLock();
                        if (conlist != null && quotelist != null)
                        {
                            decimal dbfloat = 0;
                            decimal dbfloatshiji = 0;
                            decimal dbfloatjiesuan = 0;

                            // Works on a copy so InitHoldOrder can replace the table on the UI
                            // thread mid-loop without disturbing the iteration.
                            DataTable dtHoldOrderTable = HoldOrderTable.Copy();
                            if (dtHoldOrderTable.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dtHoldOrderTable.Rows)
                                {
                                    long lcontractid = -1;
                                    // A contract id that fails to parse becomes 0 and a failed
                                    // numeric field becomes 0; rows with no matching contract or
                                    // quote are skipped and add nothing.
                                    long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out lcontractid);
                                    ContractInfo info = conlist.GetLock(lcontractid);
                                    Quote coninfoquote = quotelist.GetLock(lcontractid);
                                    if (info != null && coninfoquote != null)
                                    {
                                        // Attaches the latest quote to the contract so
                                        // GetCurLastPrice_sz reads the current price.
                                        info.QuoteInfo = coninfoquote;

                                        decimal iqty = 0;
                                        decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out iqty);
                                        decimal oldprice = 0;
                                        decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out oldprice);
                                        decimal openprice = 0;
                                        decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out openprice);

                                        int ibsflag = 1;
                                        // bsflag 1 keeps a multiplier of +1; any other value,
                                        // including a failed parse (which yields 0), takes the
                                        // else branch with -1. Both branches read the same last
                                        // price; only the sign differs.
                                        int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out ibsflag);
                                        int intkuoding = 1;
                                        decimal dbprice = 0;
                                        if (ibsflag == 1)
                                        {
                                            decimal.TryParse(info.GetCurLastPrice_sz(), out dbprice);
                                        }
                                        else
                                        {
                                            decimal.TryParse(info.GetCurLastPrice_sz(), out dbprice);
                                            intkuoding = -1;
                                        }
                                        // Worked example: bsflag 1, qty 2, agree unit 100, hold
                                        // price 10, open price 9, last 11. The sum against hold
                                        // price is (11-10)*2*100 = 200, against open price
                                        // (11-9)*2*100 = 400, and hold minus open (10-9)*2*100 =
                                        // 200. With bsflag 2 all three flip sign.
                                        dbfloat += ((dbprice - oldprice) * iqty * info.m_iAgreeUnit * intkuoding);
                                        dbfloatshiji += ((dbprice - openprice) * iqty * info.m_iAgreeUnit * intkuoding);
                                        dbfloatjiesuan += ((oldprice - openprice) * iqty * info.m_iAgreeUnit * intkuoding);
                                    }
                                }
                            }

                            UpdateViewFloat uf = new UpdateViewFloat(UpdateViewData);
                            BeginInvoke(uf, new object[] { dbfloat, dbfloatshiji, dbfloatjiesuan });
                        }
                    }

                    // Bounds the backlog: once more than 100 triggers are waiting, the 100 oldest
                    // are discarded. Since each pass recomputes from full snapshots, dropping
                    // triggers loses no data.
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
                }
                catch (System.Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs on the UI thread and patches only the derived cells in place (rows 0, 3, 6, 7, 8
        /// and 9) instead of rebuilding the table. FreeMargin, CurBalance, ActualBalance,
        /// TodayCanOutMoney and Risk are read after m_dbFloatPL and m_dbActualPL are set, so they
        /// reflect the new sums.
        /// </summary>
        void UpdateViewData(decimal dbfloat, decimal dbfloatshiji, decimal dbfloatjiesuan)
        {
            try
            {
                if (m_bIsAcceptQuote && view_main.RowCount >= 0)
                {
                    // For market status 2, 10 or 1, floating PL is zeroed and shown as the blank
                    // flag, and actual PL takes the hold-minus-open sum. Otherwise floating PL is
                    // the sum against hold price and actual PL the sum against open price.
                    if (GlobalInfo.g_iMarketStatus == 2
                         || GlobalInfo.g_iMarketStatus == 10
                         || GlobalInfo.g_iMarketStatus == 1)
                    {
                        m_oTraderFundInfo.m_dbFloatPL = 0;
                        view_main.Rows[6].Cells[MyKeys.TraderFunds_view_value_1].Value = GlobalInfo.g_szPriceBlankFlag;

                        m_oTraderFundInfo.m_dbActualPL = dbfloatjiesuan;
                    }
                    else
                    {
                        m_oTraderFundInfo.m_dbFloatPL = dbfloat;
                        view_main.Rows[6].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.m_dbFloatPL.ToString("n2");

                        m_oTraderFundInfo.m_dbActualPL = dbfloatshiji;
                    }

                    view_main.Rows[3].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.FreeMargin.ToString("n2");

                    view_main.Rows[7].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.CurBalance.ToString("n2");
                    view_main.Rows[8].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.ActualBalance.ToString("n2");
                    view_main.Rows[9].Cells[MyKeys.TraderFunds_view_value].Value = m_oTraderFundInfo.TodayCanOutMoney.ToString("n2");

                    view_main.Rows[0].Cells[MyKeys.TraderFunds_view_value_1].Value = m_oTraderFundInfo.Risk;

                    // Once the fund record has been loaded, a copy is broadcast under
                    // MsgTraderFunds so other subscribers see the recomputed values.
                    if (m_bIsGetFundInfo)
                    {
                        HSMessageStruct send = new HSMessageStruct();
                        send.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)(EnumMsgID.MsgTraderFunds), (int)EnumRightType.SimMem);
                        send.Content = m_oTraderFundInfo.Copy();
                        m_oMessageClient.Broadcast(send.oMessageDocument);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.UserPaint, true);
            // DoubleBuffered is non-public on DataGridView, so it is set through reflection to
            // reduce flicker during frequent cell updates.
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this.view_main, true, null);

            Icon = Program.g_Picture.GetIcon("fico_funds");
            SetGridViewStytle();
        }

        private void SetGridViewStytle()
        {
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;

            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// Called on the client's thread; BeginInvoke hands the message to MsgResponse on the UI
        /// thread. Messages arriving before the window handle exists are dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct ret = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse dmr = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(dmr, new object[] { ret });
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    // Quotes are queued only when broadcast and while the grid is not being
                    // rebuilt; a copy is queued so later changes to the received object do not
                    // affect it.
                    case (int)EnumMsgID.MsgQuote: //行情
                        if (msg.MsgType == enHSMessageType.Broadcast && m_bIsAcceptQuote)
                        {
                            Quote quote = msg.Content as Quote;
                            if (quote != null)
                            {
                                lock (m_QuoteQueue)
                                {
                                    m_QuoteQueue.Enqueue(quote.Copy());
                                }
                            }
                        }
                        break;
                    case (int)EnumMsgID.MsgOpenOrder://建仓委托单.
                        {
                            if (msg.MsgType == enHSMessageType.Broadcast)
                            {
                                // On an open-order broadcast the holdings are re-copied and the
                                // broadcast fund record replaces the local one. The current status
                                // and both risk thresholds are carried over from the old record
                                // before the grid is rebuilt.
                                InitHoldOrder();

                                TraderFundInfo fund = msg.Content as TraderFundInfo;
                                if (fund != null)
                                {
                                    int iOldstatus = m_oTraderFundInfo.m_iStatus;
                                    decimal dbOldStep_1 = m_oTraderFundInfo.m_dbRiskStep_1;
                                    decimal dbOldStep_2 = m_oTraderFundInfo.m_dbRiskStep_2;
                                    m_oTraderFundInfo = fund;
                                    m_oTraderFundInfo.m_iStatus = iOldstatus;
                                    m_oTraderFundInfo.m_dbRiskStep_1 = dbOldStep_1;
                                    m_oTraderFundInfo.m_dbRiskStep_2 = dbOldStep_2;

                                    InitViewData();
                                }
                            }
                        }
                        break;
                    case (int)EnumMsgID.MsgTradeTherm:// 期限通知
                        {
                            if (msg.MsgType == enHSMessageType.Broadcast)
                            {
                                InitHoldOrder();
                            }
                        }
                        break;
                    // Closes re-copy holdings and re-request the fund record without showing the
                    // spinner.
                    case (int)EnumMsgID.MsgClose://平仓
                    case (int)EnumMsgID.MsgClosePos://持仓平仓单
                        {
                            if (msg.MsgType == enHSMessageType.Broadcast)
                            {
                                InitHoldOrder();
                                RefreshFundData(false);
                            }
                        }
                        break;
                    case (int)EnumMsgID.MsgFundIO:// 资金信息（入金出金，主要用于刷新首页当前资金和入金出金按钮限制）
                    case (int)EnumMsgID.MsgOrder:// 资金信息（行权放弃会退还履约资金）
                        {
                            if (msg.MsgType == enHSMessageType.Broadcast)
                            {
                                RefreshFundData(false);
                            }
                        }
                        break;
                    case (int)EnumMsgID.MsgTraderFunds_Get:// 资金信息
                        {
                            // Only a Response replaces the fund record and enables rebroadcasting;
                            // the spinner is hidden for any message with this id, including one
                            // with null content.
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                TraderFundInfo fund = msg.Content as TraderFundInfo;
                                if (fund != null)
                                {
                                    m_bIsGetFundInfo = true;
                                    m_oTraderFundInfo = fund;
                                    InitViewData();
                                }
                            }

                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row 6 value cells (close PL on the left, floating PL on the right) are coloured by
            // sign: negative green, positive red, zero black. Row 0 cells get a background colour
            // instead.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_view_value))
                {
                    if (e.RowIndex == 6)
                    {
                        decimal value = 0;
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                        {
                            if (value < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (value > 0)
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
                    else if (e.RowIndex == 0)
                    {
                        // Account status cell: lime when the status equals Normal, red for
                        // anything else.
                        if (m_oTraderFundInfo.m_iStatus == (int)EnumTraderStatus.Normal)
                        {
                            e.CellStyle.BackColor = Color.Lime;
                            e.CellStyle.SelectionBackColor = Color.Lime;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Red;
                            e.CellStyle.SelectionBackColor = Color.Red;
                        }
                    }
                }
                else if (this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_view_value_1))
                {
                    if (e.RowIndex == 6)
                    {
                        decimal value = 0;
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out value))
                        {
                            if (value < 0)
                            {
                                e.CellStyle.ForeColor = Color.Green;
                                e.CellStyle.SelectionForeColor = Color.Green;
                            }
                            else if (value > 0)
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
                    else if (e.RowIndex == 0)
                    {
                        // Risk cell, coloured by actual balance against two thresholds: above step
                        // 1 lime, above step 2 yellow, otherwise red. For example, with step 1
                        // 1000 and step 2 200, a balance of 500 is yellow and 150 is red.
                        decimal bal = m_oTraderFundInfo.ActualBalance;
                        if (bal > m_oTraderFundInfo.m_dbRiskStep_1)
                        {
                            e.CellStyle.BackColor = Color.Lime;
                            e.CellStyle.SelectionBackColor = Color.Lime;
                        }
                        else if (bal <= m_oTraderFundInfo.m_dbRiskStep_1 && bal > m_oTraderFundInfo.m_dbRiskStep_2)
                        {
                            e.CellStyle.BackColor = Color.Yellow;
                            e.CellStyle.SelectionBackColor = Color.Yellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Red;
                            e.CellStyle.SelectionBackColor = Color.Red;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a hold-order request with the trader's did to the business service, in the same
        /// shape as RefreshFundData but without the spinner.
        /// </summary>
        void RefreshHoldOrderData()
        {
            try
            {
                HSMessageStruct oMessage = new HSMessageStruct();
                oMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)EnumMsgID.MsgHoldSingle, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
                oMessage.Sender = m_szIdentity;
                oMessage.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dicreq = new Dictionary<string, object>();
                dicreq.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);

                oMessage.Content = dicreq;
                m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}

/*
 * Shows a docked grid that totals the user's holdings per contract and buy/sell side, and keeps
 * each row's latest price and profit/loss current as quotes arrive. Loading connects a message
 * client and subscribes to quote and holding posts, builds the grid, aggregates the global holding
 * table into one row per "contractid|bsflag" key, and starts a background worker. Quote messages
 * are queued on the UI thread; the worker dequeues one at a time, computes profit/loss against a
 * snapshot of the holding table, and marshals the results back with BeginInvoke. A holding post
 * rebuilds the aggregates and rows. While a rebuild runs, m_bIsRefresh makes the worker's grid
 * updates skip.
 */
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MemberClient
{
    /// <summary>
    /// Docked window that also fills the form-settings and message-handling roles through
    /// SetFormStyle, SetLanguage, Message_MessageReceived and MsgResponse.
    /// </summary>
    public class HoldOrderTotalForm : DockContent,IFormSetting,IMessageDeal
    {
        /// <summary>
        /// Backing field for HoldOrderTable. It may be null or column-less, and the property getter
        /// replaces it on the next read.
        /// </summary>
        private DataTable m_dtHoldDataTable;
        /// <summary>
        /// Snapshot of the global holding rows. UpdateHoldOrder aggregates this snapshot, and the
        /// quote worker reads it for each quote.
        /// </summary>
        private DataTable HoldOrderTable
        {
            get
            {
                // A table that exists and has columns is returned as is. Otherwise a fresh empty
                // table with the five basic columns is built, so callers never receive null after
                // assigning null.
                if (m_dtHoldDataTable != null && m_dtHoldDataTable.Columns.Count > 0)
                {
                    return m_dtHoldDataTable;
                }

                m_dtHoldDataTable = new DataTable();
                m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_contractid);
                m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_qty);
                m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_openprice);
                m_dtHoldDataTable.Columns.Add(MyKeys.HoldOrder_holdprice);

                return m_dtHoldDataTable;

            }
            set
            {
                m_dtHoldDataTable = value;
            }
        }

        /// <summary>
        /// Message bus client owned by this form. It is disposed on closing, and also when loading
        /// fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Sender identity for outgoing requests. It is built in Load from the form's text and its
        /// window handle, so it cannot be formed before the handle exists.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Template table for the grid. InitViewData copies only its schema, so a later change to
        /// the columns must be made in InitView.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// One aggregated entry per contract and side. UpdateHoldOrder rebuilds it and InitViewData
        /// reads it.
        /// </summary>
        private List<HoldTotalInfo> m_listHoldTotalOrder = new List<HoldTotalInfo>();

        /// <summary>
        /// Quotes waiting for the worker thread. Every access is made inside lock(m_QuoteQueue),
        /// because the UI thread enqueues and the worker dequeues.
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>
        /// The worker loop keeps running while this is true. Closing the form sets it to false, and
        /// the loop then ends after its current pass.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;
        /// <summary>
        /// True while the grid rows are being rebuilt. UpdateViewData checks it so that it does not
        /// write into rows that are being replaced.
        /// </summary>
        private bool m_bIsRefresh = false;
        private Thread m_DealQuoteThread;

        /// <summary>
        /// Signature used to marshal the worker's per-key results onto the UI thread.
        /// </summary>
        public delegate void UpdateViewFloat(Dictionary<string, HoldFloatInfo> dir);

        public HoldOrderTotalForm()
        {
            // The designer controls must exist before SetFormStyle, which styles view_main.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void HoldOrderTotalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Signals the quote worker to leave its loop. The worker is a background thread, so it
            // does not keep the process alive in any case.
            m_bStopDealQuoteThread = false;
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void HoldOrderTotalForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The handle is read here, so the identity is unique per window instance.
                m_szIdentity = this.ToString() + "_" + Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Two post subscriptions are made, with first arguments 1 and 16. These are the
                // same message ids that MsgResponse switches on for quotes and holding updates.
                string sub = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                m_oMessageClient.Subscibe(sub);
                sub = string.Format(GlobalInfo.g_MsgFormat_Post, 16, 7);
                m_oMessageClient.Subscibe(sub);

                // Order matters here. The grid columns must exist before UpdateHoldOrder fills
                // rows, and rows must exist before the worker starts producing per-row results.
                InitView();

                UpdateHoldOrder();

                // The thread object is created only once. Start is still called on each Load.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new Thread(new ThreadStart(DealQuoteMenthd));
                }
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();

            }
            catch (Exception ex)
            {
                // On any setup failure, the message client is released so it stops delivering to a
                // half-built form.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Worker loop. Each pass takes at most one quote, recalculates profit/loss for every
        /// holding row of that quote's contract, and posts the totals to the UI, then sleeps 1 ms.
        /// </summary>
        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    // Rebuilt on every pass, so results never carry over between quotes.
                    Dictionary<string, HoldFloatInfo> dir_Float = new Dictionary<string, HoldFloatInfo>();

                    Quote quote = null;
                    // Only the dequeue happens under the lock. The heavier calculation below runs
                    // without holding it.
                    lock (m_QuoteQueue)
                    {
                        if (m_QuoteQueue.Count > 0)
                        {
                            quote = m_QuoteQueue.Dequeue();
                        }
                    }

                    if (quote != null)
                    {
                        // A copy is taken so the Select and row reads are not disturbed if
                        // UpdateHoldOrder replaces the table meanwhile.
                        DataTable dtOrder = HoldOrderTable.Copy();

                        // Filters the raw rows to the quote's contract. Several rows can match,
                        // one per separate holding, and they are summed below.
                        DataRow[] dr_ContractId = dtOrder.Select(string.Format("{0}='{1}'", MyKeys.HoldOrder_contractid, quote.id));
                        foreach (DataRow dr in dr_ContractId)
                        {
                            long contractid = -1;
                            // An unparsable id leaves contractid at 0 (TryParse's failure value),
                            // and GetLock is then asked for that id.
                            long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out contractid);

                            int bsflag = 1;
                            int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out bsflag);

                            ContractInfo contract = GlobalInfo.g_oContractList.GetLock(contractid);
                            if (contract != null)
                            {
                                // Stores the quote on the shared contract object. This has to
                                // happen before GetCurLastPrice_sz is read, so the price comes
                                // from this quote.
                                contract.QuoteInfo = quote;

                                decimal qty = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out qty);

                                decimal holdprice = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out holdprice);

                                decimal openprice = 0;
                                decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out openprice);


                                // direct is +1 when bsflag is 1 and -1 otherwise. The latest price
                                // is read the same way on both branches, so only the sign of the
                                // profit/loss differs.
                                int direct = 1;
                                decimal newprice = 0;
                                if (bsflag == 1)
                                {
                                    decimal.TryParse(contract.GetCurLastPrice_sz(), out newprice);
                                }
                                else
                                {
                                    decimal.TryParse(contract.GetCurLastPrice_sz(), out newprice);
                                    direct = -1;
                                }

                                // Example for a buy: newprice 105, holdprice 100, qty 2,
                                // m_iAgreeUnit 10 gives (105-100)*2*10*1 = 100. The same values on
                                // the sell side give -100.
                                decimal float_pl = (newprice - holdprice) * qty * contract.m_iAgreeUnit * direct;
                                // Same formula measured from the open price instead of the hold
                                // price.
                                decimal float_pl_ShiJi = (newprice - openprice) * qty * contract.m_iAgreeUnit * direct;
                                // Difference between hold price and open price for the same
                                // quantity. Because it does not use newprice, it is constant for a
                                // given row.
                                decimal jspl = (holdprice - openprice) * qty * contract.m_iAgreeUnit * direct;


                                // Same "contractid|bsflag" key as UpdateHoldOrder and
                                // UpdateViewData build, for example "1001|1". All three must match
                                // for a result to reach its grid row.
                                string key = string.Format("{0}|{1}", contractid, bsflag);
                                if (dir_Float.ContainsKey(key))
                                {
                                    // A later row for the same key adds to the three sums. The
                                    // close price kept is the one from the first row of the key.
                                    dir_Float[key].m_dbFloat += float_pl;
                                    dir_Float[key].m_dbFloat_ShiJi += float_pl_ShiJi;
                                    dir_Float[key].m_dbFloat_JieSuan += jspl;
                                }
                                else
                                {
                                    HoldFloatInfo info = new HoldFloatInfo();
                                    info.m_dbClosePrice = newprice;
                                    info.m_dbFloat = float_pl;
                                    info.m_dbFloat_ShiJi = float_pl_ShiJi;
                                    info.m_dbFloat_JieSuan = jspl;
                                    dir_Float.Add(key, info);
                                }
                            }
                        }
                    }

                    lock (m_QuoteQueue)
                    {
                        // Caps the backlog. When more than 100 quotes are waiting, the oldest 100
                        // are dropped, so 150 queued leaves the newest 50.
                        if (m_QuoteQueue.Count > 100)
                        {
                            for (int i = 0; i < 

                                100; i++)
                            {
                                m_QuoteQueue.Dequeue();
                            }
                        }
                    }
                    // A quote whose contract has no holding rows produces an empty dictionary, and
                    // nothing is posted.
                    if (dir_Float != null && dir_Float.Count > 0)
                    {
                        UpdateViewFloat CallBack = new UpdateViewFloat(UpdateViewData);
                        // BeginInvoke does not wait, so the worker goes on without waiting for the
                        // grid to repaint.
                        BeginInvoke(CallBack, dir_Float);
                    }

                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It writes each grid row's close price and profit/loss from the
        /// worker's results that share the row's key. Rows without a result keep their previous
        /// text.
        /// </summary>
        private void UpdateViewData(Dictionary<string, HoldFloatInfo> dir)
        {
            try
            {
                // Skipped entirely during a rebuild. Results arriving then are lost, but
                // InitViewData requeues all known quotes once the new rows are in place.
                if (!m_bIsRefresh)
                {
                    foreach (DataGridViewRow dr in view_main.Rows)
                    {
                        string contractid = dr.Cells[MyKeys.HoldOrder_contractid].Value.ToString();
                        // The key is built from the hidden raw bsflag column, not the display
                        // text, so it matches the worker's integer-based key.
                        string bsflag = dr.Cells[MyKeys.HoldOrder_bsflag].Value.ToString();
                        string key = string.Format("{0}|{1}", contractid, bsflag);
                        if (dir.ContainsKey(key))
                        {
                            // When the global market status is 1, 2 or 10, the price and floating
                            // profit/loss show the blank flag, and the actual column shows the
                            // hold-versus-open amount instead of the live value.
                            if (GlobalInfo.g_iMarketStatus == 2 || GlobalInfo.g_iMarketStatus == 10 || GlobalInfo.g_iMarketStatus == 1)
                            {
                                dr.Cells[MyKeys.HoldOrder_closeprice].Value = GlobalInfo.g_szPriceBlankFlag;
                                dr.Cells[MyKeys.HoldOrder_floatpl].Value = GlobalInfo.g_szPriceBlankFlag;
                                dr.Cells[MyKeys.HoldOrder_actualpl].Value = dir[key].m_dbFloat_JieSuan.ToString("n2");
                            }
                            else
                            {
                                dr.Cells[MyKeys.HoldOrder_closeprice].Value = dir[key].m_dbClosePrice;
                                dr.Cells[MyKeys.HoldOrder_floatpl].Value = dir[key].m_dbFloat.ToString("n2");
                                dr.Cells[MyKeys.HoldOrder_actualpl].Value = dir[key].m_dbFloat_ShiJi.ToString("n2");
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
        /// Defines the grid's columns on m_dtViewTable, binds it once to set up view_main's
        /// columns, and then sets headers, widths, visibility, sorting and alignment.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractid);//合约号
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractname);//合约名
                // Raw numeric side kept for lookups and keys. The next column carries the display
                // text.
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_bsflag);//买卖方向//供调用
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_view_bsflag);//买卖方向//供显示
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_qty);//持货量    
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_fzqty);//可调期数量
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_openprice);//订立均价
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdprice);//持货价
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_closeprice);//最新价
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_floatpl);//浮动盈亏
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_actualpl);//交易盈亏 
                // Binding happens before any column settings below, because view_main.Columns is
                // only populated from the bound table.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.HoldOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.HoldOrder_qty].HeaderText = "持货数量";
                view_main.Columns[MyKeys.HoldOrder_fzqty].HeaderText = "可调期数量";
                view_main.Columns[MyKeys.HoldOrder_openprice].HeaderText = "订立均价";
                view_main.Columns[MyKeys.HoldOrder_holdprice].HeaderText = "持货均价";
                view_main.Columns[MyKeys.HoldOrder_closeprice].HeaderText = "调期价";
                view_main.Columns[MyKeys.HoldOrder_floatpl].HeaderText = "浮动盈亏";
                view_main.Columns[MyKeys.HoldOrder_actualpl].HeaderText = "交易盈亏";

                view_main.Columns[MyKeys.HoldOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_contractname].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.HoldOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_qty].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_fzqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_fzqty].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holdprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_closeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_closeprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_floatpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_floatpl].MinimumWidth = 150;
                view_main.Columns[MyKeys.HoldOrder_actualpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_actualpl].MinimumWidth = 150;


                // The id and raw side stay bound but hidden, because key building and the close
                // dialog read them from the row cells.
                view_main.Columns[MyKeys.HoldOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_actualpl].Visible = false;



                view_main.Columns[MyKeys.HoldOrder_contractid].Tag = 0;//本地数字
                view_main.Columns[MyKeys.HoldOrder_bsflag].Tag = 0;//本地数字
                view_main.Columns[MyKeys.HoldOrder_contractname].Tag = 0;//本地数字
                view_main.Columns[MyKeys.HoldOrder_actualpl].Tag = 0;//本地数字


                // Programmatic mode stops clicking a header from sorting automatically. Any
                // sorting has to be done in code.
                view_main.Columns[MyKeys.HoldOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_closeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_floatpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_actualpl].SortMode = DataGridViewColumnSortMode.Programmatic;


                view_main.Columns[MyKeys.HoldOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                view_main.Columns[MyKeys.HoldOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_closeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_floatpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_actualpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                new HSDataGridViewColumnSelector(view_main);
                // Turned off after the first binding, so the later DataSource swaps in
                // InitViewData reuse these configured columns instead of regenerating them.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }
        /// <summary>
        /// Rebuilds the grid rows from m_listHoldTotalOrder. It keeps the previously selected row
        /// position and then requeues every known quote so the new rows get prices.
        /// </summary>
        private void InitViewData()
        {
            // Set for the whole rebuild and cleared in finally, even when an exception is logged.
            m_bIsRefresh = true;
            try
            {
                int firstsendcell = 0;
                // Only the first selected cell's row index is remembered. With no selection it
                // stays 0, so the first row is selected afterwards if rows exist.
                if (view_main.SelectedCells.Count > 0)
                {
                    firstsendcell = view_main.SelectedCells[0].RowIndex;
                }

                // Copies the template schema into a new table. Swapping DataSource to it replaces
                // every row at once.
                DataTable dtViewOrder = m_dtViewTable.Copy();
                dtViewOrder.Rows.Clear();

                if (m_listHoldTotalOrder != null && m_listHoldTotalOrder.Count > 0)
                {
                    int okno = 1;
                    foreach (HoldTotalInfo info in m_listHoldTotalOrder)
                    {
                        DataRow dr = dtViewOrder.NewRow();
                        dr[MyKeys.HoldOrder_contractid] = info.m_lContractId;
                        // Price and profit/loss cells start as the blank flag until the worker
                        // delivers values for this key.
                        dr[MyKeys.HoldOrder_closeprice] = GlobalInfo.g_szPriceBlankFlag;
                        dr[MyKeys.HoldOrder_floatpl] = GlobalInfo.g_szPriceBlankFlag;
                        dr[MyKeys.HoldOrder_actualpl] = GlobalInfo.g_szPriceBlankFlag;

                        dr[MyKeys.HoldOrder_bsflag] = info.m_iBSType;
                        // Uses the side's display text when the global lookup has one, and
                        // otherwise shows the raw number.
                        if (GlobalInfo.dir_BSType.ContainsKey(info.m_iBSType))
                        {
                            dr[MyKeys.HoldOrder_view_bsflag] = GlobalInfo.dir_BSType[info.m_iBSType];
                        }
                        else
                        {
                            dr[MyKeys.HoldOrder_view_bsflag] = info.m_iBSType;
                        }

                        ContractInfo cinfo = GlobalInfo.g_oContractList.GetLock(info.m_lContractId);
                        decimal qty = info.m_dbTotalQty;
                        if (cinfo != null)
                        {
                            dr[MyKeys.HoldOrder_contractname] = cinfo.m_szName;

                            // The totals hold sums of price times quantity, so dividing by total
                            // quantity gives a quantity-weighted average. For example, 2 at 100
                            // and 3 at 110 gives 530/5 = 106.00. A zero quantity shows the blank
                            // flag rather than dividing by zero.
                            if (qty != 0)
                            {
                                dr[MyKeys.HoldOrder_openprice] = (info.m_dbTotalOpenPrice / qty).ToString("n2");
                                dr[MyKeys.HoldOrder_holdprice] = (info.m_dbTotalHoldPrice / qty).ToString("n2");
                            }
                            else
                            {
                                dr[MyKeys.HoldOrder_openprice] = GlobalInfo.g_szPriceBlankFlag;
                                dr[MyKeys.HoldOrder_holdprice] = GlobalInfo.g_szPriceBlankFlag;
                            }

                            dr[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(info.m_iBSType, cinfo.FormatQty(qty));
                            // The second quantity column is the total quantity minus the summed
                            // fzqty of the key.
                            dr[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(info.m_iBSType, cinfo.FormatQty(qty - info.m_dbTotalFZQty));
                        }
                        else
                        {
                            // Without contract details, the averages are computed the same way,
                            // the id stands in for the name, and quantities are plain decimal
                            // text.
                            if (qty != 0)
                            {
                                dr[MyKeys.HoldOrder_openprice] = (info.m_dbTotalOpenPrice / qty).ToString("n2");
                                dr[MyKeys.HoldOrder_holdprice] = (info.m_dbTotalHoldPrice / qty).ToString("n2");
                            }
                            else
                            {
                                dr[MyKeys.HoldOrder_openprice] = GlobalInfo.g_szPriceBlankFlag;
                                dr[MyKeys.HoldOrder_holdprice] = GlobalInfo.g_szPriceBlankFlag;
                            }

                            dr[MyKeys.HoldOrder_contractname] = info.m_lContractId;
                            dr[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(info.m_iBSType, qty.ToString());
                            dr[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(info.m_iBSType, (qty - info.m_dbTotalFZQty).ToString());
                        }


                        dtViewOrder.Rows.Add(dr);
                        okno += 1;
                    }
                }
                view_main.DataSource = dtViewOrder;
                if (GlobalInfo.g_oQuoteList != null)
                {
                    // The grid now holds only blank prices, so every global quote is queued again
                    // and the worker fills the new rows without waiting for new ticks.
                    foreach (Quote quote in GlobalInfo.g_oQuoteList)
                    {
                        lock (m_QuoteQueue)
                        {
                            m_QuoteQueue.Enqueue(quote);
                        }
                    }
                }

                view_main.ClearSelection();
                // Restores the selection by position. If the list shrank below the old index, the
                // last row is selected, so an old index 5 with 3 rows selects row 2.
                if (firstsendcell >= 0)
                {
                    if (view_main.RowCount > firstsendcell)
                    {
                        view_main.Rows[firstsendcell].Selected = true;
                    }
                    else if (view_main.RowCount > 0)
                    {
                        firstsendcell = view_main.RowCount - 1;
                        view_main.Rows[firstsendcell].Selected = true;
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
        /// Snapshots the global holding table and folds its rows into one HoldTotalInfo per
        /// contract and side, then rebuilds the grid.
        /// </summary>
        private void UpdateHoldOrder()
        {
            m_bIsRefresh = true;
            try
            {
                try
                {
                    //复制原始数据
                    lock (HoldOrderTable)
                    {
                        // A null global table sets HoldOrderTable to null. The getter then returns
                        // a fresh empty table, so the aggregation below sees no rows.
                        if (GlobalInfo.g_dtHoldOrder != null)
                        {
                            HoldOrderTable = GlobalInfo.g_dtHoldOrder.Copy();
                        }
                        else
                        {
                            HoldOrderTable = null;
                        }
                    }

                    //复制原始数据
                    DataTable dtold = HoldOrderTable.Copy();

                    Dictionary<string, HoldTotalInfo> dir = new Dictionary<string, HoldTotalInfo>();

                    // "1=1" selects every row. The rows are ordered by contract id, then side,
                    // both descending.
                    DataRow[] dr_cid = dtold.Select("1=1", string.Format("{0} desc, {1} desc", MyKeys.HoldOrder_contractid, MyKeys.HoldOrder_bsflag));
                    foreach (DataRow dr in dr_cid)
                    {
                        long contractid = -1;
                        int bsflag = 1;
                        // Rows whose id or side does not parse are skipped. Unparsable quantity or
                        // price fields count as 0.
                        if (long.TryParse(dr[MyKeys.HoldOrder_contractid].ToString(), out contractid)
                            && int.TryParse(dr[MyKeys.HoldOrder_bsflag].ToString(), out bsflag))
                        {
                            decimal qty = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_qty].ToString(), out qty);
                            decimal openprice = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_openprice].ToString(), out openprice);
                            decimal holdprice = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_holdprice].ToString(), out holdprice);
                            decimal fzqty = 0;
                            decimal.TryParse(dr[MyKeys.HoldOrder_fzqty].ToString(), out fzqty);

                            string key = string.Format("{0}|{1}", contractid, bsflag);
                            if (dir.ContainsKey(key))
                            {
                                dir[key].m_dbTotalQty += qty;
                                // Price times quantity is accumulated so InitViewData can divide
                                // by total quantity to get weighted averages.
                                dir[key].m_dbTotalOpenPrice += openprice * qty;
                                dir[key].m_dbTotalHoldPrice += holdprice * qty;
                                dir[key].m_dbTotalFZQty += fzqty;
                            }
                            else
                            {
                                HoldTotalInfo info = new HoldTotalInfo();
                                info.m_lContractId = contractid;
                                info.m_iBSType = bsflag;
                                info.m_dbTotalQty += qty;
                                info.m_dbTotalOpenPrice += openprice * qty;
                                info.m_dbTotalHoldPrice += holdprice * qty;
                                info.m_dbTotalFZQty += fzqty;
                                dir.Add(key, info);
                            }
                        }

                    }

                    // The list is replaced only after all rows are aggregated. If an exception
                    // interrupts the loop, the old list remains.
                    this.m_listHoldTotalOrder.Clear();
                    foreach (string key in dir.Keys)
                    {
                        this.m_listHoldTotalOrder.Add(dir[key]);
                    }

                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                // Runs even when aggregation failed and logged, so the grid always reflects the
                // current list.
                InitViewData();
            }
            catch (Exception ex)
            {
                // A failure outside the inner handler clears both the snapshot and the aggregates.
                HoldOrderTable = null;
                this.m_listHoldTotalOrder.Clear();
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Sends a holding-list request for the logged-in trader to the business service. When
        /// showwait is true, it also shows the spinner, which the 11006 response hides.
        /// </summary>
        private void RefreshHoldOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct sendmsg = new HSMessageStruct();
                sendmsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11006, 1, GlobalInfo.g_iMsgQuantity);

                sendmsg.Sender = m_szIdentity;
                sendmsg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dir = new Dictionary<string, object>();
                dir.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                sendmsg.Content = dir;

                // The request is sent without waiting. This form does not rebuild from the 11006
                // reply itself; rebuilding happens on the id-16 post.
                m_oMessageClient.Notify(sendmsg.Receiver, sendmsg.oMessageDocument);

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

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are told apart by their control names, so renaming them in the
                // designer breaks these branches.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshHoldOrderData(true);
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_close"))//实际平仓
                {
                    ShowCloseDialog();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Left)
            {
                // A left click on the side column opens the close dialog directly, as a double
                // click anywhere on a row does.
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                {
                    ShowCloseDialog();
                }
            }
        }

        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                ShowCloseDialog();
            }
        }

        /// <summary>
        /// Opens the close dialog for the selected row. It passes the contract and the opposite
        /// side, so a buy holding (1) yields side 2 and any other value yields 1.
        /// </summary>
        private void ShowCloseDialog()
        {
            try
            {
                if (view_main.SelectedRows.Count > 0)
                {
                    long contractid = -1;
                    // The hidden id and raw side cells are read. If either does not parse, no
                    // dialog opens.
                    if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.HoldOrder_contractid].Value.ToString(), out contractid))
                    {
                        int bsflag = 1;
                        if (int.TryParse(view_main.SelectedRows[0].Cells[MyKeys.HoldOrder_bsflag].Value.ToString(), out bsflag))
                        {
                            ContractInfo contract = GlobalInfo.g_oContractList.GetLock(contractid);
                            OrderSubmitInfo oOrderInfo = new OrderSubmitInfo();
                            oOrderInfo.m_lContractId = contractid;
                            oOrderInfo.m_iBuyOrSellType = (bsflag == 1) ? 2 : 1;
                            // The dialog is modal and owned by this form, so the grid gets no
                            // input until it is closed.
                            new CloseOrder_EditForm() { m_oOrderSubmitInfo = oOrderInfo }.ShowDialog(this);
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
        /// A right click on a header removes the context menu, and a right click anywhere else
        /// restores menu_view. The grid's menu therefore depends on where the last right click
        /// happened.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)//去掉表头右键菜单
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hti = view_main.HitTest(e.X, e.Y);
                    if ((hti.Type == DataGridViewHitTestType.ColumnHeader) || (hti.Type == DataGridViewHitTestType.TopLeftHeader))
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
        /// The close menu item is enabled only while a row is selected.
        /// </summary>
        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                menuitem_sj_close.Checked = false;
                menuitem_sj_close.Enabled = false;

                if (view_main.SelectedRows.Count > 0)
                {
                    menuitem_sj_close.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// A right click on an unselected row selects it first, so the context menu and the close
        /// dialog act on the row under the mouse.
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
        /// Colors profit/loss cells by sign: red above zero, green below, black at zero. The
        /// selection color gets the same value so the sign stays visible on the selected row. Text
        /// that does not parse as a number, such as the blank flag, leaves the style unchanged.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_floatpl)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_actualpl))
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
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_view_bsflag))
                    {
                        // Gives the side column a fixed grey background, including when selected,
                        // marking it as the column that opens the close dialog on click.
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
        /// Draws a 1-based row number into each row header, offset 10 px right and 5 px down from
        /// the row's top-left corner.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int recordNo = 0;
                    recordNo = e.RowIndex + 1;
                    string strIndex = recordNo.ToString();
                    e.Graphics.DrawString(strIndex, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);

                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Intentionally empty member of the settings interface.
        /// </summary>
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is not public on DataGridView, so it is set through reflection to
            // reduce flicker during frequent updates.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);
            this.Icon = Program.g_Picture.GetIcon("fico_holdtotalorder");
            SetGridViewStytle();
        }
        private void SetGridViewStytle()
        {
            // Colors and font come from global skin settings and override the designer defaults.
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

        /// <summary>
        /// Raised by the message client, possibly off the UI thread. It marshals the message to
        /// MsgResponse with BeginInvoke.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct recemsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse CallBack = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Messages that arrive before the window handle exists, or after it is gone, are
                // dropped, because BeginInvoke needs a handle.
                if (IsHandleCreated)
                {
                    BeginInvoke(CallBack, recemsg);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// Runs on the UI thread. Quotes (id 1) are queued for the worker, a holding-list reply
        /// (11006) hides the spinner, and a holding post (id 16) triggers a full rebuild.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 1:
                        if (msg.MsgType == enHSMessageType.Post)
                        {
                            Quote info = msg.Content as Quote;
                            if (info != null)
                            {
                                lock (m_QuoteQueue)
                                {
                                    // A copy is queued, so later changes to the received message
                                    // object do not affect the worker's data.
                                    m_QuoteQueue.Enqueue(info.Copy());
                                }
                            }
                        }
                        break;

                    case 11006://取得持仓队列
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        // Also clears the rebuild flag here, letting queued results reach the grid
                        // again.
                        m_bIsRefresh = false;
                        break;

                    case 16:
                        if (msg.MsgType == enHSMessageType.Post)
                        {
                            UpdateHoldOrder();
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
        /// Draws the global layout icon in the top-left header corner, horizontally centred on the
        /// row-header width.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if(GlobalInfo.g_iconGridViewLayOut!=null)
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
        /// Designer container that owns the context menu. Dispose releases it.
        /// </summary>
        private IContainer components = null;
        private ContextMenuStrip menu_view;
        private ToolStripMenuItem menuitem_refresh;
        private ToolStripMenuItem menuitem_sj_close;
        private ToolStripSeparator toolStripSeparator1;
        private HSLoadingCircle ntLoadingCircle;
        private DataGridView view_main;

        /// <summary>
        /// Disposes the designer components when disposing explicitly, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It creates the context menu, spinner and grid, wires the grid
        /// and form events handled above, and sets HideOnClose, under which closing the dock hides
        /// the form rather than disposing it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.menu_view = new ContextMenuStrip(this.components);
            this.menuitem_sj_close = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuitem_refresh = new ToolStripMenuItem();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new DataGridView();
            this.menu_view.SuspendLayout();
            ((ISupportInitialize)(this.view_main)).BeginInit();
            this.SuspendLayout();
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new ToolStripItem[] {
            this.menuitem_sj_close,
            this.toolStripSeparator1,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new Size(125, 54);
            this.menu_view.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_sj_close
            // 
            this.menuitem_sj_close.Enabled = false;
            this.menuitem_sj_close.Name = "menuitem_sj_close";
            this.menuitem_sj_close.Size = new Size(124, 22);
            this.menuitem_sj_close.Text = "委托调期";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(121, 6);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new Size(124, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = Color.White;
            this.ntLoadingCircle.Color = Color.Red;
            this.ntLoadingCircle.Dock = DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new Size(530, 318);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 7;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ContextMenuStrip = this.menu_view;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            defaultCellStyle.SelectionForeColor = Color.Black;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = defaultCellStyle;
            this.view_main.Dock = DockStyle.Fill;
            this.view_main.Location = new Point(0, 0);
            this.view_main.Margin = new Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(530, 318);
            this.view_main.TabIndex = 6;
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            this.view_main.CellMouseClick += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseClick);
            this.view_main.CellMouseDown += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseDown);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellPainting += new DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.view_main_CellMouseDoubleClick);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            this.view_main.SelectionChanged += new EventHandler(this.view_main_SelectionChanged);
            // 
            // HoldOrderTotalForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(530, 318);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "HoldOrderTotalForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TabText = "持货汇总";
            this.Text = "持货汇总";
            this.Load += new EventHandler(this.HoldOrderTotalForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.HoldOrderTotalForm_FormClosing);
            this.menu_view.ResumeLayout(false);
            ((ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

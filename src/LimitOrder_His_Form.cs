/*
 * Shows a trader's historical limit orders in a dockable window, and can export them to CSV. The
 * search button checks the date range and sends request 11017 through a message client, then
 * disables the controls. The reply comes in on the client's event and is marshalled to the UI
 * thread into MsgResponse. MsgResponse stores the returned table and calls InitViewData, which
 * fills a fresh copy of the view schema with translated and formatted rows plus quantity totals.
 * Export copies the bound table and writes the CSV on a delegate's background call, then
 * re-enables its button from a UI-thread callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;
using HolyskyComm.tool;
using WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// Dockable window that queries, displays and exports a trader's limit orders over a chosen
    /// date range.
    /// </summary>
    public class LimitOrder_His_Form : DockContent, IMessageDeal, IFormSetting
    {
        /// <summary>
        /// Backing store for DataTable_Source; it holds the raw result table from the last 11017
        /// reply, or null after a new search starts.
        /// </summary>
        private DataTable m_dtDataTable = null;
        /// <summary>
        /// The getter never returns null. When the backing table is null or has no columns, it
        /// builds and caches an empty table with the 18 default raw columns. Setting it to null
        /// therefore means the next read gets this empty schema, not the old rows.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_tradedate);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_did);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_contractid);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_contractname);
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
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_orderoperator);
                m_dtDataTable.Columns.Add(MyKeys.LimitOrder_lttype);
                return m_dtDataTable;
            }
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// Message client used both to send the query and to receive its reply; it is connected in
        /// Load and disposed in FormClosing or when Load fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Starts empty, and Load appends "_" plus the window handle, so each open instance gets
        /// its own sender identity for replies.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Empty template holding the 17 display columns; it is bound to reset the grid on each
        /// search, while filled results go into copies of it.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Passed as the time argument of each CSV export.
        /// </summary>
        private string m_szSearchTime = "";
        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();

        /// <summary>
        /// InitializeComponent must run first because SetFormStyle reaches into view_main and
        /// p_head through reflection and applies the grid skin.
        /// </summary>
        public LimitOrder_His_Form()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// Releases the message client when the form closes; the null check keeps this harmless if
        /// construction left it unset.
        /// </summary>
        private void LimitOrder_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Reading this.Handle here forces the window handle to exist, so the identity suffix is
        /// available before Connect registers it. Both date pickers default to the previous day.
        /// </summary>
        private void LimitOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                m_szIdentity = m_szIdentity + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);
                InitView();
            }
            catch (Exception errMsg)
            {
                // A failure anywhere above, including Connect, disposes the client and skips
                // InitView, so the grid is left without its configured columns.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Binding the empty template makes the grid generate one column per table column, and
        /// every later line indexes those generated columns by key. Any key added to the template
        /// must also be set up here.
        /// </summary>
        private void InitView()
        {
            try
            {
                // Column order here sets the default display order, which differs from the raw
                // source order, for example contractid first and lttype before the quantities.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ocflag);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradeqty);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderprice);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_tradeprice);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_fzmg);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_fzcharge);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderstatus);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_ordertime);
                m_dtViewTable.Columns.Add(MyKeys.LimitOrder_orderoperator);
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.LimitOrder_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.LimitOrder_ordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.LimitOrder_contractname].HeaderText = "商品名称";
                // Both name columns share the same header, but contractname is hidden below, so
                // only othername shows a product name.
                view_main.Columns[MyKeys.LimitOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.LimitOrder_ocflag].HeaderText = "委托类型";
                view_main.Columns[MyKeys.LimitOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.LimitOrder_orderqty].HeaderText = "委托数量";
                view_main.Columns[MyKeys.LimitOrder_tradeqty].HeaderText = "成交数量";
                view_main.Columns[MyKeys.LimitOrder_orderprice].HeaderText = "委托价";
                view_main.Columns[MyKeys.LimitOrder_tradeprice].HeaderText = "成交均价";
                view_main.Columns[MyKeys.LimitOrder_fzmg].HeaderText = "冻结履约资金";
                view_main.Columns[MyKeys.LimitOrder_fzcharge].HeaderText = "冻结手续费";
                view_main.Columns[MyKeys.LimitOrder_orderstatus].HeaderText = "委托单状态";
                view_main.Columns[MyKeys.LimitOrder_ordertime].HeaderText = "委托时间";
                view_main.Columns[MyKeys.LimitOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.LimitOrder_lttype].HeaderText = "交易单类型";
                view_main.Columns[MyKeys.LimitOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_tradedate].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.LimitOrder_ocflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_ocflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.LimitOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.LimitOrder_orderqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_orderqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].MinimumWidth = 80;
                view_main.Columns[MyKeys.LimitOrder_orderprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_orderprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_fzmg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_fzmg].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].MinimumWidth = 100;
                view_main.Columns[MyKeys.LimitOrder_ordertime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_ordertime].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.LimitOrder_lttype].MinimumWidth = 140;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].MinimumWidth = 140;
                // contractid and contractname stay in the data but are hidden; contractname
                // receives the contract lookup result in InitViewData.
                view_main.Columns[MyKeys.LimitOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.LimitOrder_contractname].Tag = 0;

                // Programmatic mode means clicking a header does not sort the grid by itself.
                view_main.Columns[MyKeys.LimitOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_ocflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_fzmg].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_ordertime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.LimitOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.LimitOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_ordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_ocflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_orderqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_tradeqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_orderprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_tradeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_fzmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_fzcharge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.LimitOrder_orderstatus].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_ordertime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.LimitOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // Turning AutoGenerateColumns off after the first bind lets later binds of
                // same-named tables, as in InitViewData and b_search_Click, reuse these configured
                // columns instead of regenerating them.
                HSDataGridViewColumnSelector m_hsDataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Builds a new display table from every raw row: it copies plain fields, formats money,
        /// maps codes to labels through the GlobalInfo dictionaries and formats prices through the
        /// contract. It then binds the result and writes the quantity totals. Any exception aborts
        /// the whole fill and leaves the previous binding in place.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" matches every row, so this yields all source rows in table
                // order.
                DataRow[] drDetail = DataTable_Source.Select("1=1");
                if (drDetail != null)
                {
                    decimal all_orderqty=0;
                    decimal all_tradeqty=0;
                    // Copying the template gives an empty table with the display schema;
                    // Rows.Clear keeps it empty even if the template were ever filled.
                    DataTable dtView = m_dtViewTable.Copy();
                    dtView.Rows.Clear();
                    foreach (DataRow dr in drDetail)
                    {
                        DataRow drNew = dtView.NewRow();
                        drNew[MyKeys.LimitOrder_tradedate] = dr[MyKeys.LimitOrder_tradedate];
                        drNew[MyKeys.LimitOrder_othername] = dr[MyKeys.LimitOrder_othername];
                        drNew[MyKeys.LimitOrder_contractid] = dr[MyKeys.LimitOrder_contractid];
                        drNew[MyKeys.LimitOrder_ordernumber] = dr[MyKeys.LimitOrder_ordernumber];

                        // fzmg and fzcharge use Convert.ToDecimal, so a DBNull or non-numeric
                        // value throws and aborts the fill. With "n2", 1234.5 becomes "1,234.50"
                        // under an en-US culture.
                        decimal fzmg = Convert.ToDecimal(dr[MyKeys.LimitOrder_fzmg]);
                        drNew[MyKeys.LimitOrder_fzmg] = fzmg.ToString("n2");
                        decimal fzcharge = Convert.ToDecimal(dr[MyKeys.LimitOrder_fzcharge]);
                        drNew[MyKeys.LimitOrder_fzcharge] = fzcharge.ToString("n2");
                        drNew[MyKeys.LimitOrder_ordertime] = dr[MyKeys.LimitOrder_ordertime];
                        drNew[MyKeys.LimitOrder_orderoperator] = dr[MyKeys.LimitOrder_orderoperator];

                        // int.TryParse overwrites its out value, so an unparsable value yields 0,
                        // not the 1 set first; the same holds for every code parsed below. The raw
                        // source must contain an optype column, which the getter's default schema
                        // does not.
                        int optype = 1;
                        int.TryParse(dr[MyKeys.LimitOrder_optype].ToString(), out optype);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(optype))
                        {
                            // Only when optype is 6 and the dictionary knows it is the operator
                            // text replaced, and then with the dictionary entry for 5. Every other
                            // value keeps the raw operator from the copy above.
                            if (optype == 6)
                            {
                                drNew[MyKeys.LimitOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[5];
                            }
                        }

                        // lttype is read only when the source table has that column. An unparsable
                        // value becomes 0, not -1. Known codes show their label; unknown ones copy
                        // the raw value.
                        if (dr.Table.Columns.Contains(MyKeys.LimitOrder_lttype))
                        {
                            int lttype = -1;
                            int.TryParse(dr[MyKeys.LimitOrder_lttype].ToString(), out lttype);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                            {
                                drNew[MyKeys.LimitOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lttype];
                            }
                            else
                            {
                                drNew[MyKeys.LimitOrder_lttype] = dr[MyKeys.LimitOrder_lttype];
                            }
                        }

                        // The same pattern holds for ocflag, bsflag and orderstatus: a known code
                        // shows its dictionary label, otherwise the parsed integer is shown. For
                        // example, a bsflag of "x" is shown as 0.
                        int ocflag = 1;
                        int.TryParse(dr[MyKeys.LimitOrder_ocflag].ToString(), out ocflag);
                        if (GlobalInfo.dir_OpenCloseType.ContainsKey(ocflag))
                        {
                            drNew[MyKeys.LimitOrder_ocflag] = GlobalInfo.dir_OpenCloseType[ocflag];
                        }
                        else
                        {
                            drNew[MyKeys.LimitOrder_ocflag] = ocflag;
                        }

                        int bsflag = 1;
                        int.TryParse(dr[MyKeys.LimitOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        {
                            drNew[MyKeys.LimitOrder_bsflag] = GlobalInfo.dir_BSType[bsflag];
                        }
                        else
                        {
                            drNew[MyKeys.LimitOrder_bsflag] = bsflag;
                        }

                        int orderstatus = 1;
                        int.TryParse(dr[MyKeys.LimitOrder_orderstatus].ToString(), out orderstatus);
                        if (GlobalInfo.dir_LimitOrderStatus.ContainsKey(orderstatus))
                        {
                            drNew[MyKeys.LimitOrder_orderstatus] = GlobalInfo.dir_LimitOrderStatus[orderstatus];
                        }
                        else
                        {
                            drNew[MyKeys.LimitOrder_orderstatus] = orderstatus;
                        }

                        int contractid = -1;
                        int.TryParse(dr[MyKeys.LimitOrder_contractid].ToString(), out contractid);
                        // When the contract is found, its name fills the hidden contractname
                        // column and the prices go through its FormatPrice. Quantities from
                        // decimal.TryParse fall back to 0 when unparsable and are formatted
                        // according to the side parsed above.
                        ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(contractid);
                        if (oContract != null)
                        {
                            drNew[MyKeys.LimitOrder_contractname] = oContract.m_szName;
                            decimal orderprice = 0;
                            decimal.TryParse(dr[MyKeys.LimitOrder_orderprice].ToString(), out orderprice);
                            drNew[MyKeys.LimitOrder_orderprice] = oContract.FormatPrice(orderprice);

                            decimal tradeprice = 0;
                            decimal.TryParse(dr[MyKeys.LimitOrder_tradeprice].ToString(), out tradeprice);
                            drNew[MyKeys.LimitOrder_tradeprice] = oContract.FormatPrice(tradeprice);

                            decimal orderqty = 0;
                            decimal.TryParse(dr[MyKeys.LimitOrder_orderqty].ToString(), out orderqty);
                            drNew[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, orderqty.ToString());

                            decimal tradeqty = 0;
                            decimal.TryParse(dr[MyKeys.LimitOrder_tradeqty].ToString(), out tradeqty);
                            drNew[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, tradeqty.ToString());
                        }
                        else
                        {
                            // For an unknown contract, the numeric id stands in for the name,
                            // prices are copied raw, and quantities are formatted from their raw
                            // text.
                            drNew[MyKeys.LimitOrder_contractname] = contractid;
                            drNew[MyKeys.LimitOrder_orderprice] = dr[MyKeys.LimitOrder_orderprice];
                            drNew[MyKeys.LimitOrder_tradeprice] = dr[MyKeys.LimitOrder_tradeprice];
                            drNew[MyKeys.LimitOrder_orderqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, dr[MyKeys.LimitOrder_orderqty].ToString());
                            drNew[MyKeys.LimitOrder_tradeqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, dr[MyKeys.LimitOrder_tradeqty].ToString());
                        }
                        dtView.Rows.Add(drNew);
                        // The totals add the raw quantities, not the formatted ones.
                        // Convert.ToDecimal on a string throws on empty or non-numeric text, and
                        // that abandons the fill before binding. For example, rows with order
                        // quantities 3 and 5 total 8.
                        all_orderqty += Convert.ToDecimal(dr[MyKeys.LimitOrder_orderqty].ToString());
                        all_tradeqty += Convert.ToDecimal(dr[MyKeys.LimitOrder_tradeqty].ToString());
                    }
                    // Only the finished table is bound, so a partly filled dtView from an aborted
                    // loop is never shown.
                    view_main.DataSource = dtView;
                    string szDesc = string.Format("汇总:  委托数量:{0}    成交数量:{1}", all_orderqty, all_tradeqty);
                    l_total_desc.Text = szDesc;
                }
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// A right-click on a column header or the top-left header cell clears the grid's
        /// ContextMenuStrip; clicks anywhere else leave it as it is.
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
                }
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Paints the 1-based row number into each row header, offset 10 by 5 pixels from the row's
        /// top-left; row index 0 shows "1". It uses the column header font and the row header text
        /// colour.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rowid = 0;
                    rowid = e.RowIndex + 1;
                    string rowNumber = rowid.ToString();
                    e.Graphics.DrawString(rowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Called on the message client's own thread, so the reply is passed to MsgResponse through
        /// BeginInvoke on the UI thread. A reply that arrives before the window handle exists is
        /// dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // "as" leaves receiveMsg null for a non-HSMessageStruct annex; MsgResponse then
                // throws on msg.MsgId, and its catch logs the error.
                HSMessageStruct receiveMsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                    this.BeginInvoke(del, new object[] { receiveMsg });
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Handles only message id 11017, the id that b_search_Click puts in its request sign;
        /// other ids are ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 11017:
                        {
                            // The controls are re-enabled before the type check, so both success
                            // and failure replies end the loading state.
                            SetControlEnable(true);
                            if (msg.MsgType == enHSMessageType.NEW)
                            {
                                // A NEW reply whose content is not a DataTable stores null, and
                                // the getter then serves its empty default schema to InitViewData.
                                DataTable_Source = msg.Content as DataTable;
                                InitViewData();
                            }
                            else
                            {
                                ErrMsg err = msg.Content as ErrMsg;
                                if (err != null)
                                {
                                    string szErrMsg = err.FormatErrMessage;
                                }
                                // A non-NEW reply always shows the same generic failure text and
                                // returns without touching the grid.
                                MessageBox.Show(this, "查询失败,未知异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                        break;
                }
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Part of IFormSetting; called from the constructor and has no effect.
        /// </summary>
        public void SetLanguage()
        {

        }

        /// <summary>
        /// DoubleBuffered is a protected property, so reflection is used to switch it on for the
        /// grid and the header panel. The form's own styles enable double-buffered user painting.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);//设置DoubleBuffered属性的值用来解决双重缓冲 
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_head, true, null);//设置DoubleBuffered属性的值用来解决双重缓冲
            this.Icon = Program.g_Picture.GetIcon("fico_limitorder_his");
            SetGridViewStytle();
        }

        /// <summary>
        /// Applies the shared grid skin colours and the account's grid font, overriding the
        /// designer's values because it runs after InitializeComponent.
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
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; ;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        /// <summary>
        /// Checks the range, sends the query, and resets the view while the reply is pending. The
        /// end date sent is one day after the picked end, so a single day picked for both gives
        /// begin D and end D+1.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Rejects a range whose end lies more than 31 days after its start. An end exactly
                // 31 days after the begin passes, which covers 32 calendar days counting both
                // ends.
                if (dtp_begintime.Value.Date.AddDays(31) < dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "查询时间段不能大于31天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                HSMessageStruct msg = new HSMessageStruct();
                // The sign carries message id 11017, which MsgResponse matches when the reply
                // returns.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11017, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;

                DateTime dtBeginTime = dtp_begintime.Value;
                DateTime dtEndTime = dtp_endtime.Value.AddDays(1);
                Dictionary<string, object> dirCondition = new Dictionary<string, object>();
                // The request carries the logged-in trader's did plus both dates as yyyy-MM-dd
                // text; the time of day from the pickers is dropped.
                dirCondition.Add(MyKeys.LimitOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dirCondition.Add(MyKeys.LimitOrder_req_begintime_his, dtBeginTime.ToString("yyyy-MM-dd"));
                dirCondition.Add(MyKeys.LimitOrder_req_endtime_his, dtEndTime.ToString("yyyy-MM-dd"));
                msg.Content = dirCondition;
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                // The controls are disabled only after Notify succeeds; if sending throws, the
                // catch logs it and the form stays usable. Afterwards only a 11017 reply
                // re-enables them.
                SetControlEnable(false);
                // Clearing the source and binding the empty template means old rows and totals
                // disappear as soon as a new query is sent.
                DataTable_Source = null;
                view_main.DataSource = m_dtViewTable;
                l_total_desc.Text = "汇总";
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// true restores the query panel and the grid and hides the spinner; false does the
        /// reverse. Either way, focus moves to the grid.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            view_main.Select();
        }

        /// <summary>
        /// Draws the layout icon into the grid's top-left header area; with the designer's row
        /// header width of 40 it is drawn at x 11, y 3. Nothing is drawn when no icon is loaded.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, (view_main.RowHeadersWidth / 2) - 9, 3);
                }
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        //保存CSV文件到本地
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports whatever is bound at the moment, which is the empty template before any
                // result arrives; an empty grid does nothing.
                DataTable dt = view_main.DataSource as DataTable;
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog sf = new SaveFileDialog())
                    {
                        sf.Filter = "csv file|*.csv";
                        sf.FilterIndex = 0;
                        if (sf.ShowDialog() == DialogResult.OK)
                        {
                            string szfilename = sf.FileName;
                            // The button stays disabled and grey until ExportToExcel_CSV_End runs,
                            // which blocks overlapping exports.
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle m_oDel_ExportToExcle = ExportToExcel_CSV;
                            // The delegate's BeginInvoke runs the export on a worker thread and
                            // works on a copy, so later rebinding cannot change the data being
                            // written. The delegate itself is passed as state so the callback can
                            // call EndInvoke on it.
                            m_oDel_ExportToExcle.BeginInvoke(szfilename, m_szSearchTime, dt.Copy(), ExportToExcel_CSV_CallBack, m_oDel_ExportToExcle);
                        }
                    }
                }
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
        }

        /// <summary>
        /// Its signature matches ExportToExcel_CSV so the export can be started with BeginInvoke.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        //保存CSV文件到本地
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool ret = false;
            try
            {
                Dictionary<string, string> dirHeaderMap = new Dictionary<string, string>();
                dirHeaderMap.Add(MyKeys.LimitOrder_tradedate, "结算日期");
                dirHeaderMap.Add(MyKeys.LimitOrder_othername, "商品名称");
                dirHeaderMap.Add(MyKeys.LimitOrder_ordernumber, "委托单号");
                dirHeaderMap.Add(MyKeys.LimitOrder_ocflag, "委托类型");
                dirHeaderMap.Add(MyKeys.LimitOrder_bsflag, "买/卖");
                dirHeaderMap.Add(MyKeys.LimitOrder_orderqty, "委托数量");
                dirHeaderMap.Add(MyKeys.LimitOrder_tradeqty, "成交数量");
                dirHeaderMap.Add(MyKeys.LimitOrder_orderprice, "委托价");
                dirHeaderMap.Add(MyKeys.LimitOrder_tradeprice, "成交均价");
                dirHeaderMap.Add(MyKeys.LimitOrder_fzmg, "冻结履约资金");
                dirHeaderMap.Add(MyKeys.LimitOrder_fzcharge, "冻结手续费");
                dirHeaderMap.Add(MyKeys.LimitOrder_orderstatus, "委托单状态");
                dirHeaderMap.Add(MyKeys.LimitOrder_ordertime, "委托时间");
                dirHeaderMap.Add(MyKeys.LimitOrder_orderoperator, "操作人");
                ret = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dirHeaderMap);
            }
            catch (Exception errMsg)
            {
                Program.g_HSLog.Write(errMsg);
            }
            return ret;
        }

        /// <summary>
        /// Runs on the worker thread when the export finishes. EndInvoke returns the bool result,
        /// and the completion is marshalled back to the UI thread because it touches controls.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle oDel_ExportToExcle = (del_ExportToExcle)async.AsyncState;
            bool ret = oDel_ExportToExcle.EndInvoke(async);
            this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), new object[] { ret });
        }

        /// <summary>
        /// Signature used to marshal the export result back to the UI thread.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);
        /// <summary>
        /// Restores the export button's enabled state and colour, then reports success or failure
        /// in a message box.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            b_save_csv.Enabled = true;
            b_save_csv.BackColor = Color.WhiteSmoke;
            if (result)
            {
                MessageBox.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Component Designer generated code

        private IContainer components = null;
        /// <summary>
        /// Spinner shown over the grid by SetControlEnable(false) while a query is pending.
        /// </summary>
        private HSLoadingCircle ntLoadingCircle;
        private DataGridView view_main;
        private Panel p_main;
        private Panel p_head;
        private Button b_search;
        private Button b_save_csv;
        private Label l_begintime;
        private DateTimePicker dtp_endtime;
        private DateTimePicker dtp_begintime;
        private Label l_endtime;
        private Panel p_bottom;
        private Label l_total_desc;

        /// <summary>
        /// Disposes only designer components; the message client is released separately in
        /// FormClosing.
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
        /// Designer layout: a header panel with the date pickers and buttons, a fill panel holding
        /// the grid and spinner, and a bottom panel with the totals label. It also wires up the
        /// Load, FormClosing and grid event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            this.ntLoadingCircle = new HSLoadingCircle();
            this.view_main = new DataGridView();
            this.p_main = new Panel();
            this.p_head = new Panel();
            this.l_begintime = new Label();
            this.dtp_endtime = new DateTimePicker();
            this.dtp_begintime = new DateTimePicker();
            this.l_endtime = new Label();
            this.b_save_csv = new Button();
            this.b_search = new Button();
            this.p_bottom = new Panel();
            this.l_total_desc = new Label();
            ((ISupportInitialize)(this.view_main)).BeginInit();
            this.p_main.SuspendLayout();
            this.p_head.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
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
            this.ntLoadingCircle.Size = new Size(856, 310);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 8;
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
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.HotTrack;
            defaultCellStyle.SelectionForeColor = SystemColors.ButtonHighlight;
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
            rowsCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            rowsCellStyle.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = rowsCellStyle;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(856, 310);
            this.view_main.TabIndex = 7;
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Dock = DockStyle.Fill;
            this.p_main.Location = new Point(0, 40);
            this.p_main.Name = "p_main";
            this.p_main.Size = new Size(856, 310);
            this.p_main.TabIndex = 9;
            // 
            // p_head
            // 
            this.p_head.BackColor = Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Controls.Add(this.b_save_csv);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = DockStyle.Top;
            this.p_head.Location = new Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new Size(856, 40);
            this.p_head.TabIndex = 11;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = Color.DimGray;
            this.l_begintime.Location = new Point(28, 9);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new Size(53, 12);
            this.l_begintime.TabIndex = 16;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new Font("宋体", 8.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new Point(305, 9);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new Size(124, 21);
            this.dtp_endtime.TabIndex = 15;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new Font("宋体", 8.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new Point(87, 9);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new Size(124, 21);
            this.dtp_begintime.TabIndex = 14;
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = Color.DimGray;
            this.l_endtime.Location = new Point(246, 9);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new Size(53, 12);
            this.l_endtime.TabIndex = 13;
            this.l_endtime.Text = "结束日期";
            this.l_endtime.TextAlign = ContentAlignment.MiddleRight;
            // 
            // b_save_csv
            // 
            this.b_save_csv.FlatStyle = FlatStyle.Popup;
            this.b_save_csv.Location = new Point(617, 6);
            this.b_save_csv.Name = "b_save_csv";
            this.b_save_csv.Size = new Size(80, 27);
            this.b_save_csv.TabIndex = 11;
            this.b_save_csv.Text = "导出";
            this.b_save_csv.UseVisualStyleBackColor = true;
            this.b_save_csv.Click += new EventHandler(this.b_save_csv_Click);
            // 
            // b_search
            // 
            this.b_search.FlatStyle = FlatStyle.Popup;
            this.b_search.Location = new Point(515, 6);
            this.b_search.Name = "b_search";
            this.b_search.Size = new Size(80, 27);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new EventHandler(this.b_search_Click);
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_total_desc);
            this.p_bottom.Dock = DockStyle.Bottom;
            this.p_bottom.Location = new Point(0, 350);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new Size(856, 30);
            this.p_bottom.TabIndex = 14;
            // 
            // l_total_desc
            // 
            this.l_total_desc.AutoSize = true;
            this.l_total_desc.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.l_total_desc.Location = new Point(12, 11);
            this.l_total_desc.Name = "l_total_desc";
            this.l_total_desc.Size = new Size(31, 12);
            this.l_total_desc.TabIndex = 0;
            this.l_total_desc.Text = "汇总";
            // 
            // LimitOrder_His_Form
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(856, 380);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.Controls.Add(this.p_bottom);
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "LimitOrder_His_Form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TabText = "历史委托单";
            this.Text = "历史委托单";
            this.Load += new EventHandler(this.LimitOrder_His_Form_Load);
            this.FormClosing += new FormClosingEventHandler(this.LimitOrder_His_Form_FormClosing);
            ((ISupportInitialize)(this.view_main)).EndInit();
            this.p_main.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

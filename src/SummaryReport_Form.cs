/*
 * Shows one trader's funds, limit orders, hold orders, open orders and close orders over a chosen
 * date range in a local ReportViewer report. On load the form connects its own message client,
 * subscribes to one message sign, sets default dates and report parameters, and binds five
 * in-memory DataTables as the report's data sources. The query button sends a request with the
 * trader id and date range, then disables the header and viewer until a reply comes back. Replies
 * arrive on the message client's event and are passed to the UI thread, where MsgResponse clears
 * the five tables, refills them from the returned DataSet and refreshes the report. The checkboxes
 * only set report parameters and never change what is requested.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using HolyskyComm.message;
using HolyskyComm.library;

namespace MemberClient
{
    public partial class SummaryReport_Form : Form,IFormSetting,IMessageDeal
    {
        #region 字段

        DataTable m_dtFundsTable; //资金表结构
        /// <summary>
        /// Rebuilds the schema when the backing table is null or has no columns, so callers always
        /// get a table with these columns. Otherwise the existing instance and its rows are
        /// returned, which is what lets MsgResponse clear rows and InitFundData fill the same
        /// object the report is bound to.
        /// </summary>
        private DataTable FundsTable
        {
            get
            {
                if (m_dtFundsTable != null && m_dtFundsTable.Columns.Count > 0)
                {
                    return m_dtFundsTable;
                }
                // Columns added without a type default to string; the money columns are typed
                // Decimal so the report receives numbers, not text.
                m_dtFundsTable = new DataTable();
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_did);
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_yesbalance, typeof(Decimal));
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_todayblance, typeof(Decimal));
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_charge, typeof(Decimal));
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_closepl, typeof(Decimal));
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_reckonpl, typeof(Decimal));
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_deferred, typeof(Decimal));
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_amountin, typeof(Decimal));//转入
                m_dtFundsTable.Columns.Add(MyKeys.TraderFunds_amountout, typeof(Decimal));//转出
                return m_dtFundsTable;
            }
            // Replacing the table here does not update a ReportDataSource that already holds the
            // old instance.
            set { m_dtFundsTable = value; }
        }

        DataTable m_dtHoldOrderTable; //持货单表结构
        /// <summary>
        /// Same lazy schema pattern as FundsTable: it is built on first use or when the stored
        /// table has no columns, and returned unchanged otherwise.
        /// </summary>
        private DataTable HoldOrderTable
        {
            get
            {
                if (m_dtHoldOrderTable != null && m_dtHoldOrderTable.Columns.Count > 0)
                {
                    return m_dtHoldOrderTable;
                }
                m_dtHoldOrderTable = new DataTable();
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_tradedate);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_did);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_contractid);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_othername);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_reckonprice);
                // Kept as an untyped (string) column because InitHoldOrderData stores a formatted
                // "held/remaining" text here, not a single number.
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_holddays);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_opentime);
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_qty, typeof(Decimal));
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_reckonpl, typeof(Decimal));
                // Holds either a looked-up display name or the raw server value, so it must stay a
                // string column.
                m_dtHoldOrderTable.Columns.Add(MyKeys.HoldOrder_lttype);
                return m_dtHoldOrderTable;
            }
            set { m_dtHoldOrderTable = value; }
        }

        DataTable m_dtOpenOrderTable; //订立单表结构
        /// <summary>
        /// Lazily built open-order schema; only quantity and charge are numeric, and the other
        /// columns keep raw or display text.
        /// </summary>
        private DataTable OpenOrderTable
        {
            get
            {
                if (m_dtOpenOrderTable != null && m_dtOpenOrderTable.Columns.Count > 0)
                {
                    return m_dtOpenOrderTable;
                }
                m_dtOpenOrderTable = new DataTable();
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_tradedate);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_did);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_qty, typeof(Decimal));
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_charge, typeof(Decimal));
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtOpenOrderTable.Columns.Add(MyKeys.OpenOrder_lttype);
                return m_dtOpenOrderTable;
            }
            set { m_dtOpenOrderTable = value; }
        }

        DataTable m_dtCloseOrderTable; //调期单表结构
        /// <summary>
        /// Lazily built close-order schema; deferred amount, quantity, close profit/loss and charge
        /// are Decimal so the report can treat them as numbers.
        /// </summary>
        private DataTable CloseOrderTable
        {
            get
            {
                if (m_dtCloseOrderTable != null && m_dtCloseOrderTable.Columns.Count > 0)
                {
                    return m_dtCloseOrderTable;
                }
                m_dtCloseOrderTable = new DataTable();
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_tradedate);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_closeordernumber);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_did);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_contractid);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_othername);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_bsflag);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_closeprice);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_closetime);
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_deferred, typeof(Decimal));
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_qty, typeof(Decimal));
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_closepl, typeof(Decimal));
                m_dtCloseOrderTable.Columns.Add(MyKeys.CloseOrder_charge, typeof(Decimal));
                return m_dtCloseOrderTable;
            }
            set { m_dtCloseOrderTable = value; }
        }

        DataTable m_dtLimitOrderTable; //委托单表结构
        /// <summary>
        /// Lazily built limit-order schema; the open/close and buy/sell flag columns are strings
        /// because they receive display names from lookup dictionaries.
        /// </summary>
        private DataTable LimitOrderTable
        {
            get 
            {
                if (m_dtLimitOrderTable != null && m_dtLimitOrderTable.Columns.Count > 0)
                {
                    return m_dtLimitOrderTable;
                }
                m_dtLimitOrderTable = new DataTable();
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_tradedate);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_ordernumber);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_did);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_contractid);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_othername);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_ocflag);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_bsflag);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_orderqty, typeof(Decimal));
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_tradeqty, typeof(Decimal));
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_orderprice);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_tradeprice);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_ordertime);
                m_dtLimitOrderTable.Columns.Add(MyKeys.LimitOrder_lttype);
                return m_dtLimitOrderTable; 
            }
            set { m_dtLimitOrderTable = value; }
        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle reaches panel_head through
        /// reflection and would fail on a null field.
        /// </summary>
        public SummaryReport_Form()
        {
            InitializeComponent();

            this.SetFormStyle();
            this.SetLanguage();
        }

        #region 事件

        /// <summary>
        /// Disposing the message client when the form closes stops the form from receiving further
        /// replies once it is gone.
        /// </summary>
        private void SummaryReport_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Connects messaging, sets defaults and binds the report. Any exception disposes the
        /// client and is logged, and the report is refreshed either way.
        /// </summary>
        private void SummaryReport_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if needed, and combining it with the
                // form's string form gives each open instance its own identity, which is later
                // used as the Sender of queries.
                this.m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                this.m_oMessageClient.Identity = this.m_szIdentity;
                // Subscribing to the event before Connect means no message that arrives during
                // connection is missed by this handler.
                this.m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
                this.m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // The sign is built from a shared format string with message id 22, the same id
                // MsgResponse treats as a forced exit.
                string sign = string.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);
                m_oMessageClient.Subscibe(new object[] { sign });

                // Both pickers start one day before the current local time, so the first query
                // covers only that single day unless the user changes it.
                this.dtp_begintime.Value = DateTime.Now.AddDays(-1);
                this.dtp_endtime.Value = DateTime.Now.AddDays(-1);

                // Sets the five visibility parameters from the checkboxes, which all start checked
                // in the designer.
                SetReportVisable();
                ReportParameter p_Account = new ReportParameter("account", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);
                ReportParameter p_name = new ReportParameter("name", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName);
                ReportParameter p_begintime = new ReportParameter("begintime", dtp_begintime.Value.ToString("yyyy-MM-dd"));
                ReportParameter p_endtime = new ReportParameter("endtime", dtp_endtime.Value.ToString("yyyy-MM-dd"));
                // Search time stays empty until a query is sent; b_search_Click then fills it with
                // the adjusted current time.
                ReportParameter p_searchtime = new ReportParameter("searchtime", "");
                ReportParameter p_copyright = new ReportParameter("copyright", "以上为选择时间段内相关类型数据的汇总信息");
                // The account and name come from the logged-in trader and are set only here; later
                // queries replace only the date and search-time parameters.
                this.rv_view.LocalReport.SetParameters(new ReportParameter[] { p_Account, p_name, p_begintime, p_endtime, p_searchtime, p_copyright });

                // Each data source name must match a dataset name in the embedded
                // SummaryReport.rdlc, and each one is bound to the same table instance that later
                // replies fill in place.
                this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtFund", this.FundsTable));
                this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtHoldOrder", this.HoldOrderTable));
                this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtOpenOrder", this.OpenOrderTable));
                this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtCloseOrder", this.CloseOrderTable));
                this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtLimitOrder", this.LimitOrderTable));

                this.rv_view.RefreshReport();
            }
            catch (Exception oE)
            {
                // The client is created when the field is declared, so here it is normally not
                // null and is disposed whenever setup fails part-way.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(oE);
            }

            // Runs after both the success and the failure path, so the viewer is rendered even if
            // setup threw part-way.
            this.rv_view.RefreshReport();
        }

        /// <summary>
        /// 资金列表
        /// </summary>
        /// <param name="dt"></param>
        private void InitFundData(DataTable dt)
        {
            try
            {
                // A null or empty input adds nothing and skips re-registering the data source, so
                // the report shows the table as MsgResponse left it after clearing.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow oRow in dt.Rows)
                    {
                        DataRow dataRow = FundsTable.NewRow();

                        dataRow[MyKeys.TraderFunds_did] = oRow[MyKeys.TraderFunds_did];
                        dataRow[MyKeys.TraderFunds_yesbalance] = oRow[MyKeys.TraderFunds_yesbalance];
                        dataRow[MyKeys.TraderFunds_todayblance] = oRow[MyKeys.TraderFunds_todayblance];
                        dataRow[MyKeys.TraderFunds_charge] = oRow[MyKeys.TraderFunds_charge];
                        dataRow[MyKeys.TraderFunds_closepl] = oRow[MyKeys.TraderFunds_closepl];
                        dataRow[MyKeys.TraderFunds_reckonpl] = oRow[MyKeys.TraderFunds_reckonpl];
                        dataRow[MyKeys.TraderFunds_deferred] = oRow[MyKeys.TraderFunds_deferred];
                        dataRow[MyKeys.TraderFunds_amountin] = oRow[MyKeys.TraderFunds_amountin];//转入
                        dataRow[MyKeys.TraderFunds_amountout] = oRow[MyKeys.TraderFunds_amountout];//转出
                        FundsTable.Rows.Add(dataRow);
                    }

                    // Registers the filled table again under the same dataset name the report
                    // uses.
                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtFund", this.FundsTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 持货单列表
        /// </summary>
        /// <param name="dt"></param>
        private void InitHoldOrderData(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow oRow in dt.Rows)
                    {
                        DataRow dataRow = HoldOrderTable.NewRow();

                        dataRow[MyKeys.HoldOrder_tradedate] = oRow[MyKeys.HoldOrder_tradedate];
                        dataRow[MyKeys.HoldOrder_holdordernumber] = oRow[MyKeys.HoldOrder_holdordernumber];
                        dataRow[MyKeys.HoldOrder_othername] = oRow[MyKeys.HoldOrder_othername];
                        dataRow[MyKeys.HoldOrder_holdprice] = oRow[MyKeys.HoldOrder_holdprice];
                        dataRow[MyKeys.HoldOrder_reckonprice] = oRow[MyKeys.HoldOrder_reckonprice];
                        dataRow[MyKeys.HoldOrder_qty] = oRow[MyKeys.HoldOrder_qty];
                        dataRow[MyKeys.HoldOrder_reckonpl] = oRow[MyKeys.HoldOrder_reckonpl];
                        dataRow[MyKeys.HoldOrder_opentime] = oRow[MyKeys.HoldOrder_opentime];
                        // Combines held days and remaining days into one text, e.g. 3 and 12
                        // become "3/12".
                        dataRow[MyKeys.HoldOrder_holddays] = string.Format("{0}/{1}", oRow[MyKeys.HoldOrder_holddays], oRow[MyKeys.HoldOrder_remaindays]);
                        // The type column is optional in the reply; when it is absent the report
                        // cell stays DBNull.
                        if (oRow.Table.Columns.Contains(MyKeys.HoldOrder_lttype))
                        {
                            int lttype = -1;
                            // TryParse writes 0 into lttype when parsing fails, replacing the -1
                            // start value, so unparseable text is looked up as key 0.
                            int.TryParse(oRow[MyKeys.HoldOrder_lttype].ToString(), out lttype);
                            // A known code is shown by its dictionary name; an unknown code keeps
                            // the raw server value.
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                            {
                                dataRow[MyKeys.HoldOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lttype];
                            }
                            else
                            {
                                dataRow[MyKeys.HoldOrder_lttype] = oRow[MyKeys.HoldOrder_lttype];
                            }
                        }
                        int bsflag = -1;
                        // Same rule for the buy/sell flag: a parse failure gives 0, a known key
                        // gives its display name, and anything else is copied as its raw text.
                        int.TryParse(oRow[MyKeys.HoldOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        { dataRow[MyKeys.HoldOrder_bsflag] = GlobalInfo.dir_BSType[bsflag]; }
                        else
                        { dataRow[MyKeys.HoldOrder_bsflag] = oRow[MyKeys.HoldOrder_bsflag].ToString(); }

                        HoldOrderTable.Rows.Add(dataRow);
                    }

                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtHoldOrder", this.HoldOrderTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 订立单
        /// </summary>
        /// <param name="dt"></param>
        private void InitOpenOrderData(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow oRow in dt.Rows)
                    {
                        DataRow dataRow = OpenOrderTable.NewRow();

                        dataRow[MyKeys.OpenOrder_tradedate] = oRow[MyKeys.OpenOrder_tradedate];
                        dataRow[MyKeys.OpenOrder_openordernumber] = oRow[MyKeys.OpenOrder_openordernumber];
                        dataRow[MyKeys.OpenOrder_charge] = oRow[MyKeys.OpenOrder_charge];
                        dataRow[MyKeys.OpenOrder_othername] = oRow[MyKeys.OpenOrder_othername];
                        dataRow[MyKeys.OpenOrder_opentime] = oRow[MyKeys.OpenOrder_opentime];
                        dataRow[MyKeys.OpenOrder_opentime] = oRow[MyKeys.OpenOrder_opentime];
                        dataRow[MyKeys.OpenOrder_openprice] = oRow[MyKeys.OpenOrder_openprice];
                        dataRow[MyKeys.OpenOrder_qty] = oRow[MyKeys.OpenOrder_qty];
                        // Only runs when the reply carries a type column; otherwise the cell stays
                        // DBNull.
                        if (oRow.Table.Columns.Contains(MyKeys.OpenOrder_lttype))
                        {
                            int lttype = -1;
                            int.TryParse(oRow[MyKeys.OpenOrder_lttype].ToString(), out lttype);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                            {
                                dataRow[MyKeys.OpenOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lttype];
                            }
                            else
                            {
                                dataRow[MyKeys.OpenOrder_lttype] = oRow[MyKeys.OpenOrder_lttype];
                            }
                        }
                        int bsflag = -1;
                        // A parse failure sets bsflag to 0, which is then looked up like any other
                        // code.
                        int.TryParse(oRow[MyKeys.OpenOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        { dataRow[MyKeys.OpenOrder_bsflag] = GlobalInfo.dir_BSType[bsflag]; }
                        else
                        { dataRow[MyKeys.OpenOrder_bsflag] = oRow[MyKeys.HoldOrder_bsflag].ToString(); }
                        OpenOrderTable.Rows.Add(dataRow);
                    }

                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtOpenOrder", this.OpenOrderTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 调期单
        /// </summary>
        /// <param name="dt"></param>
        private void InitCloseOrderData(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow oRow in dt.Rows)
                    {
                        DataRow dataRow = CloseOrderTable.NewRow();

                        dataRow[MyKeys.CloseOrder_tradedate] = oRow[MyKeys.CloseOrder_tradedate];
                        dataRow[MyKeys.CloseOrder_closeordernumber] = oRow[MyKeys.CloseOrder_closeordernumber];
                        dataRow[MyKeys.CloseOrder_othername] = oRow[MyKeys.CloseOrder_othername];
                        dataRow[MyKeys.CloseOrder_closeprice] = oRow[MyKeys.CloseOrder_closeprice];
                        dataRow[MyKeys.CloseOrder_closetime] = oRow[MyKeys.CloseOrder_closetime];
                        dataRow[MyKeys.CloseOrder_qty] = oRow[MyKeys.CloseOrder_qty];
                        dataRow[MyKeys.CloseOrder_closepl] = oRow[MyKeys.CloseOrder_closepl];
                        dataRow[MyKeys.CloseOrder_charge] = oRow[MyKeys.CloseOrder_charge];
                        dataRow[MyKeys.CloseOrder_deferred] = oRow[MyKeys.CloseOrder_deferred];
                        int bsflag = -1;
                        // Unparseable flags become 0; flags found in dir_BSType show their display
                        // name and others keep their raw text.
                        int.TryParse(oRow[MyKeys.CloseOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        { dataRow[MyKeys.CloseOrder_bsflag] = GlobalInfo.dir_BSType[bsflag]; }
                        else
                        { dataRow[MyKeys.CloseOrder_bsflag] = oRow[MyKeys.CloseOrder_bsflag].ToString(); }
                        CloseOrderTable.Rows.Add(dataRow);
                    }

                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtCloseOrder", this.CloseOrderTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 委托单
        /// </summary>
        /// <param name="dt"></param>
        private void InitLimitOrderData(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow oRow in dt.Rows)
                    {
                        DataRow dataRow = LimitOrderTable.NewRow();

                        dataRow[MyKeys.LimitOrder_tradedate] = oRow[MyKeys.LimitOrder_tradedate];
                        dataRow[MyKeys.LimitOrder_ordernumber] = oRow[MyKeys.LimitOrder_ordernumber];
                        dataRow[MyKeys.LimitOrder_othername] = oRow[MyKeys.LimitOrder_othername];
                        // The quantities are passed as text into Decimal columns, and DataRow
                        // converts them on assignment; text that is not a number throws and ends
                        // the loop in the catch below.
                        dataRow[MyKeys.LimitOrder_orderqty] = oRow[MyKeys.LimitOrder_orderqty].ToString();
                        dataRow[MyKeys.LimitOrder_tradeqty] = oRow[MyKeys.LimitOrder_tradeqty].ToString();
                        dataRow[MyKeys.LimitOrder_orderprice] = oRow[MyKeys.LimitOrder_orderprice];
                        dataRow[MyKeys.LimitOrder_tradeprice] = oRow[MyKeys.LimitOrder_tradeprice];
                        dataRow[MyKeys.LimitOrder_ordertime] = oRow[MyKeys.LimitOrder_ordertime];
                        if (oRow.Table.Columns.Contains(MyKeys.LimitOrder_lttype))
                        {
                            int lttype = -1;
                            int.TryParse(oRow[MyKeys.LimitOrder_lttype].ToString(), out lttype);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lttype))
                            {
                                dataRow[MyKeys.LimitOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lttype];
                            }
                            else
                            {
                                dataRow[MyKeys.LimitOrder_lttype] = oRow[MyKeys.LimitOrder_lttype];
                            }
                        }
                        int bsflag = -1;
                        int.TryParse(oRow[MyKeys.LimitOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        { dataRow[MyKeys.LimitOrder_bsflag] = GlobalInfo.dir_BSType[bsflag]; }
                        else
                        { dataRow[MyKeys.LimitOrder_bsflag] = oRow[MyKeys.LimitOrder_bsflag].ToString(); }

                        // The open/close flag follows the same rule: 0 on parse failure, a display
                        // name from dir_OpenCloseType when the key exists, and raw text otherwise.
                        int ocflag = -1;
                        int.TryParse(oRow[MyKeys.LimitOrder_ocflag].ToString(), out ocflag);
                        if (GlobalInfo.dir_OpenCloseType.ContainsKey(ocflag))
                        { dataRow[MyKeys.LimitOrder_ocflag] = GlobalInfo.dir_OpenCloseType[ocflag]; }
                        else
                        { dataRow[MyKeys.LimitOrder_ocflag] = oRow[MyKeys.LimitOrder_ocflag].ToString(); }
                        LimitOrderTable.Rows.Add(dataRow);
                    }

                    this.rv_view.LocalReport.DataSources.Add(new ReportDataSource("SummaryReportDataSet_dtLimitOrder", this.LimitOrderTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 功能按钮

        /// <summary>
        /// Validates the range, sends the summary query and freezes the UI until MsgResponse
        /// handles the matching reply.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date parts are compared, so equal days with different times pass; a
                // start day later than the end day stops here with a warning.
                if (this.dtp_begintime.Value.Date > this.dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                HSMessageStruct oMessage = new HSMessageStruct();
                // Builds the request sign from message id 11024, which MsgResponse matches when
                // the reply arrives, plus the shared quantity value.
                oMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, 11024, 1, GlobalInfo.g_iMsgQuantity);
                oMessage.Sender = this.m_szIdentity;
                oMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                DateTime beginTime = this.dtp_begintime.Value;
                // The server receives the day after the chosen end date: with an end picker on day
                // D it gets D+1, so day D is fully included.
                DateTime endTime = this.dtp_endtime.Value.AddDays(1);
                Dictionary<string, object> dirContent = new Dictionary<string, object>();
                dirContent.Add(MyKeys.SummaryReport_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dirContent.Add(MyKeys.SummaryReport_req_begintime, beginTime.ToString("yyyy-MM-dd"));
                dirContent.Add(MyKeys.SummaryReport_req_endtime, endTime.ToString("yyyy-MM-dd"));
                oMessage.Content = dirContent;
                // Notify only sends the request; the data arrives later through
                // Message_MessageReceived.
                this.m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);

                ReportParameter p_begintime = new ReportParameter("begintime", beginTime.ToString("yyyy-MM-dd"));
                // Subtracting the day again shows the user's chosen end date D on the report, not
                // the D+1 sent to the server.
                ReportParameter p_endtime = new ReportParameter("endtime", endTime.AddDays(-1).ToString("yyyy-MM-dd"));
                // Adds the stored server time offset in seconds to local time, so the printed
                // query time follows the server clock.
                ReportParameter p_searchtime = new ReportParameter("searchtime", DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy年MM月dd日 HH时mm分ss秒"));
                this.rv_view.LocalReport.SetParameters(new ReportParameter[] { p_begintime, p_endtime, p_searchtime });

                // The header and viewer stay disabled until a reply with id 11024 arrives; if none
                // arrives they stay disabled.
                SetControlEnable(false);
                // Visibility is reapplied on each query, so checkbox changes take effect when the
                // user searches again.
                SetReportVisable();
            }
            catch (Exception oE)
            {
                Program.g_HSLog.Write(oE);
            }
        }

        /// <summary>
        /// Enables or disables the whole header panel, with its pickers, checkboxes and button,
        /// together with the viewer.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            this.panel_head.Enabled = flag;
            this.rv_view.Enabled = flag;
        }

        /// <summary>
        /// Each parameter receives the negated checkbox state as text, so a checked box sends
        /// "False" and an unchecked box sends "True".
        /// </summary>
        private void SetReportVisable()
        {
            ReportParameter p_isshowfunds = new ReportParameter("isshowfunds", Convert.ToString(!cb_funds.Checked));
            ReportParameter p_isshowlimitorder = new ReportParameter("isshowlimitorder", Convert.ToString(!cb_order.Checked));
            ReportParameter p_isshowholdorder = new ReportParameter("isshowholdorder", Convert.ToString(!cb_holdorder.Checked));
            ReportParameter p_isshowopenorder = new ReportParameter("isshowopenorder", Convert.ToString(!cb_openorder.Checked));
            ReportParameter p_isshowcloseorder = new ReportParameter("isshowcloseorder", Convert.ToString(!cb_closeorder.Checked));
            this.rv_view.LocalReport.SetParameters(new ReportParameter[] { p_isshowfunds, p_isshowlimitorder, p_isshowholdorder, p_isshowopenorder, p_isshowcloseorder });
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// Created together with the form, so Load can set its identity and connect without a null
        /// check.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();//服务器连接客户端对象

        /// <summary>
        /// Empty until Load sets it, and then used as the Sender of outgoing requests.
        /// </summary>
        private string m_szIdentity = string.Empty; //本窗体以服务器身份

        public void SetLanguage()
        {
        }

        /// <summary>
        /// Sets double buffering on the form, and through reflection on panel_head, whose
        /// DoubleBuffered property is not public.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.panel_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this.panel_head, true, null);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // A message whose annex is not an HSMessageStruct becomes null here, and the null
                // then fails inside MsgResponse, where it is caught and logged.
                HSMessageStruct msgItem = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse d_Msg = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Messages that arrive before the handle exists are dropped, because BeginInvoke
                // needs a window handle.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(d_Msg, msgItem);
                }
            }
            catch (Exception oE)
            {
                Program.g_HSLog.Write(oE);
            }
        }

        /// <summary>
        /// 处理服务端返回信息
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 22://强制退出
                        {
                            if (msg.MsgType == enHSMessageType.Service)
                            {
                                this.Close();
                            }
                        }
                        break;
                    case 11024://查询交易汇总报表
                        {
                            // Re-enabled first, so the user can query again whether the reply
                            // succeeded or failed.
                            SetControlEnable(true);
                            // All five tables are cleared before any result is read, so a failed
                            // or partial reply leaves the sections it did not cover empty and
                            // never shows stale rows.
                            this.FundsTable.Rows.Clear();
                            this.HoldOrderTable.Rows.Clear();
                            this.OpenOrderTable.Rows.Clear();
                            this.CloseOrderTable.Rows.Clear();
                            this.LimitOrderTable.Rows.Clear();
                            if (msg.MsgType == enHSMessageType.Result)
                            {
                                DataSet oResult = msg.Content as DataSet;
                                if (oResult != null && oResult.Tables != null)
                                {
                                    // Each section is filled only when the reply contains a table
                                    // with its key; a missing table leaves that section empty.
                                    if (oResult.Tables.Contains(MyKeys.SummaryReport_Record_funds))
                                    {
                                        this.InitFundData(oResult.Tables[MyKeys.SummaryReport_Record_funds]);
                                    }
                                    if (oResult.Tables.Contains(MyKeys.SummaryReport_Record_limitorder))
                                    {
                                        this.InitLimitOrderData(oResult.Tables[MyKeys.SummaryReport_Record_limitorder]);
                                    }
                                    if (oResult.Tables.Contains(MyKeys.SummaryReport_Record_holdorder))
                                    {
                                        this.InitHoldOrderData(oResult.Tables[MyKeys.SummaryReport_Record_holdorder]);
                                    }
                                    if (oResult.Tables.Contains(MyKeys.SummaryReport_Record_openorder))
                                    {
                                        this.InitOpenOrderData(oResult.Tables[MyKeys.SummaryReport_Record_openorder]);
                                    }
                                    if (oResult.Tables.Contains(MyKeys.SummaryReport_Record_closeorder))
                                    {
                                        this.InitCloseOrderData(oResult.Tables[MyKeys.SummaryReport_Record_closeorder]);
                                    }
                                }
                            }
                            else
                            {
                                // Shown when the reply is not a result; the default text is
                                // replaced by the ErrMsg text when the content is an ErrMsg.
                                string errMsg = "查询失败,未知异常!";
                                ErrMsg oError = msg.Content as ErrMsg;
                                if (oError != null) errMsg = oError.FormatErrMessage;
                                MessageBox.Show(this, errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            // Refreshes after both the success and the error path so the viewer
                            // always reflects the cleared or refilled tables.
                            this.rv_view.RefreshReport();
                        }
                        break;
                }
            }
            catch (Exception oE)
            {
                Program.g_HSLog.Write(oE);
            }
        }

        #endregion
    }
}

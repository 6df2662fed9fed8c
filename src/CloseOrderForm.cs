/*
 * Shows the logged-in member's close orders (调期单) in a dockable grid and keeps the grid current
 * through the message server. On Load, the form connects a message client, subscribes to three
 * server broadcasts, builds the grid columns and sends a close-order request. The reply arrives on
 * the client's event and is passed to the UI thread through BeginInvoke to MsgResponse.
 * MsgResponse stores the returned table in DataTable_Source and rebuilds the displayed rows with
 * InitViewData. The matching broadcasts trigger a new request with no spinner. Grid events colour
 * the profit/loss column and draw row numbers and a header icon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    public partial class CloseOrderForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {

        /// <summary>
        /// One client serves the form's whole life: it is connected and subscribed in Load, used by
        /// every request, and disposed in FormClosing, or in Load if setup fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();//创建到消息服务器的连接
        /// <summary>
        /// Stays empty until Load builds it from the form text and window handle. It is both the
        /// client's subscription identity and the Sender of every request, so requests sent before
        /// Load carry an empty sender.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Column template for the grid. InitView fills its schema and InitViewData copies that
        /// schema for each rebuild, so it has to be built first. Its column order sets the grid's
        /// column order, which differs from the source table's order.
        /// </summary>
        private System.Data.DataTable m_dtViewTable = new DataTable();
        private DataTable m_dtDataTable;
        /// <summary>
        /// Raw close-order rows as the server returned them. The getter never returns null or a
        /// table without columns: in either case it creates an empty 18-column table. On first load
        /// this gives an empty grid before any reply arrives.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                else
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closeordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_limitordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_holdordernumber);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_did);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_contractid);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_othername);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_bsflag);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_qty);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_openprice);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_holdprice);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closeprice);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closepl);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_charge);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_deferred);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_opentime);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closetime);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_operatetype);
                    m_dtDataTable.Columns.Add(MyKeys.CloseOrder_orderoperator);
                    return m_dtDataTable;
                }
            }
            // Stores whatever table MsgResponse received. A received table with no columns is
            // dropped and replaced by the empty schema on the next read.
            set
            {
                m_dtDataTable = value;
            }
        }
        public CloseOrderForm()
        {
            // SetFormStyle reaches view_main, so it must run after InitializeComponent has created
            // the grid.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();

        }

        private void CloseOrderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                // Only disposes; nothing here unsubscribes or clears the identity.
                m_oMessageClient.Dispose();
            }
        }

        private void CloseOrderForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to exist. This makes the identity unique
                // per open form instance, because two forms of the same type differ only by
                // handle.
                m_szIdentity = this.ToString() + "_" + this.Handle;
                m_oMessageClient.Identity = m_szIdentity;
                // Attach the handler before Connect so that no message delivered right after
                // connecting is missed.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived); //事件发送指向的方法
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Each subscription string fills GlobalInfo.g_MsgFormat_Post with a command id and
                // the trade server type. The three commands subscribed here are the ones
                // MsgResponse handles as Raise broadcasts.
                string szSubscribe = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageConstant.Cmd_Trade_LimitOrderTradeC2B, (int)enHolySkySrvType.TradeServer);
                m_oMessageClient.Subscibe(szSubscribe);
                szSubscribe = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageConstant.Cmd_Trade_HoldRefreshC2B, (int)enHolySkySrvType.TradeServer);
                m_oMessageClient.Subscibe(szSubscribe);
                szSubscribe = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageConstant.Cmd_TradeMember_Refresh, (int)enHolySkySrvType.TradeServer);
                m_oMessageClient.Subscibe(szSubscribe);


                // The order matters: InitView builds the column template and binds the grid,
                // InitViewData copies that template, and RefreshCloseOrderData only sends the
                // request, so the rows appear later in MsgResponse.
                InitView();
                InitViewData();
                RefreshCloseOrderData(true);
            }
            catch (Exception ex)
            {
                // Any setup failure drops the connection. The grid may then stay partly built, and
                // no request is sent.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the grid's columns, headers, widths, sorting and alignment from the template
        /// table, so every later DataSource swap reuses these configured columns.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closeordernumber);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_holdprice);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closeprice);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closepl);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_charge);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_deferred);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_operatetype);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_closetime);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_limitordernumber);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_orderoperator);
                // Binding the template makes the grid generate one column per table column, named
                // after the MyKeys constants. The Columns[...] lookups below depend on those
                // names.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.CloseOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.CloseOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].HeaderText = "调期单号";
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.CloseOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.CloseOrder_qty].HeaderText = "调期数量";
                view_main.Columns[MyKeys.CloseOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.CloseOrder_holdprice].HeaderText = "持货价";
                view_main.Columns[MyKeys.CloseOrder_closeprice].HeaderText = "调期价";
                view_main.Columns[MyKeys.CloseOrder_closepl].HeaderText = "调期盈亏";
                view_main.Columns[MyKeys.CloseOrder_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.CloseOrder_deferred].HeaderText = "调期费";
                view_main.Columns[MyKeys.CloseOrder_operatetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.CloseOrder_opentime].HeaderText = "订立时间";
                view_main.Columns[MyKeys.CloseOrder_closetime].HeaderText = "调期时间";
                view_main.Columns[MyKeys.CloseOrder_orderoperator].HeaderText = "操作人";

                view_main.Columns[MyKeys.CloseOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.CloseOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.CloseOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_bsflag].MinimumWidth = 80;
                view_main.Columns[MyKeys.CloseOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.CloseOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_holdprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_holdprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_closeprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closeprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_closepl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closepl].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_charge].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_deferred].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_deferred].MinimumWidth = 100;
                view_main.Columns[MyKeys.CloseOrder_operatetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_operatetype].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_opentime].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_closetime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_closetime].MinimumWidth = 140;
                // Only the last column uses Fill, so it takes up any leftover width. Every other
                // column sizes to its displayed cells but never below its MinimumWidth.
                view_main.Columns[MyKeys.CloseOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].MinimumWidth = 140;

                // The contract id and the contract-name column stay bound but hidden. The visible
                // product-name column shows the source's other name.
                view_main.Columns[MyKeys.CloseOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.CloseOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_contractname].Tag = 0;

                // With Programmatic sort mode, clicking a header does not sort by itself; any
                // sorting has to be done in code.
                view_main.Columns[MyKeys.CloseOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closeprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closepl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_deferred].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_operatetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_closetime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.CloseOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_closeprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_closepl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_deferred].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.CloseOrder_operatetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_closetime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //view_main对列头的右键绑定
                new HSDataGridViewColumnSelector(view_main);
                // With AutoGenerateColumns off, InitViewData can rebind the grid to a new table
                // without its columns being regenerated, so the headers, widths and styles set
                // above are kept.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds all display rows from DataTable_Source into a new copy of the template and
        /// swaps it in as the grid's DataSource. Any exception while converting a row aborts the
        /// whole rebuild, is logged, and leaves the previous rows on screen.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" matches every row, so all source rows are converted, in their
                // stored order.
                DataRow[] adrSource = DataTable_Source.Select("1=1");
                if (adrSource != null)
                {
                    // Copying the template and clearing it gives an empty table with the view
                    // schema. m_dtViewTable itself is never filled.
                    DataTable dtTable = m_dtViewTable.Copy();
                    dtTable.Rows.Clear();
                    int iRow = 1;
                    foreach (DataRow drSource in adrSource)
                    {
                        DataRow drView = dtTable.NewRow();
                        drView[MyKeys.CloseOrder_contractid] = drSource[MyKeys.CloseOrder_contractid];
                        drView[MyKeys.CloseOrder_limitordernumber] = drSource[MyKeys.CloseOrder_limitordernumber];
                        drView[MyKeys.CloseOrder_closeordernumber] = drSource[MyKeys.CloseOrder_closeordernumber];
                        drView[MyKeys.CloseOrder_holdordernumber] = drSource[MyKeys.CloseOrder_holdordernumber];
                        drView[MyKeys.CloseOrder_othername] = drSource[MyKeys.CloseOrder_othername];

                        // n2 formats with two decimals and group separators in the current
                        // culture; for example 1234.5 shows as "1,234.50" under an en-US culture.
                        // A DBNull or non-numeric value throws here and aborts the rebuild.
                        drView[MyKeys.CloseOrder_closepl] = Convert.ToDecimal(drSource[MyKeys.CloseOrder_closepl]).ToString("n2");
                        drView[MyKeys.CloseOrder_charge] = Convert.ToDecimal(drSource[MyKeys.CloseOrder_charge]).ToString("n2");
                        drView[MyKeys.CloseOrder_deferred] = Convert.ToDecimal(drSource[MyKeys.CloseOrder_deferred]).ToString("n2");
                        drView[MyKeys.CloseOrder_opentime] = drSource[MyKeys.CloseOrder_opentime];
                        drView[MyKeys.CloseOrder_closetime] = drSource[MyKeys.CloseOrder_closetime];
                        drView[MyKeys.CloseOrder_orderoperator] = drSource[MyKeys.CloseOrder_orderoperator];

                        // int.TryParse writes 0 to its out value on failure, so an unparsable
                        // operate type becomes 0, not the initial 1. The same applies to the
                        // buy/sell flag and the contract id below.
                        int iOperateType = 1;
                        int.TryParse(drSource[MyKeys.CloseOrder_operatetype].ToString(), out iOperateType);
                        // A known type shows its text from dir_OrderOperateType, and an unknown
                        // one shows the raw number.
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(iOperateType))
                        {
                            drView[MyKeys.CloseOrder_operatetype] = GlobalInfo.dir_OrderOperateType[iOperateType];
                            if (iOperateType == (int)enOrderOperateType.SysMatchTrade)//如果撮合交易，则操作人显示为市场-撮合系统
                            {
                                // For system match trades, the operator column shows the text
                                // registered for the System operate type in place of the operator
                                // from the row.
                                drView[MyKeys.CloseOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[(int)enOrderOperateType.System];
                            }
                        }
                        else
                        {
                            drView[MyKeys.CloseOrder_operatetype] = iOperateType;
                        }
                        // The parsed flag is kept after the lookup because FormatQtyByBuyOrSell
                        // below needs the numeric value, not the display text.
                        int iBuyOrSell = 1;
                        int.TryParse(drSource[MyKeys.CloseOrder_bsflag].ToString(), out iBuyOrSell);
                        if (GlobalInfo.dir_BSType.ContainsKey(iBuyOrSell))
                        {
                            drView[MyKeys.CloseOrder_bsflag] = GlobalInfo.dir_BSType[iBuyOrSell];
                        }
                        else
                        {
                            drView[MyKeys.CloseOrder_bsflag] = iBuyOrSell;
                        }

                        int iContractID = -1;
                        int.TryParse(drSource[MyKeys.CloseOrder_contractid].ToString(), out iContractID);
                        // A known contract supplies its name and its own price and quantity
                        // formatting. An unknown id falls through to the raw-value branch.
                        ContractInfo oContract = GlobalInfo.g_oContractList.GetLock(iContractID);
                        if (oContract != null)
                        {
                            drView[MyKeys.CloseOrder_contractname] = oContract.m_szName;
                            decimal dOpenPrice = 0;
                            decimal.TryParse(drSource[MyKeys.CloseOrder_openprice].ToString(), out dOpenPrice);
                            drView[MyKeys.CloseOrder_openprice] = oContract.FormatPrice(dOpenPrice);
                            decimal dHoldPrice = 0;
                            decimal.TryParse(drSource[MyKeys.CloseOrder_holdprice].ToString(), out dHoldPrice);
                            drView[MyKeys.CloseOrder_holdprice] = oContract.FormatPrice(dHoldPrice);

                            decimal dClosePrice = 0;
                            decimal.TryParse(drSource[MyKeys.CloseOrder_closeprice].ToString(), out dClosePrice);
                            drView[MyKeys.CloseOrder_closeprice] = oContract.FormatPrice(dClosePrice);

                            decimal dClosePL = 0;
                            // The parsed number here is the close quantity. It is formatted by the
                            // contract first and then by GlobalInfo.FormatQtyByBuyOrSell using the
                            // buy/sell flag.
                            decimal.TryParse(drSource[MyKeys.CloseOrder_qty].ToString(), out dClosePL);
                            drView[MyKeys.CloseOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, oContract.FormatQty(dClosePL));
                        }
                        else
                        {
                            // Without contract data, the hidden name column holds the parsed id (0
                            // if it didn't parse), and prices and quantity are copied unformatted
                            // except for the buy/sell quantity formatting.
                            drView[MyKeys.CloseOrder_contractname] = iContractID;
                            drView[MyKeys.CloseOrder_openprice] = drSource[MyKeys.CloseOrder_openprice];
                            drView[MyKeys.CloseOrder_holdprice] = drSource[MyKeys.CloseOrder_holdprice];
                            drView[MyKeys.CloseOrder_closeprice] = drSource[MyKeys.CloseOrder_closeprice];
                            drView[MyKeys.CloseOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(iBuyOrSell, drSource[MyKeys.CloseOrder_qty].ToString());
                        }

                        dtTable.Rows.Add(drView);
                        iRow++;
                    }
                    // Replaces the grid's rows in one step; earlier selection and scroll position
                    // are not carried over by this code.
                    view_main.DataSource = dtTable;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Sends a get-my-close-orders request for the logged-in trader's id to the business
        /// service. The call returns at once; the rows arrive later through MsgResponse.
        /// </summary>
        private void RefreshCloseOrderData(bool showwait)
        {
            try
            {
                HSMessageStruct msgs = new HSMessageStruct();
                // The sign combines the command id, the request type and GlobalInfo.g_iMsgQuantity
                // through GlobalInfo.g_MsgFormat. The reply is matched in MsgResponse by MsgId,
                // not by this sign.
                msgs.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)HSMessageConstant.Cmd_TradeMember_GetMyCloseOrder, (int)enMsgType.Requst, GlobalInfo.g_iMsgQuantity);
                msgs.Sender = m_szIdentity;
                msgs.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dictReq = new Dictionary<string, object>();
                dictReq.Add(MyKeys.CloseOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                msgs.Content = dictReq;
                // The message is sent to the receiver set above, and msgs.oMessageDocument is
                // passed as its content.
                m_oMessageClient.Notify(msgs.Receiver, msgs.oMessageDocument);
                // The spinner is shown only after Notify returns, so a send that throws never
                // shows it. Once shown, it is hidden only when a message with the get-close-order
                // id arrives. It docks over the whole client area, and because it was added to
                // Controls first it covers the grid while active.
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
                // Compares the item's Name, so renaming menuitem_refresh in the designer would
                // silently disable the refresh action.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    RefreshCloseOrderData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //新增右键绑定
        private void view_main_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Every mouse down sets the grid's cursor back to the arrow.
                view_main.Cursor = Cursors.Arrow;

                // The context menu is swapped before it opens: a right click on a column header or
                // the top-left corner clears it, so the refresh menu is not shown there. A right
                // click anywhere else puts it back.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    System.Windows.Forms.DataGridView.HitTestInfo hit = view_main.HitTest(e.X, e.Y);
                    if (hit.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader ||
                        hit.Type == System.Windows.Forms.DataGridViewHitTestType.TopLeftHeader)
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
                // Draws each row's number into the row header after the row is painted, using the
                // header's fore colour and the column-header font.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iRowNumber = 0;
                    // Numbers count down from the top. With 5 rows, row index 0 shows 5 and index
                    // 4 shows 1, so the last row is always 1. This holds because
                    // AllowUserToAddRows is off and RowCount has no blank new row.
                    iRowNumber = view_main.RowCount - e.RowIndex;
                    string strRowNumber = iRowNumber.ToString();
                    // Text is offset 10 pixels right and 5 down from the row's corner, inside the
                    // 40-pixel-wide, non-resizable row header.
                    e.Graphics.DrawString(strRowNumber, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Turns on double buffering for the form so that painting is done off-screen.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView.DoubleBuffered is protected, so reflection is used to set it on the
            // grid. This cuts flicker when rows are rebuilt and row numbers redrawn.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);
            // The icon key must exist in Program.g_Picture; its lookup behaviour is not handled
            // here.
            this.Icon = Program.g_Picture.GetIcon("fico_closeorder");
            SetGridViewStytle();
        }

        /// <summary>
        /// Applies the shared grid skin and the account's cell font, and overrides some designer
        /// settings. For example, the header height mode changes from AutoSize to DisableResizing.
        /// </summary>
        private void SetGridViewStytle()
        {
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;//表格数据区中未被单元格填充部分显示的颜色
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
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
        /// 消息响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // A message whose Annex is not an HSMessageStruct yields null here. MsgResponse
                // then fails on msg.MsgId, and the exception is caught and logged there.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse oMessageHandler = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // The client event may come from a non-UI thread, so handling is queued to the
                // form's thread. Messages arriving before the handle exists are dropped, and
                // BeginInvoke does not wait for MsgResponse to finish.
                if (this.IsHandleCreated)
                    this.BeginInvoke(oMessageHandler, new object[] { msg });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread and dispatches by MsgId. Raise broadcasts trigger a request with
        /// no spinner, and the request's response replaces the data and rebuilds the grid.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)HSMessageConstant.Cmd_Trade_LimitOrderTradeC2B:
                        {
                            if (msg.MsgType == enHSMessageType.Raise)
                            {
                                LimitOrderTradeInfo oRaiseInfo = msg.Content as LimitOrderTradeInfo;
                                // Only a Raise carrying LimitOrderTradeInfo with m_iOpenCloseFlag
                                // equal to 2 triggers a refresh, and only while
                                // GlobalInfo.g_bIsSystemDealUpdateHold is set.
                                if (oRaiseInfo != null && oRaiseInfo.m_iOpenCloseFlag == 2 && GlobalInfo.g_bIsSystemDealUpdateHold)
                                {
                                    RefreshCloseOrderData(false);
                                }
                            }
                            break;
                        }
                    case (int)HSMessageConstant.Cmd_TradeMember_GetMyCloseOrder:
                        {
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                // A response whose content is not a DataTable keeps the current
                                // rows, but the spinner below is still hidden.
                                DataTable dtCloseOrder = msg.Content as DataTable;
                                if (dtCloseOrder != null)
                                {
                                    DataTable_Source = dtCloseOrder;
                                    InitViewData();
                                }
                            }
                            // The spinner is cleared for any message with this id, Response or
                            // not, which ends the wait started by RefreshCloseOrderData(true).
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                            break;
                        }
                    // Both hold refresh and member refresh share one handler, and only their Raise
                    // messages cause a request.
                    case (int)HSMessageConstant.Cmd_Trade_HoldRefreshC2B:
                    case (int)HSMessageConstant.Cmd_TradeMember_Refresh:
                        {
                            if (msg.MsgType == enHSMessageType.Raise)
                            {
                                RefreshCloseOrderData(false);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 绘制盈亏值颜色
        /// <summary>
        /// Colours the close profit/loss column by sign. Red is used for a gain, green for a loss
        /// and black for zero, and the same colour applies to selected cells so the sign stays
        /// visible.
        /// </summary>
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                decimal dClosePL = 0;
                // The cell holds text formatted with n2. decimal.TryParse accepts the group
                // separators, so "-1,234.50" parses to -1234.50 and turns green. Text that does
                // not parse keeps the default style.
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dClosePL))
                {
                    if (dClosePL < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (dClosePL > 0)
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
        #endregion

        /// <summary>
        /// Draws GlobalInfo.g_iconGridViewLayOut in the top-left header corner on every grid paint,
        /// if that icon is set.
        /// </summary>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    // The x position is half the row-header width minus 9. With the designer's
                    // 40-pixel header, the icon starts at x = 11 and y = 3.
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

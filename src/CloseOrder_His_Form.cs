/*
 * Shows historical close-order records for a chosen date range in a docked grid window. The search
 * button checks the range, sends a request through an HSMessageClient and disables the form. The
 * reply comes in on the client's event and Message_MessageReceived passes it to the UI thread.
 * There MsgResponse re-enables the form and hands the returned table to InitViewData, which turns
 * each raw row into display text, translates the operate-type and buy/sell codes through
 * GlobalInfo lookups, and sums four columns into the footer. The Load handler sets the client
 * identity and connects it, so it must run before any search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DockForm = WeifenLuo.WinFormsUI.Docking;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.message;
using HolyskyComm.tool;

namespace MemberClient
{
    public class CloseOrder_His_Form : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Signature of ExportToExcel_CSV, so the export can be started with BeginInvoke and
        /// finished with EndInvoke in ExportToExcel_CSV_CallBack; the bool is the export result.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);

        /// <summary>
        /// Signature of ExportToExcel_CSV_End, used to carry the export result from the background
        /// callback back to the UI thread.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        /// <summary>
        /// Backing store for DataTable_Source: the table from the last successful reply, or null
        /// once a new search starts.
        /// </summary>
        private DataTable m_dtDataTable;

        private IContainer components = null;

        private HSLoadingCircle ntLoadingCircle;

        private DataGridView view_main;

        private Panel p_main;

        private Panel p_head;

        private Button b_search;

        private Label l_endtime;

        private Button b_save_csv;

        private DateTimePicker dtp_endtime;

        private DateTimePicker dtp_begintime;

        private Label l_begintime;

        private Panel p_bottom;

        private Label l_total_desc;

        /// <summary>
        /// Never returns null. When the stored table is null or has no columns, the getter builds
        /// and keeps a fresh empty table with the twenty raw columns, so InitViewData can index
        /// every column even when the reply carried no table.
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
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_tradedate);
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_closeordernumber);
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_limitordernumber);
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_holdordernumber);
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_did);
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_contractid);
                m_dtDataTable.Columns.Add(MyKeys.CloseOrder_contractname);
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
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// One client per form instance; it is connected in the Load handler and disposed on close
        /// or when setup fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// Built in the Load handler from the form's text form and its window handle, so two open
        /// instances get different values; sent as the Sender of each request.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// Empty table holding the display schema. InitView binds it first, InitViewData copies its
        /// columns, and a new search rebinds it to blank the grid while the reply is pending.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Passed as the time argument of every export.
        /// </summary>
        private string m_szSearchTime = "";

        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();

        /// <summary>
        /// InitializeComponent must come first because SetFormStyle reaches into the grid and
        /// header panel it creates.
        /// </summary>
        public CloseOrder_His_Form()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// Disposes the message client that the Load handler connected.
        /// </summary>
        private void CloseOrder_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Sets up messaging before the grid: the identity is assigned and the handler attached
        /// before Connect, so the client has both in place once connected.
        /// </summary>
        private void CloseOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if it does not exist yet; the result is
                // the form's text, an underscore and the handle number.
                m_szIdentity = string.Concat(ToString(), "_", Handle.ToString());
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Both pickers start on the same day, the day before today, which is a range the
                // search checks accept.
                dtp_begintime.Value = DateTime.Now.AddDays(-1.0);
                dtp_endtime.Value = DateTime.Now.AddDays(-1.0);
                InitView();
            }
            catch (Exception ex)
            {
                // Any failure during setup disposes the client and logs the error; no message box
                // is shown.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the empty display table and binds it so the grid generates one column per field,
        /// then sets each column's header, width, visibility, sort mode and alignment by name. The
        /// column order here, not the raw table's order, gives the grid its first column order.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.CloseOrder_tradedate);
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
                // Binding generates the columns that every lookup below indexes by name, so it
                // must come before them; a name missing from the table would throw and skip the
                // rest of the setup into the catch.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.CloseOrder_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.CloseOrder_contractname].HeaderText = "商品名称";
                // Both name columns get the same header, but contract name is hidden below, so
                // only othername shows it.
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
                view_main.Columns[MyKeys.CloseOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.CloseOrder_tradedate].MinimumWidth = 100;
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
                // Fill makes the operator column take whatever width the cell-sized columns leave
                // over.
                view_main.Columns[MyKeys.CloseOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.CloseOrder_orderoperator].MinimumWidth = 140;
                view_main.Columns[MyKeys.CloseOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.CloseOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.CloseOrder_tradedate].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.CloseOrder_contractname].Tag = 0;
                // Programmatic mode stops header clicks from sorting on their own; rows reorder
                // only when code calls Sort.
                view_main.Columns[MyKeys.CloseOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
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
                view_main.Columns[MyKeys.CloseOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_limitordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_closeordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.CloseOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Quantity, price and money columns are right-aligned; the others are centred.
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
                // The selector is constructed with the grid and not kept in a field.
                new HSDataGridViewColumnSelector(view_main);
                // Turning automatic generation off after the first bind keeps these configured
                // columns when InitViewData later binds a new table with the same column names.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds the grid from DataTable_Source. Each raw row becomes a display row in a copy of
        /// the view schema, money fields become two-decimal text and codes become labels. Quantity,
        /// P/L, charge and deferred amounts are summed for the footer. If any row throws, for
        /// example on a value Convert.ToDecimal cannot read, the catch logs it and the grid and
        /// footer keep what they showed before.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter 1=1 matches every row, so this is all rows in table order; an empty
                // source gives an empty grid and zero totals.
                DataRow[] rows = DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    // Copy takes rows as well as schema, and Clear leaves just the schema;
                    // m_dtViewTable itself is never filled.
                    DataTable dataTable = m_dtViewTable.Copy();
                    dataTable.Rows.Clear();
                    decimal qtyTotal = default(decimal);
                    decimal closePlTotal = default(decimal);
                    decimal chargeTotal = default(decimal);
                    decimal deferredTotal = default(decimal);
                    foreach (DataRow dataRow in rows)
                    {
                        DataRow viewRow = dataTable.NewRow();
                        viewRow[MyKeys.CloseOrder_tradedate] = dataRow[MyKeys.CloseOrder_tradedate];
                        viewRow[MyKeys.CloseOrder_contractid] = dataRow[MyKeys.CloseOrder_contractid];
                        viewRow[MyKeys.CloseOrder_closeordernumber] = dataRow[MyKeys.CloseOrder_closeordernumber];
                        viewRow[MyKeys.CloseOrder_limitordernumber] = dataRow[MyKeys.CloseOrder_limitordernumber];
                        viewRow[MyKeys.CloseOrder_holdordernumber] = dataRow[MyKeys.CloseOrder_holdordernumber];
                        viewRow[MyKeys.CloseOrder_othername] = dataRow[MyKeys.CloseOrder_othername];
                        // The n2 format rounds to two places and adds group separators under the
                        // current culture, e.g. 1234.5 becomes 1,234.50. CellFormatting later
                        // parses this text back to pick a colour.
                        viewRow[MyKeys.CloseOrder_closepl] = Convert.ToDecimal(dataRow[MyKeys.CloseOrder_closepl]).ToString("n2");
                        viewRow[MyKeys.CloseOrder_charge] = Convert.ToDecimal(dataRow[MyKeys.CloseOrder_charge]).ToString("n2");
                        viewRow[MyKeys.CloseOrder_deferred] = Convert.ToDecimal(dataRow[MyKeys.CloseOrder_deferred]).ToString("n2");
                        viewRow[MyKeys.CloseOrder_opentime] = dataRow[MyKeys.CloseOrder_opentime];
                        viewRow[MyKeys.CloseOrder_closetime] = dataRow[MyKeys.CloseOrder_closetime];
                        viewRow[MyKeys.CloseOrder_orderoperator] = dataRow[MyKeys.CloseOrder_orderoperator];
                        int operateType = 1;
                        // If the text does not parse, TryParse sets operateType to 0, replacing the 1.
                        // That 0 then goes through the lookup or is shown as is.
                        int.TryParse(dataRow[MyKeys.CloseOrder_operatetype].ToString(), out operateType);
                        // A known code shows its label. An unknown one, including the 0 left by a
                        // failed parse, is written as the bare number.
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(operateType))
                        {
                            viewRow[MyKeys.CloseOrder_operatetype] = GlobalInfo.dir_OrderOperateType[operateType];
                            // For code 6 the operator column is overwritten with the label stored
                            // under key 5 of the same lookup, replacing the operator value copied
                            // above.
                            if (operateType == 6)
                            {
                                viewRow[MyKeys.CloseOrder_orderoperator] = GlobalInfo.dir_OrderOperateType[5];
                            }
                        }
                        else
                        {
                            viewRow[MyKeys.CloseOrder_operatetype] = operateType;
                        }
                        // Same pattern as the operate type: a failed parse leaves 0, which is
                        // looked up or shown as is. The parsed value also drives the quantity
                        // formatting below.
                        int bsFlag = 1;
                        int.TryParse(dataRow[MyKeys.CloseOrder_bsflag].ToString(), out bsFlag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsFlag))
                        {
                            viewRow[MyKeys.CloseOrder_bsflag] = GlobalInfo.dir_BSType[bsFlag];
                        }
                        else
                        {
                            viewRow[MyKeys.CloseOrder_bsflag] = bsFlag;
                        }
                        viewRow[MyKeys.CloseOrder_contractname] = dataRow[MyKeys.CloseOrder_contractname];
                        viewRow[MyKeys.CloseOrder_openprice] = dataRow[MyKeys.CloseOrder_openprice];
                        viewRow[MyKeys.CloseOrder_holdprice] = dataRow[MyKeys.CloseOrder_holdprice];
                        viewRow[MyKeys.CloseOrder_closeprice] = dataRow[MyKeys.CloseOrder_closeprice];
                        // The shown quantity is formatted from the parsed buy/sell code, while the
                        // total below adds the raw quantity text, so the footer sum comes from the
                        // server values and not from the shown strings.
                        viewRow[MyKeys.CloseOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(bsFlag, dataRow[MyKeys.CloseOrder_qty].ToString());
                        // Totals use the unrounded raw values. P/L values 1.006 and 2.004 show as
                        // 1.01 and 2.00, but they add up to 3.010 in the footer.
                        qtyTotal += Convert.ToDecimal(dataRow[MyKeys.CloseOrder_qty].ToString());
                        closePlTotal += Convert.ToDecimal(dataRow[MyKeys.CloseOrder_closepl].ToString());
                        chargeTotal += Convert.ToDecimal(dataRow[MyKeys.CloseOrder_charge].ToString());
                        deferredTotal += Convert.ToDecimal(dataRow[MyKeys.CloseOrder_deferred].ToString());
                        dataTable.Rows.Add(viewRow);
                    }
                    // Binding the filled table replaces the empty placeholder; the existing
                    // columns are reused by name.
                    view_main.DataSource = dataTable;
                    // The footer uses the default decimal text, not n2, so it shows as many
                    // decimals as the raw values carry.
                    l_total_desc.Text = string.Format("汇总:  调期数量:{0},  调期盈亏:{1}   手续费:{2}   调期费:{3}", qtyTotal, closePlTotal, chargeTotal, deferredTotal);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Resets the cursor on every press. A right press on a column header or the top-left
        /// corner sets the grid's ContextMenuStrip to null, and nothing in this form restores it.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTestInfo = view_main.HitTest(e.X, e.Y);
                    if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader || hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Draws the 1-based row number in the row header, 10 pixels right and 5 down from the
        /// row's corner, using the header font and the row header text colour. The brush is
        /// disposed after each row.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    string s = (e.RowIndex + 1).ToString();
                    e.Graphics.DrawString(s, view_main.ColumnHeadersDefaultCellStyle.Font, brush, (float)(e.RowBounds.Location.X + 10), (float)(e.RowBounds.Location.Y + 5));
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

        /// <summary>
        /// Turns on double buffering for the form, and for the grid and header panel as well. Those
        /// two need reflection because DoubleBuffered is not public on them. This cuts flicker
        /// while rows repaint; the method then sets the icon and applies the grid skin.
        /// </summary>
        public void SetFormStyle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_head, true, null);
            Icon = Program.g_Picture.GetIcon("fico_closeorder_his");
            SetGridViewStytle();
        }

        /// <summary>
        /// Skin colours and the account's cell font from GlobalInfo override the designer's grid
        /// settings. Header height resizing is turned off here, although the designer set it to
        /// AutoSize.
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

        /// <summary>
        /// Raised by the message client, which may not be on the UI thread, so the message is
        /// handed to MsgResponse through BeginInvoke. When the form has no window handle, the
        /// message is dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HolyskyComm.library.HSMessageStruct hSMessageStruct = e.Message.Annex as HolyskyComm.library.HSMessageStruct;
                GlobalInfo.Del_MessageResponse method = MsgResponse;
                if (IsHandleCreated)
                {
                    BeginInvoke(method, hSMessageStruct);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Only number 11016, the same number the search request's sign is
        /// built with, is handled; any other MsgId falls through the switch untouched.
        /// </summary>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 11016:
                        {
                            // The form is re-enabled before the result is checked, so the spinner
                            // stops on success and on failure alike.
                            SetControlEnable(true);
                            if (msg.MsgType == HolyskyComm.library.enHSMessageType.OK)
                            {
                                // A Content that is not a DataTable stores null; the getter then
                                // supplies the empty schema, so the grid shows no rows and zero
                                // totals.
                                DataTable_Source = (msg.Content as DataTable);
                                InitViewData();
                            }
                            else
                            {
                                // Default text, kept when the reply's Content is not an ErrMsg.
                                string text = "查询失败,未知异常!";
                                ErrMsg errMsg = msg.Content as ErrMsg;
                                if (errMsg != null)
                                {
                                    text = errMsg.FormatErrMessage;
                                }
                                MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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

        /// <summary>
        /// Colours the P/L column by the sign of its shown text: negative green, positive red, zero
        /// black, in both normal and selected state. Text that does not parse, such as an empty
        /// cell, keeps the default colour. decimal.TryParse's default style accepts the group
        /// separators that the n2 format added.
        /// </summary>
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.CloseOrder_closepl))
            {
                decimal closePl = default(decimal);
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out closePl))
                {
                    if (closePl < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (closePl > 0)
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

        /// <summary>
        /// Checks the picked range, then sends the request and blanks the grid; MsgResponse handles
        /// the reply. Only dates are compared: begin day 10 with end day 41 passes because 10 + 31
        /// is not below 41, while end day 42 is refused.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (dtp_begintime.Value.Date.AddDays(31.0) < dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "查询时间段不能大于31天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    HolyskyComm.library.HSMessageStruct hSMessageStruct = new HolyskyComm.library.HSMessageStruct();
                    // The number 11016 here is the one MsgResponse switches on.
                    hSMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, 11016, 1, GlobalInfo.g_iMsgQuantity);
                    hSMessageStruct.Sender = m_szIdentity;
                    hSMessageStruct.Receiver = Program.g_BizComm.ServiceIdentity;
                    DateTime value = dtp_begintime.Value;
                    // The end sent is the day after the picked end date, and both dates go out as
                    // yyyy-MM-dd with the time dropped; picking days 10 to 12 sends day 10 and day
                    // 13.
                    DateTime dateTime = dtp_endtime.Value.AddDays(1.0);
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    // The request carries the logged-in trader's m_lDid value and the two date
                    // strings.
                    dictionary.Add(MyKeys.CloseOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                    dictionary.Add(MyKeys.CloseOrder_req_begintime_his, value.ToString("yyyy-MM-dd"));
                    dictionary.Add(MyKeys.CloseOrder_req_endtime_his, dateTime.ToString("yyyy-MM-dd"));
                    hSMessageStruct.Content = dictionary;
                    m_oMessageClient.Notify(hSMessageStruct.Receiver, hSMessageStruct.oMessageDocument);
                    // Disabling comes after Notify, so if the send throws, the catch logs it and
                    // the form stays usable.
                    SetControlEnable(false);
                    // Clearing the source and rebinding the empty view table blanks the grid, and
                    // the footer is reset to its bare caption while the reply is pending.
                    DataTable_Source = null;
                    view_main.DataSource = m_dtViewTable;
                    l_total_desc.Text = "汇总";
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Passing true enables the header panel and grid and hides and stops the spinner; false
        /// does the reverse. The spinner was added to the same panel before the grid, so it sits in
        /// front of the grid and covers it while shown.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            // Focus goes to the grid in both states.
            view_main.Select();
        }

        /// <summary>
        /// Draws the layout icon in the top-left header cell; with the 40-pixel row header it lands
        /// at x = 40 / 2 - 9 = 11, y = 3.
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
        /// Runs on a background thread through BeginInvoke. The map pairs column names with the
        /// same captions the grid headers use, and it leaves out contract id and contract name,
        /// which the grid hides. Any exception is logged and the result stays false.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool result = false;
            try
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(MyKeys.CloseOrder_tradedate, "结算日期");
                dictionary.Add(MyKeys.CloseOrder_othername, "商品名称");
                dictionary.Add(MyKeys.CloseOrder_closeordernumber, "调期单号");
                dictionary.Add(MyKeys.CloseOrder_limitordernumber, "委托单号");
                dictionary.Add(MyKeys.CloseOrder_holdordernumber, "持货单号");
                dictionary.Add(MyKeys.CloseOrder_bsflag, "买/卖");
                dictionary.Add(MyKeys.CloseOrder_qty, "调期数量");
                dictionary.Add(MyKeys.CloseOrder_openprice, "订立价");
                dictionary.Add(MyKeys.CloseOrder_holdprice, "持货价");
                dictionary.Add(MyKeys.CloseOrder_closeprice, "调期价");
                dictionary.Add(MyKeys.CloseOrder_closepl, "调期盈亏");
                dictionary.Add(MyKeys.CloseOrder_charge, "手续费");
                dictionary.Add(MyKeys.CloseOrder_deferred, "调期费");
                dictionary.Add(MyKeys.CloseOrder_operatetype, "成交类型");
                dictionary.Add(MyKeys.CloseOrder_opentime, "订立时间");
                dictionary.Add(MyKeys.CloseOrder_closetime, "调期时间");
                dictionary.Add(MyKeys.CloseOrder_orderoperator, "操作人");
                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dictionary);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }

        /// <summary>
        /// Runs when the background export ends. EndInvoke on the delegate passed as state returns
        /// its bool, and BeginInvoke carries that result to the UI thread for
        /// ExportToExcel_CSV_End.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle obj = (del_ExportToExcle)async.AsyncState;
            bool result = obj.EndInvoke(async);
            BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), result);
        }

        /// <summary>
        /// Restores the export button that the click handler disabled and greyed, then reports
        /// success or failure.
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
                MessageBox.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Exports only when the grid is bound to a table with rows, so nothing happens before the
        /// first reply or after an empty one. The button stays disabled until
        /// ExportToExcel_CSV_End, so a second export cannot start while one runs.
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the display table, so what is handed to the export holds the n2 money
                // text and translated codes rather than the raw reply values.
                DataTable dataTable = view_main.DataSource as DataTable;
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "csv file|*.csv";
                        saveFileDialog.FilterIndex = 0;
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            string fileName = saveFileDialog.FileName;
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle del_ExportToExcle = ExportToExcel_CSV;
                            // The table is copied so the background work does not share the grid's
                            // bound table, and the delegate itself is passed as the async state so
                            // the callback can call EndInvoke on it.
                            del_ExportToExcle.BeginInvoke(fileName, m_szSearchTime, dataTable.Copy(), ExportToExcel_CSV_CallBack, del_ExportToExcle);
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
        /// Designer-style disposal of the components container; the message client is disposed
        /// separately in the closing handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header panel with the date pickers and buttons on top, a footer
        /// label at the bottom, and a middle panel holding the spinner in front of the grid. It
        /// also wires the grid, button and form event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_main = new System.Windows.Forms.Panel();
            this.p_head = new System.Windows.Forms.Panel();
            this.l_begintime = new System.Windows.Forms.Label();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.b_save_csv = new System.Windows.Forms.Button();
            this.b_search = new System.Windows.Forms.Button();
            this.l_endtime = new System.Windows.Forms.Label();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_total_desc = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_main.SuspendLayout();
            this.p_head.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(835, 256);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 5;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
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
            this.view_main.Location = new System.Drawing.Point(0, 0);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(835, 256);
            this.view_main.TabIndex = 4;
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 40);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(835, 256);
            this.p_main.TabIndex = 6;
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.l_begintime);
            this.p_head.Controls.Add(this.dtp_endtime);
            this.p_head.Controls.Add(this.dtp_begintime);
            this.p_head.Controls.Add(this.b_save_csv);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Controls.Add(this.l_endtime);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(835, 40);
            this.p_head.TabIndex = 11;
            // 
            // l_begintime
            // 
            this.l_begintime.AutoSize = true;
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(28, 9);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(53, 12);
            this.l_begintime.TabIndex = 12;
            this.l_begintime.Text = "开始日期";
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(305, 9);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(124, 21);
            this.dtp_endtime.TabIndex = 11;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(87, 9);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 10;
            // 
            // b_save_csv
            // 
            this.b_save_csv.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_save_csv.Location = new System.Drawing.Point(617, 6);
            this.b_save_csv.Name = "b_save_csv";
            this.b_save_csv.Size = new System.Drawing.Size(80, 27);
            this.b_save_csv.TabIndex = 9;
            this.b_save_csv.Text = "导出";
            this.b_save_csv.UseVisualStyleBackColor = true;
            this.b_save_csv.Click += new System.EventHandler(this.b_save_csv_Click);
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(515, 6);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 27);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // l_endtime
            // 
            this.l_endtime.AutoSize = true;
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(246, 9);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(53, 12);
            this.l_endtime.TabIndex = 2;
            this.l_endtime.Text = "结束日期";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_total_desc);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 296);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(835, 30);
            this.p_bottom.TabIndex = 12;
            // 
            // l_total_desc
            // 
            this.l_total_desc.AutoSize = true;
            this.l_total_desc.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_total_desc.Location = new System.Drawing.Point(12, 11);
            this.l_total_desc.Name = "l_total_desc";
            this.l_total_desc.Size = new System.Drawing.Size(31, 12);
            this.l_total_desc.TabIndex = 0;
            this.l_total_desc.Text = "汇总";
            // 
            // CloseOrder_His_Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(835, 326);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.Controls.Add(this.p_bottom);
            this.DockAreas = ((DockForm.DockAreas)((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight | DockForm.DockAreas.DockTop | DockForm.DockAreas.DockBottom | DockForm.DockAreas.Document)));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "CloseOrder_His_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "历史调期单";
            this.Text = "历史调期单";
            this.Load += new System.EventHandler(this.CloseOrder_His_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloseOrder_His_Form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_main.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

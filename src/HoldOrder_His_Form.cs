/*
 * Shows a trader's historical hold orders for a chosen date range in a dockable window, totals
 * their settlement profit and loss, and exports the shown rows to CSV. A search click checks the
 * two dates and sends request 11019 through a message client that was connected at load. It then
 * disables the header panel and grid and shows a loading circle. The reply arrives on the client's
 * thread and is marshalled to the UI thread with BeginInvoke. There it is stored as the source
 * table and reshaped row by row into a display table bound to the grid. Paint handlers colour
 * profit and loss, blank zero prices and number the rows. Export writes a copy of the bound table
 * on a background delegate, then returns to the UI thread to re-enable the button and report the
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;

namespace MemberClient
{
	public class HoldOrder_His_Form : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Backing field for DataTable_Source. It is null until a reply is stored or the getter
        /// builds an empty table.
        /// </summary>
        private DataTable m_dtDataTable;
        /// <summary>
        /// The getter returns the stored table only when it exists and has at least one column.
        /// Otherwise it builds and caches a new empty table with the 17 source columns. Assigning
        /// null, or a reply whose Content is not a DataTable (the as cast yields null), therefore
        /// makes the next read return an empty table, and InitViewData then shows zero rows.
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
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_tradedate);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_did);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_contractname);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_othername);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_contractid);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_qty);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_openprice);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_reckonprice);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_opentime);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_holddays);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_remaindays);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_orderoperator);
                m_dtDataTable.Columns.Add(MyKeys.HoldOrder_lttype);
                return m_dtDataTable;
            }

            // Stores the value as given, including null. Any rebuild happens on the next get.
            set { m_dtDataTable = value; }
        }

        /// <summary>
        /// 消息客户端
        /// </summary>
        private readonly HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 客户端身份标识
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// DataGridView 一次性绑定数据源
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 客户选择的时间
        /// </summary>
        private string m_szSearchTime = "";
        /// <summary>
        /// 查询时间选中的交易日
        /// </summary>
        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();


        /// <summary>
        /// Controls are built first because SetFormStyle reaches view_main and p_head through
        /// reflection and needs them to exist.
        /// </summary>
        public HoldOrder_His_Form()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// Disposes the message client that was created with the form.
        /// </summary>
        private void HoldOrder_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        private void HoldOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The identity joins the form's string form with its window handle, so two open
                // instances get different identities. Reading Handle also forces the handle to be
                // created, which Message_MessageReceived checks before it marshals a reply.
                m_szIdentity = this + "_" + Handle;
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so replies are routed here from the
                // moment the connection is up.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Both pickers start on the previous day, so a search made straight away covers
                // that one day.
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);
                // InitView runs last. If anything before it throws, the catch disposes the client
                // and logs the error, and the grid keeps no configured columns.
                InitView();
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitView()
        {
            try
            {
                // The view table has 18 columns: the source columns without did, plus view_bsflag
                // (the buy/sell name) and reckonpl. This column order fixes the grid's initial
                // order.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_view_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_fzqty);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holdprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_reckonprice);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_reckonpl);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_holddays);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_remaindays);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.HoldOrder_orderoperator);
                // Binding while AutoGenerateColumns is still on creates one grid column per table
                // column, named after it. The lookups by MyKeys names below rely on those names.
                view_main.DataSource = m_dtViewTable;
                // contractname and othername get the same header text. contractname is hidden
                // further down, so only othername is shown.
                view_main.Columns[MyKeys.HoldOrder_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.HoldOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.HoldOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.HoldOrder_qty].HeaderText = "持货数量";
                view_main.Columns[MyKeys.HoldOrder_fzqty].HeaderText = "可调期数量";
                view_main.Columns[MyKeys.HoldOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.HoldOrder_holdprice].HeaderText = "持货价";
                view_main.Columns[MyKeys.HoldOrder_reckonprice].HeaderText = "结算价";
                view_main.Columns[MyKeys.HoldOrder_reckonpl].HeaderText = "结算盈亏";
                view_main.Columns[MyKeys.HoldOrder_holddays].HeaderText = "持货/剩余(天数)";
                view_main.Columns[MyKeys.HoldOrder_remaindays].HeaderText = "剩余调期天数";
                view_main.Columns[MyKeys.HoldOrder_opentime].HeaderText = "持货时间";
                view_main.Columns[MyKeys.HoldOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.HoldOrder_lttype].HeaderText = "交易单类型";


                // Columns size to their displayed cells but never drop below the given minimum.
                // orderoperator uses Fill, so it takes whatever width is left.
                view_main.Columns[MyKeys.HoldOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_tradedate].MinimumWidth = 100;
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
                view_main.Columns[MyKeys.HoldOrder_reckonprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_reckonprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.HoldOrder_reckonpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_reckonpl].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_holddays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_holddays].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_remaindays].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_remaindays].MinimumWidth = 120;
                view_main.Columns[MyKeys.HoldOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_opentime].MinimumWidth = 140;
                view_main.Columns[MyKeys.HoldOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.HoldOrder_lttype].MinimumWidth = 140;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].MinimumWidth = 140;

                // Hidden columns: bsflag is shown instead as view_bsflag, remaindays appears
                // inside the holddays text, and contractname's header repeats othername's.
                view_main.Columns[MyKeys.HoldOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.HoldOrder_remaindays].Visible = false;

                // Marks five columns with Tag 0: the four hidden ones plus tradedate.
                view_main.Columns[MyKeys.HoldOrder_tradedate].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_bsflag].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_contractname].Tag = 0;
                view_main.Columns[MyKeys.HoldOrder_remaindays].Tag = 0;

                // Programmatic mode stops a header click from sorting the grid by itself; these
                // columns can only be sorted from code. contractid, bsflag and remaindays keep
                // their default mode.
                view_main.Columns[MyKeys.HoldOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_fzqty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holdprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_reckonprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_reckonpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_holddays].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.HoldOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;


                // Text columns are centred, quantity and price columns are right-aligned, and the
                // order type is left-aligned.
                view_main.Columns[MyKeys.HoldOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_view_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_fzqty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_holdprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_reckonprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_reckonpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.HoldOrder_holddays].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.HoldOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.HoldOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                HSDataGridViewColumnSelector column_selector = new HSDataGridViewColumnSelector(view_main);
                // This is turned off after the first binding. Later DataSource assignments
                // therefore reuse these configured columns instead of adding new ones: the
                // per-reply table in InitViewData, and m_dtViewTable again after a search. That
                // works only because every bound table keeps the same column names.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds the display from DataTable_Source. Each source row becomes one view row with
        /// formatted values, its reckonpl is added to a total, and the finished table replaces the
        /// grid's data source. If an exception occurs, for example a reply table lacking a column
        /// read here, it is logged before the rebinding, so the grid keeps its previous contents.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The always-true filter returns every row, in table order.
                DataRow[] rows = DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    decimal total_reckonpl = 0;
                    // Copy clones the view table's schema, and Rows.Clear drops any copied rows.
                    // m_dtViewTable itself stays empty, so b_search_Click can rebind it to blank
                    // the grid.
                    DataTable view_table = m_dtViewTable.Copy();
                    view_table.Rows.Clear();
                    foreach (DataRow row in rows)
                    {
                        DataRow new_row = view_table.NewRow();
                        new_row[MyKeys.HoldOrder_tradedate] = row[MyKeys.HoldOrder_tradedate];
                        new_row[MyKeys.HoldOrder_contractid] = row[MyKeys.HoldOrder_contractid];
                        new_row[MyKeys.HoldOrder_holdordernumber] = row[MyKeys.HoldOrder_holdordernumber];
                        new_row[MyKeys.HoldOrder_opentime] = row[MyKeys.HoldOrder_opentime];
                        new_row[MyKeys.HoldOrder_othername] = row[MyKeys.HoldOrder_othername];
                        // Holding days and remaining days are shown in one cell: holddays 5 with
                        // remaindays 10 shows 5/10. The raw remaindays still goes to its hidden
                        // column.
                        new_row[MyKeys.HoldOrder_holddays] = string.Format("{0}/{1}", row[MyKeys.HoldOrder_holddays], row[MyKeys.HoldOrder_remaindays]);
                        new_row[MyKeys.HoldOrder_remaindays] = row[MyKeys.HoldOrder_remaindays];
                        new_row[MyKeys.HoldOrder_orderoperator] = row[MyKeys.HoldOrder_orderoperator];
                        
                        // A reckonpl that does not parse counts as 0, both in the cell and in the
                        // total. The cell uses the n2 format, so 1234.5 shows as 1,234.50, with
                        // separators taken from the current culture.
                        decimal reckonpl = 0;
                        decimal.TryParse(row[MyKeys.HoldOrder_reckonpl].ToString(), out reckonpl);
                        new_row[MyKeys.HoldOrder_reckonpl] = reckonpl.ToString("n2");

                        // The order type is filled only when the reply table has that column;
                        // otherwise the cell stays empty. A code found in dir_TraderLimiteType is
                        // replaced by its name, and any other value is copied unchanged.
                        // int.TryParse writes 0 on failure, so an unparsable value is looked up as
                        // 0, not -1.
                        if (row.Table.Columns.Contains(MyKeys.HoldOrder_lttype))
                        {
                            int lt_type = -1;
                            int.TryParse(row[MyKeys.HoldOrder_lttype].ToString(), out lt_type);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(lt_type))
                            {
                                new_row[MyKeys.HoldOrder_lttype] = GlobalInfo.dir_TraderLimiteType[lt_type];
                            }
                            else
                            {
                                new_row[MyKeys.HoldOrder_lttype] = row[MyKeys.HoldOrder_lttype];
                            }
                        }

                        // The raw buy/sell code goes to the hidden bsflag column, and its name
                        // from dir_BSType goes to the visible one. An unknown code is shown as the
                        // number. A code that fails to parse becomes 0 rather than the initial 1,
                        // and that 0 is also what FormatQtyByBuyOrSell receives below.
                        new_row[MyKeys.HoldOrder_bsflag] = row[MyKeys.HoldOrder_bsflag].ToString();
                        int bsflag = 1;
                        int.TryParse(row[MyKeys.HoldOrder_bsflag].ToString(), out bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(bsflag))
                        {
                            new_row[MyKeys.HoldOrder_view_bsflag] = GlobalInfo.dir_BSType[bsflag];
                        }
                        else
                        {
                            new_row[MyKeys.HoldOrder_view_bsflag] = bsflag;
                        }
                        new_row[MyKeys.HoldOrder_contractname] = row[MyKeys.HoldOrder_contractname];
                        new_row[MyKeys.HoldOrder_openprice] = row[MyKeys.HoldOrder_openprice];
                        new_row[MyKeys.HoldOrder_holdprice] = row[MyKeys.HoldOrder_holdprice];
                        new_row[MyKeys.HoldOrder_reckonprice] = row[MyKeys.HoldOrder_reckonprice];

                        // The adjustable-period column shows qty minus fzqty, not fzqty itself:
                        // qty 10 and fzqty 3 give the formatted value of 7. Both values pass
                        // through FormatQtyByBuyOrSell with the parsed bsflag, and quantities that
                        // do not parse count as 0.
                        decimal qty = 0;
                        decimal.TryParse(row[MyKeys.HoldOrder_qty].ToString(), out qty);
                        decimal fzqty = 0;
                        decimal.TryParse(row[MyKeys.HoldOrder_fzqty].ToString(), out fzqty);
                        new_row[MyKeys.HoldOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, qty.ToString());
                        new_row[MyKeys.HoldOrder_fzqty] = GlobalInfo.FormatQtyByBuyOrSell(bsflag, (qty-fzqty).ToString());

                        total_reckonpl += reckonpl;
                        view_table.Rows.Add(new_row);
                    }
                    // Binding the new table replaces the previous result, using the columns set up
                    // in InitView.
                    view_main.DataSource = view_table;

                    // The total uses decimal's default formatting rather than n2, so 1234.5 plus
                    // 0.25 prints as 1234.75, without grouping.
                    string msg = string.Format("汇总:  结算盈亏:{0}", total_reckonpl);
                    l_total_desc.Text = msg;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// A right click over a column header or the top-left corner removes the grid's context
        /// menu, so none opens there. A right click on cells leaves the menu as it is, and nothing
        /// in this form assigns it again.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Every mouse press resets the grid's cursor to the arrow.
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {

                    DataGridView.HitTestInfo hit_info = view_main.HitTest(e.X, e.Y);
                    if (hit_info.Type == DataGridViewHitTestType.ColumnHeader ||
                        hit_info.Type == DataGridViewHitTestType.TopLeftHeader)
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


        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header cells have index -1 and are skipped. Only data cells are restyled.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    //结算盈亏颜色
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_reckonpl))
                    {
                        // A loss is painted green, a profit red and zero black, in both normal and
                        // selected state. A value that does not parse keeps the row style. The n2
                        // text written by InitViewData parses back, because the default number
                        // style accepts the current culture's group separators.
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
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_openprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_holdprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.HoldOrder_reckonprice))
                    {
                        // A price that parses as exactly zero is replaced in the cell with
                        // GlobalInfo.g_szPriceBlankFlag. Writing Value changes the bound row, so a
                        // later export copy holds the flag instead of 0 for cells that have been
                        // painted.
                        decimal value = 0;
                        if (decimal.TryParse(e.Value.ToString(), out value))
                        {
                            if (value.Equals(0))
                            {
                                view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = GlobalInfo.g_szPriceBlankFlag;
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
        /// Draws the 1-based row number in the row header, 10 pixels right of and 5 pixels below
        /// the row's top-left corner; row index 0 shows 1. It uses the row header fore colour and
        /// the column header font.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int length = 0;

                    length = e.RowIndex + 1;

                    string strIndex = length.ToString();
                    e.Graphics.DrawString(strIndex, view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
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
        /// Turns on double buffering for the form, and for view_main and p_head. The two controls
        /// need reflection because Control.DoubleBuffered is protected. This cuts flicker while the
        /// grid repaints.
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_head, true, null);

            // Then sets the icon and applies the grid skin. Because the constructor calls this
            // method, these settings are in place before Load.
            Icon = Program.g_Picture.GetIcon("fico_holdorder_his");
            SetGridViewStytle();
        }

        /// <summary>
        /// 表格界面设置
        /// </summary>
        private void SetGridViewStytle()
        {
            // Replaces the designer's colours and font with values from GlobalInfo's grid skin and
            // the local account settings, and stops users from resizing the header height.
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
        /// 监听消息返回
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e"></param>
        public void Message_MessageReceived(Object sender, MessageEventArgs e)
        {
            try
            {
                // Runs on the message client's thread. The annex is cast with as, so an annex that
                // is not an HSMessageStruct reaches MsgResponse as null, and the resulting
                // exception is logged there.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                GlobalInfo.Del_MessageResponse del_messageresponse = MsgResponse;
                // BeginInvoke hands the work to the UI thread without waiting. If the form has no
                // window handle, the message is dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del_messageresponse, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only id 11019, the id b_search_Click sends, is handled; other ids are ignored.
                // Controls are re-enabled before the branch, so both success and failure end the
                // loading state.
                int msgid = msg.MsgId;
				if (msgid == 11019)
                {
                    SetControlEnable(true);
                    if (msg.MsgType == enHSMessageType.Response)
                    {
                        // A Response carries the result table, and the display is rebuilt from it
                        // at once.
                        DataTable_Source = msg.Content as DataTable;
                        InitViewData();
                    }
                    else
                    {
                        ErrMsg oErrMsg = msg.Content as ErrMsg;
                        if (oErrMsg != null)
                        {
                            string szText = oErrMsg.FormatErrMessage;
                        }
                        // Every non-Response message shows the same fixed failure dialog.
                        MessageBox.Show(this, "查询失败,未知异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Rejects a start later than the end. Only dates are compared, so the pickers'
                // time of day does not matter.
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The end may be at most 31 days after the start. A start plus 31 days equal to
                // the end passes; one day later is rejected.
                if (dtp_begintime.Value.Date.AddDays(+31) < dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "查询时间段不能大于31天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                HSMessageStruct msg = new HSMessageStruct();

                // The sign is built from GlobalInfo.g_MsgFormat with id 11019, the id MsgResponse
                // waits for.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11019, 1, GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;

                DateTime begintime = dtp_begintime.Value;
                // The end date sent is the day after the chosen end, so picking the same day for
                // both sends that day and the next. Only the date part is sent, formatted
                // yyyy-MM-dd, together with the trader id from the login info.
                DateTime endtime = dtp_endtime.Value.AddDays(+1);
                
                Dictionary<string, object> dir_content = new Dictionary<string, object>();
                dir_content.Add(MyKeys.HoldOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dir_content.Add(MyKeys.HoldOrder_req_begintime_his, begintime.ToString("yyyy-MM-dd"));
                dir_content.Add(MyKeys.HoldOrder_req_endtime_his, endtime.ToString("yyyy-MM-dd"));
                msg.Content = dir_content;

                // After sending, the form enters its loading state and clears the previous result.
                // The source is reset so its getter rebuilds an empty table, the empty
                // m_dtViewTable is rebound, and the total label returns to its plain caption. The
                // reply is queued to this same UI thread, so MsgResponse cannot run before these
                // lines finish.
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                SetControlEnable(false);
                DataTable_Source = null;
                view_main.DataSource = m_dtViewTable;
                l_total_desc.Text = "汇总";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置控件是否可用
        /// </summary>
        /// <param name="flag">Enable</param>
        private void SetControlEnable(bool flag)
        {
            // false disables the header panel and grid and shows and spins the loading circle,
            // which lies over the grid; true reverses this. Focus goes to the grid either way.
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            view_main.Select();
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the layout icon at the top of the row header area when one is set. With
                // the 40-pixel row header from the designer, its left edge sits at 11 (40 / 2 -
                // 9), 3 pixels down.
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

        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // Export runs only when the grid is bound to a DataTable with rows. Between a
                // search and its reply the grid holds the empty m_dtViewTable, so nothing happens
                // then.
                DataTable dt = view_main.DataSource as DataTable;
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        //设置文件类型
                        sfd.Filter = "csv file|*.csv";
                        //设置默认文件类型显示顺序
                        sfd.FilterIndex = 0;
                        //点了保存按钮进入
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            string filepath = sfd.FileName;
                            // The button stays disabled and grey until ExportToExcel_CSV_End runs
                            // on the UI thread.
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle del_export = ExportToExcel_CSV;
                            // The delegate's BeginInvoke runs ExportToExcel_CSV on a thread-pool
                            // thread. It is given a copy of the table, so rebinding or cell writes
                            // on the UI thread do not touch the rows being written. The delegate
                            // itself is passed as the async state so the callback can call
                            // EndInvoke on it. m_szSearchTime goes in as the time argument.
                            del_export.BeginInvoke(filepath, m_szSearchTime, dt.Copy(), ExportToExcel_CSV_CallBack, del_export);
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
        /// Runs off the UI thread and touches no controls. It maps 13 view column names to header
        /// labels and hands the table and map to HSSaveToExcel's CSV writer; lttype and the hidden
        /// columns are not in the map. Any exception is logged, and false is returned.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool result = false;
            try
            {
                Dictionary<string, string> col_dic = new Dictionary<string, string>();
                col_dic.Add(MyKeys.HoldOrder_tradedate, "结算日期");
                col_dic.Add(MyKeys.HoldOrder_othername, "商品名称");
                col_dic.Add(MyKeys.HoldOrder_holdordernumber, "持货单号");
                col_dic.Add(MyKeys.HoldOrder_view_bsflag, "买/卖");
                col_dic.Add(MyKeys.HoldOrder_qty, "持货数量");
                col_dic.Add(MyKeys.HoldOrder_fzqty, "可调期数量");
                col_dic.Add(MyKeys.HoldOrder_openprice, "订立价");
                col_dic.Add(MyKeys.HoldOrder_holdprice, "持货价");
                col_dic.Add(MyKeys.HoldOrder_reckonprice, "结算价");
                col_dic.Add(MyKeys.HoldOrder_reckonpl, "结算盈亏");
                col_dic.Add(MyKeys.HoldOrder_holddays, "已持货/剩余调期(天数)");
                col_dic.Add(MyKeys.HoldOrder_opentime, "持货时间");
                col_dic.Add(MyKeys.HoldOrder_orderoperator, "操作人");
                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, col_dic);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }

        /// <summary>
        /// Signature matching ExportToExcel_CSV, used for its asynchronous BeginInvoke and
        /// EndInvoke.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);


        /// <summary>
        /// Called on the worker thread when the export ends. EndInvoke collects the bool result,
        /// and the result is posted back to the UI thread because the button and the message box
        /// belong to it.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult ar)
        {
            del_ExportToExcle del_complete = (del_ExportToExcle)ar.AsyncState;
            bool endinvoke_result = del_complete.EndInvoke(ar);

            BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), new object[] { endinvoke_result });
        }

        /// <summary>
        /// Carries the export result to ExportToExcel_CSV_End on the UI thread.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        /// <summary>
        /// Restores the export button's state and colour, then reports success or failure in a
        /// dialog.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            b_save_csv.Enabled = true;
            b_save_csv.BackColor = Color.WhiteSmoke;
            if (result)
            {
                MessageBox.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Designer container. InitializeComponent adds nothing to it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private IContainer components = null;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a top panel with the two date pickers and the search and export
        /// buttons, a bottom panel with the total label, and a middle panel where the loading
        /// circle and the grid both fill the same area. The circle is added first, so it sits above
        /// the grid when visible. The grid is read-only and selects one whole row at a time. Its
        /// mouse and paint events, and the form's Load and FormClosing, are wired to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsDefaultStyle = new DataGridViewCellStyle();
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
            this.ntLoadingCircle.Size = new Size(831, 239);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 6;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.view_main.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = Color.White;
            this.view_main.BorderStyle = BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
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
            rowsDefaultStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            rowsDefaultStyle.SelectionForeColor = Color.Black;
            this.view_main.RowsDefaultCellStyle = rowsDefaultStyle;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new Size(831, 239);
            this.view_main.TabIndex = 5;
            this.view_main.MouseDown += new MouseEventHandler(this.view_main_MouseDown);
            this.view_main.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellPainting += new DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.Paint += new PaintEventHandler(this.view_main_Paint);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Dock = DockStyle.Fill;
            this.p_main.Location = new Point(0, 40);
            this.p_main.Name = "p_main";
            this.p_main.Size = new Size(831, 239);
            this.p_main.TabIndex = 7;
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
            this.p_head.Size = new Size(831, 40);
            this.p_head.TabIndex = 12;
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
            this.b_save_csv.TabIndex = 10;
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
            this.p_bottom.Location = new Point(0, 279);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new Size(831, 30);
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
            // HoldOrder_His_Form
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(831, 309);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_head);
            this.Controls.Add(this.p_bottom);
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "HoldOrder_His_Form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.TabText = "历史持货单";
            this.Text = "历史持货单";
            this.Load += new EventHandler(this.HoldOrder_His_Form_Load);
            this.FormClosing += new FormClosingEventHandler(this.HoldOrder_His_Form_FormClosing);
            ((ISupportInitialize)(this.view_main)).EndInit();
            this.p_main.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Queries the logged-in trader's historical fund records over a chosen date range, shows them in a
 * grid with a totals line, and exports the shown rows to CSV. Load connects the message client,
 * sets both date pickers to yesterday and builds the grid's columns through InitView. The search
 * button checks the range and sends request 11015. It then locks the controls behind a loading
 * circle until the reply reaches MsgResponse through BeginInvoke on the UI thread. InitViewData
 * then formats the received table into a copy of the view schema and rebinds the grid. Export
 * copies the bound table and writes it on a worker delegate, and the result is marshalled back to
 * re-enable the button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.message;
using HolyskyComm.library;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.tool;

namespace MemberClient
{
    /// <summary>
    /// 历史资金界面
    /// </summary>
    public partial class Funds_His_Form : DockContent, IFormSetting, IMessageDeal
    {
        #region 私有数据

        #region 数据表

        /// <summary>
        /// Raw table from the last successful 11015 reply; it is set to null whenever a new search
        /// starts.
        /// </summary>
        private DataTable m_dtDataTable;

        #endregion

        /// <summary>
        /// Reads never return null: when the backing table is null or has no columns, the getter
        /// builds a fresh empty table with the 16 fund columns, so InitViewData sees zero rows
        /// rather than failing.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                // A reply table whose columns are present is returned as is, even when it has zero
                // rows.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                    return m_dtDataTable;

                // Columns added by name only are string-typed, so this fallback table holds text
                // if anything is ever put into it.
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_did);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_tradedate);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_fmg);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_umg);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_fzmg);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_freezecharge);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_charge);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_closepl);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_reckonpl);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_deferred);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_credit);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_yesbalance);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_todayblance);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_amountin);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_amountout);
                m_dtDataTable.Columns.Add(MyKeys.TraderFunds_atlock);

                return m_dtDataTable;
            }
            // Stores the value unchanged, including null or a non-DataTable reply cast to null;
            // the getter then rebuilds an empty schema on the next read.
            set
            {
                m_dtDataTable = value;
            }
        }

        #region 消息客户端

        /// <summary>
        /// Created with the form, given its identity and connected in Load, and disposed either on
        /// closing or when Load fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        #endregion

        /// <summary>
        /// 消息客户标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        #region 数据显示窗口

        /// <summary>
        /// Empty table that fixes the grid's column order and schema; InitViewData copies its
        /// structure for each result, and each new search rebinds the grid to it to blank the
        /// display.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        #endregion

        /// <summary>
        /// Passed as the time argument of every CSV export.
        /// </summary>
        private string m_szSearchTime = "";
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Funds_His_Form()
        {
            // InitializeComponent must run first, because SetFormStyle reaches view_main and
            // p_head, which only exist after it.
            this.InitializeComponent();
            this.SetLanguage();
            this.SetFormStyle();
        }

        #endregion

        #region 窗口事件

        /// <summary>
        /// Dispose the message client so it stops raising MessageReceived into a closing form.
        /// </summary>
        private void Funds_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Funds_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to exist, and the resulting name is
                // later sent as the Sender of each request.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so a message arriving at once after
                // connecting is not missed.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both pickers default to yesterday, so a first search asks for a single day; the
                // request end becomes today because b_search_Click adds one day.
                dtp_begintime.Value = System.DateTime.Now.AddDays(-1);
                dtp_endtime.Value = System.DateTime.Now.AddDays(-1);

                // Columns are built only after messaging is set up; if anything above throws, the
                // catch skips this and the grid stays without columns.
                InitView();
            }
            catch (Exception ex)
            {
                // On any Load failure the client is disposed, so the form stays open but can no
                // longer send or receive queries.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();

                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void InitView()
        {
            try
            {
                // This column order, not the source table's order, decides what the grid shows
                // left to right; for example the balances come before the margin columns here.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_did);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_yesbalance);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_todayblance);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_credit);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_fmg);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_umg);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_fzmg);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_freezecharge);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_charge);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_closepl);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_reckonpl);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_deferred);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_amountin);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_amountout);
                m_dtViewTable.Columns.Add(MyKeys.TraderFunds_atlock);

                // Binding first lets the grid generate one column per table column, and the name
                // lookups below depend on those generated columns.
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.TraderFunds_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.TraderFunds_fmg].HeaderText = "可用履约资金";
                view_main.Columns[MyKeys.TraderFunds_umg].HeaderText = "占用履约资金";
                view_main.Columns[MyKeys.TraderFunds_fzmg].HeaderText = "冻结履约资金";
                view_main.Columns[MyKeys.TraderFunds_freezecharge].HeaderText = "冻结手续费";
                view_main.Columns[MyKeys.TraderFunds_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.TraderFunds_closepl].HeaderText = "调期盈亏";
                view_main.Columns[MyKeys.TraderFunds_reckonpl].HeaderText = "结算盈亏";
                view_main.Columns[MyKeys.TraderFunds_deferred].HeaderText = "调期费";
                view_main.Columns[MyKeys.TraderFunds_yesbalance].HeaderText = "期初资产";
                view_main.Columns[MyKeys.TraderFunds_todayblance].HeaderText = "期末资产";
                view_main.Columns[MyKeys.TraderFunds_credit].HeaderText = "期末实际资产";
                view_main.Columns[MyKeys.TraderFunds_atlock].HeaderText = "在途资金";
                view_main.Columns[MyKeys.TraderFunds_amountin].HeaderText = "入金总计";
                view_main.Columns[MyKeys.TraderFunds_amountout].HeaderText = "出金总计";

                // Each visible column sizes to its displayed cells but never narrower than 100
                // pixels.
                view_main.Columns[MyKeys.TraderFunds_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_tradedate].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_fmg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_fmg].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_umg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_umg].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_fzmg].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_fzmg].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_freezecharge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_freezecharge].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_charge].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_closepl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_closepl].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_reckonpl].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_reckonpl].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_deferred].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_deferred].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_yesbalance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_yesbalance].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_todayblance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_todayblance].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_credit].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_credit].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_amountin].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_amountin].MinimumWidth = 100;
                view_main.Columns[MyKeys.TraderFunds_amountout].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.TraderFunds_amountout].MinimumWidth = 100;
                // The last column takes whatever width is left so the grid has no empty strip on
                // the right.
                view_main.Columns[MyKeys.TraderFunds_atlock].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.TraderFunds_atlock].MinimumWidth = 100;

                // The record id is kept in the data for binding but hidden from the user.
                view_main.Columns[MyKeys.TraderFunds_did].Visible = false;

                view_main.Columns[MyKeys.TraderFunds_did].Tag = 0;
                view_main.Columns[MyKeys.TraderFunds_tradedate].Tag = 0;

                // With Programmatic mode a header click does not sort by itself; rows stay in the
                // order the reply delivered unless code calls Sort.
                view_main.Columns[MyKeys.TraderFunds_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_fmg].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_umg].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_fzmg].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_freezecharge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_closepl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_reckonpl].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_deferred].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_yesbalance].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_todayblance].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_amountin].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_amountout].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_credit].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.TraderFunds_atlock].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Dates are centred and all money columns right-aligned so the n2 strings line up
                // on the decimal point.
                view_main.Columns[MyKeys.TraderFunds_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.TraderFunds_fmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_umg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_fzmg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_freezecharge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_closepl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_reckonpl].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_deferred].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_yesbalance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_todayblance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_amountin].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_amountout].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_credit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.TraderFunds_atlock].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                new HSDataGridViewColumnSelector(view_main);
                // Turned off after the columns are configured, so later rebinding to tables with
                // the same column names reuses these columns and keeps their headers, widths and
                // styles.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Turns the raw reply table into display rows of formatted strings and fills the totals
        /// label, rebinding the grid only once every row has been converted.
        /// </summary>
        private void InitViewData()
        {
            try
            {

                // The always-true filter returns every row in table order, and an empty array when
                // there are none, which yields an empty grid and totals of 0.
                DataRow[] row = DataTable_Source.Select("1=1");

                if (row != null)
                {
                    // Copying the view table and clearing its rows gives a new table with the
                    // display schema, so the grid columns still match by name.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    decimal Yesblance = decimal.MinValue;
                    decimal Todayblance = 0;
                    decimal credit = 0;
                    decimal tradecut = 0;
                    decimal closepl = 0;
                    decimal reckonpl = 0;
                    decimal deferred = 0;
                    decimal in1 = 0;
                    decimal out1 = 0;
                    foreach (DataRow r in row)
                    {
                        DataRow r_n = dt.NewRow();
                        r_n[MyKeys.TraderFunds_tradedate] = r[MyKeys.TraderFunds_tradedate];
                        r_n[MyKeys.TraderFunds_did] = r[MyKeys.TraderFunds_did];
                        // Each amount is parsed with Convert.ToDecimal and shown with two decimals
                        // and group separators, e.g. 1234.5 becomes "1,234.50"; a DBNull or
                        // non-numeric value throws, the catch logs it, and the grid keeps the
                        // empty table set by the search.
                        r_n[MyKeys.TraderFunds_fmg] = (Convert.ToDecimal(r[MyKeys.TraderFunds_fmg])).ToString("n2");
                        r_n[MyKeys.TraderFunds_umg] = (Convert.ToDecimal(r[MyKeys.TraderFunds_umg])).ToString("n2");
                        r_n[MyKeys.TraderFunds_fzmg] = (Convert.ToDecimal(r[MyKeys.TraderFunds_fzmg])).ToString("n2");
                        r_n[MyKeys.TraderFunds_freezecharge] = (Convert.ToDecimal(r[MyKeys.TraderFunds_freezecharge])).ToString("n2");
                        r_n[MyKeys.TraderFunds_charge] = (Convert.ToDecimal(r[MyKeys.TraderFunds_charge])).ToString("n2");
                        r_n[MyKeys.TraderFunds_closepl] = (Convert.ToDecimal(r[MyKeys.TraderFunds_closepl])).ToString("n2");
                        r_n[MyKeys.TraderFunds_reckonpl] = (Convert.ToDecimal(r[MyKeys.TraderFunds_reckonpl])).ToString("n2");
                        r_n[MyKeys.TraderFunds_deferred] = (Convert.ToDecimal(r[MyKeys.TraderFunds_deferred])).ToString("n2");
                        r_n[MyKeys.TraderFunds_amountin] = (Convert.ToDecimal(r[MyKeys.TraderFunds_amountin])).ToString("n2");
                        r_n[MyKeys.TraderFunds_amountout] = (Convert.ToDecimal(r[MyKeys.TraderFunds_amountout])).ToString("n2");
                        r_n[MyKeys.TraderFunds_atlock] = (Convert.ToDecimal(r[MyKeys.TraderFunds_atlock])).ToString("n2");
                        Todayblance = Convert.ToDecimal(r[MyKeys.TraderFunds_todayblance]);
                        r_n[MyKeys.TraderFunds_todayblance] = Todayblance.ToString("n2");
                        decimal in_cre = Convert.ToDecimal(r[MyKeys.TraderFunds_credit]);
                        // The shown credit is the closing balance minus the reply's credit value,
                        // e.g. 10000 − 2000 is displayed as "8,000.00".
                        credit = Todayblance - in_cre;
                        r_n[MyKeys.TraderFunds_credit] = credit.ToString("n2");
                        decimal f_yes_b = Convert.ToDecimal(r[MyKeys.TraderFunds_yesbalance]);
                        r_n[MyKeys.TraderFunds_yesbalance] = f_yes_b.ToString("n2");
                        // Only the first row's opening balance is kept here; later rows do not
                        // replace it.
                        if (Yesblance == decimal.MinValue)
                        {
                            Yesblance = f_yes_b;
                        }

                        // Six columns are summed across all rows for the totals label: charge,
                        // close P/L, reckon P/L, deferred, amount in and amount out; the margin
                        // and balance columns are not totalled.
                        tradecut = tradecut + Convert.ToDecimal(r[MyKeys.TraderFunds_charge]);
                        closepl = closepl + Convert.ToDecimal(r[MyKeys.TraderFunds_closepl]);
                        reckonpl = reckonpl + Convert.ToDecimal(r[MyKeys.TraderFunds_reckonpl]);
                        deferred = deferred + Convert.ToDecimal(r[MyKeys.TraderFunds_deferred]);
                        in1 = in1 + Convert.ToDecimal(r[MyKeys.TraderFunds_amountin]);
                        out1 = out1 + Convert.ToDecimal(r[MyKeys.TraderFunds_amountout]);
                        dt.Rows.Add(r_n);
                    }
                    // The grid is rebound only after the loop, so a conversion error part-way
                    // never leaves a half-filled table on screen.
                    view_main.DataSource = dt;
                    // The sums are formatted with plain decimal text, not n2, so the label shows
                    // 1234.5 where the grid shows "1,234.50".
                    string total = string.Format("汇总:  手续费:{0},  调期盈亏:{1}   结算盈亏:{2}   调期费:{3}   入金总计:{4}   出金总计:{5}",
                        tradecut, closepl, reckonpl, deferred, in1, out1);
                    l_total_desc.Text = total;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Resets the cursor on every press; a right-click on a column header or the top-left
        /// header cell clears the grid's context menu, so no menu opens from the headers.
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
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush takes the row-header text colour, but the font comes from the column
                // headers, so row numbers match the header look.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iRow = 0;
                    // Row numbers are one-based, e.g. RowIndex 0 is drawn as "1", placed 10 pixels
                    // right and 5 down from the row's top-left inside the 40-pixel row header.
                    iRow = e.RowIndex + 1;

                    string strRowCount = iRow.ToString();

                    e.Graphics.DrawString(strRowCount, view_main.ColumnHeadersDefaultCellStyle.Font, b,
                        (float)(e.RowBounds.Location.X + 10), (float)(e.RowBounds.Location.Y + 5));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 设置

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Double buffering cuts flicker while the grid repaints; DoubleBuffered is protected
            // on controls, so it is set through reflection for the grid and the header panel.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p_head, true, null);

            // The icon is fetched by key from the shared picture store.
            this.Icon = Program.g_Picture.GetIcon("fico_funds_his");
            // Runs after the designer's settings, so the global skin colours and font replace the
            // designer's grid colours.
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置GridView样式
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
            // Header height is fixed here, replacing the designer's AutoSize setting.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        #endregion

        #region 消息管理

        /// <summary>
        /// 网络通讯层推送的消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                /*1.获得协议体*/
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;

                /*1.将消息加入消息队列*/
                GlobalInfo.Del_MessageResponse del_response = new GlobalInfo.Del_MessageResponse(this.MsgResponse);

                // BeginInvoke needs a window handle, so messages arriving before the handle exists
                // or after it is destroyed are dropped; a non-HSMessageStruct annex arrives as
                // null and fails inside MsgResponse, where it is logged.
                if (this.IsHandleCreated)
                    this.BeginInvoke(del_response, new Object[] { msg });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息接收操作
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only the reply to the 11015 query sent by b_search_Click is handled; any other
                // message id is ignored.
                switch (msg.MsgId)
                {
                    case 11015:
                        // Controls are re-enabled first, so the form unlocks on both success and
                        // error replies.
                        SetControlEnable(true);
                        if (msg.MsgType == enHSMessageType.HSMessageType_Responses)
                        {
                            // A content that is not a DataTable becomes null here, and the
                            // property getter then supplies an empty table, giving an empty grid
                            // and zero totals.
                            DataTable_Source = msg.Content as DataTable;
                            InitViewData();
                        }
                        else
                        {
                            ErrMsg err = msg.Content as ErrMsg;
                            string sMess = err != null ? err.FormatErrMessage : "";
                            // Every error reply shows the same fixed message box text.
                            MessageBox.Show(this, "查询失败,未知异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// Colours the close P/L and reckon P/L cells: negative values green, positive red, zero
        /// black, both normally and when selected.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Negative indexes are header cells, which carry no value to colour.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_closepl) ||
                    view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.TraderFunds_reckonpl))
                {
                    decimal d_ = 0;
                    string msg = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // TryParse accepts group separators, so the n2 text "-1,234.50" parses back to
                    // −1234.50 and turns green; text that does not parse keeps the default
                    // colours.
                    if (Decimal.TryParse(msg, out d_))
                    {
                        if (d_ < 0)
                        {
                            e.CellStyle.ForeColor = Color.Green;
                            e.CellStyle.SelectionForeColor = Color.Green;
                        }
                        else if (d_ > 0)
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
        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date parts are compared, so the time of day held by the pickers never
                // affects the check.
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The end may be at most 31 days after the start: starting on day 1, an end on day
                // 32 passes and an end on day 33 is rejected.
                if (dtp_begintime.Value.Date.AddDays(31) < dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "查询时间段不能大于31天!", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                /***********三层协议 发送消息************/

                HSMessageStruct msg = new HSMessageStruct();
                // Message id 11015 here must match the case MsgResponse switches on, or the reply
                // is ignored.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat,
                                 11015,
                                 1,
                                 GlobalInfo.g_iMsgQuantity);
                msg.Sender = m_szIdentity;
                // The request goes to the business service, and its reply comes back through this
                // form's message client.
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                
                DateTime b_ = dtp_begintime.Value.Date;
                // One day is added to the end date, so picking the same day for both sends a range
                // from that day to the next.
                DateTime e_ = dtp_endtime.Value.Date.AddDays(1);
                
                Dictionary<string, object> req_content = new Dictionary<string, object>();
                req_content.Add(MyKeys.TraderFunds_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // Both bounds are sent as date-only strings in yyyy-MM-dd form.
                req_content.Add(MyKeys.TraderFunds_req_begintime_his,b_.ToString("yyyy-MM-dd"));
                req_content.Add(MyKeys.TraderFunds_req_endtime_his,e_.ToString("yyyy-MM-dd"));
                msg.Content = req_content;

                // The request is sent before the controls are locked, so a failure while sending
                // is logged with the form still usable.
                m_oMessageClient.Notify(msg.Receiver,msg.oMessageDocument);

                // The form stays locked, with the loading circle showing, until an 11015 reply
                // arrives; nothing in this form unlocks it otherwise.
                SetControlEnable(false);
                // Clearing the source and rebinding the empty view table removes the previous
                // results, so the export button finds no rows until the new reply is shown.
                DataTable_Source = null;
                view_main.DataSource = m_dtViewTable;
                // The totals label goes back to its designer text until InitViewData rewrites it.
                l_total_desc.Text = "汇总";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        
        }


        #region 导出到excel
        /// <summary>
        /// Runs on a worker thread through the delegate's BeginInvoke, so it touches no controls;
        /// it maps column names to captions and returns false when the save throws. The captions
        /// match the grid headers, except credit, which is captioned 实际资产 here.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath,string time, DataTable data)
        {
            bool ret = false;

            #region 数据表列转标题

            try
            {
                Dictionary<string, string> g_Cols = new Dictionary<string, string>();
                g_Cols.Add(MyKeys.TraderFunds_tradedate, "结算日期");
                g_Cols.Add(MyKeys.TraderFunds_fmg, "可用履约资金");
                g_Cols.Add(MyKeys.TraderFunds_umg, "占用履约资金");
                g_Cols.Add(MyKeys.TraderFunds_fzmg, "冻结履约资金");
                g_Cols.Add(MyKeys.TraderFunds_freezecharge, "冻结手续费");
                g_Cols.Add(MyKeys.TraderFunds_charge, "手续费");
                g_Cols.Add(MyKeys.TraderFunds_closepl, "调期盈亏");
                g_Cols.Add(MyKeys.TraderFunds_reckonpl, "结算盈亏");
                g_Cols.Add(MyKeys.TraderFunds_deferred, "调期费");
                g_Cols.Add(MyKeys.TraderFunds_yesbalance, "期初资产");
                g_Cols.Add(MyKeys.TraderFunds_todayblance, "期末资产");
                g_Cols.Add(MyKeys.TraderFunds_credit, "实际资产");
                g_Cols.Add(MyKeys.TraderFunds_atlock, "在途资金");
                g_Cols.Add(MyKeys.TraderFunds_amountin, "入金总计");
                g_Cols.Add(MyKeys.TraderFunds_amountout, "出金总计");

                // The export receives the display table, so it writes the formatted n2 strings
                // exactly as shown in the grid.
                ret = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, g_Cols);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            #endregion

            return ret;
        }

        /// <summary>
        /// 代理异步调用
        /// </summary>
        /// <param name="async"></param>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            // Runs on the worker after the export; the delegate comes back through AsyncState, and
            // EndInvoke hands back the export's result.
            del_ExportToExcle asyncCaller = (del_ExportToExcle)async.AsyncState;
            bool ret = asyncCaller.EndInvoke(async);

            try
            {
                // If the form's handle is gone, the result is dropped and no message box is shown.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), new object[] { ret });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 导出完毕
        /// </summary>
        /// <param name="result"></param>
        private void ExportToExcel_CSV_End(bool result)
        {
            // Re-enables the button and restores the colour that b_save_csv_Click changed when the
            // export started.
            b_save_csv.Enabled = true;
            b_save_csv.BackColor = System.Drawing.Color.WhiteSmoke;
            if (result)
            {
                MessageBox.Show(this, "导出成功!", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, "导出失败!", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //委托
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        /// <summary>
        /// Signature matches ExportToExcel_CSV_End so the callback can marshal the bool result to
        /// the UI thread.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        #endregion
        /// <summary>
        /// Passing false locks the query panel and the grid and shows the spinning circle, which
        /// sits above the grid because it was added to p_main first; passing true reverses this.
        /// </summary>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            // Focus returns to the grid after each state change.
            view_main.Select();
        }

        /// <summary>
        /// Draws the layout icon in the top-left header cell; with a 40-pixel row header it is
        /// placed at x = 40 / 2 − 9 = 11 and y = 3.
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
        /// Exports the table currently bound to the grid, and does nothing when no result is shown
        /// or the result has no rows.
        /// </summary>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = view_main.DataSource as DataTable;
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Filter = "csv file|*.csv";
                        dialog.FilterIndex = 0;

                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            string filepath = dialog.FileName;
                            // The button stays disabled and grey until ExportToExcel_CSV_End runs,
                            // which blocks a second export of the same data.
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = System.Drawing.Color.Silver;
                            del_ExportToExcle worker = new del_ExportToExcle(ExportToExcel_CSV);
                            // A copy of the table goes to the worker so the UI can rebind or
                            // change the grid meanwhile; the delegate itself is passed as state so
                            // the callback can call EndInvoke on it.
                            worker.BeginInvoke(filepath, m_szSearchTime, dt.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), worker);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}

/*
 * Shows historical order-opening records for a chosen date range in a dockable grid, and can
 * export them to CSV. Pressing search checks the range, sends a request with id 11018 through the
 * message client and disables the header while a loading circle covers the grid. The reply arrives
 * on another thread and is marshalled to the UI thread. It is then stored as the raw source table
 * and turned row by row into display strings, plus a quantity and fee total. Export copies the
 * bound table, writes it on a pool thread, and re-enables its button once the callback returns to
 * the UI thread.
 */
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 商品订立明细
    /// </summary>
    public partial class OpenOrder_His_Form : DockForm.DockContent, IMessageDeal, IFormSetting
    {
        #region 变量

        /// <summary>
        /// Owned by this form: connected in Load, disposed in FormClosing or when Load fails. Every
        /// request goes out through it and every reply comes back through its MessageReceived
        /// event.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Built in Load from the form's text and window handle. Each request carries it as Sender,
        /// so replies can be routed back to this form's client.
        /// </summary>
        private String m_szIdentity = String.Empty;
        /// <summary>
        /// Empty template holding the display columns. The grid is bound to it while a query is
        /// pending, and InitViewData copies its schema for each result table.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Passed as the time argument to the CSV export; nothing in this class assigns it after
        /// construction, so it stays empty.
        /// </summary>
        private String m_szSearchTime = "";
        private Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();
        /// <summary>
        /// Raw table from the last reply; read and written only through DataTable_Source.
        /// </summary>
        private DataTable m_dtDataTable;

        #endregion 变量

        /// <summary>
        /// InitializeComponent must run first, because SetFormStyle reaches into view_main and
        /// p_head by reflection and would find them null otherwise.
        /// </summary>
        public OpenOrder_His_Form()
        {
            InitializeComponent();
            SetFormStyle();//设置窗体样式
            SetLanguage();
        }

        #region 订阅Form事件

        /// <summary>
        /// 包装数据源
        /// </summary>
        private DataTable DataTable_Source
        {
            // Never returns null. A missing or column-less table is replaced by an empty one with
            // the 16 server columns, so callers can always run Select and index rows by name.
            get
            {
                // A reply whose Content is not a DataTable is stored as null by the "as" cast. It
                // lands here and becomes an empty table, so the grid shows no rows and both totals
                // read 0.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                    return m_dtDataTable;

                // The column order here does not matter to InitViewData, which copies values by
                // column name rather than by position.
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_tradedate);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_did);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_contractname);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_qty);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_charge);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                m_dtDataTable.Columns.Add(MyKeys.OpenOrder_lttype);
                return m_dtDataTable;
            }
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// Disposing here ends the subscription, so no reply can BeginInvoke onto a form that is
        /// going away.
        /// </summary>
        private void OpenOrder_His_Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
                m_oMessageClient.Dispose();
        }

        private void OpenOrder_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to exist, and the handle makes the
                // identity differ between two open instances of this form.
                this.m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = this.m_szIdentity;
                // The handler must be attached before Connect, so that no message arriving right
                // after connecting is missed.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both pickers start on yesterday, so an immediate search asks for one day and
                // passes both range checks in b_search_Click.
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);
                InitView();
            }
            catch (Exception ex)
            {
                // On any failure the client is released, and the form stays open without a
                // connection; searches after this cannot get a reply.
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();

                Program.g_HSLog.Write(ex);
            }
        }

        #endregion 订阅Form事件

        #region 订阅Datagridview事件

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitView()
        {
            try
            {
                // Binding this table while AutoGenerateColumns is still at its default makes the
                // grid create one column per table column, named after it. Every lookup by MyKeys
                // below relies on those names.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractid);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_tradedate);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_contractname);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_othername);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_bsflag);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_lttype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_qty);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_openprice);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_charge);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_operatetype);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_opentime);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_limitordernumber);
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_holdordernumber);         
                m_dtViewTable.Columns.Add(MyKeys.OpenOrder_orderoperator);
                view_main.DataSource = m_dtViewTable;
                // The othername column also gets the product-name header, because contractname is
                // hidden further down and othername is the one shown.
                view_main.Columns[MyKeys.OpenOrder_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.OpenOrder_contractname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.OpenOrder_othername].HeaderText = "商品名称";
                view_main.Columns[MyKeys.OpenOrder_openordernumber].HeaderText = "订立单号";
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].HeaderText = "委托单号";
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].HeaderText = "持货单号";
                view_main.Columns[MyKeys.OpenOrder_bsflag].HeaderText = "买/卖";
                view_main.Columns[MyKeys.OpenOrder_qty].HeaderText = "订立数量";
                view_main.Columns[MyKeys.OpenOrder_openprice].HeaderText = "订立价";
                view_main.Columns[MyKeys.OpenOrder_charge].HeaderText = "手续费";
                view_main.Columns[MyKeys.OpenOrder_operatetype].HeaderText = "成交类型";
                view_main.Columns[MyKeys.OpenOrder_opentime].HeaderText = "订立时间";
                view_main.Columns[MyKeys.OpenOrder_orderoperator].HeaderText = "操作人";
                view_main.Columns[MyKeys.OpenOrder_lttype].HeaderText = "交易单类型";

                // Every shown column sizes to its visible cells with a floor width, except the
                // operator column. It fills whatever width is left, so the grid never shows an
                // empty strip on the right.
                view_main.Columns[MyKeys.OpenOrder_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_tradedate].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_contractname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_contractname].MinimumWidth = 80;
                view_main.Columns[MyKeys.OpenOrder_othername].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_othername].MinimumWidth = 140;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].MinimumWidth = 150;
                view_main.Columns[MyKeys.OpenOrder_bsflag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_bsflag].MinimumWidth = 60;
                view_main.Columns[MyKeys.OpenOrder_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_qty].MinimumWidth = 80;
                view_main.Columns[MyKeys.OpenOrder_openprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_openprice].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_charge].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_charge].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_operatetype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_operatetype].MinimumWidth = 100;
                view_main.Columns[MyKeys.OpenOrder_lttype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_lttype].MinimumWidth = 140;
                view_main.Columns[MyKeys.OpenOrder_opentime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.OpenOrder_opentime].MinimumWidth = 140;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].MinimumWidth = 140;

                // contractid and contractname stay in the table and are filled per row, but are
                // never displayed.
                view_main.Columns[MyKeys.OpenOrder_contractid].Visible = false;
                view_main.Columns[MyKeys.OpenOrder_contractname].Visible = false;
                view_main.Columns[MyKeys.OpenOrder_tradedate].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_contractid].Tag = 0;
                view_main.Columns[MyKeys.OpenOrder_contractname].Tag = 0;

                // With Programmatic sort mode, clicking a header does not reorder rows by itself.
                view_main.Columns[MyKeys.OpenOrder_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_contractname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_othername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_bsflag].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_openprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_charge].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_operatetype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_opentime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.OpenOrder_lttype].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.OpenOrder_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_contractname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_othername].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_openordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_limitordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_holdordernumber].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_operatetype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_bsflag].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_openprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_charge].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.OpenOrder_opentime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_orderoperator].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.OpenOrder_lttype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // These calls come after every column is configured. Turning AutoGenerateColumns
                // off here keeps the configured columns when DataSource is later swapped for the
                // result table or back to the template.
                HSDataGridViewColumnSelector reset = new HSDataGridViewColumnSelector(view_main);
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 查找数据并初始化
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" matches every row, so this takes a snapshot of all source rows;
                // an empty source gives an empty array, and the grid ends up with no rows and
                // totals of 0.
                DataRow[] rows = this.DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    decimal total_qty = 0;
                    decimal total_charge = 0;
                    // Copy keeps the template's schema; clearing the rows guarantees the new table
                    // starts empty even if the template ever held rows.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    foreach (DataRow dr in rows)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow[MyKeys.OpenOrder_tradedate] = dr[MyKeys.OpenOrder_tradedate];
                        newRow[MyKeys.OpenOrder_contractid] = dr[MyKeys.OpenOrder_contractid];
                        newRow[MyKeys.OpenOrder_openordernumber] = dr[MyKeys.OpenOrder_openordernumber];
                        newRow[MyKeys.OpenOrder_limitordernumber] = dr[MyKeys.OpenOrder_limitordernumber];
                        newRow[MyKeys.OpenOrder_holdordernumber] = dr[MyKeys.OpenOrder_holdordernumber];
                        newRow[MyKeys.OpenOrder_opentime] = dr[MyKeys.OpenOrder_opentime];
                        newRow[MyKeys.OpenOrder_othername] = dr[MyKeys.OpenOrder_othername];
                        newRow[MyKeys.OpenOrder_orderoperator] = dr[MyKeys.OpenOrder_orderoperator];

                        decimal temp_charge = 0;
                        // The fee is shown with two decimals and group separators under the
                        // current culture, e.g. 1234.5 becomes "1,234.50". A text that does not
                        // parse is shown as "0.00".
                        decimal.TryParse(dr[MyKeys.OpenOrder_charge].ToString(), out temp_charge);
                        newRow[MyKeys.OpenOrder_charge] = temp_charge.ToString("n2");

                        // The transaction type is filled only when the source has that column, so
                        // an older reply without it still loads, with that cell left empty.
                        if (dr.Table.Columns.Contains(MyKeys.OpenOrder_lttype))
                        {
                            int type = -1;
                            // int.TryParse sets the output to 0 when parsing fails, overwriting
                            // the -1. Unparsable text is therefore looked up as key 0, and if 0 is
                            // not a known type the original text is shown.
                            int.TryParse(dr[MyKeys.OpenOrder_lttype].ToString(), out type);
                            if (GlobalInfo.dir_TraderLimiteType.ContainsKey(type))
                            {
                                newRow[MyKeys.OpenOrder_lttype] = GlobalInfo.dir_TraderLimiteType[type];
                            }
                            else
                            {
                                newRow[MyKeys.OpenOrder_lttype] = dr[MyKeys.OpenOrder_lttype];
                            }
                        }

                        int tempValueForOperateType = 1;
                        // Here too a failed parse yields 0, not 1. Unlike the type column, an
                        // unknown code shows the parsed number, not the raw text: "abc" shows 0
                        // when 0 is not mapped.
                        int.TryParse(dr[MyKeys.OpenOrder_operatetype].ToString(), out tempValueForOperateType);
                        if (GlobalInfo.dir_OrderOperateType.ContainsKey(tempValueForOperateType))
                        {
                            newRow[MyKeys.OpenOrder_operatetype] = GlobalInfo.dir_OrderOperateType[tempValueForOperateType];
                        }
                        else
                        {
                            newRow[MyKeys.OpenOrder_operatetype] = tempValueForOperateType;
                        }

                        int temp_bsflag = 1;
                        // The parsed buy/sell code is kept, because the quantity formatting below
                        // depends on it as well as on the mapped label.
                        int.TryParse(dr[MyKeys.OpenOrder_bsflag].ToString(), out temp_bsflag);
                        if (GlobalInfo.dir_BSType.ContainsKey(temp_bsflag))
                        {
                            newRow[MyKeys.OpenOrder_bsflag] = GlobalInfo.dir_BSType[temp_bsflag];
                        }
                        else
                        {
                            newRow[MyKeys.OpenOrder_bsflag] = temp_bsflag;
                        }
                        newRow[MyKeys.OpenOrder_contractname] = dr[MyKeys.OpenOrder_contractname];
                        newRow[MyKeys.OpenOrder_openprice] = dr[MyKeys.OpenOrder_openprice];
                        newRow[MyKeys.OpenOrder_qty] = GlobalInfo.FormatQtyByBuyOrSell(temp_bsflag, dr[MyKeys.OpenOrder_qty].ToString());
                        // The totals use the raw source values, not the formatted display strings.
                        // A quantity or fee that Convert.ToDecimal cannot read throws; the catch
                        // logs it and the grid keeps the source it had before this call.
                        total_qty += Convert.ToDecimal(dr[MyKeys.OpenOrder_qty].ToString());
                        total_charge += Convert.ToDecimal(dr[MyKeys.OpenOrder_charge].ToString());
                        dt.Rows.Add(newRow);
                    }
                    // A new table is bound for every reply while m_dtViewTable stays as the empty
                    // template, so export always reads the last result through DataSource.
                    view_main.DataSource = dt;
                    // Totals are printed with decimal's default formatting, so they can show more
                    // or fewer decimals than the n2 fee cells.
                    String str_total = String.Format("汇总:  订立数量:{0},  手续费:{1}", total_qty, total_charge);
                    l_total_desc.Text = str_total;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 右键单击弹出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.view_main.Cursor = Cursors.Arrow;
                // Only a right click on the column header row or on the top-left corner clears the
                // grid's context menu; right clicks on cells leave it alone.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hti = view_main.HitTest(e.X, e.Y);
                    if (hti.Type == DataGridViewHitTestType.ColumnHeader || hti.Type == DataGridViewHitTestType.TopLeftHeader)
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
        /// 订阅绘制序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Draws a 1-based row number in each row header: row index 0 shows "1", drawn 10
                // px right of and 5 px below the row's top-left corner, using the column header
                // font.
                using (SolidBrush brsh = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int rowIndex = 0;
                    rowIndex = e.RowIndex + 1;
                    string rownum = rowIndex.ToString();
                    e.Graphics.DrawString(rownum, view_main.ColumnHeadersDefaultCellStyle.Font, brsh, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion 订阅Datagridview事件

        #region server事件

        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // When Annex is not an HSMessageStruct, msg is null, and MsgResponse throws on
                // msg.MsgId; that call has its own catch, which logs it.
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse tdMsgResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // The event may be raised off the UI thread, so the work is posted to the UI
                // thread. Without a window handle BeginInvoke cannot post, so the message is
                // dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(tdMsgResponse, msg);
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
                // Only message 11018, the id b_search_Click writes into Sign, is handled; any
                // other id falls through the switch and is ignored.
                switch (msg.MsgId)
                {
                    case 11018://c-s商品订立数据查询
                        {
                            // Controls are re-enabled before the reply type is checked, so the
                            // header and grid come back whether the query succeeded or failed.
                            SetControlEnable(true);
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                // Assigning the reply content and then calling InitViewData is the
                                // only path by which query results reach the grid.
                                this.DataTable_Source = msg.Content as DataTable;
                                InitViewData();
                            }
                            else
                            {
                                ErrMsg msgResponse = msg.Content as ErrMsg;
                                if (msgResponse != null)
                                {
                                    String errMsg = msgResponse.FormatErrMessage;
                                }
                                // The dialog shows the same fixed text whatever the error content
                                // holds.
                                MessageBox.Show(this, "查询失败,未知异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        #endregion server事件

        #region 文字/窗体/风格的国际化

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            //强制使用双缓冲机制，不闪烁
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property of Control, so it can only be set from
            // outside through non-public reflection.
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_head, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_openorder_his");
            // Applied after the designer settings, so the global skin replaces the designer's grid
            // colours and fonts.
            SetGridViewStytle(); //子窗口的背景颜色设置
        }

        #endregion 文字/窗体/风格的国际化

        #region 界面功能

        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // This overrides the designer's AutoSize mode for the header height, fixing it at its
            // current height.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and are skipped, so only data cells can be recoloured.
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                // Columns are matched by name, so the colouring follows the fee column even after
                // the user drags columns into a new order.
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.OpenOrder_charge))
                {
                    decimal temp_value = 0;
                    // The cell holds the n2 display string. decimal.TryParse accepts its group
                    // separators under the same culture, e.g. "-1,234.50" is negative and painted
                    // green, while text that does not parse keeps the default colour.
                    if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out temp_value))
                    {
                        if (temp_value < 0)
                        {
                            e.CellStyle.ForeColor = System.Drawing.Color.Green;
                            e.CellStyle.SelectionForeColor = System.Drawing.Color.Green;
                        }
                        else if(temp_value > 0)
                        {
                            e.CellStyle.ForeColor = System.Drawing.Color.Red;
                            e.CellStyle.SelectionForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            e.CellStyle.ForeColor = System.Drawing.Color.Black;
                            e.CellStyle.SelectionForeColor = System.Drawing.Color.Black;
                        }
                    }
                }
            }
        }

        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date parts are compared, so the time of day held by the pickers plays
                // no part.
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The end may be at most 31 days after the start: start day D with end D+31
                // passes, and D+32 is rejected.
                if (dtp_begintime.Value.Date.AddDays(31) < dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "查询时间段不能大于31天!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                HSMessageStruct sendStruct = new HSMessageStruct();
                sendStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, 11018, 1, GlobalInfo.g_iMsgQuantity);
                sendStruct.Sender = this.m_szIdentity;
                sendStruct.Receiver = Program.g_BizComm.ServiceIdentity;
                DateTime endtime_his = dtp_endtime.Value;  
                // The request carries the day after the chosen end date, e.g. an end of day D is
                // sent as D+1 in yyyy-MM-dd form.
                endtime_his = dtp_endtime.Value.AddDays(1);

                Dictionary<string, object> dirContent = new Dictionary<string, object>();
                dirContent.Add(MyKeys.OpenOrder_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dirContent.Add(MyKeys.OpenOrder_req_begintime_his, dtp_begintime.Value.ToString("yyyy-MM-dd"));
                dirContent.Add(MyKeys.OpenOrder_req_endtime_his, endtime_his.ToString("yyyy-MM-dd"));

                sendStruct.Content = dirContent;
                // Sent before the form resets itself. The reply is posted to this same UI thread
                // with BeginInvoke, so it cannot be handled until this method returns, and the
                // reset below cannot wipe it.
                this.m_oMessageClient.Notify(sendStruct.Receiver, sendStruct.oMessageDocument);
                SetControlEnable(false);
                // Clearing the source and binding the empty template means an old result is not
                // shown, or exported, while the new query runs.
                this.DataTable_Source = null;
                this.view_main.DataSource = m_dtViewTable;
                this.l_total_desc.Text = "汇总";
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置界面显示
        /// </summary>
        /// <param name="flag"></param>
        private void SetControlEnable(bool flag)
        {
            p_head.Enabled = flag;
            // The loading circle is in front of the grid in the same fill-docked panel, so showing
            // it covers the grid while the header and grid are disabled.
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            // Focus goes back to the grid in both states.
            view_main.Select();
        }

        #endregion 界面功能

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    //绘图到布局区域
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
                // The bound table holds display strings, so the file gets mapped labels and n2
                // fees, not raw codes. While a query is pending the bound template has no rows,
                // and nothing happens.
                DataTable dt = view_main.DataSource as DataTable;
                if (dt != null && dt.Rows.Count > 0)
                {
                    using (SaveFileDialog save = new SaveFileDialog())
                    {
                        save.Filter = "csv file|*.csv";
                        save.FilterIndex = 0;
                        if (save.ShowDialog() == DialogResult.OK)
                        {
                            string filePath = save.FileName;
                            //禁止导出
                            this.b_save_csv.Enabled = false;
                            this.b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle excle = new del_ExportToExcle(ExportToExcel_CSV);
                            // The table is copied so the pool thread works on its own snapshot
                            // even if a new reply rebinds the grid meanwhile. The delegate itself
                            // is passed as state so the callback can call EndInvoke on it.
                            excle.BeginInvoke(filePath, this.m_szSearchTime, dt.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), excle);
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
        /// 导出csv格式
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="time"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            // Stays false if anything throws, so any failure is reported to the user as a failed
            // export.
            bool result = false;
            try
            {
                // Only these 12 columns get headers; contractid, contractname and the transaction
                // type are not named here.
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add(MyKeys.OpenOrder_tradedate, "结算日期");
                dictionary.Add(MyKeys.OpenOrder_othername, "商品名称");
                dictionary.Add(MyKeys.OpenOrder_openordernumber, "订立单号");
                dictionary.Add(MyKeys.OpenOrder_limitordernumber, "委托单号");
                dictionary.Add(MyKeys.OpenOrder_holdordernumber, "持货单号");
                dictionary.Add(MyKeys.OpenOrder_bsflag, "买/卖");
                dictionary.Add(MyKeys.OpenOrder_qty, "订立数量");
                dictionary.Add(MyKeys.OpenOrder_openprice, "订立价");
                dictionary.Add(MyKeys.OpenOrder_charge, "手续费");
                dictionary.Add(MyKeys.OpenOrder_operatetype, "成交类型");
                dictionary.Add(MyKeys.OpenOrder_opentime, "订立时间");
                dictionary.Add(MyKeys.OpenOrder_orderoperator, "操作人");
                result = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, dictionary);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return result;
        }

        /// <summary>
        /// Signature of ExportToExcel_CSV, so the export can run asynchronously through the
        /// delegate's BeginInvoke.
        /// </summary>
        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);

        /// <summary>
        /// Signature used to carry the export result back onto the UI thread.
        /// </summary>
        public delegate void del_ExportToExcle_Complete(bool result);

        /// <summary>
        /// Runs on the pool thread that did the export. EndInvoke collects the result, and the UI
        /// update is posted back because controls may only be touched from the UI thread.
        /// </summary>
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            del_ExportToExcle excle = (del_ExportToExcle)async.AsyncState;
            bool flag = excle.EndInvoke(async);
            this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), flag);
        }

        /// <summary>
        /// Runs on the UI thread after every export attempt, so the button is always re-enabled
        /// before the result is shown.
        /// </summary>
        private void ExportToExcel_CSV_End(bool result)
        {
            this.b_save_csv.Enabled = true;
            this.b_save_csv.BackColor = Color.WhiteSmoke;
            if (result)
            {
                MessageBox.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, "导出失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

/*
 * Queries the server for the current trader's historical funds-flow records over a chosen date
 * range, shows them in a grid and exports what is shown to a CSV file. Load names and connects the
 * message client, sets both date pickers to yesterday and builds the empty grid schema. The search
 * button validates the range, sends request 11020, blanks the grid and shows the loading circle.
 * The reply arrives on the client's thread and is marshalled to MsgResponse, which stores the
 * table and lets InitViewData bind a formatted copy. The export writes a copy of the bound table
 * on a delegate's async call and reports back on the UI thread.
 */
using DockForm = WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.message;
using HolyskyComm.library;
using HolyskyComm.tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MemberClient
{
    public partial class FundsFlow_His_Form : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        #region 变量

        /// <summary>
        /// Gets its Identity in Load before Connect; it is disposed when the form closes, or at
        /// once if Load fails, which leaves the form open without a connection.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Built in Load from the form's text and window handle, so each open instance has its own
        /// name; sent as Sender on every request.
        /// </summary>
        string m_szIdentity = string.Empty;

        DataTable m_dtDataTable;
        /// <summary>
        /// The getter never hands back null or a table without columns: it replaces either with an
        /// empty nine-column table, so InitViewData reads a null reply or the null set by a new
        /// search as zero rows.
        /// </summary>
        private DataTable DataTable_Source 
        {
            set { m_dtDataTable = value; }
            get 
            {
                if (m_dtDataTable == null || m_dtDataTable.Columns.Count <= 0)
                {
                    m_dtDataTable = new DataTable();
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_tradedate);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_fwid);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_did);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_fwtype);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_amount);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_balance);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_rnno);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_desc);
                    m_dtDataTable.Columns.Add(MyKeys.FundsFlow_ortime);
                }
                return m_dtDataTable; 
            }
        }
        /// <summary>
        /// Empty schema template, with the hidden did column first. It is bound while a search is
        /// pending, and InitViewData copies its schema, so it stays empty.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Passed as the time argument of the CSV export.
        /// </summary>
        string m_szSearchTime = "";

        Dictionary<int, string> m_dirSelDay = new Dictionary<int, string>();
        #endregion

        /// <summary>
        /// InitializeComponent has to run first because SetFormStyle touches view_main and p_head.
        /// </summary>
        public FundsFlow_His_Form()
        {
            InitializeComponent();
            SetLanguage();
            SetFormStyle();
        }

        #region FormEvents

        private void FundsFlow_His_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void FundsFlow_His_Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window if needed, and the handle makes the identity
                // differ between two open copies of this form.
                m_szIdentity = this.ToString() + "_" + Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;

                // The handler is attached before Connect so it is in place once messages can
                // arrive.
                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Both pickers start on the day before today, so the first search covers one day.
                dtp_begintime.Value = DateTime.Now.AddDays(-1);
                dtp_endtime.Value = DateTime.Now.AddDays(-1);

                InitView();
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        #region init

        /// <summary>
        /// 初始化列表
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_did);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_tradedate);
                // fwid is typed Int64, so a fwid that does not parse as an integer makes the row
                // assignment in InitViewData throw; the catch logs it and the grid keeps its
                // earlier source.
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_fwid, typeof(Int64));
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_fwtype);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_amount);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_balance);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_rnno);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_ortime);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_desc);

                // Binding makes the grid generate one column per table column, named by its key,
                // which is what the lookups below index by; this must come before them.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.FundsFlow_tradedate].HeaderText = "结算日期";
                view_main.Columns[MyKeys.FundsFlow_fwid].HeaderText = "流水号";
                view_main.Columns[MyKeys.FundsFlow_fwtype].HeaderText = "流水类型";
                view_main.Columns[MyKeys.FundsFlow_amount].HeaderText = "变动资金";
                view_main.Columns[MyKeys.FundsFlow_balance].HeaderText = "变后资金";
                view_main.Columns[MyKeys.FundsFlow_rnno].HeaderText = "关联单号";
                view_main.Columns[MyKeys.FundsFlow_ortime].HeaderText = "流水时间";
                view_main.Columns[MyKeys.FundsFlow_desc].HeaderText = "备注";

                view_main.Columns[MyKeys.FundsFlow_tradedate].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_tradedate].MinimumWidth = 100;
                view_main.Columns[MyKeys.FundsFlow_fwid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_fwid].MinimumWidth = 100;
                view_main.Columns[MyKeys.FundsFlow_fwid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_fwid].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_fwtype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_fwtype].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_amount].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_amount].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_balance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_balance].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_rnno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_rnno].MinimumWidth = 120;
                view_main.Columns[MyKeys.FundsFlow_ortime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.FundsFlow_ortime].MinimumWidth = 140;
                view_main.Columns[MyKeys.FundsFlow_desc].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.FundsFlow_desc].MinimumWidth = 140;
                // did is kept in the data but never shown.
                view_main.Columns[MyKeys.FundsFlow_did].Visible = false;
                view_main.Columns[MyKeys.FundsFlow_did].Tag = 0;
                view_main.Columns[MyKeys.FundsFlow_tradedate].Tag = 0;
                // With Programmatic sort mode a header click does not sort the column by itself.
                view_main.Columns[MyKeys.FundsFlow_tradedate].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_fwid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_fwtype].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_amount].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_balance].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_rnno].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_ortime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_desc].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.FundsFlow_tradedate].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_fwid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_fwtype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_rnno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.FundsFlow_ortime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Amount and balance hold "n2" text after InitViewData, so they are right-aligned
                // like numbers.
                view_main.Columns[MyKeys.FundsFlow_amount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.FundsFlow_balance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                HSDataGridViewColumnSelector oSelector = new HSDataGridViewColumnSelector(view_main);
                // Turned off only after the columns exist, so later rebinding in InitViewData and
                // b_search_Click reuses these configured columns instead of regenerating them.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }
        /// <summary>
        /// 显示列表数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // "1=1" matches every row; an empty source gives an empty array and an empty grid.
                DataRow[] rows = DataTable_Source.Select("1=1");
                if (rows != null)
                {
                    // Copy followed by Clear yields an empty table with the view's schema; a fresh
                    // table is bound on every reply, so m_dtViewTable itself never gets rows.
                    DataTable dtData = m_dtViewTable.Copy();
                    dtData.Rows.Clear();
                    foreach (DataRow row in rows)
                    {
                        DataRow newrow = dtData.NewRow();
                        newrow[MyKeys.FundsFlow_tradedate] = row[MyKeys.FundsFlow_tradedate];
                        newrow[MyKeys.FundsFlow_did] = row[MyKeys.FundsFlow_did];
                        newrow[MyKeys.FundsFlow_fwid] = row[MyKeys.FundsFlow_fwid];
                        // Text is turned into a decimal and formatted with two decimals and group
                        // separators, e.g. 1234.5 becomes "1,234.50" in a culture that uses those
                        // separators. A DBNull or non-numeric value throws, and the catch drops
                        // the whole display.
                        newrow[MyKeys.FundsFlow_amount] = Convert.ToDecimal(row[MyKeys.FundsFlow_amount]).ToString("n2");
                        newrow[MyKeys.FundsFlow_balance] = Convert.ToDecimal(row[MyKeys.FundsFlow_balance]).ToString("n2");
                        newrow[MyKeys.FundsFlow_rnno] = row[MyKeys.FundsFlow_rnno];
                        newrow[MyKeys.FundsFlow_desc] = row[MyKeys.FundsFlow_desc];
                        newrow[MyKeys.FundsFlow_ortime] = row[MyKeys.FundsFlow_ortime];
                        // On a failed parse TryParse sets fwtype to 0, not -1, so a code such as
                        // "3" is shown through the lookup and any code missing from
                        // dir_FundsFlowType is shown as its raw text.
                        int fwtype = -1;
                        int.TryParse(row[MyKeys.FundsFlow_fwtype].ToString(), out fwtype);
                        if (GlobalInfo.dir_FundsFlowType.ContainsKey(fwtype))
                        {
                            newrow[MyKeys.FundsFlow_fwtype] = GlobalInfo.dir_FundsFlowType[fwtype];
                        }
                        else
                        {
                            newrow[MyKeys.FundsFlow_fwtype] = row[MyKeys.FundsFlow_fwtype].ToString();
                        }
                        dtData.Rows.Add(newrow);
                    }
                    view_main.DataSource = dtData;
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }
        #endregion

        /// <summary>
        /// A right click on a column header or the top-left corner removes the grid's context menu.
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
                        view_main.ContextMenuStrip = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Draws the 1-based row number in the row header, 10 px right and 5 px down from the row's
        /// corner; row index 0 shows "1".
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;

                    index = e.RowIndex + 1;

                    string strIndex = index.ToString();
                    e.Graphics.DrawString(strIndex, view_main.ColumnHeadersDefaultCellStyle.Font, b,
                        e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        /// <summary>
        /// DoubleBuffered is protected on Control, so reflection is used to turn it on for the grid
        /// and header panel, cutting flicker during the custom painting.
        /// </summary>
        public void SetFormStyle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_head.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_head, true, null);

            Icon = Program.g_Picture.GetIcon("fico_fundsflow_his");

            SetGridViewStytle();
        }

        /// <summary>
        /// 控件的格式
        /// </summary>
        private void SetGridViewStytle()
        {
            //背景色
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            // Colours come from the shared grid skin, so every grid that uses it looks the same.
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;

            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            // The cell font comes from the account's local settings, not from the designer.
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Header height resizing is switched off here, replacing the AutoSize mode set in the
            // designer.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion

        #region IMessageDeal 成员
        /// <summary>
        /// Raised on the message client's thread; BeginInvoke queues MsgResponse on the UI thread.
        /// Without a window handle the message is dropped, and an Annex that is not an
        /// HSMessageStruct throws in the cast and is only logged.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oStruct = (HSMessageStruct)e.Message.Annex;

                GlobalInfo.Del_MessageResponse oDel = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(oDel, new object[] { oStruct });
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
                // Only 11020, the id b_search_Click sends, is handled; every other message is
                // ignored.
                switch (msg.MsgId)
                {
                    case 11020:
                        {
                            // Controls come back on whether the reply succeeded or not.
                            SetControlEnable(true);
                            if (msg.MsgType == enHSMessageType.answer)
                            {
                                // A Content that is not a DataTable stores null, which the getter
                                // turns into an empty table, so the grid shows zero rows.
                                DataTable_Source = msg.Content as DataTable;
                                InitViewData();
                            }
                            else
                            {
                                // Any reply that is not an answer shows the failure box and leaves
                                // the grid bound to the empty template set when the search began.
                                ErrMsg emg = msg.Content as ErrMsg;
                                if (emg != null)
                                {
                                    MessageBox.Show(this, "查询失败,未知异常!", "提示",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                else
                                {
                                    MessageBox.Show(this, "查询失败,未知异常!", "提示",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                        break;
                    default:
                        break; 
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }
        #endregion

        #region ButtonEvents

        /// <summary>
        /// 资金金额变动颜色显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells of the amount column are coloured. The "n2" text is parsed back with
            // grouping allowed: below zero is green, above zero red, zero black, and text that
            // does not parse keeps the default colour.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                decimal tempdcValue = 0;
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out tempdcValue))
                {
                    if (tempdcValue < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (tempdcValue > 0)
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

        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                // The begin date may not come after the end date; only the date part is compared.
                if (dtp_begintime.Value.Date > dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "开始日期需小于等于结束日期!", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The span may be at most 31 days: begin on day D with end on D+31 passes, because
                // D+31 is not less than itself, while D+32 is refused.
                if (dtp_begintime.Value.Date.AddDays(31) < dtp_endtime.Value.Date)
                {
                    MessageBox.Show(this, "查询时间段不能大于31天!", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                HSMessageStruct oStruct = new HSMessageStruct();
                // 11020 is the message id MsgResponse switches on for the reply.
                oStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, 11020, 1, GlobalInfo.g_iMsgQuantity);
                oStruct.Sender = m_szIdentity;
                oStruct.Receiver = Program.g_BizComm.ServiceIdentity;

                DateTime begindate;
                DateTime enddate;
                begindate = dtp_begintime.Value;
                // The end date is sent as the day after the chosen one, so picking the same day in
                // both pickers sends that day and the next as "yyyy-MM-dd" text.
                enddate = dtp_endtime.Value.AddDays(1);

                Dictionary<string, object> req = new Dictionary<string, object>();
                // The trader's did from the login info scopes the query.
                req.Add(MyKeys.FundsFlow_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                req.Add(MyKeys.FundsFlow_req_begintime, begindate.ToString("yyyy-MM-dd"));
                req.Add(MyKeys.FundsFlow_req_endtime, enddate.ToString("yyyy-MM-dd"));

                oStruct.Content = req;

                // Notify only sends the request; the result arrives later through
                // Message_MessageReceived.
                m_oMessageClient.Notify(oStruct.Receiver, oStruct.oMessageDocument);

                // The header and grid stay disabled, with the loading circle over them, until a
                // 11020 reply comes in.
                SetControlEnable(false);

                // Clearing the source and rebinding the empty template removes the old rows while
                // waiting, which also leaves the export with nothing to write.
                DataTable_Source = null;
                view_main.DataSource = m_dtViewTable;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 占位符
        /// </summary>
        /// <param name="flag"></param>
        private void SetControlEnable(bool flag)
        {
            // flag true shows the header panel and grid and hides and stops the loading circle;
            // false does the reverse.
            p_head.Enabled = flag;
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
            view_main.Enabled = flag;
            view_main.Select();
        }

        /// <summary>
        /// 表格内绘制ICON
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_Paint( object sender, PaintEventArgs e )
        {
            try
            {
                // Draws the layout icon in the top-left header cell, placed by the row header
                // width: with the designer's width of 40 its left edge is at x = 11.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch( Exception ex )
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 历史资金流水到处, CSV格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_save_csv_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports whatever table is bound, so the file gets the displayed text (type
                // names, "n2" amounts). A pending search or an empty result has no rows, and
                // nothing happens.
                DataTable dtViewData = view_main.DataSource as DataTable;
                if (dtViewData != null && dtViewData.Rows.Count > 0)
                {
                    using (SaveFileDialog sfd = new SaveFileDialog())
                    {
                        sfd.Filter = "csv file|*.csv";
                        sfd.FilterIndex = 0;
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            string filepath = sfd.FileName;
                            b_save_csv.Enabled = false;
                            b_save_csv.BackColor = Color.Silver;
                            del_ExportToExcle del = new del_ExportToExcle(ExportToExcel_CSV);
                            // The copy keeps the background write off the bound table; the
                            // delegate travels as AsyncState so the callback can call EndInvoke.
                            // The button stays disabled until ExportToExcel_CSV_End.
                            del.BeginInvoke(filepath, m_szSearchTime, dtViewData.Copy(), new AsyncCallback(ExportToExcel_CSV_CallBack), del);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public delegate bool del_ExportToExcle(string filepath, string time, DataTable dt);
        public delegate void del_ExportToExcle_Complete(bool result);
        /// <summary>
        /// Runs off the UI thread. The map pairs the eight visible column keys with their header
        /// texts and leaves out did; any exception is logged and reported as false.
        /// </summary>
        private bool ExportToExcel_CSV(string filepath, string time, DataTable data)
        {
            bool res = false;
            try
            {
                Dictionary<string, string> RequiredField = new Dictionary<string, string>();
                RequiredField.Add(MyKeys.FundsFlow_tradedate, "结算日期");
                RequiredField.Add(MyKeys.FundsFlow_fwid, "流水号");
                RequiredField.Add(MyKeys.FundsFlow_fwtype, "流水类型");
                RequiredField.Add(MyKeys.FundsFlow_amount, "变动资金");
                RequiredField.Add(MyKeys.FundsFlow_balance, "变后资金");
                RequiredField.Add(MyKeys.FundsFlow_rnno, "关联单号");
                RequiredField.Add(MyKeys.FundsFlow_ortime, "流水时间");
                RequiredField.Add(MyKeys.FundsFlow_desc, "备注");
                
                res = HSSaveToExcel.Instance().SaveToExcel_CSV(filepath, time, data, RequiredField);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return res;
        }
        private void ExportToExcel_CSV_CallBack(IAsyncResult async)
        {
            // The delegate from AsyncState pairs this EndInvoke with the BeginInvoke in
            // b_save_csv_Click and gives the export's result.
            del_ExportToExcle AsyncDel = (del_ExportToExcle)async.AsyncState;
            bool res = AsyncDel.EndInvoke(async);
            try
            {
                if (this.IsHandleCreated)
                {
                    // The result is sent back to the UI thread; once the handle is gone it is
                    // dropped and the button is not re-enabled.
                    this.BeginInvoke(new del_ExportToExcle_Complete(ExportToExcel_CSV_End), res);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 历史资金流水到处, CSV格式
        /// </summary>
        /// <param name="res"></param>
        private void ExportToExcel_CSV_End(bool res)
        {
            // Re-enables the export button and restores its colour before showing the result
            // message.
            b_save_csv.Enabled = true;
            b_save_csv.BackColor = System.Drawing.Color.WhiteSmoke;
            if (res)
                MessageBox.Show(this, "导出成功!", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(this, "导出失败!", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}

/*
 * Shows the logged-in trader's funds flow list in a dockable window. On load it connects a message
 * client under a per-window identity, builds the display table and grid columns, fills the grid
 * from the cached source table (empty at first) and sends a list request. The reply comes back
 * through the client's event and is passed to the UI thread by BeginInvoke into MsgResponse, which
 * replaces the source table, rebuilds the display rows and hides the loading circle. The button
 * and the context menu send the request again, and the paint handlers number the rows, colour
 * amounts and draw a corner icon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    public partial class FundsFlowForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Sends list requests and receives replies; disposed when the form closes or when Load
        /// fails.
        /// </summary>
        private HolyskyComm.message.HSMessageClient m_oMessageClient = new HolyskyComm.message.HSMessageClient();
        /// <summary>
        /// Set in Load and used as the request Sender so replies route back to this window; stays
        /// empty until then.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Schema template for the grid: InitView rebuilds it and InitViewData copies its columns.
        /// Only fwid is typed (long); the other columns hold strings.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        private DataTable m_dtDataTable;
        /// <summary>
        /// Source rows as received. The getter lazily creates an eight-column string table whenever
        /// the field is null or has no columns, so the first InitViewData sees an empty table
        /// rather than null. The setter stores whatever table a reply carried; it must contain
        /// every named column or InitViewData fails and logs.
        /// </summary>
        private DataTable DataTable_Source
        {
            get
            {
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0) return m_dtDataTable;
                m_dtDataTable = new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_fwid);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_did);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_fwtype);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_amount);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_balance);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_rnno);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_desc);
                m_dtDataTable.Columns.Add(MyKeys.FundsFlow_ortime);
                return m_dtDataTable;
            }
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because SetFormStyle configures view_main, which it
        /// creates.
        /// </summary>
        public FundsFlowForm()
        {
            this.InitializeComponent();
            this.SetLanguage();
            this.SetFormStyle();
        }

        private void FundsFlowForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        /// <summary>
        /// Order matters: the identity needs the window handle, the client must connect before the
        /// request is sent, and InitView must build the schema and columns before InitViewData
        /// copies and binds them. Any exception skips the remaining steps, disposes the client and
        /// is logged.
        /// </summary>
        private void FundsFlowForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Form.ToString yields the type name plus the caption, and the handle number keeps
                // the identity distinct between open instances of this form.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<HolyskyComm.message.MessageEventArgs>(this.Message_MessageReceived);
                m_oMessageClient.Connect(HolyskyComm.message.HSMessageServer.ServerSite);
                this.InitView();
                this.InitViewData();
                this.RefreshCloseOrderData(true);
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化数据表
        /// </summary>
        private void InitView()
        {
            try
            {
                // Columns are created fresh on every call; the order here sets the grid's column
                // order, since binding generates grid columns from them.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_did);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_fwid, typeof(long));
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_fwtype);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_amount);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_balance);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_rnno);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_ortime);
                m_dtViewTable.Columns.Add(MyKeys.FundsFlow_desc);

                //显示表格
                this.view_main.DataSource = this.m_dtViewTable;
                // Binding just generated grid columns named after the table columns, so they can
                // be looked up by key; did gets no header because it is hidden below.
                this.view_main.Columns[MyKeys.FundsFlow_fwid].HeaderText = "流水号";
                this.view_main.Columns[MyKeys.FundsFlow_fwtype].HeaderText = "流水类型";
                this.view_main.Columns[MyKeys.FundsFlow_amount].HeaderText = "变动资金";
                this.view_main.Columns[MyKeys.FundsFlow_balance].HeaderText = "变后资金";
                this.view_main.Columns[MyKeys.FundsFlow_rnno].HeaderText = "关联单号";
                this.view_main.Columns[MyKeys.FundsFlow_desc].HeaderText = "备注";
                this.view_main.Columns[MyKeys.FundsFlow_ortime].HeaderText = "流水时间";
                
                // Each column sizes to its displayed contents but never below its minimum; desc
                // alone fills the remaining width.
                this.view_main.Columns[MyKeys.FundsFlow_fwid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.FundsFlow_fwid].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.FundsFlow_fwtype].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.FundsFlow_fwtype].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.FundsFlow_amount].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.FundsFlow_amount].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.FundsFlow_balance].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;                
                this.view_main.Columns[MyKeys.FundsFlow_balance].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.FundsFlow_rnno].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                this.view_main.Columns[MyKeys.FundsFlow_rnno].MinimumWidth = 120;
                this.view_main.Columns[MyKeys.FundsFlow_ortime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;                
                this.view_main.Columns[MyKeys.FundsFlow_ortime].MinimumWidth = 140;
                this.view_main.Columns[MyKeys.FundsFlow_desc].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.view_main.Columns[MyKeys.FundsFlow_desc].MinimumWidth = 140;

                this.view_main.Columns[MyKeys.FundsFlow_did].Visible = false;
                this.view_main.Columns[MyKeys.FundsFlow_did].Tag = 0;
                this.view_main.Columns[MyKeys.FundsFlow_fwid].Tag = 0;
                // Programmatic mode stops a header click from sorting the grid on its own.
                this.view_main.Columns[MyKeys.FundsFlow_fwid].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.FundsFlow_fwtype].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.FundsFlow_amount].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.FundsFlow_balance].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.FundsFlow_rnno].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.FundsFlow_ortime].SortMode = DataGridViewColumnSortMode.Programmatic;
                this.view_main.Columns[MyKeys.FundsFlow_desc].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Money columns are right-aligned; ids, type and time are centered; desc keeps the
                // default left alignment.
                this.view_main.Columns[MyKeys.FundsFlow_fwid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.FundsFlow_fwtype].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.FundsFlow_rnno].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.FundsFlow_ortime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.view_main.Columns[MyKeys.FundsFlow_amount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.view_main.Columns[MyKeys.FundsFlow_balance].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                
                                                
                HolyskyComm.tool.HSDataGridViewColumnSelector oHSDataGridViewColumnSelector = new HolyskyComm.tool.HSDataGridViewColumnSelector(this.view_main);

                // Turning auto-generation off keeps the configured columns (headers, widths,
                // alignment) when InitViewData later binds a new table with the same column names.
                this.view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(this.view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
                
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Select returns every row; on an empty source the loop adds nothing and the grid
                // is bound to an empty table with the same columns.
                DataRow[] drs = this.DataTable_Source.Select("1=1");
                if (drs != null)
                {
                    // A fresh table with the view schema (fwid still long) is filled and then
                    // bound, so the table currently shown is not modified during the rebuild.
                    DataTable new_dt = m_dtViewTable.Copy();
                    new_dt.Rows.Clear();
                    foreach (DataRow dr in drs)
                    {
                        DataRow new_dataRow = new_dt.NewRow();
                        new_dataRow[MyKeys.FundsFlow_did] = dr[MyKeys.FundsFlow_did];
                        // The value is converted into the long column; a non-numeric id throws,
                        // the whole rebuild is abandoned, and the grid keeps its previous table.
                        new_dataRow[MyKeys.FundsFlow_fwid] = dr[MyKeys.FundsFlow_fwid];
                        // Amounts become formatted text using the current culture; for example
                        // 1234.5 becomes "1,234.50". A DBNull or empty value throws and ends the
                        // rebuild in the catch.
                        new_dataRow[MyKeys.FundsFlow_amount] = Convert.ToDecimal(dr[MyKeys.FundsFlow_amount]).ToString("n2");
                        new_dataRow[MyKeys.FundsFlow_balance] = Convert.ToDecimal(dr[MyKeys.FundsFlow_balance]).ToString("n2");
                        new_dataRow[MyKeys.FundsFlow_rnno] = dr[MyKeys.FundsFlow_rnno];
                        new_dataRow[MyKeys.FundsFlow_desc] = dr[MyKeys.FundsFlow_desc];
                        new_dataRow[MyKeys.FundsFlow_ortime] = dr[MyKeys.FundsFlow_ortime];

                        // TryParse sets ivalue to 0 when parsing fails, so an unparseable type is
                        // looked up under key 0. A known code, for example "3" with key 3 present,
                        // shows the mapped name; an unknown one, such as "99", shows the raw text.
                        int ivalue = -1;
                        Int32.TryParse(dr[MyKeys.FundsFlow_fwtype].ToString(), out ivalue);
                        if (GlobalInfo.dir_FundsFlowType.ContainsKey(ivalue))
                        {
                            new_dataRow[MyKeys.FundsFlow_fwtype] = GlobalInfo.dir_FundsFlowType[ivalue];
                        }
                        else
                        {
                            new_dataRow[MyKeys.FundsFlow_fwtype] = dr[MyKeys.FundsFlow_fwtype].ToString();
                        }

                        new_dt.Rows.Add(new_dataRow);
                    }

                    //显示表格
                    this.view_main.DataSource = new_dt;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void RefreshCloseOrderData(bool showwait)
        {
            try
            {
                // Builds a list request: Sign is formatted from the global pattern with the
                // message type id, 1 and the global quantity, and the content carries the
                // logged-in trader's did.
                HolyskyComm.library.HSMessageStruct ostruct = new HolyskyComm.library.HSMessageStruct();
                ostruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enTradeMessageType.TT_GetFundsFlowList, 1, GlobalInfo.g_iMsgQuantity);
                ostruct.Sender = m_szIdentity;
                ostruct.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dic_content = new Dictionary<string, object>();                
                dic_content.Add(MyKeys.FundsFlow_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                ostruct.Content = dic_content;
                // Notify only sends; the list arrives later through Message_MessageReceived.
                m_oMessageClient.Notify(ostruct.Receiver, ostruct.oMessageDocument);

                // The circle is shown only after a successful send and is hidden only when
                // MsgResponse handles a funds-flow message, so it stays visible until such a reply
                // comes.
                if (showwait)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        
        /// <summary>
        /// 右键菜单点击事件 - 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Matched by item name, so only the refresh entry triggers a request.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    this.RefreshCloseOrderData(true);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }        

        /// <summary>
        /// 右键时在表头不显示菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.view_main.Cursor = Cursors.Arrow;
                // The grid's menu is chosen on each right-button press: over a column header or
                // the top-left corner it is removed so no menu opens there, and anywhere else the
                // refresh menu is attached again.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitInfo = this.view_main.HitTest(e.X, e.Y);
                    if (hitInfo.Type == DataGridViewHitTestType.ColumnHeader || hitInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        this.view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.view_main.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        
        /// <summary>
        /// 构建序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The brush takes the row header text colour and is disposed after drawing.
                using (SolidBrush b = new SolidBrush(this.view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iindex = 0;
                    // Rows are numbered from the bottom up: with 5 rows the top row (index 0)
                    // shows 5 and the last row (index 4) shows 1. The number is drawn in the row
                    // header, 10 by 5 pixels from the row's top-left corner, using the column
                    // header font.
                    iindex = this.view_main.RowCount - e.RowIndex;
                    string p_str = iindex.ToString();
                    e.Graphics.DrawString(p_str, this.view_main.ColumnHeadersDefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region interface IFormSetting Members
        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // Double buffering is enabled on the form, and on the grid through reflection because
            // DoubleBuffered is not public there.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this.view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");

            // Runs from the constructor, so the skin values replace the designer's colours before
            // the form is shown.
            SetGridViewStytle();
        }

        private void SetGridViewStytle()
        {
            this.view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            this.view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            this.view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            this.view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            this.view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            this.view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            // Overrides the designer's AutoSize so header height stays fixed.
            this.view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }
        #endregion
        /// <summary>
        /// 交易类型消息处理平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, HolyskyComm.message.MessageEventArgs e)
        {
            try
            {
                // If the annex is not an HSMessageStruct, msg is null and the call to MsgResponse
                // fails inside its own catch, which logs the error.
                HolyskyComm.library.HSMessageStruct msg = e.Message.Annex as HolyskyComm.library.HSMessageStruct;
                
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(this.MsgResponse);

                // BeginInvoke queues MsgResponse on the form's UI thread without waiting; messages
                // that arrive while the window has no handle are dropped.
                if (this.IsHandleCreated) this.BeginInvoke(del, msg);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 交易消息处理
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                // Only the funds-flow list id is handled; any other message id is ignored.
                switch (msg.MsgId)
                {
                    case (int)enTradeMessageType.TT_GetFundsFlowList:       //获取资金流水数据,资金流水表
                        // A non-Response message, or content that is not a DataTable, leaves the
                        // current data in place, but the circle is still hidden below.
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.Response)
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null)
                            {
                                this.DataTable_Source = dt;
                                this.InitViewData();
                            }
                        }
                        this.ntLoadingCircle.Visible = false;
                        this.ntLoadingCircle.Active = false;
                        break;
                };
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 设置变动资金单元格字体颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells in the amount column are coloured; a negative index means a header
            // cell.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && this.view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                decimal dprofit = 0;
                // The cell holds the "n2" text, which decimal.TryParse accepts with its group
                // separators: "-1,234.50" parses to -1234.50 and turns green, a positive value red
                // and zero black. Text that fails to parse keeps the default style, and setting
                // the selection colour as well keeps the colour on a selected row.
                if (decimal.TryParse(this.view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dprofit))
                {
                    if (dprofit < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (dprofit > 0)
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
            // Does the same as the context menu's refresh item.
            this.RefreshCloseOrderData(true);
        }

        /// <summary>
        /// 左上角画图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            // Drawn after the grid paints itself, so the icon sits over the top-left header cell;
            // with the row header width of 40 it lands at x = 40 / 2 - 9 = 11, y = 3. Nothing is
            // drawn when the global icon is null.
            try
            {
                // paint over the column header cell
                if (GlobalInfo.g_iconGridViewLayOut != null)
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, this.view_main.RowHeadersWidth / 2 - 9, 3);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}

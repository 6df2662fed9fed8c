/*
 * Shows a filterable, read-only list of warehouse receipts for the logged-in trader and opens a
 * detail dialog for the chosen receipt. On load the form gives its message client an identity
 * built from its window handle, connects it, builds the grid schema and the product and warehouse
 * filter lists, then sends request 13001 built from the filter controls. The reply comes in on the
 * client's event, is queued onto the UI thread with BeginInvoke, stored as the source table and
 * copied row by row into a fresh table bound to the grid, newest entry date first. Search and the
 * refresh menu resend the request, Reset only clears the filters, and Print or a double-click
 * opens the detail dialog for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    public partial class WarehouseReceiptForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Raw result table from the last 13001 reply; read only through DataTable_Source, which
        /// replaces a null or column-less table with an empty one.
        /// </summary>
        private DataTable m_dtDataTable;

        /// <summary>
        /// Gives InitViewData a table it can always query: before any reply arrives, it returns an
        /// empty table with the expected columns, so the first InitViewData call in OnLoad binds an
        /// empty grid instead of failing.
        /// </summary>
        private DataTable DataTable_Source
        {
            set
            {
                // Stores whatever the server returned, so a reply whose table has columns is kept
                // exactly as sent, whatever its schema.
                m_dtDataTable = value;
            }
            get
            {
                // A table that exists and has at least one column counts as valid, even with zero
                // rows; only null or schema-less tables fall through and get rebuilt.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }

                // Fallback schema: every column is added by name only, so each is a string column
                // and the table has no rows.
                m_dtDataTable = new DataTable();

                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpid);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpcode);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_whid);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_whname);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctid);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctname);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_wghtunit);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_drcode);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_drname);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_wghtsd);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_wght);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_diff);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_qty);
                m_dtDataTable.Columns.Add(MyKeys.WarehouseReceipt_res_time);

                return m_dtDataTable;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because SetFormStyle reaches into view_main and
        /// assumes its designer styles already exist.
        /// </summary>
        public WarehouseReceiptForm()
        {
            InitializeComponent();

            SetLanguage();
            SetFormStyle();
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Double-buffers the form's own painting, and the grid's below, to cut flicker when
            // the grid is redrawn during row and header painting.
            this.SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer
                , true);
            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with NonPublic | Instance binding flags.
            this.view_main.GetType()
                .GetProperty("DoubleBuffered"
                    , System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(this.view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");

            // Runs after the designer styles are in place so the global skin colours and font
            // replace them.
            SetGridViewStytle();
        }

        private void SetGridViewStytle()
        {
            // Every colour and the cell font come from process-wide settings, so all grids using
            // the same skin look alike; this also swaps the designer's AutoSize header height mode
            // for DisableResizing.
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
        /// Created with the form but only given an identity and connected in OnLoad; it is disposed
        /// in OnClosed, or straight away if OnLoad fails.
        /// </summary>
        private HolyskyComm.message.HSMessageClient m_oMessageClient = new HolyskyComm.message.HSMessageClient();

        /// <summary>
        /// The event may be raised on a thread other than the form's, so no controls are touched
        /// here: the message annex is cast and MsgResponse is queued onto the UI thread with
        /// BeginInvoke. If the form has no window handle yet, or has lost it, the message is
        /// dropped. An annex of the wrong type throws an InvalidCastException, which is logged and
        /// the message ignored.
        /// </summary>
        public void Message_MessageReceived(object sender, HolyskyComm.message.MessageEventArgs e)
        {
            try
            {
                HolyskyComm.library.HSMessageStruct msg = (HolyskyComm.library.HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse d = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                    this.BeginInvoke(d, msg);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Sender name for outgoing requests and the identity the message client registers under;
        /// set in OnLoad before the first RefreshData so replies can be routed back to this window.
        /// </summary>
        string m_szIdentity = string.Empty;

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. Only message id 13001, the id RefreshData
        /// puts into its sign, is handled; any other id is ignored.
        /// </summary>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 13001:
                        // The grid is rebuilt only for a DataTransfer message whose content is a
                        // DataTable; any other 13001 message leaves the current rows in place.
                        if (msg.MsgType == HolyskyComm.library.enHSMessageType.DataTransfer)
                        {
                            DataTable dtResult = msg.Content as DataTable;
                            if (dtResult != null)
                            {
                                DataTable_Source = dtResult;
                                InitViewData();
                            }
                        }
                        // Hides the spinner for every 13001 reply, whether or not it carried data,
                        // so a failed or empty answer still ends the wait display.
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// base.OnLoad runs first so the form's own Load handlers see it before any network work
        /// starts. The order inside the try matters: the identity is set before Connect and before
        /// RefreshData uses it as the sender; InitView builds the schema that InitViewData copies;
        /// and both combo boxes are filled before RefreshData reads their selections.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Adding the window handle makes the identity differ between several open copies
                // of this form, so each receives only the replies to its own requests.
                m_szIdentity = this.ToString()
                    + "_"
                    + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;

                m_oMessageClient.MessageReceived += Message_MessageReceived;
                m_oMessageClient.Connect(HolyskyComm.message.HSMessageServer.ServerSite);

                InitView();
                InitViewData();
                InitContract();
                Initwarehouse();

                RefreshData(true);
            }
            catch (Exception ex)
            {
                // Any failure in the steps above, such as a bad warehouse id or a duplicate
                // product id, skips the steps after it, including the first query, and drops the
                // message client.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Reads the fields of the selected row and opens the detail dialog modally; the form does
        /// not refresh when the dialog closes. The receipt id is passed as the raw cell value, the
        /// others as their string form.
        /// </summary>
        private void b_print_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedDataRow != null)
                {
                    object rpid = SelectedDataRow[MyKeys.WarehouseReceipt_res_rpid];
                    string drcode = SelectedDataRow[MyKeys.WarehouseReceipt_res_drcode].ToString();
                    string drname = SelectedDataRow[MyKeys.WarehouseReceipt_res_drname].ToString();
                    string rpcode = SelectedDataRow[MyKeys.WarehouseReceipt_res_rpcode].ToString();
                    string ctname = SelectedDataRow[MyKeys.WarehouseReceipt_res_ctname].ToString();
                    string resTime = SelectedDataRow[MyKeys.WarehouseReceipt_res_time].ToString();

                    WarehouseReceiptDetailForm p = new WarehouseReceiptDetailForm(rpid, drcode, drname, rpcode, ctname, resTime);
                    p.ShowDialog();
                }
                else
                {
                    // Shown when no row is selected, for example when the grid is empty.
                    MessageBoxEx.Show(this, "请选择一条仓单记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Items are matched by Name, not by Text, so the displayed caption can change without
        /// breaking this switch.
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                switch (e.ClickedItem.Name)
                {
                    case "menuitem_refresh":
                        RefreshData(true);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Decides per right-click whether the grid has a context menu: none over the column
        /// headers or the top-left corner cell, the refresh menu everywhere else. Assigning the
        /// menu here, before the grid handles the click, decides which menu opens for that click.
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets the cursor on every mouse press, whichever button was used.
                view_main.Cursor = System.Windows.Forms.Cursors.Arrow;

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hti = view_main.HitTest(e.X, e.Y);
                    if (hti.Type == DataGridViewHitTestType.ColumnHeader
                        || hti.Type == DataGridViewHitTestType.TopLeftHeader)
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

        /// <summary>
        /// Draws a row number in each row header, counting down from the bottom. With 5 rows, row
        /// index 0 shows 5 and index 4 shows 1, so the newest row at the top carries the highest
        /// number.
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Uses the row header text colour and the column header font, and draws 10 pixels
                // right and 5 pixels down from the row's top-left corner; the brush is disposed
                // after each row.
                using (SolidBrush b = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int index = 0;
                    index = view_main.RowCount - e.RowIndex;
                    string line = index.ToString(); ;
                    e.Graphics.DrawString(line,
                        view_main.ColumnHeadersDefaultCellStyle.Font, b,
                        e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Colours cells of the column named MyKeys.FundsFlow_amount by sign: green below zero, red
        /// above zero, black at zero, in both normal and selected states. Header cells (index -1)
        /// are skipped, and text that does not parse as a decimal keeps the default style.
        /// </summary>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.FundsFlow_amount))
            {
                decimal iAmount = 0;
                if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out iAmount))
                {
                    if (iAmount < 0)
                    {
                        e.CellStyle.ForeColor = Color.Green;
                        e.CellStyle.SelectionForeColor = Color.Green;
                    }
                    else if (iAmount > 0)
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
        /// Sends a new query built from the current filter values; the grid changes only when the
        /// reply arrives.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            RefreshData(true);
        }

        /// <summary>
        /// Restores the filters without querying; index 0 of each combo box is the "全部" entry added
        /// by InitContract and Initwarehouse, which GetRequestContent treats as no filter.
        /// </summary>
        private void b_reset_Click(object sender, EventArgs e)
        {
            tb_receipt_code.Text = "";

            if (this.cbb_contract.Items.Count > 0)
            {
                this.cbb_contract.SelectedIndex = 0;
            }
            if (this.cbb_whname.Items.Count > 0)
            {
                this.cbb_whname.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Draws the shared layout icon over the grid's top-left header cell. With a 40-pixel row
        /// header width the icon is drawn at x = 40 / 2 - 9 = 11, y = 3; nothing is drawn when no
        /// icon is set.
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
        /// Double-clicking a data cell opens the same detail dialog as Print; header double-clicks
        /// have a negative row or column index and are ignored. The grid selects the clicked row
        /// before the double-click is raised, so the dialog shows that row.
        /// </summary>
        private void view_main_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    this.b_print_Click(sender, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the product filter from the global contract list: key -1 is added first as "全部",
        /// then each contract id with its name. The combo box is bound through a BindingSource, so
        /// Value is displayed and Key is returned as SelectedValue.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> dicContract = new Dictionary<long, string>();
                dicContract.Add(-1, "全部");
                foreach (var item in GlobalInfo.g_oContractList)
                {
                    // A contract id that appears twice makes Dictionary.Add throw, which ends
                    // OnLoad's setup before the warehouse list and the first query.
                    dicContract.Add(item.m_lId, item.m_szName);
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = dicContract;
                this.cbb_contract.DisplayMember = "Value";
                this.cbb_contract.ValueMember = "Key";
                this.cbb_contract.DataSource = bs;
                if (dicContract != null && dicContract.Count > 0)
                {
                    this.cbb_contract.SelectedIndex = 0;
                }
            }
            else
            {
                // With no contracts the combo box stays unbound and empty, so SelectedIndex is -1
                // and GetRequestContent sends no product filter.
                this.cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// Same pattern as InitContract, but fed from the global warehouse table; the dictionary
        /// maps warehouse id to warehouse name, with -1 meaning all warehouses.
        /// </summary>
        private void Initwarehouse()
        {
            if (GlobalInfo.g_dtWareHouse != null && GlobalInfo.g_dtWareHouse.Rows.Count > 0)
            {
                Dictionary<long, string> dicContract = new Dictionary<long, string>();
                dicContract.Add(-1, "全部");
                foreach (DataRow dr in GlobalInfo.g_dtWareHouse.Rows)
                {
                    // The warehouse id is parsed with long.Parse, so a blank or non-numeric id
                    // throws and ends OnLoad's setup; a repeated id throws as well.
                    dicContract.Add(long.Parse(dr[MyKeys.WareHouse_whid].ToString()), dr[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource bs = new BindingSource();
                bs.DataSource = dicContract;
                this.cbb_whname.DisplayMember = "Value";
                this.cbb_whname.ValueMember = "Key";
                this.cbb_whname.DataSource = bs;
                if (dicContract != null && dicContract.Count > 0)
                {
                    this.cbb_whname.SelectedIndex = 0;
                }
            }
            else
            {
                this.cbb_whname.Items.Clear();
            }
        }

        /// <summary>
        /// Empty template table that fixes the grid's column set and order; InitView creates it and
        /// InitViewData copies its schema for each new result.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// Returns the DataRow behind the first selected grid row, or null when nothing is
        /// selected. The cast to DataRowView works because the grid is always bound to a DataTable,
        /// whose rows come through its default view.
        /// </summary>
        public DataRow SelectedDataRow
        {
            get
            {
                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    DataGridViewRow vr = view_main.SelectedRows[0];
                    return ((DataRowView)vr.DataBoundItem).Row;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Binds the empty template so the grid generates one column per field, then sets captions,
        /// widths, visibility, sort mode and alignment for each column by name. The order of the
        /// Columns.Add calls below sets the grid's column order, which differs from the source
        /// table's order.
        /// </summary>
        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();

                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_rpcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_ctname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_whid);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_whname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_time);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_drcode);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_drname);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_wghtunit);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wghtsd);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wght);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceiptDetail_res_diff);
                m_dtViewTable.Columns.Add(MyKeys.WarehouseReceipt_res_qty);

                // Binding must come before the per-column setup below, since the columns are
                // looked up by name and exist only once generated.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].HeaderText = "仓单号";
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].HeaderText = "仓单编号";
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].HeaderText = "商品id";
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].HeaderText = "商品名称";
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].HeaderText = "交易商编号";
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].HeaderText = "交易商名称";
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].HeaderText = "单位标准重量(KG)";

                //总量
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].HeaderText = "标准总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].HeaderText = "实际总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].HeaderText = "溢短总重量(KG)";
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].HeaderText = "块数";

                view_main.Columns[MyKeys.WarehouseReceipt_res_time].HeaderText = "入库时间";

                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].HeaderText = "仓库id";
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].HeaderText = "仓库名称";

                // DisplayedCells columns size to their visible content but never below their
                // minimum width; the last three columns use Fill and share any remaining width.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].MinimumWidth = 120;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].MinimumWidth = 120;

                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].MinimumWidth = 140;
                //总量
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].MinimumWidth = 140;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].MinimumWidth = 140;


                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].MinimumWidth = 140;

                view_main.Columns[MyKeys.WarehouseReceipt_res_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].MinimumWidth = 140;

                // Ids and the unit weight stay in the table and stay readable through
                // SelectedDataRow, but are hidden from view.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].Visible = false;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].Tag = 0;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].Tag = 0;

                // Programmatic sort mode stops a header click from re-sorting rows; the only
                // ordering is the one InitViewData sets on the default view.
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.WarehouseReceipt_res_rpid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_rpcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_whname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctid].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_ctname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drcode].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_drname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                view_main.Columns[MyKeys.WarehouseReceipt_res_wghtunit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wghtsd].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_wght].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceiptDetail_res_diff].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceipt_res_qty].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.WarehouseReceipt_res_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                new HolyskyComm.tool.HSDataGridViewColumnSelector(view_main);

                // Turned off after the columns exist so that later DataSource assignments in
                // InitViewData reuse the configured columns instead of generating new ones.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Rebuilds the grid from DataTable_Source: every source row is copied field by field into
        /// a new table with the template schema, the entry time is reformatted, and the new table
        /// replaces the grid's DataSource. Any failure, such as a missing column or an unparsable
        /// time, is logged and the grid keeps its previous rows.
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // The filter "1=1" selects every row; on the empty fallback table the loop below
                // runs zero times and an empty grid is bound.
                DataRow[] drs = DataTable_Source.Select("1=1");

                if (drs != null)
                {
                    // A copy of the empty template is used so each refresh binds a new table,
                    // leaving the template untouched for the next refresh.
                    DataTable dtTable = m_dtViewTable.Copy();
                    dtTable.Rows.Clear();

                    foreach (DataRow drItem in drs)
                    {
                        DataRow dr = dtTable.NewRow();

                        dr[MyKeys.WarehouseReceipt_res_rpid] = drItem[MyKeys.WarehouseReceipt_res_rpid];
                        dr[MyKeys.WarehouseReceipt_res_rpcode] = drItem[MyKeys.WarehouseReceipt_res_rpcode];
                        dr[MyKeys.WarehouseReceipt_res_whid] = drItem[MyKeys.WarehouseReceipt_res_whid];
                        dr[MyKeys.WarehouseReceipt_res_whname] = drItem[MyKeys.WarehouseReceipt_res_whname];
                        dr[MyKeys.WarehouseReceipt_res_ctid] = drItem[MyKeys.WarehouseReceipt_res_ctid];
                        dr[MyKeys.WarehouseReceipt_res_ctname] = drItem[MyKeys.WarehouseReceipt_res_ctname];
                        dr[MyKeys.WarehouseReceipt_res_drcode] = drItem[MyKeys.WarehouseReceipt_res_drcode];
                        dr[MyKeys.WarehouseReceipt_res_drname] = drItem[MyKeys.WarehouseReceipt_res_drname];
                        dr[MyKeys.WarehouseReceipt_res_wghtunit] = drItem[MyKeys.WarehouseReceipt_res_wghtunit];
                        dr[MyKeys.WarehouseReceiptDetail_res_wghtsd] = drItem[MyKeys.WarehouseReceiptDetail_res_wghtsd];
                        dr[MyKeys.WarehouseReceiptDetail_res_wght] = drItem[MyKeys.WarehouseReceiptDetail_res_wght];
                        dr[MyKeys.WarehouseReceiptDetail_res_diff] = drItem[MyKeys.WarehouseReceiptDetail_res_diff];
                        dr[MyKeys.WarehouseReceipt_res_qty] = drItem[MyKeys.WarehouseReceipt_res_qty];

                        // DateTime.Parse uses the current culture, and the stored value is the
                        // formatted string, not a DateTime.
                        DateTime dt = DateTime.Parse(drItem[MyKeys.WarehouseReceipt_res_time].ToString());
                        dr[MyKeys.WarehouseReceipt_res_time] = dt.ToString("yyyy年MM月dd日");

                        dtTable.Rows.Add(dr);
                    }

                    // The time column is a string column, so it sorts as text; because the format
                    // is fixed-width and zero-padded, text order matches date order. Rows from the
                    // same day have no defined order between them.
                    dtTable.DefaultView.Sort = string.Format("{0} desc ", MyKeys.WarehouseReceipt_res_time);
                    view_main.DataSource = dtTable;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Builds the 13001 request parameters. The trader id is always sent; each filter is added
        /// only when it is set. Text that is empty is omitted, but text made only of spaces is
        /// still sent as an empty string after Trim.
        /// </summary>
        private Dictionary<string, object> GetRequestContent()
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add(MyKeys.WarehouseReceipt_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);

            if (!string.IsNullOrEmpty(tb_receipt_code.Text))
            {
                p.Add(MyKeys.WarehouseReceipt_req_rpcode, tb_receipt_code.Text.Trim());
            }
            // Index 0 is "全部" and -1 means nothing is selected, so only index 1 or above adds a
            // filter; SelectedValue is then the long key from the bound dictionary.
            if (cbb_contract.SelectedIndex > 0)
            {
                p.Add(MyKeys.WarehouseReceipt_req_ctid, cbb_contract.SelectedValue);
            }
            if (cbb_whname.SelectedIndex > 0)
            {
                p.Add(MyKeys.WarehouseReceipt_req_whid, cbb_whname.SelectedValue);
            }
            // Fixed paging: page 0 with a page size of 1000, and no later page is requested.
            p.Add(MyKeys.View_page, 0);
            p.Add(MyKeys.View_pagecount, 1000);
            return p;
        }

        /// <summary>
        /// Sends the query asynchronously and returns at once; the result arrives through
        /// Message_MessageReceived and MsgResponse. If no reply comes, the spinner keeps running
        /// until another 13001 reply hides it.
        /// </summary>
        private void RefreshData(bool showwait)
        {
            try
            {
                HolyskyComm.library.HSMessageStruct msgStruct = new HolyskyComm.library.HSMessageStruct();
                msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, 13001, 1, GlobalInfo.g_iMsgQuantity);// 信号标识
                // The sender must be this form's identity for the reply to come back to this
                // message client.
                msgStruct.Sender = m_szIdentity;// 发送者
                msgStruct.Receiver = Program.g_BizComm.ServiceIdentity;// 接收者
                msgStruct.Content = GetRequestContent();// 消息内容

                // The spinner is started only after Notify succeeds; if sending throws, the
                // exception is logged and no wait display appears.
                m_oMessageClient.Notify(msgStruct.Receiver, msgStruct.oMessageDocument);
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
    }
}

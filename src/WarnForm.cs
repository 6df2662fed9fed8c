/*
 * Keeps a user's list of warning rules, saves it as XML, shows it in a docked grid, and fires
 * warnings when a quote or funds message meets an active rule. On load the form connects a message
 * client and subscribes to quote, funds, add-rule and update-rule signs. It then builds the grid
 * columns, reads the rule file and renders it. Incoming messages are moved onto the UI thread and
 * dispatched by MsgResponse to WarnQuote, WarnFunds or UpdateViewDate. These methods and the
 * context-menu handlers change the DataTable rule store and then call SaveDefaultData and
 * InitViewData, so the file and the grid follow each change; the grid never binds the store
 * directly but a display copy with codes turned into text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


using HolyskyComm.message;
using HolyskyComm.library;
using System.Reflection;
using HolyskyComm.tool;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    public partial class WarnForm : DockForm.DockContent
    {
        /// <summary>
        /// Backing store for the DataTable property. LoadDefaultData replaces it with a table read
        /// from disk, so code should go through the property, which also rebuilds the schema when
        /// the field is empty.
        /// </summary>
        private DataTable m_dtDataTable;

        /// <summary>
        /// 预警数据
        /// </summary>
        DataTable DataTable
        {
            // Builds the ten-column schema whenever the field is null or has no columns, so
            // callers can always index the result by every MyKeys.Warn_info_* name without a null
            // check.
            get
            {
                // A table with at least one column is returned as it is; its columns are not
                // compared with the expected set.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }

                // Every column is added without a type, so it holds strings, which is why readers
                // call ToString and Convert on each value.
                m_dtDataTable = new DataTable("warninfo");
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_id);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_type);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_condition);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_way);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_effectivetime);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_status);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_lastwarntime);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_limit);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_soundname);
                m_dtDataTable.Columns.Add(MyKeys.Warn_info_warncount);

                return m_dtDataTable;
            }
            // The setter stores the table without checks; LoadDefaultData relies on it to install
            // the table it read.
            set
            {
                m_dtDataTable = value;
            }
        }

        /// <summary>
        /// 界面显示数据
        /// </summary>
        DataTable m_dtViewTable = new DataTable();

        /// <summary>
        /// One client per form: connected in WarnForm_Load, disposed in WarnForm_FormClosing, and
        /// used both to receive the subscribed messages and to broadcast notice messages when a
        /// rule fires.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Assigned once in WarnForm_Load and handed to the message client as its identity.
        /// </summary>
        private string m_szIdentity = null;

        /// <summary>
        /// Construction only lays out controls and styles; no data is loaded and no messaging is
        /// started until the Load event.
        /// </summary>
        public WarnForm()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because SetFormStyle works on view_main, which
            // exists only once the designer code has run.
            SetFormStyle();
        }
        /// <summary>
        /// The order inside matters: InitView must create the grid columns before InitViewData
        /// fills them, and LoadDefaultData must fill the rule store before InitViewData renders it.
        /// Messages that arrive while this runs are posted with BeginInvoke and so are handled only
        /// after Load returns.
        /// </summary>
        private void WarnForm_Load(object sender, EventArgs e)
        {
            // Reading Handle works here because the window handle exists by the time Load fires;
            // appending it makes the identity differ between two open instances of this form.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            // The four subscriptions below each combine a message type with the WarnInfo post sign
            // through the shared g_MsgFormat_Post pattern; MsgResponse switches on the same
            // message types.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            string strSign = string.Format(GlobalInfo.g_MsgFormat_Post, MyClass.enMsgClientType.enClientType_Quote, 
                MyClass.enMsgClientPostSign.ClientSign_WarnInfo);
            m_oMessageClient.Subscibe(strSign);

            strSign = string.Format(GlobalInfo.g_MsgFormat_Post, MyClass.enMsgClientType.enClientType_AddWarnInfo,
                MyClass.enMsgClientPostSign.ClientSign_WarnInfo);
            m_oMessageClient.Subscibe(strSign);

            strSign = string.Format(GlobalInfo.g_MsgFormat_Post, MyClass.enMsgClientType.enClientType_UpdateWarnInfo,
               MyClass.enMsgClientPostSign.ClientSign_WarnInfo);
            m_oMessageClient.Subscibe(strSign);

            strSign = string.Format(GlobalInfo.g_MsgFormat_Post, MyClass.enMsgClientType.enClientType_Funds,
                MyClass.enMsgClientPostSign.ClientSign_WarnInfo);
            m_oMessageClient.Subscibe(strSign);

            InitView();
            LoadDefaultData();
            InitViewData();
        }

        /// <summary>
        /// 设置界面样式
        /// </summary>
        public void SetFormStyle()
        {
            // Turns on double-buffered painting for the form itself.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected member of Control, so reflection is used to switch it
            // on for the grid, which is rebound and repainted after every rule change.
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance 
                | BindingFlags.NonPublic).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_warn");
            SetGridViewStytle();
        }

        /// <summary>
        /// 设置GridView显示风格
        /// </summary>
        private void SetGridViewStytle()
        {
            // Skin colours and the cell font come from global settings and override the colours
            // set in the designer, so changing the designer values alone has no visible effect on
            // these properties.
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // Replaces the designer's AutoSize header height mode, so the header height stays
            // fixed once the form is built.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }


        /// <summary>
        /// Releases the message client connected in WarnForm_Load. The designer sets CloseButton to
        /// false, so the dock tab shows no close button and this runs when the form is closed by
        /// other means.
        /// </summary>
        private void WarnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 消息接收响应
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // Does no grid or table work itself: it unpacks the message and posts the real
            // handling to the UI thread. Any exception, such as Annex not being an
            // HSMessageStruct, is logged and the message dropped.
            try
            {
                HSMessageStruct recvMsg = (HSMessageStruct)e.Message.Annex;

                GlobalInfo.Del_MessageResponse _Del_MessageResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Without a window handle BeginInvoke cannot be used, so a message received before
                // the handle exists or after it is gone is silently dropped.
                if (IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse on the form's UI thread and returns at once,
                    // so messages are handled later, one by one, in the order they were posted.
                    BeginInvoke(_Del_MessageResponse, new object[] { recvMsg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            // Dispatches on the message type; each branch acts only for FormActive messages and
            // ignores content of the wrong runtime type through the as casts.
            try
            {
                switch (msg.MsgId)
                {
                    case MyClass.enMsgClientType.enClientType_Quote:
                        {
                            if (msg.MsgType == enHSMessageType.FormActive)
                            {
                                Quote quote = msg.Content as Quote;
                                if (quote != null)
                                {
                                    // WarnQuote assigns the quote it receives to the matching
                                    // ContractInfo, so it is given the result of Copy rather than
                                    // the message's own content object.
                                    WarnQuote(quote.Copy());
                                }
                            }
                            break;
                        }
                    case MyClass.enMsgClientType.enClientType_Funds:
                        {
                            if (msg.MsgType == enHSMessageType.FormActive)
                            {
                                TraderFundInfo funds = msg.Content as TraderFundInfo;
                                if (funds != null)
                                {
                                    WarnFunds(funds);
                                }
                            }
                            break;
                        }
                    // An add message appends a new rule to the store; the update branch below
                    // looks up an existing rule by its ID instead.
                    case MyClass.enMsgClientType.enClientType_AddWarnInfo:
                        {
                            if (msg.MsgType == enHSMessageType.FormActive)
                            {
                                WarnInfo warninfo = msg.Content as WarnInfo;
                                if (warninfo != null)
                                {
                                    UpdateViewDate(warninfo,true);
                                }
                            }
                            break;
                        }
                    case MyClass.enMsgClientType.enClientType_UpdateWarnInfo:
                        {
                            if (msg.MsgType == enHSMessageType.FormActive)
                            {
                                WarnInfo warninfo = msg.Content as WarnInfo;

                                if (warninfo != null)
                                {
                                    UpdateViewDate(warninfo, false);
                                }
                            }
                            break;
                        }
                    // Messages of this type cause no change in this form.
                    case MyClass.enMsgClientType.enClientType_OpenorCloseWarnInfo:
                        {
                            break;
                        }
                    default: break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitView()
        {
            // Builds the empty display template and the grid columns once. AutoGenerateColumns is
            // turned off at the end, so later rebinding in InitViewData reuses these configured
            // columns instead of generating new ones.
            try
            {
                // The display template has eight columns and leaves out the sound name and warn
                // count, which only the rule store needs; the order of the Add calls sets the
                // first column order in the grid.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_id);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_type);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_status);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_condition);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_way);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_effectivetime);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_lastwarntime);
                m_dtViewTable.Columns.Add(MyKeys.Warn_info_limit);

                // Binding while AutoGenerateColumns is still true makes the grid create one column
                // per template column, named after it, which every lookup by MyKeys name below
                // depends on.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.Warn_info_id].HeaderText = "ID";
                view_main.Columns[MyKeys.Warn_info_type].HeaderText = "预警类型";
                view_main.Columns[MyKeys.Warn_info_condition].HeaderText = "预警内容";
                view_main.Columns[MyKeys.Warn_info_way].HeaderText = "预警方式";
                view_main.Columns[MyKeys.Warn_info_effectivetime].HeaderText = "有效时段";
                view_main.Columns[MyKeys.Warn_info_status].HeaderText = "状态";
                view_main.Columns[MyKeys.Warn_info_lastwarntime].HeaderText = "最新预警时间";
                view_main.Columns[MyKeys.Warn_info_limit].HeaderText = "限制条件";

                // The ID column stays in the grid but hidden, because the menu handlers read each
                // row's ID from it to find the matching rule in the store.
                view_main.Columns[MyKeys.Warn_info_id].Visible = false;

                view_main.Columns[MyKeys.Warn_info_id].Tag = 0;
                view_main.Columns[MyKeys.Warn_info_type].Tag = 0;

                view_main.Columns[MyKeys.Warn_info_type].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_type].MinimumWidth = 100;

                view_main.Columns[MyKeys.Warn_info_condition].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_condition].MinimumWidth = 300;

                view_main.Columns[MyKeys.Warn_info_way].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_way].MinimumWidth = 140;

                view_main.Columns[MyKeys.Warn_info_effectivetime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_effectivetime].MinimumWidth = 140;

                view_main.Columns[MyKeys.Warn_info_status].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_status].MinimumWidth = 80;

                view_main.Columns[MyKeys.Warn_info_lastwarntime].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Warn_info_lastwarntime].MinimumWidth = 140;

                // Only this column takes up leftover width; the others size to their displayed
                // cells but never below their minimum width.
                view_main.Columns[MyKeys.Warn_info_limit].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.Warn_info_limit].MinimumWidth = 200;

                // In programmatic sort mode a header click does not sort the column by itself.
                view_main.Columns[MyKeys.Warn_info_type].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_condition].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_way].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_effectivetime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_status].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_lastwarntime].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Warn_info_limit].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.Warn_info_type].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_condition].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Warn_info_way].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_effectivetime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_status].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_lastwarntime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Warn_info_limit].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                HSDataGridViewColumnSelector oDataGridViewColumnSelector = new HSDataGridViewColumnSelector(view_main);

                // Turned off only after the first bind, so each later DataSource assignment keeps
                // and binds the columns configured above.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 更新界面显示数据
        /// </summary>
        private void InitViewData()
        {
            // Rebuilds the whole display from the rule store on every change: each rule becomes
            // one display row with codes turned into text, and the grid is rebound to the new
            // table.
            try 
	        {
                // Defaults to 0, so when nothing was selected but rows exist, the first row ends
                // up selected after the rebuild.
                int iSelectedRowIndex = 0;

                if (view_main.SelectedRows != null && view_main.SelectedRows.Count > 0)
                {
                    iSelectedRowIndex = view_main.SelectedRows[0].Index;
                }
                                
                // Copy followed by Clear gives an empty table with the template's schema;
                // m_dtViewTable itself is never filled.
                DataTable dtShow = m_dtViewTable.Copy();
                dtShow.Rows.Clear();

                foreach (DataRow item in DataTable.Rows)
                {
                    DataRow dr = dtShow.NewRow();
                    dr[MyKeys.Warn_info_id] = item[MyKeys.Warn_info_id];
                    // Effective time is stored as start|end; for display the separator is
                    // replaced, so 09:00:00|15:00:00 becomes 09:00:00 至  15:00:00.
                    dr[MyKeys.Warn_info_effectivetime] = item[MyKeys.Warn_info_effectivetime].ToString().Replace("|", " 至  ");
                    dr[MyKeys.Warn_info_lastwarntime] = item[MyKeys.Warn_info_lastwarntime];
                    dr[MyKeys.Warn_info_limit] = item[MyKeys.Warn_info_limit];

                    // Type, status and way codes are each mapped through a global dictionary, and
                    // the raw stored code is shown when the dictionary has no entry for it.
                    string type = item[MyKeys.Warn_info_type].ToString();
                    if (GlobalInfo.g_dirWarnType.ContainsKey(type))
                    {
                        dr[MyKeys.Warn_info_type] = GlobalInfo.g_dirWarnType[type];
                    }
                    else
                    {
                        dr[MyKeys.Warn_info_type] = type;
                    }

                    string condition = item[MyKeys.Warn_info_condition].ToString();
                    // The raw type code is passed, not its display text, because GetConditionDescn
                    // switches on its numeric value.
                    dr[MyKeys.Warn_info_condition] = GetConditionDescn(type, condition);

                    string status = item[MyKeys.Warn_info_status].ToString();
                    if (GlobalInfo.g_dirWarnStatus.ContainsKey(status))
                    {
                        dr[MyKeys.Warn_info_status] = GlobalInfo.g_dirWarnStatus[status];
                    }
                    else
                    {
                        dr[MyKeys.Warn_info_status] = status;
                    }

                    // Way codes are separated by |. For 1|2 the loop builds "A | B | ", where A
                    // and B are the mapped texts, and the Trim below removes the trailing
                    // separator to give "A | B".
                    string way = item[MyKeys.Warn_info_way].ToString();
                    string[] czWay = way.Split('|');
                    string szWay = string.Empty;

                    foreach (string wItem in czWay)
                    {
                        if (GlobalInfo.g_dirWarnWay.ContainsKey(wItem))
                        {
                            szWay += GlobalInfo.g_dirWarnWay[wItem];
                            szWay += " | ";
                        }
                        else
                        {
                            szWay += wItem;
                            szWay += " | ";
                        }
                    }

                    // Trim strips any run of | and spaces from both ends, so an empty way value
                    // shows as an empty cell.
                    dr[MyKeys.Warn_info_way] = szWay.Trim(new char[] { '|', ' ' });

                    // The limit is stored as window|count. With exactly two parts it is rewritten
                    // as a sentence, so 60|3 shows the mapped text for 60 (or 60 itself) and the
                    // count 3; otherwise the raw value copied above stays.
                    string limit = item[MyKeys.Warn_info_limit].ToString();
                    string[] czLimit = limit.Split('|');
                    if (czLimit.Length == 2)
                    {
                        string szLimitTime = string.Empty;

                        if (GlobalInfo.g_dirWarnLimitTime.ContainsKey(czLimit[0]))
                        {
                            szLimitTime += GlobalInfo.g_dirWarnLimitTime[czLimit[0]];
                        }
                        else
                        {
                            szLimitTime += czLimit[0];
                        }

                        string szLimitNumber = czLimit[1];

                        dr[MyKeys.Warn_info_limit] = string.Format("在 {0} 内最多重复预警 {1} 次", szLimitTime, szLimitNumber);
                    }

                    dtShow.Rows.Add(dr);
                }

                // Rebinding to a fresh table loses the selection, which is why the index saved at
                // the start is restored below.
                view_main.DataSource = dtShow;
                view_main.ClearSelection();
                
                // The saved index is reused only while it is still in range, so after the last row
                // is deleted nothing is selected; otherwise the row is selected, scrolled into
                // view and its type cell made current.
                if (view_main.RowCount > 0 && iSelectedRowIndex < view_main.RowCount )
                {
                    view_main.Rows[iSelectedRowIndex].Selected = true;
                    view_main.FirstDisplayedScrollingRowIndex = iSelectedRowIndex;
                    view_main.CurrentCell = view_main.Rows[iSelectedRowIndex].Cells[MyKeys.Warn_info_type];
                }
	        }
	        catch (Exception ex)
	        {
		        Program.g_HSLog.Write(ex);
	        }
        }

        /// <summary>
        /// 更新界面显示数据
        /// </summary>
        private void UpdateViewDate(WarnInfo order,bool flag)
        {
            // flag true appends a new rule and false overwrites the rule with the same ID; either
            // way the store is then saved and the grid rebuilt.
            try
            {
                if (flag)
                {
                    DataRow newRow = DataTable.NewRow();
                    newRow[MyKeys.Warn_info_id] = order.m_szID;
                    newRow[MyKeys.Warn_info_type] = order.m_szType;
                    newRow[MyKeys.Warn_info_condition] = order.m_szCondition;
                    newRow[MyKeys.Warn_info_way] = order.m_szWay;
                    newRow[MyKeys.Warn_info_effectivetime] = order.m_szEffectiveTime;
                    newRow[MyKeys.Warn_info_status] = order.m_szStatus;
                    newRow[MyKeys.Warn_info_limit] = order.m_szLimitCondition;
                    newRow[MyKeys.Warn_info_soundname] = order.m_szSoundName;
                    // A new rule starts with a warn count of 0 and no last warn time, which
                    // WarnQuote and WarnFunds treat as a rule that has never fired.
                    newRow[MyKeys.Warn_info_warncount] = 0;

                    DataTable.Rows.Add(newRow);
                }
                else
                {

                    // Only the first row with the ID is changed. If none matches, the store is
                    // unchanged but the file is still rewritten and the grid rebuilt. An update
                    // leaves the warn count and last warn time as they were.
                    DataRow[] drList = DataTable.Select(string.Format("{0}='{1}'",MyKeys.Warn_info_id,order.m_szID));

                    if (drList != null && drList.Length > 0)
                    {
                        drList[0][MyKeys.Warn_info_id] = order.m_szID;
                        drList[0][MyKeys.Warn_info_type] = order.m_szType;
                        drList[0][MyKeys.Warn_info_condition] = order.m_szCondition;
                        drList[0][MyKeys.Warn_info_way] = order.m_szWay;
                        drList[0][MyKeys.Warn_info_effectivetime] = order.m_szEffectiveTime;
                        drList[0][MyKeys.Warn_info_status] = order.m_szStatus;
                        drList[0][MyKeys.Warn_info_limit] = order.m_szLimitCondition;
                        drList[0][MyKeys.Warn_info_soundname] = order.m_szSoundName;
                    }
                }

                // Saving comes before the rebuild, so the file matches the store even if the
                // rebuild logs an error.
                SaveDefaultData();
                InitViewData();

                // With a single row InitViewData would have selected it, since its saved index
                // defaults to 0; clearing the selection here also disables modify, delete and
                // toggle through view_main_SelectionChanged.
                if (view_main.RowCount == 1)
                {
                    view_main.ClearSelection();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 编号标签绘制函数
        /// </summary>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Paints a 1-based row number into the row header after each row is drawn, so row
            // index 0 shows 1; the text starts 10 px right of and 5 px below the row's top-left
            // corner, in the column header font.
            try
            {
                using (SolidBrush oBrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int iRowIndex = e.RowIndex + 1;
                    string szRowIndex = iRowIndex.ToString();
                    e.Graphics.DrawString(szRowIndex, view_main.ColumnHeadersDefaultCellStyle.Font, oBrush, e.RowBounds.Location.X + 10,
                        e.RowBounds.Location.Y + 5);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 获取预警条件描述内容
        /// </summary>
        /// <param name="type"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetConditionDescn(string type, string condition)
        {
            // Turns a condition stored as three |-separated parts into readable text; any other
            // number of parts, or a type other than 1 or 2, yields an empty string.
            string szConditionDescn = string.Empty;

            try
            {
                // Layout is first|operator|value, where the first part is a contract ID for type 1
                // and a funds item code for type 2.
                string[] czCondition = condition.Split('|');
                if (czCondition.Length == 3)
                {
                    // A non-numeric type makes Convert.ToInt32 throw; the catch logs it and the
                    // method returns the empty string it started with.
                    switch (Convert.ToInt32(type))
                    {
                        case 1:
                            {
                                szConditionDescn = czCondition[0];

                                // For type 1 the raw first part stays as the text unless it parses
                                // as a long; then it is replaced by the contract's name, or by
                                // 未知商品 when no contract has that ID.
                                string szContractID = czCondition[0];
                                if (!string.IsNullOrEmpty(szContractID) && szContractID.Length > 0)
                                {
                                    long lContractID = 0;
                                    if (long.TryParse(szContractID, out lContractID))
                                    {
                                        ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(lContractID);
                                        if (contractinfo != null)
                                        {
                                            szConditionDescn = contractinfo.m_szName;
                                        }
                                        else
                                        {
                                            szConditionDescn = "未知商品";
                                        }
                                    }
                                }
                                // Parts are joined with two spaces, so a contract name, the mapped
                                // operator text and 25.5 give "name  operator  25.5".
                                szConditionDescn += "  ";


                                // An operator code missing from g_dirQuoteWarnCondition is shown
                                // as the raw code.
                                if (GlobalInfo.g_dirQuoteWarnCondition.ContainsKey(czCondition[1]))
                                {
                                    szConditionDescn += GlobalInfo.g_dirQuoteWarnCondition[czCondition[1]];
                                }
                                else
                                {
                                    szConditionDescn += czCondition[1];
                                }

                                szConditionDescn += "  ";
                                szConditionDescn += czCondition[2];

                                break;
                            }
                        // Type 2 maps the funds item code through g_dirFundsWarnItem and, unlike
                        // the operator, falls back to 未知内容 instead of the raw code when the entry
                        // is missing.
                        case 2:
                            {
                                szConditionDescn = czCondition[0];
                                if (GlobalInfo.g_dirFundsWarnItem.ContainsKey(czCondition[0]))
                                {
                                    szConditionDescn = GlobalInfo.g_dirFundsWarnItem[czCondition[0]];
                                }
                                else
                                {
                                    szConditionDescn = "未知内容";
                                }

                                szConditionDescn += "  ";

                                if (GlobalInfo.g_dirFundsWarnCondition.ContainsKey(czCondition[1]))
                                {
                                    szConditionDescn += GlobalInfo.g_dirFundsWarnCondition[czCondition[1]];
                                }
                                else
                                {
                                    szConditionDescn += czCondition[1];
                                }

                                szConditionDescn += "  ";
                                szConditionDescn += czCondition[2];

                                break;
                            }
                        default: break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            return szConditionDescn;
        }

        /// <summary>
        /// 加载默认预警数据
        /// </summary>
        private void LoadDefaultData()
        {
            // Reads the saved rule file into the store, then drops rules that no longer resolve
            // through CheckDefaultData.
            try
            {
                string szDirWarnDefault = Path.GetDirectoryName(GlobalInfo.g_WarnInfoDefaultFile);

                // When the directory is missing it is created and nothing is read, so the store
                // keeps the empty schema from the DataTable property and CheckDefaultData is
                // skipped.
                if (!Directory.Exists(szDirWarnDefault))
                {
                    Directory.CreateDirectory(szDirWarnDefault);
                }
                else
                {
                    // Clone copies the ten-column schema without rows, so ReadXml loads into the
                    // known columns, and a missing file leaves an empty table that replaces any
                    // rows held before.
                    DataTable dataTable = DataTable.Clone();

                    if (File.Exists(GlobalInfo.g_WarnInfoDefaultFile))
                    {
                        // If ReadXml throws, for example on a damaged file, the catch logs it and
                        // the assignment below never runs, so the store keeps its previous
                        // contents.
                        dataTable.ReadXml(GlobalInfo.g_WarnInfoDefaultFile);
                    }

                    DataTable = dataTable;

                    CheckDefaultData();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 保存默认预警数据
        /// </summary>
        private void SaveDefaultData()
        {
            try
            {
                // Recreates the directory when needed so WriteXml has a path to write to; the
                // whole store is written, including warn counts and last warn times.
                string szDirWarnDefault = Path.GetDirectoryName(GlobalInfo.g_WarnInfoDefaultFile);

                if (!Directory.Exists(szDirWarnDefault))
                {
                    Directory.CreateDirectory(szDirWarnDefault);
                }

                DataTable.WriteXml(GlobalInfo.g_WarnInfoDefaultFile);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 检测默认预警配置数据
        /// </summary>
        private void CheckDefaultData()
        {
            // Collects the IDs of rules that can no longer be evaluated and removes them after the
            // loop, because removing rows while enumerating DataTable.Rows is not allowed.
            try
            {
                List<string> lstRemove = new List<string>();

                foreach (DataRow item in DataTable.Rows)
                {
                    string szCondition = item[MyKeys.Warn_info_condition].ToString();
                    string type = item[MyKeys.Warn_info_type].ToString();

                    string[] czCondition = szCondition.Split('|');
                    if (czCondition.Length == 3)
                    {
                        // A non-numeric type throws here and the catch ends the whole check, so no
                        // rule is removed on that pass.
                        switch (Convert.ToInt32(type))
                        {
                            case 1:
                                {
                                    string szContractID = czCondition[0];
                                    if (!string.IsNullOrEmpty(szContractID) && szContractID.Length > 0)
                                    {
                                        long lContractID = 0;
                                        if (long.TryParse(szContractID, out lContractID))
                                        {
                                            ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(lContractID);
                                            if (contractinfo != null)
                                            {
                                                // Inside the switch, continue moves on to the next
                                                // row of the foreach, so a rule whose contract is
                                                // found is kept.
                                                continue;
                                            }
                                        }
                                    }

                                    // Reached when the first part is empty, does not parse as a
                                    // long, or names no known contract, so such type 1 rules are
                                    // removed.
                                    lstRemove.Add(item[MyKeys.Warn_info_id].ToString());

                                    break;
                                }
                            case 2:
                                {
                                    // Type 2 rules are kept only while their item code has an
                                    // entry in g_dirFundsWarnItem.
                                    if (!GlobalInfo.g_dirFundsWarnItem.ContainsKey(czCondition[0]))
                                    {
                                        lstRemove.Add(item[MyKeys.Warn_info_id].ToString());
                                    }
                                    
                                    break;
                                }
                            default: break;
                        }
                    }
                }

                if (lstRemove != null && lstRemove.Count > 0)
                {
                    foreach (string szId in lstRemove)
                    {
                        // Each collected ID removes only the first row that has it.
                        DataRow[] drList = DataTable.Select(string.Format("{0}='{1}'", MyKeys.Warn_info_id, szId));
                        if (drList != null && drList.Length > 0)
                        {
                            DataTable.Rows.Remove(drList[0]);
                        }
                    }

                    // The file is rewritten only when at least one rule was removed.
                    SaveDefaultData();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// 双击编辑预警信息条目
        /// </summary>
        private void view_main_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a data row acts like choosing the modify menu item; the header row
            // (index -1) and the column at index 0 are excluded.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                menu_view_ItemClicked(this, new ToolStripItemClickedEventArgs(menuitem_modify));
            }
        }

        /// <summary>
        /// 行情预警
        /// </summary>
        /// <param name="quote"></param>
        private void WarnQuote(Quote quote)
        {
            // Set when any rule fires; the finally block then saves and rebuilds once for the
            // whole message instead of once per rule.
            bool flag = false;

            try
            {
                string key = "1";
                // Only rules of type 1 with status 1 are evaluated against a quote; toggling a
                // rule to 2 in the menu takes it out of this selection.
                DataRow[] drList = DataTable.Select(string.Format("{0}='{1}' and {2}='{3}'", 
                    MyKeys.Warn_info_type, key, MyKeys.Warn_info_status, "1"));

                if (drList != null && drList.Length > 0)
                {
                    foreach (DataRow dr in drList)
                    {
                        // Each rule has its own try, so a bad value in one rule is logged and the
                        // remaining rules are still checked.
                        try
                        {
                            #region 判断有效时段

                            // Effective time must split into exactly two parts at |, otherwise the
                            // rule is skipped.
                            string szTimeRange = dr[MyKeys.Warn_info_effectivetime].ToString();
                            string[] czTimeRange = szTimeRange.Split('|');
                            if (czTimeRange.Length != 2)
                                continue;

                            DateTime now = DateTime.Now;
                            string szNowTime = now.ToString("HH:mm:ss");
                            // String comparison orders zero-padded HH:mm:ss times correctly and
                            // both bounds are inclusive: at 10:15:00 the range 09:00:00|11:30:00
                            // passes, while at 12:00:00 the rule is skipped.
                            if (szNowTime.CompareTo(czTimeRange[0]) < 0 || szNowTime.CompareTo(czTimeRange[1]) > 0)
                                continue;

                            #endregion

                            #region 判断条件

                            string szCondition = dr[MyKeys.Warn_info_condition].ToString();
                            string[] czCondition = szCondition.Split('|');

                            // The condition must be contractId|operator|price; any other shape
                            // skips the rule.
                            if (czCondition.Length != 3)
                                continue;

                            //合约编号判断
                            string szCtId = czCondition[0];
                            if (!string.IsNullOrEmpty(szCtId) && szCtId.Length > 0)
                            {
                                long lContractID = 0;
                                if (long.TryParse(szCtId, out lContractID))
                                {
                                    ContractInfo contractinfo = GlobalInfo.g_oContractList.GetLock(lContractID);
                                    if (contractinfo != null)
                                    {
                                        // Rules on other contracts are skipped; only a rule whose
                                        // contract ID equals the quote's id is evaluated.
                                        if (!quote.id.Equals(contractinfo.m_lId))
                                        {
                                            continue;
                                        }

                                        // The quote is assigned to the contract before its last
                                        // price is read below.
                                        contractinfo.QuoteInfo = quote;
                                        
                                        //符合条件监控商品
                                        bool bFlag = false;
                                        // The threshold and the current price are both converted
                                        // to decimal; a value that is not a number throws and the
                                        // rule is skipped by its catch.
                                        decimal ctWarnPrice = Convert.ToDecimal(czCondition[2]);
                                        decimal ctPrice = Convert.ToDecimal(contractinfo.GetCurLastPrice_sz());

                                        // Operator 1 fires above the threshold, 2 on equality and
                                        // 3 below it; any other operator never fires. On firing,
                                        // ctWarnPrice takes the actual price, so the message shows
                                        // the price that triggered it.
                                        if (czCondition[1].Equals("1"))
                                        {
                                            //大于
                                            if (ctPrice > ctWarnPrice)
                                            {
                                                ctWarnPrice = ctPrice;
                                                bFlag = true;
                                            }
                                        }
                                        else if (czCondition[1].Equals("2"))
                                        {
                                            //等于
                                            if (ctPrice == ctWarnPrice)
                                            {
                                                ctWarnPrice = ctPrice;
                                                bFlag = true;
                                            }
                                        }
                                        else if(czCondition[1].Equals("3"))
                                        {
                                            //小于
                                            if (ctPrice < ctWarnPrice)
                                            {
                                                ctWarnPrice = ctPrice;
                                                bFlag = true;
                                            }
                                        }

                                        // An empty warn count cannot be converted and throws,
                                        // skipping the rule; rules added through UpdateViewDate
                                        // start at 0.
                                        int iWarnCount = Convert.ToInt32(dr[MyKeys.Warn_info_warncount].ToString());

                                        //预警次数
                                        if (bFlag)
                                        {
                                            // Repeat limiting, with the limit stored as
                                            // seconds|maxCount. With 60|3 and a last warning at
                                            // 10:00:00, at 10:00:40 a count of 2 becomes 3 and
                                            // fires while a count of 3 is suppressed; at 10:01:10
                                            // the window has passed and the count restarts at 1.
                                            string szLastWarnTime = dr[MyKeys.Warn_info_lastwarntime].ToString();
                                            if (!string.IsNullOrEmpty(szLastWarnTime))
                                            {
                                                DateTime dtLastWarnTime = Convert.ToDateTime(szLastWarnTime);
                                                string szLimitCondition = dr[MyKeys.Warn_info_limit].ToString();
                                                string[] czLimitCondition = szLimitCondition.Split('|');
                                                // If the limit does not have two parts, a rule that
                                                // has warned before fires again with its count
                                                // unchanged.
                                                if (czLimitCondition.Length == 2)
                                                {
                                                    // The window is measured in seconds from the last
                                                    // warning and includes its end point.
                                                    if (dtLastWarnTime.AddSeconds(Convert.ToInt32(czLimitCondition[0])) >= now)
                                                    {
                                                        if (iWarnCount >= Convert.ToInt32(czLimitCondition[1]))
                                                        {
                                                            bFlag = false;
                                                        }
                                                        else
                                                        {
                                                            iWarnCount++;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        iWarnCount = 1;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // First firing of a rule: no last time exists, so no
                                                // limit is checked and the count goes from 0 to 1.
                                                iWarnCount++;
                                            }
                                        }

                                        // Firing records the new count and time on the store row;
                                        // the finally block writes them to the file.
                                        if (bFlag)
                                        {
                                            //执行预警操作
                                            dr[MyKeys.Warn_info_warncount] = iWarnCount;
                                            dr[MyKeys.Warn_info_lastwarntime] = now.ToString("yyyy-MM-dd HH:mm:ss");

                                            string way = dr[MyKeys.Warn_info_way].ToString();
                                            string[] czWay = way.Split('|');

                                            // The text holds the triggering price and the readable
                                            // condition built by GetConditionDescn for type 1.
                                            string warnContent = string.Format("行情预警\r\n【{0} | {1}】\r\n触发条件\r\n【{2}】",
                                                ctWarnPrice, quote.qt, GetConditionDescn(key, szCondition));

                                            foreach (string wItem in czWay)
                                            {
                                                // Way code 1 broadcasts a notice message through
                                                // m_oMessageClient and code 2 plays the rule's sound
                                                // file; other codes do nothing.
                                                if (wItem.Equals("1"))
                                                {
                                                    NoticeMsg msg = new NoticeMsg();
                                                    msg.m_szTitle = GlobalInfo.g_dirWarnType[key];
                                                    msg.m_szContent = warnContent;
                                                    msg.m_szTime = now.ToString("yyyy-MM-dd HH:mm:ss");

                                                    HSMessageStruct oMsg = new HSMessageStruct();
                                                    // The notice sign combines the MsgNotice type with
                                                    // the WarnInfo post sign, in the same pattern used
                                                    // for the subscriptions in WarnForm_Load.
                                                    oMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 
                                                        MyClass.enMsgClientType.enClientType_MsgNotice, 
                                                        MyClass.enMsgClientPostSign.ClientSign_WarnInfo);
                                                    oMsg.Content = msg;

                                                    m_oMessageClient.Broadcast(oMsg.oMessageDocument);
                                                }
                                                else if (wItem.Equals("2"))
                                                {
                                                    // The path is the domain path followed by warnsound\
                                                    // and the rule's sound name with .wav, so a sound
                                                    // name of alarm gives ...warnsound\alarm.wav; the
                                                    // domain path is used as given and must end with a
                                                    // separator.
                                                    string szSoundFile = string.Format("{0}warnsound\\{1}.wav",
                                                        GlobalInfo.g_szDomainPath, dr[MyKeys.Warn_info_soundname].ToString());
                                                    HSSoundPlayer.PlaySound(szSoundFile, (int)HSSoundPlayer.enSoundType.SndIFAlay);
                                                }
                                            }

                                            // Marks that the store changed, so the finally block
                                            // saves and rebuilds.
                                            flag = true;

                                            // Every firing is also added to the cached notice
                                            // history, whatever way codes the rule has.
                                            MyCache.Instance().SaveNoticeMsgToXml(GlobalInfo.g_dirWarnType[key], 
                                                warnContent, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        catch (System.Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // Runs even after an exception, so counts and times of rules that fired before the
                // failure are still saved.
                if (flag)
                {
                    SaveDefaultData();
                    InitViewData();
                }
            }
        }

        /// <summary>
        /// 资金预警
        /// </summary>
        /// <param name="funds"></param>
        private void WarnFunds(TraderFundInfo funds)
        {
            // Follows the same flow as WarnQuote for type 2 rules against funds values; there is
            // no contract matching, so every active rule inside its time window is compared with
            // this one funds snapshot.
            bool flag = false;

            try
            {
                #region 处理符合条件的预警信息

                string key = "2";
                // Only rules of type 2 with status 1 are evaluated.
                DataRow[] drList = DataTable.Select(string.Format("{0}='{1}' and {2}='{3}'", 
                    MyKeys.Warn_info_type, key, MyKeys.Warn_info_status, "1"));
       
                if (drList != null && drList.Length > 0)
                {
                    foreach (DataRow dr in drList)
                    {
                        // As in WarnQuote, each rule has its own try, so one bad rule does not
                        // stop the others.
                        try
                        {
                            #region 判断有效时段

                            string szTimeRange = dr[MyKeys.Warn_info_effectivetime].ToString();
                            string[] czTimeRange = szTimeRange.Split('|');
                            if (czTimeRange.Length != 2)
                                continue;

                            DateTime now = DateTime.Now;
                            string szNowTime = now.ToString("HH:mm:ss");
                            if (szNowTime.CompareTo(czTimeRange[0]) < 0 || szNowTime.CompareTo(czTimeRange[1]) > 0)
                                continue;

                            #endregion

                            #region 判断条件

                            string szCondition = dr[MyKeys.Warn_info_condition].ToString();
                            string[] czCondition = szCondition.Split('|');

                            if (czCondition.Length != 3)
                                continue;

                            bool bFlag = false;
                            // Item and operator are numeric codes compared with enFundsWarnItem
                            // and enFundsWarnCondition; an item code matching none of the four
                            // branches never fires, and a non-numeric code throws and skips the
                            // rule.
                            int czItem = Convert.ToInt32(czCondition[0]);
                            int czCdon = Convert.ToInt32(czCondition[1]);

                            decimal ctWarnPrice = Convert.ToDecimal(czCondition[2]);

                            if (czItem == (int)enFundsWarnItem.RiskPercent)
                            {
                                // Only the risk percentage is rounded before comparing, to two
                                // places with halves away from zero, so 0.125 becomes 0.13; the
                                // other items are compared unrounded.
                                decimal ctPrice = decimal.Round(funds.RiskPercent, 2, MidpointRounding.AwayFromZero);
                                if (czCdon == (int)enFundsWarnCondition.GreaterThan)
                                {
                                    if (ctPrice > ctWarnPrice)
                                    {
                                        ctWarnPrice = ctPrice;
                                        bFlag = true;
                                    }
                                }
                                else if (czCdon == (int)enFundsWarnCondition.LessThan)
                                {
                                    if (ctPrice < ctWarnPrice)
                                    {
                                        ctWarnPrice = ctPrice;
                                        bFlag = true;
                                    }
                                }
                                else
                                {
                                    // Any operator other than GreaterThan or LessThan is treated
                                    // as equality, here and in the three branches below.
                                    if (ctPrice == ctWarnPrice)
                                    {
                                        ctWarnPrice = ctPrice;
                                        bFlag = true;
                                    }
                                }
                            }
                            else if (czItem == (int)enFundsWarnItem.CurBalance)
                            {
                                if (czCdon == (int)enFundsWarnCondition.GreaterThan)
                                {
                                    if (funds.CurBalance > ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.CurBalance;
                                        bFlag = true;
                                    }
                                }
                                else if (czCdon == (int)enFundsWarnCondition.LessThan)
                                {
                                    if (funds.CurBalance < ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.CurBalance;
                                        bFlag = true;
                                    }
                                }
                                else
                                {
                                    if (funds.CurBalance == ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.CurBalance;
                                        bFlag = true;
                                    }
                                }
                            }
                            else if (czItem == (int)enFundsWarnItem.AvailableFund)
                            {
                                if (czCdon == (int)enFundsWarnCondition.GreaterThan)
                                {
                                    if (funds.FreeMargin > ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.FreeMargin;
                                        bFlag = true;
                                    }
                                }
                                else if (czCdon == (int)enFundsWarnCondition.LessThan)
                                {
                                    if (funds.FreeMargin < ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.FreeMargin;
                                        bFlag = true;
                                    }
                                }
                                else
                                {
                                    if (funds.FreeMargin == ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.FreeMargin;
                                        bFlag = true;
                                    }
                                }
                            }
                            else if (czItem == (int)enFundsWarnItem.FloatingPL)
                            {
                                if (czCdon == (int)enFundsWarnCondition.GreaterThan)
                                {
                                    if (funds.m_dbFloatPL > ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.m_dbFloatPL;
                                        bFlag = true;
                                    }
                                }
                                else if (czCdon == (int)enFundsWarnCondition.LessThan)
                                {
                                    if (funds.m_dbFloatPL < ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.m_dbFloatPL;
                                        bFlag = true;
                                    }
                                }
                                else
                                {
                                    if (funds.m_dbFloatPL == ctWarnPrice)
                                    {
                                        ctWarnPrice = funds.m_dbFloatPL;
                                        bFlag = true;
                                    }
                                }
                            }

                            // Repeat limiting works exactly as in WarnQuote: the window and
                            // maximum come from the limit column, the count restarts at 1 once the
                            // window has passed, and firing is suppressed once the count reaches
                            // the maximum.
                            int iWarnCount = Convert.ToInt32(dr[MyKeys.Warn_info_warncount].ToString());

                            //预警次数
                            if (bFlag)
                            {
                                string szLastWarnTime = dr[MyKeys.Warn_info_lastwarntime].ToString();
                                if (!string.IsNullOrEmpty(szLastWarnTime))
                                {
                                    DateTime dtLastWarnTime = Convert.ToDateTime(szLastWarnTime);
                                    string szLimitCondition = dr[MyKeys.Warn_info_limit].ToString();
                                    string[] czLimitCondition = szLimitCondition.Split('|');
                                    if (czLimitCondition.Length == 2)
                                    {
                                        if (dtLastWarnTime.AddSeconds(Convert.ToInt32(czLimitCondition[0])) >= now)
                                        {
                                            if (iWarnCount >= Convert.ToInt32(czLimitCondition[1]))
                                            {
                                                bFlag = false;
                                            }
                                            else
                                            {
                                                iWarnCount++;
                                            }

                                        }
                                        else
                                        {
                                            iWarnCount = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    iWarnCount++;
                                }
                            }


                            #endregion
                            // On firing, the count and time are written to the store row, the way
                            // codes are acted on and the notice is added to the cached history.
                            if (bFlag)
                            {
                                //执行预警操作
                                dr[MyKeys.Warn_info_warncount] = iWarnCount;
                                dr[MyKeys.Warn_info_lastwarntime] = now.ToString("yyyy-MM-dd HH:mm:ss");

                                string way = dr[MyKeys.Warn_info_way].ToString();
                                string[] czWay = way.Split('|');

                                // The value is formatted with n2, so 12345.6 becomes 12,345.60
                                // under a culture that groups thousands with commas.
                                string warnContent = string.Format("资金预警\r\n【{0}】\r\n 触发条件\r\n【{1}】",
                                    ctWarnPrice.ToString("n2"), GetConditionDescn(key, szCondition));

                                foreach (string wItem in czWay)
                                {
                                    if (wItem.Equals("1"))
                                    {
                                        NoticeMsg msg = new NoticeMsg();
                                        msg.m_szTitle = GlobalInfo.g_dirWarnType[key];
                                        msg.m_szContent = warnContent;
                                        msg.m_szTime = now.ToString("yyyy-MM-dd HH:mm:ss");

                                        HSMessageStruct oMsg = new HSMessageStruct();
                                        oMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 
                                            MyClass.enMsgClientType.enClientType_MsgNotice, 
                                            MyClass.enMsgClientPostSign.ClientSign_WarnInfo);
                                        oMsg.Content = msg;

                                        m_oMessageClient.Broadcast(oMsg.oMessageDocument);
                                    }
                                    else if (wItem.Equals("2"))
                                    {
                                        string szSoundFile = string.Format("{0}warnsound\\{1}.wav",
                                            GlobalInfo.g_szDomainPath , dr[MyKeys.Warn_info_soundname].ToString());
                                        HSSoundPlayer.PlaySound(szSoundFile, (int)HSSoundPlayer.enSoundType.SndIFAlay);
                                    }
                                }

                                flag = true;

                                MyCache.Instance().SaveNoticeMsgToXml(GlobalInfo.g_dirWarnType[key],
                                    warnContent, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                }

                #endregion
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // As in WarnQuote, one save and rebuild covers every rule fired by this funds
                // message.
                if (flag)
                {
                    SaveDefaultData();
                    InitViewData();
                }
            }
        }

        /// <summary>
        /// 菜单点击响应
        /// </summary>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches by the clicked item's Name; view_main_CellDoubleClick also calls this
            // handler directly with the modify item.
            try
            {
                if (e.ClickedItem.Name.Equals(menuitem_add.Name))
                {
                    WarnForm_Edit editform = new WarnForm_Edit();
                    editform.OperatorType = EditFormOperatorType.Add;
                    // Opens the editor modally; this handler adds no rule itself, and the store
                    // changes only when UpdateViewDate receives an add message.
                    editform.ShowDialog();
                }
                else if (e.ClickedItem.Name.Equals(menuitem_modify.Name))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        int index = view_main.SelectedRows[0].Index;
                        if (index >= 0)
                        {
                            // The grid shows display text, so the hidden ID cell is used to find
                            // the raw rule in the store.
                            string szID = view_main.Rows[index].Cells[MyKeys.Warn_info_id].Value.ToString();
                            DataRow[] drList = DataTable.Select(string.Format("{0}='{1}'",MyKeys.Warn_info_id,szID));
                            if (drList != null && drList.Length > 0)
                            {
                                WarnForm_Edit editform = new WarnForm_Edit();
                                editform.OperatorType = EditFormOperatorType.Modify;

                                // Filled from the store row rather than the grid row, so the
                                // editor gets the stored codes instead of the mapped text.
                                WarnInfo modifyWarn = new WarnInfo();

                                modifyWarn.m_szID = drList[0][MyKeys.Warn_info_id].ToString();
                                modifyWarn.m_szType = drList[0][MyKeys.Warn_info_type].ToString();
                                modifyWarn.m_szCondition = drList[0][MyKeys.Warn_info_condition].ToString();
                                modifyWarn.m_szEffectiveTime = drList[0][MyKeys.Warn_info_effectivetime].ToString();
                                modifyWarn.m_szWay = drList[0][MyKeys.Warn_info_way].ToString();
                                modifyWarn.m_szLimitCondition = drList[0][MyKeys.Warn_info_limit].ToString();
                                modifyWarn.m_szStatus = drList[0][MyKeys.Warn_info_status].ToString();
                                modifyWarn.m_szSoundName = drList[0][MyKeys.Warn_info_soundname].ToString();

                                editform.ModifyWarnInfo = modifyWarn;
                                // No change is made here after the dialog closes; the store and
                                // grid stay as they are until a message arrives.
                                editform.ShowDialog(this);
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals(menuitem_delete.Name))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        int index = view_main.SelectedRows[0].Index;
                        if (index >= 0)
                        {
                            string szID = view_main.Rows[index].Cells[MyKeys.Warn_info_id].Value.ToString();
                   
                            // Nothing is removed unless the user confirms with OK.
                            if (MessageBox.Show(this, string.Format("您确定要删除选中预警信息？", szID), "提示", 
                                MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                            {
                                DataRow[] drList = DataTable.Select(string.Format("{0}='{1}'",MyKeys.Warn_info_id,szID));
                                if (drList != null && drList.Length > 0)
                                {
                                    // Only the first row with the ID is removed, then the file is
                                    // saved and the grid rebuilt.
                                    DataTable.Rows.Remove(drList[0]);
                                    SaveDefaultData();
                                    InitViewData();
                                }
                            }
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals(menuitem_openstop.Name))
                {
                    if (view_main.SelectedRows.Count > 0)
                    {
                        int index = view_main.SelectedRows[0].Index;
                        if (index >= 0)
                        {
                            string szID = view_main.Rows[index].Cells[MyKeys.Warn_info_id].Value.ToString();
                            DataRow[] drList = DataTable.Select(string.Format("{0}='{1}'", MyKeys.Warn_info_id, szID));
                            if (drList != null && drList.Length > 0)
                            {
                                // A status that is not a number throws here and is logged, leaving
                                // the rule unchanged.
                                int status = Convert.ToInt32(drList[0][MyKeys.Warn_info_status]);
                                // Toggles status: 2 becomes 1 and any other value becomes 2; only
                                // rules with status 1 are evaluated by WarnQuote and WarnFunds.
                                if (status == 2)
                                {
                                    drList[0][MyKeys.Warn_info_status] = 1.ToString();
                                }
                                else
                                {
                                    drList[0][MyKeys.Warn_info_status] = 2.ToString();
                                }

                                SaveDefaultData();
                                InitViewData();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Right-clicking an unselected row moves the selection to it, so the context menu
                // acts on the row under the cursor; right-clicking a row already selected keeps
                // the selection.
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    if (!view_main.Rows[e.RowIndex].Selected)
                    {
                        //设置当前行选中
                        view_main.ClearSelection();
                        view_main.Rows[e.RowIndex].Selected = true;
                    }


                    // Makes the clicked cell current as well, so the current cell follows the
                    // selected row.
                    if (view_main.SelectedRows.Count == 1)
                    {
                        view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets the cursor to the arrow on every button press.
                view_main.Cursor = Cursors.Arrow;

                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hitTextInfo = view_main.HitTest(e.X, e.Y);

                    // Right-clicks on the column headers or the top-left corner detach the menu so
                    // it does not appear there; a right-click anywhere else attaches menu_view
                    // again.
                    if (hitTextInfo.Type == DataGridViewHitTestType.ColumnHeader || hitTextInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 菜单状态修改
        /// </summary>
        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Resets every item, then enables add always and modify, delete and toggle only
                // while a row is selected.
                menuitem_add.Checked = false;
                menuitem_modify.Checked = false;
                menuitem_delete.Checked = false;
                menuitem_openstop.Checked = false;
            
                menuitem_add.Enabled = false;
                menuitem_modify.Enabled = false;
                menuitem_delete.Enabled = false;
                menuitem_openstop.Enabled = false;
            
                menuitem_add.Enabled = true;

                if (view_main.SelectedRows.Count > 0)
                {
                    menuitem_modify.Enabled = true;
                    menuitem_delete.Enabled = true;
                    menuitem_openstop.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the layout icon, when one is configured, in the top-left header area; with
                // the 40 px row headers set in the designer its x is 40 / 2 - 9 = 11, and y is 3.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, view_main.RowHeadersWidth / 2 - 9, 3);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}

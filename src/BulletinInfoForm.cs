/*
 * Shows a paged list of bulletins and the full text of the one clicked, fed by request and
 * response messages over an HSMessageClient. Load connects the client, subscribes two notification
 * subjects, builds the grid schema, sends the first search and fades the form in with the timer.
 * Each search or page change sends a condition dictionary, tagged 11025 when the valid button is
 * checked and 11026 with a date range otherwise, and locks the toolbar. Replies are marshalled
 * onto the form's thread into MsgResponse, which hands the page info and rows to InitViewData. The
 * raw reply rows stay in the DataTable property for cell clicks, while the grid shows a copy
 * without the content column.
 */
#region Using Directives
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using HolyskyComm.message;
using HolyskyComm.library;
using HolyskyComm.tool;
#endregion

namespace MemberClient
{
    /// <summary>
    /// 公告窗体类
    /// </summary>
    public partial class BulletinInfoForm : Form,IFormSetting
    {
        #region 变量

        /// <summary>
        /// Condition of the last search sent by b_search_Click. It stays null until the first
        /// search, and GetDataByViewToolEvent sends nothing while it is null.
        /// </summary>
        private Dictionary<string, object> m_dirCondition = null;
        private DataTable m_dtDataTable;
        /// <summary>
        /// Raw rows from the last reply; view_main_CellClick reads the bulletin content from here
        /// because the grid copy leaves it empty.
        /// </summary>
        private DataTable DataTable
        {
            get 
            {
                // The getter never returns null: a null or columnless table is replaced by an
                // empty one with the six bulletin columns. So setting null, as both request
                // methods do, makes a click before the reply find no rows.
                if (m_dtDataTable != null && m_dtDataTable.Columns.Count > 0)
                {
                    return m_dtDataTable;
                }
                m_dtDataTable=new DataTable();
                m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_id);
                m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_sendername);
                m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_title);
                m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_content);
                m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_time);
                m_dtDataTable.Columns.Add(MyKeys.Bulletin_Info_validtime);
                return m_dtDataTable;
            }
            set { m_dtDataTable = value; }
        }
        
        #endregion

        #region 成员

        /// <summary>
        /// 消息连接对象
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 本次窗体登录标识
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Grid schema template, with the id typed Int64. Copies of it, empty or with rows cleared,
        /// serve as the grid's source, so it is never filled itself.
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BulletinInfoForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Form事件
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulletinInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared again in BulletinInfoForm_FormClosing.
                GlobalInfo.g_bIsShowBulletinForm = true;
                // Form name plus window handle; used as Sender on every request this form sends.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect and the subscriptions, so no delivery
                // finds it unset.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                //订阅消息通知                
                string szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, 22, 7);//强制退出
                m_oMessageClient.Subscibe(szSubject);
                szSubject = string.Format(GlobalInfo.g_MsgFormat_Post, 9, 7);//品种配置变动通知
                m_oMessageClient.Subscibe(szSubject);

                // Order matters: InitView must build m_dtViewTable before the search copies it
                // into the grid, and PageRecordCount must be 50 before the search puts it in the
                // request.
                SetFormStyle();
                SetLanguage();
                ntViewTool.PageRecordCount = 50;
                InitView();
                rb_unfailure.Checked = true;
                this.b_search_Click(this, new EventArgs());

                // Fade-in: starts invisible, and the first tick comes after 100 ms; timer_Tick
                // then speeds the timer up.
                this.Opacity = 0;
                this.timer.Interval = 100;
                this.timer.Start();
            }
            catch (Exception ex)
            {
                // Disposes the client when any step fails; the steps after the failing one do not
                // run.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 窗体关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulletinInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the client connected in Load and clears the open flag set there.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
            GlobalInfo.g_bIsShowBulletinForm = false;
        }
        /// <summary>
        /// 按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulletinInfoForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 27 is Escape; KeyPreview is on, so the form sees it before the focused control.
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// 定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Trace: 0 becomes 0.5 and the interval drops to 10 ms, then 0.6, 0.7 and so on in
            // steps of 0.1. Once it is no longer below 1.0, the last branch pins it to 1.0 and
            // stops the timer.
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                this.timer.Interval = 10;
                return;
            }
            else if (this.Opacity < 1.0)
            {
                this.Opacity += 0.1;
                return;
            }
            this.Opacity = 1.0;
            timer.Stop();
        }

        #endregion

        #region 指令消息
        /// <summary>
        /// 指令消息触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // MsgResponse changes controls, so it is queued onto the form's thread with
                // BeginInvoke. The IsHandleCreated check drops messages while no window handle
                // exists, since BeginInvoke needs one. If Annex is not an HSMessageStruct, m is
                // null and MsgResponse logs the resulting exception.
                HSMessageStruct m = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse Del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(Del, new object[] { m });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 消息处理函数
        /// <summary>
        /// 指令消息响应
        /// </summary>
        /// <param name="msg"></param>
        private void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    // Both query types share handling. The toolbar is unlocked first, so an error
                    // reply or an unexpected payload does not leave it disabled.
                    case 11025:
                    case 11026://查询结果明细
                        EnableControl(true);
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            Dictionary<string, object> dir = msg.Content as Dictionary<string, object>;
                            // The grid changes only when both the bulletin table and the page info
                            // are present. A Content that is not a dictionary makes dir null, and
                            // the exception is logged.
                            if (dir.ContainsKey(MyKeys.DataPacket_body_bulletinInfo) && dir.ContainsKey(MyKeys.DataPacket_body_page))
                            {
                                InitViewData(dir[MyKeys.DataPacket_body_page] as MyPage, dir[MyKeys.DataPacket_body_bulletinInfo] as DataTable);
                            }
                        }
                        else
                        {
                            // Any non-Response type counts as a failure; the error text comes from
                            // ErrMsg when present, else a fixed message.
                            string message = string.Empty;
                            ErrMsg oErrMsgInfo = msg.Content as ErrMsg;
                            if (oErrMsgInfo != null)
                            {
                                message = oErrMsgInfo.FormatErrMessage;
                            }
                            else
                            {
                                message = "查询失败,未知异常!";
                            }
                            MessageBox.Show(this, message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    case 22:
                        if (msg.MsgType == enHSMessageType.Annovance)
                        {
                            // Closing runs BulletinInfoForm_FormClosing, which disposes the
                            // client.
                            this.Close();
                        }
                        break;
                    case 9:
                        if (msg.MsgType == enHSMessageType.Annovance)
                        {
                            // Reruns the search from page 0 using the controls' current state, not
                            // m_dirCondition.
                            b_search_Click(b_search, new EventArgs());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 界面

        /// <summary>
        /// 初始化view
        /// </summary>
        private void InitView()
        {
            try
            {
                // Builds a fresh template and binds it, so the grid auto-generates columns named
                // after the table columns; the lookups by name below rely on that.
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_id, typeof(Int64));
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_sendername);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_title);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_content);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_time);
                m_dtViewTable.Columns.Add(MyKeys.Bulletin_Info_validtime);
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.Bulletin_Info_id].HeaderText = "编号";
                view_main.Columns[MyKeys.Bulletin_Info_sendername].HeaderText = "发布机构";
                view_main.Columns[MyKeys.Bulletin_Info_title].HeaderText = "标题";
                view_main.Columns[MyKeys.Bulletin_Info_content].HeaderText = "正文";
                view_main.Columns[MyKeys.Bulletin_Info_time].HeaderText = "发布日期";
                view_main.Columns[MyKeys.Bulletin_Info_validtime].HeaderText = "失效日期";

                // Only the title fills the leftover width; the other visible columns keep fixed
                // widths.
                view_main.Columns[MyKeys.Bulletin_Info_id].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_id].Width = 70;
                view_main.Columns[MyKeys.Bulletin_Info_sendername].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_sendername].Width = 140;
                view_main.Columns[MyKeys.Bulletin_Info_title].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.Bulletin_Info_title].Width = 150;
                view_main.Columns[MyKeys.Bulletin_Info_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_time].Width = 140;
                view_main.Columns[MyKeys.Bulletin_Info_validtime].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                view_main.Columns[MyKeys.Bulletin_Info_validtime].Width = 140;
                // The content column stays in the schema but is hidden; its text is shown in
                // rtb_msg instead.
                view_main.Columns[MyKeys.Bulletin_Info_content].Visible = false;
                view_main.Columns[MyKeys.Bulletin_Info_content].Tag = 0;

                // Programmatic sort mode means a header click does not sort by itself.
                view_main.Columns[MyKeys.Bulletin_Info_id].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_sendername].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_title].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Bulletin_Info_validtime].SortMode = DataGridViewColumnSortMode.Programmatic;
                new HSDataGridViewColumnSelector(view_main);
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }
        /// <summary>
        /// 初始化查询数据
        /// </summary>
        /// <param name="data"></param> 
        /// <param name="page"></param>
        private void InitViewData(MyPage page, DataTable data)
        {
            try
            {
                // With either argument null, the grid falls back to an empty copy of the template.
                if (page != null && data!=null)
                {
                    this.DataTable = data;
                    // The reply's page is zero-based and the pager is one-based: page 0 shows as
                    // 1, and ntViewTool_PageChangeEvent subtracts the 1 again.
                    this.ntViewTool.CurPage = page.page + 1;
                    this.ntViewTool.RecordTotalCount = page.tlcount;
                    bool isSaveBulletin = false;
                    // Copy keeps the template's columns, including the Int64 id, and the row clear
                    // starts it empty. Content is never copied, so the grid holds no body text.
                    DataTable dt=m_dtViewTable.Copy();
                    dt.Rows.Clear();
                    foreach(DataRow dr in data.Rows)
                    {
                        DataRow row = dt.NewRow();
                        Int64 idL=-1;
                        // Keeps the highest bulletin id seen. With a stored 120 and rows 118, 125
                        // and 121, it becomes 125 on the second row and the flag is set. The
                        // settings file is then written once after the loop. Ids that do not parse
                        // are skipped here.
                        if (Int64.TryParse(dr[MyKeys.Bulletin_Info_id].ToString(), out idL))
                        {
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_lLastBulletinId < idL)
                            {
                                GlobalInfo.g_oAccountLocalSystemInfo.m_lLastBulletinId = idL;
                                isSaveBulletin = true;
                            }
                        }
                        row[MyKeys.Bulletin_Info_id] = dr[MyKeys.Bulletin_Info_id];
                        row[MyKeys.Bulletin_Info_sendername] = dr[MyKeys.Bulletin_Info_sendername];
                        row[MyKeys.Bulletin_Info_title] = dr[MyKeys.Bulletin_Info_title];
                        row[MyKeys.Bulletin_Info_time] = dr[MyKeys.Bulletin_Info_time];
                        row[MyKeys.Bulletin_Info_validtime] = dr[MyKeys.Bulletin_Info_validtime];
                        dt.Rows.Add(row);
                    }
                    view_main.DataSource = dt;
                    if (isSaveBulletin)
                    {
                        // Per-service settings file under the domain path, keyed by the selected
                        // service's name and id.
                        string fileName = string.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                        UserSystemInfoXml.Instance().UpdateUserSystemInfo(fileName, GlobalInfo.g_oAccountLocalSystemInfo);
                    }
                }
                else
                {
                    view_main.DataSource = m_dtViewTable.Copy();
                }
                // No row starts selected, and the detail area stays blank until a cell is clicked.
                this.view_main.ClearSelection();
                this.view_main.Focus();

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            

        }
        /// <summary>
        /// 设置界面是否允许操作
        /// </summary>
        /// <param name="flag"></param>
        private void EnableControl(bool flag)
        {
            // Only the search toolbar is toggled; the grid and pager stay usable while a request
            // is pending.
            this.p_tool.Enabled = flag;
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询控件中换页事件响应
        /// </summary>
        /// <param name="page"></param>
        private void ntViewTool_PageChangeEvent(int page)
        {
            try
            {
                // The pager reports one-based pages and requests use zero-based ones: choosing
                // page 3 requests page 2.
                GetDataByViewToolEvent(page - 1);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 查询控件中换页事件响应
        /// </summary>
        /// <param name="page"></param>
        private void GetDataByViewToolEvent(int page)
        {
            try
            {
                // Page changes before the first search do nothing.
                if (m_dirCondition != null)
                {
                    // The message id follows the stored condition, where a begin date means an
                    // expired query, not the radio buttons as they are now.
                    HSMessageStruct msg = new HSMessageStruct();
                    // The message id follows the stored search condition (a begin date means an
                    // expired query), not the radio button as it is now.
                    if (!m_dirCondition.ContainsKey(MyKeys.Bulletin_req_begintime))
                    {
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11025, 1, GlobalInfo.g_iMsgQuantity);
                    }
                    else
                    {
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11026, 1, GlobalInfo.g_iMsgQuantity);
                    }
                    msg.Sender = m_szIdentity;
                    msg.Receiver = Program.g_BizComm.ServiceIdentity;
                    // Overwrites the page keys in the stored dictionary itself, so later requests
                    // keep the new values.
                    m_dirCondition[MyKeys.View_page] = page;
                    m_dirCondition[MyKeys.View_pagecount] = ntViewTool.PageRecordCount;
                    msg.Content = m_dirCondition;
                    // Drops the cached rows and empties the grid and detail panes until the reply
                    // arrives.
                    DataTable = null;
                    m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                    EnableControl(false);

                    view_main.DataSource = m_dtViewTable.Copy();
                    l_title.Text = "";
                    l_descript.Text = "";
                    rtb_msg.Text = "";
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }



        /// <summary>
        /// Both handlers fire when the choice flips; each acts only when its own button becomes
        /// checked. This one hides the date range used only for expired queries.
        /// </summary>
        private void rb_unfailure_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_unfailure.Checked)
            {
                l_time.Visible = false;
                this.dtp_begin.Visible = false;
                this.l_to.Visible = false;
                this.dtp_end.Visible = false;
            }
        }

        /// <summary>
        /// Shows the date range that b_search_Click sends with an expired query.
        /// </summary>
        private void rb_failure_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_failure.Checked)
            {
                l_time.Visible = true;
                this.dtp_begin.Visible = true;
                this.l_to.Visible = true;
                this.dtp_end.Visible = true;
            }
        }

        /// <summary>
        /// Always starts a new search at page 0 and stores its condition for later page changes.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            try 
	        {
                HSMessageStruct msg = new HSMessageStruct();
                msg.Sender = m_szIdentity;
                msg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dir = new Dictionary<string, object>();
                dir.Add(MyKeys.View_pagecount, this.ntViewTool.PageRecordCount);
                dir.Add(MyKeys.View_page, 0);
                dir.Add(MyKeys.Bulletin_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                if (rb_unfailure.Checked)
                {
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11025, 1, GlobalInfo.g_iMsgQuantity);
                }
                else
                {
                    // Only the date parts are compared, so the same day for both pickers is
                    // allowed.
                    if (this.dtp_begin.Value.Date > this.dtp_end.Value.Date)
                    {
                        MessageBox.Show(this, "发布起始日期必须小于等于结束日期!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    dir.Add(MyKeys.Bulletin_req_begintime, this.dtp_begin.Value.Date.ToString("yyyy-MM-dd"));
                    // The end is sent as the day after the chosen end date. Picking one day for
                    // both sends that day and the next, so the whole end day is covered.
                    dir.Add(MyKeys.Bulletin_req_endtime, this.dtp_end.Value.Date.AddDays(1).ToString("yyyy-MM-dd"));
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11026, 1, GlobalInfo.g_iMsgQuantity);
                }
                msg.Content = dir;
                // Resetting state after Notify is fine: the reply reaches MsgResponse through
                // BeginInvoke, which cannot run on this thread until this handler returns.
                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                DataTable = null;
                m_dirCondition = dir;
                EnableControl(false);

                // Page 0 makes view_main_RowPostPaint number rows from 1 until the reply sets the
                // real page.
                this.ntViewTool.CurPage = 0;
                this.ntViewTool.RecordTotalCount = 0;
                view_main.DataSource = m_dtViewTable.Copy();
                l_title.Text = "";
                l_descript.Text = "";
                rtb_msg.Text = "";
	        }
	        catch (Exception ex)
	        {
                Program.g_HSLog.Write(ex);
	        }
        }

        #endregion 

        private void view_main_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks (row -1) and row-header clicks (column -1) are ignored.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    l_title.Text = "";
                    l_descript.Text = "";
                    rtb_msg.Text = "";

                    string strLongId = this.view_main.Rows[e.RowIndex].Cells[MyKeys.Bulletin_Info_id].Value.ToString();
                    // Looks the row up in the raw reply table by id, because only that table holds
                    // the content. The filter quotes the value, for example id='125', and an empty
                    // result leaves the panes blank.
                    DataRow[] dataRow = this.DataTable.Select(string.Format("{0}='{1}'", MyKeys.Bulletin_Info_id, strLongId));
                    if (dataRow != null && dataRow.Length > 0)
                    {
                        string positionname = dataRow[0][MyKeys.Bulletin_Info_sendername].ToString();
                        string title = dataRow[0][MyKeys.Bulletin_Info_title].ToString();
                        string content = dataRow[0][MyKeys.Bulletin_Info_content].ToString();
                        string addtime = dataRow[0][MyKeys.Bulletin_Info_time].ToString();
                        l_title.Text = title;
                        // Publish time and sender are joined by four spaces under the title.
                        l_descript.Text = string.Format("{0}    {1}",addtime,positionname);
                        rtb_msg.Text = content;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region IFormSetting 成员

        /// <summary>
        /// 设置界面语言
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置界面风格
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering on the form, and through reflection on the protected DoubleBuffered
            // property of the grid, panels and rich text box, reduces flicker when they repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            view_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);
            p_tool.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p_tool, true, null);
            rtb_msg.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(rtb_msg, true, null);

            p_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(p_main, true, null);
            Icon = GlobalInfo.CustomerMainIcon;
            // Skin colours from GlobalInfo replace the colours set in the designer.
            SetGridViewStytle();
        }

        #endregion

        #region DataGridView样式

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

            // Fixes the header height, replacing the designer's AutoSize mode.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;//设置列标题区域的边框类型
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;//设置单元格边框类型
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;//设置行标题区域的边框类型
        }

        /// <summary>
        /// 序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                using (SolidBrush solidBrush = new SolidBrush(view_main.RowHeadersDefaultCellStyle.ForeColor))
                {
                    int startCountValue = 0;
                    // Numbers run on across pages. CurPage is one-based and is clamped at 0 for
                    // the reset value 0. With CurPage 3, 50 rows per page and row index 4, it
                    // draws 2*50+4+1 = 105.
                    int pagecount = this.ntViewTool.CurPage-1;
                    if (pagecount < 0)
                    {
                        pagecount = 0;
                    }
                    startCountValue = pagecount * this.ntViewTool.PageRecordCount + e.RowIndex + 1;
                    string rowNum = startCountValue.ToString();//获得自动的行号
                    // Drawn in the header font, offset 10 right and 5 down from the row's top-left
                    // corner.
                    e.Graphics.DrawString(rowNum, view_main.ColumnHeadersDefaultCellStyle.Font, solidBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 5);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

    }
}

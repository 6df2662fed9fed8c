/*
 * Shows the notices stored for the current service and account on one chosen day. On load it
 * connects an HSMessageClient under an identity built from the window handle and subscribes to the
 * hide-form server push, so that message closes the window; it then styles the grid, sets the
 * picker to the server-adjusted date and runs the first search. A search reads that day's XML file
 * into a table sorted by time, binds it to the grid, and picking a row copies its description into
 * the text box below. The message client is disposed when the form starts closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 服务通知信息:按日查看 MyCache.SaveNoticeMsgToXml 保存的通知
    /// </summary>
    public partial class NoticeMsgHisForm : Form, IFormSetting
    {
        #region 成员

        /// <summary>
        /// 消息连接对象
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 本窗体标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        #endregion

        public NoticeMsgHisForm()
        {
            InitializeComponent();
        }

        #region Form事件

        private void NoticeMsgHisForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Appending the window handle keeps the identity distinct when more than one
                // instance of this form is open.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                //锁屏或强制退出时关闭
                m_oMessageClient.Subscibe(string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_HideForm, (int)PostfixMsgType.MsgType_Server_Push));

                SetFormStyle();
                SetLanguage();

                // The local clock is shifted by g_dbServerTimeDelay seconds before taking the
                // date, e.g. 23:59:50 local with a delay of +20 picks the next day.
                dtp_date.Value = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).Date;
                // Runs the query at once so the grid shows that day's notices without a click.
                b_search_Click(b_search, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void NoticeMsgHisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                // Disposing here stops further messages once closing begins.
                m_oMessageClient.Dispose();
            }
        }

        private void NoticeMsgHisForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape key; KeyPreview lets the form see it before the focused control,
            // and setting DialogResult closes the form when it was shown with ShowDialog.
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion

        #region 指令消息

        void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The message arrives off the UI thread, so handling is marshalled with
                // BeginInvoke; an Annex of another type throws and is logged.
                HSMessageStruct oMessage = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse TE = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Without a window handle BeginInvoke cannot run, so messages arriving then are
                // dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(TE, oMessage);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            // Only the hide-form message acts; any other message id is ignored.
            if (msg.MsgId == (int)PostfixMsgNo.PostfixMsg_HideForm)
            {
                this.Close();
            }
        }

        #endregion

        #region 查询

        /// <summary>
        /// 读取某日的通知文件(当前服务与账户),按时间倒序
        /// </summary>
        /// <param name="date">日期</param>
        private DataTable LoadNoticeMsg(DateTime date)
        {
            // The three columns exist even when no file is read, because b_search_Click looks them
            // up by name after binding.
            DataTable dtmsg = new DataTable("noticeinfo");
            dtmsg.Columns.Add(MyKeys.NoticeMsg_title);
            dtmsg.Columns.Add(MyKeys.NoticeMsg_descript);
            dtmsg.Columns.Add(MyKeys.NoticeMsg_time);
            if (GlobalInfo.g_oCurSelService == null)
            {
                return dtmsg;
            }
            // One file per day, named by the date as yyyyMMdd, under a folder for the service name
            // and id and the account.
            string szNoticeFile = string.Format(@"{0}\userconfig\{1}_{2}\{3}\servicemsg\{4}.xml",
                GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId,
                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, date.ToString("yyyyMMdd"));
            if (File.Exists(szNoticeFile))
            {
                try
                {
                    dtmsg.ReadXml(szNoticeFile);
                }
                catch (Exception ex)
                {
                    // A read failure is logged and the search still shows whatever the table
                    // holds.
                    Program.g_HSLog.Write(ex);
                }
            }
            // Columns added by name alone hold strings, so this is a text sort; ToTable copies the
            // rows in that order for binding.
            dtmsg.DefaultView.Sort = MyKeys.NoticeMsg_time + " DESC";
            return dtmsg.DefaultView.ToTable();
        }

        private void b_search_Click(object sender, EventArgs e)
        {
            try
            {
                view_main.DataSource = LoadNoticeMsg(dtp_date.Value.Date);
                // The grid builds its columns from the new DataSource, so headers and widths are
                // set again after each binding.
                view_main.Columns[MyKeys.NoticeMsg_time].DisplayIndex = 0;
                view_main.Columns[MyKeys.NoticeMsg_time].HeaderText = "时间";
                view_main.Columns[MyKeys.NoticeMsg_time].Width = 140;
                view_main.Columns[MyKeys.NoticeMsg_title].HeaderText = "标题";
                view_main.Columns[MyKeys.NoticeMsg_title].Width = 120;
                view_main.Columns[MyKeys.NoticeMsg_descript].HeaderText = "内容";
                view_main.Columns[MyKeys.NoticeMsg_descript].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Clearing the selection and the text leaves no description shown until a row is
                // picked.
                view_main.ClearSelection();
                rtb_msg.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void view_main_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow can still be set after ClearSelection, so the Selected check keeps the
            // box empty until a row is really chosen.
            if (view_main.CurrentRow != null && view_main.CurrentRow.Selected)
            {
                rtb_msg.Text = view_main.CurrentRow.Cells[MyKeys.NoticeMsg_descript].Value.ToString();
            }
        }

        #endregion

        #region IFormSetting 成员

        /// <summary>
        /// Nothing to apply; the interface still requires it and Load calls it.
        /// </summary>
        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.AlternatingRowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cAlternatingRowsBackColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            // Without an account font the designer's default cell font stays.
            if (GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont != null)
            {
                view_main.DefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            }
        }

        #endregion
    }
}

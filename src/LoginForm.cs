/*
 * Runs the login dialog. On load it opens its own message client, fills the service, line and
 * saved-account lists, and fades the window in. Choosing a service reloads its lines and the
 * accounts saved in that service's user.xml; choosing an account may show an asterisk placeholder
 * that stands for a stored password digest. The login button sends a check-user request tagged
 * with a sequence number, and replies are marshalled to the UI thread, where only the matching
 * reply is handled. On success an optional update check runs, then LoginComplete saves the account
 * settings, sets per-account file paths, requests the warehouse list and closes the dialog with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.message;
using HolyskyComm.library;
using MemberClient.Windows.text;

namespace MemberClient
{
    /// <summary>
    /// 登录窗体:选择服务与线路,输入账号密码,经业务通讯中心登录交易服务
    /// </summary>
    public partial class LoginForm : Form, IFormSetting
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

        /// <summary>
        /// 服务列表(与 cb_service 的项一一对应)
        /// </summary>
        private List<MyService> m_listService = new List<MyService>();

        /// <summary>
        /// 当前服务的线路编号(与 cb_link 的项一一对应)
        /// </summary>
        private List<long> m_listLinkId = new List<long>();

        /// <summary>
        /// 当前服务下本地保存的账户(与 cb_account 的项一一对应)
        /// </summary>
        private List<AccountLocalSystemInfo> m_listAccount = new List<AccountLocalSystemInfo>();

        /// <summary>
        /// 密码框中是已保存的密码(用户未改动)
        /// </summary>
        private bool m_bIsSavedPassWord = false;

        /// <summary>
        /// 程序填写密码框时不视为用户改动
        /// </summary>
        private bool m_bIsSettingPassWord = false;

        /// <summary>
        /// 本次登录请求的序号(只处理该序号的应答)
        /// </summary>
        private int m_iLoginMsgQuantity = -1;

        /// <summary>
        /// 本次登录的密码摘要
        /// </summary>
        private string m_szPassWordMD5 = string.Empty;

        /// <summary>
        /// 本次登录的密码长度
        /// </summary>
        private int m_iPassWordLength = 0;

        #endregion

        #region 构造函数

        public LoginForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Form事件

        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle is possible here because the window exists during Load. Including
                // the handle makes the identity distinct per window, and every request below sends
                // it as Sender.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so any message received after connecting
                // reaches Message_MessageReceived.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                SetFormStyle();
                SetLanguage();

                ckb_agent.Checked = GlobalInfo.g_bIsOpenAgent;
                // Filling the service combo raises cb_service_SelectedIndexChanged, which loads
                // the lines and accounts, so the controls must already be set up.
                InitServiceInfo();

                // The form starts fully transparent and timer_Tick fades it in.
                this.Opacity = 0.00;
                this.timer.Interval = 100;
                this.timer.Start();
            }
            catch (Exception ex)
            {
                // A failure during setup is only logged, and the form is still shown.
                Program.g_HSLog.Write(ex);
            }
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The first tick, after 100 ms, raises opacity from 0 to 0.5 and shortens the interval
            // to 10 ms. Each later tick adds 0.1, about five more ticks, until the else branch
            // pins the value at 1 and stops the timer.
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                this.timer.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1;
                this.timer.Stop();
            }
        }

        #endregion

        #region 服务、线路与账户

        /// <summary>
        /// 读取服务列表,选中上次使用的服务
        /// </summary>
        private void InitServiceInfo()
        {
            m_listService = MyServiceXml.Instance().LoadService();
            cb_service.Items.Clear();
            // If several services are flagged as selected, the last one wins. If none is flagged,
            // the first service is used.
            int iSelect = 0;
            for (int i = 0; i < m_listService.Count; i++)
            {
                cb_service.Items.Add(m_listService[i].m_szName);
                if (m_listService[i].m_bSelect)
                {
                    iSelect = i;
                }
            }
            if (cb_service.Items.Count > 0)
            {
                // Items.Clear reset the index to -1, so this assignment changes the index and
                // raises cb_service_SelectedIndexChanged.
                cb_service.SelectedIndex = iSelect;
            }
        }

        /// <summary>
        /// 当前选择的服务
        /// </summary>
        private MyService SelectedService
        {
            get
            {
                int index = cb_service.SelectedIndex;
                // Returns null when nothing is selected or the index falls outside m_listService,
                // and callers check for null.
                return (index >= 0 && index < m_listService.Count) ? m_listService[index] : null;
            }
        }

        /// <summary>
        /// 本地账户设置文件
        /// </summary>
        private static string GetUserConfigFile(MyService service)
        {
            return string.Format(@"{0}\userconfig\{1}_{2}\user.xml", GlobalInfo.g_szDomainPath, service.m_szName, service.m_lId);
        }

        private void cb_service_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                MyService service = SelectedService;
                if (service == null)
                {
                    return;
                }

                //线路
                cb_link.Items.Clear();
                // m_listLinkId is kept index-for-index with the cb_link items, and b_login_Click
                // maps SelectedIndex back to a line id through it.
                m_listLinkId.Clear();
                long lCurLinkId = service.CurSelLinkId;
                // Lines appear in the dictionary's key enumeration order. The line whose id equals
                // CurSelLinkId is selected as soon as it is added.
                foreach (long lLinkId in service.m_dirLinks.Keys)
                {
                    m_listLinkId.Add(lLinkId);
                    cb_link.Items.Add(service.m_dirLinks[lLinkId].m_szName);
                    if (lLinkId == lCurLinkId)
                    {
                        cb_link.SelectedIndex = cb_link.Items.Count - 1;
                    }
                }
                // Clear reset SelectedIndex to -1, so this falls back to the first line when the
                // remembered id is not among the keys.
                if (cb_link.SelectedIndex < 0 && cb_link.Items.Count > 0)
                {
                    cb_link.SelectedIndex = 0;
                }

                //本服务下保存的账户
                m_listAccount = UserSystemInfoXml.Instance().LoadUserSystemInfo(GetUserConfigFile(service));
                cb_account.Items.Clear();
                int iSelect = -1;
                for (int i = 0; i < m_listAccount.Count; i++)
                {
                    cb_account.Items.Add(m_listAccount[i].m_szAccount);
                    if (m_listAccount[i].m_bSelect)
                    {
                        iSelect = i;
                    }
                }
                // Selecting an account raises cb_account_SelectedIndexChanged, which shows the
                // saved-password placeholder. If no account is flagged, the text and password are
                // cleared directly.
                if (iSelect >= 0)
                {
                    cb_account.SelectedIndex = iSelect;
                }
                else
                {
                    cb_account.Text = string.Empty;
                    SetSavedPassWord(null);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void cb_account_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cb_account.SelectedIndex;
            // An index of -1 or one outside m_listAccount passes null, which empties the password
            // box.
            SetSavedPassWord((index >= 0 && index < m_listAccount.Count) ? m_listAccount[index] : null);
        }

        /// <summary>
        /// TextUpdate is raised by user typing, not by Text assignments in code, so filling the
        /// combo programmatically does not discard the saved password.
        /// </summary>
        private void cb_account_TextUpdate(object sender, EventArgs e)
        {
            //输入了其他账号,不再使用保存的密码
            SetSavedPassWord(null);
        }

        /// <summary>
        /// 显示账户保存的密码(只显示长度,登录时使用保存的摘要)
        /// </summary>
        private void SetSavedPassWord(AccountLocalSystemInfo info)
        {
            // While this flag is set, tb_password_TextChanged ignores the text changes made here.
            m_bIsSettingPassWord = true;
            // The placeholder is shown only if the account saved its password and the stored
            // digest is non-empty.
            if (info != null && info.m_bIsSavePassWord && info.m_szPassWord.Length > 0)
            {
                // The box holds only asterisks matching the stored length, at least one, and never
                // the password itself. b_login_Click uses the stored digest for as long as
                // m_bIsSavedPassWord stays true.
                tb_password.Text = new string('*', Math.Max(info.m_iPassWordLengh, 1));
                ckb_savepassword.Checked = true;
                m_bIsSavedPassWord = true;
            }
            else
            {
                tb_password.Text = string.Empty;
                ckb_savepassword.Checked = false;
                m_bIsSavedPassWord = false;
            }
            m_bIsSettingPassWord = false;
        }

        private void tb_password_TextChanged(object sender, EventArgs e)
        {
            // A user edit of the placeholder empties the box and drops the saved flag, so the
            // login then hashes whatever the user types instead of reusing the stored digest.
            if (!m_bIsSettingPassWord && m_bIsSavedPassWord)
            {
                m_bIsSavedPassWord = false;
                // The guard is needed because assigning Text raises TextChanged again.
                m_bIsSettingPassWord = true;
                tb_password.Text = string.Empty;
                m_bIsSettingPassWord = false;
            }
        }

        /// <summary>
        /// 与输入账号相同的本地账户
        /// </summary>
        private AccountLocalSystemInfo FindAccount(string account)
        {
            foreach (AccountLocalSystemInfo info in m_listAccount)
            {
                // String.Equals here is an exact, case-sensitive comparison. The first match is
                // returned, and null is returned when none matches.
                if (info.m_szAccount.Equals(account))
                {
                    return info;
                }
            }
            return null;
        }

        #endregion

        #region 登录

        private void b_login_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values are trimmed, so spaces around the password are removed before it is
                // hashed.
                string szAccount = cb_account.Text.Trim();
                string szPassWord = tb_password.Text.Trim();
                if (szAccount.Length == 0)
                {
                    MessageBox.Show(this, "请输入账号!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cb_account.Focus();
                    return;
                }
                if (szPassWord.Length == 0)
                {
                    MessageBox.Show(this, "请输入密码!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tb_password.Focus();
                    return;
                }
                MyService service = SelectedService;
                int iLinkIndex = cb_link.SelectedIndex;
                // Also requires that the line index maps into m_listLinkId.
                if (service == null || iLinkIndex < 0 || iLinkIndex >= m_listLinkId.Count)
                {
                    MessageBox.Show(this, "请选择服务器和线路!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //本机其他实例已登录该账号(主窗体应答 WM_COPYDATA)
                if (ProtectApp.IsAccountLoggedIn(Application.ExecutablePath, szAccount))
                {
                    MessageBox.Show(this, "该账号已在本机登录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //线路(保存到服务列表文件)
                if (service.CurSelLinkId != m_listLinkId[iLinkIndex])
                {
                    service.CurSelLinkId = m_listLinkId[iLinkIndex];
                }
                // LoginComplete later reads the service from this global rather than from the
                // combo.
                GlobalInfo.g_oCurSelService = service;

                //密码摘要:账号_密码
                AccountLocalSystemInfo saved = FindAccount(szAccount);
                // The stored digest is reused only when the placeholder is untouched and the typed
                // account matches a saved entry that kept its password. Otherwise the text
                // "account_password" is hashed; for example, account u1 with password abc hashes
                // "u1_abc".
                if (m_bIsSavedPassWord && saved != null && saved.m_bIsSavePassWord)
                {
                    m_szPassWordMD5 = saved.m_szPassWord;
                    m_iPassWordLength = saved.m_iPassWordLengh;
                }
                else
                {
                    m_szPassWordMD5 = HSMD5.Instance().GetMD5(string.Format("{0}_{1}", szAccount, szPassWord), 3);
                    m_iPassWordLength = szPassWord.Length;
                }

                //登录应答由 MyCache 写入 g_oLoginInfo(客户端票据以密码摘要解密)
                GlobalInfo.g_oLoginInfo = new LoginInfo();
                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount = szAccount;
                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord = m_szPassWordMD5;
                GlobalInfo.m_bIsSessionFailure = false;

                // The sequence number is captured before sending. MsgResponse ignores any
                // check-user reply with a different number, so replies to earlier attempts have no
                // effect.
                m_iLoginMsgQuantity = GlobalInfo.g_iMsgQuantity;
                HSMessageStruct message = new HSMessageStruct();
                message.Sign = string.Format(GlobalInfo.g_MsgFormat,
                                        (int)enumProtocol.enum_S2C_Service_CheckUser,
                                        (int)enHSMessageType.Request,
                                        m_iLoginMsgQuantity);
                message.Sender = m_szIdentity;
                message.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add(MyKeys.LoginInfo_req_account, szAccount);
                dic.Add(MyKeys.LoginInfo_req_pwd, m_szPassWordMD5);
                message.Content = dic;
                // The reply arrives later through Message_MessageReceived, not as a return value.
                m_oMessageClient.Notify(message.Receiver, message.oMessageDocument);

                // The inputs stay disabled until MsgResponse re-enables them on failure or the
                // dialog closes on success.
                EnableControl(false);
            }
            catch (Exception ex)
            {
                // An exception here means no reply will match, so the inputs are re-enabled.
                EnableControl(true);
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 等待应答时禁用输入
        /// </summary>
        private void EnableControl(bool flag)
        {
            cb_service.Enabled = flag;
            cb_link.Enabled = flag;
            cb_account.Enabled = flag;
            tb_password.Enabled = flag;
            ckb_savepassword.Enabled = flag;
            ckb_agent.Enabled = flag;
            b_login.Enabled = flag;
            // The spinner is shown and animated only while the form is waiting.
            ntLoadingCircle.Visible = !flag;
            ntLoadingCircle.Active = !flag;
        }

        /// <summary>
        /// 登录成功后检查升级(应答要求时),然后完成登录
        /// </summary>
        private void LoginSucceed()
        {
            // With update flag 1, the check runs on the thread pool so the UI thread is not
            // blocked, and the controls stay disabled. The return skips LoginComplete, which
            // UpdateChecked calls instead.
            if (GlobalInfo.g_oLoginInfo.m_iUpdateFlag == 1)
            {
                // The URL is read on the UI thread before the work item is queued.
                string szUpdateUrl = GlobalInfo.g_oLoginInfo.m_szUpdateUrl;
                ThreadPool.QueueUserWorkItem(delegate(object state)
                {
                    CheckUpdateResult result = CheckUpdate.Instance().CheckIsUpdate(szUpdateUrl);
                    // If the window handle no longer exists, the check result is dropped.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new Action<CheckUpdateResult>(UpdateChecked), result);
                    }
                });
                return;
            }
            LoginComplete();
        }

        /// <summary>
        /// 升级检查结果:需要升级时退出登录并启动升级程序
        /// </summary>
        private void UpdateChecked(CheckUpdateResult result)
        {
            try
            {
                if (result.m_enCheckUpdateResult == enCheckUpdateResult.Update)
                {
                    MessageBox.Show(this, "客户端有新版本,点[确定]后将启动升级程序!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    HSMessageStruct msg = new HSMessageStruct();
                    // An app-close message goes to the communication service before the updater
                    // starts.
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_AppClose, (int)MsgType.MsgType_App, GlobalInfo.g_iMsgQuantity);
                    msg.Sender = m_szIdentity;
                    msg.Receiver = Program.g_BizComm.ServiceIdentity;
                    m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                    try
                    {
                        // The updater receives the download URL and the file as two quoted
                        // arguments. If it fails to start, the failure is only logged and the
                        // dialog still returns No.
                        Process.Start(Path.Combine(GlobalInfo.g_szDomainPath, "AutoUpdate.exe"),
                            string.Format("\"{0}\" \"{1}\"", result.m_szUpdateDownUrl, result.m_szUpdateDownloadFile));
                    }
                    catch (Exception ex)
                    {
                        Program.g_HSLog.Write(ex);
                    }
                    // Setting DialogResult to No closes the modal dialog without completing the
                    // login.
                    this.DialogResult = DialogResult.No;
                    return;
                }
                if (result.m_enCheckUpdateResult == enCheckUpdateResult.Exception)
                {
                    // A failed check only shows a warning, and the login continues.
                    MessageBox.Show(this, "检查升级失败:" + result.m_szResultMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                LoginComplete();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                // Any exception while handling the result also completes the login.
                LoginComplete();
            }
        }

        /// <summary>
        /// 完成登录:登录状态、本地账户设置、按账户的文件路径、仓库列表
        /// </summary>
        private void LoginComplete()
        {
            MyService service = GlobalInfo.g_oCurSelService;
            string szAccount = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount;
            GlobalInfo.g_oLoginInfo.m_bIsLogin = true;

            //本地账户设置(user.xml),记住密码时保存密码摘要与长度
            AccountLocalSystemInfo info = FindAccount(szAccount);
            if (info == null)
            {
                // This is the first successful login for this account under the service, so a new
                // entry is created.
                info = new AccountLocalSystemInfo();
                info.m_szAccount = szAccount;
            }
            info.m_bSelect = true;
            info.m_bIsSavePassWord = ckb_savepassword.Checked;
            // The digest is kept only when the checkbox is checked. Otherwise it is cleared, so
            // SetSavedPassWord later shows an empty box for this account.
            info.m_szPassWord = ckb_savepassword.Checked ? m_szPassWordMD5 : string.Empty;
            // The stored length is clamped to the range 1 to 9; for example, 0 becomes 1, 6 stays
            // 6 and 12 becomes 9. It sets only the placeholder width.
            info.m_iPassWordLengh = ckb_savepassword.Checked ? Math.Min(Math.Max(m_iPassWordLength, 1), 9) : 0;
            GlobalInfo.g_oAccountLocalSystemInfo = info;
            UserSystemInfoXml.Instance().UpdateUserSystemInfo(GetUserConfigFile(service), info);

            //按服务与账户的布局、预警文件
            string szAccountPath = string.Format(@"{0}\userconfig\{1}_{2}\{3}\", GlobalInfo.g_szDomainPath, service.m_szName, service.m_lId, szAccount);
            GlobalInfo.g_szDefaultLayoutXml_Custom = szAccountPath + "layout.xml";
            GlobalInfo.g_WarnInfoDefaultFile = szAccountPath + "warninfo.xml";

            //代理设置
            if (ckb_agent.Checked != GlobalInfo.g_bIsOpenAgent)
            {
                // The system settings file is rewritten only when the agent checkbox differs from
                // the current setting.
                GlobalInfo.g_bIsOpenAgent = ckb_agent.Checked;
                MySystemXml.Instance().UpdateSystem();
            }

            //仓库列表(应答由 MyCache 写入 g_dtWareHouse)
            HSMessageStruct msg = new HSMessageStruct();
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enumProtocol.enum_S2C_WareHouse, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
            msg.Sender = m_szIdentity;
            msg.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The request is keyed by the did value in the trader info of the login reply.
            dic.Add(MyKeys.LoginInfo_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msg.Content = dic;
            m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

            // The dialog closes right after the warehouse request is sent, without waiting for its
            // reply.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region 指令消息

        void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oMessage = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse TE = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Marshals handling to the UI thread. If the window handle does not exist, the
                // message is dropped.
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
            try
            {
                // Only the check-user reply carrying the sequence number captured in b_login_Click
                // is handled.
                if (msg.MsgId != (int)enumProtocol.enum_S2C_Service_CheckUser || msg.MsgQuantity != m_iLoginMsgQuantity)
                {
                    return;
                }
                // A Response type means success, and any other type is treated as a failure.
                if (msg.MsgType == enHSMessageType.Response)
                {
                    LoginSucceed();
                }
                else
                {
                    EnableControl(true);
                    ErrMsg oErr = msg.Content as ErrMsg;
                    // The server's error text is used when the content is an ErrMsg; otherwise a
                    // generic failure message is shown.
                    string szMessage = oErr != null ? oErr.FormatErrMessage : "登录失败,未知异常!";
                    MessageBox.Show(this, szMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Focus returns to the password with its text selected, ready for re-entry.
                    tb_password.Focus();
                    tb_password.SelectAll();
                }
            }
            catch (Exception ex)
            {
                EnableControl(true);
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
            // The designer background is replaced only when a custom image exists.
            if (GlobalInfo.CustomerLoginBGImage != null)
            {
                p_main.BackgroundImage = GlobalInfo.CustomerLoginBGImage;
            }
        }

        #endregion
    }
}

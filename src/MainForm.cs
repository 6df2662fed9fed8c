/*
 * Runs the trading client's main window. After a modal login it subscribes a message client to
 * connection-state and server-push topics, sends the first queries to the business service, and
 * lays out docked tool forms from a saved layout, a shipped layout or a coded one. Pushed messages
 * arrive on the message client's thread and go through BeginInvoke into MsgResponse, which updates
 * the status bar, shows popup notices and can close the form. Three timers drive the rest: one
 * reveals the form once, one refreshes the clock, auto-lock and bulletin prompt every second, and
 * one asks to reconnect or switch lines after the connection closes. The flags m_bIsLineOff,
 * m_bIsReckonComplete and m_bIsOpeningComplete are set before Close is called, and they decide
 * which dialog and which close notifications MainForm_FormClosing produces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DockForm = WeifenLuo.WinFormsUI.Docking;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyComm.tool;
using WebSocket4Net;
using MemberClient.Resources;
using MemberClient.Windows.text;
namespace MemberClient
{
    /// <summary>
    /// Implements IFormSetting through SetFormStyle and SetLanguage, which Load calls before the
    /// login dialog. InitDockForm uses the same interface to style forms it re-creates from a
    /// layout file.
    /// </summary>
    public class MainForm : HolyskyComm.tool.HSVistaForm, IFormSetting, IMessageDeal
    {
        #region   调用系统API

        /// <summary>
        /// WM_SYSCOMMAND with SC_MOVE plus HTCAPTION (0xF010 + 0x2 = 0xF012) is sent by
        /// toolStrip_tool_MouseDown, so dragging the toolbar moves the whole window as if its
        /// caption were dragged.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        /// <summary>
        /// ShowWindow and SetForegroundWindow are called only from timer_show_Tick, after the
        /// last-login popup, to raise the main window. Both calls sit in one try there, so a
        /// missing user32 only gets logged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Used every second by timer_servertime_Tick. While a modal dialog shown by this thread is
        /// open, the main window is disabled, so the automatic bulletin popup waits. A failure sets
        /// m_bNoIsWindowEnabled, and the check then falls back to scanning Application.OpenForms.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "IsWindowEnabled")]
        public static extern bool IsWindowEnabled(IntPtr hWnd);
        /// <summary>
        /// ReleaseCapture has to run before the move message. After MouseDown the toolbar holds the
        /// mouse capture, and the system move loop needs it released.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion

        #region   全局变量
        /// <summary>
        /// The single connection to the local message server, created together with the form. Load
        /// sets its Identity, wires MessageReceived and connects. Every request and notification
        /// below goes through it. It is disposed in Load's catch and again in the final close
        /// cleanup.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 无 user32 的 IsWindowEnabled(如 Mono 下)
        /// </summary>
        private bool m_bNoIsWindowEnabled = false;

        /// <summary>
        /// 客户端标识
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 滚动文本
        /// </summary>
        private string m_szSlogan = string.Empty;

        /// <summary>
        /// 控制台对象
        /// </summary>
        private HSConsoleWindow m_oConsoleWindow = null;

        /// <summary>
        /// 是否强制退出
        /// </summary>
        private bool m_bIsLineOff = false;


        /// <summary>
        /// 是否结算完毕
        /// </summary>
        private bool m_bIsReckonComplete = false;
        /// <summary>
        /// 是否开市完毕
        /// </summary>
        private bool m_bIsOpeningComplete = false;

        /// <summary>
        /// 全局键盘鼠标监听
        /// </summary>
        private HSLocalHook m_oHSLocalHook = null;
        /// <summary>
        /// 最后一次触发全局鼠标键盘监听的时间
        /// </summary>
        private DateTime m_dtLocalHookTime = DateTime.Now;
        /// <summary>
        /// 交易服务发生失败次数
        /// </summary>
        private int m_iReconnectServiceCount = 0;
        /// <summary>
        /// Calculator process started from the toolbar. It is kept so the next click can kill it,
        /// and so closing the form can kill it if it is still running.
        /// </summary>
        private Process m_pCalc = null;
        /// <summary>
        /// Checked during FormClosing and killed there when it is non-null and still running.
        /// </summary>
        private Process m_oBankProcess = null;
        #endregion

        public MainForm()
        {
            // Builds the controls only; nothing connects until Load. The form starts with Opacity
            // 0, so it stays invisible until timer_show ticks after login.
            InitializeComponent();
        }

        #region   系统事件处理
        /// <summary>
        /// 主窗口事件
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs before LoginForm is created. It fills GlobalInfo.CustomerLoginBGImage when the
            // custom image file exists.
            LoadCustomerInfo();

            // Style and title are applied before the modal login. This makes the tray icon visible
            // and the title set even when the user then cancels.
            SetFormStyle();
            SetLanguage();

            LoginForm frm = new LoginForm();
            // Blocks until the login dialog closes. Only OK goes on to subscriptions and layout;
            // No or Cancel closes the main form at once.
            DialogResult dg = frm.ShowDialog();

            if (dg == DialogResult.OK)
            {
                try
                {
                    //最大化显示
                    this.WindowState = FormWindowState.Maximized;

                    //托盘图标设置
                    notifyIcon.ContextMenuStrip = this.menu_notify;

                    #region   消息订阅
                    // The identity is Form.ToString(), which gives "MemberClient.MainForm, Text: "
                    // plus the title, followed by the window handle number. Reading Handle here
                    // forces the handle to exist, and Message_MessageReceived needs that handle
                    // before it can BeginInvoke.
                    m_szIdentity = this.ToString();
                    m_szIdentity = m_szIdentity + this.Handle.ToString();
                    m_oMessageClient.Identity = m_szIdentity;
                    m_oMessageClient.ServiceSite = null;
                    // The handler is attached before Connect, so no incoming message can arrive
                    // before MessageReceived is wired.
                    m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                    m_oMessageClient.Connect(HSMessageServer.ServerSite);                    
                    // Each topic string is built from g_MsgFormat_Post with a message number and a
                    // message type. MsgResponse checks the same pairs, so a topic added here has
                    // no effect in this form without a matching case there.
                    string szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)SubPostfixMsgNo.SubPostfixMsg_Reconnect, (int)SubPostfixMsgType.MsgType_Server_ConnectState);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)SubPostfixMsgNo.SubPostfixMsg_Close, (int)SubPostfixMsgType.MsgType_Server_ConnectState);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });

                    // The eight server-push topics subscribed from here on each map to exactly one
                    // MsgResponse case that checks MsgType_Server_Push.
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_LimitOrder_Send, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_ZhanCangPush, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_News, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_MarketStatus, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_WarnInfo, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_UpdateFundInfo, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_MoneyInout, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    szSubFormat = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_ShowChartForm, (int)PostfixMsgType.MsgType_Server_Push);
                    m_oMessageClient.Subscibe(new object[] { szSubFormat });
                    #endregion

                    //初始化服务信息
                    InitServiceInfo();

                    //清空缓存数据
                    ClearHisData();

                    //获取特殊信息                    
                    GetOtherInfoFromService();

                    // The status-bar account name and the line label come from the login state
                    // kept in GlobalInfo.
                    tsl_name_value.Text = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName;
                    tsb_connect_info.Text = GlobalInfo.g_oCurSelService.m_szName;

                    // The clock timer starts before the layout is built. Its tick also drives
                    // auto-lock and the bulletin prompt.
                    timer_servertime.Start();

                    // Builds the docked forms. The order of preference is the user's saved layout,
                    // then the shipped default layout, then the coded one.
                    SetLayout();

                    //交易服务通信
                    Program.g_SocketConnect = new SocketConnect();

                    // timer_show has a 1 ms interval. Its first tick makes the form opaque, then
                    // shows the last-login popup and any forced password change.
                    timer_show.Start();

                    //增加全局键盘鼠标监听
                    AddLocalHook();
                }
                catch (System.Exception ex)
                {
                    // If any setup step fails, the message client is disposed so no more pushes
                    // are handled, but the form stays open. The exception only goes to the log.
                    if (m_oMessageClient != null)
                    {
                        m_oMessageClient.Dispose();
                    }

                    Program.g_HSLog.Write(ex);
                }
            }
            else if (dg == DialogResult.No || dg == DialogResult.Cancel)
            {
                this.Close();
            }
        }
        
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Confirmation and close notifications happen only for a live session that the
                // user or a market-status push is ending. A server kick (m_bIsLineOff) or
                // g_bExceptionExit skips straight to the cleanup.
                if (GlobalInfo.g_oLoginInfo.m_bIsLogin && !m_bIsLineOff && !Program.g_bExceptionExit) //如果已登录并且不是被服务器退出
                {
                    // Reached when MsgResponse saw the market status change to its settlement
                    // value and called Close. The user cannot cancel here, only choose between
                    // restart and exit.
                    if (m_bIsReckonComplete) //如果已结算完毕
                    {
                        // Tells the business service, then the trading socket service, that the
                        // app is closing. Both messages use the same MsgNo_AppClose sign and
                        // differ only in receiver.
                        HSMessageStruct msgClient = new HSMessageStruct();
                        msgClient.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_AppClose, (int)MsgType.MsgType_App, GlobalInfo.g_iMsgQuantity);
                        msgClient.Sender = this.m_szIdentity;
                        msgClient.Receiver = Program.g_BizComm.ServiceIdentity;                        
                        m_oMessageClient.Notify(msgClient.Receiver, msgClient.oMessageDocument);

                        HSMessageStruct msg = new HSMessageStruct();
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_AppClose, (int)MsgType.MsgType_App, GlobalInfo.g_iMsgQuantity);                        
                        msg.Sender = m_szIdentity;
                        msg.Receiver = Program.g_SocketConnect.ServiceIdentity;
                        m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

                        DialogResult rst = MessageBox.Show(this, "结算完毕,需重启客户端!\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (rst == DialogResult.OK)
                        {
                            // Only sets the flag. Restarting is left to whatever reads
                            // Program.g_bRestart after this form has closed.
                            Program.g_bRestart = true;
                        }
                    }
                    else if (m_bIsOpeningComplete) //如果已开市准备完毕
                    {
                        HSMessageStruct msg = new HSMessageStruct();
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_AppClose, (int)MsgType.MsgType_App, GlobalInfo.g_iMsgQuantity);
                        msg.Sender = m_szIdentity;
                        msg.Receiver = Program.g_SocketConnect.ServiceIdentity;
                        m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

                        HSMessageStruct msgClient = new HSMessageStruct();
                        msgClient.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_AppClose, (int)MsgType.MsgType_App, GlobalInfo.g_iMsgQuantity);
                        msgClient.Sender = m_szIdentity;
                        msgClient.Receiver = Program.g_BizComm.ServiceIdentity;
                        m_oMessageClient.Notify(msgClient.Receiver, msgClient.oMessageDocument);

                        DialogResult rst = MessageBox.Show(this, "开市准备完毕,需重启客户端!\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (rst == DialogResult.OK)
                        {
                            Program.g_bRestart = true;
                        }
                    }
                    else
                    {
                        // An ordinary close asks for confirmation. When g_bRestart was already
                        // set, the question is about restarting instead.
                        string szInfo = "您确定要退出应用程序?";
                        if (Program.g_bRestart)
                        {
                            szInfo = "你确定要重启应用程序?";
                        }

                        DialogResult rst = MessageBox.Show(this, szInfo, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (rst == DialogResult.OK)
                        {
                            // An ordinary close notifies only the business service. The two
                            // market-status branches notify the socket service as well.
                            HSMessageStruct msgClient = new HSMessageStruct();
                            msgClient.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_AppClose, (int)MsgType.MsgType_App, GlobalInfo.g_iMsgQuantity);
                            msgClient.Sender = m_szIdentity;
                            msgClient.Receiver = Program.g_BizComm.ServiceIdentity;                                                        
                            m_oMessageClient.Notify(msgClient.Receiver, msgClient.oMessageDocument);

                            // The one-second pause comes before the cleanup below disposes the
                            // message client.
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            // Cancelling also clears a pending restart. e.Cancel keeps the form
                            // open and skips the cleanup.
                            Program.g_bRestart = false;
                            e.Cancel = true;
                        }
                    }
                }

                // The cleanup runs for every close that was not cancelled, including closes where
                // the session check above was skipped.
                if (!e.Cancel)
                {
                    // MyCustomXml's UpdateSystem is called first, while timers and the message
                    // client are still alive.
                    MyCustomXml.Instance().UpdateSystem();

                    timer_servertime.Stop();
                    timer_show.Stop();

                    // Disposed here, and also in Load's catch when setup failed; both places check
                    // for null first.
                    if (m_oMessageClient != null)
                    {
                        m_oMessageClient.Dispose();
                    }

                    // Disposing the tray icon removes it from the notification area right away
                    // instead of leaving it until the process ends.
                    notifyIcon.Dispose();

                    // The hook is null when AddLocalHook never ran, for example when login was
                    // cancelled.
                    if (m_oHSLocalHook != null)
                    {
                        m_oHSLocalHook.Stop();
                    }

                    // HasExited guards Kill, because the user may already have closed the helper
                    // process.
                    if (m_oBankProcess != null && !m_oBankProcess.HasExited)
                    {
                        m_oBankProcess.Kill();
                    }

                    if (m_pCalc != null && !m_pCalc.HasExited)
                    {
                        m_pCalc.Kill();
                    }
                }

            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 获取额外信息
        /// </summary>
        private void GetOtherInfoFromService()
        {            
            //合约参数
            HSMessageStruct msgContract = new HSMessageStruct();
            // Six requests go out without waiting for replies, all to the business service:
            // contract parameters, commodity parameters, last settlement prices, trader status,
            // bulletins and bank accounts. Of these, MsgResponse in this form handles only the
            // trader-status and bulletin replies.
            msgContract.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_MdQry_Contract, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
            msgContract.Sender = m_szIdentity;
            msgContract.Receiver = Program.g_BizComm.ServiceIdentity;

            Dictionary<string, object> dirMessage0 = new Dictionary<string, object>();
            ArrayList lstReq_Ids = new ArrayList();            
            // The contract request's content holds an empty ArrayList under the Contract_id key.
            dirMessage0.Add(MyKeys.Contract_id, lstReq_Ids);
            msgContract.Content = dirMessage0;

            m_oMessageClient.Notify(msgContract.Receiver, msgContract.oMessageDocument);

            //商品参数
            HSMessageStruct msgCommodity = new HSMessageStruct();
            // The commodity request carries no Content at all.
            msgCommodity.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_BfGetCommodityInfo, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
            msgCommodity.Sender = m_szIdentity;
            msgCommodity.Receiver = Program.g_BizComm.ServiceIdentity;
            m_oMessageClient.Notify(msgCommodity.Receiver, msgCommodity.oMessageDocument);

            //昨结价格
            HSMessageStruct msgLastPrice = new HSMessageStruct();
            msgLastPrice.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_MdQry_ContractLastPrice, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
            msgLastPrice.Sender = m_szIdentity;
            msgLastPrice.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dirMessage = new Dictionary<string, object>();
            ArrayList lstContract_Ids = new ArrayList();            
            dirMessage.Add(MyKeys.Contract_id, lstContract_Ids);
            msgLastPrice.Content = dirMessage;
            m_oMessageClient.Notify(msgLastPrice.Receiver, msgLastPrice.oMessageDocument);

            //市场状态
            HSMessageStruct msgMarket = new HSMessageStruct();
            msgMarket.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_GetTraderStatus, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
            msgMarket.Sender = m_szIdentity;
            msgMarket.Receiver = Program.g_BizComm.ServiceIdentity;
            
            Dictionary<string, object> dir = new Dictionary<string, object>();
            // The trader-status, bulletin and bank requests each carry the logged-in trader's
            // m_lDid under their own request key.
            dir.Add(MyKeys.MarketStatus_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgMarket.Content = dir;
            m_oMessageClient.Notify(msgMarket.Receiver, msgMarket.oMessageDocument);

            //系统公告
            HSMessageStruct msgNotice = new HSMessageStruct();
            msgNotice.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_BulletinInfo_Req, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
            msgNotice.Sender = m_szIdentity;
            msgNotice.Receiver = Program.g_BizComm.ServiceIdentity;

            Dictionary<string, object> dirNotice = new Dictionary<string, object>();
            dirNotice.Add(MyKeys.Bulletin_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgNotice.Content = dirNotice;
            m_oMessageClient.Notify(msgNotice.Receiver, msgNotice.oMessageDocument);

            //银行账户
            HSMessageStruct msgBank = new HSMessageStruct();
            msgBank.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_BankInfo_Req, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
            msgBank.Sender = m_szIdentity;
            msgBank.Receiver = Program.g_BizComm.ServiceIdentity;

            Dictionary<string, object> dirBank = new Dictionary<string, object>();
            dirBank.Add(MyKeys.BankInfo_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgBank.Content = dirBank;
            m_oMessageClient.Notify(msgBank.Receiver, msgBank.oMessageDocument);
        }

        /// <summary>
        /// 清除本地数据中不符合存储结构的数据
        /// </summary>
        private void ClearHisData()
        {
            try
            {
                // Deletes the whole quote folder under the domain path, with everything in it, on
                // every successful login. A failure such as a locked file is logged and login goes
                // on.
                string szPath = GlobalInfo.g_szDomainPath + "quote";
                if (System.IO.Directory.Exists(szPath))
                {                    
                    System.IO.Directory.Delete(szPath, true);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Coded fallback layout, used when no layout XML could be loaded. It hides the dock panel,
        /// closes every docked form and creates a fixed set of forms. g_bIsShowChart decides where
        /// they are placed, and g_bMulCancleOrder decides which limit-order form is used.
        /// </summary>
        private void ShowDefaultLayout()
        {
            try
            {                
                dockPanel_main.Visible = false;
                CloseAllDockForm();

                // Without charts, the quote list fills the document area and the contract chart
                // list docks on the right. With charts enabled, the fund and quote lists dock left
                // instead, which leaves the document area for Chart_All_Form.
                if (!GlobalInfo.g_bIsShowChart)     //如果服务端设置了不显示图表
                {
                    TraderFundForm frmFund = new TraderFundForm();
                    frmFund.Show(dockPanel_main, DockState.DockBottom);

                    QuoteListForm frmQuoteList = new QuoteListForm();
                    frmQuoteList.Show(dockPanel_main, DockState.Document);

                    HoldOrderTotalForm frmHoldOrderTotal = new HoldOrderTotalForm();
                    frmHoldOrderTotal.Show(dockPanel_main, DockState.DockBottom);

                    HoldOrderForm frmHoldOrder = new HoldOrderForm();
                    frmHoldOrder.Show(dockPanel_main, DockState.DockBottom);


                    // Only one of the two limit-order forms is created, chosen by
                    // g_bMulCancleOrder.
                    if (GlobalInfo.g_bMulCancleOrder)   //如果是合并
                    {
                        MulSelLimitOrderForm frmLimitOrder = new MulSelLimitOrderForm();
                        frmLimitOrder.Show(dockPanel_main, DockState.DockBottom);
                    }
                    else
                    {
                        LimitOrderForm frmLimitOrder = new LimitOrderForm();
                        frmLimitOrder.Show(dockPanel_main, DockState.DockBottom);
                    }

                    OpenOrderForm frmOpenOrder = new OpenOrderForm();
                    frmOpenOrder.Show(dockPanel_main, DockState.DockBottom);

                    CloseOrderForm frmCloseOrder = new CloseOrderForm();
                    frmCloseOrder.Show(dockPanel_main, DockState.DockBottom);

                    ChartContractForm frmChartContract = new ChartContractForm();
                    frmChartContract.Show(dockPanel_main, DockState.DockRight);

                    WarnForm frmWarn = new WarnForm();
                    frmWarn.Show(dockPanel_main, DockState.DockBottom);

                    // Portions of 1 or less are fractions of the panel, so the top area takes 60%
                    // and the right area 20%.
                    dockPanel_main.DockTopPortion = 0.6;
                    dockPanel_main.DockRightPortion = 0.2;

                    // Activating the fund form last leaves it as the active content after all the
                    // others were added.
                    frmHoldOrderTotal.Activate();
                    frmFund.Activate();
                }
                else
                {
                    TraderFundForm frmFund = new TraderFundForm();
                    frmFund.Show(dockPanel_main, DockState.DockLeft);

                    QuoteListForm frmQuoteList = new QuoteListForm();
                    frmQuoteList.Show(dockPanel_main, DockState.DockLeft);

                    HoldOrderTotalForm frmHoldOrderTotal = new HoldOrderTotalForm();
                    frmHoldOrderTotal.Show(dockPanel_main, DockState.DockBottom);

                    HoldOrderForm frmHoldOrder = new HoldOrderForm();
                    frmHoldOrder.Show(dockPanel_main, DockState.DockBottom);

                    if (GlobalInfo.g_bMulCancleOrder)   //如果是合并
                    {
                        MulSelLimitOrderForm frmLimitOrder = new MulSelLimitOrderForm();
                        frmLimitOrder.Show(dockPanel_main, DockState.DockBottom);
                    }
                    else
                    {
                        LimitOrderForm frmLimitOrder = new LimitOrderForm();
                        frmLimitOrder.Show(dockPanel_main, DockState.DockBottom);
                    }

                    OpenOrderForm frmOpenOrder = new OpenOrderForm();
                    frmOpenOrder.Show(dockPanel_main, DockState.DockBottom);

                    CloseOrderForm frmCloseOrder = new CloseOrderForm();
                    frmCloseOrder.Show(dockPanel_main, DockState.DockBottom);

                    WarnForm frmWarn = new WarnForm();
                    frmWarn.Show(dockPanel_main, DockState.DockBottom);

                    // In DockPanel a portion above 1 counts as pixels. The left area is therefore
                    // 380 pixels wide, while 0.25 gives the bottom area a quarter of the height.
                    dockPanel_main.DockLeftPortion = 380;
                    dockPanel_main.DockBottomPortion = 0.25;

                    frmHoldOrderTotal.Activate();
                    frmFund.Activate();
                }
                
                // The panel is shown and focus returned to the main form only after every form has
                // been placed.
                dockPanel_main.Visible = true;
                this.Focus();
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 关闭所有窗体
        /// </summary>
        private void CloseAllDockForm()
        {
            try
            {
                // Closing a content removes it from Contents, so each pass closes whatever is now
                // at index 0. The loop runs once per content counted at the start; with 3
                // contents, index 0 is closed three times while the list shifts.
                for (int i = dockPanel_main.Contents.Count; i > 0; i--)
                {
                    if (dockPanel_main.Contents[0] is DockContent)
                    {
                        DockContent frm = dockPanel_main.Contents[0] as DockContent;
                        frm.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化服务信息
        /// </summary>
        private void InitServiceInfo()
        {
            try
            {
                // Adds one line-menu item per link of the selected service. Each item's Tag holds
                // the result of the link's Copy(), and tsb_connect_info_Click,
                // cms_service_ItemClicked and timer_reconnect_Tick match these tags by m_lId.
                if (GlobalInfo.g_oCurSelService != null)
                {
                    foreach (long lLinkId in GlobalInfo.g_oCurSelService.m_dirLinks.Keys)
                    {
                        MyServiceLink info = GlobalInfo.g_oCurSelService.m_dirLinks[lLinkId];
                        ToolStripMenuItem tsmi = new ToolStripMenuItem();
                        // Item names look like tsmi_link_3 for link id 3.
                        tsmi.Name = string.Format("tsmi_link_{0}", info.m_lId);
                        tsmi.Text = info.m_szName;
                        tsmi.Tag = info.Copy();

                        // Items are appended. cms_service starts with no items of its own, so
                        // after Load the menu lists exactly the service's links.
                        this.cms_service.Items.Add(tsmi);
                    }
                    
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Chooses the startup layout: the user's saved XML first, otherwise ShowLayout_System.
        /// Chart forms are never restored from XML, so after a successful custom load the first
        /// chart is opened separately.
        /// </summary>
        private void SetLayout()
        {
            try
            {
                bool bIsShow = false;
                if (System.IO.File.Exists(GlobalInfo.g_szDefaultLayoutXml_Custom))
                {
                    dockPanel_main.Visible = false;
                    CloseAllDockForm();
                    try
                    {
                        // LoadFromXml calls InitDockForm once per stored form to rebuild it from
                        // its persist string.
                        DeserializeDockContent fct = new DeserializeDockContent(InitDockForm);
                        dockPanel_main.LoadFromXml(GlobalInfo.g_szDefaultLayoutXml_Custom, fct);

                        //关闭没加载的
                        List<DockContent> lstTemp = new List<DockContent>();
                        foreach (DockContent frm in dockPanel_main.Contents)
                        {
                            // InitDockForm returns a bare DockContent for charts and unresolved
                            // types. These placeholders are found by their exact type name and
                            // closed after loading. They are collected first, so Contents does not
                            // change while it is being enumerated.
                            if (frm.GetType().Name.Equals("DockContent"))
                            {
                                lstTemp.Add(frm as DockContent);
                            }
                        }
                        foreach (DockContent frm in lstTemp)
                        {
                            frm.Close();
                        }

                        // Reached only when LoadFromXml and the placeholder clean-up did not
                        // throw. An exception caught by the empty catch leaves bIsShow false, so
                        // the system layout is used instead.
                        bIsShow = true;
                    }
                    catch { }

                    dockPanel_main.Visible = true;
                }

                if (!bIsShow)
                {
                    ShowLayout_System();
                }
                else if (GlobalInfo.g_bIsShowChart)
                {
                    // ShowLayout_System opens the first chart itself, so it is called here only in
                    // the success branch, which avoids doing it twice.
                    ShowFirstChartForm();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 显示系统布局
        /// </summary>
        private void ShowLayout_System()
        {
            try
            {
                bool bIsShow = false;
                // Same loading steps as SetLayout but from the shipped default XML. If that file
                // is missing or fails to load, ShowDefaultLayout builds the forms in code.
                if (System.IO.File.Exists(GlobalInfo.g_szDefaultLayoutXml))
                {
                    dockPanel_main.Visible = false;
                    CloseAllDockForm();
                    try
                    {

                        DeserializeDockContent fct = new DeserializeDockContent(InitDockForm);
                        dockPanel_main.LoadFromXml(GlobalInfo.g_szDefaultLayoutXml, fct);

                        //关闭没加载的
                        List<DockContent> lstTemp = new List<DockContent>();
                        foreach (DockContent frm in dockPanel_main.Contents)
                        {
                            if (frm.GetType().Name.Equals("DockContent"))
                            {
                                lstTemp.Add(frm as DockContent);
                            }
                        }
                        foreach (DockContent frm in lstTemp)
                        {
                            frm.Close();
                        }

                        bIsShow = true;
                    }
                    catch { }

                    dockPanel_main.Visible = true;
                }
                if (!bIsShow)
                {
                    ShowDefaultLayout();
                }
                
                // Runs after either layout path, so the first chart opens whether the XML or the
                // coded layout was used.
                if (GlobalInfo.g_bIsShowChart)
                {
                    ShowFirstChartForm();
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        
        /// <summary>
        /// 显示第一个K线图表
        /// </summary>
        private void ShowFirstChartForm()
        {
            try
            {
                // Activates the fund form first, matched by its runtime type name, before a chart
                // is added.
                foreach (DockContent frm in dockPanel_main.Contents)
                {
                    if (frm.GetType().Name.Equals("TraderFundForm"))
                    {
                        frm.Activate();
                        break;
                    }                    
                }

                ContractArrayList lst = GlobalInfo.g_oContractList.CopyLock();
                // An empty contract list opens no chart.
                if (lst.Count > 0)
                {
                    foreach (ContractInfo info in lst)
                    {
                        // Picks the first contract in list order that is not in the user's hidden
                        // list and whose m_iRights_Show is 1. Only that one contract gets a chart.
                        if (!GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(info.GetIdentity())
                            && info.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            ShowChartForm(info.Copy());
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示K线图表窗体
        /// </summary>
        /// <param name="info"></param>
        private void ShowChartForm(ContractInfo info)
        {
            try
            {
                // A null contract is ignored. Existing forms are matched by TabText against the
                // contract name, so a chart that is already open for that name is brought forward
                // instead of duplicated.
                if (info != null)
                {
                    bool bIsExist = false;

                    foreach (IDockContent content in dockPanel_main.Contents)
                    {
                        Control ctr = content as Control;
                        if (ctr is DockContent)
                        {
                            DockContent frm = ctr as DockContent;

                            if (frm.TabText != null && frm.TabText.Equals(info.m_szName))
                            {
                                // SetContentIndex(frm, 0) moves the tab to the front of its pane
                                // before it is activated.
                                frm.Pane.SetContentIndex(frm, 0);
                                frm.Activate();

                                bIsExist = true;
                                break;
                            }
                        }
                    }

                    #region   显示图表窗体
                    // Creating the chart has its own try, so a failure there is logged and the
                    // closing step below still runs.
                    if (!bIsExist)   
                    {
                        try
                        {
                            Chart_All_Form f = new Chart_All_Form(info);
                            f.Show(dockPanel_main, DockState.Document);
                            f.Pane.SetContentIndex(f, 0);
                            f.Activate();
                        }
                        catch (System.Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                    #endregion

                    #region   关闭其它先前打开的图表窗体
                    // Closes the first other chart form whose TabText differs from this contract's
                    // name. The loop breaks right after Close because Close changes Contents, so
                    // each call closes at most one other chart.
                    for (int iSeq = 0; dockPanel_main.Contents.Count > 0 && iSeq < dockPanel_main.Contents.Count; iSeq++)
                    {
                        if (dockPanel_main.Contents[iSeq] is DockContent)
                        {
                            DockContent frm = dockPanel_main.Contents[iSeq] as DockContent;
                            if (frm is Chart_All_Form && frm.TabText != null && !frm.TabText.Equals(info.m_szName))
                            {
                                frm.Close();
                                break;
                            }
                        }
                    }
                    #endregion
                    
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 根据布局文件创建停靠窗体
        /// </summary>
        private IDockContent InitDockForm(string str)
        {
            // The default result is a bare DockContent, which SetLayout and ShowLayout_System
            // close afterwards as a placeholder.
            DockContent frm = new DockContent();

            // Any persist string containing Chart_All_Form skips creation, so charts always come
            // back as placeholders and get closed.
            if (!str.Contains("Chart_All_Form"))//K线窗体不从布局文件恢复
            {
                // Type.GetType without an assembly name finds only types in this assembly or the
                // core library. A full type name from this assembly resolves; an unknown name
                // returns null and leaves the placeholder.
                Type _type = Type.GetType(str);
                if (_type != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor. A new
                    // form that implements IFormSetting gets its style applied right away.
                    object obj = Activator.CreateInstance(_type);
                    if (obj != null)
                    {
                        frm = obj as DockContent;

                        IFormSetting frmSetting = obj as IFormSetting;
                        if (frmSetting != null)
                        {
                            frmSetting.SetFormStyle();
                        }
                    }
                }
            }

            return frm;
        }

        /// <summary>
        /// 定时器事件处理
        /// </summary>
        private void timer_show_Tick(object sender, EventArgs e)
        {
            try
            {
                // Opacity never exceeds 1, so the first tick always enters. It makes the form
                // visible and stops the timer, which turns this into a one-shot action.
                if (this.Opacity <= 1)
                {
                    this.Opacity = 1;              
                    this.Focus();
                    timer_show.Stop();

                    #region   显示最近登录时间和登录IP
                    // The last-login popup appears only when both the previous login time and the
                    // previous IP are non-empty.
                    if (!string.IsNullOrEmpty(GlobalInfo.g_oLoginInfo.m_szPreLoginTime) && !string.IsNullOrEmpty(GlobalInfo.g_oLoginInfo.m_szPreLoginIp))
                    {
                        HSTaskbarNotifier frm = new HSTaskbarNotifier();
                        frm.ContentRectangle = new Rectangle(10, 40, 213, 128);

                        Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                        Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                        if (imgBg != null && imgClose != null)
                        {
                            // The background and close images are applied only when both PNGs
                            // load. The close button sits 20 pixels in from the right edge of the
                            // background, for example at x 213 for a 233-pixel-wide image.
                            frm.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                            frm.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0));
                        }
                        
                        string szInfo = string.Format("上次登录时间:{0} \r\n\r\n上次登录IP:{1}", GlobalInfo.g_oLoginInfo.m_szPreLoginTime, GlobalInfo.g_oLoginInfo.m_szPreLoginIp);
                        frm.Show("登录提醒", szInfo, 500, 10000, 500);

                        // Show command 5 displays the window in its current size and position, and
                        // it is then raised to the foreground above the popup. Without user32 (Mono)
                        // the failure is only logged, so the forced password change below still runs.
                        try
                        {
                            ShowWindow(this.Handle, 5);
                            SetForegroundWindow(this.Handle);
                        }
                        catch (System.Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                    #endregion

                    #region   强制修改密码
                    // Runs after the popup, so a forced password change opens as a modal dialog
                    // owned by the now visible main form.
                    if (GlobalInfo.g_oLoginInfo.m_iIsFocusModifyPassWord == 1)
                    {
                        ModifyPassWordForm modifyPassWordForm = new ModifyPassWordForm();
                        modifyPassWordForm.ShowDialog(this);
                    }
                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 连接定时检查器事件
        /// </summary>
        private void timer_reconnect_Tick(object sender, EventArgs e)
        {
            try
            {
                // With automatic line switching on, the failure count is raised first. At the
                // threshold of 1, the service's next link id is looked up and the line menu's
                // click handler is called with that link's item.
                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoSwitchLink) //开启了自动线路选择
                {
                    m_iReconnectServiceCount++;

                    if (m_iReconnectServiceCount >= 1) //切换到指定的备用线路
                    {
                        long NextLinkId = GlobalInfo.g_oCurSelService.GetNextLinkId();
                        foreach (ToolStripItem tsmi in cms_service.Items)
                        {
                            if (tsmi.Tag != null && tsmi.Tag is MyServiceLink)
                            {
                                MyServiceLink lnk = tsmi.Tag as MyServiceLink;

                                if (NextLinkId == lnk.m_lId)
                                {
                                    // Going through cms_service_ItemClicked reuses its change-link
                                    // request, and it resets m_iReconnectServiceCount to 0.
                                    cms_service_ItemClicked(this, new ToolStripItemClickedEventArgs(tsmi));
                                }
                            }
                        }
                    }
                    else//重连当前线路
                    {
                        HSMessageStruct msg = new HSMessageStruct();
                        msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_SubPostfix_RequestReconnect, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
                        msg.Sender = m_szIdentity;
                        msg.Receiver = Program.g_SocketConnect.ServiceIdentity;

                        m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                    }
                }
                else
                {
                    // With switching off, each tick asks the socket service to reconnect on the
                    // current line.
                    HSMessageStruct msg = new HSMessageStruct();
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_SubPostfix_RequestReconnect, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
                    msg.Sender = m_szIdentity;
                    msg.Receiver = Program.g_SocketConnect.ServiceIdentity;

                    m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                }

            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            // The next interval is a random whole number of seconds from 5 to 59, since Next
            // excludes its upper bound; a draw of 17 gives 17000 ms. The timer is then stopped,
            // and MsgResponse starts it again when a Closed state arrives.
            timer_reconnect.Interval = new Random().Next(5, 60) * 1000;
            timer_reconnect.Stop();
        }

        /// <summary>
        /// 辅助事件处理
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    // Answers WM_COPYDATA queries from other windows. The sender's string is
                    // compared with this executable's path, an underscore and the logged-in
                    // account, for example D:\App\Client.exe_8001. The reply is 1 only when it
                    // matches and the session is logged in, otherwise 0.
                    case ProtectApp.WM_COPYDATA:
                        {
                            CopyDataStruct str = new CopyDataStruct();
                            // GetLParam copies the structure that lParam points to into a
                            // CopyDataStruct, so that type's field layout must match the native
                            // COPYDATASTRUCT.
                            str = (CopyDataStruct)m.GetLParam(str.GetType());
                            string szMsg = string.Format("{0}_{1}", Application.ExecutablePath, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);

                            if (GlobalInfo.g_oLoginInfo.m_bIsLogin && szMsg.Equals(str.m_szContent))
                            {
                                m.Result = (IntPtr)1;
                            }
                            else
                            {
                                m.Result = (IntPtr)0;
                            }
                        }
                        break;
                    default:
                        // Every other message goes to the base DefWndProc, so only WM_COPYDATA is
                        // handled specially.
                        base.DefWndProc(ref m);
                        break;
                }
            }            
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void SetLanguage()
        {
            // The member name from CustomInfo replaces the title only when it is non-empty. The
            // tray tooltip then copies whichever title is in effect.
            if (!string.IsNullOrEmpty(GlobalInfo.CustomInfo.m_szMemberName) && GlobalInfo.CustomInfo.m_szMemberName.Length > 0)
            {
                this.Text = GlobalInfo.CustomInfo.m_szMemberName;
            }
            notifyIcon.Text = this.Text;
        }

        public void SetFormStyle()
        {
            // The form itself gets user painting with double buffering. The panels below get the
            // same through their protected DoubleBuffered property.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // GetProperty with NonPublic | Instance reaches the protected DoubleBuffered property
            // that Control declares. SetValue then turns double buffering on for the dock panel,
            // the lock panel and its picture panel.
            dockPanel_main.GetType().GetProperty("DoubleBuffered",
            BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dockPanel_main, true, null);

            p_lock.GetType().GetProperty("DoubleBuffered",
            BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_lock, true, null);

            p_lock_picture.GetType().GetProperty("DoubleBuffered",
            BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_lock_picture, true, null);

            // Capping MaximumSize at the working area keeps the maximized window from covering the
            // taskbar.
            Rectangle rc = SystemInformation.WorkingArea;
            this.MaximumSize = new Size(rc.Width, rc.Height);

            HSWindowsVistaRenderer vistar = new HSWindowsVistaRenderer(true, GlobalInfo.g_cVistaFormColor);
            toolStrip_tool.Renderer = vistar;

            tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect");
            tsb_noticemsg_info.Image = Program.g_Picture.GetPNG("status_message");
            tsb_noticemsg_info.Image = Program.g_Picture.GetPNG("status_message");

            // The same custom icon is used for the window, the tray icon and HSMessageBox. The
            // tray icon becomes visible here, before login.
            this.Icon = GlobalInfo.CustomerMainIcon;
            notifyIcon.Icon = GlobalInfo.CustomerMainIcon;
            notifyIcon.Visible = true;

            pb_help.Image = Program.g_Picture.GetPNG("menu_help");

            tsb_about.Image = Program.g_Picture.GetPNG("menu_about");            
            tsb_modify_pw.Image = Program.g_Picture.GetPNG("menu_password");
            tsb_login_out.Image = Program.g_Picture.GetPNG("menu_loginout");
            tsddb_his_query.Image = Program.g_Picture.GetPNG("menu_hisquery");            
            tsb_summary_report.Image = Program.g_Picture.GetPNG("menu_report");
            tsb_bulletin.Image = Program.g_Picture.GetPNG("menu_bulletin");
            tsddb_layout.Image = Program.g_Picture.GetPNG("menu_layout");
            tsb_systemsetting.Image = Program.g_Picture.GetPNG("menu_systemsetting");
            tsb_lock.Image = Program.g_Picture.GetPNG("menu_lock");
            tsb_calc.Image = Program.g_Picture.GetPNG("menu_calc");
            tsddb_goods.Image = Program.g_Picture.GetPNG("menu_warehousereceipt_manager");

            this.VistaBackColor = GlobalInfo.g_cVistaFormColor;

            HSMessageBox.GlobleBackColor = GlobalInfo.g_cVistaFormColor;
            HSMessageBox.GlobleFormIcon = GlobalInfo.CustomerMainIcon;


            p_lock_picture.BackgroundImage = Program.g_Picture.GetPNG("login_lock_bg");
            b_login.Image = Program.g_Picture.GetPNG("login_button_bg");

            pb_about_tool.Image = Program.g_Picture.GetPNG("tool_about1");

            // The four status values use the configured font family at 9 points, bold, replacing
            // the fixed font set in InitializeComponent.
            tsl_name_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9, FontStyle.Bold);
            tsl_curbalance_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9, FontStyle.Bold);
            tsl_floatpl_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9, FontStyle.Bold);
            tsl_risk_value.Font = new Font(GlobalInfo.g_fSystemCustomFont.Name, 9, FontStyle.Bold);

            this.dockPanel_main.Font = GlobalInfo.g_fSystemCustomFont;
        }

        /// <summary>
        /// 处理Message推送信息
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The payload travels as the message's Annex and must be an HSMessageStruct. Any
                // other type fails the cast, and the exception is only logged.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;

                Del_MessageReceived dmr = new Del_MessageReceived(MsgResponse);
                // BeginInvoke queues MsgResponse on the UI thread and returns at once, so the
                // message client's thread never waits for the UI. Messages that arrive before the
                // handle exists are dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(dmr, new Object[] { msg });
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// Delegate signature used only to marshal MsgResponse through BeginInvoke.
        /// </summary>
        private delegate void Del_MessageReceived(HSMessageStruct msg);

        /// <summary>
        /// 处理消息
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // The cases mix values from SubPostfixMsgNo, PostfixMsgNo and MsgNo, each cast to
                // int. A switch needs distinct constants, so no two of these enums may share a
                // number used here. Each case also checks MsgType before acting.
                switch (msg.MsgId)
                {
                    case (int)SubPostfixMsgNo.SubPostfixMsg_Reconnect: //重连订阅消息
                        if ((int)msg.MsgType == (int)SubPostfixMsgType.MsgType_Server_ConnectState)
                        {
                            ConnectStateChangeEventArgs args = msg.Content as ConnectStateChangeEventArgs;
                            if (args != null)
                            {
                                // A Closed state greys the line icon and plays a sound. It starts
                                // timer_reconnect only for a logged-in session that is not ending
                                // for settlement or opening.
                                if (args.State == WebSocketState.Closed)
                                {
                                    //交易连接服务变灰
                                    tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect_no");

                                    string szSoundFile = string.Format("{0}{1}", GlobalInfo.g_szDomainPath, "sound\\connect.wav");
                                    HSSoundPlayer.PlaySound(szSoundFile, 3);

                                    if (GlobalInfo.g_oLoginInfo.m_bIsLogin && !m_bIsReckonComplete && !m_bIsOpeningComplete)
                                    {
                                        timer_reconnect.Start();//交易服务重连                                        
                                    }
                                }
                                else if (args.State == WebSocketState.Open)
                                {
                                    //交易连接服务恢复
                                    tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect");

                                    string szSoundFile = string.Format("{0}{1}", GlobalInfo.g_szDomainPath, "sound\\unconnect.wav");
                                    HSSoundPlayer.PlaySound(szSoundFile, 1);

                                    // An Open state stops the reconnect timer, resets it to its
                                    // 1-second starting interval and clears the failure count, so
                                    // the next drop starts again from the first attempt.
                                    timer_reconnect.Stop();
                                    timer_reconnect.Interval = 1000;//重置服务的尝试连接时间间隔
                                    m_iReconnectServiceCount = 0;
                                }
                            }                                                        
                        }
                        break;

                    case (int)SubPostfixMsgNo.SubPostfixMsg_Close: //断连订阅消息
                        if ((int)msg.MsgType == (int)SubPostfixMsgType.MsgType_Server_ConnectState)
                        {
                            // Only the first close message acts. It clears m_bIsLogin, so a
                            // repeated message finds it false and is ignored.
                            if (GlobalInfo.g_oLoginInfo.m_bIsLogin)
                            {
                                GlobalInfo.g_oLoginInfo.m_bIsLogin = false;                                
                                GlobalInfo.m_bIsSessionFailure = true;                                
                                // A minimized window is restored before the modal message box is
                                // shown.
                                if (this.WindowState == FormWindowState.Minimized)
                                {
                                    this.WindowState = FormWindowState.Normal;
                                }

                                ErrMsg errMsg = msg.Content as ErrMsg;
                                if (errMsg != null)
                                {
                                    // The server's ErrMsg text is used when present; otherwise a
                                    // generic session-error text is shown. OK marks a restart, and
                                    // the form closes either way.
                                    DialogResult rst = MessageBox.Show(this, errMsg.FormatErrMessage + "\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                    if (rst == DialogResult.OK)
                                    {
                                        Program.g_bRestart = true;
                                    }
                                }
                                else
                                {
                                    DialogResult rst = MessageBox.Show(this, "会话异常!\r\n点[确认]重启，点[取消]关闭!", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                    if (rst == DialogResult.OK)
                                    {
                                        Program.g_bRestart = true;
                                    }
                                }
                                

                                // Setting m_bIsLineOff before Close makes FormClosing skip its
                                // confirmation and close notifications and go straight to the
                                // cleanup.
                                m_bIsLineOff = true;
                                this.Close();
                            }
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_LimitOrder_Send://限价单委托成功
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            // Fill popups appear only when trade-success notices are enabled in
                            // the local settings.
                            if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsShowTradeSuccessInfo)
                            {
                                ShowNotifyForm_LimitOrderDeal(msg.Content as LimitOrderTradeInfo);
                            }
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_ZhanCangPush://斩仓消息推送
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            // A null content, or one that is not a ZhanCangInfo, ends as a logged
                            // exception inside ShowNotifyForm_ZhanCang.
                            ShowNotifyForm_ZhanCang(msg.Content as ZhanCangInfo);
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_MarketStatus: //市场状态推送
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            MarketStatusInfo marketinfo = msg.Content as MarketStatusInfo;
                            if (marketinfo != null)
                            {
                                // An unknown status code is shown as the raw number; status 7
                                // appears as 7 followed by the trade date in 【】.
                                if (GlobalInfo.dir_MarketStatusType.ContainsKey(marketinfo.m_iStatus))
                                {
                                    tsl_marketstatus.Text = string.Format("{0}【{1}】", GlobalInfo.dir_MarketStatusType[marketinfo.m_iStatus], marketinfo.m_szTradeDate);
                                }
                                else
                                {
                                    tsl_marketstatus.Text = string.Format("{0}【{1}】", marketinfo.m_iStatus, marketinfo.m_szTradeDate);
                                }

                                // A g_iMarketStatus of -1 means no status has been seen yet, so
                                // the first value is only recorded. After that, only a change to a
                                // different status can close the form.
                                if (GlobalInfo.g_iMarketStatus != -1 && GlobalInfo.g_iMarketStatus != marketinfo.m_iStatus)
                                {
                                    GlobalInfo.g_iMarketStatus = marketinfo.m_iStatus;

                                    // The settlement value and the opening-ready value each set
                                    // their own flag before Close. That flag makes FormClosing
                                    // show the matching restart prompt instead of the ordinary
                                    // confirmation.
                                    if (marketinfo.m_iStatus == 10) //结算完毕
                                    {
                                        if (this.WindowState == FormWindowState.Minimized)
                                        {
                                            this.WindowState = FormWindowState.Normal;
                                        }

                                        m_bIsReckonComplete = true;
                                        this.Close();
                                    }
                                    else if (marketinfo.m_iStatus == 2) //开市准备完毕
                                    {
                                        if (this.WindowState == FormWindowState.Minimized)
                                        {
                                            this.WindowState = FormWindowState.Normal;
                                        }

                                        m_bIsOpeningComplete = true;
                                        this.Close();
                                    }
                                }

                                // Recorded for every push, whether or not the status changed.
                                GlobalInfo.g_iMarketStatus = marketinfo.m_iStatus;
                            }
                        }
                        break;

                    case (int)MsgNo.MsgNo_GetTraderStatus: //市场状态查询应答
                        if ((int)msg.MsgType == (int)MsgType.MsgType_Response)
                        {
                            MarketStatusInfo marketinfo = msg.Content as MarketStatusInfo;
                            if (marketinfo != null)
                            {
                                if (GlobalInfo.dir_MarketStatusType.ContainsKey(marketinfo.m_iStatus))
                                {
                                    tsl_marketstatus.Text = string.Format("{0}【{1}】", GlobalInfo.dir_MarketStatusType[marketinfo.m_iStatus], marketinfo.m_szTradeDate);
                                }
                                else
                                {
                                    tsl_marketstatus.Text = string.Format("{0}【{1}】", marketinfo.m_iStatus, marketinfo.m_szTradeDate);
                                }

                                // The query reply only records and displays the status. Unlike the
                                // push, it never closes the form, and it sets the baseline that
                                // later pushes are compared with.
                                GlobalInfo.g_iMarketStatus = marketinfo.m_iStatus;
                            }
                        }
                        break;

                    case (int)MsgNo.MsgNo_BulletinInfo_Req: //系统公告查询应答
                        if ((int)msg.MsgType == (int)MsgType.MsgType_Response)
                        {
                            MyDictionary<string, object> dirBulletin = msg.Content as MyDictionary<string, object>;
                            if (dirBulletin != null && dirBulletin.ContainsKey(MyKeys.Bulletin_Info_id))
                            {
                                long lBulletinId = -1;
                                // A bulletin id greater than the last id the user has seen lights
                                // the animated icon and sets g_IsHasNewBulletin; with last id 12
                                // and received id 15, the flag is set. The clock timer then opens
                                // the bulletin window. An unparsable id, or a bulletin form that
                                // is already open, changes nothing.
                                if (long.TryParse(dirBulletin[MyKeys.Bulletin_Info_id].ToString(), out lBulletinId)
                                    && GlobalInfo.g_oAccountLocalSystemInfo.m_lLastBulletinId < lBulletinId
                                    && !GlobalInfo.g_bIsShowBulletinForm)
                                {
                                    tsb_bulletin.Image = Program.g_Picture.GetGif("menu_bulletin_new");
                                    GlobalInfo.g_IsHasNewBulletin = true;
                                }
                            }
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_News: //资讯消息推送
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            // The icon and flag are skipped while the bulletin form is open, but
                            // the news popup is still shown.
                            if (!GlobalInfo.g_bIsShowBulletinForm)
                            {
                                tsb_bulletin.Image = Program.g_Picture.GetGif("menu_bulletin_new");
                                GlobalInfo.g_IsHasNewBulletin = true;
                            }

                            ShowNotifyForm_News(msg.Content as NewsInfo);
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_WarnInfo: //警告消息
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            ShowNotifyForm_Warn(msg.Content as NoticeMsg);
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_UpdateFundInfo: //更新账户资金信息
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            TraderFundInfo fundinfo = msg.Content as TraderFundInfo;
                            if (fundinfo != null)
                            {
                                // UpdateFundsInfo receives fundinfo.Copy() rather than the pushed
                                // object itself.
                                UpdateFundsInfo(fundinfo.Copy());
                            }
                        }
                        break;

                    case (int)PostfixMsgNo.PostfixMsg_MoneyInout: //资金变动推送
                        if ((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            MoneyInoutInfo obj = msg.Content as MoneyInoutInfo;
                            if (obj != null)
                            {
                                ShowNotifyForm_MoneyInout(obj);
                            }
                        }
                        break;
                    case (int)PostfixMsgNo.PostfixMsg_ShowChartForm:
                        if((int)msg.MsgType == (int)PostfixMsgType.MsgType_Server_Push)
                        {
                            ContractInfo info = msg.Content as ContractInfo;
                            if (info != null)
                            {
                                // Pushed chart requests skip the hidden-list and rights checks
                                // that ShowFirstChartForm applies.
                                ShowChartForm(info);
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region   界面事件处理
        /// <summary>
        /// toolStrip_tool鼠标按下事件
        /// </summary>
        private void toolStrip_tool_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single click on a window that is not maximized starts a drag. Double clicks
            // and a maximized window get the normal toolbar behaviour.
            if (this.WindowState != FormWindowState.Maximized && e.Clicks == 1)
            {
                MainForm.ReleaseCapture();
                // SC_MOVE + HTCAPTION sends 0xF012, so Windows runs its usual caption-drag move
                // loop for this window.
                MainForm.SendMessage(this.Handle, MainForm.WM_SYSCOMMAND, MainForm.SC_MOVE + MainForm.HTCAPTION, 0);
            }
        }

        /// <summary>
        /// 响应窗体重绘事件
        /// </summary>
        private void ts_status_Paint(object sender, PaintEventArgs e)
        {
            // For system-rendered strips, the clip is set to the strip's size minus one pixel in
            // width and two in height, for example 756 × 18 for the 757 × 20 size of ts_status.
            if ((sender as ToolStrip).RenderMode == ToolStripRenderMode.System)
            {
                Rectangle rectBorder = new Rectangle(0, 0, ts_status.Width - 1, ts_status.Height - 2);
                e.Graphics.SetClip(rectBorder);
            }
        }

        /// <summary>
        /// 响应窗体重绘事件
        /// </summary>
        private void ts_status1_Paint(object sender, PaintEventArgs e)
        {
            // Same clipping for the right-hand strip; its 230 × 20 size gives a 229 × 18 clip.
            if ((sender as ToolStrip).RenderMode == ToolStripRenderMode.System)
            {
                Rectangle rectBorder = new Rectangle(0, 0, ts_status1.Width - 1, ts_status1.Height - 2);
                e.Graphics.SetClip(rectBorder);
            }
        }

        /// <summary>
        /// 设置滚动文本
        /// </summary>
        private void toolStrip_tool_Paint(object sender, PaintEventArgs e)
        {           
            // The slogan is placed from the right by estimating 9 pixels per character. On the
            // 993-pixel toolbar a 10-character slogan starts at x = 993 - 50 - 90 = 853, and y =
            // 30 / 2 - 10 = 5.
            if (!string.IsNullOrEmpty(m_szSlogan) && m_szSlogan.Length > 0)
            {
                e.Graphics.DrawString(m_szSlogan, new Font(this.Font, FontStyle.Underline),
                    new SolidBrush(Color.WhiteSmoke), new PointF(toolStrip_tool.Width - 50 - m_szSlogan.Length * 9,
                        toolStrip_tool.Height / 2 - 10));
            }
        }

        /// <summary>
        /// 滚动文本点击事件
        /// </summary>
        private void ScrollingText_TextClicked(object sender, EventArgs args)
        {
            
        }

        /// <summary>
        /// 菜单栏相关按钮点击处理
        /// </summary>
        private void toolStrip_tool_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are dispatched by Name first. Only an item whose name matched nothing
                // falls back to its Tag as a form class name. tsb_summary_report has a Tag too,
                // but its Name branch wins, so it opens as a modal dialog, not a docked form.
                if (e.ClickedItem.Name.Equals("tsb_modify_pw")) //修改密码
                {
                    ModifyPassWordForm modifyPassWordForm = new ModifyPassWordForm();
                    modifyPassWordForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_moneyinout")) //出入金
                {
                    MoneyInOutForm moneyInOutForm = new MoneyInOutForm();
                    moneyInOutForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_summary_report")) //报表汇总
                {
                    SummaryReport_Form frm = new SummaryReport_Form();
                    // Shown modally without an owner, unlike the other dialogs here, which pass
                    // this.
                    frm.ShowDialog();
                }                
                else if (e.ClickedItem.Name.Equals("tsb_login_out")) //退出系统
                {
                    // Exit goes through FormClosing like every other close path, so the
                    // confirmation and notifications apply.
                    this.Close();
                }
                else if (e.ClickedItem.Name.Equals("tsb_about")) //联系我们
                {
                    try
                    {
                        Process.Start(GlobalInfo.g_szCompanyUrl);
                    }
                    catch (System.Exception ex)
                    {
                        Program.g_HSLog.Write(ex);
                    }
                }
                else if (e.ClickedItem.Name.Equals("tsb_bulletin")) //公告--系统公告、新闻资讯
                {
                    // Opening the bulletin clears the new-bulletin icon and flag first. The clock
                    // timer calls this same handler, so it opens the bulletin once per new
                    // bulletin.
                    tsb_bulletin.Image = Program.g_Picture.GetPNG("menu_bulletin");
                    GlobalInfo.g_IsHasNewBulletin = false;

                    BulletinInfoForm bulletinForm = new BulletinInfoForm();
                    bulletinForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_systemsetting")) //系统设置
                {
                    SystemSettingForm systemForm = new SystemSettingForm();
                    systemForm.ShowDialog(this);
                }
                else if (e.ClickedItem.Name.Equals("tsb_lock")) //锁定应用
                {
                    // Only the password check in b_login_Click reverses the lock.
                    LockApp(true);
                }
                else if (e.ClickedItem.Name.Equals("tsb_calc")) //计算器
                {
                    // The first click starts the calculator and the next click kills it. The
                    // process object is kept after Kill, so a later click tries Kill again. When
                    // that throws, as it can for a process that has already exited, a new
                    // calculator is started.
                    if (m_pCalc == null)
                    {
                        m_pCalc = Process.Start("Calc.exe");
                    }
                    else
                    {
                        try
                        {
                            m_pCalc.Kill();
                        }
                        catch
                        {                            
                            m_pCalc = Process.Start("Calc.exe");
                        }
                    }
                }
                else if (e.ClickedItem.Tag != null)
                {
                    // Dropdown buttons such as tsddb_his_query have no Tag, so clicking them does
                    // nothing here. Their menu items come through their own DropDownItemClicked
                    // handlers.
                    ShowGroupForm(e.ClickedItem.Tag.ToString());
                }                
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 历史查询
        /// </summary>
        private void tsddb_his_query_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu item's Tag is a form class name such as Funds_His_Form, which ShowGroupForm
            // resolves inside this form's namespace. Every history item has a Tag.
            ShowGroupForm(e.ClickedItem.Tag.ToString());
        }

        /// <summary>
        /// 布局设置
        /// </summary>
        private void tsddb_layout_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Restoring the default re-applies the shipped or coded layout and then deletes
                // the saved custom file, so the next start uses the default as well.
                if (e.ClickedItem.Name.Equals("tsmi_layout_default")) //恢复默认布局
                {

                    ShowLayout_System();
                    if (System.IO.File.Exists(GlobalInfo.g_szDefaultLayoutXml_Custom))
                    {
                        try
                        {
                            System.IO.File.Delete(GlobalInfo.g_szDefaultLayoutXml_Custom);
                        }
                        catch (System.Exception ex)
                        {
                            Program.g_HSLog.Write(ex);
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("tsmi_layout_save")) //保存当前布局
                {
                    // The directory of the custom layout file is created if needed before
                    // SaveAsXml writes the current docking state. SetLayout prefers this saved
                    // file on the next start.
                    string szLayoutXmlPath_Custom = System.IO.Path.GetDirectoryName(GlobalInfo.g_szDefaultLayoutXml_Custom);
                    if (!System.IO.Directory.Exists(szLayoutXmlPath_Custom))
                    {
                        System.IO.Directory.CreateDirectory(szLayoutXmlPath_Custom);
                    }

                    dockPanel_main.SaveAsXml(GlobalInfo.g_szDefaultLayoutXml_Custom);
                    MessageBox.Show(this, "您已成功保存当前布局!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 银行窗体退出事件
        /// </summary>
        private void BankProcess_Exit(object sender, EventArgs e)
        {
            try
            {
                //通知银行关闭
                HSMessageStruct msg = new HSMessageStruct();
                // Broadcast sends to every subscriber instead of to one receiver, so no Receiver
                // is set. The sign uses the Post format with the bank-close number and the
                // server-push type.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 
                    (int)SubPostfixMsgNo.SubPostfixMsg_BankCloseApp, 
                    (int)PostfixMsgType.MsgType_Server_Push);
                msg.Sender = this.m_szIdentity;
                m_oMessageClient.Broadcast(msg.oMessageDocument);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 服务菜单
        /// </summary>
        private void tsb_connect_info_Click(object sender, EventArgs e)
        {
            try
            {
                // Every item is unchecked, then the one whose link id equals the current link is
                // checked, so the menu marks the line in use. The as-cast relies on every item
                // being a ToolStripMenuItem, which holds for the items InitServiceInfo adds.
                foreach (ToolStripItem tsi in cms_service.Items)
                {
                    ToolStripMenuItem tsmi = tsi as ToolStripMenuItem;
                    tsmi.Checked = false;

                    if (tsmi.Tag != null && (tsmi.Tag is MyServiceLink))
                    {
                        MyServiceLink srv = tsmi.Tag as MyServiceLink;
                        if (srv != null && srv.m_lId == GlobalInfo.g_oCurSelService.CurSelLinkId)
                        {
                            tsmi.Checked = true;
                        }
                    }
                }

                Point pPosition = Cursor.Position;
                // The menu opens at the cursor and extends up and to the right from it.
                this.cms_service.Show(pPosition, ToolStripDropDownDirection.AboveRight);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 线路切换选择
        /// </summary>
        private void cms_service_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem != null)
                {
                    ToolStripItem tsmi = e.ClickedItem;
                    if (tsmi != null && tsmi.Tag != null && tsmi.Tag is MyServiceLink)
                    {
                        MyServiceLink objInfo = tsmi.Tag as MyServiceLink;
                        if (objInfo != null)
                        {
                            // Choosing the line already in use asks the socket service to
                            // reconnect on it. Choosing another link stores it as current,
                            // requests a link change and greys the icon until an Open state
                            // arrives.
                            if (objInfo.m_lId == GlobalInfo.g_oCurSelService.CurSelLinkId)
                            {
                                HSMessageStruct msg = new HSMessageStruct();
                                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_SubPostfix_RequestReconnect, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
                                msg.Sender = m_szIdentity;
                                msg.Receiver = Program.g_SocketConnect.ServiceIdentity;

                                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                            }
                            else
                            {
                                GlobalInfo.g_oCurSelService.CurSelLinkId = objInfo.m_lId;

                                HSMessageStruct msg = new HSMessageStruct();
                                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)MsgNo.MsgNo_SubPostfix_RequestChangeLink, (int)MsgType.MsgType_Request, GlobalInfo.g_iMsgQuantity);
                                msg.Sender = m_szIdentity;
                                msg.Receiver = Program.g_SocketConnect.ServiceIdentity;

                                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);

                                tsb_connect_info.Image = Program.g_Picture.GetPNG("status_serveconnect_no");
                            }
                        }
                    }
                }

                // The failure count is reset on every call, including the automatic switch from
                // timer_reconnect_Tick.
                m_iReconnectServiceCount = 0;
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// 显示功能窗体
        /// </summary>
        private void ShowGroupForm(string classformname)
        {
            try
            {
                // The dock panel is hidden while searching and adding. The finally block shows it
                // again even when creation throws.
                dockPanel_main.Visible = false;

                bool bIsExist = false;
                foreach (IDockContent content in dockPanel_main.Contents)
                {
                    Control ctr = content as Control;
                    if (ctr is DockContent)
                    {
                        DockContent frm = ctr as DockContent;

                        // An open form is found by its Name, so reuse works only when that Name
                        // equals the class name from the Tag; otherwise a second instance is
                        // created.
                        if(frm.Name != null && frm.Name.Equals(classformname))
                        {
                            frm.Pane.SetContentIndex(frm, 0);
                            frm.Activate();

                            bIsExist = true;                            
                            break;
                        }                        
                    }
                }

                if (!bIsExist)
                {
                    // The type name is this class's namespace plus the Tag, for example
                    // MemberClient.FundsFlowForm. A name that does not resolve is ignored without
                    // any message.
                    Type _type = Type.GetType(string.Format("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Namespace, classformname));
                    if (_type != null)
                    {
                        object obj = Activator.CreateInstance(_type);
                        if (obj != null)
                        {
                            // A resolved type that is not a DockContent throws on this cast, and
                            // the exception is logged.
                            DockContent frm = (DockContent)obj;
                            frm.Show(dockPanel_main, DockState.Document);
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
                if (!dockPanel_main.Visible)
                {
                    dockPanel_main.Visible = true;
                }
            }            
        }

        /// <summary>
        /// 显示资讯通知
        /// </summary>
        private void ShowNotifyForm_News(NewsInfo obj)
        {
            try
            {
                // Every popup in this region uses the same 213 × 128 content area at (10, 40) and
                // the same background and close images; only the title, text and sound differ.
                HSTaskbarNotifier frm = new HSTaskbarNotifier();
                frm.ContentRectangle = new Rectangle(10, 40, 213, 128);

                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    frm.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    frm.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0));
                }                
                // A null NewsInfo throws here and is only logged, so no sound plays either.
                frm.Show(obj.m_szTitle, obj.m_szMsg, 500, 10000, 500);

                string szSoundFile = string.Format("{0}\\sound\\news.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSoundFile, 1);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        /// <summary>
        /// 显示交易成功通知提示框
        /// </summary>
        private void ShowNotifyForm_LimitOrderDeal(LimitOrderTradeInfo obj)
        {
            try
            {
                HSTaskbarNotifier frm = new HSTaskbarNotifier();
                frm.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    frm.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    frm.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0));
                }

                string szMsg = string.Format("委托单号: {0}", obj.m_strOrderNumber);
                szMsg += Environment.NewLine;
                szMsg += string.Format("成交单号: {0}", obj.m_strTradeNumber);
                szMsg += Environment.NewLine;
                // Open/close and buy/sell flags are shown by name when the dictionaries know them,
                // and as the raw number otherwise.
                if (GlobalInfo.dir_OpenCloseType.ContainsKey(obj.m_iOpenCloseFlag))
                {
                    szMsg += string.Format("成交类型: {0}", GlobalInfo.dir_OpenCloseType[obj.m_iOpenCloseFlag]);
                }
                else
                {
                    szMsg += string.Format("成交类型: {0}", obj.m_iOpenCloseFlag);
                }
                szMsg += Environment.NewLine;
                if (GlobalInfo.dir_BSType.ContainsKey(obj.m_iBuySellFlag))
                {
                    szMsg += string.Format("买卖方向: {0}", GlobalInfo.dir_BSType[obj.m_iBuySellFlag]);
                }
                else
                {
                    szMsg += string.Format("买卖方向: {0}", obj.m_iBuySellFlag);
                }
                szMsg += Environment.NewLine;
                szMsg += string.Format("成交数量: {0}", obj.m_dbQty);
                szMsg += Environment.NewLine;
                szMsg += string.Format("成交价格: {0}", obj.m_dbTradePrice);
                szMsg += Environment.NewLine;
                szMsg += string.Format("成交时间: {0}", obj.m_szTradeTime);

                frm.Show("成交通知", szMsg, 500, 10000, 500);

                string szSoundFile = string.Format("{0}\\sound\\limitorder.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSoundFile, 1);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示斩仓通知提示框
        /// </summary>
        private void ShowNotifyForm_ZhanCang(ZhanCangInfo obj)
        {
            try
            {
                HSTaskbarNotifier frm = new HSTaskbarNotifier();
                frm.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    frm.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    frm.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0));
                }

                // Only types 1, 2 and 3 show a popup, titled from dir_ZanCanType. Any other type
                // shows nothing but still plays the sound.
                switch (obj.m_type)
                {
                    case 1:
                        frm.Show(GlobalInfo.dir_ZanCanType[1], string.Format("时间：{0}\r\n内容：{1}", obj.m_szDealTime, obj.m_content), 500, 10000, 500);
                        break;
                    case 2:
                        frm.Show(GlobalInfo.dir_ZanCanType[2], string.Format("时间：{0}\r\n内容：{1}", obj.m_szDealTime, obj.m_content), 500, 10000, 500);
                        break;
                    case 3:
                        frm.Show(GlobalInfo.dir_ZanCanType[3], string.Format("时间：{0}\r\n内容：{1}", obj.m_szDealTime, obj.m_content), 500, 10000, 500);
                        break;
                }

                string szSoundFile = string.Format("{0}\\sound\\zancang.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSoundFile, 1);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示警告通知
        /// </summary>
        private void ShowNotifyForm_Warn(NoticeMsg obj)
        {
            try
            {
                HSTaskbarNotifier frm = new HSTaskbarNotifier();
                frm.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    frm.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    frm.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0));
                }
                // Warnings play no sound, unlike the other popups.
                frm.Show(obj.m_szTitle, obj.m_szContent, 500, 10000, 500);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示资金变更
        /// </summary>
        private void ShowNotifyForm_MoneyInout(MoneyInoutInfo obj)
        {
            try
            {
                HSTaskbarNotifier frm = new HSTaskbarNotifier();
                frm.ContentRectangle = new Rectangle(10, 40, 213, 128);
                Image imgBg = Program.g_Picture.GetPNG("noticeinfo_bg");
                Image imgClose = Program.g_Picture.GetPNG("noticeinfo_close");
                if (imgBg != null && imgClose != null)
                {
                    frm.SetBackgroundBitmap(new Bitmap(imgBg), Color.FromArgb(0, 0, 255));
                    frm.SetCloseBitmap(new Bitmap(imgClose), Color.FromArgb(0, 0, 255), new Point(imgBg.Width - 20, 0));
                }

                // An unknown flow type falls back to its number. The amount uses the two-decimal
                // number format with the current culture's group separator, so 12345.6 shows as
                // 12,345.60.
                string szType = obj.m_iType.ToString();
                if (GlobalInfo.dir_FundsFlowType.ContainsKey(obj.m_iType))
                {
                    szType = GlobalInfo.dir_FundsFlowType[obj.m_iType];
                }
                string szTitle = "资金变更通知";
                string szContent = string.Format("类型：{0}\r\n金额：{1}\r\n时间：{2}", szType, obj.m_dbAmount.ToString("n2"), obj.m_szDealTime);
                frm.Show(szTitle, szContent, 500, 10000, 500);

                string szSoundFile = string.Format("{0}\\sound\\leavemessage.wav", GlobalInfo.g_szDomainPath);
                HSSoundPlayer.PlaySound(szSoundFile, 1);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 显示服务通知信息
        /// </summary>
        private void tsb_noticemsg_info_Click(object sender, EventArgs e)
        {
            NoticeMsgHisForm frm = new NoticeMsgHisForm();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// 刷新服务时间
        /// </summary>
        private void timer_servertime_Tick(object sender, EventArgs e)
        {
            try
            {                
                // The server time is local time shifted by g_dbServerTimeDelay seconds; a delay of
                // -3.5 shows a clock three and a half seconds behind the PC.
                tsl_servicetime_value.Text = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");

                //自动锁定
                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoLockApp)
                {
                    if (!p_lock.Visible)
                    {
                        // Auto-lock fires when the last mouse or key event seen by the hook is at
                        // least m_lAutoLockTime minutes old; with a setting of 5, five idle
                        // minutes lock the app. The Visible check keeps an already locked app from
                        // locking again every second.
                        if (DateTime.Now.Subtract(m_dtLocalHookTime).TotalMinutes >= GlobalInfo.g_oAccountLocalSystemInfo.m_lAutoLockTime)
                        {
                            LockApp(true);
                        }
                    }
                }

                // Keeps the placeholder label hidden while the password box has focus, and shows
                // it again only when the box is empty and unfocused.
                if (tb_password.Focused)
                {
                    l_pass_word.Visible = false;
                }
                else
                {
                    if (tb_password.Text.Length <= 0)
                    {
                        l_pass_word.Visible = true;
                    }
                }

                //有新公告提醒(无user32时,如Mono下,窗口可用即没有打开的模态窗体)
                bool bIsWindowEnabled = true;
                // IsWindowEnabled is tried until it throws once. After that, m_bNoIsWindowEnabled
                // keeps the fallback for the rest of the session.
                if (!m_bNoIsWindowEnabled)
                {
                    try
                    {
                        bIsWindowEnabled = MainForm.IsWindowEnabled(this.Handle);
                    }
                    catch (System.Exception ex)
                    {
                        m_bNoIsWindowEnabled = true;    //只记录一次
                        Program.g_HSLog.Write(ex);
                    }
                }
                if (m_bNoIsWindowEnabled)
                {
                    // The fallback treats any open modal form as a disabled main window.
                    foreach (Form frm in Application.OpenForms)
                    {
                        bIsWindowEnabled &= !frm.Modal;
                    }
                }
                // The bulletin window opens automatically only when no modal dialog blocks the
                // main window and the window is not minimized. The click handler clears
                // g_IsHasNewBulletin, so it opens only once.
                if (bIsWindowEnabled && this.WindowState != FormWindowState.Minimized)
                {
                    if (GlobalInfo.g_IsHasNewBulletin)
                    {
                        this.toolStrip_tool_ItemClicked(this, new ToolStripItemClickedEventArgs(tsb_bulletin));
                    }                    
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 托盘图标双击事件
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // A minimized window is maximized again. Otherwise TopMost is switched on and off,
            // which raises the window above others without leaving it always on top.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;                
            }
            else
            {
                this.TopMost = true;
                this.TopMost = false;
            }            
        }

        /// <summary>
        /// 托盘图标菜单项点击事件
        /// </summary>
        private void menu_notify_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Exit from the tray menu goes through FormClosing, just like the toolbar exit.
            if (e.ClickedItem.Name.Equals("menuitem_close"))
            {
                this.Close();
            }
        }

        /// <summary>
        /// 在线帮助
        /// </summary>
        private void pb_help_Click(object sender, EventArgs e)
        {
            try
            {
                // A configured help URL wins; otherwise the help URL of the selected link is
                // opened through the shell.
                if (!string.IsNullOrEmpty(GlobalInfo.g_szHelpUrl) && GlobalInfo.g_szHelpUrl.Length > 0)
                {
                    Process.Start(GlobalInfo.g_szHelpUrl);
                }
                else
                {
                    Process.Start(GlobalInfo.g_oCurSelService.CyrSelLink_FullUrl_Help);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void pb_help_MouseEnter(object sender, EventArgs e)
        {
            // The cursor is reset to the default arrow when it enters or moves over the help
            // picture.
            this.Cursor = Cursors.Default;
            pb_help.Image = Program.g_Picture.GetPNG("menu_help_1");
        }

        private void pb_help_MouseLeave(object sender, EventArgs e)
        {
            pb_help.Image = Program.g_Picture.GetPNG("menu_help");
        }
        private void pb_help_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 增加全局键盘鼠标监听
        /// </summary>
        private void AddLocalHook()
        {
            try
            {
                // The idle clock starts when the hook is created, so auto-lock counts from login
                // even before any input.
                m_dtLocalHookTime = DateTime.Now;

                m_oHSLocalHook = new HSLocalHook();
                // Both handlers only stamp the current time, which timer_servertime_Tick compares
                // with the auto-lock setting. FormClosing stops the hook.
                m_oHSLocalHook.OnMouseActivity += new MouseEventHandler(LocalHook_OnMouseActivity);
                m_oHSLocalHook.KeyUp += new KeyEventHandler(LocalHook_KeyUp);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void LocalHook_OnMouseActivity(object sender, MouseEventArgs e)
        {
            // Any mouse activity, including a plain move, counts as input for auto-lock.
            m_dtLocalHookTime = DateTime.Now;
        }
        private void LocalHook_KeyUp(object sender, KeyEventArgs e)
        {
            m_dtLocalHookTime = DateTime.Now;
        }

        /// <summary>
        /// 锁定应用窗体
        /// </summary>
        /// <param name="flag"></param>
        private void LockApp(bool flag)
        {
            // Locking shows the lock panel over the dock panel's area, hides the dock panel and
            // disables the toolbar and status bar. Unlocking reverses all four.
            p_lock.Visible = flag;
            dockPanel_main.Visible = !flag;
            toolStrip_tool.Enabled = !flag;
            panel_status.Enabled = !flag;

            if (flag)
            {
                //锁定时通知相关窗体隐藏
                HSMessageStruct msg = new HSMessageStruct();
                // Only locking broadcasts the hide message to other windows; unlocking sends
                // nothing.
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_HideForm, (int)PostfixMsgType.MsgType_Server_Push);
                m_oMessageClient.Broadcast(msg.oMessageDocument);
            }
        }
        /// <summary>
        /// 响应锁定窗体层大小改变事件
        /// </summary>
        private void p_lock_SizeChanged(object sender, EventArgs e)
        {
            // Centres the lock picture inside the lock panel, with each offset clamped at 0. For a
            // 987 × 624 panel and a 909 × 467 picture: x = 493 - 454 = 39 and y = 312 - 233 = 79,
            // using integer division.
            int iX = p_lock.Width / 2 - p_lock_picture.Width / 2;
            if (iX < 0) iX = 0;
            int iY = p_lock.Height / 2 - p_lock_picture.Height / 2;
            if (iY < 0) iY = 0;
            p_lock_picture.Location = new Point(iX, iY);
        }

        /// <summary>
        /// 解锁按钮处理
        /// </summary>
        private void b_login_Click(object sender, EventArgs e)
        {
            l_lock_notice.Text = "";
            // The trimmed password is joined to the account as account_password (for example
            // 8001_abc), hashed with HSMD5 and compared with m_szClientPassWord. On a match the
            // app unlocks and the box is cleared; otherwise the wrong-password notice is shown.
            string szPassword = HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_password.Text.Trim()), 3);

            if (!string.IsNullOrEmpty(szPassword))
            {
                if (szPassword.Equals(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord))
                {
                    LockApp(false);
                    tb_password.Text = "";
                }
                else
                {
                    l_lock_notice.Text = "密码错误";
                }
            }
            else
            {
                l_lock_notice.Text = "密码错误";
            }
        }

        /// <summary>
        /// 响应键盘按下事件
        /// </summary>
        private void tb_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus to the unlock button and runs the same check as a click on it.
            if (e.KeyChar.Equals('\r'))
            {
                this.b_login.Focus();
                this.b_login_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// 锁定窗体密码框
        /// </summary>
        private void l_pass_word_Click(object sender, EventArgs e)
        {
            // Clicking the placeholder hides it and focuses the box underneath.
            l_pass_word.Visible = false;
            tb_password.Focus();
        }

        private void tb_password_TextChanged(object sender, EventArgs e)
        {
            l_pass_word.Visible = false;
        }
        #endregion

        #region   自定义方法
        /// <summary>
        /// 数据更新
        /// </summary>
        private void UpdateFundsInfo(TraderFundInfo info)
        {
            // Balance and floating P/L are shown with two decimals. The risk text comes
            // ready-formatted from info.Risk.
            tsl_curbalance_value.Text = info.CurBalance.ToString("n2");
            tsl_floatpl_value.Text = info.m_dbFloatPL.ToString("n2");
            tsl_risk_value.Text = info.Risk;

            // The colour compares ActualBalance with two thresholds. With m_dbRiskStep_1 = 0.8 and
            // m_dbRiskStep_2 = 0.5, a value of 0.9 is lime, 0.6 is yellow, and 0.5 or lower is
            // red. A value equal to step 1 counts as yellow, and one equal to step 2 as red.
            decimal rate = info.ActualBalance;
            if (rate > info.m_dbRiskStep_1)
            {
                tsl_risk_value.BackColor = Color.Lime;
            }
            else if (rate <= info.m_dbRiskStep_1 && rate > info.m_dbRiskStep_2)
            {
                tsl_risk_value.BackColor = Color.Yellow;
            }
            else
            {
                tsl_risk_value.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// 设置客户端
        /// </summary>
        private void LoadCustomerInfo()
        {
            try
            {
                // Looks for custom\loginimage.png under the domain path; when the file is missing,
                // the global image is left unchanged. Image.FromFile keeps the file open for as
                // long as the image lives.
                string szPath = string.Format("{0}\\custom\\", GlobalInfo.g_szDomainPath);
                string szLoginBg = szPath + "loginimage.png";
                if (System.IO.File.Exists(szLoginBg))
                {
                    GlobalInfo.CustomerLoginBGImage = Image.FromFile(szLoginBg);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 辅助功能处理
        /// </summary>
        private void pb_about_tool_Click(object sender, EventArgs e)
        {
            try
            {
                AboutForm From = new AboutForm();
                From.ShowDialog(this);
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 进入事件
        /// </summary>
        private void pb_about_tool_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            // The hover image and the normal image swap on enter and leave. SetFormStyle sets the
            // normal image at start.
            pb_about_tool.Image = Program.g_Picture.GetPNG("tool_about");
        }

        /// <summary>
        /// 离开事件
        /// </summary>
        private void pb_about_tool_MouseLeave(object sender, EventArgs e)
        {
            pb_about_tool.Image = Program.g_Picture.GetPNG("tool_about1");
        }

        /// <summary>
        /// 仓单挂牌
        /// </summary>
        private void tsddb_goods_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Warehouse-receipt items carry a form class name in Tag, such as
            // WarehouseReceiptForm, and open through ShowGroupForm.
            ShowGroupForm(e.ClickedItem.Tag.ToString());
        }
        #endregion

        #region   Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container, which owns the timers, tray icon, tooltip and both
        /// context menus created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires all event handlers. Notable start values
        /// are Opacity 0, timer_show at 1 ms, timer_reconnect and timer_servertime at 1000 ms, and
        /// p_lock hidden with the same location and size as dockPanel_main. The history and
        /// warehouse-receipt menu items carry form class names in Tag for ShowGroupForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ts_status = new System.Windows.Forms.ToolStrip();
            this.tss_5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_name = new System.Windows.Forms.ToolStripLabel();
            this.tsl_name_value = new System.Windows.Forms.ToolStripLabel();
            this.tss_3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_curbalance = new System.Windows.Forms.ToolStripLabel();
            this.tsl_curbalance_value = new System.Windows.Forms.ToolStripLabel();
            this.tsl_floatpl = new System.Windows.Forms.ToolStripLabel();
            this.tsl_floatpl_value = new System.Windows.Forms.ToolStripLabel();
            this.tsl_risk = new System.Windows.Forms.ToolStripLabel();
            this.tsl_risk_value = new System.Windows.Forms.ToolStripLabel();
            this.timer_show = new System.Windows.Forms.Timer(this.components);
            this.panel_status = new System.Windows.Forms.Panel();
            this.ts_status1 = new System.Windows.Forms.ToolStrip();
            this.tsl_marketstatus = new System.Windows.Forms.ToolStripLabel();
            this.tss_2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_connect_info = new System.Windows.Forms.ToolStripButton();
            this.tss_4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_noticemsg_info = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_time = new System.Windows.Forms.ToolStripLabel();
            this.tsl_servicetime_value = new System.Windows.Forms.ToolStripLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pb_help = new System.Windows.Forms.PictureBox();
            this.pb_about_tool = new System.Windows.Forms.PictureBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.dockPanel_main = new DockForm.DockPanel();
            this.timer_reconnect = new System.Windows.Forms.Timer(this.components);
            this.timer_servertime = new System.Windows.Forms.Timer(this.components);
            this.menu_notify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_close = new System.Windows.Forms.ToolStripMenuItem();
            this.p_lock = new System.Windows.Forms.Panel();
            this.p_lock_picture = new System.Windows.Forms.Panel();
            this.l_pass_word = new System.Windows.Forms.Label();
            this.b_login = new System.Windows.Forms.Button();
            this.l_notice = new System.Windows.Forms.Label();
            this.l_lock_notice = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.cms_service = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsddb_his_query = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_his_funds = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_limitorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_openorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_holdorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_closeorder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_his_fundsflow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_cur_fundsflow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_quotecard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_contractinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_summary_report = new System.Windows.Forms.ToolStripButton();
            this.tsb_bulletin = new System.Windows.Forms.ToolStripButton();
            this.tsb_modify_pw = new System.Windows.Forms.ToolStripButton();
            this.tsb_moneyinout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_calc = new System.Windows.Forms.ToolStripButton();
            this.tsddb_layout = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_layout_default = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_layout_save = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_lock = new System.Windows.Forms.ToolStripButton();
            this.tsb_about = new System.Windows.Forms.ToolStripButton();
            this.tsb_systemsetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_login_out = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_tool = new System.Windows.Forms.ToolStrip();
            this.tsddb_goods = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_warehousereceipt = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_warehousereceipt_deliver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_warehousereceipt_cancle_deliver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_warehousereceipt_flow = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_status.SuspendLayout();
            this.panel_status.SuspendLayout();
            this.ts_status1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_about_tool)).BeginInit();
            this.menu_notify.SuspendLayout();
            this.p_lock.SuspendLayout();
            this.p_lock_picture.SuspendLayout();
            this.toolStrip_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // ts_status
            // 
            this.ts_status.BackColor = System.Drawing.Color.Gainsboro;
            this.ts_status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts_status.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_status.ImageScalingSize = new System.Drawing.Size(40, 18);
            this.ts_status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tss_5,
            this.tsl_name,
            this.tsl_name_value,
            this.tss_3,
            this.tsl_curbalance,
            this.tsl_curbalance_value,
            this.tsl_floatpl,
            this.tsl_floatpl_value,
            this.tsl_risk,
            this.tsl_risk_value});
            this.ts_status.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ts_status.Location = new System.Drawing.Point(0, 0);
            this.ts_status.Name = "ts_status";
            this.ts_status.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ts_status.Size = new System.Drawing.Size(757, 20);
            this.ts_status.TabIndex = 6;
            this.ts_status.Text = "toolStrip1";
            this.ts_status.Paint += new System.Windows.Forms.PaintEventHandler(this.ts_status_Paint);
            // 
            // tss_5
            // 
            this.tss_5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tss_5.Name = "tss_5";
            this.tss_5.Size = new System.Drawing.Size(6, 20);
            this.tss_5.Visible = false;
            // 
            // tsl_name
            // 
            this.tsl_name.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_name.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_name.Name = "tsl_name";
            this.tsl_name.Size = new System.Drawing.Size(44, 16);
            this.tsl_name.Text = "账户名";
            // 
            // tsl_name_value
            // 
            this.tsl_name_value.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tsl_name_value.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.tsl_name_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_name_value.Name = "tsl_name_value";
            this.tsl_name_value.Size = new System.Drawing.Size(33, 16);
            this.tsl_name_value.Text = "NULL";
            this.tsl_name_value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsl_name_value.ToolTipText = "账户名";
            // 
            // tss_3
            // 
            this.tss_3.Name = "tss_3";
            this.tss_3.Size = new System.Drawing.Size(6, 20);
            // 
            // tsl_curbalance
            // 
            this.tsl_curbalance.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_curbalance.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_curbalance.Name = "tsl_curbalance";
            this.tsl_curbalance.Size = new System.Drawing.Size(56, 16);
            this.tsl_curbalance.Text = "当前资产";
            // 
            // tsl_curbalance_value
            // 
            this.tsl_curbalance_value.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tsl_curbalance_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_curbalance_value.Name = "tsl_curbalance_value";
            this.tsl_curbalance_value.Size = new System.Drawing.Size(19, 16);
            this.tsl_curbalance_value.Text = "--";
            this.tsl_curbalance_value.ToolTipText = "当前资产";
            // 
            // tsl_floatpl
            // 
            this.tsl_floatpl.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_floatpl.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_floatpl.Name = "tsl_floatpl";
            this.tsl_floatpl.Size = new System.Drawing.Size(56, 16);
            this.tsl_floatpl.Text = "浮动盈亏";
            // 
            // tsl_floatpl_value
            // 
            this.tsl_floatpl_value.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tsl_floatpl_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_floatpl_value.Name = "tsl_floatpl_value";
            this.tsl_floatpl_value.Size = new System.Drawing.Size(19, 16);
            this.tsl_floatpl_value.Text = "--";
            this.tsl_floatpl_value.ToolTipText = "浮动盈亏";
            // 
            // tsl_risk
            // 
            this.tsl_risk.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_risk.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_risk.Name = "tsl_risk";
            this.tsl_risk.Size = new System.Drawing.Size(56, 16);
            this.tsl_risk.Text = "风险级别";
            // 
            // tsl_risk_value
            // 
            this.tsl_risk_value.BackColor = System.Drawing.Color.Gainsboro;
            this.tsl_risk_value.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Bold);
            this.tsl_risk_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_risk_value.Name = "tsl_risk_value";
            this.tsl_risk_value.Size = new System.Drawing.Size(19, 16);
            this.tsl_risk_value.Text = "--";
            this.tsl_risk_value.ToolTipText = "风险覆盖率";
            // 
            // timer_show
            // 
            this.timer_show.Interval = 1;
            this.timer_show.Tick += new System.EventHandler(this.timer_show_Tick);
            // 
            // panel_status
            // 
            this.panel_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_status.BackColor = System.Drawing.Color.Gainsboro;
            this.panel_status.Controls.Add(this.ts_status);
            this.panel_status.Controls.Add(this.ts_status1);
            this.panel_status.Location = new System.Drawing.Point(2, 678);
            this.panel_status.Margin = new System.Windows.Forms.Padding(0);
            this.panel_status.Name = "panel_status";
            this.panel_status.Size = new System.Drawing.Size(987, 20);
            this.panel_status.TabIndex = 9;
            // 
            // ts_status1
            // 
            this.ts_status1.BackColor = System.Drawing.Color.Gainsboro;
            this.ts_status1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ts_status1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_status1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsl_marketstatus,
            this.tss_2,
            this.tsb_connect_info,
            this.tss_4,
            this.tsb_noticemsg_info,
            this.toolStripSeparator1,
            this.tsl_time,
            this.tsl_servicetime_value});
            this.ts_status1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ts_status1.Location = new System.Drawing.Point(757, 0);
            this.ts_status1.Name = "ts_status1";
            this.ts_status1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ts_status1.Size = new System.Drawing.Size(230, 20);
            this.ts_status1.TabIndex = 10;
            this.ts_status1.Text = "toolStrip1";
            this.ts_status1.Paint += new System.Windows.Forms.PaintEventHandler(this.ts_status1_Paint);
            // 
            // tsl_marketstatus
            // 
            this.tsl_marketstatus.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_marketstatus.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_marketstatus.Name = "tsl_marketstatus";
            this.tsl_marketstatus.Size = new System.Drawing.Size(18, 17);
            this.tsl_marketstatus.Text = "--";
            this.tsl_marketstatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsl_marketstatus.ToolTipText = "市场状态";
            // 
            // tss_2
            // 
            this.tss_2.Name = "tss_2";
            this.tss_2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsb_connect_info
            // 
            this.tsb_connect_info.BackColor = System.Drawing.Color.Transparent;
            this.tsb_connect_info.ForeColor = System.Drawing.Color.DimGray;
            this.tsb_connect_info.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_connect_info.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_connect_info.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tsb_connect_info.Name = "tsb_connect_info";
            this.tsb_connect_info.Size = new System.Drawing.Size(23, 4);
            this.tsb_connect_info.ToolTipText = "服务连接状态";
            this.tsb_connect_info.Click += new System.EventHandler(this.tsb_connect_info_Click);
            // 
            // tss_4
            // 
            this.tss_4.Name = "tss_4";
            this.tss_4.Size = new System.Drawing.Size(6, 23);
            // 
            // tsb_noticemsg_info
            // 
            this.tsb_noticemsg_info.AutoSize = false;
            this.tsb_noticemsg_info.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_noticemsg_info.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsb_noticemsg_info.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_noticemsg_info.Name = "tsb_noticemsg_info";
            this.tsb_noticemsg_info.Size = new System.Drawing.Size(40, 18);
            this.tsb_noticemsg_info.ToolTipText = "服务通知信息";
            this.tsb_noticemsg_info.Click += new System.EventHandler(this.tsb_noticemsg_info_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // tsl_time
            // 
            this.tsl_time.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_time.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_time.Name = "tsl_time";
            this.tsl_time.Size = new System.Drawing.Size(56, 17);
            this.tsl_time.Text = "服务时间";
            this.tsl_time.Visible = false;
            // 
            // tsl_servicetime_value
            // 
            this.tsl_servicetime_value.AutoSize = false;
            this.tsl_servicetime_value.ForeColor = System.Drawing.Color.DimGray;
            this.tsl_servicetime_value.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsl_servicetime_value.Name = "tsl_servicetime_value";
            this.tsl_servicetime_value.Size = new System.Drawing.Size(130, 17);
            this.tsl_servicetime_value.Text = "--";
            this.tsl_servicetime_value.ToolTipText = "交易服务时间";
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTip.ForeColor = System.Drawing.Color.DimGray;
            // 
            // pb_help
            // 
            this.pb_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_help.BackColor = System.Drawing.Color.Transparent;
            this.pb_help.Location = new System.Drawing.Point(856, 0);
            this.pb_help.Name = "pb_help";
            this.pb_help.Size = new System.Drawing.Size(26, 16);
            this.pb_help.TabIndex = 120;
            this.pb_help.TabStop = false;
            this.toolTip.SetToolTip(this.pb_help, "帮助");
            this.pb_help.Visible = false;
            this.pb_help.Click += new System.EventHandler(this.pb_help_Click);
            this.pb_help.MouseEnter += new System.EventHandler(this.pb_help_MouseEnter);
            this.pb_help.MouseLeave += new System.EventHandler(this.pb_help_MouseLeave);
            this.pb_help.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_help_MouseMove);
            // 
            // pb_about_tool
            // 
            this.pb_about_tool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_about_tool.BackColor = System.Drawing.Color.Transparent;
            this.pb_about_tool.Location = new System.Drawing.Point(830, 0);
            this.pb_about_tool.Name = "pb_about_tool";
            this.pb_about_tool.Size = new System.Drawing.Size(26, 16);
            this.pb_about_tool.TabIndex = 127;
            this.pb_about_tool.TabStop = false;
            this.toolTip.SetToolTip(this.pb_about_tool, "关于本软件");
            this.pb_about_tool.Click += new System.EventHandler(this.pb_about_tool_Click);
            this.pb_about_tool.MouseEnter += new System.EventHandler(this.pb_about_tool_MouseEnter);
            this.pb_about_tool.MouseLeave += new System.EventHandler(this.pb_about_tool_MouseLeave);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "示范现货订单挂牌排期系统-结算会员版";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // dockPanel_main
            // 
            this.dockPanel_main.ActiveAutoHideContent = null;
            this.dockPanel_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dockPanel_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dockPanel_main.DocumentStyle = DockForm.DocumentStyle.DockingWindow;
            this.dockPanel_main.Location = new System.Drawing.Point(2, 54);
            this.dockPanel_main.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel_main.Name = "dockPanel_main";
            this.dockPanel_main.ShowDocumentIcon = true;
            this.dockPanel_main.Size = new System.Drawing.Size(987, 624);
            this.dockPanel_main.TabIndex = 0;
            this.dockPanel_main.Theme = new PlainTheme();
            // 
            // timer_reconnect
            // 
            this.timer_reconnect.Interval = 1000;
            this.timer_reconnect.Tick += new System.EventHandler(this.timer_reconnect_Tick);
            // 
            // timer_servertime
            // 
            this.timer_servertime.Interval = 1000;
            this.timer_servertime.Tick += new System.EventHandler(this.timer_servertime_Tick);
            // 
            // menu_notify
            // 
            this.menu_notify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_close});
            this.menu_notify.Name = "menu_view";
            this.menu_notify.Size = new System.Drawing.Size(101, 26);
            this.menu_notify.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_notify_ItemClicked);
            // 
            // menuitem_close
            // 
            this.menuitem_close.Name = "menuitem_close";
            this.menuitem_close.Size = new System.Drawing.Size(100, 22);
            this.menuitem_close.Text = "退出";
            // 
            // p_lock
            // 
            this.p_lock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_lock.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_lock.Controls.Add(this.p_lock_picture);
            this.p_lock.Location = new System.Drawing.Point(2, 54);
            this.p_lock.Name = "p_lock";
            this.p_lock.Size = new System.Drawing.Size(987, 624);
            this.p_lock.TabIndex = 122;
            this.p_lock.Visible = false;
            this.p_lock.SizeChanged += new System.EventHandler(this.p_lock_SizeChanged);
            // 
            // p_lock_picture
            // 
            this.p_lock_picture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("p_lock_picture.BackgroundImage")));
            this.p_lock_picture.Controls.Add(this.l_pass_word);
            this.p_lock_picture.Controls.Add(this.b_login);
            this.p_lock_picture.Controls.Add(this.l_notice);
            this.p_lock_picture.Controls.Add(this.l_lock_notice);
            this.p_lock_picture.Controls.Add(this.tb_password);
            this.p_lock_picture.Location = new System.Drawing.Point(43, 48);
            this.p_lock_picture.Name = "p_lock_picture";
            this.p_lock_picture.Size = new System.Drawing.Size(909, 467);
            this.p_lock_picture.TabIndex = 118;
            // 
            // l_pass_word
            // 
            this.l_pass_word.AutoSize = true;
            this.l_pass_word.BackColor = System.Drawing.Color.Transparent;
            this.l_pass_word.ForeColor = System.Drawing.Color.DimGray;
            this.l_pass_word.Location = new System.Drawing.Point(388, 210);
            this.l_pass_word.Name = "l_pass_word";
            this.l_pass_word.Size = new System.Drawing.Size(89, 12);
            this.l_pass_word.TabIndex = 114;
            this.l_pass_word.Text = "请输入登录密码";
            this.l_pass_word.Click += new System.EventHandler(this.l_pass_word_Click);
            // 
            // b_login
            // 
            this.b_login.BackColor = System.Drawing.Color.Transparent;
            this.b_login.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.b_login.FlatAppearance.BorderSize = 0;
            this.b_login.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.b_login.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_login.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.b_login.ForeColor = System.Drawing.Color.DimGray;
            this.b_login.Location = new System.Drawing.Point(408, 256);
            this.b_login.Margin = new System.Windows.Forms.Padding(0);
            this.b_login.Name = "b_login";
            this.b_login.Size = new System.Drawing.Size(122, 48);
            this.b_login.TabIndex = 3;
            this.b_login.Text = "解除锁定";
            this.b_login.UseVisualStyleBackColor = true;
            this.b_login.Click += new System.EventHandler(this.b_login_Click);
            // 
            // l_notice
            // 
            this.l_notice.BackColor = System.Drawing.Color.Transparent;
            this.l_notice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.l_notice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_notice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_notice.Location = new System.Drawing.Point(343, 368);
            this.l_notice.Name = "l_notice";
            this.l_notice.Size = new System.Drawing.Size(268, 22);
            this.l_notice.TabIndex = 117;
            this.l_notice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_lock_notice
            // 
            this.l_lock_notice.AutoSize = true;
            this.l_lock_notice.BackColor = System.Drawing.Color.Transparent;
            this.l_lock_notice.ForeColor = System.Drawing.Color.Maroon;
            this.l_lock_notice.Location = new System.Drawing.Point(608, 210);
            this.l_lock_notice.Name = "l_lock_notice";
            this.l_lock_notice.Size = new System.Drawing.Size(0, 12);
            this.l_lock_notice.TabIndex = 116;
            // 
            // tb_password
            // 
            this.tb_password.BackColor = System.Drawing.Color.LightGray;
            this.tb_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_password.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_password.Location = new System.Drawing.Point(381, 205);
            this.tb_password.MaxLength = 16;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '*';
            this.tb_password.Size = new System.Drawing.Size(205, 23);
            this.tb_password.TabIndex = 2;
            this.tb_password.TextChanged += new System.EventHandler(this.tb_password_TextChanged);
            this.tb_password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_password_KeyPress);
            // 
            // cms_service
            // 
            this.cms_service.Name = "cms_server";
            this.cms_service.Size = new System.Drawing.Size(61, 4);
            this.cms_service.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cms_service_ItemClicked);
            // 
            // tsddb_his_query
            // 
            this.tsddb_his_query.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_his_funds,
            this.tsmi_his_limitorder,
            this.tsmi_his_openorder,
            this.tsmi_his_holdorder,
            this.tsmi_his_closeorder,
            this.tsmi_his_fundsflow,
            this.tsmi_cur_fundsflow,
            this.tsmi_quotecard,
            this.tsmi_contractinfo});
            this.tsddb_his_query.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_his_query.Image")));
            this.tsddb_his_query.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddb_his_query.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.tsddb_his_query.Name = "tsddb_his_query";
            this.tsddb_his_query.Size = new System.Drawing.Size(93, 27);
            this.tsddb_his_query.Text = "历史查询";
            this.tsddb_his_query.ToolTipText = "报表查询";
            this.tsddb_his_query.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddb_his_query_DropDownItemClicked);
            // 
            // tsmi_his_funds
            // 
            this.tsmi_his_funds.Name = "tsmi_his_funds";
            this.tsmi_his_funds.Size = new System.Drawing.Size(152, 22);
            this.tsmi_his_funds.Tag = "Funds_His_Form";
            this.tsmi_his_funds.Text = "历史资金";
            // 
            // tsmi_his_limitorder
            // 
            this.tsmi_his_limitorder.Name = "tsmi_his_limitorder";
            this.tsmi_his_limitorder.Size = new System.Drawing.Size(152, 22);
            this.tsmi_his_limitorder.Tag = "LimitOrder_His_Form";
            this.tsmi_his_limitorder.Text = "历史委托单";
            // 
            // tsmi_his_openorder
            // 
            this.tsmi_his_openorder.Name = "tsmi_his_openorder";
            this.tsmi_his_openorder.Size = new System.Drawing.Size(152, 22);
            this.tsmi_his_openorder.Tag = "OpenOrder_His_Form";
            this.tsmi_his_openorder.Text = "历史订立单";
            // 
            // tsmi_his_holdorder
            // 
            this.tsmi_his_holdorder.Name = "tsmi_his_holdorder";
            this.tsmi_his_holdorder.Size = new System.Drawing.Size(152, 22);
            this.tsmi_his_holdorder.Tag = "HoldOrder_His_Form";
            this.tsmi_his_holdorder.Text = "历史持货单";
            // 
            // tsmi_his_closeorder
            // 
            this.tsmi_his_closeorder.Name = "tsmi_his_closeorder";
            this.tsmi_his_closeorder.Size = new System.Drawing.Size(152, 22);
            this.tsmi_his_closeorder.Tag = "CloseOrder_His_Form";
            this.tsmi_his_closeorder.Text = "历史调期单";
            // 
            // tsmi_his_fundsflow
            // 
            this.tsmi_his_fundsflow.Name = "tsmi_his_fundsflow";
            this.tsmi_his_fundsflow.Size = new System.Drawing.Size(152, 22);
            this.tsmi_his_fundsflow.Tag = "FundsFlow_His_Form";
            this.tsmi_his_fundsflow.Text = "历史资金流水";
            // 
            // tsmi_cur_fundsflow
            // 
            this.tsmi_cur_fundsflow.Name = "tsmi_cur_fundsflow";
            this.tsmi_cur_fundsflow.Size = new System.Drawing.Size(152, 22);
            this.tsmi_cur_fundsflow.Tag = "FundsFlowForm";
            this.tsmi_cur_fundsflow.Text = "当前资金流水";
            // 
            // tsmi_quotecard
            // 
            this.tsmi_quotecard.Name = "tsmi_quotecard";
            this.tsmi_quotecard.Size = new System.Drawing.Size(152, 22);
            this.tsmi_quotecard.Tag = "QuoteCardForm";
            this.tsmi_quotecard.Text = "报价牌";
            // 
            // tsmi_contractinfo
            // 
            this.tsmi_contractinfo.Name = "tsmi_contractinfo";
            this.tsmi_contractinfo.Size = new System.Drawing.Size(152, 22);
            this.tsmi_contractinfo.Tag = "ContractInfoForm";
            this.tsmi_contractinfo.Text = "商品信息";
            // 
            // tsb_summary_report
            // 
            this.tsb_summary_report.Image = ((System.Drawing.Image)(resources.GetObject("tsb_summary_report.Image")));
            this.tsb_summary_report.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_summary_report.Name = "tsb_summary_report";
            this.tsb_summary_report.Size = new System.Drawing.Size(84, 27);
            this.tsb_summary_report.Tag = "SummaryReport_Form";
            this.tsb_summary_report.Text = "汇总报表";
            this.tsb_summary_report.ToolTipText = "汇总报表";
            // 
            // tsb_bulletin
            // 
            this.tsb_bulletin.Image = ((System.Drawing.Image)(resources.GetObject("tsb_bulletin.Image")));
            this.tsb_bulletin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_bulletin.Name = "tsb_bulletin";
            this.tsb_bulletin.Size = new System.Drawing.Size(60, 27);
            this.tsb_bulletin.Tag = "";
            this.tsb_bulletin.Text = "公告";
            // 
            // tsb_modify_pw
            // 
            this.tsb_modify_pw.Image = ((System.Drawing.Image)(resources.GetObject("tsb_modify_pw.Image")));
            this.tsb_modify_pw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_modify_pw.Name = "tsb_modify_pw";
            this.tsb_modify_pw.Size = new System.Drawing.Size(84, 27);
            this.tsb_modify_pw.Tag = "";
            this.tsb_modify_pw.Text = "修改密码";
            // 
            // tsb_moneyinout
            // 
            this.tsb_moneyinout.Name = "tsb_moneyinout";
            this.tsb_moneyinout.Size = new System.Drawing.Size(60, 27);
            this.tsb_moneyinout.Tag = "";
            this.tsb_moneyinout.Text = "出入金";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 30);
            // 
            // tsb_calc
            // 
            this.tsb_calc.Image = ((System.Drawing.Image)(resources.GetObject("tsb_calc.Image")));
            this.tsb_calc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_calc.Name = "tsb_calc";
            this.tsb_calc.Size = new System.Drawing.Size(72, 27);
            this.tsb_calc.Tag = "";
            this.tsb_calc.Text = "计算器";
            // 
            // tsddb_layout
            // 
            this.tsddb_layout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_layout_default,
            this.tsmi_layout_save});
            this.tsddb_layout.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_layout.Image")));
            this.tsddb_layout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddb_layout.Name = "tsddb_layout";
            this.tsddb_layout.Size = new System.Drawing.Size(93, 27);
            this.tsddb_layout.Text = "布局设置";
            this.tsddb_layout.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddb_layout_DropDownItemClicked);
            // 
            // tsmi_layout_default
            // 
            this.tsmi_layout_default.Name = "tsmi_layout_default";
            this.tsmi_layout_default.Size = new System.Drawing.Size(152, 22);
            this.tsmi_layout_default.Text = "恢复默认布局";
            // 
            // tsmi_layout_save
            // 
            this.tsmi_layout_save.Name = "tsmi_layout_save";
            this.tsmi_layout_save.Size = new System.Drawing.Size(152, 22);
            this.tsmi_layout_save.Text = "保存当前布局";
            // 
            // tsb_lock
            // 
            this.tsb_lock.Image = ((System.Drawing.Image)(resources.GetObject("tsb_lock.Image")));
            this.tsb_lock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_lock.Name = "tsb_lock";
            this.tsb_lock.Size = new System.Drawing.Size(60, 27);
            this.tsb_lock.Tag = "";
            this.tsb_lock.Text = "锁定";
            // 
            // tsb_about
            // 
            this.tsb_about.Image = ((System.Drawing.Image)(resources.GetObject("tsb_about.Image")));
            this.tsb_about.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_about.Name = "tsb_about";
            this.tsb_about.Size = new System.Drawing.Size(84, 27);
            this.tsb_about.Tag = "";
            this.tsb_about.Text = "联系我们";
            this.tsb_about.Visible = false;
            // 
            // tsb_systemsetting
            // 
            this.tsb_systemsetting.Image = ((System.Drawing.Image)(resources.GetObject("tsb_systemsetting.Image")));
            this.tsb_systemsetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_systemsetting.Name = "tsb_systemsetting";
            this.tsb_systemsetting.Size = new System.Drawing.Size(84, 27);
            this.tsb_systemsetting.Tag = "";
            this.tsb_systemsetting.Text = "系统设置";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // tsb_login_out
            // 
            this.tsb_login_out.Image = ((System.Drawing.Image)(resources.GetObject("tsb_login_out.Image")));
            this.tsb_login_out.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_login_out.Name = "tsb_login_out";
            this.tsb_login_out.Size = new System.Drawing.Size(60, 27);
            this.tsb_login_out.Tag = "";
            this.tsb_login_out.Text = "退出";
            // 
            // toolStrip_tool
            // 
            this.toolStrip_tool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip_tool.AutoSize = false;
            this.toolStrip_tool.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip_tool.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_tool.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip_tool.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip_tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_tool.ImageScalingSize = new System.Drawing.Size(27, 25);
            this.toolStrip_tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddb_his_query,
            this.tsddb_goods,
            this.tsb_summary_report,
            this.tsb_bulletin,
            this.tsb_modify_pw,
            this.tsb_moneyinout,
            this.toolStripSeparator2,
            this.tsb_calc,
            this.tsddb_layout,
            this.tsb_lock,
            this.tsb_about,
            this.tsb_systemsetting,
            this.toolStripSeparator3,
            this.tsb_login_out});
            this.toolStrip_tool.Location = new System.Drawing.Point(-1, 24);
            this.toolStrip_tool.Name = "toolStrip_tool";
            this.toolStrip_tool.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip_tool.Size = new System.Drawing.Size(993, 30);
            this.toolStrip_tool.TabIndex = 3;
            this.toolStrip_tool.Text = "tool";
            this.toolStrip_tool.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_tool_ItemClicked);
            this.toolStrip_tool.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip_tool_Paint);
            this.toolStrip_tool.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStrip_tool_MouseDown);
            // 
            // tsddb_goods
            // 
            this.tsddb_goods.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_warehousereceipt,
            this.tsmi_warehousereceipt_deliver,
            this.tsmi_warehousereceipt_cancle_deliver,
            this.tsmi_warehousereceipt_flow});
            this.tsddb_goods.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_goods.Image")));
            this.tsddb_goods.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddb_goods.Name = "tsddb_goods";
            this.tsddb_goods.Size = new System.Drawing.Size(93, 27);
            this.tsddb_goods.Text = "仓单管理";
            this.tsddb_goods.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsddb_goods_DropDownItemClicked);
            // 
            // tsmi_warehousereceipt
            // 
            this.tsmi_warehousereceipt.Name = "tsmi_warehousereceipt";
            this.tsmi_warehousereceipt.Size = new System.Drawing.Size(166, 22);
            this.tsmi_warehousereceipt.Tag = "WarehouseReceiptForm";
            this.tsmi_warehousereceipt.Text = "仓单查询";
            // 
            // tsmi_warehousereceipt_deliver
            // 
            this.tsmi_warehousereceipt_deliver.Name = "tsmi_warehousereceipt_deliver";
            this.tsmi_warehousereceipt_deliver.Size = new System.Drawing.Size(166, 22);
            this.tsmi_warehousereceipt_deliver.Tag = "WarehouseReceiptOutStorageForm";
            this.tsmi_warehousereceipt_deliver.Text = "提货单查询";
            // 
            // tsmi_warehousereceipt_cancle_deliver
            // 
            this.tsmi_warehousereceipt_cancle_deliver.Name = "tsmi_warehousereceipt_cancle_deliver";
            this.tsmi_warehousereceipt_cancle_deliver.Size = new System.Drawing.Size(166, 22);
            this.tsmi_warehousereceipt_cancle_deliver.Tag = "WarehouseReceiptOutStorageCancleForm";
            this.tsmi_warehousereceipt_cancle_deliver.Text = "已注销提货单查询";
            // 
            // tsmi_warehousereceipt_flow
            // 
            this.tsmi_warehousereceipt_flow.Name = "tsmi_warehousereceipt_flow";
            this.tsmi_warehousereceipt_flow.Size = new System.Drawing.Size(166, 22);
            this.tsmi_warehousereceipt_flow.Tag = "WarehouseReceiptFlowForm";
            this.tsmi_warehousereceipt_flow.Text = "仓单流水查询";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(991, 700);
            this.Controls.Add(this.pb_about_tool);
            this.Controls.Add(this.p_lock);
            this.Controls.Add(this.pb_help);
            this.Controls.Add(this.toolStrip_tool);
            this.Controls.Add(this.panel_status);
            this.Controls.Add(this.dockPanel_main);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(991, 700);
            this.Name = "MainForm";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示范现货订单挂牌排期系统-结算会员版";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.dockPanel_main, 0);
            this.Controls.SetChildIndex(this.panel_status, 0);
            this.Controls.SetChildIndex(this.toolStrip_tool, 0);
            this.Controls.SetChildIndex(this.pb_help, 0);
            this.Controls.SetChildIndex(this.p_lock, 0);
            this.Controls.SetChildIndex(this.pb_about_tool, 0);
            this.ts_status.ResumeLayout(false);
            this.ts_status.PerformLayout();
            this.panel_status.ResumeLayout(false);
            this.panel_status.PerformLayout();
            this.ts_status1.ResumeLayout(false);
            this.ts_status1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_about_tool)).EndInit();
            this.menu_notify.ResumeLayout(false);
            this.p_lock.ResumeLayout(false);
            this.p_lock_picture.ResumeLayout(false);
            this.p_lock_picture.PerformLayout();
            this.toolStrip_tool.ResumeLayout(false);
            this.toolStrip_tool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Left part of the status bar: account name, current balance, floating P/L and risk value.
        /// </summary>
        private System.Windows.Forms.ToolStrip ts_status;
        private System.Windows.Forms.ToolStripLabel tsl_name;
        private System.Windows.Forms.ToolStripLabel tsl_name_value;
        private System.Windows.Forms.ToolStripSeparator tss_3;
        /// <summary>
        /// One-shot reveal timer, started by Load after a successful login.
        /// </summary>
        private System.Windows.Forms.Timer timer_show;
        private System.Windows.Forms.Panel panel_status;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Tray icon; its context menu is attached only after a successful login.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolStrip ts_status1;
        private System.Windows.Forms.ToolStripLabel tsl_time;
        private System.Windows.Forms.ToolStripLabel tsl_servicetime_value;
        private System.Windows.Forms.ToolStripSeparator tss_5;
        /// <summary>
        /// Hosts every docked form; layouts are loaded into it and saved from it.
        /// </summary>
        private DockForm.DockPanel dockPanel_main;
        /// <summary>
        /// Its interval starts at 1000 ms, is randomised on each tick and goes back to 1000 ms when
        /// the connection opens.
        /// </summary>
        private System.Windows.Forms.Timer timer_reconnect;
        /// <summary>
        /// Ticks every second from Load until FormClosing stops it.
        /// </summary>
        private System.Windows.Forms.Timer timer_servertime;
        private System.Windows.Forms.ContextMenuStrip menu_notify;
        private System.Windows.Forms.ToolStripMenuItem menuitem_close;
        private System.Windows.Forms.PictureBox pb_help;
        /// <summary>
        /// Lock overlay, visible only while the app is locked.
        /// </summary>
        private System.Windows.Forms.Panel p_lock;
        private System.Windows.Forms.Panel p_lock_picture;
        private System.Windows.Forms.Label l_pass_word;
        private System.Windows.Forms.Button b_login;
        private System.Windows.Forms.Label l_notice;
        private System.Windows.Forms.Label l_lock_notice;
        /// <summary>
        /// Unlock password input, limited to 16 characters and masked with *.
        /// </summary>
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.ToolStripSeparator tss_2;
        private System.Windows.Forms.ToolStripButton tsb_noticemsg_info;
        /// <summary>
        /// Shows the connected or greyed icon, and a click opens the line menu.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsb_connect_info;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsl_curbalance;
        private System.Windows.Forms.ToolStripLabel tsl_curbalance_value;
        private System.Windows.Forms.ToolStripLabel tsl_risk;
        /// <summary>
        /// Its background colour shows the risk band set by UpdateFundsInfo.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel tsl_risk_value;
        private System.Windows.Forms.ToolStripLabel tsl_marketstatus;
        private System.Windows.Forms.ToolStripSeparator tss_4;
        /// <summary>
        /// Line selection menu, filled with one item per link by InitServiceInfo.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cms_service;
        private System.Windows.Forms.PictureBox pb_about_tool;
        private System.Windows.Forms.ToolStripLabel tsl_floatpl;
        private System.Windows.Forms.ToolStripLabel tsl_floatpl_value;
        private System.Windows.Forms.ToolStripDropDownButton tsddb_his_query;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_funds;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_limitorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_openorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_holdorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_closeorder;
        private System.Windows.Forms.ToolStripMenuItem tsmi_his_fundsflow;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cur_fundsflow;
        private System.Windows.Forms.ToolStripMenuItem tsmi_quotecard;
        private System.Windows.Forms.ToolStripMenuItem tsmi_contractinfo;
        private System.Windows.Forms.ToolStripButton tsb_summary_report;
        /// <summary>
        /// Its image switches to an animated one when a new bulletin or news item arrives, and back
        /// when it is clicked.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsb_bulletin;
        private System.Windows.Forms.ToolStripButton tsb_modify_pw;
        private System.Windows.Forms.ToolStripButton tsb_moneyinout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsb_calc;
        private System.Windows.Forms.ToolStripDropDownButton tsddb_layout;
        private System.Windows.Forms.ToolStripMenuItem tsmi_layout_default;
        private System.Windows.Forms.ToolStripMenuItem tsmi_layout_save;
        private System.Windows.Forms.ToolStripButton tsb_lock;
        private System.Windows.Forms.ToolStripButton tsb_about;
        private System.Windows.Forms.ToolStripButton tsb_systemsetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsb_login_out;
        private System.Windows.Forms.ToolStrip toolStrip_tool;
        /// <summary>
        /// Warehouse-receipt dropdown, handled by tsddb_goods_DropDownItemClicked.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton tsddb_goods;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt_deliver;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt_cancle_deliver;
        private System.Windows.Forms.ToolStripMenuItem tsmi_warehousereceipt_flow;
        #endregion
        
    }
}

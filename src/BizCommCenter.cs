// 说明:MemberClient 的客户端业务与公共服务器通信中心

namespace MemberClient
{
    using HolyskyComm.library;
    using HolyskyComm.message;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using WebSocket4Net;

    /// <summary>
    /// 业务与公共服务器通信中心
    /// </summary>
    public class BizCommCenter : IDisposable
    {
        #region 成员变量

        /// <summary>
        /// 客户端要求接收特殊消息IDs
        /// </summary>
        private static readonly List<int> m_oSpecialMessageLst = new List<int>()
        {
            11003,//账户入金
            11004,//账户出金
            11005,//入金调整
            11006//出金调整
        };

        /// <summary>
        /// 分会员优先消息
        /// </summary>
        private static readonly List<int> m_oPriorityMessageLst = new List<int>()
        {
            12201,//同步数据
            12204//撤单
        };

        /// <summary>
        /// 互通消息服务器
        /// </summary>
        private HSMessageClient m_oMessageClient;

        /// <summary>
        /// 请求列表
        /// </summary>
        private MessageArrayList m_oQueryList = new MessageArrayList();

        /// <summary>
        /// 特殊消息列表
        /// </summary>
        private SpecialMessageArrayList m_oQuerySpecialList = new SpecialMessageArrayList();

        /// <summary>
        /// 响应列表
        /// </summary>
        private MessageArrayList m_oResponseList = new MessageArrayList();

        /// <summary>
        /// 优先响应列表
        /// </summary>
        private MessageArrayList m_oPriorityResponseList = new MessageArrayList();

        /// <summary>
        /// 响应处理标志
        /// </summary>
        private bool m_bDealBizQueryRespFlag = true;

        /// <summary>
        /// 最近一次请求心跳的时间
        /// </summary>
        private DateTime m_dtActiveRequestTime = DateTime.Now;

        /// <summary>
        /// 请求心跳标志
        /// </summary>
        private bool m_bReqHeartFlag = true;

        /// <summary>
        /// 特殊消息循环标志
        /// </summary>
        private bool m_bSpecialMessageFlag = true;

        #endregion 成员变量

        #region 构造函数 初始化 ITransactionClient

        /// <summary>
        /// 构造函数
        /// </summary>
        public BizCommCenter()
        {
            //初始化
            ServiceIdentity = this.ToString();
            // The message client is named with ServiceIdentity. Since ToString is not overridden
            // here, it returns the type's full name, "MemberClient.BizCommCenter". BroadMsg and
            // RefreshDataByDealErrMsg stamp outgoing broadcasts with this same value as Sender.
            m_oMessageClient = new HSMessageClient();
            m_oMessageClient.Identity = ServiceIdentity;
            m_oMessageClient.ServiceSite = HSMessageServer.ServerSite;
            // The handler is attached before InitData loads the dictionaries and before the worker
            // loops are queued. Every request from other parts of the client enters this class
            // through Message_MessageReceived.
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
            // InitData fills shared GlobalInfo tables, loads the system and custom settings, and
            // sets the process-wide HTTP options. The handlers and response loops read these when
            // they build requests and replies.
            InitData();

            //请求响应线程
            WaitCallback oStateResponse = new WaitCallback(DealBizQuery_Response);
            // The normal response loop polls m_oResponseList about once per millisecond for as
            // long as m_bDealBizQueryRespFlag is true. It keeps a thread-pool thread busy for the
            // whole life of the object.
            ThreadPool.QueueUserWorkItem(oStateResponse);
            //优先请求响应线程
            WaitCallback oStatePriorityResponse = new WaitCallback(DealBizQuery_PriorityResponse);
            // A second loop drains m_oPriorityResponseList. Replies to 12201 and 12204 therefore
            // do not wait behind the normal queue, because the two lists are consumed
            // independently.
            ThreadPool.QueueUserWorkItem(oStatePriorityResponse);
            //请求心跳
            WaitCallback oStateReqHeart = new WaitCallback(ReqHeartMethd);
            // The heartbeat loop posts a keep-alive only when the user is logged in and no trade
            // request has been sent for 30 seconds. MsgRequest pushes that deadline back on each
            // request.
            ThreadPool.QueueUserWorkItem(oStateReqHeart);
            //请求特殊消息
            WaitCallback oStateReqSMessage = new WaitCallback(SpecialMessageIdHandler);
            // The special-message loop handles queued 11003–11006 requests one at a time. It paces
            // itself with GlobalInfo.g_bSpecialMessageInterval plus one extra second per pass.
            ThreadPool.QueueUserWorkItem(oStateReqSMessage);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Clearing this flag ends the heartbeat loop at its next check. That check can be up
            // to about 31 seconds away if the loop is in its post-heartbeat sleep.
            m_bReqHeartFlag = false;
            // This flag ends the special-message loop after its current pass. A message already
            // dequeued is still sent to the server first.
            m_bSpecialMessageFlag = false;
            if (m_oMessageClient != null)
            {
                // The message client is disposed last, after both loop flags are cleared, so
                // neither loop starts a new pass expecting a live client.
                m_oMessageClient.Dispose();
            }
        }

        #endregion 构造函数 初始化 ITransactionClient

        #region 属性

        /// <summary>
        /// 服务身份标识
        /// </summary>
        public string ServiceIdentity { get; set; }

        #endregion 属性

        #region 初始化数据

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //表格控件布局图标
            GlobalInfo.g_iconGridViewLayOut = Program.g_Picture.GetIcon("fico_gridlayout");
            //表格控件复选框提示图标
            GlobalInfo.g_pngGridViewCheck = Program.g_Picture.GetPNG("status_check");
            // The grid check and uncheck images are cached once in GlobalInfo so that grids do not
            // reload them from Program.g_Picture.
            GlobalInfo.g_pngGridViewUnCheck = Program.g_Picture.GetPNG("status_uncheck");
            //更改HTTP连接上限
            ServicePointManager.DefaultConnectionLimit = 512;
            // This callback is set on ServicePointManager, so it applies to every HttpWebRequest
            // in the process, not only the trade server. The connection limit set just above
            // raises the per-host cap on simultaneous HTTP connections to 512.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            #region 数据字典

            // Order operation types, keyed 1–6, map codes in server data to display text. For
            // example, 2 shows as 代客下单 and 5 as 系统强平.
            GlobalInfo.dir_OrderOperateType.Add(1, "用户下单");
            GlobalInfo.dir_OrderOperateType.Add(2, "代客下单");
            GlobalInfo.dir_OrderOperateType.Add(3, "系统下单");
            GlobalInfo.dir_OrderOperateType.Add(4, "挂牌成交");
            GlobalInfo.dir_OrderOperateType.Add(5, "系统强平");
            GlobalInfo.dir_OrderOperateType.Add(6, "手工强平");

            // The market status codes run from 1 (开市准备中) through 10 (结算完成) in the order of a
            // trading day.
            GlobalInfo.dir_MarketStatusType.Add(1, "开市准备中");
            GlobalInfo.dir_MarketStatusType.Add(2, "开市准备完成");
            GlobalInfo.dir_MarketStatusType.Add(3, "集合竞价中");
            GlobalInfo.dir_MarketStatusType.Add(4, "集合竞价完成");
            GlobalInfo.dir_MarketStatusType.Add(5, "交易中");
            GlobalInfo.dir_MarketStatusType.Add(6, "节间休息");
            GlobalInfo.dir_MarketStatusType.Add(7, "暂停交易");
            GlobalInfo.dir_MarketStatusType.Add(8, "闭市中");
            GlobalInfo.dir_MarketStatusType.Add(9, "结算中");
            GlobalInfo.dir_MarketStatusType.Add(10, "结算完成");

            // Margin, charge and deferred-fee types share one scheme: 1 means a fixed amount and 2
            // means a ratio.
            GlobalInfo.dir_MarginType.Add(1, "按固定值");
            GlobalInfo.dir_MarginType.Add(2, "按比例值");

            GlobalInfo.dir_ChargeType.Add(1, "按固定值");
            GlobalInfo.dir_ChargeType.Add(2, "按比例值");

            GlobalInfo.dir_DeferredType.Add(1, "按固定值");
            GlobalInfo.dir_DeferredType.Add(2, "按比例值");

            // Direction codes: 1 is buy and 2 is sell.
            GlobalInfo.dir_BSType.Add(1, "买入");
            GlobalInfo.dir_BSType.Add(2, "卖出");

            // Account status 0 is an explicit "unknown" entry, so a zero code from the server
            // still finds a label.
            GlobalInfo.dir_AccountStatus.Add(0, "未知状态");
            GlobalInfo.dir_AccountStatus.Add(1, "已签约");
            GlobalInfo.dir_AccountStatus.Add(2, "已销户");
            GlobalInfo.dir_AccountStatus.Add(3, "已冻结");
            GlobalInfo.dir_AccountStatus.Add(4, "已开户");
            GlobalInfo.dir_AccountStatus.Add(5, "正常");

            // The funds-flow codes are not contiguous. After 20 the next keys are 31 and 32, so a
            // lookup of 21–30 finds no entry.
            GlobalInfo.dir_FundsFlowType.Add(1, "入金");
            GlobalInfo.dir_FundsFlowType.Add(2, "入金调整");
            GlobalInfo.dir_FundsFlowType.Add(3, "出金");
            GlobalInfo.dir_FundsFlowType.Add(4, "出金调整");
            GlobalInfo.dir_FundsFlowType.Add(5, "手续费");
            GlobalInfo.dir_FundsFlowType.Add(6, "调期盈亏");
            GlobalInfo.dir_FundsFlowType.Add(7, "结算盈亏");
            GlobalInfo.dir_FundsFlowType.Add(8, "调期费");
            GlobalInfo.dir_FundsFlowType.Add(9, "收客户手续费");
            GlobalInfo.dir_FundsFlowType.Add(10, "返经纪会员手续费");
            GlobalInfo.dir_FundsFlowType.Add(11, "收取客户调期费");
            GlobalInfo.dir_FundsFlowType.Add(12, "返经纪会员调期费");
            GlobalInfo.dir_FundsFlowType.Add(13, "入金冲正");
            GlobalInfo.dir_FundsFlowType.Add(14, "出金冲正");
            GlobalInfo.dir_FundsFlowType.Add(15, "利息");
            GlobalInfo.dir_FundsFlowType.Add(16, "印花税");
            GlobalInfo.dir_FundsFlowType.Add(17, "穿仓补正");
            GlobalInfo.dir_FundsFlowType.Add(18, "授信金调整");
            GlobalInfo.dir_FundsFlowType.Add(19, "入库费");
            GlobalInfo.dir_FundsFlowType.Add(20, "出库费");
            GlobalInfo.dir_FundsFlowType.Add(31, "返机构手续费");
            GlobalInfo.dir_FundsFlowType.Add(32, "返机构调期费");

            // The unit keys are strings made from chars; '1'.ToString() yields "1". These keys
            // must be looked up as strings, unlike the int-keyed tables around them.
            GlobalInfo.dir_QTunit.Add('1'.ToString(), "人民币/克");
            GlobalInfo.dir_QTunit.Add('2'.ToString(), "人民币/千克");
            GlobalInfo.dir_QTunit.Add('3'.ToString(), "人民币/吨");
            GlobalInfo.dir_QTunit.Add('4'.ToString(), "美元/盎司");

            // Limit-order states: 4 is partly filled, and 5 is partly filled with the rest
            // cancelled.
            GlobalInfo.dir_LimitOrderStatus.Add(1, "已委托");
            GlobalInfo.dir_LimitOrderStatus.Add(2, "全部成交");
            GlobalInfo.dir_LimitOrderStatus.Add(3, "已撤单");
            GlobalInfo.dir_LimitOrderStatus.Add(4, "部分成交");
            GlobalInfo.dir_LimitOrderStatus.Add(5, "部成部撤");

            GlobalInfo.dir_LimitOrderCloseType.Add(1, "按单据调期");
            GlobalInfo.dir_LimitOrderCloseType.Add(2, "按数量调期");

            // Open/close flag 2 (调期) is the same value BroadMsg tests in a request's opencloseflag
            // before it broadcasts a real-time market refresh.
            GlobalInfo.dir_OpenCloseType.Add(1, "订立");
            GlobalInfo.dir_OpenCloseType.Add(2, "调期");

            // Quote types 3 and 8 both show 双开, and 4 and 9 both show 双平. The display text alone
            // cannot tell those codes apart.
            GlobalInfo.dir_QuoteType.Add(1, "多开");
            GlobalInfo.dir_QuoteType.Add(2, "空平");
            GlobalInfo.dir_QuoteType.Add(3, "双开");
            GlobalInfo.dir_QuoteType.Add(4, "双平");
            GlobalInfo.dir_QuoteType.Add(5, "多换");
            GlobalInfo.dir_QuoteType.Add(6, "空开");
            GlobalInfo.dir_QuoteType.Add(7, "多平");
            GlobalInfo.dir_QuoteType.Add(8, "双开");
            GlobalInfo.dir_QuoteType.Add(9, "双平");
            GlobalInfo.dir_QuoteType.Add(10, "空换");

            // The warehouse receipt flow table has a -1 entry meaning "all", for filter lists
            // rather than for a real flow type.
            GlobalInfo.dir_WarehouseReceiptFlow.Add(-1, "全部");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(1, "入库");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(2, "出库");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(3, "注销");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(4, "拆分");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(5, "合并");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(6, "协议买入");
            GlobalInfo.dir_WarehouseReceiptFlow.Add(7, "协议卖出");

            // Delivery status also uses -1 as the "all" filter entry. The real states run from 1
            // to 7.
            GlobalInfo.dir_DeliveryStatus.Add(-1, "全部");
            GlobalInfo.dir_DeliveryStatus.Add(1, "提货待审核");
            GlobalInfo.dir_DeliveryStatus.Add(2, "提货审核通过");
            GlobalInfo.dir_DeliveryStatus.Add(3, "提货单作废");
            GlobalInfo.dir_DeliveryStatus.Add(4, "出库待审核");
            GlobalInfo.dir_DeliveryStatus.Add(5, "已提货");
            GlobalInfo.dir_DeliveryStatus.Add(6, "出库单作废");
            GlobalInfo.dir_DeliveryStatus.Add(7, "待提货");

            // Certificate types are added out of key order (1, 3, 4, 2, 5). dir_PapersType below
            // holds the same five labels in yet another order.
            GlobalInfo.dir_Certtype.Add(1, "机构代码");
            GlobalInfo.dir_Certtype.Add(3, "身份证");
            GlobalInfo.dir_Certtype.Add(4, "护照");
            GlobalInfo.dir_Certtype.Add(2, "营业执照");
            GlobalInfo.dir_Certtype.Add(5, "其他");

            // Only one trader limit type, 0 for listed trading, is defined.
            GlobalInfo.dir_TraderLimiteType.Add(0, "挂牌交易");

            // These are the three warning kinds for restricted or forced-rollover positions.
            GlobalInfo.dir_ZanCanType.Add(1, "受限提示");
            GlobalInfo.dir_ZanCanType.Add(2, "将强制调期提示");
            GlobalInfo.dir_ZanCanType.Add(3, "强制调期提示");

            // The warning tables use string keys built from ints, e.g. 1.ToString() gives "1".
            // Settings stored as text can therefore be matched directly.
            GlobalInfo.g_dirWarnType.Add(1.ToString(), "行情预警");
            GlobalInfo.g_dirWarnType.Add(2.ToString(), "资金预警");

            // Quote warnings compare the latest price against a target: 1 means greater than, 2
            // equal, 3 less than.
            GlobalInfo.g_dirQuoteWarnCondition.Add(1.ToString(), "最新价 >");
            GlobalInfo.g_dirQuoteWarnCondition.Add(2.ToString(), "最新价 =");
            GlobalInfo.g_dirQuoteWarnCondition.Add(3.ToString(), "最新价 <");

            // Funds warnings use the same 1/2/3 condition codes as quote warnings, but the text
            // shows only the operator.
            GlobalInfo.g_dirFundsWarnCondition.Add(1.ToString(), ">");
            GlobalInfo.g_dirFundsWarnCondition.Add(2.ToString(), "=");
            GlobalInfo.g_dirFundsWarnCondition.Add(3.ToString(), "<");

            // Funds warning items start at key 2. There is no item 1 in this table.
            GlobalInfo.g_dirFundsWarnItem.Add(2.ToString(), "当前资产");
            GlobalInfo.g_dirFundsWarnItem.Add(3.ToString(), "可用履约资金");
            GlobalInfo.g_dirFundsWarnItem.Add(4.ToString(), "浮动盈亏");

            // Warning intervals are keyed by their length in seconds. For example, "600" shows as
            // 10分钟 because 600 / 60 = 10 minutes, and "3600" shows as 60分钟.
            GlobalInfo.g_dirWarnLimitTime.Add(10.ToString(), "10秒");
            GlobalInfo.g_dirWarnLimitTime.Add(30.ToString(), "30秒");
            GlobalInfo.g_dirWarnLimitTime.Add(60.ToString(), "60秒");
            GlobalInfo.g_dirWarnLimitTime.Add(600.ToString(), "10分钟");
            GlobalInfo.g_dirWarnLimitTime.Add(1800.ToString(), "30分钟");
            GlobalInfo.g_dirWarnLimitTime.Add(3600.ToString(), "60分钟");

            // Warning delivery is 1 for a popup window and 2 for a sound.
            GlobalInfo.g_dirWarnWay.Add(1.ToString(), "窗口提示");
            GlobalInfo.g_dirWarnWay.Add(2.ToString(), "声音提示");

            // Warning status is 1 for enabled and 2 for disabled.
            GlobalInfo.g_dirWarnStatus.Add(1.ToString(), "启用");
            GlobalInfo.g_dirWarnStatus.Add(2.ToString(), "关闭");

            // dir_PapersType repeats the certificate-type labels under the same keys as
            // dir_Certtype.
            GlobalInfo.dir_PapersType.Add(3, "身份证");
            GlobalInfo.dir_PapersType.Add(1, "机构代码");
            GlobalInfo.dir_PapersType.Add(2, "营业执照");
            GlobalInfo.dir_PapersType.Add(4, "护照");
            GlobalInfo.dir_PapersType.Add(5, "其他");
            #endregion 数据字典

            //读取系统参数
            MySystemXml.Instance().LoadSystem();

            #region 设置使用系统本机IE代理

            // The proxy step reads GlobalInfo.g_bIsOpenAgent only after LoadSystem has run. The
            // flag is cleared to null first, so a disabled proxy setting leaves no stale proxy
            // behind.
            try
            {
                GlobalInfo.g_oWebProxy = null;
                if (GlobalInfo.g_bIsOpenAgent)
                {
                    // When enabled, the system (IE) proxy is used with the logged-on user's
                    // default network credentials.
                    GlobalInfo.g_oWebProxy = WebRequest.GetSystemWebProxy();
                    GlobalInfo.g_oWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
            }
            catch
            {
                // Any failure while reading the system proxy falls back to a direct connection
                // with no proxy.
                GlobalInfo.g_oWebProxy = null;
            }

            #endregion 设置使用系统本机IE代理

            //读取用户自定义设置
            MyCustomXml.Instance().LoadCustom();

            #region 获取系统中具有微软雅黑字体

            try
            {
                // If the 微软雅黑 family is not installed, the Font constructor substitutes another
                // family instead of failing. The Name check that follows detects this
                // substitution.
                GlobalInfo.g_fSystemCustomFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point);
                if (!GlobalInfo.g_fSystemCustomFont.Name.Equals("微软雅黑"))
                {
                    // A substituted font is replaced by the system default, so the UI never shows
                    // an unintended fallback face.
                    GlobalInfo.g_fSystemCustomFont = SystemFonts.DefaultFont;
                }
            }
            catch
            {
                // If building the font throws, the same system-default fallback is used.
                GlobalInfo.g_fSystemCustomFont = SystemFonts.DefaultFont;
            }
            #endregion 获取系统中具有微软雅黑字体
        }

        /// <summary>
        /// 用于实现对SSL参数验证的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            //仅接受验证无误的证书
            return errors == SslPolicyErrors.None;
        }

        #endregion 初始化数据

        #region 接收消息事件

        /// <summary>
        /// 接收消息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // The whole handler is wrapped in this try, so a bad or mistyped message is only
            // logged and the event source never sees an exception.
            try
            {
                // Every message carries an HSMessageStruct in its Annex, and MsgType decides the
                // path. A Reply clears a pending entry. A Request is dispatched. Other types are
                // ignored.
                HSMessageStruct msgStruct = (HSMessageStruct)e.Message.Annex;
                if (msgStruct != null)
                {
                    if (msgStruct.MsgType == enHSMessageType.Reply)
                    {
                        // A Reply removes the pending entry that carries the same MsgId and
                        // MsgQuantity with ePosting status from m_oQueryList.
                        string strSign = string.Format(GlobalInfo.g_MsgFormat, msgStruct.MsgId, (int)enRequestStatus.ePosting, msgStruct.MsgQuantity);
                        m_oQueryList.RemoveLock(strSign);
                        return;
                    }
                    else if (msgStruct.MsgType == enHSMessageType.Request)
                    {
                        // While the session is marked as failed, every incoming request is dropped
                        // without any reply to its sender.
                        if (GlobalInfo.m_bIsSessionFailure)
                        {
                            return;
                        }

                        // Requests 11003–11006 go to the special queue instead of being sent at
                        // once. The key combines MsgId and Sender, so a second request of the same
                        // kind from the same sender is dropped while the first is still queued.
                        if (m_oSpecialMessageLst.Contains(msgStruct.MsgId))
                        {
                            string strSign = string.Format(GlobalInfo.g_MsgFormat_Post, msgStruct.MsgId, msgStruct.Sender);
                            if (!m_oQuerySpecialList.ContainLock(strSign))
                            {
                                m_oQuerySpecialList.AddLock(msgStruct);
                            }
                        }
                        else
                        {
                            // Every other request is mapped to a server type and checked before it
                            // is sent. The check at IsLinkConnectNormal already notifies the
                            // sender with a -1 error when the link is not usable.
                            enFunctionType funtype = GetFunTypeByMsgID(msgStruct.MsgId);
                            //连接验证
                            if (IsLinkConnectNormal(funtype, msgStruct))
                            {
                                //消息请求入口
                                MsgRequest(funtype, msgStruct);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The request that caused one gets no reply unless a
                // reply was already sent.
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion 接收消息事件

        #region 请求入口 初始化会话

        /// <summary>
        /// 消息请求入口
        /// </summary>
        /// <param name="funtype"></param>
        /// <param name="msg"></param>
        private void MsgRequest(enFunctionType funtype, HSMessageStruct msg)
        {
            // The method runs on the thread that called it: the receive event for normal requests,
            // or the special-message loop. A slow HTTP post therefore holds that thread until the
            // trade server answers or the post fails.
            try
            {
                // The request is recorded in m_oQueryList first. Near the end of the method, the
                // response is queued only if this entry is still present.
                if (msg != null)
                {
                    //请求列表
                    m_oQueryList.AddLock(msg);

                    // The reply swaps Sender and Receiver so it goes back to the requester.
                    // Content_Ex keeps the original request content, which BroadMsg later reads
                    // for the opencloseflag.
                    HSMessageStruct msgStruct = new HSMessageStruct();
                    msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eDealComplete, msg.MsgQuantity);
                    msgStruct.Sender = msg.Receiver;
                    msgStruct.Receiver = msg.Sender;
                    msgStruct.Content_Ex = msg.Content;

                    // Only TradeInfo has a case. For any other type the reply keeps its
                    // eDealComplete sign and empty Content, and it is still queued below.
                    switch (funtype)
                    {
                        case enFunctionType.TradeInfo://交易服务器
                            {
                                // The request is converted to JSON and the converted text is
                                // written to the console before it is posted.
                                string strJson = MyJsonConvert.Instance().TransUiToJson(msg);
                                System.Console.WriteLine(string.Format("【{0}】 {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strJson.ToString()));
                                if (!string.IsNullOrEmpty(strJson) && strJson.Length > 0)
                                {
                                    // Sending a trade request counts as activity. It resets the
                                    // time the heartbeat loop compares against, so a busy session
                                    // sends no separate heartbeats.
                                    m_dtActiveRequestTime = System.DateTime.Now;
                                    string strJsonError = string.Empty;
                                    object oResultObject = null;
                                    // The post goes to the trade HTTP address of the currently
                                    // selected service, using that service's encoding. The method
                                    // returns false when no usable result came back.
                                    if (HttpConnect.Instance().HttpWebResponse_Post_Object(GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_TradeHttp, strJson, GlobalInfo.g_oCurSelService.m_oEncoding, out oResultObject, out strJsonError))
                                    {
                                        System.Console.WriteLine(string.Format("【{0}】 {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), oResultObject.ToString()));
                                        bool bIsRightToDic = false;
                                        MyJson oResult = new MyJson(oResultObject.ToString());
                                        // The response head is read from the data-packet head
                                        // field. A non-negative rid means success. A negative rid
                                        // is a server error code with its message in rmsg.
                                        Head_resp oRespHead = JsonConvert.DeserializeObject<Head_resp>(oResult.GetDirValueByKey(oResult.Content, MyKeys.DataPacket_head));
                                        if (oRespHead != null)
                                        {
                                            if (oRespHead.rid >= 0)
                                            {
                                                // On success the raw result object becomes the reply
                                                // content. The response loops later convert it with
                                                // TransJsonToUi.
                                                msgStruct.Content = oResultObject;
                                            }
                                            else
                                            {
                                                // A server error gives an eException reply that
                                                // carries the server's own code and message. For
                                                // example, rid -260001 reaches
                                                // RefreshDataByDealErrMsg unchanged.
                                                msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eException, msg.MsgQuantity);

                                                ErrMsg errmsg = new ErrMsg();
                                                errmsg.ErrCode = oRespHead.rid;
                                                errmsg.ErrMessage = oRespHead.rmsg;
                                                msgStruct.Content = errmsg;
                                            }
                                            bIsRightToDic = true;
                                        }
                                        // If the head could not be read into an object, the result
                                        // is treated as malformed data with code -2.
                                        if (!bIsRightToDic)
                                        {
                                            msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eException, msg.MsgQuantity);
                                            ErrMsg errmsg = new ErrMsg();
                                            errmsg.ErrCode = -2;
                                            errmsg.ErrMessage = string.Format("{0}号请求返回数据异常!", msg.MsgId);
                                            msgStruct.Content = errmsg;
                                        }
                                    }
                                    else//请求失败
                                    {
                                        // A failed post is reported as a timeout with code -3,
                                        // whatever the underlying cause was.
                                        msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eDealTimeOut, msg.MsgQuantity);
                                        ErrMsg errmsg = new ErrMsg();
                                        errmsg.ErrCode = -3;
                                        errmsg.ErrMessage = string.Format("网络超时!");
                                        msgStruct.Content = errmsg;
                                    }
                                }
                                else
                                {
                                    // An empty JSON conversion means the request could not be
                                    // built. It is reported as -4 under the timeout status and
                                    // never reaches the server.
                                    msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eDealTimeOut, msg.MsgQuantity);
                                    ErrMsg errmsg = new ErrMsg();
                                    errmsg.ErrCode = -4;
                                    errmsg.ErrMessage = string.Format("请求数据错误!");
                                    msgStruct.Content = errmsg;
                                }
                            }
                            break;
                    }

                    // The reply is queued only if the request is still registered. If another path
                    // removed it from m_oQueryList meanwhile, this result is discarded.
                    HSMessageStruct oTmp = m_oQueryList.GetLock(msg.Sign);
                    if (oTmp != null)
                    {
                        m_oQueryList.RemoveLock(msg.Sign);
                        // 12201 and 12204 replies go to the priority list. All other replies go to
                        // the normal list, so the choice decides which response loop handles them.
                        if (m_oPriorityMessageLst.Contains(msgStruct.MsgId))
                        {
                            m_oPriorityResponseList.AddLock(msgStruct);
                        }
                        else
                        {
                            m_oResponseList.AddLock(msgStruct);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If an exception occurs here, the reply is not queued, but the request entry may
                // stay in m_oQueryList.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 根据消息指令获取调用接口类型
        /// </summary>
        /// <param name="msgid"></param>
        /// <returns></returns>
        private enFunctionType GetFunTypeByMsgID(int msgid)
        {
            // Message ids strictly between 10000 and 20000 go to the trade server. For example,
            // 12201 and 11003 give TradeInfo, while 10000 and 20000 both stay Unknow.
            enFunctionType funtype = enFunctionType.Unknow;
            if (msgid > 10000 && msgid < 20000)
            {
                funtype = enFunctionType.TradeInfo;
            }
            return funtype;
        }

        /// <summary>
        /// 判断连接服务器是否可用
        /// </summary>
        /// <param name="funtype"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool IsLinkConnectNormal(enFunctionType funtype, HSMessageStruct msg)
        {
            // Only TradeInfo requests are checked here. Any other type passes unchanged.
            bool bResult = true;
            switch (funtype)
            {
                case enFunctionType.TradeInfo:
                    // A missing current service, or a negative link id, means no trade link is
                    // selected. The requester then gets an immediate -1 configuration error, and
                    // no queue entry is made.
                    if (GlobalInfo.g_oCurSelService == null || GlobalInfo.g_oCurSelService.CurSelLinkId < 0)
                    {
                        HSMessageStruct msgError = new HSMessageStruct();
                        msgError.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eDealTimeOut, msg.MsgQuantity);
                        msgError.Sender = msg.Receiver;
                        msgError.Receiver = msg.Sender;
                        ErrMsg errmsg = new ErrMsg();
                        errmsg.ErrCode = -1;
                        errmsg.ErrMessage = "连接服务配置错误!";
                        msgError.Content = errmsg;
                        this.m_oMessageClient.Notify(msgError.Receiver, msgError.oMessageDocument);
                        // Once this branch runs, bResult becomes false, so the caller skips
                        // MsgRequest for this message.
                        bResult = bResult && false;
                    }
                    break;
            }
            return bResult;
        }

        #endregion 请求入口 初始化会话

        #region 请求响应处理

        /// <summary>
        /// 优先请求处理线程
        /// </summary>
        /// <param name="state"></param>
        private void DealBizQuery_PriorityResponse(object state)
        {
            // This loop mirrors DealBizQuery_Response but serves the priority list. Each pass
            // takes the first entry, handles it completely, and then sleeps 1 ms.
            while (m_bDealBizQueryRespFlag)
            {
                try
                {
                    if (m_oPriorityResponseList != null && m_oPriorityResponseList.Count > 0)
                    {
                        //请求发起队列
                        HSMessageStruct msg = (HSMessageStruct)m_oPriorityResponseList[0];
                        if (msg != null)
                        {
                            m_oPriorityResponseList.RemoveLock(msg.Sign);

                            // Only replies of Response type are converted and broadcast. Other
                            // reply types skip straight to the notify step and then to error
                            // handling.
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                // If conversion to UI data fails, the reply is turned into a -2
                                // error under timeout status. The requester still gets a reply,
                                // but nothing is cached.
                                if (!MyJsonConvert.Instance().TransJsonToUi(msg))
                                {
                                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eDealTimeOut, msg.MsgQuantity);
                                    ErrMsg errmsg = new ErrMsg();
                                    errmsg.ErrCode = -2;
                                    errmsg.ErrMessage = string.Format("{0}号请求返回数据异常!", msg.MsgId);
                                    msg.Content = errmsg;
                                }
                                else
                                {

                                    #region 保存响应数据

                                    // Successful data is cached before BroadMsg runs, so a window
                                    // that reacts to a broadcast can already read the new data
                                    // from MyCache.
                                    MyCache.Instance().SaveToCache(msg);

                                    #endregion 保存响应数据

                                    #region 触发相应返回消息

                                    BroadMsg(msg);

                                    #endregion 触发相应返回消息
                                }
                            }

                            //回复服务端
                            if (m_oMessageClient.IsConnected)
                            {
                                // The reply goes to msg.Receiver, which MsgRequest set to the
                                // original requester. When the client is disconnected, the reply
                                // is dropped without retry.
                                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                            }

                            //处理错误信息
                            if (msg.MsgType != enHSMessageType.Response)
                            {
                                // Non-Response replies, such as ErrMsg results, are checked for
                                // codes that call for UI warnings or a full data refresh.
                                RefreshDataByDealErrMsg(msg);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop continues. An item removed before the failure
                    // is not retried.
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 请求发起处理线程
        /// </summary>
        /// <param name="state"></param>
        private void DealBizQuery_Response(object state)
        {
            // This loop handles every reply that is not for 12201 or 12204, with the same steps as
            // the priority loop: convert, cache, broadcast, notify the requester, then handle
            // errors.
            while (m_bDealBizQueryRespFlag)
            {
                try
                {
                    if (m_oResponseList != null && m_oResponseList.Count > 0)
                    {
                        //请求发起队列
                        HSMessageStruct msg = (HSMessageStruct)m_oResponseList[0];
                        if (msg != null)
                        {
                            m_oResponseList.RemoveLock(msg.Sign);

                            // As in the priority loop, conversion and broadcasting happen only for
                            // Response-type replies.
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                if (!MyJsonConvert.Instance().TransJsonToUi(msg))
                                {
                                    // A failed conversion becomes a -2 error under timeout status.
                                    // RefreshDataByDealErrMsg then sees it, because the reply's
                                    // MsgType is checked again after this step.
                                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enRequestStatus.eDealTimeOut, msg.MsgQuantity);
                                    ErrMsg errmsg = new ErrMsg();
                                    errmsg.ErrCode = -2;
                                    errmsg.ErrMessage = string.Format("{0}号请求返回数据异常!", msg.MsgId);
                                    msg.Content = errmsg;
                                }
                                else
                                {

                                    #region 保存响应数据

                                    // Caching happens before the broadcast and before the
                                    // requester is notified.
                                    MyCache.Instance().SaveToCache(msg);

                                    #endregion 保存响应数据

                                    #region 触发相应返回消息

                                    BroadMsg(msg);

                                    #endregion 触发相应返回消息
                                }
                            }

                            //回复服务端
                            if (m_oMessageClient.IsConnected)
                            {
                                // The requester is notified only while connected. There is no
                                // queue for replies that could not be delivered.
                                m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
                            }

                            //处理错误信息
                            if (msg.MsgType != enHSMessageType.Response)
                            {
                                // This branch runs for server errors, transport errors and
                                // conversion errors alike.
                                RefreshDataByDealErrMsg(msg);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                // The 1 ms sleep keeps the polling loop from spinning at full speed when the list
                // is empty.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 触发相应返回消息
        /// </summary>
        /// <param name="msg"></param>
        private void BroadMsg(HSMessageStruct msg)
        {
            // Only a few message ids trigger broadcasts. For each, the matching windows are told
            // to refresh or show the result, and every other id passes through silently.
            try
            {
                switch (msg.MsgId)
                {
                    // A plan-order trigger (10110) and a limit-order fill (15261) are broadcast
                    // with their converted content, so receivers can show the details directly.
                    case 10110://10110 计划单触发
                        {
                            HSMessageStruct msgBroad = new HSMessageStruct();
                            msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, msg.MsgId, (int)enTradePostIssueType.MessageBox);
                            msgBroad.Sender = this.ServiceIdentity;
                            msgBroad.Content = msg.Content;
                            this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                        }
                        break;
                    case 15261://限价挂牌委托成交
                        {
                            HSMessageStruct msgBroad = new HSMessageStruct();
                            msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, msg.MsgId, (int)enTradePostIssueType.MessageBox);
                            msgBroad.Sender = this.ServiceIdentity;
                            msgBroad.Content = msg.Content;
                            this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                        }
                        break;
                    // Cancel (12204) and sync (12201) share this branch. Either can carry funds
                    // and limit-order tables, and each table present and non-empty triggers its
                    // own broadcast.
                    case 12204://撤单:同步资金和委托
                    case 12201://同步持仓和资金
                        {
                            DataSet oDataSource = msg.Content as DataSet;
                            if (oDataSource != null)
                            {
                                if (oDataSource.Tables.Contains(MyKeys.DataPacket_body_funds))
                                {
                                    DataTable dtFunds = oDataSource.Tables[MyKeys.DataPacket_body_funds];
                                    if (dtFunds != null && dtFunds.Rows.Count > 0)
                                    {
                                        TraderFundInfo tmp = new TraderFundInfo();
                                        tmp.m_lUid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid;
                                        // Each funds field is parsed from the first row. A field
                                        // that fails to parse is left at 0 by TryParse; for
                                        // example, an empty charge cell gives m_dbCharge = 0.
                                        long.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_did].ToString(), out tmp.m_lDid);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_fmg].ToString(), out tmp.m_dbFreeMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_umg].ToString(), out tmp.m_dbUsedMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_fzmg].ToString(), out tmp.m_dbFreezeMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_charge].ToString(), out tmp.m_dbCharge);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_freezecharge].ToString(), out tmp.m_dbFreezeCharge);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_closepl].ToString(), out tmp.m_dbClosePL);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_yesbalance].ToString(), out tmp.m_dbYesBalance);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_amountin].ToString(), out tmp.m_dbMoneyInTotal);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_amountout].ToString(), out tmp.m_dbMoneyOutTotal);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_yestodayfreemargin].ToString(), out tmp.m_dbYestodayFreeMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_deferred].ToString(), out tmp.m_dbDeferred);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_credit].ToString(), out tmp.m_dbCredit);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_mnrnfd].ToString(), out tmp.m_dbMnrnfd);
                                        HSMessageStruct msgBroad = new HSMessageStruct();
                                        // The funds broadcast carries a fully built
                                        // TraderFundInfo. Receivers can update without a further
                                        // query.
                                        msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Update_FundsInfo, (int)enTradePostIssueType.MessageBox);
                                        msgBroad.Sender = this.ServiceIdentity;
                                        msgBroad.Content = tmp;
                                        this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                                    }
                                }

                                if (oDataSource.Tables.Contains(MyKeys.DataPacket_body_limitorder))
                                {
                                    DataTable dtLimitOrder = oDataSource.Tables[MyKeys.DataPacket_body_limitorder];
                                    if (dtLimitOrder != null && dtLimitOrder.Rows.Count > 0)
                                    {
                                        HSMessageStruct msgBroad = new HSMessageStruct();
                                        // The limit-order broadcast carries no content. Receivers
                                        // must reload the limit orders themselves.
                                        msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Update_LimitOrder, (int)enTradePostIssueType.MessageBox);
                                        msgBroad.Sender = this.ServiceIdentity;
                                        this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                                    }
                                }

                                #region 判断撤单成功刷新实时行情

                                // Content_Ex holds the original request parameters. When
                                // opencloseflag is 2, the real-time market refresh is broadcast.
                                Dictionary<string, object> dicOtherInfo = msg.Content_Ex as Dictionary<string, object>;
                                if (dicOtherInfo != null)
                                {
                                    if (dicOtherInfo.ContainsKey(MyKeys.CommitOrder_opencloseflag))
                                    {
                                        int iTmp = -1;
                                        if (int.TryParse(dicOtherInfo[MyKeys.CommitOrder_opencloseflag].ToString(), out iTmp))
                                        {
                                            if (iTmp == 2)//调期
                                            {
                                                HSMessageStruct msgBroad = new HSMessageStruct();
                                                msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.RealMarket, (int)enTradePostIssueType.MessageBox);
                                                msgBroad.Sender = this.ServiceIdentity;
                                                this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                                            }
                                        }
                                    }
                                }

                                #endregion 判断撤单成功刷新实时行情
                            }
                        }
                        break;
                    case 11001://商品参数:行情列表与报价牌按新参数重建
                        {
                            HSMessageStruct msgBroad = new HSMessageStruct();
                            // 11001 uses the MyConst market-init codes instead of
                            // enTradePostIssueType. The quote list and price board rebuild from
                            // the new product parameters.
                            msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_MarketInit, MyConst.MessageDirection_ResponseToMember);
                            msgBroad.Sender = this.ServiceIdentity;
                            this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                        }
                        break;
                    case 11006://获取代客账户列表
                        {
                            HSMessageStruct msgBroad = new HSMessageStruct();
                            // 11006 triggers an account-list refresh broadcast. Because 11006 is
                            // also a special id, it arrives here after passing through the
                            // special-message queue.
                            msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_AccList, (int)enTradePostIssueType.MessageBox);
                            msgBroad.Sender = this.ServiceIdentity;
                            this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                        }
                        break;
                    case 10115://主营商品
                        {
                            HSMessageStruct msgBroad = new HSMessageStruct();
                            msgBroad.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Query_MainProduct, (int)enTradePostIssueType.MessageBox);
                            msgBroad.Sender = this.ServiceIdentity;
                            // The main-product result (10115) is forwarded with its converted
                            // content.
                            msgBroad.Content = msg.Content;
                            this.m_oMessageClient.Broadcast(msgBroad.oMessageDocument);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure while building broadcasts is only logged. The requester is still
                // notified by the calling loop.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 请求响应错误信息
        /// </summary>
        /// <param name="msg"></param>
        private void RefreshDataByDealErrMsg(HSMessageStruct msg)
        {
            // Only ErrMsg content is handled. A non-Response reply without an ErrMsg passes
            // through with no action.
            try
            {
                ErrMsg errmsg = msg.Content as ErrMsg;
                if (errmsg != null)
                {
                    switch (errmsg.ErrCode)
                    {
                        // No data, missing function and empty role menu are shown as error popups
                        // for every message id. The method returns before the per-message refresh
                        // below, and these broadcasts carry no Sender.
                        case -260001://无数据
                        case -260006://功能不存在
                        case -260007://交易员登陆时  角色菜单为空
                            HSMessageStruct warnOped = new HSMessageStruct();
                            warnOped.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.MessageBox_Error_OpedUI, (int)enTradePostIssueType.MessageBox);
                            warnOped.Content = errmsg;
                            this.m_oMessageClient.Broadcast(warnOped.oMessageDocument);
                            return;
                    }
                    // For 12201, selected errors leave local funds, positions and orders possibly
                    // out of date, so all of them are refreshed.
                    switch (msg.MsgId)
                    {
                        case 12201:
                            //记录错误并刷新数据
                            if (msg.MsgType != enHSMessageType.Response)
                            {
                                // Codes of -100 or higher cover the -2, -3 and -4 codes produced
                                // locally, and the listed server codes are added on top. For
                                // example, -3 (network timeout) refreshes everything, while
                                // -400004 refreshes nothing.
                                if (errmsg.ErrCode >= -100 || errmsg.ErrCode == -260005 || errmsg.ErrCode == -400003 || errmsg.ErrCode == -400005
                                    || errmsg.ErrCode == -400006 || errmsg.ErrCode == -400007 || errmsg.ErrCode == -430024)
                                {
                                    // Five refresh broadcasts go out: funds, all positions, held
                                    // positions, restricted positions, and limit orders. Each one
                                    // is a separate message with no content.
                                    HSMessageStruct msgBroad_Funds = new HSMessageStruct();
                                    msgBroad_Funds.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_FundsInfo, (int)enTradePostIssueType.MessageBox);
                                    msgBroad_Funds.Sender = this.ServiceIdentity;
                                    this.m_oMessageClient.Broadcast(msgBroad_Funds.oMessageDocument);

                                    HSMessageStruct msgBroad_Position_All = new HSMessageStruct();
                                    msgBroad_Position_All.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_Position_All, (int)enTradePostIssueType.MessageBox);
                                    msgBroad_Position_All.Sender = this.ServiceIdentity;
                                    this.m_oMessageClient.Broadcast(msgBroad_Position_All.oMessageDocument);

                                    HSMessageStruct msgBroad_Position_Hold = new HSMessageStruct();
                                    msgBroad_Position_Hold.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_Position_Hold, (int)enTradePostIssueType.MessageBox);
                                    msgBroad_Position_Hold.Sender = this.ServiceIdentity;
                                    this.m_oMessageClient.Broadcast(msgBroad_Position_Hold.oMessageDocument);

                                    HSMessageStruct msgBroad_Position_ZanCan = new HSMessageStruct();
                                    msgBroad_Position_ZanCan.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_Position_ZanCan, (int)enTradePostIssueType.MessageBox);
                                    msgBroad_Position_ZanCan.Sender = this.ServiceIdentity;
                                    this.m_oMessageClient.Broadcast(msgBroad_Position_ZanCan.oMessageDocument);

                                    HSMessageStruct msgBroad_LimitOrders = new HSMessageStruct();
                                    msgBroad_LimitOrders.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enTradePostIssueType.Trader_Refresh_LimitOrder, (int)enTradePostIssueType.MessageBox);
                                    msgBroad_LimitOrders.Sender = this.ServiceIdentity;
                                    this.m_oMessageClient.Broadcast(msgBroad_LimitOrders.oMessageDocument);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged. The calling loop has already notified the
                // requester by the time this runs.
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion 请求响应处理

        #region 请求心跳

        /// <summary>
        /// 请求心跳
        /// </summary>
        /// <param name="state"></param>
        private void ReqHeartMethd(object state)
        {
            // The loop wakes every second. It posts a heartbeat only when logged in and the last
            // trade request or heartbeat is more than 30 seconds old; e.g. activity at t=0 gives
            // the first heartbeat on the first check after t=30s.
            while (m_bReqHeartFlag)
            {
                try
                {
                    // The heartbeat reads g_oCurSelService without a null check. If no service is
                    // selected, the exception goes to the catch and is logged.
                    if (GlobalInfo.g_oLoginInfo.m_bIsLogin && m_dtActiveRequestTime.AddSeconds(30) < System.DateTime.Now)
                    {
                        // The time is reset before the post, so a failing post does not trigger
                        // another heartbeat on the next one-second tick.
                        m_dtActiveRequestTime = System.DateTime.Now;
                        HSMessageStruct msgStruct = new HSMessageStruct();
                        msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enFunctionID.TC_Active_HeartBeat, (int)enRequestStatus.ePosting, GlobalInfo.g_iMsgQuantity);
                        string strJson = MyJsonConvert.Instance().TransUiToJson(msgStruct);
                        string strJsonError = string.Empty;
                        object oResultObject = null;
                        // The heartbeat result and error text are not inspected. The post only
                        // keeps the session active on the server.
                        HttpConnect.Instance().HttpWebResponse_Post_Object(GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_TradeHttp, strJson, GlobalInfo.g_oCurSelService.m_oEncoding, out oResultObject, out strJsonError);
                        // After a heartbeat the loop sleeps 30 s plus 1 s, so checks are about 31
                        // s apart, even though MsgRequest may also reset the time meanwhile.
                        Thread.Sleep(30000);
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(1000);
            }
        }

        #endregion 请求心跳

        #region 请求特殊消息

        /// <summary>
        /// 请求特殊消息
        /// </summary>
        /// <param name="state"></param>
        private void SpecialMessageIdHandler(object state)
        {
            // Special messages take the same path as normal requests, through the link check and
            // MsgRequest. They are handled one per pass, so a burst of 11003–11006 requests is
            // spread over time.
            while (m_bSpecialMessageFlag)
            {
                try
                {
                    // Dequeue returns null when the queue is empty. The pass then only sleeps.
                    HSMessageStruct msg = m_oQuerySpecialList.Dequeue();
                    if (msg != null)
                    {
                        enFunctionType funtype = GetFunTypeByMsgID(msg.MsgId);
                        //连接验证
                        if (IsLinkConnectNormal(funtype, msg))
                        {
                            //消息请求入口
                            MsgRequest(funtype, msg);
                        }
                    }
                    // Each pass sleeps for the configured interval and then one more second. An
                    // interval of 500 ms, for example, sends at most one special request about
                    // every 1.5 s.
                    Thread.Sleep(GlobalInfo.g_bSpecialMessageInterval);
                }
                catch (Exception ex)
                {
                    // After an exception the interval sleep is skipped, and only the one-second
                    // sleep below runs before the next pass.
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(1000);
            }
        }

        #endregion 请求特殊消息

    }
}

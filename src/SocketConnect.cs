/*
 * Connects a server WebSocket to the in-process message bus, passing server pushes and local quote
 * events to bus listeners. The constructor registers a bus client, subscribes to the quote
 * manager, opens the socket, then starts a background thread that drains queued socket replies and
 * a thread-pool loop that sends heartbeats. In the socket callback, replies whose head pi is 3101
 * are handled on the spot. Every other reply is queued with a sign built from its pi and later
 * handled by MsgId on the worker thread, which updates global caches and broadcasts typed
 * payloads. Bus requests can rebuild the socket or call Dispose, which clears both loop flags.
 */
using HolyskyComm.library;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using WebSocket4Net;

namespace MemberClient
{
    /// <summary>
    /// Socket连接
    /// </summary>
    class SocketConnect
    {
        /// <summary>
        /// 消息客户端
        /// </summary>
        private HolyskyComm.message.HSMessageClient m_oMessageClient;
        // 服务标识
        public string ServiceIdentity { get; set; }

        #region 数据接收使用 2014-4-25
        /// <summary>
        /// WebSocket
        /// </summary>
        WebSocket m_oWebSocket;
        /// <summary>
        /// 数据接收参数
        /// </summary>
        private MessageArrayList m_arrSocketResp;
        /// <summary>
        /// socket返回线程
        /// </summary>
        private Thread m_thSocketResp;
        /// <summary>
        /// socket返回标识
        /// </summary>
        private bool m_bSocketResp = true;
        /// <summary>
        /// 心跳包标识
        /// </summary>
        private bool m_bReqHeartFlag = true;
        #endregion

        /// <summary>
        /// All setup runs inside one try, so an exception at any step is logged and every later
        /// step is skipped. For example, a failure in Init leaves no socket, no worker thread and
        /// no heartbeat.
        /// </summary>
        public SocketConnect()
        {
            try
            {
                // The class does not override ToString, so this is the full type name,
                // "MemberClient.SocketConnect". It is the Sender on most messages broadcast from
                // here.
                ServiceIdentity = ToString();

                // 实例消息客户端
                m_oMessageClient = new HolyskyComm.message.HSMessageClient();
                m_oMessageClient.Identity = ServiceIdentity; // 消息客户端标识
                m_oMessageClient.ServiceSite = HolyskyComm.message.HSMessageServer.ServerSite; // 服务端标识
                // Bus messages arrive in Message_MessageReceived, which acts only on request-type
                // messages (see MsgRequest).
                m_oMessageClient.MessageReceived += new EventHandler<HolyskyComm.message.MessageEventArgs>(Message_MessageReceived); // 消息接收

                #region 在报价对象中添加监听函数  2014-4-25
                QuoteManager.Instance.Interval = 500; // 500毫秒(1000毫秒)
                // 监听K线数据接受
                QuoteManager.Instance.ReceivedQuoteEvent += new ReceivedQuoteHandler(Instance_ReceivedQuoteEvent);

                // 初始化数据
                QuoteManager.Instance.Init(GlobalInfo.g_oContractList);
                #endregion

                //WebSocket
                CreatWebSocket();

                #region
                // The queue and the thread are created together. The worker loop reads
                // m_arrSocketResp.Count on its first pass, so the list has to exist before Start.
                m_arrSocketResp = new MessageArrayList();
                m_thSocketResp = new Thread(new ThreadStart(QuoteRespThreadMethod));
                // As a background thread, the polling loop does not keep the process alive once
                // the foreground threads end.
                m_thSocketResp.IsBackground = true;
                m_thSocketResp.Start();

                // The heartbeat loop runs on a thread-pool thread until m_bReqHeartFlag is
                // cleared, by Dispose or by a negative rid on a 3101 reply.
                WaitCallback wcCallback_Heart = new WaitCallback(ReqHeartMethd);
                ThreadPool.QueueUserWorkItem(wcCallback_Heart, null);//启动心跳包线程
                #endregion
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Relays every quote raised by the quote manager to all bus listeners as an EC_Quote post.
        /// The content is the value returned by quote.Copy(), not the instance passed in.
        /// </summary>
        private void Instance_ReceivedQuoteEvent(Quote quote)
        {
            HolyskyComm.library.HSMessageStruct oMessageStruct = new HolyskyComm.library.HSMessageStruct();
            // 织入业务消息标识
            oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_Quote, (int)EnPostMode.PM_MessageQueue);
            // 发送者
            oMessageStruct.Sender = ServiceIdentity;
            oMessageStruct.Content = quote.Copy();

            m_oMessageClient.Broadcast(oMessageStruct.oMessageDocument);
        }

        /// <summary>
        /// 外部调用的销毁
        /// </summary>
        public void Dispose()
        {
            // Clearing the flags ends both loops at their next check. The reply loop checks about
            // every millisecond, the heartbeat loop only after its current sleep of up to 60
            // seconds.
            m_bSocketResp = false;
            m_bReqHeartFlag = false;
            // Only an open socket is closed here. Unlike DisposeWebSocket, the event handlers stay
            // attached and the field keeps its reference.
            if (m_oWebSocket.State == WebSocketState.Open)
            {
                m_oWebSocket.Close();
            }
        }

        /// <summary>
        /// 创建websocket连接
        /// </summary>
        private void CreatWebSocket()
        {
            // The URL is the selected service's WebSocket address with the login session string
            // appended directly, with no separator added.
            m_oWebSocket = new WebSocket(string.Format("{0}{1}",
                GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_WebSocket,
                GlobalInfo.g_oLoginInfo.m_szSession));
            // Handlers are attached before Open so the socket's state changes and messages reach
            // them. WebSocket4Net's Open returns before the connection is up, and the heartbeat
            // loop polls State to find out when it becomes Open.
            m_oWebSocket.MessageReceived += oWebSocket_MessageReceived;
            m_oWebSocket.StateChange += oWebSocket_StateChange;
            m_oWebSocket.Open();
        }

        /// <summary>
        /// 释放websocket连接
        /// </summary>
        private void DisposeWebSocket()
        {
            // Handlers are removed before Close, so closing the old socket raises no state
            // broadcast and queues no messages from it.
            try
            {
                if (null != m_oWebSocket)
                {
                    m_oWebSocket.MessageReceived -= oWebSocket_MessageReceived;
                    m_oWebSocket.StateChange -= oWebSocket_StateChange;
                    if (m_oWebSocket.State != WebSocketState.Closed)
                    {
                        m_oWebSocket.Close();
                    }
                    m_oWebSocket = null;
                }
            }
            catch (Exception ex)
            {
                // The field is nulled on failure too, so the next CreatWebSocket always starts
                // from a new instance.
                m_oWebSocket = null;
                Program.g_HSLog.Write(ex);
            }
        }

        #region 数据请求
        /// <summary>
        /// 消息接收
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">消息事件参数</param>
        private void Message_MessageReceived(object sender, HolyskyComm.message.MessageEventArgs e)
        {
            try
            {
                // This is a hard cast, so an Annex of another type throws and is logged by the
                // catch below. Only messages of type eReq go on to MsgRequest.
                HSMessageStruct iMsgInfo = (HSMessageStruct)e.Message.Annex;
                if (iMsgInfo != null && iMsgInfo.MsgType == enHSMessageType.eReq)
                {
                    // 处理请求消息
                    MsgRequest(iMsgInfo);
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 请求消息处理，(接收来自服务端的请求消息)
        /// </summary>
        /// <param name="msg"></param>
        private void MsgRequest(HSMessageStruct msg)
        {
            try
            {
                if (null != msg)
                {
                    // MsgIds other than the three cases below are ignored.
                    switch (msg.MsgId)
                    {
                        // M5 重新连接
                        case -9:
                            // -9 reconnects only when the socket is already Closed. -10 below
                            // rebuilds it whatever its state.
                            if (m_oWebSocket.State == WebSocketState.Closed)
                            {
                                DisposeWebSocket();
                                CreatWebSocket();
                            }
                            break;
                        // 维护 重连服务器
                        case -10:
                            DisposeWebSocket();
                            CreatWebSocket();
                            break;
                        // 关闭连接
                        case 10002:
                            // Dispose stops both loops and closes the socket. The bus client stays
                            // subscribed, so later -9 or -10 requests are still handled.
                            Dispose();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// websocket关闭/开启
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="status"></param>
        void oWebSocket_StateChange(object sender, WebSocket4Net.ConnectStateChangeEventArgs status)
        {
            // Every open or close is broadcast as EC_WebSocketState, with the event args as
            // content. Unlike the other posts here, no Sender is set.
            HSMessageStruct oMessageStruct = new HSMessageStruct();
            // 织入业务消息标识
            oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_WebSocketState, (int)EnPostMode.PM_MessageQueue);
            // 消息内容
            oMessageStruct.Content = status;

            m_oMessageClient.Broadcast(oMessageStruct.oMessageDocument);
        }

        /// <summary>
        /// 接收message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void oWebSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            try
            {
                Head_resp head = new Head_resp();

                MyJson v_myjson = new MyJson(e.Message);
                head = Newtonsoft.Json.JsonConvert.DeserializeObject<Head_resp>(v_myjson.GetDirValueByKey(v_myjson.Content, MyKeys.DataPacket_head));
                // A head that deserializes to null, for example the JSON literal null, drops the
                // message silently.
                if (head == null)
                {
                    return;
                }
                if (head.pi == 3101)
                {
                    // A negative rid on a 3101 reply is treated as a server error. The heartbeat
                    // flag is cleared, a WebSocketErr message carrying rid and rmsg is broadcast,
                    // and the socket is closed. If the socket is no longer Open, nothing happens.
                    if (head.rid < 0)
                    {
                        if (m_oWebSocket.State == WebSocketState.Open)
                        {
                            // No code here sets m_bReqHeartFlag back to true. Once it is cleared,
                            // the heartbeat loop ends for the life of this object, even if a -9 or
                            // -10 request later reconnects.
                            m_bReqHeartFlag = false;
                            HSMessageStruct oMessageStruct = new HSMessageStruct();
                            // 发送 WebSocketErr 消息码
                            oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.WebSocketErr, (int)EnPostMode.PM_MessageQueue);
                            ErrMsg eMsg = new ErrMsg();
                            eMsg.ErrCode = head.rid;
                            eMsg.ErrMessage = head.rmsg;
                            oMessageStruct.Content = eMsg;
                            m_oMessageClient.Broadcast(oMessageStruct.oMessageDocument);
                            m_oWebSocket.Close();
                        }
                    }
                    else
                    {
                        #region  获取服务端时间
                        MyDictionary<string, object> v_dic = v_myjson.GetDictionary(MyKeys.DataPacket_body);
                        if (v_dic.ContainsKey(MyKeys.Heart_tradetime))
                        {
                            DateTime v_dtTime = DateTime.Now;
                            // If the time does not parse, g_dbServerTimeDelay keeps its previous
                            // value.
                            if (DateTime.TryParse(v_dic[MyKeys.Heart_tradetime].ToString(), out v_dtTime))
                            {
                                // The offset is server time minus local time, in seconds. For
                                // example, a server time of 10:00:05 read while the local clock
                                // says 10:00:00 gives 5.0. A positive value means the server is
                                // ahead.
                                GlobalInfo.g_dbServerTimeDelay = (v_dtTime - DateTime.Now).TotalSeconds;
                            }
                        }
                        if (v_dic.ContainsKey(MyKeys.Heart_tedate))
                        {
                            MarketStatusInfo m_MarketInfo = new MarketStatusInfo();
                            m_MarketInfo.m_szTradeDate = v_dic[MyKeys.Heart_tedate].ToString();
                            // A status change is broadcast only when tedate is present and
                            // mtstatus parses as an int. g_iMarketStatus is not assigned here, so
                            // a differing status is rebroadcast on each such reply until something
                            // else updates the global.
                            if (v_dic.ContainsKey(MyKeys.Heart_mtstatus) && int.TryParse(v_dic[MyKeys.Heart_mtstatus].ToString(), out m_MarketInfo.m_iStatus))
                            {
                                if (GlobalInfo.g_iMarketStatus != m_MarketInfo.m_iStatus)
                                {
                                    HSMessageStruct oMessageStruct = new HSMessageStruct();
                                    oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_MarketStatus, (int)EnPostMode.PM_MessageQueue);
                                    oMessageStruct.Sender = ServiceIdentity;
                                    oMessageStruct.Content = m_MarketInfo;

                                    m_oMessageClient.Broadcast(oMessageStruct.oMessageDocument);
                                }
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    // Any reply other than 3101 is queued for QuoteRespThreadMethod, with the pi
                    // as the message kind in the sign and the raw JSON text as content. This keeps
                    // body parsing off the socket callback.
                    HSMessageStruct oMessageStruct = new HSMessageStruct();
                    // 织入业务消息标识
                    oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat,
                                                    (int)head.pi,
                                                    (int)EnPostMode.PM_SendMessage,
                                                    GlobalInfo.g_iMsgQuantity);
                    // 发送者
                    oMessageStruct.Sender = ServiceIdentity;
                    //消息内容
                    oMessageStruct.Content = e.Message;

                    // 放入列表
                    m_arrSocketResp.AddLock(oMessageStruct);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 报价请求线程方法
        /// </summary>
        private void QuoteRespThreadMethod()
        {
            // Each pass takes at most one item, from index 0, then sleeps 1 ms. The list is filled
            // by oWebSocket_MessageReceived on the socket's thread.
            while (m_bSocketResp)
            {
                try
                {
                    if (m_arrSocketResp.Count > 0)
                    {
                        HolyskyComm.library.HSMessageStruct oMessageStruct_Recv = m_arrSocketResp[0] as HSMessageStruct;
                        if (oMessageStruct_Recv != null)
                        {
                            // The item is removed by its Sign before it is handled, so a message
                            // whose handling throws is logged and not retried.
                            m_arrSocketResp.RemoveLock(oMessageStruct_Recv.Sign);

                            #region 推送消息处理
                            // MsgIds without a case here are dequeued and dropped.
                            switch (oMessageStruct_Recv.MsgId)
                            {
                                // Quote push: the body becomes a Quote list. Each quote is added
                                // to g_oQuoteList and to its per-contract history, handed to
                                // QuoteManager.HandleQuote, and broadcast as EC_QuoteNotice.
                                case 1:
                                    //WebSocket
                                    ArrayList arrContractId = new ArrayList();
                                    MyJson v_myjson_Quo = new MyJson(oMessageStruct_Recv.Content as string);
                                    string bodyStr = v_myjson_Quo.GetDirValueByKey(v_myjson_Quo.Content, MyKeys.DataPacket_body);
                                    TransQuote v_qu = new TransQuote(bodyStr);
                                    List<Quote> qu_list = v_qu.TransToQuoteList();
                                    if (qu_list != null)
                                    {
                                        foreach (Quote quote in qu_list)
                                        {
                                            HSMessageStruct oMessageStructQuote = new HSMessageStruct();
                                            // 织入业务消息标识
                                            oMessageStructQuote.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_QuoteNotice, (int)EnPostMode.PM_MessageQueue);
                                            // 发送者
                                            oMessageStructQuote.Sender = ServiceIdentity;

                                            GlobalInfo.g_oQuoteList.AddLock(quote.Copy());
                                            // 历史数据【K线使用
                                            if (GlobalInfo.m_dirHisQuote.ContainsKey(quote.id))
                                            {
                                                GlobalInfo.m_dirHisQuote[quote.id].AddLock(quote.Copy());
                                            }
                                            else
                                            {
                                                // The first quote seen for an id creates that
                                                // contract's history list, and later quotes append
                                                // to it.
                                                GlobalInfo.m_dirHisQuote.Add(quote.id, new HisQuoteArrayList());
                                                GlobalInfo.m_dirHisQuote[quote.id].AddLock(quote.Copy());
                                            }

                                            QuoteManager.Instance.HandleQuote(quote); // 处理K线数据

                                            oMessageStructQuote.Content = quote.Copy();

                                            m_oMessageClient.Broadcast(oMessageStructQuote.oMessageDocument);

                                            // Contracts whose today-open price is not yet positive
                                            // are gathered, one entry per quote and not per
                                            // contract. For example, quotes for ids 7, 7 and 9
                                            // with both contracts at 0 give [7, 7, 9].
                                            ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(quote.id);
                                            if (oContractInfo != null && oContractInfo.m_dbTodayOpenPrice <= 0)
                                            {
                                                arrContractId.Add(oContractInfo.m_lId);
                                            }
                                        }
                                    }


                                    // A single request listing the gathered ids goes out after the
                                    // loop, and only if at least one id was collected.
                                    if (arrContractId.Count > 0)
                                    {
                                        HSMessageStruct oMessageID = new HSMessageStruct();
                                        // 发送 穿透消息用
                                        oMessageID.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)EnHSCRMMsgKind.CM_RightsAmendMQry, (int)EnPostMode.PM_Request, GlobalInfo.g_iMsgQuantity); // 织入业务消息标识
                                        oMessageID.Sender = ServiceIdentity;
                                        // The receiver is the business communication client's
                                        // identity, so Notify delivers this request to that client
                                        // alone instead of broadcasting it.
                                        oMessageID.Receiver = Program.g_BizComm.ServiceIdentity;
                                        Dictionary<string, object> clint = new Dictionary<string, object>();
                                        clint.Add(MyKeys.Contract_id, arrContractId);
                                        oMessageID.Content = clint;
                                        m_oMessageClient.Notify(oMessageID.Receiver, oMessageID.oMessageDocument);
                                    }
                                    break;
                                case 2:
                                    MyJson v_myjson_PV = new MyJson(oMessageStruct_Recv.Content as string);
                                    // If the body is missing and GetObject returns null, the Copy
                                    // call below throws and the outer catch logs it.
                                    QuotePV quotePV = v_myjson_PV.GetObject<QuotePV>(MyKeys.DataPacket_body);

                                    HSMessageStruct oMessageStructPV = new HSMessageStruct();
                                    // 织入业务消息标识
                                    oMessageStructPV.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_QuotePV, (int)EnPostMode.PM_MessageQueue);
                                    // 发送者
                                    oMessageStructPV.Sender = ServiceIdentity;

                                    GlobalInfo.g_oQuotePVList.AddLock(quotePV.Copy());
                                    oMessageStructPV.Content = quotePV.Copy();

                                    m_oMessageClient.Broadcast(oMessageStructPV.oMessageDocument);
                                    break;
                                case 15255:
                                    MyJson v_myjson1 = new MyJson(oMessageStruct_Recv.Content as string);
                                    // Limit-order trade push: only the first row of the
                                    // body/noticeinfo table is read. Fields that fail TryParse
                                    // become 0, and Content is replaced only when the table has
                                    // rows.
                                    DataTable oDtTradeInfoCommit = v_myjson1.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));

                                    LimitOrderTradeInfo limit = new LimitOrderTradeInfo();
                                    if (oDtTradeInfoCommit != null && oDtTradeInfoCommit.Rows.Count > 0)
                                    {
                                        long.TryParse(oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_did].ToString(), out limit.m_lDid);
                                        limit.m_strOrderNumber = oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_ordernumber].ToString();
                                        limit.m_strTradeNumber = oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_tradenumber].ToString();
                                        limit.m_szTradeTime = oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_time].ToString();
                                        decimal.TryParse(oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_qty].ToString(), out limit.m_dbQty);
                                        decimal.TryParse(oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_price].ToString(), out limit.m_dbTradePrice);
                                        int.TryParse(oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_ocflag].ToString(), out limit.m_iOpenCloseFlag);
                                        int.TryParse(oDtTradeInfoCommit.Rows[0][MyKeys.LimitOrder_Trade_bsflag].ToString(), out limit.m_iBuySellFlag);
                                        oMessageStruct_Recv.Content = limit;
                                    }


                                    // Trades for another trader are dropped. An unparseable did
                                    // becomes 0, so it passes only if the logged-in trader's did
                                    // is also 0.
                                    if (limit.m_lDid != GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid)
                                    {
                                        break;
                                    }

                                    // The struct is cached before its Sign is rewritten, so the
                                    // cache holds the sign it was queued with. Its Sender is still
                                    // ServiceIdentity, set when it was queued.
                                    MyCache.Instance().SaveToCache(oMessageStruct_Recv);

                                    oMessageStruct_Recv.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_LimitTradeInfo, (int)EnPostMode.PM_MessageQueue);

                                    m_oMessageClient.Broadcast(oMessageStruct_Recv.oMessageDocument);

                                    break;
                                case 15256:
                                    MyJson v_myjson2 = new MyJson(oMessageStruct_Recv.Content as string);
                                    // Position push, handled like the trade case: first row only,
                                    // with Content replaced only when rows exist.
                                    DataTable oDtPositionInfoCommit = v_myjson2.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));
                                    

                                    ZhanCangInfo zhanCang = new ZhanCangInfo();
                                    if (oDtPositionInfoCommit != null && oDtPositionInfoCommit.Rows.Count > 0)
                                    {
                                        long.TryParse(oDtPositionInfoCommit.Rows[0][MyKeys.ZhanCang_System_did].ToString(), out zhanCang.m_lDid);
                                        zhanCang.m_szDealTime = oDtPositionInfoCommit.Rows[0][MyKeys.ZhanCang_System_deal_time].ToString();
                                        zhanCang.m_content = oDtPositionInfoCommit.Rows[0][MyKeys.ZhanCang_System_deal_content].ToString();
                                        int.TryParse(oDtPositionInfoCommit.Rows[0][MyKeys.ZhanCang_System_deal_type].ToString(), out zhanCang.m_type);

                                        oMessageStruct_Recv.Content = zhanCang;
                                        
                                    }
                                    // Pushes whose did does not match the logged-in trader end
                                    // here, before the cache, the broadcast and the notice below.
                                    if (zhanCang.m_lDid != GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid)
                                    {
                                        break;
                                    }

                                    MyCache.Instance().SaveToCache(oMessageStruct_Recv);

                                    oMessageStruct_Recv.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_PositionInfo, (int)EnPostMode.PM_MessageQueue);

                                    m_oMessageClient.Broadcast(oMessageStruct_Recv.oMessageDocument);

                                    // After the EC_PositionInfo broadcast, a second, fixed notice
                                    // is broadcast as EC_OrderMessage, with the local time in
                                    // 24-hour yyyy-MM-dd HH:mm:ss form and no Sender.
                                    NewsInfo info = new NewsInfo();
                                    info.m_szTitle = "公告通知";
                                    info.m_szMsg = "您有新公告";
                                    info.m_szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");                                  

                                    HSMessageStruct oMessageStruct_Clr = new HSMessageStruct();
                                    // 织入业务消息标识
                                    oMessageStruct_Clr.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_OrderMessage, (int)EnPostMode.PM_MessageQueue);
                                    oMessageStruct_Clr.Content = info;

                                    m_oMessageClient.Broadcast(oMessageStruct_Clr.oMessageDocument);

                                    break;
                                //Notice
                                case 15254:
                                    // Notice push: the body is not parsed. The raw JSON content is
                                    // cached first, then replaced by a fixed NewsInfo and
                                    // rebroadcast as EC_OrderMessage.
                                    NewsInfo info1 = new NewsInfo();
                                    info1.m_szTitle = "公告通知";
                                    info1.m_szMsg = "您有新公告";
                                    info1.m_szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    MyCache.Instance().SaveToCache(oMessageStruct_Recv);

                                    oMessageStruct_Recv.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_OrderMessage, (int)EnPostMode.PM_MessageQueue);
                                    oMessageStruct_Recv.Content = info1;

                                    m_oMessageClient.Broadcast(oMessageStruct_Recv.oMessageDocument);

                                    break;

                                //系统状态通知
                                case 15257:
                                    MyJson v_myjson3 = new MyJson(oMessageStruct_Recv.Content as string);
                                    DataTable oDtModeChange = v_myjson3.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));
                                    // If the table is empty, m_MarketInfo keeps its default
                                    // status, and that value is what gets compared with the global
                                    // below.
                                    MarketStatusInfo m_MarketInfo = new MarketStatusInfo();
                                    if (oDtModeChange != null && oDtModeChange.Rows.Count > 0)
                                    {
                                        int.TryParse(oDtModeChange.Rows[0][MyKeys.MarketStatus_status].ToString(), out m_MarketInfo.m_iStatus);
                                        m_MarketInfo.m_szTradeDate = oDtModeChange.Rows[0][MyKeys.MarketStatus_tradedate].ToString();

                                        oMessageStruct_Recv.Content = m_MarketInfo;

                                    }

                                    // A status equal to g_iMarketStatus is neither cached nor
                                    // broadcast.
                                    if (GlobalInfo.g_iMarketStatus == m_MarketInfo.m_iStatus)
                                    {
                                        break;
                                    }

                                    MyCache.Instance().SaveToCache(oMessageStruct_Recv);

                                    oMessageStruct_Recv.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_MarketStatus, (int)EnPostMode.PM_MessageQueue);
                                    m_oMessageClient.Broadcast(oMessageStruct_Recv.oMessageDocument);

                                    break;

                                //Money 客户出金 客户返佣
                                case 15260:
                                    // Fund in/out push, handled like the trade case. It is
                                    // filtered by the trader did and then broadcast as
                                    // EC_QuerySingleFund.
                                    MyJson myjsonMoney = new MyJson(oMessageStruct_Recv.Content as string);
                                    DataTable oDtMoneyInoutInfoCommit = myjsonMoney.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_noticeinfo));

                                    MoneyInoutInfo money = new MoneyInoutInfo();
                                    if (oDtMoneyInoutInfoCommit != null && oDtMoneyInoutInfoCommit.Rows.Count > 0)
                                    {
                                        long.TryParse(oDtMoneyInoutInfoCommit.Rows[0][MyKeys.MoneyInout_System_did].ToString(), out money.m_lDid);
                                        int.TryParse(oDtMoneyInoutInfoCommit.Rows[0][MyKeys.MoneyInout_System_type].ToString(), out money.m_iType);
                                        decimal.TryParse(oDtMoneyInoutInfoCommit.Rows[0][MyKeys.MoneyInout_System_amount].ToString(), out money.m_dbAmount);
                                        money.m_szDealTime = oDtMoneyInoutInfoCommit.Rows[0][MyKeys.MoneyInout_System_deal_time].ToString();

                                        oMessageStruct_Recv.Content = money;

                                    }
                                    if (money.m_lDid != GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid)
                                    {
                                        break;
                                    }

                                    //成功失败查询一笔流水
                                    MyCache.Instance().SaveToCache(oMessageStruct_Recv);

                                    oMessageStruct_Recv.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_QuerySingleFund, (int)EnPostMode.PM_MessageQueue);
                                    m_oMessageClient.Broadcast(oMessageStruct_Recv.oMessageDocument);
                                    break;
                            }
                            #endregion
                        }
                    } // 处理报价
                }
                catch (Exception ex)
                {
                    // Exceptions are logged per message and the loop carries on with the next
                    // item.
                    Program.g_HSLog.Write(ex);
                }

                // 线程休眠
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 请求心跳包线程方法
        /// </summary>
        /// <param name="state"></param>
        private void ReqHeartMethd(object state)
        {
            // While the socket is Open, a heartbeat is sent and the loop sleeps 60 s. Otherwise it
            // checks again after 1 s. So a closed socket is polled each second, and once it opens
            // a heartbeat goes out at once and then every minute.
            while (m_bReqHeartFlag)
            {
                bool v_bSleep = false;
                HSMessageStruct oMessageStruct = null;
                try
                {
                    // m_oWebSocket is read fresh on each pass. During a reconnect it can briefly
                    // be null, and the resulting exception is logged and retried after 1 s.
                    if (m_oWebSocket.State == WebSocketState.Open)
                    {
                        #region 3101
                        oMessageStruct = new HSMessageStruct();
                        // 请求报价信息
                        oMessageStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)EnHSCRMMsgKind.Heart, (int)EnPostMode.PM_Request, GlobalInfo.g_iMsgQuantity); // 织入业务消息标识
                        // The heartbeat struct is serialized to JSON text and sent over the
                        // socket. Replies to it come back through the 3101 branch of
                        // oWebSocket_MessageReceived.
                        string strMessage = MyJsonConvert.Instance().TransUiToJson(oMessageStruct);
                        m_oWebSocket.Send(strMessage);
                        #endregion
                        // This is set only after Send returns, so a failed send falls through to
                        // the 1 s retry instead of the 60 s wait.
                        v_bSleep = true;
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                //线程休眠
                if (v_bSleep)
                {
                    Thread.Sleep(60000);
                }
                else
                {
                    Thread.Sleep(1000);
                }
            }
        }
        #endregion
    }
}

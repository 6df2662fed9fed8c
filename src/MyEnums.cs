// 说明:程序自身的消息号、消息类型与业务枚举(只引用 System:交易服务端替身直接链接本文件)
//
// 消息号一览(Sign = 消息号|消息类型[|序号]):
//   类型: 1 请求, 2 撤回请求, 3 成功应答, 4 异常应答, 5 超时应答, 6 推送包内部排队, 7 推送/窗体间通知
//   交易请求(经 HTTP 发往服务端,10001..19999):
//     10001 登录          10002 退出          10003 HTTP 心跳
//     10110 注册(重连后)  10112 K线          10113 逐笔历史    10114 报价深度    10115 主营商品  10120 分时
//     11001 商品参数      11002 商品列表      11003 出入金(特殊队列)
//     11005 当日订立单    11006 持货单        11007 当日委托单  11008 当日调期单  11009 资金
//     11010 当日资金流水  11011 签约银行      11012 开盘/昨收/昨结价  11013 市场状态  11014 最新公告号
//     11015-11020 历史查询  11021 修改密码    11022 仓库列表    11024 汇总报表    11025/11026 公告
//     12201 委托下单      12204 撤单          13001-13008 仓单/提货
//   服务端推送 pi(WebSocket):1 行情, 2 深度, 3101 心跳应答, 15254 公告, 15255 成交, 15256 斩仓, 15257 市场状态, 15260 资金变更
//   窗体间主题(类型 7):
//     1 行情  2 深度  3 行情(节流)  7 委托成交  9 公告/新消息  11 市场状态  12 资金变更通知  13 出入金完成
//     15 斩仓  16 持货单已更新  21 显示图表  22 关闭对话框(锁屏/强制退出)  26 隐藏商品设置变化
//     31 下单后资金  32 下单后委托  33 刷新资金  34 刷新全部头寸  35 刷新持货  36 刷新斩仓  37 刷新委托
//     38 错误提示  39 主营商品  40 资金重算  41 新增预警  42 修改预警  43 启停预警  44 预警通知
//     45 银行程序关闭  46 交易员登出  -7 连接状态  -8 连接失效  -9 请求重连  -10 切换线路

namespace MemberClient
{
    using System;

    #region 连接与推送(SocketConnect)

    /// <summary>
    /// 推送与连接消息号
    /// </summary>
    public enum EnHSCRMMsgKind
    {
        /// <summary>行情(每笔)</summary>
        EC_QuoteNotice = 1,
        /// <summary>报价深度</summary>
        EC_QuotePV = 2,
        /// <summary>行情(节流后)</summary>
        EC_Quote = 3,
        /// <summary>委托成交通知</summary>
        EC_LimitTradeInfo = 7,
        /// <summary>公告/新消息</summary>
        EC_OrderMessage = 9,
        /// <summary>市场状态</summary>
        EC_MarketStatus = 11,
        /// <summary>资金变更通知</summary>
        EC_QuerySingleFund = 12,
        /// <summary>斩仓通知</summary>
        EC_PositionInfo = 15,
        /// <summary>连接状态变化</summary>
        EC_WebSocketState = -7,
        /// <summary>连接失效(会话被服务端拒绝)</summary>
        WebSocketErr = -8,
        /// <summary>WebSocket 心跳</summary>
        Heart = 3101,
        /// <summary>开盘/昨收/昨结价查询</summary>
        CM_RightsAmendMQry = 11012,
    }

    /// <summary>
    /// 推送方式(消息类型)
    /// </summary>
    public enum EnPostMode
    {
        /// <summary>请求</summary>
        PM_Request = 1,
        /// <summary>内部排队</summary>
        PM_SendMessage = 6,
        /// <summary>推送</summary>
        PM_MessageQueue = 7,
    }

    #endregion

    #region 业务通讯中心(BizCommCenter)

    /// <summary>
    /// 请求处理状态(应答的消息类型)
    /// </summary>
    public enum enRequestStatus
    {
        /// <summary>请求中</summary>
        ePosting = 1,
        /// <summary>处理完成</summary>
        eDealComplete = 3,
        /// <summary>处理异常</summary>
        eException = 4,
        /// <summary>处理超时</summary>
        eDealTimeOut = 5,
    }

    /// <summary>
    /// 调用接口类型
    /// </summary>
    public enum enFunctionType
    {
        /// <summary>未知(不发往服务端)</summary>
        Unknow = 0,
        /// <summary>交易服务器</summary>
        TradeInfo = 1,
    }

    /// <summary>
    /// 功能号
    /// </summary>
    public enum enFunctionID
    {
        /// <summary>HTTP 心跳</summary>
        TC_Active_HeartBeat = 10003,
    }

    /// <summary>
    /// 业务通讯中心发出的通知
    /// </summary>
    public enum enTradePostIssueType
    {
        /// <summary>通知类型</summary>
        MessageBox = 7,
        /// <summary>持货单已更新</summary>
        Trader_Refresh_AccList = 16,
        /// <summary>下单后资金</summary>
        Trader_Update_FundsInfo = 31,
        /// <summary>下单后委托</summary>
        Trader_Update_LimitOrder = 32,
        /// <summary>调期成交后刷新行情列表</summary>
        RealMarket = 30,
        /// <summary>刷新资金</summary>
        Trader_Refresh_FundsInfo = 33,
        /// <summary>刷新全部头寸</summary>
        Trader_Refresh_Position_All = 34,
        /// <summary>刷新持货</summary>
        Trader_Refresh_Position_Hold = 35,
        /// <summary>刷新斩仓</summary>
        Trader_Refresh_Position_ZanCan = 36,
        /// <summary>刷新委托</summary>
        Trader_Refresh_LimitOrder = 37,
        /// <summary>错误提示</summary>
        MessageBox_Error_OpedUI = 38,
        /// <summary>主营商品</summary>
        Query_MainProduct = 39,
    }

    #endregion

    #region 主窗体(MainForm)

    /// <summary>
    /// 主窗体请求号
    /// </summary>
    public enum MsgNo
    {
        /// <summary>退出</summary>
        MsgNo_AppClose = 10002,
        /// <summary>请求重连</summary>
        MsgNo_SubPostfix_RequestReconnect = -9,
        /// <summary>切换线路</summary>
        MsgNo_SubPostfix_RequestChangeLink = -10,
        /// <summary>商品列表</summary>
        MsgNo_MdQry_Contract = 11002,
        /// <summary>商品参数</summary>
        MsgNo_BfGetCommodityInfo = 11001,
        /// <summary>开盘/昨收/昨结价</summary>
        MsgNo_MdQry_ContractLastPrice = 11012,
        /// <summary>市场状态</summary>
        MsgNo_GetTraderStatus = 11013,
        /// <summary>最新公告号</summary>
        MsgNo_BulletinInfo_Req = 11014,
        /// <summary>签约银行</summary>
        MsgNo_BankInfo_Req = 11011,
    }

    /// <summary>
    /// 主窗体消息类型
    /// </summary>
    public enum MsgType
    {
        /// <summary>程序请求</summary>
        MsgType_App = 1,
        /// <summary>请求</summary>
        MsgType_Request = 1,
        /// <summary>应答</summary>
        MsgType_Response = 3,
    }

    /// <summary>
    /// 主窗体订阅的推送号
    /// </summary>
    public enum PostfixMsgNo
    {
        /// <summary>委托成交</summary>
        PostfixMsg_LimitOrder_Send = 7,
        /// <summary>公告/新消息</summary>
        PostfixMsg_News = 9,
        /// <summary>市场状态</summary>
        PostfixMsg_MarketStatus = 11,
        /// <summary>资金变更</summary>
        PostfixMsg_MoneyInout = 12,
        /// <summary>斩仓</summary>
        PostfixMsg_ZhanCangPush = 15,
        /// <summary>显示图表</summary>
        PostfixMsg_ShowChartForm = 21,
        /// <summary>关闭对话框</summary>
        PostfixMsg_HideForm = 22,
        /// <summary>资金重算</summary>
        PostfixMsg_UpdateFundInfo = 40,
        /// <summary>预警通知</summary>
        PostfixMsg_WarnInfo = 44,
    }

    /// <summary>
    /// 主窗体推送类型
    /// </summary>
    public enum PostfixMsgType
    {
        /// <summary>推送</summary>
        MsgType_Server_Push = 7,
    }

    /// <summary>
    /// 主窗体订阅的连接消息号
    /// </summary>
    public enum SubPostfixMsgNo
    {
        /// <summary>连接状态变化</summary>
        SubPostfixMsg_Reconnect = -7,
        /// <summary>连接失效</summary>
        SubPostfixMsg_Close = -8,
        /// <summary>银行程序关闭</summary>
        SubPostfixMsg_BankCloseApp = 45,
    }

    /// <summary>
    /// 主窗体连接消息类型
    /// </summary>
    public enum SubPostfixMsgType
    {
        /// <summary>连接状态</summary>
        MsgType_Server_ConnectState = 7,
    }

    #endregion

    #region 各窗体消息号

    /// <summary>
    /// 资金窗体消息号
    /// </summary>
    public enum EnumMsgID
    {
        /// <summary>行情</summary>
        MsgQuote = 1,
        /// <summary>出入金完成</summary>
        MsgFundIO = 13,
        /// <summary>下单后资金</summary>
        MsgOpenOrder = 31,
        /// <summary>刷新资金</summary>
        MsgClose = 33,
        /// <summary>刷新全部头寸</summary>
        MsgClosePos = 34,
        /// <summary>持货单已更新(重载持仓,与 Trader_Refresh_AccList 同号)</summary>
        MsgTradeTherm = 16,
        /// <summary>资金变更通知</summary>
        MsgOrder = 12,
        /// <summary>资金重算(本窗体发出)</summary>
        MsgTraderFunds = 40,
        /// <summary>资金查询</summary>
        MsgTraderFunds_Get = 11009,
        /// <summary>持货单查询</summary>
        MsgHoldSingle = 11006,
    }

    /// <summary>
    /// 资金窗体订阅类型
    /// </summary>
    public enum EnumRightType
    {
        /// <summary>推送</summary>
        SimMem = 7,
    }

    /// <summary>
    /// 交易账户状态(与 dir_AccountStatus 同号)
    /// </summary>
    public enum EnumTraderStatus
    {
        /// <summary>正常</summary>
        Normal = 5,
    }

    /// <summary>
    /// 服务类型
    /// </summary>
    public enum enHolySkySrvType
    {
        /// <summary>交易服务推送</summary>
        TradeServer = 7,
    }

    /// <summary>
    /// 消息类型(调期单窗体)
    /// </summary>
    public enum enMsgType
    {
        /// <summary>请求</summary>
        Requst = 1,
    }

    /// <summary>
    /// 下单窗体主题
    /// </summary>
    public enum enTopicType
    {
        /// <summary>请求</summary>
        Async_Request = 1,
        /// <summary>行情</summary>
        Real_Quote = 1,
        /// <summary>报价深度</summary>
        Real_Quote_PV = 2,
        /// <summary>关闭</summary>
        Shutdown = 22,
    }

    /// <summary>
    /// 下单窗体主题类型
    /// </summary>
    public enum enTopicClass
    {
        /// <summary>推送</summary>
        B2C = 7,
    }

    /// <summary>
    /// 下单请求号
    /// </summary>
    public enum enMessageType_B2C
    {
        /// <summary>委托下单</summary>
        Trade_Order = 12201,
        /// <summary>撤单</summary>
        Trade_CancelOrder = 12204,
    }

    /// <summary>
    /// 出入金窗体消息号
    /// </summary>
    public enum enGID
    {
        /// <summary>签约银行</summary>
        bank = 11011,
        /// <summary>出入金</summary>
        funding = 11003,
        /// <summary>出入金完成</summary>
        capital = 13,
        /// <summary>关闭</summary>
        traderdata = 22,
    }

    /// <summary>
    /// 出入金窗体消息类型
    /// </summary>
    public enum enLID
    {
        /// <summary>请求</summary>
        money = 1,
        /// <summary>请求</summary>
        mlist = 1,
    }

    /// <summary>
    /// 出入金类型(与资金流水类型同号)
    /// </summary>
    public enum enHSRequestType
    {
        /// <summary>入金</summary>
        MoneyIn = 1,
        /// <summary>出金</summary>
        MoneyOut = 3,
    }

    /// <summary>
    /// 修改密码窗体消息号
    /// </summary>
    public enum enHSOperateType
    {
        /// <summary>修改密码</summary>
        enTraderServer = 11021,
        /// <summary>关闭</summary>
        enMsgServer = 22,
    }

    /// <summary>
    /// 修改密码窗体订阅类型
    /// </summary>
    public enum enHQServerMsg
    {
        /// <summary>推送</summary>
        enLogout = 7,
    }

    /// <summary>
    /// 修改密码请求类型
    /// </summary>
    public enum enModifyPassWord
    {
        /// <summary>请求</summary>
        enTraderLogin = 1,
    }

    /// <summary>
    /// 密码类别
    /// </summary>
    public enum enMonPassWordType
    {
        /// <summary>交易密码</summary>
        enTradePassWord = 1,
        /// <summary>资金密码</summary>
        enMoneyPassWord = 2,
        /// <summary>电话密码</summary>
        enPhonePassWord = 3,
    }

    /// <summary>
    /// 分时窗体消息号
    /// </summary>
    public enum enMessageType
    {
        /// <summary>行情</summary>
        message_quote = 1,
        /// <summary>订阅主题(行情)</summary>
        post_servertime = 1,
        /// <summary>分时</summary>
        chart_timeline = 10120,
    }

    /// <summary>
    /// 分时窗体消息类型
    /// </summary>
    public enum enMessageMode
    {
        /// <summary>请求</summary>
        request = 1,
        /// <summary>推送</summary>
        timer = 7,
    }

    /// <summary>
    /// 资金流水请求号
    /// </summary>
    public enum enTradeMessageType
    {
        /// <summary>当日资金流水</summary>
        TT_GetFundsFlowList = 11010,
    }

    #endregion

    #region 业务取值

    /// <summary>
    /// 买卖方向
    /// </summary>
    public enum enBuyOrSellType
    {
        /// <summary>买</summary>
        Buy = 1,
        /// <summary>卖</summary>
        Sell = 2,
    }

    /// <summary>
    /// 订立/调期
    /// </summary>
    public enum enOpenOrClose
    {
        /// <summary>订立</summary>
        Open = 1,
        /// <summary>调期</summary>
        Close = 2,
    }

    /// <summary>
    /// 订单类型:1 市价单, 2 限价单
    /// </summary>
    public enum enOrderType
    {
        /// <summary>市价单</summary>
        Market = 1,
        /// <summary>限价下单</summary>
        Open = 2,
    }

    /// <summary>
    /// 操作类型(与 dir_OrderOperateType 同号)
    /// </summary>
    public enum enOrderOperateType
    {
        /// <summary>系统强平</summary>
        System = 5,
        /// <summary>手工强平</summary>
        SysMatchTrade = 6,
    }

    /// <summary>
    /// 编辑单据类型
    /// </summary>
    public enum enEditOrderType
    {
        /// <summary>新单</summary>
        New = 0,
        /// <summary>修改</summary>
        Modify = 1,
    }

    /// <summary>
    /// 服务运行方式
    /// </summary>
    public enum enServiceRunMode
    {
        /// <summary>HTTP</summary>
        Http = 0,
        /// <summary>HTTPS</summary>
        Https = 1,
    }

    /// <summary>
    /// 账户状态
    /// </summary>
    public enum enAccountStatus
    {
        /// <summary>正常</summary>
        Normal = 0,
    }

    /// <summary>
    /// 账户类型
    /// </summary>
    public enum enAccountType
    {
        /// <summary>交易员</summary>
        Trader = 0,
    }

    /// <summary>
    /// 是否在下单列表显示
    /// </summary>
    public enum Rights_Show
    {
        /// <summary>隐藏</summary>
        Hide = 0,
        /// <summary>显示</summary>
        Show = 1,
    }

    #endregion

    #region 预警

    /// <summary>
    /// 预警编辑方式
    /// </summary>
    public enum EditFormOperatorType
    {
        /// <summary>新增</summary>
        Add = 1,
        /// <summary>修改</summary>
        Modify = 2,
    }

    /// <summary>
    /// 预警类型(g_dirWarnType)
    /// </summary>
    public enum WarnType
    {
        /// <summary>行情预警</summary>
        Quote = 1,
        /// <summary>资金预警</summary>
        Funds = 2,
    }

    /// <summary>
    /// 预警方式(g_dirWarnWay)
    /// </summary>
    public enum WarnWay
    {
        /// <summary>窗口</summary>
        FormNotice = 1,
        /// <summary>声音</summary>
        MusicNotice = 2,
    }

    /// <summary>
    /// 资金预警项(g_dirFundsWarnItem),用于选提示音
    /// </summary>
    public enum WarnTypeFundsItem
    {
        /// <summary>风险率</summary>
        Risk = 1,
        /// <summary>当前资产</summary>
        Rights = 2,
        /// <summary>可用履约资金</summary>
        Margn = 3,
        /// <summary>浮动盈亏</summary>
        CloseFloatPl = 4,
    }

    /// <summary>
    /// 资金预警项(g_dirFundsWarnItem)
    /// </summary>
    public enum enFundsWarnItem
    {
        /// <summary>风险率</summary>
        RiskPercent = 1,
        /// <summary>当前资产</summary>
        CurBalance = 2,
        /// <summary>可用履约资金</summary>
        AvailableFund = 3,
        /// <summary>浮动盈亏</summary>
        FloatingPL = 4,
    }

    /// <summary>
    /// 资金预警条件(g_dirFundsWarnCondition)
    /// </summary>
    public enum enFundsWarnCondition
    {
        /// <summary>大于</summary>
        GreaterThan = 1,
        /// <summary>等于</summary>
        Equal = 2,
        /// <summary>小于</summary>
        LessThan = 3,
    }

    #endregion

    #region 常量类(用作 case 标签和 Format 参数,故为 const int)

    /// <summary>
    /// 行情列表窗体消息常量
    /// </summary>
    public static class MyConst
    {
        /// <summary>行情</summary>
        public const int MessageType_MarketQuoteResponse = 1;
        /// <summary>报价深度</summary>
        public const int MessageType_MarketQuoteBiddingResponse = 2;
        /// <summary>市场状态变化</summary>
        public const int MessageType_TimeMonitor = 11;
        /// <summary>显示图表</summary>
        public const int MessageType_ChartContractList = 21;
        /// <summary>隐藏商品设置变化</summary>
        public const int MessageType_MarketInit = 26;
        /// <summary>调期成交</summary>
        public const int MessageType_SubmitOrder = 30;
        /// <summary>刷新商品参数(请求)</summary>
        public const int MessageType_RefreshContract = 11001;

        /// <summary>请求</summary>
        public const int MessageDirection_SendToServer = 1;
        /// <summary>推送</summary>
        public const int MessageDirection_ResponseToMember = 7;
        /// <summary>发往图表</summary>
        public const int MessageDirection_SendToStockchart = 7;
    }

    /// <summary>
    /// 预警窗体消息常量
    /// </summary>
    public class MyClass
    {
        /// <summary>
        /// 预警窗体订阅的消息号
        /// </summary>
        public static class enMsgClientType
        {
            /// <summary>行情</summary>
            public const int enClientType_Quote = 1;
            /// <summary>资金重算</summary>
            public const int enClientType_Funds = 40;
            /// <summary>新增预警</summary>
            public const int enClientType_AddWarnInfo = 41;
            /// <summary>修改预警</summary>
            public const int enClientType_UpdateWarnInfo = 42;
            /// <summary>启停预警</summary>
            public const int enClientType_OpenorCloseWarnInfo = 43;
            /// <summary>预警通知</summary>
            public const int enClientType_MsgNotice = 44;
        }

        /// <summary>
        /// 预警窗体消息类型
        /// </summary>
        public static class enMsgClientPostSign
        {
            /// <summary>推送</summary>
            public const int ClientSign_WarnInfo = 7;
        }
    }

    #endregion
}

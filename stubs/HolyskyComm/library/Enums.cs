// Stand-in: the message-id and message-type enums of the maker's shared library (HolyskyComm),
// written from the program's callers. Only System is used: the trading server stand-in links this file.
// The values join each request to its reply and each push to its subscribers (see the id table in
// src/MyEnums.cs): MsgType 1 = request, 3 = reply, 7 = push; trade requests are 10001..19999.

namespace HolyskyComm.library
{
    /// <summary>
    /// 消息类型(Sign 的第二段)。同一值有多个名称:各窗体沿用各自的叫法。
    /// </summary>
    public enum enHSMessageType
    {
        /// <summary>未知</summary>
        Unknown = 0,

        #region 请求 = 1

        /// <summary>请求</summary>
        Request = 1,
        /// <summary>请求</summary>
        Req = 1,
        /// <summary>请求</summary>
        eReq = 1,

        #endregion

        /// <summary>撤回未处理的请求</summary>
        Reply = 2,

        #region 成功应答 = 3

        /// <summary>应答</summary>
        Response = 3,
        /// <summary>应答</summary>
        RESPONSE = 3,
        /// <summary>应答</summary>
        enResponse = 3,
        /// <summary>应答</summary>
        answer = 3,
        /// <summary>应答</summary>
        OK = 3,
        /// <summary>应答</summary>
        NEW = 3,
        /// <summary>应答</summary>
        HSMessageType_Responses = 3,
        /// <summary>应答</summary>
        Opened = 3,
        /// <summary>应答</summary>
        Result = 3,
        /// <summary>应答</summary>
        ReadResponse = 3,
        /// <summary>应答</summary>
        DataTransfer = 3,
        /// <summary>应答</summary>
        HS_RETURN_SUCCESSED = 3,
        /// <summary>应答</summary>
        HSACKSUC = 3,
        /// <summary>应答</summary>
        Def = 3,
        /// <summary>应答</summary>
        ResultCode = 3,
        /// <summary>应答</summary>
        Receive = 3,
        /// <summary>应答(自己请求的通知)</summary>
        TypeNotify = 3,

        #endregion

        /// <summary>处理异常(失败的应答)</summary>
        Exception = 4,
        /// <summary>处理超时(失败的应答)</summary>
        TimeOut = 5,

        #region 推送 = 7

        /// <summary>推送</summary>
        BroadCast = 7,
        /// <summary>推送</summary>
        Broadcast = 7,
        /// <summary>推送</summary>
        Post = 7,
        /// <summary>推送</summary>
        Annovance = 7,
        /// <summary>推送</summary>
        Service = 7,
        /// <summary>推送</summary>
        Push = 7,
        /// <summary>推送</summary>
        PushMsg = 7,
        /// <summary>推送</summary>
        Raise = 7,
        /// <summary>推送</summary>
        FormActive = 7,
        /// <summary>推送(行情列表)</summary>
        TypeResponse = 7,
        /// <summary>窗体间通知(与推送同一通道)</summary>
        REQUEST = 7,

        #endregion
    }

    /// <summary>
    /// 持货单窗体订阅的消息号
    /// </summary>
    public enum MessageType
    {
        /// <summary>行情</summary>
        Quote = 1,
        /// <summary>市场状态变化</summary>
        MarketStateOnOff = 11,
        /// <summary>持货单列表已更新(缓存 g_dtHoldOrder)</summary>
        Holdlimitedlist = 16,
        /// <summary>委托成交后同步</summary>
        DealRecord = 32,
        /// <summary>刷新持货</summary>
        MaketDataPacket = 35,
        /// <summary>交易员登出</summary>
        TraderLogout = 46,
        /// <summary>持货单查询(请求)</summary>
        HoldOrderQuery = 11006,
    }

    /// <summary>
    /// 调期单窗体使用的消息号
    /// </summary>
    public enum HSMessageConstant
    {
        /// <summary>委托成交推送</summary>
        Cmd_Trade_LimitOrderTradeC2B = 7,
        /// <summary>刷新持货</summary>
        Cmd_Trade_HoldRefreshC2B = 35,
        /// <summary>刷新全部头寸</summary>
        Cmd_TradeMember_Refresh = 34,
        /// <summary>当日调期单(请求)</summary>
        Cmd_TradeMember_GetMyCloseOrder = 11008,
    }

    /// <summary>
    /// 系统设置窗体使用的消息号
    /// </summary>
    public enum HSMessageID
    {
        /// <summary>关闭全部对话框(锁屏/强制退出)</summary>
        CLOSEALL = 22,
        /// <summary>隐藏商品设置已变化</summary>
        CONTRACTSETTING = 26,
    }

    /// <summary>
    /// 预警编辑窗体使用的消息号
    /// </summary>
    public enum HSMessageType
    {
        /// <summary>关闭全部对话框</summary>
        ClientExit = 22,
        /// <summary>新增预警</summary>
        AddWarn = 41,
        /// <summary>修改预警</summary>
        ModifyWarn = 42,
    }

    /// <summary>
    /// 分页工具操作权限
    /// </summary>
    public enum enViewRight
    {
        /// <summary>不可操作</summary>
        None = 0,
        /// <summary>可翻页</summary>
        Legal = 1,
    }
}

namespace HolyskyComm
{
    /// <summary>
    /// 缓存的协议号:应答与其请求同号,推送与服务端的 pi 同号
    /// </summary>
    public enum enumProtocol
    {
        /// <summary>登录</summary>
        enum_S2C_Service_CheckUser = 10001,
        /// <summary>逐笔历史</summary>
        enum_S2C_HisKLin_Ticks = 10113,
        /// <summary>报价深度</summary>
        enum_S2C_Notice_QuotePrice = 10114,
        /// <summary>商品列表</summary>
        enum_S2C_Contract = 11002,
        /// <summary>商品交易参数</summary>
        enum_S2C_Order_Account_Conf = 11001,
        /// <summary>持货单</summary>
        enum_S2C_HoldOrder = 11006,
        /// <summary>当日委托单</summary>
        enum_S2C_LimitOrder = 11007,
        /// <summary>签约银行</summary>
        enum_S2C_BankInfor = 11011,
        /// <summary>开盘/昨收/昨结价</summary>
        enum_S2C_Price = 11012,
        /// <summary>仓库列表</summary>
        enum_S2C_WareHouse = 11022,
        /// <summary>系统公告推送</summary>
        enum_S2C_Notice_System = 15254,
        /// <summary>委托成交推送</summary>
        enum_S2C_Notice_Dealing = 15255,
        /// <summary>斩仓推送</summary>
        enum_S2C_Notice_ZhanCang = 15256,
        /// <summary>市场状态推送</summary>
        enum_S2C_Notice_MarketStatus = 15257,
        /// <summary>资金变更推送</summary>
        enum_S2C_Notice_FundsChange = 15260,
    }
}

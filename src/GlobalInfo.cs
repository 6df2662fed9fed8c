/*
 * Holds the client's process-wide state as plain public static members that forms and services
 * read and write directly: message-sign formats and a sequence counter, file paths, runtime flags,
 * the current service and login, cached market and order data, lookup dictionaries and grid
 * styling. A request sign is built by formatting a message number, a message type and one fresh
 * g_iMsgQuantity value into g_MsgFormat; subscription topics use g_MsgFormat_Post without the
 * sequence. The layout and warning paths are computed once from g_szDomainPath when the type
 * initializes, so changing g_szDomainPath later does not change them. The dictionaries start empty
 * here, so lookups need ContainsKey first. Only the counter is synchronized.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net;
using System.Threading;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 全局信息:消息格式、当前服务与登录状态、缓存数据、字典、路径与界面样式
    /// </summary>
    public static class GlobalInfo
    {
        #region 消息格式

        /// <summary>
        /// 请求/应答消息标识格式:消息号|消息类型|消息序号
        /// </summary>
        public const string g_MsgFormat = "{0}|{1}|{2}";

        /// <summary>
        /// 推送主题格式:消息号|消息类型
        /// </summary>
        public const string g_MsgFormat_Post = "{0}|{1}";

        /// <summary>
        /// 消息序号计数
        /// </summary>
        private static int m_iMsgQuantity = 0;

        /// <summary>
        /// 消息序号:每次读取得到一个新序号,使各消息标识互不相同
        /// </summary>
        public static int g_iMsgQuantity
        {
            // Interlocked.Increment adds one to m_iMsgQuantity atomically and returns the new
            // value, so every read of this property yields a distinct number, even when threads
            // read at the same moment: the first read returns 1, the next 2, and so on. Because
            // reading changes the counter, read it once per message and keep the value; two reads
            // for one message use up two numbers. Example: g_MsgFormat with message 5, type 1 and
            // a read returning 7 gives "5|1|7". Past int.MaxValue the increment wraps to
            // int.MinValue without throwing.
            get { return Interlocked.Increment(ref m_iMsgQuantity); }
        }

        /// <summary>
        /// 窗体处理消息的委托(在界面线程上调用)
        /// </summary>
        public delegate void Del_MessageResponse(HSMessageStruct msg);

        /// <summary>
        /// 订立/调期
        /// </summary>
        public enum enOpenClose
        {
            /// <summary>订立</summary>
            Open = 1,
            /// <summary>调期</summary>
            Close = 2,
        }

        /// <summary>
        /// 按买卖方向显示数量:卖出数量前加负号
        /// </summary>
        /// <param name="bsflag">1 买, 2 卖</param>
        /// <param name="qty">已格式化的数量</param>
        public static string FormatQtyByBuyOrSell(int bsflag, string qty)
        {
            // Only a Sell flag with non-empty text gets the sign; a Buy flag, any other integer,
            // and null or empty text fall through to the unchanged return below. The check
            // compares against enBuyOrSellType.Sell, so which flag number means sell follows that
            // enum. The quantity is never parsed: callers pass text already formatted, such as
            // ContractInfo.FormatQty output or decimal.ToString in LimitOrderForm, so their digit
            // grouping and decimals are kept as they are.
            if (bsflag == (int)enBuyOrSellType.Sell && !string.IsNullOrEmpty(qty))
            {
                // The sign is added as text only: a sell quantity shown as "1,200" becomes
                // "-1,200", and "0" becomes "-0", because the value is not checked as a number.
                return "-" + qty;
            }
            // Reached for non-sell flags and for null or empty text, which come back exactly as
            // given, so a null quantity stays null rather than becoming an empty string.
            return qty;
        }

        #endregion 消息格式

        #region 路径与系统设置

        /// <summary>
        /// 程序目录(以路径分隔符结尾)
        /// </summary>
        public static string g_szDomainPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 系统默认布局文件
        /// </summary>
        public static string g_szDefaultLayoutXml = g_szDomainPath + "config\\layout.xml";

        /// <summary>
        /// 用户布局文件(登录后按服务与账户设置)
        /// </summary>
        public static string g_szDefaultLayoutXml_Custom = g_szDomainPath + "userconfig\\layout.xml";

        /// <summary>
        /// 预警设置文件(登录后按服务与账户设置)
        /// </summary>
        public static string g_WarnInfoDefaultFile = g_szDomainPath + "userconfig\\warninfo.xml";

        /// <summary>
        /// 公司网址
        /// </summary>
        public static string g_szCompanyUrl = string.Empty;

        /// <summary>
        /// 帮助网址(为空时用线路的帮助地址)
        /// </summary>
        public static string g_szHelpUrl = string.Empty;

        /// <summary>
        /// 无价格时显示的内容
        /// </summary>
        public static string g_szPriceBlankFlag = "--";

        /// <summary>
        /// 图表最大K线数
        /// </summary>
        public static int g_szChartMaxLineCount = 2000;

        /// <summary>
        /// 特殊消息发送间隔(毫秒)
        /// </summary>
        public static int g_bSpecialMessageInterval = 0;

        /// <summary>
        /// 是否使用系统代理
        /// </summary>
        public static bool g_bIsOpenAgent = false;

        /// <summary>
        /// 是否显示图表
        /// </summary>
        public static bool g_bIsShowChart = true;

        /// <summary>
        /// 是否多选撤单
        /// </summary>
        public static bool g_bMulCancleOrder = false;

        /// <summary>
        /// 成交后是否刷新持货
        /// </summary>
        public static bool g_bIsSystemDealUpdateHold = true;

        /// <summary>
        /// 代理
        /// </summary>
        public static IWebProxy g_oWebProxy = null;

        #endregion 路径与系统设置

        #region 运行状态

        /// <summary>
        /// 公告窗体是否已显示
        /// </summary>
        public static bool g_bIsShowBulletinForm = false;

        /// <summary>
        /// 是否有新公告
        /// </summary>
        public static bool g_IsHasNewBulletin = false;

        /// <summary>
        /// 会话是否已失效(失效后不再发送请求)
        /// </summary>
        public static bool m_bIsSessionFailure = false;

        /// <summary>
        /// 市场状态(-1:尚未取得)
        /// </summary>
        public static int g_iMarketStatus = -1;

        /// <summary>
        /// 服务器时间与本机时间之差(秒)
        /// </summary>
        public static double g_dbServerTimeDelay = 0;

        /// <summary>
        /// 下单窗体位置
        /// </summary>
        public static Point g_pOrderFormLoaction = Point.Empty;

        #endregion 运行状态

        #region 服务、登录与账户

        /// <summary>
        /// 当前选择的服务(登录后设置)
        /// </summary>
        public static MyService g_oCurSelService = null;

        /// <summary>
        /// 登录信息
        /// </summary>
        public static LoginInfo g_oLoginInfo = new LoginInfo();

        /// <summary>
        /// 本地账户设置
        /// </summary>
        public static AccountLocalSystemInfo g_oAccountLocalSystemInfo = new AccountLocalSystemInfo();

        /// <summary>
        /// 用户定制信息
        /// </summary>
        public static MyCustomInfo CustomInfo = new MyCustomInfo();

        #endregion 服务、登录与账户

        #region 缓存数据

        /// <summary>
        /// 商品列表
        /// </summary>
        public static ContractArrayList g_oContractList = new ContractArrayList();

        /// <summary>
        /// 最新行情
        /// </summary>
        public static QuoteArrayList g_oQuoteList = new QuoteArrayList();

        /// <summary>
        /// 最新报价深度
        /// </summary>
        public static QuotePVArrayList g_oQuotePVList = new QuotePVArrayList();

        /// <summary>
        /// 各商品的历史行情
        /// </summary>
        public static Dictionary<long, HisQuoteArrayList> m_dirHisQuote = new Dictionary<long, HisQuoteArrayList>();

        /// <summary>
        /// 持货单
        /// </summary>
        public static DataTable g_dtHoldOrder = new DataTable();

        /// <summary>
        /// 当日委托单
        /// </summary>
        public static DataTable g_dtLimitOrder = new DataTable();

        /// <summary>
        /// 签约银行
        /// </summary>
        public static DataTable g_dtBankInfor = new DataTable();

        /// <summary>
        /// 仓库列表
        /// </summary>
        public static DataTable g_dtWareHouse = null;

        #endregion 缓存数据

        #region 界面样式

        /// <summary>
        /// 登录背景图
        /// </summary>
        public static Image CustomerLoginBGImage = null;

        /// <summary>
        /// 程序图标
        /// </summary>
        public static Icon CustomerMainIcon = SystemIcons.Application;

        /// <summary>
        /// 系统字体
        /// </summary>
        public static Font g_fSystemCustomFont = null;

        /// <summary>
        /// 窗体主色
        /// </summary>
        public static Color g_cVistaFormColor = Color.FromArgb(45, 80, 130);

        /// <summary>
        /// 表格样式
        /// </summary>
        public static DataGridViewSkin g_cDataGridViewSkin = new DataGridViewSkin();

        /// <summary>
        /// 表格布局图标
        /// </summary>
        public static Icon g_iconGridViewLayOut = null;

        /// <summary>
        /// 表格复选框:选中
        /// </summary>
        public static Image g_pngGridViewCheck = null;

        /// <summary>
        /// 表格复选框:未选中
        /// </summary>
        public static Image g_pngGridViewUnCheck = null;

        #endregion 界面样式

        #region 字典(在 BizCommCenter.InitData 中填充)

        /// <summary>操作类型</summary>
        public static Dictionary<int, string> dir_OrderOperateType = new Dictionary<int, string>();
        /// <summary>市场状态</summary>
        public static Dictionary<int, string> dir_MarketStatusType = new Dictionary<int, string>();
        /// <summary>保证金类型</summary>
        public static Dictionary<int, string> dir_MarginType = new Dictionary<int, string>();
        /// <summary>手续费类型</summary>
        public static Dictionary<int, string> dir_ChargeType = new Dictionary<int, string>();
        /// <summary>递延费类型</summary>
        public static Dictionary<int, string> dir_DeferredType = new Dictionary<int, string>();
        /// <summary>买卖方向</summary>
        public static Dictionary<int, string> dir_BSType = new Dictionary<int, string>();
        /// <summary>账户状态</summary>
        public static Dictionary<int, string> dir_AccountStatus = new Dictionary<int, string>();
        /// <summary>资金流水类型</summary>
        public static Dictionary<int, string> dir_FundsFlowType = new Dictionary<int, string>();
        /// <summary>报价单位</summary>
        public static Dictionary<string, string> dir_QTunit = new Dictionary<string, string>();
        /// <summary>委托单状态</summary>
        public static Dictionary<int, string> dir_LimitOrderStatus = new Dictionary<int, string>();
        /// <summary>委托调期方式</summary>
        public static Dictionary<int, string> dir_LimitOrderCloseType = new Dictionary<int, string>();
        /// <summary>订立/调期</summary>
        public static Dictionary<int, string> dir_OpenCloseType = new Dictionary<int, string>();
        /// <summary>成交性质</summary>
        public static Dictionary<int, string> dir_QuoteType = new Dictionary<int, string>();
        /// <summary>仓单流水类型</summary>
        public static Dictionary<int, string> dir_WarehouseReceiptFlow = new Dictionary<int, string>();
        /// <summary>提货单状态</summary>
        public static Dictionary<int, string> dir_DeliveryStatus = new Dictionary<int, string>();
        /// <summary>证件类型</summary>
        public static Dictionary<int, string> dir_Certtype = new Dictionary<int, string>();
        /// <summary>证件类型</summary>
        public static Dictionary<int, string> dir_PapersType = new Dictionary<int, string>();
        /// <summary>交易方式</summary>
        public static Dictionary<int, string> dir_TraderLimiteType = new Dictionary<int, string>();
        /// <summary>斩仓类型</summary>
        public static Dictionary<int, string> dir_ZanCanType = new Dictionary<int, string>();

        /// <summary>预警类型</summary>
        public static Dictionary<string, string> g_dirWarnType = new Dictionary<string, string>();
        /// <summary>行情预警条件</summary>
        public static Dictionary<string, string> g_dirQuoteWarnCondition = new Dictionary<string, string>();
        /// <summary>资金预警条件</summary>
        public static Dictionary<string, string> g_dirFundsWarnCondition = new Dictionary<string, string>();
        /// <summary>资金预警项</summary>
        public static Dictionary<string, string> g_dirFundsWarnItem = new Dictionary<string, string>();
        /// <summary>预警间隔(秒)</summary>
        public static Dictionary<string, string> g_dirWarnLimitTime = new Dictionary<string, string>();
        /// <summary>预警方式</summary>
        public static Dictionary<string, string> g_dirWarnWay = new Dictionary<string, string>();
        /// <summary>预警状态</summary>
        public static Dictionary<string, string> g_dirWarnStatus = new Dictionary<string, string>();

        #endregion 字典
    }
}

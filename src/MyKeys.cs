// 说明:报文与表格的键名(服务端 JSON 字段名、DataTable 列名)。只引用 System:交易服务端替身直接链接本文件。
// 键名规则:去掉分组前缀及 req_/res_/Record_/body_/Info_/System_/Trade_ 等段,如 HoldOrder_qty → "qty"。

namespace MemberClient
{
    /// <summary>
    /// 报文键名
    /// </summary>
    public static class MyKeys
    {
        #region BankInfo

        /// <summary>
        /// Every member of this class is a public const string, so the compiler copies each literal
        /// into every place that uses it; a changed value reaches only code rebuilt against this
        /// file. Being constants, the keys can also serve as switch case labels and attribute
        /// arguments.
        /// </summary>
        public const string BankInfo_bankid = "bankid";
        public const string BankInfo_bankname = "bankname";
        public const string BankInfo_bntime = "bntime";
        public const string BankInfo_edtime = "edtime";
        /// <summary>
        /// The req_ segment exists only in the constant name. The wire value is the same "did" that
        /// many other groups use for both request and response, so all of those names address one
        /// field.
        /// </summary>
        public const string BankInfo_req_did = "did";

        #endregion BankInfo

        #region Bulletin

        /// <summary>
        /// All four Bulletin_Info_ keys are plain words; "id", "time" and "title" recur in other
        /// groups, such as Chart_TimeLine_id, NoticeMsg_time and NoticeMsg_title. A table that
        /// mixes bulletin rows with those records cannot tell them apart by column name.
        /// </summary>
        public const string Bulletin_Info_content = "content";
        public const string Bulletin_Info_id = "id";
        public const string Bulletin_Info_sendername = "sendername";
        public const string Bulletin_Info_time = "time";
        public const string Bulletin_Info_title = "title";
        public const string Bulletin_Info_validtime = "validtime";
        /// <summary>
        /// Request keys for a date range. "begintime" and "endtime" are exactly the strings sent by
        /// FundsFlow, SummaryReport and the _his keys of the order and funds groups, so every
        /// history query shares one pair of field names.
        /// </summary>
        public const string Bulletin_req_begintime = "begintime";
        public const string Bulletin_req_did = "did";
        public const string Bulletin_req_endtime = "endtime";

        #endregion Bulletin

        #region Chart

        /// <summary>
        /// The value "id" drops the TimeLine_ segment as well as the Chart_ group. That segment is
        /// not in the header's list, so the wire string cannot always be rebuilt just by removing
        /// the listed segments; read the literal instead.
        /// </summary>
        public const string Chart_TimeLine_id = "id";
        public const string Chart_count = "count";
        public const string Chart_directiontype = "directiontype";
        public const string Chart_quotetype = "quotetype";
        /// <summary>
        /// "symbolid" and Contract_symbol's "symbol" are different strings. A value taken from a
        /// contract row under one key has to be renamed before it is sent under the other.
        /// </summary>
        public const string Chart_symbolid = "symbolid";
        public const string Chart_time = "time";

        #endregion Chart

        #region CloseOrder

        /// <summary>
        /// Close and hold records carry side as "bsflag", while the order request uses
        /// CommitOrder_buysellflag ("buysellflag"). These are separate keys, so a side read from a
        /// record must be re-keyed before it goes into an order request.
        /// </summary>
        public const string CloseOrder_bsflag = "bsflag";
        public const string CloseOrder_charge = "charge";
        public const string CloseOrder_closeordernumber = "closeordernumber";
        public const string CloseOrder_closepl = "closepl";
        public const string CloseOrder_closeprice = "closeprice";
        public const string CloseOrder_closetime = "closetime";
        public const string CloseOrder_contractid = "contractid";
        public const string CloseOrder_contractname = "contractname";
        public const string CloseOrder_deferred = "deferred";
        /// <summary>
        /// CloseOrder_did and CloseOrder_req_did both resolve to "did". Either name reads or writes
        /// the same field, and changing only one of them would split request and response apart.
        /// </summary>
        public const string CloseOrder_did = "did";
        public const string CloseOrder_holdordernumber = "holdordernumber";
        public const string CloseOrder_holdprice = "holdprice";
        public const string CloseOrder_limitordernumber = "limitordernumber";
        public const string CloseOrder_openprice = "openprice";
        public const string CloseOrder_opentime = "opentime";
        public const string CloseOrder_operatetype = "operatetype";
        public const string CloseOrder_orderoperator = "orderoperator";
        public const string CloseOrder_othername = "othername";
        public const string CloseOrder_qty = "qty";
        /// <summary>
        /// The trailing _his is dropped too: CloseOrder_req_begintime_his yields "begintime", the
        /// same string as Bulletin_req_begintime. The server therefore sees no separate history
        /// field name.
        /// </summary>
        public const string CloseOrder_req_begintime_his = "begintime";
        public const string CloseOrder_req_did = "did";
        public const string CloseOrder_req_endtime_his = "endtime";
        public const string CloseOrder_tradedate = "tradedate";

        #endregion CloseOrder

        #region CommitOrder

        /// <summary>
        /// Field names for placing an order. Several of them differ from the record keys for the
        /// same idea, for example "orderqty" here against "qty" in HoldOrder, CloseOrder and
        /// OpenOrder.
        /// </summary>
        public const string CommitOrder_buysellflag = "buysellflag";
        public const string CommitOrder_contractid = "contractid";
        public const string CommitOrder_did = "did";
        public const string CommitOrder_lttype = "lttype";
        /// <summary>
        /// "opencloseflag" in the request and LimitOrder_ocflag ("ocflag") in limit-order rows are
        /// distinct strings, so neither can be used to look up the other's field.
        /// </summary>
        public const string CommitOrder_opencloseflag = "opencloseflag";
        public const string CommitOrder_orderprice = "orderprice";
        public const string CommitOrder_orderqty = "orderqty";
        public const string CommitOrder_ordertype = "ordertype";
        public const string CommitOrder_requesttime = "requesttime";
        /// <summary>调期的持货单号(调期下单)</summary>
        public const string CommitOrder_holdordernumber = "holdordernumber";

        #endregion CommitOrder

        #region Contract

        /// <summary>
        /// Only the leading Contract_ group name is removed. Inner underscores stay in the value,
        /// so Contract_charge_close gives "charge_close", not "close".
        /// </summary>
        public const string Contract_agreeunit = "agreeunit";
        public const string Contract_buymaxqty = "buymaxqty";
        public const string Contract_category = "category";
        public const string Contract_charge_close = "charge_close";
        public const string Contract_charge_open = "charge_open";
        public const string Contract_charge_type = "charge_type";
        public const string Contract_close_order_buy = "close_order_buy";
        public const string Contract_close_order_cancle = "close_order_cancle";
        public const string Contract_close_order_sell = "close_order_sell";
        public const string Contract_deferred_buy = "deferred_buy";
        public const string Contract_deferred_sell = "deferred_sell";
        public const string Contract_deferred_type = "deferred_type";
        public const string Contract_filenumber = "filenumber";
        public const string Contract_fluctuat = "fluctuat";
        /// <summary>
        /// This value keeps an upper-case P. Unlike the all-lowercase contract keys around it, it
        /// only matches a case-sensitive lookup when written exactly so.
        /// </summary>
        public const string Contract_guidePrice = "guidePrice";
        public const string Contract_id = "id";
        public const string Contract_margin_freezed = "margin_freezed";
        /// <summary>
        /// Margin keys come in numbered pairs: margin_hold_n with margin_hold_days_n, for n from 1
        /// to 3. The digit is part of the wire string, and nothing here derives one key from
        /// another, so a further tier would need its own pair of constants.
        /// </summary>
        public const string Contract_margin_hold_1 = "margin_hold_1";
        public const string Contract_margin_hold_2 = "margin_hold_2";
        public const string Contract_margin_hold_3 = "margin_hold_3";
        public const string Contract_margin_hold_days_1 = "margin_hold_days_1";
        public const string Contract_margin_hold_days_2 = "margin_hold_days_2";
        public const string Contract_margin_hold_days_3 = "margin_hold_days_3";
        public const string Contract_margin_type = "margin_type";
        public const string Contract_margin_userd = "margin_userd";
        public const string Contract_maxqty = "maxqty";
        public const string Contract_minqty = "minqty";
        public const string Contract_netmaxqty = "netmaxqty";
        public const string Contract_open_order_buy = "open_order_buy";
        public const string Contract_open_order_cancle = "open_order_cancle";
        public const string Contract_open_order_sell = "open_order_sell";
        public const string Contract_qtunit = "qtunit";
        public const string Contract_quote_amplitude = "quote_amplitude";
        /// <summary>
        /// The quote_ segment is kept in these values, so Contract_quote_lastprice is
        /// "quote_lastprice", not "lastprice". Contract rows and Chart requests therefore never
        /// share a quote column name.
        /// </summary>
        public const string Contract_quote_buyprice = "quote_buyprice";
        public const string Contract_quote_changepercent = "quote_changepercent";
        public const string Contract_quote_changevalue = "quote_changevalue";
        public const string Contract_quote_curvolume = "quote_curvolume";
        public const string Contract_quote_flag = "quote_flag";
        public const string Contract_quote_highprice = "quote_highprice";
        public const string Contract_quote_holdvolume = "quote_holdvolume";
        public const string Contract_quote_lastprice = "quote_lastprice";
        public const string Contract_quote_lowprice = "quote_lowprice";
        public const string Contract_quote_open = "quote_open";
        public const string Contract_quote_sellprice = "quote_sellprice";
        public const string Contract_quote_time = "quote_time";
        public const string Contract_quote_turnover = "quote_turnover";
        public const string Contract_quote_volume = "quote_volume";
        public const string Contract_quote_yesterdayclose = "quote_yesterdayclose";
        public const string Contract_quote_yesterdayreckon = "quote_yesterdayreckon";
        /// <summary>
        /// The contract request sends only "did", the same string as Contract_req_did's
        /// counterparts in most other groups.
        /// </summary>
        public const string Contract_req_did = "did";
        public const string Contract_rights_show = "rights_show";
        public const string Contract_scale = "scale";
        public const string Contract_scalemul = "scalemul";
        public const string Contract_sellmaxqty = "sellmaxqty";
        public const string Contract_showhide_flag = "showhide_flag";
        public const string Contract_showorder = "showorder";
        public const string Contract_stepunit = "stepunit";
        public const string Contract_symbol = "symbol";
        public const string Contract_symbolname = "symbolname";
        public const string Contract_tradestatus = "tradestatus";
        /// <summary>
        /// Contract view keys go up to the _2 suffix, while TraderFunds stops at _1 yet uses the
        /// identical strings "view_name", "view_value", "view_name_1" and "view_value_1". Both
        /// kinds of table share those column names.
        /// </summary>
        public const string Contract_view_name = "view_name";
        public const string Contract_view_name_1 = "view_name_1";
        public const string Contract_view_name_2 = "view_name_2";
        public const string Contract_view_value = "view_value";
        public const string Contract_view_value_1 = "view_value_1";
        public const string Contract_view_value_2 = "view_value_2";

        #endregion Contract

        #region DataPacket

        /// <summary>
        /// "head" and "body" are the two top-level members of a packet. The DataPacket_body_
        /// constants name members inside the body, and their value drops the body_ segment:
        /// DataPacket_body_funds gives "funds".
        /// </summary>
        public const string DataPacket_body = "body";
        public const string DataPacket_body_bulletinInfo = "bulletinInfo";
        public const string DataPacket_body_ctt = "ctt";
        /// <summary>
        /// "funds" equals SummaryReport_Record_funds, and "limitorder" on the next lines equals
        /// SummaryReport_Record_limitorder. The same string names a body member and a summary
        /// record, so context decides which one is meant.
        /// </summary>
        public const string DataPacket_body_funds = "funds";
        public const string DataPacket_body_kqn = "kqn";
        public const string DataPacket_body_limitorder = "limitorder";
        public const string DataPacket_body_noticeinfo = "noticeinfo";
        /// <summary>
        /// "page" is also View_page, so the paging value in a body and in a view are read under one
        /// name.
        /// </summary>
        public const string DataPacket_body_page = "page";
        public const string DataPacket_head = "head";

        #endregion DataPacket

        #region FundsFlow

        /// <summary>
        /// FundsFlow_did and FundsFlow_req_did are both "did", so flow rows and flow requests carry
        /// the account field under one key.
        /// </summary>
        public const string FundsFlow_amount = "amount";
        public const string FundsFlow_balance = "balance";
        public const string FundsFlow_desc = "desc";
        public const string FundsFlow_did = "did";
        public const string FundsFlow_fwid = "fwid";
        public const string FundsFlow_fwtype = "fwtype";
        public const string FundsFlow_ortime = "ortime";
        public const string FundsFlow_req_begintime = "begintime";
        public const string FundsFlow_req_did = "did";
        public const string FundsFlow_req_endtime = "endtime";
        public const string FundsFlow_rnno = "rnno";
        public const string FundsFlow_tradedate = "tradedate";

        #endregion FundsFlow

        #region Heart

        /// <summary>
        /// Heart has no "did" key. Note that "tedate" and "tradetime" are different strings from
        /// the "tradedate" used by the order, funds and market-status groups, so a heartbeat date
        /// cannot be read with a tradedate key.
        /// </summary>
        public const string Heart_mtstatus = "mtstatus";
        public const string Heart_tedate = "tedate";
        public const string Heart_tradetime = "tradetime";

        #endregion Heart

        #region HoldOrder

        public const string HoldOrder_actualpl = "actualpl";
        public const string HoldOrder_bsflag = "bsflag";
        public const string HoldOrder_closeprice = "closeprice";
        public const string HoldOrder_contractid = "contractid";
        public const string HoldOrder_contractname = "contractname";
        public const string HoldOrder_did = "did";
        public const string HoldOrder_floatpl = "floatpl";
        public const string HoldOrder_fzqty = "fzqty";
        public const string HoldOrder_holddays = "holddays";
        public const string HoldOrder_holdordernumber = "holdordernumber";
        public const string HoldOrder_holdprice = "holdprice";
        public const string HoldOrder_lttype = "lttype";
        /// <summary>
        /// "lttypestr" and "lttype" are two separate fields. Code that reads one does not get the
        /// other, even though they sit side by side in the same record.
        /// </summary>
        public const string HoldOrder_lttypestr = "lttypestr";
        public const string HoldOrder_openprice = "openprice";
        public const string HoldOrder_opentime = "opentime";
        public const string HoldOrder_orderoperator = "orderoperator";
        public const string HoldOrder_othername = "othername";
        public const string HoldOrder_qty = "qty";
        public const string HoldOrder_reckonpl = "reckonpl";
        public const string HoldOrder_reckonprice = "reckonprice";
        public const string HoldOrder_remaindays = "remaindays";
        public const string HoldOrder_req_begintime_his = "begintime";
        public const string HoldOrder_req_did = "did";
        public const string HoldOrder_req_endtime_his = "endtime";
        public const string HoldOrder_tradedate = "tradedate";
        /// <summary>
        /// "view_bsflag" is distinct from "bsflag" above, so a hold row can carry both columns
        /// without a clash.
        /// </summary>
        public const string HoldOrder_view_bsflag = "view_bsflag";

        #endregion HoldOrder

        #region LimitOrder

        /// <summary>
        /// Trade_ is dropped from these values. As a result, four of them ("bsflag", "did",
        /// "ocflag" and "ordernumber") equal the matching LimitOrder_ keys below. A DataTable
        /// cannot hold two columns with one name, so a trade sub-record and its limit order meet on
        /// those columns.
        /// </summary>
        public const string LimitOrder_Trade_bsflag = "bsflag";
        public const string LimitOrder_Trade_did = "did";
        public const string LimitOrder_Trade_ocflag = "ocflag";
        public const string LimitOrder_Trade_ordernumber = "ordernumber";
        public const string LimitOrder_Trade_price = "price";
        /// <summary>
        /// "qty" here is not LimitOrder_orderqty or LimitOrder_tradeqty. It is the same string as
        /// HoldOrder_qty, CloseOrder_qty and OpenOrder_qty.
        /// </summary>
        public const string LimitOrder_Trade_qty = "qty";
        public const string LimitOrder_Trade_time = "time";
        public const string LimitOrder_Trade_tradenumber = "tradenumber";
        public const string LimitOrder_bsflag = "bsflag";
        public const string LimitOrder_contractid = "contractid";
        public const string LimitOrder_contractname = "contractname";
        public const string LimitOrder_did = "did";
        public const string LimitOrder_fzcharge = "fzcharge";
        /// <summary>
        /// "fzmg" is also TraderFunds_fzmg, so a limit-order row and a funds row use one column
        /// name for it.
        /// </summary>
        public const string LimitOrder_fzmg = "fzmg";
        public const string LimitOrder_lttype = "lttype";
        public const string LimitOrder_ocflag = "ocflag";
        public const string LimitOrder_optype = "optype";
        public const string LimitOrder_ordernumber = "ordernumber";
        public const string LimitOrder_orderoperator = "orderoperator";
        public const string LimitOrder_orderprice = "orderprice";
        public const string LimitOrder_orderqty = "orderqty";
        public const string LimitOrder_orderstatus = "orderstatus";
        public const string LimitOrder_ordertime = "ordertime";
        public const string LimitOrder_othername = "othername";
        public const string LimitOrder_req_begintime_his = "begintime";
        public const string LimitOrder_req_did = "did";
        public const string LimitOrder_req_endtime_his = "endtime";
        public const string LimitOrder_tradedate = "tradedate";
        public const string LimitOrder_tradeprice = "tradeprice";
        public const string LimitOrder_tradeqty = "tradeqty";

        #endregion LimitOrder

        #region LoginInfo

        /// <summary>
        /// Several LoginInfo values, such as "EncryptionType", "PreLoginIp" and "UpdateUrl", keep
        /// their capital letters. Only a lookup using this exact casing is sure to match, unlike
        /// the lower-case keys used almost everywhere else.
        /// </summary>
        public const string LoginInfo_EncryptionType = "EncryptionType";
        public const string LoginInfo_IsFocusModifyPassWord = "IsFocusModifyPassWord";
        public const string LoginInfo_PreLoginIp = "PreLoginIp";
        public const string LoginInfo_PreLoginTime = "PreLoginTime";
        public const string LoginInfo_Tel = "Tel";
        public const string LoginInfo_UpdateFlag = "UpdateFlag";
        public const string LoginInfo_UpdateUrl = "UpdateUrl";
        /// <summary>
        /// "clientticket" and "serverticket" (below) are separate fields of the login answer.
        /// Neither key reads the other.
        /// </summary>
        public const string LoginInfo_clientticket = "clientticket";
        public const string LoginInfo_did = "did";
        public const string LoginInfo_drcode = "drcode";
        public const string LoginInfo_drctid = "drctid";
        public const string LoginInfo_name = "name";
        public const string LoginInfo_serverticket = "serverticket";
        public const string LoginInfo_sessionid = "sessionid";
        public const string LoginInfo_uid = "uid";
        /// <summary>登录账号(登录请求)</summary>
        public const string LoginInfo_req_account = "account";
        /// <summary>登录密码 MD5(登录请求)</summary>
        public const string LoginInfo_req_pwd = "pwd";

        #endregion LoginInfo

        #region MarketStatus

        /// <summary>
        /// "status" is shared with TraderFunds_status, the warehouse receipt status keys and
        /// Warn_info_status. What a status value means depends on which packet it came from, not on
        /// the key.
        /// </summary>
        public const string MarketStatus_req_did = "did";
        public const string MarketStatus_status = "status";
        public const string MarketStatus_tradedate = "tradedate";

        #endregion MarketStatus

        #region ModifyPassWord

        /// <summary>
        /// The password-change keys have no "did" entry in this group. "type" is the same string
        /// used by MoneyInOutForm_req_type, MoneyInout_System_type and Warn_info_type.
        /// </summary>
        public const string ModifyPassWord_new_pw = "new_pw";
        public const string ModifyPassWord_old_pw = "old_pw";
        public const string ModifyPassWord_type = "type";

        #endregion ModifyPassWord

        #region MoneyInOutForm

        /// <summary>
        /// Money in/out request fields. "mpwd" is its own key, distinct from LoginInfo_req_pwd
        /// ("pwd") and WarehouseReceiptApply_req_dlpwd ("dlpwd"), so each password field is sent
        /// under a different name.
        /// </summary>
        public const string MoneyInOutForm_req_did = "did";
        public const string MoneyInOutForm_req_money = "money";
        public const string MoneyInOutForm_req_mpwd = "mpwd";
        public const string MoneyInOutForm_req_type = "type";

        #endregion MoneyInOutForm

        #region MoneyInout

        /// <summary>
        /// System_ is dropped from the value. "deal_time" is therefore the same string as
        /// ZhanCang_System_deal_time, and both records expose their time under one column name.
        /// </summary>
        public const string MoneyInout_System_amount = "amount";
        public const string MoneyInout_System_deal_time = "deal_time";
        public const string MoneyInout_System_did = "did";
        public const string MoneyInout_System_type = "type";

        #endregion MoneyInout

        #region NoticeMsg

        /// <summary>
        /// "descript" differs from FundsFlow_desc ("desc") and the warehouse "descn". Text fields
        /// use three different names depending on the record, so one key cannot read all of them.
        /// </summary>
        public const string NoticeMsg_descript = "descript";
        public const string NoticeMsg_time = "time";
        public const string NoticeMsg_title = "title";

        #endregion NoticeMsg

        #region OpenOrder

        /// <summary>
        /// OpenOrder mirrors CloseOrder key for key, except for the record number.
        /// "openordernumber" here corresponds to "closeordernumber" there, while "holdordernumber"
        /// and "limitordernumber" are shared by both.
        /// </summary>
        public const string OpenOrder_bsflag = "bsflag";
        public const string OpenOrder_charge = "charge";
        public const string OpenOrder_contractid = "contractid";
        public const string OpenOrder_contractname = "contractname";
        public const string OpenOrder_did = "did";
        public const string OpenOrder_holdordernumber = "holdordernumber";
        public const string OpenOrder_limitordernumber = "limitordernumber";
        public const string OpenOrder_lttype = "lttype";
        public const string OpenOrder_openordernumber = "openordernumber";
        public const string OpenOrder_openprice = "openprice";
        public const string OpenOrder_opentime = "opentime";
        public const string OpenOrder_operatetype = "operatetype";
        public const string OpenOrder_orderoperator = "orderoperator";
        public const string OpenOrder_othername = "othername";
        public const string OpenOrder_qty = "qty";
        public const string OpenOrder_req_begintime_his = "begintime";
        public const string OpenOrder_req_did = "did";
        public const string OpenOrder_req_endtime_his = "endtime";
        public const string OpenOrder_tradedate = "tradedate";

        #endregion OpenOrder

        #region SummaryReport

        /// <summary>
        /// Record_ is dropped, leaving the lower-case record names "closeorder", "funds",
        /// "holdorder", "limitorder" and "openorder" as the summary's sub-record keys.
        /// </summary>
        public const string SummaryReport_Record_closeorder = "closeorder";
        public const string SummaryReport_Record_funds = "funds";
        public const string SummaryReport_Record_holdorder = "holdorder";
        public const string SummaryReport_Record_limitorder = "limitorder";
        public const string SummaryReport_Record_openorder = "openorder";
        public const string SummaryReport_req_begintime = "begintime";
        public const string SummaryReport_req_did = "did";
        public const string SummaryReport_req_endtime = "endtime";

        #endregion SummaryReport

        #region TraderFunds

        public const string TraderFunds_amountin = "amountin";
        public const string TraderFunds_amountout = "amountout";
        public const string TraderFunds_atlock = "atlock";
        public const string TraderFunds_charge = "charge";
        public const string TraderFunds_closepl = "closepl";
        public const string TraderFunds_credit = "credit";
        public const string TraderFunds_deferred = "deferred";
        public const string TraderFunds_did = "did";
        public const string TraderFunds_fmg = "fmg";
        public const string TraderFunds_freezecharge = "freezecharge";
        public const string TraderFunds_fzmg = "fzmg";
        public const string TraderFunds_mnrnfd = "mnrnfd";
        public const string TraderFunds_reckonpl = "reckonpl";
        /// <summary>
        /// TraderFunds_req_begintime_his and its end counterpart lose _his just as the order groups
        /// do, so a funds history query sends "begintime" and "endtime".
        /// </summary>
        public const string TraderFunds_req_begintime_his = "begintime";
        public const string TraderFunds_req_did = "did";
        public const string TraderFunds_req_endtime_his = "endtime";
        public const string TraderFunds_todayblance = "todayblance";
        public const string TraderFunds_tradedate = "tradedate";
        public const string TraderFunds_umg = "umg";
        public const string TraderFunds_view_name = "view_name";
        public const string TraderFunds_view_name_1 = "view_name_1";
        public const string TraderFunds_view_value = "view_value";
        public const string TraderFunds_view_value_1 = "view_value_1";
        public const string TraderFunds_yesbalance = "yesbalance";
        public const string TraderFunds_yestodayfreemargin = "yestodayfreemargin";
        /// <summary>账户状态(资金应答)</summary>
        public const string TraderFunds_status = "status";
        /// <summary>风险率第一档(资金应答)</summary>
        public const string TraderFunds_riskstep_1 = "riskstep_1";
        /// <summary>风险率第二档(资金应答)</summary>
        public const string TraderFunds_riskstep_2 = "riskstep_2";

        #endregion TraderFunds

        #region View

        /// <summary>
        /// "page" equals DataPacket_body_page. "pagecount" appears only here.
        /// </summary>
        public const string View_page = "page";
        public const string View_pagecount = "pagecount";

        #endregion View

        #region WareHouse

        /// <summary>
        /// "whid" and "whname" are reused unchanged by the Apply, Deliver, Flow and Receipt groups.
        /// A warehouse chosen from this list can therefore be sent or matched under the same key.
        /// </summary>
        public const string WareHouse_whid = "whid";
        public const string WareHouse_whname = "whname";

        #endregion WareHouse

        #region WarehouseReceiptApply

        /// <summary>
        /// "bnids" (plural) is a request key of its own. It is not the response key "bnid" in
        /// WarehouseReceiptDetail or "bn_bnid" in the deliver detail.
        /// </summary>
        public const string WarehouseReceiptApply_req_bnids = "bnids";
        public const string WarehouseReceiptApply_req_certcode = "certcode";
        public const string WarehouseReceiptApply_req_certtype = "certtype";
        public const string WarehouseReceiptApply_req_ctid = "ctid";
        public const string WarehouseReceiptApply_req_descn = "descn";
        public const string WarehouseReceiptApply_req_did = "did";
        public const string WarehouseReceiptApply_req_dlpwd = "dlpwd";
        public const string WarehouseReceiptApply_req_ope = "ope";
        public const string WarehouseReceiptApply_req_opesrc = "opesrc";
        public const string WarehouseReceiptApply_req_transactor = "transactor";
        public const string WarehouseReceiptApply_req_whid = "whid";

        #endregion WarehouseReceiptApply

        #region WarehouseReceiptCancleDel

        /// <summary>
        /// "dlid" here equals WarehouseReceiptDeliverDetail_req_dlid and
        /// WarehouseReceiptDeliver_res_dlid. A dlid read from a deliver row can be sent back under
        /// these keys without renaming.
        /// </summary>
        public const string WarehouseReceiptCancleDel_req_did = "did";
        public const string WarehouseReceiptCancleDel_req_dlid = "dlid";

        #endregion WarehouseReceiptCancleDel

        #region WarehouseReceiptDeliverDetail

        public const string WarehouseReceiptDeliverDetail_req_did = "did";
        public const string WarehouseReceiptDeliverDetail_req_dlid = "dlid";
        /// <summary>
        /// Only res_ is dropped here, and the bn_ sub-prefix stays.
        /// WarehouseReceiptDeliverDetail_res_bn_wght is "bn_wght", a different column from the
        /// plain "wght" of WarehouseReceiptDeliverDetail_res_wght.
        /// </summary>
        public const string WarehouseReceiptDeliverDetail_res_bn_bncode = "bn_bncode";
        public const string WarehouseReceiptDeliverDetail_res_bn_bnid = "bn_bnid";
        public const string WarehouseReceiptDeliverDetail_res_bn_brand = "bn_brand";
        public const string WarehouseReceiptDeliverDetail_res_bn_dan = "bn_dan";
        public const string WarehouseReceiptDeliverDetail_res_bn_indexno = "bn_indexno";
        public const string WarehouseReceiptDeliverDetail_res_bn_qly = "bn_qly";
        public const string WarehouseReceiptDeliverDetail_res_bn_rpid = "bn_rpid";
        public const string WarehouseReceiptDeliverDetail_res_bn_san = "bn_san";
        public const string WarehouseReceiptDeliverDetail_res_bn_wght = "bn_wght";
        public const string WarehouseReceiptDeliverDetail_res_bn_wghtsd = "bn_wghtsd";
        /// <summary>
        /// "bn", "hd" and "mr" name sections of the detail response body. The bn_ and mr_ keys
        /// around them are fields whose values keep that section prefix.
        /// </summary>
        public const string WarehouseReceiptDeliverDetail_res_body_bn = "bn";
        public const string WarehouseReceiptDeliverDetail_res_body_hd = "hd";
        public const string WarehouseReceiptDeliverDetail_res_body_mr = "mr";
        public const string WarehouseReceiptDeliverDetail_res_certcode = "certcode";
        public const string WarehouseReceiptDeliverDetail_res_certtype = "certtype";
        public const string WarehouseReceiptDeliverDetail_res_ctname = "ctname";
        public const string WarehouseReceiptDeliverDetail_res_dan = "dan";
        public const string WarehouseReceiptDeliverDetail_res_diff = "diff";
        public const string WarehouseReceiptDeliverDetail_res_dlcode = "dlcode";
        public const string WarehouseReceiptDeliverDetail_res_dltime = "dltime";
        public const string WarehouseReceiptDeliverDetail_res_drname = "drname";
        /// <summary>
        /// Like the bn_ keys, each mr_ value keeps its prefix. "mr_qty" and the plain "qty" further
        /// down are therefore two distinct columns.
        /// </summary>
        public const string WarehouseReceiptDeliverDetail_res_mr_brand = "mr_brand";
        public const string WarehouseReceiptDeliverDetail_res_mr_dan = "mr_dan";
        public const string WarehouseReceiptDeliverDetail_res_mr_diff = "mr_diff";
        public const string WarehouseReceiptDeliverDetail_res_mr_qty = "mr_qty";
        public const string WarehouseReceiptDeliverDetail_res_mr_san = "mr_san";
        public const string WarehouseReceiptDeliverDetail_res_mr_wght = "mr_wght";
        public const string WarehouseReceiptDeliverDetail_res_mr_wghtsd = "mr_wghtsd";
        public const string WarehouseReceiptDeliverDetail_res_mr_wghtunit = "mr_wghtunit";
        public const string WarehouseReceiptDeliverDetail_res_qty = "qty";
        public const string WarehouseReceiptDeliverDetail_res_rpcodes = "rpcodes";
        public const string WarehouseReceiptDeliverDetail_res_san = "san";
        public const string WarehouseReceiptDeliverDetail_res_time = "time";
        public const string WarehouseReceiptDeliverDetail_res_transactor = "transactor";
        public const string WarehouseReceiptDeliverDetail_res_wght = "wght";
        public const string WarehouseReceiptDeliverDetail_res_wghtsd = "wghtsd";
        public const string WarehouseReceiptDeliverDetail_res_wghtunit = "wghtunit";
        public const string WarehouseReceiptDeliverDetail_res_whname = "whname";

        #endregion WarehouseReceiptDeliverDetail

        #region WarehouseReceiptDeliver

        /// <summary>
        /// Deliver queries use two date ranges, "stdate"/"eddate" and "dlstdate"/"dleddate",
        /// instead of the "begintime"/"endtime" pair that the other history requests send.
        /// </summary>
        public const string WarehouseReceiptDeliver_req_ctid = "ctid";
        public const string WarehouseReceiptDeliver_req_did = "did";
        public const string WarehouseReceiptDeliver_req_dlcode = "dlcode";
        public const string WarehouseReceiptDeliver_req_dleddate = "dleddate";
        public const string WarehouseReceiptDeliver_req_dlstdate = "dlstdate";
        public const string WarehouseReceiptDeliver_req_eddate = "eddate";
        public const string WarehouseReceiptDeliver_req_status = "status";
        public const string WarehouseReceiptDeliver_req_stdate = "stdate";
        public const string WarehouseReceiptDeliver_req_whid = "whid";
        public const string WarehouseReceiptDeliver_res_auditor = "auditor";
        public const string WarehouseReceiptDeliver_res_certcode = "certcode";
        public const string WarehouseReceiptDeliver_res_certtype = "certtype";
        /// <summary>
        /// "certtype_str" is a separate field next to "certtype", as "status_str" is next to
        /// "status". Reading one does not give the other.
        /// </summary>
        public const string WarehouseReceiptDeliver_res_certtype_str = "certtype_str";
        public const string WarehouseReceiptDeliver_res_ctid = "ctid";
        public const string WarehouseReceiptDeliver_res_ctname = "ctname";
        public const string WarehouseReceiptDeliver_res_descn = "descn";
        public const string WarehouseReceiptDeliver_res_diff = "diff";
        public const string WarehouseReceiptDeliver_res_dlcode = "dlcode";
        public const string WarehouseReceiptDeliver_res_dlid = "dlid";
        public const string WarehouseReceiptDeliver_res_dltime = "dltime";
        public const string WarehouseReceiptDeliver_res_drcode = "drcode";
        public const string WarehouseReceiptDeliver_res_drname = "drname";
        public const string WarehouseReceiptDeliver_res_editor = "editor";
        public const string WarehouseReceiptDeliver_res_fee = "fee";
        public const string WarehouseReceiptDeliver_res_qty = "qty";
        public const string WarehouseReceiptDeliver_res_rpcodes = "rpcodes";
        public const string WarehouseReceiptDeliver_res_shorttime = "shorttime";
        public const string WarehouseReceiptDeliver_res_status = "status";
        public const string WarehouseReceiptDeliver_res_status_str = "status_str";
        public const string WarehouseReceiptDeliver_res_time = "time";
        public const string WarehouseReceiptDeliver_res_transactor = "transactor";
        public const string WarehouseReceiptDeliver_res_wght = "wght";
        public const string WarehouseReceiptDeliver_res_wghtsd = "wghtsd";
        public const string WarehouseReceiptDeliver_res_wghtunit = "wghtunit";
        public const string WarehouseReceiptDeliver_res_whid = "whid";
        public const string WarehouseReceiptDeliver_res_whname = "whname";

        #endregion WarehouseReceiptDeliver

        #region WarehouseReceiptDetail

        /// <summary>
        /// The request key is plural ("rpids"), while each detail row carries the singular "rpid".
        /// That singular string matches WarehouseReceipt_res_rpid but not the deliver detail's
        /// "bn_rpid".
        /// </summary>
        public const string WarehouseReceiptDetail_req_did = "did";
        public const string WarehouseReceiptDetail_req_rpids = "rpids";
        public const string WarehouseReceiptDetail_res_bncode = "bncode";
        public const string WarehouseReceiptDetail_res_bnid = "bnid";
        public const string WarehouseReceiptDetail_res_brand = "brand";
        public const string WarehouseReceiptDetail_res_ctname = "ctname";
        public const string WarehouseReceiptDetail_res_dan = "dan";
        public const string WarehouseReceiptDetail_res_diff = "diff";
        public const string WarehouseReceiptDetail_res_indexno = "indexno";
        public const string WarehouseReceiptDetail_res_qly = "qly";
        public const string WarehouseReceiptDetail_res_rpid = "rpid";
        public const string WarehouseReceiptDetail_res_san = "san";
        public const string WarehouseReceiptDetail_res_status = "status";
        public const string WarehouseReceiptDetail_res_wght = "wght";
        public const string WarehouseReceiptDetail_res_wghtsd = "wghtsd";

        #endregion WarehouseReceiptDetail

        #region WarehouseReceiptFlow

        /// <summary>
        /// This group defines only response keys. Most of them ("ctid", "ctname", "drcode",
        /// "drname", "whid", "whname") equal the WarehouseReceipt response keys, so flow rows and
        /// receipt rows share those columns.
        /// </summary>
        public const string WarehouseReceiptFlow_res_ctid = "ctid";
        public const string WarehouseReceiptFlow_res_ctname = "ctname";
        public const string WarehouseReceiptFlow_res_descn = "descn";
        public const string WarehouseReceiptFlow_res_drcode = "drcode";
        public const string WarehouseReceiptFlow_res_drname = "drname";
        public const string WarehouseReceiptFlow_res_ope = "ope";
        public const string WarehouseReceiptFlow_res_opetype = "opetype";
        public const string WarehouseReceiptFlow_res_opetype_str = "opetype_str";
        public const string WarehouseReceiptFlow_res_qty = "qty";
        public const string WarehouseReceiptFlow_res_rpcode = "rpcode";
        public const string WarehouseReceiptFlow_res_time = "time";
        public const string WarehouseReceiptFlow_res_whid = "whid";
        public const string WarehouseReceiptFlow_res_whname = "whname";

        #endregion WarehouseReceiptFlow

        #region WarehouseReceipt

        /// <summary>
        /// Request and response share the strings "ctid", "whid" and "rpcode". A value from a
        /// receipt row can be put straight into a new receipt query under the same key.
        /// </summary>
        public const string WarehouseReceipt_req_ctid = "ctid";
        public const string WarehouseReceipt_req_did = "did";
        public const string WarehouseReceipt_req_rpcode = "rpcode";
        public const string WarehouseReceipt_req_whid = "whid";
        public const string WarehouseReceipt_res_ctid = "ctid";
        public const string WarehouseReceipt_res_ctname = "ctname";
        public const string WarehouseReceipt_res_diff = "diff";
        public const string WarehouseReceipt_res_drcode = "drcode";
        public const string WarehouseReceipt_res_drname = "drname";
        public const string WarehouseReceipt_res_qty = "qty";
        public const string WarehouseReceipt_res_rpcode = "rpcode";
        public const string WarehouseReceipt_res_rpid = "rpid";
        public const string WarehouseReceipt_res_time = "time";
        public const string WarehouseReceipt_res_wght = "wght";
        public const string WarehouseReceipt_res_wghtsd = "wghtsd";
        public const string WarehouseReceipt_res_wghtunit = "wghtunit";
        public const string WarehouseReceipt_res_whid = "whid";
        public const string WarehouseReceipt_res_whname = "whname";

        #endregion WarehouseReceipt

        #region Warn

        /// <summary>
        /// Lower-case info_ is dropped just like Bulletin's Info_. Warn_info_id thus gives "id",
        /// the same string as Bulletin_Info_id.
        /// </summary>
        public const string Warn_info_condition = "condition";
        public const string Warn_info_effectivetime = "effectivetime";
        public const string Warn_info_id = "id";
        public const string Warn_info_lastwarntime = "lastwarntime";
        public const string Warn_info_limit = "limit";
        public const string Warn_info_soundname = "soundname";
        public const string Warn_info_status = "status";
        public const string Warn_info_type = "type";
        public const string Warn_info_warncount = "warncount";
        public const string Warn_info_way = "way";

        #endregion Warn

        #region ZhanCang

        /// <summary>
        /// System_ is dropped, as in MoneyInout. Together with ZhanCang_System_did, these four keys
        /// ("deal_content", "deal_time", "deal_type", "did") are all a record of this group carries
        /// here.
        /// </summary>
        public const string ZhanCang_System_deal_content = "deal_content";
        public const string ZhanCang_System_deal_time = "deal_time";
        public const string ZhanCang_System_deal_type = "deal_type";
        public const string ZhanCang_System_did = "did";

        #endregion ZhanCang
    }
}

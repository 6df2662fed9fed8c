// Stand-in for the trading server: answers each request id of the client (src/MyEnums.cs and the
// library's enumProtocol give the ids, src/MyKeys.cs the key names) from the state and earlier requests.

namespace TradeServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using HolyskyComm;
    using HolyskyComm.library;
    using MemberClient;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// 拒绝请求:应答头的 rid(小于 0)与说明
    /// </summary>
    public class RefuseException : Exception
    {
        public int Rid;
        public RefuseException(int rid, string msg) : base(msg) { Rid = rid; }
    }

    /// <summary>
    /// 一条要推给某个交易员(did 为 0 则推给全部连接)的 WebSocket 消息
    /// </summary>
    public class Push
    {
        public long Did;
        public int Pi;
        public object Body;
    }

    /// <summary>
    /// 请求处理:每个请求号一个方法,全部在状态锁内执行
    /// </summary>
    public class TradeService
    {
        /// <summary>状态(也是锁)</summary>
        public readonly TradeState m_oState;
        /// <summary>待发的推送(由宿主在锁外发出)</summary>
        public readonly List<Push> m_lstPush = new List<Push>();
        private readonly Dictionary<int, Func<JToken, object>> m_dirHandler = new Dictionary<int, Func<JToken, object>>();
        private readonly Random m_oRandom = new Random();
        /// <summary>当前请求的会话(请求头 si)所属交易员</summary>
        private Account m_oCaller;
        private string m_szSession;

        public TradeService(TradeState state)
        {
            m_oState = state;
            m_dirHandler[(int)enumProtocol.enum_S2C_Service_CheckUser] = Login;
            m_dirHandler[(int)MsgNo.MsgNo_AppClose] = Logout;
            m_dirHandler[(int)enFunctionID.TC_Active_HeartBeat] = b => new JObject();
            m_dirHandler[(int)MsgNo.MsgNo_MdQry_Contract] = b => m_oState.contracts.Select(ContractRow).ToList();
            m_dirHandler[(int)MsgNo.MsgNo_BfGetCommodityInfo] = b => m_oState.contracts.Select(ParamRow).ToList();
            m_dirHandler[(int)MsgNo.MsgNo_MdQry_ContractLastPrice] = LastPrices;
            m_dirHandler[(int)MsgNo.MsgNo_GetTraderStatus] = b => new Dictionary<string, object> { { MyKeys.MarketStatus_status, m_oState.marketstatus }, { MyKeys.MarketStatus_tradedate, m_oState.tradedate } };
            m_dirHandler[(int)MsgNo.MsgNo_BulletinInfo_Req] = b => new Dictionary<string, object> { { MyKeys.Bulletin_Info_id, CurrentBulletins().Select(x => x.id).DefaultIfEmpty(0).Max() } };
            m_dirHandler[(int)MsgNo.MsgNo_BankInfo_Req] = BankList;
            m_dirHandler[10110] = b => new JObject();
            m_dirHandler[10112] = KLine;
            m_dirHandler[(int)enumProtocol.enum_S2C_HisKLin_Ticks] = Ticks;
            m_dirHandler[(int)enumProtocol.enum_S2C_Notice_QuotePrice] = b => m_oState.contracts.Select(Depth).ToList();
            m_dirHandler[10115] = b => m_oState.contracts.Where(c => c.rights_show == 1).Select(ContractRow).ToList();
            m_dirHandler[(int)enMessageType.chart_timeline] = TimeLine;
            m_dirHandler[(int)EnumMsgID.MsgTraderFunds_Get] = b => FundsRow(Acc(b, MyKeys.TraderFunds_req_did), true);
            m_dirHandler[(int)enumProtocol.enum_S2C_HoldOrder] = b => HoldList(Acc(b, MyKeys.HoldOrder_req_did));
            m_dirHandler[11005] = b => Today(m_oState.openOrders, Acc(b, MyKeys.OpenOrder_req_did), o => o.did, o => o.tradedate).Select(OpenRow).ToList();
            m_dirHandler[(int)enumProtocol.enum_S2C_LimitOrder] = b => Today(m_oState.limitOrders, Acc(b, MyKeys.LimitOrder_req_did), o => o.did, o => o.tradedate).Select(LimitRow).ToList();
            m_dirHandler[(int)HSMessageConstant.Cmd_TradeMember_GetMyCloseOrder] = b => Today(m_oState.closeOrders, Acc(b, MyKeys.CloseOrder_req_did), o => o.did, o => o.tradedate).Select(CloseRow).ToList();
            m_dirHandler[(int)enTradeMessageType.TT_GetFundsFlowList] = b => Today(m_oState.fundsFlows, Acc(b, MyKeys.FundsFlow_req_did), o => o.did, o => o.tradedate).Select(FlowRow).ToList();
            m_dirHandler[11015] = FundsHistory;
            m_dirHandler[11016] = b => History(b, m_oState.closeOrders, MyKeys.CloseOrder_req_did, MyKeys.CloseOrder_req_begintime_his, MyKeys.CloseOrder_req_endtime_his, o => o.did, o => o.tradedate, CloseRow);
            m_dirHandler[11017] = b => History(b, m_oState.limitOrders, MyKeys.LimitOrder_req_did, MyKeys.LimitOrder_req_begintime_his, MyKeys.LimitOrder_req_endtime_his, o => o.did, o => o.tradedate, LimitRow);
            m_dirHandler[11018] = b => History(b, m_oState.openOrders, MyKeys.OpenOrder_req_did, MyKeys.OpenOrder_req_begintime_his, MyKeys.OpenOrder_req_endtime_his, o => o.did, o => o.tradedate, OpenRow);
            m_dirHandler[11019] = b => History(b, m_oState.holdOrders.Where(h => h.qty > 0), MyKeys.HoldOrder_req_did, MyKeys.HoldOrder_req_begintime_his, MyKeys.HoldOrder_req_endtime_his, o => o.did, o => m_oState.tradedate, HoldRow);
            m_dirHandler[11020] = b => History(b, m_oState.fundsFlows, MyKeys.FundsFlow_req_did, MyKeys.FundsFlow_req_begintime, MyKeys.FundsFlow_req_endtime, o => o.did, o => o.tradedate, FlowRow);
            m_dirHandler[11024] = Summary;
            m_dirHandler[11025] = b => Bulletins(b, false);
            m_dirHandler[11026] = b => Bulletins(b, true);
            m_dirHandler[15261] = b => Today(m_oState.limitOrders, Acc(b, MyKeys.LimitOrder_req_did), o => o.did, o => o.tradedate).Where(o => o.tradeqty > 0).Select(LimitRow).ToList();
            m_dirHandler[(int)enHSOperateType.enTraderServer] = ChangePassword;
            m_dirHandler[(int)enGID.funding] = MoneyInOut;
            m_dirHandler[(int)enMessageType_B2C.Trade_Order] = SubmitOrder;
            m_dirHandler[(int)enMessageType_B2C.Trade_CancelOrder] = CancelOrder;
            m_dirHandler[(int)enumProtocol.enum_S2C_WareHouse] = b => m_oState.warehouses.Select(w => new Dictionary<string, object> { { MyKeys.WareHouse_whid, w.whid }, { MyKeys.WareHouse_whname, w.whname } }).ToList();
            m_dirHandler[13001] = Receipts;
            m_dirHandler[13002] = Blocks;
            m_dirHandler[13003] = ReceiptFlows;
            m_dirHandler[13004] = ApplyDelivery;
            m_dirHandler[13005] = Deliveries;
            m_dirHandler[13006] = DeliveryDetail;
            m_dirHandler[13008] = CancelDelivery;
        }

        /// <summary>
        /// 处理一个请求包,返回应答包(调用方持锁)
        /// </summary>
        public JObject Handle(JObject packet)
        {
            JObject head = packet[MyKeys.DataPacket_head] as JObject ?? new JObject();
            JToken body = packet[MyKeys.DataPacket_body];
            int pi = (int?)head["pi"] ?? -1;
            int rid = 0;
            string rmsg = "";
            object result = new JObject();
            m_szSession = (string)head["si"] ?? "";
            m_oCaller = SessionAccount(m_szSession);
            Func<JToken, object> handler;
            if (!m_dirHandler.TryGetValue(pi, out handler))
            {
                rid = -260006;
                rmsg = "功能不存在";
            }
            else if (m_oCaller == null && pi != (int)enumProtocol.enum_S2C_Service_CheckUser)
            {
                rid = -100001;
                rmsg = "会话已失效,请重新登录";
            }
            else
            {
                try
                {
                    result = handler(body);
                }
                catch (RefuseException ex)
                {
                    rid = ex.Rid;
                    rmsg = ex.Message;
                    result = new JObject();
                }
            }
            return new JObject
            {
                { MyKeys.DataPacket_head, new JObject { { "pi", pi }, { "si", m_oState.tradedate }, { "sq", head["sq"] ?? -1 }, { "rid", rid }, { "rmsg", rmsg } } },
                { MyKeys.DataPacket_body, result == null ? null : JToken.FromObject(result) }
            };
        }

        /// <summary>WebSocket 心跳应答体</summary>
        public Dictionary<string, object> Heart()
        {
            return new Dictionary<string, object> { { MyKeys.Heart_tradetime, TradeState.Now() }, { MyKeys.Heart_tedate, m_oState.tradedate }, { MyKeys.Heart_mtstatus, m_oState.marketstatus } };
        }

        #region 取值

        private static string Str(JToken body, string key)
        {
            JToken t = body is JObject ? body[key] : null;
            return t == null || t.Type == JTokenType.Null ? "" : t.ToString();
        }

        private static long Long(JToken body, string key)
        {
            long v;
            return long.TryParse(Str(body, key), out v) ? v : -1;
        }

        private static decimal Dec(JToken body, string key)
        {
            decimal v;
            return decimal.TryParse(Str(body, key), NumberStyles.Any, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>请求的交易员:会话所属者,请求里的 did 须与之相符</summary>
        private Account Acc(JToken body, string didKey)
        {
            long did = Long(body, didKey);
            if (did != m_oCaller.did)
                throw new RefuseException(-100005, "交易员与会话不符");
            return m_oCaller;
        }

        private IEnumerable<T> Today<T>(IEnumerable<T> list, Account acc, Func<T, long> did, Func<T, string> date)
        {
            return list.Where(o => did(o) == acc.did && date(o) == m_oState.tradedate);
        }

        /// <summary>历史查询:交易日在 [开始, 结束) 内</summary>
        private object History<T>(JToken body, IEnumerable<T> list, string didKey, string beginKey, string endKey, Func<T, long> did, Func<T, string> date, Func<T, Dictionary<string, object>> row)
        {
            Account acc = Acc(body, didKey);
            string begin = DateOnly(Str(body, beginKey)), end = DateOnly(Str(body, endKey));
            return list.Where(o => did(o) == acc.did && string.CompareOrdinal(date(o), begin) >= 0 && (end == "" || string.CompareOrdinal(date(o), end) < 0))
                .Select(o => { Dictionary<string, object> r = row(o); r[MyKeys.HoldOrder_tradedate] = date(o); if (r.ContainsKey(MyKeys.HoldOrder_contractid)) r[MyKeys.HoldOrder_contractname] = m_oState.ContractName((long)r[MyKeys.HoldOrder_contractid]); return r; })
                .ToList();
        }

        private static string DateOnly(string s)
        {
            DateTime d;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.ToString("yyyy-MM-dd") : "";
        }

        #endregion

        #region 登录

        private object Login(JToken body)
        {
            string account = Str(body, MyKeys.LoginInfo_req_account);
            Account acc = m_oState.accounts.FirstOrDefault(a => a.account == account);
            if (acc == null || acc.pwd != Str(body, MyKeys.LoginInfo_req_pwd))
                throw new RefuseException(-100002, "账号或密码错误");
            if (acc.status != 5 && acc.status != 1)
                throw new RefuseException(-100003, "账户状态异常,不能登录");
            string sid = Guid.NewGuid().ToString("N");
            m_oState.sessionsById[sid] = acc;
            string ticket = Guid.NewGuid().ToString("N");
            Dictionary<string, object> r = new Dictionary<string, object>
            {
                { MyKeys.LoginInfo_sessionid, sid },
                { MyKeys.LoginInfo_uid, acc.uid },
                { MyKeys.LoginInfo_did, acc.did },
                { MyKeys.LoginInfo_name, acc.name },
                { MyKeys.LoginInfo_clientticket, HSAESCrypto.Instance().EncryptAsString(ticket + "|" + sid, HSMD5.Instance().StringToHexbyte(acc.pwd)) },
                { MyKeys.LoginInfo_serverticket, ticket },
                { MyKeys.LoginInfo_EncryptionType, 1 },
                { MyKeys.LoginInfo_UpdateFlag, string.IsNullOrEmpty(m_oState.updatepath) ? 2 : 1 },
                { MyKeys.LoginInfo_UpdateUrl, m_oState.updatepath },
                { MyKeys.LoginInfo_PreLoginTime, acc.prelogintime },
                { MyKeys.LoginInfo_PreLoginIp, acc.preloginip },
                { MyKeys.LoginInfo_IsFocusModifyPassWord, acc.forcepw },
                { MyKeys.LoginInfo_Tel, acc.tel },
                { MyKeys.LoginInfo_drctid, acc.drctid },
                { MyKeys.LoginInfo_drcode, acc.drcode },
            };
            acc.prelogintime = TradeState.Now();
            acc.preloginip = "127.0.0.1";
            return r;
        }

        private object Logout(JToken body)
        {
            m_oState.sessionsById.Remove(m_szSession);
            return new JObject();
        }

        /// <summary>按会话号找交易员(WebSocket 用)</summary>
        public Account SessionAccount(string sid)
        {
            Account acc;
            return sid != null && m_oState.sessionsById.TryGetValue(sid, out acc) ? acc : null;
        }

        private object ChangePassword(JToken body)
        {
            string oldPw = Str(body, MyKeys.ModifyPassWord_old_pw), newPw = Str(body, MyKeys.ModifyPassWord_new_pw);
            int type = (int)Long(body, MyKeys.ModifyPassWord_type);
            Account acc = m_oCaller;
            if (string.IsNullOrEmpty(newPw))
                throw new RefuseException(-100006, "新密码不能为空");
            if (type == (int)enMonPassWordType.enTradePassWord && acc.pwd == oldPw) { acc.pwd = newPw; acc.forcepw = 2; return new JObject(); }
            if (type == (int)enMonPassWordType.enMoneyPassWord && acc.mpwd == oldPw) { acc.mpwd = newPw; return new JObject(); }
            if (type == (int)enMonPassWordType.enPhonePassWord && acc.ppwd == oldPw) { acc.ppwd = newPw; return new JObject(); }
            throw new RefuseException(-100004, "原密码错误");
        }

        #endregion

        #region 商品与行情

        private Dictionary<string, object> ContractRow(Contract c)
        {
            return new Dictionary<string, object>
            {
                { MyKeys.Contract_id, c.id }, { MyKeys.Contract_symbol, c.symbol }, { MyKeys.Contract_symbolname, c.symbolname },
                { MyKeys.Contract_scale, c.scale }, { MyKeys.Contract_agreeunit, c.agreeunit }, { MyKeys.Contract_stepunit, c.stepunit },
                { MyKeys.Contract_tradestatus, c.tradestatus }, { MyKeys.Contract_showorder, c.showorder }, { MyKeys.Contract_filenumber, c.filenumber },
                { MyKeys.Contract_qtunit, c.qtunit }, { MyKeys.Contract_category, c.category }, { MyKeys.Contract_guidePrice, c.guidePrice },
            };
        }

        private Dictionary<string, object> ParamRow(Contract c)
        {
            return new Dictionary<string, object>
            {
                { MyKeys.Contract_id, c.id }, { MyKeys.Contract_minqty, c.minqty }, { MyKeys.Contract_maxqty, c.maxqty },
                { MyKeys.Contract_buymaxqty, c.buymaxqty }, { MyKeys.Contract_sellmaxqty, c.sellmaxqty }, { MyKeys.Contract_netmaxqty, c.netmaxqty },
                { MyKeys.Contract_margin_type, c.margin_type }, { MyKeys.Contract_margin_userd, c.margin_userd }, { MyKeys.Contract_margin_freezed, c.margin_freezed },
                { MyKeys.Contract_margin_hold_1, c.margin_hold_1 }, { MyKeys.Contract_margin_hold_days_1, c.margin_hold_days_1 },
                { MyKeys.Contract_margin_hold_2, c.margin_hold_2 }, { MyKeys.Contract_margin_hold_days_2, c.margin_hold_days_2 },
                { MyKeys.Contract_margin_hold_3, c.margin_hold_3 }, { MyKeys.Contract_margin_hold_days_3, c.margin_hold_days_3 },
                { MyKeys.Contract_charge_type, c.charge_type }, { MyKeys.Contract_charge_open, c.charge_open }, { MyKeys.Contract_charge_close, c.charge_close },
                { MyKeys.Contract_deferred_type, c.deferred_type }, { MyKeys.Contract_deferred_buy, c.deferred_buy }, { MyKeys.Contract_deferred_sell, c.deferred_sell },
                { MyKeys.Contract_rights_show, c.rights_show }, { MyKeys.Contract_open_order_buy, c.open_order_buy }, { MyKeys.Contract_open_order_sell, c.open_order_sell },
                { MyKeys.Contract_open_order_cancle, c.open_order_cancle }, { MyKeys.Contract_close_order_buy, c.close_order_buy },
                { MyKeys.Contract_close_order_sell, c.close_order_sell }, { MyKeys.Contract_close_order_cancle, c.close_order_cancle },
            };
        }

        /// <summary>行情对象(Quote 的属性名)</summary>
        public static Dictionary<string, object> QuoteObject(Contract c)
        {
            return new Dictionary<string, object>
            {
                { "id", c.id }, { "h", c.high }, { "l", c.low }, { "n", c.last }, { "v", c.volume }, { "cv", c.curvolume }, { "tr", c.turnover },
                { "hv", c.hv }, { "qt", c.qt }, { "o", c.open }, { "ycp", c.ycp }, { "yrp", c.yrp }, { "type", 1 },
            };
        }

        /// <summary>开盘/昨收/昨结:Contract_id 为空表示全部</summary>
        private object LastPrices(JToken body)
        {
            JArray ids = body is JObject ? body[MyKeys.Contract_id] as JArray : null;
            HashSet<long> want = ids == null ? new HashSet<long>() : new HashSet<long>(ids.Select(x => (long)x));
            return m_oState.contracts.Where(c => want.Count == 0 || want.Contains(c.id)).Select(QuoteObject).ToList();
        }

        /// <summary>报价深度(QuotePV):卖价自最新价加一档起,买价自最新价起</summary>
        public Dictionary<string, object> Depth(Contract c)
        {
            List<object> s = new List<object>(), b = new List<object>();
            for (int i = 0; i < c.filenumber; i++)
            {
                s.Add(new Dictionary<string, object> { { "p", c.last + c.stepunit * (i + 1) }, { "q", (decimal)m_oRandom.Next(1, 50) } });
                b.Add(new Dictionary<string, object> { { "p", c.last - c.stepunit * i }, { "q", (decimal)m_oRandom.Next(1, 50) } });
            }
            return new Dictionary<string, object> { { "ctid", c.id }, { "s", s }, { "b", b } };
        }

        /// <summary>推送用的行情串:id|h|l|n|yyyyMMddHHmmss|cv|tr|hv|v|type;</summary>
        public static string QuoteString(IEnumerable<Contract> list)
        {
            return string.Concat(list.Select(c => string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|1;",
                c.id, c.high, c.low, c.last, DateTime.Parse(c.qt, CultureInfo.InvariantCulture).ToString("yyyyMMddHHmmss"), c.curvolume, c.turnover, c.hv, c.volume)));
        }

        private Contract ContractOf(string id)
        {
            long lid;
            Contract c = long.TryParse(id, out lid) ? m_oState.ContractById(lid) : null;
            if (c == null)
                throw new RefuseException(-200001, "商品不存在");
            return c;
        }

        /// <summary>K线:body 为一个字典的列表</summary>
        private object KLine(JToken body)
        {
            JToken req = body is JArray ? body.FirstOrDefault() : body;
            Contract c = ContractOf(Str(req, MyKeys.Chart_symbolid));
            string code = Str(req, MyKeys.Chart_quotetype);
            int minutes;
            if (!m_oState.periods.TryGetValue(code, out minutes))
                throw new RefuseException(-200002, "K线周期不存在");
            DateTime time;
            if (!DateTime.TryParse(Str(req, MyKeys.Chart_time), CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                time = DateTime.Now;
            int count = (int)Math.Max(1, Long(req, MyKeys.Chart_count));
            List<Bar> bars = Market.Bars(c, minutes);
            // 方向:向前取给定时间及更早的,或向后取给定时间及更晚的
            bool front = Str(req, MyKeys.Chart_directiontype) != m_oState.backwardcode;
            IEnumerable<Bar> pick = front ? bars.Where(x => x.time <= time).Reverse().Take(count).Reverse() : bars.Where(x => x.time >= time).Take(count);
            return pick.Select(x => new Dictionary<string, object>
            {
                { "id", c.id.ToString() }, { "kt", code }, { "qt", x.time.ToString("yyyy-MM-dd HH:mm:ss") },
                { "o", x.o }, { "h", x.h }, { "l", x.l }, { "c", x.c }, { "v", x.v },
            }).ToList();
        }

        /// <summary>分时:当日分钟线与交易时段</summary>
        private object TimeLine(JToken body)
        {
            JArray ids = body is JObject ? body[MyKeys.Chart_TimeLine_id] as JArray : null;
            Contract c = ContractOf(ids == null || ids.Count == 0 ? "" : ids[0].ToString());
            DateTime begin = m_oState.SessionBegin();
            return new Dictionary<string, object>
            {
                { MyKeys.DataPacket_body_kqn, c.minutes.Where(x => x.time >= begin).Select(x => new Dictionary<string, object>
                    { { "id", c.id.ToString() }, { "qt", x.time.ToString("yyyy-MM-dd HH:mm:ss") }, { "c", x.c }, { "h", x.h }, { "l", x.l }, { "v", x.v } }).ToList() },
                { MyKeys.DataPacket_body_ctt, m_oState.sessions },
            };
        }

        /// <summary>逐笔历史(List&lt;Quote&gt;)</summary>
        private object Ticks(JToken body)
        {
            JToken ids = body is JObject ? body[MyKeys.Contract_id] : null;
            Contract c = ContractOf(ids is JArray ? (ids.FirstOrDefault() ?? "").ToString() : (ids ?? "").ToString());
            decimal h = 0, l = 0, v = 0;
            List<object> list = new List<object>();
            foreach (Tick t in c.ticks)
            {
                h = h == 0 ? t.price : Math.Max(h, t.price);
                l = l == 0 ? t.price : Math.Min(l, t.price);
                v += t.cv;
                list.Add(new Dictionary<string, object> { { "id", c.id }, { "h", h }, { "l", l }, { "n", t.price }, { "v", v }, { "cv", t.cv }, { "tr", 0m }, { "hv", c.hv }, { "qt", t.time.ToString("yyyy-MM-dd HH:mm:ss") }, { "o", c.open }, { "ycp", c.ycp }, { "yrp", c.yrp }, { "type", 1 } });
            }
            return list;
        }

        #endregion

        #region 资金与查询

        /// <summary>资金行;withStatus 时带账户状态与风险线(资金查询)</summary>
        public Dictionary<string, object> FundsRow(Account a, bool withStatus)
        {
            Dictionary<string, object> r = new Dictionary<string, object>
            {
                { MyKeys.TraderFunds_did, a.did }, { MyKeys.TraderFunds_fmg, a.Fmg }, { MyKeys.TraderFunds_umg, a.umg }, { MyKeys.TraderFunds_fzmg, a.fzmg },
                { MyKeys.TraderFunds_charge, a.charge }, { MyKeys.TraderFunds_freezecharge, a.freezecharge }, { MyKeys.TraderFunds_closepl, a.closepl },
                { MyKeys.TraderFunds_yesbalance, a.yesbalance }, { MyKeys.TraderFunds_amountin, a.amountin }, { MyKeys.TraderFunds_amountout, a.amountout },
                { MyKeys.TraderFunds_yestodayfreemargin, a.yestodayfreemargin }, { MyKeys.TraderFunds_deferred, a.deferred }, { MyKeys.TraderFunds_credit, a.credit },
                { MyKeys.TraderFunds_mnrnfd, a.mnrnfd }, { MyKeys.TraderFunds_atlock, a.atlock },
            };
            if (withStatus)
            {
                r[MyKeys.TraderFunds_status] = a.status;
                r[MyKeys.TraderFunds_riskstep_1] = a.riskstep1;
                r[MyKeys.TraderFunds_riskstep_2] = a.riskstep2;
            }
            return r;
        }

        private object BankList(JToken body)
        {
            return Acc(body, MyKeys.BankInfo_req_did).banks.Select(b => new Dictionary<string, object>
            { { MyKeys.BankInfo_bankid, b.bankid }, { MyKeys.BankInfo_bankname, b.bankname }, { MyKeys.BankInfo_bntime, b.bntime }, { MyKeys.BankInfo_edtime, b.edtime } }).ToList();
        }

        private object HoldList(Account acc)
        {
            return m_oState.holdOrders.Where(h => h.did == acc.did && h.qty > 0).Select(HoldRow).ToList();
        }

        private Dictionary<string, object> HoldRow(HoldOrder h)
        {
            Contract c = m_oState.ContractById(h.ctid);
            int days = (int)(DateTime.Parse(m_oState.tradedate, CultureInfo.InvariantCulture) - DateTime.Parse(h.tradedate, CultureInfo.InvariantCulture)).TotalDays;
            return new Dictionary<string, object>
            {
                { MyKeys.HoldOrder_holdordernumber, h.holdordernumber }, { MyKeys.HoldOrder_did, h.did }, { MyKeys.HoldOrder_contractid, h.ctid },
                { MyKeys.HoldOrder_othername, c.symbolname }, { MyKeys.HoldOrder_bsflag, h.bsflag }, { MyKeys.HoldOrder_qty, h.qty }, { MyKeys.HoldOrder_fzqty, h.fzqty },
                { MyKeys.HoldOrder_openprice, h.openprice }, { MyKeys.HoldOrder_holdprice, h.holdprice }, { MyKeys.HoldOrder_opentime, h.opentime },
                { MyKeys.HoldOrder_holddays, days }, { MyKeys.HoldOrder_remaindays, Math.Max(0, c.margin_hold_days_1 - days) },
                { MyKeys.HoldOrder_orderoperator, h.oper }, { MyKeys.HoldOrder_lttype, h.lttype },
                { MyKeys.HoldOrder_reckonprice, c.last }, { MyKeys.HoldOrder_reckonpl, Market.Pl(c, h.bsflag, h.holdprice, c.last, h.qty) },
            };
        }

        private Dictionary<string, object> OpenRow(OpenOrder o)
        {
            return new Dictionary<string, object>
            {
                { MyKeys.OpenOrder_limitordernumber, o.limitordernumber }, { MyKeys.OpenOrder_holdordernumber, o.holdordernumber }, { MyKeys.OpenOrder_openordernumber, o.openordernumber },
                { MyKeys.OpenOrder_did, o.did }, { MyKeys.OpenOrder_contractid, o.ctid }, { MyKeys.OpenOrder_othername, m_oState.ContractName(o.ctid) },
                { MyKeys.OpenOrder_bsflag, o.bsflag }, { MyKeys.OpenOrder_qty, o.qty }, { MyKeys.OpenOrder_openprice, o.openprice }, { MyKeys.OpenOrder_charge, o.charge },
                { MyKeys.OpenOrder_opentime, o.opentime }, { MyKeys.OpenOrder_operatetype, o.operatetype }, { MyKeys.OpenOrder_orderoperator, o.oper }, { MyKeys.OpenOrder_lttype, o.lttype },
            };
        }

        private Dictionary<string, object> CloseRow(CloseOrder o)
        {
            return new Dictionary<string, object>
            {
                { MyKeys.CloseOrder_closeordernumber, o.closeordernumber }, { MyKeys.CloseOrder_limitordernumber, o.limitordernumber }, { MyKeys.CloseOrder_holdordernumber, o.holdordernumber },
                { MyKeys.CloseOrder_did, o.did }, { MyKeys.CloseOrder_contractid, o.ctid }, { MyKeys.CloseOrder_othername, m_oState.ContractName(o.ctid) },
                { MyKeys.CloseOrder_bsflag, o.bsflag }, { MyKeys.CloseOrder_qty, o.qty }, { MyKeys.CloseOrder_openprice, o.openprice }, { MyKeys.CloseOrder_holdprice, o.holdprice },
                { MyKeys.CloseOrder_closeprice, o.closeprice }, { MyKeys.CloseOrder_closepl, o.closepl }, { MyKeys.CloseOrder_charge, o.charge }, { MyKeys.CloseOrder_deferred, o.deferred },
                { MyKeys.CloseOrder_opentime, o.opentime }, { MyKeys.CloseOrder_closetime, o.closetime }, { MyKeys.CloseOrder_operatetype, o.operatetype }, { MyKeys.CloseOrder_orderoperator, o.oper },
            };
        }

        private Dictionary<string, object> LimitRow(LimitOrder o)
        {
            return new Dictionary<string, object>
            {
                { MyKeys.LimitOrder_tradedate, o.tradedate }, { MyKeys.LimitOrder_ordernumber, o.ordernumber }, { MyKeys.LimitOrder_did, o.did }, { MyKeys.LimitOrder_contractid, o.ctid },
                { MyKeys.LimitOrder_othername, m_oState.ContractName(o.ctid) }, { MyKeys.LimitOrder_ocflag, o.ocflag }, { MyKeys.LimitOrder_bsflag, o.bsflag },
                { MyKeys.LimitOrder_orderqty, o.orderqty }, { MyKeys.LimitOrder_tradeqty, o.tradeqty }, { MyKeys.LimitOrder_orderprice, o.orderprice }, { MyKeys.LimitOrder_tradeprice, o.tradeprice },
                { MyKeys.LimitOrder_fzmg, o.fzmg }, { MyKeys.LimitOrder_fzcharge, o.fzcharge }, { MyKeys.LimitOrder_ordertime, o.ordertime }, { MyKeys.LimitOrder_orderstatus, o.status },
                { MyKeys.LimitOrder_orderoperator, o.oper }, { MyKeys.LimitOrder_optype, o.optype }, { MyKeys.LimitOrder_lttype, o.lttype },
            };
        }

        private Dictionary<string, object> FlowRow(FundsFlow f)
        {
            return new Dictionary<string, object>
            {
                { MyKeys.FundsFlow_fwid, f.fwid }, { MyKeys.FundsFlow_did, f.did }, { MyKeys.FundsFlow_fwtype, f.fwtype }, { MyKeys.FundsFlow_amount, f.amount },
                { MyKeys.FundsFlow_balance, f.balance }, { MyKeys.FundsFlow_rnno, f.rnno }, { MyKeys.FundsFlow_desc, f.desc }, { MyKeys.FundsFlow_ortime, f.ortime },
                { MyKeys.FundsFlow_tradedate, f.tradedate },
            };
        }

        /// <summary>当日资金日报行(今日结存含持货的结算盈亏)</summary>
        private Dictionary<string, object> DayFundsRow(Account a)
        {
            decimal reckon = m_oState.holdOrders.Where(h => h.did == a.did && h.qty > 0).Sum(h => { Contract c = m_oState.ContractById(h.ctid); return Market.Pl(c, h.bsflag, h.holdprice, c.last, h.qty); });
            Dictionary<string, object> r = FundsRow(a, false);
            r[MyKeys.TraderFunds_tradedate] = m_oState.tradedate;
            r[MyKeys.TraderFunds_reckonpl] = reckon;
            r[MyKeys.TraderFunds_todayblance] = a.Balance + reckon + a.credit;
            return r;
        }

        private bool InRange(JToken body, string beginKey, string endKey)
        {
            string begin = DateOnly(Str(body, beginKey)), end = DateOnly(Str(body, endKey));
            return string.CompareOrdinal(m_oState.tradedate, begin) >= 0 && (end == "" || string.CompareOrdinal(m_oState.tradedate, end) < 0);
        }

        private object FundsHistory(JToken body)
        {
            Account acc = Acc(body, MyKeys.TraderFunds_req_did);
            List<object> rows = new List<object>();
            if (InRange(body, MyKeys.TraderFunds_req_begintime_his, MyKeys.TraderFunds_req_endtime_his))
                rows.Add(DayFundsRow(acc));
            return rows;
        }

        /// <summary>汇总报表:五张表</summary>
        private object Summary(JToken body)
        {
            Account acc = Acc(body, MyKeys.SummaryReport_req_did);
            Func<IEnumerable<Dictionary<string, object>>, List<Dictionary<string, object>>> dated = rows => rows.Select(r => { r[MyKeys.HoldOrder_tradedate] = m_oState.tradedate; return r; }).ToList();
            bool inRange = InRange(body, MyKeys.SummaryReport_req_begintime, MyKeys.SummaryReport_req_endtime);
            Func<string, bool> within = d => inRange && d == m_oState.tradedate;
            return new Dictionary<string, object>
            {
                { MyKeys.SummaryReport_Record_funds, inRange ? new List<object> { DayFundsRow(acc) } : new List<object>() },
                { MyKeys.SummaryReport_Record_limitorder, m_oState.limitOrders.Where(o => o.did == acc.did && within(o.tradedate)).Select(LimitRow).ToList() },
                { MyKeys.SummaryReport_Record_holdorder, inRange ? dated(m_oState.holdOrders.Where(h => h.did == acc.did && h.qty > 0).Select(HoldRow)) : new List<Dictionary<string, object>>() },
                { MyKeys.SummaryReport_Record_openorder, dated(m_oState.openOrders.Where(o => o.did == acc.did && within(o.tradedate)).Select(OpenRow)) },
                { MyKeys.SummaryReport_Record_closeorder, dated(m_oState.closeOrders.Where(o => o.did == acc.did && within(o.tradedate)).Select(CloseRow)) },
            };
        }

        private IEnumerable<Bulletin> CurrentBulletins()
        {
            string now = TradeState.Now();
            return m_oState.bulletins.Where(b => string.CompareOrdinal(b.validtime, now) >= 0);
        }

        /// <summary>公告分页:当前(有效期未过)或过期(按发布时间在 [开始, 结束) 内)</summary>
        private object Bulletins(JToken body, bool expired)
        {
            Acc(body, MyKeys.Bulletin_req_did);
            IEnumerable<Bulletin> list = CurrentBulletins();
            if (expired)
            {
                string now = TradeState.Now(), begin = DateOnly(Str(body, MyKeys.Bulletin_req_begintime)), end = DateOnly(Str(body, MyKeys.Bulletin_req_endtime));
                list = m_oState.bulletins.Where(b => string.CompareOrdinal(b.validtime, now) < 0 && string.CompareOrdinal(b.time, begin) >= 0 && (end == "" || string.CompareOrdinal(b.time, end) < 0));
            }
            List<Bulletin> all = list.OrderByDescending(b => b.id).ToList();
            int page = (int)Math.Max(0, Long(body, MyKeys.View_page)), size = (int)Long(body, MyKeys.View_pagecount);
            if (size <= 0)
                size = 50;
            return new Dictionary<string, object>
            {
                { MyKeys.DataPacket_body_bulletinInfo, all.Skip(page * size).Take(size).Select(b => new Dictionary<string, object>
                    { { MyKeys.Bulletin_Info_id, b.id }, { MyKeys.Bulletin_Info_sendername, b.sendername }, { MyKeys.Bulletin_Info_title, b.title },
                      { MyKeys.Bulletin_Info_content, b.content }, { MyKeys.Bulletin_Info_time, b.time }, { MyKeys.Bulletin_Info_validtime, b.validtime } }).ToList() },
                { MyKeys.DataPacket_body_page, new Dictionary<string, object> { { "page", page }, { "pecount", size }, { "tlcount", all.Count } } },
            };
        }

        /// <summary>出入金:核对资金密码与签约银行,出金不超过可出资金</summary>
        private object MoneyInOut(JToken body)
        {
            Account acc = Acc(body, MyKeys.MoneyInOutForm_req_did);
            if (acc.mpwd != Str(body, MyKeys.MoneyInOutForm_req_mpwd))
                throw new RefuseException(-300001, "资金密码错误");
            if (!acc.banks.Any(b => b.bankid == Str(body, MyKeys.BankInfo_bankid)))
                throw new RefuseException(-300005, "银行未签约");
            decimal money = Dec(body, MyKeys.MoneyInOutForm_req_money);
            if (money <= 0 || decimal.Round(money, 2) != money)
                throw new RefuseException(-300002, "金额错误");
            int type = (int)Long(body, MyKeys.MoneyInOutForm_req_type);
            if (type == (int)enHSRequestType.MoneyIn)
            {
                acc.amountin += money;
                Funds(acc, (int)enHSRequestType.MoneyIn, money, "", "入金", true);
            }
            else if (type == (int)enHSRequestType.MoneyOut)
            {
                if (money > Math.Max(0, Math.Min(acc.yestodayfreemargin, acc.Fmg) - acc.mnrnfd))
                    throw new RefuseException(-300003, "超过可出资金");
                acc.amountout += money;
                Funds(acc, (int)enHSRequestType.MoneyOut, -money, "", "出金", true);
            }
            else
                throw new RefuseException(-300004, "出入金类型错误");
            return new JObject();
        }

        /// <summary>记流水;出入金时推送资金变更(15260)</summary>
        private void Funds(Account acc, int type, decimal amount, string rnno, string desc, bool push)
        {
            FundsFlow f = m_oState.AddFlow(acc, type, amount, rnno, desc);
            if (push)
                m_lstPush.Add(new Push
                {
                    Did = acc.did, Pi = (int)enumProtocol.enum_S2C_Notice_FundsChange,
                    Body = Notice(new Dictionary<string, object> { { MyKeys.MoneyInout_System_did, acc.did }, { MyKeys.MoneyInout_System_type, type }, { MyKeys.MoneyInout_System_amount, amount }, { MyKeys.MoneyInout_System_deal_time, f.ortime } })
                });
        }

        private static Dictionary<string, object> Notice(Dictionary<string, object> row)
        {
            return new Dictionary<string, object> { { MyKeys.DataPacket_body_noticeinfo, new List<object> { row } } };
        }

        #endregion

        #region 委托、成交、撤单

        /// <summary>委托:订立或调期;价格已到则按最新价成交,否则挂单等待</summary>
        private object SubmitOrder(JToken body)
        {
            Account acc = Acc(body, MyKeys.CommitOrder_did);
            if (m_oState.marketstatus != 5)
                throw new RefuseException(-400001, "非交易时间");
            Contract c = m_oState.ContractById(Long(body, MyKeys.CommitOrder_contractid));
            if (c == null || c.tradestatus != 1)
                throw new RefuseException(-400002, "商品不可交易");
            int oc = (int)Long(body, MyKeys.CommitOrder_opencloseflag), bs = (int)Long(body, MyKeys.CommitOrder_buysellflag);
            decimal qty = Dec(body, MyKeys.CommitOrder_orderqty), price = Dec(body, MyKeys.CommitOrder_orderprice);
            if (bs != 1 && bs != 2)
                throw new RefuseException(-400004, "买卖方向错误");
            if (qty < c.minqty || qty > c.maxqty)
                throw new RefuseException(-400005, string.Format("数量须在 {0} 与 {1} 之间", c.minqty, c.maxqty));
            if (price <= 0)
                price = c.last;
            LimitOrder o = new LimitOrder
            {
                ordernumber = m_oState.NextNumber(), ordertime = TradeState.Now(), tradedate = m_oState.tradedate, oper = acc.account,
                did = acc.did, ctid = c.id, ocflag = oc, bsflag = bs, ordertype = (int)Long(body, MyKeys.CommitOrder_ordertype),
                lttype = (int)Math.Max(0, Long(body, MyKeys.CommitOrder_lttype)), orderqty = qty, orderprice = price,
            };
            if (oc == (int)enOpenOrClose.Open)
            {
                decimal held = m_oState.holdOrders.Where(h => h.did == acc.did && h.ctid == c.id && h.bsflag == bs).Sum(h => h.qty)
                    + m_oState.limitOrders.Where(x => x.did == acc.did && x.ctid == c.id && x.bsflag == bs && x.ocflag == 1 && x.status == 1).Sum(x => x.orderqty);
                if (held + qty > (bs == 1 ? c.buymaxqty : c.sellmaxqty))
                    throw new RefuseException(-400006, "超过最大持货量");
                o.fzmg = c.ByType(c.margin_type, c.margin_freezed > 0 ? c.margin_freezed : c.margin_userd, price, qty);
                o.fzcharge = c.ByType(c.charge_type, c.charge_open, price, qty);
                if (o.fzmg + o.fzcharge > acc.Fmg)
                    throw new RefuseException(-400007, "可用资金不足");
                acc.fzmg += o.fzmg;
                acc.freezecharge += o.fzcharge;
            }
            else if (oc == (int)enOpenOrClose.Close)
            {
                string number = Str(body, MyKeys.CommitOrder_holdordernumber);
                HoldOrder h = m_oState.holdOrders.FirstOrDefault(x => x.did == acc.did && x.holdordernumber == number && x.qty > 0);
                if (h == null)
                    throw new RefuseException(-400008, "持货单不存在");
                if (qty > h.qty - h.fzqty)
                    throw new RefuseException(-400009, "可调期数量不足");
                o.holdnumber = h.holdordernumber;
                o.ctid = h.ctid;
                c = m_oState.ContractById(h.ctid);
                o.bsflag = h.bsflag == 1 ? 2 : 1;
                h.fzqty += qty;
            }
            else
                throw new RefuseException(-400003, "订立/调期标志错误");
            m_oState.limitOrders.Add(o);
            TryFill(o, c);
            return new Dictionary<string, object>
            {
                { MyKeys.DataPacket_body_funds, new List<object> { FundsRow(acc, false) } },
                { MyKeys.DataPacket_body_limitorder, new List<object> { LimitRow(o) } },
            };
        }

        /// <summary>撤单:只撤未成交的委托,解冻资金或持货</summary>
        private object CancelOrder(JToken body)
        {
            Account acc = Acc(body, MyKeys.LimitOrder_req_did);
            string number = Str(body, MyKeys.LimitOrder_ordernumber);
            LimitOrder o = m_oState.limitOrders.FirstOrDefault(x => x.did == acc.did && x.ordernumber == number);
            if (o == null)
                throw new RefuseException(-400010, "委托单不存在");
            if (o.status != 1)
                throw new RefuseException(-400011, "委托单已成交或已撤销");
            Unfreeze(acc, o);
            o.status = 3;
            return new Dictionary<string, object>
            {
                { MyKeys.DataPacket_body_funds, new List<object> { FundsRow(acc, false) } },
                { MyKeys.DataPacket_body_limitorder, new List<object> { LimitRow(o) } },
            };
        }

        private void Unfreeze(Account acc, LimitOrder o)
        {
            if (o.ocflag == 1)
            {
                acc.fzmg -= o.fzmg;
                acc.freezecharge -= o.fzcharge;
            }
            else
            {
                HoldOrder h = m_oState.holdOrders.FirstOrDefault(x => x.holdordernumber == o.holdnumber);
                if (h != null)
                    h.fzqty -= o.orderqty;
            }
        }

        /// <summary>挂单成交检查(每次行情变化后调用)</summary>
        public void CheckWaiting(Contract c)
        {
            foreach (LimitOrder o in m_oState.limitOrders.Where(x => x.ctid == c.id && x.status == 1).ToList())
                TryFill(o, c);
        }

        /// <summary>市价单,或买价不低于最新价、卖价不高于最新价的限价单,按最新价成交</summary>
        private void TryFill(LimitOrder o, Contract c)
        {
            bool cross = o.ordertype == (int)enOrderType.Market || (o.bsflag == 1 ? o.orderprice >= c.last : o.orderprice <= c.last);
            if (m_oState.marketstatus != 5 || !cross)
                return;
            Account acc = m_oState.AccountByDid(o.did);
            Unfreeze(acc, o);
            decimal price = c.last;
            string now = TradeState.Now();
            if (o.ocflag == 1)
            {
                decimal margin = c.ByType(c.margin_type, c.margin_userd, price, o.orderqty);
                decimal charge = c.ByType(c.charge_type, c.charge_open, price, o.orderqty);
                HoldOrder h = new HoldOrder
                {
                    holdordernumber = m_oState.NextNumber(), opentime = now, tradedate = m_oState.tradedate, oper = o.oper, did = o.did, ctid = c.id,
                    bsflag = o.bsflag, lttype = o.lttype, qty = o.orderqty, openprice = price, holdprice = price, margin = margin,
                };
                m_oState.holdOrders.Add(h);
                m_oState.openOrders.Add(new OpenOrder
                {
                    openordernumber = m_oState.NextNumber(), limitordernumber = o.ordernumber, holdordernumber = h.holdordernumber, opentime = now,
                    tradedate = m_oState.tradedate, oper = o.oper, did = o.did, ctid = c.id, bsflag = o.bsflag, lttype = o.lttype, qty = o.orderqty, openprice = price, charge = charge,
                });
                acc.umg += margin;
                acc.charge += charge;
                Funds(acc, 5, -charge, o.ordernumber, "订立手续费", false);
            }
            else
            {
                HoldOrder h = m_oState.holdOrders.First(x => x.holdordernumber == o.holdnumber);
                decimal part = Math.Round(h.margin * o.orderqty / h.qty, 2);
                decimal pl = Market.Pl(c, h.bsflag, h.holdprice, price, o.orderqty);
                decimal charge = c.ByType(c.charge_type, c.charge_close, price, o.orderqty);
                m_oState.closeOrders.Add(new CloseOrder
                {
                    closeordernumber = m_oState.NextNumber(), limitordernumber = o.ordernumber, holdordernumber = h.holdordernumber, opentime = h.opentime, closetime = now,
                    tradedate = m_oState.tradedate, oper = o.oper, did = o.did, ctid = c.id, bsflag = o.bsflag, qty = o.orderqty,
                    openprice = h.openprice, holdprice = h.holdprice, closeprice = price, closepl = pl, charge = charge,
                });
                h.qty -= o.orderqty;
                h.margin -= part;
                acc.umg -= part;
                acc.closepl += pl;
                Funds(acc, 6, pl, o.ordernumber, "调期盈亏", false);
                acc.charge += charge;
                Funds(acc, 5, -charge, o.ordernumber, "调期手续费", false);
            }
            o.status = 2;
            o.tradeqty = o.orderqty;
            o.tradeprice = price;
            m_lstPush.Add(new Push
            {
                Did = o.did, Pi = (int)enumProtocol.enum_S2C_Notice_Dealing,
                Body = Notice(new Dictionary<string, object>
                {
                    { MyKeys.LimitOrder_Trade_did, o.did }, { MyKeys.LimitOrder_Trade_ordernumber, o.ordernumber }, { MyKeys.LimitOrder_Trade_tradenumber, m_oState.NextNumber() },
                    { MyKeys.LimitOrder_Trade_time, now }, { MyKeys.LimitOrder_Trade_qty, o.orderqty }, { MyKeys.LimitOrder_Trade_price, price },
                    { MyKeys.LimitOrder_Trade_ocflag, o.ocflag }, { MyKeys.LimitOrder_Trade_bsflag, o.bsflag },
                })
            });
        }

        #endregion

        #region 仓单与提货

        private Dictionary<string, object> ReceiptRow(Receipt r)
        {
            List<Block> free = r.blocks.Where(b => b.status == 1).ToList();
            return new Dictionary<string, object>
            {
                { MyKeys.WarehouseReceipt_res_rpid, r.rpid }, { MyKeys.WarehouseReceipt_res_rpcode, r.rpcode }, { MyKeys.WarehouseReceipt_res_whid, r.whid },
                { MyKeys.WarehouseReceipt_res_whname, m_oState.WareHouseName(r.whid) }, { MyKeys.WarehouseReceipt_res_ctid, r.ctid }, { MyKeys.WarehouseReceipt_res_ctname, m_oState.ContractName(r.ctid) },
                { MyKeys.WarehouseReceipt_res_drcode, r.drcode }, { MyKeys.WarehouseReceipt_res_drname, r.drname }, { MyKeys.WarehouseReceipt_res_wghtunit, r.wghtunit },
                { MyKeys.WarehouseReceiptDetail_res_wghtsd, free.Sum(b => b.wghtsd) }, { MyKeys.WarehouseReceipt_res_wght, free.Sum(b => b.wght) },
                { MyKeys.WarehouseReceipt_res_diff, free.Sum(b => b.wght - b.wghtsd) }, { MyKeys.WarehouseReceipt_res_qty, (decimal)free.Count }, { MyKeys.WarehouseReceipt_res_time, r.time },
            };
        }

        /// <summary>仓单查询(可按仓单号、商品、仓库过滤)</summary>
        private object Receipts(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceipt_req_did);
            return FilterReceipts(body, acc).Select(ReceiptRow).ToList();
        }

        private IEnumerable<Receipt> FilterReceipts(JToken body, Account acc)
        {
            string code = Str(body, MyKeys.WarehouseReceipt_req_rpcode);
            long ct = Long(body, MyKeys.WarehouseReceipt_req_ctid), wh = Long(body, MyKeys.WarehouseReceipt_req_whid);
            return m_oState.receipts.Where(r => r.did == acc.did && (code == "" || r.rpcode == code) && (ct <= 0 || r.ctid == ct) && (wh <= 0 || r.whid == wh));
        }

        /// <summary>仓单下的金锭;rpids 为 "1,2" 串</summary>
        private object Blocks(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceiptDetail_req_did);
            HashSet<string> ids = new HashSet<string>(Str(body, MyKeys.WarehouseReceiptDetail_req_rpids).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
            return m_oState.receipts.Where(r => r.did == acc.did && ids.Contains(r.rpid.ToString())).SelectMany(r => r.blocks.Select(b => new Dictionary<string, object>
            {
                { MyKeys.WarehouseReceiptDetail_res_rpid, r.rpid }, { MyKeys.WarehouseReceiptDetail_res_bnid, b.bnid }, { MyKeys.WarehouseReceiptDetail_res_bncode, b.bncode },
                { MyKeys.WarehouseReceiptDetail_res_san, b.san }, { MyKeys.WarehouseReceiptDetail_res_dan, b.dan }, { MyKeys.WarehouseReceiptDetail_res_brand, b.brand },
                { MyKeys.WarehouseReceiptDetail_res_wghtsd, b.wghtsd }, { MyKeys.WarehouseReceiptDetail_res_wght, b.wght }, { MyKeys.WarehouseReceiptDetail_res_diff, b.wght - b.wghtsd },
                { MyKeys.WarehouseReceiptDetail_res_qly, b.qly }, { MyKeys.WarehouseReceiptDetail_res_status, b.status }, { MyKeys.WarehouseReceiptDetail_res_ctname, m_oState.ContractName(r.ctid) },
            })).ToList();
        }

        private object ReceiptFlows(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceipt_req_did);
            string code = Str(body, MyKeys.WarehouseReceipt_req_rpcode);
            long ct = Long(body, MyKeys.WarehouseReceipt_req_ctid), wh = Long(body, MyKeys.WarehouseReceipt_req_whid);
            return m_oState.receiptFlows.Where(f => f.did == acc.did && (code == "" || f.rpcode == code) && (ct <= 0 || f.ctid == ct) && (wh <= 0 || f.whid == wh)).Select(f => new Dictionary<string, object>
            {
                { MyKeys.WarehouseReceiptFlow_res_rpcode, f.rpcode }, { MyKeys.WarehouseReceiptFlow_res_whid, f.whid }, { MyKeys.WarehouseReceiptFlow_res_whname, m_oState.WareHouseName(f.whid) },
                { MyKeys.WarehouseReceiptFlow_res_ctid, f.ctid }, { MyKeys.WarehouseReceiptFlow_res_ctname, m_oState.ContractName(f.ctid) }, { MyKeys.WarehouseReceiptFlow_res_qty, f.qty },
                { MyKeys.WarehouseReceiptFlow_res_drcode, f.drcode }, { MyKeys.WarehouseReceiptFlow_res_drname, f.drname }, { MyKeys.WarehouseReceiptFlow_res_ope, f.ope },
                { MyKeys.WarehouseReceiptFlow_res_opetype, f.opetype }, { MyKeys.WarehouseReceiptFlow_res_time, f.time }, { MyKeys.WarehouseReceiptFlow_res_descn, f.descn },
            }).ToList();
        }

        /// <summary>出库(提货)申请:核对提货密码,冻结所选金锭,生成提货单</summary>
        private object ApplyDelivery(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceiptApply_req_did);
            if (acc.dpwd != Str(body, MyKeys.WarehouseReceiptApply_req_dlpwd))
                throw new RefuseException(-500001, "提货密码错误");
            long wh = Long(body, MyKeys.WarehouseReceiptApply_req_whid), ct = Long(body, MyKeys.WarehouseReceiptApply_req_ctid);
            JArray ids = body[MyKeys.WarehouseReceiptApply_req_bnids] as JArray;
            long bnid;
            HashSet<long> want = ids == null ? new HashSet<long>() : new HashSet<long>(ids.Select(x => long.TryParse(x.ToString(), out bnid) ? bnid : -1));
            List<Tuple<Receipt, Block>> picked = m_oState.receipts.Where(r => r.did == acc.did && r.whid == wh && r.ctid == ct)
                .SelectMany(r => r.blocks.Where(b => want.Contains(b.bnid)).Select(b => Tuple.Create(r, b))).ToList();
            if (want.Count == 0 || picked.Count != want.Count || picked.Any(p => p.Item2.status != 1))
                throw new RefuseException(-500002, "所选金锭不可提货");
            int certtype = (int)Long(body, MyKeys.WarehouseReceiptApply_req_certtype);
            if (certtype < 1 || certtype > 5)
                throw new RefuseException(-500003, "证件类型错误");
            picked.ForEach(p => p.Item2.status = 2);
            Delivery d = new Delivery
            {
                dlid = m_oState.NextId(), dlcode = "TH" + m_oState.NextNumber(), did = acc.did, whid = wh, ctid = ct, drcode = acc.drcode, drname = acc.name,
                rpcodes = string.Join(",", picked.Select(p => p.Item1.rpcode).Distinct()), transactor = Str(body, MyKeys.WarehouseReceiptApply_req_transactor),
                certtype = certtype, certcode = Str(body, MyKeys.WarehouseReceiptApply_req_certcode), descn = Str(body, MyKeys.WarehouseReceiptApply_req_descn),
                editor = Str(body, MyKeys.WarehouseReceiptApply_req_ope), time = TradeState.Now(), fee = 0, bnids = want.ToList(),
            };
            m_oState.deliveries.Add(d);
            return new JObject();
        }

        private List<Block> DeliveryBlocks(Delivery d)
        {
            return m_oState.receipts.SelectMany(r => r.blocks).Where(b => d.bnids.Contains(b.bnid)).ToList();
        }

        /// <summary>提货单查询:状态列表、申请时间段、可选提货时间段</summary>
        private object Deliveries(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceiptDeliver_req_did);
            string code = Str(body, MyKeys.WarehouseReceiptDeliver_req_dlcode);
            long ct = Long(body, MyKeys.WarehouseReceiptDeliver_req_ctid), wh = Long(body, MyKeys.WarehouseReceiptDeliver_req_whid);
            JArray st = body[MyKeys.WarehouseReceiptDeliver_req_status] as JArray;
            HashSet<int> status = st == null ? new HashSet<int>() : new HashSet<int>(st.Select(x => (int)x));
            string from = Str(body, MyKeys.WarehouseReceiptDeliver_req_stdate), to = Str(body, MyKeys.WarehouseReceiptDeliver_req_eddate);
            string dlFrom = Str(body, MyKeys.WarehouseReceiptDeliver_req_dlstdate), dlTo = Str(body, MyKeys.WarehouseReceiptDeliver_req_dleddate);
            return m_oState.deliveries.Where(d => d.did == acc.did && (code == "" || d.dlcode == code) && (ct <= 0 || d.ctid == ct) && (wh <= 0 || d.whid == wh)
                    && (status.Count == 0 || status.Contains(d.status))
                    && (from == "" || string.CompareOrdinal(d.time, from) >= 0) && (to == "" || string.CompareOrdinal(d.time, to) <= 0)
                    && (dlFrom == "" || string.CompareOrdinal(d.dltime, dlFrom) >= 0) && (dlTo == "" || (d.dltime != "" && string.CompareOrdinal(d.dltime, dlTo) <= 0)))
                .Select(d =>
                {
                    List<Block> bl = DeliveryBlocks(d);
                    return new Dictionary<string, object>
                    {
                        { MyKeys.WarehouseReceiptDeliver_res_dlid, d.dlid }, { MyKeys.WarehouseReceiptDeliver_res_dlcode, d.dlcode }, { MyKeys.WarehouseReceiptDeliver_res_whid, d.whid },
                        { MyKeys.WarehouseReceiptDeliver_res_whname, m_oState.WareHouseName(d.whid) }, { MyKeys.WarehouseReceiptDeliver_res_ctid, d.ctid },
                        { MyKeys.WarehouseReceiptDeliver_res_ctname, m_oState.ContractName(d.ctid) }, { MyKeys.WarehouseReceiptDeliver_res_status, d.status },
                        { MyKeys.WarehouseReceiptDeliver_res_drcode, d.drcode }, { MyKeys.WarehouseReceiptDeliver_res_drname, d.drname }, { MyKeys.WarehouseReceiptDeliver_res_qty, (decimal)bl.Count },
                        { MyKeys.WarehouseReceiptDeliver_res_rpcodes, d.rpcodes }, { MyKeys.WarehouseReceiptDeliver_res_wghtsd, bl.Sum(b => b.wghtsd) }, { MyKeys.WarehouseReceiptDeliver_res_wght, bl.Sum(b => b.wght) },
                        { MyKeys.WarehouseReceiptDeliver_res_diff, bl.Sum(b => b.wght - b.wghtsd) }, { MyKeys.WarehouseReceiptDeliver_res_time, d.time }, { MyKeys.WarehouseReceiptDeliver_res_descn, d.descn },
                        { MyKeys.WarehouseReceiptDeliver_res_transactor, d.transactor }, { MyKeys.WarehouseReceiptDeliver_res_certtype, d.certtype }, { MyKeys.WarehouseReceiptDeliver_res_certcode, d.certcode },
                        { MyKeys.WarehouseReceiptDeliver_res_fee, d.fee }, { MyKeys.WarehouseReceiptDeliver_res_editor, d.editor }, { MyKeys.WarehouseReceiptDeliver_res_auditor, d.auditor },
                        { MyKeys.WarehouseReceiptDeliver_res_wghtunit, m_oState.receipts.Where(r => r.blocks.Any(b => d.bnids.Contains(b.bnid))).Select(r => r.wghtunit).FirstOrDefault() }, { MyKeys.WarehouseReceiptDeliver_res_dltime, d.dltime },
                    };
                }).ToList();
        }

        /// <summary>提货单明细:单头、按品牌汇总、金锭</summary>
        private object DeliveryDetail(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceiptDeliverDetail_req_did);
            long dlid = Long(body, MyKeys.WarehouseReceiptDeliverDetail_req_dlid);
            Delivery d = m_oState.deliveries.FirstOrDefault(x => x.did == acc.did && x.dlid == dlid);
            if (d == null)
                throw new RefuseException(-500004, "提货单不存在");
            List<Tuple<Receipt, Block>> bl = m_oState.receipts.SelectMany(r => r.blocks.Where(b => d.bnids.Contains(b.bnid)).Select(b => Tuple.Create(r, b))).ToList();
            string san = string.Join(",", bl.Select(p => p.Item2.san).Distinct()), dan = string.Join(",", bl.Select(p => p.Item2.dan).Distinct());
            Dictionary<string, object> hd = new Dictionary<string, object>
                    {
                        { MyKeys.WarehouseReceiptDeliverDetail_res_time, d.time },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_drname, d.drname }, { MyKeys.WarehouseReceiptDeliverDetail_res_ctname, m_oState.ContractName(d.ctid) },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_transactor, d.transactor }, { MyKeys.WarehouseReceiptDeliverDetail_res_certtype, d.certtype },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_certcode, d.certcode }, { MyKeys.WarehouseReceiptDeliverDetail_res_dlcode, d.dlcode },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_rpcodes, d.rpcodes }, { MyKeys.WarehouseReceiptDeliverDetail_res_whname, m_oState.WareHouseName(d.whid) },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_qty, (decimal)bl.Count }, { MyKeys.WarehouseReceiptDeliverDetail_res_wghtunit, bl.Select(p => p.Item1.wghtunit).FirstOrDefault() },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_wghtsd, bl.Sum(p => p.Item2.wghtsd) }, { MyKeys.WarehouseReceiptDeliverDetail_res_wght, bl.Sum(p => p.Item2.wght) },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_diff, bl.Sum(p => p.Item2.wght - p.Item2.wghtsd) },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_san, san }, { MyKeys.WarehouseReceiptDeliverDetail_res_dan, dan },
                    };
            // 未提货的单子不带提货时间
            if (d.dltime != "")
                hd[MyKeys.WarehouseReceiptDeliverDetail_res_dltime] = d.dltime;
            return new Dictionary<string, object>
            {
                { MyKeys.WarehouseReceiptDeliverDetail_res_body_hd, hd },
                { MyKeys.WarehouseReceiptDeliverDetail_res_body_mr, bl.GroupBy(p => p.Item2.brand).Select(g => new Dictionary<string, object>
                    {
                        { MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand, g.Key }, { MyKeys.WarehouseReceiptDeliverDetail_res_mr_san, string.Join(",", g.Select(p => p.Item2.san).Distinct()) },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan, string.Join(",", g.Select(p => p.Item2.dan).Distinct()) }, { MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty, (decimal)g.Count() },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit, g.First().Item1.wghtunit }, { MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd, g.Sum(p => p.Item2.wghtsd) },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght, g.Sum(p => p.Item2.wght) }, { MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff, g.Sum(p => p.Item2.wght - p.Item2.wghtsd) },
                    }).ToList() },
                { MyKeys.WarehouseReceiptDeliverDetail_res_body_bn, bl.Select(p => new Dictionary<string, object>
                    {
                        { MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid, p.Item1.rpid }, { MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid, p.Item2.bnid },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode, p.Item2.bncode }, { MyKeys.WarehouseReceiptDeliverDetail_res_bn_san, p.Item2.san },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan, p.Item2.dan }, { MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand, p.Item2.brand },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd, p.Item2.wghtsd }, { MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght, p.Item2.wght },
                        { MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly, p.Item2.qly },
                    }).ToList() },
            };
        }

        /// <summary>注销提货单:待审核/审核通过/出库待审核的可注销,金锭解冻</summary>
        private object CancelDelivery(JToken body)
        {
            Account acc = Acc(body, MyKeys.WarehouseReceiptCancleDel_req_did);
            long dlid = Long(body, MyKeys.WarehouseReceiptCancleDel_req_dlid);
            Delivery d = m_oState.deliveries.FirstOrDefault(x => x.did == acc.did && x.dlid == dlid);
            if (d == null)
                throw new RefuseException(-500004, "提货单不存在");
            if (d.status != 1 && d.status != 2 && d.status != 4)
                throw new RefuseException(-500005, "提货单当前状态不能注销");
            d.status = d.status == 4 ? 6 : 3;
            DeliveryBlocks(d).ForEach(b => b.status = 1);
            return new JObject();
        }

        #endregion
    }
}

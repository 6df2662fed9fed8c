// Stand-in for the trading server: its state (accounts, contracts, prices, orders, funds, warehouse
// receipts, bulletins), seeded from tradeserver.json beside the program and changed only by requests.

namespace TradeServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// 交易账户(密码均为客户端算出的 MD5 串)
    /// </summary>
    public class Account
    {
        public string account, name, tel, drcode, prelogintime = "", preloginip = "";
        /// <summary>交易密码 GetMD5(account_pw,3)、资金密码、电话密码、提货密码 GetMD5(pw)</summary>
        public string pwd, mpwd, ppwd, dpwd;
        public long uid, did;
        public int drctid, status = 5, forcepw = 2;
        public decimal riskstep1, riskstep2, credit, mnrnfd, atlock;
        /// <summary>昨日结存、昨日可用</summary>
        public decimal yesbalance, yestodayfreemargin;
        public decimal amountin, amountout, charge, closepl, deferred, umg, fzmg, freezecharge;
        public List<Bank> banks = new List<Bank>();

        /// <summary>今日结存(不含浮动盈亏)</summary>
        public decimal Balance { get { return yesbalance + amountin - amountout + closepl - charge - deferred; } }

        /// <summary>可用履约资金</summary>
        public decimal Fmg { get { return Balance - umg - fzmg - freezecharge; } }
    }

    /// <summary>签约银行</summary>
    public class Bank
    {
        public string bankid, bankname, bntime, edtime;
    }

    /// <summary>
    /// 商品、交易参数与行情
    /// </summary>
    public class Contract
    {
        public long id;
        public string symbol, symbolname, qtunit = "1";
        public int scale, agreeunit = 1, tradestatus = 1, showorder, filenumber = 5, category = 1;
        public decimal stepunit = 1, guidePrice;
        public decimal minqty = 1, maxqty = 100, buymaxqty = 500, sellmaxqty = 500, netmaxqty = 500;
        public int margin_type = 1, margin_hold_days_1 = 0, margin_hold_days_2 = 0, margin_hold_days_3 = 0;
        public decimal margin_userd, margin_freezed, margin_hold_1, margin_hold_2, margin_hold_3;
        public int charge_type = 1, deferred_type = 1;
        public decimal charge_open, charge_close, deferred_buy, deferred_sell;
        public int rights_show = 1, open_order_buy = 1, open_order_sell = 1, open_order_cancle = 1, close_order_buy = 1, close_order_sell = 1, close_order_cancle = 1;
        /// <summary>最新价、今开、昨收、昨结、持货量</summary>
        public decimal last, open, ycp, yrp, hv;
        /// <summary>历史日K线:"yyyy-MM-dd|开|高|低|收|量"</summary>
        public List<string> days = new List<string>();

        [JsonIgnore] public decimal high, low, volume, curvolume, turnover;
        [JsonIgnore] public string qt = "";
        /// <summary>随机游走的中心:昨结价,控制调用设价后为所设价格</summary>
        [JsonIgnore] public decimal anchor;
        /// <summary>已推送的逐笔</summary>
        [JsonIgnore] public List<Tick> ticks = new List<Tick>();
        /// <summary>由逐笔合成的分钟线</summary>
        [JsonIgnore] public List<Bar> minutes = new List<Bar>();

        /// <summary>按价格计算保证金/手续费:类型 1 每单位固定值,2 按成交额比例</summary>
        public decimal ByType(int type, decimal rate, decimal price, decimal qty)
        {
            return Math.Round(type == 2 ? price * qty * agreeunit * rate : qty * rate, 2);
        }
    }

    /// <summary>逐笔</summary>
    public class Tick
    {
        public DateTime time;
        public decimal price, cv;
    }

    /// <summary>K线</summary>
    public class Bar
    {
        public DateTime time;
        public decimal o, h, l, c, v;
    }

    /// <summary>委托单(订立或调期)</summary>
    public class LimitOrder
    {
        public string ordernumber, ordertime, tradedate, oper, holdnumber = "";
        public long did, ctid;
        public int ocflag, bsflag, ordertype, status = 1, optype = 1, lttype;
        public decimal orderqty, tradeqty, orderprice, tradeprice, fzmg, fzcharge;
    }

    /// <summary>持货单</summary>
    public class HoldOrder
    {
        public string holdordernumber, opentime, tradedate, oper;
        public long did, ctid;
        public int bsflag, lttype;
        public decimal qty, fzqty, openprice, holdprice, margin;
    }

    /// <summary>订立单</summary>
    public class OpenOrder
    {
        public string openordernumber, limitordernumber, holdordernumber, opentime, tradedate, oper;
        public long did, ctid;
        public int bsflag, operatetype = 1, lttype;
        public decimal qty, openprice, charge;
    }

    /// <summary>调期单</summary>
    public class CloseOrder
    {
        public string closeordernumber, limitordernumber, holdordernumber, opentime, closetime, tradedate, oper;
        public long did, ctid;
        public int bsflag, operatetype = 1;
        public decimal qty, openprice, holdprice, closeprice, closepl, charge, deferred;
    }

    /// <summary>资金流水</summary>
    public class FundsFlow
    {
        public long fwid, did;
        public int fwtype;
        public decimal amount, balance;
        public string rnno, desc, ortime, tradedate;
    }

    /// <summary>公告</summary>
    public class Bulletin
    {
        public long id;
        public string sendername, title, content, time, validtime;
    }

    /// <summary>仓库</summary>
    public class WareHouse
    {
        public long whid;
        public string whname;
    }

    /// <summary>仓单</summary>
    public class Receipt
    {
        public long rpid, did, whid, ctid;
        public string rpcode, drcode, drname, wghtunit = "0", time;
        public List<Block> blocks = new List<Block>();
    }

    /// <summary>仓单下的金锭(块)。状态:1 可用, 2 提货冻结, 3 已出库</summary>
    public class Block
    {
        public long bnid;
        public string bncode, san, dan, brand;
        public decimal wghtsd, wght, qly;
        public int status = 1;
    }

    /// <summary>仓单流水</summary>
    public class ReceiptFlow
    {
        public long did, whid, ctid;
        public string rpcode, drcode, drname, ope, time, descn;
        public int opetype;
        public decimal qty;
    }

    /// <summary>提货单</summary>
    public class Delivery
    {
        public long dlid, did, whid, ctid;
        public string dlcode, drcode, drname, rpcodes, transactor, certcode, descn = "", editor, auditor = "", time, dltime = "";
        public int status = 1, certtype;
        public decimal fee;
        public List<long> bnids = new List<long>();
    }

    /// <summary>
    /// 全部状态(只在锁内读写)
    /// </summary>
    public class TradeState
    {
        public string tradedate = "";
        public int marketstatus = 5;
        /// <summary>升级列表的路径与版本;路径为空则不提示升级</summary>
        public string updatepath = "", updateversion = "";
        /// <summary>随机游走:间隔毫秒、每步最大比例、相对昨结的最大偏离比例</summary>
        public int walkms = 2000;
        public decimal walkstep = 0.002m, walkband = 0.1m;
        /// <summary>K线方向代码中"向后(更新的)"的取值;其余按向前(更早的)取</summary>
        public string backwardcode = "";
        /// <summary>K线周期代码 → 分钟数</summary>
        public Dictionary<string, int> periods = new Dictionary<string, int>();
        /// <summary>交易时段(分时图)</summary>
        public List<Dictionary<string, string>> sessions = new List<Dictionary<string, string>>();
        public List<Account> accounts = new List<Account>();
        public List<Contract> contracts = new List<Contract>();
        public List<WareHouse> warehouses = new List<WareHouse>();
        public List<Receipt> receipts = new List<Receipt>();
        public List<Bulletin> bulletins = new List<Bulletin>();

        [JsonIgnore] public Dictionary<string, Account> sessionsById = new Dictionary<string, Account>();
        [JsonIgnore] public List<LimitOrder> limitOrders = new List<LimitOrder>();
        [JsonIgnore] public List<HoldOrder> holdOrders = new List<HoldOrder>();
        [JsonIgnore] public List<OpenOrder> openOrders = new List<OpenOrder>();
        [JsonIgnore] public List<CloseOrder> closeOrders = new List<CloseOrder>();
        [JsonIgnore] public List<FundsFlow> fundsFlows = new List<FundsFlow>();
        [JsonIgnore] public List<ReceiptFlow> receiptFlows = new List<ReceiptFlow>();
        [JsonIgnore] public List<Delivery> deliveries = new List<Delivery>();
        [JsonIgnore] private long m_lSerial;

        /// <summary>本交易时段的开始:不晚于现在的最近一个"日期 + 首段开始时间"(无交易时段为今日零点)</summary>
        public DateTime SessionBegin()
        {
            if (sessions.Count == 0)
                return DateTime.Today;
            DateTime begin = DateTime.Today.Add(TimeSpan.Parse(sessions[0]["bntime"], System.Globalization.CultureInfo.InvariantCulture));
            return begin > DateTime.Now ? begin.AddDays(-1) : begin;
        }

        /// <summary>读取数据文件</summary>
        public static TradeState Load(string file)
        {
            TradeState state = JsonConvert.DeserializeObject<TradeState>(File.ReadAllText(file));
            if (string.IsNullOrEmpty(state.tradedate))
                state.tradedate = DateTime.Now.ToString("yyyy-MM-dd");
            foreach (Contract c in state.contracts)
            {
                c.high = c.low = c.last;
                c.anchor = c.yrp > 0 ? c.yrp : c.last;
                c.qt = Now();
                if (c.tradestatus == 1)
                    Market.SeedMinutes(state, c, state.SessionBegin());
            }
            // 仓单的入库流水
            foreach (Receipt r in state.receipts)
            {
                Account acc = state.AccountByDid(r.did);
                state.receiptFlows.Add(new ReceiptFlow
                {
                    did = r.did, whid = r.whid, ctid = r.ctid, rpcode = r.rpcode, drcode = r.drcode, drname = r.drname,
                    ope = acc == null ? "" : acc.drcode, time = r.time, descn = "入库", opetype = 1, qty = r.blocks.Count,
                });
            }
            return state;
        }

        /// <summary>当前时间文本</summary>
        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>新单号:交易日 + 序号</summary>
        public string NextNumber()
        {
            return tradedate.Replace("-", "") + (++m_lSerial).ToString("000000");
        }

        /// <summary>新的数字编号</summary>
        public long NextId()
        {
            return ++m_lSerial;
        }

        public Account AccountByDid(long did)
        {
            return accounts.FirstOrDefault(a => a.did == did);
        }

        public Contract ContractById(long id)
        {
            return contracts.FirstOrDefault(c => c.id == id);
        }

        public string WareHouseName(long whid)
        {
            WareHouse w = warehouses.FirstOrDefault(x => x.whid == whid);
            return w == null ? "" : w.whname;
        }

        public string ContractName(long ctid)
        {
            Contract c = ContractById(ctid);
            return c == null ? "" : c.symbolname;
        }

        /// <summary>记一笔资金流水</summary>
        public FundsFlow AddFlow(Account acc, int type, decimal amount, string rnno, string desc)
        {
            FundsFlow f = new FundsFlow
            {
                fwid = NextId(), did = acc.did, fwtype = type, amount = amount, balance = acc.Balance,
                rnno = rnno, desc = desc, ortime = Now(), tradedate = tradedate
            };
            fundsFlows.Add(f);
            return f;
        }
    }
}

// Stand-in for the trading server: price moves (bounded random walk, or a price set by the control
// call), the ticks and minute bars they make, and K-line bars of any period from them and the history.

namespace TradeServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// 行情变动与K线合成
    /// </summary>
    public static class Market
    {
        private static readonly Random m_oRandom = new Random();

        /// <summary>盈亏 = (平价 − 持货价) × 数量 × 合约单位,卖方取反</summary>
        public static decimal Pl(Contract c, int bsflag, decimal holdprice, decimal price, decimal qty)
        {
            return Math.Round((price - holdprice) * qty * c.agreeunit * (bsflag == 1 ? 1 : -1), 2);
        }

        /// <summary>随机游走一步:每步不超过 walkstep,离中心价不超过 walkband,按最小变动价位取整</summary>
        public static decimal Walk(TradeState state, Contract c)
        {
            decimal step = c.last * state.walkstep * (decimal)(m_oRandom.NextDouble() * 2 - 1);
            decimal price = Math.Min(c.anchor * (1 + state.walkband), Math.Max(c.anchor * (1 - state.walkband), c.last + step));
            price = Math.Round(price / c.stepunit, 0) * c.stepunit;
            return Math.Max(c.stepunit, price);
        }

        /// <summary>成交一笔新价:更新高低、量、额,记逐笔与分钟线</summary>
        public static void SetPrice(Contract c, decimal price)
        {
            DateTime now = DateTime.Now;
            decimal cv = m_oRandom.Next(1, 20);
            c.last = price;
            if (c.open <= 0)
                c.open = price;
            c.high = Math.Max(c.high, price);
            c.low = c.low <= 0 ? price : Math.Min(c.low, price);
            c.curvolume = cv;
            c.volume += cv;
            c.turnover += price * cv * c.agreeunit;
            c.qt = now.ToString("yyyy-MM-dd HH:mm:ss");
            c.ticks.Add(new Tick { time = now, price = price, cv = cv });
            if (c.ticks.Count > 5000)
                c.ticks.RemoveAt(0);
            DateTime minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            Bar bar = c.minutes.LastOrDefault();
            if (bar == null || bar.time != minute)
                c.minutes.Add(new Bar { time = minute, o = price, h = price, l = price, c = price, v = cv });
            else
            {
                bar.h = Math.Max(bar.h, price);
                bar.l = Math.Min(bar.l, price);
                bar.c = price;
                bar.v += cv;
            }
        }

        /// <summary>
        /// 启动时补上本交易时段已过去的分钟线:由最新价向前倒推的随机游走(最新价不变),今开、高低、量额随之
        /// </summary>
        public static void SeedMinutes(TradeState state, Contract c, DateTime begin)
        {
            decimal last = c.last;
            DateTime now = DateTime.Now;
            List<Bar> bars = new List<Bar>();
            for (DateTime t = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(-1); t >= begin; t = t.AddMinutes(-1))
            {
                // 每分钟走的步数与成交笔数同实时行情(每 walkms 一步)
                Bar bar = new Bar { time = t, c = c.last, h = c.last, l = c.last };
                for (int i = 0; i < Math.Max(1, 60000 / state.walkms); i++)
                {
                    c.last = Walk(state, c);
                    bar.h = Math.Max(bar.h, c.last);
                    bar.l = Math.Min(bar.l, c.last);
                    bar.v += m_oRandom.Next(1, 20);
                }
                bar.o = c.last;
                bars.Insert(0, bar);
                c.volume += bar.v;
                c.turnover += bar.c * bar.v * c.agreeunit;
            }
            c.last = last;
            if (bars.Count == 0)
                return;
            c.minutes.AddRange(bars);
            c.open = c.open > 0 ? c.open : bars[0].o;
            c.high = Math.Max(c.high, bars.Max(b => b.h));
            c.low = Math.Min(c.low, bars.Min(b => b.l));
        }

        /// <summary>
        /// 某周期的全部K线(按时间升序):日及以上由历史日线加当日合成,日内由分钟线合成
        /// </summary>
        public static List<Bar> Bars(Contract c, int minutes)
        {
            if (minutes < 1440)
                return Group(c.minutes, b => b.time.Date.AddMinutes(Math.Floor(b.time.TimeOfDay.TotalMinutes / minutes) * minutes));
            List<Bar> days = c.days.Select(s => s.Split('|')).Select(p => new Bar
            {
                time = DateTime.Parse(p[0], CultureInfo.InvariantCulture), o = Num(p[1]), h = Num(p[2]), l = Num(p[3]), c = Num(p[4]), v = Num(p[5]),
            }).ToList();
            if (c.minutes.Count > 0)
            {
                DateTime today = c.minutes.Last().time.Date;
                days.RemoveAll(d => d.time.Date == today);
                days.AddRange(Group(c.minutes.Where(b => b.time.Date == today), b => today));
            }
            if (minutes == 1440)
                return days;
            if (minutes < 43200)
                return Group(days, b => b.time.Date.AddDays(-(((int)b.time.DayOfWeek + 6) % 7)));
            return Group(days, b => new DateTime(b.time.Year, b.time.Month, 1));
        }

        private static decimal Num(string s)
        {
            return decimal.Parse(s, CultureInfo.InvariantCulture);
        }

        private static List<Bar> Group(IEnumerable<Bar> bars, Func<Bar, DateTime> key)
        {
            return bars.OrderBy(b => b.time).GroupBy(key).Select(g => new Bar
            {
                time = g.Key, o = g.First().o, h = g.Max(b => b.h), l = g.Min(b => b.l), c = g.Last().c, v = g.Sum(b => b.v),
            }).ToList();
        }
    }
}

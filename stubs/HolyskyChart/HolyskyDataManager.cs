// Stand-in for the chart library's bar store (StockChart.Data HolyskyDataManagers/HolyskyDataManager): the maker's library can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using HolyskyChart;
using StockChart.Comm;
using StockChart.Finance;

namespace StockChart.Data
{
    /// <summary>
    /// 一个周期的K线数据管理器:K线按时间排序,同一时间只有一根;合并历史K线与实时报价
    /// </summary>
    public class HolyskyDataManager
    {
        /// <summary>同步锁(历史在线程池线程合并,报价在工作线程合并,界面线程读取)</summary>
        private readonly object m_oLock = new object();
        /// <summary>K线,以开始时间为键</summary>
        private readonly SortedList<DateTime, KQuote> m_slKQuote = new SortedList<DateTime, KQuote>();
        /// <summary>周期</summary>
        private readonly DataCycle m_oDataCycle;
        /// <summary>商品编号</summary>
        private readonly string m_szSymbolId;
        /// <summary>服务器已没有更早的历史K线</summary>
        private bool m_bHisEnd = false;
        /// <summary>最后一根K线已被实时报价更新过</summary>
        private bool m_bLastByTick = false;
        /// <summary>已收到的当日累计成交量(0:尚未收到)</summary>
        private double m_dbLastVolume = 0;

        /// <summary>构造函数</summary>
        public HolyskyDataManager(string symbolId, DataCycle cycle, int maxLineCount)
        {
            m_szSymbolId = symbolId;
            m_oDataCycle = cycle;
            MaxLineCount = maxLineCount;
        }

        /// <summary>自动加载历史K线的根数上限</summary>
        public int MaxLineCount { get; set; }

        /// <summary>周期</summary>
        public DataCycle DataCycle
        {
            get { return m_oDataCycle; }
        }

        /// <summary>周期类型</summary>
        public enKQuoteDataType EnKQuoteDataType
        {
            get { return m_oDataCycle.KQuoteDataType; }
        }

        /// <summary>K线根数</summary>
        public int Count
        {
            get { lock (m_oLock) { return m_slKQuote.Count; } }
        }

        /// <summary>K线快照(由早到晚)</summary>
        public KQuote[] GetKQuotes()
        {
            lock (m_oLock)
            {
                KQuote[] result = new KQuote[m_slKQuote.Count];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = m_slKQuote.Values[i].Copy();
                }
                return result;
            }
        }

        /// <summary>
        /// 合并一批历史K线。同一时间的K线以历史为准;正被实时报价更新的最后一根保留其最新价和高低点。
        /// 一批到达已有最早K线却没有更早的K线时,视为历史已取完。
        /// </summary>
        /// <returns>有K线被合并时为 true</returns>
        public bool UpdateHisQuote(List<KQuote> list)
        {
            if (list == null || list.Count == 0)
            {
                return false;
            }
            bool merged = false;
            lock (m_oLock)
            {
                bool hasOld = m_slKQuote.Count > 0;
                DateTime oldest = hasOld ? m_slKQuote.Keys[0] : DateTime.MaxValue;
                DateTime newest = hasOld ? m_slKQuote.Keys[m_slKQuote.Count - 1] : DateTime.MinValue;
                bool reached = false;
                bool older = false;
                foreach (KQuote item in list)
                {
                    DateTime time;
                    if (item == null || !DataCycle.TryParseTime(item.qt, out time))
                    {
                        continue;
                    }
                    time = m_oDataCycle.GetBarTime(time);
                    reached |= time <= oldest;
                    older |= time < oldest;

                    KQuote bar = item.Copy();
                    bar.qt = time.ToString(DataCycle.TimeFormat);
                    bar.kt = ((char)EnKQuoteDataType).ToString();
                    KQuote live;
                    if (m_bLastByTick && time == newest && m_slKQuote.TryGetValue(time, out live))
                    {
                        bar.c = live.c;
                        bar.h = Math.Max(bar.h, live.h);
                        bar.l = Math.Min(bar.l, live.l);
                    }
                    m_slKQuote[time] = bar;
                    merged = true;
                }
                if (older)
                {
                    m_bHisEnd = false;
                }
                else if (reached)
                {
                    m_bHisEnd = true;
                }
            }
            return merged;
        }

        /// <summary>
        /// 以一笔实时报价更新K线:落在最后一根K线内则更新收盘价及高低点,超出则新开一根;
        /// 当日累计成交量较上一笔的增长计入该K线的成交量
        /// </summary>
        /// <returns>K线有变化时为 true</returns>
        public bool UpdateTickQuote(TQuote quote)
        {
            DateTime time;
            if (quote == null || quote.n <= 0 || !DataCycle.TryParseTime(quote.qt, out time))
            {
                return false;
            }
            time = m_oDataCycle.GetBarTime(time);
            lock (m_oLock)
            {
                double growth = m_dbLastVolume > 0 && quote.v > m_dbLastVolume ? quote.v - m_dbLastVolume : 0;
                m_dbLastVolume = Math.Max(m_dbLastVolume, quote.v);
                int count = m_slKQuote.Count;
                if (count > 0)
                {
                    DateTime last = m_slKQuote.Keys[count - 1];
                    if (time < last)
                    {
                        return false;
                    }
                    if (time == last)
                    {
                        KQuote bar = m_slKQuote.Values[count - 1];
                        bar.c = quote.n;
                        bar.h = Math.Max(bar.h, quote.n);
                        bar.l = Math.Min(bar.l, quote.n);
                        bar.v += growth;
                        m_bLastByTick = true;
                        return true;
                    }
                }
                KQuote item = new KQuote();
                item.id = string.IsNullOrEmpty(quote.id) ? m_szSymbolId : quote.id;
                item.kt = ((char)EnKQuoteDataType).ToString();
                item.qt = time.ToString(DataCycle.TimeFormat);
                item.o = item.h = item.l = item.c = quote.n;
                item.v = growth;
                m_slKQuote[time] = item;
                m_bLastByTick = true;
                return true;
            }
        }

        /// <summary>
        /// 是否还需自动加载更早的历史K线:需要时返回最早一根(以其时间向前请求),
        /// 历史已取完或已达根数上限时返回 null
        /// </summary>
        public KQuote IsNeedGetHisKQuote()
        {
            lock (m_oLock)
            {
                if (m_slKQuote.Count == 0 || m_bHisEnd || m_slKQuote.Count >= MaxLineCount)
                {
                    return null;
                }
                return m_slKQuote.Values[0].Copy();
            }
        }

        /// <summary>
        /// 向前翻页时是否还能取到更早的K线(不受根数上限限制):能取时返回最早一根,历史已取完时返回 null
        /// </summary>
        public KQuote IsNeedGetHisKQuote_Max()
        {
            lock (m_oLock)
            {
                if (m_slKQuote.Count == 0 || m_bHisEnd)
                {
                    return null;
                }
                return m_slKQuote.Values[0].Copy();
            }
        }
    }

    /// <summary>
    /// 一个商品的K线数据管理器集合:每个周期一个管理器
    /// </summary>
    public class HolyskyDataManagers
    {
        /// <summary>周期类型 → HolyskyDataManager</summary>
        private readonly Hashtable m_htDataManagers = new Hashtable();
        /// <summary>当前显示的周期</summary>
        private DataCycle m_oDataCycle;
        private int m_iMaxLineCount;
        private readonly string m_szSymbolId;

        /// <summary>构造函数:为每个周期建立管理器</summary>
        /// <param name="maxLineCount">每个周期自动加载的K线根数上限</param>
        /// <param name="symbolId">商品编号</param>
        /// <param name="symbolCode">商品代码</param>
        /// <param name="cycle">初始周期</param>
        public HolyskyDataManagers(int maxLineCount, string symbolId, string symbolCode, DataCycle cycle)
        {
            m_szSymbolId = symbolId;
            SymbolCode = symbolCode;
            m_iMaxLineCount = maxLineCount;
            m_oDataCycle = cycle;
            foreach (enKQuoteDataType type in Enum.GetValues(typeof(enKQuoteDataType)))
            {
                m_htDataManagers[type] = new HolyskyDataManager(symbolId, new DataCycle(type), maxLineCount);
            }
        }

        /// <summary>商品代码</summary>
        public string SymbolCode { get; private set; }

        /// <summary>每个周期自动加载的K线根数上限</summary>
        public int MaxLineCount
        {
            get { return m_iMaxLineCount; }
            set
            {
                m_iMaxLineCount = value;
                foreach (HolyskyDataManager manager in m_htDataManagers.Values)
                {
                    manager.MaxLineCount = value;
                }
            }
        }

        /// <summary>全部管理器(键为 enKQuoteDataType)</summary>
        public Hashtable DataManagers
        {
            get { return m_htDataManagers; }
        }

        /// <summary>当前显示的周期</summary>
        public DataCycle DataCycle
        {
            get { return m_oDataCycle; }
            set { m_oDataCycle = value; }
        }

        /// <summary>取某周期的管理器</summary>
        public HolyskyDataManager this[enKQuoteDataType type]
        {
            get { return (HolyskyDataManager)m_htDataManagers[type]; }
        }

        /// <summary>当前显示周期的管理器</summary>
        public HolyskyDataManager CurrentDataManager
        {
            get { return this[m_oDataCycle.KQuoteDataType]; }
        }

        /// <summary>合并一批历史K线(同一批属于同一周期,由首根的 kt 决定)</summary>
        public bool UpdateHisQuote(List<KQuote> list)
        {
            if (list == null || list.Count == 0 || string.IsNullOrEmpty(list[0].kt))
            {
                return false;
            }
            HolyskyDataManager manager = this[(enKQuoteDataType)list[0].kt[0]];
            return manager != null && manager.UpdateHisQuote(list);
        }

        /// <summary>以一笔实时报价更新所有周期的K线</summary>
        public void UpdateTickQuote(TQuote quote)
        {
            if (quote == null || (!string.IsNullOrEmpty(quote.id) && quote.id != m_szSymbolId))
            {
                return;
            }
            foreach (HolyskyDataManager manager in m_htDataManagers.Values)
            {
                manager.UpdateTickQuote(quote);
            }
        }
    }
}

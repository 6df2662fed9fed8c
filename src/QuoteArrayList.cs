/*
 * Defines the market-data records used by the client (a real-time quote with prices and volumes,
 * order-book levels grouped into sell and buy lists, and a tick), plus ArrayList-based containers
 * for them. Each container method named with Lock holds SyncRoot for its whole body, so a read,
 * update or snapshot does not interleave with another locked call. Lookups use a linear scan and
 * return copies. The real-time lists upsert by contract id, the history list keeps quotes sorted
 * by their qt time string, and TransQuote turns delimited text into Quote objects.
 */
using System;
using System.Collections.Generic;

namespace MemberClient
{
    #region 实时行情
    /// <summary>
    /// qt holds a time string; TransQuote writes it as yyyy-MM-dd HH:mm:ss, and HisQuoteCompare
    /// orders history entries by it.
    /// </summary>
    public class Quote
    {
        public Int64 id { get; set; }
        public Decimal h { get; set; }
        public Decimal l { get; set; }
        public Decimal n { get; set; }
        /// <summary>
        /// 总量
        /// </summary>
        public Decimal v { get; set; }
        /// <summary>
        /// 现量
        /// </summary>
        public Decimal cv { get; set; }
        /// <summary>
        /// 成交额
        /// </summary>
        public Decimal tr { get; set; }
        /// <summary>
        /// 持仓量
        /// </summary>
        public Decimal hv { get; set; }
        public string qt { get; set; }

        public Decimal o { get; set; }
        public Decimal ycp { get; set; }
        public Decimal yrp { get; set; }
        public int type { get; set; }
        /// <summary>
        /// Copies every property into a new Quote; all of them are values or strings, so the copy
        /// shares no mutable state with the original.
        /// </summary>
        public Quote Copy()
        {
            return new Quote
            {
                id = id,
                h = h,
                l = l,
                n = n,
                v = v,
                cv = cv,
                hv = hv,
                tr = tr,
                o = o,
                ycp = ycp,
                yrp = yrp,
                type = type,
                qt = qt
            };
        }
    }
    public class PV
    {
        public Decimal p { get; set; }
        public Decimal q { get; set; }
    }
    /// <summary>
    /// s and b are the sell and buy level lists read by ContractInfo, where index 0 is the first
    /// level.
    /// </summary>
    public class QuotePV
    {
        public Int64 ctid { get; set; }
        public List<PV> s { get; set; }
        public List<PV> b { get; set; }
        public QuotePV()
        {
            // Both lists start empty rather than null, so Count checks work on a new instance.
            s = new List<PV>();
            b = new List<PV>();
        }
        /// <summary>
        /// Only the outer object is new: the copy refers to the same s and b lists, so adding,
        /// removing or changing levels through either object shows in both.
        /// </summary>
        public QuotePV Copy()
        {
            return new QuotePV
            {
                ctid = ctid,
                b = b,
                s = s
            };
        }
    }
    /// <summary>
    /// Holds at most one Quote per id as long as items are added only through AddLock.
    /// </summary>
    public class QuoteArrayList : System.Collections.ArrayList
    {
        public bool ContainLock(long id)
        {
            bool bRet = false;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote obj = this[i] as Quote;
                    if (obj.id == id)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }
        //非同步，供内部函数使用
        private bool ContainNoLock(long id)
        {
            // Callers must already hold SyncRoot; AddLock calls this inside its own lock.
            bool bRet = false;
            for (int i = 0; i < this.Count; i++)
            {
                Quote obj = this[i] as Quote;
                if (obj.id == id)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Returns a copy of the first Quote with a matching id, or null when none matches, so
        /// callers may change the result without touching the list.
        /// </summary>
        public Quote GetLock(long id)
        {
            Quote objRet = null;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote obj = this[i] as Quote;
                    if (obj.id == id)
                    {
                        objRet = obj.Copy();
                        break;
                    }
                }
            }
            return objRet;
        }
        /// <summary>
        /// Removes only the first match and does nothing when the id is absent.
        /// </summary>
        public void RemoveLock(long id)
        {
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote obj = this[i] as Quote;
                    if (obj.id == id)
                    {
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Upserts by id. A new id stores the caller's own object, while an existing id replaces
        /// the stored entry with a copy of obj. After a first add, later changes the caller makes
        /// to obj therefore still show in the list.
        /// </summary>
        public void AddLock(Quote obj)
        {
            lock (this.SyncRoot)
            {
                if (!ContainNoLock(obj.id))
                {
                    this.Add(obj);
                }
                else
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        Quote ecs = this[i] as Quote;
                        if (ecs != null && ecs.id == obj.id)
                        {
                            this[i] = obj.Copy();
                            break;
                        }
                    }
                }
            }
        }
        public void ClearLock()
        {
            lock (this.SyncRoot)
            {
                this.Clear();
            }
        }
        /// <summary>
        /// Builds a new list of copies under the lock and skips null slots. Any exception, such as
        /// CopyTo meeting an element that is not a Quote, is swallowed, and the list built so far
        /// is returned, which may be empty.
        /// </summary>
        public QuoteArrayList CopyLock()
        {
            QuoteArrayList retV = new QuoteArrayList();
            try
            {
                lock (this.SyncRoot)
                {
                    Quote[] objTemp = new Quote[this.Count];
                    this.CopyTo(objTemp);

                    for (int i = 0; i < objTemp.Length; i++)
                    {
                        Quote obj = objTemp[i];
                        if (obj != null)
                        {
                            retV.Add(obj.Copy());
                        }
                    }
                }
            }
            catch
            {
            }
            return retV;
        }
    }
    /// <summary>
    /// Same upsert-by-id container as QuoteArrayList, keyed on ctid; because QuotePV.Copy shares
    /// its level lists, entries returned by GetLock or CopyLock still share s and b with the stored
    /// ones.
    /// </summary>
    public class QuotePVArrayList : System.Collections.ArrayList
    {
        public bool ContainLock(long id)
        {
            bool bRet = false;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    QuotePV obj = this[i] as QuotePV;
                    if (obj.ctid == id)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }
        //非同步，供内部函数使用
        private bool ContainNoLock(long id)
        {
            bool bRet = false;
            for (int i = 0; i < this.Count; i++)
            {
                QuotePV obj = this[i] as QuotePV;
                if (obj.ctid == id)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }
        public QuotePV GetLock(long id)
        {
            QuotePV objRet = null;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    QuotePV obj = this[i] as QuotePV;
                    if (obj.ctid == id)
                    {
                        objRet = obj.Copy();
                        break;
                    }
                }
            }
            return objRet;
        }
        //同步
        public void RemoveLock(long id)
        {
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    QuotePV obj = this[i] as QuotePV;
                    if (obj.ctid == id)
                    {
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        //同步
        public void AddLock(QuotePV obj)
        {
            lock (this.SyncRoot)
            {
                if (!ContainNoLock(obj.ctid))
                {
                    this.Add(obj);
                }
                else
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        QuotePV ecs = this[i] as QuotePV;
                        if (ecs != null && ecs.ctid == obj.ctid)
                        {
                            this[i] = obj.Copy();
                            break;
                        }
                    }
                }
            }
        }
        public void ClearLock()
        {
            lock (this.SyncRoot)
            {
                this.Clear();
            }
        }
        public QuotePVArrayList CopyLock()
        {
            QuotePVArrayList retV = new QuotePVArrayList();
            try
            {
                lock (this.SyncRoot)
                {
                    QuotePV[] objTemp = new QuotePV[this.Count];
                    this.CopyTo(objTemp);

                    for (int i = 0; i < objTemp.Length; i++)
                    {
                        QuotePV obj = objTemp[i];
                        if (obj != null)
                        {
                            retV.Add(obj.Copy());
                        }
                    }
                }
            }
            catch
            {
            }
            return retV;
        }
    }
    #endregion
    #region 历史行情
    public class HisQuoteArrayList : System.Collections.ArrayList
    {
        public bool ContainLock(string time)
        {
            bool bRet = false;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote obj = this[i] as Quote;
                    if (obj.qt.Equals(time))
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }
        //非同步，供内部函数使用
        private bool ContainNoLock(string time)
        {
            bool bRet = false;
            for (int i = 0; i < this.Count; i++)
            {
                Quote obj = this[i] as Quote;
                if (obj.qt.Equals(time))
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Appends without checking for an existing time and re-sorts the whole list by qt after
        /// every add, so each insert costs a full sort and the entries stay in ascending time
        /// order.
        /// </summary>
        public void AddLock(Quote obj)
        {
            lock (this.SyncRoot)
            {
                this.Add(obj);
                this.Sort(new HisQuoteCompare());
            }
        }
        public void ClearLock()
        {
            lock (this.SyncRoot)
            {
                this.Clear();
            }
        }
        /// <summary>
        /// Same snapshot as QuoteArrayList.CopyLock, but exceptions are logged through
        /// Program.g_HSLog before the list built so far is returned.
        /// </summary>
        public HisQuoteArrayList CopyLock()
        {
            HisQuoteArrayList retV = new HisQuoteArrayList();
            try
            {
                lock (this.SyncRoot)
                {
                    Quote[] objTemp = new Quote[this.Count];
                    this.CopyTo(objTemp);

                    for (int i = 0; i < objTemp.Length; i++)
                    {
                        Quote obj = objTemp[i];
                        if (obj != null)
                        {
                            retV.Add(obj.Copy());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return retV;
        }
    }
    public class HisQuoteCompare : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            // Compares qt as plain strings; with the fixed yyyy-MM-dd HH:mm:ss layout written by
            // TransQuote, text order matches time order. A null qt sorts before any non-null one.
            return string.Compare(((Quote)x).qt, ((Quote)y).qt);
        }
    }
    /// <summary>
    /// Tcp协议传输并转换历史行情
    /// </summary>
    public class TransQuote
    {
        private string m_szContent = string.Empty;
        public TransQuote(string content)
        {
            this.m_szContent = content;
        }
        /// <summary>
        /// Splits the content into records on ';' and each record into fields on '|', read in this
        /// order: id, h, l, n, time as yyyyMMddHHmmss, cv, tr, hv, v, type. Records with fewer than
        /// five fields, such as the empty piece after a trailing ';', are skipped. Null or empty
        /// content returns an empty list, while an exception from any record discards everything
        /// and returns null, so callers must handle both.
        /// </summary>
        public List<Quote> TransToQuoteList()
        {
            List<Quote> quoteList = new List<Quote>();
            try
            {
                if (!string.IsNullOrEmpty(this.m_szContent))
                {
                    string[] records = this.m_szContent.Split(new char[]
					{
						';'
					});
                    for (int i = 0; i < records.Length; i++)
                    {
                        string[] fields = records[i].Split(new char[]
						{
							'|'
						});
                        if (fields.Length >= 5)
                        {
                            Quote quote = new Quote();
                            quote.id = Convert.ToInt64(fields[0]);
                            quote.h = Convert.ToDecimal(fields[1]);
                            quote.l = Convert.ToDecimal(fields[2]);
                            quote.n = Convert.ToDecimal(fields[3]);
                            // Reformats the compact timestamp into the yyyy-MM-dd HH:mm:ss layout
                            // that HisQuoteCompare sorts on.
                            quote.qt = DateTime.ParseExact(fields[4], "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss");
                            // These four values are parsed as double and then cast to decimal.
                            quote.cv = (decimal)Convert.ToDouble(fields[5]);
                            quote.tr = (decimal)Convert.ToDouble(fields[6]);
                            quote.hv = (decimal)Convert.ToDouble(fields[7]);
                            quote.v = (decimal)Convert.ToDouble(fields[8]);
                            quote.type = Convert.ToInt32(fields[9]);
                            quoteList.Add(quote);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
                quoteList = null;
            }
            return quoteList;
        }
    }
    #endregion

    /// <summary>
    /// Tick行情
    /// </summary>
    public class TickQuote
    {
        public Int64 id { get; set; }
        /// <summary>
        ///买价
        /// </summary>
        public Decimal m_dbBuy { get; set; }
        /// <summary>
        /// 卖价（内盘价）
        /// </summary>
        public Decimal m_dbSell { get; set; }
        /// <summary>
        /// 当前价（外盘价）
        /// </summary>
        public Decimal m_dbNew { get; set; }
        /// <summary>
        /// 时间（yyyy-MM-dd HH:mm:ss 格式）
        /// </summary>
        public string m_szDateTime { get; set; }
        /// <summary>
        /// 现量
        /// </summary>
        public Decimal m_dbVolume { get; set; }
        /// <summary>
        /// 买卖方向 1买 2卖
        /// </summary>
        public int m_iType { get; set; }
        public TickQuote Copy()
        {
            return new TickQuote
            {
                id = id,
                m_dbBuy = m_dbBuy,
                m_dbSell = m_dbSell,
                m_dbNew = m_dbNew,
                m_szDateTime = m_szDateTime,
                m_dbVolume = m_dbVolume,
                m_iType  = m_iType
            };
        }
    }
    /// <summary>
    /// Items are identified by m_szDateTime; AddLock does not check for an existing time, so
    /// several ticks can share one, and GetLock and RemoveLock act only on the first.
    /// </summary>
    public class TickQuoteArrayList : System.Collections.ArrayList
    {
        public TickQuote GetLock(string time)
        {
            TickQuote objRet = null;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TickQuote obj = this[i] as TickQuote;
                    if (obj.m_szDateTime.Equals(time))
                    {
                        objRet = obj.Copy();
                        break;
                    }
                }
            }
            return objRet;
        }
        public void RemoveLock(string time)
        {
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TickQuote obj = this[i] as TickQuote;
                    if (obj.m_szDateTime.Equals(time))
                    {
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        public void AddLock(TickQuote obj)
        {
            lock (this.SyncRoot)
            {
                this.Add(obj);
            }
        }
        public void ClearLock()
        {
            lock (this.SyncRoot)
            {
                this.Clear();
            }
        }
        public TickQuoteArrayList CopyLock()
        {
            // Returns copies of all ticks in their current order; as in the other CopyLock
            // methods, an exception is swallowed and the list built so far is returned.
            TickQuoteArrayList retV = new TickQuoteArrayList();
            try
            {
                lock (this.SyncRoot)
                {
                    TickQuote[] objTemp = new TickQuote[this.Count];
                    this.CopyTo(objTemp);
                    for (int i = 0; i < objTemp.Length; i++)
                    {
                        TickQuote obj = objTemp[i];
                        if (obj != null)
                        {
                            retV.Add(obj.Copy());
                        }
                    }
                }
            }
            catch
            {
            }
            return retV;
        }
    }
}

/*
 * Buffers quotes for one contract and releases them to listeners on a timer, one per tick. Enqueue
 * merges a quote into a queued entry with the same qt and id or appends it; each tick dequeues the
 * oldest entry and raises ReceivedQuoteEvent with it on a thread-pool thread. Start and Stop set a
 * flag under a lock on the timer, and the tick handler reads that flag under the same lock to
 * decide whether to re-arm.
 */
namespace MemberClient
{
    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.Timers;

    public class ContractThreadInfo
    {
        private long m_contractid;
        private int m_interval = 500;
        private List<Quote> m_quotes;
        private Timer m_timer;
        /// <summary>
        /// Written and read only under the timer lock.
        /// </summary>
        private bool m_bStarted;
        /// <summary>
        /// Invocation list behind ReceivedQuoteEvent, swapped atomically by the accessors below.
        /// </summary>
        private ReceivedQuoteHandler m_tseListenerEvent;

        public event ReceivedQuoteHandler ReceivedQuoteEvent
        {
            add
            {
                ReceivedQuoteHandler handler;
                // Lock-free update: combine from a snapshot, publish only if the field still holds
                // that snapshot, otherwise retry with the newer value.
                ReceivedQuoteHandler tseListenerEvent = this.m_tseListenerEvent;
                do
                {
                    handler = tseListenerEvent;
                    ReceivedQuoteHandler handler3 = (ReceivedQuoteHandler) Delegate.Combine(handler, value);
                    tseListenerEvent = System.Threading.Interlocked.CompareExchange<ReceivedQuoteHandler>(ref this.m_tseListenerEvent, handler3, handler);
                }
                while (tseListenerEvent != handler);
            }
            remove
            {
                ReceivedQuoteHandler handler;
                ReceivedQuoteHandler tseListenerEvent = this.m_tseListenerEvent;
                do
                {
                    handler = tseListenerEvent;
                    ReceivedQuoteHandler handler3 = (ReceivedQuoteHandler) Delegate.Remove(handler, value);
                    tseListenerEvent = System.Threading.Interlocked.CompareExchange<ReceivedQuoteHandler>(ref this.m_tseListenerEvent, handler3, handler);
                }
                while (tseListenerEvent != handler);
            }
        }

        public int Interval
        {
            get
            {
                return this.m_interval;
            }
            set
            {
                this.m_interval = value;
                if (this.m_timer != null)
                {
                    this.m_timer.Interval = value;
                }
            }
        }

        public long Contractid
        {
            get
            {
                return this.m_contractid;
            }
            set
            {
                this.m_contractid = value;
            }
        }

        public ContractThreadInfo(int interval, long contractid)
        {
            this.m_quotes = new List<Quote>();
            this.m_timer = new Timer();
            this.m_timer.Elapsed += new ElapsedEventHandler(this.m_timer_Elapsed);
            // Replaces the 500 default; the new timer is not armed until Start is called.
            this.m_interval = interval;
            this.m_timer.Interval = interval;
            this.m_contractid = contractid;
        }

        private void m_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping during the callback keeps ticks from overlapping while listeners run; the
            // timer is re-armed afterwards, even when a listener throws, unless Stop was called.
            this.m_timer.Stop();
            try
            {
                Quote quote = this.Dequeue();
                if (quote != null)
                {
                    // Logs the contract id and the quote's n value.
                    Program.g_HSLog.Write(new Exception(string.Format("合约:{0};接受行情{1}", this.Contractid, quote.n)));
                    this.RaiseReceivedQuoteEvent(quote);
                }
            }
            finally
            {
                // Sharing the lock with Stop means a Stop during a tick sticks: if it runs first,
                // it clears the flag; if it runs after, it stops the restarted timer.
                lock (this.m_timer)
                {
                    if (this.m_bStarted)
                    {
                        this.m_timer.Start();
                    }
                }
            }
        }

        public void RaiseReceivedQuoteEvent(Quote quote)
        {
            // A null quote from an empty queue, or having no listeners, raises nothing.
            if ((this.m_tseListenerEvent != null) && (quote != null))
            {
                this.m_tseListenerEvent(quote);
            }
        }

        public void Enqueue(Quote quote)
        {
            // Exceptions are swallowed, dropping the quote without notice.
            try
            {
                lock (((System.Collections.ICollection) this.m_quotes).SyncRoot)
                {
                    // The merge key is the qt and id pair. For example, a queued entry with cv 10
                    // that receives a quote with cv 5 ends with cv 15; cv, hv and tr accumulate
                    // while the other fields take the newest values.
                    Quote result = this.m_quotes.Find((Quote p) => (p.qt == quote.qt)&&(p.id == quote.id));
                    if (result != null)
                    {
                       result.cv += quote.cv;
                       result.h = quote.h;
                       result.hv += quote.hv;
                       result.l = quote.l;
                       result.n = quote.n;
                       result.o = quote.o;
                       result.tr += quote.tr;
                       result.v = quote.v;
                       result.ycp = quote.ycp;
                       result.yrp = quote.yrp;
                    }
                    else
                    {
                        // New keys queue behind earlier entries.
                        this.m_quotes.Add(quote);
                    }
                }
            }
            catch
            {
            }
        }

        public Quote Dequeue()
        {
            Quote quote;
            try
            {
                lock (((System.Collections.ICollection) this.m_quotes).SyncRoot)
                {
                    if (this.m_quotes.Count > 0)
                    {
                        // Takes the oldest entry, giving first-in first-out delivery; an empty
                        // queue yields null.
                        Quote item = this.m_quotes[0];
                        this.m_quotes.Remove(item);
                        return item;
                    }
                    return default(Quote);
                }
            }
            catch
            {
                quote = default(Quote);
            }
            return quote;
        }

        public void Start()
        {
            lock (this.m_timer)
            {
                // The flag is set first so that a tick ending right away re-arms.
                this.m_bStarted = true;
                this.m_timer.Start();
            }
        }

        public void Stop()
        {
            lock (this.m_timer)
            {
                this.m_bStarted = false;
                this.m_timer.Stop();
            }
        }
    }
}

/*
 * Routes incoming quotes to one ContractThreadInfo buffer per contract id and re-raises what those
 * buffers release as a single ReceivedQuoteEvent. One process-wide instance is created lazily
 * behind Instance. Init creates buffers for a known contract list, and HandleQuote creates one
 * when it first sees an id; each buffer is subscribed to this manager and started at once, and
 * Dispose stops them all.
 */
namespace MemberClient
{
    using Microsoft.VisualBasic;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;

    public class QuoteManager : IDisposable
    {
        private ReceivedQuoteHandler m_httpQuoteEvent;
        private int m_interval = 500;
        /// <summary>
        /// Guards both the lazy creation of the instance and every raise of ReceivedQuoteEvent.
        /// </summary>
        private static readonly object lockObj = new object();
        private static QuoteManager m_instance;
        /// <summary>
        /// Maps contract id to its buffer; the synchronized wrapper guards single calls, while
        /// check-then-add sequences need SyncRoot.
        /// </summary>
        private System.Collections.Hashtable m_syncedTable = Hashtable.Synchronized(new Hashtable());

        public event ReceivedQuoteHandler ReceivedQuoteEvent
        {
            add
            {
                ReceivedQuoteHandler handler;
                // Same compare-and-swap retry loop as in ContractThreadInfo, so subscribers can be
                // added or removed from any thread.
                ReceivedQuoteHandler receivedQuoteEvent = this.m_httpQuoteEvent;
                do
                {
                    handler = receivedQuoteEvent;
                    ReceivedQuoteHandler handler3 = (ReceivedQuoteHandler) Delegate.Combine(handler, value);
                    receivedQuoteEvent = Interlocked.CompareExchange<ReceivedQuoteHandler>(ref this.m_httpQuoteEvent, handler3, handler);
                }
                while (receivedQuoteEvent != handler);
            }
            remove
            {
                ReceivedQuoteHandler handler;
                ReceivedQuoteHandler receivedQuoteEvent = this.m_httpQuoteEvent;
                do
                {
                    handler = receivedQuoteEvent;
                    ReceivedQuoteHandler handler3 = (ReceivedQuoteHandler) Delegate.Remove(handler, value);
                    receivedQuoteEvent = Interlocked.CompareExchange<ReceivedQuoteHandler>(ref this.m_httpQuoteEvent, handler3, handler);
                }
                while (receivedQuoteEvent != handler);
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
                // Read only when a buffer is built, so a change affects buffers created
                // afterwards, not running ones.
                this.m_interval = value;
            }
        }

        public static QuoteManager Instance
        {
            get
            {
                QuoteManager manager;
                Monitor.Enter(lockObj);
                try
                {
                    if (m_instance == null)
                    {
                        m_instance = new QuoteManager();
                    }
                    manager = m_instance;
                }
                finally
                {
                    Monitor.Exit(lockObj);
                }
                return manager;
            }
        }

        private QuoteManager()
        {
        }

        public void RaiseReceivedQuoteEvent(Quote quote)
        {
            // Because the static lock is held while handlers run, buffers for different contracts,
            // each ticking on its own timer thread, deliver to listeners one at a time; a slow
            // handler also delays callers of Instance.
            Monitor.Enter(lockObj);
            try
            {
                if ((this.m_httpQuoteEvent != null) && (quote != null))
                {
                    this.m_httpQuoteEvent(quote);
                }
            }
            finally
            {
                Monitor.Exit(lockObj);
            }
        }

        public void Init(IList contracts)
        {
            if ((contracts != null) && (contracts.Count > 0))
            {
                // Every element must be a ContractInfo; its m_lId becomes the key.
                foreach (ContractInfo info in contracts)
                {
                    // Ids already present, from an earlier Init or HandleQuote, are skipped so
                    // each id keeps one buffer.
                    if (!this.m_syncedTable.ContainsKey(info.m_lId))
                    {
                        ContractThreadInfo threadInfo = new ContractThreadInfo(this.Interval, info.m_lId);
                        this.m_syncedTable.Add(info.m_lId, threadInfo);
                        threadInfo.ReceivedQuoteEvent += new ReceivedQuoteHandler(this.ctinfo_ReceivedQuoteEvent);
                        threadInfo.Start();
                    }
                }
            }
        }

        public void HandleQuote(Quote quote)
        {
            ContractThreadInfo info;
            // The check and the Add run together under the table's SyncRoot, so two threads
            // seeing a new id together register only one buffer.
            lock (this.m_syncedTable.SyncRoot)
            {
                if (!this.m_syncedTable.ContainsKey(quote.id))
                {
                    info = new ContractThreadInfo(this.Interval, quote.id);
                    this.m_syncedTable.Add(quote.id, info);
                    info.ReceivedQuoteEvent += new ReceivedQuoteHandler(this.ctinfo_ReceivedQuoteEvent);
                    info.Start();
                }
                else
                {
                    info = (ContractThreadInfo) this.m_syncedTable[quote.id];
                }
            }
            if (info != null)
            {
                // Enqueue runs outside the table lock, since the buffer has its own lock.
                info.Enqueue(quote);
            }
        }

        private void ctinfo_ReceivedQuoteEvent(Quote quote)
        {
            this.RaiseReceivedQuoteEvent(quote);
        }

        public void Dispose()
        {
            try
            {
                if (this.m_syncedTable != null)
                {
                    // Keys are copied first so the loop reads a snapshot rather than the live
                    // table.
                    System.Collections.ArrayList list = new ArrayList(this.m_syncedTable.Keys);
                    foreach (object key in list)
                    {
                        ContractThreadInfo info = (ContractThreadInfo) this.m_syncedTable[key];
                        info.Stop();
                    }
                    // Any exception in this block is caught and ignored.
                    this.m_syncedTable = null;
                }
            }
            catch
            {
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using MemberClient;
using Xunit;

namespace MemberClient.Tests
{
    public class QuoteCacheTests
    {
        // The quote cache keeps one entry per contract; a newer push replaces the older one.
        [Fact]
        public void AddLock_keeps_one_quote_per_contract()
        {
            var list = new QuoteArrayList();
            list.AddLock(new Quote { id = 7, n = 10m });
            list.AddLock(new Quote { id = 8, n = 20m });
            list.AddLock(new Quote { id = 7, n = 11m });

            Assert.Equal(2, list.Count);
            Assert.Equal(11m, list.GetLock(7).n);
            Assert.Null(list.GetLock(9));
        }

        // A contract's buffer hands on one quote a tick: a listener that throws does not end the
        // later ticks, and a Stop that comes while a tick runs is not undone when the tick ends.
        [Fact]
        public void Contract_buffer_outlives_a_throwing_listener_and_stays_stopped()
        {
            ContractThreadInfo info = new ContractThreadInfo(50, 7);
            List<string> seen = new List<string>();
            info.ReceivedQuoteEvent += quote =>
            {
                lock (seen)
                    seen.Add(quote.qt);
                if (quote.qt == "1")
                    throw new InvalidOperationException();
                if (quote.qt == "2")
                    info.Stop();
            };
            foreach (string qt in new[] { "1", "2", "3" })
                info.Enqueue(new Quote { id = 7, qt = qt });
            info.Start();
            Thread.Sleep(1000);

            lock (seen)
                Assert.Equal(new[] { "1", "2" }, seen);
        }
    }
}

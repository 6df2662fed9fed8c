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
    }
}

/*
 * Starts the local TradeServer process that the form and trade tests talk to, and checks login and
 * ordering against it. The collection definition gives every test class marked with the
 * TradeServer collection one shared fixture, so those classes run one after another. Each fixture
 * constructor increments a static user count: the first one picks a free port, launches the server
 * with dotnet and waits until the port accepts connections. Every construction points
 * GlobalInfo.g_oCurSelService at that port and reuses a single BizCommCenter. Dispose decrements
 * the count, and the last user kills the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// Test classes that talk to the stand-in run one after another: they share the login state in GlobalInfo.
    /// </summary>
    [CollectionDefinition(TradeServerFixture.Collection)]
    public class TradeServerCollection : ICollectionFixture<TradeServerFixture>
    {
    }

    /// <summary>
    /// The trading server stand-in (stubs/TradeServer), started on a free loopback port while any
    /// fixture is in use, and the one BizCommCenter of the process (its InitData fills static tables).
    /// </summary>
    public sealed class TradeServerFixture : IDisposable
    {
        /// <summary>
        /// The collection name ties the definition below to each class's Collection attribute.
        /// </summary>
        public const string Collection = "TradeServer";
        /// <summary>
        /// These fields are static so that every fixture instance in the process shares one server,
        /// one port and one BizCommCenter; s_oLock guards them.
        /// </summary>
        private static readonly object s_oLock = new object();
        private static BizCommCenter s_oBiz;
        private static Process s_oServer;
        private static int s_iPort, s_iUsers;

        public readonly int Port;
        public readonly BizCommCenter Biz;

        public TradeServerFixture()
        {
            lock (s_oLock)
            {
                // Only the first user starts the server; later users just read the port it already
                // has.
                if (s_iUsers++ == 0)
                {
                    // Binding port 0 gets a free port from the OS; the listener is stopped at once
                    // so the server can bind that port.
                    TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                    free.Start();
                    s_iPort = ((IPEndPoint)free.LocalEndpoint).Port;
                    free.Stop();
                    s_oServer = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" --urls http://127.0.0.1:{1}", FindServer(), s_iPort)) { UseShellExecute = false });
                    // Polls every 100 ms for up to 300 tries, about 30 seconds, until a connection
                    // succeeds.
                    for (int i = 0; i < 300 && !Listening(s_iPort); i++)
                        Thread.Sleep(100);
                }
                Port = s_iPort;
                // The selected service points at the server's port; the BizCommCenter uses this
                // setting, so it is set first.
                MyService service = new MyService { m_lId = 1, m_szName = "tests" };
                service.m_dirLinks.Add(1, new MyServiceLink { m_lId = 1, m_szUrl = "127.0.0.1", m_iPort = Port, m_bSelect = true });
                GlobalInfo.g_oCurSelService = service;
                try
                {
                    // BizCommCenter is built only once; its InitData fills static tables.
                    Biz = s_oBiz = s_oBiz ?? new BizCommCenter();
                }
                catch
                {
                    // Dispose gives back the user count taken above, and kills the server if this
                    // was the only user, before the exception is rethrown.
                    Dispose();
                    throw;
                }
            }
        }

        // The built stand-in: beside the test project's output (artifacts layout) or under stubs/.
        private static string FindServer()
        {
            // Walks from the test output folder up to the drive root, trying both build layouts at
            // each level.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                foreach (string file in new[] { Path.Combine(d.FullName, "TradeServer", "debug", "TradeServer.dll"),
                    Path.Combine(d.FullName, "stubs", "TradeServer", "bin", "Debug", "net10.0", "TradeServer.dll") })
                {
                    if (File.Exists(file))
                        return file;
                }
            }
            throw new FileNotFoundException("TradeServer.dll is not built");
        }

        /// <summary>
        /// The port counts as listening once a TCP connect succeeds; a refused connect throws
        /// SocketException.
        /// </summary>
        private static bool Listening(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            lock (s_oLock)
            {
                // The last user stops the server, unless it has already exited.
                if (--s_iUsers == 0 && !s_oServer.HasExited)
                    s_oServer.Kill();
            }
        }
    }

    [Collection(TradeServerFixture.Collection)]
    public class TradeServerTests : FormDriver
    {
        public TradeServerTests(TradeServerFixture fixture) : base(fixture, "tradeserver")
        {
        }

        // Login: a wrong password is refused with the server's text; the right one opens a
        // session and its AES client ticket decrypts with the password hash.
        [Fact]
        public void Login_refuses_a_wrong_password_and_accepts_the_right_one()
        {
            // A refused login does not come back as a Response; its ErrMsg carries a negative
            // code.
            HSMessageStruct wrong = Login("100001", "bad-password");
            Assert.NotEqual(enHSMessageType.Response, wrong.MsgType);
            Assert.True(((ErrMsg)wrong.Content).ErrCode < 0);

            HSMessageStruct right = Login("100001", "123456");
            Assert.Equal(enHSMessageType.Response, right.MsgType);
            AccountInfo trader = GlobalInfo.g_oLoginInfo.m_oTraderInfo;
            Assert.Equal(1001, trader.m_lDid);
            Assert.False(string.IsNullOrEmpty(GlobalInfo.g_oLoginInfo.m_szSession));
            // The client ticket is produced by decrypting with the password hash, so it equals the
            // server ticket only when the right password was used.
            Assert.Equal(trader.m_szServerTicket, trader.m_szClientTicket);
        }

        // Order: a buy at or above the current price fills, and the fill is in the hold-order query.
        [Fact]
        public void An_order_that_fills_shows_in_the_hold_order_query()
        {
            // This test uses a second account, so the hold it creates is separate from the first
            // account's state.
            Assert.Equal(enHSMessageType.Response, Login("100002", "654321").MsgType);
            long did = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
            using (WebClient web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // Sets contract 3's price to 230.00 through the server's control endpoint, so the
                // buy at 235.00 below is above the price and fills.
                web.UploadString(string.Format("http://127.0.0.1:{0}/tradeweb/control/price", m_oFixture.Port), "ctid=3&price=230.00");
            }

            HSMessageStruct order = Ask((int)enMessageType_B2C.Trade_Order, new Dictionary<string, object>
            {
                { MyKeys.CommitOrder_did, did }, { MyKeys.CommitOrder_contractid, 3L }, { MyKeys.CommitOrder_ordertype, (int)enOrderType.Open },
                { MyKeys.CommitOrder_opencloseflag, (int)enOpenOrClose.Open }, { MyKeys.CommitOrder_buysellflag, (int)enBuyOrSellType.Buy },
                { MyKeys.CommitOrder_orderprice, 235.00m }, { MyKeys.CommitOrder_orderqty, 2m },
                { MyKeys.CommitOrder_requesttime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, { MyKeys.CommitOrder_lttype, 0 },
            });
            Assert.Equal(enHSMessageType.Response, order.MsgType);
            // The status column of the first limit-order row is compared as the string the server
            // returns.
            Assert.Equal("2", ((DataSet)order.Content).Tables[MyKeys.DataPacket_body_limitorder].Rows[0][MyKeys.LimitOrder_orderstatus]);

            HSMessageStruct holds = Ask((int)enumProtocol.enum_S2C_HoldOrder, new Dictionary<string, object> { { MyKeys.HoldOrder_req_did, did } });
            Assert.Equal(enHSMessageType.Response, holds.MsgType);
            // Single requires exactly one hold for this account: the fill of two lots.
            DataRow hold = ((DataTable)holds.Content).Rows.Cast<DataRow>().Single();
            Assert.Equal("3", hold[MyKeys.HoldOrder_contractid]);
            Assert.Equal(2m, decimal.Parse(hold[MyKeys.HoldOrder_qty].ToString()));
            // The hold price is accepted anywhere from 229 to 235, up to the order's limit price.
            Assert.InRange(decimal.Parse(hold[MyKeys.HoldOrder_holdprice].ToString()), 229m, 235m);
            // The hold query also fills the shared GlobalInfo.g_dtHoldOrder table.
            Assert.Equal(1, GlobalInfo.g_dtHoldOrder.Rows.Count);
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using StockChart.Comm;
using StockChart.Data;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// C2 (quote card) and C3 (K-line chart) through the program's forms.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class QuoteCardTests
    {
        private readonly TradeServerFixture m_oFixture;

        public QuoteCardTests(TradeServerFixture fixture)
        {
            m_oFixture = fixture;
            typeof(BizCommCenter).Assembly.GetType("MemberClient.Program").GetField("g_BizComm").SetValue(null, fixture.Biz);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        // Lets the bus deliveries (BeginInvoke) run until the condition holds.
        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        // C2: a quote push shows the contract's depth (sell/buy) on its card; the card's 图表 item
        // posts 21 with the card's contract, and the docked selected-contract panel switches to it.
        [Fact]
        public void Card_shows_its_prices_and_its_chart_item_switches_the_contract()
        {
            GlobalInfo.g_oContractList.AddLock(new ContractInfo { m_lId = 952, m_szName = "B", m_iScale = 2 });
            GlobalInfo.g_oQuotePVList.AddLock(new QuotePV { ctid = 952, s = new List<PV> { new PV { p = 10.5m, q = 1 } }, b = new List<PV> { new PV { p = 10.4m, q = 2 } } });
            try
            {
                using (Form main = new Form { Width = 900, Height = 500 })
                {
                    DockPanel dock = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
                    main.Controls.Add(dock);
                    main.Show();
                    QuoteCardForm cards = new QuoteCardForm();
                    cards.Show(dock, DockState.Document);
                    ChartContractForm panel = new ChartContractForm();
                    panel.Show(dock, DockState.DockRight);
                    QuoteCardControl card = (QuoteCardControl)((Control)Field(cards, "panel")).Controls.Find("contract_952", false).Single();

                    cards.MsgResponse(new HSMessageStruct { Sign = "1|7", Content = new Quote { id = 952, n = 10.45m, h = 11m, l = 10m, qt = "2026-12-11 10:00:00" } });
                    Assert.Equal("10.50", ((Label)Field(card, "l_sell_price")).Text);
                    Assert.Equal("10.40", ((Label)Field(card, "l_buy_price")).Text);

                    ContextMenuStrip menu = (ContextMenuStrip)Field(card, "menu_view");
                    card.GetType().GetMethod("menu_view_ItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(card, new object[] { menu, new ToolStripItemClickedEventArgs(menu.Items["menuitem_chart"]) });
                    PumpUntil(() => panel.ContractInfo != null);
                    Assert.Equal(952, panel.ContractInfo.m_lId);
                    Assert.Equal("B", panel.ContractInfo.m_szName);
                }
            }
            finally
            {
                GlobalInfo.g_oContractList.RemoveLock(952);
                GlobalInfo.g_oQuotePVList.RemoveLock(952);
            }
        }

        // C3: once the contract has a quote, the chart asks the stand-in for the K-line history of
        // every period (10112) and keeps it per period: the daily bars reach back to the data file's first day.
        [Fact]
        public void Chart_loads_the_history_of_every_period_from_the_server()
        {
            HSMessageClient client = new HSMessageClient { Identity = "tests.quotecard." + Guid.NewGuid().ToString("N") };
            BlockingCollection<HSMessageStruct> replies = new BlockingCollection<HSMessageStruct>();
            client.MessageReceived += (s, e) => replies.Add((HSMessageStruct)e.Message.Annex);
            client.Connect(HSMessageServer.ServerSite);
            Func<int, Dictionary<string, object>, HSMessageStruct> ask = (id, content) =>
            {
                int quantity = GlobalInfo.g_iMsgQuantity;
                HSMessageStruct msg = new HSMessageStruct { Sender = client.Identity, Receiver = m_oFixture.Biz.ServiceIdentity, Content = content };
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat, id, (int)enHSMessageType.Request, quantity);
                client.Notify(msg.Receiver, msg.oMessageDocument);
                HSMessageStruct reply;
                while (replies.TryTake(out reply, 20000))
                {
                    if (reply.MsgId == id && reply.MsgQuantity == quantity)
                        return reply;
                }
                throw new TimeoutException(id + " got no reply");
            };
            string hash = HSMD5.Instance().GetMD5("100001_123456", 3);
            GlobalInfo.g_oLoginInfo = new LoginInfo();
            GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount = "100001";
            GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord = hash;
            ask((int)enumProtocol.enum_S2C_Service_CheckUser, new Dictionary<string, object> { { MyKeys.LoginInfo_req_account, "100001" }, { MyKeys.LoginInfo_req_pwd, hash } });
            ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            ask((int)MsgNo.MsgNo_MdQry_ContractLastPrice, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            client.Dispose();

            using (ChartForm chart = new ChartForm())
            {
                chart.m_oContractInfo = GlobalInfo.g_oContractList.GetLock(1).Copy();
                chart.Show();
                HolyskyDataManagers managers = (HolyskyDataManagers)Field(chart, "m_oHolyskyDataManagers");
                PumpUntil(() => managers[enKQuoteDataType.DAY].Count > 1 && managers[enKQuoteDataType.MONTH].Count > 1);

                HolyskyChart.KQuote[] days = managers[enKQuoteDataType.DAY].GetKQuotes();
                Assert.Equal("2026-10-19 00:00:00", days.First().qt);
                Assert.True(days.Length >= 40);
                Assert.True(managers[enKQuoteDataType.MONTH].Count >= 3);
                chart.Close();
            }
        }
    }
}

/*
 * Drives the quote card, the quote list and the K-line chart against the local trading server.
 * Each test creates the forms itself, gives them messages either directly through MsgResponse or
 * through replies to requests sent with Ask, and uses Pump to wait for asynchronous results. The
 * base class FormDriver supplies Login, Ask, Pump and the reflection helper Field. Contract and
 * depth data are placed in GlobalInfo's shared lists, and the first test removes what it added.
 * The other two tests log in and query contracts and last prices before they open the list or the
 * chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.library;
using StockChart.Comm;
using StockChart.Data;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// The quote card and the K-line chart through the program's forms.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class QuoteCardTests : FormDriver
    {
        public QuoteCardTests(TradeServerFixture fixture) : base(fixture, "quotecard")
        {
        }

        // A quote push shows the contract's depth (sell/buy) on its card; the card's 图表 item
        // posts 21 with the card's contract, and the docked selected-contract panel switches to it.
        [Fact]
        public void Card_shows_its_prices_and_its_chart_item_switches_the_contract()
        {
            // The contract and its depth are added before QuoteCardForm is built, because its card
            // is looked up by name as soon as the form is shown.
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
                    QuoteCardControl card = Field<Control>(cards, "panel").Controls.Find("contract_952", false).Cast<QuoteCardControl>().Single();

                    // The card's sell and buy labels come from the QuotePV depth, not from the
                    // quote's last price of 10.45; with m_iScale 2, 10.5 is shown as "10.50".
                    cards.MsgResponse(new HSMessageStruct { Sign = "1|7", Content = new Quote { id = 952, n = 10.45m, h = 11m, l = 10m, qt = "2026-12-11 10:00:00" } });
                    Assert.Equal("10.50", Field<Label>(card, "l_sell_price").Text);
                    Assert.Equal("10.40", Field<Label>(card, "l_buy_price").Text);

                    ContextMenuStrip menu = Field<ContextMenuStrip>(card, "menu_view");
                    // The handler is private, so reflection calls it with the menu and the chart
                    // item, just as a click would.
                    card.GetType().GetMethod("menu_view_ItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(card, new object[] { menu, new ToolStripItemClickedEventArgs(menu.Items["menuitem_chart"]) });
                    // The switch arrives through a posted message, so the test pumps the message
                    // loop until the panel has a contract.
                    Pump(() => panel.ContractInfo != null);
                    Assert.Equal(952, panel.ContractInfo.m_lId);
                    Assert.Equal("B", panel.ContractInfo.m_szName);
                }
            }
            finally
            {
                // The lists are static and shared by every test, so contract 952 and its depth are
                // removed even when an assertion fails.
                GlobalInfo.g_oContractList.RemoveLock(952);
                GlobalInfo.g_oQuotePVList.RemoveLock(952);
            }
        }

        // The quote list, open before the trading parameters arrive (as at login), lists the
        // contracts when they come; 刷新 asks for them again and keeps every contract listed.
        [Fact]
        public void Quote_list_fills_when_the_parameters_arrive_and_keeps_them_on_refresh()
        {
            Login("100001", "123456");
            // The contract and last-price queries are sent with an empty id list before the list
            // form exists, as happens at login.
            Ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            Ask((int)MsgNo.MsgNo_MdQry_ContractLastPrice, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            using (QuoteListForm list = new QuoteListForm())
            {
                list.Show();
                DataGridView view = Field<DataGridView>(list, "view_main");
                // The list is empty until commodity info arrives.
                Assert.Equal(0, view.Rows.Count);
                Ask((int)MsgNo.MsgNo_BfGetCommodityInfo, null);
                // The server answers with three contracts, so three rows show that the list filled
                // once the parameters came.
                Assert.True(Pump(() => view.Rows.Count == 3), "rows " + view.Rows.Count);

                ContextMenuStrip menu = Field<ContextMenuStrip>(list, "menu_view");
                list.GetType().GetMethod("menu_view_ItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(list, new object[] { menu, new ToolStripItemClickedEventArgs(menu.Items["menuitem_refresh"]) });
                // The form sets m_bIsAcceptQuote once the refresh has finished; the row count must
                // still be 3 afterwards, with no contract lost and none listed twice.
                Assert.True(Pump(() => Field<bool>(list, "m_bIsAcceptQuote")));
                Assert.Equal(3, view.Rows.Count);

                // A last price below yesterday's settlement shows green, as the other prices do.
                list.MsgResponse(new HSMessageStruct { Sign = "1|7", Content = new Quote { id = 1, n = 500m, h = 570m, l = 500m, qt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } });
                // The row for contract 1 is found by its id cell value, not by its position in the
                // grid.
                DataGridViewCell last = view.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[MyKeys.Contract_id].Value.ToString() == "1").Cells[MyKeys.Contract_quote_lastprice];
                Assert.True(Pump(() => last.Style.ForeColor == Color.Lime, 5000), last.Style.ForeColor.ToString());
                list.Close();
            }
        }

        // Once the contract has a quote, the chart asks the stand-in for the K-line history of
        // every period (10112) and keeps it per period: the daily bars reach back to the data file's first day.
        [Fact]
        public void Chart_loads_the_history_of_every_period_from_the_server()
        {
            Login("100001", "123456");
            Ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            Ask((int)MsgNo.MsgNo_MdQry_ContractLastPrice, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });

            using (ChartForm chart = new ChartForm())
            {
                // The chart gets a copy of contract 1, so its changes do not touch the shared
                // list's entry.
                chart.m_oContractInfo = GlobalInfo.g_oContractList.GetLock(1).Copy();
                chart.Show();
                HolyskyDataManagers managers = Field<HolyskyDataManagers>(chart, "m_oHolyskyDataManagers");
                // History for the periods arrives separately; the test waits until both the daily
                // and the monthly managers hold more than one bar.
                Pump(() => managers[enKQuoteDataType.DAY].Count > 1 && managers[enKQuoteDataType.MONTH].Count > 1);

                HolyskyChart.KQuote[] days = managers[enKQuoteDataType.DAY].GetKQuotes();
                // The first daily bar must be the earliest day in the server's data, which shows
                // the full history was loaded and not only recent bars.
                Assert.Equal("2026-10-19 00:00:00", days.First().qt);
                Assert.True(days.Length >= 40);
                Assert.True(managers[enKQuoteDataType.MONTH].Count >= 3);
                chart.Close();
            }
        }
    }
}

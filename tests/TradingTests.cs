/*
 * Drives the member client's trading forms in-process against the fixture's trading server. Each
 * test sets a contract price over the server's HTTP control endpoint. It then places orders either
 * straight over the bus or through a form's own buttons and private handlers, and pumps the UI
 * until the form or a follow-up query shows the expected state. The constructor logs in as one
 * trader, turns off both order-confirm flags in the shared account settings, and loads contracts
 * and commodity info; Dispose puts the flags back. SetPrice and Order are the shared helpers, next
 * to the inherited Pump, Field and Ask.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// Trading screens against the trading server stand-in: the order and close dialogs,
    /// the hold and pending-order panes, driven as the user drives them, with BizCommCenter and the
    /// bus between. The confirm boxes are switched off while they run.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class TradingTests : FormDriver
    {
        /// <summary>
        /// Copied from the login info once Login has filled it, and passed as the did key of every
        /// order and query these tests send.
        /// </summary>
        private readonly long m_lDid;
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the confirm flags
        /// before the constructor clears them, and Dispose can restore them.
        /// </summary>
        private readonly bool m_bPreConfirm = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;
        private readonly bool m_bBackConfirm = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm;

        public TradingTests(TradeServerFixture fixture) : base(fixture, "trading")
        {
            // Both flags stay off for the whole test, so submitting from a dialog does not stop on
            // a confirmation step.
            GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = false;
            GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm = false;
            // Any message box raised while a test runs is closed by this callback instead of
            // waiting for a click.
            KeepBoxes(box => box.Close());
            Login("100001", "123456");
            // Read only after Login, since the trader info is filled from the login reply.
            m_lDid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
            // Contracts and their trading parameters, as MainForm loads them after login.
            Ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            Ask((int)MsgNo.MsgNo_BfGetCommodityInfo, null);
        }

        /// <summary>
        /// Sets a contract's price on the fixture server by posting ctid and price as a form body
        /// to its control endpoint on loopback. The price string goes as given, so "560.00" and
        /// "7800" are both accepted as typed.
        /// </summary>
        private void SetPrice(int ctid, string price)
        {
            using (WebClient web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                web.UploadString(string.Format("http://127.0.0.1:{0}/tradeweb/control/price", m_oFixture.Port), "ctid=" + ctid + "&price=" + price);
            }
        }

        /// <summary>
        /// Places an order straight over the bus, bypassing the dialogs. The ordertype key is
        /// always Open, while oc chooses open or close, bs the side, and hold names the hold to
        /// close (null for an open). A non-Response reply fails the assertion here rather than
        /// later.
        /// </summary>
        private DataRow Order(int ctid, int oc, int bs, decimal price, decimal qty, string hold = null)
        {
            HSMessageStruct reply = Ask((int)enMessageType_B2C.Trade_Order, new Dictionary<string, object>
            {
                { MyKeys.CommitOrder_did, m_lDid }, { MyKeys.CommitOrder_contractid, (long)ctid }, { MyKeys.CommitOrder_ordertype, (int)enOrderType.Open },
                { MyKeys.CommitOrder_opencloseflag, oc }, { MyKeys.CommitOrder_buysellflag, bs }, { MyKeys.CommitOrder_orderprice, price },
                { MyKeys.CommitOrder_orderqty, qty }, { MyKeys.CommitOrder_requesttime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, { MyKeys.CommitOrder_lttype, 0 }, { MyKeys.CommitOrder_holdordernumber, hold },
            });
            Assert.Equal(enHSMessageType.Response, reply.MsgType);
            // Returns the first row of the reply's limit-order table; a missing table gives a null
            // reference and an empty one an index error.
            return ((DataSet)reply.Content).Tables[MyKeys.DataPacket_body_limitorder].Rows[0];
        }

        /// <summary>
        /// Restores the two confirm flags before the base cleanup, so the shared account settings
        /// are as they were for the next test.
        /// </summary>
        public override void Dispose()
        {
            GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = m_bPreConfirm;
            GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm = m_bBackConfirm;
            base.Dispose();
        }

        // An order from the order dialog fills, and the hold-order pane shows the new hold.
        [Fact]
        public void Order_dialog_open_fills_and_shows_in_the_hold_pane()
        {
            // A buy at 570.00 is above this 560.00 price, and the test expects it to fill at once
            // into a hold.
            SetPrice(1, "560.00");
            HoldOrderForm pane = new HoldOrderForm();
            pane.Show();
            DataGridView view = Field<DataGridView>(pane, "view_main");
            Control wait = Field<Control>(pane, "ntLoadingCircle");
            // Waits for the loading indicator to hide, so the count taken next is the loaded count
            // and not an empty grid still filling.
            Assert.True(Pump(() => !wait.Visible));
            int before = view.Rows.Count;

            Order_EditForm dialog = new Order_EditForm();
            dialog.m_oOrderSubmitInfo = new OrderSubmitInfo { m_lContractId = 1, m_iBuyOrSellType = 1, m_dbSumitPrice = 570.00m };
            dialog.Show();
            Field<NumericUpDown>(dialog, "nud_qty").Value = 1;
            Field<Button>(dialog, "b_submit").PerformClick();
            // If the dialog never reaches OK, the error label's text becomes the assertion message
            // and shows why the submit was refused.
            Assert.True(Pump(() => dialog.DialogResult == DialogResult.OK), Field<Label>(dialog, "l_errnotice").Text);
            dialog.Dispose();
            // Expects one more row rather than an exact count, because holds from earlier tests on
            // the same server may already be listed.
            Assert.True(Pump(() => view.Rows.Count == before + 1), "rows " + view.Rows.Count + " before " + before);
            pane.Close();
        }

        // What the user types in the quantity and price boxes is what the order sends, also when
        // the focus goes from one box straight to the next and on to the submit button.
        [Fact]
        public void Order_dialog_sends_the_typed_quantity_and_price()
        {
            SetPrice(2, "7800");
            Order_EditForm dialog = new Order_EditForm();
            dialog.m_oOrderSubmitInfo = new OrderSubmitInfo { m_lContractId = 2, m_iBuyOrSellType = 1, m_dbSumitPrice = 7800m };
            dialog.Show();
            // Text goes into each NumericUpDown's inner TextBox rather than into Value. A
            // NumericUpDown only parses its text into Value when it validates, for example on
            // losing focus, so focusing each box in turn is what commits the previous one's text.
            foreach (string[] typed in new[] { new[] { "nud_qty", "3" }, new[] { "nud_price", "7900" } })
            {
                NumericUpDown box = Field<NumericUpDown>(dialog, typed[0]);
                box.Focus();
                box.Controls.OfType<TextBox>().Single().Text = typed[1];
            }
            // PerformClick does not move focus, so submit is focused first to make the price box
            // commit 7900 before the click.
            Field<Button>(dialog, "b_submit").Focus();
            Field<Button>(dialog, "b_submit").PerformClick();
            Assert.True(Pump(() => dialog.DialogResult == DialogResult.OK), Field<Label>(dialog, "l_errnotice").Text);
            dialog.Dispose();
            // Reads the trader's limit orders back from the server and takes the greatest order
            // number as the one just placed. This relies on order numbers sorting as strings in
            // placement order.
            DataRow order = ((DataTable)Ask((int)enumProtocol.enum_S2C_LimitOrder, new Dictionary<string, object> { { MyKeys.LimitOrder_req_did, m_lDid } }).Content)
                .Rows.Cast<DataRow>().OrderBy(r => r[MyKeys.LimitOrder_ordernumber].ToString()).Last();
            // Values are parsed from their string form, so the comparison holds whatever type the
            // column uses.
            Assert.Equal(3m, decimal.Parse(order[MyKeys.LimitOrder_orderqty].ToString()));
            Assert.Equal(7900m, decimal.Parse(order[MyKeys.LimitOrder_orderprice].ToString()));
        }

        // Closing a hold from the hold-order pane (its number, remaining qty, opposite side)
        // sends a close order for that hold; it fills into a close order with the hold's P/L.
        [Fact]
        public void Close_dialog_closes_the_chosen_hold_with_its_PL()
        {
            SetPrice(3, "230.00");
            // A separate 1-lot hold is opened first, so the dialog must close the 2-lot hold named
            // by number and not just any hold on contract 3.
            Order(3, (int)enOpenOrClose.Open, (int)enBuyOrSellType.Buy, 235.00m, 1m);
            string limit = Order(3, (int)enOpenOrClose.Open, (int)enBuyOrSellType.Buy, 235.00m, 2m)[MyKeys.LimitOrder_ordernumber].ToString();
            // The query sent as 11005 returns rows pairing limit order numbers with hold numbers.
            // Single fails if the order opened no hold or more than one.
            string number = ((DataTable)Ask(11005, new Dictionary<string, object> { { MyKeys.OpenOrder_req_did, m_lDid } }).Content).Rows.Cast<DataRow>()
                .Single(r => r[MyKeys.OpenOrder_limitordernumber].ToString() == limit)[MyKeys.OpenOrder_holdordernumber].ToString();
            // The hold row is read before the price moves, so its hold price is the opening fill
            // price.
            DataTable holds = (DataTable)Ask((int)enumProtocol.enum_S2C_HoldOrder, new Dictionary<string, object> { { MyKeys.HoldOrder_req_did, m_lDid } }).Content;
            DataRow hold = holds.Rows.Cast<DataRow>().Single(r => r[MyKeys.HoldOrder_holdordernumber].ToString() == number);
            // Raising the price to 240.00 after the buy gives the close a positive P/L.
            SetPrice(3, "240.00");

            CloseOrder_EditForm dialog = new CloseOrder_EditForm();
            // Side 2 is opposite to the buy, and quantity 2 is the whole hold. The submitted
            // 235.00 is not where the close is expected to fill, hence the range check below.
            dialog.m_oOrderSubmitInfo = new OrderSubmitInfo { m_lContractId = 3, m_iBuyOrSellType = 2, m_strHoldOrderNumber = number, m_dbSumitQty = 2m, m_dbSumitPrice = 235.00m };
            dialog.Show();
            Field<Button>(dialog, "b_submit").PerformClick();
            Assert.True(Pump(() => dialog.DialogResult == DialogResult.OK), Field<Label>(dialog, "l_errnotice").Text);
            dialog.Dispose();

            DataRow close = ((DataTable)Ask((int)HSMessageConstant.Cmd_TradeMember_GetMyCloseOrder, new Dictionary<string, object> { { MyKeys.CloseOrder_req_did, m_lDid } }).Content)
                .Rows.Cast<DataRow>().Single(r => r[MyKeys.CloseOrder_holdordernumber].ToString() == number);
            Assert.Equal(2m, decimal.Parse(close[MyKeys.CloseOrder_qty].ToString()));
            decimal holdprice = decimal.Parse(hold[MyKeys.HoldOrder_holdprice].ToString());
            decimal closeprice = decimal.Parse(close[MyKeys.CloseOrder_closeprice].ToString());
            // Any fill from 235.00 to 245.00 passes, that is within 5.00 of the 240.00 price.
            Assert.InRange(closeprice, 235.00m, 245.00m);
            // P/L is checked as price difference times quantity 2 times 1000. A fill at 240.00 on
            // a hold at 235.00 gives 5.00 * 2 * 1000 = 10000.
            Assert.Equal((closeprice - holdprice) * 2 * 1000, decimal.Parse(close[MyKeys.CloseOrder_closepl].ToString()));
        }

        // A limit order that waits is listed in the pending pane and freezes margin and fee
        // in the funds pane; a double-click cancels it and the funds pane frees them again.
        [Fact]
        public void Pending_pane_lists_a_waiting_order_and_cancels_it()
        {
            SetPrice(1, "560.00");
            TraderFundForm funds = new TraderFundForm();
            funds.Show();
            DataGridView fundview = Field<DataGridView>(funds, "view_main");
            // Joins two fixed funds-grid cells with "|": row 5's value_1 and row 4's value. The
            // pair is compared as one string, so a change to the grid's row layout breaks this
            // test.
            Func<string> frozen = () => fundview.Rows[5].Cells[MyKeys.TraderFunds_view_value_1].Value + "|" + fundview.Rows[4].Cells[MyKeys.TraderFunds_view_value].Value;
            // The pane fills asynchronously; the baseline is only taken once row 5 has a value.
            Assert.True(Pump(() => fundview.Rows.Count > 5 && fundview.Rows[5].Cells[MyKeys.TraderFunds_view_value_1].Value != null));
            string before = frozen();
            // A buy limit at 500.00, under the 560.00 price, is expected to stay waiting rather
            // than fill.
            string number = Order(1, (int)enOpenOrClose.Open, (int)enBuyOrSellType.Buy, 500.00m, 1m)[MyKeys.LimitOrder_ordernumber].ToString();

            LimitOrderForm form = new LimitOrderForm();
            form.Show();
            DataGridView view = Field<DataGridView>(form, "view_main");
            // Returns null until the pane lists the order, which is what the following pump waits
            // on.
            Func<DataGridViewRow> row = () => view.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells[MyKeys.LimitOrder_ordernumber].Value.ToString() == number);
            Assert.True(Pump(() => row() != null));
            // The frozen pair changes once the waiting order is counted; the new pair is kept only
            // for the failure message below.
            Assert.True(Pump(() => frozen() != before), "frozen " + frozen());
            string pending = frozen();

            // The double-click handler is private, so it is found by name and invoked with a
            // synthetic event: column 1, the order's row index, and a left button with two clicks.
            MethodInfo doubleClick = typeof(LimitOrderForm).GetMethod("view_main_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
            doubleClick.Invoke(form, new object[] { view, new DataGridViewCellMouseEventArgs(1, row().Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            // Cancelling leaves the row in the pane but sets its status text to the dictionary's
            // entry under 3.
            Assert.True(Pump(() => row() != null && row().Cells[MyKeys.LimitOrder_orderstatus].Value.ToString() == GlobalInfo.dir_LimitOrderStatus[3]));
            // Funds must return exactly to the baseline string, so a freeze that is only partly
            // released fails.
            Assert.True(Pump(() => frozen() == before), "frozen " + frozen() + " while pending " + pending + ", before " + before);
            form.Close();
            funds.Close();
        }

        // In the multi-select pane, the ticked waiting orders are cancelled together.
        [Fact]
        public void Multi_select_pane_cancels_the_ticked_orders()
        {
            SetPrice(2, "7800");
            // Two orders at 7000 and 7010, both under the 7800 price, so both are expected to stay
            // waiting.
            string[] numbers = new[] { Order(2, 1, 1, 7000m, 1m), Order(2, 1, 1, 7010m, 1m) }.Select(r => r[MyKeys.LimitOrder_ordernumber].ToString()).ToArray();

            MulSelLimitOrderForm form = new MulSelLimitOrderForm();
            form.Show();
            DataGridView view = Field<DataGridView>(form, "view_main");
            Func<string, DataGridViewRow> row = n => view.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells[MyKeys.LimitOrder_ordernumber].Value.ToString() == n);
            Assert.True(Pump(() => numbers.All(n => row(n) != null)));
            // Ticks go through the form's private click handler on the view_check column of each
            // order's row, so the form's own selection logic runs rather than the cell being set
            // directly.
            MethodInfo click = typeof(MulSelLimitOrderForm).GetMethod("view_main_CellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (string n in numbers)
                click.Invoke(form, new object[] { view, new DataGridViewCellMouseEventArgs(view.Columns["view_check"].Index, row(n).Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            // A single b_cancle click must cancel both ticked orders; the pump then waits for both
            // rows to show the cancelled status.
            Field<Button>(form, "b_cancle").PerformClick();

            string cancelled = GlobalInfo.dir_LimitOrderStatus[3];
            Assert.True(Pump(() => numbers.All(n => row(n) != null && row(n).Cells[MyKeys.LimitOrder_orderstatus].Value.ToString() == cancelled)));
            form.Close();
        }

        // The open funds pane takes up a new hold when the hold query lands
        // (post 16), and a quote pushed on the bus as SocketConnect pushes it makes it recompute
        // 浮动盈亏 and broadcast the funds post; the hold pane's column follows the same quote.
        [Fact]
        public void Funds_pane_recomputes_float_PL_from_a_new_quote()
        {
            // push adds a copy of the quote to the global quote list and then broadcasts the quote
            // from this client under the quote-notice post sign.
            Action<decimal> push = price =>
            {
                Quote quote = new Quote { id = 1, n = price };
                GlobalInfo.g_oQuoteList.AddLock(quote.Copy());
                HSMessageStruct msg = new HSMessageStruct { Sender = m_oClient.Identity, Content = quote };
                msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)EnHSCRMMsgKind.EC_QuoteNotice, (int)EnPostMode.PM_MessageQueue);
                m_oClient.Broadcast(msg.oMessageDocument);
            };
            // Subscribes to the server-push funds post, so the funds pane's broadcasts reach this
            // client and can be read from m_oReplies.
            m_oClient.Subscibe(string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_UpdateFundInfo, (int)PostfixMsgType.MsgType_Server_Push));
            TraderFundInfo post = null;
            // Drains every queued reply and keeps the last funds post seen, returning its float
            // P/L or null if none has arrived yet. Other replies taken from the queue are dropped.
            Func<decimal?> posted = () =>
            {
                HSMessageStruct m;
                while (m_oReplies.TryTake(out m))
                    post = m.MsgId == (int)PostfixMsgNo.PostfixMsg_UpdateFundInfo ? (TraderFundInfo)m.Content : post;
                return post == null ? (decimal?)null : post.m_dbFloatPL;
            };
            // Pumps the UI for a fixed time, where there is no condition to wait on, so queued
            // posts and queries can finish.
            Action<int> wait = ms => { Stopwatch sw = Stopwatch.StartNew(); Pump(() => sw.ElapsedMilliseconds > ms); };
            SetPrice(1, "560.00");
            // A quote before the funds pane opens gives the pane a price for contract 1 from the
            // start.
            push(561.00m);
            TraderFundForm funds = new TraderFundForm();
            funds.Show();
            // The first funds post shows that the pane is running and broadcasting.
            Assert.True(Pump(() => posted() != null));

            // The order's funds post is handled before the hold pane's query brings the new hold.
            string limit = Order(1, (int)enOpenOrClose.Open, (int)enBuyOrSellType.Buy, 570.00m, 1m)[MyKeys.LimitOrder_ordernumber].ToString();
            string number = ((DataTable)Ask(11005, new Dictionary<string, object> { { MyKeys.OpenOrder_req_did, m_lDid } }).Content).Rows.Cast<DataRow>()
                .Single(r => r[MyKeys.OpenOrder_limitordernumber].ToString() == limit)[MyKeys.OpenOrder_holdordernumber].ToString();
            // A fixed wait, so the hold pane opens only after the order's funds post has been
            // handled.
            wait(500);
            HoldOrderForm holds = new HoldOrderForm();
            holds.Show();
            DataGridView holdview = Field<DataGridView>(holds, "view_main");
            Func<DataGridViewRow> hold = () => holdview.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells[MyKeys.HoldOrder_holdordernumber].Value.ToString() == number);
            Assert.True(Pump(() => hold() != null));
            // Net position on contract 1 from the global hold table: a row counts its quantity as
            // positive for bsflag "1" and negative otherwise. Two 1-lot buys and one 1-lot sell
            // give 1.
            decimal net = GlobalInfo.g_dtHoldOrder.Select(MyKeys.HoldOrder_contractid + "='1'")
                .Sum(r => decimal.Parse(r[MyKeys.HoldOrder_qty].ToString()) * (r[MyKeys.HoldOrder_bsflag].ToString() == "1" ? 1 : -1));
            decimal holdprice = decimal.Parse(GlobalInfo.g_dtHoldOrder.Select(MyKeys.HoldOrder_holdordernumber + "='" + number + "'")[0][MyKeys.HoldOrder_holdprice].ToString());
            // A quote at 566.00 sets a known base. The wait lets its recomputed post arrive, so
            // before is the float P/L at 566.00.
            push(566.00m);
            wait(500);
            decimal before = posted().Value;

            push(571.00m);
            // A move from 566.00 to 571.00 must add 5.00 * net * 100 to the float P/L; with net 1
            // that is before + 500.00.
            decimal after = before + 5.00m * net * 100;
            Assert.True(Pump(() => posted() == after), "posted " + posted() + ", expected " + after);
            // Row 6's value_1 in the funds grid must show the same figure formatted n2 in the
            // current culture.
            Assert.Equal(after.ToString("n2"), Field<DataGridView>(funds, "view_main").Rows[6].Cells[MyKeys.TraderFunds_view_value_1].Value);
            // A null cell is read as empty, so the pump keeps waiting instead of throwing. A hold
            // price of 570.00 must show (571.00 - 570.00) * 100 = 100.00.
            Assert.True(Pump(() => (hold().Cells[MyKeys.HoldOrder_floatpl].Value ?? "").ToString() == ((571.00m - holdprice) * 100).ToString("n2")),
                "hold pane shows " + hold().Cells[MyKeys.HoldOrder_floatpl].Value);
            funds.Close();
            holds.Close();
        }

        // When the last hold is closed, the hold pane and the hold-total pane show none.
        [Fact]
        public void Closing_the_last_hold_empties_the_hold_panes()
        {
            SetPrice(3, "230.00");
            // One hold is opened so that both panes have at least one row before closing starts.
            Order(3, (int)enOpenOrClose.Open, (int)enBuyOrSellType.Buy, 235.00m, 1m);
            HoldOrderForm pane = new HoldOrderForm();
            HoldOrderTotalForm total = new HoldOrderTotalForm();
            pane.Show();
            total.Show();
            DataGridView view = Field<DataGridView>(pane, "view_main"), totalview = Field<DataGridView>(total, "view_main");
            Assert.True(Pump(() => view.Rows.Count > 0 && totalview.Rows.Count > 0));
            // Closes every hold the server reports for this trader, on any contract, so the panes
            // can reach zero rows even with holds left by earlier tests.
            foreach (DataRow hold in ((DataTable)Ask((int)enumProtocol.enum_S2C_HoldOrder, new Dictionary<string, object> { { MyKeys.HoldOrder_req_did, m_lDid } }).Content).Rows)
                Order(int.Parse(hold[MyKeys.HoldOrder_contractid].ToString()), (int)enOpenOrClose.Close, hold[MyKeys.HoldOrder_bsflag].ToString() == "1" ? 2 : 1, 0m,
                    decimal.Parse(hold[MyKeys.HoldOrder_qty].ToString()) - decimal.Parse(hold[MyKeys.HoldOrder_fzqty].ToString()), hold[MyKeys.HoldOrder_holdordernumber].ToString());
            Assert.True(Pump(() => view.Rows.Count == 0 && totalview.Rows.Count == 0), "rows " + view.Rows.Count + ", totals " + totalview.Rows.Count);
            pane.Close();
            total.Close();
        }

        // A hold the server no longer has is refused; the dialog stays open and
        // shows the server's reason.
        [Fact]
        public void Close_dialog_shows_the_reason_when_the_server_refuses()
        {
            CloseOrder_EditForm dialog = new CloseOrder_EditForm();
            // No hold has this number, so the server is expected to refuse the close.
            dialog.m_oOrderSubmitInfo = new OrderSubmitInfo { m_lContractId = 3, m_iBuyOrSellType = 2, m_strHoldOrderNumber = "NO-SUCH-HOLD", m_dbSumitQty = 1m, m_dbSumitPrice = 200.00m };
            dialog.Show();
            Field<Button>(dialog, "b_submit").PerformClick();
            Label notice = Field<Label>(dialog, "l_errnotice");
            // The refusal is noticed through a captured message box. The label's text is the
            // failure message if no box appears.
            Assert.True(Pump(() => m_listBoxes.Count > 0), notice.Text);
            Assert.Contains("-400008", notice.Text);
            // The dialog must not report OK after a refusal, so it stays open for another try.
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            dialog.Dispose();
        }
    }
}

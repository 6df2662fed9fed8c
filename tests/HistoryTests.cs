/*
 * Drives the member client's history panes, summary report, CSV export, deposit form and password
 * change against the server the shared fixture provides. The constructor logs in as trader 100001
 * and loads contracts, commodity parameters and banks. Each test then places orders through Ask to
 * create data and opens the form under test. It fills that form's controls, found by name through
 * Field, clicks its button, and waits with Pump for the reply or for the message boxes gathered in
 * m_listBoxes. Tests in one xUnit collection share the fixture and don't run in parallel.
 * Assertions look for each test's own order numbers rather than exact row counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// History panes, summary report, CSV export, money in/out and password change,
    /// driven through the forms against the trading server stand-in.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class HistoryTests : FormDriver
    {
        /// <summary>
        /// Trader id from the login info, sent as the account key in every request below.
        /// </summary>
        private readonly long m_lDid;

        public HistoryTests(TradeServerFixture fixture) : base(fixture, "history")
        {
            // Message boxes are answered with OK, so confirmations such as the deposit's amount
            // prompt go ahead instead of blocking the test.
            KeepBoxes(box => box.DialogResult = DialogResult.OK);
            Assert.Equal(enHSMessageType.Response, Login("100001", "123456").MsgType);
            // Read only after the login reply, from the global login info the client keeps.
            m_lDid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
            // Contracts, their parameters and the signed banks, as MainForm loads them after login.
            Ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            Ask((int)MsgNo.MsgNo_BfGetCommodityInfo, null);
            Ask((int)MsgNo.MsgNo_BankInfo_Req, new Dictionary<string, object> { { MyKeys.BankInfo_req_did, m_lDid } });
        }

        /// <summary>
        /// Places an order on contract 3. oc and bs are the open/close and buy/sell flags, and hold
        /// is empty for an opening order or the hold number for a closing one. Returns the new
        /// limit-order row.
        /// </summary>
        private DataRow Order(int oc, int bs, decimal price, decimal qty, string hold)
        {
            HSMessageStruct reply = Ask((int)enMessageType_B2C.Trade_Order, new Dictionary<string, object>
            {
                { MyKeys.CommitOrder_did, m_lDid }, { MyKeys.CommitOrder_contractid, 3L }, { MyKeys.CommitOrder_holdordernumber, hold },
                { MyKeys.CommitOrder_ordertype, (int)enOrderType.Open }, { MyKeys.CommitOrder_opencloseflag, oc }, { MyKeys.CommitOrder_buysellflag, bs },
                { MyKeys.CommitOrder_orderprice, price }, { MyKeys.CommitOrder_orderqty, qty },
                { MyKeys.CommitOrder_requesttime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, { MyKeys.CommitOrder_lttype, 0 },
            });
            // A reply of any other type fails here, before the DataSet cast below is attempted.
            Assert.Equal(enHSMessageType.Response, reply.MsgType);
            // Row 0 of the limit-order table carries the order number that the tests look for in
            // grids and reports.
            return ((DataSet)reply.Content).Tables[MyKeys.DataPacket_body_limitorder].Rows[0];
        }

        // Opens a history pane, picks the range and presses 查询; returns its grid once the reply is in.
        private static DataGridView Query(Form form, DateTime begin, DateTime end)
        {
            form.Show();
            Field<DateTimePicker>(form, "dtp_begintime").Value = begin;
            Field<DateTimePicker>(form, "dtp_endtime").Value = end;
            Field<Button>(form, "b_search").PerformClick();
            // The head panel being enabled again is taken as the sign that the reply has been
            // handled. The result isn't asserted here, so callers that expect a refusal wait on
            // m_listBoxes instead.
            Pump(() => Field<Panel>(form, "p_head").Enabled);
            return Field<DataGridView>(form, "view_main");
        }

        /// <summary>
        /// Exact text match on any cell of any row; empty (null) cells are skipped.
        /// </summary>
        private static bool Shows(DataGridView view, string value)
        {
            return view.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.Value != null && c.Value.ToString() == value));
        }

        // After a trade (open 2, close 1), each pane's query for today lists what it made, with the total line.
        [Theory]
        [InlineData("LimitOrder_His_Form"), InlineData("OpenOrder_His_Form"), InlineData("HoldOrder_His_Form")]
        [InlineData("CloseOrder_His_Form"), InlineData("Funds_His_Form"), InlineData("FundsFlow_His_Form")]
        public void History_query_for_today_shows_the_trade(string pane)
        {
            // Opens a buy of 2 lots at 999.00.
            string open = Order(1, 1, 999.00m, 2m, "")[MyKeys.LimitOrder_ordernumber].ToString();
            // The last hold row is taken as the one the order above just created.
            DataRow hold = ((DataTable)Ask((int)enumProtocol.enum_S2C_HoldOrder, new Dictionary<string, object> { { MyKeys.HoldOrder_req_did, m_lDid } }).Content)
                .Rows.Cast<DataRow>().Last();
            // Closes 1 of the 2 lots at price 0 against that hold number.
            string close = Order(2, 2, 0m, 1m, hold[MyKeys.HoldOrder_holdordernumber].ToString())[MyKeys.LimitOrder_ordernumber].ToString();
            // Each pane is checked for a different key: the order number for the order and
            // funds-flow panes, the hold number for holds, and today's date for the funds pane.
            Dictionary<string, string> expected = new Dictionary<string, string>
            {
                { "LimitOrder_His_Form", open }, { "OpenOrder_His_Form", open }, { "HoldOrder_His_Form", hold[MyKeys.HoldOrder_holdordernumber].ToString() },
                { "CloseOrder_His_Form", close }, { "Funds_His_Form", DateTime.Now.ToString("yyyy-MM-dd") }, { "FundsFlow_His_Form", open },
            };

            // The pane class is looked up by name in the client assembly, which BizCommCenter is
            // only used to locate.
            using (Form form = (Form)Activator.CreateInstance(typeof(BizCommCenter).Assembly.GetType("MemberClient." + pane)))
            {
                DataGridView view = Query(form, DateTime.Now, DateTime.Now);
                // On failure the message lists any boxes shown, which usually carry the server's
                // error.
                Assert.True(Shows(view, expected[pane]), pane + ": " + string.Join(";", m_listBoxes));
                // Only the funds-flow pane is exempt from the total-line check.
                if (pane != "FundsFlow_His_Form")
                    Assert.StartsWith("汇总:", Field<Label>(form, "l_total_desc").Text);
                Assert.Empty(m_listBoxes);

                // The range is kept to 31 days: nothing is sent for a longer one.
                Query(form, DateTime.Now.AddDays(-40), DateTime.Now);
                // A 40-day range exceeds the 31-day limit, so a box is expected instead of a
                // query.
                Assert.True(Pump(() => m_listBoxes.Count > 0));
                Assert.Contains("查询时间段不能大于31天!", m_listBoxes[0]);
            }
        }

        // 导出 writes the shown rows to the chosen file, under the column captions.
        [Fact]
        public void Export_writes_the_grid_with_its_captions()
        {
            string open = Order(1, 1, 999.00m, 1m, "")[MyKeys.LimitOrder_ordernumber].ToString();
            // A unique name per run keeps leftover files from other runs out of the way.
            string file = Path.Combine(Path.GetTempPath(), "histtests_" + Guid.NewGuid().ToString("N") + ".csv");
            // The save dialog: the file name is typed and 保存 pressed.
            EventHandler save = (s, e) =>
            {
                // The timer fires repeatedly, so the handler returns until the save dialog is
                // actually open.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.EndsWith("DialogForm"));
                if (dialog == null)
                    return;
                // Reaches into non-public members of the framework's FileDialog to type the path
                // and press the save button. If those members are missing, GetField yields null
                // and the handler throws.
                object owner = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).PerformClick();
            };
            // Shares the timer that answers message boxes and is detached in finally so later
            // tests don't get it.
            m_oBoxTimer.Tick += save;
            try
            {
                using (LimitOrder_His_Form form = new LimitOrder_His_Form())
                {
                    Query(form, DateTime.Now, DateTime.Now);
                    Field<Button>(form, "b_save_csv").PerformClick();
                    Assert.True(Pump(() => m_listBoxes.Count > 0));
                    Assert.Contains("导出成功!", m_listBoxes[0]);
                }
                // Read after the form is disposed, once the export has reported success.
                string[] lines = File.ReadAllLines(file);
                // Header line: the fourteen grid captions in column order, comma-separated.
                Assert.Equal("结算日期,委托单号,商品名称,委托类型,买/卖,委托数量,成交数量,委托价,成交均价,冻结履约资金,冻结手续费,委托单状态,委托时间,操作人", lines[0]);
                // Single fails if this order's number is on no row or on more than one.
                string row = lines.Single(l => l.Contains(open));
                // The row begins with today's date, the order number, contract 3's commodity name,
                // the order type, the side and quantity 1.
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd") + "," + open + ",铂金1千克,订立,买入,1", row);
            }
            finally
            {
                m_oBoxTimer.Tick -= save;
                File.Delete(file);
            }
        }

        // The summary report's sections (funds, orders, holds, open and close deals) come from the server's answer.
        [Fact]
        public void Summary_report_fills_its_sections()
        {
            // Same trade as the history theory: open 2 lots, then close 1 of the hold.
            string open = Order(1, 1, 999.00m, 2m, "")[MyKeys.LimitOrder_ordernumber].ToString();
            DataRow hold = ((DataTable)Ask((int)enumProtocol.enum_S2C_HoldOrder, new Dictionary<string, object> { { MyKeys.HoldOrder_req_did, m_lDid } }).Content)
                .Rows.Cast<DataRow>().Last();
            string number = hold[MyKeys.HoldOrder_holdordernumber].ToString();
            Order(2, 2, 0m, 1m, number);

            using (SummaryReport_Form form = new SummaryReport_Form())
            {
                form.Show();
                Field<DateTimePicker>(form, "dtp_begintime").Value = DateTime.Now;
                Field<DateTimePicker>(form, "dtp_endtime").Value = DateTime.Now;
                Field<Button>(form, "b_search").PerformClick();
                Assert.True(Pump(() => Field<Panel>(form, "panel_head").Enabled));
                // Data sources are grouped by name and the first is kept, so a repeated name can't
                // make ToDictionary throw.
                Dictionary<string, DataTable> sections = Field<ReportViewer>(form, "rv_view").LocalReport.DataSources
                    .GroupBy(d => d.Name).ToDictionary(g => g.Key, g => g.First().Value);
                // The funds section must hold exactly one row, for this trader.
                Assert.Equal(m_lDid.ToString(), sections["SummaryReportDataSet_dtFund"].Rows.Cast<DataRow>().Single()[MyKeys.TraderFunds_did].ToString());
                Assert.Contains(sections["SummaryReportDataSet_dtLimitOrder"].Rows.Cast<DataRow>(), r => r[MyKeys.LimitOrder_ordernumber].ToString() == open);
                // Open and close deals are only checked for being non-empty.
                Assert.NotEmpty(sections["SummaryReportDataSet_dtOpenOrder"].Rows);
                Assert.Contains(sections["SummaryReportDataSet_dtHoldOrder"].Rows.Cast<DataRow>(), r => r[MyKeys.HoldOrder_holdordernumber].ToString() == number);
                Assert.NotEmpty(sections["SummaryReportDataSet_dtCloseOrder"].Rows);
                Assert.Empty(m_listBoxes);
            }
        }

        /// <summary>
        /// Cumulative money-in total from the trader's funds, used to measure a deposit.
        /// </summary>
        private decimal MoneyIn()
        {
            HSMessageStruct funds = Ask((int)EnumMsgID.MsgTraderFunds_Get, new Dictionary<string, object> { { MyKeys.TraderFunds_req_did, m_lDid } });
            return ((TraderFundInfo)funds.Content).m_dbMoneyInTotal;
        }

        // A deposit with the fund password to the chosen bank moves the funds (amount shown in words); a wrong fund password is refused.
        [Fact]
        public void Deposit_moves_funds_and_a_wrong_fund_password_is_refused()
        {
            decimal before = MoneyIn();
            // 111111 is the fund password that is accepted and 000000 the one that is refused, as
            // the asserts below expect.
            foreach (string password in new[] { "111111", "000000" })
            {
                MoneyInOutForm form = new MoneyInOutForm();
                form.Show();
                Field<TextBox>(form, "tb_money").Text = "1000";
                // The amount-in-words label follows the text box, so 1000 shows as 壹仟元整.
                Assert.Equal("壹仟元整", Field<Label>(form, "l_money_notice").Text);
                Field<TextBox>(form, "tb_password").Text = password;
                Field<Button>(form, "b_commit").PerformClick();
                // Two boxes are expected: the confirmation showing 1,000.00, then the result.
                Assert.True(Pump(() => m_listBoxes.Count == 2));
                Assert.Contains("请确定入金金额:1,000.00", m_listBoxes[0]);
                Assert.Contains(password == "111111" ? "出入金操作成功" : "出入金操作失败", m_listBoxes[1]);
                // The form closes itself only on success. The Dispose call after it covers the
                // refused case.
                Assert.Equal(password == "111111", form.IsDisposed);
                form.Dispose();
                m_listBoxes.Clear();
            }
            // Only the accepted deposit counts, so the total grows by exactly 1000.
            Assert.Equal(before + 1000m, MoneyIn());
        }

        /// <summary>
        /// Sends the change directly, without the form. Both passwords are hashed with HSMD5 over
        /// "100001_" plus the password and argument 3. Used only to restore the original password.
        /// </summary>
        private HSMessageStruct ChangePassword(string oldPassword, string newPassword)
        {
            return Ask((int)enHSOperateType.enTraderServer, new Dictionary<string, object>
            {
                { MyKeys.ModifyPassWord_type, (int)enMonPassWordType.enTradePassWord },
                { MyKeys.ModifyPassWord_old_pw, HSMD5.Instance().GetMD5("100001_" + oldPassword, 3) },
                { MyKeys.ModifyPassWord_new_pw, HSMD5.Instance().GetMD5("100001_" + newPassword, 3) },
            });
        }

        // The server checks the old password; after the change the next login takes the new one.
        [Fact]
        public void Password_change_checks_the_old_one_and_the_next_login_takes_the_new_one()
        {
            try
            {
                // The wrong old password goes first, so the login password is still 123456 on the
                // second pass.
                foreach (string old in new[] { "654321", "123456" })
                {
                    ModifyPassWordForm form = new ModifyPassWordForm();
                    form.Show();
                    Field<TextBox>(form, "tb_old_pw").Text = old;
                    Field<TextBox>(form, "tb_new_pw").Text = "abc12345";
                    Field<TextBox>(form, "tb_re_new_pw").Text = "abc12345";
                    Field<Button>(form, "b_submit").PerformClick();
                    Assert.True(Pump(() => m_listBoxes.Count == 1));
                    Assert.Contains(old == "123456" ? "修改成功!" : "原密码错误", m_listBoxes[0]);
                    Assert.Equal(old == "123456", form.IsDisposed);
                    form.Dispose();
                    m_listBoxes.Clear();
                }
                // The old password must no longer log in.
                Assert.NotEqual(enHSMessageType.Response, Login("100001", "123456").MsgType);
                Assert.Equal(enHSMessageType.Response, Login("100001", "abc12345").MsgType);
            }
            finally
            {
                // Restores 123456 whenever the new password still works, so the constructor's
                // login succeeds for the other tests in the collection. If the change never
                // happened, this login fails and nothing is sent.
                if (Login("100001", "abc12345").MsgType == enHSMessageType.Response)
                    ChangePassword("abc12345", "123456");
            }
        }
    }
}

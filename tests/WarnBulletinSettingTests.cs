/*
 * Drives the warning, bulletin and settings forms against the fixture server, with the program
 * folder pointed at a new temporary directory. That way user.xml, the rules file and the notice
 * history start empty for each test. The constructor swaps GlobalInfo's domain path, warn-rules
 * file and account settings for fresh values and logs in; Dispose restores all three after the
 * base cleanup. Private handlers are reached by reflection through Call, grid columns are read as
 * strings through Column, and AddWarn fills the rule dialog from a timer while the menu handler
 * that opened it is still running.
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
using HolyskyComm.tool;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// Warnings, bulletins and system settings through their forms, against the stand-in.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class WarnBulletinSettingTests : FormDriver
    {
        /// <summary>
        /// The original globals, captured by the field initializers before the constructor replaces
        /// them, so Dispose can put them back.
        /// </summary>
        private readonly string m_szOldDomain = GlobalInfo.g_szDomainPath, m_szOldWarnFile = GlobalInfo.g_WarnInfoDefaultFile;
        private readonly AccountLocalSystemInfo m_oOldAccount = GlobalInfo.g_oAccountLocalSystemInfo;

        public WarnBulletinSettingTests(TradeServerFixture fixture) : base(fixture, "warn")
        {
            // A program folder of its own: user.xml, the rules file and the notice history go there.
            GlobalInfo.g_szDomainPath = Path.Combine(Path.GetTempPath(), "warntests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // The rules file sits under userconfig in the temporary folder, so rules saved by one
            // test are not seen by another.
            GlobalInfo.g_WarnInfoDefaultFile = GlobalInfo.g_szDomainPath + "userconfig\\warninfo.xml";
            // A fresh settings object for account 100001, so settings saved in one test do not
            // carry into another.
            GlobalInfo.g_oAccountLocalSystemInfo = new AccountLocalSystemInfo { m_szAccount = "100001" };
            Login("100001", "123456");
            Ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
            Ask((int)MsgNo.MsgNo_BfGetCommodityInfo, null);
        }

        public override void Dispose()
        {
            base.Dispose();
            GlobalInfo.g_szDomainPath = m_szOldDomain;
            GlobalInfo.g_WarnInfoDefaultFile = m_szOldWarnFile;
            GlobalInfo.g_oAccountLocalSystemInfo = m_oOldAccount;
        }

        private static void Call(object target, string name, params object[] args)
        {
            // Finds the method by name, public or not. If the name is missing, GetMethod returns
            // null and the call throws a null reference; an overloaded name throws
            // AmbiguousMatchException. Exceptions from the method arrive wrapped in
            // TargetInvocationException.
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static string[] Column(DataGridView view, string name)
        {
            // Convert.ToString turns a null cell into "", so empty cells compare as empty strings.
            return view.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        // 预警 ▸ 新建: the edit dialog, filled in and saved as the user does.
        private static void AddWarn(WarnForm warn, DateTime begin, DateTime end)
        {
            // A 50 ms timer finds the first visible WarnForm_Edit and stops itself. It then fills
            // the rule (content 1, condition 1, value 650, the given window, form notice on,
            // cb_limittime 60), saves it and closes the dialog.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    WarnForm_Edit edit = Application.OpenForms.OfType<WarnForm_Edit>().FirstOrDefault(f => f.Visible);
                    if (edit == null)
                        return;
                    timer.Stop();
                    Field<ComboBox>(edit, "cb_content").SelectedValue = "1";
                    Field<ComboBox>(edit, "cb_condition").SelectedValue = "1";
                    Field<TextBox>(edit, "tb_value").Text = "650";
                    Field<DateTimePicker>(edit, "dtp_effectivetime_begin").Value = begin;
                    Field<DateTimePicker>(edit, "dtp_effectivetime_end").Value = end;
                    Field<CheckBox>(edit, "cb_form_notice").Checked = true;
                    Field<ComboBox>(edit, "cb_limittime").SelectedValue = "60";
                    Field<Button>(edit, "b_save").PerformClick();
                    edit.Close();
                };
                timer.Start();
                // The add item is clicked by invoking the menu's private ItemClicked handler with
                // menuitem_add.
                Call(warn, "menu_view_ItemClicked", warn, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(warn, "menuitem_add")));
            }
        }

        // Two rules "黄金100克 最新价 > 650", one for the whole day and one for hours outside
        // now; the price set past 650 reaches WarnForm as a quote push and fires the first rule once
        // (repeat limit 1 in 60 s): a popup post, a notice-history entry, count and time in the rules file.
        [Fact]
        public void A_price_warning_fires_on_a_quote_within_its_window_only()
        {
            // Shared by the bus callback and the test body, so both of them lock it.
            List<NoticeMsg> popups = new List<NoticeMsg>();
            m_oClient.Subscibe(string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_WarnInfo, (int)PostfixMsgType.MsgType_Server_Push));
            m_oClient.MessageReceived += (s, e) =>
            {
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                if (msg.MsgId == (int)PostfixMsgNo.PostfixMsg_WarnInfo)
                    lock (popups)
                        popups.Add((NoticeMsg)msg.Content);
            };
            SetPrice("560.00");
            // The program's socket line: quote pushes are broadcast to the panes as MainForm starts it.
            object socket = Activator.CreateInstance(typeof(BizCommCenter).Assembly.GetType("MemberClient.SocketConnect"), true);
            WarnForm warn = new WarnForm();
            try
            {
                warn.Show();
                DataGridView view = Field<DataGridView>(warn, "view_main");
                DateTime now = DateTime.Now;
                // A window covering all of today: midnight to midnight plus 86399 seconds, that is
                // 23:59:59.
                AddWarn(warn, now.Date, now.Date.AddSeconds(86399));
                // The second window must exclude now. Normally it runs from an hour ahead to the
                // end of the day. From 22:00 on, now plus one hour can fall on the next day, so
                // the window is midnight to an hour ago instead: at 22:30 it is 00:00 to 21:30.
                bool late = now.Hour >= 22;
                AddWarn(warn, late ? now.Date : now.AddHours(1), late ? now.AddHours(-1) : now.Date.AddSeconds(86399));
                Assert.True(Pump(() => view.Rows.Count == 2));
                // Both rows show the same condition text, with the double spaces the form puts
                // between parts.
                Assert.Equal(new[] { "黄金100克  最新价 >  650", "黄金100克  最新价 >  650" }, Column(view, MyKeys.Warn_info_condition));

                // 700.00 is past 650 and inside only the first rule's window.
                SetPrice("700.00");
                Assert.True(Pump(() => { lock (popups) return popups.Count > 0; }));
                Pump(() => false, 2500); // more quotes above 650 arrive: held back by the repeat limit
                Assert.Single(popups);
                Assert.Contains("700", popups[0].m_szContent);

                // Columns added without a type are strings, so the counts read back compare
                // against "1" and "0".
                DataTable rules = new DataTable("warninfo");
                foreach (string key in new[] { MyKeys.Warn_info_id, MyKeys.Warn_info_effectivetime, MyKeys.Warn_info_lastwarntime, MyKeys.Warn_info_warncount })
                    rules.Columns.Add(key);
                rules.ReadXml(GlobalInfo.g_WarnInfoDefaultFile);
                Assert.Equal("1", rules.Rows[0][MyKeys.Warn_info_warncount]);
                Assert.NotEqual("", Convert.ToString(rules.Rows[0][MyKeys.Warn_info_lastwarntime]));
                Assert.Equal("0", rules.Rows[1][MyKeys.Warn_info_warncount]);
                Assert.Equal("", Convert.ToString(rules.Rows[1][MyKeys.Warn_info_lastwarntime]));
                // The notice history is found by searching userconfig for an xml path containing
                // servicemsg. Single fails if there is none or more than one.
                string history = Directory.GetFiles(GlobalInfo.g_szDomainPath + "userconfig", "*.xml", SearchOption.AllDirectories).Single(f => f.Contains("servicemsg"));
                Assert.Contains("行情预警", File.ReadAllText(history));
            }
            finally
            {
                warn.Close();
                Call(socket, "Dispose");
            }
        }

        /// <summary>
        /// Unlike the trading helper, this one always sets contract 1, the contract the warning
        /// rules watch.
        /// </summary>
        private void SetPrice(string price)
        {
            using (WebClient web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                web.UploadString(string.Format("http://127.0.0.1:{0}/tradeweb/control/price", m_oFixture.Port), "ctid=1&price=" + price);
            }
        }

        // Current bulletins (11025) page by page, a row's text, then the expired ones (11026)
        // published from a date; the highest id seen is kept in user.xml.
        [Fact]
        public void Bulletins_come_in_pages_current_and_expired()
        {
            BulletinInfoForm form = new BulletinInfoForm();
            try
            {
                form.Show();
                DataGridView view = Field<DataGridView>(form, "view_main");
                HSViewTool pages = Field<HSViewTool>(form, "ntViewTool");
                // The tool panel being enabled with rows in the grid is taken as the sign that a
                // query's reply has landed.
                Func<bool> answered = () => Field<Panel>(form, "p_tool").Enabled && view.Rows.Count > 0;
                Assert.True(Pump(answered));
                // Current bulletins are compared in grid order, 4 before 3.
                Assert.Equal(new[] { "4", "3" }, Column(view, MyKeys.Bulletin_Info_id));

                // One record per page, applied by searching again; the two current bulletins then
                // span two pages.
                pages.PageRecordCount = 1;
                Call(form, "b_search_Click", form, EventArgs.Empty);
                Assert.True(Pump(answered));
                Assert.Equal(new[] { "4" }, Column(view, MyKeys.Bulletin_Info_id));
                Assert.Equal(2, pages.MaxPage);
                // The page-change handler is invoked directly with page 2, as the paging tool
                // would raise it.
                Call(form, "ntViewTool_PageChangeEvent", 2);
                Assert.True(Pump(() => answered() && pages.CurPage == 2));
                Assert.Equal(new[] { "3" }, Column(view, MyKeys.Bulletin_Info_id));
                // Clicking row 0 fills the title label and the message box from that bulletin.
                Call(form, "view_main_CellClick", view, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("调整保证金比例", Field<Label>(form, "l_title").Text);
                Assert.Contains("8%", Field<RichTextBox>(form, "rtb_msg").Text);

                // Switches to the expired bulletins published from the chosen start date.
                Field<RadioButton>(form, "rb_failure").Checked = true;
                Field<DateTimePicker>(form, "dtp_begin").Value = new DateTime(2026, 1, 1);
                Call(form, "b_search_Click", form, EventArgs.Empty);
                Assert.True(Pump(answered));
                Assert.Equal(new[] { "2" }, Column(view, MyKeys.Bulletin_Info_id));
                // The total counts both expired bulletins while the page shows only one.
                Assert.Equal(2, pages.RecordTotalCount);
                // Paging keeps to the search made, whichever button is ticked since.
                Field<RadioButton>(form, "rb_unfailure").Checked = true;
                Call(form, "ntViewTool_PageChangeEvent", 2);
                Assert.True(Pump(() => answered() && pages.CurPage == 2));
                Assert.Equal(new[] { "1" }, Column(view, MyKeys.Bulletin_Info_id));

                string user = GlobalInfo.g_szDomainPath + "userconfig\\tests_1\\user.xml";
                // The last bulletin id saved in user.xml is 4, the highest id listed above.
                Assert.Equal(4, UserSystemInfoXml.Instance().LoadUserSystemInfo(user).Single().m_lLastBulletinId);
            }
            finally
            {
                form.Close();
            }
        }

        // Settings, the grid font and a hidden contract are saved to user.xml on 确认; read back
        // at the next start (as LoginForm loads the account), the dialog shows them again.
        [Fact]
        public void Settings_are_saved_to_user_xml_and_read_back()
        {
            string box = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Finds any visible form whose type name contains MessageBox, records all its
                    // private string fields joined by spaces, and closes it.
                    Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.Contains("MessageBox"));
                    if (shown != null)
                    {
                        box = string.Join(" ", shown.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(shown)));
                        shown.Close();
                    }
                };
                timer.Start();
                using (SystemSettingForm form = new SystemSettingForm())
                {
                    form.Show();
                    Field<CheckBox>(form, "cb_order_pre").Checked = false;
                    Field<CheckBox>(form, "cb_lock").Checked = true;
                    Field<NumericUpDown>(form, "nud_locktime").Value = 15;
                    DataGridView view = Field<DataGridView>(form, "dgv_contract");
                    // Double-clicks column 3 on the row whose contract id is "2". Array.IndexOf
                    // gives -1 if the id is not listed.
                    Call(form, "dgv_contract_CellDoubleClick", view, new DataGridViewCellEventArgs(3, Array.IndexOf(Column(view, MyKeys.Contract_id), "2")));
                    form.SetIniFont(new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12f));
                    Call(form, "b_ok_Click", form, EventArgs.Empty);
                }
            }
            Assert.Contains("设置成功!", box);

            // Reloads the account from user.xml as LoginForm would. Single throws unless account
            // 100001 appears exactly once.
            GlobalInfo.g_oAccountLocalSystemInfo = UserSystemInfoXml.Instance().LoadUserSystemInfo(GlobalInfo.g_szDomainPath + "userconfig\\tests_1\\user.xml").Single(a => a.m_szAccount == "100001");
            using (SystemSettingForm form = new SystemSettingForm())
            {
                form.Show();
                Assert.False(Field<CheckBox>(form, "cb_order_pre").Checked);
                Assert.Equal(15, Field<NumericUpDown>(form, "nud_locktime").Value);
                DataGridView view = Field<DataGridView>(form, "dgv_contract");
                // Only contract 2 is hidden, so its flag alone reads False, in grid row order.
                Assert.Equal(new[] { "True", "False", "True" }, Column(view, MyKeys.Contract_showhide_flag));
                // The 12-point grid font survives the save and reload.
                Assert.Equal(12f, view.RowsDefaultCellStyle.Font.Size);
            }
        }
    }
}

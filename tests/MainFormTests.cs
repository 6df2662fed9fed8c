using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.library;
using WebSocket4Net;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// The main window from the program's start (login on the stand-in) to its exit: the layout and the reconnect.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class MainFormTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly FieldInfo s_oSocketConnect = typeof(MainForm).Assembly.GetType("MemberClient.Program").GetField("g_SocketConnect");
        private static readonly FieldInfo s_oRestart = typeof(MainForm).Assembly.GetType("MemberClient.Program").GetField("g_bRestart");
        private readonly TradeServerFixture m_oFixture;

        public MainFormTests(TradeServerFixture fixture)
        {
            m_oFixture = fixture;
            typeof(MainForm).Assembly.GetType("MemberClient.Program").GetField("g_BizComm").SetValue(null, fixture.Biz);
        }

        private static object Field(object obj, string name)
        {
            return obj.GetType().GetField(name, Own).GetValue(obj);
        }

        private static void Click(MainForm main, string handler, string item)
        {
            typeof(MainForm).GetMethod(handler, Own).Invoke(main, new object[] { main, new ToolStripItemClickedEventArgs((ToolStripItem)Field(main, item)) });
        }

        private static DockContent Pane(MainForm main, string type)
        {
            return ((DockPanel)Field(main, "dockPanel_main")).Contents.OfType<DockContent>().FirstOrDefault(c => c.GetType().Name == type);
        }

        // The program's start: MainForm's load shows the login dialog (answered 100001/123456), then
        // each step runs on the window's thread until it returns true; the window then closes and its
        // exit prompt is answered OK, as are MainForm's own message boxes on the way.
        private void Run(params Func<MainForm, bool>[] steps)
        {
            string szOldDomain = GlobalInfo.g_szDomainPath;
            MyService oOldService = GlobalInfo.g_oCurSelService;
            GlobalInfo.g_szDomainPath = Path.Combine(Path.GetTempPath(), "mainformtests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            HSXmlCrypto.Instance().SaveXmlFile(GlobalInfo.g_szDomainPath + "config\\service.xml", string.Format(
                "<holysky><services><service id=\"1\" name=\"test\" select=\"1\" runmode=\"http\"><link id=\"1\" name=\"local\" url=\"127.0.0.1\" port=\"{0}\" select=\"1\" /></service></services></holysky>",
                m_oFixture.Port));
            bool bDone = false;
            try
            {
                using (MainForm main = new MainForm())
                using (Timer answer = new Timer { Interval = 100 })
                using (Timer timer = new Timer { Interval = 100 })
                {
                    // Mono fires no timer again while its tick runs: a box shown from a step is answered by the other timer.
                    answer.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Owner == main && f.Visible && f.Modal);
                        if (box != null)
                            box.DialogResult = DialogResult.OK;
                    };
                    int step = 0;
                    bool bLogin = false;
                    Stopwatch sw = Stopwatch.StartNew();
                    timer.Tick += (s, e) =>
                    {
                        LoginForm login = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
                        if (sw.ElapsedMilliseconds > 60000 && step <= steps.Length)
                        {
                            step = steps.Length + 1;
                            (login ?? (Form)main).Close();
                        }
                        else if (login != null && !bLogin)
                        {
                            bLogin = true;
                            ((ComboBox)Field(login, "cb_account")).Text = "100001";
                            ((TextBox)Field(login, "tb_password")).Text = "123456";
                            ((Button)Field(login, "b_login")).PerformClick();
                        }
                        else if (login == null && step < steps.Length)
                        {
                            if (steps[step](main))
                                step++;
                        }
                        else if (step == steps.Length)
                        {
                            step++;
                            bDone = true;
                            main.Close();
                        }
                    };
                    answer.Start();
                    timer.Start();
                    main.ShowDialog();
                    // What the closed window still had queued (a session-failure notice from a heartbeat that
                    // went out after its logout) runs here, before the state is reset below, not in a later test.
                    FormDriver.Pump(() => false, 500);
                }
                Assert.True(bDone, "the steps did not finish in time");
            }
            finally
            {
                object socket = CurrentSocket();
                if (socket != null)
                    socket.GetType().GetMethod("Dispose").Invoke(socket, null);
                s_oSocketConnect.SetValue(null, null);
                // The process goes on after the window: no session failure or restart is left to later tests.
                GlobalInfo.m_bIsSessionFailure = false;
                s_oRestart.SetValue(null, false);
                Directory.Delete(GlobalInfo.g_szDomainPath, true);
                GlobalInfo.g_szDomainPath = szOldDomain;
                GlobalInfo.g_oCurSelService = oOldService;
            }
        }

        private static object CurrentSocket()
        {
            return s_oSocketConnect.GetValue(null);
        }

        // After login the coded layout is shown; a pane opened from the menu is saved with the
        // layout (保存当前布局), comes back as a new pane when the start restores the layout, and
        // 恢复默认布局 drops it and the user's layout file.
        [Fact]
        public void Saved_layout_comes_back_and_default_layout_drops_it()
        {
            string szName = null, szLayout = null;
            DockContent oSaved = null, oRestored = null, oAfterDefault = null;
            bool bFileAfterSave = false, bFileAfterDefault = true;
            Run(
                main => Pane(main, "TraderFundForm") != null && CurrentSocket() != null,
                main =>
                {
                    szName = ((ToolStripLabel)Field(main, "tsl_name_value")).Text;
                    Click(main, "tsddb_his_query_DropDownItemClicked", "tsmi_cur_fundsflow");
                    oSaved = Pane(main, "FundsFlowForm");
                    Click(main, "tsddb_layout_DropDownItemClicked", "tsmi_layout_save");
                    szLayout = GlobalInfo.g_szDefaultLayoutXml_Custom;
                    bFileAfterSave = File.Exists(szLayout);
                    return true;
                },
                main =>
                {
                    typeof(MainForm).GetMethod("SetLayout", Own).Invoke(main, null);
                    oRestored = Pane(main, "FundsFlowForm");
                    Click(main, "tsddb_layout_DropDownItemClicked", "tsmi_layout_default");
                    oAfterDefault = Pane(main, "FundsFlowForm");
                    bFileAfterDefault = File.Exists(szLayout);
                    return true;
                });

            Assert.Equal("张三", szName);
            Assert.NotNull(oSaved);
            Assert.True(bFileAfterSave);
            Assert.NotNull(oRestored);
            Assert.NotSame(oSaved, oRestored);
            Assert.Null(oAfterDefault);
            Assert.False(bFileAfterDefault);
        }

        // When the quote socket closes, its Closed state reaches MainForm, whose reconnect timer
        // asks SocketConnect for a new socket; the Open state stops the timer again.
        [Fact]
        public void A_closed_socket_is_reconnected_through_the_main_window()
        {
            WebSocket oOld = null, oNew = null;
            bool bTimerStarted = false, bReopened = false;
            Stopwatch sw = new Stopwatch();
            Func<WebSocket> socket = () => (WebSocket)Field(CurrentSocket(), "m_oWebSocket");
            Run(
                main => CurrentSocket() != null && socket() != null && socket().State == WebSocketState.Open,
                main =>
                {
                    oOld = socket();
                    oOld.Close();
                    return true;
                },
                main => bTimerStarted = ((Timer)Field(main, "timer_reconnect")).Enabled,
                main =>
                {
                    oNew = socket();
                    bReopened = oNew != oOld && oNew != null && oNew.State == WebSocketState.Open
                        && !((Timer)Field(main, "timer_reconnect")).Enabled;
                    sw.Restart();
                    return bReopened;
                },
                // The new socket's first heartbeat goes out before the exit logs the session out.
                main => sw.ElapsedMilliseconds > 1500);

            Assert.True(bTimerStarted);
            Assert.True(bReopened);
        }
    }
}

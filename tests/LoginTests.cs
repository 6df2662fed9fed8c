/*
 * Drives LoginForm the way a user would, against the shared server fixture on a local port. A
 * WinForms timer fills in the fields and clicks while the modal dialog runs its own message loop:
 * first a bad password, then the right one. Global login state points at a temporary program
 * folder and is restored afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.library;
using Xunit;
using static MemberClient.Tests.FormDriver;

namespace MemberClient.Tests
{
    /// <summary>
    /// Login through LoginForm as the user drives it, against the trading server stand-in.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class LoginTests
    {
        private readonly TradeServerFixture m_oFixture;

        public LoginTests(TradeServerFixture fixture)
        {
            m_oFixture = fixture;
            // LoginForm sends through the internal Program.g_BizComm, which is reachable only by
            // reflection. Pointing it at the fixture's BizCommCenter routes the login there.
            typeof(BizCommCenter).Assembly.GetType("MemberClient.Program").GetField("g_BizComm").SetValue(null, fixture.Biz);
        }

        // A wrong password shows the server's refusal and the dialog stays; the right one returns OK
        // with the session, the line and the saved account left behind.
        [Fact]
        public void Wrong_password_keeps_the_dialog_then_the_right_one_logs_in()
        {
            string szOldDomain = GlobalInfo.g_szDomainPath;
            MyService oOldService = GlobalInfo.g_oCurSelService;
            // A program folder of its own: the service list points the line at the stand-in's port.
            GlobalInfo.g_szDomainPath = Path.Combine(Path.GetTempPath(), "logintests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            HSXmlCrypto.Instance().SaveXmlFile(GlobalInfo.g_szDomainPath + "config\\service.xml", string.Format(
                "<holysky><services><service id=\"1\" name=\"test\" select=\"1\" runmode=\"http\"><link id=\"1\" name=\"local\" url=\"127.0.0.1\" port=\"{0}\" select=\"1\" /></service></services></holysky>",
                m_oFixture.Port));
            string szRefusal = null;
            bool bStayed = false;
            try
            {
                using (LoginForm login = new LoginForm())
                using (Timer timer = new Timer { Interval = 50 })
                {
                    int step = 0;
                    Stopwatch sw = Stopwatch.StartNew();
                    // Runs one step per 50 ms tick. Step 0 enters the bad password, step 1
                    // captures and closes the refusal box, step 2 retries with saving on, and step
                    // 3 waits for the dialog to close.
                    timer.Tick += (s, e) =>
                    {
                        // Only login's own message box: other classes' forms may be open on other threads.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Owner == login && f.Visible);
                        // After 30 seconds the dialog is closed, so ShowDialog returns something
                        // other than OK and the test fails instead of hanging.
                        if (sw.ElapsedMilliseconds > 30000)
                        {
                            timer.Stop();
                            login.Close();
                        }
                        else if (step == 0 && login.Visible)
                        {
                            Field<ComboBox>(login, "cb_account").Text = "100001";
                            Field<TextBox>(login, "tb_password").Text = "bad-password";
                            Field<Button>(login, "b_login").PerformClick();
                            step = 1;
                        }
                        else if (step == 1 && box != null)
                        {
                            // The message box: its text is one of its string fields.
                            szRefusal = string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                            // The tick runs on the UI thread inside the message box's own modal
                            // loop, so the box can be closed from here.
                            box.Close();
                            step = 2;
                        }
                        else if (step == 2 && box == null)
                        {
                            // Runs only once the box is gone. A dialog still shown with no login
                            // flag set proves the refusal kept it open.
                            bStayed = login.Visible && !GlobalInfo.g_oLoginInfo.m_bIsLogin;
                            Field<TextBox>(login, "tb_password").Text = "123456";
                            Field<CheckBox>(login, "ckb_savepassword").Checked = true;
                            Field<Button>(login, "b_login").PerformClick();
                            step = 3;
                        }
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.OK, login.ShowDialog());
                }

                Assert.Contains("账号或密码错误", szRefusal);
                Assert.True(bStayed);
                Assert.True(GlobalInfo.g_oLoginInfo.m_bIsLogin);
                Assert.Equal(1001, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // Stores three MD5 rounds over "account_password", not the typed text.
                Assert.Equal(HSMD5.Instance().GetMD5("100001_123456", 3), GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord);
                // A matching port shows that the login read the temporary service.xml.
                Assert.Equal(m_oFixture.Port, GlobalInfo.g_oCurSelService.m_dirLinks[GlobalInfo.g_oCurSelService.CurSelLinkId].m_iPort);
                // The saved login: the next dialog offers this account with its password.
                AccountLocalSystemInfo saved = UserSystemInfoXml.Instance().LoadUserSystemInfo(GlobalInfo.g_szDomainPath + "\\userconfig\\test_1\\user.xml").Single();
                Assert.Equal("100001", saved.m_szAccount);
                Assert.Equal(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord, saved.m_szPassWord);
            }
            finally
            {
                // Runs even when an assertion fails. It must come before the restore because it
                // deletes the temporary path still held in g_szDomainPath.
                Directory.Delete(GlobalInfo.g_szDomainPath, true);
                GlobalInfo.g_szDomainPath = szOldDomain;
                GlobalInfo.g_oCurSelService = oOldService;
            }
        }
    }
}

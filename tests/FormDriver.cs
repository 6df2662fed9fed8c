using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;

namespace MemberClient.Tests
{
    /// <summary>
    /// What the classes that talk to the stand-in share: a bus client of their own that sends to
    /// BizCommCenter as a screen does, the login, the message loop and the message boxes.
    /// </summary>
    public abstract class FormDriver : IDisposable
    {
        protected readonly TradeServerFixture m_oFixture;
        protected readonly HSMessageClient m_oClient = new HSMessageClient();
        protected readonly BlockingCollection<HSMessageStruct> m_oReplies = new BlockingCollection<HSMessageStruct>();
        // Message boxes are modal: once KeepBoxes runs, each one the forms open is answered and its text kept.
        protected readonly List<string> m_listBoxes = new List<string>();
        protected readonly System.Windows.Forms.Timer m_oBoxTimer = new System.Windows.Forms.Timer { Interval = 100 };

        protected FormDriver(TradeServerFixture fixture, string name)
        {
            m_oFixture = fixture;
            // The forms send to Program.g_BizComm (Program is internal, as the first commit has it).
            typeof(BizCommCenter).Assembly.GetType("MemberClient.Program").GetField("g_BizComm").SetValue(null, fixture.Biz);
            m_oClient.Identity = "tests." + name + "." + Guid.NewGuid().ToString("N");
            m_oClient.MessageReceived += (s, e) => m_oReplies.Add((HSMessageStruct)e.Message.Annex);
            m_oClient.Connect(HSMessageServer.ServerSite);
        }

        protected void KeepBoxes(Action<Form> answer)
        {
            m_oBoxTimer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName.Contains("MessageBox")).ToList())
                {
                    m_listBoxes.Add(string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                    answer(box);
                }
            };
            m_oBoxTimer.Start();
        }

        public virtual void Dispose()
        {
            m_oBoxTimer.Dispose();
            m_oClient.Dispose();
        }

        // A request to BizCommCenter, as a screen sends it, and its reply.
        protected HSMessageStruct Ask(int id, Dictionary<string, object> content)
        {
            int quantity = GlobalInfo.g_iMsgQuantity;
            HSMessageStruct msg = new HSMessageStruct { Sender = m_oClient.Identity, Receiver = m_oFixture.Biz.ServiceIdentity, Content = content };
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, id, (int)enHSMessageType.Request, quantity);
            m_oClient.Notify(msg.Receiver, msg.oMessageDocument);
            HSMessageStruct reply;
            while (m_oReplies.TryTake(out reply, 20000))
            {
                if (reply.MsgId == id && reply.MsgQuantity == quantity)
                    return reply;
            }
            throw new TimeoutException(id + " got no reply");
        }

        // As LoginForm: the password goes as MD5(account_password, 3 rounds), which also keys the ticket.
        protected HSMessageStruct Login(string account, string password)
        {
            string hash = HSMD5.Instance().GetMD5(account + "_" + password, 3);
            GlobalInfo.g_oLoginInfo = new LoginInfo();
            GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount = account;
            GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord = hash;
            GlobalInfo.m_bIsSessionFailure = false;
            return Ask((int)enumProtocol.enum_S2C_Service_CheckUser,
                new Dictionary<string, object> { { MyKeys.LoginInfo_req_account, account }, { MyKeys.LoginInfo_req_pwd, hash } });
        }

        // Runs the forms' message loop until the condition holds (replies reach forms by BeginInvoke).
        public static bool Pump(Func<bool> done, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

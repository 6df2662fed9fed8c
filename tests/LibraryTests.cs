using System.Collections.Concurrent;
using System.Threading;
using HolyskyComm.library;
using HolyskyComm.message;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// The shared library: the in-process bus every screen talks through, the Sign that addresses
    /// its messages, and the AES login ticket.
    /// </summary>
    public class LibraryTests
    {
        private static HSMessageStruct Msg(string sign)
        {
            return new HSMessageStruct { Sign = sign };
        }

        // A client that records the Signs it receives, with the thread each arrived on.
        private sealed class Listener
        {
            public readonly HSMessageClient Client = new HSMessageClient();
            public readonly BlockingCollection<string> Signs = new BlockingCollection<string>();
            public int ThreadId;

            public Listener(string identity, bool byServiceSite)
            {
                Client.Identity = identity;
                Client.MessageReceived += (s, e) =>
                {
                    ThreadId = Thread.CurrentThread.ManagedThreadId;
                    Signs.Add(((HSMessageStruct)e.Message.Annex).Sign);
                };
                if (byServiceSite)
                    Client.ServiceSite = HSMessageServer.ServerSite; // as BizCommCenter and SocketConnect
                else
                    Client.Connect(HSMessageServer.ServerSite); // as the forms
            }

            public string Next()
            {
                string sign;
                return Signs.TryTake(out sign, 5000) ? sign : null;
            }
        }

        // Requests go to one service by identity; each receiver gets messages in order (a later
        // sentinel arriving first proves the earlier message was never delivered to it).
        [Fact]
        public void Notify_reaches_only_the_receiver_identity_off_the_sender_thread()
        {
            var sender = new Listener("lib.sender", false);
            var biz = new Listener("lib.biz", true);
            var other = new Listener("lib.other", false);

            sender.Client.Notify("lib.biz", Msg("10001|1|5").oMessageDocument);
            sender.Client.Notify("lib.other", Msg("sentinel").oMessageDocument);

            Assert.Equal("10001|1|5", biz.Next());
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, biz.ThreadId);
            Assert.Equal("sentinel", other.Next());
            foreach (var l in new[] { sender, biz, other }) l.Client.Dispose();
        }

        [Fact]
        public void Broadcast_reaches_only_the_subscribers_of_that_sign()
        {
            var pusher = new Listener("lib.pusher", true);
            var quotes = new Listener("lib.quotes", false);
            var state = new Listener("lib.state", false);
            quotes.Client.Subscibe("1|7");
            state.Client.Subscibe(new object[] { "-7|7" });

            pusher.Client.Broadcast(Msg("1|7").oMessageDocument);
            pusher.Client.Broadcast(Msg("-7|7").oMessageDocument);

            Assert.Equal("1|7", quotes.Next());
            Assert.Equal("-7|7", state.Next());
            Assert.Empty(pusher.Signs);
            foreach (var l in new[] { pusher, quotes, state }) l.Client.Dispose();
        }

        // A closing form disposes its client: nothing reaches it afterwards, while a live client
        // with the same identity still gets the message.
        [Fact]
        public void Disposed_client_receives_nothing()
        {
            var sender = new Listener("lib.sender2", false);
            var closed = new Listener("lib.form", false);
            closed.Client.Subscibe("22|7");
            closed.Client.Dispose();
            closed.Client.Dispose();
            var live = new Listener("lib.form", false);
            live.Client.Subscibe("22|7");

            sender.Client.Notify("lib.form", Msg("11005|1|1").oMessageDocument);
            sender.Client.Broadcast(Msg("22|7").oMessageDocument);

            Assert.Equal("11005|1|1", live.Next());
            Assert.Equal("22|7", live.Next());
            Thread.Sleep(100);
            Assert.False(closed.Client.IsConnected);
            Assert.Empty(closed.Signs);
            sender.Client.Dispose();
            live.Client.Dispose();
        }

        // Sign is "id|type|quantity" (g_MsgFormat) or "id|type" (g_MsgFormat_Post); the fields are
        // read back from the current Sign, ids may be negative, and a bad Sign reads as 0.
        [Fact]
        public void Sign_fields_are_parsed_back_from_the_current_sign()
        {
            var msg = Msg(string.Format("{0}|{1}|{2}", 10120, 3, 42));
            Assert.Equal(10120, msg.MsgId);
            Assert.Equal(enHSMessageType.Response, msg.MsgType);
            Assert.Equal(42, msg.MsgQuantity);

            msg.Sign = string.Format("{0}|{1}", -7, 7);
            Assert.Equal(-7, msg.MsgId);
            Assert.Equal(7, (int)msg.MsgType);
            Assert.Equal(0, msg.MsgQuantity);

            msg.Sign = null;
            Assert.Equal(0, msg.MsgId);
        }

        // The server encrypts the login ticket with the account's password hash; MyCache decrypts
        // it with StringToHexbyte of the stored hash and keeps the part before '|'.
        [Fact]
        public void Login_ticket_round_trips_through_AES_keyed_by_the_password_hash()
        {
            string hash = HSMD5.Instance().GetMD5("1001_123456", 3);
            Assert.Matches("^[0-9a-f]{32}$", hash);
            byte[] key = HSMD5.Instance().StringToHexbyte(hash);

            string cipher = HSAESCrypto.Instance().EncryptAsString("T-8f3a|1001", key);

            Assert.NotEqual(cipher, HSAESCrypto.Instance().EncryptAsString("T-8f3a|1001", key));
            Assert.Equal("T-8f3a|1001", HSAESCrypto.Instance().DecryptAsString(cipher, key));
        }
    }
}

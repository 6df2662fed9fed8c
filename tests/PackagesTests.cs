/*
 * Two checks of library behaviour that MainForm builds on: a DockPanel layout save and load, and a
 * socket wrapper's state events. The layout test shows five empty DockContent subclasses, saves
 * the panel to a temporary XML file, closes every pane and loads the file back through a factory
 * that rebuilds panes from their type names. The socket test runs a one-connection loopback server
 * on a thread that completes the WebSocket handshake and then sends a close frame. The client's
 * StateChange events are read from a blocking queue.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WebSocket4Net;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace MemberClient.Tests
{
    public class PackagesTests
    {
        /// <summary>
        /// These types exist only so each pane has its own type name, which the layout file stores
        /// and the load factory turns back into a new instance.
        /// </summary>
        public class QuotePane : DockContent { }
        public class FundPane : DockContent { }
        public class OrderPane : DockContent { }
        public class ChartPane : DockContent { }
        public class WarnPane : DockContent { }

        // Panes shown in the four areas, reordered, saved, closed and loaded back as MainForm does.
        [Fact]
        public void Layout_round_trip_restores_panes_in_their_areas()
        {
            string file = Path.Combine(Path.GetTempPath(), "layout_" + Guid.NewGuid().ToString("N") + ".xml");
            using (Form form = new Form { Size = new Size(900, 600) })
            {
                // DockingWindow document style puts the Document pane in the same dock tree as the
                // side areas, so all four areas are written to one layout file.
                DockPanel panel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
                panel.Theme = new PlainTheme();
                form.Controls.Add(panel);
                form.Show();

                DockContent[] panes = { new QuotePane(), new FundPane(), new ChartPane(), new OrderPane(), new WarnPane() };
                DockState[] states = { DockState.Document, DockState.DockLeft, DockState.DockRight, DockState.DockBottom, DockState.DockBottom };
                for (int i = 0; i < panes.Length; i++)
                {
                    panes[i].HideOnClose = true;
                    panes[i].TabText = panes[i].GetType().Name;
                    panes[i].Show(panel, states[i]);
                }
                panel.DockLeftPortion = 380;
                panel.DockBottomPortion = 0.25;
                panel.DockRightPortion = 0.2;
                panel.DockTopPortion = 0.6;
                // Both DockBottom panes share one DockPane; moving WarnPane to index 0 creates a
                // tab order that differs from the show order, so the load must restore it.
                panes[4].Pane.SetContentIndex(panes[4], 0);
                Assert.Same(panes[3].Pane, panes[4].Pane);
                Assert.Equal(new IDockContent[] { panes[4], panes[3] }, panes[3].Pane.Contents);
                // Runs the queued window messages so the portions and tab order set above are
                // applied before the layout is written.
                Application.DoEvents();
                panel.SaveAsXml(file);

                // MainForm.CloseAllDockForm: closing always takes Contents[0] away, also with HideOnClose.
                for (int i = panel.Contents.Count; i > 0; i--)
                    ((DockContent)panel.Contents[0]).Close();
                Assert.Equal(0, panel.Contents.Count);
                // Changes the left portion away from 380 so the check after the load proves the
                // value came from the file.
                panel.DockLeftPortion = 0.3;

                // The factory receives each pane's persist string, which defaults to the type's
                // full name; Type.GetType can then find these nested classes in this assembly.
                panel.LoadFromXml(file, s => (IDockContent)Activator.CreateInstance(Type.GetType(s)));
                Assert.Equal(5, panel.Contents.Count);
                DockContent order = null;
                foreach (DockContent frm in panel.Contents)
                {
                    // Each restored pane must sit in the state its type was shown in, for example
                    // FundPane in DockLeft.
                    Assert.Equal(states[Array.FindIndex(panes, p => p.GetType() == frm.GetType())], frm.DockState);
                    // The loaded panes are new instances, not the closed ones brought back.
                    Assert.DoesNotContain(frm, panes);
                    if (frm is OrderPane) order = frm;
                }
                Assert.IsType<WarnPane>(order.Pane.Contents[0]);
                // 380 is above 1, so it is a width in pixels; 0.25 is a fraction of the panel, and
                // both must come back unchanged.
                Assert.Equal(380, panel.DockLeftPortion);
                Assert.Equal(0.25, panel.DockBottomPortion);
            }
            File.Delete(file);
        }

        // The socket's state reaches SocketConnect as StateChange Open, then Closed when the server ends it.
        [Fact]
        public void Socket_shim_raises_Open_and_Closed_against_loopback_server()
        {
            // Port 0 makes the OS choose a free port, which is then read from the bound endpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string path = null;
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string key = null, line;
                    // The request line looks like "GET /tradeweb/... HTTP/1.1"; the second
                    // space-separated field is the path together with its query.
                    path = reader.ReadLine().Split(' ')[1];
                    // Header lines are read until the blank line that ends the request;
                    // "Sec-WebSocket-Key:" is 18 characters long, so Substring(18) keeps only the
                    // key.
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        if (line.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                            key = line.Substring(18).Trim();
                    // The accept value is the SHA-1 of the client key joined to the protocol's
                    // fixed GUID, Base64-encoded; the client refuses the upgrade if it does not
                    // match.
                    string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(
                        Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\n" +
                        "Connection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                    stream.Write(reply, 0, reply.Length);
                    // The pause lets the client report Open before the close frame arrives.
                    Thread.Sleep(300);
                    stream.Write(new byte[] { 0x88, 0x02, 0x03, 0xE8 }, 0, 4);   // close frame, code 1000
                    // The connection stays open a while so the client reads the close frame before
                    // the socket is disposed.
                    Thread.Sleep(500);
                }
            });
            server.IsBackground = true;
            server.Start();

            // StateChange is raised on the socket's own threads; the blocking queue carries the
            // states to the test thread in order.
            var states = new System.Collections.Concurrent.BlockingCollection<WebSocketState>();
            MemberClient.WebSocket socket = new MemberClient.WebSocket(string.Format(
                "http://127.0.0.1:{0}/tradeweb/tradeWebSocketServlet?hs_sid_t=abc", port));
            socket.StateChange += (s, e) => states.Add(e.State);
            socket.Open();

            WebSocketState state;
            Assert.True(states.TryTake(out state, 5000));
            Assert.Equal(WebSocketState.Open, state);
            Assert.True(states.TryTake(out state, 5000));
            Assert.Equal(WebSocketState.Closed, state);
            // The http URL's path and query reach the server unchanged.
            Assert.Equal("/tradeweb/tradeWebSocketServlet?hs_sid_t=abc", path);
            listener.Stop();
        }
    }
}

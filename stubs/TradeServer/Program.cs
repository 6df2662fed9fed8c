// Stand-in for the trading server (start before the client): the HTTP servlet, the WebSocket servlet,
// the price timer, the update list and loopback-only control calls that set a contract's price and the
// market status (with the trade date, optional; the client learns it from its next heartbeat).
//   dotnet TradeServer.dll --urls http://127.0.0.1:18080
//   curl -d "ctid=1&price=560" http://127.0.0.1:18080/tradeweb/control/price
//   curl -d "status=10&tradedate=2026-12-14" http://127.0.0.1:18080/tradeweb/control/status

namespace TradeServer
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using HolyskyComm;
    using MemberClient;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// 一个 WebSocket 连接
    /// </summary>
    public class Client
    {
        public WebSocket Socket;
        public string Session;
        public readonly SemaphoreSlim Lock = new SemaphoreSlim(1, 1);
    }

    public static class Program
    {
        private static TradeService m_oService;
        private static readonly ConcurrentDictionary<Client, bool> m_dirClients = new ConcurrentDictionary<Client, bool>();

        public static void Main(string[] args)
        {
            TradeState state = TradeState.Load(Path.Combine(AppContext.BaseDirectory, "tradeserver.json"));
            m_oService = new TradeService(state);

            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            string urls = builder.Configuration["urls"] ?? "http://127.0.0.1:18080";
            if (urls.Split(';').Any(u => new Uri(u).Host != "127.0.0.1"))
            {
                Console.Error.WriteLine("只在 127.0.0.1 上监听: --urls http://127.0.0.1:<端口>");
                Environment.Exit(2);
            }
            builder.WebHost.UseUrls(urls);
            WebApplication app = builder.Build();
            app.UseWebSockets();
            // 升级列表(数据文件给出路径时):登录应答带出完整地址
            string updatePath = state.updatepath;
            if (!string.IsNullOrEmpty(updatePath))
            {
                state.updatepath = urls.Split(';')[0].TrimEnd('/') + updatePath;
                app.MapGet(updatePath + "/UpdateList.xml", () => Results.Text(string.Format(
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<AutoUpdater><Application><Version>{0}</Version></Application></AutoUpdater>", state.updateversion), "text/xml"));
            }

            app.MapPost("/tradeweb/tradeHttpServlet", HttpServlet);
            app.Map("/tradeweb/tradeWebSocketServlet", SocketServlet);
            app.MapPost("/tradeweb/control/price", ControlPrice);
            app.MapPost("/tradeweb/control/status", ControlStatus);

            Timer timer = new Timer(_ => Tick(), null, state.walkms, state.walkms);
            app.Run();
            timer.Dispose();
        }

        /// <summary>HTTP 请求:正文为请求 JSON(也接受表单里的第一个字段)</summary>
        private static async Task HttpServlet(HttpContext ctx)
        {
            string text;
            using (StreamReader reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
                text = (await reader.ReadToEndAsync()).Trim();
            if (!text.StartsWith("{"))
            {
                int eq = text.IndexOf('=');
                text = WebUtility.UrlDecode(eq >= 0 ? text.Substring(eq + 1) : text);
            }
            JObject reply;
            List<Push> pushes;
            try
            {
                JObject packet = JObject.Parse(text);
                lock (m_oService.m_oState)
                {
                    reply = m_oService.Handle(packet);
                    pushes = TakePushes();
                }
            }
            catch (JsonException)
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(reply.ToString(Formatting.None), Encoding.UTF8);
            Send(pushes);
        }

        private static List<Push> TakePushes()
        {
            List<Push> list = m_oService.m_lstPush.ToList();
            m_oService.m_lstPush.Clear();
            return list;
        }

        /// <summary>WebSocket:只处理心跳 3101;会话无效时心跳应答 rid &lt; 0</summary>
        private static async Task SocketServlet(HttpContext ctx)
        {
            if (!ctx.WebSockets.IsWebSocketRequest)
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            Client client = new Client { Socket = await ctx.WebSockets.AcceptWebSocketAsync(), Session = ctx.Request.Query["hs_sid_t"] };
            m_dirClients[client] = true;
            byte[] buffer = new byte[8192];
            try
            {
                while (client.Socket.State == WebSocketState.Open)
                {
                    MemoryStream ms = new MemoryStream();
                    WebSocketReceiveResult r;
                    do
                    {
                        r = await client.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                        ms.Write(buffer, 0, r.Count);
                    } while (!r.EndOfMessage && r.MessageType != WebSocketMessageType.Close);
                    if (r.MessageType == WebSocketMessageType.Close)
                        break;
                    JObject packet;
                    try { packet = JObject.Parse(Encoding.UTF8.GetString(ms.ToArray())); }
                    catch (JsonException) { continue; }
                    JObject head = packet[MyKeys.DataPacket_head] as JObject;
                    if (head == null || (int?)head["pi"] != (int)EnHSCRMMsgKind.Heart)
                        continue;
                    object body;
                    int rid = 0;
                    string rmsg = "";
                    lock (m_oService.m_oState)
                    {
                        body = m_oService.Heart();
                        if (m_oService.SessionAccount(client.Session) == null)
                        {
                            rid = -100001;
                            rmsg = "会话已失效,请重新登录";
                        }
                    }
                    await SendTo(client, Packet((int)EnHSCRMMsgKind.Heart, body, rid, rmsg, head["sq"]));
                }
            }
            catch (WebSocketException)
            {
            }
            m_dirClients.TryRemove(client, out _);
        }

        /// <summary>应答/推送包</summary>
        private static string Packet(int pi, object body, int rid, string rmsg, JToken sq)
        {
            string tradedate;
            lock (m_oService.m_oState)
                tradedate = m_oService.m_oState.tradedate;
            return new JObject
            {
                { MyKeys.DataPacket_head, new JObject { { "pi", pi }, { "si", tradedate }, { "sq", sq ?? -1 }, { "rid", rid }, { "rmsg", rmsg } } },
                { MyKeys.DataPacket_body, JToken.FromObject(body) },
            }.ToString(Formatting.None);
        }

        private static async Task SendTo(Client client, string text)
        {
            await client.Lock.WaitAsync();
            try
            {
                if (client.Socket.State == WebSocketState.Open)
                    await client.Socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (WebSocketException)
            {
            }
            finally
            {
                client.Lock.Release();
            }
        }

        /// <summary>推送:只发给会话有效的连接;did 不为 0 时只发给该交易员</summary>
        private static void Send(List<Push> pushes)
        {
            foreach (Push p in pushes)
            {
                string text = Packet(p.Pi, p.Body, 0, "", null);
                foreach (Client c in m_dirClients.Keys)
                {
                    Account acc;
                    lock (m_oService.m_oState)
                        acc = m_oService.SessionAccount(c.Session);
                    if (acc != null && (p.Did == 0 || acc.did == p.Did))
                        _ = SendTo(c, text);
                }
            }
        }

        /// <summary>定时:交易中时各商品随机游走一步,推送行情与深度,检查挂单</summary>
        private static void Tick()
        {
            List<Push> pushes;
            lock (m_oService.m_oState)
            {
                TradeState s = m_oService.m_oState;
                if (s.marketstatus != 5)
                    return;
                foreach (Contract c in s.contracts.Where(x => x.tradestatus == 1))
                {
                    Market.SetPrice(c, Market.Walk(s, c));
                    m_oService.CheckWaiting(c);
                }
                pushes = Quotes(s.contracts.Where(x => x.tradestatus == 1).ToList());
            }
            Send(pushes);
        }

        private static List<Push> Quotes(List<Contract> list)
        {
            // 盘口先于行情:报价牌收到行情时读取的盘口(卖价、买价)已是这一笔的
            List<Push> pushes = list.Select(c => new Push { Pi = 2, Body = m_oService.Depth(c) }).ToList();
            pushes.Add(new Push { Pi = 1, Body = TradeService.QuoteString(list) });
            pushes.AddRange(TakePushes());
            return pushes;
        }

        /// <summary>控制调用的参数(取自表单或查询串);不是本机发来的调用答 403 并返回 null</summary>
        private static async Task<Func<string, string>> ControlArgs(HttpContext ctx)
        {
            if (ctx.Connection.RemoteIpAddress == null || !IPAddress.IsLoopback(ctx.Connection.RemoteIpAddress))
            {
                ctx.Response.StatusCode = 403;
                return null;
            }
            IFormCollection form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
            return k => form != null && form.ContainsKey(k) ? form[k].ToString() : ctx.Request.Query[k].ToString();
        }

        /// <summary>控制调用(只接受本机):设定某商品的最新价(ctid、price)</summary>
        private static async Task ControlPrice(HttpContext ctx)
        {
            Func<string, string> arg = await ControlArgs(ctx);
            if (arg == null)
            {
                return;
            }
            long id;
            decimal price;
            List<Push> pushes;
            lock (m_oService.m_oState)
            {
                Contract c = long.TryParse(arg("ctid"), out id) ? m_oService.m_oState.ContractById(id) : null;
                if (c == null || !decimal.TryParse(arg("price"), NumberStyles.Number, CultureInfo.InvariantCulture, out price) || price <= 0)
                {
                    ctx.Response.StatusCode = 400;
                    return;
                }
                c.anchor = price;
                Market.SetPrice(c, price);
                m_oService.CheckWaiting(c);
                pushes = Quotes(new List<Contract> { c });
            }
            Send(pushes);
            await ctx.Response.WriteAsync("ok");
        }

        /// <summary>控制调用(只接受本机):设定市场状态(status 1..10)及交易日(tradedate,可省);客户端从下一次心跳应答得知</summary>
        private static async Task ControlStatus(HttpContext ctx)
        {
            Func<string, string> arg = await ControlArgs(ctx);
            if (arg == null)
            {
                return;
            }
            int status;
            DateTime date;
            string tradedate = arg("tradedate");
            if (!int.TryParse(arg("status"), out status) || status < 1 || status > 10
                || (tradedate != "" && !DateTime.TryParseExact(tradedate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)))
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            lock (m_oService.m_oState)
            {
                m_oService.m_oState.marketstatus = status;
                if (tradedate != "")
                {
                    m_oService.m_oState.tradedate = tradedate;
                }
            }
            await ctx.Response.WriteAsync("ok");
        }
    }
}

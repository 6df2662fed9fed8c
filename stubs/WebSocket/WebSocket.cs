// Shim over the real WebSocket4Net 0.15.1 for the variant the program was built against: a StateChange
// event with WebSocket4Net.ConnectStateChangeEventArgs, and socket addresses given as http:// or https://.
using System;
using WebSocket4Net;

namespace WebSocket4Net
{
    /// <summary>
    /// 连接状态变化参数
    /// </summary>
    public class ConnectStateChangeEventArgs : EventArgs
    {
        public ConnectStateChangeEventArgs(WebSocketState state)
        {
            State = state;
        }

        /// <summary>
        /// 变化后的状态(Open 或 Closed)
        /// </summary>
        public WebSocketState State { get; private set; }
    }
}

namespace MemberClient
{
    /// <summary>
    /// 行情及推送连接:http(s):// 地址按 ws(s):// 连接,连接建立与断开时发出 StateChange
    /// </summary>
    public class WebSocket : WebSocket4Net.WebSocket
    {
        /// <summary>
        /// 连接状态变化(连接建立:Open;断开或连接失败:Closed)
        /// </summary>
        public event EventHandler<ConnectStateChangeEventArgs> StateChange;

        public WebSocket(string uri) : base(ToSocketUri(uri))
        {
            Opened += delegate { OnStateChange(WebSocketState.Open); };
            Closed += delegate { OnStateChange(WebSocketState.Closed); };
        }

        private void OnStateChange(WebSocketState state)
        {
            EventHandler<ConnectStateChangeEventArgs> handler = StateChange;
            if (handler != null)
                handler(this, new ConnectStateChangeEventArgs(state));
        }

        private static string ToSocketUri(string uri)
        {
            if (uri.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                return "ws://" + uri.Substring(7);
            if (uri.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return "wss://" + uri.Substring(8);
            return uri;
        }
    }
}

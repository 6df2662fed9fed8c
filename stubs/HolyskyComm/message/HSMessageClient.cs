// Stand-in for the maker's HolyskyComm.message.HSMessageClient: a client of the in-process message bus.
using System;
using System.Collections.Generic;
using System.Threading;
using HolyskyComm.library;

namespace HolyskyComm.message
{
    /// <summary>
    /// 消息客户端:连接进程内消息服务,订阅主题,点对点发送(Notify)与广播(Broadcast)。
    /// 收到的消息在本客户端自己的投递线程上按到达顺序触发MessageReceived(不在发送者线程上),
    /// 因此一个处理缓慢的接收者不会阻塞发送者和其他接收者。
    /// </summary>
    public class HSMessageClient : IDisposable
    {
        /// <summary>
        /// 同步锁
        /// </summary>
        private readonly object m_oLock = new object();

        /// <summary>
        /// 已订阅的主题
        /// </summary>
        private readonly HashSet<string> m_setTopic = new HashSet<string>();

        /// <summary>
        /// 待投递的消息
        /// </summary>
        private readonly Queue<HSMessageDocument> m_queMessage = new Queue<HSMessageDocument>();

        /// <summary>
        /// 投递线程(首次收到消息时启动)
        /// </summary>
        private Thread m_thDeliver = null;

        /// <summary>
        /// 服务端标识
        /// </summary>
        private string m_szServiceSite = null;

        /// <summary>
        /// 是否已释放
        /// </summary>
        private volatile bool m_bDisposed = false;

        /// <summary>
        /// 收到消息事件(在投递线程上触发)
        /// </summary>
        public event EventHandler<MessageEventArgs> MessageReceived;

        /// <summary>
        /// 客户端标识(Notify按此标识投递)
        /// </summary>
        public string Identity { get; set; }

        /// <summary>
        /// 服务端标识:设为HSMessageServer.ServerSite即连接(同Connect),设为其他值(如null)即断开
        /// </summary>
        public string ServiceSite
        {
            get { return m_szServiceSite; }
            set
            {
                m_szServiceSite = value;
                if (!m_bDisposed && value != null && value == HSMessageServer.ServerSite)
                {
                    HSMessageServer.Register(this);
                }
                else
                {
                    HSMessageServer.Unregister(this);
                }
            }
        }

        /// <summary>
        /// 是否已连接
        /// </summary>
        public bool IsConnected
        {
            get { return !m_bDisposed && HSMessageServer.IsRegistered(this); }
        }

        /// <summary>
        /// 连接消息服务
        /// </summary>
        /// <param name="site">服务端标识(HSMessageServer.ServerSite)</param>
        public void Connect(string site)
        {
            ServiceSite = site;
        }

        /// <summary>
        /// 订阅主题(主题字符串与广播消息的Sign相同即收到该广播)
        /// </summary>
        /// <param name="topics">主题</param>
        public void Subscibe(params object[] topics)
        {
            if (topics == null)
            {
                return;
            }
            lock (m_oLock)
            {
                foreach (object topic in topics)
                {
                    if (topic != null)
                    {
                        m_setTopic.Add(topic.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 点对点发送:只投递给标识为receiver的客户端
        /// </summary>
        /// <param name="receiver">接收者标识</param>
        /// <param name="doc">消息文档</param>
        public void Notify(string receiver, HSMessageDocument doc)
        {
            if (doc == null || !IsConnected)
            {
                return;
            }
            HSMessageServer.Notify(receiver, Snapshot(doc));
        }

        /// <summary>
        /// 广播:投递给订阅了该消息Sign的全部客户端
        /// </summary>
        /// <param name="doc">消息文档</param>
        public void Broadcast(HSMessageDocument doc)
        {
            if (doc == null || !IsConnected)
            {
                return;
            }
            HSMessageDocument oSnapshot = Snapshot(doc);
            HSMessageStruct msg = oSnapshot.Annex as HSMessageStruct;
            if (msg != null && msg.Sign != null)
            {
                HSMessageServer.Broadcast(msg.Sign, oSnapshot);
            }
        }

        /// <summary>
        /// 发送时的副本:发送者随后修改或复用消息结构不影响已发出的消息
        /// </summary>
        private static HSMessageDocument Snapshot(HSMessageDocument doc)
        {
            HSMessageStruct msg = doc.Annex as HSMessageStruct;
            return msg == null ? doc : new HSMessageDocument(msg.Copy());
        }

        /// <summary>
        /// 是否订阅了该主题
        /// </summary>
        internal bool IsSubscribed(string topic)
        {
            lock (m_oLock)
            {
                return m_setTopic.Contains(topic);
            }
        }

        /// <summary>
        /// 消息入队(由消息服务调用)
        /// </summary>
        internal void Deliver(HSMessageDocument doc)
        {
            lock (m_oLock)
            {
                if (m_bDisposed)
                {
                    return;
                }
                m_queMessage.Enqueue(doc);
                if (m_thDeliver == null)
                {
                    m_thDeliver = new Thread(DeliverLoop);
                    m_thDeliver.IsBackground = true;
                    m_thDeliver.Name = "HSMessageClient " + Identity;
                    m_thDeliver.Start();
                }
                Monitor.Pulse(m_oLock);
            }
        }

        /// <summary>
        /// 投递线程:按入队顺序逐条触发MessageReceived,释放后退出
        /// </summary>
        private void DeliverLoop()
        {
            while (true)
            {
                HSMessageDocument doc;
                lock (m_oLock)
                {
                    while (m_queMessage.Count == 0 && !m_bDisposed)
                    {
                        Monitor.Wait(m_oLock);
                    }
                    if (m_bDisposed)
                    {
                        return;
                    }
                    doc = m_queMessage.Dequeue();
                }

                EventHandler<MessageEventArgs> handler = MessageReceived;
                if (handler == null || m_bDisposed)
                {
                    continue;
                }
                try
                {
                    handler(this, new MessageEventArgs(doc));
                }
                catch (Exception ex)
                {
                    // 接收者的异常不中断本客户端后续消息的投递
                    Console.Error.WriteLine("HSMessageClient {0}: {1}", Identity, ex);
                }
            }
        }

        /// <summary>
        /// 断开连接并停止投递(可重复调用)
        /// </summary>
        public void Dispose()
        {
            lock (m_oLock)
            {
                m_bDisposed = true;
                m_queMessage.Clear();
                Monitor.PulseAll(m_oLock);
            }
            HSMessageServer.Unregister(this);
        }
    }
}

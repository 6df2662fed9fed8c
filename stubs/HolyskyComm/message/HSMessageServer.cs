// Stand-in for the maker's HolyskyComm.message.HSMessageServer: the in-process message server (client registry and routing).
using System.Collections.Generic;

namespace HolyskyComm.message
{
    /// <summary>
    /// 进程内消息服务:登记已连接的消息客户端,按标识点对点投递(Notify),按主题广播(Broadcast)
    /// </summary>
    public static class HSMessageServer
    {
        /// <summary>
        /// 服务端标识(客户端的ServiceSite或Connect参数为此值时即连接到本服务)
        /// </summary>
        public static readonly string ServerSite = "HolyskyComm.message.HSMessageServer";

        /// <summary>
        /// 已连接的客户端
        /// </summary>
        private static readonly List<HSMessageClient> m_lstClient = new List<HSMessageClient>();

        /// <summary>
        /// 登记客户端(重复登记无影响)
        /// </summary>
        internal static void Register(HSMessageClient client)
        {
            lock (m_lstClient)
            {
                if (!m_lstClient.Contains(client))
                {
                    m_lstClient.Add(client);
                }
            }
        }

        /// <summary>
        /// 注销客户端
        /// </summary>
        internal static void Unregister(HSMessageClient client)
        {
            lock (m_lstClient)
            {
                m_lstClient.Remove(client);
            }
        }

        /// <summary>
        /// 是否已登记
        /// </summary>
        internal static bool IsRegistered(HSMessageClient client)
        {
            lock (m_lstClient)
            {
                return m_lstClient.Contains(client);
            }
        }

        /// <summary>
        /// 投递给标识为receiver的客户端;无此客户端时丢弃
        /// </summary>
        internal static void Notify(string receiver, HSMessageDocument doc)
        {
            // 入队在锁内完成,保证同一发送者发往同一接收者的消息按发送顺序到达
            lock (m_lstClient)
            {
                foreach (HSMessageClient client in m_lstClient)
                {
                    if (string.Equals(client.Identity, receiver))
                    {
                        client.Deliver(doc);
                    }
                }
            }
        }

        /// <summary>
        /// 投递给订阅了该主题(消息Sign)的全部客户端
        /// </summary>
        internal static void Broadcast(string topic, HSMessageDocument doc)
        {
            lock (m_lstClient)
            {
                foreach (HSMessageClient client in m_lstClient)
                {
                    if (client.IsSubscribed(topic))
                    {
                        client.Deliver(doc);
                    }
                }
            }
        }
    }
}

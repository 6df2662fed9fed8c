/*
 * Caches pushed messages in an ArrayList and finds, copies, removes and adds them by their Sign
 * string. Each public method holds SyncRoot for its whole scan. AddLock checks for an existing
 * Sign and adds inside one lock, so messages added through AddLock keep at most one entry per
 * Sign. The inherited ArrayList members take no lock.
 */
using System.Collections;
using HolyskyComm.library;


namespace MemberClient
{
    /// <summary>
    /// 消息列表，用于缓存服务端推送消息
    /// </summary>
    public class MessageArrayList : ArrayList
    {

        /// <summary>
        /// 判断消息列表是否存在此通道编码的消息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainLock(string key)
        {
            bool flag = false;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    HSMessageStruct obj =
                        this[i] as HSMessageStruct;

                    // string.Equals compares ordinally and is case-sensitive; the loop stops at
                    // the first match.
                    if (obj.Sign.Equals(key))
                    {
                        flag = true;
                        break;
                    }

                }
            }
            return flag;

        }


        /// <summary>
        /// The caller must hold SyncRoot; AddLock calls this from inside its lock.
        /// </summary>
        private bool ContainNoLock(string key)
        {
            bool flag = false;
            for (int i = 0; i < this.Count; i++)
            {

                HSMessageStruct obj =
                    this[i] as HSMessageStruct;


                if (obj.Sign.Equals(key))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 根据通道编码返回消息结构副本，不存在返回null
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public HSMessageStruct GetLock(string key)
        {
            HSMessageStruct message = null;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    HSMessageStruct obj =
                        this[i] as HSMessageStruct;
                    if (obj.Sign.Equals(key))
                    {
                        // Hands back a Copy, so the caller cannot change the cached message.
                        message = obj.Copy();
                        break;
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// 根据通道编码移除消息
        /// </summary>
        /// <param name="key"></param>
        public void RemoveLock(string key)
        {
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    HSMessageStruct obj =
                        this[i] as HSMessageStruct;
                    if (obj.Sign.Equals(key))
                    {
                        // Only the first message with this Sign is removed. The break follows
                        // RemoveAt immediately, so shifted indexes are never read.
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 添加消息队
        /// 线程安全操作
        /// </summary>
        /// <param name="obj"></param>
        public void AddLock(HSMessageStruct obj)
        {
            lock (this.SyncRoot)
            {
                if (!this.ContainNoLock(obj.Sign))
                {
                    this.Add(obj);
                }
            }
        }



        /// <summary>
        /// 清除全部
        /// 线程安全操作
        /// </summary>
        public void ClearLock()
        {
            lock (this.SyncRoot)
            {
                this.Clear();

            }
        }
    }
}

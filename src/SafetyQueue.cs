/*
 * Adds a locked enqueue and dequeue to Queue<T>; both serialize on the queue's
 * ICollection.SyncRoot, while the inherited Queue members take no lock.
 */
using System.Collections.Generic;
namespace MemberClient
{
    public class SafetyQueue<T>: Queue<T>
    {
        /// <summary>
        /// 消息队列出栈
        /// 如果消息队列为空返回空指针
        /// </summary>
        /// <returns></returns>
        public T DequeueLock()
        {
            // The cast is needed because Queue<T> exposes SyncRoot only through ICollection.
            lock (((System.Collections.ICollection) this).SyncRoot)
            {
                if (Count > 0)
                {
                    return Dequeue();
                }
                else
                {
                    // On an empty queue this returns default(T): null for reference types, but for
                    // value types a result that looks the same as a stored default value.
                    return default(T);
                }
            }
        }

        /// <summary>
        /// 消息队列入栈
        /// </summary>
        /// <param name="t1"></param>
        public void EnqueueLock(T t1)
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                Enqueue(t1);
            }
        }
    }
}

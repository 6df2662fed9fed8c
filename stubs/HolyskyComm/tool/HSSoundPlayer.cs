// Stand-in for the maker's HolyskyComm.tool.HSSoundPlayer: plays .wav notices without ever blocking or ending the caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Threading;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 提示音播放。声音在一个后台线程上依次播放,调用立即返回;文件不存在、无声音设备或播放出错时不发声也不抛出
    /// </summary>
    public static class HSSoundPlayer
    {
        /// <summary>
        /// 播放方式标志
        /// </summary>
        public enum enSoundType
        {
            /// <summary>
            /// 异步播放(立即返回)
            /// </summary>
            SndIFAlay = 1,
        }

        /// <summary>
        /// 待播放的文件
        /// </summary>
        private static readonly Queue<string> m_queSound = new Queue<string>();

        /// <summary>
        /// 播放线程
        /// </summary>
        private static Thread m_thPlay = null;

        /// <summary>
        /// 播放声音文件(总是异步播放;文件不存在时不发声,不播放默认声音)
        /// </summary>
        /// <param name="szFile">.wav文件路径</param>
        /// <param name="iFlags">播放方式标志</param>
        public static void PlaySound(string szFile, int iFlags)
        {
            try
            {
                if (string.IsNullOrEmpty(szFile) || !File.Exists(szFile))
                {
                    return;
                }
                lock (m_queSound)
                {
                    m_queSound.Enqueue(szFile);
                    if (m_thPlay == null)
                    {
                        m_thPlay = new Thread(PlayLoop);
                        m_thPlay.IsBackground = true;
                        m_thPlay.Name = "HSSoundPlayer";
                        m_thPlay.Start();
                    }
                    Monitor.Pulse(m_queSound);
                }
            }
            catch
            {
                // 提示音失败不影响调用者
            }
        }

        /// <summary>
        /// 播放线程:依次同步播放队列中的文件
        /// </summary>
        private static void PlayLoop()
        {
            while (true)
            {
                string szFile;
                lock (m_queSound)
                {
                    while (m_queSound.Count == 0)
                    {
                        Monitor.Wait(m_queSound);
                    }
                    szFile = m_queSound.Dequeue();
                }
                try
                {
                    using (SoundPlayer player = new SoundPlayer(szFile))
                    {
                        player.PlaySync();
                    }
                }
                catch
                {
                    // 无声音设备或文件格式不对:不发声
                }
            }
        }
    }
}

// Stand-in for the maker's logger behind Program.g_HSLog: writes exceptions to a daily log file.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace HolyskyComm.library
{
    /// <summary>
    /// 异常日志:每天一个文件(yyyy-MM-dd.log),各线程可同时调用,写入失败时静默忽略
    /// </summary>
    public class HSLog
    {
        /// <summary>
        /// 写文件锁
        /// </summary>
        private readonly object m_oLock = new object();

        /// <summary>
        /// 日志目录
        /// </summary>
        private readonly string m_szFolder;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="szFolder">日志目录(不存在时在首次写入时创建)</param>
        public HSLog(string szFolder)
        {
            m_szFolder = string.IsNullOrEmpty(szFolder) ? "." : szFolder;
        }

        /// <summary>
        /// 写入异常(时间、线程、异常全文)
        /// </summary>
        public void Write(Exception ex)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("[{0:yyyy-MM-dd HH:mm:ss.fff}] [thread {1}] ", dtNow, Thread.CurrentThread.ManagedThreadId);
                sb.AppendLine(ex == null ? "(null)" : ex.ToString());
                lock (m_oLock)
                {
                    Directory.CreateDirectory(m_szFolder);
                    File.AppendAllText(Path.Combine(m_szFolder, dtNow.ToString("yyyy-MM-dd") + ".log"), sb.ToString(), Encoding.UTF8);
                }
            }
            catch
            {
                // 日志本身出错时不影响调用者(多在catch块中调用)
            }
        }
    }
}

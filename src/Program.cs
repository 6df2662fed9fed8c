/*
 * Entry point and holder of process-wide objects: the log, pictures, the business comm center, the
 * socket connection and two exit flags. Main installs exception handlers, creates BizCommCenter
 * before running MainForm, and after the message loop ends disposes the socket connection if one
 * was created and then the comm center, starting a new copy of the program when g_bRestart is set.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using HolyskyComm.library;
using MemberClient.Resources;

namespace MemberClient
{
    static class Program
    {
        /// <summary>
        /// 日志(各线程共用)
        /// </summary>
        public static HSLog g_HSLog = new HSLog(AppDomain.CurrentDomain.BaseDirectory + "log");

        /// <summary>
        /// 图片资源
        /// </summary>
        public static MyPicture g_Picture = new MyPicture();

        /// <summary>
        /// 业务通讯中心
        /// </summary>
        public static BizCommCenter g_BizComm = null;

        /// <summary>
        /// 行情及推送连接(登录后由主窗体创建)
        /// </summary>
        public static SocketConnect g_SocketConnect = null;

        /// <summary>
        /// 是否因未处理异常退出
        /// </summary>
        public static bool g_bExceptionExit = false;

        /// <summary>
        /// 退出后是否重启
        /// </summary>
        public static bool g_bRestart = false;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Routes UI-thread exceptions to ThreadException instead of the default dialog; it
            // must be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Created before MainForm so forms can use it from the start.
            g_BizComm = new BizCommCenter();
            Application.Run(new MainForm());
            // Stays null when no login created the connection.
            if (g_SocketConnect != null)
            {
                g_SocketConnect.Dispose();
            }
            g_BizComm.Dispose();

            if (g_bRestart)
            {
                // The new process starts only after both connections have been disposed.
                Process.Start(Application.ExecutablePath);
            }
        }

        /// <summary>
        /// 界面线程异常:记录后继续运行
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Handling this event lets the UI thread carry on after the exception is logged.
            g_HSLog.Write(e.Exception);
        }

        /// <summary>
        /// 其他线程未处理异常:记录,程序随后退出
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The runtime ends the process after this event; ExceptionObject need not be an
            // Exception, so its text is wrapped in one for the log.
            g_bExceptionExit = true;
            g_HSLog.Write(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)));
        }
    }
}

/*
 * Checks whether another running copy of this program already has an account logged in. It sends a
 * WM_COPYDATA message to the main window of every other process with the same process name. The
 * message carries the text "path_account", and the first reply of 1 means yes. The call blocks on
 * each window in turn until that window answers.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace MemberClient.Windows.text
{
    /// <summary>
    /// WM_COPYDATA 的数据结构(COPYDATASTRUCT)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CopyDataStruct
    {
        /// <summary>附加数据</summary>
        public IntPtr m_pData;
        /// <summary>内容字节数</summary>
        public int m_iLength;
        /// <summary>内容:程序路径_账号</summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string m_szContent;
    }

    /// <summary>
    /// 同一账号在本机只登录一次:向本程序的其他实例询问是否已登录该账号
    /// </summary>
    public static class ProtectApp
    {
        /// <summary>
        /// Win32 WM_COPYDATA
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// 本程序的其他实例是否已登录该账号(询问内容:程序路径_账号,对方回 1 表示已登录)
        /// </summary>
        /// <param name="szExePath">程序路径</param>
        /// <param name="szAccount">账号</param>
        public static bool IsAccountLoggedIn(string szExePath, string szAccount)
        {
            // For example, "app.exe" and account "1001" give "app.exe_1001", which the receiving
            // window must parse and compare.
            string szContent = string.Format("{0}_{1}", szExePath, szAccount);
            Process current = Process.GetCurrentProcess();
            // Processes are matched only by process name, so any process with the same name is
            // asked.
            foreach (Process p in Process.GetProcessesByName(current.ProcessName))
            {
                try
                {
                    // The current process is skipped, and so is any process without a main window,
                    // since SendMessage needs a window handle to address.
                    if (p.Id == current.Id || p.MainWindowHandle == IntPtr.Zero)
                    {
                        continue;
                    }
                    CopyDataStruct cds = new CopyDataStruct();
                    cds.m_szContent = szContent;
                    // The length is counted in the default ANSI code page plus one byte for the
                    // terminating zero, matching the LPStr marshalling of m_szContent. For
                    // example, "ab_1" gives 4 + 1 = 5.
                    cds.m_iLength = Encoding.Default.GetByteCount(szContent) + 1;
                    // SendMessage waits for the other window's reply, and the first instance that
                    // returns 1 ends the search.
                    if (SendMessage(p.MainWindowHandle, WM_COPYDATA, IntPtr.Zero, ref cds) == (IntPtr)1)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // An error with one process, such as one that exits during the loop, is
                    // logged, and the remaining processes are still asked.
                    Program.g_HSLog.Write(ex);
                }
            }
            return false;
        }
    }
}

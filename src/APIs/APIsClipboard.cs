/*
 * Clears the Windows clipboard through user32: open it for the given window handle, empty it,
 * close it.
 */
namespace MemberClient.APIs
{
    using Microsoft.VisualBasic;
    using System;
    using System.Runtime.InteropServices;
    using System.Timers;

    public class APIsClipboard
    {
        [DllImport("user32.dll")]
        protected static extern bool EmptyClipboard();
        [DllImport("user32.dll")]
        protected static extern bool OpenClipboard(IntPtr hWnd);

        [DllImport("user32.dll")]
        protected static extern bool CloseClipboard();

        public static bool ClearClipboard(IntPtr hWnd)
        {
            if(!OpenClipboard(hWnd))
                return false;
            bool ret = EmptyClipboard();
            // Runs whether or not EmptyClipboard succeeded, so a clipboard opened here is always
            // closed again.
            CloseClipboard();
            return ret;
        }
    }
}

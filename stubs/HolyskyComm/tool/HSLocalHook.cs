// Stand-in for the maker's HolyskyComm.tool.HSLocalHook: application-wide mouse and keyboard activity, through a message filter instead of Win32 hooks.
using System.Windows.Forms;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 程序内全局键盘鼠标监听:构造后即开始(在界面线程上构造),Stop后停止。
    /// 以消息过滤器观察本程序界面线程的消息,不拦截任何消息
    /// </summary>
    public class HSLocalHook : IMessageFilter
    {
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONDBLCLK = 0x0209;
        private const int WM_MOUSEWHEEL = 0x020A;

        /// <summary>
        /// 是否在监听
        /// </summary>
        private bool m_bStarted = false;

        /// <summary>
        /// 鼠标活动(移动、按键、滚轮)事件
        /// </summary>
        public event MouseEventHandler OnMouseActivity;

        /// <summary>
        /// 键盘按键抬起事件
        /// </summary>
        public event KeyEventHandler KeyUp;

        /// <summary>
        /// 构造函数:开始监听
        /// </summary>
        public HSLocalHook()
        {
            Application.AddMessageFilter(this);
            m_bStarted = true;
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void Stop()
        {
            if (m_bStarted)
            {
                Application.RemoveMessageFilter(this);
                m_bStarted = false;
            }
        }

        /// <summary>
        /// 观察消息(总是返回false,消息照常分发)
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSEWHEEL)
            {
                MouseEventHandler handler = OnMouseActivity;
                if (handler != null)
                {
                    int iClicks = 0;
                    if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN)
                    {
                        iClicks = 1;
                    }
                    else if (m.Msg == WM_LBUTTONDBLCLK || m.Msg == WM_RBUTTONDBLCLK || m.Msg == WM_MBUTTONDBLCLK)
                    {
                        iClicks = 2;
                    }
                    int iDelta = m.Msg == WM_MOUSEWHEEL ? (short)((long)m.WParam >> 16) : 0;
                    System.Drawing.Point pt = Control.MousePosition;
                    handler(this, new MouseEventArgs(Control.MouseButtons, iClicks, pt.X, pt.Y, iDelta));
                }
            }
            else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
            {
                KeyEventHandler handler = KeyUp;
                if (handler != null)
                {
                    handler(this, new KeyEventArgs((Keys)((long)m.WParam & 0xFFFF) | Control.ModifierKeys));
                }
            }
            return false;
        }
    }
}

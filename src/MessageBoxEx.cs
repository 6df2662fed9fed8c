/*
 * Shows a message box owned by the given window, passing every argument straight to
 * MessageBox.Show and returning the button the user chose.
 */
using System.Windows.Forms;

namespace MemberClient
{
    /// <summary>
    /// 消息框(显示在所属窗体之上)
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// 显示消息框
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}

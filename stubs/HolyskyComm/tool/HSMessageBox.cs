// Stand-in for the maker's HolyskyComm.tool.HSMessageBox: the global style (back colour, icon) of the library's message boxes.
using System.Drawing;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 消息框全局样式
    /// </summary>
    public static class HSMessageBox
    {
        /// <summary>
        /// 消息框背景色
        /// </summary>
        public static Color GlobleBackColor { get; set; } = SystemColors.Control;

        /// <summary>
        /// 消息框图标
        /// </summary>
        public static Icon GlobleFormIcon { get; set; }
    }
}

// Stand-in for the maker's HolyskyComm.tool.HSVistaForm: base form of the main window with a themed back colour.
using System.Drawing;
using System.Windows.Forms;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 主窗体基类:VistaBackColor为窗体主题底色
    /// </summary>
    public class HSVistaForm : Form
    {
        /// <summary>
        /// 主题底色
        /// </summary>
        private Color m_cVistaBackColor = SystemColors.Control;

        /// <summary>
        /// 主题底色(设置后即作为窗体背景色)
        /// </summary>
        public Color VistaBackColor
        {
            get { return m_cVistaBackColor; }
            set
            {
                m_cVistaBackColor = value;
                BackColor = value;
            }
        }
    }
}

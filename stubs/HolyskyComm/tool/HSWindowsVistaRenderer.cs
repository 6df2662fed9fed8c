// Stand-in for the maker's HolyskyComm.tool.HSWindowsVistaRenderer: tool strip renderer in the window's theme colour.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 工具栏渲染器:以主题色绘制工具栏背景
    /// </summary>
    public class HSWindowsVistaRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// 是否渐变绘制(否则纯色)
        /// </summary>
        private readonly bool m_bGradient;

        /// <summary>
        /// 主题色
        /// </summary>
        private readonly Color m_cBaseColor;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bGradient">是否渐变绘制背景</param>
        /// <param name="cBaseColor">主题色</param>
        public HSWindowsVistaRenderer(bool bGradient, Color cBaseColor)
        {
            m_bGradient = bGradient;
            m_cBaseColor = cBaseColor;
            RoundedEdges = false;
        }

        /// <summary>
        /// 绘制工具栏背景(下拉菜单仍用默认绘制)
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown || e.AffectedBounds.Width <= 0 || e.AffectedBounds.Height <= 0)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }
            if (m_bGradient)
            {
                Color cLight = ControlPaint.LightLight(m_cBaseColor);
                using (LinearGradientBrush brush = new LinearGradientBrush(e.AffectedBounds, cLight, m_cBaseColor, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(m_cBaseColor))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
        }

        /// <summary>
        /// 工具栏不画边框(下拉菜单仍用默认绘制)
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBorder(e);
            }
        }
    }
}

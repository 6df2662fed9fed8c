// Stand-in for the maker's HolyskyComm.tool.HSLoadingCircle: the busy spinner shown while a request is pending.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 等待动画:以中心为圆心的一圈辐条,Active为true时按RotationSpeed(毫秒)逐格旋转
    /// </summary>
    public class HSLoadingCircle : Control
    {
        /// <summary>
        /// 预设样式
        /// </summary>
        public enum StylePresets
        {
            /// <summary>
            /// 自定义(使用各尺寸属性的值)
            /// </summary>
            Custom = 0,
            /// <summary>
            /// 苹果风格:12根细辐条
            /// </summary>
            MacOSX = 1,
        }

        private readonly Timer m_oTimer = new Timer();
        private bool m_bActive = false;
        private Color m_cColor = Color.DarkGray;
        private int m_iInnerCircleRadius = 5;
        private int m_iOuterCircleRadius = 11;
        private int m_iNumberSpoke = 12;
        private int m_iSpokeThickness = 2;
        private StylePresets m_eStylePreset = StylePresets.Custom;

        /// <summary>
        /// 当前领头辐条的序号
        /// </summary>
        private int m_iProgress = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public HSLoadingCircle()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            m_oTimer.Interval = 100;
            m_oTimer.Tick += new EventHandler(Timer_Tick);
        }

        /// <summary>
        /// 是否转动
        /// </summary>
        public bool Active
        {
            get { return m_bActive; }
            set
            {
                m_bActive = value;
                m_oTimer.Enabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 辐条颜色
        /// </summary>
        public Color Color
        {
            get { return m_cColor; }
            set { m_cColor = value; Invalidate(); }
        }

        /// <summary>
        /// 内圆半径(辐条起点)
        /// </summary>
        public int InnerCircleRadius
        {
            get { return m_iInnerCircleRadius; }
            set { m_iInnerCircleRadius = Math.Max(0, value); Invalidate(); }
        }

        /// <summary>
        /// 外圆半径(辐条终点)
        /// </summary>
        public int OuterCircleRadius
        {
            get { return m_iOuterCircleRadius; }
            set { m_iOuterCircleRadius = Math.Max(0, value); Invalidate(); }
        }

        /// <summary>
        /// 辐条数
        /// </summary>
        public int NumberSpoke
        {
            get { return m_iNumberSpoke; }
            set { m_iNumberSpoke = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>
        /// 辐条粗细
        /// </summary>
        public int SpokeThickness
        {
            get { return m_iSpokeThickness; }
            set { m_iSpokeThickness = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>
        /// 转动间隔(毫秒)
        /// </summary>
        public int RotationSpeed
        {
            get { return m_oTimer.Interval; }
            set { m_oTimer.Interval = Math.Max(1, value); }
        }

        /// <summary>
        /// 预设样式:设置时覆盖各尺寸属性(Custom不改动)
        /// </summary>
        public StylePresets StylePreset
        {
            get { return m_eStylePreset; }
            set
            {
                m_eStylePreset = value;
                if (value == StylePresets.MacOSX)
                {
                    m_iInnerCircleRadius = 5;
                    m_iOuterCircleRadius = 11;
                    m_iNumberSpoke = 12;
                    m_iSpokeThickness = 2;
                }
                Invalidate();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            m_iProgress = (m_iProgress + 1) % m_iNumberSpoke;
            Invalidate();
        }

        /// <summary>
        /// 绘制辐条:领头的最深,其后依次变浅;未转动时全部为浅色
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            PointF ptCenter = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            for (int i = 0; i < m_iNumberSpoke; i++)
            {
                // 第i根辐条落后领头辐条的格数
                int iLag = (m_iProgress - i + m_iNumberSpoke) % m_iNumberSpoke;
                int iAlpha = m_bActive ? 255 - iLag * 200 / m_iNumberSpoke : 55;
                double dAngle = Math.PI * 2 * i / m_iNumberSpoke;
                PointF ptFrom = new PointF(ptCenter.X + (float)(Math.Cos(dAngle) * m_iInnerCircleRadius), ptCenter.Y + (float)(Math.Sin(dAngle) * m_iInnerCircleRadius));
                PointF ptTo = new PointF(ptCenter.X + (float)(Math.Cos(dAngle) * m_iOuterCircleRadius), ptCenter.Y + (float)(Math.Sin(dAngle) * m_iOuterCircleRadius));
                using (Pen pen = new Pen(Color.FromArgb(iAlpha, m_cColor), m_iSpokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, ptFrom, ptTo);
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_oTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

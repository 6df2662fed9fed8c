// Stand-in for the maker's HolyskyComm.tool.HSTaskbarNotifier: a notice popup that slides up in the screen's bottom-right corner.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 右下角弹出通知:Show后在appear毫秒内升起,停留stay毫秒(鼠标停在上面时不消失),再在disappear毫秒内降下并关闭;
    /// 点击关闭图标即关闭。不抢焦点
    /// </summary>
    public class HSTaskbarNotifier : Form
    {
        /// <summary>
        /// 动画步长(毫秒)
        /// </summary>
        private const int STEP_INTERVAL = 20;

        private enum enState { Hidden, Appearing, Visible, Disappearing }

        private readonly Timer m_oTimer = new Timer();
        private enState m_eState = enState.Hidden;
        private Bitmap m_bmpBackground = null;
        private Bitmap m_bmpClose = null;
        private Point m_ptClose = Point.Empty;
        private string m_szTitle = string.Empty;
        private string m_szContent = string.Empty;
        private int m_iAppearStep = 1;
        private int m_iDisappearStep = 1;
        private int m_iStay = 0;

        /// <summary>
        /// 动画中的窗体上沿:窗口管理器会把窗体留在屏幕内,故不以Top判断是否已降下
        /// </summary>
        private int m_iTop = 0;

        /// <summary>
        /// 标题区域
        /// </summary>
        private readonly Rectangle m_rcTitle = new Rectangle(10, 8, 190, 24);

        /// <summary>
        /// 内容区域
        /// </summary>
        public Rectangle ContentRectangle { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public HSTaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(235, 242, 250);
            Size = new Size(233, 178);
            ContentRectangle = new Rectangle(10, 40, 213, 128);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            m_oTimer.Interval = STEP_INTERVAL;
            m_oTimer.Tick += new EventHandler(Timer_Tick);
        }

        /// <summary>
        /// 不抢焦点
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// 设置背景图(窗体大小随图),transparentColor的像素透明
        /// </summary>
        public void SetBackgroundBitmap(Bitmap bmp, Color transparentColor)
        {
            m_bmpBackground = bmp;
            m_bmpBackground.MakeTransparent(transparentColor);
            Size = bmp.Size;
        }

        /// <summary>
        /// 设置关闭图标及其位置,transparentColor的像素透明
        /// </summary>
        public void SetCloseBitmap(Bitmap bmp, Color transparentColor, Point position)
        {
            m_bmpClose = bmp;
            m_bmpClose.MakeTransparent(transparentColor);
            m_ptClose = position;
        }

        /// <summary>
        /// 弹出通知
        /// </summary>
        /// <param name="szTitle">标题</param>
        /// <param name="szContent">内容</param>
        /// <param name="iTimeToShow">升起用时(毫秒)</param>
        /// <param name="iTimeToStay">停留时间(毫秒)</param>
        /// <param name="iTimeToHide">降下用时(毫秒)</param>
        public void Show(string szTitle, string szContent, int iTimeToShow, int iTimeToStay, int iTimeToHide)
        {
            m_szTitle = szTitle ?? string.Empty;
            m_szContent = szContent ?? string.Empty;
            m_iAppearStep = Math.Max(1, Height * STEP_INTERVAL / Math.Max(1, iTimeToShow));
            m_iDisappearStep = Math.Max(1, Height * STEP_INTERVAL / Math.Max(1, iTimeToHide));
            m_iStay = iTimeToStay;

            Rectangle rcWork = Screen.PrimaryScreen.WorkingArea;
            m_iTop = rcWork.Bottom;
            Location = new Point(rcWork.Right - Width - 2, m_iTop);
            m_eState = enState.Appearing;
            Show();
            m_oTimer.Interval = STEP_INTERVAL;
            m_oTimer.Start();
            Invalidate();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            Rectangle rcWork = Screen.PrimaryScreen.WorkingArea;
            switch (m_eState)
            {
                case enState.Appearing:
                    m_iTop = Math.Max(rcWork.Bottom - Height, m_iTop - m_iAppearStep);
                    Top = m_iTop;
                    if (m_iTop <= rcWork.Bottom - Height)
                    {
                        m_eState = enState.Visible;
                        m_oTimer.Interval = Math.Max(1, m_iStay);
                    }
                    break;
                case enState.Visible:
                    if (!Bounds.Contains(Control.MousePosition))
                    {
                        m_eState = enState.Disappearing;
                        m_oTimer.Interval = STEP_INTERVAL;
                    }
                    break;
                case enState.Disappearing:
                    m_iTop += m_iDisappearStep;
                    Top = m_iTop;
                    if (m_iTop >= rcWork.Bottom)
                    {
                        m_oTimer.Stop();
                        m_eState = enState.Hidden;
                        Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// 绘制背景、关闭图标、标题与内容
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (m_bmpBackground != null)
            {
                g.DrawImage(m_bmpBackground, 0, 0, m_bmpBackground.Width, m_bmpBackground.Height);
            }
            else
            {
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
            Rectangle rcClose = GetCloseRectangle();
            if (m_bmpClose != null)
            {
                g.DrawImage(m_bmpClose, rcClose);
            }
            else
            {
                g.DrawString("×", Font, SystemBrushes.ControlText, rcClose);
            }
            using (Font fontTitle = new Font(Font, FontStyle.Bold))
            {
                g.DrawString(m_szTitle, fontTitle, SystemBrushes.ControlText, m_rcTitle);
            }
            g.DrawString(m_szContent, Font, SystemBrushes.ControlText, ContentRectangle);
        }

        /// <summary>
        /// 点击关闭图标时关闭
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (GetCloseRectangle().Contains(e.Location))
            {
                m_oTimer.Stop();
                Close();
            }
        }

        /// <summary>
        /// 关闭图标区域(无图标时为右上角16x16)
        /// </summary>
        private Rectangle GetCloseRectangle()
        {
            if (m_bmpClose != null)
            {
                return new Rectangle(m_ptClose, m_bmpClose.Size);
            }
            return new Rectangle(Width - 20, 4, 16, 16);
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

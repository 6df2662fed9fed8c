// Stand-in for the DockPanelSuite theme packages (ThemeVS2005/2012/2015, not served here): the least theme
// DockPanelSuite 3.1.1 needs before DockContent.Show works. Plain GDI+: tabs, captions, splitters and drag
// indicators drawn as rectangles and text; no images, no auto-hide art.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// 简单主题:设置到 DockPanel.Theme 后即可停靠(文档区、左、右、下)、切换标签、拖动分隔条
    /// </summary>
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Skin = new DockPanelSkin();
            ColorPalette = new DockPanelColorPalette(new PlainFactory());
            ImageService = new PlainImageService();
            PaintingService = new PlainPaintingService();
            PlainFactory f = new PlainFactory();
            Extender.DockPaneStripFactory = f;
            Extender.DockPaneCaptionFactory = f;
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.DockWindowFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.WindowSplitterControlFactory = f;
            Extender.DockOutlineFactory = f;
            Extender.DockIndicatorFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
        }

        /// <summary>
        /// 在给定区域的右端画关闭按钮(×),返回按钮区域
        /// </summary>
        internal static Rectangle DrawClose(Graphics g, Rectangle area, Color color)
        {
            Rectangle r = new Rectangle(area.Right - area.Height, area.Top, area.Height, area.Height);
            r.Inflate(-area.Height / 3, -area.Height / 3);
            using (Pen pen = new Pen(color, 1.5f))
            {
                g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
            }
            r.Inflate(area.Height / 3, area.Height / 3);
            return r;
        }
    }

    /// <summary>
    /// 主题所需的全部工厂
    /// </summary>
    internal class PlainFactory : IPaletteFactory,
        DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
        DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
        DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
        DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockOutlineFactory,
        DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
        DockPanelExtender.IPanelIndicatorFactory
    {
        /// <summary>颜色取空值:停靠面板沿用自身的 BackColor</summary>
        public void Initialize(DockPanelColorPalette palette) { }
        public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainPaneStrip(pane); }
        public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainPaneCaption(pane); }
        public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
        public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
        public DockWindow CreateDockWindow(DockPanel panel, DockState state) { return new PlainDockWindow(panel, state); }
        public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
        public SplitterBase CreateSplitterControl(ISplitterHost host) { return new PlainSplitter(host); }
        public DockOutlineBase CreateDockOutline() { return new PlainOutline(); }
        public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
        /// <summary>
        /// Each pane target is a single square that stands for Fill, whereas the library's themes
        /// draw a diamond of five pane targets.
        /// </summary>
        public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainIndicator(DockStyle.Fill); }
        public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainIndicator(style); }
    }

    /// <summary>
    /// 标签条:每个内容一个标签,放不下时等分宽度;文档区的当前标签带关闭按钮
    /// </summary>
    internal class PlainPaneStrip : DockPaneStripBase
    {
        private Rectangle m_rcClose = Rectangle.Empty;

        public PlainPaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override int MeasureHeight()
        {
            // 工具窗口只有一个内容时不显示标签条(由标题栏显示)
            if (Appearance == DockPane.AppearanceStyle.ToolWindow && Tabs.Count <= 1)
                return 0;
            return Font.Height + 8;
        }

        protected override void EnsureTabVisible(IDockContent content) { }

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
                if (GetTabBounds(Tabs[i]).Contains(point))
                    return i;
            return -1;
        }

        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
            return path;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            int index = Tabs.IndexOf(tab);
            int x = 2, width = ClientSize.Width - 4 - (Appearance == DockPane.AppearanceStyle.Document ? Height : 0);
            int total = 0;
            int[] widths = new int[Tabs.Count];
            for (int i = 0; i < Tabs.Count; i++)
            {
                widths[i] = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
                total += widths[i];
            }
            for (int i = 0; i < index; i++)
                x += total > width ? width / Tabs.Count : widths[i];
            return new Rectangle(x, 2, total > width ? width / Tabs.Count : widths[index], ClientSize.Height - 2);
        }

        protected override void OnRefreshChanges() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            foreach (Tab tab in Tabs)
            {
                Rectangle r = GetTabBounds(tab);
                bool active = DockPane.ActiveContent == tab.Content;
                g.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
                TextRenderer.DrawText(g, tab.Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
            m_rcClose = Rectangle.Empty;
            if (Appearance == DockPane.AppearanceStyle.Document && DockPane.ActiveContent != null
                && DockPane.ActiveContent.DockHandler.CloseButton && DockPane.ActiveContent.DockHandler.CloseButtonVisible)
                m_rcClose = PlainTheme.DrawClose(g, ClientRectangle, SystemColors.ControlText);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && m_rcClose.Contains(e.Location))
                DockPane.CloseActiveContent();
        }
    }

    /// <summary>
    /// 工具窗口的标题栏:标题文字与关闭按钮
    /// </summary>
    internal class PlainPaneCaption : DockPaneCaptionBase
    {
        private Rectangle m_rcClose = Rectangle.Empty;

        public PlainPaneCaption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override int MeasureHeight() { return Font.Height + 6; }

        protected override void OnRefreshChanges() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool active = DockPane.IsActivated;
            e.Graphics.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
            Color color = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - Height - 4, Height), color,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            m_rcClose = Rectangle.Empty;
            if (DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton && DockPane.ActiveContent.DockHandler.CloseButtonVisible)
                m_rcClose = PlainTheme.DrawClose(e.Graphics, ClientRectangle, color);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && m_rcClose.Contains(e.Location))
                DockPane.CloseActiveContent();
        }
    }

    /// <summary>
    /// 自动隐藏标签条:程序不使用自动隐藏,不显示(它铺满整个面板,Mono 不按 Region 裁剪,显示时会盖住各停靠区)
    /// </summary>
    internal class PlainAutoHideStrip : AutoHideStripBase
    {
        public PlainAutoHideStrip(DockPanel panel) : base(panel) { Visible = false; }
        /// <summary>
        /// The strip stays hidden even when the dock panel makes it visible, unlike the library's
        /// auto-hide strip, which shows tabs for auto-hidden content.
        /// </summary>
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
        protected override int MeasureHeight() { return Font.Height + 6; }
        protected override IDockContent HitTest(Point point) { return null; }
        protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
    }

    /// <summary>
    /// 停靠区窗口(左、右、上、下、文档区)
    /// </summary>
    internal class PlainDockWindow : DockWindow
    {
        public PlainDockWindow(DockPanel panel, DockState state) : base(panel, state) { }
    }

    /// <summary>
    /// 停靠区之间的分隔条:拖动改变停靠区大小
    /// </summary>
    internal class PlainSplitter : SplitterBase
    {
        private readonly ISplitterHost m_host;

        public PlainSplitter(ISplitterHost host)
        {
            m_host = host;
            BackColor = SystemColors.Control;
        }

        protected override int SplitterSize
        {
            get { return m_host.IsDockWindow ? m_host.DockPanel.Theme.Measures.SplitterSize : m_host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
        }

        protected override void StartDrag()
        {
            m_host.DockPanel.BeginDrag((ISplitterDragSource)m_host, Parent.RectangleToScreen(Bounds));
        }
    }

    /// <summary>
    /// 拖放停靠时的轮廓:不画,只记录目标(由 DockOutlineBase 完成停靠)
    /// </summary>
    internal class PlainOutline : DockOutlineBase
    {
        /// <summary>
        /// Nothing is drawn while dragging, unlike the library's default outline, which shows the
        /// drop area.
        /// </summary>
        protected override void OnShow() { }
        protected override void OnClose() { }
    }

    /// <summary>
    /// 拖放停靠时的指示块:一个方块,鼠标在其上时高亮,表示停到该方向(窗格指示块表示并入窗格)
    /// </summary>
    internal class PlainIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
    {
        private readonly DockStyle m_style;
        private DockStyle m_status = DockStyle.None;

        public PlainIndicator(DockStyle style)
        {
            m_style = style;
            Size = new Size(24, 24);
        }

        public DockStyle Status
        {
            get { return m_status; }
            set { m_status = value; Invalidate(); }
        }

        public DockStyle HitTest(Point pt)
        {
            return Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_style : DockStyle.None;
        }

        public GraphicsPath DisplayingGraphicsPath
        {
            get
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(ClientRectangle);
                return path;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(m_status == m_style ? SystemBrushes.Highlight : SystemBrushes.Window, ClientRectangle);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>
    /// 画笔、画刷缓存
    /// </summary>
    internal class PlainPaintingService : IPaintingService
    {
        private readonly Dictionary<string, Pen> m_pens = new Dictionary<string, Pen>();
        private readonly Dictionary<Color, SolidBrush> m_brushes = new Dictionary<Color, SolidBrush>();

        public Pen GetPen(Color color, int thickness = 1)
        {
            string key = color.ToArgb() + "/" + thickness;
            Pen pen;
            if (!m_pens.TryGetValue(key, out pen))
                m_pens[key] = pen = new Pen(color, thickness);
            return pen;
        }

        public SolidBrush GetBrush(Color color)
        {
            SolidBrush brush;
            if (!m_brushes.TryGetValue(color, out brush))
                m_brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void CleanUp()
        {
            foreach (Pen pen in m_pens.Values) pen.Dispose();
            foreach (SolidBrush brush in m_brushes.Values) brush.Dispose();
            m_pens.Clear();
            m_brushes.Clear();
        }
    }

    /// <summary>
    /// 图片服务:本主题自己画按钮与指示块,所有图片都是同一张空白小图
    /// </summary>
    internal class PlainImageService : IImageService
    {
        private static readonly Bitmap B = new Bitmap(16, 16);

        public Bitmap Dockindicator_PaneDiamond { get { return B; } }
        public Bitmap Dockindicator_PaneDiamond_Fill { get { return B; } }
        public Bitmap Dockindicator_PaneDiamond_Hotspot { get { return B; } }
        public Bitmap DockIndicator_PaneDiamond_HotspotIndex { get { return B; } }
        public Image DockIndicator_PanelBottom { get { return B; } }
        public Image DockIndicator_PanelFill { get { return B; } }
        public Image DockIndicator_PanelLeft { get { return B; } }
        public Image DockIndicator_PanelRight { get { return B; } }
        public Image DockIndicator_PanelTop { get { return B; } }
        public Bitmap DockPane_Close { get { return B; } }
        public Bitmap DockPane_List { get { return B; } }
        public Bitmap DockPane_Dock { get { return B; } }
        public Bitmap DockPaneActive_AutoHide { get { return B; } }
        public Bitmap DockPane_Option { get { return B; } }
        public Bitmap DockPane_OptionOverflow { get { return B; } }
        public Bitmap DockPaneActive_Close { get { return B; } }
        public Bitmap DockPaneActive_Dock { get { return B; } }
        public Bitmap DockPaneActive_Option { get { return B; } }
        public Bitmap DockPaneHover_Close { get { return B; } }
        public Bitmap DockPaneHover_List { get { return B; } }
        public Bitmap DockPaneHover_Dock { get { return B; } }
        public Bitmap DockPaneActiveHover_AutoHide { get { return B; } }
        public Bitmap DockPaneHover_Option { get { return B; } }
        public Bitmap DockPaneHover_OptionOverflow { get { return B; } }
        public Bitmap DockPanePress_Close { get { return B; } }
        public Bitmap DockPanePress_List { get { return B; } }
        public Bitmap DockPanePress_Dock { get { return B; } }
        public Bitmap DockPanePress_AutoHide { get { return B; } }
        public Bitmap DockPanePress_Option { get { return B; } }
        public Bitmap DockPanePress_OptionOverflow { get { return B; } }
        public Bitmap DockPaneActiveHover_Close { get { return B; } }
        public Bitmap DockPaneActiveHover_Dock { get { return B; } }
        public Bitmap DockPaneActiveHover_Option { get { return B; } }
        public Image TabActive_Close { get { return B; } }
        public Image TabInactive_Close { get { return B; } }
        public Image TabLostFocus_Close { get { return B; } }
        public Image TabHoverActive_Close { get { return B; } }
        public Image TabHoverInactive_Close { get { return B; } }
        public Image TabHoverLostFocus_Close { get { return B; } }
        public Image TabPressActive_Close { get { return B; } }
        public Image TabPressInactive_Close { get { return B; } }
        public Image TabPressLostFocus_Close { get { return B; } }
    }
}

// Stand-in for the chart library's time-share control (HolyskyChart.TimeChartControl and its parameter classes), drawn with plain GDI+: the maker's library can't be had.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HolyskyChart
{
    /// <summary>分时图颜色表</summary>
    public class TimeControlColorTable
    {
        /// <summary>背景色</summary>
        public Color BackColor { get; set; } = Color.Black;
        /// <summary>边框色</summary>
        public Color BorderColor { get; set; } = Color.FromArgb(176, 0, 0);
        /// <summary>十字线颜色</summary>
        public Color CrossLineColor { get; set; } = Color.Silver;
        /// <summary>十字线提示背景色</summary>
        public Color CrossTipBackColor { get; set; } = Color.Navy;
        /// <summary>下跌色</summary>
        public Color DownColor { get; set; } = Color.FromArgb(0, 230, 0);
        /// <summary>均价线颜色</summary>
        public Color TimeAvgLineColor { get; set; } = Color.Yellow;
        /// <summary>价格线颜色</summary>
        public Color TimeLineColor { get; set; } = Color.White;
        /// <summary>成交量颜色</summary>
        public Color TimeVolumnLineColor { get; set; } = Color.FromArgb(192, 192, 0);
        /// <summary>标题及刻度文字颜色</summary>
        public Color TitleColor { get; set; } = Color.Silver;
        /// <summary>上涨色</summary>
        public Color UpColor { get; set; } = Color.FromArgb(255, 50, 50);
        /// <summary>边框宽度</summary>
        public float BorderWidth { get; set; } = 1F;
        /// <summary>十字线宽度</summary>
        public float CrossLineWidth { get; set; } = 1F;
        /// <summary>刻度字号</summary>
        public float ScaleTextFontSize { get; set; } = 8F;
        /// <summary>提示文字字号</summary>
        public float TipTextFontSize { get; set; } = 8F;
        /// <summary>提示标题字号</summary>
        public float TipTitleFontSize { get; set; } = 10F;
        /// <summary>标题字号</summary>
        public float Title_FontSize { get; set; } = 9F;
    }

    /// <summary>分时图基本参数</summary>
    public class TimeControlBaseParam
    {
        /// <summary>绘图区边距</summary>
        public Padding ChartPadding { get; set; }
        /// <summary>是否显示提示及十字线</summary>
        public bool IsShowTipAndCross { get; set; }
        /// <summary>是否显示成交量图</summary>
        public bool IsShowVolumnChart { get; set; } = true;
        /// <summary>是否画下边框</summary>
        public bool ShowBottomLine { get; set; }
        /// <summary>是否画左边框</summary>
        public bool ShowLeftLine { get; set; }
        /// <summary>是否画右边框</summary>
        public bool ShowRightLine { get; set; }
        /// <summary>是否画上边框</summary>
        public bool ShowTopLine { get; set; }
        /// <summary>价格网格行的最小高度</summary>
        public int RowMinHeight { get; set; } = 18;
        /// <summary>每个交易时段的时间分格数</summary>
        public int TimesLiceCount { get; set; } = 8;
        /// <summary>交易时段</summary>
        public TimeSections TimeSections { get; set; } = new TimeSections();
        /// <summary>颜色表</summary>
        public TimeControlColorTable TimeControlColorTable { get; set; } = new TimeControlColorTable();
    }

    /// <summary>
    /// 分时走势图:价格线、均价线、成交量,横轴按交易时段排列,纵轴以参考价居中
    /// </summary>
    public class TimeChartControl : Control
    {
        private DataSourceProvider m_oDataSourceProvider = new DataSourceProvider();
        private TimeControlBaseParam m_oBaseParam = new TimeControlBaseParam();

        /// <summary>构造函数</summary>
        public TimeChartControl()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;
            this.Format = "f0";
            this.SymbolInfo = new SymbolInfo();
        }

        /// <summary>数据源</summary>
        public DataSourceProvider DataSourceProvider
        {
            get { return m_oDataSourceProvider; }
            set { m_oDataSourceProvider = value ?? new DataSourceProvider(); }
        }

        /// <summary>基本参数</summary>
        public TimeControlBaseParam TimeControlBaseParams
        {
            get { return m_oBaseParam; }
            set { m_oBaseParam = value ?? new TimeControlBaseParam(); }
        }

        /// <summary>价格格式</summary>
        public string Format { get; set; }
        /// <summary>是否已可绘制(收到数据或调用 Render 后)</summary>
        public bool IsRender { get; set; }
        /// <summary>未绘制时是否显示等待信息</summary>
        public bool IsShowWaitInfo { get; set; }
        /// <summary>商品</summary>
        public SymbolInfo SymbolInfo { get; set; }

        /// <summary>初始化商品、边距与参考价(清空最高最低价)</summary>
        public void InitParam(SymbolInfo symbol, Padding padding, decimal referencePrice)
        {
            this.SymbolInfo = symbol;
            this.Format = "f" + Math.Max(0, symbol.m_iPriceDigits);
            this.m_oBaseParam.ChartPadding = padding;
            this.m_oDataSourceProvider.YesterdayClose = referencePrice;
            this.m_oDataSourceProvider.HighPrice = decimal.MinValue;
            this.m_oDataSourceProvider.LowPrice = decimal.MaxValue;
            this.IsRender = false;
            this.Invalidate();
        }

        /// <summary>加入分时点(每分钟合并为一个点)并重绘</summary>
        public void AddQuotes(List<DataPakcet> points)
        {
            if (points != null)
            {
                foreach (DataPakcet point in points)
                {
                    m_oDataSourceProvider.AddPoint(point);
                }
            }
            this.IsRender = true;
            this.Invalidate();
        }

        /// <summary>无数据时绘制(只有时间轴)</summary>
        public void Render()
        {
            this.IsRender = true;
            this.Invalidate();
        }

        /// <summary>绘制</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            TimeControlColorTable colors = m_oBaseParam.TimeControlColorTable ?? new TimeControlColorTable();
            Graphics g = e.Graphics;
            g.Clear(colors.BackColor);
            Padding pad = m_oBaseParam.ChartPadding;
            Rectangle plot = new Rectangle(pad.Left, pad.Top, this.Width - pad.Horizontal, this.Height - pad.Vertical);
            if (plot.Width < 20 || plot.Height < 20)
            {
                return;
            }
            using (Font scaleFont = new Font(FontFamily.GenericSansSerif, colors.ScaleTextFontSize))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, colors.Title_FontSize))
            using (Pen border = new Pen(colors.BorderColor, colors.BorderWidth))
            {
                if (!IsRender)
                {
                    if (IsShowWaitInfo)
                    {
                        TextRenderer.DrawText(g, "正在加载数据...", titleFont, plot, colors.TitleColor,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                    return;
                }
                List<DataPakcet> points = m_oDataSourceProvider.GetSortedPoints();
                TimeSections sections = m_oBaseParam.TimeSections ?? new TimeSections();
                int volHeight = m_oBaseParam.IsShowVolumnChart ? plot.Height * 3 / 10 : 0;
                Rectangle price = new Rectangle(plot.Left, plot.Top, plot.Width, plot.Height - volHeight);
                Rectangle volume = new Rectangle(plot.Left, price.Bottom, plot.Width, volHeight);

                // 纵轴:以参考价居中,上下取最大偏离
                double reference = (double)m_oDataSourceProvider.YesterdayClose;
                if (reference <= 0 && points.Count > 0)
                {
                    reference = points[0].c;
                }
                double range = 0;
                if (m_oDataSourceProvider.HighPrice != decimal.MinValue)
                {
                    range = Math.Max(Math.Abs((double)m_oDataSourceProvider.HighPrice - reference),
                        Math.Abs((double)m_oDataSourceProvider.LowPrice - reference));
                }
                if (range <= 0)
                {
                    range = reference > 0 ? reference * 0.01 : 1;
                }
                double top = reference + range * 1.05, bottom = reference - range * 1.05;
                Func<double, float> priceY = p => (float)(price.Top + (top - p) / (top - bottom) * price.Height);

                // 价格网格
                int rows = Math.Max(2, price.Height / Math.Max(1, m_oBaseParam.RowMinHeight));
                rows -= rows % 2;
                using (Pen grid = new Pen(Color.FromArgb(90, colors.BorderColor)) { DashStyle = DashStyle.Dot })
                {
                    for (int i = 0; i <= rows; i++)
                    {
                        float y = price.Top + (float)price.Height * i / rows;
                        double p = top - (top - bottom) * i / rows;
                        g.DrawLine(grid, price.Left, y, price.Right, y);
                        Color c = p > reference + 1e-9 ? colors.UpColor : (p < reference - 1e-9 ? colors.DownColor : colors.TitleColor);
                        string text = p.ToString(Format);
                        SizeF size = g.MeasureString(text, scaleFont);
                        using (Brush brush = new SolidBrush(c))
                        {
                            g.DrawString(text, scaleFont, brush, price.Left - size.Width - 2, y - size.Height / 2);
                            if (reference > 0)
                            {
                                g.DrawString(((p - reference) / reference * 100).ToString("f2") + "%", scaleFont, brush, price.Right + 2, y - size.Height / 2);
                            }
                        }
                    }

                    // 时间轴:每个交易时段分 TimesLiceCount 格
                    double total = sections.TotalMinutes;
                    if (total > 0)
                    {
                        int slices = Math.Max(1, m_oBaseParam.TimesLiceCount);
                        double before = 0;
                        using (Brush brush = new SolidBrush(colors.TitleColor))
                        {
                            for (int s = 0; s < sections.Count; s++)
                            {
                                TimeSection section = sections[s];
                                for (int i = 0; i <= slices; i++)
                                {
                                    double m = before + section.Minutes * i / slices;
                                    float x = (float)(plot.Left + m / total * plot.Width);
                                    g.DrawLine(i == 0 && s > 0 ? border : grid, x, plot.Top, x, plot.Bottom);
                                    if (i < slices || s == sections.Count - 1)
                                    {
                                        string label = section.StartTime.AddMinutes(section.Minutes * i / slices).ToString("HH:mm");
                                        SizeF size = g.MeasureString(label, scaleFont);
                                        float lx = Math.Min(Math.Max(x - size.Width / 2, plot.Left), plot.Right - size.Width);
                                        g.DrawString(label, scaleFont, brush, lx, plot.Bottom + 2);
                                    }
                                }
                                before += section.Minutes;
                            }
                        }
                        DrawLines(g, colors, points, sections, total, plot, volume, priceY);
                    }
                }
                g.DrawLine(border, price.Left, price.Bottom, price.Right, price.Bottom);
                if (m_oBaseParam.ShowTopLine) g.DrawLine(border, plot.Left, plot.Top, plot.Right, plot.Top);
                if (m_oBaseParam.ShowBottomLine) g.DrawLine(border, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                if (m_oBaseParam.ShowLeftLine) g.DrawLine(border, plot.Left, plot.Top, plot.Left, plot.Bottom);
                if (m_oBaseParam.ShowRightLine) g.DrawLine(border, plot.Right, plot.Top, plot.Right, plot.Bottom);

                // 标题:名称 最新价 涨跌幅
                string title = SymbolInfo == null ? string.Empty : SymbolInfo.m_szSymbolName;
                if (points.Count > 0)
                {
                    double last = points[points.Count - 1].c;
                    title += "  " + last.ToString(Format);
                    if (reference > 0)
                    {
                        title += "  " + ((last - reference) / reference * 100).ToString("f2") + "%";
                    }
                }
                using (Brush brush = new SolidBrush(colors.TitleColor))
                {
                    g.DrawString(title, titleFont, brush, plot.Left, Math.Max(0, plot.Top - titleFont.Height - 2));
                }
            }
        }

        /// <summary>画价格线、均价线与成交量</summary>
        private void DrawLines(Graphics g, TimeControlColorTable colors, List<DataPakcet> points, TimeSections sections,
            double total, Rectangle plot, Rectangle volume, Func<double, float> priceY)
        {
            List<PointF> line = new List<PointF>();
            List<PointF> avg = new List<PointF>();
            double sumPV = 0, sumV = 0, sumC = 0, maxV = 0;
            foreach (DataPakcet p in points)
            {
                maxV = Math.Max(maxV, p.v);
            }
            using (Pen volPen = new Pen(colors.TimeVolumnLineColor))
            {
                for (int i = 0; i < points.Count; i++)
                {
                    DataPakcet p = points[i];
                    double minutes;
                    sumPV += p.c * p.v;
                    sumV += p.v;
                    sumC += p.c;
                    if (!sections.ValidateTimeInTimeSection(DateTime.FromOADate(p.qt), out minutes))
                    {
                        continue;
                    }
                    float x = (float)(plot.Left + minutes / total * plot.Width);
                    line.Add(new PointF(x, priceY(p.c)));
                    avg.Add(new PointF(x, priceY(sumV > 0 ? sumPV / sumV : sumC / (i + 1))));
                    if (volume.Height > 0 && maxV > 0 && p.v > 0)
                    {
                        g.DrawLine(volPen, x, volume.Bottom, x, (float)(volume.Bottom - p.v / maxV * (volume.Height - 4)));
                    }
                }
            }
            if (line.Count > 1)
            {
                using (Pen pen = new Pen(colors.TimeLineColor))
                {
                    g.DrawLines(pen, line.ToArray());
                }
                using (Pen pen = new Pen(colors.TimeAvgLineColor))
                {
                    g.DrawLines(pen, avg.ToArray());
                }
            }
            else if (line.Count == 1)
            {
                using (Brush brush = new SolidBrush(colors.TimeLineColor))
                {
                    g.FillEllipse(brush, line[0].X - 2, line[0].Y - 2, 4, 4);
                }
            }
        }
    }
}

// Stand-in for the chart library's K-line control (HolyskyChart.HolyskyChart), drawn with plain GDI+: the maker's library can't be had.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StockChart.Comm;
using StockChart.Data;
using StockChart.DataSource;
using StockChart.Finance;

namespace HolyskyChart
{
    /// <summary>
    /// K线图控件:周期按钮、分时/K线切换、蜡烛图或美国线、成交量;数据取自 HolyskyDataManagers
    /// </summary>
    public class HolyskyChart : Control
    {
        /// <summary>周期切换事件委托</summary>
        public delegate void DataCycleChangedEventHandler(object sender, enKQuoteDataType type, DataCycle cycle);
        /// <summary>视图改变事件委托</summary>
        public delegate void ViewChangedEventHandler(object sender, ViewChangedArgs e);

        /// <summary>用户切换了周期</summary>
        public event DataCycleChangedEventHandler DataCycleChanged;
        /// <summary>滚动或缩放了K线</summary>
        public event ViewChangedEventHandler ViewChanged;
        /// <summary>分时按钮被点击(TopPanel 已显示)</summary>
        public event EventHandler ShowTimeChartEvent;
        /// <summary>K线按钮被点击</summary>
        public event EventHandler<DataCycleEventArgs> ShowKChartEvent;

        /// <summary>第一次完整绘制前为 true</summary>
        public bool m_bIsFirstUpdate = true;

        private readonly FlowLayoutPanel m_pTool = new FlowLayoutPanel();
        private readonly KLinePanel m_pKLine;
        private readonly Panel m_pTop = new Panel();
        private readonly Button m_btnLineStyle = new Button();
        private readonly List<Button> m_lstCycleButton = new List<Button>();

        private SymbolInfo m_oSymbolInfo = new SymbolInfo();
        private HolyskyDataManagers m_oManagers;
        private DataCycle m_oDataCycle = DataCycle.Parse("MINUTE30");
        private int m_iStockBarsCount = 100;
        /// <summary>右侧隐藏(比最新更晚)的K线根数,0 为跟随最新</summary>
        private int m_iRightOffset = 0;
        /// <summary>蜡烛图(否则为美国线)</summary>
        private bool m_bCandle = true;
        /// <summary>首次请求失败</summary>
        private bool m_bFailure = false;
        /// <summary>拖动起点</summary>
        private int m_iDragX = -1;

        private static readonly Color s_UpColor = Color.FromArgb(255, 50, 50);
        private static readonly Color s_DownColor = Color.FromArgb(0, 230, 0);
        private static readonly Color s_BorderColor = Color.FromArgb(176, 0, 0);

        /// <summary>构造函数</summary>
        public HolyskyChart()
        {
            this.BackColor = Color.Black;
            m_pKLine = new KLinePanel(this);

            m_pTool.Dock = DockStyle.Top;
            m_pTool.Height = 24;
            m_pTool.BackColor = Color.Black;
            m_pTool.WrapContents = false;
            foreach (enKQuoteDataType type in Enum.GetValues(typeof(enKQuoteDataType)))
            {
                DataCycle cycle = new DataCycle(type);
                Button button = CreateButton(cycle.Text);
                button.Tag = cycle;
                button.Click += CycleButton_Click;
                m_lstCycleButton.Add(button);
            }
            CreateButton("分时").Click += delegate { ShowTimeChart(); };
            CreateButton("K线").Click += delegate { ShowKChart(); };
            m_btnLineStyle.Text = "线";
            StyleButton(m_btnLineStyle);
            m_btnLineStyle.Click += delegate { m_bCandle = !m_bCandle; m_pKLine.Invalidate(); };
            m_pTool.Controls.Add(m_btnLineStyle);

            m_pTop.Dock = DockStyle.Fill;
            m_pTop.BackColor = Color.Black;
            m_pTop.Visible = false;
            m_pKLine.Dock = DockStyle.Fill;

            this.Controls.Add(m_pKLine);
            this.Controls.Add(m_pTop);
            this.Controls.Add(m_pTool);
            MarkCycleButton();
        }

        private Button CreateButton(string text)
        {
            Button button = new Button();
            button.Text = text;
            StyleButton(button);
            m_pTool.Controls.Add(button);
            return button;
        }

        private static void StyleButton(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = s_BorderColor;
            button.BackColor = Color.Black;
            button.ForeColor = Color.Silver;
            button.AutoSize = true;
            button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            button.Margin = new Padding(1);
            button.Height = 22;
        }

        /// <summary>K线数据管理器集合</summary>
        public HolyskyDataManagers HolyskyDataManagers
        {
            get { return m_oManagers; }
            set { m_oManagers = value; }
        }

        /// <summary>一屏显示的K线根数</summary>
        public int StockBarsCount
        {
            get { return m_iStockBarsCount; }
            set { m_iStockBarsCount = Math.Max(10, value); m_pKLine.Invalidate(); }
        }

        /// <summary>分时图容器(点击分时按钮时显示)</summary>
        public Panel TopPanel
        {
            get { return m_pTop; }
        }

        /// <summary>当前商品</summary>
        public SymbolInfo CurSymbolInfo
        {
            get { return m_oSymbolInfo; }
        }

        /// <summary>当前周期</summary>
        public enKQuoteDataType CurDataCycle
        {
            get { return m_oDataCycle.KQuoteDataType; }
        }

        /// <summary>初始化商品及数据</summary>
        public void InitChart(SymbolInfo symbol, HolyskyDataManagers managers)
        {
            m_oSymbolInfo = symbol ?? new SymbolInfo();
            m_oManagers = managers;
            if (managers != null && managers.DataCycle != null)
            {
                m_oDataCycle = managers.DataCycle;
            }
            m_iRightOffset = 0;
            m_bFailure = false;
            m_bIsFirstUpdate = true;
            MarkCycleButton();
            m_pKLine.Invalidate();
        }

        /// <summary>设置线型按钮的图片</summary>
        public void SetChartLineColorBackImage(Icon icon)
        {
            if (icon != null)
            {
                m_btnLineStyle.Image = icon.ToBitmap();
                m_btnLineStyle.Text = string.Empty;
            }
        }

        /// <summary>按数据管理器的当前周期重绘</summary>
        public void UpdateChartData(HolyskyDataManagers managers)
        {
            m_oManagers = managers;
            if (managers != null && managers.DataCycle != null && managers.DataCycle.KQuoteDataType != m_oDataCycle.KQuoteDataType)
            {
                m_oDataCycle = managers.DataCycle;
                m_iRightOffset = 0;
                MarkCycleButton();
            }
            if (managers != null && managers.CurrentDataManager.Count > 0)
            {
                m_bFailure = false;
                m_bIsFirstUpdate = false;
            }
            m_pKLine.Invalidate();
        }

        /// <summary>首次请求数据失败</summary>
        public void UpdateChartData_failure()
        {
            m_bFailure = true;
            m_pKLine.Invalidate();
        }

        /// <summary>实时报价已合并到数据管理器后重绘(可在任意线程调用)</summary>
        public void UpdateChartByLiveQuote(List<TQuote> quotes)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new MethodInvoker(m_pKLine.Invalidate));
            }
        }

        private void CycleButton_Click(object sender, EventArgs e)
        {
            DataCycle cycle = (DataCycle)((Button)sender).Tag;
            ShowKChart();
            if (cycle.KQuoteDataType == m_oDataCycle.KQuoteDataType)
            {
                return;
            }
            m_oDataCycle = cycle;
            m_iRightOffset = 0;
            MarkCycleButton();
            if (DataCycleChanged != null)
            {
                DataCycleChanged(this, cycle.KQuoteDataType, cycle);
            }
            m_pKLine.Invalidate();
        }

        private void MarkCycleButton()
        {
            foreach (Button button in m_lstCycleButton)
            {
                button.ForeColor = ((DataCycle)button.Tag).KQuoteDataType == m_oDataCycle.KQuoteDataType ? Color.Yellow : Color.Silver;
            }
        }

        private void ShowTimeChart()
        {
            m_pTop.Visible = true;
            m_pTop.BringToFront();
            m_pKLine.Visible = false;
            if (ShowTimeChartEvent != null)
            {
                ShowTimeChartEvent(this, EventArgs.Empty);
            }
        }

        private void ShowKChart()
        {
            if (!m_pTop.Visible)
            {
                return;
            }
            m_pTop.Visible = false;
            m_pKLine.Visible = true;
            if (ShowKChartEvent != null)
            {
                ShowKChartEvent(this, new DataCycleEventArgs(m_oDataCycle));
            }
        }

        private KQuote[] GetBars()
        {
            HolyskyDataManager manager = m_oManagers == null ? null : m_oManagers[m_oDataCycle.KQuoteDataType];
            return manager == null ? new KQuote[0] : manager.GetKQuotes();
        }

        /// <summary>滚动(正数向更早)并通知视图改变</summary>
        private void Scroll(int bars)
        {
            int total = GetBars().Length;
            int offset = Math.Max(0, Math.Min(m_iRightOffset + bars, total - m_iStockBarsCount));
            if (offset == m_iRightOffset)
            {
                if (bars > 0)
                {
                    RaiseViewChanged(total);
                }
                return;
            }
            m_iRightOffset = offset;
            m_pKLine.Invalidate();
            RaiseViewChanged(total);
        }

        private void Zoom(bool zoomIn)
        {
            StockBarsCount = zoomIn ? Math.Max(20, m_iStockBarsCount * 2 / 3) : Math.Min(600, m_iStockBarsCount * 3 / 2);
            RaiseViewChanged(GetBars().Length);
        }

        private void RaiseViewChanged(int total)
        {
            if (ViewChanged != null)
            {
                ViewChanged(this, new ViewChangedArgs(Math.Max(0, total - m_iRightOffset - m_iStockBarsCount)));
            }
        }

        /// <summary>画K线区</summary>
        private void PaintKLine(Graphics g, Rectangle r)
        {
            g.Clear(Color.Black);
            KQuote[] bars = GetBars();
            string format = "f" + Math.Max(0, m_oSymbolInfo.m_iPriceDigits);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8F))
            using (Pen border = new Pen(s_BorderColor))
            using (Brush text = new SolidBrush(Color.Silver))
            {
                const int axisWidth = 64, titleHeight = 18, dateHeight = 16;
                Rectangle plot = new Rectangle(r.Left + 2, r.Top + titleHeight, r.Width - axisWidth - 4, r.Height - titleHeight - dateHeight);
                if (plot.Width < 20 || plot.Height < 40)
                {
                    return;
                }
                int volHeight = plot.Height / 4;
                Rectangle price = new Rectangle(plot.Left, plot.Top, plot.Width, plot.Height - volHeight - 4);
                Rectangle volume = new Rectangle(plot.Left, plot.Bottom - volHeight, plot.Width, volHeight);
                g.DrawRectangle(border, price);
                g.DrawRectangle(border, volume);

                string title = m_oSymbolInfo.m_szSymbolName + "  " + m_oDataCycle.Text;
                if (bars.Length == 0)
                {
                    g.DrawString(title, font, text, r.Left + 2, r.Top + 2);
                    TextRenderer.DrawText(g, m_bFailure ? "数据加载失败" : "正在加载数据...", font, price, Color.Silver,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    return;
                }

                int visible = m_iStockBarsCount;
                int end = Math.Max(0, bars.Length - m_iRightOffset);
                int start = Math.Max(0, end - visible);
                KQuote lastBar = bars[end - 1];
                title += string.Format("  {0}  开:{1} 高:{2} 低:{3} 收:{4} 量:{5}", lastBar.qt,
                    lastBar.o.ToString(format), lastBar.h.ToString(format), lastBar.l.ToString(format), lastBar.c.ToString(format), lastBar.v);
                g.DrawString(title, font, text, r.Left + 2, r.Top + 2);

                double high = double.MinValue, low = double.MaxValue, maxVol = 0;
                for (int i = start; i < end; i++)
                {
                    high = Math.Max(high, bars[i].h);
                    low = Math.Min(low, bars[i].l);
                    maxVol = Math.Max(maxVol, bars[i].v);
                }
                if (high - low <= 0)
                {
                    high += Math.Max(1, Math.Abs(high) * 0.01);
                    low -= Math.Max(1, Math.Abs(low) * 0.01);
                }
                double pad = (high - low) * 0.05;
                high += pad;
                low -= pad;
                Func<double, float> y = p => (float)(price.Top + (high - p) / (high - low) * price.Height);

                // 价格刻度
                using (Pen grid = new Pen(Color.FromArgb(90, s_BorderColor)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                {
                    for (int i = 1; i < 5; i++)
                    {
                        double p = high - (high - low) * i / 5;
                        float py = y(p);
                        g.DrawLine(grid, price.Left, py, price.Right, py);
                        g.DrawString(p.ToString(format), font, text, price.Right + 2, py - 6);
                    }
                }

                float step = (float)price.Width / visible;
                float body = Math.Max(1, step * 0.7f);
                float lastLabel = float.MinValue;
                using (Pen up = new Pen(s_UpColor))
                using (Pen down = new Pen(s_DownColor))
                using (Brush upBrush = new SolidBrush(s_UpColor))
                using (Brush downBrush = new SolidBrush(s_DownColor))
                {
                    for (int i = start; i < end; i++)
                    {
                        KQuote k = bars[i];
                        bool rise = k.c >= k.o;
                        Pen pen = rise ? up : down;
                        float x = price.Left + step * (i - start) + step / 2;
                        g.DrawLine(pen, x, y(k.h), x, y(k.l));
                        if (m_bCandle)
                        {
                            float top = y(Math.Max(k.o, k.c)), bottom = y(Math.Min(k.o, k.c));
                            RectangleF rect = new RectangleF(x - body / 2, top, body, Math.Max(1, bottom - top));
                            if (rise)
                            {
                                g.FillRectangle(Brushes.Black, rect);
                                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                            }
                            else
                            {
                                g.FillRectangle(downBrush, rect);
                            }
                        }
                        else
                        {
                            g.DrawLine(pen, x - body / 2, y(k.o), x, y(k.o));
                            g.DrawLine(pen, x, y(k.c), x + body / 2, y(k.c));
                        }
                        if (maxVol > 0 && k.v > 0)
                        {
                            float vh = (float)(k.v / maxVol * (volume.Height - 2));
                            g.FillRectangle(rise ? upBrush : downBrush, x - body / 2, volume.Bottom - vh, body, vh);
                        }
                        if (x - lastLabel > 110)
                        {
                            DateTime t;
                            if (DataCycle.TryParseTime(k.qt, out t))
                            {
                                string label = m_oDataCycle.KQuoteDataType >= enKQuoteDataType.DAY ? t.ToString("yyyy-MM-dd") : t.ToString("MM-dd HH:mm");
                                g.DrawString(label, font, text, x, plot.Bottom + 2);
                                lastLabel = x;
                            }
                        }
                    }
                }
                g.DrawString(maxVol.ToString("f0"), font, text, volume.Right + 2, volume.Top);
            }
        }

        /// <summary>K线绘图区</summary>
        private class KLinePanel : Control
        {
            private readonly HolyskyChart m_oOwner;

            public KLinePanel(HolyskyChart owner)
            {
                m_oOwner = owner;
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
                this.BackColor = Color.Black;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                m_oOwner.PaintKLine(e.Graphics, this.ClientRectangle);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                switch (e.KeyCode)
                {
                    case Keys.Left: m_oOwner.Scroll(Math.Max(1, m_oOwner.m_iStockBarsCount / 10)); break;
                    case Keys.Right: m_oOwner.Scroll(-Math.Max(1, m_oOwner.m_iStockBarsCount / 10)); break;
                    case Keys.Up: m_oOwner.Zoom(true); break;
                    case Keys.Down: m_oOwner.Zoom(false); break;
                }
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                base.OnMouseWheel(e);
                m_oOwner.Scroll(e.Delta > 0 ? Math.Max(1, m_oOwner.m_iStockBarsCount / 10) : -Math.Max(1, m_oOwner.m_iStockBarsCount / 10));
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                this.Focus();
                m_oOwner.m_iDragX = e.X;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (m_oOwner.m_iDragX < 0 || e.Button != MouseButtons.Left)
                {
                    return;
                }
                float step = Math.Max(1f, (float)(this.Width - 70) / m_oOwner.m_iStockBarsCount);
                int bars = (int)((e.X - m_oOwner.m_iDragX) / step);
                if (bars != 0)
                {
                    m_oOwner.m_iDragX = e.X;
                    m_oOwner.Scroll(bars);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                m_oOwner.m_iDragX = -1;
            }
        }
    }
}

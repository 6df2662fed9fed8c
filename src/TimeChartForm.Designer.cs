using DockForm = WeifenLuo.WinFormsUI.Docking;
namespace MemberClient
{
    partial class TimeChartForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_oMessageClient.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            HolyskyChart.DataSourceProvider dataSourceProvider1 = new HolyskyChart.DataSourceProvider();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeChartForm));
            HolyskyChart.SymbolInfo symbolInfo1 = new HolyskyChart.SymbolInfo();
            HolyskyChart.TimeControlBaseParam timeControlBaseParam1 = new HolyskyChart.TimeControlBaseParam();
            HolyskyChart.TimeControlColorTable timeControlColorTable1 = new HolyskyChart.TimeControlColorTable();
            this.timer_getdata = new System.Windows.Forms.Timer(this.components);
            this.timeChart = new HolyskyChart.TimeChartControl();
            this.SuspendLayout();
            // 
            // timer_getdata
            // 
            this.timer_getdata.Tick += new System.EventHandler(this.timer_getdata_Tick);
            // 
            // timeChart
            // 
            this.timeChart.BackColor = System.Drawing.Color.Black;
            dataSourceProvider1.DataSouce = ((System.Collections.Hashtable)(resources.GetObject("dataSourceProvider1.DataSouce")));
            dataSourceProvider1.HighPrice = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            dataSourceProvider1.LowPrice = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            dataSourceProvider1.YesterdayClose = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.timeChart.DataSourceProvider = dataSourceProvider1;
            this.timeChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeChart.Format = "f0";
            this.timeChart.IsRender = false;
            this.timeChart.IsShowWaitInfo = false;
            this.timeChart.Location = new System.Drawing.Point(0, 0);
            this.timeChart.Name = "timeChart";
            this.timeChart.Size = new System.Drawing.Size(699, 388);
            this.timeChart.SymbolInfo = symbolInfo1;
            this.timeChart.TabIndex = 0;
            timeControlBaseParam1.ChartPadding = new System.Windows.Forms.Padding(0);
            timeControlBaseParam1.IsShowTipAndCross = false;
            timeControlBaseParam1.IsShowVolumnChart = true;
            timeControlBaseParam1.RowMinHeight = 18;
            timeControlBaseParam1.ShowBottomLine = false;
            timeControlBaseParam1.ShowLeftLine = false;
            timeControlBaseParam1.ShowRightLine = false;
            timeControlBaseParam1.ShowTopLine = false;
            timeControlColorTable1.BackColor = System.Drawing.Color.Black;
            timeControlColorTable1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            timeControlColorTable1.BorderWidth = 1F;
            timeControlColorTable1.CrossLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            timeControlColorTable1.CrossLineWidth = 1F;
            timeControlColorTable1.CrossTipBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            timeControlColorTable1.DownColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(0)))));
            timeControlColorTable1.ScaleTextFontSize = 8F;
            timeControlColorTable1.TimeAvgLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            timeControlColorTable1.TimeLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            timeControlColorTable1.TimeVolumnLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            timeControlColorTable1.TipTextFontSize = 8F;
            timeControlColorTable1.TipTitleFontSize = 10F;
            timeControlColorTable1.Title_FontSize = 9F;
            timeControlColorTable1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            timeControlColorTable1.UpColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            timeControlBaseParam1.TimeControlColorTable = timeControlColorTable1;
            timeControlBaseParam1.TimesLiceCount = 8;
            this.timeChart.TimeControlBaseParams = timeControlBaseParam1;
            // 
            // TimeChartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(699, 388);
            this.Controls.Add(this.timeChart);
            this.DockAreas = ((DockForm.DockAreas)(((((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight) 
            | DockForm.DockAreas.DockTop) 
            | DockForm.DockAreas.DockBottom) 
            | DockForm.DockAreas.Document)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TimeChartForm";
            this.ShowInTaskbar = false;
            this.TabText = "分时图";
            this.Text = "分时图";
            this.ResumeLayout(false);

        }

        #endregion

        //走势图
        private HolyskyChart.TimeChartControl timeChart;
        private System.Windows.Forms.Timer timer_getdata;

    }
}

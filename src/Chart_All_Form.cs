/*
 * Lays out one contract's chart view: a ChartForm fills the left panel, and a ChartContractForm
 * sits in a fixed 208-pixel right panel behind a 1-pixel splitter. The constructor only stores the
 * contract. OnLoad posts ShowCharts to the message queue, so the child forms are created and
 * embedded as borderless, non-top-level controls after the docking layout has sized the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using StockChart.DataSource;
using HolyskyChart;
using StockChart.Finance;

namespace MemberClient
{
    public class Chart_All_Form : DockContent ,IFormSetting 
    { 

        ContractInfo _ContractInfo;//合约信息
        public ContractInfo ContractInfo
        {
            get
            {
                return _ContractInfo;
            }
            set
            {

                _ContractInfo = value;
            }
        }

        /// <summary>左侧K线图表窗体</summary>
        private ChartForm ofrm_left;
        /// <summary>右侧合约信息窗体</summary>
        private ChartContractForm ofrm_right;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel p_chart_right;
        private System.Windows.Forms.Splitter spl_lr;
        private System.Windows.Forms.Panel p_chart_left;

        /// <summary>
        /// The contract is stored here, but the child forms are built only after OnLoad.
        /// </summary>
        public Chart_All_Form(ContractInfo info)
        {
            InitializeComponent();
            _ContractInfo = info;
            this.SetFormStyle();
            this.SetLanguage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.TabText = this.ContractInfo.m_szName;
            // 停靠面板此时尚未给出窗体大小(左侧填充区宽为 0):Mono 下宽为 0 时显示的子窗体之后不再显示,故排到布局之后
            this.BeginInvoke(new MethodInvoker(ShowCharts));

        } 


        /// <summary>设置窗体语言</summary>
        public void SetLanguage()
        {
        }

        /// <summary>设置窗体样式</summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }
  
        /// <summary>
        /// Creates nothing when no contract is set. The contract is assigned to ChartForm before it
        /// is shown, because ChartForm's Load handler reads it to set up its chart and
        /// subscriptions.
        /// </summary>
        private void ShowCharts()
        {
            if(_ContractInfo !=null )
            {
                ofrm_left= new ChartForm();
                ofrm_left.m_oContractInfo = _ContractInfo;
                ofrm_left.TimeLineBtnClicked += new EventHandler<TimeLineEventArgs>(ofrm_left_TimeLineBtnClicked);
                ofrm_left.KLineBtnClicked += new EventHandler<DataCycleEventArgs>(ofrm_left_KLineBtnClicked);
                ShowFromInPanel(this.p_chart_left, ofrm_left); 


                ofrm_right = new ChartContractForm();
                ShowFromInPanel(this.p_chart_right, ofrm_right);
                // The right-hand form receives the contract only after it has been embedded and
                // shown.
                ofrm_right.SwitchChartContractInfo(_ContractInfo);
 
            }
        }

        /// <summary>
        /// Both chart-button handlers are empty, so subscribing to them has no visible effect.
        /// </summary>
        void ofrm_left_KLineBtnClicked(object sender, DataCycleEventArgs e)
        {
        }

        void ofrm_left_TimeLineBtnClicked(object sender, TimeLineEventArgs e)
        {
        }

        /// <summary>
        /// Embeds the form only when the panel is still empty and the form is not null. Repeated
        /// calls therefore never stack forms in the same panel.
        /// </summary>
        private void ShowFromInPanel(Panel  panel,Form  ofrom)
        {
            if (panel.Controls.Count == 0 && ofrom != null)
            {
                ofrom.TopLevel = false;
                ofrom.FormBorderStyle = FormBorderStyle.None;
                ofrom.Dock = DockStyle.Fill;
                panel.Controls.Add(ofrom);
                ofrom.Show();
            }
        }

        /// <summary>清理所有正在使用的资源</summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>窗体控件初始化</summary>
        private void InitializeComponent()
        {
            this.p_chart_right = new System.Windows.Forms.Panel();
            this.spl_lr = new System.Windows.Forms.Splitter();
            this.p_chart_left = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // p_chart_right
            // 
            this.p_chart_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_chart_right.Location = new System.Drawing.Point(823, 0);
            this.p_chart_right.Margin = new System.Windows.Forms.Padding(0);
            this.p_chart_right.Name = "p_chart_right";
            this.p_chart_right.Size = new System.Drawing.Size(208, 474);
            this.p_chart_right.TabIndex = 0;
            // 
            // spl_lr
            // 
            this.spl_lr.BackColor = System.Drawing.Color.FromArgb(176, 0, 0);
            this.spl_lr.Dock = System.Windows.Forms.DockStyle.Right;
            this.spl_lr.Location = new System.Drawing.Point(822, 0);
            this.spl_lr.Margin = new System.Windows.Forms.Padding(0);
            this.spl_lr.MinExtra = 100;
            this.spl_lr.MinSize = 100;
            this.spl_lr.Name = "spl_lr";
            this.spl_lr.Size = new System.Drawing.Size(1, 474);
            this.spl_lr.TabIndex = 1;
            this.spl_lr.TabStop = false;
            // 
            // p_chart_left
            // 
            this.p_chart_left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_chart_left.Location = new System.Drawing.Point(0, 0);
            this.p_chart_left.Margin = new System.Windows.Forms.Padding(0);
            this.p_chart_left.Name = "p_chart_left";
            this.p_chart_left.Size = new System.Drawing.Size(822, 474);
            this.p_chart_left.TabIndex = 2;
            // 
            // Chart_All_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1031, 474);
            this.Controls.Add(this.p_chart_left);
            this.Controls.Add(this.spl_lr);
            this.Controls.Add(this.p_chart_right);
            this.Name = "Chart_All_Form";
            this.TabText = "图表";
            this.Text = "图表";
            this.ResumeLayout(false);
        }
    }
}

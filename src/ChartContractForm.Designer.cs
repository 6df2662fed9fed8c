using MemberClient.Controls;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    partial class ChartContractForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // 嵌在图表窗体中时不经过 FormClosing，随图表窗体释放
            if (disposing && (m_oMessageClient != null))
            {
                m_oMessageClient.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            ChartContractCardColorTable chartContractCardColorTable1 = new ChartContractCardColorTable();
            this.ccc_contractinfo = new ChartContractCard();
            this.SuspendLayout();
            // 
            // ccc_contractinfo
            // 
            this.ccc_contractinfo.BackColor = System.Drawing.Color.Black;
            chartContractCardColorTable1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            chartContractCardColorTable1.BorderWidth = 1F;
            chartContractCardColorTable1.CommonColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            chartContractCardColorTable1.CommonFontSize = 9F;
            chartContractCardColorTable1.DownColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(0)))));
            chartContractCardColorTable1.QquantityColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(138)))));
            chartContractCardColorTable1.RowHeight = 22;
            chartContractCardColorTable1.Title_FontSize = 10F;
            chartContractCardColorTable1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(136)))));
            chartContractCardColorTable1.UpColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ccc_contractinfo.ColorTable = chartContractCardColorTable1;
            this.ccc_contractinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccc_contractinfo.IsShowContractName = true;
            this.ccc_contractinfo.IsShowContractPrice = true;
            this.ccc_contractinfo.IsShowOrderPrice = true;
            this.ccc_contractinfo.IsShowPriceDetatil = true;
            this.ccc_contractinfo.IsShowRightMenu = true;
            this.ccc_contractinfo.Location = new System.Drawing.Point(0, 0);
            this.ccc_contractinfo.Margin = new System.Windows.Forms.Padding(0);
            this.ccc_contractinfo.Name = "ccc_contractinfo";
            this.ccc_contractinfo.Size = new System.Drawing.Size(208, 474);
            this.ccc_contractinfo.TabIndex = 0;
            this.ccc_contractinfo.SubmitOrderEvent += new ChartContractCard.Del_SubmitOrder(this.ccc_contractinfo_SubmitOrderEvent);
            // 
            // ChartContractForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(208, 474);
            this.CloseButton = false;
            this.Controls.Add(this.ccc_contractinfo);
            this.DockAreas = ((DockForm.DockAreas)(((((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight)
            | DockForm.DockAreas.DockTop)
            | DockForm.DockAreas.DockBottom)
            | DockForm.DockAreas.Float)));
            this.HideOnClose = true;
            this.Name = "ChartContractForm";
            this.TabText = "合约信息";
            this.Text = "合约信息";
            this.Load += new System.EventHandler(this.ChartContractForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartContractForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private ChartContractCard ccc_contractinfo;
    }
}

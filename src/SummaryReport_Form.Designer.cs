namespace MemberClient
{
    partial class SummaryReport_Form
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
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_view = new System.Windows.Forms.Panel();
            this.rv_view = new Microsoft.Reporting.WinForms.ReportViewer();
            this.panel_head = new System.Windows.Forms.Panel();
            this.cb_holdorder = new System.Windows.Forms.CheckBox();
            this.cb_closeorder = new System.Windows.Forms.CheckBox();
            this.cb_openorder = new System.Windows.Forms.CheckBox();
            this.cb_order = new System.Windows.Forms.CheckBox();
            this.cb_funds = new System.Windows.Forms.CheckBox();
            this.dtp_endtime = new System.Windows.Forms.DateTimePicker();
            this.dtp_begintime = new System.Windows.Forms.DateTimePicker();
            this.l_endtime = new System.Windows.Forms.Label();
            this.b_search = new System.Windows.Forms.Button();
            this.l_begintime = new System.Windows.Forms.Label();
            this.panel_view.SuspendLayout();
            this.panel_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_view
            // 
            this.panel_view.BackColor = System.Drawing.SystemColors.Window;
            this.panel_view.Controls.Add(this.rv_view);
            this.panel_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_view.Location = new System.Drawing.Point(0, 40);
            this.panel_view.Name = "panel_view";
            this.panel_view.Size = new System.Drawing.Size(834, 522);
            this.panel_view.TabIndex = 8;
            // 
            // rv_view
            // 
            this.rv_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rv_view.LocalReport.ReportEmbeddedResource = "MemberClient.report.SummaryReport.rdlc";
            this.rv_view.Location = new System.Drawing.Point(0, 0);
            this.rv_view.Name = "rv_view";
            this.rv_view.ShowBackButton = false;
            this.rv_view.ShowContextMenu = false;
            this.rv_view.ShowCredentialPrompts = false;
            this.rv_view.ShowDocumentMapButton = false;
            this.rv_view.ShowFindControls = false;
            this.rv_view.ShowParameterPrompts = false;
            this.rv_view.ShowRefreshButton = false;
            this.rv_view.ShowStopButton = false;
            this.rv_view.Size = new System.Drawing.Size(834, 522);
            this.rv_view.TabIndex = 0;
            // 
            // panel_head
            // 
            this.panel_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_head.Controls.Add(this.cb_holdorder);
            this.panel_head.Controls.Add(this.cb_closeorder);
            this.panel_head.Controls.Add(this.cb_openorder);
            this.panel_head.Controls.Add(this.cb_order);
            this.panel_head.Controls.Add(this.cb_funds);
            this.panel_head.Controls.Add(this.dtp_endtime);
            this.panel_head.Controls.Add(this.dtp_begintime);
            this.panel_head.Controls.Add(this.l_endtime);
            this.panel_head.Controls.Add(this.b_search);
            this.panel_head.Controls.Add(this.l_begintime);
            this.panel_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_head.Location = new System.Drawing.Point(0, 0);
            this.panel_head.Name = "panel_head";
            this.panel_head.Size = new System.Drawing.Size(834, 40);
            this.panel_head.TabIndex = 9;
            // 
            // cb_holdorder
            // 
            this.cb_holdorder.AutoSize = true;
            this.cb_holdorder.Checked = true;
            this.cb_holdorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_holdorder.Location = new System.Drawing.Point(548, 10);
            this.cb_holdorder.Name = "cb_holdorder";
            this.cb_holdorder.Size = new System.Drawing.Size(60, 16);
            this.cb_holdorder.TabIndex = 14;
            this.cb_holdorder.Text = "持货单";
            this.cb_holdorder.UseVisualStyleBackColor = true;
            // 
            // cb_closeorder
            // 
            this.cb_closeorder.AutoSize = true;
            this.cb_closeorder.Checked = true;
            this.cb_closeorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_closeorder.Location = new System.Drawing.Point(682, 10);
            this.cb_closeorder.Name = "cb_closeorder";
            this.cb_closeorder.Size = new System.Drawing.Size(60, 16);
            this.cb_closeorder.TabIndex = 13;
            this.cb_closeorder.Text = "调期单";
            this.cb_closeorder.UseVisualStyleBackColor = true;
            // 
            // cb_openorder
            // 
            this.cb_openorder.AutoSize = true;
            this.cb_openorder.Checked = true;
            this.cb_openorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_openorder.Location = new System.Drawing.Point(616, 10);
            this.cb_openorder.Name = "cb_openorder";
            this.cb_openorder.Size = new System.Drawing.Size(60, 16);
            this.cb_openorder.TabIndex = 12;
            this.cb_openorder.Text = "订立单";
            this.cb_openorder.UseVisualStyleBackColor = true;
            // 
            // cb_order
            // 
            this.cb_order.AutoSize = true;
            this.cb_order.Checked = true;
            this.cb_order.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_order.Location = new System.Drawing.Point(482, 10);
            this.cb_order.Name = "cb_order";
            this.cb_order.Size = new System.Drawing.Size(60, 16);
            this.cb_order.TabIndex = 11;
            this.cb_order.Text = "委托单";
            this.cb_order.UseVisualStyleBackColor = true;
            // 
            // cb_funds
            // 
            this.cb_funds.AutoSize = true;
            this.cb_funds.Checked = true;
            this.cb_funds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_funds.Location = new System.Drawing.Point(428, 10);
            this.cb_funds.Name = "cb_funds";
            this.cb_funds.Size = new System.Drawing.Size(48, 16);
            this.cb_funds.TabIndex = 10;
            this.cb_funds.Text = "资金";
            this.cb_funds.UseVisualStyleBackColor = true;
            // 
            // dtp_endtime
            // 
            this.dtp_endtime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_endtime.Location = new System.Drawing.Point(283, 9);
            this.dtp_endtime.Name = "dtp_endtime";
            this.dtp_endtime.Size = new System.Drawing.Size(124, 21);
            this.dtp_endtime.TabIndex = 9;
            // 
            // dtp_begintime
            // 
            this.dtp_begintime.Font = new System.Drawing.Font("宋体", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtp_begintime.Location = new System.Drawing.Point(81, 9);
            this.dtp_begintime.Name = "dtp_begintime";
            this.dtp_begintime.Size = new System.Drawing.Size(124, 21);
            this.dtp_begintime.TabIndex = 8;
            // 
            // l_endtime
            // 
            this.l_endtime.ForeColor = System.Drawing.Color.DimGray;
            this.l_endtime.Location = new System.Drawing.Point(219, 14);
            this.l_endtime.Name = "l_endtime";
            this.l_endtime.Size = new System.Drawing.Size(59, 12);
            this.l_endtime.TabIndex = 6;
            this.l_endtime.Text = "结束日期";
            this.l_endtime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(754, 6);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 27);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // l_begintime
            // 
            this.l_begintime.ForeColor = System.Drawing.Color.DimGray;
            this.l_begintime.Location = new System.Drawing.Point(12, 13);
            this.l_begintime.Name = "l_begintime";
            this.l_begintime.Size = new System.Drawing.Size(64, 12);
            this.l_begintime.TabIndex = 0;
            this.l_begintime.Text = "开始日期";
            this.l_begintime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SummaryReport_Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(834, 562);
            this.Controls.Add(this.panel_view);
            this.Controls.Add(this.panel_head);
            this.KeyPreview = true;
            this.Name = "SummaryReport_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "汇总报表";
            this.Load += new System.EventHandler(this.SummaryReport_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SummaryReport_Form_FormClosing);
            this.panel_view.ResumeLayout(false);
            this.panel_head.ResumeLayout(false);
            this.panel_head.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Microsoft.Reporting.WinForms.ReportViewer rv_view;
        private System.Windows.Forms.Panel panel_view;
        private System.Windows.Forms.Panel panel_head;
        private System.Windows.Forms.Label l_begintime;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.Label l_endtime;
        private System.Windows.Forms.DateTimePicker dtp_begintime;
        private System.Windows.Forms.DateTimePicker dtp_endtime;
        private System.Windows.Forms.CheckBox cb_closeorder;
        private System.Windows.Forms.CheckBox cb_openorder;
        private System.Windows.Forms.CheckBox cb_order;
        private System.Windows.Forms.CheckBox cb_funds;
        private System.Windows.Forms.CheckBox cb_holdorder;
    }
}

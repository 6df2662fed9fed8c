namespace MemberClient
{
    partial class WarehouseReceiptDetailForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rv_view = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rv_view
            // 
            this.rv_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rv_view.LocalReport.ReportEmbeddedResource = "MemberClient.goods.WarehouseReceiptDetailReport.rdlc";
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
            this.rv_view.Size = new System.Drawing.Size(784, 457);
            this.rv_view.TabIndex = 1;
            // 
            // WarehouseReceiptDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 457);
            this.Controls.Add(this.rv_view);
            this.Name = "WarehouseReceiptDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "仓单详情";
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer rv_view;

       

    }
}

namespace MemberClient
{
    partial class MulSelLimitOrderForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.p_tool = new System.Windows.Forms.Panel();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_selectall = new System.Windows.Forms.Button();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_tool.Controls.Add(this.b_cancle);
            this.p_tool.Controls.Add(this.b_selectall);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(530, 30);
            this.p_tool.TabIndex = 10;
            // 
            // b_cancle
            // 
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cancle.Location = new System.Drawing.Point(84, 3);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(100, 24);
            this.b_cancle.TabIndex = 1;
            this.b_cancle.Text = "撤销所选委托";
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_cancle.Click += new System.EventHandler(this.b_cancle_Click);
            // 
            // b_selectall
            // 
            this.b_selectall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_selectall.Location = new System.Drawing.Point(6, 3);
            this.b_selectall.Name = "b_selectall";
            this.b_selectall.Size = new System.Drawing.Size(72, 24);
            this.b_selectall.TabIndex = 0;
            this.b_selectall.Text = "全选";
            this.b_selectall.UseVisualStyleBackColor = true;
            this.b_selectall.Click += new System.EventHandler(this.b_selectall_Click);
            // 
            // view_main
            // 
            this.view_main.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.view_main_CellFormatting);
            this.view_main.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_CellMouseClick);
            this.view_main.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.view_main_ColumnHeaderMouseClick);
            // 
            // MulSelLimitOrderForm
            // 
            this.ClientSize = new System.Drawing.Size(530, 340);
            this.Controls.Add(this.p_tool);
            this.Name = "MulSelLimitOrderForm";
            this.p_tool.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_selectall;
    }
}

namespace MemberClient
{
    partial class NoticeMsgHisForm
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
            this.p_tool = new System.Windows.Forms.Panel();
            this.b_search = new System.Windows.Forms.Button();
            this.dtp_date = new System.Windows.Forms.DateTimePicker();
            this.l_date = new System.Windows.Forms.Label();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.rtb_msg = new System.Windows.Forms.RichTextBox();
            this.p_tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.SuspendLayout();
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_tool.Controls.Add(this.b_search);
            this.p_tool.Controls.Add(this.dtp_date);
            this.p_tool.Controls.Add(this.l_date);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(584, 36);
            this.p_tool.TabIndex = 0;
            // 
            // b_search
            // 
            this.b_search.Location = new System.Drawing.Point(190, 6);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(70, 24);
            this.b_search.TabIndex = 2;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // dtp_date
            // 
            this.dtp_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_date.Location = new System.Drawing.Point(52, 8);
            this.dtp_date.Name = "dtp_date";
            this.dtp_date.Size = new System.Drawing.Size(120, 21);
            this.dtp_date.TabIndex = 1;
            // 
            // l_date
            // 
            this.l_date.AutoSize = true;
            this.l_date.Location = new System.Drawing.Point(12, 12);
            this.l_date.Name = "l_date";
            this.l_date.Size = new System.Drawing.Size(29, 12);
            this.l_date.TabIndex = 0;
            this.l_date.Text = "日期";
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToResizeRows = false;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 36);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersVisible = false;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(584, 245);
            this.view_main.TabIndex = 3;
            this.view_main.SelectionChanged += new System.EventHandler(this.view_main_SelectionChanged);
            // 
            // rtb_msg
            // 
            this.rtb_msg.BackColor = System.Drawing.Color.White;
            this.rtb_msg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtb_msg.Location = new System.Drawing.Point(0, 281);
            this.rtb_msg.Name = "rtb_msg";
            this.rtb_msg.ReadOnly = true;
            this.rtb_msg.Size = new System.Drawing.Size(584, 80);
            this.rtb_msg.TabIndex = 4;
            this.rtb_msg.Text = "";
            // 
            // NoticeMsgHisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.rtb_msg);
            this.Controls.Add(this.p_tool);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "NoticeMsgHisForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "服务通知信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoticeMsgHisForm_FormClosing);
            this.Load += new System.EventHandler(this.NoticeMsgHisForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NoticeMsgHisForm_KeyPress);
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.DateTimePicker dtp_date;
        private System.Windows.Forms.Label l_date;
        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.RichTextBox rtb_msg;
    }
}

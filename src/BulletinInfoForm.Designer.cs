namespace MemberClient
{
    partial class BulletinInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.ntViewTool = new HolyskyComm.tool.HSViewTool();
            this.p_main = new System.Windows.Forms.Panel();
            this.p_showmsg = new System.Windows.Forms.Panel();
            this.rtb_msg = new System.Windows.Forms.RichTextBox();
            this.l_descript = new System.Windows.Forms.Label();
            this.l_title = new System.Windows.Forms.Label();
            this.p_tool = new System.Windows.Forms.Panel();
            this.l_to = new System.Windows.Forms.Label();
            this.dtp_end = new System.Windows.Forms.DateTimePicker();
            this.rb_failure = new System.Windows.Forms.RadioButton();
            this.rb_unfailure = new System.Windows.Forms.RadioButton();
            this.dtp_begin = new System.Windows.Forms.DateTimePicker();
            this.b_search = new System.Windows.Forms.Button();
            this.l_time = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_main.SuspendLayout();
            this.p_showmsg.SuspendLayout();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeColumns = false;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Top;
            this.view_main.Location = new System.Drawing.Point(0, 40);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 30;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(800, 190);
            this.view_main.TabIndex = 2;
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.view_main_CellClick);
            // 
            // ntViewTool
            // 
            this.ntViewTool.BackColor = System.Drawing.SystemColors.Menu;
            this.ntViewTool.CurPage = 0;
            this.ntViewTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.ntViewTool.Location = new System.Drawing.Point(0, 230);
            this.ntViewTool.Margin = new System.Windows.Forms.Padding(0);
            this.ntViewTool.MaxPage = 0;
            this.ntViewTool.Name = "ntViewTool";
            this.ntViewTool.OperateRight = HolyskyComm.library.enViewRight.Legal;
            this.ntViewTool.PageRecordCount = 50;
            this.ntViewTool.Size = new System.Drawing.Size(800, 23);
            this.ntViewTool.TabIndex = 3;
            this.ntViewTool.PageChangeEvent += new HolyskyComm.tool.HSViewTool.PageChange(this.ntViewTool_PageChangeEvent);
            // 
            // p_main
            // 
            this.p_main.Controls.Add(this.p_showmsg);
            this.p_main.Controls.Add(this.ntViewTool);
            this.p_main.Controls.Add(this.view_main);
            this.p_main.Controls.Add(this.p_tool);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(800, 550);
            this.p_main.TabIndex = 5;
            // 
            // p_showmsg
            // 
            this.p_showmsg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_showmsg.Controls.Add(this.rtb_msg);
            this.p_showmsg.Controls.Add(this.l_descript);
            this.p_showmsg.Controls.Add(this.l_title);
            this.p_showmsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_showmsg.Location = new System.Drawing.Point(0, 253);
            this.p_showmsg.Name = "p_showmsg";
            this.p_showmsg.Size = new System.Drawing.Size(800, 297);
            this.p_showmsg.TabIndex = 7;
            // 
            // rtb_msg
            // 
            this.rtb_msg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_msg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtb_msg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_msg.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rtb_msg.ForeColor = System.Drawing.Color.SteelBlue;
            this.rtb_msg.Location = new System.Drawing.Point(24, 76);
            this.rtb_msg.Name = "rtb_msg";
            this.rtb_msg.ReadOnly = true;
            this.rtb_msg.Size = new System.Drawing.Size(756, 210);
            this.rtb_msg.TabIndex = 6;
            this.rtb_msg.Text = "";
            // 
            // l_descript
            // 
            this.l_descript.BackColor = System.Drawing.Color.WhiteSmoke;
            this.l_descript.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_descript.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_descript.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_descript.Location = new System.Drawing.Point(0, 39);
            this.l_descript.Name = "l_descript";
            this.l_descript.Size = new System.Drawing.Size(800, 34);
            this.l_descript.TabIndex = 8;
            this.l_descript.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // l_title
            // 
            this.l_title.BackColor = System.Drawing.Color.WhiteSmoke;
            this.l_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.l_title.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_title.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_title.Location = new System.Drawing.Point(0, 0);
            this.l_title.Name = "l_title";
            this.l_title.Size = new System.Drawing.Size(800, 39);
            this.l_title.TabIndex = 7;
            this.l_title.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.SystemColors.Control;
            this.p_tool.Controls.Add(this.l_to);
            this.p_tool.Controls.Add(this.dtp_end);
            this.p_tool.Controls.Add(this.rb_failure);
            this.p_tool.Controls.Add(this.rb_unfailure);
            this.p_tool.Controls.Add(this.dtp_begin);
            this.p_tool.Controls.Add(this.b_search);
            this.p_tool.Controls.Add(this.l_time);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(800, 40);
            this.p_tool.TabIndex = 5;
            // 
            // l_to
            // 
            this.l_to.AutoSize = true;
            this.l_to.ForeColor = System.Drawing.Color.DimGray;
            this.l_to.Location = new System.Drawing.Point(362, 12);
            this.l_to.Name = "l_to";
            this.l_to.Size = new System.Drawing.Size(17, 12);
            this.l_to.TabIndex = 25;
            this.l_to.Text = "至";
            this.l_to.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_to.Visible = false;
            // 
            // dtp_end
            // 
            this.dtp_end.Location = new System.Drawing.Point(381, 9);
            this.dtp_end.Name = "dtp_end";
            this.dtp_end.Size = new System.Drawing.Size(114, 21);
            this.dtp_end.TabIndex = 24;
            this.dtp_end.Visible = false;
            // 
            // rb_failure
            // 
            this.rb_failure.AutoSize = true;
            this.rb_failure.Location = new System.Drawing.Point(94, 12);
            this.rb_failure.Name = "rb_failure";
            this.rb_failure.Size = new System.Drawing.Size(47, 16);
            this.rb_failure.TabIndex = 23;
            this.rb_failure.Text = "失效";
            this.rb_failure.UseVisualStyleBackColor = true;
            this.rb_failure.CheckedChanged += new System.EventHandler(this.rb_failure_CheckedChanged);
            // 
            // rb_unfailure
            // 
            this.rb_unfailure.AutoSize = true;
            this.rb_unfailure.Checked = true;
            this.rb_unfailure.Location = new System.Drawing.Point(24, 12);
            this.rb_unfailure.Name = "rb_unfailure";
            this.rb_unfailure.Size = new System.Drawing.Size(47, 16);
            this.rb_unfailure.TabIndex = 22;
            this.rb_unfailure.TabStop = true;
            this.rb_unfailure.Text = "有效";
            this.rb_unfailure.UseVisualStyleBackColor = true;
            this.rb_unfailure.CheckedChanged += new System.EventHandler(this.rb_unfailure_CheckedChanged);
            // 
            // dtp_begin
            // 
            this.dtp_begin.Location = new System.Drawing.Point(246, 10);
            this.dtp_begin.Name = "dtp_begin";
            this.dtp_begin.Size = new System.Drawing.Size(114, 21);
            this.dtp_begin.TabIndex = 21;
            this.dtp_begin.Visible = false;
            // 
            // b_search
            // 
            this.b_search.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.b_search.Location = new System.Drawing.Point(547, 5);
            this.b_search.Margin = new System.Windows.Forms.Padding(0);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(70, 27);
            this.b_search.TabIndex = 19;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // l_time
            // 
            this.l_time.AutoSize = true;
            this.l_time.ForeColor = System.Drawing.Color.DimGray;
            this.l_time.Location = new System.Drawing.Point(178, 12);
            this.l_time.Name = "l_time";
            this.l_time.Size = new System.Drawing.Size(65, 12);
            this.l_time.TabIndex = 20;
            this.l_time.Text = "发布日期从";
            this.l_time.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_time.Visible = false;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // BulletinInfoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Controls.Add(this.p_main);
            this.KeyPreview = true;
            this.Name = "BulletinInfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "公告";
            this.Load += new System.EventHandler(this.BulletinInfoForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BulletinInfoForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BulletinInfoForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_main.ResumeLayout(false);
            this.p_showmsg.ResumeLayout(false);
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private HolyskyComm.tool.HSViewTool ntViewTool;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.RadioButton rb_failure;
        private System.Windows.Forms.RadioButton rb_unfailure;
        private System.Windows.Forms.DateTimePicker dtp_begin;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.Label l_time;
        private System.Windows.Forms.RichTextBox rtb_msg;
        private System.Windows.Forms.Panel p_showmsg;
        private System.Windows.Forms.Label l_descript;
        private System.Windows.Forms.Label l_title;
        private System.Windows.Forms.Label l_to;
        private System.Windows.Forms.DateTimePicker dtp_end; 
    }
}

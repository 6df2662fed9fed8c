namespace MemberClient
{
    partial class SystemSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.p_main = new System.Windows.Forms.Panel();
            this.tc_main = new System.Windows.Forms.TabControl();
            this.tp_systemsetting = new System.Windows.Forms.TabPage();
            this.b_defaultfont = new System.Windows.Forms.Button();
            this.b_setfont = new System.Windows.Forms.Button();
            this.cb_autoswitchlink = new System.Windows.Forms.CheckBox();
            this.cb_order_back = new System.Windows.Forms.CheckBox();
            this.cb_order_pre = new System.Windows.Forms.CheckBox();
            this.l_locktime = new System.Windows.Forms.Label();
            this.nud_locktime = new System.Windows.Forms.NumericUpDown();
            this.cb_lock = new System.Windows.Forms.CheckBox();
            this.tp_contract_setting = new System.Windows.Forms.TabPage();
            this.dgv_contract = new System.Windows.Forms.DataGridView();
            this.p_contract_tool = new System.Windows.Forms.Panel();
            this.b_hideall = new System.Windows.Forms.Button();
            this.b_showall = new System.Windows.Forms.Button();
            this.b_hide = new System.Windows.Forms.Button();
            this.b_show = new System.Windows.Forms.Button();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cb_ishsowtradesuccessinfo = new System.Windows.Forms.CheckBox();
            this.p_main.SuspendLayout();
            this.tc_main.SuspendLayout();
            this.tp_systemsetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_locktime)).BeginInit();
            this.tp_contract_setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_contract)).BeginInit();
            this.p_contract_tool.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.tc_main);
            this.p_main.Controls.Add(this.p_bottom);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Padding = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.p_main.Size = new System.Drawing.Size(464, 412);
            this.p_main.TabIndex = 3;
            // 
            // tc_main
            // 
            this.tc_main.Controls.Add(this.tp_systemsetting);
            this.tc_main.Controls.Add(this.tp_contract_setting);
            this.tc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_main.Location = new System.Drawing.Point(5, 1);
            this.tc_main.Name = "tc_main";
            this.tc_main.SelectedIndex = 0;
            this.tc_main.Size = new System.Drawing.Size(454, 371);
            this.tc_main.TabIndex = 0;
            // 
            // tp_systemsetting
            // 
            this.tp_systemsetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tp_systemsetting.Controls.Add(this.cb_ishsowtradesuccessinfo);
            this.tp_systemsetting.Controls.Add(this.b_defaultfont);
            this.tp_systemsetting.Controls.Add(this.b_setfont);
            this.tp_systemsetting.Controls.Add(this.cb_autoswitchlink);
            this.tp_systemsetting.Controls.Add(this.cb_order_back);
            this.tp_systemsetting.Controls.Add(this.cb_order_pre);
            this.tp_systemsetting.Controls.Add(this.l_locktime);
            this.tp_systemsetting.Controls.Add(this.nud_locktime);
            this.tp_systemsetting.Controls.Add(this.cb_lock);
            this.tp_systemsetting.Location = new System.Drawing.Point(4, 22);
            this.tp_systemsetting.Name = "tp_systemsetting";
            this.tp_systemsetting.Padding = new System.Windows.Forms.Padding(3);
            this.tp_systemsetting.Size = new System.Drawing.Size(446, 345);
            this.tp_systemsetting.TabIndex = 0;
            this.tp_systemsetting.Text = "系统设置";
            // 
            // b_defaultfont
            // 
            this.b_defaultfont.Location = new System.Drawing.Point(145, 207);
            this.b_defaultfont.Name = "b_defaultfont";
            this.b_defaultfont.Size = new System.Drawing.Size(119, 23);
            this.b_defaultfont.TabIndex = 17;
            this.b_defaultfont.Text = "恢复列表默认字体";
            this.b_defaultfont.UseVisualStyleBackColor = true;
            this.b_defaultfont.Click += new System.EventHandler(this.b_defaultfont_Click);
            // 
            // b_setfont
            // 
            this.b_setfont.Location = new System.Drawing.Point(30, 207);
            this.b_setfont.Name = "b_setfont";
            this.b_setfont.Size = new System.Drawing.Size(96, 23);
            this.b_setfont.TabIndex = 16;
            this.b_setfont.Text = "设置列表字体";
            this.b_setfont.UseVisualStyleBackColor = true;
            this.b_setfont.Click += new System.EventHandler(this.b_setfont_Click);
            // 
            // cb_autoswitchlink
            // 
            this.cb_autoswitchlink.AutoSize = true;
            this.cb_autoswitchlink.Location = new System.Drawing.Point(30, 144);
            this.cb_autoswitchlink.Name = "cb_autoswitchlink";
            this.cb_autoswitchlink.Size = new System.Drawing.Size(234, 16);
            this.cb_autoswitchlink.TabIndex = 5;
            this.cb_autoswitchlink.Text = "是否自动切换链路 (当服务链接断开时)";
            this.cb_autoswitchlink.UseVisualStyleBackColor = true;
            // 
            // cb_order_back
            // 
            this.cb_order_back.AutoSize = true;
            this.cb_order_back.Location = new System.Drawing.Point(30, 102);
            this.cb_order_back.Name = "cb_order_back";
            this.cb_order_back.Size = new System.Drawing.Size(180, 16);
            this.cb_order_back.TabIndex = 4;
            this.cb_order_back.Text = "下单返回是否弹出提示对话框";
            this.cb_order_back.UseVisualStyleBackColor = true;
            // 
            // cb_order_pre
            // 
            this.cb_order_pre.AutoSize = true;
            this.cb_order_pre.Location = new System.Drawing.Point(30, 68);
            this.cb_order_pre.Name = "cb_order_pre";
            this.cb_order_pre.Size = new System.Drawing.Size(180, 16);
            this.cb_order_pre.TabIndex = 3;
            this.cb_order_pre.Text = "下单提交是否弹出提示对话框";
            this.cb_order_pre.UseVisualStyleBackColor = true;
            // 
            // l_locktime
            // 
            this.l_locktime.AutoSize = true;
            this.l_locktime.Location = new System.Drawing.Point(212, 26);
            this.l_locktime.Name = "l_locktime";
            this.l_locktime.Size = new System.Drawing.Size(29, 12);
            this.l_locktime.TabIndex = 2;
            this.l_locktime.Text = "分钟";
            this.l_locktime.Visible = false;
            // 
            // nud_locktime
            // 
            this.nud_locktime.Location = new System.Drawing.Point(147, 21);
            this.nud_locktime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nud_locktime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_locktime.Name = "nud_locktime";
            this.nud_locktime.Size = new System.Drawing.Size(61, 21);
            this.nud_locktime.TabIndex = 1;
            this.nud_locktime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_locktime.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nud_locktime.Visible = false;
            // 
            // cb_lock
            // 
            this.cb_lock.AutoSize = true;
            this.cb_lock.Location = new System.Drawing.Point(30, 25);
            this.cb_lock.Name = "cb_lock";
            this.cb_lock.Size = new System.Drawing.Size(96, 16);
            this.cb_lock.TabIndex = 0;
            this.cb_lock.Text = "是否自动锁定";
            this.cb_lock.UseVisualStyleBackColor = true;
            this.cb_lock.CheckedChanged += new System.EventHandler(this.cb_lock_CheckedChanged);
            // 
            // tp_contract_setting
            // 
            this.tp_contract_setting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tp_contract_setting.Controls.Add(this.dgv_contract);
            this.tp_contract_setting.Controls.Add(this.p_contract_tool);
            this.tp_contract_setting.Location = new System.Drawing.Point(4, 22);
            this.tp_contract_setting.Name = "tp_contract_setting";
            this.tp_contract_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tp_contract_setting.Size = new System.Drawing.Size(456, 355);
            this.tp_contract_setting.TabIndex = 1;
            this.tp_contract_setting.Text = "商品设置";
            // 
            // dgv_contract
            // 
            this.dgv_contract.AllowUserToAddRows = false;
            this.dgv_contract.AllowUserToDeleteRows = false;
            this.dgv_contract.AllowUserToResizeColumns = false;
            this.dgv_contract.AllowUserToResizeRows = false;
            this.dgv_contract.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_contract.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_contract.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_contract.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_contract.ColumnHeadersVisible = false;
            this.dgv_contract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_contract.Location = new System.Drawing.Point(3, 3);
            this.dgv_contract.MultiSelect = false;
            this.dgv_contract.Name = "dgv_contract";
            this.dgv_contract.ReadOnly = true;
            this.dgv_contract.RowHeadersVisible = false;
            this.dgv_contract.RowHeadersWidth = 30;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv_contract.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_contract.RowTemplate.Height = 23;
            this.dgv_contract.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_contract.Size = new System.Drawing.Size(362, 349);
            this.dgv_contract.TabIndex = 1;
            this.dgv_contract.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_contract_CellContentClick);
            this.dgv_contract.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_contract_CellDoubleClick);
            this.dgv_contract.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv_contract_CellPainting);
            // 
            // p_contract_tool
            // 
            this.p_contract_tool.Controls.Add(this.b_hideall);
            this.p_contract_tool.Controls.Add(this.b_showall);
            this.p_contract_tool.Controls.Add(this.b_hide);
            this.p_contract_tool.Controls.Add(this.b_show);
            this.p_contract_tool.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_contract_tool.Location = new System.Drawing.Point(365, 3);
            this.p_contract_tool.Name = "p_contract_tool";
            this.p_contract_tool.Size = new System.Drawing.Size(88, 349);
            this.p_contract_tool.TabIndex = 2;
            // 
            // b_hideall
            // 
            this.b_hideall.Location = new System.Drawing.Point(10, 178);
            this.b_hideall.Name = "b_hideall";
            this.b_hideall.Size = new System.Drawing.Size(70, 23);
            this.b_hideall.TabIndex = 3;
            this.b_hideall.Text = "全隐藏";
            this.b_hideall.UseVisualStyleBackColor = true;
            this.b_hideall.Click += new System.EventHandler(this.b_hideall_Click);
            // 
            // b_showall
            // 
            this.b_showall.Location = new System.Drawing.Point(10, 140);
            this.b_showall.Name = "b_showall";
            this.b_showall.Size = new System.Drawing.Size(70, 23);
            this.b_showall.TabIndex = 2;
            this.b_showall.Text = "全显示";
            this.b_showall.UseVisualStyleBackColor = true;
            this.b_showall.Click += new System.EventHandler(this.b_showall_Click);
            // 
            // b_hide
            // 
            this.b_hide.Location = new System.Drawing.Point(10, 55);
            this.b_hide.Name = "b_hide";
            this.b_hide.Size = new System.Drawing.Size(70, 23);
            this.b_hide.TabIndex = 1;
            this.b_hide.Text = "隐藏";
            this.b_hide.UseVisualStyleBackColor = true;
            this.b_hide.Click += new System.EventHandler(this.b_hide_Click);
            // 
            // b_show
            // 
            this.b_show.Location = new System.Drawing.Point(10, 15);
            this.b_show.Name = "b_show";
            this.b_show.Size = new System.Drawing.Size(70, 23);
            this.b_show.TabIndex = 0;
            this.b_show.Text = "显示";
            this.b_show.UseVisualStyleBackColor = true;
            this.b_show.Click += new System.EventHandler(this.b_show_Click);
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_ok);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(5, 372);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(454, 40);
            this.p_bottom.TabIndex = 1;
            // 
            // b_cancle
            // 
            this.b_cancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(367, 6);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 27);
            this.b_cancle.TabIndex = 9;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.Location = new System.Drawing.Point(283, 6);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(70, 27);
            this.b_ok.TabIndex = 8;
            this.b_ok.Text = "确认";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cb_ishsowtradesuccessinfo
            // 
            this.cb_ishsowtradesuccessinfo.AutoSize = true;
            this.cb_ishsowtradesuccessinfo.Location = new System.Drawing.Point(32, 178);
            this.cb_ishsowtradesuccessinfo.Name = "cb_ishsowtradesuccessinfo";
            this.cb_ishsowtradesuccessinfo.Size = new System.Drawing.Size(168, 16);
            this.cb_ishsowtradesuccessinfo.TabIndex = 18;
            this.cb_ishsowtradesuccessinfo.Text = "成交后是否弹出提示信息框";
            this.cb_ishsowtradesuccessinfo.UseVisualStyleBackColor = true;
            // 
            // SystemSettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(464, 412);
            this.Controls.Add(this.p_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(480, 450);
            this.MinimumSize = new System.Drawing.Size(480, 450);
            this.Name = "SystemSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemSettingForm_FormClosing);
            this.Load += new System.EventHandler(this.SystemSettingForm_Load);
            this.p_main.ResumeLayout(false);
            this.tc_main.ResumeLayout(false);
            this.tp_systemsetting.ResumeLayout(false);
            this.tp_systemsetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_locktime)).EndInit();
            this.tp_contract_setting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_contract)).EndInit();
            this.p_contract_tool.ResumeLayout(false);
            this.p_bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.TabControl tc_main;
        private System.Windows.Forms.TabPage tp_systemsetting;
        private System.Windows.Forms.Panel p_bottom;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Label l_locktime;
        private System.Windows.Forms.NumericUpDown nud_locktime;
        private System.Windows.Forms.CheckBox cb_lock;
        private System.Windows.Forms.CheckBox cb_order_pre;
        private System.Windows.Forms.CheckBox cb_order_back;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.CheckBox cb_autoswitchlink;
        private System.Windows.Forms.Button b_defaultfont;
        private System.Windows.Forms.Button b_setfont;
        private System.Windows.Forms.TabPage tp_contract_setting;
        private System.Windows.Forms.DataGridView dgv_contract;
        private System.Windows.Forms.Panel p_contract_tool;
        private System.Windows.Forms.Button b_hide;
        private System.Windows.Forms.Button b_show;
        private System.Windows.Forms.Button b_hideall;
        private System.Windows.Forms.Button b_showall;
        private System.Windows.Forms.CheckBox cb_ishsowtradesuccessinfo;
    }
}

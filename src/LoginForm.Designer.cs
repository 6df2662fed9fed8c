namespace MemberClient
{
    partial class LoginForm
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
            this.components = new System.ComponentModel.Container();
            this.p_main = new System.Windows.Forms.Panel();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.ckb_agent = new System.Windows.Forms.CheckBox();
            this.ckb_savepassword = new System.Windows.Forms.CheckBox();
            this.l_line_1 = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.cb_account = new System.Windows.Forms.ComboBox();
            this.cb_link = new System.Windows.Forms.ComboBox();
            this.cb_service = new System.Windows.Forms.ComboBox();
            this.l_password = new System.Windows.Forms.Label();
            this.l_account = new System.Windows.Forms.Label();
            this.l_link = new System.Windows.Forms.Label();
            this.l_service = new System.Windows.Forms.Label();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_login = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.p_main.Controls.Add(this.ntLoadingCircle);
            this.p_main.Controls.Add(this.ckb_agent);
            this.p_main.Controls.Add(this.ckb_savepassword);
            this.p_main.Controls.Add(this.l_line_1);
            this.p_main.Controls.Add(this.tb_password);
            this.p_main.Controls.Add(this.cb_account);
            this.p_main.Controls.Add(this.cb_link);
            this.p_main.Controls.Add(this.cb_service);
            this.p_main.Controls.Add(this.l_password);
            this.p_main.Controls.Add(this.l_account);
            this.p_main.Controls.Add(this.l_link);
            this.p_main.Controls.Add(this.l_service);
            this.p_main.Controls.Add(this.b_cancle);
            this.p_main.Controls.Add(this.b_login);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(372, 259);
            this.p_main.TabIndex = 0;
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(295, 127);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(28, 28);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 13;
            this.ntLoadingCircle.Visible = false;
            // 
            // ckb_agent
            // 
            this.ckb_agent.AutoSize = true;
            this.ckb_agent.BackColor = System.Drawing.Color.Transparent;
            this.ckb_agent.ForeColor = System.Drawing.Color.DimGray;
            this.ckb_agent.Location = new System.Drawing.Point(218, 163);
            this.ckb_agent.Name = "ckb_agent";
            this.ckb_agent.Size = new System.Drawing.Size(72, 16);
            this.ckb_agent.TabIndex = 6;
            this.ckb_agent.Text = "使用代理";
            this.ckb_agent.UseVisualStyleBackColor = false;
            // 
            // ckb_savepassword
            // 
            this.ckb_savepassword.AutoSize = true;
            this.ckb_savepassword.BackColor = System.Drawing.Color.Transparent;
            this.ckb_savepassword.ForeColor = System.Drawing.Color.DimGray;
            this.ckb_savepassword.Location = new System.Drawing.Point(132, 163);
            this.ckb_savepassword.Name = "ckb_savepassword";
            this.ckb_savepassword.Size = new System.Drawing.Size(72, 16);
            this.ckb_savepassword.TabIndex = 5;
            this.ckb_savepassword.Text = "记住密码";
            this.ckb_savepassword.UseVisualStyleBackColor = false;
            // 
            // l_line_1
            // 
            this.l_line_1.BackColor = System.Drawing.Color.DimGray;
            this.l_line_1.Location = new System.Drawing.Point(45, 192);
            this.l_line_1.Name = "l_line_1";
            this.l_line_1.Size = new System.Drawing.Size(276, 1);
            this.l_line_1.TabIndex = 12;
            // 
            // tb_password
            // 
            this.tb_password.Location = new System.Drawing.Point(132, 130);
            this.tb_password.MaxLength = 16;
            this.tb_password.Name = "tb_password";
            this.tb_password.PasswordChar = '*';
            this.tb_password.Size = new System.Drawing.Size(157, 21);
            this.tb_password.TabIndex = 4;
            this.tb_password.TextChanged += new System.EventHandler(this.tb_password_TextChanged);
            // 
            // cb_account
            // 
            this.cb_account.FormattingEnabled = true;
            this.cb_account.Location = new System.Drawing.Point(132, 96);
            this.cb_account.MaxLength = 32;
            this.cb_account.Name = "cb_account";
            this.cb_account.Size = new System.Drawing.Size(157, 20);
            this.cb_account.TabIndex = 3;
            this.cb_account.SelectedIndexChanged += new System.EventHandler(this.cb_account_SelectedIndexChanged);
            this.cb_account.TextUpdate += new System.EventHandler(this.cb_account_TextUpdate);
            // 
            // cb_link
            // 
            this.cb_link.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_link.FormattingEnabled = true;
            this.cb_link.Location = new System.Drawing.Point(132, 62);
            this.cb_link.Name = "cb_link";
            this.cb_link.Size = new System.Drawing.Size(157, 20);
            this.cb_link.TabIndex = 2;
            // 
            // cb_service
            // 
            this.cb_service.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_service.FormattingEnabled = true;
            this.cb_service.Location = new System.Drawing.Point(132, 28);
            this.cb_service.Name = "cb_service";
            this.cb_service.Size = new System.Drawing.Size(157, 20);
            this.cb_service.TabIndex = 1;
            this.cb_service.SelectedIndexChanged += new System.EventHandler(this.cb_service_SelectedIndexChanged);
            // 
            // l_password
            // 
            this.l_password.AutoSize = true;
            this.l_password.BackColor = System.Drawing.Color.Transparent;
            this.l_password.ForeColor = System.Drawing.Color.DimGray;
            this.l_password.Location = new System.Drawing.Point(88, 134);
            this.l_password.Name = "l_password";
            this.l_password.Size = new System.Drawing.Size(41, 12);
            this.l_password.TabIndex = 10;
            this.l_password.Text = "密  码";
            // 
            // l_account
            // 
            this.l_account.AutoSize = true;
            this.l_account.BackColor = System.Drawing.Color.Transparent;
            this.l_account.ForeColor = System.Drawing.Color.DimGray;
            this.l_account.Location = new System.Drawing.Point(88, 100);
            this.l_account.Name = "l_account";
            this.l_account.Size = new System.Drawing.Size(41, 12);
            this.l_account.TabIndex = 9;
            this.l_account.Text = "账  号";
            // 
            // l_link
            // 
            this.l_link.AutoSize = true;
            this.l_link.BackColor = System.Drawing.Color.Transparent;
            this.l_link.ForeColor = System.Drawing.Color.DimGray;
            this.l_link.Location = new System.Drawing.Point(88, 66);
            this.l_link.Name = "l_link";
            this.l_link.Size = new System.Drawing.Size(41, 12);
            this.l_link.TabIndex = 8;
            this.l_link.Text = "线  路";
            // 
            // l_service
            // 
            this.l_service.AutoSize = true;
            this.l_service.BackColor = System.Drawing.Color.Transparent;
            this.l_service.ForeColor = System.Drawing.Color.DimGray;
            this.l_service.Location = new System.Drawing.Point(88, 32);
            this.l_service.Name = "l_service";
            this.l_service.Size = new System.Drawing.Size(41, 12);
            this.l_service.TabIndex = 7;
            this.l_service.Text = "服务器";
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(207, 210);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(80, 27);
            this.b_cancle.TabIndex = 11;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_login
            // 
            this.b_login.Location = new System.Drawing.Point(92, 210);
            this.b_login.Name = "b_login";
            this.b_login.Size = new System.Drawing.Size(80, 27);
            this.b_login.TabIndex = 10;
            this.b_login.Text = "登录";
            this.b_login.UseVisualStyleBackColor = true;
            this.b_login.Click += new System.EventHandler(this.b_login_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.b_login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(372, 259);
            this.Controls.Add(this.p_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_main;
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.CheckBox ckb_agent;
        private System.Windows.Forms.CheckBox ckb_savepassword;
        private System.Windows.Forms.Label l_line_1;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.ComboBox cb_account;
        private System.Windows.Forms.ComboBox cb_link;
        private System.Windows.Forms.ComboBox cb_service;
        private System.Windows.Forms.Label l_password;
        private System.Windows.Forms.Label l_account;
        private System.Windows.Forms.Label l_link;
        private System.Windows.Forms.Label l_service;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.Button b_login;
        private System.Windows.Forms.Timer timer;
    }
}

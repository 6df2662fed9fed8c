using MemberClient.Controls;

namespace MemberClient
{
    partial class Order_EditForm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartContractCardColorTable chartContractCardColorTable1 = new ChartContractCardColorTable();
            this.p_head = new System.Windows.Forms.Panel();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.l_contract = new System.Windows.Forms.Label();
            this.p_main = new System.Windows.Forms.Panel();
            this.tc_orderinfo = new System.Windows.Forms.TabControl();
            this.tp_sell = new System.Windows.Forms.TabPage();
            this.p_orderinfo = new System.Windows.Forms.Panel();
            this.b_submit = new System.Windows.Forms.Button();
            this.l_qty_desc = new System.Windows.Forms.Label();
            this.nud_price = new System.Windows.Forms.NumericUpDown();
            this.l_qty = new System.Windows.Forms.Label();
            this.b_showlastprcie = new System.Windows.Forms.Button();
            this.nud_qty = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.b_maxqty = new System.Windows.Forms.Button();
            this.ccc_contractinfo = new ChartContractCard();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.cb_orderconfirm = new System.Windows.Forms.CheckBox();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cbb_traderType = new System.Windows.Forms.ComboBox();
            this.l_tradertype = new System.Windows.Forms.Label();
            this.p_head.SuspendLayout();
            this.p_main.SuspendLayout();
            this.tc_orderinfo.SuspendLayout();
            this.tp_sell.SuspendLayout();
            this.p_orderinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_price)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).BeginInit();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.cb_contract);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(484, 40);
            this.p_head.TabIndex = 0;
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.Location = new System.Drawing.Point(66, 9);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(228, 20);
            this.cb_contract.TabIndex = 2;
            this.cb_contract.SelectedIndexChanged += new System.EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_contract
            // 
            this.l_contract.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_contract.ForeColor = System.Drawing.Color.Black;
            this.l_contract.Location = new System.Drawing.Point(2, 8);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(58, 22);
            this.l_contract.TabIndex = 1;
            this.l_contract.Text = "商品名称";
            this.l_contract.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.tc_orderinfo);
            this.p_main.Controls.Add(this.ccc_contractinfo);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 40);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(484, 340);
            this.p_main.TabIndex = 1;
            // 
            // tc_orderinfo
            // 
            this.tc_orderinfo.Controls.Add(this.tp_sell);
            this.tc_orderinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_orderinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tc_orderinfo.Location = new System.Drawing.Point(162, 0);
            this.tc_orderinfo.Name = "tc_orderinfo";
            this.tc_orderinfo.SelectedIndex = 0;
            this.tc_orderinfo.Size = new System.Drawing.Size(322, 340);
            this.tc_orderinfo.TabIndex = 40;
            this.tc_orderinfo.SelectedIndexChanged += new System.EventHandler(this.tc_orderinfo_SelectedIndexChanged);
            // 
            // tp_sell
            // 
            this.tp_sell.Controls.Add(this.p_orderinfo);
            this.tp_sell.Location = new System.Drawing.Point(4, 22);
            this.tp_sell.Name = "tp_sell";
            this.tp_sell.Padding = new System.Windows.Forms.Padding(3);
            this.tp_sell.Size = new System.Drawing.Size(314, 314);
            this.tp_sell.TabIndex = 0;
            this.tp_sell.Text = "卖出";
            this.tp_sell.UseVisualStyleBackColor = true;
            // 
            // p_orderinfo
            // 
            this.p_orderinfo.BackColor = System.Drawing.SystemColors.Control;
            this.p_orderinfo.Controls.Add(this.cbb_traderType);
            this.p_orderinfo.Controls.Add(this.l_tradertype);
            this.p_orderinfo.Controls.Add(this.b_submit);
            this.p_orderinfo.Controls.Add(this.l_qty_desc);
            this.p_orderinfo.Controls.Add(this.nud_price);
            this.p_orderinfo.Controls.Add(this.l_qty);
            this.p_orderinfo.Controls.Add(this.b_showlastprcie);
            this.p_orderinfo.Controls.Add(this.nud_qty);
            this.p_orderinfo.Controls.Add(this.label1);
            this.p_orderinfo.Controls.Add(this.b_maxqty);
            this.p_orderinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_orderinfo.Location = new System.Drawing.Point(3, 3);
            this.p_orderinfo.Name = "p_orderinfo";
            this.p_orderinfo.Size = new System.Drawing.Size(308, 308);
            this.p_orderinfo.TabIndex = 1;
            // 
            // b_submit
            // 
            this.b_submit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.b_submit.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.b_submit.Location = new System.Drawing.Point(21, 249);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(264, 35);
            this.b_submit.TabIndex = 20;
            this.b_submit.Text = "订立";
            this.b_submit.UseVisualStyleBackColor = false;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // l_qty_desc
            // 
            this.l_qty_desc.Location = new System.Drawing.Point(19, 67);
            this.l_qty_desc.Name = "l_qty_desc";
            this.l_qty_desc.Size = new System.Drawing.Size(266, 21);
            this.l_qty_desc.TabIndex = 39;
            this.l_qty_desc.Text = "数量提示";
            this.l_qty_desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nud_price
            // 
            this.nud_price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_price.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.nud_price.Location = new System.Drawing.Point(76, 186);
            this.nud_price.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nud_price.Name = "nud_price";
            this.nud_price.Size = new System.Drawing.Size(138, 30);
            this.nud_price.TabIndex = 9;
            this.nud_price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_price.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_price_KeyUp);
            // 
            // l_qty
            // 
            this.l_qty.AutoSize = true;
            this.l_qty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_qty.ForeColor = System.Drawing.Color.Black;
            this.l_qty.Location = new System.Drawing.Point(17, 117);
            this.l_qty.Name = "l_qty";
            this.l_qty.Size = new System.Drawing.Size(53, 12);
            this.l_qty.TabIndex = 5;
            this.l_qty.Text = "订立数量";
            this.l_qty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_qty.UseMnemonic = false;
            // 
            // b_showlastprcie
            // 
            this.b_showlastprcie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_showlastprcie.Location = new System.Drawing.Point(220, 190);
            this.b_showlastprcie.Name = "b_showlastprcie";
            this.b_showlastprcie.Size = new System.Drawing.Size(65, 24);
            this.b_showlastprcie.TabIndex = 37;
            this.b_showlastprcie.Text = "&N最新价";
            this.b_showlastprcie.UseVisualStyleBackColor = true;
            this.b_showlastprcie.Click += new System.EventHandler(this.b_showlastprcie_Click);
            // 
            // nud_qty
            // 
            this.nud_qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_qty.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.nud_qty.Location = new System.Drawing.Point(76, 108);
            this.nud_qty.Name = "nud_qty";
            this.nud_qty.Size = new System.Drawing.Size(138, 30);
            this.nud_qty.TabIndex = 4;
            this.nud_qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_qty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_qty_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(17, 195);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "订立价格";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.UseMnemonic = false;
            // 
            // b_maxqty
            // 
            this.b_maxqty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_maxqty.Location = new System.Drawing.Point(220, 111);
            this.b_maxqty.Name = "b_maxqty";
            this.b_maxqty.Size = new System.Drawing.Size(65, 24);
            this.b_maxqty.TabIndex = 35;
            this.b_maxqty.Text = "&M最大量";
            this.b_maxqty.UseVisualStyleBackColor = true;
            this.b_maxqty.Click += new System.EventHandler(this.b_maxqty_Click);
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
            this.ccc_contractinfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ccc_contractinfo.IsShowContractName = true;
            this.ccc_contractinfo.IsShowContractPrice = false;
            this.ccc_contractinfo.IsShowOrderPrice = true;
            this.ccc_contractinfo.IsShowPriceDetatil = false;
            this.ccc_contractinfo.IsShowRightMenu = false;
            this.ccc_contractinfo.Location = new System.Drawing.Point(0, 0);
            this.ccc_contractinfo.Margin = new System.Windows.Forms.Padding(0);
            this.ccc_contractinfo.Name = "ccc_contractinfo";
            this.ccc_contractinfo.Size = new System.Drawing.Size(162, 340);
            this.ccc_contractinfo.TabIndex = 0;
            this.ccc_contractinfo.SubmitOrderEvent += new ChartContractCard.Del_SubmitOrder(this.ccc_contractinfo_SubmitOrderEvent);
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(97, 4);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(48, 25);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = default(HolyskyComm.tool.HSLoadingCircle.StylePresets);
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // p_bottom
            // 
            this.p_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_bottom.Controls.Add(this.cb_orderconfirm);
            this.p_bottom.Controls.Add(this.l_errnotice);
            this.p_bottom.Controls.Add(this.pb_status);
            this.p_bottom.Controls.Add(this.ntLoadingCircle);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 380);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(484, 32);
            this.p_bottom.TabIndex = 3;
            // 
            // cb_orderconfirm
            // 
            this.cb_orderconfirm.AutoSize = true;
            this.cb_orderconfirm.Location = new System.Drawing.Point(7, 9);
            this.cb_orderconfirm.Name = "cb_orderconfirm";
            this.cb_orderconfirm.Size = new System.Drawing.Size(84, 16);
            this.cb_orderconfirm.TabIndex = 24;
            this.cb_orderconfirm.Text = "下单前确认";
            this.cb_orderconfirm.UseVisualStyleBackColor = true;
            this.cb_orderconfirm.CheckedChanged += new System.EventHandler(this.cb_orderconfirm_CheckedChanged);
            // 
            // l_errnotice
            // 
            this.l_errnotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(143, 5);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(329, 21);
            this.l_errnotice.TabIndex = 7;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(204, 11);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 6;
            this.pb_status.Visible = false;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cbb_traderType
            // 
            this.cbb_traderType.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.cbb_traderType.FormattingEnabled = true;
            this.cbb_traderType.Location = new System.Drawing.Point(76, 23);
            this.cbb_traderType.Name = "cbb_traderType";
            this.cbb_traderType.Size = new System.Drawing.Size(207, 28);
            this.cbb_traderType.TabIndex = 43;
            // 
            // l_tradertype
            // 
            this.l_tradertype.AutoSize = true;
            this.l_tradertype.Location = new System.Drawing.Point(19, 33);
            this.l_tradertype.Name = "l_tradertype";
            this.l_tradertype.Size = new System.Drawing.Size(53, 12);
            this.l_tradertype.TabIndex = 42;
            this.l_tradertype.Text = "交易类型";
            // 
            // Order_EditForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(484, 412);
            this.Controls.Add(this.p_main);
            this.Controls.Add(this.p_bottom);
            this.Controls.Add(this.p_head);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Order_EditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "订立单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Order_EditForm_FormClosing);
            this.Load += new System.EventHandler(this.Order_EditForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Order_EditForm_KeyPress);
            this.p_head.ResumeLayout(false);
            this.p_main.ResumeLayout(false);
            this.tc_orderinfo.ResumeLayout(false);
            this.tp_sell.ResumeLayout(false);
            this.p_orderinfo.ResumeLayout(false);
            this.p_orderinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_price)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_qty)).EndInit();
            this.p_bottom.ResumeLayout(false);
            this.p_bottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cb_contract;
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel p_bottom;
        private System.Windows.Forms.ProgressBar pb_status;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_errnotice;
        private System.Windows.Forms.CheckBox cb_orderconfirm;
        private ChartContractCard ccc_contractinfo;
        private System.Windows.Forms.TabControl tc_orderinfo;
        private System.Windows.Forms.TabPage tp_sell;
        private System.Windows.Forms.Panel p_orderinfo;
        private System.Windows.Forms.Button b_submit;
        private System.Windows.Forms.Label l_qty_desc;
        private System.Windows.Forms.NumericUpDown nud_price;
        private System.Windows.Forms.Label l_qty;
        private System.Windows.Forms.Button b_showlastprcie;
        private System.Windows.Forms.NumericUpDown nud_qty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button b_maxqty;
        private System.Windows.Forms.ComboBox cbb_traderType;
        private System.Windows.Forms.Label l_tradertype;
    }
}

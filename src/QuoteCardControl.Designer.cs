namespace MemberClient
{
    partial class QuoteCardControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.l_low = new System.Windows.Forms.Label();
            this.l_high = new System.Windows.Forms.Label();
            this.l_low_price = new System.Windows.Forms.Label();
            this.l_high_prcie = new System.Windows.Forms.Label();
            this.l_contract = new System.Windows.Forms.Label();
            this.l_time = new System.Windows.Forms.Label();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_sj_open = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_xj_open = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitem_sj_close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem_chart = new System.Windows.Forms.ToolStripMenuItem();
            this.l_sell_price = new System.Windows.Forms.Label();
            this.l_buy_price = new System.Windows.Forms.Label();
            this.l_sell_bsflag = new System.Windows.Forms.Label();
            this.l_buy_bsflag = new System.Windows.Forms.Label();
            this.l_traderival = new System.Windows.Forms.Label();
            this.menu_view.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_low
            // 
            this.l_low.BackColor = System.Drawing.Color.Transparent;
            this.l_low.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_low.ForeColor = System.Drawing.Color.DimGray;
            this.l_low.Location = new System.Drawing.Point(8, 95);
            this.l_low.Name = "l_low";
            this.l_low.Size = new System.Drawing.Size(29, 14);
            this.l_low.TabIndex = 4;
            this.l_low.Text = "最低";
            this.l_low.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_low.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_low.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_high
            // 
            this.l_high.BackColor = System.Drawing.Color.Transparent;
            this.l_high.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_high.ForeColor = System.Drawing.Color.DimGray;
            this.l_high.Location = new System.Drawing.Point(134, 95);
            this.l_high.Name = "l_high";
            this.l_high.Size = new System.Drawing.Size(29, 14);
            this.l_high.TabIndex = 5;
            this.l_high.Text = "最高";
            this.l_high.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_high.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_high.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_low_price
            // 
            this.l_low_price.BackColor = System.Drawing.Color.Transparent;
            this.l_low_price.ForeColor = System.Drawing.Color.Green;
            this.l_low_price.Location = new System.Drawing.Point(4, 113);
            this.l_low_price.Name = "l_low_price";
            this.l_low_price.Size = new System.Drawing.Size(51, 15);
            this.l_low_price.TabIndex = 10;
            this.l_low_price.Text = "363.59";
            this.l_low_price.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_low_price.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_low_price.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_high_prcie
            // 
            this.l_high_prcie.BackColor = System.Drawing.Color.Transparent;
            this.l_high_prcie.ForeColor = System.Drawing.Color.Red;
            this.l_high_prcie.Location = new System.Drawing.Point(114, 113);
            this.l_high_prcie.Name = "l_high_prcie";
            this.l_high_prcie.Size = new System.Drawing.Size(51, 15);
            this.l_high_prcie.TabIndex = 11;
            this.l_high_prcie.Text = "363.59";
            this.l_high_prcie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_high_prcie.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_high_prcie.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_contract
            // 
            this.l_contract.BackColor = System.Drawing.Color.Transparent;
            this.l_contract.Font = new System.Drawing.Font("黑体", 11F);
            this.l_contract.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.l_contract.Location = new System.Drawing.Point(21, 3);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(128, 19);
            this.l_contract.TabIndex = 12;
            this.l_contract.Text = "现货白银";
            this.l_contract.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_contract.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_contract.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_time
            // 
            this.l_time.BackColor = System.Drawing.Color.Transparent;
            this.l_time.Font = new System.Drawing.Font("宋体", 9F);
            this.l_time.ForeColor = System.Drawing.Color.DimGray;
            this.l_time.Location = new System.Drawing.Point(55, 101);
            this.l_time.Name = "l_time";
            this.l_time.Size = new System.Drawing.Size(60, 18);
            this.l_time.TabIndex = 13;
            this.l_time.Text = "12:12:12";
            this.l_time.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_time.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_time.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_sj_open,
            this.menuitem_xj_open,
            this.menuitem_sj_close,
            this.toolStripSeparator1,
            this.menuitem_chart});
            this.menu_view.Name = "cms_right";
            this.menu_view.Size = new System.Drawing.Size(125, 98);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_sj_open
            // 
            this.menuitem_sj_open.Name = "menuitem_sj_open";
            this.menuitem_sj_open.Size = new System.Drawing.Size(124, 22);
            this.menuitem_sj_open.Text = "市价订立";
            // 
            // menuitem_xj_open
            // 
            this.menuitem_xj_open.Name = "menuitem_xj_open";
            this.menuitem_xj_open.Size = new System.Drawing.Size(124, 22);
            this.menuitem_xj_open.Text = "指价订立";
            // 
            // menuitem_sj_close
            // 
            this.menuitem_sj_close.Name = "menuitem_sj_close";
            this.menuitem_sj_close.Size = new System.Drawing.Size(124, 22);
            this.menuitem_sj_close.Text = "市价调期";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // menuitem_chart
            // 
            this.menuitem_chart.Name = "menuitem_chart";
            this.menuitem_chart.Size = new System.Drawing.Size(124, 22);
            this.menuitem_chart.Text = "图表";
            // 
            // l_sell_price
            // 
            this.l_sell_price.BackColor = System.Drawing.Color.Transparent;
            this.l_sell_price.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.l_sell_price.Location = new System.Drawing.Point(6, 52);
            this.l_sell_price.Name = "l_sell_price";
            this.l_sell_price.Size = new System.Drawing.Size(75, 35);
            this.l_sell_price.TabIndex = 16;
            this.l_sell_price.Text = "363.59";
            this.l_sell_price.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_sell_price.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_sell_price.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_buy_price
            // 
            this.l_buy_price.BackColor = System.Drawing.Color.Transparent;
            this.l_buy_price.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.l_buy_price.Location = new System.Drawing.Point(87, 52);
            this.l_buy_price.Name = "l_buy_price";
            this.l_buy_price.Size = new System.Drawing.Size(75, 35);
            this.l_buy_price.TabIndex = 17;
            this.l_buy_price.Text = "363.59";
            this.l_buy_price.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_buy_price.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_buy_price.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_sell_bsflag
            // 
            this.l_sell_bsflag.BackColor = System.Drawing.Color.Transparent;
            this.l_sell_bsflag.Font = new System.Drawing.Font("宋体", 8F);
            this.l_sell_bsflag.Location = new System.Drawing.Point(8, 28);
            this.l_sell_bsflag.Name = "l_sell_bsflag";
            this.l_sell_bsflag.Size = new System.Drawing.Size(29, 18);
            this.l_sell_bsflag.TabIndex = 18;
            this.l_sell_bsflag.Text = "卖价";
            this.l_sell_bsflag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_sell_bsflag.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_sell_bsflag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_buy_bsflag
            // 
            this.l_buy_bsflag.BackColor = System.Drawing.Color.Transparent;
            this.l_buy_bsflag.Font = new System.Drawing.Font("宋体", 8F);
            this.l_buy_bsflag.Location = new System.Drawing.Point(134, 28);
            this.l_buy_bsflag.Name = "l_buy_bsflag";
            this.l_buy_bsflag.Size = new System.Drawing.Size(29, 18);
            this.l_buy_bsflag.TabIndex = 19;
            this.l_buy_bsflag.Text = "买价";
            this.l_buy_bsflag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_buy_bsflag.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_buy_bsflag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // l_traderival
            // 
            this.l_traderival.BackColor = System.Drawing.Color.Transparent;
            this.l_traderival.Font = new System.Drawing.Font("宋体", 8F);
            this.l_traderival.Location = new System.Drawing.Point(42, 26);
            this.l_traderival.Name = "l_traderival";
            this.l_traderival.Size = new System.Drawing.Size(86, 22);
            this.l_traderival.TabIndex = 20;
            this.l_traderival.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_traderival.MouseMove += new System.Windows.Forms.MouseEventHandler(this.QuoteCardControl_MouseMove);
            this.l_traderival.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.l_traderival.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            // 
            // QuoteCardControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ContextMenuStrip = this.menu_view;
            this.Controls.Add(this.l_traderival);
            this.Controls.Add(this.l_buy_price);
            this.Controls.Add(this.l_time);
            this.Controls.Add(this.l_sell_price);
            this.Controls.Add(this.l_contract);
            this.Controls.Add(this.l_low_price);
            this.Controls.Add(this.l_high_prcie);
            this.Controls.Add(this.l_high);
            this.Controls.Add(this.l_low);
            this.Controls.Add(this.l_sell_bsflag);
            this.Controls.Add(this.l_buy_bsflag);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QuoteCardControl";
            this.Size = new System.Drawing.Size(170, 130);
            this.Load += new System.EventHandler(this.QuoteCardControl_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.QuoteCardControl_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NTContractPrice_MouseDown);
            this.menu_view.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label l_low;
        private System.Windows.Forms.Label l_high;
        private System.Windows.Forms.Label l_low_price;
        private System.Windows.Forms.Label l_high_prcie;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.Label l_time;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_open;
        private System.Windows.Forms.ToolStripMenuItem menuitem_xj_open;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuitem_sj_close;
        private System.Windows.Forms.Label l_sell_price;
        private System.Windows.Forms.Label l_buy_price;
        private System.Windows.Forms.Label l_sell_bsflag;
        private System.Windows.Forms.Label l_buy_bsflag;
        private System.Windows.Forms.ToolStripMenuItem menuitem_chart;
        private System.Windows.Forms.Label l_traderival;
    }
}

using DockForm = WeifenLuo.WinFormsUI.Docking;
namespace MemberClient
{
    partial class WarehouseReceiptForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.p_head = new System.Windows.Forms.Panel();
            this.b_print = new System.Windows.Forms.Button();
            this.tb_receipt_code = new System.Windows.Forms.TextBox();
            this.l_receipt_code = new System.Windows.Forms.Label();
            this.b_reset = new System.Windows.Forms.Button();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_whname = new System.Windows.Forms.Label();
            this.cbb_whname = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.menu_view.SuspendLayout();
            this.p_head.SuspendLayout();
            this.SuspendLayout();
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 28);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(871, 367);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 3;
            this.ntLoadingCircle.Visible = false;
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Menu;
            this.view_main.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 28);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersWidth = 40;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(871, 367);
            this.view_main.TabIndex = 1;
            this.view_main.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.view_main_CellDoubleClick);
            this.view_main.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.view_main_CellPainting);
            this.view_main.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.view_main_RowPostPaint);
            this.view_main.Paint += new System.Windows.Forms.PaintEventHandler(this.view_main_Paint);
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(101, 26);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(100, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // p_head
            // 
            this.p_head.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_head.Controls.Add(this.b_print);
            this.p_head.Controls.Add(this.tb_receipt_code);
            this.p_head.Controls.Add(this.l_receipt_code);
            this.p_head.Controls.Add(this.b_reset);
            this.p_head.Controls.Add(this.l_contract);
            this.p_head.Controls.Add(this.cbb_contract);
            this.p_head.Controls.Add(this.l_whname);
            this.p_head.Controls.Add(this.cbb_whname);
            this.p_head.Controls.Add(this.b_search);
            this.p_head.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_head.Location = new System.Drawing.Point(0, 0);
            this.p_head.Name = "p_head";
            this.p_head.Size = new System.Drawing.Size(871, 28);
            this.p_head.TabIndex = 13;
            // 
            // b_print
            // 
            this.b_print.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_print.Location = new System.Drawing.Point(659, 5);
            this.b_print.Name = "b_print";
            this.b_print.Size = new System.Drawing.Size(80, 19);
            this.b_print.TabIndex = 13;
            this.b_print.Text = "打印";
            this.b_print.UseVisualStyleBackColor = true;
            this.b_print.Click += new System.EventHandler(this.b_print_Click);
            // 
            // tb_receipt_code
            // 
            this.tb_receipt_code.Location = new System.Drawing.Point(62, 4);
            this.tb_receipt_code.Name = "tb_receipt_code";
            this.tb_receipt_code.Size = new System.Drawing.Size(149, 21);
            this.tb_receipt_code.TabIndex = 12;
            // 
            // l_receipt_code
            // 
            this.l_receipt_code.AutoSize = true;
            this.l_receipt_code.ForeColor = System.Drawing.Color.DimGray;
            this.l_receipt_code.Location = new System.Drawing.Point(3, 7);
            this.l_receipt_code.Name = "l_receipt_code";
            this.l_receipt_code.Size = new System.Drawing.Size(53, 12);
            this.l_receipt_code.TabIndex = 11;
            this.l_receipt_code.Text = "仓单编号";
            // 
            // b_reset
            // 
            this.b_reset.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_reset.Location = new System.Drawing.Point(751, 5);
            this.b_reset.Name = "b_reset";
            this.b_reset.Size = new System.Drawing.Size(80, 19);
            this.b_reset.TabIndex = 10;
            this.b_reset.Text = "重置";
            this.b_reset.UseVisualStyleBackColor = true;
            this.b_reset.Click += new System.EventHandler(this.b_reset_Click);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(224, 7);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(53, 12);
            this.l_contract.TabIndex = 7;
            this.l_contract.Text = "商品名称";
            // 
            // cbb_contract
            // 
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_contract.Location = new System.Drawing.Point(285, 4);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(110, 20);
            this.cbb_contract.TabIndex = 8;
            // 
            // l_whname
            // 
            this.l_whname.AutoSize = true;
            this.l_whname.ForeColor = System.Drawing.Color.DimGray;
            this.l_whname.Location = new System.Drawing.Point(400, 7);
            this.l_whname.Name = "l_whname";
            this.l_whname.Size = new System.Drawing.Size(53, 12);
            this.l_whname.TabIndex = 5;
            this.l_whname.Text = "仓库名称";
            // 
            // cbb_whname
            // 
            this.cbb_whname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_whname.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_whname.Font = new System.Drawing.Font("宋体", 8.8F);
            this.cbb_whname.FormattingEnabled = true;
            this.cbb_whname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_whname.Location = new System.Drawing.Point(459, 4);
            this.cbb_whname.Name = "cbb_whname";
            this.cbb_whname.Size = new System.Drawing.Size(110, 20);
            this.cbb_whname.TabIndex = 6;
            // 
            // b_search
            // 
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(573, 5);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(80, 19);
            this.b_search.TabIndex = 4;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            // 
            // WarehouseReceiptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(871, 395);
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_head);
            this.DockAreas = ((DockForm.DockAreas)(((((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight) 
            | DockForm.DockAreas.DockTop) 
            | DockForm.DockAreas.DockBottom) 
            | DockForm.DockAreas.Document)));
            this.KeyPreview = true;
            this.Name = "WarehouseReceiptForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "仓单查询";
            this.Text = "仓单查询";
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.menu_view.ResumeLayout(false);
            this.p_head.ResumeLayout(false);
            this.p_head.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.Panel p_head;
        private System.Windows.Forms.Button b_search;
        private System.Windows.Forms.Label l_contract;
        private System.Windows.Forms.ComboBox cbb_contract;
        private System.Windows.Forms.Label l_whname;
        private System.Windows.Forms.TextBox tb_receipt_code;
        private System.Windows.Forms.Label l_receipt_code;
        private System.Windows.Forms.Button b_reset;
        private System.Windows.Forms.ComboBox cbb_whname;
        private System.Windows.Forms.Button b_print;
    }
}

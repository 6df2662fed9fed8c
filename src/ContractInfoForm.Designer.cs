using DockForm = WeifenLuo.WinFormsUI.Docking;
namespace MemberClient
{
    partial class ContractInfoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                m_oMessageClient.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.view_main = new System.Windows.Forms.DataGridView();
            this.p_tool = new System.Windows.Forms.Panel();
            this.cb_contract = new System.Windows.Forms.ComboBox();
            this.l_contract = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).BeginInit();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // view_main
            // 
            this.view_main.AllowUserToAddRows = false;
            this.view_main.AllowUserToDeleteRows = false;
            this.view_main.AllowUserToOrderColumns = true;
            this.view_main.AllowUserToResizeRows = false;
            this.view_main.BackgroundColor = System.Drawing.Color.White;
            this.view_main.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.view_main.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.view_main.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.view_main.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.view_main.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.view_main.DefaultCellStyle = dataGridViewCellStyle2;
            this.view_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view_main.Location = new System.Drawing.Point(0, 40);
            this.view_main.Margin = new System.Windows.Forms.Padding(0);
            this.view_main.MultiSelect = false;
            this.view_main.Name = "view_main";
            this.view_main.ReadOnly = true;
            this.view_main.RowHeadersVisible = false;
            this.view_main.RowHeadersWidth = 20;
            this.view_main.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.view_main.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.view_main.RowTemplate.Height = 23;
            this.view_main.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.view_main.Size = new System.Drawing.Size(562, 270);
            this.view_main.TabIndex = 4;
            this.view_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_main_MouseDown);
            // 
            // p_tool
            // 
            this.p_tool.BackColor = System.Drawing.SystemColors.Control;
            this.p_tool.Controls.Add(this.cb_contract);
            this.p_tool.Controls.Add(this.l_contract);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(562, 40);
            this.p_tool.TabIndex = 5;
            // 
            // cb_contract
            // 
            this.cb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contract.FormattingEnabled = true;
            this.cb_contract.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cb_contract.Location = new System.Drawing.Point(45, 9);
            this.cb_contract.Name = "cb_contract";
            this.cb_contract.Size = new System.Drawing.Size(154, 20);
            this.cb_contract.TabIndex = 1;
            this.cb_contract.SelectedIndexChanged += new System.EventHandler(this.cb_contract_SelectedIndexChanged);
            // 
            // l_contract
            // 
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(12, 13);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(29, 12);
            this.l_contract.TabIndex = 0;
            this.l_contract.Text = "商品";
            // 
            // ContractInfoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(562, 310);
            this.CloseButton = false;
            this.Controls.Add(this.view_main);
            this.Controls.Add(this.p_tool);
            this.DockAreas = ((DockForm.DockAreas)((((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight)
                        | DockForm.DockAreas.DockTop)
                        | DockForm.DockAreas.DockBottom)
                        | DockForm.DockAreas.Document));
            this.Name = "ContractInfoForm";
            this.TabText = "商品信息";
            this.Text = "商品信息";
            this.Load += new System.EventHandler(this.ContractInfoForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.view_main)).EndInit();
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView view_main;
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.ComboBox cb_contract;
        private System.Windows.Forms.Label l_contract;
    }
}

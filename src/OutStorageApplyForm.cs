/*
 * Windows Forms dialog where a trader picks warehouse receipt blocks and submits a request to take
 * them out of storage, by exchanging messages with a business service through an HSMessageClient.
 * On load it fills the contract, warehouse and certificate-type lists, then sends request 13001
 * for receipts. The 13001 reply is stored and triggers request 13002 for the blocks of those
 * receipts, and the 13002 reply builds the tree. Submitting validates the form, sends 13004 with
 * the checked block ids and a hashed pickup password, and starts a timer that reports a timeout
 * unless the 13004 reply comes first. Every reply comes in through Message_MessageReceived and is
 * handled on the UI thread in MsgResponse, keyed by message id.
 */
namespace MemberClient
{
    using HolyskyComm.library;
    using HolyskyComm.message;
    using MemberClient.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class OutStorageApplyForm : Form, IFormSetting, IMessageDeal
    {
        private int m_CommitWaitTime = 120;
        /// <summary>
        /// Receipt rows from the last 13001 reply. These are the parents in the tree, and their
        /// rpid values feed the 13002 request.
        /// </summary>
        private DataTable m_dtDataTable_Main;
        /// <summary>
        /// Block rows from the last 13002 reply. They are matched to receipts by rpid, and each one
        /// is stored as the Tag of a child tree item.
        /// </summary>
        private DataTable m_dtDataTable_Sub;
        /// <summary>
        /// One client per form. It is connected in OnLoad and disposed in OnClosed, so no request
        /// can go out before the form loads.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Empty until OnLoad sets it from the form's string and window handle. It is sent as the
        /// Sender of every request, so replies can come back to this form's client.
        /// </summary>
        private string m_szIdentity = string.Empty;
        private Button b_cancle;
        private Button b_search;
        private Button b_submit;
        private ComboBox cbb_certtype;
        private ComboBox cbb_contract;
        private ComboBox cbb_whname;
        private ColumnHeader ch_code;
        private ColumnHeader ch_contractname;
        private ColumnHeader ch_dan;
        private ColumnHeader ch_qly;
        private ColumnHeader ch_san;
        private ColumnHeader ch_warehousename;
        private ColumnHeader ch_wght;
        private ColumnHeader ch_wghtsd;
        private IContainer components;
        private ImageList imglst;
        private Label l_certcode;
        private Label l_certtype;
        private Label l_contract;
        private Label l_errnotice;
        private Label l_line_2;
        private Label l_outstorage_pwd;
        private Label l_transactor;
        private Label l_whname;
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle;
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle_submit;
        private Panel p_bottom;
        private Panel p_center;
        private Panel p_top;
        private Panel panel1;
        private ProgressBar pb_status;
        private TextBox t__transactor;
        private TextBox t_certcode;
        private TextBox t_outstorage_pwd;
        private Timer timer;
        private TreeListView tlv_warehousereceipt;

        public OutStorageApplyForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sends a new 13001 query with the current contract and warehouse filters. The tree is
        /// rebuilt only when the 13001 and 13002 replies both arrive.
        /// </summary>
        private void b_search_Click(object sender, EventArgs e)
        {
            this.RefreshData(true);
        }

        /// <summary>
        /// The button stays disabled until MsgResponse handles the 13004 reply or timer_Tick
        /// reaches its timeout. This keeps a second request from going out while one is pending.
        /// </summary>
        private void b_submit_Click(object sender, EventArgs e)
        {
            try
            {
                string str;
                if (this.VailidateForm(out str))
                {
                    bool flag = false;
                    this.b_submit.Enabled = false;
                    HSMessageStruct annex = new HSMessageStruct();
                    // Message id 13004 is the one MsgResponse matches as 0x32cc. The sign is built
                    // from the shared format with the same arguments as the other requests.
                    annex.Sign = string.Format(GlobalInfo.g_MsgFormat, 13004, 1, GlobalInfo.g_iMsgQuantity);
                    annex.Sender = this.m_szIdentity;
                    annex.Receiver = Program.g_BizComm.ServiceIdentity;
                    // GetSubmitContent reads .Value from the selected ids. This is only reached
                    // after VailidateForm has confirmed that both combo boxes have a selection.
                    annex.Content = this.GetSubmitContent();
                    this.m_oMessageClient.Notify(annex.Receiver, annex.oMessageDocument);
                    flag = true;
                    this.l_errnotice.Visible = true;
                    this.l_errnotice.Text = "正在处理,请稍后...";
                    if (flag)
                    {
                        this.ntLoadingCircle_submit.Visible = true;
                        this.ntLoadingCircle_submit.Active = true;
                        // Resets the countdown so this submit gets the full wait. Any ticks left
                        // over from an earlier submit no longer count.
                        this.pb_status.Value = this.pb_status.Minimum;
                        this.timer.Start();
                    }
                }
                else
                {
                    MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        /// <summary>
        /// Collects the bnid of each checked block. Receipt items have children, so they are
        /// skipped, and only leaf items whose Tag is a DataRow add a value. If only parents were
        /// checked, the list stays empty.
        /// </summary>
        private List<string> Getbnids()
        {
            List<string> list = new List<string>();
            if (this.tlv_warehousereceipt.CheckedItems != null)
            {
                foreach (MemberClient.Controls.TreeListViewItem item in this.tlv_warehousereceipt.CheckedItems)
                {
                    if (((item.Items == null) || (item.Items.Count == 0)) && ((item.Tag != null) && (item.Tag is DataRow)))
                    {
                        DataRow tag = item.Tag as DataRow;
                        list.Add(tag[MyKeys.WarehouseReceiptDetail_res_bnid].ToString());
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the 13002 request from the stored receipts. For example, receipts with rpid 5 and
        /// 9 give "5,9," and then "5,9" once the trailing comma is trimmed. With no receipts the
        /// rpids value is an empty string.
        /// </summary>
        private Dictionary<string, object> GetDetailRequestContent()
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add(MyKeys.WarehouseReceiptApply_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            
            string str = string.Empty;
            if ((this.m_dtDataTable_Main != null) && (this.m_dtDataTable_Main.Rows.Count > 0))
            {
            		foreach (DataRow row in this.m_dtDataTable_Main.Rows)
		            {
		                str=str + String.Format("{0},", row[MyKeys.WarehouseReceipt_res_rpid]);
		            }
            }
            dictionary.Add(MyKeys.WarehouseReceiptDetail_req_rpids, str.Trim(new char[] { ',' }));
            return dictionary;
        }

        /// <summary>
        /// Builds the 13001 query. A contract or warehouse filter is added only when its combo box
        /// has a selection, so an empty list does not narrow the query.
        /// </summary>
        private Dictionary<string, object> GetRequestContent()
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add(MyKeys.WarehouseReceiptApply_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            if (this.cbb_contract.SelectedValue != null)
            {
                dictionary.Add(MyKeys.WarehouseReceiptApply_req_ctid, this.cbb_contract.SelectedValue);
            }
            if (this.cbb_whname.SelectedValue != null)
            {
                dictionary.Add(MyKeys.WarehouseReceiptApply_req_whid, this.cbb_whname.SelectedValue);
            }
            dictionary.Add(MyKeys.View_page, 0);
            // Asks for page 0 with up to 1000 rows (0x3e8) in a single request. No further pages
            // are requested.
            dictionary.Add(MyKeys.View_pagecount, 0x3e8);
            return dictionary;
        }

        /// <summary>
        /// Builds the 13004 payload. The pickup password is trimmed and then hashed with MD5 before
        /// it is sent, and the transactor and certificate code are trimmed. The int.Parse in the
        /// Selected properties throws OverflowException for a key above int range, and
        /// b_submit_Click catches and logs it.
        /// </summary>
        private Dictionary<string, object> GetSubmitContent()
        {
            return new Dictionary<string, object>
            { 
                { MyKeys.WarehouseReceiptApply_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid },
                { MyKeys.WarehouseReceiptApply_req_whid, this.SelectedWarehouseID.Value },
                { MyKeys.WarehouseReceiptApply_req_ctid, this.SelectedContractID.Value },
                { MyKeys.WarehouseReceiptApply_req_ope, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szDlealerCode },
                { MyKeys.WarehouseReceiptApply_req_opesrc, 11 },
                { MyKeys.WarehouseReceiptApply_req_descn, "" },
                { MyKeys.WarehouseReceiptApply_req_dlpwd, HSMD5.Instance().GetMD5(this.t_outstorage_pwd.Text.Trim()) },
                { MyKeys.WarehouseReceiptApply_req_transactor, this.t__transactor.Text.Trim() },
                { MyKeys.WarehouseReceiptApply_req_certtype, this.cbb_certtype.SelectedValue },
                { MyKeys.WarehouseReceiptApply_req_certcode, this.t_certcode.Text.Trim() },
                { MyKeys.WarehouseReceiptApply_req_bnids, this.Getbnids() }
            };
        }

        /// <summary>
        /// Binds the shared certificate-type dictionary to the combo box. Key becomes SelectedValue
        /// and Value is the text shown, and the first entry is preselected when there is one.
        /// </summary>
        private void InitCerttype()
        {
            if (GlobalInfo.dir_Certtype != null)
            {
                BindingSource source = new BindingSource();
                source.DataSource = GlobalInfo.dir_Certtype;
                this.cbb_certtype.DisplayMember = "Value";
                this.cbb_certtype.ValueMember = "Key";
                this.cbb_certtype.DataSource = source;
                if ((GlobalInfo.dir_Certtype != null) && (GlobalInfo.dir_Certtype.Count > 0))
                {
                    this.cbb_certtype.SelectedIndex = 0;
                }
            }
            else
            {
                this.cbb_certtype.Items.Clear();
            }
        }

        /// <summary>
        /// Copies the global contract list into an id-to-name dictionary and binds it to the combo
        /// box, preselecting the first entry. Two contracts with the same id make Dictionary.Add
        /// throw, and OnLoad does not catch that.
        /// </summary>
        private void InitContract()
        {
            if (GlobalInfo.g_oContractList.Count > 0)
            {
                Dictionary<long, string> dic = new Dictionary<long, string>();
                foreach (ContractInfo info in GlobalInfo.g_oContractList)
                {
                    dic.Add(info.m_lId, info.m_szName);
                }
                BindingSource source = new BindingSource();
                source.DataSource = dic;
                this.cbb_contract.DisplayMember = "Value";
                this.cbb_contract.ValueMember = "Key";
                this.cbb_contract.DataSource = source;
                if ((dic != null) && (dic.Count > 0))
                {
                    this.cbb_contract.SelectedIndex = 0;
                }
            }
            else
            {
                this.cbb_contract.Items.Clear();
            }
        }

        /// <summary>
        /// Builds a whid-to-name map from the global warehouse table. long.Parse throws if a whid
        /// cell is not numeric, and a duplicate whid makes Add throw, before any binding happens.
        /// </summary>
        private void InitWarehouse()
        {
            if ((GlobalInfo.g_dtWareHouse != null) && (GlobalInfo.g_dtWareHouse.Rows.Count > 0))
            {
                Dictionary<long, string> dic = new Dictionary<long, string>();
                foreach (DataRow row in GlobalInfo.g_dtWareHouse.Rows)
                {
                    dic.Add(long.Parse(row[MyKeys.WareHouse_whid].ToString()), row[MyKeys.WareHouse_whname].ToString());
                }
                BindingSource source = new BindingSource();
                source.DataSource = dic;
                this.cbb_whname.DisplayMember = "Value";
                this.cbb_whname.ValueMember = "Key";
                this.cbb_whname.DataSource = source;
                if ((dic != null) && (dic.Count > 0))
                {
                    this.cbb_whname.SelectedIndex = 0;
                }
            }
            else
            {
                this.cbb_whname.Items.Clear();
            }
        }

        /// <summary>
        /// Lays out three docked panels: the filter bar on top, the receipt tree with the
        /// pickup-person fields in the middle, and the submit area at the bottom. It wires the
        /// search, submit and timer handlers and sets the timer to 1000 ms. Enter triggers submit
        /// and Escape triggers cancel, which closes the dialog with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MemberClient.Controls.TreeListViewItemCollection.TreeListViewItemCollectionComparer comparer = new MemberClient.Controls.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutStorageApplyForm));
            this.p_top = new System.Windows.Forms.Panel();
            this.l_contract = new System.Windows.Forms.Label();
            this.cbb_contract = new System.Windows.Forms.ComboBox();
            this.l_whname = new System.Windows.Forms.Label();
            this.cbb_whname = new System.Windows.Forms.ComboBox();
            this.b_search = new System.Windows.Forms.Button();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.ntLoadingCircle_submit = new HolyskyComm.tool.HSLoadingCircle();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_submit = new System.Windows.Forms.Button();
            this.p_center = new System.Windows.Forms.Panel();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.tlv_warehousereceipt = new TreeListView();
            this.ch_code = new System.Windows.Forms.ColumnHeader();
            this.ch_contractname = new System.Windows.Forms.ColumnHeader();
            this.ch_warehousename = new System.Windows.Forms.ColumnHeader();
            this.ch_san = new System.Windows.Forms.ColumnHeader();
            this.ch_dan = new System.Windows.Forms.ColumnHeader();
            this.ch_qly = new System.Windows.Forms.ColumnHeader();
            this.ch_wghtsd = new System.Windows.Forms.ColumnHeader();
            this.ch_wght = new System.Windows.Forms.ColumnHeader();
            this.imglst = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbb_certtype = new System.Windows.Forms.ComboBox();
            this.t_certcode = new System.Windows.Forms.TextBox();
            this.l_certcode = new System.Windows.Forms.Label();
            this.l_certtype = new System.Windows.Forms.Label();
            this.t__transactor = new System.Windows.Forms.TextBox();
            this.l_transactor = new System.Windows.Forms.Label();
            this.t_outstorage_pwd = new System.Windows.Forms.TextBox();
            this.l_outstorage_pwd = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_top.SuspendLayout();
            this.p_bottom.SuspendLayout();
            this.p_center.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.p_top.Controls.Add(this.l_contract);
            this.p_top.Controls.Add(this.cbb_contract);
            this.p_top.Controls.Add(this.l_whname);
            this.p_top.Controls.Add(this.cbb_whname);
            this.p_top.Controls.Add(this.b_search);
            this.p_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.p_top.Location = new System.Drawing.Point(0, 0);
            this.p_top.Name = "p_top";
            this.p_top.Size = new System.Drawing.Size(644, 33);
            this.p_top.TabIndex = 0;
            this.l_contract.AutoSize = true;
            this.l_contract.ForeColor = System.Drawing.Color.DimGray;
            this.l_contract.Location = new System.Drawing.Point(7, 11);
            this.l_contract.Name = "l_contract";
            this.l_contract.Size = new System.Drawing.Size(53, 12);
            this.l_contract.TabIndex = 12;
            this.l_contract.Text = "商品名称";
            this.cbb_contract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_contract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_contract.Font = new System.Drawing.Font("宋体", 8.8f);
            this.cbb_contract.FormattingEnabled = true;
            this.cbb_contract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_contract.Location = new System.Drawing.Point(0x44, 8);
            this.cbb_contract.Name = "cbb_contract";
            this.cbb_contract.Size = new System.Drawing.Size(110, 20);
            this.cbb_contract.TabIndex = 0;
            this.l_whname.AutoSize = true;
            this.l_whname.ForeColor = System.Drawing.Color.DimGray;
            this.l_whname.Location = new System.Drawing.Point(0xbf, 11);
            this.l_whname.Name = "l_whname";
            this.l_whname.Size = new System.Drawing.Size(53, 12);
            this.l_whname.TabIndex = 10;
            this.l_whname.Text = "仓库名称";
            this.cbb_whname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_whname.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_whname.Font = new System.Drawing.Font("宋体", 8.8f);
            this.cbb_whname.FormattingEnabled = true;
            this.cbb_whname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_whname.Location = new System.Drawing.Point(250, 8);
            this.cbb_whname.Name = "cbb_whname";
            this.cbb_whname.Size = new System.Drawing.Size(110, 20);
            this.cbb_whname.TabIndex = 1;
            this.b_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_search.Location = new System.Drawing.Point(0x1a6, 3);
            this.b_search.Name = "b_search";
            this.b_search.Size = new System.Drawing.Size(70, 0x1b);
            this.b_search.TabIndex = 2;
            this.b_search.Text = "查询";
            this.b_search.UseVisualStyleBackColor = true;
            this.b_search.Click += new System.EventHandler(this.b_search_Click);
            this.p_bottom.Controls.Add(this.l_line_2);
            this.p_bottom.Controls.Add(this.pb_status);
            this.p_bottom.Controls.Add(this.l_errnotice);
            this.p_bottom.Controls.Add(this.ntLoadingCircle_submit);
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_submit);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 0x165);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(644, 0x37);
            this.p_bottom.TabIndex = 1;
            this.l_line_2.BackColor = System.Drawing.Color.DimGray;
            this.l_line_2.Location = new System.Drawing.Point(-6, 2);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(660, 1);
            this.l_line_2.TabIndex = 15;
            this.pb_status.Location = new System.Drawing.Point(0x1a7, 0x16);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 14;
            this.pb_status.Visible = false;
            this.l_errnotice.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(0x22, 0x10);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(0x153, 0x15);
            this.l_errnotice.TabIndex = 13;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ntLoadingCircle_submit.Active = false;
            this.ntLoadingCircle_submit.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle_submit.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle_submit.InnerCircleRadius = 5;
            this.ntLoadingCircle_submit.Location = new System.Drawing.Point(0x17b, 0x10);
            this.ntLoadingCircle_submit.Name = "ntLoadingCircle_submit";
            this.ntLoadingCircle_submit.NumberSpoke = 12;
            this.ntLoadingCircle_submit.OuterCircleRadius = 11;
            this.ntLoadingCircle_submit.RotationSpeed = 100;
            this.ntLoadingCircle_submit.Size = new System.Drawing.Size(0x30, 0x19);
            this.ntLoadingCircle_submit.SpokeThickness = 2;
            this.ntLoadingCircle_submit.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle_submit.TabIndex = 12;
            this.ntLoadingCircle_submit.Visible = false;
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_cancle.Location = new System.Drawing.Point(0x213, 0x10);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 0x1b);
            this.b_cancle.TabIndex = 1;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            this.b_submit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_submit.Location = new System.Drawing.Point(0x1b5, 0x10);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(70, 0x1b);
            this.b_submit.TabIndex = 0;
            this.b_submit.Text = "提交";
            this.b_submit.UseVisualStyleBackColor = true;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            this.p_center.AutoScroll = true;
            this.p_center.Controls.Add(this.ntLoadingCircle);
            this.p_center.Controls.Add(this.tlv_warehousereceipt);
            this.p_center.Controls.Add(this.panel1);
            this.p_center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_center.Location = new System.Drawing.Point(0, 33);
            this.p_center.Name = "p_center";
            this.p_center.Size = new System.Drawing.Size(644, 0x144);
            this.p_center.TabIndex = 2;
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.BackColor = System.Drawing.Color.White;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(644, 258);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 4;
            this.ntLoadingCircle.Visible = false;
            this.tlv_warehousereceipt.AllowColumnReorder = true;
            this.tlv_warehousereceipt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlv_warehousereceipt.CheckBoxes = CheckBoxesTypes.Recursive;
            this.tlv_warehousereceipt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ch_code, this.ch_contractname, this.ch_warehousename, this.ch_san, this.ch_dan, this.ch_qly, this.ch_wghtsd, this.ch_wght });
            comparer.Column = 0;
            comparer.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.tlv_warehousereceipt.Comparer = comparer;
            this.tlv_warehousereceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlv_warehousereceipt.GridLines = true;
            this.tlv_warehousereceipt.HideSelection = false;
            this.tlv_warehousereceipt.Location = new System.Drawing.Point(0, 0);
            this.tlv_warehousereceipt.Name = "tlv_warehousereceipt";
            this.tlv_warehousereceipt.Size = new System.Drawing.Size(644, 258);
            this.tlv_warehousereceipt.SmallImageList = this.imglst;
            this.tlv_warehousereceipt.TabIndex = 0;
            this.tlv_warehousereceipt.UseCompatibleStateImageBehavior = false;
            this.ch_code.Text = "仓单号和块号";
            this.ch_code.Width = 200;
            this.ch_contractname.Text = "商品名称";
            this.ch_contractname.Width = 0xcb;
            this.ch_warehousename.Text = "仓库名称";
            this.ch_warehousename.Width = 100;
            this.ch_san.Text = "条块";
            this.ch_san.Width = 100;
            this.ch_dan.Text = "牌号";
            this.ch_dan.Width = 100;
            this.ch_qly.Text = "实际成色(%)";
            this.ch_qly.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ch_qly.Width = 0x6a;
            this.ch_wghtsd.Text = "标准重量(KG)";
            this.ch_wghtsd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ch_wghtsd.Width = 100;
            this.ch_wght.Text = "实际重量(KG)";
            this.ch_wght.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ch_wght.Width = 100;
            this.imglst.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imglst.TransparentColor = System.Drawing.Color.Transparent;
            this.imglst.Images.SetKeyName(0, "");
            this.imglst.Images.SetKeyName(1, "");
            this.imglst.Images.SetKeyName(2, "");
            this.imglst.Images.SetKeyName(3, "");
            this.panel1.Controls.Add(this.cbb_certtype);
            this.panel1.Controls.Add(this.t_certcode);
            this.panel1.Controls.Add(this.l_certcode);
            this.panel1.Controls.Add(this.l_certtype);
            this.panel1.Controls.Add(this.t__transactor);
            this.panel1.Controls.Add(this.l_transactor);
            this.panel1.Controls.Add(this.t_outstorage_pwd);
            this.panel1.Controls.Add(this.l_outstorage_pwd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 258);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(644, 0x42);
            this.panel1.TabIndex = 5;
            this.cbb_certtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_certtype.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbb_certtype.Font = new System.Drawing.Font("宋体", 8.8f);
            this.cbb_certtype.FormattingEnabled = true;
            this.cbb_certtype.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbb_certtype.Location = new System.Drawing.Point(0x170, 9);
            this.cbb_certtype.Name = "cbb_certtype";
            this.cbb_certtype.Size = new System.Drawing.Size(0x94, 20);
            this.cbb_certtype.TabIndex = 1;
            this.t_certcode.Location = new System.Drawing.Point(0x170, 0x24);
            this.t_certcode.Name = "t_certcode";
            this.t_certcode.Size = new System.Drawing.Size(0x94, 0x15);
            this.t_certcode.TabIndex = 2;
            this.l_certcode.AutoSize = true;
            this.l_certcode.ForeColor = System.Drawing.Color.DimGray;
            this.l_certcode.Location = new System.Drawing.Point(0x111, 0x27);
            this.l_certcode.Name = "l_certcode";
            this.l_certcode.Size = new System.Drawing.Size(0x59, 12);
            this.l_certcode.TabIndex = 0x13;
            this.l_certcode.Text = "提货人证件号码";
            this.l_certtype.AutoSize = true;
            this.l_certtype.ForeColor = System.Drawing.Color.DimGray;
            this.l_certtype.Location = new System.Drawing.Point(0x10f, 12);
            this.l_certtype.Name = "l_certtype";
            this.l_certtype.Size = new System.Drawing.Size(0x59, 12);
            this.l_certtype.TabIndex = 0x11;
            this.l_certtype.Text = "提货人证件类型";
            this.t__transactor.Location = new System.Drawing.Point(0x44, 9);
            this.t__transactor.Name = "t__transactor";
            this.t__transactor.Size = new System.Drawing.Size(0x94, 0x15);
            this.t__transactor.TabIndex = 0;
            this.l_transactor.AutoSize = true;
            this.l_transactor.ForeColor = System.Drawing.Color.DimGray;
            this.l_transactor.Location = new System.Drawing.Point(7, 12);
            this.l_transactor.Name = "l_transactor";
            this.l_transactor.Size = new System.Drawing.Size(0x29, 12);
            this.l_transactor.TabIndex = 15;
            this.l_transactor.Text = "提货人";
            this.t_outstorage_pwd.Location = new System.Drawing.Point(0x44, 0x24);
            this.t_outstorage_pwd.Name = "t_outstorage_pwd";
            this.t_outstorage_pwd.PasswordChar = '*';
            this.t_outstorage_pwd.Size = new System.Drawing.Size(0x94, 0x15);
            this.t_outstorage_pwd.TabIndex = 3;
            this.l_outstorage_pwd.AutoSize = true;
            this.l_outstorage_pwd.ForeColor = System.Drawing.Color.DimGray;
            this.l_outstorage_pwd.Location = new System.Drawing.Point(9, 0x27);
            this.l_outstorage_pwd.Name = "l_outstorage_pwd";
            this.l_outstorage_pwd.Size = new System.Drawing.Size(0x35, 12);
            this.l_outstorage_pwd.TabIndex = 13;
            this.l_outstorage_pwd.Text = "提货密码";
            this.timer.Interval = 0x3e8;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            base.AcceptButton = this.b_submit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(644, 0x19c);
            base.Controls.Add(this.p_center);
            base.Controls.Add(this.p_bottom);
            base.Controls.Add(this.p_top);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "OutStorageApplyForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出库申请";
            this.p_top.ResumeLayout(false);
            this.p_top.PerformLayout();
            this.p_bottom.ResumeLayout(false);
            this.p_center.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the tree with receipts as parents and their blocks as children. Only blocks
        /// whose status is 1 are listed. A receipt with no such block, or a table without the
        /// rpcode column, adds no item. Items are cleared on every call, so an empty reply leaves
        /// the tree empty.
        /// </summary>
        private void InitTreeListViewData()
        {
            try
            {
                this.tlv_warehousereceipt.Items.Clear();
                if (((this.m_dtDataTable_Main != null) && (this.m_dtDataTable_Sub != null)) && (this.m_dtDataTable_Main.Rows.Count > 0))
                {
                    foreach (DataRow row in this.m_dtDataTable_Main.Rows)
                    {
                        // The filter matches blocks of this receipt whose status is 1. For
                        // example, rpid 42 gives "<rpid column>='42' and <status column>=1", with
                        // the value quoted as a string.
                        DataRow[] blockRows = this.m_dtDataTable_Sub.Select(string.Concat(new object[] {MyKeys.WarehouseReceiptDetail_res_rpid, "='", row[MyKeys.WarehouseReceipt_res_rpid], "' and ", MyKeys.WarehouseReceiptDetail_res_status, "=1" }));
                        if (((blockRows != null) && (blockRows.Length > 0)) && row.Table.Columns.Contains(MyKeys.WarehouseReceipt_req_rpcode))
                        {
                            string rpcode = row[MyKeys.WarehouseReceipt_req_rpcode].ToString();
                            string ctname = row[MyKeys.WarehouseReceipt_res_ctname].ToString();
                            // Image index 1 marks receipt rows and index 3 marks block rows in
                            // imglst.
                            MemberClient.Controls.TreeListViewItem receiptItem = new MemberClient.Controls.TreeListViewItem(rpcode, 1);
                            // The Tag holds the source row. Getbnids later reads the block Tags to
                            // get the bnid values it submits.
                            receiptItem.Tag = row;
                            string whname = string.Empty;
                            if (row.Table.Columns.Contains(MyKeys.WarehouseReceipt_res_whname))
                            {
                                whname = row[MyKeys.WarehouseReceipt_res_whname].ToString();
                            }
                            // The seven subitems fill the columns after the code column. A receipt
                            // shows only the contract and warehouse name and leaves the
                            // block-level columns blank.
                            receiptItem.SubItems.AddRange(new string[] { ctname, whname, "", "", "", "", "" });
                            this.tlv_warehousereceipt.Items.Add(receiptItem);
                            foreach (DataRow blockRow in blockRows)
                            {
                                string bncode = blockRow[MyKeys.WarehouseReceiptDetail_res_bncode].ToString();
                                MemberClient.Controls.TreeListViewItem blockItem = new MemberClient.Controls.TreeListViewItem(bncode, 3);
                                blockItem.Tag = blockRow;
                                string san = string.Empty;
                                if (blockRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_san))
                                {
                                    san = blockRow[MyKeys.WarehouseReceiptDetail_res_san].ToString();
                                }
                                string dan = string.Empty;
                                if (blockRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_dan))
                                {
                                    dan = blockRow[MyKeys.WarehouseReceiptDetail_res_dan].ToString();
                                }
                                string qly = string.Empty;
                                if (blockRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_qly))
                                {
                                    qly = blockRow[MyKeys.WarehouseReceiptDetail_res_qly].ToString();
                                }
                                string wghtsd = string.Empty;
                                if (blockRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_wghtsd))
                                {
                                    wghtsd = blockRow[MyKeys.WarehouseReceiptDetail_res_wghtsd].ToString();
                                }
                                string wght = string.Empty;
                                if (blockRow.Table.Columns.Contains(MyKeys.WarehouseReceiptDetail_res_wght))
                                {
                                    wght = blockRow[MyKeys.WarehouseReceiptDetail_res_wght].ToString();
                                }
                                // Blocks repeat their receipt's contract and warehouse names. Any
                                // column missing from the table shows as empty text instead of
                                // throwing.
                                blockItem.SubItems.AddRange(new string[] { ctname, whname, san, dan, qly, wghtsd, wght });
                                receiptItem.Items.Add(blockItem);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        /// <summary>
        /// Replies that arrive after the window handle exists are marshalled with BeginInvoke to
        /// the UI thread, because MsgResponse touches controls. A reply that arrives before the
        /// handle is created is dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct annex = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse method = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                if (base.IsHandleCreated)
                {
                    this.BeginInvoke(method, new object[] { annex });
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // The case values are the request ids written in hex: 0x32c9 is 13001, 0x32ca is
                // 13002 and 0x32cc is 13004.
                switch (msg.MsgId)
                {
                    case 0x32c9:
                        if (msg.MsgType == enHSMessageType.Receive)
                        {
                            DataTable content = msg.Content as DataTable;
                            if (content != null)
                            {
                                this.m_dtDataTable_Main = content;
                                this.RefreshDetailData(true);
                                // Breaks before hiding the loading circle, so it keeps spinning
                                // until the 13002 reply it just requested is handled.
                                break;
                            }
                        }
                        // Reached when 13001 is not a Receive or has no table. The wait indicator
                        // stops, and the tree keeps whatever it showed before.
                        this.ntLoadingCircle.Visible = false;
                        this.ntLoadingCircle.Active = false;
                        break;

                    case 0x32ca:
                        if (msg.MsgType == enHSMessageType.Receive)
                        {
                            DataTable blockTable = msg.Content as DataTable;
                            if (blockTable != null)
                            {
                                this.m_dtDataTable_Sub = blockTable;
                                // A failed or empty 13002 reply leaves the old tree in place. Only
                                // a new table replaces the block data and rebuilds the tree.
                                this.InitTreeListViewData();
                            }
                        }
                        this.ntLoadingCircle.Visible = false;
                        this.ntLoadingCircle.Active = false;
                        break;

                    case 0x32cc:
                        // Stops the countdown first, so a timer tick cannot overwrite this outcome
                        // with the timeout text. Then it restores the controls the same way the
                        // timeout path does.
                        this.timer.Stop();
                        this.ntLoadingCircle_submit.Active = false;
                        this.ntLoadingCircle_submit.Visible = false;
                        this.pb_status.Visible = false;
                        this.l_errnotice.Visible = true;
                        this.b_submit.Enabled = true;
                        this.l_errnotice.Text = "";
                        if (msg.MsgType == enHSMessageType.Receive)
                        {
                            this.l_errnotice.Text = "提交出库申请成功!";
                            MessageBoxEx.Show(this, this.l_errnotice.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Setting DialogResult closes the modal dialog with OK after the
                            // success box is dismissed.
                            base.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            // On failure the reason from ErrMsg is shown both in the message box
                            // and in the notice label. If there is no ErrMsg, only the generic
                            // failure text appears.
                            ErrMsg content = msg.Content as ErrMsg;
                            string text = "提交出库申请失败!\r\n\r\n";
                            if (content != null)
                            {
                                text = text + string.Format("原因：{0}", content.FormatErrMessage);
                                this.l_errnotice.Text = content.FormatErrMessage;
                            }
                            MessageBoxEx.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.b_submit.Select();
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes the message client after the form closes, so replies that arrive later are no
        /// longer delivered to this form.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.m_oMessageClient != null)
            {
                this.m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// The order matters here. Reading Handle creates the window so it can be part of the
        /// identity. The handler is attached before Connect so no reply is missed. The combo boxes
        /// are filled before RefreshData, because GetRequestContent reads their selections.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.SetLanguage();
            this.SetFormStyle();
            this.m_szIdentity = base.ToString() + "_" + base.Handle.ToString();
            this.m_oMessageClient.Identity = this.m_szIdentity;
            this.m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
            this.m_oMessageClient.Connect(HSMessageServer.ServerSite);
            this.InitContract();
            this.InitWarehouse();
            this.InitCerttype();
            this.RefreshData(true);
        }

        /// <summary>
        /// Sends query 13001. Its reply is handled in MsgResponse, which chains the 13002 detail
        /// request. showwait only controls the loading circle over the tree.
        /// </summary>
        private void RefreshData(bool showwait)
        {
            try
            {
                HSMessageStruct annex = new HSMessageStruct();
                annex.Sign = string.Format(GlobalInfo.g_MsgFormat, 13001, 1, GlobalInfo.g_iMsgQuantity);
                annex.Sender = this.m_szIdentity;
                annex.Receiver = Program.g_BizComm.ServiceIdentity;
                annex.Content = this.GetRequestContent();
                this.m_oMessageClient.Notify(annex.Receiver, annex.oMessageDocument);
                if (showwait)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        /// <summary>
        /// Sends 13002 for the receipts held in m_dtDataTable_Main. It must run after the 13001
        /// reply has been stored, which is the only place it is called from.
        /// </summary>
        private void RefreshDetailData(bool showwait)
        {
            try
            {
                HSMessageStruct annex = new HSMessageStruct();
                annex.Sign = string.Format(GlobalInfo.g_MsgFormat, 13002, 1, GlobalInfo.g_iMsgQuantity);
                annex.Sender = this.m_szIdentity;
                annex.Receiver = Program.g_BizComm.ServiceIdentity;
                annex.Content = this.GetDetailRequestContent();
                this.m_oMessageClient.Notify(annex.Receiver, annex.oMessageDocument);
                if (showwait)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        /// <summary>
        /// Turns on double-buffered user painting to cut flicker, and sets the icon from the shared
        /// picture store.
        /// </summary>
        public void SetFormStyle()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            base.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }

        public void SetLanguage()
        {
        }

        /// <summary>
        /// Fires every 1000 ms while a submit is pending. With the ProgressBar default maximum of
        /// 100 and step 1, the timeout message appears after about 100 ticks if no 13004 reply
        /// arrives. The bar's value is reset when a submit starts, so each submit gets the full
        /// wait.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.pb_status.Value < this.pb_status.Maximum)
            {
                this.pb_status.Value += this.pb_status.Step;
            }
            else
            {
                // Timeout path: it restores the buttons and indicators the same way a 13004 reply
                // does, but shows the retry text instead of a result.
                this.timer.Stop();
                this.ntLoadingCircle_submit.Active = false;
                this.ntLoadingCircle_submit.Visible = false;
                this.pb_status.Visible = false;
                this.l_errnotice.Visible = true;
                this.l_errnotice.Text = "申请超时,请重试!";
                this.b_submit.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure. It focuses the
        /// offending control and returns its message for b_submit_Click to show. Only a true result
        /// lets a request be sent.
        /// </summary>
        private bool VailidateForm(out string errorMsg)
        {
            errorMsg = string.Empty;
            if (this.cbb_contract.SelectedValue == null)
            {
                this.cbb_contract.Focus();
                errorMsg = "必须要选择商品！";
                return false;
            }
            if (this.cbb_whname.SelectedValue == null)
            {
                this.cbb_whname.Focus();
                errorMsg = "必须要选择仓库！";
                return false;
            }
            // Any checked item passes this check, including a receipt row. Getbnids only collects
            // leaf blocks, though.
            MemberClient.Controls.TreeListViewItem[] checkedItems = this.tlv_warehousereceipt.CheckedItems;
            if ((checkedItems == null) || (checkedItems.Length == 0))
            {
                this.tlv_warehousereceipt.Focus();
                errorMsg = "必须要选择仓单！";
                return false;
            }
            if (string.IsNullOrEmpty(this.t__transactor.Text.Trim()))
            {
                this.t__transactor.Focus();
                errorMsg = "提货人不能够为空！";
                return false;
            }
            if (string.IsNullOrEmpty(this.t_certcode.Text.Trim()))
            {
                this.t_certcode.Focus();
                errorMsg = "提货人证件号码不能够为空！";
                return false;
            }
            if (this.cbb_certtype.SelectedValue == null)
            {
                this.cbb_certtype.Focus();
                errorMsg = "必须要选择提货人证件类型！";
                return false;
            }
            if (string.IsNullOrEmpty(this.t_outstorage_pwd.Text.Trim()))
            {
                this.t_outstorage_pwd.Focus();
                errorMsg = "提货密码不能够为空！";
                return false;
            }
            string str = this.t_outstorage_pwd.Text.Trim();
            // The length counts after trimming, and both bounds are inclusive (0x10 is 16). For
            // example, "12345" fails, while "123456" and a 16-character password pass.
            if ((str.Length < 6) || (str.Length > 0x10))
            {
                this.t_outstorage_pwd.Focus();
                errorMsg = "提货密码长度必须为6-16位";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns the contract key into an int, or null when nothing is selected. The keys were
        /// stored as long in InitContract.
        /// </summary>
        private int? SelectedContractID
        {
            get
            {
                if (this.cbb_contract.SelectedValue != null)
                {
                    return new int?(int.Parse(this.cbb_contract.SelectedValue.ToString()));
                }
                return null;
            }
        }

        /// <summary>
        /// Turns the warehouse key into an int, or null when nothing is selected. The keys come
        /// from the long whid values parsed in InitWarehouse.
        /// </summary>
        private int? SelectedWarehouseID
        {
            get
            {
                if (this.cbb_whname.SelectedValue != null)
                {
                    return new int?(int.Parse(this.cbb_whname.SelectedValue.ToString()));
                }
                return null;
            }
        }
    }
}

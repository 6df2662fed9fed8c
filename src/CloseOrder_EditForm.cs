/*
 * Modal dialog that places a closing order against one hold order of the chosen contract, in the
 * direction opposite to that hold. The caller fills m_oOrderSubmitInfo before showing it. Load
 * then binds the contract list, and InitData selects the caller's contract, which fires
 * cb_contract_SelectedIndexChanged. That handler loads the matching hold orders, sets the quantity
 * range and seeds the price. SubmitOrder checks the inputs, sends the order as a dictionary
 * through the message client, then locks the form and runs a one-second timer. The form is
 * unlocked when MsgResponse receives the Trade_Order reply, or when the timer reaches its limit.
 * Quote pushes update the card only while m_bIsAcceptQuote is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using HolyskyComm.library;
using HolyskyComm.message;

using MemberClient.Controls;

namespace MemberClient
{
    /// <summary>
    /// 委托调期(平仓)对话框:对选定的持货单按反方向下调期委托
    /// </summary>
    public partial class CloseOrder_EditForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Connected and subscribed in Load; disposed in FormClosing, and in Load's catch when
        /// setting up fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 调用方传入:商品、调期委托的买卖方向(与持货方向相反)、持货单号、数量、价格
        /// </summary>
        public OrderSubmitInfo m_oOrderSubmitInfo = new OrderSubmitInfo();
        /// <summary>
        /// 选择的商品位置
        /// </summary>
        private int m_iContractSelIndex = -1;
        /// <summary>
        /// 是否接收行情
        /// </summary>
        private bool m_bIsAcceptQuote = false;
        /// <summary>
        /// 选择的商品
        /// </summary>
        private ContractInfo m_SelContract = null;
        /// <summary>
        /// 身份信息
        /// </summary>
        private string m_szIdentity = String.Empty;
        /// <summary>
        /// 调期委托的买卖方向(持货方向的反方向)
        /// </summary>
        private enBuyOrSellType m_enBuyOrSellType = enBuyOrSellType.Sell;
        /// <summary>
        /// 可调期的持货单:持货单号 → 可调期数量(数量 - 冻结数量)
        /// </summary>
        private Dictionary<string, decimal> m_dirHoldQty = new Dictionary<string, decimal>();
        /// <summary>
        /// 不在持货单列表中、只由调用方给出的持货单号
        /// </summary>
        private string m_szCallerHoldNumber = String.Empty;
        /// <summary>
        /// 委托最多等待时间
        /// </summary>
        private int m_CommitWaitTime = 120;

        #region 初始化加载
        /// <summary>
        /// 构造函数
        /// </summary>
        public CloseOrder_EditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 调期委托对应的持货方向
        /// </summary>
        private enBuyOrSellType HoldBuyOrSellType
        {
            // Inverts the order direction: a sell order closes buy holds and a buy order closes
            // sell holds. InitHoldOrder and InitQty filter and limit by this value.
            get { return m_enBuyOrSellType == enBuyOrSellType.Buy ? enBuyOrSellType.Sell : enBuyOrSellType.Buy; }
        }

        private void CloseOrder_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; setting DialogResult closes the modal dialog with Cancel.
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void CloseOrder_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timeout timer, so it cannot tick against a form that is closing.
            this.timer.Stop();
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
            // Stores the closing position in a global, so the next dialog opened in Load starts at
            // the same spot.
            GlobalInfo.g_pOrderFormLoaction = this.Location;
        }

        private void CloseOrder_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle, so the identity is unique per open
                // dialog and BeginInvoke can work once pushes arrive.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                string szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Real_Quote, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });
                szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Shutdown, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });
                szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Real_Quote_PV, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });

                // The order matters. The contract list must be bound before InitData sets
                // SelectedValue, because that assignment fires the handler that loads holds,
                // quantity and price.
                this.SetFormStyle();
                this.SetLanguage();

                this.InitTraderType();
                this.InitContract();
                this.InitData();

                // An empty point means no dialog has closed yet, so the designer's CenterParent
                // start position stays in force.
                if (GlobalInfo.g_pOrderFormLoaction != Point.Empty)
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = GlobalInfo.g_pOrderFormLoaction;
                }
            }
            catch (Exception ex)
            {
                // When setting up fails, the client is disposed and the dialog closes, so no
                // half-built order form stays open.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
                MessageBox.Show(this, "初始化窗口失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// 加载交易类型
        /// </summary>
        private void InitTraderType()
        {
            // When the global dictionary is empty, the combo is cleared and GetOrder_Close sends 0
            // as the trader type.
            if (GlobalInfo.dir_TraderLimiteType.Count > 0)
            {
                BindingSource bindingSource1 = new BindingSource();
                bindingSource1.DataSource = GlobalInfo.dir_TraderLimiteType;
                cbb_traderType.DisplayMember = "Value";
                cbb_traderType.ValueMember = "Key";
                cbb_traderType.DataSource = bindingSource1;
                this.cbb_traderType.SelectedIndex = 0;
            }
            else
            {
                cbb_traderType.Items.Clear();
            }
        }

        /// <summary>
        /// 初始化商品信息
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Resetting to -1 lets the handler treat the next real selection, including index
                // 0, as a change.
                m_iContractSelIndex = -1;
                Dictionary<long, string> dic_Contract = new Dictionary<long, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList contractList = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo info in contractList)
                    {
                        // Lists only contracts whose show right is exactly 1; a repeated id keeps
                        // its first name.
                        if (!dic_Contract.ContainsKey(info.m_lId)
                            && info.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            dic_Contract.Add(info.m_lId, info.m_szName);
                        }
                    }
                }

                if (dic_Contract.Count > 0)
                {
                    // Detaching the handler stops binding and the -1 reset from loading a
                    // contract; the selection is made later in InitData.
                    this.cb_contract.SelectedIndexChanged -= new EventHandler(cb_contract_SelectedIndexChanged);
                    BindingSource bindingSource1 = new BindingSource();
                    bindingSource1.DataSource = dic_Contract;
                    cb_contract.DataSource = bindingSource1;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    cb_contract.SelectedIndex = -1;
                    this.cb_contract.SelectedIndexChanged += new EventHandler(cb_contract_SelectedIndexChanged);
                }
                else
                {
                    // With no contract to show, no selection can be made and CompleteData_Close
                    // fails on its first check.
                    cb_contract.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            try
            {
                // Setting Checked fires cb_orderconfirm_CheckedChanged when the value changes,
                // which writes the same setting back to the user file.
                cb_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;
                // 1 为买入,其余为卖出
                if (m_oOrderSubmitInfo.m_iBuyOrSellType == 1)
                {
                    m_enBuyOrSellType = enBuyOrSellType.Buy;
                    b_submit.BackColor = Color.FromArgb(0xC0, 0xFF, 0xFF);
                }
                else
                {
                    m_enBuyOrSellType = enBuyOrSellType.Sell;
                    b_submit.BackColor = Color.FromArgb(0xFF, 0x80, 0x80);
                }
                if (GlobalInfo.dir_BSType.ContainsKey((int)m_enBuyOrSellType))
                {
                    b_submit.Text = "调期  " + GlobalInfo.dir_BSType[(int)m_enBuyOrSellType];
                    tp_order.Text = GlobalInfo.dir_BSType[(int)m_enBuyOrSellType];
                }
                // SelectedValue on the bound dictionary selects the entry with this key. An id
                // that is not in the list leaves nothing selected.
                if (m_oOrderSubmitInfo.m_lContractId >= 0)
                {
                    cb_contract.SelectedValue = m_oOrderSubmitInfo.m_lContractId;
                }
                else if (cb_contract.Items.Count > 0 && cb_contract.SelectedIndex < 0)
                {
                    // Falls back to the first contract when the caller gave a negative id.
                    cb_contract.SelectedIndex = 0;
                }
                // 调用方给出的数量在数量范围内时采用
                if (m_oOrderSubmitInfo.m_dbSumitQty > 0
                    && m_oOrderSubmitInfo.m_dbSumitQty >= nud_qty.Minimum && m_oOrderSubmitInfo.m_dbSumitQty <= nud_qty.Maximum)
                {
                    // Runs after the contract handler has already set the range in InitQty. For
                    // example, range [1, 5] with a caller quantity of 3 gives 3, while 8 keeps the
                    // default of 5.
                    nud_qty.Value = m_oOrderSubmitInfo.m_dbSumitQty;
                }
                if (m_oOrderSubmitInfo.m_dbSumitPrice > 0)
                {
                    // Overrides the book price that RefreashPrice set during contract selection.
                    nud_price.Value = m_oOrderSubmitInfo.m_dbSumitPrice;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 加载所选商品可调期的持货单(持货方向为调期方向的反方向),优先选中调用方指定的持货单
        /// </summary>
        private void InitHoldOrder()
        {
            try
            {
                // Both maps are rebuilt from scratch on each contract change. m_dirHoldQty and
                // dic_Hold always hold the same keys, so the Add calls below cannot collide.
                m_dirHoldQty.Clear();
                m_szCallerHoldNumber = String.Empty;
                Dictionary<string, string> dic_Hold = new Dictionary<string, string>();
                DataTable dtHold = GlobalInfo.g_dtHoldOrder;
                // 持货单尚未查询时为没有列的空表
                if (dtHold != null && dtHold.Columns.Contains(MyKeys.HoldOrder_contractid) && m_SelContract != null)
                {
                    // Select runs on a copy, so the rows read below are separate from the shared
                    // global table.
                    DataTable dtTemp = dtHold.Copy();
                    // Keeps rows for this contract held in the opposite direction, sorted by open
                    // time, so the oldest hold is listed first.
                    DataRow[] rows = dtTemp.Select(string.Format("{0}='{1}' and {2}='{3}'",
                        MyKeys.HoldOrder_contractid, m_SelContract.m_lId, MyKeys.HoldOrder_bsflag, (int)this.HoldBuyOrSellType),
                        MyKeys.HoldOrder_opentime);
                    foreach (DataRow r in rows)
                    {
                        decimal qty = 0;
                        decimal fzqty = 0;
                        // A value that does not parse counts as 0, so such a row drops out under
                        // the positive-quantity check.
                        decimal.TryParse(r[MyKeys.HoldOrder_qty].ToString(), out qty);
                        decimal.TryParse(r[MyKeys.HoldOrder_fzqty].ToString(), out fzqty);
                        string number = r[MyKeys.HoldOrder_holdordernumber].ToString();
                        // Quantity minus frozen quantity must be positive. For example, 10 held
                        // with 3 frozen lists 7 as closable, while 5 with 5 frozen is skipped. A
                        // repeated number keeps its first row.
                        if (qty - fzqty > 0 && !m_dirHoldQty.ContainsKey(number))
                        {
                            m_dirHoldQty.Add(number, qty - fzqty);
                            dic_Hold.Add(number, String.Format("{0}  (可调期 {1})", number, m_SelContract.FormatQty(qty - fzqty)));
                        }
                    }
                }
                // 持货单列表尚未刷新时,持货单窗体传入的持货单仍可调期
                string szHoldNumber = m_oOrderSubmitInfo.m_strHoldOrderNumber;
                // The caller's hold number is added only when the table lacks it, it belongs to
                // the selected contract and the caller gave a positive quantity. That quantity
                // becomes its closable amount.
                if (!String.IsNullOrEmpty(szHoldNumber) && !m_dirHoldQty.ContainsKey(szHoldNumber)
                    && m_SelContract != null && m_SelContract.m_lId == m_oOrderSubmitInfo.m_lContractId && m_oOrderSubmitInfo.m_dbSumitQty > 0)
                {
                    // Marks this entry, so InitQty does not cap it by the direction-wide closable
                    // total, which would not yet count it.
                    m_szCallerHoldNumber = szHoldNumber;
                    m_dirHoldQty.Add(szHoldNumber, m_oOrderSubmitInfo.m_dbSumitQty);
                    dic_Hold.Add(szHoldNumber, String.Format("{0}  (可调期 {1})", szHoldNumber, m_SelContract.FormatQty(m_oOrderSubmitInfo.m_dbSumitQty)));
                }

                // Detached while rebinding so the handler does not run InitQty several times;
                // InitQty is called once below instead.
                this.cb_holdorder.SelectedIndexChanged -= new EventHandler(cb_holdorder_SelectedIndexChanged);
                if (dic_Hold.Count > 0)
                {
                    BindingSource bindingSource1 = new BindingSource();
                    bindingSource1.DataSource = dic_Hold;
                    cb_holdorder.DataSource = bindingSource1;
                    cb_holdorder.DisplayMember = "Value";
                    cb_holdorder.ValueMember = "Key";
                    // Prefers the caller's hold order; otherwise the first, oldest entry is
                    // selected.
                    if (!String.IsNullOrEmpty(szHoldNumber) && dic_Hold.ContainsKey(szHoldNumber))
                    {
                        cb_holdorder.SelectedValue = szHoldNumber;
                    }
                    else
                    {
                        cb_holdorder.SelectedIndex = 0;
                    }
                }
                else
                {
                    cb_holdorder.DataSource = null;
                }
                this.cb_holdorder.SelectedIndexChanged += new EventHandler(cb_holdorder_SelectedIndexChanged);
                this.InitQty();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 选择的持货单号,未选择时为空
        /// </summary>
        private string SelHoldOrderNumber
        {
            get
            {
                // Items of a combo bound to Dictionary<string, string> are KeyValuePair entries;
                // with no selection or no binding, an empty string is returned, and validation
                // rejects it.
                if (cb_holdorder.SelectedIndex >= 0 && cb_holdorder.SelectedItem is KeyValuePair<string, string>)
                {
                    return ((KeyValuePair<string, string>)cb_holdorder.SelectedItem).Key;
                }
                return String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// 格式化价格控件
        /// </summary>
        private void FormatControlDic()
        {
            if (m_SelContract != null)
            {
                // Decimal places come from the contract's m_iScale and the step from
                // GetFactor_Narrow. Maximum is raised before Value is reset to 0, so later prices
                // stay in range.
                nud_price.DecimalPlaces = m_SelContract.m_iScale;
                nud_price.Increment = m_SelContract.GetFactor_Narrow();
                nud_price.Maximum = Decimal.MaxValue;
                nud_price.Minimum = 0;
                nud_price.Value = 0;
            }
        }

        /// <summary>
        /// 刷新委托价格:买入取卖一价,卖出取买一价,没有档位时取最新价
        /// </summary>
        private void RefreashPrice()
        {
            try
            {
                // Starts from QuoteInfo.n. A buy then takes p of the first s entry and a sell p of
                // the first b entry, when that list is not empty.
                nud_price.Value = m_SelContract.QuoteInfo.n;
                if (m_enBuyOrSellType == enBuyOrSellType.Buy)
                {
                    if (m_SelContract.QuotePVInfo.s.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.s[0].p;
                    }
                }
                else
                {
                    if (m_SelContract.QuotePVInfo.b.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.b[0].p;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化数量范围:不超过所选持货单的可调期数量、该方向全部可调期数量及单笔最大数量
        /// </summary>
        private void InitQty()
        {
            try
            {
                Decimal dbValue = 0;
                Decimal dbMin = 0;
                string szHoldNumber = this.SelHoldOrderNumber;
                // With no contract or no selected hold order, the range stays [0, 0] and the
                // quantity is 0.
                if (m_SelContract != null && m_dirHoldQty.ContainsKey(szHoldNumber))
                {
                    dbMin = m_SelContract.m_cCParameterQty.m_dbMinQty;
                    dbValue = m_dirHoldQty[szHoldNumber];
                    // 持货单列表中的单据另受该方向全部可调期数量限制
                    if (!szHoldNumber.Equals(m_szCallerHoldNumber))
                    {
                        // Example: a hold with 7 closable, a direction-wide closable total of 5
                        // and a max of 100 gives an upper bound of 5.
                        Decimal dbClose = m_SelContract.GetBidAskQty_Close(this.HoldBuyOrSellType);
                        if (dbValue > dbClose)
                        {
                            dbValue = dbClose;
                        }
                    }
                    if (dbValue > m_SelContract.m_cCParameterQty.m_dbMaxQty)
                    {
                        dbValue = m_SelContract.m_cCParameterQty.m_dbMaxQty;
                    }
                    // A zero or negative bound, or a zero minimum, sets the whole range to [0, 0],
                    // and CompleteData_Close then rejects the quantity.
                    if (dbValue <= 0 || dbMin <= 0)
                    {
                        dbValue = 0;
                        dbMin = 0;
                    }
                }
                l_qty_desc.Text = String.Format("数量提示 : [{0} - {1}]", dbMin, dbValue);
                // Stores the computed upper bound on the max-quantity button.
                this.b_maxqty.Tag = dbValue;
                // Minimum is first reset to 0, so lowering Maximum below the old Minimum does not
                // also pull Minimum down. The real minimum is set last.
                nud_qty.Minimum = 0;
                nud_qty.Maximum = dbValue;
                nud_qty.Minimum = dbMin;
                if (m_SelContract != null)
                {
                    nud_qty.Increment = m_SelContract.m_dbStepUnit;
                    nud_qty.DecimalPlaces = m_SelContract.QtyDecimalPlaces();
                }
                // 默认调期全部可调期数量
                nud_qty.Value = dbValue;
                // Selects all of the text, so typing replaces the default quantity.
                nud_qty.Select();
                nud_qty.Select(0, nud_qty.Text.Length);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-selecting the current index does nothing, so the hold list, range and price
                // are not reset.
                if (this.cb_contract.SelectedIndex >= 0 && this.cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    // Quote pushes are held back until the card, holds and price all point at the
                    // new contract.
                    m_bIsAcceptQuote = false;
                    KeyValuePair<Int64, string> value = (KeyValuePair<Int64, string>)cb_contract.SelectedItem;
                    // The contract and its quote data come from the global lists by the combo key;
                    // the card is then initialised with them.
                    m_SelContract = GlobalInfo.g_oContractList.GetLock(value.Key);
                    m_SelContract.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                    m_SelContract.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(m_SelContract.m_lId);
                    this.ccc_contractinfo.InitContractInfo(this.m_SelContract);
                    // Holds are loaded before the price is formatted. FormatControlDic resets the
                    // price to 0 and RefreashPrice then fills it from the book.
                    this.InitHoldOrder();
                    this.FormatControlDic();
                    this.RefreashPrice();
                    m_iContractSelIndex = this.cb_contract.SelectedIndex;
                    l_errnotice.Text = "";
                    m_bIsAcceptQuote = true;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void cb_holdorder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each hold order has its own closable amount, so the quantity range is rebuilt.
            this.InitQty();
        }

        #region "委托相关"
        /// <summary>
        /// 设置界面的可操作性
        /// </summary>
        private void SetPanleEnable(bool flag)
        {
            // Only the head and main panels are locked, so the bottom status area stays live
            // during a pending order.
            this.p_main.Enabled = flag;
            this.p_head.Enabled = flag;
        }

        /// <summary>
        /// 下调期委托
        /// </summary>
        private void SubmitOrder()
        {
            try
            {
                // Quote pushes are held back while an order is pending. Every path that does not
                // send turns them back on below, and a Trade_Order reply does too.
                m_bIsAcceptQuote = false;
                this.b_submit.Enabled = false;
                bool bAsk = false;
                if (CompleteData_Close())
                {
                    OrderInfo info = this.GetOrder_Close();
                    Dictionary<string, object> dir = this.TransClassToDir(info);
                    if (info != null && dir != null)
                    {
                        bool bSubmit = true;
                        // When the pre-confirm setting is on, Cancel in the prompt skips the send
                        // but still returns through the re-enable branch.
                        if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm)
                        {
                            if (MessageBox.Show(this, info.m_szDescriptInfo, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                bSubmit = false;
                            }
                        }
                        if (bSubmit)
                        {
                            HSMessageStruct oMsg = new HSMessageStruct();
                            // The sign is built from the Trade_Order message type and the async
                            // request topic. The reply with the same MsgId is handled in
                            // MsgResponse.
                            oMsg.Sign = String.Format(GlobalInfo.g_MsgFormat, (int)enMessageType_B2C.Trade_Order, (int)enTopicType.Async_Request, GlobalInfo.g_iMsgQuantity);
                            oMsg.Sender = m_szIdentity;
                            oMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                            oMsg.Content = dir;

                            // Notify sends without waiting; the result comes back as a pushed
                            // message.
                            m_oMessageClient.Notify(oMsg.Receiver, oMsg.oMessageDocument);
                            bAsk = true;
                            l_errnotice.Text = "正在处理,请稍后...";
                        }
                    }
                    else
                    {
                        l_errnotice.Text = "委托异常!";
                    }
                }
                if (bAsk)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                    // The timer ticks once a second. The bar starts at 1 and moves by a step of 1,
                    // so timer_Tick times out after about 120 seconds.
                    this.pb_status.Maximum = m_CommitWaitTime;
                    this.pb_status.Value = 1;
                    this.timer.Start();
                    this.SetPanleEnable(false);
                }
                else
                {
                    // Reached when validation fails, the user cancels or the order cannot be
                    // built; the form is ready for a new try.
                    this.b_submit.Enabled = true;
                    m_bIsAcceptQuote = true;
                }
            }
            catch (Exception ex)
            {
                l_errnotice.Text = "委托异常!";
                this.b_submit.Enabled = true;
                m_bIsAcceptQuote = true;
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        private bool CompleteData_Close()
        {
            bool bResult = false;
            try
            {
                CParameterRights rights = m_SelContract != null ? m_SelContract.m_cCParameterRights : null;
                // The close right for the order direction must be exactly 1. With no contract,
                // iRight is 0, but the contract check comes first and reports the error.
                int iRight = rights == null ? 0 : (m_enBuyOrSellType == enBuyOrSellType.Buy ? rights.m_iClose_Order_Buy : rights.m_iClose_Order_Sell);
                // Checks run in order and only the first failure is shown, with focus moved to the
                // control at fault where there is one.
                if (this.cb_contract.SelectedIndex < 0)
                {
                    this.l_errnotice.Text = "请指定商品类型!";
                    this.cb_contract.Focus();
                }
                else if (String.IsNullOrEmpty(this.SelHoldOrderNumber))
                {
                    this.l_errnotice.Text = "没有可调期的持货单!";
                    this.cb_holdorder.Focus();
                }
                else if (iRight != 1)
                {
                    this.l_errnotice.Text = m_enBuyOrSellType == enBuyOrSellType.Buy ? "该商品不允许调期买入!" : "该商品不允许调期卖出!";
                }
                else if (this.nud_qty.Value <= 0)
                {
                    this.l_errnotice.Text = "请输入委托数量!";
                    this.nud_qty.Focus();
                }
                else if (this.nud_price.Value <= 0)
                {
                    this.l_errnotice.Text = "请输入委托价格!";
                    this.nud_price.Focus();
                }
                else
                {
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                Program.g_HSLog.Write(ex);
            }
            return bResult;
        }

        /// <summary>
        /// 获取调期订单
        /// </summary>
        private OrderInfo GetOrder_Close()
        {
            OrderInfo oResult = null;
            try
            {
                OrderInfo info = new OrderInfo();
                info.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                info.m_lContractId = m_SelContract.m_lId;
                info.m_strHoldOrderId = this.SelHoldOrderNumber;
                info.m_iServiceOrderType = (int)enOrderType.Open;
                info.m_iOpenCloseFlag = (int)enOpenOrClose.Close;
                // Rounds to the control's decimal places, midpoint away from zero. For example,
                // 3.455 with 2 places gives 3.46.
                info.m_dbQty = decimal.Round(nud_qty.Value, nud_qty.DecimalPlaces, MidpointRounding.AwayFromZero);
                // The local clock is shifted by the server time offset in seconds, then formatted
                // with a 24-hour clock.
                info.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");
                info.m_iBuySellFlag = (int)m_enBuyOrSellType;
                info.m_dbOrderPrice = decimal.Round(nud_price.Value, nud_price.DecimalPlaces, MidpointRounding.AwayFromZero);
                // A missing or unparsable trader-type value is sent as 0.
                int limitTraderType = 0;
                if (cbb_traderType.SelectedValue != null)
                {
                    int.TryParse(cbb_traderType.SelectedValue.ToString(), out limitTraderType);
                }
                info.m_LimiteTraderType = limitTraderType;
                string szBSD = info.m_iBuySellFlag.ToString();
                if (GlobalInfo.dir_BSType.ContainsKey(info.m_iBuySellFlag))
                {
                    szBSD = GlobalInfo.dir_BSType[info.m_iBuySellFlag];
                }

                // This text is the prompt that SubmitOrder shows when pre-confirm is on; the
                // direction falls back to the number when the map lacks it.
                info.m_szDescriptInfo = String.Format("委托类型：委托调期\r\n商品名称：{0}\r\n持货单号：{1}\r\n买卖方向：{2}\r\n委托数量：{3}\r\n委托价格：{4}\r\n\r\n您确定委托？",
                                        this.cb_contract.Text,
                                        info.m_strHoldOrderId,
                                        szBSD,
                                        info.m_dbQty,
                                        info.m_dbOrderPrice);

                oResult = info;
            }
            catch (Exception ex)
            {
                oResult = null;
                Program.g_HSLog.Write(ex);
            }

            return oResult;
        }

        /// <summary>
        /// 订单转换字典
        /// </summary>
        /// <param name="info">订单</param>
        private Dictionary<string, object> TransClassToDir(OrderInfo info)
        {
            Dictionary<string, object> dirResult = null;
            try
            {
                if (info != null)
                {
                    // Maps each order field to its request key. The dictionary becomes the message
                    // content and is sent as it is.
                    dirResult = new Dictionary<string, object>();
                    dirResult.Add(MyKeys.CommitOrder_did, info.m_lDId);
                    dirResult.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);
                    dirResult.Add(MyKeys.CommitOrder_holdordernumber, info.m_strHoldOrderId);
                    dirResult.Add(MyKeys.CommitOrder_ordertype, info.m_iServiceOrderType);
                    dirResult.Add(MyKeys.CommitOrder_opencloseflag, info.m_iOpenCloseFlag);
                    dirResult.Add(MyKeys.CommitOrder_buysellflag, info.m_iBuySellFlag);
                    dirResult.Add(MyKeys.CommitOrder_orderprice, info.m_dbOrderPrice);
                    dirResult.Add(MyKeys.CommitOrder_orderqty, info.m_dbQty);
                    dirResult.Add(MyKeys.CommitOrder_requesttime, info.m_szReqTime);
                    dirResult.Add(MyKeys.CommitOrder_lttype, info.m_LimiteTraderType);
                }
            }
            catch (Exception ex)
            {
                dirResult = null;
                Program.g_HSLog.Write(ex);
            }
            return dirResult;
        }
        #endregion

        #region 接口实现
        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.DoubleBuffer, true);
            // Panel.DoubleBuffered is protected, so reflection is used to turn it on for the two
            // panels that repaint most.
            this.p_main.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.p_main, true, null);
            this.p_orderinfo.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.p_orderinfo, true, null);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        /// <summary>
        /// 消息接收方法
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oMsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse DelMethod_MsgResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Pushes that arrive before the handle exists or after it is destroyed are
                // dropped; BeginInvoke runs MsgResponse on the UI thread.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(DelMethod_MsgResponse, new object[] { oMsg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    #region 行情
                    case (int)enTopicType.Real_Quote:
                        {
                            if (msg.MsgType == enHSMessageType.PushMsg && m_bIsAcceptQuote)
                            {
                                Quote qInfo = msg.Content as Quote;
                                if (qInfo != null && this.m_SelContract != null && this.m_SelContract.m_lId == qInfo.id)
                                {
                                    this.ccc_contractinfo.UpdateQuotePrice(qInfo.Copy());
                                }
                            }
                            break;
                        }
                    case (int)enTopicType.Real_Quote_PV:
                        {
                            if (msg.MsgType == enHSMessageType.PushMsg && m_bIsAcceptQuote)
                            {
                                QuotePV qpv = msg.Content as QuotePV;
                                if (qpv != null && this.m_SelContract != null && this.m_SelContract.m_lId == qpv.ctid)
                                {
                                    this.ccc_contractinfo.UpdateQuotePVPrice(qpv.Copy());
                                }
                            }
                            break;
                        }
                    #endregion

                    #region 订单
                    case (int)enMessageType_B2C.Trade_Order:
                        {
                            // Any Trade_Order message ends the wait: the timer stops and the
                            // controls come back before the result is read.
                            timer.Stop();
                            ntLoadingCircle.Active = false;
                            ntLoadingCircle.Visible = false;
                            pb_status.Visible = false;
                            l_errnotice.Visible = true;
                            b_submit.Enabled = true;
                            this.SetPanleEnable(true);

                            l_errnotice.Text = "";

                            // A Result message means success. Setting DialogResult to OK closes
                            // the modal dialog after the optional back-confirm box.
                            if (msg.MsgType == enHSMessageType.Result)
                            {
                                l_errnotice.Text = "委托成功!";
                                if (GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm)
                                {
                                    MessageBox.Show(this, "委托成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                // Content that is not an ErrMsg still shows the failure box, just
                                // without a reason.
                                ErrMsg err = msg.Content as ErrMsg;
                                String szMessage = "委托失败!\r\n\r\n";
                                if (err != null)
                                {
                                    szMessage += String.Format("原因：{0}", err.FormatErrMessage);
                                    l_errnotice.Text = err.FormatErrMessage;
                                }
                                MessageBox.Show(this, szMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                b_submit.Select();
                            }
                            // Quote pushes resume after both success and failure.
                            m_bIsAcceptQuote = true;
                            break;
                        }
                    #endregion

                    #region 关闭系统
                    case (int)enTopicType.Shutdown:
                        {
                            // Only a pushed shutdown closes the dialog; other message types on
                            // this topic are ignored.
                            if (msg.MsgType == enHSMessageType.PushMsg)
                            {
                                this.Close();
                            }
                            break;
                        }
                    #endregion

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 界面控件操作
        private void timer_Tick(object sender, EventArgs e)
        {
            // The bar advances each second until it reaches Maximum, which SubmitOrder set to
            // m_CommitWaitTime.
            if (this.pb_status.Value < this.pb_status.Maximum)
            {
                this.pb_status.Value += this.pb_status.Step;
            }
            else
            {
                // At the limit, the form is unlocked and a timeout notice is shown; a reply that
                // arrives later is still handled by MsgResponse.
                this.timer.Stop();
                this.ntLoadingCircle.Active = false;
                this.ntLoadingCircle.Visible = false;
                this.pb_status.Visible = false;
                this.l_errnotice.Visible = true;
                this.l_errnotice.Text = "委托超时,请重试!";
                this.b_submit.Enabled = true;
                this.SetPanleEnable(true);
            }
        }

        private void cb_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes the shared setting at once, so SubmitOrder's next confirm check follows
                // the checkbox.
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = this.cb_orderconfirm.Checked;
                // The setting is saved to a per-service user.xml under userconfig, with the folder
                // named from the service name and id.
                String szAccountConfigPath = String.Format("{0}\\userconfig\\{1}_{2}\\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(szAccountConfigPath, GlobalInfo.g_oAccountLocalSystemInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_maxqty_Click(object sender, EventArgs e)
        {
            try
            {
                // Fills in the upper bound that InitQty set for the selected hold order.
                nud_qty.Value = nud_qty.Maximum;
                nud_qty.Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_qty_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter moves from quantity to price with its text selected; in the price box, Enter
            // submits.
            if (e.KeyCode == Keys.Enter)
            {
                this.nud_price.Focus();
                this.nud_price.Select(0, nud_price.Text.Length);
            }
        }

        private void nud_price_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Selecting the button before submitting leaves focus there, so a second Enter in
                // the price box is not sent to it.
                b_submit.Select();
                b_submit_Click(this, new EventArgs());
            }
        }

        private void b_submit_Click(object sender, EventArgs e)
        {
            this.SubmitOrder();
        }

        private void ccc_contractinfo_SubmitOrderEvent(OrderSubmitInfo e)
        {
            try
            {
                // Only the price is taken from a click on the card; direction, hold order and
                // quantity stay as they are.
                if (e.m_dbSumitPrice > 0)
                {
                    nud_price.Value = e.m_dbSumitPrice;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_showlastprcie_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads QuoteInfo.n from the global list again, instead of the copy taken when the
                // contract was selected.
                var oQuote = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                nud_price.Value = oQuote.n;
                nud_price.Focus();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
    }
}

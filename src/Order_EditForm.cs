/*
 * Order entry dialog that lets the user pick a contract, see its quotes, set quantity and price,
 * and send an opening order over a message client, then waits for the asynchronous reply. Load
 * connects and subscribes the client, binds the contract and trade-type lists, then applies the
 * caller's preset from m_oOrderSubmitInfo. Changing the contract recomputes quantity limits and
 * price formatting and reloads the price. Submitting validates input, builds an OrderInfo,
 * flattens it to a dictionary, sends it and locks the panels. The panels stay locked until a
 * Trade_Order reply arrives in MsgResponse or timer_Tick gives up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;

using MemberClient.Controls;

namespace MemberClient
{
    public partial class Order_EditForm : Form, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Owned by this form: connected in Load, and disposed in FormClosing or when Load fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Public so the caller can preset side, contract and price before the form loads; InitData
        /// reads it once at load.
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
        /// 交易类型 买或卖
        /// </summary>
        private enBuyOrSellType m_enBuyOrSellType = enBuyOrSellType.Sell;
        /// <summary>
        /// 委托最多等待时间
        /// </summary>
        private int m_CommitWaitTime = 120;

        #region 初始化加载
        /// <summary>
        /// 构造函数
        /// </summary>
        public Order_EditForm()
        {
            // The controls must exist before the two numeric boxes can be passed to KeepEdits.
            InitializeComponent();
            MonoNumericUpDown.KeepEdits(nud_qty);
            MonoNumericUpDown.KeepEdits(nud_price);
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Order_EditForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the Escape character; KeyPreview is on, so the form sees it before the focused
            // control does. Setting DialogResult closes the form when it was shown as a dialog.
            if (e.KeyChar == 27)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Order_EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stop the wait timer first so no timeout tick touches controls after the form is
            // gone.
            this.timer.Stop();
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }

            // Saves the position in a global so the next instance can open at the same place; Load
            // reads it back.
            GlobalInfo.g_pOrderFormLoaction = this.Location;
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Order_EditForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to exist, and appending it gives every
                // open instance its own message identity, such as "_1234".
                m_szIdentity += "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // The three subscriptions use the same topic format: realtime quotes, system
                // shutdown and depth quotes. MsgResponse handles each of them.
                string szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Real_Quote, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });
                szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Shutdown, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });
                szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Real_Quote_PV, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });

                this.SetFormStyle();
                this.SetLanguage();

                // The order matters: InitData selects a contract from the list that InitContract
                // binds, and the selection handler uses the contract lists.
                this.InitContract();
                this.InitData();
                this.InitTraderType();

                // Point.Empty means no earlier position has been stored, so the designer's
                // CenterParent start is kept.
                if (GlobalInfo.g_pOrderFormLoaction != Point.Empty)
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = GlobalInfo.g_pOrderFormLoaction;
                }
            }
            catch (Exception ex)
            {
                // On any load failure the client is released and the form closes, so no
                // half-initialised order window stays open.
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
            // Each key of the trade-type dictionary becomes the combo value and each value its
            // display text; GetOrder_Open later parses the key as an int.
            if (GlobalInfo.dir_TraderLimiteType.Count > 0)
            {
                BindingSource bindingSource1 = new BindingSource();
                bindingSource1.DataSource = GlobalInfo.dir_TraderLimiteType;
                cbb_traderType.DisplayMember = "Value";
                cbb_traderType.ValueMember = "Key";
                cbb_traderType.DataSource = bindingSource1;
                // Preselects the first type, so a trade type is chosen as soon as the list has
                // entries.
                this.cbb_traderType.SelectedIndex = 0;
            }else
            {
                // With no trade types the combo is emptied, so SelectedValue is null and
                // GetOrder_Open falls back to 0.
                cbb_traderType.Items.Clear();
            }
        }
        #endregion

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_cancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The bar is the wait countdown: SubmitOrder sets Maximum to m_CommitWaitTime (120)
            // and Value to 1, and the designer interval is 1000 ms. Value reaches 120 after 119
            // ticks and the next tick times out, about two minutes after the send.
            if (this.pb_status.Value < this.pb_status.Maximum)
            {
                this.pb_status.Value += this.pb_status.Step;
            }
            else
            {
                // On timeout the UI goes back to the same state as after a reply, but with a
                // timeout message, so the user can submit again.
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

        /// <summary>
        /// 初始化商品信息
        /// </summary>
        private void InitContract()
        {
            try
            {
                // Reset so that the next selection, even of index 0, counts as a change in
                // cb_contract_SelectedIndexChanged.
                m_iContractSelIndex = -1;
                Dictionary<long, string> dic_Contract = new Dictionary<long, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    // Walks a copy taken under a lock rather than the shared list itself.
                    ContractArrayList contractList = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo info in contractList)
                    {
                        // Duplicate ids keep the first name, and only contracts whose show right
                        // equals 1 are listed.
                        if (!dic_Contract.ContainsKey(info.m_lId)
                            && info.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            dic_Contract.Add(info.m_lId, info.m_szName);
                        }
                    }
                }


                if (dic_Contract != null && dic_Contract.Count > 0)
                {
                    // The handler is detached while binding because setting DataSource changes the
                    // selection and would load a contract before the list is ready.
                    this.cb_contract.SelectedIndexChanged -= new EventHandler(cb_contract_SelectedIndexChanged);
                    BindingSource bindingSource1 = new BindingSource();
                    bindingSource1.DataSource = dic_Contract;
                    cb_contract.DataSource = bindingSource1;
                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    if (cb_contract.Items.Count > 0)
                    {
                        // Clears the automatic selection so InitData decides which contract is
                        // chosen and the handler sees a real change.
                        cb_contract.SelectedIndex = -1;
                    }
                    this.cb_contract.SelectedIndexChanged += new EventHandler(cb_contract_SelectedIndexChanged);
                }
                else
                {
                    // With no contracts the combo is left empty, and CompleteData_Open then blocks
                    // submission with its contract message.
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
                // Assigning Checked fires cb_orderconfirm_CheckedChanged when the value differs,
                // which writes the setting back to the user file.
                cb_orderconfirm.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;
                // Side 1 means buy; any other value keeps the Sell default of m_enBuyOrSellType.
                if (m_oOrderSubmitInfo.m_iBuyOrSellType == 1)
                {
                    b_submit.BackColor = Color.FromArgb(0xC0, 0xFF, 0xFF);
                    m_enBuyOrSellType = enBuyOrSellType.Buy;
                }
                if (GlobalInfo.dir_BSType.ContainsKey(m_oOrderSubmitInfo.m_iBuyOrSellType))
                {
                    b_submit.Text = "订立  " + GlobalInfo.dir_BSType[m_oOrderSubmitInfo.m_iBuyOrSellType];
                    tp_sell.Text = GlobalInfo.dir_BSType[m_oOrderSubmitInfo.m_iBuyOrSellType];
                }
                // Setting SelectedValue fires the selection handler, which loads quotes and sets a
                // price. With no preset contract the first one is chosen, but only if nothing is
                // selected yet.
                if (m_oOrderSubmitInfo.m_lContractId >= 0)
                {
                    cb_contract.SelectedValue = m_oOrderSubmitInfo.m_lContractId;
                }
                else if (cb_contract.Items.Count > 0 && cb_contract.SelectedIndex < 0)
                {
                    cb_contract.SelectedIndex = 0;
                }
                // Runs after the contract selection on purpose: a preset price above zero
                // overrides the quote price that the selection just wrote.
                if (m_oOrderSubmitInfo.m_dbSumitPrice > 0)
                {
                    nud_price.Value = m_oOrderSubmitInfo.m_dbSumitPrice;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 格式化控件内容
        /// </summary>
        private void FormatControlDic()
        {
            if (m_SelContract != null)
            {
                // Decimal places and step come from the contract, for example scale 2 shows 0.00
                // and steps by the contract's narrow factor.
                nud_price.DecimalPlaces = m_SelContract.m_iScale;
                nud_price.Increment = m_SelContract.GetFactor_Narrow();
                // Widens the range to Decimal.MaxValue so any quote price fits, replacing the
                // designer limit of 100000.
                nud_price.Maximum = Decimal.MaxValue;
                nud_price.Minimum = 0;
                // Resets the price to zero; cb_contract_SelectedIndexChanged calls RefreashPrice
                // after this so the zero is replaced by a quote price.
                nud_price.Value = 0;
            }
        }

        /// <summary>
        /// 刷新委托价格
        /// </summary>
        private void RefreashPrice()
        {
            try
            {
                // Starts from the latest price, then for a buy uses the first ask level and for a
                // sell the first bid level, when that side has any levels.
                nud_price.Value = m_SelContract.QuoteInfo.n;
                if (m_oOrderSubmitInfo.m_iBuyOrSellType == 1)//买
                {
                    if (m_SelContract.QuotePVInfo.s.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.s[0].p;//卖价
                    }
                }
                else if (m_oOrderSubmitInfo.m_iBuyOrSellType == 2)//卖
                {
                    if (m_SelContract.QuotePVInfo.b.Count > 0)
                    {
                        nud_price.Value = m_SelContract.QuotePVInfo.b[0].p;//买价
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing quote or a price outside the box's range throws; the exception is
                // logged, and the price stays at the last value that was set.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 初始化数量
        /// </summary>
        private void InitQty()
        {
            try
            {

                // The upper limit is the smallest of three caps: the side limit minus that side's
                // open quantity, the per-order maximum, and the net limit adjusted by both sides'
                // open quantities.
                Decimal dbValue = 0;
                Decimal dbMin = m_SelContract.m_cCParameterQty.m_dbMinQty;

                Decimal dbBuyOpen = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Buy);
                Decimal dbSellOpen = m_SelContract.GetBidAskQty_Open(enBuyOrSellType.Sell);
                if (this.m_enBuyOrSellType == enBuyOrSellType.Buy)
                {
                    // Buy example: buy limit 100 with 30 open gives 70; a per-order max of 50
                    // lowers it to 50; a net limit of 60 minus 30 bought plus 10 sold gives 40, so
                    // the range is [min - 40].
                    dbValue = m_SelContract.m_cCParameterQty.m_dbBuyMaxQty - dbBuyOpen;
                    if (dbValue > m_SelContract.m_cCParameterQty.m_dbMaxQty)
                    {
                        dbValue = m_SelContract.m_cCParameterQty.m_dbMaxQty;
                    }
                    Decimal dbMax = m_SelContract.m_cCParameterQty.m_dbNetMaxQty - dbBuyOpen + dbSellOpen;
                    if (dbValue > dbMax)
                    {
                        dbValue = dbMax;
                    }
                    // A non-positive cap or minimum collapses the range to [0 - 0], so the
                    // quantity stays 0 and CompleteData_Open refuses to submit.
                    if (dbValue <= 0 || dbMin <= 0)
                    {
                        dbValue = 0;
                        dbMin = 0;
                    }
                }
                else
                {
                    // Sell mirrors buy: the sell limit minus sell open, and the net limit counts
                    // open sells against and open buys in favour.
                    dbValue = m_SelContract.m_cCParameterQty.m_dbSellMaxQty - dbSellOpen;
                    if (dbValue > m_SelContract.m_cCParameterQty.m_dbMaxQty)
                    {
                        dbValue = m_SelContract.m_cCParameterQty.m_dbMaxQty;
                    }
                    Decimal dbMax = m_SelContract.m_cCParameterQty.m_dbNetMaxQty - dbSellOpen + dbBuyOpen;
                    if (dbValue > dbMax)
                    {
                        dbValue = dbMax;
                    }
                    if (dbValue <= 0 || dbMin <= 0)
                    {
                        dbValue = 0;
                        dbMin = 0;
                    }
                }
                l_qty_desc.Text = String.Format("数量提示 : [{0} - {1}]", dbMin, dbValue);
                // The cap is also stored on the max-quantity button's Tag; b_maxqty_Click itself
                // reads nud_qty.Maximum.
                this.b_maxqty.Tag = dbValue;
                // Minimum is set before Maximum. When the two bounds cross, NumericUpDown moves
                // the other bound along, so a minimum of 5 with a cap of 3 ends as [3, 3].
                nud_qty.Minimum = dbMin;
                nud_qty.Maximum = dbValue;
                nud_qty.Increment = m_SelContract.m_dbStepUnit;
                nud_qty.DecimalPlaces = m_SelContract.QtyDecimalPlaces();
                // Focuses the quantity box and selects all its text so typing replaces the value.
                nud_qty.Select();
                nud_qty.Select(0, nud_qty.Text.Length);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 商品选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores the -1 set while binding and any re-selection of the contract already
                // loaded.
                if (this.cb_contract.SelectedIndex >= 0 && this.cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    // Quote pushes are ignored while the contract and its quote objects are
                    // swapped, and accepted again at the end.
                    m_bIsAcceptQuote = false;
                    KeyValuePair<Int64, string> value = (KeyValuePair<Int64, string>)cb_contract.SelectedItem;
                    m_SelContract = GlobalInfo.g_oContractList.GetLock(value.Key);
                    // Attaches the current quote and depth snapshots to the contract object;
                    // RefreashPrice reads its prices from them.
                    m_SelContract.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
                    m_SelContract.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(m_SelContract.m_lId);
                    this.ccc_contractinfo.InitContractInfo(this.m_SelContract);
                    // The order matters: limits first, then FormatControlDic resets the price to
                    // zero, then RefreashPrice fills in a quote price.
                    this.InitQty();
                    this.FormatControlDic();
                    this.RefreashPrice();
                    // Recorded only after everything loaded; if a step throws, the same index is
                    // tried again on the next selection.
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
        #region "委托相关"
        /// <summary>
        /// 设置界面的可操作性
        /// </summary>
        /// <param name="flag"></param>
        private void SetPanleEnable(bool flag)
        {
            this.p_main.Enabled = flag;
            this.p_head.Enabled = flag;
            this.p_main.Enabled = flag;
        }

        /// <summary>
        /// 下单
        /// </summary>
        private void SubmitOrder()
        {
            try
            {
                // Quote updates and the button stay off for the whole submit; the else branch and
                // the catch turn them back on when nothing was sent.
                m_bIsAcceptQuote = false;
                this.b_submit.Enabled = false;
                bool bAsk = false;
                // Validation failures already wrote their message and set focus, so nothing more
                // is shown here.
                if (CompleteData_Open())
                {
                    OrderInfo info = this.GetOrder_Open();
                    // The dictionary is built from info before info is checked; TransClassToDir
                    // returns null for a null order, so both checks fail together.
                    Dictionary<string, object> dir = this.TransClassToDir(info);
                    if (info != null && dir != null)
                    {
                        bool bSubmit = true;
                        // With pre-confirmation on, the description built by GetOrder_Open is
                        // shown, and Cancel stops the send without an error message.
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
                            // The sign is built from the trade-order message type and the
                            // async-request topic type. MsgResponse matches the reply against
                            // enMessageType_B2C.Trade_Order.
                            oMsg.Sign = String.Format(GlobalInfo.g_MsgFormat, (int)enMessageType_B2C.Trade_Order, (int)enTopicType.Async_Request, GlobalInfo.g_iMsgQuantity);
                            oMsg.Sender = m_szIdentity;
                            oMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                            oMsg.Content = dir;

                            // The send is one-way; the result only arrives later through
                            // Message_MessageReceived.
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
                // bAsk is true only after a send: then the spinner, the progress countdown and the
                // timer start and the panels lock until a reply or a timeout.
                if (bAsk)
                {
                    this.ntLoadingCircle.Visible = true;
                    this.ntLoadingCircle.Active = true;
                    this.pb_status.Maximum = m_CommitWaitTime;
                    this.pb_status.Value = 1;
                    this.timer.Start();
                    this.SetPanleEnable(false);
                }
                else
                {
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
        /// <returns></returns>
        private bool CompleteData_Open()
        {
            bool bResult = false;
            try
            {
                // Checks run in order and stop at the first failure, which writes its message and
                // focuses that field: contract, then quantity, then price.
                if (this.cb_contract.SelectedIndex < 0)
                {
                    this.l_errnotice.Text = "请指定商品类型!";
                    this.cb_contract.Focus();
                    bResult = false;
                }
                else if (this.nud_qty.Value <= 0)
                {
                    this.l_errnotice.Text = "请输入委托数量!";
                    this.nud_qty.Focus();
                    bResult = false;
                }
                else if (this.nud_price.Value <= 0)
                {
                    this.l_errnotice.Text = "请输入委托价格!";
                    this.nud_price.Focus();
                    bResult = false;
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
        /// 获取分立订单
        /// </summary>
        /// <returns></returns>
        private OrderInfo GetOrder_Open()
        {
            OrderInfo oResult = null;
            try
            {
                OrderInfo info = new OrderInfo();
                // The trader id comes from the login info, and the order is always an opening
                // order; its side comes from m_enBuyOrSellType.
                info.m_lDId = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid;
                info.m_lContractId = m_SelContract.m_lId;
                info.m_iServiceOrderType = (int)enOrderType.Open;
                info.m_iOpenCloseFlag = (int)enOpenOrClose.Open;
                // Rounds to the box's decimal places with midpoints away from zero, for example
                // 2.345 with 2 places becomes 2.35.
                info.m_dbQty = decimal.Round(nud_qty.Value, nud_qty.DecimalPlaces, MidpointRounding.AwayFromZero);//数量
                // The request time is local time shifted by the known server delay in seconds, as
                // text in yyyy-MM-dd HH:mm:ss form.
                info.m_szReqTime = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).ToString("yyyy-MM-dd HH:mm:ss");
                info.m_iBuySellFlag = (int)m_enBuyOrSellType;
                info.m_dbOrderPrice = decimal.Round(nud_price.Value, nud_price.DecimalPlaces, MidpointRounding.AwayFromZero);//委托价格
                // An unparsable or missing trade type is sent as 0.
                int limitTraderType = 0;
                if (cbb_traderType.SelectedValue != null)
                {
                    int.TryParse(cbb_traderType.SelectedValue.ToString(), out limitTraderType);
                }
                info.m_LimiteTraderType = limitTraderType;
                // The side is shown by its name from dir_BSType, or by its number when that
                // dictionary has no entry for it.
                string szBSD = info.m_iBuySellFlag.ToString();
                if(GlobalInfo.dir_BSType.ContainsKey(info.m_iBuySellFlag))
                {
                    szBSD = GlobalInfo.dir_BSType[info.m_iBuySellFlag];
                }

                // This text is shown only in the pre-confirmation box in SubmitOrder; the contract
                // name is taken from the combo's display text.
                info.m_szDescriptInfo = String.Format("委托类型：委托订立\r\n商品名称：{0}\r\n买卖方向：{1}\r\n委托数量：{2}\r\n委托价格：{3}\r\n\r\n您确定委托？",
                                        this.cb_contract.Text,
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
        /// <returns></returns>
        private Dictionary<string, object> TransClassToDir(OrderInfo info)
        {
            // Each order field goes under its MyKeys key; this dictionary becomes the message
            // content. A null order, or two constants with the same value, gives a null result.
            Dictionary<string, object> dirResult = null;
            try
            {
                if (info != null)
                {
                    dirResult = new Dictionary<string, object>();
                    dirResult.Add(MyKeys.CommitOrder_did, info.m_lDId);
                    dirResult.Add(MyKeys.CommitOrder_contractid, info.m_lContractId);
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
        /// <summary>
        /// Part of IFormSetting; called during Load but does nothing.
        /// </summary>
        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // Owner-drawn, double-buffered painting for the form itself, to reduce flicker during
            // quote updates.
            this.SetStyle(ControlStyles.UserPaint |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is protected on panels and the tab control, so it is set by
            // reflection for each container.
            this.p_main.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.p_main, true, null);
            this.p_head.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.p_head, true, null);
            this.p_bottom.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.p_bottom, true, null);
            this.tc_orderinfo.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.tc_orderinfo, true, null);
            this.p_orderinfo.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).SetValue(this.p_orderinfo, true, null);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        /// <summary>
        /// 消息接收方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Called on the message client's thread; the reply is marshalled to the UI thread
                // with BeginInvoke. It is dropped if the window handle does not exist yet or any
                // more.
                HSMessageStruct oMsg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse DelMethod_MsgResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);//实例化委托对象
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(DelMethod_MsgResponse, new object[] { oMsg });//跨线程调用
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread and dispatches on MsgId: quote pushes, the trade-order reply and
        /// shutdown; other ids are ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    #region 行情
                    case (int)enTopicType.Real_Quote:
                        {
                            // Only pushes for the selected contract are used, and only while
                            // m_bIsAcceptQuote is set, which is off during a contract change or a
                            // pending order.
                            if (msg.MsgType == enHSMessageType.PushMsg && m_bIsAcceptQuote)
                            {
                                Quote qInfo = msg.Content as Quote;
                                if (qInfo != null && this.m_SelContract != null && this.m_SelContract.m_lId == qInfo.id)
                                {
                                    // The card gets a copy of the quote, not the pushed instance.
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
                            // Any trade-order reply, success or failure, ends the wait: timer,
                            // spinner and bar stop and the panels unlock before the result is
                            // read.
                            timer.Stop();
                            ntLoadingCircle.Active = false;
                            ntLoadingCircle.Visible = false;
                            pb_status.Visible = false;
                            l_errnotice.Visible = true;
                            b_submit.Enabled = true;
                            this.SetPanleEnable(true);

                            l_errnotice.Text = "";

                            // A Result message means success. Setting DialogResult to OK closes
                            // the form when it was shown as a dialog, after an optional
                            // information box.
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
                                // Any other message type is a failure; the reason is shown only
                                // when the content is an ErrMsg, otherwise just the generic text.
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
                            // Quote updates restart after the reply has been handled, whichever
                            // way it went.
                            m_bIsAcceptQuote = true;
                            break;
                        }
                    #endregion

                    #region 关闭系统
                    case (int)enTopicType.Shutdown:
                        {
                            // A shutdown push closes this window; FormClosing then stops the timer
                            // and disposes the client.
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
        private void cb_orderconfirm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Updates the global flag that SubmitOrder reads, then saves it to user.xml in a
                // folder named after the current service's name and id.
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = this.cb_orderconfirm.Checked;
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
                // Fills in the cap that InitQty set as nud_qty.Maximum.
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
            try
            {
                // Enter moves on from quantity to price with the price text selected, so keyboard
                // entry runs quantity, price, submit.
                if (e.KeyCode == Keys.Enter)
                {
                    this.nud_price.Focus();
                    this.nud_price.Select(0, nud_price.Text.Length);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void nud_price_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter in the price box selects the button and submits straight away, through
                    // the same path as a click.
                    b_submit.Select();
                    b_submit_Click(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void b_submit_Click(object sender, EventArgs e)
        {
            this.SubmitOrder();
        }

        private void tc_orderinfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both sides share one order panel, so it is moved onto the newly selected tab; a
                // control can only have one parent.
                this.tc_orderinfo.SelectedTab.Controls.Add(this.p_orderinfo);
                // Only tp_sell means sell; any other selected tab means buy.
                if (this.tc_orderinfo.SelectedTab == this.tp_sell)
                {
                    m_enBuyOrSellType = enBuyOrSellType.Sell;
                }
                else
                {
                    m_enBuyOrSellType = enBuyOrSellType.Buy;
                }
                this.ChangeBuySellFlag();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ChangeBuySellFlag()
        {
            try
            {
                // The button colour and text follow the side, and InitQty runs again because the
                // quantity limits depend on the side.
                if (m_enBuyOrSellType == enBuyOrSellType.Buy)
                {
                    this.b_submit.BackColor = Color.FromArgb(0xC0, 0xFF, 0xFF);
                    this.b_submit.Text = "买入";
                }
                else
                {
                    this.b_submit.BackColor = Color.FromArgb(0xFF, 0x80, 0x80);
                    this.b_submit.Text = "卖出";
                }
                InitQty();
                b_submit.Select();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
       

        /// <summary>
        /// A price chosen on the contract card is copied into the price box, if it is above zero.
        /// </summary>
        private void ccc_contractinfo_SubmitOrderEvent(OrderSubmitInfo e)
        {
            try
            {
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
                // Reads the latest quote again from the global list instead of the snapshot on the
                // contract. With no contract selected or no quote, the exception is logged and the
                // price stays as it was.
                var oQuote =GlobalInfo.g_oQuoteList.GetLock(m_SelContract.m_lId);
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

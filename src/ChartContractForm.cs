/*
 * Shows one contract's quote card and keeps it live from pushed messages. On load it connects a
 * message client and subscribes to real-time quote, price-volume and topic 21 pushes. Each push is
 * handed to the UI thread, matched against the current contract id and passed to the card.
 * SwitchChartContractInfo replaces the current contract, whether called from outside or on a topic
 * 21 push while docked. While that swap runs, quote updates are held back by a flag. Clicking a
 * price on the card opens a modal order form seeded with that click.
 */
using System;
using System.Windows.Forms;

using HolyskyComm.library;
using HolyskyComm.message;
using MemberClient.Controls;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    /// <summary>
    /// 选中合约面板：一个合约的行情与买卖盘（ChartContractCard）。
    /// 嵌在 Chart_All_Form 右侧时显示图表的合约；单独停靠时跟随报价列表、报价牌中点选的合约（主题 21）。
    /// </summary>
    public partial class ChartContractForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        #region Private Members

        /// <summary>
        /// Owned by this form: connected and subscribed in Load, disposed in FormClosing.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set once in Load from the form's text and window handle, so two panels open at the same
        /// time get different client identities.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>当前合约</summary>
        private ContractInfo m_oContractInfo;
        /// <summary>是否接收行情（切换合约时暂停）</summary>
        private bool m_bIsAcceptQuote;

        #endregion

        #region Construction

        public ChartContractForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        #endregion

        /// <summary>当前合约</summary>
        public ContractInfo ContractInfo
        {
            get { return m_oContractInfo; }
        }

        /// <summary>
        /// 切换合约：从全局行情、买卖盘取得该合约的最新价格后显示
        /// </summary>
        public void SwitchChartContractInfo(ContractInfo info)
        {
            try
            {
                if (info == null)
                    return;
                // Incoming pushes run on the UI thread, the same thread as this method, and are
                // dropped while the flag is false.
                m_bIsAcceptQuote = false;
                // Keeps a copy, so attaching quote data below does not change the ContractInfo
                // object the caller passed in.
                m_oContractInfo = info.Copy();
                // Seeds the card with the latest stored quote and price-volume data for this id,
                // so it shows prices before the next push arrives.
                m_oContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(info.m_lId);
                m_oContractInfo.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(info.m_lId);
                this.ccc_contractinfo.InitContractInfo(m_oContractInfo);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                // Runs on every path, including when info is null or a step throws, so pushes are
                // never left switched off.
                m_bIsAcceptQuote = true;
            }
        }

        #region Form Events

        private void ChartContractForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Touches Handle, which forces the window handle to exist before the identity is
                // built and before any push can be invoked onto the form.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                string szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Real_Quote, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });
                szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, (int)enTopicType.Real_Quote_PV, (int)enTopicClass.B2C);
                m_oMessageClient.Subscibe(new object[] { szTopic });
                // Topic 21 with class 7 carries the contract picked elsewhere; MsgResponse acts on
                // it only while the panel is docked.
                szTopic = String.Format(GlobalInfo.g_MsgFormat_Post, 21, 7);
                m_oMessageClient.Subscibe(new object[] { szTopic });
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void ChartContractForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                // Disposes the client so it stops delivering messages to a form that is closing.
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// 点击报价牌上的价格或右键买入/卖出：以该商品、方向与价格打开下单窗体
        /// </summary>
        private void ccc_contractinfo_SubmitOrderEvent(OrderSubmitInfo e)
        {
            try
            {
                // ShowDialog blocks this handler until the order form closes; the card's click
                // data goes in unchanged.
                Order_EditForm dialog = new Order_EditForm();
                dialog.m_oOrderSubmitInfo = e;
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Double-buffered user painting cuts flicker, since the card repaints on every
            // matching quote push.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_contract");
        }

        #endregion

        #region IMessageDeal 成员

        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Pushes that arrive before the handle exists, or after it is destroyed, are
                // dropped, because BeginInvoke needs a window handle.
                if (this.IsHandleCreated)
                {
                    // BeginInvoke queues MsgResponse on the UI thread without blocking the message
                    // client's thread.
                    this.BeginInvoke(del, new object[] { msg });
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
                    case (int)enTopicType.Real_Quote:
                        if (msg.MsgType == enHSMessageType.PushMsg && m_bIsAcceptQuote)
                        {
                            Quote quote = msg.Content as Quote;
                            // A push for any other contract id is ignored; the card gets a copy of
                            // the quote, never the pushed object itself.
                            if (quote != null && m_oContractInfo != null && m_oContractInfo.m_lId == quote.id)
                            {
                                this.ccc_contractinfo.UpdateQuotePrice(quote.Copy());
                            }
                        }
                        break;
                    case (int)enTopicType.Real_Quote_PV:
                        if (msg.MsgType == enHSMessageType.PushMsg && m_bIsAcceptQuote)
                        {
                            QuotePV qpv = msg.Content as QuotePV;
                            if (qpv != null && m_oContractInfo != null && m_oContractInfo.m_lId == qpv.ctid)
                            {
                                this.ccc_contractinfo.UpdateQuotePVPrice(qpv.Copy());
                            }
                        }
                        break;
                    case 21:
                        // 嵌在图表窗体中时合约随图表，只有停靠在主窗体时才跟随点选的合约
                        if (msg.MsgType == enHSMessageType.PushMsg && this.DockPanel != null)
                        {
                            // Pushes whose content is not a ContractInfo are skipped; a valid one
                            // goes through SwitchChartContractInfo, which pauses quotes while it
                            // swaps.
                            ContractInfo info = msg.Content as ContractInfo;
                            if (info != null)
                            {
                                SwitchChartContractInfo(info);
                            }
                        }
                        break;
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
    }
}

/*
 * A docked WinForms window that shows one quote card per visible contract and keeps their prices
 * current from messages on an HSMessageClient. On load it connects, subscribes to messages 1,
 * 10110 and 26, and builds the cards from the global contract list. Incoming messages are
 * marshalled onto the form's thread and dispatched by id in MsgResponse: 1 updates a card's price,
 * while 10110, 26 and a 11001 response rebuild the cards. The m_bIsAcceptQuote flag, shared by the
 * rebuild, refresh, message and mouse code, blocks price updates and the context menu while cards
 * are being rebuilt or a refresh is pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using DockForm = WeifenLuo.WinFormsUI.Docking;

namespace MemberClient
{
    #region Class

    public class QuoteCardForm : DockForm.DockContent, IFormSetting, IMessageDeal
    {
        #region Private Members

        /// <summary>
        /// Created with the form but only connected in QuoteCardForm_Load; it sends and receives
        /// every message used here.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set in QuoteCardForm_Load and used as the Sender of refresh requests, so it is empty
        /// until the form has loaded.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// False while the cards are rebuilt or a refresh reply is awaited; price broadcasts are
        /// dropped and the right-click menu is removed while it is false.
        /// </summary>
        private bool m_bIsAcceptQuote;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.ContextMenuStrip menu_view;
        private System.Windows.Forms.ToolStripMenuItem menuitem_refresh;
        private HolyskyComm.tool.HSLoadingCircle ntLoadingCircle;
        private System.Windows.Forms.ToolStripMenuItem tsmi_showhide_contract;

        #endregion

        #region Construction

        public QuoteCardForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        #endregion

        #region Form Events

        private void QuoteCardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void QuoteCardForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created, and the handle value
                // makes the identity distinct for each form instance.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<HolyskyComm.message.MessageEventArgs>(Message_MessageReceived);
                // Subscriptions are only made once Connect has returned; any exception here skips
                // the remaining steps and disposes the client in the catch.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                string strCondition = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                m_oMessageClient.Subscibe(new string[] { strCondition });

                strCondition = string.Format(GlobalInfo.g_MsgFormat_Post, 10110, 7);
                m_oMessageClient.Subscibe(new string[] { strCondition });

                strCondition = string.Format(GlobalInfo.g_MsgFormat_Post, 26, 7);
                m_oMessageClient.Subscibe(new string[] { strCondition });

                // Runs after subscribing, so a rebuild broadcast arriving later is handled as
                // well.
                InitContractControl();
            }
            catch (Exception ex)
            {
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region Event Functions


        private void RefreshContractData()
        {
            try
            {
                HSMessageStruct message = new HSMessageStruct();
                // The 11001 request asks the business service for this trader's contract
                // parameters (did).
                message.Sign = string.Format(GlobalInfo.g_MsgFormat, 11001, 1, GlobalInfo.g_iMsgQuantity);
                message.Sender = m_szIdentity;
                message.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                message.Content = dictionary;

                // The request goes directly to the business service identity rather than being
                // broadcast; the reply is handled in MsgResponse under case 11001.
                m_oMessageClient.Notify(message.Receiver, message.oMessageDocument);

                // Blocks price updates and the menu until the reply arrives; the loading circle
                // covers the panel meanwhile.
                m_bIsAcceptQuote = false;

                ntLoadingCircle.Visible = true;
                ntLoadingCircle.Active = true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion


        #region Private Functions

        /// <summary>
        /// Discards every card and rebuilds one per contract not listed in the hidden-contract
        /// setting. The finally block sets m_bIsAcceptQuote back to true even when the build
        /// throws.
        /// </summary>
        private void InitContractControl()
        {
            try
            {
                m_bIsAcceptQuote = false;

                panel.Controls.Clear();

                if (GlobalInfo.g_oContractList != null)
                {
                    foreach (ContractInfo item in GlobalInfo.g_oContractList)
                    {
                        if (!GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(item.GetIdentity()))
                        {
                            // QuoteInfo and QuotePVInfo are set on the shared list item before it
                            // is copied, so each card's copy starts with the current quote data.
                            item.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(item.m_lId);
                            // 卖价、买价取自报价深度(同报价列表)
                            item.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(item.m_lId);

                            QuoteCardControl uc = new QuoteCardControl();
                            uc.BackgroundImage = Program.g_Picture.GetPNG("quotecard_bg");
                            // Only a starting position; MoveTradeCtrl sets the final bounds after
                            // every card has been added.
                            uc.Location = new System.Drawing.Point(10, 10);
                            uc.Margin = new Padding(0);
                            // UpdateContractPrice finds a card by this name, so the
                            // "contract_{id}" format must match in both places.
                            uc.Name = string.Format("contract_{0}", item.m_lId);
                            uc.OpenChart += new QuoteCardControl.del_OpenChart(CardControl_OpenChart);
                            uc.OpenTickChart += new QuoteCardControl.del_OpenTickChart(CardControl_OpenTickChart);
                            uc.ContractInfo = item.Copy();
                            panel.Controls.Add(uc);
                        }

                    }
                }

                MoveTradeCtrl(panel);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
                m_bIsAcceptQuote = true;
            }
        }

        /// <summary>
        /// Sends the same broadcast as CardControl_OpenChart, carrying the clicked card's
        /// ContractInfo as content.
        /// </summary>
        private void CardControl_OpenTickChart(object sender, ContractInfo info)
        {
            if (info != null)
            {
                HSMessageStruct message = new HSMessageStruct();
                message.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 21, 7);
                message.Content = info;
                m_oMessageClient.Broadcast(message.oMessageDocument);
            }
        }

        private void CardControl_OpenChart(object sender, ContractInfo info)
        {
            if (info != null)
            {
                HSMessageStruct message = new HSMessageStruct();
                message.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 21, 7);
                message.Content = info;
                m_oMessageClient.Broadcast(message.oMessageDocument);
            }
        }

        private void UpdateContractPrice(Quote quote)
        {
            try
            {
                // Searches child controls as well, by the name given in InitContractControl; an id
                // with no card gives an empty array and nothing is updated.
                Control[] controls = panel.Controls.Find(string.Format("contract_{0}", quote.id), true);
                if (controls != null && controls.Length > 0)
                {
                    foreach (Control item in controls)
                    {
                        QuoteCardControl con = item as QuoteCardControl;
                        if (con != null)
                        {
                            // The price-volume data is read again from the global list on every
                            // update, so the card never shows a stale snapshot.
                            con.ContractInfo.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(quote.id);
                            con.UpdateQuote(quote);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region MenuStrip

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are matched by Name, so renaming one in the designer changes which
                // branch runs.
                if (e.ClickedItem.Name.Equals(menuitem_refresh.Name))
                {
                    RefreshContractData();
                }
                else if (e.ClickedItem.Name.Equals(tsmi_showhide_contract.Name))
                {
                    SystemSettingForm frm = new SystemSettingForm();
                    // Opens the settings dialog modally, with the contract settings shown.
                    frm.m_bIsShowContractSetting = true;
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region Control and主控 Event

        /// <summary>
        /// Lays the cards out left to right and wraps to a new row when a card would pass the
        /// panel's right edge, leaving 10 px of space before and between cards. For example, with
        /// 200x150 cards in a 415 px panel, the first card goes to (10,10) with right edge 210,
        /// which fits. The second would end at 420, so it wraps to (10,170). In that panel every
        /// card gets its own row.
        /// </summary>
        private void MoveTradeCtrl(Panel panel)
        {
            int intMargin = 5;
            int intColIndex = 0;
            int intRowIndex = 0;
            int intCtrlCnt = 0;

            // Scroll positions are reset first so the coordinates given to SetBounds are measured
            // from the panel's unscrolled top-left.
            panel.VerticalScroll.Value = 0;
            panel.HorizontalScroll.Value = 0;

            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is QuoteCardControl)
                {
                    Rectangle rc = new Rectangle(intMargin * 2 * (intColIndex + 1) + ctrl.Width * intColIndex, intMargin * 2 * (intRowIndex + 1) + intRowIndex * ctrl.Height, ctrl.Width, ctrl.Height);
                    if (panel.Bounds.Width >= rc.Right)
                    {
                        intColIndex++;
                        ctrl.SetBounds(rc.X, rc.Y, rc.Width, rc.Height);
                    }
                    else
                    {
                        // The first card never opens a new row, even when it is wider than the
                        // panel.
                        if (intCtrlCnt != 0 && intColIndex != 0)
                        {
                            intRowIndex++;
                        }
                        intColIndex = 0;

                        ctrl.SetBounds(intMargin * 2 * (intColIndex + 1) + ctrl.Width * intColIndex, intMargin * 2 * (intRowIndex + 1) + intRowIndex * ctrl.Height, rc.Width, rc.Height);
                        intColIndex++;
                    }
                    intCtrlCnt++;
                }
            }
        }

        /// <summary>
        /// Every resize of the form reflows the cards to the new width.
        /// </summary>
        private void NTQuotePrcieTradingForm_SizeChanged(object sender, EventArgs e)
        {
            MoveTradeCtrl(panel);
        }



        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // The menu is attached at mouse-down, so the right-click that follows shows it
                    // only when updates are being accepted.
                    if (m_bIsAcceptQuote)
                    {
                        panel.ContextMenuStrip = menu_view;
                    }
                    else
                    {
                        panel.ContextMenuStrip = null;
                    }
                }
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
            // Double buffering with painting done in WM_PAINT reduces flicker when many cards
            // repaint.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_quote_card");
        }

        #endregion

        #region IMessageDeal 成员

        /// <summary>
        /// Casts the message annex and queues MsgResponse with BeginInvoke on the thread that owns
        /// the form's handle; messages arriving before the handle exists are dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, msg);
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
                    case 1:
                        // Only broadcasts are applied, and only while no rebuild or refresh is in
                        // progress; each card receives a copy of the quote.
                        if (msg.MsgType == enHSMessageType.Broadcast && m_bIsAcceptQuote)
                        {
                            Quote quote = msg.Content as Quote;
                            if (quote != null)
                            {
                                UpdateContractPrice(quote.Copy());
                            }
                        }
                        break;
                    case 10110:
                        {
                            if (msg.MsgType == enHSMessageType.Broadcast)
                            {
                                InitContractControl();
                            }
                        }
                        break;

                    case 11001:
                        {
                            // The cards are rebuilt only for a Response, but the flag and the
                            // loading circle are reset for any message type with this id.
                            if (msg.MsgType == enHSMessageType.Response)
                            {
                                InitContractControl();
                            }
                            m_bIsAcceptQuote = true;
                            ntLoadingCircle.Visible = false;
                            ntLoadingCircle.Active = false;
                        }
                        break;
                    case 26:
                        {
                            if (msg.MsgType == enHSMessageType.Broadcast)
                            {
                                InitContractControl();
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

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The loading circle is added before the panel, which puts it in front in the z-order.
        /// Both are 415x265, and the circle is anchored on all sides while the panel fills the
        /// form, so a visible circle covers the cards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.menu_view = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitem_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ntLoadingCircle = new HolyskyComm.tool.HSLoadingCircle();
            this.tsmi_showhide_contract = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_view.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.AutoScrollMinSize = new System.Drawing.Size(181, 142);
            this.panel.BackColor = System.Drawing.SystemColors.Window;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(415, 265);
            this.panel.TabIndex = 8;
            this.panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_MouseDown);
            // 
            // menu_view
            // 
            this.menu_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_showhide_contract,
            this.menuitem_refresh});
            this.menu_view.Name = "menu_view";
            this.menu_view.Size = new System.Drawing.Size(153, 70);
            this.menu_view.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menu_view_ItemClicked);
            // 
            // menuitem_refresh
            // 
            this.menuitem_refresh.Name = "menuitem_refresh";
            this.menuitem_refresh.Size = new System.Drawing.Size(152, 22);
            this.menuitem_refresh.Text = "刷新";
            // 
            // ntLoadingCircle
            // 
            this.ntLoadingCircle.Active = false;
            this.ntLoadingCircle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ntLoadingCircle.BackColor = System.Drawing.SystemColors.Window;
            this.ntLoadingCircle.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle.InnerCircleRadius = 5;
            this.ntLoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.ntLoadingCircle.Name = "ntLoadingCircle";
            this.ntLoadingCircle.NumberSpoke = 12;
            this.ntLoadingCircle.OuterCircleRadius = 11;
            this.ntLoadingCircle.RotationSpeed = 100;
            this.ntLoadingCircle.Size = new System.Drawing.Size(415, 265);
            this.ntLoadingCircle.SpokeThickness = 2;
            this.ntLoadingCircle.StylePreset = HolyskyComm.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle.TabIndex = 0;
            this.ntLoadingCircle.Visible = false;
            // 
            // tsmi_showhide_contract
            // 
            this.tsmi_showhide_contract.Name = "tsmi_showhide_contract";
            this.tsmi_showhide_contract.Size = new System.Drawing.Size(152, 22);
            this.tsmi_showhide_contract.Text = "商品设置";
            // 
            // QuoteCardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(415, 265);
            this.CloseButton = false;
            this.Controls.Add(this.ntLoadingCircle);
            this.Controls.Add(this.panel);
            this.DockAreas = ((DockForm.DockAreas)(((((DockForm.DockAreas.DockLeft | DockForm.DockAreas.DockRight)
            | DockForm.DockAreas.DockTop)
            | DockForm.DockAreas.DockBottom)
            | DockForm.DockAreas.Document)));
            this.HideOnClose = true;
            this.KeyPreview = true;
            this.Name = "QuoteCardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabText = "报价牌";
            this.Text = "报价牌";
            this.Load += new System.EventHandler(this.QuoteCardForm_Load);
            this.SizeChanged += new System.EventHandler(this.NTQuotePrcieTradingForm_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuoteCardForm_FormClosing);
            this.menu_view.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    #endregion
}

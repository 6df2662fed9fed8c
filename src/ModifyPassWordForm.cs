/*
 * Lets the user change a password: it validates the new password locally, hashes the old and new
 * ones with the account name, and sends them through its own message client to the business
 * service. Load sets up that client and a fade-in timer, and the form listens only for a server
 * logout message and the reply to its own request. Each incoming message is marshalled onto the UI
 * thread and handled by MsgResponse, which either closes the form or reports the result. The radio
 * buttons choose which password kind is sent and which keys the text boxes accept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;


namespace MemberClient
{
    public partial class ModifyPassWordForm : Form, IFormSetting
    {
        HSMessageClient m_oMessageClient = new HSMessageClient();
        private string m_szIdentity = "";

        public ModifyPassWordForm()
        {
            InitializeComponent();
        }


        private void ModifyPassWordForm_Load(object sender, EventArgs e)
        {
            // Reading Handle forces the window handle to exist, so it can be part of an identity
            // unique to this form instance; the identity must be set before Connect and is reused
            // as the Sender in b_submit_Click.
            m_szIdentity += this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            string uMsgFormat = string.Format(GlobalInfo.g_MsgFormat_Post,
                              (int)enHSOperateType.enMsgServer, (int)enHQServerMsg.enLogout);

            // Only the server logout message is subscribed here; the reply to a submit still
            // reaches MsgResponse as an enTraderServer message.
            m_oMessageClient.Subscibe(new object[] { uMsgFormat });

            SetFormStyle();
            SetLanguage();

            // Opacity starts at 0 and is raised by timer_Tick, so the form fades in instead of
            // appearing at once.
            this.Opacity = 0.00;
            this.timer.Interval = 100;
            this.timer.Start();
        }

        private void ModifyPassWordForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_oMessageClient.Dispose();
        }

        void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oMessage = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse TE = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    // BeginInvoke runs MsgResponse on the form's UI thread whatever thread raised
                    // the event; without a created handle it would throw, so such messages are
                    // dropped.
                    this.BeginInvoke(TE, oMessage);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)enHSOperateType.enMsgServer:
                        switch ((enHQServerMsg)msg.MsgType)
                        {
                            case (enHQServerMsg.enLogout):
                                this.Close();
                                break;
                        }
                        break;
                    // Re-enables the submit button that b_submit_Click disabled, for both success
                    // and failure replies.
                    case (int)enHSOperateType.enTraderServer:
                        {
                            this.b_submit.Enabled = true;
                            if ((enHSMessageType)msg.MsgType == enHSMessageType.enResponse)
                            {
                                MessageBox.Show(this, "修改成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.Close();
                            }
                            else
                            {
                                // Failure content that is not an ErrMsg is ignored, leaving the
                                // form open with no message.
                                ErrMsg oErr = msg.Content as ErrMsg;
                                if (oErr != null)
                                {
                                    MessageBox.Show(this, oErr.FormatErrMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void tb_old_pw_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Phone and money passwords accept only digits and backspace (key code 8); the trade
            // password accepts any key.
            if (rb_phone_pw.Checked || rb_money_pw.Checked)
            {
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        private void ModifyPassWordForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Escape; because KeyPreview is on, this also fires while a text box
            // has focus.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// First tick, after 100 ms: opacity goes 0 to 0.5 and the interval drops to 10 ms; then
        /// each tick adds 0.1, reaching 1 after about five more ticks, after which opacity is
        /// pinned at 1 and the timer stops.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                this.timer.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1;
                this.timer.Stop();
            }
        }

        private void b_submit_Click(object sender, EventArgs e)
        {
            // Length is checked on the untrimmed text, while the hashes below use trimmed text.
            if (tb_new_pw.Text.Length < 6)
            {
                MessageBox.Show(this, "新密码位数不得小于六位!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tb_new_pw.Focus();
                return;
            }
            if (!tb_new_pw.Text.Equals(tb_re_new_pw.Text))
            {
                MessageBox.Show(this, "两次新密码不一致!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tb_re_new_pw.Focus();
                return;
            }
            HSMessageStruct message = new HSMessageStruct();
            message.Sign = string.Format(GlobalInfo.g_MsgFormat,
                                    (int)enHSOperateType.enTraderServer,
                                    (int)enModifyPassWord.enTraderLogin,
                                    GlobalInfo.g_iMsgQuantity);
            message.Sender = m_szIdentity;
            message.Receiver = Program.g_BizComm.ServiceIdentity;

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The password kind comes from whichever radio button is checked, with trade as the
            // fallback.
            if (rb_phone_pw.Checked)
            {
                dic.Add(MyKeys.ModifyPassWord_type, (int)enMonPassWordType.enPhonePassWord);
            }
            else if (rb_money_pw.Checked)
            {
                dic.Add(MyKeys.ModifyPassWord_type, (int)enMonPassWordType.enMoneyPassWord);
            }
            else
            {
                dic.Add(MyKeys.ModifyPassWord_type, (int)enMonPassWordType.enTradePassWord);
            }
            // Each password is hashed as account, underscore, trimmed text; for account "A1" and
            // password "abc123" the hash input is "A1_abc123".
            dic.Add(MyKeys.ModifyPassWord_old_pw, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_old_pw.Text.Trim()), 3));
            dic.Add(MyKeys.ModifyPassWord_new_pw, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_new_pw.Text.Trim()), 3));
            message.Content = dic;
            m_oMessageClient.Notify(message.Receiver, message.oMessageDocument);
            // Disabled until MsgResponse receives a trader server reply, so a second request
            // cannot be sent while one is pending.
            b_submit.Enabled = false;
        }

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        #endregion

        private void rb_trade_pw_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so only the newly checked
            // one resets the hint and clears all three boxes, which keeps text typed under another
            // kind's key rules from carrying over.
            if (rb_trade_pw.Checked)
            {
                l_desc.Text = "6~16个字符，区分大小写";
                tb_old_pw.Text = "";
                tb_new_pw.Text = "";
                tb_re_new_pw.Text = "";
            }
        }

        private void rb_phone_pw_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_phone_pw.Checked)
            {
                l_desc.Text = "6~16个字符，仅使用数字";
                tb_old_pw.Text = "";
                tb_new_pw.Text = "";
                tb_re_new_pw.Text = "";
            }
        }

        private void rb_money_pw_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_money_pw.Checked)
            {
                l_desc.Text = "6~16个字符，仅使用数字";
                tb_old_pw.Text = "";
                tb_new_pw.Text = "";
                tb_re_new_pw.Text = "";
            }
        }
    }
}

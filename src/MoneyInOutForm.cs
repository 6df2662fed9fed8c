/*
 * Shows a dialog for moving money into or out of one of the trader's signed banks. On load it
 * connects its own message client, subscribes to trader-data pushes, fills the bank list from the
 * global bank table, and uses a timer to make the form visible. Commit checks the bank, amount and
 * password, asks the user to confirm, sends a funding request to the business service, and
 * disables the panel until a reply comes back. Incoming messages are passed to the UI thread with
 * BeginInvoke and handled in MsgResponse, which reacts to bank-list replies, funding replies and
 * trader-data pushes. The refresh picture asks for the bank list again, and InitBank rebuilds the
 * combo box when the reply arrives.
 */
using DockForm = WeifenLuo.WinFormsUI.Docking;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;
using System.Data;
namespace MemberClient
{
    /// <summary>
    /// 出入金界面
    /// </summary>
    public partial class MoneyInOutForm : Form,IFormSetting, IMessageDeal
    {

        /// <summary>
        /// Each form instance owns its own client. It is connected in MoneyInOutForm_Load and
        /// disposed in MoneyInOutForm_FormClosing.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Set once in Load and used as Sender on every request and broadcast from this window.
        /// </summary>
        string m_szIdentity=string.Empty;
        public MoneyInOutForm()
        {
            InitializeComponent();
        }

        private void MoneyInOutForm_Load(object sender, EventArgs e)
        {
            // Reading Handle creates the window handle if it does not exist yet. The identity
            // joins the form's ToString text with that handle value, so two open windows get
            // different identities.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // Subscribes to push messages in the traderdata group. MsgResponse closes the form
            // when such a push arrives.
            string szSub = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enGID.traderdata, (int)enHSMessageType.Push);
            m_oMessageClient.Subscibe(szSub);

            SetFormStyle();
            SetLanguage();
            InitBank();

            // The form starts fully transparent. The first timer tick, about 100 ms later, sets
            // Opacity to 1 and stops the timer.
            this.Opacity = 0;
            timer.Interval = 100;
            timer.Start();
            tb_money.Focus();

        }
        private void MoneyInOutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        #region 初始化签约银行
        /// <summary>
        /// 初始化签约银行
        /// </summary>
        private void InitBank()
        {
            try
            {
                // Uses a dictionary to remove duplicate bank ids, and the first row for each id
                // supplies the name. Example: rows (01,A), (01,B), (02,C) give {01:A, 02:C}.
                Dictionary<string, string> dicBank = new Dictionary<string, string>();
                string szBankId;
                foreach (DataRow dr in GlobalInfo.g_dtBankInfor.Rows)
                {
                    szBankId = dr[MyKeys.BankInfo_bankid].ToString();
                    if (!dicBank.ContainsKey(szBankId))
                    {
                        dicBank.Add(szBankId, dr[MyKeys.BankInfo_bankname].ToString());
                    }
                }

                 if (dicBank != null && dicBank.Count > 0)
                 {
                     BindingSource bs = new BindingSource();
                     bs.DataSource = dicBank;
                     // Binding a Dictionary through a BindingSource makes each combo item a
                     // KeyValuePair<string,string>. b_commit_Click and
                     // cb_bank_SelectedIndexChanged rely on that when they cast SelectedItem.
                     cb_bank.DataSource = bs;
                     cb_bank.DisplayMember = "Value";
                     cb_bank.ValueMember = "Key";

                     if (cb_bank.Items.Count > 0)
                     {
                         // Setting the index raises SelectedIndexChanged, which fills l_bank_desc
                         // with that bank's operating hours.
                         cb_bank.SelectedIndex = 0;
                     }

                  }
                  else
                  {
                      cb_bank.DataSource = null;
                  }
              }
              catch (Exception ex)
              {
                  // Errors are only logged, and the combo box keeps whatever it showed before.
                  Program.g_HSLog.Write(ex);
              }
          }
        #endregion

        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DoubleBuffered is a protected property on Control, so reflection is needed to turn
            // it on for the panel.
            p_tool.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p_tool, true, null);

            this.Icon = GlobalInfo.CustomerMainIcon;

            pb_refresh.Image = Program.g_Picture.GetPNG("b_refresh");
        }

        #region 消息处理
        /// <summary>
        /// Does nothing if the window handle does not exist yet, so such messages are dropped. If
        /// Annex is not an HSMessageStruct, msg is null and MsgResponse logs the resulting
        /// exception.
        /// </summary>
        public  void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse delResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(delResponse, new object[] { msg });
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and branches on the message group id.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)enGID.bank:
                        // Removes the pressed border set by pb_refresh_Click, on both success and
                        // failure.
                        this.pb_refresh.BorderStyle = BorderStyle.None;
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            // InitBank reads GlobalInfo.g_dtBankInfor, not the content of this
                            // message.
                            InitBank();
                        }
                        else
                        {
                            ErrMsg oMsg = msg.Content as ErrMsg;
                            if (oMsg != null)
                            {
                                string szMsg = oMsg.FormatErrMessage;
                            }
                            MessageBox.Show(this, "查询签约银行信息失败,未知异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   



                        }
                         break;
                    case (int)enGID.funding:
                        // Re-enables the panel that b_commit_Click disabled, whatever the outcome.
                        p_tool.Enabled = true;
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            HSMessageStruct msgStruct = new HSMessageStruct();
                            // After success, broadcasts a capital push with this window as sender,
                            // so subscribers of that sign learn that the funds changed.
                            msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enGID.capital, (int)enHSMessageType.Push);
                            msgStruct.Sender = m_szIdentity;
                            m_oMessageClient.Broadcast(msgStruct.oMessageDocument);
                            MessageBox.Show(this, "出入金操作成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();


                        }
                        else
                        {
                            ErrMsg oMsg = msg.Content as ErrMsg;
                            if (oMsg != null)
                            {
                                string szMsg = oMsg.FormatErrMessage;
                            }
                            MessageBox.Show(this, "出入金操作失败,未知异常!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Clears the amount and password after a reply.
                        tb_password.Text = "";
                        tb_money.Text = "";

                        break;
                    case (int)enGID.traderdata:
                        if (msg.MsgType == enHSMessageType.Push)
                        {
                            // Any trader-data push closes the dialog.
                            this.Close();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        /// <summary>
        /// 出入金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_commit_Click(object sender, EventArgs e)
        {
            // The checks run in order (bank, then amount, then password), and the first one that
            // fails shows its message and stops the submit.
            if (cb_bank.SelectedIndex < 0)
            {
                MessageBox.Show(this, "签约银行有误,请刷新后提交!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            decimal dMoney = 0;
            // If parsing fails, dMoney stays 0 and the check below rejects it. For example, empty
            // text gives 0 and is refused.
            decimal.TryParse(tb_money.Text, out dMoney);
            if (dMoney <= 0)
            {
                MessageBox.Show(this, "出入金金额有误，请输入一个正整数后提交!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only the lower bound is checked here, on the trimmed text. The upper bound of 16
            // comes from the textbox MaxLength.
            if (tb_password.Text.Trim().Length < 6)
            {
                MessageBox.Show(this, "资金密码错误，请输入6~16位数字", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The "n2" format adds group separators and two decimals, so 1234.5 is shown as
            // 1,234.50.
            string szFormat = string.Format("请确定入金金额:{0}", dMoney.ToString("n2"));
            if (rb_money_out.Checked == true)
            {
                szFormat = string.Format("请确定出金金额:{0}", dMoney.ToString("n2"));
            }

            DialogResult dr = MessageBox.Show(this,szFormat , "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.OK)
            {


                HSMessageStruct msgStruct = new HSMessageStruct();
                msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enGID.funding, (int)enLID.money, GlobalInfo.g_iMsgQuantity);
                msgStruct.Sender = m_szIdentity;
                msgStruct.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> dicContent = new Dictionary<string, object>();
                dicContent.Add(MyKeys.MoneyInOutForm_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                // This cast is valid because InitBank binds KeyValuePair items and SelectedIndex
                // was checked above.
                dicContent.Add(MyKeys.BankInfo_bankid, ((KeyValuePair<string, string>)cb_bank.SelectedItem).Key);
                if (rb_money_in.Checked)
                {
                    dicContent.Add(MyKeys.MoneyInOutForm_req_type, (int)enHSRequestType.MoneyIn);
                }
                else
                {
                    dicContent.Add(MyKeys.MoneyInOutForm_req_type, (int)enHSRequestType.MoneyOut);
                }
                dicContent.Add(MyKeys.MoneyInOutForm_req_money, dMoney);
                // The account and the trimmed password are joined as "{account}_{password}" and
                // passed to HSMD5.GetMD5 with 3. The request carries that result in place of the
                // raw text.
                dicContent.Add(MyKeys.MoneyInOutForm_req_mpwd, HSMD5.Instance().GetMD5(string.Format("{0}_{1}", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, tb_password.Text.Trim()), 3));
                msgStruct.Content = dicContent;
                m_oMessageClient.Notify(msgStruct.Receiver, msgStruct.oMessageDocument);

                // Blocks a second submit until the funding reply re-enables the panel in
                // MsgResponse.
                p_tool.Enabled = false;
               


            }

        }
        private void MoneyInOutForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. KeyPreview is set in the designer, so the form sees this key
            // even when a child control has focus.
            if ((int)(e.KeyChar) == 27)//Esc
            {
                this.Close();
            }
        }
        private void tb_money_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows at most one dot. Any other character except digits and Backspace is blocked.
            // Text pasted into the box does not pass through this filter.
            if (e.KeyChar.Equals('.'))
            {
                if (tb_money.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (!(Char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                }
            }
        }
        private void tb_password_KeyPress(object sender, KeyPressEventArgs e)
        {
          
        }
        private void pb_refresh_Click(object sender, EventArgs e)
        {
            // The sunken border shows the refresh is pending, and the bank case in MsgResponse
            // resets it.
            pb_refresh.BorderStyle = BorderStyle.Fixed3D;
            HSMessageStruct msgStruct = new HSMessageStruct();
            msgStruct.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enGID.bank, (int)enLID.mlist, GlobalInfo.g_iMsgQuantity);
            msgStruct.Sender = m_szIdentity;
            msgStruct.Receiver = Program.g_BizComm.ServiceIdentity;
            Dictionary<string, object> dicContent = new Dictionary<string, object>();
            dicContent.Add(MyKeys.BankInfo_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
            msgStruct.Content = dicContent;
            m_oMessageClient.Notify(msgStruct.Receiver, msgStruct.oMessageDocument);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The first tick makes the form visible and stops the timer, so it runs only once.
            if (this.Opacity < 1)
            {
                Opacity = 1;
                timer.Stop();
            }
        }

        private void cb_bank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                l_bank_desc.Text = "";

                KeyValuePair<string, string> item = (KeyValuePair<string, string>)cb_bank.SelectedItem;
                 // Doubles any single quote so the id stays inside the DataTable.Select string
                 // literal, and a null key becomes an empty string. Example: O'B becomes 'O''B'.
                 DataRow[] drs=GlobalInfo.g_dtBankInfor.Select(string.Format("{0}='{1}'",MyKeys.BankInfo_bankid,(item.Key ?? "").Replace("'", "''")));
                  if (drs != null && drs.Length > 0)
                  {
                      // The label is cleared first, so if no row matches it stays empty.
                      l_bank_desc.Text = string.Format("操作时段 {0}-{1}", drs[0][MyKeys.BankInfo_bntime], drs[0][MyKeys.BankInfo_edtime]);
                  }
              }
              catch (Exception ex)
              {

                  Program.g_HSLog.Write(ex);


              }

        }

        #region 转账金额改变
        /// <summary>
        /// 转账金额改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_money_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // A leading dot gets a zero in front, so ".5" becomes "0.5". Setting Text raises
                // this handler again, and Select moves the caret to the end.
                if (tb_money.Text.Length > 0 && tb_money.Text.Substring(0, 1).Equals("."))
                {
                    tb_money.Text = "0" + tb_money.Text;
                    tb_money.Select(tb_money.Text.Length, 1);
                }
                if(tb_money.Text.Contains("."))
                {
                  int index=  tb_money.Text.IndexOf(".");
                  // Allows at most two digits after the dot by dropping the last character.
                  // Example: "1.234" has length 5 and the dot at index 1, so 5-1=4>3 and the text
                  // becomes "1.23".
                  if (tb_money.Text.Length - index > 3)
                  {
                      tb_money.Text = tb_money.Text.Remove(tb_money.Text.Length - 1, 1);
                      tb_money.Select(tb_money.Text.Length, 1);
                  }
                }

                if (tb_money.Text.Length > 0)
                {
                    // Shows the amount written out in Chinese characters. Any conversion error is
                    // caught and logged below.
                    l_money_notice.Text = NumToChinese.CalculateChineseSign(Convert.ToDouble(tb_money.Text), NumToChinese.NumLevel.Yuan, true, NumToChinese.IsStartOfTen(Convert.ToDouble(tb_money.Text)));
                }
                else
                {
                    l_money_notice.Text = "";
                }

            }
            catch (Exception ex){

                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        private void rb_money_in_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button clears the fields only when it becomes checked, so one switch of
            // type clears them once.
            if (rb_money_in.Checked == true)
            {
                tb_password.Text = "";
                tb_money.Text = "";

            }

        }

        private void rb_money_out_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_money_out.Checked == true)
            {
                 tb_password.Text = "";
                tb_money.Text = "";
            }

        }

    }

}

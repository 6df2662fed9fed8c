using System;
using System.Diagnostics;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 关于本软件:名称、版本(UpdateList.xml)、公司网址
    /// </summary>
    public partial class AboutForm : Form, IFormSetting
    {
        /// <summary>
        /// 消息连接对象
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// 本窗体标识
        /// </summary>
        private string m_szIdentity = string.Empty;

        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                //锁屏或强制退出时关闭
                m_oMessageClient.Subscibe(string.Format(GlobalInfo.g_MsgFormat_Post, (int)PostfixMsgNo.PostfixMsg_HideForm, (int)PostfixMsgType.MsgType_Server_Push));

                SetFormStyle();
                SetLanguage();

                l_name.Text = string.IsNullOrEmpty(GlobalInfo.CustomInfo.m_szMemberName) ? Application.ProductName : GlobalInfo.CustomInfo.m_szMemberName;
                l_version.Text = string.Format("版本: {0}", CheckUpdate.Instance().GetVersion());
                ll_company.Text = GlobalInfo.g_szCompanyUrl;
                ll_company.Visible = !string.IsNullOrEmpty(GlobalInfo.g_szCompanyUrl);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oMessage = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse TE = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(TE, oMessage);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            if (msg.MsgId == (int)PostfixMsgNo.PostfixMsg_HideForm)
            {
                this.Close();
            }
        }

        private void ll_company_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(GlobalInfo.g_szCompanyUrl);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
            pb_icon.Image = GlobalInfo.CustomerMainIcon.ToBitmap();
        }

        #endregion
    }
}

using System;

namespace MemberClient
{
    /// <summary>
    /// 登陆信息
    /// </summary>
    public class LoginInfo
    {

        /// <summary>
        /// 账户结构
        /// </summary>
        public AccountInfo m_oTraderInfo = new AccountInfo();

        /// <summary>
        /// 交易登录时间
        /// </summary>
        public DateTime m_dtLoginTime = DateTime.MinValue;

        /// <summary>
        /// 交易Session
        /// </summary>
        public string m_szSession = string.Empty;

        /// <summary>
        /// 是否登陆交易成功
        /// </summary>
        public bool m_bIsLogin = false;

        /// <summary>
        /// 用户体检客户端是否需要更新
        /// 2 不需要更新
        /// 1 需要更新
        /// </summary>
        public int m_iUpdateFlag = 2;

        /// <summary>
        /// 更新地址
        /// </summary>
        public string m_szUpdateUrl = string.Empty;

        /// <summary>
        /// 上次登录时间
        /// </summary>
        public string m_szPreLoginTime = string.Empty;
        /// <summary>
        /// 上次登录IP
        /// </summary>
        public string m_szPreLoginIp = string.Empty;


        /// <summary>
        /// 交易密码是否过期,如果为1 则表示已过期
        /// </summary>
        public int m_iIsFocusModifyPassWord = 2;

        /// <summary>
        /// 数据拷贝
        /// </summary>
        /// <returns></returns>
        public LoginInfo Copy()
        {
            // Trader info is copied through AccountInfo.Copy; the other fields are values or
            // strings.
            return new LoginInfo
            {
                m_oTraderInfo = this.m_oTraderInfo.Copy(),
                m_dtLoginTime = this.m_dtLoginTime,
                m_szSession = this.m_szSession,
                m_bIsLogin = this.m_bIsLogin,
                m_iUpdateFlag = this.m_iUpdateFlag,
                m_szUpdateUrl = this.m_szUpdateUrl,
                m_szPreLoginTime = this.m_szPreLoginTime,
                m_szPreLoginIp = this.m_szPreLoginIp,
                m_iIsFocusModifyPassWord = this.m_iIsFocusModifyPassWord
            };
        }

    }
}

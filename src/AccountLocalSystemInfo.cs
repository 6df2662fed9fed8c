/*
 * Holds the settings saved locally for one account: lock timeout, order confirmations, link
 * switching, grid font, hidden contracts, last bulletin id and a saved password. Two string
 * properties flatten state into text. HideContractString turns the hidden-contract list into
 * comma-separated text and merges such text back into the list. LoginInfo packs the save-password
 * flag, the password length and the password into one string and unpacks it again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace MemberClient
{
   /// <summary>
    /// 本地保存的账户信息
   /// </summary>
    public class AccountLocalSystemInfo
    {
        #region 本地保存

        public long m_lId = -1;
        public string m_szAccount = string.Empty; 
        public bool m_bSelect = true;

        /// <summary>
        /// 是否自动锁定操作
        /// </summary>
        public bool m_bIsAutoLockApp = true;

        /// <summary>
        /// 无操作自动锁定时间
        /// </summary>
        public long m_lAutoLockTime = 60;

        /// <summary>
        /// 委托是否二次确认
        /// </summary>
        public bool m_bIsOrderPreConfirm = true;

        /// <summary>
        /// 成交是否提示
        /// </summary>
        public bool m_bIsOrderBackConfirm = true;

        /// <summary>
        /// 断开网络是否自动切换
        /// </summary>
        public bool m_bIsAutoSwitchLink = true;


        /// <summary>
        /// 列表字体
        /// </summary>
        public Font m_fGridViewDefaultCellFont = GlobalInfo.g_fSystemCustomFont;


        /// <summary>
        /// 需要隐藏的码表
        /// </summary>
        public List<string> m_listHideContract = new List<string>();

        //以下为非xml数据,暂存在不同的地方
        public string m_szPassWord = string.Empty;
        #endregion

        #region "公告id"
        /// <summary>
        /// 公告id
        /// </summary>
        public long m_lLastBulletinId = 0;
        #endregion

        #region "是否显示交易成功提示"
        /// <summary>
        /// 是否显示交易成功提示
        /// </summary>
        public bool m_bIsShowTradeSuccessInfo;
        #endregion

        #region "0:保存密码信息ui"
        /// <summary>
        /// 密码长度
        /// </summary>
        public int m_iPassWordLengh;

        /// <summary>
        /// 是否保存密码
        /// </summary>
        public bool m_bIsSavePassWord = false;
        #endregion

        #region "0:保存密码信息ui"
        /// <summary>
        /// 隐藏的列表
        /// </summary>
        public string HideContractString
        {
            // Appends each id followed by a comma, then trims commas from both ends. For example,
            // ["A","B"] builds "A,B," and returns "A,B"; an empty list gives the empty string.
            get
            {
                string strResult = string.Empty;

                foreach (string id in m_listHideContract)
                {
                    strResult += id.ToString();
                    strResult += ",";
                }
                return strResult.Trim(',');

            }
            set
            {
                string HideIdString = value;
                // Merges rather than replaces: ids already in the list stay, and each split piece
                // is added only if it is not yet present, so "A,B,A" adds A and B once each.
                string[] HideIds = HideIdString.Split(',');
                foreach (string szid in HideIds)
                {

                    if (!m_listHideContract.Contains(szid))
                    {
                        m_listHideContract.Add(szid);
                    }

                }
            }
        }
        #endregion

        #region 0: 保存用户名和密码  1：保存用户名  2：不保存用户名和密码
        public string LoginInfo
        {
            get
            {
                string szResult = string.Empty;
                // Produces text only when saving is on and the length is positive, otherwise the
                // empty string. Convert.ToByte(true) yields 1, so length 6 with password "abc"
                // gives "16abc".
                if (m_bIsSavePassWord)
                {
                    if (m_iPassWordLengh > 0)
                    {
                        szResult = Convert.ToByte(m_bIsSavePassWord).ToString() + m_iPassWordLengh.ToString() + m_szPassWord;

                    }
                }


                return szResult;

            }
            set
            {
                // Accepts a value that starts with "1" and whose character at index 1 parses as an
                // int. That digit becomes the length, everything from index 2 on becomes the
                // password, and saving is switched on, so "16abc" restores length 6 and "abc". A
                // value not starting with "1" changes nothing. A value starting with "1" with a
                // non-digit second character still has TryParse write 0 into the length.
                if ((value.Length > 0 && value.Substring(0, 1).Equals("1")) && int.TryParse(value.Substring(1, 1), out m_iPassWordLengh))
                {
                    m_bIsSavePassWord = true;
                    m_szPassWord = value.Substring(2, value.Length - 2);
                }
            }
        }
        #endregion

      
        
    }
}

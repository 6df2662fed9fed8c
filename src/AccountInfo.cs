/*
 * Holds one trading account's identity, passwords, status, names, dates, tickets and contact data
 * as public fields, with a field-by-field equality test and a copy method. Equals and Copy each
 * name their fields by hand, so a new field takes part in equality or copying only once it is
 * named in that method. Copy leaves m_lDid, m_enAccountType, m_iDealerType and m_arrPassWord at
 * their declared defaults.
 */
using System;

namespace MemberClient
{
    /// <summary>
    /// 交易帐户
    /// </summary>
    public class AccountInfo
    {

        /// <summary>
        /// Returns true only when every listed field matches: m_lUid by value, m_szAccount with the
        /// string == operator, and the rest with Equals. This overloads rather than overrides
        /// Object.Equals, so object-typed calls and collections still use reference equality. obj
        /// must not be null. Each string field on this instance must also be non-null, because
        /// Equals is called on it; they all start as string.Empty.
        /// </summary>
        public bool Equals(AccountInfo obj)
        {
            bool blResult = false;

            if (m_lUid == obj.m_lUid &&
              m_szAccount == obj.m_szAccount &&
                m_szLoginPassWord.Equals(obj.m_szLoginPassWord) &&
                m_szQueryPassWord.Equals(obj.m_szQueryPassWord) &&
                m_szPhonePassWord.Equals(obj.m_szPhonePassWord) &&
                m_szMoneyPassWord.Equals(obj.m_szMoneyPassWord) &&
                m_enStatus.Equals(obj.m_enStatus) &&
                m_szName.Equals(obj.m_szName) &&
                m_szGroupName.Equals(obj.m_szGroupName) &&
                m_szCategoryName.Equals(obj.m_szCategoryName) &&
                m_szCreatDate.Equals(obj.m_szCreatDate) &&
                m_szValidDate.Equals(obj.m_szValidDate) &&
                m_szValidStartDate.Equals(obj.m_szValidStartDate) &&
                m_szClientTicket.Equals(obj.m_szClientTicket) &&
                m_szServerTicket.Equals(obj.m_szServerTicket) &&
                m_iEncryptionType.Equals(obj.m_iEncryptionType) &&
                m_szClientPassWord.Equals(obj.m_szClientPassWord) &&
                m_szDescript.Equals(obj.m_szDescript) &&
                m_Telephone.Equals(obj.m_Telephone) &&
                m_szDlealerCode.Equals(obj.m_szDlealerCode)

                )
            {
                blResult = true;
            }


            return blResult;
        }

        public long m_lUid = -1;
        public long m_lDid = -1;
        public string m_szAccount = string.Empty;

        /// <summary>
        /// A fresh 16-byte buffer for each instance; neither Equals nor Copy reads it.
        /// </summary>
        public byte[] m_arrPassWord = new byte[16];
        public string m_szLoginPassWord = string.Empty;
        public string m_szQueryPassWord = string.Empty;
        public string m_szPhonePassWord = string.Empty;
        public string m_szMoneyPassWord = string.Empty;

        public enAccountStatus m_enStatus = enAccountStatus.Normal;
        public enAccountType m_enAccountType = enAccountType.Trader;
        public string m_szName = string.Empty;
        public string m_szGroupName = string.Empty;
        public string m_szCategoryName = string.Empty;
        public string m_szCreatDate = string.Empty;
        public string m_szValidDate = string.Empty;
        public string m_szValidStartDate = string.Empty;

        public string m_szDescript = string.Empty;

        public string m_szClientTicket = string.Empty;
        public string m_szServerTicket = string.Empty;
        public int m_iEncryptionType = 0;
        public string m_szClientPassWord = string.Empty;


        /// <summary>
        /// 联系电话
        /// </summary>
        public string m_Telephone = string.Empty;


        public int m_iDealerType = -1;


        public string m_szDlealerCode = string.Empty;

        /// <summary>
        /// 拷贝当前数据
        /// </summary>
        /// <returns></returns>
        public AccountInfo Copy()
        {
            // Strings are immutable, so sharing their references still gives an independent copy
            // of these fields; enums and numbers are copied by value.
            return new AccountInfo
            {
                m_lUid = this.m_lUid,
                m_szAccount = this.m_szAccount,
                m_szLoginPassWord = this.m_szLoginPassWord,
                m_szQueryPassWord = this.m_szQueryPassWord,
                m_szPhonePassWord = this.m_szPhonePassWord,
                m_szMoneyPassWord = this.m_szMoneyPassWord,
                m_enStatus = this.m_enStatus,
                m_szName = this.m_szName,
                m_szGroupName = this.m_szGroupName,
                m_szCategoryName = this.m_szCategoryName,
                m_szCreatDate = this.m_szCreatDate,
                m_szValidDate = this.m_szValidDate,
                m_szValidStartDate = this.m_szValidStartDate,
                m_szClientTicket = this.m_szClientTicket,
                m_szServerTicket = this.m_szServerTicket,
                m_iEncryptionType = this.m_iEncryptionType,
                m_szDescript = this.m_szDescript,
                m_szClientPassWord = this.m_szClientPassWord,
                m_Telephone = this.m_Telephone,
                m_szDlealerCode = this.m_szDlealerCode


            };
        }
    }
}

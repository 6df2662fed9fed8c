/*
 * Carries a numeric error code and its message, with a combined display form and a copy method.
 */
namespace MemberClient
{
    public class ErrMsg
    {
        private long m_lErrCode = 0;

        public long ErrCode
        {
            get
            {
                return m_lErrCode;
            }
            set
            {
                m_lErrCode = value;
            }
        }

        public string ErrMessage
        {
            get
            {
                return m_szErrMessage;
            }
            set
            {
                m_szErrMessage = value;
            }
        }

        private string m_szErrMessage = string.Empty;

        public string FormatErrMessage
        {
            get
            {
                // Puts the code in brackets after the message: message "Timeout" with code 5 gives
                // "Timeout [5]".
                return string.Format("{0} [{1}]", m_szErrMessage, m_lErrCode);
            }
        }

        public ErrMsg Copy()
        {
            return new ErrMsg()
            {
                ErrCode = this.ErrCode,
                ErrMessage = this.ErrMessage
            };
        }
    }
}

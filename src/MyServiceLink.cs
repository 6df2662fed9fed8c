/*
 * Holds one server address with a plain port, a secure port, a display name, an alias and a
 * selection flag; MyService uses m_iPort for http URLs and m_iSafePort for https.
 */
namespace MemberClient
{
    public class MyServiceLink
    {
        public long m_lId = -1;
        public string m_szName = "";
        public string m_szUrl = string.Empty;
        public int m_iPort = -1; //服务端口
        public int m_iSafePort = -1; //服务端口
        public string m_szUrlAlia = string.Empty;
        public bool m_bSelect = false;

        /// <summary>
        /// Makes a field-for-field copy; every field is a value or an immutable string, so the copy
        /// is independent of the original.
        /// </summary>
        public MyServiceLink Copy()
        {
            return new MyServiceLink
            {
                m_lId = this.m_lId,
                m_szName = this.m_szName,
                m_szUrl = this.m_szUrl,
                m_iPort = this.m_iPort,
                m_iSafePort = this.m_iSafePort,
                m_bSelect = this.m_bSelect,
                m_szUrlAlia = this.m_szUrlAlia
            };
        }
    }
}

/*
 * Describes one server: its numbered links, the servlet paths it serves and the scheme to use. A
 * link counts as chosen by its m_bSelect flag, and CurSelLinkId finds it. The URL properties build
 * addresses from the chosen link. The CurSelLinkId setter saves a new choice through
 * MyServiceXml.UpdateLinkCheck before changing the flags. GetNextLinkId names the link that
 * follows the chosen one.
 */
using System.Collections.Generic;
using System.Text;

namespace MemberClient
{
    public class MyService
    {
        public long m_lId = -1;
        public string m_szName = "";
        public string m_szTradeHttpServlet = "tradeweb/tradeHttpServlet";
        public string m_szWebSocketServlet = "tradeweb/tradeWebSocketServlet?hs_sid_t=";
        public string m_szHelpServlet = @"help/memberclient/index.html";
        public string m_szBankServlet = string.Empty;
        public bool m_bSelect = false;

        public Encoding m_oEncoding = Encoding.UTF8;

        /// <summary>
        /// Http builds URLs with http and m_iPort, Https with https and m_iSafePort. Any other mode
        /// gives an empty URL from the properties that check the mode.
        /// </summary>
        public enServiceRunMode m_enRunModeType = enServiceRunMode.Http;
        public Dictionary<long, MyServiceLink> m_dirLinks = new Dictionary<long, MyServiceLink>();
        public bool m_bIsSimulationFlag = false;

        /// <summary>
        /// Copies the scalar fields, but m_dirLinks is the same dictionary object, so changing a
        /// link's selection through the copy also changes the original.
        /// </summary>
        public MyService Copy()
        {
            return new MyService
            {
                m_lId = this.m_lId,
                m_szName = this.m_szName,
                m_bSelect = this.m_bSelect,
                m_oEncoding = this.m_oEncoding,
                m_szTradeHttpServlet = this.m_szTradeHttpServlet,
                m_szWebSocketServlet = this.m_szWebSocketServlet,
                m_szHelpServlet = this.m_szHelpServlet,
                m_enRunModeType = this.m_enRunModeType,
                m_dirLinks = this.m_dirLinks,
                m_szBankServlet = this.m_szBankServlet,
                m_bIsSimulationFlag = this.m_bIsSimulationFlag
            };
        }


        public long CurSelLinkId
        {
            get
            {
                long id = -1;
                // Returns the first selected key in the dictionary's enumeration order, or -1 when
                // no link is selected or there are no links.
                foreach (long lid in m_dirLinks.Keys)
                {
                    if (m_dirLinks[lid].m_bSelect)
                    {
                        id = lid;
                        break;
                    }
                }
                return id;
            }
            set
            {
                // The new choice is saved through MyServiceXml first; if that returns false, the
                // in-memory flags stay as they were.
                if (MyServiceXml.Instance().UpdateLinkCheck(m_lId.ToString(), value.ToString()))
                {
                    // Only the link objects' flags change inside the loop, not the dictionary
                    // itself, so enumerating Keys stays valid. If value is not a key, every link
                    // ends up unselected.
                    foreach (long lid in m_dirLinks.Keys)
                    {
                        if (lid == value)
                        {
                            m_dirLinks[lid].m_bSelect = true;
                        }
                        else if (m_dirLinks[lid].m_bSelect)
                        {
                            m_dirLinks[lid].m_bSelect = false;
                        }
                    }
                }
            }
        }


        public string CurSelLink_FullUrl_TradeHttp
        {
            get
            {
                string url = "";
                MyServiceLink link = m_dirLinks[CurSelLinkId];
                if (link != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        url = string.Format("http://{0}:{1}/{2}", link.m_szUrl, link.m_iPort, m_szTradeHttpServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}/{2}", link.m_szUrl, link.m_iSafePort, m_szTradeHttpServlet);
                    }
                }
                return url;
            }
        }
        public string CurSelLink_FullUrl_WebSocket
        {
            get
            {
                string url = "";
                MyServiceLink link = m_dirLinks[CurSelLinkId];
                if (link != null)
                {
                    // Ignores the run mode and always uses http with m_iPort; the default path
                    // ends with an empty hs_sid_t query value.
                    url = string.Format("http://{0}:{1}/{2}", link.m_szUrl, link.m_iPort, m_szWebSocketServlet);
                }
                return url;
            }
        }
        public string CyrSelLink_FullUrl_Help
        {
            get
            {
                string url = "";
                MyServiceLink link = m_dirLinks[CurSelLinkId];
                if (link != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        url = string.Format("http://{0}:{1}/{2}", link.m_szUrl, link.m_iPort, m_szHelpServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}/{2}", link.m_szUrl, link.m_iSafePort, m_szHelpServlet);
                    }
                }
                return url;
            }
        }



        #region  银行对接
        public string CyrSelLink_FullUrl_Bank
        {
            get
            {
                string url = "";
                MyServiceLink link = m_dirLinks[CurSelLinkId];
                if (link != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        // m_szBankServlet starts empty, so until it is set the URL ends with the
                        // port and a slash.
                        url = string.Format("http://{0}:{1}/{2}", link.m_szUrl, link.m_iPort, m_szBankServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}/{2}", link.m_szUrl, link.m_iSafePort, m_szBankServlet);
                    }
                }
                return url;
            }
        }
        #endregion


        /// <summary>
        /// 获取下一个连接的Id
        /// </summary>
        /// <returns></returns>
        public long GetNextLinkId()
        {

            // Walks the keys in enumeration order, remembering the first, and returns the key just
            // after the selected one. If the selected key is last, or none is selected, it wraps
            // to the first. Keys 1, 2, 3 with 2 selected give 3; with 3 selected, or none, they
            // give 1; no links give -1.
            long linkId = -1;
            if (m_dirLinks != null && m_dirLinks.Count > 0)
            {
                long linkId_Last = -1;
                long firstlinkid = -1;
                foreach (long lid in m_dirLinks.Keys)
                {
                    if (firstlinkid < 0)
                    {
                        firstlinkid = lid;
                    }


                    // This check comes before the current key's flag is read, so the loop returns
                    // the key after the selected one rather than the selected key itself.
                    if (linkId_Last >= 0)
                    {
                        linkId = lid;
                        break;
                    }

                    if (m_dirLinks[lid].m_bSelect)
                    {
                        linkId_Last = lid;
                        //  break 会让listview选中第一个
                    }
                }

                if (linkId < 0)
                {
                    linkId = firstlinkid;
                }
            }
            return linkId;


        }


    }
}

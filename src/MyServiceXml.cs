/*
 * Reads and updates the service list kept in config\service.xml under the domain path, loading and
 * saving the text through HSXmlCrypto. LoadService turns each holysky/services/service element
 * into a MyService whose link children are keyed by link id. UpdateLinkCheck marks one link of one
 * service as selected and writes the whole document back. Both go through LoadDocument, which
 * gives null for null or empty text, and both log exceptions instead of throwing. Instance builds
 * a new object on each call, so the file path set in the constructor is the only state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 服务列表文件(config\service.xml):各服务及其线路,记录所选线路
    /// </summary>
    public class MyServiceXml
    {
        /// <summary>
        /// 服务列表文件路径
        /// </summary>
        private string m_szServiceFilePath = string.Empty;

        /// <summary>
        /// 取得实例
        /// </summary>
        public static MyServiceXml Instance()
        {
            // A fresh object is returned on every call; nothing is cached between calls.
            return new MyServiceXml();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyServiceXml()
        {
            // No separator is inserted, so g_szDomainPath is used as a prefix directly in front of
            // config\service.xml.
            m_szServiceFilePath = string.Format("{0}{1}", GlobalInfo.g_szDomainPath, "config\\service.xml");
        }

        /// <summary>
        /// 读取服务列表
        /// </summary>
        public List<MyService> LoadService()
        {
            List<MyService> list = new List<MyService>();
            try
            {
                XmlDocument xDoc = LoadDocument();
                if (xDoc == null)
                {
                    // A missing or empty file gives an empty list, never null.
                    return list;
                }
                foreach (XmlElement xService in xDoc.SelectNodes("holysky/services/service"))
                {
                    MyService service = new MyService();
                    // TryParse leaves the id at 0 when the attribute is absent or not a number.
                    long.TryParse(xService.GetAttribute("id"), out service.m_lId);
                    service.m_szName = xService.GetAttribute("name");
                    // GetAttribute returns an empty string for an absent attribute, so a missing
                    // select or simulation reads as false.
                    service.m_bSelect = xService.GetAttribute("select").Equals("1");
                    service.m_bIsSimulationFlag = xService.GetAttribute("simulation").Equals("1");
                    // Any runmode other than "https" in any letter case, including none, gives
                    // Http.
                    service.m_enRunModeType = xService.GetAttribute("runmode").Equals("https", StringComparison.OrdinalIgnoreCase) ? enServiceRunMode.Https : enServiceRunMode.Http;
                    if (xService.HasAttribute("encoding"))
                    {
                        // An unknown encoding name throws here, which ends the whole load in the
                        // catch below.
                        service.m_oEncoding = Encoding.GetEncoding(xService.GetAttribute("encoding"));
                    }
                    if (xService.HasAttribute("tradehttp"))
                    {
                        service.m_szTradeHttpServlet = xService.GetAttribute("tradehttp");
                    }
                    if (xService.HasAttribute("websocket"))
                    {
                        service.m_szWebSocketServlet = xService.GetAttribute("websocket");
                    }
                    if (xService.HasAttribute("help"))
                    {
                        service.m_szHelpServlet = xService.GetAttribute("help");
                    }
                    // Unlike the optional servlets above, bank is always assigned, so an absent
                    // attribute sets it to an empty string.
                    service.m_szBankServlet = xService.GetAttribute("bank");
                    foreach (XmlElement xLink in xService.SelectNodes("link"))
                    {
                        MyServiceLink link = new MyServiceLink();
                        long.TryParse(xLink.GetAttribute("id"), out link.m_lId);
                        link.m_szName = xLink.GetAttribute("name");
                        link.m_szUrl = xLink.GetAttribute("url");
                        int.TryParse(xLink.GetAttribute("port"), out link.m_iPort);
                        int.TryParse(xLink.GetAttribute("safeport"), out link.m_iSafePort);
                        link.m_szUrlAlia = xLink.GetAttribute("alias");
                        link.m_bSelect = xLink.GetAttribute("select").Equals("1");
                        // Indexer assignment means a later link with the same id replaces an
                        // earlier one, and links with unparseable ids all share key 0.
                        service.m_dirLinks[link.m_lId] = link;
                    }
                    list.Add(service);
                }
            }
            catch (Exception ex)
            {
                // Parsing stops at the first exception; the returned list keeps only the services
                // completed before it.
                Program.g_HSLog.Write(ex);
            }
            return list;
        }

        /// <summary>
        /// 记录服务所选的线路(其余线路取消选择)
        /// </summary>
        /// <param name="serviceId">服务编号</param>
        /// <param name="linkId">线路编号</param>
        /// <returns>是否已保存</returns>
        public bool UpdateLinkCheck(string serviceId, string linkId)
        {
            try
            {
                XmlDocument xDoc = LoadDocument();
                if (xDoc == null)
                {
                    return false;
                }
                // The id is matched as attribute text, so "01" does not find a service with id
                // "1".
                XmlElement xService = xDoc.SelectSingleNode(string.Format("holysky/services/service[@id='{0}']", serviceId)) as XmlElement;
                // The link is checked before any change, so an unknown linkId leaves every flag
                // untouched and returns false.
                if (xService == null || xService.SelectSingleNode(string.Format("link[@id='{0}']", linkId)) == null)
                {
                    return false;
                }
                foreach (XmlElement xLink in xService.SelectNodes("link"))
                {
                    // Links whose id text equals linkId get "1", all others "0"; duplicate ids
                    // would all be selected.
                    xLink.SetAttribute("select", xLink.GetAttribute("id").Equals(linkId) ? "1" : "0");
                }
                // The whole document is saved, not just the changed service.
                HSXmlCrypto.Instance().SaveXmlFile(m_szServiceFilePath, xDoc.OuterXml);
                return true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                // False covers load, parse and save failures alike.
                return false;
            }
        }

        /// <summary>
        /// 读取文件(不存在时为 null)
        /// </summary>
        private XmlDocument LoadDocument()
        {
            string szXml = HSXmlCrypto.Instance().LoadXmlFile(m_szServiceFilePath);
            if (string.IsNullOrEmpty(szXml))
            {
                return null;
            }
            XmlDocument xDoc = new XmlDocument();
            // Malformed text throws XmlException here, which the callers' catch blocks log.
            xDoc.LoadXml(szXml);
            return xDoc;
        }
    }
}

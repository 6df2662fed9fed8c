/*
 * Reads the config\system.xml file under the domain path into static GlobalInfo settings, and
 * writes one of those settings back. Both methods load the file's text through HSXmlCrypto, parse
 * it with XmlDocument and look up nodes by fixed paths under holysky/system. LoadSystem copies
 * each node it finds into a GlobalInfo field. UpdateSystem rewrites only the isopenagent node from
 * GlobalInfo and saves the whole document back through HSXmlCrypto. Both do nothing when the file
 * is missing or its loaded text is empty, and they log exceptions instead of throwing.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace MemberClient
{
    class MySystemXml
    {
        /// <summary>
        /// Returns a new object on every call rather than a shared one.
        /// </summary>
        public static MySystemXml Instance()
        {
            return new MySystemXml();
        }
        private string m_szSystemFilePath = string.Empty;
        public MySystemXml()
        {
            // The path is fixed when the object is built, so a later change to g_szDomainPath does
            // not reach an existing instance. For example, a domain path of C:\App gives
            // C:\App\config\system.xml.
            m_szSystemFilePath = string.Format("{0}\\{1}", GlobalInfo.g_szDomainPath, "config\\system.xml");
        }

        public void LoadSystem()
        {
            try
            {
                // A missing file leaves every GlobalInfo field at its current value.
                if (File.Exists(m_szSystemFilePath) == true)
                {
                    string szXml = HolyskyComm.library.HSXmlCrypto.Instance().LoadXmlFile(m_szSystemFilePath);
                    if (!string.IsNullOrEmpty(szXml))
                    {
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.LoadXml(szXml);
                        // These paths are relative to the document, so the root element must be
                        // holysky. A node that is absent leaves its field unchanged.
                        XmlNode xNode = xDoc.SelectSingleNode("holysky/system/companyurl");
                        if (xNode != null) GlobalInfo.g_szCompanyUrl = xNode.InnerText;
                        XmlNode xNode2 = xDoc.SelectSingleNode("holysky/system/helpurl");
                        if (xNode2 != null) GlobalInfo.g_szHelpUrl = xNode2.InnerText;
                        XmlNode xNode3 = xDoc.SelectSingleNode("holysky/system/chartmaxline");
                        if (xNode3 != null)
                        {
                            int iValue = 0;
                            // Unlike the other numeric nodes, text that does not parse here still
                            // overwrites the count, with 0. For example, "abc" stores 0.
                            if (int.TryParse(xNode3.InnerText, out iValue) == false)
                            {
                                iValue = 0;
                            }
                            GlobalInfo.g_szChartMaxLineCount = iValue;
                        }


                        XmlNode xNode5 = xDoc.SelectSingleNode("holysky/system/isopenagent");
                        if (xNode5 != null)
                        {
                            // Only the exact text "1" sets the flag. Any other text, such as "0"
                            // or " 1", leaves it as it was, so this method can turn the flag on
                            // but never off.
                            if (xNode5.InnerText.Equals("1"))
                            {
                                GlobalInfo.g_bIsOpenAgent = true;
                            }
                        }

                        XmlNode xNode6 = xDoc.SelectSingleNode("holysky/system/specialmessageinterval");
                        if (xNode6 != null)
                        {
                            int iValueNod6 = -1;
                            // Text that does not parse keeps the previous interval.
                            if (int.TryParse(xNode6.InnerText, out iValueNod6) == true)
                            {
                                GlobalInfo.g_bSpecialMessageInterval = iValueNod6;
                            }
                        }

                        //간이자동매매 갱신 hold 설정
                        XmlNode xNode7 = xDoc.SelectSingleNode("holysky/system/issystemdealupdatehold");
                        if (xNode7 != null)
                        {
                            int iValueNod7 = -1;
                            if (int.TryParse(xNode7.InnerText, out iValueNod7) == true)
                            {
                                // A parsed value of 1 gives true, and any other number, such as 2,
                                // gives false. Text that does not parse leaves the flag unchanged.
                                if (iValueNod7 == 1)
                                {
                                    GlobalInfo.g_bIsSystemDealUpdateHold = true;
                                }
                                else
                                {
                                    GlobalInfo.g_bIsSystemDealUpdateHold = false;
                                }
                            }
                        }

                        //간이자동매매 차틀 표시 여부
                        XmlNode xNodeShowChart = xDoc.SelectSingleNode("holysky/system/isshowchart");
                        if (xNodeShowChart != null)
                        {
                            int iValueNodShowChart = -1;
                            if (int.TryParse(xNodeShowChart.InnerText, out iValueNodShowChart) == true)
                            {
                                // Same rule as above: 1 means show, any other number means hide,
                                // and text that does not parse changes nothing.
                                if (iValueNodShowChart == 1)
                                {
                                    GlobalInfo.g_bIsShowChart = true;
                                }
                                else
                                {
                                    GlobalInfo.g_bIsShowChart = false;
                                }
                            }
                        }

                        XmlNode xNodeMulSelCancleOrder = xDoc.SelectSingleNode("holysky/system/mulselcanclelimitorder");
                        if (xNodeMulSelCancleOrder != null)
                        {
                            int iValueNodMulSelCancleOrder = -1;
                            if (int.TryParse(xNodeMulSelCancleOrder.InnerText, out iValueNodMulSelCancleOrder) == true)
                            {
                                // Same rule: 1 turns the flag on, any other number turns it off,
                                // and text that does not parse changes nothing.
                                if (iValueNodMulSelCancleOrder == 1)
                                {
                                    GlobalInfo.g_bMulCancleOrder = true;
                                }
                                else
                                {
                                    GlobalInfo.g_bMulCancleOrder = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before an exception keep their new values, and later fields keep
                // their old ones.
                Program.g_HSLog.Write(ex);
            }
        }

        public void UpdateSystem()
        {
            try
            {
                if (File.Exists(m_szSystemFilePath) == true)
                {
                    string szXml = HolyskyComm.library.HSXmlCrypto.Instance().LoadXmlFile(m_szSystemFilePath);
                    if (!string.IsNullOrEmpty(szXml))
                    {
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.LoadXml(szXml);

                        XmlNode xNode5 = xDoc.SelectSingleNode("holysky/system/isopenagent");
                        if(xNode5 != null)
                        {
                            // Convert.ToByte turns the flag into "1" or "0", the same form
                            // LoadSystem checks for.
                            xNode5.InnerText = Convert.ToByte(GlobalInfo.g_bIsOpenAgent).ToString();
                        }
                        else
                        {
                            XmlElement xEle = xDoc.CreateElement("isopenagent");
                            xEle.InnerText = Convert.ToByte(GlobalInfo.g_bIsOpenAgent).ToString();
                            // When holysky/system is absent, this call on a null result throws,
                            // the catch logs it, and nothing is saved.
                            xDoc.SelectSingleNode("holysky/system").AppendChild(xEle);
                        }
                        // The whole document is saved, so every other node is written back exactly
                        // as it was loaded.
                        HolyskyComm.library.HSXmlCrypto.Instance().SaveXmlFile(m_szSystemFilePath, xDoc.InnerXml);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }
}

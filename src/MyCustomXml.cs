/*
 * Copies three custom settings (member number, member name and quote view order) between
 * GlobalInfo.CustomInfo and custom\custom.xml under GlobalInfo.g_szDomainPath. LoadCustom gets the
 * file text from HSXmlCrypto, parses it and copies each node it finds into CustomInfo.
 * UpdateSystem rebuilds the whole document from CustomInfo and passes its text back to HSXmlCrypto
 * to save. Both methods log exceptions through Program.g_HSLog instead of throwing, so a failed
 * load leaves CustomInfo as it was.
 */
using System;
using System.Xml;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 用户定制文件(custom\custom.xml):会员代码、名称、行情列表的定制排序
    /// </summary>
    public class MyCustomXml
    {
        /// <summary>
        /// 定制文件路径
        /// </summary>
        private string m_szCustomFilePath = string.Empty;

        /// <summary>
        /// 取得实例
        /// </summary>
        public static MyCustomXml Instance()
        {
            // Each call builds a new object, and its file path is fixed at construction time.
            return new MyCustomXml();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyCustomXml()
        {
            // The domain path is joined with no separator, so it must already end in a backslash;
            // for example "D:\App\" gives "D:\App\custom\custom.xml".
            m_szCustomFilePath = string.Format("{0}{1}", GlobalInfo.g_szDomainPath, "custom\\custom.xml");
        }

        /// <summary>
        /// 读取定制信息到 GlobalInfo.CustomInfo
        /// </summary>
        public void LoadCustom()
        {
            try
            {
                string szXml = HSXmlCrypto.Instance().LoadXmlFile(m_szCustomFilePath);
                // A missing or empty file leaves every CustomInfo value unchanged.
                if (string.IsNullOrEmpty(szXml))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(szXml);
                // The root element must be holysky. Each node is optional, and a node that is
                // absent keeps the earlier CustomInfo value.
                XmlNode xNode = xDoc.SelectSingleNode("holysky/custom/membernumber");
                if (xNode != null) GlobalInfo.CustomInfo.m_szMemberNumber = xNode.InnerText;
                xNode = xDoc.SelectSingleNode("holysky/custom/membername");
                if (xNode != null) GlobalInfo.CustomInfo.m_szMemberName = xNode.InnerText;
                xNode = xDoc.SelectSingleNode("holysky/custom/quotevieworder");
                if (xNode != null) GlobalInfo.CustomInfo.m_szQuoteViewOrder = xNode.InnerText;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 保存定制信息(行情列表的定制排序)
        /// </summary>
        public void UpdateSystem()
        {
            try
            {
                // The document is built from scratch, so the saved file holds exactly these three
                // nodes and any other content in the old file is dropped.
                XmlDocument xDoc = new XmlDocument();
                XmlElement xRoot = xDoc.CreateElement("holysky");
                XmlElement xCustom = xDoc.CreateElement("custom");
                xDoc.AppendChild(xRoot);
                xRoot.AppendChild(xCustom);
                AddNode(xCustom, "membernumber", GlobalInfo.CustomInfo.m_szMemberNumber);
                AddNode(xCustom, "membername", GlobalInfo.CustomInfo.m_szMemberName);
                AddNode(xCustom, "quotevieworder", GlobalInfo.CustomInfo.m_szQuoteViewOrder);
                HSXmlCrypto.Instance().SaveXmlFile(m_szCustomFilePath, xDoc.OuterXml);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 添加子节点
        /// </summary>
        private static void AddNode(XmlElement parent, string name, string text)
        {
            // The element must be created by the parent's own document to be appended to it, and a
            // null value is written as an empty element.
            XmlElement xEle = parent.OwnerDocument.CreateElement(name);
            xEle.InnerText = text ?? string.Empty;
            parent.AppendChild(xEle);
        }
    }
}

/*
 * Reads and writes per-account settings kept under holysky/users/user, with one child element per
 * setting. File text goes in and out through HSXmlCrypto. Booleans are stored as "1"/"0", numbers
 * as text, and the grid font as a culture-invariant FontConverter string. Loading turns each user
 * element into an AccountLocalSystemInfo. Updating reads the file, changes or adds one user and
 * writes the whole document back. Exceptions are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 本地账户设置文件(userconfig\{服务名}_{服务编号}\user.xml):一个服务下各账户的设置
    /// </summary>
    public class UserSystemInfoXml
    {
        /// <summary>
        /// 取得实例
        /// </summary>
        public static UserSystemInfoXml Instance()
        {
            // A new object is returned on every call, and nothing is shared between instances.
            return new UserSystemInfoXml();
        }

        /// <summary>
        /// 读取各账户设置(文件不存在时为空列表)
        /// </summary>
        /// <param name="path">文件路径</param>
        public List<AccountLocalSystemInfo> LoadUserSystemInfo(string path)
        {
            List<AccountLocalSystemInfo> list = new List<AccountLocalSystemInfo>();
            try
            {
                string szXml = HSXmlCrypto.Instance().LoadXmlFile(path);
                // A missing or empty file gives an empty list rather than an error.
                if (string.IsNullOrEmpty(szXml))
                {
                    return list;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(szXml);
                foreach (XmlElement xUser in xDoc.SelectNodes("holysky/users/user"))
                {
                    AccountLocalSystemInfo info = new AccountLocalSystemInfo();
                    // If parsing fails, TryParse leaves 0, so a missing or bad id reads as 0. The
                    // same holds for autolocktime and lastbulletinid.
                    long.TryParse(Read(xUser, "id"), out info.m_lId);
                    info.m_szAccount = Read(xUser, "account");
                    // Only the exact text "1" is true; an empty or missing element is false.
                    info.m_bSelect = Read(xUser, "select").Equals("1");
                    info.m_bIsAutoLockApp = Read(xUser, "autolock").Equals("1");
                    long.TryParse(Read(xUser, "autolocktime"), out info.m_lAutoLockTime);
                    info.m_bIsOrderPreConfirm = Read(xUser, "orderpreconfirm").Equals("1");
                    info.m_bIsOrderBackConfirm = Read(xUser, "orderbackconfirm").Equals("1");
                    info.m_bIsAutoSwitchLink = Read(xUser, "autoswitchlink").Equals("1");
                    info.m_bIsShowTradeSuccessInfo = Read(xUser, "showtradesuccess").Equals("1");
                    long.TryParse(Read(xUser, "lastbulletinid"), out info.m_lLastBulletinId);
                    info.HideContractString = Read(xUser, "hidecontract");
                    // Remove drops only the first empty-string entry from m_listHideContract, if
                    // there is one.
                    info.m_listHideContract.Remove(string.Empty);
                    info.LoginInfo = Read(xUser, "logininfo");
                    string szFont = Read(xUser, "gridfont");
                    // The font is read only when the text is present; Update writes an empty
                    // string for a null font.
                    if (szFont.Length > 0)
                    {
                        // A font string that cannot be converted throws, which ends the loop. The
                        // catch below then returns only the users already added.
                        info.m_fGridViewDefaultCellFont = (Font)new FontConverter().ConvertFromInvariantString(szFont);
                    }
                    list.Add(info);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the partial list is returned.
                Program.g_HSLog.Write(ex);
            }
            return list;
        }

        /// <summary>
        /// 保存账户设置:替换同一账号的记录(没有时添加),并标记为最近选择的账户
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="info">账户设置</param>
        public void UpdateUserSystemInfo(string path, AccountLocalSystemInfo info)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                string szXml = HSXmlCrypto.Instance().LoadXmlFile(path);
                if (!string.IsNullOrEmpty(szXml))
                {
                    xDoc.LoadXml(szXml);
                }
                XmlElement xUsers = xDoc.SelectSingleNode("holysky/users") as XmlElement;
                // When the users node is missing, including for an empty file, the document is
                // replaced by a fresh holysky/users; RemoveAll discards anything else it held.
                if (xUsers == null)
                {
                    xDoc.RemoveAll();
                    XmlElement xRoot = xDoc.CreateElement("holysky");
                    xDoc.AppendChild(xRoot);
                    xUsers = xDoc.CreateElement("users");
                    xRoot.AppendChild(xUsers);
                }
                XmlElement xUser = null;
                foreach (XmlElement xItem in xUsers.SelectNodes("user"))
                {
                    // Accounts are matched by exact, case-sensitive text. If several elements
                    // match, the last one is updated; every non-matching user is set to select
                    // "0".
                    if (Read(xItem, "account").Equals(info.m_szAccount))
                    {
                        xUser = xItem;
                    }
                    else
                    {
                        Write(xItem, "select", "0");
                    }
                }
                if (xUser == null)
                {
                    xUser = xDoc.CreateElement("user");
                    // An account not found is added as a new user at the end.
                    xUsers.AppendChild(xUser);
                }
                // Each setting is overwritten on the existing element, and Write creates any
                // element that is missing, so old files gain new fields.
                Write(xUser, "id", info.m_lId.ToString());
                Write(xUser, "account", info.m_szAccount);
                Write(xUser, "select", "1");
                Write(xUser, "autolock", Flag(info.m_bIsAutoLockApp));
                Write(xUser, "autolocktime", info.m_lAutoLockTime.ToString());
                Write(xUser, "orderpreconfirm", Flag(info.m_bIsOrderPreConfirm));
                Write(xUser, "orderbackconfirm", Flag(info.m_bIsOrderBackConfirm));
                Write(xUser, "autoswitchlink", Flag(info.m_bIsAutoSwitchLink));
                Write(xUser, "showtradesuccess", Flag(info.m_bIsShowTradeSuccessInfo));
                Write(xUser, "lastbulletinid", info.m_lLastBulletinId.ToString());
                Write(xUser, "hidecontract", info.HideContractString);
                Write(xUser, "logininfo", info.LoginInfo);
                Write(xUser, "gridfont", info.m_fGridViewDefaultCellFont == null ? string.Empty : new FontConverter().ConvertToInvariantString(info.m_fGridViewDefaultCellFont));
                // The whole document is written back. If an exception occurs before this line, the
                // file is left unchanged.
                HSXmlCrypto.Instance().SaveXmlFile(path, xDoc.OuterXml);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 读子节点文本(没有时为空串)
        /// </summary>
        private static string Read(XmlElement parent, string name)
        {
            // A plain name selects the first child element with that name.
            XmlNode xNode = parent.SelectSingleNode(name);
            return xNode == null ? string.Empty : xNode.InnerText;
        }

        /// <summary>
        /// 写子节点文本
        /// </summary>
        private static void Write(XmlElement parent, string name, string text)
        {
            XmlNode xNode = parent.SelectSingleNode(name);
            if (xNode == null)
            {
                xNode = parent.OwnerDocument.CreateElement(name);
                parent.AppendChild(xNode);
            }
            // A null value is stored as an empty element, and InnerText escapes any markup
            // characters.
            xNode.InnerText = text ?? string.Empty;
        }

        /// <summary>
        /// 布尔值写作 1/0
        /// </summary>
        private static string Flag(bool value)
        {
            return value ? "1" : "0";
        }
    }
}

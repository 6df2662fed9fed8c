/*
 * Checks whether the client needs an update by fetching a remote UpdateList.xml and comparing its
 * AutoUpdater/Application/Version text with the local copy under GlobalInfo.g_szDomainPath.
 * CheckIsUpdate drives the flow: it clears leftovers from earlier runs, downloads the remote list
 * into a fresh timestamped folder, and calls CompareUpdateFile. When the versions differ, it
 * downloads AutoUpdate.exe next to the application. The helpers log failures through
 * Program.g_HSLog instead of throwing, and the outcome comes back as a CheckUpdateResult holding a
 * status and a message.
 */
using System;
using System.Xml;
using System.Net;
using System.IO;
using System.Text;

namespace MemberClient
{
    class CheckUpdate
    {
        public static CheckUpdate Instance()
        {
            return new CheckUpdate();
        }

        public string GetVersion()
        {
            string szVersion = "1.0.0.0";
            try
            {
                string localxmlfile = GlobalInfo.g_szDomainPath + m_szUpdateXmlName;
                if (File.Exists(localxmlfile))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(localxmlfile);
                    szVersion = xmlDoc.SelectSingleNode("AutoUpdater/Application/Version").InnerText.Trim(new char[] { ' ', '\r', '/', '\n' });
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e); 
            }
            return szVersion;
        }

        public CheckUpdateResult CheckIsUpdate(string comparefileurl)
        {
            CheckUpdateResult result = new CheckUpdateResult();
            try
            {
                result.m_szUpdateDownUrl = comparefileurl.Trim(new char[]{'\\'});
                string autodownloadpath = GlobalInfo.g_szDomainPath + String.Format(@"\{0}", m_szUpdateExeName);
                // Removes the updater and temp folders left by earlier runs; an exception while
                // listing folders is not caught in DeleteFolder and ends in the catch below.
                DeleteFile(autodownloadpath);
                DeleteFolder(GlobalInfo.g_szDomainPath, m_szUpdateTempFile);

                // Each check downloads into a new folder named update_download_ plus a 17-digit
                // millisecond timestamp, which the cleanup above removes on the next run.
                string downtempfolder = GlobalInfo.g_szDomainPath + m_szUpdateTempFile + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                result.m_szUpdateDownloadFile = downtempfolder;

                string updateFileName = downtempfolder + @"\" + m_szUpdateXmlName;
                string remoteUpdateFileUrl = result.m_szUpdateDownUrl + "/" + m_szUpdateXmlName;
                if (DownUpdateFile(remoteUpdateFileUrl, updateFileName))
                {
                    string localxmlfile = GlobalInfo.g_szDomainPath + m_szUpdateXmlName;
                    // 1 means the local list is missing or its version text differs, 0 means
                    // equal, and -1 means failure.
                    int ret = CompareUpdateFile(localxmlfile, updateFileName);
                    if (ret == 1)
                    {
                        // The updater is saved in the domain path, not the temp folder, and is
                        // fetched only after the version check asks for it.
                        string updateUrl = result.m_szUpdateDownUrl + @"\" + m_szUpdateExeName;
                        if (!DownUpdateFile(updateUrl, autodownloadpath))
                        {
                            result.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                            result.m_szResultMsg = "下载升级程序失败"; 
                        }
                        else
                        {
                            result.m_enCheckUpdateResult = enCheckUpdateResult.Update;
                            result.m_szResultMsg = "需要升级";
                        }
                    }
                    else if (ret == -1)
                    {
                        result.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                        result.m_szResultMsg = "比较版本信息失败";
                    }
                    else
                    {
                        result.m_enCheckUpdateResult = enCheckUpdateResult.UnUpdate;
                        result.m_szResultMsg = "不需要升级";
                    }
                }
                else
                {
                    result.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                    result.m_szResultMsg = "下载升级配置文件失败";
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
                result.m_enCheckUpdateResult = enCheckUpdateResult.Exception;
                result.m_szResultMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns true only after the file has been written. The URL is requested twice: first
        /// with WebRequest (timeout 1000 * 180 ms, i.e. 180 s) to read the body as text, then with
        /// WebClient.DownloadFile to save it. A response whose ContentLength is 0 or unknown (-1),
        /// or whose trimmed body is empty, counts as failure, and any exception is logged and also
        /// yields false.
        /// </summary>
        private bool DownUpdateFile(string updateurl, string downpath)
        {
            bool ret = false;
            try
            {
                string downfolder = Path.GetDirectoryName(downpath);
                if (!Directory.Exists(downfolder))
                    Directory.CreateDirectory(downfolder);
                WebRequest wr = WebRequest.Create(updateurl);
                wr.Timeout = 1000 * 180;
                WebResponse resp = wr.GetResponse();
                Stream s = resp.GetResponseStream();
                StreamReader sr = new StreamReader(s, System.Text.Encoding.Default);
                String content = sr.ReadToEnd().Trim();
                if (resp.ContentLength > 0 && content.Length > 0)
                {
                    WebClient wc = new WebClient();
                    wc.Encoding = System.Text.Encoding.UTF8;
                    wc.DownloadFile(updateurl, downpath);
                    ret = true;
                }                
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
            return ret;
        }

        private int CompareUpdateFile(string oldXmlFile, string newXmlFile)
        {
            int ret = -1;
            try
            {
                if (File.Exists(oldXmlFile))
                {
                    if (File.Exists(newXmlFile))
                    {                        
                        XmlDocument newXmlDoc = new XmlDocument();
                        newXmlDoc.Load(newXmlFile);
                        XmlDocument oldXmlDoc = new XmlDocument();
                        oldXmlDoc.Load(oldXmlFile);

                        String newVersion = newXmlDoc.SelectSingleNode("AutoUpdater/Application/Version").InnerText.Trim(new char[] { ' ', '\r', '/', '\n' });
                        String oldVersion = oldXmlDoc.SelectSingleNode("AutoUpdater/Application/Version").InnerText.Trim(new char[] { ' ', '\r', '/', '\n' });

                        if (!oldVersion.Equals(newVersion))
                            ret = 1;
                        else
                            ret = 0;
                    }
                }
                else
                    ret = 1;                
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
                ret = -1;
            }
            return ret; 
        }

        /// <summary>
        /// Directory.GetDirectories returns full paths, so Contains matches anywhere in the path,
        /// not only in the folder's own name. Each deletion is recursive, and a failed one is
        /// logged while the loop goes on; an exception from listing the folders is not caught here.
        /// </summary>
        private void DeleteFolder(string path, string filename)
        { 
            string[] folders = Directory.GetDirectories(path);
            foreach (string folder in folders)
            {
                if(folder.Contains(filename))
                {
                    try
                    {
                        Directory.Delete(folder, true);
                    }
                    catch (Exception e)
                    {
                        Program.g_HSLog.Write(e);
                    }
                }
            }
        }
        private void DeleteFile(string file)
        {
            if (File.Exists(file))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Program.g_HSLog.Write(e);

                }
            }
        }
        private string m_szUpdateTempFile = "update_download";
        private string m_szUpdateExeName = "AutoUpdate.exe";
        private string m_szUpdateXmlName = "UpdateList.xml";
    }
}

// Stand-in for the maker's HolyskyComm.library.HSXmlCrypto: reads and writes the program's config XML files (shipped as plain XML).
using System.IO;
using System.Text;

namespace HolyskyComm.library
{
    /// <summary>
    /// 配置XML文件的读写(文件为明文XML,UTF-8)
    /// </summary>
    public class HSXmlCrypto
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static readonly HSXmlCrypto m_oInstance = new HSXmlCrypto();

        /// <summary>
        /// 取得实例
        /// </summary>
        public static HSXmlCrypto Instance()
        {
            return m_oInstance;
        }

        /// <summary>
        /// 读取XML文件内容;文件不存在时返回null
        /// </summary>
        /// <param name="szPath">文件路径</param>
        public string LoadXmlFile(string szPath)
        {
            if (!File.Exists(szPath))
            {
                return null;
            }
            return File.ReadAllText(szPath, Encoding.UTF8);
        }

        /// <summary>
        /// 保存XML文本到文件(目录不存在时创建)
        /// </summary>
        /// <param name="szPath">文件路径</param>
        /// <param name="szXml">XML文本</param>
        public void SaveXmlFile(string szPath, string szXml)
        {
            string szDir = Path.GetDirectoryName(Path.GetFullPath(szPath));
            if (!string.IsNullOrEmpty(szDir))
            {
                Directory.CreateDirectory(szDir);
            }
            File.WriteAllText(szPath, szXml ?? string.Empty, new UTF8Encoding(false));
        }
    }
}

// Stand-in for the maker's HolyskyComm.library.HSMD5: MD5 hex digests (password hashes) and hex-string decoding. Kept free of WinForms and program types: the trading server stand-in links this file.
using System;
using System.Security.Cryptography;
using System.Text;

namespace HolyskyComm.library
{
    /// <summary>
    /// MD5摘要。GetMD5(text, n):对UTF-8文本做MD5,得32位小写十六进制串;n大于1时再对上一轮的十六进制串重复,共n轮
    /// </summary>
    public class HSMD5
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static readonly HSMD5 m_oInstance = new HSMD5();

        /// <summary>
        /// 取得实例
        /// </summary>
        public static HSMD5 Instance()
        {
            return m_oInstance;
        }

        /// <summary>
        /// 一轮MD5,返回32位小写十六进制串
        /// </summary>
        public string GetMD5(string szText)
        {
            return GetMD5(szText, 1);
        }

        /// <summary>
        /// 多轮MD5:每轮对上一轮结果的十六进制串再做MD5(轮数小于1按1轮)
        /// </summary>
        /// <param name="szText">原文</param>
        /// <param name="iCount">轮数</param>
        public string GetMD5(string szText, int iCount)
        {
            string szResult = szText ?? string.Empty;
            using (MD5 md5 = MD5.Create())
            {
                for (int i = 0; i < Math.Max(1, iCount); i++)
                {
                    byte[] arrHash = md5.ComputeHash(Encoding.UTF8.GetBytes(szResult));
                    StringBuilder sb = new StringBuilder(arrHash.Length * 2);
                    foreach (byte b in arrHash)
                    {
                        sb.Append(b.ToString("x2"));
                    }
                    szResult = sb.ToString();
                }
            }
            return szResult;
        }

        /// <summary>
        /// 十六进制串转字节数组("0aff" → {0x0a, 0xff});长度为奇数或含非十六进制字符时抛出FormatException
        /// </summary>
        public byte[] StringToHexbyte(string szHex)
        {
            szHex = (szHex ?? string.Empty).Trim();
            if (szHex.Length % 2 != 0)
            {
                throw new FormatException("hex string of odd length");
            }
            byte[] arrByte = new byte[szHex.Length / 2];
            for (int i = 0; i < arrByte.Length; i++)
            {
                arrByte[i] = Convert.ToByte(szHex.Substring(i * 2, 2), 16);
            }
            return arrByte;
        }
    }
}

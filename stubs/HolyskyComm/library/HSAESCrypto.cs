// Stand-in for the maker's HolyskyComm.library.HSAESCrypto: AES for the login ticket. Kept free of WinForms and program types: the trading server stand-in links this file.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace HolyskyComm.library
{
    /// <summary>
    /// AES加解密:AES-CBC、PKCS7填充,密钥16/24/32字节(登录时为密码摘要的16字节,即AES-128),
    /// 每次加密随机生成16字节IV;密文为Base64(IV + 密文),明文按UTF-8编码
    /// </summary>
    public class HSAESCrypto
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static readonly HSAESCrypto m_oInstance = new HSAESCrypto();

        /// <summary>
        /// 取得实例
        /// </summary>
        public static HSAESCrypto Instance()
        {
            return m_oInstance;
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="szPlainText">明文</param>
        /// <param name="arrKey">密钥</param>
        /// <returns>Base64(IV + 密文)</returns>
        public string EncryptAsString(string szPlainText, byte[] arrKey)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = arrKey;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        byte[] arrPlain = Encoding.UTF8.GetBytes(szPlainText ?? string.Empty);
                        cs.Write(arrPlain, 0, arrPlain.Length);
                        cs.FlushFinalBlock();
                        return Convert.ToBase64String(ms.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// 解密字符串(密文或密钥不符时抛出FormatException或CryptographicException)
        /// </summary>
        /// <param name="szCipherText">Base64(IV + 密文)</param>
        /// <param name="arrKey">密钥</param>
        /// <returns>明文</returns>
        public string DecryptAsString(string szCipherText, byte[] arrKey)
        {
            byte[] arrData = Convert.FromBase64String(szCipherText ?? string.Empty);
            using (Aes aes = Aes.Create())
            {
                int iIVLength = aes.BlockSize / 8;
                if (arrData.Length < iIVLength * 2)
                {
                    throw new CryptographicException("cipher text too short");
                }
                byte[] arrIV = new byte[iIVLength];
                Array.Copy(arrData, arrIV, iIVLength);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = arrKey;
                aes.IV = arrIV;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] arrPlain = decryptor.TransformFinalBlock(arrData, iIVLength, arrData.Length - iIVLength);
                    return Encoding.UTF8.GetString(arrPlain);
                }
            }
        }
    }
}

/*
 * Sends one text body by HTTP POST to a given URL and returns the reply text, through the single
 * shared instance from Instance(). Failures come back as false plus a message rather than as
 * exceptions: every exception, including one raised for an error HTTP status, is caught, logged
 * through Program.g_HSLog and turned into the error text.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace MemberClient
{
    /// <summary>
    /// HTTP 通讯:向交易服务端提交报文并取回应答
    /// </summary>
    public class HttpConnect
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static readonly HttpConnect m_oInstance = new HttpConnect();

        /// <summary>
        /// 请求超时(毫秒)
        /// </summary>
        private const int m_iTimeOut = 60000;

        /// <summary>
        /// 取得实例
        /// </summary>
        public static HttpConnect Instance()
        {
            return m_oInstance;
        }

        /// <summary>
        /// 以 POST 提交报文;已设置代理(GlobalInfo.g_oWebProxy)时经代理提交
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="body">报文</param>
        /// <param name="enc">编码</param>
        /// <param name="result">成功时为应答文本</param>
        /// <param name="error">失败时为错误信息</param>
        /// <returns>是否成功</returns>
        public bool HttpWebResponse_Post_Object(string url, string body, Encoding enc, out object result, out string error)
        {
            // Both outputs are set before the try, so on failure result is null and on success
            // error is empty.
            result = null;
            error = string.Empty;
            try
            {
                // A null encoding means UTF-8; the same encoding writes the body, names the
                // charset in Content-Type and decodes the reply, whatever charset the server
                // declares.
                Encoding encoding = enc ?? Encoding.UTF8;
                byte[] data = encoding.GetBytes(body ?? string.Empty);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json; charset=" + encoding.WebName;
                request.ContentLength = data.Length;
                request.Timeout = m_iTimeOut;
                request.ReadWriteTimeout = m_iTimeOut;
                request.KeepAlive = true;
                if (GlobalInfo.g_oWebProxy != null)
                {
                    request.Proxy = GlobalInfo.g_oWebProxy;
                }

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                // GetResponse throws WebException for error status codes, which lands in the catch
                // and returns false.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    // result holds a string even though it is typed as object.
                    result = reader.ReadToEnd();
                }
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Program.g_HSLog.Write(ex);
                return false;
            }
        }
    }
}

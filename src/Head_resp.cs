using System;
using System.Windows.Forms;
using HolyskyComm.library;

namespace MemberClient
{
    /// <summary>
    /// 消息传送协议数据结构定义
    /// </summary>
    public class Head_resp
    {
        /// <summary>
        /// 协议代码
        /// </summary>
        public int pi = -1;

        /// <summary>
        /// 会话标识。 约定取值为交易日，初始登录交易服务器成功后，服务器返回交易日
        /// </summary>
        public string si = String.Empty;

        /// <summary>
        /// 序号。 客户端发送消息记下序号，服务端返回时，应原值返回客户端
        /// </summary>
        public int sq = -1;

        /// <summary>
        /// 请求处理结果编号。
        /// 成功时为0，
        /// 失败为其它值。
        /// 约定表示(错误提示信息)的报错消息处理编码。
        /// 扩展： 起始默认值为 -1
        /// </summary>
        public int rid = -1;

        /// <summary>
        /// 请求处理结果描述。成功时无用，失败时相应错误信息
        /// length:int(4-byte,int32:=2147483647) + text(utf8)
        /// </summary>
        public string rmsg = string.Empty;

      
    }
}

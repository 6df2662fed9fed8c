// Stand-in for the maker's HolyskyComm.message.MessageEventArgs and the message document behind HSMessageStruct.oMessageDocument.
using System;

namespace HolyskyComm.message
{
    /// <summary>
    /// 消息文档:总线上传递的单元,Annex为所附的消息结构(HSMessageStruct)
    /// </summary>
    public class HSMessageDocument
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="annex">附件(消息结构)</param>
        public HSMessageDocument(object annex)
        {
            Annex = annex;
        }

        /// <summary>
        /// 附件(消息结构)
        /// </summary>
        public object Annex { get; private set; }
    }

    /// <summary>
    /// 消息接收事件参数
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageEventArgs(HSMessageDocument message)
        {
            Message = message;
        }

        /// <summary>
        /// 收到的消息文档
        /// </summary>
        public HSMessageDocument Message { get; private set; }
    }
}

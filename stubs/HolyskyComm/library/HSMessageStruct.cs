// Stand-in for the maker's HolyskyComm.library.HSMessageStruct: the message carried on the in-process bus.
using System.Globalization;
using HolyskyComm.message;

namespace HolyskyComm.library
{
    /// <summary>
    /// 消息结构。Sign为消息标识,格式"消息号|消息类型|消息序号"(GlobalInfo.g_MsgFormat)
    /// 或"消息号|消息类型"(GlobalInfo.g_MsgFormat_Post);MsgId、MsgType、MsgQuantity随时由Sign解析
    /// </summary>
    public class HSMessageStruct
    {
        /// <summary>
        /// Sign各字段的分隔符
        /// </summary>
        private const char SIGN_SEPARATOR = '|';

        /// <summary>
        /// 消息标识
        /// </summary>
        public string Sign { get; set; }

        /// <summary>
        /// 消息号(Sign第1段;无法解析时为0)
        /// </summary>
        public int MsgId
        {
            get { return GetSignField(0); }
        }

        /// <summary>
        /// 消息类型(Sign第2段;无法解析时为0)
        /// </summary>
        public enHSMessageType MsgType
        {
            get { return (enHSMessageType)GetSignField(1); }
        }

        /// <summary>
        /// 消息序号(Sign第3段;只有两段或无法解析时为0)
        /// </summary>
        public int MsgQuantity
        {
            get { return GetSignField(2); }
        }

        /// <summary>
        /// 发送者标识
        /// </summary>
        public string Sender { get; set; }

        /// <summary>
        /// 接收者标识
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// 附加内容
        /// </summary>
        public object Content_Ex { get; set; }

        /// <summary>
        /// 用于发送的消息文档(Annex即本消息)
        /// </summary>
        public HSMessageDocument oMessageDocument
        {
            get { return new HSMessageDocument(this); }
        }

        /// <summary>
        /// 复制(浅复制,Content与原消息共用)
        /// </summary>
        public HSMessageStruct Copy()
        {
            return (HSMessageStruct)MemberwiseClone();
        }

        /// <summary>
        /// 取Sign第index段的整数值,不存在或不是整数时为0
        /// </summary>
        private int GetSignField(int index)
        {
            string szSign = Sign;
            if (string.IsNullOrEmpty(szSign))
            {
                return 0;
            }
            string[] arrField = szSign.Split(SIGN_SEPARATOR);
            int iValue = 0;
            if (index < arrField.Length)
            {
                int.TryParse(arrField[index].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue);
            }
            return iValue;
        }
    }
}

namespace MemberClient
{
    /// <summary>
    /// 窗体设置:语言与样式(布局恢复的窗体由主窗体调用 SetFormStyle)
    /// </summary>
    public interface IFormSetting
    {
        /// <summary>
        /// 设置界面文字
        /// </summary>
        void SetLanguage();

        /// <summary>
        /// 设置窗体样式
        /// </summary>
        void SetFormStyle();
    }

    /// <summary>
    /// 消息处理窗体的标记:窗体以 Message_MessageReceived 接收消息,以 MsgResponse 在界面线程处理
    /// </summary>
    public interface IMessageDeal
    {
    }

    /// <summary>
    /// 收到行情的处理委托
    /// </summary>
    /// <param name="quote">行情</param>
    public delegate void ReceivedQuoteHandler(Quote quote);

    /// <summary>
    /// 通知消息(预警等),显示于主窗体并记入通知历史
    /// </summary>
    public class NoticeMsg
    {
        /// <summary>标题</summary>
        public string m_szTitle = string.Empty;
        /// <summary>内容</summary>
        public string m_szContent = string.Empty;
        /// <summary>时间</summary>
        public string m_szTime = string.Empty;
    }
}

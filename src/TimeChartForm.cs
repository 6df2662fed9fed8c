/*
 * Shows an intraday time-line chart for one contract inside a dockable window, fed by a message
 * client. OnLoad connects and subscribes to the message client, calls InitChart, and starts two
 * background threads: one polls every 500 ms for a trading section that contains the current
 * server-adjusted time, and the other drains queued live quotes every 50 ms. InitChart resets the
 * chart and starts a timer that sends a single time-line request. The reply sets the trading
 * sections and passes history to UpdateHisData_Begin, which then sets m_LoadTimeInterval so that
 * queued live quotes can be drawn. History and live quotes both go through UpdateQuote_UI, which
 * re-dates stale timestamps, drops points outside the trading sections, fills minute gaps from
 * m_PreKQuote, and hands the chart work to the UI thread.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.library;
using HolyskyComm.message;
using HolyskyChart;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;

namespace MemberClient
{
    public partial class TimeChartForm : DockContent, IFormSetting, IMessageDeal
    {
        //合约
        private ContractInfo m_ContractInfo;
        //消息客户端
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        //客户端标识
        private string m_szIdentity = string.Empty;
        //行情列表
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        //交易时段
        private TimeSections m_TimeSections = new TimeSections();
        //停止深度行情处理线程
        bool m_bStopDealQuoteThread = true;
        //加载数据标记
        bool m_LoadTimeInterval;
        //行情加载线程
        Thread m_DealQuoteThread;
        //上一条分时数据
        KQuote m_PreKQuote;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TimeChartForm()
        {
            // This constructor leaves m_ContractInfo null, and InitChart dereferences it on load,
            // so ContractInfo must be set before the form is shown.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="contractInfo"></param>
        public TimeChartForm(ContractInfo contractInfo)
        {
            // InitializeComponent must run before SetFormStyle, because that method changes styles
            // and the icon on the form those components build.
            InitializeComponent();
            this.m_ContractInfo = contractInfo;
            SetFormStyle();
            SetLanguage();
        }

        #region [工具方法...]
        /// <summary>
        /// 合约
        /// </summary>
        public ContractInfo ContractInfo
        {
            get { return m_ContractInfo; }
            set { m_ContractInfo = value; }
        }

        /// <summary>
        /// 交易时段
        /// </summary>
        public TimeSections TimeSections
        {
            get { return m_TimeSections; }
            // The validation thread and UpdateQuote_UI read this property, while MsgResponse
            // assigns the backing field directly, so replacing the value changes which quotes pass
            // the section filter.
            set { m_TimeSections = value; }
        }

        /// <summary>
        /// Starts true; the thread clears it after the first time it finds the current time inside
        /// a section, so InitChart is triggered at most once by this thread.
        /// </summary>
        bool m_bValidateTimeSection = true; //停止交易时段验证线程标识
        Thread m_ValidateTimeSection;
        /// <summary>
        /// 验证交易时段线程处理函数
        /// </summary>
        void ValidateTimeSection()
        {
            // On the first load TimeSections is empty until the time-line reply arrives, so the
            // loop keeps polling until sections exist and the current time falls inside one.
            while (m_bValidateTimeSection)
            {
                try
                {
                    //验证当前时间是否处于交易时段中
                    if (TimeSections != null && TimeSections.Count>0)
                    {
                        // The minute value written to tMinutes is ignored here; only the boolean
                        // result matters.
                        double tMinutes = 0;
                        // The local clock is shifted by g_dbServerTimeDelay seconds. The time one
                        // day earlier is checked as well, because CalTimeSections can date a night
                        // session from the previous day, e.g. a 21:00 start that is anchored to
                        // yesterday.
                        if (TimeSections.ValidateTimeInTimeSection(DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay), out tMinutes) ||
                            TimeSections.ValidateTimeInTimeSection(DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).AddDays(-1), out tMinutes))
                        {
                            // Invoke blocks until InitChart has run on the UI thread, which clears
                            // the chart and sends a fresh request, before the flag ends the loop.
                            this.Invoke(new EventHandler(TimeSectionHandler));
                            this.m_bValidateTimeSection = false;
                        }
                    }
                    //线程休眠0.5秒钟
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
            }

        }

        /// <summary>
        /// Uses the EventHandler signature so that it can be passed directly to Control.Invoke.
        /// </summary>
        void TimeSectionHandler(object sender, EventArgs e)
        {
            InitChart();
        }
        #endregion

        #region [事件处理...]
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The identity built next reads this.Handle, which creates the window handle if it
            // does not exist yet; the handle makes the identity distinct for each open chart
            // window.
            base.OnLoad(e);

            //标识
            this.m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            //注册消息代理
            m_oMessageClient.Identity = this.m_szIdentity;
            // Replies arrive through this handler, which posts them to the UI thread, so
            // MsgResponse always runs on the UI thread.
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
            //连接消息代理
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
            //订阅内容
            string msg_Subscibe = String.Format(GlobalInfo.g_MsgFormat_Post,
                (int)enMessageType.post_servertime, (int)enMessageMode.timer);
            // This subscription only asks for server time posts; time-line data is requested
            // separately by GetTimeLineQuote once the timer fires.
            m_oMessageClient.Subscibe(msg_Subscibe);


            //初始化
            InitChart();

            // The quote thread is created only if it does not exist yet. As a background thread it
            // does not keep the process alive when the application exits.
            if (null == m_DealQuoteThread)
            {
                m_DealQuoteThread = new Thread(DealQuoteMenthd);
            }
            //设置线程为后台线程
            m_DealQuoteThread.IsBackground = true;
            //线程开始执行
            m_DealQuoteThread.Start();

            // Started after InitChart so that the first request is already queued while the thread
            // waits for TimeSections to be filled.
            if (null == m_ValidateTimeSection)
            {
                m_ValidateTimeSection = new Thread(ValidateTimeSection);
            }
            //设置线程为后台线程
            m_ValidateTimeSection.IsBackground = true;
            //线程开始执行
            m_ValidateTimeSection.Start();

        }

        /// <summary>
        /// 初始化走势图
        /// </summary>
        private void InitChart()
        {
            // Builds the chart's symbol description from the contract; m_iScale becomes the number
            // of price digits.
            SymbolInfo tSymbolInfo = new SymbolInfo();
            tSymbolInfo.m_szSymbolId = m_ContractInfo.m_lId.ToString();
            tSymbolInfo.m_szSymbolCode = m_ContractInfo.m_szSymbol;
            tSymbolInfo.m_szSymbolName = m_ContractInfo.m_szName;
            tSymbolInfo.m_iPriceDigits = m_ContractInfo.m_iScale;
            this.timeChart.TimeControlBaseParams.ShowBottomLine = true;
            this.timeChart.TimeControlBaseParams.ShowRightLine = true;
            // Clearing the data source, lowering m_LoadTimeInterval and nulling m_PreKQuote makes
            // a reload start from scratch. Live quotes keep queuing meanwhile and are drained only
            // after the new history has been applied.
            this.timeChart.DataSourceProvider.DataSouce.Clear();
            m_LoadTimeInterval = false;
            m_PreKQuote = null;
            // The 55/20 padding leaves room for the scales. For categories 2 and 3 the reference
            // price is m_dbGuidePrice; any other category uses m_dbYesReckonPrice.
            this.timeChart.InitParam(tSymbolInfo, new Padding(55, 20, 55, 20),
                 (3 == m_ContractInfo.m_dbCategory || 2 == m_ContractInfo.m_dbCategory) ?
                    m_ContractInfo.m_dbGuidePrice : m_ContractInfo.m_dbYesReckonPrice);
            // Overrides the designer value of 18 after InitParam has run.
            this.timeChart.TimeControlBaseParams.RowMinHeight = 25;
            m_ContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_ContractInfo.m_lId);

            // The timer's Tick handler stops the timer before it sends the request, so each
            // InitChart produces exactly one time-line request after the default 100 ms Windows
            // Forms interval.
            this.timer_getdata.Start();
        }

        /// <summary>
        /// 请求分时走势图信息
        /// </summary>
        private void GetTimeLineQuote()
        {
            // The Sign combines the chart_timeline type, request mode and g_iMsgQuantity using the
            // shared message format. The reply comes back asynchronously through
            // Message_MessageReceived.
            HSMessageStruct oSendMessage = new HSMessageStruct();
            oSendMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageType.chart_timeline,
                (int)enMessageMode.request, GlobalInfo.g_iMsgQuantity);
            oSendMessage.Sender = this.m_szIdentity;
            oSendMessage.Receiver = Program.g_BizComm.ServiceIdentity;
            // The content maps a single key to a one-element list holding this form's contract id.
            List<long> lidlist = new List<long>();
            Dictionary<string, object> InfoContent = new Dictionary<string, object>();
            lidlist.Add(this.m_ContractInfo.m_lId);
            InfoContent.Add(MyKeys.Chart_TimeLine_id, lidlist);
            oSendMessage.Content = InfoContent;
            //发布消息
            this.m_oMessageClient.Notify(oSendMessage.Receiver, oSendMessage.oMessageDocument);
        }
        #endregion

        #region [接口方法，实现IFormSetting, IMessageDeal接口]
        /// <summary>
        /// 语言设置
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 界面设置
        /// </summary>
        public void SetFormStyle()
        {
            //[ControlStyles.OptimizedDoubleBuffer]:
            //绘制通过缓冲区进行双缓冲，以减少或避免闪烁。不是所有的控件都支持双缓冲。
            //[ControlStyles.ResizeRedraw]:在调整控件按其大小重新绘制时，控件应重新绘制其整个表面。
            //[ControlStyles.UserPaint]:控件自行绘制，而不是通过操作系统来绘制。
            //[ControlStyles.AllPaintingInWmPaint]:控件忽略 WM_ERASEBKGND 窗口消息以减少闪烁。
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                 | ControlStyles.DoubleBuffer, true);
            // Icon is looked up by key from the shared picture store.
            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // A wrong Annex type throws here and is only logged.
                HSMessageStruct rMsg = (HSMessageStruct)e.Message.Annex;
                //回调函数
                GlobalInfo.Del_MessageResponse MsgRes = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Messages that arrive before the handle exists are dropped. BeginInvoke queues
                // MsgResponse on the UI thread without blocking the thread that raised the event.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(MsgRes, new object[] { rMsg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 计算交易时段
        /// </summary>
        /// <param name="tcs"></param>
        /// <returns></returns>
        private TimeSections CalTimeSections(List<TimeChart> tcs)
        {
            // Anchors every section to the day of the first section's start time. Example: the
            // sections are 21:00–23:30 and 09:00–10:15, and the server time is 02:00. Today's
            // 21:00 is still in the future, so the anchor becomes yesterday 21:00. The 09:00 start
            // has an hour below 21, so it moves to today 09:00, while 23:30 stays on yesterday.
            TimeSections tTimeSections = new TimeSections();
            try
            {
                if (null != tcs && tcs.Count > 0)
                {
                    //计算开始时间和结束时间
                    DateTime firstBntime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + tcs[0].bntime);
                    // The date on the line above comes from the local clock, but this comparison
                    // uses the server-adjusted time.
                    if ((DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay) - firstBntime).TotalMilliseconds < 0)
                    {
                        firstBntime = firstBntime.AddDays(-1);
                    }
                    foreach (TimeChart chart in tcs)
                    {
                        DateTime bntime = DateTime.Parse(firstBntime.ToString("yyyy-MM-dd ") + chart.bntime);
                        // Only the hour is compared, so a start or end in the same hour as the
                        // first start is never moved to the next day.
                        if (bntime.Hour < firstBntime.Hour)
                        {
                            bntime = bntime.AddDays(1);
                        }
                        DateTime edtime = DateTime.Parse(firstBntime.ToString("yyyy-MM-dd ") + chart.edtime);
                        if(edtime.Hour < firstBntime.Hour)
                        {
                            edtime = edtime.AddDays(1);
                        }
                        TimeSection ts = new TimeSection();
                        ts.StartTime = bntime;
                        ts.EndTime = edtime;
                        tTimeSections.Add(ts);
                    }
                }
            }
            catch (Exception ex)
            {
                // If parsing fails, the sections built before the failure are still returned.
                Program.g_HSLog.Write(ex);
            }
            return tTimeSections;
        }

        /// <summary>
        /// 消息回调函数
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 10120://分时走势图
                        if (msg.MsgType == enHSMessageType.RESPONSE)
                        {
                            // A missing key or a null dictionary throws, and the exception is
                            // logged by the outer catch.
                            Dictionary<string, object> dict = msg.Content as Dictionary<string, object>;
                            //历史数据
                            List<KQuote> hislist = dict[MyKeys.DataPacket_body_kqn] as List<KQuote>;
                            List<TimeChart> hlslist = dict[MyKeys.DataPacket_body_ctt] as List<TimeChart>;
                            if (null != hlslist && hlslist.Count > 0)
                            {
                                // The sections are replaced before history processing starts, so
                                // UpdateQuote_UI filters the history against the new sections.
                                m_TimeSections = CalTimeSections(hlslist);
                                if (m_TimeSections.Count > 0)
                                {
                                    // Integer division spreads 8 slices over the sections: 1
                                    // section gives 8, 2 give 4, 3 give 2, 5 give 1, and more than
                                    // 8 give 0.
                                    this.timeChart.TimeControlBaseParams.TimesLiceCount = 8 / m_TimeSections.Count;
                                }                               
                            }
                            if(null != hislist)
                            {
                                // Asynchronous delegate invocation runs history processing on a
                                // pool thread, keeping the UI thread free; UpdateQuote_UI posts
                                // the chart work back to the UI thread.
                                var DelObj = new Del_UpdateHisData_Begin(UpdateHisData_Begin);
                                DelObj.BeginInvoke(hislist, null, null);
                            }
                        }
                        break;
                    case (int)enMessageType.message_quote:
                        {//更新行情数据
                            // Only quotes for this contract are kept, and quote.Copy() is queued
                            // rather than the received object. Quotes are queued even while
                            // m_LoadTimeInterval is false.
                            Quote quote = msg.Content as Quote;
                            lock (this.m_QuoteQueue)
                            {
                                if (null != quote && null != this.m_ContractInfo && quote.id == this.m_ContractInfo.m_lId)
                                {
                                    this.m_QuoteQueue.Enqueue(quote.Copy());
                                }
                            }
                        }
                        break;
                    // Message id 10 reloads the whole chart through InitChart.
                    case 10:
                        InitChart();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region [更新行情数据，线程部分处理...]
        private void timer_getdata_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first turns it into a one-shot trigger for a single request.
            this.timer_getdata.Stop();
              GetTimeLineQuote();
        }

        /// <summary>
        /// 行情线程
        /// </summary>
        private void DealQuoteMenthd()
        {
            // Polls every 50 ms; the Sleep sits outside the try, so the pause also happens after a
            // logged error.
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    // Stays idle until UpdateHisData_Begin has applied the history; quotes queued
                    // before then accumulate and are drawn in one batch.
                    if (m_LoadTimeInterval)
                    {
                        //数据处理
                        List<Quote> lstQuote = new List<Quote>();
                        //加锁
                        lock (this.m_QuoteQueue)
                        {
                            //依次将值出队列
                            while (m_QuoteQueue.Count > 0)
                            {
                                // The queue is only emptied while the lock is held; conversion
                                // happens after the lock is released, so MsgResponse waits as
                                // little as possible.
                                lstQuote.Add(m_QuoteQueue.Dequeue());
                            }
                        }
                        //更新数据
                        if (this.IsHandleCreated && null != lstQuote && lstQuote.Count > 0)
                        {
                            List<KQuote> tquotelist = new List<KQuote>();
                            foreach (Quote quote in lstQuote)
                            {
                                KQuote tkquote = new KQuote();
                                tkquote.id = quote.id.ToString();
                                // The field n becomes the chart close price and cv becomes the
                                // volume.
                                tkquote.c = Convert.ToDouble(quote.n);
                                tkquote.h = Convert.ToDouble(quote.h);
                                tkquote.l = Convert.ToDouble(quote.l);
                                tkquote.qt = quote.qt;   
                                tkquote.v = Convert.ToDouble(quote.cv);
                                tquotelist.Add(tkquote);
                            }
                            // Called from this background thread, so UpdateQuote_UI takes its
                            // InvokeRequired branch.
                            UpdateQuote_UI(tquotelist);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 更新行情数据，线程UI处理
        /// </summary>
        /// <param name="quotelist"></param>
        private void UpdateQuote_UI(List<KQuote> quotelist)
        {
            try
            {
                // servertime is midnight today by the local clock, without the server delay.
                List<DataPakcet> dplist = new List<DataPakcet>();
                //当前日期
                DateTime servertime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
                if (null != quotelist && quotelist.Count > 0)
                {
                    foreach (KQuote quote in quotelist)
                    {
                        if (quote.id != m_ContractInfo.m_lId.ToString())
                        {
                            continue;
                        }
                        DataPakcet temp = new DataPakcet();
                        temp.c = quote.c;
                        DateTime qttime = Convert.ToDateTime(quote.qt);
                        // span measures how far the quote time lies before today's midnight.
                        TimeSpan span = servertime - qttime;
                        //若时间差大于2天
                        if (span.TotalSeconds > 2 * 24 * 60 * 60)
                        {
                            // Example: a quote stamped three days ago at 10:15:00 becomes
                            // yesterday 10:15:00. One stamped 1.5 days before midnight takes the
                            // next branch and becomes today 10:15:00. Quotes less than a day old
                            // keep their stamp.
                            qttime = Convert.ToDateTime(servertime.AddDays(-1).ToString("yyyy-MM-dd") + " " + qttime.ToString("HH:mm:ss"));
                            // quote.qt is rewritten as well, because the gap filling below and
                            // m_PreKQuote read the string rather than qttime.
                            quote.qt = servertime.AddDays(-1).ToString("yyyy-MM-dd") + " " + qttime.ToString("HH:mm:ss");
                        }
                        else if (span.TotalSeconds >= 1 * 24 * 60 * 60)
                        {
                            qttime = Convert.ToDateTime(servertime.ToString("yyyy-MM-dd") + " " + qttime.ToString("HH:mm:ss"));
                            quote.qt = servertime.ToString("yyyy-MM-dd") + " " + qttime.ToString("HH:mm:ss");
                        }
                        // The chart takes times as OLE Automation date doubles.
                        temp.qt = qttime.ToOADate();
                        temp.v = quote.v;
                        double timelevel = 0;
                        //行情更新时才补足行情
                        //验证行情推送的时间戳是否在交易时段
                        if (this.TimeSections.ValidateTimeInTimeSection(qttime, out timelevel))
                        {
                            //若在交易时段, 若为最新的一条数据则补足数据
                            if (null != m_PreKQuote)
                            {
                                //补足分时数据
                                DateTime pretime = Convert.ToDateTime(m_PreKQuote.qt);
                                DateTime nowtiem = Convert.ToDateTime(quote.qt);
                                TimeSpan ts = nowtiem - pretime;
                                double minutes = ts.TotalMinutes;
                                // Example: the previous quote is at 10:01 and this one at 10:04.
                                // Filler points at 10:02 and 10:03 carry the previous close with
                                // zero volume, and the loop stops at 10:04, which the real quote
                                // covers. No filling happens when the time has not moved forward.
                                if (minutes > 0)
                                {
                                    pretime = pretime.AddMinutes(1);
                                    while (pretime.ToOADate() < nowtiem.ToOADate())
                                    {
                                        DataPakcet tempdp = new DataPakcet();
                                        tempdp.c = m_PreKQuote.c;
                                        tempdp.qt = pretime.ToOADate();
                                        tempdp.v = 0;//补足成交量为0
                                        dplist.Add(tempdp);
                                        pretime = pretime.AddMinutes(1);
                                    }
                                }
                            }
                            //更新数据
                            dplist.Add(temp);

                            // Only quotes inside a trading section update m_PreKQuote;
                            // out-of-section quotes are dropped without affecting later gap
                            // filling.
                            m_PreKQuote = quote.Copy();
                        }
                    }
                }
                // If nothing passed the filters, no UI work is scheduled.
                if (0 == dplist.Count)
                {
                    return;
                }
                // Sections are pushed before AddQuotes on each call so the chart lays out points
                // against the current sessions. dplist is a new list for each call, so the closure
                // owns it.
                if (this.timeChart.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler(delegate(object sender, EventArgs e)
                    {                        
                        this.timeChart.TimeControlBaseParams.TimeSections = this.TimeSections;
                        this.timeChart.AddQuotes(dplist);                        
                    }));
                }
                else
                {
                    this.timeChart.TimeControlBaseParams.TimeSections = this.TimeSections;
                    this.timeChart.AddQuotes(dplist);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        #region [分时数据及更新...]

        /// <summary>
        /// Exists so UpdateHisData_Begin can be started with BeginInvoke in MsgResponse.
        /// </summary>
        delegate void Del_UpdateHisData_Begin(List<KQuote> list);
        //开始更新历史数据(供外部调用）
        private void UpdateHisData_Begin(List<KQuote> list)
        {
            try
            {
                // The flag is set after history is applied, so queued live quotes are
                // processed only once the history has been handled.
                if (null != list && list.Count > 0)
                {
                    // History goes through the same re-dating, section filter and gap filling as
                    // live quotes, which also seeds m_PreKQuote for the first live quote.
                    UpdateQuote_UI(list);
                }
                else
                {
                    // With no history, the sections are still pushed and the chart is rendered so
                    // the empty time axis appears.
                    this.BeginInvoke(new EventHandler(delegate(object sender, EventArgs e)
                    {
                        this.timeChart.TimeControlBaseParams.TimeSections = this.TimeSections;
                        this.timeChart.Render(); 
                    }));                   
                }
                // Set even when history is empty, so live updates start either way.
                // Control.BeginInvoke runs posted work in order, so live batches posted later land
                // after the history batch. An exception before this line leaves live processing
                // disabled until the next InitChart.
                m_LoadTimeInterval = true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
        #endregion

    }
}

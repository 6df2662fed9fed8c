/*
 * Shows a docked K-line chart for one contract and keeps it fed with history and live prices. On
 * load it connects a message client, subscribes to live quotes and channel-break notices, sets up
 * the chart, and starts a timer and a background thread. The timer waits until the global quote
 * list holds a quote for the contract, then requests history for the displayed cycle and for every
 * other cycle held by the data managers. Incoming messages are moved to the UI thread into
 * MsgResponse. Live quotes go through a locked queue that the background thread drains between 50
 * ms pauses. History batches are merged on a delegate's async call and finished back on the UI
 * thread, which can chain further requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.
Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyChart;
using HolyskyComm.library;
using HolyskyComm.message;
using StockChart.Comm;
using StockChart.Data;
using StockChart.DataSource;
using StockChart.Finance;
using HolyskyComm;
using System.Collections;

namespace MemberClient
{
    /// <summary>
    /// 图表显示用窗体 - 与外汇数据绑定
    /// </summary>
    public class ChartForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Keys of the dictionary that UpdateHisData_Begin fills and UpdateHisData_End reads: the
        /// merge result flag and the cycle of the merged batch.
        /// </summary>
        private const string m_resultflag = "result";
        private const string m_kdatatypeflag = "kdatatype";

        /// <summary>实时行情消息编号</summary>
        private const int m_iMsgId_Quote = 1;
        /// <summary>消息通道中断消息编号</summary>
        private const int m_iMsgId_QuoteBreak = -7;
        /// <summary>注册消息编号</summary>
        private const int m_iMsgId_Register = 10110;
        /// <summary>K线数据消息编号</summary>
        private const int m_iMsgId_KQuote = 10112;
        /// <summary>请求消息类型</summary>
        private const int m_iMsgType_Request = 1;
        /// <summary>K线数据消息类型</summary>
        private const int m_iMsgType_KQuote = 3;
        /// <summary>实时行情消息类型</summary>
        private const int m_iMsgType_Quote = 7;

        /// <summary>委托声明</summary>
        /// <param name="list">历史查询数据列表</param>
        private delegate Dictionary<string, object> Del_UpdateHisData_Begin(List<KQuote> list);

        /// <summary>委托声明</summary>
        /// <param name="result">历史查询数据结果 -是否成功查询到历史数据</param>
        private delegate void Del_UpdateHisData_End(Dictionary<string, object> result);
        /// <summary>刷新报价委托</summary>
        /// <param name="quote">报价</param>
        public delegate void Del_UpdateQuote(TQuote quote);

        /// <summary>分时线按钮被点击事件</summary>
        [Description("分时线按钮点击事件"), Browsable(true)]
        public event EventHandler<TimeLineEventArgs> TimeLineBtnClicked;

        /// <summary>线线按钮被点击事件</summary>
        [Description("线线按钮点击事件"), Browsable(true)]
        public event EventHandler<DataCycleEventArgs> KLineBtnClicked;
        /// <summary>消息通讯用互动类</summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>消息通讯用身份编号</summary>
        private string m_szIdentity = string.Empty;

        /// <summary>行情资料的同步队列</summary>
        Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>合约信息</summary>
        public ContractInfo m_oContractInfo;
        /// <summary>K线数据管理器集合</summary>
        HolyskyDataManagers m_oHolyskyDataManagers;
        /// <summary>Hash表,主要用于请求数据时,保证同一周期中一定时间范围不进行重复请求</summary>
        Hashtable quoteht = new Hashtable();
        /// <summary>判断是否更新数据是否完成,主要用于控制窗口滚动事件在完成数据更新前不进行重复请求</summary>
        bool m_bIsUpdateDataComplete = false;
        /// <summary>
        /// DealQuoteMenthd keeps looping while this is true. FormClosing sets it to false to end
        /// the loop.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;

        /// <summary>
        /// Message quantity of the request sent with first set. MsgResponse compares a failed
        /// K-line reply against it, so only that request's failure is shown on the chart.
        /// </summary>
        private int m_iFirstTypeDataFlag = 0;
        private System.Threading.Thread m_DealQuoteThread;

        /// <summary>旧的Socket 状态</summary>
        private WebSocket4Net.WebSocketState _OldSocketState = WebSocket4Net.WebSocketState.None;
        /// <summary>旧的Socket 状态</summary>
        public WebSocket4Net.WebSocketState OldSocketState
        {
            get { return _OldSocketState; }
            set { _OldSocketState = value; }
        }
        /// <summary>现在的Socket 状态</summary>
        private WebSocket4Net.WebSocketState _CurrentSocketState = WebSocket4Net.WebSocketState.None;
        /// <summary>现在的Socket 状态</summary>
        public WebSocket4Net.WebSocketState CurrentSocketState
        {
            get { return _CurrentSocketState; }
            set { _CurrentSocketState = value; }
        }

        private System.ComponentModel.IContainer components = null;
        private HolyskyChart.HolyskyChart HSChart;
        private System.Windows.Forms.Timer timer_getdata;

        /// <summary>构造函数</summary>
        public ChartForm()
        {
            this.InitializeComponent();
            this.SetFormStyle();
            this.SetLanguage();
        }
        /// <summary>OnDockChanged 事件</summary>
        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
        }

        /// <summary>引发 "tlbtn_TimeLineButtonClicked"事件</summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">SymbolChangedEventArgs 数据对象</param>
        protected virtual void RaiseTimeLineBtnClicked(Object sender, TimeLineEventArgs e)
        {
            // The null check skips raising the event when nothing has subscribed.
            if (null != this.TimeLineBtnClicked)
            {
                this.TimeLineBtnClicked(sender, e);
            }
        }
        /// <summary>引发 "tlbtn_KLineButtonClicked"事件</summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">SymbolChangedEventArgs 数据对象</param>
        protected virtual void RaiseKLineBtnClicked(Object sender, DataCycleEventArgs e)
        {
            if (null != this.KLineBtnClicked)
            {
                this.KLineBtnClicked(sender, e);
            }
        }

        /// <summary>OnDockStateChanged 事件</summary>
        protected override void OnDockStateChanged(EventArgs e)
        {
            base.OnDockStateChanged(e);
        }

        /// <summary>OnActivated 事件</summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }
        /// <summary>窗口加载事件</summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件数据对象</param>
        private void ChartForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.TabText = m_oContractInfo.m_szName;

                // The window handle is part of the identity, so each open chart form subscribes
                // and receives replies under its own name.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += Message_MessageReceived;

                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // Each key is formatted from a message id and type. Live quotes use id 1, type 7.
                string key = string.Format(GlobalInfo.g_MsgFormat_Post, m_iMsgId_Quote, m_iMsgType_Quote);//实时行情
                m_oMessageClient.Subscibe(key);



                // Channel-break notices share type 7 with live quotes but use id -7. MsgResponse
                // uses them to re-register after a reconnect.
                key = string.Format(GlobalInfo.g_MsgFormat_Post, m_iMsgId_QuoteBreak, m_iMsgType_Quote);//消息通道中断了
                m_oMessageClient.Subscibe(key);

                // InitChart starts the timer that sends the first history request, so it runs
                // after the client is connected and subscribed and replies can be received.
                InitChart();


                // The thread object is created only once. Starting a thread that has already been
                // started throws, and the catch below logs it.
                if (m_DealQuoteThread == null)
                {
                    m_DealQuoteThread = new Thread(DealQuoteMenthd);
                }
                m_DealQuoteThread.IsBackground = true;
                m_DealQuoteThread.Start();

            }
            catch (Exception eee)
            {
                // If any step of loading fails, the message client is disposed and the error is
                // logged. The form stays open but receives no messages.
                if(m_oMessageClient!=null)
                {
                    m_oMessageClient.Dispose();
                }

                Program.g_HSLog.Write(eee);
            }
        }

        private void HSChart_TimeLineBtnClicked(object sender, TimeLineEventArgs e)
        {
            this.RaiseTimeLineBtnClicked(sender, e);
        }
        /// <summary>窗口关闭事件</summary>
        private void ChartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing the flag ends the quote loop. The thread is then aborted in case it is
                // sleeping, and the message client is disposed.
                m_bStopDealQuoteThread = false;
                m_DealQuoteThread.Abort();
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        /// <summary>窗口内K线图表初始化</summary>
        private void InitChart()
        {
            // Copies the contract's id (as text), code, name and price digits into the symbol
            // description the chart uses.
            SymbolInfo symbol = new SymbolInfo();
            symbol.m_szSymbolId = m_oContractInfo.m_lId.ToString();
            symbol.m_szSymbolCode = m_oContractInfo.m_szSymbol;
            symbol.m_szSymbolName = m_oContractInfo.m_szName;
            symbol.m_iPriceDigits = m_oContractInfo.m_iScale;

            //图表处理部分
            m_oHolyskyDataManagers = new HolyskyDataManagers(GlobalInfo.g_szChartMaxLineCount, symbol.m_szSymbolId, symbol.m_szSymbolCode, DataCycle.Parse("MINUTE30"));
            // The managers have just been built for this symbol with MINUTE30 as the starting
            // cycle and the global bar limit. The limit is assigned again on the instance.
            m_oHolyskyDataManagers.MaxLineCount = GlobalInfo.g_szChartMaxLineCount;
            // The chart gets the same managers object that history merges and tick updates write
            // into, so redraws read that shared data.
            this.HSChart.InitChart(symbol, m_oHolyskyDataManagers);

            this.HSChart.SetChartLineColorBackImage(Program.g_Picture.GetIcon("fico_chartlinecolor"));

            // Can be null when no quote has arrived yet for this contract. That is why the first
            // history request waits for timer_getdata_Tick.
            m_oContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock (m_oContractInfo.m_lId);
            // The timer polls until a quote exists. See timer_getdata_Tick.
            timer_getdata.Start();
        }



        /// <summary>
        /// 请求K线数据信息 - 消息方式
        /// </summary>
        /// <param name="time">最后一根K线时间，如果是10:09 收到的是10：08的值，还是10：09的值</param>
        /// <param name="count">查询根数</param>
        /// <param name="type">查询方向</param>
        /// <param name="kdataType">数据周期类型</param>
        /// <param name="first">是否为第一次发送请求数据 </param>
        private void GetKQuoteByTimeCount(string time, int count, enDirectionType type, enKQuoteDataType kdataType, bool first)
        {
            // Builds a K-line request with message id 10112 and request type 1. Its body is a
            // single dictionary with symbol id, cycle, anchor time, bar count and direction. The
            // reply comes back through Message_MessageReceived as id 10112.
            HSMessageStruct msg = new HSMessageStruct();
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, m_iMsgId_KQuote, m_iMsgType_Request, GlobalInfo.g_iMsgQuantity);
            msg.Sender = m_szIdentity;
            msg.Receiver = Program.g_BizComm.ServiceIdentity;
            if (first)
            {
                // Remembered so that a failed reply to this first request can be reported to the
                // chart.
                m_iFirstTypeDataFlag = msg.MsgQuantity;
            }

            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            Dictionary<string, object> hash = new Dictionary<string, object>();
            hash.Add(MyKeys.Chart_symbolid, this.HSChart.CurSymbolInfo.m_szSymbolId);
            // The cycle and direction enums are sent as chars.
            hash.Add(MyKeys.Chart_quotetype, (char)kdataType);
            hash.Add(MyKeys.Chart_time, time);//最后一根K线时间，如果是10:09 收到的是10：08的值，还是10：09的值
            hash.Add(MyKeys.Chart_count, count);
            hash.Add(MyKeys.Chart_directiontype, (char)type);//方向

            list.Add(hash);

            msg.Content = list;

            // The request goes to the business service's identity, not to a subscribed topic.
            m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
        }

        /// <summary>
        /// 请求所有周期的K线数据
        /// </summary>
        /// <param name="time">最后一根K线时间，如果是10:09 收到的是10：08的值，还是10：09的值</param>
        /// <param name="count">查询根数</param>
        /// <param name="type">查询方向</param>
        /// <param name="first">是否为第一次发送请求数据 </param>
        private void GetAllKQuoteByTimeCount(string time, int count, enDirectionType type, bool first)
        {

            // The displayed cycle is requested first, and it is the only one that can carry the
            // first flag.
            GetKQuoteByTimeCount(time, count, type, this.HSChart.CurDataCycle, first);

            // Cleared so that scroll-triggered requests in HSChart_ViewChanged stay off until
            // UpdateHisData_End finds a fully loaded cycle.
            m_bIsUpdateDataComplete = false;

            if (m_oHolyskyDataManagers.DataManagers != null && m_oHolyskyDataManagers.DataManagers.Count > 0)
            {
                // The keys are sorted so the other cycles are requested in a fixed order. Managers
                // whose cycle matches the displayed one are skipped because their request was
                // already sent above.
                ArrayList keyList = new ArrayList(m_oHolyskyDataManagers.DataManagers.Keys);
                keyList.Sort();
                foreach (object key in keyList)
                {
                    HolyskyDataManager manager = (HolyskyDataManager)m_oHolyskyDataManagers.DataManagers[key];
                    if (manager.EnKQuoteDataType != this.HSChart.CurDataCycle)
                    {
                        GetKQuoteByTimeCount(time, count, type, (enKQuoteDataType)key, false);
                    }
                }
            }
        }
        /// <summary>设置窗体语言</summary>
        public void SetLanguage()
        {
        }
        /// <summary>设置窗体样式</summary>
        public void SetFormStyle()
        {
            // Double-buffered user painting reduces flicker while the form redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }
        /// <summary>消息启动事件</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MessageEventArgs"/> instance containing the event data.</param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Runs on the message client's thread. The message struct travels in the annex and
                // is passed on to MsgResponse.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                //处理 抛到上层，让UI线程处理
                GlobalInfo.Del_MessageResponse del = new GlobalInfo.Del_MessageResponse(this.MsgResponse);

                // BeginInvoke needs a window handle. Messages that arrive before the handle exists
                // or after it is gone are dropped.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del, new object[] { msg });
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        /// <summary>消息线程响应</summary>
        /// <param name="msg">消息结构体</param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Runs on the UI thread. Each case handles one message id, and any exception is
                // logged rather than thrown to the caller.
                switch (msg.MsgId)
                {
                    case m_iMsgId_Quote://实时行情
                            {
                                // Only type 7 counts as a live quote for id 1.
                                if ((int)msg.MsgType != m_iMsgType_Quote)
                                {
                                    break;
                                }
                                Quote lquote = msg.Content as Quote;//实时行情
                                // This lock is shared with DealQuoteMenthd, which empties the
                                // queue. Only quotes whose id matches this form's contract are
                                // queued.
                                lock (m_QuoteQueue)
                                {
                                    if(lquote!=null && m_oContractInfo!=null && lquote.id==m_oContractInfo.m_lId )
                                    {
                                        m_QuoteQueue.Enqueue(lquote.Copy());
                                    } 
                                }
                            }
                            break;
                    case m_iMsgId_KQuote://K线数据
                            {
                                bool result = false;
                                // A reply is accepted only if its type is 3 and its content is a
                                // KQuote list. The merge then runs off the UI thread, and the
                                // delegate is passed as async state so UpdateHisData_CallBack can
                                // call EndInvoke on it.
                                if ((int)msg.MsgType == m_iMsgType_KQuote)
                                {
                                    List<KQuote> list = msg.Content as List<KQuote>;
                                    if (list != null)
                                    {
                                        result = true;
                                        Del_UpdateHisData_Begin update_beginCallDel = new Del_UpdateHisData_Begin(this.UpdateHisData_Begin);
                                        update_beginCallDel.BeginInvoke(list, new AsyncCallback(this.UpdateHisData_CallBack), update_beginCallDel);
                                    }
                                }
                                // Any other type or content counts as a failure. The chart shows
                                // it only for the reply to the first request; failures for other
                                // cycles are ignored.
                                if (!result )
                                {
                                    //请求失败
                                    if (m_iFirstTypeDataFlag == msg.MsgQuantity)
                                    {
                                        this.HSChart.UpdateChartData_failure();
                                    }
                                }
                            }
                            break;
                    case m_iMsgId_QuoteBreak:     //消息通道中断了,处理一些重启动的操作
                        // The content of a channel-break notice is the connection state-change
                        // arguments.
                        CurrentSocketState =((WebSocket4Net.ConnectStateChangeEventArgs)msg.Content).State ;
                        // Re-registers only on a Closed-to-Open change, that is, a reconnect after
                        // a drop. For example, Open then Closed stores Closed, and the next Open
                        // sends the register message.
                        if (OldSocketState == WebSocket4Net.WebSocketState.Closed && CurrentSocketState == WebSocket4Net.WebSocketState.Open)
                        {
                            //注册
                            HSMessageStruct mes = new HSMessageStruct();
                            mes.Sign = string.Format(GlobalInfo.g_MsgFormat, m_iMsgId_Register, m_iMsgType_Request, GlobalInfo.g_iMsgQuantity);
                            mes.Sender = m_szIdentity;
                            mes.Receiver = Program.g_BizComm.ServiceIdentity;
                            m_oMessageClient.Notify(mes.Receiver, mes.oMessageDocument);
                        }
                        // In-between states are not stored, so OldSocketState always holds the
                        // last Closed or Open state seen.
                        if (CurrentSocketState == WebSocket4Net.WebSocketState.Closed || CurrentSocketState == WebSocket4Net.WebSocketState.Open)
                        {
                            OldSocketState = CurrentSocketState;
                        }

                        break;
                    case m_iMsgId_Register://注册完成,重新请求K线数据
                        {
                            // After registration completes, the displayed cycle is reloaded from
                            // the latest quote time with three screens of bars (300 with the
                            // default 100 bars). The request is not flagged as first.
                            Quote lQuote = GlobalInfo.g_oQuoteList.GetLock (m_oContractInfo.m_lId);
                            if (lQuote != null)
                            {
                                GetKQuoteByTimeCount(lQuote.qt, HSChart.StockBarsCount * 3, enDirectionType.Front, this.HSChart.CurDataCycle, false);
                            }
                        }
                        break;
                }
            }
            catch (Exception eee)
            {
                Program.g_HSLog.Write(eee);
            }
        }
        //代码回调方法
        /// <summary>K线图表类型及周期切换回调函数</summary>
        /// <param name="sender">代码调用源</param>
        /// <param name="type">K线类型</param>
        /// <param name="cycle">K线周期</param>
        private void HSChart_DataCycleChanged(object sender, enKQuoteDataType type, DataCycle cycle)
        {
            // Switching cycle only repoints the managers and redraws. No request is sent here,
            // because all cycles were requested at start.
            this.m_oHolyskyDataManagers.DataCycle = cycle;
            this.HSChart.UpdateChartData(this.m_oHolyskyDataManagers);
        }
        /// <summary>开始更新K线数据 - 委托执行函数</summary>
        /// <param name="list">K线数据列表</param>
        /// <returns></returns>
        private Dictionary<string, object> UpdateHisData_Begin(List<KQuote> list)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            result.Add(m_resultflag, false);
            try
            {
                // A null or empty list leaves the result at false with no cycle key.
                // UpdateHisData_End reads the cycle only when the flag is true. An exception also
                // leaves the result at false.
                if (list != null && list.Count > 0)
                {
                    bool flag = this.m_oHolyskyDataManagers.UpdateHisQuote(list);
                    result[m_resultflag] = flag;
                    // The batch's cycle is taken from the first char of the first bar's kt.
                    result.Add(m_kdatatypeflag, (enKQuoteDataType)list[0].kt[0]);
                }
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
            return result;
        }
        /// <summary>K线数据更新回调函数</summary>
        /// <param name="async">异步线程对象</param>
        private void UpdateHisData_CallBack(IAsyncResult async)
        {
            // Runs on a thread-pool thread. If the window handle is gone, EndInvoke and the UI
            // step are skipped. Otherwise the merge result is handed back to the UI thread.
            if (this.IsHandleCreated)
            {
                Del_UpdateHisData_Begin begin = (Del_UpdateHisData_Begin)async.AsyncState;
                object obj = begin.EndInvoke(async);
                this.BeginInvoke(new Del_UpdateHisData_End(this.UpdateHisData_End), new object[] { obj });
            }
        }
        /// <summary>完成K线数据更新回调函数</summary>
        /// <param name="result">更新结果</param>
        private void UpdateHisData_End(Dictionary<string, object> result)
        {
            try
            {
                bool flag = (bool)result[m_resultflag];
                if (flag)
                {
                    // A null quote means the cycle needs no more history. A non-null quote's time
                    // becomes the anchor for the next request.
                    KQuote quote = this.m_oHolyskyDataManagers[(enKQuoteDataType)result[m_kdatatypeflag]].IsNeedGetHisKQuote();
                    if (quote == null)
                    {
                        //更新完成所有历史数据用于，解决窗口刷新
                        m_bIsUpdateDataComplete = true;
                        // The chart is redrawn only if the finished batch belongs to the displayed
                        // cycle.
                        if (((enKQuoteDataType)result[m_kdatatypeflag]).Equals(this.HSChart.CurDataCycle))
                        {
                            this.HSChart.UpdateChartData(this.m_oHolyskyDataManagers);
                        }
                    }
                    else
                    {
                        // While the chart is on its first update, partial history for the
                        // displayed cycle is drawn, so the chart is not empty while the rest
                        // loads.
                        if (this.HSChart.m_bIsFirstUpdate)
                        {
                            if (((enKQuoteDataType)result[m_kdatatypeflag]).Equals(this.HSChart.CurDataCycle))
                            {
                                this.HSChart.UpdateChartData(this.m_oHolyskyDataManagers);
                            }
                        }
                        //添加 在更新的时候加载以前数据
                        if(((enKQuoteDataType )result[m_kdatatypeflag]) == this.HSChart.CurDataCycle)
                        {
                            this.GetKQuoteByTimeCount(quote.qt, 1000, enDirectionType.Front, (enKQuoteDataType)result[m_kdatatypeflag], false );
                        } 
                    }
                }

            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }


        //代码回调方法
        private void HSChart_ViewChanged(object sender, ViewChangedArgs e)
        {
            // Acts only after history is complete and when the first visible bar lies within one
            // screen of the start. For example, StartBar 40 is less than 100 bars, so it triggers.
            if ((m_bIsUpdateDataComplete) && (e.StartBar < this.HSChart.StockBarsCount))
            {
                KQuote quote = this.m_oHolyskyDataManagers.CurrentDataManager.IsNeedGetHisKQuote();
                if (quote == null)
                {
                    // Falls back to the _Max check when the regular check finds nothing to fetch.
                    quote = this.m_oHolyskyDataManagers.CurrentDataManager.IsNeedGetHisKQuote_Max();
                }
                if (quote != null)
                {
                    // quoteht keeps the last anchor requested for each kt. Repeated view changes
                    // at the same anchor time send no new request; only a changed anchor does.
                    ArrayList keyList = new ArrayList(quoteht.Keys);
                    if (keyList.Contains(quote.kt))
                    {
                        KQuote item = (KQuote)quoteht[quote.kt];
                        if (item.qt != quote.qt)
                        {
                            quoteht[quote.kt] = quote;
                            // Scroll loads ask for two screens of older bars.
                            this.GetKQuoteByTimeCount(quote.qt, HSChart.StockBarsCount * 2, enDirectionType.Front, this.m_oHolyskyDataManagers.CurrentDataManager.EnKQuoteDataType, false);
                        }
                    }
                    else
                    {
                        quoteht.Add(quote.kt, quote);
                        this.GetKQuoteByTimeCount(quote.qt, HSChart.StockBarsCount * 2, enDirectionType.Front, this.m_oHolyskyDataManagers.CurrentDataManager.EnKQuoteDataType, false);
                    }

                    
                }
            }
        }


        private void timer_getdata_Tick(object sender, EventArgs e)
        {
            // Runs on each timer tick until the contract has a quote. The timer is then stopped,
            // so the initial request for all cycles is sent once, anchored at that quote's time.
            Quote lQuote=GlobalInfo.g_oQuoteList .GetLock (m_oContractInfo.m_lId);
            if(lQuote!=null)
            {
                timer_getdata.Stop();
                // Asks for three screens of bars per cycle and marks the displayed cycle's request
                // as first.
                GetAllKQuoteByTimeCount(lQuote.qt, HSChart.StockBarsCount * 3, enDirectionType.Front, true);
            }
        }

        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    //取出报价
                    List<Quote> lQuoteList = new List<Quote>();
                    // All pending quotes are taken out under the lock and processed outside it, so
                    // MsgResponse is not held up during conversion.
                    lock (m_QuoteQueue)
                    {
                        while(m_QuoteQueue.Count>0)
                        {
                            lQuoteList .Add (m_QuoteQueue.Dequeue ());
                        }
                    }
                    // Quotes taken out while the form has no handle are discarded.
                    if (this.IsHandleCreated && lQuoteList!=null && lQuoteList.Count>0)
                    {
                        List<TQuote> lTQuoteList = new List<TQuote>();
                        foreach (Quote lQuote in lQuoteList)
                        {
                            // Each quote is converted to a TQuote with double fields and merged
                            // into the managers. The whole batch then goes to the chart in one
                            // call.
                            TQuote quote = new TQuote();
                            quote.id = lQuote.id.ToString ();
                            quote.n = Convert.ToDouble(lQuote.n);
                            quote.h = Convert.ToDouble(lQuote.h);
                            quote.l = Convert.ToDouble(lQuote.l);
                            quote.v = Convert.ToDouble(lQuote.v);
                            quote.qt = lQuote.qt;
                            lTQuoteList.Add(quote);
                            m_oHolyskyDataManagers.UpdateTickQuote(quote);
                        }
                        UpdateQuote_UI(lTQuoteList);
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                } 
                // Quotes that arrive during the pause build up in the queue and are handled as one
                // batch on the next pass.
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>刷新图表面板内实时行情信息</summary>
        /// <param name="quotelist"></param>
        private void UpdateQuote_UI(List<TQuote> quotelist)
        {
            try
            {
                // Errors from the chart update are logged, so one bad batch does not end the quote
                // loop.
                this.HSChart.UpdateChartByLiveQuote(quotelist);
            }
            catch (Exception exception)
            {
                Program.g_HSLog.Write(exception);
            }
        }

        private void HSChart_ShowKChartEvent(object sender, DataCycleEventArgs e)
        {
            this.RaiseKLineBtnClicked(sender, e);
        }

        private void HSChart_ShowTimeChartEvent(object sender, EventArgs e)
        {
            // The time chart form is embedded only once. Later clicks find the panel already
            // filled and just raise the event.
            if (HSChart.TopPanel.Controls.Count == 0)
            {
                TimeChartForm TimeChart = new TimeChartForm(m_oContractInfo);
                TimeChart.TopLevel = false;
                TimeChart.FormBorderStyle = FormBorderStyle.None;
                TimeChart.Dock = DockStyle.Fill;
                HSChart.TopPanel.Controls.Add(TimeChart);
                TimeChart.Show();
            }

            // Raised with null event data.
            this.RaiseTimeLineBtnClicked(sender, new TimeLineEventArgs(null));
        }

        /// <summary>清理所有正在使用的资源</summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container that owns the timer, then the base form's resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>窗体控件初始化</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HSChart = new HolyskyChart.HolyskyChart();
            this.timer_getdata = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // HSChart
            // 
            this.HSChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSChart.HolyskyDataManagers = null;
            this.HSChart.Location = new System.Drawing.Point(0, 0);
            this.HSChart.Name = "HSChart";
            this.HSChart.Size = new System.Drawing.Size(668, 347);
            this.HSChart.StockBarsCount = 100;
            this.HSChart.TabIndex = 1;
            this.HSChart.DataCycleChanged += new HolyskyChart.HolyskyChart.DataCycleChangedEventHandler(this.HSChart_DataCycleChanged);
            this.HSChart.ShowTimeChartEvent += new System.EventHandler(this.HSChart_ShowTimeChartEvent);
            this.HSChart.ShowKChartEvent += new System.EventHandler<DataCycleEventArgs>(this.HSChart_ShowKChartEvent);
            this.HSChart.ViewChanged += new HolyskyChart.HolyskyChart.ViewChangedEventHandler(this.HSChart_ViewChanged);
            // 
            // timer_getdata
            // 
            this.timer_getdata.Tick += new System.EventHandler(this.timer_getdata_Tick);
            // 
            // ChartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(668, 347);
            this.Controls.Add(this.HSChart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ChartForm";
            this.TabText = "图表";
            this.Text = "图表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartForm_FormClosing);
            this.Load += new System.EventHandler(this.ChartForm_Load);
            this.ResumeLayout(false);
        }

    }
}

/*
 * Shows a live quote grid and turns clicks on it into order dialogs and chart broadcasts. Load
 * connects the HSMessageClient, subscribes to the quote, bidding, order, time and market-init
 * topics, then InitView lays out the columns and InitViewData fills the rows. Incoming messages
 * are moved to the UI thread with BeginInvoke and dispatched by MsgResponse, which either patches
 * one row in place or rebuilds the whole table. The shared m_bIsAcceptQuote flag blocks row
 * patches and the context menu while a rebuild or contract refresh is pending. CellPainting
 * derives colours and trend icons from the cell text at paint time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm.tool;
using HolyskyComm.library;
using HolyskyComm.message;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Reflection;

namespace MemberClient
{
    public partial class QuoteListForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 消息客户端
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 客户端身份
        /// </summary>
        private string m_szIdentity = String.Empty;
        /// <summary>
        /// 本方法
        /// </summary>
        public QuoteListForm()
        {
            // Must run first: SetFormStyle and SetGridViewStytle set properties on view_main,
            // which only exists once InitializeComponent has created it.
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }
        /// <summary>
        /// datatable view数据存贮表
        /// </summary>
        private DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// 标志是否接受报价信息
        /// </summary>
        private bool m_bIsAcceptQuote;
        /// <summary>
        /// QuoteListForm_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuoteListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposes the message client that was created with the field, so its connection and
            // subscriptions end when the form closes.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }
        /// <summary>
        /// QuoteListForm_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuoteListForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Builds an identity unique to this window instance from the form's text
                // representation and its window handle; reading Handle creates the handle if it
                // does not exist yet, which also lets Message_MessageReceived pass its
                // IsHandleCreated check.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before Connect, so any message delivered once the
                // connection is up reaches MsgResponse.
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                //订阅分时报价信息回报
                string szMsgNum = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_MarketQuoteResponse, MyConst.MessageDirection_ResponseToMember);
                // Each topic string combines g_MsgFormat_Post with a message type and the
                // response-to-member direction; these subscriptions line up with the response
                // cases in MsgResponse, while RefreshContract is not subscribed here.
                m_oMessageClient.Subscibe(szMsgNum);
                //订阅盘口信息回报
                szMsgNum = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_MarketQuoteBiddingResponse, MyConst.MessageDirection_ResponseToMember);
                m_oMessageClient.Subscibe(szMsgNum);
                //订阅委托消息请求中的发送委托信息回报
                szMsgNum = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_SubmitOrder, MyConst.MessageDirection_ResponseToMember);
                m_oMessageClient.Subscibe(szMsgNum);
                //订阅服务器监控向客户端广播时间信息
                szMsgNum = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_TimeMonitor, MyConst.MessageDirection_ResponseToMember);
                m_oMessageClient.Subscibe(szMsgNum);
                //订阅商品信息回报
                szMsgNum = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_MarketInit, MyConst.MessageDirection_ResponseToMember);
                m_oMessageClient.Subscibe(szMsgNum);

                //初始化列表
                InitView();
                //初始化表格数据
                InitViewData();
            }
            catch (Exception oe)
            {
                // A failure anywhere in connect, subscribe or grid setup disposes the client and
                // only logs the exception, so the form stays open with whatever grid state had
                // been reached and receives no further messages.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 刷新商品数据
        /// </summary>
        private void RefreshContractData()
        {
            try
            {
                //发送获取商品信息
                HSMessageStruct oMsg = new HSMessageStruct();
                // The request sign uses g_MsgFormat with the refresh-contract type, the
                // send-to-server direction and GlobalInfo.g_iMsgQuantity, not the post format used
                // for the subscriptions.
                oMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, MyConst.MessageType_RefreshContract, MyConst.MessageDirection_SendToServer, GlobalInfo.g_iMsgQuantity);
                // Sender is the identity built in Load, so it is empty if Load has not run;
                // Receiver is the business service identity from Program.g_BizComm.
                oMsg.Sender = this.m_szIdentity;
                oMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                //组织Content
                Dictionary<string, object> dicRequest = new Dictionary<string, object>();
                // The content is a single-entry dictionary keyed by MyKeys.Contract_req_did
                // holding the logged-in trader's m_lDid.
                dicRequest.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                oMsg.Content = dicRequest;
                // Notify addresses the document to one receiver, unlike the Broadcast calls used
                // for chart messages.
                m_oMessageClient.Notify(oMsg.Receiver, oMsg.oMessageDocument);
                // From here on quote and bidding updates are dropped and right-click menus stay
                // off until some message triggers InitViewData (a RefreshContract notify, or a
                // TimeMonitor, SubmitOrder or MarketInit response), whose finally block sets the
                // flag back to true. If Notify throws, the flag is left as it was.
                m_bIsAcceptQuote = false;
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 初始化列表
        /// </summary>
        private void InitView()
        {
            try
            {
                ///添加Datatable各列的数据类型
                m_dtViewTable = new DataTable();
                // Only Contract_id is given a type; every other column uses the DataColumn default
                // of string, so prices, volumes and the flag are stored as text and parsed back
                // wherever a number is needed.
                m_dtViewTable.Columns.Add(MyKeys.Contract_symbolname);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_sellprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_buyprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_lastprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_curvolume);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_holdvolume);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_volume);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_turnover);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_open);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_highprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_lowprice);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_changepercent);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_changevalue);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_amplitude);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_yesterdayclose);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_yesterdayreckon);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_flag);
                m_dtViewTable.Columns.Add(MyKeys.Contract_quote_time);
                // Rows are later matched to incoming quotes by comparing this column's text with
                // the quote id's text.
                m_dtViewTable.Columns.Add(MyKeys.Contract_id, typeof(long));
                m_dtViewTable.Columns.Add(MyKeys.Contract_symbol);
                ///
                view_main.DataSource = m_dtViewTable;
                view_main.Columns[MyKeys.Contract_symbol].HeaderText = "商品代码";
                view_main.Columns[MyKeys.Contract_symbolname].HeaderText = "商品";
                view_main.Columns[MyKeys.Contract_quote_sellprice].HeaderText = "卖价";
                view_main.Columns[MyKeys.Contract_quote_buyprice].HeaderText = "买价";
                view_main.Columns[MyKeys.Contract_quote_lastprice].HeaderText = "最新价";
                view_main.Columns[MyKeys.Contract_quote_curvolume].HeaderText = "现量";
                view_main.Columns[MyKeys.Contract_quote_holdvolume].HeaderText = "持货量";
                view_main.Columns[MyKeys.Contract_quote_volume].HeaderText = "成交量";
                view_main.Columns[MyKeys.Contract_quote_turnover].HeaderText = "成交额";
                view_main.Columns[MyKeys.Contract_quote_open].HeaderText = "开盘价";
                view_main.Columns[MyKeys.Contract_quote_highprice].HeaderText = "最高价";
                view_main.Columns[MyKeys.Contract_quote_lowprice].HeaderText = "最低价";
                view_main.Columns[MyKeys.Contract_quote_changepercent].HeaderText = "涨跌幅%";
                view_main.Columns[MyKeys.Contract_quote_changevalue].HeaderText = "涨跌值";
                view_main.Columns[MyKeys.Contract_quote_amplitude].HeaderText = "振幅%";
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].HeaderText = "昨收价";
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].HeaderText = "昨结价";
                view_main.Columns[MyKeys.Contract_quote_time].HeaderText = "时间";

                // DisplayedCells columns size to their visible contents but never shrink below the
                // MinimumWidth set beside them; turnover gets the widest minimum at 100.
                view_main.Columns[MyKeys.Contract_symbolname].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_symbolname].MinimumWidth = 80;
                view_main.Columns[MyKeys.Contract_quote_lastprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_lastprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_buyprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_buyprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_sellprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_sellprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_open].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_open].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_curvolume].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_curvolume].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_volume].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_volume].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_turnover].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_turnover].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_quote_highprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_highprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_lowprice].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_lowprice].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_changepercent].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_changepercent].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_changevalue].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_changevalue].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_amplitude].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_amplitude].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].MinimumWidth = 70;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].MinimumWidth = 70;
                // Time is the single Fill column, so it takes whatever width is left after the
                // other columns.
                view_main.Columns[MyKeys.Contract_quote_time].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                view_main.Columns[MyKeys.Contract_quote_time].MinimumWidth = 80;

                // Id, symbol and flag are data-only: the id locates rows for updates, menus and
                // chart broadcasts, and the flag holds the last price change that CellPainting
                // turns into the trend icon.
                view_main.Columns[MyKeys.Contract_id].Visible = false;
                view_main.Columns[MyKeys.Contract_symbol].Visible = false;
                view_main.Columns[MyKeys.Contract_quote_flag].Visible = false;

                view_main.Columns[MyKeys.Contract_id].Tag = 0;
                view_main.Columns[MyKeys.Contract_symbolname].Tag = 0;
                view_main.Columns[MyKeys.Contract_symbol].Tag = 0;
                view_main.Columns[MyKeys.Contract_quote_flag].Tag = 0;

                // Programmatic sort mode stops header clicks from sorting these columns; nothing
                // in this form sorts them itself.
                view_main.Columns[MyKeys.Contract_symbol].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_symbolname].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_buyprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_sellprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_lastprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_curvolume].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_volume].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_turnover].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_open].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_highprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_lowprice].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_time].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_changepercent].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_changevalue].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_amplitude].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].SortMode = DataGridViewColumnSortMode.Programmatic;

                // Name and time are centred and numeric columns right-aligned; header alignment is
                // set separately at paint time in CellPainting.
                view_main.Columns[MyKeys.Contract_symbolname].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                view_main.Columns[MyKeys.Contract_quote_buyprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_sellprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_lastprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_open].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_holdvolume].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_curvolume].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_volume].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_turnover].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_highprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_lowprice].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_changepercent].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_changevalue].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_amplitude].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_yesterdayclose].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_yesterdayreckon].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_quote_time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // The trend image column is looked up by name like the bound ones; its header text
                // is cleared here, replacing any header set in the designer.
                view_main.Columns[MyKeys.Contract_fluctuat].Tag = 0;
                view_main.Columns[MyKeys.Contract_fluctuat].HeaderText = "";
                view_main.Columns[MyKeys.Contract_fluctuat].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                view_main.Columns[MyKeys.Contract_fluctuat].MinimumWidth = 35;
                view_main.Columns[MyKeys.Contract_fluctuat].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_fluctuat].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // NullValue supplies the equal-trend picture for image cells never assigned, so
                // new rows show a neutral icon until CellPainting sets one from the flag.
                view_main.Columns[MyKeys.Contract_fluctuat].DefaultCellStyle.NullValue = Program.g_Picture.GetPNG("quote_equal");

                new HSDataGridViewColumnSelector(view_main, 0);

                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);

                // The callback freezes the trend icon and name columns only after
                // DisplayViewColumnIndex has restored the saved order, because freezing a column
                // also freezes every column displayed to its left; freezing before reordering
                // would pin a different set.
                EventHandler c = new EventHandler((object p, System.EventArgs d) =>
                {
                    view_main.Columns[MyKeys.Contract_fluctuat].Frozen = true; //冻结涨跌图标位置
                    view_main.Columns[MyKeys.Contract_symbolname].Frozen = true; //冻结商品名称位置
                }
                );
                // DisplayViewColumnIndex invokes the callback itself after applying the saved
                // indices; if restoring throws, the callback is skipped and no column is frozen.
                DisplayViewColumnIndex(c);
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 初始化表格数据源
        /// </summary>
        private void InitViewData()
        {
            try
            {
                // Quote and bidding patches are blocked while rows are rebuilt; the finally block
                // reopens them whether the rebuild succeeded, threw, or found no contract list.
                m_bIsAcceptQuote = false;

                // With a null contract list the grid keeps its previous data source and only the
                // flag toggles.
                if (GlobalInfo.g_oContractList != null)
                {
                    // Copy followed by Rows.Clear gives an empty table with the same schema, so
                    // new rows are built off-screen and swapped in with one DataSource assignment.
                    DataTable dt = m_dtViewTable.Copy();
                    dt.Rows.Clear();

                    foreach (var item in GlobalInfo.g_oContractList)
                    {
                        //如果在隐藏商品字典中存在该品种则不显示并且该品种显示方式不为全部不显示
                        if (!GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(item.GetIdentity()) && item.m_cCParameterRights.m_iRights_Show != 0)
                        {
                            // A contract gets a row only when its identity is not in the account's
                            // hidden list and its show right is non-zero; QuoteInfo and
                            // QuotePVInfo are refreshed from the global quote lists by contract id
                            // before the getters below are called.
                            item.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(item.m_lId);
                            item.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(item.m_lId);

                            DataRow oRow = dt.NewRow();
                            oRow[MyKeys.Contract_id] = item.m_lId;
                            oRow[MyKeys.Contract_symbol] = item.m_szSymbol;
                            oRow[MyKeys.Contract_symbolname] = item.m_szName;
                            // The _sz getter results go into price cells as text; CellPainting
                            // later parses these back to decimal to choose colours.
                            oRow[MyKeys.Contract_quote_buyprice] = item.GetCurBuyPrice_sz();
                            oRow[MyKeys.Contract_quote_sellprice] = item.GetCurSellPrice_sz();
                            oRow[MyKeys.Contract_quote_lastprice] = item.GetCurLastPrice_sz();
                            oRow[MyKeys.Contract_quote_curvolume] = item.GetCurVolume();
                            oRow[MyKeys.Contract_quote_holdvolume] = item.GetHoldVolume();
                            oRow[MyKeys.Contract_quote_volume] = item.GetVolume();
                            oRow[MyKeys.Contract_quote_turnover] = item.GetTurnover();
                            oRow[MyKeys.Contract_quote_highprice] = item.GetCurHighPrice_sz();
                            oRow[MyKeys.Contract_quote_lowprice] = item.GetCurLowPrice_sz();
                            oRow[MyKeys.Contract_quote_open] = item.GetOpenPrice_sz();
                            oRow[MyKeys.Contract_quote_changepercent] = item.GetChangePercent();
                            oRow[MyKeys.Contract_quote_changevalue] = item.GetChangeValue();
                            oRow[MyKeys.Contract_quote_amplitude] = item.GetAmplitude();
                            oRow[MyKeys.Contract_quote_yesterdayclose] = item.GetZuoShouPrice_sz();
                            oRow[MyKeys.Contract_quote_yesterdayreckon] = item.GetZuoJiePrice_sz();
                            // The flag starts at "0", so every rebuilt row shows the equal trend
                            // icon until a later quote changes the last price.
                            oRow[MyKeys.Contract_quote_flag] = "0";

                            // TryParse overwrites t, so the DateTime.Now value is never shown; a
                            // qt text that parses as a date or time is reduced to HH:mm:ss, and
                            // anything unparsable is shown as the raw text.
                            DateTime t = DateTime.Now;
                            if (DateTime.TryParse(item.QuoteInfo.qt, out t))
                            {
                                oRow[MyKeys.Contract_quote_time] = t.ToString("HH:mm:ss");
                            }
                            else
                            {
                                oRow[MyKeys.Contract_quote_time] = item.QuoteInfo.qt;
                            }

                            dt.Rows.Add(oRow);
                        }
                    }

                    // Assigning the new table replaces all rows at once; after this m_dtViewTable
                    // only supplies the schema and is not the bound table.
                    view_main.DataSource = dt;
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
            finally
            {
                // Set even when an exception was logged, so a failed rebuild never leaves updates
                // blocked.
                m_bIsAcceptQuote = true;
            }
        }
        /// <summary>
        /// 更新报价数据到表格中
        /// </summary>
        /// <param name="quote">报价信息</param>
        private void UpdateViewData(Quote quote)
        {
            try
            {
                // Scans the grid rows for the first whose hidden Contract_id text equals
                // quote.id's text, and stops there; a quote for a contract with no row changes
                // nothing.
                foreach (DataGridViewRow row in view_main.Rows)
                {
                    if (row.Cells[MyKeys.Contract_id].Value.ToString().Equals(quote.id.ToString()))
                    {
                        // If the contract is no longer in the global list, the matching row is
                        // left untouched.
                        ContractInfo info = GlobalInfo.g_oContractList.GetLock(quote.id);
                        if (info == null)
                        {
                            break;
                        }
                        // QuoteInfo is replaced before any of the getters below are called on
                        // info.
                        info.QuoteInfo = quote;

                        // Before the last price cell is overwritten, its old text feeds the hidden
                        // flag: quote.n minus the old value. E.g. old text 100.5 and n of 101 give
                        // 0.5, which CellPainting turns into the up icon; unparsable old text
                        // counts as 0. A null or blank-flag cell leaves the previous flag
                        // unchanged.
                        if (row.Cells[MyKeys.Contract_quote_lastprice].Value != null && !row.Cells[MyKeys.Contract_quote_lastprice].Value.Equals(GlobalInfo.g_szPriceBlankFlag))
                        {
                            decimal oData = new decimal(0);
                            decimal.TryParse(row.Cells[MyKeys.Contract_quote_lastprice].Value.ToString(), out oData);
                            row.Cells[MyKeys.Contract_quote_flag].Value = info.QuoteInfo.n - oData;
                        }

                        // Buy and sell prices are not touched here; they change only through the
                        // QuotePV overload.
                        row.Cells[MyKeys.Contract_quote_lastprice].Value = info.GetCurLastPrice_sz();
                        row.Cells[MyKeys.Contract_quote_curvolume].Value = info.GetCurVolume();
                        row.Cells[MyKeys.Contract_quote_holdvolume].Value = info.GetHoldVolume();
                        row.Cells[MyKeys.Contract_quote_volume].Value = info.GetVolume();
                        row.Cells[MyKeys.Contract_quote_turnover].Value = info.GetTurnover();
                        row.Cells[MyKeys.Contract_quote_highprice].Value = info.GetCurHighPrice_sz();
                        row.Cells[MyKeys.Contract_quote_lowprice].Value = info.GetCurLowPrice_sz();
                        row.Cells[MyKeys.Contract_quote_open].Value = info.GetOpenPrice_sz();
                        row.Cells[MyKeys.Contract_quote_changepercent].Value = info.GetChangePercent();
                        row.Cells[MyKeys.Contract_quote_changevalue].Value = info.GetChangeValue();
                        row.Cells[MyKeys.Contract_quote_amplitude].Value = info.GetAmplitude();
                        row.Cells[MyKeys.Contract_quote_yesterdayclose].Value = info.GetZuoShouPrice_sz();
                        row.Cells[MyKeys.Contract_quote_yesterdayreckon].Value = info.GetZuoJiePrice_sz();

                        // Same time formatting as in InitViewData: parsable qt becomes HH:mm:ss,
                        // otherwise the raw text is shown.
                        DateTime t = DateTime.Now;
                        if (DateTime.TryParse(info.QuoteInfo.qt, out t))
                        {
                            row.Cells[MyKeys.Contract_quote_time].Value = t.ToString("HH:mm:ss");
                        }
                        else
                        {
                            row.Cells[MyKeys.Contract_quote_time].Value = info.QuoteInfo.qt;
                        }
                        break;
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 更新盘口数据到表格中
        /// </summary>
        /// <param name="quotepv">盘口信息</param>
        private void UpdateViewData(QuotePV quotepv)
        {
            try
            {
                foreach (DataGridViewRow row in view_main.Rows)
                {
                    // Rows are matched on ctid exactly as the Quote overload matches on id.
                    if (row.Cells[MyKeys.Contract_id].Value.ToString().Equals(quotepv.ctid.ToString()))
                    {
                        ContractInfo info = GlobalInfo.g_oContractList.GetLock(quotepv.ctid);
                        if (info == null)
                        {
                            break;
                        }
                        // Only QuotePVInfo and the buy and sell cells change; bidding data never
                        // touches the flag, so the trend icon is unaffected.
                        info.QuotePVInfo = quotepv;

                        row.Cells[MyKeys.Contract_quote_buyprice].Value = info.GetCurBuyPrice_sz();
                        row.Cells[MyKeys.Contract_quote_sellprice].Value = info.GetCurSellPrice_sz();

                        break;
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 设置单元格背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Data rows get foreground colours, while the header row (RowIndex -1) only gets
                // alignment. In every colour rule below, Lime means below zero or below the
                // reference, FromArgb(255, 50, 50) means above, FromArgb(192, 192, 192) means
                // equal, and Gainsboro remains when a value does not parse.
                if (e.RowIndex > -1)
                {
                    //设置品种名称颜色
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_symbolname))
                    {
                        // The name column uses one fixed colour for both normal and selected text,
                        // so selecting a row does not change it.
                        e.CellStyle.ForeColor = Color.FromArgb(240, 248, 138);
                        e.CellStyle.SelectionForeColor = Color.FromArgb(240, 248, 138);
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_changevalue) || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_changepercent))
                    {
                        // Change value and change percent are coloured by their own sign against
                        // zero, e.g. -0.35 gives Lime and 1.2 gives the red shade; text that fails
                        // to parse, such as the blank price flag, stays Gainsboro.
                        Color oForeBackColor = Color.Gainsboro;
                        decimal data = new decimal(0);
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out data))
                        {
                            if (data < new decimal(0))
                            {
                                oForeBackColor = Color.Lime;
                            }
                            else if (data > new decimal(0))
                            {
                                oForeBackColor = Color.FromArgb(255, 50, 50);
                            }
                            else
                            {
                                oForeBackColor = Color.FromArgb(192, 192, 192);
                            }
                        }
                        // These branches write the cell's own Style rather than e.CellStyle, so
                        // the colour stays on the cell until the next paint recomputes it.
                        view_main[e.ColumnIndex, e.RowIndex].Style.ForeColor = oForeBackColor;
                        view_main[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = oForeBackColor;
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_lastprice))
                    {
                        // The trend icon is derived here, while a last price cell paints, from the
                        // sign of the hidden flag: negative picks quote_down, positive quote_up,
                        // zero quote_equal. So the image column only updates when the last price
                        // cell of that row is painted.
                        decimal cfdata = new decimal(0);
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_flag].Value.ToString(), out cfdata))
                        {
                            Image oTrend = Program.g_Picture.GetPNG(cfdata < new decimal(0) ? "quote_down" : cfdata > new decimal(0) ? "quote_up" : "quote_equal");
                            // Mono repaints a cell on every Value set, even of the same image: set only a change
                            if (view_main[MyKeys.Contract_fluctuat, e.RowIndex].Value != oTrend)
                            {
                                view_main[MyKeys.Contract_fluctuat, e.RowIndex].Value = oTrend;
                            }
                        }

                        // Last price is coloured against yesterday's settlement column, not
                        // against the previous tick: 101 against a settlement of 100 gives the red
                        // shade even when the flag, and so the icon, points down.
                        Color oForeBackColor = Color.Gainsboro;
                        decimal data = new decimal(0);
                        decimal yrdata = new decimal(0);
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_lastprice].Value.ToString(), out data)
                            && decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_yesterdayreckon].Value.ToString(), out yrdata))
                        {
                            if (data < yrdata)
                            {
                                oForeBackColor = Color.Lime;
                            }
                            else if (data > yrdata)
                            {
                                oForeBackColor = Color.FromArgb(255, 50, 50);
                            }
                            else
                            {
                                oForeBackColor = Color.FromArgb(192, 192, 192);
                            }
                        }
                        view_main[MyKeys.Contract_quote_lastprice, e.RowIndex].Style.ForeColor = oForeBackColor;
                        view_main[MyKeys.Contract_quote_lastprice, e.RowIndex].Style.SelectionForeColor = oForeBackColor;
                    }
                    else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_highprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_lowprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_open))
                    {
                        // Sell, buy, high, low and open are coloured by their difference from the
                        // same settlement value; if either text fails to parse the cell stays
                        // Gainsboro.
                        Color oForeBackColor = Color.Gainsboro;
                        decimal data = new decimal(0);
                        if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out data))
                        {
                            decimal yrdata = new decimal(0);
                            if (decimal.TryParse(view_main.Rows[e.RowIndex].Cells[MyKeys.Contract_quote_yesterdayreckon].Value.ToString(), out yrdata))
                            {
                                decimal rdata = data - yrdata;
                                if (rdata < new decimal(0))
                                {
                                    oForeBackColor = Color.Lime;
                                }
                                else if (rdata > new decimal(0))
                                {
                                    oForeBackColor = Color.FromArgb(255, 50, 50);
                                }
                                else
                                {
                                    oForeBackColor = Color.FromArgb(192, 192, 192);
                                }
                            }
                        }
                        view_main[e.ColumnIndex, e.RowIndex].Style.ForeColor = oForeBackColor;
                        view_main[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = oForeBackColor;
                    }
                    else
                    {
                        // All other data columns, such as volumes, turnover, amplitude and time,
                        // are drawn in Gainsboro.
                        e.CellStyle.ForeColor = Color.Gainsboro;
                        e.CellStyle.SelectionForeColor = Color.Gainsboro;
                    }
                }
                else
                {
                    //设置表头
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_symbolname))
                    {
                        // Header alignment is forced at paint time, the name header left and every
                        // other header right, overriding the MiddleCenter header style set in the
                        // designer.
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                    else
                    {
                        e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 选择单元格背景色修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //去处基本border
            e.PaintParts &= ~(DataGridViewPaintParts.Border);
            // Border painting is removed for every row; a selected row gets instead a single line
            // two pixels above its bottom edge, in the same colour as the name text.
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                Rectangle rowBounds = e.RowBounds;
                Rectangle gradientBounds = new Rectangle(rowBounds.Left, e.RowBounds.Top,
                    view_main.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - view_main.HorizontalScrollingOffset + 1, e.RowBounds.Height);

                // The line length is the total width of visible columns minus the horizontal
                // scroll offset, so it ends at the right edge of the last column as currently
                // scrolled; e.g. 900 px of columns scrolled by 200 px gives a 700 px line.
                int wide = view_main.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - view_main.HorizontalScrollingOffset;
                Graphics g = e.Graphics;
                g.DrawLine(new Pen(Color.FromArgb(240, 248, 138)), new Point(e.RowBounds.Left, e.RowBounds.Top + e.RowBounds.Height - 2),
                 new Point(e.RowBounds.Left + wide, e.RowBounds.Top + e.RowBounds.Height - 2));

                using (Brush gradientBrush = new LinearGradientBrush(gradientBounds, e.InheritedRowStyle.BackColor, Color.FromArgb(240, 248, 138),
                  LinearGradientMode.Vertical))
                {
                }
            }
        }
        /// <summary>
        /// 右键菜单响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Items are told apart by the Name strings assigned in the designer, so renaming a
                // menu item stops its handling here.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    //刷新商品
                    RefreshContractData();
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_open_buy"))
                {
                    //即时市价买入开仓
                    if (view_main.SelectedRows.Count > 0)
                    {
                        // Open buy and open sell go through ShowOpenOrderDialog, which takes the
                        // row from the first selected cell.
                        ShowOpenOrderDialog(enBuyOrSellType.Buy);
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_open_sell"))
                {
                    //即时市价卖出开仓
                    if (view_main.SelectedRows.Count > 0)
                    {
                        ShowOpenOrderDialog(enBuyOrSellType.Sell);
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_close_buy"))
                {
                    //即时市价买入平仓
                    if (view_main.SelectedRows.Count > 0)
                    {
                        // The close items build their OrderSubmitInfo here from the first selected
                        // row's hidden id, using 1 for buy and 2 for sell, and open
                        // CloseOrder_EditForm modally; if the id does not parse, nothing opens.
                        long cid = -1;
                        if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out cid))
                        {
                            OrderSubmitInfo info = new OrderSubmitInfo();
                            info.m_lContractId = cid;
                            info.m_iBuyOrSellType = 1; //买
                            CloseOrder_EditForm dialog = new CloseOrder_EditForm();
                            dialog.m_oOrderSubmitInfo = info;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_sj_close_sell"))
                {
                    //即时市价卖出平仓
                    if (view_main.SelectedRows.Count > 0)
                    {
                        long cid = -1;
                        if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out cid))
                        {
                            OrderSubmitInfo info = new OrderSubmitInfo();
                            info.m_lContractId = cid;
                            info.m_iBuyOrSellType = 2; //卖
                            CloseOrder_EditForm dialog = new CloseOrder_EditForm();
                            dialog.m_oOrderSubmitInfo = info;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                else if (e.ClickedItem.Name.Equals("menuitem_chart"))
                {
                    //调用图表
                    if (view_main.SelectedRows.Count > 0)
                    {
                        long cid = -1;
                        if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out cid))
                        {
                            // The chart item broadcasts the selected contract's ContractInfo with
                            // MessageType_ChartContractList in the stock chart direction;
                            // menu_view_Opening shows this item only when g_bIsShowChart is set.
                            ContractInfo info = GlobalInfo.g_oContractList.GetLock(cid);
                            if (info != null)
                            {
                                //广播消息
                                HSMessageStruct msg = new HSMessageStruct();
                                msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_ChartContractList, MyConst.MessageDirection_SendToStockchart);
                                msg.Content = info;
                                // Broadcast is used rather than Notify, and no Receiver is set on
                                // this message.
                                this.m_oMessageClient.Broadcast(msg.oMessageDocument);
                            }
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 鼠标左右键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The grid cursor is reset to Arrow on every press, whichever button.
                view_main.Cursor = Cursors.Arrow;
                if (e.Button == MouseButtons.Right)
                {
                    // The context menu is attached or detached on each right press, before it
                    // would open: hits on column or corner headers, and the state where quotes are
                    // not accepted, get no menu, so order and chart items cannot be used during a
                    // rebuild or pending refresh.
                    DataGridView.HitTestInfo h = view_main.HitTest(e.X, e.Y);
                    if (h.Type == DataGridViewHitTestType.ColumnHeader || h.Type == DataGridViewHitTestType.TopLeftHeader || !m_bIsAcceptQuote)
                    {
                        view_main.ContextMenuStrip = null;
                    }
                    else
                    {
                        view_main.ContextMenuStrip = menu_view;
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 当前选择的买卖列属性
        /// </summary>
        private enBuyOrSellType m_enCurSelBSColumn = enBuyOrSellType.Sell;
        /// <summary>
        /// 合约cid，用于判断选择的合约是否一致，如果一致再图表中不进行切换，原图表不删除，提高用户体验。
        /// </summary>
        private long m_lSelContract = -1;
        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //CellMouseDown这个事件先于运行的，放在这里运行可以改变选择的单位格
                    if (e.RowIndex >= 0)
                    {
                        // Right-clicking an unselected row moves the selection to it, so menu
                        // actions that read SelectedRows or SelectedCells act on the row under the
                        // pointer; right-clicking an already selected row keeps the selection.
                        if (!view_main.Rows[e.RowIndex].Selected)
                        {
                            view_main.ClearSelection();
                            view_main.Rows[e.RowIndex].Selected = true;
                        }

                        if (view_main.SelectedRows.Count == 1)
                        {
                            // Setting CurrentCell only when exactly one row is selected keeps the
                            // current cell on the clicked row.
                            view_main.CurrentCell = view_main.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        }
                    }
                }
                //图表合约切换
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // A press with any button on a data cell switches the chart: the contract id
                    // is read from the clicked row, and a message goes out only when it differs
                    // from m_lSelContract, so repeated clicks on the same row send nothing.
                    long cid = -1;
                    if (long.TryParse(this.view_main[MyKeys.Contract_id, e.RowIndex].Value.ToString(), out cid))
                    {
                        if (m_lSelContract != cid)
                        {
                            ContractInfo info = GlobalInfo.g_oContractList.GetLock(cid);
                            if (info != null)
                            {
                                //广播消息
                                HSMessageStruct msg = new HSMessageStruct();
                                // This sign uses the literal 21 as the message type with the stock
                                // chart direction, whereas the menu and double-click paths use
                                // MessageType_ChartContractList.
                                msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 21, MyConst.MessageDirection_SendToStockchart);
                                msg.Content = info;
                                this.m_oMessageClient.Broadcast(msg.oMessageDocument);
                            }
                            // m_lSelContract is updated even when the contract is missing from the
                            // global list, so that id is not tried again until another row is
                            // clicked.
                            m_lSelContract = cid;
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on data rows past column index 0 count. A click on the buy price
            // opens a sell order and a click on the sell price opens a buy order; the dialog takes
            // its row from the current selection, not from these event arguments.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0 && e.Button == MouseButtons.Left)
            {
                //单击买一卖一弹出下单框
                if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice))
                {
                    ShowOpenOrderDialog(enBuyOrSellType.Sell);
                }
                else if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice))
                {
                    ShowOpenOrderDialog(enBuyOrSellType.Buy);
                }
            }
        }
        /// <summary>
        /// 鼠标左键双击实践
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex > 0)
                {
                    // Without the chart, a double click on any data cell past column 0 opens a
                    // sell order dialog for the selected row, whatever the column.
                    if (!GlobalInfo.g_bIsShowChart)
                    {
                        //双击买一卖一弹出下单框
                        ShowOpenOrderDialog(enBuyOrSellType.Sell);
                    }
                    else
                    {
                        //双击买一卖一不呼出图表
                        if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice)
                            || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice))
                            return;

                        // With the chart shown, double clicks on the buy or sell price columns are
                        // ignored here, and any other column broadcasts the selected contract with
                        // MessageType_ChartContractList.
                        if (view_main.SelectedRows.Count > 0)
                        {
                            long cid = -1;
                            if (long.TryParse(view_main.SelectedRows[0].Cells[MyKeys.Contract_id].Value.ToString(), out cid))
                            {
                                ContractInfo info = GlobalInfo.g_oContractList.GetLock(cid);
                                if (info != null)
                                {
                                    //广播消息
                                    HSMessageStruct msg = new HSMessageStruct();
                                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, MyConst.MessageType_ChartContractList, MyConst.MessageDirection_SendToStockchart);
                                    msg.Content = info;
                                    this.m_oMessageClient.Broadcast(msg.oMessageDocument);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 显示委托界面
        /// </summary>
        private void ShowOpenOrderDialog(enBuyOrSellType bstype)
        {
            try
            {
                //确定获取右键表格内容是正确的
                if (view_main.SelectedCells.Count > 0)
                {
                    // The row comes from the first selected cell, so callers rely on the selection
                    // already being on the intended row; with MultiSelect off and full-row
                    // selection at most one row is selected.
                    int rowIndex = view_main.SelectedCells[0].RowIndex;

                    if (rowIndex >= 0)
                    {
                        long cid = -1;
                        if (long.TryParse(view_main[MyKeys.Contract_id, rowIndex].Value.ToString(), out cid))
                        {
                            OrderSubmitInfo info = new OrderSubmitInfo();
                            info.m_lContractId = cid;
                            // The enum value is cast to int for m_iBuyOrSellType, the same field
                            // the close paths fill with 1 or 2.
                            info.m_iBuyOrSellType = (int)bstype;
                            Order_EditForm dialog = new Order_EditForm();
                            dialog.m_oOrderSubmitInfo = info;

                            // ShowDialog is modal, so this form waits until the order dialog
                            // closes.
                            dialog.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 更换鼠标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Sets the form's cursor, not the grid's: it resets to Default on every move and
                // becomes Hand over buy and sell price cells, the columns where a single click
                // opens an order.
                this.Cursor = Cursors.Default;
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_sellprice)
                        || view_main.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_quote_buyprice))
                    {
                        this.Cursor = Cursors.Hand;
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);;
            }
        }
        /// <summary>
        /// 标准的语言参数
        /// </summary>
        public void SetLanguage()
        {
        }
        /// <summary>
        /// 界面美化样式
        /// </summary>
        public void SetFormStyle()
        {
            //美化界面:,AllPaintingInWmPaint是禁止重画,防止让Windows操作系统重画背景; DoubleBuffer双缓冲,可以防止图片闪烁和减少绘画时间; UserPaint自定义控件绘画,禁止Windows操作系统绘画
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            //提出DataGridView绘画区抖动
            view_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_quote");

            // The grid style is applied after the designer settings, so its header sizing and
            // border choices replace those from InitializeComponent.
            SetGridViewStytle();

        }
        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridViewStytle()
        {
            // Rows use the account's default grid font one size unit larger and bold; header
            // height becomes fixed and cell and row header borders are removed, replacing the
            // designer's AutoSize and RaisedHorizontal settings.
            Font f = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            view_main.RowsDefaultCellStyle.Font = new Font(f.FontFamily, f.Size + 1f, FontStyle.Bold);
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.None;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">消息</param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The annex must be an HSMessageStruct, otherwise the cast throws and is logged.
                // Grid work is deferred to the UI thread with BeginInvoke; a message that arrives
                // while the window handle does not exist is dropped.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse dele = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                    this.BeginInvoke(dele, new object[] { msg });
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }

        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Dispatches on MsgId: quote and bidding messages patch one row, while
                // time-monitor, order and market-init responses, plus refresh-contract notifies,
                // rebuild the whole table; other ids are ignored.
                switch (msg.MsgId)
                {
                    case MyConst.MessageType_MarketQuoteResponse:
                        {
                            // A quote that arrives while updates are blocked is discarded, not
                            // queued, so prices only catch up on the next quote or rebuild.
                            if (msg.MsgType != enHSMessageType.TypeResponse || !m_bIsAcceptQuote)
                                break;
                            // as yields null for any other content type, so a mismatched payload
                            // is skipped; a Copy() of the content is what reaches UpdateViewData.
                            Quote oData = msg.Content as Quote;
                            if (oData != null)
                            {
                                UpdateViewData(oData.Copy());
                            }
                        }
                        break;
                    case MyConst.MessageType_MarketQuoteBiddingResponse:
                        {
                            if (msg.MsgType != enHSMessageType.TypeResponse || !m_bIsAcceptQuote)
                                break;
                            QuotePV oData = msg.Content as QuotePV;
                            if (oData != null)
                            {
                                UpdateViewData(oData.Copy());
                            }
                        }
                        break;
                    case MyConst.MessageType_TimeMonitor:
                        {
                            if (msg.MsgType == enHSMessageType.TypeResponse)
                            {
                                // Every time-monitor response triggers a full rebuild, which
                                // resets every flag to "0" and with it every trend icon to equal.
                                InitViewData();
                            }
                        }
                        break;
                    case MyConst.MessageType_SubmitOrder:
                        {
                            if (msg.MsgType == enHSMessageType.TypeResponse)
                            {
                                InitViewData();
                            }
                        }
                        break;
                    case MyConst.MessageType_MarketInit:
                        {
                            if (msg.MsgType == enHSMessageType.TypeResponse)
                            {
                                InitViewData();
                            }
                        }
                        break;
                    case MyConst.MessageType_RefreshContract:
                        {
                            // RefreshContract is the only case that reacts to TypeNotify instead
                            // of TypeResponse.
                            if (msg.MsgType == enHSMessageType.TypeNotify)
                            {
                                InitViewData();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 在列头上加载图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_main_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws the layout icon at (10, 3) over the already painted grid, near its
                // top-left corner; nothing is drawn while the global icon is null.
                if (GlobalInfo.g_iconGridViewLayOut != null)
                {
                    e.Graphics.DrawIcon(GlobalInfo.g_iconGridViewLayOut, 10, 3);
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        private void view_main_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            //显示字段排序
            try
            {
                // Rebuilds the saved order from scratch on every display index change, writing
                // visible columns only as name:index pairs joined by |, e.g. columns A at 0 and B
                // at 3 give "A:0|B:3". Hidden columns are left out, so DisplayViewColumnIndex
                // leaves their positions as they are.
                string odata = string.Empty;

                //视图显示
                foreach (DataGridViewColumn item in view_main.Columns)
                {
                    if (item.Visible)
                    {
                        odata += item.Name + ":";
                        odata += item.DisplayIndex;
                        odata += "|";
                    }
                }

                // TrimEnd drops the trailing separator left by the loop; with no visible columns
                // the result is empty.
                odata = odata.TrimEnd(new char[] { '|' });

                // Stored on GlobalInfo.CustomInfo; DisplayViewColumnIndex reads the same field
                // when InitView runs.
                GlobalInfo.CustomInfo.m_szQuoteViewOrder = odata;
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 显示字段排序
        /// </summary>
        /// <param name="callback">参数</param>
        private void DisplayViewColumnIndex(EventHandler callback)
        {
            try
            {
                //视图显示排序
                Dictionary<string, int> dic = GlobalInfo.CustomInfo.GetViewOrder(GlobalInfo.CustomInfo.m_szQuoteViewOrder);

                // Columns whose names appear in the parsed dictionary get their saved
                // DisplayIndex, others keep theirs. Each assignment raises
                // ColumnDisplayIndexChanged, which rewrites m_szQuoteViewOrder from the grid
                // mid-loop; dic was read before the loop, so the complete saved order is still
                // applied.
                for (int i = 0; i < view_main.Columns.Count; i++)
                {
                    if (dic.ContainsKey(view_main.Columns[i].Name))
                    {
                        // Assigning a DisplayIndex shifts other columns to make room, so a later
                        // assignment can move an earlier one; the result depends on the order in
                        // which this loop visits the columns.
                        view_main.Columns[i].DisplayIndex = dic[view_main.Columns[i].Name];
                    }
                }

                if (callback != null)
                {
                    // The callback receives a fresh object as sender and empty EventArgs;
                    // InitView's callback uses neither.
                    callback.Invoke(new object(), new EventArgs());
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        /// <summary>
        /// 在快捷菜单打开时，根据是否能调用图表来进行菜单的相应项隐藏（主要是用在报价界面只能调用）
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">取消信息</param>
        private void menu_view_Opening(object sender, CancelEventArgs e)
        {
            // Runs each time the context menu opens, so a change to g_bIsShowChart takes effect at
            // the next open; the separator above the chart item is shown and hidden together with
            // it.
            if (GlobalInfo.g_bIsShowChart)
            {
                menuitem_sp.Visible = true;
                menuitem_chart.Visible = true;
            }
            else
            {
                menuitem_sp.Visible = false;
                menuitem_chart.Visible = false;
            }
        }

    }
}

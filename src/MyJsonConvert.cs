/*
 * Converts between the HSMessageStruct messages used by the UI and the server's head/body JSON
 * packets. TransUiToJson builds the head from the message id, the logged-in session and the
 * sequence number, and serializes Content as the body. TransJsonToUi parses a response and
 * replaces msg.Content with a type chosen by MsgId. That type is a fund or market-status object, a
 * typed chart list, a DataSet of tables, a notice dictionary with a page object, or MyJson's
 * generic dictionary/table form. Both methods log failures through Program.g_HSLog and report them
 * by return value instead of throwing. One shared instance holding no fields serves every caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HolyskyChart;
using HolyskyComm.library;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemberClient
{
    /// <summary>
    /// 界面消息与服务端报文的互相转换
    /// 请求:{"head":{"pi":消息号,"si":会话号,"sq":序号},"body":请求内容}
    /// 应答:{"head":{"pi","si","sq","rid","rmsg"},"body":...},body 按消息号转为各界面读取的类型
    /// </summary>
    public class MyJsonConvert
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static readonly MyJsonConvert m_oInstance = new MyJsonConvert();

        /// <summary>
        /// 取得实例(各线程共用,无状态)
        /// </summary>
        public static MyJsonConvert Instance()
        {
            return m_oInstance;
        }

        #region 请求

        /// <summary>
        /// 请求转为报文;失败时返回空串
        /// </summary>
        /// <param name="msg">请求消息(Sign 给出消息号与序号,Content 为请求内容)</param>
        public string TransUiToJson(HSMessageStruct msg)
        {
            try
            {
                JObject head = new JObject();
                head["pi"] = msg.MsgId;
                // A null session is sent as an empty string, so the head always carries si.
                head["si"] = GlobalInfo.g_oLoginInfo.m_szSession ?? string.Empty;
                head["sq"] = msg.MsgQuantity;

                JObject packet = new JObject();
                packet[MyKeys.DataPacket_head] = head;
                // A request with no content gets an empty object as its body, never null; any
                // other content is serialized by Json.NET's defaults.
                packet[MyKeys.DataPacket_body] = msg.Content == null ? new JObject() : JToken.FromObject(msg.Content);
                return packet.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                // An empty string tells the caller that the request could not be built.
                return string.Empty;
            }
        }

        #endregion 请求

        #region 应答

        /// <summary>
        /// 成功应答的报文(msg.Content)转为界面读取的内容;失败时返回 false
        /// </summary>
        /// <param name="msg">应答消息</param>
        public bool TransJsonToUi(HSMessageStruct msg)
        {
            try
            {
                // Content must hold the raw packet text here. Each case assigns only after its
                // conversion succeeds, so when false is returned, Content still holds the original
                // text.
                MyJson oJson = new MyJson(msg.Content == null ? null : msg.Content.ToString());
                if (oJson.Content == null)
                {
                    return false;
                }
                JToken body = oJson.SelectToken(MyKeys.DataPacket_body);
                // An explicit JSON null body is treated as a missing one, so each case's empty
                // default applies.
                if (body != null && body.Type == JTokenType.Null)
                {
                    body = null;
                }
                switch (msg.MsgId)
                {
                    case 11009://资金
                        msg.Content = ToTraderFundInfo(body as JObject);
                        break;
                    case 11013://市场状态
                        msg.Content = ToMarketStatusInfo(body as JObject);
                        break;
                    case 11012://开盘/昨收/昨结价
                    case 10113://逐笔历史
                        // A missing body gives an empty list, so chart code can iterate without
                        // checking for null.
                        msg.Content = body == null ? new List<Quote>() : body.ToObject<List<Quote>>();
                        break;
                    case 10112://K线
                        msg.Content = body == null ? new List<KQuote>() : body.ToObject<List<KQuote>>();
                        break;
                    case 10120://分时:K线与交易时段
                        {
                            MyDictionary<string, object> dic = new MyDictionary<string, object>();
                            JToken kqn = body == null ? null : body[MyKeys.DataPacket_body_kqn];
                            JToken ctt = body == null ? null : body[MyKeys.DataPacket_body_ctt];
                            // The K-line part and the trading-session part each default to an
                            // empty list on their own.
                            dic[MyKeys.DataPacket_body_kqn] = kqn == null ? new List<KQuote>() : kqn.ToObject<List<KQuote>>();
                            dic[MyKeys.DataPacket_body_ctt] = ctt == null ? new List<TimeChart>() : ctt.ToObject<List<TimeChart>>();
                            msg.Content = dic;
                        }
                        break;
                    case 10114://报价深度
                        msg.Content = body == null ? new List<QuotePV>() : body.ToObject<List<QuotePV>>();
                        break;
                    case 12201://下单:资金与委托
                    case 12204://撤单:资金与委托
                    case 11024://汇总报表
                        // Each array property becomes a table named after its key. Properties that
                        // are not arrays are dropped, and a missing body gives an empty DataSet.
                        msg.Content = ToDataSet(body as JObject);
                        break;
                    case 11025://当前公告
                    case 11026://过期公告
                        {
                            MyDictionary<string, object> dic = MyJson.ToDictionary(body as JObject) ?? new MyDictionary<string, object>();
                            JObject page = body == null ? null : body[MyKeys.DataPacket_body_page] as JObject;
                            if (page != null)
                            {
                                // Only the page entry is replaced with a typed MyPage; the other
                                // keys keep the generic form, with arrays as tables.
                                dic[MyKeys.DataPacket_body_page] = page.ToObject<MyPage>();
                            }
                            msg.Content = dic;
                        }
                        break;
                    default:
                        // With no body, Content becomes null while the call still returns true.
                        msg.Content = MyJson.ToValue(body, MyKeys.DataPacket_body);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// 对象的各数组转为同名表格
        /// </summary>
        private DataSet ToDataSet(JObject body)
        {
            DataSet ds = new DataSet();
            if (body != null)
            {
                foreach (JProperty prop in body.Properties())
                {
                    DataTable dt = MyJson.ToTable(prop.Value as JArray, prop.Name);
                    if (dt != null)
                    {
                        ds.Tables.Add(dt);
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// 资金应答转为资金信息
        /// </summary>
        private TraderFundInfo ToTraderFundInfo(JObject body)
        {
            if (body == null)
            {
                // A missing body makes Content null while TransJsonToUi still reports success.
                return null;
            }
            MyDictionary<string, object> dic = MyJson.ToDictionary(body);
            TraderFundInfo info = new TraderFundInfo();
            // The user id comes from the logged-in trader, not from the response.
            info.m_lUid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid;
            // Values come from MyJson.ToDictionary, where numbers arrive as decimal or as an
            // integer type, and GetTypeData converts them to each field's type.
            info.m_lDid = dic.GetTypeData<long>(MyKeys.TraderFunds_did);
            info.m_dbFreeMargin = dic.GetTypeData<decimal>(MyKeys.TraderFunds_fmg);
            info.m_dbUsedMargin = dic.GetTypeData<decimal>(MyKeys.TraderFunds_umg);
            info.m_dbFreezeMargin = dic.GetTypeData<decimal>(MyKeys.TraderFunds_fzmg);
            info.m_dbCharge = dic.GetTypeData<decimal>(MyKeys.TraderFunds_charge);
            info.m_dbFreezeCharge = dic.GetTypeData<decimal>(MyKeys.TraderFunds_freezecharge);
            info.m_dbClosePL = dic.GetTypeData<decimal>(MyKeys.TraderFunds_closepl);
            info.m_dbYesBalance = dic.GetTypeData<decimal>(MyKeys.TraderFunds_yesbalance);
            info.m_dbMoneyInTotal = dic.GetTypeData<decimal>(MyKeys.TraderFunds_amountin);
            info.m_dbMoneyOutTotal = dic.GetTypeData<decimal>(MyKeys.TraderFunds_amountout);
            info.m_dbYestodayFreeMargin = dic.GetTypeData<decimal>(MyKeys.TraderFunds_yestodayfreemargin);
            info.m_dbDeferred = dic.GetTypeData<decimal>(MyKeys.TraderFunds_deferred);
            info.m_dbCredit = dic.GetTypeData<decimal>(MyKeys.TraderFunds_credit);
            info.m_dbMnrnfd = dic.GetTypeData<decimal>(MyKeys.TraderFunds_mnrnfd);
            info.m_dbAtlock = dic.GetTypeData<decimal>(MyKeys.TraderFunds_atlock);
            info.m_iStatus = dic.GetTypeData<int>(MyKeys.TraderFunds_status);
            info.m_dbRiskStep_1 = dic.GetTypeData<decimal>(MyKeys.TraderFunds_riskstep_1);
            info.m_dbRiskStep_2 = dic.GetTypeData<decimal>(MyKeys.TraderFunds_riskstep_2);
            return info;
        }

        /// <summary>
        /// 市场状态应答转为市场状态信息
        /// </summary>
        private MarketStatusInfo ToMarketStatusInfo(JObject body)
        {
            if (body == null)
            {
                return null;
            }
            MyDictionary<string, object> dic = MyJson.ToDictionary(body);
            MarketStatusInfo info = new MarketStatusInfo();
            info.m_iStatus = dic.GetTypeData<int>(MyKeys.MarketStatus_status);
            // A null trade date is stored as an empty string, so readers never see null.
            info.m_szTradeDate = dic.GetTypeData<string>(MyKeys.MarketStatus_tradedate) ?? string.Empty;
            return info;
        }

        #endregion 应答
    }
}

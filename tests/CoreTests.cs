using System.Collections.Generic;
using System.Data;
using HolyskyComm.library;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// The program's core as BizCommCenter, SocketConnect and the screens use it: the Sign of a
    /// request, the request packet, and the reply/push packets turned into what the screens read.
    /// </summary>
    public class CoreTests
    {
        private static HSMessageStruct Reply(int id, string json)
        {
            // As BizCommCenter queues a successful reply: type eDealComplete, raw text as Content.
            return new HSMessageStruct
            {
                Sign = string.Format(GlobalInfo.g_MsgFormat, id, (int)enRequestStatus.eDealComplete, GlobalInfo.g_iMsgQuantity),
                Content = json
            };
        }

        // Every id a screen posts to BizCommCenter must come out of its Sign as a request in
        // 10001..19999, or BizCommCenter answers locally without asking the server.
        [Theory]
        [InlineData((int)enMessageType_B2C.Trade_Order)]
        [InlineData((int)EnumMsgID.MsgTraderFunds_Get)]
        [InlineData((int)MsgNo.MsgNo_MdQry_ContractLastPrice)]
        [InlineData((int)MsgNo.MsgNo_GetTraderStatus)]
        [InlineData((int)MsgNo.MsgNo_BulletinInfo_Req)]
        [InlineData((int)MsgNo.MsgNo_BfGetCommodityInfo)]
        [InlineData((int)enGID.funding)]
        [InlineData((int)enHSOperateType.enTraderServer)]
        [InlineData((int)enTradeMessageType.TT_GetFundsFlowList)]
        [InlineData((int)HSMessageConstant.Cmd_TradeMember_GetMyCloseOrder)]
        [InlineData((int)HolyskyComm.enumProtocol.enum_S2C_Service_CheckUser)]
        [InlineData((int)HolyskyComm.enumProtocol.enum_S2C_LimitOrder)]
        [InlineData((int)HolyskyComm.enumProtocol.enum_S2C_WareHouse)]
        public void Screen_request_sign_is_a_trade_request(int id)
        {
            HSMessageStruct msg = new HSMessageStruct();
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, id, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);

            Assert.Equal(enHSMessageType.Request, msg.MsgType);
            Assert.InRange(msg.MsgId, 10001, 19999);
        }

        // The order request goes out as {head:{pi,si,sq},body}: the server answers by pi and the
        // reply is matched back by sq.
        [Fact]
        public void TransUiToJson_carries_id_sequence_session_and_body()
        {
            GlobalInfo.g_oLoginInfo.m_szSession = "S-1";
            int quantity = GlobalInfo.g_iMsgQuantity;
            HSMessageStruct msg = new HSMessageStruct
            {
                Sign = string.Format(GlobalInfo.g_MsgFormat, (int)enMessageType_B2C.Trade_Order, (int)enTopicType.Async_Request, quantity),
                Content = new Dictionary<string, object> { { MyKeys.CommitOrder_contractid, 7L }, { MyKeys.CommitOrder_orderprice, 10.5m } }
            };

            JObject packet = JObject.Parse(MyJsonConvert.Instance().TransUiToJson(msg));

            Assert.Equal(12201, (int)packet["head"]["pi"]);
            Assert.Equal(quantity, (int)packet["head"]["sq"]);
            Assert.Equal("S-1", (string)packet["head"]["si"]);
            Assert.Equal(7L, (long)packet["body"][MyKeys.CommitOrder_contractid]);
            Assert.Equal(10.5m, (decimal)packet["body"][MyKeys.CommitOrder_orderprice]);
        }

        // Table replies become the DataTable the grids and MyCache read; the order reply becomes
        // the DataSet whose funds/limitorder tables BizCommCenter re-broadcasts.
        [Fact]
        public void TransJsonToUi_gives_tables_and_the_order_dataset()
        {
            HSMessageStruct hold = Reply(11006, "{\"head\":{\"pi\":11006,\"rid\":0},\"body\":[{\"holdordernumber\":\"H1\",\"qty\":2.50,\"bsflag\":1}]}");
            HSMessageStruct order = Reply(12201, "{\"head\":{\"pi\":12201,\"rid\":0},\"body\":{\"funds\":[{\"did\":1001,\"fmg\":900.5}],\"limitorder\":[]}}");

            Assert.True(MyJsonConvert.Instance().TransJsonToUi(hold));
            Assert.True(MyJsonConvert.Instance().TransJsonToUi(order));

            DataTable dt = (DataTable)hold.Content;
            Assert.Equal("H1", dt.Rows[0][MyKeys.HoldOrder_holdordernumber]);
            Assert.Equal("2.50", dt.Rows[0][MyKeys.HoldOrder_qty]);
            Assert.Single(dt.Select(string.Format("{0}='{1}'", MyKeys.HoldOrder_bsflag, 1)));

            DataSet ds = (DataSet)order.Content;
            Assert.Equal("900.5", ds.Tables[MyKeys.DataPacket_body_funds].Rows[0][MyKeys.TraderFunds_fmg]);
            Assert.Equal(0, ds.Tables[MyKeys.DataPacket_body_limitorder].Rows.Count);
        }

        // Errors: BizCommCenter reads rid/rmsg from the head (rid < 0 → ErrMsg); a reply that is not
        // JSON has no head (→ local error -2), and TransJsonToUi refuses it.
        [Fact]
        public void Error_reply_head_and_broken_reply()
        {
            MyJson error = new MyJson("{\"head\":{\"pi\":11016,\"sq\":3,\"rid\":-1001,\"rmsg\":\"查询时间超出范围\"},\"body\":null}");
            Head_resp head = JsonConvert.DeserializeObject<Head_resp>(error.GetDirValueByKey(error.Content, MyKeys.DataPacket_head));
            Assert.Equal(-1001, head.rid);
            Assert.Equal("查询时间超出范围", head.rmsg);

            MyJson broken = new MyJson("<html>502</html>");
            Assert.Null(JsonConvert.DeserializeObject<Head_resp>(broken.GetDirValueByKey(broken.Content, MyKeys.DataPacket_head)));
            Assert.False(MyJsonConvert.Instance().TransJsonToUi(Reply(11016, "<html>502</html>")));
        }

        // Quote push (pi 1): SocketConnect takes the body as the raw quote string for TransQuote.
        [Fact]
        public void Quote_push_body_reaches_TransQuote_as_text()
        {
            MyJson frame = new MyJson("{\"head\":{\"pi\":1,\"rid\":0},\"body\":\"7|10.50|9.80|10.10|20240102093000|2|21.0|100|50|1;\"}");
            Head_resp head = JsonConvert.DeserializeObject<Head_resp>(frame.GetDirValueByKey(frame.Content, MyKeys.DataPacket_head));

            List<Quote> quotes = new TransQuote(frame.GetDirValueByKey(frame.Content, MyKeys.DataPacket_body)).TransToQuoteList();

            Assert.Equal(1, head.pi);
            Assert.Single(quotes);
            Assert.Equal(7, quotes[0].id);
            Assert.Equal(10.10m, quotes[0].n);
        }

        // Paged bulletins: the screen needs both the rows and the page info (MyPage).
        [Fact]
        public void Bulletin_reply_gives_rows_and_page()
        {
            HSMessageStruct msg = Reply(11025, "{\"head\":{\"pi\":11025,\"rid\":0},\"body\":{\"bulletinInfo\":[{\"id\":5,\"title\":\"T\"}],\"page\":{\"page\":0,\"pecount\":50,\"tlcount\":1}}}");

            Assert.True(MyJsonConvert.Instance().TransJsonToUi(msg));

            Dictionary<string, object> dic = (Dictionary<string, object>)msg.Content;
            Assert.Equal("5", ((DataTable)dic[MyKeys.DataPacket_body_bulletinInfo]).Rows[0][MyKeys.Bulletin_Info_id]);
            Assert.Equal(1, ((MyPage)dic[MyKeys.DataPacket_body_page]).tlcount);
        }
    }
}

/*
 * Copies decoded server messages into the application-wide state in GlobalInfo and keeps a per-day
 * XML log of notices. SaveToCache switches on the message id and casts msg.Content to the type
 * each case expects. It then updates login details, rebuilds or amends the contract list, stores
 * quotes, replaces cached tables, or formats a notice and hands it to SaveNoticeMsgToXml. The
 * contract message has to be handled before the account-configuration and price messages, since
 * those look contracts up by id in the list it fills. Exceptions inside SaveToCache are logged and
 * swallowed, so a bad row stops processing of the rest of that message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using System.IO;
namespace MemberClient
{
    class MyCache
    {
        /// <summary>
        /// Returns a new instance each time; the class keeps no state of its own, and everything it
        /// writes lives in GlobalInfo.
        /// </summary>
        public static MyCache Instance()
        {
            return new MyCache();
        }

        /// <summary>
        /// Message ids with no matching case are ignored. Some cases return early when Content is
        /// not of the expected type, which acts like break since nothing follows the switch.
        /// </summary>
        public void SaveToCache(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case (int)enumProtocol.enum_S2C_Service_CheckUser:
                        // The login time is stamped before Content is checked, so it changes even
                        // when the content is missing or of another type.
                        GlobalInfo.g_oLoginInfo.m_dtLoginTime = DateTime.Now;
                        MyDictionary<string, object> member_info = msg.Content as MyDictionary<string, object>;
                        // Every key is optional: an absent key leaves the previous value in place.
                        // Where a value is parsed with TryParse, a present but unparsable value
                        // sets the field to 0, because TryParse writes 0 to its out argument on
                        // failure. A null value under any key but LoginInfo_Tel throws at
                        // ToString, and the outer catch then skips all later keys.
                        if (member_info != null)
                        {
                            object ps_sessionid = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_sessionid, out ps_sessionid))
                                GlobalInfo.g_oLoginInfo.m_szSession = ps_sessionid.ToString();
                            object uid = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_uid, out uid))
                               long.TryParse(uid.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid);
                            object ps_clientticket = null;
                            // The ticket is decrypted with a key built by StringToHexbyte from the
                            // stored client password, so that password must already be set in
                            // m_oTraderInfo when this message is handled. Only the text before the
                            // first '|' is kept, or all of it if there is no '|'.
                            if (member_info.TryGetValue(MyKeys.LoginInfo_clientticket, out ps_clientticket))
                            {
                                string temp = ps_clientticket.ToString();
                                temp = HSAESCrypto.Instance().DecryptAsString(temp, HSMD5.Instance().StringToHexbyte(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord));
                                string[] szTemp = temp.Split(new char[]{'|'});
                                if (szTemp.Length > 0)
                                    GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientTicket = szTemp[0];
                            }
                            object ig_EncryptionType = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_EncryptionType, out ig_EncryptionType))
                                int.TryParse(ig_EncryptionType.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iEncryptionType);
                            object ps_serverticket = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_serverticket, out ps_serverticket))
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szServerTicket = ps_serverticket.ToString();
                            object did = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_did, out did))
                                long.TryParse(did.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                            object ps_name = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_name, out ps_name))
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName = ps_name.ToString();
                            object is_updateflag = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_UpdateFlag, out is_updateflag))
                                int.TryParse(is_updateflag.ToString(), out GlobalInfo.g_oLoginInfo.m_iUpdateFlag);
                            object ps_updateurl = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_UpdateUrl, out ps_updateurl))
                                GlobalInfo.g_oLoginInfo.m_szUpdateUrl = ps_updateurl.ToString();
                            object ps_preLoginTime = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_PreLoginTime, out ps_preLoginTime))
                                GlobalInfo.g_oLoginInfo.m_szPreLoginTime = ps_preLoginTime.ToString();
                            object ps_preLoginIp = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_PreLoginIp, out ps_preLoginIp))
                                GlobalInfo.g_oLoginInfo.m_szPreLoginIp = ps_preLoginIp.ToString();
                            object is_IsFocusModifyPassWord = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_IsFocusModifyPassWord, out is_IsFocusModifyPassWord))
                                int.TryParse(is_IsFocusModifyPassWord.ToString(), out GlobalInfo.g_oLoginInfo.m_iIsFocusModifyPassWord);
                            object ps_Tel = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_Tel, out ps_Tel) && ps_Tel != null)
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_Telephone = ps_Tel.ToString();
                            object is_drctid = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_drctid, out is_drctid))
                                int.TryParse(is_drctid.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType);
                            object ps_drcode = null;
                            if (member_info.TryGetValue(MyKeys.LoginInfo_drcode, out ps_drcode))
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szDlealerCode = ps_drcode.ToString();
                        }
                        break;
                    case (int)enumProtocol.enum_S2C_Contract:
                        DataTable dtContract = msg.Content as DataTable;
                        // A null or empty table leaves the existing list untouched; a non-empty
                        // one replaces it entirely, since the list is cleared first and each row
                        // is added as a new ContractInfo.
                        if(dtContract != null && dtContract.Rows.Count > 0)
                        {
                            GlobalInfo.g_oContractList.ClearLock();
                            foreach (DataRow dr in dtContract.Rows)
                            {                               
                                ContractInfo contract = new ContractInfo();
                                Int64.TryParse(dr[MyKeys.Contract_id].ToString(), out contract.m_lId);
                                contract.m_szSymbol = dr[MyKeys.Contract_symbol].ToString();
                                contract.m_szName = dr[MyKeys.Contract_symbolname].ToString();
                                Int32.TryParse(dr[MyKeys.Contract_scale].ToString(), out contract.m_iScale);
                                Int32.TryParse(dr[MyKeys.Contract_agreeunit].ToString(), out contract.m_iAgreeUnit);
                                contract.m_dbStepUnit = (decimal)Convert.ToDouble(dr[MyKeys.Contract_stepunit].ToString());
                                Int32.TryParse(dr[MyKeys.Contract_tradestatus].ToString(), out contract.m_iTradeStatus);
                                Int32.TryParse(dr[MyKeys.Contract_showorder].ToString(), out contract.m_iShowOrder);
                                Int32.TryParse(dr[MyKeys.Contract_filenumber].ToString(), out contract.m_iPriceFileNumber);
                                // These three columns are read only when the table has them;
                                // otherwise the fields keep ContractInfo's defaults.
                                if(dr.Table.Columns.Contains(MyKeys.Contract_scalemul))
                                    Int32.TryParse(dr[MyKeys.Contract_scalemul].ToString(), out contract.m_iScaleMul);
                                if (dr.Table.Columns.Contains(MyKeys.Contract_category))
                                    Int32.TryParse(dr[MyKeys.Contract_category].ToString(), out contract.m_dbCategory);
                                if (dr.Table.Columns.Contains(MyKeys.Contract_guidePrice))
                                    Decimal.TryParse(dr[MyKeys.Contract_guidePrice].ToString(), out contract.m_dbGuidePrice);
                                contract.m_szQTunit = dr[MyKeys.Contract_qtunit].ToString();
                                GlobalInfo.g_oContractList.AddLock(contract);
                            }
                        }
                        break;
                    case (int)HolyskyComm.enumProtocol.enum_S2C_Order_Account_Conf:
                        DataTable dtAccConf = msg.Content as DataTable;
                        if (dtAccConf != null && dtAccConf.Rows.Count > 0)
                        {
                            // Each row amends a contract already in the list: it is fetched by id
                            // with GetLock, and its quantity, margin, charge, deferred and rights
                            // parameters are filled. It is then stored again with AddLock. The
                            // rows carry no contract fields of their own, so the contract message
                            // must have been processed first.
                            foreach (DataRow dr in dtAccConf.Rows)
                            {
                                Int64 id = -1;
                                // If the id fails to parse, id becomes 0, not the -1 it started
                                // with, since TryParse overwrites it.
                                Int64.TryParse(dr[MyKeys.Contract_id].ToString(), out id);
                                ContractInfo contract = GlobalInfo.g_oContractList.GetLock(id);
                                contract.m_cCParameterQty.m_dbMinQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_minqty].ToString());
                                contract.m_cCParameterQty.m_dbMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_maxqty].ToString());
                                contract.m_cCParameterQty.m_dbBuyMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_buymaxqty].ToString());
                                contract.m_cCParameterQty.m_dbSellMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_sellmaxqty].ToString());
                                contract.m_cCParameterQty.m_dbNetMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_netmaxqty].ToString());

                                Int32.TryParse(dr[MyKeys.Contract_margin_type].ToString(), out contract.m_cCParameterMargin.m_iMarginType);
                                contract.m_cCParameterMargin.m_dbMargin_Userd = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_userd].ToString());
                                contract.m_cCParameterMargin.m_dbMargin_Freezed = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_freezed].ToString());
                                contract.m_cCParameterMargin.m_dbMargin_Hold_1 = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_hold_1].ToString());
                                Int32.TryParse(dr[MyKeys.Contract_margin_hold_days_1].ToString(), out contract.m_cCParameterMargin.m_iMargin_Hold_Days_1);
                                contract.m_cCParameterMargin.m_dbMargin_Hold_2 = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_hold_2].ToString());
                                Int32.TryParse(dr[MyKeys.Contract_margin_hold_days_2].ToString(), out contract.m_cCParameterMargin.m_iMargin_Hold_Days_2);
                                contract.m_cCParameterMargin.m_dbMargin_Hold_3 = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_hold_3].ToString());
                                Int32.TryParse(dr[MyKeys.Contract_margin_hold_days_3].ToString(), out contract.m_cCParameterMargin.m_iMargin_Hold_Days_3);                               

                                Int32.TryParse(dr[MyKeys.Contract_charge_type].ToString(), out contract.m_cCParameterCharge.m_iChargeType);
                                contract.m_cCParameterCharge.m_dbCharge_Open = (decimal)Convert.ToDouble(dr[MyKeys.Contract_charge_open].ToString());
                                contract.m_cCParameterCharge.m_dbCharge_Close = (decimal)Convert.ToDouble(dr[MyKeys.Contract_charge_close].ToString());

                                Int32.TryParse(dr[MyKeys.Contract_deferred_type].ToString(), out contract.m_cCParameterDeferred.m_iDeferredType);
                                contract.m_cCParameterDeferred.m_dbDeferred_buy = (decimal)Convert.ToDouble(dr[MyKeys.Contract_deferred_buy].ToString());
                                contract.m_cCParameterDeferred.m_dbDeferred_sell = (decimal)Convert.ToDouble(dr[MyKeys.Contract_deferred_sell].ToString());                              

                                Int32.TryParse(dr[MyKeys.Contract_rights_show].ToString(), out contract.m_cCParameterRights.m_iRights_Show);
                                Int32.TryParse(dr[MyKeys.Contract_open_order_buy].ToString(), out contract.m_cCParameterRights.m_iOpen_Order_Buy);
                                Int32.TryParse(dr[MyKeys.Contract_open_order_sell].ToString(), out contract.m_cCParameterRights.m_iOpen_Order_Sell);
                                Int32.TryParse(dr[MyKeys.Contract_open_order_cancle].ToString(), out contract.m_cCParameterRights.m_iOpen_Order_Cancle);
                                Int32.TryParse(dr[MyKeys.Contract_close_order_buy].ToString(), out contract.m_cCParameterRights.m_iClose_Order_Buy);
                                Int32.TryParse(dr[MyKeys.Contract_close_order_sell].ToString(), out contract.m_cCParameterRights.m_iClose_Order_Sell);
                                Int32.TryParse(dr[MyKeys.Contract_close_order_cancle].ToString(), out contract.m_cCParameterRights.m_iClose_Order_Cancle);
                                GlobalInfo.g_oContractList.AddLock(contract);
                            }
                        }
                        break;
                    case (int)enumProtocol.enum_S2C_Price:
                        List<Quote> listQuote = msg.Content as List<Quote>;
                        if (listQuote != null)
                        {
                            // A quote is added only when its id is new; a later quote for the same
                            // id does not replace the stored one here.
                            foreach (Quote temp in listQuote)
                            {
                                if (!GlobalInfo.g_oQuoteList.ContainLock(temp.id))
                                    GlobalInfo.g_oQuoteList.AddLock(temp);

                                // The contract's price fields are copied from the quote's o, ycp
                                // and yrp while holding a lock on the contract list itself; ids
                                // with no contract are skipped.
                                lock (GlobalInfo.g_oContractList)
                                {
                                    var contract = GlobalInfo.g_oContractList.GetLock(temp.id);
                                    if (contract != null)
                                    {
                                        contract.m_dbTodayOpenPrice = temp.o;
                                        contract.m_dbYesClosePrice = temp.ycp;
                                        contract.m_dbYesReckonPrice = temp.yrp;
                                        GlobalInfo.g_oContractList.AddLock(contract);
                                    }
                                }
                            }
                        }
                        break;
                    case (int)enumProtocol.enum_S2C_HoldOrder:
                        DataTable dtHoldOrder = msg.Content as DataTable;
                        // The three table caches below are swapped under one shared lock on
                        // typeof(MyCache). A copy is stored so later changes to the message's
                        // table do not reach the cache, and null rather than an empty table marks
                        // that there are no rows.
                        lock (typeof(MyCache))
                        {
                            if (dtHoldOrder != null && dtHoldOrder.Rows.Count > 0)
                                GlobalInfo.g_dtHoldOrder = dtHoldOrder.Copy();
                            else
                                GlobalInfo.g_dtHoldOrder = null;
                        }
                        break;
                    case (int)enumProtocol.enum_S2C_LimitOrder:
                        DataTable dtLimitOrder = msg.Content as DataTable;
                        lock (typeof(MyCache))
                        {
                            if (dtLimitOrder != null && dtLimitOrder.Rows.Count > 0)
                                GlobalInfo.g_dtLimitOrder = dtLimitOrder.Copy();
                            else
                                GlobalInfo.g_dtLimitOrder = null;
                        }
                        break;
                    case (int)HolyskyComm.enumProtocol.enum_S2C_BankInfor:
                        DataTable dtBankInfor = msg.Content as DataTable;
                        lock (typeof(MyCache))
                        {
                            if (dtBankInfor != null && dtBankInfor.Rows.Count > 0)
                                GlobalInfo.g_dtBankInfor = dtBankInfor.Copy();
                            else
                                GlobalInfo.g_dtBankInfor = null;
                        }
                        break;
                    case ((int)HolyskyComm.enumProtocol.enum_S2C_HisKLin_Ticks):
                        List<Quote> listQuoteTicks = msg.Content as List<Quote>;
                        if (listQuoteTicks != null && listQuoteTicks.Count > 0)
                        {
                            // A fresh list is built from the non-null quotes and then replaces
                            // whatever list is stored for that id. The id is taken from the last
                            // non-null quote, so the ticks are taken to belong to one contract; if
                            // every entry is null, the id stays -1 and nothing is stored.
                            HisQuoteArrayList temp_arraylist = new HisQuoteArrayList();
                            Int64 id = -1;
                            foreach (Quote quote in listQuoteTicks)
                            {
                                if (quote != null)
                                {
                                    temp_arraylist.AddLock(quote);
                                    id = quote.id;
                                }
                            }
                            if (id < 0)
                                return;
                            // Remove then Add replaces the entry; Add alone would throw on a
                            // duplicate key.
                            if (GlobalInfo.m_dirHisQuote.ContainsKey(id))
                                GlobalInfo.m_dirHisQuote.Remove(id);
                            GlobalInfo.m_dirHisQuote.Add(id, temp_arraylist);                            
                        }
                        break;
                    case (int)enumProtocol.enum_S2C_Notice_Dealing:
                        LimitOrderTradeInfo dealing = msg.Content as LimitOrderTradeInfo;
                        if (dealing == null)
                            return;
                        // The body lists order number, trade number, open/close type, direction,
                        // quantity, price and time, separated by " | ". Codes found in the lookup
                        // dictionaries are shown by their label, others as the raw number.
                        string szOrderNumber = string.Format("委托单号:{0} | ", dealing.m_strOrderNumber);
                        szOrderNumber += string.Format("成交单号:{0} | ", dealing.m_strTradeNumber);
                        if (GlobalInfo.dir_OpenCloseType.ContainsKey(dealing.m_iOpenCloseFlag))
                            szOrderNumber += string.Format("成交类型:{0} | ", GlobalInfo.dir_OpenCloseType[dealing.m_iOpenCloseFlag]);
                        else
                            szOrderNumber += string.Format("成交类型:{0} | ", dealing.m_iOpenCloseFlag);

                        if (GlobalInfo.dir_BSType.ContainsKey(dealing.m_iBuySellFlag))
                            szOrderNumber += string.Format("买卖方向:{0} | ", GlobalInfo.dir_BSType[dealing.m_iBuySellFlag]);
                        else
                            szOrderNumber += string.Format("买卖方向:{0} | ", dealing.m_iBuySellFlag);

                        szOrderNumber += string.Format("成交数量:{0} | ", dealing.m_dbQty);
                        szOrderNumber += string.Format("成交价格:{0} | ", dealing.m_dbTradePrice);
                        szOrderNumber += string.Format("成交时间:{0}", dealing.m_szTradeTime);
                        // Dealing notices keep the trade's own time as their time; the other
                        // notices below use the current local time.
                        SaveNoticeMsgToXml("成交通知", szOrderNumber, dealing.m_szTradeTime);
                        break;
                    case (int)enumProtocol.enum_S2C_Notice_ZhanCang:
                        ZhanCangInfo zhancang = msg.Content as ZhanCangInfo;
                        if (zhancang == null)
                            return;
                        string szZh = "系统斩仓";
                        string szZhCon = string.Format("斩仓时间:{0}", zhancang.m_szDealTime);
                        string szZhTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        SaveNoticeMsgToXml(szZh, szZhCon, szZhTime);
                        break;
                    case (int)enumProtocol.enum_S2C_Notice_System:
                        string szSys = "系统公告";
                        string szSysCon = "收到系统公告,详情请查看【公告】功能";
                        string szSysTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        SaveNoticeMsgToXml(szSys, szSysCon, szSysTime);
                        break;
                    case (int)enumProtocol.enum_S2C_Notice_MarketStatus:
                        MarketStatusInfo market = msg.Content as MarketStatusInfo;
                        if (market == null)
                            return;
                        string szMarket = "市场状态变更";
                        // Starts with the raw status number and swaps in the label when the code
                        // is known.
                        string szMarketStatus = string.Format("变更后状态:{0}, {1}", market.m_iStatus, market.m_szTradeDate);
                        if (GlobalInfo.dir_MarketStatusType.ContainsKey(market.m_iStatus))
                            szMarketStatus = string.Format("变更后状态:{0}, {1}", GlobalInfo.dir_MarketStatusType[market.m_iStatus], market.m_szTradeDate);
                        string szMarketTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        SaveNoticeMsgToXml(szMarket, szMarketStatus, szMarketTime);
                        break;
                    case (int)enumProtocol.enum_S2C_Notice_FundsChange:
                        MoneyInoutInfo moneyinout = msg.Content as MoneyInoutInfo;
                        if (moneyinout == null)
                            return;
                        string szType = moneyinout.m_iType.ToString();
                        if (GlobalInfo.dir_FundsFlowType.ContainsKey(moneyinout.m_iType))
                            szType = GlobalInfo.dir_FundsFlowType[moneyinout.m_iType];
                        string szMoneyOutTitle = "资金变更通知";
                         // The amount is formatted with "n2": two decimals with the current
                         // culture's group separators, e.g. 1234.5 becomes 1,234.50 under en-US.
                         string szMoneyOutBody = string.Format("类型：{0}；金额：{1}；时间：{2}", szType, moneyinout.m_dbAmount.ToString("n2"), moneyinout.m_szDealTime);
                         string szMoneyOutTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                         SaveNoticeMsgToXml(szMoneyOutTitle, szMoneyOutBody, szMoneyOutTime);
                        break;
                    case (int)enumProtocol.enum_S2C_Notice_QuotePrice:
                        List<QuotePV> listQuotePV = msg.Content as List<QuotePV>;
                        if (listQuotePV == null)
                            return;
                        // A copy of each entry is stored, and only for a ctid not seen before;
                        // existing entries are not updated.
                        foreach (QuotePV qpv in listQuotePV)
                        {
                            if (!GlobalInfo.g_oQuotePVList.ContainLock(qpv.ctid))
                                GlobalInfo.g_oQuotePVList.AddLock(qpv.Copy());
                        }
                        break;
                    case (int)HolyskyComm.enumProtocol.enum_S2C_WareHouse:
                        DataTable dts = msg.Content as DataTable;
                        // Unlike the table caches above, the message's table itself is kept, with
                        // no copy and no lock, and a null or empty table leaves the previous one
                        // in place.
                        if (dts != null && dts.Rows.Count > 0)
                            GlobalInfo.g_dtWareHouse = dts;
                        break;

                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Appends one notice row to a per-day XML file under userconfig. The path is keyed by
        /// service name and id, account, and the date as yyyyMMdd, so each day starts a new file.
        /// The whole file is read, extended and rewritten on every call. Exceptions other than a
        /// failed read are not caught here; when called from SaveToCache they land in its catch.
        /// </summary>
        public void SaveNoticeMsgToXml(string title, string descript, string time)
        { 
            string szNoticeFile = string.Format(@"{0}\userconfig\{1}_{2}\{3}\servicemsg\{4}.xml", 
                GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId,
                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, DateTime.Now.ToString("yyyyMMdd"));
            string szNoticeFileDir = Path.GetDirectoryName(szNoticeFile);
            if (!Directory.Exists(szNoticeFileDir))
                Directory.CreateDirectory(szNoticeFileDir);

            // Columns are declared before ReadXml so the table has a schema to load the file's
            // rows into; the name "noticeinfo" has to match the element name the rows were written
            // under.
            DataTable dtmsg = new DataTable("noticeinfo");
            dtmsg.Columns.Add(MyKeys.NoticeMsg_title);
            dtmsg.Columns.Add(MyKeys.NoticeMsg_descript);
            dtmsg.Columns.Add(MyKeys.NoticeMsg_time);
            if (File.Exists(szNoticeFile))
            {
                try
                {
                    // A file that cannot be read is logged, and the write below then replaces it
                    // with whatever the table holds plus the new row.
                    dtmsg.ReadXml(szNoticeFile);
                }
                catch (Exception e)
                {
                    Program.g_HSLog.Write(e);
                }
            }
            // Rebuilds the three-column table if the read left it with no columns.
            if(dtmsg == null || dtmsg.Columns.Count <= 0)
            {
                dtmsg = new DataTable("noticeinfo");
                dtmsg.Columns.Add(MyKeys.NoticeMsg_title);
                dtmsg.Columns.Add(MyKeys.NoticeMsg_descript);
                dtmsg.Columns.Add(MyKeys.NoticeMsg_time);
            }
            DataRow drMsg = dtmsg.NewRow();
            drMsg[MyKeys.NoticeMsg_title] = title;
            drMsg[MyKeys.NoticeMsg_descript] = descript;
            drMsg[MyKeys.NoticeMsg_time] = time;
            dtmsg.Rows.Add(drMsg);
            dtmsg.WriteXml(szNoticeFile);
        }
    }
}

/*
 * Holds one tradable contract's static settings (id, symbol, price scale, trading parameters)
 * together with its latest quote, order-book levels and tick list, and turns those numbers into
 * display strings. Every price formatter uses the format "f" plus m_iScale. Each one falls back to
 * GlobalInfo.g_szPriceBlankFlag when the value is zero or negative or the data is missing.
 * Quantity formatters instead take their decimal places from the minimum quantity in
 * m_cCParameterQty. Copy and Equals work field by field over the settings, and the two
 * GetBidAskQty methods read shared order tables in GlobalInfo to total quantities for this
 * contract and one direction.
 */
using System;

namespace MemberClient
{
    /// <summary>
    /// Instances are mutable and their public fields are written directly; Copy gives a separate
    /// instance with its own parameter objects and Quote.
    /// </summary>
    public class ContractInfo
    {
        /// <summary>
        /// Starts at -1, which GetIdentity returns as "-1" until an id is assigned;
        /// GetBidAskQty_Open and GetBidAskQty_Close filter the order tables by this value.
        /// </summary>
        public Int64 m_lId = -1;//合约id
        public string m_szSymbol = string.Empty;//合约symbol
        public string m_szName = string.Empty;//合约名称
        /// <summary>
        /// Drives PrcieFormat and both scale factors: with a scale of 2, 3.5 is formatted as
        /// "3.50", GetFactor_Narrow gives 0.01 and GetFactor_Amplificate gives 100.
        /// </summary>
        public int m_iScale = 0;//报价小数位数
        public int m_iAgreeUnit = 1;//成交单位
        public Decimal m_dbStepUnit = 0;//最小波动价
        public int m_iTradeStatus = -1;//交易按钮状态 -1从未初始化 0不允许交易1允许交易
        public int m_iShowOrder = 0;//显示顺序
        public string m_szQTunit = string.Empty;//熔断模式 1:价格涨跌比例（%）2：价格涨跌（具体价格）
        public int m_iPriceFileNumber = 1;//报价档位

        /// <summary>
        /// 手动提高的合约行情命令发送频率
        /// </summary>
        public int m_iScaleMul = 1;


        /// <summary>
        /// 数量
        /// </summary>
        public CParameterQty m_cCParameterQty = new CParameterQty();
        /// <summary>
        /// 保证金公式
        /// </summary>
        public CParameterMargin m_cCParameterMargin = new CParameterMargin();
        /// <summary>
        /// 手续费公式
        /// </summary>
        public CParameterCharge m_cCParameterCharge = new CParameterCharge();
        /// <summary>
        /// 交割公式
        /// </summary>
        public CParameterDeferred m_cCParameterDeferred = new CParameterDeferred();
        /// <summary>
        /// 权利金
        /// </summary>
        public CParameterRights m_cCParameterRights = new CParameterRights();

        /// <summary>
        /// Starts non-null and cannot be set to null through QuoteInfo, but the price getters below
        /// read this field directly and still check it for null.
        /// </summary>
        private Quote m_oQuoteInfo = new Quote();
        /// <summary>
        /// 实时报价详细
        /// </summary>
        public Quote QuoteInfo
        {
            get
            {
                // Recreates an empty Quote if the field is null, so callers of the property always
                // get an object.
                if (m_oQuoteInfo == null)
                {
                    m_oQuoteInfo = new Quote();
                }
                return m_oQuoteInfo;
            }
            set
            {
                // A null assignment is ignored and the previous quote is kept.
                if (value != null)
                {
                    m_oQuoteInfo = (Quote)value;
                }
            }
        }
        private QuotePV m_oQuotePVInfo = new QuotePV();
        /// <summary>
        /// 实时买卖盘详细
        /// </summary>
        public QuotePV QuotePVInfo
        {
            get
            {
                // Same lazy recreation as QuoteInfo, and the setter below likewise ignores null.
                if (m_oQuotePVInfo == null)
                {
                    m_oQuotePVInfo = new QuotePV();
                }
                return m_oQuotePVInfo;
            }
            set
            {
                if (value != null)
                {
                    m_oQuotePVInfo = (QuotePV)value;
                }
            }
        }

        public decimal m_dbYesClosePrice = 0;//昨收价
        public decimal m_dbYesReckonPrice = 0;//昨结价
        public decimal m_dbTodayOpenPrice = 0;//今开价

        /// <summary>
        /// Builds the standard numeric format for prices from m_iScale; for example, scale 3 gives
        /// "f3", so 12.5 becomes "12.500".
        /// </summary>
        private string PrcieFormat
        {
            get { return string.Format("f{0}", m_iScale); }
        }

        /// <summary>
        /// Replaced only through TickPriceList; Copy does not carry it over, so a copy starts with
        /// a new empty list from this initializer.
        /// </summary>
        private TickQuoteArrayList m_PriceList_tick = new TickQuoteArrayList();//盘口列表
        
        public int m_dbCategory = 0;     //合约类型


        /// <summary>
        /// 参考价格
        /// </summary>
        public Decimal m_dbGuidePrice = 0;


        /// <summary>
        /// Returns true only when every listed setting and price matches; the live quote,
        /// order-book levels and tick list are not compared, and the parameter objects are compared
        /// with their own Equals. obj must not be null, because its fields are read without a
        /// check.
        /// </summary>
        public bool Equals(ContractInfo obj)
        {
            bool bRet = false;
            if (m_lId.Equals(obj.m_lId) && m_szSymbol.Equals(obj.m_szSymbol) && m_szName.Equals(obj.m_szName) &&
                m_iScale.Equals(obj.m_iScale) && m_iAgreeUnit.Equals(obj.m_iAgreeUnit) && m_dbStepUnit.Equals(obj.m_dbStepUnit) &&
                m_iTradeStatus.Equals(obj.m_iTradeStatus) && m_iShowOrder.Equals(obj.m_iShowOrder) && m_szQTunit.Equals(obj.m_szQTunit) &&
                m_iPriceFileNumber.Equals(obj.m_iPriceFileNumber) && m_dbYesClosePrice.Equals(obj.m_dbYesClosePrice) && m_dbYesReckonPrice.Equals(obj.m_dbYesReckonPrice) &&
                m_dbTodayOpenPrice.Equals(obj.m_dbTodayOpenPrice) && m_cCParameterQty.Equals(obj.m_cCParameterQty) && m_cCParameterMargin.Equals(obj.m_cCParameterMargin) &&
                m_cCParameterCharge.Equals(obj.m_cCParameterCharge) && m_cCParameterDeferred.Equals(obj.m_cCParameterDeferred) && m_cCParameterRights.Equals(obj.m_cCParameterRights) &&
                 m_iScaleMul.Equals(obj.m_iScaleMul) && m_dbCategory.Equals(obj.m_dbCategory) && m_dbGuidePrice.Equals(obj.m_dbGuidePrice)
                
                )
            {
                bRet = true;
            }
            return bRet;
        }
        public ContractInfo Copy()
        {
            // Scalars and strings are assigned, each parameter object is duplicated through its
            // Copy, and the quote snapshots go through the properties. QuotePV.Copy keeps the same
            // s and b lists, so the book levels are still shared with this instance.
            return new ContractInfo
            {
                m_lId = m_lId,
                m_szSymbol = m_szSymbol,
                m_szName = m_szName,
                m_iScale = m_iScale,
                m_iAgreeUnit = m_iAgreeUnit,
                m_dbStepUnit = m_dbStepUnit,
                m_iTradeStatus = m_iTradeStatus,
                m_iShowOrder = m_iShowOrder,
                m_szQTunit = m_szQTunit,
                m_iPriceFileNumber = m_iPriceFileNumber,

                m_dbYesClosePrice = m_dbYesClosePrice,
                m_dbYesReckonPrice = m_dbYesReckonPrice,
                m_dbTodayOpenPrice = m_dbTodayOpenPrice,

                m_cCParameterQty = this.m_cCParameterQty.Copy(),
                m_cCParameterMargin = this.m_cCParameterMargin.Copy(),
                m_cCParameterCharge = this.m_cCParameterCharge.Copy(),
                m_cCParameterDeferred = this.m_cCParameterDeferred.Copy(),
                m_cCParameterRights = this.m_cCParameterRights.Copy(),

                m_iScaleMul = m_iScaleMul,

                QuoteInfo = this.QuoteInfo.Copy(),
                QuotePVInfo = this.QuotePVInfo.Copy(),

                m_dbCategory = m_dbCategory,//合约类型
                m_dbGuidePrice = m_dbGuidePrice//参考价格
            };
        }

        /// <summary>
        /// 获最新卖价
        /// </summary>
        /// <returns></returns>
        public string GetCurSellPrice_sz()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            Decimal dbPriceNo = 0;
            // Takes the first entry of the sell list as the best sell price; an empty or missing
            // list leaves dbPriceNo at 0, which then yields the blank flag.
            if (m_oQuotePVInfo != null && m_oQuotePVInfo.s != null && m_oQuotePVInfo.s.Count > 0)
            {
                PV pv = m_oQuotePVInfo.s[0];
                dbPriceNo = pv.p;
            }
            if (dbPriceNo > 0)
            {
                retV = dbPriceNo.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获最新买价
        /// </summary>
        /// <returns></returns>
        public string GetCurBuyPrice_sz()
        {

            string retV = GlobalInfo.g_szPriceBlankFlag;
            Decimal dbPriceNo = 0;
            // Same as GetCurSellPrice_sz but reads the first entry of the buy list b.
            if (m_oQuotePVInfo != null && m_oQuotePVInfo.b != null && m_oQuotePVInfo.b.Count > 0)
            {
                PV pv = m_oQuotePVInfo.b[0];
                dbPriceNo = pv.p;
            }
            if (dbPriceNo > 0)
            {
                retV = dbPriceNo.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取最高价
        /// </summary>
        public string GetCurHighPrice_sz()
        {
            // A high of 0 is treated as no data and shown as the blank flag, as in the other
            // single-value getters below.
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.h > 0)
            {
                retV = m_oQuoteInfo.h.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取最低价
        /// </summary>
        public string GetCurLowPrice_sz()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.l > 0)
            {
                retV = m_oQuoteInfo.l.ToString(this.PrcieFormat);
            }
            return retV;
        }

        /// <summary>
        /// 获取最新价
        /// </summary>
        /// <returns></returns>
        public string GetCurLastPrice_sz()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.n > 0)
            {
                retV = m_oQuoteInfo.n.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取开价
        /// </summary>
        /// <returns></returns>
        public string GetOpenPrice_sz()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            // Open, yesterday's close and yesterday's settlement come from this object's own
            // fields rather than from the Quote, and 0 means not set.
            if (m_dbTodayOpenPrice > 0)
            {
                retV = m_dbTodayOpenPrice.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取昨收
        /// </summary>
        /// <returns></returns>
        public string GetZuoShouPrice_sz()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_dbYesClosePrice > 0)
            {
                retV = m_dbYesClosePrice.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取昨结
        /// </summary>
        /// <returns></returns>
        public string GetZuoJiePrice_sz()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_dbYesReckonPrice > 0)
            {
                retV = m_dbYesReckonPrice.ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取涨跌幅
        /// </summary>
        /// <returns></returns>
        public string GetChangePercent()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            // Change is measured against yesterday's settlement price, not yesterday's close. With
            // n = 105 and m_dbYesReckonPrice = 100 the result is (105 - 100) / 100 * 100 = "5.00".
            // The result always has two decimals, and the settlement check also keeps the division
            // away from zero.
            if (m_oQuoteInfo != null && m_oQuoteInfo.n > 0 && m_dbYesReckonPrice > 0)
            {
                Decimal dbTemp = (m_oQuoteInfo.n - m_dbYesReckonPrice);
                dbTemp = dbTemp / m_dbYesReckonPrice * 100;
                retV = dbTemp.ToString("f2");
            }
            return retV;
        }
        /// <summary>
        /// 获取涨跌值
        /// </summary>
        /// <returns></returns>
        public string GetChangeValue()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.n > 0 && m_dbYesReckonPrice > 0)
            {
                // The difference keeps the contract's scale and can be negative; for example, 98.5
                // - 100 at scale 1 gives "-1.5".
                retV = (m_oQuoteInfo.n - m_dbYesReckonPrice).ToString(this.PrcieFormat);
            }
            return retV;
        }
        /// <summary>
        /// 获取振幅
        /// </summary>
        /// <returns></returns>
        public string GetAmplitude()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            // Divides the day's range by yesterday's close: h = 110, l = 100 and m_dbYesClosePrice
            // = 100 give (110 - 100) / 100 * 100 = "10.00".
            if (m_oQuoteInfo != null && m_oQuoteInfo.h > 0 && m_oQuoteInfo.l > 0 && m_dbYesClosePrice > 0)
            {
                Decimal dbTemp = m_oQuoteInfo.h - m_oQuoteInfo.l;
                dbTemp = dbTemp / m_dbYesClosePrice * 100;
                retV = dbTemp.ToString("f2");
            }
            return retV;
        }
        /// <summary>
        /// 获取现量
        /// </summary>
        /// <returns></returns>
        public string GetCurVolume()
        {
            // Volume, open interest and turnover are formatted with FormatQty, so their decimals
            // follow the minimum quantity, not the price scale.
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.cv > 0)
            {
                retV = FormatQty(m_oQuoteInfo.cv);
            }
            return retV;
        }
        /// <summary>
        /// 获取持仓量
        /// </summary>
        /// <returns></returns>
        public string GetHoldVolume()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.hv > 0)
            {
                retV = FormatQty(m_oQuoteInfo.hv);
            }
            return retV;
        }
        /// <summary>
        ///  获取总计成交量
        /// </summary>
        /// <returns></returns>
        public string GetVolume()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.v > 0)
            {
                retV = FormatQty(m_oQuoteInfo.v);
            }
            return retV;
        }
        /// <summary>
        /// 获取成交额
        /// </summary>
        /// <returns></returns>
        public string GetTurnover()
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (m_oQuoteInfo != null && m_oQuoteInfo.tr > 0)
            {
                retV = FormatQty(m_oQuoteInfo.tr);
            }
            return retV;
        }

        /// <summary>
        /// The sign of filenumber picks the side: positive n reads sell level n from s, negative n
        /// reads buy level n from b, and 0 gives the blank flag. For example, -2 reads b[1]; a
        /// level beyond the list length or with price 0 also gives the blank flag.
        /// </summary>
        public string GetCurSellBuyBuyFile_Price(int filenumber)
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (this.m_oQuotePVInfo != null)
            {
                int fn = Math.Abs(filenumber);
                if (fn > 0)
                {
                    if (filenumber > 0 && m_oQuotePVInfo.s.Count >= fn)
                    {
                        Decimal dbPrice = 0;
                        dbPrice = m_oQuotePVInfo.s[fn - 1].p;
                        if (dbPrice > 0)
                        {
                            retV = dbPrice.ToString(this.PrcieFormat);
                        }
                    }
                    else if (filenumber < 0 && m_oQuotePVInfo.b.Count >= fn)
                    {
                        Decimal dbPrice = 0;
                        dbPrice = m_oQuotePVInfo.b[fn - 1].p;
                        if (dbPrice > 0)
                        {
                            retV = dbPrice.ToString(this.PrcieFormat);
                        }
                    }
                }
            }
            return retV;
        }
        /// <summary>
        /// Uses the same sign rule as GetCurSellBuyBuyFile_Price but returns the level's quantity,
        /// formatted by FormatQty.
        /// </summary>
        public string GetCurSellBuyBuyFile_Qty(int filenumber)
        {
            string retV = GlobalInfo.g_szPriceBlankFlag;
            if (this.m_oQuotePVInfo != null)
            {
                int fn = Math.Abs(filenumber);
                if (fn > 0)
                {
                    if (filenumber > 0 && m_oQuotePVInfo.s.Count >= fn)
                    {
                        Decimal dbQty = 0;
                        dbQty = m_oQuotePVInfo.s[fn - 1].q;
                        if (dbQty > 0)
                        {
                            retV = this.FormatQty(dbQty);
                        }
                    }
                    else if (filenumber < 0 && m_oQuotePVInfo.b.Count >= fn)
                    {
                        Decimal dbQty = 0;
                        dbQty = m_oQuotePVInfo.b[fn - 1].q;
                        if (dbQty > 0)
                        {
                            retV = this.FormatQty(dbQty);
                        }
                    }
                }
            }
            return retV;
        }



        public TickQuoteArrayList TickPriceList
        {
            // Lazily recreates the list when null; the setter accepts null, so only this getter
            // keeps callers from seeing null.
            get { if (m_PriceList_tick == null) { m_PriceList_tick = new TickQuoteArrayList(); }; return m_PriceList_tick; }
            set { m_PriceList_tick = value; }
        }

        /// <summary>
        /// 计算一个价格是否超出下限
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public decimal SubLimitPrice(decimal price)
        {
            // Returns the price unchanged unless it is negative, in which case 0 is returned; for
            // example, -0.5 gives 0 and 12 gives 12.
            decimal result = price;
            result = price;
            return result < 0 ? 0 : result;
        }
        /// <summary>
        /// 计算一个价格是否超出上限
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public decimal AddLimitPrice(decimal price)
        {
            // Same clamp as SubLimitPrice: negative prices become 0 and others pass through.
            decimal result = price;
            result = price;
            return result < 0 ? 0 : result;
        }
        /// <summary>
        /// 缩小因子
        /// </summary>
        /// <returns></returns>
        public decimal GetFactor_Narrow()
        {
            decimal d = 1;
            // Math.Pow works in double and the result is converted to decimal. With m_iScale = 2
            // and m_iScaleMul = 5 this gives 0.01 * 5 = 0.05, while a multiplier of 0 or less
            // leaves the plain 10^-scale value.
            d = Convert.ToDecimal(Math.Pow(0.1, m_iScale));
            if (m_iScaleMul > 0)
            {
                d = d * m_iScaleMul;
            }
            return d;
        }
        /// <summary>
        /// 放大因子
        /// </summary>
        /// <returns></returns>
        public Int32 GetFactor_Amplificate()
        {
            Int32 d = 1;
            // With m_iScale = 3 this returns 1000; Convert.ToInt32 throws OverflowException once
            // 10^scale exceeds Int32.MaxValue, that is, for a scale of 10 or more.
            d = Convert.ToInt32(Math.Pow(10, m_iScale));
            return d;
        }
        /// <summary>
        /// 格式化价格
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public string FormatPrice(decimal price)
        {
            // Same blank-flag rule as the price getters, applied to any price at this contract's
            // scale.
            string result = GlobalInfo.g_szPriceBlankFlag;
            if (price > 0)
            {
                result = price.ToString(this.PrcieFormat);
            }
            return result;
        }
        /// <summary>
        /// 格式化数量
        /// </summary>
        /// <returns></returns>
        public string FormatQty(decimal qty)
        {
            int priceLength = 0;
            // Decimal places come from the minimum quantity's text with trailing zeros removed.
            // 0.010 becomes "0.01" and gives 2, 1.00 becomes "1." and gives 0, and 100 becomes "1"
            // with no point and gives 0. A quantity of 3 with a minimum of 0.01 is therefore shown
            // as "3.00".
            string s_minqty = m_cCParameterQty.m_dbMinQty.ToString();
            s_minqty = s_minqty.TrimEnd(new char[] { '0' });
            if (s_minqty.Contains("."))
            {
                priceLength = s_minqty.IndexOf('.');
                priceLength = s_minqty.Length - priceLength - 1;
            }
            return qty.ToString(string.Format("f{0}", priceLength));
        }

        /// <summary>
        /// 返回 最小成交单位 小数点后面保留的小数位数
        /// </summary>
        public int QtyDecimalPlaces()
        {
            // Repeats FormatQty's digit count so callers can get the number of decimals without
            // formatting a value; both must change together to stay consistent.
            int priceLength = 0;
            string s_minqty = m_cCParameterQty.m_dbMinQty.ToString();
            s_minqty = s_minqty.TrimEnd(new char[] { '0' });
            if (s_minqty.Contains("."))
            {
                priceLength = s_minqty.IndexOf('.');
                priceLength = s_minqty.Length - priceLength - 1;
            }
            return priceLength;
        }

        /// <summary>
        /// 经过委托单计算，获取开仓-买或卖 未成交的手数
        /// </summary>
        /// <param name="bstype"></param>
        /// <returns></returns>
        public decimal GetBidAskQty_Open(enBuyOrSellType bstype)
        {
            decimal qty = 0;
            try
            {
                // Works on copies of the shared tables, so Select and the loops see a stable
                // snapshot. Rows whose quantities do not parse as decimals are skipped, and any
                // exception is logged and the sum reached so far is returned.
                if (GlobalInfo.g_dtHoldOrder != null)
                {
                    System.Data.DataTable dtTemp = GlobalInfo.g_dtHoldOrder.Copy();
                    // Rows are matched on this contract's id and on bstype's integer value, both
                    // written as quoted literals in the filter expression.
                    System.Data.DataRow[] rows = dtTemp.Select(string.Format("{0}='{1}' and {2}='{3}'", MyKeys.HoldOrder_contractid, m_lId, MyKeys.HoldOrder_bsflag, (int)bstype));
                    foreach (System.Data.DataRow r in rows)
                    {
                        decimal qty_temp = 0;
                        if (decimal.TryParse(r[MyKeys.HoldOrder_qty].ToString(), out qty_temp))
                        {
                            qty += qty_temp;
                        }
                    }

                    //委托单开仓未成交部分就是委托手数
                    System.Data.DataTable dtLimit = GlobalInfo.g_dtLimitOrder.Copy();
                    // Adds the unfilled part (order quantity minus traded quantity) of limit
                    // orders for the same contract and direction whose ocflag is "1" and whose
                    // status is "1" or "4"; an order of 10 with 3 traded adds 7.
                    string sselect = string.Format("{0}='{1}' and {2}='{3}' and {4}='{5}' and {6} in ('{7}','{8}') "
                        , MyKeys.LimitOrder_contractid, m_lId
                        , MyKeys.LimitOrder_bsflag, (int)bstype
                        , MyKeys.LimitOrder_ocflag, "1"
                        , MyKeys.LimitOrder_orderstatus, "1", "4");
                    System.Data.DataRow[] limitRows = dtLimit.Select(sselect);
                    foreach (System.Data.DataRow r in limitRows)
                    {
                        decimal qty1 = 0;
                        decimal qty2 = 0;
                        if (decimal.TryParse(r[MyKeys.LimitOrder_orderqty].ToString(), out qty1) && decimal.TryParse(r[MyKeys.LimitOrder_tradeqty].ToString(), out qty2))
                        {
                            qty += qty1 - qty2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return qty;
        }
        /// <summary>
        /// 经过委托单计算，获取平仓-买或卖 未成交的手数
        /// </summary>
        /// <param name="bstype"></param>
        /// <returns></returns>
        public decimal GetBidAskQty_Close(enBuyOrSellType bstype)
        {
            decimal qty = new decimal(0);
            try
            {
                // Only the hold-order table is read here, unlike GetBidAskQty_Open, which also
                // adds limit orders.
                if (GlobalInfo.g_dtHoldOrder != null)
                {
                    System.Data.DataTable dtTemp = GlobalInfo.g_dtHoldOrder.Copy();
                    System.Data.DataRow[] rows = dtTemp.Select(string.Format("{0}='{1}' and {2}='{3}'", MyKeys.HoldOrder_contractid, m_lId, MyKeys.HoldOrder_bsflag, (int)bstype));
                    foreach (System.Data.DataRow r in rows)
                    {
                        decimal qty_temp = 0;
                        decimal qty_temp1 = 0;
                        // Each row adds qty minus fzqty, so qty 10 and fzqty 4 add 6; a row where
                        // either value fails to parse adds nothing.
                        if (decimal.TryParse(r[MyKeys.HoldOrder_qty].ToString(), out qty_temp) && decimal.TryParse(r[MyKeys.HoldOrder_fzqty].ToString(), out qty_temp1))
                        {
                            qty += qty_temp - qty_temp1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return qty;
        }

        public string GetIdentity()
        {
            // Formats only the id, so two contracts with the same id give the same identity
            // string.
            string szResult = string.Format("{0}", m_lId);
            return szResult;
        }
    }
}

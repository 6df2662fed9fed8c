namespace MemberClient
{
    /// <summary>
    /// 持仓浮动盯市结构（未平仓合约占用保证金计算结果）
    /// </summary>
    public class HoldFloatInfo
    {
        /// <summary>
        /// 平均持仓价	
        /// </summary>
        public decimal m_dbHoldPrice = 0;

        /// <summary>
        /// 收盘参考价
        /// </summary>
        public decimal m_dbClosePrice = 0;

        /// <summary>
        /// 浮动盈亏-盯市
        /// </summary>
        public decimal m_dbFloat = 0;

        /// <summary>
        /// 浮动盈亏-实际
        /// </summary>
        public decimal m_dbFloat_ShiJi = 0;

        /// <summary>
        /// 浮动盈亏-结算
        /// </summary>
        public decimal m_dbFloat_JieSuan = 0;

        /// <summary>
        /// 保证金率
        /// </summary>
        public decimal m_dbRnfactor = 0;

        /// <summary>
        /// 持仓数量
        /// </summary>
        public decimal m_dbQty = 0;

        /// <summary>
        /// 成交单号
        /// </summary>
        public string m_strOrderNumber = string.Empty;

        /// <summary>
        /// sl_price 保本价格
        /// </summary>
        public decimal m_dbSLPrice = 0;

        /// <summary>
        /// sp_price 止盈价格（敬请期待）
        /// </summary>
        public decimal m_dbSPPrice = 0;

        /// <summary>
        /// fpercent  浮动盈亏随行市率(敬请期待)
        /// </summary>
        public decimal m_dbFloatPercent = 0;

        /// <summary>
        /// marketfund  市值 
        /// </summary>
        public decimal m_dbMarketfund = 0;

        /// <summary>
        /// id
        /// </summary>
        public long m_lContractId = -1;

        /// <summary>
        /// 多空类型
        /// </summary>
        public int m_iBSType = 1;

    }
}

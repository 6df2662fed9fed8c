namespace MemberClient
{
    /// <summary>
    /// 持仓合计结构
    /// </summary>
    public class HoldTotalInfo
    {
        /// <summary>
        /// 合约
        /// </summary>
        public long m_lContractId = -1;


        /// <summary>
        /// 多空类型
        /// </summary>
        public int m_iBSType = 1;


        /// <summary>
        /// 总持仓价
        /// </summary>
        public decimal m_dbTotalHoldPrice = 0;

        /// <summary>
        /// 开仓价
        /// </summary>
        public decimal m_dbTotalOpenPrice = 0;

        /// <summary>
        /// 持仓量
        /// </summary>
        public decimal m_dbTotalQty = 0;

        /// <summary>
        /// MinorQty_dbl
        /// </summary>
        public decimal m_dbTotalFZQty = 0;
 
    }
}

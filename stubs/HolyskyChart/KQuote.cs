// Stand-in for the chart library's quote types (HolyskyChart.SymbolInfo, HolyskyChart.KQuote): the maker's library can't be had.
using System;

namespace HolyskyChart
{
    /// <summary>图表商品信息</summary>
    public class SymbolInfo
    {
        /// <summary>商品编号(合约id)</summary>
        public string m_szSymbolId = string.Empty;
        /// <summary>商品代码</summary>
        public string m_szSymbolCode = string.Empty;
        /// <summary>商品名称</summary>
        public string m_szSymbolName = string.Empty;
        /// <summary>价格小数位数</summary>
        public int m_iPriceDigits = 0;
    }

    /// <summary>
    /// K线数据(一根K线或一个分时点) - 10112/10120 应答的内容
    /// </summary>
    public class KQuote
    {
        /// <summary>合约id</summary>
        public string id { get; set; }
        /// <summary>周期代码(首字符为 enKQuoteDataType 的字符值)</summary>
        public string kt { get; set; }
        /// <summary>K线开始时间 yyyy-MM-dd HH:mm:ss</summary>
        public string qt { get; set; }
        /// <summary>开盘价</summary>
        public double o { get; set; }
        /// <summary>最高价</summary>
        public double h { get; set; }
        /// <summary>最低价</summary>
        public double l { get; set; }
        /// <summary>收盘价</summary>
        public double c { get; set; }
        /// <summary>成交量</summary>
        public double v { get; set; }

        /// <summary>逐字段复制</summary>
        public KQuote Copy()
        {
            return (KQuote)this.MemberwiseClone();
        }
    }
}

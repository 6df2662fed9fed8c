// Stand-in for the chart library's period types (StockChart.Comm enums, StockChart.Finance DataCycle/TQuote): the maker's library can't be had.
using System;
using System.Globalization;

namespace StockChart.Comm
{
    /// <summary>K线周期类型 - 值为协议中的周期字符(10112 请求的 quotetype,应答 kt 的首字符)</summary>
    public enum enKQuoteDataType
    {
        /// <summary>1分钟</summary>
        MINUTE1 = '1',
        /// <summary>5分钟</summary>
        MINUTE5 = '2',
        /// <summary>15分钟</summary>
        MINUTE15 = '3',
        /// <summary>30分钟</summary>
        MINUTE30 = '4',
        /// <summary>60分钟</summary>
        HOUR1 = '5',
        /// <summary>4小时</summary>
        HOUR4 = '6',
        /// <summary>日线</summary>
        DAY = '7',
        /// <summary>周线</summary>
        WEEK = '8',
        /// <summary>月线</summary>
        MONTH = '9',
    }

    /// <summary>K线查询方向 - 值为协议中的方向字符</summary>
    public enum enDirectionType
    {
        /// <summary>向前(取给定时间及更早的K线)</summary>
        Front = 'F',
        /// <summary>向后(取给定时间及更晚的K线)</summary>
        Back = 'B',
    }
}

namespace StockChart.Finance
{
    using StockChart.Comm;

    /// <summary>K线周期:决定一个时间落在哪根K线上</summary>
    public class DataCycle
    {
        /// <summary>K线时间格式</summary>
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly enKQuoteDataType m_eType;

        /// <summary>构造函数</summary>
        public DataCycle(enKQuoteDataType type)
        {
            m_eType = type;
        }

        /// <summary>周期类型</summary>
        public enKQuoteDataType KQuoteDataType
        {
            get { return m_eType; }
        }

        /// <summary>由名称("MINUTE30"等)解析周期</summary>
        public static DataCycle Parse(string name)
        {
            return new DataCycle((enKQuoteDataType)Enum.Parse(typeof(enKQuoteDataType), name.Trim(), true));
        }

        /// <summary>周期显示文字</summary>
        public string Text
        {
            get
            {
                switch (m_eType)
                {
                    case enKQuoteDataType.MINUTE1: return "1分";
                    case enKQuoteDataType.MINUTE5: return "5分";
                    case enKQuoteDataType.MINUTE15: return "15分";
                    case enKQuoteDataType.MINUTE30: return "30分";
                    case enKQuoteDataType.HOUR1: return "60分";
                    case enKQuoteDataType.HOUR4: return "4小时";
                    case enKQuoteDataType.DAY: return "日线";
                    case enKQuoteDataType.WEEK: return "周线";
                    default: return "月线";
                }
            }
        }

        /// <summary>时间 t 所在K线的开始时间(分钟周期按自然时间对齐,周线从周一起,月线从1日起)</summary>
        public DateTime GetBarTime(DateTime t)
        {
            switch (m_eType)
            {
                case enKQuoteDataType.MINUTE1: return FloorMinutes(t, 1);
                case enKQuoteDataType.MINUTE5: return FloorMinutes(t, 5);
                case enKQuoteDataType.MINUTE15: return FloorMinutes(t, 15);
                case enKQuoteDataType.MINUTE30: return FloorMinutes(t, 30);
                case enKQuoteDataType.HOUR1: return FloorMinutes(t, 60);
                case enKQuoteDataType.HOUR4: return FloorMinutes(t, 240);
                case enKQuoteDataType.DAY: return t.Date;
                case enKQuoteDataType.WEEK: return t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
                default: return new DateTime(t.Year, t.Month, 1);
            }
        }

        private static DateTime FloorMinutes(DateTime t, int minutes)
        {
            int m = (int)t.TimeOfDay.TotalMinutes;
            return t.Date.AddMinutes(m - m % minutes);
        }

        /// <summary>解析K线时间字符串</summary>
        public static bool TryParseTime(string qt, out DateTime t)
        {
            return DateTime.TryParse(qt, CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
        }

        /// <summary>周期名称</summary>
        public override string ToString()
        {
            return m_eType.ToString();
        }
    }

    /// <summary>实时报价(一笔)</summary>
    public class TQuote
    {
        /// <summary>合约id</summary>
        public string id { get; set; }
        /// <summary>最新价</summary>
        public double n { get; set; }
        /// <summary>当日最高价</summary>
        public double h { get; set; }
        /// <summary>当日最低价</summary>
        public double l { get; set; }
        /// <summary>当日累计成交量</summary>
        public double v { get; set; }
        /// <summary>行情时间 yyyy-MM-dd HH:mm:ss</summary>
        public string qt { get; set; }
    }
}

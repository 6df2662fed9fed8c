// Stand-in for the chart library's time-share data (HolyskyChart TimeSection/TimeSections/DataPakcet/DataSourceProvider): the maker's library can't be had.
using System;
using System.Collections;
using System.Collections.Generic;

namespace HolyskyChart
{
    /// <summary>一个交易时段</summary>
    public class TimeSection
    {
        /// <summary>开始时间</summary>
        public DateTime StartTime { get; set; }
        /// <summary>结束时间</summary>
        public DateTime EndTime { get; set; }

        /// <summary>时段分钟数</summary>
        public double Minutes
        {
            get { return Math.Max(0, (EndTime - StartTime).TotalMinutes); }
        }
    }

    /// <summary>一个交易日的交易时段(按时间先后加入)</summary>
    public class TimeSections
    {
        private readonly List<TimeSection> m_lstSection = new List<TimeSection>();

        /// <summary>时段数</summary>
        public int Count
        {
            get { return m_lstSection.Count; }
        }

        /// <summary>取第 index 个时段</summary>
        public TimeSection this[int index]
        {
            get { return m_lstSection[index]; }
        }

        /// <summary>加入一个时段</summary>
        public void Add(TimeSection section)
        {
            m_lstSection.Add(section);
        }

        /// <summary>全部时段的交易分钟数</summary>
        public double TotalMinutes
        {
            get
            {
                double total = 0;
                foreach (TimeSection section in m_lstSection)
                {
                    total += section.Minutes;
                }
                return total;
            }
        }

        /// <summary>
        /// 验证时间是否在某个交易时段内(含首尾)
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="minutes">在时段内时:自第一个时段开始起的交易分钟数(不计休市)</param>
        public bool ValidateTimeInTimeSection(DateTime t, out double minutes)
        {
            minutes = 0;
            double before = 0;
            foreach (TimeSection section in m_lstSection)
            {
                if (t >= section.StartTime && t <= section.EndTime)
                {
                    minutes = before + (t - section.StartTime).TotalMinutes;
                    return true;
                }
                before += section.Minutes;
            }
            return false;
        }
    }

    /// <summary>分时数据点</summary>
    public class DataPakcet
    {
        /// <summary>价格</summary>
        public double c;
        /// <summary>时间(OADate)</summary>
        public double qt;
        /// <summary>成交量</summary>
        public double v;
    }

    /// <summary>分时图数据源:每分钟一个点,以分钟开始时间(DateTime)为键</summary>
    public class DataSourceProvider
    {
        private Hashtable m_htDataSource = new Hashtable();

        /// <summary>分钟 → DataPakcet</summary>
        public Hashtable DataSouce
        {
            get { return m_htDataSource; }
            set { m_htDataSource = value ?? new Hashtable(); }
        }

        /// <summary>最高价(无数据时为 decimal.MinValue)</summary>
        public decimal HighPrice { get; set; } = decimal.MinValue;
        /// <summary>最低价(无数据时为 decimal.MaxValue)</summary>
        public decimal LowPrice { get; set; } = decimal.MaxValue;
        /// <summary>参考价(昨结算价或指导价)</summary>
        public decimal YesterdayClose { get; set; }

        /// <summary>
        /// 加入一个点:同一分钟内的点合并为一个,价格取最后一个,成交量累加
        /// </summary>
        public void AddPoint(DataPakcet point)
        {
            DateTime time = DateTime.FromOADate(point.qt);
            DateTime minute = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
            DataPakcet item = m_htDataSource[minute] as DataPakcet;
            if (item == null)
            {
                item = new DataPakcet();
                item.qt = minute.ToOADate();
                m_htDataSource[minute] = item;
            }
            item.c = point.c;
            item.v += point.v;
            decimal price = (decimal)point.c;
            if (price > HighPrice)
            {
                HighPrice = price;
            }
            if (price < LowPrice)
            {
                LowPrice = price;
            }
        }

        /// <summary>按时间排序的全部点</summary>
        public List<DataPakcet> GetSortedPoints()
        {
            List<DataPakcet> list = new List<DataPakcet>();
            foreach (DataPakcet item in m_htDataSource.Values)
            {
                list.Add(item);
            }
            list.Sort(delegate(DataPakcet a, DataPakcet b) { return a.qt.CompareTo(b.qt); });
            return list;
        }
    }
}

// Stand-in for the chart library's event data (StockChart.DataSource): the maker's library can't be had.
using System;
using HolyskyChart;
using StockChart.Finance;

namespace StockChart.DataSource
{
    /// <summary>视图(滚动/缩放)改变事件数据</summary>
    public class ViewChangedArgs : EventArgs
    {
        /// <summary>构造函数</summary>
        /// <param name="startBar">第一根可见K线的序号(0 为已加载的最早一根)</param>
        public ViewChangedArgs(int startBar)
        {
            StartBar = startBar;
        }

        /// <summary>第一根可见K线的序号</summary>
        public int StartBar { get; private set; }
    }

    /// <summary>分时线按钮事件数据</summary>
    public class TimeLineEventArgs : EventArgs
    {
        /// <summary>构造函数</summary>
        public TimeLineEventArgs(SymbolInfo symbol)
        {
            Symbol = symbol;
        }

        /// <summary>商品(可为空)</summary>
        public SymbolInfo Symbol { get; private set; }
    }

    /// <summary>K线按钮事件数据</summary>
    public class DataCycleEventArgs : EventArgs
    {
        /// <summary>构造函数</summary>
        public DataCycleEventArgs(DataCycle cycle)
        {
            Cycle = cycle;
        }

        /// <summary>当前周期</summary>
        public DataCycle Cycle { get; private set; }
    }
}

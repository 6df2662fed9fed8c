using System;
using System.ComponentModel;
using System.Drawing;

namespace MemberClient.Controls
{
    /// <summary>
    /// 商品报价牌(ChartContractCard)的颜色与字号表,由设计器逐项赋值
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartContractCardColorTable
    {
        /// <summary>
        /// 边框与分隔线颜色
        /// </summary>
        public Color BorderColor { get; set; } = Color.FromArgb(176, 0, 0);

        /// <summary>
        /// 边框与分隔线宽度
        /// </summary>
        public float BorderWidth { get; set; } = 1F;

        /// <summary>
        /// 普通文字(档位名称、平盘价)颜色
        /// </summary>
        public Color CommonColor { get; set; } = Color.FromArgb(192, 192, 192);

        /// <summary>
        /// 普通文字字号
        /// </summary>
        public float CommonFontSize { get; set; } = 9F;

        /// <summary>
        /// 下跌价格颜色
        /// </summary>
        public Color DownColor { get; set; } = Color.FromArgb(0, 230, 0);

        /// <summary>
        /// 数量颜色
        /// </summary>
        public Color QquantityColor { get; set; } = Color.FromArgb(240, 248, 138);

        /// <summary>
        /// 每行高度
        /// </summary>
        public int RowHeight { get; set; } = 22;

        /// <summary>
        /// 标题(商品名称)字号
        /// </summary>
        public float Title_FontSize { get; set; } = 10F;

        /// <summary>
        /// 标题(商品名称)颜色
        /// </summary>
        public Color TitleColor { get; set; } = Color.FromArgb(240, 248, 136);

        /// <summary>
        /// 上涨价格颜色
        /// </summary>
        public Color UpColor { get; set; } = Color.FromArgb(255, 50, 50);

        public override string ToString()
        {
            return String.Empty;
        }
    }
}

/*
 * Spells a money amount in Chinese uppercase characters. CalculateChineseSign scales the value to
 * whole fen according to its unit, splits it into yuan, jiao and fen, and spells the yuan part
 * with IntegerToChinese. That method cuts the integer into four-digit groups from the lowest,
 * spells each with SectionToChinese and joins them with group markers and a single 零 where a gap
 * needs one. IsStartOfTen stands apart and tests whether the spelled integer part would begin with
 * 壹拾.
 */
using System;
using System.Text;

namespace MemberClient
{
    /// <summary>
    /// 金额转为中文大写(如 1234.5 → 壹仟贰佰叁拾肆元伍角)
    /// </summary>
    public static class NumToChinese
    {
        /// <summary>
        /// 金额的单位
        /// </summary>
        public enum NumLevel
        {
            /// <summary>分</summary>
            Fen = 0,
            /// <summary>角</summary>
            Jiao = 1,
            /// <summary>元</summary>
            Yuan = 2,
        }

        private const string m_szDigits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] m_arrUnits = { "", "拾", "佰", "仟" };
        private static readonly string[] m_arrSections = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 整数部分的大写是否以"壹拾"开头(如 10 至 19、10万至19万)
        /// </summary>
        public static bool IsStartOfTen(double value)
        {
            string szInt = Math.Floor(Math.Abs(value)).ToString("0");
            // Integer lengths 2, 6, 10, ... with a leading 1 spell as 壹拾…, e.g. 15 (length 2) or
            // 150000 (length 6).
            return szInt.Length % 4 == 2 && szInt[0] == '1';
        }

        /// <summary>
        /// 金额转为中文大写
        /// </summary>
        /// <param name="value">金额</param>
        /// <param name="level">金额的单位</param>
        /// <param name="bIsZheng">没有角分时是否加"整"</param>
        /// <param name="bIsStartOfTen">以"拾"开头时是否写作"壹拾"</param>
        public static string CalculateChineseSign(double value, NumLevel level, bool bIsZheng, bool bIsStartOfTen)
        {
            // level is the unit of value: Yuan scales by 100, Jiao by 10, Fen by 1; e.g. 12.345
            // yuan becomes 1234.5 and rounds away from zero to 1235 fen.
            decimal fen = Math.Round((decimal)Math.Abs(value) * (decimal)Math.Pow(10, (int)level), 0, MidpointRounding.AwayFromZero);
            // 1235 fen splits into yuan 12, jiao 3, fen 5.
            long yuan = (long)(fen / 100);
            int jiao = (int)(fen / 10 % 10);
            int f = (int)(fen % 10);

            StringBuilder sb = new StringBuilder();
            if (value < 0)
            {
                sb.Append("负");
            }
            if (yuan > 0)
            {
                string szYuan = IntegerToChinese(yuan);
                // Only the leading 壹 is dropped, so 15 becomes 拾伍 when bIsStartOfTen is false.
                if (!bIsStartOfTen && szYuan.StartsWith("壹拾"))
                {
                    szYuan = szYuan.Substring(1);
                }
                sb.Append(szYuan).Append("元");
            }
            // A zero amount writes 零元, so the text is never empty for whole amounts.
            if (jiao == 0 && f == 0)
            {
                if (yuan == 0)
                {
                    sb.Append("零元");
                }
                if (bIsZheng)
                {
                    sb.Append("整");
                }
                return sb.ToString();
            }
            if (jiao > 0)
            {
                sb.Append(m_szDigits[jiao]).Append("角");
            }
            else if (yuan > 0)
            {
                // A zero jiao between yuan and fen is written as 零, e.g. 12.05 gives 壹拾贰元零伍分; with
                // no yuan, 0.05 gives just 伍分.
                sb.Append("零");
            }
            if (f > 0)
            {
                sb.Append(m_szDigits[f]).Append("分");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 整数转为中文大写(每四位一节)
        /// </summary>
        private static string IntegerToChinese(long value)
        {
            StringBuilder sb = new StringBuilder();
            int section = 0;
            bool bNeedZero = false;
            while (value > 0)
            {
                int part = (int)(value % 10000);
                value /= 10000;
                if (part > 0)
                {
                    string szPart = SectionToChinese(part) + m_arrSections[section];
                    if (bNeedZero)
                    {
                        szPart += "零";
                    }
                    sb.Insert(0, szPart);
                    // A group under 1000 with higher groups still to come needs a 零 before it;
                    // e.g. 10005 gives 伍, then 壹万零 is put in front, giving 壹万零伍.
                    bNeedZero = part < 1000 && value > 0;
                }
                else
                {
                    // An all-zero group asks for a 零 only if lower digits were already written;
                    // e.g. 100000005 gives 壹亿零伍.
                    bNeedZero = sb.Length > 0;
                }
                section++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 四位以内的整数转为中文大写
        /// </summary>
        private static string SectionToChinese(int part)
        {
            StringBuilder sb = new StringBuilder();
            bool bZero = false;
            for (int i = 3; i >= 0; i--)
            {
                // Digits are taken from thousands down; leading zeros write nothing and inner
                // zeros collapse into one 零 before the next nonzero digit, so 1001 gives 壹仟零壹 and
                // 1010 gives 壹仟零壹拾.
                int digit = part / (int)Math.Pow(10, i) % 10;
                if (digit == 0)
                {
                    bZero = sb.Length > 0;
                    continue;
                }
                if (bZero)
                {
                    sb.Append("零");
                    bZero = false;
                }
                sb.Append(m_szDigits[digit]).Append(m_arrUnits[i]);
            }
            return sb.ToString();
        }
    }
}

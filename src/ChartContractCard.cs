using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MemberClient.Controls
{
    /// <summary>
    /// 商品报价牌:商品名称、最新价、买卖档位及行情明细,自绘。
    /// 点击一个价格时触发SubmitOrderEvent,带出该价格(点卖价为买入,点买价为卖出)
    /// </summary>
    public class ChartContractCard : UserControl
    {
        /// <summary>
        /// 点击价格下单委托
        /// </summary>
        /// <param name="e">商品、买卖方向与价格</param>
        public delegate void Del_SubmitOrder(OrderSubmitInfo e);

        /// <summary>
        /// 点击价格事件
        /// </summary>
        public event Del_SubmitOrder SubmitOrderEvent;

        /// <summary>
        /// 报价牌的一行
        /// </summary>
        private class CardRow
        {
            public string m_szTitle = String.Empty;
            public string m_szPrice = String.Empty;
            public string m_szQty = String.Empty;
            public decimal m_dbPrice = 0;
            /// <summary>
            /// 点击该行的买卖方向:0 不可点击,1 买,2 卖
            /// </summary>
            public int m_iBuyOrSellType = 0;
            /// <summary>
            /// 行上方画分隔线
            /// </summary>
            public bool m_bSeparator = false;
        }

        /// <summary>
        /// 档位名称
        /// </summary>
        private static readonly string[] m_arrFileName = new string[] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        /// <summary>
        /// 显示的商品
        /// </summary>
        private ContractInfo m_oContractInfo = null;

        /// <summary>
        /// 当前绘制的行
        /// </summary>
        private List<CardRow> m_listRows = new List<CardRow>();

        /// <summary>
        /// 右键菜单
        /// </summary>
        private ContextMenuStrip m_menuRight = new ContextMenuStrip();

        private ChartContractCardColorTable m_oColorTable = new ChartContractCardColorTable();
        /// <summary>
        /// 颜色表
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ChartContractCardColorTable ColorTable
        {
            get { return m_oColorTable; }
            set
            {
                m_oColorTable = value ?? new ChartContractCardColorTable();
                this.Invalidate();
            }
        }

        private bool m_bIsShowContractName = true;
        /// <summary>
        /// 是否显示商品名称
        /// </summary>
        public bool IsShowContractName
        {
            get { return m_bIsShowContractName; }
            set { m_bIsShowContractName = value; this.RefreshRows(); }
        }

        private bool m_bIsShowContractPrice = true;
        /// <summary>
        /// 是否显示最新价、涨跌、涨幅
        /// </summary>
        public bool IsShowContractPrice
        {
            get { return m_bIsShowContractPrice; }
            set { m_bIsShowContractPrice = value; this.RefreshRows(); }
        }

        private bool m_bIsShowOrderPrice = true;
        /// <summary>
        /// 是否显示买卖档位
        /// </summary>
        public bool IsShowOrderPrice
        {
            get { return m_bIsShowOrderPrice; }
            set { m_bIsShowOrderPrice = value; this.RefreshRows(); }
        }

        private bool m_bIsShowPriceDetatil = true;
        /// <summary>
        /// 是否显示今开、最高、最低、昨收、昨结、成交量、持仓量
        /// </summary>
        public bool IsShowPriceDetatil
        {
            get { return m_bIsShowPriceDetatil; }
            set { m_bIsShowPriceDetatil = value; this.RefreshRows(); }
        }

        private bool m_bIsShowRightMenu = true;
        /// <summary>
        /// 是否显示右键菜单(买入/卖出)
        /// </summary>
        public bool IsShowRightMenu
        {
            get { return m_bIsShowRightMenu; }
            set
            {
                m_bIsShowRightMenu = value;
                this.ContextMenuStrip = value ? m_menuRight : null;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChartContractCard()
        {
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;

            ToolStripMenuItem menuitem_buy = new ToolStripMenuItem("订立买入");
            menuitem_buy.Name = "menuitem_buy";
            ToolStripMenuItem menuitem_sell = new ToolStripMenuItem("订立卖出");
            menuitem_sell.Name = "menuitem_sell";
            m_menuRight.Items.AddRange(new ToolStripItem[] { menuitem_buy, menuitem_sell });
            m_menuRight.ItemClicked += new ToolStripItemClickedEventHandler(menu_right_ItemClicked);
            this.ContextMenuStrip = m_menuRight;
        }

        #region 数据
        /// <summary>
        /// 设置显示的商品(含其行情与档位)
        /// </summary>
        /// <param name="info">商品</param>
        public void InitContractInfo(ContractInfo info)
        {
            m_oContractInfo = info;
            this.RefreshRows();
        }

        /// <summary>
        /// 更新行情(只接受当前商品的行情)
        /// </summary>
        /// <param name="quote">行情</param>
        public void UpdateQuotePrice(Quote quote)
        {
            if (m_oContractInfo != null && quote != null && quote.id == m_oContractInfo.m_lId)
            {
                m_oContractInfo.QuoteInfo = quote;
                this.RefreshRows();
            }
        }

        /// <summary>
        /// 更新买卖档位(只接受当前商品的档位)
        /// </summary>
        /// <param name="pv">档位</param>
        public void UpdateQuotePVPrice(QuotePV pv)
        {
            if (m_oContractInfo != null && pv != null && pv.ctid == m_oContractInfo.m_lId)
            {
                m_oContractInfo.QuotePVInfo = pv;
                this.RefreshRows();
            }
        }

        /// <summary>
        /// 重建要绘制的行并重绘
        /// </summary>
        private void RefreshRows()
        {
            try
            {
                m_listRows = this.BuildRows();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 按显示开关生成各行
        /// </summary>
        private List<CardRow> BuildRows()
        {
            List<CardRow> rows = new List<CardRow>();
            ContractInfo ci = m_oContractInfo;
            if (ci == null)
            {
                return rows;
            }
            Quote q = ci.QuoteInfo;
            QuotePV pv = ci.QuotePVInfo;
            if (m_bIsShowContractPrice)
            {
                rows.Add(new CardRow() { m_szTitle = "最新", m_szPrice = ci.GetCurLastPrice_sz(), m_dbPrice = q.n, m_szQty = ci.GetCurVolume(), m_iBuyOrSellType = -1 });
                rows.Add(new CardRow() { m_szTitle = "涨跌", m_szPrice = ci.GetChangeValue(), m_dbPrice = q.n });
                string szPercent = ci.GetChangePercent();
                rows.Add(new CardRow() { m_szTitle = "涨幅", m_szPrice = szPercent == GlobalInfo.g_szPriceBlankFlag ? szPercent : szPercent + "%", m_dbPrice = q.n });
            }
            if (m_bIsShowOrderPrice)
            {
                // 卖档自高向低(卖N…卖一),其下为买一…买N
                int iFileNumber = Math.Max(1, ci.m_iPriceFileNumber);
                for (int i = iFileNumber; i >= 1; i--)
                {
                    CardRow row = new CardRow();
                    row.m_szTitle = "卖" + this.GetFileName(i);
                    row.m_szPrice = ci.GetCurSellBuyBuyFile_Price(i);
                    row.m_szQty = ci.GetCurSellBuyBuyFile_Qty(i);
                    row.m_dbPrice = pv.s != null && pv.s.Count >= i ? pv.s[i - 1].p : 0;
                    row.m_iBuyOrSellType = (int)enBuyOrSellType.Buy;
                    row.m_bSeparator = rows.Count > 0 && i == iFileNumber;
                    rows.Add(row);
                }
                for (int i = 1; i <= iFileNumber; i++)
                {
                    CardRow row = new CardRow();
                    row.m_szTitle = "买" + this.GetFileName(i);
                    row.m_szPrice = ci.GetCurSellBuyBuyFile_Price(-i);
                    row.m_szQty = ci.GetCurSellBuyBuyFile_Qty(-i);
                    row.m_dbPrice = pv.b != null && pv.b.Count >= i ? pv.b[i - 1].p : 0;
                    row.m_iBuyOrSellType = (int)enBuyOrSellType.Sell;
                    row.m_bSeparator = i == 1;
                    rows.Add(row);
                }
            }
            if (m_bIsShowPriceDetatil)
            {
                bool bFirst = rows.Count > 0;
                rows.Add(new CardRow() { m_szTitle = "今开", m_szPrice = ci.GetOpenPrice_sz(), m_dbPrice = ci.m_dbTodayOpenPrice, m_bSeparator = bFirst });
                rows.Add(new CardRow() { m_szTitle = "最高", m_szPrice = ci.GetCurHighPrice_sz(), m_dbPrice = q.h });
                rows.Add(new CardRow() { m_szTitle = "最低", m_szPrice = ci.GetCurLowPrice_sz(), m_dbPrice = q.l });
                rows.Add(new CardRow() { m_szTitle = "昨收", m_szPrice = ci.GetZuoShouPrice_sz() });
                rows.Add(new CardRow() { m_szTitle = "昨结", m_szPrice = ci.GetZuoJiePrice_sz() });
                rows.Add(new CardRow() { m_szTitle = "成交量", m_szQty = ci.GetVolume() });
                rows.Add(new CardRow() { m_szTitle = "持仓量", m_szQty = ci.GetHoldVolume() });
            }
            return rows;
        }

        /// <summary>
        /// 档位名称(一、二…)
        /// </summary>
        private string GetFileName(int i)
        {
            return i <= m_arrFileName.Length ? m_arrFileName[i - 1] : i.ToString();
        }
        #endregion

        #region 绘制
        /// <summary>
        /// 标题行高度
        /// </summary>
        private int TitleHeight
        {
            get { return m_bIsShowContractName ? m_oColorTable.RowHeight + 6 : 0; }
        }

        /// <summary>
        /// 价格颜色:高于昨结为涨色,低于为跌色,其余为普通色
        /// </summary>
        private Color GetPriceColor(CardRow row)
        {
            Color color = m_oColorTable.CommonColor;
            if (m_oContractInfo != null && row.m_dbPrice > 0 && m_oContractInfo.m_dbYesReckonPrice > 0)
            {
                if (row.m_dbPrice > m_oContractInfo.m_dbYesReckonPrice)
                {
                    color = m_oColorTable.UpColor;
                }
                else if (row.m_dbPrice < m_oContractInfo.m_dbYesReckonPrice)
                {
                    color = m_oColorTable.DownColor;
                }
            }
            return color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                Graphics g = e.Graphics;
                ChartContractCardColorTable ct = m_oColorTable;
                int iWidth = this.ClientSize.Width;
                using (Pen penBorder = new Pen(ct.BorderColor, ct.BorderWidth))
                using (Font fontTitle = new Font("宋体", ct.Title_FontSize, FontStyle.Bold))
                using (Font fontCommon = new Font("宋体", ct.CommonFontSize))
                using (Brush brushTitle = new SolidBrush(ct.TitleColor))
                using (Brush brushCommon = new SolidBrush(ct.CommonColor))
                using (Brush brushQty = new SolidBrush(ct.QquantityColor))
                using (StringFormat sfLeft = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
                using (StringFormat sfCenter = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (StringFormat sfRight = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                {
                    int y = 0;
                    if (m_bIsShowContractName)
                    {
                        string szName = m_oContractInfo != null ? m_oContractInfo.m_szName : String.Empty;
                        g.DrawString(szName, fontTitle, brushTitle, new RectangleF(0, 0, iWidth, this.TitleHeight), sfCenter);
                        y = this.TitleHeight;
                        g.DrawLine(penBorder, 0, y, iWidth, y);
                    }
                    // 三栏:名称 | 价格 | 数量
                    float fTitleWidth = iWidth * 0.3F;
                    float fPriceWidth = iWidth * 0.38F;
                    foreach (CardRow row in m_listRows)
                    {
                        if (row.m_bSeparator)
                        {
                            g.DrawLine(penBorder, 0, y, iWidth, y);
                        }
                        g.DrawString(row.m_szTitle, fontCommon, brushCommon, new RectangleF(4, y, fTitleWidth, ct.RowHeight), sfLeft);
                        using (Brush brushPrice = new SolidBrush(this.GetPriceColor(row)))
                        {
                            g.DrawString(row.m_szPrice, fontCommon, brushPrice, new RectangleF(fTitleWidth, y, fPriceWidth, ct.RowHeight), sfRight);
                        }
                        g.DrawString(row.m_szQty, fontCommon, brushQty, new RectangleF(fTitleWidth + fPriceWidth, y, iWidth - fTitleWidth - fPriceWidth - 4, ct.RowHeight), sfRight);
                        y += ct.RowHeight;
                    }
                    g.DrawRectangle(penBorder, 0, 0, iWidth - 1, this.ClientSize.Height - 1);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion

        #region 鼠标
        /// <summary>
        /// 坐标所在的行,不在任何行上时为null
        /// </summary>
        private CardRow GetRowAt(Point pt)
        {
            int iRowHeight = Math.Max(1, m_oColorTable.RowHeight);
            int y = pt.Y - this.TitleHeight;
            if (y >= 0)
            {
                int index = y / iRowHeight;
                if (index < m_listRows.Count)
                {
                    return m_listRows[index];
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CardRow row = this.GetRowAt(e.Location);
            this.Cursor = (row != null && row.m_iBuyOrSellType != 0 && row.m_dbPrice > 0) ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    CardRow row = this.GetRowAt(e.Location);
                    if (row != null && row.m_iBuyOrSellType != 0 && row.m_dbPrice > 0)
                    {
                        OrderSubmitInfo info = new OrderSubmitInfo();
                        info.m_lContractId = m_oContractInfo.m_lId;
                        if (row.m_iBuyOrSellType > 0)
                        {
                            info.m_iBuyOrSellType = row.m_iBuyOrSellType;
                        }
                        info.m_dbSumitPrice = row.m_dbPrice;
                        this.RaiseSubmitOrder(info);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 右键菜单:买入取卖一价,卖出取买一价
        /// </summary>
        private void menu_right_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (m_oContractInfo != null)
                {
                    QuotePV pv = m_oContractInfo.QuotePVInfo;
                    OrderSubmitInfo info = new OrderSubmitInfo();
                    info.m_lContractId = m_oContractInfo.m_lId;
                    if (e.ClickedItem.Name.Equals("menuitem_buy"))
                    {
                        info.m_iBuyOrSellType = (int)enBuyOrSellType.Buy;
                        info.m_dbSumitPrice = pv.s != null && pv.s.Count > 0 ? pv.s[0].p : 0;
                    }
                    else
                    {
                        info.m_iBuyOrSellType = (int)enBuyOrSellType.Sell;
                        info.m_dbSumitPrice = pv.b != null && pv.b.Count > 0 ? pv.b[0].p : 0;
                    }
                    this.RaiseSubmitOrder(info);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 触发点击价格事件
        /// </summary>
        private void RaiseSubmitOrder(OrderSubmitInfo info)
        {
            Del_SubmitOrder handler = SubmitOrderEvent;
            if (handler != null)
            {
                handler(info);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_menuRight.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

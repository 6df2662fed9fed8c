/*
 * A WinForms card that shows one contract's quote: its name, sell and buy prices, high and low,
 * and quote time. The host pushes each new quote through UpdateQuote, which tints the background
 * by comparing the incoming n with the stored one, stores the quote in ContractInfo and then
 * refreshes the labels through UpdateControlText. Mouse handlers raise OpenChart, from a
 * double-click on the name label or the chart menu item, and OpenTickChart, from any mouse press;
 * both pass the result of Copy() rather than the card's own ContractInfo. Every handler catches
 * exceptions and writes them to Program.g_HSLog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MemberClient
{
    public partial class QuoteCardControl : UserControl
    {
        /// <summary>
        /// Raised by a left double-click on the contract name label or by choosing the chart item
        /// in the context menu.
        /// </summary>
        public delegate void del_OpenChart(object sender, ContractInfo info);
        public event del_OpenChart OpenChart;

        /// <summary>
        /// Raised on every mouse press over the card or any of its labels, whichever button is
        /// pressed.
        /// </summary>
        public delegate void del_OpenTickChart(object sender, ContractInfo info);
        public event del_OpenTickChart OpenTickChart;


        /// <summary>
        /// Starts as an empty ContractInfo, so Load and UpdateQuote have an instance before the
        /// host assigns one. The setter accepts null, which the null checks in the other methods
        /// test for.
        /// </summary>
        private ContractInfo m_oContractInfo = new ContractInfo();
        public ContractInfo ContractInfo
        {
            get { return m_oContractInfo; }
            set { m_oContractInfo = value; }
        }

        /// <summary>
        /// Set on right-click: Sell when the press is in the left half of the card, Buy when it is
        /// in the right half.
        /// </summary>
        enBuyOrSellType m_enBSType = enBuyOrSellType.Sell;

        /// <summary>
        /// Replaces the 15pt price font when a price string is longer than six characters, so that
        /// wide prices fit the 75-pixel price labels.
        /// </summary>
        Font m_oPriceFont_Narrow = new Font("宋体", 11F, FontStyle.Bold);
        public QuoteCardControl()
        {
            // Must run first, because the labels used by the reflection calls below are created
            // here.
            InitializeComponent();

            //开启双缓冲避免闪烁；  
            l_sell_bsflag.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_sell_bsflag, true, null);

            l_sell_price.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_sell_price, true, null);

            l_low.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_low, true, null);
            l_low_price.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_low_price, true, null);

            l_buy_bsflag.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_buy_bsflag, true, null);

            l_buy_price.GetType().GetProperty("DoubleBuffered",
           System.Reflection.BindingFlags.NonPublic |
           System.Reflection.BindingFlags.Instance
           ).SetValue(l_buy_price, true, null);

            l_high.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_high, true, null);

            l_high_prcie.GetType().GetProperty("DoubleBuffered",
           System.Reflection.BindingFlags.NonPublic |
           System.Reflection.BindingFlags.Instance
           ).SetValue(l_high_prcie, true, null);

            l_contract.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_contract, true, null);

            l_time.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(l_time, true, null);


            this.GetType().GetProperty("DoubleBuffered",
            System.Reflection.BindingFlags.NonPublic |
            System.Reflection.BindingFlags.Instance
            ).SetValue(this, true, null);
        }

        /// <summary>
        /// Tints the whole control rather than the price labels. The labels have transparent
        /// backgrounds, so the tint shows through them.
        /// </summary>
        private void SePriceBlackColor(Color color)
        {
            BackColor = color;
        }

        private void QuoteCardControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Neutral beige, the same color UpdateQuote uses when the new n equals the stored
                // one.
                SePriceBlackColor(Color.FromArgb(240, 239, 220));
                if (ContractInfo != null)
                {
                    UpdateControlText();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void UpdateControlText()
        {
            try
            {
                if (ContractInfo != null)
                {
                    l_contract.Text = ContractInfo.m_szName;
                    l_sell_price.Text = ContractInfo.GetCurSellPrice_sz();
                    l_buy_price.Text = ContractInfo.GetCurBuyPrice_sz();
                    l_high_prcie.Text = ContractInfo.GetCurHighPrice_sz();
                    l_low_price.Text = ContractInfo.GetCurLowPrice_sz();
                    // Example: "1234.567" has 8 characters, so both price labels switch to the
                    // narrow font together and stay matched. Nothing here switches them back when
                    // later prices are shorter.
                    if (l_sell_price.Text.Length > 6 || l_buy_price.Text.Length > 6)
                    {
                        l_sell_price.Font = m_oPriceFont_Narrow;
                        l_buy_price.Font = m_oPriceFont_Narrow;
                    }

                    DateTime dt;
                    // A parseable qt is shown as time of day only, so "9:05:03" becomes
                    // "09:05:03". Text that does not parse is shown unchanged.
                    if (DateTime.TryParse(ContractInfo.QuoteInfo.qt, out dt))
                    {
                        l_time.Text = dt.ToString("HH:mm:ss");
                    }
                    else
                    {
                        l_time.Text = ContractInfo.QuoteInfo.qt;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        public void UpdateQuote(Quote quote)
        {
            try
            {
                if (quote != null)
                {
                    // A stored n of zero or less means there is nothing to compare against, so the
                    // card gets a gray tint. Otherwise, with a stored n of 100, an incoming 101
                    // gives red, 99 gives green and 100 gives beige.
                    if (ContractInfo.QuoteInfo.n > 0)
                    {
                        if (quote.n > ContractInfo.QuoteInfo.n)
                        {
                            SePriceBlackColor(Color.FromArgb(230, 0, 0));
                        }
                        else if (quote.n < ContractInfo.QuoteInfo.n)
                        {
                            SePriceBlackColor(Color.FromArgb(0, 230, 0));
                        }
                        else
                        {
                            SePriceBlackColor(Color.FromArgb(240, 239, 220));
                        }
                    }
                    else
                    {
                        SePriceBlackColor(Color.FromArgb(229, 227, 227));
                    }

                    // Replaced only after the comparison, because the comparison reads the old n.
                    // The labels are then refreshed from the new quote.
                    ContractInfo.QuoteInfo = quote;
                    UpdateControlText();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void NTContractPrice_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && ContractInfo != null)
                {
                    // Despite the name, this point is in this control's client coordinates, the
                    // same coordinates as l_contract.Location. Only double-clicks over the name
                    // label's bounds open the chart, even though every label is wired to this
                    // handler.
                    Point pt_screen = this.PointToClient(Control.MousePosition);
                    Rectangle rect = new Rectangle();
                    rect.X = l_contract.Location.X;
                    rect.Y = l_contract.Location.Y;
                    rect.Width = l_contract.Width;
                    rect.Height = l_contract.Height;

                    if (true == rect.Contains(pt_screen))
                    {
                        if (m_oContractInfo != null && OpenChart != null)
                        {
                            OpenChart.Invoke(this, m_oContractInfo.Copy());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void NTContractPrice_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Covers the left half of the client area: with a width of 170, width >> 1
                    // gives 85. The sell price sits on the left and the buy price on the right, so
                    // the click side sets the side.
                    Rectangle rect = new Rectangle();
                    rect.X = this.ClientRectangle.X;
                    rect.Y = this.ClientRectangle.Y;
                    rect.Height = this.ClientRectangle.Height;
                    rect.Width = this.ClientRectangle.Width >> 1;
                    Point pt_screen = this.PointToClient(Control.MousePosition);
                    bool bRet = rect.Contains(pt_screen);
                    if (true == bRet)
                    {
                        m_enBSType = enBuyOrSellType.Sell;
                    }
                    else
                    {
                        m_enBSType = enBuyOrSellType.Buy;
                    }
                }

                // Runs for every button and after the side update. A right-click therefore records
                // the side and also raises OpenTickChart, while the attached ContextMenuStrip
                // opens as well.
                if (m_oContractInfo != null && OpenTickChart != null)
                {
                    OpenTickChart.Invoke(this, m_oContractInfo.Copy());
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (ContractInfo != null)
                {
                    // Matches the item by its Name string, so renaming menuitem_chart in the
                    // designer stops this branch. The open and close items have no branch here.
                    if (e.ClickedItem.Name.Equals("menuitem_chart") == true)
                    {
                        if (m_oContractInfo != null && OpenChart != null)
                        {
                            OpenChart.Invoke(this, m_oContractInfo.Copy());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        private void QuoteCardControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Wired to the card and to l_traderival, so moving over either of them shows the hand
            // cursor.
            Cursor = Cursors.Hand;
        }
    }
}

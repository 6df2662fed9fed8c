// Stand-in for the maker's HolyskyComm.tool.HSViewTool: the pager bar under a result grid.
using System;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm.library;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 分页工具条:首页、上一页、下一页、尾页,页码从1起。
    /// 换页时只触发PageChangeEvent(新页码),当前页由窗体收到结果后设置CurPage
    /// </summary>
    public class HSViewTool : UserControl
    {
        /// <summary>
        /// 换页委托
        /// </summary>
        /// <param name="page">要显示的页码(从1起)</param>
        public delegate void PageChange(int page);

        /// <summary>
        /// 换页事件
        /// </summary>
        public event PageChange PageChangeEvent;

        private readonly Button m_btnFirst = new Button();
        private readonly Button m_btnPrev = new Button();
        private readonly Button m_btnNext = new Button();
        private readonly Button m_btnLast = new Button();
        private readonly Label m_lblInfo = new Label();

        private int m_iCurPage = 0;
        private int m_iMaxPage = 0;
        private int m_iPageRecordCount = 50;
        private int m_iRecordTotalCount = 0;
        private enViewRight m_eOperateRight;

        /// <summary>
        /// 构造函数
        /// </summary>
        public HSViewTool()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.WrapContents = false;
            panel.Margin = new Padding(0);
            AddButton(panel, m_btnFirst, "首页", delegate { return 1; });
            AddButton(panel, m_btnPrev, "上一页", delegate { return m_iCurPage - 1; });
            AddButton(panel, m_btnNext, "下一页", delegate { return m_iCurPage + 1; });
            AddButton(panel, m_btnLast, "尾页", delegate { return m_iMaxPage; });
            m_lblInfo.AutoSize = true;
            m_lblInfo.Margin = new Padding(8, 5, 0, 0);
            panel.Controls.Add(m_lblInfo);
            Controls.Add(panel);
            RefreshView();
        }

        /// <summary>
        /// 当前页(从1起,0为无数据)
        /// </summary>
        public int CurPage
        {
            get { return m_iCurPage; }
            set { m_iCurPage = value; RefreshView(); }
        }

        /// <summary>
        /// 总页数(设置RecordTotalCount或PageRecordCount时重新计算)
        /// </summary>
        public int MaxPage
        {
            get { return m_iMaxPage; }
            set { m_iMaxPage = value; RefreshView(); }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageRecordCount
        {
            get { return m_iPageRecordCount; }
            set { m_iPageRecordCount = value; CalcMaxPage(); }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        public int RecordTotalCount
        {
            get { return m_iRecordTotalCount; }
            set { m_iRecordTotalCount = value; CalcMaxPage(); }
        }

        /// <summary>
        /// 操作权限:Legal时可换页
        /// </summary>
        public enViewRight OperateRight
        {
            get { return m_eOperateRight; }
            set { m_eOperateRight = value; RefreshView(); }
        }

        private void AddButton(FlowLayoutPanel panel, Button btn, string szText, Func<int> fnPage)
        {
            btn.Text = szText;
            btn.AutoSize = true;
            btn.Margin = new Padding(2, 0, 2, 0);
            btn.FlatStyle = FlatStyle.Flat;
            btn.Click += delegate
            {
                int iPage = fnPage();
                if (iPage >= 1 && iPage <= m_iMaxPage && iPage != m_iCurPage && PageChangeEvent != null)
                {
                    PageChangeEvent(iPage);
                }
            };
            panel.Controls.Add(btn);
        }

        private void CalcMaxPage()
        {
            m_iMaxPage = m_iPageRecordCount > 0 ? (m_iRecordTotalCount + m_iPageRecordCount - 1) / m_iPageRecordCount : 0;
            RefreshView();
        }

        /// <summary>
        /// 刷新页码显示与按钮可用状态
        /// </summary>
        private void RefreshView()
        {
            bool bLegal = m_eOperateRight == enViewRight.Legal;
            m_btnFirst.Enabled = m_btnPrev.Enabled = bLegal && m_iCurPage > 1;
            m_btnNext.Enabled = m_btnLast.Enabled = bLegal && m_iCurPage < m_iMaxPage;
            m_lblInfo.Text = string.Format("第{0}/{1}页  共{2}条", m_iCurPage, m_iMaxPage, m_iRecordTotalCount);
        }
    }
}

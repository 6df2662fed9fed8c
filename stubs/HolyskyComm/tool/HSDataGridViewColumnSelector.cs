// Stand-in for the maker's HolyskyComm.tool.HSDataGridViewColumnSelector: column chooser opened from a grid's top-left corner.
using System.Drawing;
using System.Windows.Forms;

namespace HolyskyComm.tool
{
    /// <summary>
    /// 列选择器:点击表格左上角(左上角表头单元格;无行头时为首列表头左端的图标处)弹出列清单,勾选即显示该列,取消即隐藏。
    /// 构造后挂在表格的事件上,无需保留引用
    /// </summary>
    public class HSDataGridViewColumnSelector
    {
        /// <summary>
        /// 所属表格
        /// </summary>
        private readonly DataGridView m_oView;

        /// <summary>
        /// 前若干列固定显示,不列入清单
        /// </summary>
        private readonly int m_iFixedColumnCount;

        /// <summary>
        /// 无行头的表格:首列表头左端这一宽度内(布局图标所在处)为左上角
        /// </summary>
        private const int CORNER_WIDTH = 30;

        /// <summary>
        /// 弹出的列清单
        /// </summary>
        private readonly CheckedListBox m_lstColumn = new CheckedListBox();
        private readonly ToolStripDropDown m_oPopup = new ToolStripDropDown();

        /// <summary>
        /// 清单填充中(不响应勾选变化)
        /// </summary>
        private bool m_bFilling = false;

        /// <summary>
        /// 构造函数(全部列可选)
        /// </summary>
        /// <param name="view">表格</param>
        public HSDataGridViewColumnSelector(DataGridView view)
            : this(view, 0)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="view">表格</param>
        /// <param name="iFixedColumnCount">前若干列固定显示,不列入清单</param>
        public HSDataGridViewColumnSelector(DataGridView view, int iFixedColumnCount)
        {
            m_oView = view;
            m_iFixedColumnCount = iFixedColumnCount;

            m_lstColumn.CheckOnClick = true;
            m_lstColumn.BorderStyle = BorderStyle.None;
            m_lstColumn.ItemCheck += new ItemCheckEventHandler(List_ItemCheck);
            ToolStripControlHost host = new ToolStripControlHost(m_lstColumn);
            host.Padding = Padding.Empty;
            host.Margin = Padding.Empty;
            host.AutoSize = false;
            host.ControlAlign = ContentAlignment.TopLeft;
            m_oPopup.Padding = Padding.Empty;
            m_oPopup.Items.Add(host);

            m_oView.MouseClick += new MouseEventHandler(View_MouseClick);
        }

        /// <summary>
        /// 点击左上角时弹出列清单
        /// </summary>
        private void View_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridViewHitTestType eHit = m_oView.HitTest(e.X, e.Y).Type;
            bool bCorner = eHit == DataGridViewHitTestType.TopLeftHeader || (!m_oView.RowHeadersVisible && eHit == DataGridViewHitTestType.ColumnHeader && e.X < CORNER_WIDTH);
            if (e.Button != MouseButtons.Left || !bCorner)
            {
                return;
            }
            m_bFilling = true;
            m_lstColumn.Items.Clear();
            foreach (DataGridViewColumn col in m_oView.Columns)
            {
                if (col.Index >= m_iFixedColumnCount)
                {
                    m_lstColumn.Items.Add(new ColumnItem(col), col.Visible);
                }
            }
            m_bFilling = false;
            if (m_lstColumn.Items.Count == 0)
            {
                return;
            }
            int iHeight = System.Math.Min(m_lstColumn.ItemHeight * m_lstColumn.Items.Count + 6, 400);
            m_lstColumn.Size = new Size(180, iHeight);
            m_oPopup.Items[0].Size = m_lstColumn.Size;
            m_oPopup.Show(m_oView, new Point(0, m_oView.ColumnHeadersHeight));
        }

        /// <summary>
        /// 勾选变化:显示或隐藏对应列
        /// </summary>
        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_bFilling)
            {
                return;
            }
            ColumnItem item = m_lstColumn.Items[e.Index] as ColumnItem;
            if (item != null)
            {
                item.Column.Visible = e.NewValue == CheckState.Checked;
            }
        }

        /// <summary>
        /// 清单项:显示列标题
        /// </summary>
        private class ColumnItem
        {
            public ColumnItem(DataGridViewColumn column)
            {
                Column = column;
            }

            public DataGridViewColumn Column { get; private set; }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Column.HeaderText) ? Column.Name : Column.HeaderText;
            }
        }
    }
}

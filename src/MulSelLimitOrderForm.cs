/*
 * Extends the order grid with a frozen image column at position 0 that draws a check mark for each
 * row, keeping the checked order numbers in a list instead of in cell values. Clicks on that
 * column or its header, or on the select-all button, change the list, and CellFormatting paints
 * from it. When the grid data changes, entries that are no longer cancelable are pruned.
 * Cancellation uses the checked numbers when there are any, otherwise the base class's selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MemberClient
{
    /// <summary>
    /// 委托单窗体(多选撤单):勾选多张可撤的委托单后一次撤销
    /// </summary>
    public partial class MulSelLimitOrderForm : LimitOrderForm
    {
        /// <summary>
        /// 已勾选的委托单号
        /// </summary>
        private List<string> m_listChecked = new List<string>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MulSelLimitOrderForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化表格:在首列加入勾选列
        /// </summary>
        protected override void InitView()
        {
            // The base call runs first so the grid's columns exist. Inserting at index 0 shifts
            // the other column indexes, so the handlers here find the check column by its name.
            base.InitView();
            try
            {
                DataGridViewImageColumn column = new DataGridViewImageColumn();
                column.Name = m_szCheckColumn;
                column.HeaderText = "";
                column.Width = 30;
                column.MinimumWidth = 30;
                column.Resizable = DataGridViewTriState.False;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.ImageLayout = DataGridViewImageCellLayout.Normal;
                view_main.Columns.Insert(0, column);
                // DisplayIndex 0 and Frozen keep the column leftmost while the grid scrolls
                // horizontally.
                column.DisplayIndex = 0;
                column.Frozen = true;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 去掉已不存在或已不可撤的勾选
        /// </summary>
        protected override void OnViewDataChanged()
        {
            // Any checked number whose order is gone or no longer passes IsCancleStatus is
            // removed. The repaint then lets CellFormatting redraw the images.
            m_listChecked.RemoveAll(number => !IsCancleStatus(number));
            view_main.Invalidate();
        }

        /// <summary>
        /// 要撤销的委托单号:有勾选时为勾选的委托单,否则为选中的委托单
        /// </summary>
        protected override List<string> GetCancleOrderNumbers()
        {
            if (m_listChecked.Count > 0)
            {
                // A copy is returned, so later check changes do not alter the list handed to the
                // caller.
                return new List<string>(m_listChecked);
            }
            return base.GetCancleOrderNumbers();
        }

        /// <summary>
        /// 行的委托单号
        /// </summary>
        private string GetRowOrderNumber(int rowIndex)
        {
            object value = view_main.Rows[rowIndex].Cells[MyKeys.LimitOrder_ordernumber].Value;
            // A row without a number maps to the empty string.
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// 勾选状态与勾选/未勾选图片
        /// </summary>
        private void view_main_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name == m_szCheckColumn)
            {
                // The image is chosen on every paint from list membership. FormattingApplied tells
                // the grid to use e.Value as is.
                e.Value = m_listChecked.Contains(GetRowOrderNumber(e.RowIndex)) ? GlobalInfo.g_pngGridViewCheck : GlobalInfo.g_pngGridViewUnCheck;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// 点击勾选列:勾选或取消一张可撤的委托单
        /// </summary>
        private void view_main_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name == m_szCheckColumn)
                {
                    string number = GetRowOrderNumber(e.RowIndex);
                    // Unchecking is always allowed. Checking happens only when IsCancleStatus
                    // accepts the number, so clicks on rows that cannot be cancelled are ignored.
                    if (m_listChecked.Contains(number))
                    {
                        m_listChecked.Remove(number);
                    }
                    else if (IsCancleStatus(number))
                    {
                        m_listChecked.Add(number);
                    }
                    view_main.InvalidateCell(e.ColumnIndex, e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 点击勾选列标题或全选按钮:全部勾选可撤的委托单,已全部勾选时全部取消
        /// </summary>
        private void SelectAll()
        {
            List<string> listAll = new List<string>();
            for (int i = 0; i < view_main.Rows.Count; i++)
            {
                string number = GetRowOrderNumber(i);
                if (IsCancleStatus(number))
                {
                    listAll.Add(number);
                }
            }
            // Toggles the selection. For example, with three cancelable rows all checked, every
            // check is cleared; with two of the three checked, all three become checked. With no
            // cancelable rows, the list ends up empty, and checks on rows that are not cancelable
            // are dropped in every case.
            bool bAllChecked = listAll.Count > 0 && listAll.TrueForAll(number => m_listChecked.Contains(number));
            m_listChecked.Clear();
            if (!bAllChecked)
            {
                m_listChecked.AddRange(listAll);
            }
            view_main.Invalidate();
        }

        private void view_main_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0 && view_main.Columns[e.ColumnIndex].Name == m_szCheckColumn)
            {
                SelectAll();
            }
        }

        private void b_selectall_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void b_cancle_Click(object sender, EventArgs e)
        {
            // A copy is passed, so CancleOrders works on a list that later check changes do not
            // affect.
            CancleOrders(new List<string>(m_listChecked));
        }
    }
}

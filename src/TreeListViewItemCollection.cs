/*
 * Holds one level of the tree in a List. The collection belongs either to a TreeListView (the
 * roots) or to an item (its children), and it finds its view by walking up the owner chain. Add
 * places a node by the view's comparer and, once the collection is attached to a view, has the
 * view show the node's subtree. Clear detaches the nodes and hides their rows. SetChecked and
 * GetCheckedItems walk the whole subtree in pre-order.
 */
namespace MemberClient.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// 树形列表的节点集合：树形列表的根节点，或一个节点的子节点。
    /// 节点按所属树形列表的 Comparer 有序插入；已在树中的集合增删节点时同步列表的显示行。
    /// </summary>
    public class TreeListViewItemCollection : IEnumerable<TreeListViewItem>
    {
        private List<TreeListViewItem> m_listItems = new List<TreeListViewItem>();
        private TreeListView m_oOwnerView;
        private TreeListViewItem m_oOwnerItem;

        /// <summary>树形列表的根节点集合</summary>
        public TreeListViewItemCollection(TreeListView owner)
        {
            m_oOwnerView = owner;
        }

        /// <summary>节点的子节点集合</summary>
        public TreeListViewItemCollection(TreeListViewItem owner)
        {
            m_oOwnerItem = owner;
        }

        /// <summary>所属节点（根节点集合为 null）</summary>
        public TreeListViewItem OwnerItem
        {
            get { return m_oOwnerItem; }
        }

        /// <summary>所属的树形列表（集合尚未加入树时为 null）</summary>
        public TreeListView TreeListView
        {
            // For a child collection, the view comes through the owner item's Owner chain. It is
            // null until every ancestor has been added to a collection that reaches a view.
            get { return m_oOwnerView != null ? m_oOwnerView : m_oOwnerItem.TreeListView; }
        }

        public int Count
        {
            get { return m_listItems.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return m_listItems[index]; }
        }

        public int IndexOf(TreeListViewItem item)
        {
            return m_listItems.IndexOf(item);
        }

        /// <summary>
        /// 添加节点，返回它在集合中的位置。排序规则相等的节点保持添加的先后。
        /// </summary>
        public int Add(TreeListViewItem item)
        {
            // A node can belong to only one collection at a time; Clear resets Owner so that it
            // can be added again.
            if (item.Owner != null)
                throw new ArgumentException("节点已属于其它集合", "item");
            TreeListView view = this.TreeListView;
            // With no view there is no comparer, so nodes added before their parent joins a tree
            // stay in the order they were added. They are first displayed when the parent is
            // shown, because InsertRow includes all children.
            TreeListViewItemCollectionComparer comparer = view == null ? null : view.Comparer;
            int index = m_listItems.Count;
            if (comparer != null && comparer.SortOrder != SortOrder.None)
            {
                // This scans back from the end while the new node sorts strictly before the
                // previous one, so equal nodes keep their add order. For example, with "a" and "c"
                // in ascending order, "b" passes "c" and stops at "a", giving index 1.
                while (index > 0 && comparer.Compare(item, m_listItems[index - 1]) < 0)
                    index--;
            }
            m_listItems.Insert(index, item);
            // Owner must be set before ShowItem, which walks Owner and Parent to find the row
            // position.
            item.Owner = this;
            if (view != null)
                view.ShowItem(item);
            return index;
        }

        public void Clear()
        {
            TreeListView view = this.TreeListView;
            foreach (TreeListViewItem item in m_listItems)
            {
                // A child collection removes each node's rows separately, while the root
                // collection clears every row at once below.
                if (view != null && m_oOwnerItem != null)
                    view.HideItem(item, false);
                item.Owner = null;
            }
            if (view != null && m_oOwnerItem == null)
                view.HideItem(null, true);
            m_listItems.Clear();
        }

        /// <summary>勾选或取消全部节点及其子节点</summary>
        internal void SetChecked(bool value)
        {
            foreach (TreeListViewItem item in m_listItems)
            {
                // Setting Checked on a displayed row raises the view's ItemChecked.
                item.Checked = value;
                item.Items.SetChecked(value);
            }
        }

        /// <summary>按先序收集被勾选的节点</summary>
        internal void GetCheckedItems(List<TreeListViewItem> list)
        {
            foreach (TreeListViewItem item in m_listItems)
            {
                if (item.Checked)
                    list.Add(item);
                // Descendants are visited even when their parent is unchecked.
                item.Items.GetCheckedItems(list);
            }
        }

        public IEnumerator<TreeListViewItem> GetEnumerator()
        {
            return m_listItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_listItems.GetEnumerator();
        }

        /// <summary>
        /// 同级节点的比较器：按第 Column 列的文字比较，SortOrder 为降序时结果取反
        /// </summary>
        public class TreeListViewItemCollectionComparer : IComparer
        {
            private int m_iColumn;
            private SortOrder m_eSortOrder = SortOrder.Ascending;

            public int Column
            {
                get { return m_iColumn; }
                set { m_iColumn = value; }
            }

            public SortOrder SortOrder
            {
                get { return m_eSortOrder; }
                set { m_eSortOrder = value; }
            }

            public int Compare(object x, object y)
            {
                // A missing column or a non-ListViewItem compares as an empty string, and the
                // comparison follows the current culture.
                int result = string.Compare(GetText(x as ListViewItem), GetText(y as ListViewItem), StringComparison.CurrentCulture);
                // Only Descending changes the sign; Add skips ordering altogether when SortOrder
                // is None.
                return m_eSortOrder == SortOrder.Descending ? -result : result;
            }

            private string GetText(ListViewItem item)
            {
                if (item == null || m_iColumn >= item.SubItems.Count)
                    return string.Empty;
                return item.SubItems[m_iColumn].Text;
            }
        }
    }
}

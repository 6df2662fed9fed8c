/*
 * Shows a tree of TreeListViewItem nodes as a flat ListView in details view. Only the visible rows
 * live in base.Items, while the tree itself lives in TreeListViewItemCollection objects. When a
 * collection attached to this view gains a node, it calls ShowItem, which inserts the node and its
 * whole subtree in pre-order at the right row, indented by level. Clearing a collection calls
 * HideItem. In Recursive mode, OnItemChecked copies a node's check state to all its descendants,
 * and a flag keeps the nested check events from recursing again.
 */
namespace MemberClient.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// 勾选框类型：无、普通、递归（勾选父项时同时勾选其全部子项）
    /// </summary>
    public enum CheckBoxesTypes
    {
        None,
        Simple,
        Recursive
    }

    /// <summary>
    /// 树形列表（出库申请的仓单/条块列表）。
    /// 树由 TreeListViewItem 组成，显示时按层次展开为 ListView 的行（子项缩进），
    /// 不使用 Win32 ListView 消息，可在 Mono 下运行。
    /// </summary>
    public class TreeListView : ListView
    {
        private CheckBoxesTypes m_eCheckBoxes = CheckBoxesTypes.None;
        private TreeListViewItemCollection m_oItems;
        /// <summary>
        /// The default comparer sorts siblings by the text of column 0 in ascending order.
        /// </summary>
        private TreeListViewItemCollection.TreeListViewItemCollectionComparer m_oComparer = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
        /// <summary>正在递归勾选子项，子项的勾选事件不再向下传递</summary>
        private bool m_bChecking;

        public TreeListView()
        {
            m_oItems = new TreeListViewItemCollection(this);
            base.View = View.Details;
            base.FullRowSelect = true;
        }

        /// <summary>勾选框类型</summary>
        public new CheckBoxesTypes CheckBoxes
        {
            get { return m_eCheckBoxes; }
            set
            {
                m_eCheckBoxes = value;
                // The native check boxes are shown for both Simple and Recursive.
                base.CheckBoxes = value != CheckBoxesTypes.None;
            }
        }

        /// <summary>根节点集合</summary>
        public new TreeListViewItemCollection Items
        {
            // This hides ListView.Items, so callers reach the tree roots, while this class uses
            // base.Items for the displayed rows.
            get { return m_oItems; }
        }

        /// <summary>同级节点的排序规则（添加节点时按它插入）</summary>
        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer
        {
            get { return m_oComparer; }
            set { m_oComparer = value; }
        }

        /// <summary>所有层次中被勾选的节点（父节点在其子节点之前）</summary>
        public new TreeListViewItem[] CheckedItems
        {
            get
            {
                List<TreeListViewItem> list = new List<TreeListViewItem>();
                // Checked nodes are collected even when their parent is unchecked.
                m_oItems.GetCheckedItems(list);
                return list.ToArray();
            }
        }

        /// <summary>
        /// 递归模式下，勾选或取消一个节点时，其全部子节点随之勾选或取消
        /// </summary>
        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            // The base handler runs first, so ItemChecked subscribers see the clicked node before
            // its children change.
            base.OnItemChecked(e);
            TreeListViewItem item = e.Item as TreeListViewItem;
            // SetChecked already walks every level, and each child it sets raises ItemChecked
            // again. m_bChecking turns those nested events into no-ops, so each node is set only
            // once.
            if (m_bChecking || item == null || m_eCheckBoxes != CheckBoxesTypes.Recursive)
                return;
            m_bChecking = true;
            try
            {
                item.Items.SetChecked(item.Checked);
            }
            finally
            {
                m_bChecking = false;
            }
        }

        /// <summary>把节点及其子节点插入到列表的显示位置（紧接在它之前的同级节点的子树之后）</summary>
        internal void ShowItem(TreeListViewItem item)
        {
            int index = base.Items.Count;
            // Starting at the node and moving up through its ancestors, this looks for the nearest
            // displayed next sibling. The new subtree goes right before that sibling's row. For
            // example, with rows A(0), A1(1), B(2), adding A2 under A finds no sibling after A2,
            // but A's next sibling B is at row 2, giving A, A1, A2, B.
            for (TreeListViewItem it = item; it != null; it = it.Parent)
            {
                TreeListViewItemCollection siblings = it.Owner;
                int i = siblings.IndexOf(it);
                if (i + 1 < siblings.Count && siblings[i + 1].ListView == this)
                {
                    index = siblings[i + 1].Index;
                    break;
                }
            }
            // Redrawing is held off during several inserts, and finally makes sure EndUpdate runs
            // even if an insert throws.
            base.BeginUpdate();
            try
            {
                InsertRow(ref index, item);
            }
            finally
            {
                base.EndUpdate();
            }
        }

        private void InsertRow(ref int index, TreeListViewItem item)
        {
            item.IndentCount = item.Level;
            // The ref index advances after each insert, so children follow their parent and each
            // earlier sibling's subtree in pre-order.
            base.Items.Insert(index++, item);
            foreach (TreeListViewItem child in item.Items)
            {
                InsertRow(ref index, child);
            }
        }

        /// <summary>从列表中移除节点的行；all 为真时移除全部行</summary>
        internal void HideItem(TreeListViewItem item, bool all)
        {
            // Used when the root collection is cleared, so the node argument is ignored.
            if (all)
            {
                base.Items.Clear();
                return;
            }
            foreach (TreeListViewItem child in item.Items)
            {
                HideItem(child, false);
            }
            // Only rows actually present in this list are removed, after the node's descendants.
            if (item.ListView == this)
            {
                base.Items.Remove(item);
            }
        }
    }
}

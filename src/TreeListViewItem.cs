/*
 * A ListViewItem that is also a tree node and owns a collection of child nodes. Its parent, view
 * and level are all derived from Owner, which TreeListViewItemCollection sets in Add and resets in
 * Clear.
 */
namespace MemberClient.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// 树形列表的节点，Items 为其子节点
    /// </summary>
    public class TreeListViewItem : ListViewItem
    {
        private TreeListViewItemCollection m_oItems;

        public TreeListViewItem(string text, int imageIndex)
            : base(text, imageIndex)
        {
            m_oItems = new TreeListViewItemCollection(this);
        }

        /// <summary>子节点集合</summary>
        public TreeListViewItemCollection Items
        {
            get { return m_oItems; }
        }

        /// <summary>所在的集合（未加入时为 null）</summary>
        internal TreeListViewItemCollection Owner { get; set; }

        /// <summary>父节点（根节点为 null）</summary>
        public TreeListViewItem Parent
        {
            // Nodes in the root collection have an Owner with no OwnerItem, so they also give
            // null.
            get { return Owner == null ? null : Owner.OwnerItem; }
        }

        /// <summary>所属的树形列表（未加入树时为 null）</summary>
        public TreeListView TreeListView
        {
            get { return Owner == null ? null : Owner.TreeListView; }
        }

        /// <summary>层次，根节点为 0</summary>
        public int Level
        {
            // Level is computed on each call by walking up the parents; a child of a root's child
            // gives 2.
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }
    }
}

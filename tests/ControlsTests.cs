using MemberClient.Controls;
using Xunit;

namespace MemberClient.Tests
{
    public class ControlsTests
    {
        // G4: ticking a receipt ticks its bars; CheckedItems returns the ticked items of every level.
        [Fact]
        public void TreeListView_recursive_tick_and_CheckedItems()
        {
            var tlv = new TreeListView { CheckBoxes = CheckBoxesTypes.Recursive };
            var r1 = new TreeListViewItem("R2", 1);
            var r2 = new TreeListViewItem("R1", 1);
            tlv.Items.Add(r1);
            tlv.Items.Add(r2);
            var b1 = new TreeListViewItem("B1", 3);
            var b2 = new TreeListViewItem("B2", 3);
            r1.Items.Add(b2);
            r1.Items.Add(b1);
            r2.Items.Add(new TreeListViewItem("B3", 3));

            r1.Checked = true;

            Assert.Equal(new[] { r1, b1, b2 }, tlv.CheckedItems);
            // Rows: receipts sorted by code (the designer's comparer), each followed by its bars.
            var rows = ((System.Windows.Forms.ListView)tlv).Items;
            Assert.Equal("R1 B3 R2 B1 B2", string.Join(" ", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Windows.Forms.ListViewItem>(rows), i => i.Text)));
        }
    }
}

using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileTransfer.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartsIdleWithTheVersionLabelAndASortedEmptyList()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Assert.Equal("Idle", Stub.Field<ToolStripLabel>(form, "tsLbTask").Text);
                Assert.Equal("Check All", Stub.Field<Button>(form, "btnCheck").Text);
                Assert.Equal("Version 3.0b", Stub.Field<ToolStripStatusLabel>(form, "tsLbVersion").Text);
                Assert.Equal(new[] { "smartphone", "tablet" }, Stub.Field<DottedTreeView>(form, "treeDevice").Nodes.Cast<TreeNode>().Select(node => node.Name));

                NativeListView list = Stub.Field<NativeListView>(form, "lvShPackage");
                Assert.Empty(list.Items);
                Assert.Equal(1, list.ListViewItemSorter.GetType().GetField("SortColumn").GetValue(list.ListViewItemSorter));
                Assert.Empty(Stub.Field<CenteredListBox>(form, "lbRelease").Items);
            }
        }
    }
}

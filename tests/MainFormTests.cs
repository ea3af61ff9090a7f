using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FileTransfer.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// A main window as the program opens it, once it has loaded the served catalogue.
        /// </summary>
        internal static MainForm OpenLoaded()
        {
            Stub.UseServer(null);
            var form = new MainForm();
            form.Show();
            Stub.WaitFor(() => Stub.Field<TreeNode>(form, "treeNode1").Nodes.Count > 0);
            return form;
        }

        internal static NativeListView SelectModel(MainForm form, string cda)
        {
            DottedTreeView tree = Stub.Field<DottedTreeView>(form, "treeDevice");
            TreeNode model = tree.Nodes.Find(cda, true).Single();
            Stub.Click(tree, new System.Drawing.Point(model.Bounds.X + 2, model.Bounds.Y + 2));
            Assert.Same(model, tree.SelectedNode);
            return Stub.Field<NativeListView>(form, "lvShPackage");
        }

        internal static CenteredListBox SelectPackage(MainForm form, string cda)
        {
            Stub.Field<NativeListView>(form, "lvShPackage").Items.Cast<ListViewItem>().Single(item => item.Text == cda).Selected = true;
            Stub.WaitFor(() => !Status(form).StartsWith("Loading"));
            return Stub.Field<CenteredListBox>(form, "lbRelease");
        }

        private static string Status(MainForm form)
        {
            return Stub.Field<ToolStripStatusLabel>(form, "tsLbStatus").Text;
        }

        private static string[] Column(NativeListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
        }

        private static void ClickColumn(NativeListView list, int column)
        {
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new ColumnClickEventArgs(column) });
        }

        [Fact]
        public void StartsIdleWithTheVersionLabelAndASortedEmptyList()
        {
            using (var form = new MainForm())
            {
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

        [Fact]
        public void TheCatalogueFillsTheTreeAndTheApplicationsEntriesAndModels()
        {
            using (MainForm form = OpenLoaded())
            {
                Assert.Equal(new[] { "Phone One", "Phone Two" }, Stub.Field<TreeNode>(form, "treeNode1").Nodes.Cast<TreeNode>().Select(node => node.Text));
                TreeNode tablet = Stub.Field<TreeNode>(form, "treeNode2").Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Tablet One", tablet.Text);
                Assert.Equal("T3001 (1302-0001)", tablet.Nodes[0].Text);
                Assert.Equal("tablet", ((IconTreeNode)tablet).IconKey);
                Assert.Equal("B2001", AppEvents.Entries["1301-0001"].Model.ModelName);
                Assert.Equal("A1001 (AU, Customized AU)", AppEvents.Models["1300-0102"].ToString());
            }
        }

        [Fact]
        public void AModelListsItsPackagesAndColumnClicksSortThem()
        {
            using (MainForm form = OpenLoaded())
            {
                NativeListView list = SelectModel(form, "1300-0001");
                Assert.Equal(new[] { "1300-0102", "1300-0101", "1300-0104", "1300-0103" }, Column(list, 0));
                Assert.Equal(new[] { "AU", "Global", "US", "Internal" }, Column(list, 1));
                Assert.Equal(new[] { "Customized AU", "Commercial", "Commercial", "Service" }, Column(list, 2));
                Assert.All(Column(list, 3), text => Assert.Equal(ReleaseInfo.NotAvailable, text));
                Assert.Equal("au", list.Items[0].ImageKey);

                ClickColumn(list, 0);
                Assert.Equal(new[] { "1300-0101", "1300-0102", "1300-0103", "1300-0104" }, Column(list, 0));
                ClickColumn(list, 0);
                Assert.Equal(new[] { "1300-0104", "1300-0103", "1300-0102", "1300-0101" }, Column(list, 0));
            }
        }

        [Fact]
        public void APackageListsItsReleasesNewestFirst()
        {
            using (MainForm form = OpenLoaded())
            {
                SelectModel(form, "1300-0001");
                CenteredListBox releases = SelectPackage(form, "1300-0101");
                Assert.Equal(new[] { "1.10.A.0.1 / R1A", "1.9.A.0.3 / R2A" }, releases.Items.Cast<ReleaseInfo>().Select(release => release.ToString()));

                Assert.Empty(SelectPackage(form, "1300-0103").Items);
                Assert.Equal("No releases for this package", Status(form));
            }
        }

        [Fact]
        public void CheckAllWritesTheNewestReleasesAndEndsIdle()
        {
            using (MainForm form = OpenLoaded())
            {
                NativeListView list = SelectModel(form, "1300-0001");
                Button check = Stub.Field<Button>(form, "btnCheck");
                check.PerformClick();
                Assert.Equal("Stop", check.Text);
                Stub.WaitFor(() => Stub.Field<ToolStripLabel>(form, "tsLbTask").Text == "Idle");

                Assert.Equal(new[] { "2.0.B.1.40 / R1A", "1.10.A.0.1 / R1A", "3.1.C.0.7 / R1B", ReleaseInfo.NotAvailable }, Column(list, 3));
                Assert.Equal("Check All", check.Text);
            }
        }

        [Fact]
        public void StopEndsCheckAllEarly()
        {
            using (MainForm form = OpenLoaded())
            {
                NativeListView list = SelectModel(form, "1300-0001");
                Button check = Stub.Field<Button>(form, "btnCheck");
                check.PerformClick();
                check.PerformClick();
                Stub.WaitFor(() => Stub.Field<ToolStripLabel>(form, "tsLbTask").Text == "Idle");

                Assert.True(Column(list, 3).Count(text => text == ReleaseInfo.NotAvailable) >= 3);
                Assert.Equal("Check All", check.Text);
            }
        }

        [Fact]
        public void AnUnreachableServerGivesAMessageAndLeavesTheFormUsable()
        {
            Stub.UseServer("http://127.0.0.1:" + Stub.ClosedPort() + "/");
            try
            {
                using (var form = new MainForm())
                {
                    var captions = Stub.ClosingMessageBoxes(closed =>
                    {
                        form.Show();
                        Stub.WaitFor(() => closed.Count > 0);
                    });

                    Assert.Equal(new[] { "Catalogue" }, captions);
                    Assert.Equal("The catalogue could not be loaded", Status(form));
                    Assert.Empty(Stub.Field<TreeNode>(form, "treeNode1").Nodes);
                    Stub.Field<Button>(form, "btnCheck").PerformClick();
                    Stub.WaitFor(() => Stub.Field<ToolStripLabel>(form, "tsLbTask").Text == "Idle");
                }
            }
            finally
            {
                Stub.UseServer(null);
            }
        }
    }
}

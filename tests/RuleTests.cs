using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FileTransfer.Tests
{
    public class RuleTests
    {
        [Fact]
        public void DigitCodeParsesEightDigitsWithOrWithoutTheDash()
        {
            Assert.Equal(new DigitCode("1234-5678"), new DigitCode("12345678"));
            Assert.Equal(12345678, new DigitCode("1234-5678").Value);
            Assert.True(DigitCode.IsValid("0000-0001"));
            foreach (string text in new[] { null, "", "1234567", "123-45678", "1234-5678-", "1234567a", "12345678 " })
            {
                Assert.False(DigitCode.IsValid(text), text);
                Assert.Throws<ArgumentException>(() => new DigitCode(text));
            }
            Assert.Equal("0000-1234", new DigitCode(1234).ToString());
            Assert.True(new DigitCode("0000-1234").CompareTo(new DigitCode("0000-0999")) > 0);
        }

        [Fact]
        public void VersionsCompareNumberByNumberWithNotAvailableLowest()
        {
            Assert.True(ReleaseInfo.ReleaseComparer.ComparePackageVersions("1.10.A.0.1", "1.9.A.0.3") > 0);
            Assert.True(ReleaseInfo.ReleaseComparer.ComparePackageVersions("1.9.B.0.3", "1.9.A.0.3") > 0);
            Assert.True(ReleaseInfo.ReleaseComparer.ComparePackageVersions("1.9.A", "1.9.A.0.3") < 0);
            Assert.True(ReleaseInfo.ReleaseComparer.ComparePackageVersions(ReleaseInfo.NotAvailable, "0.0.1") < 0);
            Assert.True(ReleaseInfo.ReleaseComparer.ComparePackageVersions("0.0.1", ReleaseInfo.NotAvailable) > 0);
            Assert.Equal(0, ReleaseInfo.ReleaseComparer.ComparePackageVersions(ReleaseInfo.NotAvailable, ReleaseInfo.NotAvailable));

            var releases = new[] { "2.0.B.1.40/R1A", "2.0.B.1.5/R3A", "2.0.B.1.5/R10A" }
                .Select(text => new ReleaseInfo(text.Split('/')[0], text.Split('/')[1], "LTE", new FileEntry[0])).ToList();
            releases.Sort(new ReleaseInfo.ReleaseComparer());
            Assert.Equal(new[] { "2.0.B.1.5 / R10A", "2.0.B.1.5 / R3A", "2.0.B.1.40 / R1A" }, releases.Select(release => release.ToString()));
        }

        private static string[] SortPackages(int column, SortOrder order, params string[] rows)
        {
            var comparer = (System.Collections.IComparer)Activator.CreateInstance(typeof(MainForm).GetNestedType("ListItemComparer", System.Reflection.BindingFlags.NonPublic), column, order);
            using (var list = new NativeListView())
            {
                IntPtr handle = list.Handle;
                foreach (string row in rows)
                    list.Items.Add(new ListViewItem(row.Split('|')));
                list.ListViewItemSorter = comparer;
                list.Sort();
                return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
            }
        }

        [Fact]
        public void PackagesSortInternalLastCustomizedFirstAndReverseWithTheDirection()
        {
            string[] rows = { "1|Internal|Service|N/A", "2|AU|Commercial|N/A", "3|AU|Customized AU|N/A", "4|Global|Commercial|N/A", "5|Internal|Alpha|N/A" };
            Assert.Equal(new[] { "3", "2", "4", "5", "1" }, SortPackages(1, SortOrder.Ascending, rows));
            Assert.Equal(new[] { "1", "5", "4", "2", "3" }, SortPackages(1, SortOrder.Descending, rows));
            Assert.Equal(new[] { "3", "2", "4", "5", "1" }, SortPackages(2, SortOrder.Ascending, rows));
            Assert.Equal(new[] { "1", "2", "3" }, SortPackages(0, SortOrder.Ascending, "3|a|b|N/A", "1|a|b|N/A", "2|a|b|N/A"));
            Assert.Equal(new[] { "2", "3", "1" }, SortPackages(3, SortOrder.Ascending, "1|a|b|1.10.A", "2|a|b|N/A", "3|a|b|1.9.A"));
        }

        [Fact]
        public void FileEntriesSortBySizeThenId()
        {
            var files = new[] { new FileEntry(3, "c", 10, 0, 0, 0), new FileEntry(1, "a", 20, 0, 0, 0), new FileEntry(2, "b", 10, 0, 0, 0) }.ToList();
            files.Sort(new FileEntry.FileEntryComparer());
            Assert.Equal(new ulong[] { 2, 3, 1 }, files.Select(file => file.Id));
        }

        [Fact]
        public void TheCipherKeysItsStateToAPermutationThatFollowsTheKey()
        {
            byte[] state = Stub.Field<byte[]>(new StreamCipher(new byte[] { 1, 2, 3 }), "state");
            Assert.Equal(Enumerable.Range(0, 256).Select(value => (byte)value), state.OrderBy(value => value));
            Assert.NotEqual(state, Stub.Field<byte[]>(new StreamCipher(new byte[] { 1, 2, 4 }), "state"));
        }

        [Fact]
        public void AStoppedDownloaderEndsCancelledAndCanRunAgain()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            Downloader downloader = null;
            int runs = 0;
            downloader = new Downloader(() => { runs++; while (runs == 1 && !downloader.IsCancelRequested) Thread.Sleep(5); });
            var canceled = new System.Collections.Generic.List<bool>();
            downloader.Stopped += (sender, e) => canceled.Add(e.Canceled);
            int ends = 0;
            downloader.StatusChanged += (sender, e) => ends++;

            downloader.Start();
            Assert.True(downloader.IsRunning);
            downloader.Stop();
            Stub.WaitFor(() => ends == 1);
            Assert.True(downloader.IsFinished && !downloader.IsRunning);

            downloader.Start();
            Stub.WaitFor(() => ends == 2);
            Assert.Equal(new[] { true, false }, canceled);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileTransfer.Tests
{
    public class DownloadFormTests
    {
        private static readonly string ReleaseFolder = Path.Combine("stubs", "data", "releases", "1300-0101", "1.10.A.0.1_R1A_GSM");

        /// <summary>
        /// Clicks the newest release of package 1300-0101 in the main window and gives the download
        /// window that it opens.
        /// </summary>
        private static DownloadForm PickServedRelease(MainForm main)
        {
            MainFormTests.SelectModel(main, "1300-0001");
            CenteredListBox releases = MainFormTests.SelectPackage(main, "1300-0101");
            System.Drawing.Rectangle first = releases.GetItemRectangle(0);
            Stub.Click(releases, new System.Drawing.Point(first.X + first.Width / 2, first.Y + first.Height / 2));
            Stub.WaitFor(() => Application.OpenForms.OfType<DownloadForm>().Any());
            return Application.OpenForms.OfType<DownloadForm>().Single();
        }

        [Fact]
        public void APickedReleaseDownloadsEveryFileIntoTheDefaultFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            using (MainForm main = MainFormTests.OpenLoaded())
            using (DownloadForm form = PickServedRelease(main))
            {
                string info = Stub.Field<TextBox>(form, "infoTextBox").Text;
                Assert.Contains("CDA: 1300-0101", info);
                Assert.Contains("Release: 1.10.A.0.1 / R1A", info);
                Assert.Contains("Size: 6 KB", info);

                Stub.Field<Button>(form, "startButton").PerformClick();
                Stub.WaitFor(() => Stub.Field<Label>(form, "statusLabel").Text.StartsWith("Done: 2 files, 6 KB"));

                Assert.Equal(File.ReadAllBytes(Path.Combine(Stub.Root, ReleaseFolder, "boot.bin")), File.ReadAllBytes(Path.Combine(folder, "xfdownload", "FILE_1")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(Stub.Root, ReleaseFolder, "system.bin")), File.ReadAllBytes(Path.Combine(folder, "xfdownload", "FILE_2")));
                Assert.Equal(100, Stub.Field<ProgressBar>(form, "downloadProgressBar").Value);
            }
        }

        [Fact]
        public void AStoppedServerEndsInAMessageAndTheFormCanStartAgain()
        {
            Environment.CurrentDirectory = Path.GetTempPath();
            using (MainForm main = MainFormTests.OpenLoaded())
            using (DownloadForm form = PickServedRelease(main))
            {
                Stub.UseServer("http://127.0.0.1:" + Stub.ClosedPort() + "/");
                try
                {
                    var captions = Stub.ClosingMessageBoxes(closed =>
                    {
                        Stub.Field<Button>(form, "startButton").PerformClick();
                        Stub.WaitFor(() => closed.Count > 0 && Stub.Field<Button>(form, "startButton").Enabled);
                    });
                    Assert.Equal(new[] { "Download" }, captions);
                }
                finally
                {
                    Stub.UseServer(null);
                }

                Assert.StartsWith("Download failed at file 1 of 2, attempt 1", Stub.Field<Label>(form, "statusLabel").Text);
            }
        }
    }
}

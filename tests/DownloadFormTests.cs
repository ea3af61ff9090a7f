using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace FileTransfer.Tests
{
    public class DownloadFormTests
    {
        private static readonly string ReleaseFolder = Path.Combine("stubs", "data", "releases", "1300-0101", "1.9.A.0.3_R2A_GSM");

        /// <summary>
        /// The served release 1.9.A.0.3 of package 1300-0101: its files in name order, ids from 1.
        /// </summary>
        private static DownloadForm OpenServedRelease()
        {
            FileEntry[] files = Directory.GetFiles(Path.Combine(Stub.Root, ReleaseFolder)).OrderBy(path => path, StringComparer.Ordinal)
                .Select((path, index) => new FileEntry((ulong)index + 1, Path.GetFileName(path), (ulong)new FileInfo(path).Length, 0, 0, 0)).ToArray();
            var entry = new ProfileEntry(new DeviceModel("A1001", "1", "AB12"), "1300-0001", "Global", "Commercial", 1);
            var form = new DownloadForm(new DeviceProfile(entry, "1300-0101", "Global", "Commercial", 1, 1), new ReleaseInfo("1.9.A.0.3", "R2A", "GSM", files));
            form.Show();
            return form;
        }

        [Fact]
        public void StartDownloadsEveryFileOfTheReleaseIntoTheDefaultFolder()
        {
            Stub.UseServer(null);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            using (DownloadForm form = OpenServedRelease())
            {
                Assert.Contains("Size: 5 KB", Stub.Field<TextBox>(form, "infoTextBox").Text);
                Stub.Field<Button>(form, "startButton").PerformClick();
                Stub.WaitFor(() => Stub.Field<Label>(form, "statusLabel").Text.StartsWith("Done: 2 files, 5 KB"));

                Assert.Equal(File.ReadAllBytes(Path.Combine(Stub.Root, ReleaseFolder, "boot.bin")), File.ReadAllBytes(Path.Combine(folder, "xfdownload", "FILE_1")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(Stub.Root, ReleaseFolder, "system.bin")), File.ReadAllBytes(Path.Combine(folder, "xfdownload", "FILE_2")));
                Assert.Equal(100, Stub.Field<ProgressBar>(form, "downloadProgressBar").Value);
            }
        }

        [Fact]
        public void StoppedServerEndsInAMessageAndTheFormCanStartAgain()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Stub.UseServer("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            listener.Stop();
            Environment.CurrentDirectory = Path.GetTempPath();

            string caption = null;
            using (DownloadForm form = OpenServedRelease())
            using (var timer = new Timer { Interval = 50 })
            {
                // The message box is modal, so it is closed from a timer inside its own loop.
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form && open.Visible);
                    if (box != null) { caption = box.Text; box.Close(); }
                };
                timer.Start();
                try
                {
                    Stub.Field<Button>(form, "startButton").PerformClick();
                    Stub.WaitFor(() => caption != null && Stub.Field<Button>(form, "startButton").Enabled);
                }
                finally
                {
                    Stub.UseServer(null);
                }

                Assert.Equal("Download", caption);
                Assert.StartsWith("Download failed at file 1 of 2, attempt 1", Stub.Field<Label>(form, "statusLabel").Text);
            }
        }
    }
}

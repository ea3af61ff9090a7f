/*
 * Sets up and shows a transfer of one release's files for a device profile. The constructor sums
 * the file sizes, creates stats, a stopwatch, one FileStream slot per file and a completion sound.
 * It wires a Downloader to DownloadFiles and OnStatusChanged, then fills the info box with device,
 * CDA, market, operator, network, release and total size. The remaining types are delegates for
 * message boxes and completion callbacks.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using System.ComponentModel;
using System.Diagnostics;

namespace FileTransfer
{
    public sealed partial class DownloadForm : Form
    {
        public const string FilePrefix = "FILE_";
        public const string DownloadFolderName = "xfdownload";
        public const int BufferSize = 4096;

        private DeviceProfile profile;
        private ReleaseInfo release;
        private string targetFolder = string.Empty;
        private int fileCount;
        /// <summary>
        /// Sum of every file's uncompressed Size: files of 1000 and 2500 bytes give 3500.
        /// </summary>
        private long totalSize;
        /// <summary>
        /// Attempts are counted from 1.
        /// </summary>
        private int attempt = 1;
        private DownloadStats stats;
        private Stopwatch stopwatch;
        private TimeSpan elapsed;
        private FileStream outputStream;
        private int fileIndex;
        private long completedBytes;
        private long previousBytes;
        private long currentFileBytes;
        private int currentIndex;
        private Downloader downloader;
        private FileStream[] fileStreams;
        private SoundPlayer donePlayer;
        private IContainer components;
        private GroupBox infoGroupBox;
        private TextBox infoTextBox;
        private ProgressBar downloadProgressBar;
        private Label statusLabel;
        private CheckBox optionCheckBox;
        private Button startButton;
        private Button browseButton;
        private Button closeButton;
        private FolderBrowserDialog folderBrowserDialog;

        public DownloadForm(DeviceProfile profile, ReleaseInfo release)
        {
            this.profile = profile;
            this.release = release;
            // Files is read directly, so a release without a file array fails here.
            fileCount = release.Files.Length;

            foreach (var data in release.Files)
                totalSize += (long)data.Size;

            stats = new DownloadStats();
            stopwatch = new Stopwatch();
            elapsed = new TimeSpan();
            // The downloader runs DownloadFiles on its worker and reports the end through
            // OnStatusChanged on this form.
            this.downloader = new Downloader(new ProgressCallback(this.DownloadFiles));
            this.downloader.StatusChanged += new StatusChangedHandler(this.OnStatusChanged);
            // One slot per file, each null until a stream is stored in it.
            this.fileStreams = new FileStream[this.fileCount];
            this.donePlayer = new SoundPlayer(Resources.DoneSound);
            // Must run before the text below is set, because it creates infoTextBox.
            InitializeComponent();

            // The profile part uses DeviceProfile.ToString; the size goes through FormatSize.
            infoTextBox.Text = "Device: " + profile + Environment.NewLine + "CDA: " + profile.Cda + Environment.NewLine + "Market: " + profile.Market + Environment.NewLine + "Operator: " + profile.Operator + Environment.NewLine + "Network: " + release.Network + Environment.NewLine + "Release: " + release.Version + " / " + release.Revision + Environment.NewLine + "Size: " + FormatSize(this.totalSize);
        }

        /// <summary>
        /// Its signature matches MessageBox.Show(string, string, MessageBoxButtons).
        /// </summary>
        private delegate DialogResult MessageHandler(string text, string caption, MessageBoxButtons buttons);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public delegate void AllDoneHandler(bool allDone);

        public delegate void CompletedHandler();

        public delegate void ClosedHandler();
    }
}

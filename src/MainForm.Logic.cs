using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using XperiFirm.Properties;

namespace FileTransfer
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Shows the busy or idle picture and the task text; while busy the check button stops the
        /// task.
        /// </summary>
        private void SetTaskStatus(bool busy, string text)
        {
            pbBusy.Image = busy ? Resources.BusyImage : Resources.IdleImage;
            tsLbTask.Text = text;
            btnCheck.Text = busy ? Key_TaskStop : Key_TaskStart;
        }

        private void SetStatus(string text)
        {
            tsLbStatus.Text = text;
        }

        /// <summary>
        /// Runs on the UI thread when the current task has ended: back to idle, and the versions it
        /// wrote are sorted in.
        /// </summary>
        private void OnThreadStatusChanged(object sender, SyncContextEndArgs e)
        {
            SetTaskStatus(false, Key_TaskFinish);
            lvShPackage.Sort();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetStatus("Loading the catalogue...");
            new Thread(LoadCatalogue) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Runs off the UI thread: fetches the catalogue and hands its root to the form.
        /// </summary>
        private void LoadCatalogue()
        {
            try
            {
                var document = new XmlDocument();
                document.Load(Settings.Default.ServerUrl + "catalogue");
                BeginInvoke(new ParseXmlDelegate(ParseCatalogue), document.DocumentElement);
            }
            catch (Exception ex) when (ex is WebException || ex is XmlException || ex is IOException)
            {
                BeginInvoke(new SetStatusDelegate(SetStatus), "The catalogue could not be loaded");
                Invoke(new ShowMessageDelegate(MessageBox.Show), "The catalogue could not be loaded: " + ex.Message, "Catalogue", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Adds a device node under its category root for each device, a model node for each of
        /// its models, and fills AppEvents.Entries (by model CDA) and AppEvents.Models (by package
        /// CDA).
        /// </summary>
        private void ParseCatalogue(XmlNode root)
        {
            treeDevice.BeginUpdate();
            foreach (XmlElement category in root.SelectNodes(Key_CategoryNode))
            {
                string categoryName = category.GetAttribute("name");
                TreeNode categoryNode = treeDevice.Nodes[categoryName];
                foreach (XmlElement device in category.SelectNodes(Key_DeviceNode))
                {
                    var deviceNode = new IconTreeNode(device.GetAttribute("name")) { Icons = _treeDeviceImageList, IconKey = categoryName };
                    categoryNode.Nodes.Add(deviceNode);
                    foreach (XmlElement model in device.SelectNodes(Key_ModelNode))
                    {
                        var entry = new ProfileEntry(new DeviceModel(model.GetAttribute("name"), model.GetAttribute("revision"), model.GetAttribute("serial")),
                            model.GetAttribute("cda"), model.GetAttribute("market"), model.GetAttribute("operator"), int.Parse(model.GetAttribute("rank")));
                        AppEvents.Entries[entry.Cda] = entry;
                        deviceNode.Nodes.Add(new IconTreeNode(entry.ToString()) { Name = entry.Cda, Icons = _treeModelImageList, IconKey = "dot" });
                        foreach (XmlElement cdf in model.SelectNodes(Key_CdfNode))
                        {
                            AppEvents.Models[cdf.GetAttribute("cda")] = new DeviceProfile(entry, cdf.GetAttribute("cda"), cdf.GetAttribute("market"), cdf.GetAttribute("operator"),
                                int.Parse(cdf.GetAttribute("priority")), int.Parse(cdf.GetAttribute("rank")));
                        }
                    }
                }
                categoryNode.ExpandAll();
            }
            treeDevice.EndUpdate();
            SetStatus(AppEvents.Entries.Count + " models");
        }

        /// <summary>
        /// A model node lists its packages; any other node empties the lists.
        /// </summary>
        private void OnDeviceSelected(object sender, TreeViewEventArgs e)
        {
            lvShPackage.BeginUpdate();
            lvShPackage.Items.Clear();
            lbRelease.Items.Clear();
            ProfileEntry entry;
            if (AppEvents.Entries.TryGetValue(e.Node.Name, out entry))
            {
                foreach (DeviceProfile profile in AppEvents.Models.Values.Where(profile => profile.Entry == entry))
                {
                    string[] columns = { profile.Cda, profile.Market, profile.Operator, ReleaseInfo.NotAvailable };
                    lvShPackage.Items.Add(new ListViewItem(columns, profile.Market.ToLowerInvariant()) { Tag = profile });
                }
            }
            lvShPackage.Sort();
            lvShPackage.EndUpdate();
        }

        /// <summary>
        /// Sorts by the clicked column; a second click on the same column reverses the order.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            var comparer = (ListItemComparer)lvShPackage.ListViewItemSorter;
            comparer.SortDirection = (comparer.SortColumn == e.Column && comparer.SortDirection == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            comparer.SortColumn = e.Column;
            lvShPackage.Sort();
            lvShPackage.SetSortIcon(comparer.SortColumn, comparer.SortDirection);
        }

        /// <summary>
        /// Fetches the selected package's releases off the UI thread.
        /// </summary>
        private void OnPackageSelected(object sender, EventArgs e)
        {
            lbRelease.Items.Clear();
            if (lvShPackage.SelectedItems.Count == 0)
            {
                return;
            }

            var profile = (DeviceProfile)lvShPackage.SelectedItems[0].Tag;
            SetStatus("Loading the releases of " + profile.Cda + "...");
            new Thread(() =>
            {
                try
                {
                    BeginInvoke(new ReleasesLoadedDelegate(OnReleasesLoaded), LoadReleases(profile.Cda));
                }
                catch (Exception ex) when (ex is WebException || ex is XmlException || ex is IOException)
                {
                    BeginInvoke(new SetStatusDelegate(SetStatus), "The releases of " + profile.Cda + " could not be loaded: " + ex.Message);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The releases of a package from the server, newest first.
        /// </summary>
        private static List<ReleaseInfo> LoadReleases(string cda)
        {
            var document = new XmlDocument();
            document.Load(Settings.Default.ServerUrl + "releases/" + cda);
            var releases = new List<ReleaseInfo>();
            foreach (XmlElement release in document.DocumentElement.SelectNodes("release"))
            {
                var files = new List<FileEntry>();
                foreach (XmlElement file in release.SelectNodes("file"))
                {
                    files.Add(new FileEntry(ulong.Parse(file.GetAttribute("id")), file.GetAttribute("name"), ulong.Parse(file.GetAttribute("size")),
                        ulong.Parse(file.GetAttribute("compressed")), ushort.Parse(file.GetAttribute("flags")), ulong.Parse(file.GetAttribute("checksum"))));
                }
                releases.Add(new ReleaseInfo(release.GetAttribute("version"), release.GetAttribute("revision"), release.GetAttribute("network"), files.ToArray()));
            }
            releases.Sort(new ReleaseInfo.ReleaseComparer());
            releases.Reverse();
            return releases;
        }

        private void OnReleasesLoaded(List<ReleaseInfo> releases)
        {
            lbRelease.Items.Clear();
            lbRelease.Items.AddRange(releases.ToArray());
            SetStatus(releases.Count == 0 ? "No releases for this package" : releases.Count + " releases");
        }

        private void OnReleaseClicked(object sender, EventArgs e)
        {
            if (lbRelease.SelectedIndex >= 0)
            {
                BeginInvoke(new ReleaseSelectedDelegate(OnReleaseSelected), lbRelease.SelectedIndex, lbRelease.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Opens the download window for the selected package and the chosen release.
        /// </summary>
        private void OnReleaseSelected(int index, string release)
        {
            var profile = (DeviceProfile)lvShPackage.SelectedItems[0].Tag;
            SetStatus(profile.Cda + ": " + release);
            new DownloadForm(profile, (ReleaseInfo)lbRelease.Items[index]).Show(this);
        }

        /// <summary>
        /// Starts Check All over the listed packages, or asks the running task to stop.
        /// </summary>
        private void OnCheckClick(object sender, EventArgs e)
        {
            if (AppEvents.IsTaskRunning)
            {
                AppEvents.StopTask();
                return;
            }

            List<ListViewItem> items = lvShPackage.Items.Cast<ListViewItem>().ToList();
            SetTaskStatus(true, "Checking...");
            AppEvents.RunTask(() => CheckAll(items));
        }

        /// <summary>
        /// Runs as the current task: writes the newest release of each package into column 3.
        /// </summary>
        private void CheckAll(List<ListViewItem> items)
        {
            for (int i = 0; i < items.Count && !AppEvents.IsTaskCancelled; i++)
            {
                ListViewItem item = items[i];
                var profile = (DeviceProfile)item.Tag;
                Invoke(new SetBusyDelegate(SetTaskStatus), true, "Checking " + (i + 1) + " of " + items.Count + ": " + profile.Cda);

                string newest = ReleaseInfo.NotAvailable;
                try
                {
                    List<ReleaseInfo> releases = LoadReleases(profile.Cda);
                    if (releases.Count > 0)
                    {
                        newest = releases[0].ToString();
                    }
                }
                catch (Exception ex) when (ex is WebException || ex is XmlException || ex is IOException)
                {
                }
                Invoke(new MethodInvoker(() => item.SubItems[3].Text = newest));
            }
        }
    }
}

/*
 * Main window that lists device models in a tree and their packages in a sortable list, with a
 * status strip for task state. A static constructor builds three image lists once per process, and
 * every form shares them. Each instance registers itself as the static Instance, subscribes to the
 * application's status event, builds its controls, sets the package list's default sort and idle
 * state, and then appends version and credit labels. The nested comparer defines the package
 * ordering, and the delegate types give signatures for calls onto the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace FileTransfer
{
    public sealed partial class MainForm : Form
    {
        #region Constant fields

        /// <summary>
        /// Label texts for the task states; the constructor applies Key_TaskFinish, so the form
        /// opens idle.
        /// </summary>
        private const string Key_TaskStart = "Check All";
        private const string Key_TaskStop = "Stop";
        private const string Key_TaskFinish = "Idle";

        // Node tags and keys
        private const string Key_CategoryNode = "category";
        /// <summary>
        /// Fixed keys for the four kinds of tree node named here.
        /// </summary>
        private const string Key_DeviceNode = "device";
        private const string Key_ModelNode = "model";
        private const string Key_CdfNode = "cdf";

        #endregion


        #region Static fields

        /// <summary>
        /// Set by the constructor and read through Instance; volatile, so another thread reading it
        /// sees the latest form assigned rather than a cached value.
        /// </summary>
        private static volatile MainForm _instance = null;
        private static volatile Control _invokerControl = null;

        /// <summary>
        /// Built once in the static constructor and shared by every MainForm; images are looked up
        /// by the string keys added there.
        /// </summary>
        private static ImageList _treeDeviceImageList;
        private static ImageList _treeModelImageList;
        private static ImageList _lvCountryImageList;

        #endregion


        #region Controls

        private ToolStripStatusLabel tsLbVersion;
        private ToolStripStatusLabel tsLbStatus;
        private ToolStripSeparator tsSeparator;
        private TreeNode treeNode1;
        private TreeNode treeNode2;
        private IContainer components;
        private ToolStrip tsMain;
        private ToolStripLabel tsLbTask;
        private StatusStrip sbStatus;
        private DottedTreeView treeDevice;
        private NativeListView lvShPackage;
        private ColumnHeader chPackage;
        private ColumnHeader chType;
        private ColumnHeader chBranch;
        private ColumnHeader chVersion;
        private CenteredListBox lbRelease;
        private PictureBox pbBusy;
        private Button btnCheck;

        #endregion


        #region Static constructor

        static MainForm()
        {
            _treeDeviceImageList = new ImageList()
            {
                ColorDepth = ColorDepth.Depth8Bit,
                ImageSize = new Size(24, 24),
                TransparentColor = Color.Transparent
            };

            // Model images are 14 wide by 24 high, narrower than the 24-square images of the other
            // lists, so bitmaps added here are scaled to that size.
            _treeModelImageList = new ImageList()
            {
                ColorDepth = ColorDepth.Depth8Bit,
                ImageSize = new Size(14, 24),
                TransparentColor = Color.Transparent
            };

            _lvCountryImageList = new ImageList()
            {
                ColorDepth = ColorDepth.Depth8Bit,
                ImageSize = new Size(24, 24),
                TransparentColor = Color.Transparent
            };

            _treeDeviceImageList.Images.Add("smartphone", Resources.ic_smartphone);
            _treeDeviceImageList.Images.Add("tablet", Resources.ic_tablet);

            _treeModelImageList.Images.Add("dot", Resources.ic_dot);
            _treeModelImageList.Images.Add("new", Resources.ic_new);

            // Callers pick a flag by these keys, so adding a region means adding its key and
            // resource here.
            _lvCountryImageList.Images.Add("global", Resources.ic_global);
            _lvCountryImageList.Images.Add("america", Resources.ic_america);
            _lvCountryImageList.Images.Add("au", Resources.IconAustralia);
            _lvCountryImageList.Images.Add("br", Resources.IconBrazil);
            _lvCountryImageList.Images.Add("ca", Resources.IconCanada);
            _lvCountryImageList.Images.Add("cn", Resources.IconChina);
            _lvCountryImageList.Images.Add("cn_tw", Resources.IconChinaTaiwan);
            _lvCountryImageList.Images.Add("jp", Resources.IconJapan);
            _lvCountryImageList.Images.Add("tw", Resources.IconTaiwan);
            _lvCountryImageList.Images.Add("us", Resources.IconUnitedStates);
        }

        #endregion

        public MainForm()
        {
            // Because this runs before InitializeComponent, Instance is already non-null while the
            // controls are still being built; constructing a second form replaces the first.
            _instance = this;

            // From here on, status updates raised on AppEvents.Updated reach
            // OnThreadStatusChanged.
            AppEvents.Updated += new StatusChangedHandler(OnThreadStatusChanged);

            InitializeComponent();

            // The comparer and the header icon both start on column 1 ascending, so the first sort
            // and its arrow agree; change them together.
            lvShPackage.ListViewItemSorter = new ListItemComparer(1, SortOrder.Ascending);
            lvShPackage.SetSortIcon(1, SortOrder.Ascending);

            // Starts not busy, with the idle label.
            SetTaskStatus(false, Key_TaskFinish);

            ActiveControl = treeDevice;

            // These labels are added after InitializeComponent, so they follow the designer's
            // items on the strip.
            tsLbVersion = new ToolStripStatusLabel("Version 3.0b");
            tsLbVersion.BackColor = Color.Transparent;
            sbStatus.Items.Add(tsLbVersion);

            ToolStripStatusLabel tsLbCopyright = new ToolStripStatusLabel("by PelvaRo");
            tsLbCopyright.BackColor = Color.Transparent;
            tsLbCopyright.Margin = new Padding(0, 0, 14, 0);
            // Spring makes this label take the strip's spare width; with right alignment and a
            // 14-pixel right margin, its text sits near the right edge.
            tsLbCopyright.Spring = true;
            tsLbCopyright.TextAlign = ContentAlignment.MiddleRight;
            sbStatus.Items.Add(tsLbCopyright);
        }

        public static MainForm Instance => _instance;

        /// <summary>
        /// The components container is disposed only on the managed path (disposing true), while
        /// base.Dispose runs either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        #region Inner private attributes

        // Comparer
        private sealed class ListItemComparer : IComparer
        {
            /// <summary>
            /// Type text that marks an internal package, and branch prefix that marks a customized
            /// one.
            /// </summary>
            private const string Key_SortInternal = "Internal";
            private const string Key_SortCustomized = "Customized";

            /// <summary>
            /// Public and mutable, so a caller can change the column or direction on the existing
            /// comparer before sorting again.
            /// </summary>
            public int SortColumn;
            public SortOrder SortDirection;

            public ListItemComparer()
            {
                SortColumn = 0;
                SortDirection = SortOrder.Ascending;
            }

            public ListItemComparer(int column, SortOrder order)
            {
                SortColumn = column;
                SortDirection = order;
            }

            /// <summary>
            /// Subitems 1 to 3 must exist on every item, or SubItems throws; a column outside 0 to
            /// 3 leaves result at 0, so all items compare equal.
            /// </summary>
            public int Compare(object x, object y)
            {
                ListViewItem item1 = (ListViewItem)x;
                ListViewItem item2 = (ListViewItem)y;

                int result = 0;

                switch (SortColumn)
                {
                    case 0:
                        result = string.Compare(item1.Text, item2.Text);
                        break;
                    // Columns 1 and 2 share one rule: items typed Internal always sort after the
                    // rest, two Internal items order by branch text, and the package name breaks
                    // any remaining tie.
                    case 1:
                    case 2:
                        bool isInternal1 = item1.SubItems[1].Text.Equals(Key_SortInternal);
                        bool isInternal2 = item2.SubItems[1].Text.Equals(Key_SortInternal);

                        if (isInternal1 && isInternal2)
                        {
                            result = string.Compare(item1.SubItems[2].Text, item2.SubItems[2].Text);
                        }
                        else if (isInternal1 && !isInternal2)
                        {
                            result = 1;
                        }
                        else if (!isInternal1 && isInternal2)
                        {
                            result = -1;
                        }
                        else
                        {
                            // Example for non-internal items: when sorting column 2 with branches
                            // "Customized X" and "Commercial", the first begins with the
                            // customized prefix, so it gets -1 and comes first even though
                            // "Commercial" is smaller as text.
                            bool isCustomized1 = item1.SubItems[2].Text.IndexOf(Key_SortCustomized) == 0;
                            bool isCustomized2 = item2.SubItems[2].Text.IndexOf(Key_SortCustomized) == 0;

                            // Only column 1 compares the type text first; for column 2 the type is
                            // ignored and the branch decides.
                            if (SortColumn == 1)
                            {
                                result = string.Compare(item1.SubItems[1].Text, item2.SubItems[1].Text);
                            }

                            if (result == 0)
                            {
                                if (isCustomized1 && !isCustomized2)
                                {
                                    result = -1;
                                }
                                else if (!isCustomized1 && isCustomized2)
                                {
                                    result = 1;
                                }
                                else
                                {
                                    result = string.Compare(item1.SubItems[2].Text, item2.SubItems[2].Text);
                                }
                            }
                        }

                        if (result == 0)
                        {
                            result = string.Compare(item1.Text, item2.Text);
                        }
                        break;
                    case 3:
                        // Version order comes from ComparePackageVersions on the two column 3
                        // texts, and a result of 0 falls back to the package name.
                        result = ReleaseInfo.ReleaseComparer.ComparePackageVersions(item1.SubItems[3].Text, item2.SubItems[3].Text);
                        if (result == 0)
                        {
                            result = string.Compare(item1.Text, item2.Text);
                        }
                        break;
                }

                // Direction is applied last by negating the result, so the whole order is
                // reversed, including the Internal placement and the tie-breaks.
                if (SortDirection == SortOrder.Descending)
                {
                    result *= -1;
                }

                return result;
            }
        }

        // Delegate definitions
        private delegate DialogResult ShowMessageDelegate(string text, string caption, MessageBoxButtons buttons);
        private delegate void SetBusyDelegate(bool busy, string text);
        private delegate void SetStatusDelegate(string text);

        private delegate void ParseXmlDelegate(XmlNode root);
        private delegate void LoadXmlDelegate(XmlNode root);
        private delegate void ReleasesLoadedDelegate(List<ReleaseInfo> releases);
        private delegate void ReleaseSelectedDelegate(int index, string release);

        #endregion
    }
}

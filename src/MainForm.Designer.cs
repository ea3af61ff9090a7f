namespace FileTransfer
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeNode1 = new System.Windows.Forms.TreeNode("Smartphones");
            this.treeNode2 = new System.Windows.Forms.TreeNode("Tablets");
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsLbTask = new System.Windows.Forms.ToolStripLabel();
            this.sbStatus = new System.Windows.Forms.StatusStrip();
            this.tsLbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.treeDevice = new FileTransfer.DottedTreeView();
            this.lvShPackage = new FileTransfer.NativeListView();
            this.chPackage = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chBranch = new System.Windows.Forms.ColumnHeader();
            this.chVersion = new System.Windows.Forms.ColumnHeader();
            this.lbRelease = new FileTransfer.CenteredListBox();
            this.pbBusy = new System.Windows.Forms.PictureBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.tsMain.SuspendLayout();
            this.sbStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBusy)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLbTask});
            this.tsMain.Name = "tsMain";
            this.tsMain.TabIndex = 0;
            // 
            // tsLbTask
            // 
            this.tsLbTask.Name = "tsLbTask";
            // 
            // sbStatus
            // 
            this.sbStatus.BackgroundImage = Resources.stripbg;
            this.sbStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLbStatus,
            this.tsSeparator});
            this.sbStatus.Name = "sbStatus";
            this.sbStatus.TabIndex = 5;
            // 
            // tsLbStatus
            // 
            this.tsLbStatus.BackColor = System.Drawing.Color.Transparent;
            this.tsLbStatus.Name = "tsLbStatus";
            this.tsLbStatus.Text = "Ready";
            // 
            // treeNode1
            // 
            this.treeNode1.Name = "smartphone";
            // 
            // treeNode2
            // 
            this.treeNode2.Name = "tablet";
            // 
            // treeDevice
            // 
            this.treeDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeDevice.HideSelection = false;
            this.treeDevice.Location = new System.Drawing.Point(8, 33);
            this.treeDevice.Name = "treeDevice";
            this.treeDevice.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            this.treeNode1,
            this.treeNode2});
            this.treeDevice.Size = new System.Drawing.Size(230, 410);
            this.treeDevice.TabIndex = 1;
            this.treeDevice.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnDeviceSelected);
            // 
            // lvShPackage
            // 
            this.lvShPackage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvShPackage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPackage,
            this.chType,
            this.chBranch,
            this.chVersion});
            this.lvShPackage.Location = new System.Drawing.Point(246, 33);
            this.lvShPackage.MultiSelect = false;
            this.lvShPackage.Name = "lvShPackage";
            this.lvShPackage.Size = new System.Drawing.Size(400, 410);
            this.lvShPackage.SmallImageList = _lvCountryImageList;
            this.lvShPackage.TabIndex = 2;
            this.lvShPackage.View = System.Windows.Forms.View.Details;
            this.lvShPackage.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.lvShPackage.SelectedIndexChanged += new System.EventHandler(this.OnPackageSelected);
            // 
            // chPackage
            // 
            this.chPackage.Text = "CDA";
            this.chPackage.Width = 100;
            // 
            // chType
            // 
            this.chType.Text = "Market";
            this.chType.Width = 80;
            // 
            // chBranch
            // 
            this.chBranch.Text = "Operator";
            this.chBranch.Width = 110;
            // 
            // chVersion
            // 
            this.chVersion.Text = "Version";
            this.chVersion.Width = 100;
            // 
            // lbRelease
            // 
            this.lbRelease.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRelease.ItemHeight = 20;
            this.lbRelease.Location = new System.Drawing.Point(654, 33);
            this.lbRelease.Name = "lbRelease";
            this.lbRelease.Size = new System.Drawing.Size(138, 410);
            this.lbRelease.TabIndex = 3;
            this.lbRelease.SelectedIndexChanged += new System.EventHandler(this.OnReleaseClicked);
            // 
            // pbBusy
            // 
            this.pbBusy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbBusy.Location = new System.Drawing.Point(654, 450);
            this.pbBusy.Name = "pbBusy";
            this.pbBusy.Size = new System.Drawing.Size(16, 16);
            this.pbBusy.TabStop = false;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(692, 447);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(100, 23);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Click += new System.EventHandler(this.OnCheckClick);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.treeDevice);
            this.Controls.Add(this.lvShPackage);
            this.Controls.Add(this.lbRelease);
            this.Controls.Add(this.pbBusy);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.sbStatus);
            this.Icon = Resources.AppIcon;
            this.MinimumSize = new System.Drawing.Size(640, 360);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FileTransfer";
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.sbStatus.ResumeLayout(false);
            this.sbStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBusy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

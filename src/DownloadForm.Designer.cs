namespace FileTransfer
{
    partial class DownloadForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.infoGroupBox = new System.Windows.Forms.GroupBox();
            this.infoTextBox = new System.Windows.Forms.TextBox();
            this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.optionCheckBox = new System.Windows.Forms.CheckBox();
            this.startButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.infoGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoGroupBox
            // 
            this.infoGroupBox.Controls.Add(this.infoTextBox);
            this.infoGroupBox.Location = new System.Drawing.Point(12, 12);
            this.infoGroupBox.Name = "infoGroupBox";
            this.infoGroupBox.Size = new System.Drawing.Size(400, 140);
            this.infoGroupBox.TabIndex = 0;
            this.infoGroupBox.TabStop = false;
            this.infoGroupBox.Text = "Information";
            // 
            // infoTextBox
            // 
            this.infoTextBox.Multiline = true;
            this.infoTextBox.Location = new System.Drawing.Point(8, 18);
            this.infoTextBox.Size = new System.Drawing.Size(384, 114);
            this.infoTextBox.Name = "infoTextBox";
            this.infoTextBox.ReadOnly = true;
            this.infoTextBox.TabIndex = 0;
            // 
            // downloadProgressBar
            // 
            this.downloadProgressBar.Location = new System.Drawing.Point(12, 160);
            this.downloadProgressBar.Name = "downloadProgressBar";
            this.downloadProgressBar.Size = new System.Drawing.Size(400, 23);
            this.downloadProgressBar.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 188);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(400, 20);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Ready";
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.Location = new System.Drawing.Point(12, 214);
            this.optionCheckBox.Name = "optionCheckBox";
            this.optionCheckBox.TabIndex = 3;
            this.optionCheckBox.Text = "Play sound when done";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(175, 240);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 4;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(256, 240);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 5;
            this.startButton.Text = "Start";
            this.startButton.Click += new System.EventHandler(this.OnStartClick);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(337, 240);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
            // 
            // DownloadForm
            // 
            this.AcceptButton = this.startButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(424, 275);
            this.Controls.Add(this.infoGroupBox);
            this.Controls.Add(this.downloadProgressBar);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.optionCheckBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.AppIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download";
            this.infoGroupBox.ResumeLayout(false);
            this.infoGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

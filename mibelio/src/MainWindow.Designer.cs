namespace mibelio
{
    partial class MainWindow
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.categoryLabel = new System.Windows.Forms.Label();
            this.categoryListBox = new System.Windows.Forms.ListBox();
            this.channelLabel = new System.Windows.Forms.Label();
            this.channelListBox = new System.Windows.Forms.ListBox();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.playLastButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.volumeTrackBar = new System.Windows.Forms.TrackBar();
            this.recordFolderButton = new System.Windows.Forms.Button();
            this.recordButton = new System.Windows.Forms.Button();
            this.outputLabel = new System.Windows.Forms.Label();
            this.outputComboBox = new System.Windows.Forms.ComboBox();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.sourceComboBox = new System.Windows.Forms.ComboBox();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // categoryLabel
            // 
            this.categoryLabel.AutoSize = true;
            this.categoryLabel.Location = new System.Drawing.Point(12, 12);
            this.categoryLabel.Text = "分类(&C)";
            this.categoryLabel.Name = "categoryLabel";
            this.categoryLabel.TabIndex = 0;
            // 
            // categoryListBox
            // 
            this.categoryListBox.AccessibleName = "分类";
            this.categoryListBox.Location = new System.Drawing.Point(12, 30);
            this.categoryListBox.Size = new System.Drawing.Size(150, 220);
            this.categoryListBox.Name = "categoryListBox";
            this.categoryListBox.TabIndex = 1;
            this.categoryListBox.SelectedIndexChanged += new System.EventHandler(this.categoryListBox_SelectedIndexChanged);
            // 
            // channelLabel
            // 
            this.channelLabel.AutoSize = true;
            this.channelLabel.Location = new System.Drawing.Point(170, 12);
            this.channelLabel.Text = "电台(&L)";
            this.channelLabel.Name = "channelLabel";
            this.channelLabel.TabIndex = 2;
            // 
            // channelListBox
            // 
            this.channelListBox.AccessibleName = "电台";
            this.channelListBox.Location = new System.Drawing.Point(170, 30);
            this.channelListBox.Size = new System.Drawing.Size(200, 220);
            this.channelListBox.Name = "channelListBox";
            this.channelListBox.TabIndex = 3;
            this.channelListBox.DoubleClick += new System.EventHandler(this.channelListBox_DoubleClick);
            this.channelListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.channelListBox_KeyDown);
            // 
            // searchTextBox
            // 
            this.searchTextBox.AccessibleName = "搜索电台";
            this.searchTextBox.Location = new System.Drawing.Point(12, 260);
            this.searchTextBox.Size = new System.Drawing.Size(270, 21);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.TabIndex = 4;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(290, 258);
            this.searchButton.Size = new System.Drawing.Size(80, 23);
            this.searchButton.Text = "搜索(&S)";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Name = "searchButton";
            this.searchButton.TabIndex = 5;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // playLastButton
            // 
            this.playLastButton.Location = new System.Drawing.Point(380, 30);
            this.playLastButton.Size = new System.Drawing.Size(130, 23);
            this.playLastButton.Text = "播放上一个电台(&P)";
            this.playLastButton.UseVisualStyleBackColor = true;
            this.playLastButton.Name = "playLastButton";
            this.playLastButton.TabIndex = 6;
            this.playLastButton.Click += new System.EventHandler(this.playLastButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(380, 59);
            this.stopButton.Size = new System.Drawing.Size(130, 23);
            this.stopButton.Text = "停止(&T)";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Name = "stopButton";
            this.stopButton.TabIndex = 7;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new System.Drawing.Point(380, 88);
            this.volumeLabel.Text = "音量(&V)";
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.TabIndex = 8;
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.AccessibleName = "音量";
            this.volumeTrackBar.LargeChange = 10;
            this.volumeTrackBar.Location = new System.Drawing.Point(380, 104);
            this.volumeTrackBar.Maximum = 100;
            this.volumeTrackBar.Size = new System.Drawing.Size(130, 45);
            this.volumeTrackBar.TickFrequency = 10;
            this.volumeTrackBar.Value = 100;
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.TabIndex = 9;
            this.volumeTrackBar.ValueChanged += new System.EventHandler(this.volumeTrackBar_ValueChanged);
            // 
            // recordFolderButton
            // 
            this.recordFolderButton.Location = new System.Drawing.Point(380, 150);
            this.recordFolderButton.Size = new System.Drawing.Size(130, 23);
            this.recordFolderButton.Text = "录音文件夹(&F)";
            this.recordFolderButton.UseVisualStyleBackColor = true;
            this.recordFolderButton.Name = "recordFolderButton";
            this.recordFolderButton.TabIndex = 10;
            this.recordFolderButton.Click += new System.EventHandler(this.recordFolderButton_Click);
            // 
            // recordButton
            // 
            this.recordButton.Location = new System.Drawing.Point(380, 179);
            this.recordButton.Size = new System.Drawing.Size(130, 23);
            this.recordButton.Text = "开始录音(&R)";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Name = "recordButton";
            this.recordButton.TabIndex = 11;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // outputLabel
            // 
            this.outputLabel.AutoSize = true;
            this.outputLabel.Location = new System.Drawing.Point(380, 208);
            this.outputLabel.Text = "输出设备(&O)";
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.TabIndex = 12;
            // 
            // outputComboBox
            // 
            this.outputComboBox.AccessibleName = "输出设备";
            this.outputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputComboBox.Location = new System.Drawing.Point(380, 224);
            this.outputComboBox.Size = new System.Drawing.Size(130, 20);
            this.outputComboBox.Name = "outputComboBox";
            this.outputComboBox.TabIndex = 13;
            // 
            // sourceLabel
            // 
            this.sourceLabel.AutoSize = true;
            this.sourceLabel.Location = new System.Drawing.Point(380, 250);
            this.sourceLabel.Text = "音源(&U)";
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.TabIndex = 14;
            // 
            // sourceComboBox
            // 
            this.sourceComboBox.AccessibleName = "音源";
            this.sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceComboBox.Items.AddRange(new object[] {
            "北京",
            "杭州",
            "青岛",
            "广州"});
            this.sourceComboBox.Location = new System.Drawing.Point(380, 266);
            this.sourceComboBox.Size = new System.Drawing.Size(130, 20);
            this.sourceComboBox.Name = "sourceComboBox";
            this.sourceComboBox.TabIndex = 15;
            this.sourceComboBox.SelectedIndexChanged += new System.EventHandler(this.sourceComboBox_SelectedIndexChanged);
            // 
            // statusTextBox
            // 
            this.statusTextBox.AccessibleName = "状态";
            this.statusTextBox.Location = new System.Drawing.Point(12, 292);
            this.statusTextBox.Multiline = true;
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.Size = new System.Drawing.Size(498, 50);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.TabIndex = 16;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "选择录音文件夹";
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 354);
            this.Controls.Add(this.categoryLabel);
            this.Controls.Add(this.categoryListBox);
            this.Controls.Add(this.channelLabel);
            this.Controls.Add(this.channelListBox);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.playLastButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.volumeLabel);
            this.Controls.Add(this.volumeTrackBar);
            this.Controls.Add(this.recordFolderButton);
            this.Controls.Add(this.recordButton);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.outputComboBox);
            this.Controls.Add(this.sourceLabel);
            this.Controls.Add(this.sourceComboBox);
            this.Controls.Add(this.statusTextBox);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网络收音机";
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label categoryLabel;
        private System.Windows.Forms.ListBox categoryListBox;
        private System.Windows.Forms.Label channelLabel;
        private System.Windows.Forms.ListBox channelListBox;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button playLastButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Label volumeLabel;
        private System.Windows.Forms.TrackBar volumeTrackBar;
        private System.Windows.Forms.Button recordFolderButton;
        private System.Windows.Forms.Button recordButton;
        private System.Windows.Forms.Label outputLabel;
        private System.Windows.Forms.ComboBox outputComboBox;
        private System.Windows.Forms.Label sourceLabel;
        private System.Windows.Forms.ComboBox sourceComboBox;
        private System.Windows.Forms.TextBox statusTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}

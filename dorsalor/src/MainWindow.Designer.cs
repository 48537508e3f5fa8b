namespace dorsalor
{
	partial class MainWindow
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.softwareListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.listContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewIntroductionMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.downloadMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.useBrowserDownloadMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.shareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchGroupBox = new System.Windows.Forms.GroupBox();
			this.searchButton = new System.Windows.Forms.Button();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.searchLabel = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.openDownloadFolderButton = new System.Windows.Forms.ToolStripButton();
			this.openDownloadManagerButton = new System.Windows.Forms.ToolStripButton();
			this.setDownloadFolderButton = new System.Windows.Forms.ToolStripButton();
			this.helpButton = new System.Windows.Forms.ToolStripButton();
			this.closeButton = new System.Windows.Forms.ToolStripButton();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.listContextMenu.SuspendLayout();
			this.searchGroupBox.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Location = new System.Drawing.Point(3, 80);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(100, 200);
			this.treeView1.TabIndex = 0;
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
			// 
			// softwareListView
			// 
			this.softwareListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader1,
									this.columnHeader2,
									this.columnHeader3});
			this.softwareListView.ContextMenuStrip = this.listContextMenu;
			this.softwareListView.Location = new System.Drawing.Point(105, 80);
			this.softwareListView.MultiSelect = false;
			this.softwareListView.Name = "softwareListView";
			this.softwareListView.Size = new System.Drawing.Size(330, 200);
			this.softwareListView.TabIndex = 1;
			this.softwareListView.UseCompatibleStateImageBehavior = false;
			this.softwareListView.View = System.Windows.Forms.View.Details;
			this.softwareListView.ItemActivate += new System.EventHandler(this.softwareListView_ItemActivate);
			this.softwareListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.softwareListView_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "名称";
			this.columnHeader1.Width = 180;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "版本";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "更新时间";
			this.columnHeader3.Width = 80;
			// 
			// listContextMenu
			// 
			this.listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.viewIntroductionMenu,
									this.downloadMenu,
									this.useBrowserDownloadMenu,
									this.shareMenuItem});
			this.listContextMenu.Name = "listContextMenu";
			this.listContextMenu.Size = new System.Drawing.Size(177, 92);
			this.listContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.listContextMenu_Opening);
			// 
			// viewIntroductionMenu
			// 
			this.viewIntroductionMenu.Name = "viewIntroductionMenu";
			this.viewIntroductionMenu.Size = new System.Drawing.Size(176, 22);
			this.viewIntroductionMenu.Text = "查看软件简介(&V)";
			this.viewIntroductionMenu.Click += new System.EventHandler(this.viewIntroductionMenu_Click);
			// 
			// downloadMenu
			// 
			this.downloadMenu.Name = "downloadMenu";
			this.downloadMenu.Size = new System.Drawing.Size(176, 22);
			this.downloadMenu.Text = "下载(&D)";
			this.downloadMenu.Click += new System.EventHandler(this.downloadMenu_Click);
			// 
			// useBrowserDownloadMenu
			// 
			this.useBrowserDownloadMenu.Name = "useBrowserDownloadMenu";
			this.useBrowserDownloadMenu.Size = new System.Drawing.Size(176, 22);
			this.useBrowserDownloadMenu.Text = "使用浏览器下载(&B)";
			this.useBrowserDownloadMenu.Click += new System.EventHandler(this.useBrowserDownloadMenu_Click);
			// 
			// shareMenuItem
			// 
			this.shareMenuItem.Name = "shareMenuItem";
			this.shareMenuItem.Size = new System.Drawing.Size(176, 22);
			this.shareMenuItem.Text = "分享 (&S)";
			this.shareMenuItem.Click += new System.EventHandler(this.shareMenuItem_Click);
			// 
			// searchGroupBox
			// 
			this.searchGroupBox.Controls.Add(this.searchButton);
			this.searchGroupBox.Controls.Add(this.searchTextBox);
			this.searchGroupBox.Controls.Add(this.searchLabel);
			this.searchGroupBox.Location = new System.Drawing.Point(3, 27);
			this.searchGroupBox.Name = "searchGroupBox";
			this.searchGroupBox.Size = new System.Drawing.Size(411, 53);
			this.searchGroupBox.TabIndex = 2;
			this.searchGroupBox.TabStop = false;
			this.searchGroupBox.Text = "搜索";
			// 
			// searchButton
			// 
			this.searchButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.searchButton.Location = new System.Drawing.Point(318, 18);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 2;
			this.searchButton.Text = "搜 索 (&S)";
			this.searchButton.UseVisualStyleBackColor = true;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// searchTextBox
			// 
			this.searchTextBox.Location = new System.Drawing.Point(83, 20);
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(215, 21);
			this.searchTextBox.TabIndex = 1;
			this.searchTextBox.WordWrap = false;
			this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
			this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
			// 
			// searchLabel
			// 
			this.searchLabel.AutoSize = true;
			this.searchLabel.Location = new System.Drawing.Point(6, 23);
			this.searchLabel.Name = "searchLabel";
			this.searchLabel.Size = new System.Drawing.Size(71, 12);
			this.searchLabel.TabIndex = 0;
			this.searchLabel.Text = "搜索关键字:";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(292, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStrip
			// 
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.openDownloadFolderButton,
									this.openDownloadManagerButton,
									this.setDownloadFolderButton,
									this.helpButton,
									this.closeButton});
			this.toolStrip.Location = new System.Drawing.Point(3, 1);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(411, 25);
			this.toolStrip.TabIndex = 3;
			this.toolStrip.TabStop = true;
			// 
			// openDownloadFolderButton
			// 
			this.openDownloadFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.openDownloadFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("openDownloadFolderButton.Image")));
			this.openDownloadFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openDownloadFolderButton.Name = "openDownloadFolderButton";
			this.openDownloadFolderButton.Size = new System.Drawing.Size(113, 22);
			this.openDownloadFolderButton.Text = "打开下载文件夹(&D)";
			this.openDownloadFolderButton.Click += new System.EventHandler(this.openDownloadFolderButton_Click);
			// 
			// openDownloadManagerButton
			// 
			this.openDownloadManagerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.openDownloadManagerButton.Image = ((System.Drawing.Image)(resources.GetObject("openDownloadManagerButton.Image")));
			this.openDownloadManagerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openDownloadManagerButton.Name = "openDownloadManagerButton";
			this.openDownloadManagerButton.Size = new System.Drawing.Size(92, 22);
			this.openDownloadManagerButton.Text = "下载管理器(&M)";
			this.openDownloadManagerButton.Click += new System.EventHandler(this.openDownloadManagerButton_Click);
			// 
			// setDownloadFolderButton
			// 
			this.setDownloadFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.setDownloadFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("setDownloadFolderButton.Image")));
			this.setDownloadFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.setDownloadFolderButton.Name = "setDownloadFolderButton";
			this.setDownloadFolderButton.Size = new System.Drawing.Size(98, 22);
			this.setDownloadFolderButton.Text = "设置下载路径(&F)";
			this.setDownloadFolderButton.Click += new System.EventHandler(this.setDownloadFolderButton_Click);
			// 
			// helpButton
			// 
			this.helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.helpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
			this.helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(53, 22);
			this.helpButton.Text = "帮助(&H)";
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
			this.closeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(52, 22);
			this.closeButton.Text = "关闭(&C)";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "选择下载路径";
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.searchButton;
			this.ClientSize = new System.Drawing.Size(439, 282);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.searchGroupBox);
			this.Controls.Add(this.softwareListView);
			this.Controls.Add(this.treeView1);
			this.Name = "MainWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "万象商店";
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.Shown += new System.EventHandler(this.MainWindow_Shown);
			this.listContextMenu.ResumeLayout(false);
			this.searchGroupBox.ResumeLayout(false);
			this.searchGroupBox.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.ToolStripMenuItem shareMenuItem;
		private System.Windows.Forms.ToolStripButton openDownloadManagerButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.ToolStripMenuItem useBrowserDownloadMenu;
		private System.Windows.Forms.ToolStripMenuItem downloadMenu;
		private System.Windows.Forms.ToolStripMenuItem viewIntroductionMenu;
		private System.Windows.Forms.ContextMenuStrip listContextMenu;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ToolStripButton setDownloadFolderButton;
		private System.Windows.Forms.ToolStripButton openDownloadFolderButton;
		private System.Windows.Forms.ToolStripButton helpButton;
		private System.Windows.Forms.ToolStripButton closeButton;
		private System.Windows.Forms.Label searchLabel;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.TextBox searchTextBox;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.GroupBox searchGroupBox;
		private System.Windows.Forms.ListView softwareListView;
		private System.Windows.Forms.TreeView treeView1;
	}
}

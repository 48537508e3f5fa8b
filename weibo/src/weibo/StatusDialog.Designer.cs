namespace weibo
{
    partial class StatusDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.wbcontent = new System.Windows.Forms.RichTextBox();
            this.publishButton = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.repostMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusDetailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFriendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyFriendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyStatusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userDetailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWithWebBrowserMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyCommentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.publisherToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonTopics = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmotions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAtUser = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip.SuspendLayout();
            this.publisherToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "给他发微博";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // wbcontent
            // 
            this.wbcontent.Location = new System.Drawing.Point(72, 10);
            this.wbcontent.Name = "wbcontent";
            this.wbcontent.Size = new System.Drawing.Size(600, 120);
            this.wbcontent.TabIndex = 1;
            this.wbcontent.Text = "";
            this.wbcontent.TextChanged += new System.EventHandler(this.wbcontent_TextChanged);
            this.wbcontent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wbcontent_KeyDown);
            // 
            // publishButton
            // 
            this.publishButton.Location = new System.Drawing.Point(700, 10);
            this.publishButton.Name = "publishButton";
            this.publishButton.Size = new System.Drawing.Size(75, 23);
            this.publishButton.TabIndex = 2;
            this.publishButton.Text = "发布(&S)";
            this.publishButton.UseVisualStyleBackColor = true;
            this.publishButton.Click += new System.EventHandler(this.publishButton_Click);
            // 
            // listBox1
            // 
            this.listBox1.ContextMenuStrip = this.contextMenuStrip;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(10, 136);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(700, 448);
            this.listBox1.TabIndex = 4;
            this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.AccessibleName = "上下文";
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.repostMenuItem,
            this.commentMenuItem,
            this.statusDetailMenuItem,
            this.createFriendMenuItem,
            this.destroyFriendMenuItem,
            this.createFavoriteMenuItem,
            this.destroyFavoriteMenuItem,
            this.destroyStatusMenuItem,
            this.userDetailMenuItem,
            this.messageMenuItem,
            this.openWithWebBrowserMenuItem,
            this.destroyCommentMenuItem});
            this.contextMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(161, 290);
            this.contextMenuStrip.Text = "上下文";
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // repostMenuItem
            // 
            this.repostMenuItem.Name = "repostMenuItem";
            this.repostMenuItem.Size = new System.Drawing.Size(160, 22);
            this.repostMenuItem.Text = "转发(&R)";
            this.repostMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // commentMenuItem
            // 
            this.commentMenuItem.Name = "commentMenuItem";
            this.commentMenuItem.Size = new System.Drawing.Size(160, 22);
            this.commentMenuItem.Text = "评论(&C)";
            this.commentMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // statusDetailMenuItem
            // 
            this.statusDetailMenuItem.Name = "statusDetailMenuItem";
            this.statusDetailMenuItem.Size = new System.Drawing.Size(160, 22);
            this.statusDetailMenuItem.Text = "查看微博详情(&S)";
            this.statusDetailMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // createFriendMenuItem
            // 
            this.createFriendMenuItem.Name = "createFriendMenuItem";
            this.createFriendMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createFriendMenuItem.Text = "添加关注(&F)";
            this.createFriendMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // destroyFriendMenuItem
            // 
            this.destroyFriendMenuItem.Name = "destroyFriendMenuItem";
            this.destroyFriendMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyFriendMenuItem.Text = "取消关注";
            this.destroyFriendMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // createFavoriteMenuItem
            // 
            this.createFavoriteMenuItem.Name = "createFavoriteMenuItem";
            this.createFavoriteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createFavoriteMenuItem.Text = "添加收藏(&A)";
            this.createFavoriteMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // destroyFavoriteMenuItem
            // 
            this.destroyFavoriteMenuItem.Name = "destroyFavoriteMenuItem";
            this.destroyFavoriteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyFavoriteMenuItem.Text = "取消收藏";
            this.destroyFavoriteMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // destroyStatusMenuItem
            // 
            this.destroyStatusMenuItem.Name = "destroyStatusMenuItem";
            this.destroyStatusMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyStatusMenuItem.Text = "删除微博";
            this.destroyStatusMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // userDetailMenuItem
            // 
            this.userDetailMenuItem.Name = "userDetailMenuItem";
            this.userDetailMenuItem.Size = new System.Drawing.Size(160, 22);
            this.userDetailMenuItem.Text = "查看用户资料(&U)";
            this.userDetailMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // messageMenuItem
            // 
            this.messageMenuItem.Name = "messageMenuItem";
            this.messageMenuItem.Size = new System.Drawing.Size(160, 22);
            this.messageMenuItem.Text = "给TA发私信(&M)";
            this.messageMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // openWithWebBrowserMenuItem
            // 
            this.openWithWebBrowserMenuItem.Name = "openWithWebBrowserMenuItem";
            this.openWithWebBrowserMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openWithWebBrowserMenuItem.Text = "用浏览器打开(&B)";
            this.openWithWebBrowserMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.openWithWebBrowserMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // destroyCommentMenuItem
            // 
            this.destroyCommentMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.destroyCommentMenuItem.Name = "destroyCommentMenuItem";
            this.destroyCommentMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyCommentMenuItem.Text = "删除评论(&D)";
            this.destroyCommentMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // publisherToolStrip
            // 
            this.publisherToolStrip.AccessibleName = "";
            this.publisherToolStrip.CanOverflow = false;
            this.publisherToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.publisherToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.publisherToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTopics,
            this.toolStripButtonEmotions,
            this.toolStripButtonAtUser});
            this.publisherToolStrip.Location = new System.Drawing.Point(0, 0);
            this.publisherToolStrip.Name = "publisherToolStrip";
            this.publisherToolStrip.Size = new System.Drawing.Size(792, 25);
            this.publisherToolStrip.TabIndex = 3;
            this.publisherToolStrip.TabStop = true;
            this.publisherToolStrip.Text = "常用功能";
            // 
            // toolStripButtonTopics
            // 
            this.toolStripButtonTopics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTopics.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTopics.Image")));
            this.toolStripButtonTopics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTopics.Name = "toolStripButtonTopics";
            this.toolStripButtonTopics.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonTopics.Text = "插入话题(&T)";
            this.toolStripButtonTopics.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonEmotions
            // 
            this.toolStripButtonEmotions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEmotions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEmotions.Image")));
            this.toolStripButtonEmotions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEmotions.Name = "toolStripButtonEmotions";
            this.toolStripButtonEmotions.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonEmotions.Text = "插入表情(&F)";
            this.toolStripButtonEmotions.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButtonEmotions.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonAtUser
            // 
            this.toolStripButtonAtUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAtUser.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAtUser.Image")));
            this.toolStripButtonAtUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAtUser.Name = "toolStripButtonAtUser";
            this.toolStripButtonAtUser.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonAtUser.Text = "提到好友(&D)";
            this.toolStripButtonAtUser.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // StatusDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.publisherToolStrip);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.publishButton);
            this.Controls.Add(this.wbcontent);
            this.Controls.Add(this.label1);
            this.Name = "StatusDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TA的微博";
            this.Shown += new System.EventHandler(this.StatusDialog_Shown);
            this.contextMenuStrip.ResumeLayout(false);
            this.publisherToolStrip.ResumeLayout(false);
            this.publisherToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox wbcontent;
        private System.Windows.Forms.Button publishButton;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ToolStrip publisherToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonTopics;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmotions;
        private System.Windows.Forms.ToolStripButton toolStripButtonAtUser;

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem repostMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusDetailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFriendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyFriendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFavoriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyFavoriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyStatusMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userDetailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openWithWebBrowserMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyCommentMenuItem;
    }
}

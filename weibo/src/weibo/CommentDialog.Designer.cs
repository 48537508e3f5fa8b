namespace weibo
{
    partial class CommentDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentDialog));
            this.commentListBox = new System.Windows.Forms.ListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.statusDetailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFriendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyFriendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replyCommentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userDetailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyCommentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.publisherToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonTopics = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmotions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAtUser = new System.Windows.Forms.ToolStripButton();
            this.comment = new System.Windows.Forms.RichTextBox();
            this.CommentOri = new System.Windows.Forms.CheckBox();
            this.repostCheckBox = new System.Windows.Forms.CheckBox();
            this.publishButton = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            this.publisherToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // commentListBox
            //
            this.commentListBox.ContextMenuStrip = this.contextMenuStrip;
            this.commentListBox.FormattingEnabled = true;
            this.commentListBox.ItemHeight = 12;
            this.commentListBox.Location = new System.Drawing.Point(7, 79);
            this.commentListBox.Name = "commentListBox";
            this.commentListBox.Size = new System.Drawing.Size(663, 388);
            this.commentListBox.TabIndex = 5;
            this.commentListBox.SelectedIndexChanged += new System.EventHandler(this.commentListBox_SelectedIndexChanged);
            this.commentListBox.Enter += new System.EventHandler(this.commentListBox_Enter);
            this.commentListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commentListBox_KeyDown);
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.AccessibleName = "上下文";
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusDetailMenuItem,
            this.createFriendMenuItem,
            this.destroyFriendMenuItem,
            this.createFavoriteMenuItem,
            this.destroyFavoriteMenuItem,
            this.replyCommentMenuItem,
            this.userDetailMenuItem,
            this.messageMenuItem,
            this.atMenuItem,
            this.statusMenuItem,
            this.destroyCommentMenuItem});
            this.contextMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(161, 268);
            this.contextMenuStrip.Text = "上下文";
            //
            // statusDetailMenuItem
            //
            this.statusDetailMenuItem.Name = "statusDetailMenuItem";
            this.statusDetailMenuItem.Size = new System.Drawing.Size(160, 22);
            this.statusDetailMenuItem.Text = "查看微博详情(&S)";
            //
            // createFriendMenuItem
            //
            this.createFriendMenuItem.Name = "createFriendMenuItem";
            this.createFriendMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createFriendMenuItem.Text = "添加关注(F)";
            this.createFriendMenuItem.Click += new System.EventHandler(this.createFriendMenuItem_Click);
            //
            // destroyFriendMenuItem
            //
            this.destroyFriendMenuItem.Name = "destroyFriendMenuItem";
            this.destroyFriendMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyFriendMenuItem.Text = "取消关注";
            this.destroyFriendMenuItem.Click += new System.EventHandler(this.destroyFriendMenuItem_Click);
            //
            // createFavoriteMenuItem
            //
            this.createFavoriteMenuItem.Name = "createFavoriteMenuItem";
            this.createFavoriteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createFavoriteMenuItem.Text = "添加收藏(&A)";
            //
            // destroyFavoriteMenuItem
            //
            this.destroyFavoriteMenuItem.Name = "destroyFavoriteMenuItem";
            this.destroyFavoriteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyFavoriteMenuItem.Text = "取消收藏";
            //
            // replyCommentMenuItem
            //
            this.replyCommentMenuItem.Name = "replyCommentMenuItem";
            this.replyCommentMenuItem.Size = new System.Drawing.Size(160, 22);
            this.replyCommentMenuItem.Text = "回复(&R)";
            this.replyCommentMenuItem.Click += new System.EventHandler(this.replyCommentMenuItem_Click);
            //
            // userDetailMenuItem
            //
            this.userDetailMenuItem.Name = "userDetailMenuItem";
            this.userDetailMenuItem.Size = new System.Drawing.Size(160, 22);
            this.userDetailMenuItem.Text = "查看用户资料(&U)";
            this.userDetailMenuItem.Click += new System.EventHandler(this.userDetailMenuItem_Click);
            //
            // messageMenuItem
            //
            this.messageMenuItem.Name = "messageMenuItem";
            this.messageMenuItem.Size = new System.Drawing.Size(160, 22);
            this.messageMenuItem.Text = "给TA发私信(&M)";
            this.messageMenuItem.Click += new System.EventHandler(this.messageMenuItem_Click);
            //
            // atMenuItem
            //
            this.atMenuItem.Name = "atMenuItem";
            this.atMenuItem.Size = new System.Drawing.Size(160, 22);
            this.atMenuItem.Text = "给TA发微博";
            this.atMenuItem.Click += new System.EventHandler(this.atMenuItem_Click);
            //
            // statusMenuItem
            //
            this.statusMenuItem.Name = "statusMenuItem";
            this.statusMenuItem.Size = new System.Drawing.Size(160, 22);
            this.statusMenuItem.Text = "查看TA的微博(&W)";
            this.statusMenuItem.Click += new System.EventHandler(this.statusMenuItem_Click);
            //
            // destroyCommentMenuItem
            //
            this.destroyCommentMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.destroyCommentMenuItem.Name = "destroyCommentMenuItem";
            this.destroyCommentMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyCommentMenuItem.Text = "删除评论(&D)";
            this.destroyCommentMenuItem.Click += new System.EventHandler(this.destroyCommentMenuItem_Click);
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
            this.publisherToolStrip.Size = new System.Drawing.Size(681, 25);
            this.publisherToolStrip.TabIndex = 4;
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
            this.toolStripButtonTopics.Click += new System.EventHandler(this.toolStripButtonTopics_Click);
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
            this.toolStripButtonEmotions.Click += new System.EventHandler(this.toolStripButtonEmotions_Click);
            //
            // toolStripButtonAtUser
            //
            this.toolStripButtonAtUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAtUser.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAtUser.Image")));
            this.toolStripButtonAtUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAtUser.Name = "toolStripButtonAtUser";
            this.toolStripButtonAtUser.Size = new System.Drawing.Size(75, 22);
            this.toolStripButtonAtUser.Text = "提到好友(&D)";
            this.toolStripButtonAtUser.Click += new System.EventHandler(this.toolStripButtonAtUser_Click);
            //
            // CommentOri
            //
            this.CommentOri.AutoSize = true;
            this.CommentOri.Location = new System.Drawing.Point(146, 56);
            this.CommentOri.Name = "CommentOri";
            this.CommentOri.Size = new System.Drawing.Size(126, 16);
            this.CommentOri.TabIndex = 1;
            this.CommentOri.Text = " 同时评论给原微博";
            this.CommentOri.UseVisualStyleBackColor = true;
            this.CommentOri.Visible = false;
            //
            // repostCheckBox
            //
            this.repostCheckBox.AutoSize = true;
            this.repostCheckBox.Location = new System.Drawing.Point(8, 56);
            this.repostCheckBox.Name = "repostCheckBox";
            this.repostCheckBox.Size = new System.Drawing.Size(132, 16);
            this.repostCheckBox.TabIndex = 2;
            this.repostCheckBox.Text = "同时转发到我的微博";
            this.repostCheckBox.UseVisualStyleBackColor = true;
            //
            // publishButton
            //
            this.publishButton.Location = new System.Drawing.Point(595, 27);
            this.publishButton.Name = "publishButton";
            this.publishButton.Size = new System.Drawing.Size(75, 23);
            this.publishButton.TabIndex = 3;
            this.publishButton.Text = "发布(&S)";
            this.publishButton.UseVisualStyleBackColor = true;
            this.publishButton.Click += new System.EventHandler(this.publishButton_Click);
            //
            // comment
            //
            this.comment.Location = new System.Drawing.Point(8, 29);
            this.comment.Name = "comment";
            this.comment.Size = new System.Drawing.Size(579, 21);
            this.comment.TabIndex = 0;
            this.comment.Text = "";
            this.comment.TextChanged += new System.EventHandler(this.comment_TextChanged);
            this.comment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comment_KeyDown);
            //
            // CommentDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 474);
            this.Controls.Add(this.comment);
            this.Controls.Add(this.publishButton);
            this.Controls.Add(this.repostCheckBox);
            this.Controls.Add(this.publisherToolStrip);
            this.Controls.Add(this.commentListBox);
            this.Controls.Add(this.CommentOri);
            this.Name = "CommentDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发表评论";
            this.Shown += new System.EventHandler(this.CommentDialog_Shown);
            this.contextMenuStrip.ResumeLayout(false);
            this.publisherToolStrip.ResumeLayout(false);
            this.publisherToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox commentListBox;
        private System.Windows.Forms.ToolStrip publisherToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonTopics;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmotions;
        private System.Windows.Forms.ToolStripButton toolStripButtonAtUser;
        public System.Windows.Forms.CheckBox CommentOri;
        private System.Windows.Forms.CheckBox repostCheckBox;
        private System.Windows.Forms.Button publishButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem statusDetailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFriendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyFriendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFavoriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyFavoriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replyCommentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userDetailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusMenuItem;
        private System.Windows.Forms.RichTextBox comment;
        private System.Windows.Forms.ToolStripMenuItem destroyCommentMenuItem;
    }
}

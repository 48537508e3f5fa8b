namespace weibo {
    partial class NotifyDialog {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.newStatusButton = new System.Windows.Forms.Button();
            this.newFollowerButton = new System.Windows.Forms.Button();
            this.newCommentButton = new System.Windows.Forms.Button();
            this.newMessageButton = new System.Windows.Forms.Button();
            this.newMentionStatusButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // newStatusButton
            // 
            this.newStatusButton.Location = new System.Drawing.Point(44, 26);
            this.newStatusButton.Name = "newStatusButton";
            this.newStatusButton.Size = new System.Drawing.Size(75, 23);
            this.newStatusButton.TabIndex = 0;
            this.newStatusButton.Text = "新微博";
            this.newStatusButton.UseVisualStyleBackColor = true;
            this.newStatusButton.Click += new System.EventHandler(this.newStatusButton_Click);
            // 
            // newFollowerButton
            // 
            this.newFollowerButton.Location = new System.Drawing.Point(138, 26);
            this.newFollowerButton.Name = "newFollowerButton";
            this.newFollowerButton.Size = new System.Drawing.Size(75, 23);
            this.newFollowerButton.TabIndex = 1;
            this.newFollowerButton.Text = "新粉丝";
            this.newFollowerButton.UseVisualStyleBackColor = true;
            this.newFollowerButton.Click += new System.EventHandler(this.newFollowerButton_Click);
            // 
            // newCommentButton
            // 
            this.newCommentButton.Location = new System.Drawing.Point(238, 26);
            this.newCommentButton.Name = "newCommentButton";
            this.newCommentButton.Size = new System.Drawing.Size(75, 23);
            this.newCommentButton.TabIndex = 2;
            this.newCommentButton.Text = "新评论";
            this.newCommentButton.UseVisualStyleBackColor = true;
            this.newCommentButton.Click += new System.EventHandler(this.newCommentButton_Click);
            // 
            // newMessageButton
            // 
            this.newMessageButton.Location = new System.Drawing.Point(44, 71);
            this.newMessageButton.Name = "newMessageButton";
            this.newMessageButton.Size = new System.Drawing.Size(75, 23);
            this.newMessageButton.TabIndex = 3;
            this.newMessageButton.Text = "新私信";
            this.newMessageButton.UseVisualStyleBackColor = true;
            this.newMessageButton.Click += new System.EventHandler(this.newMessageButton_Click);
            // 
            // newMentionStatusButton
            // 
            this.newMentionStatusButton.Location = new System.Drawing.Point(238, 71);
            this.newMentionStatusButton.Name = "newMentionStatusButton";
            this.newMentionStatusButton.Size = new System.Drawing.Size(75, 23);
            this.newMentionStatusButton.TabIndex = 4;
            this.newMentionStatusButton.Text = "提到我的";
            this.newMentionStatusButton.UseVisualStyleBackColor = true;
            this.newMentionStatusButton.Click += new System.EventHandler(this.newMentionStatusButton_Click);
            // 
            // NotifyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 116);
            this.ControlBox = false;
            this.Controls.Add(this.newMentionStatusButton);
            this.Controls.Add(this.newMessageButton);
            this.Controls.Add(this.newCommentButton);
            this.Controls.Add(this.newFollowerButton);
            this.Controls.Add(this.newStatusButton);
            this.KeyPreview = true;
            this.Name = "NotifyDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微博新消息提醒";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotifyDialog_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NotifyDialog_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button newStatusButton;
        public System.Windows.Forms.Button newFollowerButton;
        public System.Windows.Forms.Button newCommentButton;
        public System.Windows.Forms.Button newMessageButton;
        public System.Windows.Forms.Button newMentionStatusButton;
    }
}

namespace weibo
{
    partial class SendMessageDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMessageDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.nickTextBox = new System.Windows.Forms.TextBox();
            this.contentRichTextBox = new System.Windows.Forms.RichTextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.bridgeWebBrowser = new System.Windows.Forms.WebBrowser();
            this.historyRichTextBox = new System.Windows.Forms.RichTextBox();
            this.publisherToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonTopics = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmotions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAtUser = new System.Windows.Forms.ToolStripButton();
            this.publisherToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "你们之间的私密聊天，别人是看不到的哦！";
            // 
            // nickTextBox
            // 
            this.nickTextBox.AccessibleName = "发送给：";
            this.nickTextBox.Location = new System.Drawing.Point(2, 30);
            this.nickTextBox.Name = "nickTextBox";
            this.nickTextBox.Size = new System.Drawing.Size(300, 21);
            this.nickTextBox.TabIndex = 1;
            // 
            // contentRichTextBox
            // 
            this.contentRichTextBox.AccessibleName = "私信内容：";
            this.contentRichTextBox.Location = new System.Drawing.Point(2, 73);
            this.contentRichTextBox.Name = "contentRichTextBox";
            this.contentRichTextBox.Size = new System.Drawing.Size(778, 200);
            this.contentRichTextBox.TabIndex = 2;
            this.contentRichTextBox.Text = "";
            // 
            // sendButton
            // 
            this.sendButton.AccessibleName = "发送(&S)";
            this.sendButton.Location = new System.Drawing.Point(346, 28);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(75, 23);
            this.sendButton.TabIndex = 3;
            this.sendButton.Text = "发送(&S)";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // bridgeWebBrowser
            // 
            this.bridgeWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.bridgeWebBrowser.Location = new System.Drawing.Point(94, 340);
            this.bridgeWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.bridgeWebBrowser.Name = "bridgeWebBrowser";
            this.bridgeWebBrowser.Size = new System.Drawing.Size(250, 250);
            this.bridgeWebBrowser.TabIndex = 6;
            this.bridgeWebBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.bridgeWebBrowser.Visible = false;
            // 
            // historyRichTextBox
            // 
            this.historyRichTextBox.AccessibleName = "历史消息";
            this.historyRichTextBox.Location = new System.Drawing.Point(2, 279);
            this.historyRichTextBox.Name = "historyRichTextBox";
            this.historyRichTextBox.ReadOnly = true;
            this.historyRichTextBox.Size = new System.Drawing.Size(778, 282);
            this.historyRichTextBox.TabIndex = 5;
            this.historyRichTextBox.Text = "";
            this.historyRichTextBox.WordWrap = false;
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
            this.toolStripButtonEmotions.Size = new System.Drawing.Size(74, 22);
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
            this.toolStripButtonAtUser.Size = new System.Drawing.Size(77, 22);
            this.toolStripButtonAtUser.Text = "提到好友(&D)";
            this.toolStripButtonAtUser.Click += new System.EventHandler(this.toolStripButtonAtUser_Click);
            // 
            // SendMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.publisherToolStrip);
            this.Controls.Add(this.historyRichTextBox);
            this.Controls.Add(this.bridgeWebBrowser);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.contentRichTextBox);
            this.Controls.Add(this.nickTextBox);
            this.Controls.Add(this.label1);
            this.Name = "SendMessageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发私信";
            this.Shown += new System.EventHandler(this.SendMessageDialog_Shown);
            this.publisherToolStrip.ResumeLayout(false);
            this.publisherToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox contentRichTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.WebBrowser bridgeWebBrowser;
        public System.Windows.Forms.TextBox nickTextBox;
        private System.Windows.Forms.RichTextBox historyRichTextBox;
        private System.Windows.Forms.ToolStrip publisherToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonTopics;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmotions;
        private System.Windows.Forms.ToolStripButton toolStripButtonAtUser;
    }
}

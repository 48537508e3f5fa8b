namespace weibo
{
    partial class SettingsDialog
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
            this.useLiteModeCheckBox = new System.Windows.Forms.CheckBox();
            this.autoNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.newStatusNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.newFollowerNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.newCommentNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.newMessageNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.newMentionStatusNotifyCheckBox = new System.Windows.Forms.CheckBox();
            this.notifyTypeComboBox = new System.Windows.Forms.ComboBox();
            this.notifyIntervalComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // useLiteModeCheckBox
            // 
            this.useLiteModeCheckBox.AutoSize = true;
            this.useLiteModeCheckBox.Checked = global::weibo.Properties.Settings.Default.useLIteMOde;
            this.useLiteModeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useLiteModeCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::weibo.Properties.Settings.Default, "useLIteMOde", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.useLiteModeCheckBox.Enabled = false;
            this.useLiteModeCheckBox.Location = new System.Drawing.Point(23, 12);
            this.useLiteModeCheckBox.Name = "useLiteModeCheckBox";
            this.useLiteModeCheckBox.Size = new System.Drawing.Size(96, 16);
            this.useLiteModeCheckBox.TabIndex = 0;
            this.useLiteModeCheckBox.Text = "使用清爽模式";
            this.useLiteModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoNotifyCheckBox
            // 
            this.autoNotifyCheckBox.AutoSize = true;
            this.autoNotifyCheckBox.Checked = true;
            this.autoNotifyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoNotifyCheckBox.Location = new System.Drawing.Point(23, 33);
            this.autoNotifyCheckBox.Name = "autoNotifyCheckBox";
            this.autoNotifyCheckBox.Size = new System.Drawing.Size(96, 16);
            this.autoNotifyCheckBox.TabIndex = 1;
            this.autoNotifyCheckBox.Text = "启用自动提醒";
            this.autoNotifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // newStatusNotifyCheckBox
            // 
            this.newStatusNotifyCheckBox.AutoSize = true;
            this.newStatusNotifyCheckBox.Checked = true;
            this.newStatusNotifyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newStatusNotifyCheckBox.Location = new System.Drawing.Point(23, 56);
            this.newStatusNotifyCheckBox.Name = "newStatusNotifyCheckBox";
            this.newStatusNotifyCheckBox.Size = new System.Drawing.Size(84, 16);
            this.newStatusNotifyCheckBox.TabIndex = 2;
            this.newStatusNotifyCheckBox.Text = "新微博提醒";
            this.newStatusNotifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // newFollowerNotifyCheckBox
            // 
            this.newFollowerNotifyCheckBox.AutoSize = true;
            this.newFollowerNotifyCheckBox.Checked = true;
            this.newFollowerNotifyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newFollowerNotifyCheckBox.Location = new System.Drawing.Point(23, 78);
            this.newFollowerNotifyCheckBox.Name = "newFollowerNotifyCheckBox";
            this.newFollowerNotifyCheckBox.Size = new System.Drawing.Size(84, 16);
            this.newFollowerNotifyCheckBox.TabIndex = 3;
            this.newFollowerNotifyCheckBox.Text = "新粉丝提醒";
            this.newFollowerNotifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // newCommentNotifyCheckBox
            // 
            this.newCommentNotifyCheckBox.AutoSize = true;
            this.newCommentNotifyCheckBox.Checked = true;
            this.newCommentNotifyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newCommentNotifyCheckBox.Location = new System.Drawing.Point(23, 100);
            this.newCommentNotifyCheckBox.Name = "newCommentNotifyCheckBox";
            this.newCommentNotifyCheckBox.Size = new System.Drawing.Size(84, 16);
            this.newCommentNotifyCheckBox.TabIndex = 4;
            this.newCommentNotifyCheckBox.Text = "新评论提醒";
            this.newCommentNotifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // newMessageNotifyCheckBox
            // 
            this.newMessageNotifyCheckBox.AutoSize = true;
            this.newMessageNotifyCheckBox.Checked = true;
            this.newMessageNotifyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newMessageNotifyCheckBox.Location = new System.Drawing.Point(139, 12);
            this.newMessageNotifyCheckBox.Name = "newMessageNotifyCheckBox";
            this.newMessageNotifyCheckBox.Size = new System.Drawing.Size(84, 16);
            this.newMessageNotifyCheckBox.TabIndex = 5;
            this.newMessageNotifyCheckBox.Text = "新私信提醒";
            this.newMessageNotifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // newMentionStatusNotifyCheckBox
            // 
            this.newMentionStatusNotifyCheckBox.AutoSize = true;
            this.newMentionStatusNotifyCheckBox.Checked = true;
            this.newMentionStatusNotifyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.newMentionStatusNotifyCheckBox.Location = new System.Drawing.Point(139, 34);
            this.newMentionStatusNotifyCheckBox.Name = "newMentionStatusNotifyCheckBox";
            this.newMentionStatusNotifyCheckBox.Size = new System.Drawing.Size(96, 16);
            this.newMentionStatusNotifyCheckBox.TabIndex = 6;
            this.newMentionStatusNotifyCheckBox.Text = "提到我的提醒";
            this.newMentionStatusNotifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // notifyTypeComboBox
            // 
            this.notifyTypeComboBox.AccessibleName = "提醒方式";
            this.notifyTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notifyTypeComboBox.FormattingEnabled = true;
            this.notifyTypeComboBox.Items.AddRange(new object[] {
            "语音提醒",
            "弹窗提醒"});
            this.notifyTypeComboBox.Location = new System.Drawing.Point(139, 57);
            this.notifyTypeComboBox.Name = "notifyTypeComboBox";
            this.notifyTypeComboBox.Size = new System.Drawing.Size(121, 20);
            this.notifyTypeComboBox.TabIndex = 7;
            // 
            // notifyIntervalComboBox
            // 
            this.notifyIntervalComboBox.AccessibleName = "提醒间隔";
            this.notifyIntervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notifyIntervalComboBox.FormattingEnabled = true;
            this.notifyIntervalComboBox.Items.AddRange(new object[] {
            "10秒",
            "30秒",
            "60秒",
            "两分钟",
            "五分钟",
            "十分钟",
            "半小时",
            "一小时"});
            this.notifyIntervalComboBox.Location = new System.Drawing.Point(139, 82);
            this.notifyIntervalComboBox.Name = "notifyIntervalComboBox";
            this.notifyIntervalComboBox.Size = new System.Drawing.Size(121, 20);
            this.notifyIntervalComboBox.TabIndex = 8;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(23, 171);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "确定";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(139, 173);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SettingsDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(272, 207);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.notifyIntervalComboBox);
            this.Controls.Add(this.notifyTypeComboBox);
            this.Controls.Add(this.newMentionStatusNotifyCheckBox);
            this.Controls.Add(this.newMessageNotifyCheckBox);
            this.Controls.Add(this.newCommentNotifyCheckBox);
            this.Controls.Add(this.newFollowerNotifyCheckBox);
            this.Controls.Add(this.newStatusNotifyCheckBox);
            this.Controls.Add(this.autoNotifyCheckBox);
            this.Controls.Add(this.useLiteModeCheckBox);
            this.Name = "SettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微博设置";
            this.Shown += new System.EventHandler(this.SettingsDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox useLiteModeCheckBox;
        private System.Windows.Forms.CheckBox autoNotifyCheckBox;
        private System.Windows.Forms.CheckBox newStatusNotifyCheckBox;
        private System.Windows.Forms.CheckBox newFollowerNotifyCheckBox;
        private System.Windows.Forms.CheckBox newCommentNotifyCheckBox;
        private System.Windows.Forms.CheckBox newMessageNotifyCheckBox;
        private System.Windows.Forms.CheckBox newMentionStatusNotifyCheckBox;
        private System.Windows.Forms.ComboBox notifyTypeComboBox;
        private System.Windows.Forms.ComboBox notifyIntervalComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}

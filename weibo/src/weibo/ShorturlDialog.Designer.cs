namespace weibo
{
    partial class ShorturlDialog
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
            this.url = new System.Windows.Forms.TextBox();
            this.shortUrlTextBox = new System.Windows.Forms.TextBox();
            this.convertButton = new System.Windows.Forms.Button();
            this.convertToClipboardButton = new System.Windows.Forms.Button();
            this.convertTowbcontentButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // url
            // 
            this.url.AccessibleName = "网址：";
            this.url.Location = new System.Drawing.Point(125, 6);
            this.url.Name = "url";
            this.url.Size = new System.Drawing.Size(147, 21);
            this.url.TabIndex = 0;
            this.url.KeyDown += new System.Windows.Forms.KeyEventHandler(this.url_KeyDown);
            // 
            // shortUrlTextBox
            // 
            this.shortUrlTextBox.AccessibleName = "结果：";
            this.shortUrlTextBox.Location = new System.Drawing.Point(125, 33);
            this.shortUrlTextBox.Name = "shortUrlTextBox";
            this.shortUrlTextBox.Size = new System.Drawing.Size(100, 21);
            this.shortUrlTextBox.TabIndex = 1;
            // 
            // convertButton
            // 
            this.convertButton.Location = new System.Drawing.Point(15, 89);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new System.Drawing.Size(104, 23);
            this.convertButton.TabIndex = 2;
            this.convertButton.Text = "开始转换(&S)";
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            // 
            // convertToClipboardButton
            // 
            this.convertToClipboardButton.Location = new System.Drawing.Point(133, 89);
            this.convertToClipboardButton.Name = "convertToClipboardButton";
            this.convertToClipboardButton.Size = new System.Drawing.Size(139, 23);
            this.convertToClipboardButton.TabIndex = 3;
            this.convertToClipboardButton.Text = "转换后复制到剪贴板(&C)";
            this.convertToClipboardButton.UseVisualStyleBackColor = true;
            this.convertToClipboardButton.Click += new System.EventHandler(this.convertToClipboardButton_Click);
            // 
            // convertTowbcontentButton
            // 
            this.convertTowbcontentButton.Location = new System.Drawing.Point(15, 132);
            this.convertTowbcontentButton.Name = "convertTowbcontentButton";
            this.convertTowbcontentButton.Size = new System.Drawing.Size(193, 23);
            this.convertTowbcontentButton.TabIndex = 4;
            this.convertTowbcontentButton.Text = "转换后复制到微博发布编辑框(&R)";
            this.convertTowbcontentButton.UseVisualStyleBackColor = true;
            this.convertTowbcontentButton.Click += new System.EventHandler(this.convertTowbcontentButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "输入要转换的网址：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "转换结果：";
            // 
            // ShorturlDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 182);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.convertTowbcontentButton);
            this.Controls.Add(this.convertToClipboardButton);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.shortUrlTextBox);
            this.Controls.Add(this.url);
            this.Name = "ShorturlDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短链转换";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox url;
        private System.Windows.Forms.TextBox shortUrlTextBox;
        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.Button convertToClipboardButton;
        private System.Windows.Forms.Button convertTowbcontentButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}

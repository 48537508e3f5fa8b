namespace dorsalor
{
	partial class IntroductionDialog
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
			this.introductionTextBox = new System.Windows.Forms.TextBox();
			this.downloadButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// introductionTextBox
			// 
			this.introductionTextBox.Location = new System.Drawing.Point(3, 3);
			this.introductionTextBox.Multiline = true;
			this.introductionTextBox.Name = "introductionTextBox";
			this.introductionTextBox.ReadOnly = true;
			this.introductionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.introductionTextBox.Size = new System.Drawing.Size(330, 200);
			this.introductionTextBox.TabIndex = 0;
			// 
			// downloadButton
			// 
			this.downloadButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.downloadButton.Location = new System.Drawing.Point(177, 209);
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.Size = new System.Drawing.Size(75, 23);
			this.downloadButton.TabIndex = 1;
			this.downloadButton.Text = "下载(&D)";
			this.downloadButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(258, 209);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "取消(&C)";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// IntroductionDialog
			// 
			this.AcceptButton = this.downloadButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(336, 235);
			this.Controls.Add(this.introductionTextBox);
			this.Controls.Add(this.downloadButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IntroductionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.TextBox introductionTextBox;
		private System.Windows.Forms.Button downloadButton;
		private System.Windows.Forms.Button cancelButton;
	}
}

/*
 * Shows a one-line input form: Enter on non-blank text closes it and raises GetTopic with the
 * trimmed text wrapped in '#', while Escape closes it without raising the event.
 */
using System;
using System.Windows.Forms;

namespace weibo
{
    /// <summary>Asks for a topic; Enter hands it on as "#topic#".</summary>
    public class TopicDialog : Form
    {
        public event TextEventHandler GetTopic;
        private TextBox topicTextBox;

        public TopicDialog()
        {
            this.topicTextBox = new TextBox() { Dock = DockStyle.Top, AccessibleName = "话题" };
            this.topicTextBox.KeyDown += new KeyEventHandler(this.topicTextBox_KeyDown);
            this.Controls.Add(this.topicTextBox);
            this.ClientSize = new System.Drawing.Size(300, 30);
            this.Text = "插入话题";
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void topicTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Blank or whitespace-only input is ignored, and the form stays open.
            if (e.KeyCode != Keys.Enter || topicTextBox.Text.Trim() == "") return;
            e.SuppressKeyPress = true;
            Close();
            // The form is already closed when the handlers run; for example, " tea " arrives as
            // "#tea#".
            GetTopic("#" + topicTextBox.Text.Trim() + "#");
        }
    }
}

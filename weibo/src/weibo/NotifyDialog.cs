/*
 * A notification window with five buttons. Each click raises Action with a fixed action string,
 * resets that button's caption to a zero count and hides the window. Escape, Alt+F4 and ordinary
 * close requests hide the window instead of closing it, so the same instance can be shown again.
 * Only application exit or Windows shutdown let the close go ahead, and those also call
 * Application.Exit.
 */
using System;
using System.Windows.Forms;

namespace weibo
{
    /// <summary>Raised by the notification window's buttons; action names the counter.</summary>
    public delegate void NotifyEventHandler(object sender, EventArgs e, string action);

    /// <purpose>微博新消息提醒框</purpose>
    public partial class NotifyDialog : Form
    {
        public event NotifyEventHandler Action;

        public NotifyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ProcessCmdKey sees the key before the focused button does, so Escape hides the window
        /// whichever control has focus; returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Hide();
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        private void newStatusButton_Click(object sender, EventArgs e)
        {
            // The subscriber gets the button's own sender and args plus the action name; the
            // caption is reset only after the handler returns.
            Action(sender, e, "newStatus");
            newStatusButton.Text = "新微博（0）";
            this.Hide();
        }

        private void newFollowerButton_Click(object sender, EventArgs e)
        {
            Action(sender, e, "newFollower");
            newFollowerButton.Text = "新粉丝（0）";
            this.Hide();
        }

        private void newCommentButton_Click(object sender, EventArgs e)
        {
            Action(sender, e, "newComment");
            newCommentButton.Text = "新评论（0）";
            this.Hide();
        }

        private void newMessageButton_Click(object sender, EventArgs e)
        {
            Action(sender, e, "newMessage");
            newMessageButton.Text = "新私信（0）";
            this.Hide();
        }

        private void newMentionStatusButton_Click(object sender, EventArgs e)
        {
            Action(sender, e, "newMentionStatus");
            newMentionStatusButton.Text = "提到我的（0）";
            this.Hide();
        }

        private void NotifyDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Alt+F4 before its controls do.
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F4)
            {
                this.Hide();
                e.SuppressKeyPress = true;
            }
        }

        private void NotifyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the user closing the window, are cancelled, so the form
            // is hidden rather than disposed.
            if (e.CloseReason == CloseReason.ApplicationExitCall ||
                e.CloseReason == CloseReason.WindowsShutDown)
            {
                e.Cancel = false;
                Application.Exit();
            }
            else
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}

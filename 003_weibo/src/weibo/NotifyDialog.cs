using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using weibo;
namespace weibo
{
    /// <summary>Raised by the notification window's buttons; action names the counter.</summary>
    public delegate void NotifyEventHander(object sender, EventArgs e, string action);

    /// <purpose>微博新消息提醒框</purpose>
    public partial class NotifyDialog : Form
    {
        /// <summary>
        /// Holds every subscriber to Action; the accessors below change it only by a
        /// compare-and-swap, never by a plain assignment.
        /// </summary>
        NotifyEventHander actionHandler;
        public event NotifyEventHander Action
        {
            add
            {
                NotifyEventHander EventContainer = actionHandler;
                NotifyEventHander ExpectedValue;
                do
                {
                    // Lock-free add: if another thread replaced the list between the read and the
                    // exchange, retry with the list it left.
                    ExpectedValue = EventContainer;
                    var NewValue = (NotifyEventHander)Delegate.Combine(ExpectedValue, value);
                    EventContainer = System.Threading.Interlocked.CompareExchange(
                        ref actionHandler, NewValue, ExpectedValue);
                } while (!object.ReferenceEquals(EventContainer, ExpectedValue));
            }
            remove
            {
                NotifyEventHander EventContainer = actionHandler;
                NotifyEventHander ExpectedValue;
                do
                {
                    ExpectedValue = EventContainer;
                    // Removing a handler that was never added leaves the list unchanged.
                    var NewValue = (NotifyEventHander)Delegate.Remove(ExpectedValue, value);
                    EventContainer = System.Threading.Interlocked.CompareExchange(
                        ref actionHandler, NewValue, ExpectedValue);
                } while (!object.ReferenceEquals(EventContainer, ExpectedValue));
            }
        }

        public NotifyDialog()
        {
            InitializeComponent();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape only hides the dialog; returning true stops the key from reaching any
            // control.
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
            // The string names which counter the main window should act on, and the label goes
            // back to a count of zero.
            actionHandler(sender, e, "newStatus");
            newStatusButton.Text = "新微博（0）";
            this.Hide();
        }

        private void newFollowerButton_Click(object sender, EventArgs e)
        {
            actionHandler(sender, e, "newFollower");
            newFollowerButton.Text = "新粉丝（0）";
            this.Hide();
        }

        private void newCommentButton_Click(object sender, EventArgs e)
        {
            actionHandler(sender, e, "newComment");
            newCommentButton.Text = "新评论（0）";
            this.Hide();
        }

        private void newMessageButton_Click(object sender, EventArgs e)
        {
            actionHandler(sender, e, "newMessage");
            newMessageButton.Text = "新私信（0）";
            this.Hide();
        }

        private void newMentionStatusButton_Click(object sender, EventArgs e)
        {
            actionHandler(sender, e, "newMentionStatus");
            newMentionStatusButton.Text = "提到我的（0）";
            this.Hide();
        }

        private void NotifyDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Alt+F4 before any focused button, so it hides instead
            // of closing.
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F4)
            {
                this.Hide();
                e.SuppressKeyPress = true;
            }
        }

        private void NotifyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only application exit or Windows shutdown may really close the dialog.
            if (e.CloseReason == CloseReason.ApplicationExitCall ||
                e.CloseReason == CloseReason.WindowsShutDown)
            {
                e.Cancel = false;
                Application.Exit();
            }
            else
            {
                // Every other close is cancelled and the form hidden, so the same instance and its
                // labels can be shown again.
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}

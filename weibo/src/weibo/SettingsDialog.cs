/*
 * Loads the saved notification preferences into the controls when the dialog is shown. OK writes
 * them back, saves them and reports the chosen interval through GetInterval before closing. Cancel
 * closes without writing anything.
 */
using System;
using System.Windows.Forms;

namespace weibo
{
    /// <summary>
    /// 将设置发送回主窗口的委托
    /// </summary>
    /// <param name="index">设置的内容</param>
    
    public delegate void SettingsEventHandler(int index);
    public partial class SettingsDialog : Form
    {
        /// <summary>
        /// Raised from okButton_Click with the interval combo box's selected index rather than a
        /// duration, so subscribers map the index themselves, e.g. 0 for the first entry "10秒".
        /// </summary>
        public event SettingsEventHandler GetInterval;
        public SettingsDialog()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.useLIteMOde = this.useLiteModeCheckBox.Checked;
            Properties.Settings.Default.autoNOtify = autoNotifyCheckBox.Checked;
            Properties.Settings.Default.newStatus = newStatusNotifyCheckBox.Checked;
            Properties.Settings.Default.newMentionStatus=this.newMentionStatusNotifyCheckBox.Checked;
            Properties.Settings.Default.newComment = this.newCommentNotifyCheckBox.Checked;
            Properties.Settings.Default.newMessage = this.newMessageNotifyCheckBox.Checked;
            Properties.Settings.Default.newFollower = this.newFollowerNotifyCheckBox.Checked;
            // These are zero-based positions in the item lists set up in InitializeComponent, so
            // reordering those items changes what saved values mean.
            Properties.Settings.Default.notifyType = this.notifyTypeComboBox.SelectedIndex;
            Properties.Settings.Default.notifyInterval = this.notifyIntervalComboBox.SelectedIndex;
            Properties.Settings.Default.Save();
            // Called after Save, so a handler that reads Settings.Default already sees the new
            // values.
            GetInterval(this.notifyIntervalComboBox.SelectedIndex);
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SettingsDialog_Shown(object sender, EventArgs e)
        {
            this.useLiteModeCheckBox.Checked = Properties.Settings.Default.useLIteMOde;
            this.autoNotifyCheckBox.Checked = Properties.Settings.Default.autoNOtify;
            this.newStatusNotifyCheckBox.Checked = Properties.Settings.Default.newStatus;
            this.newMentionStatusNotifyCheckBox.Checked = Properties.Settings.Default.newMentionStatus;
            this.newCommentNotifyCheckBox.Checked = Properties.Settings.Default.newComment;
            this.newMessageNotifyCheckBox.Checked = Properties.Settings.Default.newMessage;
            this.newFollowerNotifyCheckBox.Checked = Properties.Settings.Default.newFollower;
            // Saved indexes must fit the two-item and eight-item lists, because an out-of-range
            // SelectedIndex throws.
            this.notifyTypeComboBox.SelectedIndex = Properties.Settings.Default.notifyType;
            this.notifyIntervalComboBox.SelectedIndex = Properties.Settings.Default.notifyInterval;
        }
    }
}

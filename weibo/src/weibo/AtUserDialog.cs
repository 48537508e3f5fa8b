/*
 * Builds a small form whose combo box lists the screen names of the accounts config.uid follows,
 * fetched each time the form is shown, and also accepts any typed name. Enter with non-blank text
 * closes the form and raises GetAtUsers with "@name ". Escape, or any other close, raises nothing.
 * ComposeBox is optional: when set, every close puts focus back on it.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace weibo
{
    /// <summary>
    /// Offers the names the user follows, or a name typed in; Enter hands it on as "@name ". The
    /// focus goes back to ComposeBox when it closes.
    /// </summary>
    public class AtUserDialog : Form
    {
        /// <summary>
        /// Raised with the finished mention text, after Close. The subscriber decides where the
        /// text goes.
        /// </summary>
        public event TextEventHandler GetAtUsers;
        public RichTextBox ComposeBox;
        private ComboBox nameComboBox;

        public AtUserDialog()
        {
            this.nameComboBox = new ComboBox() { Dock = DockStyle.Top, AccessibleName = "要提到的人" };
            this.nameComboBox.KeyDown += new KeyEventHandler(this.nameComboBox_KeyDown);
            this.Controls.Add(this.nameComboBox);
            this.ClientSize = new System.Drawing.Size(300, 30);
            this.Text = "提到某人";
            this.Shown += new EventHandler(this.AtUserDialog_Shown);
            // Runs on every close, whichever way it happens. The null check lets the dialog be
            // used without a compose box.
            this.FormClosed += (sender, e) => { if (ComposeBox != null) ComposeBox.Focus(); };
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

        private void AtUserDialog_Shown(object sender, EventArgs e)
        {
            string json = HttpHelper.get("https://api.weibo.com/2/friendships/friends.json?access_token=" + config.access_token + "&uid=" + config.uid);
            // An empty response leaves the list empty, but a typed name still works.
            if (json == "") return;
            // The response is an object whose users array holds one entry per followed account.
            // Only each screen_name is kept.
            foreach (JToken user in JObject.Parse(json)["users"])
            {
                nameComboBox.Items.Add((string)user["screen_name"]);
            }
        }

        private void nameComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Whitespace-only text is ignored, so Enter does nothing until a name is typed or
            // picked.
            if (e.KeyCode != Keys.Enter || nameComboBox.Text.Trim() == "") return;
            e.SuppressKeyPress = true;
            string name = nameComboBox.Text.Trim();
            Close();
            // Trimming first means typing " abc " yields "@abc ", with exactly one trailing space
            // to separate it from what follows.
            GetAtUsers("@" + name + " ");
        }
    }
}

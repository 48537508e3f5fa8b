/*
 * Lets the user write a comment or reply on a Weibo post, lists that post's comments, and posts
 * the text to the comments API. The fields wbid, cid, uid and username are shared state: the
 * caller sets them, selecting a Comment in the list overwrites them, and the publish and
 * context-menu handlers read them. The type field picks the endpoint, and in "reply" mode the list
 * is disabled when the dialog is shown. Comments load in the background when the list first gets
 * focus, and pagination items in the list drive later pages. Each text change recomputes the
 * length and enables or disables publishing.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace weibo
{
    public partial class CommentDialog : Form
    {
        public CommentDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appended to the endpoint path in publishButton_Click, so the default "create" posts to
        /// comments/create.json. CommentDialog_Shown also checks it for "reply".
        /// </summary>
        public string type = "create";
        /// <summary>
        /// Sent as id when publishing. Selecting a comment replaces it with that comment's status
        /// id.
        /// </summary>
        private string _wbid;
        private string _cid;
        private string _uid;
        private string _username;

        public string wbid {
            get { return _wbid; }
            set { _wbid = value; }
        }
        public string cid {
            get { return _cid; }
            set { _cid = value; }
        }
        public string uid {
            get { return _uid; }
            set { _uid = value; }
        }
        public string username {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Runs before the focused control sees the key, so Escape closes the dialog from anywhere.
        /// Returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Loads only while the list is empty, so later focus changes do not reload it. Page 1 of
        /// "show" is fetched through an asynchronous delegate call so the form stays responsive;
        /// loadComments receives the list box to fill.
        /// </summary>
        private void commentListBox_Enter(object sender, EventArgs e)
        {
            if (commentListBox.Items.Count > 0)
                return;

            new Action<ListBox, string, long, string>(WeiboClient.loadComments).BeginInvoke(commentListBox, "show", 1, wbid, null, null);
        }

        /// <summary>
        /// The emotion dialog gets the compose box itself, unlike the topic dialog, which hands its
        /// result back through Insert.
        /// </summary>
        private void toolStripButtonEmotions_Click(object sender, EventArgs e)
        {
            EmotionDialog ed = new EmotionDialog();
            ed.ComposeBox = comment;
            ed.Show();
        }

        private void toolStripButtonTopics_Click(object sender, EventArgs e)
        {
            TopicDialog td = new TopicDialog();
            td.GetTopic += Insert;
            td.Show();
        }

        private void toolStripButtonAtUser_Click(object sender, EventArgs e)
        {
            AtUserDialog aud = new AtUserDialog();
            aud.GetAtUsers += Insert;
            aud.ComposeBox = comment;
            aud.Show();
        }

        /// <summary>
        /// Handles results from both the topic and mention dialogs, inserting at the caret. Setting
        /// Text resets the caret, so it is put after the inserted text. For example,
        /// "ab" with caret 1 and "#x#" gives "a#x#b" and caret 4.
        /// </summary>
        private void Insert(string text)
        {
            int start = comment.SelectionStart;
            comment.Text = comment.Text.Insert(start, text);
            comment.SelectionStart = start + text.Length;
            comment.Focus();
        }

        /// <summary>
        /// Modifiers must equal Control exactly, so Ctrl+Shift+Enter does nothing. Publishing only
        /// happens while the button is enabled, which follows the length check in
        /// comment_TextChanged. SuppressKeyPress keeps the newline out of the box.
        /// </summary>
        private void comment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Return)
            {
                if (publishButton.Enabled) publishButton_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// In reply mode the list is disabled, so selecting another comment cannot overwrite the
        /// cid and wbid the caller set.
        /// </summary>
        private void CommentDialog_Shown(object sender, EventArgs e)
        {
            if (type == "reply")
            {
                comment.AccessibleName = "回复内容";
                this.CommentOri.Enabled = false;
                this.commentListBox.Enabled = false;
            }
        }

        private void publishButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only text sends nothing and just returns focus to the box.
            if (comment.Text.Trim() == "")
            {
                comment.Focus();
                return;
            }
            else
            {
                int comment_ori = 0;
                if (CommentOri.Checked)
                    comment_ori++;
                // The text is URL-encoded, and cid is sent for both create and reply. comment_ori is
                // 0 when unchecked and 1 when checked.
                string p_data = "access_token=" + config.access_token
                + "&comment=" + Uri.EscapeDataString(comment.Text.Trim())
                + "&id=" + this.wbid
                + "&comment_ori=" + comment_ori
                + "&cid=" + this.cid;
                // The response body is deserialized as a Comment, and a null result is treated as
                // failure.
                string result = HttpHelper.post("https://api.weibo.com/2/comments/" + type + ".json", p_data);
                Comment comment_json = JsonConvert.DeserializeObject<Comment>(result);
                if (comment_json == null)
                {
                    MessageBox.Show("发布失败，可能服务器故障或者您的帐号出现异常，请检查网络或者登录网页版微博查看具体原因。", "错误");
                    return;
                }

                // The repost request is sent only after the comment succeeded, with the same
                // trimmed text and is_comment=0.
                if (repostCheckBox.Checked)
                {
                    p_data = "access_token=" + config.access_token + "&status=" + Uri.EscapeDataString(comment.Text.Trim()) + "&id=" + wbid + "&is_comment=0";
                    HttpHelper.post("https://api.weibo.com/2/statuses/repost.json", p_data);
                }
                
                // Clearing Text fires comment_TextChanged, which sets AccessibleName to the new
                // length. The next line then blanks it.
                comment.Text = "";
                comment.AccessibleName = "";

                Sounds.success();
                this.Close();
            }
        }

        /// <summary>
        /// Rebuilds the menu on every selection. When the selected item is not a Comment, such as a
        /// pagination item, the menu stays empty. The delete item is added only when the comment's
        /// author idstr equals config.uid. The selected comment's ids and name are then stored for
        /// the other handlers.
        /// </summary>
        private void commentListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            contextMenuStrip.Items.Clear();
            Comment c = commentListBox.SelectedItem as Comment;

            if (c != null)
            {
                contextMenuStrip.Items.Add(replyCommentMenuItem);
                if (c.user.idstr == config.uid)
                    contextMenuStrip.Items.Add(destroyCommentMenuItem);
                userDetailMenuItem.Text = "查看" + c.user.screen_name + "的资料(&U)";
                contextMenuStrip.Items.Add(statusMenuItem);
                contextMenuStrip.Items.Add(userDetailMenuItem);
                contextMenuStrip.Items.Add(atMenuItem);
                contextMenuStrip.Items.Add(messageMenuItem);
                this.uid = c.user.idstr;
                this.username = c.user.screen_name;
                cid = c.idstr;
                wbid = c.status.idstr;
            }
        }
        
        /// <summary>
        /// Enter on a Comment opens a comment dialog through WeiboClient. Enter on a pagination
        /// item loads the page it names. F5 reloads the page held in the list's Tag. Backspace
        /// loads page p.page - 2 of the last item's target: a last item naming page 4 gives page 2,
        /// while page 2 gives 0, so nothing loads. Backspace is suppressed either way.
        /// </summary>
        private void commentListBox_KeyDown(object sender, KeyEventArgs e)
        {
            Comment c;
            pagination p;
            if (e.KeyCode == Keys.Return)
            {
                c = commentListBox.SelectedItem as Comment;
                if (c != null)
                {
                    WeiboClient.showCommentDialog(commentListBox);
                    e.Handled = true;
                    return;
                }
                p = commentListBox.SelectedItem as pagination;
                if (p != null)
                {
                    new Action<ListBox, string, long, string>(WeiboClient.loadComments).BeginInvoke(commentListBox, p.target, p.page, wbid, null, null);
                    e.Handled = true;
                    return;
                }
            }
            if (e.KeyCode == Keys.F5)
            {
                p = commentListBox.Tag as pagination;
                if (p != null)
                {
                    new Action<ListBox, string, long, string>(WeiboClient.loadComments).BeginInvoke(commentListBox, p.target, p.page, wbid, null, null);
                    e.Handled = true;
                    return;
                }
            }
            if (e.KeyCode == Keys.Back)
            {   
                int index = commentListBox.Items.Count - 1;
                if (index >= 0)
                {
                    p = commentListBox.Items[index] as pagination;
                    if (p != null)
                    {
                        long page = p.page - 2;
                        if (page > 0)
                        {
                            new Action<ListBox, string, long, string>(WeiboClient.loadComments).BeginInvoke(commentListBox, p.target, page, wbid, null, null);
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// SourceControl is the list box whose context menu was opened.
        /// </summary>
        private void replyCommentMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            WeiboClient.showCommentDialog((ListBox)cms.SourceControl);
        }

        private void createFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.createFavorite).BeginInvoke(wbid, null, null);
        }

        private void destroyFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.destroyFavorite).BeginInvoke(wbid, null, null);
        }

        /// <summary>
        /// Uses uid from the most recent selection, as the other follow and favorite handlers do
        /// with uid and wbid.
        /// </summary>
        private void createFriendMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.createFriend).BeginInvoke(uid, null, null);
        }

        private void destroyFriendMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.destroyFriend).BeginInvoke(uid, null, null);
        }

        private void destroyStatusMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.destroyStatus).BeginInvoke(wbid, null, null);
        }

        private void messageMenuItem_Click(object sender, EventArgs e)
        {
            WeiboClient.showMessageDialog(uid, username);
        }

        private void atMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            ListBox lb = cms.SourceControl as ListBox;
            if (lb == null)
                return;
            Comment c = lb.SelectedItem as Comment;
            User u = c == null ? null : c.user;
            if (u == null)
                return;
            Insert("@" + u.screen_name + " ");
        }

        private void userDetailMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            ListBox lb = cms.SourceControl as ListBox;
            if (lb == null)
                return;
            Comment c = lb.SelectedItem as Comment;
            User u = c.user;
            WeiboClient.showUserDetailDialog(u);
        }

        private void statusDetailMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            ListBox lb = cms.SourceControl as ListBox;
            if (lb == null)
                return;
            Status s = lb.SelectedItem as Status;
            WeiboClient.showStatusDetailDialog(s);
        }

        /// <summary>
        /// Opens the selected user's posts using the uid and username captured on the last
        /// selection.
        /// </summary>
        private void statusMenuItem_Click(object sender, EventArgs e)
        {
            StatusDialog statusDialog = new StatusDialog();
            statusDialog.uid = uid;
            statusDialog.username = username;
            statusDialog.Text = String.Format("{0}的微博", username);
            statusDialog.Show();
        }

        /// <summary>
        /// GetContentLength both returns a length text, which is stored as the box's
        /// AccessibleName, and decides through canPublish whether the publish button is enabled.
        /// </summary>
        private void comment_TextChanged(object sender, EventArgs e)
        {
            bool canPublish;
            string length = WeiboClient.GetContentLength(comment.Text, out canPublish);
            comment.AccessibleName = length;
            publishButton.Enabled = canPublish;
        }

        /// <summary>
        /// Deletes the comment whose id was stored by the last selection.
        /// </summary>
        private void destroyCommentMenuItem_Click(object sender, EventArgs e)
        {
            WeiboClient.destroyComment(this.cid);
        }
    }
}

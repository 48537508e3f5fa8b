/*
 * Shows one user's statuses in a list box and lets the signed-in user post a status addressed to
 * that user. Status pages load on a background delegate when the dialog is shown, and again from
 * the list's Enter, F5 and Backspace keys. Each time the context menu opens it is rebuilt from the
 * selected item, and building it overwrites uid, username and wbid. The menu handlers, the publish
 * button and later page loads then read those values, so they act on whoever the menu was last
 * opened for. The toolbar buttons open helper dialogs that put text into the compose box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using wbjson;

namespace weibo
{
    public partial class StatusDialog : Form
    {
        public StatusDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escape closes the dialog whichever control has focus. Returning true marks the key as
        /// handled, so the focused control never sees it; every other key goes through the normal
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData==Keys.Escape){
                this.Close();
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
        private void StatusDialog_Shown(object sender, EventArgs e)
        {
            // BeginInvoke runs the loader on a thread-pool thread, so the dialog appears without
            // waiting for the network. It asks for the "weiboprofile" target at page 1 for uid, so
            // uid must be set before the dialog is shown.
            new Action<ListBox, string, long, string>(WeiboClient.loadStatusesFromMWeibo).BeginInvoke(this.listBox1, "weiboprofile", 1,this.uid, null, null);
        }
        private void label1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// These three are set by the caller and are overwritten by mblogForContextMenu and
        /// atmeCardGroupForContextMenu.
        /// </summary>
        public string uid { get; set; }
        public string username { get; set; }
        public string wbid { get; set; }
        private void wbcontent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Return)
            {
                // Ctrl+Enter publishes, as the button does while it is enabled. Suppressing the key
                // stops the RichTextBox from also inserting a new line.
                if (publishButton.Enabled) publishButton_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Text that is empty or only whitespace only puts focus back in the box. Otherwise the
        /// post is sent synchronously on the UI thread.
        /// </summary>
        private void publishButton_Click(object sender, EventArgs e)
        {
            if (wbcontent.Text.Trim() == "")
            {
                wbcontent.Focus();
            }
            else
            {
                // The trimmed text gets "@username " in front before it is escaped. For example,
                // username "abc" and text " hi " become the status "@abc hi".
                string data = string.Format("access_token={0}&status={1}",config.access_token,Uri.EscapeDataString("@" + username + " " + wbcontent.Text.Trim()));
                string result = HttpHelper.post("https://api.weibo.com/2/statuses/update.json",data);
                Status status = JsonConvert.DeserializeObject<Status>(result);
                // A failed post keeps the text so the user can retry.
                if (status == null)
                {
                    MessageBox.Show("发布失败，可能服务器故障或者您的帐号出现异常，请检查网络或者登录网页版微博查看具体原因。", "错误");
                    return;
                }

                // Clearing the text fires TextChanged, which sets the label and accessible name to
                // the length string. The next two lines must come after it to put the prompt back;
                // set earlier, they would be overwritten.
                this.wbcontent.Text = "";
                this.wbcontent.AccessibleName = "给他发微博";
                label1.Text = "给他发微博";
                Sounds.success();
            }
        }

        /// <summary>
        /// Runs on every edit. GetContentLength returns a display string, which is spoken through
        /// the accessible name and shown in the label, and also says whether the text may be
        /// posted. Its verdict enables the button, and that also gates Ctrl+Enter.
        /// </summary>
        private void wbcontent_TextChanged(object sender, EventArgs e)
        {
            bool canPublish;
            string length=WeiboClient.GetContentLength(this.wbcontent.Text, out canPublish);
            wbcontent.AccessibleName = length;
            label1.Text = length;
            publishButton.Enabled = canPublish;
        }

        /// <summary>
        /// The modifier checks use exact equality. A combination such as Ctrl+Shift+Enter matches
        /// none of the modifier branches and falls through to the plain Enter branch.
        /// </summary>
        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            ListBox list = sender as ListBox;
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Return)
            {
                WeiboClient.showCommentDialog(this.listBox1);
                e.SuppressKeyPress = true;
            }else if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Return)
            {
                Status status = WeiboClient.status(list.SelectedItem);
                WeiboClient.showStatusDetailDialog(status);
                e.SuppressKeyPress = true;
            }else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Return)
            {

                // Alt+Enter gathers links from two places: the short URLs in a CardGroup's mblog
                // url_struct, then the matches of the pattern in the item's text. Duplicates are
                // not removed. A link found both ways counts twice, so a list dialog opens instead
                // of the browser.
                List<string> links = new List<string>();
                CardGroup cg = list.SelectedItem as CardGroup;
                    if (cg != null)
                    {
                            if (cg.mblog != null && cg.mblog.url_struct != null)
                            {
                                foreach (var url in cg.mblog.url_struct)
                                {
                                    links.Add(url.short_url);
                                }
                            }
                       
                    }
                string text = list.SelectedItem == null ? "" : list.SelectedItem.ToString();
                Regex re=new Regex(@"http://t.cn/.{7}");
                MatchCollection ms=re.Matches(text);
                if (ms.Count > 0)
                {
                    foreach (Match m in ms)
                    {
                        links.Add(m.Value);
                    }
                }
                // One link opens directly in Internet Explorer. Several links open a DetailDialog
                // with the first one selected. With none, nothing happens, but the key is still
                // suppressed.
                if (links.Count == 1) Process.Start("iexplore.exe", links[0]);
                if (links.Count>1)
                {
                    var form = new weibo.DetailDialog();
                    form.listBox1.Items.AddRange(links.ToArray());
                    form.listBox1.SetSelected(0,true);
                    form.Show();
                }
                e.SuppressKeyPress = true;
            }else if (e.KeyCode == Keys.Return)
            {
               // Plain Enter on a pagination item loads that item's target and page in the
               // background. On any other item it opens the repost dialog.
               pagination p= list.SelectedItem as pagination;
                if (p != null)
                {
                    new Action<ListBox, string, long, string>(WeiboClient.loadStatusesFromMWeibo).BeginInvoke(list, p.target, p.page, uid, null, null);
               
                    e.SuppressKeyPress = true;
                }
                else
                {
                    WeiboClient.showRepostDialog(list);
                    e.SuppressKeyPress = true;
                }
           }
            else
            {
                if (e.KeyCode == Keys.F5)
                {
                    // F5 reloads from the pagination object kept in the list's Tag. If the Tag
                    // holds none, the key is left unsuppressed and reaches the list.
                    pagination p = list.Tag as pagination;
                    if (p != null)
                    {
                        new Action<ListBox, string, long, string>(WeiboClient.loadStatusesFromMWeibo).BeginInvoke(list, p.target, p.page, uid, null, null);
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
                if (e.KeyCode == Keys.Back)
                {
                    // Backspace always ends up suppressed, so the list never handles it itself. An
                    // empty list stops here.
                    int lastItemIndex = list.Items.Count-1;
                    if (lastItemIndex < 0) { e.SuppressKeyPress = true; return; }
                    pagination p = list.Items[lastItemIndex] as pagination;
                    if (p != null)
                    {
                        // If the last item links one page past the page shown, subtracting 2 gives
                        // the previous page. For example, on page 3 with a link to page 4, page 2
                        // loads. On page 1 the result is 0, so nothing loads.
                        long page = p.page - 2;
                        if (page > 0)
                        {
                            new Action<ListBox, string, long, string>(WeiboClient.loadStatusesFromMWeibo).BeginInvoke(list, p.target, page, uid, null, null);
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                    e.SuppressKeyPress = true;
                }
            }
        }
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clear only detaches the items. The menu item fields remain and are re-added below,
            // so the menu holds only what applies to the current selection. A selection of another
            // type, or a CardGroup whose mblog is null, leaves the menu empty.
            contextMenuStrip.Items.Clear();
            CardGroup cardGroup = listBox1.SelectedItem as CardGroup;
            if (cardGroup == null)
            {
                atmeCardGroup atme = listBox1.SelectedItem as atmeCardGroup;
                if (atme == null)
                    return;
                else
                {
                    // An at-me entry that carries an mblog is handled like an ordinary status.
                    // Otherwise its own fields are used.
                    if (atme.mblog != null)
                        mblogForContextMenu(atme.mblog);
                    else
                        atmeCardGroupForContextMenu(atme);
                }
            }
            else
            {
                mblogForContextMenu(cardGroup.mblog);
            }
        }
        /// <summary>
        /// Besides filling the menu, this records the author's id and name and the status id for
        /// MenuItem_Click and publishButton_Click. The repost and comment labels carry the counts;
        /// for example, reposts_count 5 gives "转发（5），(&amp;R)".
        /// </summary>
        private void mblogForContextMenu(Mblog mb)
        {
            if (mb == null) return;
            this.uid = mb.user == null || mb.user.id == null ? "" : mb.user.id.ToString();
            this.username = mb.user == null ? "" : mb.user.screen_name;
            this.wbid = mb.idstr;
            repostMenuItem.Text = "转发（" + mb.reposts_count + "），(&R)";
            contextMenuStrip.Items.Add(repostMenuItem);
            commentMenuItem.Text = "评论（" + mb.comments_count + "），(&C)";
            contextMenuStrip.Items.Add(commentMenuItem);
            contextMenuStrip.Items.Add(statusDetailMenuItem);
            contextMenuStrip.Items.Add(openWithWebBrowserMenuItem);
            if (mb.favorited)
            {
                contextMenuStrip.Items.Add(destroyFavoriteMenuItem);
            }
            else
            {
                contextMenuStrip.Items.Add(createFavoriteMenuItem);
            }
            // Delete appears only when the author's id, as a string, equals the signed-in uid from
            // config.
            if ((mb.user != null && mb.user.id != null) && mb.user.id.ToString() == config.uid)
                contextMenuStrip.Items.Add(destroyStatusMenuItem);
            if (mb.user != null)
            {
                userDetailMenuItem.Text = "查看" + mb.user.screen_name + "的资料(&U)";
                contextMenuStrip.Items.Add(userDetailMenuItem);
                // The follow item shown is the opposite of the current following state.
                if (mb.user.following.Value)
                {
                    contextMenuStrip.Items.Add(destroyFriendMenuItem);
                }
                else
                {
                    contextMenuStrip.Items.Add(createFriendMenuItem);
                }
                contextMenuStrip.Items.Add(messageMenuItem);
            }
        }
        /// <summary>
        /// Mirrors mblogForContextMenu but reads the atmeCardGroup's own fields. A change to one
        /// menu layout needs the same change in the other.
        /// </summary>
        private void atmeCardGroupForContextMenu(atmeCardGroup at)
        {
            if (at == null) return;
            this.uid = at.user == null || at.user.id == null ? "" : at.user.id.ToString();
            this.username = at.user == null ? "" : at.user.screen_name;
            this.wbid = at.idstr;
            repostMenuItem.Text = "转发（" + at.reposts_count + "），(&R)";
            contextMenuStrip.Items.Add(repostMenuItem);
            commentMenuItem.Text = "评论（" + at.comments_count + "），(&C)";
            contextMenuStrip.Items.Add(commentMenuItem);
            contextMenuStrip.Items.Add(statusDetailMenuItem);
            contextMenuStrip.Items.Add(openWithWebBrowserMenuItem);
            if (at.favorited)
            {
                contextMenuStrip.Items.Add(destroyFavoriteMenuItem);
            }
            else
            {
                contextMenuStrip.Items.Add(createFavoriteMenuItem);
            }
            if ((at.user != null && at.user.id != null) && at.user.id.ToString() == config.uid)
                contextMenuStrip.Items.Add(destroyStatusMenuItem);
            if (at.user != null)
            {
                userDetailMenuItem.Text = "查看" + at.user.screen_name + "的资料(&U)";
                contextMenuStrip.Items.Add(userDetailMenuItem);
                if (at.user.following.Value)
                {
                    contextMenuStrip.Items.Add(destroyFriendMenuItem);
                }
                else
                {
                    contextMenuStrip.Items.Add(createFriendMenuItem);
                }
                contextMenuStrip.Items.Add(messageMenuItem);
            }
        }
        private void MenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Every context menu item shares this handler. Owner is the strip, and SourceControl
            // is the control that opened it; if that is not a list box, the handler does nothing.
            // The handler relies on uid, username and wbid as last set when the menu was built.
            ContextMenuStrip cms=item.Owner as ContextMenuStrip;
            ListBox list = cms.SourceControl  as ListBox;
            if (list == null) return;
            // The browser dialog is created on every click but shown only for the follow, unfollow
            // and profile cases.
            WebBrowserDialog browser = new WebBrowserDialog();
            switch (item.Name)
            {
                case "openWithWebBrowserMenuItem":
                     // Null uid or wbid values become empty strings before escaping.
                     Process.Start("iexplore.exe", "https://api.weibo.com/2/statuses/go?access_token=" + Uri.EscapeDataString(config.access_token) + "&uid=" + Uri.EscapeDataString(uid ?? "") + "&id=" + Uri.EscapeDataString(wbid ?? ""));
                    break;
                case "repostMenuItem":
                    WeiboClient.showRepostDialog(list);
                    break;
                case "commentMenuItem":
                    WeiboClient.showCommentDialog(list);
                    break;
                case "createFavoriteMenuItem":
                    // Favorite changes and status deletion run on thread-pool threads, so the UI
                    // does not wait for them.
                    new Action<string>(WeiboClient.createFavorite).BeginInvoke(this.wbid, null, null);
                    break;
                case "destroyFavoriteMenuItem":
                    new Action<string>(WeiboClient.destroyFavorite).BeginInvoke(this.wbid, null, null);
                    break;
                case "createFriendMenuItem":
                    browser.WebBrowserURL = " http://weibo.cn/" + uid + "?rl=0";
                    browser.WebBrowserType = "CreateFriend";
                    browser.Text = "添加关注";
                    browser.Show();
                    break;
                case "destroyFriendMenuItem":
                    browser.WebBrowserURL = " http://weibo.cn/" + uid + "/operation?rl=0";
                    browser.WebBrowserType = "DestroyFriend";
                    browser.Text = "取消关注";
                    browser.Show();
                    break;
                case "destroyStatusMenuItem":
                    new Action<string>(WeiboClient.destroyStatus).BeginInvoke(wbid,null,null);
                    break;
                case "messageMenuItem":
                    WeiboClient.showMessageDialog(uid, username);
                    break;
                case "userDetailMenuItem":
                    browser.Text = "查看用户资料";
                    browser.WebBrowserURL = string.Format("http://weibo.cn/{0}/info", uid);
                    browser.Show();
                    break;
                case "statusDetailMenuItem":
                    // Status details come from the list's current selection, not from the stored
                    // wbid.
                    Status status = WeiboClient.status(list.SelectedItem);
                    WeiboClient.showStatusDetailDialog(status);
                    break;
                default:
                    break;
            }

        }
        private void toolStripButton_Click(object sender, EventArgs e)
        {
            // The button's Name picks the helper. The emotion dialog gets the compose box itself;
            // the topic dialog sends its text back through Insert; the at-user dialog gets both.
            ToolStripButton button = sender as ToolStripButton;
            switch (button.Name)
            {
                case "toolStripButtonEmotions":
                    EmotionDialog ed = new EmotionDialog();
                    ed.ComposeBox = this.wbcontent;
                    ed.Show();
                    break;
                case "toolStripButtonTopics":
                    TopicDialog td = new TopicDialog();
                    td.GetTopic += new TextEventHandler(Insert);
                    td.Show();
                    break;
                case "toolStripButtonAtUser":
                    AtUserDialog au = new AtUserDialog();
                    au.GetAtUsers += new TextEventHandler(Insert);
                    au.ComposeBox = this.wbcontent;
                    au.Show();
                    break;
            }
        }
        private void Insert(string text) 
        { 
            // The text goes in at the caret, and any selected text is kept rather than replaced.
            // The caret then moves past it: with "abcd" and the caret at 2, inserting "#x#" gives
            // "ab#x#cd" with the caret at 5. Setting Text also fires TextChanged, so the length
            // label updates.
            int insertAt = this.wbcontent.SelectionStart;
            this.wbcontent.Text = this.wbcontent.Text.Insert(insertAt, text);
            this.wbcontent.SelectionStart = insertAt + text.Length;
            this.wbcontent.Focus();
        }
    }
}

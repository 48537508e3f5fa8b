using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using weibo.Properties;

namespace weibo
{
    /// <summary>
    /// The main window: the login, a compose box, the feeds (home, mentions, comments to me,
    /// private messages, followers, favourites), the notifications and the menu of dialogs.
    /// </summary>
    public class MainWindow : Form
    {
        /// <summary>The feeds in the order of the feed list and of NotifyDialog's actions.</summary>
        static readonly string[] Feeds = { "home", "atme", "to_me", "messages", "followers", "favorites" };
        static readonly string[] Actions = { "newStatus", "newMentionStatus", "newComment", "newMessage", "newFollower" };
        /// <summary>The polling intervals of SettingsDialog's list, in seconds.</summary>
        static readonly int[] Intervals = { 10, 30, 60, 120, 300, 600, 1800, 3600 };

        private IContainer components;
        private MenuStrip menuStrip;
        private WebBrowser loginBrowser;
        private ToolStrip publisherToolStrip;
        private RichTextBox composeBox;
        private Label lengthLabel;
        private Button publishButton;
        private ComboBox feedComboBox;
        private ListBox feedListBox;
        private ContextMenuStrip feedMenu;
        private Timer notifyTimer;
        private NotifyDialog notifyDialog = new NotifyDialog();

        public MainWindow()
        {
            InitializeComponent();
            notifyDialog.Action += new NotifyEventHandler(notifyDialog_Action);
        }

        /// <summary>Without a session the login page is shown; the rest starts once it is done.</summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            if (config.access_token != null)
            {
                Start();
                return;
            }
            loginBrowser.Visible = true;
            loginBrowser.BringToFront();
            // The weibo.cn login: its session covers the mobile site, whose pages the feeds read with its cookie.
            loginBrowser.Navigate(config.mauthorize_url + "?client_id=" + config.client_id + "&response_type=code&redirect_uri=" + Uri.EscapeDataString(config.callback_url));
        }

        /// <summary>The login ends at callback_url with a code, traded for the token.</summary>
        private void loginBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!e.Url.AbsoluteUri.StartsWith(config.callback_url)) return;
            e.Cancel = true;
            string code = e.Url.Query.Substring(e.Url.Query.IndexOf("code=") + 5).Split('&')[0];
            string json = HttpHelper.post(config.access_token_url, "client_id=" + config.client_id + "&client_secret=" + config.client_secret
                + "&grant_type=authorization_code&code=" + code + "&redirect_uri=" + Uri.EscapeDataString(config.callback_url));
            JObject token = json == "" ? null : JObject.Parse(json);
            if (token == null || token["access_token"] == null)
            {
                MessageBox.Show("登录失败，请检查网络后重新登录。", "错误");
                return;
            }
            config.access_token = (string)token["access_token"];
            config.expires_in = (long)token["expires_in"];
            config.uid = (string)token["uid"];
            User me = JsonConvert.DeserializeObject<User>(HttpHelper.get("https://api.weibo.com/2/users/show.json?access_token=" + config.access_token + "&uid=" + config.uid));
            config.username = me == null ? null : me.screen_name;
            try
            {
                config.cookie = cookie.GetCookies("http://m.weibo.cn");
            }
            catch (Exception)
            {
                // wininet holds the browser's cookies only on Windows.
            }
            Start();
        }

        private void Start()
        {
            loginBrowser.Visible = false;
            Text = "微博 - " + config.username;
            feedComboBox.SelectedIndex = 0;
            SetNotifyInterval(Settings.Default.notifyInterval);
            composeBox.Focus();
        }

        private void SetNotifyInterval(int index)
        {
            notifyTimer.Interval = Intervals[index] * 1000;
            notifyTimer.Enabled = Settings.Default.autoNOtify;
        }

        /// <summary>Writes the unread counts of the chosen kinds on NotifyDialog's buttons, then plays the sound or shows it.</summary>
        private void notifyTimer_Tick(object sender, EventArgs e)
        {
            string json = HttpHelper.get("https://api.weibo.com/2/remind/unread_count.json?access_token=" + config.access_token + "&uid=" + config.uid);
            if (json == "") return;
            JObject unread = JObject.Parse(json);
            int count = Count(Settings.Default.newStatus, notifyDialog.newStatusButton, "新微博", unread["status"])
                + Count(Settings.Default.newMentionStatus, notifyDialog.newMentionStatusButton, "提到我的", unread["mention_status"])
                + Count(Settings.Default.newComment, notifyDialog.newCommentButton, "新评论", unread["cmt"])
                + Count(Settings.Default.newMessage, notifyDialog.newMessageButton, "新私信", unread["dm"])
                + Count(Settings.Default.newFollower, notifyDialog.newFollowerButton, "新粉丝", unread["follower"]);
            if (count == 0) return;
            if (Settings.Default.notifyType == 0)
                Sounds.notify();
            else
                notifyDialog.Show();
        }

        private static int Count(bool notify, Button button, string name, JToken unread)
        {
            if (!notify) return 0;
            button.Text = name + "（" + unread + "）";
            return (int)unread;
        }

        private void notifyDialog_Action(object sender, EventArgs e, string action)
        {
            int feed = Array.IndexOf(Actions, action);
            if (feedComboBox.SelectedIndex == feed)
                Load(Feeds[feed], 1);
            else
                feedComboBox.SelectedIndex = feed;
            Activate();
            feedListBox.Focus();
        }

        private void feedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Load(Feeds[feedComboBox.SelectedIndex], 1);
        }

        /// <summary>Loads a page of a feed on the thread pool, through the loader that serves it.</summary>
        private void Load(string target, long page)
        {
            new Action(() =>
            {
                if (target == "to_me")
                    WeiboClient.loadComments(feedListBox, target, page, null);
                else if (target == "favorites")
                    WeiboClient.loadFavorites(feedListBox, page);
                else if (target == "followers")
                    WeiboClient.loadFollowers(feedListBox, page);
                else
                    WeiboClient.loadStatusesFromMWeibo(feedListBox, target, page, config.uid);
            }).BeginInvoke(null, null);
        }

        /// <summary>The keys of StatusDialog's list; Enter on a private message opens that conversation.</summary>
        private void feedListBox_KeyDown(object sender, KeyEventArgs e)
        {
            object item = feedListBox.SelectedItem;
            pagination page = item as pagination;
            DM dm = item as DM;
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Return)
                WeiboClient.showCommentDialog(feedListBox);
            else if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Return)
                WeiboClient.showStatusDetailDialog(WeiboClient.status(item));
            else if (e.KeyCode == Keys.Return && page != null)
                Load(page.target, page.page);
            else if (e.KeyCode == Keys.Return && dm != null)
                new SendMessageDialog()
                {
                    Text = "发私信给 " + dm.screenname,
                    nickTextBox = { Text = dm.screenname, ReadOnly = true, TabStop = false },
                    MessageType = "reply",
                    MessageURL = dm.url
                }.Show();
            else if (e.KeyCode == Keys.Return)
                WeiboClient.showRepostDialog(feedListBox);
            else if (e.KeyCode == Keys.F5 && feedListBox.Tag is pagination)
                Load(((pagination)feedListBox.Tag).target, ((pagination)feedListBox.Tag).page);
            else if (e.KeyCode == Keys.Back && feedListBox.Items.Count > 0 && feedListBox.Items[feedListBox.Items.Count - 1] is pagination)
            {
                // The last item links to the next page: two below it is the page before this one.
                pagination next = (pagination)feedListBox.Items[feedListBox.Items.Count - 1];
                if (next.page - 2 > 0) Load(next.target, next.page - 2);
            }
            else
                return;
            e.SuppressKeyPress = true;
        }

        /// <summary>Built for the selected item: its post's actions, and its author's.</summary>
        private void feedMenu_Opening(object sender, CancelEventArgs e)
        {
            feedMenu.Items.Clear();
            // A comment's menu is CommentDialog's: reply, delete when it is the user's own, and its author's items.
            Comment comment = feedListBox.SelectedItem as Comment;
            Status s = comment == null ? WeiboClient.status(feedListBox.SelectedItem) : null;
            User u = comment != null ? comment.user : s != null ? s.user : feedListBox.SelectedItem as User;
            if (comment != null)
            {
                feedMenu.Items.Add("回复(&C)", null, (o, a) => WeiboClient.showCommentDialog(feedListBox));
                if (u != null && u.idstr == config.uid)
                    feedMenu.Items.Add("删除(&E)", null, (o, a) => new Action<string>(WeiboClient.destroyComment).BeginInvoke(comment.idstr, null, null));
            }
            if (s != null)
            {
                string wbid = s.idstr;
                feedMenu.Items.Add("转发（" + s.reposts_count + "），(&R)", null, (o, a) => WeiboClient.showRepostDialog(feedListBox));
                feedMenu.Items.Add("评论（" + s.comments_count + "），(&C)", null, (o, a) => WeiboClient.showCommentDialog(feedListBox));
                feedMenu.Items.Add("微博详情(&D)", null, (o, a) => WeiboClient.showStatusDetailDialog(s));
                if (s.favorited)
                    feedMenu.Items.Add("取消收藏(&F)", null, (o, a) => new Action<string>(WeiboClient.destroyFavorite).BeginInvoke(wbid, null, null));
                else
                    feedMenu.Items.Add("收藏(&F)", null, (o, a) => new Action<string>(WeiboClient.createFavorite).BeginInvoke(wbid, null, null));
                if (u != null && u.idstr == config.uid)
                    feedMenu.Items.Add("删除(&E)", null, (o, a) => new Action<string>(WeiboClient.destroyStatus).BeginInvoke(wbid, null, null));
            }
            if (u != null)
            {
                feedMenu.Items.Add("查看" + u.screen_name + "的资料(&U)", null, (o, a) => WeiboClient.showUserDetailDialog(u));
                if (u.following)
                    feedMenu.Items.Add("取消关注(&G)", null, (o, a) => new Action<string>(WeiboClient.destroyFriend).BeginInvoke(u.idstr, null, null));
                else
                    feedMenu.Items.Add("关注(&G)", null, (o, a) => new Action<string>(WeiboClient.createFriend).BeginInvoke(u.idstr, null, null));
                feedMenu.Items.Add(u.screen_name + "的微博(&W)", null, (o, a) => new StatusDialog() { uid = u.idstr, username = u.screen_name, Text = u.screen_name + "的微博" }.Show());
            }
            e.Cancel = feedMenu.Items.Count == 0;
        }

        private void composeBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Return)
            {
                if (publishButton.Enabled) publishButton_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }

        private void composeBox_TextChanged(object sender, EventArgs e)
        {
            bool canPublish;
            string length = WeiboClient.GetContentLength(composeBox.Text, out canPublish);
            composeBox.AccessibleName = length;
            lengthLabel.Text = length;
            publishButton.Enabled = canPublish;
        }

        private void publishButton_Click(object sender, EventArgs e)
        {
            if (composeBox.Text.Trim() == "")
            {
                composeBox.Focus();
                return;
            }
            string result = HttpHelper.post("https://api.weibo.com/2/statuses/update.json", "access_token=" + config.access_token + "&status=" + Uri.EscapeDataString(composeBox.Text.Trim()));
            if (JsonConvert.DeserializeObject<Status>(result) == null)
            {
                MessageBox.Show("发布失败，可能服务器故障或者您的帐号出现异常，请检查网络或者登录网页版微博查看具体原因。", "错误");
                return;
            }
            composeBox.Text = "";
            Sounds.success();
        }

        /// <summary>Puts text from a dialog (topic, mention, short URL) into the compose box at the caret.</summary>
        private void Insert(string text)
        {
            int insertAt = composeBox.SelectionStart;
            composeBox.Text = composeBox.Text.Insert(insertAt, text);
            composeBox.SelectionStart = insertAt + text.Length;
            composeBox.Focus();
        }

        private void toolStripButton_Click(object sender, EventArgs e)
        {
            switch (((ToolStripButton)sender).Name)
            {
                case "toolStripButtonEmotions":
                    new EmotionDialog() { ComposeBox = composeBox }.Show();
                    break;
                case "toolStripButtonTopics":
                    TopicDialog topic = new TopicDialog();
                    topic.GetTopic += Insert;
                    topic.Show();
                    break;
                case "toolStripButtonAtUser":
                    AtUserDialog at = new AtUserDialog() { ComposeBox = composeBox };
                    at.GetAtUsers += Insert;
                    at.Show();
                    break;
            }
        }

        private void menu_Click(object sender, EventArgs e)
        {
            switch (((ToolStripItem)sender).Name)
            {
                case "myStatusMenuItem":
                    new StatusDialog() { uid = config.uid, username = config.username, Text = "我的微博" }.Show();
                    break;
                case "searchMenuItem":
                    SearchDialog search = new SearchDialog();
                    search.GetAtUsers += Insert;
                    search.Show();
                    break;
                case "shorturlMenuItem":
                    ShorturlDialog shorturl = new ShorturlDialog();
                    shorturl.GetShorturl += Insert;
                    shorturl.Show();
                    break;
                case "messageMenuItem":
                    new SendMessageDialog() { Text = "发私信" }.Show();
                    break;
                case "settingsMenuItem":
                    SettingsDialog settings = new SettingsDialog();
                    settings.GetInterval += SetNotifyInterval;
                    settings.Show();
                    break;
                case "exitMenuItem":
                    Close();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuStrip = new MenuStrip();
            this.loginBrowser = new WebBrowser() { Dock = DockStyle.Fill, Visible = false };
            this.publisherToolStrip = new ToolStrip() { Location = new Point(12, 30) };
            this.composeBox = new RichTextBox() { Location = new Point(12, 58), Size = new Size(560, 80), AccessibleName = "有什么新鲜事想告诉大家", TabIndex = 0 };
            this.lengthLabel = new Label() { Location = new Point(12, 142), AutoSize = true };
            this.publishButton = new Button() { Location = new Point(497, 142), Text = "发布(&P)", TabIndex = 1 };
            this.feedComboBox = new ComboBox() { Location = new Point(12, 172), DropDownStyle = ComboBoxStyle.DropDownList, AccessibleName = "微博列表", TabIndex = 2 };
            this.feedListBox = new ListBox() { Location = new Point(12, 200), Size = new Size(560, 300), AccessibleName = "微博", TabIndex = 3 };
            this.feedMenu = new ContextMenuStrip(this.components);
            this.notifyTimer = new Timer(this.components);
            this.SuspendLayout();
            foreach (string[] item in new[] { new[] { "myStatusMenuItem", "我的微博(&W)" }, new[] { "searchMenuItem", "查找(&Q)" },
                new[] { "shorturlMenuItem", "短网址(&U)" }, new[] { "messageMenuItem", "发私信(&M)" },
                new[] { "settingsMenuItem", "设置(&S)" }, new[] { "exitMenuItem", "退出(&X)" } })
            {
                this.menuStrip.Items.Add(new ToolStripMenuItem(item[1], null, new EventHandler(this.menu_Click)) { Name = item[0] });
            }
            foreach (string[] item in new[] { new[] { "toolStripButtonTopics", "插入话题(&T)" }, new[] { "toolStripButtonEmotions", "插入表情(&F)" }, new[] { "toolStripButtonAtUser", "提到好友(&D)" } })
            {
                this.publisherToolStrip.Items.Add(new ToolStripButton(item[1], null, new EventHandler(this.toolStripButton_Click)) { Name = item[0], DisplayStyle = ToolStripItemDisplayStyle.Text });
            }
            this.loginBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.loginBrowser_Navigating);
            this.composeBox.KeyDown += new KeyEventHandler(this.composeBox_KeyDown);
            this.composeBox.TextChanged += new EventHandler(this.composeBox_TextChanged);
            this.publishButton.Click += new EventHandler(this.publishButton_Click);
            this.feedComboBox.Items.AddRange(new object[] { "首页", "提到我的", "评论", "私信", "粉丝", "收藏" });
            this.feedComboBox.SelectedIndexChanged += new EventHandler(this.feedComboBox_SelectedIndexChanged);
            this.feedListBox.ContextMenuStrip = this.feedMenu;
            this.feedListBox.KeyDown += new KeyEventHandler(this.feedListBox_KeyDown);
            this.feedMenu.Opening += new CancelEventHandler(this.feedMenu_Opening);
            this.notifyTimer.Tick += new EventHandler(this.notifyTimer_Tick);
            this.ClientSize = new Size(584, 512);
            this.Controls.Add(this.loginBrowser);
            this.Controls.Add(this.publisherToolStrip);
            this.Controls.Add(this.composeBox);
            this.Controls.Add(this.lengthLabel);
            this.Controls.Add(this.publishButton);
            this.Controls.Add(this.feedComboBox);
            this.Controls.Add(this.feedListBox);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Text = "微博";
            this.Shown += new EventHandler(this.MainWindow_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

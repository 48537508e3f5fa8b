/*
 * Builds a form for reposting one status, whose id the caller sets in wbid before the form is
 * used. The top box holds the optional repost text: its length check gates the publish button,
 * Ctrl+Enter publishes, and the toolbar opens the topic, emotion and at-user dialogs that write
 * back into it. The list below fills a page at a time through WeiboClient.loadReposts, on first
 * focus and on the paging keys. Each selection change rebuilds the context menu and records the
 * selected repost's id and author, which the menu's actions then send.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace weibo
{
    /// <summary>
    /// Reposts the status in wbid, with an optional comment, and lists its reposts. Selecting a
    /// repost in the list retargets the context menu actions to it.
    /// </summary>
    public class RepostDialog : Form
    {
        private CheckBox IsCommentToCurrent;
        /// <summary>
        /// Starts hidden. Being public, it can be shown from outside, and only then can the user
        /// set the 2 bit of is_comment.
        /// </summary>
        public CheckBox IsCommentToOri;
        private ListBox repostListBox;
        private ContextMenuStrip contextMenuStrip;
        private ToolStrip publisherToolStrip;
        private ToolStripButton toolStripButtonTopics;
        private ToolStripButton toolStripButtonEmotions;
        private ToolStripButton toolStripButtonAtUser;
        private Button publishButton;
        private ToolStripMenuItem repostMenuItem;
        private ToolStripMenuItem commentMenuItem;
        private ToolStripMenuItem statusDetailMenuItem;
        private ToolStripMenuItem createFriendMenuItem;
        private ToolStripMenuItem destroyFriendMenuItem;
        private ToolStripMenuItem createFavoriteMenuItem;
        private ToolStripMenuItem destroyFavoriteMenuItem;
        private ToolStripMenuItem destroyStatusMenuItem;
        private ToolStripMenuItem userDetailMenuItem;
        private ToolStripMenuItem messageMenuItem;
        private ToolStripMenuItem atMenuItem;
        private ToolStripMenuItem statusMenuItem;
        /// <summary>
        /// The compose box. It is public, so code outside the form can read or set the repost text.
        /// </summary>
        public RichTextBox status;

        private string _wbid;
        /// <summary>
        /// Read on every publish and every page load, so it must be set before either happens.
        /// Changing it later retargets both.
        /// </summary>
        public string wbid{get { return _wbid; } set { _wbid = value; }}
        /// <summary>The selected repost, which the menu's actions take.</summary>
        private string _selectedwbid;
        /// <summary>
        /// Inserts text at the caret and moves the caret just past the inserted text. It then
        /// returns focus to the box. The topic and at-user dialogs both feed text
        /// through here.
        /// </summary>
        void Insert(string text)
        {
            int start = status.SelectionStart;
            status.Text = status.Text.Insert(start, text);
            status.SelectionStart = start + text.Length;
            status.Focus();
        }
        /// <summary>
        /// The selected repost's author id, set together with _selectedwbid, and empty when that
        /// repost has no user. The follow and unfollow actions send it.
        /// </summary>
        public string uid = "";
        private IContainer components = null;
        /// <summary>
        /// All controls and handlers are created and wired in InitializeComponent; wbid stays null
        /// until the caller sets it.
        /// </summary>
        public RepostDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Escape closes the dialog from whichever control has focus. Returning true stops the key
        /// from reaching that control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void repostListBox_Enter(object sender, EventArgs e)
        {
            // Page 1 loads only while the list is empty, so tabbing back in keeps the page already
            // shown.
            if (repostListBox.Items.Count > 0) return;
            // BeginInvoke runs the load on a thread-pool thread, so the dialog stays responsive
            // during the request.
            new Action<ListBox, long,string>(WeiboClient.loadReposts).BeginInvoke(repostListBox, 1, wbid, null, null);
        }
        private void toolStripButtonEmotions_Click(object sender, EventArgs e)
        {
            EmotionDialog d = new EmotionDialog();
            // No callback is attached, because the emotion dialog writes into status itself.
            d.ComposeBox = this.status;
            d.Show();
        }

        private void toolStripButtonTopics_Click(object sender, EventArgs e)
        {
            TopicDialog d = new TopicDialog();
            d.GetTopic += Insert;
            d.Show();
        }

        private void toolStripButtonAtUser_Click(object sender, EventArgs e)
        {
            AtUserDialog d = new AtUserDialog();
            d.GetAtUsers+=Insert;
            // ComposeBox is set as well as the callback, so the at-user dialog returns focus to
            // status when it closes.
            d.ComposeBox = this.status;
            d.Show();
        }
        private void status_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter publishes, and suppressing the key press keeps the newline out of the
            // text.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Enter)
            {
                // The handler reads neither argument, so null is passed. A disabled button means
                // the text failed the length check, so nothing is sent.
                if (publishButton.Enabled) publishButton_Click(null, null);
                e.SuppressKeyPress = true;
                return;
            }
        }

        private void status_Enter(object sender, EventArgs e)
        {
            // Entering the box always moves the caret to the very start, so text inserted straight
            // after tabbing in goes in front of existing text.
            status.SelectionStart = 0;
        }

        private void publishButton_Click(object sender, EventArgs e)
        {
            // is_comment is a bit set: 1 comments on the current status and 2 on the original, so
            // both checked sends 3.
            int isc = 0;
            if (IsCommentToCurrent.Checked) isc++;
            if (IsCommentToOri.Checked) isc += 2;
            
            // Only the text is escaped; the token, wbid and the number go in as they are. Example:
            // the text "a b" is sent as "a%20b".
            string p=String.Format("access_token={0}&status={1}&id={2}&is_comment={3}",
                config.access_token, Uri.EscapeDataString(status.Text.Trim()),wbid,isc);
            string res = HttpHelper.post("https://api.weibo.com/2/statuses/repost.json", p);
            Status s = JsonConvert.DeserializeObject<Status>(res);
            // A null result means the response did not deserialize to a status. The text is kept
            // so the user can retry.
            if (s == null)
            {
                System.Windows.Forms.MessageBox.Show("发布失败，可能服务器故障或者您的帐号出现异常，请检查网络或者登录网页版微博查看具体原因。", "错误");
            }
            else
            {
                // Clearing AccessibleName drops the length text that status_TextChanged put there.
                status.Text = "";
                this.status.AccessibleName = "";
                Sounds.success();
                Close();
            }
        }
        /// <summary>
        /// Takes the list as a parameter and reads only that list's selection, items and Tag.
        /// </summary>
        private void repostListBoxKeyDown(ListBox lb, KeyEventArgs e)
        {
            // Ctrl + Enter : comment to status
            // Shift + Enter: open status's detail

            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Enter)
            {// Ctrl + Enter comment to status
                // The comment dialog is given the list itself and works from its current
                // selection.
                WeiboClient.showCommentDialog(lb);
                e.Handled = true;
            }
            else if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Enter)
            {// Shift+Enter open status's detail
                Status s = lb.SelectedItem as Status;
                WeiboClient.showStatusDetailDialog(s);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter on a paging entry loads the page it names. On anything else it opens the
                // repost dialog for the selection.
                pagination p = lb.SelectedItem as pagination;
                if( p!=null)
                {
                    // The page comes from the entry itself: an entry naming page 3 reloads the
                    // same list with page 3.
                    new Action<ListBox, long, string>(WeiboClient.loadReposts).BeginInvoke(lb, p.page, wbid, null, null);
                    e.Handled = true;
                    return;
                }
                WeiboClient.showRepostDialog(lb);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F5)
            {// F5 重新刷新当前页
                // Reloads the page recorded in the list's Tag. If Tag holds no pagination, nothing
                // loads but the key is still consumed.
                pagination p = lb.Tag as pagination;
                if (p != null)
                {
                    new Action<ListBox, long, string>(WeiboClient.loadReposts).BeginInvoke(lb, p.page, wbid, null, null);
                }
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Back)
            {// 回退，加载前一页
                // i is the last index, or -1 for an empty list, which skips straight to
                // suppressing the key.
                int i = lb.Items.Count - 1;
                if (i >= 0)
                {
                    // Only a paging entry as the last item gives a page to step back from.
                    pagination p = lb.Items[i] as pagination;
                    if (p != null)
                    {
                        // Steps back two from that entry's page. An entry naming page 4 loads page
                        // 2, while one naming page 2 gives 0 and nothing loads.
                        long page = p.page - 2;
                        if (page > 0)
                        {
                            new Action<ListBox, long, string>(WeiboClient.loadReposts).BeginInvoke(lb, page, wbid, null, null);
                            // Setting SuppressKeyPress also sets Handled, while the branches above
                            // set only Handled.
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }
                // Back is suppressed even when nothing loads.
                e.SuppressKeyPress = true;
                return;
            }
        }
        /// <summary>
        /// Rebuilt on every selection change so the menu matches the selected status. A selection
        /// that is not a status, such as a paging entry, leaves the menu empty.
        /// </summary>
        private void initRepostListBoxContextMenu(ListBox lb)
        {
            // The same item objects are added back on every rebuild, so only which items appear,
            // and their order, changes.
            contextMenuStrip.Items.Clear();
            Status st = lb.SelectedItem as Status;
            if (st == null) return;
            {
                // The favorite, follow and delete items act on the selected repost; publishing and
                // paging keep to the dialog's post in wbid.
                uid = st.user == null ? "" : st.user.idstr;
                _selectedwbid = st.idstr;
            }


            // 添加转发菜单
            repostMenuItem.Text = "转发（" + st.reposts_count + "），(&R)";
            contextMenuStrip.Items.Add(repostMenuItem);
            // 添加评论菜单
            commentMenuItem.Text = "评论（" + st.comments_count + "），(&C)";
            contextMenuStrip.Items.Add(commentMenuItem);
            // 添加微博详情菜单
            contextMenuStrip.Items.Add(statusDetailMenuItem);

            // 添加收藏的菜单
            if(st.favorited || st.deleted=="1")
            {
                // Remove-favorite is offered when the status is favorited or its deleted field is
                // "1". Otherwise add-favorite is offered.
                contextMenuStrip.Items.Add(destroyFavoriteMenuItem);
            }
            else
            {
                contextMenuStrip.Items.Add(createFavoriteMenuItem);
            }
            // 添加删除微博菜单
            if (st.user!=null && st.user.idstr == config.uid) contextMenuStrip.Items.Add(destroyStatusMenuItem);
            // 添加用户资料菜单
            if (st.user != null)
            {
                // Every user-specific item from here on needs st.user. A repost without one gets
                // only the status items.
                userDetailMenuItem.Text = "查看" + st.user.screen_name + "的资料(&U)";
                contextMenuStrip.Items.Add(userDetailMenuItem);
            }

            // 添加此用户微博菜单
            if (st.user != null)
            {
                // The menu's order comes from the order of these Add calls, not from the AddRange
                // in InitializeComponent.
                contextMenuStrip.Items.Add(statusMenuItem);
            }
            // 添加关注菜单
            if (st.user != null)
            {
                if(st.user.following)
                {
                    contextMenuStrip.Items.Add(this.destroyFriendMenuItem);
                }
                else
                {
                    contextMenuStrip.Items.Add(this.createFriendMenuItem);
                }
            }
            // 添加@菜单
            if (st.user != null) contextMenuStrip.Items.Add(atMenuItem);
            // 添加私信菜单
            if (st.user != null) contextMenuStrip.Items.Add(messageMenuItem);

        }
        /// <summary>
        /// Fires for both mouse and keyboard selection, so the menu already matches the selection
        /// before it opens.
        /// </summary>
        private void repostListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            initRepostListBoxContextMenu(this.repostListBox);
        }

        private void repostMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (sender as ToolStripMenuItem);
            // The menu is attached to repostListBox, so SourceControl is that list when the menu
            // opens from it.
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            // repostListBox is the only control given this menu, so the cast gets that list.
            WeiboClient.showRepostDialog((ListBox)cms.SourceControl);
        }

        private void commentMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (sender as ToolStripMenuItem);
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            WeiboClient.showCommentDialog((ListBox)cms.SourceControl);
        }

        private void createFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the repost taken at the last selection change and runs off the UI thread.
            new Action<string>(WeiboClient.createFavorite).BeginInvoke(_selectedwbid, null, null);
        }

        private void destroyFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.destroyFavorite).BeginInvoke(_selectedwbid, null, null);
        }

        private void createFriendMenuItem_Click(object sender, EventArgs e)
        {
            // uid comes from the last selection. The follow items appear only for a repost with a
            // user, so uid is then that user's id.
            new Action<string>(WeiboClient.createFriend).BeginInvoke(uid, null, null);
        }

        private void destroyFriendMenuItem_Click(object sender, EventArgs e)
        {
            new Action<string>(WeiboClient.destroyFriend).BeginInvoke(uid, null, null);
        }

        private void destroyStatusMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes the selected repost, not the status in wbid.
            new Action<string>(WeiboClient.destroyStatus).BeginInvoke(_selectedwbid, null, null);
        }
        private void messageMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the list's selection directly rather than the recorded uid, and does nothing
            // when there is no user.
            Status s = repostListBox.SelectedItem as Status;
            if (s != null && s.user != null) WeiboClient.showMessageDialog(s.user.idstr, s.user.screen_name);
        }

        private void atMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (sender as ToolStripMenuItem);
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            ListBox lb = cms.SourceControl as ListBox;
            if (lb == null) return;
            Status s = lb.SelectedItem as Status;
            User u = s == null ? null : s.user;
            if (u == null) return;
            // Writes the mention into status at its caret, e.g. "@abc ", through the same Insert
            // the at-user dialog uses.
            Insert("@" + u.screen_name + " ");
        }

        private void userDetailMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (sender as ToolStripMenuItem);
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            ListBox lb = cms.SourceControl as ListBox;
            if (lb == null) return;
            Status s = lb.SelectedItem as Status;
            User u = s == null ? null : s.user;
            WeiboClient.showUserDetailDialog(u);
        }

        private void statusDetailMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (sender as ToolStripMenuItem);
            ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
            ListBox lb = cms.SourceControl as ListBox;
            if (lb == null) return;
            Status s = lb.SelectedItem as Status;
            WeiboClient.showStatusDetailDialog(s);
        }

        private void statusMenuItem_Click(object sender, EventArgs e)
        {
            Status s = repostListBox.SelectedItem as Status;
            if (s == null || s.user == null) return;
            // Each click opens a new StatusDialog, titled with the screen name, for that user's
            // statuses.
            new StatusDialog() { uid = s.user.idstr, username = s.user.screen_name, Text = String.Format("{0}的微博", s.user.screen_name) }.Show();
        }

        private void repostListBox_KeyDown(object sender, KeyEventArgs e)
        {
             repostListBoxKeyDown(this.repostListBox, e);
        }

        private void status_TextChanged(object sender, EventArgs e)
        {
            bool canPublish;
            // Publish is enabled exactly when GetContentLength sets canPublish to true. Its returned
            // text becomes the box's AccessibleName, so accessibility tools announce it with the
            // box.
            string length = WeiboClient.GetContentLength(status.Text, out canPublish);
            status.AccessibleName = length;
            if (canPublish)
            {
                publishButton.Enabled = true;
            }
            else
            {
                publishButton.Enabled = false;
            }
        }

        /// <summary>
        /// components owns only the context menu, so this disposes the menu. The controls in
        /// Controls are disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets layout, tab order and texts, and wires each handler above.
        /// The menu starts with all twelve items, but the first selection change replaces that
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RepostDialog));
            this.IsCommentToCurrent = new CheckBox();
            this.IsCommentToOri = new CheckBox();
            this.repostListBox = new ListBox();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.repostMenuItem = new ToolStripMenuItem();
            this.commentMenuItem = new ToolStripMenuItem();
            this.statusDetailMenuItem = new ToolStripMenuItem();
            this.createFriendMenuItem = new ToolStripMenuItem();
            this.destroyFriendMenuItem = new ToolStripMenuItem();
            this.createFavoriteMenuItem = new ToolStripMenuItem();
            this.destroyFavoriteMenuItem = new ToolStripMenuItem();
            this.destroyStatusMenuItem = new ToolStripMenuItem();
            this.userDetailMenuItem = new ToolStripMenuItem();
            this.messageMenuItem = new ToolStripMenuItem();
            this.atMenuItem = new ToolStripMenuItem();
            this.statusMenuItem = new ToolStripMenuItem();
            this.publisherToolStrip = new ToolStrip();
            this.toolStripButtonTopics = new ToolStripButton();
            this.toolStripButtonEmotions = new ToolStripButton();
            this.toolStripButtonAtUser = new ToolStripButton();
            this.publishButton = new Button();
            this.status = new RichTextBox();
            this.contextMenuStrip.SuspendLayout();
            this.publisherToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // IsCommentToCurrent
            // 
            this.IsCommentToCurrent.AutoSize = true;
            this.IsCommentToCurrent.Location = new Point(6, 58);
            this.IsCommentToCurrent.Name = "IsCommentToCurrent";
            this.IsCommentToCurrent.Size = new Size(132, 16);
            this.IsCommentToCurrent.TabIndex = 1;
            this.IsCommentToCurrent.Text = "同时评论给当前微博";
            this.IsCommentToCurrent.UseVisualStyleBackColor = true;
            // 
            // IsCommentToOri
            // 
            this.IsCommentToOri.AutoSize = true;
            this.IsCommentToOri.Location = new Point(165, 58);
            this.IsCommentToOri.Name = "IsCommentToOri";
            this.IsCommentToOri.Size = new Size(120, 16);
            this.IsCommentToOri.TabIndex = 2;
            this.IsCommentToOri.Text = "同时评论给原微博";
            this.IsCommentToOri.UseVisualStyleBackColor = true;
            this.IsCommentToOri.Visible = false;
            // 
            // repostListBox
            // 
            this.repostListBox.ContextMenuStrip = this.contextMenuStrip;
            this.repostListBox.FormattingEnabled = true;
            this.repostListBox.ItemHeight = 12;
            this.repostListBox.Location = new Point(6, 80);
            this.repostListBox.Name = "repostListBox";
            this.repostListBox.Size = new Size(574, 316);
            this.repostListBox.TabIndex = 5;
            this.repostListBox.SelectedIndexChanged += new EventHandler(this.repostListBox_SelectedIndexChanged);
            this.repostListBox.Enter += new EventHandler(this.repostListBox_Enter);
            this.repostListBox.KeyDown += new KeyEventHandler(this.repostListBox_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.AccessibleName = "上下文";
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.repostMenuItem,
            this.commentMenuItem,
            this.statusDetailMenuItem,
            this.createFriendMenuItem,
            this.destroyFriendMenuItem,
            this.createFavoriteMenuItem,
            this.destroyFavoriteMenuItem,
            this.destroyStatusMenuItem,
            this.userDetailMenuItem,
            this.messageMenuItem,
            this.atMenuItem,
            this.statusMenuItem});
            this.contextMenuStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(161, 290);
            this.contextMenuStrip.Text = "上下文";
            // 
            // repostMenuItem
            // 
            this.repostMenuItem.Name = "repostMenuItem";
            this.repostMenuItem.Size = new Size(160, 22);
            this.repostMenuItem.Text = "转发(&R)";
            this.repostMenuItem.Click += new EventHandler(this.repostMenuItem_Click);
            // 
            // commentMenuItem
            // 
            this.commentMenuItem.Name = "commentMenuItem";
            this.commentMenuItem.Size = new Size(160, 22);
            this.commentMenuItem.Text = "评论(&C)";
            this.commentMenuItem.Click += new EventHandler(this.commentMenuItem_Click);
            // 
            // statusDetailMenuItem
            // 
            this.statusDetailMenuItem.Name = "statusDetailMenuItem";
            this.statusDetailMenuItem.Size = new Size(160, 22);
            this.statusDetailMenuItem.Text = "查看微博详情(&S)";
            this.statusDetailMenuItem.Click += new EventHandler(this.statusDetailMenuItem_Click);
            // 
            // createFriendMenuItem
            // 
            this.createFriendMenuItem.Name = "createFriendMenuItem";
            this.createFriendMenuItem.Size = new Size(160, 22);
            this.createFriendMenuItem.Text = "添加关注(F)";
            this.createFriendMenuItem.Click += new EventHandler(this.createFriendMenuItem_Click);
            // 
            // destroyFriendMenuItem
            // 
            this.destroyFriendMenuItem.Name = "destroyFriendMenuItem";
            this.destroyFriendMenuItem.Size = new Size(160, 22);
            this.destroyFriendMenuItem.Text = "取消关注";
            this.destroyFriendMenuItem.Click += new EventHandler(this.destroyFriendMenuItem_Click);
            // 
            // createFavoriteMenuItem
            // 
            this.createFavoriteMenuItem.Name = "createFavoriteMenuItem";
            this.createFavoriteMenuItem.Size = new Size(160, 22);
            this.createFavoriteMenuItem.Text = "添加收藏(&A)";
            this.createFavoriteMenuItem.Click += new EventHandler(this.createFavoriteMenuItem_Click);
            // 
            // destroyFavoriteMenuItem
            // 
            this.destroyFavoriteMenuItem.Name = "destroyFavoriteMenuItem";
            this.destroyFavoriteMenuItem.Size = new Size(160, 22);
            this.destroyFavoriteMenuItem.Text = "取消收藏";
            this.destroyFavoriteMenuItem.Click += new EventHandler(this.destroyFavoriteMenuItem_Click);
            // 
            // destroyStatusMenuItem
            // 
            this.destroyStatusMenuItem.Name = "destroyStatusMenuItem";
            this.destroyStatusMenuItem.Size = new Size(160, 22);
            this.destroyStatusMenuItem.Text = "删除微博";
            this.destroyStatusMenuItem.Click += new EventHandler(this.destroyStatusMenuItem_Click);
            // 
            // userDetailMenuItem
            // 
            this.userDetailMenuItem.Name = "userDetailMenuItem";
            this.userDetailMenuItem.Size = new Size(160, 22);
            this.userDetailMenuItem.Text = "查看用户资料(&U)";
            this.userDetailMenuItem.Click += new EventHandler(this.userDetailMenuItem_Click);
            // 
            // messageMenuItem
            // 
            this.messageMenuItem.Name = "messageMenuItem";
            this.messageMenuItem.Size = new Size(160, 22);
            this.messageMenuItem.Text = "给TA发私信(&M)";
            this.messageMenuItem.Click += new EventHandler(this.messageMenuItem_Click);
            // 
            // atMenuItem
            // 
            this.atMenuItem.Name = "atMenuItem";
            this.atMenuItem.Size = new Size(160, 22);
            this.atMenuItem.Text = "给TA发微博";
            this.atMenuItem.Click += new EventHandler(this.atMenuItem_Click);
            // 
            // statusMenuItem
            // 
            this.statusMenuItem.Name = "statusMenuItem";
            this.statusMenuItem.Size = new Size(160, 22);
            this.statusMenuItem.Text = "查看TA的微博(&W)";
            this.statusMenuItem.Click += new EventHandler(this.statusMenuItem_Click);
            // 
            // publisherToolStrip
            // 
            this.publisherToolStrip.AccessibleName = "";
            this.publisherToolStrip.CanOverflow = false;
            this.publisherToolStrip.GripMargin = new Padding(0);
            this.publisherToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.publisherToolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonTopics,
            this.toolStripButtonEmotions,
            this.toolStripButtonAtUser});
            this.publisherToolStrip.Location = new Point(0, 0);
            this.publisherToolStrip.Name = "publisherToolStrip";
            this.publisherToolStrip.Size = new Size(584, 25);
            this.publisherToolStrip.TabIndex = 4;
            this.publisherToolStrip.TabStop = true;
            this.publisherToolStrip.Text = "常用功能";
            // 
            // toolStripButtonTopics
            // 
            this.toolStripButtonTopics.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTopics.Image = ((Image)(resources.GetObject("toolStripButtonTopics.Image")));
            this.toolStripButtonTopics.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonTopics.Name = "toolStripButtonTopics";
            this.toolStripButtonTopics.Size = new Size(75, 22);
            this.toolStripButtonTopics.Text = "插入话题(&T)";
            this.toolStripButtonTopics.Click += new EventHandler(this.toolStripButtonTopics_Click);
            // 
            // toolStripButtonEmotions
            // 
            this.toolStripButtonEmotions.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEmotions.Image = ((Image)(resources.GetObject("toolStripButtonEmotions.Image")));
            this.toolStripButtonEmotions.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonEmotions.Name = "toolStripButtonEmotions";
            this.toolStripButtonEmotions.Size = new Size(75, 22);
            this.toolStripButtonEmotions.Text = "插入表情(&F)";
            this.toolStripButtonEmotions.TextDirection = ToolStripTextDirection.Horizontal;
            this.toolStripButtonEmotions.Click += new EventHandler(this.toolStripButtonEmotions_Click);
            // 
            // toolStripButtonAtUser
            // 
            this.toolStripButtonAtUser.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAtUser.Image = ((Image)(resources.GetObject("toolStripButtonAtUser.Image")));
            this.toolStripButtonAtUser.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAtUser.Name = "toolStripButtonAtUser";
            this.toolStripButtonAtUser.Size = new Size(75, 22);
            this.toolStripButtonAtUser.Text = "提到好友(&D)";
            this.toolStripButtonAtUser.Click += new EventHandler(this.toolStripButtonAtUser_Click);
            // 
            // publishButton
            // 
            this.publishButton.Location = new Point(505, 26);
            this.publishButton.Name = "publishButton";
            this.publishButton.Size = new Size(75, 23);
            this.publishButton.TabIndex = 3;
            this.publishButton.Text = "发布(&S)";
            this.publishButton.UseVisualStyleBackColor = true;
            this.publishButton.Click += new EventHandler(this.publishButton_Click);
            // 
            // status
            // 
            this.status.Location = new Point(6, 28);
            this.status.Name = "status";
            this.status.Size = new Size(482, 21);
            this.status.TabIndex = 0;
            this.status.Text = "";
            this.status.TextChanged += new EventHandler(this.status_TextChanged);
            this.status.KeyDown += new KeyEventHandler(this.status_KeyDown);
            // 
            // RepostDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 404);
            this.Controls.Add(this.status);
            this.Controls.Add(this.publishButton);
            this.Controls.Add(this.publisherToolStrip);
            this.Controls.Add(this.repostListBox);
            this.Controls.Add(this.IsCommentToOri);
            this.Controls.Add(this.IsCommentToCurrent);
            this.Name = "RepostDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "转发微博";
            this.contextMenuStrip.ResumeLayout(false);
            this.publisherToolStrip.ResumeLayout(false);
            this.publisherToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

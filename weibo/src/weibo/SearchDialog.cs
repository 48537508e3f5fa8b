/*
 * Searches for users or topics by keyword and lists the results in one list box. User search works
 * through a hidden web browser: it fills in and submits the form on a mobile find page, then
 * scrapes the result tables into User objects. Topic search calls the topics JSON API and lists
 * the returned Status objects. Each selection rebuilds the context menu and stores the selected
 * item's ids in uid, username and wbid; the menu handlers read either those fields or the list's
 * current selection. User search needs the hidden page to have loaded before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace weibo{
	public class SearchDialog : Form {
		
		/// <summary>
		/// Owns the context menu strip, so disposing it in Dispose also releases the menu.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
    	
    	public SearchDialog(){
    		InitializeComponent();
    	}
        private System.Windows.Forms.TextBox keyword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox searchType;
        private System.Windows.Forms.ListBox ResultListBox;
        private System.Windows.Forms.Button searchButton;
        /// <summary>
        /// Set by ResultListBox_SelectedIndexChanged and read later by the favorite, friend and
        /// status handlers, so they always refer to the most recent selection.
        /// </summary>
        public string wbid;
        public string cid;
        public string uid;
        public string username;
        /// <summary>
        /// The designer puts all twelve items on this strip, but every selection clears it and adds
        /// back only the items that fit.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem repostMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusDetailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFriendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyFriendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFavoriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyFavoriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem destroyStatusMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userDetailMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atMenuItem;
		/// <summary>
		/// Raised with the mention text when "给TA发微博" is chosen.
		/// </summary>
		public event TextEventHandler GetAtUsers;
		
		/// <summary>
		/// Escape closes the dialog whichever control has focus.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData){
			if(keyData == Keys.Escape){
				this.Close();
				return true;
			}
			// Every key other than Escape gets the normal handling.
			return base.ProcessCmdKey(ref msg, keyData);
		}
		void SearchDialog_Shown(object sender, EventArgs e){
			// Defaults to user search each time the dialog is shown.
			searchType.SelectedIndex = 0;
		}
		void keyword_KeyDown(object sender, KeyEventArgs e){
			if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return){
				// Passes null for both arguments; searchButton_Click reads neither.
				this.searchButton_Click(null, null);
				// Suppressing the key stops the Enter from also reaching the text box.
				e.SuppressKeyPress = true;
			}
		}
		void searchButton_Click(object sender, EventArgs e){
			// A keyword of only whitespace does nothing. Case 0 and case 1 follow the order of the
			// searchType items, "用户" then "话题".
			if(keyword.Text.Trim() == "")
				return;
			// Any other index, such as -1 before Shown runs, starts no search.
			switch(searchType.SelectedIndex){
				case 0:
					searchUser();
					break;
				case 1:
					// Topic search always starts at page 1.
					searchTopic(1);
					break;
			}
		}
		
		/// <summary>
		/// Fills the first input of the hidden page with the keyword and clicks its third input.
		/// Results come back through webBrowser1_DocumentCompleted, not here, so this only works
		/// once the find page has loaded.
		/// </summary>
		private void searchUser(){
			// Document is the find page that the hidden browser starts loading when the form is
			// built.
			HtmlElementCollection inputs = webBrowser1.Document.GetElementsByTagName("input");
			if(inputs.Count > 0){
				HtmlElement keywordInput = inputs[0];
				keywordInput.SetAttribute("value", keyword.Text);
				// Clicking this input makes the browser navigate; the results arrive later in
				// DocumentCompleted.
				HtmlElement searchInput = inputs[2];
				searchInput.InvokeMember("click");
			}
		}
		
		/// <summary>
		/// A blank response returns with the list already cleared. Results are Status objects, at
		/// most 50 per page.
		/// </summary>
		private void searchTopic(long page){
			// Clearing first means old results never stay on screen, even when the request returns
			// nothing.
			ResultListBox.Items.Clear();
			// The trimmed keyword is percent-encoded so spaces and non-ASCII text survive in the
			// query; for example, "a b" is sent as "a%20b".
			string json = HttpHelper.get("https://api.weibo.com/2/search/topics.json?access_token=" + config.access_token + "&q=" + Uri.EscapeDataString(keyword.Text.Trim())
								+ "&count=50&page=" + page);
			if(json == "")
				return;
			
			// A null statuses array means no results and falls through to the warning below.
			wbstatuses result = JsonConvert.DeserializeObject<wbstatuses>(json);
			if(result.statuses != null){
				ResultListBox.Items.AddRange(result.statuses);
			}
			if(ResultListBox.Items.Count > 0){
				// Selecting item 0 raises SelectedIndexChanged, which builds the context menu for
				// that status.
				ResultListBox.Select();
				ResultListBox.SetSelected(0, true);
			}else{
				MessageBox.Show("无搜索结果", "微博查找", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void searchType_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter on the type combo starts a search as well.
			keyword_KeyDown(sender, e);
		}
		/// <summary>
		/// The menu is rebuilt on every selection so it holds only actions that fit the item. A
		/// pager string matches neither type, so it leaves the menu empty.
		/// </summary>
		void ResultListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clear only removes the items from the strip; the item objects stay in their fields,
			// so they can be added again.
			contextMenuStrip.Items.Clear();
			User selectedUser = ResultListBox.SelectedItem as User;
			if(selectedUser != null){
				// Exactly one of the follow and unfollow items is added, based on the following
				// flag.
				if(!selectedUser.following)
					contextMenuStrip.Items.Add(createFriendMenuItem);
				if(selectedUser.following)
					contextMenuStrip.Items.Add(destroyFriendMenuItem);
				userDetailMenuItem.Text = string.Format("查看{0} 的资料(&U)", selectedUser.screen_name);
				contextMenuStrip.Items.Add(userDetailMenuItem);
				contextMenuStrip.Items.Add(atMenuItem);
				// Clicking this item opens the timeline of the uid and username stored just below.
				contextMenuStrip.Items.Add(statusMenuItem);
				// The uid, username and wbid fields keep the last selected item's ids. The friend,
				// favorite and status handlers read these fields instead of the list.
				uid = selectedUser.idstr;
				username = selectedUser.screen_name;
			}else{
				Status selectedStatus = ResultListBox.SelectedItem as Status;
				// Pager strings and any other item types return here, which leaves the menu empty
				// and the stored fields unchanged.
				if(selectedStatus == null)
					return;
				
				contextMenuStrip.Items.Add(repostMenuItem);
				contextMenuStrip.Items.Add(commentMenuItem);
				contextMenuStrip.Items.Add(statusDetailMenuItem);
				if(selectedStatus.favorited){
					contextMenuStrip.Items.Add(destroyFavoriteMenuItem);
				}else{
					contextMenuStrip.Items.Add(createFavoriteMenuItem);
				}
				// wbid is set for every status, but uid and username change only when the status
				// has a user; otherwise they keep the previous selection's values.
				wbid = selectedStatus.idstr;
				if(selectedStatus.user != null){
					userDetailMenuItem.Text = string.Format("查看{0} 的资料(&U)", selectedStatus.user.screen_name);
					contextMenuStrip.Items.Add(userDetailMenuItem);
					if(selectedStatus.user.following){
						contextMenuStrip.Items.Add(destroyFriendMenuItem);
					}else{
						contextMenuStrip.Items.Add(createFriendMenuItem);
					}
					contextMenuStrip.Items.Add(statusMenuItem);
					contextMenuStrip.Items.Add(messageMenuItem);
					contextMenuStrip.Items.Add(atMenuItem);
					uid = selectedStatus.user.idstr;
					username = selectedStatus.user.screen_name;
				}
			}
		}
		/// <summary>
		/// DocumentCompleted can fire more than once per navigation. Waiting for
		/// ReadyState.Complete parses the page only once it has fully loaded.
		/// </summary>
		void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			
			if(webBrowser1.ReadyState == WebBrowserReadyState.Complete){
				HtmlElementCollection tables = webBrowser1.Document.Body.GetElementsByTagName("table");
				List<User> users = new List<User>();
				
				// Every table with links becomes one User. The second link holds the name, the id
				// is the digits after "sinaimg.cn/" in the avatar URL, and the location is the
				// text between the follower count and the next <BR.
				foreach (HtmlElement item in tables) {
					try
					{
						// Tables without links are skipped. Any exception thrown while reading a
						// table is caught below and drops only that table.
						HtmlElementCollection links = item.GetElementsByTagName("a");
						if(links.Count > 0){
							User u = new User();
							u.screen_name = links[1].GetAttribute("innerText");
							Regex avatar = new Regex(@"sinaimg\.cn/(\d+)");
							Match m = avatar.Match(item.InnerHtml);
							// When the avatar pattern does not match, Groups[1].Value is an empty
							// string, so idstr becomes "".
							u.idstr = m.Groups[1].Value;
							
							// For example, "粉丝12人&nbsp;北京<BR" gives the location "北京"; the lazy
							// match stops at the first "<BR".
							Regex location = new Regex("粉丝\\d+人&nbsp;(.*?)<BR");
							u.location = location.Match(item.InnerHtml).Groups[1].Value;
							
							// following is reset to false; follow_me keeps whatever value a new
							// User starts with.
							u.following = false;
							// "相互关注" sets both flags, "也关注" sets only follow_me, and "已关注" sets
							// only following. The checks are independent, so a table matching
							// several of them ends with the union of their flags.
							if(item.InnerHtml.Contains("相互关注")){
								u.following = true;
								u.follow_me = true;
							}
							if(item.InnerHtml.Contains("也关注")){
								u.follow_me = true;
							}
							if(item.InnerHtml.Contains("已关注")){
								u.following = true;
							}
							users.Add(u);
						}
					}catch(Exception){}
				}
				
				// The list is replaced even when no users were found, and no warning is shown in
				// that case.
				ResultListBox.Items.Clear();
				ResultListBox.Items.AddRange(users.ToArray());
				
				if(users.Count > 0){
					// Pager link texts are added as plain strings after the users.
					// ResultListBox_KeyDown later matches a selected string against these links by
					// text.
					HtmlElement div = webBrowser1.Document.GetElementById("pagelist");
					// If the page has no "pagelist" element, no pager entries are added.
					HtmlElementCollection pageLinks = div == null ? null : div.GetElementsByTagName("a");
					if(pageLinks != null)
					foreach (HtmlElement item in pageLinks){
						ResultListBox.Items.Add(item.InnerText);
					}
					ResultListBox.Select();
					// Selecting item 0 raises SelectedIndexChanged, which builds the context menu
					// for the first result.
					ResultListBox.SetSelected(0, true);
				}
			}
		}
		void ResultListBox_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return){
				// Only pager entries are strings, so Enter on a user or status returns here.
				string page = ResultListBox.SelectedItem as string;
				if(page == null)
					return;
				// Reads the pager from the page currently loaded and clicks the first link whose
				// text equals the selected entry.
				HtmlElement div = webBrowser1.Document.GetElementById("pagelist");
				HtmlElementCollection pageLinks = div == null ? null : div.GetElementsByTagName("a");
				if(pageLinks == null || pageLinks.Count < 1)
					return;
				foreach (HtmlElement item in pageLinks){
					if(item.InnerText == page){
						// The click navigates the browser; DocumentCompleted then fires again and
						// rebuilds the list with the new page.
						item.InvokeMember("click");
						break;
					}
				}
			}
		}
		void repostMenuItem_Click(object sender, EventArgs e){
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			// Owner is the strip, and SourceControl is the list the menu was opened on, so the
			// repost dialog acts on that list's selection.
			ContextMenuStrip cms = tsmi.Owner as ContextMenuStrip;
			
			WeiboClient.showRepostDialog(cms.SourceControl as ListBox);
		}
		void commentMenuItem_Click(object sender, EventArgs e){
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			ContextMenuStrip cms = tsmi.Owner as ContextMenuStrip;
			
			WeiboClient.showCommentDialog(cms.SourceControl as ListBox);
		}
		void createFavoriteMenuItem_Click(object sender, EventArgs e){
			// wbid is the id of the last status selected in the list.
			WeiboClient.createFavorite(wbid);
		}
		void destroyFavoriteMenuItem_Click(object sender, EventArgs e){
			WeiboClient.destroyFavorite(wbid);
		}
		void createFriendMenuItem_Click(object sender, EventArgs e){
			new WebBrowserDialog(){WebBrowserURL = (uid.Contains("http://")?uid:"http://weibo.cn/" + uid) + "?rl=0", WebBrowserType = "CreateFriend", Text = "添加关注"}.Show();
		}
		
		void destroyFriendMenuItem_Click(object sender, EventArgs e)
		{
			new WebBrowserDialog(){WebBrowserURL = (uid.Contains("http://")?uid:"http://weibo.cn/" + uid) + "/operation?rl=0", WebBrowserType = "DestroyFriend", Text = "取消关注"}.Show();
		}
		void destroyStatusMenuItem_Click(object sender, EventArgs e){
			WeiboClient.destroyStatus(wbid);
		}
		void messageMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			ContextMenuStrip cms = tsmi.Owner as ContextMenuStrip;
			// Returns when the menu was not opened from a list box.
			ListBox list = cms.SourceControl as ListBox;
			if(list == null)
				return;
			// Reads the user from the list's current selection, not from the uid field.
			User user = list.SelectedItem as User;
			if(user == null){
				Status s = list.SelectedItem as Status;
				// A status without a user leaves user null, and the handler returns below.
				user = s == null ? null : s.user;
			}
			if(user == null)
				return;
			WeiboClient.showMessageDialog(user.idstr, user.screen_name);
		}
		void atMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			ContextMenuStrip cms = tsmi.Owner as ContextMenuStrip;
			ListBox list = cms.SourceControl as ListBox;
			if(list == null)
				return;
			User user = list.SelectedItem as User;
			if(user == null){
				Status s = list.SelectedItem as Status;
				user = s == null ? null : s.user;
			}
			if(user == null)
				return;
			
			// Sends "@name " with a trailing space, e.g. "@abc ", to the subscriber, then closes
			// the dialog.
			GetAtUsers("@" + user.screen_name + " ");
			// The dialog closes only after the subscriber has received the text.
			this.Close();
		}
		void userDetailMenuItem_Click(object sender, EventArgs e){
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			ContextMenuStrip cms = tsmi.Owner as ContextMenuStrip;
			
			ListBox list = cms.SourceControl as ListBox;
			if(list == null)
				return;
			User user = list.SelectedItem as User;
			// Falls back through Status.user, Favorite.status.user and Comment.user, so the
			// handler also works for lists holding those types.
			if(user == null){
				Status s = list.SelectedItem as Status;
				user = s == null ? null : s.user;
			}
			if(user == null){
				Favorite f = list.SelectedItem as Favorite;
				Status s = f == null ? null : f.status;
				user = s == null ? null : s.user;
			}
			if(user == null){
				Comment c = list.SelectedItem as Comment;
				user = c == null ? null : c.user;
			}
			if(user == null)
				return;
			new WebBrowserDialog(){Text = string.Format("{0} 的资料", user.screen_name),			                      
			                       WebBrowserURL = string.Format("http://weibo.cn/{0}/info", user.idstr),
			                       }.Show();
		}
		void statusDetailMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			ContextMenuStrip cms = tsmi.Owner as ContextMenuStrip;
			
			ListBox list = cms.SourceControl as ListBox;
			if(list == null)
				return;
			
			// selected is null when the selection is not a Status, and it is passed on unchanged.
			Status selected = list.SelectedItem as Status;
			
			WeiboClient.showStatusDetailDialog(selected);
		}
		void statusMenuItem_Click(object sender, EventArgs e){
			// Uses the stored uid and username, so the timeline belongs to the last selected user
			// or status author.
			new StatusDialog(){uid = uid, username = username,
					Text = string.Format("{0}的微博", username)}.Show();
		}
		
		/// <summary>
		/// Releases the components container, which owns the context menu, before the base form
		/// disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing ){
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		/// <summary>
		/// Creates the controls and wires their events. Setting webBrowser1.Url here starts loading
		/// the find page as soon as the dialog is constructed, and user search depends on that page
		/// having loaded.
		/// </summary>
		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.keyword = new System.Windows.Forms.TextBox();
            this.searchType = new System.Windows.Forms.ComboBox();
            this.ResultListBox = new System.Windows.Forms.ListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.repostMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusDetailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFriendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyFriendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.destroyStatusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userDetailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchButton = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入用户名、话题或者其他关键词：";
            // 
            // keyword
            // 
            this.keyword.AccessibleName = "关键词：";
            this.keyword.Location = new System.Drawing.Point(223, 14);
            this.keyword.Name = "keyword";
            this.keyword.Size = new System.Drawing.Size(174, 21);
            this.keyword.TabIndex = 1;
            this.keyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyword_KeyDown);
            // 
            // searchType
            // 
            this.searchType.AccessibleName = "查找范围";
            this.searchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchType.FormattingEnabled = true;
            this.searchType.Items.AddRange(new object[] {
            "用户",
            "话题"});
            this.searchType.Location = new System.Drawing.Point(413, 12);
            this.searchType.Name = "searchType";
            this.searchType.Size = new System.Drawing.Size(92, 20);
            this.searchType.TabIndex = 2;
            this.searchType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchType_KeyDown);
            // 
            // ResultListBox
            // 
            this.ResultListBox.AccessibleName = "";
            this.ResultListBox.ContextMenuStrip = this.contextMenuStrip;
            this.ResultListBox.FormattingEnabled = true;
            this.ResultListBox.ItemHeight = 12;
            this.ResultListBox.Location = new System.Drawing.Point(4, 45);
            this.ResultListBox.Name = "ResultListBox";
            this.ResultListBox.Size = new System.Drawing.Size(668, 412);
            this.ResultListBox.TabIndex = 4;
            this.ResultListBox.SelectedIndexChanged += new System.EventHandler(this.ResultListBox_SelectedIndexChanged);
            this.ResultListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ResultListBox_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.AccessibleName = "上下文";
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.contextMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(161, 290);
            this.contextMenuStrip.Text = "上下文";
            // 
            // repostMenuItem
            // 
            this.repostMenuItem.Name = "repostMenuItem";
            this.repostMenuItem.Size = new System.Drawing.Size(160, 22);
            this.repostMenuItem.Text = "转发(&R)";
            this.repostMenuItem.Click += new System.EventHandler(this.repostMenuItem_Click);
            // 
            // commentMenuItem
            // 
            this.commentMenuItem.Name = "commentMenuItem";
            this.commentMenuItem.Size = new System.Drawing.Size(160, 22);
            this.commentMenuItem.Text = "评论(&C)";
            this.commentMenuItem.Click += new System.EventHandler(this.commentMenuItem_Click);
            // 
            // statusDetailMenuItem
            // 
            this.statusDetailMenuItem.Name = "statusDetailMenuItem";
            this.statusDetailMenuItem.Size = new System.Drawing.Size(160, 22);
            this.statusDetailMenuItem.Text = "查看微博详情(&S)";
            this.statusDetailMenuItem.Click += new System.EventHandler(this.statusDetailMenuItem_Click);
            // 
            // createFriendMenuItem
            // 
            this.createFriendMenuItem.Name = "createFriendMenuItem";
            this.createFriendMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createFriendMenuItem.Text = "添加关注(F)";
            this.createFriendMenuItem.Click += new System.EventHandler(this.createFriendMenuItem_Click);
            // 
            // destroyFriendMenuItem
            // 
            this.destroyFriendMenuItem.Name = "destroyFriendMenuItem";
            this.destroyFriendMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyFriendMenuItem.Text = "取消关注";
            this.destroyFriendMenuItem.Click += new System.EventHandler(this.destroyFriendMenuItem_Click);
            // 
            // createFavoriteMenuItem
            // 
            this.createFavoriteMenuItem.Name = "createFavoriteMenuItem";
            this.createFavoriteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createFavoriteMenuItem.Text = "添加收藏(&A)";
            this.createFavoriteMenuItem.Click += new System.EventHandler(this.createFavoriteMenuItem_Click);
            // 
            // destroyFavoriteMenuItem
            // 
            this.destroyFavoriteMenuItem.Name = "destroyFavoriteMenuItem";
            this.destroyFavoriteMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyFavoriteMenuItem.Text = "取消收藏";
            this.destroyFavoriteMenuItem.Click += new System.EventHandler(this.destroyFavoriteMenuItem_Click);
            // 
            // destroyStatusMenuItem
            // 
            this.destroyStatusMenuItem.Name = "destroyStatusMenuItem";
            this.destroyStatusMenuItem.Size = new System.Drawing.Size(160, 22);
            this.destroyStatusMenuItem.Text = "删除微博";
            this.destroyStatusMenuItem.Click += new System.EventHandler(this.destroyStatusMenuItem_Click);
            // 
            // userDetailMenuItem
            // 
            this.userDetailMenuItem.Name = "userDetailMenuItem";
            this.userDetailMenuItem.Size = new System.Drawing.Size(160, 22);
            this.userDetailMenuItem.Text = "查看用户资料(&U)";
            this.userDetailMenuItem.Click += new System.EventHandler(this.userDetailMenuItem_Click);
            // 
            // messageMenuItem
            // 
            this.messageMenuItem.Name = "messageMenuItem";
            this.messageMenuItem.Size = new System.Drawing.Size(160, 22);
            this.messageMenuItem.Text = "给TA发私信(&M)";
            this.messageMenuItem.Click += new System.EventHandler(this.messageMenuItem_Click);
            // 
            // atMenuItem
            // 
            this.atMenuItem.Name = "atMenuItem";
            this.atMenuItem.Size = new System.Drawing.Size(160, 22);
            this.atMenuItem.Text = "给TA发微博";
            this.atMenuItem.Click += new System.EventHandler(this.atMenuItem_Click);
            // 
            // statusMenuItem
            // 
            this.statusMenuItem.Name = "statusMenuItem";
            this.statusMenuItem.Size = new System.Drawing.Size(160, 22);
            this.statusMenuItem.Text = "查看TA的微博(&W)";
            this.statusMenuItem.Click += new System.EventHandler(this.statusMenuItem_Click);
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(531, 10);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(89, 23);
            this.searchButton.TabIndex = 3;
            this.searchButton.Text = "开始查找(&S)";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(16, 25);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(250, 250);
            this.webBrowser1.TabIndex = 5;
            this.webBrowser1.TabStop = false;
            this.webBrowser1.Url = new System.Uri("http://weibo.cn/find/", System.UriKind.Absolute);
            this.webBrowser1.Visible = false;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // SearchDialog
            // 
            this.AccessibleName = " ";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 464);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.ResultListBox);
            this.Controls.Add(this.searchType);
            this.Controls.Add(this.keyword);
            this.Controls.Add(this.label1);
            this.Name = "SearchDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微博查找";
            this.Shown += new System.EventHandler(this.SearchDialog_Shown);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        private System.Windows.Forms.ToolStripMenuItem statusMenuItem;
        /// <summary>
        /// Hidden browser that supplies both the user search results and the pager links.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}

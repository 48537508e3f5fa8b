/*
 * Exercises the microblog client's dialogs and main window against the shared web fixture, signed
 * in as user 1001. The constructor writes that user's token, id, name and cookie into the static
 * config, and Dispose disposes every open form, so each test starts with no windows and the same
 * session. Tests change server state through the client's own handlers, or through As, which calls
 * the API with another user's token, and they check the result in Microblog.Data under its lock,
 * using Post and CommentOn. A paged list is checked by its pagination Tag and its trailing
 * next-page item. Unique suffixes keep the texts of earlier tests and runs from matching.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wbjson;
using weibo;
using WebStandIn;
using Xunit;
using Status = weibo.Status;

namespace Tests
{
	/// <summary>The microblog client, signed in as the login would leave it (user 1001 of stubs/Web/data/weibo.json).</summary>
	[Collection("web")]
	public class WeiboTests : IDisposable
	{
		readonly WebFixture _web;

		public WeiboTests(WebFixture web)
		{
			_web = web;
			Ui.Reset();
			// config is static, so values changed by one test would carry into the next; rewriting
			// them here gives every test the same signed-in session.
			config.access_token = "token-1001";
			config.uid = "1001";
			config.username = "读屏用户";
			config.cookie = "SUB=token-1001";
		}

		public void Dispose()
		{
			// ToArray copies the list first, because disposing a form removes it from
			// Application.OpenForms while the loop is still walking it.
			foreach (var form in Application.OpenForms.Cast<Form>().ToArray()) {
				form.Dispose();
			}
			Application.DoEvents();
		}

		static T Control<T>(Form form, string name)
		{
			return Ui.Field<T>(form, name);
		}

		/// <summary>
		/// Calls a form's key handler by name with the given sender and a key event, as pressing
		/// those keys would.
		/// </summary>
		static void Key(Form form, string handler, object sender, Keys keys)
		{
			Ui.Call(form, handler, sender, new KeyEventArgs(keys));
		}

		/// <summary>Waits for a page of the list: its Tag names the page shown, and the last item links to the next.</summary>
		static void WaitPage(ListBox list, long page)
		{
			// The selection at index 0 is part of the condition, so a page counts as shown only
			// once its first item is selected as well as the pagination Tag and the next-page item
			// being in place.
			Ui.Until(() => list.Tag is pagination && ((pagination)list.Tag).page == page && list.Items.Count > 0
				&& ((pagination)list.Items[list.Items.Count - 1]).page == page + 1 && list.SelectedIndex == 0, "page " + page);
		}

		/// <summary>Enter on the next-page item, Backspace back to page 1, and F5, which loads page 1 again.</summary>
		void PageForwardBackAndRefresh(Form form, string keyHandler, ListBox list, string firstPage)
		{
			// The last item is the next-page link, so selecting it and pressing Enter loads page
			// 2.
			list.SelectedIndex = list.Items.Count - 1;
			Key(form, keyHandler, list, Keys.Enter);
			WaitPage(list, 2);
			Key(form, keyHandler, list, Keys.Back);
			WaitPage(list, 1);
			// F5 on page 1 must request the first-page address exactly once more; the baseline
			// makes the check independent of earlier loads.
			int loads = _web.Requests(firstPage);
			Key(form, keyHandler, list, Keys.F5);
			Ui.Until(() => _web.Requests(firstPage) == loads + 1, "F5");
		}

		static void Select(ListBox list, Func<object, bool> item)
		{
			// First throws when no item matches, so a missing row fails the test at the selection.
			list.SelectedItem = list.Items.Cast<object>().First(item);
		}

		/// <summary>Opens a context menu as a right click on the list would (Mono leaves SourceControl unset).</summary>
		static string[] OpenMenu(ContextMenuStrip menu, Control list)
		{
			// Writes the list into ContextMenuStrip's non-public source_control field, so item
			// handlers that read SourceControl get it. The returned names, in menu order, let
			// tests check which items the menu offers.
			typeof(ContextMenuStrip).GetField("source_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, list);
			return menu.Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
		}

		static Microblog.Post Post(long uid, string text)
		{
			// Reads under the same lock the other data reads take. LastOrDefault returns the
			// newest matching post that is not deleted, and null when there is none.
			lock (Microblog.Data) {
				return Microblog.Data.statuses.LastOrDefault(s => s.uid == uid && s.text == text && !s.deleted);
			}
		}

		static Microblog.Reply CommentOn(long status, long uid, string text)
		{
			lock (Microblog.Data) {
				return Microblog.Data.comments.LastOrDefault(c => c.status == status && c.uid == uid && c.text == text);
			}
		}

		static string Unique(string text)
		{
			// Six hex digits of a new Guid make each text distinct, so Post and CommentOn match
			// only what this test made.
			return text + Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>Another user's call to the API.</summary>
		static string As(string token, string call, string data)
		{
			// Posts straight to the API with the given token, as another user's client would,
			// without touching the program's config.
			return HttpHelper.post("https://api.weibo.com/2/" + call, "access_token=" + token + "&" + data);
		}

		[Fact]
		public void UserPosts_PageRefreshGoBackAndPostToThatUser()
		{
			var dialog = new StatusDialog { uid = "1002", username = "小明", Text = "小明的微博" };
			dialog.Show();
			var list = Control<ListBox>(dialog, "listBox1");
			WaitPage(list, 1);
			// Every item except the trailing next-page link is one of 小明's own posts, with his
			// name in front.
			Assert.All(list.Items.Cast<object>().Take(list.Items.Count - 1), i => Assert.StartsWith("小明： ", i.ToString()));
			// Shift+Enter opens the detail dialog, and its text starts with the first eight
			// characters of the selected first item.
			Key(dialog, "listBox1_KeyDown", list, Keys.Shift | Keys.Return);
			Assert.StartsWith(list.Items[0].ToString().Substring(0, 8), Ui.OpenForm<DetailDialog>().detailRichTextBox.Text);
			PageForwardBackAndRefresh(dialog, "listBox1_KeyDown", list, "http://m.weibo.cn/page/json?containerid=1005051002_-_WEIBO_SECOND_PROFILE_WEIBO&page=1");

			var box = Control<RichTextBox>(dialog, "wbcontent");
			box.Text = "   ";
			// A text of only spaces must publish nothing; the later check that no post reads just
			// "@小明" confirms it.
			Ui.Call(dialog, "publishButton_Click", null, EventArgs.Empty);
			box.Text = Unique("你好") + " 1+1=2 & 100%";
			// Two CJK characters count 2, and the 19 ASCII characters (six hex digits plus " 1+1=2
			// & 100%") count as halves rounded up to 10, so 12 of 140 are used and 128 are left.
			Assert.Equal("已输入12字，还可输入128字", box.AccessibleName);
			string text = box.Text;
			Ui.Call(dialog, "publishButton_Click", null, EventArgs.Empty);
			// A post made from another user's dialog is prefixed with "@" and that user's name and
			// a space, and the box empties once it succeeds.
			Assert.NotNull(Post(1001, "@小明 " + text));
			Assert.Null(Post(1001, "@小明"));
			Assert.Equal("", box.Text);

			// Past the length Ctrl+Enter posts nothing, as the disabled button; a post that fails keeps the text.
			box.Text = new string('长', 141);
			int posts = _web.Requests("https://api.weibo.com/2/statuses/update.json");
			Key(dialog, "wbcontent_KeyDown", box, Keys.Control | Keys.Return);
			Assert.Equal(posts, _web.Requests("https://api.weibo.com/2/statuses/update.json"));
			box.Text = text = Unique("过期");
			config.access_token = "expired";
			// With the token set to "expired" the update fails: the text stays in the box, and the
			// failure message is the only dialog seen.
			Key(dialog, "wbcontent_KeyDown", box, Keys.Control | Keys.Return);
			Assert.Equal(text, box.Text);
			Assert.Equal(new[] { "MessageBoxForm: 发布失败，可能服务器故障或者您的帐号出现异常，请检查网络或者登录网页版微博查看具体原因。" }, Ui.DialogsSeen());
		}

		[Fact]
		public void Comments_CommentWithRepostListPageReplyAndDelete()
		{
			var post = Post(1001, "第一次用读屏发微博。");
			// A bare list holding one Status is enough to open the dialog, because
			// showCommentDialog works on the list's selected item.
			var list = new ListBox();
			list.Items.Add(new Status { idstr = post.id.ToString(), user = new weibo.User { idstr = "1001" } });
			list.SelectedIndex = 0;
			WeiboClient.showCommentDialog(list);
			var dialog = Ui.OpenForm<CommentDialog>();
			// For this plain Status, which carries no retweeted post, the box for commenting on
			// the original stays hidden.
			Assert.False(dialog.CommentOri.Visible);
			Control<RichTextBox>(dialog, "comment").Text = new string('长', 141);
			// Ctrl+Enter over the limit neither posts a comment nor shows a dialog.
			Key(dialog, "comment_KeyDown", null, Keys.Control | Keys.Return);
			Assert.Empty(Ui.DialogsSeen());
			Assert.Null(CommentOn(post.id, 1001, new string('长', 141)));
			string text = Unique("好书 1+1=2 & 100%");
			Control<RichTextBox>(dialog, "comment").Text = text;
			// With the repost box checked, one publish both comments on the post and reposts the
			// same text, and the dialog closes itself.
			Control<CheckBox>(dialog, "repostCheckBox").Checked = true;
			Ui.Call(dialog, "publishButton_Click", null, EventArgs.Empty);
			Assert.True(dialog.IsDisposed);
			var mine = CommentOn(post.id, 1001, text);
			Assert.NotNull(mine);
			Assert.NotNull(Post(1001, text));

			WeiboClient.showCommentDialog(list);
			dialog = Ui.OpenForm<CommentDialog>();
			var comments = Control<ListBox>(dialog, "commentListBox");
			// Entering the list is what starts loading its first page.
			Ui.Call(dialog, "commentListBox_Enter", comments, EventArgs.Empty);
			WaitPage(comments, 1);
			Assert.StartsWith("读屏用户： " + text, comments.Items[0].ToString());

			// Enter on a comment replies to it.
			Key(dialog, "commentListBox_KeyDown", comments, Keys.Enter);
			// The reply opens as a second CommentDialog whose type is "reply"; Single fails the
			// test if there is none or more than one.
			var reply = Application.OpenForms.OfType<CommentDialog>().Single(d => d != dialog);
			Assert.Equal("reply", reply.type);
			reply.Show();
			Control<RichTextBox>(reply, "comment").Text = "谢谢";
			Ui.Call(reply, "publishButton_Click", null, EventArgs.Empty);
			// A reply is a comment on the same post, prefixed with 回复@, the author's name and a
			// colon.
			Assert.NotNull(CommentOn(post.id, 1001, "回复@读屏用户:谢谢"));

			// F5 reloads the comments, so the new reply is listed at the top.
			Key(dialog, "commentListBox_KeyDown", comments, Keys.F5);
			Ui.Until(() => comments.Items[0].ToString().Contains("回复@读屏用户:谢谢"), "the reply listed");
			Select(comments, i => i.ToString().Contains(text));
			// The delete item is offered on the user's own comment and disappears on 小明's.
			Assert.Contains("destroyCommentMenuItem", OpenMenu(Control<ContextMenuStrip>(dialog, "contextMenuStrip"), comments));
			Ui.Call(dialog, "destroyCommentMenuItem_Click", null, EventArgs.Empty);
			Assert.Null(CommentOn(post.id, 1001, text));
			Select(comments, i => i.ToString().StartsWith("小明"));
			var menu = Control<ContextMenuStrip>(dialog, "contextMenuStrip");
			Assert.DoesNotContain("destroyCommentMenuItem", OpenMenu(menu, comments));
			AuthorItemsOpenWhatTheyName(dialog, menu, comments, "comment");
		}

		/// <summary>给TA发私信, 给TA发微博 and 查看TA的微博 on 小明's row of a dialog's list.</summary>
		static void AuthorItemsOpenWhatTheyName(Form dialog, ContextMenuStrip menu, ListBox list, string box)
		{
			Select(list, i => i.ToString().StartsWith("小明"));
			OpenMenu(menu, list);
			menu.Items["messageMenuItem"].PerformClick();
			var message = Ui.OpenForm<SendMessageDialog>();
			// The message dialog opens as a reply to 小明's chat, addressed by his uid, 1002.
			Assert.Equal(new[] { "reply", "http://weibo.cn/im/chat?uid=1002&type=record&rl=2", "小明" }, new[] { message.MessageType, message.MessageURL, message.nickTextBox.Text });
			// The compose box is emptied first, so what the @ item inserts is the whole text.
			Ui.Field<RichTextBox>(dialog, box).Text = "";
			menu.Items["atMenuItem"].PerformClick();
			Assert.Equal("@小明 ", Ui.Field<RichTextBox>(dialog, box).Text);
			menu.Items["statusMenuItem"].PerformClick();
			var statuses = Ui.OpenForm<StatusDialog>();
			Assert.Equal(new[] { "1002", "小明", "小明的微博" }, new[] { statuses.uid, statuses.username, statuses.Text });
		}

		[Fact]
		public void Reposts_RepostCommentingOnBothAndListThem()
		{
			var list = new ListBox();
			// A CardGroup whose mblog, 17, reposts post 13; with a retweeted post present, the
			// dialog also offers commenting on the original.
			list.Items.Add(new CardGroup { mblog = new Mblog { idstr = "17", text = "转发一下", retweeted_status = new RetweetedStatus { idstr = "13", text = "" } } });
			list.SelectedIndex = 0;
			WeiboClient.showRepostDialog(list);
			var dialog = Ui.OpenForm<RepostDialog>();
			Assert.True(dialog.IsCommentToOri.Visible);
			string text = Unique("同感 1+1=2 & 100%");
			dialog.status.Text = text;
			Control<CheckBox>(dialog, "IsCommentToCurrent").Checked = true;
			dialog.IsCommentToOri.Checked = true;
			Ui.Call(dialog, "publishButton_Click", null, EventArgs.Empty);
			var repost = Post(1001, text);
			// The new repost records 17 as the post reposted and 13 as the original it carries,
			// and with both boxes checked each post gets the text as a comment.
			Assert.Equal(new long[] { 17, 13 }, new[] { repost.repost_of, repost.retweeted });
			Assert.NotNull(CommentOn(17, 1001, text));
			Assert.NotNull(CommentOn(13, 1001, text));

			WeiboClient.showRepostDialog(list);
			dialog = Ui.OpenForm<RepostDialog>();
			var reposts = Control<ListBox>(dialog, "repostListBox");
			Ui.Call(dialog, "repostListBox_Enter", reposts, EventArgs.Empty);
			WaitPage(reposts, 1);
			Assert.StartsWith("读屏用户： " + text + " 原文： 小红", reposts.Items[0].ToString());
			// Unlike the main window's feeds, the repost list's pagination carries no target.
			Assert.Null(((pagination)reposts.Tag).target);
		}

		[Fact]
		public void Reposts_PageAPostsSevenRepostsAndPublishItFromTheList()
		{
			// User 1002 makes seven reposts of post 12. Their ids are kept, so the finally block
			// deletes them even when an assertion fails.
			var made = Enumerable.Range(1, 7).Select(i => (string)Newtonsoft.Json.Linq.JObject.Parse(As("token-1002", "statuses/repost.json", "id=12&status=" + Uri.EscapeDataString("转发第" + i)))["idstr"]).ToList();
			try {
				var list = new ListBox();
				list.Items.Add(new Status { idstr = "12", user = new weibo.User { idstr = "1002", screen_name = "小明" } });
				list.SelectedIndex = 0;
				WeiboClient.showRepostDialog(list);
				var dialog = Ui.OpenForm<RepostDialog>();
				var reposts = Control<ListBox>(dialog, "repostListBox");
				Ui.Call(dialog, "repostListBox_Enter", reposts, EventArgs.Empty);
				WaitPage(reposts, 1);
				// Newest first: the seventh repost heads the list.
				Assert.StartsWith("小明： 转发第7", reposts.Items[0].ToString());
				PageForwardBackAndRefresh(dialog, "repostListBox_KeyDown", reposts, "https://api.weibo.com/2/statuses/repost_timeline.json?id=12&access_token=token-1001&page=1&count=20");
				// After the F5 the test waits for page 1 again before its rows are used.
				WaitPage(reposts, 1);
				AuthorItemsOpenWhatTheyName(dialog, Control<ContextMenuStrip>(dialog, "contextMenuStrip"), reposts, "status");
				// A repost is selected in the list: publishing still reposts the dialog's post.
				string text = Unique("列表之后转发");
				dialog.status.Text = text;
				Ui.Call(dialog, "publishButton_Click", null, EventArgs.Empty);
				Assert.Equal(12, Post(1001, text).repost_of);
				// This test's own repost is deleted too, so it does not show in later repost
				// lists.
				As("token-1001", "statuses/destroy.json", "id=" + Post(1001, text).id);
			} finally {
				foreach (var id in made) {
					As("token-1002", "statuses/destroy.json", "id=" + id);
				}
			}
		}

		[Fact]
		public void Actions_FavouriteDeleteFollowFromTheLists()
		{
			string text = Unique("要删除的");
			// A fresh post of the user's own, so deleting it removes no data that other tests rely
			// on.
			As("token-1001", "statuses/update.json", "status=" + text);
			var post = Post(1001, text);
			var list = new ListBox();
			var status = new Status { idstr = post.id.ToString(), user = new weibo.User { idstr = "1001" } };
			list.Items.Add(status);
			list.SelectedIndex = 0;
			WeiboClient.showRepostDialog(list);
			var dialog = Ui.OpenForm<RepostDialog>();
			var reposts = Control<ListBox>(dialog, "repostListBox");
			// The post is added to the repost list by hand, so the menu acts on a post of the
			// user's own, the case in which it offers destroyStatusMenuItem.
			reposts.Items.Add(status);
			reposts.SelectedIndex = 0;
			Assert.Contains("destroyStatusMenuItem", OpenMenu(Control<ContextMenuStrip>(dialog, "contextMenuStrip"), reposts));
			// Reads the favourites under the data lock every time the condition is checked.
			Func<bool> favourite = () => { lock (Microblog.Data) { return Microblog.Data.users[0].favorites.Contains(post.id); } };
			Ui.Call(dialog, "createFavoriteMenuItem_Click", null, EventArgs.Empty);
			Ui.Until(favourite, "favourite");
			Ui.Call(dialog, "destroyFavoriteMenuItem_Click", null, EventArgs.Empty);
			Ui.Until(() => !favourite(), "not favourite");
			Ui.Call(dialog, "destroyStatusMenuItem_Click", null, EventArgs.Empty);
			Ui.Until(() => Post(1001, text) == null, "deleted");

			// Following 小红 from the comment list, then not.
			list.Items[0] = new Status { idstr = "15", user = new weibo.User { idstr = "1001" } };
			WeiboClient.showCommentDialog(list);
			var comments = Ui.OpenForm<CommentDialog>();
			var commentList = Control<ListBox>(comments, "commentListBox");
			Ui.Call(comments, "commentListBox_Enter", commentList, EventArgs.Empty);
			WaitPage(commentList, 1);
			Select(commentList, i => i.ToString().StartsWith("小红"));
			Func<bool> follows = () => { lock (Microblog.Data) { return Microblog.Data.follows.Any(f => f.from == 1001 && f.to == 1003); } };
			Ui.Call(comments, "createFriendMenuItem_Click", null, EventArgs.Empty);
			Ui.Until(follows, "following");
			Ui.Call(comments, "destroyFriendMenuItem_Click", null, EventArgs.Empty);
			Ui.Until(() => !follows(), "not following");
		}

		[Fact]
		public void Details_LinksAndTheBrowser()
		{
			// A null status opens no dialog.
			WeiboClient.showStatusDetailDialog(null);
			Assert.Empty(Application.OpenForms.OfType<DetailDialog>());
			WeiboClient.showStatusDetailDialog(new Status { idstr = "12", text = "推荐一本书", user = new weibo.User { screen_name = "小明" }, comments_count = 3 });
			var detail = Ui.OpenForm<DetailDialog>();
			Assert.True(detail.detailRichTextBox.Visible);
			// The detail text joins the author, the text, the source, the time and the counts; a
			// missing source reads "no source" and a missing time is left empty.
			Assert.Equal("小明： 推荐一本书  来源： no source 时间： \n转发：0 评论：3", detail.detailRichTextBox.Text);

			var dialog = new StatusDialog { uid = "1003", username = "小红" };
			dialog.Show();
			var list = Control<ListBox>(dialog, "listBox1");
			WaitPage(list, 1);
			Select(list, i => i.ToString().Contains("R100001"));
			// Alt+Enter on a post with two links lists them in a second detail dialog; on the post
			// with one link it opens that link directly, as shown by the calls the fixture
			// records.
			Key(dialog, "listBox1_KeyDown", list, Keys.Enter | Keys.Alt);
			var links = Application.OpenForms.OfType<DetailDialog>().Single(d => d != detail);
			Assert.Equal(new[] { "http://t.cn/R100001", "http://t.cn/R100002" }, links.listBox1.Items.Cast<string>());
			Select(list, i => i.ToString().Contains("快捷键"));
			Key(dialog, "listBox1_KeyDown", list, Keys.Enter | Keys.Alt);
			Ui.Until(() => _web.StubsBinCalls().Contains("iexplore.exe http://t.cn/R100000"), "the link opened");

			var menu = Control<ContextMenuStrip>(dialog, "contextMenuStrip");
			// The Opening handler runs first, so the items match the selected post before their
			// names are read.
			Ui.Call(dialog, "contextMenuStrip_Opening", menu, new System.ComponentModel.CancelEventArgs());
			var names = OpenMenu(menu, list);
			Assert.Equal(new[] { "repostMenuItem", "commentMenuItem", "statusDetailMenuItem", "openWithWebBrowserMenuItem", "destroyFavoriteMenuItem",
				"userDetailMenuItem", "createFriendMenuItem", "messageMenuItem" }, names);
			Ui.Call(dialog, "MenuItem_Click", menu.Items["openWithWebBrowserMenuItem"], EventArgs.Empty);
			Ui.Until(() => _web.StubsBinCalls().Contains("iexplore.exe https://api.weibo.com/2/statuses/go?access_token=token-1001&uid=1003&id=13"), "the browser");
		}

		[Fact]
		public void TopicSearch_ListsMatchingPostsWithTheirMenuAndMentionsTheAuthor()
		{
			var dialog = new SearchDialog();
			dialog.Show();
			Ui.Until(() => Control<ComboBox>(dialog, "searchType").SelectedIndex == 0, "shown");
			// With search type 1 every hit carries the keyword as a #topic#; a keyword with no
			// hits shows a message box instead.
			Control<ComboBox>(dialog, "searchType").SelectedIndex = 1;
			Control<TextBox>(dialog, "keyword").Text = "没有这样的话题";
			Key(dialog, "keyword_KeyDown", null, Keys.Enter);
			Assert.Contains("MessageBoxForm: 无搜索结果", Ui.DialogsSeen());
			Control<TextBox>(dialog, "keyword").Text = "读屏软件";
			Key(dialog, "keyword_KeyDown", null, Keys.Enter);
			var results = Control<ListBox>(dialog, "ResultListBox");
			Assert.True(results.Items.Count >= 2);
			Assert.All(results.Items.Cast<Status>(), s => Assert.Contains("#读屏软件#", s.text));
			var menu = Control<ContextMenuStrip>(dialog, "contextMenuStrip");
			Assert.Equal(new[] { "repostMenuItem", "commentMenuItem", "statusDetailMenuItem", "createFavoriteMenuItem", "userDetailMenuItem",
				"createFriendMenuItem", "statusMenuItem", "messageMenuItem", "atMenuItem" }, OpenMenu(menu, results));
			string mentioned = null;
			// The @ item hands "@" plus the selected author's name and a space to GetAtUsers, then
			// closes the search dialog.
			dialog.GetAtUsers += text => mentioned = text;
			menu.Items["atMenuItem"].PerformClick();
			Assert.Equal("@" + ((Status)results.SelectedItem).user.screen_name + " ", mentioned);
			Assert.True(dialog.IsDisposed);
		}

		[Fact]
		public void ShortUrl_ConvertCopyAndInsert()
		{
			var dialog = new ShorturlDialog();
			string inserted = null;
			dialog.GetShorturl += s => inserted = s;
			dialog.Show();
			Control<TextBox>(dialog, "url").Text = "http://www.example.com/keys";
			Key(dialog, "url_KeyDown", null, Keys.Return);
			// A known address converts to a fixed short link, while the fresh Guid address gets a
			// new one, which is checked only for its form and for having reached the clipboard.
			Assert.Equal("http://t.cn/R100000", Control<TextBox>(dialog, "shortUrlTextBox").Text);
			Control<TextBox>(dialog, "url").Text = "http://www.example.com/" + Guid.NewGuid();
			Ui.Call(dialog, "convertToClipboardButton_Click", null, EventArgs.Empty);
			string copied = Control<TextBox>(dialog, "shortUrlTextBox").Text;
			Assert.Matches(@"^http://t\.cn/R\d{6}$", copied);
			Assert.Equal(copied, Clipboard.GetText());
			Control<TextBox>(dialog, "url").Text = "http://www.example.com/read";
			Ui.Call(dialog, "convertTowbcontentButton_Click", null, EventArgs.Empty);
			// The third button hands the short link to GetShorturl for the compose box, rather
			// than writing it to the text box.
			Assert.Equal("http://t.cn/R100001", inserted);
		}

		[Fact]
		public void ComposeBoxes_TakeTopicsEmotionsAndNames()
		{
			// Each compose dialog with the name of its text box. StatusDialog sends all three
			// toolbar buttons through one toolStripButton_Click, while the other dialogs have a
			// handler for each button.
			foreach (var pair in new[] {
				Tuple.Create<Form, string>(new CommentDialog(), "comment"), Tuple.Create<Form, string>(new RepostDialog(), "status"),
				Tuple.Create<Form, string>(new StatusDialog(), "wbcontent"), Tuple.Create<Form, string>(new SendMessageDialog(), "contentRichTextBox") }) {
				var form = pair.Item1;
				var box = Ui.Field<RichTextBox>(form, pair.Item2);
				box.Text = "好";
				// The caret after 好 makes each insertion land at the end, in the order the items
				// are chosen.
				box.SelectionStart = 1;
				Ui.Call(form, form is StatusDialog ? "toolStripButton_Click" : "toolStripButtonTopics_Click", Ui.Field<ToolStripButton>(form, "toolStripButtonTopics"), EventArgs.Empty);
				var topic = Ui.OpenForm<TopicDialog>();
				Ui.Field<TextBox>(topic, "topicTextBox").Text = "读屏";
				Key(topic, "topicTextBox_KeyDown", null, Keys.Enter);
				Ui.Call(form, form is StatusDialog ? "toolStripButton_Click" : "toolStripButtonEmotions_Click", Ui.Field<ToolStripButton>(form, "toolStripButtonEmotions"), EventArgs.Empty);
				var emotion = Ui.OpenForm<EmotionDialog>();
				Ui.Until(() => Ui.Field<ListBox>(emotion, "emotionListBox").SelectedIndex == 0, "emotions");
				Key(emotion, "emotionListBox_KeyDown", null, Keys.Enter);
				Ui.Call(form, form is StatusDialog ? "toolStripButton_Click" : "toolStripButtonAtUser_Click", Ui.Field<ToolStripButton>(form, "toolStripButtonAtUser"), EventArgs.Empty);
				var at = Ui.OpenForm<AtUserDialog>();
				Ui.Until(() => Ui.Field<ComboBox>(at, "nameComboBox").Items.Contains("小明"), "names");
				Ui.Field<ComboBox>(at, "nameComboBox").Text = "小明";
				Key(at, "nameComboBox_KeyDown", null, Keys.Enter);
				Assert.Equal("好#读屏#[哈哈]@小明 ", box.Text);
				// The name dialog closes by itself after Enter; waiting for that keeps a leftover
				// one from being found in the next round.
				Ui.Until(() => !Application.OpenForms.OfType<AtUserDialog>().Any(), "closed");
				form.Dispose();
			}
		}

		[Fact]
		public void Settings_SavedAndShownAgain()
		{
			var dialog = new SettingsDialog();
			int interval = -1;
			dialog.GetInterval += i => interval = i;
			dialog.Show();
			Ui.Until(() => Control<ComboBox>(dialog, "notifyIntervalComboBox").SelectedIndex >= 0, "shown");
			Control<CheckBox>(dialog, "newCommentNotifyCheckBox").Checked = false;
			Control<ComboBox>(dialog, "notifyTypeComboBox").SelectedIndex = 1;
			// Index 4 of the interval list is what GetInterval reports when OK is pressed.
			Control<ComboBox>(dialog, "notifyIntervalComboBox").SelectedIndex = 4;
			Ui.Call(dialog, "okButton_Click", null, EventArgs.Empty);
			Assert.Equal(4, interval);
			var again = new SettingsDialog();
			again.Show();
			// A second dialog must read back the saved interval, notify type and comment switch.
			Ui.Until(() => Control<ComboBox>(again, "notifyIntervalComboBox").SelectedIndex == 4, "shown again");
			Assert.False(Control<CheckBox>(again, "newCommentNotifyCheckBox").Checked);
			Assert.Equal(1, Control<ComboBox>(again, "notifyTypeComboBox").SelectedIndex);
			// Resetting the saved settings keeps these values out of later tests, such as the
			// notification intervals.
			weibo.Properties.Settings.Default.Reset();
		}

		[Fact]
		public void ContentLength_CountsHalvesAsciiAndStopsPast140()
		{
			bool ok;
			// A non-ASCII character counts one and an ASCII character half, rounded up: 读屏a gives
			// 2 + 1 = 3, 280 'a' give exactly 140, and 141 full characters are one over, which
			// also sets ok to false.
			Assert.Equal("已输入0字，还可输入140字", WeiboClient.GetContentLength("", out ok));
			Assert.True(ok);
			Assert.Equal("已输入3字，还可输入137字", WeiboClient.GetContentLength("读屏a", out ok));
			Assert.Equal("已输入140字，还可输入0字", WeiboClient.GetContentLength(new string('a', 280), out ok));
			Assert.True(ok);
			Assert.Equal("已超出1字", WeiboClient.GetContentLength(new string('字', 141), out ok));
			Assert.False(ok);
		}

		[Fact]
		public void HttpHelper_GivesEmptyTextOnAnyFailure()
		{
			// A wrong token, an empty status, an unknown page and a missing cookie all come back
			// as the empty string.
			Assert.Equal("", HttpHelper.get("https://api.weibo.com/2/users/show.json?access_token=wrong&uid=1002"));
			Assert.Equal("", HttpHelper.post("https://api.weibo.com/2/statuses/update.json", "access_token=token-1001&status="));
			Assert.Equal("", HttpHelper.get("http://m.weibo.cn/no/such/page"));
			config.cookie = null;
			Assert.Equal("", HttpHelper.get("http://m.weibo.cn/index/feed?format=cards&page=1"));
		}

		[Fact]
		public void BackOnTheFirstPage_LoadsNothing()
		{
			var dialog = new StatusDialog { uid = "1003", username = "小红" };
			dialog.Show();
			var list = Control<ListBox>(dialog, "listBox1");
			WaitPage(list, 1);
			int loads = _web.Requests("http://m.weibo.cn/page/json?containerid=1005051003_-_WEIBO_SECOND_PROFILE_WEIBO&page=1");
			Key(dialog, "listBox1_KeyDown", list, Keys.Back);
			Ui.Settle(500);
			Assert.Equal(loads, _web.Requests("http://m.weibo.cn/page/json?containerid=1005051003_-_WEIBO_SECOND_PROFILE_WEIBO&page=1"));
			// Backspace on page 1 requests nothing: neither page 1 again nor a page 0.
			Assert.Equal(0, _web.Requests("http://m.weibo.cn/page/json?containerid=1005051003_-_WEIBO_SECOND_PROFILE_WEIBO&page=0"));
		}

		weibo.MainWindow OpenMain()
		{
			var window = new weibo.MainWindow();
			window.Show();
			return window;
		}

		[Fact]
		public void Start_TheWeiboCnLoginFillsTheSessionAndItsCookieTheFeeds()
		{
			// With no token and no cookie, the main window shows its login browser.
			config.access_token = config.cookie = null;
			var window = OpenMain();
			Ui.Settle(300);
			var browser = Control<WebBrowser>(window, "loginBrowser");
			Assert.True(browser.Visible);
			// The browser's login on the weibo.cn page (no engine under Mono: its form is posted here).
			var login = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(config.mauthorize_url);
			login.Method = "POST";
			// Redirects are not followed, so the callback address and the cookie can be read from
			// the login's own response.
			login.AllowAutoRedirect = false;
			login.ContentType = "application/x-www-form-urlencoded";
			var form = System.Text.Encoding.UTF8.GetBytes("userId=" + Uri.EscapeDataString("读屏用户") + "&passwd=dupingmima&redirect_uri=" + Uri.EscapeDataString(config.callback_url));
			using (var body = login.GetRequestStream()) {
				body.Write(form, 0, form.Length);
			}
			string callback, session;
			using (var response = login.GetResponse()) {
				callback = response.Headers["Location"];
				session = response.Headers["Set-Cookie"];
			}
			Assert.Contains("domain=.weibo.cn", session);
			// The cookie the login set, as wininet gives it to the program on Windows.
			config.cookie = session.Split(';')[0];
			config.uid = config.username = null;
			// The navigation to the callback address is what the handler turns into a token, a uid
			// and a name; it then hides the browser and loads the home feed.
			Ui.Call(window, "loginBrowser_Navigating", browser, new WebBrowserNavigatingEventArgs(new Uri(callback), ""));
			Assert.StartsWith("token-", config.access_token);
			// The token is a new one from this login, not the one the constructor set.
			Assert.NotEqual("token-1001", config.access_token);
			Assert.Equal(new[] { "1001", "读屏用户" }, new[] { config.uid, config.username });
			Assert.False(browser.Visible);
			var feed = Control<ListBox>(window, "feedListBox");
			WaitPage(feed, 1);
			Assert.IsType<CardGroup>(feed.Items[0]);
			// Feed index 3 lists private messages as DM items.
			Control<ComboBox>(window, "feedComboBox").SelectedIndex = 3;
			Ui.Until(() => feed.Items.Count > 1 && feed.Items[0] is DM, "messages");
		}

		[Fact]
		public void Compose_PostCountLimitAndTextFromDialogs()
		{
			var window = OpenMain();
			var box = Control<RichTextBox>(window, "composeBox");
			// Past the limit Ctrl+Enter posts nothing, as the disabled button.
			box.Text = new string('长', 141);
			// The counter reports one character over, and the publish button is disabled.
			Assert.Equal("已超出1字", box.AccessibleName);
			Assert.False(Control<Button>(window, "publishButton").Enabled);
			Key(window, "composeBox_KeyDown", box, Keys.Control | Keys.Return);
			Assert.Empty(Ui.DialogsSeen());
			Assert.Null(Post(1001, box.Text));
			Assert.Equal(141, box.Text.Length);
			string text = Unique("1+1=2 & 100% 主窗口发的");
			box.Text = text;
			Assert.True(Control<Button>(window, "publishButton").Enabled);
			Key(window, "composeBox_KeyDown", box, Keys.Control | Keys.Return);
			Assert.NotNull(Post(1001, text));
			Assert.Equal("", box.Text);

			// Alt+T reaches the compose toolbar's topic button (the window's mnemonics, as the key's WM_SYSCHAR gives them).
			Assert.True((bool)Ui.Call(window, "ProcessMnemonic", 't'));
			Ui.OpenForm<TopicDialog>().Close();

			Ui.Call(window, "menu_Click", Control<MenuStrip>(window, "menuStrip").Items["shorturlMenuItem"], EventArgs.Empty);
			var shorturl = Ui.OpenForm<ShorturlDialog>();
			Control<TextBox>(shorturl, "url").Text = "http://www.example.com/article";
			Ui.Call(shorturl, "convertTowbcontentButton_Click", null, EventArgs.Empty);
			// The short link and the mention both land in the main compose box in that order; the
			// article address converts to R100002.
			Ui.Call(window, "toolStripButton_Click", Control<ToolStrip>(window, "publisherToolStrip").Items["toolStripButtonAtUser"], EventArgs.Empty);
			var at = Ui.OpenForm<AtUserDialog>();
			Control<ComboBox>(at, "nameComboBox").Text = "小红";
			Key(at, "nameComboBox_KeyDown", null, Keys.Enter);
			Assert.Equal("http://t.cn/R100002@小红 ", box.Text);
		}

		[Fact]
		public void Feeds_LoadPageRefreshGoBackAndOpenTheDialogs()
		{
			var window = OpenMain();
			var feeds = Control<ComboBox>(window, "feedComboBox");
			var list = Control<ListBox>(window, "feedListBox");
			var types = new[] { typeof(CardGroup), typeof(atmeCardGroup), typeof(Comment), typeof(DM), typeof(weibo.User), typeof(Favorite) };
			var targets = new[] { "home", "atme", "to_me", "messages", "followers", "favorites" };
			WaitPage(list, 1);
			// Walks the feed kinds from the last one back to home, checking each list's target and
			// item type, so the loop ends on the home feed.
			for (int i = types.Length - 1; i >= 0; i--) {
				feeds.SelectedIndex = i;
				Ui.Until(() => list.Tag is pagination && ((pagination)list.Tag).target == targets[i] && list.Items.Count > 1, targets[i]);
				Assert.IsType(types[i], list.Items[0]);
			}
			WaitPage(list, 1);
			PageForwardBackAndRefresh(window, "feedListBox_KeyDown", list, "http://m.weibo.cn/index/feed?format=cards&page=1");
			WaitPage(list, 1);

			Select(list, i => i.ToString().StartsWith("小明： 转发一下"));
			var menu = Control<ContextMenuStrip>(window, "feedMenu");
			Ui.Call(window, "feedMenu_Opening", menu, new System.ComponentModel.CancelEventArgs());
			// The menu labels are built from the selected post: its repost and comment counts, the
			// author's name, and the follow item worded for the current state.
			Assert.Equal(new[] { "转发（0），(&R)", "评论（0），(&C)", "微博详情(&D)", "收藏(&F)", "查看小明的资料(&U)", "取消关注(&G)", "小明的微博(&W)" },
				menu.Items.Cast<ToolStripItem>().Select(m => m.Text));
			// On a repost, Enter opens the repost dialog with the comment-on-original option,
			// Ctrl+Enter opens comments on post 17, and Shift+Enter shows the detail including the
			// original.
			Key(window, "feedListBox_KeyDown", list, Keys.Enter);
			Assert.True(Ui.OpenForm<RepostDialog>().IsCommentToOri.Visible);
			Key(window, "feedListBox_KeyDown", list, Keys.Control | Keys.Return);
			Assert.Equal("17", Ui.OpenForm<CommentDialog>().wbid);
			Key(window, "feedListBox_KeyDown", list, Keys.Shift | Keys.Return);
			Assert.StartsWith("小明： 转发一下 原文： 小红", Ui.OpenForm<DetailDialog>().detailRichTextBox.Text);

			feeds.SelectedIndex = 3;
			Ui.Until(() => list.Items.Count > 1 && list.Items[0] is DM, "messages");
			// Enter on a message from 小明 opens a reply to his chat.
			Select(list, i => i is DM && ((DM)i).screenname == "小明");
			Key(window, "feedListBox_KeyDown", list, Keys.Enter);
			var message = Ui.OpenForm<SendMessageDialog>();
			Assert.Equal(new[] { "reply", "http://weibo.cn/im/chat?uid=1002&type=record&rl=2", "小明" }, new[] { message.MessageType, message.MessageURL, message.nickTextBox.Text });
		}

		[Fact]
		public void CommentsFeed_TheMenuActsOnTheCommentAndItsAuthor()
		{
			string mine = Unique("谢谢大家");
			// A comment of the user's own on post 15 gives the to_me feed a comment that can be
			// deleted.
			As("token-1001", "comments/create.json", "id=15&comment=" + Uri.EscapeDataString(mine));
			var window = OpenMain();
			var list = Control<ListBox>(window, "feedListBox");
			WaitPage(list, 1);
			Control<ComboBox>(window, "feedComboBox").SelectedIndex = 2;
			Ui.Until(() => list.Tag is pagination && ((pagination)list.Tag).target == "to_me" && list.Items[0].ToString().Contains(mine), "the comments");
			var menu = Control<ContextMenuStrip>(window, "feedMenu");
			Select(list, i => i.ToString().StartsWith("小红： 加油"));
			Ui.Call(window, "feedMenu_Opening", menu, new System.ComponentModel.CancelEventArgs());
			// Another user's comment offers reply, profile, follow and their posts, but no delete
			// item.
			Assert.Equal(new[] { "回复(&C)", "查看小红的资料(&U)", "关注(&G)", "小红的微博(&W)" }, menu.Items.Cast<ToolStripItem>().Select(m => m.Text));
			Select(list, i => i.ToString().Contains(mine));
			Ui.Call(window, "feedMenu_Opening", menu, new System.ComponentModel.CancelEventArgs());
			menu.Items.Cast<ToolStripItem>().Single(m => m.Text == "删除(&E)").PerformClick();
			Ui.Until(() => CommentOn(15, 1001, mine) == null, "the comment deleted");
			// Deleting the comment leaves the post it was on in place.
			Assert.NotNull(Post(1001, "第一次用读屏发微博。"));
		}

		[Fact]
		public void Notifications_CountTheChosenKindsShowTheWindowAndOpenTheFeed()
		{
			var settings = weibo.Properties.Settings.Default;
			settings.notifyType = 1;
			// These switches and the notify type are reset in finally, so later tests see the
			// defaults again.
			settings.newStatus = settings.newMentionStatus = settings.newMessage = settings.newFollower = false;
			try {
				var window = OpenMain();
				var list = Control<ListBox>(window, "feedListBox");
				var notify = Ui.Field<NotifyDialog>(window, "notifyDialog");
				Assert.True(Ui.Field<Timer>(window, "notifyTimer").Enabled);
				// Interval index 0 gives 10000 ms here, and index 3 later gives 120000 ms.
				Assert.Equal(10000, Ui.Field<Timer>(window, "notifyTimer").Interval);
				WaitPage(list, 1);
				Control<ComboBox>(window, "feedComboBox").SelectedIndex = 2;
				Ui.Until(() => list.Tag is pagination && ((pagination)list.Tag).target == "to_me", "comments seen");
				Ui.Call(window, "notifyTimer_Tick", null, EventArgs.Empty);
				// With nothing new since the comments feed was read, a tick leaves the notice
				// hidden.
				Assert.False(notify.Visible);

				As("token-1002", "comments/create.json", "id=15&comment=" + Unique("又来了"));
				As("token-1002", "statuses/update.json", "status=" + Unique("新的一条"));
				Ui.Call(window, "notifyTimer_Tick", null, EventArgs.Empty);
				Assert.True(notify.Visible);
				// The comment count appears in the button text, while the status button shows no
				// count.
				Assert.Equal("新评论（1）", notify.newCommentButton.Text);
				Assert.Equal("新微博", notify.newStatusButton.Text);

				Control<ComboBox>(window, "feedComboBox").SelectedIndex = 0;
				// The new-comment button hides the notice and switches the feed to the to_me
				// comments, which now include the new one.
				notify.newCommentButton.PerformClick();
				Assert.False(notify.Visible);
				Ui.Until(() => list.Tag is pagination && ((pagination)list.Tag).target == "to_me" && list.Items[0].ToString().Contains("又来了"), "the comments");

				Ui.Call(window, "menu_Click", Control<MenuStrip>(window, "menuStrip").Items["settingsMenuItem"], EventArgs.Empty);
				var dialog = Ui.OpenForm<SettingsDialog>();
				Ui.Until(() => Control<ComboBox>(dialog, "notifyIntervalComboBox").SelectedIndex == 0, "settings shown");
				Control<ComboBox>(dialog, "notifyIntervalComboBox").SelectedIndex = 3;
				Ui.Call(dialog, "okButton_Click", null, EventArgs.Empty);
				Assert.Equal(120000, Ui.Field<Timer>(window, "notifyTimer").Interval);
			} finally {
				settings.Reset();
			}
		}

		[Fact]
		public void Menu_OpensEachDialogAndExits()
		{
			var window = OpenMain();
			var items = Control<MenuStrip>(window, "menuStrip").Items;
			Ui.Call(window, "menu_Click", items["myStatusMenuItem"], EventArgs.Empty);
			var mine = Ui.OpenForm<StatusDialog>();
			Assert.Equal(new[] { "1001", "读屏用户" }, new[] { mine.uid, mine.username });
			// Alt+Q opens 查找, and Alt+F still the compose toolbar's 插入表情 (the window's mnemonics, as the key's WM_SYSCHAR gives them).
			Assert.True((bool)Ui.Call(window, "ProcessMnemonic", 'q'));
			Ui.OpenForm<SearchDialog>();
			Assert.True((bool)Ui.Call(window, "ProcessMnemonic", 'f'));
			Ui.OpenForm<EmotionDialog>();
			Ui.Call(window, "menu_Click", items["messageMenuItem"], EventArgs.Empty);
			// Opened from the menu, the message dialog has no MessageType, unlike one opened as a
			// reply.
			Assert.Null(Ui.OpenForm<SendMessageDialog>().MessageType);
			Ui.Call(window, "menu_Click", items["exitMenuItem"], EventArgs.Empty);
			// The exit item disposes the main window.
			Assert.True(window.IsDisposed);
		}
	}
}

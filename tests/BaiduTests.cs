using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using baidu;
using ixvabex;
using Xunit;

namespace Tests
{
	[Collection("web")]
	public class BaiduTests : IDisposable
	{
		/// <summary>
		/// The history file the form keeps; the History test deletes it to start from an empty
		/// list, then reads it back to check what was saved.
		/// </summary>
		static readonly string HistoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\my_zdsr\zdcloud\baidu\baidu.json";
		readonly WebFixture _web;
		/// <summary>
		/// The form last opened by Open; it is replaced when a test opens a second form, and
		/// Dispose closes only that one.
		/// </summary>
		MainForm _form;

		public BaiduTests(WebFixture web)
		{
			_web = web;
			// xUnit builds a new instance for every test, so this reset runs before each one.
			Ui.Reset();
		}

		public void Dispose()
		{
			// ToArray takes a copy first, because closing a window removes it from OpenForms while
			// the loop would still be walking it.
			foreach (var window in Application.OpenForms.OfType<ContentWindow>().ToArray()) {
				window.Close();
			}
			// Some tests have already closed the form, with Escape or before reopening it, so a
			// disposed form is skipped.
			if (_form != null && !_form.IsDisposed) {
				_form.Close();
			}
			// Pumps pending messages so the closes finish before the next test starts.
			Application.DoEvents();
		}

		MainForm Open(MainForm form = null)
		{
			_form = form ?? new MainForm();
			_form.Show();
			// A search is started only after the type box has reached index 0, which the tests
			// take to mean the form has finished loading.
			Ui.Until(() => Box(2).SelectedIndex == 0, "shown");
			return _form;
		}

		ComboBox Box(int n)
		{
			return Ui.Field<ComboBox>(_form, "comboBox" + n);
		}

		ListView List { get { return Ui.Field<ListView>(_form, "listView1"); } }

		string[] Rows { get { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); } }

		/// <summary>
		/// The type indices the tests use are 0 web, 1 encyclopedia, 2 experience, 3 questions, 4
		/// video, and 5 the search limited to one site.
		/// </summary>
		void SearchFor(string word, int type)
		{
			Box(1).Text = word;
			Box(2).SelectedIndex = type;
			Ui.Call(_form, "comboBox_KeyDown", Box(1), new KeyEventArgs(Keys.Return));
		}

		void Press(string row, Keys key = Keys.Return)
		{
			// Clearing first leaves only the named row selected; First throws if no row has that
			// text, which fails the test.
			List.SelectedIndices.Clear();
			List.Items.Cast<ListViewItem>().First(i => i.Text == row).Selected = true;
			Ui.Call(_form, "listView1_KeyDown", List, new KeyEventArgs(key));
		}

		/// <summary>Waits for a page whose result rows are first..last of the titles and whose paging rows follow them.</summary>
		void WaitPage(string title, int first, int last, params string[] pager)
		{
			// For example, ("读屏技巧第{0}篇", 41, 42, "<上一页", "1") expects the rows 读屏技巧第41篇, 读屏技巧第42篇,
			// <上一页, 1, in that order.
			var expected = Enumerable.Range(first, last - first + 1).Select(n => string.Format(title, n)).Concat(pager).ToArray();
			Ui.Until(() => Rows.SequenceEqual(expected), "page " + string.Join(",", expected) + " (now " + string.Join(",", Rows) + ")");
		}

		/// <summary>Opens the shared context menu on a control, as a right click does (Mono's Show(control) leaves SourceControl unset).</summary>
		void ShowMenu(Control control)
		{
			var menu = Ui.Field<ContextMenuStrip>(_form, "contextMenuStrip1");
			// This depends on the private field name Mono uses; under another runtime GetField
			// gives null and SetValue throws.
			typeof(ContextMenuStrip).GetField("source_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(menu, control);
			menu.Show(control, 0, 0);
		}

		ContentWindow WaitArticle(string title)
		{
			ContentWindow window = null;
			// The lambda assigns the match to window, so the window that ended the wait is the one
			// returned.
			Ui.Until(() => (window = Application.OpenForms.OfType<ContentWindow>().FirstOrDefault(w => w.Text == title)) != null, "article " + title);
			return window;
		}

		static string Text(ContentWindow window)
		{
			return Ui.Field<TextBox>(window, "textBox1").Text;
		}

		[Fact]
		public void WebSearch_ListsPagesAndOpensResultsAndSiteLimitedTypesSearchTheirSite()
		{
			Open();
			SearchFor("读屏", 0);
			// There are 42 hits at 40 rows a page: the pager links page 2 and next, and gives page
			// 1 no link because it is the current page.
			WaitPage("读屏技巧第{0}篇", 1, 40, "2", "下一页>");
			Assert.Equal("第1篇读屏技巧：快捷键与朗读设置。", List.Items[0].SubItems[1].Text);
			Press("下一页>");
			// At pn 40 the pager adds a previous link and a link to page 1, and no next link,
			// because 40 + 40 is not below 42.
			WaitPage("读屏技巧第{0}篇", 41, 42, "<上一页", "1");
			Press("读屏技巧第41篇");
			// The browser is not started; the stub binaries record its command line, which is what
			// this checks.
			Ui.Until(() => _web.StubsBinCalls().Contains("iexplore.exe http://www.example.org/article/41.html"), "browser");
			SearchFor("读屏", 5);
			// Type 5 adds a site limit to the query, so all 14 rows must carry links under that
			// one host.
			Ui.Until(() => Rows.Length == 14, "site results");
			Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.StartsWith("http://www.zd.hk/", (string)i.Tag));
		}

		[Fact]
		public void SearchAgain_ReadsAndChangesTheListAndTheKeywordBoxOnTheWindowsThreadOnly()
		{
			// A worker thread changing them while the window paints them closes the program.
			Open();
			var changedOn = new System.Collections.Generic.List<int>();
			EventHandler changed = (sender, e) => changedOn.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
			List.SelectedIndexChanged += changed;
			Box(1).SelectedIndexChanged += changed;
			// The server thread appends to the log, so the count is taken under a lock on the log.
			Func<int> searches = () => { lock (_web.Server.Log) { return _web.Server.Log.Count(l => l.Contains("www.baidu.com/s?")); } };
			for (int i = 0; i < 3; i++) {
				int before = searches();
				SearchFor("读屏", 0);
				Ui.Until(() => searches() > before, "the search");
				WaitPage("读屏技巧第{0}篇", 1, 40, "2", "下一页>");
				// End, then the keyword picked from the history, as a user searches again.
				List.Items[41].Selected = true;
				List.EnsureVisible(41);
				Box(1).SelectedItem = "读屏";
			}
			// Every change event must have run on the test's own thread, which owns the window.
			Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, changedOn.Distinct());
			// The type is the one chosen when Enter was pressed, not one chosen while the search runs.
			SearchFor("读屏", 1);
			// Switching the type after Enter must not affect the running search, so encyclopedia
			// rows are expected.
			Box(2).SelectedIndex = 0;
			WaitPage("读屏词条{0}", 1, 40, "下一页");
		}

		[Fact]
		public void Baike_SearchesPagesBothWaysAndReadsAnArticle()
		{
			Open();
			SearchFor("读屏", 1);
			WaitPage("读屏词条{0}", 1, 40, "下一页");
			Press("下一页");
			WaitPage("读屏词条{0}", 41, 42, "上一页");
			Press("上一页");
			WaitPage("读屏词条{0}", 1, 40, "下一页");
			Press("读屏词条2");
			var article = WaitArticle("读屏词条2");
			Assert.Equal("读屏词条2是一个百科词条。\n\n它介绍读屏软件的第2个方面。\r\n", Text(article).Replace("\r\n\r\n", "\n\n"));
		}

		[Fact]
		public void Jingyan_SearchesWithTheSiteCookiePagesAndReadsAnArticle()
		{
			Open();
			// With no cookies the form must first fetch the home page, which sets the session
			// cookie; searches sent without that cookie get a refusal page instead.
			_form.Cookies = "";
			SearchFor("读屏", 2);
			// This type shows 10 rows a page, so the 12 hits split as 1 to 10 and 11 to 12.
			WaitPage("怎样用读屏软件第{0}步", 1, 10, "2", "下一页>");
			Assert.Matches("^BAIDUID=[0-9A-F]{32}:FG=1$", _form.Cookies);
			Press("下一页>");
			WaitPage("怎样用读屏软件第{0}步", 11, 12, "<上一页", "1");
			Press("怎样用读屏软件第12步");
			var article = WaitArticle("怎样用读屏软件第12步");
			Assert.DoesNotContain("查看大图", Text(article));
			Assert.Contains("按第12个快捷键。", Text(article));
		}

		[Fact]
		public void Zhidao_SearchesInGbkPagesAndReadsTheQuestionWithItsAnswers()
		{
			Open();
			SearchFor("读屏", 3);
			WaitPage("读屏软件问题{0}？", 1, 10, "2", "下一页>");
			Press("下一页>");
			WaitPage("读屏软件问题{0}？", 11, 12, "<上一页", "1");
			Press("读屏软件问题11？");
			var article = WaitArticle("读屏软件问题11？");
			// The window shows the title, the time and each answer on lines of their own, decoded
			// from GBK.
			Assert.Equal("读屏软件问题11？\r\n2020-01-11\r\n问题11的回答：按插入键。\r\n", Text(article));
		}

		[Fact]
		public void Video_SearchesPagesAndOpensAVideo()
		{
			Open();
			SearchFor("读屏", 4);
			// As on the encyclopedia pages, the paging rows here are plain text, without the
			// arrows the web pager shows.
			WaitPage("读屏教学视频{0}", 1, 40, "下一页");
			Assert.Equal("读屏视频1, 来源：爱盲视频, 长度：00:01:00", List.Items[0].SubItems[1].Text);
			Press("下一页");
			WaitPage("读屏教学视频{0}", 41, 42, "上一页");
			Press("读屏教学视频42");
			Ui.Until(() => _web.StubsBinCalls().Contains("iexplore.exe http://v.baidu.com/watch/42.html"), "video opened");
		}

		[Fact]
		public void Backspace_ReturnsToThePreviousPage()
		{
			Open();
			SearchFor("读屏", 0);
			WaitPage("读屏技巧第{0}篇", 1, 40, "2", "下一页>");
			Press("下一页>");
			WaitPage("读屏技巧第{0}篇", 41, 42, "<上一页", "1");
			// Backspace returns to the previous page whichever row is selected.
			Press("1", Keys.Back);
			WaitPage("读屏技巧第{0}篇", 1, 40, "2", "下一页>");
		}

		[Fact]
		public void History_IsSavedOfferedAtTheNextStartAndDeletedOrCleared()
		{
			File.Delete(HistoryPath);
			Open();
			SearchFor("天气", 0);
			Ui.Until(() => Rows.Length == 1, "weather");
			SearchFor("读屏", 0);
			Ui.Until(() => Rows.Length == 42, "results");
			SearchFor("天气", 0);
			Ui.Until(() => Rows.Length == 1, "weather again");
			_form.Close();
			Open();
			// 天气 was searched twice but is listed once, ahead of 读屏 as the most recent keyword.
			Assert.Equal(new[] { "天气", "读屏" }, Box(1).Items.Cast<string>());
			ShowMenu(Box(1));
			Box(1).Text = "天气";
			// Going by the asserts, toolStripMenuItem1 deletes the keyword in the box and
			// toolStripMenuItem2 clears the whole history.
			Ui.Field<ToolStripMenuItem>(_form, "toolStripMenuItem1").PerformClick();
			Assert.Equal(new[] { "读屏" }, Box(1).Items.Cast<string>());
			// The history is saved at once as a JSON array of keywords.
			Assert.Equal("[\"读屏\"]", File.ReadAllText(HistoryPath));
			ShowMenu(Box(1));
			Ui.Field<ToolStripMenuItem>(_form, "toolStripMenuItem2").PerformClick();
			Assert.Empty(Box(1).Items);
			// A new Suggestion reads the file again, showing that the clear reached the disk.
			Assert.Empty(new Suggestion(HistoryPath).SuggestionList);
		}

		[Fact]
		public void ResultMenu_OpensInTheBrowserAndSharesTitleAndUrl()
		{
			Open();
			SearchFor("天气", 0);
			Ui.Until(() => Rows.SequenceEqual(new[] { "天气预报" }), "weather");
			ShowMenu(List);
			Ui.Field<ToolStripMenuItem>(_form, "toolStripMenuItem4").PerformClick();
			// Going by the asserts, toolStripMenuItem4 copies the title and address on two lines,
			// and toolStripMenuItem3 opens the address in the browser.
			Assert.Equal("天气预报\r\nhttp://www.example.org/weather.html", Clipboard.GetText());
			ShowMenu(List);
			Ui.Field<ToolStripMenuItem>(_form, "toolStripMenuItem3").PerformClick();
			Ui.Until(() => _web.StubsBinCalls().Count(l => l == "iexplore.exe http://www.example.org/weather.html") > 0, "browser");
		}

		[Fact]
		public void Keyboard_AltZFocusesTheKeywordEscapeClosesAndABlankKeywordSearchesNothing()
		{
			Open();
			int served = _web.Server.Log.Count;
			SearchFor("   ", 0);
			// A keyword of spaces only must send no request at all, even after a 300 ms wait.
			Ui.Settle(300);
			Assert.Equal(served, _web.Server.Log.Count);
			List.Focus();
			Ui.Call(_form, "MainWindow_KeyDown", _form, new KeyEventArgs(Keys.Alt | Keys.Z));
			Ui.Until(() => Box(1).Focused, "keyword focused");
			var message = new Message();
			Ui.Call(_form, "ProcessCmdKey", message, Keys.Escape);
			// Escape handled by ProcessCmdKey closes and disposes the form.
			Assert.True(_form.IsDisposed);
		}

		[Fact]
		public void AddIn_TheHostStartsTheSameSearch()
		{
			// Builds the form through the add-in host, so the path a host takes must produce the
			// same search.
			Open((MainForm)AddInHost.Program.CreateForm(typeof(MainForm).Assembly, new ZDCloudAddInInterface.AddInClass(), 0, ""));
			SearchFor("天气", 0);
			Ui.Until(() => Rows.SequenceEqual(new[] { "天气预报" }), "weather");
		}

		[Fact]
		public void Dispatch_RoutesListsByPnAndArticlesByHost()
		{
			Open();
			// A list address carrying pn is fetched, an encyclopedia article opens its window, and
			// a web link goes to the browser without any request to the server.
			_form.Dispatch("http://zhidao.baidu.com/search?word=%E5%A4%A9&pn=0&rn=10");
			Ui.Until(() => _web.Requests("http://zhidao.baidu.com/search?word=%E5%A4%A9&pn=0&rn=10") == 1, "zhidao list");
			_form.Dispatch("http://baike.baidu.com/view/7.htm");
			WaitArticle("读屏词条7");
			_form.Dispatch("http://www.baidu.com/link?url=abc");
			Ui.Until(() => _web.StubsBinCalls().Contains("iexplore.exe http://www.baidu.com/link?url=abc"), "web link opened");
			Assert.Equal(0, _web.Requests("http://www.baidu.com/link?url=abc"));
		}

		[Fact]
		public void Encodings_FormEncodeKeepsLettersAndGb2312DropsWhatItLacks()
		{
			// Form encoding writes lowercase hex escapes, turns a space into a plus sign, and
			// escapes a literal plus as %2b.
			Assert.Equal("%e7%99%be%e5%ba%a6+a%2bb", qthkmethodex.UrlEncode("百度 a+b", Encoding.UTF8));
			// The emoji, two UTF-16 units, comes out as two question marks, while 電 and é come
			// through, as the expected text shows.
			Assert.Equal("百度 abc 電 ?? é", qthkmethodex.gb2312_utf8("百度 abc 電 😀 é"));
		}
	}
}

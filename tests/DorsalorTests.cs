/*
 * Tests the store add-in's window, which loads categories and a paged software list over HTTP
 * through the web fixture's proxy. Tests drive it by calling private handlers through Ui, then
 * wait on its background work by polling the rows, the dialogs seen and the host log. Each test
 * writes a fresh download folder into the settings ini before Open. Its Ui.Answer records, for
 * every dialog, whether it was shown on a thread-pool thread, then answers OK; tests that need
 * other answers replace it. A download counts as started when the host logs the op_addurl line
 * that Queued builds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using dorsalor;
using Xunit;
using ZDCloudAddInInterface;

namespace Tests
{
	[Collection("web")]
	public class DorsalorTests : IDisposable
	{
		/// <summary>
		/// First page of the first category; "下一页" moves to the next page.
		/// </summary>
		static readonly string[] Page1 = { "读屏记事本", "压缩助手", "下一页" };
		static readonly string[] Page2 = { "计算器", "磁力工具", "失效分享", "下一页", "上一页" };
		static readonly string IniPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\my_zdsr\\zdcloud\\zdcloud.ini";
		readonly WebFixture _web;
		readonly AddInClass _host = new AddInClass();
		readonly string _folder;
		/// <summary>
		/// Locked because dialogs can be shown from worker threads.
		/// </summary>
		readonly List<bool> _dialogOnPoolThread = new List<bool>();
		MainWindow _window;

		public DorsalorTests(WebFixture web)
		{
			_web = web;
			Ui.Reset();
			Ui.Answer = f => {
				lock (_dialogOnPoolThread) {
					_dialogOnPoolThread.Add(Thread.CurrentThread.IsThreadPoolThread);
				}
				return DialogResult.OK;
			};
			// Unique per test, so Directory.Exists proves the store created the folder itself.
			_folder = Path.Combine(web.Home, "downloads-" + Guid.NewGuid().ToString("N"));
			ini.ini.Write("Settings", "dorsalordownload", _folder, IniPath);
		}

		public void Dispose()
		{
			if (_window != null && !_window.IsDisposed) {
				_window.Close();
			}
			Application.DoEvents();
		}

		MainWindow Open(string args = "")
		{
			// args is the start argument; share tests leave it empty so the store reads the
			// clipboard.
			_window = (MainWindow)AddInHost.Program.CreateForm(typeof(MainWindow).Assembly, _host, 0, args);
			_window.Show();
			return _window;
		}

		ListView List { get { return Ui.Field<ListView>(_window, "softwareListView"); } }

		TreeView Tree { get { return Ui.Field<TreeView>(_window, "treeView1"); } }

		string[] Rows { get { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); } }

		void WaitRows(params string[] rows)
		{
			// Rows must match exactly and in order.
			Ui.Until(() => Rows.SequenceEqual(rows), "rows " + string.Join(",", rows));
		}

		void Select(string row)
		{
			// Cleared first so only the named row is selected.
			List.SelectedIndices.Clear();
			List.Items.Cast<ListViewItem>().First(i => i.Text == row).Selected = true;
		}

		void Activate(string row)
		{
			Select(row);
			Ui.Call(_window, "softwareListView_ItemActivate", List, EventArgs.Empty);
		}

		void Press(string control, Keys keys)
		{
			// Calls the handler named after the control, such as searchTextBox_KeyDown.
			Ui.Call(_window, control + "_KeyDown", Ui.Field<Control>(_window, control), new KeyEventArgs(keys));
		}

		void ChooseCategory(int index)
		{
			Tree.SelectedNode = Tree.Nodes[index];
			Press("treeView1", Keys.Enter);
		}

		void WaitHost(string line)
		{
			// The failure message includes the whole host log.
			Ui.Until(() => { lock (_host.Log) { return _host.Log.Contains(line); } }, line + " in host log " + string.Join(" | ", _host.Log));
		}

		void WaitDialog(string text)
		{
			Ui.Until(() => Ui.DialogsSeen().Contains("MessageBoxForm: " + text), text);
		}

		string Queued(string url, string fileName)
		{
			// Must match the host's log line exactly, including bShowWindow=false.
			return "host: op_addurl url=" + url + " fileName=" + fileName + " path=" + _folder + " bShowWindow=false";
		}

		[Fact]
		public void OpenStore_ListsCategoriesAndTheFirstCategoryWithoutDrafts()
		{
			Open();
			WaitRows(Page1);
			Assert.Equal(new[] { "常用工具", "影音娱乐", "游戏" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// Columns are name, version and date.
			Assert.Equal(new[] { "读屏记事本", "2.1", "2026-11-02" }, List.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
			Assert.True(_window.Visible);
		}

		[Fact]
		public void OpenStore_Unreachable_SaysSoAndCloses()
		{
			// A proxy on loopback port 1 makes every request fail. The default proxy is
			// process-wide, so the finally block restores it.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			try {
				Open();
				Ui.Until(() => _window.IsDisposed, "closed");
			} finally {
				WebRequest.DefaultWebProxy = _web.Proxy;
			}
			Assert.Contains("MessageBoxForm: 分类加载失败。", Ui.DialogsSeen());
		}

		[Fact]
		public void Browse_PagesThroughCategoriesAndSaysWhenOneIsEmpty()
		{
			Open();
			WaitRows(Page1);
			Activate("下一页");
			WaitRows(Page2);
			Activate("下一页");
			// The last page has only backward navigation and "回首页".
			WaitRows("剪贴板助手", "上一页", "回首页");
			Activate("回首页");
			WaitRows(Page1);
			Activate("下一页");
			// Moving forward then back returns to the first page.
			Activate("上一页");
			WaitRows(Page1);
			ChooseCategory(1);
			WaitRows("收音机", "音乐播放器");
			ChooseCategory(2);
			// An empty category shows a dialog and leaves the list empty.
			WaitDialog("这个分类貌似没有软件哦。");
			Assert.Empty(Rows);
		}

		[Fact]
		public void Search_ListsHitsAndSaysWhenKeywordIsEmptyOrNothingIsFound()
		{
			Open();
			WaitRows(Page1);
			var box = Ui.Field<TextBox>(_window, "searchTextBox");
			Press("searchTextBox", Keys.Enter);
			WaitDialog("搜索关键字不能为空。");
			box.Text = "助手";
			Press("searchTextBox", Keys.Enter);
			WaitRows("压缩助手", "剪贴板助手");
			// The list's accessible name marks it as search results.
			Assert.Equal("搜索结果", List.AccessibleName);
			box.Text = "不存在的软件";
			Ui.Field<Button>(_window, "searchButton").PerformClick();
			WaitDialog("无搜索结果。");
			// A search with no hits keeps the previous results.
			Assert.Equal(new[] { "压缩助手", "剪贴板助手" }, Rows);
		}

		[Fact]
		public void Introduction_ShowsTheTextAndDownloadsFromTheDialog()
		{
			Open();
			WaitRows(Page1);
			string shown = null;
			Ui.Answer = f => {
				// Captures the introduction text; OK then starts the download.
				shown = f.Controls["introductionTextBox"].Text;
				return DialogResult.OK;
			};
			Activate("读屏记事本");
			Assert.Equal("一个为读屏用户设计的记事本。\r\n支持自动保存。", shown);
			WaitHost(Queued("http://www.appstore.example/files/notepad.zip", "读屏记事本_2.1.zip"));
		}

		[Fact]
		public void Download_ResolvesShareLinksAndHandsTheFileToTheHost()
		{
			Open();
			WaitRows(Page1);
			Select("压缩助手");
			List.Focus();
			// Ctrl+Enter on the focused list starts a download.
			SendKeys.Send("^{ENTER}");
			string queued = Queued("http://www.appstore.example/files/zip5.exe", "压缩助手_5.0.exe");
			Ui.Loop(() => { lock (_host.Log) { return _host.Log.Contains(queued); } }, queued);
			// A download that resolves shows no dialog.
			Assert.Empty(Ui.DialogsSeen());
			string file = Path.Combine(_folder, "压缩助手_5.0.exe");
			WaitHost("downloaded: " + file);
			Assert.Equal("file zip5.exe", File.ReadAllText(file));
			Activate("下一页");
			WaitRows(Page2);
			Select("失效分享");
			Ui.Call(_window, "downloadMenu_Click", null, null);
			// A share link that fails to resolve gives this dialog.
			WaitDialog("获取下载地址失败！");
			AssertNoDialogOnAPoolThread();
		}

		/// <summary>A message box a worker shows on its pool thread leaves it a WinForms synchronization context, on
		/// which Mono's later web requests can stall: the store shows none on a pool thread.</summary>
		void AssertNoDialogOnAPoolThread()
		{
			Assert.NotEmpty(_dialogOnPoolThread);
			Assert.DoesNotContain(true, _dialogOnPoolThread);
		}

		[Fact]
		public void BrowserDownload_RefusesAnAddressThatIsNotWeb()
		{
			Open();
			WaitRows(Page1);
			Activate("下一页");
			WaitRows(Page2);
			Select("磁力工具");
			Ui.Call(_window, "useBrowserDownloadMenu_Click", null, null);
			WaitDialog("获取下载地址失败！");
			AssertNoDialogOnAPoolThread();
		}

		[Fact]
		public void Share_CopiesACodeThatAnotherStartAcceptsAndDownloads()
		{
			Open();
			WaitRows(Page1);
			Select("读屏记事本");
			Ui.Call(_window, "shareMenuItem_Click", null, null);
			WaitHost("host: op_speak text=分享口令已复制到剪贴板。 windowChangedStop=false");
			// Ten base-64 characters follow the software name in the share text.
			Assert.Matches("^复制这条信息，打开#万象商店#即可下载“读屏记事本”[A-Za-z0-9+/=]{10}$", Clipboard.GetText());
			_window.Close();
			// Yes accepts the question the new window asks about the clipboard code; after
			// downloading, the window closes.
			Ui.Answer = f => DialogResult.Yes;
			Open();
			Ui.Until(() => _window.IsDisposed, "closed after download");
			Assert.Contains("MessageBoxForm: 您将要下载“读屏记事本”，是否继续？", Ui.DialogsSeen());
			WaitHost(Queued("http://www.appstore.example/files/notepad.zip", "读屏记事本_2.1.zip"));
			WaitHost("host: op_speak text=正在下载读屏记事本，请稍后 windowChangedStop=false");
		}

		[Fact]
		public void StartArgument_WithOneHit_TheHostFinishesTheDownloadIntoTheDefaultFolder()
		{
			// A real start through the host stand-in (as stubs/run does, in the part's folder), with no download folder set.
			string home = Path.Combine(_web.Home, "host-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			string bin = Path.Combine(WebFixture.Root, "dorsalor", "src", "bin", "Debug", "net48");
			// Runs the host process with the add-in, start type 0 and a search keyword.
			var start = new ProcessStartInfo("mono", "AddInHost.exe dorsalor.dll 0 记事本") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = bin };
			// Under Mono the default d:\ folder is one folder of that name beside the host, which Mono's own file calls
			// map to d:/…; Mono.Unix reads it as it is.
			var arrived = new Mono.Unix.UnixFileInfo(Path.Combine(bin, @"d:\zd_download\万象商店", "读屏记事本_2.1.zip"));
			// Removes a file left by an earlier run, so arrival proves this run.
			if (arrived.Exists) {
				arrived.Delete();
			}
			// A fresh HOME means no download folder is set, and http_proxy routes requests to the
			// web fixture.
			start.EnvironmentVariables["HOME"] = home;
			start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + _web.Server.Port;
			string output;
			using (var host = Process.Start(start)) {
				// Reads all output before waiting, so a full pipe cannot block the exit.
				output = host.StandardOutput.ReadToEnd();
				Assert.True(host.WaitForExit(30000));
			}
			Assert.Contains("host: op_speak text=正在下载读屏记事本，请稍后", output);
			Assert.Contains("downloaded: " + Path.Combine(@"d:\zd_download\万象商店", "读屏记事本_2.1.zip"), output);
			using (var file = new StreamReader(arrived.OpenRead())) {
				Assert.Equal("file notepad.zip", file.ReadToEnd());
			}
		}

		[Fact]
		public void Share_ACodeWithSeveralHitsAsksOnceAndListsThem()
		{
			// Builds a code the way a share does: encrypt with the key, then keep the first five
			// and last five characters.
			string code = XXTEA.Encrypt("之:_-口:_-令:_-助手", "dorsalor");
			Clipboard.SetText("复制这条信息，打开#万象商店#即可下载“助手”" + code.Substring(0, 5) + code.Substring(code.Length - 5));
			Ui.Answer = f => DialogResult.Yes;
			Open();
			WaitRows("压缩助手", "剪贴板助手");
			Ui.Settle();
			Assert.Equal(new[] { "MessageBoxForm: 您将要下载“助手”，是否继续？" }, Ui.DialogsSeen());
			Assert.True(_window.Visible);
			// Only one question is asked, and the window stays open with the tree disabled.
			Assert.False(Tree.Enabled);
		}

		[Fact]
		public void Share_AChangedCodeIsIgnored()
		{
			string code = XXTEA.Encrypt("之:_-口:_-令:_-计算器", "dorsalor");
			// Replacing the first character breaks the code, so the store asks nothing.
			string changed = (code[0] == 'A' ? "B" : "A") + code.Substring(1, 4) + code.Substring(code.Length - 5);
			Clipboard.SetText("复制这条信息，打开#万象商店#即可下载“计算器”" + changed);
			Open();
			WaitRows(Page1);
			Assert.Empty(Ui.DialogsSeen());
		}

		[Fact]
		public void DownloadFolder_IsSetAndSavedWithTheRestOfTheToolbar()
		{
			Open();
			WaitRows(Page1);
			Assert.True(Directory.Exists(_folder));
			string chosen = Path.Combine(_web.Home, "chosen-" + Guid.NewGuid().ToString("N"));
			// The dialog path is set beforehand; the button saves it to the ini and creates the
			// folder.
			Ui.Field<FolderBrowserDialog>(_window, "folderBrowserDialog").SelectedPath = chosen;
			Ui.Field<ToolStripButton>(_window, "setDownloadFolderButton").PerformClick();
			Assert.Equal(chosen, ini.ini.Read("Settings", "dorsalordownload", "", IniPath));
			Assert.True(Directory.Exists(chosen));
			Ui.Field<ToolStripButton>(_window, "openDownloadManagerButton").PerformClick();
			WaitHost("host: op_notice_open");
			Ui.Field<ToolStripButton>(_window, "helpButton").PerformClick();
			Ui.Field<ToolStripButton>(_window, "closeButton").PerformClick();
			Assert.True(_window.IsDisposed);
		}

		[Fact]
		public void Escape_ClosesTheStore()
		{
			Open();
			WaitRows(Page1);
			var message = new Message();
			// Escape through ProcessCmdKey closes the window without a dialog.
			Ui.Call(_window, "ProcessCmdKey", message, Keys.Escape);
			Ui.Settle(500);
			Assert.True(_window.IsDisposed);
			Assert.Empty(Ui.DialogsSeen());
		}

		[Fact]
		public void Ini_WriteReplacesItsKeyAndKeepsOtherSectionsAndKeys()
		{
			string path = Path.Combine(_web.Home, "keep.ini");
			// Written in code page 936.
			File.WriteAllLines(path, new[] { "[clock]", "countdownhour=2", "", "[Settings]", "other=1", "dorsalordownload=old" }, System.Text.Encoding.GetEncoding(936));
			ini.ini.Write("Settings", "dorsalordownload", "新", path);
			ini.ini.Write("clock", "countdownminute", "5", path);
			ini.ini.Write("new", "key", "v", path);
			Assert.Equal("2", ini.ini.Read("clock", "countdownhour", "", path));
			Assert.Equal("5", ini.ini.Read("clock", "countdownminute", "", path));
			Assert.Equal("1", ini.ini.Read("Settings", "other", "", path));
			Assert.Equal("新", ini.ini.Read("Settings", "dorsalordownload", "", path));
			Assert.Equal("v", ini.ini.Read("new", "key", "", path));
			Assert.Equal("none", ini.ini.Read("Settings", "missing", "none", path));
			// Eight non-blank lines: three section headers, two keys under clock, two under
			// Settings and one under new.
			Assert.Equal(8, File.ReadAllLines(path).Count(l => l.Trim() != ""));
		}
	}
}

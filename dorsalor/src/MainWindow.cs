/*
 * Store browser window run by the add-in: it fills a tree with categories, loads pages of apps for
 * a category or a keyword search into a list view, and hands a chosen app's download to the host
 * through hostFunction or to the browser. Network fetches run on BeginInvoke workers, and their
 * results are passed back to the window's thread before _softwarelist and the rows are replaced.
 * _softwarelist is the shared state: rows at or past its downloadlist length are paging rows, and
 * the download and introduction actions read the app at the selected index from it. A share code
 * on the clipboard or a name in args can skip browsing and start a download at once.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using ZDCloudAddInInterface;
using ZD.CloudAPI;
using mibelio;

namespace dorsalor
{
	/// <summary>
	/// Description of MainWindow.
	/// </summary>
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Settings file under the user's Personal folder; the download folder is read from it at
		/// load and written to it when a new folder is chosen.
		/// </summary>
		string _inipath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\my_zdsr\\zdcloud\\zdcloud.ini";
		AddInClass _addinclass;
		string _args;
		int _starttype;
		/// <summary>
		/// Indexed by tree node position, so the nodes must stay in the order they were added from
		/// this array.
		/// </summary>
		Categories[] _categories;
		SoftwareList _softwarelist;
		string _downloadfolderpath;
		/// <summary>
		/// _cid and _searchtext remember which category or keyword produced the current pages, so
		/// paging rows fetch the neighbours of the same list.
		/// </summary>
		string _cid;
		string _searchtext;
		
		public MainWindow(AddInClass addinclass, int startType, string args)
		{
			_args = args;
			_starttype = startType;
			_addinclass = addinclass;
			InitializeComponent();
		}
		
		/// <summary>
		/// Any failure, whether in the request or in the JSON, returns null, which the Shown
		/// handler turns into a message before closing the window.
		/// </summary>
		Categories[] GetCategories() {
			try {
				string json = Request.get("http://www.appstore.example/store-getcategories.htm");
				return JsonConvert.DeserializeObject<Categories[]>(json);
			} catch {
				return null;
			}
		}
		
		/// <summary>
		/// Exceptions from the request or the parse reach the caller, which treats them as a failed
		/// load.
		/// </summary>
		SoftwareList GetLists(string cid, int page) {
			string url = "http://www.appstore.example/store-list-category-" + cid + ".htm";
			string postdata = "page=" + page.ToString() + "&format=json";
			return ProcessLists(url, postdata);
		}
		
		/// <summary>
		/// Parses one page and drops the apps whose Status is draft. Walking backwards keeps the
		/// remaining indices valid while removing; for example, statuses [publish, draft, draft]
		/// lose i=2 and then i=1, which leaves one app. The filtered array replaces downloadlist,
		/// so list rows line up with it.
		/// </summary>
		SoftwareList ProcessLists(string url, string postdata) {
			SoftwareList list = JsonConvert.DeserializeObject<SoftwareList>(Request.post(url, postdata));
			List<DownloadList> apps = new List<DownloadList>();
			apps.AddRange(list.downloadlist);
			for (int i = apps.Count - 1; i >= 0; i--) {
				if (apps[i].Status == "draft") {
					apps.Remove(apps[i]);
				}
			}
			list.downloadlist = apps.ToArray();
			return list;
		}
		
		void LoadList(bool isfocus) {
			LoadList(softwareListView, isfocus);
		}
		
		/// <summary>
		/// Rebuilds the rows from _softwarelist, one per app with version and modified columns,
		/// then adds the paging rows after them. Row index therefore equals downloadlist index for
		/// apps. An empty page shows a notice and leaves the view cleared.
		/// </summary>
		void LoadList(ListView lv, bool isfocus) {
			lv.Items.Clear();
			List<ListViewItem> lvilist = new List<ListViewItem>();
			foreach (DownloadList app in _softwarelist.downloadlist) {
				ListViewItem lvi = new ListViewItem(app.Name);
				lvi.SubItems.Add(app.Version);
				lvi.SubItems.Add(app.Modified_fmt);
				lvilist.Add(lvi);
			}
			if (lvilist.Count == 0) {
				MessageBox.Show("这个分类貌似没有软件哦。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			lv.Items.AddRange(lvilist.ToArray());
			// A nextpage of 0 marks the last page. The home row appears only when prevpage > 1: on
			// page 2, prevpage is 1, so the previous row already leads home.
			if (_softwarelist.nextpage != 0) {
				lv.Items.Add("下一页");
			}
			if (_softwarelist.prevpage > 0) {
				lv.Items.Add("上一页");
			}
			if (_softwarelist.prevpage > 1) {
				lv.Items.Add("回首页");
			}
			// Selecting row 0 lets keyboard actions read SelectedIndices[0] without a click.
			lv.Items[0].Selected = true;
			lv.Items[0].Focused = true;
			if (isfocus) {
				lv.Focus();
			}
		}
		
		/// <summary>
		/// Takes the value of the hidden downloadUrl input from the share page. With no match,
		/// Groups[1].Value is empty, and callers treat an empty result as failure.
		/// </summary>
		string Get189Cloud(string url) {
			string source = Request.get(url);
			Regex rg = new Regex("input type=\"hidden\" class=\"downloadUrl\" value=\"(.+?)\"/>");
			try {
				Match m = rg.Match(source);
				return m.Groups[1].Value;
			} catch {
				return "";
			}
		}
		
		/// <summary>
		/// Links matching the share-page pattern are resolved to the file's address; any other link
		/// is used as given. The result is trimmed, and empty means it could not be resolved.
		/// </summary>
		string GetDownloadUrl(string url) {
			string ret;
			var rg = new Regex(@"^http(s)?://cloud.189.cn/t/.+?$");
			var m = rg.Match(url.Trim());
			if (m.Success) {
				ret = Get189Cloud(url);
			} else {
				ret = url;
			}
			return ret.Trim();
		}
		
		void MainWindow_Load(object sender, EventArgs e)
		{
			// An empty default lets CheckDownloadFolder fill in its fixed folder.
			_downloadfolderpath = ini.ini.Read("Settings", "dorsalordownload", "", _inipath);
			CheckDownloadFolder();
		}

		void MainWindow_Shown(object sender, EventArgs e)
		{
			// Once: Mono raises Shown again at the Show() below.
			Shown -= MainWindow_Shown;
			// Stays hidden until it is known whether this is a one-shot download or a browse
			// session.
			Hide();
			string clip = Clipboard.GetText(TextDataFormat.UnicodeText);
			// Matches the message built by shareMenuItem_Click: group 1 is the app name and group
			// 2 holds ten check characters.
			var rg = new Regex(@"^复制这条信息，打开#万象商店#即可下载“(.+)”(.{10})$");
			var m = rg.Match(clip);
			string verify;
			try {
				verify = XXTEA.Encrypt("之:_-口:_-令:_-" + m.Groups[1].Value, "dorsalor");
			} catch {
				verify = "";
			}
			// The code is accepted when the first five and the last five characters of the rebuilt
			// cipher text equal the ten copied ones; the user then confirms before the name
			// replaces _args.
			if (verify.Substring(0, 5) + verify.Substring(verify.Length - 5) == m.Groups[2].Value) {
				if (MessageBox.Show("您将要下载“" + m.Groups[1].Value + "”，是否继续？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					_args = m.Groups[1].Value;
				}
			}
			// A name from args or the share code is searched. Exactly one row, meaning one app and
			// no paging rows, downloads at once and closes; more results are shown with the
			// category tree disabled.
			if (_args != "") {
				var found = Search(_args, 1);
				if (found.downloadlist.Length > 0) {
					_softwarelist = found;
					softwareListView.AccessibleName = "搜索结果";
					LoadList(true);
					if (softwareListView.Items.Count == 1) {
						// Reads row 0, which LoadList selected. It only starts a worker, so Close
						// does not wait for the handover to the host.
						downloadMenu_Click(null, null);
						SpeakAsync("正在下载" + _softwarelist.downloadlist[0].Name + "，请稍后");
						Close();
						return;
					}
					Show();
					BringToFront();
					treeView1.Enabled = false;
				} else {
					SpeakAsync("未找到该软件。");
					Close();
					return;
				}
			} else {
				// Categories are fetched on a worker, and Invoke moves node building and showing
				// back to the window's thread.
				new Action(() => {
					_categories = GetCategories();
					this.Invoke(new Action(() => {
						if (_categories == null) {
							MessageBox.Show("分类加载失败。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							Close();
							return;
						}
						foreach (Categories category in _categories) {
							treeView1.Nodes.Add(category.Name);
						}
						Show();
						BringToFront();
						// Windows selects a focused tree's first node; under a window manager Mono's tree has no focus yet.
						treeView1.SelectedNode = treeView1.Nodes[0];
						// A null sender loads the first category without moving focus into the
						// list, because isfocus is sender != null.
						treeView1_DoubleClick(null, null);
						SoundPlayer player = new SoundPlayer(Properties.Resources.welcome);
						player.Play();
					}));
				}).BeginInvoke(null, null);
			}
		}
		
		/// <summary>
		/// Fills in a fixed folder when the path is empty. If the folder can't be created, the
		/// button's handler opens the folder dialog, saves the choice and checks again.
		/// </summary>
		void CheckDownloadFolder() {
			if (_downloadfolderpath == "") {
				_downloadfolderpath = @"d:\zd_download\万象商店";
			}
			if (!Directory.Exists(_downloadfolderpath)) {
				try {
					Directory.CreateDirectory(_downloadfolderpath);
				} catch {
					MessageBox.Show("下载目录无效，请修改。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					setDownloadFolderButton.PerformClick();
				}
			}
		}

		void treeView1_DoubleClick(object sender, EventArgs e)
		{
			// Read on the calling thread, because the worker uses _cid later.
			_cid = _categories[treeView1.SelectedNode.Index].Id;
			new Action<ListView>((lv) => {
				SoftwareList list;
				try {
					list = GetLists(_cid, 1);
				} catch {
					list = null;
				}
				if (list == null) {
					OnOwnThread(() => MessageBox.Show("软件列表加载失败。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
					return;
				}
				// The list the window shows is changed on its own thread, with the rows that show it.
				lv.BeginInvoke(new Action(() => {
					_softwarelist = list;
					lv.AccessibleName = "软件";
					// Sender is null only for the automatic first load, which leaves focus in the
					// tree.
					LoadList(lv, sender != null);
				}));
			}).BeginInvoke(softwareListView, null, null);
		}

		void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			// A non-null sender makes the loaded list take focus.
			if (e.Modifiers == Keys.None && e.KeyCode == Keys.Enter) {
				treeView1_DoubleClick(treeView1, null);
				e.SuppressKeyPress = true;
			}
		}
		
		void softwareListView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.Enter) {
				downloadMenu_Click(null, null);
				e.SuppressKeyPress = true;
			}
		}
			
		void searchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Modifiers == Keys.None && e.KeyCode == Keys.Enter) {
				searchButton.PerformClick();
				e.SuppressKeyPress = true;
			}
		}
		
		void openDownloadFolderButton_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(_downloadfolderpath);
		}

		void openDownloadManagerButton_Click(object sender, EventArgs e)
		{
			Dictionary<string, string> outDic;
			_addinclass.hostFunction((int)CloudAPIEnum.op_notice_open, (int)CloudAPIEnum.error_succeed, null, out outDic);
		}
		
		void setDownloadFolderButton_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK) {
				_downloadfolderpath = folderBrowserDialog.SelectedPath;
				ini.ini.Write("Settings", "dorsalordownload", _downloadfolderpath, _inipath);
				CheckDownloadFolder();
			}
		}
		
		void helpButton_Click(object sender, EventArgs e)
		{
			// Resolved against the current directory, two levels up; nothing happens if the file
			// is absent.
			var path = @"..\..\使用帮助\21 万象商店.txt";
			if (File.Exists(path)) {
				System.Diagnostics.Process.Start(path);
			}
		}

		void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		void viewIntroductionMenu_Click(object sender, EventArgs e)
		{
			// Reached only for app rows: the context menu cancels on paging rows, and ItemActivate
			// sends those to paging instead.
			DownloadList app = _softwarelist.downloadlist[softwareListView.SelectedIndices[0]];
			var dialog = new IntroductionDialog(app.Name, app.Text.Replace("<br />", "\n"));
			if (dialog.ShowDialog() == DialogResult.OK) {
				downloadMenu_Click(null, null);
			}
		}
		
		void downloadMenu_Click(object sender, EventArgs e)
		{
			// The app is taken on the window's thread before the worker starts, so a later change
			// of selection doesn't affect it.
			DownloadList app = _softwarelist.downloadlist[softwareListView.SelectedIndices[0]];
			new Action(() => {
				string url = GetDownloadUrl(app.Down_url);
				if (url == "") {
					OnOwnThread(() => MessageBox.Show("获取下载地址失败！", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
					return;
				}
				// Runs on its own STA thread because it may show a message and the folder dialog.
				OnOwnThread(CheckDownloadFolder);
				// Host download request; for example, Name Foo, Version 1.2 and Suffix zip give
				// the file Foo_1.2.zip in the download folder.
				Dictionary<string, string> inDic = new Dictionary<string, string> {
					{ "url", url },
					{ "fileName", app.Name + "_" + app.Version + "." + app.Suffix },
					{ "path", _downloadfolderpath },
					{ "bShowWindow", "false" }
				};
				Dictionary<string, string> outDic;
				_addinclass.hostFunction((int)CloudAPIEnum.op_addurl, (int)CloudAPIEnum.error_succeed, inDic, out outDic);
			}).BeginInvoke(null, null);
		}
		
		void useBrowserDownloadMenu_Click(object sender, EventArgs e)
		{
			DownloadList app = _softwarelist.downloadlist[softwareListView.SelectedIndices[0]];
			new Action(() => {
				string url = GetDownloadUrl(app.Down_url);
				// Only http, https or ftp addresses are started, so other schemes or local paths
				// are never launched as processes.
				if (url == "" || !IsWebUrl(url)) {
					OnOwnThread(() => MessageBox.Show("获取下载地址失败！", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
					return;
				}
				System.Diagnostics.Process.Start(url);
			}).BeginInvoke(null, null);
		}
		
		/// <summary>A worker's dialog, on a thread of its own that ends with it (also once the window is closed): a dialog
		/// on a pool thread leaves that thread a WinForms synchronization context, on which Mono's later web requests stall.
		/// The thread is STA, as the folder dialog needs.</summary>
		static void OnOwnThread(Action dialog) {
			// Join blocks the calling worker until the dialog closes.
			var thread = new Thread(() => dialog());
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
		}
		
		static bool IsWebUrl(string url) {
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp);
		}
		
		void shareMenuItem_Click(object sender, EventArgs e)
		{
			// Uses the same prefix and key as MainWindow_Shown; only the first and last five
			// characters of the cipher text go into the message.
			string verify = XXTEA.Encrypt("之:_-口:_-令:_-" + softwareListView.SelectedItems[0].Text, "dorsalor");
			Clipboard.SetText("复制这条信息，打开#万象商店#即可下载“" + softwareListView.SelectedItems[0].Text + "”" + verify.Substring(0, 5) + verify.Substring(verify.Length - 5));
			SpeakAsync("分享口令已复制到剪贴板。");
		}
		
		void listContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// No menu without a selection or on paging rows, whose index is at or past the app
			// count.
			if (softwareListView.SelectedIndices.Count == 0 || softwareListView.SelectedIndices[0] >= _softwarelist.downloadlist.Length) {
				e.Cancel = true;
			}
		}
		
		void searchButton_Click(object sender, EventArgs e)
		{
			if (searchTextBox.Text == "") {
				MessageBox.Show("搜索关键字不能为空。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				searchTextBox.Focus();
				return;
			}
			// Kept for NextPage, PrevPage and HomePage.
			_searchtext = searchTextBox.Text;
			new Action<ListView>((lv) => {
				SoftwareList list;
				try {
					list = Search(_searchtext, 1);
				} catch {
					list = null;
				}
				// On failure or an empty result, the current list and rows are left unchanged.
				softwareListView.BeginInvoke(new Action(() => {
					if (list == null || list.downloadlist.Length == 0) {
						MessageBox.Show(list == null ? "软件列表加载失败。" : "无搜索结果。", "多多提醒您", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						searchTextBox.Focus();
						return;
					}
					_softwarelist = list;
					softwareListView.AccessibleName = "搜索结果";
					LoadList(true);
				}));
			}).BeginInvoke(softwareListView, null, null);
		}
		
		SoftwareList Search(string text, int page) {
			string url = "http://www.appstore.example/store-search.htm";
			// The keyword is percent-escaped, and null becomes an empty keyword.
			string postdata = "keyword=" + Uri.EscapeDataString(text ?? "") + "&page=" + page.ToString() + "&format=json";
			return ProcessLists(url, postdata);
		}

		void searchTextBox_Enter(object sender, EventArgs e)
		{
			searchTextBox.SelectAll();
		}
		
		void softwareListView_ItemActivate(object sender, EventArgs e)
		{
			// Mono activates on Ctrl+Enter before the KeyDown that downloads; Windows doesn't.
			if (softwareListView.Items.Count == 0 || ModifierKeys == Keys.Control) {
				return;
			}
			// Paging rows are told apart by their text, and any text other than next or previous
			// goes home. The fetch runs on the window's thread, and LoadList then rebuilds the
			// rows.
			if (softwareListView.SelectedIndices[0] >= _softwarelist.downloadlist.Length) {
				switch(softwareListView.Items[softwareListView.SelectedIndices[0]].Text) {
					case "下一页":
						NextPage();
						break;
					case "上一页":
						PrevPage();
						break;
					default:
						HomePage();
						break;
				}
				LoadList(true);
			} else {
				viewIntroductionMenu_Click(null, null);
			}
		}
		
		void NextPage() {
			// AccessibleName doubles as the mode: 软件 marks category lists and anything else means
			// search results, so the places that set it must match these checks.
			if (softwareListView.AccessibleName == "软件") {
				_softwarelist = GetLists(_cid, _softwarelist.nextpage);
			} else {
				_softwarelist = Search(_searchtext, _softwarelist.nextpage);
			}
		}
		
		public void PrevPage() {
			if (softwareListView.AccessibleName == "软件") {
				_softwarelist = GetLists(_cid, _softwarelist.prevpage);
			} else {
				_softwarelist = Search(_searchtext, _softwarelist.prevpage);
			}
		}
		
		public void HomePage() {
			if (softwareListView.AccessibleName == "软件") {
				_softwarelist = GetLists(_cid, 1);
			} else {
				_softwarelist = Search(_searchtext, 1);
			}
		}
		
		void SpeakAsync(string text)
		{
			Dictionary<string, string> inDic = new Dictionary<string, string> {
				{ "text", text },
				{ "windowChangedStop", "false" }
			};
			Dictionary<string, string> outDic;
			_addinclass.hostFunction((int)CloudAPIEnum.op_speak, (int)CloudAPIEnum.error_succeed, inDic, out outDic);
		}
		
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape) {
				Close();
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}

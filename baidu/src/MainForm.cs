/*
 * Searches Baidu's web, baike, jingyan, zhidao and video pages for a keyword, scrapes the returned
 * HTML or JSON with CsQuery, and lists titles, summaries and target links in listView1. Search
 * reads the keyword and type on the UI thread, then builds the search URL on a thread-pool thread
 * and calls one Get*List parser. Each parser puts an item's URL in its Tag and hands the items to
 * RenderListView, which marshals back to the UI thread. Enter on an item sends its Tag to
 * Dispatch, which loads another list page, opens an article in a ContentWindow, or opens the
 * browser. Each render pushes the replaced items onto previousPages for Backspace, and the keyword
 * history in suggestion is reloaded into comboBox1 after searches and deletions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using CsQuery;
using System.Diagnostics;
using ixvabex;
using mibelio;
using weibo;
using ZDCloudAddInInterface;

namespace baidu
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Keyword history loaded from a JSON file under the user's Personal folder; its
        /// SuggestionList fills comboBox1, and Search adds each searched word to it.
        /// </summary>
        public Suggestion suggestion;

        public delegate void GetSourceDelegate(string url, out Dictionary<string, string> rtDic);
        public AddInClass addin;
        private GetSourceDelegate getSourceDelegate;
        public MainForm()
        {
            InitializeComponent();
            suggestion = new Suggestion(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal) + @"\my_zdsr\zdcloud\baidu\baidu.json");
        }

        /// <summary>
        /// Keeps the add-in reference and loads the same history file as the parameterless
        /// constructor; startType and args are not used here.
        /// </summary>
        public MainForm(AddInClass _addin, int startType, string args)
        {
            this.addin = _addin;
            InitializeComponent();
            suggestion = new Suggestion(Environment.GetFolderPath(
                Environment.SpecialFolder.Personal) + @"\my_zdsr\zdcloud\baidu\baidu.json");
        }
     
        /// <summary>
        /// Sent only with jingyan requests; if it is ever empty, the next jingyan request fetches a
        /// cookie from the jingyan front page and keeps it for later calls.
        /// </summary>
        public string Cookies = "BAIDUID=YOUR_BAIDUID:FG=1; BIDUPSID=YOUR_BIDUPSID;";

        /// <summary>
        /// One entry per list page that a render replaced, most recent on top; ListViewBack pops
        /// from it.
        /// </summary>
        public Stack<ListViewItem[]> previousPages = new Stack<ListViewItem[]>();

        /// <summary>
        /// 重写基类的按键处理事件，捕捉 Escape 键
        /// </summary>
        /// <param name="msg">窗口消息</param>
        /// <param name="keyData">枚举 System.Windows.Forms.Keys 指定键代码和修饰符的组合值</param>
        /// <returns>True 表示按键事件已处理 False 表示按键事件未处理</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Runs before any control's KeyDown, so Escape closes the window whichever control has
            // focus.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void MainWindow_Shown(object sender, EventArgs e)
        {
            // The history and the default type are filled in once the window is first shown, so
            // the type list starts on the first entry.
            comboBox1.Items.AddRange(suggestion.SuggestionList.ToArray());
            comboBox2.SelectedIndex = 0;
        }

        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        { 
            // KeyPreview is on, so the form sees Alt+Z before the focused control; suppressing the
            // key stops it from also reaching that control.
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Z)
            {
                comboBox1.Focus();
                e.SuppressKeyPress = true;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            comboBox1.Focus();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            comboBox2.Focus();
        }

        private void comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by both combo boxes, so Enter in either the keyword box or the type list
            // starts a search.
            if (e.KeyCode == (Keys.Return))
            {
                this.Search();
                e.SuppressKeyPress = true;
            }
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            
            if (e.KeyCode == (Keys.Return))
            {
                if (listView1.SelectedItems.Count > 0)
                {
                    // Tags hold URLs for both result items and paging items; Dispatch runs on a
                    // thread-pool thread so the download does not block the window, and it returns
                    // at once on a null or empty URL.
                    string url = listView1.SelectedItems[0].Tag as string;
                    new Action<string>(Dispatch).BeginInvoke(url, null, null);
                }
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == (Keys.Back))
            {
                // Going back re-renders the previous page from previousPages; with nothing stored
                // this does nothing.
                ListViewBack();
                e.SuppressKeyPress = true;
            }
 
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // One menu serves both controls, so its items are rebuilt on each opening to match the
            // control that opened it: history commands for comboBox1, browser and share commands
            // for listView1. Opening is cancelled when that control has no items.
            ContextMenuStrip cms = sender as ContextMenuStrip;
            contextMenuStrip1.Items.Clear();    
            if (cms.SourceControl.Name == "comboBox1")
            {
                if (((ComboBox)cms.SourceControl).Items.Count < 1)
                {
                    e.Cancel = true;
                }
                contextMenuStrip1.Items.Add(this.toolStripMenuItem1);
                contextMenuStrip1.Items.Add(this.toolStripMenuItem2);
            }
            if (cms.SourceControl.Name == "listView1")
            {
                if (((ListView)cms.SourceControl).Items.Count < 1)
                {
                    e.Cancel = true;
                }
                contextMenuStrip1.Items.Add(this.toolStripMenuItem3);
                contextMenuStrip1.Items.Add(this.toolStripMenuItem4);
            }
        }

        private void toolStripMenuItemClickForComboBox(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            // The target combo box is found through the menu's SourceControl rather than assumed,
            // since the handler is attached to menu items of a shared menu.
            ComboBox cb = ((tsmi.Owner as ContextMenuStrip).SourceControl as ComboBox);

            if (tsmi.Name == "toolStripMenuItem1")
            { //删除当前历史记录
                suggestion.Remove(cb.Text);
            }
            if (tsmi.Name == "toolStripMenuItem2")
            { //清空历史记录
                suggestion.Clear();
            }
            // The list is rebuilt from the history, and the old selection is restored only if that
            // index still exists; for example, with index 3 selected and three items left, Count 3
            // is not greater than 3, so nothing is selected.
            int i = cb.SelectedIndex;
            cb.Text = "";
            cb.Items.Clear();
            cb.Items.AddRange(suggestion.SuggestionList.ToArray());
            if (cb.Items.Count > i)
            {
                cb.SelectedIndex = i;
            }
            Sounds.success();
        }
        private void toolStripMenuItemClickForListView(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            ListView lv = ((tsmi.Owner as ContextMenuStrip).SourceControl as ListView);
            // Acts only on the first selected item; the share command copies the title and URL on
            // two lines.
            if (lv.SelectedItems.Count > 0)
            {
                ListViewItem lvi = lv.SelectedItems[0];
                string url = lvi.Tag.ToString();
                string title = lvi.Text;
                if (tsmi.Name == "toolStripMenuItem3")
                {
                    Process.Start("iexplore.exe", url);
                    Sounds.success();
                }
                else if (tsmi.Name == "toolStripMenuItem4")
                {
                    Clipboard.SetText(string.Format("{0}\r\n{1}", title, url));
                }
            }
        }
    

        public void Search()
        {
            // A blank or whitespace-only keyword does nothing but return focus to the keyword box.
            if (string.IsNullOrEmpty(comboBox1.Text.Trim()))
            {
                comboBox1.Focus();
                return;
            }
            // The keyword and type are read here, on the window's thread. The fetch and parse run on a
            // thread-pool thread through the delegate's BeginInvoke; the list and the keyword box, which
            // the window paints, are changed on its own thread.
            string keyword = comboBox1.Text.Trim();
            int type = comboBox2.SelectedIndex;
            new Action<ComboBox, ComboBox, ListView>(delegate(ComboBox key, ComboBox keyType, ListView lv)
            {
                string url = "";
                string word = keyword;
                // Clearing first means the later render finds an empty list and pushes nothing
                // onto previousPages, so Back does not return to the previous search's results.
                lv.Invoke(new Action(lv.Items.Clear));
                // Types 5 and 6 are web searches with a site: restriction added to the keyword, so
                // after adding it they are handled as type 0.
                int index = type;
                if (index == 5)
                {
                    word += " site:www.zd.hk";
                }
                if (index == 6)
                {
                    word += " site:amhl.net";
                }
                if (index == 5 || index == 6)
                {
                    index = 0;
                }
                switch (index)
                {
                    case 0: //网页
                        url = string.Format("http://www.baidu.com/s?ie=utf-8&f=8&rsv_bp=0&rsv_idx=1&tn=baidu&rn=40&wd={0}", qthkmethodex.UrlEncode(qthkmethodex.gb2312_utf8(word), Encoding.UTF8));
                        GetWebList(url);
                        break;
                    case 1: //百科
                        url = string.Format("http://baike.baidu.com/search?word={0}&pn=0&rn=40&enc=utf8", qthkmethodex.UrlEncode(qthkmethodex.gb2312_utf8(word), Encoding.UTF8));
                        GetBaikeList(url);
                        break;
                    case 2: //经验
                        // ToUpper is applied to the whole encoded keyword here and for zhidao and
                        // video, so any Latin letters in the keyword are uppercased too, not only
                        // the escape digits.
                        url = string.Format("http://jingyan.baidu.com/search?word={0}", qthkmethodex.UrlEncode(qthkmethodex.gb2312_utf8(word), Encoding.UTF8).ToUpper());
                        GetJingyanList(url);
                        break;
                    case 3: //知道
                        url = string.Format("http://zhidao.baidu.com/search?lm=0&rn=10&pn=0&fr=search&ie=utf8&word={0}", qthkmethodex.UrlEncode(qthkmethodex.gb2312_utf8(word), Encoding.UTF8).ToUpper());
                        GetZhidaoList(url);
                        break;
                    case 4: //视频
                        url = string.Format("http://v.baidu.com/v?fid=1640&word={0}&rn=40&ct=905969664&ie=utf-8&du=0&pd=0&sc=0&pn=0&order=0&db=0", qthkmethodex.UrlEncode(qthkmethodex.gb2312_utf8(word), Encoding.UTF8).ToUpper());
                        GetVideoList(url);
                        break;
                }
                // The word saved to history includes any site: suffix added above; the combo box
                // refresh is invoked on the UI thread because this delegate runs on a thread-pool
                // thread.
                suggestion.Add(word);
                key.Invoke(new Action(() =>
                {
                    key.Items.Clear();
                    key.Items.AddRange(suggestion.SuggestionList.ToArray());
                }));
            }).BeginInvoke(comboBox1, comboBox2, listView1, null, null);
        }

        /// <summary>
        /// 根据链接的不同,调度解析
        /// </summary>
        /// <param name="url">网址</param>
        public void Dispatch(string url)
        {
            // Paging links carry pn=, which sends them back to the matching list parser; baike,
            // jingyan and zhidao links without pn= are article pages read into a content window;
            // anything else, including web results, opens in the browser.
            if(string.IsNullOrEmpty(url))
            {
                return;
            }
            else if (url.Contains("www.baidu.com") && url.Contains("pn="))
            { //web
                GetWebList(url);
            }
            else if (url.Contains("baike.baidu.com"))
            { //百科
                if (url.Contains("pn="))
                {
                    GetBaikeList(url);
                }
                else
                {
                    GetBaikeContent(url);
                }
            }
            else if (url.Contains("jingyan.baidu.com"))
            { //经验
                if (url.Contains("pn="))
                {
                    GetJingyanList(url);
                }
                else
                {
                    GetJingyanContent(url);
                }
            }
            else if (url.Contains("zhidao.baidu.com"))
            { //知道
                if (url.Contains("pn="))
                {
                    GetZhidaoList(url);
                }
                else
                {
                    GetZhidaoContent(url);
                }
            }
            else if (url.Contains("v.baidu.com") && url.Contains("pn="))
            { //视频
                GetVideoList(url);
            }
            else
            {
                OpenURL(url);
            }
        }

        private void OpenURL(string url)
        {
            Process.Start("iexplore.exe", url);
        }

        #region 相关页面渲染方法
        /// <summary>
        /// 渲染列表数据
        /// </summary>
        public void RenderListView(ListView lv, ListViewItem[] items)
        {
            // Posted with BeginInvoke so parsers on any thread can call it; the list is changed on
            // the UI thread after the call has returned.
            lv.BeginInvoke(new Action(delegate()
            {
                lv.Columns.Clear();
                lv.Columns.Add("标题", 60, HorizontalAlignment.Left);
                lv.Columns.Add("摘要", 600, HorizontalAlignment.Left);
                // The items being replaced are copied into an array before the list is cleared, so
                // Back can restore that page.
                if (lv.Items.Count > 0)
                {
                    ListViewItem[] shown = new ListViewItem[lv.Items.Count];
                    lv.Items.CopyTo(shown, 0);
                    previousPages.Push(shown);
                }
                lv.Items.Clear();
                lv.Items.AddRange(items);
                // Selecting and focusing the first item puts the keyboard on the new results at
                // once, and the sound plays only when something was found.
                if (lv.Items.Count > 0)
                {
                    lv.Select();
                    lv.Items[0].Selected = true;
                    lv.Items[0].Focused = true;
                    Sounds.success();
                }
            }));
        }
        
        public void ListViewBack()
        {
            if (previousPages.Count > 0)
            {
                // Clearing before rendering leaves nothing for RenderListView to push, so the page
                // being left is not put back onto the stack.
                listView1.Items.Clear();
                RenderListView(listView1, previousPages.Pop());
            }
        }
    
        /// <summary>
        /// 显示内容窗口
        /// </summary>
        /// <param name="mw">主窗口</param>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        private void ShowContentWindow(MainForm mw, string title, string content)
        {
            // The window is created through BeginInvoke on mw's UI thread, since the content
            // parsers run on a thread-pool thread that has no message loop.
            mw.BeginInvoke(new Action(delegate()
            {
                ContentWindow cw = new ContentWindow(title, content);
                cw.Show();
            }));
        }

        #endregion

        #region 相关解析方法
        /// <summary>
        /// 百度-网页
        /// </summary>
        public void GetWebList(string url)
        {
            CQ doc = CQ.CreateDocument(Request.get(url));
            // Takes every element under #content_left whose class contains "result"; entries
            // without a .t title element are skipped.
            CQ results = doc.Find("#content_left [class*='result']");
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (IDomObject result in results)
            {
                CQ titles = result.Cq().Find(".t");
                CQ abstracts = result.Cq().Find(".c-abstract");
                if (titles[0] != null)
                {
                    CQ links = titles[0].Cq().Find("a");
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = links[0].InnerText;
                    lvi.Tag = links[0].GetAttribute("href");
                    // The summary goes in the second column; a missing summary becomes an empty
                    // string so every row has two columns.
                    lvi.SubItems.Add(abstracts[0] == null ? "" : abstracts[0].InnerText);
                    items.Add(lvi);
                }
            }
            //翻页
            foreach (IDomObject pager in doc.Find("#page a"))
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = pager.InnerText;
                // Pager hrefs are site-relative and carry pn=, so after prefixing the host they
                // route back to GetWebList through Dispatch.
                lvi.Tag = string.Format("http://www.baidu.com{0}", pager.GetAttribute("href"));
                items.Add(lvi);
            }
            RenderListView(listView1, items.ToArray());
        }
        /// <summary>
        /// 百度-百科列表
        /// </summary>
        public void GetBaikeList(string url)
        {
            string html = Request.get(url);
            CQ doc = CQ.CreateDocument(html);
            CQ results = doc.Find(".search-list dd");
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (IDomObject result in results)
            {
                CQ links = result.Cq().Find("a");
                CQ abstracts = result.Cq().Find("p");
                if (links[0] != null)
                {
                    ListViewItem lvi = new ListViewItem();
                    // Link text has the "_百度百科" suffix removed before it is shown.
                    lvi.Text = links[0].InnerText.Replace("_百度百科", "");
                    lvi.Tag = links[0].GetAttribute("href");
                    lvi.SubItems.Add(abstracts[0] == null ? "" : abstracts[0].InnerText);
                    items.Add(lvi);
                }
            }
            //翻页
            Regex paging = new Regex("\"total\":(?<total>[0-9]+),\"pn\":(?<pn>[0-9]+),\"rn\":(?<rn>[0-9]+),\"list\"");
            Match match = paging.Match(html);
            if (match.Success && match.Groups.Count > 0)
            {
                double total = double.Parse(match.Groups[1].Value);
                double pn = double.Parse(match.Groups[2].Value); //当前起始位置
                double rn = double.Parse(match.Groups[3].Value); //当前页数量
                // For example total 95, pn 40, rn 40: total exceeds rn, pn is at least rn so a
                // previous link with pn 0 is added, and 40 + 40 = 80 is under 95 so a next link
                // with pn 80 is added.
                if (total > rn)
                {
                    // The keyword for paging links is read back from the page's #query input, not
                    // from the keyword box.
                    string word = doc.Find("#query")[0].Value;
                    if (pn >= rn)
                    { //上一页
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = "上一页";
                        lvi.Tag = string.Format("http://baike.baidu.com/search?word={0}&pn={1}&rn={2}&enc=utf8", qthkmethodex.UrlEncode(word, Encoding.UTF8), pn - rn, rn);
                        items.Add(lvi);
                    }
                    if (pn + rn < total)
                    { //下一页
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = "下一页";
                        lvi.Tag = string.Format("http://baike.baidu.com/search?word={0}&pn={1}&rn={2}&enc=utf8", qthkmethodex.UrlEncode(word, Encoding.UTF8), pn + rn, rn);
                        items.Add(lvi);
                    }
                }
            }
            RenderListView(listView1, items.ToArray());
        }
        /// <summary>
        /// 百度-百科内容
        /// </summary>
        public void GetBaikeContent(string url)
        {
            CQ doc = CQ.CreateDocument(Request.get(url, "utf-8"));
            // Toolbars, catalogs, edit links and similar page furniture are removed before text is
            // collected, so their text does not end up in the content window.
            doc.Find("#starFlower, .lemma-catalog, .bind-card, .top-tool, #hotspotmining, #figurePraise, .lemmaWgt-declaration, a.lock-lemma, a.j-edit-link, .expand-all, .pageBar, .city-guide, .quickNavWrap").Remove();
            CQ title = doc.Find("title");
            // Each content parser falls back to "正文" as the window title when the page has no
            // title element.
            string text = title[0] == null ? "正文" : title[0].InnerText;
            CQ content = doc.Find("#posterCon, .main-content");
            StringBuilder sb = new StringBuilder();
            foreach (IDomObject domItem in content)
            {
                // Each matched block's text becomes one line, in document order.
                sb.AppendFormat("{0}\r\n", domItem.InnerText);
            }
            this.ShowContentWindow(this, text.Replace("_百度百科", ""), sb.ToString());
        }

        /// <summary>
        /// 百度-经验列表
        /// </summary>
        public void GetJingyanList(string url)
        {
            // The stored cookie is used as it stands and a new one is fetched only when it is
            // empty.
            if (string.IsNullOrEmpty(Cookies))
            {
                Cookies = Request.GetCookie("http://jingyan.baidu.com/");
            }
            CQ doc = CQ.CreateDocument(Request.get(url, "utf-8", Cookies));
            CQ results = doc.Find("#search-list dl");
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (IDomObject result in results)
            {
                CQ links = result.Cq().Find("a");
                CQ abstracts = result.Cq().Find(".abstract");
                if (links[0] != null)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = links[0].InnerText;
                    // Jingyan result links and pager links are site-relative, so the host is
                    // prefixed to both.
                    lvi.Tag = string.Format("http://jingyan.baidu.com{0}", links[0].GetAttribute("href"));
                    lvi.SubItems.Add(abstracts[0] == null ? "" : abstracts[0].InnerText);
                    items.Add(lvi);
                }
            }
            //翻页
            foreach (IDomObject pager in doc.Find("#pg a"))
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = pager.InnerText;
                lvi.Tag = string.Format("http://jingyan.baidu.com{0}", pager.GetAttribute("href"));
                items.Add(lvi);
            }
            RenderListView(listView1, items.ToArray());
        }

        /// <summary>
        /// 百度-经验内容
        /// </summary>
        public void GetJingyanContent(string url)
        {
            if (string.IsNullOrEmpty(Cookies))
            {
                Cookies = Request.GetCookie("http://jingyan.baidu.com/");
            }
            CQ doc = CQ.CreateDocument(Request.get(url, "utf-8", Cookies));
            doc.Find("a.exp-image-wraper").Remove();
            CQ title = doc.Find(".exp-title h1");
            string text = title[0] == null ? "正文" : title[0].InnerText;
            CQ content = doc.Find(".exp-content-block");
            StringBuilder sb = new StringBuilder();
            foreach (IDomObject domItem in content)
            {
                sb.AppendFormat("{0}\r\n", domItem.InnerText);
            }
            this.ShowContentWindow(this, text, sb.ToString());
        }

        /// <summary>
        /// 百度-知道列表
        /// </summary>
        public void GetZhidaoList(string url)
        {
            // Zhidao pages are decoded as GBK here and in GetZhidaoContent, unlike the UTF-8 baike
            // and jingyan requests.
            CQ doc = CQ.CreateDocument(Request.get(url, "gbk"));
            CQ results = doc.Find("#wgt-list dl");
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (IDomObject result in results)
            {
                CQ links = result.Cq().Find("a");
                CQ abstracts = result.Cq().Find("dd");
                if (links[0] != null)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = links[0].InnerText;
                    lvi.Tag = links[0].GetAttribute("href");
                    lvi.SubItems.Add(abstracts[0] == null ? "" : abstracts[0].InnerText);
                    items.Add(lvi);
                }
            }
            //翻页
            foreach (IDomObject pager in doc.Find(".pager a"))
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = pager.InnerText;
                lvi.Tag = string.Format("http://zhidao.baidu.com{0}", pager.GetAttribute("href"));
                items.Add(lvi);
            }
            RenderListView(listView1, items.ToArray());
        }

        /// <summary>
        /// 百度-知道内容
        /// </summary>
        public void GetZhidaoContent(string url)
        {
            CQ doc = CQ.CreateDocument(Request.get(url, "gbk"));
            doc.Find("span.comment, .f-pipe, .answer-share-widget").Remove();
            CQ title = doc.Find(".ask-title");
            string text = title[0] == null ? "正文" : title[0].InnerText;
            // The question title matches both selectors, so it appears in the window title and
            // again as the first line of the content.
            CQ content = doc.Find(".ask-title, .reply-time, .quality-content, .answer");
            StringBuilder sb = new StringBuilder();
            foreach (IDomObject domItem in content)
            {
                sb.AppendFormat("{0}\r\n", domItem.InnerText);
            }
            this.ShowContentWindow(this, text, sb.ToString());
        }

        /// <summary>
        /// 百度-视频列表
        /// </summary>
        public void GetVideoList(string url)
        {
            string src = Request.get(url, "gbk");
            // Drops the first 14 characters and the last one of the response, leaving the text
            // that is parsed as JSON.
            string json = src.Substring(14, src.Length - 15);
            try
            {
                videojson vdoc = CsQuery.Utility.JSON.ParseJSON<videojson>(json);

                List<ListViewItem> items = new List<ListViewItem>();

                foreach (Datum datum in vdoc.data)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = datum.ti;
                    // Absolute video URLs are kept as they are, and relative ones get the
                    // v.baidu.com host prefixed.
                    lvi.Tag = string.Format(datum.url.Contains("http") ? "{0}" : "http://v.baidu.com{0}", datum.url);
                    lvi.SubItems.Add(string.Format("{0}, 来源：{1}, 长度：{2}",
                        datum.@abstract.Replace("<font color=#c60a00>", "").Replace("</font>", ""),
                        datum.srcShortUrlExt,
                        datum.duration_hour));
                    items.Add(lvi);
                }
                double pn = double.Parse(vdoc.pn);
                // The page size is fixed at 40, matching the rn=40 in the search and paging URLs;
                // for example pn 0 with dispNum 100 gives no previous link and a next link with pn
                // 40.
                double rn = 40;
                double total = double.Parse(vdoc.dispNum);
                if (pn >= rn)
                { //上一页
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = "上一页";
                    lvi.Tag = string.Format("http://v.baidu.com/v?fid=1640&word={0}&rn=40&ct=905969664&ie=utf-8&du=0&pd=0&sc=0&pn={1}&order=0&db=0",
                        vdoc.queryEnc,
                        pn - rn);
                    items.Add(lvi);
                }
                if (pn + rn < total)
                { //下一页
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = "下一页";
                    lvi.Tag = string.Format("http://v.baidu.com/v?fid=1640&word={0}&rn=40&ct=905969664&ie=utf-8&du=0&pd=0&sc=0&pn={1}&order=0&db=0",
                        vdoc.queryEnc,
                        pn + rn);
                    items.Add(lvi);
                }

                RenderListView(listView1, items.ToArray());
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}

/*
 * Loads WebBrowserURL once the form is shown, then acts on each fully loaded page. With no
 * WebBrowserType it only displays the page; otherwise it clicks the first link whose text fits the
 * type. The _clicked flag carries state across page loads, so a click that ends the action is
 * followed by one more load that plays the success sound and closes the form.
 */
using System;
using System.Windows.Forms;

namespace weibo
{
    /// <summary>
    /// Shows a page of the mobile site. With WebBrowserType "CreateFriend" it clicks the page's
    /// 加关注 link, with "DestroyFriend" 取消关注 and then 确定, and closes once that is done.
    /// </summary>
    public class WebBrowserDialog : Form
    {
        private WebBrowser webBrowser;
        /// <summary>
        /// Set once a link that ends the action has been clicked; the next completed load then
        /// closes the form.
        /// </summary>
        private bool _clicked;

        public string WebBrowserURL { get; set; }
        public string WebBrowserType { get; set; }

        public WebBrowserDialog()
        {
            this.webBrowser = new WebBrowser() { Dock = DockStyle.Fill };
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.Controls.Add(this.webBrowser);
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.Shown += new EventHandler(this.WebBrowserDialog_Shown);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>The address may come with spaces around it.</summary>
        private void WebBrowserDialog_Shown(object sender, EventArgs e)
        {
            // WebBrowserURL must be set before the form is shown, since a null or relative address
            // throws here.
            webBrowser.Navigate(new Uri(WebBrowserURL.Trim(), UriKind.Absolute));
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser.ReadyState != WebBrowserReadyState.Complete || WebBrowserType == null) return;
            if (_clicked)
            {
                Sounds.success();
                Close();
                return;
            }
            foreach (HtmlElement link in webBrowser.Document.GetElementsByTagName("a"))
            {
                string text = link.InnerText;
                if (WebBrowserType == "CreateFriend" ? text == "加关注" : text == "取消关注" || text == "确定")
                {
                    // For DestroyFriend, clicking 取消关注 leaves this false, clicking 确定 on the
                    // confirm page sets it, and the load after that closes the form.
                    _clicked = text != "取消关注";
                    link.InvokeMember("click");
                    return;
                }
            }
        }
    }
}

/*
 * Drives a hidden web browser on the Weibo mobile site to send private messages typed into this
 * form. When the form is shown, MessageType decides whether the browser loads the compose page or
 * the chat page at MessageURL, and which completion handler is attached. Send copies the text into
 * the page's fields and submits them, then sets HasSended so that the next finished load closes
 * the form. On the chat page, finished loads also rebuild the read-only history box from the page
 * text.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace weibo
{
    public partial class SendMessageDialog : Form
    {
        private string _messageType;
        private string _messageUrl;

        public string MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        public string MessageURL
        {
            get { return _messageUrl; }
            set { _messageUrl = value; }
        }

        /// <summary>
        /// Puts text at the caret by rebuilding Text, saving the caret first because replacing Text
        /// moves it; e.g. "abcd" with the caret at 2 and text "#x#" gives "ab#x#cd" with the caret
        /// at 5.
        /// </summary>
        private void Insert(string text)
        {
            int start = contentRichTextBox.SelectionStart;
            contentRichTextBox.Text = contentRichTextBox.Text.Insert(start, text);
            contentRichTextBox.SelectionStart = start + text.Length;
            contentRichTextBox.Focus();
        }

        /// <summary>
        /// Set once a send has been submitted; both completion handlers then close the form on the
        /// next finished load.
        /// </summary>
        public bool HasSended = false;

        public SendMessageDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escape closes the form from whichever control has focus; returning true marks the key as
        /// handled.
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

        private void SendMessageDialog_Shown(object sender, System.EventArgs e)
        {
            InitializeBridgeWebBrowser();
        }

        public void InitializeBridgeWebBrowser()
        {
            // A null or "new" type loads the compose page; any other type needs MessageURL, and if
            // that is null nothing is loaded and no handler is attached.
            if (MessageType == null || MessageType == "new")
            {
                this.bridgeWebBrowser.Url = new System.Uri("http://weibo.cn/msg/chat/send?rl=1", System.UriKind.Absolute);
                bridgeWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(bridgeWebBrowser_DocumentCompleted);
                return;
            }
            if (MessageURL != null)
            {
                this.bridgeWebBrowser.Url = new System.Uri(MessageURL, System.UriKind.Absolute);
                bridgeWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(bridgeWebBrowser_ChatDocumentCompleted);
            }
        }

        private void sendButton_Click(object sender, System.EventArgs e)
        {
            HtmlElementCollection bridgeinputs = bridgeWebBrowser.Document.GetElementsByTagName("input");
            // Acts only once the page has input elements; in both modes the content goes into the
            // first textarea.
            if (bridgeinputs.Count > 0)
            {
                HtmlElement bridgesubmit = null;
                HtmlElement bridgetextarea = bridgeWebBrowser.Document.GetElementsByTagName("textarea")[0];
                bridgetextarea.SetAttribute("value", this.contentRichTextBox.Text);
                if (MessageType == null || MessageType == "new")
                {
                    // On the compose page the recipient goes into the third input, and the fifth
                    // input is clicked to submit.
                    HtmlElement bridgenickname = bridgeinputs[2];
                    bridgenickname.SetAttribute("value", this.nickTextBox.Text);
                    bridgesubmit = bridgeinputs[4];
                    bridgesubmit.InvokeMember("click");            
                }
                else
                {
                    bridgesubmit = bridgeWebBrowser.Document.GetElementById("reply");
                    bridgesubmit.InvokeMember("submit");
                }

                // Clearing the box and setting the flag here lets the page load caused by the
                // submit close the form.
                contentRichTextBox.Text = "";
                HasSended = true;
            }
        }

        private void bridgeWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire more than once per navigation, so only a fully complete
            // browser counts; the sound plays on each such load, including the first.
            if (bridgeWebBrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                Sounds.success();
                if(HasSended)
                    Close();
            }
        }

        private void bridgeWebBrowser_ChatDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (bridgeWebBrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                if (HasSended)
                {
                    Close();
                    return;
                }
                // Keeps each div whose markup contains the forward label, with that label stripped
                // from its text; a div that throws is skipped so the scan continues.
                HtmlElementCollection divs = bridgeWebBrowser.Document.Body.GetElementsByTagName("div");
                List<string> messages = new List<string>();
                foreach (HtmlElement div in divs)
                {
                    try
                    {
                        if (div.InnerHtml.Contains("转发"))
                        {
                            messages.Add(div.InnerText.Replace("转发", ""));
                        }
                    }
                    catch (System.Exception)
                    {
                        //不处理异常
                    }
                }
                // Messages are flipped from page order, then the history box is rebuilt with one
                // line per message.
                messages.Reverse();
                this.historyRichTextBox.Text = "";
                foreach (string item in messages)
                {
                    this.historyRichTextBox.AppendText(item + "\r\n");
                }
            }
        }

        private void toolStripButtonEmotions_Click(object sender, System.EventArgs e)
        {
            EmotionDialog ed = new EmotionDialog();
            // The emotion dialog writes straight into the box; topics and mentions come back
            // through Insert.
            ed.ComposeBox = contentRichTextBox;
            ed.Show();
        }

        private void toolStripButtonTopics_Click(object sender, System.EventArgs e)
        {
            TopicDialog td = new TopicDialog();
            td.GetTopic += new TextEventHandler(Insert);
            td.Show();
        }

        private void toolStripButtonAtUser_Click(object sender, System.EventArgs e)
        {
            AtUserDialog au = new AtUserDialog();
            au.GetAtUsers += new TextEventHandler(Insert);
            au.ComposeBox = contentRichTextBox;
            au.Show();
        }
    }
}

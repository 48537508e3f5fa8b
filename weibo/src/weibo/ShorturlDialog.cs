/*
 * Turns a long URL into a short one through the Weibo short_url/shorten API, using the shared
 * access token. The three buttons and the Enter key all run the same conversion. They differ only
 * in whether the result is just shown, copied to the clipboard or passed to GetShorturl
 * subscribers.
 */
using System.Windows.Forms;
using Newtonsoft.Json;

namespace weibo
{
    public partial class ShorturlDialog : Form
    {
        public event TextEventHandler GetShorturl;

        public ShorturlDialog()
        {
            InitializeComponent();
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

        private void ShorturlConvert()
        {
            // Blank input returns early and leaves any earlier result in the box; the URL is
            // escaped so its own ? and & stay inside url_long, e.g. a?b=1&c=2 becomes
            // a%3Fb%3D1%26c%3D2.
            if (url.Text.Trim() == "") return;
            string json = HttpHelper.get("https://api.weibo.com/2/short_url/shorten.json?access_token=" + config.access_token + "&url_long=" + System.Uri.EscapeDataString(url.Text));
            if (json == "") return;
            wbShortUrl shortresult = JsonConvert.DeserializeObject<wbShortUrl>(json);
            shortUrlTextBox.Text = shortresult.urls[0].url_short;
        }

        private void convertButton_Click(object sender, System.EventArgs e)
        {
            ShorturlConvert();
            shortUrlTextBox.Focus();
        }

        private void convertToClipboardButton_Click(object sender, System.EventArgs e)
        {
            ShorturlConvert();
            // Clipboard.SetText throws on an empty string, so an empty result is not copied.
            if (shortUrlTextBox.Text != "")
                Clipboard.SetText(shortUrlTextBox.Text);
        }

        private void convertTowbcontentButton_Click(object sender, System.EventArgs e)
        {
            ShorturlConvert();
            GetShorturl(shortUrlTextBox.Text);
        }

        private void url_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Enter reuses the convert handler, which ignores its arguments; suppressing the
                // key stops it from reaching the text box.
                convertButton_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }
    }
}

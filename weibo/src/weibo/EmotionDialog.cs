/*
 * Builds a form that loads the API's emotion list each time it is shown and lists each entry's
 * phrase, selecting the first so Enter works at once. Enter splices the selected phrase into
 * ComposeBox at its caret, moves the caret past it, closes, and refocuses the box. Escape only
 * closes. ComposeBox must be set before Enter is pressed. TextEventHandler is the callback type
 * the other helper dialogs raise with the text they produce.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace weibo
{
    /// <summary>Hands text (a topic, an emotion, a mention) to the box that asked for it.</summary>
    public delegate void TextEventHandler(string text);

    /// <summary>Lists the API's emotion phrases; Enter writes the chosen one into ComposeBox at the caret.</summary>
    public class EmotionDialog : Form
    {
        public RichTextBox ComposeBox;
        private ListBox emotionListBox;

        public EmotionDialog()
        {
            this.emotionListBox = new ListBox() { Dock = DockStyle.Fill, AccessibleName = "表情" };
            this.emotionListBox.KeyDown += new KeyEventHandler(this.emotionListBox_KeyDown);
            this.Controls.Add(this.emotionListBox);
            this.Text = "插入表情";
            this.Shown += new EventHandler(this.EmotionDialog_Shown);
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

        private void EmotionDialog_Shown(object sender, EventArgs e)
        {
            string json = HttpHelper.get("https://api.weibo.com/2/emotions.json?access_token=" + config.access_token);
            if (json == "") return;
            // Unlike the friends response, this one is a top-level JSON array with one object per
            // emotion.
            foreach (JToken emotion in JArray.Parse(json))
            {
                emotionListBox.Items.Add((string)emotion["phrase"]);
            }
            // Nothing is selected when the list came back empty, and Enter then does nothing.
            if (emotionListBox.Items.Count > 0) emotionListBox.SetSelected(0, true);
        }

        private void emotionListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || emotionListBox.SelectedItem == null) return;
            string phrase = (string)emotionListBox.SelectedItem;
            // The caret is saved first because replacing Text resets it. Example: caret 3 in
            // "abcdef" with phrase "[x]" gives "abc[x]def" and a caret of 6.
            int insertAt = ComposeBox.SelectionStart;
            ComposeBox.Text = ComposeBox.Text.Insert(insertAt, phrase);
            ComposeBox.SelectionStart = insertAt + phrase.Length;
            e.SuppressKeyPress = true;
            Close();
            ComposeBox.Focus();
        }
    }
}

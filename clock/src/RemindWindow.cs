using System;
using System.Drawing;
using System.Windows.Forms;
using Un4seen.Bass;

namespace clock
{
    /// <summary>
    /// A timed task's reminder popup: type 0 shows the message, 3 also plays the music until it
    /// closes ("默认" is the clock's own), 4 also speaks the message.
    /// </summary>
    public class RemindWindow : Form
    {
        private int _type;
        private string _message;
        private string _musicpath;
        private int _music;
        private Label messageLabel;
        private Button okButton;

        public RemindWindow(int type, string message, string musicpath)
        {
            _type = type;
            _message = message;
            _musicpath = musicpath == "默认" ? FilePath._musicFilePath : musicpath;
            InitializeComponent();
            messageLabel.Text = message;
        }

        private void RemindWindow_Shown(object sender, EventArgs e)
        {
            this.Activate();
            if (_type == 3)
            {
                _music = Player.PlayFile(false, BASSFlag.BASS_SAMPLE_LOOP, _musicpath);
            }
            if (_type == 4)
            {
                MainWindow.Addinclass.SpeakInsert(_message, false);
            }
        }

        private void RemindWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_type == 3)
            {
                Player.Stop(_music);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.MaximumSize = new Size(300, 0);
            this.messageLabel.TabIndex = 0;
            this.okButton.Location = new Point(120, 80);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "确定(&O)";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(320, 115);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "提醒";
            this.TopMost = true;
            this.Shown += new EventHandler(this.RemindWindow_Shown);
            this.FormClosed += new FormClosedEventHandler(this.RemindWindow_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

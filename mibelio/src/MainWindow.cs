/*
 * Radio window over a Radio object: it lists categories and their channels, plays, stops, records
 * and chooses output device and source, and turns the radio's callbacks into status text. Whatever
 * channel array is shown is also stored as the radio's RadioStationList, so a selected index maps
 * straight to a station. _recording tracks whether a recording runs and sets the record button's
 * text. The radio's callbacks reach controls only through BeginInvoke.
 */
using System;
using System.Windows.Forms;

namespace mibelio
{
    /// <summary>
    /// The radio's window: categories and their channels, search, playing, volume, recording,
    /// output device and source, with a status line fed by the radio's events.
    /// </summary>
    public partial class MainWindow : Form
    {
        private Radio _radio;
        private bool _recording;

        public MainWindow()
        {
            InitializeComponent();
            _radio = new Radio(this);
            foreach (Categories c in _radio.Categories)
            {
                categoryListBox.Items.Add(c.Name);
            }
            // The radio's current device and SetOutputDevice both use the box's index, with the
            // default entry at 0.
            outputComboBox.Items.Add("默认");
            outputComboBox.Items.AddRange(_radio.GetOutputDevice());
            outputComboBox.SelectedIndex = _radio.Currentoutputdevice;
            // Subscribed after the starting index is set, so that assignment isn't delivered to
            // this subscription.
            outputComboBox.SelectedIndexChanged += outputComboBox_SelectedIndexChanged;
            sourceComboBox.SelectedIndex = _radio.Source;
            _radio.OnPlayStartedEvent += () => ShowStatus("正在播放：" + _radio.Currentradiostation.name + "\r\n" + _radio.Currentradiostation.description);
            _radio.OnPlayStopedEvent = () =>
            {
                // The stream the recorder was attached to is freed: the recording ends with it.
                if (_recording)
                {
                    recordButton_Click(this, EventArgs.Empty);
                }
                ShowStatus("已停止");
            };
            _radio.OnVolumeChangedEvent = (volume) => ShowStatus("音量：" + volume);
            _radio.OnRecordStartedEvent = () => ShowStatus("正在录音");
            _radio.OnRecordStopedEvent = () => ShowStatus("录音已停止");
            // Reconnecting is moved to the window's thread. Play with no argument is the same call
            // the play-last button makes.
            _radio.OnDisconnectedEvent = () => BeginInvoke(new Action(() =>
            {
                _radio.Stop();
                _radio.Play();
                // After Stop's own status, so that it shows until the station plays again.
                ShowStatus("连接已断开，正在重新连接");
            }));
        }

        // The radio's events come from other threads.
        private void ShowStatus(string text)
        {
            BeginInvoke(new Action(() => statusTextBox.Text = text));
        }

        private void ShowChannels(Channel[] channels)
        {
            // Keeping the radio's list equal to the box's items keeps every selected index valid
            // for RadioStationList.
            _radio.RadioStationList = channels;
            channelListBox.Items.Clear();
            foreach (Channel c in channels)
            {
                channelListBox.Items.Add(c.Name);
            }
            if (channelListBox.Items.Count > 0)
            {
                channelListBox.SelectedIndex = 0;
            }
        }

        private void categoryListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (categoryListBox.SelectedIndex >= 0)
            {
                ShowChannels(_radio.Categories[categoryListBox.SelectedIndex].Channels);
            }
        }

        private void channelListBox_DoubleClick(object sender, EventArgs e)
        {
            if (channelListBox.SelectedIndex < 0)
            {
                return;
            }
            _radio.Stop();
            // Stops first, then plays the station whose Id sits at the selected index.
            _radio.Play(_radio.RadioStationList[channelListBox.SelectedIndex].Id);
        }

        private void channelListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                channelListBox_DoubleClick(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Channel[] found = _radio.Search(searchTextBox.Text);
            if (found.Length == 0)
            {
                MessageBox.Show("没有找到电台。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ShowChannels(found);
            // No category stays chosen, so that choosing it again lists it again.
            categoryListBox.SelectedIndex = -1;
            channelListBox.Focus();
        }

        private void playLastButton_Click(object sender, EventArgs e)
        {
            _radio.Stop();
            _radio.Play();
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            _radio.Stop();
        }

        private void volumeTrackBar_ValueChanged(object sender, EventArgs e)
        {
            _radio.Volume = volumeTrackBar.Value;
        }

        private void recordFolderButton_Click(object sender, EventArgs e)
        {
            // Cancel or an empty path keeps the previous folder.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK && folderBrowserDialog.SelectedPath != "")
            {
                _radio.Recordingfilepath = folderBrowserDialog.SelectedPath;
            }
        }

        private void recordButton_Click(object sender, EventArgs e)
        {
            if (_recording)
            {
                _radio.StopRecord();
                _recording = false;
            }
            else if (_radio.Currentradiostation != null)
            {
                // With no folder chosen the file would go to the root of the drive: the folder is asked for first.
                if (_radio.Recordingfilepath == "")
                {
                    recordFolderButton_Click(sender, e);
                }
                // Counts as recording only if a folder exists after asking and StartRecord reports
                // success; otherwise the button keeps its start text.
                _recording = _radio.Recordingfilepath != "" && _radio.StartRecord();
            }
            recordButton.Text = _recording ? "停止录音(&R)" : "开始录音(&R)";
        }

        private void outputComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _radio.SetOutputDevice(outputComboBox.SelectedIndex);
        }

        private void sourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _radio.Source = sourceComboBox.SelectedIndex;
        }
    }
}

/*
 * Drives the radio window end to end: each test builds a fresh MainWindow, takes its controls and
 * its private radio object by field name, and checks browsing, search, playback, replay, volume,
 * recording, output device and reconnection. Results are read from the status text box, the
 * channel list, the radio's own properties and the number of requests the shared WebFixture has
 * counted for an address. Tests of the "web" collection share that one fixture and do not run in
 * parallel, so each request count is read as a change from a baseline taken at the start of the
 * test. Dispose stops the radio before closing the window, so no stream outlives its test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mibelio;
using Xunit;

namespace Tests
{
	[Collection("web")]
	public class MibelioTests : IDisposable
	{
		readonly WebFixture _web;
		/// <summary>
		/// xUnit creates a new instance of the class for every test, so every test gets its own
		/// window.
		/// </summary>
		readonly MainWindow _window = new MainWindow();
		/// <summary>
		/// The radio behind the window: tests call Play and Stop on it and read Volume, Source and
		/// the current station straight from it, without going through the controls.
		/// </summary>
		readonly object _radio;

		public MibelioTests(WebFixture web)
		{
			_web = web;
			Ui.Reset();
			_radio = Ui.Field<object>(_window, "_radio");
			_window.Show();
		}

		public void Dispose()
		{
			// Stopping first keeps a stream from this test from adding requests that would upset
			// another test's counts.
			Ui.Call(_radio, "Stop");
			_window.Close();
			// Lets queued window messages run, so the close has finished before the next test
			// builds a window.
			Application.DoEvents();
		}

		T Control<T>(string name) where T : Control
		{
			return Ui.Field<T>(_window, name);
		}

		/// <summary>
		/// The channel names in list order, for the chosen category or for the last search.
		/// </summary>
		string[] Channels { get { return Control<ListBox>("channelListBox").Items.Cast<string>().ToArray(); } }

		string Status { get { return Control<TextBox>("statusTextBox").Text; } }

		void PlayChannel(string name)
		{
			var list = Control<ListBox>("channelListBox");
			list.SelectedItem = name;
			// A channel starts the way a user starts it: select it in the list, then press Enter,
			// with the list itself as the sender.
			Ui.Call(_window, "channelListBox_KeyDown", list, new KeyEventArgs(Keys.Enter));
		}

		void WaitStatus(string text)
		{
			// The description includes the current status, so a failure shows what the box held
			// instead.
			Ui.Until(() => Status == text, "status " + text + " (now " + Status + ")");
		}

		[Fact]
		public void Browse_ChoosingACategoryListsItsChannels()
		{
			Assert.Equal(15, Control<ListBox>("categoryListBox").Items.Count);
			Control<ListBox>("categoryListBox").SelectedIndex = 3;
			Assert.Equal(new[] { "音乐之声", "经典音乐广播", "Easy FM" }, Channels);
			// The first entry of RadioStationList has Id 4518, which ties the channels shown to
			// the radio's station list.
			Assert.Equal(4518, Ui.Get(((Array)Ui.Get(_radio, "RadioStationList")).GetValue(0), "Id"));
		}

		[Fact]
		public void Search_FindsEveryChannelByNameInAnyCaseAndSaysWhenNothingIsFound()
		{
			var categories = Control<ListBox>("categoryListBox");
			categories.SelectedIndex = 3;
			// The search for "english" finds "English Radio", so matching ignores case; a search
			// replaces the list whatever category is selected.
			Control<TextBox>("searchTextBox").Text = "english";
			Control<Button>("searchButton").PerformClick();
			Assert.Equal(new[] { "English Radio" }, Channels);
			Control<TextBox>("searchTextBox").Text = "评书";
			Control<Button>("searchButton").PerformClick();
			Assert.Equal(new[] { "评书频道" }, Channels);
			// After the second search the radio's station list holds the result, Id 1020, and not
			// the category's channels.
			Assert.Equal(1020, Ui.Get(((Array)Ui.Get(_radio, "RadioStationList")).GetValue(0), "Id"));
			// The category searched from lists again when chosen again.
			categories.SelectedIndex = 3;
			Assert.Equal(new[] { "音乐之声", "经典音乐广播", "Easy FM" }, Channels);
			Control<TextBox>("searchTextBox").Text = "不存在";
			Control<Button>("searchButton").PerformClick();
			// A search with no hits shows a message box and leaves the previous list in place.
			Ui.Until(() => Ui.DialogsSeen().Contains("MessageBoxForm: 没有找到电台。"), "no hits");
			Assert.Equal(new[] { "音乐之声", "经典音乐广播", "Easy FM" }, Channels);
		}

		[Fact]
		public void Play_ShowsTheStationThenAnotherStopsAndReplaysTheLast()
		{
			Control<ListBox>("categoryListBox").SelectedIndex = 3;
			PlayChannel("音乐之声");
			WaitStatus("正在播放：音乐之声\r\n中央台频道：音乐之声");
			// A second channel is started without a stop, and after Stop, playLastButton plays
			// Easy FM again because it was the last station played.
			PlayChannel("Easy FM");
			WaitStatus("正在播放：Easy FM\r\n地方台频道：Easy FM");
			Control<Button>("stopButton").PerformClick();
			WaitStatus("已停止");
			Control<Button>("playLastButton").PerformClick();
			WaitStatus("正在播放：Easy FM\r\n地方台频道：Easy FM");
		}

		[Fact]
		public void Replay_WhilePlayingLeavesOneStreamThatStopStops()
		{
			// 评书频道's stand-in stream drops after 2 s: a stream left playing would reconnect.
			string live = "http://lhttp.qingting.fm/live/1020/64k.mp3";
			// Baseline for the live address. Play and the replay make exactly two requests. Three
			// seconds after Stop, past the stream's 2 s drop, the count must still be the same,
			// which shows that no stream was left to reconnect.
			int streamed = _web.Requests(live);
			Ui.Call(_radio, "Play", 1020);
			WaitStatus("正在播放：评书频道\r\n地方台频道：评书频道");
			Control<Button>("playLastButton").PerformClick();
			Ui.Until(() => _web.Requests(live) == streamed + 2, "replayed");
			WaitStatus("正在播放：评书频道\r\n地方台频道：评书频道");
			Control<Button>("stopButton").PerformClick();
			WaitStatus("已停止");
			Ui.Settle(3000);
			Assert.Equal("已停止", Status);
			Assert.Equal(streamed + 2, _web.Requests(live));
		}

		[Fact]
		public void Play_TheLatestCallWinsAndAnUnknownChannelFailsAfterThreeTries()
		{
			int streamed = _web.Requests("http://lhttp.qingting.fm/live/386/64k.mp3");
			Ui.Call(_radio, "Play", 386);
			// Two Play calls in a row: only 1291 plays, and the 500 ms settle followed by an
			// unchanged count shows that the stream for 386 was never requested.
			Ui.Call(_radio, "Play", 1291);
			WaitStatus("正在播放：经典音乐广播\r\n中央台频道：经典音乐广播");
			Ui.Settle(500);
			Assert.Equal(streamed, _web.Requests("http://lhttp.qingting.fm/live/386/64k.mp3"));
			Ui.Call(_radio, "Play", 99999);
			// For the unknown Id 99999 the channel lookup is tried three times and then given up.
			// The current station stays 1291, and no stream for 99999 is ever opened.
			Ui.Until(() => _web.Requests("http://i.qingting.fm/wapi/channels/99999") == 3, "three tries");
			Ui.Settle(500);
			Assert.Equal(1291, Ui.Get(Ui.Get(_radio, "Currentradiostation"), "Id"));
			Assert.Equal(0, _web.Requests("http://lhttp.qingting.fm/live/99999/64k.mp3"));
		}

		[Fact]
		public void Volume_FollowsTheSliderAndAnOutOfRangeValueResetsTo100Silently()
		{
			Control<TrackBar>("volumeTrackBar").Value = 40;
			Assert.Equal(40, Ui.Get(_radio, "Volume"));
			WaitStatus("音量：40");
			// Setting 150 on the radio resets Volume to 100, and the status still shows 40
			// afterwards, so the reset is silent.
			Ui.Set(_radio, "Volume", 150);
			Assert.Equal(100, Ui.Get(_radio, "Volume"));
			Ui.Settle(300);
			Assert.Equal("音量：40", Status);
		}

		[Fact]
		public void Record_AsksForAFolderFirstAndWritesTheStreamUntilStoppedOrTheStationChanges()
		{
			// A unique folder under the fixture's Home keeps recordings from earlier runs out of
			// the file match.
			string folder = Path.Combine(_web.Home, "records-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Control<ListBox>("categoryListBox").SelectedIndex = 0;
			PlayChannel("中国之声");
			WaitStatus("正在播放：中国之声\r\n中央台频道：中国之声");
			var record = Control<Button>("recordButton");
			// No folder yet: the folder dialog comes first, and one closed with OK but no folder chooses nothing.
			record.PerformClick();
			Assert.Equal(new[] { "DialogForm: Browse For Folder" }, Ui.DialogsSeen());
			Assert.Equal("开始录音(&R)", record.Text);
			Assert.Equal("", Ui.Get(_radio, "Recordingfilepath"));
			Ui.Field<FolderBrowserDialog>(_window, "folderBrowserDialog").SelectedPath = folder;
			record.PerformClick();
			Assert.Equal(folder, Ui.Get(_radio, "Recordingfilepath"));
			Assert.Equal("停止录音(&R)", record.Text);
			// Finds a station's recording by its name prefix. SingleOrDefault fails the test if
			// more than one file matches.
			Func<string, FileInfo> file = station => new DirectoryInfo(folder).GetFiles(station + "_*.mp3").SingleOrDefault();
			Ui.Until(() => file("中国之声") != null && file("中国之声").Length > 2000, "recording grows");
			// The file name is the station name, an underscore, then the date and time down to the
			// second, with the .mp3 extension.
			Assert.Matches(@"^中国之声_\d{4}年\d{1,2}月\d{1,2}日\d{1,2}点\d{1,2}分\d{1,2}秒\.mp3$", file("中国之声").Name);
			// Another station frees the recorded stream: the recording ends with it.
			PlayChannel("经济之声");
			Assert.Equal("开始录音(&R)", record.Text);
			// The first recording's length once it has ended. Both files must keep their lengths
			// through the 800 ms settle, which shows that neither is still being written.
			long length = file("中国之声").Length;
			WaitStatus("正在播放：经济之声\r\n中央台频道：经济之声");
			record.PerformClick();
			Assert.Equal("停止录音(&R)", record.Text);
			Ui.Until(() => file("经济之声") != null && file("经济之声").Length > 2000, "second recording grows");
			record.PerformClick();
			Assert.Equal("开始录音(&R)", record.Text);
			long second = file("经济之声").Length;
			Ui.Settle(800);
			Assert.Equal(length, file("中国之声").Length);
			Assert.Equal(second, file("经济之声").Length);
			Assert.Equal(2, Ui.DialogsSeen().Length);
		}

		[Fact]
		public void OutputDeviceAndSource_ListsMapToDeviceNumbersAndSources()
		{
			var output = Control<ComboBox>("outputComboBox");
			// The output list starts with the default entry, and the device at index 1 is selected
			// at start.
			Assert.Equal(new[] { "默认", "Stand-in output" }, output.Items.Cast<string>());
			Assert.Equal(1, output.SelectedIndex);
			output.SelectedIndex = 0;
			// Choosing the default entry gives output device number 1, and SetOutputDevice(1)
			// reports success.
			Assert.Equal(1, Ui.Get(_radio, "Currentoutputdevice"));
			Assert.True((bool)Ui.Call(_radio, "SetOutputDevice", 1));
			Control<ComboBox>("sourceComboBox").SelectedIndex = 2;
			Assert.Equal(2, Ui.Get(_radio, "Source"));
			Ui.Set(_radio, "Source", 5);
			// Source follows the source list's index, and the out-of-range value 5 falls back to
			// 0.
			Assert.Equal(0, Ui.Get(_radio, "Source"));
		}

		[Fact]
		public void Disconnect_ADroppedStreamIsPlayedAgain()
		{
			var shown = new List<string>();
			// Every status the box shows is recorded, since the reconnect notice can appear and be
			// replaced between two checks.
			Control<TextBox>("statusTextBox").TextChanged += (sender, e) => shown.Add(Status);
			int streamed = _web.Requests("http://lhttp.qingting.fm/live/1020/64k.mp3");
			Ui.Call(_radio, "Play", 1020);
			WaitStatus("正在播放：评书频道\r\n地方台频道：评书频道");
			// The stream drops after 2 s, so a second request for the same address shows that the
			// radio reconnected without being asked.
			Ui.Until(() => _web.Requests("http://lhttp.qingting.fm/live/1020/64k.mp3") == streamed + 2, "reconnected");
			WaitStatus("正在播放：评书频道\r\n地方台频道：评书频道");
			// The notice stays until the station plays again.
			int notice = shown.IndexOf("连接已断开，正在重新连接");
			// The three statuses around the notice, in order: stopped, the notice, then playing
			// again.
			Assert.Equal(new[] { "已停止", "连接已断开，正在重新连接", "正在播放：评书频道\r\n地方台频道：评书频道" }, shown.Skip(notice - 1).Take(3));
		}
	}
}

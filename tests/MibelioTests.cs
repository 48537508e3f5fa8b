using System;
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
		readonly MainWindow _window = new MainWindow();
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
			Ui.Call(_radio, "Stop");
			_window.Close();
			Application.DoEvents();
		}

		T Control<T>(string name) where T : Control
		{
			return Ui.Field<T>(_window, name);
		}

		string[] Channels { get { return Control<ListBox>("channelListBox").Items.Cast<string>().ToArray(); } }

		string Status { get { return Control<TextBox>("statusTextBox").Text; } }

		void PlayChannel(string name)
		{
			var list = Control<ListBox>("channelListBox");
			list.SelectedItem = name;
			Ui.Call(_window, "channelListBox_KeyDown", list, new KeyEventArgs(Keys.Enter));
		}

		void WaitStatus(string text)
		{
			Ui.Until(() => Status == text, "status " + text + " (now " + Status + ")");
		}

		[Fact]
		public void Browse_ChoosingACategoryListsItsChannels()
		{
			Assert.Equal(15, Control<ListBox>("categoryListBox").Items.Count);
			Control<ListBox>("categoryListBox").SelectedIndex = 1;
			Assert.Equal(new[] { "音乐之声", "经典音乐广播", "Easy FM" }, Channels);
			Assert.Equal(4518, Ui.Get(((Array)Ui.Get(_radio, "RadioStationList")).GetValue(0), "Id"));
		}

		[Fact]
		public void Search_FindsByNameInAnyCaseButNotInTheLast13CategoriesAndSaysWhenNothingIsFound()
		{
			Control<TextBox>("searchTextBox").Text = "easy";
			Control<Button>("searchButton").PerformClick();
			Assert.Equal(new[] { "Easy FM" }, Channels);
			Control<TextBox>("searchTextBox").Text = "评书";
			Control<Button>("searchButton").PerformClick();
			Ui.Until(() => Ui.DialogsSeen().Contains("MessageBoxForm: 没有找到电台。"), "no hits");
			Assert.Equal(new[] { "Easy FM" }, Channels);
		}

		[Fact]
		public void Play_ShowsTheStationThenAnotherStopsAndReplaysTheLast()
		{
			Control<ListBox>("categoryListBox").SelectedIndex = 1;
			PlayChannel("音乐之声");
			WaitStatus("正在播放：音乐之声\r\n音乐频道：音乐之声");
			PlayChannel("Easy FM");
			WaitStatus("正在播放：Easy FM\r\n音乐频道：Easy FM");
			Control<Button>("stopButton").PerformClick();
			WaitStatus("已停止");
			Control<Button>("playLastButton").PerformClick();
			WaitStatus("正在播放：Easy FM\r\n音乐频道：Easy FM");
		}

		[Fact]
		public void Play_TheLatestCallWinsAndAnUnknownChannelFailsAfterThreeTries()
		{
			int streamed = _web.Requests("http://lhttp.qingting.fm/live/386/64k.mp3");
			Ui.Call(_radio, "Play", 386);
			Ui.Call(_radio, "Play", 1291);
			WaitStatus("正在播放：经典音乐广播\r\n音乐频道：经典音乐广播");
			Ui.Settle(500);
			Assert.Equal(streamed, _web.Requests("http://lhttp.qingting.fm/live/386/64k.mp3"));
			Ui.Call(_radio, "Play", 99999);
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
			Ui.Set(_radio, "Volume", 150);
			Assert.Equal(100, Ui.Get(_radio, "Volume"));
			Ui.Settle(300);
			Assert.Equal("音量：40", Status);
		}

		[Fact]
		public void Record_WritesTheStreamIntoAFileNamedAfterTheStationUntilStopped()
		{
			string folder = Path.Combine(_web.Home, "records-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Ui.Field<FolderBrowserDialog>(_window, "folderBrowserDialog").SelectedPath = folder;
			Control<Button>("recordFolderButton").PerformClick();
			Assert.Equal(folder, Ui.Get(_radio, "Recordingfilepath"));
			Control<ListBox>("categoryListBox").SelectedIndex = 0;
			PlayChannel("中国之声");
			WaitStatus("正在播放：中国之声\r\n新闻资讯频道：中国之声");
			var record = Control<Button>("recordButton");
			record.PerformClick();
			Assert.Equal("停止录音(&R)", record.Text);
			Func<FileInfo> file = () => new DirectoryInfo(folder).GetFiles("中国之声_*.mp3").SingleOrDefault();
			Ui.Until(() => file() != null && file().Length > 2000, "recording grows");
			record.PerformClick();
			Assert.Equal("开始录音(&R)", record.Text);
			long length = file().Length;
			Ui.Settle(800);
			Assert.Equal(length, file().Length);
			Assert.Matches(@"^中国之声_\d{4}年\d{1,2}月\d{1,2}日\d{1,2}点\d{1,2}分\d{1,2}秒\.mp3$", file().Name);
		}

		[Fact]
		public void OutputDeviceAndSource_ListsMapToDeviceNumbersAndSources()
		{
			var output = Control<ComboBox>("outputComboBox");
			Assert.Equal(new[] { "默认", "Stand-in output" }, output.Items.Cast<string>());
			Assert.Equal(1, output.SelectedIndex);
			output.SelectedIndex = 0;
			Assert.Equal(1, Ui.Get(_radio, "Currentoutputdevice"));
			Assert.True((bool)Ui.Call(_radio, "SetOutputDevice", 1));
			Control<ComboBox>("sourceComboBox").SelectedIndex = 2;
			Assert.Equal(2, Ui.Get(_radio, "Source"));
			Ui.Set(_radio, "Source", 5);
			Assert.Equal(0, Ui.Get(_radio, "Source"));
		}

		[Fact]
		public void Disconnect_ADroppedStreamIsPlayedAgain()
		{
			Ui.Call(_radio, "Play", 1020);
			WaitStatus("正在播放：评书频道\r\n评书频道：评书频道");
			Ui.Until(() => _web.Requests("http://lhttp.qingting.fm/live/1020/64k.mp3") >= 2, "reconnected");
			WaitStatus("正在播放：评书频道\r\n评书频道：评书频道");
		}
	}
}

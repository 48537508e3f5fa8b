/*
 * Exercises the clock add-in end to end through its main window. Each test opens the window with
 * the host's CreateForm and drives it by calling private handlers and reading private fields
 * through the Ui reflection helpers. It then checks what was spoken (host log lines starting
 * "speak: ") and what was played (lines written to the console, captured by Output). The
 * constructor clears the settings ini, the task JSON and every voice package folder but label,
 * then redirects Console.Out; Dispose stops a running countdown, closes the window and restores
 * the console. Configuration, Countdown and TimingTask state is static and outlives the window, so
 * each test depends on this reset. Sharing the "web" xUnit collection keeps these tests from
 * running in parallel with the other web tests.
 */
extern alias clockpart;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using clockpart::clock;
using Un4seen.Bass;
using Xunit;
using ZDCloudAddInInterface;
using Ini = clockpart::ini.ini;

namespace Tests
{
	[Collection("web")]
	public class ClockTests : IDisposable
	{
		/// <summary>
		/// The add-in reads its settings from this file when the window opens, so tests write keys
		/// here before calling Open.
		/// </summary>
		static readonly string IniPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\my_bradelin\\zdcloud\\zdcloud.ini";
		readonly WebFixture _web;
		readonly AddInClass _host = new AddInClass();
		/// <summary>
		/// Kept so Dispose can put the real console back after Output has captured a test's lines.
		/// </summary>
		readonly TextWriter _console = Console.Out;
		readonly Output _output = new Output();
		/// <summary>
		/// Set by Open; Dispose closes it only if a test has not already done so.
		/// </summary>
		MainWindow _window;

		/// <summary>What is printed (the Bass stand-in's "bass: playing …" lines).</summary>
		class Output : TextWriter
		{
			/// <summary>
			/// Guarded by a lock on itself, because the test reads these lines while the add-in may
			/// write from its own threads, such as the reminder popups.
			/// </summary>
			public readonly List<string> Lines = new List<string>();
			public override Encoding Encoding { get { return Encoding.UTF8; } }

			public override void WriteLine(string value)
			{
				lock (Lines) {
					Lines.Add(value);
				}
			}

			/// <summary>
			/// Matches by substring, so Played("label") is true for any played path that contains
			/// "label".
			/// </summary>
			public bool Played(string file)
			{
				lock (Lines) {
					return Lines.Any(l => l.StartsWith("bass: playing") && l.Contains(file));
				}
			}
		}

		public ClockTests(WebFixture web)
		{
			_web = web;
			Ui.Reset();
			// Delete does nothing if the file is absent, so a clean start needs no check.
			File.Delete(IniPath);
			File.Delete(FilePath._taskJsonFilePath);
			// The label folder is kept because tests copy label sounds into it and the menu opens
			// it. GetDirectories throws if the sound folder itself is absent.
			foreach (var package in Directory.GetDirectories(FilePath._talkingwatchsoundpath).Where(d => !d.EndsWith("label"))) {
				Directory.Delete(package, true);
			}
			// Redirected only after the cleanup, so Output holds only this test's playback lines.
			Console.SetOut(_output);
		}

		public void Dispose()
		{
			// Countdown is static and survives the window, so a running one is stopped here or it
			// would leak into the next test.
			if (Countdown.State) {
				Countdown.Stop();
			}
			if (_window != null && !_window.IsDisposed) {
				_window.Close();
			}
			// Lets the close messages run before the console is restored.
			Application.DoEvents();
			Console.SetOut(_console);
		}

		MainWindow Open(int startType = 0)
		{
			// Both start types used here, 0 and 2, must leave exactly one spoken line across two
			// opens, as the start test shows.
			_window = (MainWindow)AddInHost.Program.CreateForm(typeof(MainWindow).Assembly, _host, startType, "");
			_window.Show();
			// Open treats loading as finished once Configuration points its talking-watch timer at
			// this window's WatchTimer.
			Ui.Until(() => Configuration._autotalkingwatchtimer == Timer, "Shown");
			return _window;
		}

		System.Windows.Forms.Timer Timer { get { return Ui.Field<System.Windows.Forms.Timer>(_window, "WatchTimer"); } }

		/// <summary>
		/// Drops the 7-character "speak: " prefix. Locks the host log because speech can be logged
		/// from other threads.
		/// </summary>
		string[] Spoken { get { lock (_host.Log) { return _host.Log.Where(l => l.StartsWith("speak: ")).Select(l => l.Substring(7)).ToArray(); } } }

		void HotKey(int id)
		{
			// Sends the message straight to WndProc with the id as wParam. The tests show what
			// each id does: 1000001 says the time, 1000002 toggles the countdown, 1000003 reports
			// it, and 1000004 opens the menu.
			Ui.Call(_window, "WndProc", Message.Create(_window.Handle, 0x0312, (IntPtr)id, IntPtr.Zero));
		}

		ToolStripMenuItem Menu(string name)
		{
			return Ui.Field<ToolStripMenuItem>(_window, name);
		}

		string CountdownMenuText()
		{
			// Runs the Opening handler first, because that handler rewrites countdownSwitchMenu's
			// text from the countdown state.
			Ui.Call(_window, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
			return Menu("countdownSwitchMenu").Text;
		}

		/// <summary>
		/// Builds a reminder task whose message is its name. With notime only the short date is
		/// stored; otherwise the full date and time are stored in the current culture's format,
		/// which Convert.ToDateTime reads back.
		/// </summary>
		static TaskJson Task(string name, int repeat, DateTime time, int type = 0, bool notime = false)
		{
			return new TaskJson {
				name = name, type = type, typestr = "提醒", repeat = repeat, notime = notime,
				timestr = notime ? time.ToShortDateString() : time.ToString(),
				obj_remindsettings = new RemindJson { type = 1, message = name, musicpath = "默认" },
			};
		}

		static void WriteTasks(params TaskJson[] tasks)
		{
			// Encoding.Default matches how the tests read the file back.
			File.WriteAllText(FilePath._taskJsonFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(tasks), Encoding.Default);
		}

		static bool RunTask(TaskJson task)
		{
			// RunTask is private and static. It returns false for a task that is not yet due, as
			// when the time is a minute ahead.
			return (bool)typeof(TimingTask).GetMethod("RunTask", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { task });
		}

		static void SetCountdown(int hour, int minute, int second)
		{
			// Pairs each field name with its value, so _hour gets hour and so on. It rewrites a
			// running countdown's private time so it can be shortened to a few seconds.
			foreach (var field in new[] { "_hour", "_minute", "_second" }.Zip(new[] { hour, minute, second }, Tuple.Create)) {
				typeof(Countdown).GetField(field.Item1, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, field.Item2);
			}
		}

		/// <summary>Makes a voice package: a silent WAV for each word Speak uses, less the ones left out.</summary>
		static void VoicePackage(string name, params string[] leftOut)
		{
			var folder = Path.Combine(FilePath._talkingwatchsoundpath, name);
			Directory.CreateDirectory(folder);
			// Sixty numbers, 0 to 59, plus five words gives 65 files for a complete package;
			// leaving out "59" makes a package incomplete.
			var words = Enumerable.Range(0, 60).Select(n => n.ToString()).Concat(new[] { "点", "分", "整", "上午", "下午" });
			foreach (var word in words.Except(leftOut)) {
				// File.Copy throws if the file exists, so this relies on the constructor having
				// deleted earlier packages.
				File.Copy(FilePath._musicFilePath, Path.Combine(folder, word + ".wav"));
			}
		}

		[Fact]
		public void Start_SpeaksTheNameReadsTheSettingsAndMovesExpiredTasksOn()
		{
			// With auto announcement off, the timer stays disabled, which the test asserts.
			Ini.Write("clock", "autotalkingwatch", "False", IniPath);
			// Eight o'clock three days ago, so all three tasks have expired by the time the window
			// opens.
			var past = DateTime.Now.Date.AddDays(-3).AddHours(8);
			// Repeat 0 runs once, 1 daily and 4 yearly; the yearly one is date only.
			WriteTasks(Task("过期一次", 0, past), Task("每天", 1, past), Task("每年", 4, past, notime: true));
			Open();
			Assert.Equal(new[] { "之多云时钟" }, Spoken);
			Assert.False(Timer.Enabled);
			// The one-off task is dropped and the two repeating ones keep their order.
			Assert.Equal(new[] { "每天", "每年" }, TimingTask.items.Select(t => t.name));
			// The daily task moves to the next 08:00 that has not passed. At 09:30 that is
			// tomorrow's 08:00; at 07:00 it is today's.
			Assert.Equal(DateTime.Now < DateTime.Now.Date.AddHours(8) ? DateTime.Now.Date.AddHours(8) : DateTime.Now.Date.AddDays(1).AddHours(8),
				Convert.ToDateTime(TimingTask.items[0].timestr));
			// The date-only yearly task moves exactly one year on from its own date, not from
			// today.
			Assert.Equal(past.Date.AddYears(1).ToShortDateString(), TimingTask.items[1].timestr);
			Assert.DoesNotContain("过期一次", File.ReadAllText(FilePath._taskJsonFilePath, Encoding.Default));
			_window.Close();

			// Reopening with start type 2 leaves the spoken lines at one, so neither that start
			// nor closing the window spoke anything.
			Open(2);
			Assert.Equal(new[] { "之多云时钟" }, Spoken);
		}

		[Fact]
		public void Announcements_OnTheMinuteOutsideQuietHoursLabelsFirstThenTheIntervalRule()
		{
			// Auto announcement stays off so the real timer speaks nothing; the test calls the
			// tick handler itself.
			Ini.Write("clock", "autotalkingwatch", "False", IniPath);
			Open();
			// Waits up to 62 s for second 59, so the coming minute is known in advance and the
			// label file can be named for it.
			Ui.Until(() => DateTime.Now.Second == 59, "second 59", 62000);
			var now = DateTime.Now.AddSeconds(1);
			// The label file is named for the coming minute as HHmm; for example, 14:05 gives
			// 1405.wav.
			File.Copy(FilePath._musicFilePath, FilePath._talkingwatchsoundpath + "label\\" + now.ToString("HHmm") + ".wav", true);
			int h = now.Hour;
			Configuration._usetalkingwatchlabel = true;
			Configuration._notalkingwatchtime = true;
			// Waits for second 0 so the tick handler sees an on-the-minute time.
			Ui.Until(() => DateTime.Now.Second == 0, "second 0");

			// Quiet from the next hour to this one wraps past midnight and holds this hour.
			Configuration.Notalkingwatchstart = (h + 1) % 24;
			// With h = 14, quiet hours run from 15 to 14, which wraps and covers 14, so the tick
			// plays nothing.
			Configuration.Notalkingwatchend = h;
			Ui.Call(_window, "WatchTimer_Tick", null, EventArgs.Empty);
			Assert.False(_output.Played("label"));
			// Quiet hours from 15 to 16 leave hour 14 outside, so the label is played.
			Configuration.Notalkingwatchend = (h + 2) % 24;
			Ui.Call(_window, "WatchTimer_Tick", null, EventArgs.Empty);
			// Either path separator is accepted.
			Assert.True(_output.Played("label/" + now.ToString("HHmm") + ".wav") || _output.Played("label\\" + now.ToString("HHmm") + ".wav"));
			// The tick leaves the timer interval at 10000 ms.
			Assert.Equal(10000, Timer.Interval);

			Configuration._usetalkingwatchlabel = false;
			Configuration.Autotalkingwatchtype = 5;
			Ui.Call(_window, "WatchTimer_Tick", null, EventArgs.Empty);
			// With labels off and interval rule 5, only a minute divisible by 5 adds a spoken time
			// to the startup name, giving two lines.
			Assert.Equal(now.Minute % 5 == 0, Spoken.Length == 2);
			// The label folder survives the constructor's cleanup, so this test's file is removed
			// here.
			File.Delete(FilePath._talkingwatchsoundpath + "label\\" + now.ToString("HHmm") + ".wav");
		}

		[Fact]
		public void HotKeys_SayTheTimeTheCountdownAndOpenTheMenu()
		{
			// Twelve-hour mode is set before the window opens.
			Ini.Write("clock", "usetwentyfour", "False", IniPath);
			Open();
			HotKey(1000001);
			// Expects the morning or afternoon word, an hour from 1 to 12, then the minutes or "整"
			// for the top of the hour.
			Assert.Matches(@"^(上午|下午)([1-9]|1[0-2])点([1-5]?[0-9]分|整)$", Spoken.Last());
			// Set directly on Configuration without reopening, so the next announcement uses hours
			// 0 to 23.
			Configuration._usetwentyfour = true;
			HotKey(1000001);
			Assert.Matches(@"^([0-9]|1[0-9]|2[0-3])点([1-5]?[0-9]分|整)$", Spoken.Last());
			HotKey(1000003);
			Assert.Equal("倒计时未开启", Spoken.Last());
			HotKey(1000004);
			// Waits for the menu to show, then closes it so it does not outlive the test.
			Ui.Until(() => Ui.Field<ContextMenuStrip>(_window, "contextMenuStrip1").Visible, "menu");
			Ui.Field<ContextMenuStrip>(_window, "contextMenuStrip1").Close();
		}

		[Fact]
		public void VoicePackage_ACompleteOneIsPlayedAnIncompleteOneFallsBackToSpeech()
		{
			VoicePackage("b男声");
			// The "a" and "b" prefixes decide the sort order that CheckVoicePackage reports.
			VoicePackage("a缺字", "59");
			Open();
			string[] names, suffixes;
			bool[] integrity;
			TalkingWatch.CheckVoicePackage(out names, out suffixes, out integrity);
			Assert.Equal(new[] { "a缺字", "b男声" }, names);
			Assert.Equal(new[] { ".wav", ".wav" }, suffixes);
			// The package missing "59" is marked incomplete and the full one complete.
			Assert.Equal(new[] { false, true }, integrity);

			// Package 0 is incomplete: the host speaks.
			HotKey(1000001);
			// Two lines: the startup name plus the time spoken in place of the incomplete package.
			Assert.Equal(2, Spoken.Length);
			Assert.False(_output.Played("点"));

			Ini.Write("clock", "talkingwatchvoicepackage", "1", IniPath);
			// The new package choice takes effect only after Configuration re-reads the ini.
			Configuration.Read();
			HotKey(1000001);
			// The count stays at two because the complete package's files are played, not spoken.
			Assert.Equal(2, Spoken.Length);
			Assert.True(_output.Played("b男声/点.wav") || _output.Played("b男声\\点.wav"));

			// Stopping a play of joined files frees the sample made for it.
			var folder = Path.Combine(FilePath._talkingwatchsoundpath, "b男声");
			// Passing several files to PlayFile joins them into one sample; its handle is read
			// from the channel info.
			int channel = Player.PlayFile(false, Path.Combine(folder, "1.wav"), Path.Combine(folder, "点.wav"));
			int sample = Bass.BASS_ChannelGetInfo(channel).sample;
			Player.Stop(channel);
			// The assert takes a null info for the sample as a sign that Stop freed it.
			Assert.Null(Bass.BASS_ChannelGetInfo(sample));
			// One played alongside, as the talking watch plays, frees it when the next comes.
			channel = Player.PlayFile(true, Path.Combine(folder, "1.wav"), Path.Combine(folder, "点.wav"));
			sample = Bass.BASS_ChannelGetInfo(channel).sample;
			Player.PlayFile(true, Path.Combine(folder, "2.wav"), Path.Combine(folder, "点.wav"));
			// Playing the next joined pair in the same mode freed the earlier sample.
			Assert.Null(Bass.BASS_ChannelGetInfo(sample));
		}

		[Fact]
		public void Countdown_StartsTicksEndsAndRepeatsWhenSet()
		{
			// Remind type 1 makes the last seconds play tick sounds, not speech.
			Ini.Write("clock", "countdownremindtype", "1", IniPath);
			Open();
			// The menu offers to start the countdown before one is running.
			Assert.Equal("开启倒计时", CountdownMenuText());
			HotKey(1000002);
			Assert.True(Countdown.State);
			Assert.Equal("开启倒计时", Spoken.Last());
			Assert.True(_output.Played("countdown_start.wav"));
			Assert.Equal("关闭倒计时", CountdownMenuText());
			// Waits for the first remaining-time text so the report hotkey has something to say.
			Ui.Until(() => Countdown.Remaining.Length > 0, "the time left");
			HotKey(1000003);
			// With the ini cleared, the countdown runs for one hour and is reported as the hour
			// left.
			Assert.Equal("1小时剩余", Spoken.Last());

			// Cuts the running countdown to 6 s so the test reaches its end.
			SetCountdown(0, 0, 6);
			Ui.Until(() => !Countdown.State, "the end");
			Assert.True(_output.Played("countdown_tick.wav"));
			Assert.True(_output.Played("countdown_over.wav"));

			// Speech for the last seconds, and a new round at the end.
			Configuration.Countdownremindtype = 0;
			Configuration._countdownagain = true;
			Menu("countdownSwitchMenu").PerformClick();
			SetCountdown(0, 0, 6);
			Ui.Until(() => Spoken.Contains("5秒"), "5秒");
			// Three start sounds: the hotkey round, the menu round and the automatic repeat.
			Ui.Until(() => _output.Lines.Count(l => l.Contains("countdown_start.wav")) == 3, "the second round");
			Assert.True(Countdown.State);
			// A repeating countdown does not announce its end.
			Assert.DoesNotContain("倒计时结束", Spoken);
			HotKey(1000002);
			Assert.Equal("关闭倒计时", Spoken.Last());
			Assert.False(Countdown.State);
		}

		[Fact]
		public void Stopwatch_StartsStopsAndResets()
		{
			Open();
			Menu("stopwatchMenu").PerformClick();
			// OpenForm waits for the window the menu opened.
			var stopwatch = Ui.OpenForm<StopwatchWindow>();
			var elapsed = Ui.Field<TextBox>(stopwatch, "elapsedTextBox");
			Assert.Equal("00:00:00.0", elapsed.Text);
			Ui.Call(stopwatch, "startButton_Click", null, EventArgs.Empty);
			Ui.Until(() => elapsed.Text != "00:00:00.0", "time running");
			// The same start button stops the running stopwatch.
			Ui.Call(stopwatch, "startButton_Click", null, EventArgs.Empty);
			string stopped = elapsed.Text;
			// After 300 ms the stopped time has not moved.
			Ui.Settle(300);
			Assert.Equal(stopped, elapsed.Text);
			Ui.Call(stopwatch, "resetButton_Click", null, EventArgs.Empty);
			Assert.Equal("00:00:00.0", elapsed.Text);
			stopwatch.Close();
		}

		[Fact]
		public void AddTask_ChecksNameTextProgramAndDuplicatesThenSaves()
		{
			Open();
			Menu("addTaskMenu").PerformClick();
			var window = Ui.OpenForm<NewTaskWindow>();
			var name = Ui.Field<TextBox>(window, "nameTextBox");
			// The empty name gives the first error dialog and keeps the window open.
			Ui.Call(window, "okButton_Click", null, EventArgs.Empty);
			name.Text = "喝水";
			// With a name but no reminder text, the second error dialog is shown.
			Ui.Call(window, "okButton_Click", null, EventArgs.Empty);
			Ui.Field<CheckBox>(window, "noTimeCheckBox").Checked = true;
			Ui.Field<ComboBox>(window, "taskRepeatComboBox").SelectedIndex = 1;
			Ui.Field<TextBox>(window, "remindTextTextBox").Text = "该喝水了";
			Ui.Call(window, "okButton_Click", null, EventArgs.Empty);
			// A valid task closes the window and is saved.
			Assert.True(window.IsDisposed);
			var saved = Newtonsoft.Json.JsonConvert.DeserializeObject<TaskJson[]>(File.ReadAllText(FilePath._taskJsonFilePath, Encoding.Default)).Single();
			// Repeat 1 is stored as "每天". The date-only time is today's short date.
			Assert.Equal(new object[] { "喝水", 0, 1, "每天", true, DateTime.Now.ToShortDateString(), "该喝水了" },
				new object[] { saved.name, saved.type, saved.repeat, saved.repeatstr, saved.notime, saved.timestr, saved.obj_remindsettings.message });

			Menu("addTaskMenu").PerformClick();
			window = Ui.OpenForm<NewTaskWindow>();
			Ui.Field<TextBox>(window, "nameTextBox").Text = "喝水";
			// Type index 3 needs a program path, so the next OK gives the third dialog.
			Ui.Field<ComboBox>(window, "taskTypeComboBox").SelectedIndex = 3;
			Ui.Call(window, "okButton_Click", null, EventArgs.Empty);
			Ui.Field<TextBox>(window, "programPathTextBox").Text = "notepad.exe";
			// With a path set, the existing name gives the duplicate-name dialog.
			Ui.Call(window, "okButton_Click", null, EventArgs.Empty);
			// The rejected window is still open, so it is closed here.
			window.Close();
			// Dialogs are listed in the order they were shown.
			Assert.Equal(new[] { "任务名称不能为空。", "提醒内容不能为空。", "请填写或浏览要打开的程序。", "该名称已存在，请使用其他名称。" }.Select(t => "MessageBoxForm: " + t),
				Ui.DialogsSeen());
		}

		[Fact]
		public void NewTaskWindow_DateListsStartAtTodayOnlyInThisMonthAndYear()
		{
			// Built directly, without the host, to read its date lists.
			var window = new NewTaskWindow { Text = "新任务" };
			var now = DateTime.Now;
			var months = Ui.Field<ComboBox>(window, "monthComboBox");
			var days = Ui.Field<ComboBox>(window, "dayComboBox");
			// Months run from this month to 12; for example, month 5 gives 5 through 12, which is
			// 13 - 5 = 8 items.
			Assert.Equal(Enumerable.Range(now.Month, 13 - now.Month), months.Items.Cast<int>());
			// Days run from today to the end of the month; for example, the 28th of a 30-day month
			// gives 28, 29 and 30.
			Assert.Equal(Enumerable.Range(now.Day, DateTime.DaysInMonth(now.Year, now.Month) - now.Day + 1), days.Items.Cast<int>());
			// Hours earlier than now cannot be picked today; next year the minimum drops to 0.
			Assert.Equal(now.Hour, Ui.Field<NumericUpDown>(window, "hourNumericUpDown").Minimum);
			Ui.Field<NumericUpDown>(window, "yearNumericUpDown").Value = now.Year + 1;
			Assert.Equal(Enumerable.Range(1, 12), months.Items.Cast<int>());
			Assert.Equal(31, days.Items.Count);
			Assert.Equal(0, Ui.Field<NumericUpDown>(window, "hourNumericUpDown").Minimum);
			window.Dispose();
		}

		[Fact]
		public void DueTasks_RemindLaunchAndWarnBeforeShutdown()
		{
			Open();
			var task = Task("吃药", 0, DateTime.Now.AddMinutes(1));
			// A task due in a minute is not run.
			Assert.False(RunTask(task));
			task.timestr = DateTime.Now.ToString();
			Assert.True(RunTask(task));
			Assert.Equal("吃药", Spoken.Last());
			// Type 2 plays music in place of speech.
			task.obj_remindsettings.type = 2;
			// Music the user picked: the file picker offers .mp3 as well as .wav.
			task.obj_remindsettings.musicpath = Path.Combine(_web.Home, "提醒.mp3");
			// Writes a small file with an .mp3 name for the reminder to play.
			File.WriteAllBytes(task.obj_remindsettings.musicpath, new byte[] { 0x49, 0x44, 0x33, 3, 0, 0, 0, 0, 0, 0, 0xFF, 0xFB });
			task.notime = true;
			task.timestr = DateTime.Now.ToShortDateString();
			Assert.True(RunTask(task));
			Assert.True(_output.Played("提醒.mp3"));

			// The popups run on threads of their own until OK closes them, so the task thread goes on; the music plays until then.
			int music = 0;
			// Each of these reminder types opens a popup.
			foreach (int type in new[] { 0, 3, 4 }) {
				task.obj_remindsettings = new RemindJson { type = type, message = "开会" + type, musicpath = "默认" };
				// A background thread, so a RunTask stuck on its popup cannot keep the test
				// process alive.
				var run = new Thread(() => RunTask(task)) { IsBackground = true };
				run.Start();
				var popup = Ui.OpenForm<RemindWindow>();
				Ui.Until(() => popup.IsHandleCreated && popup.Visible, "popup shown");
				// RunTask returns within 5 s while the popup is still open.
				Assert.True(run.Join(5000));
				// The popup belongs to its own thread, so its label is read through Invoke.
				Assert.Equal("开会" + type, (string)popup.Invoke(new Func<string>(() => Ui.Field<Label>(popup, "messageLabel").Text)));
				// Keeps the music channel of the type 3 popup to check that it is freed later.
				music = type == 3 ? Ui.Field<int>(popup, "_music") : music;
				popup.Invoke(new Action(() => Ui.Call(popup, "okButton_Click", null, EventArgs.Empty)));
				Ui.Until(() => popup.IsDisposed, "popup closed");
			}
			Assert.True(_output.Played("remind.wav"));
			// Pressing OK on that popup freed its music channel.
			Assert.Null(Bass.BASS_ChannelGetInfo(music));
			// Type 4 also speaks its message.
			Assert.Equal("开会4", Spoken.Last());

			var program = new TaskJson { name = "启动", type = 3, timestr = DateTime.Now.ToString(), obj_openprogramsettings = new OpenProgram { path = Path.Combine(WebFixture.Root, "stubs", "bin", "iexplore.exe"), param = "任务参数" } };
			Assert.True(RunTask(program));
			// Waits until the launched program is seen with the task's parameter.
			Ui.Until(() => _web.StubsBinCalls().Any(l => l.Contains("任务参数")), "the program");
			program.obj_openprogramsettings.path = "/no/such/program";
			program.timestr = DateTime.Now.ToString();
			int spoken = Spoken.Length;
			RunTask(program);
			// A program path that does not exist adds exactly one spoken line.
			Assert.Equal(spoken + 1, Spoken.Length);

			// Shutdown: the warning now, the system call after 60 s unless it is undone from the menu.
			var shutdown = new TaskJson { name = "关机", type = 1, typestr = "关机", repeat = 0, timestr = DateTime.Now.ToString() };
			// The task is added to the list so the Completed handler can remove it by its index,
			// passed last.
			TimingTask.items.Add(shutdown);
			Assert.True(RunTask(shutdown));
			Ui.Call(_window, "TimingTask_Completed", shutdown, TimingTask.items.Count - 1);
			// The one-off shutdown task is gone from the list.
			Assert.Empty(TimingTask.items);
			var menu = Ui.Field<ContextMenuStrip>(_window, "contextMenuStrip1");
			// Running the shutdown task added this undo item to the menu.
			var undo = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "撤销本次关机任务(&Z)");
			undo.PerformClick();
			Assert.True(TimingTask.isCancelShutdown);
			Assert.Equal("已取消本次关机", Spoken.Last());
			// Undoing sets the cancel flag, speaks the notice and removes the item.
			Assert.DoesNotContain(undo, menu.Items.Cast<ToolStripItem>());
		}

		[Fact]
		public void ExpiredTasks_MoveOnByTheirRepeatOrGo()
		{
			// 08:30 on the last day of a 31-day month, so monthly moves land on a shorter month.
			var time = new DateTime(2026, 1, 31, 8, 30, 0);
			TimingTask.items.Clear();
			// Five tasks with repeat 0 to 4, plus a date-only monthly task.
			TimingTask.items.AddRange(Enumerable.Range(0, 5).Select(r => Task("t" + r, r, time)));
			TimingTask.items.Add(Task("d", 3, time, notime: true));
			// Goes from the last index down, so removing the one-off task does not shift indexes
			// still to be processed.
			for (int i = 5; i >= 0; i--) {
				TimingTask.ProcessingExpiredTasks(i);
			}
			// Repeat 0 is removed; 1 adds a day, 2 adds seven, and 3 goes to the 28th of the next
			// month because that month is shorter; 4 adds a year. The date-only monthly task moves
			// the same way but keeps the date only.
			Assert.Equal(new[] { time.AddDays(1).ToString(), time.AddDays(7).ToString(), new DateTime(2026, 2, 28, 8, 30, 0).ToString(), time.AddYears(1).ToString(), new DateTime(2026, 2, 28).ToShortDateString() },
				TimingTask.items.Select(t => t.timestr));
			// The task list is static, so it is emptied for the other tests.
			TimingTask.items.Clear();
		}

		[Fact]
		public void Settings_SavedReadBackAndTasksEditedAndDeleted()
		{
			WriteTasks(Task("早会", 1, DateTime.Now.AddDays(1)), Task("午饭", 1, DateTime.Now.AddDays(1)));
			// A package must exist so the voice package list has an entry at index 0.
			VoicePackage("男声");
			Open();
			Menu("openSettingsMenu").PerformClick();
			var settings = Ui.OpenForm<SettingsWindow>();
			// The Activated handler fills the task list from TimingTask.items.
			Ui.Call(settings, "SettingsWindow_Activated", null, EventArgs.Empty);
			var tasks = Ui.Field<ListView>(settings, "taskListView");
			Assert.Equal(new[] { "早会", "午饭" }, tasks.Items.Cast<ListViewItem>().Select(i => i.Text));

			tasks.Items[1].Selected = true;
			// Answers the modal edit window: renames the task and presses OK inside it.
			Ui.Answer = f => {
				Ui.Field<TextBox>(f, "nameTextBox").Text = "晚饭";
				Ui.Call(f, "okButton_Click", null, EventArgs.Empty);
				return DialogResult.OK;
			};
			Ui.Call(settings, "editTaskButton_Click", null, EventArgs.Empty);
			Assert.Equal(new[] { "早会", "晚饭" }, tasks.Items.Cast<ListViewItem>().Select(i => i.Text));
			tasks.Items[0].Selected = true;
			Ui.Call(settings, "deleteTaskButton_Click", null, EventArgs.Empty);
			Assert.Equal(new[] { "晚饭" }, tasks.Items.Cast<ListViewItem>().Select(i => i.Text));
			// Deleting rewrites the task file at once.
			Assert.Equal(new[] { "晚饭" }, Newtonsoft.Json.JsonConvert.DeserializeObject<TaskJson[]>(File.ReadAllText(FilePath._taskJsonFilePath, Encoding.Default)).Select(t => t.name));

			// Tasks whose time has passed while the clock ran (earlier today, earlier this year, a year ago) open with that time and keep it.
			var passed = new[] { Task("早饭", 1, DateTime.Today), Task("元旦", 0, new DateTime(DateTime.Today.Year, 1, 1, 8, 0, 0)), Task("年会", 4, DateTime.Today.AddYears(-1).AddHours(9)) };
			// Added straight to the list; the next Activated call shows them as rows 1 to 3 after
			// "晚饭".
			TimingTask.items.AddRange(passed);
			Ui.Call(settings, "SettingsWindow_Activated", null, EventArgs.Empty);
			var times = passed.Select(t => t.timestr).ToArray();
			Ui.Answer = f => {
				Ui.Call(f, "okButton_Click", null, EventArgs.Empty);
				return DialogResult.OK;
			};
			for (int i = 1; i <= 3; i++) {
				tasks.Items[i].Selected = true;
				Ui.Call(settings, "editTaskButton_Click", null, EventArgs.Empty);
			}
			// Opening and confirming each edit keeps the time already passed and does not move it
			// forward.
			Assert.Equal(times, TimingTask.items.Skip(1).Select(t => t.timestr));

			// Keys are private control fields. A bool sets Checked, an int sets SelectedIndex and
			// a decimal sets Value.
			var values = new Dictionary<string, object> {
				{ "autoTalkingWatchCheckBox", false }, { "twentyFourCheckBox", false }, { "quietCheckBox", true },
				{ "quietStartNumericUpDown", 22m }, { "quietEndNumericUpDown", 6m }, { "intervalComboBox", 3 },
				{ "labelCheckBox", true }, { "soundComboBox", 0 }, { "voicePackageComboBox", 0 },
				{ "countdownHourNumericUpDown", 0m }, { "countdownMinuteNumericUpDown", 25m },
				{ "countdownRemindNumericUpDown", 20m }, { "countdownRemindTypeComboBox", 2 }, { "countdownAgainCheckBox", true },
			};
			// Sets every control, or with check true asserts that each control already holds the
			// value.
			Action<Form, bool> apply = (form, check) => {
				foreach (var value in values) {
					var control = form.GetType().GetField(value.Key, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					var property = control is CheckBox ? "Checked" : control is ComboBox ? "SelectedIndex" : "Value";
					if (check) {
						Assert.Equal(value.Value, Ui.Get(control, property));
					} else {
						Ui.Set(control, property, value.Value);
					}
				}
			};
			apply(settings, false);
			Ui.Call(settings, "okButton_Click", null, EventArgs.Empty);
			Assert.True(settings.IsDisposed);
			Assert.Equal("25", Ini.Read("clock", "countdownminute", "", IniPath));
			// Turning auto announcement off in settings disables the running timer.
			Assert.False(Timer.Enabled);
			// Voice package index 0 is the only package, "男声".
			Assert.Equal("男声", Configuration.Voicename);

			// Re-reads the ini so a new settings window must show the same values, proving they
			// round-trip.
			Configuration.Read();
			var again = new SettingsWindow();
			apply(again, true);
			again.Dispose();
		}

		[Fact]
		public void Menu_CorrectsTimeOpensLabelFoldersShowsVersionAndExits()
		{
			Open();
			Menu("correctionTimeMenu").PerformClick();
			Assert.Contains("host: op_correct_time", _host.Log);
			Menu("addTalkingWatchLabel").PerformClick();
			Menu("addCountdownLabel").PerformClick();
			// Two explorer calls with "label": one for the talking-watch labels and one for the
			// countdown labels.
			Ui.Until(() => _web.StubsBinCalls().Count(l => l.StartsWith("explorer") && l.Contains("label")) == 2, "explorer");
			Menu("aboutMenu").PerformClick();
			Assert.Contains("MessageBoxForm: 之多云时钟\n版本：1.0.0.9", Ui.DialogsSeen());

			// Starts a countdown so the test can show that exit stops it.
			Menu("countdownSwitchMenu").PerformClick();
			Menu("exitMenu").PerformClick();
			Assert.Equal("时钟关闭", Spoken.Last());
			Assert.True(_window.IsDisposed);
			Assert.False(Countdown.State);
			// The task thread is private and static; exiting must let it end.
			var tasks = (Thread)typeof(TimingTask).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Ui.Until(() => !tasks.IsAlive, "the task thread to end");
		}

		[Fact]
		public void ReadSettings_OutOfRangeValuesAreReset()
		{
			// All but talkingwatchsound are out of range or invalid.
			foreach (var pair in new[] { "notalkingwatchstart=30", "notalkingwatchend=-1", "autotalkingwatchtype=9", "talkingwatchsound=1",
				"countdownhour=0", "countdownminute=0", "countdownremind=500", "countdownremindtype=5" }) {
				Ini.Write("clock", pair.Split('=')[0], pair.Split('=')[1], IniPath);
			}
			Open();
			// Start 30 becomes 21, end -1 becomes 7, type 9 becomes 0, and sound 1 is kept. The
			// voice package is -1 with no package present. Hour and minute 0 become 1 and 0,
			// remind 500 becomes 10, and remind type 5 becomes 0.
			Assert.Equal(new[] { 21, 7, 0, 1, -1, 1, 0, 10, 0 }, new[] { Configuration.Notalkingwatchstart, Configuration.Notalkingwatchend,
				Configuration.Autotalkingwatchtype, Configuration.Talkingwatchsound, Configuration.Talkingwatchvoicepackage,
				Configuration.Countdownhour, Configuration.Countdownminute, Configuration.Countdownremind, Configuration.Countdownremindtype });
		}
	}
}

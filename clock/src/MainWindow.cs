/*
 * A hidden, borderless, topmost form that hosts the clock add-in and keeps the host object in a
 * static field for the rest of the add-in. Once the form is shown, it reads the configuration,
 * loads the timed tasks, subscribes to their completion event and registers four global hotkeys.
 * Hotkeys arrive through WndProc and speak the time, toggle or report the countdown, or pop up the
 * context menu, whose items open the other windows and folders. A WinForms timer drives the
 * automatic announcements and shortens its interval near each minute so that a tick falls on
 * second 0. Closing detaches the task handler, closes the task store and stops a running
 * countdown.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZD.CloudAPI;
using ZDCloudAddInInterface;

namespace clock
{
    public class MainWindow : Form
    {
        /// <summary>
        /// Shown in the About box.
        /// </summary>
        const string _version = "1.0.0.9";

        private string _args;
        /// <summary>
        /// Set by the host; MainWindow_Shown compares it with 2.
        /// </summary>
        private int _starttype;
        /// <summary>
        /// Every constructor call overwrites this field, so the last MainWindow built decides which
        /// host the static Addinclass returns.
        /// </summary>
        private static AddInClass _addinclass;
        /// <summary>
        /// Static so other classes can reach the host without holding this form.
        /// </summary>
        public static AddInClass Addinclass
        {
            get { return _addinclass; }
        }

        /// <summary>
        /// Each settings click replaces this with a new window; this form does not close the
        /// earlier one.
        /// </summary>
        private SettingsWindow _settingswindow;

        private IContainer components;
        private System.Windows.Forms.Timer WatchTimer;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem exitMenu;
        private ToolStripMenuItem openSettingsMenu;
        private ToolStripMenuItem countdownSwitchMenu;
        private ToolStripMenuItem addTaskMenu;
        private ToolStripMenuItem correctionTimeMenu;
        private ToolStripMenuItem aboutMenu;
        private ToolStripMenuItem stopwatchMenu;
        private ToolStripMenuItem addTalkingWatchLabel;
        private ToolStripMenuItem addCountdownLabel;

        /// <summary>
        /// The host is stored before InitializeComponent, so Addinclass is already set when any
        /// control or event code runs.
        /// </summary>
        public MainWindow(AddInClass addinclass,int starttype,string args)
        {
            _addinclass = addinclass;
            _starttype = starttype;
            _args = args;
            InitializeComponent();
        }

        /// <summary>
        /// Expired tasks are processed and saved before the undo item is added.
        /// </summary>
        private void TimingTask_Completed(TaskJson task,int num)
        {
            TimingTask.ProcessingExpiredTasks(num);
            TimingTask.Save();

            // Types 1 and 2 get an undo menu item that sets the cancel flag and removes itself
            // after one use.
            if (task.type == 1 || task.type == 2)
            {
                this.contextMenuStrip1.Items.Add(string.Format("撤销本次{0}任务(&Z)",task.typestr),null,(sender, e) =>
                {
                    // The lambda captures task, so the spoken message names the type of the task
                    // that completed, even if other tasks complete later.
                    TimingTask.isCancelShutdown = true;
                    _addinclass.SpeakInsert(string.Format("已取消本次{0}",task.typestr),false);
                    this.contextMenuStrip1.Items.Remove((ToolStripMenuItem)sender);
                }
                );
                
            }
        }

        /// <summary>
        /// Needs this.Handle, which is why it is called from Shown. Ids 1000001 to 1000004 must
        /// stay in step with the checks in WndProc.
        /// </summary>
        private void RegHotKey()
        {
            // Each hotkey tries Alt+Win first and falls back to Alt+Shift with the same id if that
            // fails, so WndProc handles either combination. The result of the fallback is not
            // checked.
            if (!hotkey.HotKey.RegisterHotKey(this.Handle,1000001,hotkey.HotKey.KeyModifiers.Alt|
                hotkey.HotKey.KeyModifiers.Windows,Keys.Space))
            {
                hotkey.HotKey.RegisterHotKey(this.Handle,1000001,hotkey.HotKey.KeyModifiers.Alt|
                    hotkey.HotKey.KeyModifiers.Shift,Keys.Space);
            }
            if (!hotkey.HotKey.RegisterHotKey(this.Handle,1000002,hotkey.HotKey.KeyModifiers.Alt|
                hotkey.HotKey.KeyModifiers.Windows,Keys.S))
            {
                hotkey.HotKey.RegisterHotKey(this.Handle,1000002,hotkey.HotKey.KeyModifiers.Alt|
                    hotkey.HotKey.KeyModifiers.Shift,Keys.S);
            }
            if (!hotkey.HotKey.RegisterHotKey(this.Handle,1000003,hotkey.HotKey.KeyModifiers.Alt|
                hotkey.HotKey.KeyModifiers.Windows,Keys.D))
            {
                hotkey.HotKey.RegisterHotKey(this.Handle,1000003,hotkey.HotKey.KeyModifiers.Alt|
                    hotkey.HotKey.KeyModifiers.Shift,Keys.D);
            }
            if (!hotkey.HotKey.RegisterHotKey(this.Handle,1000004,hotkey.HotKey.KeyModifiers.Alt|
                hotkey.HotKey.KeyModifiers.Windows,Keys.M))
            {
                hotkey.HotKey.RegisterHotKey(this.Handle,1000004,hotkey.HotKey.KeyModifiers.Alt|
                    hotkey.HotKey.KeyModifiers.Shift,Keys.M);
            }
        }

        /// <summary>
        /// The hotkey id is compared as the decimal text of WParam. Every message, hotkeys
        /// included, still reaches base.WndProc at the end.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // 0x0312 is WM_HOTKEY, and WParam carries the id passed to RegisterHotKey.
                case 0x0312:
                    if(m.WParam.ToString().Equals("1000001"))
                    {
                        // auto is false here and true from the timer, so a hotkey announcement is
                        // separate from the automatic schedule.
                        TalkingWatch.Speak(false,Configuration._usetwentyfour);
                    }
                    if (m.WParam.ToString().Equals("1000002"))
                    {
                        // Reuses the menu handler with null arguments; it reads neither sender nor
                        // e, so the hotkey and the menu item behave the same.
                        this.countdownSwitchMenu_Click(null, null);
                    }
                    if (m.WParam.ToString().Equals("1000003"))
                    {
                        if(Countdown.State)
                        {
                            // Remaining is turned into text by the string concatenation and spoken
                            // before the word 剩余.
                            Addinclass.SpeakInsert(Countdown.Remaining+"剩余",false);
                        }
                        else
                        {
                            Addinclass.SpeakInsert("倒计时未开启",false);
                        }
                    }
                    if (m.WParam.ToString().Equals("1000004"))
                    {
                        // The menu opens at a fixed screen point and takes focus so it can be used
                        // from the keyboard.
                        this.contextMenuStrip1.Show(new Point(112,27));
                        this.contextMenuStrip1.Focus();
                    }   
                    break;
            }
            base.WndProc(ref m);
        }

        private void MainWindow_Shown(object sender, EventArgs e)
        {
            // Start type 2 skips the startup announcement.
            if (_starttype != 2)
            {
                Addinclass.SpeakInsert("之多云时钟",false);
            }

            // The timer is handed to Configuration before Read runs.
            Configuration._autotalkingwatchtimer = WatchTimer;
            Configuration.Read();

            TimingTask.Load();
            // The handler goes on a static event; MainWindow_FormClosing removes this same
            // handler.
            TimingTask.OnTaskCompletedEvent += TimingTask_Completed;

            RegHotKey();
        }

        /// <summary>
        /// Passes code 100 and argument 0 to the host's hostFunction; this form does none of the
        /// work itself.
        /// </summary>
        private void correctionTimeMenu_Click(object sender, EventArgs e)
        {
            Dictionary<string,string> outPut;
            // outPut is not used.
            _addinclass.hostFunction.Invoke(100,0,null,out outPut);
        }

        /// <summary>
        /// Speaks first, then Close raises MainWindow_FormClosing, which does the cleanup.
        /// </summary>
        private void exitMenu_Click(object sender, EventArgs e)
        {
            Addinclass.SpeakInsert("时钟关闭",false);
            this.Close();
        }

        private void openSettingsMenu_Click(object sender, EventArgs e)
        {
            this._settingswindow = new SettingsWindow();
            _settingswindow.Show();
        }

        /// <summary>
        /// Branches on Countdown.State. Hotkey 1000002 also reaches this method, with null
        /// arguments.
        /// </summary>
        private void countdownSwitchMenu_Click(object sender, EventArgs e)
        {
            if(!Countdown.State)
            {
                Addinclass.SpeakInsert("开启倒计时",false);
                Countdown.Start();
            }
            else
            {
                Addinclass.SpeakInsert("关闭倒计时",false);
                Countdown.Stop();
            }
        }

        private void addTaskMenu_Click(object sender, EventArgs e)
        {
            // Each click opens a separate task window.
            new NewTaskWindow() {Text = "新任务"}.Show();
        }

        private void aboutMenu_Click(object sender, EventArgs e)
        {
            MessageBox.Show(string.Format("之多云时钟\n版本：{0}",_version),"关于",
                MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
        }

        private void stopwatchMenu_Click(object sender, EventArgs e)
        {
            StopwatchWindow stopwatch = new StopwatchWindow();
            stopwatch.Show();
        }

        private void addTalkingWatchLabel_Click(object sender, EventArgs e)
        {
            // Opens Explorer on the label folder that FilePath's static constructor creates. Files
            // named HHmm.wav placed there are played by LabelTalkingWatch at that minute.
            Process.Start("explorer",FilePath._talkingwatchsoundpath+"label");
        }

        private void addCountdownLabel_Click(object sender, EventArgs e)
        {
            // The countdown label folder is created by FilePath's static constructor, just as the
            // talking-watch one is.
            Process.Start("explorer",FilePath._countdownsoundpath+"label");
        }

        private void WatchTimer_Tick(object sender, EventArgs e)
        {
            // The interval adapts so a tick lands on second 0: 10 s by default, 1 s from second
            // 49, 250 ms from second 58. A tick at 12:29:52 switches to 1 s, one at 12:29:58
            // switches to 250 ms, and 12:30:00 is then caught.
            if (DateTime.Now.Second >= 58)
            {
                this.WatchTimer.Interval = 250;
            }
            else if(DateTime.Now.Second >= 49)
            {
                this.WatchTimer.Interval = 1000;
            }

            // When quiet hours apply, the return skips both the label and the regular announcement
            // for this tick.
            if(Configuration._notalkingwatchtime)
            {
                int hour = DateTime.Now.Hour;
                int start = Configuration.Notalkingwatchstart;
                int end = Configuration.Notalkingwatchend;

                // When start is greater than end, the quiet range wraps past midnight: start 22,
                // end 6 silences hours 22, 23 and 0 to 6. Equal start and end silence nothing.
                if(start>end)
                {
                    if(hour >= start || hour <= end)
                    {
                        return;
                    }
                }
                // Both bounds count as whole hours: start 8, end 12 silences 8:00 through 12:59.
                if(start<end)
                {
                    if(hour >= start && hour <= end)
                    {
                        return;
                    }
                }
            }

            // Only Autotalkingwatchtype 0 to 5 sets rule, and the modulo below needs rule to be
            // nonzero.
            int rule = 0;
            if(Configuration._usetalkingwatchlabel)
            {
                // A label that plays at second 0 replaces the regular announcement for that minute
                // and restores the 10 s interval.
                if(DateTime.Now.Second == 0)
                {
                    // Looks for label\HHmm.wav for the current minute: at 07:30:00 that is
                    // 0730.wav.
                    if(TalkingWatch.LabelTalkingWatch())
                    {
                        // Several 250 ms ticks can fall within second 0. Going back to 10 s here
                        // keeps the label from playing more than once.
                        this.WatchTimer.Interval = 10000;
                        return;
                    }
                }
            }
            switch (Configuration.Autotalkingwatchtype)
            {
                case 0:
                    rule = 60;
                    break;
                case 1:
                    rule = 30;
                    break;
                case 2:
                    rule = 20;
                    break;
                case 3:
                    rule = 15;
                    break;
                case 4:
                    rule = 10;
                    break;
                case 5:
                    rule = 5;
                    break;
            }

            // rule divides the hour: type 3 gives 15, so announcements fall at minutes 0, 15, 30
            // and 45.
            if (DateTime.Now.Minute % rule == 0)
            {
                if (DateTime.Now.Second == 0)
                {
                    // Without the reset below, the later 250 ms ticks that still fall within
                    // second 0 would announce again.
                    TalkingWatch.Speak(true, Configuration._usetwentyfour);
                    // Back to the slow interval until second 49 comes round again.
                    this.WatchTimer.Interval = 10000;
                }
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The event is static, so the handler is detached before closing; otherwise it would
            // keep calling into this form after it is gone.
            TimingTask.OnTaskCompletedEvent -= TimingTask_Completed;
            TimingTask.Close();

            // Countdown.Stop is called only when the countdown is running.
            if (Countdown.State)
            {
                Countdown.Stop();
            }
        }

        /// <summary>
        /// Show then Hide keeps the form out of sight each time it is activated.
        /// </summary>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            this.Show();
            this.Hide();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The label is refreshed on each opening to match the current countdown state.
            if(Countdown.State)
            {
                this.countdownSwitchMenu.Text = "关闭倒计时";
            }
            else
            {
                this.countdownSwitchMenu.Text = "开启倒计时";
            }
        }

        /// <summary>
        /// The timer and the context menu were created with components as their container, so
        /// disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer gets its 10 s interval and Tick handler here, but it is not enabled in this
        /// method. The form starts minimized and stays out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.WatchTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.countdownSwitchMenu = new ToolStripMenuItem();
            this.stopwatchMenu = new ToolStripMenuItem();
            this.addTaskMenu = new ToolStripMenuItem();
            this.correctionTimeMenu = new ToolStripMenuItem();
            this.addTalkingWatchLabel = new ToolStripMenuItem();
            this.addCountdownLabel = new ToolStripMenuItem();
            this.openSettingsMenu = new ToolStripMenuItem();
            this.aboutMenu = new ToolStripMenuItem();
            this.exitMenu = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // WatchTimer
            // 
            this.WatchTimer.Interval = 10000;
            this.WatchTimer.Tick += new EventHandler(this.WatchTimer_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleName = "时钟菜单";
            this.contextMenuStrip1.ImageScalingSize = new Size(24, 24);
            this.contextMenuStrip1.ImeMode = ImeMode.Disable;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.countdownSwitchMenu,
            this.stopwatchMenu,
            this.addTaskMenu,
            this.correctionTimeMenu,
            this.addTalkingWatchLabel,
            this.addCountdownLabel,
            this.openSettingsMenu,
            this.aboutMenu,
            this.exitMenu});
            this.contextMenuStrip1.LayoutStyle = ToolStripLayoutStyle.Table;
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(223, 289);
            this.contextMenuStrip1.Text = "时钟菜单";
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // countdownSwitchMenu
            // 
            this.countdownSwitchMenu.Name = "countdownSwitchMenu";
            this.countdownSwitchMenu.Size = new Size(222, 28);
            this.countdownSwitchMenu.Text = "开启倒计时";
            this.countdownSwitchMenu.Click += new EventHandler(this.countdownSwitchMenu_Click);
            // 
            // stopwatchMenu
            // 
            this.stopwatchMenu.Name = "stopwatchMenu";
            this.stopwatchMenu.Size = new Size(222, 28);
            this.stopwatchMenu.Text = "秒表";
            this.stopwatchMenu.Click += new EventHandler(this.stopwatchMenu_Click);
            // 
            // addTaskMenu
            // 
            this.addTaskMenu.Name = "addTaskMenu";
            this.addTaskMenu.Size = new Size(222, 28);
            this.addTaskMenu.Text = "添加定时任务(&T)...";
            this.addTaskMenu.Click += new EventHandler(this.addTaskMenu_Click);
            // 
            // correctionTimeMenu
            // 
            this.correctionTimeMenu.Name = "correctionTimeMenu";
            this.correctionTimeMenu.Size = new Size(222, 28);
            this.correctionTimeMenu.Text = "校正时间(&C)";
            this.correctionTimeMenu.Click += new EventHandler(this.correctionTimeMenu_Click);
            // 
            // addTalkingWatchLabel
            // 
            this.addTalkingWatchLabel.Name = "addTalkingWatchLabel";
            this.addTalkingWatchLabel.Size = new Size(222, 28);
            this.addTalkingWatchLabel.Text = "添加报时标签";
            this.addTalkingWatchLabel.Click += new EventHandler(this.addTalkingWatchLabel_Click);
            // 
            // addCountdownLabel
            // 
            this.addCountdownLabel.Name = "addCountdownLabel";
            this.addCountdownLabel.Size = new Size(222, 28);
            this.addCountdownLabel.Text = "添加倒计时标签";
            this.addCountdownLabel.Click += new EventHandler(this.addCountdownLabel_Click);
            // 
            // openSettingsMenu
            // 
            this.openSettingsMenu.Name = "openSettingsMenu";
            this.openSettingsMenu.Size = new Size(222, 28);
            this.openSettingsMenu.Text = "设置(&S)...";
            this.openSettingsMenu.Click += new EventHandler(this.openSettingsMenu_Click);
            // 
            // aboutMenu
            // 
            this.aboutMenu.Name = "aboutMenu";
            this.aboutMenu.Size = new Size(222, 28);
            this.aboutMenu.Text = "关于(&A)";
            this.aboutMenu.Click += new EventHandler(this.aboutMenu_Click);
            // 
            // exitMenu
            // 
            this.exitMenu.Name = "exitMenu";
            this.exitMenu.Size = new Size(222, 28);
            this.exitMenu.Text = "退出(&E)";
            this.exitMenu.Click += new EventHandler(this.exitMenu_Click);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(213, 213);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.WindowState = FormWindowState.Minimized;
            this.Activated += new EventHandler(this.MainWindow_Activated);
            this.FormClosing += new FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Shown += new EventHandler(this.MainWindow_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace clock
{
    /// <summary>
    /// Every Configuration setting (OK saves them and reads them back, which also starts or stops
    /// the talking watch) and the timed-task list with add, edit and delete.
    /// </summary>
    public class SettingsWindow : Form
    {
        private FlowLayoutPanel panel;
        private CheckBox autoTalkingWatchCheckBox;
        private CheckBox twentyFourCheckBox;
        private CheckBox quietCheckBox;
        private NumericUpDown quietStartNumericUpDown;
        private NumericUpDown quietEndNumericUpDown;
        private ComboBox intervalComboBox;
        private CheckBox labelCheckBox;
        private ComboBox soundComboBox;
        private ComboBox voicePackageComboBox;
        private NumericUpDown countdownHourNumericUpDown;
        private NumericUpDown countdownMinuteNumericUpDown;
        private NumericUpDown countdownRemindNumericUpDown;
        private ComboBox countdownRemindTypeComboBox;
        private CheckBox countdownAgainCheckBox;
        private ListView taskListView;
        private Button addTaskButton;
        private Button editTaskButton;
        private Button deleteTaskButton;
        private Button okButton;
        private Button cancelButton;

        public SettingsWindow()
        {
            InitializeComponent();

            string[] names, suffixes;
            bool[] integrity;
            TalkingWatch.CheckVoicePackage(out names, out suffixes, out integrity);
            voicePackageComboBox.Items.AddRange(names);
            voicePackageComboBox.Enabled = names.Length > 0;

            autoTalkingWatchCheckBox.Checked = Configuration._autotalkingwatch;
            twentyFourCheckBox.Checked = Configuration._usetwentyfour;
            quietCheckBox.Checked = Configuration._notalkingwatchtime;
            quietStartNumericUpDown.Value = Configuration.Notalkingwatchstart;
            quietEndNumericUpDown.Value = Configuration.Notalkingwatchend;
            intervalComboBox.SelectedIndex = Configuration.Autotalkingwatchtype;
            labelCheckBox.Checked = Configuration._usetalkingwatchlabel;
            soundComboBox.SelectedIndex = Configuration.Talkingwatchsound;
            voicePackageComboBox.SelectedIndex = Configuration.Talkingwatchvoicepackage < names.Length ? Configuration.Talkingwatchvoicepackage : -1;
            countdownHourNumericUpDown.Value = Configuration.Countdownhour;
            countdownMinuteNumericUpDown.Value = Configuration.Countdownminute;
            countdownRemindNumericUpDown.Value = Configuration.Countdownremind;
            countdownRemindTypeComboBox.SelectedIndex = Configuration.Countdownremindtype;
            countdownAgainCheckBox.Checked = Configuration._countdownagain;
        }

        /// <summary>One row per TimingTask.items entry, in the same order, as NewTaskWindow's edit mode requires.</summary>
        private void ListTasks()
        {
            taskListView.Items.Clear();
            foreach (TaskJson task in TimingTask.items)
            {
                taskListView.Items.Add(new ListViewItem(new string[] { task.name, task.typestr, task.repeatstr, task.timestr }));
            }
        }

        private void SettingsWindow_Activated(object sender, EventArgs e)
        {
            ListTasks();
        }

        private void addTaskButton_Click(object sender, EventArgs e)
        {
            new NewTaskWindow() { Text = "新任务" }.ShowDialog(this);
            ListTasks();
        }

        private void editTaskButton_Click(object sender, EventArgs e)
        {
            if (taskListView.SelectedIndices.Count != 1)
            {
                return;
            }
            new NewTaskWindow() { _tasklist = taskListView, Text = "修改任务" }.ShowDialog(this);
            ListTasks();
        }

        private void deleteTaskButton_Click(object sender, EventArgs e)
        {
            if (taskListView.SelectedIndices.Count != 1)
            {
                return;
            }
            TimingTask.items.RemoveAt(taskListView.SelectedIndices[0]);
            TimingTask.Save();
            ListTasks();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Configuration._autotalkingwatch = autoTalkingWatchCheckBox.Checked;
            Configuration._usetwentyfour = twentyFourCheckBox.Checked;
            Configuration._notalkingwatchtime = quietCheckBox.Checked;
            Configuration.Notalkingwatchstart = (int)quietStartNumericUpDown.Value;
            Configuration.Notalkingwatchend = (int)quietEndNumericUpDown.Value;
            Configuration.Autotalkingwatchtype = intervalComboBox.SelectedIndex;
            Configuration._usetalkingwatchlabel = labelCheckBox.Checked;
            Configuration.Talkingwatchsound = soundComboBox.SelectedIndex;
            Configuration.Talkingwatchvoicepackage = voicePackageComboBox.SelectedIndex;
            // Hours and minutes first: the reminder setter checks against them.
            Configuration.Countdownhour = (int)countdownHourNumericUpDown.Value;
            Configuration.Countdownminute = (int)countdownMinuteNumericUpDown.Value;
            Configuration.Countdownremind = (int)countdownRemindNumericUpDown.Value;
            Configuration.Countdownremindtype = countdownRemindTypeComboBox.SelectedIndex;
            Configuration._countdownagain = countdownAgainCheckBox.Checked;
            Configuration.Save();
            Configuration.Read();
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Adds a label and its control to the flowing layout; a label ends the line before it.</summary>
        private T Add<T>(string label, T control) where T : Control
        {
            if (label != null)
            {
                Label l = new Label() { Text = label, AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
                panel.Controls.Add(l);
                panel.SetFlowBreak(panel.Controls[Math.Max(0, panel.Controls.Count - 2)], true);
            }
            control.AccessibleName = label ?? control.Text;
            panel.Controls.Add(control);
            return control;
        }

        private static ComboBox List(params string[] items)
        {
            ComboBox box = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            box.Items.AddRange(items);
            return box;
        }

        private void InitializeComponent()
        {
            this.panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, AutoScroll = true };
            this.SuspendLayout();
            this.Controls.Add(this.panel);
            this.autoTalkingWatchCheckBox = Add("报时", new CheckBox() { Text = "自动报时(&A)", AutoSize = true });
            this.twentyFourCheckBox = Add(null, new CheckBox() { Text = "24小时制(&F)", AutoSize = true });
            this.quietCheckBox = Add(null, new CheckBox() { Text = "免打扰时段(&Q)", AutoSize = true });
            this.quietStartNumericUpDown = Add("免打扰开始（时）", new NumericUpDown() { Maximum = 23 });
            this.quietEndNumericUpDown = Add("免打扰结束（时）", new NumericUpDown() { Maximum = 23 });
            this.intervalComboBox = Add("报时间隔", List("每60分钟", "每30分钟", "每20分钟", "每15分钟", "每10分钟", "每5分钟"));
            this.labelCheckBox = Add(null, new CheckBox() { Text = "使用报时标签(&L)", AutoSize = true });
            this.soundComboBox = Add("报时声音", List("语音包", "读屏"));
            this.voicePackageComboBox = Add("语音包", List());
            this.countdownHourNumericUpDown = Add("倒计时（小时）", new NumericUpDown() { Maximum = 23 });
            this.countdownMinuteNumericUpDown = Add("倒计时（分钟）", new NumericUpDown() { Maximum = 59 });
            this.countdownRemindNumericUpDown = Add("每隔几分钟提醒（0为不提醒）", new NumericUpDown() { Maximum = 23 * 60 + 59 });
            this.countdownRemindTypeComboBox = Add("提醒方式", List("语音", "滴答声", "标签"));
            this.countdownAgainCheckBox = Add(null, new CheckBox() { Text = "结束后重新开始(&R)", AutoSize = true });
            this.taskListView = Add("定时任务", new ListView() { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Size = new Size(460, 150) });
            this.taskListView.Columns.Add("名称", 120);
            this.taskListView.Columns.Add("类型", 80);
            this.taskListView.Columns.Add("重复", 80);
            this.taskListView.Columns.Add("时间", 160);
            this.addTaskButton = Add(null, new Button() { Text = "添加(&N)..." });
            this.editTaskButton = Add(null, new Button() { Text = "修改(&M)..." });
            this.deleteTaskButton = Add(null, new Button() { Text = "删除(&D)" });
            this.okButton = Add(null, new Button() { Text = "确定(&O)" });
            this.cancelButton = Add(null, new Button() { Text = "取消(&C)" });
            this.addTaskButton.Click += new EventHandler(this.addTaskButton_Click);
            this.editTaskButton.Click += new EventHandler(this.editTaskButton_Click);
            this.deleteTaskButton.Click += new EventHandler(this.deleteTaskButton_Click);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(500, 520);
            this.Text = "时钟设置";
            this.Activated += new EventHandler(this.SettingsWindow_Activated);
            this.ResumeLayout(false);
        }
    }
}

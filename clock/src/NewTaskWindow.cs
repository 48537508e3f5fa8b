/*
 * Edits the shared task list TimingTask.items through one dialog, in two modes picked by the
 * form's Text: "新任务" means a new task, and any other text loads the item at _tasklist's first
 * selected index. Assigning Text raises NewTaskWindow_TextChanged, so in edit mode _tasklist must
 * be set before Text is. The date and time controls form a cascade: the year rebuilds the month
 * list, the month rebuilds the day list, the day sets the hour floor and the hour sets the minute
 * floor, all bounded below by Earliest. OK validates the fields, builds a TaskJson with WriteTask,
 * stores it in the list and calls TimingTask.Save.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace clock
{
    public partial class NewTaskWindow : Form
    {
        /// <summary>
        /// Its first selected index picks the task both when loading in edit mode and when storing
        /// on OK.
        /// </summary>
        public ListView _tasklist;    //列表控件句柄
        /// <summary>
        /// Set only in edit mode; on OK it is compared by reference with the list item at the
        /// selected index.
        /// </summary>
        TaskJson _task;
        /// <summary>
        /// MaxValue until a task is loaded, so for a new task Earliest is simply the current time.
        /// </summary>
        DateTime _tasktime = DateTime.MaxValue;    //编辑中的任务的时间

        /// <summary>The earliest time that can be chosen: now, or the edited task's time when that has passed.</summary>
        DateTime Earliest
        {
            // Recomputed on every read, so the current time moves between reads; the day and hour
            // handlers copy it to a local so that all their checks use one instant.
            get { return _tasktime < DateTime.Now ? _tasktime : DateTime.Now; }
        }

        public NewTaskWindow()
        {
            InitializeComponent();

            //设置年份最小值和最大值
            yearNumericUpDown.Minimum = DateTime.Now.Year;
            // The year can be chosen only within ten years after the current one; edit mode may
            // lower the minimum to a past task's year.
            yearNumericUpDown.Maximum = yearNumericUpDown.Minimum + 10;
        }

        private void NewTaskWindow_TextChanged(object sender, EventArgs e)
        {
            if (this.Text == "新任务")
            {
                // Selecting index 0 raises the SelectedIndexChanged handlers, which show the
                // reminder group and set which reminder fields are enabled.
                taskTypeComboBox.SelectedIndex = 0;
                taskRepeatComboBox.SelectedIndex = 0;
                remindTypeComboBox.SelectedIndex = 0;
                yearNumericUpDown.Value = DateTime.Now.Year;
            }
            else
            {
                // Needs at least one selected item in _tasklist; the first selected index is the
                // task to edit.
                _task = TimingTask.items[_tasklist.SelectedIndices[0]];

                nameTextBox.Text = _task.name;
                // The type index follows taskTypeComboBox's item order; only types 0 and 3 carry a
                // settings object, read in the switch below.
                taskTypeComboBox.SelectedIndex = _task.type;
                taskRepeatComboBox.SelectedIndex = _task.repeat;

                switch (_task.type)
                {
                    case 0:
                        RemindJson remind = _task.obj_remindsettings;
                        remindTypeComboBox.SelectedIndex = remind.type;
                        remindTextTextBox.Text = remind.message;
                        remindMusicPath.Text = remind.musicpath;
                        break;
                    case 3:
                        OpenProgram openprogram = _task.obj_openprogramsettings;
                        programPathTextBox.Text = openprogram.path;
                        programParamTextBox.Text = openprogram.param;
                        break;

                    default:
                        break;
                }

                // Convert.ToDateTime parses timestr with the current culture, the same culture
                // WriteTask used to write it. Storing the value in _tasktime lets Earliest fall
                // back to a task whose time has passed.
                DateTime taskTime = _tasktime = Convert.ToDateTime(_task.timestr);

                // Checking the box raises its handler, which hides the time group before the date
                // is restored.
                noTimeCheckBox.Checked = _task.notime;
                // Keep this order: year, then month, then day, then hour and minute. Each date
                // handler rebuilds the list below it and selects that list's first item. A task
                // whose time has passed lowers the floors to it (Earliest).
                yearNumericUpDown.Minimum = Math.Min(yearNumericUpDown.Minimum, taskTime.Year);
                yearNumericUpDown.Value = taskTime.Year;
                // The year may be unchanged, so the lists are rebuilt from Earliest here directly.
                yearNumericUpDown_ValueChanged(yearNumericUpDown, null);
                // On a drop-down list, setting Text selects the matching item, which raises
                // monthComboBox_SelectedIndexChanged and rebuilds the day list for that month.
                monthComboBox.Text = taskTime.Month.ToString();
                dayComboBox.Text = taskTime.Day.ToString();
                if (_task.notime)
                {
                    // A task without a time keeps the hour and minute controls as they are;
                    // WriteTask drops them through t.Date.
                    return;
                }
                hourNumericUpDown.Value = taskTime.Hour;
                minuteNumericUpDown.Value = taskTime.Minute;
            }
        }

        private void yearNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            monthComboBox.Items.Clear();

            int m;
            // In the earliest year the month list starts at its month. If that is month 9, m = 4
            // and the list is 9 to 12. Other years get 1 to 12.
            if (yearNumericUpDown.Value == Earliest.Year)
                m = 12 - Earliest.Month + 1;
            else
                m = 12;

            for (int i = 0; i < m; i++)
            {
                int initial;
                if (m == 12)
                    initial = 1;
                else
                    initial = Earliest.Month;
                monthComboBox.Items.Add(i + initial);
            }
            // Selecting the first month raises monthComboBox_SelectedIndexChanged, so the day list
            // is always rebuilt after the month list.
            monthComboBox.SelectedIndex = 0;
        }

        private void monthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            dayComboBox.Items.Clear();

            // daysInMonth is the length of the chosen month, for example 29 for February 2024.
            int daysInMonth = DateTime.DaysInMonth((int)yearNumericUpDown.Value, Int32.Parse(monthComboBox.Text));

            int d;
            // In the earliest month the day list starts at the earliest day. In a 30-day month on
            // day 28, d = 3 and the list is 28, 29, 30. On day 1, d equals daysInMonth and the list
            // starts at 1 either way.
            if (yearNumericUpDown.Value == Earliest.Year)
            {
                if (Int32.Parse(monthComboBox.Text) == Earliest.Month)
                    d = daysInMonth - Earliest.Day + 1;
                else
                    d = daysInMonth;
            }
            else d = daysInMonth;

            for (int i = 0; i < d; i++)
            {
                int initial;
                // d is smaller than daysInMonth only in the earliest month after its first day, so
                // only then does the list start at Earliest.Day.
                if (d == daysInMonth)
                    initial = 1;
                else
                    initial = Earliest.Day;
                dayComboBox.Items.Add(i + initial);
            }
            // Selecting the first day raises dayComboBox_SelectedIndexChanged, which sets the hour
            // floor.
            dayComboBox.SelectedIndex = 0;
        }

        private void dayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime earliest = Earliest;
            // On the earliest date, hours earlier than its hour cannot be chosen.
            if (yearNumericUpDown.Value == earliest.Year && Int32.Parse(monthComboBox.Text) == earliest.Month && Int32.Parse(dayComboBox.Text) == earliest.Day)
                hourNumericUpDown.Minimum = earliest.Hour;
            else
                hourNumericUpDown.Minimum = 0;
            // Called directly because the hour value may not change, and the minute floor still
            // has to be recomputed for the new day.
            hourNumericUpDown_ValueChanged(hourNumericUpDown, null);
        }

        private void hourNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            DateTime earliest = Earliest;
            // The minute floor applies only on the earliest date and hour: with an earliest time
            // of 14:35, hour 14 allows minutes 35 to 59, while hour 15 allows 0 to 59.
            if (yearNumericUpDown.Value == earliest.Year && Int32.Parse(monthComboBox.Text) == earliest.Month && Int32.Parse(dayComboBox.Text) == earliest.Day && hourNumericUpDown.Value == earliest.Hour)
                minuteNumericUpDown.Minimum = earliest.Minute;
            else
                minuteNumericUpDown.Minimum = 0;
        }

        private void remindTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes follow remindTypeComboBox's item order: 2 uses only the music path, 0, 1 and
            // 4 use only the text, and 3 uses both.
            switch (remindTypeComboBox.SelectedIndex)
            {
                case 2:
                    remindTextTextBox.Enabled = false;

                    remindMusicPath.Enabled = true;
                    remindMusicBrowseButton.Enabled = true;
                    break;

                case 0:
                case 1:
                case 4:
                    remindTextTextBox.Enabled = true;

                    remindMusicPath.Enabled = false;
                    remindMusicBrowseButton.Enabled = false;
                    break;

                case 3:
                    remindTextTextBox.Enabled = true;

                    remindMusicPath.Enabled = true;
                    remindMusicBrowseButton.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        private void taskTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the settings group that belongs to the chosen type; types 1 and 2 have no
            // extra settings, so both groups are hidden.
            switch (taskTypeComboBox.SelectedIndex)
            {
                case 0:
                    remindSettingsGroupBox.Visible = true;
                    openProgramGroupBox.Visible = false;
                    break;

                case 1:
                case 2:
                    remindSettingsGroupBox.Visible = false;
                    openProgramGroupBox.Visible = false;
                    break;

                case 3:
                    remindSettingsGroupBox.Visible = false;
                    openProgramGroupBox.Visible = true;
                    break;

                default:
                    break;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Checks run in a fixed order: the name, then the fields the task type needs, then name
        /// uniqueness for a new task. Each failure shows a warning, focuses the field and leaves
        /// the dialog open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (nameTextBox.Text == "")
            {
                MessageBox.Show("任务名称不能为空。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                nameTextBox.Focus();
                return;
            }
            switch (taskTypeComboBox.SelectedIndex)
            {
                case 0:
                    // Text is optional only for reminder type 2, the one that disables the text
                    // box.
                    if (remindTypeComboBox.SelectedIndex != 2 && remindTextTextBox.Text == "")
                    {
                        MessageBox.Show("提醒内容不能为空。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        remindTextTextBox.Focus();
                        return;
                    }
                    break;

                case 3:
                    if (programPathTextBox.Text == "")
                    {
                        MessageBox.Show("请填写或浏览要打开的程序。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        programPathTextBox.Focus();
                        return;
                    }
                    break;
            }
            if (this.Text == "新任务")
            {
                // Names are compared with exact string equality, so only an identical name is
                // rejected; edit mode skips this check.
                foreach (var i in TimingTask.items)
                {
                    if (nameTextBox.Text == i.name)
                    {
                        MessageBox.Show("该名称已存在，请使用其他名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        nameTextBox.Focus();
                        return;
                    }
                }

                TaskJson task = WriteTask();

                TimingTask.items.Add(task);
            }
            else
            {
                // Replaces the item only when the selected index still holds the very object that
                // was loaded into the form.
                if (_task == TimingTask.items[_tasklist.SelectedIndices[0]])
                {
                    TimingTask.items[_tasklist.SelectedIndices[0]] = WriteTask();
                }
                else
                {
                    // The selected item is no longer the loaded task, so nothing is written or
                    // saved.
                    this.DialogResult = DialogResult.OK;
                    return;
                }
            }
            // Saves the whole list after either an add or a replacement, then closes the dialog
            // with OK.
            TimingTask.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void remindMusicBrowseButton_Click(object sender, EventArgs e)
        {
            // The path changes only when a file is chosen; cancelling the dialog leaves the
            // current text.
            if (openMusicFileDialog.ShowDialog() == DialogResult.OK) remindMusicPath.Text = openMusicFileDialog.FileName;
        }

        private void programPathBrowseButton_Click(object sender, EventArgs e)
        {
            if (openProgramDialog.ShowDialog() == DialogResult.OK)
                programPathTextBox.Text = openProgramDialog.FileName;
        }

        /// <summary>
        /// Builds a new object from the controls and never touches the list. Type and repeat are
        /// stored both as index and as display text, and only the settings object that matches the
        /// type is set.
        /// </summary>
        private TaskJson WriteTask()
        {
            TaskJson task = new TaskJson();

            task.name = nameTextBox.Text;

            task.type = taskTypeComboBox.SelectedIndex;
            task.typestr = taskTypeComboBox.Text;

            task.repeat = taskRepeatComboBox.SelectedIndex;
            task.repeatstr = taskRepeatComboBox.Text;

            switch (task.type)
            {
                case 0:
                    RemindJson remind = new RemindJson();
                    remind.type = remindTypeComboBox.SelectedIndex;
                    remind.message = remindTextTextBox.Text;
                    remind.musicpath = remindMusicPath.Text;
                    task.obj_remindsettings = remind;
                    break;

                case 3:
                    OpenProgram openprogram = new OpenProgram();
                    openprogram.path = programPathTextBox.Text;
                    openprogram.param = programParamTextBox.Text;
                    task.obj_openprogramsettings = openprogram;
                    break;

                default:
                    break;
            }

            task.notime = noTimeCheckBox.Checked;

            // Built even when no time is set, so the hour and minute controls must still hold
            // valid values.
            var t = new DateTime((int)yearNumericUpDown.Value, Int32.Parse(monthComboBox.Text), Int32.Parse(dayComboBox.Text), (int)hourNumericUpDown.Value, (int)minuteNumericUpDown.Value, 0);
            if (noTimeCheckBox.Checked)
            {
                // Only the date is written, in the current culture's short format;
                // Convert.ToDateTime later reads it back as midnight of that day.
                task.timestr = t.Date.ToShortDateString();
            }
            else task.timestr = t.ToString();

            return task;  
        }

        private void noTimeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding the time group only affects the display; the hour and minute values remain
            // and WriteTask ignores them.
            if (noTimeCheckBox.Checked)
            {
                timeGroupBox.Visible = false;
            }
            else
            {
                timeGroupBox.Visible = true;
            }
        }

        private void yearNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects the whole number when the field gets focus, so typing replaces it.
            yearNumericUpDown.Select(0, yearNumericUpDown.Value.ToString().Length);
        }

        private void hourNumericUpDown_Enter(object sender, EventArgs e)
        {
            // The length comes from the value's string, so an hour of 7 selects one character and
            // 23 selects two.
            hourNumericUpDown.Select(0, hourNumericUpDown.Value.ToString().Length);
        }

        private void minuteNumericUpDown_Enter(object sender, EventArgs e)
        {
            minuteNumericUpDown.Select(0, minuteNumericUpDown.Value.ToString().Length);
        }
    }
}

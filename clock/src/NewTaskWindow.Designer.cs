using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace clock
{
    partial class NewTaskWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.taskTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.taskRepeatComboBox = new System.Windows.Forms.ComboBox();
            this.remindSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.remindMusicBrowseButton = new System.Windows.Forms.Button();
            this.remindMusicPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.remindTextTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.remindTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dateGroupBox = new System.Windows.Forms.GroupBox();
            this.dayComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.monthComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.yearNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.timeGroupBox = new System.Windows.Forms.GroupBox();
            this.minuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.hourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.openMusicFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openProgramGroupBox = new System.Windows.Forms.GroupBox();
            this.programParamTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.programPathBrowseButton = new System.Windows.Forms.Button();
            this.programPathTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.openProgramDialog = new System.Windows.Forms.OpenFileDialog();
            this.noTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.remindSettingsGroupBox.SuspendLayout();
            this.dateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearNumericUpDown)).BeginInit();
            this.timeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minuteNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hourNumericUpDown)).BeginInit();
            this.openProgramGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "任务类型";
            // 
            // taskTypeComboBox
            // 
            this.taskTypeComboBox.DisplayMember = "0";
            this.taskTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskTypeComboBox.FormattingEnabled = true;
            this.taskTypeComboBox.Items.AddRange(new object[] {
            "提醒",
            "关机",
            "睡眠",
            "启动程序"});
            this.taskTypeComboBox.Location = new System.Drawing.Point(110, 23);
            this.taskTypeComboBox.Name = "taskTypeComboBox";
            this.taskTypeComboBox.Size = new System.Drawing.Size(121, 20);
            this.taskTypeComboBox.TabIndex = 3;
            this.taskTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.taskTypeComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "重复";
            // 
            // taskRepeatComboBox
            // 
            this.taskRepeatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.taskRepeatComboBox.FormattingEnabled = true;
            this.taskRepeatComboBox.Items.AddRange(new object[] {
            "从不",
            "每天",
            "每周",
            "每月",
            "每年"});
            this.taskRepeatComboBox.Location = new System.Drawing.Point(12, 59);
            this.taskRepeatComboBox.Name = "taskRepeatComboBox";
            this.taskRepeatComboBox.Size = new System.Drawing.Size(121, 20);
            this.taskRepeatComboBox.TabIndex = 5;
            // 
            // remindSettingsGroupBox
            // 
            this.remindSettingsGroupBox.Controls.Add(this.remindMusicBrowseButton);
            this.remindSettingsGroupBox.Controls.Add(this.remindMusicPath);
            this.remindSettingsGroupBox.Controls.Add(this.label6);
            this.remindSettingsGroupBox.Controls.Add(this.remindTextTextBox);
            this.remindSettingsGroupBox.Controls.Add(this.label5);
            this.remindSettingsGroupBox.Controls.Add(this.remindTypeComboBox);
            this.remindSettingsGroupBox.Controls.Add(this.label4);
            this.remindSettingsGroupBox.Location = new System.Drawing.Point(257, 126);
            this.remindSettingsGroupBox.Name = "remindSettingsGroupBox";
            this.remindSettingsGroupBox.Size = new System.Drawing.Size(239, 108);
            this.remindSettingsGroupBox.TabIndex = 6;
            this.remindSettingsGroupBox.TabStop = false;
            this.remindSettingsGroupBox.Text = "提醒设置";
            // 
            // remindMusicBrowseButton
            // 
            this.remindMusicBrowseButton.Location = new System.Drawing.Point(117, 74);
            this.remindMusicBrowseButton.Name = "remindMusicBrowseButton";
            this.remindMusicBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.remindMusicBrowseButton.TabIndex = 6;
            this.remindMusicBrowseButton.Text = "浏览(&W)";
            this.remindMusicBrowseButton.UseVisualStyleBackColor = true;
            this.remindMusicBrowseButton.Click += new System.EventHandler(this.remindMusicBrowseButton_Click);
            // 
            // remindMusicPath
            // 
            this.remindMusicPath.Location = new System.Drawing.Point(11, 76);
            this.remindMusicPath.Name = "remindMusicPath";
            this.remindMusicPath.ReadOnly = true;
            this.remindMusicPath.Size = new System.Drawing.Size(100, 21);
            this.remindMusicPath.TabIndex = 5;
            this.remindMusicPath.Text = "默认";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "音乐路径";
            // 
            // remindTextTextBox
            // 
            this.remindTextTextBox.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.remindTextTextBox.Location = new System.Drawing.Point(11, 76);
            this.remindTextTextBox.Name = "remindTextTextBox";
            this.remindTextTextBox.Size = new System.Drawing.Size(100, 21);
            this.remindTextTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "提醒内容";
            // 
            // remindTypeComboBox
            // 
            this.remindTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.remindTypeComboBox.FormattingEnabled = true;
            this.remindTypeComboBox.Items.AddRange(new object[] {
            "弹窗提醒",
            "语音提醒",
            "播放音乐",
            "弹窗加音乐",
            "弹窗加语音"});
            this.remindTypeComboBox.Location = new System.Drawing.Point(11, 38);
            this.remindTypeComboBox.Name = "remindTypeComboBox";
            this.remindTypeComboBox.Size = new System.Drawing.Size(121, 20);
            this.remindTypeComboBox.TabIndex = 1;
            this.remindTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.remindTypeComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "提醒方式";
            // 
            // dateGroupBox
            // 
            this.dateGroupBox.Controls.Add(this.dayComboBox);
            this.dateGroupBox.Controls.Add(this.label9);
            this.dateGroupBox.Controls.Add(this.monthComboBox);
            this.dateGroupBox.Controls.Add(this.label8);
            this.dateGroupBox.Controls.Add(this.yearNumericUpDown);
            this.dateGroupBox.Controls.Add(this.label7);
            this.dateGroupBox.Location = new System.Drawing.Point(12, 95);
            this.dateGroupBox.Name = "dateGroupBox";
            this.dateGroupBox.Size = new System.Drawing.Size(219, 141);
            this.dateGroupBox.TabIndex = 8;
            this.dateGroupBox.TabStop = false;
            this.dateGroupBox.Text = "日期";
            // 
            // dayComboBox
            // 
            this.dayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayComboBox.FormattingEnabled = true;
            this.dayComboBox.Location = new System.Drawing.Point(21, 107);
            this.dayComboBox.Name = "dayComboBox";
            this.dayComboBox.Size = new System.Drawing.Size(121, 20);
            this.dayComboBox.TabIndex = 5;
            this.dayComboBox.SelectedIndexChanged += new System.EventHandler(this.dayComboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "日";
            // 
            // monthComboBox
            // 
            this.monthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthComboBox.FormattingEnabled = true;
            this.monthComboBox.Location = new System.Drawing.Point(21, 69);
            this.monthComboBox.Name = "monthComboBox";
            this.monthComboBox.Size = new System.Drawing.Size(121, 20);
            this.monthComboBox.TabIndex = 3;
            this.monthComboBox.SelectedIndexChanged += new System.EventHandler(this.monthComboBox_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "月";
            // 
            // yearNumericUpDown
            // 
            this.yearNumericUpDown.Location = new System.Drawing.Point(21, 31);
            this.yearNumericUpDown.Name = "yearNumericUpDown";
            this.yearNumericUpDown.Size = new System.Drawing.Size(120, 21);
            this.yearNumericUpDown.TabIndex = 1;
            this.yearNumericUpDown.ValueChanged += new System.EventHandler(this.yearNumericUpDown_ValueChanged);
            this.yearNumericUpDown.Enter += new System.EventHandler(this.yearNumericUpDown_Enter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "年";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(131, 417);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "确定(&O)";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(312, 417);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "放弃(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // timeGroupBox
            // 
            this.timeGroupBox.Controls.Add(this.minuteNumericUpDown);
            this.timeGroupBox.Controls.Add(this.label11);
            this.timeGroupBox.Controls.Add(this.hourNumericUpDown);
            this.timeGroupBox.Controls.Add(this.label10);
            this.timeGroupBox.Location = new System.Drawing.Point(12, 242);
            this.timeGroupBox.Name = "timeGroupBox";
            this.timeGroupBox.Size = new System.Drawing.Size(219, 115);
            this.timeGroupBox.TabIndex = 10;
            this.timeGroupBox.TabStop = false;
            this.timeGroupBox.Text = "时间";
            // 
            // minuteNumericUpDown
            // 
            this.minuteNumericUpDown.Location = new System.Drawing.Point(15, 78);
            this.minuteNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minuteNumericUpDown.Name = "minuteNumericUpDown";
            this.minuteNumericUpDown.Size = new System.Drawing.Size(120, 21);
            this.minuteNumericUpDown.TabIndex = 3;
            this.minuteNumericUpDown.Enter += new System.EventHandler(this.minuteNumericUpDown_Enter);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 63);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "分钟";
            // 
            // hourNumericUpDown
            // 
            this.hourNumericUpDown.Location = new System.Drawing.Point(15, 40);
            this.hourNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.hourNumericUpDown.Name = "hourNumericUpDown";
            this.hourNumericUpDown.Size = new System.Drawing.Size(120, 21);
            this.hourNumericUpDown.TabIndex = 1;
            this.hourNumericUpDown.ValueChanged += new System.EventHandler(this.hourNumericUpDown_ValueChanged);
            this.hourNumericUpDown.Enter += new System.EventHandler(this.hourNumericUpDown_Enter);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "小时";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称";
            // 
            // nameTextBox
            // 
            this.nameTextBox.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.nameTextBox.Location = new System.Drawing.Point(10, 23);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(100, 21);
            this.nameTextBox.TabIndex = 1;
            // 
            // openMusicFileDialog
            // 
            this.openMusicFileDialog.FileName = "openFileDialog1";
            this.openMusicFileDialog.Filter = "音乐文件(.mp3;.wav)|*.mp3;*.wav";
            this.openMusicFileDialog.Title = "请选择音乐文件";
            // 
            // openProgramGroupBox
            // 
            this.openProgramGroupBox.Controls.Add(this.programParamTextBox);
            this.openProgramGroupBox.Controls.Add(this.label13);
            this.openProgramGroupBox.Controls.Add(this.programPathBrowseButton);
            this.openProgramGroupBox.Controls.Add(this.programPathTextBox);
            this.openProgramGroupBox.Controls.Add(this.label12);
            this.openProgramGroupBox.Location = new System.Drawing.Point(257, 10);
            this.openProgramGroupBox.Name = "openProgramGroupBox";
            this.openProgramGroupBox.Size = new System.Drawing.Size(239, 102);
            this.openProgramGroupBox.TabIndex = 7;
            this.openProgramGroupBox.TabStop = false;
            this.openProgramGroupBox.Text = "groupBox1";
            // 
            // programParamTextBox
            // 
            this.programParamTextBox.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.programParamTextBox.Location = new System.Drawing.Point(6, 75);
            this.programParamTextBox.Name = "programParamTextBox";
            this.programParamTextBox.Size = new System.Drawing.Size(100, 21);
            this.programParamTextBox.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 60);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(113, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "附加参数（可空）：";
            // 
            // programPathBrowseButton
            // 
            this.programPathBrowseButton.Location = new System.Drawing.Point(108, 36);
            this.programPathBrowseButton.Name = "programPathBrowseButton";
            this.programPathBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.programPathBrowseButton.TabIndex = 2;
            this.programPathBrowseButton.Text = "浏览(&W)...";
            this.programPathBrowseButton.UseVisualStyleBackColor = true;
            this.programPathBrowseButton.Click += new System.EventHandler(this.programPathBrowseButton_Click);
            // 
            // programPathTextBox
            // 
            this.programPathTextBox.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.programPathTextBox.Location = new System.Drawing.Point(6, 36);
            this.programPathTextBox.Name = "programPathTextBox";
            this.programPathTextBox.Size = new System.Drawing.Size(100, 21);
            this.programPathTextBox.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "程序路径：";
            // 
            // openProgramDialog
            // 
            this.openProgramDialog.Filter = "程序文件(.exe;.cmd;.bat)|*.exe;*.cmd;*.bat";
            this.openProgramDialog.Title = "请选择程序文件";
            // 
            // noTimeCheckBox
            // 
            this.noTimeCheckBox.AutoSize = true;
            this.noTimeCheckBox.Location = new System.Drawing.Point(12, 372);
            this.noTimeCheckBox.Name = "noTimeCheckBox";
            this.noTimeCheckBox.Size = new System.Drawing.Size(84, 16);
            this.noTimeCheckBox.TabIndex = 9;
            this.noTimeCheckBox.Text = "不设置时间";
            this.noTimeCheckBox.UseVisualStyleBackColor = true;
            this.noTimeCheckBox.CheckedChanged += new System.EventHandler(this.noTimeCheckBox_CheckedChanged);
            // 
            // NewTaskWindow
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(501, 452);
            this.Controls.Add(this.noTimeCheckBox);
            this.Controls.Add(this.openProgramGroupBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.timeGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dateGroupBox);
            this.Controls.Add(this.remindSettingsGroupBox);
            this.Controls.Add(this.taskRepeatComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.taskTypeComboBox);
            this.Controls.Add(this.label2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTaskWindow";
            this.TextChanged += new System.EventHandler(this.NewTaskWindow_TextChanged);
            this.remindSettingsGroupBox.ResumeLayout(false);
            this.remindSettingsGroupBox.PerformLayout();
            this.dateGroupBox.ResumeLayout(false);
            this.dateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearNumericUpDown)).EndInit();
            this.timeGroupBox.ResumeLayout(false);
            this.timeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minuteNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hourNumericUpDown)).EndInit();
            this.openProgramGroupBox.ResumeLayout(false);
            this.openProgramGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label2;
        private Label label3;
        private ComboBox taskTypeComboBox;
        private ComboBox taskRepeatComboBox;
        private ComboBox remindTypeComboBox;
        private Label label4;
        private GroupBox remindSettingsGroupBox;
        private Button remindMusicBrowseButton;
        private TextBox remindMusicPath;
        private Label label6;
        private TextBox remindTextTextBox;
        private Label label5;
        private GroupBox dateGroupBox;
        private ComboBox dayComboBox;
        private Label label9;
        private ComboBox monthComboBox;
        private Label label8;
        private NumericUpDown yearNumericUpDown;
        private Label label7;
        private Button okButton;
        private Button cancelButton;
        private GroupBox timeGroupBox;
        private NumericUpDown minuteNumericUpDown;
        private Label label11;
        private NumericUpDown hourNumericUpDown;
        private Label label10;
        private Label label1;
        private TextBox nameTextBox;
        private OpenFileDialog openMusicFileDialog;
        private GroupBox openProgramGroupBox;
        private TextBox programParamTextBox;
        private Label label13;
        private Button programPathBrowseButton;
        private TextBox programPathTextBox;
        private Label label12;
        private OpenFileDialog openProgramDialog;
        private CheckBox noTimeCheckBox;
    }
}

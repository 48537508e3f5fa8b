using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace clock
{
    /// <summary>A stopwatch: start/stop and reset; the elapsed time is in a read-only box that takes the focus.</summary>
    public class StopwatchWindow : Form
    {
        private Stopwatch _stopwatch = new Stopwatch();
        private Timer refreshTimer;
        private TextBox elapsedTextBox;
        private Button startButton;
        private Button resetButton;

        public StopwatchWindow()
        {
            InitializeComponent();
            ShowElapsed();
        }

        private void ShowElapsed()
        {
            elapsedTextBox.Text = _stopwatch.Elapsed.ToString(@"hh\:mm\:ss\.f");
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            if (_stopwatch.IsRunning)
            {
                _stopwatch.Stop();
                refreshTimer.Stop();
                startButton.Text = "开始(&S)";
            }
            else
            {
                _stopwatch.Start();
                refreshTimer.Start();
                startButton.Text = "停止(&S)";
            }
            ShowElapsed();
            elapsedTextBox.Focus();
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            if (_stopwatch.IsRunning)
            {
                _stopwatch.Restart();
            }
            else
            {
                _stopwatch.Reset();
            }
            ShowElapsed();
            elapsedTextBox.Focus();
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            ShowElapsed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.refreshTimer = new Timer();
            this.elapsedTextBox = new TextBox();
            this.startButton = new Button();
            this.resetButton = new Button();
            this.SuspendLayout();
            this.refreshTimer.Interval = 100;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            this.elapsedTextBox.AccessibleName = "已用时间";
            this.elapsedTextBox.Location = new Point(12, 12);
            this.elapsedTextBox.ReadOnly = true;
            this.elapsedTextBox.Size = new Size(200, 21);
            this.elapsedTextBox.TabIndex = 0;
            this.startButton.Location = new Point(12, 45);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "开始(&S)";
            this.startButton.Click += new EventHandler(this.startButton_Click);
            this.resetButton.Location = new Point(112, 45);
            this.resetButton.TabIndex = 2;
            this.resetButton.Text = "重置(&R)";
            this.resetButton.Click += new EventHandler(this.resetButton_Click);
            this.ClientSize = new Size(224, 80);
            this.Controls.Add(this.elapsedTextBox);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.resetButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "秒表";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

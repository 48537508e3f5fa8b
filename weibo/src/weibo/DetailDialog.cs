/*
 * Shows a list of addresses; pressing Enter on a selected item starts iexplore.exe with that
 * item's text and closes the dialog. The docked rich text box starts hidden and disabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace weibo
{
    public class DetailDialog : Form
    {
        public RichTextBox detailRichTextBox;
        public ListBox listBox1;
        private IContainer components = null;

        public DetailDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Escape is handled before any control sees it, so it closes the dialog whichever control
        /// has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter with no selection does nothing and leaves the dialog open.
                if (listBox1.SelectedItem == null) return;
                System.Diagnostics.Process.Start("iexplore.exe", listBox1.SelectedItem.ToString());
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.detailRichTextBox = new RichTextBox();
            this.listBox1 = new ListBox();
            this.SuspendLayout();
            // 
            // detailRichTextBox
            // 
            this.detailRichTextBox.Dock = DockStyle.Fill;
            this.detailRichTextBox.Enabled = false;
            this.detailRichTextBox.Location = new Point(0, 0);
            this.detailRichTextBox.Margin = new Padding(5);
            this.detailRichTextBox.Name = "detailRichTextBox";
            this.detailRichTextBox.ReadOnly = true;
            this.detailRichTextBox.Size = new Size(507, 426);
            this.detailRichTextBox.TabIndex = 0;
            this.detailRichTextBox.Text = "";
            this.detailRichTextBox.Visible = false;
            this.detailRichTextBox.WordWrap = false;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new Point(22, 32);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(486, 376);
            this.listBox1.TabIndex = 1;
            this.listBox1.KeyDown += new KeyEventHandler(this.listBox1_KeyDown);
            // 
            // DetailDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(507, 426);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.detailRichTextBox);
            this.Name = "DetailDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择要打开的网址";
            this.ResumeLayout(false);
        }
    }
}

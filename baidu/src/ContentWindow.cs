using System.Windows.Forms;

namespace baidu
{
    /// <summary>
    /// A reading window for an article: its title, and its text in a read-only box that takes
    /// the focus. Escape closes it.
    /// </summary>
    public partial class ContentWindow : Form
    {
        public ContentWindow(string title, string content)
        {
            InitializeComponent();
            this.Text = title;
            this.textBox1.AccessibleName = title;
            this.textBox1.Text = content;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

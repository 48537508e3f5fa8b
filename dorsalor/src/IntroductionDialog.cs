using System;
using System.Windows.Forms;

namespace dorsalor
{
	/// <summary>
	/// Shows an app's introduction; 下载 closes it with DialogResult.OK.
	/// </summary>
	public partial class IntroductionDialog : Form
	{
		public IntroductionDialog(string name, string text)
		{
			InitializeComponent();
			Text = name;
			introductionTextBox.AccessibleName = name;
			introductionTextBox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
		}
	}
}

using System.Windows.Forms;

namespace XMLCleaner
{
	/// <summary>
	/// Appends the log to a text box of the window.
	/// </summary>
	public class TxtWndLogger : Logger
	{
		private TextBox textBox;

		public TxtWndLogger(TextBox textBox)
		{
			this.textBox = textBox;
		}

		protected override void Write(string text)
		{
			textBox.AppendText(text);
		}
	}
}

using System;
using System.IO;

namespace XMLCleaner
{
	/// <summary>
	/// Appends the log to a file, one write per line, so the file holds everything up to a crash.
	/// </summary>
	public class cLogger : Logger
	{
		private string file;

		public cLogger(string file)
		{
			this.file = file;
		}

		/// <summary>
		/// A log file named after the start time, beside the program.
		/// </summary>
		public static string GetNewLogFilename()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XMLCleaner " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".log");
		}

		protected override void Write(string text)
		{
			File.AppendAllText(file, text);
		}
	}
}

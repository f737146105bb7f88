using System;
using System.Collections.Generic;

namespace XMLCleaner
{
	/// <summary>
	/// A log target. Every line gets the time and its kind in front.
	/// </summary>
	public abstract class Logger
	{
		public void WriteLine(LogType type, string message)
		{
			Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + type + ": " + message + Environment.NewLine);
		}

		protected abstract void Write(string text);
	}

	/// <summary>
	/// Hands every line to each of its loggers.
	/// </summary>
	public class LogContainer
	{
		private List<Logger> loggers = new List<Logger>();

		public List<Logger> Loggers
		{
			get { return loggers; }
		}

		public void WriteLine(LogType type, string message)
		{
			foreach (Logger logger in loggers)
				logger.WriteLine(type, message);
		}
	}
}

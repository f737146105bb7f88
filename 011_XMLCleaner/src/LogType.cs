namespace XMLCleaner
{
	/// <summary>
	/// Kind of a log line.
	/// </summary>
	public enum LogType
	{
		Info,
		Warning,
		Error
	}
}

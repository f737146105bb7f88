/*
 * Declares what segments read from their owning report: the common axis and its header, axis
 * positions, connection, grid parameters and segments.
 */
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	public enum ReportDimensionType { None, Row, Column, Page};

	/// <summary>
	/// Report as seen by its segments.
	/// </summary>
	public interface IReport
	{
		ReportDimensionType CommonAxisPos { get; }
		ReportDimensions CommonAxis{ get; }
		ReportDimensionType NonCommonPosition { get; }
		Header CommonHeader{ get; }
		Connection Connection { get; }
		GridParams GridParams { get; }
		Segments Segments{ get; }
	}
}

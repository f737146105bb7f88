using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	/// <summary>
	/// Inclusive range of grid positions, written start then stop.
	/// </summary>
	public class IndexRange : IWrite, IRead
	{
		public uint startIndex;
		public uint stopIndex;

		public void Write(Writer writer)
		{
			writer.Write(startIndex);
			writer.Write(stopIndex);
		}

		public void Read(Reader reader)
		{
			startIndex = reader.ReadUInt32();
			stopIndex = reader.ReadUInt32();
		}
	}

	/// <summary>
	/// A cell value with its state flags, as taken from a FactPoint.
	/// </summary>
	public class FactData
	{
		public selroTo.Api.FactValue factValue;
		public bool editable;
		public bool vola;
		public bool formula;
		public bool aggregate;
		public bool relationalReadOnly;
		public bool relationalPartial;
		public bool accessDenied;
	}
}

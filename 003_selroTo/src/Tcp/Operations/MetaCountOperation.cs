/*
 * Asks the server how many objects of a meta type exist under a hint. Output writes the type and
 * then the hint, and Input reads a 32-bit unsigned count that Count returns.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for MetaCountOperation.
	/// </summary>
	public class MetaCountOperation : Operation
	{
		private readonly selroTo.Api.MetaType metaType;
		private readonly uint			hint;
		private uint					count;

		public MetaCountOperation(selroTo.Api.MetaType metaType, uint hint) : base(OperationCode.DO_METACOUNT)
		{
			this.metaType = metaType;
			this.hint = hint;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(this.metaType);
			// The hint follows the meta type, and these two values form the whole request.
			writer.Write(this.hint);
		}

		protected override void Input(Reader reader)
		{
			// The reply is only the unsigned 32-bit count, which stays 0 until Input has run.
			this.count = reader.ReadUInt32();
		}

		/// <summary>
		/// Get the counted metaobjects.
		/// </summary>
		public uint Count
		{
			get
			{
				return this.count;
			}
		}
	}
}

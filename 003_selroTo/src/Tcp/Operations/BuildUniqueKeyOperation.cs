using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Class providing methods for building unique key.
	/// </summary>
	public class BuildUniqueKeyOperation : Operation
	{
		/// <summary>
		/// Zero until Execute has completed; the request carries no parameters, only the opcode.
		/// </summary>
		private uint uniqueKey;

		public BuildUniqueKeyOperation() : base(OperationCode.DO_BUILDUNIQUEKEY)
		{
		}

		/// <summary>
		/// From the Operation class.  Serializes the operation and the necessary parameters 
		/// to be sent to the server using a Writer. 
		/// </summary>
		/// <param name="writer">Writer</param>
		protected override void Output(Writer writer)
		{
		}

		/// <summary>
		/// From the Operation class.  The operation response is deserialized from the
		/// Reader.
		/// </summary>
		/// <param name="reader">Reader</param>
		protected override void Input(Reader reader)
		{
			this.uniqueKey = reader.ReadUInt32();			
		}

		/// <summary>
		/// Get unique key.
		/// </summary>
		public uint UniqueKey
		{
			get
			{
				return this.uniqueKey;
			}
		}
	}
}

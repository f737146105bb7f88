/*
 * Looks up the numeric id of a named object of one meta type, using a hint. Output writes the
 * type, the hint and the name in that order. Input reads a 32-bit unsigned id into objectId, which
 * ObjectId returns.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for IdFromNameOperation.
	/// </summary>
	public class IdFromNameOperation : Operation
	{
        private readonly selroTo.Api.MetaType metaType;
		private readonly uint hint;
		private readonly string objectName;
		private uint objectId;

        public IdFromNameOperation(selroTo.Api.MetaType metaType, uint hint, string objectName) : base(OperationCode.DO_IDFROMNAME)
		{
			this.metaType = metaType;
			this.hint = hint;
			this.objectName = objectName;
        }

		protected override void Output(Writer writer)
		{
			// The order is type, hint, then name. This order is the request layout.
			writer.Write(this.metaType);
			writer.Write(this.hint);
			writer.Write(this.objectName);
		}

		protected override void Input(Reader reader)
		{
			// The reply is only the unsigned 32-bit id.
			this.objectId = reader.ReadUInt32();
		}

		public uint ObjectId
		{
			get
			{
				return this.objectId;
			}
		}
	}
}

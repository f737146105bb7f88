/*
 * Asks the server to update one cube: Output sends only the cube id as the request payload, and
 * Input stores the server's OperationResult reply for Result.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class UpdateCubeOperation : Operation
	{
		private readonly uint cubeId;
		private OperationResult result;

		public UpdateCubeOperation(uint cubeId) : base(OperationCode.DO_UPDATECUBE)
		{
			this.cubeId = cubeId;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(cubeId);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadOperationResult();
		}

		public OperationResult Result
		{
			get
			{
				return result;
			}
		}
	}
}

/*
 * Resolves a cube index to its name. It writes the index, then reads a boolean and, only if that
 * is true, the cube name.
 */
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	public class OlapCubeOperation : Operation
	{
		private readonly uint cubeIndex;
		private bool result;
		/// <summary>
		/// The empty default keeps CubeName non-null when the lookup fails.
		/// </summary>
		private string cubeName = string.Empty;
		public OlapCubeOperation(uint cubeIndex) : base(OperationCode.OLAP_CUBE)
		{
			this.cubeIndex = cubeIndex;

		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(cubeIndex);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				cubeName = reader.ReadString();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public string CubeName
		{
			get
			{
				return cubeName;
			}
		}
	}
}

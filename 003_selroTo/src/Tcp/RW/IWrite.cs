/*
 * Contract for types that write themselves out through a Writer.
 */
namespace selroTo.Tcp.RW
	{
	public interface IWrite
		{
		void Write(Writer writer);
		}
	}

namespace selroTo.Tcp.RW
	{
	/// <summary>
	/// A type that can be rebuilt from the network stream fills itself from the reader.
	/// </summary>
	public interface IRead
		{
		void Read(Reader reader);
		}
		
	/// <summary>
	/// Only types inside this assembly can take part, since the interface is internal.
	/// </summary>
	internal interface IReadCreator
		{
		// This is an abstract factory that a class can implement and then
		// that class can be serialized by the TCP/RW mechanism.
		IRead CreateReader();
		// Returns an interface for reading the object.
		
		Api.MetaType MetaType { get;}
		// Implementing objects needs to know what type of metadata
		// objects they are reading if meta data is being requested.
		
		uint PropertyMask	{get;}
		// Implementing objects need to tell the deserialization mechanism
		// what properties they contain.
		}
	}

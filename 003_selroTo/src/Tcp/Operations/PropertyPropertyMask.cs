namespace selroTo.Tcp.Operations
	{
	// This enumeration defines masks for the properties of meta data
	// objects. They are used to only serialize those properties of a
	// meta data object requested by the client when fetching meta data
	// objects from a server.
	internal enum PropertyPropertyMask : uint
		{
		/// <summary>
		/// Members and All are both 1, so asking for All currently selects only members; if a
		/// property is added, All must become the OR of every bit.
		/// </summary>
		Nothing		= 0,
		Members 		= 1,
		All				= 1
		};
	} // namespace

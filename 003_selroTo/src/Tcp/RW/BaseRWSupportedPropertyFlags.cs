namespace selroTo.Tcp.RW
{
	/// <summary>
	/// PropertyMask bits a reader asks for; the reply carries one section per bit it sets.
	/// InternalId asks for the property's member record (itself read with the same mask).
	/// </summary>
	public enum BaseRWSupportedPropertyFlags : uint
	{
		InternalId = 1
	}
}

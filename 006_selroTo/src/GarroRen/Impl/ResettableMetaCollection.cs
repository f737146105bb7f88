/*
 * Narrows the base cached collection so the loaded metadata type must be an Identity, and adds
 * IKeyCollection<T>; both constructors only forward to the base.
 */
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal abstract class ResettableMetaCollection<T, M, ARRAY>
		: ResettableBaseMetaCollection<T, M, ARRAY>, IKeyCollection<T>
		where T : class, Meta
		where M : Identity
		where ARRAY : MetaArray
	{
		internal ResettableMetaCollection(Api.Connection connection)
			: base(connection)
		{ }

		internal ResettableMetaCollection(Api.Connection connection, bool allowDuplicated)
			: base(connection, allowDuplicated)
		{ }
	}
}

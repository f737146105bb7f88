/*
 * Dimension reference for a proxy dimension. It fills the inherited fields with that dimension and
 * a ProxyMembersReferences, then exposes both through obneDor interface properties by casting.
 */
using System.Runtime.InteropServices;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(DimensionReference))]
	public class ProxyDimensionReference : selroTo.GarroRen.Impl.DimensionReference, obneDor.DimensionReference
	{
		public ProxyDimensionReference(selroTo.Api.Dimension dimension)
		{
			MetaProxy.MustBeProxy(dimension);
			this.dim = dimension;
			// Members list tied to the same dimension; its Add and setter accept only proxy
			// members.
			this.members = new ProxyMembersReferences(dimension);
		}

		#region DimensionReference Members

		_Dimension obneDor.DimensionReference.Dimension
		{
			get
			{
				return (_Dimension) this.Dimension;
			}
		}

		MembersReferences obneDor.DimensionReference.Members
		{
			get
			{
				return (MembersReferences) this.Members;
			}
		}

		#endregion
	}
}

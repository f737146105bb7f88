/*
 * Represents a security group's access right on a slice. It narrows the inherited Access,
 * Principal and Target to their slice and group types and checks Access values against the
 * enumeration. It also acts as a read creator, building fresh instances from a slice and
 * principals.
 */
using System;
using selroTo.Api;
using selroTo;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
	internal class SliceAccessRightGroup : AccessRight, selroTo.Api.SliceAccessRightGroup, IReadCreator
	{
		public SliceAccessRightGroup(selroTo.Api.SecurityGroup group, selroTo.Api.Slice slice, selroTo.Api.MetaAccess metaAccess, uint intId)
			: base(group, slice, metaAccess, intId)
		{
		}
		/// <summary>
		/// Builds an instance from just a slice and principals, without group, access or id; the
		/// factory methods below use it.
		/// </summary>
		protected SliceAccessRightGroup(selroTo.Api.Slice slice, SecurityPrincipals principals)
			: base(slice, principals)
		{
		}
		public new selroTo.Api.MetaAccess Access
		{
			get
			{
				return base.Access;
			}
			set
			{
				// Rejects integers cast to MetaAccess that match no defined member before they are
				// stored.
				if (!Enum.IsDefined(typeof(selroTo.Api.MetaAccess), value))
					throw new ArgumentException("Value doesn't exist in the enumeration");
				base.Access = value;
			}
		}
		public new selroTo.Api.SecurityGroup Principal
		{
			get
			{
				return (selroTo.Api.SecurityGroup)base.Principal;
			}
		}
		public new selroTo.Api.Slice Target
		{
			get
			{
				return (selroTo.Api.Slice)base.Target;
			}
		}
        public static IReadCreator CreateReadCreator(selroTo.Api.Slice target, SecurityPrincipals principals)
        {
            return new SliceAccessRightGroup(target, principals);
        }
        public IRead CreateReader()
        {
            // Each call returns a new instance bound to the same target slice and principals.
            return new SliceAccessRightGroup(Target, principals);
        }
	}
}

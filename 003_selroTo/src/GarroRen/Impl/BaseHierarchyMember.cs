/*
 * Base for hierarchy members that computes depth from parent links and leaves the parent
 * identifier list to subclasses.
 */
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal abstract class BaseHierarchyMember : BaseMetaObject, InternalMember
	{
		public BaseHierarchyMember() : base() { }
		protected BaseHierarchyMember(uint propertyMask) : base(propertyMask) { }
				
		#region ReferencedMember Members
		public int Level
		{
			get
			{
				// Counts parent links until a member with no parent is reached, so a root reports
				// 0 and a root's grandchild reports 2.
				int level = 0;
				Member p = ((Member)this).Parent;

				while (p != null)
				{
					++level;
					p = p.Parent;
				}

				return level;
			}
		}
		#endregion
		#region InternalMember Members
		public abstract string[] ParentsIds
		{
			get;
		}
		#endregion
	}
}

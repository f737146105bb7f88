/*
 * Abstract row of a range. It starts collapsed with capacity and covered both 1, takes its local
 * level from the nearest NodeBase parent, and leaves Expanded and the identity properties to
 * subclasses. FullExpand expands the node, lets the RangeBase walk expand everything inside it,
 * and returns the number of rows it grew by.
 */
using selroTo.Api;
using System.Collections.Generic;

namespace selroTo.ReportingObjects
{
	public abstract class NodeBase : RangeBase, Meta, INotifyObject
	{
		/// <summary>
		/// Не работает для времени
		/// </summary>
		private ushort m_nLocalLevel;

		internal NodeBase(RangeBase rParent, long lIndex, long lLowerIndex, IList<CubeMember> aMembers)
			: base(rParent.Chain, rParent, lIndex, lLowerIndex, aMembers)
		{
			// A parent that is not a NodeBase, such as a chain's top range, gives level 0.
			m_nLocalLevel = (ushort)(Parent == null ? 0 : Parent.LocalLevel + 1);

			m_lCapacity = 1;
			m_lCovered = 1;
		}

		internal NodeBase Parent
		{
			get { return m_ParentRange as NodeBase; }
		}

		internal int LocalLevel
		{
			get { return m_nLocalLevel; }
		}

		public abstract bool Expanded
		{
			get;
			set;
		}

		public virtual bool HasChildren
		{
			get { return false; }
		}

		public override long FullExpand()
		{
			long lBefore = m_lCapacity;
			Expanded = true;
			base.FullExpand();

			return m_lCapacity - lBefore;
		}

		#region IComparable Members

		/// <summary>
		/// Defaults to reference equality; MemberNode overrides it to compare position and
		/// dimension.
		/// </summary>
		public virtual bool Compare(object obj)
		{
			return base.Equals(obj);
		}

		#endregion

		#region Meta interface

		public abstract string Id
		{
			get;
		}
		public abstract string Name
		{
			get;
		}
		public abstract System.DateTime LastUpdated
		{
			get;
		}
		public abstract MetaType MetaType
		{
			get;
		}
		/// <summary>
		/// Subscribing or unsubscribing to either notification throws NotSupportedException.
		/// </summary>
		event NotifyObjectHandler INotifyObject.OnDeleted
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		event NotifyObjectHandler INotifyObject.OnUpdated
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}
		#endregion
	}
}

/*
 * Holds member references tied to one dimension. Adds and index assignments accept only members
 * whose id exists in that dimension's Members and throw garroRenException otherwise.
 * DimensionReference pairs a dimension with such a reference list and forwards Id, Name,
 * LastUpdated and MetaType to that dimension.
 */
using System;
using Api=selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	public class MembersReferences : Api.Collection<Api.Member>, Api.MembersReferences
	{
		private Api.Dimension dimension;

		public MembersReferences(Api.Dimension dimension)
		{
			this.dimension = dimension;
		}
		public override void Add(Api.Member item)
		{
			// The check is by id, so any object whose id is in the dimension is accepted.
			if (dimension.Members.Contains(item.Id))
			{
				base.Add(item);
			}
			else
				throw new garroRenException("exAbsentMemRef");
		}

		public override Api.Member this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				if (dimension.Members.Contains(value.Id))
				{
					base[index] = value;
				}
				else
					throw new garroRenException("exAbsentMemRef");

			}
		}

	}

	public class DimensionReference: Api.DimensionReference
	{
		protected Api.Dimension dim;
		protected MembersReferences members;

		/// <summary>
		/// Leaves dim and members null, so the forwarding properties throw NullReferenceException
		/// when read.
		/// </summary>
		internal DimensionReference()
		{
		}
		internal DimensionReference(Api.Dimension dimension)
		{
			dim = dimension;
			members = new MembersReferences(dimension);
		}

		public Api.Dimension Dimension
		{
			get { return dim; }
		}

		public Api.MembersReferences Members
		{
			get { return members; }
		}

		public string Id
		{
			get { return dim.Id; }
		}

		public DateTime LastUpdated
		{
			get { return dim.LastUpdated; }
		}

		public Api.MetaType MetaType
		{
			get { return dim.MetaType; }
		}

		public string Name
		{
			get { return dim.Name; }
		}

		event Api.NotifyObjectHandler Api.INotifyObject.OnDeleted
		{
			// Subscribing or unsubscribing to either event throws NotSupportedException, so a
			// reference raises no notifications.
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}
		event Api.NotifyObjectHandler Api.INotifyObject.OnUpdated
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

	}
}

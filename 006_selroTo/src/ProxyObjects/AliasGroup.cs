/*
 * Wraps a database alias group in a COM-visible proxy that belongs to a dimension proxy and lazily
 * owns an Aliases proxy collection. AliasToMember, MemberToAlias, Aliases and Dimension call
 * ValidateItem first, so a group marked deleted throws ProxyException. Reading WrappedObject while
 * the group is discarded triggers RestoreItem, which finds the group again by its cached id in the
 * dimension's wrapped AliasGroups. The Aliases proxy, once created, is kept and re-pointed at the
 * current wrapped collection, and Dump, Join and InternalCollections only touch it if it already
 * exists.
 */
using System.Runtime.InteropServices;
using obneDor;
using selroTo.GarroRen;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(_NotifyObject))]
    [ComDefaultInterface(typeof(_AliasGroup))]
    public class AliasGroup : MetaProxy, selroTo.Api.AliasGroup, _AliasGroup, _Meta
	{
		/// <summary>
		/// Link on parent dimension
		/// </summary>
		private Dimension dimension;

		/// <summary>
		/// Link on branches that belongs to 
		/// this alias group
		/// </summary>
		private Aliases aliases;


		public AliasGroup(CollectionProxy parentCollection)
			:base(parentCollection)
		{
		}

		/// <summary>
		/// The dimension is needed for restoring the group and for member lookups; the
		/// single-argument constructor leaves it unset.
		/// </summary>
		public AliasGroup(Dimension dimension, CollectionProxy parentCollection, selroTo.Api.AliasGroup wrappedAliasGroup)
			: base(parentCollection, wrappedAliasGroup)
		{
			this.dimension = dimension;
		}

		internal new selroTo.Api.AliasGroup WrappedObject
		{
			get { return (selroTo.Api.AliasGroup)base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		public virtual selroTo.Api.Member AliasToMember(string strAlias)
		{
			ValidateItem();
			return dimension.EnsureMember(WrappedObject.AliasToMember(strAlias));
		}

		public virtual Aliases Aliases
		{
			get
			{
				ValidateItem();
				// Creating the proxy only once keeps its identity for clients that hold it; later
				// reads re-point it at the current wrapped aliases, which may be a new object
				// after a discard and restore.
				if (aliases == null)
				{
					aliases = new Aliases(dimension, this, WrappedObject.Aliases);
				}
				else
				{
					aliases.WrappedObject = WrappedObject.Aliases;
				}
				return aliases;
			}
		}

		selroTo.Api.Aliases selroTo.Api.AliasGroup.Aliases
		{
			get { return Aliases; }
		}

		public virtual selroTo.Api.Dimension Dimension
		{
			get
			{
				ValidateItem();
				return dimension;
			}
		}
		public string MemberToAlias(string strMemberId)
		{
			ValidateItem();
			return WrappedObject.MemberToAlias(strMemberId);
		}

		public override void Dump(IDumpWriter dumpWriter, string offset)
		{
			base.Dump(dumpWriter, offset);
			if (aliases != null)
				aliases.Dump(dumpWriter, offset + "|\t");
		}
		internal override void Join(IDumpWriter dumpWriter, string intend, IInlineDumpObject iCache)
		{
			DumpHelper.Join(dumpWriter, intend,
				(IDumpCollection)((selroTo.Api.AliasGroup)iCache).Aliases,
				aliases
				);
		}

		#region Overrides

		/// <summary>
		/// Restores the item, that means looking for
		/// corresponding item in the wrapped array
		/// </summary>
		public override bool RestoreItem()
		{
			// Only a discarded group that is not yet deleted is looked up again. The dimension is
			// restored first because its wrapped AliasGroups is the source. A missing id sets
			// isDeleted and stores null, so the group stays discarded.
			if (IsDiscarded && !isDeleted)
			{
				dimension.RestoreItem();

				// Item can be deleted only if parent item was deleted
				if (dimension.IsDeleted)
				{
					isDeleted = true;
				}
				else
				{
					selroTo.Api.AliasGroup item;
					dimension.WrappedObject.AliasGroups.TryGetValue(cachedId, out item);

					if (item == null)
					{
						isDeleted = true;
					}

					WrappedObject = item;
				}
			}
			return !isDeleted;
		}

		#endregion

		#region Overrides

		protected override IDumpCollection[] InternalCollections
		{
			// Returns a null entry rather than reading Aliases, so discarding or synchronizing
			// never creates the collection.
			get { return new IDumpCollection[] { aliases == null ? null : Aliases }; }
		}

		#endregion

		#region _AliasGroup Members

		_Member _AliasGroup.AliasToMember(string strAlias)
		{
			return (_Member)AliasToMember(strAlias);
		}

		_Aliases _AliasGroup.Aliases
		{
			get { return Aliases; }
		}

		_Dimension _AliasGroup.Dimension
		{
			get { return (_Dimension)Dimension; }
		}

		obneDor.MetaType _Meta.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		obneDor.MetaType _AliasGroup.MetaType
		{
			get { return (obneDor.MetaType)MetaType; }
		}

		#endregion
	}
}

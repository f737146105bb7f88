using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Api.Old;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Property values of one property group on a dimension, one per member; items load from the
	/// server for the given cube, dimension and group.
	/// </summary>
	internal abstract class CubeDimensionSpecificPropertyGroupProperties<D>:
		ResettableMetaCollection<CubeProperty, PropertyMemberInfo, CubePropertiesArray>,
		CubeProperties
		where D: ResettableObject, selroTo.Api.CubeDimension, ICubeMembersSource
	{
		protected D m_Dimension;
		protected CubePropertyGroup m_PropertyGroup;

		internal CubeDimensionSpecificPropertyGroupProperties(D dimension, CubePropertyGroup pg):
			base(dimension.Connection)
		{
			m_Dimension = dimension;
			m_PropertyGroup = pg;
		}

		public CubeProperty MemberToProperty(string strMemberId)
		{
			CubeProperty correspondingProperty;
			// Properties are keyed by member Id, so a member maps to its property by the same id,
			// and an unknown member gives null.
			if(TryGetValue(strMemberId, out correspondingProperty))
				return correspondingProperty;
			else
				return null;
		}

		Property Properties.MemberToProperty(string strMemberId)
		{
			return MemberToProperty(strMemberId);
		}

		Property IMetaCollection<Property>.this[int index]
		{
			get { return this[index]; }
		}

		Property IMetaCollection<Property>.this[string id]
		{
			get { return this[id]; }
		}

		Property IMetaCollection<Property>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}

		int IMetaCollection<Property>.IndexOf(Property a)
		{
			return IndexOf(a.Id);
		}

		bool IMetaCollection<Property>.Contains(Property a)
		{
			return Contains(a.Id);
		}

		IList<Property> IMetaCollection<Property>.List
		{
			get
			{
				LoadObjectList();
				List<Property> l = new List<Property>(m_list.Count);
				foreach(Property property in m_list)
					l.Add(property);
				return l;
			}
		}

		void IMetaCollection<Property>.CopyTo(IList<Property> dst)
		{
			LoadObjectList();
			dst.Clear();
			foreach(Property property in m_list)
				dst.Add(property);
		}

		bool IMetaCollection<Property>.TryGetValue(string id, out Property p)
		{
			CubeProperty cp;
			if(TryGetValue(id, out cp))
			{
				p = cp;
				return true;
			}
			else
			{
				p = null;
				return false;
			}
		}

		IEnumerator<Property> IEnumerable<Property>.GetEnumerator()
		{
			return new selroTo.Arrays.ProxyEnumerator<Property, CubeProperty>(GetEnumerator());
		}

		void IEditableMetaCollection<Property>.Add(Property item)
		{
			if(String.IsNullOrEmpty(item.Id))
			{
				try
				{
					// The collection is reset before the server add so the lookup by name below
					// reloads and finds the new item.
					this.Reset();
					((selroToConnection)this.Connection).Proxy.AddItem(item);
				}
				catch
				{
					throw;
				}
				// added element referenced by this object will have not ID => rresolve it by name
				((ResettableObject)item).Id = this[item.Name].Id;
				if(String.IsNullOrEmpty(item.Id))
				{
					throw new garroRenException("exAddItemFailed", null, item.Name);
				}
			}
		}

		IList<Property> IMetaCollection<Property>.GetValues(IList<string> ids)
		{
			return (IList<Property>)GetValues(ids);
		}

		Property Properties.NewItem(selroTo.Api.Member member, string value)
		{
			// A value may only be created for a member that exists in this dimension; the cast
			// requires a CubeMember.
			if(m_Dimension.Members.Contains(member.Id))
				return new CubeSpecificProperty(m_PropertyGroup, (CubeMember)member, value);
			else
				throw new garroRenException("exRefObjectNotExist");
		}

		protected override CubeProperty CreateObject(PropertyMemberInfo pi)
		{
			// The member comes from the dimension through EnsureMember, so a property points at
			// the same object held in the dimension's member list.
			return new CubeSpecificProperty(m_PropertyGroup, pi, m_Dimension.EnsureMember(pi), pi.value);
		}

		protected override System.Collections.Generic.ICollection<PropertyMemberInfo> LoadObjectsMeta()
		{
			// Loads all values of this group at once, scoped by cube, dimension and group Ids.
			return ((selroToConnection)m_connection).Proxy.CubeDimProperties(m_Dimension.Cube.Id, m_Dimension.Id, m_PropertyGroup.Id);
		}

		public override string ContainingElementKind
		{
			get { return Localization.PROPERTY; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_PROPERTIES; }
		}

		public D Dimension
		{
			get { return m_Dimension; }
		}

		#region Events INotifyCollection implementation

		event NotifyCollectionHandler<PropertiesArray> INotifyCollection<PropertiesArray>.OnAdd
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		event NotifyCollectionHandler<PropertiesArray> INotifyCollection<PropertiesArray>.OnDelete
		{
			add { throw new System.NotSupportedException(); }
			remove { throw new System.NotSupportedException(); }
		}

		#endregion Events INotifyCollection implementation
	}

	internal class CubeDimensionSpecificPropertyGroupProperties:
		CubeDimensionSpecificPropertyGroupProperties<CubeDimensionSpecific>
	{
		internal CubeDimensionSpecificPropertyGroupProperties(CubeDimensionSpecific d, CubePropertyGroup pg):
			base(d, pg)
		{}
	}
}

using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Cube property groups of a dimension, loaded from the server proxy by cube id and dimension
	/// id. They are also exposed through the plain PropertyGroup interfaces by casting each item.
	/// </summary>
	internal abstract class CubeDimensionPropertyGroups<D>
		: ResettableMetaCollection<selroTo.Api.CubePropertyGroup, PropertyGroupInfo, selroTo.Api.CubePropertyGroupsArray>
		, selroTo.Api.IEditableMetaCollection<selroTo.Api.CubePropertyGroup>
		, selroTo.Api.CubePropertyGroups
		, selroTo.Api.IEditableMetaCollection<selroTo.Api.PropertyGroup>
		, selroTo.Api.PropertyGroups
		where D : ResettableObject, selroTo.Api.CubeDimension, ICubeMembersSource
	{
		protected D m_Dimension;

		public CubeDimensionPropertyGroups(D d)
			: base(d.Connection) {
			m_Dimension = d;
		}

		PropertyGroup IMetaCollection<PropertyGroup>.this[int index] { get { return this[index]; } }
		PropertyGroup IMetaCollection<PropertyGroup>.this[string id] { get { return this[id]; } }
		PropertyGroup IMetaCollection<PropertyGroup>.ItemEx(string id, out int index) { return ItemEx(id, out index); }
		/// <summary>
		/// Lookup is by id only, so a different instance with the same id counts as contained.
		/// </summary>
		int IMetaCollection<PropertyGroup>.IndexOf(PropertyGroup a) { return IndexOf(a.Id); }
		bool IMetaCollection<PropertyGroup>.Contains(PropertyGroup a) { return Contains(a.Id); }

		/// <summary>
		/// Returns a new list on each call after loading, so changes to it do not reach the
		/// collection.
		/// </summary>
		IList<PropertyGroup> IMetaCollection<PropertyGroup>.List {
			get {
				LoadObjectList();
				List<PropertyGroup> l = new List<PropertyGroup>(m_list.Count);
				foreach (var i in m_list) l.Add(i);
				return l;
			}
		}

		void IMetaCollection<PropertyGroup>.CopyTo(IList<PropertyGroup> dst) {
			LoadObjectList();
			dst.Clear();
			foreach (var i in m_list) dst.Add(i);
		}

		bool IMetaCollection<PropertyGroup>.TryGetValue(string id, out PropertyGroup pg) {
			Api.CubePropertyGroup cpg;
			if (TryGetValue(id, out cpg)) {
				pg = cpg;
				return true;
			}
			else {
				pg = null;
				return false;
			}
		}

		IEnumerator<PropertyGroup> IEnumerable<PropertyGroup>.GetEnumerator()
		{ return new selroTo.Arrays.ProxyEnumerator<Api.PropertyGroup, Api.CubePropertyGroup>(GetEnumerator()); }


		PropertyGroup Api.PropertyGroups.NewItem(string name) { throw new NotSupportedException(); }

		/// <summary>
		/// Only items without an id are sent to the server, and an item that already has an id is
		/// silently ignored. The cast to CubePropertyGroup throws for a group of any other kind.
		/// </summary>
		void IEditableMetaCollection<PropertyGroup>.Add(PropertyGroup item) {
			if (string.IsNullOrEmpty(item.Id)) {
				try {
					((selroToConnection)Connection).Proxy.AddItem((CubePropertyGroup)item);
				}
				catch {
					throw;
				}
				((ResettableObject)item).Id = this[item.Name].Id;
				// Throws when the name lookup still yields no id after the add.
				if (string.IsNullOrEmpty(item.Id))
					throw new garroRenException("exAddItemFailed", null, item.Name);
			}
		}

		IList<PropertyGroup> IMetaCollection<PropertyGroup>.GetValues(IList<string> ids) { return (IList<PropertyGroup>)GetValues(ids); }


		protected override System.Collections.Generic.ICollection<PropertyGroupInfo> LoadObjectsMeta()
		{ return ((selroToConnection)m_connection).Proxy.CubeDimPropertyGroups(m_Dimension.Cube.Id, m_Dimension.Id); }

		public override string ContainingElementKind { get { return Localization.PROPERTY_GROUP; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_PROPERTY_GROUPS; } }

		/// <summary>
		/// Routes through the explicit interface so both Add paths share the same server call.
		/// </summary>
		public override void Add(Api.CubePropertyGroup item) { ((Api.IEditableMetaCollection<Api.PropertyGroup>)this).Add(item); }

		event NotifyCollectionHandler<PropertyGroupsArray> INotifyCollection<PropertyGroupsArray>.OnAdd {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		event NotifyCollectionHandler<PropertyGroupsArray> INotifyCollection<PropertyGroupsArray>.OnDelete {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}
	}

	internal class CubeDimensionSpecificPropertyGroups
		: CubeDimensionPropertyGroups<CubeDimensionSpecific>
	{
		internal CubeDimensionSpecificPropertyGroups(CubeDimensionSpecific d) : base(d) { }
		protected override Api.CubePropertyGroup CreateObject(PropertyGroupInfo pgi)
		{ return new CubeDimensionSpecificPropertyGroup(m_Dimension, pgi); }
	}

	internal class CubeDimensionSharedWithOverridePropertyGroups
		: CubeDimensionPropertyGroups<CubeDimensionSharedWithOverride>
	{
		internal CubeDimensionSharedWithOverridePropertyGroups(CubeDimensionSharedWithOverride d) : base(d) { }

		/// <summary>
		/// Creation is delegated to the dimension, which chooses between specific and referenced
		/// group types.
		/// </summary>
		protected override Api.CubePropertyGroup CreateObject(PropertyGroupInfo pgi) { return m_Dimension.CreatePropertyGroup(pgi); }
	}
}

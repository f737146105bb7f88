using System;
using System.Collections.Generic;
using System.Linq;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Cube-side view of a database property group. Items are wrapped from the referenced database
	/// collection, and the untyped interface members pass through to the typed ones.
	/// </summary>
	internal abstract class CubeDimensionSharedDirectPropertyGroupProperties<D> : ResettableSharedDirectMetaCollection
        <CubeProperty, selroTo.Api.Property, DatabaseDimensionPropertyGroupProperties, Api.CubePropertiesArray>, CubeProperties
        where D: ResettableObject, CubeDimension, ICubeMembersSource
	{
		protected D m_Dimension;

        internal CubeDimensionSharedDirectPropertyGroupProperties(D dimension, Properties ref_properties)
            : base((DatabaseDimensionPropertyGroupProperties)ref_properties)
		{
			m_Dimension = dimension;
		}

		#region реализация интерфейса Properties

		/// Получить свойство, соответствующее мемберу
        public CubeProperty MemberToProperty(string strMemberId)
        {
            CubeProperty hr;
            if (this.TryGetValue(strMemberId, out hr))
                return hr;
            return null;
        }
        Property Properties.MemberToProperty(string strMemberId)
        {
            return MemberToProperty(strMemberId);
        }

        Api.Property IMetaCollection<Api.Property>.this[int index]
        {
            get { return this[index]; }
        }

        Api.Property IMetaCollection<Api.Property>.this[string id]
        {
            get { return this[id]; }
        }
        
        Api.Property IMetaCollection<Api.Property>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        int IMetaCollection<Api.Property>.IndexOf(Api.Property a)
        {
            // Lookup is by id only, so any property with a matching id counts as a match.
            return IndexOf(a.Id);
        }

        bool IMetaCollection<Api.Property>.Contains(Api.Property a)
        {
            return this.Contains(a.Id);
        }

        IList<Api.Property> IMetaCollection<Api.Property>.List
        {
            // Loads the list if needed and returns a new copy; changing it does not change this
            // collection.
            get
            {
                LoadObjectList();
                var ret = new List<Api.Property>(m_list.Count);
                foreach (var x in m_list) ret.Add(x);
                return ret;
            }
        }

        void IMetaCollection<Api.Property>.CopyTo(IList<Api.Property> dst)
        {
            LoadObjectList();
            // Clears the target first, so it ends up holding exactly the current items.
            dst.Clear();
            foreach (var x in m_list)
                dst.Add(x);
        }

        bool IMetaCollection<Api.Property>.TryGetValue(string id, out Api.Property p)
        {
            CubeProperty cp;
            if (this.TryGetValue(id, out cp))
            { p = cp; return true; }
            p = null; return false;
        }

        IEnumerator<Api.Property> IEnumerable<Api.Property>.GetEnumerator()
        {
            return new ProxyEnumerator<Api.Property, CubeProperty>(GetEnumerator());
        }

        /// <summary>
        /// Same steps as the database collection: only items without an id go to the server. The id
        /// is then read back by name after the reset. The item must be a CubeProperty, otherwise
        /// the cast throws.
        /// </summary>
        void IEditableMetaCollection<Api.Property>.Add(Api.Property item)
        {
            if (item.Id == null || item.Id == string.Empty)
            {
                try
                {
                    Reset();
                    ((selroToConnection)m_Dimension.Connection).Proxy.AddItem((CubeProperty)item);
                }
                catch { throw; }
                ((ResettableObject)item).Id = this[item.Name].Id;
                if (item.Id == null || item.Id == string.Empty)
                    throw new garroRenException("exAddItemFailed", null, item.Name);
            }
        }
        IList<Api.Property> IMetaCollection<Api.Property>.GetValues(IList<string> ids)
        {
            // This cast works only if GetValues returns something that implements IList of
            // Api.Property.
            return (IList<Api.Property>)GetValues(ids);
        }

        /// <summary>
        /// Values cannot be created from the cube side.
        /// </summary>
        Api.Property Properties.NewItem(Member member, string value)
        {
            throw new NotSupportedException();
        }

		#endregion

		#region Предоставляем обработчик жесткой типизации input объекта

		protected override CubeProperty CreateObject(Api.Property a)
        {
            return new CubeSharedDirectProperty(m_Dimension, a);
		}

		#endregion

		public override string ContainingElementKind { get { return Localization.PROPERTY; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_PROPERTIES; } }

		/// <summary>
		/// Both the typed and the untyped Add go through the same server path.
		/// </summary>
		public override void Add(CubeProperty item)
		{
			((selroTo.Api.IEditableMetaCollection<Api.Property>)this).Add(item);
		}
		public D Dimension { get { return m_Dimension; } }

        /// <summary>
        /// Change notifications are not offered here; subscribing or unsubscribing throws
        /// NotSupportedException.
        /// </summary>
        event NotifyCollectionHandler<Api.PropertiesArray> INotifyCollection<Api.PropertiesArray>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
        event NotifyCollectionHandler<Api.PropertiesArray> INotifyCollection<Api.PropertiesArray>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
	}

    /// <summary>
    /// Links a shared direct dimension to the properties of the group it refers to.
    /// </summary>
    internal class CubeDimensionSharedDirectPropertyGroupProperties : CubeDimensionSharedDirectPropertyGroupProperties<CubeDimensionSharedDirect>
    {
        internal CubeDimensionSharedDirectPropertyGroupProperties(CubeDimensionSharedDirectPropertyGroup pg)
            : base(pg.Dimension, pg.ReferencedPropertyGroup.Properties) { }
    }
}

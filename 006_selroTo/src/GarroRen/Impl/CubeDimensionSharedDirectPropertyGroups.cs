/*
 * Exposes the property groups of a shared cube dimension by wrapping each property group of the
 * referenced database dimension. The base collection is built over
 * d.ReferencedDimension.PropertyGroups and calls CreateObject to turn each source group into a
 * CubeDimensionSharedDirectPropertyGroup tied to the stored dimension. The explicit interface
 * members let the same object serve as a collection of plain PropertyGroup. Lookups, enumeration
 * and copies delegate to the cube-typed members and hand back the same wrapper objects upcast,
 * never new ones.
 */
using System;
using System.Collections.Generic;
using selroTo.Arrays;
using a = selroTo.Api;
using selroTo.Api;
using selroTo.ProxyObjects;
using D = selroTo.Api.PropertyGroup;

namespace selroTo.GarroRen.Impl
{
    internal class CubeDimensionSharedDirectPropertyGroups : ResettableSharedDirectMetaCollection<Api.CubePropertyGroup, a.PropertyGroup, DatabaseDimensionPropertyGroups, Api.CubePropertyGroupsArray>, Api.CubePropertyGroups
    {
        /// <summary>
        /// Handed to every wrapper that CreateObject builds, so all groups in this collection share
        /// one dimension.
        /// </summary>
        private CubeDimensionSharedDirect m_Dimension;
        internal CubeDimensionSharedDirectPropertyGroups(CubeDimensionSharedDirect d)
            : base(d.ReferencedDimension.PropertyGroups)
        {
            m_Dimension = d;
        }

        a.PropertyGroup IMetaCollection<a.PropertyGroup>.this[int index] { get { return this[index]; } }

        a.PropertyGroup IMetaCollection<a.PropertyGroup>.this[string id] { get { return this[id]; } }

        a.PropertyGroup IMetaCollection<D>.ItemEx(string id, out int index)
        {
            return this.ItemEx(id, out index);
        }

        /// <summary>
        /// Matches by Id rather than by reference, so a database PropertyGroup with the same Id as
        /// a wrapper counts as found and yields that wrapper's index.
        /// </summary>
        int IMetaCollection<a.PropertyGroup>.IndexOf(D item) { return IndexOf(item.Id); }

        bool IMetaCollection<a.PropertyGroup>.Contains(D item) { return Contains(item.Id); }

        /// <summary>
        /// Builds a new list on each read, after LoadObjectList has filled m_list; changes to the
        /// returned list do not reach the collection.
        /// </summary>
        IList<a.PropertyGroup> IMetaCollection<a.PropertyGroup>.List
        {
            get
            {
                LoadObjectList();
                List<a.PropertyGroup> l = new List<a.PropertyGroup>(m_list.Count);
                foreach (Api.CubePropertyGroup t in m_list)
                    l.Add(t);
                return l;
            }
        }

        /// <summary>
        /// Clears dst first, so afterwards it holds exactly the loaded groups in collection order.
        /// </summary>
        void IMetaCollection<a.PropertyGroup>.CopyTo(System.Collections.Generic.IList<a.PropertyGroup> dst)
        {
            LoadObjectList();
            dst.Clear();
            foreach (Api.CubePropertyGroup t in m_list)
            {
                dst.Add(t);
            }
        }

        /// <summary>
        /// Unwraps the cube-typed lookup; on a miss pg is set to null and false is returned.
        /// </summary>
        bool IMetaCollection<a.PropertyGroup>.TryGetValue(string id, out a.PropertyGroup pg)
        {
            Api.CubePropertyGroup pgc;
            if (this.TryGetValue(id, out pgc))
            {
                pg = pgc;
                return true;
            }
            pg = null;
            return false;
        }

        System.Collections.Generic.IEnumerator<selroTo.Api.PropertyGroup> System.Collections.Generic.IEnumerable<selroTo.Api.PropertyGroup>.GetEnumerator()
        {
            // Adapts the cube-typed enumerator, so callers iterating as PropertyGroup receive the
            // same wrapper objects.
            return new ProxyEnumerator<D, Api.CubePropertyGroup>(GetEnumerator());
        }

        IList<selroTo.Api.PropertyGroup> selroTo.Api.IMetaCollection<selroTo.Api.PropertyGroup>.GetValues(IList<string> ids)
        {
            return (IList<selroTo.Api.PropertyGroup>)GetValues(ids);
        }

        void a.IEditableMetaCollection<D>.Add(D item)
        {
            Add((Api.CubePropertyGroup)item);
        }

        a.PropertyGroup a.PropertyGroups.NewItem(string name)
        {
            return this.NewItem(name);
        }

        /// <summary>
        /// Called by the base collection for each source property group; the wrapper keeps a
        /// reference to that source group rather than a copy of its fields.
        /// </summary>
        protected override Api.CubePropertyGroup CreateObject(D pg)
        {
            return new CubeDimensionSharedDirectPropertyGroup(m_Dimension, pg);
        }

        public override string ContainingElementKind { get { return Localization.PROPERTY_GROUP; } }

        /// <summary>
        /// Names cube property groups, while the containing kind stays the plain property group.
        /// </summary>
        public override string TargetCollectionKind { get { return Localization.CUBE_PROPERTY_GROUPS; } }

        public override void Add(Api.CubePropertyGroup item) { throw new NotImplementedException(); }

        public Api.CubePropertyGroup NewItem(string name) { throw new NotImplementedException(); }

        event a.NotifyCollectionHandler<a.PropertyGroupsArray> a.INotifyCollection<a.PropertyGroupsArray>.OnAdd { add { throw new NotImplementedException(); } remove { throw new NotImplementedException(); } }

        event a.NotifyCollectionHandler<a.PropertyGroupsArray> a.INotifyCollection<a.PropertyGroupsArray>.OnDelete { add { throw new NotImplementedException(); } remove { throw new NotImplementedException(); } }
    }
}

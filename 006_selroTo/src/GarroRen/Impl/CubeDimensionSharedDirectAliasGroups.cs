/*
 * Presents a cube dimension's alias groups as a view over the alias groups of the database
 * dimension it references. The base class takes that database collection as its source and calls
 * CreateObject to wrap each source AliasGroup in a CubeDimensionSharedDirectAliasGroup bound to
 * this cube dimension. The explicit IMetaCollection<AliasGroup> and AliasGroups members only
 * forward to the typed base members, passing each CubeAliasGroup on as an AliasGroup. Adding an
 * item without an Id sends it through the connection's proxy and then reads its Id back by name.
 * Subscribing to the add or delete notifications throws.
 */
using selroTo.Api;
using System;
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal class CubeDimensionSharedDirectAliasGroups :
        ResettableSharedDirectMetaCollection<CubeAliasGroup, AliasGroup, DatabaseDimensionAliasGroups, CubeAliasGroupsArray>,
        CubeAliasGroups
    {
        /// <summary>
        /// The cube dimension handed to every wrapper that CreateObject and NewItem build.
        /// </summary>
        private CubeDimensionSharedDirect m_Dimension;

        /// <summary>
        /// The source is the referenced database dimension's AliasGroups, so Count, IndexOf,
        /// Contains and id lookups in the base class are answered by that collection.
        /// </summary>
        internal CubeDimensionSharedDirectAliasGroups(CubeDimensionSharedDirect d)
			: base(d.ReferencedDimension.AliasGroups)
		{
			m_Dimension = d;
        }

        #region IMetaCollection

        #region IList<AliasGroups> Members

        AliasGroup IMetaCollection<AliasGroup>.this[int index]
		{
            get { return this[index]; }
		}

        AliasGroup IMetaCollection<AliasGroup>.this[string id]
        {
            get { return this[id]; }
        }

        AliasGroup IMetaCollection<AliasGroup>.ItemEx(string id, out int index)
		{
			return ItemEx(id, out index);
		}

		int IMetaCollection<AliasGroup>.IndexOf(AliasGroup a)
		{
			// Matches by Id only, so any AliasGroup with the same Id counts as found; a null
			// argument throws when its Id is read.
			return IndexOf(a.Id);
		}

		bool IMetaCollection<AliasGroup>.Contains(AliasGroup a)
		{
			return Contains(a.Id);
		}

        IList<AliasGroup> IMetaCollection<AliasGroup>.List
        {
            get
            {
                // Creates a wrapper for every empty source slot first, so the fresh copy returned
                // holds no empty slots.
                this.LoadObjectList();
                List<AliasGroup> retval = new List<AliasGroup>(m_list.Count);
                foreach (CubeAliasGroup t in m_list)
                {
                    retval.Add(t);
                }
                return retval;
            }
        }
        void IMetaCollection<AliasGroup>.CopyTo(IList<AliasGroup> dst)
        {
            this.LoadObjectList();
            dst.Clear();
            foreach (CubeAliasGroup t in m_list)
                dst.Add(t);
            return;
        }

		bool IMetaCollection<AliasGroup>.TryGetValue(string id, out AliasGroup ag)
		{
            CubeAliasGroup t;
			if (TryGetValue(id, out t))
			{
				ag = t;
				return true;
			}
			ag = null;
			return false;
		}
        #endregion IList<Meta> Members

        #region IEnumerable<Meta> Members

        IEnumerator<AliasGroup> IEnumerable<AliasGroup>.GetEnumerator()
		{
            // Adapts the base enumerator, which fills every slot before enumerating.
            return new Arrays.ProxyEnumerator<AliasGroup, CubeAliasGroup>(GetEnumerator());
		}
        #endregion IEnumerable<Meta> Members

		#endregion IMetaCollection

        protected override CubeAliasGroup CreateObject(AliasGroup ag)
		{
            return new CubeDimensionSharedDirectAliasGroup(m_Dimension, ag);
        }

        public override string ContainingElementKind
        {
            get { return Localization.ALIAS_GROUP; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.CUBE_ALIAS_GROUPS; }
        }

        #region IEditableMetaCollection Members

		void IEditableMetaCollection<AliasGroup>.Add(AliasGroup item)
        {
            // The cast throws InvalidCastException for an AliasGroup that is not a CubeAliasGroup.
            Add((CubeAliasGroup)item);
        }

        IList<AliasGroup> IMetaCollection<AliasGroup>.GetValues(IList<string> ids)
        {
            List<AliasGroup> retval = new List<AliasGroup>();
            // Ids that are not found come back as null entries in the same position, keeping the
            // result aligned with ids.
            foreach (CubeAliasGroup t in GetValues(ids))
                retval.Add(t);
            return retval;
        }

		#endregion IEditableMetaCollection Members

        #region owner functions

        public override void Add(CubeAliasGroup item)
        {
            // Only an item without an Id is sent to the server; the base Add is not called, so the
            // item is not appended to the local slot list here.
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)m_Dimension.Connection).Proxy.AddItem(item);
				}
				catch
				{
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;
                // The Id was copied from the object the id indexer returns for the item's Name,
                // which the base class creates from the source collection; an empty Id there is
                // reported as a failed add.
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, item.Name);
                }
            }
        }

        public CubeAliasGroup NewItem(string name)
        {
            // The wrapper is returned without being added to this collection; a null result from
            // EnsureNewAliasGroup yields null.
            AliasGroup m = m_Dimension.EnsureNewAliasGroup(name);
            if (m != null)
            {
                return new CubeDimensionSharedDirectAliasGroup(m_Dimension, m);
            }
            return null;
        }
        #endregion owner functions

        AliasGroup AliasGroups.NewItem(string name)
        {
            return NewItem(name);
        }

        event NotifyCollectionHandler<AliasGroupsArray> INotifyCollection<AliasGroupsArray>.OnAdd
        {
            // These are the AliasGroupsArray notifications; subscribing throws
            // NotSupportedException, as for the CubeAliasGroupsArray ones in the base class.
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event NotifyCollectionHandler<AliasGroupsArray> INotifyCollection<AliasGroupsArray>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}

/*
 * Exposes the subsets of a shared cube dimension as a read-only collection. The base class is
 * handed the referenced database dimension's Subsets collection as its source. CreateObject wraps
 * each source subset in a CubeDimensionSharedDirectSubset tied to this cube dimension and its
 * alias groups. The explicit IMetaCollection<Subset> members forward to the CubeSubset-typed
 * members of the base and upcast the results, so one collection serves both interfaces. Adding
 * items, creating items and subscribing to add or delete events all throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Sg = System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal class CubeDimensionSharedDirectSubsets : ResettableSharedDirectMetaCollection<selroTo.Api.CubeSubset, selroTo.Api.Subset, DatabaseDimensionSubsets, selroTo.Api.CubeSubsetsArray>,
        selroTo.Api.CubeSubsets, selroTo.Api.Subsets, IResettable
    {
        private CubeDimensionSharedDirect m_Dimension;

        internal CubeDimensionSharedDirectSubsets(CubeDimensionSharedDirect d)
            : base(d.ReferencedDimension.Subsets)
        {
            // Kept so CreateObject can attach each wrapper to this cube dimension rather than to
            // the referenced database dimension.
            m_Dimension = d;
        }

        //START IMPLEMENT COM
        selroTo.Api.Subset selroTo.Api.IMetaCollection<selroTo.Api.Subset>.this[int index]
        {
            get
            {
                // Forwards to the CubeSubset indexer; a CubeSubset is also a Subset, so no
                // conversion is needed.
                return this[index];
            }
        }

        selroTo.Api.Subset selroTo.Api.IMetaCollection<selroTo.Api.Subset>.this[string id]
        {
            get
            {
                return this[id];
            }
        }

        selroTo.Api.Subset selroTo.Api.IMetaCollection<selroTo.Api.Subset>.ItemEx(string id, out int index)
        {
            return ItemEx(id, out index);
        }

        int selroTo.Api.IMetaCollection<selroTo.Api.Subset>.IndexOf(selroTo.Api.Subset a)
        {
            // Lookup goes by Id only, so any Subset object with a matching Id counts; a null
            // argument throws NullReferenceException on a.Id.
            return IndexOf(a.Id);
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Subset>.Contains(selroTo.Api.Subset a)
        {
            return Contains(a.Id);
        }

        Sg.IList<selroTo.Api.Subset> selroTo.Api.IMetaCollection<selroTo.Api.Subset>.List
        {
            get
            {
                // The list must be loaded before m_list is read; the caller receives a new List,
                // so changing it leaves this collection untouched.
                this.LoadObjectList();
                List<selroTo.Api.Subset> result = new List<selroTo.Api.Subset>(this.m_list.Count);
                foreach (selroTo.Api.CubeSubset item in this.m_list)
                {
                    result.Add(item);
                }
                return result;
            }
        }

        void selroTo.Api.IMetaCollection<selroTo.Api.Subset>.CopyTo(Sg.IList<selroTo.Api.Subset> dst)
        {
            this.LoadObjectList();
            // The destination is cleared first, so its earlier contents are lost even when this
            // collection is empty.
            dst.Clear();
            foreach (selroTo.Api.CubeSubset item in this.m_list)
            {
                dst.Add(item);
            }
        }

        bool selroTo.Api.IMetaCollection<selroTo.Api.Subset>.TryGetValue(string id, out selroTo.Api.Subset s)
        {
            selroTo.Api.CubeSubset b;
            if (TryGetValue(id, out b))
            {
                s = b;
                return true;
            }
            // On a miss the out value is null and false is returned.
            s = null;

            return false;
        }

        Sg.IEnumerator<selroTo.Api.Subset> Sg.IEnumerable<selroTo.Api.Subset>.GetEnumerator()
        {
            // The CubeSubset enumerator is wrapped so callers can enumerate the same items as
            // Subset.
            return new selroTo.Arrays.ProxyEnumerator<selroTo.Api.Subset, selroTo.Api.CubeSubset>(this.GetEnumerator());
        }

        protected override selroTo.Api.CubeSubset CreateObject(selroTo.Api.Subset s)
        {
            // Each source subset gets its own wrapper, which shares this dimension's alias groups.
            return new CubeDimensionSharedDirectSubset(m_Dimension, m_Dimension.AliasGroups, s);
        }

        //END IMPLEMENT COM

        public override string ContainingElementKind
        {
            get
            {
                return Localization.SUBSET;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.CUBE_SUBSETS;
            }
        }

        public selroTo.Api.Subset NewItem(string name)
        {
            throw new NotSupportedException();
        }

        public void Add(selroTo.Api.Subset item)
        {
            throw new NotSupportedException();
        }

        Sg.IList<selroTo.Api.Subset> selroTo.Api.IMetaCollection<selroTo.Api.Subset>.GetValues(Sg.IList<string> ids)
        {
            // The base result is cast, not copied; the cast succeeds only if that object also
            // implements IList<Subset>.
            return (Sg.IList<selroTo.Api.Subset>)GetValues(ids);
        }

        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.SubsetsArray> selroTo.Api.INotifyCollection<selroTo.Api.SubsetsArray>.OnAdd
        {
            // Both subscribing and unsubscribing throw, so no handler can be attached through the
            // SubsetsArray event interface.
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }

        event selroTo.Api.NotifyCollectionHandler<selroTo.Api.SubsetsArray> selroTo.Api.INotifyCollection<selroTo.Api.SubsetsArray>.OnDelete
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }
    }
}

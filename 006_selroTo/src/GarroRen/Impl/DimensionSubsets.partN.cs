/*
 * Loads and builds the subsets of a dimension. The generic base asks the abstract LoadSubsetsMeta
 * for SubsetInfo records and drops any whose Id is "all", ignoring case. It turns each remaining
 * record into an item through CreateSubset. DatabaseDimensionSubsets fills the records from the
 * connection proxy by dimension id. It adds new subsets through the proxy and reads back their Id
 * by name, and it deletes subsets through the proxy before removing them locally.
 */
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal abstract class DimensionSubsets<D, S, ARRAY> : ResettableMetaCollection<S, SubsetInfo, ARRAY>
        where D : ResettableObject, selroTo.Api.Dimension
        where S : class, selroTo.Api.Subset
        where ARRAY : selroTo.Api.MetaArray
    {
        protected D m_Dimension;

        protected abstract SubsetInfo[] LoadSubsetsMeta();

        protected abstract S CreateSubset(D dimension, SubsetInfo i);

        internal DimensionSubsets(D dimension)
            : base(dimension.Connection)
        {
            m_Dimension = dimension;
        }

        protected override ICollection<SubsetInfo> LoadObjectsMeta()
        {
            List<SubsetInfo> subsets = new List<SubsetInfo>();
            foreach (SubsetInfo info in LoadSubsetsMeta())
            {
                // The comparison ignores case, so "ALL" and "All" are dropped too; for ids {"all",
                // "Top10"} only "Top10" is kept.
                if (string.Compare(info.Id, "all", true) != 0)
                {
                    subsets.Add(info);
                }
            }
            // The filtered list is returned as an array, so the base class gets a collection that
            // no longer changes.
            return subsets.ToArray();
        }

        protected override S CreateObject(SubsetInfo i)
        {
            return CreateSubset(m_Dimension, i);
        }
    }

    internal class DatabaseDimensionSubsets : DimensionSubsets<DatabaseDimension, selroTo.Api.Subset, selroTo.Api.SubsetsArray>, selroTo.Api.Subsets, IResettable
    {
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
                return Localization.Database_SUBSETS;
            }
        }

        /// <summary>
        /// This only builds the object; it is not part of the collection or the server until Add is
        /// called with it.
        /// </summary>
        public selroTo.Api.Subset NewItem(string name)
        {
            return new DatabaseDimensionSubset(m_Dimension, m_Dimension.AliasGroups, name);
        }

        internal DatabaseDimensionSubsets(DatabaseDimension d)
            : base(d)
        {
        }

        //END IMPLEMENT COM

        public override void Add(selroTo.Api.Subset item)
        {
            // Only items with an empty Id are processed; an item that already has an Id is ignored
            // with no error.
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    // The collection is reset before the proxy call, and the name lookup below
                    // reads it after that reset.
                    Reset();
                    ((selroToConnection)Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;

                // The Id comes from the entry found under the item's Name; if that Id is still
                // empty, the add is reported as failed with the item's name.
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, new object[] { item.Name });
                }
            }
        }

        public override void RemoveAt(int nIndex)
        {
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            selroTo.Api.Subset subset;
            if (TryGetValue(id, out subset))
            {
                ((selroToConnection)Connection).Proxy.Delete(subset);
                base.RemoveAt(id);
            }
            base.RemoveAt(id);
        }

        protected override selroTo.Api.Subset CreateSubset(DatabaseDimension dimension, SubsetInfo i)
        {
            return new DatabaseDimensionSubset(m_Dimension, m_Dimension.AliasGroups, i);
        }

        protected override SubsetInfo[] LoadSubsetsMeta()
        {
            // Subsets are fetched from the proxy by this collection's dimension Id on every load.
            return ((selroToConnection)m_connection).Proxy.Subsets(m_Dimension.Id);
        }
    }
}

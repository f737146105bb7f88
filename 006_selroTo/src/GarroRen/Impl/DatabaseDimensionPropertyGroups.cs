/*
 * Loads the property groups of one database dimension and adds new ones. Metadata comes from the
 * connection's proxy for the dimension id, and each entry becomes a
 * DatabaseDimensionPropertyGroup. Adding a group that has no Id sends it to the server, then reads
 * the assigned Id back from this collection by the item's name.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;

using selroTo;
using selroTo.Arrays;
using selroTo.ProxyObjects;
using a = selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseDimensionPropertyGroups : ResettableMetaCollection<a.PropertyGroup, PropertyGroupInfo, a.PropertyGroupsArray>, a.PropertyGroups
    {
        protected DatabaseDimension m_Dimension;
        internal DatabaseDimensionPropertyGroups(DatabaseDimension d)
            : base(d.Connection)
        {
            m_Dimension = d;
        }

        public override string ContainingElementKind { get { return Localization.PROPERTY_GROUP; } }

        public override string TargetCollectionKind { get { return Localization.Database_PROPERTY_GROUPS; } }

        public a.PropertyGroup NewItem(string name)
        {
            return new DatabaseDimensionPropertyGroup(m_Dimension, name);
        }

        /// <summary>
        /// Acts only when the item's Id is null or empty; an item that already has an Id leaves the
        /// collection unchanged.
        /// </summary>
        public override void Add(a.PropertyGroup item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    // The collection is reset before the server call, so the lookup by item.Name
                    // below reads the list as it is after the add.
                    Reset();
                    ((selroToConnection)Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }
            ((ResettableObject)item).Id = this[item.Name].Id;
                // An empty Id after the lookup counts as a failed add, and the exception carries
                // the item's name.
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, new object[] { item.Name });
                }
            }
        }

        protected override ICollection<PropertyGroupInfo> LoadObjectsMeta()
        {
            return ((selroToConnection)m_connection).Proxy.PropertyGroups(m_Dimension.Id);
        }

        protected override a.PropertyGroup CreateObject(PropertyGroupInfo pgi)
        {
            return new DatabaseDimensionPropertyGroup(m_Dimension, pgi);
        }
    }
}

/*
 * Holds the alias groups of one database dimension, fetched from the server through the
 * connection's proxy using the dimension's Id and cached by the base class until Reset. Each
 * fetched AliasGroupInfo becomes a DatabaseDimensionAliasGroup bound to the dimension, while
 * NewItem builds an unsaved one from a name. Add sends an item without an Id to the server and
 * then reloads to learn the Id it was given.
 */
using selroTo.Api;
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseDimensionAliasGroups :
        ResettableMetaCollection<AliasGroup, AliasGroupInfo, AliasGroupsArray>, AliasGroups
    {
        protected DatabaseDimension m_dimension;

		internal DatabaseDimensionAliasGroups(DatabaseDimension d)
            : base(d.Connection)
		{
			m_dimension = d;
		}

        public override string ContainingElementKind
        {
            get { return Localization.ALIAS_GROUP; }
        }

        public override string TargetCollectionKind
        {
            get { return Localization.Database_ALIAS_GROUPS; }
        }

        public AliasGroup NewItem(string name)
        {
			return new DatabaseDimensionAliasGroup(m_dimension, name);
        }

        protected override System.Collections.Generic.ICollection<AliasGroupInfo> LoadObjectsMeta()
        {
            return ((selroToConnection)m_connection).Proxy.AliasGroups(m_dimension.Id);
        }
        protected override AliasGroup CreateObject(AliasGroupInfo pgi)
        {
            return new DatabaseDimensionAliasGroup(m_dimension, pgi);
        }
        #region owner functions

        public override void Add(AliasGroup item)
        {
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    // Clearing the cache first makes the name lookup below fetch the list again,
                    // so the new group is present; the cache is cleared even when AddItem throws.
                    Reset();
                    ((selroToConnection)Connection).Proxy.AddItem(item);
                }
                catch
				{
                    throw;
                }

                ((ResettableObject)item).Id = this[item.Name].Id;
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, item.Name);
                }
            }
        }
        #endregion owner functions
    }
}

/*
 * Keeps the access-right entries of one dimension as a list kept in step with the server through
 * the connection proxy. Loading asks the proxy for DimensionAccessRightGroup records of the
 * dimension, using a blank instance bound to the dimension and the shared principals as the reader
 * factory. Add and both RemoveAt overloads send the change to the proxy before they touch the
 * local list, so a failed call leaves the list unchanged. NewItem only builds local objects with
 * default rights, and these reach the server only through Add.
 */
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class DimensionAccessRightGroups : ResettableMetaCollection<Api.DimensionAccessRightGroup, DimensionAccessRightGroup, Api.DimensionAccessRightGroupsArray>, Api.DimensionAccessRightGroups
    {
        private Api.Dimension m_Dimension;
        SecurityPrincipals m_principals;
        bool m_byGroup;
        public DimensionAccessRightGroups(Api.Dimension Dimension, SecurityPrincipals principals, bool byGroup)
            : base(Dimension.Database.Connection)
        {
            m_Dimension = Dimension;
            m_principals = principals;
            m_byGroup = byGroup;
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.DIMENSION_ACCESS_RIGHTER_GROUP;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.DIMENSION_ACCESS_RIGHTER_GROUPS;
            }
        }

        protected override System.Collections.Generic.ICollection<DimensionAccessRightGroup> LoadObjectsMeta()
        {
            // Each record comes back as a DimensionAccessRightGroup made by the blank reader, and
            // CreateObject hands it on without change.
            return ((selroToConnection)m_connection).Proxy.MetaObjects<DimensionAccessRightGroup>(DimensionAccessRightGroup.CreateReadCreator(m_Dimension, m_principals), m_Dimension, true);
        }

        protected override Api.DimensionAccessRightGroup CreateObject(DimensionAccessRightGroup m)
        {
            return m;
        }

        public override void Add(Api.DimensionAccessRightGroup item)
        {
            ((selroToConnection)m_connection).Proxy.AddItem(item);
            // This runs only after AddItem returns, so an exception from the proxy keeps the entry
            // out of the local list.
            base.Add(item);
        }

        public override void RemoveAt(int nIndex)
        {
            // The entry is fetched by index before the server delete, because Delete takes the
            // object and not the index.
            Api.DimensionAccessRightGroup DimensionAccessRightGroup = List[nIndex];
            ((selroToConnection)m_connection).Proxy.Delete(DimensionAccessRightGroup);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.DimensionAccessRightGroup DimensionAccessRightGroup;
            // If the id is not found, the call does nothing and sends nothing to the server.
            if (TryGetValue(id, out DimensionAccessRightGroup))
            {
                ((selroToConnection)m_connection).Proxy.Delete(DimensionAccessRightGroup);
                base.RemoveAt(id);
            }
        }

        public Api.DimensionAccessRightGroup NewItem(string groupName)
        {
            // The group is looked up by name in the dimension's database security groups. The
            // entry defaults to MetaAccess.Read with 0, and it stays local until added.
            return new Impl.DimensionAccessRightGroup(m_Dimension.Database.Security.Groups[groupName], m_Dimension, selroTo.Api.MetaAccess.Read, 0);
        }

        public Api.DimensionAccessRightGroup NewItem(Api.SecurityGroup group)
        {
            return new Impl.DimensionAccessRightGroup(group, m_Dimension, selroTo.Api.MetaAccess.Read, 0);
        }
    }
}

/*
 * Keeps the access-right entries of one slice as a list kept in step with the server through the
 * connection proxy. Loading uses a blank SliceAccessRightGroup, bound to the slice and the shared
 * principals, as the reader factory. Add and both RemoveAt overloads call the proxy before they
 * change the local list, so a failed server call leaves it unchanged. NewItem builds unsent
 * entries with default rights, and it finds groups by name through the slice's cube and database.
 */
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class SliceAccessRightGroups : ResettableMetaCollection<Api.SliceAccessRightGroup, SliceAccessRightGroup, Api.SliceAccessRightGroupsArray>, Api.SliceAccessRightGroups
    {
        private Api.Slice m_slice;
        SecurityPrincipals m_principals;
        public SliceAccessRightGroups(Slice slice, SecurityPrincipals principals)
            : base(slice.Connection)
        {
            m_slice = slice;
            m_principals = principals;
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.SLICE_ACCESS_RIGHTER_GROUP;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.SLICE_ACCESS_RIGHTER_GROUPS;
            }
        }

        protected override System.Collections.Generic.ICollection<SliceAccessRightGroup> LoadObjectsMeta()
        {
            // The objects made by the blank reader are used as they are, because CreateObject
            // returns its argument unchanged.
            return ((selroToConnection)m_connection).Proxy.MetaObjects<SliceAccessRightGroup>(SliceAccessRightGroup.CreateReadCreator(m_slice, m_principals), m_slice, true);
        }

        protected override Api.SliceAccessRightGroup CreateObject(SliceAccessRightGroup m)
        {
            return m;
        }

        public override void Add(Api.SliceAccessRightGroup item)
        {
            ((selroToConnection)m_connection).Proxy.AddItem(item);
            // This is reached only if AddItem returns without throwing.
            base.Add(item);
        }

        public override void RemoveAt(int nIndex)
        {
            // The entry is taken by index before the delete, and it is removed locally only after
            // the server call succeeds.
            Api.SliceAccessRightGroup SliceAccessRightGroup = List[nIndex];
            ((selroToConnection)m_connection).Proxy.Delete(SliceAccessRightGroup);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.SliceAccessRightGroup SliceAccessRightGroup;
            // An unknown id does nothing, and no delete is sent.
            if (TryGetValue(id, out SliceAccessRightGroup))
            {
                ((selroToConnection)m_connection).Proxy.Delete(SliceAccessRightGroup);
                base.RemoveAt(id);
            }
        }

        public Api.SliceAccessRightGroup NewItem(string groupName)
        {
            // The group name is resolved through the slice's cube and its database security
            // groups. The entry defaults to MetaAccess.Read with 0, and it stays local until
            // added.
            return new Impl.SliceAccessRightGroup(m_slice.Cube.Database.Security.Groups[groupName], m_slice, selroTo.Api.MetaAccess.Read, 0);
        }

        public Api.SliceAccessRightGroup NewItem(Api.SecurityGroup group)
        {
            return new Impl.SliceAccessRightGroup(group, m_slice, selroTo.Api.MetaAccess.Read, 0);
        }
    }
}

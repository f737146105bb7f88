/*
 * Keeps the access-right entries of one cube as a list kept in step with the server through the
 * connection proxy. Entries are loaded through a blank CubeAccessRightGroup that serves as the
 * reader factory for the cube and shared principals. Each add and remove goes to the proxy first
 * and changes the local list only afterwards. New entries are built locally by NewItem and stay
 * off the server until passed to Add.
 */
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class CubeAccessRightGroups : ResettableMetaCollection<Api.CubeAccessRightGroup, CubeAccessRightGroup, Api.CubeAccessRightGroupsArray>, Api.CubeAccessRightGroups
    {
        private Api.Cube m_cube;
        SecurityPrincipals m_principals;
        public CubeAccessRightGroups(Api.Cube cube, SecurityPrincipals principals)
            : base(cube.Database.Connection)
        {
            m_cube = cube;
            m_principals = principals;
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.CUBE_ACCESS_RIGHTER_GROUP;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.CUBE_ACCESS_RIGHTER_GROUPS;
            }
        }

        protected override System.Collections.Generic.ICollection<CubeAccessRightGroup> LoadObjectsMeta()
        {
            // The blank instance from CreateReadCreator produces one CubeAccessRightGroup per
            // record, and those objects are stored as they are, since CreateObject returns its
            // argument.
            return ((selroToConnection)m_connection).Proxy.MetaObjects<CubeAccessRightGroup>(CubeAccessRightGroup.CreateReadCreator(m_cube, m_principals), m_cube, true);
        }

        protected override Api.CubeAccessRightGroup CreateObject(CubeAccessRightGroup m)
        {
            return m;
        }

        public override void Add(Api.CubeAccessRightGroup item)
        {
            ((selroToConnection)m_connection).Proxy.AddItem(item);
            // If AddItem throws, the exception leaves before this line, so the local list never
            // holds an entry the server refused.
            base.Add(item);
        }

        public override void RemoveAt(int nIndex)
        {
            // The entry is read before Delete because Delete needs the object. The local removal
            // only runs once the server call returns.
            Api.CubeAccessRightGroup cubeAccessRightGroup = List[nIndex];
            ((selroToConnection)m_connection).Proxy.Delete(cubeAccessRightGroup);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.CubeAccessRightGroup cubeAccessRightGroup;
            // An unknown id does nothing: nothing is sent and nothing is removed.
            if (TryGetValue(id, out cubeAccessRightGroup))
            {
                ((selroToConnection)m_connection).Proxy.Delete(cubeAccessRightGroup);
                base.RemoveAt(id);
            }
        }

        public Api.CubeAccessRightGroup NewItem(string groupName)
        {
            // The group is found by name in the database's security groups. The new entry starts
            // with MetaAccess.Read and 0, and it is not sent until Add is called.
            return new Impl.CubeAccessRightGroup(m_cube.Database.Security.Groups[groupName], m_cube, selroTo.Api.MetaAccess.Read, 0);
        }

        public Api.CubeAccessRightGroup NewItem(Api.SecurityGroup group)
        {
            return new Impl.CubeAccessRightGroup(group, m_cube, selroTo.Api.MetaAccess.Read, 0);
        }
    }
}

using System;
using System.Collections.Generic;

using selroTo.Api;

using selroTo.GarroRen.Impl;
using selroTo.GarroRen;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;

namespace selroTo.Server
{
    /// <summary>
    /// The dimension, member, group and subset lists that the level-1 collections read, built
    /// from the server's OLAP list operations. The server numbers the entries of these lists from
    /// 1 to their count. A cube dimension always shares its database dimension directly.
    /// </summary>
    public partial class Proxy
    {
        #region Info

        /// <summary>
        /// One dimension, member, group or subset in the shape the level-1 collections read. Its
        /// id is its name, as for the objects read from the server.
        /// </summary>
        private class Info : ProxyObjects.NotifyObject, Api.Old.CubeDimensionInfo, Api.Old.AliasMemberInfo,
            Api.Old.PropertyMemberInfo, AliasGroupInfo, PropertyGroupInfo, SubsetInfo
        {
            private readonly DateTime lastUpdated = DateTime.Now;

            public Info(MetaType metaType, string name, uint internalId)
            {
                MetaType = metaType;
                Name = name;
                Id = name;
                InternalId = internalId;
                weight = 1;
            }

            public string Id { get; set; }
            public string Name { get; set; }
            public MetaType MetaType { get; set; }
            public DateTime LastUpdated { get { return lastUpdated; } }
            public uint InternalId { get; set; }
            public string description { get; set; }
            public int max_level { get; set; }
            public SharingType sharing { get; set; }
            public string shared_id { get; set; }
            public MemberType type { get; set; }
            public int level { get; set; }
            public double weight { get; set; }
            public string alias { get; set; }
            public string value { get; set; }
        }

        private static string[] NamesByIndex(uint count, Func<uint, string> nameAt)
        {
            string[] names = new string[count];
            for (uint i = 1; i <= count; i++)
            {
                names[i - 1] = nameAt(i);
            }
            return names;
        }

        private Info ReadDimensionInfo(string dimensionName, MetaType metaType, SharingType sharing)
        {
            Tcp.DTO.Dimension dimension = (Tcp.DTO.Dimension)MetaObjectFromName(MetaType.Dimension, dimensionName, true);
            Info info = new Info(metaType, dimensionName, dimension.UniqueKey);
            info.description = dimension.Description;
            info.max_level = DimensionMaxLevel(dimensionName);
            info.sharing = sharing;
            info.shared_id = (SharingType.NoSharing == sharing) ? null : dimensionName;
            return info;
        }

        /// <summary>
        /// The weight is the member's weight under parentName, and 1 where no parent is given.
        /// internalId is the member's id, or the id of the entry (an alias) that stands for it.
        /// </summary>
        private Info ReadMemberInfo(string dimensionName, string memberName, uint internalId, string parentName)
        {
            Info info = new Info(MetaType.Member, memberName, internalId);

            OlapMemberTypeOperation typeOp = new OlapMemberTypeOperation(dimensionName, memberName);
            typeOp.Execute(Connection, ConnectionContext);
            if (!typeOp.Result)
            {
                OperationFailed();
            }
            info.type = typeOp.MemberType;
            info.level = MemberLevel(dimensionName, memberName);

            if (null != parentName)
            {
                OlapWeightOperation weightOp = new OlapWeightOperation(dimensionName, parentName, memberName);
                weightOp.Execute(Connection, ConnectionContext);
                info.weight = weightOp.Weight;
            }
            return info;
        }

        private MemberInfo[] ReadMemberInfos(string dimensionName, string[] memberNames, string parentName)
        {
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);
            MemberInfo[] members = new MemberInfo[memberNames.Length];
            for (int i = 0; i < memberNames.Length; i++)
            {
                members[i] = ReadMemberInfo(dimensionName, memberNames[i], ObjectIdFromName(MetaType.Member, memberNames[i], dimensionId), parentName);
            }
            return members;
        }

        private string[] DimensionMemberNames(string dimensionName)
        {
            uint count = MetaObjectCount(MetaType.Member, ObjectIdFromName(MetaType.Dimension, dimensionName));
            return NamesByIndex(count, delegate(uint i)
            {
                OlapMemberOperation op = new OlapMemberOperation(dimensionName, i);
                op.Execute(Connection, ConnectionContext);
                if (!op.Result)
                {
                    OperationFailed();
                }
                return op.MemberName;
            });
        }

        private string[] CubeDimensionNames(string cubeName)
        {
            OlapCubeDimCountOperation op = new OlapCubeDimCountOperation(cubeName);
            op.Execute(Connection, ConnectionContext);
            if (invalidCount == op.CubeDimensionCount)
            {
                OperationFailed();
            }
            return NamesByIndex(op.CubeDimensionCount, delegate(uint i)
            {
                OlapCubeDimensionOperation nameOp = new OlapCubeDimensionOperation(cubeName, i);
                nameOp.Execute(Connection, ConnectionContext);
                if (!nameOp.Result)
                {
                    OperationFailed();
                }
                return nameOp.DimensionName;
            });
        }

        #endregion

        #region Dimensions

        public Api.Old.DimensionInfo[] Dimensions()
        {
            string[] names = NamesByIndex(MetaObjectCount(MetaType.Dimension), delegate(uint i)
            {
                OlapDimensionOperation op = new OlapDimensionOperation(i);
                op.Execute(Connection, ConnectionContext);
                if (!op.Result)
                {
                    OperationFailed();
                }
                return op.DimensionName;
            });

            Api.Old.DimensionInfo[] dimensions = new Api.Old.DimensionInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                dimensions[i] = ReadDimensionInfo(names[i], MetaType.Dimension, SharingType.NoSharing);
            }
            return dimensions;
        }

        public Api.Old.CubeDimensionInfo[] CubeDimensions(string cubeName)
        {
            string[] names = CubeDimensionNames(cubeName);
            Api.Old.CubeDimensionInfo[] dimensions = new Api.Old.CubeDimensionInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                dimensions[i] = ReadDimensionInfo(names[i], MetaType.CubeDimension, SharingType.ShareDirect);
            }
            return dimensions;
        }

        /// <summary>
        /// Null when the cube has no dimension of that name.
        /// </summary>
        public Api.Old.CubeDimensionInfo CubeDimension(string cubeName, string dimensionName)
        {
            foreach (string name in CubeDimensionNames(cubeName))
            {
                if (0 == String.Compare(name, dimensionName, true))
                {
                    return ReadDimensionInfo(name, MetaType.CubeDimension, SharingType.ShareDirect);
                }
            }
            return null;
        }

        /// <summary>
        /// The dimension is opened as its own container and deleted with its record.
        /// </summary>
        public void DeleteDimension(string dimensionName)
        {
            MustBeAdministratorOrOperationalAdministrator();

            BaseMetaData dimension = MetaObjectFromName(MetaType.Dimension, dimensionName, true);
            EditInContainer(MetaType.Dimension, dimension.UniqueKey, MetaType.Dimension, MetaOperation.Deleted, dimension, 0);
        }

        #endregion

        #region Members

        public MemberInfo[] Children(string dimensionName, string memberName)
        {
            OlapChildCountOperation op = new OlapChildCountOperation(dimensionName, memberName);
            op.Execute(Connection, ConnectionContext);
            if (invalidCount == op.ChildCount)
            {
                OperationFailed();
            }

            string[] names = NamesByIndex(op.ChildCount, delegate(uint i)
            {
                OlapChildOperation childOp = new OlapChildOperation(dimensionName, memberName, i);
                childOp.Execute(Connection, ConnectionContext);
                if (!childOp.Result)
                {
                    OperationFailed();
                }
                return childOp.ChildName;
            });
            return ReadMemberInfos(dimensionName, names, memberName);
        }

        public MemberInfo[] CubeDimMemberChildren(string cubeName, string dimensionName, string memberName)
        {
            return Children(dimensionName, memberName);
        }

        public MemberInfo[] CubeDimRoots(string cubeName, string dimensionName)
        {
            OlapRootCountOperation op = new OlapRootCountOperation(dimensionName);
            op.Execute(Connection, ConnectionContext);
            if (invalidCount == op.RootCount)
            {
                OperationFailed();
            }

            string[] names = NamesByIndex(op.RootCount, delegate(uint i)
            {
                OlapRootOperation rootOp = new OlapRootOperation(dimensionName, i);
                rootOp.Execute(Connection, ConnectionContext);
                if (!rootOp.Result)
                {
                    OperationFailed();
                }
                return rootOp.RootName;
            });
            return ReadMemberInfos(dimensionName, names, null);
        }

        public MemberInfo[] CubeDimensionMembers(string cubeName, string dimensionName)
        {
            return ReadMemberInfos(dimensionName, DimensionMemberNames(dimensionName), null);
        }

        /// <summary>
        /// Null when the dimension has no member of that name.
        /// </summary>
        public MemberInfo CubeDimMember(string cubeName, string dimensionName, string memberName)
        {
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);
            IdFromNameOperation op = new IdFromNameOperation(MetaType.Member, dimensionId, memberName);
            op.Execute(Connection, ConnectionContext);
            if (0 == op.ObjectId)
            {
                return null;
            }
            return ReadMemberInfo(dimensionName, memberName, op.ObjectId, null);
        }

        #endregion

        #region Subsets

        public SubsetInfo[] Subsets(string dimensionName)
        {
            OlapSubsetCountOperation op = new OlapSubsetCountOperation(dimensionName);
            op.Execute(Connection, ConnectionContext);
            if (!op.Result)
            {
                OperationFailed();
            }

            string[] names = NamesByIndex((uint)op.SubsetCount, delegate(uint i)
            {
                OlapSubsetOperation subsetOp = new OlapSubsetOperation(dimensionName, i);
                subsetOp.Execute(Connection, ConnectionContext);
                if (!subsetOp.Result)
                {
                    OperationFailed();
                }
                return (string)subsetOp.SubsetName;
            });

            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);
            SubsetInfo[] subsets = new SubsetInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                subsets[i] = new Info(MetaType.Subset, names[i], ObjectIdFromName(MetaType.Subset, names[i], dimensionId));
            }
            return subsets;
        }

        public SubsetInfo[] CubeDimSubsets(string cubeName, string dimensionName)
        {
            return Subsets(dimensionName);
        }

        /// <summary>
        /// itemCount below 0 reads to the end of the subset.
        /// </summary>
        public MemberInfo[] CubeDimSubsetMembers(string cubeName, string dimensionName, string subsetName, int startItem, int itemCount)
        {
            OlapSubsetMemberCountOperation op = new OlapSubsetMemberCountOperation(dimensionName, subsetName);
            op.Execute(Connection, ConnectionContext);
            if (!op.Result)
            {
                OperationFailed();
            }

            uint count = (uint)op.MemberCount;
            uint last = (itemCount < 0) ? count : Math.Min(count, (uint)(startItem + itemCount));
            List<string> names = new List<string>();
            for (uint i = (uint)startItem + 1; i <= last; i++)
            {
                OlapSubsetMemberOperation memberOp = new OlapSubsetMemberOperation(dimensionName, subsetName, i);
                memberOp.Execute(Connection, ConnectionContext);
                if (!memberOp.Result)
                {
                    OperationFailed();
                }
                names.Add((string)memberOp.MemberName);
            }
            return ReadMemberInfos(dimensionName, names.ToArray(), null);
        }

        #endregion

        #region Alias groups and property groups

        public AliasGroupInfo[] AliasGroups(string dimensionName)
        {
            string[] names = NamesByIndex((uint)AliasGroupCount(dimensionName), delegate(uint i)
            {
                return AliasGroupName(dimensionName, (int)i);
            });

            AliasGroupInfo[] groups = new AliasGroupInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                groups[i] = new Info(MetaType.AliasGroup, names[i], (uint)AliasGroupIdFromName(dimensionName, names[i]));
            }
            return groups;
        }

        public AliasGroupInfo[] CubeDimAliasGroups(string cubeName, string dimensionName)
        {
            return AliasGroups(dimensionName);
        }

        /// <summary>
        /// Aliases are read by index until the server has none left. Each carries its member.
        /// </summary>
        public Api.Old.AliasMemberInfo[] CubeDimAliases(string cubeName, string dimensionName, string aliasGroupName)
        {
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);
            uint aliasGroupId = ObjectIdFromName(MetaType.AliasGroup, aliasGroupName, dimensionId);
            List<Api.Old.AliasMemberInfo> aliases = new List<Api.Old.AliasMemberInfo>();

            for (uint i = 1; ; i++)
            {
                OlapAliasOperation op = new OlapAliasOperation(dimensionName, aliasGroupName, i);
                op.Execute(Connection, ConnectionContext);
                if (!op.Result)
                {
                    break;
                }

                OlapAliasToMemberOperation memberOp = new OlapAliasToMemberOperation(dimensionName, aliasGroupName, op.AliasName);
                memberOp.Execute(Connection, ConnectionContext);
                if (!memberOp.Result)
                {
                    OperationFailed();
                }

                Info alias = ReadMemberInfo(dimensionName, memberOp.MemberName, ObjectIdFromName(MetaType.Alias, op.AliasName, aliasGroupId), null);
                alias.alias = op.AliasName;
                aliases.Add(alias);
            }
            return aliases.ToArray();
        }

        public PropertyGroupInfo[] PropertyGroups(string dimensionName)
        {
            string[] names = NamesByIndex((uint)PropertyGroupCount(dimensionName), delegate(uint i)
            {
                return PropertyGroupName(dimensionName, (int)i);
            });

            PropertyGroupInfo[] groups = new PropertyGroupInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                groups[i] = new Info(MetaType.PropertyGroup, names[i], PropertyGroupIdFromName(dimensionName, names[i]));
            }
            return groups;
        }

        public PropertyGroupInfo[] CubeDimPropertyGroups(string cubeName, string dimensionName)
        {
            return PropertyGroups(dimensionName);
        }

        /// <summary>
        /// One entry for each member that has a value in the property group.
        /// </summary>
        public Api.Old.PropertyMemberInfo[] CubeDimProperties(string cubeName, string dimensionName, string propertyGroupName)
        {
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);
            List<Api.Old.PropertyMemberInfo> properties = new List<Api.Old.PropertyMemberInfo>();

            foreach (string memberName in DimensionMemberNames(dimensionName))
            {
                OlapMemberPropertyOperation op = new OlapMemberPropertyOperation(dimensionName, memberName, propertyGroupName);
                op.Execute(Connection, ConnectionContext);
                string value = (string)op.PropertyName;
                if (!String.IsNullOrEmpty(value))
                {
                    Info property = ReadMemberInfo(dimensionName, memberName, ObjectIdFromName(MetaType.Member, memberName, dimensionId), null);
                    property.value = value;
                    properties.Add(property);
                }
            }
            return properties.ToArray();
        }

        #endregion

        #region Adding to a dimension or a cube

        /// <summary>
        /// The container is the object opened, updated or cancelled; data is the payload.
        /// </summary>
        private void EditInContainer(MetaType containerType, uint containerId, MetaType metaType, MetaOperation operation, Tcp.RW.IWrite data, uint hint)
        {
            if (!IsEditable(containerType, containerId))
            {
                OpenMetaObject(containerType, containerId);
                AddTransactionObject(containerType, containerId);
            }

            try
            {
                EditMetaObject(metaType, operation, containerId, data, hint);

                if (!InTransaction)
                {
                    UpdateMetaObject(containerType, containerId);
                }
            }
            catch
            {
                CancelMetaObject(containerType, containerId);
                throw;
            }
        }

        private void AddToDimension(MetaType metaType, Api.Dimension dimension, Tcp.RW.IWrite data, uint hint)
        {
            MustBeAdministratorOrOperationalAdministrator();
            EditInContainer(MetaType.Dimension, ((InternalObject)dimension).InternalId, metaType, MetaOperation.Added, data, hint);
        }

        /// <summary>
        /// A new member is a leaf of weight 1, added at the end of its dimension.
        /// </summary>
        internal void AddItem(Api.Member member)
        {
            Tcp.DTO.Member data = new Tcp.DTO.Member(member);
            data.UniqueKey = GenerateUniqueKey();
            data.Weight = 1;
            AddToDimension(MetaType.Member, member.Dimension, data, UInt32.MaxValue);
        }

        internal void AddItem(Api.AliasGroup group)
        {
            Tcp.DTO.AliasGroup data = new Tcp.DTO.AliasGroup(group);
            data.UniqueKey = ((Identity)group).InternalId = GenerateUniqueKey();
            AddToDimension(MetaType.AliasGroup, group.Dimension, data, 0);
        }

        internal void AddItem(Api.PropertyGroup group)
        {
            ((Identity)group).InternalId = GenerateUniqueKey();
            AddToDimension(MetaType.PropertyGroup, group.Dimension, (Tcp.RW.IWrite)group, 0);
        }

        internal void AddItem(Api.Property property)
        {
            ((Identity)property).InternalId = GenerateUniqueKey();
            AddToDimension(property.MetaType, property.Group.Dimension, (Tcp.RW.IWrite)property, 0);
        }

        /// <summary>
        /// A new database dimension is a top-level object.
        /// </summary>
        internal void AddItem(Api.Dimension dimension)
        {
            Add((DatabaseDimension)dimension, (DB)null);
        }

        /// <summary>
        /// The cube's record lists its dimensions, so the dimension is added to that list and the
        /// cube record is written back.
        /// </summary>
        internal void AddItem(Api.CubeDimension cubeDimension)
        {
            MustBeAdministratorOrOperationalAdministrator();

            uint cubeId = ((InternalObject)cubeDimension.Cube).InternalId;
            Tcp.DTO.Cube cube = (Tcp.DTO.Cube)MetaObjectFromId(MetaType.Cube, cubeId);
            cube.AddDimension(ObjectIdFromName(MetaType.Dimension, cubeDimension.Name));
            EditInContainer(MetaType.Cube, cubeId, MetaType.Cube, MetaOperation.Modified, cube, 0);
        }

        #endregion
    }
}

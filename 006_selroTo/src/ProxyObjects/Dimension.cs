/*
 * Proxies for dimensions and cube dimensions. Each proxy wraps an API object and calls
 * ValidateItem before each access. Each child collection proxy (members, roots, subsets, alias
 * groups, property groups, access-right groups) is created the first time it is accessed; on every
 * later access the same proxy is pointed at the wrapped object's current collection, so callers
 * keep the same instances while the wrapped targets change. RestoreItem reconnects a discarded
 * proxy by first restoring its parent database or cube and then looking itself up by cachedId. The
 * Ensure methods turn a non-proxy wrapped item into the proxy with the same Id. CubeDimension
 * repeats these patterns with cube-specific collection types.
 */
using System;
using System.Runtime.InteropServices;
using selroTo.Api;
using pApi = selroTo.Api;
using obneDor;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
    [ComDefaultInterface(typeof(obneDor._Dimension))]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public class Dimension : MetaProxy, selroTo.Api.Dimension, obneDor._Dimension, IMembersSource
    {
        /// <summary>
        /// The owning database proxy. RestoreItem, Discard and the access-right groups use it, and
        /// Database returns it.
        /// </summary>
        protected Database database;
        /// <summary>
        /// Each of these caches stays null until its property is first read. Dump and
        /// InternalCollections treat null as a collection that has not been accessed.
        /// </summary>
        Members members;
        HierarchyMembers roots;
        AliasGroups aliasGroups;
        Subsets subsets;
        PropertyGroups propGroups;
        DimensionAccessRightGroups righterGroups;

        /// <summary>
        /// This constructor leaves database and the wrapped dimension unset.
        /// </summary>
        public Dimension(CollectionProxy parentCollection)
            : base(parentCollection)
        {
        }

        public Dimension(Database database, CollectionProxy parentCollection, selroTo.Api.Dimension wrappedDimension)
            : base(parentCollection, wrappedDimension)
        {
            this.database = database;
        }

        /// <summary>
        /// Typed view of the base wrapped object. The setter is what RestoreItem uses to reattach
        /// the proxy.
        /// </summary>
        internal pApi.Dimension WrappedObject
        {
            get { return (pApi.Dimension)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        #region Dimension Members

        public virtual selroTo.ProxyObjects.AliasGroups AliasGroups
        {
            get
            {
                // Each collection getter first validates the item, then creates its proxy once or
                // re-points the existing proxy at the wrapped object's current collection, so
                // references handed out earlier stay valid.
                ValidateItem();
                if (aliasGroups == null)
                {
                    aliasGroups = new AliasGroups(this, WrappedObject.AliasGroups);
                }
                else
                {
                    aliasGroups.WrappedObject = WrappedObject.AliasGroups;
                }
                return aliasGroups;
            }
        }

        selroTo.Api.AliasGroups pApi.Dimension.AliasGroups
        {
            get { return AliasGroups; }
        }

        public virtual selroTo.Api.Database Database
        {
            get
            {
                ValidateItem();
                return database;
            }
        }

        public string Description
        {
            get
            {
                ValidateItem();
                // Description is read and written directly on the wrapped dimension, with no
                // cached copy in the proxy.
                return WrappedObject.Description;
            }
            set
            {
                ValidateItem();
                WrappedObject.Description = value;
            }
        }

        public int MaxLevel
        {
            get
            {
                ValidateItem();
                return WrappedObject.MaxLevel;
            }
        }

        public virtual selroTo.ProxyObjects.Members Members
        {
            get
            {
                ValidateItem();
                if (members == null)
                {
                    members = new Members(this, WrappedObject.Members);
                }
                else
                {
                    members.WrappedObject = WrappedObject.Members;
                }
                return members;
            }
        }

        selroTo.Api.Members pApi.Dimension.Members { get { return Members; } }

        public virtual selroTo.ProxyObjects.PropertyGroups PropertyGroups
        {
            get
            {
                ValidateItem();
                if (propGroups == null)
                {
                    propGroups = new PropertyGroups(this, WrappedObject.PropertyGroups);
                }
                else
                {
                    propGroups.WrappedObject = WrappedObject.PropertyGroups;
                }
                return propGroups;
            }
        }

        selroTo.Api.PropertyGroups pApi.Dimension.PropertyGroups
        {
            get { return PropertyGroups; }
        }

        public virtual selroTo.ProxyObjects.HierarchyMembers Roots
        {
            get
            {
                ValidateItem();
                if (roots == null)
                {
                    // Top-level members are built with a null second argument, unlike the other
                    // collections, which take only this and the wrapped collection.
                    roots = new HierarchyMembers(this, null, WrappedObject.Roots);
                }
                else
                {
                    roots.WrappedObject = WrappedObject.Roots;
                }
                return roots;
            }
        }

        selroTo.Api.ReferencedMembers pApi.Dimension.Roots
        {
            get { return this.Roots; }
        }

        public virtual selroTo.ProxyObjects.Subsets Subsets
        {
            get
            {
                ValidateItem();
                if (subsets == null)
                {
                    subsets = new Subsets(this, WrappedObject.Subsets);
                }
                else
                {
                    subsets.WrappedObject = WrappedObject.Subsets;
                }
                return subsets;
            }
        }

        selroTo.Api.Subsets pApi.Dimension.Subsets
        {
            get { return Subsets; }
        }

        /// <summary>
        /// Dumps the child collections through their fields; collections not yet accessed are
        /// skipped. Access-right groups are not included.
        /// </summary>
        public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            base.Dump(dumpWriter, offset);
            // Each child is indented one level deeper by appending "|\t": an offset of "" becomes
            // "|\t" for direct children. Only collections that have been accessed are dumped.
            if (members != null) members.Dump(dumpWriter, offset + "|\t");
            if (roots != null) roots.Dump(dumpWriter, offset + "|\t");
            if (subsets != null) subsets.Dump(dumpWriter, offset + "|\t");
            if (aliasGroups != null) aliasGroups.Dump(dumpWriter, offset + "|\t");
            if (propGroups != null) propGroups.Dump(dumpWriter, offset + "|\t");
        }

        internal override void Join(selroTo.Api.IDumpWriter dumpWriter, string intend, IInlineDumpObject cache_1)
        {
            // Each collection of cache_1, cast to pApi.Dimension, is paired with the matching
            // proxy field. A field is still null when that collection was never accessed.
            DumpHelper.Join(dumpWriter, intend, (selroTo.GarroRen.IDumpCollection)((pApi.Dimension)cache_1).Members, members);
            DumpHelper.Join(dumpWriter, intend, (selroTo.GarroRen.IDumpCollection)((pApi.Dimension)cache_1).Roots, roots);
            DumpHelper.Join(dumpWriter, intend, (selroTo.GarroRen.IDumpCollection)((pApi.Dimension)cache_1).Subsets, subsets);
            DumpHelper.Join(dumpWriter, intend, (selroTo.GarroRen.IDumpCollection)((pApi.Dimension)cache_1).AliasGroups, aliasGroups);
            DumpHelper.Join(dumpWriter, intend, (selroTo.GarroRen.IDumpCollection)((pApi.Dimension)cache_1).PropertyGroups, propGroups);
        }
        #endregion

        #region IDimension Members

        public selroTo.Api.DimensionAccessRightGroups Groups
        {
            get
            {
                ValidateItem();
                if (this.righterGroups == null)
                {
                    // Unlike the other collections, access-right groups also receive the owning
                    // database.
                    this.righterGroups = new DimensionAccessRightGroups(this.database, this, this.WrappedObject.Groups);
                }
                else
                {
                    this.righterGroups.WrappedObject = WrappedObject.Groups;
                }
                return this.righterGroups;
            }
        }

        #endregion

        #region Dimension Members

        public pApi.MembersArray FindMembersByLevel(int level)
        {
            // The wrapped object does the level query, and each result is swapped for the proxy
            // that Members returns for its Id, keeping the wrapped array's order.
            pApi.MembersArray wrapped_array = WrappedObject.FindMembersByLevel(level);
            selroTo.Arrays.MembersArray array = new selroTo.Arrays.MembersArray();
            foreach (pApi.Member member in wrapped_array)
            {
                array.Add(this.Members[member.Id]);
            }
            return array;
        }

        /// <summary>
        /// The null check throws NullReferenceException on purpose. After MustBeNotProxy, the proxy
        /// with the same Id is looked up in Members, and a miss raises ProxyException with key
        /// exMetaItemDoesntExit and the Id.
        /// </summary>
        public Member EnsureMember(pApi.Member wrappedMember)
        {
            if (wrappedMember == null)
                throw new NullReferenceException();
            MustBeNotProxy(wrappedMember);
            selroTo.Api.Member member;
            this.Members.TryGetValue(wrappedMember.Id, out member);
            if (member == null)
            {
                throw new ProxyException("exMetaItemDoesntExit", wrappedMember.Id);
            }
            return (Member)member;
        }

        /// <summary>
        /// Same lookup pattern as EnsureMember, applied to alias groups.
        /// </summary>
        public AliasGroup EnsureAliasGroup(pApi.AliasGroup wrappedAliasGroup)
        {
            if (wrappedAliasGroup == null)
                throw new NullReferenceException();
            MustBeNotProxy(wrappedAliasGroup);
            selroTo.Api.AliasGroup aliasGroup;
            this.AliasGroups.TryGetValue(wrappedAliasGroup.Id, out aliasGroup);
            if (aliasGroup == null)
            {
                throw new ProxyException("exMetaItemDoesntExit", wrappedAliasGroup.Id);
            }
            return (AliasGroup)aliasGroup;
        }

        /// <summary>
        /// Same lookup pattern as EnsureMember, applied to property groups.
        /// </summary>
        public PropertyGroup EnsurePropertyGroup(selroTo.Api.PropertyGroup wrappedPropertyGroup)
        {
            if (wrappedPropertyGroup == null)
                throw new NullReferenceException();
            MustBeNotProxy(wrappedPropertyGroup);
            selroTo.Api.PropertyGroup pg;
            this.PropertyGroups.TryGetValue(wrappedPropertyGroup.Id, out pg);
            if (pg == null)
            {
                throw new ProxyException("exMetaItemDoesntExit", wrappedPropertyGroup.Id);
            }
            return (PropertyGroup)pg;
        }

        #endregion

        #region IObjectProxy Members

        public override bool RestoreItem()
        {
            // Runs only for a discarded proxy that is not already known to be deleted. The parent
            // database is restored first, so a chain of proxies reconnects from the top down.
            if (this.IsDiscarded && !isDeleted)
            {
                database.RestoreItem();
                if (database.IsDeleted)
                {
                    isDeleted = true;
                }
                else
                {
                    pApi.Dimension wrappedDimension;
                    // The dimension is found again by the cached Id. If it is missing, the proxy
                    // is marked deleted and WrappedObject is set to null.
                    database.WrappedObject.Dimensions.TryGetValue(this.cachedId, out wrappedDimension);
                    if (wrappedDimension == null)
                        isDeleted = true;
                    WrappedObject = wrappedDimension;
                }
            }
            return !isDeleted;
        }

        #endregion

        #region MetaProxy Members

        protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
        {
            get
            {
                // The array always has five slots in the fixed order members, roots, subsets,
                // alias groups, property groups. Collections not yet accessed are null. The others
                // are read through their properties, which validate and re-point them first.
                return new selroTo.GarroRen.IDumpCollection[]{
                    (members==null)?null:this.Members ,
					(roots==null)?null:this.Roots ,
					(subsets==null)?null:this.Subsets ,
					(aliasGroups==null)?null:this.AliasGroups ,
					(propGroups==null)?null:this.PropertyGroups
				};
            }
        }

        /// <summary>
        /// Allow control member items. 
        /// </summary>
        public override void Discard()
        {
            selroTo.Api.Dimension wrapped;
            // The proxy is discarded only when the database no longer lists this Id, or lists a
            // different object under it. If the same wrapped instance is still present, the proxy
            // is kept.
            if(!this.database.WrappedObject.Dimensions.TryGetValue(this.cachedId, out wrapped) || !object.ReferenceEquals( WrappedObject, wrapped))
            {
                base.Discard();
            }
        }

        #endregion

        #region COM interface

        obneDor._AliasGroups obneDor._Dimension.AliasGroups { get { return AliasGroups; } }

        /// <summary>
        /// The COM members return the same objects as the typed properties, cast to their COM
        /// interfaces where the return types differ.
        /// </summary>
        obneDor._Database obneDor._Dimension.Database { get { return (obneDor._Database)Database; } }

        obneDor._Members obneDor._Dimension.Members { get { return Members; } }

        obneDor._PropertyGroups obneDor._Dimension.PropertyGroups { get { return PropertyGroups; } }

        obneDor._ReferencedMembers obneDor._Dimension.Roots { get { return Roots; } }

        obneDor._Subsets obneDor._Dimension.Subsets { get { return Subsets; } }

        obneDor._DimensionAccessRightGroups obneDor._Dimension.Groups { get { return (obneDor._DimensionAccessRightGroups)Groups; } }

        /// <summary>
        /// Both the _Meta and the _Dimension interfaces expose the same MetaType value, converted
        /// to the COM enum.
        /// </summary>
        obneDor.MetaType obneDor._Meta.MetaType { get { return (obneDor.MetaType)this.MetaType; } }
        obneDor.MetaType obneDor._Dimension.MetaType { get { return (obneDor.MetaType)this.MetaType; } }

        obneDor.MembersArray obneDor._Dimension.FindMembersByLevel(int level) { return (obneDor.MembersArray)FindMembersByLevel(level); }

        #endregion
    }

    [ComVisible(true)]
    [ComDefaultInterface(typeof(obneDor._CubeDimension))]
    [ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public class CubeDimension : Dimension, pApi.CubeDimension, obneDor._CubeDimension, ICubeMembersSource
    {
        /// <summary>
        /// These fields are separate from Dimension's private fields of the same names and hold the
        /// cube-specific collection proxies. The base fields stay untouched by the members declared
        /// here.
        /// </summary>
        Cube cube;
        CubeMembers members;
        HierarchyCubeMembers roots;
        CubeAliasGroups aliasGroups;
        CubeSubsets subsets;
        CubePropertyGroups propGroups;

        public CubeDimension(CollectionProxy parentCollection) : base(parentCollection)
        {
        }

        /// <summary>
        /// Builds a cube dimension with no parent collection by passing null through to the main
        /// constructor.
        /// </summary>
        public CubeDimension(Database database, Cube cube, selroTo.Api.CubeDimension wrappedDimension)
            : this(database, cube, null, wrappedDimension)
        {
        }

        /// <summary>
        /// Construcor
        /// </summary>
        /// <param name="parentCollection">collection that contains an object</param>
        /// <param name="wrappedDimension">API selroTo object that is wrapped by this class</param>
        public CubeDimension(Database database, Cube cube, CollectionProxy parentCollection, selroTo.Api.CubeDimension wrappedDimension)
            : base(database, parentCollection, wrappedDimension)
        {
            this.cube = cube;
        }

        internal new pApi.CubeDimension WrappedObject
        {
            get { return (pApi.CubeDimension)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        /// <summary>
        /// The owning cube proxy, checked by ValidateItem. RestoreItem and the members and subsets
        /// collections use it.
        /// </summary>
        internal Cube Cube
        {
            get
            {
                ValidateItem();
                return cube;
            }
        }

        #region MetaProxy Members

        protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
        {
            get
            {
                // The same five-slot order as Dimension, filled from the cube-specific fields,
                // with each property result cast to IDumpCollection.
                return new selroTo.GarroRen.IDumpCollection[]{
                    (members==null)?null:(selroTo.GarroRen.IDumpCollection)this.Members ,
					(roots==null)?null:(selroTo.GarroRen.IDumpCollection)this.Roots ,
					(subsets==null)?null:(selroTo.GarroRen.IDumpCollection)this.Subsets ,
					(aliasGroups==null)?null:(selroTo.GarroRen.IDumpCollection)this.AliasGroups ,
					(propGroups==null)?null:(selroTo.GarroRen.IDumpCollection)this.PropertyGroups
				};
            }
        }
        #endregion

        #region IObjectProxy Members

        public override bool RestoreItem()
        {
            // Mirrors Dimension.RestoreItem but restores the parent cube and searches the cube's
            // dimensions instead of the database's.
            if (this.IsDiscarded && !isDeleted)
            {
                cube.RestoreItem();
                if (cube.IsDeleted)
                {
                    isDeleted = true;
                }
                else
                {
                    pApi.CubeDimension wrapped;
                    cube.WrappedObject.Dimensions.TryGetValue(this.cachedId, out wrapped);
                    if (wrapped == null)
                        isDeleted = true;
                    WrappedObject = wrapped;
                }
            }
            return !isDeleted;
        }

        public override void Discard()
        {
            // Calls DiscardObject directly instead of going through Dimension.Discard, which
            // checks whether the database still lists the dimension.
            DiscardObject();
        }

        #endregion

        #region CubeDimension Members

        /// <summary>
        /// These properties hide the base ones and return cube-specific collection types. The lazy
        /// create-or-re-point pattern is the same as in Dimension.
        /// </summary>
        public selroTo.Api.CubeAliasGroups AliasGroups
        {
            get
            {
                ValidateItem();
                if (aliasGroups == null)
                {
                    aliasGroups = new CubeAliasGroups(this, WrappedObject.AliasGroups);
                }
                else
                {
                    aliasGroups.WrappedObject = WrappedObject.AliasGroups;
                }
                return aliasGroups;
            }
        }

        pApi.Cube pApi.CubeDimension.Cube { get { return Cube; } }

        public selroTo.Api.CubeMembers Members
        {
            get
            {
                ValidateItem();
                if (members == null)
                {
                    // The cube is passed as well as this dimension, as it is for subsets.
                    members = new CubeMembers(cube, this, WrappedObject.Members);
                }
                else
                {
                    members.WrappedObject = WrappedObject.Members;
                }
                return members;
            }
        }

        public selroTo.Api.CubePropertyGroups PropertyGroups
        {
            get
            {
                ValidateItem();
                if (propGroups == null)
                {
                    propGroups = new CubePropertyGroups(this, WrappedObject.PropertyGroups);
                }
                else
                {
                    propGroups.WrappedObject = WrappedObject.PropertyGroups;
                }
                return propGroups;
            }
        }

        public pApi.ReferencedCubeMembers Roots
        {
            get
            {
                ValidateItem();
                if (roots == null)
                {
                    // Roots get a null second argument here too, as in Dimension.Roots.
                    roots = new HierarchyCubeMembers(this, null, WrappedObject.Roots);
                }
                else
                {
                    roots.WrappedObject = WrappedObject.Roots;
                }
                return roots;
            }
        }

        public selroTo.Api.CubeSubsets Subsets
        {
            get
            {
                ValidateItem();
                if (subsets == null)
                {
                    subsets = new CubeSubsets(cube, this, WrappedObject.Subsets);
                }
                else
                {
                    subsets.WrappedObject = WrappedObject.Subsets;
                }
                return subsets;
            }
        }

        #endregion

        #region CubeDimension Members

        /// <summary>
        /// Same mapping as Dimension.FindMembersByLevel: each wrapped cube member is replaced by
        /// the cube-member proxy with the same Id.
        /// </summary>
        public selroTo.Api.CubeMembersArray FindMembersByLevel(int level)
        {
            selroTo.Api.CubeMembersArray wrapped_array =
                WrappedObject.FindMembersByLevel(level);
            selroTo.Arrays.CubeMembersArray array = new selroTo.Arrays.CubeMembersArray();
            foreach (pApi.CubeMember member in wrapped_array)
            {
                array.Add(this.Members[member.Id]);
            }
            return array;
        }

        #endregion

        #region IReferencedMembersSource Members

        /// <summary>
        /// These re-implementations make the plain pApi.Dimension interface return the cube
        /// collections when it is called on a CubeDimension.
        /// </summary>
        pApi.AliasGroups pApi.Dimension.AliasGroups { get { return this.AliasGroups; } }

        pApi.PropertyGroups pApi.Dimension.PropertyGroups { get { return this.PropertyGroups; } }

        pApi.Members pApi.Dimension.Members { get { return this.Members; } }

        pApi.ReferencedMembers pApi.Dimension.Roots { get { return Roots; } }

        pApi.Subsets pApi.Dimension.Subsets { get { return this.Subsets; } }

        #endregion

        #region IDimensionItem

        /// <summary>
        /// Cube version of EnsureMember: a null argument throws NullReferenceException, and an Id
        /// missing from the cube members throws ProxyException with key exMetaItemDoesntExit.
        /// </summary>
        public CubeMember EnsureMember(selroTo.Api.CubeMember wrappedMember)
        {
            if (wrappedMember == null)
                throw new NullReferenceException();
            MustBeNotProxy(wrappedMember);
            selroTo.Api.CubeMember hierarchicalCubeMember;
            Members.TryGetValue(wrappedMember.Id, out hierarchicalCubeMember);
            if (hierarchicalCubeMember == null)
            {
                throw new ProxyException("exMetaItemDoesntExit", wrappedMember.Id);
            }
            return (CubeMember)hierarchicalCubeMember;
        }

        /// <summary>
        /// Cube alias-group version of the Ensure pattern: null check, MustBeNotProxy, lookup by
        /// Id, ProxyException on a miss.
        /// </summary>
        public CubeAliasGroup EnsureAliasGroup(selroTo.Api.CubeAliasGroup wrappedAliasGroup)
        {
            if (wrappedAliasGroup == null)
                throw new NullReferenceException();
            MustBeNotProxy(wrappedAliasGroup);
            selroTo.Api.CubeAliasGroup cubeAliasGroup;
            this.AliasGroups.TryGetValue(wrappedAliasGroup.Id, out cubeAliasGroup);
            if (cubeAliasGroup == null)
            {
                throw new ProxyException("exMetaItemDoesntExit", wrappedAliasGroup.Id);
            }
            return (CubeAliasGroup)cubeAliasGroup;
        }

        /// <summary>
        /// Cube property-group version of the same Ensure pattern.
        /// </summary>
        public CubePropertyGroup EnsurePropertyGroup(selroTo.Api.CubePropertyGroup wrappedPropertyGroup)
        {
            if (wrappedPropertyGroup == null)
                throw new NullReferenceException();
            MustBeNotProxy(wrappedPropertyGroup);
            selroTo.Api.CubePropertyGroup cpg;
            this.PropertyGroups.TryGetValue(wrappedPropertyGroup.Id, out cpg);
            if (cpg == null)
            {
                throw new ProxyException("exMetaItemDoesntExit", wrappedPropertyGroup.Id);
            }
            return (CubePropertyGroup)cpg;
        }

        #endregion

        #region CubeDimension Members

        /// <summary>
        /// The COM members cast the cube-specific API collections to their COM interfaces. Database
        /// and Groups come from the inherited Dimension members.
        /// </summary>
        obneDor._CubeAliasGroups obneDor._CubeDimension.AliasGroups { get { return (obneDor._CubeAliasGroups)AliasGroups; } }

        obneDor._Database obneDor._CubeDimension.Database { get { return (obneDor._Database)Database; } }

        obneDor._CubeMembers obneDor._CubeDimension.Members { get { return (obneDor._CubeMembers)Members; } }

        obneDor._CubePropertyGroups obneDor._CubeDimension.PropertyGroups { get { return (obneDor._CubePropertyGroups)PropertyGroups; } }

        obneDor._ReferencedCubeMembers obneDor._CubeDimension.Roots { get { return (obneDor._ReferencedCubeMembers)Roots; } }

        obneDor._CubeSubsets obneDor._CubeDimension.Subsets { get { return (obneDor._CubeSubsets)Subsets; } }

        obneDor._Cube obneDor._CubeDimension.Cube { get { return Cube; } }

        obneDor._DimensionAccessRightGroups obneDor._CubeDimension.Groups { get { return (obneDor._DimensionAccessRightGroups)Groups; } }


        /// <summary>
        /// As in Dimension, _Meta and _CubeDimension share one MetaType value converted to the COM
        /// enum.
        /// </summary>
        obneDor.MetaType obneDor._Meta.MetaType { get { return (obneDor.MetaType)this.MetaType; } }
        obneDor.MetaType obneDor._CubeDimension.MetaType { get { return (obneDor.MetaType)this.MetaType; } }

        obneDor.CubeMembersArray obneDor._CubeDimension.FindMembersByLevel(int level) { return (obneDor.CubeMembersArray)FindMembersByLevel(level); }

        #endregion
    }
}

/*
 * Proxies one dimension of a slice, owned either by an axis or by a slicing condition. Alongside
 * the wrapped Api.SliceDimension, it builds a CubeDimension proxy for the same dimension on the
 * slice's cube. Most dimension-level members, such as members, subsets, groups, database and
 * description, forward to that cube proxy rather than to the wrapped object. The explicit
 * interface members let one object serve as an Api or COM slice dimension, cube dimension,
 * dimension and meta object by casting results. RestoreItem revives a discarded proxy by restoring
 * its owner and then finding the dimension again by cached id.
 */
using selroTo.Api;
using obneDor;
using System.Runtime.InteropServices;
namespace selroTo.ProxyObjects
{
    [ComDefaultInterface(typeof(_SliceDimension))]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_NotifyObject))]
    public class SliceDimension : MetaProxy, Api.SliceDimension, Api.CubeDimension, Api.Dimension, obneDor._SliceDimension, obneDor._CubeDimension, obneDor._Meta
    
    {
        /// <summary>
        /// The owner-taking constructors set exactly one of condition and axis. Slice and
        /// RestoreItem prefer axis when it is set.
        /// </summary>
        private SlicingCondition condition;

        private Axis axis;

        /// <summary>
        /// Cube-level proxy built once in the constructor from the wrapped object's Dimension.
        /// RestoreItem replaces the wrapped object but leaves this proxy as it is.
        /// </summary>
        private CubeDimension dimension;

        /// <summary>
        /// Created on the first read of Subset and reused after that.
        /// </summary>
        private ReferencedCubeMembers subsetMembers;

        /// <summary>
        /// Sets only the parent collection, leaving axis, condition and dimension null.
        /// </summary>
        public SliceDimension(CollectionProxy parentCollection) : 
                base(parentCollection)
        {
        }

        /// <summary>
        /// Reads WrappedObject, so it relies on the base constructor having stored
        /// wrappedDimension. axis.Slice.Cube must already be reachable here.
        /// </summary>
        public SliceDimension(Database database, Axis axis, CollectionProxy parentCollection, Api.SliceDimension wrappedDimension) : 
                base(parentCollection,wrappedDimension)
        {
            this.axis = axis;
            this.dimension = new ProxyObjects.CubeDimension(database, axis.Slice.Cube, WrappedObject.Dimension);
        }

        /// <summary>
        /// Condition-owned variant: the cube dimension proxy is built on condition.Slice.Cube.
        /// </summary>
        public SliceDimension(Database database, SlicingCondition condition, CollectionProxy parentCollection, Api.SliceDimension wrappedDimension) : 
                base(parentCollection,wrappedDimension)
        {
            this.condition = condition;
            this.dimension = new ProxyObjects.CubeDimension(database, condition.Slice.Cube, WrappedObject.Dimension);
        }

        internal selroTo.Api.SliceDimension WrappedObject
        {
            get
            {
                return (selroTo.Api.SliceDimension)(base.WrappedObject);
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
        {
            get
            {
                return new selroTo.GarroRen.IDumpCollection[0];
            }
        }

        /// <summary>
        /// Acts only for a discarded proxy not yet marked deleted. It restores the owner, axis or
        /// condition, first, and a deleted owner marks this deleted. Otherwise it looks cachedId up
        /// in the owner's wrapped Dimensions, and a missing entry marks this deleted. The owner's
        /// RestoreItem result is not used; its IsDeleted flag decides. The method returns true
        /// while this is not deleted.
        /// </summary>
        public override bool RestoreItem()
        {
            if (((this.IsDiscarded == true) 
                        && (this.isDeleted == false)))
            {
                if ((this.axis != null))
                {
                    axis.RestoreItem();
                    if(this.axis.IsDeleted)
                    {
                        this.isDeleted = true;
                    }
                    else
                    {
                        Api.SliceDimension localWrappedDimension;
                        this.axis.WrappedObject.Dimensions.TryGetValue(this.cachedId, out localWrappedDimension);
                        if ((localWrappedDimension == null))
                        {
                            this.isDeleted = true;
                        }
                        // Assigned even when null; isDeleted is already true then, so false is
                        // returned.
                        this.WrappedObject = localWrappedDimension;
                    }

                }
                else
                {
                    this.condition.RestoreItem();
                    if(this.condition.IsDeleted)
                    {
                        this.isDeleted = true;
                    }
                    else
                    {
                        Api.SliceDimension localWrappedDimension1;
                        this.condition.WrappedObject.Dimensions.TryGetValue(this.cachedId, out localWrappedDimension1);
                        if ((localWrappedDimension1 == null))
                        {
                            this.isDeleted = true;
                        }
                        // Same as the axis branch: a null lookup result is stored after isDeleted
                        // is set.
                        this.WrappedObject = localWrappedDimension1;
                    }

                }

            }

            return (this.isDeleted == false);
        }

        /// <summary>
        /// Validates first, then takes the slice from whichever owner is set, checking axis before
        /// condition.
        /// </summary>
        public Api.Slice Slice
        {
            get
            {
                ValidateItem();
                if ((this.axis != null))
                {
                    return this.axis.Slice;
                }

                return this.condition.Slice;
            }
        }

        public Api.CubeDimension Dimension
        {
            get
            {
                ValidateItem();
                return this.dimension;
            }
        }

        /// <summary>
        /// Maps the wrapped dimension's current member to the cube member proxy by looking up that
        /// member's Id in the cube dimension's Members.
        /// </summary>
        public Api.CubeMember Member
        {
            get
            {
                return this.dimension.Members[this.WrappedObject.Member.Id];
            }
        }

        /// <summary>
        /// The first read creates the ReferencedCubeMembers proxy on the cube dimension's cube and
        /// dimension. Later reads return the same proxy object, only pointing it at the wrapped
        /// object's current Subset, so earlier references see the update.
        /// </summary>
        public Api.ReferencedCubeMembers Subset
        {
            get
            {
                if ((this.subsetMembers == null))
                {
                    this.subsetMembers = new ReferencedCubeMembers(this.dimension.Cube, this.dimension, this.WrappedObject.Subset);

                }
                else
                {
                    this.subsetMembers.WrappedObject = this.WrappedObject.Subset;
                }

                return this.subsetMembers;
            }
        }

        /// <summary>
        /// This member and the following ones delegate to the cube dimension proxy instead of the
        /// wrapped slice dimension.
        /// </summary>
        public Api.CubeAliasGroups AliasGroups
        {
            get
            {
                return this.dimension.AliasGroups;
            }
        }

        public Api.Cube Cube
        {
            get
            {
                return this.dimension.Cube;
            }
        }


        public Api.CubeMembers Members
        {
            get
            {
                return this.dimension.Members;
            }
        }

        public Api.CubePropertyGroups PropertyGroups
        {
            get
            {
                return this.dimension.PropertyGroups;
            }
        }

        public Api.ReferencedCubeMembers Roots
        {
            get
            {
                return this.dimension.Roots;
            }
        }

        public Api.CubeSubsets Subsets
        {
            get
            {
                return this.dimension.Subsets;
            }
        }

        public Api.CubeMembersArray FindMembersByLevel(int level)
        {
            return this.dimension.FindMembersByLevel(level);
        }

        /// <summary>
        /// The explicit Api.Dimension members return the cube-typed results, which convert
        /// implicitly to the plain dimension types.
        /// </summary>
        Api.AliasGroups Api.Dimension.AliasGroups
        {
            get
            {
                return this.AliasGroups;
            }
        }

        public Api.Database Database
        {
            get
            {
                return this.dimension.Database;
            }
        }


        /// <summary>
        /// Both reads and writes go to the cube dimension proxy, so a value set here is set on that
        /// proxy.
        /// </summary>
        public string Description
        {
            get
            {
                return this.dimension.Description;
            }
            set
            {
                this.dimension.Description = value;
            }
        }

        public Api.DimensionAccessRightGroups Groups
        {
            get
            {
                return this.dimension.Groups;
            }
        }

        public int MaxLevel
        {
            get
            {
                return this.dimension.MaxLevel;
            }
        }

        Api.Members Api.Dimension.Members
        {
            get
            {
                return this.Members;
            }
        }

        Api.PropertyGroups Api.Dimension.PropertyGroups
        {
            get
            {
                return this.PropertyGroups;
            }
        }

        Api.ReferencedMembers Api.Dimension.Roots
        {
            get
            {
                return this.Roots;
            }
        }

        Api.Subsets Api.Dimension.Subsets
        {
            get
            {
                return this.Subsets;
            }
        }

        /// <summary>
        /// An explicit cast here: a result that is not also an Api.MembersArray throws
        /// InvalidCastException.
        /// </summary>
        Api.MembersArray Api.Dimension.FindMembersByLevel(int level)
        {
            return (Api.MembersArray)(this.FindMembersByLevel(level));
        }



        #region COM
        /// <summary>
        /// Each COM member casts the Api result to the matching obneDor interface. The
        /// _SliceDimension and _CubeDimension variants of a member return the same object.
        /// </summary>
        _CubeAliasGroups _SliceDimension.AliasGroups
        {
            get
            {
                return (obneDor._CubeAliasGroups)(this.AliasGroups);
            }
        }

        _CubeAliasGroups _CubeDimension.AliasGroups
        {
            get
            {
                return (obneDor._CubeAliasGroups)(this.AliasGroups);
            }
        }

        _Cube _SliceDimension.Cube
        {
            get
            {
                return (obneDor._Cube)(this.Cube);
            }
        }

        _Cube _CubeDimension.Cube
        {
            get
            {
                return (obneDor._Cube)(this.Cube);
            }
        }


        _Database _SliceDimension.Database
        {
            get
            {
                return ((obneDor._Database)(this.Database));
            }
        }

        _Database _CubeDimension.Database
        {
            get
            {
                return ((obneDor._Database)(this.Database));
            }
        }

        _CubeDimension _SliceDimension.Dimension
        {
            get
            {
                return (obneDor._CubeDimension)(this.Dimension);
            }
        }

        _DimensionAccessRightGroups _SliceDimension.Groups
        {
            get
            {
                return ((obneDor._DimensionAccessRightGroups)(this.Groups));
            }
        }

        _DimensionAccessRightGroups _CubeDimension.Groups
        {
            get
            {
                return ((obneDor._DimensionAccessRightGroups)(this.Groups));
            }
        }

        /// <summary>
        /// Casts the Member result, the cube member found by the wrapped member's Id, to the COM
        /// cube member interface.
        /// </summary>
        _CubeMember _SliceDimension.Member
        {
            get
            {
                return (obneDor._CubeMember)(this.Member);
            }
        }

        _CubeMembers _SliceDimension.Members
        {
            get
            {
                return (obneDor._CubeMembers)(this.Members);
            }
        }

        _CubeMembers _CubeDimension.Members
        {
            get
            {
                return (obneDor._CubeMembers)(this.Members);
            }
        }

        _CubePropertyGroups _SliceDimension.PropertyGroups
        {
            get
            {
                return (obneDor._CubePropertyGroups)(this.PropertyGroups);
            }
        }

        _CubePropertyGroups _CubeDimension.PropertyGroups
        {
            get
            {
                return (obneDor._CubePropertyGroups)(this.PropertyGroups);
            }
        }

        _ReferencedCubeMembers _SliceDimension.Roots
        {
            get
            {
                return (obneDor._ReferencedCubeMembers)(this.Roots);
            }
        }

        _ReferencedCubeMembers _CubeDimension.Roots
        {
            get
            {
                return (obneDor._ReferencedCubeMembers)(this.Roots);
            }
        }

        _Slice _SliceDimension.Slice
        {
            get
            {
                return ((obneDor._Slice)(this.Slice));
            }
        }

        /// <summary>
        /// Subset is typed as ReferencedCubeMembers but cast to _CubeSubset, so the object it
        /// returns must implement that COM interface.
        /// </summary>
        _CubeSubset _SliceDimension.Subset
        {
            get
            {
                return (obneDor._CubeSubset)(this.Subset);
            }
        }

        _CubeSubsets _SliceDimension.Subsets
        {
            get
            {
                return (obneDor._CubeSubsets)(this.Subsets);
            }
        }

        _CubeSubsets _CubeDimension.Subsets
        {
            get
            {
                return (obneDor._CubeSubsets)(this.Subsets);
            }
        }

        /// <summary>
        /// All three interface variants return the same MetaType, cast to the COM MetaType type.
        /// </summary>
        obneDor.MetaType _Meta.MetaType
        {
            get
            {
                return (obneDor.MetaType)this.MetaType;
            }
        }

        obneDor.MetaType _SliceDimension.MetaType
        {
            get
            {
                return (obneDor.MetaType)this.MetaType;
            }
        }

        obneDor.MetaType _CubeDimension.MetaType
        {
            get
            {
                return (obneDor.MetaType)this.MetaType;
            }
        }


        /// <summary>
        /// Both COM variants pass the level to the cube dimension proxy and cast the array to the
        /// COM array type.
        /// </summary>
        obneDor.CubeMembersArray _SliceDimension.FindMembersByLevel(int level)
        {
            return (obneDor.CubeMembersArray)(this.FindMembersByLevel(level));
        }

        obneDor.CubeMembersArray _CubeDimension.FindMembersByLevel(int level)
        {
            return (obneDor.CubeMembersArray)(this.FindMembersByLevel(level));
        }

        #endregion




    }



}

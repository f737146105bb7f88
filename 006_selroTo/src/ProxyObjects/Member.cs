/*
 * Member is a proxy over an Act.Member and keeps its dimension, its parent proxy, a children
 * collection created on first use and a cached parents array. Public properties call ValidateItem
 * and then forward to the wrapped object. RestoreItem reattaches a discarded proxy: it restores
 * the parent, or the dimension for a top-level member, and then looks the cached id up again among
 * the parent's children or the dimension's members. Dump, Join and InternalCollections include
 * children only after the collection exists, so dumping never creates it. Discard also clears the
 * parents cache.
 */
using System;
using Act = selroTo.Api;

namespace selroTo.ProxyObjects
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject)), System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._Member))]
    public class Member : MetaProxy, Act.Member, IComparable, obneDor._Member
    {
        /// <summary>
        /// Leaves dimension and parent null; only the parent collection is set.
        /// </summary>
        public Member(CollectionProxy parentCollection) : base(parentCollection)
        {}

        public Member(Dimension dimension, CollectionProxy parentCollection, Act.Member wrappedMember) : this(dimension, parentCollection, null, wrappedMember)
        {
        }

        /// <summary>
        /// A null parent marks a top-level member, and RestoreItem then searches dimension.Members
        /// instead of the parent's children.
        /// </summary>
        public Member(Dimension dimension, CollectionProxy parentCollection, Member parent, Act.Member wrappedMember) : base(parentCollection, wrappedMember)
        {
            this.dimension = dimension;
            this.parent = parent;
        }

        #region certificate
        internal new Act.Member WrappedObject
        {
            get { return (Act.Member)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        /// <summary>
        /// Runs only for a discarded proxy not yet known as deleted. The parent proxy is restored
        /// first so that its WrappedObject is current before the lookup by cachedId. If the parent
        /// is deleted, or the id is no longer found, this member is marked deleted as well. Returns
        /// true when the proxy is usable.
        /// </summary>
        public override bool RestoreItem()
        {
            if (IsDiscarded && !isDeleted)
            {
                // This local shadows the parent field. It holds the parent member if there is one,
                // otherwise the dimension.
                MetaProxy parent = (MetaProxy)this.parent ?? dimension;

                parent.RestoreItem();
                if (parent.IsDeleted)
                    isDeleted = true;
                else
                {
                    Act.Member newObj;

                    if (this.parent != null)
                    {
                        if (!this.parent.WrappedObject.Children.TryGetValue(cachedId, out newObj))
                            isDeleted = true;
                    }
                    else
                        if (!dimension.WrappedObject.Members.TryGetValue(cachedId, out newObj))
                        isDeleted = true;

                    WrappedObject = newObj;
                }
            }
            // Only the field is in scope here, not the local. Once deleted, the proxy drops its
            // references to parent, children and dimension.
            if (isDeleted)
            {
                parent = null;
                children = null;
                dimension = null;
            }
            return !isDeleted;
        }


        /// <summary>
        /// Gives a null entry instead of reading Children, because reading Children would create
        /// the collection just for dumping.
        /// </summary>
        override protected GarroRen.IDumpCollection[] InternalCollections
        {
            get { return new GarroRen.IDumpCollection[] { children == null ? null : Children }; }
        }


        /// <summary>
        /// Drops the cached parents array so that the next Parents read rebuilds it from the
        /// finder.
        /// </summary>
        public override void Discard()
        {
            parents = null;

            base.Discard();
        }

        #endregion

        private Dimension dimension = null;
        private Member parent;
        private HierarchyMembers children = null;
        private Arrays.MembersArray parents = null;

        public void Rename(string newName)
        {
            ValidateItem();
            WrappedObject.Rename(newName);
        }

        public virtual Act.Dimension Dimension
        {
            get
            {
                ValidateItem();
                return dimension;
            }
        }

        public virtual Act.Member Parent
        {
            get
            {
                ValidateItem();
                return parent;
            }
        }

        public Act.MembersArray Parents
        {
            get
            {
                ValidateItem();

                // The cached array goes by ref so HierarchyMemberFinder can fill or replace it;
                // the field then holds the result.
                GarroRen.Impl.HierarchyMemberFinder.Parents(dimension, (GarroRen.InternalMember)WrappedObject, ref parents);
                return parents;
            }
        }

        public Act.MemberType Type
        {
            get
            {
                ValidateItem();
                return WrappedObject.Type;
            }
            set
            {
                ValidateItem();
                WrappedObject.Type = value;
            }
        }


        public override void Dump(Act.IDumpWriter dumpWriter, string offset)
        {
            base.Dump(dumpWriter, offset);
            // Children are dumped only after they have been created; until then children is null.
            if (children != null)
                children.Dump(dumpWriter, offset + "|\t");
        }

        /// <summary>
        /// Pairs the children of the cached member with this proxy's children collection, which may
        /// still be null.
        /// </summary>
        internal override void Join(Act.IDumpWriter dumpWriter, string intend, GarroRen.IInlineDumpObject cache_1)
        {
            var cache = (Act.Member)cache_1;

            DumpHelper.Join(dumpWriter, intend, (GarroRen.IDumpCollection)cache.Children, children);
        }

        /// <summary>
        /// The first read creates the collection with this member as parent. Later reads rebind the
        /// same instance to the wrapped member's current Children, which keeps it correct after
        /// RestoreItem swaps WrappedObject.
        /// </summary>
        public virtual HierarchyMembers Children	// recursive definition of properties
        {
            get
            {
                ValidateItem();


                if (children == null)
                    children = new HierarchyMembers(dimension, this, WrappedObject.Children);
                else
                    children.WrappedObject = WrappedObject.Children;

                return children;
            }
        }

        Act.ReferencedMembers Act.Member.Children
        {
            get { return this.Children; }
        }

        public int Level
        {
            get
            {
                ValidateItem();
                return WrappedObject.Level;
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
        

        public double Weight
        {
            get
            {
                ValidateItem();
                return WrappedObject.Weight;
            }
            set
            {
                ValidateItem();
                WrappedObject.Weight = value;
            }
        }

        /// <summary>
        /// Throws for null and for any object that is not a Member; otherwise the two wrapped
        /// members decide the order.
        /// </summary>
        public int CompareTo(object obj)
        {
            ValidateItem();
            if (!(obj is Member))
                throw new ArgumentException("obj must have type of selroTo.ProxyObjects.Member");

            return WrappedObject.CompareTo(((Member)obj).WrappedObject);
        }

       


        #region COM implementation

        obneDor._Dimension obneDor._Member.Dimension
        {
            get { return (obneDor._Dimension)Dimension; }
        }

        /// <summary>
        /// Converts between the COM and API enums by numeric value in both directions.
        /// </summary>
        obneDor.MemberType obneDor._Member.Type
        {
            get
            {
                return (obneDor.MemberType)Type;
            }
            set
            {
                Type = (selroTo.Api.MemberType)value;
            }
        }

      

        obneDor.MetaType obneDor._Meta.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

        obneDor.MetaType obneDor._Member.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

        obneDor._ReferencedMembers obneDor._Member.Children
        {
            get { return Children; }
        }

        obneDor._Member obneDor._Member.Parent
        {
            get { return (obneDor._Member)this.Parent; }
        }

        obneDor.MembersArray obneDor._Member.Parents
        {
            get { return (obneDor.MembersArray)Parents ; }
        }

        #endregion
    }
}

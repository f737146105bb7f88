/*
 * CubeMember wraps an Act.CubeMember and keeps the cube, cube dimension and parent proxy it was
 * built with, so navigation returns cube-specific proxies instead of raw wrapped objects. Every
 * public accessor calls ValidateItem before it reads state. Children builds one
 * HierarchyCubeMembers on first use and on later reads points that same instance at the wrapped
 * member's current children. Parents hands a cached array to HierarchyMemberFinder, which fills
 * it. The COM members at the end cast these typed values to the obneDor interfaces.
 */
using System;
using Act = selroTo.Api;

namespace selroTo.ProxyObjects
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._NotifyObject)), System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._CubeMember))]
    public class CubeMember : Member, Act.CubeMember, IComparable, obneDor._CubeMember
    {
        /// <summary>
        /// Only the parent collection is set here; cube, dimension and parent stay null.
        /// </summary>
        public CubeMember(CollectionProxy parentCollection) : base(parentCollection)
        {
        }

        /// <summary>
        /// Builds a top-level member by passing a null parent to the full constructor.
        /// </summary>
        public CubeMember(Cube cube, CubeDimension dimension, CollectionProxy parentCollection, Act.CubeMember wrappedMember) : this(cube, dimension, parentCollection, null, wrappedMember)
        {
        }

        /// <summary>
        /// Keeps its own copies of dimension and parent, typed as CubeDimension and CubeMember, so
        /// Dimension and Parent can return cube types without casting the base class fields.
        /// </summary>
        public CubeMember(Cube cube, CubeDimension dimension, CollectionProxy parentCollection, CubeMember parent, Act.CubeMember wrappedMember) : base(dimension, parentCollection, parent, wrappedMember)
        {
            this.cube = cube;
            this.dimension = dimension;
            this.parent = parent;
        }

        #region ceftificate
        /// <summary>
        /// Narrows the base wrapped object to Act.CubeMember; the getter's cast fails if the base
        /// holds any other kind of member.
        /// </summary>
        internal new Act.CubeMember WrappedObject
        {
            get { return (Act.CubeMember)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }
        #endregion

        private Cube cube;
        private CubeDimension dimension;
        private CubeMember parent;
        /// <summary>
        /// Null until Children is first read, and then reused on every later read.
        /// </summary>
        private HierarchyCubeMembers children = null;
        /// <summary>
        /// Passed by ref to HierarchyMemberFinder.Parents, which fills it or replaces it.
        /// </summary>
        private Arrays.CubeMembersArray parents = null;



        public new Act.CubeDimension Dimension
        {
            get
            {
                ValidateItem();
                return dimension;
            }
        }


        /// <summary>
        /// The first read creates the collection. Later reads rebind it to WrappedObject.Children,
        /// so callers keep one collection instance while its contents follow the current wrapped
        /// member.
        /// </summary>
        public new Act.ReferencedCubeMembers Children
        {
            get
            {
                ValidateItem();


                if (children == null)
                    children = new HierarchyCubeMembers(dimension, this, WrappedObject.Children);
                else
                    children.WrappedObject = WrappedObject.Children;

                return children;
            }
        }

        Act.ReferencedMembers Act.Member.Children
        {
            get { return Children; }
        }

        public new Act.CubeMember Parent
        {
            get
            {
                ValidateItem();
                return parent;
            }
        }

        /// <summary>
        /// The cached array goes by ref so the finder can fill it in place or assign a new one; the
        /// value returned is whatever the finder leaves in the field.
        /// </summary>
        public new Act.CubeMembersArray Parents
        {
            get {
                ValidateItem();

                GarroRen.Impl.HierarchyMemberFinder.Parents(dimension, (GarroRen.InternalMember)WrappedObject, ref parents);
                return parents; 
            }
        }


        Act.Dimension Act.Member.Dimension
        {
            get { return this.Dimension; }
        }


        /// <summary>
        /// Throws for null and for any object that is not a CubeMember. Otherwise the order comes
        /// from comparing the two wrapped members.
        /// </summary>
        public int CompareTo(object obj)
        {
            ValidateItem();
            if (!(obj is CubeMember))
                throw new ArgumentException("obj must have type of selroTo.ProxyObjects.CubeMember");

            return WrappedObject.CompareTo(((CubeMember)obj).WrappedObject);
        }




        #region COM implementation

        /// <summary>
        /// A null dimension casts to null, so COM callers get null rather than an exception.
        /// </summary>
        obneDor._CubeDimension obneDor._CubeMember.Dimension
        {
            get { return (obneDor._CubeDimension)Dimension; }
        }

        obneDor.MemberType obneDor._CubeMember.Type
        {
            get
            {
                // Both enum conversions keep the underlying numeric value, so the two enum types
                // must define matching values.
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

        obneDor.MetaType obneDor._CubeMember.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

        obneDor._ReferencedCubeMembers obneDor._CubeMember.Children
        {
            get { return (obneDor._ReferencedCubeMembers)Children; }
        }

        obneDor._CubeMember obneDor._CubeMember.Parent
        {
            get { return (obneDor._CubeMember)Parent; }
        }

        obneDor.CubeMembersArray obneDor._CubeMember.Parents
        {
            get { return (obneDor.CubeMembersArray)Parents; }
        }

        #endregion
    }
}

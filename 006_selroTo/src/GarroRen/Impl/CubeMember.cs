/*
 * Models one member of a cube dimension: its type, level and weight, its children collection and
 * its parents. Values come from a MemberInfo record at construction or on Reset. Setting a changed
 * value marks the member modified, which updates the timestamps of the member and its dimension.
 * ApplyChanges then sends the member to the server and clears the flag.
 */
using System;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Generic member tied to dimension type D and children collection type C. Subclasses create
    /// m_Children and supply Parents and Parent.
    /// </summary>
    internal abstract class CubeMember<D, C> : ResettableObject, selroTo.Api.CubeMember, IResettable, InternalMember where D: ResettableObject, selroTo.Api.CubeDimension
        where C: selroTo.Api.ReferencedCubeMembers, selroTo.Api.ReferencedMembers
    {
        protected selroTo.Api.MemberType m_Type;
        protected D m_Dimension;
        protected C m_Children;
        /// <summary>
        /// Weight and level as last taken from a MemberInfo; a member built from a name keeps 0 for
        /// both until Reset.
        /// </summary>
        protected double m_fWeight;
        protected int m_nLevel;   
     
        public int Level
        {
            get
            {
                return m_nLevel;
            }
        }
        /// <summary>
        /// Initialises Type, Level and Weight from mbi, but leaves m_Children unset; subclass
        /// constructors must assign it.
        /// </summary>
        public CubeMember(D dimension, MemberInfo mbi) : base(dimension.Connection, mbi, selroTo.Api.MetaType.Member)
        {
            m_Dimension = dimension;
            Init(mbi);
        }
        
        /// <summary>
        /// A member built from a name skips Init, so Type, Level and Weight keep their default
        /// values.
        /// </summary>
        public CubeMember(D dimension, string name) : base(dimension.Connection, name, selroTo.Api.MetaType.Member)
        {
            m_Dimension = dimension;
        }

        public selroTo.Api.MemberType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                if (m_Type != value)
                {
                    m_Type = value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Both Children and both Dimension views return the same stored object, typed for the
        /// Member or the CubeMember interface.
        /// </summary>
        selroTo.Api.ReferencedMembers selroTo.Api.Member.Children
        {
            get
            {
                return m_Children;
            }
        }
        selroTo.Api.ReferencedCubeMembers selroTo.Api.CubeMember.Children
        {
            get
            {
                return m_Children;
            }
        }
        selroTo.Api.Dimension selroTo.Api.Member.Dimension
        {
            get
            {
                return m_Dimension;
            }
        }
        selroTo.Api.CubeDimension selroTo.Api.CubeMember.Dimension
        {
            get
            {
                return m_Dimension;
            }
        }        
        public double Weight
        {
            get
            {
                return m_fWeight;
            }
            set
            {
                // Like Type, assigning the same value does not mark the member as modified.
                if (m_fWeight != value)
                {
                    m_fWeight = value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Sends the member to the server only when it is modified. If the proxy call throws,
        /// IsModified stays true, so a later call retries.
        /// </summary>
        public void ApplyChanges()
        {
            if (IsModified)
            {
                ((selroToConnection)Connection).Proxy.ApplyChanges(this);
                IsModified = false;
            }
        }

        int maxLevel = -1;
        public int MaxLevel
        {
            get { return maxLevel; }
        }

        #region IMember Members

        /// <summary>
        /// Member.Parents and Member.Parent forward to the abstract typed properties defined by the
        /// subclass.
        /// </summary>
        selroTo.Api.MembersArray selroTo.Api.Member.Parents
        {
            get
            {
                return (selroTo.Api.MembersArray)this.Parents;
            }
        }
        selroTo.Api.Member selroTo.Api.Member.Parent
        {
            get
            {
                return this.Parent;
            }
        }

        #endregion

        #region Abstract methods and properties
        public abstract selroTo.Api.CubeMembersArray Parents
        {
            get;
        }
        public abstract selroTo.Api.CubeMember Parent
        {
            get;
        }
        #endregion

        #region IDumpCollection Members
        public override string ToString()
        {
            return m_strId;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders members by Id string comparison. A null or non-Member argument throws a plain
        /// Exception.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is selroTo.Api.Member)
            {
                selroTo.Api.Member member = (selroTo.Api.Member)obj;
                return this.m_strId.CompareTo(member.Id);

            }

            throw new Exception("Object is not a Member.");
        }
        #endregion

        #region ResettableObject Implementation
        /// <summary>
        /// Re-reads the member by cube, dimension and own Id, reinitialises Type, Level and Weight,
        /// and then resets the children so they reload from the server.
        /// </summary>
        override public void Reset()
        {
            MemberInfo mbi = ((selroToConnection)m_connection).Proxy.CubeDimMember(m_Dimension.Cube.Id, m_Dimension.Id, m_strId);
            this.Init(mbi);
            ((IResettable)m_Children).Reset();
        }

        /// <summary>
        /// Only setting true updates the timestamps of the member and its dimension; clearing the
        /// flag leaves both unchanged.
        /// </summary>
        override public bool IsModified
        {
            get
            {
                return m_nIsModified;
            }
            set
            {
                m_nIsModified = value;

                if (m_nIsModified)
                {
                    this.UpdateTimestamp();
                    m_Dimension.UpdateTimestamp();
                }
            }
        }
        #endregion

        public D Dimension
        {
            get
            {
                return this.m_Dimension;
            }
        }
        public C Children
        {
            get
            {
                return this.m_Children;
            }
        }

        #region Initialization
        protected void Init(MemberInfo mbi)
        {
            this.m_Type = mbi.type;
            this.m_nLevel = mbi.level;
            this.m_fWeight = mbi.weight;
        }

        #endregion

        /// <summary>
        /// Children are dumped with offset + "|\t", so each level adds one more "|\t"; for example,
        /// a grandchild line starts with "|\t|\t".
        /// </summary>
        public override void Dump(selroTo.Api.IDumpWriter dumpWriter, String offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(this.Text);            
            ((IDumpCollection)this.Children).Dump(dumpWriter, offset + "|\t");
        }

        /// <summary>
        /// The ancestors' ids as reported by the server
        /// </summary>
        public string[] ParentsIds
        {
            // Each read is a separate server call with the dimension id and this member's Id; the
            // result is not cached.
            get
            {
                return ((selroToConnection)m_connection).Proxy.Parents(m_Dimension.Id, this.Id);
            }
        }
    }

    /// <summary>
    /// Member of a CubeDimensionSpecific whose children come from
    /// CubeDimensionSpecificChildrenMembers.
    /// </summary>
    internal class CubeDimensionSpecificMember : CubeMember<CubeDimensionSpecific, CubeDimensionSpecificChildrenMembers>
    {
        private selroTo.Api.CubeMember m_parent;
        private selroTo.Arrays.CubeMembersArray m_parents;

        /// <summary>
        /// Both constructors create the children collection with the given alias groups, after the
        /// base constructor has stored the dimension.
        /// </summary>
        public CubeDimensionSpecificMember(CubeDimensionSpecific dimension, CubeDimensionSpecificAliasGroups ags, MemberInfo mbi)
            : base(dimension, mbi)
        {
            m_Children = new CubeDimensionSpecificChildrenMembers(this, ags);
        }

        public CubeDimensionSpecificMember(CubeDimensionSpecific dimension, CubeDimensionSpecificAliasGroups ags, string name)
            : base(dimension, name)
        {
            m_Children = new CubeDimensionSpecificChildrenMembers(this, ags);
        }

        /// <summary>
        /// m_parents is passed by ref, so the finder can fill or replace the stored array before it
        /// is returned.
        /// </summary>
        public override selroTo.Api.CubeMembersArray Parents
        {
            get
            {
                HierarchyMemberFinder.Parents(m_Dimension, this, ref m_parents);
                return m_parents;
            }
        }
        public override selroTo.Api.CubeMember Parent
        {
            get
            {
                return m_parent;
            }
        }

    }

}

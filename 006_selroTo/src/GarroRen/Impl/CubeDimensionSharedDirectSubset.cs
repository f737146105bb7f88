/*
 * Presents a database subset inside a shared cube dimension. Id, name, meta type, timestamp and
 * internal id are all read from the referenced subset on each call, so they follow it. The members
 * list belongs to this wrapper and is built from the dimension's alias groups. Reset resets the
 * referenced subset and then this wrapper's members. The same dimension and members objects serve
 * both the Subset and the CubeSubset interfaces.
 */
using System;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
    internal class CubeDimensionSharedDirectSubset : NotifyObject, IResettable, selroTo.Api.CubeSubset, IInlineDumpObject, InternalObject
    {
        public CubeDimensionSharedDirectSubset(CubeDimensionSharedDirect dimension, CubeDimensionSharedDirectAliasGroups ags, selroTo.Api.Subset ref_subset)
        {
            m_Dimension = dimension;
            m_ReferencedSubset = ref_subset;
            // The members collection gets this wrapper, not the referenced subset, so its items
            // resolve through the cube-dimension side.
            m_Members = new CubeDimensionSharedDirectSubsetMembers(this, ags);
        }

        //START IMPLEMENT COM
        public uint InternalId
        {
            get
            {
                // The cast to InternalObject throws InvalidCastException if the referenced subset
                // does not implement it.
                return ((InternalObject)m_ReferencedSubset).InternalId;
            }
        }

        public string Id
        {
            get
            {
                return m_ReferencedSubset.Id;
            }
        }

        public string Name
        {
            get
            {
                return m_ReferencedSubset.Name;
            }
        }

        public selroTo.Api.MetaType MetaType
        {
            get
            {
                return m_ReferencedSubset.MetaType;
            }
        }

        public DateTime LastUpdated
        {
            get
            {
                return m_ReferencedSubset.LastUpdated;
            }
        }

        /// <summary>
        /// The referenced subset is reset first and the local members second; both must implement
        /// IResettable or the cast throws.
        /// </summary>
        public void Reset()
        {
            ((IResettable)m_ReferencedSubset).Reset();
            m_Members.Reset();
        }

        /// <summary>
        /// Both explicit Dimension views return the same CubeDimensionSharedDirect object.
        /// </summary>
        selroTo.Api.Dimension selroTo.Api.Subset.Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        selroTo.Api.CubeDimension selroTo.Api.CubeSubset.Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        /// <summary>
        /// Both explicit Members views return the same members instance, so a reset through one
        /// affects the other.
        /// </summary>
        selroTo.Api.ReferencedMembers selroTo.Api.Subset.Members
        {
            get
            {
                return m_Members;
            }
        }

        selroTo.Api.ReferencedCubeMembers selroTo.Api.CubeSubset.Members
        {
            get
            {
                return m_Members;
            }
        }

        public CubeDimensionSharedDirect Dimension
        {
            get
            {
                return m_Dimension;
            }
        }

        public CubeDimensionSharedDirectSubsetMembers Members
        {
            get
            {
                return m_Members;
            }
        }

        public selroTo.Api.Subset ReferencedSubset
        {
            get
            {
                return m_ReferencedSubset;
            }
        }

        public void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            // Only this wrapper's own text line is written; unlike the database subset dump, no
            // member lines follow.
            dumpWriter.WriteLine(Text);
        }

        public string Text
        {
            get
            {
                return DumpHelper.DumpValueTypes(this);
            }
        }

        protected CubeDimensionSharedDirect m_Dimension;
        protected selroTo.Api.Subset m_ReferencedSubset;
        protected CubeDimensionSharedDirectSubsetMembers m_Members;
    }
}

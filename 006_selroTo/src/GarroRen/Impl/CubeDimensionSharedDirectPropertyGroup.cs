/*
 * Wraps a database-level property group so it can be read as a cube property group of a shared
 * dimension. Id, internal id, name, meta type and timestamp are all read through from the
 * referenced group. The properties collection belongs to the wrapper and is typed by the generic
 * parameter A. The non-generic subclass fixes both type parameters and builds m_Properties in its
 * own constructor, after the base constructor has stored the dimension and the referenced group.
 * Reset, MemberToProperty and both Properties views read that field.
 */
using System;
using a = selroTo.Api;
using selroTo.Api;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
    internal abstract class CubeDimensionSharedDirectPropertyGroup<D, A> : NotifyObject, Api.CubePropertyGroup
        where D : ResettableObject, Api.CubeDimension, ICubeMembersSource
        where A : Api.CubeProperties, Api.Properties
    {
        /// <summary>
        /// The shared cube dimension this group belongs to; it answers both the database-level and
        /// the cube-level Dimension views.
        /// </summary>
        protected D m_Dimension;
        protected a.PropertyGroup m_ReferencedPropertyGroup;
        protected A m_Properties;
        /// <summary>
        /// Leaves m_Properties unset; a derived constructor has to assign it before Reset or
        /// MemberToProperty is called.
        /// </summary>
        internal CubeDimensionSharedDirectPropertyGroup(D dim, a.PropertyGroup ref_pg)
        {
            m_Dimension = dim;
            m_ReferencedPropertyGroup = ref_pg;
        }

        /// <summary>
        /// Casts the referenced group to InternalObject, so a group that does not implement it
        /// throws InvalidCastException here.
        /// </summary>
        public uint InternalId { get { return ((InternalObject)m_ReferencedPropertyGroup).InternalId; } }

        public string Id { get { return m_ReferencedPropertyGroup.Id; } }

        public string Name { get { return m_ReferencedPropertyGroup.Name; } }

        public MetaType MetaType { get { return m_ReferencedPropertyGroup.MetaType; } }

        public DateTime LastUpdated { get { return m_ReferencedPropertyGroup.LastUpdated; } }

        /// <summary>
        /// Resets only the properties collection; the referenced group is not reset.
        /// </summary>
        public void Reset()
        {
            ((IResettable)m_Properties).Reset();
        }

        /// <summary>
        /// The same m_Properties object answers both explicit views, so cube and database callers
        /// see one collection.
        /// </summary>
        a.CubeProperties a.CubePropertyGroup.Properties { get { return m_Properties; } }
        a.Properties a.PropertyGroup.Properties { get { return m_Properties; } }

        a.Dimension a.PropertyGroup.Dimension { get { return m_Dimension; } }
        a.CubeDimension a.CubePropertyGroup.Dimension { get { return m_Dimension; } }

        /// <summary>
        /// Returns the value of the property bound to the member, or null when none matches, unlike
        /// DatabaseDimensionPropertyGroup.MemberToProperty, which returns string.Empty.
        /// </summary>
        public string MemberToProperty(string strMemberId)
        {
            a.CubeProperty p = m_Properties.MemberToProperty(strMemberId);
            if (p != null) return p.Value; else return null;
        }

        public D Dimension
        {
            get { return m_Dimension; }
        }

        public a.PropertyGroup ReferencedPropertyGroup
        {
            get
            {
                return m_ReferencedPropertyGroup;
            }
        }

        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }

        public string Text
        {
            get { return selroTo.ProxyObjects.DumpHelper.DumpValueTypes(this); }
        }
    }

    internal class CubeDimensionSharedDirectPropertyGroup : CubeDimensionSharedDirectPropertyGroup<CubeDimensionSharedDirect, CubeDimensionSharedDirectPropertyGroupProperties>
    {
        internal CubeDimensionSharedDirectPropertyGroup(CubeDimensionSharedDirect dim, a.PropertyGroup ref_pg)
            : base(dim, ref_pg)
        {
            // Runs after the base constructor, so the properties receive a group whose dimension
            // and referenced group are already set.
            m_Properties = new CubeDimensionSharedDirectPropertyGroupProperties(this);
        }
    }
}

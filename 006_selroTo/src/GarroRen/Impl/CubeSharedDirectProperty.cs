/*
 * Presents one database dimension property as a property of a cube dimension. The constructor
 * looks up the matching cube property group and cube member by id in the given dimension. Id,
 * name, value, meta type and timestamp are read through from the referenced property on every
 * call. Reset resets the referenced property and then looks the member up again.
 */
using System;
using a = selroTo.Api;
using selroTo.Api;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
    internal class CubeSharedDirectProperty : NotifyObject, CubeProperty
    {
        protected a.Property m_ReferencedProperty;
        protected CubeDimension m_Dimension;
        protected a.CubeMember m_Member;
        protected a.CubePropertyGroup group;
        internal CubeSharedDirectProperty(CubeDimension dimension, a.Property ref_property)
        {
            // The group is looked up once here and is never looked up again, unlike the member,
            // which Reset finds anew.
            group = dimension.PropertyGroups[ref_property.Group.Id];
            m_ReferencedProperty = ref_property;
            m_Dimension = dimension;
            m_Member = m_Dimension.Members[m_ReferencedProperty.Member.Id];
        }

        public uint InternalId { get { return ((InternalObject)m_ReferencedProperty).InternalId; } }

        public string Id { get { return m_ReferencedProperty.Id; } }

        public string Name { get { return m_ReferencedProperty.Name; } }

        public DateTime LastUpdated { get { return m_ReferencedProperty.LastUpdated; } }

        a.PropertyGroup Property.Group { get { return this.Group; } }
        public a.CubePropertyGroup Group
        {
            get
            {
                return group;
            }
        }

        a.Member Property.Member { get { return this.Member; } }
        public a.CubeMember Member { get { return m_Member; } }
        public string Value { get { return m_ReferencedProperty.Value; } }
        public void Reset()
        {
            ((IResettable)m_ReferencedProperty).Reset();
            // Comes after the reset, so the member is found by the referenced property's current
            // member id.
            m_Member = m_Dimension.Members[m_ReferencedProperty.Member.Id];
        }
        public void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
        }

        public MetaType MetaType
        {
            get { return m_ReferencedProperty.MetaType; }
        }

        public string Text
        {
            get { return selroTo.ProxyObjects.DumpHelper.DumpValueTypes(this); }
        }
    }
}

/*
 * Represents the value one member holds for a property group in a database dimension. Internal id,
 * name and timestamp are read from the member, while the group and the value are fixed at
 * construction. Only the constructor that takes PropertyMemberInfo sets Id, copying the member's
 * id. An instance made with the shorter constructor therefore has a null Id. Reset resets the
 * member and leaves the value as it is.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using selroTo;
using selroTo.Api;

using a = selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal class DatabaseProperty : Property, InternalObject
    {
        protected Member m_Member;
        private string strId;
        protected string m_Value;
        protected DatabaseDimensionPropertyGroup group;

        /// <summary>
        /// Starts as Property, and nothing in this class assigns it again.
        /// </summary>
        protected MetaType m_metaType = MetaType.Property;
        internal DatabaseProperty(DatabaseDimensionPropertyGroup group, Member m, string value)
        {
            this.group = group;
            m_Member = m;
            m_Value = value;
        }

        public PropertyGroup Group { get { return this.group; } }

        public Member Member { get { return m_Member; } }

        public string Value { get { return m_Value; } }

        /// <summary>
        /// Resets the member only; m_Value and the group are not reloaded.
        /// </summary>
        public void Reset()
        {
            ((IResettable)m_Member).Reset();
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

        /// <summary>
        /// Id comes from the member, so this property and its member report the same Id.
        /// </summary>
        internal DatabaseProperty(DatabaseDimensionPropertyGroup group, selroTo.Api.Old.PropertyMemberInfo pi, selroTo.Api.Member m, string value)
            : this(group, m, value)
        {
            strId = m.Id;
        }

        public string Id { get { return strId; } }

        /// <summary>
        /// Casts the member to InternalObject; a member that does not implement it throws
        /// InvalidCastException.
        /// </summary>
        public uint InternalId { get { return ((InternalObject)m_Member).InternalId; } }

        public string Name { get { return m_Member.Name; } }

        public DateTime LastUpdated { get { return m_Member.LastUpdated; } }

        public MetaType MetaType { get { return m_metaType; } }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        event NotifyObjectHandler INotifyObject.OnDeleted { [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", MessageId = "add", Justification = "OnDeleted not currently implemented.")]add { throw new NotImplementedException(); } [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", MessageId = "remove", Justification = "OnDeleted not currently implemented.")]remove { throw new NotImplementedException(); } }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        event NotifyObjectHandler INotifyObject.OnUpdated { [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", MessageId = "add", Justification = "OnUpdated not currently implemented.")]add { throw new NotImplementedException(); } [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", MessageId = "remove", Justification = "OnUpdated not currently implemented.")]remove { throw new NotImplementedException(); } }
    }
}

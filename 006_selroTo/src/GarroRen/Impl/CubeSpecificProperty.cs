using System;
using selroTo.ProxyObjects;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// One member's value within a cube property group, and it takes its identity from that member.
	/// </summary>
	internal class CubeSpecificProperty
		: selroTo.Api.CubeProperty
		, IResettable
		, IInlineDumpObject
		, InternalObject
	{
		protected selroTo.Api.CubeMember m_Member;
		protected string m_Value;

		protected selroTo.Api.CubePropertyGroup group;

		protected selroTo.Api.MetaType m_metaType = selroTo.Api.MetaType.Property;
		protected DateTime m_lastUpdated = DateTime.Now;

		// constructor
		internal CubeSpecificProperty(selroTo.Api.CubePropertyGroup group, selroTo.Api.Old.PropertyMemberInfo pi, selroTo.Api.CubeMember m, string value) {
			this.group = group;
			m_Member = m;
			m_Value = value;
		}

		internal CubeSpecificProperty(selroTo.Api.CubePropertyGroup group, selroTo.Api.CubeMember m, string value)
			: this(group, null, m, value) { }

		/// <summary>
		/// Throws if the member does not also implement InternalObject.
		/// </summary>
		public uint InternalId { get { return ((InternalObject)m_Member).InternalId; } }
		public string Id { get { return m_Member.Id; } }
		public string Name { get { return m_Member.Name; } }
		public MetaType MetaType { get { return m_metaType; } }
		public DateTime LastUpdated { get { return m_lastUpdated; } }

		selroTo.Api.PropertyGroup selroTo.Api.Property.Group { get { return Group; } }
		public selroTo.Api.CubePropertyGroup Group { get { return group; } }
		selroTo.Api.Member selroTo.Api.Property.Member { get { return m_Member; } }
		public selroTo.Api.CubeMember Member { get { return m_Member; } }
		public string Value { get { return m_Value; } }

		/// <summary>
		/// Resetting a property resets the underlying member, which then affects every other holder
		/// of that member.
		/// </summary>
		public void Reset() {
			((IResettable)m_Member).Reset();
		}

		public void Dump(Api.IDumpWriter dumpWriter, string offset) {
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
		}

		public string Text {
			get {
				return selroTo.ProxyObjects.DumpHelper.DumpValueTypes(this);
			}
		}

		/// <summary>
		/// Per-property change notifications are not offered, and subscribing throws
		/// NotSupportedException.
		/// </summary>
		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnDeleted {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		event selroTo.Api.NotifyObjectHandler selroTo.Api.INotifyObject.OnUpdated {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}
	}
}

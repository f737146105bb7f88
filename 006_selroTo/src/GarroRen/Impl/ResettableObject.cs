/*
 * Base for meta objects bound to a connection: keeps the name, string Id, numeric internal Id,
 * meta type, a modified flag and a last-updated time. Subclasses decide what the IsModified setter
 * does. Rename relies on that setter, so a rename reaches whatever timestamp logic the subclass
 * puts there. Dump and Reset are left to subclasses, and Text renders the value-type state through
 * DumpHelper.
 */
namespace selroTo.GarroRen.Impl
{
	using System;

	using selroTo.Api;
	using selroTo.ProxyObjects;

	/// <summary>
	/// This class specifies the basic installation of objects that can be managed
	/// by the 'management glue classes'. Only objects derived from ResettableObject are
	/// actively handled / updated by any class derived from ResetableGlue
	/// </summary>
	public abstract class ResettableObject : NotifyObject, IResettableObject
	{
		/// <summary>
		/// Ref to connection
		/// </summary>
		protected Connection m_connection = null;

		protected string	m_strName = string.Empty;
		protected string	m_strId = string.Empty;
		protected uint		m_nId = 0;
		protected MetaType	m_metaType = MetaType.Unknown;

		protected bool		m_nIsModified = false;

		/// <summary>
		/// Set when the object is constructed; UpdateTimestamp moves it to the current time.
		/// </summary>
		protected DateTime	m_lastUpdated = DateTime.Now;

		/// <summary>
		/// Leaves Id empty and InternalId 0 until they are assigned.
		/// </summary>
		public ResettableObject(Connection connection, string name, MetaType metaType)
		{
			m_connection = connection;
			m_strName = name;
			m_metaType = metaType;
		}

		public ResettableObject(Connection connection, string id, string name, uint intId, MetaType metaType)
		{
			m_connection = connection;
			m_strId = id;
			m_strName = name;
			m_nId = intId;
			m_metaType = metaType;
		}

		public ResettableObject(Connection connection, MetaType metaType)
		{
			m_connection = connection;
			m_metaType = metaType;
		}

		/// <summary>
		/// Copies name, Id and internal Id from i.
		/// </summary>
		public ResettableObject(Connection connection, Identity i, MetaType metaType)
		{
			m_connection = connection;
			m_strName = i.Name;
			m_strId = i.Id;
			m_nId = i.InternalId;
			m_metaType = metaType;
		}

		#region IResettableObject Members

		/// <summary>
		/// Getter for Connection
		/// </summary>
		public Connection Connection
		{
			get { return m_connection; }
		}

		public abstract bool IsModified { get; set; }

		public virtual uint	InternalId
		{
			get { return m_nId; }
			set { m_nId = value; }
		}

		public string Id
		{
			get { return m_strId; }
			set { m_strId = value; }
		}

		public string Name
		{
			get { return m_strName; }
		}

		public MetaType	MetaType
		{
			get { return m_metaType; }
		}

		public virtual DateTime		LastUpdated
		{
			get { return m_lastUpdated; }
		}

		public abstract void Dump(IDumpWriter dumpWriter, string offset);
		public abstract void Reset();

		#endregion

		public void Rename(string newName)
		{
			// string.Compare is case-sensitive, so a rename that changes only letter case still
			// counts as a change; an equal name leaves IsModified untouched.
			if (string.Compare(m_strName, newName) != 0)
			{
				m_strName = newName;
				IsModified = true;
			}
		}

		public void UpdateTimestamp()
		{
			m_lastUpdated = DateTime.Now;
		}

		public virtual string	Text
		{
			get
			{
				return DumpHelper.DumpValueTypes(this);
			}
		}
	}
}

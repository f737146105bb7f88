using System;
using System.Collections.Generic;
using System.Linq;
using selroTo.Api;
using selroTo.Api.Old;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Property values of one property group in a database dimension, loaded from the server one
	/// entry per member.
	/// </summary>
	internal class DatabaseDimensionPropertyGroupProperties : ResettableMetaCollection<Property, PropertyMemberInfo, PropertiesArray>, Properties
	{
		protected DatabaseDimension m_Dimension = null;
		protected DatabaseDimensionPropertyGroup m_PropertyGroup = null;

		/// <summary>
		/// Создать объект 
		/// </summary>
		internal DatabaseDimensionPropertyGroupProperties(DatabaseDimension dimension, DatabaseDimensionPropertyGroup pg)
			: base(dimension.Connection)
		{ 
            m_Dimension = dimension;
            m_PropertyGroup = pg;
		}

		/// Получить свойство, соответствующее мемберу
		public Property MemberToProperty(string strMemberId)
		{
            Property hr;
            if (this.TryGetValue(strMemberId, out hr))
                return hr;
            return null;
		}

		/// <summary>
		/// Only builds the property for a member of this dimension; Add still has to be called to
		/// store it.
		/// </summary>
		public Property NewItem(selroTo.Api.Member member, string value)
		{
			if (!m_Dimension.Members.Contains(member))
				throw new garroRenException("exRefObjectNotExist");
			
			return new DatabaseProperty(m_PropertyGroup, member, value);
		}

		public override string ContainingElementKind { get { return Localization.PROPERTY; } }
		public override string TargetCollectionKind { get { return Localization.Database_PROPERTIES; } }
		public DatabaseDimension Dimension { get { return m_Dimension; } }

		/// <summary>
		/// Only items without an id are sent to the server; items that already have an id are
		/// ignored.
		/// </summary>
		public override void Add(Property item)
		{
			if (string.IsNullOrEmpty(item.Id))
			{
				try
				{
					// Reset runs before AddItem, so the next read loads the list again and finds
					// the new item.
					Reset();
					((selroToConnection)Connection).Proxy.AddItem(item);
				}
				catch { throw; }
				((ResettableObject)item).Id = this[item.Name].Id;
				if (string.IsNullOrEmpty(item.Id))
					throw new garroRenException("exAddItemFailed", null, item.Name);
			}
		}

		protected override Property CreateObject(PropertyMemberInfo pi)
		{
			// EnsureMember makes sure the dimension has the member the property refers to.
			return new DatabaseProperty(m_PropertyGroup, pi, m_Dimension.EnsureMember(pi), pi.value);
		}

		protected override System.Collections.Generic.ICollection<PropertyMemberInfo> LoadObjectsMeta()
		{
            return ((selroToConnection)m_connection).Proxy.Properties(m_Dimension.Id, m_PropertyGroup.Id);
		}
	}
}

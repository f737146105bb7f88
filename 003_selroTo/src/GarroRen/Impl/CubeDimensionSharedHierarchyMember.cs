using selroTo.Api;
using selroTo.Arrays;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Объект на основе которого реализуетя работа с иерархиями используя куб
	/// </summary>
	internal class CubeDimensionSharedHierarchyMember : NotifyObject, Api.CubeMember, IResettable, IInlineDumpObject, InternalObject
	{
		protected Api.CubeDimension m_Dimension;
		private Api.CubeMember m_parent;
		private Arrays.CubeMembersArray m_parents;
		protected Api.Member m_ReferencedMember;
		protected CubeDimensionSharedDirectChildrenMembers m_Children;

		/// <summary>
		/// Конструктор 
		/// </summary>
		/// <param name="dimension">Измерение для которого создается хирархия</param>
		/// <param name="parent">Родитель</param>
		/// <param name="ags">Синомонимы куба</param>
		/// <param name="ref_member">Ссылка</param>
		public CubeDimensionSharedHierarchyMember(Api.CubeDimension dimension, Api.CubeMember parent, Api.CubeAliasGroups ags, Api.Member ref_member)
		{
			m_parent = parent;
			m_Dimension = dimension;
			m_ReferencedMember = ref_member;
			// The children wrap the referenced member's children together with the cube's alias
			// groups.
			m_Children = new CubeDimensionSharedDirectChildrenMembers(this, ref_member.Children, ags);
		}

		#region Meta

		/// <summary>
		/// Internal member id
		/// </summary>
		public uint InternalId
		{
			get { return ((InternalObject)m_ReferencedMember).InternalId; }
		}

		/// <summary>
		/// Meta identifier
		/// </summary>
		public string Id
		{
			get { return m_ReferencedMember.Id; }
		}

		/// <summary>
		/// Meta name
		/// </summary>
		public string Name
		{
			get { return m_ReferencedMember.Name; }
		}

		/// <summary>
		/// Meta type of the referenced member
		/// </summary>
		public MetaType MetaType
		{
			get { return m_ReferencedMember.MetaType; }
		}
		public System.DateTime LastUpdated
		{
			get { return m_ReferencedMember.LastUpdated; }
		}
		#endregion

		/// <summary>
		/// Переименовать объект
		/// </summary>
		/// <param name="newName">Новое имя</param>
		public void Rename(string newName)
		{
			m_ReferencedMember.Rename(newName);
		}

		/// <summary>
		/// Сброс
		/// </summary>
		public void Reset()
		{
			((IResettable)m_ReferencedMember).Reset();
			m_Children.Reset();
		}

		#region self referencing delegation

		public Api.CubeMember Parent
		{
			get { return m_parent; }
		}

		Api.Member Api.Member.Parent
		{
			get { return Parent; }
		}

		/// <summary>
		/// Refills the cached m_parents array on every read, using this cube dimension.
		/// </summary>
		public Api.CubeMembersArray Parents
		{
			get
			{
				HierarchyMemberFinder.Parents(m_Dimension, (InternalMember)m_ReferencedMember, ref m_parents);
				return m_parents;
			}
		}

		/// <summary>
		/// Through the Member interface, the referenced member's own parents are returned, not the
		/// cube-scoped array.
		/// </summary>
		Api.MembersArray Api.Member.Parents
		{
			get
			{
				return m_ReferencedMember.Parents;
			}
		}

		/// <summary>
		/// Тип
		/// </summary>
		public MemberType Type
		{
			get { return m_ReferencedMember.Type; }
			set { m_ReferencedMember.Type = value; }
		}

		/// <summary>
		/// Измерение
		/// </summary>
		public Api.CubeDimension Dimension
		{
			get { return m_Dimension; }
		}

		Api.Dimension Api.Member.Dimension
		{
			get { return Dimension; }
		}

		/// <summary>
		/// Возвращает идентификатор
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Id;
		}

		#endregion
		#region ReferencedCubeMember Members

		Api.ReferencedCubeMembers Api.CubeMember.Children
		{
			get { return Children; }
		}

		Api.ReferencedMembers Api.Member.Children
		{
			get { return Children; }
		}

		/// <summary>
		/// Level of hierarchy of which this member belongs to
		/// </summary>
		/// <value>Zero based level value.</value>
		public int Level
		{
			get
			{
				return m_ReferencedMember.Level;
			}
		}

		/// <summary>
		/// Level of deepest member in hierarchy of which this member belongs to.
		/// </summary>
		public int MaxLevel
		{
			get
			{
				return m_ReferencedMember.MaxLevel;
			}
		}

		/// <summary>
		/// Member weight
		/// </summary>
		public double Weight
		{
			get
			{
				return m_ReferencedMember.Weight;
			}
			set
			{
				m_ReferencedMember.Weight = value;
			}
		}

		#endregion
		#region IComparable Members

		/// <summary>
		/// Сравнение объектов
		/// </summary>
		/// <param name="obj">Объект для сравнения</param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			return m_ReferencedMember.CompareTo(obj);
		}

		#endregion

		/// <summary>
		/// Объекты дочерних (или вложенных) элементов
		/// </summary>
		public CubeDimensionSharedDirectChildrenMembers Children
		{
			get { return m_Children; }
		}

		/// <summary>
		/// Элемент, на который ссылается объект
		/// </summary>
		public Api.Member ReferencedMember
		{
			get { return m_ReferencedMember; }
		}

		#region IDumpObject Members
		public void Dump(IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);

			// Children are written with one more "|\t" per nesting level, giving an indented tree.
			dumpWriter.WriteLine(Text);
			((IDumpCollection)Children).Dump(dumpWriter, offset + "|\t");
		}

		public string Text
		{
			get { return DumpHelper.DumpValueTypes(this); }
		}
		#endregion

		#region IChangeable
		public void ApplyChanges()
		{
			m_ReferencedMember.ApplyChanges();
		}

		public bool IsModified
		{
			get { return m_ReferencedMember.IsModified; }
		}
		#endregion

		#region InternalMember
		public string[] ParentsIds
		{
			get { return ((InternalMember)m_ReferencedMember).ParentsIds; }
		}
		#endregion
	}
}

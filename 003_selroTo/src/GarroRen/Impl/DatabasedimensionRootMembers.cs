/*
 * Holds the root hierarchy members of one database dimension. The list is loaded through the proxy
 * as hierarchy meta objects, and identifier expressions are resolved through an alias resolver
 * over this collection. Adding wraps an existing dimension member as a new hierarchy root and
 * registers it on the server before it is stored locally. Removing deletes the hierarchy on the
 * server before removing it locally.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	internal class DatabaseDimensionRootMembers : ResettableMetaCollection<Member, DimensionHierarchyMember, MembersArray>,
		ReferencedMembers
	{
		protected DatabaseDimension m_dimension;
		private DatabaseDimensionAliasGroups m_ags;
		protected MemberAliasResolveAmongSetOfMembers<Member, AliasGroup> m_resolver;

		/// <summary>
		/// Таблица измерений
		/// </summary>
		internal DatabaseDimensionRootMembers(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags)
			: base(dimension.Connection)
		{
			m_dimension = dimension;
			m_ags = ags;

			m_resolver = new MemberAliasResolveAmongSetOfMembers<Member, AliasGroup>(this, ags);
		}

		#region IObjectResolve<Api.Member> Members
		public Member Resolve(string idExpression)
		{
			return m_resolver.Resolve(idExpression);
		}

		public Member TryResolve(string idExpression)
		{
			return m_resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out Member member)
		{
			return m_resolver.TryResolve(idExpression, out member);
		}
		#endregion

		/// <summary>
		/// Наименование таблицы
		/// </summary>
		public override string ContainingElementKind { get { return Localization.MEMBER; } }

		/// <summary>
		/// Объект
		/// </summary>
		public override string TargetCollectionKind { get { return Localization.Database_ROOT_MEMBERS; } }

		/// <summary>
		/// Добавляет хирархию
		/// </summary>
		/// <param name="item"></param>
		public override void Add(Member item)
		{
			// A member with no Id cannot become a root and raises the exAddItemFailed error with
			// its name.
			if (String.IsNullOrEmpty(item.Id))
			{
				throw new garroRenException("exAddItemFailed", null, item.Name);
			}
			// The root has no parent, and the server call comes before the local add, so a failed
			// call leaves the collection unchanged.
			DimensionHierarchyMember m = new DimensionHierarchyMember(m_dimension, null, m_ags, item);
			((selroToConnection)this.Connection).Proxy.AddToHierarchy(m);
			base.Add(m);
		}

		/// <summary>
		/// Удаление объекта
		/// </summary>
		/// <param name="nIndex">Индекс объекта</param>
		public override void RemoveAt(int nIndex)
		{
			Member item = this[nIndex];
			((selroToConnection)this.Connection).Proxy.DeleteHierarchy(item);
			base.RemoveAt(nIndex);
		}

		public override void RemoveAt(string id)
		{
			Member m;
			// An id that is not in the collection is ignored without a server call.
			if (TryGetValue(id, out m))
			{
				((selroToConnection)this.Connection).Proxy.DeleteHierarchy(m);
				base.RemoveAt(id);
			}
		}
		/// <summary>
		/// Returns an existing root with that id unchanged; otherwise it looks the name up among
		/// the dimension's members and adds that member as a new root.
		/// </summary>
		public Member Add(string name)
		{
			Member m;
			
			if(TryGetValue(name, out m))
				return m;

			if (m_dimension.Members.TryGetValue(name, out m))
			{
				this.Add(m);
			}
			else
				throw new garroRenException("exRefObjectNotExist");

			return m;
		}

		/// <summary>
		/// Загружает объекты
		/// </summary>
		/// <returns></returns>
		protected override System.Collections.Generic.ICollection<DimensionHierarchyMember> LoadObjectsMeta()
		{
			// The read creator has a null parent, so each loaded member is a root of this
			// dimension.
			return ((selroToConnection)this.Connection).Proxy.MetaObjects<DimensionHierarchyMember>(DimensionHierarchyMember.CreateReadCreator(m_dimension, null, m_ags), m_dimension, MetaType.Hierarchy);
		}

		/// <summary>
		/// Создает объект
		/// </summary>
		/// <param name="m"></param>
		/// <returns></returns>
		protected override Member CreateObject(DimensionHierarchyMember m)
		{
			return m;
		}
	}
}

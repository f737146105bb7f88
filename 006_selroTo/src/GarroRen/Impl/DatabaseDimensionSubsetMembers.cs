/*
 * Holds a database dimension subset as references into its dimension's member set. On load, the
 * subset's member metadata is fetched from the server through the connection proxy, and each entry
 * becomes a member object through the dimension's EnsureMember. Adds require the member to exist
 * in the dimension and register the reference on the server before the local list changes.
 * Removals drop the server reference first. Resolve runs through the subset resolver, so aliases
 * pointing outside the subset fail.
 */
using System.Collections.Generic;
namespace selroTo.GarroRen.Impl
{
	using Api = selroTo.Api;

	/// <summary>
	/// Референсное подмножество. Выбирается из всего множества Membres
	/// </summary>
	internal class DatabaseDimensionSubsetMembers :
		ResettableMetaCollection<Api.Member,MemberInfo,Api.MembersArray>, Api.ReferencedMembers
	{
		protected DatabaseDimensionSubset m_Subset;
		private DatabaseDimensionAliasGroups m_ags;
		protected MemberAliasResolveAmongSetOfMembers<Api.Member, Api.AliasGroup> m_resolver;

		internal DatabaseDimensionSubsetMembers(DatabaseDimensionSubset subset, DatabaseDimensionAliasGroups ags)
			: base(subset.Connection,true)
		{
			m_Subset = subset;
			m_ags = ags;
			// Built over this subset collection and the dimension's alias groups.
			m_resolver = new MemberAliasResolveAmongSetOfMembers<Api.Member, Api.AliasGroup>(this, ags);
		}

		/// <summary>
		/// Возвращает Член базы по идентификатору (как в базе либо альтернативному)
		/// </summary>
		/// <param name="idExpression">любой альтернативный идентификатор,
		/// заданный в списке альтернативных идентификаторов базы.</param>
		public Api.Member Resolve(string idExpression)
		{
			// Throws KeyNotFoundException when the expression matches nothing in this subset; the
			// one-argument TryResolve returns null instead.
			return m_resolver.Resolve(idExpression);
		}

		public Api.Member TryResolve(string idExpression)
		{
			return m_resolver.TryResolve(idExpression);
		}

		public bool TryResolve(string idExpression, out Api.Member member)
		{
			return m_resolver.TryResolve(idExpression, out member);
		}

		public override string ContainingElementKind
		{
			get { return Localization.MEMBER; }
		}
		public override string TargetCollectionKind
		{
			get { return Localization.Database_SUBSET_MEMBERS; }
		}

		#region DatabaseDimensionSubsetMembers Members

		public override void Add(Api.Member item)
		{
			// Membership in the dimension is checked before anything goes to the server; otherwise
			// exRefObjectNotExist is thrown.
			if (m_Subset.Dimension.Members.Contains(item))
			{
				((selroToConnection)Connection).Proxy.AddReferenceItem(m_Subset, item);
				base.Add(item);
			}
			else
				throw new garroRenException("exRefObjectNotExist");
		}

		public override void RemoveAt(int nIndex)
		{
			// An invalid index throws here, before the server reference is touched.
			Api.Member m = this[nIndex];
			((selroToConnection)Connection).Proxy.DeleteReference(m_Subset, m);
			base.RemoveAt(nIndex);
		}
		public override void RemoveAt(string id)
		{
			Api.Member m;
			if (TryGetValue(id, out m))
			{
				((selroToConnection)Connection).Proxy.DeleteReference(m_Subset, m);
				base.RemoveAt(id);
			}
		}
		/// <summary>
		/// Добавляет в подмножество членов из полного их множества.
		/// Если же члена не существует - генерирует исключение
		/// </summary>
		/// <param name="name">имя добавляемого члена</param>
		public Api.Member Add(string name)
		{
			Api.Member oo;
			// A name already in the subset returns the existing member without a server call.
			// Otherwise the member is looked up in the dimension, referenced on the server and
			// then added locally.
			if (TryGetValue(name, out oo))
				return oo;
			else
				if (m_Subset.Dimension.Members.TryGetValue(name, out oo))
				{
					((selroToConnection)Connection).Proxy.AddReferenceItem(m_Subset, oo);
					base.Add(oo);
				}
				else
					throw new garroRenException("exRefObjectNotExist");

			return oo;
		}

		protected override ICollection<MemberInfo> LoadObjectsMeta()
		{
			// Member metadata is requested by the dimension's id and the subset's id.
			return ((selroToConnection)m_connection).Proxy.SubsetMembers(m_Subset.Dimension.Id, m_Subset.Id, 0, -1);
		}
		protected override Api.Member CreateObject(MemberInfo mbi)
		{
			// Members are obtained through the dimension, not constructed here.
			return m_Subset.Dimension.EnsureMember(mbi);
		}
		#endregion
	}
}

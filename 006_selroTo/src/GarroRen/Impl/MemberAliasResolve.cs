/*
 * Resolves an id expression to a member. It first tries the expression as a plain id in the member
 * collection, then as an alias in each alias group in index order, and the first non-null hit
 * wins. The subset variant also requires the found object to be the very instance stored under its
 * id in the collection, which rejects aliases that map to members outside the subset. Failures
 * raise KeyNotFoundException with a localized message built from the collection's element kind and
 * target kind.
 */
using System;
using System.Collections.Generic;
using Api=selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	// Resolver among all the members in dimension
	internal class MemberAliasResolveAmongAllMembers<M,AG>
		where M:class,Api.Member
		where AG:class,Api.AliasGroup
	{
		protected Api.IEditableMetaCollection<M> m_Members;
		protected Api.IEditableMetaCollection<AG> m_AliasGroups;

		internal MemberAliasResolveAmongAllMembers(Api.IEditableMetaCollection<M> mbrs, Api.IEditableMetaCollection<AG> ags)
		{
			m_Members = mbrs;
			m_AliasGroups=ags;
		}

		public virtual bool TryResolve(string idExpression, out M m)
		{
			// An id match takes precedence: if "A" is both the id of one member and an alias of
			// another, the first member is returned.
			if (m_Members.TryGetValue(idExpression, out m))
				return true;

			for (int i = 0, c = m_AliasGroups.Count; i < c; ++i)
			{
				AG ag = m_AliasGroups[i];
				// AliasToMember returns null when this group has no such alias, and the loop then
				// moves on to the next group.
				M m2 = (M)ag.Aliases.AliasToMember(idExpression);
				if (m2 != null)
				{
					m = m2;
					return true;
				}
			}

			return false;
		}

		public virtual M TryResolve(string idExpression)
		{
			M m;
			if (TryResolve(idExpression, out m))
				return m;
			else
				return null;
		}

		public virtual M Resolve(string idExpression)
		{
			// Because TryResolve is virtual, an override in a subclass also applies here.
			M m = TryResolve(idExpression);
			if (m != null)
				return m;
			// The helper always throws; the throw after it only ends the path, because C# cannot
			// tell that the helper never returns.
			this.ThrowKeyNotFoundException(idExpression);
			throw new KeyNotFoundException();
		}

		protected void ThrowKeyNotFoundException(string idExpression)
		{
			this.ThrowKeyNotFoundException(idExpression, null);
		}
		protected void ThrowKeyNotFoundException(string idExpression, Exception e)
		{
			// The message gets the element kind, the expression and the collection kind as its
			// three format arguments.
			string msg = string.Format(Localization.KEYEXPR_NOT_RESOLVED_MESSAGE,
						  m_Members.ContainingElementKind, idExpression, m_Members.TargetCollectionKind);

			throw new KeyNotFoundException(msg, e);
		}

	}

	// Resolver among "subset" of members in dimension
	internal class MemberAliasResolveAmongSetOfMembers<M,AG> : MemberAliasResolveAmongAllMembers<M,AG>
		where M:class,Api.Member
		where AG:class,Api.AliasGroup
	{
		internal MemberAliasResolveAmongSetOfMembers(Api.IEditableMetaCollection<M> mbrs, Api.IEditableMetaCollection<AG> ags)
			: base(mbrs, ags)
		{
		}
		public override M Resolve(string idExpression)
		{
			// base.Resolve calls the virtual TryResolve, which dispatches to the overrides below,
			// so the subset check has already been applied once here.
			M m = base.Resolve(idExpression);
			// the object BY KEY must be also the same object as it comes from Members
			M other;
			if (m_Members.TryGetValue(m.Id, out other) && object.ReferenceEquals(m, other))
				return m;

			// Else throw as if not resolved
			this.ThrowKeyNotFoundException(idExpression);
			throw new KeyNotFoundException();
		}
		public override bool TryResolve(string idExpression, out M m)
		{
			// The non-virtual base call does the plain id and alias search without recursing into
			// this override.
			if (!base.TryResolve(idExpression, out m))
				return false;

			// Example: an alias maps "X" to a dimension member whose id is not in this subset, so
			// the id lookup fails and the result is false with m null.
			M mbase;
			// the object BY KEY must be also the same object as it comes from Members
			if (m_Members.TryGetValue(m.Id, out mbase) && object.ReferenceEquals(m, mbase))
			{
				m = mbase;
				return true;
			}
			m = null;
			return false;
		}

		public override M TryResolve(string idExpression)
		{
			M m;
			// Calls the subset-checking out-parameter overload, so this variant returns null for
			// members outside the subset.
			if (this.TryResolve(idExpression, out m))
				return m;
			else
				return null;
		}
	}
}

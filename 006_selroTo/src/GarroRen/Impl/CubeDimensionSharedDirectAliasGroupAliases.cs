/*
 * Holds the cube-side aliases of one alias group, each a CubeSharedDirectAlias wrapped around an
 * alias of the database-level collection, which supplies counts, positions and lookups. The shared
 * base caches wrappers by alias Id and, through the MemberId delegate, by the Id of each alias's
 * member. MemberToAlias therefore searches by member and AliasToMember by alias. Explicit
 * interface members expose the same cache as the general Alias and Member types. Add sends an
 * alias that has no Id to the server first, then takes the Id back from the collection.
 */
namespace selroTo.GarroRen.Impl
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using selroTo.Api;
	using selroTo.Arrays;
	using AliasesArray = selroTo.Api.AliasesArray;
	using CubeAliasesArray = selroTo.Api.CubeAliasesArray;

	/// <remarks>A bit more specific than Object2  or NonEditableObject2  or  SlimObjectCollection<T>  .   
	/// Also, quite like direct member collections</remarks>
	internal abstract class CubeDimensionSharedDirectAliasGroupAliases<D> : ResettableSharedDirectMetaCollection2<CubeAlias, Alias, DatabaseDimensionAliasGroupAliases, CubeAliasesArray>, CubeAliases, Aliases
		where D : ResettableObject, CubeDimension, ICubeMembersSource
	{
		protected D			m_Dimension;

		/// <summary>
		/// ref_aliases is cast to DatabaseDimensionAliasGroupAliases, so any other Aliases
		/// implementation throws InvalidCastException; MemberId becomes the second identity.
		/// </summary>
		internal CubeDimensionSharedDirectAliasGroupAliases(D dimension, Aliases ref_aliases)
			: base((DatabaseDimensionAliasGroupAliases)ref_aliases, MemberId)
		{
			m_Dimension = dimension;
		}

		#region Aliases Members

		public CubeAlias MemberToAlias(string strMemberId)
		{
			CubeAlias ca;

			// Looks up by member Id, the second identity; on a miss the wrapper is created from
			// the source and cached.
			if (TryGetValue2(strMemberId, out ca))
			{
				return ca;
			}

			return ca;
		}

		public CubeMember AliasToMember(string strAlias)
		{
			CubeAlias ca;

			// Looks up by alias Id and returns null on a miss; the fallback to dimension members
			// is done by the alias group, not here.
			if (TryGetValue(strAlias, out ca))
			{
				return ca.Member;
			}

			return null;
		}

		#endregion	

		#region Aliases Members

		public CubeAlias NewItem(Alias aliasName)
		{
			// Only builds the wrapper; it is placed in neither cache here.
			return new CubeSharedDirectAlias(m_Dimension, aliasName);
		}

		#endregion

		#region IEditableMetaCollection<Alias> Members

		Member Aliases.AliasToMember(string strAlias)
		{
			return AliasToMember(strAlias);
		}

		Alias Aliases.MemberToAlias(string strMemberId)
		{
			return MemberToAlias(strMemberId);
		}

		Alias IMetaCollection<Alias>.this[int index]
		{
			get { return this[index]; }
		}

		Alias IMetaCollection<Alias>.this[string id]
		{
			get { return this[id]; }
		}

		Alias IMetaCollection<Alias>.ItemEx(string id, out int index)
		{
			return this.ItemEx(id, out index);
		}

		int IMetaCollection<Alias>.IndexOf(Alias a)
		{
			// Position and membership are decided by the source, by Id only.
			return IndexOf(a.Id);
		}

		bool IMetaCollection<Alias>.Contains(Alias a)
		{
			return Contains(a.Id);
		}

		IList<Alias> IMetaCollection<Alias>.List
		{
			get
			{
				// LoadObjectList fills every slot first, so the copy holds no null entries, and
				// changes to the copy do not touch the cache.
				LoadObjectList();
				List<Alias> list = new List<Alias>(m_list.Count);
				foreach (CubeAlias ca in m_list)
				{
					list.Add(ca);
				}
				return list;
			}
		}

		void IMetaCollection<Alias>.CopyTo(IList<Alias> dst)
		{
			LoadObjectList();
			dst.Clear();
			foreach (CubeAlias ca in m_list)
				dst.Add(ca);
		}

		bool IMetaCollection<Alias>.TryGetValue(string id, out Alias a)
		{
			CubeAlias ca;
			if (TryGetValue(id, out ca))
			{
				a = ca;
				return true;
			}
			a = null;
			return false;
		}

		#endregion
		
		#region IEnumerable<Alias> Members

		IEnumerator<Alias> IEnumerable<Alias>.GetEnumerator()
		{
			return new ProxyEnumerator<Alias, CubeAlias>(GetEnumerator());
		}

		#endregion

		#region Aliases Members

		Alias Aliases.NewItem(Member member, string aliasName)
		{
			// Creates the alias through the referenced collection and wraps it for this cube dimension.
			return NewItem(m_source.NewItem(member, aliasName));
		}

		#endregion

		#region IEditableMetaCollection<Alias> Members

		/// <summary>
		/// Casts to CubeAlias, so an Alias of another type throws InvalidCastException; the call is
		/// virtual and reaches the override below.
		/// </summary>
		public void Add(Alias item)
		{
			((ResettableSharedDirectMetaCollection2<CubeAlias, Alias, DatabaseDimensionAliasGroupAliases, CubeAliasesArray>)this).Add((CubeAlias)item);
		}

		IList<Alias> IMetaCollection<Alias>.GetValues(IList<string> ids)
		{
			List<Alias> list = new List<Alias>();
			foreach (CubeAlias ca in GetValues(ids))
				list.Add(ca);
			return list;
		}

		#endregion

		#region Internal

		protected override CubeAlias CreateObject(Alias a)
		{
			return new CubeSharedDirectAlias(m_Dimension, a);
		}

		public override string ContainingElementKind
		{
			get { return Localization.ALIAS; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBE_ALIASES; }
		}

		/// <summary>
		/// Add
		/// </summary>
		public override void Add(CubeAlias item)
		{
			// An empty Id marks an alias not yet known to the server: it is sent through the
			// connection's proxy, and its Id is then read back by looking the item up under its
			// Name.
			if (string.IsNullOrEmpty(item.Id))
			{
				try
				{
					((selroToConnection)m_Dimension.Connection).Proxy.AddItem(item);
				}
				catch
				{
					throw;
				}

				((ResettableObject)item).Id = this[item.Name].Id;

				// No Id after the lookup means the server add is treated as failed.
				if (string.IsNullOrEmpty(item.Id))
				{
					throw new garroRenException("exAddItemFailed", null, item.Name);
				}
			}

			// When we return - the item will be the gold standard...
			base.Add(item);
		}

		/// <summary>
		/// Second-identity function: keys m_map2 by the Id of the alias's member, so Member must be
		/// set on every alias cached here.
		/// </summary>
		protected static string MemberId(CubeAlias a)
		{
			return a.Member.Id;
		}

		#endregion

		#region Class Data

		public D Dimension
		{
			get { return m_Dimension; }
		}

		#endregion

		#region INotifyCollection<ARRAY> Members

		event NotifyCollectionHandler<AliasesArray> INotifyCollection<AliasesArray>.OnAdd
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		event NotifyCollectionHandler<AliasesArray> INotifyCollection<AliasesArray>.OnDelete
		{
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		#endregion
	}

	internal class CubeDimensionSharedDirectAliasGroupAliases : CubeDimensionSharedDirectAliasGroupAliases<CubeDimensionSharedDirect>
	{
		/// <summary>
		/// Reads the dimension and the referenced group's aliases from ag, so ag's base constructor
		/// must already have stored them, as it has when the alias group builds this collection.
		/// </summary>
		internal CubeDimensionSharedDirectAliasGroupAliases(CubeDimensionSharedDirectAliasGroup ag)
			: base(ag.Dimension, ag.ReferencedAliasGroup.Aliases)
		{}
	}
}

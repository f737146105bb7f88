/*
 * Represents one alias group of a database dimension, owning its aliases collection and resolving
 * between member Ids and alias Ids. Both constructors store the dimension and build the aliases
 * collection from it. One names the group, and the other takes its identity from an
 * AliasGroupInfo. Marking the group modified also refreshes the dimension's timestamp, and Dump
 * nests the aliases under the group's own line.
 */
namespace selroTo.GarroRen.Impl
{
	using selroTo.Api;

	internal class DatabaseDimensionAliasGroup : ResettableObject, AliasGroup
	{
		protected DatabaseDimension					m_Dimension;
		protected DatabaseDimensionAliasGroupAliases m_Aliases;

		internal DatabaseDimensionAliasGroup(DatabaseDimension dim, string name)
			: base(dim.Connection, name, MetaType.AliasGroup)
		{
			m_Dimension = dim;
			m_Aliases = new DatabaseDimensionAliasGroupAliases(dim, this);
		}

		#region AliasGroup Members

		Aliases AliasGroup.Aliases
		{
			get { return m_Aliases; }
		}

		Dimension AliasGroup.Dimension
		{
			get { return Dimension; }
		}

		public string MemberToAlias(string strMemberId)
		{
			Alias a = m_Aliases.MemberToAlias(strMemberId);
			if (a != null)
				return a.Id;
			else
				return strMemberId;
		}

		public Member AliasToMember(string strAlias)
		{
			Member m = m_Aliases.AliasToMember(strAlias);
			// An unknown alias is tried as a member Id in the dimension.
			if (m != null)
				return m;
			else
				return m_Dimension.Members[strAlias];
		}

		#endregion

		#region IResettableObject Members

		public override void Reset()
		{
			m_Aliases.Reset();
		}

		public override bool IsModified
		{
			get
			{
				return m_nIsModified;
			}
			set
			{
				m_nIsModified = value;
				// Only setting true refreshes timestamps, on this group and on its dimension;
				// clearing the flag leaves both as they are.
				if (m_nIsModified)
				{
					UpdateTimestamp();
					m_Dimension.UpdateTimestamp();
				}
			}
		}

		#endregion

		#region Class Data

		public DatabaseDimension Dimension
		{
			get { return m_Dimension; }
		}

		public DatabaseDimensionAliasGroupAliases Aliases
		{
			get { return m_Aliases; }
		}

		#endregion

		/// <summary>
		/// Dump
		/// </summary>
		public override void Dump(IDumpWriter dumpWriter, string offset)
		{
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(this.Text);
			this.Aliases.Dump(dumpWriter, offset + "|\t");
		}

		#region creating from ado

		internal DatabaseDimensionAliasGroup(DatabaseDimension dim, AliasGroupInfo agi)
			: base(dim.Connection, agi, MetaType.AliasGroup)
		{
			m_Dimension = dim;
			m_Aliases = new DatabaseDimensionAliasGroupAliases(dim, this);
		}

		#endregion
	}
}

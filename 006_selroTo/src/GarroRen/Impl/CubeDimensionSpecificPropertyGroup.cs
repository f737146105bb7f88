namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Base for property groups owned by a cube dimension. Subclasses must assign m_Properties in
	/// their constructor, because every accessor, Reset and Dump dereference it.
	/// </summary>
	internal abstract class CubeDimensionSpecificPropertyGroup<D, A>
		: ResettableObject
		, selroTo.Api.CubePropertyGroup
		, IResettable
		where D : ResettableObject, selroTo.Api.CubeDimension, ICubeMembersSource
		where A : selroTo.Api.CubeProperties, selroTo.Api.Properties
	{
		protected D m_Dimension;
		protected A m_Properties;

		protected internal CubeDimensionSpecificPropertyGroup(D dim, PropertyGroupInfo pgi)
			: base(dim.Connection, pgi, selroTo.Api.MetaType.PropertyGroup) {
			m_Dimension = dim;
		}

		selroTo.Api.CubeProperties selroTo.Api.CubePropertyGroup.Properties { get { return m_Properties; } }
		selroTo.Api.Properties selroTo.Api.PropertyGroup.Properties { get { return m_Properties; } }
		selroTo.Api.Dimension selroTo.Api.PropertyGroup.Dimension { get { return m_Dimension; } }
		selroTo.Api.CubeDimension selroTo.Api.CubePropertyGroup.Dimension { get { return m_Dimension; } }

		/// <summary>
		/// Returns null both when the member has no property in this group and when the stored
		/// value is itself null.
		/// </summary>
		public string MemberToProperty(string strMemberId) {
			selroTo.Api.CubeProperty cprop = m_Properties.MemberToProperty(strMemberId);
			if (cprop != null)
				return cprop.Value;
			return null;
		}

		/// <summary>
		/// Only the cached properties are reset, and the group's own state is left as it is.
		/// </summary>
		public override void Reset() {
			((IResettable)m_Properties).Reset();
		}

		public override bool IsModified {
			get { return m_nIsModified; }
			// Setting true stamps both this group and its dimension, so the dimension looks
			// changed whenever any of its groups does. Setting false stamps neither.
			set {
				m_nIsModified = value;
				if (m_nIsModified) {
					UpdateTimestamp();
					m_Dimension.UpdateTimestamp();
				}
			}
		}

		public D Dimension { get { return m_Dimension; } }
		public A Properties { get { return m_Properties; } }

		public override void Dump(selroTo.Api.IDumpWriter dumpWriter, string offset) {
			dumpWriter.Write(offset);
			dumpWriter.WriteLine(Text);
			((IDumpCollection)Properties).Dump(dumpWriter, offset + "|\t");
		}
	}


	internal class CubeDimensionSpecificPropertyGroup
		: CubeDimensionSpecificPropertyGroup<CubeDimensionSpecific, CubeDimensionSpecificPropertyGroupProperties>
	{
		internal CubeDimensionSpecificPropertyGroup(CubeDimensionSpecific dim, PropertyGroupInfo pgi)
			: base(dim, pgi) { m_Properties = new CubeDimensionSpecificPropertyGroupProperties(dim, this); }
	}

	internal class CubeDimensionSharedWithOverrideSpecificPropertyGroup
		: CubeDimensionSpecificPropertyGroup<CubeDimensionSharedWithOverride, CubeDimensionSharedWithOverrideSpecificPropertyGroupProperties>
	{
		internal CubeDimensionSharedWithOverrideSpecificPropertyGroup(CubeDimensionSharedWithOverride dim, PropertyGroupInfo pgi)
			: base(dim, pgi) { m_Properties = new CubeDimensionSharedWithOverrideSpecificPropertyGroupProperties(dim, this); }
	}
}

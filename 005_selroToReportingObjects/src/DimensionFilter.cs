/*
 * Describes which members of a dimension a report takes: by filter type, by level number, by
 * subset name, or as the children of a parent member. The generic base holds these four values,
 * and the derived types fix the member and subset types. C is the derived type itself, so Clone
 * can return it, building the instance through the abstract Create and copying the four fields
 * onto it. DimensionFilter works with plain Member and Subset, CubeDimensionFilter with CubeMember
 * and CubeSubset.
 */
using System;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	public abstract class DimensionFilter<C, M, S> : IDimensionFilter, ICloneable
		where C : DimensionFilter<C, M, S>
		where M : class, Member
		where S : class, Subset
	{
		protected DimensionFilterType dimensionFilterType;
		protected int level;
		protected string subsetName;
		protected M parentMember;

		/// <summary>
		/// Sets only the type; the subset name defaults to "all" and the level to 0.
		/// </summary>
		public DimensionFilter(DimensionFilterType dimensionFilterType)
		{
			this.dimensionFilterType = dimensionFilterType;
			subsetName = "all";
			level = 0;
		}

		public DimensionFilter(int level)
		{
			dimensionFilterType = DimensionFilterType.Level;
			this.level = level;
		}

		public DimensionFilter(string subsetName)
		{
			dimensionFilterType = DimensionFilterType.Subset;
			this.subsetName = subsetName;
		}

		/// <summary>
		/// A subset is stored by its Id as a Subset-type filter. A null subset throws
		/// NullReferenceException before the body runs.
		/// </summary>
		public DimensionFilter(S subset)
			: this(subset.Id)
		{
		}

		public DimensionFilter(M parentMember)
		{
			dimensionFilterType = DimensionFilterType.Children;
			this.parentMember = parentMember;
		}

		protected DimensionFilter()
		{
		}

		public DimensionFilterType DimensionFilterType
		{
			get
			{
				return dimensionFilterType;
			}
			set
			{
				dimensionFilterType = value;
			}
		}

		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}

		public string SubsetName
		{
			get
			{
				return subsetName;
			}
			set
			{
				subsetName = value;
			}
		}

		Member IDimensionFilter.ParentMember
		{
			get
			{
				return parentMember;
			}

			set
			{
				// The cast means a member that is not of type M throws InvalidCastException here.
				parentMember = (M)value;
			}
		}

		public M ParentMember
		{
			get
			{
				return parentMember;
			}

			set
			{
				parentMember = value;
			}
		}

		/// <summary>
		/// Implementation of interface Clone ICloneable
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Implementation of interface Clone IDimensionFilter
		/// </summary>
		/// <returns></returns>
		IDimensionFilter IDimensionFilter.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates an instance object by goes type
		/// </summary>
		/// <returns></returns>
		protected abstract C Create();

		/// <summary>
		/// Implement clone object by current parameters.
		/// </summary>
		/// <returns></returns>
		public C Clone()
		{
			// The copy is shallow: the clone shares the same parent member object. Create must
			// return a fresh instance of the derived type, which each concrete class builds
			// through its protected parameterless constructor.
			C dfNew = Create();
			dfNew.dimensionFilterType = this.dimensionFilterType;
			dfNew.level = this.level;
			dfNew.subsetName = this.subsetName;
			dfNew.parentMember = this.parentMember;
			return dfNew;
		}
	}

	public class DimensionFilter : DimensionFilter<DimensionFilter, Member, Subset>
	{
		public DimensionFilter(DimensionFilterType dimensionFilterType)
			: base(dimensionFilterType)
		{
		}


		public DimensionFilter(int level)
			: base(level)
		{
		}

		public DimensionFilter(string subsetName)
			: base(subsetName)
		{
		}

		public DimensionFilter(Subset sSubset)
			: base(sSubset)
		{
		}

		public DimensionFilter(Member parentMember)
			: base(parentMember)
		{
		}

		protected DimensionFilter() 
		{ 
		}

		protected override DimensionFilter Create()
		{
			return new DimensionFilter();
		}
	}

	public class CubeDimensionFilter : DimensionFilter<CubeDimensionFilter, CubeMember, CubeSubset>, ICubeDimensionFilter
	{
		public CubeDimensionFilter(DimensionFilterType dimensionFilterType)
			: base(dimensionFilterType)
		{
		}

		public CubeDimensionFilter(int level)
			: base(level)
		{
		}

		public CubeDimensionFilter(string subsetName)
			: base(subsetName)
		{
		}

		public CubeDimensionFilter(CubeSubset sSubset)
			: base(sSubset)
		{
		}

		public CubeDimensionFilter(CubeMember parentMember)
			: base(parentMember)
		{
		}

		protected CubeDimensionFilter()
		{ 
		}

		/// <summary>
		/// Exposes the typed Clone through the cube filter interface.
		/// </summary>
		ICubeDimensionFilter ICubeDimensionFilter.Clone()
		{
			return Clone();
		}

		public new CubeMember ParentMember
		{
			get
			{
				return parentMember;
			}

			set
			{
				parentMember = value;
			}
		}

		protected override CubeDimensionFilter Create()
		{
			return new CubeDimensionFilter();
		}
	}
}

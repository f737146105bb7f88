/*
 * Defines the kinds of member selection a report dimension can use and the filter contracts for
 * them. The cube filter re-declares Clone and ParentMember with new so they return cube-specific
 * types.
 */
using System;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Kinds of member selection applied to a report dimension.
	/// </summary>
	public enum DimensionFilterType
	{
		All,
		Detailed,
		Aggregate,
		Level,
		Specific,
		Children,
        Subset,
        None
	}

    public interface IDimensionFilter : ICloneable
    {
        IDimensionFilter Clone();
        DimensionFilterType DimensionFilterType { get; set; }

        int Level { get; set; }
        string SubsetName { get; set; }
        Member ParentMember { get; set; }
    }

    public interface ICubeDimensionFilter : IDimensionFilter
    {
        new ICubeDimensionFilter Clone();
        new CubeMember ParentMember { get; set; }
    }
}

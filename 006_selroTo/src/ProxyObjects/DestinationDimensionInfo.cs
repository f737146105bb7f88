/*
 * Describes how one cube dimension is treated on import: which members to exclude, starting empty,
 * and an import type that starts at the enum's zero value. The COM interface reads and writes the
 * same fields, converting between the two ImportDimensionType enums by numeric value.
 */
using selroTo.Api;
using selroTo.Arrays;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.DestinationDimensionInfo))]
	public class DestinationDimensionInfo : selroTo.Api.DestinationDimensionInfo, obneDor.DestinationDimensionInfo
	{
		selroTo.Api.Cube cube = null;
		selroTo.Api.CubeDimension dimension;
		selroTo.Arrays.CubeMembersCollection exludeMembers = new selroTo.Arrays.CubeMembersCollection();
		selroTo.Api.ImportDimensionType importType;

		public DestinationDimensionInfo(selroTo.Api.Cube cube, selroTo.Api.CubeDimension dimension)
		{
			// Rejects a dimension whose Cube is not this same cube instance by reference, throwing
			// a ProxyException.
			if(!object.ReferenceEquals(cube, dimension.Cube))
				throw new ProxyException("exMetaMustExistInSuperSet");
			this.cube = cube;
			this.dimension = dimension;
		}

		#region DestinationDimensionInfo Members
		public selroTo.Api.CubeDimension Dimension
		{
			get
			{
				return dimension;
			}
		}

		public selroTo.Api.CubeMembersCollection ExludeMembers
		{
			get
			{
				return exludeMembers;
			}
		}

		public ImportDimensionType ImportType
		{
			get
			{
				return importType;
			}
			set
			{
				importType = value;
			}
		}

		#endregion
		#region _DestinationDimensionInfo Members
		obneDor._CubeDimension obneDor.DestinationDimensionInfo.Dimension
		{
			get
			{
				return (obneDor._CubeDimension)Dimension;
			}
		}

		obneDor.CubeMembersCollection obneDor.DestinationDimensionInfo.ExludeMembers
		{
			get
			{
				return (obneDor.CubeMembersCollection)ExludeMembers;
			}
		}

		obneDor.ImportDimensionType obneDor.DestinationDimensionInfo.ImportType
		{
			get
			{
				return (obneDor.ImportDimensionType)ImportType;
			}
			set
			{
				// The conversion is by number, so a COM value maps to whichever .NET member has
				// the same number.
				importType = (selroTo.Api.ImportDimensionType)value;
			}
		}

		#endregion
	}
}

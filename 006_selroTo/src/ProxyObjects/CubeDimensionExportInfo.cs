/*
 * Pairs one dimension of a cube with a set of members to export for it, which starts empty. It
 * exposes both through the .NET interface and, by casting, through the COM-facing obneDor
 * interface.
 */
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.Arrays;
namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.CubeDimensionExportInfo))]
	public class CubeDimensionExportInfo : selroTo.Api.CubeDimensionExportInfo, obneDor.CubeDimensionExportInfo
	{
		selroTo.Api.Cube cube;
		selroTo.Api.CubeDimension dimension;
		selroTo.Arrays.CubeMembersCollection members = new selroTo.Arrays.CubeMembersCollection();

		public CubeDimensionExportInfo(selroTo.Api.Cube cube, selroTo.Api.CubeDimension dimension)
		{
			// The dimension must belong to this very cube instance, compared by reference, or a
			// ProxyException is thrown; a null dimension fails earlier with a
			// NullReferenceException.
			if(!object.ReferenceEquals(cube, dimension.Cube))
				throw new ProxyException("exMetaMustExistInSuperSet");
			this.cube = cube;
			this.dimension = dimension;
		}

		#region CubeDimensionExportInfo Members
		public selroTo.Api.CubeDimension Dimension
		{
			get
			{
				return dimension;
			}
		}

		public selroTo.Api.CubeMembersCollection Members
		{
			get
			{
				return members;
			}
		}
		#endregion

		#region _CubeDimensionExportInfo Members

		obneDor._CubeDimension obneDor.CubeDimensionExportInfo.Dimension
		{
			get
			{
				return (obneDor._CubeDimension)Dimension;
			}
		}

		obneDor.CubeMembersCollection obneDor.CubeDimensionExportInfo.Members
		{
			get
			{
				return (obneDor.CubeMembersCollection)Members;
			}
		}

		#endregion

	}
}

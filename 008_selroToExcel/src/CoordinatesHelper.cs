namespace selroTo.Excel
{
	using System.Collections;
	using Api;
	using ReportingObjects;
	using Coordinates = ReportingObjects.Coordinates;

	/// <summary>
	/// Builds the fact points of the sheet's reports and their member hashes. A hash holds one
	/// entry per cube dimension in cube order, the hash of the member id (0 for none), as
	/// WritableCache.FillKey makes it from a coordinate.
	/// </summary>
	internal static class CoordinatesHelper
	{
		/// <summary>
		/// The member ids may come in any order; each is resolved against the dimension it
		/// belongs to.
		/// </summary>
		public static Coordinate CreateCoordinate(Cube c, string[] memberIds)
		{
			return c.CreateCoordinate(memberIds, true);
		}

		/// <summary>
		/// Data cell (x, y) of a pivot: x counts the common (column) header's leaves, y the
		/// segment's (row) leaves, as Segment.SetData reads them.
		/// </summary>
		public static Coordinates CreateCoordinates(ReportSurrogate rs, int x, int y)
		{
			return CreateCoordinates(rs.Segment, rs.CommonHeader[x], rs.Segment.NonCommonHeader[y]);
		}

		/// <summary>
		/// Data cell (col, row) of a table: page dimensions give their page member, column and
		/// row dimensions their member at that position.
		/// </summary>
		public static Coordinates CreateCoordinates(TableData td, int col, int row)
		{
			Coordinates coords = new Coordinates(td.Cube);
			foreach (Dimension d in td.Cube.Dimensions)
			{
				coords[d.Id] = MemberId(td[d.Id], col, row);
			}
			return coords;
		}

		public static int[] CreateMemberHash(Segment segment, Hashtable horz, Hashtable vert)
		{
			return Hash(CreateCoordinates(segment, horz, vert).FactPointArray);
		}

		public static int[] CreateMemberHash(TableData td, int horz, int vert)
		{
			return Hash(CreateCoordinates(td, horz, vert).FactPointArray);
		}

		private static Coordinates CreateCoordinates(Segment segment, Hashtable horz, Hashtable vert)
		{
			Coordinates coords = new Coordinates(segment.Cube);
			foreach (ReportDimension dim in segment.ReportDimensions)
			{
				if (dim.PageMember != null)
					coords[dim.Id] = dim.PageMember.Id;
			}
			coords.BulkInit(vert);
			coords.BulkInit(horz);
			return coords;
		}

		private static string MemberId(TableDataEntry entry, int col, int row)
		{
			if (entry == null)
				return null;
			switch (entry.DimensionType)
			{
				case ReportDimensionType.Page:
					return entry.PageMember;
				case ReportDimensionType.Column:
					return col < entry.Members.Length ? entry.Members[col] : null;
				case ReportDimensionType.Row:
					return row < entry.Members.Length ? entry.Members[row] : null;
				default:
					return null;
			}
		}

		private static int[] Hash(string[] memberIds)
		{
			int[] keys = new int[memberIds.Length];
			for (int i = 0; i < memberIds.Length; i++)
			{
				keys[i] = string.IsNullOrEmpty(memberIds[i]) ? 0 : memberIds[i].GetHashCode();
			}
			return keys;
		}
	}
}

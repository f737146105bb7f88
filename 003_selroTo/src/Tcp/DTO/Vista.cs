/*
 * Carries display and drill-through data over the TCP layer. DispPoint and DispSelectedRange only
 * hold values. RequestedPoint and DrillThroughInfo also keep a cube, which they pass to the reader
 * so drill-through records can be built against it. Each class writes and reads its fields in one
 * fixed order, so Write and Read in each must change together.
 */
using selroTo.Tcp.RW;
using selroTo.Api;
using selroTo.GarroRen.Impl;

namespace selroTo.Tcp.DTO
{
	/// <summary>
	/// A pair of unsigned numbers, written and read x first.
	/// </summary>
	public class DispPoint : IWrite, IRead
	{
		uint x;
		uint y;

		public DispPoint()
		{
		}

		public DispPoint(uint x, uint y)
		{
			X = x;
			Y = y;
		}

		public uint X
		{
			get { return x; }
			set { x = value; }
		}

		public uint Y
		{
			get { return y; }
			set { y = value; }
		}

		public void Write(Writer writer)
		{
			writer.Write(X);
			writer.Write(Y);
		}

		public void Read(Reader reader)
		{
			X = reader.ReadUInt32();
			Y = reader.ReadUInt32();
		}
	}

	public class DispSelectedRange : IWrite, IRead
	{
		private bool displayRollup = false;
		private bool displayHierarchy = false;
		private bool hasDrillThroughFields = false;
		/// <summary>
		/// ExpressDrillThrough starts true while the other three flags start false.
		/// </summary>
		private bool expressDrillThrough = true;
		
		uint[] dimensionIds = {};
		/// <summary>
		/// A jagged array: each inner array may have its own length. It is read back with
		/// ReadUInt32ArrayArray.
		/// </summary>
		uint[][] points = {};
		string[] drillThroughFields = {};

		public DispSelectedRange()
		{
		}

		/// <summary>
		/// Copies three of the flags; HasDrillThroughFields is not copied and stays false until
		/// set.
		/// </summary>
		public DispSelectedRange(DrillThroughFlags flags)
		{
			DisplayRollup = flags.DisplayRollup;
            DisplayHierarchy = flags.DisplayHierarchy;
			ExpressDrillThrough = flags.ExpressDrillThrough;
		}

		public bool DisplayRollup
		{
			get { return displayRollup; }
			set { displayRollup = value; }
		}

		public bool DisplayHierarchy
		{
			get { return displayHierarchy; }
			set { displayHierarchy = value; }
		}

		public bool HasDrillThroughFields
		{
			get { return hasDrillThroughFields; }
			set { hasDrillThroughFields = value; }
		}

		public bool ExpressDrillThrough
		{
			get { return expressDrillThrough; }
			set { expressDrillThrough = value; }
		}

		public uint[] DimensionIds
		{
			get { return dimensionIds; }
			set { dimensionIds = value;}
		}

		public uint[][] Points
		{
			get { return points; }
			set { points = value;}
		}

		public string[] DrillThroughFields
		{
			get { return drillThroughFields; }
			set { drillThroughFields = value;}
		}

		/// <summary>
		/// Four flags, then dimension ids, points and field names; Read follows the same order.
		/// </summary>
		public void Write(Writer writer)
		{
			writer.Write(DisplayRollup);
			writer.Write(DisplayHierarchy);
			writer.Write(HasDrillThroughFields);
			writer.Write(ExpressDrillThrough);
			writer.Write(DimensionIds);
			writer.Write(Points);
			writer.Write(DrillThroughFields);
		}

		public void Read(Reader reader)
		{
			DisplayRollup = reader.ReadBoolean();
			DisplayHierarchy = reader.ReadBoolean();
			HasDrillThroughFields = reader.ReadBoolean();
			ExpressDrillThrough = reader.ReadBoolean();
			DimensionIds = reader.ReadUInt32Array();
			Points = reader.ReadUInt32ArrayArray();
			DrillThroughFields = reader.ReadStringArray();
		}
	}

	/// <summary>
	/// One requested cell in a drill-through: its member ids, the record for the cell itself, and
	/// record collections for aggregates, rollups and values. The cube given to the constructor is
	/// the only cube it uses and is passed to every record read, so it must be the cube the data
	/// belongs to.
	/// </summary>
	public class RequestedPoint : IWrite, IRead
	{
		selroTo.Api.Cube cube;
		GarroRen.Impl.DrillThroughRecord original;
		uint[] memberIds = {};
		GarroRen.Impl.DrillThroughRecords aggregates = new GarroRen.Impl.DrillThroughRecords();
		GarroRen.Impl.DrillThroughRecords rollups = new GarroRen.Impl.DrillThroughRecords();
		GarroRen.Impl.DrillThroughRecords values = new GarroRen.Impl.DrillThroughRecords();

		public RequestedPoint(selroTo.Api.Cube cube)
		{
			this.cube = cube;
			// Original starts as an empty record for the cube rather than null.
			original = new GarroRen.Impl.DrillThroughRecord(cube);
		}

		public uint[] MemberIds
		{
			get { return memberIds; }
			set { memberIds = value; }
		}

		public GarroRen.Impl.DrillThroughRecord Original
		{
			get { return original; }
			set { original = value; }
		}

		public GarroRen.Impl.DrillThroughRecords Aggregates
		{
			get { return aggregates; }
			set { aggregates = value; }
		}

		public GarroRen.Impl.DrillThroughRecords Rollups
		{
			get { return rollups; }
			set { rollups = value; }
		}

		public GarroRen.Impl.DrillThroughRecords Values
		{
			get { return values; }
			set { values = value; }
		}

		public void Write(Writer writer)
		{
			writer.Write(MemberIds);
			writer.Write(Original);
			writer.Write(Aggregates);
			writer.Write(Rollups);
			writer.Write(Values);
		}

		/// <summary>
		/// Reads in Write's order; each record or record list read replaces the one made at
		/// construction.
		/// </summary>
		public void Read(Reader reader)
		{
			MemberIds = reader.ReadUInt32Array();
			Original = reader.ReadDrillThroughRecord(cube);
			Aggregates = reader.ReadDrillThroughRecordArray(cube);
			Rollups = reader.ReadDrillThroughRecordArray(cube);
			Values = reader.ReadDrillThroughRecordArray(cube);
		}
	}

	/// <summary>
	/// The whole drill-through answer: dimension ids and one RequestedPoint per requested cell. It
	/// keeps the cube only to hand to ReadRequestedPointArray, so every point read gets the same
	/// cube.
	/// </summary>
	public class DrillThroughInfo : IWrite, IRead
	{
		private selroTo.Api.Cube cube;

		private uint[] dimensionIds = {};
		private RequestedPoint[] requestedPoints = {};

		public DrillThroughInfo(selroTo.Api.Cube cube)
		{
			this.cube = cube;
		}

		public uint[] DimensionIds
		{
			get { return dimensionIds; }
			set { dimensionIds = value; }
		}

		public RequestedPoint[] RequestedPoints
		{
			get { return requestedPoints; }
			set { requestedPoints = value; }
		}

		public void Write(Writer writer)
		{
			writer.Write(DimensionIds);
			writer.Write(RequestedPoints);
		}

		public void Read(Reader reader)
		{
			DimensionIds = reader.ReadUInt32Array();
			// The cube is needed here because RequestedPoint can only be built with one.
			RequestedPoints = reader.ReadRequestedPointArray(cube);
		}
	}
}

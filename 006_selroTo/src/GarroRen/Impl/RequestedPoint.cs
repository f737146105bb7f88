using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// One point asked for in a drill-through, with its original record and the related rollup,
	/// value and aggregate records.
	/// </summary>
	public class RequestedPoint : selroTo.Api.RequestedPoint
	{
		private Cube cube;
		private DrillThroughRecord original;
		/// <summary>
		/// These three lists start as null and stay so until they are set.
		/// </summary>
		private DrillThroughRecords rollups;
		private DrillThroughRecords values;
		private DrillThroughRecords aggregates;
		private Arrays.CubeMembersArray memArray = new selroTo.Arrays.CubeMembersArray();

		public RequestedPoint(Cube cube)
		{
			this.cube = cube;
		}

		#region RequestedPoint Members

		public DrillThroughRecord Original 
		{
			get { return original; }
			set { original = value; }
		}

		public DrillThroughRecords Rollups 
		{
			get { return rollups; }
			set { rollups = value; }
		}

		public DrillThroughRecords Values 
		{
			get { return values; }
			set { values = value; }
		}

		public DrillThroughRecords Aggregates 
		{
			get { return aggregates; }
			set { aggregates = value; }
		}

		selroTo.Api.DrillThroughRecord selroTo.Api.RequestedPoint.Original { get { return this.Original; } }

		selroTo.Api.DrillThroughRecords selroTo.Api.RequestedPoint.Rollups { get { return this.Rollups; } }

		selroTo.Api.DrillThroughRecords selroTo.Api.RequestedPoint.Values { get { return this.Values; } }

		selroTo.Api.DrillThroughRecords selroTo.Api.RequestedPoint.Aggregates { get { return this.Aggregates; } }

		public CubeMembersArray Members
		{
			get { return memArray; }
		}

		#endregion

		#region Transforming directly transferred server data into descriptive objects

		/// <summary>
		/// Pairs the arrays by position and appends the members in that order; unknown ids are
		/// skipped without error.
		/// </summary>
		internal void AddMembersByIDs(uint[] dims, uint[] mems)
		{
			if (dims.Length != mems.Length)
				throw new ArgumentException("Length of arrays must be equal.");
			for (int i = 0; i < dims.Length; ++i)
				AddMemberById((int)dims[i], (int)mems[i]);
		}

		/// <summary>
		/// Same lookup as the one in DrillThroughRecord, but the result is appended to Members.
		/// </summary>
		private void AddMemberById(int dim, int mem)
		{
			foreach (var dimm in cube.Dimensions)
				if (dim == ((InternalObject)dimm).InternalId)
				{
					foreach (var memm in dimm.Members)
						if (mem == ((InternalObject)memm).InternalId)
						{
							memArray.Add(memm);
							break;
						}
					break;
				}
		}

		#endregion
	}
}

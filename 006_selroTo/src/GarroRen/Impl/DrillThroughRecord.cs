using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// One drill-through row: a fact value plus the cube coordinate it sits at.
	/// </summary>
	public class DrillThroughRecord : selroTo.Api.DrillThroughRecord
	{
		private Cube cube;
		private bool editable = false;
		private Coordinate coordinate;
		private DrillThroughDetails details = new DrillThroughDetails();
		private DrillThroughRecordType type = DrillThroughRecordType.OriginalPoint;
		private FactValue factValue = new FactValue();

		public DrillThroughRecord(Cube cube)
		{
			this.cube = cube;
            // The coordinate is created with one empty slot per cube dimension.
            coordinate = new Coordinate(cube);
		}

		#region DrillThroughRecord Members

		public DrillThroughDetails Details { get { return details; } set { details = value; } }

		selroTo.Api.DrillThroughDetails selroTo.Api.DrillThroughRecord.Details { get { return this.Details; } }

		public bool Editable
		{
			get { return editable; }
			set { editable = value; }
		}

		public selroTo.Api.Coordinate Point { get { return coordinate; } }

		public DrillThroughRecordType Type
		{
			get { return type; }
			set { type = value; }
		}

		public FactValue Val
		{
			get { return factValue; }
			set { factValue = value; }
		}

		#endregion

		#region Transforming directly transferred server data into descriptive objects

		/// <summary>
		/// Pairs the dimension and member id arrays by position; ids not found in the cube are
		/// skipped without error.
		/// </summary>
		internal void SetCoordinateByIDs(uint[] dims, uint[] mems)
		{
			if (dims.Length != mems.Length)
				throw new ArgumentException("Length of arrays must be equal.");
			for (int i = 0; i < dims.Length; ++i)
				AddMemberById((int)dims[i], (int)mems[i]);
		}

		/// <summary>
		/// Finds each member id in the first dimension that has it and has not been filled yet, so
		/// each dimension gets at most one member. An id found in no remaining dimension is
		/// ignored.
		/// </summary>
		internal void SetCoordinateByIDs(uint[] mems)
		{
            System.Collections.Generic.Dictionary<CubeDimension, object> tmp = new System.Collections.Generic.Dictionary<CubeDimension, object>();
            CubeMember tmmbr;
			foreach (var memId in mems)
            {
                foreach (var dim in this.cube.Dimensions)
                {
                    // Without this check, an id shared by two dimensions would fill the first
                    // dimension twice.
                    if (tmp.ContainsKey(dim)) continue;
                    tmmbr = ((IKeyCollection<CubeMember>)dim.Members).GetValueByKey((int)memId);
                    if (tmmbr != null)
                    {
                        coordinate[this.cube.Dimensions.IndexOf(dim)] = tmmbr;
                        tmp.Add(dim, null);
                        break;
                    }
                }
            }
		}

		/// <summary>
		/// Linear search, first for the dimension by internal id, then for the member inside it;
		/// nothing is added if either is missing.
		/// </summary>
		private void AddMemberById(int dim, int mem)
		{
			foreach (var dimm in cube.Dimensions)
				if (dim == ((InternalObject)dimm).InternalId)
				{
					foreach (var memm in dimm.Members)
						if (mem == ((InternalObject)memm).InternalId)
						{
							coordinate.Add(memm);
							break;
						}
					// Stops after the matching dimension whether or not the member was found.
					break;
				}
		}

		#endregion
	}
}

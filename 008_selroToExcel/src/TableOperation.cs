/*
 * TableOperation holds a pending table (m_pUpdate) and the applied one (m_pParams). Process turns
 * the pending table into TableData, clears the target range and renders a ReportGrid there. It
 * keeps the grid's fact values and their member hashes for TableManager to collect.
 * GetFactPointCoordByRange maps one cell of the target back to coordinates, but only while the
 * pending and applied tables compare equal. Key and Cube dereference m_pParams, so they need
 * Process to have run.
 */
namespace selroTo.Excel
{
	using Api;
	using ReportingObjects;
	using Coordinates = ReportingObjects.Coordinates;
	using selroTo.Excel.Controls;
	using selroTo.Excel.garroRen;
	using Excel = Microsoft.Office.Interop.Excel;

	internal class TableOperation
	{
		private Table m_pParams;
		private Table m_pUpdate;
		private TableData m_tblData;
		/// <summary>
		/// True at construction and after Update, false once Process completes.
		/// </summary>
		private bool m_bWasCalled = true;
		
		private bool m_bProcessed;
		private FactData[] m_factData;
		private int[][] m_factPoints;

		public TableOperation(Table p)
		{
			m_pUpdate = p;
		}

		public bool WasCalled
		{
			get
			{
				return m_bWasCalled;
			}
		}

		public bool WasProcessed
		{
			get
			{
				return m_bProcessed;
			}
			set
			{
				m_bProcessed = value;
			}
		}

		public string Key
		{
			get
			{
				return m_pParams.Key;
			}
		}

		public FactData[] TableFactData
		{
			get
			{
				return m_factData;
			}
			set
			{
				m_factData = value;
			}
		}

		public int[][] TableFactPoints
		{
			get
			{
				return m_factPoints;
			}
			set
			{
				m_factPoints = value;
			}
		}

		public Cube Cube
		{
			get
			{
				return m_pParams.Cube;
			}
		}

		public Table TableParams
		{
			get
			{
				return m_pParams;
			}
		}

		public Coordinates GetFactPointCoordByRange(Excel.Range range)
		{
			if (range == null)
				throw new System.NullReferenceException();

			int rangeColumnsCount = range.Columns.Count;
			int rangeRowsCount = range.Rows.Count;
			int rangeColumn = range.Column;
			int rangeRow = range.Row;

			// Only a single cell can map to a fact point.
			if (rangeColumnsCount > 1 || rangeRowsCount > 1)
				return null;

			if (m_pParams == null)
				return null;

			// Returns null while a pending update differs from the applied table, as judged by
			// IsEqualTo.
			if (m_pUpdate.IsEqualTo(m_pParams))
			{
				Excel.Range r = m_pParams.Target;

				int iTargetColumn = r.Column;
				int iTargetRow = r.Row;

				// The bounds are inclusive: a target starting at column 3 and 4 columns wide
				// covers columns 3 to 6, so column 7 returns null.
				if (iTargetColumn > rangeColumn || (iTargetColumn + r.Columns.Count - 1) < rangeColumn || iTargetRow > rangeRow || (iTargetRow + r.Rows.Count - 1) < rangeRow )
					return null;

				// These are zero-based offsets: a target at row 10 and a cell at row 12 give row
				// index 2.
				int iRangeIndexColumn = rangeColumn - iTargetColumn;
				int iRangeIndexRow = rangeRow - iTargetRow;

				return CoordinatesHelper.CreateCoordinates(m_tblData, iRangeIndexColumn, iRangeIndexRow);
			}
			return null;
		}

		private void ApplyParams(Table pParams)
		{
			m_tblData = new TableData(pParams.Cube);
			int pbDimCnt = pParams.Dimensions.Count;
			TableDataEntry tde;
			// Pairs the i-th cube dimension with the i-th table dimension by position and stops at
			// the shorter list.
			for (int i = 0; i < pParams.Cube.Dimensions.Count && i < pbDimCnt; i++)
			{
				tde = new TableDataEntry();
				tde.DimensionName = pParams.Cube.Dimensions[i].Id;
				tde.DimensionType = pParams.Dimensions[i].Position;

				if (tde.DimensionType == ReportDimensionType.Page)
					tde.PageMember = pParams.Dimensions[i].PageMember.Id;
				else if (tde.DimensionType != ReportDimensionType.None)
				{
					tde.Members = new string[pParams.Dimensions[i].Members.Count];
					for (int j = 0; j < pParams.Dimensions[i].Members.Count; j++)
					{
						// A null member is stored as an empty string, keeping the array index
						// aligned.
						tde.Members[j] = pParams.Dimensions[i].Members[j] == null ? "" : pParams.Dimensions[i].Members[j].Id;
					}
				}
				// Two cube dimensions with the same Id would make this Add throw.
				m_tblData.Add(tde.DimensionName, tde);
			}

			// Set only after the loop, so a throw above keeps the earlier applied table, though
			// m_tblData is already replaced.
			m_pParams = pParams;
		}

		public void Process()
		{
			ApplyParams(m_pUpdate);

			// Clearing first removes cells left from an earlier, larger rendering.
			m_pParams.Target.ClearContents();
			Render(m_pParams.Target);

			m_bWasCalled = false;
		}

		private void Render(Excel.Range range)
		{
			// The grid may span from the target's corner to the worksheet's last row and column.
			ReportGrid grid = new ReportGrid(range.Worksheet.Columns.Count - range.Column + 1, range.Worksheet.Rows.Count - range.Row + 1);
			grid.DataBind(m_tblData);
			grid.RenderFactData(range);

			this.m_factData = grid.FactData;

			// TableManager pairs m_factPoints[i] with m_factData[i], so this order must follow the
			// grid's FactPoints enumeration.
			this.m_factPoints = new int[grid.FactPoints.Count][];
			
			int i = 0;
			foreach (ReportDataCell fp in grid.FactPoints)
			{
				m_factPoints[i] = fp.MemberHash;
				i++;
			}
		}

		/// <summary>
		/// Leaves the applied table untouched; the new one takes effect at the next Process.
		/// </summary>
		public void Update(Table pUpdate)
		{
			m_pUpdate = pUpdate;
			m_bWasCalled = true;
			m_bProcessed = false;
		}
	}
}

/*
 * Keeps one PivotOperation per pivot on a sheet, renders each pivot into Excel, and maps cells
 * back to pivot data. AddPivot stores a new operation or passes new parameters to the existing one
 * through Update, which clears its processed flag. ApplyOperations then processes each unprocessed
 * operation once. Processing rebuilds a report through a ReportSurrogate and a ReportGrid, renders
 * it into the target range, and registers every returned fact point as writable in the SheetCache.
 * OnEnter and GetPivotDimensionFromRange walk the operations to turn a single cell into data
 * coordinates, or into a header dimension and member index.
 */
using System;
using System.Collections;
using Microsoft.Office.Interop.Excel;
using selroTo.Api;
using selroTo.ReportingObjects;
using selroTo.Excel.garroRen;
using selroTo.Excel.Controls;
using Coordinates = selroTo.ReportingObjects.Coordinates;

namespace selroTo.Excel {
  internal class PivotManager {
    #region members
    /// <summary>
    /// Atendees: PivotOperation;
    /// </summary>
    Hashtable m_htPivots;
    SheetCache m_Cache;
    #endregion members

    public PivotManager(SheetCache cache) {
      m_htPivots = new Hashtable();
      m_Cache = cache;
    }

    /// <summary>
    /// An existing entry is updated in place rather than replaced, so it keeps its last applied
    /// parameters and grid until the next ApplyOperations reprocesses it.
    /// </summary>
    public void AddPivot(Pivot p) {
      PivotOperation op = (PivotOperation)m_htPivots[p.Key];
      if (op != null) {
        op.Update(p);
        return;
      }
      m_htPivots.Add(p.Key, new PivotOperation(p));
    }

    /// <summary>
    /// A cell with no pivot gives a null from the Hashtable, and reading PivotParams then throws
    /// NullReferenceException, so call ContainsPivot first.
    /// </summary>
    public Pivot GetPivot(Range rCell) {
      return ((PivotOperation)m_htPivots[Pivot.AddrFromRange(rCell)]).PivotParams;
    }

    public bool ContainsPivot(Range rCell) {
      return null!=rCell && m_htPivots.Contains(Pivot.AddrFromRange(rCell));
    }

    public void RemovePivotIfExists(Range rCell) {
      if (ContainsPivot(rCell)) {
        m_htPivots.Remove(Pivot.AddrFromRange(rCell));
      }
    }

    /// <summary>
    /// The entry is dropped when the cell is empty or its text is not exactly "OLAPPivot". The
    /// comparison is ordinal and case-sensitive.
    /// </summary>
    public void RemovePivotIfInvalid(Range rCell) {
      if (ContainsPivot(rCell)) {
        if (rCell.Value2 == null || !rCell.Value2.ToString().Equals("OLAPPivot")) {
          m_htPivots.Remove(Pivot.AddrFromRange(rCell));
        }
      }
    }

    /// <summary>
    /// WasProcessed is set before Process, so an operation whose Process throws is not retried on
    /// later calls until Update resets it. On success, PivotFactPoints[i] is the member hash for
    /// factData[i], and the pairs are registered by index. A false result means the error was
    /// written to the sheet, so nothing is registered. The arrays are then nulled, so they are only
    /// readable inside this loop.
    /// </summary>
    public void ApplyOperations() {
      foreach(PivotOperation op in m_htPivots.Values) {
        if (!op.WasProcessed) {
          op.WasProcessed = true;
          if (op.Process()) {
            FactData[] factData = op.PivotFactData;
            int count = factData.Length;
            for (int i = 0; i < count; i++) {
              m_Cache.Writable.SetWritable(op.Cube, op.PivotFactPoints[i], factData[i]);
            }
          }
          op.PivotFactPoints = null;
          op.PivotFactData = null;
        }
      }
    }

    /// <summary>
    /// Returns the coordinates from the first operation whose data area holds the cell. It returns
    /// null when no operation matches or when the range spans more than one cell.
    /// </summary>
    public Coordinates OnEnter(Range rChanged) {
      Coordinates coordsResult = null;

      foreach (PivotOperation pivot in m_htPivots.Values) {
        coordsResult = pivot.GetFactPointCoordByRange(rChanged);
        if (null!=coordsResult) {
          break;
        }
      }

      return coordsResult;
    }

    /// <summary>
    /// A hit in the horizontal header selects a Column dimension by its stacked index, which is the
    /// row offset from the header top plus one. For example, a header starting at row 5 with row 6
    /// selected gives index 2. A hit in the vertical header uses the column offset and selects a
    /// Row dimension. iIndex is the position, in erDim.Members, of the member named by the cell's
    /// text. The horizontal header is checked first. When nothing matches, the method returns false
    /// and the out values stay null, null and -1.
    /// </summary>
    public bool GetPivotDimensionFromRange(Range rSelected, out Pivot pPivot, out ExcelReportDimension erDim, out int iIndex) {
      pPivot = null;
      erDim = null;
      iIndex = -1;

      Microsoft.Office.Interop.Excel.Application app;
      Range rAreaHorizontal, rAreaVertical;
      foreach (PivotOperation op in m_htPivots.Values) {
        app = op.PivotParams.Target.Application;
        rAreaHorizontal = op.Grid.GetHorizontalHeaderRange(op.PivotParams.Target);
        rAreaVertical = op.Grid.GetVerticalHeaderRange(op.PivotParams.Target);
        if (null != app.Intersect(rAreaHorizontal, rSelected)) {
          int stackedIndex = rSelected.Row - rAreaHorizontal.Row + 1;
          foreach (ExcelReportDimension tmpErDim in op.PivotParams.Dimensions) {
            if (tmpErDim.Position == ReportDimensionType.Column
             && tmpErDim.iStackedIndex == stackedIndex) {
              pPivot = op.PivotParams;
              erDim = tmpErDim;
              iIndex = erDim.Members.IndexOf(erDim.Dimension.Members[Convert.ToString(rSelected.Value2)]);
              return true;
            }
          }
        } else if (null != app.Intersect(rAreaVertical, rSelected)) {
          int stackedIndex = rSelected.Column - rAreaVertical.Column + 1;
          foreach (ExcelReportDimension tmpErDim in op.PivotParams.Dimensions) {
            if (tmpErDim.Position == ReportDimensionType.Row
             && tmpErDim.iStackedIndex == stackedIndex) {
              pPivot = op.PivotParams;
              erDim = tmpErDim;
              iIndex = erDim.Members.IndexOf(erDim.Dimension.Members[Convert.ToString(rSelected.Value2)]);
              return true;
            }
          }
        }
      }

      return false;
    }
  }
	
	/// <summary>
	/// Holds two parameter sets: m_pUpdate, the latest requested, and m_pParams, the set last
	/// applied. Process applies the update, builds a fresh grid and renders it.
	/// </summary>
	internal class PivotOperation {
		#region members
		/// <summary>
		/// The old parameters of the Pivot or null prior to the first "Process"
		/// </summary>
		Pivot m_pParams;
		/// <summary>
		/// The new parameters of the Pivot
		/// </summary>
		Pivot m_pUpdate;
		/// <summary>
		/// Indicates whether it was processed already
		/// </summary>
		bool m_bProcessed;


    //store result
    ReportSurrogate m_rs;
    ReportGrid m_ReportGrid;
    FactData[] m_factData;
    int[][] m_factPoints;
    /// <summary>
    /// Starts true and is set true again by Update. Process clears it whenever it returns normally.
    /// </summary>
    bool m_bWasCalled = true;

    #endregion
    
    public PivotOperation(Pivot p) {
			m_pUpdate = p;
		}

    public bool WasCalled {
      get { return m_bWasCalled; }
    }

    public bool WasProcessed {
      get { return m_bProcessed; }
      set { m_bProcessed = value; }
    }

    /// <summary>
    /// m_pParams is null until the first Process, so reading Key earlier throws
    /// NullReferenceException.
    /// </summary>
    public string Key {
      get { return m_pParams.Key; }
    }

    public FactData[] PivotFactData { 
      get { return m_factData; }
      set { m_factData = value; }
    }

    public int[][] PivotFactPoints {
      get { return m_factPoints; }
      set { m_factPoints = value; }
    }

    public Pivot   PivotParams 
    {
      get { return m_pParams; }
    }

    public ReportGrid Grid {
      get { return m_ReportGrid; }
    }
		
    public Cube Cube {
      get {
        return m_pParams.Cube;
      }
    }

    /// <summary>
    /// Returns null when the range spans more than one cell, when nothing has been processed yet,
    /// or when pending parameters differ from the applied ones, since the grid would then be stale.
    /// </summary>
    public Coordinates GetFactPointCoordByRange(Range range) {
      if (null == range) {
        throw new NullReferenceException();
      }
      int nColumnCount = range.Columns.Count;
      int nRowCount = range.Rows.Count;
      int nColumn = range.Column;
      int nRow = range.Row;

      if (nColumnCount > 1 || nRowCount > 1) {
        return null;
      }

      if (null==m_pParams || null==m_ReportGrid) {
        return null;
      }

      if (m_pParams.IsEqualTo(m_pUpdate)) {
        Range rangeData = m_ReportGrid.GetDataRange(m_pParams.Target);
        int nColumnCltd = rangeData.Column;
        int nRowCltd = rangeData.Row;

        // The bounds are inclusive: the last data column is the start column plus the column count
        // minus one.
        if (nColumnCltd > nColumn ||
          nColumnCltd + rangeData.Columns.Count - 1 < nColumn ||
          nRowCltd > nRow ||
          nRowCltd + rangeData.Rows.Count - 1 < nRow) {
          return null;
        }

        // The offsets are zero-based from the data area's top-left cell. For example, with data
        // starting at C5, cell E7 gives x=2 and y=2.
        int xCoord = nColumn - nColumnCltd;
        int yCoord = nRow - nRowCltd;
        return CoordinatesHelper.CreateCoordinates(m_rs, xCoord, yCoord);
      }//if

      return null;
    }

		/// <summary>
		/// The finally adopts the update as the current parameters even when building fails, so
		/// Process and IndicateError can still reach the new Target.
		/// </summary>
		private void ApplyParams() {
			try {
				ApplyParams(m_pUpdate);
			}
			finally {
				m_pParams = m_pUpdate;
			}
		}

    /// <summary>
    /// Builds a standalone report: dimensions in Column position form the common axis, and the base
    /// dimensions form the single segment. m_factPoints is filled in the grid's FactPoints order,
    /// and ApplyOperations pairs it by index with m_factData.
    /// </summary>
    private void ApplyParams(Pivot pParams) {
      //we need a surrogat to create independent grid
      m_rs = new ReportSurrogate(pParams.Database.Connection, pParams.GridParams);

      m_rs.CommonAxisPos = ReportDimensionType.Column;
      foreach (ReportDimension erd in pParams.Dimensions) {
        if (erd.Position == m_rs.CommonAxisPos) {
          m_rs.CommonAxis.Add(erd);
        }
      }

      Segment segment = new Segment(pParams.Dimensions.GetBaseRDims(), pParams.Cube, m_rs);
      m_rs.Segment = segment;

      m_rs.ApplyGrids();

      // The grid may use the space from the target to the sheet edge. For example, a target at
      // column 3 on a 16384-column sheet gives a width of 16381.
      m_ReportGrid = new ReportGrid(pParams.Target.Worksheet.Columns.Count - pParams.Target.Column,
                                    pParams.Target.Worksheet.Rows.Count - pParams.Target.Row);
      m_ReportGrid.DataBind(m_rs);

      m_factData = m_ReportGrid.FactData;
      m_factPoints = new int[m_ReportGrid.FactPoints.Count][];
      int i = 0;
      foreach (ReportDataCell rdc in m_ReportGrid.FactPoints) {
        m_factPoints[i] = rdc.MemberHash;
        i++;
      }
    }

    
			
    /// <summary>
    /// Clearing the old area may fail and is ignored. The exception message then goes into the
    /// target's first cell. The method returns false when that cell cannot be obtained or written,
    /// so callers rethrow.
    /// </summary>
    protected bool IndicateError(Range target, Exception ex) {
      //prior to showing of error, clear area that was addressed. if failed - cell was overitten
      //by user
      try {
        m_pParams.Target.ClearContents(); 
      } catch {
      }

      //Marker (A1) is used in Pivot.AddrFromRange
      Range rError = m_pParams.Target[(object)1, (object)1] as Range;
      if (rError==null) {
        return false;
      }

      try {
        rError.Value2 = ex.Message;
      }
      catch {
        return false;
      }
      return true;
    }

    /// <summary>
    /// ApplyParams runs first so that the cleared and rendered range is the new Target. The method
    /// returns true on success and false when the error could be shown on the sheet. Otherwise the
    /// exception propagates.
    /// </summary>
    public bool Process() {
      bool res = true;
			try {
				ApplyParams();
        m_pParams.Target.ClearContents();
        Render(m_pParams.Target);
			}
			catch (Exception ex) {
				if (!IndicateError(m_pParams.Target, ex))
					throw;
        res = false;
			}
      m_bWasCalled = false; 
      return res;
    }

    /// <summary>
    /// The range is widened and heightened by inserting cells at its last column or row until it
    /// fits the headers. For example, a grid needing 5 columns in a 3-column range triggers two
    /// column inserts. Render errors are written to the sheet, so the trimming below still runs.
    /// </summary>
    private void Render(Range range) {
      try {
        //Leave sufficient number of columns for operand cols
        if ((m_ReportGrid.HorizontalHeader.Width + m_ReportGrid.VerticalHeader.MaxLevel) > range.Columns.Count) {
          int iInseredColumns = m_ReportGrid.HorizontalHeader.Width + m_ReportGrid.VerticalHeader.MaxLevel - range.Columns.Count;
          for (int i = 0; i < iInseredColumns; i++) {
            range.Resize[range.Rows.Count, 1].Offset[0, range.Columns.Count - 1].Insert(XlInsertShiftDirection.xlShiftToRight, XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
          }
        }

        if (m_ReportGrid.VerticalHeader.Width + m_ReportGrid.HorizontalHeader.MaxLevel > range.Rows.Count) {
          int iInseredRows = m_ReportGrid.VerticalHeader.Width + m_ReportGrid.HorizontalHeader.MaxLevel - range.Rows.Count;
          for (int i = 0; i < iInseredRows; i++) {
            range.Resize[1, range.Columns.Count].Offset[range.Rows.Count - 1, 0].Insert(XlInsertShiftDirection.xlShiftDown, XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
          }
        }
        m_ReportGrid.Render(range);
      } catch (Exception ex) {
        if (!IndicateError(range, ex))
          throw;
      }
      
      // Deletes whole sheet columns inside the range beyond the needed width, keeping at least 2.
      // For example, a width of 3 in a 6-column range deletes the range's columns 4 to 6.
      if (m_pParams.bDeleteEmptyCols) {
        int iVisibleCols = m_ReportGrid.HorizontalHeader.Width + m_ReportGrid.VerticalHeader.MaxLevel;
        iVisibleCols = iVisibleCols > 1 ? iVisibleCols : 2;
        if (iVisibleCols < range.Columns.Count) {
          Range rangeHidden = (Range)range.Cells[1, iVisibleCols + 1];
          // Only columns inside the range beyond the kept ones are removed.
          int deleteColsCount = range.Columns.Count - iVisibleCols;
          rangeHidden = rangeHidden.Resize[1, deleteColsCount];
          rangeHidden.EntireColumn.Delete(XlDirection.xlToLeft);
        }
      }
      
      // Deletes whole sheet rows below the rows the grid needs, counting at least 2 as kept.
      if (m_pParams.bDeleteEmptyRows) {
        int iVisibleRows = m_ReportGrid.VerticalHeader.Width + m_ReportGrid.HorizontalHeader.MaxLevel;
        if (iVisibleRows < range.Rows.Count) {
          iVisibleRows = iVisibleRows > 1 ? iVisibleRows : 2;
          Range rangeHidden = (Range)range.Cells[iVisibleRows + 1, 1];
          int deleteRowsCount = range.Rows.Count > 2 ? range.Rows.Count - iVisibleRows : 1;
          rangeHidden = rangeHidden.Resize[deleteRowsCount, 1];
          rangeHidden.EntireRow.Delete(XlDirection.xlUp);
        }        
      }
    }
    

		/// <summary>
		/// Marks the operation for reprocessing. m_pParams keeps the old set until Process, so cell
		/// lookups return null meanwhile unless IsEqualTo reports the two sets equal.
		/// </summary>
		public void Update(Pivot pUpdate) {
			m_pUpdate = pUpdate;
			m_bWasCalled = true;
      m_bProcessed = false;
		}
	}

  /// <summary>
  /// A minimal IReport with one common header and one segment, giving ReportGrid a data source of
  /// its own.
  /// </summary>
  class ReportSurrogate : IReport {
    #region members
    Header m_CommonHeader;
    ReportDimensionType m_CommonAxisPos;
    Connection m_Connection;
    Segments m_Segments;
    Segment m_Segment;
    GridParams m_GridParams;
    #endregion members
    public ReportSurrogate(Connection connection, GridParams gParams) {
      m_GridParams = gParams;
      m_Connection = connection;
      m_CommonHeader = new Header(new ReportDimensions());
      m_Segments = new Segments();
      
    }

    #region IReport members properties
    public ReportDimensionType CommonAxisPos {
      get { return m_CommonAxisPos; }
      set { m_CommonAxisPos = value; }
    }

    public ReportDimensions CommonAxis {
      get { return m_CommonHeader.Dimensions; }
    }

    public ReportDimensionType NonCommonPosition {
      get { return CommonAxisPos == ReportDimensionType.Column ? ReportDimensionType.Row : ReportDimensionType.Column; }
    }

    public Header CommonHeader {
      get { return m_CommonHeader; }
    }

    public Connection Connection {
      get { return m_Connection; }
    }

    public GridParams  GridParams {
      get { return m_GridParams;}
    }

    public Segments Segments {
      get { return m_Segments; }
    }

    /// <summary>
    /// Replacing the segment removes the previous one from Segments, so values set through this
    /// property never accumulate there.
    /// </summary>
    public Segment Segment {
      get {return m_Segment; }
      set {
        if (null != m_Segment) {
          m_Segments.Remove(m_Segment);
        }
        m_Segment = value;
        m_Segments.Add(m_Segment);
      }
    }

    /// <summary>
    /// Segment must be set first, or the segment calls throw NullReferenceException. Constraints
    /// are cleared before they are reapplied, and the segment's grids are applied before the common
    /// header's.
    /// </summary>
    public void ApplyGrids() {
      m_CommonHeader.Update();
      m_Segment.NonCommonHeader.Update();
      m_Segment.OnClearConstraints();
      m_Segment.OnApplyConstraints();
      m_Segment.ApplyGrids();
      m_CommonHeader.ApplyGrids();
    }
    #endregion IReport  members
  }
}

using System;
using System.Collections;
using Microsoft.Office.Interop.Excel;
using selroTo.Api;

namespace selroTo.Excel {
  /// <summary>
  /// Represents a processor for Excel cells (ranges);
  /// resolves them into data points (dimensions points)
  /// using their values stored with cell;
  /// provides bulk write operations
  /// to read value for each cell and Cube
  /// which the point belongs to;
  /// Cube and points are then stored 
  /// for deferred operation
  /// </summary>
  internal class RWOperation {
    /// <summary>
    /// Cell count past which cells are still marked but no longer queued for reading.
    /// </summary>
    const int cBlockSize = 500000;
    #region members

    BitArray m_baRWCells;
    
    /// <summary>
    /// Used to
    /// retreive the range (cell) value
    /// </summary>
    Worksheet m_Sheet;

    /// <summary>
    /// Used to create cube Reader/Writers
    /// and save the read values in the cache;
    /// also used as a context for points 
    /// </summary>
    SheetCache m_Cache;

    /// <summary>
    /// The list of fact points and cubes
    /// </summary>
    Hashtable m_htCubeToPoints;

    /// <summary>
    /// Hold the cache of the values retireved from servers
    /// </summary>
    ValuesCache m_vcValues;

    int m_nMaxBitIndex;
    int m_nSize;
  #endregion members

  public RWOperation(Worksheet ws, SheetCache cache) {
      // One bit per cell key; a key from CellPoint.CalcKey beyond this size would throw.
      m_baRWCells = new BitArray(16384000);
      m_htCubeToPoints = new Hashtable();
      m_vcValues = new ValuesCache();
      m_Sheet = ws;
      m_Cache = cache;
      m_nMaxBitIndex = 0;
      m_nSize = 0;
    }

    public bool IsOversized {
      get { return m_nSize >= cBlockSize; }
    }

    public int ValuesCount {
      get { return m_vcValues.Count; }
    }

    public int PointsCount {
      get { return m_htCubeToPoints.Count; }
    }

    /// <summary>
    /// Resolves a single cell and cube onto dimension's points;
    /// saves it listso of the processed cells and cubes.
    /// </summary>
    public void SetRWRange(int iCellRow, int iCellColumn, Cube c, string[] aFactPoint) {
      int key;
      if (!IsOversized) {
        CellPoint cp = new CellPoint(iCellRow, iCellColumn, aFactPoint, c);
        key = cp.Key;
        if (!m_baRWCells[key]) {
          AddCellPoint(cp, c);
          m_baRWCells[key] = true;
          m_nSize++;
        }
      } else {
        key = CellPoint.CalcKey(iCellRow, iCellColumn);
        if (!m_baRWCells[key]) {
          m_baRWCells[key] = true;
          m_nSize++;
        }
      }

      if (key>m_nMaxBitIndex) {
        m_nMaxBitIndex = key;
      }
    }

    public bool IsSetRWRange(Range r) {
      int key = CellPoint.CalcKey(r.Row, r.Column);
      return m_baRWCells[key];
    }

    /// <summary>
    /// Reads values from the cells;
    /// detemines a relverant cubes and writes values
    /// into them
    /// </summary>
    private void ProcessCachedCells() {
      //all the dimensions added to the report belong to one or more cubes;
      //cube is selected basing on the combination of the cube and dimensions,
      //thus we 1st save the cell points for each cube
      //Then we write in bulk and clear the collection
      if (m_htCubeToPoints.Count > 0) {
        foreach (DictionaryEntry item in m_htCubeToPoints) {
          Cube cube = (Cube)item.Key;
          Coordinates coords = cube.CreateCoordinates();
          ArrayList points = (ArrayList)item.Value;
          int iPointsCount = points.Count;
          for (int i = 0; i < iPointsCount; i++) {
            CellPoint cp = (CellPoint)points[i];
            coords.Add(cp.Coordinate);
            // Clearing the bit lets the cell be queued again in a later batch.
            m_baRWCells[cp.Key] = false;
          }
          // Results come back in the same order as the coordinates, so fa[i] belongs to points[i].
          FactDataArray fa = cube.BulkReadData(coords);

          for (int i = 0; i < iPointsCount; i++) {
            CellPoint cp = (CellPoint)points[i];
            // A value goes into the writable cache only when the values cache accepts it.
            if (m_vcValues.AddValue(cp, fa[i].FactValue)) {
              m_Cache.Writable.SetWritable(cube, cp.Coordinate, fa[i]);
            }
          }
        }
        m_htCubeToPoints.Clear();
      }
    }
    /// <summary>
    /// The reset runs even when a bulk read throws, so the next batch starts empty and the cache
    /// leaves evaluation.
    /// </summary>
    public void Process() {
      try {
        ProcessCachedCells();
      }
      finally {
        m_baRWCells.SetAll(false);
        m_nMaxBitIndex = 0;
        m_nSize = 0;
        m_Cache.EndEvaluate();
        m_htCubeToPoints.Clear();
      }
    }

    public void AddCellPoint(CellPoint cp, Cube c) {
      ArrayList points = (ArrayList)m_htCubeToPoints[c];
      if (points == null) {
        points = new ArrayList();
        m_htCubeToPoints.Add(c, points);
      }
      points.Add(cp);
    }

    public void ClearValuesCache() {
      m_vcValues.Clear();
    }

    public FactValue GetCachedValueByRange(int iRangeRow, int iRangeColumn ) {
      return m_vcValues.GetCachedValueByRange(iRangeRow, iRangeColumn);
    }

    public void ClearCachedValueByRange(int iRangeRow, int iRangeColumn) {
      m_vcValues.ClearCachedValueByRange(iRangeRow, iRangeColumn);
    }
  }
}

/*
 * Keeps the per-worksheet OLAP state for the Excel add-in. It answers the OLAPRead and
 * OLAPReadWrite worksheet functions (OnRead, OnRW, OnWrite) across a two-pass recalculation: the
 * first pass reads the database and records cells, the second pass serves those recorded values
 * without network calls, and ApplyOperations pushes the collected read-write points and the table
 * and pivot managers into the sheet. To learn a formula's coordinates, callers evaluate it between
 * StartEvaluate and EndEvaluate, so that OnRW stores the cube and keys in m_CurrentCube and
 * m_aCurrentFP instead of reading. OnSelect takes a snapshot of the selected cells. OnEnter then
 * uses that snapshot to write typed values to the cube through WriteCellToCube and to put back the
 * read-write formula, while OnDoubleClick opens wizards and dialogs that rewrite formula
 * arguments.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.ReportingObjects;
using selroTo.Excel.garroRen;
using selroTo.Windows.Forms;
using Coordinates = selroTo.ReportingObjects.Coordinates;
using Slice = selroTo.Excel.garroRen.Slice;

namespace selroTo.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// This class represents the cache for a worksheet. 
    /// </summary>
    internal class SheetCache
    {
        private Excel.Worksheet             m_WorkSheet;
        private PivotManager                m_pmPivots;
        private TableManager                m_pmTables;
        /// <summary>
        /// Collects the read-write cells registered by OnRW during the first pass (SetRWRange) and
        /// serves their cached values by row and column in the second pass; its Process call runs
        /// in ApplyOperations.
        /// </summary>
        private RWOperation                 m_rwOp;
        /// <summary>
        /// Values that OnRead fetched during the first pass, keyed by the cell's row and column, so
        /// the second pass can answer without a database call.
        /// </summary>
        private ValuesCache                 m_vcRead;  
        /// <summary>
        /// Set between StartEvaluate and EndEvaluate; while it is set, OnRW records the cube and
        /// keys instead of reading, and OnRead returns null.
        /// </summary>
        private bool                        m_bInEval;
        /// <summary>
        /// True only while OnEnter reassigns a stored formula; during that time OnRW returns the
        /// snapshot text from m_dSelectedCells instead of querying.
        /// </summary>
        private bool                        m_bInGetData;
        /// <summary>
        /// When true, OnEnter clears it and skips handling of that one change, and ApplyOperations
        /// returns false at once under automatic calculation.
        /// </summary>
        private bool                        m_bCellAutoChanged;
        private Excel._Application          m_Excel;
        /// <summary>
        /// Gates network access: while true, OnRead, OnRW and OnWrite answer only from caches or
        /// echo values.
        /// </summary>
        private bool                        m_bSecondPass;
        private bool                        m_bCalculated;
        /// <summary>
        /// Selection snapshot keyed by relative A1 address; Key holds the cell's formula if it is
        /// an OLAPReadWrite formula (otherwise empty) and Value holds the cell's displayed text at
        /// selection time.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, string>> m_dSelectedCells;
        /// <summary>
        /// Nesting counter behind SuspendInputHandling; zero means input is handled.
        /// </summary>
        private int                         m_iSuspendInputCount;
        /// <summary>
        /// When true, WriteCellToCube writes even if the writable cache reports the point as not
        /// writable.
        /// </summary>
        private bool                        m_bIsOLAPWrite;
        private WritableCache               m_Writable;
        /// <summary>
        /// Keys of the fact point captured by OnRW during evaluation or copied from a table or
        /// pivot hit in OnEnter; EndEvaluate clears it together with m_CurrentCube.
        /// </summary>
        private string[] m_aCurrentFP;
        private Cube m_CurrentCube;
        
        //one block will exactly fixe the internal .net array size;
        private const int cBlockSize = 500000;


       #region public interface members
        /// <summary>
        /// Both managers and the RWOperation get a back reference to this cache, and RWOperation is
        /// bound to the worksheet. m_Writable must exist before RenewWritable runs, because
        /// RenewWritable calls Renew on it.
        /// </summary>
        public SheetCache(Excel._Application ap, Excel.Worksheet ws)
        {
            m_WorkSheet = ws;
           
            m_pmPivots  = new PivotManager(this);
            m_pmTables  = new TableManager(this);
            m_rwOp      = new RWOperation(ws, this);
            m_vcRead    = new ValuesCache();

            m_Writable  = new WritableCache();
            
            m_bInEval       = false;
            m_bInGetData = false;
            m_bSecondPass   = false;
            m_Excel         = ap;

            this.RenewWritable();
            
            m_bCalculated     = false;
            m_dSelectedCells    = new Dictionary<string, KeyValuePair<string, string>>();

            m_iSuspendInputCount    = 0;
            m_bCellAutoChanged      = false;
            m_bIsOLAPWrite          = false;
        }

        public WritableCache Writable
        {
            get { return m_Writable; }
        }

        public bool Calculated
        {
            get { return m_bCalculated; }
        }

        /// <summary>
        /// if the second pass is on there should be no network operations!
        /// </summary>
        public bool SecondPass
        {
            get { return m_bSecondPass; }
            set 
            {
                // Switching back to the first pass empties both read caches so the next pass
                // fetches fresh values; switching to the second pass keeps them for lookup.
                if (!value) //if we are in first pass
                {
                    m_rwOp.ClearValuesCache();
                    m_vcRead.Clear();
                }
                m_bSecondPass = value;
            }
        }

        public Coordinate CurrentFactPoint
        {
            // Valid only while m_CurrentCube is set, that is after OnRW captured a point during
            // evaluation or OnEnter found a table or pivot coordinate, and before EndEvaluate
            // clears it.
            get { return CurrentCube.CreateCoordinate(m_aCurrentFP, true); }
        }

        public Cube CurrentCube
        {
            get { return m_CurrentCube; }
        }

        public bool SuspendInputHandling
        {
            // Works as a counter: each true assignment adds one and each false subtracts one, so
            // suspends nest and must be balanced; for example true, true, false leaves the count
            // at 1 and input stays suspended.
            get { return m_iSuspendInputCount != 0; }
            set { m_iSuspendInputCount += (value) ? 1 : -1  ; }
        }
         
       
        public PivotManager Pivots
        {
            get { return m_pmPivots; }
        }

       
        public TableManager Tables
        {
            get { return m_pmTables; }
        }

        public Excel._Application XLApp
        {
            get { return this.m_Excel; }
            set { this.m_Excel = value; }
        }
#endregion public

        #region private methods

        private void RenewWritable()
        {
            m_Writable.Renew();
        }
                
        public void StartEvaluate()
        {
            m_bInEval = true;
        }

        public void EndEvaluate()
        {
            // Clearing the captured cube and keys keeps a later evaluation or CurrentFactPoint
            // read from seeing a point left over from this one.
            m_bInEval = false;
            m_aCurrentFP = null;
            m_CurrentCube = null;
        }


        #region ObjectManagment

        /// <summary>
        /// Manages wizzard generated table. Also empties the cache for recalculation.
        /// </summary>
        /// <param name="p"></param>
        public void AddTable(Table p)
        {
            m_pmTables.AddTable(p);
            // The new table is not rendered yet, so Calculated reports false until ApplyOperations
            // runs again.
            m_bCalculated = false;
        }
        
        /// <summary>
        /// Manages wizzard generated pivot table. Also empties the cache for recalculation.
        /// </summary>
        /// <param name="p"></param>
        public void AddPivot(Pivot p)
        {
            m_pmPivots.AddPivot(p);
            m_bCalculated = false;
        }
                
        #endregion ObjectManagment

        #region OLAP formula support
        /// <summary>
        /// converts a double of string value in object to be passed to Excel;
        /// </summary>
        /// <param name="fv"></param>
        /// <returns></returns>
        private static object FVToObject(FactValue fv)
        {
            // A Double becomes a boxed double and a String stays a string so Excel shows the
            // native type; any other discriminator yields the text "#ERROR".
            object oVal = null;

            switch (fv.Discriminator)
            {
                case FactValueType.Double:
                    oVal = fv.DoubleValue;
                    break;

                case FactValueType.String:
                    oVal = fv.StringValue;
                    break;

                default:
                    oVal = "#ERROR";
                    break;
            }

            return oVal;
        }

        /// <summary>
        /// On read opperation for the OLAPRead function. 
        /// </summary>
        /// <param name="rTarget"></param>
        /// <param name="db"></param>
        /// <param name="c"></param>
        /// <param name="Ks"></param>
        /// <returns></returns>       
        public object OnRead(Excel.Range rTarget, Database db, Cube c, 
            string[] Ks)
        {
            // OnRead has three modes: in the second pass it answers only from m_vcRead by cell
            // position; in the first pass outside evaluation it reads the cube and records the
            // value for that cell; during evaluation it returns null.
            int iRow = rTarget.Row;
            int iCol = rTarget.Column;
            
            if (m_bSecondPass)
            {
                FactValue fv = m_vcRead.GetCachedValueByRange(iRow, iCol);

                if (fv != null)
                    return FVToObject(fv);
                else
                    return "#OLAPERROR: Cache missing!";

            } else if (!m_bInEval)
            {
                // The fact value is stored under this cell's row and column together with its keys
                // and cube, which is what the second pass looks up.
                FactValue fv = DataRetrieval.ReadFromCube(c, Ks);

                CellPoint cp = new CellPoint(iRow, iCol, Ks, c);

                m_vcRead.AddValue(cp, fv);

                return FVToObject(fv);                
            }

            return null;
        }

       
        /// <summary>
        ///  On write opperation for the OLAPReadWrite function.
        /// </summary>
        /// <param name="strDBKey"></param>
        /// <param name="strCube"></param>
        /// <param name="Ks"></param>
        /// <param name="oNewValue"></param>
        /// <returns></returns>
        public object OnWrite(string strDBKey, string strCube, string[] Ks, object oNewValue)
        {
            // during second pass no calls should be made

            if (m_bSecondPass)
                return oNewValue;
            
            Database db;

            // An unknown key leaves db null, which produces the "Connect to DB first" message
            // below.
            Factory.Databases.TryGetValue(strDBKey, out db);

            Cube c = null;

            if (db != null)
            {
                c = db.Cubes[strCube];

                if (c == null)
                    return String.Format("#OLAPERROR: Invalid cube name: '{0}'!", strCube);
            }
            else
                return "#OLAPERROR: Connect to DB first!";

            // At least one key per cube dimension is required; extra keys do not cause rejection
            // here.
            if (Ks.Length < c.Dimensions.Count)
                return "#OLAPERROR: Wrong parameters!";

            // Any empty key rejects the whole call before anything is written.
            foreach (string str in Ks)
            {
                if (str.Length == 0)
                    return "#OLAPERROR: Invalid Parameters!";
            }

            Coordinate FactPoint =  CoordinatesHelper.CreateCoordinate(c, Ks);
            
            // A null new value writes nothing and returns null to the cell.
            if (oNewValue != null)
            {
                FactValue fv = new FactValue();
                
                // Doubles are stored as numeric facts; any other value is cast to string and
                // stored as text.
                if (oNewValue is double)
                {
                    fv.Discriminator = FactValueType.Double;
                    fv.DoubleValue = (double)oNewValue;
                }
                else
                {
                    fv.Discriminator = FactValueType.String;
                    fv.StringValue = (string)oNewValue;
                }

                this.WriteToCube(c, Ks, fv);
            }

            // The value is echoed back so the cell displays what was written.
            return oNewValue;
        }

        /// <summary>
        /// On RW opperation for the OLAPReadWrite function. One pass cycle forming a write back cache. 
        /// </summary>
        /// <param name="rTarget"></param>
        /// <param name="strDBKey"></param>
        /// <param name="strCube"></param>
        /// <param name="Ks"></param>
        /// <returns></returns>
        public object OnRW(Excel.Range rTarget, string strDBKey, string strCube, string[] Ks)
        {
            // While OnEnter restores a formula, the cell shows the text stored for its address in
            // the selection snapshot, so no database read takes place.
            if (m_bInGetData)
                return m_dSelectedCells[AddrFromRange(rTarget)].Value;

            if (m_bSecondPass)
            {
                // The second pass uses only the RW cache; a miss returns the cell's current
                // displayed text, so the cell keeps showing its old value.
                FactValue fv = m_rwOp.GetCachedValueByRange(rTarget.Row, rTarget.Column);

                if (fv != null)
                    return FVToObject(fv);
                else
                    return rTarget.Text;
            } 

            Database db;
            Factory.Databases.TryGetValue(strDBKey, out db);

            Cube c = null;

            if (db != null)
            {
                c = db.Cubes[strCube];

                if (c == null)
                    return String.Format("#OLAPERROR: Invalid cube name: '{0}'!", strCube);
            }
            else
                return "#OLAPERROR: Connect to DB first!";

            if (Ks.Length < c.Dimensions.Count)
                return "#OLAPERROR: Wrong parameters!";
            
            // during the first pass the calls will modifiy the viritual cache 
            if (!m_bInEval)
            {
                foreach (string str in Ks)
                {
                    if (str.Length == 0)
                        return "#OLAPERROR: Invalid Parameters!";
                }

                // When Excel has finished calculating, for example when a formula is evaluated
                // outside a recalculation, the value is read directly; during a recalculation the
                // cell is registered with m_rwOp and shows the "#NETRECALC" placeholder until the
                // later pass fills it.
                if (m_Excel.CalculationState == Excel.XlCalculationState.xlDone)
                {
                    return FVToObject(DataRetrieval.ReadFromCube(c, Ks)); // experimential read because of the Application.Cell['addr']
                } // if we cant find it no problem 
                else
                {
                    m_bCalculated = false;
                    
                    m_rwOp.SetRWRange(rTarget.Row, rTarget.Column , c, Ks);
                       
                    return "#NETRECALC";
                }
            } 
            else 
            {
                // In evaluation mode nothing is read: each key is normalised through
                // API.RangeObjectToStr and kept with the cube, so WriteCellToCube or
                // GetCellFactDataPoint can build the coordinate once Evaluate returns.
                m_aCurrentFP = new string[Ks.Length];

                for (int i = 0; i < Ks.Length; i++)
                {
                    m_aCurrentFP[i] = API.RangeObjectToStr(Ks[i]);
                }
                m_CurrentCube = c;
            }
            return null;
        }
        #endregion OLAP formula support


        #region Model Reflection
        /// <summary>
        /// Apply changes to the worksheet after pass one or a RecalcAll command has been issued. The method 
        /// also offers a pass two structure, in which number of calls to the database process are minimized
        /// and the user is informed of the progress of recalculation. 
        /// 
        /// The returned bool signal that the calling opperation needs to be repeated after repushing the cache 
        /// (for PP optimization). 
        /// </summary>
        /// <returns></returns>
        public bool ApplyOperations()
        {
            // With automatic calculation and a pending automatic change, nothing is applied and
            // the caller is told not to repeat.
            if (m_Excel.Calculation == Excel.XlCalculation.xlCalculationAutomatic && m_bCellAutoChanged)
                return false;
            
            bool initScreenUpdating = true;

            try
            {
                // The original screen-updating state is captured first so the finally block can
                // restore it even if processing throws.
                initScreenUpdating = m_Excel.ScreenUpdating;

                m_Excel.ScreenUpdating = false;   

                // Only the first pass refreshes the writable cache; the second pass keeps the one
                // built in the first.
                if (!this.m_bSecondPass)
                    this.RenewWritable(); // empty the cache if in pass 1

                // Taken before Process runs, so the result reports whether this pass collected any
                // read-write points and the caller should repeat after the cache is pushed again.
                bool bP = (this.m_rwOp.PointsCount > 0);

                m_rwOp.Process();    // deal with the rw formulas 

                m_pmPivots.ApplyOperations();
                m_pmTables.ApplyOperations();

                // Set only after RW processing, pivots and tables have all been applied without an
                // exception.
                m_bCalculated = true;

                return bP;

            }
            finally
            {
                // reset screen udate to original state due to a lot for csubtotal toggles
                this.m_Excel.ScreenUpdating = initScreenUpdating;
            }
        }
        #endregion Model Reflection

        #region event handlers


        /// <summary>
        /// Writes one typed-in value to the cube and returns true only if a write happened. If the
        /// address has a stored read-write formula, that formula is evaluated in evaluation mode so
        /// OnRW captures its cube and keys. Otherwise the method relies on the cube and keys that
        /// OnEnter already copied from a table or pivot.
        /// </summary>
        private bool WriteCellToCube(string strNewValue, string strAddress)
        {
            bool bValue = false;
            bool b = false;
            try {
                StartEvaluate();
                
                b = m_dSelectedCells.ContainsKey(strAddress);
                if (b) {
                    m_Excel.Application.Evaluate(m_dSelectedCells[strAddress].Key);
                }

                Coordinate FP = m_CurrentCube.CreateCoordinate(m_aCurrentFP, true);
                if ((this.m_Writable.IsWritable(this.m_CurrentCube, FP) || this.m_bIsOLAPWrite)) {
                    if (strNewValue.Length != 0) {
                        FactValue fv = new FactValue();
                        // Excel's VALUE function parses the text with its own rules; inner quotes
                        // are doubled to keep the string literal intact, so an input of 1e3 yields
                        // the double 1000, while text such as abc yields an error value and is
                        // stored as a string.
                        string strValueCommand = string.Format("VALUE(\"{0}\")", strNewValue.Replace("\"", "\"\"")); //using excels function
                        object oC = m_Excel.Application.Evaluate(strValueCommand);

                        if (oC is double) {
                            fv.Discriminator = FactValueType.Double;
                            fv.DoubleValue = (double)oC;
                        }
                        else {
                            fv.Discriminator = FactValueType.String;
                            fv.StringValue = strNewValue;
                        }

                        this.WriteToCube(this.m_CurrentCube, this.m_aCurrentFP, fv);

                        // The snapshot text is updated to the new entry so a later formula restore
                        // through m_bInGetData shows the value just written.
                        if (b) {
                            KeyValuePair<string, string> kvp = new KeyValuePair<string, string>(m_dSelectedCells[strAddress].Key, strNewValue);
                            m_dSelectedCells[strAddress] = kvp;
                        }

                        bValue = true;
                    }
                }
            }
            catch { }
            finally {
                // Runs even after an exception, which the empty catch turns into a false result,
                // so the captured point never outlives this call.
                this.EndEvaluate();
            }

            return bValue;
        }

        /// <summary>
        /// The method on selection change is programmed to forward the selection of an olap value, or
        /// more accurately, the olap lookup coordinates for the range to the MMI.
        /// </summary>
        /// <param name="rSelected"></param>
        /// <returns></returns>
        public Coordinate GetCellFactDataPoint(Excel.Range rSelected)
        {
            // Only single-row or single-column selections are resolved, trying tables first, then
            // pivots, then an OLAPReadWrite formula in the cell; any other shape returns null.
            Coordinates coordinates = null;

            if (rSelected.Columns.Count == 1 || rSelected.Rows.Count == 1)
            {
                coordinates = m_pmTables.OnEnter(rSelected);

                if (coordinates == null)
                    coordinates = m_pmPivots.OnEnter(rSelected);

                if (coordinates == null && IsRWFormula(rSelected))
                {
                    try
                    {
                        StartEvaluate();
                        // Evaluating the formula with m_bInEval set makes OnRW store the cube and
                        // keys instead of reading; if nothing was captured, null is returned.
                        m_Excel.Application.Evaluate(rSelected.Formula);
                        if (m_CurrentCube == null || m_aCurrentFP == null)
                            return null;
                        Coordinate returnCoordinate = m_CurrentCube.CreateCoordinate(m_aCurrentFP, true);

                        return returnCoordinate;
                    }
                    finally
                    {
                        EndEvaluate();
                    }

                }                
            }
            if (coordinates == null)
                return null;

            return coordinates.FactPoint;
        }

        /// <summary>
        /// Expands the preview view 
        /// </summary>
        /// <param name="rSelected"></param>
        /// <param name="bCollapse"></param>
        public void OnExpandChildren(Excel.Range rSelected, bool bCollapse)
        {
            ExcelReportDimension dim;
            Slice s = null;
            Table t;
            Pivot p;
            int iMindex;

            // Tables are checked before pivots; an iMindex below zero means the range is not on a
            // dimension member, and then nothing changes.
            if (m_pmTables.GetTableDimensionFromRange(rSelected, out t, out dim, out iMindex))
            {
                if (iMindex >= 0)
                {
                    // Expansion is refused with an exception for tables in which any dimension has
                    // a stacked index above 1.
                    foreach (ExcelReportDimension d in t.Dimensions)
                    {
                        if (d.iStackedIndex > 1)
                        {
                            throw new Exception("Unable to modify OLAPTable with stacked dimensions.");
                        }
                    }

                    s = new Slice(t);
                }
            }
            else if (m_pmPivots.GetPivotDimensionFromRange(rSelected, out p, out dim, out iMindex))
            {
                if (iMindex >= 0)
                {
                    s = new Slice(p);
                }
            }

            if (s != null)
            {
                // enable slicing
                s.pPivot.Dimensions[dim.Name].Filter.DimensionFilterType =
                    DimensionFilterType.Specific;

                // Children are inserted one after another right after the selected member; for
                // example with iMindex 2 and children A and B, A goes to position 3 and B to
                // position 4.
                int iInsert = 0;

                if (!bCollapse)
                {
                    // insert child elements to the right of m_Index
                    foreach (CubeMember m in dim.Dimension.Members[System.Convert.ToString(rSelected.Value2)].Children)
                    {
                        ++iInsert;
                        s.pPivot.Dimensions[dim.Name].Members.Insert(iMindex + iInsert, m);
                    }
                }
                else
                {
                    // Collapsing removes the entry right after the selected member while it is a
                    // direct child of that member, and stops when one member remains or the list
                    // ends.
                    while (s.pPivot.Dimensions[dim.Name].Members.Count > 1 &&
                        s.pPivot.Dimensions[dim.Name].Members.Count > iMindex + 1 //Prevents crash with LastChild
                        && dim.Dimension.Members[System.Convert.ToString(rSelected.Value2)].Children.Contains(s.pPivot.Dimensions[dim.Name].Members[iMindex + 1]))
                    {
                        // delete child element right of m_Index
                        s.pPivot.Dimensions[dim.Name].Members.RemoveAt(iMindex + 1);
                    }
                }


                // Calculation is switched to manual during rendering and restored only if this
                // method changed it.
                Excel.XlCalculation ex = m_Excel.Calculation;
                    
                if (ex != Excel.XlCalculation.xlCalculationManual)
                {
                    m_Excel.Calculation = Excel.XlCalculation.xlCalculationManual;
                }

                m_Excel.Cursor = Excel.XlMousePointer.xlWait;

                // Suspending input makes OnEnter ignore the change events that rendering raises.
                SuspendInputHandling = true;

                bool b = m_Excel.ScreenUpdating;

                m_Excel.ScreenUpdating = false;

                try
                {
                    // Render only the table we changed
                    s.Render();
                }
                finally
                {
                    m_Excel.ScreenUpdating = b;

                    SuspendInputHandling = false;

                    m_Excel.Cursor = Excel.XlMousePointer.xlDefault;

                    if (ex != Excel.XlCalculation.xlCalculationManual)
                    {
                        m_Excel.Calculation = ex;
                    }
                }
            }
        }

        /// <summary>
        /// On enter opperation called in the change event. This method will forward the values
        /// written to a selroTo cell to the selroTo database. 
        /// </summary>
        /// <param name="rChanged"></param>
        /// <param name="bFromExcel"></param>
        public void OnEnter(Excel.Range rChanged, bool bFromExcel)
        {
            bool bFormulaInvolved = false;

            bool bStoredFormulaInvolved = false;

            // For suspended handling or an emptied cell, the only work is to drop tables and
            // pivots that the change made invalid.
            if (SuspendInputHandling || rChanged.Value2 == null)
            {
                m_pmTables.RemoveTableIfInvalid(rChanged);
                m_pmPivots.RemovePivotIfInvalid(rChanged);
                return;
            }

            // Table and pivot lookups run only for single-row or single-column ranges; if both
            // match, the pivot's coordinates win because they are assigned last.
            if (rChanged.Columns.Count == 1 || rChanged.Rows.Count == 1)
            {
                // nRemove table if it is invalid
                m_pmTables.RemoveTableIfInvalid(rChanged);

                // get fact data point from table
                Coordinates coord = null;
                    
                coord = m_pmTables.OnEnter(rChanged);
                if (coord != null)
                {
                    bFormulaInvolved = true;

                    m_aCurrentFP = coord.FactPointArray;

                    m_CurrentCube = coord.Cube;
                }

                // remove pivot if it is invalid
                m_pmPivots.RemovePivotIfInvalid(rChanged);

                // get fact data point from pivot
                coord = m_pmPivots.OnEnter(rChanged);
                if (coord != null)
                {
                    bFormulaInvolved = true;

                    m_aCurrentFP = coord.FactPointArray;

                    m_CurrentCube = coord.Cube;
                }

                try
                {
                    // Failures while checking the snapshot are swallowed and leave both flags as
                    // they were.
                    bStoredFormulaInvolved = m_dSelectedCells.ContainsKey(AddrFromRange(rChanged));
                }
                catch { }

                try
                {
                    if (bStoredFormulaInvolved)
                    {
                        if (IsRWFormula(m_dSelectedCells[AddrFromRange(rChanged)].Key))
                            bFormulaInvolved = true;
                    }
                }
                catch { }               
            }
                
            try
            {
                // Suspended so that the formula and value assignments below do not re-enter
                // OnEnter; the finally block always resumes.
                SuspendInputHandling = true;

                // For changes that did not come from Excel, a stored read-write formula is put
                // back with SecondPass on, so OnRW answers from the cache without network calls;
                // turning SecondPass off afterwards empties the read caches.
                if (!bFromExcel)
                {
                    if (bStoredFormulaInvolved)
                    {
                        if (IsRWFormula(m_dSelectedCells[AddrFromRange(rChanged)].Key))
                        {
                            SecondPass = true;
                            rChanged.Formula = m_dSelectedCells[AddrFromRange(rChanged)].Key;

                            SecondPass = false;
                        }
                    }
                }
                else
                {
                    if (m_bCellAutoChanged)
                    {
                        m_bCellAutoChanged = false;
                    }
                    else if (bFormulaInvolved)
                    {
                        string s = rChanged.Formula.ToString();


                        // Only literal entries are written; text that starts with "=" is a formula
                        // and an empty entry is skipped.
                        if (s.Length > 0 && s[0] != '=') //no formulas
                        {
                            Excel.XlCalculation ex = m_Excel.Calculation;
                            
                            if (ex != Excel.XlCalculation.xlCalculationManual)
                            {
                                m_Excel.Calculation = Excel.XlCalculation.xlCalculationManual;
                            }

                            try
                            {
                                // On a failed write the cell is restored before the exception: a
                                // read-write formula is reassigned in GetData mode so it shows the
                                // snapshot text, and any other cell gets its old text back.
                                if (!WriteCellToCube(s, AddrFromRange(rChanged)))
                                {

                                    if (bStoredFormulaInvolved)
                                    {
                                        if (IsRWFormula(m_dSelectedCells[AddrFromRange(rChanged)].Key))
                                        {
                                            this.m_bInGetData = true;

                                            rChanged.Formula = m_dSelectedCells[AddrFromRange(rChanged)].Key;

                                            this.m_bInGetData = false;
                                        }
                                        else
                                        {
                                            rChanged.Value2 = m_dSelectedCells[AddrFromRange(rChanged)].Value;
                                        }
                                    }

                                    throw new Exception("The selected point is not writeable ");
                                }
    
                                // After a successful write the formula is reassigned in GetData
                                // mode; because WriteCellToCube updated the snapshot, the cell
                                // shows the newly entered value.
                                if (bStoredFormulaInvolved)
                                {
                                    if (IsRWFormula(m_dSelectedCells[AddrFromRange(rChanged)].Key))
                                    {
                                        this.m_bInGetData = true;
                                        rChanged.Formula = m_dSelectedCells[AddrFromRange(rChanged)].Key;
                                        this.m_bInGetData = false;
                                    }
                                }
                            }
                            finally
                            {
                                if (ex != Excel.XlCalculation.xlCalculationManual)
                                {
                                    m_Excel.Calculation = ex;
                                }
                            }
                            
                        }
                    
                    }
                }

            }
            finally
            {
                SuspendInputHandling = false;
            }
        }
       
        /// <summary>
        /// Initiated when a cell is double clicked. 
        /// </summary>
        /// <param name="rCell"></param>
        /// <param name="bCancel"></param>
        public void OnDoubleClick(Excel.Range rCell, ref bool bCancel)
        {
            if (IsOLAPFormula(rCell))
            {
                int i;

                // Cancelling stops Excel's own in-cell editing, since the double-click opens a
                // dialog instead.
                bCancel = true;

                string strFunctionName = (rCell.Formula as string).ToLower();

                // Takes the name between the leading character and the first parenthesis, e.g.
                // "=OLAPMember(A1,B1,C1)" becomes "olapmember".
                strFunctionName = strFunctionName.Substring(1, strFunctionName.IndexOf("(") - 1);

                if (strFunctionName.Equals("olapopen"))
                    return;

                fmCubeWizard cwCubeWizard;

                switch (strFunctionName.ToLower())
                {
                    case "olapcube":

                        rCell.Calculate();

                        cwCubeWizard = new fmCubeWizard(m_Excel);
                        cwCubeWizard.bStandAlone = true;

                        this.ExitEditMode(rCell);

                        cwCubeWizard.Show();

                        return;

                    case "olappivot":

                        // double click a olappivot should bring up the slice wizard 
                        fmSliceWizard swSliceWizard;

                        //GetPivot will find the containing pivot of the range (rCell)
                        swSliceWizard = new fmSliceWizard(this, this.Pivots.GetPivot(rCell));

                        this.ExitEditMode(rCell);

                        swSliceWizard.Show();
                        
                        return;

                    case "olaptable":

                        // double click a olaptable should bring up the slice wizard 
                        fmSliceWizard swSliceWizard2;

                        //GetTable will find the containing table of the range (rCell)
                        swSliceWizard2 = new fmSliceWizard(this, this.Tables.GetTable(rCell));

                        this.ExitEditMode(rCell);

                        swSliceWizard2.Show();

                        return;
                }

                // The formula's parameters are parsed; the first one must be the key of a
                // connected database.
                List<FormulaParam> fpParams = GetParamArray(rCell.Formula as string);

                Database db;

                Factory.Databases.TryGetValue((string)fpParams[0].Value, out db);

                if (db == null)
                    throw new Exception("The cell selected does not reference a connected server.");

                switch (strFunctionName.ToLower())
                {
                    case "olapdimension":

                        rCell.Calculate();

                        // double clicking OLAPDimension(db, iDim) or OLAPDimension(db, iDim, cube)
                        fmOLAPDimension SelectDimension = (fpParams.Count == 2)
                            ? new fmOLAPDimension(db)
                            : new fmOLAPDimension(db, db.Cubes[fpParams[2].Value as string]);

                        if (SelectDimension.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // read new dimension and replace
                            if (SelectDimension.Cube == null)
                                i = db.Dimensions.IndexOf(SelectDimension.SelectedDimension) + 1;
                            else
                                i = SelectDimension.Cube.Dimensions.IndexOf(SelectDimension.SelectedDimension.Id) + 1;

                            // The formula is rebuilt by keeping everything up to the first comma
                            // (function name and first argument), then adding the second argument
                            // rebuilt with the new 1-based index.
                            strFunctionName = ((string)rCell.Formula).Substring(0, ((string)rCell.Formula).IndexOf(","));

                            strFunctionName = strFunctionName + ", " + fpParams[1].FormulaBuilderHelper(i);

                            if (SelectDimension.Cube == null)
                            {
                                rCell.Formula = strFunctionName + ")";
                            }
                            else
                            {
                                rCell.Formula = strFunctionName + ", " + fpParams[2].FormulaBuilderHelper(SelectDimension.Cube.Id) + ")";
                            }
                        }

                        this.ExitEditMode(rCell);
                        break;

                    case "olapmember":
                        
                        rCell.Calculate();

                        // With three parameters the dimension is looked up in the database; a
                        // fourth parameter names the cube whose dimension is used.
                        Dimension dimin = (fpParams.Count == 3) ? db.Dimensions[fpParams[1].Value as string] : db.Cubes[fpParams[3].Value as string].Dimensions[fpParams[1].Value as string];
                        
                        fmOLAPMember SelectMember = new fmOLAPMember(dimin);

                        if (SelectMember.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // read new dimension and replace
                            i = dimin.Members.IndexOf(SelectMember.SelectedMember) + 1;

                            string strId = SelectMember.SelectedMember.Id;

                            strFunctionName = ((string)rCell.Formula).Substring(0, ((string)rCell.Formula).IndexOf(","));

                            strFunctionName = strFunctionName + ", " + fpParams[1].FormulaBuilderHelper();
                            // The third argument is replaced with the chosen member's id, and the
                            // optional fourth cube argument is rebuilt unchanged.
                            strFunctionName = strFunctionName + ", " + fpParams[2].FormulaBuilderHelper(strId);

                            if (fpParams.Count == 3)
                            {
                                rCell.Formula = strFunctionName + ")";
                            }
                            else
                            {
                                rCell.Formula = strFunctionName + ", " + fpParams[3].FormulaBuilderHelper() + ")";
                            }
                        }

                        this.ExitEditMode(rCell);

                        break;
                    case "olapsubset":
                        rCell.Calculate();

                        Dimension dim = (fpParams.Count == 3) ? db.Dimensions[fpParams[1].Value as string] : db.Cubes[fpParams[3].Value as string].Dimensions[fpParams[1].Value as string];

                        fmOLAPSubset SelectSubset = new fmOLAPSubset(dim);

                        if (SelectSubset.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // read new dimension and replace
                            i = dim.Subsets.IndexOf(SelectSubset.SelectedSubset) + 2;

                            strFunctionName = ((string)rCell.Formula).Substring(0, ((string)rCell.Formula).IndexOf(","));

                            strFunctionName = strFunctionName + ", " + fpParams[1].FormulaBuilderHelper();
                            strFunctionName = strFunctionName + ", " + fpParams[2].FormulaBuilderHelper(i);

                            if (fpParams.Count == 3)
                            {
                                rCell.Formula = strFunctionName + ")";
                            }
                            else
                            {
                                rCell.Formula = strFunctionName + ", " + fpParams[3].FormulaBuilderHelper() + ")";
                            }
                        }
                        
                        this.ExitEditMode(rCell);

                        break;
                }  
            }            
        }

        /// <summary>
        /// Is called on selection change of a worksheet
        /// </summary>
        /// <param name="rCells"></param>
        public void OnSelect(Excel.Range rCells)
        {
            // The snapshot is rebuilt for every selection, so OnEnter only knows the formulas and
            // texts of the cells selected just before the edit.
            this.m_dSelectedCells = new Dictionary<string,KeyValuePair<string,string>>();

            foreach(Excel.Range r in rCells)
            {
                string strValue = "";

                if (r != null && ((bool)r.HasFormula) && IsRWFormula(r))
                {
                    strValue = r.Formula as string;
                }

                KeyValuePair<string, string> kvp = new KeyValuePair<string, string>(strValue, r.Text as string);

                this.m_dSelectedCells.Add(AddrFromRange(r), kvp);
            }    
        }
        #endregion event handlers
        #endregion private methods

        #region external tool
        private bool IsRWFormula(Excel.Range rCell)
        {
            string strFunctionName = (rCell.Formula as string).ToLower();
            // True only when the name starts right after the leading character, e.g.
            // "=OLAPReadWrite(...)" gives index 1; a name found later in the formula does not
            // count.
            if (strFunctionName.IndexOf("olapreadwrite") == 1) return true;
            return false;
        }

        private bool IsRWFormula(string strFormula)
        {
            if (strFormula.ToLower().IndexOf("olapreadwrite") == 1) return true;
            return false;
        }

        private bool IsOLAPFormula(Excel.Range rCell)
        {
            string strFunctionName = (rCell.Formula as string).ToLower();
            // Matches any function whose name begins with olap, OLAPReadWrite included.
            if (strFunctionName.IndexOf("olap") == 1) return true;
            return false;
        }

        public static String AddrFromRange(Excel.Range r)
        {
            // Produces a relative A1 address without dollar signs, such as B3, which is the key
            // form used by m_dSelectedCells.
            return r.get_Address(false, false, Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing);
        }

        public void WriteToCube(Cube c, String[] FactPoint, FactValue fv)
        {
            // The keys are turned into a cube coordinate and the value is written directly to the
            // cube.
            c.Write( CoordinatesHelper.CreateCoordinate(c, FactPoint), fv);
        }

        #region OLAPProperties
        private List<FormulaParam> GetParamArray(String strFunction)
        {
            List<FormulaParam> fpParams = new List<FormulaParam>();

            String[] Params = FormulaParam.ParseOLAPParamsFromFormula(strFunction);

            foreach (string s in Params)
            {
                // Each raw parameter string is wrapped with the application so it can later be
                // resolved and rebuilt into formula text.
                fpParams.Add(new FormulaParam(s, m_Excel));
            }
            return fpParams;
        }
        #endregion OLAPProperties
        /// <summary>
        /// Triggers edit mode to end to ensure excel can see changes.
        /// </summary>
        /// <param name="rCell"></param>
        void ExitEditMode(Excel.Range rCell)
        {
            // Moving the selection to the following cell ends editing, so Excel takes the formula
            // change.
            rCell.Next.Select();
        }
        #endregion external tool
    }
}
